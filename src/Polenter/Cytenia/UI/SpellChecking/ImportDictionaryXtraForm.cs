/*
 * Lets the user pick a dictionary package file and imports it through a SpellCheckerController
 * built on the dictionary directory taken from the global options storage. Each click of the
 * import button runs the whole cycle on its own: the file dialog, the import, then either an error
 * message or a success message followed by the ImportSuccessfull event. The form stays open
 * between imports, and only the close button ends it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Polenter.Cytenia.RichEdit.SpellChecking;
using ServiceLocation;

namespace Polenter.Cytenia.UI.SpellChecking
{
    /// <summary>
    /// Imports dictionary packages (a ZIP archive holding a .dic/.aff pair and description.xml)
    /// into the dictionary folder of the options, one after another until the form is closed.
    /// </summary>
    public class ImportDictionaryXtraForm : XtraForm
    {
        private SimpleButton importButton;
        private SimpleButton closeButton;

        public ImportDictionaryXtraForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raised after each dictionary that was imported.
        /// </summary>
        public event EventHandler ImportSuccessfull;

        private void OnImportClick(object sender, EventArgs e)
        {
            string fileName;
            using (var dialog = new OpenFileDialog())
            {
                dialog.Filter = string.Format("{0} (*{1})|*{1}", Captions.Dictionary, AppSystemData.DictonaryFileExtensionWithDot);
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                fileName = dialog.FileName;
            }

            DictionaryInfo info;
            try
            {
                // The controller is built anew on every click, so a change to the dictionary
                // directory in the options applies to the next import.
                var controller = new SpellCheckerController(GlobalServices.GetOptionsStorage().System.DictionaryDirectory);
                info = controller.ImportDictionary(fileName);
            }
            catch (Exception ex)
            {
                // Any failure, including one from reading the options storage, is logged and
                // shown. The method then returns before the event, so listeners hear only of
                // imports that succeeded.
                Log.Default.WriteError(ex);
                MessageBox.Show(this, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            StringBuilder builder = new StringBuilder();
            builder.AppendLine(Sentences.DictionaryWasImportedSuccessfully);
            builder.AppendLine(string.Format("{0}: {1}", Captions.Dictionary, info.Name));
            MessageBox.Show(this, builder.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            EventHandler handler = ImportSuccessfull;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            this.importButton = new SimpleButton();
            this.closeButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // importButton
            // 
            this.importButton.Location = new System.Drawing.Point(12, 12);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(260, 28);
            this.importButton.Text = "Import a dictionary...";
            this.importButton.Click += new EventHandler(this.OnImportClick);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(172, 52);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(100, 28);
            this.closeButton.Text = "Close";
            // 
            // ImportDictionaryXtraForm
            // 
            this.AcceptButton = this.importButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(284, 92);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportDictionaryXtraForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }
    }
}
