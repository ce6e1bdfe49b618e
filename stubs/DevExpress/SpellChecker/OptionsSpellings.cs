// Stand-in for DevExpress.XtraSpellChecker.OptionsSpellings: the ignore flags kept per checked control.
using DevExpress.Utils;

namespace DevExpress.XtraSpellChecker
{
    public class OptionsSpellings : IOptionsSpellings
    {
        public OptionsSpellings()
        {
            IgnoreEmails = DefaultBoolean.Default;
            IgnoreMarkupTags = DefaultBoolean.Default;
            IgnoreMixedCaseWords = DefaultBoolean.Default;
            IgnoreRepeatedWords = DefaultBoolean.Default;
            IgnoreUpperCaseWords = DefaultBoolean.Default;
            IgnoreUrls = DefaultBoolean.Default;
            IgnoreWordsWithNumbers = DefaultBoolean.Default;
        }

        public DefaultBoolean IgnoreEmails { get; set; }
        public DefaultBoolean IgnoreMarkupTags { get; set; }
        public DefaultBoolean IgnoreMixedCaseWords { get; set; }
        public DefaultBoolean IgnoreRepeatedWords { get; set; }
        public DefaultBoolean IgnoreUpperCaseWords { get; set; }
        public DefaultBoolean IgnoreUrls { get; set; }
        public DefaultBoolean IgnoreWordsWithNumbers { get; set; }

        /// <summary>Default leaves the checker's own choice, which is to ignore.</summary>
        internal static bool Ignores(DefaultBoolean value)
        {
            return value != DefaultBoolean.False;
        }
    }
}
