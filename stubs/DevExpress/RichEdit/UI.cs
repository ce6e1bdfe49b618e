// Stand-in for DevExpress.XtraRichEdit.UI: the editor's ribbon items, groups, pages and categories (one line each, from the designer's uses).
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;

namespace DevExpress.XtraRichEdit.UI
{
    /// <summary>
    /// Ties the editor's ribbon items to one editor. An item that stands for an editor command creates it through the
    /// editor's command factory (which the program may replace) and runs it when clicked; the others have no behaviour.
    /// </summary>
    public class RichEditBarController : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
    {
        private static readonly ConditionalWeakTable<BarItem, RichEditBarController> Owners = new ConditionalWeakTable<BarItem, RichEditBarController>();

        public RichEditBarController()
        {
            BarItems = new RichEditBarItemCollection(this);
        }

        public RichEditBarItemCollection BarItems { get; private set; }

        public RichEditControl Control { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        internal static void Attach(BarItem item, RichEditBarController controller)
        {
            Owners.Remove(item);
            if (controller != null)
                Owners.Add(item, controller);
        }

        private static RichEditControl ControlOf(BarItem item)
        {
            RichEditBarController controller;
            return Owners.TryGetValue(item, out controller) ? controller.Control : null;
        }

        /// <summary>Runs the command that the editor's command factory (possibly replaced by the program) makes for the id.</summary>
        internal static void Execute(BarItem item, RichEditCommandId id)
        {
            RichEditControl control = ControlOf(item);
            if (control == null)
                return;
            var factory = control.GetService<IRichEditCommandFactoryService>();
            RichEditCommand command = factory != null ? factory.CreateCommand(id) : null;
            if (command != null)
                command.Execute();
        }

        internal static void SetFontName(BarItem item, object value)
        {
            RichEditControl control = ControlOf(item);
            string name = value as string ?? (value != null ? value.ToString() : null);
            if (control != null && !string.IsNullOrEmpty(name))
                control.ChangeSelectionFormat(f => f.With(fontName: name));
        }

        internal static void SetFontSize(BarItem item, object value)
        {
            RichEditControl control = ControlOf(item);
            float size;
            if (control != null && value != null && float.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out size) && size > 0)
                control.ChangeSelectionFormat(f => f.With(size: size));
        }
    }

    public class RichEditBarItemCollection : Collection<BarItem>
    {
        private readonly RichEditBarController owner;

        internal RichEditBarItemCollection(RichEditBarController owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            RichEditBarController.Attach(item, owner);
        }

        protected override void RemoveItem(int index)
        {
            RichEditBarController.Attach(this[index], null);
            base.RemoveItem(index);
        }
    }

    /// <summary>
    /// Items with an empty body do nothing when clicked or edited in this stub and are never
    /// enabled, disabled or checked from the editor. In DevExpress, each of these items runs its
    /// own editor command and updates its state from the current selection. Here only the items
    /// that override OnClick or OnEditValueChanged below reach the editor at all.
    /// </summary>
    public class AddParagraphsToTableOfContentItem : BarSubItem { }
    public class AddSpacingAfterParagraphItem : BarButtonItem { }
    public class AddSpacingBeforeParagraphItem : BarButtonItem { }
    public class CaptionsRibbonPageGroup : RibbonPageGroup { }
    public class ChangeFloatingObjectAlignmentItem : BarSubItem { }
    public class ChangeFloatingObjectFillColorItem : BarButtonItem { }
    public class ChangeFloatingObjectOutlineColorItem : BarButtonItem { }
    public class ChangeFloatingObjectOutlineWeightItem : BarEditItem { }
    public class ChangeFloatingObjectTextWrapTypeItem : BarSubItem { }
    public class ChangeFontBackColorItem : BarButtonItem { }
    public class ChangeFontColorItem : BarButtonItem { }
    /// <summary>
    /// This item and the font size item below apply their value straight to the selection format,
    /// without going through Execute, so a command factory the program replaces never sees these
    /// changes. DevExpress instead runs a font name or font size command for them.
    /// </summary>
    public class ChangeFontNameItem : BarEditItem { protected override void OnEditValueChanged(EventArgs e) { base.OnEditValueChanged(e); RichEditBarController.SetFontName(this, EditValue); } }
    public class ChangeFontSizeItem : BarEditItem { protected override void OnEditValueChanged(EventArgs e) { base.OnEditValueChanged(e); RichEditBarController.SetFontSize(this, EditValue); } }
    public class ChangePageColorItem : BarButtonItem { }
    public class ChangeParagraphBackColorItem : BarButtonItem { }
    public class ChangeParagraphLineSpacingItem : BarSubItem { }
    public class ChangeRangeEditingPermissionsItem : BarButtonItem { }
    public class ChangeSectionColumnsItem : BarSubItem { }
    public class ChangeSectionLineNumberingItem : BarSubItem { }
    public class ChangeSectionPageMarginsItem : BarSubItem { }
    public class ChangeSectionPageOrientationItem : BarSubItem { }
    public class ChangeSectionPaperKindItem : BarButtonItem { }
    public class ChangeTableBorderColorItem : BarButtonItem { }
    public class ChangeTableBorderLineStyleItem : BarEditItem { }
    public class ChangeTableBorderLineWeightItem : BarEditItem { }
    public class ChangeTableBordersItem : BarSubItem { }
    public class ChangeTableCellsShadingItem : BarButtonItem { }
    public class ChangeTextCaseItem : BarSubItem { }
    public class CheckSpellingItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.CheckSpelling); } }
    public class ClearFormattingItem : BarButtonItem { }
    public class ClipboardRibbonPageGroup : RibbonPageGroup { }
    public class ClosePageHeaderFooterItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.ClosePageHeaderFooter); } }
    public class CopyItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.CopySelection); } }
    public class CutItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.CutSelection); } }
    public class DecreaseIndentItem : BarButtonItem { }
    public class DeleteTableColumnsItem : BarButtonItem { }
    public class DeleteTableElementsItem : BarSubItem { }
    public class DeleteTableItem : BarButtonItem { }
    public class DeleteTableRowsItem : BarButtonItem { }
    public class DocumentProofingRibbonPageGroup : RibbonPageGroup { }
    public class DocumentProtectionRibbonPageGroup : RibbonPageGroup { }
    public class DocumentViewsRibbonPageGroup : RibbonPageGroup { }
    public class EditPageFooterItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.EditPageFooter); } }
    public class EditPageHeaderItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.EditPageHeader); } }
    public class EditingRibbonPageGroup : RibbonPageGroup { }
    public class FileNewItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.FileNew); } }
    public class FileOpenItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.FileOpen); } }
    public class FileSaveAsItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.FileSaveAs); } }
    public class FileSaveItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.FileSave); } }
    public class FindItem : BarButtonItem { }
    public class FloatingObjectBringForwardItem : BarButtonItem { }
    public class FloatingObjectBringForwardSubItem : BarSubItem { }
    public class FloatingObjectBringInFrontOfTextItem : BarButtonItem { }
    public class FloatingObjectBringToFrontItem : BarButtonItem { }
    public class FloatingObjectSendBackwardItem : BarButtonItem { }
    public class FloatingObjectSendBackwardSubItem : BarSubItem { }
    public class FloatingObjectSendBehindTextItem : BarButtonItem { }
    public class FloatingObjectSendToBackItem : BarButtonItem { }
    public class FloatingPictureToolsArrangePageGroup : RibbonPageGroup { }
    public class FloatingPictureToolsFormatPage : RibbonPage { }
    /// <summary>
    /// In this stub, Control on this category and on the header/footer and table categories below
    /// is only stored. In DevExpress, the editor uses it to show each contextual category only
    /// while the selection is in a floating picture, a header or footer, or a table.
    /// </summary>
    public class FloatingPictureToolsRibbonPageCategory : RibbonPageCategory { public RichEditControl Control { get; set; } }
    public class FloatingPictureToolsShapeStylesPageGroup : RibbonPageGroup { }
    public class FontRibbonPageGroup : RibbonPageGroup { }
    public class FontSizeDecreaseItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.DecreaseFontSize); } }
    public class FontSizeIncreaseItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.IncreaseFontSize); } }
    public class GalleryChangeStyleItem : RibbonGalleryBarItem { }
    public class GoToNextHeaderFooterItem : BarButtonItem { }
    public class GoToPageFooterItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.EditPageFooter); } }
    public class GoToPageHeaderItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.EditPageHeader); } }
    public class GoToPreviousHeaderFooterItem : BarButtonItem { }
    public class HeaderFooterRibbonPageGroup : RibbonPageGroup { }
    public class HeaderFooterToolsDesignCloseRibbonPageGroup : RibbonPageGroup { }
    public class HeaderFooterToolsDesignNavigationRibbonPageGroup : RibbonPageGroup { }
    public class HeaderFooterToolsDesignOptionsRibbonPageGroup : RibbonPageGroup { }
    public class HeaderFooterToolsDesignRibbonPage : RibbonPage { }
    public class HeaderFooterToolsRibbonPageCategory : RibbonPageCategory { public RichEditControl Control { get; set; } }
    public class HomeRibbonPage : RibbonPage { }
    public class IllustrationsRibbonPageGroup : RibbonPageGroup { }
    public class IncreaseIndentItem : BarButtonItem { }
    public class InsertBookmarkItem : BarButtonItem { }
    public class InsertBreakItem : BarSubItem { }
    public class InsertCaptionPlaceholderItem : BarSubItem { }
    public class InsertColumnBreakItem : BarButtonItem { }
    public class InsertEquationsCaptionItems : BarButtonItem { }
    public class InsertFiguresCaptionItems : BarButtonItem { }
    public class InsertFloatingPictureItem : BarButtonItem { }
    public class InsertHyperlinkItem : BarButtonItem { }
    public class InsertMergeFieldItem : BarButtonItem { }
    public class InsertPageBreakItem : BarButtonItem { }
    public class InsertPageCountItem : BarButtonItem { }
    public class InsertPageNumberItem : BarButtonItem { }
    public class InsertPictureItem : BarButtonItem { }
    public class InsertRibbonPage : RibbonPage { }
    public class InsertSectionBreakEvenPageItem : BarButtonItem { }
    public class InsertSectionBreakNextPageItem : BarButtonItem { }
    public class InsertSectionBreakOddPageItem : BarButtonItem { }
    public class InsertSymbolItem : BarButtonItem { }
    public class InsertTableColumnToLeftItem : BarButtonItem { }
    public class InsertTableColumnToRightItem : BarButtonItem { }
    public class InsertTableItem : BarButtonItem { }
    public class InsertTableOfContentsItem : BarButtonItem { }
    public class InsertTableOfEquationsItems : BarButtonItem { }
    public class InsertTableOfFiguresItems : BarButtonItem { }
    public class InsertTableOfFiguresPlaceholderItem : BarSubItem { }
    public class InsertTableOfTablesItems : BarButtonItem { }
    public class InsertTableRowAboveItem : BarButtonItem { }
    public class InsertTableRowBelowItem : BarButtonItem { }
    public class InsertTablesCaptionItems : BarButtonItem { }
    public class InsertTextBoxItem : BarButtonItem { }
    public class LinksRibbonPageGroup : RibbonPageGroup { }
    public class MakeTextLowerCaseItem : BarButtonItem { }
    public class MakeTextUpperCaseItem : BarButtonItem { }
    public class MergeTableCellsItem : BarButtonItem { }
    public class PageBackgroundRibbonPageGroup : RibbonPageGroup { }
    public class PageLayoutRibbonPage : RibbonPage { }
    public class PageSetupRibbonPageGroup : RibbonPageGroup { }
    public class PagesRibbonPageGroup : RibbonPageGroup { }
    public class ParagraphRibbonPageGroup : RibbonPageGroup { }
    public class PasteItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.PasteSelection); } }
    public class PasteSpecialItem : BarButtonItem { }
    public class PrintItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.Print); } }
    public class PrintPreviewItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.PrintPreview); } }
    public class ProtectDocumentItem : BarButtonItem { }
    public class QuickPrintItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.QuickPrint); } }
    public class RedoItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.Redo); } }
    public class ReferencesRibbonPage : RibbonPage { }
    public class RemoveSpacingAfterParagraphItem : BarButtonItem { }
    public class RemoveSpacingBeforeParagraphItem : BarButtonItem { }
    public class ReplaceItem : BarButtonItem { }
    public class ResetTableCellsAllBordersItem : BarButtonItem { }
    public class ReviewRibbonPage : RibbonPage { }
    public class SelectTableCellItem : BarButtonItem { }
    public class SelectTableColumnItem : BarButtonItem { }
    public class SelectTableElementsItem : BarSubItem { }
    public class SelectTableItem : BarButtonItem { }
    public class SelectTableRowItem : BarButtonItem { }
    public class SetDoubleParagraphSpacingItem : BarButtonItem { }
    public class SetFloatingObjectBehindTextWrapTypeItem : BarButtonItem { }
    public class SetFloatingObjectBottomCenterAlignmentItem : BarButtonItem { }
    public class SetFloatingObjectBottomLeftAlignmentItem : BarButtonItem { }
    public class SetFloatingObjectBottomRightAlignmentItem : BarButtonItem { }
    public class SetFloatingObjectInFrontOfTextWrapTypeItem : BarButtonItem { }
    public class SetFloatingObjectMiddleCenterAlignmentItem : BarButtonItem { }
    public class SetFloatingObjectMiddleLeftAlignmentItem : BarButtonItem { }
    public class SetFloatingObjectMiddleRightAlignmentItem : BarButtonItem { }
    public class SetFloatingObjectSquareTextWrapTypeItem : BarButtonItem { }
    public class SetFloatingObjectThroughTextWrapTypeItem : BarButtonItem { }
    public class SetFloatingObjectTightTextWrapTypeItem : BarButtonItem { }
    public class SetFloatingObjectTopAndBottomTextWrapTypeItem : BarButtonItem { }
    public class SetFloatingObjectTopCenterAlignmentItem : BarButtonItem { }
    public class SetFloatingObjectTopLeftAlignmentItem : BarButtonItem { }
    public class SetFloatingObjectTopRightAlignmentItem : BarButtonItem { }
    public class SetLandscapePageOrientationItem : BarButtonItem { }
    public class SetModerateSectionPageMarginsItem : BarButtonItem { }
    public class SetNarrowSectionPageMarginsItem : BarButtonItem { }
    public class SetNormalSectionPageMarginsItem : BarButtonItem { }
    /// <summary>
    /// OutlineLevel is only stored here and the item has no click handler. In DevExpress, a click
    /// gives the selected paragraphs this heading level.
    /// </summary>
    public class SetParagraphHeadingLevelItem : BarButtonItem { public int OutlineLevel { get; set; } }
    public class SetPortraitPageOrientationItem : BarButtonItem { }
    public class SetSectionLineNumberingContinuousItem : BarButtonItem { }
    public class SetSectionLineNumberingNoneItem : BarButtonItem { }
    public class SetSectionLineNumberingRestartNewPageItem : BarButtonItem { }
    public class SetSectionLineNumberingRestartNewSectionItem : BarButtonItem { }
    public class SetSectionOneColumnItem : BarButtonItem { }
    public class SetSectionThreeColumnsItem : BarButtonItem { }
    public class SetSectionTwoColumnsItem : BarButtonItem { }
    public class SetSesquialteralParagraphSpacingItem : BarButtonItem { }
    public class SetSingleParagraphSpacingItem : BarButtonItem { }
    public class SetWideSectionPageMarginsItem : BarButtonItem { }
    public class ShowAllFieldCodesItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.ShowAllFieldCodes); } }
    public class ShowAllFieldResultsItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.ShowAllFieldResults); } }
    public class ShowColumnsSetupFormItem : BarButtonItem { }
    public class ShowDeleteTableCellsFormItem : BarButtonItem { }
    public class ShowLineNumberingFormItem : BarButtonItem { }
    public class ShowLineSpacingFormItem : BarButtonItem { }
    public class ShowPageMarginsSetupFormItem : BarButtonItem { }
    public class ShowRibbonPageGroup : RibbonPageGroup { }
    public class ShowSplitTableCellsForm : BarButtonItem { }
    public class ShowTableOptionsFormItem : BarButtonItem { }
    public class ShowTablePropertiesFormItem : BarButtonItem { }
    public class SplitTableItem : BarButtonItem { }
    public class StylesRibbonPageGroup : RibbonPageGroup { }
    public class SwitchToDraftViewItem : BarButtonItem { }
    public class SwitchToPrintLayoutViewItem : BarButtonItem { }
    public class SwitchToSimpleViewItem : BarButtonItem { }
    public class SymbolsRibbonPageGroup : RibbonPageGroup { }
    public class TableAlignmentRibbonPageGroup : RibbonPageGroup { }
    public class TableCellSizeRibbonPageGroup : RibbonPageGroup { }
    public class TableDesignRibbonPage : RibbonPage { }
    public class TableDrawBordersRibbonPageGroup : RibbonPageGroup { }
    public class TableLayoutRibbonPage : RibbonPage { }
    public class TableMergeRibbonPageGroup : RibbonPageGroup { }
    public class TableOfContentsRibbonPageGroup : RibbonPageGroup { }
    public class TableRowsAndColumnsRibbonPageGroup : RibbonPageGroup { }
    public class TableStylesRibbonPageGroup : RibbonPageGroup { }
    public class TableTableRibbonPageGroup : RibbonPageGroup { }
    public class TableToolsRibbonPageCategory : RibbonPageCategory { public RichEditControl Control { get; set; } }
    public class TablesRibbonPageGroup : RibbonPageGroup { }
    public class TextRibbonPageGroup : RibbonPageGroup { }
    public class ToggleBulletedListItem : BarCheckItem { }
    public class ToggleDifferentFirstPageItem : BarCheckItem { }
    public class ToggleDifferentOddAndEvenPagesItem : BarCheckItem { }
    public class ToggleFontBoldItem : BarCheckItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.ToggleFontBold); } }
    public class ToggleFontDoubleStrikeoutItem : BarCheckItem { }
    public class ToggleFontDoubleUnderlineItem : BarCheckItem { }
    public class ToggleFontItalicItem : BarCheckItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.ToggleFontItalic); } }
    public class ToggleFontStrikeoutItem : BarCheckItem { }
    public class ToggleFontSubscriptItem : BarCheckItem { }
    public class ToggleFontSuperscriptItem : BarCheckItem { }
    public class ToggleFontUnderlineItem : BarCheckItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.ToggleFontUnderline); } }
    public class ToggleLinkToPreviousItem : BarCheckItem { }
    public class ToggleMultiLevelListItem : BarCheckItem { }
    public class ToggleNumberingListItem : BarCheckItem { }
    public class ToggleParagraphAlignmentCenterItem : BarCheckItem { }
    public class ToggleParagraphAlignmentJustifyItem : BarCheckItem { }
    public class ToggleParagraphAlignmentLeftItem : BarCheckItem { }
    public class ToggleParagraphAlignmentRightItem : BarCheckItem { }
    public class ToggleParagraphSuppressLineNumbersItem : BarCheckItem { }
    public class ToggleShowHorizontalRulerItem : BarCheckItem { }
    public class ToggleShowTableGridLinesItem : BarCheckItem { }
    public class ToggleShowVerticalRulerItem : BarCheckItem { }
    public class ToggleShowWhitespaceItem : BarCheckItem { }
    public class ToggleTableAutoFitContentsItem : BarCheckItem { }
    public class ToggleTableAutoFitItem : BarSubItem { }
    public class ToggleTableAutoFitWindowItem : BarCheckItem { }
    public class ToggleTableCellsAllBordersItem : BarCheckItem { }
    public class ToggleTableCellsBottomBorderItem : BarCheckItem { }
    public class ToggleTableCellsBottomCenterAlignmentItem : BarCheckItem { }
    public class ToggleTableCellsBottomLeftAlignmentItem : BarCheckItem { }
    public class ToggleTableCellsBottomRightAlignmentItem : BarCheckItem { }
    public class ToggleTableCellsInsideBorderItem : BarCheckItem { }
    public class ToggleTableCellsInsideHorizontalBorderItem : BarCheckItem { }
    public class ToggleTableCellsInsideVerticalBorderItem : BarCheckItem { }
    public class ToggleTableCellsLeftBorderItem : BarCheckItem { }
    public class ToggleTableCellsMiddleCenterAlignmentItem : BarCheckItem { }
    public class ToggleTableCellsMiddleLeftAlignmentItem : BarCheckItem { }
    public class ToggleTableCellsMiddleRightAlignmentItem : BarCheckItem { }
    public class ToggleTableCellsOutsideBorderItem : BarCheckItem { }
    public class ToggleTableCellsRightBorderItem : BarCheckItem { }
    public class ToggleTableCellsTopBorderItem : BarCheckItem { }
    public class ToggleTableCellsTopCenterAlignmentItem : BarCheckItem { }
    public class ToggleTableCellsTopLeftAlignmentItem : BarCheckItem { }
    public class ToggleTableCellsTopRightAlignmentItem : BarCheckItem { }
    public class ToggleTableFixedColumnWidthItem : BarCheckItem { }
    public class ToggleTextCaseItem : BarCheckItem { }
    public class ToggleViewMergedDataItem : BarCheckItem { }
    public class UndoItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.Undo); } }
    public class UnprotectDocumentItem : BarButtonItem { }
    public class UpdateTableOfContentsItem : BarButtonItem { }
    public class ViewRibbonPage : RibbonPage { }
    public class ZoomInItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.ZoomIn); } }
    public class ZoomOutItem : BarButtonItem { protected override void OnClick(ItemClickEventArgs e) { base.OnClick(e); RichEditBarController.Execute(this, RichEditCommandId.ZoomOut); } }
    public class ZoomRibbonPageGroup : RibbonPageGroup { }
}
