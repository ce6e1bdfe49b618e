using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ScreenUtilities;

namespace Polenter.Cytenia.UI
{
    public static class UIHelper
    {
        /// <summary>
        ///   Corrects the form bounds to stay on the screen.
        /// </summary>
        /// <param name="form"> The form. </param>
        /// <param name="size"> The size. </param>
        /// <param name="location"> The location. </param>
        /// <returns> True if the bounds had to be corrected </returns>
        public static bool CorrectFormBounds(Form form, Size size, Point location)
        {
            //gets just the size and location as passed by parameters
            var rectangle = new Rectangle(location.X, location.Y, size.Width, size.Height);

            bool corrected = false;

            //the location and size are correct regarding the screen
            if (ScreenLocator.IsInsideAnyScreen(rectangle))
            {
                // Bounds that already fit on some screen are applied unchanged and reported as not
                // corrected.
                form.Bounds = rectangle;
                return corrected;
            }

            Rectangle region = ScreenLocator.GetCursorScreenWorkingArea();

            //move the window into the working area and cut it to fit
            rectangle.Location = region.Location;
            // Moving to the working area origin first lets Intersect trim only the size; for
            // example, an 800x600 working area cuts a 1000x500 form to 800x500.
            rectangle.Intersect(region);

            Point center = ScreenLocator.GetWorkingAreaCenter();
            // Centers the trimmed rectangle on the working area; with a center of (400,300) and an
            // 800x500 size, the location becomes (0,50).
            rectangle.Location = new Point(center.X - rectangle.Width / 2, center.Y - rectangle.Height / 2);

            // Any rectangle that is not inside a screen counts as corrected, even when only its
            // position changed.
            corrected = true;

            form.Bounds = rectangle;
            return corrected;
        }


        public static void ShowErrorMessageBox(string message)
        {
            XtraMessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowErrorMessageBox(Exception error)
        {
            XtraMessageBox.Show(error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #region For Delegation

        public static void InvokeInUIThread<T1, T2, T3>(Control sender, Action<T1, T2, T3> method, T1 p1, T2 p2, T3 p3)
        {
            // Marshals to the thread that owns the control and blocks until the call returns; on
            // the UI thread the delegate runs directly.
            if (sender.InvokeRequired)
            {
                sender.Invoke(method, p1, p2, p3);
            }
            else
            {
                method.Invoke(p1, p2, p3);
            }
        }

        public static void InvokeInUIThread<T1, T2>(Control sender, Action<T1, T2> method, T1 p1, T2 p2)
        {
            if (sender.InvokeRequired)
            {
                sender.Invoke(method, p1, p2);
            }
            else
            {
                method.Invoke(p1, p2);
            }
        }

        public static void InvokeInUIThread<T>(Control sender, Action<T> method, T p)
        {
            if (sender.InvokeRequired)
            {
                sender.Invoke(method, p);
            }
            else
            {
                method.Invoke(p);
            }
        }

        public static void InvokeInUIThread(Control sender, Action method)
        {
            if (sender.InvokeRequired)
            {
                sender.Invoke(method);
            }
            else
            {
                method.Invoke();
            }
        }

        #endregion
    }
}
