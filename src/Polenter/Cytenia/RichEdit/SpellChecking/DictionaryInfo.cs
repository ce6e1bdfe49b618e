/*
 * Holds an Id fixed at construction and settable Name, GrammarPath and DictionaryPath strings, and
 * formats Id and Name for display in ToString.
 */
namespace Polenter.Cytenia.RichEdit.SpellChecking {
    public class DictionaryInfo {
        public DictionaryInfo(string id) {
            Id = id;
        }

        #region Properties

        public string Id { get; private set; }
        public string Name { get; set; }

        public string GrammarPath { get; set; }

        public string DictionaryPath { get; set; }
        #endregion

        public override string ToString() {
            // A null Id or Name becomes an empty string in the caption.
            return string.Format(Captions.GrammarDictionaryInfo, Id ?? string.Empty, Name ?? string.Empty);
        }
    }
}
