// Stand-in for the rich-text editor's commands, command ids, the command factory service and the command execution listener.
using System;
using System.Windows.Forms;
using DevExpress.Services;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit.Internal;
using DevExpress.XtraSpellChecker;

namespace DevExpress.Utils.Commands
{
    public interface ICommandUIState
    {
        bool Enabled { get; set; }
        bool Visible { get; set; }
        bool Checked { get; set; }
        object EditValue { get; set; }
    }

    public class DefaultCommandUIState : ICommandUIState
    {
        public DefaultCommandUIState()
        {
            Enabled = true;
            Visible = true;
        }

        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool Checked { get; set; }
        public object EditValue { get; set; }
    }

    public abstract class Command
    {
        public virtual ICommandUIState CreateDefaultCommandUIState()
        {
            return new DefaultCommandUIState();
        }

        public void Execute()
        {
            ForceExecute(CreateDefaultCommandUIState());
        }

        public abstract void ForceExecute(ICommandUIState state);
    }
}

namespace DevExpress.Services
{
    public interface ICommandExecutionListenerService
    {
        void BeginCommandExecution(Command command, ICommandUIState state);
        void EndCommandExecution(Command command, ICommandUIState state);
    }
}

namespace DevExpress.Services.Implementation
{
    /// <summary>Told before and after each command runs; IsUpdateLocked is true while commands run inside another.</summary>
    public class CommandExecutionListenerService : ICommandExecutionListenerService
    {
        private int depth;

        public bool IsUpdateLocked { get { return depth > 1; } }

        public virtual void BeginCommandExecution(Command command, ICommandUIState state)
        {
            depth++;
        }

        public virtual void EndCommandExecution(Command command, ICommandUIState state)
        {
            depth = Math.Max(0, depth - 1);
        }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    using DevExpress.XtraRichEdit.Commands;

    public interface IRichEditCommandFactoryService
    {
        RichEditCommand CreateCommand(RichEditCommandId id);
    }

    /// <summary>The editor's own commands by id (null for an id it has no command for).</summary>
    public class RichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        private readonly IRichEditControl control;

        public RichEditCommandFactoryService(IRichEditControl control)
        {
            this.control = control;
        }

        public virtual RichEditCommand CreateCommand(RichEditCommandId id)
        {
            Func<IRichEditControl, RichEditCommand> create;
            return RichEditCommandId.Commands.TryGetValue(id.Value, out create) ? create(control) : null;
        }
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public struct RichEditCommandId
    {
        internal static readonly System.Collections.Generic.Dictionary<int, Func<IRichEditControl, RichEditCommand>> Commands =
            new System.Collections.Generic.Dictionary<int, Func<IRichEditControl, RichEditCommand>>();

        public static readonly RichEditCommandId None = new RichEditCommandId(0);
        public static readonly RichEditCommandId FileNew = Register(1, c => new CreateEmptyDocumentCommand(c));
        public static readonly RichEditCommandId FileOpen = Register(2, c => new LoadDocumentCommand(c));
        public static readonly RichEditCommandId FileSave = Register(3, c => new SaveDocumentCommand(c));
        public static readonly RichEditCommandId FileSaveAs = Register(4, c => new SaveDocumentAsCommand(c));
        public static readonly RichEditCommandId Print = Register(5, c => new PrintCommand(c));
        public static readonly RichEditCommandId QuickPrint = Register(6, c => new QuickPrintCommand(c));
        public static readonly RichEditCommandId PrintPreview = Register(7, c => new PrintPreviewCommand(c));
        public static readonly RichEditCommandId CheckSpelling = Register(8, c => new CheckSpellingCommand(c));
        public static readonly RichEditCommandId Undo = Register(9, c => new UndoCommand(c));
        public static readonly RichEditCommandId Redo = Register(10, c => new RedoCommand(c));
        public static readonly RichEditCommandId CutSelection = Register(11, c => new CutSelectionCommand(c));
        public static readonly RichEditCommandId CopySelection = Register(12, c => new CopySelectionCommand(c));
        public static readonly RichEditCommandId PasteSelection = Register(13, c => new PasteSelectionCommand(c));
        public static readonly RichEditCommandId ToggleFontBold = Register(14, c => new ToggleFontBoldCommand(c));
        public static readonly RichEditCommandId ToggleFontItalic = Register(15, c => new ToggleFontItalicCommand(c));
        public static readonly RichEditCommandId ToggleFontUnderline = Register(16, c => new ToggleFontUnderlineCommand(c));
        public static readonly RichEditCommandId IncreaseFontSize = Register(17, c => new IncreaseFontSizeCommand(c));
        public static readonly RichEditCommandId DecreaseFontSize = Register(18, c => new DecreaseFontSizeCommand(c));
        public static readonly RichEditCommandId ShowAllFieldCodes = Register(19, c => new ShowAllFieldCodesCommand(c));
        public static readonly RichEditCommandId ShowAllFieldResults = Register(20, c => new ShowAllFieldResultsCommand(c));
        public static readonly RichEditCommandId EditPageHeader = Register(21, c => new EditPageHeaderCommand(c));
        public static readonly RichEditCommandId EditPageFooter = Register(22, c => new EditPageFooterCommand(c));
        public static readonly RichEditCommandId ClosePageHeaderFooter = Register(23, c => new ClosePageHeaderFooterCommand(c));
        public static readonly RichEditCommandId ZoomIn = Register(24, c => new ZoomInCommand(c));
        public static readonly RichEditCommandId ZoomOut = Register(25, c => new ZoomOutCommand(c));

        public RichEditCommandId(int value)
            : this()
        {
            Value = value;
        }

        public int Value { get; private set; }

        private static RichEditCommandId Register(int value, Func<IRichEditControl, RichEditCommand> create)
        {
            Commands[value] = create;
            return new RichEditCommandId(value);
        }

        public static bool operator ==(RichEditCommandId a, RichEditCommandId b)
        {
            return a.Value == b.Value;
        }

        public static bool operator !=(RichEditCommandId a, RichEditCommandId b)
        {
            return a.Value != b.Value;
        }

        public override bool Equals(object obj)
        {
            return obj is RichEditCommandId && ((RichEditCommandId)obj).Value == Value;
        }

        public override int GetHashCode()
        {
            return Value;
        }
    }

    /// <summary>A command on an editor: runs ExecuteCore between the listener's begin and end; the editor may handle its exception.</summary>
    public abstract class RichEditCommand : Command
    {
        protected RichEditCommand(IRichEditControl control)
        {
            Control = control;
        }

        public IRichEditControl Control { get; private set; }

        internal RichEditControl Editor { get { return (RichEditControl)Control; } }

        protected virtual void ExecuteCore()
        {
        }

        public override void ForceExecute(ICommandUIState state)
        {
            var listener = Control.GetService<ICommandExecutionListenerService>();
            if (listener != null)
                listener.BeginCommandExecution(this, state);
            try
            {
                ExecuteCore();
            }
            catch (Exception e)
            {
                var editor = Control as RichEditControl;
                if (editor == null || !editor.RaiseHandleException(e))
                    throw;
            }
            finally
            {
                if (listener != null)
                    listener.EndCommandExecution(this, state);
            }
        }
    }

    public class CreateEmptyDocumentCommand : RichEditCommand
    {
        public CreateEmptyDocumentCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            if (Editor.CanCloseDocument())
                Editor.CreateNewDocument();
        }
    }

    public class LoadDocumentCommand : RichEditCommand
    {
        public LoadDocumentCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            if (Editor.CanCloseDocument())
                Editor.LoadDocument();
        }
    }

    public class SaveDocumentCommand : RichEditCommand
    {
        public SaveDocumentCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.SaveDocument();
        }
    }

    public class SaveDocumentAsCommand : RichEditCommand
    {
        public SaveDocumentAsCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.SaveDocumentAs();
        }
    }

    public class PrintCommand : RichEditCommand
    {
        public PrintCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            DocumentPrinter.Print(Control.Document, true);
        }
    }

    public class QuickPrintCommand : RichEditCommand
    {
        public QuickPrintCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            DocumentPrinter.Print(Control.Document, false);
        }
    }

    public class PrintPreviewCommand : RichEditCommand
    {
        public PrintPreviewCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            DocumentPrinter.Preview(Control.Document);
        }
    }

    /// <summary>Runs the editor's spell checker over the editor.</summary>
    public class CheckSpellingCommand : RichEditCommand
    {
        public CheckSpellingCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            ExecuteCore(Editor.SpellChecker);
        }

        protected virtual void ExecuteCore(ISpellChecker spellChecker)
        {
            if (spellChecker != null)
                spellChecker.Check(Editor);
        }
    }

    public class ShowAllFieldCodesCommand : RichEditCommand
    {
        public ShowAllFieldCodesCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.ShowAllFields(true);
        }
    }

    public class ShowAllFieldResultsCommand : RichEditCommand
    {
        public ShowAllFieldResultsCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.ShowAllFields(false);
        }
    }

    public class UndoCommand : RichEditCommand
    {
        public UndoCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.Undo();
        }
    }

    public class RedoCommand : RichEditCommand
    {
        public RedoCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.Redo();
        }
    }

    public class CutSelectionCommand : RichEditCommand
    {
        public CutSelectionCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.Cut();
        }
    }

    public class CopySelectionCommand : RichEditCommand
    {
        public CopySelectionCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.Copy();
        }
    }

    public class PasteSelectionCommand : RichEditCommand
    {
        public PasteSelectionCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.Paste(DataFormats.GetFormat(DataFormats.UnicodeText));
        }
    }

    public class ToggleFontBoldCommand : RichEditCommand
    {
        public ToggleFontBoldCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.ToggleFormat(f => f.Bold, (f, v) => f.With(bold: v));
        }
    }

    public class ToggleFontItalicCommand : RichEditCommand
    {
        public ToggleFontItalicCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.ToggleFormat(f => f.Italic, (f, v) => f.With(italic: v));
        }
    }

    public class ToggleFontUnderlineCommand : RichEditCommand
    {
        public ToggleFontUnderlineCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.ToggleFormat(f => f.Underline, (f, v) => f.With(underline: v));
        }
    }

    public class IncreaseFontSizeCommand : RichEditCommand
    {
        public IncreaseFontSizeCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.ChangeFontSize(1);
        }
    }

    public class DecreaseFontSizeCommand : RichEditCommand
    {
        public DecreaseFontSizeCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.ChangeFontSize(-1);
        }
    }

    public class EditPageHeaderCommand : RichEditCommand
    {
        public EditPageHeaderCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.EditHeaderFooter(true);
        }
    }

    public class EditPageFooterCommand : RichEditCommand
    {
        public EditPageFooterCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.EditHeaderFooter(false);
        }
    }

    public class ClosePageHeaderFooterCommand : RichEditCommand
    {
        public ClosePageHeaderFooterCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.CloseHeaderFooter();
        }
    }

    public class ZoomInCommand : RichEditCommand
    {
        public ZoomInCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.ZoomFactor = Math.Min(5f, Editor.ZoomFactor * 1.1f);
        }
    }

    public class ZoomOutCommand : RichEditCommand
    {
        public ZoomOutCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            Editor.ZoomFactor = Math.Max(0.2f, Editor.ZoomFactor / 1.1f);
        }
    }
}
