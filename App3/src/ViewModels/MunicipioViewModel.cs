/*
 * Adds a change-notifying Index to the Municipio model. GetMunicipio copies Id and Nombre into a
 * new plain Municipio and leaves Index behind.
 */
namespace App3.ViewModels
{
    using System;
    using App3.Models;

    public class MunicipioViewModel:Municipio
    {
        private int index;
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
                // OnPropertyChanged is not declared in this class, so it comes from Municipio.
                OnPropertyChanged("Index");
            }
        }
        public MunicipioViewModel()
        {

        }

        public Municipio GetMunicipio()
        {
            return new Municipio
            {
                Id = Id,
                Nombre = Nombre
            };
        }
    }
}
