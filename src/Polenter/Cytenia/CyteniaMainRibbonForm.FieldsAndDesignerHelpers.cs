/*
 * Drives the main window's variable fields: it inserts a field from a dialog, updates fields in
 * the body and in the first section's header and footer, and turns ribbon commands on or off from
 * field presence, protection, mail-merge data and update availability. The shared
 * formattedValueCache is filled before any field update, and UpdateItemVisibility runs again after
 * fields change. Other members restore and save window placement through Options, open the startup
 * document, start update checks that set isAutomaticCheck, and create or close one progress form
 * under the instance lock. The static members cast object arguments to WinForms and DevExpress
 * types and read or set one member each, or return fixed glyphs.
 */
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
            // Both guards return with no message, so a click during a mail merge or on a protected
            // document does nothing. The merge check comes first, so during a merge the protection
            // lookup is skipped.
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
            // The form is built before the try, so if its constructor throws there is nothing to
            // dispose. Once it exists, the finally below is responsible for disposing it.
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
                // Select is deferred, so the names are read only when GenerateUniqueName
                // enumerates them, after the definitions were refreshed above.
                IEnumerable<string> names = definitions.Select(variableNameSelector);
                // The proposed name is the variable caption made unique against every existing
                // definition name, so the dialog never starts with a duplicate.
                form.VariableName = UniqueNames.GenerateUniqueName(Captions.Variable, names);
                // A new form is created on every click, so each insert starts at String, whatever
                // type was chosen the previous time.
                form.VariableType = VariableType.String;
                // Any result other than OK, including Cancel or closing the window, leaves the
                // document unchanged. The return still passes through the finally that disposes
                // the form.
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The field is added with the dialog's result as its code. Variables are pushed to
                // the value cache before the update, so the field can resolve against current values.
                DevExpress.XtraRichEdit.API.Native.Field field = AddFieldAtCaret(form.Result);
                PopulateValueCache(formattedValueCache, GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument());
                // Runs before field.Update, so once the first variable field exists, the commands
                // that depend on HasFields are already re-evaluated, even if the update below
                // throws.
                UpdateItemVisibility();
                // Evaluates only the new field. Other fields keep their previous results until
                // UpdateFields runs.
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
            // Outside header and footer editing, the field goes into the main document at its
            // caret, and the field collection and the position come from the same document object.
            if (!IsSelectionInHeaderOrFooterState(documentEditor))
            {
                return (DevExpress.XtraRichEdit.API.Native.Field)AddField(GetSubDocumentFields(GetRichEditDocument(documentEditor)), GetCaretPosition(GetRichEditDocument(documentEditor)), code);
            }
            // Indexing element 0 assumes the document has at least one section. The header and
            // footer branches both use this one section.
            DevExpress.XtraRichEdit.API.Native.Section section = ((DevExpress.Office.ISimpleCollection<DevExpress.XtraRichEdit.API.Native.Section>)GetDocumentSections(GetRichEditDocument(documentEditor)))[0];
            // Header state is tested first, and any other header-or-footer state falls through to
            // the footer branch.
            if (IsSelectionInHeaderState(documentEditor))
            {
                // Begin and end must be paired. The finally block ends the header update even if
                // AddField throws.
                DevExpress.XtraRichEdit.API.Native.SubDocument header = (DevExpress.XtraRichEdit.API.Native.SubDocument)BeginHeaderUpdate(section);
                try
                {
                    // The return value is computed while the header update is open, and the
                    // finally closes that update before control leaves the method.
                    return (DevExpress.XtraRichEdit.API.Native.Field)AddField(GetSubDocumentFields(header), CreateDocumentPosition(header, GetPositionOffset(GetCaretPosition(GetRichEditDocument(documentEditor)))), code);
                }
                finally
                {
                    EndHeaderUpdate(section, header);
                }
            }
            // Reached only in header-or-footer state that is not header state. BeginFooterUpdate
            // runs before the try, so if it throws, EndFooterUpdate is not called.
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
            // Uses the same cache and document source as InsertVariable, so a full update and a
            // single insert resolve fields against the same values.
            PopulateValueCache(formattedValueCache, GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument());
            // Sections come from documentEditor.Document. Fields in the headers and footers of any
            // later sections keep their old results.
            DevExpress.XtraRichEdit.API.Native.Section section = ((DevExpress.Office.ISimpleCollection<DevExpress.XtraRichEdit.API.Native.Section>)GetDocumentSections(documentEditor.Document))[0];
            DevExpress.XtraRichEdit.API.Native.SubDocument header = (DevExpress.XtraRichEdit.API.Native.SubDocument)BeginHeaderUpdate(section);
            ((DevExpress.XtraRichEdit.API.Native.FieldCollection)GetSubDocumentFields(header)).Update();
            // Unlike the insert path, these End calls are not in a finally, so an exception while
            // updating leaves the header or footer update open.
            EndHeaderUpdate(section, header);
            // The body is updated after the header update has been closed and before the footer is
            // opened, so only one sub-document update is open at a time.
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
            // Computed once and reused for four items, so each refresh opens the header and footer
            // of section 0 at most once.
            bool hasFields = HasFields();
            bool isProtected = IsDocumentProtected(GetRichEditDocument(documentEditor));
            // Insert Variable depends only on protection, so it stays enabled in a document
            // without fields. Update Fields depends only on field presence, so it stays enabled in
            // a protected document.
            SetBarItemEnabled(insertVariableItem, !isProtected);
            SetBarItemEnabled(editVariableValuesItem, hasFields && !isProtected);
            SetBarItemEnabled(editVariableSchemasItem, hasFields && !isProtected);
            SetBarItemEnabled(updateFieldsItem, hasFields);
            // A null result from BuildMailMergeData means there is no usable data source, which
            // disables the variable mappings and the mail-merge start.
            bool hasMailMergeData = BuildMailMergeData(GetMailMergeDataSource(documentEditor.GetOrCreateDocument())) != null;
            bool isMailMergeRunning = GlobalServices.IsMailMergeRunning();
            // For example, with fields present, data available and a merge running, Variable
            // Mappings stays enabled while Mail-Merge Data Source and Start Mail Merge are
            // disabled.
            SetBarItemEnabled(mailMergeDataSourceItem, !isMailMergeRunning);
            SetBarItemEnabled(variableMappingsItem, hasFields && hasMailMergeData);
            SetBarItemEnabled(startMailMergeItem, hasFields && hasMailMergeData && !isMailMergeRunning);
            // Download Update and Check for Updates are mutually exclusive: exactly one of them is
            // shown.
            if (IsNewerVersion(GetUpdateProductVersion(GetSystemOptions(GetOptionsStorage()))))
            {
                SetBarItemVisibility(downloadUpdateItem, BarItemVisibility.Always);
                // Assigned through the property rather than SetBarItemVisibility. The effect is
                // the same, because that helper only assigns Visibility.
                checkForUpdatesItem.Visibility = BarItemVisibility.Never;
                return;
            }
            // Reached whenever IsNewerVersion is false for the stored update version, so Check for
            // Updates is the command shown unless a newer version is recorded.
            SetBarItemVisibility(downloadUpdateItem, BarItemVisibility.Never);
            SetBarItemVisibility(checkForUpdatesItem, BarItemVisibility.Always);
        }

        /// <summary>
        /// Checks the body first and only opens the header and footer of section 0 when the body
        /// has no fields. This skips the begin/end update round-trips in the common case.
        /// </summary>
        private bool HasFields()
        {
            // A single body field settles the answer without opening any header or footer. The
            // test is strictly greater than zero, so an empty collection falls through.
            if (GetCollectionCount(GetSubDocumentFields(GetRichEditDocument(documentEditor))) > 0)
            {
                return true;
            }
            DevExpress.XtraRichEdit.API.Native.Section section = ((DevExpress.Office.ISimpleCollection<DevExpress.XtraRichEdit.API.Native.Section>)GetDocumentSections(documentEditor.Document))[0];
            DevExpress.XtraRichEdit.API.Native.SubDocument header = (DevExpress.XtraRichEdit.API.Native.SubDocument)BeginHeaderUpdate(section);
            // The header update is closed before the footer is opened, so the two are never open
            // together.
            bool result = ((System.Collections.ICollection)GetSubDocumentFields(header)).Count > 0;
            EndHeaderUpdate(section, header);
            // For example, a document with no body fields and two header fields returns true here
            // without opening the footer. With no fields anywhere, all three checks run and false
            // is returned.
            if (result)
            {
                return result;
            }
            DevExpress.XtraRichEdit.API.Native.SubDocument footer = (DevExpress.XtraRichEdit.API.Native.SubDocument)BeginFooterUpdate(section);
            result = GetCollectionCount(GetSubDocumentFields(footer)) > 0;
            EndFooterUpdate(section, footer);
            return result;
        }

        /// <summary>
        /// Runs the show-results command over every field in the editor, not only over the fields
        /// changed by the last update.
        /// </summary>
        private void ShowFieldResults()
        {
            ShowAllFieldResultsCommand command = new ShowAllFieldResultsCommand(documentEditor);
            ExecuteCommand(command);
        }

        /// <summary>
        /// Counterpart of ShowFieldResults: it switches every field to its code through the same
        /// ExecuteCommand path.
        /// </summary>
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

        /// <summary>
        /// Shows the header-and-footer category while editing starts. OnHeaderEditingFinished hides
        /// it again, so if only this handler were wired, the category would stay visible after
        /// editing ends.
        /// </summary>
        private void OnHeaderEditingStarted(object sender, HeaderFooterEditingEventArgs args)
        {
            SetPageCategoryVisible(headerFooterToolsCategory, true);
        }

        private void OnHeaderEditingFinished(object sender, HeaderFooterEditingEventArgs args)
        {
            SetPageCategoryVisible(headerFooterToolsCategory, false);
        }

        /// <summary>
        /// Both contextual categories are recomputed on every call, so moving the selection away
        /// from a table or floating picture hides the matching tools. The picture category is set
        /// through Visible directly rather than through SetPageCategoryVisible.
        /// </summary>
        private void RefreshContextTabs(object sender, EventArgs args)
        {
            SetPageCategoryVisible(tableToolsCategory, HasTableSelection(documentEditor));
            floatingPictureToolsCategory.Visible = HasFloatingObjectSelected(documentEditor);
        }

        /// <summary>
        /// Focus goes back to the editor after the application button content is hidden, so
        /// keyboard input reaches the document.
        /// </summary>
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
            // GetStartupOpenFile is read again in each branch instead of being stored. When
            // IsExistingFile is false for it, a blank document is started and the try is skipped.
            if (!IsExistingFile(GetStartupOpenFile(startingArgument)))
            {
                InitializeNewDocument(newDocumentControl);
                // This return comes before the try, so a failure while creating the blank document
                // is not caught by the handler below.
                return;
            }
            try
            {
                // The cast assumes the startup file is a string. The comparison ignores case under
                // the current culture, so a name ending in .aski or .Aski also counts as a key.
                if (((string)GetStartupOpenFile(startingArgument)).EndsWith(".ASKI", StringComparison.CurrentCultureIgnoreCase))
                {
                    // The method returns right after the key check, so a key file never reaches
                    // the editor.
                    CheckActivationKey(Licensing3.LicenseBase.GetInstance(), GetStartupOpenFile(startingArgument));
                    return;
                }
                if (startingArgument.OpenMode == OpenMode.CreateDocumentFromTemplate)
                {
                    // Template mode calls OpenTemplateDocument on documentEditor and returns, so
                    // the backup-keeping load below is skipped.
                    OpenTemplateDocument(GlobalServices.GetMainRibbon().documentEditor, GetStartupOpenFile(startingArgument));
                    return;
                }
                // The default for an existing file in every other open mode. It targets
                // RichEditControl, while the template branch targets documentEditor.
                LoadDocumentSavingOldOne(GlobalServices.GetMainRibbon().RichEditControl, GetStartupOpenFile(startingArgument));
            }
            catch (Exception ex)
            {
                // Exceptions from any of the three branches are logged and then shown in a message
                // box captioned with the product name. They are not rethrown, and the
                // blank-document fallback is not applied.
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
            // Manual start position is needed for a Location applied to this form to take effect
            // when it is first shown. Otherwise Windows Forms picks its own position.
            base.StartPosition = FormStartPosition.Manual;
            // After a correction, the values are read back from the form itself, so Options stores
            // what the window now uses. When no correction is needed, nothing is saved here.
            if (UI.UIHelper.CorrectFormBounds(this, Options.UI.MainForm.Size, placement.Location))
            {
                Options.UI.MainForm.Location = this.Location;
                Options.UI.MainForm.Size = this.Size;
                Options.Save();
            }
            // For example, a window stored as maximized first gets its normal bounds and is then
            // maximized, so restoring it later returns to those bounds.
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
            // Checked before the window state, so a hidden form never saves, even when it is
            // maximized.
            if (!this.Visible)
            {
                return;
            }
            if (this.WindowState == FormWindowState.Minimized)
            {
                return;
            }
            // Written in both normal and maximized state. When maximized, only this flag changes,
            // so the last normal bounds survive a session that ends maximized.
            Options.UI.MainForm.IsMaximized = base.WindowState == FormWindowState.Maximized;
            if (this.WindowState == FormWindowState.Normal)
            {
                Options.UI.MainForm.Location = this.Location;
                Options.UI.MainForm.Size = base.Size;
            }
            // Saved on every call that passes the guards, even when only the flag was written.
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
            // The unboxing cast throws InvalidCastException for any state that is not a boxed
            // bool, and NullReferenceException for null, before any check runs.
            bool isAutomatic = (bool)state;
            if (isAutomatic)
            {
                if (Options.System.SuppressAutoUpdate)
                {
                    return;
                }
                DateTime lastCheck = Options.System.LastTimeAutoUpdateCheck;
                DateTime now = GlobalServices.GetLocalTimeToSecond();
                // The test is strict: a last check exactly 7 days before now, to the second, is
                // not later than now minus 7 days, so the check goes ahead. A stored time later
                // than now keeps skipping until 7 days after that time.
                if (lastCheck > now.AddDays(-7d))
                {
                    return;
                }
            }
            // Applies to manual requests too, so a user request without a network returns with no
            // message.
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
            // isAutomaticCheck is written only after every guard has passed, so a skipped request
            // leaves the flag from the previous check unchanged.
            updateChecker.CheckForUpdates();
        }

        /// <summary>
        /// Synchronized on the instance, so concurrent callers share one progress form instead of
        /// creating two. The form is owned by this window and shown when it is first created.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private MailMergeProgressXtraForm GetMailMergeForm()
        {
            // The lock is on this instance, so a second caller waits while the first creates and
            // shows the form, then takes this early return and gets the same form.
            if (mailMergeProgressForm != null)
            {
                return mailMergeProgressForm;
            }
            mailMergeProgressForm = new Polenter.Cytenia.UI.MailMerge.MailMergeProgressXtraForm();
            // Owner is set before Show, so the progress form is owned by this window from its
            // first display. An owned form stays above its owner and is minimized and closed with
            // it.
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
            // The field is cleared after Close, so the next GetMailMergeForm call creates a new
            // form instead of returning the closed one.
            mailMergeProgressForm.Close();
            mailMergeProgressForm = null;
        }

        /// <summary>
        /// The key selector behind the cached variableNameSelector. It reads only Name, so two
        /// definitions with the same name give duplicate entries in the name list.
        /// </summary>
        private static string GetVariableName(Polenter.Cytenia.Data.VariableDefinition definition)
        {
            return definition.Name;
        }

        /// <summary>
        /// Each static helper from here on casts its object arguments to one concrete type and
        /// touches one member. A wrong runtime type throws InvalidCastException at the cast, and a
        /// null target throws NullReferenceException at the member access. This one pairs with
        /// EndInitialize, which must follow once the component's properties are set.
        /// </summary>
        internal static void BeginInitialize(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).BeginInit();
        }

        /// <summary>
        /// Pairs with ResumeControlLayout or ResumeFormLayout. Every suspend needs a matching
        /// resume, or the control's layout stays suspended.
        /// </summary>
        internal static void SuspendControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }

        /// <summary>
        /// Returns the editor's Properties as object, so callers must cast again before using them.
        /// </summary>
        internal static object GetButtonEditProperties(object buttonEdit)
        {
            return ((DevExpress.XtraEditors.ButtonEdit)buttonEdit).Properties;
        }

        /// <summary>
        /// ApplicationButtonDropDownControl takes an object, so the argument is assigned without a
        /// cast and a wrong type is not caught here.
        /// </summary>
        internal static void SetApplicationButtonDropDownControl(object ribbonControl, object applicationButtonDropDownControl)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl).ApplicationButtonDropDownControl = applicationButtonDropDownControl;
        }

        /// <summary>
        /// ComponentResourceManager applies each resource whose key starts with the given name to
        /// the component's matching property.
        /// </summary>
        internal static void ApplyResources(object resources, object component, object objectName)
        {
            ((System.ComponentModel.ComponentResourceManager)resources).ApplyResources(component, (string)objectName);
        }

        internal static object GetExpandCollapseItem(object ribbonControl)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl).ExpandCollapseItem;
        }

        internal static object GetRibbonItems(object ribbonControl)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl).Items;
        }

        /// <summary>
        /// Array covariance lets the cast accept an array created with a derived element type, such
        /// as BarButtonItem[], but not an object[].
        /// </summary>
        internal static void AddBarItems(object barItems, object items)
        {
            ((DevExpress.XtraBars.BarItems)barItems).AddRange((DevExpress.XtraBars.BarItem[])items);
        }

        /// <summary>
        /// LargeImages also takes an object, so the value passes through uncast and unchecked.
        /// </summary>
        internal static void SetLargeImages(object ribbonControl, object largeImages)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl).LargeImages = largeImages;
        }

        /// <summary>
        /// The value is assigned as given, with no check against the ids set through SetItemId.
        /// </summary>
        internal static void SetMaxItemId(object ribbonControl, int maxItemId)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl).MaxItemId = maxItemId;
        }

        internal static void SetControlName(object control, object name)
        {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }

        internal static object GetPageCategories(object ribbonControl)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl).PageCategories;
        }

        internal static object GetPageHeaderItemLinks(object ribbonControl)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl).PageHeaderItemLinks;
        }

        /// <summary>
        /// Returns the new link, so the caller can set link-level options on it.
        /// </summary>
        internal static object AddBarItemLink(object barItemLinkCollection, object barItem)
        {
            return ((DevExpress.XtraBars.BarItemLinkCollection)barItemLinkCollection).Add((DevExpress.XtraBars.BarItem)barItem);
        }

        internal static object GetPages(object ribbonControl)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl).Pages;
        }

        internal static void AddPages(object ribbonPageCollection, object ribbonPages)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPageCollection)ribbonPageCollection).AddRange((DevExpress.XtraBars.Ribbon.RibbonPage[])ribbonPages);
        }

        internal static object GetRepositoryItems(object ribbonControl)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl).RepositoryItems;
        }

        internal static void AddRepositoryItems(object repositoryItemCollection, object repositoryItems)
        {
            ((DevExpress.XtraEditors.Repository.RepositoryItemCollection)repositoryItemCollection).AddRange((DevExpress.XtraEditors.Repository.RepositoryItem[])repositoryItems);
        }

        internal static void AddBackstageItem(object backstageViewControlItemCollecton, object backstageViewItemBase)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewControlItemCollecton)backstageViewControlItemCollecton).Add((DevExpress.XtraBars.Ribbon.BackstageViewItemBase)backstageViewItemBase);
        }

        internal static void AddControl(object controlCollection, object control)
        {
            ((System.Windows.Forms.Control.ControlCollection)controlCollection).Add((System.Windows.Forms.Control)control);
        }

        internal static void AddEditorButtons(object editorButtonCollection, object editorButtons)
        {
            ((DevExpress.XtraEditors.Controls.EditorButtonCollection)editorButtonCollection).AddRange((DevExpress.XtraEditors.Controls.EditorButton[])editorButtons);
        }

        internal static void AddGalleryGroups(object galleryItemGroupCollection, object galleryItemGroups)
        {
            ((DevExpress.XtraBars.Ribbon.Gallery.GalleryItemGroupCollection)galleryItemGroupCollection).AddRange((DevExpress.XtraBars.Ribbon.GalleryItemGroup[])galleryItemGroups);
        }

        internal static void AddLinksPersistInfo(object linksInfo, object linkPersistInfos)
        {
            ((DevExpress.XtraBars.LinksInfo)linksInfo).AddRange((DevExpress.XtraBars.LinkPersistInfo[])linkPersistInfos);
        }

        internal static void AddPageGroups(object ribbonPageGroupCollection, object ribbonPageGroups)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPageGroupCollection)ribbonPageGroupCollection).AddRange((DevExpress.XtraBars.Ribbon.RibbonPageGroup[])ribbonPageGroups);
        }

        /// <summary>
        /// Same as AddBarItemLink, except that beginGroup set to true makes the link start a new
        /// group in the status bar.
        /// </summary>
        internal static object AddStatusBarLink(object barItemLinkCollection, object barItem, bool beginGroup)
        {
            return ((DevExpress.XtraBars.BarItemLinkCollection)barItemLinkCollection).Add((DevExpress.XtraBars.BarItem)barItem, beginGroup);
        }

        internal static void EndInitialize(object component)
        {
            ((System.ComponentModel.ISupportInitialize)component).EndInit();
        }

        internal static object GetAppearanceOptions(object appearanceObject)
        {
            return ((DevExpress.Utils.AppearanceObject)appearanceObject).Options;
        }

        internal static object GetBackstageItems(object backstageViewControl)
        {
            return ((DevExpress.XtraBars.Ribbon.BackstageViewControl)backstageViewControl).Items;
        }

        /// <summary>
        /// A constant that is the same on every call and does not depend on skin or appearance
        /// settings.
        /// </summary>
        internal static System.Drawing.Color GetBorderColor()
        {
            return System.Drawing.Color.Black;
        }

        internal static object GetCategoryPages(object ribbonPageCategory)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonPageCategory)ribbonPageCategory).Pages;
        }

        internal static object GetCollectionImages(object imageCollection)
        {
            return ((DevExpress.Utils.ImageCollection)imageCollection).Images;
        }

        internal static object GetContainerItemLinks(object barButtonGroup)
        {
            return ((DevExpress.XtraBars.BarButtonGroup)barButtonGroup).ItemLinks;
        }

        internal static object GetControls(object control)
        {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        internal static object GetEditorButtons(object repositoryItemButtonEdit)
        {
            return ((DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit)repositoryItemButtonEdit).Buttons;
        }

        // The designer switches off two bool sub-options of the editor whose names are hidden;
        // false is their default, so these two pairs only hand the options object through.
        internal static object GetEditorSubOptions(object richEditControlOptions)
        {
            return (DevExpress.XtraRichEdit.RichEditControlOptions)richEditControlOptions;
        }

        internal static object GetEditorOtherOptions(object richEditControlOptions)
        {
            return (DevExpress.XtraRichEdit.RichEditControlOptions)richEditControlOptions;
        }

        /// <summary>
        /// Casts to Form, so it rejects a plain control that GetControls would accept. Both return
        /// the same kind of Controls collection.
        /// </summary>
        internal static object GetFormControls(object form)
        {
            return ((System.Windows.Forms.Form)form).Controls;
        }

        internal static object GetGallery(object ribbonGalleryBarItem)
        {
            return ((DevExpress.XtraBars.RibbonGalleryBarItem)ribbonGalleryBarItem).Gallery;
        }

        internal static object GetGalleryAppearance(object baseGallery)
        {
            return ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)baseGallery).Appearance;
        }

        internal static object GetGalleryGroups(object baseGallery)
        {
            return ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)baseGallery).Groups;
        }

        internal static object GetGroupItemLinks(object ribbonPageGroup)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonPageGroup)ribbonPageGroup).ItemLinks;
        }

        internal static object GetItemCaptionAppearance(object galleryAppearances)
        {
            return ((DevExpress.XtraBars.Ribbon.Gallery.GalleryAppearances)galleryAppearances).ItemCaptionAppearance;
        }

        internal static object GetNormalAppearance(object stateAppearances)
        {
            return ((DevExpress.XtraBars.StateAppearances)stateAppearances).Normal;
        }

        internal static object GetPageGroups(object ribbonPage)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonPage)ribbonPage).Groups;
        }

        internal static object GetPopupAppearance(object popupControlContainer)
        {
            return ((DevExpress.XtraBars.PopupControlContainer)popupControlContainer).Appearance;
        }

        internal static object GetStatusBarItemLinks(object ribbonStatusBar)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonStatusBar)ribbonStatusBar).ItemLinks;
        }

        internal static object GetTextOptions(object appearanceObject)
        {
            return ((DevExpress.Utils.AppearanceObject)appearanceObject).TextOptions;
        }

        internal static object GetToolbar(object ribbonControl)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl).Toolbar;
        }

        internal static object GetToolbarItemLinks(object ribbonQuickAccessToolbar)
        {
            return ((DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbar)ribbonQuickAccessToolbar).ItemLinks;
        }

        internal static object GetLinksPersistInfo(object barLinkContainerItem)
        {
            return ((DevExpress.XtraBars.BarLinkContainerItem)barLinkContainerItem).LinksPersistInfo;
        }

        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has that name, and that null is
        /// returned unchanged.
        /// </summary>
        internal static object GetResourceObject(object resources, object name)
        {
            return ((System.ComponentModel.ComponentResourceManager)resources).GetObject((string)name);
        }

        /// <summary>
        /// Unlike most getters here, it returns the typed options, so its result can go to
        /// GetDocumentSaveOptions and the pass-through getters without another cast.
        /// </summary>
        internal static DevExpress.XtraRichEdit.RichEditControlOptions GetEditorOptions(object richEditControl)
        {
            return ((DevExpress.XtraRichEdit.RichEditControl)richEditControl).Options;
        }

        internal static object GetDocumentSaveOptions(object richEditControlOptions)
        {
            return ((DevExpress.XtraRichEdit.RichEditControlOptions)richEditControlOptions).DocumentSaveOptions;
        }

        internal static void PerformControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }

        /// <summary>
        /// With performLayout set to false, only the suspension is lifted, and PerformControlLayout
        /// can then run the pending layout explicitly.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Same as ResumeControlLayout, but the cast to Form rejects controls that are not forms.
        /// </summary>
        internal static void ResumeFormLayout(object form, bool performLayout)
        {
            ((System.Windows.Forms.Form)form).ResumeLayout(performLayout);
        }

        internal static void SetAllowFormGlass(object ribbonForm, DevExpress.Utils.DefaultBoolean allowFormGlass)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonForm)ribbonForm).AllowFormGlass = allowFormGlass;
        }

        internal static void SetAppearanceBackColor(object appearanceObject, System.Drawing.Color backColor)
        {
            ((DevExpress.Utils.AppearanceObject)appearanceObject).BackColor = backColor;
        }

        internal static void SetAutoScaleMode(object containerControl, System.Windows.Forms.AutoScaleMode autoScaleMode)
        {
            ((System.Windows.Forms.ContainerControl)containerControl).AutoScaleMode = autoScaleMode;
        }

        /// <summary>
        /// Each border setter here changes one BorderInfo property, so a complete border needs
        /// several calls on the same object.
        /// </summary>
        internal static void SetBorderColor(object borderInfo, System.Drawing.Color color)
        {
            ((DevExpress.XtraRichEdit.Model.BorderInfo)borderInfo).Color = color;
        }

        internal static void SetBorderFrame(object borderInfo, bool frame)
        {
            ((DevExpress.XtraRichEdit.Model.BorderInfo)borderInfo).Frame = frame;
        }

        internal static void SetBorderLineStyle(object borderInfo, DevExpress.XtraRichEdit.Model.BorderLineStyle style)
        {
            ((DevExpress.XtraRichEdit.Model.BorderInfo)borderInfo).Style = style;
        }

        internal static void SetBorderShadow(object borderInfo, bool shadow)
        {
            ((DevExpress.XtraRichEdit.Model.BorderInfo)borderInfo).Shadow = shadow;
        }

        internal static void SetBorderWidth(object borderInfo, int width)
        {
            ((DevExpress.XtraRichEdit.Model.BorderInfo)borderInfo).Width = width;
        }

        internal static void SetButtonEditMenuManager(object buttonEdit, object menuManager)
        {
            ((DevExpress.XtraEditors.ButtonEdit)buttonEdit).MenuManager = (DevExpress.Utils.Menu.IDXMenuManager)menuManager;
        }

        internal static void SetEditorMenuManager(object richEditControl, object menuManager)
        {
            ((DevExpress.XtraRichEdit.RichEditControl)richEditControl).MenuManager = (DevExpress.Utils.Menu.IDXMenuManager)menuManager;
        }

        internal static void SetCategoryName(object ribbonPageCategory, object name)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPageCategory)ribbonPageCategory).Name = (string)name;
        }

        internal static void SetEditorBorderStyle(object richEditControl, DevExpress.XtraEditors.Controls.BorderStyles borderStyle)
        {
            ((DevExpress.XtraRichEdit.RichEditControl)richEditControl).BorderStyle = borderStyle;
        }

        /// <summary>
        /// Once a synchronizing object is set, FileSystemWatcher raises its events through that
        /// object's Invoke. Handlers then run on that object's thread, such as the form's UI
        /// thread, rather than on a thread-pool thread.
        /// </summary>
        internal static void SetSynchronizingObject(object fileSystemWatcher, object synchronizingObject)
        {
            ((System.IO.FileSystemWatcher)fileSystemWatcher).SynchronizingObject = (System.ComponentModel.ISynchronizeInvoke)synchronizingObject;
        }

        /// <summary>
        /// Both casts must match exactly. A RepositoryItem of another kind, or a control that is
        /// not a RichEditControl, fails before the link is made.
        /// </summary>
        internal static void SetFontSizeEditControl(object repositoryItemRichEditFontSizeEdit, object richEditControl)
        {
            ((DevExpress.XtraRichEdit.Design.RepositoryItemRichEditFontSizeEdit)repositoryItemRichEditFontSizeEdit).Control = (DevExpress.XtraRichEdit.RichEditControl)richEditControl;
        }

        internal static void SetRepositoryItemControl(object repositoryItemFloatingObjectOutlineWeight, object richEditControl)
        {
            ((DevExpress.XtraRichEdit.Forms.Design.RepositoryItemFloatingObjectOutlineWeight)repositoryItemFloatingObjectOutlineWeight).Control = (DevExpress.XtraRichEdit.RichEditControl)richEditControl;
        }

        internal static void SetRepositoryItemName(object repositoryItem, object name)
        {
            ((DevExpress.XtraEditors.Repository.RepositoryItem)repositoryItem).Name = (string)name;
        }

        /// <summary>
        /// Has the same body as SetControlName and accepts any Control, not only forms.
        /// </summary>
        internal static void SetFormName(object control, object name)
        {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }

        internal static void SetFormRibbon(object ribbonForm, object ribbonControl)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonForm)ribbonForm).Ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl;
        }

        internal static void SetFormStatusBar(object ribbonForm, object ribbonStatusBar)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonForm)ribbonForm).StatusBar = (DevExpress.XtraBars.Ribbon.RibbonStatusBar)ribbonStatusBar;
        }

        internal static void SetItemEdit(object barEditItem, object repositoryItem)
        {
            ((DevExpress.XtraBars.BarEditItem)barEditItem).Edit = (DevExpress.XtraEditors.Repository.RepositoryItem)repositoryItem;
        }

        internal static void SetItemEditValue(object barEditItem, object editValue)
        {
            ((DevExpress.XtraBars.BarEditItem)barEditItem).EditValue = editValue;
        }

        internal static void SetItemGlyph(object barItem, object image)
        {
            ((DevExpress.XtraBars.BarItem)barItem).Glyph = (System.Drawing.Image)image;
        }

        internal static void SetItemLargeGlyph(object barItem, object image)
        {
            ((DevExpress.XtraBars.BarItem)barItem).LargeGlyph = (System.Drawing.Image)image;
        }

        internal static void SetItemRibbonStyle(object barItem, DevExpress.XtraBars.Ribbon.RibbonItemStyles ribbonStyle)
        {
            ((DevExpress.XtraBars.BarItem)barItem).RibbonStyle = ribbonStyle;
        }

        internal static void SetItemTag(object barItem, object tag)
        {
            ((DevExpress.XtraBars.BarItem)barItem).Tag = tag;
        }

        internal static void SetItemTextAlignment(object barStaticItem, System.Drawing.StringAlignment textAlignment)
        {
            ((DevExpress.XtraBars.BarStaticItem)barStaticItem).TextAlignment = textAlignment;
        }

        /// <summary>
        /// Also called by UpdateItemVisibility at run time. It does nothing but assign Visibility,
        /// so it behaves the same as the direct assignment there.
        /// </summary>
        internal static void SetBarItemVisibility(object barItem, DevExpress.XtraBars.BarItemVisibility visibility)
        {
            ((DevExpress.XtraBars.BarItem)barItem).Visibility = visibility;
        }

        internal static void SetItemCaption(object barItem, object caption)
        {
            ((DevExpress.XtraBars.BarItem)barItem).Caption = (string)caption;
        }

        internal static void SetSuperTip(object barItem, object superToolTip)
        {
            ((DevExpress.XtraBars.BarItem)barItem).SuperTip = (DevExpress.Utils.SuperToolTip)superToolTip;
        }

        /// <summary>
        /// The Id is assigned as given, and uniqueness among the items is not checked here.
        /// </summary>
        internal static void SetItemId(object barItem, int id)
        {
            ((DevExpress.XtraBars.BarItem)barItem).Id = id;
        }

        internal static void SetItemName(object barItem, object name)
        {
            ((DevExpress.XtraBars.BarItem)barItem).Name = (string)name;
        }

        internal static void SetItemImageIndex(object barItem, int imageIndex)
        {
            ((DevExpress.XtraBars.BarItem)barItem).ImageIndex = imageIndex;
        }

        internal static void SetItemLargeImageIndex(object barItem, int largeImageIndex)
        {
            ((DevExpress.XtraBars.BarItem)barItem).LargeImageIndex = largeImageIndex;
        }

        internal static void SetOutlineLevel(object setParagraphHeadingLevelItem, int outlineLevel)
        {
            ((DevExpress.XtraRichEdit.UI.SetParagraphHeadingLevelItem)setParagraphHeadingLevelItem).OutlineLevel = outlineLevel;
        }

        internal static void SetPageVisible(object ribbonPage, bool visible)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPage)ribbonPage).Visible = visible;
        }

        internal static void SetPageName(object ribbonPage, object name)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPage)ribbonPage).Name = (string)name;
        }

        internal static void SetGroupName(object ribbonPageGroup, object name)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonPageGroup)ribbonPageGroup).Name = (string)name;
        }

        internal static void SetPopupBorderStyle(object popupControlContainer, DevExpress.XtraEditors.Controls.BorderStyles borderStyle)
        {
            ((DevExpress.XtraBars.PopupControlContainer)popupControlContainer).BorderStyle = borderStyle;
        }

        internal static void SetPopupRibbon(object popupControlContainer, object ribbonControl)
        {
            ((DevExpress.XtraBars.PopupControlContainer)popupControlContainer).Ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl;
        }

        internal static void SetStatusBarRibbon(object ribbonStatusBar, object ribbonControl)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonStatusBar)ribbonStatusBar).Ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl;
        }

        internal static void SetRibbonControlStyle(object ribbonControl, DevExpress.XtraBars.Ribbon.RibbonControlStyle ribbonStyle)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl).RibbonStyle = ribbonStyle;
        }

        internal static void SetRibbonStatusBar(object ribbonControl, object ribbonStatusBar)
        {
            ((DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl).StatusBar = (DevExpress.XtraBars.Ribbon.RibbonStatusBar)ribbonStatusBar;
        }

        internal static void SetItemImageLocation(object baseGallery, DevExpress.Utils.Locations itemImageLocation)
        {
            ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)baseGallery).ItemImageLocation = itemImageLocation;
        }

        internal static void SetGalleryImageSize(object baseGallery, System.Drawing.Size imageSize)
        {
            ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)baseGallery).ImageSize = imageSize;
        }

        internal static void SetGalleryColumnCount(object baseGallery, int columnCount)
        {
            ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)baseGallery).ColumnCount = columnCount;
        }

        internal static void SetGalleryRowCount(object baseGallery, int rowCount)
        {
            ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)baseGallery).RowCount = rowCount;
        }

        internal static void SetFixedHoverImageSize(object baseGallery, bool fixedHoverImageSize)
        {
            ((DevExpress.XtraBars.Ribbon.Gallery.BaseGallery)baseGallery).FixedHoverImageSize = fixedHoverImageSize;
        }

        internal static void SetHorizontalAlignment(object textOptions, DevExpress.Utils.HorzAlignment hAlignment)
        {
            ((DevExpress.Utils.TextOptions)textOptions).HAlignment = hAlignment;
        }

        /// <summary>
        /// The Use flags decide whether the matching appearance value is applied. A back color set
        /// with SetAppearanceBackColor shows only when SetUseBackColor has set its flag to true.
        /// </summary>
        internal static void SetUseFont(object appearanceOptions, bool useFont)
        {
            ((DevExpress.Utils.AppearanceOptions)appearanceOptions).UseFont = useFont;
        }

        internal static void SetUseTextOptions(object appearanceOptions, bool useTextOptions)
        {
            ((DevExpress.Utils.AppearanceOptions)appearanceOptions).UseTextOptions = useTextOptions;
        }

        internal static void SetUseBackColor(object appearanceOptions, bool useBackColor)
        {
            ((DevExpress.Utils.AppearanceOptions)appearanceOptions).UseBackColor = useBackColor;
        }

        internal static void SetBackstageColorScheme(object backstageViewControl, DevExpress.XtraBars.Ribbon.RibbonControlColorScheme colorScheme)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewControl)backstageViewControl).ColorScheme = colorScheme;
        }

        internal static void SetBackstageImages(object backstageViewControl, object images)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewControl)backstageViewControl).Images = images;
        }

        internal static void SetBackstageItemName(object backstageViewItemBase, object name)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewItemBase)backstageViewItemBase).Name = (string)name;
        }

        internal static void SetBackstageItemGlyph(object backstageViewItem, object image)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewItem)backstageViewItem).Glyph = (System.Drawing.Image)image;
        }

        internal static void SetBackstageRibbon(object backstageViewControl, object ribbonControl)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewControl)backstageViewControl).Ribbon = (DevExpress.XtraBars.Ribbon.RibbonControl)ribbonControl;
        }

        /// <summary>
        /// Selects a tab by item, while SetBackstageSelectedTabIndex selects one by position.
        /// </summary>
        internal static void SetBackstageSelectedTab(object backstageViewControl, object backstageViewTabItem)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewControl)backstageViewControl).SelectedTab = (DevExpress.XtraBars.Ribbon.BackstageViewTabItem)backstageViewTabItem;
        }

        internal static void SetBackstageSelectedTabIndex(object backstageViewControl, int selectedTabIndex)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewControl)backstageViewControl).SelectedTabIndex = selectedTabIndex;
        }

        internal static void SetTabContentControl(object backstageViewTabItem, object backstageViewClientControl)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewTabItem)backstageViewTabItem).ContentControl = (DevExpress.XtraBars.Ribbon.BackstageViewClientControl)backstageViewClientControl;
        }

        internal static void SetTabSelected(object backstageViewTabItem, bool selected)
        {
            ((DevExpress.XtraBars.Ribbon.BackstageViewTabItem)backstageViewTabItem).Selected = selected;
        }

        internal static void SetImageKeyName(object images, int index, object name)
        {
            ((DevExpress.Utils.ImageCollection.ImageCollectionImages)images).SetKeyName(index, (string)name);
        }

        /// <summary>
        /// Assigns the serialized image stream. SetImageKeyName then names images by their index in
        /// this collection.
        /// </summary>
        internal static void SetImageStream(object imageCollection, object imageCollectionStreamer)
        {
            ((DevExpress.Utils.ImageCollection)imageCollection).ImageStream = (DevExpress.Utils.ImageCollectionStreamer)imageCollectionStreamer;
        }

        /// <summary>
        /// DefaultFileName and the format set through SetCurrentFormat both live on the options
        /// object returned by GetDocumentSaveOptions.
        /// </summary>
        internal static void SetSaveOptionsFileName(object documentSaveOptions, object fileName)
        {
            ((DevExpress.XtraRichEdit.DocumentSaveOptions)documentSaveOptions).DefaultFileName = (string)fileName;
        }

        internal static void SetCurrentFormat(object documentSaveOptions, DevExpress.XtraRichEdit.DocumentFormat currentFormat)
        {
            ((DevExpress.XtraRichEdit.DocumentSaveOptions)documentSaveOptions).CurrentFormat = currentFormat;
        }

        internal static void SetEditorSubOption(object options, bool enabled)
        {
        }

        internal static void SetEditorOtherOption(object options, bool enabled)
        {
        }

        /// <summary>
        /// The editor takes the checker through the ISpellChecker interface, while the culture and
        /// parent-container setters below require the concrete SpellChecker class.
        /// </summary>
        internal static void SetSpellChecker(object richEditControl, object spellChecker)
        {
            ((DevExpress.XtraRichEdit.RichEditControl)richEditControl).SpellChecker = (DevExpress.XtraSpellChecker.ISpellChecker)spellChecker;
        }

        internal static void SetSpellCheckerCulture(object spellChecker, object cultureInfo)
        {
            ((DevExpress.XtraSpellChecker.SpellChecker)spellChecker).Culture = (System.Globalization.CultureInfo)cultureInfo;
        }

        internal static void SetSpellCheckerParentContainer(object spellChecker, object control)
        {
            ((DevExpress.XtraSpellChecker.SpellChecker)spellChecker).ParentContainer = (System.Windows.Forms.Control)control;
        }

        /// <summary>
        /// The glyph getters return fixed images from Glyphs as object. Small and large variants of
        /// one command come from the same image family.
        /// </summary>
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

        /// <summary>
        /// Edit Variable Values has only a large glyph here, while Edit Variable Schemas has both
        /// sizes.
        /// </summary>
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

        /// <summary>
        /// Returns the same image as GetHelpPageLargeGlyph, so Buy and Help Page share one large
        /// icon.
        /// </summary>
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

        /// <summary>
        /// The small and large start-merge images follow the same pairing as the other commands.
        /// </summary>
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
