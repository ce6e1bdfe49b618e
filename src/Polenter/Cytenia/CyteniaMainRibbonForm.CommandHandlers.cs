/*
 * Handles the main ribbon form's commands and editor notifications. The handlers cover spell-check
 * dictionary selection, help and licensing links, the update check, the window title and status
 * bar, backstage tabs, and document variables. Several handlers refuse to run while a mail merge
 * is active. The handlers share documentEditor, the Options tree, updateChecker and
 * formattedValueCache. The variable and dictionary dialogs work on a copy of the current state;
 * only an OK result writes it back to the editor or document, and a refresh such as UpdateFields
 * follows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using App.Cryptography;
using Connectivity;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using Navigation;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.Options.System;
using Polenter.Cytenia.UI.About;
using Polenter.Cytenia.UI.FileWatching;
using Polenter.Cytenia.UI.SpellChecking;
using Polenter.Cytenia.UI.Variables;
using ServiceLocation;
using WaitCursors;

namespace Polenter.Cytenia
{
    public partial class CyteniaMainRibbonForm : RibbonForm
    {
        #region business logical class

        private void OnDictionariesItemClick(object sender, ItemClickEventArgs e)
        {
            ShowDictionaryList();
        }

        /// <summary>
        /// The dialog starts from the editor's current dictionaries. Cancel leaves the editor and
        /// the options untouched. OK applies the chosen set and rechecks spelling with it.
        /// </summary>
        private void ShowDictionaryList()
        {
            if (GlobalServices.IsMailMergeRunning())
                return;

            using (var dialog = new DictionaryListXtraForm())
            {
                dialog.ActiveDictionaries = documentEditor.GetSpellCheckerDictionaries();

                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                // The wait cursor stays up through applying, rechecking and saving, and it is
                // restored when the scope is disposed.
                using (new WaitCursorScope())
                {
                    documentEditor.SetSpellCheckerDictionaries(dialog.ActiveDictionaries);
                    CheckSpelling(documentEditor, true);

                    // The chosen set becomes the program default only when the user asked for it;
                    // otherwise it affects just this editor.
                    if (dialog.UseAsDefaultProgramSettings)
                    {
                        Options.Document.DefaultDictionaries = dialog.ActiveDictionaries;
                        Options.Document.Save();
                    }
                }
            }
        }

        #endregion

        #region help

        /// <summary>
        /// Formats a resource-held template with the current language suffix, so each UI language
        /// opens its own variant of the page.
        /// </summary>
        private void OpenResourceLink(object sender, ItemClickEventArgs e)
        {
            var languageSuffix = HelperUtilities.AppHelpers.GetLanguageSuffix();
            var url = (string)FormatText(ResourceDecryptor.GetString(5324), languageSuffix);
            StartProcess(url);
        }

        /// <summary>
        /// The URL is empty until a successful update check stores one through
        /// StoreLatestUpdateInfo, so the item does nothing before then.
        /// </summary>
        private void OpenProductUpdatePage(object sender, ItemClickEventArgs e)
        {
            if (string.IsNullOrEmpty(Options.System.UpdateProductUrl))
                return;

            StartProcess(Options.System.UpdateProductUrl);
        }

        private void OpenHelpPage(object sender, ItemClickEventArgs e)
        {
            StartProcess(ResourceDecryptor.GetString(5328));
        }

        /// <summary>
        /// An already activated license needs a Yes to the reactivation question before the license
        /// file browser opens; an unactivated one goes straight to browsing.
        /// </summary>
        private void OnActivateItemClick(object sender, ItemClickEventArgs e)
        {
            if (Licensing3.LicenseBase.GetInstance().IsActivated())
            {
                var dialogMessage = new StringBuilder();
                dialogMessage.AppendLine((string)GetFullVersionActivatedText());
                dialogMessage.Append(GetReactivateQuestion());

                if (ShowDevExpressMessage(dialogMessage.ToString(), GetProductName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }

            BrowseLicenseFile(Licensing3.LicenseBase.GetInstance());
        }

        private void OnSupportMailItemClick(object sender, ItemClickEventArgs e)
        {
            ComposeSupportMail();
        }

        #endregion

        #region application related

        private void ShowAboutBox(object sender, ItemClickEventArgs e)
        {
            using (var dlg = new AboutXtraForm())
            {
                dlg.ShowDialog();
            }
        }

        #endregion

        #region document

        /// <summary>
        /// BeginInvoke posts the call to the form's message loop, so the handler returns at once
        /// and the dialog opens after the raising code has finished.
        /// </summary>
        private void ScheduleReloadDialog(object sender, EventArgs e)
        {
            BeginInvoke(new MethodInvoker(ShowReloadDocumentForm));
        }

        /// <summary>
        /// While the modal dialog is open, reloadDocumentForm is non-null, so further scheduled
        /// calls return at once and a burst of notifications yields one dialog. Clearing the field
        /// afterwards lets the next notification show it again.
        /// </summary>
        private void ShowReloadDocumentForm()
        {
            if (reloadDocumentForm != null)
                return;

            var form = new ReloadDocumentXtraForm();
            reloadDocumentForm = form;
            using (form)
            {
                reloadDocumentForm.ShowDialog();
            }
            reloadDocumentForm = null;
        }

        private void OnUpdateFieldsItemClick(object sender, ItemClickEventArgs e)
        {
            UpdateFields();
        }

        private void OnEditVariableValuesClick(object sender, ItemClickEventArgs e)
        {
            if (GlobalServices.IsMailMergeRunning())
                return;

            EditVariableValues();
        }

        #endregion

        #region updates

        /// <summary>
        /// Returns while a check is still running, so repeated clicks do not start overlapping
        /// checks.
        /// </summary>
        private void OnCheckForUpdatesClick(object sender, ItemClickEventArgs e)
        {
            if (updateChecker.IsUpdating)
                return;

            // The check runs on a thread-pool thread so the window stays responsive; the false
            // state marks it as requested by the user.
            ThreadPool.QueueUserWorkItem(new WaitCallback(CheckForUpdates), false);
        }

        /// <summary>
        /// Interprets the finished update check in a fixed order: error test, check date, storing
        /// the response, optional user messages, saving the options, then refreshing item
        /// visibility. The finally block re-enables the check item on every path, including the
        /// early error return.
        /// </summary>
        private void CheckForUpdates(object sender, EventArgs e)
        {
            try
            {
                // A non-null status means the last request failed; the error is shown only when
                // isAutomaticCheck is false, and the options are neither changed nor saved.
                if (GetUpdateError(updateChecker) != null)
                {
                    if (!isAutomaticCheck)
                        ShowDevExpressMessage(GetExceptionMessage(GetUpdateError(updateChecker)), GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // remember that we have now checked for new version
                Options.System.LastTimeAutoUpdateCheck = DateTime.Now.Date;

                // Without a response, the stored version and URL stay as they were, and the
                // comparison below uses the previous values.
                if (updateChecker.Response != null)
                {
                    StoreLatestUpdateInfo();
                    InitializeTooltips();
                }

                // Messages appear only when isAutomaticCheck is false; the options are saved and
                // visibility refreshed in either case.
                if (!isAutomaticCheck)
                {
                    var dialogMessage = new StringBuilder();
                    var currentVersion = HelperUtilities.AppHelpers.GetVersion();

                    // Compares the version stored in the options, possibly from an earlier check,
                    // with the installed one.
                    if (IsNewerVersion(GetUpdateProductVersion(Options.System)))
                    {
                        dialogMessage.Append(GetNewVersionAvailableText());
                        dialogMessage.Append(string.Format(ResourceDecryptor.GetString(5332), GetInstalledVersionText(), currentVersion));
                        dialogMessage.Append(string.Format(ResourceDecryptor.GetString(5336), GetAvailableVersionText(), GetUpdateProductVersion(Options.System)));
                        AppendNewLine(dialogMessage);
                        dialogMessage.Append(GetStartUpdateQuestion());

                        // Answering Yes clicks the download update item; any other answer just
                        // closes the message.
                        if (ShowDevExpressMessage(dialogMessage.ToString(), GetProductName(), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                            ClickBarItem(downloadUpdateItem);
                    }
                    else
                    {
                        var versionText = string.Format(ResourceDecryptor.GetString(5340), GetProductName(), currentVersion);
                        dialogMessage.Append(FormatText(GetYouAreUsingText(), versionText));
                        dialogMessage.Append(Sentences.ThisIsTheLatestVersion);

                        ShowDevExpressMessage(dialogMessage.ToString(), GetProductName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }

                // Saving happens even when no response arrived, so the check date recorded above
                // persists.
                Options.Save();
                UpdateItemVisibility();
            }
            finally
            {
                SetBarItemEnabled(checkForUpdatesItem, true);
            }
        }

        /// <summary>
        /// Shows the editor's dictionary count both as the status item caption and in its tooltip
        /// title; with three dictionaries the caption reads 3. A new SuperToolTip is built on each
        /// call and replaces the old one.
        /// </summary>
        private void UpdateStatusTooltip()
        {
            var dictionaryCount = documentEditor.GetSpellCheckerDictionaries().Length;
            SetItemCaption(dictionaryCountItem, dictionaryCount.ToString());

            var toolTip = new SuperToolTip();
            ((ToolTipItemCollection)GetToolTipItems(toolTip)).AddTitle(string.Format(ResourceDecryptor.GetString(5344), GetDictionaryCountCaption(), dictionaryCount));
            AddToolTipText(GetToolTipItems(toolTip), GetClickToShowDictionariesText());
            SetSuperTip(dictionaryCountItem, toolTip);
        }

        /// <summary>
        /// Copies the response's version and URL into the system options without saving them;
        /// CheckForUpdates saves them afterwards.
        /// </summary>
        private void StoreLatestUpdateInfo()
        {
            SetUpdateProductVersion(Options.System, GetUpdateResponseVersion(GetUpdateResponse(updateChecker)));
            SetUpdateProductUrl(Options.System, GetUpdateResponseUrl(GetUpdateResponse(updateChecker)));
        }

        #endregion

        #region notifications

        private void OnDocumentChanged(object sender, EventArgs e)
        {
            UpdateWindowTitle();
            RefreshRibbonState();
        }

        private void OnDocumentLoaded(object sender, EventArgs e)
        {
            UpdateItemVisibility();
            UpdateWindowTitle();
            RefreshRibbonState();
        }

        /// <summary>
        /// The fullest refresh of the notification handlers: beyond what OnDocumentLoaded does, it
        /// also updates page info and may switch the ribbon page.
        /// </summary>
        private void UpdateDocumentStatus(object sender, EventArgs e)
        {
            UpdateItemVisibility();
            UpdateWindowTitle();
            RefreshRibbonState();
            UpdatePageInfoStatus();
            SelectVariablesPage();
        }

        private void SelectVariablesPage()
        {
            // Whenever the document defines at least one variable, the variables page is selected.
            if (documentEditor.GetOrCreateDocument().VariableDefinitions.Count > 0)
                Ribbon.SelectedPage = variablesPage;
        }

        /// <summary>
        /// A document with no current file name uses the default name for the caption and its
        /// resolved storage path for the status text. A saved document shows its full path. The
        /// extension is dropped from the caption only when the name ends with the resource-defined
        /// suffix, compared case-insensitively in the current culture.
        /// </summary>
        private void UpdateWindowTitle()
        {
            SetApplicationCaption(Ribbon, GetProductName());

            var saveOptions = documentEditor.Options.DocumentSaveOptions;
            string caption;
            string statusText;
            if (string.IsNullOrEmpty(saveOptions.CurrentFileName))
            {
                caption = Path.GetFileName(saveOptions.DefaultFileName);
                statusText = ConnectivityChecker.ResolveStoragePath(saveOptions.DefaultFileName);
            }
            else
            {
                caption = Path.GetFileName(saveOptions.CurrentFileName);
                statusText = saveOptions.CurrentFileName;
            }

            if (EndsWithText(caption, ResourceDecryptor.GetString(5348), StringComparison.CurrentCultureIgnoreCase))
                caption = Path.GetFileNameWithoutExtension(caption);

            Ribbon.ApplicationDocumentCaption = caption;
            SetItemCaption(filePathItem, statusText);
            // Clicking the file path opens the document's folder (OnFilePathItemClick starts the Hint).
            filePathItem.Hint = Path.IsPathRooted(statusText) ? Path.GetDirectoryName(statusText) : string.Empty;
        }

        #endregion

        #region backstage

        private void OnBackstageShown(object sender, EventArgs e)
        {
            ConfigureBackstageTabs();
        }

        private void OnBackstageTabSelected(object sender, BackstageViewItemEventArgs e)
        {
            ConfigureBackstageTabs();
        }

        /// <summary>
        /// Runs both when the backstage opens and when a tab is selected, so the visible tab's
        /// content is notified every time it comes into view. The first child of the tab's content
        /// control must exist, because the indexer throws on an empty collection. Content that does
        /// not implement ITabNavigator is ignored.
        /// </summary>
        private void ConfigureBackstageTabs()
        {
            var backStageViewTabActive = backstageControl.SelectedTab;
            if (backStageViewTabActive == null)
                return;

            var content = backStageViewTabActive.ContentControl.Controls[0];
            var navigator = content as ITabNavigator;
            if (navigator == null)
                return;

            navigator.EnterTab();
        }

        #endregion

        #region document template

        /// <summary>
        /// Provides values for document variables during field calculation. Before initialization
        /// the event passes through with Handled as received.
        /// </summary>
        private void OnCalculateVariable(object sender, CalculateDocumentVariableEventArgs e)
        {
            if (!IsInitialized())
                return;

            var val = formattedValueCache.GetFormattedValue(e.VariableName);
            // A null value means the value cache has no such variable; Handled is set to false so the
            // editor applies its own handling.
            if (val == null)
            {
                e.Handled = false;
                return;
            }

            e.Value = val;
            e.Handled = true;
        }

        private void OnEmptyDocumentCreated(object sender, EventArgs e)
        {
            UpdateItemVisibility();
        }

        /// <summary>
        /// Visibility is refreshed whether the dialog was confirmed or cancelled, because
        /// UpdateVariables may have changed the definitions.
        /// </summary>
        private void OnEditVariableSchemasClick(object sender, ItemClickEventArgs e)
        {
            if (GlobalServices.IsMailMergeRunning())
                return;

            EditVariableSchemas();
            UpdateItemVisibility();
        }

        /// <summary>
        /// Any exception from the mapping dialog is shown in an error box instead of propagating
        /// out of the command.
        /// </summary>
        private void ShowVariableMappings()
        {
            try
            {
                ShowVariableMappingsDialog(GlobalServices.GetMailMergeController(), documentEditor);
            }
            catch (Exception ex)
            {
                UI.UIHelper.ShowErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Returns for protected documents. UpdateVariables runs first so the count reflects the
        /// document's current content, and no dialog opens when there are no definitions. The
        /// dialog edits a copy: OK copies it back and recalculates the fields, and Cancel discards
        /// it.
        /// </summary>
        private void EditVariableSchemas()
        {
            if (IsDocumentProtected(GetRichEditDocument(documentEditor)))
                return;

            GlobalServices.GetMainRibbon().documentEditor.UpdateVariables();

            if (GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument().VariableDefinitions.Count == 0)
                return;

            var variableDefinitions = new VariableDefinitionCollection(GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument().VariableDefinitions);
            using (var dlg = new EditVariableSchemasXtraForm(variableDefinitions))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument().VariableDefinitions.CopyFrom(variableDefinitions);
                    UpdateFields();
                }
            }
        }

        /// <summary>
        /// Follows the same copy-edit-commit pattern as EditVariableSchemas, but the dialog edits
        /// the values and the definitions together. The dialog requires at least one definition,
        /// even though it edits values.
        /// </summary>
        private void EditVariableValues()
        {
            if (IsDocumentProtected(GetRichEditDocument(documentEditor)))
                return;

            GlobalServices.GetMainRibbon().documentEditor.UpdateVariables();

            if (GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument().VariableDefinitions.Count == 0)
                return;

            var variableValues = new VariableValueCollection(GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument().VariableValues);
            var variableDefinitions = new VariableDefinitionCollection(GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument().VariableDefinitions);
            using (var dlg = new EditVariableValuesXtraForm(variableValues, variableDefinitions))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Values are written back before definitions, and UpdateFields runs only after
                    // both are in place, so the fields recalculate against a consistent pair.
                    GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument().VariableValues.CopyFrom(variableValues);
                    GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument().VariableDefinitions.CopyFrom(variableDefinitions);
                    UpdateFields();
                }
            }
        }

        #endregion
    }
}
