/*
 * Wraps the editor's command factory service so that six command ids get custom command classes:
 * open, save, save as, new, print and spell check. Each of those commands is bound to this
 * factory's rich edit control. Every other id is passed to the inner service. Each branch writes
 * an info entry to the default log before returning. A static constructor validates the license
 * before the type is first used.
 */
namespace Polenter.Cytenia.RichEditCommands
{
    using App.Cryptography;
    using DevExpress.XtraRichEdit;
    using DevExpress.XtraRichEdit.Commands;
    using DevExpress.XtraRichEdit.Services;
    using NewDocumentCommands;
    using Polenter.Cytenia;
    using Polenter.Cytenia.RichEdit.Commands;
    using SaveCommands;
    using SpellCheckCommands;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    [LicenseProvider(typeof(Licensing6.CipherLicenseProvider))]
    internal class RichEditCommandFactory : IRichEditCommandFactoryService
    {
        /// <summary>
        /// The factory being wrapped. It builds every command for an id not matched in
        /// CreateCommand.
        /// </summary>
        private readonly IRichEditCommandFactoryService innerService;
        /// <summary>
        /// Handed to each custom command so that the command acts on this editor.
        /// </summary>
        private readonly IRichEditControl richEditControl;
        private Log log;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RichEditCommandFactory(IRichEditCommandFactoryService innerService, IRichEditControl richControl)
        {
            // The logger is fixed at construction, so later changes to Log.Default are not seen by
            // this instance.
            this.log = Log.Default;
            this.richEditControl = richControl;
            this.innerService = innerService;
        }

        /// <summary>
        /// Compares the ids in sequence and returns at the first match. A new command object is
        /// created on every call, and nothing is cached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            if (id == RichEditCommandId.FileOpen)
            {
                this.log.WriteInfo(ResourceDecryptor.hzf(0x1734));
                return new FileMenuCommands.LoadDocumentFileMenuCommand(this.richEditControl);
            }
            if (id == RichEditCommandId.FileSave)
            {
                this.log.WriteInfo(ResourceDecryptor.hzf(0x1738));
                return new RichEditSaveCommand(this.richEditControl);
            }
            if (id == RichEditCommandId.FileSaveAs)
            {
                this.log.WriteInfo(ResourceDecryptor.hzf(0x173c));
                return new SaveAsFileMenuCommand(this.richEditControl);
            }
            if (id == RichEditCommandId.FileNew)
            {
                this.log.WriteInfo(ResourceDecryptor.hzf(0x1730));
                return new NewDocumentCommand(this.richEditControl);
            }
            if (id == RichEditCommandId.Print)
            {
                this.log.WriteInfo(ResourceDecryptor.hzf(0x1740));
                return new CustomPrintCommand(this.richEditControl);
            }
            if (id == RichEditCommandId.CheckSpelling)
            {
                this.log.WriteInfo(ResourceDecryptor.hzf(0x172c));
                return new RichEditSpellCheckCommand(this.richEditControl);
            }
            // Fallback path. The result is dereferenced on the next line to log its type name, so
            // the inner service must not return null here.
            RichEditCommand command = this.innerService.CreateCommand(id);
            // Logs the concrete type name of the command the inner service built.
            this.log.WriteInfo(string.Format(ResourceDecryptor.hzf(0x1744), command.GetType().Name));
            return command;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RichEditCommandFactory()
        {
            // Throws a LicenseException when no valid license is granted, which blocks use of the
            // factory.
            LicenseManager.Validate(typeof(RichEditCommandFactory));
        }
    }
}
