using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using Polenter.Cytenia;
using ServiceLocation;
namespace FileMenuCommands
{
	/// <summary>
	/// Shows the second tab of the file menu; loads the document only when that tab is already selected
	/// </summary>
	internal  class LoadDocumentFileMenuCommand : DevExpress.XtraRichEdit.Commands.LoadDocumentCommand
	{
		public LoadDocumentFileMenuCommand(IRichEditControl control) : base(control)
		{
		}
		protected override void ExecuteCore()
		{
			// The first call only switches to tab 1; the document is loaded on a later call, once
			// that tab is already selected.
			if (GlobalServices.GetMainRibbon().SelectedFileMenuTabIndex != 1)
				GlobalServices.GetMainRibbon().ShowFileMenuTab(1);
			else
			{
				// The UI state is created before the base load runs.
				base.CreateDefaultCommandUIState();
				base.ExecuteCore();
			}
		}
	}
}
