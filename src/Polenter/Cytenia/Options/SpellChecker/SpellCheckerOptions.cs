/*
 * Stores the spell checker's ignore rules as options.spellchecker.xml: emails, markup tags,
 * mixed-case words, repeated words, upper-case words, URLs and words with numbers. The rules are
 * copied to and from a DevExpress IOptionsSpellings object, so a checker's current settings can be
 * saved and later reapplied.
 */
using DevExpress.Utils;
using DevExpress.XtraSpellChecker;
using Polenter.Serialization;

namespace Polenter.Cytenia.Options.SpellChecker
{
    public class SpellCheckerOptions : GenericOptions
    {
        // ReSharper disable MemberCanBePrivate.Global
        public DefaultBoolean IgnoreEmails { get; set; }

        public DefaultBoolean IgnoreMarkupTags { get; set; }

        public DefaultBoolean IgnoreMixedCaseWords { get; set; }

        public DefaultBoolean IgnoreRepeatedWords { get; set; }

        public DefaultBoolean IgnoreUpperCaseWords { get; set; }

        public DefaultBoolean IgnoreUrls { get; set; }

        public DefaultBoolean IgnoreWordsWithNumbers { get; set; }

        // ReSharper restore MemberCanBePrivate.Global

        protected override string GetShortFilename()
        {
            return "options.spellchecker.xml";
        }

        /// <summary>
        /// Pulls all seven flags from the checker's settings so they can be saved; Storage is
        /// untouched, and options must not be null.
        /// </summary>
        public void CopyFrom(IOptionsSpellings options)
        {
            IgnoreEmails = options.IgnoreEmails;
            IgnoreMarkupTags = options.IgnoreMarkupTags;
            IgnoreMixedCaseWords = options.IgnoreMixedCaseWords;
            IgnoreRepeatedWords = options.IgnoreRepeatedWords;
            IgnoreUpperCaseWords = options.IgnoreUpperCaseWords;
            IgnoreUrls = options.IgnoreUrls;
            IgnoreWordsWithNumbers = options.IgnoreWordsWithNumbers;
        }

        /// <summary>
        /// The reverse of CopyFrom: pushes all seven stored flags onto the checker's settings, so
        /// loaded values take effect there.
        /// </summary>
        public void CopyTo(IOptionsSpellings options)
        {
            options.IgnoreEmails = IgnoreEmails;
            options.IgnoreMarkupTags = IgnoreMarkupTags;
            options.IgnoreMixedCaseWords = IgnoreMixedCaseWords;
            options.IgnoreRepeatedWords = IgnoreRepeatedWords;
            options.IgnoreUpperCaseWords = IgnoreUpperCaseWords;
            options.IgnoreUrls = IgnoreUrls;
            options.IgnoreWordsWithNumbers = IgnoreWordsWithNumbers;
        }
    }
}
