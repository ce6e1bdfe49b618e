/*
 * Lets the user fill in a template's variables in a modal dialog: the editor receives the
 * template's values and definitions when the form loads, and OK commits them before the form
 * closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.UI.Variables;

namespace Polenter.Cytenia.UI.FileMenu.CreatingDocument
{
    /// <summary>
    /// Asks for the values of a template's variables before a document is created from it; on OK
    /// the values are written into the template.
    /// </summary>
    public class EditTemplateVariablesXtraForm : XtraForm
    {
        private readonly CyteniaDocument template;
        private VariableValuesEditorXtraUserControl variableValuesEditor;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public EditTemplateVariablesXtraForm(CyteniaDocument template, string fileName)
        {
            this.template = template;
            InitializeComponent();
            Text = Path.GetFileName(fileName);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            variableValuesEditor.Initialize(template.VariableValues, template.VariableDefinitions);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Commit runs before DialogResult is set, because setting it closes the modal form;
            // the Cancel button closes without calling Commit.
            variableValuesEditor.Commit();
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.variableValuesEditor = new VariableValuesEditorXtraUserControl();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // variableValuesEditor
            // 
            this.variableValuesEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.variableValuesEditor.Location = new System.Drawing.Point(12, 12);
            this.variableValuesEditor.Name = "variableValuesEditor";
            this.variableValuesEditor.Size = new System.Drawing.Size(524, 271);
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.Location = new System.Drawing.Point(330, 293);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 28);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OnOkClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(436, 293);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 28);
            this.cancelButton.Text = "Cancel";
            // 
            // EditTemplateVariablesXtraForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(548, 333);
            this.Controls.Add(this.variableValuesEditor);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MinimizeBox = false;
            this.Name = "EditTemplateVariablesXtraForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
