/*
 * Options page that copies the document, dictionary and database directories, the auto-update
 * flag, the skin and the UI culture between the global options storage and its editors. EnterPage
 * loads the stored values into the editors and opens a skin-setting session on the skin
 * controller. While the page is open, picking a skin applies it at once through SetSkin. Commit
 * writes every editor back to storage and commits and saves the skin, while Rollback only cancels
 * the skin session. The culture list is built once per instance, and a restart notice shows
 * whenever the selected culture differs from the culture captured on first use.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Skins;
using ServiceLocation;
using Transactions;

namespace Polenter.Cytenia.UI.FileMenu.Options
{
    public partial class GeneralProgramOptionsXtraUserControl : XtraUserControl, IPageTransaction
    {
        /// <summary>
        /// Static, so it is shared by every instance and filled only once per process; commits made
        /// later do not move this baseline for the restart notice.
        /// </summary>
        private static string mInitialCulture;
        /// <summary>
        /// Stays null until InitCultureItems runs; a non-null value means the combo items were
        /// already added, so they are never added twice.
        /// </summary>
        private CultureEntry[] mCultureItems;

        public GeneralProgramOptionsXtraUserControl()
        {
            InitializeComponent();
        }

        public void EnterPage()
        {
            LoadOptions();
            // The session opened here is ended either by CommitSettingSkin in Commit or by
            // CancelSettingSkin in Rollback.
            GlobalServices.GetSkinController().BeginSettingSkin();
        }


        private void RefreshRestartNotice()
        {
            String newCulture = GetCultureByUserSelection();
            // For example, if the initial culture is the English key and German is selected, the
            // label becomes visible; selecting English again hides it.
            restartNoticeLabelItem.ContentVisible = newCulture != GetInitialCulture();
        }

        /// <summary>
        /// Culture stored in the options at the first call
        /// </summary>
        /// <returns></returns>
        private static string GetInitialCulture()
        {
            // If storage returns null, the field stays null and storage is read again on the next
            // call.
            if (mInitialCulture == null)
            {
                mInitialCulture = GlobalServices.GetOptionsStorage().UI.Culture;
            }
            return mInitialCulture;
        }


        /// <summary>
        /// Return key of the selected culture or an empty string
        /// </summary>
        /// <returns></returns>
        private String GetCultureByUserSelection()
        {
            // Ensures the combo holds its entries before the selection is read; with nothing
            // selected the empty string is returned, and Commit stores it as is.
            InitCultureItems();
            CultureEntry selectedItem = (CultureEntry) cultureComboBoxEdit.SelectedItem;
            return selectedItem != null ? selectedItem.Key : string.Empty;
        }

        public void Commit()
        {
            // Paths are stored exactly as typed or picked, with no check that the directory
            // exists.
            GlobalServices.GetOptionsStorage().System.DictionaryDirectory = dictionaryDirectoryComboBoxEdit.Text;
            GlobalServices.GetOptionsStorage().System.DatabaseDirectory = databaseDirectoryComboBoxEdit.Text;
            GlobalServices.GetOptionsStorage().System.DocumentDirectory = documentDirectoryComboBoxEdit.Text;
            // The check box shows the inverse of the stored suppress flag, so checked means
            // automatic updates stay enabled.
            GlobalServices.GetOptionsStorage().System.SuppressAutoUpdate = !autoUpdateCheckEdit.Checked;
            GlobalServices.GetOptionsStorage().UI.Culture = GetCultureByUserSelection();
            GlobalServices.GetSkinController().CommitSettingSkin();
            GlobalServices.GetSkinController().Save();
        }


        /// <summary>
        /// Only the live skin preview needs undoing, because the other values reach storage only in
        /// Commit.
        /// </summary>
        public void Rollback()
        {
            GlobalServices.GetSkinController().CancelSettingSkin();
        }


        private void OnSelectedCultureChanged(object sender, EventArgs e)
        {
            RefreshRestartNotice();
        }

        private void OnSelectedSkinChanged(object sender, EventArgs e)
        {
            // EditValue holds the skin name, the value half of each ImageComboBoxItem; a null or
            // empty value, for example while the list is rebuilt, changes nothing.
            String skinName = (String) ((ImageComboBoxEdit) sender).EditValue;
            if (string.IsNullOrEmpty(skinName))
            {
                return;
            }
            GlobalServices.GetSkinController().SetSkin(skinName);
        }

        private void OnBrowseDictionaryPath(object sender, ButtonPressedEventArgs e)
        {
            BrowseForDirectoryPath(dictionaryDirectoryComboBoxEdit);
        }

        private void OnBrowseDatabasePath(object sender, ButtonPressedEventArgs e)
        {
            BrowseForDirectoryPath(databaseDirectoryComboBoxEdit);
        }

        private void OnBrowseDocumentsPath(object sender, ButtonPressedEventArgs e)
        {
            BrowseForDirectoryPath(documentDirectoryComboBoxEdit);
        }

        private static void BrowseForDirectoryPath(ComboBoxEdit anEditor)
        {
            String newpath = SelectPathInDialog(anEditor.Text);
            // A cancelled dialog yields null, which leaves the editor text unchanged.
            if (newpath == null)
            {
                return;
            }
            anEditor.Text = newpath;
        }

        private static string SelectPathInDialog(string startPath)
        {
            var folderBrowserDialog = new FolderBrowserDialog();
            try
            {
                // The dialog opens at the editor's current text.
                folderBrowserDialog.SelectedPath = startPath;
                return folderBrowserDialog.ShowDialog() == DialogResult.OK ? folderBrowserDialog.SelectedPath : null;
            }
            finally
            {
                // Disposed in finally so the dialog is released even if ShowDialog throws.
                folderBrowserDialog.Dispose();
            }
        }

        /// <summary>
        /// Runs once from OnLoad; a second call would subscribe every handler again and fire it
        /// twice.
        /// </summary>
        private void AttachEventHandlers()
        {
            documentDirectoryComboBoxEdit.ButtonClick += OnBrowseDocumentsPath;
            databaseDirectoryComboBoxEdit.ButtonClick += OnBrowseDatabasePath;
            dictionaryDirectoryComboBoxEdit.ButtonClick += OnBrowseDictionaryPath;
            skinImageComboBoxEdit.EditValueChanged += OnSelectedSkinChanged;
            cultureComboBoxEdit.SelectedIndexChanged += OnSelectedCultureChanged;
        }

        private void LoadOptions()
        {
            documentDirectoryComboBoxEdit.Text = GlobalServices.GetOptionsStorage().System.DocumentDirectory;
            dictionaryDirectoryComboBoxEdit.Text = GlobalServices.GetOptionsStorage().System.DictionaryDirectory;
            databaseDirectoryComboBoxEdit.Text = GlobalServices.GetOptionsStorage().System.DatabaseDirectory;
            FillSkinComboBoxWithItems();
            // The culture list is filled lazily here if it was not filled earlier.
            SelectCurrentCulture();
            autoUpdateCheckEdit.Checked = !GlobalServices.GetOptionsStorage().System.SuppressAutoUpdate;
        }

        private void SelectCurrentCulture()
        {
            CultureEntry selectedItem = null;
            InitCultureItems();
            foreach (CultureEntry cultureItem in cultureComboBoxEdit.Properties.Items)
            {
                // Matching ignores case, so a stored "EN-us" still selects an entry keyed "en-US";
                // the stored culture is reread on each pass.
                if (StringComparer.CurrentCultureIgnoreCase.Compare(GlobalServices.GetOptionsStorage().UI.Culture, cultureItem.Key) == 0)
                {
                    selectedItem = cultureItem;
                    break;
                }
            }
            if (selectedItem == null)
            {
                // An unknown or empty stored culture falls back to English, which InitCultureItems
                // always adds.
                selectedItem = mCultureItems.First(item => item.Key == Captions.EnglishCulture);
            }
            cultureComboBoxEdit.SelectedItem = selectedItem;
        }

        private void FillSkinComboBoxWithItems()
        {
            skinImageComboBoxEdit.Properties.BeginUpdate();
            try
            {
                // Clearing first keeps a repeated EnterPage from appending a second copy of each
                // skin.
                skinImageComboBoxEdit.Properties.Items.Clear();
                String[] skinEntries = GlobalServices.GetSkinController().GetSkinNames();
                for (int entryCounter = 0; entryCounter < skinEntries.Length; entryCounter++)
                {
                    String anEntry = skinEntries[entryCounter];
                    // The caption is what the user sees, and the raw entry name is the value that
                    // ends up in EditValue.
                    var skinItem = new ImageComboBoxItem(GetCaption(anEntry), anEntry);

                    skinImageComboBoxEdit.Properties.Items.Add(skinItem);
                }
            }
            finally
            {
                skinImageComboBoxEdit.Properties.EndUpdate();
            }
            String curSkinName = GlobalServices.GetSkinController().CurrentSkinName;
            // Selects the active skin after EndUpdate, once the items are in place.
            skinImageComboBoxEdit.EditValue = curSkinName;
        }

        private static string GetCaption(string anEntry)
        {
            // Replaces every "_Skin" with the default-skin caption, so an entry "Blue_Skin" shows
            // as "Blue" followed by that caption.
            return anEntry.Replace("_Skin", Captions.DefaultSkin);
        }

        private void InitCultureItems()
        {
            if (mCultureItems != null)
            {
                return;
            }
            // Exactly two cultures are offered, English first and German second.
            mCultureItems = new GeneralProgramOptionsXtraUserControl.CultureEntry[] {
                                                                                                                    new GeneralProgramOptionsXtraUserControl.CultureEntry(Captions.EnglishCulture, Captions.English),
                                                                                                                    new GeneralProgramOptionsXtraUserControl.CultureEntry(Captions.GermanCulture, Captions.German) };
            foreach (GeneralProgramOptionsXtraUserControl.CultureEntry culture in mCultureItems)
            {
                cultureComboBoxEdit.Properties.Items.Add(culture);
            }
        }

        private partial class CultureEntry
        {
            private String mKey;
            private String mTitle;

            public CultureEntry(String key, String title)
            {
                mKey = key;
                mTitle = title;
            }

            public String Key
            {
                get { return mKey; }
                set { mKey = value; }
            }

            public String Title
            {
                get { return mTitle; }
                set { mTitle = value; }
            }

            /// <summary>
            /// The combo box uses this text for display, so each entry appears by its title, not
            /// its key.
            /// </summary>
            public override string ToString()
            {
                return Title;
            }
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e); //providing Load-Event
            // Skips options and event wiring inside the designer, where the global services are
            // not used.
            if (DesignMode)
            {
                return;
            }
            // Runs before the handlers are attached, so this first refresh does not trigger any
            // change events.
            RefreshRestartNotice();
            AttachEventHandlers();
        }
    }
}
