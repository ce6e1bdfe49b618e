using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Skins;

namespace Polenter.Cytenia.UI.FileMenu.Options
{
    public partial class GeneralProgramOptionsXtraUserControl
    {
        ///   Erforderliche Designervariable.
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Komponenten-Designer generierter Code

        ///   Erforderliche Methode für die Designerunterstützung. 
        ///   Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralProgramOptionsXtraUserControl));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.autoUpdateCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.databaseDirectoryComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.documentDirectoryComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.skinImageComboBoxEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.dictionaryDirectoryComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cultureComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.autoUpdateLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.directoriesLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.documentDirectoryLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseDirectoryLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.dictionaryDirectoryLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.skinLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.appearanceLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.cultureLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.restartNoticeLabelItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.cultureEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.bottomEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.databaseDirectoryComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentDirectoryComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinImageComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dictionaryDirectoryComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cultureComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoUpdateCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoUpdateLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.directoriesLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentDirectoryLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseDirectoryLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dictionaryDirectoryLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appearanceLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cultureLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.restartNoticeLabelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cultureEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomEmptySpaceItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            resources.ApplyResources(this.layoutControl, "aul");
            this.layoutControl.Controls.Add(this.autoUpdateCheckEdit);
            this.layoutControl.Controls.Add(this.databaseDirectoryComboBoxEdit);
            this.layoutControl.Controls.Add(this.documentDirectoryComboBoxEdit);
            this.layoutControl.Controls.Add(this.skinImageComboBoxEdit);
            this.layoutControl.Controls.Add(this.dictionaryDirectoryComboBoxEdit);
            this.layoutControl.Controls.Add(this.cultureComboBoxEdit);
            this.layoutControl.Name = "aul";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(997, 176, 250, 350);
            this.layoutControl.Root = this.rootLayoutGroup;
            // 
            // autoUpdateCheckEdit
            // 
            resources.ApplyResources(this.autoUpdateCheckEdit, "aun");
            this.autoUpdateCheckEdit.Name = "aun";
            this.autoUpdateCheckEdit.Properties.AccessibleDescription = resources.GetString("aun.Properties.AccessibleDescription");
            this.autoUpdateCheckEdit.Properties.AccessibleName = resources.GetString("aun.Properties.AccessibleName");
            this.autoUpdateCheckEdit.Properties.AutoHeight = ((bool)(resources.GetObject("aun.Properties.AutoHeight")));
            this.autoUpdateCheckEdit.Properties.Caption = resources.GetString("aun.Properties.Caption");
            this.autoUpdateCheckEdit.Properties.DisplayValueChecked = resources.GetString("aun.Properties.DisplayValueChecked");
            this.autoUpdateCheckEdit.Properties.DisplayValueGrayed = resources.GetString("aun.Properties.DisplayValueGrayed");
            this.autoUpdateCheckEdit.Properties.DisplayValueUnchecked = resources.GetString("aun.Properties.DisplayValueUnchecked");
            this.autoUpdateCheckEdit.StyleController = this.layoutControl;
            // 
            // databaseDirectoryComboBoxEdit
            // 
            resources.ApplyResources(this.databaseDirectoryComboBoxEdit, "aup");
            this.databaseDirectoryComboBoxEdit.Name = "aup";
            this.databaseDirectoryComboBoxEdit.Properties.AccessibleDescription = resources.GetString("aup.Properties.AccessibleDescription");
            this.databaseDirectoryComboBoxEdit.Properties.AccessibleName = resources.GetString("aup.Properties.AccessibleName");
            this.databaseDirectoryComboBoxEdit.Properties.AutoHeight = ((bool)(resources.GetObject("aup.AutoHeight")));
            this.databaseDirectoryComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.databaseDirectoryComboBoxEdit.Properties.NullValuePrompt = resources.GetString("aup.Properties.NullValuePrompt");
            this.databaseDirectoryComboBoxEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("aup.Properties.NullValuePromptShowForEmptyValue")));
            this.databaseDirectoryComboBoxEdit.StyleController = this.layoutControl;
            // 
            // documentDirectoryComboBoxEdit
            // 
            resources.ApplyResources(this.documentDirectoryComboBoxEdit, "auq");
            this.documentDirectoryComboBoxEdit.Name = "auq";
            this.documentDirectoryComboBoxEdit.Properties.AccessibleDescription = resources.GetString("auq.Properties.AccessibleDescription");
            this.documentDirectoryComboBoxEdit.Properties.AccessibleName = resources.GetString("auq.Properties.AccessibleName");
            this.documentDirectoryComboBoxEdit.Properties.AutoHeight = ((bool)(resources.GetObject("auq.AutoHeight")));
            this.documentDirectoryComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.documentDirectoryComboBoxEdit.Properties.NullValuePrompt = resources.GetString("auq.Properties.NullValuePrompt");
            this.documentDirectoryComboBoxEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("auq.Properties.NullValuePromptShowForEmptyValue")));
            this.documentDirectoryComboBoxEdit.StyleController = this.layoutControl;
            // 
            // skinImageComboBoxEdit
            // 
            resources.ApplyResources(this.skinImageComboBoxEdit, "auw");
            this.skinImageComboBoxEdit.Name = "auw";
            this.skinImageComboBoxEdit.Properties.AccessibleDescription = resources.GetString("auw.Properties.AccessibleDescription");
            this.skinImageComboBoxEdit.Properties.AccessibleName = resources.GetString("auw.Properties.AccessibleName");
            this.skinImageComboBoxEdit.Properties.AutoHeight = ((bool)(resources.GetObject("auw.AutoHeight")));
            this.skinImageComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("auw.Properties.Buttons"))))});
            this.skinImageComboBoxEdit.Properties.DropDownRows = 20;
            this.skinImageComboBoxEdit.Properties.GlyphAlignment = ((DevExpress.Utils.HorzAlignment)(resources.GetObject("auw.Properties.GlyphAlignment")));
            this.skinImageComboBoxEdit.Properties.NullValuePrompt = resources.GetString("auw.Properties.NullValuePrompt");
            this.skinImageComboBoxEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("auw.Properties.NullValuePromptShowForEmptyValue")));
            this.skinImageComboBoxEdit.StyleController = this.layoutControl;
            // 
            // dictionaryDirectoryComboBoxEdit
            // 
            resources.ApplyResources(this.dictionaryDirectoryComboBoxEdit, "auu");
            this.dictionaryDirectoryComboBoxEdit.Name = "auu";
            this.dictionaryDirectoryComboBoxEdit.Properties.AccessibleDescription = resources.GetString("auu.Properties.AccessibleDescription");
            this.dictionaryDirectoryComboBoxEdit.Properties.AccessibleName = resources.GetString("auu.Properties.AccessibleName");
            this.dictionaryDirectoryComboBoxEdit.Properties.AutoHeight = ((bool)(resources.GetObject("auu.AutoHeight")));
            this.dictionaryDirectoryComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dictionaryDirectoryComboBoxEdit.Properties.NullValuePrompt = resources.GetString("auu.Properties.NullValuePrompt");
            this.dictionaryDirectoryComboBoxEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("auu.Properties.NullValuePromptShowForEmptyValue")));
            this.dictionaryDirectoryComboBoxEdit.StyleController = this.layoutControl;
            // 
            // cultureComboBoxEdit
            // 
            resources.ApplyResources(this.cultureComboBoxEdit, "auz");
            this.cultureComboBoxEdit.Name = "auz";
            this.cultureComboBoxEdit.Properties.AccessibleDescription = resources.GetString("auz.Properties.AccessibleDescription");
            this.cultureComboBoxEdit.Properties.AccessibleName = resources.GetString("auz.Properties.AccessibleName");
            this.cultureComboBoxEdit.Properties.AutoHeight = ((bool)(resources.GetObject("auz.AutoHeight")));
            this.cultureComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("auz.Properties.Buttons"))))});
            this.cultureComboBoxEdit.Properties.DropDownRows = 20;
            this.cultureComboBoxEdit.Properties.NullValuePrompt = resources.GetString("auz.Properties.NullValuePrompt");
            this.cultureComboBoxEdit.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("auz.Properties.NullValuePromptShowForEmptyValue")));
            this.cultureComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cultureComboBoxEdit.StyleController = this.layoutControl;
            // 
            // rootLayoutGroup
            // 
            resources.ApplyResources(this.rootLayoutGroup, "aum");
            this.rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.autoUpdateLayoutItem,
            this.directoriesLayoutGroup,
            this.appearanceLayoutGroup});
            this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutGroup.Name = "aum";
            this.rootLayoutGroup.Size = new System.Drawing.Size(659, 314);
            this.rootLayoutGroup.TextVisible = false;
            // 
            // autoUpdateLayoutItem
            // 
            resources.ApplyResources(this.autoUpdateLayoutItem, "auo");
            this.autoUpdateLayoutItem.Control = this.autoUpdateCheckEdit;
            this.autoUpdateLayoutItem.Location = new System.Drawing.Point(0, 251);
            this.autoUpdateLayoutItem.Name = "auo";
            this.autoUpdateLayoutItem.Size = new System.Drawing.Size(639, 43);
            this.autoUpdateLayoutItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 20, 0);
            this.autoUpdateLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.autoUpdateLayoutItem.TextToControlDistance = 0;
            this.autoUpdateLayoutItem.TextVisible = false;
            // 
            // directoriesLayoutGroup
            // 
            this.directoriesLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.documentDirectoryLayoutItem,
            this.dictionaryDirectoryLayoutItem,
            this.databaseDirectoryLayoutItem});
            this.directoriesLayoutGroup.Location = new System.Drawing.Point(0, 116);
            this.directoriesLayoutGroup.Name = "aur";
            this.directoriesLayoutGroup.Size = new System.Drawing.Size(639, 135);
            resources.ApplyResources(this.directoriesLayoutGroup, "aur");
            // 
            // documentDirectoryLayoutItem
            // 
            resources.ApplyResources(this.documentDirectoryLayoutItem, "aus");
            this.documentDirectoryLayoutItem.Control = this.documentDirectoryComboBoxEdit;
            this.documentDirectoryLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.documentDirectoryLayoutItem.Name = "aus";
            this.documentDirectoryLayoutItem.Size = new System.Drawing.Size(615, 24);
            this.documentDirectoryLayoutItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // databaseDirectoryLayoutItem
            // 
            resources.ApplyResources(this.databaseDirectoryLayoutItem, "aut");
            this.databaseDirectoryLayoutItem.Control = this.databaseDirectoryComboBoxEdit;
            this.databaseDirectoryLayoutItem.Location = new System.Drawing.Point(0, 24);
            this.databaseDirectoryLayoutItem.Name = "aut";
            this.databaseDirectoryLayoutItem.Size = new System.Drawing.Size(615, 24);
            this.databaseDirectoryLayoutItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // dictionaryDirectoryLayoutItem
            // 
            resources.ApplyResources(this.dictionaryDirectoryLayoutItem, "auv");
            this.dictionaryDirectoryLayoutItem.Control = this.dictionaryDirectoryComboBoxEdit;
            this.dictionaryDirectoryLayoutItem.Location = new System.Drawing.Point(0, 48);
            this.dictionaryDirectoryLayoutItem.Name = "auv";
            this.dictionaryDirectoryLayoutItem.Size = new System.Drawing.Size(615, 44);
            this.dictionaryDirectoryLayoutItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 20);
            this.dictionaryDirectoryLayoutItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // skinLayoutItem
            // 
            this.skinLayoutItem.Control = this.skinImageComboBoxEdit;
            resources.ApplyResources(this.skinLayoutItem, "aux");
            this.skinLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.skinLayoutItem.MaxSize = new System.Drawing.Size(280, 24);
            this.skinLayoutItem.MinSize = new System.Drawing.Size(280, 24);
            this.skinLayoutItem.Name = "aux";
            this.skinLayoutItem.Size = new System.Drawing.Size(280, 24);
            this.skinLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.skinLayoutItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // appearanceLayoutGroup
            // 
            resources.ApplyResources(this.appearanceLayoutGroup, "auy");
            this.appearanceLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.skinLayoutItem,
            this.cultureLayoutItem,
            this.restartNoticeLabelItem,
            this.cultureEmptySpaceItem,
            this.bottomEmptySpaceItem});
            this.appearanceLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.appearanceLayoutGroup.Name = "auy";
            this.appearanceLayoutGroup.Size = new System.Drawing.Size(639, 116);
            // 
            // cultureLayoutItem
            // 
            this.cultureLayoutItem.Control = this.cultureComboBoxEdit;
            this.cultureLayoutItem.Location = new System.Drawing.Point(0, 24);
            this.cultureLayoutItem.MaxSize = new System.Drawing.Size(280, 24);
            this.cultureLayoutItem.MinSize = new System.Drawing.Size(280, 24);
            this.cultureLayoutItem.Name = "ava";
            this.cultureLayoutItem.Size = new System.Drawing.Size(280, 24);
            this.cultureLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            resources.ApplyResources(this.cultureLayoutItem, "ava");
            this.cultureLayoutItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // restartNoticeLabelItem
            // 
            this.restartNoticeLabelItem.AllowHotTrack = false;
            this.restartNoticeLabelItem.AppearanceItemCaption.Font = ((System.Drawing.Font)(resources.GetObject("avb.AppearanceItemCaption.Font")));
            this.restartNoticeLabelItem.AppearanceItemCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("avb.AppearanceItemCaption.GradientMode")));
            this.restartNoticeLabelItem.AppearanceItemCaption.Image = ((System.Drawing.Image)(resources.GetObject("avb.AppearanceItemCaption.Image")));
            this.restartNoticeLabelItem.AppearanceItemCaption.Options.UseFont = true;
            this.restartNoticeLabelItem.Location = new System.Drawing.Point(280, 24);
            this.restartNoticeLabelItem.Name = "avb";
            this.restartNoticeLabelItem.Size = new System.Drawing.Size(335, 24);
            resources.ApplyResources(this.restartNoticeLabelItem, "avb");
            this.restartNoticeLabelItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.restartNoticeLabelItem.TextSize = new System.Drawing.Size(161, 13);
            // 
            // cultureEmptySpaceItem
            // 
            this.cultureEmptySpaceItem.AllowHotTrack = false;
            this.cultureEmptySpaceItem.Location = new System.Drawing.Point(280, 0);
            this.cultureEmptySpaceItem.Name = "avc";
            this.cultureEmptySpaceItem.Size = new System.Drawing.Size(335, 24);
            resources.ApplyResources(this.cultureEmptySpaceItem, "avc");
            this.cultureEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // bottomEmptySpaceItem
            // 
            this.bottomEmptySpaceItem.AllowHotTrack = false;
            resources.ApplyResources(this.bottomEmptySpaceItem, "avd");
            this.bottomEmptySpaceItem.Location = new System.Drawing.Point(0, 48);
            this.bottomEmptySpaceItem.MaxSize = new System.Drawing.Size(0, 25);
            this.bottomEmptySpaceItem.MinSize = new System.Drawing.Size(104, 25);
            this.bottomEmptySpaceItem.Name = "avd";
            this.bottomEmptySpaceItem.Size = new System.Drawing.Size(615, 25);
            this.bottomEmptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.bottomEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // GeneralProgramOptionsXtraUserControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            resources.ApplyResources(this, "$this");
            this.Name = "GeneralProgramOptionsXtraUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.databaseDirectoryComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentDirectoryComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinImageComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dictionaryDirectoryComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cultureComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoUpdateCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoUpdateLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.directoriesLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentDirectoryLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseDirectoryLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dictionaryDirectoryLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skinLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appearanceLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cultureLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.restartNoticeLabelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cultureEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomEmptySpaceItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
        private CheckEdit autoUpdateCheckEdit;
        private LayoutControlItem autoUpdateLayoutItem;
        private ComboBoxEdit databaseDirectoryComboBoxEdit;
        private ComboBoxEdit documentDirectoryComboBoxEdit;
        private LayoutControlGroup directoriesLayoutGroup;
        private LayoutControlItem documentDirectoryLayoutItem;
        private LayoutControlItem databaseDirectoryLayoutItem;
        private ComboBoxEdit dictionaryDirectoryComboBoxEdit;
        private LayoutControlItem dictionaryDirectoryLayoutItem;
        private ImageComboBoxEdit skinImageComboBoxEdit;
        private LayoutControlItem skinLayoutItem;
        private LayoutControlGroup appearanceLayoutGroup;
        private ComboBoxEdit cultureComboBoxEdit;
        private LayoutControlItem cultureLayoutItem;
        private SimpleLabelItem restartNoticeLabelItem;
        private EmptySpaceItem cultureEmptySpaceItem;
        private EmptySpaceItem bottomEmptySpaceItem;
    }
}
