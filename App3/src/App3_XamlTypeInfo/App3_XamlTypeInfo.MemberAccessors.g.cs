#pragma warning disable 1591

namespace App3.App3_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private object get_59_GridColumn_ToolTipTemplateSelector(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.GridColumn that = (global::Syncfusion.UI.Xaml.Grid.GridColumn)instance;
            return that.ToolTipTemplateSelector;
        }
        private void set_59_GridColumn_ToolTipTemplateSelector(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.GridColumn that = (global::Syncfusion.UI.Xaml.Grid.GridColumn)instance;
            that.ToolTipTemplateSelector = (global::Windows.UI.Xaml.Controls.DataTemplateSelector)Value;
        }
        private object get_60_GridColumn_FilterPredicates(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.GridColumn that = (global::Syncfusion.UI.Xaml.Grid.GridColumn)instance;
            return that.FilterPredicates;
        }
        private object get_61_FilterPredicate_FilterType(object instance)
        {
            global::Syncfusion.Data.FilterPredicate that = (global::Syncfusion.Data.FilterPredicate)instance;
            return that.FilterType;
        }
        private void set_61_FilterPredicate_FilterType(object instance, object Value)
        {
            global::Syncfusion.Data.FilterPredicate that = (global::Syncfusion.Data.FilterPredicate)instance;
            that.FilterType = (global::Syncfusion.Data.FilterType)Value;
        }
        private object get_62_FilterPredicate_FilterValue(object instance)
        {
            global::Syncfusion.Data.FilterPredicate that = (global::Syncfusion.Data.FilterPredicate)instance;
            return that.FilterValue;
        }
        private void set_62_FilterPredicate_FilterValue(object instance, object Value)
        {
            global::Syncfusion.Data.FilterPredicate that = (global::Syncfusion.Data.FilterPredicate)instance;
            that.FilterValue = Value;
        }
        private object get_63_FilterPredicate_PredicateType(object instance)
        {
            global::Syncfusion.Data.FilterPredicate that = (global::Syncfusion.Data.FilterPredicate)instance;
            return that.PredicateType;
        }
        private void set_63_FilterPredicate_PredicateType(object instance, object Value)
        {
            global::Syncfusion.Data.FilterPredicate that = (global::Syncfusion.Data.FilterPredicate)instance;
            that.PredicateType = (global::Syncfusion.Data.PredicateType)Value;
        }
        private object get_64_FilterPredicate_FilterBehavior(object instance)
        {
            global::Syncfusion.Data.FilterPredicate that = (global::Syncfusion.Data.FilterPredicate)instance;
            return that.FilterBehavior;
        }
        private void set_64_FilterPredicate_FilterBehavior(object instance, object Value)
        {
            global::Syncfusion.Data.FilterPredicate that = (global::Syncfusion.Data.FilterPredicate)instance;
            that.FilterBehavior = (global::Syncfusion.Data.FilterBehavior)Value;
        }
        private object get_65_FilterPredicate_IsCaseSensitive(object instance)
        {
            global::Syncfusion.Data.FilterPredicate that = (global::Syncfusion.Data.FilterPredicate)instance;
            return that.IsCaseSensitive;
        }
        private void set_65_FilterPredicate_IsCaseSensitive(object instance, object Value)
        {
            global::Syncfusion.Data.FilterPredicate that = (global::Syncfusion.Data.FilterPredicate)instance;
            that.IsCaseSensitive = (bool)Value;
        }
        private object get_66_GridColumn_FilterBehavior(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.GridColumn that = (global::Syncfusion.UI.Xaml.Grid.GridColumn)instance;
            return that.FilterBehavior;
        }
        private void set_66_GridColumn_FilterBehavior(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.GridColumn that = (global::Syncfusion.UI.Xaml.Grid.GridColumn)instance;
            that.FilterBehavior = (global::Syncfusion.Data.FilterBehavior)Value;
        }
        private object get_67_SfDataGrid_AutoGenerateColumns(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.AutoGenerateColumns;
        }
        private void set_67_SfDataGrid_AutoGenerateColumns(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.AutoGenerateColumns = (bool)Value;
        }
        private object get_68_SfDataGrid_AutoGenerateColumnsMode(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.AutoGenerateColumnsMode;
        }
        private void set_68_SfDataGrid_AutoGenerateColumnsMode(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.AutoGenerateColumnsMode = (global::Syncfusion.UI.Xaml.Grid.AutoGenerateColumnsMode)Value;
        }
        private object get_69_SfDataGrid_SelectedItem(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.SelectedItem;
        }
        private void set_69_SfDataGrid_SelectedItem(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.SelectedItem = Value;
        }
        private object get_70_SfDataGrid_SelectedItems(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return (global::System.Collections.ObjectModel.ObservableCollection<global::System.Object>)that.SelectedItems;
        }
        private object get_71_SfDataGrid_SelectionMode(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.SelectionMode;
        }
        private void set_71_SfDataGrid_SelectionMode(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.SelectionMode = (global::Syncfusion.UI.Xaml.Grid.GridSelectionMode)Value;
        }
        private object get_72_SfDataGrid_AllowSelectionOnPointerPressed(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.AllowSelectionOnPointerPressed;
        }
        private void set_72_SfDataGrid_AllowSelectionOnPointerPressed(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.AllowSelectionOnPointerPressed = (bool)Value;
        }
        private object get_73_SfDataGrid_RowSelectionBrush(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.RowSelectionBrush;
        }
        private void set_73_SfDataGrid_RowSelectionBrush(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.RowSelectionBrush = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_74_SfDataGrid_GroupRowSelectionBrush(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.GroupRowSelectionBrush;
        }
        private void set_74_SfDataGrid_GroupRowSelectionBrush(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.GroupRowSelectionBrush = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_75_SfDataGrid_SelectedIndex(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.SelectedIndex;
        }
        private void set_75_SfDataGrid_SelectedIndex(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.SelectedIndex = (int)Value;
        }
        private object get_76_SfDataGrid_RowStyle(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.RowStyle;
        }
        private void set_76_SfDataGrid_RowStyle(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.RowStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_77_SfDataGrid_RowStyleSelector(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.RowStyleSelector;
        }
        private void set_77_SfDataGrid_RowStyleSelector(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.RowStyleSelector = (global::Windows.UI.Xaml.Controls.StyleSelector)Value;
        }
        private object get_78_SfDataGrid_AlternationCount(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.AlternationCount;
        }
        private void set_78_SfDataGrid_AlternationCount(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.AlternationCount = (int)Value;
        }
        private object get_79_SfDataGrid_AlternatingRowStyle(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.AlternatingRowStyle;
        }
        private void set_79_SfDataGrid_AlternatingRowStyle(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.AlternatingRowStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_80_SfDataGrid_AlternatingRowStyleSelector(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.AlternatingRowStyleSelector;
        }
        private void set_80_SfDataGrid_AlternatingRowStyleSelector(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.AlternatingRowStyleSelector = (global::Windows.UI.Xaml.Controls.StyleSelector)Value;
        }
        private object get_81_SfDataGrid_CellStyle(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.CellStyle;
        }
        private void set_81_SfDataGrid_CellStyle(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.CellStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_82_SfDataGrid_CellStyleSelector(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.CellStyleSelector;
        }
        private void set_82_SfDataGrid_CellStyleSelector(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.CellStyleSelector = (global::Windows.UI.Xaml.Controls.StyleSelector)Value;
        }
        private object get_83_SfDataGrid_CellTemplateSelector(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.CellTemplateSelector;
        }
        private void set_83_SfDataGrid_CellTemplateSelector(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.CellTemplateSelector = (global::Windows.UI.Xaml.Controls.DataTemplateSelector)Value;
        }
        private object get_84_SfDataGrid_HeaderStyle(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.HeaderStyle;
        }
        private void set_84_SfDataGrid_HeaderStyle(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.HeaderStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_85_SfDataGrid_HeaderTemplate(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.HeaderTemplate;
        }
        private void set_85_SfDataGrid_HeaderTemplate(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.HeaderTemplate = (global::Windows.UI.Xaml.DataTemplate)Value;
        }
        private object get_86_SfDataGrid_HeaderRowHeight(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.HeaderRowHeight;
        }
        private void set_86_SfDataGrid_HeaderRowHeight(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.HeaderRowHeight = (double)Value;
        }
        private object get_87_SfDataGrid_RowHeight(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.RowHeight;
        }
        private void set_87_SfDataGrid_RowHeight(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.RowHeight = (double)Value;
        }
        private object get_88_SfDataGrid_GroupColumnDescriptions(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.GroupColumnDescriptions;
        }
        private object get_89_GroupColumnDescription_ColumnName(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription that = (global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription)instance;
            return that.ColumnName;
        }
        private void set_89_GroupColumnDescription_ColumnName(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription that = (global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription)instance;
            that.ColumnName = (string)Value;
        }
        private object get_90_GroupColumnDescription_Converter(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription that = (global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription)instance;
            return that.Converter;
        }
        private void set_90_GroupColumnDescription_Converter(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription that = (global::Syncfusion.UI.Xaml.Grid.GroupColumnDescription)instance;
            that.Converter = (global::Windows.UI.Xaml.Data.IValueConverter)Value;
        }
        private object get_91_SfDataGrid_GroupSummaryRows(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.GroupSummaryRows;
        }
        private void set_91_SfDataGrid_GroupSummaryRows(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.GroupSummaryRows = (global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.UI.Xaml.Grid.GridSummaryRow>)Value;
        }
        private object get_92_GridSummaryRow_Name(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.GridSummaryRow that = (global::Syncfusion.UI.Xaml.Grid.GridSummaryRow)instance;
            return that.Name;
        }
        private void set_92_GridSummaryRow_Name(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.GridSummaryRow that = (global::Syncfusion.UI.Xaml.Grid.GridSummaryRow)instance;
            that.Name = (string)Value;
        }
        private object get_93_GridSummaryRow_ShowSummaryInRow(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.GridSummaryRow that = (global::Syncfusion.UI.Xaml.Grid.GridSummaryRow)instance;
            return that.ShowSummaryInRow;
        }
        private void set_93_GridSummaryRow_ShowSummaryInRow(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.GridSummaryRow that = (global::Syncfusion.UI.Xaml.Grid.GridSummaryRow)instance;
            that.ShowSummaryInRow = (bool)Value;
        }
        private object get_94_GridSummaryRow_SummaryColumns(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.GridSummaryRow that = (global::Syncfusion.UI.Xaml.Grid.GridSummaryRow)instance;
            return that.SummaryColumns;
        }
        private void set_94_GridSummaryRow_SummaryColumns(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.GridSummaryRow that = (global::Syncfusion.UI.Xaml.Grid.GridSummaryRow)instance;
            that.SummaryColumns = (global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.Data.ISummaryColumn>)Value;
        }
        private object get_95_ISummaryColumn_CustomAggregate(object instance)
        {
            global::Syncfusion.Data.ISummaryColumn that = (global::Syncfusion.Data.ISummaryColumn)instance;
            return that.CustomAggregate;
        }
        private void set_95_ISummaryColumn_CustomAggregate(object instance, object Value)
        {
            global::Syncfusion.Data.ISummaryColumn that = (global::Syncfusion.Data.ISummaryColumn)instance;
            that.CustomAggregate = (global::Syncfusion.Data.ISummaryAggregate)Value;
        }
        private object get_96_ISummaryColumn_Format(object instance)
        {
            global::Syncfusion.Data.ISummaryColumn that = (global::Syncfusion.Data.ISummaryColumn)instance;
            return that.Format;
        }
        private void set_96_ISummaryColumn_Format(object instance, object Value)
        {
            global::Syncfusion.Data.ISummaryColumn that = (global::Syncfusion.Data.ISummaryColumn)instance;
            that.Format = (string)Value;
        }
        private object get_97_ISummaryColumn_MappingName(object instance)
        {
            global::Syncfusion.Data.ISummaryColumn that = (global::Syncfusion.Data.ISummaryColumn)instance;
            return that.MappingName;
        }
        private void set_97_ISummaryColumn_MappingName(object instance, object Value)
        {
            global::Syncfusion.Data.ISummaryColumn that = (global::Syncfusion.Data.ISummaryColumn)instance;
            that.MappingName = (string)Value;
        }
        private object get_98_ISummaryColumn_Name(object instance)
        {
            global::Syncfusion.Data.ISummaryColumn that = (global::Syncfusion.Data.ISummaryColumn)instance;
            return that.Name;
        }
        private void set_98_ISummaryColumn_Name(object instance, object Value)
        {
            global::Syncfusion.Data.ISummaryColumn that = (global::Syncfusion.Data.ISummaryColumn)instance;
            that.Name = (string)Value;
        }
        private object get_99_ISummaryColumn_SummaryType(object instance)
        {
            global::Syncfusion.Data.ISummaryColumn that = (global::Syncfusion.Data.ISummaryColumn)instance;
            return that.SummaryType;
        }
        private void set_99_ISummaryColumn_SummaryType(object instance, object Value)
        {
            global::Syncfusion.Data.ISummaryColumn that = (global::Syncfusion.Data.ISummaryColumn)instance;
            that.SummaryType = (global::Syncfusion.Data.SummaryType)Value;
        }
        private object get_100_GridSummaryRow_Title(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.GridSummaryRow that = (global::Syncfusion.UI.Xaml.Grid.GridSummaryRow)instance;
            return that.Title;
        }
        private void set_100_GridSummaryRow_Title(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.GridSummaryRow that = (global::Syncfusion.UI.Xaml.Grid.GridSummaryRow)instance;
            that.Title = (string)Value;
        }
        private object get_101_SfDataGrid_CaptionSummaryRow(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.CaptionSummaryRow;
        }
        private void set_101_SfDataGrid_CaptionSummaryRow(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.CaptionSummaryRow = (global::Syncfusion.UI.Xaml.Grid.GridSummaryRow)Value;
        }
        private object get_102_SfDataGrid_TableSummaryRows(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.TableSummaryRows;
        }
        private void set_102_SfDataGrid_TableSummaryRows(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.TableSummaryRows = (global::System.Collections.ObjectModel.ObservableCollection<global::Syncfusion.UI.Xaml.Grid.GridSummaryRow>)Value;
        }
        private object get_103_SfDataGrid_SummaryGroupComparer(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.SummaryGroupComparer;
        }
        private void set_103_SfDataGrid_SummaryGroupComparer(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.SummaryGroupComparer = (global::System.Collections.Generic.IComparer<global::Syncfusion.Data.Group>)Value;
        }
        private object get_104_SfDataGrid_ColumnSizer(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.ColumnSizer;
        }
        private void set_104_SfDataGrid_ColumnSizer(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.ColumnSizer = (global::Syncfusion.UI.Xaml.Grid.GridLengthUnitType)Value;
        }
        private object get_105_SfDataGrid_ShowColumnWhenGrouped(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.ShowColumnWhenGrouped;
        }
        private void set_105_SfDataGrid_ShowColumnWhenGrouped(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.ShowColumnWhenGrouped = (bool)Value;
        }
        private object get_106_SfDataGrid_AllowFrozenGroupHeaders(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.AllowFrozenGroupHeaders;
        }
        private void set_106_SfDataGrid_AllowFrozenGroupHeaders(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.AllowFrozenGroupHeaders = (bool)Value;
        }
        private object get_107_SfDataGrid_CaptionSummaryRowStyle(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.CaptionSummaryRowStyle;
        }
        private void set_107_SfDataGrid_CaptionSummaryRowStyle(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.CaptionSummaryRowStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_108_SfDataGrid_GroupSummaryRowStyle(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.GroupSummaryRowStyle;
        }
        private void set_108_SfDataGrid_GroupSummaryRowStyle(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.GroupSummaryRowStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_109_SfDataGrid_TableSummaryRowStyle(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.TableSummaryRowStyle;
        }
        private void set_109_SfDataGrid_TableSummaryRowStyle(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.TableSummaryRowStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_110_SfDataGrid_CaptionSummaryRowStyleSelector(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.CaptionSummaryRowStyleSelector;
        }
        private void set_110_SfDataGrid_CaptionSummaryRowStyleSelector(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.CaptionSummaryRowStyleSelector = (global::Windows.UI.Xaml.Controls.StyleSelector)Value;
        }
        private object get_111_SfDataGrid_GroupSummaryRowStyleSelector(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.GroupSummaryRowStyleSelector;
        }
        private void set_111_SfDataGrid_GroupSummaryRowStyleSelector(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.GroupSummaryRowStyleSelector = (global::Windows.UI.Xaml.Controls.StyleSelector)Value;
        }
        private object get_112_SfDataGrid_TableSummaryRowStyleSelector(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.TableSummaryRowStyleSelector;
        }
        private void set_112_SfDataGrid_TableSummaryRowStyleSelector(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.TableSummaryRowStyleSelector = (global::Windows.UI.Xaml.Controls.StyleSelector)Value;
        }
        private object get_113_SfDataGrid_GroupSummaryCellStyleSelector(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.GroupSummaryCellStyleSelector;
        }
        private void set_113_SfDataGrid_GroupSummaryCellStyleSelector(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.GroupSummaryCellStyleSelector = (global::Windows.UI.Xaml.Controls.StyleSelector)Value;
        }
        private object get_114_SfDataGrid_CaptionSummaryCellStyleSelector(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.CaptionSummaryCellStyleSelector;
        }
        private void set_114_SfDataGrid_CaptionSummaryCellStyleSelector(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.CaptionSummaryCellStyleSelector = (global::Windows.UI.Xaml.Controls.StyleSelector)Value;
        }
        private object get_115_SfDataGrid_TableSummaryCellStyleSelector(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return that.TableSummaryCellStyleSelector;
        }
        private void set_115_SfDataGrid_TableSummaryCellStyleSelector(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid that = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            that.TableSummaryCellStyleSelector = (global::Windows.UI.Xaml.Controls.StyleSelector)Value;
        }
    }
}

#pragma warning restore 1591
