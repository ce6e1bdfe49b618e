/*
 * Routes the create-empty-document command through tab 0 of the main form's file menu: the empty
 * document is created only when that tab is already selected, otherwise the call just shows it.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using System.ComponentModel;
using ap;
using bh;

namespace NewDocuments
{
	[LicenseProvider(typeof(RichEditLicenseProvider))]
	internal class NewDocumentTabCommand:DevExpress.XtraRichEdit.Commands.CreateEmptyDocumentCommand
	{
		static NewDocumentTabCommand()
		{
			LicenseManager.Validate(typeof(NewDocumentTabCommand));
		}

		public NewDocumentTabCommand(IRichEditControl control) : base(control)
		{
		}

		#region Metody protected

		protected override void ExecuteCore()
		{
			if (AppHost.GetMainForm().SelectedFileMenuTabIndex == 0)
			{
				base.ExecuteCore();
			}
			else
			{
				AppHost.GetMainForm().ShowFileMenuTab(0);
			}
		}

		#endregion

	}
}
