// Stand-in for DevExpress.XtraSplashScreen: a borderless start-up form shown without blocking the caller.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }

        /// <summary>Receives a command sent to the splash screen.</summary>
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    public static class SplashScreenManager
    {
        private static Form form;

        /// <summary>Creates a form of <paramref name="type"/> and shows it non-modally on the calling thread.</summary>
        public static void ShowForm(Type type)
        {
            CloseForm();
            form = (Form)Activator.CreateInstance(type);
            form.Show();
            form.Refresh();
            Application.DoEvents();
        }

        /// <summary>Closes the shown splash form; does nothing when none is shown.</summary>
        public static void CloseForm()
        {
            var shown = form;
            form = null;
            if (shown == null || shown.IsDisposed) return;
            if (shown.InvokeRequired) shown.Invoke(new Action(shown.Close));
            else shown.Close();
        }
    }
}
