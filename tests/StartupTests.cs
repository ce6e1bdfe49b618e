using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Starting;
using Polenter.Cytenia.Tools;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    /// <summary>
    /// The main window as the starter opens it. It runs in an application domain and on a thread of
    /// its own: the window registers itself in the program's global services and static events
    /// for the lifetime of the program, which would reach into the other tests. The window keeps its
    /// options in the user's options folder, as the program does. It stays open past the licence
    /// check that OnLoad queues (3 s); an activation prompt shown by it is cancelled, which closes
    /// the window as the program's code says.
    /// </summary>
    [Collection("MainWindow")]
    public class StartupTests
    {
        [Fact]
        public void MissingFileArgument_OpensMainWindowWithEmptyDocument_AndPlacementRoundTrips()
        {
            AppDomain domain = AppDomain.CreateDomain("startup", null, AppDomain.CurrentDomain.SetupInformation);
            var window = (MainWindowRun)domain.CreateInstanceAndUnwrap(typeof(MainWindowRun).Assembly.FullName, typeof(MainWindowRun).FullName);

            // A thread of its own runs the window, so no window state stays on the test's thread.
            string[] results = null;
            var thread = new System.Threading.Thread(() => results = window.OpenCloseAndReopen(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rtf")));
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            thread.Join();

            Assert.Equal(new[] { "True", string.Empty, "True", "{X=30,Y=20}", "{Width=500, Height=400}", "{X=30,Y=20,Width=500,Height=400}" }, results);
        }
    }

    /// <summary>
    /// The window's message loop runs alone, not beside the other tests' editors and workers.
    /// </summary>
    [CollectionDefinition("MainWindow", DisableParallelization = true)]
    public class MainWindowCollection
    {
    }

    public class MainWindowRun : MarshalByRefObject
    {
        /// <summary>
        /// Visible, document text, title set, stored location and size, bounds of the next window.
        /// </summary>
        public string[] OpenCloseAndReopen(string missingFile)
        {
            // The user's placement is put back afterwards.
            var before = new OptionsStorage(ClientSystemTools.GetApplicationDataFolder()).UI;
            try
            {
                var form = new CyteniaMainRibbonForm(new StartingArgument { OpenFile = missingFile });
                form.Show();
                Pump(form, 500);
                string visible = form.Visible.ToString();
                string text = form.RichEditControl.Document.Text.Trim();
                string titled = (!string.IsNullOrEmpty(form.Text)).ToString();

                // Closing writes the placement (SaveWindowPlacement) to the options folder.
                form.Location = new Point(30, 20);
                form.Size = new Size(500, 400);
                Pump(form, 4000);
                if (!form.IsDisposed)
                    form.Close();
                Application.DoEvents();
                var stored = new OptionsStorage(ClientSystemTools.GetApplicationDataFolder()).UI.MainForm;

                // The next window takes it back (RestoreWindowPlacement) and is shown there.
                var next = new CyteniaMainRibbonForm(new StartingArgument());
                next.Show();
                Pump(next, 500);
                string bounds = next.Bounds.ToString();
                Pump(next, 4000);
                if (!next.IsDisposed)
                    next.Close();
                return new[] { visible, text, titled, stored.Location.ToString(), stored.Size.ToString(), bounds };
            }
            finally
            {
                before.Save();
            }
        }

        /// <summary>
        /// Runs the message loop for the given time, or until the window is gone; a modal dialog
        /// that opens meanwhile (the activation prompt) is cancelled.
        /// </summary>
        private static void Pump(Form form, int milliseconds)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open != form && open.Modal)
                    {
                        open.DialogResult = DialogResult.Cancel;
                        break;
                    }
                }
            };
            timer.Start();
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds && !form.IsDisposed)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            timer.Dispose();
        }
    }
}
