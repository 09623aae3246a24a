#pragma warning disable 1591

namespace App3.App3_XamlTypeInfo
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks","4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class XamlTypeInfoProvider
    {
        
        private global::System.Collections.Generic.List<global::Windows.UI.Xaml.Markup.IXamlMetadataProvider> _otherProviders;
        
        public global::Windows.UI.Xaml.Markup.IXamlType GetXamlTypeByType(global::System.Type type)
        {
            global::Windows.UI.Xaml.Markup.IXamlType xamlType = null;
            string fullname;
            if (this._xamlTypeToStandardName.TryGetValue(type, out fullname))
            {
                xamlType = this.GetXamlTypeByName(fullname);
            }
            else
            {
                xamlType = this.GetXamlTypeByName(type.FullName);
            }
            if ((xamlType == null))
            {
                xamlType = this.CheckOtherMetadataProvidersForType(type);
            }
            return xamlType;
        }
        
        public global::Windows.UI.Xaml.Markup.IXamlType GetXamlTypeByName(string typeName)
        {
            if ((string.IsNullOrEmpty(typeName) == true))
            {
                return null;
            }
            global::Windows.UI.Xaml.Markup.IXamlType xamlType;
            if (this._xamlTypes.TryGetValue(typeName, out xamlType))
            {
                return xamlType;
            }
            xamlType = this.CreateXamlType(typeName);
            if ((xamlType == null))
            {
                xamlType = this.CheckOtherMetadataProvidersForName(typeName);
            }
            if ((xamlType != null))
            {
                this._xamlTypes.Add(typeName, xamlType);
            }
            return xamlType;
        }
        
        public global::Windows.UI.Xaml.Markup.IXamlMember GetMemberByLongName(string longMemberName)
        {
            if ((string.IsNullOrEmpty(longMemberName) == true))
            {
                return null;
            }
            global::Windows.UI.Xaml.Markup.IXamlMember xamlMember;
            if (this._xamlMembers.TryGetValue(longMemberName, out xamlMember))
            {
                return xamlMember;
            }
            xamlMember = this.CreateXamlMember(longMemberName);
            if ((xamlMember != null))
            {
                this._xamlMembers.Add(longMemberName, xamlMember);
            }
            return xamlMember;
        }
        
        private void AddToMapOfTypeToStandardName(global::System.Type t, string str)
        {
            if ((this._xamlTypeToStandardName.ContainsKey(t) == false))
            {
                this._xamlTypeToStandardName.Add(t, str);
            }
        }
        
        private object Activate_0_SfDataGrid()
        {
            return new global::Syncfusion.UI.Xaml.Grid.SfDataGrid();
        }

        private object Activate_4_Disposable()
        {
            return new global::Syncfusion.UI.Xaml.Collections.ComponentModel.Disposable();
        }

        private object Activate_5_NonFinalizeDisposable()
        {
            return new global::Syncfusion.UI.Xaml.Collections.ComponentModel.NonFinalizeDisposable();
        }

        private object Activate_12_SortColumnDescriptions()
        {
            return new global::Syncfusion.UI.Xaml.Grid.SortColumnDescriptions();
        }

        private object Activate_13_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.UI.Xaml.Grid.SortColumnDescription>();
        }

        private object Activate_14_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::Syncfusion.UI.Xaml.Grid.SortColumnDescription>();
        }

        private object Activate_15_SortColumnDescription()
        {
            return new global::Syncfusion.UI.Xaml.Grid.SortColumnDescription();
        }

        private object Activate_17_StackedHeaderRows()
        {
            return new global::Syncfusion.UI.Xaml.Grid.StackedHeaderRows();
        }

        private object Activate_18_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow>();
        }

        private object Activate_19_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow>();
        }

        private object Activate_20_StackedHeaderRow()
        {
            return new global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow();
        }

        private object Activate_21_StackedColumns()
        {
            return new global::Syncfusion.UI.Xaml.Grid.StackedColumns();
        }

        private object Activate_22_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.UI.Xaml.Grid.StackedColumn>();
        }

        private object Activate_23_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::Syncfusion.UI.Xaml.Grid.StackedColumn>();
        }

        private object Activate_24_StackedColumn()
        {
            return new global::Syncfusion.UI.Xaml.Grid.StackedColumn();
        }

        private object Activate_25_SortComparers()
        {
            return new global::Syncfusion.Data.SortComparers();
        }

        private object Activate_26_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.Data.SortComparer>();
        }

        private object Activate_27_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::Syncfusion.Data.SortComparer>();
        }

        private object Activate_28_SortComparer()
        {
            return new global::Syncfusion.Data.SortComparer();
        }

        private object Activate_30_Columns()
        {
            return new global::Syncfusion.UI.Xaml.Grid.Columns();
        }

        private object Activate_31_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.UI.Xaml.Grid.GridColumn>();
        }

        private object Activate_32_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::Syncfusion.UI.Xaml.Grid.GridColumn>();
        }

        private object Activate_35_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.Data.FilterPredicate>();
        }

        private object Activate_36_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::Syncfusion.Data.FilterPredicate>();
        }

        private object Activate_37_FilterPredicate()
        {
            return new global::Syncfusion.Data.FilterPredicate();
        }

        private object Activate_42_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<object>();
        }

        private object Activate_43_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<object>();
        }

        private object Activate_45_GroupColumnDescriptions()
        {
            return new global::Syncfusion.UI.Xaml.Grid.GroupColumnDescriptions();
        }

        private object Activate_46_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription>();
        }

        private object Activate_47_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription>();
        }

        private object Activate_48_GroupColumnDescription()
        {
            return new global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription();
        }

        private object Activate_49_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.UI.Xaml.Grid.GridSummaryRow>();
        }

        private object Activate_50_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::Syncfusion.UI.Xaml.Grid.GridSummaryRow>();
        }

        private object Activate_51_GridSummaryRow()
        {
            return new global::Syncfusion.UI.Xaml.Grid.GridSummaryRow();
        }

        private object Activate_52_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.Data.ISummaryColumn>();
        }

        private object Activate_53_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::Syncfusion.Data.ISummaryColumn>();
        }

        private object Activate_63_DetailsViewDefinition()
        {
            return new global::Syncfusion.UI.Xaml.Grid.DetailsViewDefinition();
        }

        private object Activate_64_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.UI.Xaml.Grid.ViewDefinition>();
        }

        private object Activate_65_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::Syncfusion.UI.Xaml.Grid.ViewDefinition>();
        }

        private object Activate_68_PrintSettings()
        {
            return new global::Syncfusion.UI.Xaml.Grid.PrintSettings();
        }

        private object Activate_70_MainPage()
        {
            return new global::App3.MainPage();
        }

        private object Activate_71_ObservableCollection()
        {
            return new global::System.Collections.ObjectModel.ObservableCollection<global::Customer>();
        }

        private object Activate_72_Collection()
        {
            return new global::System.Collections.ObjectModel.Collection<global::Customer>();
        }

        private object Activate_73_Customer()
        {
            return new global::Customer();
        }

        private void VectorAdd_1_ICollectionViewAdv(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::System.Object> collection = (global::System.Collections.Generic.ICollection<global::System.Object>) instance;
            global::System.Object newItem = (global::System.Object)item;
            collection.Add(newItem);
        }

        private void VectorAdd_12_SortColumnDescriptions(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.SortColumnDescription> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.SortColumnDescription>) instance;
            global::Syncfusion.UI.Xaml.Grid.SortColumnDescription newItem = (global::Syncfusion.UI.Xaml.Grid.SortColumnDescription)item;
            collection.Add(newItem);
        }

        private void VectorAdd_13_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.SortColumnDescription> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.SortColumnDescription>) instance;
            global::Syncfusion.UI.Xaml.Grid.SortColumnDescription newItem = (global::Syncfusion.UI.Xaml.Grid.SortColumnDescription)item;
            collection.Add(newItem);
        }

        private void VectorAdd_14_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.SortColumnDescription> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.SortColumnDescription>) instance;
            global::Syncfusion.UI.Xaml.Grid.SortColumnDescription newItem = (global::Syncfusion.UI.Xaml.Grid.SortColumnDescription)item;
            collection.Add(newItem);
        }

        private void VectorAdd_17_StackedHeaderRows(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow>) instance;
            global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow newItem = (global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow)item;
            collection.Add(newItem);
        }

        private void VectorAdd_18_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow>) instance;
            global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow newItem = (global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow)item;
            collection.Add(newItem);
        }

        private void VectorAdd_19_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow>) instance;
            global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow newItem = (global::Syncfusion.UI.Xaml.Grid.StackedHeaderRow)item;
            collection.Add(newItem);
        }

        private void VectorAdd_21_StackedColumns(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.StackedColumn> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.StackedColumn>) instance;
            global::Syncfusion.UI.Xaml.Grid.StackedColumn newItem = (global::Syncfusion.UI.Xaml.Grid.StackedColumn)item;
            collection.Add(newItem);
        }

        private void VectorAdd_22_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.StackedColumn> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.StackedColumn>) instance;
            global::Syncfusion.UI.Xaml.Grid.StackedColumn newItem = (global::Syncfusion.UI.Xaml.Grid.StackedColumn)item;
            collection.Add(newItem);
        }

        private void VectorAdd_23_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.StackedColumn> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.StackedColumn>) instance;
            global::Syncfusion.UI.Xaml.Grid.StackedColumn newItem = (global::Syncfusion.UI.Xaml.Grid.StackedColumn)item;
            collection.Add(newItem);
        }

        private void VectorAdd_25_SortComparers(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.Data.SortComparer> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.Data.SortComparer>) instance;
            global::Syncfusion.Data.SortComparer newItem = (global::Syncfusion.Data.SortComparer)item;
            collection.Add(newItem);
        }

        private void VectorAdd_26_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.Data.SortComparer> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.Data.SortComparer>) instance;
            global::Syncfusion.Data.SortComparer newItem = (global::Syncfusion.Data.SortComparer)item;
            collection.Add(newItem);
        }

        private void VectorAdd_27_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.Data.SortComparer> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.Data.SortComparer>) instance;
            global::Syncfusion.Data.SortComparer newItem = (global::Syncfusion.Data.SortComparer)item;
            collection.Add(newItem);
        }

        private void VectorAdd_30_Columns(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GridColumn> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GridColumn>) instance;
            global::Syncfusion.UI.Xaml.Grid.GridColumn newItem = (global::Syncfusion.UI.Xaml.Grid.GridColumn)item;
            collection.Add(newItem);
        }

        private void VectorAdd_31_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GridColumn> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GridColumn>) instance;
            global::Syncfusion.UI.Xaml.Grid.GridColumn newItem = (global::Syncfusion.UI.Xaml.Grid.GridColumn)item;
            collection.Add(newItem);
        }

        private void VectorAdd_32_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GridColumn> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GridColumn>) instance;
            global::Syncfusion.UI.Xaml.Grid.GridColumn newItem = (global::Syncfusion.UI.Xaml.Grid.GridColumn)item;
            collection.Add(newItem);
        }

        private void VectorAdd_35_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.Data.FilterPredicate> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.Data.FilterPredicate>) instance;
            global::Syncfusion.Data.FilterPredicate newItem = (global::Syncfusion.Data.FilterPredicate)item;
            collection.Add(newItem);
        }

        private void VectorAdd_36_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.Data.FilterPredicate> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.Data.FilterPredicate>) instance;
            global::Syncfusion.Data.FilterPredicate newItem = (global::Syncfusion.Data.FilterPredicate)item;
            collection.Add(newItem);
        }

        private void VectorAdd_42_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::System.Object> collection = (global::System.Collections.Generic.ICollection<global::System.Object>) instance;
            global::System.Object newItem = (global::System.Object)item;
            collection.Add(newItem);
        }

        private void VectorAdd_43_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::System.Object> collection = (global::System.Collections.Generic.ICollection<global::System.Object>) instance;
            global::System.Object newItem = (global::System.Object)item;
            collection.Add(newItem);
        }

        private void VectorAdd_45_GroupColumnDescriptions(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription>) instance;
            global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription newItem = (global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription)item;
            collection.Add(newItem);
        }

        private void VectorAdd_46_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription>) instance;
            global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription newItem = (global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription)item;
            collection.Add(newItem);
        }

        private void VectorAdd_47_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription>) instance;
            global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription newItem = (global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription)item;
            collection.Add(newItem);
        }

        private void VectorAdd_49_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GridSummaryRow> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GridSummaryRow>) instance;
            global::Syncfusion.UI.Xaml.Grid.GridSummaryRow newItem = (global::Syncfusion.UI.Xaml.Grid.GridSummaryRow)item;
            collection.Add(newItem);
        }

        private void VectorAdd_50_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GridSummaryRow> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.GridSummaryRow>) instance;
            global::Syncfusion.UI.Xaml.Grid.GridSummaryRow newItem = (global::Syncfusion.UI.Xaml.Grid.GridSummaryRow)item;
            collection.Add(newItem);
        }

        private void VectorAdd_52_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.Data.ISummaryColumn> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.Data.ISummaryColumn>) instance;
            global::Syncfusion.Data.ISummaryColumn newItem = (global::Syncfusion.Data.ISummaryColumn)item;
            collection.Add(newItem);
        }

        private void VectorAdd_53_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.Data.ISummaryColumn> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.Data.ISummaryColumn>) instance;
            global::Syncfusion.Data.ISummaryColumn newItem = (global::Syncfusion.Data.ISummaryColumn)item;
            collection.Add(newItem);
        }

        private void VectorAdd_63_DetailsViewDefinition(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.ViewDefinition> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.ViewDefinition>) instance;
            global::Syncfusion.UI.Xaml.Grid.ViewDefinition newItem = (global::Syncfusion.UI.Xaml.Grid.ViewDefinition)item;
            collection.Add(newItem);
        }

        private void VectorAdd_64_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.ViewDefinition> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.ViewDefinition>) instance;
            global::Syncfusion.UI.Xaml.Grid.ViewDefinition newItem = (global::Syncfusion.UI.Xaml.Grid.ViewDefinition)item;
            collection.Add(newItem);
        }

        private void VectorAdd_65_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.ViewDefinition> collection = (global::System.Collections.Generic.ICollection<global::Syncfusion.UI.Xaml.Grid.ViewDefinition>) instance;
            global::Syncfusion.UI.Xaml.Grid.ViewDefinition newItem = (global::Syncfusion.UI.Xaml.Grid.ViewDefinition)item;
            collection.Add(newItem);
        }

        private void VectorAdd_71_ObservableCollection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Customer> collection = (global::System.Collections.Generic.ICollection<global::Customer>) instance;
            global::Customer newItem = (global::Customer)item;
            collection.Add(newItem);
        }

        private void VectorAdd_72_Collection(object instance, object item)
        {
            global::System.Collections.Generic.ICollection<global::Customer> collection = (global::System.Collections.Generic.ICollection<global::Customer>) instance;
            global::Customer newItem = (global::Customer)item;
            collection.Add(newItem);
        }
    }
}

#pragma warning restore 1591
