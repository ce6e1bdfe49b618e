// Stand-in for DevExpress.XtraSpellChecker.SpellChecker: finds misspelt words of a text or control with its Hunspell dictionaries.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraSpellChecker.Forms;

namespace DevExpress.XtraSpellChecker
{
    public class SpellChecker : Component, ISpellChecker
    {
        private static readonly Regex WordPattern = new Regex(@"[\p{L}\p{M}\p{N}_]+(?:['’][\p{L}\p{M}]+)*", RegexOptions.Compiled);
        private static readonly Regex MarkupPattern = new Regex(@"<[^<>]*>", RegexOptions.Compiled);
        private static readonly Regex UrlPattern = new Regex(@"\b(?:(?:https?|ftp|file)://|www\.)\S+", RegexOptions.Compiled | RegexOptions.IgnoreCase);
        private static readonly Regex EmailPattern = new Regex(@"[\w.+-]+@[\w-]+(?:\.[\w-]+)+", RegexOptions.Compiled);

        private readonly DictionaryCollection _dictionaries = new DictionaryCollection();
        private readonly Dictionary<Control, OptionsSpellings> _options = new Dictionary<Control, OptionsSpellings>();
        private readonly OptionsSpellings _textOptions = new OptionsSpellings();
        private readonly HashSet<string> _addedWords = new HashSet<string>(StringComparer.CurrentCultureIgnoreCase);
        private readonly SpellCheckerFormsManager _formsManager = new SpellCheckerFormsManager();
        private CultureInfo _culture = CultureInfo.InvariantCulture;

        public SpellChecker()
        {
        }

        public SpellChecker(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public event EventHandler AfterLoadDictionaries;
        /// <summary>
        /// Never raised in this stub, which has no options dialog; in DevExpress it fires before
        /// the spelling options form is shown.
        /// </summary>
        public event FormShowingEventHandler OptionsFormShowing;

        public DictionaryCollection Dictionaries { get { return _dictionaries; } }
        /// <summary>
        /// Stored but never read in this stub, so SpellCheckMode.AsYouType draws no wavy underlines
        /// while the user types, unlike DevExpress, where that mode marks misspelt words in the
        /// control as they are entered.
        /// </summary>
        public SpellCheckMode SpellCheckMode { get; set; }
        public Control ParentContainer { get; set; }
        public SpellCheckerFormsManager FormsManager { get { return _formsManager; } }

        /// <summary>A change of culture (re)loads the dictionaries of that culture.</summary>
        public CultureInfo Culture
        {
            get { return _culture; }
            set
            {
                var culture = value ?? CultureInfo.InvariantCulture;
                if (Equals(culture, _culture))
                    return;
                _culture = culture;
                LoadDictionaries();
            }
        }

        public void LoadDictionaries()
        {
            foreach (var dictionary in ActiveDictionaries())
                dictionary.Load();
            var handler = AfterLoadDictionaries;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public IOptionsSpellings GetOptions(Control control)
        {
            if (control == null)
                return _textOptions;
            OptionsSpellings options;
            if (!_options.TryGetValue(control, out options))
            {
                options = new OptionsSpellings();
                _options.Add(control, options);
            }
            return options;
        }

        public IOptionsSpellings GetSpellCheckerOptions(Control control)
        {
            return GetOptions(control);
        }

        /// <summary>Adds a word for this checker's lifetime; it is no longer reported.</summary>
        public void AddWord(string word)
        {
            _addedWords.Add(word);
        }

        public bool IsCorrect(string word)
        {
            if (_addedWords.Contains(word))
                return true;
            var dictionaries = ActiveDictionaries().ToList();
            return dictionaries.Count == 0 || dictionaries.Any(d => d.Contains(word));
        }

        public IList<string> GetSuggestions(string word)
        {
            return ActiveDictionaries().SelectMany(d => d.GetSuggestions(word)).Distinct().ToList();
        }

        public IEnumerable<SpellingError> CheckText(string text)
        {
            return CheckText(text, _textOptions);
        }

        /// <summary>The misspelt and repeated words of the text, in order, as the options let through.</summary>
        public IEnumerable<SpellingError> CheckText(string text, IOptionsSpellings options)
        {
            if (string.IsNullOrEmpty(text))
                yield break;
            options = options ?? _textOptions;
            var skipped = new List<Match>();
            if (OptionsSpellings.Ignores(options.IgnoreMarkupTags))
                skipped.AddRange(MarkupPattern.Matches(text).Cast<Match>());
            if (OptionsSpellings.Ignores(options.IgnoreUrls))
                skipped.AddRange(UrlPattern.Matches(text).Cast<Match>());
            if (OptionsSpellings.Ignores(options.IgnoreEmails))
                skipped.AddRange(EmailPattern.Matches(text).Cast<Match>());

            Match previous = null;
            foreach (Match match in WordPattern.Matches(text))
            {
                if (skipped.Any(s => match.Index < s.Index + s.Length && s.Index < match.Index + match.Length))
                {
                    previous = null;
                    continue;
                }
                string word = match.Value;
                bool repeated = previous != null
                    && string.Equals(previous.Value, word, StringComparison.CurrentCultureIgnoreCase)
                    && text.Substring(previous.Index + previous.Length, match.Index - previous.Index - previous.Length).All(char.IsWhiteSpace);
                previous = match;
                if (repeated)
                {
                    if (!OptionsSpellings.Ignores(options.IgnoreRepeatedWords))
                        yield return new SpellingError(match.Index, word, true, () => new List<string>());
                    continue;
                }
                if (word.All(char.IsDigit))
                    continue;
                if (word.Any(char.IsDigit) && OptionsSpellings.Ignores(options.IgnoreWordsWithNumbers))
                    continue;
                if (word.Length > 1 && word.Any(char.IsLetter) && !word.Any(char.IsLower) && OptionsSpellings.Ignores(options.IgnoreUpperCaseWords))
                    continue;
                if (word.Skip(1).Any(char.IsUpper) && word.Any(char.IsLower) && OptionsSpellings.Ignores(options.IgnoreMixedCaseWords))
                    continue;
                if (IsCorrect(word))
                    continue;
                yield return new SpellingError(match.Index, word, false, () => GetSuggestions(word));
            }
        }

        /// <summary>Goes through the control's text word by word, asking the user about each misspelt word.</summary>
        public void Check(Control control)
        {
            var box = FindTextBox(control);
            if (box == null)
                return;
            var options = GetOptions(control);
            int offset = 0;
            while (true)
            {
                var error = CheckText(box.Text, options).FirstOrDefault(e => e.Start >= offset);
                if (error == null)
                    return;
                box.Select(error.Start, error.Length);
                box.ScrollToCaret();
                using (var form = new SpellingForm(error))
                {
                    switch (form.ShowDialog(control.FindForm()))
                    {
                        case DialogResult.OK:
                            int start = error.Start;
                            int length = error.Length;
                            if (error.Repeated && form.Replacement.Length == 0)
                            {
                                while (start > 0 && char.IsWhiteSpace(box.Text[start - 1]))
                                {
                                    start--;
                                    length++;
                                }
                            }
                            box.Select(start, length);
                            box.SelectedText = form.Replacement;
                            offset = start + form.Replacement.Length;
                            break;
                        case DialogResult.Ignore:
                            offset = error.Start + error.Length;
                            break;
                        case DialogResult.Yes:
                            AddWord(error.Word);
                            box.Invalidate();
                            offset = error.Start + error.Length;
                            break;
                        default:
                            return;
                    }
                }
            }
        }

        private IEnumerable<HunspellDictionary> ActiveDictionaries()
        {
            return _dictionaries.Where(d => !string.IsNullOrEmpty(d.DictionaryPath)
                && (Equals(d.Culture, _culture) || Equals(d.Culture, CultureInfo.InvariantCulture) || Equals(_culture, CultureInfo.InvariantCulture)));
        }

        private static TextBoxBase FindTextBox(Control control)
        {
            var box = control as TextBoxBase;
            if (box != null || control == null)
                return box;
            foreach (Control child in control.Controls)
            {
                box = FindTextBox(child);
                if (box != null)
                    return box;
            }
            return null;
        }
    }
}
