// Stand-in for DevExpress.XtraSpellChecker.HunspellDictionary: a .dic/.aff pair, checked by WeCantSpell.Hunspell.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WeCantSpell.Hunspell;

namespace DevExpress.XtraSpellChecker
{
    public class HunspellDictionary
    {
        private WordList _words;

        public HunspellDictionary()
        {
            Culture = CultureInfo.InvariantCulture;
        }

        public HunspellDictionary(string dictionaryPath, string grammarPath, CultureInfo culture)
        {
            DictionaryPath = dictionaryPath;
            GrammarPath = grammarPath;
            Culture = culture ?? CultureInfo.InvariantCulture;
        }

        public string DictionaryPath { get; set; }
        public string GrammarPath { get; set; }
        public CultureInfo Culture { get; set; }
        public bool Loaded { get { return _words != null; } }

        public void Load()
        {
            _words = WordList.CreateFromFiles(DictionaryPath, GrammarPath);
        }

        public void Unload()
        {
            _words = null;
        }

        public bool Contains(string word)
        {
            EnsureLoaded();
            return _words.Check(word);
        }

        public IEnumerable<string> GetSuggestions(string word)
        {
            EnsureLoaded();
            return _words.Suggest(word).ToList();
        }

        private void EnsureLoaded()
        {
            if (_words == null)
                Load();
        }
    }
}
