/*
 * Shows the product name as the caption and the text from LicenseBase in a fixed label; the OK
 * button is both accept and cancel button, so Enter and Escape close it.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Licensing3;

namespace Polenter.Cytenia.UI.About
{
    /// <summary>
    /// The about box: the product information with the licence state
    /// (LicenseBase.GetProductInformationText).
    /// </summary>
    public class AboutXtraForm : XtraForm
    {
        private LabelControl informationLabel;
        private SimpleButton okButton;

        public AboutXtraForm()
        {
            InitializeComponent();
            this.informationLabel.Text = LicenseBase.GetInstance().GetProductInformationText();
        }

        private void InitializeComponent()
        {
            this.informationLabel = new LabelControl();
            this.okButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // informationLabel
            // 
            this.informationLabel.AutoSize = false;
            this.informationLabel.Location = new System.Drawing.Point(12, 12);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(400, 160);
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(312, 184);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 28);
            this.okButton.Text = "OK";
            // 
            // AboutXtraForm
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(424, 224);
            this.Controls.Add(this.informationLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutXtraForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }
    }
}
