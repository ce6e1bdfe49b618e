/*
 * Modal dialog for editing variable values against their definitions. The constructor stores both
 * collections and builds a layout control that holds the values editor above right-aligned OK and
 * Cancel buttons, and OnLoad fills the editor. Only the OK path writes edits back, through the
 * editor's Commit, before the dialog closes. Creating the type is guarded by license validation in
 * the static constructor, and every instance calls InitializeEnvironment first.
 */
namespace Polenter.Cytenia.UI.Variables {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using Polenter.Cytenia.Data;
    using ResourceDecryptor = global::App.Cryptography.ResourceDecryptor;

    [LicenseProvider(typeof(global::Licensing6.CipherLicenseProvider))]
    public partial class EditVariableValuesXtraForm : XtraForm {
        private readonly VariableValueCollection variableValues;
        private readonly VariableDefinitionCollection variableDefinitions;
        private IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private SimpleButton okButton;
        private SimpleButton cancelButton;
        private VariableValuesEditorXtraUserControl variableValuesEditor;
        private LayoutControlItem editorLayoutItem;
        private LayoutControlItem cancelButtonLayoutItem;
        private LayoutControlItem okButtonLayoutItem;
        private EmptySpaceItem buttonsEmptySpaceItem;
        private EmptySpaceItem separatorEmptySpaceItem;

        /// <summary>
        /// Runs once per type, before the first instance is built; if validation fails,
        /// LicenseManager throws and no dialog can be created.
        /// </summary>
        static EditVariableValuesXtraForm() {
            LicenseManager.Validate(typeof(EditVariableValuesXtraForm));
        }

        public EditVariableValuesXtraForm(VariableValueCollection variableValues, VariableDefinitionCollection variableDefinitions) {
            // InitializeEnvironment runs before anything else, so if it throws, neither collection
            // is stored and no control is created.
            InitializeEnvironment();
            this.variableValues = variableValues;
            this.variableDefinitions = variableDefinitions;
            // Must run before AttachEventHandlers, which needs okButton to exist.
            InitializeComponent();
            AttachEventHandlers();
        }

        internal static void InitializeEnvironment() {
            global::Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17();
        }
        private void AttachEventHandlers() {
            okButton.Click += new EventHandler(OkButton_Click);
        }

        /// <summary>
        /// Commit before setting DialogResult, because setting it on a modal form closes the
        /// dialog. Cancel sets its DialogResult directly and never commits, so edits made before
        /// Cancel are not saved.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e) {
            variableValuesEditor.Commit();
            DialogResult = DialogResult.OK;
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Fills the editor only when the form loads, after the constructor has stored both
            // collections.
            variableValuesEditor.Initialize(variableValues, variableDefinitions);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended and each layout element is wrapped in BeginInit/EndInit, so the
        /// layout control arranges everything once at the end rather than after every property set.
        /// The items fill a grid 528 wide: the editor takes rows 0 to 269, a 14-high separator
        /// follows, and the row at 283 holds 328 of empty space, then OK and Cancel at 100 each
        /// (328 + 100 + 100 = 528). Values assigned after an ApplyResources call override what the
        /// resources set.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EditVariableValuesXtraForm));
            layoutControl = new LayoutControl();
            okButton = new SimpleButton();
            cancelButton = new SimpleButton();
            variableValuesEditor = new VariableValuesEditorXtraUserControl();
            layoutControlGroup = new LayoutControlGroup();
            editorLayoutItem = new LayoutControlItem();
            cancelButtonLayoutItem = new LayoutControlItem();
            okButtonLayoutItem = new LayoutControlItem();
            buttonsEmptySpaceItem = new EmptySpaceItem();
            separatorEmptySpaceItem = new EmptySpaceItem();
            ((ISupportInitialize) layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize) layoutControlGroup).BeginInit();
            ((ISupportInitialize) editorLayoutItem).BeginInit();
            ((ISupportInitialize) cancelButtonLayoutItem).BeginInit();
            ((ISupportInitialize) okButtonLayoutItem).BeginInit();
            ((ISupportInitialize) buttonsEmptySpaceItem).BeginInit();
            ((ISupportInitialize) separatorEmptySpaceItem).BeginInit();
            SuspendLayout();

            layoutControl.AllowCustomizationMenu = false;
            layoutControl.Controls.Add(okButton);
            layoutControl.Controls.Add(cancelButton);
            layoutControl.Controls.Add(variableValuesEditor);
            resources.ApplyResources(layoutControl, ResourceDecryptor.hzf(5564));
            layoutControl.Name = ResourceDecryptor.hzf(5568);
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(732, 108, 250, 350);
            layoutControl.Root = layoutControlGroup;
            layoutControl.Dock = DockStyle.Fill;

            resources.ApplyResources(okButton, ResourceDecryptor.hzf(5572));
            okButton.Name = ResourceDecryptor.hzf(5576);
            okButton.StyleController = layoutControl;

            cancelButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(cancelButton, ResourceDecryptor.hzf(5580));
            cancelButton.Name = ResourceDecryptor.hzf(5584);
            cancelButton.StyleController = layoutControl;

            resources.ApplyResources(variableValuesEditor, ResourceDecryptor.hzf(5588));
            variableValuesEditor.Name = ResourceDecryptor.hzf(5592);

            resources.ApplyResources(layoutControlGroup, ResourceDecryptor.hzf(5596));
            layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
                editorLayoutItem,
                cancelButtonLayoutItem,
                okButtonLayoutItem,
                buttonsEmptySpaceItem,
                separatorEmptySpaceItem});
            layoutControlGroup.Location = new Point(0, 0);
            layoutControlGroup.Name = ResourceDecryptor.hzf(5600);
            layoutControlGroup.Size = new Size(548, 329);
            layoutControlGroup.TextVisible = false;

            editorLayoutItem.Control = variableValuesEditor;
            resources.ApplyResources(editorLayoutItem, ResourceDecryptor.hzf(5604));
            editorLayoutItem.Location = new Point(0, 0);
            editorLayoutItem.Name = ResourceDecryptor.hzf(5608);
            editorLayoutItem.Size = new Size(528, 269);
            editorLayoutItem.TextSize = new Size(0, 0);
            editorLayoutItem.TextToControlDistance = 0;
            editorLayoutItem.TextVisible = false;

            cancelButtonLayoutItem.Control = cancelButton;
            resources.ApplyResources(cancelButtonLayoutItem, ResourceDecryptor.hzf(5612));
            cancelButtonLayoutItem.Location = new Point(428, 283);
            cancelButtonLayoutItem.MaxSize = new Size(100, 26);
            cancelButtonLayoutItem.MinSize = new Size(100, 26);
            cancelButtonLayoutItem.Name = ResourceDecryptor.hzf(5616);
            cancelButtonLayoutItem.Size = new Size(100, 26);
            cancelButtonLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
            cancelButtonLayoutItem.TextSize = new Size(0, 0);
            cancelButtonLayoutItem.TextToControlDistance = 0;
            cancelButtonLayoutItem.TextVisible = false;

            okButtonLayoutItem.Control = okButton;
            resources.ApplyResources(okButtonLayoutItem, ResourceDecryptor.hzf(5620));
            okButtonLayoutItem.Location = new Point(328, 283);
            okButtonLayoutItem.MaxSize = new Size(100, 26);
            okButtonLayoutItem.MinSize = new Size(100, 26);
            okButtonLayoutItem.Name = ResourceDecryptor.hzf(5624);
            okButtonLayoutItem.Size = new Size(100, 26);
            okButtonLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
            okButtonLayoutItem.TextSize = new Size(0, 0);
            okButtonLayoutItem.TextToControlDistance = 0;
            okButtonLayoutItem.TextVisible = false;

            buttonsEmptySpaceItem.AllowHotTrack = false;
            resources.ApplyResources(buttonsEmptySpaceItem, ResourceDecryptor.hzf(5628));
            buttonsEmptySpaceItem.Location = new Point(0, 283);
            buttonsEmptySpaceItem.Name = ResourceDecryptor.hzf(5632);
            buttonsEmptySpaceItem.Size = new Size(328, 26);
            buttonsEmptySpaceItem.TextSize = new Size(0, 0);

            separatorEmptySpaceItem.AllowHotTrack = false;
            resources.ApplyResources(separatorEmptySpaceItem, ResourceDecryptor.hzf(5636));
            separatorEmptySpaceItem.Location = new Point(0, 269);
            separatorEmptySpaceItem.MaxSize = new Size(0, 14);
            separatorEmptySpaceItem.MinSize = new Size(10, 14);
            separatorEmptySpaceItem.Name = ResourceDecryptor.hzf(5640);
            separatorEmptySpaceItem.Size = new Size(528, 14);
            separatorEmptySpaceItem.SizeConstraintsType = SizeConstraintsType.Custom;
            separatorEmptySpaceItem.TextSize = new Size(0, 0);

            AcceptButton = okButton;
            resources.ApplyResources(this, ResourceDecryptor.hzf(5644));
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(548, 329);
            CancelButton = cancelButton;
            Controls.Add(layoutControl);
            MinimizeBox = false;
            Name = ResourceDecryptor.hzf(5648);
            ShowIcon = false;
            ShowInTaskbar = false;

            ((ISupportInitialize) layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize) layoutControlGroup).EndInit();
            ((ISupportInitialize) editorLayoutItem).EndInit();
            ((ISupportInitialize) cancelButtonLayoutItem).EndInit();
            ((ISupportInitialize) okButtonLayoutItem).EndInit();
            ((ISupportInitialize) buttonsEmptySpaceItem).EndInit();
            ((ISupportInitialize) separatorEmptySpaceItem).EndInit();
            ResumeLayout(false);
        }
    }
}
