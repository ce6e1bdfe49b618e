/*
 * Export options that report the Cytenia document format and carry the CyteniaDocument holding the
 * data kept beside the rich text.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Export;

namespace Polenter.Cytenia.Storage
{
    /// <summary>
    /// Export options for Cytenia files
    /// </summary>
    public class CyteniaDocumentExporterOptions : DocumentExporterOptions
    {
        private Data.CyteniaDocument _document;

        protected override DocumentFormat Format
        {
            get
            {
                return CyteniaDocumentStorage.DocumentFormat;
            }
        }

        public Data.CyteniaDocument Document
        {
            get
            {
                // Created empty on first read, so Document is never null, even after being set to
                // null.
                if (_document == null)
                {
                    _document = new Data.CyteniaDocument();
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
