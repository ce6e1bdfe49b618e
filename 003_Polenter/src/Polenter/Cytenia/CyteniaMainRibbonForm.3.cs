using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using Polenter.Cytenia.UI.MailMerge;
using Polenter.Cytenia.UI.Variables;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Options.UI;
using Polenter.Cytenia.Starting;
using App.Cryptography;
using Licensing2;
using ServiceLocation;

namespace Polenter.Cytenia
{
    public partial class CyteniaMainRibbonForm : RibbonForm
    {
        /// <summary>
        /// Inserts a new variable field at the caret, or into the first section's header or footer
        /// when one is being edited. It returns early with a valid license or when the document is
        /// protected, so only unlicensed sessions on unprotected documents reach the dialog.
        /// </summary>
        private void InsertVariable(object sender, ItemClickEventArgs args)
        {
            if (GlobalServices.HasValidLicense())
            {
                return;
            }
            if (GetDocumentProtectionState(documentEditor.Document))
            {
                return;
            }
            // Refreshes the variables before the dialog opens so the name list built below
            // reflects the document's current definitions.
            RefreshDocumentVariables(GlobalServices.GetMainRibbon().documentEditor);
            InsertVariableXtraForm form = new Polenter.Cytenia.UI.Variables.InsertVariableXtraForm((CyteniaDocument)GetCyteniaDocument(GetRichEditControl(GetApplicationSession())));
            try
            {
                object definitions = GetVariableDefinitions(((CyteniaMainRibbonForm)GetApplicationSession()).documentEditor.GetOrCreateDocument());
                // The selector is created on first use and cached in a field, so later inserts
                // reuse the same delegate.
                if (variableNameSelector == null)
                {
                    variableNameSelector = new Func<VariableDefinition, string>(GetVariableText);
                }
                IEnumerable<string> names = ((IEnumerable<VariableDefinition>)definitions).Select(variableNameSelector);
                // The proposed name is the variable caption made unique against every existing
                // definition name, so the dialog never starts with a duplicate.
                SetInsertVariableName(form, UniqueNames.GenerateUniqueName((string)GetVariableCaption(), names));
                SetInsertVariableType(form, VariableType.Text);
                if (ShowDialogForm(form) != DialogResult.OK)
                {
                    return;
                }
                // The field is added with the dialog's result as its code. Variables are pushed to
                // the exporter before the update, so the field can resolve against current values.
                DevExpress.XtraRichEdit.API.Native.Field field = FindFieldByName(form.Result);
                SetDocumentVariables(documentExporter, GetCyteniaDocument(((CyteniaMainRibbonForm)GetApplicationSession()).documentEditor));
                UpdateItemVisibility();
                UpdateField(field);
                // A field whose result is empty after the update is shown as its code, so an
                // insert that produced nothing stays visible instead of collapsing to zero length.
                SetFieldShowCodes(field, field.ResultRange.Length == 0);
            }
            finally
            {
                // The form is disposed on every path, including a cancelled dialog and an
                // exception from the field insert.
                if (form != null)
                {
                    DisposeComponent(form);
                }
            }
        }

        /// <summary>
        /// Adds a field with the given code where the caret is. Header and footer editing always
        /// target section 0, so documents with several sections get the field in the first
        /// section's header or footer only. The caret offset is reused inside the header or footer
        /// sub-document.
        /// </summary>
        private DevExpress.XtraRichEdit.API.Native.Field FindFieldByName(string code)
        {
            if (!IsSelectionInHeaderOrFooterState(documentEditor))
            {
                return (DevExpress.XtraRichEdit.API.Native.Field)AddField(GetSubDocumentFields(GetRichEditDocument(documentEditor)), GetCaretPosition(GetRichEditDocument(documentEditor)), code);
            }
            DevExpress.XtraRichEdit.API.Native.Section section = ((DevExpress.Office.ISimpleCollection<DevExpress.XtraRichEdit.API.Native.Section>)GetDocumentSections(GetRichEditDocument(documentEditor)))[0];
            if (IsSelectionInHeaderState(documentEditor))
            {
                // Begin and end must be paired. The finally block ends the header update even if
                // AddField throws.
                DevExpress.XtraRichEdit.API.Native.SubDocument header = (DevExpress.XtraRichEdit.API.Native.SubDocument)BeginHeaderUpdate(section);
                try
                {
                    return (DevExpress.XtraRichEdit.API.Native.Field)AddField(GetSubDocumentFields(header), CreateDocumentPosition(header, GetPositionOffset(GetCaretPosition(GetRichEditDocument(documentEditor)))), code);
                }
                finally
                {
                    EndHeaderUpdate(section, header);
                }
            }
            DevExpress.XtraRichEdit.API.Native.SubDocument footer = (DevExpress.XtraRichEdit.API.Native.SubDocument)BeginFooterUpdate(section);
            try
            {
                return (DevExpress.XtraRichEdit.API.Native.Field)AddField(GetSubDocumentFields(footer), CreateDocumentPosition(footer, GetPositionOffset(GetCaretPosition(GetRichEditDocument(documentEditor)))), code);
            }
            finally
            {
                EndFooterUpdate(section, footer);
            }
        }

        /// <summary>
        /// The order matters: variables are pushed first, then the header, body and footer fields
        /// are updated, so every field evaluates against the same variable set. Only section 0's
        /// header and footer are updated.
        /// </summary>
        private void UpdateFields()
        {
            SetDocumentVariables(documentExporter, GetCyteniaDocument(((CyteniaMainRibbonForm)GetApplicationSession()).documentEditor));
            DevExpress.XtraRichEdit.API.Native.Section section = ((DevExpress.Office.ISimpleCollection<DevExpress.XtraRichEdit.API.Native.Section>)GetDocumentSections(documentEditor.Document))[0];
            DevExpress.XtraRichEdit.API.Native.SubDocument header = (DevExpress.XtraRichEdit.API.Native.SubDocument)BeginHeaderUpdate(section);
            ((DevExpress.XtraRichEdit.API.Native.FieldCollection)GetSubDocumentFields(header)).Update();
            // Unlike the insert path, these End calls are not in a finally, so an exception while
            // updating leaves the header or footer update open.
            EndHeaderUpdate(section, header);
            UpdateAllFields(GetSubDocumentFields(GetRichEditDocument(documentEditor)));
            DevExpress.XtraRichEdit.API.Native.SubDocument footer = (DevExpress.XtraRichEdit.API.Native.SubDocument)BeginFooterUpdate(section);
            UpdateAllFields(footer.Fields);
            EndFooterUpdate(section, footer);
            // Re-evaluates command states because the field presence may have changed.
            UpdateItemVisibility();
        }

        /// <summary>
        /// Enables commands from three facts: whether any field exists, whether the document is
        /// protected, and whether mail-merge data can be built. Protection disables New outright
        /// and disables Open and Save even when fields exist.
        /// </summary>
        private void UpdateItemVisibility()
        {
            bool hasFields = HasFields();
            bool isProtected = GetDocumentProtectionState(GetRichEditDocument(documentEditor));
            SetBarItemEnabled(backstageNewItem, !isProtected);
            SetBarItemEnabled(backstageOpenItem, hasFields && !isProtected);
            SetBarItemEnabled(backstageSaveItem, hasFields && !isProtected);
            SetBarItemEnabled(backstageCloseItem, hasFields);
            // A null result from BuildMailMergeData means there is no usable data source, which
            // disables Finish and About.
            bool hasMailMergeData = !(BuildMailMergeData(GetMailMergeDataSource(GetCyteniaDocument(documentEditor))) == null);
            bool hasLicense = HasValidLicense();
            SetBarItemEnabled(autoSaveItem, !hasLicense);
            SetBarItemEnabled(mailMergeFinishItem, hasFields && hasMailMergeData);
            SetBarItemEnabled(aboutItem, hasFields && hasMailMergeData && !hasLicense);
            // Print and Share are mutually exclusive: the backstage option shows exactly one of
            // them.
            if (IsOptionEnabled(GetBackstageOptions(GetGeneralOptions(GetOptionsStorage()))))
            {
                SetBarItemVisibility(backstagePrintItem, BarItemVisibility.Always);
                ((BarItem)backstageShareItem).Visibility = BarItemVisibility.Never;
                return;
            }
            SetBarItemVisibility(backstagePrintItem, BarItemVisibility.Never);
            SetBarItemVisibility(backstageShareItem, BarItemVisibility.Always);
        }

        /// <summary>
        /// Checks the body first and only opens the header and footer of section 0 when the body
        /// has no fields. This skips the begin/end update round-trips in the common case.
        /// </summary>
        private bool HasFields()
        {
            if (GetCollectionCount(GetSubDocumentFields(GetRichEditDocument(documentEditor))) > 0)
            {
                return true;
            }
            DevExpress.XtraRichEdit.API.Native.Section section = ((DevExpress.Office.ISimpleCollection<DevExpress.XtraRichEdit.API.Native.Section>)GetDocumentSections(documentEditor.Document))[0];
            DevExpress.XtraRichEdit.API.Native.SubDocument header = (DevExpress.XtraRichEdit.API.Native.SubDocument)BeginHeaderUpdate(section);
            bool result = ((System.Collections.ICollection)GetSubDocumentFields(header)).Count > 0;
            EndHeaderUpdate(section, header);
            if (result)
            {
                return result;
            }
            DevExpress.XtraRichEdit.API.Native.SubDocument footer = (DevExpress.XtraRichEdit.API.Native.SubDocument)BeginFooterUpdate(section);
            result = GetCollectionCount(GetSubDocumentFields(footer)) > 0;
            EndFooterUpdate(section, footer);
            return result;
        }

        private void ShowFieldResults()
        {
            ShowAllFieldResultsCommand command = new ShowAllFieldResultsCommand((IRichEditControl)documentEditor);
            ExecuteCommand(command);
        }

        private void ShowFieldCodes()
        {
            ShowAllFieldCodesCommand command = new ShowAllFieldCodesCommand((IRichEditControl)documentEditor);
            ExecuteCommand(command);
        }

        private void OnDocumentReady()
        {
        }

        private void OnDocumentClosed()
        {
        }

        private void OnHeaderEditingStarted(object sender, HeaderFooterEditingEventArgs args)
        {
            SetPageCategoryVisible(headerFooterToolsCategory, true);
        }

        private void OnHeaderEditingFinished(object sender, HeaderFooterEditingEventArgs args)
        {
            SetPageCategoryVisible(headerFooterToolsCategory, false);
        }

        private void RefreshContextTabs(object sender, EventArgs args)
        {
            SetPageCategoryVisible(tableToolsCategory, HasTableSelection(documentEditor));
            ((RibbonPageCategory)floatingPictureToolsCategory).Visible = HasFloatingObjectSelected(documentEditor);
        }

        internal void RefreshRibbonState()
        {
            HideApplicationButtonContent(GetRibbonControl(this));
            FocusControl(documentEditor);
        }

        private void RefreshDocumentState()
        {
            ClearApplicationSession();
        }

        /// <summary>
        /// A file that cannot be opened falls back to a new blank document. Otherwise the first
        /// matching rule wins. A file with the activation-key extension is treated as a key and
        /// never loaded as a document. Template mode opens a template, and everything else loads
        /// with a backup kept.
        /// </summary>
        private void OpenStartupDocument()
        {
            if (!CanOpenFile(GetStartupOpenFile(startingArgument)))
            {
                InitializeNewDocument(newDocumentControl);
                return;
            }
            try
            {
                if (((string)GetStartupOpenFile(startingArgument)).EndsWith(ResourceDecryptor.GetString(5352), StringComparison.CurrentCultureIgnoreCase))
                {
                    CheckActivationKey(GetActivationManager(), GetStartupOpenFile(startingArgument));
                    return;
                }
                if (startingArgument.OpenMode == OpenMode.Template)
                {
                    OpenTemplateDocument(((CyteniaMainRibbonForm)GetApplicationSession()).documentEditor, GetStartupOpenFile(startingArgument));
                    return;
                }
                LoadDocumentKeepingBackup(((CyteniaMainRibbonForm)GetApplicationSession()).RichEditControl, GetStartupOpenFile(startingArgument));
            }
            catch (Exception ex)
            {
                LogError(GetDefaultLog(), ex);
                ShowWindowsMessageBox(GetExceptionMessage(ex), GetMessageBoxCaption(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// If CorrectFormPlacement reports that the stored placement needed adjusting, the
        /// corrected location and size are written back and saved immediately. Maximized state is
        /// applied last, after the normal bounds are set.
        /// </summary>
        private void RestoreWindowPlacement()
        {
            FormPlacement placement = (FormPlacement)GetMainFormOptions(GetUIOptions(GetOptionsStorage()));
            if (CorrectFormPlacement(this, GetFormPlacementSize(GetMainFormOptions(GetUIOptions(GetOptionsStorage()))), placement.Location))
            {
                SetFormPlacementLocation(GetMainFormOptions(((OptionsStorage)GetOptionsStorage()).UI), GetFormLocation(this));
                ((FormPlacement)GetMainFormOptions(GetUIOptions(GetOptionsStorage()))).Size = GetFormSize(this);
                SaveOptions(GetOptionsStorage());
            }
            if (((FormPlacement)GetMainFormOptions(GetUIOptions(GetOptionsStorage()))).IsMaximized)
            {
                SetFormWindowState(this, FormWindowState.Maximized);
            }
        }

        /// <summary>
        /// Nothing is saved while hidden or minimized, so a minimized window does not overwrite the
        /// stored placement. Location and size are stored only in the normal state. A maximized
        /// window keeps the last normal bounds and only updates the IsMaximized flag.
        /// </summary>
        private void SaveWindowPlacement()
        {
            if (!IsControlVisible(this))
            {
                return;
            }
            if (GetFormWindowState(this) == FormWindowState.Minimized)
            {
                return;
            }
            SetFormPlacementMaximized(GetMainFormOptions(GetUIOptions(GetOptionsStorage())), base.WindowState == FormWindowState.Maximized);
            if (GetFormWindowState(this) == FormWindowState.Normal)
            {
                SetFormPlacementLocation(GetMainFormOptions(GetUIOptions(GetOptionsStorage())), GetFormLocation(this));
                SetFormPlacementSize(GetMainFormOptions(GetUIOptions(GetOptionsStorage())), base.Size);
            }
            SaveOptions(GetOptionsStorage());
        }

        /// <summary>
        /// The state argument is a boxed bool: true for the automatic check, false for a user
        /// request. Automatic checks are skipped when suppressed or when the last check was less
        /// than 7 days ago. For example, a check from 3 days ago returns early, and one from 8 days
        /// ago proceeds. Manual checks bypass both tests.
        /// </summary>
        private void CheckForUpdates(object state)
        {
            bool isAutomatic = (bool)state;
            if (isAutomatic)
            {
                if (IsAutoUpdateSuppressed(GetGeneralOptions(GetOptionsStorage())))
                {
                    return;
                }
                DateTime lastCheck = GetLastAutoUpdateCheckTime(GetGeneralOptions(GetOptionsStorage()));
                DateTime now = GetCurrentTime();
                if (IsLaterThan(lastCheck, now.AddDays(-7d)))
                {
                    return;
                }
            }
            if (!CheckAppEnvironment())
            {
                return;
            }
            // Avoids starting a second check while one is already running.
            if (reminderStore.IsUpdating())
            {
                return;
            }
            // Records whether the pending check was automatic, so the result handling can tell the
            // two cases apart.
            hasPendingCheck = isAutomatic;
            CheckForUpdates2(reminderStore);
        }

        /// <summary>
        /// Synchronized on the instance, so concurrent callers share one progress form instead of
        /// creating two. The form is owned by this window and shown when it is first created.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private MailMergeProgressXtraForm GetMailMergeForm()
        {
            if (mailMergeProgressForm != null)
            {
                return mailMergeProgressForm;
            }
            mailMergeProgressForm = new Polenter.Cytenia.UI.MailMerge.MailMergeProgressXtraForm();
            SetFormOwner(mailMergeProgressForm, this);
            ShowControl(mailMergeProgressForm);
            return mailMergeProgressForm;
        }

        /// <summary>
        /// Uses the same lock as GetMailMergeForm, so closing cannot interleave with creation.
        /// Calling it again after a close does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void CloseMailMergeForm()
        {
            if (mailMergeProgressForm == null)
            {
                return;
            }
            ((Form)mailMergeProgressForm).Close();
            mailMergeProgressForm = null;
        }

        private static string GetVariableText(Polenter.Cytenia.Data.VariableDefinition definition)
        {
            return (string)GetVariableDefinitionName(definition);
        }

        internal static void DisposeForm(object form, bool disposing)
        {
            ((DevExpress.XtraEditors.XtraForm)form).Dispose(disposing);
        }

        internal static void BeginInitialize(object e)
        {
            ((System.ComponentModel.ISupportInitialize)e).BeginInit();
        }

        internal static void SuspendControlLayout(object e)
        {
            ((System.Windows.Forms.Control)e).SuspendLayout();
        }

        internal static object GetButtonEditProperties(object e)
        {
            return ((DevExpress.XtraEditors.ButtonEdit)e).Properties;
        }

        internal static void SetApplicationButtonDropDownControl(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)e).ApplicationButtonDropDownControl = m;
        }

        internal static void ApplyResources2(object e, object m, object n)
        {
            ((System.ComponentModel.ComponentResourceManager)e).ApplyResources(m, (string)n);
        }

        internal static object GetExpandCollapseItem(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)e).ExpandCollapseItem;
        }

        internal static object GetRibbonItems(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)e).Items;
        }

        internal static void AddBarItems(object e, object m)
        {
            ((DevExpress.XtraBars.BarItems)e).AddRange((DevExpress.XtraBars.BarItem[])m);
        }

        internal static void SetLargeImages(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)e).LargeImages = m;
        }

        internal static void SetMaxItemId(object e, int m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)e).MaxItemId = m;
        }

        internal static void SetControlName(object e, object m)
        {
            ((System.Windows.Forms.Control)e).Name = (string)m;
        }

        internal static object GetPageCategories(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)e).PageCategories;
        }

        internal static object GetPageHeaderItemLinks(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)e).PageHeaderItemLinks;
        }

        internal static object AddBarItemLink(object e, object m)
        {
            return ((DevExpress.XtraBars.BarItemLinkCollection)e).Add((DevExpress.XtraBars.BarItem)m);
        }

        internal static object GetPages(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)e).Pages;
        }

        internal static void AddPages(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPageCollection)e).AddRange((DevExpress.XtraBars.Ribbon.RibbonPage[])m);
        }

        internal static object GetRepositoryItems(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)e).RepositoryItems;
        }

        internal static void AddRepositoryItems(object e, object m)
        {
            ((DevExpress.XtraEditors.Repository.RepositoryItemCollection)e).AddRange((DevExpress.XtraEditors.Repository.RepositoryItem[])m);
        }
    }
}
