/*
 * Manages the spell checker's dictionaries: it imports zipped dictionary archives into a
 * dictionaries folder and records their metadata through DictionaryInfoStorage. It also turns
 * stored dictionary ids back into Hunspell dictionaries on a DevExpress SpellChecker. Importing
 * extracts the archive, then reads description.xml and picks the largest .dic and .aff files to
 * build a DictionaryInfo. Loading clears the checker's dictionaries and re-adds one for each
 * stored id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using Archives;
using Bootstrap2;
using DevExpress.XtraEditors;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Forms;
using Licensing6;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Options.System;
using ServiceLocation;

namespace Polenter.Cytenia.RichEdit.SpellChecking
{
    [LicenseProvider(typeof(CipherLicenseProvider))]
    public partial class SpellCheckerController
    {
        /// <summary>
        /// Root folder that archives are extracted into; DictionaryInfoStorage also reads and
        /// writes under it.
        /// </summary>
        private readonly string _dictionariesPath;
        private readonly Log _log;
        private readonly SpellChecker _spellChecker;

        /// <summary>
        /// Runs license validation once per type, before any instance is built; each constructor
        /// also calls LicenseChecker.Check.
        /// </summary>
        static SpellCheckerController()
        {
            LicenseManager.Validate(typeof(SpellCheckerController));
        }

        /// <summary>
        /// Sets no spell checker, so among the public methods only ImportDictionary works on an
        /// instance built this way.
        /// </summary>
        public SpellCheckerController(string dictionariesPath)
        {
            LicenseChecker.Check();
            _log = new Log(new TraceSource(typeof (SpellCheckerController).FullName));
            _dictionariesPath = dictionariesPath;
        }

        /// <summary>
        /// Subscribes to the checker's events and sets it to check as the user types, in the
        /// current UI culture.
        /// </summary>
        public SpellCheckerController(SpellChecker spellChecker, string dictionariesPath)
        {
            LicenseChecker.Check();
            _log = new Log(new TraceSource(typeof(SpellCheckerController).FullName));
            _spellChecker = spellChecker;
            _spellChecker.Culture = CultureInfo.CurrentUICulture;
            _spellChecker.SpellCheckMode = SpellCheckMode.AsYouType;
            _spellChecker.AfterLoadDictionaries += AfterLoadDictionaries;
            _spellChecker.OptionsFormShowing += OnFormShowing;
            _dictionariesPath = dictionariesPath;
        }

        /// <summary>
        /// Finds the two groups by control name anywhere in the options form and hides them before
        /// it is shown.
        /// </summary>
        private void OnFormShowing(object sender, FormShowingEventArgs e)
        {
            var controls = _spellChecker.FormsManager.OptionsForm.Controls;

            GroupControl mainGroup = controls.Find("mainGroup", true)[0] as GroupControl;
            GroupControl collectionBoxGroup = controls.Find("collectionBoxGroup", true)[0] as GroupControl;

            mainGroup.Hide();
            collectionBoxGroup.Hide();
        }

        private void AfterLoadDictionaries(object sender, EventArgs e)
        {
            _log.WriteCallingMethod("Loaded Spell Checker Dictionaries:", TraceEventType.Information);
            _log.WriteInfo(string.Format("Number of Dictionaries: {0}", _spellChecker.Dictionaries.Count));
            _log.WriteCallingMethod("Spell checker dictionaries were loaded.", TraceEventType.Information);
        }

        /// <summary>
        /// Returns the metadata that was stored for the imported archive.
        /// </summary>
        public DictionaryInfo ImportDictionary(string filename)
        {
            _log.WriteCallingMethod("Importing dictionary: " + filename, TraceEventType.Information);
            var extractor = new ZipArchiveExtractor(filename, _dictionariesPath);
            // The archive must be extracted first, because CreateDictionaryInfo reads description.xml and
            // searches for .dic and .aff files in the extracted folder.
            extractor.ExtractArchive();

            var storage = new DictionaryInfoStorage(_dictionariesPath);
            var info = CreateDictionaryInfo(filename);
            storage.StoreDictionary(info);

            _log.WriteCallingMethod("Dictionary was imported.", TraceEventType.Information);
            return info;
        }

        /// <summary>
        /// Keeps only ExtendedHunspellDictionary entries, in the checker's order; any other
        /// dictionary type is skipped.
        /// </summary>
        public string[] GetSpellCheckerDictionaryIds()
        {
            _log.WriteCallingMethod("Getting dictionaries of the spell checker.", TraceEventType.Information);

            var ids = new List<string>();
            foreach (var item in _spellChecker.Dictionaries)
            {
                var dict = item as ExtendedHunspellDictionary;
                if (dict != null)
                {
                    ids.Add(dict.Id);
                }
            }

            _log.WriteCallingMethod("Retrieved dictionary ids.", TraceEventType.Information);
            return ids.ToArray();
        }

        /// <summary>
        /// Replaces all current dictionaries, so ids left out of the array are dropped from the
        /// checker.
        /// </summary>
        public void SetSpellCheckerDictionaryIds(string[] ids)
        {
            _log.WriteCallingMethod("Set dictionary ids to spell checker and loading dictionaries.", TraceEventType.Information);
            _spellChecker.Dictionaries.Clear();

            DictionaryInfoStorage storage = null;
            if (ids != null)
            {
                storage = new DictionaryInfoStorage(_dictionariesPath);
                foreach (string id in ids)
                {
                    // An id with no stored entry gives null and is skipped without an error.
                    DictionaryInfo info = storage.LoadDictionary(id);
                    if (info != null)
                    {
                        _spellChecker.Dictionaries.Add(DtoToHunspell(info));
                        _log.WriteInfo(info.ToString());
                    }
                }
            }
            else
            {
                _log.WriteInfo("No dictionary ids were given.");
                return;
            }

            // Assigns Culture twice so that it ends at the UI culture even when it already held
            // that value.
            _spellChecker.Culture = CultureInfo.InvariantCulture;
            _spellChecker.Culture = CultureInfo.CurrentUICulture;
            _log.WriteCallingMethod("Loading dictionaries was done", TraceEventType.Information);
        }

        /// <summary>
        /// Builds paths as DictionaryDirectory\Id\relative path, where DictionaryDirectory comes
        /// from the global system options rather than _dictionariesPath. A null relative path makes
        /// Path.Combine throw.
        /// </summary>
        private static ExtendedHunspellDictionary DtoToHunspell(DictionaryInfo info)
        {
            var systemOptions = GlobalServices.GetOptionsStorage().System;

            string dictionaryPath = Path.Combine(systemOptions.DictionaryDirectory, info.Id,
                info.DictionaryPath);

            string grammarPath = Path.Combine(systemOptions.DictionaryDirectory, info.Id,
                info.GrammarPath);

            return new ExtendedHunspellDictionary(dictionaryPath, grammarPath, CultureInfo.CurrentUICulture, info.Id);
        }

        /// <summary>
        /// Takes the folder name from the archive file name, so "en_US.zip" reads from
        /// _dictionariesPath\en_US. DictionaryPath or GrammarPath is null when no matching file
        /// exists.
        /// </summary>
        private DictionaryInfo CreateDictionaryInfo(string dictionaryFilename)
        {
            string name = Path.GetFileNameWithoutExtension(dictionaryFilename);
            string path = Path.Combine(_dictionariesPath, name);
            var info = new DictionaryInfo(name);
            info.Name = ReadDictionaryName(path);
            info.DictionaryPath = GetLargestFileRelativePath(path, "*.dic");
            info.GrammarPath = GetLargestFileRelativePath(path, "*.aff");
            return info;
        }

        /// <summary>
        /// Searches all subfolders and returns null when nothing matches.
        /// </summary>
        private static string GetLargestFileRelativePath(string folder, string searchPattern)
        {
            DirectoryInfo directory = new DirectoryInfo(folder);
            FileInfo[] files = directory.GetFiles(searchPattern, SearchOption.AllDirectories);
            if (files.Length == 0)
            {
                return null;
            }
            var longest = files[0];
            // Compares sizes in bytes with a strict greater-than, so on a tie the first file found
            // is kept.
            foreach (var file in files)
            {
                if (file.Length > longest.Length)
                {
                    longest = file;
                }
            }
            // Strips the folder prefix from the full name. For folder "C:\d\en" and file
            // "C:\d\en\sub\en.dic" this leaves "\sub\en.dic", and trimming gives "sub\en.dic".
            var relative = longest.FullName.Remove(0, folder.Length);
            return relative.TrimStart('\\', '/');
        }

        /// <summary>
        /// Throws FileNotFoundException when description.xml is missing from the extracted folder.
        /// </summary>
        private static string ReadDictionaryName(string path)
        {
            var builder = new StringBuilder();
            string fullPath = Path.Combine(path, "description.xml");
            if (File.Exists(fullPath) == false)
            {
                var message = "Can not find file {0}: {1}";
                builder.AppendLine(Sentences.CannotFindFile);
                builder.AppendLine(string.Format(message, Captions.Filename, fullPath));
                throw new FileNotFoundException(builder.ToString());
            }

            XDocument document;
            // The DTD is ignored and there is no resolver, so no external files are loaded while
            // parsing.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (var reader = XmlReader.Create(fullPath, settings))
            {
                document = XDocument.Load(reader);
            }

            XNamespace configNamespace = "urn:dictionary:description";
            XNamespace nameNamespace = "urn:dictionary:name";
            try
            {
                // Expects OpenOffice/OpenOffice_Config in the description namespace, with the name
                // element in the second namespace. A missing element gives a null reference, which
                // the catch turns into an InvalidOperationException.
                var root = document.Element(configNamespace + "OpenOffice").Element(configNamespace + "OpenOffice_Config");
                return root.Element(nameNamespace + "gramar").Value;
            }
            catch
            {
                builder = new StringBuilder();
                builder.AppendLine(Sentences.FileIsInvalid);
                builder.AppendLine(string.Format("{0}: {1}", Captions.Filename, fullPath));
                throw new InvalidOperationException(builder.ToString());
            }
        }
    }
}
