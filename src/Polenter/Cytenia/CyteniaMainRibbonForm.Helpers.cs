/*
 * Static helpers for the main ribbon form that each forward one call or property read to a program
 * or library object. Arguments arrive typed as object and are cast to the type the helper expects,
 * so passing any other object throws InvalidCastException. The helpers fall into a few groups:
 * localized texts and message boxes, licence activation, update checking, header and footer field
 * editing in the rich text editor, ribbon state, and startup. Update results flow from the
 * UpdateChecker's response into SystemOptions, are read back from there, and are then compared by
 * IsNewerVersion. Header and footer edits need an ordered pair of calls on the same section:
 * Begin, then field work on the returned sub-document, then End with that sub-document.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Connectivity;
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DocumentValues;
using HelperUtilities;
using Licensing3;
using MailMergeSupport;
using Navigation;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Options.Document;
using Polenter.Cytenia.Options.System;
using Polenter.Cytenia.Options.UI;
using Polenter.Cytenia.Starting;
using Polenter.Cytenia.UI;
using Polenter.Cytenia.UI.Core;
using Polenter.Cytenia.UI.SpellChecking;
using Polenter.Cytenia.UI.Variables;
using Polenter.Cytenia.UI.FileMenu;
using Polenter.Cytenia.Updating;
using ServiceLocation;
using UpdateCheck;

namespace Polenter.Cytenia
{
    public partial class CyteniaMainRibbonForm : RibbonForm
    {
        /// <summary>
        /// NoInlining stops the JIT from merging these helpers into their callers, so each one
        /// stays a separate frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText(object format, object argument)
        {
            // Only one argument fills the format, so the format may use {0} and nothing higher.
            // For example, "Version {0}" with "2.1" gives "Version 2.1", and a {1} in the format
            // throws FormatException.
            return string.Format((string)format, argument);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void StartProcess(object fileName)
        {
            AppHelpers.StartProcessQuietly((string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFullVersionActivatedText()
        {
            // Localized sentence returned as object; callers cast it back to string before showing
            // it.
            return Sentences.FullVersionIsAlreadyActivated;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetReactivateQuestion()
        {
            return Questions.ReactivateProductWithAnotherActivationKey;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowDevExpressMessage(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The skinned DevExpress box, used where it should match the ribbon's look;
            // ShowWindowsMessageBox below is the plain Windows counterpart. Both return the button
            // the user pressed.
            return XtraMessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool BrowseLicenseFile(object license)
        {
            // The licence object does the browsing; its bool result is passed through unchanged.
            return ((LicenseBase)license).BrowseLicenseFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ComposeSupportMail()
        {
            AppHelpers.ComposeSupportMail();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUpdateError(object checker)
        {
            return ((UpdateChecker)checker).Error;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetExceptionMessage(object exception)
        {
            return ((Exception)exception).Message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNewVersionAvailableText()
        {
            return Sentences.NewProductVersionIsAvailable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendNewLine(object builder)
        {
            // AppendLine returns the same builder, so callers can chain further appends on the
            // result.
            return ((StringBuilder)builder).AppendLine();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartUpdateQuestion()
        {
            return Questions.StartUpdate;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClickBarItem(object item)
        {
            ((BarItem)item).PerformClick();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetYouAreUsingText()
        {
            return Sentences.YouAreUsing0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBarItemEnabled(object item, bool enabled)
        {
            ((BarItem)item).Enabled = enabled;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetToolTipItems(object toolTip)
        {
            // The item list of a SuperToolTip; AddToolTipText below appends a text line to it and
            // returns the created item.
            return ((SuperToolTip)toolTip).Items;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDictionaryCountCaption()
        {
            return Captions.DictionaryCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetClickToShowDictionariesText()
        {
            return Sentences.ClickToShowDictionaries;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddToolTipText(object items, object text)
        {
            return ((ToolTipItemCollection)items).Add((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUpdateResponse(object checker)
        {
            return ((UpdateChecker)checker).Response;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUpdateResponseVersion(object response)
        {
            // The version reported by the update server; SetUpdateProductVersion stores it in
            // SystemOptions, where GetUpdateProductVersion and IsNewerVersion use it later.
            return ((UpdateResponse)response).Version;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUpdateProductVersion(object options, object version)
        {
            ((SystemOptions)options).UpdateProductVersion = (string)version;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUpdateResponseUrl(object response)
        {
            // Stored alongside the version through SetUpdateProductUrl, so the download address
            // stays available after the check finishes.
            return ((UpdateResponse)response).UpdateUrl;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetUpdateProductUrl(object options, object url)
        {
            ((SystemOptions)options).UpdateProductUrl = (string)url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRichEditDocument(object control)
        {
            return ((RichEditControl)control).Document;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDocumentSections(object document)
        {
            return ((Document)document).Sections;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BeginHeaderUpdate(object section)
        {
            // Returns the header as an editable sub-document. It must be handed back to
            // EndHeaderUpdate on the same section, or the header edits are not finished.
            return ((Section)section).BeginUpdateHeader();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSubDocumentFields(object subDocument)
        {
            // Works for any sub-document, including the header or footer returned by the Begin
            // calls.
            return ((SubDocument)subDocument).Fields;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndHeaderUpdate(object section, object header)
        {
            ((Section)section).EndUpdateHeader((SubDocument)header);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BeginFooterUpdate(object section)
        {
            // Footer counterpart of BeginHeaderUpdate, paired with EndFooterUpdate.
            return ((Section)section).BeginUpdateFooter();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetApplicationCaption(object ribbon, object caption)
        {
            ((RibbonControl)ribbon).ApplicationCaption = (string)caption;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EndsWithText(object text, object value, StringComparison comparison)
        {
            // The caller picks the comparison. For example, with OrdinalIgnoreCase, "Report.DOCX"
            // ends with ".docx"; with Ordinal it does not.
            return ((string)text).EndsWith((string)value, comparison);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ShowVariableMappingsDialog(object runner, object control)
        {
            // The mail merge controller shows the mapping dialog for the given editor; its bool
            // result is returned as is.
            return ((MailMergeController)runner).ShowVariableMappingsDialog((CustomRichEditControl)control);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsDocumentProtected(object document)
        {
            return ((Document)document).IsDocumentProtected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PopulateValueCache(object cache, object document)
        {
            ((FormattedValueCache)cache).Populate((CyteniaDocument)document);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSelectionInHeaderOrFooterState(object control)
        {
            // True for a selection in either a header or a footer; IsSelectionInHeaderState
            // narrows this to headers only.
            return ((RichEditControl)control).IsSelectionInHeaderOrFooter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCaretPosition(object document)
        {
            return ((Document)document).CaretPosition;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddField(object fields, object position, object code)
        {
            // Inserts a field with the given code text at the position and returns the new field;
            // its result shows only after the fields are updated.
            return ((FieldCollection)fields).Add((DocumentPosition)position, (string)code);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsSelectionInHeaderState(object control)
        {
            return ((RichEditControl)control).IsSelectionInHeader;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetPositionOffset(object position)
        {
            // Converts a position to a character offset. CreateDocumentPosition turns an offset
            // back into a position, and an offset is only meaningful in the sub-document it came
            // from.
            return ((DocumentPosition)position).ToInt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateDocumentPosition(object subDocument, int offset)
        {
            return ((SubDocument)subDocument).CreatePosition(offset);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndFooterUpdate(object section, object footer)
        {
            ((Section)section).EndUpdateFooter((SubDocument)footer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateAllFields(object fields)
        {
            ((FieldCollection)fields).Update();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object BuildMailMergeData(object context)
        {
            return MailMergeWorkflow.CreateDataSource((MailMergeContext)context);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object collection)
        {
            // Accepts any non-generic ICollection; an object that does not implement it throws on
            // the cast.
            return ((ICollection)collection).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExecuteCommand(object command)
        {
            ((Command)command).Execute();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetPageCategoryVisible(object category, bool visible)
        {
            ((RibbonPageCategory)category).Visible = visible;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasTableSelection(object control)
        {
            // Unlike its neighbours, this is a method call on the editor, not a property read.
            return ((RichEditControl)control).IsSelectionInTable();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool HasFloatingObjectSelected(object control)
        {
            // Used together with HasTableSelection to decide which contextual ribbon categories to
            // show through SetPageCategoryVisible.
            return ((RichEditControl)control).IsFloatingObjectSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void HideApplicationButtonContent(object ribbon)
        {
            ((RibbonControl)ribbon).HideApplicationButtonContentControl();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FocusControl(object control)
        {
            // Focus returns false when the control cannot take focus, for instance while it is
            // hidden or disabled.
            return ((Control)control).Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ReleaseGlobalUiClock()
        {
            GlobalServices.ReleaseUiClock();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetStartupOpenFile(object argument)
        {
            // The file named at startup, which may be null; IsExistingFile is the check to run
            // before loading it.
            return ((StartingArgument)argument).OpenFile;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsExistingFile(object fileName)
        {
            return AppHelpers.IsExistingFile((string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeNewDocument(object control)
        {
            ((NewDocumentXtraUserControl)control).CreateNewDocument();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckActivationKey(object license, object key)
        {
            // Returns whether the licence accepted the key.
            return ((LicenseBase)license).ActivateLicense((string)key);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool OpenTemplateDocument(object control, object fileName)
        {
            // Starts a new document from the template file and returns the editor's success flag.
            return ((CustomRichEditControl)control).CreateDocumentFromTemplate((string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool LoadDocumentSavingOldOne(object control, object fileName)
        {
            // The editor loads the file, saving the current document first, and reports success as
            // a bool.
            return ((CustomRichEditControl)control).LoadDocumentSavingOldOne((string)fileName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultLog()
        {
            return Log.Default;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LogError(object log, object exception)
        {
            ((Log)log).WriteError((Exception)exception);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ShowWindowsMessageBox(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show((string)text, (string)caption, buttons, icon);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ResolveType(RuntimeTypeHandle handle)
        {
            // Turns a runtime type handle, such as the one typeof produces, back into a Type for
            // ValidateLicenseType.
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateLicenseType(Type type)
        {
            // LicenseManager.Validate throws LicenseException when no valid licence can be granted
            // for the type.
            System.ComponentModel.LicenseManager.Validate(type);
        }

        /// <summary>
        /// The options of this program, shared with every other part through GlobalServices.
        /// </summary>
        private OptionsStorage Options
        {
            // Fetched from GlobalServices on every read rather than cached in the form;
            // GetOptionsStorage returns the same storage for static callers.
            get { return GlobalServices.GetOptionsStorage(); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PrepareApplication()
        {
            // The splash screen closes when the main window is built; OnLoad clears the wait
            // cursor again.
            DevExpress.XtraSplashScreen.SplashScreenManager.CloseForm();
            // UseWaitCursor shows the wait cursor over all open forms of the application.
            Application.UseWaitCursor = true;
        }

        /// <summary>
        /// Installs the program's own commands (save, print, spell check ...) in the editor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RegisterRichEditServices(object form)
        {
            ((CyteniaMainRibbonForm)form).documentEditor.RegisterRichEditServices();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CheckSpelling(object control, bool showDialog)
        {
            ((DevExpress.XtraSpellChecker.SpellChecker)((CustomRichEditControl)control).SpellChecker).Check((Control)control);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetOptionsStorage()
        {
            return GlobalServices.GetOptionsStorage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSystemOptions(object storage)
        {
            // The system section of the shared options, which holds the stored update version and
            // URL.
            return ((OptionsStorage)storage).System;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUpdateProductVersion(object options)
        {
            return ((SystemOptions)options).UpdateProductVersion;
        }

        /// <summary>
        /// True when the given version is later than the running one; no version known yet is
        /// not later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNewerVersion(object version)
        {
            Version available;
            // A null or unparsable version makes TryParse fail, and because of the short-circuit
            // the running version is not even read. Parts are compared as numbers, so "2.10" is
            // later than "2.9". If the running version is "2.2.5", then "2.3" gives true, while
            // "2.2.5" itself gives false.
            return Version.TryParse((string)version, out available) && available > new Version(AppHelpers.GetVersion());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetInstalledVersionText()
        {
            return Captions.CurrentVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAvailableVersionText()
        {
            return Captions.LatestVersion;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetProductName()
        {
            // Application.ProductName comes from the entry assembly's product attribute.
            return Application.ProductName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetPageCaption()
        {
            return Captions.Page;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetWordCaption()
        {
            return Captions.Words;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMailMergeDataSource(object document)
        {
            // Returns the document's mail merge context, the value that BuildMailMergeData passes
            // to MailMergeWorkflow.CreateDataSource.
            return ((CyteniaDocument)document).MailMergeContext;
        }

        /// <summary>
        /// The licence notice after an activation dialog that left no usable licence: the expiry
        /// notice once the trial is over, the trial notice before.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowLicenseNotice(object owner)
        {
            // Only expiry is tested here; any licence that has not expired gets the trial notice.
            if (LicenseBase.GetInstance().IsExpired())
                Notifications.LicenseNotifier.ShowExpiredNotice();
            else
                Notifications.LicenseNotifier.ShowTrialNotice();
        }
    }
}
