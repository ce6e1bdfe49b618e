/*
 * Records a window's position, size and maximized state, as kept in UIOptions.MainForm.
 */
using System.Drawing;
using System.Windows.Forms;
using Polenter.Serialization;

namespace Polenter.Cytenia.Options.UI
{
    public class FormPlacement
    {
        public Point Location { get; set; }

        public Size Size { get; set; }

        public bool IsMaximized { get; set; }
    }
}
