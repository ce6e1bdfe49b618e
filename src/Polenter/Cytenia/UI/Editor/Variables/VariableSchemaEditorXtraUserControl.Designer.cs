using Polenter.Cytenia.Tools;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;

namespace Polenter.Cytenia.UI.Editor.Variables
{
    partial class VariableSchemaEditorXtraUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VariableSchemaEditorXtraUserControl));
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.variableTypeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.valueFormatColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.variableTypeLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.valueFormatComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.descriptionTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.variableTypeLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueFormatComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            resources.ApplyResources(this.gridControl, "exu");
            this.gridControl.EmbeddedNavigator.AccessibleDescription = resources.GetString("resource.AccessibleDescription");
            this.gridControl.EmbeddedNavigator.AccessibleName = resources.GetString("resource.AccessibleName");
            this.gridControl.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("resource.AllowHtmlTextInToolTip")));
            this.gridControl.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("resource.Anchor")));
            this.gridControl.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("resource.BackgroundImage")));
            this.gridControl.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("resource.BackgroundImageLayout")));
            this.gridControl.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("resource.ImeMode")));
            this.gridControl.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("resource.TextLocation")));
            this.gridControl.EmbeddedNavigator.ToolTip = resources.GetString("resource.ToolTip");
            this.gridControl.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("resource.ToolTipIconType")));
            this.gridControl.EmbeddedNavigator.ToolTipTitle = resources.GetString("resource.ToolTipTitle");
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "exu";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.variableTypeLookUpEdit,
            this.valueFormatComboBox,
            this.descriptionTextEdit});
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            resources.ApplyResources(this.gridView, "exv");
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameColumn,
            this.variableTypeColumn,
            this.valueFormatColumn,
            this.descriptionColumn});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "exv";
            this.gridView.OptionsDetail.ShowDetailTabs = false;
            this.gridView.OptionsView.ShowDetailButtons = false;
            // 
            // nameColumn
            // 
            resources.ApplyResources(this.nameColumn, "exw");
            this.nameColumn.FieldName = "Name";
            this.nameColumn.MaxWidth = 100;
            this.nameColumn.Name = "exw";
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.nameColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
            // 
            // variableTypeColumn
            // 
            resources.ApplyResources(this.variableTypeColumn, "exy");
            this.variableTypeColumn.ColumnEdit = this.variableTypeLookUpEdit;
            this.variableTypeColumn.FieldName = "Type";
            this.variableTypeColumn.MaxWidth = 100;
            this.variableTypeColumn.Name = "exy";
            this.variableTypeColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.variableTypeColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
            // 
            // variableTypeLookUpEdit
            // 
            resources.ApplyResources(this.variableTypeLookUpEdit, "elb");
            this.variableTypeLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("resource.Buttons"))))});
            this.variableTypeLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("elb.Columns"), ((int)(resources.GetObject("elb.Columns1"))), resources.GetString("elb.Columns2"))});
            this.variableTypeLookUpEdit.Name = "elb";
            this.variableTypeLookUpEdit.ShowFooter = false;
            this.variableTypeLookUpEdit.ShowHeader = false;
            // 
            // valueFormatColumn
            // 
            resources.ApplyResources(this.valueFormatColumn, "exz");
            this.valueFormatColumn.ColumnEdit = this.valueFormatComboBox;
            this.valueFormatColumn.FieldName = "DisplayFormat";
            this.valueFormatColumn.MaxWidth = 100;
            this.valueFormatColumn.Name = "exz";
            this.valueFormatColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
            // 
            // valueFormatComboBox
            // 
            resources.ApplyResources(this.valueFormatComboBox, "ely");
            this.valueFormatComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("resource.Buttons9"))))});
            this.valueFormatComboBox.MaxLength = 40;
            this.valueFormatComboBox.Name = "ely";
            // 
            // descriptionColumn
            // 
            resources.ApplyResources(this.descriptionColumn, "exx");
            this.descriptionColumn.ColumnEdit = this.descriptionTextEdit;
            this.descriptionColumn.FieldName = "Description";
            this.descriptionColumn.Name = "exx";
            this.descriptionColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
            // 
            // descriptionTextEdit
            // 
            resources.ApplyResources(this.descriptionTextEdit, "elB");
            this.descriptionTextEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("elB.Mask.AutoComplete")));
            this.descriptionTextEdit.Mask.BeepOnError = ((bool)(resources.GetObject("elB.Mask.BeepOnError")));
            this.descriptionTextEdit.Mask.EditMask = resources.GetString("elB.Mask.EditMask");
            this.descriptionTextEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("elB.Mask.IgnoreMaskBlank")));
            this.descriptionTextEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("elB.Mask.MaskType")));
            this.descriptionTextEdit.Mask.PlaceHolder = ((char)(resources.GetObject("elB.Mask.PlaceHolder")));
            this.descriptionTextEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("elB.Mask.SaveLiteral")));
            this.descriptionTextEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("elB.Mask.ShowPlaceHolders")));
            this.descriptionTextEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("elB.Mask.UseMaskAsDisplayFormat")));
            this.descriptionTextEdit.MaxLength = 255;
            this.descriptionTextEdit.Name = "elB";
            // 
            // VariableSchemaEditorXtraUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Name = "VariableSchemaEditorXtraUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.variableTypeLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueFormatComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionTextEdit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GridControl gridControl;
        private GridView gridView;
        private GridColumn nameColumn;
        private GridColumn descriptionColumn;
        private GridColumn variableTypeColumn;
        private GridColumn valueFormatColumn;
        private RepositoryItemLookUpEdit variableTypeLookUpEdit;
        private RepositoryItemComboBox valueFormatComboBox;
        private RepositoryItemTextEdit descriptionTextEdit;
    }
}
