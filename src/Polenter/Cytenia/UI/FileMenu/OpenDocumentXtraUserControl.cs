/*
 * A file-menu panel that lists known documents and lets the user open, delete or externally open
 * the selected ones, browse for a file, or open a web page in an outside process. SetEvents wires
 * the bar buttons and the docsList events to handlers. List changes flow into SelectedChanged,
 * which sets which buttons are enabled from the focused document and the selection count. Opening
 * hands a path to the main ribbon's rich edit control, reached through GlobalServices. Deleting
 * asks through a confirmation dialog, then calls the static DeleteSelectedDocument in its own
 * UnitOfWork and reloads the list.
 */
namespace Polenter.Cytenia.UI.FileMenu
{
    using System;
    using System.ComponentModel;
    using DevExpress.Xpo;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Mask;
    using DevExpress.XtraEditors.Repository;
    using Polenter.Cytenia.DB;
    using Polenter.Cytenia.UI.Core;
    using Polenter.Cytenia.UI.FileMenu.OpeningDocument;
    using System.Windows.Forms;
    using HelperUtilities;
    using Licensing6;
    using Navigation;
    using ServiceLocation;
    using WaitCursors;

	/// <summary>
	/// The attribute names the provider that LicenseManager.Validate uses in the static
	/// constructor; a failed check there throws instead of returning.
	/// </summary>
	[LicenseProvider( typeof( CipherLicenseProvider ) )]
    public class OpenDocumentXtraUserControl : XtraUserControl, ITabNavigator
    {
        /// <summary>
        /// Holds designer components such as barManager, which is created with this container, so
        /// disposing the container releases them.
        /// </summary>
        private System.ComponentModel.IContainer components;

        static OpenDocumentXtraUserControl()
        {
            // Runs once per type before the first instance is built, so a failed license check
            // stops every instance of this control from being created.
            LicenseManager.Validate( typeof( OpenDocumentXtraUserControl ) );
        }

        /// <summary>
        /// The components container is released only on an explicit dispose; the base call runs in
        /// both cases.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
            	components.Dispose();
            }
            base.Dispose( disposing );
        }


        #region Component Designer generated code

        #pragma warning disable 649
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenDocumentXtraUserControl));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainMenuBar = new DevExpress.XtraBars.Bar();
            this.menuBar = new DevExpress.XtraBars.Bar();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.openBarItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.createBarItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.deleteBarItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.repositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.findDocumentBarItem = new DevExpress.XtraBars.BarLargeButtonItem();
            this.docsList = new Polenter.Cytenia.UI.FileMenu.OpeningDocument.DocumentListXtraUserControl();
            this.loadCloud = new DevExpress.XtraBars.BarLargeButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainMenuBar,
            this.menuBar,
            this.statusBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.openBarItem,
            this.createBarItem,
            this.deleteBarItem,
            this.findDocumentBarItem,
            this.loadCloud});
            this.barManager.MainMenu = this.menuBar;
            this.barManager.MaxItemId = 10;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit});
            this.barManager.StatusBar = this.statusBar;
            // 
            // mainMenuBar
            // 
            this.mainMenuBar.BarName = global::Cytenia.Library.Properties.Resources.str00068;
            this.mainMenuBar.DockCol = 0;
            this.mainMenuBar.DockRow = 1;
            this.mainMenuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Left;
            this.mainMenuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.openBarItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.createBarItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.findDocumentBarItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteBarItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.loadCloud, true)});
            this.mainMenuBar.OptionsBar.AllowQuickCustomization = false;
            this.mainMenuBar.OptionsBar.DrawDragBorder = false;
            this.mainMenuBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.mainMenuBar, "mainMenuBar");
            // 
            // menuBar
            // 
            this.menuBar.BarName = "menuBar";
            this.menuBar.DockCol = 0;
            this.menuBar.DockRow = 0;
            this.menuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Left;
            this.menuBar.OptionsBar.MultiLine = true;
            this.menuBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.menuBar, "menuBar");
            // 
            // statusBar
            // 
            this.statusBar.BarName = global::Cytenia.Library.Properties.Resources.str00069;
            this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.statusBar, "statusBar");
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // openBarItem
            // 
            resources.ApplyResources(this.openBarItem, "openBarItem");
            this.openBarItem.Id = 0;
            this.openBarItem.LargeGlyph = Glyphs.document_edit_48_48_32;
            this.openBarItem.Name = global::Cytenia.Library.Properties.Resources.str00070;
            // 
            // createBarItem
            // 
            resources.ApplyResources(this.createBarItem, "createBarItem");
            this.createBarItem.Id = 1;
            this.createBarItem.LargeGlyph = Glyphs.open_48_48_32;
            this.createBarItem.Name = global::Cytenia.Library.Properties.Resources.str00071;
            // 
            // deleteBarItem
            // 
            resources.ApplyResources(this.deleteBarItem, "deleteBarItem");
            this.deleteBarItem.Id = 2;
            this.deleteBarItem.LargeGlyph = Glyphs.delete_48_48_32;
            this.deleteBarItem.Name = global::Cytenia.Library.Properties.Resources.str00072;
            // 
            // repositoryItemMemoEdit
            // 
            resources.ApplyResources( this.repositoryItemMemoEdit, global::Cytenia.Library.Properties.Resources.str00073 );
            this.repositoryItemMemoEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemMemoEdit.Mask.AutoComplete")));
            this.repositoryItemMemoEdit.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemMemoEdit.Mask.BeepOnError")));
            this.repositoryItemMemoEdit.Mask.EditMask = resources.GetString( global::Cytenia.Library.Properties.Resources.str00074 );
            this.repositoryItemMemoEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemMemoEdit.Mask.IgnoreMaskBlank")));
            this.repositoryItemMemoEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemMemoEdit.Mask.MaskType")));
            this.repositoryItemMemoEdit.Mask.PlaceHolder = ((char)(resources.GetObject(global::Cytenia.Library.Properties.Resources.str00075)));
            this.repositoryItemMemoEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemMemoEdit.Mask.SaveLiteral")));
            this.repositoryItemMemoEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject( global::Cytenia.Library.Properties.Resources.str00076 )));
            this.repositoryItemMemoEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemMemoEdit.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemMemoEdit.Name = global::Cytenia.Library.Properties.Resources.str00077;
            // 
            // findDocumentBarItem
            // 
            this.findDocumentBarItem.Id = 6;
            this.findDocumentBarItem.LargeGlyph = Glyphs.tree_find_48_48_32;
            this.findDocumentBarItem.Name = global::Cytenia.Library.Properties.Resources.str00078;
            resources.ApplyResources(this.findDocumentBarItem, "findDocumentBarItem");
            // 
            // docsList
            // 
            resources.ApplyResources(this.docsList, "docsList");
            this.docsList.Name = global::Cytenia.Library.Properties.Resources.str00079;
            // 
            // loadCloud
            // 
            resources.ApplyResources(this.loadCloud, "loadCloud");
            this.loadCloud.Id = 9;
            this.loadCloud.LargeGlyph = Glyphs.cloud_download_48_48_32;
            this.loadCloud.Name = global::Cytenia.Library.Properties.Resources.str00080;
            // 
            // OpenDocumentXtraUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.docsList);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlTop);
            this.Name = global::Cytenia.Library.Properties.Resources.str00081;
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit)).EndInit();
            this.ResumeLayout(false);

        }
        #pragma warning restore 649

        #endregion

        /// <summary>
        /// All of these fields are assigned in InitializeComponent and stay null until it has run.
        /// </summary>
        private BarManager barManager;
        private Bar mainMenuBar;
        private Bar menuBar;
        private Bar statusBar;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlBottom;
        private BarLargeButtonItem openBarItem;
        private BarLargeButtonItem createBarItem;
        private BarLargeButtonItem deleteBarItem;
        private RepositoryItemTextEdit repositoryItemMemoEdit;
        /// <summary>
        /// The only content control; its focus, selection, double-click and key events drive every
        /// list-based action in this panel.
        /// </summary>
        private DocumentListXtraUserControl docsList;
        private BarLargeButtonItem findDocumentBarItem;
        private DevExpress.XtraBars.BarLargeButtonItem loadCloud;

        /// <summary>
        /// InitializeComponent must come first, because SetEvents subscribes to the controls it
        /// creates.
        /// </summary>
        public OpenDocumentXtraUserControl()
        {
            InitializeComponent();
            SetEvents();
        }

        /// <summary>
        /// Focusing the list before the reload lets the Enter and Delete keys, which docsList
        /// raises as events, reach their handlers right after the tab is entered.
        /// </summary>
        public void EnterTab()
        {
            // The first call sets the buttons for the selection as it stands. The list is then
            // reloaded, and the second call sets them again, because the reload can change or drop
            // the focused document.
            SelectedChanged();
            docsList.Focus();
            docsList.ReloadDocumentList();
            SelectedChanged();
        }

        /// <summary>
        /// Handlers are subscribed without removing earlier ones, so this must run once per
        /// instance; a second call would make each click fire its action twice.
        /// </summary>
        private void SetEvents()
        {
            openBarItem.ItemClick += OpenBarItemClick;

            // Focus and selection changes share one handler, because button state depends on both
            // the focused document and the selected count.
            this.docsList.FocusedDocumentChanged += DocumentListChanged;
            this.docsList.SelectionChanged += DocumentListChanged;
            // Double-click and Enter take the same path as the open button.
            this.docsList.DocumentDoubleClick += DocumenListClicked;
            this.docsList.EnterKeyPressed += DocumenListClicked;

            // The delete button and the list's Delete key both reach the same guarded method, so
            // errors are handled in one place.
            deleteBarItem.ItemClick += ( sender, e )
                                              =>
                                              DeleteSelectedDocument();

            // The create button runs the browse-and-load handler rather than any list action.
            createBarItem.ItemClick += BrowseItemClicked;

            this.docsList.DeleteKeyPressed += ( sender, e ) => DeleteSelectedDocument();
            this.findDocumentBarItem.ItemClick += OpenWithItsProgram;

            // The click arguments are ignored; the handler needs no state from the event.
            loadCloud.ItemClick += ( e, v ) => this.LoadFromCloud();
        }

        private void BrowseItemClicked( object sender, ItemClickEventArgs e )
        {
            try
            {
                this.LoadDocumentFromDialog();
            }
            catch ( Exception ex )
            {
                // The error is logged and its message shown, so a failed browse-and-load does not
                // escape the click handler.
                Log.Default.WriteError( ex );
                UIHelper.ShowErrorMessageBox( ex.Message );
            }
        }

        /// <summary>
        /// Other classes can call this as well. Unlike the path-based loads below, it passes no
        /// file name to the editor, and the wait cursor is restored on dispose even if loading
        /// throws.
        /// </summary>
        internal void LoadDocumentFromDialog()
        {
            using ( new WaitCursorScope( this ) )
            {
                GlobalServices.GetMainRibbon().RichEditControl.LoadDocumentSavingOldOne();
            }
        }

        private void DocumentListChanged( object sender, EventArgs e )
        {
            SelectedChanged();
        }

        /// <summary>
        /// Example: three selected with one focused leaves open disabled, delete enabled and find
        /// disabled. One selected whose file is missing gives open and delete enabled, find
        /// disabled.
        /// </summary>
        private void SelectedChanged()
        {
            // The focused document and the selected count come from separate properties, so a
            // focused document with a count of zero is possible; the count checks cover that case.
            DocumentXPObject selectedDocument = this.GetSelectedDocument();
            int countSelected = this.docsList.SelectedCount;

            // Opening needs exactly one selected document. Deleting only needs at least one, so
            // the two buttons are enabled under different conditions.
            this.openBarItem.Enabled = selectedDocument != null && countSelected == 1;
            
            deleteBarItem.Enabled = ( countSelected > 0 );
            // Find is enabled only for a single selection whose file exists on disk, which matches
            // the guard in OpenWithItsProgram.
            findDocumentBarItem.Enabled = selectedDocument != null && countSelected == 1
                ? AppHelpers.IsExistingFile( selectedDocument.Filename )
                : false;
        }

        /// <summary>
        /// The language suffix becomes the last path segment of a fixed address.
        /// </summary>
        private void LoadFromCloud()
        {
            // The page opened depends on the current UI language.
            var languageSuffix = AppHelpers.GetLanguageSuffix();
            var link = string.Format( "https://cloud.example/{0}", languageSuffix );
            // The page is opened in an external process, and the quiet call keeps launch problems
            // from reaching the user.
            AppHelpers.StartProcessQuietly( link );
        }

        private void DocumenListClicked( object sender, EventArgs e )
        {
            OpenSelectedDocument();
        }

        /// <summary>
        /// Errors here are shown to the user but not written to the log, unlike the browse and open
        /// handlers.
        /// </summary>
        private void DeleteSelectedDocument()
        {
            try
            {
                // Every count other than one, zero included, goes to the multi-document path. That
                // path returns on zero, so nothing happens when nothing is selected.
                if ( docsList.SelectedCount != 1 )
                {
                    this.ShowConfirmationSelectedDocumeentAndDelete();
                }
                else
                {
                    this.DeleteOneSelectedDocument();
                }
            }
            catch ( Exception ex )
            {
                UIHelper.ShowErrorMessageBox( ex );
            }
        }

        /// <summary>
        /// Each document is deleted in its own UnitOfWork. If one throws, the documents before it
        /// stay deleted, the reload below is skipped, and the exception reaches the caller's catch.
        /// </summary>
        private void ShowConfirmationSelectedDocumeentAndDelete() // ask which and how delete
        {
            if ( docsList.SelectedCount == 0 )
                return;

            // One dialog covers the whole batch, and its DeletionMode applies to every selected
            // document.
            using ( var dlg = new DeleteDocumentsConfirmationXtraForm( this.docsList.SelectedCount ) )
            {
                if ( dlg.ShowDialog() != DialogResult.OK )
                    return;

                using ( new WaitCursorScope() )
                {
                    DocumentXPObject[] selectedDocuments = this.docsList.SelectedDocuments;
                    for ( int i = 0; i < selectedDocuments.Length; i++ )
                    {
                        DocumentXPObject document = selectedDocuments[ i ];

                        // Any mode other than DeleteDocument removes only the list record and
                        // keeps the file on disk.
                        DeleteSelectedDocument( document.Filename, dlg.DeletionMode == DeleteDocumentMode.DeleteDocument );
                    }
                    // The list is reloaded once after the loop, not after each document.
                    this.docsList.ReloadDocumentList();
                }
            }
        }

        /// <summary>
        /// The count is checked again here, so a selection that changed since the caller's check
        /// ends in a return.
        /// </summary>
        private void DeleteOneSelectedDocument()
        {
            DocumentXPObject document = null;
            if ( docsList.SelectedCount == 1 )
            {
                document = this.docsList.SelectedDocuments[0];
            }
            else
            {
                return;
            }

            // Cancel here means no choice has been made yet. It makes ConfirmDeleteDocument ask
            // the user through the single-document dialog.
            this.ConfirmDeleteDocument( document, DeleteDocumentMode.Cancel );
        }

        /// <summary>
        /// A mode other than Cancel skips the dialog and deletes at once. In this file the only
        /// caller passes Cancel, so the dialog always shows.
        /// </summary>
        private void ConfirmDeleteDocument( DocumentXPObject document, DeleteDocumentMode deleteDocumentMode )
        {
            if ( document == null )
                return;

            if ( deleteDocumentMode == DeleteDocumentMode.Cancel )
            {
                using ( var deleteDocumentForm = new DeleteDocumentsConfirmationXtraForm( 1 ) )
                {
                    // If the dialog is closed without OK, nothing is deleted and the list is left
                    // as it is.
                    if ( deleteDocumentForm.ShowDialog() != DialogResult.OK )
                        return;
                    // The dialog's choice replaces the Cancel placeholder before the delete below.
                    deleteDocumentMode = deleteDocumentForm.DeletionMode;
                }
            }

            DeleteSelectedDocument( document.Filename, deleteDocumentMode == DeleteDocumentMode.DeleteDocument );
            this.docsList.ReloadDocumentList();
        }

        /// <summary>
        /// Removes the list record found by path, and the file itself only if asked. The file
        /// deletion runs even when no record matches the path.
        /// </summary>
        private static void DeleteSelectedDocument( string selectedDocumentPath, bool deletePhysicalDocument )
        {
            // The record is looked up in the same unit that later commits, so its Delete is
            // tracked and saved there. The path acts as the record key.
            using ( var unitOfWork = new UnitOfWork( GlobalServices.GetDocumentDatabase().GetDataLayer() ) )
            {
                DocumentXPObject document = GlobalServices.GetDocumentDatabase().GetDocumentByKey( selectedDocumentPath, unitOfWork );
                if ( document != null )
                {
                    document.Delete();
                }

                // The file is removed before the commit. If removing it throws, the unit is
                // disposed uncommitted and the record deletion is discarded.
                if ( deletePhysicalDocument )
                {
                    AppHelpers.DeleteFileIfExists( selectedDocumentPath );
                }

                // Purging after the commit removes the deleted records from storage instead of
                // leaving them marked as deleted.
                unitOfWork.CommitChanges();

                unitOfWork.PurgeDeletedObjects();
            }
        }

        private void OpenBarItemClick( object sender, ItemClickEventArgs e )
        {
            OpenSelectedDocument();
        }

        /// <summary>
        /// Failures here are logged and shown in a standard message box captioned with the product
        /// name.
        /// </summary>
        private void OpenSelectedDocument()
        {
            try
            {
                var selected = this.GetSelectedDocument();
                this.LoadDocument( selected );
            }
            catch ( Exception ex )
            {
                Log.Default.WriteError( ex );
                MessageBox.Show( ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand );
            }
        }

        /// <summary>
        /// A null item returns without a message. A missing file goes through the not-found dialog,
        /// while an existing file is loaded straight into the editor.
        /// </summary>
        private void LoadDocument( DocumentXPObject item )
        {
            if ( item == null )
                return;

            // A listed document whose file is gone is not passed to the editor. The user chooses
            // what happens in the not-found dialog.
            if ( !AppHelpers.IsExistingFile( item.Filename ) )
            {
                using ( var dlg = new FileNotFoundXtraForm( item.Filename ) )
                {
                    dlg.ShowDialog();
                    // Cancel and every action not handled below both end without loading anything.
                    if ( dlg.SelectedAction() == FileNotFoundXtraForm.Action.Cancel )
                        return;

                    // SelectedAction is read again after the Cancel check; only the two cases
                    // below act.
                    switch ( dlg.SelectedAction() )
                    {
                        case FileNotFoundXtraForm.Action.DeleteLink:
                            {
                                // Only the list entry is removed. The file is already missing, so
                                // there is nothing on disk to delete.
                                DeleteSelectedDocument( item.Filename, false );
                                docsList.ReloadDocumentList();
                                return;
                            }
                        case FileNotFoundXtraForm.Action.FindDocument:
                            {
                                // The wait cursor covers only the load call and is restored before
                                // the file name comparison below.
                                using ( new WaitCursorScope( this ) )
                                {
                                    // A false result means nothing was loaded, so the list entry
                                    // is kept.
                                    if ( !GlobalServices.GetMainRibbon().RichEditControl.LoadDocumentFromSavingOldOne( item.Filename ) )
                                    {
                                        return;
                                    }
                                }
                                // If the editor now holds a file under a different name, the user
                                // picked a replacement. The stale entry under the old path is then
                                // removed from the list.
                                if ( GlobalServices.GetMainRibbon().RichEditControl.Options.DocumentSaveOptions.CurrentFileName != item.Filename )
                                {
                                    DeleteSelectedDocument( item.Filename, false );
                                    this.docsList.ReloadDocumentList();
                                }
                                // After a replacement load the method ends; the list is reloaded
                                // only if the name changed.
                                break;
                            }
                        default:
                            {
                                return;
                            }
                    }
                }
            }
            else
            {
                // The file exists, so it loads directly. The Saving name suggests the current
                // document is handled first.
                using ( new WaitCursorScope( this ) )
                {
                    GlobalServices.GetMainRibbon().RichEditControl.LoadDocumentSavingOldOne( item.Filename );
                }
            }
        }

        /// <summary>
        /// Opens a file in an outside application. It uses the focused document, whatever the
        /// selection count, although the button is enabled only for a single selection.
        /// </summary>
        private void OpenWithItsProgram( object sender, ItemClickEventArgs e )
        {
            var selected = this.GetSelectedDocument();
            if ( selected == null )
                return;

            // A missing file is skipped silently here, unlike in LoadDocument, which shows a
            // dialog.
            if ( AppHelpers.IsExistingFile( selected.Filename ) )
            {
                // Opens the file in its own application, not in this editor.
                AppHelpers.OpenDocumentFile( selected.Filename );
            }
        }

        /// <summary>
        /// Loads a path that does not have to be in the list; the list and its selection are left
        /// unchanged.
        /// </summary>
        internal void OpenDocumentByPath( string path )
        {
            // A path that does not exist is ignored without any message.
            if ( !AppHelpers.IsExistingFile( path ) )
                return;

            using ( new WaitCursorScope( this ) )
            {
                GlobalServices.GetMainRibbon().RichEditControl.LoadDocumentSavingOldOne( path );
            }
        }

        /// <summary>
        /// The single place where the focused document is read, so every action sees the same item
        /// that SelectedChanged checked.
        /// </summary>
        private DocumentXPObject GetSelectedDocument()
        {
            // This can be null when nothing is focused, and callers check for that.
            return this.docsList.SelectedDocument;
        }
    }
}
