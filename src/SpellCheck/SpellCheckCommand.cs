/*
 * Wraps the spell-check command so that any exception from the base check is shown to the user in
 * a message box and written to the default log instead of propagating.
 */
using System ;
using System . Collections . Generic ;
using System . Linq ;
using System . Text ;
using DevExpress . XtraRichEdit ;
using DevExpress . XtraRichEdit . Commands ;
using DevExpress . Utils . Commands ;
using DevExpress . XtraSpellChecker ;
using System . Windows . Forms ;
using System . ComponentModel ;
using Polenter . Cytenia ;
using bh ;

namespace SpellCheck
{
[ LicenseProvider ( typeof ( RichEditLicenseProvider ) ) ]
internal class SpellCheckCommand : DevExpress . XtraRichEdit . Commands . CheckSpellingCommand
{
static SpellCheckCommand ( )
{
LicenseManager . Validate ( typeof ( SpellCheckCommand ) ) ;
}

public SpellCheckCommand ( IRichEditControl control ) : base ( control )
{
}

#region Metody protected

protected override void ExecuteCore ( ISpellChecker checker )
{
try
{
base . ExecuteCore ( checker );
}
catch ( Exception ex )
{
// The full exception text, including the stack trace, is displayed before it is logged.
MessageBox . Show ( ex . ToString ( ) );
Log . Default . WriteError ( ex );
}
}

#endregion

}
}
