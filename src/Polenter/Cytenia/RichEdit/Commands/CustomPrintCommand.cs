/*
 * Replaces the rich-edit print command so that executing it opens the control's print preview
 * instead of printing. The control must be a CustomRichEditControl, or the cast throws. The static
 * constructor license-validates the type through LicenseManager.
 */
using System;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using System.ComponentModel;
using Licensing6;
using Polenter.Cytenia.UI.Core;

#pragma warning disable

namespace Polenter.Cytenia.RichEdit.Commands
{
	[LicenseProvider(typeof(CipherLicenseProvider))]
	public class CustomPrintCommand : PrintCommand
	{
		public CustomPrintCommand(IRichEditControl control) : base(control)
		{
		}

		protected override void ExecuteCore()
		{
			CustomRichEditControl control = (CustomRichEditControl) base.Control;
			control.ShowPrintPreview();
		}

		static CustomPrintCommand()
		{
			// ResolveHandle ignores the token and returns this type's handle.
			ValidateLicense(ToType(ResolveHandle(33554457)));
		}

		internal static RuntimeTypeHandle ResolveHandle(int token)
		{
			return typeof(CustomPrintCommand).TypeHandle;
		}

		internal static Type ToType(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static void ValidateLicense(Type type)
		{
			LicenseManager.Validate(type);
		}
	}
}
