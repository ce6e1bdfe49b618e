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
    /// The main window as the starter opens it. The window keeps its options in the user's options
    /// folder, as the program does. Each window stays open past the licence check that OnLoad
    /// queues (3 s); an activation prompt shown by it is cancelled, which closes the window as the
    /// program's code says.
    /// </summary>
    public class StartupTests
    {
        [Fact]
        public void MissingFileArgument_OpensMainWindowWithEmptyDocument_AndPlacementRoundTrips()
        {
            string missingFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rtf");
            // The user's placement is put back afterwards.
            var before = new OptionsStorage(ClientSystemTools.GetApplicationDataFolder()).UI;
            try
            {
                OpenCloseAndReopen(missingFile);
            }
            finally
            {
                before.Save();
            }
        }

        private static void OpenCloseAndReopen(string missingFile)
        {
            var form = new CyteniaMainRibbonForm(new StartingArgument { OpenFile = missingFile });
            form.Show();
            Pump(form, 500);

            Assert.True(form.Visible);
            Assert.Equal(string.Empty, form.RichEditControl.Document.Text.Trim());
            Assert.False(string.IsNullOrEmpty(form.Text));

            // Closing writes the placement (SaveWindowPlacement) to the options folder.
            form.Location = new Point(30, 20);
            form.Size = new Size(500, 400);
            Pump(form, 4000);
            if (!form.IsDisposed)
                form.Close();
            Application.DoEvents();

            var stored = new OptionsStorage(ClientSystemTools.GetApplicationDataFolder()).UI.MainForm;
            Assert.Equal(new Point(30, 20), stored.Location);
            Assert.Equal(new Size(500, 400), stored.Size);

            // The next window takes it back (RestoreWindowPlacement).
            var next = new CyteniaMainRibbonForm(new StartingArgument());
            try
            {
                Assert.Equal(new Rectangle(30, 20, 500, 400), next.Bounds);
            }
            finally
            {
                next.Dispose();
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
