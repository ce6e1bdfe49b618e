using System;
using System.Diagnostics;

/// <summary>
/// The reminder a trial keeper starts when the trial is over: every tick disables the main window
/// again, as the keeper did before showing its notice.
/// </summary>
internal class ReminderScheduler
{
    internal static System.Threading.Timer jeo;

    internal void jep(object state)
    {
        try
        {
            Licensing6.CipherLicenseProvider.EnableWindow(Process.GetCurrentProcess().MainWindowHandle, false);
        }
        catch
        {
        }
    }
}
