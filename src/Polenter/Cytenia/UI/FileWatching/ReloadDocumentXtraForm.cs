/*
 * Asks whether to reload the open document after an outside change. The path is taken from the
 * file watcher when the form is constructed and kept, so Reload loads that path even if the
 * watcher's path changes later. Reload closes with OK only after the load returns; Keep mine
 * closes with Cancel and leaves the editor as it is.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ServiceLocation;

namespace Polenter.Cytenia.UI.FileWatching
{
    /// <summary>
    /// Tells that the open document was changed on disk by another program and offers to load it
    /// again; Reload loads the watched file into the main window's editor.
    /// </summary>
    public class ReloadDocumentXtraForm : XtraForm
    {
        private LabelControl messageLabel;
        private SimpleButton reloadButton;
        private SimpleButton keepButton;
        private readonly string fileName;

        public ReloadDocumentXtraForm()
        {
            InitializeComponent();
            this.fileName = GlobalServices.GetFileWatcher().GetCurrentPath();
            this.messageLabel.Text = string.Format("\"{0}\" was changed by another program. Do you want to reload it?", Path.GetFileName(this.fileName));
        }

        private void OnReloadClick(object sender, EventArgs e)
        {
            GlobalServices.GetMainRibbon().RichEditControl.LoadDocument(this.fileName);
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.messageLabel = new LabelControl();
            this.reloadButton = new SimpleButton();
            this.keepButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = false;
            this.messageLabel.Location = new System.Drawing.Point(12, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(360, 40);
            // 
            // reloadButton
            // 
            this.reloadButton.Location = new System.Drawing.Point(166, 64);
            this.reloadButton.Name = "reloadButton";
            this.reloadButton.Size = new System.Drawing.Size(100, 28);
            this.reloadButton.Text = "Reload";
            this.reloadButton.Click += new EventHandler(this.OnReloadClick);
            // 
            // keepButton
            // 
            this.keepButton.DialogResult = DialogResult.Cancel;
            this.keepButton.Location = new System.Drawing.Point(272, 64);
            this.keepButton.Name = "keepButton";
            this.keepButton.Size = new System.Drawing.Size(100, 28);
            this.keepButton.Text = "Keep mine";
            // 
            // ReloadDocumentXtraForm
            // 
            this.AcceptButton = this.reloadButton;
            this.CancelButton = this.keepButton;
            this.ClientSize = new System.Drawing.Size(384, 104);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.reloadButton);
            this.Controls.Add(this.keepButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReloadDocumentXtraForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }
    }
}
