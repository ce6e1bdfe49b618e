// Stand-in for DevExpress.XtraSpellChecker.FormShowingEventArgs: raised before one of the checker's forms is shown.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraSpellChecker
{
    public delegate void FormShowingEventHandler(object sender, FormShowingEventArgs e);

    public class FormShowingEventArgs : EventArgs
    {
        public FormShowingEventArgs(Form form)
        {
            Form = form;
        }

        public Form Form { get; private set; }
        public bool Handled { get; set; }
    }
}
