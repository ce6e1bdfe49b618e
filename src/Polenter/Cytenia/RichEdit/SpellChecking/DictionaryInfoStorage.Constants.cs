namespace Polenter.Cytenia.RichEdit.SpellChecking
{
    /// <summary>
    /// The info file of a dictionary folder: one "key=value" line per property, '#' starts a
    /// comment. The info file also marks the folder as a dictionary, so the list finds each folder
    /// that StoreDictionary has written to.
    /// </summary>
    internal partial class DictionaryInfoStorage
    {
        private const string InfoFile = "dictionary.info";
        private const string IdsFile = InfoFile;
        private const string KeyName = "Name";
        private const string KeyDictionaryPath = "DictionaryPath";
        private const string KeyGrammarPath = "GrammarPath";
        private const string KeyValueTemplate = "{0}={1}";
        private const string CommentPrefix = "#";
    }
}
