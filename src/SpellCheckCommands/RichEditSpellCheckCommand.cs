/*
 * Runs the standard spell check and catches any exception it throws, showing it in a message box
 * and writing it to the default log instead of letting it propagate. A static constructor
 * validates the license before first use.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraSpellChecker;

namespace SpellCheckCommands
{
    using Licensing6;
    using System.Runtime.CompilerServices;
    using System.ComponentModel;
    using Polenter.Cytenia;

    [LicenseProvider(typeof(CipherLicenseProvider))]
    internal class RichEditSpellCheckCommand : CheckSpellingCommand
    {
        public RichEditSpellCheckCommand(IRichEditControl control)
            : base(control)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ExecuteCore(ISpellChecker aSpellChecker)
        {
            try
            {
                base.ExecuteCore(aSpellChecker);
            }
            catch (Exception exception)
            {
                // ToString gives the full exception text, stack trace included, and the call waits
                // until the box is closed.
                MessageBox.Show(exception.ToString());
                Log.Default.WriteError(exception);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RichEditSpellCheckCommand()
        {
            // A LicenseException here fails type initialization, so no instance can be created.
            LicenseManager.Validate(typeof(RichEditSpellCheckCommand));
        }
    }
}
