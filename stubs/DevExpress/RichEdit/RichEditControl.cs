// Stand-in for DevExpress.XtraRichEdit.RichEditControl: a RichTextBox that shows and edits the document model.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Office.Internal;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Internal;
using DevExpress.XtraSpellChecker;

namespace DevExpress.XtraRichEdit
{
    public class PrintLayoutView
    {
        internal const int LinesPerPage = 46;
        private readonly RichEditControl control;

        internal PrintLayoutView(RichEditControl control)
        {
            this.control = control;
        }

        /// <summary>Pages of the shown text at a fixed number of lines per page.</summary>
        public int PageCount
        {
            // Pages are counted as 46 RichTextBox text lines each, with no regard to fonts,
            // margins or paper size. For example, 47 lines gives (47 + 45) / 46 = 2 pages, and an
            // empty text gives 1. The real PrintLayoutView reports the pages of the laid-out
            // document.
            get { return Math.Max(1, (control.Lines.Length + LinesPerPage - 1) / LinesPerPage); }
        }

        public int CurrentPageIndex
        {
            get { return control.GetLineFromCharIndex(control.SelectionStart) / LinesPerPage; }
        }
    }

    public class RichEditViewRepository
    {
        internal RichEditViewRepository(RichEditControl control)
        {
            PrintLayoutView = new PrintLayoutView(control);
        }

        public PrintLayoutView PrintLayoutView { get; private set; }
    }

    /// <summary>
    /// Shows one story of the document (the body, or a header/footer while it is edited) with field results (or
    /// codes); typing is carried back into the model by comparing the text before and after each change.
    /// </summary>
    public partial class RichEditControl : RichTextBox, IRichEditControl
    {
        private readonly RichEditCore core;
        private SubDocument active;
        private string shownText = string.Empty;
        private bool rendering;
        private bool typing;
        private Field caretField;
        private BorderStyles borderStyle;
        private readonly Color normalBackColor;

        public RichEditControl()
        {
            core = new RichEditCore(this, new RichEditControlOptions());
            active = core.Document;
            core.Document.OwnerCalculateDocumentVariable = RaiseCalculateDocumentVariable;
            core.Document.Changed = OnModelChanged;
            core.Document.CaretProvider = () => SelectionStart;
            core.Document.FieldAdded = field => caretField = field;
            Views = new RichEditViewRepository(this);
            LookAndFeel = new UserLookAndFeel();
            HideSelection = false;
            AcceptsTab = true;
            normalBackColor = BackColor;
        }

        public event CalculateDocumentVariableEventHandler CalculateDocumentVariable;
        public event EventHandler ContentChanged;
        public event EventHandler DocumentLoaded;
        public event EventHandler EmptyDocumentCreated;
        public event HeaderFooterEditingEventHandler StartHeaderFooterEditing;
        public event HeaderFooterEditingEventHandler FinishHeaderFooterEditing;

        public Document Document { get { return core.Document; } }

        public RichEditControlOptions Options { get { return (RichEditControlOptions)core.Options; } }

        public RichEditViewRepository Views { get; private set; }

        public ISpellChecker SpellChecker { get; set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        public IDXMenuManager MenuManager { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.Fixed3D
                    : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public bool IsSelectionInHeaderOrFooter { get { return active != core.Document; } }

        public bool IsSelectionInHeader
        {
            get { return IsSelectionInHeaderOrFooter && Document.Sections.Any(s => s.Headers.ContainsValue(active)); }
        }

        /// <summary>Pictures and text boxes are not part of this editor.</summary>
        public bool IsFloatingObjectSelected { get { return false; } }

        public bool IsSelectionInTable()
        {
            // Always false, because this stub has no tables; the real control returns true when
            // the selection lies inside a table.
            return false;
        }

        public T GetService<T>() where T : class
        {
            return core.GetService<T>();
        }

        public void AddService(Type serviceType, object serviceInstance)
        {
            core.AddService(serviceType, serviceInstance);
        }

        public void RemoveService(Type serviceType)
        {
            core.RemoveService(serviceType);
        }

        public virtual void CreateNewDocument()
        {
            Replace(() => Document.Clear());
            Options.DocumentSaveOptions.CurrentFileName = null;
            Options.DocumentSaveOptions.CurrentFormat = DocumentFormat.Undefined;
            EventHandler handler = EmptyDocumentCreated;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>Asks for a file among the registered formats and loads it.</summary>
        public virtual void LoadDocument()
        {
            using (var dialog = new OpenFileDialog())
            {
                var importers = GetService<IDocumentImportManagerService>().GetImporters();
                dialog.Filter = string.Join("|", importers.Select(i => FilterText(i.Filter)));
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    LoadDocument(dialog.FileName, importers[dialog.FilterIndex - 1].Format);
            }
        }

        public virtual void LoadDocument(string fileName)
        {
            LoadDocument(fileName, core.FormatOf(fileName));
        }

        public virtual void LoadDocument(string fileName, DocumentFormat documentFormat)
        {
            Replace(() => core.Load(fileName, documentFormat));
            OnDocumentLoaded(this, EventArgs.Empty);
        }

        public virtual void SaveDocument(string fileName, DocumentFormat documentFormat)
        {
            core.Save(fileName, documentFormat);
            Modified = false;
        }

        public virtual void SaveDocument(Stream stream, DocumentFormat documentFormat)
        {
            core.Save(stream, documentFormat);
        }

        /// <summary>Saves to the current file, or asks for one when there is none.</summary>
        public virtual bool SaveDocument()
        {
            DocumentSaveOptions options = Options.DocumentSaveOptions;
            if (string.IsNullOrEmpty(options.CurrentFileName) || options.CurrentFormat == DocumentFormat.Undefined)
                return SaveDocumentAs();
            SaveDocument(options.CurrentFileName, options.CurrentFormat);
            return true;
        }

        public virtual bool SaveDocumentAs()
        {
            using (var dialog = new SaveFileDialog())
            {
                var exporters = GetService<IDocumentExportManagerService>().GetExporters();
                DocumentSaveOptions options = Options.DocumentSaveOptions;
                DocumentFormat format = options.CurrentFormat != DocumentFormat.Undefined ? options.CurrentFormat : options.DefaultFormat;
                dialog.Filter = string.Join("|", exporters.Select(e => FilterText(e.Filter)));
                dialog.FilterIndex = Math.Max(0, exporters.FindIndex(e => e.Format == format)) + 1;
                dialog.FileName = options.CurrentFileName ?? options.DefaultFileName;
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                    return false;
                SaveDocument(dialog.FileName, exporters[dialog.FilterIndex - 1].Format);
                return true;
            }
        }

        /// <summary>True when the document may be closed: unmodified, saved on request, or changes given up.</summary>
        public bool CanCloseDocument()
        {
            if (!Modified)
                return true;
            switch (MessageBox.Show(FindForm(), "Do you want to save the changes you made to the document?", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    return SaveDocument();
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        public void MailMerge(RichEditDocumentServer targetServer)
        {
            core.MergeTo(targetServer.Document);
        }

        protected virtual void OnDocumentLoaded(object sender, EventArgs e)
        {
            EventHandler handler = DocumentLoaded;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>Called with an exception that a command raised; true when it was dealt with.</summary>
        protected virtual bool HandleException(Exception e)
        {
            return false;
        }

        internal bool RaiseHandleException(Exception e)
        {
            return HandleException(e);
        }

        private static string FilterText(FileDialogFilter filter)
        {
            string patterns = string.Join(";", filter.Extensions.Select(e => "*" + e));
            return string.Format("{0} ({1})|{1}", filter.Description, patterns);
        }

        private void RaiseCalculateDocumentVariable(CalculateDocumentVariableEventArgs args)
        {
            CalculateDocumentVariableEventHandler handler = CalculateDocumentVariable;
            if (handler != null)
                handler(this, args);
        }

        /// <summary>Runs a whole-document replacement (load, new) and shows the result as unmodified body text.</summary>
        private void Replace(Action replace)
        {
            bool wasEditing = IsSelectionInHeaderOrFooter;
            active = core.Document;
            typing = true;
            try
            {
                replace();
            }
            finally
            {
                typing = false;
                Render();
            }
            Modified = false;
            if (wasEditing)
                RaiseHeaderFooterEditing(false);
        }

        private void OnModelChanged(SubDocument sub)
        {
            if (typing)
                return;
            bool orphaned = !Document.AllSubDocuments.Contains(active);
            if (orphaned)
                active = Document;
            if (sub == active || orphaned)
                Render();
            if (orphaned)
                RaiseHeaderFooterEditing(false);
            Modified = true;
            OnContentChanged();
        }

        private void OnContentChanged()
        {
            EventHandler handler = ContentChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>Shows the active story: its RTF with fields as shown text; keeps caret and modified state.</summary>
        internal void Render()
        {
            rendering = true;
            try
            {
                int start = SelectionStart;
                bool modified = Modified;
                string expected = active.DisplayText;
                Rtf = RtfWriter.WriteShown(active);
                if (base.Text != expected)
                    base.Text = expected;
                shownText = base.Text;
                if (caretField != null && caretField.Owner == active)
                    start = active.OffsetOf(caretField) + caretField.Display.Length;
                Select(Math.Min(start, TextLength), 0);
                Modified = modified;
            }
            finally
            {
                rendering = false;
            }
        }

        /// <summary>A field just added keeps the caret after it until the user moves the caret.</summary>
        protected override void OnSelectionChanged(EventArgs e)
        {
            if (!rendering)
                caretField = null;
            base.OnSelectionChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
            if (rendering || active == null)
                return;
            string now = base.Text;
            int prefix = 0;
            int max = Math.Min(now.Length, shownText.Length);
            while (prefix < max && now[prefix] == shownText[prefix])
                prefix++;
            int suffix = 0;
            while (suffix < max - prefix && now[now.Length - 1 - suffix] == shownText[shownText.Length - 1 - suffix])
                suffix++;
            typing = true;
            try
            {
                active.Replace(prefix, shownText.Length - prefix - suffix, now.Substring(prefix, now.Length - prefix - suffix));
            }
            finally
            {
                typing = false;
            }
            shownText = now;
            Modified = true;
            OnContentChanged();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Control | Keys.B:
                    ToggleFormat(f => f.Bold, (f, v) => f.With(bold: v));
                    return true;
                case Keys.Control | Keys.I:
                    ToggleFormat(f => f.Italic, (f, v) => f.With(italic: v));
                    return true;
                case Keys.Control | Keys.U:
                    ToggleFormat(f => f.Underline, (f, v) => f.With(underline: v));
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>Turns a format flag on for the selection, or off when its first character has it.</summary>
        internal void ToggleFormat(Func<CharFormat, bool> get, Func<CharFormat, bool, CharFormat> set)
        {
            // With nothing selected, nothing changes here; the real control applies the new
            // character format at the input position, so the next typed text gets it.
            if (SelectionLength == 0)
                return;
            bool value = !get(active.FormatAt(SelectionStart + 1));
            ChangeSelectionFormat(f => set(f, value));
        }

        internal void ChangeSelectionFormat(Func<CharFormat, CharFormat> change)
        {
            // A zero-length selection changes nothing in this stub, unlike the real control, which
            // formats text typed at the caret.
            if (SelectionLength == 0)
                return;
            int start = SelectionStart, length = SelectionLength;
            active.ChangeFormat(start, length, change);
            Render();
            Select(start, length);
            Modified = true;
            OnContentChanged();
        }

        internal void ChangeFontSize(float delta)
        {
            ChangeSelectionFormat(f => f.With(size: Math.Max(1, (f.Size > 0 ? f.Size : Font.SizeInPoints) + delta)));
        }

        /// <summary>Shows codes or results of all fields; a change of view, not of content.</summary>
        internal void ShowAllFields(bool codes)
        {
            typing = true;
            try
            {
                foreach (SubDocument sub in Document.AllSubDocuments)
                    foreach (Field field in sub.Items.OfType<Field>())
                        field.ShowCodes = codes;
            }
            finally
            {
                typing = false;
            }
            Render();
        }

        /// <summary>Starts editing the header or footer of the first section (the body is shown again on close).</summary>
        internal void EditHeaderFooter(bool header)
        {
            bool wasEditing = IsSelectionInHeaderOrFooter;
            // Only the first section's header or footer is ever opened; the real control edits the
            // header or footer of the section that holds the caret.
            Section section = Document.Sections[0];
            active = header ? section.BeginUpdateHeader() : section.BeginUpdateFooter();
            BackColor = Color.FromArgb(250, 248, 235);
            Render();
            Select(0, 0);
            if (!wasEditing)
                RaiseHeaderFooterEditing(true);
        }

        internal void CloseHeaderFooter()
        {
            if (!IsSelectionInHeaderOrFooter)
                return;
            active = Document;
            Render();
            RaiseHeaderFooterEditing(false);
        }

        private void RaiseHeaderFooterEditing(bool start)
        {
            BackColor = start ? Color.FromArgb(250, 248, 235) : normalBackColor;
            HeaderFooterEditingEventHandler handler = start ? StartHeaderFooterEditing : FinishHeaderFooterEditing;
            if (handler != null)
                handler(this, new HeaderFooterEditingEventArgs());
        }
    }
}
