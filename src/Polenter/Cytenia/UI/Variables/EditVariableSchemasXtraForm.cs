/*
 * Hosts a VariableSchemaEditorXtraUserControl initialized with the given definitions. OK and
 * Cancel only set DialogResult, and the form calls no commit of its own, so what gets saved
 * depends entirely on what the editor does with the collection.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.UI.Editor.Variables;

namespace Polenter.Cytenia.UI.Variables
{
    /// <summary>
    /// Edits the type, display format and description of the given variable definitions in place;
    /// the caller passes a copy and takes it over on OK.
    /// </summary>
    public class EditVariableSchemasXtraForm : XtraForm
    {
        private VariableSchemaEditorXtraUserControl schemaEditor;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public EditVariableSchemasXtraForm(VariableDefinitionCollection variableDefinitions)
        {
            InitializeComponent();
            schemaEditor.Initialize(variableDefinitions);
        }

        private void InitializeComponent()
        {
            this.schemaEditor = new VariableSchemaEditorXtraUserControl();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // schemaEditor
            // 
            this.schemaEditor.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.schemaEditor.Location = new System.Drawing.Point(12, 12);
            this.schemaEditor.Name = "schemaEditor";
            this.schemaEditor.Size = new System.Drawing.Size(524, 271);
            // 
            // okButton
            // 
            this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(330, 293);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 28);
            this.okButton.Text = "OK";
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
            // EditVariableSchemasXtraForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(548, 333);
            this.Controls.Add(this.schemaEditor);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MinimizeBox = false;
            this.Name = "EditVariableSchemasXtraForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Variables";
            this.ResumeLayout(false);
        }
    }
}
