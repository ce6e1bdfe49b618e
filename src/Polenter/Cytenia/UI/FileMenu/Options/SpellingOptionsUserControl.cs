/*
 * Shows seven spell-check ignore settings of the main editor as three-state check boxes and
 * applies them to its live spell checker and to stored options. Entering the page calls GetData,
 * which fills the boxes from the live checker options and snapshots those options into
 * enteredOptions. Commit writes the boxes back to the live options, copies them to storage and
 * resets the checker culture. Rollback copies the snapshot to the live options and to storage, so
 * it restores the state from the last page entry.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using App.Cryptography;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using Licensing6;
using ServiceLocation;
using Transactions;

namespace Polenter.Cytenia.UI.FileMenu.Options
{
    [LicenseProvider(typeof(CipherLicenseProvider))]
    public partial class SpellingOptionsUserControl : XtraUserControl, IPageTransaction
    {
        private IContainer components;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup;
        private CheckEdit checkEditIgnoreUrls;
        private CheckEdit checkEditIgnoreEmails;
        private CheckEdit checkEditIgnoreRepeatedWords;
        private CheckEdit checkEditIgnoreWordsWithNumbers;
        private CheckEdit checkEditIgnoreMixedCaseWords;
        private CheckEdit checkEditIgnoreUpperCaseWords;
        private LayoutControlItem layoutItemIgnoreUpperCaseWords;
        private LayoutControlItem layoutItemIgnoreMixedCaseWords;
        private LayoutControlItem layoutItemIgnoreWordsWithNumbers;
        private LayoutControlItem layoutItemIgnoreRepeatedWords;
        private LayoutControlItem layoutItemIgnoreEmails;
        private LayoutControlItem layoutItemIgnoreUrls;
        private CheckEdit checkEditIgnoreMarkupTags;
        private LayoutControlItem layoutItemIgnoreMarkupTags;
        /// <summary>
        /// Snapshot overwritten in place by GetData on each page entry and read only by Rollback;
        /// if Rollback runs before any entry, it restores whatever a new SpellCheckerOptions starts
        /// with.
        /// </summary>
        private readonly Polenter.Cytenia.Options.SpellChecker.SpellCheckerOptions enteredOptions = new Polenter.Cytenia.Options.SpellChecker.SpellCheckerOptions();

        /// <summary>
        /// Runs once per type, before the first instance is created, so a failed license check
        /// stops this page from ever being built.
        /// </summary>
        static SpellingOptionsUserControl()
        {
            // An exception thrown here reaches callers wrapped in TypeInitializationException, and
            // every later use of the type fails the same way without checking again.
            LicenseManager.Validate(typeof(SpellingOptionsUserControl));
        }

        public SpellingOptionsUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base Dispose runs on both paths, after the component container, so the control's own
        /// cleanup is never skipped.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every box gets checked 0, unchecked 1 and grayed 2, which GetData and Commit cast on.
        /// The seven items stack in one column 23 pixels apart (0, 23, 46 … 138), and the
        /// markup-tags item is 80 high to fill the rest. The BeginInit and EndInit calls, with
        /// SuspendLayout and ResumeLayout, hold off layout until every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SpellingOptionsUserControl));
            layoutControl = new LayoutControl();
            checkEditIgnoreMarkupTags = new CheckEdit();
            checkEditIgnoreUrls = new CheckEdit();
            checkEditIgnoreEmails = new CheckEdit();
            checkEditIgnoreRepeatedWords = new CheckEdit();
            checkEditIgnoreWordsWithNumbers = new CheckEdit();
            checkEditIgnoreMixedCaseWords = new CheckEdit();
            checkEditIgnoreUpperCaseWords = new CheckEdit();
            layoutControlGroup = new LayoutControlGroup();
            layoutItemIgnoreUpperCaseWords = new LayoutControlItem();
            layoutItemIgnoreMixedCaseWords = new LayoutControlItem();
            layoutItemIgnoreWordsWithNumbers = new LayoutControlItem();
            layoutItemIgnoreRepeatedWords = new LayoutControlItem();
            layoutItemIgnoreEmails = new LayoutControlItem();
            layoutItemIgnoreUrls = new LayoutControlItem();
            layoutItemIgnoreMarkupTags = new LayoutControlItem();
            ((ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)checkEditIgnoreMarkupTags.Properties).BeginInit();
            ((ISupportInitialize)checkEditIgnoreUrls.Properties).BeginInit();
            ((ISupportInitialize)checkEditIgnoreEmails.Properties).BeginInit();
            ((ISupportInitialize)checkEditIgnoreRepeatedWords.Properties).BeginInit();
            ((ISupportInitialize)checkEditIgnoreWordsWithNumbers.Properties).BeginInit();
            ((ISupportInitialize)checkEditIgnoreMixedCaseWords.Properties).BeginInit();
            ((ISupportInitialize)checkEditIgnoreUpperCaseWords.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup).BeginInit();
            ((ISupportInitialize)layoutItemIgnoreUpperCaseWords).BeginInit();
            ((ISupportInitialize)layoutItemIgnoreMixedCaseWords).BeginInit();
            ((ISupportInitialize)layoutItemIgnoreWordsWithNumbers).BeginInit();
            ((ISupportInitialize)layoutItemIgnoreRepeatedWords).BeginInit();
            ((ISupportInitialize)layoutItemIgnoreEmails).BeginInit();
            ((ISupportInitialize)layoutItemIgnoreUrls).BeginInit();
            ((ISupportInitialize)layoutItemIgnoreMarkupTags).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            resources.ApplyResources(layoutControl, ResourceDecryptor.hzf(2736));
            layoutControl.AllowCustomizationMenu = false;
            layoutControl.Controls.Add(checkEditIgnoreMarkupTags);
            layoutControl.Controls.Add(checkEditIgnoreUrls);
            layoutControl.Controls.Add(checkEditIgnoreEmails);
            layoutControl.Controls.Add(checkEditIgnoreRepeatedWords);
            layoutControl.Controls.Add(checkEditIgnoreWordsWithNumbers);
            layoutControl.Controls.Add(checkEditIgnoreMixedCaseWords);
            layoutControl.Controls.Add(checkEditIgnoreUpperCaseWords);
            layoutControl.Name = ResourceDecryptor.hzf(2740);
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(927, 50, 250, 350);
            layoutControl.Root = layoutControlGroup;
            // 
            // checkEditIgnoreMarkupTags
            // 
            resources.ApplyResources(checkEditIgnoreMarkupTags, ResourceDecryptor.hzf(2744));
            checkEditIgnoreMarkupTags.Name = ResourceDecryptor.hzf(2748);
            checkEditIgnoreMarkupTags.Properties.AccessibleDescription = resources.GetString(ResourceDecryptor.hzf(2752));
            checkEditIgnoreMarkupTags.Properties.AccessibleName = resources.GetString(ResourceDecryptor.hzf(2756));
            checkEditIgnoreMarkupTags.Properties.AutoHeight = (bool?)resources.GetObject(ResourceDecryptor.hzf(2760)) ?? true;
            checkEditIgnoreMarkupTags.Properties.Caption = resources.GetString(ResourceDecryptor.hzf(2764));
            checkEditIgnoreMarkupTags.Properties.DisplayValueChecked = resources.GetString(ResourceDecryptor.hzf(2768));
            checkEditIgnoreMarkupTags.Properties.DisplayValueGrayed = resources.GetString(ResourceDecryptor.hzf(2772));
            checkEditIgnoreMarkupTags.Properties.DisplayValueUnchecked = resources.GetString(ResourceDecryptor.hzf(2776));
            checkEditIgnoreMarkupTags.Properties.ValueChecked = 0;
            checkEditIgnoreMarkupTags.Properties.ValueGrayed = 2;
            checkEditIgnoreMarkupTags.Properties.ValueUnchecked = 1;
            checkEditIgnoreMarkupTags.StyleController = layoutControl;
            // 
            // checkEditIgnoreUrls
            // 
            resources.ApplyResources(checkEditIgnoreUrls, ResourceDecryptor.hzf(2780));
            checkEditIgnoreUrls.Name = ResourceDecryptor.hzf(2784);
            checkEditIgnoreUrls.Properties.AccessibleDescription = resources.GetString(ResourceDecryptor.hzf(2788));
            checkEditIgnoreUrls.Properties.AccessibleName = resources.GetString(ResourceDecryptor.hzf(2792));
            checkEditIgnoreUrls.Properties.AutoHeight = (bool?)resources.GetObject(ResourceDecryptor.hzf(2796)) ?? true;
            checkEditIgnoreUrls.Properties.Caption = resources.GetString(ResourceDecryptor.hzf(2800));
            checkEditIgnoreUrls.Properties.DisplayValueChecked = resources.GetString(ResourceDecryptor.hzf(2804));
            checkEditIgnoreUrls.Properties.DisplayValueGrayed = resources.GetString(ResourceDecryptor.hzf(2808));
            checkEditIgnoreUrls.Properties.DisplayValueUnchecked = resources.GetString(ResourceDecryptor.hzf(2812));
            checkEditIgnoreUrls.Properties.ValueChecked = 0;
            checkEditIgnoreUrls.Properties.ValueGrayed = 2;
            checkEditIgnoreUrls.Properties.ValueUnchecked = 1;
            checkEditIgnoreUrls.StyleController = layoutControl;
            // 
            // checkEditIgnoreEmails
            // 
            resources.ApplyResources(checkEditIgnoreEmails, ResourceDecryptor.hzf(2816));
            checkEditIgnoreEmails.Name = ResourceDecryptor.hzf(2820);
            checkEditIgnoreEmails.Properties.AccessibleDescription = resources.GetString(ResourceDecryptor.hzf(2824));
            checkEditIgnoreEmails.Properties.AccessibleName = resources.GetString(ResourceDecryptor.hzf(2828));
            checkEditIgnoreEmails.Properties.AutoHeight = (bool?)resources.GetObject(ResourceDecryptor.hzf(2832)) ?? true;
            checkEditIgnoreEmails.Properties.Caption = resources.GetString(ResourceDecryptor.hzf(2836));
            checkEditIgnoreEmails.Properties.DisplayValueChecked = resources.GetString(ResourceDecryptor.hzf(2840));
            checkEditIgnoreEmails.Properties.DisplayValueGrayed = resources.GetString(ResourceDecryptor.hzf(2844));
            checkEditIgnoreEmails.Properties.DisplayValueUnchecked = resources.GetString(ResourceDecryptor.hzf(2848));
            checkEditIgnoreEmails.Properties.ValueChecked = 0;
            checkEditIgnoreEmails.Properties.ValueGrayed = 2;
            checkEditIgnoreEmails.Properties.ValueUnchecked = 1;
            checkEditIgnoreEmails.StyleController = layoutControl;
            // 
            // checkEditIgnoreRepeatedWords
            // 
            resources.ApplyResources(checkEditIgnoreRepeatedWords, ResourceDecryptor.hzf(2852));
            checkEditIgnoreRepeatedWords.Name = ResourceDecryptor.hzf(2856);
            checkEditIgnoreRepeatedWords.Properties.AccessibleDescription = resources.GetString(ResourceDecryptor.hzf(2860));
            checkEditIgnoreRepeatedWords.Properties.AccessibleName = resources.GetString(ResourceDecryptor.hzf(2864));
            checkEditIgnoreRepeatedWords.Properties.AutoHeight = (bool?)resources.GetObject(ResourceDecryptor.hzf(2868)) ?? true;
            checkEditIgnoreRepeatedWords.Properties.Caption = resources.GetString(ResourceDecryptor.hzf(2872));
            checkEditIgnoreRepeatedWords.Properties.DisplayValueChecked = resources.GetString(ResourceDecryptor.hzf(2876));
            checkEditIgnoreRepeatedWords.Properties.DisplayValueGrayed = resources.GetString(ResourceDecryptor.hzf(2880));
            checkEditIgnoreRepeatedWords.Properties.DisplayValueUnchecked = resources.GetString(ResourceDecryptor.hzf(2884));
            checkEditIgnoreRepeatedWords.Properties.ValueChecked = 0;
            checkEditIgnoreRepeatedWords.Properties.ValueGrayed = 2;
            checkEditIgnoreRepeatedWords.Properties.ValueUnchecked = 1;
            checkEditIgnoreRepeatedWords.StyleController = layoutControl;
            // 
            // checkEditIgnoreWordsWithNumbers
            // 
            resources.ApplyResources(checkEditIgnoreWordsWithNumbers, ResourceDecryptor.hzf(2888));
            checkEditIgnoreWordsWithNumbers.Name = ResourceDecryptor.hzf(2892);
            checkEditIgnoreWordsWithNumbers.Properties.AccessibleDescription = resources.GetString(ResourceDecryptor.hzf(2896));
            checkEditIgnoreWordsWithNumbers.Properties.AccessibleName = resources.GetString(ResourceDecryptor.hzf(2900));
            checkEditIgnoreWordsWithNumbers.Properties.AutoHeight = (bool?)resources.GetObject(ResourceDecryptor.hzf(2904)) ?? true;
            checkEditIgnoreWordsWithNumbers.Properties.Caption = resources.GetString(ResourceDecryptor.hzf(2908));
            checkEditIgnoreWordsWithNumbers.Properties.DisplayValueChecked = resources.GetString(ResourceDecryptor.hzf(2912));
            checkEditIgnoreWordsWithNumbers.Properties.DisplayValueGrayed = resources.GetString(ResourceDecryptor.hzf(2916));
            checkEditIgnoreWordsWithNumbers.Properties.DisplayValueUnchecked = resources.GetString(ResourceDecryptor.hzf(2920));
            checkEditIgnoreWordsWithNumbers.Properties.ValueChecked = 0;
            checkEditIgnoreWordsWithNumbers.Properties.ValueGrayed = 2;
            checkEditIgnoreWordsWithNumbers.Properties.ValueUnchecked = 1;
            checkEditIgnoreWordsWithNumbers.StyleController = layoutControl;
            // 
            // checkEditIgnoreMixedCaseWords
            // 
            resources.ApplyResources(checkEditIgnoreMixedCaseWords, ResourceDecryptor.hzf(2924));
            checkEditIgnoreMixedCaseWords.Name = ResourceDecryptor.hzf(2928);
            checkEditIgnoreMixedCaseWords.Properties.AccessibleDescription = resources.GetString(ResourceDecryptor.hzf(2932));
            checkEditIgnoreMixedCaseWords.Properties.AccessibleName = resources.GetString(ResourceDecryptor.hzf(2936));
            checkEditIgnoreMixedCaseWords.Properties.AutoHeight = (bool?)resources.GetObject(ResourceDecryptor.hzf(2940)) ?? true;
            checkEditIgnoreMixedCaseWords.Properties.Caption = resources.GetString(ResourceDecryptor.hzf(2944));
            checkEditIgnoreMixedCaseWords.Properties.DisplayValueChecked = resources.GetString(ResourceDecryptor.hzf(2948));
            checkEditIgnoreMixedCaseWords.Properties.DisplayValueGrayed = resources.GetString(ResourceDecryptor.hzf(2952));
            checkEditIgnoreMixedCaseWords.Properties.DisplayValueUnchecked = resources.GetString(ResourceDecryptor.hzf(2956));
            checkEditIgnoreMixedCaseWords.Properties.ValueChecked = 0;
            checkEditIgnoreMixedCaseWords.Properties.ValueGrayed = 2;
            checkEditIgnoreMixedCaseWords.Properties.ValueUnchecked = 1;
            checkEditIgnoreMixedCaseWords.StyleController = layoutControl;
            // 
            // checkEditIgnoreUpperCaseWords
            // 
            resources.ApplyResources(checkEditIgnoreUpperCaseWords, ResourceDecryptor.hzf(2960));
            checkEditIgnoreUpperCaseWords.Name = ResourceDecryptor.hzf(2964);
            checkEditIgnoreUpperCaseWords.Properties.AccessibleDescription = resources.GetString(ResourceDecryptor.hzf(2968));
            checkEditIgnoreUpperCaseWords.Properties.AccessibleName = resources.GetString(ResourceDecryptor.hzf(2972));
            checkEditIgnoreUpperCaseWords.Properties.AutoHeight = (bool?)resources.GetObject(ResourceDecryptor.hzf(2976)) ?? true;
            checkEditIgnoreUpperCaseWords.Properties.Caption = resources.GetString(ResourceDecryptor.hzf(2980));
            checkEditIgnoreUpperCaseWords.Properties.DisplayValueChecked = resources.GetString(ResourceDecryptor.hzf(2984));
            checkEditIgnoreUpperCaseWords.Properties.DisplayValueGrayed = resources.GetString(ResourceDecryptor.hzf(2988));
            checkEditIgnoreUpperCaseWords.Properties.DisplayValueUnchecked = resources.GetString(ResourceDecryptor.hzf(2992));
            checkEditIgnoreUpperCaseWords.Properties.ValueChecked = 0;
            checkEditIgnoreUpperCaseWords.Properties.ValueGrayed = 2;
            checkEditIgnoreUpperCaseWords.Properties.ValueUnchecked = 1;
            checkEditIgnoreUpperCaseWords.StyleController = layoutControl;
            // 
            // layoutControlGroup
            // 
            resources.ApplyResources(layoutControlGroup, ResourceDecryptor.hzf(2996));
            layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup.GroupBordersVisible = false;
            layoutControlGroup.Items.AddRange(new BaseLayoutItem[]
            {
                layoutItemIgnoreUpperCaseWords,
                layoutItemIgnoreMixedCaseWords,
                layoutItemIgnoreWordsWithNumbers,
                layoutItemIgnoreRepeatedWords,
                layoutItemIgnoreEmails,
                layoutItemIgnoreUrls,
                layoutItemIgnoreMarkupTags
            });
            layoutControlGroup.Location = new Point(0, 0);
            layoutControlGroup.Name = ResourceDecryptor.hzf(3000);
            layoutControlGroup.Size = new Size(491, 238);
            layoutControlGroup.TextVisible = false;
            // 
            // layoutItemIgnoreUpperCaseWords
            // 
            layoutItemIgnoreUpperCaseWords.Control = checkEditIgnoreUpperCaseWords;
            resources.ApplyResources(layoutItemIgnoreUpperCaseWords, ResourceDecryptor.hzf(3004));
            layoutItemIgnoreUpperCaseWords.Location = new Point(0, 0);
            layoutItemIgnoreUpperCaseWords.Name = ResourceDecryptor.hzf(3008);
            layoutItemIgnoreUpperCaseWords.Size = new Size(471, 23);
            layoutItemIgnoreUpperCaseWords.TextSize = new Size(0, 0);
            layoutItemIgnoreUpperCaseWords.TextToControlDistance = 0;
            layoutItemIgnoreUpperCaseWords.TextVisible = false;
            // 
            // layoutItemIgnoreMixedCaseWords
            // 
            layoutItemIgnoreMixedCaseWords.Control = checkEditIgnoreMixedCaseWords;
            resources.ApplyResources(layoutItemIgnoreMixedCaseWords, ResourceDecryptor.hzf(3012));
            layoutItemIgnoreMixedCaseWords.Location = new Point(0, 23);
            layoutItemIgnoreMixedCaseWords.Name = ResourceDecryptor.hzf(3016);
            layoutItemIgnoreMixedCaseWords.Size = new Size(471, 23);
            layoutItemIgnoreMixedCaseWords.TextSize = new Size(0, 0);
            layoutItemIgnoreMixedCaseWords.TextToControlDistance = 0;
            layoutItemIgnoreMixedCaseWords.TextVisible = false;
            // 
            // layoutItemIgnoreWordsWithNumbers
            // 
            layoutItemIgnoreWordsWithNumbers.Control = checkEditIgnoreWordsWithNumbers;
            resources.ApplyResources(layoutItemIgnoreWordsWithNumbers, ResourceDecryptor.hzf(3020));
            layoutItemIgnoreWordsWithNumbers.Location = new Point(0, 46);
            layoutItemIgnoreWordsWithNumbers.Name = ResourceDecryptor.hzf(3024);
            layoutItemIgnoreWordsWithNumbers.Size = new Size(471, 23);
            layoutItemIgnoreWordsWithNumbers.TextSize = new Size(0, 0);
            layoutItemIgnoreWordsWithNumbers.TextToControlDistance = 0;
            layoutItemIgnoreWordsWithNumbers.TextVisible = false;
            // 
            // layoutItemIgnoreRepeatedWords
            // 
            layoutItemIgnoreRepeatedWords.Control = checkEditIgnoreRepeatedWords;
            resources.ApplyResources(layoutItemIgnoreRepeatedWords, ResourceDecryptor.hzf(3028));
            layoutItemIgnoreRepeatedWords.Location = new Point(0, 69);
            layoutItemIgnoreRepeatedWords.Name = ResourceDecryptor.hzf(3032);
            layoutItemIgnoreRepeatedWords.Size = new Size(471, 23);
            layoutItemIgnoreRepeatedWords.TextSize = new Size(0, 0);
            layoutItemIgnoreRepeatedWords.TextToControlDistance = 0;
            layoutItemIgnoreRepeatedWords.TextVisible = false;
            // 
            // layoutItemIgnoreEmails
            // 
            layoutItemIgnoreEmails.Control = checkEditIgnoreEmails;
            resources.ApplyResources(layoutItemIgnoreEmails, ResourceDecryptor.hzf(3036));
            layoutItemIgnoreEmails.Location = new Point(0, 92);
            layoutItemIgnoreEmails.Name = ResourceDecryptor.hzf(3040);
            layoutItemIgnoreEmails.Size = new Size(471, 23);
            layoutItemIgnoreEmails.TextSize = new Size(0, 0);
            layoutItemIgnoreEmails.TextToControlDistance = 0;
            layoutItemIgnoreEmails.TextVisible = false;
            // 
            // layoutItemIgnoreUrls
            // 
            layoutItemIgnoreUrls.Control = checkEditIgnoreUrls;
            resources.ApplyResources(layoutItemIgnoreUrls, ResourceDecryptor.hzf(3044));
            layoutItemIgnoreUrls.Location = new Point(0, 115);
            layoutItemIgnoreUrls.Name = ResourceDecryptor.hzf(3048);
            layoutItemIgnoreUrls.Size = new Size(471, 23);
            layoutItemIgnoreUrls.TextSize = new Size(0, 0);
            layoutItemIgnoreUrls.TextToControlDistance = 0;
            layoutItemIgnoreUrls.TextVisible = false;
            // 
            // layoutItemIgnoreMarkupTags
            // 
            layoutItemIgnoreMarkupTags.Control = checkEditIgnoreMarkupTags;
            resources.ApplyResources(layoutItemIgnoreMarkupTags, ResourceDecryptor.hzf(3052));
            layoutItemIgnoreMarkupTags.Location = new Point(0, 138);
            layoutItemIgnoreMarkupTags.Name = ResourceDecryptor.hzf(3056);
            layoutItemIgnoreMarkupTags.Size = new Size(471, 80);
            layoutItemIgnoreMarkupTags.TextSize = new Size(0, 0);
            layoutItemIgnoreMarkupTags.TextToControlDistance = 0;
            layoutItemIgnoreMarkupTags.TextVisible = false;
            // 
            // SpellingOptionsUserControl
            // 
            resources.ApplyResources(this, ResourceDecryptor.hzf(3060));
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl);
            Name = ResourceDecryptor.hzf(3064);
            ((ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)checkEditIgnoreMarkupTags.Properties).EndInit();
            ((ISupportInitialize)checkEditIgnoreUrls.Properties).EndInit();
            ((ISupportInitialize)checkEditIgnoreEmails.Properties).EndInit();
            ((ISupportInitialize)checkEditIgnoreRepeatedWords.Properties).EndInit();
            ((ISupportInitialize)checkEditIgnoreWordsWithNumbers.Properties).EndInit();
            ((ISupportInitialize)checkEditIgnoreMixedCaseWords.Properties).EndInit();
            ((ISupportInitialize)checkEditIgnoreUpperCaseWords.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup).EndInit();
            ((ISupportInitialize)layoutItemIgnoreUpperCaseWords).EndInit();
            ((ISupportInitialize)layoutItemIgnoreMixedCaseWords).EndInit();
            ((ISupportInitialize)layoutItemIgnoreWordsWithNumbers).EndInit();
            ((ISupportInitialize)layoutItemIgnoreRepeatedWords).EndInit();
            ((ISupportInitialize)layoutItemIgnoreEmails).EndInit();
            ((ISupportInitialize)layoutItemIgnoreUrls).EndInit();
            ((ISupportInitialize)layoutItemIgnoreMarkupTags).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Reloads from the live spell checker each time the page is shown, so edits left
        /// uncommitted on an earlier visit are dropped.
        /// </summary>
        public void EnterPage()
        {
            GetData();
        }

        /// <summary>
        /// Writes the boxes to the live checker options first and only then copies those options
        /// into storage, so the stored settings hold the new values. The culture is then set to the
        /// invariant culture and back to the current UI culture, so the last assignment is always a
        /// real change of value, even when the culture was already the current one.
        /// </summary>
        public void Commit()
        {
            // GetOptions returns the options object of the editor's checker, so the assignments
            // below change the live checker directly.
            var spellingOptions = GlobalServices.GetMainRibbon().RichEditControl.SpellChecker.GetOptions(
                GlobalServices.GetMainRibbon().RichEditControl);
            // The boxes are set up with checked = 0, unchecked = 1 and grayed = 2, which match
            // DefaultBoolean.True, False and Default. That is why EditValue casts straight to the
            // enum, and why a grayed box stores Default.
            spellingOptions.IgnoreRepeatedWords = (DevExpress.Utils.DefaultBoolean)checkEditIgnoreRepeatedWords.EditValue;
            spellingOptions.IgnoreWordsWithNumbers = (DevExpress.Utils.DefaultBoolean)checkEditIgnoreWordsWithNumbers.EditValue;
            spellingOptions.IgnoreUpperCaseWords = (DevExpress.Utils.DefaultBoolean)checkEditIgnoreUpperCaseWords.EditValue;
            spellingOptions.IgnoreMixedCaseWords = (DevExpress.Utils.DefaultBoolean)checkEditIgnoreMixedCaseWords.EditValue;
            spellingOptions.IgnoreEmails = (DevExpress.Utils.DefaultBoolean)checkEditIgnoreEmails.EditValue;
            spellingOptions.IgnoreUrls = (DevExpress.Utils.DefaultBoolean)checkEditIgnoreUrls.EditValue;
            spellingOptions.IgnoreMarkupTags = (DevExpress.Utils.DefaultBoolean)checkEditIgnoreMarkupTags.EditValue;

            // Storage copies from the live object only after all seven assignments, so it never
            // receives a partly updated set.
            GlobalServices.GetOptionsStorage().SpellChecker.CopyFrom(
                spellingOptions);

            GlobalServices.GetMainRibbon().RichEditControl.SpellChecker.Culture =
                System.Globalization.CultureInfo.InvariantCulture;
            GlobalServices.GetMainRibbon().RichEditControl.SpellChecker.Culture =
                System.Globalization.CultureInfo.CurrentUICulture;
        }

        /// <summary>
        /// Writes the options the page was entered with back to the live checker and to storage,
        /// undoing a Commit whose confirmation failed on a later page.
        /// </summary>
        public void Rollback()
        {
            var spellingOptions = GlobalServices.GetMainRibbon().RichEditControl.SpellChecker.GetOptions(
                GlobalServices.GetMainRibbon().RichEditControl);
            // The live options are overwritten first, and storage then copies from them, so both
            // end up equal to the snapshot. For example, a box committed as checked (0, True) over
            // an entered Default (2) goes back to Default in both places.
            enteredOptions.CopyTo(spellingOptions);
            GlobalServices.GetOptionsStorage().SpellChecker.CopyFrom(
                spellingOptions);
        }

        /// <summary>
        /// Reads the live options into the boxes. For example, IgnoreUrls set to True gives
        /// EditValue 0, a checked box, and Commit turns 0 back into True.
        /// </summary>
        private void GetData()
        {
            var spellingOptions = GlobalServices.GetMainRibbon().RichEditControl.SpellChecker.GetOptions(
                GlobalServices.GetMainRibbon().RichEditControl);
            // These int casts rely on the same 0/1/2 value mapping as the boxes, so an option
            // holding Default shows as grayed.
            checkEditIgnoreRepeatedWords.EditValue = (int)spellingOptions.IgnoreRepeatedWords;
            checkEditIgnoreWordsWithNumbers.EditValue = (int)spellingOptions.IgnoreWordsWithNumbers;
            checkEditIgnoreUpperCaseWords.EditValue = (int)spellingOptions.IgnoreUpperCaseWords;
            checkEditIgnoreMixedCaseWords.EditValue = (int)spellingOptions.IgnoreMixedCaseWords;
            checkEditIgnoreEmails.EditValue = (int)spellingOptions.IgnoreEmails;
            checkEditIgnoreUrls.EditValue = (int)spellingOptions.IgnoreUrls;
            checkEditIgnoreMarkupTags.EditValue = (int)spellingOptions.IgnoreMarkupTags;
            // Taken after the boxes are filled and from the same object, so Rollback restores
            // exactly what the boxes first showed.
            enteredOptions.CopyFrom(spellingOptions);
        }
    }
}
