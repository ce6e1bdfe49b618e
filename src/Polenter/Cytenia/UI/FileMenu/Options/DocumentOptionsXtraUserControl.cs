/*
 * An options page for the document's measuring unit and formatting culture, built from two
 * drop-down lists. Each time the page appears, EnterPage reloads the stored options and records
 * the unit, culture name and thread culture it found. Commit writes the chosen values to the
 * options storage, to the main ribbon's rich edit document and to the current thread's culture.
 * Rollback writes the recorded values back to the same three places. The unit list is mapped by
 * position: 0 is centimeter, 1 is inch and 2 is millimeter.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Office;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraRichEdit;
using Globalization;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Options.Document;
using ServiceLocation;
using Transactions;

namespace Polenter.Cytenia.UI.FileMenu.Options
{
    public class DocumentOptionsXtraUserControl : XtraUserControl, IPageTransaction
    {
        /// <summary>
        ///     Creates new DocumentOptionsXtraUserControl.
        /// </summary>
        public DocumentOptionsXtraUserControl()
        {
            InitializeComponent();
            // This must come after InitializeComponent, because layoutControlItemCulture is only
            // created there.
            AdjustCultureToolTip();
        }

        /// <summary>
        ///     Assigns the culture tooltip the localized formatting warning.
        /// </summary>
        private void AdjustCultureToolTip()
        {
            layoutControlItemCulture.OptionsToolTip.IconToolTip = Sentences.DateTimeAndNumbersWillBeFormatted;
        }

        #region IPageTransaction Members

        /// <summary>
        ///     Called every time the page appears.
        /// </summary>
        public void EnterPage()
        {
            // Options are reloaded every time the page appears, so choices that were never
            // confirmed are dropped this way.
            LoadOptions();
        }

        /// <summary>
        ///     Called when the user confirms using OK button.
        /// </summary>
        public void Commit()
        {
            // save the document unit
            GlobalServices.GetOptionsStorage().Document.Unit = GetMeasuringUnitValue();
            // The unit is read back from storage and applied to the open document, so the editor
            // shows the new unit at once.
            RichEditControl richEditControl = GlobalServices.GetMainRibbon().RichEditControl;
            richEditControl.Document.Unit = GlobalServices.GetOptionsStorage().Document.Unit;

            // save the culture
            GlobalServices.GetOptionsStorage().Document.Culture = GetCultureValue();
            // The stored value is a culture name such as "de-DE", so a new CultureInfo is built
            // from it. Only the calling thread's formatting of dates and numbers changes.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(GlobalServices.GetOptionsStorage().Document.Culture);
        }

        /// <summary>
        /// Возвращает имя языка, выбранного в выпадающем списке
        /// </summary>
        private string GetCultureValue()
        {
            // This assumes SetCultureValue has already selected an item, which EnterPage does.
            // With no selection, the cast gives null and the next line throws.
            var culture=(CultureKey) comboBoxEditCulture.SelectedItem;
            return culture.GetCulture().Name;
        }

        /// <summary>
        ///     Called when the user clicks cancel button, or when a later page's Commit failed:
        ///     writes back the unit and cultures the page was entered with.
        /// </summary>
        public void Rollback()
        {
            // These are the values captured by the last LoadOptions. If EnterPage never ran, the
            // fields still hold their defaults.
            GlobalServices.GetOptionsStorage().Document.Unit = enteredUnit;
            GlobalServices.GetMainRibbon().RichEditControl.Document.Unit = enteredUnit;
            GlobalServices.GetOptionsStorage().Document.Culture = enteredCulture;
            Thread.CurrentThread.CurrentCulture = enteredThreadCulture;
        }

        #endregion

        /// <summary>
        ///     Loads program's options and initializes all controls.
        /// </summary>
        private void LoadOptions()
        {
            enteredUnit = GlobalServices.GetOptionsStorage().Document.Unit;
            enteredCulture = GlobalServices.GetOptionsStorage().Document.Culture;
            enteredThreadCulture = Thread.CurrentThread.CurrentCulture;

            // get document unit
            SetMeasuringUnitValue(GlobalServices.GetOptionsStorage().Document.Unit);

            // set the current culture in the combobox
            SetCultureValue(GlobalServices.GetOptionsStorage().Document.Culture);
        }

        /// <summary>
        /// Устанавливает переданный язык (если возможно)
        /// </summary>
        private void SetCultureValue(string culture)
        {
            // The list is filled only on the first call, so later page visits don't add duplicate
            // items. After that, only the selection changes.
            if (displayCultures == null)
            {
                // show all cultures in the combobox
                IOrderedEnumerable<CultureInfo> cultures =
                    CultureInfo.GetCultures(CultureTypes.SpecificCultures).OrderBy(c=>c.DisplayName);
                displayCultures = cultures.Select(c => new CultureKey(c));

                foreach (var cultureKey in displayCultures)
                {
                    comboBoxEditCulture.Properties.Items.Add(cultureKey);
                }
            }
            // Matching is by exact culture name. A stored value that no specific culture has, such
            // as an empty string, finds nothing here.
            CultureKey selectedCulture = displayCultures.FirstOrDefault(c => c.GetCulture().Name == culture);
            //выбираем нужный язык
            if (selectedCulture == null)
            {
                //оставляем текущий
                selectedCulture = displayCultures.First(c => c.GetCulture().Name == Thread.CurrentThread.CurrentCulture.Name);
            }
            comboBoxEditCulture.SelectedItem = selectedCulture;
        }


        /// <summary>
        /// Установка единиц измерения на входе из настроек
        /// </summary>
        private void SetMeasuringUnitValue(DocumentUnit unit)
        {
            // Only Inch and Millimeter get their own entries. Any other unit selects index 0,
            // which GetMeasuringUnitValue turns into Centimeter, so such a unit is saved as
            // Centimeter on Commit.
            switch (unit)
            {
                case DocumentUnit.Inch:
                    comboBoxMeasuringUnit.SelectedIndex = 1;
                    break;
                case DocumentUnit.Millimeter:
                    comboBoxMeasuringUnit.SelectedIndex = 2;
                    break;
                default:
                    comboBoxMeasuringUnit.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Получение выбранной единицы измерения в выпадающем списке настроек
        /// </summary>
        private DocumentUnit GetMeasuringUnitValue()
        {
            // These positions must match the order of the three resource items added in
            // InitializeComponent.
            switch (comboBoxMeasuringUnit.SelectedIndex)
            {
                case 1: return DocumentUnit.Inch;
                case 2: return DocumentUnit.Millimeter;
                default:
                    return DocumentUnit.Centimeter;
            }
        }

        /// <summary>
        ///     Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, buttons and the three unit items come from the resource file, so they follow the
        /// UI language. Both editors disable typing, so only list entries can be chosen. The
        /// culture items are added at runtime by SetCultureValue.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentOptionsXtraUserControl));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.comboBoxEditCulture = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxMeasuringUnit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemCulture = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMeasuringUnit = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCulture.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxMeasuringUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCulture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMeasuringUnit)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.comboBoxEditCulture);
            this.layoutControl1.Controls.Add(this.comboBoxMeasuringUnit);
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(935, 197, 250, 350);
            this.layoutControl1.Root = this.Root;
            // 
            // comboBoxEditCulture
            // 
            resources.ApplyResources(this.comboBoxEditCulture, "comboBoxEditCulture");
            this.comboBoxEditCulture.Name = "comboBoxEditCulture";
            this.comboBoxEditCulture.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditCulture.Properties.Buttons"))))});
            this.comboBoxEditCulture.Properties.DropDownRows = 20;
            this.comboBoxEditCulture.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditCulture.StyleController = this.layoutControl1;
            // 
            // comboBoxMeasuringUnit
            // 
            resources.ApplyResources(this.comboBoxMeasuringUnit, "comboBoxMeasuringUnit");
            this.comboBoxMeasuringUnit.Name = "comboBoxMeasuringUnit";
            this.comboBoxMeasuringUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxMeasuringUnit.Properties.Buttons"))))});
            this.comboBoxMeasuringUnit.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxMeasuringUnit.Properties.Items"),
            resources.GetString("comboBoxMeasuringUnit.Properties.Items1"),
            resources.GetString("comboBoxMeasuringUnit.Properties.Items2")});
            this.comboBoxMeasuringUnit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxMeasuringUnit.StyleController = this.layoutControl1;
            // 
            // Root
            // 
            resources.ApplyResources(this.Root, "Root");
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemMeasuringUnit,
            this.layoutControlItemCulture});
            this.Root.Location = new System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(568, 395);
            this.Root.TextVisible = false;
            // 
            // layoutControlItemCulture
            // 
            this.layoutControlItemCulture.Control = this.comboBoxEditCulture;
            resources.ApplyResources(this.layoutControlItemCulture, "layoutControlItemCulture");
            this.layoutControlItemCulture.Image = Glyphs.info_16_16_32;
            this.layoutControlItemCulture.ImageAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.layoutControlItemCulture.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemCulture.MaxSize = new System.Drawing.Size(287, 24);
            this.layoutControlItemCulture.MinSize = new System.Drawing.Size(287, 24);
            this.layoutControlItemCulture.Name = "layoutControlItemCulture";
            this.layoutControlItemCulture.OptionsToolTip.IconToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.layoutControlItemCulture.Size = new System.Drawing.Size(548, 24);
            this.layoutControlItemCulture.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemCulture.TextSize = new System.Drawing.Size(104, 16);
            // 
            // layoutControlItemMeasuringUnit
            // 
            this.layoutControlItemMeasuringUnit.Control = this.comboBoxMeasuringUnit;
            resources.ApplyResources(this.layoutControlItemMeasuringUnit, "layoutControlItemMeasuringUnit");
            this.layoutControlItemMeasuringUnit.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemMeasuringUnit.MaxSize = new System.Drawing.Size(287, 24);
            this.layoutControlItemMeasuringUnit.MinSize = new System.Drawing.Size(287, 24);
            this.layoutControlItemMeasuringUnit.Name = "layoutControlItemMeasuringUnit";
            this.layoutControlItemMeasuringUnit.Size = new System.Drawing.Size(548, 351);
            this.layoutControlItemMeasuringUnit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemMeasuringUnit.TextSize = new System.Drawing.Size(104, 13);
            // 
            // DocumentOptionsXtraUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "DocumentOptionsXtraUserControl";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditCulture.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxMeasuringUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCulture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMeasuringUnit)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Null until the first SetCultureValue call, which fills it with all specific cultures
        /// sorted by display name.
        /// </summary>
        private IEnumerable<CultureKey> displayCultures;

        /// <summary>
        /// The unit, culture name and thread culture in effect when the page was entered, kept so
        /// that Rollback can restore them.
        /// </summary>
        private DocumentUnit enteredUnit;
        private string enteredCulture;
        private CultureInfo enteredThreadCulture;

        private IContainer components;
        private LayoutControl layoutControl1;
        private LayoutControlGroup Root;
        private ComboBoxEdit comboBoxMeasuringUnit;
        private LayoutControlItem layoutControlItemMeasuringUnit;
        private ComboBoxEdit comboBoxEditCulture;
        private LayoutControlItem layoutControlItemCulture;
    }
}
