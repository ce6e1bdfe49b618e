// Stand-in for the rich-text engine's RTF reader and writer: fields (DOCVARIABLE), sections, headers, footers, paragraphs, character formats.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit.Internal
{
    internal static class RtfWriter
    {
        private const string DefaultFont = "Arial";

        /// <summary>The whole document.</summary>
        public static string Write(Document document)
        {
            // Only sections, headers, footers, text runs and fields are written, and character
            // formatting is limited to font, size, bold, italic, underline and color. The
            // library's RTF export also writes styles, paragraph formatting, tables and pictures.
            var w = new Writer(document.AllSubDocuments);
            var sb = new StringBuilder();
            SectionCollection sections = document.Sections;
            int index = 0;
            for (int i = 0; i < sections.Count; i++)
            {
                Section section = sections[i];
                sb.Append(@"\sectd").Append(BreakWord(section.StartType));
                if (section.Page.Landscape)
                    sb.Append(@"\lndscpsxn");
                foreach (var pair in section.Headers.Where(p => p.Value.Items.Count > 0))
                    sb.Append("{").Append(HeaderWord(true, pair.Key)).Append(@"\pard\plain ").Append(w.Content(pair.Value.Items, false)).Append(@"\par}");
                foreach (var pair in section.Footers.Where(p => p.Value.Items.Count > 0))
                    sb.Append("{").Append(HeaderWord(false, pair.Key)).Append(@"\pard\plain ").Append(w.Content(pair.Value.Items, false)).Append(@"\par}");
                var body = new List<object>();
                while (index < document.Items.Count && !(document.Items[index] is SectionBreak))
                    body.Add(document.Items[index++]);
                index++;
                sb.Append(@"\pard\plain ").Append(w.Content(body, false)).Append(@"\par");
                sb.Append(i < sections.Count - 1 ? "\\sect\r\n" : "\r\n");
            }
            return w.Header() + sb + "}";
        }

        /// <summary>One sub-document as it is shown: fields as their shown text, section breaks as paragraph ends.</summary>
        public static string WriteShown(SubDocument sub)
        {
            var w = new Writer(new[] { sub });
            string content = w.Content(sub.Items, true);
            return w.Header() + @"\pard\plain " + content + "}";
        }

        private static string BreakWord(SectionStartType type)
        {
            switch (type)
            {
                case SectionStartType.Continuous: return @"\sbknone";
                case SectionStartType.Column: return @"\sbkcol";
                case SectionStartType.EvenPage: return @"\sbkeven";
                case SectionStartType.OddPage: return @"\sbkodd";
                default: return @"\sbkpage";
            }
        }

        private static string HeaderWord(bool header, HeaderFooterType type)
        {
            string word = header ? @"\header" : @"\footer";
            switch (type)
            {
                case HeaderFooterType.First: return word + "f";
                case HeaderFooterType.Odd: return word + "r";
                case HeaderFooterType.Even: return word + "l";
                default: return word;
            }
        }

        private sealed class Writer
        {
            private readonly List<string> fonts = new List<string> { DefaultFont };
            private readonly List<Color> colors = new List<Color>();

            public Writer(IEnumerable<SubDocument> subs)
            {
                foreach (SubDocument sub in subs)
                    foreach (object item in sub.Items)
                    {
                        CharFormat f = Format(item);
                        if (f.FontName != null && !fonts.Contains(f.FontName))
                            fonts.Add(f.FontName);
                        if (!f.Color.IsEmpty && !colors.Any(c => c.ToArgb() == f.Color.ToArgb()))
                            colors.Add(f.Color);
                    }
            }

            private static CharFormat Format(object item)
            {
                if (item is TextRun)
                    return ((TextRun)item).Format;
                if (item is Field)
                    return ((Field)item).Format;
                return CharFormat.Default;
            }

            public string Header()
            {
                var sb = new StringBuilder(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl");
                for (int i = 0; i < fonts.Count; i++)
                    sb.Append(@"{\f").Append(i).Append(@"\fnil ").Append(Escape(fonts[i])).Append(";}");
                sb.Append("}");
                if (colors.Count > 0)
                {
                    sb.Append(@"{\colortbl;");
                    foreach (Color c in colors)
                        sb.AppendFormat(@"\red{0}\green{1}\blue{2};", c.R, c.G, c.B);
                    sb.Append("}");
                }
                return sb.Append("\r\n").ToString();
            }

            private string FormatWords(CharFormat f)
            {
                var sb = new StringBuilder();
                if (f.FontName != null)
                    sb.Append(@"\f").Append(fonts.IndexOf(f.FontName));
                if (f.Size > 0)
                    sb.Append(@"\fs").Append((int)Math.Round(f.Size * 2));
                if (f.Bold)
                    sb.Append(@"\b");
                if (f.Italic)
                    sb.Append(@"\i");
                if (f.Underline)
                    sb.Append(@"\ul");
                if (!f.Color.IsEmpty)
                    sb.Append(@"\cf").Append(colors.FindIndex(c => c.ToArgb() == f.Color.ToArgb()) + 1);
                return sb.Length > 0 ? sb.Append(' ').ToString() : string.Empty;
            }

            public string Content(IEnumerable<object> items, bool shown)
            {
                var sb = new StringBuilder();
                foreach (object item in items)
                {
                    var run = item as TextRun;
                    var field = item as Field;
                    if (run != null)
                        sb.Append("{").Append(FormatWords(run.Format)).Append(Escape(run.Text)).Append("}");
                    else if (field != null && shown)
                        sb.Append("{").Append(FormatWords(field.Format)).Append(Escape(field.Display)).Append("}");
                    else if (field != null)
                        sb.Append(@"{\field{\*\fldinst {").Append(FormatWords(field.Format)).Append(Escape(field.Code))
                          .Append(@"}}{\fldrslt {").Append(FormatWords(field.Format)).Append(Escape(field.Result)).Append("}}}");
                    else
                        sb.Append("\\par\r\n");
                }
                return sb.ToString();
            }
        }

        internal static string Escape(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text)
            {
                switch (c)
                {
                    case '\\': sb.Append(@"\\"); break;
                    case '{': sb.Append(@"\{"); break;
                    case '}': sb.Append(@"\}"); break;
                    case '\n': sb.Append("\\par\r\n"); break;
                    case '\t': sb.Append(@"\tab "); break;
                    case '\r': break;
                    default:
                        if (c < 128)
                            sb.Append(c);
                        else
                            sb.Append(@"\u").Append((short)c).Append('?');
                        break;
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>Reads RTF into a document: text, \par, \tab, \'hh, \uN, fonts, colors, bold/italic/underline/size, fields, sections, headers and footers.</summary>
    internal sealed class RtfReader
    {
        /// <summary>
        /// Groups that start with these words are dropped whole, so pictures, embedded objects,
        /// lists, bookmarks and document variables are lost on reading. The library's RTF import
        /// keeps images, lists and bookmarks.
        /// </summary>
        private static readonly HashSet<string> Skipped = new HashSet<string>
        {
            "info", "stylesheet", "pict", "object", "listtable", "listoverridetable", "revtbl", "xmlnstbl", "themedata",
            "colorschememapping", "latentstyles", "datastore", "rsidtbl", "generator", "mmathPr", "filetbl", "nonshppict",
            "shp", "shpinst", "bkmkstart", "bkmkend", "pgdsctbl", "listtext", "pntext", "fldtype", "userprops", "docvar"
        };

        private enum Dest { Text, Code, Result, FontTable, ColorTable }

        private struct State
        {
            public int Font;
            public int Size;
            public bool Bold, Italic, Underline;
            public int Color;
            public int UnicodeSkip;
            public Dest Dest;
            public SubDocument Target;
        }

        private sealed class FieldBuilder
        {
            public readonly StringBuilder Code = new StringBuilder();
            public readonly StringBuilder Result = new StringBuilder();
            public CharFormat Format;
        }

        private readonly string rtf;
        private int pos;
        private readonly Document document = new Document();
        private Section section;
        private readonly Dictionary<int, string> fonts = new Dictionary<int, string>();
        private readonly List<Color> colors = new List<Color>();
        private int red, green, blue;
        private int fontEntry;
        private readonly StringBuilder fontName = new StringBuilder();
        private Encoding encoding;
        private FieldBuilder field;
        private int skipChars;
        private State state;
        private bool colorSet;
        private Section pendingSection;
        private readonly StringBuilder pendingText = new StringBuilder();
        private CharFormat pendingFormat;
        private SubDocument pendingTarget;

        private RtfReader(string rtf)
        {
            this.rtf = rtf ?? string.Empty;
            section = document.FirstSection;
            encoding = GetEncoding(1252);
            state.UnicodeSkip = 1;
            state.Target = document;
        }

        public static Document Read(string rtf)
        {
            var reader = new RtfReader(rtf);
            if (!reader.rtf.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal))
                throw new FormatException("The data is not in RTF format.");
            reader.Parse();
            reader.Flush();
            StripLastParagraph(reader.document.Items, reader.LastBreak() + 1);
            return reader.document;
        }

        private static Encoding GetEncoding(int codePage)
        {
            try
            {
                return Encoding.GetEncoding(codePage);
            }
            catch (Exception)
            {
                return Encoding.GetEncoding(28591);
            }
        }

        private void Parse()
        {
            var stack = new Stack<State>();
            var fields = new Stack<FieldBuilder>();
            bool groupStart = false;
            while (pos < rtf.Length)
            {
                char c = rtf[pos];
                if (c == '{')
                {
                    pos++;
                    stack.Push(state);
                    fields.Push(field);
                    groupStart = true;
                    continue;
                }
                if (c == '}')
                {
                    pos++;
                    if (stack.Count == 0)
                        return;
                    FieldBuilder inner = field;
                    State closed = state;
                    state = stack.Pop();
                    field = fields.Pop();
                    if (inner != null && inner != field)
                        AddField(inner);
                    if (closed.Dest == Dest.FontTable && closed.Dest != state.Dest)
                        fontName.Clear();
                    if (closed.Target != state.Target && closed.Target != document)
                    {
                        Flush();
                        StripLastParagraph(closed.Target.Items, 0);
                    }
                    groupStart = false;
                    continue;
                }
                if (c == '\\')
                {
                    bool first = groupStart;
                    groupStart = false;
                    // Every ignorable destination except fldinst is skipped with its whole group,
                    // so ignorable groups that the library reads, such as bookmark starts and
                    // ends, leave nothing here.
                    if (pos + 1 < rtf.Length && rtf[pos + 1] == '*')
                    {
                        pos += 2;
                        string next = PeekWord();
                        if (next != "fldinst")
                            SkipGroup(stack, fields);
                        continue;
                    }
                    string word;
                    int? param;
                    ReadControl(out word, out param);
                    if (first && Skipped.Contains(word))
                    {
                        SkipGroup(stack, fields);
                        continue;
                    }
                    Control(word, param);
                    continue;
                }
                groupStart = false;
                pos++;
                if (c == '\r' || c == '\n')
                    continue;
                Emit(c.ToString());
            }
        }

        private string PeekWord()
        {
            int p = pos;
            while (p < rtf.Length && char.IsWhiteSpace(rtf[p]))
                p++;
            if (p >= rtf.Length || rtf[p] != '\\')
                return string.Empty;
            int start = ++p;
            while (p < rtf.Length && char.IsLetter(rtf[p]))
                p++;
            return rtf.Substring(start, p - start);
        }

        /// <summary>Skips the rest of the current group, including its closing brace.</summary>
        private void SkipGroup(Stack<State> stack, Stack<FieldBuilder> fields)
        {
            int depth = 1;
            while (pos < rtf.Length && depth > 0)
            {
                char c = rtf[pos++];
                if (c == '\\')
                    pos++;
                else if (c == '{')
                    depth++;
                else if (c == '}')
                    depth--;
            }
            if (stack.Count > 0)
            {
                state = stack.Pop();
                field = fields.Pop();
            }
        }

        private void ReadControl(out string word, out int? param)
        {
            pos++;
            param = null;
            if (pos >= rtf.Length)
            {
                word = string.Empty;
                return;
            }
            char c = rtf[pos];
            if (!char.IsLetter(c))
            {
                pos++;
                word = c.ToString();
                if (c == '\'' && pos + 2 <= rtf.Length)
                {
                    param = int.Parse(rtf.Substring(pos, 2), NumberStyles.HexNumber);
                    pos += 2;
                }
                return;
            }
            int start = pos;
            while (pos < rtf.Length && char.IsLetter(rtf[pos]))
                pos++;
            word = rtf.Substring(start, pos - start);
            int numStart = pos;
            if (pos < rtf.Length && rtf[pos] == '-')
                pos++;
            while (pos < rtf.Length && char.IsDigit(rtf[pos]))
                pos++;
            if (pos > numStart && !(pos == numStart + 1 && rtf[numStart] == '-'))
                param = int.Parse(rtf.Substring(numStart, pos - numStart), CultureInfo.InvariantCulture);
            if (pos < rtf.Length && rtf[pos] == ' ')
                pos++;
        }

        private void Control(string word, int? param)
        {
            int value = param ?? 1;
            // Control words missing from this switch are silently ignored, including table,
            // paragraph-formatting and style words. Table cells and rows therefore run together as
            // plain text with no separator, whereas the library builds tables and paragraph
            // properties into its document.
            switch (word)
            {
                case "ansicpg": encoding = GetEncoding(value); break;
                case "uc": state.UnicodeSkip = value; break;
                case "u":
                    Emit(((char)(value < 0 ? value + 65536 : value)).ToString());
                    skipChars = state.UnicodeSkip;
                    break;
                case "'":
                    if (skipChars > 0)
                        skipChars--;
                    else
                        Emit(encoding.GetString(new[] { (byte)value }));
                    break;
                case "\\": case "{": case "}": Emit(word); break;
                case "~": Emit("\u00A0"); break;
                case "_": Emit("-"); break;
                // \line gives the same "\n" as \par here, so it ends the paragraph. In RTF, and in
                // the library's import, \line is a line break inside the paragraph.
                case "par": case "line": case "\n": case "\r": Emit("\n"); break;
                case "tab": Emit("\t"); break;
                case "emdash": Emit("\u2014"); break;
                case "endash": Emit("\u2013"); break;
                case "bullet": Emit("\u2022"); break;
                case "lquote": Emit("\u2018"); break;
                case "rquote": Emit("\u2019"); break;
                case "ldblquote": Emit("\u201C"); break;
                case "rdblquote": Emit("\u201D"); break;
                case "plain": state.Font = 0; state.Size = 0; state.Bold = state.Italic = state.Underline = false; state.Color = 0; break;
                case "f":
                    if (state.Dest == Dest.FontTable)
                        fontEntry = value;
                    else
                        state.Font = value;
                    break;
                case "fs": state.Size = value; break;
                case "b": state.Bold = value != 0; break;
                case "i": state.Italic = value != 0; break;
                case "ul": state.Underline = value != 0; break;
                case "ulnone": state.Underline = false; break;
                case "cf": state.Color = value; break;
                case "fonttbl": state.Dest = Dest.FontTable; break;
                case "colortbl": state.Dest = Dest.ColorTable; break;
                case "red": red = value; colorSet = true; break;
                case "green": green = value; colorSet = true; break;
                case "blue": blue = value; colorSet = true; break;
                case "field": field = new FieldBuilder(); break;
                case "fldinst": state.Dest = Dest.Code; break;
                case "fldrslt": state.Dest = Dest.Result; break;
                case "sect": EndSection(); break;
                case "sectd": section.StartType = SectionStartType.NextPage; section.Page.Landscape = false; break;
                case "sbknone": section.StartType = SectionStartType.Continuous; break;
                case "sbkcol": section.StartType = SectionStartType.Column; break;
                case "sbkeven": section.StartType = SectionStartType.EvenPage; break;
                case "sbkodd": section.StartType = SectionStartType.OddPage; break;
                case "lndscpsxn": section.Page.Landscape = true; break;
                case "header": case "headerr": case "headerl": case "headerf":
                    state.Target = section.BeginUpdateHeader(HeaderType(word));
                    state.Target.Items.Clear();
                    state.Dest = Dest.Text;
                    break;
                case "footer": case "footerr": case "footerl": case "footerf":
                    state.Target = section.BeginUpdateFooter(HeaderType(word));
                    state.Target.Items.Clear();
                    state.Dest = Dest.Text;
                    break;
            }
        }

        private static HeaderFooterType HeaderType(string word)
        {
            switch (word.Length > 6 ? word[6] : ' ')
            {
                case 'f': return HeaderFooterType.First;
                case 'l': return HeaderFooterType.Even;
                case 'r': return HeaderFooterType.Odd;
                default: return HeaderFooterType.Primary;
            }
        }

        private CharFormat CurrentFormat()
        {
            string font;
            fonts.TryGetValue(state.Font, out font);
            Color color = state.Color < colors.Count ? colors[state.Color] : Color.Empty;
            return new CharFormat(state.Font == 0 ? null : font, state.Size / 2f, state.Bold, state.Italic, state.Underline, color);
        }

        private void Emit(string text)
        {
            if (skipChars > 0)
            {
                skipChars--;
                return;
            }
            switch (state.Dest)
            {
                case Dest.FontTable:
                    if (text == ";")
                    {
                        fonts[fontEntry] = fontName.ToString().Trim();
                        fontName.Clear();
                    }
                    else
                        fontName.Append(text);
                    return;
                case Dest.ColorTable:
                    if (text == ";")
                    {
                        colors.Add(colorSet ? Color.FromArgb(red, green, blue) : Color.Empty);
                        red = green = blue = 0;
                        colorSet = false;
                    }
                    return;
                case Dest.Code:
                    if (field != null)
                        field.Code.Append(text);
                    return;
                case Dest.Result:
                    if (field != null)
                    {
                        if (field.Format == null)
                            field.Format = CurrentFormat();
                        field.Result.Append(text);
                    }
                    return;
            }
            CharFormat format = CurrentFormat();
            if (pendingTarget != state.Target || !format.Equals(pendingFormat))
            {
                Flush();
                if (state.Target == document)
                    InsertPendingBreak();
                pendingTarget = state.Target;
                pendingFormat = format;
            }
            pendingText.Append(text);
        }

        private void Flush()
        {
            if (pendingText.Length > 0)
                pendingTarget.AddItem(new TextRun(pendingText.ToString(), pendingFormat));
            pendingText.Clear();
            pendingTarget = null;
        }

        private void InsertPendingBreak()
        {
            if (pendingSection == null)
                return;
            document.Items.Add(new SectionBreak(pendingSection));
            pendingSection = null;
        }

        private void AddField(FieldBuilder built)
        {
            string code = built.Code.ToString().Trim();
            if (code.Length == 0 && built.Result.Length == 0)
                return;
            var f = new Field(code, built.Result.ToString(), built.Format ?? CurrentFormat());
            if (field != null)
            {
                field.Result.Append(f.Result);
                return;
            }
            Flush();
            if (state.Target == document)
                InsertPendingBreak();
            state.Target.AddItem(f);
        }

        /// <summary>Ends the current section; the next one is added to the body when content follows.</summary>
        private void EndSection()
        {
            Flush();
            InsertPendingBreak();
            StripLastParagraph(document.Items, LastBreak() + 1);
            pendingSection = section.Clone(document);
            section = pendingSection;
        }

        private int LastBreak()
        {
            for (int i = document.Items.Count - 1; i >= 0; i--)
                if (document.Items[i] is SectionBreak)
                    return i;
            return -1;
        }

        /// <summary>Every paragraph ends with a paragraph mark in RTF; the last one of a story is not kept as a new line.</summary>
        private static void StripLastParagraph(List<object> items, int from)
        {
            if (items.Count <= from)
                return;
            var run = items[items.Count - 1] as TextRun;
            if (run == null || !run.Text.EndsWith("\n"))
                return;
            run.Text = run.Text.Substring(0, run.Text.Length - 1);
            if (run.Text.Length == 0)
                items.RemoveAt(items.Count - 1);
        }
    }
}
