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
        /// when one is being edited. It returns early while a mail merge is running or when the
        /// document is protected.
        /// </summary>
        private void InsertVariable(object sender, ItemClickEventArgs args)
        {
            if (GlobalServices.IsMailMergeRunning())
            {
                return;
            }
            if (IsDocumentProtected(documentEditor.Document))
            {
                return;
            }
            // Refreshes the variables before the dialog opens so the name list built below
            // reflects the document's current definitions.
            GlobalServices.GetMainRibbon().documentEditor.UpdateVariables();
            InsertVariableXtraForm form = new Polenter.Cytenia.UI.Variables.InsertVariableXtraForm(GlobalServices.GetMainRibbon().RichEditControl.GetOrCreateDocument());
            try
            {
                VariableDefinitionCollection definitions = GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument().VariableDefinitions;
                // The selector is created on first use and cached in a field, so later inserts
                // reuse the same delegate.
                if (variableNameSelector == null)
                {
                    variableNameSelector = new Func<VariableDefinition, string>(GetVariableName);
                }
                IEnumerable<string> names = definitions.Select(variableNameSelector);
                // The proposed name is the variable caption made unique against every existing
                // definition name, so the dialog never starts with a duplicate.
                form.VariableName = UniqueNames.GenerateUniqueName(Captions.Variable, names);
                form.VariableType = VariableType.String;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The field is added with the dialog's result as its code. Variables are pushed to
                // the value cache before the update, so the field can resolve against current values.
                DevExpress.XtraRichEdit.API.Native.Field field = AddFieldAtCaret(form.Result);
                PopulateValueCache(formattedValueCache, GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument());
                UpdateItemVisibility();
                field.Update();
                // A field whose result is empty after the update is shown as its code, so an
                // insert that produced nothing stays visible instead of collapsing to zero length.
                field.ShowCodes = field.ResultRange.Length == 0;
            }
            finally
            {
                // The form is disposed on every path, including a cancelled dialog and an
                // exception from the field insert.
                if (form != null)
                {
                    form.Dispose();
                }
            }
        }

        /// <summary>
        /// Adds a field with the given code where the caret is. Header and footer editing always
        /// target section 0, so documents with several sections get the field in the first
        /// section's header or footer only. The caret offset is reused inside the header or footer
        /// sub-document.
        /// </summary>
        private DevExpress.XtraRichEdit.API.Native.Field AddFieldAtCaret(string code)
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
            PopulateValueCache(formattedValueCache, GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument());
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
            // Updated fields show their values, also those that InsertVariable left showing their
            // code while they had no result.
            ShowFieldResults();
            // Re-evaluates command states because the field presence may have changed.
            UpdateItemVisibility();
        }

        /// <summary>
        /// Enables commands from three facts: whether any field exists, whether the document is
        /// protected, and whether mail-merge data can be built. Protection disables Insert Variable
        /// outright and disables editing variable values and schemas even when fields exist.
        /// </summary>
        private void UpdateItemVisibility()
        {
            bool hasFields = HasFields();
            bool isProtected = IsDocumentProtected(GetRichEditDocument(documentEditor));
            SetBarItemEnabled(insertVariableItem, !isProtected);
            SetBarItemEnabled(editVariableValuesItem, hasFields && !isProtected);
            SetBarItemEnabled(editVariableSchemasItem, hasFields && !isProtected);
            SetBarItemEnabled(updateFieldsItem, hasFields);
            // A null result from BuildMailMergeData means there is no usable data source, which
            // disables the variable mappings and the mail-merge start.
            bool hasMailMergeData = BuildMailMergeData(GetMailMergeDataSource(documentEditor.GetOrCreateDocument())) != null;
            bool isMailMergeRunning = GlobalServices.IsMailMergeRunning();
            SetBarItemEnabled(mailMergeDataSourceItem, !isMailMergeRunning);
            SetBarItemEnabled(variableMappingsItem, hasFields && hasMailMergeData);
            SetBarItemEnabled(startMailMergeItem, hasFields && hasMailMergeData && !isMailMergeRunning);
            // Download Update and Check for Updates are mutually exclusive: exactly one of them is
            // shown.
            if (IsNewerVersion(GetUpdateProductVersion(GetSystemOptions(GetOptionsStorage()))))
            {
                SetBarItemVisibility(downloadUpdateItem, BarItemVisibility.Always);
                checkForUpdatesItem.Visibility = BarItemVisibility.Never;
                return;
            }
            SetBarItemVisibility(downloadUpdateItem, BarItemVisibility.Never);
            SetBarItemVisibility(checkForUpdatesItem, BarItemVisibility.Always);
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
            ShowAllFieldResultsCommand command = new ShowAllFieldResultsCommand(documentEditor);
            ExecuteCommand(command);
        }

        private void ShowFieldCodes()
        {
            ShowAllFieldCodesCommand command = new ShowAllFieldCodesCommand(documentEditor);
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
            floatingPictureToolsCategory.Visible = HasFloatingObjectSelected(documentEditor);
        }

        internal void RefreshRibbonState()
        {
            HideApplicationButtonContent(this.ribbonControl);
            FocusControl(documentEditor);
        }

        private void ReleaseUiClock()
        {
            ReleaseGlobalUiClock();
        }

        /// <summary>
        /// A file that cannot be opened falls back to a new blank document. Otherwise the first
        /// matching rule wins. A file with the activation-key extension is treated as a key and
        /// never loaded as a document. Template mode opens a template, and everything else loads
        /// with a backup kept.
        /// </summary>
        private void OpenStartupDocument()
        {
            if (!IsExistingFile(GetStartupOpenFile(startingArgument)))
            {
                InitializeNewDocument(newDocumentControl);
                return;
            }
            try
            {
                if (((string)GetStartupOpenFile(startingArgument)).EndsWith(".ASKI", StringComparison.CurrentCultureIgnoreCase))
                {
                    CheckActivationKey(Licensing3.LicenseBase.GetInstance(), GetStartupOpenFile(startingArgument));
                    return;
                }
                if (startingArgument.OpenMode == OpenMode.CreateDocumentFromTemplate)
                {
                    OpenTemplateDocument(GlobalServices.GetMainRibbon().documentEditor, GetStartupOpenFile(startingArgument));
                    return;
                }
                LoadDocumentSavingOldOne(GlobalServices.GetMainRibbon().RichEditControl, GetStartupOpenFile(startingArgument));
            }
            catch (Exception ex)
            {
                LogError(GetDefaultLog(), ex);
                ShowWindowsMessageBox(GetExceptionMessage(ex), GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// If CorrectFormBounds reports that the stored placement needed adjusting, the
        /// corrected location and size are written back and saved immediately. Maximized state is
        /// applied last, after the normal bounds are set.
        /// </summary>
        private void RestoreWindowPlacement()
        {
            FormPlacement placement = Options.UI.MainForm;
            base.StartPosition = FormStartPosition.Manual;
            if (UI.UIHelper.CorrectFormBounds(this, Options.UI.MainForm.Size, placement.Location))
            {
                Options.UI.MainForm.Location = this.Location;
                Options.UI.MainForm.Size = this.Size;
                Options.Save();
            }
            if (Options.UI.MainForm.IsMaximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Nothing is saved while hidden or minimized, so a minimized window does not overwrite the
        /// stored placement. Location and size are stored only in the normal state. A maximized
        /// window keeps the last normal bounds and only updates the IsMaximized flag.
        /// </summary>
        private void SaveWindowPlacement()
        {
            if (!this.Visible)
            {
                return;
            }
            if (this.WindowState == FormWindowState.Minimized)
            {
                return;
            }
            Options.UI.MainForm.IsMaximized = base.WindowState == FormWindowState.Maximized;
            if (this.WindowState == FormWindowState.Normal)
            {
                Options.UI.MainForm.Location = this.Location;
                Options.UI.MainForm.Size = base.Size;
            }
            Options.Save();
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
                if (Options.System.SuppressAutoUpdate)
                {
                    return;
                }
                DateTime lastCheck = Options.System.LastTimeAutoUpdateCheck;
                DateTime now = GlobalServices.GetLocalTimeToSecond();
                if (lastCheck > now.AddDays(-7d))
                {
                    return;
                }
            }
            if (!Connectivity.ConnectivityChecker.CheckNetworkAvailable())
            {
                return;
            }
            // Avoids starting a second check while one is already running.
            if (updateChecker.IsUpdating)
            {
                return;
            }
            // Records whether the pending check was automatic, so the result handling can tell the
            // two cases apart.
            isAutomaticCheck = isAutomatic;
            updateChecker.CheckForUpdates();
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
            mailMergeProgressForm.Owner = this;
            mailMergeProgressForm.Show();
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
            mailMergeProgressForm.Close();
            mailMergeProgressForm = null;
        }

        private static string GetVariableName(Polenter.Cytenia.Data.VariableDefinition definition)
        {
            return definition.Name;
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

        internal static void ApplyResources(object e, object m, object n)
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

        internal static void AddBackstageItem(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewControlItemCollecton)e).Add((DevExpress.XtraBars.Ribbon.BackstageViewItemBase)m);
        }

        internal static void AddControl(object e, object m)
        {
            ((System.Windows.Forms.Control.ControlCollection)e).Add((System.Windows.Forms.Control)m);
        }

        internal static void AddEditorButtons(object e, object m)
        {
            ((DevExpress.XtraEditors.Controls.EditorButtonCollection)e).AddRange((DevExpress.XtraEditors.Controls.EditorButton[])m);
        }

        internal static void AddGalleryGroups(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.Gallery.GalleryItemGroupCollection)e).AddRange((DevExpress.XtraBars.Ribbon.GalleryItemGroup[])m);
        }

        internal static void AddLinksPersistInfo(object e, object m)
        {
            ((DevExpress.XtraBars.LinksInfo)e).AddRange((DevExpress.XtraBars.LinkPersistInfo[])m);
        }

        internal static void AddPageGroups(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPageGroupCollection)e).AddRange((DevExpress.XtraBars.Ribbon.RibbonPageGroup[])m);
        }

        internal static object AddStatusBarLink(object e, object m, bool n)
        {
            return ((DevExpress.XtraBars.BarItemLinkCollection)e).Add((DevExpress.XtraBars.BarItem)m, n);
        }

        internal static void EndInitialize(object e)
        {
            ((System.ComponentModel.ISupportInitialize)e).EndInit();
        }

        internal static object GetAppearanceOptions(object e)
        {
            return ((DevExpress.Utils.AppearanceObject)e).Options;
        }

        internal static object GetBackstageItems(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.BackstageViewControl)e).Items;
        }

        internal static System.Drawing.Color GetBorderColor()
        {
            return System.Drawing.Color.Black;
        }

        internal static object GetCategoryPages(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonPageCategory)e).Pages;
        }

        internal static object GetCollectionImages(object e)
        {
            return ((DevExpress.Utils.ImageCollection)e).Images;
        }

        internal static object GetContainerItemLinks(object e)
        {
            return ((DevExpress.XtraBars.BarButtonGroup)e).ItemLinks;
        }

        internal static object GetControls(object e)
        {
            return ((System.Windows.Forms.Control)e).Controls;
        }

        internal static object GetEditorButtons(object e)
        {
            return ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)e).Buttons;
        }

        // The designer switches off two bool sub-options of the editor whose names are hidden;
        // false is their default, so these two pairs only hand the options object through.
        internal static object GetEditorSubOptions(object e)
        {
            return (DevExpress.XtraRichEdit.RichEditControlOptions)e;
        }

        internal static object GetEditorOtherOptions(object e)
        {
            return (DevExpress.XtraRichEdit.RichEditControlOptions)e;
        }

        internal static object GetFormControls(object e)
        {
            return ((System.Windows.Forms.Form)e).Controls;
        }

        internal static object GetGallery(object e)
        {
            return ((DevExpress.XtraBars.RibbonGalleryBarItem)e).Gallery;
        }

        internal static object GetGalleryAppearance(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)e).Appearance;
        }

        internal static object GetGalleryGroups(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)e).Groups;
        }

        internal static object GetGroupItemLinks(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonPageGroup)e).ItemLinks;
        }

        internal static object GetItemCaptionAppearance(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.Gallery.GalleryAppearances)e).ItemCaptionAppearance;
        }

        internal static object GetNormalAppearance(object e)
        {
            return ((DevExpress.XtraBars.StateAppearances)e).Normal;
        }

        internal static object GetPageGroups(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonPage)e).Groups;
        }

        internal static object GetPopupAppearance(object e)
        {
            return ((DevExpress.XtraBars.PopupControlContainer)e).Appearance;
        }

        internal static object GetStatusBarItemLinks(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonStatusBar)e).ItemLinks;
        }

        internal static object GetTextOptions(object e)
        {
            return ((DevExpress.Utils.AppearanceObject)e).TextOptions;
        }

        internal static object GetToolbar(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)e).Toolbar;
        }

        internal static object GetToolbarItemLinks(object e)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbar)e).ItemLinks;
        }

        internal static object GetLinksPersistInfo(object e)
        {
            return ((DevExpress.XtraBars.BarLinkContainerItem)e).LinksPersistInfo;
        }

        internal static object GetResourceObject(object e, object m)
        {
            return ((System.ComponentModel.ComponentResourceManager)e).GetObject((string)m);
        }

        internal static DevExpress.XtraRichEdit.RichEditControlOptions GetEditorOptions(object e)
        {
            return ((DevExpress.XtraRichEdit.RichEditControl)e).Options;
        }

        internal static object GetDocumentSaveOptions(object e)
        {
            return ((DevExpress.XtraRichEdit.RichEditControlOptions)e).DocumentSaveOptions;
        }

        internal static void PerformControlLayout(object e)
        {
            ((System.Windows.Forms.Control)e).PerformLayout();
        }

        internal static void ResumeControlLayout(object e, bool m)
        {
            ((System.Windows.Forms.Control)e).ResumeLayout(m);
        }

        internal static void ResumeFormLayout(object e, bool m)
        {
            ((System.Windows.Forms.Form)e).ResumeLayout(m);
        }

        internal static void SetAllowFormGlass(object e, DevExpress.Utils.DefaultBoolean m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonForm)e).AllowFormGlass = m;
        }

        internal static void SetAppearanceBackColor(object e, System.Drawing.Color m)
        {
            ((DevExpress.Utils.AppearanceObject)e).BackColor = m;
        }

        internal static void SetAutoScaleMode(object e, System.Windows.Forms.AutoScaleMode m)
        {
            ((System.Windows.Forms.ContainerControl)e).AutoScaleMode = m;
        }

        internal static void SetBorderColor(object e, System.Drawing.Color m)
        {
            ((DevExpress.XtraRichEdit.Model.BorderInfo)e).Color = m;
        }

        internal static void SetBorderFrame(object e, bool m)
        {
            ((DevExpress.XtraRichEdit.Model.BorderInfo)e).Frame = m;
        }

        internal static void SetBorderLineStyle(object e, DevExpress.XtraRichEdit.Model.BorderLineStyle m)
        {
            ((DevExpress.XtraRichEdit.Model.BorderInfo)e).Style = m;
        }

        internal static void SetBorderShadow(object e, bool m)
        {
            ((DevExpress.XtraRichEdit.Model.BorderInfo)e).Shadow = m;
        }

        internal static void SetBorderWidth(object e, int m)
        {
            ((DevExpress.XtraRichEdit.Model.BorderInfo)e).Width = m;
        }

        internal static void SetButtonEditMenuManager(object e, object m)
        {
            ((DevExpress.XtraEditors.ButtonEdit)e).MenuManager = (DevExpress.Utils.Menu.IDXMenuManager)m;
        }

        internal static void SetEditorMenuManager(object e, object m)
        {
            ((DevExpress.XtraRichEdit.RichEditControl)e).MenuManager = (DevExpress.Utils.Menu.IDXMenuManager)m;
        }

        internal static void SetCategoryName(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPageCategory)e).Name = (string)m;
        }

        internal static void SetEditorBorderStyle(object e, DevExpress.XtraEditors.Controls.BorderStyles m)
        {
            ((DevExpress.XtraRichEdit.RichEditControl)e).BorderStyle = m;
        }

        internal static void SetSynchronizingObject(object e, object m)
        {
            ((System.IO.FileSystemWatcher)e).SynchronizingObject = (System.ComponentModel.ISynchronizeInvoke)m;
        }

        internal static void SetFontSizeEditControl(object e, object m)
        {
            ((DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit)e).Control = (DevExpress.XtraRichEdit.RichEditControl)m;
        }

        internal static void SetRepositoryItemControl(object e, object m)
        {
            ((DevExpress.XtraRichEdit.Forms.Design.RepositoryItemFloatingObjectOutlineWeight)e).Control = (DevExpress.XtraRichEdit.RichEditControl)m;
        }

        internal static void SetRepositoryItemName(object e, object m)
        {
            ((DevExpress.XtraEditors.Repository.RepositoryItem)e).Name = (string)m;
        }

        internal static void SetFormName(object e, object m)
        {
            ((System.Windows.Forms.Control)e).Name = (string)m;
        }

        internal static void SetFormRibbon(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonForm)e).Ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)m;
        }

        internal static void SetFormStatusBar(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonForm)e).StatusBar = (DevExpress.XtraBars.Ribbon.RibbonStatusBar)m;
        }

        internal static void SetItemEdit(object e, object m)
        {
            ((DevExpress.XtraBars.BarEditItem)e).Edit = (DevExpress.XtraEditors.Repository.RepositoryItem)m;
        }

        internal static void SetItemEditValue(object e, object m)
        {
            ((DevExpress.XtraBars.BarEditItem)e).EditValue = m;
        }

        internal static void SetItemGlyph(object e, object m)
        {
            ((DevExpress.XtraBars.BarItem)e).Glyph = (System.Drawing.Image)m;
        }

        internal static void SetItemLargeGlyph(object e, object m)
        {
            ((DevExpress.XtraBars.BarItem)e).LargeGlyph = (System.Drawing.Image)m;
        }

        internal static void SetItemRibbonStyle(object e, DevExpress.XtraBars.Ribbon.RibbonItemStyles m)
        {
            ((DevExpress.XtraBars.BarItem)e).RibbonStyle = m;
        }

        internal static void SetItemTag(object e, object m)
        {
            ((DevExpress.XtraBars.BarItem)e).Tag = m;
        }

        internal static void SetItemTextAlignment(object e, System.Drawing.StringAlignment m)
        {
            ((DevExpress.XtraBars.BarStaticItem)e).TextAlignment = m;
        }

        internal static void SetBarItemVisibility(object e, DevExpress.XtraBars.BarItemVisibility m)
        {
            ((DevExpress.XtraBars.BarItem)e).Visibility = m;
        }

        internal static void SetItemCaption(object e, object m)
        {
            ((DevExpress.XtraBars.BarItem)e).Caption = (string)m;
        }

        internal static void SetSuperTip(object e, object m)
        {
            ((DevExpress.XtraBars.BarItem)e).SuperTip = (DevExpress.Utils.SuperToolTip)m;
        }

        internal static void SetItemId(object e, int m)
        {
            ((DevExpress.XtraBars.BarItem)e).Id = m;
        }

        internal static void SetItemName(object e, object m)
        {
            ((DevExpress.XtraBars.BarItem)e).Name = (string)m;
        }

        internal static void SetItemImageIndex(object e, int m)
        {
            ((DevExpress.XtraBars.BarItem)e).ImageIndex = m;
        }

        internal static void SetItemLargeImageIndex(object e, int m)
        {
            ((DevExpress.XtraBars.BarItem)e).LargeImageIndex = m;
        }

        internal static void SetOutlineLevel(object e, int m)
        {
            ((DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem)e).OutlineLevel = m;
        }

        internal static void SetPageVisible(object e, bool m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPage)e).Visible = m;
        }

        internal static void SetPageName(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPage)e).Name = (string)m;
        }

        internal static void SetGroupName(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPageGroup)e).Name = (string)m;
        }

        internal static void SetPopupBorderStyle(object e, DevExpress.XtraEditors.Controls.BorderStyles m)
        {
            ((DevExpress.XtraBars.PopupControlContainer)e).BorderStyle = m;
        }

        internal static void SetPopupRibbon(object e, object m)
        {
            ((DevExpress.XtraBars.PopupControlContainer)e).Ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)m;
        }

        internal static void SetStatusBarRibbon(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonStatusBar)e).Ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)m;
        }

        internal static void SetRibbonControlStyle(object e, DevExpress.XtraBars.Ribbon.RibbonControlStyle m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)e).RibbonStyle = m;
        }

        internal static void SetRibbonStatusBar(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)e).StatusBar = (DevExpress.XtraBars.Ribbon.RibbonStatusBar)m;
        }

        internal static void SetItemImageLocation(object e, DevExpress.Utils.Locations m)
        {
            ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)e).ItemImageLocation = m;
        }

        internal static void SetGalleryImageSize(object e, System.Drawing.Size m)
        {
            ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)e).ImageSize = m;
        }

        internal static void SetGalleryColumnCount(object e, int m)
        {
            ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)e).ColumnCount = m;
        }

        internal static void SetGalleryRowCount(object e, int m)
        {
            ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)e).RowCount = m;
        }

        internal static void SetFixedHoverImageSize(object e, bool m)
        {
            ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)e).FixedHoverImageSize = m;
        }

        internal static void SetHorizontalAlignment(object e, DevExpress.Utils.HorzAlignment m)
        {
            ((DevExpress.Utils.TextOptions)e).HAlignment = m;
        }

        internal static void SetUseFont(object e, bool m)
        {
            ((DevExpress.Utils.AppearanceOptions)e).UseFont = m;
        }

        internal static void SetUseTextOptions(object e, bool m)
        {
            ((DevExpress.Utils.AppearanceOptions)e).UseTextOptions = m;
        }

        internal static void SetUseBackColor(object e, bool m)
        {
            ((DevExpress.Utils.AppearanceOptions)e).UseBackColor = m;
        }

        internal static void SetBackstageColorScheme(object e, DevExpress.XtraBars.Ribbon.RibbonControlColorScheme m)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewControl)e).ColorScheme = m;
        }

        internal static void SetBackstageImages(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewControl)e).Images = m;
        }

        internal static void SetBackstageItemName(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewItemBase)e).Name = (string)m;
        }

        internal static void SetBackstageItemGlyph(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewItem)e).Glyph = (System.Drawing.Image)m;
        }

        internal static void SetBackstageRibbon(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewControl)e).Ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)m;
        }

        internal static void SetBackstageSelectedTab(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewControl)e).SelectedTab = (DevExpress.XtraBars.Ribbon.BackstageViewTabItem)m;
        }

        internal static void SetBackstageSelectedTabIndex(object e, int m)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewControl)e).SelectedTabIndex = m;
        }

        internal static void SetTabContentControl(object e, object m)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewTabItem)e).ContentControl = (DevExpress.XtraBars.Ribbon.BackstageViewClientControl)m;
        }

        internal static void SetTabSelected(object e, bool m)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewTabItem)e).Selected = m;
        }

        internal static void SetImageKeyName(object e, int m, object n)
        {
            ((DevExpress.Utils.ImageCollection.ImageCollectionImages)e).SetKeyName(m, (string)n);
        }

        internal static void SetImageStream(object e, object m)
        {
            ((DevExpress.Utils.ImageCollection)e).ImageStream = (DevExpress.Utils.ImageCollectionStreamer)m;
        }

        internal static void SetSaveOptionsFileName(object e, object m)
        {
            ((DevExpress.XtraRichEdit.DocumentSaveOptions)e).DefaultFileName = (string)m;
        }

        internal static void SetCurrentFormat(object e, DevExpress.XtraRichEdit.DocumentFormat m)
        {
            ((DevExpress.XtraRichEdit.DocumentSaveOptions)e).CurrentFormat = m;
        }

        internal static void SetEditorSubOption(object e, bool m)
        {
        }

        internal static void SetEditorOtherOption(object e, bool m)
        {
        }

        internal static void SetSpellChecker(object e, object m)
        {
            ((DevExpress.XtraRichEdit.RichEditControl)e).SpellChecker = (DevExpress.XtraSpellChecker.ISpellChecker)m;
        }

        internal static void SetSpellCheckerCulture(object e, object m)
        {
            ((DevExpress.XtraSpellChecker.SpellChecker)e).Culture = (System.Globalization.CultureInfo)m;
        }

        internal static void SetSpellCheckerParentContainer(object e, object m)
        {
            ((DevExpress.XtraSpellChecker.SpellChecker)e).ParentContainer = (System.Windows.Forms.Control)m;
        }

        internal static object GetBackstageNewTabGlyph()
        {
            return Glyphs.document_48_48_32;
        }

        internal static object GetBackstageOpenTabGlyph()
        {
            return Glyphs.open_48_48_32;
        }

        internal static object GetBackstageSaveTabGlyph()
        {
            return Glyphs.save_as_48_48_32;
        }

        internal static object GetBackstageOptionsTabGlyph()
        {
            return Glyphs.options_48_48_32;
        }

        internal static object GetPrintGlyph()
        {
            return Glyphs.print_16_16_32;
        }

        internal static object GetPrintLargeGlyph()
        {
            return Glyphs.print_32_32_32;
        }

        internal static object GetInsertVariableGlyph()
        {
            return Glyphs.macros_new_16_16_32;
        }

        internal static object GetInsertVariableLargeGlyph()
        {
            return Glyphs.macros_new_32_32_32;
        }

        internal static object GetEditVariableValuesLargeGlyph()
        {
            return Glyphs.macros_edit_32_32_32;
        }

        internal static object GetEditVariableSchemasGlyph()
        {
            return Glyphs.macros_measure_16_16_32;
        }

        internal static object GetEditVariableSchemasLargeGlyph()
        {
            return Glyphs.macros_measure_32_32_32;
        }

        internal static object GetDownloadUpdateGlyph()
        {
            return Glyphs.download_16_16_32;
        }

        internal static object GetDownloadUpdateLargeGlyph()
        {
            return Glyphs.download_32_32_32;
        }

        internal static object GetCheckForUpdatesGlyph()
        {
            return Glyphs.download_find_16_16_32;
        }

        internal static object GetCheckForUpdatesLargeGlyph()
        {
            return Glyphs.download_find_32_32_32;
        }

        internal static object GetUpdateFieldsGlyph()
        {
            return Glyphs.macros_update_16_16_32;
        }

        internal static object GetUpdateFieldsLargeGlyph()
        {
            return Glyphs.macros_update_32_32_32;
        }

        internal static object GetHelpPageLargeGlyph()
        {
            return Glyphs.internet_32_32_32;
        }

        internal static object GetSupportMailGlyph()
        {
            return Glyphs.email_16_16_32;
        }

        internal static object GetSupportMailLargeGlyph()
        {
            return Glyphs.email_32_32_32;
        }

        internal static object GetActivateGlyph()
        {
            return Glyphs.key_hand_16_16_32;
        }

        internal static object GetActivateLargeGlyph()
        {
            return Glyphs.key_hand_32_32_32;
        }

        internal static object GetInfoGlyph()
        {
            return Glyphs.info_16_16_32;
        }

        internal static object GetDictionaryCountLargeGlyph()
        {
            return Glyphs.book_open_32_32_32;
        }

        internal static object GetBuyGlyph()
        {
            return Glyphs.internet_16_16_32;
        }

        internal static object GetBuyLargeGlyph()
        {
            return Glyphs.internet_32_32_32;
        }

        internal static object GetMailMergeDataSourceGlyph()
        {
            return Glyphs.database_gear_16_16_32;
        }

        internal static object GetMailMergeDataSourceLargeGlyph()
        {
            return Glyphs.database_gear_32_32_32;
        }

        internal static object GetVariableMappingsLargeGlyph()
        {
            return Glyphs.mailing_fields_32_32_32;
        }

        internal static object GetStartMailMergeGlyph()
        {
            return Glyphs.mailing_start_merge_execute_16_16_32;
        }

        internal static object GetStartMailMergeLargeGlyph()
        {
            return Glyphs.mailing_start_merge_execute_32_32_32;
        }
    }
}
