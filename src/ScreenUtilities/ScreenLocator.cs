/*
 * Finds the working area, and its center, of the monitor under the mouse cursor, and tests whether
 * a rectangle fits wholly inside one monitor.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ScreenUtilities
{
    internal static class ScreenLocator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInsideAnyScreen(Rectangle rectangle)
        {
            foreach (Screen screen in Screen.AllScreens) {
				Rectangle bounds = screen.Bounds;
				// Each screen is checked on its own, so a rectangle spanning two adjacent monitors
				// returns false.
				if (bounds.Contains(rectangle))
				{
					return true;
				}
            }
			return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Rectangle GetCursorScreenWorkingArea()
        {
            var point = Cursor.Position;
            var screen = Screen.FromPoint(point);
            return screen.WorkingArea;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point GetWorkingAreaCenter()
        {
            var r = GetCursorScreenWorkingArea();
            // Integer division rounds down: Left 0 and Width 1919 give X 959.
            return new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
        }
    }
}
