/*
 * Main application window that hosts the rich-text editor inside a ribbon with a backstage file
 * menu, and connects it to global services for spell checking, file watching and mail merge. The
 * constructor registers the window and these services with GlobalServices. OnLoad does the rest
 * outside the designer: it builds the page-info and layout helpers, subscribes every editor,
 * ribbon and service event, and opens the startup document. A thread-pool task then checks the
 * license, may show the activation dialog on the UI thread at most once per day, and starts the
 * update check. On close, unsaved changes can cancel it; otherwise placement, layout, spell
 * settings and options are saved.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using Polenter.Cytenia.RichEdit.SpellChecking;
using Polenter.Cytenia.Core;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Options.System;
using Polenter.Cytenia.Options.MailMerge;
using Polenter.Cytenia.UI.MailMerge;
using Polenter.Cytenia.MailMerge;
using Polenter.Cytenia.UI.Licensing;
using Polenter.Cytenia.Starting;
using Polenter.Cytenia.UI.Core;
using Polenter.Cytenia.Data;
using App.Cryptography;
using App.Licensing;
using HelperUtilities;
using Licensing3;
using MailMergeProgress;
using MailMergeSupport;
using DocumentValues;
using UpdateCheck;
using ServiceLocation;
using FileWatching;

namespace Polenter.Cytenia
{
    /// <summary>
    /// Hauptfenster mit den Ribbons
    /// </summary>
    public partial class CyteniaMainRibbonForm : RibbonForm
    {
        #region Konstruktoren

        /// <summary>
        /// Initialisiert die Instanz
        /// </summary>
        public CyteniaMainRibbonForm(StartingArgument startingArgument)
        {
            // Runs before any controls exist, so whatever it prepares is available to
            // InitializeComponent and to the handlers wired later.
            PrepareApplication();
            this.updateChecker = new UpdateChecker();
            this.formattedValueCache = new FormattedValueCache();
            // The window is registered globally before its controls are built, so code reached
            // through GlobalServices.GetMainRibbon (for example the data source dialog handler
            // below) finds this instance.
            GlobalServices.SetMainRibbon(this);
            this.startingArgument = startingArgument;
            // Both services are cleared first and only set again in InitializeSpellChecker, after
            // InitializeComponent has created the spellChecker and fileWatcher components they
            // wrap.
            GlobalServices.SetFileWatcher(null);
            GlobalServices.SetSpellChecker(null);

            #region Designer-Code

            InitializeComponent();

            #endregion

            // These two calls run after InitializeComponent because they act on designer-created
            // controls.
            OnDocumentReady();
            OnDocumentClosed();
            // Must precede OnLoad: SubscribeEvents attaches to GlobalServices.GetFileWatcher(),
            // which is only non-null once this has run.
            InitializeSpellChecker();
            // The home page and the first backstage tab are selected only after InitializeComponent has
            // created them.
            this.ribbonControl.SelectedPage = this.homePage;
            this.backstageControl.SelectedTabIndex = 0;
            // Placement is restored here; SaveWindowPlacement in OnClosing writes it back.
            RestoreWindowPlacement();
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Der Index des zuletzt ausgewählten Dateimenue-Tabs
        /// </summary>
        public int SelectedFileMenuTabIndex
        {
            get
            {
                // Returns -1 while the backstage view is hidden, so callers can tell "no tab
                // shown" from a real index such as 0.
                if (!this.backstageControl.Visible)
                    return -1;
                return this.backstageControl.SelectedTabIndex;
            }
        }

        /// <summary>
        /// Liefert die <see cref="CustomRichEditControl"/> Haupt-Dokumentenansicht
        /// </summary>
        public CustomRichEditControl RichEditControl
        {
            get { return this.documentEditor; }
        }

        /// <summary>
        /// Gibt an ob das Hauptfenster bereits vollständig geladen wurde
        /// </summary>
        internal bool IsInitialized()
        {
            return this.isInitialized;
        }

        /// <summary>
        /// Setzt, ob das Hauptfenster bereits vollständig geladen wurde
        /// </summary>
        private void SetInitialized(bool value)
        {
            // Only OnLoad calls this, from its finally block, so the flag becomes true even when
            // loading throws.
            this.isInitialized = value;
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Initialisiert den Spellchecker für die <see cref="documentEditor"/> Instanz
        /// </summary>
        private void InitializeSpellChecker()
        {
            // Registers the rich-edit services on this form before the controller wrapping
            // spellChecker is created with the configured dictionary directory.
            RegisterRichEditServices(this);

            // neuer Hauptspellchecker
            GlobalServices.SetSpellChecker(new SpellCheckerController(this.spellChecker, this.Options.System.DictionaryDirectory));

            // The designer's fileWatcher is wrapped and published globally; Changed on this
            // wrapper is later routed to ScheduleReloadDialog.
            GlobalServices.SetFileWatcher(new LicensedFileWatcher(this.fileWatcher));
        }

        /// <summary>
        /// Zeigt den angegebenen Tab im Dateimenue an
        /// </summary>
        public void ShowFileMenuTab(int index)
        {
            this.backstageControl.SelectedTabIndex = index;
            // The tab is selected before the backstage content is shown, so it opens directly on
            // the requested page.
            this.Ribbon.ShowApplicationButtonContentControl();
        }

        /// <summary>
        /// Startet die Update-Prüfung im Hintergrund, sofern die Lizenz gültig ist
        /// </summary>
        private void StartAutomaticUpdateCheck()
        {
            // Callable from thread-pool threads: it only queues CheckForUpdates, passing true as
            // the state, and does nothing when the license is not usable.
            if (LicenseBase.GetInstance().IsUsable())
                ThreadPool.QueueUserWorkItem(new WaitCallback(CheckForUpdates), true);
        }
        #endregion
        #region Ereignisbehandlungsmethoden
        /// <summary>
        /// Erstellt benötigte Ressourcen, soll nichts im Konstruktor stehen
        /// da sonst der Visual-Studio-Designer versagt
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // In the designer nothing below runs, because it needs the license, options storage
            // and global services.
            if (this.DesignMode)
            {
                return;
            }
            try
            {
                // Everything below depends on documentEditor and the ribbon, which exist only
                // after InitializeComponent.
                CustomXtraRichEdit.CreateHeaderFooterEditControllers(this.documentEditor);
                InitializeTooltips();

                // Spellchecker-Optionen aus den gespeicherten Optionen übernehmen
                IOptionsSpellings spellingOptions = ((SpellChecker)this.documentEditor.SpellChecker).GetSpellCheckerOptions(this.documentEditor);
                // Saved spelling options are pushed into the editor's spell checker here; OnClosed
                // copies them back before saving, so settings changed during the session persist.
                this.Options.SpellChecker.CopyTo(spellingOptions);

                // pageInfoProvider must be created before SubscribeEvents, which attaches to its
                // Changed event.
                this.pageInfoProvider = new PageInfoProvider(this.documentEditor, GlobalServices.GetUiClock());
                this.ribbonLayoutController = new RibbonLayoutController(this.ribbonControl);
                // The layout saved by StoreLayoutToFile in OnClosing is reapplied here.
                this.ribbonLayoutController.RestoreLayoutFromFile();

                SubscribeEvents();
                this.backstageControl.SelectedTabIndex = 0;
                OpenStartupDocument();
                UpdateWindowTitle();
                UpdateItemVisibility();
                UpdateStatusTooltip();

                // The license check runs on the thread pool because CheckLicenseStatus first
                // sleeps three seconds, which would otherwise freeze the window while it appears.
                ThreadPool.QueueUserWorkItem(new WaitCallback(CheckLicenseStatus));
                if (LicenseBase.GetInstance().IsUsable())
                    ThreadPool.QueueUserWorkItem(new WaitCallback(CheckForUpdates), true);
            }
            finally
            {
                // The finally block always clears the wait cursor and marks the window
                // initialized, even if a step above throws; the exception still propagates.
                Application.UseWaitCursor = false;
                SetInitialized(true);
            }
        }

        /// <summary>
        /// Noch nicht gespeicherte Dokumente abfragen
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // If the user cancels the save prompt, the close is cancelled and the method returns
            // before placement and ribbon layout are saved and before base.OnClosing runs.
            if (!this.documentEditor.SaveCurrentDocumentAndContinue())
            {
                e.Cancel = true;
                return;
            }

            SaveWindowPlacement();
            this.ribbonLayoutController.StoreLayoutToFile();

            base.OnClosing(e);
        }

        /// <summary>
        /// Übernimmt die Spellchecker-Optionen und speichert die Optionen
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            // The editor's current spelling options are written back into Options, so the
            // following Save persists changes made during the session.
            this.Options.SpellChecker.CopyFrom(((SpellChecker)this.documentEditor.SpellChecker).GetSpellCheckerOptions(this.documentEditor));

            this.Options.Save();
            ReleaseUiClock();

            base.OnClosed(e);
        }

        /// <summary>
        /// Hintergrund-Task beim Anzeigen des Hauptfensters: prüft den Lizenzstatus
        /// </summary>
        private void CheckLicenseStatus(object state)
        {
            // Executes on a thread-pool thread; the three-second delay gives the window time to
            // finish appearing before any activation prompt.
            Thread.Sleep(3000);

            // An activated license skips all prompting and goes straight to the update check.
            if (LicenseBase.GetInstance().IsActivated())
            {
                StartAutomaticUpdateCheck();
                return;
            }

            // A pending reset request is consumed once: the flag is cleared and saved, so it does
            // not carry over to the next start.
            if (this.Options.System.ResetActivationPrompt)
            {
                this.Options.System.ResetActivationPrompt = false;
                this.Options.System.Save();
            }

            // Aktivierung höchstens einmal am Tag abfragen
            DateTime lastActivationPrompt = this.Options.System.LastTimeActivationDialogShown;
            // Only the date parts are compared: if the dialog was already shown on today's
            // calendar day and the license has not expired, the prompt is skipped; on a later day,
            // or once expired, it is shown again.
            if (lastActivationPrompt.Date == GlobalServices.GetLocalTimeToSecond().Date && !LicenseBase.GetInstance().IsExpired())
            {
                StartAutomaticUpdateCheck();
                return;
            }

            // The dialog is created on the UI thread through BeginInvoke, since this method runs
            // on a worker thread and must not touch the form directly.
            this.BeginInvoke(new MethodInvoker(this.ShowActivationForm));
        }

        /// <summary>
        /// Zeigt den Aktivierungsdialog an
        /// </summary>
        private void ShowActivationForm()
        {
            // The license is checked again because it may have been activated between queuing this
            // call and its execution.
            if (LicenseBase.GetInstance().IsActivated())
            {
                StartAutomaticUpdateCheck();
                return;
            }

            // Only the date is stored, matching the date-only comparison in CheckLicenseStatus.
            this.Options.System.LastTimeActivationDialogShown = DateTime.Now.Date;
            this.Options.System.Save();

            ActivationXtraForm activationForm = new ActivationXtraForm();
            try
            {
                // Any result other than OK closes the main window, so the application cannot be
                // used without completing or confirming activation.
                if (activationForm.ShowDialog() != DialogResult.OK)
                {
                    base.Close();
                    return;
                }
            }
            finally
            {
                // The dialog is disposed in finally, including on the path that closes the main
                // window.
                if (activationForm != null)
                    activationForm.Dispose();
            }

            // After the dialog closes with OK, a usable license starts the update check; otherwise
            // a license notice is shown over this window.
            if (LicenseBase.GetInstance().IsUsable())
                StartAutomaticUpdateCheck();
            else
                ShowLicenseNotice(this);
        }

        /// <summary>
        /// Setzt den Tooltip mit den Produktinformationen im Backstage-View-File-Menue
        /// </summary>
        private void InitializeTooltips()
        {
            // Any previous tooltip is cleared and detached first, so repeated calls replace rather
            // than accumulate content, and an empty registered user leaves the item without a
            // tooltip.
            if (this.downloadUpdateItem.SuperTip != null)
            {
                this.downloadUpdateItem.SuperTip.Items.Clear();
                this.downloadUpdateItem.SuperTip = null;
            }

            if (string.IsNullOrEmpty(GlobalServices.GetOptionsStorage().System.RegisteredUser))
                return;

            SuperToolTipSetupArgs setupArgs = new SuperToolTipSetupArgs();
            setupArgs.Title.Text = Application.ProductName;

            StringBuilder stringBuilder = new StringBuilder();
            // Both content lines are built from resource format strings; the first receives
            // product version and company name, the second the Windows user name and the
            // registered user.
            stringBuilder.AppendLine(string.Format(ResourceDecryptor.GetString(5308), Application.ProductVersion, Application.CompanyName));
            stringBuilder.AppendLine(string.Format(ResourceDecryptor.GetString(5312), Environment.UserName, GlobalServices.GetOptionsStorage().System.RegisteredUser));
            setupArgs.Contents.Text = stringBuilder.ToString();

            SuperToolTip superToolTip = new SuperToolTip();
            superToolTip.Setup(setupArgs);

            this.downloadUpdateItem.SuperTip = superToolTip;
        }

        /// <summary>
        /// Alle Ereignisse belegen. Im Konstruktor nicht mehr möglich 
        /// wegen VisualStudio-Designer
        /// </summary>
        private void SubscribeEvents()
        {
            // Runs from OnLoad rather than the constructor; every handler here needs
            // pageInfoProvider, the file watcher and the mail merge controller to exist.
            this.documentEditor.CalculateDocumentVariable += new CalculateDocumentVariableEventHandler(this.OnCalculateVariable);
            this.documentEditor.EmptyDocumentCreated += new EventHandler(this.OnEmptyDocumentCreated);
            this.documentEditor.StartHeaderFooterEditing += new HeaderFooterEditingEventHandler(this.OnHeaderEditingStarted);
            this.documentEditor.SelectionChanged += new EventHandler(this.RefreshContextTabs);
            this.documentEditor.FinishHeaderFooterEditing += new HeaderFooterEditingEventHandler(this.OnHeaderEditingFinished);
            this.documentEditor.ModifiedChanged += new EventHandler(this.UpdateDocumentStatus);
            this.documentEditor.ContentChanged += new EventHandler(this.OnDocumentChanged);
            this.documentEditor.DocumentLoaded += new EventHandler(this.OnDocumentLoaded);
            this.documentEditor.DictionariesChanged += new EventHandler(this.OnDictionariesChanged);
            this.documentEditor.DocumentSaved += new EventHandler(this.UpdateDocumentStatus);

            this.insertVariableItem.ItemClick += this.InsertVariable;
            this.editVariableSchemasItem.ItemClick += this.OnEditVariableSchemasClick;
            this.editVariableValuesItem.ItemClick += this.OnEditVariableValuesClick;
            this.dictionariesItem.ItemClick += this.OnDictionariesItemClick;
            this.dictionaryCountItem.ItemClick += this.OnDictionaryCountItemClick;
            this.updateFieldsItem.ItemClick += this.OnUpdateFieldsItemClick;
            this.checkForUpdatesItem.ItemClick += this.OnCheckForUpdatesClick;
            this.downloadUpdateItem.ItemClick += this.OpenProductUpdatePage;
            this.helpPageItem.ItemClick += this.OpenHelpPage;
            this.resourceLinkButton.ItemClick += this.OpenResourceLink;
            this.supportMailItem.ItemClick += this.OnSupportMailItemClick;
            this.buyItem.ItemClick += this.OnBuyItemClick;
            this.activateItem.ItemClick += this.OnActivateItemClick;
            this.aboutButton.ItemClick += this.ShowAboutBox;
            this.printButton.ItemClick += this.OnPrintButtonClick;
            this.exitButton.ItemClick += this.OnBackstageExitClick;
            this.mailMergeDataSourceItem.ItemClick += this.OnMailMergeDataSourceClick;
            this.variableMappingsItem.ItemClick += this.OnVariableMappingsItemClick;
            this.startMailMergeItem.ItemClick += this.OnStartMailMergeItemClick;
            this.filePathItem.ItemClick += this.OnFilePathItemClick;

            this.backstageControl.SelectedTabChanged += this.OnBackstageTabSelected;
            this.Ribbon.ApplicationButtonClick += new EventHandler(this.OnBackstageShown);
            // UpdateCompleted may be raised off the UI thread, so the handler is marshalled to
            // this form's thread before CheckForUpdates runs.
            this.updateChecker.UpdateCompleted += (sender, e) => UI.UIHelper.InvokeInUIThread<object, EventArgs>(this, this.CheckForUpdates, sender, e);
            GlobalServices.GetFileWatcher().Changed += new EventHandler(this.ScheduleReloadDialog);

            GlobalServices.GetMailMergeController().MergeCompleted += new RunWorkerCompletedEventHandler(this.OnMailMergeCompleted);
            GlobalServices.GetMailMergeController().MergeProgressChanged += new EventHandler<MailProgressArgs>(this.OnMailMergeProgress);

            this.pageInfoProvider.Changed += new EventHandler(this.OnPageInfoChanged);
            // Idle fires whenever the message queue becomes empty, so UpdateItemVisibility runs
            // very often and keeps ribbon item states current.
            Application.Idle += new EventHandler(this.OnApplicationIdle);
        }

        /// <summary>
        /// EventHandler - Statusinfo anklicken
        /// </summary>
        private void OnFilePathItemClick(object sender, ItemClickEventArgs e)
        {
            // The file path is kept in the item's Hint, and Process.Start hands it to the shell,
            // which opens it with the associated program.
            Process.Start(this.filePathItem.Hint);
        }

        /// <summary>
        /// EventHandler - UpdatePageInfo
        /// </summary>
        private void OnPageInfoChanged(object sender, EventArgs e)
        {
            UpdatePageInfoStatus();
        }

        /// <summary>
        /// Aktualisiert die Anzeige der Seiten- und Wortanzahl
        /// </summary>
        private void UpdatePageInfoStatus()
        {
            // PageIndex is zero-based, so one is added for display; with PageIndex 0 and PageCount
            // 3 the arguments are the caption, 1 and 3.
            this.pageCountStatic.Caption = string.Format(ResourceDecryptor.GetString(5316), GetPageCaption(), this.pageInfoProvider.PageIndex + 1, this.pageInfoProvider.PageCount);
            this.wordCountStatic.Caption = string.Format(ResourceDecryptor.GetString(5320), GetWordCaption(), this.pageInfoProvider.WordCount);
        }

        /// <summary>
        /// EventHandler - Ribbon-Elemente aktualisieren
        /// </summary>
        private void OnApplicationIdle(object sender, EventArgs e)
        {
            UpdateItemVisibility();
        }

        /// <summary>
        /// EventHandler - Fortschritt des Seriendrucks
        /// </summary>
        private void OnMailMergeProgress(object sender, MailProgressArgs e)
        {
            // GetMailMergeForm is called on every progress event, so the same progress form keeps
            // being updated.
            MailMergeProgressXtraForm progressForm = GetMailMergeForm();
            progressForm.UpdateProgress(e.GetCreatingProgress());
        }

        /// <summary>
        /// EventHandler - Seriendruck abgeschlossen
        /// </summary>
        private void OnMailMergeCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The progress form is closed first so that any error dialog below is not covered by
            // it.
            CloseMailMergeForm();

            // A MailMergeException gets its own detail viewer; any other error falls through to a
            // generic message box.
            MailMergeException mailMergeException = e.Error as MailMergeException;
            if (mailMergeException != null)
            {
                using (MailMergeExceptionViewerXtraForm exceptionForm = new MailMergeExceptionViewerXtraForm(mailMergeException))
                {
                    exceptionForm.ShowDialog();
                }
                return;
            }

            if (e.Error != null)
            {
                UI.UIHelper.ShowErrorMessageBox(e.Error);
                return;
            }

            // The error and cancel checks must precede reading e.Result, because
            // RunWorkerCompletedEventArgs.Result throws when the operation failed or was
            // cancelled.
            if (e.Cancelled)
                return;

            MailMergeOptions2 mailMergeOptions = (MailMergeOptions2)e.Result;
            // With one file per record the resulting document is opened through the shell; any
            // other mode loads it into this editor, saving the current document first.
            if (mailMergeOptions.MergeMode == MailMergeMode.EachRecordInNewFile)
                Process.Start(mailMergeOptions.DocumentName);
            else
                this.documentEditor.LoadDocumentSavingOldOne(mailMergeOptions.DocumentName);
        }

        /// <summary>
        /// EventHandler - Seriendruck starten
        /// </summary>
        private void OnStartMailMergeItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Failures while starting the merge are shown in a message box; failures during
                // the run arrive later in OnMailMergeCompleted.
                GlobalServices.GetMailMergeController().StartMailMerge(this.documentEditor);
            }
            catch (Exception ex)
            {
                UI.UIHelper.ShowErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// EventHandler - Vorlage anwenden
        /// </summary>
        private void OnVariableMappingsItemClick(object sender, ItemClickEventArgs e)
        {
            ShowVariableMappings();
        }

        /// <summary>
        /// Dialog zur Auswahl der Seriendruck-Datenquelle zeigen
        /// </summary>
        private void OnMailMergeDataSourceClick(object sender, ItemClickEventArgs e)
        {
            using (
                MailMergeDataSourceSelectorXtraForm mailMergeForm =
                    new MailMergeDataSourceSelectorXtraForm(GlobalServices.GetMainRibbon().documentEditor.GetOrCreateDocument().MailMergeContext))
            {
                // On OK the document is flagged as modified, so the chosen data source is included
                // in the next save and the close prompt asks about it.
                if (mailMergeForm.ShowDialog() == DialogResult.OK)
                {
                    this.documentEditor.Modified = true;
                    UpdateItemVisibility();
                }
            }
        }

        /// <summary>
        /// EventHandler - Backstage-Eintrag angeklickt
        /// </summary>
        private void OnPrintButtonClick(object sender, BackstageViewItemEventArgs e)
        {
            // Only moves focus back to the editor; the backstage print page itself is not handled
            // here.
            this.documentEditor.Focus();
        }

        /// <summary>
        /// EventHandler - Beenden
        /// </summary>
        private void OnBackstageExitClick(object sender, BackstageViewItemEventArgs e)
        {
            // Goes through the normal close path, so OnClosing can still cancel on unsaved
            // changes.
            this.Close();
        }

        /// <summary>
        /// EventHandler - Kaufen
        /// </summary>
        private void OnBuyItemClick(object sender, ItemClickEventArgs e)
        {
            // Runs AppHelpers.EnsureResellerDefaults; no other steps run in this handler.
            AppHelpers.EnsureResellerDefaults();
        }

        /// <summary>
        /// EventHandler - Statustooltip aktualisieren
        /// </summary>
        private void OnDictionariesChanged(object sender, EventArgs e)
        {
            // The dictionary status tooltip is rebuilt whenever the editor reports a change to its
            // dictionaries.
            UpdateStatusTooltip();
        }

        /// <summary>
        /// EventHandler - Wörterbuchliste anzeigen
        /// </summary>
        private void OnDictionaryCountItemClick(object sender, ItemClickEventArgs e)
        {
            // Clicking the dictionary count in the status bar opens the dictionary list.
            ShowDictionaryList();
        }
        #endregion
    }
}
