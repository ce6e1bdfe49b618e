/*
 * Replaces the rich-edit save-as command with a switch to the file-menu tab of the main ribbon
 * obtained from GlobalServices. The static constructor validates the type's license through
 * LicenseManager when the type is first used. If the provider grants no license, that validation
 * throws and the command type cannot be initialised.
 */
using System;
using Polenter.Cytenia;
using System.ComponentModel;
using Licensing6;
using ServiceLocation;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

#pragma warning disable

namespace SaveCommands
{
	[LicenseProvider(typeof(CipherLicenseProvider))]
	internal class SaveAsFileMenuCommand : SaveDocumentAsCommand
	{
		public SaveAsFileMenuCommand(IRichEditControl control) : base(control)
		{
		}

		/// <summary>
		/// This opens file-menu tab 2 instead of the base save-as behaviour.
		/// </summary>
		protected override void ExecuteCore()
		{
			CyteniaMainRibbonForm form = GlobalServices.GetMainRibbon();
			form.ShowFileMenuTab(2);
		}

		static SaveAsFileMenuCommand()
		{
			// The token is ignored; the handle is always this type's own.
			ValidateLicense(ToType(ResolveHandle(33554492)));
		}

		internal static RuntimeTypeHandle ResolveHandle(int token)
		{
			return typeof(SaveAsFileMenuCommand).TypeHandle;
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
