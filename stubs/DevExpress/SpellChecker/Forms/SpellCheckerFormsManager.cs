// Stand-in for DevExpress.XtraSpellChecker.Forms.SpellCheckerFormsManager: the forms a spell checker shows.
using System.Windows.Forms;

namespace DevExpress.XtraSpellChecker.Forms
{
    public class SpellCheckerFormsManager
    {
        /// <summary>The checker's options form while it is shown; this stand-in shows none, so it stays null.</summary>
        public Form OptionsForm { get; internal set; }
    }
}
