/*
 * Reads and writes a small key/value info file kept in one subfolder per dictionary under a root
 * folder, where the subfolder name is the dictionary id. LoadDictionary sends each line through
 * parseLine, which tries the name, dictionary path and grammar path parsers in turn and stops at
 * the first key that matches. StoreDictionary writes the non-null values back under the same keys,
 * so a stored info can be loaded again. GetDictionaryIds finds ids by scanning the root folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using HelperUtilities;

namespace Polenter.Cytenia.RichEdit.SpellChecking
{
    internal partial class DictionaryInfoStorage
    {
        public DictionaryInfoStorage(string dictionariesPath)
        {
            _dictionariesPath = dictionariesPath;
        }

        /// <summary>
        /// Returns null when either the id folder or its info file is missing. A file with no
        /// recognized keys still yields a DictionaryInfo that holds only the id.
        /// </summary>
        public DictionaryInfo LoadDictionary(string id)
        {
            string idPath = Path.Combine(_dictionariesPath, id);
            if (AppHelpers.IsExistingDirectory(idPath))
            {
                string file = Path.Combine(idPath, InfoFile);
                if (AppHelpers.IsExistingFile(file))
                {
                    string[] lines = File.ReadAllLines(file, Encoding.UTF8);
                    var dictionaryInfo = new DictionaryInfo(id);
                    // Lines are applied in file order, so when a key appears twice the later value
                    // wins.
                    foreach (string line in lines)
                    {
                        parseLine(line, dictionaryInfo);
                    }

                    return dictionaryInfo;
                }
            }

            return null;
        }

        /// <summary>
        /// Overwrites any existing info file. The id folder must already exist, because
        /// File.WriteAllText does not create directories. Null properties are not written, so
        /// loading the result leaves them null.
        /// </summary>
        public void StoreDictionary(DictionaryInfo dictionary)
        {
            var fileContent = new StringBuilder();
            if (dictionary.Name != null)
            {
                fileContent.AppendLine(getLineFromKeyValue(KeyName, dictionary.Name));
            }

            if (dictionary.DictionaryPath != null)
            {
                fileContent.AppendLine(getLineFromKeyValue(KeyDictionaryPath, dictionary.DictionaryPath));
            }
            
            if (dictionary.GrammarPath != null)
            {
                fileContent.AppendLine(getLineFromKeyValue(KeyGrammarPath, dictionary.GrammarPath));
            }
            
            string infoFile = Path.Combine(_dictionariesPath, dictionary.Id, InfoFile);
            File.WriteAllText(infoFile, fileContent.ToString(), Encoding.UTF8);
        }

        public string[] GetDictionaryIds()
        {
            // Only direct subfolders whose names match the "*.es" pattern are considered.
            string[] subdirectories = Directory.GetDirectories(_dictionariesPath, "*.es", SearchOption.TopDirectoryOnly);
            var directories = new List<string>();
            foreach (string subdirectory in subdirectories)
            {
                string ids = Path.Combine(subdirectory, IdsFile);
                // Folders without the ids file are skipped, so a folder that LoadDictionary can
                // read may still be missing from this list.
                if (File.Exists(ids))
                {
                    // The bare folder name is the id: "C:\D\en.es" gives "en.es".
                    string directory = Path.GetFileName(subdirectory);
                    directories.Add(directory);
                }
            }

            return directories.ToArray();
        }

        private string getLineFromKeyValue(string key, string value)
        {
            return string.Format(KeyValueTemplate, key, value);
        }

        private void parseLine(string line, DictionaryInfo dictionary)
        {
            if (string.IsNullOrEmpty(line))
            {
                return;
            }

            if (line.StartsWith(CommentPrefix))
            {
                return;
            }

            // The split keeps every piece between '=' signs, but only the first two are used:
            // "Name=a=b" gives key "Name" and value "a".
            string[] keyValue = line.Split(_lineSeparator);
            if (keyValue.Length < 2)
            {
                return;
            }

            // Whitespace around both parts is dropped, so " Name = x " sets the name to "x".
            string key = keyValue[0].Trim();
            string value = keyValue[1].Trim();

            // Each parser compares the key to its own key, ignoring case under the current
            // culture, and returns true only when it has taken the value. A key that none of them
            // matches is ignored.
            if (parseName(key, value, dictionary))
            {
                return;
            }

            if (parseDictionaryPath(key, value, dictionary))
            {
                return;
            }

            parseGrammarPath(key, value, dictionary);
        }

        private bool parseGrammarPath(string key, string value, DictionaryInfo dictionary)
        {
            if (StringComparer.CurrentCultureIgnoreCase.Compare(key, KeyGrammarPath) != 0)
            {
                return false;
            }

            dictionary.GrammarPath = value;
            return true;
        }

        private bool parseDictionaryPath(string key, string value, DictionaryInfo dictionary)
        {
            if (StringComparer.CurrentCultureIgnoreCase.Compare(key, KeyDictionaryPath) != 0)
            {
                return false;
            }

            dictionary.DictionaryPath = value;
            return true;
        }

        private bool parseName(string key, string value, DictionaryInfo dictionary)
        {
            if (StringComparer.CurrentCultureIgnoreCase.Compare(key, KeyName) != 0)
            {
                return false;
            }

            dictionary.Name = value;
            return true;
        }

        private readonly string _dictionariesPath;
        private readonly char[] _lineSeparator = {'='};
    }
}
