/*
 * Tests the general program options page against the program-wide options storage. The constructor
 * uses reflection on a private static field of GlobalServices to swap in a storage in a temporary
 * folder, and Dispose puts the earlier one back. The test fills the page's editors, commits, saves
 * the global storage and reads the folder back with a new OptionsStorage.
 */
using System;
using System.IO;
using System.Reflection;
using DevExpress.XtraEditors;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.UI.FileMenu.Options;
using ServiceLocation;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    /// <summary>
    /// The options backstage's program page, with the program's options kept
    /// in a temporary folder while a test runs.
    /// </summary>
    [Collection("GlobalOptions")]
    public class OptionsTests : IDisposable
    {
        private static readonly FieldInfo StorageField = typeof(GlobalServices).GetField("optionsStorage", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "cytenia-options-page-" + Guid.NewGuid());
        /// <summary>
        /// Initialized before the constructor body swaps the field, so it holds the storage that
        /// was in use before the test.
        /// </summary>
        private readonly object _storage = StorageField.GetValue(null);

        public OptionsTests()
        {
            StorageField.SetValue(null, new OptionsStorage(_folder));
        }

        public void Dispose()
        {
            StorageField.SetValue(null, _storage);
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        [Fact]
        public void ProgramPageCommitsFolderAndLanguageThatANewStorageReadsBack()
        {
            string letters = Path.Combine(_folder, "letters");
            using (var page = new GeneralProgramOptionsXtraUserControl())
            {
                // EnterPage is called first, as when the page is shown, before its editors are
                // changed.
                page.EnterPage();
                Editor(page, "documentDirectoryComboBoxEdit").Text = letters;
                ((ComboBoxEdit)Editor(page, "cultureComboBoxEdit")).SelectedIndex = 1;
                // Commit copies the page's editors into the global storage, and the Save below
                // writes that storage to the temporary folder.
                page.Commit();
            }
            GlobalServices.GetOptionsStorage().Save();

            var stored = new OptionsStorage(_folder);
            Assert.Equal(letters, stored.System.DocumentDirectory);
            Assert.Equal(Captions.GermanCulture, stored.UI.Culture);
        }

        private static System.Windows.Forms.Control Editor(GeneralProgramOptionsXtraUserControl page, string name)
        {
            // The page's editors are private instance fields, so they are reached by their field
            // names.
            return (System.Windows.Forms.Control)typeof(GeneralProgramOptionsXtraUserControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
        }
    }
}
