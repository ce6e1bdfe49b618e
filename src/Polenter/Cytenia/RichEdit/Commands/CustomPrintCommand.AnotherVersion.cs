/*
 * Replaces the rich-edit print command with a preview: executing it asks the hosting control to
 * show its print preview rather than printing directly.
 */
using System . Collections . Generic ;
using System . Linq ;
using System . Text ;
using DevExpress . XtraPrintingLinks ;
using DevExpress . XtraPrinting ;
using DevExpress . Utils . Commands ;
using DevExpress . XtraRichEdit ;
using DevExpress . XtraRichEdit . Printing ;
using DevExpress . XtraPrinting . Preview ;
using DevExpress . XtraRichEdit . Commands ;
using System . ComponentModel ;
using Polenter . Cytenia . UI . Core ;
using bh ;

namespace Polenter . Cytenia . RichEdit . Commands
{
[ LicenseProvider ( typeof ( RichEditLicenseProvider ) ) ]
public class CustomPrintCommand : PrintCommand
{
static CustomPrintCommand ( )
{
LicenseManager . Validate ( typeof ( CustomPrintCommand ) ) ;
}

public CustomPrintCommand ( IRichEditControl control ) : base ( control )
{
}

protected override void ExecuteCore ( )
{
// The cast throws InvalidCastException if the command is attached to any control other than
// CustomRichEditControl.
CustomRichEditControl c = ( CustomRichEditControl ) Control ;
c . ShowPrintPreview ( );
}
}
}
