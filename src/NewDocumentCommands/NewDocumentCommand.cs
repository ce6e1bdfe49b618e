/*
 * Replaces the rich-edit create-empty-document command. It creates the document only when
 * file-menu tab 0 of the main ribbon is already selected, and otherwise switches to that tab. The
 * static constructor validates the type's license through LicenseManager, which throws if the
 * attribute's provider grants none.
 */
using System;
using System.ComponentModel;
using Polenter.Cytenia;
using Licensing6;
using ServiceLocation;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

#pragma warning disable

namespace NewDocumentCommands
{
	[LicenseProvider(typeof(CipherLicenseProvider))]
	internal class NewDocumentCommand : CreateEmptyDocumentCommand
	{
		public NewDocumentCommand(IRichEditControl control) : base(control)
		{
		}

		protected override void ExecuteCore()
		{
			CyteniaMainRibbonForm form = GlobalServices.GetMainRibbon();
			// The first run shows tab 0; running it again while tab 0 is shown creates the
			// document.
			if (form.SelectedFileMenuTabIndex == 0)
			{
				base.ExecuteCore();
			}
			else
			{
				form.ShowFileMenuTab(0);
			}
		}

		static NewDocumentCommand()
		{
			// ResolveHandle ignores the token and returns this type's own handle.
			ValidateLicense(ToType(ResolveHandle(33554533)));
		}

		internal static RuntimeTypeHandle ResolveHandle(int token)
		{
			return typeof(NewDocumentCommand).TypeHandle;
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
