// Stand-in for DevExpress.XtraRichEdit.API.Native: a small document model (sections, sub-documents of text runs and fields).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DevExpress.Office;
using DevExpress.XtraRichEdit.Internal;

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum HeaderFooterType
    {
        Primary,
        First,
        Odd,
        Even
    }

    public enum SectionStartType
    {
        NextPage,
        Continuous,
        Column,
        EvenPage,
        OddPage
    }

    public class DocumentPosition
    {
        internal DocumentPosition(SubDocument owner, int offset)
        {
            Owner = owner;
            Offset = offset;
        }

        internal SubDocument Owner { get; private set; }
        internal int Offset { get; private set; }

        public int ToInt()
        {
            return Offset;
        }

        public override string ToString()
        {
            return Offset.ToString();
        }
    }

    /// <summary>A span of a sub-document in shown characters; a field's code or result range names the field.</summary>
    public class DocumentRange
    {
        internal DocumentRange(SubDocument owner, int start, int length, Field field, bool isCode)
        {
            Owner = owner;
            StartOffset = start;
            LengthCore = length;
            Field = field;
            IsCode = isCode;
        }

        internal SubDocument Owner { get; private set; }
        internal int StartOffset { get; private set; }
        private int LengthCore { get; set; }
        internal Field Field { get; private set; }
        internal bool IsCode { get; private set; }

        public int Length
        {
            get
            {
                if (Field == null)
                    return LengthCore;
                return (IsCode ? Field.Code : Field.Result).Length;
            }
        }
    }

    /// <summary>A field: code (e.g. "DOCVARIABLE name") and its last computed result.</summary>
    public class Field
    {
        private bool showCodes;

        internal Field(string code, string result, CharFormat format)
        {
            Code = code ?? string.Empty;
            Result = result ?? string.Empty;
            Format = format ?? CharFormat.Default;
        }

        internal SubDocument Owner { get; set; }
        internal string Code { get; set; }
        internal string Result { get; set; }
        internal CharFormat Format { get; set; }

        internal string Display
        {
            get { return showCodes ? "{" + Code + "}" : Result; }
        }

        public bool ShowCodes
        {
            get { return showCodes; }
            set
            {
                if (showCodes == value)
                    return;
                showCodes = value;
                if (Owner != null)
                    Owner.OnChanged();
            }
        }

        public DocumentRange CodeRange
        {
            get { return new DocumentRange(Owner, Owner == null ? 0 : Owner.OffsetOf(this), Code.Length, this, true); }
        }

        public DocumentRange ResultRange
        {
            get { return new DocumentRange(Owner, Owner == null ? 0 : Owner.OffsetOf(this), Result.Length, this, false); }
        }

        public void Update()
        {
            if (Owner != null && Owner.UpdateField(this))
                Owner.OnChanged();
        }

        internal Field Clone()
        {
            return new Field(Code, Result, Format) { showCodes = showCodes };
        }
    }

    public class FieldCollection : ISimpleCollection<Field>, ICollection
    {
        private readonly SubDocument owner;

        internal FieldCollection(SubDocument owner)
        {
            this.owner = owner;
        }

        private List<Field> List
        {
            get { return owner.Items.OfType<Field>().ToList(); }
        }

        public int Count { get { return List.Count; } }

        public Field this[int index] { get { return List[index]; } }

        public Field Add(DocumentPosition position, string code)
        {
            var field = new Field(code, string.Empty, null);
            owner.InsertItem(position.ToInt(), field);
            if (owner.Root != null && owner.Root.FieldAdded != null)
                owner.Root.FieldAdded(field);
            owner.OnChanged();
            return field;
        }

        public void Update()
        {
            bool changed = false;
            foreach (Field field in List)
                changed |= owner.UpdateField(field);
            if (changed)
                owner.OnChanged();
        }

        public IEnumerator<Field> GetEnumerator()
        {
            return List.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)List).CopyTo(array, index);
        }

        object ICollection.SyncRoot { get { return this; } }

        bool ICollection.IsSynchronized { get { return false; } }
    }

    /// <summary>
    /// Body, header or footer text: a list of runs (text with one format), fields and, in a document body,
    /// section breaks. Offsets count the characters shown (a field counts its shown result or code).
    /// </summary>
    public class SubDocument
    {
        private static readonly Regex DocVariable = new Regex(@"^\s*DOCVARIABLE\s+""?([^\s""\\]+)", RegexOptions.IgnoreCase);

        internal SubDocument(Document root)
        {
            Root = root ?? this as Document;
        }

        internal readonly List<object> Items = new List<object>();
        internal Document Root { get; set; }

        public FieldCollection Fields { get { return new FieldCollection(this); } }

        public DocumentRange Range { get { return new DocumentRange(this, 0, Length, null, false); } }

        /// <summary>The text shown, paragraphs separated by new lines.</summary>
        public string Text
        {
            get { return DisplayText.Replace("\n", Environment.NewLine); }
        }

        internal int Length { get { return Items.Sum(i => DisplayOf(i).Length); } }

        internal string DisplayText
        {
            get
            {
                var sb = new StringBuilder();
                foreach (object item in Items)
                    sb.Append(DisplayOf(item));
                return sb.ToString();
            }
        }

        public string GetText(DocumentRange range)
        {
            if (range.Field != null)
                return range.IsCode ? range.Field.Code : range.Field.Result;
            string text = DisplayText;
            int start = Math.Min(range.StartOffset, text.Length);
            return text.Substring(start, Math.Min(range.Length, text.Length - start)).Replace("\n", Environment.NewLine);
        }

        public DocumentPosition CreatePosition(int start)
        {
            return new DocumentPosition(this, Math.Max(0, Math.Min(start, Length)));
        }

        public void Delete(DocumentRange range)
        {
            Replace(range.StartOffset, range.Length, string.Empty);
            OnChanged();
        }

        /// <summary>Appends a copy of the given range of another (or this) sub-document, fields included.</summary>
        public DocumentRange AppendDocumentContent(DocumentRange range)
        {
            int start = Length;
            List<object> copy = range.Owner.CopyItems(range.StartOffset, range.Length);
            foreach (object item in copy)
                AddItem(item is SectionBreak ? new TextRun("\n", CharFormat.Default) : item);
            OnChanged();
            return new DocumentRange(this, start, Length - start, null, false);
        }

        internal static string DisplayOf(object item)
        {
            var run = item as TextRun;
            if (run != null)
                return run.Text;
            var field = item as Field;
            if (field != null)
                return field.Display;
            return "\n";
        }

        internal int OffsetOf(object target)
        {
            int offset = 0;
            foreach (object item in Items)
            {
                if (item == target)
                    return offset;
                offset += DisplayOf(item).Length;
            }
            return offset;
        }

        internal void OnChanged()
        {
            if (Root != null)
                Root.RaiseChanged(this);
        }

        internal void AddItem(object item)
        {
            var field = item as Field;
            if (field != null)
                field.Owner = this;
            var run = item as TextRun;
            var last = Items.Count > 0 ? Items[Items.Count - 1] as TextRun : null;
            if (run != null && last != null && last.Format.Equals(run.Format))
                last.Text += run.Text;
            else if (run == null || run.Text.Length > 0)
                Items.Add(item);
        }

        /// <summary>Splits runs so that an item boundary lies at the offset (or just after a field covering it); returns the item index.</summary>
        internal int SplitAt(int offset)
        {
            int pos = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                int len = DisplayOf(Items[i]).Length;
                if (pos >= offset && len > 0)
                    return i;
                if (offset < pos + len)
                {
                    var run = Items[i] as TextRun;
                    if (run == null)
                        return i + 1;
                    Items.Insert(i + 1, new TextRun(run.Text.Substring(offset - pos), run.Format));
                    run.Text = run.Text.Substring(0, offset - pos);
                    return i + 1;
                }
                pos += len;
            }
            return Items.Count;
        }

        internal void InsertItem(int offset, object item)
        {
            int index = SplitAt(offset);
            var field = item as Field;
            if (field != null)
            {
                field.Owner = this;
                if (field.Format == CharFormat.Default)
                    field.Format = FormatNear(index);
            }
            Items.Insert(index, item);
        }

        internal void InsertText(int offset, string text, CharFormat format)
        {
            if (string.IsNullOrEmpty(text))
                return;
            int index = SplitAt(offset);
            Items.Insert(index, new TextRun(text.Replace("\r\n", "\n").Replace('\r', '\n'), format ?? FormatNear(index)));
            Normalize();
        }

        private CharFormat FormatNear(int index)
        {
            for (int i = index - 1; i >= 0; i--)
                if (Items[i] is TextRun)
                    return ((TextRun)Items[i]).Format;
            for (int i = index; i < Items.Count; i++)
                if (Items[i] is TextRun)
                    return ((TextRun)Items[i]).Format;
            return CharFormat.Default;
        }

        /// <summary>
        /// Replaces shown characters [start, start+length) by text (the editor's typing lands here). A field or
        /// section break that the change cuts into becomes plain text; inserted text takes the format before it.
        /// </summary>
        internal void Replace(int start, int length, string text)
        {
            int end = start + length;
            int pos = 0;
            for (int i = 0; i < Items.Count; i++)
            {
                int len = DisplayOf(Items[i]).Length;
                bool cut = length > 0 ? pos < end && pos + len > start : pos < start && pos + len > start;
                if (cut && !(Items[i] is TextRun))
                    Items[i] = new TextRun(DisplayOf(Items[i]), Items[i] is Field ? ((Field)Items[i]).Format : CharFormat.Default);
                pos += len;
            }
            int first = SplitAt(start);
            CharFormat format = FormatNear(first);
            int last = SplitAt(end);
            Items.RemoveRange(first, last - first);
            if (!string.IsNullOrEmpty(text))
                Items.Insert(first, new TextRun(text, format));
            Normalize();
        }

        /// <summary>Changes the format of the runs and fields in [start, start+length).</summary>
        internal void ChangeFormat(int start, int length, Func<CharFormat, CharFormat> change)
        {
            int first = SplitAt(start), last = SplitAt(start + length);
            for (int i = first; i < last; i++)
            {
                if (Items[i] is TextRun)
                    ((TextRun)Items[i]).Format = change(((TextRun)Items[i]).Format);
                else if (Items[i] is Field)
                    ((Field)Items[i]).Format = change(((Field)Items[i]).Format);
            }
            Normalize();
        }

        /// <summary>The format at an offset (of the character before it).</summary>
        internal CharFormat FormatAt(int offset)
        {
            CharFormat format = FormatNear(SplitAt(offset));
            Normalize();
            return format;
        }

        internal void Normalize()
        {
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                var run = Items[i] as TextRun;
                if (run == null)
                    continue;
                var prev = i > 0 ? Items[i - 1] as TextRun : null;
                if (run.Text.Length == 0)
                    Items.RemoveAt(i);
                else if (prev != null && prev.Format.Equals(run.Format))
                {
                    prev.Text += run.Text;
                    Items.RemoveAt(i);
                }
            }
        }

        internal List<object> CopyItems(int start, int length)
        {
            var result = new List<object>();
            int pos = 0;
            foreach (object item in Items)
            {
                string shown = DisplayOf(item);
                int a = Math.Max(start, pos), b = Math.Min(start + length, pos + shown.Length);
                if (b > a || (shown.Length == 0 && pos >= start && pos <= start + length))
                {
                    var run = item as TextRun;
                    var field = item as Field;
                    if (run != null)
                        result.Add(new TextRun(run.Text.Substring(a - pos, b - a), run.Format));
                    else if (field != null)
                        result.Add(field.Clone());
                    else
                        result.Add(new SectionBreak(((SectionBreak)item).Next.Clone(null)));
                }
                pos += shown.Length;
            }
            return result;
        }

        /// <summary>Computes a DOCVARIABLE field's result through the CalculateDocumentVariable handlers; true when it changed.</summary>
        internal bool UpdateField(Field field)
        {
            // Only codes that start with DOCVARIABLE are computed in this stub. Any other field
            // code returns false and keeps its old result. DevExpress also evaluates other field
            // types when updating, such as DATE or IF.
            Match match = DocVariable.Match(field.Code);
            if (!match.Success)
                return false;
            var args = new CalculateDocumentVariableEventArgs(match.Groups[1].Value);
            Root.RaiseCalculateDocumentVariable(args);
            // A handled event's non-null Value becomes its ToString text with CRLF turned into new
            // lines, and an unhandled event empties the result. DevExpress can also take formatted
            // content, such as a Document, as the variable's value and insert it with its
            // formatting; this stub reduces any value to plain text.
            string result = args.Handled && args.Value != null ? args.Value.ToString().Replace("\r\n", "\n") : string.Empty;
            if (result == field.Result)
                return false;
            field.Result = result;
            return true;
        }
    }

    public class SectionPage
    {
        public SectionPage()
        {
            PaperKind = PaperKind.A4;
        }

        public PaperKind PaperKind { get; set; }
        internal bool Landscape { get; set; }
    }

    public class Section
    {
        internal readonly Dictionary<HeaderFooterType, SubDocument> Headers = new Dictionary<HeaderFooterType, SubDocument>();
        internal readonly Dictionary<HeaderFooterType, SubDocument> Footers = new Dictionary<HeaderFooterType, SubDocument>();

        internal Section(Document document)
        {
            Document = document;
            Page = new SectionPage();
            StartType = SectionStartType.NextPage;
        }

        internal Document Document { get; set; }

        public SectionStartType StartType { get; set; }
        public SectionPage Page { get; private set; }

        public SubDocument BeginUpdateHeader()
        {
            return BeginUpdateHeader(HeaderFooterType.Primary);
        }

        public SubDocument BeginUpdateHeader(HeaderFooterType type)
        {
            return Get(Headers, type);
        }

        public void EndUpdateHeader(SubDocument document)
        {
            // Each edit made between Begin and End has reported its change already.
        }

        public SubDocument BeginUpdateFooter()
        {
            return BeginUpdateFooter(HeaderFooterType.Primary);
        }

        public SubDocument BeginUpdateFooter(HeaderFooterType type)
        {
            return Get(Footers, type);
        }

        public void EndUpdateFooter(SubDocument document)
        {
            // Each edit made between Begin and End has reported its change already.
        }

        internal bool HasHeader(HeaderFooterType type)
        {
            return Headers.ContainsKey(type) && Headers[type].Items.Count > 0;
        }

        internal bool HasFooter(HeaderFooterType type)
        {
            return Footers.ContainsKey(type) && Footers[type].Items.Count > 0;
        }

        /// <summary>Each section keeps its own header and footer here (a new section starts with copies), so unlinking changes nothing.</summary>
        public void UnlinkHeaderFromPrevious()
        {
        }

        public void UnlinkFooterFromPrevious()
        {
        }

        private SubDocument Get(Dictionary<HeaderFooterType, SubDocument> map, HeaderFooterType type)
        {
            SubDocument result;
            if (!map.TryGetValue(type, out result))
                map[type] = result = new SubDocument(Document);
            return result;
        }

        internal IEnumerable<SubDocument> SubDocuments
        {
            get { return Headers.Values.Concat(Footers.Values); }
        }

        internal Section Clone(Document document)
        {
            var copy = new Section(document) { StartType = StartType };
            copy.Page.PaperKind = Page.PaperKind;
            copy.Page.Landscape = Page.Landscape;
            foreach (var pair in Headers)
                copy.Get(copy.Headers, pair.Key).Items.AddRange(pair.Value.CopyItems(0, pair.Value.Length));
            foreach (var pair in Footers)
                copy.Get(copy.Footers, pair.Key).Items.AddRange(pair.Value.CopyItems(0, pair.Value.Length));
            foreach (SubDocument sub in copy.SubDocuments)
                foreach (Field f in sub.Items.OfType<Field>())
                    f.Owner = sub;
            return copy;
        }

        internal void Attach(Document document)
        {
            Document = document;
            foreach (SubDocument sub in SubDocuments)
                sub.Root = document;
        }
    }

    public class SectionCollection : ISimpleCollection<Section>
    {
        private readonly Document document;

        internal SectionCollection(Document document)
        {
            this.document = document;
        }

        private List<Section> List
        {
            get
            {
                var list = new List<Section> { document.FirstSection };
                list.AddRange(document.Items.OfType<SectionBreak>().Select(b => b.Next));
                return list;
            }
        }

        public int Count { get { return List.Count; } }

        public Section this[int index] { get { return List[index]; } }

        public IEnumerator<Section> GetEnumerator()
        {
            return List.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The main document: the body (a sub-document) with its sections.</summary>
    public class Document : SubDocument, IDocumentModel
    {
        internal Document()
            : base(null)
        {
            FirstSection = new Section(this);
        }

        internal Section FirstSection { get; set; }

        /// <summary>Raised by the owner (control or server) before the document's own handlers.</summary>
        internal Action<CalculateDocumentVariableEventArgs> OwnerCalculateDocumentVariable;
        internal Action<SubDocument> Changed;
        internal Func<int> CaretProvider;
        internal Action<Field> FieldAdded;

        public event CalculateDocumentVariableEventHandler CalculateDocumentVariable;

        public SectionCollection Sections { get { return new SectionCollection(this); } }

        /// <summary>
        /// The value is only stored, and copied by Copy and ReplaceWith; no size or position here
        /// is converted by it. In DevExpress, this sets the unit in which the API reads and writes
        /// measurements.
        /// </summary>
        public DocumentUnit Unit { get; set; }

        /// <summary>
        /// Nothing in this stub sets it, so it is always false. In DevExpress, it becomes true once
        /// the document is protected.
        /// </summary>
        public bool IsDocumentProtected { get; private set; }

        public DocumentPosition CaretPosition
        {
            get { return new DocumentPosition(this, CaretProvider != null ? CaretProvider() : 0); }
        }

        /// <summary>The whole document as RTF (fields, sections, headers and footers included).</summary>
        public string RtfText
        {
            get { return RtfWriter.Write(this); }
        }

        /// <summary>Appends RTF content in a new paragraph: its first section continues the last section, each further section is added.</summary>
        public void AppendRtfText(string rtfText)
        {
            AppendDocument(RtfReader.Read(rtfText));
            OnChanged();
        }

        /// <summary>Adds a section that starts on a new page, with the other properties of the last section.</summary>
        public Section AppendSection()
        {
            Section last = Sections[Sections.Count - 1];
            var section = last.Clone(this);
            section.StartType = SectionStartType.NextPage;
            Items.Add(new SectionBreak(section));
            OnChanged();
            return section;
        }

        internal void RaiseChanged(SubDocument sub)
        {
            if (Changed != null)
                Changed(sub);
        }

        internal void RaiseCalculateDocumentVariable(CalculateDocumentVariableEventArgs args)
        {
            if (OwnerCalculateDocumentVariable != null)
                OwnerCalculateDocumentVariable(args);
            CalculateDocumentVariableEventHandler handler = CalculateDocumentVariable;
            if (handler != null)
                handler(this, args);
        }

        internal IEnumerable<SubDocument> AllSubDocuments
        {
            get { return new SubDocument[] { this }.Concat(Sections.SelectMany(s => s.SubDocuments)); }
        }

        /// <summary>Updates every field of body, headers and footers; true when a result changed.</summary>
        internal void UpdateAllFields()
        {
            bool changed = false;
            foreach (SubDocument sub in AllSubDocuments.ToList())
                foreach (Field field in sub.Items.OfType<Field>().ToList())
                    changed |= sub.UpdateField(field);
            if (changed)
                OnChanged();
        }

        /// <summary>Takes over the content (items and sections) of another document, which is left unusable.</summary>
        internal void ReplaceWith(Document source)
        {
            Items.Clear();
            FirstSection = source.FirstSection;
            FirstSection.Attach(this);
            Unit = source.Unit;
            foreach (object item in source.Items)
            {
                var field = item as Field;
                if (field != null)
                    field.Owner = this;
                var brk = item as SectionBreak;
                if (brk != null)
                    brk.Next.Attach(this);
                Items.Add(item);
            }
        }

        internal void AppendDocument(Document source)
        {
            // The content starts a paragraph of its own: the last paragraph is ended first.
            if (Length > 0 && !DisplayText.EndsWith("\n"))
                AddItem(new TextRun("\n", CharFormat.Default));
            foreach (object item in source.Items)
            {
                var brk = item as SectionBreak;
                if (brk != null)
                {
                    brk.Next.Attach(this);
                    Items.Add(brk);
                }
                else
                    AddItem(item);
            }
        }

        internal void Clear()
        {
            ReplaceWith(new Document());
        }

        /// <summary>A deep copy, fields keeping code and result.</summary>
        internal Document Copy()
        {
            var copy = new Document();
            copy.FirstSection = FirstSection.Clone(copy);
            copy.Unit = Unit;
            foreach (object item in CopyItems(0, Length))
            {
                var brk = item as SectionBreak;
                if (brk != null)
                    brk.Next.Attach(copy);
                copy.AddItem(item);
            }
            return copy;
        }

        /// <summary>Replaces every field by its result text (a merged copy keeps values, not variables).</summary>
        internal void UnlinkFields()
        {
            foreach (SubDocument sub in AllSubDocuments)
            {
                for (int i = 0; i < sub.Items.Count; i++)
                {
                    var field = sub.Items[i] as Field;
                    if (field != null)
                        sub.Items[i] = new TextRun(field.Result, field.Format);
                }
                sub.Normalize();
            }
        }
    }

    /// <summary>Character format of a run; immutable, compared by value.</summary>
    internal sealed class CharFormat
    {
        public static readonly CharFormat Default = new CharFormat(null, 0, false, false, false, Color.Empty);

        public CharFormat(string fontName, float size, bool bold, bool italic, bool underline, Color color)
        {
            FontName = fontName;
            Size = size;
            Bold = bold;
            Italic = italic;
            Underline = underline;
            Color = color;
        }

        public string FontName { get; private set; }
        public float Size { get; private set; }
        public bool Bold { get; private set; }
        public bool Italic { get; private set; }
        public bool Underline { get; private set; }
        public Color Color { get; private set; }

        public CharFormat With(string fontName = null, float? size = null, bool? bold = null, bool? italic = null, bool? underline = null, Color? color = null)
        {
            return new CharFormat(fontName ?? FontName, size ?? Size, bold ?? Bold, italic ?? Italic, underline ?? Underline, color ?? Color);
        }

        public override bool Equals(object obj)
        {
            var o = obj as CharFormat;
            return o != null && o.FontName == FontName && o.Size == Size && o.Bold == Bold && o.Italic == Italic && o.Underline == Underline && o.Color.ToArgb() == Color.ToArgb() && o.Color.IsEmpty == Color.IsEmpty;
        }

        public override int GetHashCode()
        {
            return (FontName ?? string.Empty).GetHashCode() ^ Size.GetHashCode() ^ (Bold ? 1 : 0) ^ (Italic ? 2 : 0) ^ (Underline ? 4 : 0);
        }
    }

    internal sealed class TextRun
    {
        public TextRun(string text, CharFormat format)
        {
            Text = text;
            Format = format ?? CharFormat.Default;
        }

        public string Text { get; set; }
        public CharFormat Format { get; set; }
    }

    /// <summary>Ends the section before it; shown as a paragraph end; holds the section that follows.</summary>
    internal sealed class SectionBreak
    {
        public SectionBreak(Section next)
        {
            Next = next;
        }

        public Section Next { get; private set; }
    }
}
