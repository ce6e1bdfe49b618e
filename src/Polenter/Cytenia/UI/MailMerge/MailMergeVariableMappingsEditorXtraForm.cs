/*
 * At load time, builds one row per mapping of the context: a label with the variable name and a
 * locked combo box listing the table's columns, read from the source. On OK, each combo's value is
 * written back to its mapping. The columnEditors list is filled in the same order as
 * context.Mappings. That shared order is what lets OnOkClick pair them by index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Polenter.Cytenia.Data;

namespace Polenter.Cytenia.UI.MailMerge
{
    /// <summary>
    /// Maps each variable of the context to a column of the data source's table; on OK the chosen
    /// columns are written into the context's mappings.
    /// </summary>
    internal class MailMergeVariableMappingsEditorXtraForm : XtraForm
    {
        private readonly MailMergeContext context;
        private readonly OleDbSchemaSource source;
        private readonly List<ComboBoxEdit> columnEditors = new List<ComboBoxEdit>();
        private TableLayoutPanel mappingsPanel;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public MailMergeVariableMappingsEditorXtraForm(MailMergeContext context, OleDbSchemaSource source)
        {
            this.context = context;
            this.source = source;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The columns of the context's table are read once and shared by every combo box.
            string[] columns = source.GetColumnNames(context.TableName);
            foreach (MailMergeMapping mapping in context.Mappings)
            {
                LabelControl variableLabel = new LabelControl();
                variableLabel.Text = mapping.VariableName;
                variableLabel.Anchor = AnchorStyles.Left;
                ComboBoxEdit columnEdit = new ComboBoxEdit();
                columnEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                columnEdit.Properties.Items.AddRange(columns);
                columnEdit.EditValue = mapping.ColumnName;
                columnEdit.Dock = DockStyle.Fill;
                columnEditors.Add(columnEdit);
                // The panel has two columns, so adding the label and then the combo box places
                // each pair on its own row.
                mappingsPanel.Controls.Add(variableLabel);
                mappingsPanel.Controls.Add(columnEdit);
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            for (int i = 0; i < columnEditors.Count; i++)
                context.Mappings[i].ColumnName = (string)columnEditors[i].EditValue;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.mappingsPanel = new TableLayoutPanel();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // mappingsPanel
            // 
            this.mappingsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.mappingsPanel.AutoScroll = true;
            this.mappingsPanel.ColumnCount = 2;
            this.mappingsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.mappingsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.mappingsPanel.Location = new System.Drawing.Point(12, 12);
            this.mappingsPanel.Name = "mappingsPanel";
            this.mappingsPanel.Size = new System.Drawing.Size(460, 236);
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new System.Drawing.Point(266, 258);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 28);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OnOkClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(372, 258);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 28);
            this.cancelButton.Text = "Cancel";
            // 
            // MailMergeVariableMappingsEditorXtraForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(484, 298);
            this.Controls.Add(this.mappingsPanel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MinimizeBox = false;
            this.Name = "MailMergeVariableMappingsEditorXtraForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Variables and columns";
            this.ResumeLayout(false);
        }
    }
}
