/*
 * Offers two ways to open a template: each choice button sets OpenMode and closes with OK, while
 * Cancel or Escape closes with Cancel and this form never sets OpenMode. Enter chooses creating a
 * new document, because that is the accept button.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Polenter.Cytenia.Starting;

namespace Polenter.Cytenia.UI.FileMenu.OpeningDocument
{
    /// <summary>
    /// Asks how a template with variables given at startup is opened: for editing, or as the
    /// source of a new document. OK carries the choice in OpenMode; Cancel ends the start.
    /// </summary>
    public class OpenTemplateXtraForm : XtraForm
    {
        private LabelControl messageLabel;
        private SimpleButton editTemplateButton;
        private SimpleButton createDocumentButton;
        private SimpleButton cancelButton;

        public OpenTemplateXtraForm(string fileName)
        {
            InitializeComponent();
            // Only the file name part of the path is shown.
            this.messageLabel.Text = string.Format("\"{0}\" is a template with variables. How do you want to open it?", Path.GetFileName(fileName));
        }

        public OpenMode OpenMode { get; private set; }

        private void OnEditTemplateClick(object sender, EventArgs e)
        {
            // Editing the template means opening it as an ordinary document.
            this.OpenMode = OpenMode.OpenDocument;
            this.DialogResult = DialogResult.OK;
        }

        private void OnCreateDocumentClick(object sender, EventArgs e)
        {
            this.OpenMode = OpenMode.CreateDocumentFromTemplate;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.messageLabel = new LabelControl();
            this.editTemplateButton = new SimpleButton();
            this.createDocumentButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = false;
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(360, 40);
            // 
            // createDocumentButton
            // 
            this.createDocumentButton.Location = new System.Drawing.Point(12, 60);
            this.createDocumentButton.Name = "createDocumentButton";
            this.createDocumentButton.Size = new System.Drawing.Size(360, 28);
            this.createDocumentButton.Text = "Create a new document from the template";
            this.createDocumentButton.Click += new EventHandler(this.OnCreateDocumentClick);
            // 
            // editTemplateButton
            // 
            this.editTemplateButton.Location = new System.Drawing.Point(12, 94);
            this.editTemplateButton.Name = "editTemplateButton";
            this.editTemplateButton.Size = new System.Drawing.Size(360, 28);
            this.editTemplateButton.Text = "Open the template for editing";
            this.editTemplateButton.Click += new EventHandler(this.OnEditTemplateClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(272, 136);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 28);
            this.cancelButton.Text = "Cancel";
            // 
            // OpenTemplateXtraForm
            // 
            this.AcceptButton = this.createDocumentButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 176);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.createDocumentButton);
            this.Controls.Add(this.editTemplateButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenTemplateXtraForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }
    }
}
