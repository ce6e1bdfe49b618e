/*
 * Replaces the save-as command with navigation: executing it only shows tab 2 of the main form's
 * file menu, and the base save-as logic is never run from here.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.Utils.Commands;
 using DevExpress.XtraEditors ;
using System.ComponentModel;
using ap;
using bh;

namespace Saving
{
	[LicenseProvider(typeof(RichEditLicenseProvider))]
	internal class SaveDocumentAsTabCommand:DevExpress.XtraRichEdit.Commands.SaveDocumentAsCommand
	{
		static SaveDocumentAsTabCommand()
		{
			LicenseManager.Validate(typeof(SaveDocumentAsTabCommand));
		}

		public SaveDocumentAsTabCommand(IRichEditControl control) : base(control)
		{
		}

		#region Metody protected

		protected override void ExecuteCore()
		{
			AppHost.GetMainForm().ShowFileMenuTab(2);
		}

		#endregion

	}
}
