// Stand-in for DevExpress.XtraSpellChecker.ISpellChecker: what a control needs of its spell checker.
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraSpellChecker
{
    public interface ISpellChecker
    {
        CultureInfo Culture { get; set; }
        IOptionsSpellings GetOptions(Control control);
        IEnumerable<SpellingError> CheckText(string text, IOptionsSpellings options);
        void Check(Control control);
    }
}
