/*
 * Extends the rich-edit document server so that its constructor registers importers and exporters
 * through DocumentTools and also adds a PDF exporter whose options point back to this server. The
 * CyteniaDocument property reads its document lazily from the Cytenia importer's loading options.
 * Setting it writes the same instance into both the importer and exporter options, so loading and
 * saving share one object. TryLoadDocument wraps LoadDocument, logs any failure and reports it as
 * false.
 */
using System;
using DevExpress.Office.Internal;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Internal;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.Storage;
using Polenter.Cytenia.Tools;

namespace Polenter.Cytenia.Core
{
    /// <summary>
    /// Rich-edit server that also registers the Cytenia formats and a PDF exporter, and keeps one
    /// CyteniaDocument in step with the Cytenia importer and exporter.
    /// </summary>
    public class CustomRichEditDocumentServer : RichEditDocumentServer
    {
        private readonly IDocumentExportManagerService documentExportManagerService;
        private readonly IDocumentImportManagerService documentImportManagerService;

        /// <summary>
        /// Cached document; null until the getter first reads it from the importer options or the
        /// setter assigns one.
        /// </summary>
        private CyteniaDocument cyteniaDocument;

        public CustomRichEditDocumentServer()
        {
            documentImportManagerService = GetService<IDocumentImportManagerService>();
            DocumentTools.RegisterImporters(documentImportManagerService);
            documentExportManagerService = GetService<IDocumentExportManagerService>();
            DocumentTools.RegisterExporters(documentExportManagerService);

            var exporter = new PdfDocumentExporter();
            PdfDocumentExporterOptions options = (PdfDocumentExporterOptions)exporter.SetupSaving();
            // Links the PDF exporter's options to this server before the exporter is registered.
            options.Server = this;
            documentExportManagerService.RegisterExporter(exporter);
        }

        public CyteniaDocument CyteniaDocument
        {
            get
            {
                // Lazy read that takes whatever Document the importer's options hold; if that is
                // also null, null is returned and the next get tries again.
                if (cyteniaDocument == null)
                {
                    IImporter<DevExpress.XtraRichEdit.DocumentFormat, bool> importer;
                    importer = documentImportManagerService.GetImporter(CyteniaDocumentStorage.DocumentFormat);
                    var options = (CyteniaDocumentImporterOptions)importer.SetupLoading();
                    cyteniaDocument = options.Document;
                }
                return cyteniaDocument;
            }
            set
            {
                cyteniaDocument = value;
                // Importer and exporter options both receive the value; updating only one would
                // let loading and saving work on different documents.
                var importer = (CyteniaDocumentImporter)documentImportManagerService.GetImporter(CyteniaDocumentStorage.DocumentFormat);
                CyteniaDocumentImporterOptions importerOptions = (CyteniaDocumentImporterOptions)importer.SetupLoading();
                importerOptions.Document = value;

                var exporter = (CyteniaDocumentExporter)documentExportManagerService.GetExporter(CyteniaDocumentStorage.DocumentFormat);
                CyteniaDocumentExporterOptions options = (CyteniaDocumentExporterOptions)exporter.SetupSaving();
                options.Document = value;
            }
        }

        public bool TryLoadDocument(string filename)
        {
            bool result = true;
            try
            {
                LoadDocument(filename);
            }
            catch (Exception x)
            {
                Log.Default.WriteInfo(x.Message);
                result = false;
            }

            return result;
        }
    }
}
