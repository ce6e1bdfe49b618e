// Stand-in for DevExpress.XtraSpellChecker.IOptionsSpellings: the ignore flags of a spell check.
using DevExpress.Utils;

namespace DevExpress.XtraSpellChecker
{
    public interface IOptionsSpellings
    {
        DefaultBoolean IgnoreEmails { get; set; }
        DefaultBoolean IgnoreMarkupTags { get; set; }
        DefaultBoolean IgnoreMixedCaseWords { get; set; }
        DefaultBoolean IgnoreRepeatedWords { get; set; }
        DefaultBoolean IgnoreUpperCaseWords { get; set; }
        DefaultBoolean IgnoreUrls { get; set; }
        DefaultBoolean IgnoreWordsWithNumbers { get; set; }
    }
}
