using System.IO;
using DevExpress.Office;
using DevExpress.Office.Import;
using DevExpress.Office.Internal;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Internal;

namespace Polenter.Cytenia.Storage
{
    /// <summary>
    /// Descendant of RichEdit importer
    /// </summary>
    public class CyteniaDocumentImporter : IImporter<DocumentFormat, bool>
    {
        private CyteniaDocumentImporterOptions _options;

        /// <summary>
        /// The options object is created once and reused on later calls.
        /// </summary>
        public IImporterOptions SetupLoading()
        {
            if (_options == null)
            {
                _options = new CyteniaDocumentImporterOptions();
            }
            return _options;
        }

        public bool LoadDocument(IDocumentModel documentModel, Stream stream, IImporterOptions options)
        {
            var cyteniaStorage = new CyteniaDocumentStorage();
            var cyteniaOptions = options as CyteniaDocumentImporterOptions;
            // Without Cytenia options the loaded data goes into a fresh document no caller can reach.
            var cyteniaDocument = cyteniaOptions != null ? cyteniaOptions.Document : new Data.CyteniaDocument();
            return cyteniaStorage.Load(cyteniaDocument, documentModel, stream);
        }

        /// <summary>
        /// For filtering in FileDialog class
        /// </summary>
        public FileDialogFilter Filter
        {
            get
            {
                // The filter offers the "cytenia" extension under the Cytenia caption.
                return new FileDialogFilter(Captions.CyteniaDocument, "cytenia");
            }
        }

        public DocumentFormat Format
        {
            get { return CyteniaDocumentStorage.DocumentFormat; }
        }
    }
}
