using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ServiceLocation;

namespace Polenter.Cytenia.UI.FileMenu
{
    /// <summary>
    /// Backstage "New" tab: creates an empty document in the main window's editor, asking first
    /// to save a modified one.
    /// </summary>
    public class NewDocumentXtraUserControl : XtraUserControl
    {
        private SimpleButton newDocumentButton;

        public NewDocumentXtraUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// False when the user cancels the prompt to save the current document.
        /// </summary>
        public bool CreateNewDocument()
        {
            return GlobalServices.GetMainRibbon().RichEditControl.CreateNewDocumentSavingOldOne();
        }

        private void OnNewDocumentClick(object sender, EventArgs e)
        {
            // The file menu closes once the new document is there, as after opening one.
            if (CreateNewDocument())
                GlobalServices.GetMainRibbon().RefreshRibbonState();
        }

        private void InitializeComponent()
        {
            this.newDocumentButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // newDocumentButton
            // 
            this.newDocumentButton.Location = new System.Drawing.Point(20, 20);
            this.newDocumentButton.Name = "newDocumentButton";
            this.newDocumentButton.Size = new System.Drawing.Size(200, 60);
            this.newDocumentButton.Text = "Blank document";
            this.newDocumentButton.Click += new EventHandler(this.OnNewDocumentClick);
            // 
            // NewDocumentXtraUserControl
            // 
            this.Controls.Add(this.newDocumentButton);
            this.Dock = DockStyle.Fill;
            this.Name = "NewDocumentXtraUserControl";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }
    }
}
