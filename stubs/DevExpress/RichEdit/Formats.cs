// Stand-in for the rich-text format registry (import/export manager services) and the built-in importers and exporters.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using DevExpress.Office;
using DevExpress.Office.Internal;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Import;

namespace DevExpress.XtraRichEdit.Internal
{
    public interface IDocumentExportManagerService : IExportManagerService<DocumentFormat, bool>
    {
    }

    public interface IDocumentImportManagerService : IImportManagerService<DocumentFormat, bool>
    {
    }

    /// <summary>Registered exporters in registration order; GetExporters hands out a copy of the list.</summary>
    internal sealed class DocumentExportManagerService : IDocumentExportManagerService
    {
        /// <summary>
        /// The DOCX, ODT, WordML, ePub and DOC entries here are UnsupportedFormat instances, so
        /// saving in any of them throws NotSupportedException. DevExpress's own rich-text editor
        /// writes these formats.
        /// </summary>
        private readonly List<IExporter<DocumentFormat, bool>> exporters = new List<IExporter<DocumentFormat, bool>>
        {
            new RtfDocumentExporter(), new PlainTextDocumentExporter(), new HtmlDocumentExporter(false), new HtmlDocumentExporter(true),
            new UnsupportedFormat(DocumentFormat.OpenXml, "Word Document", "docx"),
            new UnsupportedFormat(DocumentFormat.OpenDocument, "OpenDocument Text", "odt"),
            new UnsupportedFormat(DocumentFormat.WordML, "Word XML Document", "xml"),
            new UnsupportedFormat(DocumentFormat.ePub, "Electronic Publication", "epub"),
            new UnsupportedFormat(DocumentFormat.Doc, "Word 97-2003 Document", "doc")
        };

        public List<IExporter<DocumentFormat, bool>> GetExporters()
        {
            return new List<IExporter<DocumentFormat, bool>>(exporters);
        }

        public IExporter<DocumentFormat, bool> GetExporter(DocumentFormat format)
        {
            return exporters.FirstOrDefault(e => e.Format == format);
        }

        public void RegisterExporter(IExporter<DocumentFormat, bool> exporter)
        {
            exporters.Add(exporter);
        }

        public void UnregisterAllExporters()
        {
            exporters.Clear();
        }
    }

    internal sealed class DocumentImportManagerService : IDocumentImportManagerService
    {
        /// <summary>
        /// Only RTF and plain text can be loaded in this stub. Every other entry, HTML and MHT
        /// included, throws NotSupportedException on loading, whereas DevExpress's editor imports
        /// HTML, MHT, DOCX, ODT, WordML and DOC files.
        /// </summary>
        private readonly List<IImporter<DocumentFormat, bool>> importers = new List<IImporter<DocumentFormat, bool>>
        {
            new RtfDocumentImporter(), new PlainTextDocumentImporter(),
            new UnsupportedFormat(DocumentFormat.OpenXml, "Word Document", "docx"),
            new UnsupportedFormat(DocumentFormat.OpenDocument, "OpenDocument Text", "odt"),
            new UnsupportedFormat(DocumentFormat.Html, "HyperText Markup Language", "htm"),
            new UnsupportedFormat(DocumentFormat.Mht, "Web Archive", "mht"),
            new UnsupportedFormat(DocumentFormat.WordML, "Word XML Document", "xml"),
            new UnsupportedFormat(DocumentFormat.ePub, "Electronic Publication", "epub"),
            new UnsupportedFormat(DocumentFormat.Doc, "Word 97-2003 Document", "doc")
        };

        public List<IImporter<DocumentFormat, bool>> GetImporters()
        {
            return new List<IImporter<DocumentFormat, bool>>(importers);
        }

        public IImporter<DocumentFormat, bool> GetImporter(DocumentFormat format)
        {
            return importers.FirstOrDefault(e => e.Format == format);
        }

        public void RegisterImporter(IImporter<DocumentFormat, bool> importer)
        {
            importers.Add(importer);
        }

        public void UnregisterAllImporters()
        {
            importers.Clear();
        }
    }

    internal sealed class SimpleOptions : IExporterOptions, IImporterOptions
    {
    }

    /// <summary>A format that is offered but that this editor cannot read or write: says so.</summary>
    internal sealed class UnsupportedFormat : IExporter<DocumentFormat, bool>, IImporter<DocumentFormat, bool>
    {
        private readonly string description;
        private readonly string extension;

        public UnsupportedFormat(DocumentFormat format, string description, string extension)
        {
            Format = format;
            this.description = description;
            this.extension = extension;
        }

        public FileDialogFilter Filter { get { return new FileDialogFilter(description, extension); } }
        public DocumentFormat Format { get; private set; }

        public IExporterOptions SetupSaving()
        {
            return new SimpleOptions();
        }

        public IImporterOptions SetupLoading()
        {
            return new SimpleOptions();
        }

        public bool SaveDocument(IDocumentModel documentModel, Stream stream, IExporterOptions options)
        {
            throw new NotSupportedException(string.Format("Saving as {0} (*.{1}) is not supported. Please save as RTF or plain text.", description, extension));
        }

        public bool LoadDocument(IDocumentModel documentModel, Stream stream, IImporterOptions options)
        {
            throw new NotSupportedException(string.Format("Opening {0} files (*.{1}) is not supported. Please open an RTF or plain text file.", description, extension));
        }
    }

    internal sealed class PlainTextDocumentExporter : IExporter<DocumentFormat, bool>
    {
        public FileDialogFilter Filter { get { return new FileDialogFilter("Text Files", "txt"); } }
        public DocumentFormat Format { get { return DocumentFormat.PlainText; } }

        public IExporterOptions SetupSaving()
        {
            return new SimpleOptions();
        }

        public bool SaveDocument(IDocumentModel documentModel, Stream stream, IExporterOptions options)
        {
            byte[] bytes = new UTF8Encoding(true).GetPreamble().Concat(Encoding.UTF8.GetBytes(((Document)documentModel).Text)).ToArray();
            stream.Write(bytes, 0, bytes.Length);
            return true;
        }
    }

    internal sealed class PlainTextDocumentImporter : IImporter<DocumentFormat, bool>
    {
        public FileDialogFilter Filter { get { return new FileDialogFilter("Text Files", "txt"); } }
        public DocumentFormat Format { get { return DocumentFormat.PlainText; } }

        public IImporterOptions SetupLoading()
        {
            return new SimpleOptions();
        }

        public bool LoadDocument(IDocumentModel documentModel, Stream stream, IImporterOptions options)
        {
            string text = new StreamReader(stream, Encoding.UTF8, true).ReadToEnd();
            var loaded = new Document();
            loaded.InsertText(0, text, null);
            ((Document)documentModel).ReplaceWith(loaded);
            return true;
        }
    }

    /// <summary>HTML (or MHT, the same page in a MIME envelope): paragraphs with bold/italic/underline/font/color spans.</summary>
    internal sealed class HtmlDocumentExporter : IExporter<DocumentFormat, bool>
    {
        private readonly bool mht;

        public HtmlDocumentExporter(bool mht)
        {
            this.mht = mht;
        }

        public FileDialogFilter Filter { get { return mht ? new FileDialogFilter("Web Archive", "mht") : new FileDialogFilter("HyperText Markup Language", "htm"); } }
        public DocumentFormat Format { get { return mht ? DocumentFormat.Mht : DocumentFormat.Html; } }

        public IExporterOptions SetupSaving()
        {
            return new SimpleOptions();
        }

        public bool SaveDocument(IDocumentModel documentModel, Stream stream, IExporterOptions options)
        {
            var sb = new StringBuilder("<!DOCTYPE html>\r\n<html><head><meta charset=\"utf-8\"></head><body>\r\n<p>");
            foreach (object item in ((Document)documentModel).Items)
            {
                var run = item as TextRun;
                var field = item as Field;
                CharFormat f = run != null ? run.Format : field != null ? field.Format : CharFormat.Default;
                string text = run != null ? run.Text : field != null ? field.Result : "\n";
                string[] paragraphs = text.Split('\n');
                for (int i = 0; i < paragraphs.Length; i++)
                {
                    if (i > 0)
                        sb.Append("</p>\r\n<p>");
                    if (paragraphs[i].Length > 0)
                        sb.Append(Span(f, WebUtility.HtmlEncode(paragraphs[i]).Replace("\t", "&emsp;")));
                }
            }
            sb.Append("</p>\r\n</body></html>\r\n");
            string html = sb.ToString();
            if (mht)
                html = "MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"----=_NextPart\"\r\n\r\n------=_NextPart\r\n" +
                       "Content-Type: text/html; charset=\"utf-8\"\r\nContent-Transfer-Encoding: base64\r\n\r\n" +
                       Convert.ToBase64String(Encoding.UTF8.GetBytes(html), Base64FormattingOptions.InsertLineBreaks) + "\r\n\r\n------=_NextPart--\r\n";
            byte[] bytes = Encoding.UTF8.GetBytes(html);
            stream.Write(bytes, 0, bytes.Length);
            return true;
        }

        private static string Span(CharFormat f, string text)
        {
            var style = new StringBuilder();
            if (f.FontName != null)
                style.Append("font-family:'").Append(f.FontName).Append("';");
            if (f.Size > 0)
                style.Append("font-size:").Append(f.Size.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append("pt;");
            if (!f.Color.IsEmpty)
                style.AppendFormat("color:#{0:X2}{1:X2}{2:X2};", f.Color.R, f.Color.G, f.Color.B);
            if (f.Bold)
                text = "<b>" + text + "</b>";
            if (f.Italic)
                text = "<i>" + text + "</i>";
            if (f.Underline)
                text = "<u>" + text + "</u>";
            return style.Length > 0 ? "<span style=\"" + style + "\">" + text + "</span>" : text;
        }
    }
}

namespace DevExpress.XtraRichEdit.Export
{
    public abstract class DocumentExporterOptions : IExporterOptions
    {
        protected abstract DocumentFormat Format { get; }
    }

    public class RtfDocumentExporterOptions : DocumentExporterOptions
    {
        protected override DocumentFormat Format { get { return DocumentFormat.Rtf; } }
    }

    /// <summary>Writes the whole document (fields, sections, headers, footers) as RTF.</summary>
    public class RtfDocumentExporter : IExporter<DocumentFormat, bool>
    {
        public FileDialogFilter Filter { get { return new FileDialogFilter("Rich Text Format", "rtf"); } }
        public DocumentFormat Format { get { return DocumentFormat.Rtf; } }

        public IExporterOptions SetupSaving()
        {
            return new RtfDocumentExporterOptions();
        }

        public bool SaveDocument(IDocumentModel documentModel, Stream stream, IExporterOptions options)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(Internal.RtfWriter.Write((Document)documentModel));
            stream.Write(bytes, 0, bytes.Length);
            return true;
        }
    }
}

namespace DevExpress.XtraRichEdit.Import
{
    public abstract class DocumentImporterOptions : IImporterOptions
    {
        protected abstract DocumentFormat Format { get; }
    }

    public class RtfDocumentImporterOptions : DocumentImporterOptions
    {
        protected override DocumentFormat Format { get { return DocumentFormat.Rtf; } }
    }

    public class OpenXmlDocumentImporterOptions : DocumentImporterOptions
    {
        protected override DocumentFormat Format { get { return DocumentFormat.OpenXml; } }
    }

    public class OpenDocumentImporterOptions : DocumentImporterOptions
    {
        protected override DocumentFormat Format { get { return DocumentFormat.OpenDocument; } }
    }

    /// <summary>Reads RTF (the rest of the stream) into the document, replacing its content.</summary>
    public class RtfDocumentImporter : IImporter<DocumentFormat, bool>
    {
        public FileDialogFilter Filter { get { return new FileDialogFilter("Rich Text Format", "rtf"); } }
        public DocumentFormat Format { get { return DocumentFormat.Rtf; } }

        public IImporterOptions SetupLoading()
        {
            return new RtfDocumentImporterOptions();
        }

        public bool LoadDocument(IDocumentModel documentModel, Stream stream, IImporterOptions options)
        {
            string rtf = new StreamReader(stream, Encoding.GetEncoding(28591)).ReadToEnd();
            ((Document)documentModel).ReplaceWith(Internal.RtfReader.Read(rtf));
            return true;
        }
    }

    public class OpenXmlDocumentImporter : IImporter<DocumentFormat, bool>
    {
        private readonly Internal.UnsupportedFormat format = new Internal.UnsupportedFormat(DocumentFormat.OpenXml, "Word Document", "docx");

        public FileDialogFilter Filter { get { return format.Filter; } }
        public DocumentFormat Format { get { return format.Format; } }

        public IImporterOptions SetupLoading()
        {
            return new OpenXmlDocumentImporterOptions();
        }

        /// <summary>
        /// Always throws NotSupportedException through UnsupportedFormat, unlike DevExpress's
        /// OpenXmlDocumentImporter, which reads DOCX files.
        /// </summary>
        public bool LoadDocument(IDocumentModel documentModel, Stream stream, IImporterOptions options)
        {
            return format.LoadDocument(documentModel, stream, options);
        }
    }

    public class OpenDocumentImporter : IImporter<DocumentFormat, bool>
    {
        private readonly Internal.UnsupportedFormat format = new Internal.UnsupportedFormat(DocumentFormat.OpenDocument, "OpenDocument Text", "odt");

        public FileDialogFilter Filter { get { return format.Filter; } }
        public DocumentFormat Format { get { return format.Format; } }

        public IImporterOptions SetupLoading()
        {
            return new OpenDocumentImporterOptions();
        }

        /// <summary>
        /// Always throws NotSupportedException through UnsupportedFormat, unlike DevExpress's
        /// OpenDocumentImporter, which reads ODT files.
        /// </summary>
        public bool LoadDocument(IDocumentModel documentModel, Stream stream, IImporterOptions options)
        {
            return format.LoadDocument(documentModel, stream, options);
        }
    }
}
