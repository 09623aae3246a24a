#pragma warning disable 1591

namespace App3.App3_XamlTypeInfo
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Windows.UI.Xaml.Build.Tasks","4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal partial class XamlTypeInfoProvider
    {
        private global::Windows.UI.Xaml.Markup.IXamlMember CreateXamlMember(string longMemberName)
        {
            XamlMember xamlMember = null;
            XamlUserType userType;
            switch (longMemberName)
            {
                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.ItemsSource":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "ItemsSource", "Object");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_0_SfDataGrid_ItemsSource;
					xamlMember.Setter = set_0_SfDataGrid_ItemsSource;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.View":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "View", "Syncfusion.Data.ICollectionViewAdv");
					xamlMember.Getter = get_1_SfDataGrid_View;
					xamlMember.SetIsReadOnly();
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GridColumnDragDropController":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GridColumnDragDropController", "Syncfusion.UI.Xaml.Grid.GridColumnDragDropController");
					xamlMember.Getter = get_2_SfDataGrid_GridColumnDragDropController;
					xamlMember.Setter = set_2_SfDataGrid_GridColumnDragDropController;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.ShowBusyIndicator":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "ShowBusyIndicator", "Boolean");
					xamlMember.Getter = get_3_SfDataGrid_ShowBusyIndicator;
					xamlMember.Setter = set_3_SfDataGrid_ShowBusyIndicator;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.CellRenderers":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "CellRenderers", "Syncfusion.UI.Xaml.Grid.Cells.GridCellRendererCollection");
					xamlMember.Getter = get_4_SfDataGrid_CellRenderers;
					xamlMember.SetIsReadOnly();
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.SelectionController":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "SelectionController", "Syncfusion.UI.Xaml.Grid.IGridSelectionController");
					xamlMember.Getter = get_5_SfDataGrid_SelectionController;
					xamlMember.Setter = set_5_SfDataGrid_SelectionController;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GridValidationMode":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GridValidationMode", "Syncfusion.UI.Xaml.Grid.GridValidationMode");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_6_SfDataGrid_GridValidationMode;
					xamlMember.Setter = set_6_SfDataGrid_GridValidationMode;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.FrozenColumnCount":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "FrozenColumnCount", "Int32");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_7_SfDataGrid_FrozenColumnCount;
					xamlMember.Setter = set_7_SfDataGrid_FrozenColumnCount;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.SourceType":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "SourceType", "System.Type");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_8_SfDataGrid_SourceType;
					xamlMember.Setter = set_8_SfDataGrid_SourceType;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.UsePLINQ":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "UsePLINQ", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_9_SfDataGrid_UsePLINQ;
					xamlMember.Setter = set_9_SfDataGrid_UsePLINQ;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.CurrentCellBorderThickness":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "CurrentCellBorderThickness", "Windows.UI.Xaml.Thickness");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_10_SfDataGrid_CurrentCellBorderThickness;
					xamlMember.Setter = set_10_SfDataGrid_CurrentCellBorderThickness;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.CurrentCellBorderBrush":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "CurrentCellBorderBrush", "Windows.UI.Xaml.Media.Brush");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_11_SfDataGrid_CurrentCellBorderBrush;
					xamlMember.Setter = set_11_SfDataGrid_CurrentCellBorderBrush;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.SortClickAction":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "SortClickAction", "Syncfusion.UI.Xaml.Grid.SortClickAction");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_12_SfDataGrid_SortClickAction;
					xamlMember.Setter = set_12_SfDataGrid_SortClickAction;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AllowTriStateSorting":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AllowTriStateSorting", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_13_SfDataGrid_AllowTriStateSorting;
					xamlMember.Setter = set_13_SfDataGrid_AllowTriStateSorting;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.ShowSortNumbers":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "ShowSortNumbers", "Boolean");
					xamlMember.Getter = get_14_SfDataGrid_ShowSortNumbers;
					xamlMember.Setter = set_14_SfDataGrid_ShowSortNumbers;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AllowSorting":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AllowSorting", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_15_SfDataGrid_AllowSorting;
					xamlMember.Setter = set_15_SfDataGrid_AllowSorting;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.SortColumnDescriptions":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "SortColumnDescriptions", "Syncfusion.UI.Xaml.Grid.SortColumnDescriptions");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_16_SfDataGrid_SortColumnDescriptions;
					xamlMember.SetIsReadOnly();
                    break;

                case "Syncfusion.UI.Xaml.Grid.SortColumnDescription.ColumnName":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SortColumnDescription");
                    xamlMember = new XamlMember(this, "ColumnName", "String");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_17_SortColumnDescription_ColumnName;
					xamlMember.Setter = set_17_SortColumnDescription_ColumnName;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SortColumnDescription.SortDirection":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SortColumnDescription");
                    xamlMember = new XamlMember(this, "SortDirection", "Syncfusion.Data.ListSortDirection");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_18_SortColumnDescription_SortDirection;
					xamlMember.Setter = set_18_SortColumnDescription_SortDirection;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.StackedHeaderRows":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "StackedHeaderRows", "Syncfusion.UI.Xaml.Grid.StackedHeaderRows");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_19_SfDataGrid_StackedHeaderRows;
					xamlMember.Setter = set_19_SfDataGrid_StackedHeaderRows;
                    break;

                case "Syncfusion.UI.Xaml.Grid.StackedHeaderRow.Name":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.StackedHeaderRow");
                    xamlMember = new XamlMember(this, "Name", "String");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_20_StackedHeaderRow_Name;
					xamlMember.Setter = set_20_StackedHeaderRow_Name;
                    break;

                case "Syncfusion.UI.Xaml.Grid.StackedHeaderRow.StackedColumns":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.StackedHeaderRow");
                    xamlMember = new XamlMember(this, "StackedColumns", "Syncfusion.UI.Xaml.Grid.StackedColumns");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_21_StackedHeaderRow_StackedColumns;
					xamlMember.SetIsReadOnly();
                    break;

                case "Syncfusion.UI.Xaml.Grid.StackedColumn.ChildColumns":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.StackedColumn");
                    xamlMember = new XamlMember(this, "ChildColumns", "String");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_22_StackedColumn_ChildColumns;
					xamlMember.Setter = set_22_StackedColumn_ChildColumns;
                    break;

                case "Syncfusion.UI.Xaml.Grid.StackedColumn.HeaderText":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.StackedColumn");
                    xamlMember = new XamlMember(this, "HeaderText", "String");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_23_StackedColumn_HeaderText;
					xamlMember.Setter = set_23_StackedColumn_HeaderText;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.SortComparers":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "SortComparers", "Syncfusion.Data.SortComparers");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_24_SfDataGrid_SortComparers;
					xamlMember.SetIsReadOnly();
                    break;

                case "Syncfusion.Data.SortComparer.PropertyName":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.Data.SortComparer");
                    xamlMember = new XamlMember(this, "PropertyName", "String");
					xamlMember.Getter = get_25_SortComparer_PropertyName;
					xamlMember.Setter = set_25_SortComparer_PropertyName;
                    break;

                case "Syncfusion.Data.SortComparer.Comparer":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.Data.SortComparer");
                    xamlMember = new XamlMember(this, "Comparer", "System.Collections.Generic.IComparer<Object>");
					xamlMember.Getter = get_26_SortComparer_Comparer;
					xamlMember.Setter = set_26_SortComparer_Comparer;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.Columns":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "Columns", "Syncfusion.UI.Xaml.Grid.Columns");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_27_SfDataGrid_Columns;
					xamlMember.Setter = set_27_SfDataGrid_Columns;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.AllowEditing":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "AllowEditing", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_28_GridColumn_AllowEditing;
					xamlMember.Setter = set_28_GridColumn_AllowEditing;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.AllowFocus":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "AllowFocus", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_29_GridColumn_AllowFocus;
					xamlMember.Setter = set_29_GridColumn_AllowFocus;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.Padding":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "Padding", "Windows.UI.Xaml.Thickness");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_30_GridColumn_Padding;
					xamlMember.Setter = set_30_GridColumn_Padding;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.CellStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "CellStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_31_GridColumn_CellStyle;
					xamlMember.Setter = set_31_GridColumn_CellStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.CellStyleSelector":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "CellStyleSelector", "Windows.UI.Xaml.Controls.StyleSelector");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_32_GridColumn_CellStyleSelector;
					xamlMember.Setter = set_32_GridColumn_CellStyleSelector;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.HeaderStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "HeaderStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_33_GridColumn_HeaderStyle;
					xamlMember.Setter = set_33_GridColumn_HeaderStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.HeaderTemplate":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "HeaderTemplate", "Windows.UI.Xaml.DataTemplate");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_34_GridColumn_HeaderTemplate;
					xamlMember.Setter = set_34_GridColumn_HeaderTemplate;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.MappingName":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "MappingName", "String");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_35_GridColumn_MappingName;
					xamlMember.Setter = set_35_GridColumn_MappingName;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.ValueBinding":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "ValueBinding", "Windows.UI.Xaml.Data.Binding");
					xamlMember.Getter = get_36_GridColumn_ValueBinding;
					xamlMember.Setter = set_36_GridColumn_ValueBinding;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.DisplayBinding":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "DisplayBinding", "Windows.UI.Xaml.Data.Binding");
					xamlMember.Getter = get_37_GridColumn_DisplayBinding;
					xamlMember.Setter = set_37_GridColumn_DisplayBinding;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.UseBindingValue":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "UseBindingValue", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_38_GridColumn_UseBindingValue;
					xamlMember.Setter = set_38_GridColumn_UseBindingValue;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.TextAlignment":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "TextAlignment", "Windows.UI.Xaml.TextAlignment");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_39_GridColumn_TextAlignment;
					xamlMember.Setter = set_39_GridColumn_TextAlignment;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.HorizontalHeaderContentAlignment":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "HorizontalHeaderContentAlignment", "Windows.UI.Xaml.HorizontalAlignment");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_40_GridColumn_HorizontalHeaderContentAlignment;
					xamlMember.Setter = set_40_GridColumn_HorizontalHeaderContentAlignment;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.HeaderText":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "HeaderText", "String");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_41_GridColumn_HeaderText;
					xamlMember.Setter = set_41_GridColumn_HeaderText;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.AllowSorting":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "AllowSorting", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_42_GridColumn_AllowSorting;
					xamlMember.Setter = set_42_GridColumn_AllowSorting;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.ColumnSizer":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "ColumnSizer", "Syncfusion.UI.Xaml.Grid.GridLengthUnitType");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_43_GridColumn_ColumnSizer;
					xamlMember.Setter = set_43_GridColumn_ColumnSizer;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.Width":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "Width", "Double");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_44_GridColumn_Width;
					xamlMember.Setter = set_44_GridColumn_Width;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.IsHidden":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "IsHidden", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_45_GridColumn_IsHidden;
					xamlMember.Setter = set_45_GridColumn_IsHidden;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.ActualWidth":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "ActualWidth", "Double");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_46_GridColumn_ActualWidth;
					xamlMember.SetIsReadOnly();
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.MaximumWidth":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "MaximumWidth", "Double");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_47_GridColumn_MaximumWidth;
					xamlMember.Setter = set_47_GridColumn_MaximumWidth;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.MinimumWidth":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "MinimumWidth", "Double");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_48_GridColumn_MinimumWidth;
					xamlMember.Setter = set_48_GridColumn_MinimumWidth;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.AllowDragging":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "AllowDragging", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_49_GridColumn_AllowDragging;
					xamlMember.Setter = set_49_GridColumn_AllowDragging;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.AllowGrouping":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "AllowGrouping", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_50_GridColumn_AllowGrouping;
					xamlMember.Setter = set_50_GridColumn_AllowGrouping;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.AllowResizing":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "AllowResizing", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_51_GridColumn_AllowResizing;
					xamlMember.Setter = set_51_GridColumn_AllowResizing;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.AllowFiltering":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "AllowFiltering", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_52_GridColumn_AllowFiltering;
					xamlMember.Setter = set_52_GridColumn_AllowFiltering;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.ImmediateUpdateColumnFilter":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "ImmediateUpdateColumnFilter", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_53_GridColumn_ImmediateUpdateColumnFilter;
					xamlMember.Setter = set_53_GridColumn_ImmediateUpdateColumnFilter;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.FilterPopupStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "FilterPopupStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_54_GridColumn_FilterPopupStyle;
					xamlMember.Setter = set_54_GridColumn_FilterPopupStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.FilterPopupTemplate":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "FilterPopupTemplate", "Windows.UI.Xaml.DataTemplate");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_55_GridColumn_FilterPopupTemplate;
					xamlMember.Setter = set_55_GridColumn_FilterPopupTemplate;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.AllowBlankFilters":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "AllowBlankFilters", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_56_GridColumn_AllowBlankFilters;
					xamlMember.Setter = set_56_GridColumn_AllowBlankFilters;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.ToolTipTemplate":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "ToolTipTemplate", "Windows.UI.Xaml.DataTemplate");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_57_GridColumn_ToolTipTemplate;
					xamlMember.Setter = set_57_GridColumn_ToolTipTemplate;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.HeaderToolTipTemplate":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "HeaderToolTipTemplate", "Windows.UI.Xaml.DataTemplate");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_58_GridColumn_HeaderToolTipTemplate;
					xamlMember.Setter = set_58_GridColumn_HeaderToolTipTemplate;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.ToolTipTemplateSelector":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "ToolTipTemplateSelector", "Windows.UI.Xaml.Controls.DataTemplateSelector");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_59_GridColumn_ToolTipTemplateSelector;
					xamlMember.Setter = set_59_GridColumn_ToolTipTemplateSelector;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.FilterPredicates":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "FilterPredicates", "System.Collections.ObjectModel.ObservableCollection<Syncfusion.Data.FilterPredicate>");
					xamlMember.Getter = get_60_GridColumn_FilterPredicates;
					xamlMember.SetIsReadOnly();
                    break;

                case "Syncfusion.Data.FilterPredicate.FilterType":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.Data.FilterPredicate");
                    xamlMember = new XamlMember(this, "FilterType", "Syncfusion.Data.FilterType");
					xamlMember.Getter = get_61_FilterPredicate_FilterType;
					xamlMember.Setter = set_61_FilterPredicate_FilterType;
                    break;

                case "Syncfusion.Data.FilterPredicate.FilterValue":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.Data.FilterPredicate");
                    xamlMember = new XamlMember(this, "FilterValue", "Object");
					xamlMember.Getter = get_62_FilterPredicate_FilterValue;
					xamlMember.Setter = set_62_FilterPredicate_FilterValue;
                    break;

                case "Syncfusion.Data.FilterPredicate.PredicateType":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.Data.FilterPredicate");
                    xamlMember = new XamlMember(this, "PredicateType", "Syncfusion.Data.PredicateType");
					xamlMember.Getter = get_63_FilterPredicate_PredicateType;
					xamlMember.Setter = set_63_FilterPredicate_PredicateType;
                    break;

                case "Syncfusion.Data.FilterPredicate.FilterBehavior":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.Data.FilterPredicate");
                    xamlMember = new XamlMember(this, "FilterBehavior", "Syncfusion.Data.FilterBehavior");
					xamlMember.Getter = get_64_FilterPredicate_FilterBehavior;
					xamlMember.Setter = set_64_FilterPredicate_FilterBehavior;
                    break;

                case "Syncfusion.Data.FilterPredicate.IsCaseSensitive":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.Data.FilterPredicate");
                    xamlMember = new XamlMember(this, "IsCaseSensitive", "Boolean");
					xamlMember.Getter = get_65_FilterPredicate_IsCaseSensitive;
					xamlMember.Setter = set_65_FilterPredicate_IsCaseSensitive;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridColumn.FilterBehavior":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridColumn");
                    xamlMember = new XamlMember(this, "FilterBehavior", "Syncfusion.Data.FilterBehavior");
					xamlMember.Getter = get_66_GridColumn_FilterBehavior;
					xamlMember.Setter = set_66_GridColumn_FilterBehavior;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AutoGenerateColumns":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AutoGenerateColumns", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_67_SfDataGrid_AutoGenerateColumns;
					xamlMember.Setter = set_67_SfDataGrid_AutoGenerateColumns;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AutoGenerateColumnsMode":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AutoGenerateColumnsMode", "Syncfusion.UI.Xaml.Grid.AutoGenerateColumnsMode");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_68_SfDataGrid_AutoGenerateColumnsMode;
					xamlMember.Setter = set_68_SfDataGrid_AutoGenerateColumnsMode;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.SelectedItem":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "SelectedItem", "Object");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_69_SfDataGrid_SelectedItem;
					xamlMember.Setter = set_69_SfDataGrid_SelectedItem;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.SelectedItems":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "SelectedItems", "System.Collections.ObjectModel.ObservableCollection<Object>");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_70_SfDataGrid_SelectedItems;
					xamlMember.SetIsReadOnly();
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.SelectionMode":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "SelectionMode", "Syncfusion.UI.Xaml.Grid.GridSelectionMode");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_71_SfDataGrid_SelectionMode;
					xamlMember.Setter = set_71_SfDataGrid_SelectionMode;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AllowSelectionOnPointerPressed":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AllowSelectionOnPointerPressed", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_72_SfDataGrid_AllowSelectionOnPointerPressed;
					xamlMember.Setter = set_72_SfDataGrid_AllowSelectionOnPointerPressed;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.RowSelectionBrush":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "RowSelectionBrush", "Windows.UI.Xaml.Media.Brush");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_73_SfDataGrid_RowSelectionBrush;
					xamlMember.Setter = set_73_SfDataGrid_RowSelectionBrush;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GroupRowSelectionBrush":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GroupRowSelectionBrush", "Windows.UI.Xaml.Media.Brush");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_74_SfDataGrid_GroupRowSelectionBrush;
					xamlMember.Setter = set_74_SfDataGrid_GroupRowSelectionBrush;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.SelectedIndex":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "SelectedIndex", "Int32");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_75_SfDataGrid_SelectedIndex;
					xamlMember.Setter = set_75_SfDataGrid_SelectedIndex;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.RowStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "RowStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_76_SfDataGrid_RowStyle;
					xamlMember.Setter = set_76_SfDataGrid_RowStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.RowStyleSelector":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "RowStyleSelector", "Windows.UI.Xaml.Controls.StyleSelector");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_77_SfDataGrid_RowStyleSelector;
					xamlMember.Setter = set_77_SfDataGrid_RowStyleSelector;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AlternationCount":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AlternationCount", "Int32");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_78_SfDataGrid_AlternationCount;
					xamlMember.Setter = set_78_SfDataGrid_AlternationCount;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AlternatingRowStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AlternatingRowStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_79_SfDataGrid_AlternatingRowStyle;
					xamlMember.Setter = set_79_SfDataGrid_AlternatingRowStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AlternatingRowStyleSelector":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AlternatingRowStyleSelector", "Windows.UI.Xaml.Controls.StyleSelector");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_80_SfDataGrid_AlternatingRowStyleSelector;
					xamlMember.Setter = set_80_SfDataGrid_AlternatingRowStyleSelector;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.CellStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "CellStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_81_SfDataGrid_CellStyle;
					xamlMember.Setter = set_81_SfDataGrid_CellStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.CellStyleSelector":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "CellStyleSelector", "Windows.UI.Xaml.Controls.StyleSelector");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_82_SfDataGrid_CellStyleSelector;
					xamlMember.Setter = set_82_SfDataGrid_CellStyleSelector;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.CellTemplateSelector":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "CellTemplateSelector", "Windows.UI.Xaml.Controls.DataTemplateSelector");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_83_SfDataGrid_CellTemplateSelector;
					xamlMember.Setter = set_83_SfDataGrid_CellTemplateSelector;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.HeaderStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "HeaderStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_84_SfDataGrid_HeaderStyle;
					xamlMember.Setter = set_84_SfDataGrid_HeaderStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.HeaderTemplate":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "HeaderTemplate", "Windows.UI.Xaml.DataTemplate");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_85_SfDataGrid_HeaderTemplate;
					xamlMember.Setter = set_85_SfDataGrid_HeaderTemplate;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.HeaderRowHeight":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "HeaderRowHeight", "Double");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_86_SfDataGrid_HeaderRowHeight;
					xamlMember.Setter = set_86_SfDataGrid_HeaderRowHeight;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.RowHeight":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "RowHeight", "Double");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_87_SfDataGrid_RowHeight;
					xamlMember.Setter = set_87_SfDataGrid_RowHeight;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GroupColumnDescriptions":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GroupColumnDescriptions", "Syncfusion.UI.Xaml.Grid.GroupColumnDescriptions");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_88_SfDataGrid_GroupColumnDescriptions;
					xamlMember.SetIsReadOnly();
                    break;

                case "Syncfusion.UI.Xaml.Grid.GroupColumnDescription.ColumnName":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GroupColumnDescription");
                    xamlMember = new XamlMember(this, "ColumnName", "String");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_89_GroupColumnDescription_ColumnName;
					xamlMember.Setter = set_89_GroupColumnDescription_ColumnName;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GroupColumnDescription.Converter":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GroupColumnDescription");
                    xamlMember = new XamlMember(this, "Converter", "Windows.UI.Xaml.Data.IValueConverter");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_90_GroupColumnDescription_Converter;
					xamlMember.Setter = set_90_GroupColumnDescription_Converter;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GroupSummaryRows":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GroupSummaryRows", "System.Collections.ObjectModel.ObservableCollection<Syncfusion.UI.Xaml.Grid.GridSummaryRow>");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_91_SfDataGrid_GroupSummaryRows;
					xamlMember.Setter = set_91_SfDataGrid_GroupSummaryRows;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridSummaryRow.Name":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridSummaryRow");
                    xamlMember = new XamlMember(this, "Name", "String");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_92_GridSummaryRow_Name;
					xamlMember.Setter = set_92_GridSummaryRow_Name;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridSummaryRow.ShowSummaryInRow":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridSummaryRow");
                    xamlMember = new XamlMember(this, "ShowSummaryInRow", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_93_GridSummaryRow_ShowSummaryInRow;
					xamlMember.Setter = set_93_GridSummaryRow_ShowSummaryInRow;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridSummaryRow.SummaryColumns":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridSummaryRow");
                    xamlMember = new XamlMember(this, "SummaryColumns", "System.Collections.ObjectModel.ObservableCollection<Syncfusion.Data.ISummaryColumn>");
					xamlMember.Getter = get_94_GridSummaryRow_SummaryColumns;
					xamlMember.Setter = set_94_GridSummaryRow_SummaryColumns;
                    break;

                case "Syncfusion.Data.ISummaryColumn.CustomAggregate":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.Data.ISummaryColumn");
                    xamlMember = new XamlMember(this, "CustomAggregate", "Syncfusion.Data.ISummaryAggregate");
					xamlMember.Getter = get_95_ISummaryColumn_CustomAggregate;
					xamlMember.Setter = set_95_ISummaryColumn_CustomAggregate;
                    break;

                case "Syncfusion.Data.ISummaryColumn.Format":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.Data.ISummaryColumn");
                    xamlMember = new XamlMember(this, "Format", "String");
					xamlMember.Getter = get_96_ISummaryColumn_Format;
					xamlMember.Setter = set_96_ISummaryColumn_Format;
                    break;

                case "Syncfusion.Data.ISummaryColumn.MappingName":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.Data.ISummaryColumn");
                    xamlMember = new XamlMember(this, "MappingName", "String");
					xamlMember.Getter = get_97_ISummaryColumn_MappingName;
					xamlMember.Setter = set_97_ISummaryColumn_MappingName;
                    break;

                case "Syncfusion.Data.ISummaryColumn.Name":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.Data.ISummaryColumn");
                    xamlMember = new XamlMember(this, "Name", "String");
					xamlMember.Getter = get_98_ISummaryColumn_Name;
					xamlMember.Setter = set_98_ISummaryColumn_Name;
                    break;

                case "Syncfusion.Data.ISummaryColumn.SummaryType":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.Data.ISummaryColumn");
                    xamlMember = new XamlMember(this, "SummaryType", "Syncfusion.Data.SummaryType");
					xamlMember.Getter = get_99_ISummaryColumn_SummaryType;
					xamlMember.Setter = set_99_ISummaryColumn_SummaryType;
                    break;

                case "Syncfusion.UI.Xaml.Grid.GridSummaryRow.Title":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.GridSummaryRow");
                    xamlMember = new XamlMember(this, "Title", "String");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_100_GridSummaryRow_Title;
					xamlMember.Setter = set_100_GridSummaryRow_Title;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.CaptionSummaryRow":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "CaptionSummaryRow", "Syncfusion.UI.Xaml.Grid.GridSummaryRow");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_101_SfDataGrid_CaptionSummaryRow;
					xamlMember.Setter = set_101_SfDataGrid_CaptionSummaryRow;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.TableSummaryRows":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "TableSummaryRows", "System.Collections.ObjectModel.ObservableCollection<Syncfusion.UI.Xaml.Grid.GridSummaryRow>");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_102_SfDataGrid_TableSummaryRows;
					xamlMember.Setter = set_102_SfDataGrid_TableSummaryRows;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.SummaryGroupComparer":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "SummaryGroupComparer", "System.Collections.Generic.IComparer<Syncfusion.Data.Group>");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_103_SfDataGrid_SummaryGroupComparer;
					xamlMember.Setter = set_103_SfDataGrid_SummaryGroupComparer;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.ColumnSizer":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "ColumnSizer", "Syncfusion.UI.Xaml.Grid.GridLengthUnitType");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_104_SfDataGrid_ColumnSizer;
					xamlMember.Setter = set_104_SfDataGrid_ColumnSizer;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.ShowColumnWhenGrouped":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "ShowColumnWhenGrouped", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_105_SfDataGrid_ShowColumnWhenGrouped;
					xamlMember.Setter = set_105_SfDataGrid_ShowColumnWhenGrouped;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AllowFrozenGroupHeaders":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AllowFrozenGroupHeaders", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_106_SfDataGrid_AllowFrozenGroupHeaders;
					xamlMember.Setter = set_106_SfDataGrid_AllowFrozenGroupHeaders;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.CaptionSummaryRowStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "CaptionSummaryRowStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_107_SfDataGrid_CaptionSummaryRowStyle;
					xamlMember.Setter = set_107_SfDataGrid_CaptionSummaryRowStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GroupSummaryRowStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GroupSummaryRowStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_108_SfDataGrid_GroupSummaryRowStyle;
					xamlMember.Setter = set_108_SfDataGrid_GroupSummaryRowStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.TableSummaryRowStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "TableSummaryRowStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_109_SfDataGrid_TableSummaryRowStyle;
					xamlMember.Setter = set_109_SfDataGrid_TableSummaryRowStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.CaptionSummaryRowStyleSelector":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "CaptionSummaryRowStyleSelector", "Windows.UI.Xaml.Controls.StyleSelector");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_110_SfDataGrid_CaptionSummaryRowStyleSelector;
					xamlMember.Setter = set_110_SfDataGrid_CaptionSummaryRowStyleSelector;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GroupSummaryRowStyleSelector":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GroupSummaryRowStyleSelector", "Windows.UI.Xaml.Controls.StyleSelector");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_111_SfDataGrid_GroupSummaryRowStyleSelector;
					xamlMember.Setter = set_111_SfDataGrid_GroupSummaryRowStyleSelector;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.TableSummaryRowStyleSelector":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "TableSummaryRowStyleSelector", "Windows.UI.Xaml.Controls.StyleSelector");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_112_SfDataGrid_TableSummaryRowStyleSelector;
					xamlMember.Setter = set_112_SfDataGrid_TableSummaryRowStyleSelector;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GroupSummaryCellStyleSelector":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GroupSummaryCellStyleSelector", "Windows.UI.Xaml.Controls.StyleSelector");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_113_SfDataGrid_GroupSummaryCellStyleSelector;
					xamlMember.Setter = set_113_SfDataGrid_GroupSummaryCellStyleSelector;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.CaptionSummaryCellStyleSelector":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "CaptionSummaryCellStyleSelector", "Windows.UI.Xaml.Controls.StyleSelector");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_114_SfDataGrid_CaptionSummaryCellStyleSelector;
					xamlMember.Setter = set_114_SfDataGrid_CaptionSummaryCellStyleSelector;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.TableSummaryCellStyleSelector":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "TableSummaryCellStyleSelector", "Windows.UI.Xaml.Controls.StyleSelector");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_115_SfDataGrid_TableSummaryCellStyleSelector;
					xamlMember.Setter = set_115_SfDataGrid_TableSummaryCellStyleSelector;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.IsDynamicItemsSource":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "IsDynamicItemsSource", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_116_SfDataGrid_IsDynamicItemsSource;
					xamlMember.Setter = set_116_SfDataGrid_IsDynamicItemsSource;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.DataFetchSize":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "DataFetchSize", "Int32");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_117_SfDataGrid_DataFetchSize;
					xamlMember.Setter = set_117_SfDataGrid_DataFetchSize;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GroupSummaryCellStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GroupSummaryCellStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_118_SfDataGrid_GroupSummaryCellStyle;
					xamlMember.Setter = set_118_SfDataGrid_GroupSummaryCellStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.CaptionSummaryCellStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "CaptionSummaryCellStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_119_SfDataGrid_CaptionSummaryCellStyle;
					xamlMember.Setter = set_119_SfDataGrid_CaptionSummaryCellStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.TableSummaryCellStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "TableSummaryCellStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_120_SfDataGrid_TableSummaryCellStyle;
					xamlMember.Setter = set_120_SfDataGrid_TableSummaryCellStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.ShowGroupDropArea":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "ShowGroupDropArea", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_121_SfDataGrid_ShowGroupDropArea;
					xamlMember.Setter = set_121_SfDataGrid_ShowGroupDropArea;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AllowResizingColumns":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AllowResizingColumns", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_122_SfDataGrid_AllowResizingColumns;
					xamlMember.Setter = set_122_SfDataGrid_AllowResizingColumns;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AllowResizingHiddenColumns":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AllowResizingHiddenColumns", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_123_SfDataGrid_AllowResizingHiddenColumns;
					xamlMember.Setter = set_123_SfDataGrid_AllowResizingHiddenColumns;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.ShowRowHeader":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "ShowRowHeader", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_124_SfDataGrid_ShowRowHeader;
					xamlMember.Setter = set_124_SfDataGrid_ShowRowHeader;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.RowHeaderWidth":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "RowHeaderWidth", "Double");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_125_SfDataGrid_RowHeaderWidth;
					xamlMember.Setter = set_125_SfDataGrid_RowHeaderWidth;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GridCopyPasteOption":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GridCopyPasteOption", "Syncfusion.UI.Xaml.Grid.GridCopyPasteOption");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_126_SfDataGrid_GridCopyPasteOption;
					xamlMember.Setter = set_126_SfDataGrid_GridCopyPasteOption;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GridCopyPaste":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GridCopyPaste", "Syncfusion.UI.Xaml.Grid.IGridCopyPaste");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_127_SfDataGrid_GridCopyPaste;
					xamlMember.Setter = set_127_SfDataGrid_GridCopyPaste;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GroupCaptionTextFormat":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GroupCaptionTextFormat", "String");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_128_SfDataGrid_GroupCaptionTextFormat;
					xamlMember.Setter = set_128_SfDataGrid_GroupCaptionTextFormat;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AllowDraggingColumns":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AllowDraggingColumns", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_129_SfDataGrid_AllowDraggingColumns;
					xamlMember.Setter = set_129_SfDataGrid_AllowDraggingColumns;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.IsGroupDropAreaExpanded":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "IsGroupDropAreaExpanded", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_130_SfDataGrid_IsGroupDropAreaExpanded;
					xamlMember.Setter = set_130_SfDataGrid_IsGroupDropAreaExpanded;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AllowGrouping":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AllowGrouping", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_131_SfDataGrid_AllowGrouping;
					xamlMember.Setter = set_131_SfDataGrid_AllowGrouping;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.GroupDropAreaText":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "GroupDropAreaText", "String");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_132_SfDataGrid_GroupDropAreaText;
					xamlMember.Setter = set_132_SfDataGrid_GroupDropAreaText;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.LiveDataUpdateMode":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "LiveDataUpdateMode", "Syncfusion.Data.LiveDataUpdateMode");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_133_SfDataGrid_LiveDataUpdateMode;
					xamlMember.Setter = set_133_SfDataGrid_LiveDataUpdateMode;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AutoExpandGroups":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AutoExpandGroups", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_134_SfDataGrid_AutoExpandGroups;
					xamlMember.Setter = set_134_SfDataGrid_AutoExpandGroups;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.EditTrigger":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "EditTrigger", "Syncfusion.UI.Xaml.Grid.EditTrigger");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_135_SfDataGrid_EditTrigger;
					xamlMember.Setter = set_135_SfDataGrid_EditTrigger;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AllowEditing":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AllowEditing", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_136_SfDataGrid_AllowEditing;
					xamlMember.Setter = set_136_SfDataGrid_AllowEditing;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AllowDeleting":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AllowDeleting", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_137_SfDataGrid_AllowDeleting;
					xamlMember.Setter = set_137_SfDataGrid_AllowDeleting;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AllowFiltering":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AllowFiltering", "Boolean");
					xamlMember.Getter = get_138_SfDataGrid_AllowFiltering;
					xamlMember.Setter = set_138_SfDataGrid_AllowFiltering;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.FilterPopupStyle":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "FilterPopupStyle", "Windows.UI.Xaml.Style");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_139_SfDataGrid_FilterPopupStyle;
					xamlMember.Setter = set_139_SfDataGrid_FilterPopupStyle;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.FilterPopupTemplate":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "FilterPopupTemplate", "Windows.UI.Xaml.DataTemplate");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_140_SfDataGrid_FilterPopupTemplate;
					xamlMember.Setter = set_140_SfDataGrid_FilterPopupTemplate;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.NavigationMode":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "NavigationMode", "Syncfusion.UI.Xaml.Grid.NavigationMode");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_141_SfDataGrid_NavigationMode;
					xamlMember.Setter = set_141_SfDataGrid_NavigationMode;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.DetailsViewDefinition":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "DetailsViewDefinition", "Syncfusion.UI.Xaml.Grid.DetailsViewDefinition");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_142_SfDataGrid_DetailsViewDefinition;
					xamlMember.Setter = set_142_SfDataGrid_DetailsViewDefinition;
                    break;

                case "Syncfusion.UI.Xaml.Grid.ViewDefinition.RelationalColumn":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.ViewDefinition");
                    xamlMember = new XamlMember(this, "RelationalColumn", "String");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_143_ViewDefinition_RelationalColumn;
					xamlMember.Setter = set_143_ViewDefinition_RelationalColumn;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.RowHoverHighlightingBrush":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "RowHoverHighlightingBrush", "Windows.UI.Xaml.Media.Brush");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_144_SfDataGrid_RowHoverHighlightingBrush;
					xamlMember.Setter = set_144_SfDataGrid_RowHoverHighlightingBrush;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AllowRowHoverHighlighting":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AllowRowHoverHighlighting", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_145_SfDataGrid_AllowRowHoverHighlighting;
					xamlMember.Setter = set_145_SfDataGrid_AllowRowHoverHighlighting;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AddNewRowPosition":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AddNewRowPosition", "Syncfusion.UI.Xaml.Grid.AddNewRowPosition");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_146_SfDataGrid_AddNewRowPosition;
					xamlMember.Setter = set_146_SfDataGrid_AddNewRowPosition;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.PrintSettings":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "PrintSettings", "Syncfusion.UI.Xaml.Grid.PrintSettings");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_147_SfDataGrid_PrintSettings;
					xamlMember.Setter = set_147_SfDataGrid_PrintSettings;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.EditorSelectionBehavior":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "EditorSelectionBehavior", "Syncfusion.UI.Xaml.Grid.EditorSelectionBehavior");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_148_SfDataGrid_EditorSelectionBehavior;
					xamlMember.Setter = set_148_SfDataGrid_EditorSelectionBehavior;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.CurrentItem":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "CurrentItem", "Object");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_149_SfDataGrid_CurrentItem;
					xamlMember.Setter = set_149_SfDataGrid_CurrentItem;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.AutoGenerateRelations":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "AutoGenerateRelations", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_150_SfDataGrid_AutoGenerateRelations;
					xamlMember.Setter = set_150_SfDataGrid_AutoGenerateRelations;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.SelectedDetailsViewGrid":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "SelectedDetailsViewGrid", "Syncfusion.UI.Xaml.Grid.SfDataGrid");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_151_SfDataGrid_SelectedDetailsViewGrid;
					xamlMember.SetIsReadOnly();
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.HideEmptyGridViewDefinition":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "HideEmptyGridViewDefinition", "Boolean");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_152_SfDataGrid_HideEmptyGridViewDefinition;
					xamlMember.Setter = set_152_SfDataGrid_HideEmptyGridViewDefinition;
                    break;

                case "Syncfusion.UI.Xaml.Grid.SfDataGrid.DetailsViewPadding":
                    userType = (XamlUserType)GetXamlTypeByName("Syncfusion.UI.Xaml.Grid.SfDataGrid");
                    xamlMember = new XamlMember(this, "DetailsViewPadding", "Windows.UI.Xaml.Thickness");
					xamlMember.SetIsDependencyProperty();
					xamlMember.Getter = get_153_SfDataGrid_DetailsViewPadding;
					xamlMember.Setter = set_153_SfDataGrid_DetailsViewPadding;
                    break;

                case "App3.MainPage.EpObj":
                    userType = (XamlUserType)GetXamlTypeByName("App3.MainPage");
                    xamlMember = new XamlMember(this, "EpObj", "Object");
					xamlMember.Getter = get_154_MainPage_EpObj;
					xamlMember.Setter = set_154_MainPage_EpObj;
                    break;

                case "App3.MainPage.Collection":
                    userType = (XamlUserType)GetXamlTypeByName("App3.MainPage");
                    xamlMember = new XamlMember(this, "Collection", "System.Collections.ObjectModel.ObservableCollection<App3.Customer>");
					xamlMember.Getter = get_155_MainPage_Collection;
					xamlMember.Setter = set_155_MainPage_Collection;
                    break;

                case "App3.Customer.CustomerName":
                    userType = (XamlUserType)GetXamlTypeByName("App3.Customer");
                    xamlMember = new XamlMember(this, "CustomerName", "String");
					xamlMember.Getter = get_156_Customer_CustomerName;
					xamlMember.Setter = set_156_Customer_CustomerName;
                    break;

                case "App3.Customer.CustomerId":
                    userType = (XamlUserType)GetXamlTypeByName("App3.Customer");
                    xamlMember = new XamlMember(this, "CustomerId", "Int32");
					xamlMember.Getter = get_157_Customer_CustomerId;
					xamlMember.Setter = set_157_Customer_CustomerId;
                    break;

                case "App3.Customer.Country":
                    userType = (XamlUserType)GetXamlTypeByName("App3.Customer");
                    xamlMember = new XamlMember(this, "Country", "String");
					xamlMember.Getter = get_158_Customer_Country;
					xamlMember.Setter = set_158_Customer_Country;
                    break;
            }
            return xamlMember;
        }
    }
}

#pragma warning restore 1591
