/*
 * Represents a saved drug, built from drug information plus a prescription record and turned back
 * into a prescription record by GetPrescription. Only IsSelected notifies bindings when it
 * changes; the other properties are plain. Equality compares only Gpi, which is what Prescription
 * equality relies on.
 */
using System;
using App3.DataAccess.LocalDB.EntityModels;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using App.Common.ZalviDor.BusinessModels;
using App3.DataAccess.ServiceModels;

namespace App3.SharedClasses
{
    public class SavedDrug : INotifyPropertyChanged, IEquatable<SavedDrug>
    {
        public long PrescriptionId { get; set; }
        public string Gpi { get; set; }
        public string Nabp { get; set; }
        public bool IsGeneric { get; set; }
        public decimal Quantity { get; set; }
        public decimal? DisplayQuantity { get; set; }
        public DateTime AddedOn { get; set; }
        public DateTime RemovedOn { get; set; }
        public DateTime WillRefillOn { get; set; }
        public bool IsActive { get; set; }
        public string NDC { get; set; }
        public string Name { get; set; }
        public string DoseForm { get; set; }
        public string Strength { get; set; }
        public PharmacyData PharmacyLocation { get; set; }

        bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        public string DetailLine => DoseForm + " " + Strength;

        public DrugInfoBM DrugInfo { get; set; }

        public SavedDrug() { }

        /// <summary>
        /// Neither argument may be null. Drug fields come from data and prescription fields from
        /// prescription, and DrugInfo holds a reference to data itself.
        /// </summary>
        public SavedDrug(DrugInfoBM data, PrescriptionBM prescription)
        {
            DoseForm = data.DoseForm;
            Strength = data.Strength;
            NDC = data.NDC;
            Gpi = data.GPI;
            Name = data.Name;

            Quantity = prescription.Quantity;
            DisplayQuantity = prescription.DisplayQuantity;
            WillRefillOn = prescription.WillRefillOn;
            AddedOn = prescription.AddedOn;
            RemovedOn = prescription.RemovedOn;
            IsActive = prescription.IsActive;
            IsGeneric = prescription.IsGeneric;
            PrescriptionId = prescription.PrescriptionId;
            Nabp = prescription.Nabp;
            DrugInfo = data;
        }

        /// <summary>
        /// WillRefillOn, Name, DoseForm, Strength, PharmacyLocation and DrugInfo are not carried
        /// over, so the record has PrescriptionBM's own values for those.
        /// </summary>
        public PrescriptionBM GetPrescription()
        {
            return new PrescriptionBM()
            {
                PrescriptionId = PrescriptionId,
                Ndc = NDC,
                Gpi = Gpi,
                Quantity = Quantity,
                DisplayQuantity = DisplayQuantity,
                IsGeneric = IsGeneric,
                Nabp = Nabp,
                AddedOn = AddedOn,
                RemovedOn = RemovedOn,
                IsActive = IsActive
            };
        }

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion Events

        #region Equatable
        /// <summary>
        /// Quantity, NDC, brand or generic choice and pharmacy are ignored, so entries differing
        /// only in those count as equal. Two null Gpi values also compare equal.
        /// </summary>
        public bool Equals(SavedDrug other)
        {
            if (other == null) return false;
            return Gpi == other.Gpi;
        }
        #endregion
    }
}
