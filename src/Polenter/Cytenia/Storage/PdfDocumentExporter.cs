/*
 * Exports to PDF through the DevExpress export pipeline, using the RichEditDocumentServer held in
 * the options rather than the document model passed in. SetupSaving creates one options object and
 * reuses it, so the caller must set its Server before saving.
 */
using System.IO;
using DevExpress.Office;
using DevExpress.Office.Export;
using DevExpress.Office.Internal;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Export;

namespace Polenter.Cytenia.Storage
{
    public class PdfDocumentExporter : IExporter<DocumentFormat, bool>
    {
        public static readonly DocumentFormat DocumentFormat = new DocumentFormat(4243);

        private PdfDocumentExporterOptions _options;

        public IExporterOptions SetupSaving()
        {
            if (_options == null)
            {
                _options = new PdfDocumentExporterOptions();
            }

            return _options;
        }

        public FileDialogFilter Filter
        {
            get { return new FileDialogFilter(Captions.PdfFile, "pdf"); }
        }

        public DocumentFormat Format
        {
            get
            {
                return DocumentFormat;
            }
        }

        public bool SaveDocument(IDocumentModel documentModel, Stream stream, IExporterOptions options)
        {
            PdfDocumentExporterOptions pdfOptions = options as PdfDocumentExporterOptions;
            // Options of another type make the export report failure without writing anything.
            if (pdfOptions == null)
                return false;

            pdfOptions.Server.ExportToPdf(stream);
            
            return true;
        }
    }
}
