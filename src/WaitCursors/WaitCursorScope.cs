/*
 * Shows the wait cursor while the object lives and restores the earlier cursors on Dispose, for
 * use in a using block around a long operation.
 */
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
        private readonly Cursor previousCursor;
        private readonly Cursor previousControlCursor;

        public WaitCursorScope()
        {
            if (myControl != null)  previousControlCursor = myControl.Cursor;
            previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Sets both the control's own Cursor and the global Cursor.Current, remembering each for
        /// Dispose.
        /// </summary>
        public WaitCursorScope(Control control)
        {
            myControl = control;
            previousControlCursor = myControl.Cursor;
            myControl.Cursor = Cursors.WaitCursor;
            previousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            // Null after the parameterless constructor, which leaves the control cursor alone.
            if (myControl != null)
            {
                myControl.Cursor = previousControlCursor;
            }
            Cursor.Current=previousCursor;
        }
    }
}
