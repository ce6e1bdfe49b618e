#pragma warning disable 1591

namespace Polenter.Cytenia.UI.SpellChecking
{
    partial class DictionaryListXtraForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DictionaryListXtraForm));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.listBoxActiveDictionaries = new DevExpress.XtraEditors.ListBoxControl();
            this.listBoxDictionaries = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonImportDictionary = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonActivate = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDeactivate = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroupData = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemActiveDictionaries = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDictionaries = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemImportDictionary = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemButtonActivate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemButtonDeactivate = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemDeactivate = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemButtonClose = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemBottomRight = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItemBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItemMiddle = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItemRight = new DevExpress.XtraLayout.EmptySpaceItem();
            this.simpleButtonExportDictionary = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItemExportDictionary = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemButtonOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.comboBoxEditProgramSettings = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlItemProgramSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem9LeftBottom = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditProgramSettings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxActiveDictionaries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDictionaries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDictionaries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActiveDictionaries)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonActivate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonDeactivate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportDictionary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottomRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9LeftBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemDeactivate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemMiddle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExportDictionary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProgramSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.listBoxActiveDictionaries);
            this.layoutControl.Controls.Add(this.listBoxDictionaries);
            this.layoutControl.Controls.Add(this.simpleButtonClose);
            this.layoutControl.Controls.Add(this.simpleButtonImportDictionary);
            this.layoutControl.Controls.Add(this.simpleButtonActivate);
            this.layoutControl.Controls.Add(this.simpleButtonDeactivate);
            this.layoutControl.Controls.Add(this.simpleButtonExportDictionary);
            this.layoutControl.Controls.Add(this.simpleButtonOk);
            this.layoutControl.Controls.Add(this.comboBoxEditProgramSettings);
            resources.ApplyResources(this.layoutControl, "layoutControl");
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(870, 205, 373, 539);
            this.layoutControl.Root = this.layoutControlGroupData;
            // 
            // listBoxActiveDictionaries
            // 
            resources.ApplyResources(this.listBoxActiveDictionaries, "listBoxActiveDictionaries");
            this.listBoxActiveDictionaries.Name = "listBoxActiveDictionaries";
            this.listBoxActiveDictionaries.StyleController = this.layoutControl;
            // 
            // listBoxDictionaries
            // 
            resources.ApplyResources(this.listBoxDictionaries, "listBoxDictionaries");
            this.listBoxDictionaries.Name = "listBoxDictionaries";
            this.listBoxDictionaries.StyleController = this.layoutControl;
            // 
            // simpleButtonClose
            // 
            this.simpleButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.simpleButtonClose, "simpleButtonClose");
            this.simpleButtonClose.Name = "simpleButtonClose";
            this.simpleButtonClose.StyleController = this.layoutControl;
            // 
            // simpleButtonImportDictionary
            // 
            resources.ApplyResources(this.simpleButtonImportDictionary, "simpleButtonImportDictionary");
            this.simpleButtonImportDictionary.Name = "simpleButtonImportDictionary";
            this.simpleButtonImportDictionary.StyleController = this.layoutControl;
            // 
            // simpleButtonActivate
            // 
            this.simpleButtonActivate.Image = Glyphs.arrow_right_green_32_32_32;
            this.simpleButtonActivate.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            resources.ApplyResources(this.simpleButtonActivate, "simpleButtonActivate");
            this.simpleButtonActivate.Name = "simpleButtonActivate";
            this.simpleButtonActivate.StyleController = this.layoutControl;
            // 
            // simpleButtonDeactivate
            // 
            this.simpleButtonDeactivate.Image = Glyphs.arrow_left_red_32_32_32;
            this.simpleButtonDeactivate.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            resources.ApplyResources(this.simpleButtonDeactivate, "simpleButtonDeactivate");
            this.simpleButtonDeactivate.Name = "simpleButtonDeactivate";
            this.simpleButtonDeactivate.StyleController = this.layoutControl;
            // 
            // simpleButtonOk
            // 
            resources.ApplyResources(this.simpleButtonOk, "simpleButtonOk");
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.StyleController = this.layoutControl;
            // 
            // layoutControlGroupData
            // 
            resources.ApplyResources(this.layoutControlGroupData, "layoutControlGroupData");
            this.layoutControlGroupData.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupData.GroupBordersVisible = false;
            this.layoutControlGroupData.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemDictionaries,
            this.layoutControlItemActiveDictionaries,
            this.layoutControlItemButtonActivate,
            this.layoutControlItemButtonDeactivate,
            this.layoutControlItemImportDictionary,
            this.emptySpaceItemBottomRight,
            this.layoutControlItemButtonClose,
            this.emptySpaceItem9LeftBottom,
            this.emptySpaceItemDeactivate,
            this.emptySpaceItemMiddle,
            this.layoutControlItemExportDictionary,
            this.layoutControlItemButtonOk,
            this.emptySpaceItemRight,
            this.layoutControlItemProgramSettings,
            this.emptySpaceItemBottom});
            this.layoutControlGroupData.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupData.Name = "layoutControlGroupData";
            this.layoutControlGroupData.Size = new System.Drawing.Size(632, 452);
            this.layoutControlGroupData.TextVisible = false;
            // 
            // layoutControlItemActiveDictionaries
            // 
            this.layoutControlItemActiveDictionaries.Control = this.listBoxActiveDictionaries;
            resources.ApplyResources(this.layoutControlItemActiveDictionaries, "layoutControlItemActiveDictionaries");
            this.layoutControlItemActiveDictionaries.Location = new System.Drawing.Point(346, 0);
            this.layoutControlItemActiveDictionaries.MinSize = new System.Drawing.Size(108, 36);
            this.layoutControlItemActiveDictionaries.Name = "layoutControlItemActiveDictionaries";
            this.layoutControlItemActiveDictionaries.Size = new System.Drawing.Size(266, 332);
            this.layoutControlItemActiveDictionaries.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemActiveDictionaries.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemActiveDictionaries.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutControlItemDictionaries
            // 
            this.layoutControlItemDictionaries.Control = this.listBoxDictionaries;
            resources.ApplyResources(this.layoutControlItemDictionaries, "layoutControlItemDictionaries");
            this.layoutControlItemDictionaries.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemDictionaries.MinSize = new System.Drawing.Size(108, 36);
            this.layoutControlItemDictionaries.Name = "layoutControlItemDictionaries";
            this.layoutControlItemDictionaries.Size = new System.Drawing.Size(244, 332);
            this.layoutControlItemDictionaries.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemDictionaries.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemDictionaries.TextSize = new System.Drawing.Size(104, 13);
            // 
            // layoutControlItemImportDictionary
            // 
            this.layoutControlItemImportDictionary.Control = this.simpleButtonImportDictionary;
            resources.ApplyResources(this.layoutControlItemImportDictionary, "layoutControlItemImportDictionary");
            this.layoutControlItemImportDictionary.Location = new System.Drawing.Point(0, 332);
            this.layoutControlItemImportDictionary.MaxSize = new System.Drawing.Size(120, 26);
            this.layoutControlItemImportDictionary.MinSize = new System.Drawing.Size(120, 26);
            this.layoutControlItemImportDictionary.Name = "layoutControlItemImportDictionary";
            this.layoutControlItemImportDictionary.Size = new System.Drawing.Size(120, 26);
            this.layoutControlItemImportDictionary.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemImportDictionary.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemImportDictionary.TextToControlDistance = 0;
            this.layoutControlItemImportDictionary.TextVisible = false;
            // 
            // layoutControlItemButtonActivate
            // 
            this.layoutControlItemButtonActivate.Control = this.simpleButtonActivate;
            resources.ApplyResources(this.layoutControlItemButtonActivate, "layoutControlItemButtonActivate");
            this.layoutControlItemButtonActivate.Location = new System.Drawing.Point(244, 97);
            this.layoutControlItemButtonActivate.MaxSize = new System.Drawing.Size(102, 59);
            this.layoutControlItemButtonActivate.MinSize = new System.Drawing.Size(102, 59);
            this.layoutControlItemButtonActivate.Name = "layoutControlItemButtonActivate";
            this.layoutControlItemButtonActivate.Size = new System.Drawing.Size(102, 59);
            this.layoutControlItemButtonActivate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemButtonActivate.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemButtonActivate.TextToControlDistance = 0;
            this.layoutControlItemButtonActivate.TextVisible = false;
            // 
            // layoutControlItemButtonDeactivate
            // 
            this.layoutControlItemButtonDeactivate.Control = this.simpleButtonDeactivate;
            resources.ApplyResources(this.layoutControlItemButtonDeactivate, "layoutControlItemButtonDeactivate");
            this.layoutControlItemButtonDeactivate.Location = new System.Drawing.Point(244, 156);
            this.layoutControlItemButtonDeactivate.MaxSize = new System.Drawing.Size(102, 59);
            this.layoutControlItemButtonDeactivate.MinSize = new System.Drawing.Size(102, 59);
            this.layoutControlItemButtonDeactivate.Name = "layoutControlItemButtonDeactivate";
            this.layoutControlItemButtonDeactivate.Size = new System.Drawing.Size(102, 59);
            this.layoutControlItemButtonDeactivate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemButtonDeactivate.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemButtonDeactivate.TextToControlDistance = 0;
            this.layoutControlItemButtonDeactivate.TextVisible = false;
            // 
            // emptySpaceItemDeactivate
            // 
            this.emptySpaceItemDeactivate.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItemDeactivate, "emptySpaceItemDeactivate");
            this.emptySpaceItemDeactivate.Location = new System.Drawing.Point(244, 0);
            this.emptySpaceItemDeactivate.Name = "emptySpaceItemDeactivate";
            this.emptySpaceItemDeactivate.Size = new System.Drawing.Size(102, 97);
            this.emptySpaceItemDeactivate.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemButtonClose
            // 
            this.layoutControlItemButtonClose.Control = this.simpleButtonClose;
            resources.ApplyResources(this.layoutControlItemButtonClose, "layoutControlItemButtonClose");
            this.layoutControlItemButtonClose.Location = new System.Drawing.Point(492, 406);
            this.layoutControlItemButtonClose.MaxSize = new System.Drawing.Size(120, 26);
            this.layoutControlItemButtonClose.MinSize = new System.Drawing.Size(120, 26);
            this.layoutControlItemButtonClose.Name = "layoutControlItemButtonClose";
            this.layoutControlItemButtonClose.Size = new System.Drawing.Size(120, 26);
            this.layoutControlItemButtonClose.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemButtonClose.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemButtonClose.TextToControlDistance = 0;
            this.layoutControlItemButtonClose.TextVisible = false;
            // 
            // emptySpaceItemBottomRight
            // 
            this.emptySpaceItemBottomRight.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItemBottomRight, "emptySpaceItemBottomRight");
            this.emptySpaceItemBottomRight.Location = new System.Drawing.Point(120, 332);
            this.emptySpaceItemBottomRight.Name = "emptySpaceItemBottomRight";
            this.emptySpaceItemBottomRight.Size = new System.Drawing.Size(372, 26);
            this.emptySpaceItemBottomRight.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItemBottom
            // 
            this.emptySpaceItemBottom.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItemBottom, "emptySpaceItemBottom");
            this.emptySpaceItemBottom.Location = new System.Drawing.Point(0, 382);
            this.emptySpaceItemBottom.MaxSize = new System.Drawing.Size(0, 24);
            this.emptySpaceItemBottom.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItemBottom.Name = "emptySpaceItemBottom";
            this.emptySpaceItemBottom.Size = new System.Drawing.Size(612, 24);
            this.emptySpaceItemBottom.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItemBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItemMiddle
            // 
            this.emptySpaceItemMiddle.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItemMiddle, "emptySpaceItemMiddle");
            this.emptySpaceItemMiddle.Location = new System.Drawing.Point(244, 215);
            this.emptySpaceItemMiddle.Name = "emptySpaceItemMiddle";
            this.emptySpaceItemMiddle.Size = new System.Drawing.Size(102, 117);
            this.emptySpaceItemMiddle.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItemRight
            // 
            this.emptySpaceItemRight.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItemRight, "emptySpaceItemRight");
            this.emptySpaceItemRight.Location = new System.Drawing.Point(0, 358);
            this.emptySpaceItemRight.Name = "emptySpaceItemRight";
            this.emptySpaceItemRight.Size = new System.Drawing.Size(346, 24);
            this.emptySpaceItemRight.TextSize = new System.Drawing.Size(0, 0);
            // 
            // simpleButtonExportDictionary
            // 
            resources.ApplyResources(this.simpleButtonExportDictionary, "simpleButtonExportDictionary");
            this.simpleButtonExportDictionary.Name = "simpleButtonExportDictionary";
            this.simpleButtonExportDictionary.StyleController = this.layoutControl;
            // 
            // layoutControlItemExportDictionary
            // 
            this.layoutControlItemExportDictionary.Control = this.simpleButtonExportDictionary;
            resources.ApplyResources(this.layoutControlItemExportDictionary, "layoutControlItemExportDictionary");
            this.layoutControlItemExportDictionary.Location = new System.Drawing.Point(492, 332);
            this.layoutControlItemExportDictionary.MaxSize = new System.Drawing.Size(120, 26);
            this.layoutControlItemExportDictionary.MinSize = new System.Drawing.Size(120, 26);
            this.layoutControlItemExportDictionary.Name = "layoutControlItemExportDictionary";
            this.layoutControlItemExportDictionary.Size = new System.Drawing.Size(120, 26);
            this.layoutControlItemExportDictionary.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemExportDictionary.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemExportDictionary.TextToControlDistance = 0;
            this.layoutControlItemExportDictionary.TextVisible = false;
            // 
            // layoutControlItemButtonOk
            // 
            this.layoutControlItemButtonOk.Control = this.simpleButtonOk;
            resources.ApplyResources(this.layoutControlItemButtonOk, "layoutControlItemButtonOk");
            this.layoutControlItemButtonOk.Location = new System.Drawing.Point(372, 406);
            this.layoutControlItemButtonOk.MaxSize = new System.Drawing.Size(120, 26);
            this.layoutControlItemButtonOk.MinSize = new System.Drawing.Size(120, 26);
            this.layoutControlItemButtonOk.Name = "layoutControlItemButtonOk";
            this.layoutControlItemButtonOk.Size = new System.Drawing.Size(120, 26);
            this.layoutControlItemButtonOk.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemButtonOk.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemButtonOk.TextToControlDistance = 0;
            this.layoutControlItemButtonOk.TextVisible = false;
            // 
            // comboBoxEditProgramSettings
            // 
            resources.ApplyResources(this.comboBoxEditProgramSettings, "comboBoxEditProgramSettings");
            this.comboBoxEditProgramSettings.Name = "comboBoxEditProgramSettings";
            this.comboBoxEditProgramSettings.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditProgramSettings.Properties.Buttons"))))});
            this.comboBoxEditProgramSettings.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditProgramSettings.Properties.Items"),
            resources.GetString("comboBoxEditProgramSettings.Properties.Items1")});
            this.comboBoxEditProgramSettings.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditProgramSettings.StyleController = this.layoutControl;
            // 
            // layoutControlItemProgramSettings
            // 
            this.layoutControlItemProgramSettings.Control = this.comboBoxEditProgramSettings;
            resources.ApplyResources(this.layoutControlItemProgramSettings, "layoutControlItemProgramSettings");
            this.layoutControlItemProgramSettings.Location = new System.Drawing.Point(346, 358);
            this.layoutControlItemProgramSettings.Name = "layoutControlItemProgramSettings";
            this.layoutControlItemProgramSettings.Size = new System.Drawing.Size(266, 24);
            this.layoutControlItemProgramSettings.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemProgramSettings.TextToControlDistance = 0;
            this.layoutControlItemProgramSettings.TextVisible = false;
            // 
            // emptySpaceItem9LeftBottom
            // 
            this.emptySpaceItem9LeftBottom.AllowHotTrack = false;
            resources.ApplyResources(this.emptySpaceItem9LeftBottom, "emptySpaceItem9LeftBottom");
            this.emptySpaceItem9LeftBottom.Location = new System.Drawing.Point(0, 406);
            this.emptySpaceItem9LeftBottom.Name = "emptySpaceItem9LeftBottom";
            this.emptySpaceItem9LeftBottom.Size = new System.Drawing.Size(372, 26);
            this.emptySpaceItem9LeftBottom.TextSize = new System.Drawing.Size(0, 0);
            // 
            // DictionaryListXtraForm
            // 
            this.AcceptButton = this.simpleButtonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.simpleButtonClose;
            this.Controls.Add(this.layoutControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DictionaryListXtraForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditProgramSettings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxActiveDictionaries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDictionaries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDictionaries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemActiveDictionaries)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonActivate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonDeactivate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportDictionary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottomRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9LeftBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemDeactivate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemMiddle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemExportDictionary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButtonOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProgramSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemBottom)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupData;
        private DevExpress.XtraEditors.SimpleButton simpleButtonClose;
        private DevExpress.XtraEditors.SimpleButton simpleButtonImportDictionary;
        private DevExpress.XtraEditors.ListBoxControl listBoxActiveDictionaries;
        private DevExpress.XtraEditors.ListBoxControl listBoxDictionaries;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemActiveDictionaries;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDictionaries;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImportDictionary;
        private DevExpress.XtraEditors.SimpleButton simpleButtonActivate;
        private DevExpress.XtraEditors.SimpleButton simpleButtonDeactivate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemButtonActivate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemButtonDeactivate;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemDeactivate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemButtonClose;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemBottomRight;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemBottom;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemMiddle;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemRight;
        private DevExpress.XtraEditors.SimpleButton simpleButtonExportDictionary;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemExportDictionary;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOk;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemButtonOk;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditProgramSettings;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProgramSettings;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9LeftBottom;
    }
}

#pragma warning restore 1591
