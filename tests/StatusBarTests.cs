/*
 * Runs a form holding a CustomRichEditControl on its own thread, to check that PageInfoProvider,
 * driven by a UITimer, counts the words of every paragraph. A WinForms timer reads the count and
 * closes the form after 1.5 seconds. By then the UI clock must have ticked exactly once, and both
 * numbers are asserted after the thread ends.
 */
using System.Threading;
using System.Windows.Forms;
using Polenter.Cytenia.Core;
using Polenter.Cytenia.UI.Core;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    /// <summary>
    /// The status bar's counts, as the main window gets them: once the window is loaded, a
    /// page-info provider on its editor, refreshed by the program's UI clock.
    /// </summary>
    [Collection("MainWindow")]
    public class StatusBarTests
    {
        [Fact]
        public void WordsOfAllParagraphsAreCountedOnceASecond()
        {
            int ticks = 0;
            int words = 0;
            // The form gets its own thread with a message loop; Application.Run blocks until the
            // form closes, and Join waits for that.
            var thread = new Thread(() =>
            {
                using (var form = new Form())
                using (var editor = new CustomRichEditControl())
                {
                    form.Controls.Add(editor);
                    editor.Document.AppendRtfText(@"{\rtf1 one two three\par four five\par}");
                    UITimer clock = null;
                    // The clock and the provider are created in Load, so they start with the
                    // form's message loop already running.
                    form.Load += (sender, e) =>
                    {
                        clock = new UITimer();
                        var provider = new PageInfoProvider(editor, clock);
                        clock.SecondElapsed += (s, a) => ticks++;
                        // 1500 ms falls between the first and the second whole second, so exactly
                        // one SecondElapsed is expected.
                        var stop = new System.Windows.Forms.Timer { Interval = 1500 };
                        stop.Tick += (s, a) =>
                        {
                            // The timer is disposed first so that its handler cannot run again
                            // while the form closes.
                            stop.Dispose();
                            // Read on the UI thread before closing; the two paragraphs hold 3 and
                            // 2 words, so the count is 5.
                            words = provider.WordCount;
                            form.Close();
                        };
                        stop.Start();
                    };
                    Application.Run(form);
                    // clock is set in Load, which has run by the time Application.Run returns.
                    clock.Dispose();
                }
            });
            thread.Start();
            thread.Join();

            Assert.Equal(1, ticks);
            Assert.Equal(5, words);
        }
    }
}
