/*
 * Adds a settable string identifier to a DevExpress Hunspell dictionary so callers can tell
 * instances apart; both constructors pass through to the base class and then store the id.
 */
using DevExpress.XtraSpellChecker;
using System.Globalization;

namespace Polenter.Cytenia.RichEdit.SpellChecking
{
    internal class ExtendedHunspellDictionary : HunspellDictionary
    {
        string id;

        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public ExtendedHunspellDictionary(string dictionaryPath, string grammarPath, CultureInfo culture, string id)
            : base(dictionaryPath, grammarPath, culture)
        {
            Id = id;
        }

        public ExtendedHunspellDictionary(string id)
            : base()
        {
            Id = id;
        }
    }
}
