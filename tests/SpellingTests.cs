/*
 * Exercises dictionary import and spell checking through SpellCheckerController. Each test zips a
 * tiny dictionary package, imports it into its own temporary dictionaries folder, and then lists
 * it, loads it or activates it on a SpellChecker. The constructor points the process-wide
 * SystemOptions.DictionaryDirectory at that folder, and Dispose restores the previous value and
 * deletes the folder. The collection attribute keeps these tests from running alongside other
 * classes that change the same global options.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraSpellChecker;
using ICSharpCode.SharpZipLib.Zip;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Options.System;
using Polenter.Cytenia.RichEdit.SpellChecking;
using ServiceLocation;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    /// <summary>
    /// The spelling jobs through the program's spell checker controller, with a small dictionary
    /// package made here and the options' dictionary folder pointed at a temporary folder.
    /// </summary>
    [Collection("GlobalOptions")]
    public class SpellingTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so the GUID gives each test its own folder,
        /// which Dispose removes recursively.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "cytenia-spelling-" + Guid.NewGuid());
        private readonly SystemOptions _system = GlobalServices.GetOptionsStorage().System;
        private readonly string _dictionaryDirectory;
        private readonly string _dictionaries;

        public SpellingTests()
        {
            _dictionaries = Path.Combine(_folder, "dictionaries");
            Directory.CreateDirectory(_dictionaries);
            // The old value is kept before it is overwritten, so that Dispose can put the shared
            // options back for later tests.
            _dictionaryDirectory = _system.DictionaryDirectory;
            _system.DictionaryDirectory = _dictionaries;
        }

        public void Dispose()
        {
            _system.DictionaryDirectory = _dictionaryDirectory;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void ImportedPackageIsListedWithItsName()
        {
            DictionaryInfo info = new SpellCheckerController(_dictionaries).ImportDictionary(WritePackage());

            var storage = new DictionaryInfoStorage(_dictionaries);
            // A single import must produce exactly one listed id.
            Assert.Equal(new[] { "en_TEST.es" }, storage.GetDictionaryIds());
            // A dictionaries folder given with a closing separator lists the same ids.
            Assert.Equal(new[] { "en_TEST.es" }, new DictionaryInfoStorage(_dictionaries + Path.DirectorySeparatorChar).GetDictionaryIds());
            // The name can only come from the element in description.xml, because no file name
            // contains it.
            Assert.Equal("Test English", storage.LoadDictionary(info.Id).Name);
        }

        [Fact]
        public void ActiveDictionaryReportsOnlyTheMisspeltWordWithASuggestion()
        {
            SpellChecker checker = ActivatePackage();

            // Assert.Single also shows that the known words "the" and "cat" raise no error.
            SpellingError error = Assert.Single(checker.CheckText("the hause cat"));

            Assert.Equal("hause", error.Word);
            // The suggestion comes from the .dic word list, where "house" is one letter away from
            // "hause".
            Assert.Contains("house", error.Suggestions);
        }

        [Fact]
        public void IgnoreOptionSavedAndCopiedToTheCheckerChangesTheResult()
        {
            SpellChecker checker = ActivatePackage();
            string optionsFolder = Path.Combine(_folder, "options");
            var saved = new OptionsStorage(optionsFolder);
            // The flag is changed and saved through a separate OptionsStorage, so the checker only
            // sees it through the reload and CopyTo below.
            saved.SpellChecker.IgnoreUpperCaseWords = DefaultBoolean.False;
            saved.SpellChecker.Save();

            // Takes the checker's own options object; the stored settings are copied onto it on
            // the next line.
            IOptionsSpellings options = checker.GetOptions(null);
            new OptionsStorage(optionsFolder).SpellChecker.CopyTo(options);
            Assert.Equal("HAUSE", Assert.Single(checker.CheckText("the cat HAUSE", options)).Word);

            // Setting the flag back on the same object makes the all-caps word ignored, so
            // CheckText follows the options it is passed.
            options.IgnoreUpperCaseWords = DefaultBoolean.True;
            Assert.Empty(checker.CheckText("the cat HAUSE", options));
        }

        private SpellChecker ActivatePackage()
        {
            var checker = new SpellChecker();
            // The controller is bound to this checker, so setting the dictionary ids loads the
            // imported dictionary into it.
            var controller = new SpellCheckerController(checker, _dictionaries);
            DictionaryInfo info = controller.ImportDictionary(WritePackage());
            controller.SetSpellCheckerDictionaryIds(new[] { info.Id });
            return checker;
        }

        /// <summary>
        /// A dictionary package as the program reads it: description.xml beside a .dic/.aff pair.
        /// </summary>
        private string WritePackage()
        {
            // Source folder for the archive; CreateZip with recurse false stores only the files
            // directly in it, at the archive root.
            string content = Path.Combine(_folder, "package");
            Directory.CreateDirectory(content);
            File.WriteAllText(Path.Combine(content, "en_TEST.aff"), "SET UTF-8\nTRY esiarntolcdugmphbyfvkwzESIARNTOLCDUGMPHBYFVKWZ\n", Encoding.UTF8);
            // The first line gives the number of words in the list; the three words follow.
            File.WriteAllText(Path.Combine(content, "en_TEST.dic"), "3\nthe\ncat\nhouse\n", Encoding.UTF8);
            File.WriteAllText(Path.Combine(content, "description.xml"),
                "<OpenOffice xmlns=\"urn:dictionary:description\"><OpenOffice_Config>" +
                "<gramar xmlns=\"urn:dictionary:name\">Test English</gramar></OpenOffice_Config></OpenOffice>");
            // The package file gets the program's dictionary extension and is passed to
            // ImportDictionary by path.
            string package = Path.Combine(_folder, "en_TEST" + AppSystemData.DictonaryFileExtensionWithDot);
            new FastZip().CreateZip(package, content, false, null);
            return package;
        }
    }
}
