/*
 * Lists the documents from the document database in a multi-select details view and forwards user
 * actions as events without data. ReloadDocumentList rebuilds the items, each holding its
 * DocumentXPObject in Tag, and the selection properties read those tags back. Handlers of the
 * selection, focus, double-click, Enter and Delete events query SelectedDocument,
 * SelectedDocuments or SelectedCount for what they need.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Polenter.Cytenia.DB;
using ServiceLocation;

namespace Polenter.Cytenia.UI.FileMenu.OpeningDocument
{
    /// <summary>
    /// The documents recorded in the document database, most recently used first.
    /// </summary>
    public class DocumentListXtraUserControl : XtraUserControl
    {
        private ListView documentListView;
        private ColumnHeader fileNameColumn;
        private ColumnHeader directoryColumn;
        private ColumnHeader lastAccessColumn;

        public DocumentListXtraUserControl()
        {
            InitializeComponent();
        }

        public event EventHandler FocusedDocumentChanged;

        public event EventHandler SelectionChanged;

        public event EventHandler DocumentDoubleClick;

        public event EventHandler EnterKeyPressed;

        public event EventHandler DeleteKeyPressed;

        /// <summary>
        /// The focused document, or null when the list is empty or nothing is focused.
        /// </summary>
        public DocumentXPObject SelectedDocument
        {
            get
            {
                // Prefers the focused item and falls back to the first selected one, so null comes
                // back only when nothing is focused and nothing is selected.
                ListViewItem item = this.documentListView.FocusedItem ?? this.documentListView.SelectedItems.Cast<ListViewItem>().FirstOrDefault();
                return item == null ? null : (DocumentXPObject)item.Tag;
            }
        }

        public DocumentXPObject[] SelectedDocuments
        {
            get { return this.documentListView.SelectedItems.Cast<ListViewItem>().Select(item => (DocumentXPObject)item.Tag).ToArray(); }
        }

        public int SelectedCount
        {
            get { return this.documentListView.SelectedItems.Count; }
        }

        /// <summary>
        /// Reads the list again from the document database; the first document is selected.
        /// </summary>
        public void ReloadDocumentList()
        {
            // Sorted newest first before the list is cleared, so if the database call throws, the
            // old items stay in place.
            DocumentXPObject[] documents = GlobalServices.GetDocumentDatabase().GetAllDocuments().OrderByDescending(document => document.LastAccessTime).ToArray();

            // Repainting is suspended while items are replaced; finally makes sure drawing resumes
            // even if adding an item fails.
            this.documentListView.BeginUpdate();
            try
            {
                this.documentListView.Items.Clear();
                foreach (DocumentXPObject document in documents)
                {
                    ListViewItem item = new ListViewItem(new[] { document.ShortFilename, document.Directory, document.LastAccessTime.ToString() });
                    item.Tag = document;
                    this.documentListView.Items.Add(item);
                }
                // With an empty database nothing is selected, and SelectedDocument then returns
                // null.
                if (this.documentListView.Items.Count > 0)
                {
                    this.documentListView.Items[0].Selected = true;
                    this.documentListView.Items[0].Focused = true;
                }
            }
            finally
            {
                this.documentListView.EndUpdate();
            }
            // Raised explicitly as well, so listeners learn of the reload even when the list is
            // empty and no selection change fires.
            OnEvent(FocusedDocumentChanged);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Passes focus on to the list, so keyboard input reaches the items.
            this.documentListView.Focus();
        }

        private void OnEvent(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void OnListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                OnEvent(EnterKeyPressed);
            else if (e.KeyCode == Keys.Delete)
                OnEvent(DeleteKeyPressed);
        }

        private void InitializeComponent()
        {
            this.documentListView = new ListView();
            this.fileNameColumn = new ColumnHeader();
            this.directoryColumn = new ColumnHeader();
            this.lastAccessColumn = new ColumnHeader();
            this.SuspendLayout();
            // 
            // documentListView
            // 
            this.documentListView.Columns.AddRange(new ColumnHeader[] { this.fileNameColumn, this.directoryColumn, this.lastAccessColumn });
            this.documentListView.Dock = DockStyle.Fill;
            this.documentListView.FullRowSelect = true;
            this.documentListView.HideSelection = false;
            this.documentListView.MultiSelect = true;
            this.documentListView.Name = "documentListView";
            this.documentListView.View = View.Details;
            this.documentListView.ItemSelectionChanged += (sender, e) => OnEvent(SelectionChanged);
            this.documentListView.SelectedIndexChanged += (sender, e) => OnEvent(FocusedDocumentChanged);
            this.documentListView.DoubleClick += (sender, e) => OnEvent(DocumentDoubleClick);
            this.documentListView.KeyDown += new KeyEventHandler(this.OnListKeyDown);
            // 
            // columns
            // 
            this.fileNameColumn.Text = "File";
            this.fileNameColumn.Width = 250;
            this.directoryColumn.Text = "Folder";
            this.directoryColumn.Width = 350;
            this.lastAccessColumn.Text = "Last opened";
            this.lastAccessColumn.Width = 150;
            // 
            // DocumentListXtraUserControl
            // 
            this.Controls.Add(this.documentListView);
            this.Dock = DockStyle.Fill;
            this.Name = "DocumentListXtraUserControl";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }
    }
}
