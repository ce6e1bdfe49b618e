/*
 * Import options tied to the Cytenia format that carry a CyteniaDocument. Reading Document when
 * none is set, or after null was assigned, creates an empty one and keeps it, so the getter never
 * returns null.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Import;
using Polenter.Cytenia.Data;

namespace Polenter.Cytenia.Storage
{
    public class CyteniaDocumentImporterOptions : DocumentImporterOptions
    {
        private CyteniaDocument _document;

        protected override DocumentFormat Format
        {
            get { return CyteniaDocumentStorage.DocumentFormat; }
        }

        public CyteniaDocument Document
        {
            get
            {
                if (_document == null)
                {
                    _document = new CyteniaDocument();
                }
                return _document;
            }
            set
            {
                _document = value;
            }
        }
    }
}
