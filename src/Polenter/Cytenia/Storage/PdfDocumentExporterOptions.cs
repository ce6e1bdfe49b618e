/*
 * Export options that tie the PDF format id to the RichEditDocumentServer whose content
 * PdfDocumentExporter writes.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Export;

namespace Polenter.Cytenia.Storage
{
    public class PdfDocumentExporterOptions : DocumentExporterOptions
    {
        protected override DocumentFormat Format
        {
            get { return PdfDocumentExporter.DocumentFormat; }
        }

        public RichEditDocumentServer Server { get; set; }
    }
}
