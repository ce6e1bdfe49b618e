/*
 * Reads and writes the Cytenia file layout: one leading tag byte, then sections that each start
 * with a tag byte followed by their payload. Only when a document is given, Save writes the
 * header, variable definitions, variable values, value contexts and mail merge context with
 * SharpSerializer in size-optimized binary form. Save always ends with the rich text as RTF
 * through DevExpress. Load reads tags in a loop and offers each tag to every deserialize helper,
 * and each helper acts only on its own tag. Content sections carry no length, so one of them ends
 * the file and Load stops right after it.
 */
using System;
using System.IO;
using DevExpress.Office;
using DevExpress.Office.Import;
using DevExpress.Office.Localization;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Import;
using Polenter.Cytenia.Data;
using Polenter.Serialization;
using Polenter.Serialization.Advanced.Binary;

namespace Polenter.Cytenia.Storage
{
    public class CyteniaDocumentStorage
    {
        /// <summary>
        /// Format id returned by the Cytenia exporter and by the importer options, which ties both
        /// to this storage.
        /// </summary>
        public static readonly DocumentFormat DocumentFormat = new DocumentFormat(4242);

        /// <summary>
        /// Tag bytes that open each section; existing values must stay as they are, because saved
        /// files store them.
        /// </summary>
        private static class Tags
        {
            public const byte SingleDocument = 1;

            public const byte Header = 10;
            public const byte VariableDefinitions = 20;
            public const byte VariableValues = 30;
            public const byte ValueContexts = 40;
            
            public const byte ContentOpenXml = 50;
            public const byte ContentOpenDocument = 60;
            public const byte ContentRtf = 70;

            public const byte MailMergeContext = 80;
        }

        public bool Save(CyteniaDocument document, IDocumentModel documentModel, Stream target)
        {
            // Size-optimized binary mode with short type names keeps the sections compact and not
            // tied to one assembly version.
            SharpSerializerBinarySettings settings = new SharpSerializerBinarySettings(BinarySerializationMode.SizeOptimized)
            {
                IncludeAssemblyVersionInTypeName = false,
                IncludeCultureInTypeName = false,
                IncludePublicKeyTokenInTypeName = false
            };

            SharpSerializer serializer = new SharpSerializer(settings);

            // This leading tag marks a single-document file, and Load rejects any stream that does
            // not start with it.
            target.WriteByte(Tags.SingleDocument);

            //Header
            if (document != null)
            {
                // Without a document, the file holds only the leading tag and the content section.
                target.WriteByte(Tags.Header);
                serializer.Serialize(document.Header, target);
                //Variable definitions
                target.WriteByte(Tags.VariableDefinitions);
                serializer.Serialize(document.VariableDefinitions, target);
                //Variable values
                target.WriteByte(Tags.VariableValues);
                serializer.Serialize(document.VariableValues, target);
                //Value contexts
                target.WriteByte(Tags.ValueContexts);
                serializer.Serialize(document.ValueContexts, target);
                //Merge context
                target.WriteByte(Tags.MailMergeContext);
                serializer.Serialize(document.MailMergeContext, target);
            }

            //Document
            bool result = writeDocumentModel(documentModel, target);

            // Flushing makes sure every section has reached the underlying stream before the
            // caller closes or reads it.
            target.Flush();

            // The returned flag comes only from the RTF exporter.
            return result;
        }

        /// <summary>
        /// Save writes only the RTF content tag, while Load also accepts the OpenXml and
        /// OpenDocument tags.
        /// </summary>
        private static bool writeDocumentModel(IDocumentModel documentModel, Stream target)
        {
            //Alternative format
            target.WriteByte(Tags.ContentRtf);

            RtfDocumentExporter exporter = new RtfDocumentExporter();
            RtfDocumentExporterOptions options = new RtfDocumentExporterOptions();
            bool result = exporter.SaveDocument(documentModel, target, options);

            return result;
        }

        public bool Load(CyteniaDocument document, IDocumentModel documentModel, Stream source)
        {
            SharpSerializer serializer = new SharpSerializer(true);

            int tag = source.ReadByte();

            // A first byte other than the single-document tag, including -1 for an empty stream,
            // means the data is not a Cytenia file.
            if (tag != Tags.SingleDocument)
                throw new InvalidOperationException(Sentences.UnknownFileFormat);

            // Counts bytes that no helper recognized; it is never reset, so the limit covers the
            // whole file.
            int unknownTags = 0;

            do
            {
                tag = source.ReadByte();

                #region Deserialization

                bool isDeserialized = false;

                // Each helper returns true only for its own tag, so at most one of them reads from
                // the stream on each pass.
                isDeserialized |= deserializeHeader(tag, document, source, serializer);

                isDeserialized |= deserializeVariableDefinitions(tag, document, source, serializer);
                isDeserialized |= deserializeVariableValues(tag, document, source, serializer);
                
                isDeserialized |= deserializeValueContexts(tag, document, source, serializer);

                isDeserialized |= deserializeMailMergeContext(tag, document, source, serializer);

                isDeserialized |= deserializeOpenXmlContent(tag, documentModel, source);

                isDeserialized |= deserializeOpenDocumentContent(tag, documentModel, source);

                isDeserialized |= deserializeRtfContent(tag, documentModel, source);

                #endregion

                if (isDeserialized == false)
                {
                    unknownTags++;
                }

                // At end of stream ReadByte returns -1, which no helper accepts. A file with no
                // content section therefore fails here after 100 reads instead of looping forever.
                if (unknownTags >= 100)
                {
                    throw new InvalidOperationException(Sentences.UnknownFileFormat);
                }

            } while (isEof(tag) == false);

            return true;
        }

        /// <summary>
        /// The loop ends after a content tag even if bytes remain, so any section written after the
        /// content is never read.
        /// </summary>
        private static bool isEof(int tag)
        {
            return tag == Tags.ContentOpenDocument || tag == Tags.ContentOpenXml || tag == Tags.ContentRtf;
        }

        /// <summary>
        /// Imports OpenDocument content into the model from the current stream position.
        /// </summary>
        private static bool deserializeOpenDocumentContent(int tag, IDocumentModel documentModel, Stream source)
        {
            if (tag != Tags.ContentOpenDocument)
                return false;


            OpenDocumentImporter importer = new OpenDocumentImporter();
            OpenDocumentImporterOptions options = new OpenDocumentImporterOptions();
            
            importer.LoadDocument(documentModel, source, options);

            return true;
        }

        private static bool deserializeOpenXmlContent(int tag, IDocumentModel documentModel, Stream source)
        {
            if (tag != Tags.ContentOpenXml)
                return false;

            OpenXmlDocumentImporter importer = new OpenXmlDocumentImporter();
            OpenXmlDocumentImporterOptions options = new OpenXmlDocumentImporterOptions();

            importer.LoadDocument(documentModel, source, options);
            return true;
        }

        private static bool deserializeRtfContent(int tag, IDocumentModel documentModel, Stream source)
        {
            if (tag != Tags.ContentRtf)
                return false;

            RtfDocumentImporter importer = new RtfDocumentImporter();
            RtfDocumentImporterOptions options = new RtfDocumentImporterOptions();

            importer.LoadDocument(documentModel, source, options);
            return true;
        }

        /// <summary>
        /// Replaces the document's mail merge context. The other section helpers follow the same
        /// pattern, so a repeated tag overwrites the earlier value.
        /// </summary>
        private static bool deserializeMailMergeContext(int tag, CyteniaDocument document, Stream source, SharpSerializer serializer)
        {
            if (tag != Tags.MailMergeContext)
                return false;

            document.MailMergeContext = (MailMergeContext) serializer.Deserialize(source, typeof(MailMergeContext));

            return true;
        }

        private static bool deserializeValueContexts(int tag, CyteniaDocument document, Stream source, SharpSerializer serializer)
        {
            if (tag != Tags.ValueContexts)
                return false;

            document.ValueContexts = (ValueContextCollection) serializer.Deserialize(source, typeof(ValueContextCollection));
            return true;
        }

        private static bool deserializeVariableValues(int tag, CyteniaDocument document, Stream source, SharpSerializer serializer)
        {
            if (tag != Tags.VariableValues)
                return false;

            
            document.VariableValues = (VariableValueCollection)serializer.Deserialize(source, typeof(VariableValueCollection));      

            return true;
        }

        private static bool deserializeVariableDefinitions(int tag, CyteniaDocument document, Stream source, SharpSerializer serializer)
        {
            if (tag != Tags.VariableDefinitions)
                return false;

            document.VariableDefinitions = (VariableDefinitionCollection)serializer.Deserialize(source, typeof(VariableDefinitionCollection));
            return true;
        }

        private static bool deserializeHeader(int tag, CyteniaDocument document, Stream source, SharpSerializer serializer)
        {
            if (tag != Tags.Header)
                return false;

            document.Header = (CyteniaDocumentHeader)serializer.Deserialize(source, typeof(CyteniaDocumentHeader));

            return true;
        }
    }
}
