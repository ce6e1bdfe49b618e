/*
 * Plugs the Cytenia format into the DevExpress export pipeline. SetupSaving hands out one options
 * object and reuses it on later calls. SaveDocument passes the document held by those options,
 * together with the model, to CyteniaDocumentStorage.Save.
 */
using System.IO;
using DevExpress.Office;
using DevExpress.Office.Export;
using DevExpress.Office.Internal;
using DevExpress.XtraRichEdit;

namespace Polenter.Cytenia.Storage
{
    public class CyteniaDocumentExporter : IExporter<DocumentFormat, bool>
    {
        private CyteniaDocumentExporterOptions _options;

        public IExporterOptions SetupSaving()
        {
            if (_options == null)
            {
                _options = new CyteniaDocumentExporterOptions();
            }
            return _options;
        }

        public bool SaveDocument(IDocumentModel documentModel, Stream stream, IExporterOptions options)
        {
            CyteniaDocumentStorage pipe = new CyteniaDocumentStorage();

            CyteniaDocumentExporterOptions cyteniaOptions = options as CyteniaDocumentExporterOptions;

            // Options of any other type still save the rich text, but without the Cytenia header,
            // variables or contexts.
            if (cyteniaOptions != null)
                return pipe.Save(cyteniaOptions.Document, documentModel, stream);

            return pipe.Save(null, documentModel, stream);
        }

        public FileDialogFilter Filter
        {
            get { return new FileDialogFilter(Captions.CyteniaDocument, "cytenia"); }
        }

        public DocumentFormat Format
        {
            get { return CyteniaDocumentStorage.DocumentFormat; }
        }
    }
}
