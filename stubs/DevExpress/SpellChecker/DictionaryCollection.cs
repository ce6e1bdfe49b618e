// Stand-in for DevExpress.XtraSpellChecker.DictionaryCollection: the dictionaries a spell checker consults.
using System.Collections.ObjectModel;

namespace DevExpress.XtraSpellChecker
{
    public class DictionaryCollection : Collection<HunspellDictionary>
    {
    }
}
