/*
 * Fills the description and author boxes from the editor's document header whenever the tab is
 * entered, and on Save as passes both texts to the editor's SaveDocument. The ribbon state is
 * refreshed only when SaveDocument returns true; any exception from saving is logged and shown in
 * a message box instead of escaping the click handler.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Navigation;
using Polenter.Cytenia.Data;
using ServiceLocation;

namespace Polenter.Cytenia.UI.FileMenu
{
    /// <summary>
    /// Backstage "Save" tab: saves the document under a new name, with the description and author
    /// kept in its header.
    /// </summary>
    public class SaveDocumentXtraUserControl : XtraUserControl, ITabNavigator
    {
        private LabelControl descriptionLabel;
        private TextEdit descriptionEdit;
        private LabelControl authorLabel;
        private TextEdit authorEdit;
        private SimpleButton saveAsButton;

        public SaveDocumentXtraUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the header of the document in the editor each time the tab is entered.
        /// </summary>
        public void EnterTab()
        {
            // Unsaved text in the boxes is replaced each time the tab is entered, because both
            // boxes are reloaded from the header.
            CyteniaDocumentHeader header = GlobalServices.GetMainRibbon().RichEditControl.GetOrCreateDocument().Header;
            this.descriptionEdit.Text = header.Description;
            this.authorEdit.Text = header.Author;
        }

        private void OnSaveAsClick(object sender, EventArgs e)
        {
            try
            {
                // The file menu closes only after a save; a cancelled dialog leaves it open.
                if (GlobalServices.GetMainRibbon().RichEditControl.SaveDocument(true, this.descriptionEdit.Text, this.authorEdit.Text))
                    GlobalServices.GetMainRibbon().RefreshRibbonState();
            }
            catch (Exception ex)
            {
                Log.Default.WriteError(ex);
                UIHelper.ShowErrorMessageBox(ex);
            }
        }

        private void InitializeComponent()
        {
            this.descriptionLabel = new LabelControl();
            this.descriptionEdit = new TextEdit();
            this.authorLabel = new LabelControl();
            this.authorEdit = new TextEdit();
            this.saveAsButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(20, 20);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Text = "Description:";
            // 
            // descriptionEdit
            // 
            this.descriptionEdit.Location = new System.Drawing.Point(20, 40);
            this.descriptionEdit.Name = "descriptionEdit";
            this.descriptionEdit.Size = new System.Drawing.Size(360, 20);
            // 
            // authorLabel
            // 
            this.authorLabel.Location = new System.Drawing.Point(20, 72);
            this.authorLabel.Name = "authorLabel";
            this.authorLabel.Text = "Author:";
            // 
            // authorEdit
            // 
            this.authorEdit.Location = new System.Drawing.Point(20, 92);
            this.authorEdit.Name = "authorEdit";
            this.authorEdit.Size = new System.Drawing.Size(360, 20);
            // 
            // saveAsButton
            // 
            this.saveAsButton.Location = new System.Drawing.Point(20, 130);
            this.saveAsButton.Name = "saveAsButton";
            this.saveAsButton.Size = new System.Drawing.Size(200, 60);
            this.saveAsButton.Text = "Save as...";
            this.saveAsButton.Click += new EventHandler(this.OnSaveAsClick);
            // 
            // SaveDocumentXtraUserControl
            // 
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.descriptionEdit);
            this.Controls.Add(this.authorLabel);
            this.Controls.Add(this.authorEdit);
            this.Controls.Add(this.saveAsButton);
            this.Dock = DockStyle.Fill;
            this.Name = "SaveDocumentXtraUserControl";
            this.Size = new System.Drawing.Size(600, 400);
            this.ResumeLayout(false);
        }
    }
}
