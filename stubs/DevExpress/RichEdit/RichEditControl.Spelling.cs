// Stand-in for DevExpress.XtraRichEdit.RichEditControl, part two: as-you-type spelling marks (wavy red underlines).
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSpellChecker;

namespace DevExpress.XtraRichEdit
{
    public partial class RichEditControl
    {
        private const int WmPaint = 0x000F;

        /// <summary>After the text is painted, underlines the words the spell checker reports when it checks as you type.</summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Underlines are drawn only when the assigned checker is this stub's own SpellChecker
            // class, so other ISpellChecker implementations get no marks here.
            var checker = SpellChecker as DevExpress.XtraSpellChecker.SpellChecker;
            if (m.Msg != WmPaint || checker == null || checker.SpellCheckMode != SpellCheckMode.AsYouType || !IsHandleCreated)
                return;
            var errors = checker.CheckText(Text, checker.GetOptions(this)).ToList();
            if (errors.Count == 0)
                return;
            using (var graphics = CreateGraphics())
            using (var pen = new Pen(Color.Red))
            {
                foreach (var error in errors)
                {
                    Point start = GetPositionFromCharIndex(error.Start);
                    int endIndex = error.Start + error.Length;
                    Point end = endIndex < TextLength ? GetPositionFromCharIndex(endIndex)
                        : new Point(start.X + TextRenderer.MeasureText(graphics, error.Word, Font, Size.Empty, TextFormatFlags.NoPadding).Width, start.Y);
                    if (end.Y != start.Y)
                        continue;
                    int y = start.Y + Font.Height;
                    for (int x = start.X; x + 4 <= end.X; x += 4)
                    {
                        graphics.DrawLine(pen, x, y, x + 2, y - 2);
                        graphics.DrawLine(pen, x + 2, y - 2, x + 4, y);
                    }
                }
            }
        }
    }
}
