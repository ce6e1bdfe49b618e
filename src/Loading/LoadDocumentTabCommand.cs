/*
 * Routes the rich-edit load command through tab 1 of the main form's file menu. The standard load
 * runs only when that tab is already selected. Otherwise the call just switches to that tab.
 */
using DevExpress . XtraRichEdit ;
using DevExpress . XtraRichEdit . Commands ;
using DevExpress . Utils . Commands ;
using System . Windows . Forms ;
using System . ComponentModel ;
using ap ;
using bh ;

namespace Loading
{
[ LicenseProvider ( typeof ( RichEditLicenseProvider ) ) ]
internal class LoadDocumentTabCommand : DevExpress . XtraRichEdit . Commands . LoadDocumentCommand
{
	static LoadDocumentTabCommand ( )
	{
		// Runs once per type, before first use, so a failed license check makes the type unusable.
		LicenseManager . Validate ( typeof ( LoadDocumentTabCommand ) ) ;
	}

	public LoadDocumentTabCommand ( IRichEditControl control ) : base ( control )
	{
	}

	#region Metody protected

	protected override void ExecuteCore ( )
	{
		if ( AppHost . GetMainForm ( ) . SelectedFileMenuTabIndex == 1 )
		{
			CreateDefaultCommandUIState ( ) ;
			base . ExecuteCore ( );
		}
		else
		{
			AppHost . GetMainForm ( ) . ShowFileMenuTab ( 1 ) ;
		}
	}

	#endregion
}
}
