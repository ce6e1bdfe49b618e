// Stand-in for DevExpress.XtraPrinting (printing link and system) and the editor's PDF export: the document's text laid out in pages.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit.Internal
{
    /// <summary>A page: header lines, body lines, footer lines.</summary>
    internal sealed class LaidOutPage
    {
        public List<string> Header = new List<string>();
        public List<string> Body = new List<string>();
        public List<string> Footer = new List<string>();
    }

    internal static class PageLayout
    {
        /// <summary>Text with fields as their results, paragraphs (and section breaks) as new lines.</summary>
        public static string ResultText(SubDocument sub)
        {
            var sb = new StringBuilder();
            foreach (object item in sub.Items)
                sb.Append(item is Field ? ((Field)item).Result : SubDocument.DisplayOf(item));
            return sb.ToString();
        }

        public static List<string> Wrap(string text, Func<string, float> measure, float width)
        {
            var lines = new List<string>();
            foreach (string paragraph in text.Replace("\t", "    ").Split('\n'))
            {
                string line = string.Empty;
                foreach (string word in paragraph.Split(' '))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && measure(candidate) > width)
                    {
                        lines.Add(line);
                        line = word;
                    }
                    else
                        line = candidate;
                    while (measure(line) > width && line.Length > 1)
                    {
                        int cut = line.Length - 1;
                        while (cut > 1 && measure(line.Substring(0, cut)) > width)
                            cut--;
                        lines.Add(line.Substring(0, cut));
                        line = line.Substring(cut);
                    }
                }
                lines.Add(line);
            }
            return lines;
        }

        public static List<LaidOutPage> Paginate(Document document, Func<string, float> measure, float width, int linesPerPage)
        {
            // Only the first section's primary header and footer are used, and they repeat on
            // every page; the real RichEdit layout gives each section its own headers and footers.
            // Character formatting is also dropped, because pages are built from plain result
            // text.
            Section section = document.Sections[0];
            List<string> header = section.HasHeader(HeaderFooterType.Primary) ? Wrap(ResultText(section.BeginUpdateHeader()), measure, width) : new List<string>();
            List<string> footer = section.HasFooter(HeaderFooterType.Primary) ? Wrap(ResultText(section.BeginUpdateFooter()), measure, width) : new List<string>();
            List<string> body = Wrap(ResultText(document), measure, width);
            int perPage = Math.Max(1, linesPerPage - header.Count - footer.Count);
            var pages = new List<LaidOutPage>();
            for (int i = 0; i < body.Count || pages.Count == 0; i += perPage)
                pages.Add(new LaidOutPage { Header = header, Footer = footer, Body = body.Skip(i).Take(perPage).ToList() });
            return pages;
        }
    }

    /// <summary>Writes the document's text (with header and footer on every page) as a PDF in Helvetica, A4.</summary>
    internal static class PdfWriter
    {
        private const float PageWidth = 595, PageHeight = 842, Margin = 56, FontSize = 11, Leading = 14.5f;

        public static void Write(Document document, Stream stream)
        {
            Encoding ansi;
            try
            {
                // Text is written in a single-byte Windows code page with a replacement fallback,
                // so characters outside it come out as '?'. Only plain Helvetica text is written,
                // unlike the real RichEdit PDF export, which keeps fonts, formatting and Unicode
                // text.
                ansi = Encoding.GetEncoding(1252, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
            }
            catch (Exception)
            {
                ansi = Encoding.GetEncoding(28591, EncoderFallback.ReplacementFallback, DecoderFallback.ReplacementFallback);
            }
            int linesPerPage = (int)((PageHeight - 2 * Margin) / Leading);
            List<LaidOutPage> pages = PageLayout.Paginate(document, t => Width(t), PageWidth - 2 * Margin, linesPerPage);

            var objects = new List<byte[]>();
            Func<string, byte[]> bytes = s => ansi.GetBytes(s);
            objects.Add(bytes("<< /Type /Catalog /Pages 2 0 R >>"));
            string kids = string.Join(" ", pages.Select((p, i) => (4 + 2 * i) + " 0 R"));
            objects.Add(bytes("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>"));
            objects.Add(bytes("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"));
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add(bytes(string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>",
                    PageWidth, PageHeight, 5 + 2 * i)));
                var content = new StringBuilder();
                content.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0} Tf {1} TL {2} {3} Td\n", FontSize, Leading, Margin, PageHeight - Margin);
                foreach (string line in pages[i].Header.Concat(pages[i].Body))
                    content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                content.Append("ET\n");
                float y = Margin + (pages[i].Footer.Count - 1) * Leading;
                content.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0} Tf {1} TL {2} {3} Td\n", FontSize, Leading, Margin, y);
                foreach (string line in pages[i].Footer)
                    content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                content.Append("ET\n");
                byte[] data = bytes(content.ToString());
                objects.Add(bytes("<< /Length " + data.Length + " >>\nstream\n").Concat(data).Concat(bytes("endstream")).ToArray());
            }

            var output = new MemoryStream();
            Action<string> write = s => { byte[] b = bytes(s); output.Write(b, 0, b.Length); };
            write("%PDF-1.4\n");
            var offsets = new List<long>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(output.Position);
                write((i + 1) + " 0 obj\n");
                output.Write(objects[i], 0, objects[i].Length);
                write("\nendobj\n");
            }
            long xref = output.Position;
            write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets)
                write(offset.ToString("D10") + " 00000 n \n");
            write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            output.WriteTo(stream);
        }

        private static string Escape(string line)
        {
            return line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        /// <summary>Approximate Helvetica advance widths in points.</summary>
        private static float Width(string text)
        {
            float units = 0;
            foreach (char c in text)
                units += "ijl.,;:!|'".IndexOf(c) >= 0 ? 250 : "ftrI -()[]".IndexOf(c) >= 0 ? 330 : "mwMW".IndexOf(c) >= 0 ? 850 : char.IsUpper(c) ? 680 : 556;
            return units * FontSize / 1000;
        }
    }

    /// <summary>Prints the document's text through WinForms printing (header and footer on every page).</summary>
    internal static class DocumentPrinter
    {
        public static PrintDocument Create(Document document)
        {
            // Pages are drawn as plain Arial 11 lines from the shared text layout, so fonts, sizes
            // and other formatting are lost; the real printing link prints the document as the
            // editor lays it out.
            var print = new PrintDocument();
            List<LaidOutPage> pages = null;
            int index = 0;
            print.BeginPrint += (s, e) =>
            {
                pages = null;
                index = 0;
            };
            print.PrintPage += (s, e) =>
            {
                using (var font = new Font("Arial", 11))
                {
                    float lineHeight = font.GetHeight(e.Graphics);
                    Rectangle bounds = e.MarginBounds;
                    if (pages == null)
                        pages = PageLayout.Paginate(document, t => e.Graphics.MeasureString(t, font).Width, bounds.Width, (int)(bounds.Height / lineHeight));
                    LaidOutPage page = pages[index++];
                    float y = bounds.Top;
                    foreach (string line in page.Header.Concat(page.Body))
                    {
                        e.Graphics.DrawString(line, font, Brushes.Black, bounds.Left, y);
                        y += lineHeight;
                    }
                    y = bounds.Bottom - page.Footer.Count * lineHeight;
                    foreach (string line in page.Footer)
                    {
                        e.Graphics.DrawString(line, font, Brushes.Black, bounds.Left, y);
                        y += lineHeight;
                    }
                    e.HasMorePages = index < pages.Count;
                }
            };
            return print;
        }

        public static void Print(Document document, bool showDialog)
        {
            using (PrintDocument print = Create(document))
            {
                if (showDialog)
                {
                    using (var dialog = new PrintDialog { Document = print, UseEXDialog = true })
                        if (dialog.ShowDialog() != DialogResult.OK)
                            return;
                }
                print.Print();
            }
        }

        public static void Preview(Document document)
        {
            using (PrintDocument print = Create(document))
            {
                // The preview lays pages out for a printer; without one it fails as printing does.
                if (PrinterSettings.InstalledPrinters.Count == 0)
                    throw new InvalidPrinterException(print.PrinterSettings);
                using (var dialog = new PrintPreviewDialog { Document = print, Width = 900, Height = 700 })
                    dialog.ShowDialog();
            }
        }
    }
}

namespace DevExpress.XtraPrinting
{
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.Internal;

    /// <summary>
    /// The real PrintingSystem builds and holds the printed document and offers export; this stub
    /// has no members, and the link only keeps a reference to it.
    /// </summary>
    public class PrintingSystem : Component
    {
    }

    /// <summary>Prints or previews the document of a RichEditDocumentServer or RichEditControl.</summary>
    public class PrintableComponentLink : Component
    {
        public PrintableComponentLink(PrintingSystem printingSystem)
        {
            PrintingSystem = printingSystem;
        }

        public PrintingSystem PrintingSystem { get; private set; }

        /// <summary>
        /// Previewing works only when this is a RichEditDocumentServer or RichEditControl and
        /// throws InvalidOperationException otherwise; the real link prints any component that
        /// implements IPrintable.
        /// </summary>
        public object Component { get; set; }

        public void ShowRibbonPreviewDialog(UserLookAndFeel lookAndFeel)
        {
            // The lookAndFeel argument is ignored, and a plain WinForms PrintPreviewDialog opens
            // in place of the real DevExpress ribbon preview form.
            DocumentPrinter.Preview(Document);
        }

        private Document Document
        {
            get
            {
                var server = Component as RichEditDocumentServer;
                if (server != null)
                    return server.Document;
                var control = Component as RichEditControl;
                if (control != null)
                    return control.Document;
                throw new InvalidOperationException("The link has no document to print.");
            }
        }
    }
}

namespace DevExpress.XtraPrinting.Preview
{
    /// <summary>Marks the namespace, which the program imports.</summary>
    public static class XtraPrintingPreviewMarker { }
}

namespace DevExpress.XtraPrintingLinks
{
    /// <summary>Marks the namespace, which the program imports.</summary>
    public static class XtraPrintingLinksMarker { }
}

namespace DevExpress.XtraRichEdit.Printing
{
    /// <summary>Marks the namespace, which the program imports.</summary>
    public static class XtraRichEditPrintingMarker { }
}
