// Stand-in for the spell checker's report of one misspelt or repeated word (position, word, suggestions).
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpellChecker
{
    public class SpellingError
    {
        private readonly Lazy<IList<string>> _suggestions;

        public SpellingError(int start, string word, bool repeated, Func<IList<string>> suggest)
        {
            Start = start;
            Word = word;
            Repeated = repeated;
            _suggestions = new Lazy<IList<string>>(suggest);
        }

        public int Start { get; private set; }
        public int Length { get { return Word.Length; } }
        public string Word { get; private set; }
        /// <summary>The word repeats the word before it; the suggestion is to delete it.</summary>
        public bool Repeated { get; private set; }
        public IList<string> Suggestions { get { return _suggestions.Value; } }

        public override string ToString()
        {
            return Start + ": " + Word;
        }
    }
}
