/*
 * Saves the rich edit document; when the custom control says a save dialog is needed, it opens a
 * file menu tab on the main ribbon instead. A static constructor checks the license before the
 * class is first used.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using Polenter.Cytenia.UI.Core;

namespace SaveCommands
{
    using System.Runtime.CompilerServices;
    using Licensing6;
    using ServiceLocation;
    using System.ComponentModel;
    using Polenter.Cytenia;

    [LicenseProvider(typeof(CipherLicenseProvider))]
    internal class RichEditSaveCommand : SaveDocumentCommand
    {
        public RichEditSaveCommand(IRichEditControl control)
            : base(control)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ExecuteCore()
        {
            // Throws InvalidCastException if the control is not a CustomRichEditControl.
            var control = (CustomRichEditControl)Control;
            if (control.IsSaveDialogRequired())
            {
                var ribbonForm = GlobalServices.GetMainRibbon();
                ribbonForm.ShowFileMenuTab(2);
                // Returning here skips SaveDocument, so this path writes nothing.
                return;
            }
            control.SaveDocument(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static RichEditSaveCommand()
        {
            // Throws LicenseException when no license is granted, which fails type initialization.
            LicenseManager.Validate(typeof(RichEditSaveCommand));
        }
    }
}
