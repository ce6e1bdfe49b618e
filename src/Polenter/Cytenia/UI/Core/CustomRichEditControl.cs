using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CommandExecution;
using Connectivity;
using DevExpress.Office;
using DevExpress.Services;
using DevExpress.Office.Internal;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Internal;
using DevExpress.XtraRichEdit.Services;
using FileWatching;
using HelperUtilities;
using MailMerge;
using MailMergeSupport;
using Persistence;
using Polenter.Cytenia.Core;
using Polenter.Cytenia.DB;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.RichEdit.SpellChecking;
using Polenter.Cytenia.RichEditCommands;
using Polenter.Cytenia.Storage;
using Polenter.Cytenia.Tools;
using Polenter.Cytenia.UI;
using Polenter.Cytenia.UI.FileMenu.CreatingDocument;
using Polenter.Cytenia.Options.Document;
using Polenter.Cytenia.Data;
using Polenter.Cytenia;
using ServiceLocation;

namespace Polenter.Cytenia.UI.Core
{
    public partial class CustomRichEditControl : RichEditControl
    {
        #region Variables

        private CyteniaDocument _document;
        private CyteniaDocumentExporterOptions _cyteniaExporterOptions;
        private CyteniaDocumentImporterOptions _cyteniaImporterOptions;

        public event EventHandler DictionariesChanged;

        public event EventHandler DocumentSaved;
        #endregion

        #region Constructor

        public CustomRichEditControl()
            : base()
        {
            RegisterImporters();
            RegisterExporters();

            Options.DocumentSaveOptions.DefaultFormat = CyteniaDocumentStorage.DocumentFormat;
            Options.DocumentSaveOptions.DefaultFileName = Captions.NewDocument;
        }


        #endregion

        #region Document

        internal CyteniaDocumentImporterOptions GetImporterOptions()
        {
            // Created once from the importer's loading setup and reused, so the same options
            // object receives each loaded CyteniaDocument.
            if (_cyteniaImporterOptions == null)
            {
                var manager = GetService<IDocumentImportManagerService>();
                IImporter<DocumentFormat, bool> importer = manager.GetImporter(CyteniaDocumentStorage.DocumentFormat);
                _cyteniaImporterOptions = (CyteniaDocumentImporterOptions)importer.SetupLoading();
            }
            return _cyteniaImporterOptions;
        }

        internal CyteniaDocumentExporterOptions GetExporterOptions()
        {
            // Created once from the exporter's saving setup and reused; SaveDocument attaches the
            // current CyteniaDocument before each save.
            if (_cyteniaExporterOptions == null)
            {
                var manager = GetService<IDocumentExportManagerService>();
                IExporter<DocumentFormat, bool> cyteniaExporter = manager.GetExporter(CyteniaDocumentStorage.DocumentFormat);
                _cyteniaExporterOptions = (CyteniaDocumentExporterOptions)cyteniaExporter.SetupSaving();
            }
            return _cyteniaExporterOptions;
        }

        /// <summary>
        /// The CyteniaDocument which belongs to the current document.
        /// </summary>
        internal CyteniaDocument GetOrCreateDocument()
        {
            // Created lazily, so callers never get null even before any load or save.
            if (_document == null)
                _document = new CyteniaDocument();
            return _document;
        }

        private void SetCurrentDocument(CyteniaDocument value)
        {
            _document = value;
        }

        /// <summary>
        /// Gets a string-array with the texts of the currently used dictionaries e.g. "de-DE"
        /// </summary>
        internal string[] GetSpellCheckerDictionaries()
        {
            return GlobalServices.GetSpellChecker().GetSpellCheckerDictionaryIds();
        }

        /// <summary>
        /// Sets the currently used dictionaries e.g. "de-DE"
        /// </summary>
        internal void SetSpellCheckerDictionaries(string[] value)
        {
            GlobalServices.GetSpellChecker().SetSpellCheckerDictionaryIds(value);
            // Raised on every set, even when the ids are unchanged, including from
            // CreateNewDocument and loading.
            OnDictionariesChanged(EventArgs.Empty);
        }

        internal bool IsSaveDialogRequired()
        {
            var documentSaveOptions = Options.DocumentSaveOptions;
            // A dialog is needed for a document never saved or one whose format is unknown;
            // Undefined cannot be written back.
            return string.IsNullOrEmpty(documentSaveOptions.CurrentFileName) || documentSaveOptions.CurrentFormat == DocumentFormat.Undefined;
        }

        protected override void OnDocumentLoaded(object sender, EventArgs e)
        {
            base.OnDocumentLoaded(sender, e);
            // A document opened in a foreign format must not keep variables from the previous CYTENIA
            // document.
            if (Options.DocumentSaveOptions.CurrentFormat != CyteniaDocumentStorage.DocumentFormat)
            {
                GetOrCreateDocument().Clear();
            }
            GlobalServices.GetFileWatcher().StartWatching(Options.DocumentSaveOptions.CurrentFileName);
        }

        protected override bool HandleException(Exception e)
        {
            return base.HandleException(e);
        }

        public bool SaveCurrentDocumentAndContinue()
        {
            // An unmodified document always continues without a prompt.
            if (Modified)
            {
                DialogResult result = ShowSaveDocumentDialog();

                // No falls through to true, discarding the changes.
                switch (result)
                {
                    case DialogResult.Cancel:
                        {
                            return false;
                        }
                    case DialogResult.Yes:
                        {
                            // A failed or cancelled save also stops the caller, so unsaved content
                            // is not replaced.
                            if (!SaveDocument(false))
                                return false;
                            break;
                        }
                }
            }
            return true;
        }

        public bool SaveDocument(bool forceShowDialog, string description, string author)
        {
            // Header fields are set before saving so the exporter and the database record pick
            // them up.
            GetOrCreateDocument().Header.Description = description;
            GetOrCreateDocument().Header.Author = author;
            return SaveDocument(forceShowDialog);
        }

        /// <summary>
        ///  Saves the current control's content and records the document in the database.
        /// </summary>
        /// <param name="forceShowDialog">
        ///  True to show the save dialog even if there's a current file name.
        ///  False to save to the current file name.
        /// </param>
        public bool SaveDocument(bool forceShowDialog)
        {            
            var documentSaveOptions = Options.DocumentSaveOptions;
            // A never-saved document proposes the default name resolved to the storage path as the
            // starting point for the dialog.
            string currentFileName = string.IsNullOrEmpty(documentSaveOptions.CurrentFileName)
                ? ConnectivityChecker.ResolveStoragePath(documentSaveOptions.DefaultFileName)
                : documentSaveOptions.CurrentFileName;
            DocumentFormat documentFormat = documentSaveOptions.CurrentFormat != DocumentFormat.Undefined
                ? documentSaveOptions.CurrentFormat
                : CyteniaDocumentStorage.DocumentFormat;
            Tuple<string, DocumentFormat> fileNameAndFormat = new Tuple<string, DocumentFormat>(currentFileName, documentFormat);

            if (forceShowDialog || IsSaveDialogRequired())
            {
                fileNameAndFormat = ShowSaveFileDialog(fileNameAndFormat.Item1, fileNameAndFormat.Item2);
                if (fileNameAndFormat == null)
                    return false;
            }
            else if (ShouldCancelSaving(fileNameAndFormat.Item1))
            {
                return false;
            }

            GlobalServices.GetFileWatcher().StopWatching();
            GetOrCreateDocument().Header.LastModifiedUtc = GlobalServices.GetUtcTimeToSecond();
            // The exporter writes the CyteniaDocument held in these options, so it must be attached
            // before the file is written or the saved file carries stale header and variable data.
            GetExporterOptions().Document = GetOrCreateDocument();
            SaveDocument(fileNameAndFormat.Item1, fileNameAndFormat.Item2);
            // Runs after the file is written, so the database record takes its key from the
            // CurrentFileName the save just set; isSaving true stores the write time and the
            // current dictionaries.
            SaveToDatabase(true);

            // Cleared only after file and database are both written; an exception above leaves the
            // document marked modified.
            Modified = false;

            GlobalServices.GetFileWatcher().StartWatching(Options.DocumentSaveOptions.CurrentFileName);
            GlobalServices.GetTempSettings().LastStorageLocation = Path.GetDirectoryName(fileNameAndFormat.Item1);

            OnDocumentSaved(EventArgs.Empty);

            return true;
        }

        public bool LoadDocumentSavingOldOne()
        {
            if (!SaveCurrentDocumentAndContinue())
            {
                return false;
            }
            LoadDocumentFrom(Options.DocumentSaveOptions.CurrentFileName);
            return true;
        }

        public override void LoadDocument()
        {
            LoadDocumentFrom(Options.DocumentSaveOptions.CurrentFileName);
        }

        public bool LoadDocumentFromSavingOldOne(string filename)
        {
            if (!SaveCurrentDocumentAndContinue())
            {
                return false;
            }
            return LoadDocumentFrom(filename);
        }

        /// <summary>
        /// Lets the user choose a file, starting at the given file name, and loads it.
        /// </summary>
        public bool LoadDocumentFrom(string filename)
        {
            // The given name only seeds the dialog; a cancel returns false and loads nothing.
            filename = ShowOpenFileDialog(filename);
            if (filename == null)
            {
                return false;
            }
            LoadDocument(filename);
            return true;
        }

        public bool LoadDocumentSavingOldOne(string fileName)
        {
            if (!SaveCurrentDocumentAndContinue())
            {
                return false;
            }
            LoadDocument(fileName);
            return true;
        }

        public override void LoadDocument(string fileName)
        {
            DocumentFormat documentFormat = DocumentTools.GetDocumentFormatFromFileExtension(fileName);
            LoadDocument(fileName, documentFormat);
        }

        public bool LoadDocumentSavingOldOne(string fileName, DocumentFormat documentFormat)
        {
            if (!SaveCurrentDocumentAndContinue())
            {
                return false;
            }
            LoadDocument(fileName, documentFormat);
            return true;
        }

        public override void LoadDocument(string fileName, DocumentFormat documentFormat)
        {
            GlobalServices.GetFileWatcher().StopWatching();
            try
            {
                base.LoadDocument(fileName, documentFormat);
                GlobalServices.GetTempSettings().LastStorageLocation = Path.GetDirectoryName(fileName);
            }
            catch (Exception ex)
            {
                Log.Default.WriteError(ex);
                // Any load failure is logged and rethrown with the file name; the document still
                // open is watched again.
                GlobalServices.GetFileWatcher().StartWatching(Options.DocumentSaveOptions.CurrentFileName);
                throw new InvalidOperationException(string.Format(Sentences.File0IsInvalid, fileName), ex);
            }

            // A non-CYTENIA file has no variable definitions or header, so the previous CyteniaDocument is
            // cleared instead of carrying over into the new content.
            if (Options.DocumentSaveOptions.CurrentFormat != CyteniaDocumentStorage.DocumentFormat)
            {
                GetOrCreateDocument().Clear();
            }
            else
            {
                // For the CYTENIA format the importer options hold the CyteniaDocument read from the file;
                // it replaces the current one, so the database step below sees the loaded header
                // and variables.
                SetCurrentDocument(GetImporterOptions().Document);
            }
            MailMergeWorkflow.ResolveDataSourcePath(GetOrCreateDocument(), Options);
            // isSaving false applies the dictionaries stored for this file to the spell checker
            // instead of overwriting the stored ones.
            SaveToDatabase(false);
        }

        /// <summary>
        /// Creates a new SaveFileDialog which filters the file and gives the needed FileName and DocumentFormat
        /// </summary>
        private Tuple<string, DocumentFormat> ShowSaveFileDialog(string currentFileName, DocumentFormat documentFormat)
        {
            using (var saveDialog = new SaveFileDialog())
            {
                saveDialog.FileOk += OnSaveFileDialogFileOk;
                var directoryAndFileName = AppHelpers.SplitPath(currentFileName);
                // An empty directory part means the document was never saved, so the configured
                // document directory is used.
                if (string.IsNullOrEmpty(directoryAndFileName.Item1))
                    // first save, not saved yet
                    saveDialog.InitialDirectory = GlobalServices.GetOptionsStorage().System.DocumentDirectory;
                else
                    saveDialog.InitialDirectory = directoryAndFileName.Item1;
                saveDialog.FileName = directoryAndFileName.Item2;
                var exportManager = GetService<IDocumentExportManagerService>();

                saveDialog.Filter = LibraryDocumentTools.GetDialogFilter(exportManager);
                // select the filter index for the current file extension
                List<IExporter<DocumentFormat, bool>> exporterList = exportManager.GetExporters();
                int filterIndex = DocumentTools.GetExporterIndexByDocumentFormat(exporterList, documentFormat);
                // FilterIndex is one-based while the exporter index is zero-based; exporter index
                // 0 selects filter 1.
                saveDialog.FilterIndex = filterIndex + 1;
                if (saveDialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                // get the format which was selected by the user
                documentFormat = DocumentTools.GetDocumentFormatFromFileExtension(saveDialog.FileName);
                return new Tuple<string, DocumentFormat>(saveDialog.FileName, documentFormat);
            }
        }

        private void OnSaveFileDialogFileOk(object sender, CancelEventArgs e)
        {
            var sfd = (SaveFileDialog)sender;
            // Setting Cancel keeps the save dialog open, so the user can pick another name or
            // format after declining to lose variables.
            e.Cancel = ShouldCancelSaving(sfd.FileName);
        }

        /// <summary>
        /// Returns true if saving to the given file must be canceled because the user does not want
        /// to discard the variable definitions in a format other than the CYTENIA format.
        /// </summary>
        private bool ShouldCancelSaving(string filename)
        {
            DocumentFormat currentDocumentFormat = DocumentTools.GetDocumentFormatFromFileExtension(filename);
            if (currentDocumentFormat == CyteniaDocumentStorage.DocumentFormat)
            {
                return false;
            }
            // Variables are refreshed from the document text before counting, so a variable
            // inserted since the last update still triggers the warning.
            GetOrCreateDocument().UpdateVariables(Document);
            // With no variable definitions nothing is lost, so a non-CYTENIA save goes ahead without
            // asking.
            if (GetOrCreateDocument().VariableDefinitions.Count == 0)
            {
                return false;
            }
            // when saving as Word or RTF the variable definitions are lost
            var sb = new StringBuilder();
            sb.AppendLine(Sentences.VariablesWillBeDiscardedIfNotSavedAsCyteniaDocument);
            sb.AppendLine(Questions.ContinueSavingAndDiscardVariables);
            // Only an explicit Yes continues; closing the box counts as No and cancels the save.
            return XtraMessageBox.Show(sb.ToString(), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes;
        }

        private string ShowOpenFileDialog(string currentFileName)
        {
            using (var openDialog = new OpenFileDialog())
            {
                var directoryAndFileName = AppHelpers.SplitPath(currentFileName);
                if (string.IsNullOrEmpty(directoryAndFileName.Item1))
                    openDialog.InitialDirectory = GlobalServices.GetOptionsStorage().System.DocumentDirectory;
                else
                    openDialog.InitialDirectory = directoryAndFileName.Item1;
                openDialog.FileName = directoryAndFileName.Item2;
                var importer = GetService<IDocumentImportManagerService>();
                openDialog.Filter = LibraryDocumentTools.GetDialogFilter(importer);
                // The filter index is one-based; this always preselects the second filter entry,
                // whatever the file's type.
                openDialog.FilterIndex = 2;
                if (openDialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                return openDialog.FileName;
            }
        }

        /// <summary>
        /// Creates a new empty document.
        /// </summary>
        /// <returns>true, if an empty document was created or false, if the document is modified
        /// and the user canceled the request to create a new document.</returns>
        public bool CreateNewDocumentSavingOldOne()
        {
            if (SaveCurrentDocumentAndContinue())
            {
                CreateNewDocument();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates a new empty document.
        /// </summary>
        public override void CreateNewDocument()
        {
            GlobalServices.GetFileWatcher().StopWatching();
            base.CreateNewDocument();
            // base.CreateNewDocument does not reset the CyteniaDocument, so old header and variables
            // are cleared here.
            GetOrCreateDocument().Clear();

            DocumentOptions documentOptions = GlobalServices.GetOptionsStorage().Document;
            Document.Unit = documentOptions.Unit;
            // Only the first section is set; a new document has exactly one section.
            Document.Sections[0].Page.PaperKind = documentOptions.PaperKind;
            SetSpellCheckerDictionaries(documentOptions.DefaultDictionaries);

            // Applying defaults marks the document changed; clearing Modified keeps an untouched
            // new document from prompting to save.
            Modified = false;
        }


        #endregion

        #region RibbonData

        private void RegisterExporters()
        {
            var service = GetService<IDocumentExportManagerService>();
            DocumentTools.RegisterExporters(service);
        }

        private void RegisterImporters()
        {
            var service = GetService<IDocumentImportManagerService>();
            DocumentTools.RegisterImporters(service);
        }
        #endregion

        #region Commands

        internal void RegisterRichEditServices()
        {
            Log.Default.WriteCallingMethod(string.Empty, TraceEventType.Information);

            Type type = typeof(ICommandExecutionListenerService);
            // The existing service is removed first because AddService does not replace a
            // registered type.
            RemoveService(type);
            CommandExecutionListener listener = new CommandExecutionListener();
            listener.CommandExecuted += OnCommandExecuted;
            AddService(type, listener);
            Log.Default.WriteInfo(Sentences.ControlNowUsesCommand.FormatLanguageSpecific(type.Name, listener.GetType().Name));

            // The current factory is fetched before removal and handed to the new one, which can
            // wrap it.
            IRichEditCommandFactoryService commandFactoryService = GetService<IRichEditCommandFactoryService>();
            RichEditCommandFactory commandFactory = new RichEditCommandFactory(commandFactoryService, this);
            type = typeof(IRichEditCommandFactoryService);
            RemoveService(type);
            AddService(type, commandFactory);
            Log.Default.WriteInfo(Sentences.ControlNowUsesCommand.FormatLanguageSpecific(type.Name, commandFactory.GetType().Name));

            Log.Default.WriteCallingMethod(string.Empty, TraceEventType.Information);
        }

        private void OnCommandExecuted(object sender, CommandExecutedEventArgs e)
        {
            // we do nothing here
        }


        #endregion

        #region Variables

        public void UpdateVariables()
        {
            GetOrCreateDocument().UpdateVariables(Document);
        }
        #endregion


        #region Save CyteniaDocument
        /// <summary>
        /// Records the current document in the database.
        /// A new record gets the CurrentFileName. The Description, the template flag and the last access time are updated.
        /// When saving, the last write time and the selected dictionaries are stored;
        /// otherwise the stored dictionaries are applied to the control.
        /// </summary>        
        internal void SaveToDatabase(bool isSaving)
        {                        
            using (UnitOfWork work = new UnitOfWork(GlobalServices.GetDocumentDatabase().GetDataLayer()))
            {
                DocumentXPObject obj;
                DateTime dateTime;
                // get the changed document if it is already in the database
                obj = GlobalServices.GetDocumentDatabase().GetDocumentByKey(Options.DocumentSaveOptions.CurrentFileName, work);
                // or create a new one                
                if (obj == null)
                {
                    obj = new DocumentXPObject(work);
                    obj.Filename = Options.DocumentSaveOptions.CurrentFileName;
                }

                obj.Description = GetOrCreateDocument().Header.Description;
                // Only an CYTENIA-format file with at least one variable definition counts as a
                // template; saving the same content as another format clears the flag.
                obj.IsTemplate = Options.DocumentSaveOptions.CurrentFormat == CyteniaDocumentStorage.DocumentFormat &&
                                 GetOrCreateDocument().VariableDefinitions.Count > 0;
                // One timestamp serves both access and write time, so on a save the two are equal.
                dateTime = GlobalServices.GetLocalTimeToSecond();
                obj.LastAccessTime = dateTime;
                if (isSaving)
                {
                    obj.LastWriteTime = dateTime;
                    // save selected dictionaries
                    obj.SetDictionariesFromArray(GetSpellCheckerDictionaries());
                }
                else
                {
                    SetSpellCheckerDictionaries(obj.GetDictionariesToArray());
                }
                // save to the database
                work.CommitChanges();
            }
        }
        #endregion

        #region EventHandling
        private void OnDocumentSaved(EventArgs e)
        {
            EventHandler handler = DocumentSaved;
            if (handler != null)
                handler(this, e);
        }

        private void OnDictionariesChanged(EventArgs e)
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler handler = DictionariesChanged;
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region Create Document From Template
        private DialogResult ShowSaveDocumentDialog()
        {
            var documentSaveOptions = Options.DocumentSaveOptions;
            string filename = string.IsNullOrEmpty(documentSaveOptions.CurrentFileName)
                ? ConnectivityChecker.ResolveStoragePath(documentSaveOptions.DefaultFileName)
                : documentSaveOptions.CurrentFileName;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Questions.SaveDocument);
            sb.AppendLine(string.Format(Sentences.TheDocument0WasModified, filename));
            return
                XtraMessageBox.Show(sb.ToString(), Application.ProductName,
                                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public bool CreateDocumentFromTemplate(string templateFilename)
        {
            if (!AppHelpers.IsExistingFile(templateFilename))
            {
                return false;
            }
            try
            {
                // load the given template to the server
                using CustomRichEditDocumentServer server = new CustomRichEditDocumentServer();
                server.LoadDocument(templateFilename, CyteniaDocumentStorage.DocumentFormat);
                CyteniaDocument template = server.CyteniaDocument;

                // The template is read before the user is asked to save, so an unreadable template
                // raises an error without touching the current document.
                if (!SaveCurrentDocumentAndContinue())
                {
                    return false;
                }

                using (EditTemplateVariablesXtraForm f = new EditTemplateVariablesXtraForm(template, templateFilename))
                {
                    // Cancelling the variable form returns false after the current document may
                    // already have been saved, but before anything is replaced.
                    if (f.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                }

                // update fields must be called now to ensure the correct number format is set
                server.Document.Fields.Update();

                // Creating the new document resets unit, paper kind and default dictionaries and
                // clears Modified before the merge fills it.
                CreateNewDocument();
                // generate RichEdit document
                DocumentVariableMerger mailMerge = new DocumentVariableMerger(template);
                // The merge output goes to the main ribbon form's editor, not necessarily to this
                // instance.
                mailMerge.MailMergeToDocument(server, GlobalServices.GetMainRibbon().RichEditControl.Document);
                return true;
            }
            catch (Exception ex)
            {
                Log.Default.WriteError(ex);
                throw new InvalidOperationException(string.Format(Sentences.File0IsInvalid, templateFilename),
                                                    ex);
            }
        }
        #endregion

        #region PrintPreview

        public void ShowPrintPreview()
        {
            // The preview is always built from the main ribbon form's editor, regardless of which
            // instance this method is called on.
            CustomRichEditControl richEditControl = GlobalServices.GetMainRibbon().RichEditControl;
            richEditControl.UpdateVariables();

            // Printing a merged copy on a separate server leaves the editor's own content and
            // Modified state as they were.
            using RichEditDocumentServer printCloneServer = new RichEditDocumentServer();
            DocumentVariableMerger printTemplate = new DocumentVariableMerger(richEditControl.GetOrCreateDocument());
            printTemplate.MailMergeFromControl(richEditControl, printCloneServer);

            using PrintingSystem printingSystem = new PrintingSystem();
            using PrintableComponentLink printableComponentLink = new PrintableComponentLink(printingSystem);
            printableComponentLink.Component = printCloneServer;
            printableComponentLink.ShowRibbonPreviewDialog(richEditControl.LookAndFeel);
        }

        #endregion
    }
}
