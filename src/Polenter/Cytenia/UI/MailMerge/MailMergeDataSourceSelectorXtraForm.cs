/*
 * Lets the user pick a data source file and one of its tables, and writes that choice, with the
 * header and text flags, into the shared MailMergeContext only on OK. OnLoad and the file button
 * both run LoadTableNames. It probes the file through a scratch context, so the real context stays
 * unchanged until OnOkClick. Cancel has no handler, so it leaves the context exactly as it was.
 */
using System;
using System.Windows.Forms;
using Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MailMergeSupport;
using Polenter.Cytenia.Data;

namespace Polenter.Cytenia.UI.MailMerge
{
    /// <summary>
    /// Chooses the data source file of a mail merge and its table; on OK the choice is written into
    /// the given context, which the document keeps and saves.
    /// </summary>
    public class MailMergeDataSourceSelectorXtraForm : XtraForm
    {
        private readonly MailMergeContext context;
        private LabelControl fileLabel;
        private ButtonEdit fileButtonEdit;
        private LabelControl tableLabel;
        private ComboBoxEdit tableComboBoxEdit;
        private CheckEdit headerCheckEdit;
        private CheckEdit textCheckEdit;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public MailMergeDataSourceSelectorXtraForm(MailMergeContext context)
        {
            this.context = context;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            fileButtonEdit.Text = context.DataSourceName;
            headerCheckEdit.Checked = context.FirstRowIsColumnHeader;
            textCheckEdit.Checked = context.ImportAsText;
            LoadTableNames();
            // This runs after LoadTableNames has selected the first table, so a saved table name
            // overrides that default. A null or empty name keeps the first table.
            if (!string.IsNullOrEmpty(context.TableName))
                tableComboBoxEdit.EditValue = context.TableName;
        }

        private void OnFileButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (OpenFileDialog openDialog = MailMergeWorkflow.CreateOpenFileDialog())
            {
                openDialog.FileName = fileButtonEdit.Text;
                // A cancelled file dialog returns before the text changes, so the table list is
                // not reloaded.
                if (openDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                fileButtonEdit.Text = openDialog.FileName;
            }
            LoadTableNames();
        }

        /// <summary>
        /// Lists the tables of the chosen file through the source that the workflow picks for its
        /// extension; the first one is selected.
        /// </summary>
        private void LoadTableNames()
        {
            tableComboBoxEdit.Properties.Items.Clear();
            // The fresh context carries only the file name, so asking for a source never changes
            // the context this form edits.
            MailMergeContext chosen = new MailMergeContext();
            chosen.DataSourceName = fileButtonEdit.Text;
            OleDbSchemaSource source = MailMergeWorkflow.CreateDataSource(chosen);
            // When the workflow gives no source for the file, the list stays cleared.
            if (source == null)
                return;
            try
            {
                tableComboBoxEdit.Properties.Items.AddRange(source.GetTableNames());
            }
            catch (Exception ex)
            {
                // A failure to read the tables is shown in a message box, and the first-table
                // selection is skipped.
                XtraMessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (tableComboBoxEdit.Properties.Items.Count > 0)
                tableComboBoxEdit.EditValue = tableComboBoxEdit.Properties.Items[0];
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            context.DataSourceName = fileButtonEdit.Text;
            // When no table is picked, EditValue is null and the cast stores null rather than
            // throwing.
            context.TableName = (string)tableComboBoxEdit.EditValue;
            context.FirstRowIsColumnHeader = headerCheckEdit.Checked;
            context.ImportAsText = textCheckEdit.Checked;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.fileLabel = new LabelControl();
            this.fileButtonEdit = new ButtonEdit();
            this.tableLabel = new LabelControl();
            this.tableComboBoxEdit = new ComboBoxEdit();
            this.headerCheckEdit = new CheckEdit();
            this.textCheckEdit = new CheckEdit();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // fileLabel
            // 
            this.fileLabel.Location = new System.Drawing.Point(12, 15);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Text = "Data source:";
            // 
            // fileButtonEdit
            // 
            this.fileButtonEdit.Location = new System.Drawing.Point(100, 12);
            this.fileButtonEdit.Name = "fileButtonEdit";
            this.fileButtonEdit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            this.fileButtonEdit.Size = new System.Drawing.Size(372, 20);
            this.fileButtonEdit.ButtonClick += new ButtonPressedEventHandler(this.OnFileButtonClick);
            // 
            // tableLabel
            // 
            this.tableLabel.Location = new System.Drawing.Point(12, 45);
            this.tableLabel.Name = "tableLabel";
            this.tableLabel.Text = "Table:";
            // 
            // tableComboBoxEdit
            // 
            this.tableComboBoxEdit.Location = new System.Drawing.Point(100, 42);
            this.tableComboBoxEdit.Name = "tableComboBoxEdit";
            this.tableComboBoxEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.tableComboBoxEdit.Size = new System.Drawing.Size(372, 20);
            // 
            // headerCheckEdit
            // 
            this.headerCheckEdit.Location = new System.Drawing.Point(100, 72);
            this.headerCheckEdit.Name = "headerCheckEdit";
            this.headerCheckEdit.Properties.Caption = "First row holds the column names";
            this.headerCheckEdit.Size = new System.Drawing.Size(372, 20);
            // 
            // textCheckEdit
            // 
            this.textCheckEdit.Location = new System.Drawing.Point(100, 98);
            this.textCheckEdit.Name = "textCheckEdit";
            this.textCheckEdit.Properties.Caption = "Import values as text";
            this.textCheckEdit.Size = new System.Drawing.Size(372, 20);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(266, 132);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 28);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OnOkClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(372, 132);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 28);
            this.cancelButton.Text = "Cancel";
            // 
            // MailMergeDataSourceSelectorXtraForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(484, 172);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.fileButtonEdit);
            this.Controls.Add(this.tableLabel);
            this.Controls.Add(this.tableComboBoxEdit);
            this.Controls.Add(this.headerCheckEdit);
            this.Controls.Add(this.textCheckEdit);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MailMergeDataSourceSelectorXtraForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Mail merge data source";
            this.ResumeLayout(false);
        }
    }
}
