using System;
using System.Windows.Forms;


namespace WaitCursors
{
	/// <summary>
	/// Pentru operatii lungi, schimba cursorul.
	/// </summary>
    internal class WaitCursorScope : IDisposable
    {
        private readonly Control myControl;
        private readonly Cursor myCursor;
        private readonly Cursor myBrowsingCursor;

        public WaitCursorScope()
        {
            if (myControl != null)  myBrowsingCursor = myControl.Cursor;
            // The previous cursor is kept so Dispose can restore it when the long operation ends.
            myCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public WaitCursorScope(Control control)
        {
            myControl = control;
            myBrowsingCursor = myControl.Cursor;
            myControl.Cursor = Cursors.WaitCursor;
            myCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            if (myControl != null)
            {
                myControl.Cursor = myBrowsingCursor;
            }
            Cursor.Current=myCursor;
        }
    }
}
