using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ScreenUtilities
{
    internal static class ScreenLocator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsInsideAnyScreen(Rectangle e)
        {
            // Only a screen that wholly contains the rectangle counts; a rectangle straddling two
            // displays, or lying across a gap between them, gives false.
            foreach (Screen screen in (Screen[])GetAllScreens()) {
				Rectangle bounds = GetScreenBounds(screen);
				if (bounds.Contains(e))
				{
					return true;
				}
            }
			// Also reached when no screens are returned, so an empty list means "not visible".
			return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Rectangle GetCursorScreenWorkingArea()
        {
            var point = GetCursorPosition();
            // Screen.FromPoint returns the nearest display when the pointer is off every screen,
            // so a working area is always obtained.
            var screen = GetScreenFromPoint(point);
            return GetScreenWorkingArea(screen);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point GetWorkingAreaCenter()
        {
            var r = GetCurrentWorkingArea();
            // Integer halves round down, so a 1365-pixel-wide area starting at 0 gives a centre x
            // of 682.
            return new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAllScreens() {
            return Screen.AllScreens;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Rectangle GetScreenBounds(object e) {
            return ((System.Windows.Forms.Screen)e).Bounds;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Point GetCursorPosition() {
            return System.Windows.Forms.Cursor.Position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetScreenFromPoint(System.Drawing.Point e) {
            return Screen.FromPoint(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Drawing.Rectangle GetScreenWorkingArea(object e) {
            return ((System.Windows.Forms.Screen)e).WorkingArea;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle GetCurrentWorkingArea() {
            return GetCursorScreenWorkingArea();
        }
    }
}
