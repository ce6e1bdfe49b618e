/*
 * Asks in a modal dialog what to do about a missing file. Each action button stores its choice and
 * closes with OK; Cancel, Escape or closing the window leave the field at Cancel, the enum's first
 * value, so callers read SelectedAction once the dialog has closed.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Polenter.Cytenia.UI.FileMenu
{
    /// <summary>
    /// Tells that a listed document's file is gone and asks what to do: remove the entry from the
    /// list, look for the document, or nothing.
    /// </summary>
    public class FileNotFoundXtraForm : XtraForm
    {
        public enum Action
        {
            Cancel,
            DeleteLink,
            FindDocument
        }

        private LabelControl messageLabel;
        private SimpleButton deleteLinkButton;
        private SimpleButton findDocumentButton;
        private SimpleButton cancelButton;
        private Action selectedAction;

        public FileNotFoundXtraForm(string fileName)
        {
            InitializeComponent();
            this.messageLabel.Text = string.Format("The file \"{0}\" was not found.", fileName);
        }

        /// <summary>
        /// Cancel until one of the two action buttons is clicked.
        /// </summary>
        public Action SelectedAction()
        {
            return this.selectedAction;
        }

        private void OnDeleteLinkClick(object sender, EventArgs e)
        {
            this.selectedAction = Action.DeleteLink;
            this.DialogResult = DialogResult.OK;
        }

        private void OnFindDocumentClick(object sender, EventArgs e)
        {
            this.selectedAction = Action.FindDocument;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Enter presses the find button, which is the accept button, and Escape presses the cancel
        /// button.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new LabelControl();
            this.findDocumentButton = new SimpleButton();
            this.deleteLinkButton = new SimpleButton();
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
            // findDocumentButton
            // 
            this.findDocumentButton.Location = new System.Drawing.Point(12, 60);
            this.findDocumentButton.Name = "findDocumentButton";
            this.findDocumentButton.Size = new System.Drawing.Size(360, 28);
            this.findDocumentButton.Text = "Find the document...";
            this.findDocumentButton.Click += new EventHandler(this.OnFindDocumentClick);
            // 
            // deleteLinkButton
            // 
            this.deleteLinkButton.Location = new System.Drawing.Point(12, 94);
            this.deleteLinkButton.Name = "deleteLinkButton";
            this.deleteLinkButton.Size = new System.Drawing.Size(360, 28);
            this.deleteLinkButton.Text = "Remove the document from the list";
            this.deleteLinkButton.Click += new EventHandler(this.OnDeleteLinkClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(272, 136);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(100, 28);
            this.cancelButton.Text = "Cancel";
            // 
            // FileNotFoundXtraForm
            // 
            this.AcceptButton = this.findDocumentButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 176);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.findDocumentButton);
            this.Controls.Add(this.deleteLinkButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileNotFoundXtraForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }
    }
}
