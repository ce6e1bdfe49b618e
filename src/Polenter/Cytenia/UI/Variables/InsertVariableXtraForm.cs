/*
 * Dialog that collects a variable name and type for a DOCVARIABLE field. Each edit of the name box
 * revalidates the name and enables or disables OK. A VariableTypeLookupEditController drives the
 * type box, and OK adds a missing definition, builds Result and closes.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Polenter.Cytenia.Data;

namespace Polenter.Cytenia.UI.Variables
{
    /// <summary>
    /// Asks for the name and type of a variable to insert. On OK, Result is the field code
    /// (DOCVARIABLE name) and a variable not yet defined in the document is added with the chosen
    /// type.
    /// </summary>
    public class InsertVariableXtraForm : XtraForm
    {
        private readonly CyteniaDocument document;
        private LabelControl nameLabel;
        private TextEdit nameTextEdit;
        private LabelControl typeLabel;
        private LookUpEdit typeLookUpEdit;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private VariableTypeLookupEditController typeController;

        public InsertVariableXtraForm(CyteniaDocument document)
        {
            this.document = document;
            InitializeComponent();
            // The controller needs typeLookUpEdit, so it can only be created after
            // InitializeComponent; the VariableType property depends on it.
            typeController = new VariableTypeLookupEditController(typeLookUpEdit);
        }

        public string VariableName
        {
            // Trimming keeps surrounding spaces out of both the name check and the field code, so
            // " Total " becomes "Total".
            get { return nameTextEdit.Text.Trim(); }
            set { nameTextEdit.Text = value; }
        }

        public VariableType VariableType
        {
            get { return typeController.VariableType; }
            set { typeController.VariableType = value; }
        }

        /// <summary>
        /// The code of the field to insert.
        /// </summary>
        public string Result { get; private set; }

        /// <summary>
        /// Fields are found by the name after DOCVARIABLE as far as it has word characters, so
        /// only such a name can be taken.
        /// </summary>
        private void OnNameChanged(object sender, EventArgs e)
        {
            // For example, "Total_2" enables OK, while "Total 2" or an empty name keeps it
            // disabled.
            okButton.Enabled = Regex.IsMatch(VariableName, @"^\w+$");
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            string name = VariableName;
            // An existing definition is left as it is, so the type chosen here has no effect when
            // the name is already defined.
            if (document.GetVariableDefinition(name) == null)
            {
                document.VariableDefinitions.Add(new VariableDefinition { Name = name, Type = VariableType });
            }
            Result = "DOCVARIABLE " + name;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.nameLabel = new LabelControl();
            this.nameTextEdit = new TextEdit();
            this.typeLabel = new LabelControl();
            this.typeLookUpEdit = new LookUpEdit();
            this.okButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(12, 15);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Text = "Name";
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.Location = new System.Drawing.Point(90, 12);
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.Size = new System.Drawing.Size(232, 20);
            this.nameTextEdit.TextChanged += new EventHandler(this.OnNameChanged);
            // 
            // typeLabel
            // 
            this.typeLabel.Location = new System.Drawing.Point(12, 45);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Text = "Type";
            // 
            // typeLookUpEdit
            // 
            this.typeLookUpEdit.Location = new System.Drawing.Point(90, 42);
            this.typeLookUpEdit.Name = "typeLookUpEdit";
            this.typeLookUpEdit.Size = new System.Drawing.Size(232, 20);
            // 
            // okButton
            // 
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(116, 78);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 28);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OnOkClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(222, 78);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 28);
            this.cancelButton.Text = "Cancel";
            // 
            // InsertVariableXtraForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(334, 118);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextEdit);
            this.Controls.Add(this.typeLabel);
            this.Controls.Add(this.typeLookUpEdit);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertVariableXtraForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Insert variable";
            this.ResumeLayout(false);
        }
    }
}
