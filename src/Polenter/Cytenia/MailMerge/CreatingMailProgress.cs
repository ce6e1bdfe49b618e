/*
 * Holds one progress report for creating mail-merge documents: the current document's number, the
 * total count and its name. The setters are private, so these values are set only once, in the
 * constructor.
 */
namespace Polenter.Cytenia.MailMerge
{
    public class CreatingMailProgress
    {
        private int _documentCount;
        private int _documentNr;
        private string _documentName;

        /// <summary>
        /// Nothing is checked here: documentNr is not compared with documentCount, and a null name
        /// is stored as given.
        /// </summary>
        public CreatingMailProgress(int documentNr, int documentCount, string documentName) {
            DocumentNr = documentNr;
            DocumentCount = documentCount;
            DocumentName = documentName;
        }

        public int DocumentCount {
            get {
                return _documentCount;
            }
            private set {
                _documentCount = value;
            }
        }
        public int DocumentNr {
            get {
                return _documentNr;
            }
            private set {
                _documentNr = value;
            }
        }
        public string DocumentName {
            get {
                return _documentName;
            }
            private set {
                _documentName = value;
            }
        }
    }
}
