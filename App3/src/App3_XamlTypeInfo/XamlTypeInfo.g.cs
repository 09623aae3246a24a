#pragma warning disable 1591

namespace App3.App3_XamlTypeInfo
{
    internal partial class XamlTypeInfoProvider
    {
        private object get_116_SfDataGrid_IsDynamicItemsSource(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.IsDynamicItemsSource;
        }
        private void set_116_SfDataGrid_IsDynamicItemsSource(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.IsDynamicItemsSource = (global::System.Boolean)Value;
        }
        private object get_117_SfDataGrid_DataFetchSize(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.DataFetchSize;
        }
        private void set_117_SfDataGrid_DataFetchSize(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.DataFetchSize = (global::System.Int32)Value;
        }
        private object get_118_SfDataGrid_GroupSummaryCellStyle(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.GroupSummaryCellStyle;
        }
        private void set_118_SfDataGrid_GroupSummaryCellStyle(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.GroupSummaryCellStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_119_SfDataGrid_CaptionSummaryCellStyle(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.CaptionSummaryCellStyle;
        }
        private void set_119_SfDataGrid_CaptionSummaryCellStyle(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.CaptionSummaryCellStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_120_SfDataGrid_TableSummaryCellStyle(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.TableSummaryCellStyle;
        }
        private void set_120_SfDataGrid_TableSummaryCellStyle(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.TableSummaryCellStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_121_SfDataGrid_ShowGroupDropArea(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.ShowGroupDropArea;
        }
        private void set_121_SfDataGrid_ShowGroupDropArea(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.ShowGroupDropArea = (global::System.Boolean)Value;
        }
        private object get_122_SfDataGrid_AllowResizingColumns(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.AllowResizingColumns;
        }
        private void set_122_SfDataGrid_AllowResizingColumns(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.AllowResizingColumns = (global::System.Boolean)Value;
        }
        private object get_123_SfDataGrid_AllowResizingHiddenColumns(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.AllowResizingHiddenColumns;
        }
        private void set_123_SfDataGrid_AllowResizingHiddenColumns(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.AllowResizingHiddenColumns = (global::System.Boolean)Value;
        }
        private object get_124_SfDataGrid_ShowRowHeader(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.ShowRowHeader;
        }
        private void set_124_SfDataGrid_ShowRowHeader(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.ShowRowHeader = (global::System.Boolean)Value;
        }
        private object get_125_SfDataGrid_RowHeaderWidth(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.RowHeaderWidth;
        }
        private void set_125_SfDataGrid_RowHeaderWidth(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.RowHeaderWidth = (global::System.Double)Value;
        }
        private object get_126_SfDataGrid_GridCopyPasteOption(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.GridCopyPasteOption;
        }
        private void set_126_SfDataGrid_GridCopyPasteOption(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.GridCopyPasteOption = (global::Syncfusion.UI.Xaml.Grid.GridCopyPasteOption)Value;
        }
        private object get_127_SfDataGrid_GridCopyPaste(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.GridCopyPaste;
        }
        private void set_127_SfDataGrid_GridCopyPaste(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.GridCopyPaste = (global::Syncfusion.UI.Xaml.Grid.IGridCopyPaste)Value;
        }
        private object get_128_SfDataGrid_GroupCaptionTextFormat(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.GroupCaptionTextFormat;
        }
        private void set_128_SfDataGrid_GroupCaptionTextFormat(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.GroupCaptionTextFormat = (global::System.String)Value;
        }
        private object get_129_SfDataGrid_AllowDraggingColumns(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.AllowDraggingColumns;
        }
        private void set_129_SfDataGrid_AllowDraggingColumns(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.AllowDraggingColumns = (global::System.Boolean)Value;
        }
        private object get_130_SfDataGrid_IsGroupDropAreaExpanded(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.IsGroupDropAreaExpanded;
        }
        private void set_130_SfDataGrid_IsGroupDropAreaExpanded(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.IsGroupDropAreaExpanded = (global::System.Boolean)Value;
        }
        private object get_131_SfDataGrid_AllowGrouping(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.AllowGrouping;
        }
        private void set_131_SfDataGrid_AllowGrouping(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.AllowGrouping = (global::System.Boolean)Value;
        }
        private object get_132_SfDataGrid_GroupDropAreaText(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.GroupDropAreaText;
        }
        private void set_132_SfDataGrid_GroupDropAreaText(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.GroupDropAreaText = (global::System.String)Value;
        }
        private object get_133_SfDataGrid_LiveDataUpdateMode(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.LiveDataUpdateMode;
        }
        private void set_133_SfDataGrid_LiveDataUpdateMode(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.LiveDataUpdateMode = (global::Syncfusion.Data.LiveDataUpdateMode)Value;
        }
        private object get_134_SfDataGrid_AutoExpandGroups(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.AutoExpandGroups;
        }
        private void set_134_SfDataGrid_AutoExpandGroups(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.AutoExpandGroups = (global::System.Boolean)Value;
        }
        private object get_135_SfDataGrid_EditTrigger(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.EditTrigger;
        }
        private void set_135_SfDataGrid_EditTrigger(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.EditTrigger = (global::Syncfusion.UI.Xaml.Grid.EditTrigger)Value;
        }
        private object get_136_SfDataGrid_AllowEditing(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.AllowEditing;
        }
        private void set_136_SfDataGrid_AllowEditing(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.AllowEditing = (global::System.Boolean)Value;
        }
        private object get_137_SfDataGrid_AllowDeleting(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.AllowDeleting;
        }
        private void set_137_SfDataGrid_AllowDeleting(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.AllowDeleting = (global::System.Boolean)Value;
        }
        private object get_138_SfDataGrid_AllowFiltering(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.AllowFiltering;
        }
        private void set_138_SfDataGrid_AllowFiltering(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.AllowFiltering = (global::System.Boolean)Value;
        }
        private object get_139_SfDataGrid_FilterPopupStyle(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.FilterPopupStyle;
        }
        private void set_139_SfDataGrid_FilterPopupStyle(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.FilterPopupStyle = (global::Windows.UI.Xaml.Style)Value;
        }
        private object get_140_SfDataGrid_FilterPopupTemplate(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.FilterPopupTemplate;
        }
        private void set_140_SfDataGrid_FilterPopupTemplate(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.FilterPopupTemplate = (global::Windows.UI.Xaml.DataTemplate)Value;
        }
        private object get_141_SfDataGrid_NavigationMode(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.NavigationMode;
        }
        private void set_141_SfDataGrid_NavigationMode(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.NavigationMode = (global::Syncfusion.UI.Xaml.Grid.NavigationMode)Value;
        }
        private object get_142_SfDataGrid_DetailsViewDefinition(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.DetailsViewDefinition;
        }
        private void set_142_SfDataGrid_DetailsViewDefinition(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.DetailsViewDefinition = (global::Syncfusion.UI.Xaml.Grid.DetailsViewDefinition)Value;
        }
        private object get_143_ViewDefinition_RelationalColumn(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.ViewDefinition instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.ViewDefinition)instance;
            return instanceAsTyped.RelationalColumn;
        }
        private void set_143_ViewDefinition_RelationalColumn(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.ViewDefinition instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.ViewDefinition)instance;
            instanceAsTyped.RelationalColumn = (global::System.String)Value;
        }
        private object get_144_SfDataGrid_RowHoverHighlightingBrush(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.RowHoverHighlightingBrush;
        }
        private void set_144_SfDataGrid_RowHoverHighlightingBrush(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.RowHoverHighlightingBrush = (global::Windows.UI.Xaml.Media.Brush)Value;
        }
        private object get_145_SfDataGrid_AllowRowHoverHighlighting(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.AllowRowHoverHighlighting;
        }
        private void set_145_SfDataGrid_AllowRowHoverHighlighting(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.AllowRowHoverHighlighting = (global::System.Boolean)Value;
        }
        private object get_146_SfDataGrid_AddNewRowPosition(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.AddNewRowPosition;
        }
        private void set_146_SfDataGrid_AddNewRowPosition(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.AddNewRowPosition = (global::Syncfusion.UI.Xaml.Grid.AddNewRowPosition)Value;
        }
        private object get_147_SfDataGrid_PrintSettings(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.PrintSettings;
        }
        private void set_147_SfDataGrid_PrintSettings(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.PrintSettings = (global::Syncfusion.UI.Xaml.Grid.PrintSettings)Value;
        }
        private object get_148_SfDataGrid_EditorSelectionBehavior(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.EditorSelectionBehavior;
        }
        private void set_148_SfDataGrid_EditorSelectionBehavior(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.EditorSelectionBehavior = (global::Syncfusion.UI.Xaml.Grid.EditorSelectionBehavior)Value;
        }
        private object get_149_SfDataGrid_CurrentItem(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.CurrentItem;
        }
        private void set_149_SfDataGrid_CurrentItem(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.CurrentItem = (global::System.Object)Value;
        }
        private object get_150_SfDataGrid_AutoGenerateRelations(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.AutoGenerateRelations;
        }
        private void set_150_SfDataGrid_AutoGenerateRelations(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.AutoGenerateRelations = (global::System.Boolean)Value;
        }
        private object get_151_SfDataGrid_SelectedDetailsViewGrid(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.SelectedDetailsViewGrid;
        }
        private object get_152_SfDataGrid_HideEmptyGridViewDefinition(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.HideEmptyGridViewDefinition;
        }
        private void set_152_SfDataGrid_HideEmptyGridViewDefinition(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.HideEmptyGridViewDefinition = (global::System.Boolean)Value;
        }
        private object get_153_SfDataGrid_DetailsViewPadding(object instance)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            return instanceAsTyped.DetailsViewPadding;
        }
        private void set_153_SfDataGrid_DetailsViewPadding(object instance, object Value)
        {
            global::Syncfusion.UI.Xaml.Grid.SfDataGrid instanceAsTyped = (global::Syncfusion.UI.Xaml.Grid.SfDataGrid)instance;
            instanceAsTyped.DetailsViewPadding = (global::Windows.UI.Xaml.Thickness)Value;
        }
        private object get_154_MainPage_EpObj(object instance)
        {
            global::App3.MainPage instanceAsTyped = (global::App3.MainPage)instance;
            return instanceAsTyped.EpObj;
        }
        private void set_154_MainPage_EpObj(object instance, object Value)
        {
            global::App3.MainPage instanceAsTyped = (global::App3.MainPage)instance;
            instanceAsTyped.EpObj = (global::System.Object)Value;
        }
        private object get_155_MainPage_Collection(object instance)
        {
            global::App3.MainPage instanceAsTyped = (global::App3.MainPage)instance;
            return instanceAsTyped.Collection;
        }
        private void set_155_MainPage_Collection(object instance, object Value)
        {
            global::App3.MainPage instanceAsTyped = (global::App3.MainPage)instance;
            instanceAsTyped.Collection = (global::System.Collections.ObjectModel.ObservableCollection<global::App3.Customer>)Value;
        }
        private object get_156_Customer_CustomerName(object instance)
        {
            global::App3.Customer instanceAsTyped = (global::App3.Customer)instance;
            return instanceAsTyped.CustomerName;
        }
        private void set_156_Customer_CustomerName(object instance, object Value)
        {
            global::App3.Customer instanceAsTyped = (global::App3.Customer)instance;
            instanceAsTyped.CustomerName = (global::System.String)Value;
        }
        private object get_157_Customer_CustomerId(object instance)
        {
            global::App3.Customer instanceAsTyped = (global::App3.Customer)instance;
            return instanceAsTyped.CustomerId;
        }
        private void set_157_Customer_CustomerId(object instance, object Value)
        {
            global::App3.Customer instanceAsTyped = (global::App3.Customer)instance;
            instanceAsTyped.CustomerId = (global::System.Int32)Value;
        }
        private object get_158_Customer_Country(object instance)
        {
            global::App3.Customer instanceAsTyped = (global::App3.Customer)instance;
            return instanceAsTyped.Country;
        }
        private void set_158_Customer_Country(object instance, object Value)
        {
            global::App3.Customer instanceAsTyped = (global::App3.Customer)instance;
            instanceAsTyped.Country = (global::System.String)Value;
        }
    }
}

#pragma warning restore 1591
