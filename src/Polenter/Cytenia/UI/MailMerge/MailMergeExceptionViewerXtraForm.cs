/*
 * When the form loads, it fills a details list with one row per item of the given
 * MailMergeException. Each row holds the variable, the column, the message and the record's
 * values. Close works as both the accept and the cancel button and returns OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Polenter.Cytenia.MailMerge;

namespace Polenter.Cytenia.UI.MailMerge
{
    /// <summary>
    /// Lists the items of a failed mail merge: the variable and column concerned, the error and the
    /// values of the record.
    /// </summary>
    public class MailMergeExceptionViewerXtraForm : XtraForm
    {
        private readonly MailMergeException mailMergeException;
        private ListView itemsListView;
        private SimpleButton closeButton;

        public MailMergeExceptionViewerXtraForm(MailMergeException mailMergeException)
        {
            this.mailMergeException = mailMergeException;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (MailMergeExceptionItem item in mailMergeException.Items)
            {
                // Each field of the row becomes text through Convert.ToString, and the fields are
                // joined with "; ". A row holding 5 and "abc" reads "5; abc". An item without a
                // row gets an empty cell.
                string record = item.DataRow == null ? string.Empty : string.Join("; ", item.DataRow.ItemArray.Select(value => Convert.ToString(value)));
                itemsListView.Items.Add(new ListViewItem(new string[] { item.VariableName, item.ColumnName, item.Message, record }));
            }
        }

        private void InitializeComponent()
        {
            this.itemsListView = new ListView();
            this.closeButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // itemsListView
            // 
            this.itemsListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.itemsListView.Columns.Add("Variable", 100);
            this.itemsListView.Columns.Add("Column", 100);
            this.itemsListView.Columns.Add("Error", 220);
            this.itemsListView.Columns.Add("Record", 180);
            this.itemsListView.FullRowSelect = true;
            this.itemsListView.Location = new System.Drawing.Point(12, 12);
            this.itemsListView.Name = "itemsListView";
            this.itemsListView.Size = new System.Drawing.Size(620, 266);
            this.itemsListView.View = View.Details;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.closeButton.DialogResult = DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(532, 288);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(100, 28);
            this.closeButton.Text = "Close";
            // 
            // MailMergeExceptionViewerXtraForm
            // 
            this.AcceptButton = this.closeButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(644, 328);
            this.Controls.Add(this.itemsListView);
            this.Controls.Add(this.closeButton);
            this.MinimizeBox = false;
            this.Name = "MailMergeExceptionViewerXtraForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Mail merge errors";
            this.ResumeLayout(false);
        }
    }
}
