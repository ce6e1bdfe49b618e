/*
 * Shows the licence type and the trial days left, both read from the LicenseBase instance, and
 * turns the user's choice into the dialog result. The constructor fills the labels right after
 * InitializeComponent has created them. A key file that is accepted closes the dialog with OK. One
 * that is not accepted leaves the dialog open with the labels read again.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Licensing3;

namespace Polenter.Cytenia.UI.Licensing
{
    /// <summary>
    /// Asks for activation: shows the licence state and the trial days left. A key file can be
    /// chosen (LicenseBase.BrowseLicenseFile), the trial gone on with (OK), or the program left
    /// (Cancel; the main window then closes).
    /// </summary>
    public class ActivationXtraForm : XtraForm
    {
        private LabelControl stateLabel;
        private LabelControl daysLabel;
        private SimpleButton activateButton;
        private SimpleButton continueButton;
        private SimpleButton cancelButton;

        public ActivationXtraForm()
        {
            InitializeComponent();
            ShowLicenseState();
        }

        private void ShowLicenseState()
        {
            LicenseBase license = LicenseBase.GetInstance();
            this.stateLabel.Text = license.GetLicenseTypeName();
            // GetDaysRemaining is called only while IsInTrial is true; in any other state the
            // label shows 0 days.
            this.daysLabel.Text = string.Format("Trial days left: {0}", license.IsInTrial() ? license.GetDaysRemaining() : 0);
        }

        private void OnActivateClick(object sender, EventArgs e)
        {
            if (LicenseBase.GetInstance().BrowseLicenseFile())
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            // The key file was not accepted, so the dialog stays open and the labels are read
            // again from the licence.
            ShowLicenseState();
        }

        private void InitializeComponent()
        {
            this.stateLabel = new LabelControl();
            this.daysLabel = new LabelControl();
            this.activateButton = new SimpleButton();
            this.continueButton = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.SuspendLayout();
            // 
            // stateLabel
            // 
            this.stateLabel.AutoSize = false;
            this.stateLabel.Location = new System.Drawing.Point(12, 12);
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.Size = new System.Drawing.Size(360, 20);
            // 
            // daysLabel
            // 
            this.daysLabel.AutoSize = false;
            this.daysLabel.Location = new System.Drawing.Point(12, 36);
            this.daysLabel.Name = "daysLabel";
            this.daysLabel.Size = new System.Drawing.Size(360, 20);
            // 
            // activateButton
            // 
            this.activateButton.Location = new System.Drawing.Point(12, 68);
            this.activateButton.Name = "activateButton";
            this.activateButton.Size = new System.Drawing.Size(116, 28);
            this.activateButton.Text = "Activation key...";
            this.activateButton.Click += new EventHandler(this.OnActivateClick);
            // 
            // continueButton
            // 
            this.continueButton.DialogResult = DialogResult.OK;
            this.continueButton.Location = new System.Drawing.Point(134, 68);
            this.continueButton.Name = "continueButton";
            this.continueButton.Size = new System.Drawing.Size(116, 28);
            this.continueButton.Text = "Continue trial";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(256, 68);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(116, 28);
            this.cancelButton.Text = "Cancel";
            // 
            // ActivationXtraForm
            // 
            this.AcceptButton = this.continueButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 108);
            this.Controls.Add(this.stateLabel);
            this.Controls.Add(this.daysLabel);
            this.Controls.Add(this.activateButton);
            this.Controls.Add(this.continueButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationXtraForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }
    }
}
