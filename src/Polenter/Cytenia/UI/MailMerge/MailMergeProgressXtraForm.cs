/*
 * Shows mail merge progress in a dialog that has a label, a progress bar and a Cancel button.
 * Callers push each CreatingMailProgress into UpdateProgress, and the form keeps no merge state of
 * its own. A Cancel click asks the service locator's mail merge controller to cancel the merge.
 * The control box is removed, so the button or Escape is the user's only way out.
 */
using Polenter.Cytenia.MailMerge;

namespace Polenter.Cytenia.UI.MailMerge
{
    /// <summary>
    /// The license check in the static constructor validates against this attribute's provider.
    /// </summary>
    [System.ComponentModel.LicenseProvider(typeof(Licensing6.CipherLicenseProvider))]
    public class MailMergeProgressXtraForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
        
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        
        private DevExpress.XtraEditors.SimpleButton cancelSimpleButton;
        
        private DevExpress.XtraEditors.LabelControl infoLabelControl;
        
        private DevExpress.XtraLayout.LayoutControlItem infoLayoutControlItem;
        
        private DevExpress.XtraLayout.LayoutControlItem cancelLayoutControlItem;
        
        private DevExpress.XtraLayout.EmptySpaceItem buttonEmptySpaceItem;
        
        private DevExpress.XtraLayout.EmptySpaceItem spacerEmptySpaceItem;
        
        private DevExpress.XtraLayout.LayoutControlItem progressLayoutControlItem;

        static MailMergeProgressXtraForm()
        {
            // Runs once per type before the first instance is created, so every constructor call
            // is preceded by a license check.
            System.ComponentModel.LicenseManager.Validate(typeof(MailMergeProgressXtraForm));
        }

        public MailMergeProgressXtraForm()
        {
            this.InitializeComponent();
        }

        public void UpdateProgress(CreatingMailProgress progress)
        {
            // Multiplying before dividing keeps integer precision: document 3 of 8 gives 300 / 8 =
            // 37, whereas 3 / 8 * 100 would give 0. A DocumentCount of zero throws
            // DivideByZeroException.
            var percent = progress.DocumentNr * 100 / progress.DocumentCount;

            // The percent stays within 0 to 100 only while DocumentNr does not exceed
            // DocumentCount.
            progressBarControl.EditValue = percent;
            // The format arguments go in the order name, number, count, and the format string's
            // placeholders refer to them by that position.
            infoLabelControl.Text = string.Format(App.Cryptography.ResourceDecryptor.GetString(7048), progress.DocumentName, progress.DocumentNr, progress.DocumentCount);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // The designer also calls OnLoad, so the Click handler is attached only at run time
            // and a designer click never reaches the service locator.
            if (!base.DesignMode)
            {
                this.AttachEvents();
            }
        }

        private void AttachEvents()
        {
            this.cancelSimpleButton.Click += new System.EventHandler(this.cancelSimpleButton_Click);
        }

        private void cancelSimpleButton_Click(object sender, System.EventArgs e)
        {
            // The controller is looked up on every click rather than stored. Because the button
            // carries DialogResult.Cancel, a modally shown form also closes after this handler
            // runs.
            ServiceLocation.GlobalServices.GetMailMergeController().CancelMerge();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // Owned components are released before the base form tears down its controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout items stack vertically in a 644-wide area: the label row at y 0 is 17 high,
        /// the progress bar at 17 is 16 high, and the spacer at 33 is 21 high. The button row at 54
        /// places a 544-wide empty space before the 100-wide Cancel button, and 544 + 100 = 644.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailMergeProgressXtraForm));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.cancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.infoLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.infoLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.buttonEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.spacerEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.progressLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            resources.ApplyResources(this.layoutControl, App.Cryptography.ResourceDecryptor.GetString(7052));
            this.layoutControl.Controls.Add(this.progressBarControl);
            this.layoutControl.Controls.Add(this.cancelSimpleButton);
            this.layoutControl.Controls.Add(this.infoLabelControl);
            this.layoutControl.Name = App.Cryptography.ResourceDecryptor.GetString(7056);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1060, 277, 250, 350);
            this.layoutControl.Root = this.layoutControlGroupRoot;
            // 
            // progressBarControl
            // 
            resources.ApplyResources(this.progressBarControl, App.Cryptography.ResourceDecryptor.GetString(7060));
            this.progressBarControl.Name = App.Cryptography.ResourceDecryptor.GetString(7064);
            this.progressBarControl.StyleController = this.layoutControl;
            // 
            // cancelSimpleButton
            // 
            this.cancelSimpleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelSimpleButton, App.Cryptography.ResourceDecryptor.GetString(7068));
            this.cancelSimpleButton.Name = App.Cryptography.ResourceDecryptor.GetString(7072);
            this.cancelSimpleButton.StyleController = this.layoutControl;
            // 
            // infoLabelControl
            // 
            resources.ApplyResources(this.infoLabelControl, App.Cryptography.ResourceDecryptor.GetString(7076));
            this.infoLabelControl.Name = App.Cryptography.ResourceDecryptor.GetString(7080);
            this.infoLabelControl.StyleController = this.layoutControl;
            // 
            // layoutControlGroupRoot
            // 
            resources.ApplyResources(this.layoutControlGroupRoot, App.Cryptography.ResourceDecryptor.GetString(7084));
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
                this.infoLayoutControlItem,
                this.cancelLayoutControlItem,
                this.buttonEmptySpaceItem,
                this.spacerEmptySpaceItem,
                this.progressLayoutControlItem});
            this.layoutControlGroupRoot.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupRoot.Name = App.Cryptography.ResourceDecryptor.GetString(7088);
            this.layoutControlGroupRoot.Size = new System.Drawing.Size(664, 100);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // infoLayoutControlItem
            // 
            this.infoLayoutControlItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.infoLayoutControlItem.AppearanceItemCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
            this.infoLayoutControlItem.Control = this.infoLabelControl;
            resources.ApplyResources(this.infoLayoutControlItem, App.Cryptography.ResourceDecryptor.GetString(7092));
            this.infoLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.infoLayoutControlItem.MaxSize = new System.Drawing.Size(459, 17);
            this.infoLayoutControlItem.MinSize = new System.Drawing.Size(459, 17);
            this.infoLayoutControlItem.Name = App.Cryptography.ResourceDecryptor.GetString(7096);
            this.infoLayoutControlItem.Size = new System.Drawing.Size(644, 17);
            this.infoLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.infoLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.infoLayoutControlItem.TextToControlDistance = 0;
            this.infoLayoutControlItem.TextVisible = false;
            // 
            // cancelLayoutControlItem
            // 
            this.cancelLayoutControlItem.Control = this.cancelSimpleButton;
            resources.ApplyResources(this.cancelLayoutControlItem, App.Cryptography.ResourceDecryptor.GetString(7100));
            this.cancelLayoutControlItem.Location = new System.Drawing.Point(544, 54);
            this.cancelLayoutControlItem.MaxSize = new System.Drawing.Size(100, 26);
            this.cancelLayoutControlItem.MinSize = new System.Drawing.Size(100, 26);
            this.cancelLayoutControlItem.Name = App.Cryptography.ResourceDecryptor.GetString(7104);
            this.cancelLayoutControlItem.Size = new System.Drawing.Size(100, 26);
            this.cancelLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.cancelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.cancelLayoutControlItem.TextToControlDistance = 0;
            this.cancelLayoutControlItem.TextVisible = false;
            // 
            // buttonEmptySpaceItem
            // 
            this.buttonEmptySpaceItem.AllowHotTrack = false;
            resources.ApplyResources(this.buttonEmptySpaceItem, App.Cryptography.ResourceDecryptor.GetString(7108));
            this.buttonEmptySpaceItem.Location = new System.Drawing.Point(0, 54);
            this.buttonEmptySpaceItem.Name = App.Cryptography.ResourceDecryptor.GetString(7112);
            this.buttonEmptySpaceItem.Size = new System.Drawing.Size(544, 26);
            this.buttonEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // spacerEmptySpaceItem
            // 
            this.spacerEmptySpaceItem.AllowHotTrack = false;
            resources.ApplyResources(this.spacerEmptySpaceItem, App.Cryptography.ResourceDecryptor.GetString(7116));
            this.spacerEmptySpaceItem.Location = new System.Drawing.Point(0, 33);
            this.spacerEmptySpaceItem.Name = App.Cryptography.ResourceDecryptor.GetString(7120);
            this.spacerEmptySpaceItem.Size = new System.Drawing.Size(644, 21);
            this.spacerEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // progressLayoutControlItem
            // 
            this.progressLayoutControlItem.Control = this.progressBarControl;
            resources.ApplyResources(this.progressLayoutControlItem, App.Cryptography.ResourceDecryptor.GetString(7124));
            this.progressLayoutControlItem.Location = new System.Drawing.Point(0, 17);
            this.progressLayoutControlItem.Name = App.Cryptography.ResourceDecryptor.GetString(7128);
            this.progressLayoutControlItem.Size = new System.Drawing.Size(644, 16);
            this.progressLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.progressLayoutControlItem.TextToControlDistance = 0;
            this.progressLayoutControlItem.TextVisible = false;
            // 
            // MailMergeProgressXtraForm
            // 
            resources.ApplyResources(this, App.Cryptography.ResourceDecryptor.GetString(7132));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelSimpleButton;
            this.ControlBox = false;
            this.Controls.Add(this.layoutControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = App.Cryptography.ResourceDecryptor.GetString(7136);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutControlItem)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
