/*
 * Starts the application: logs the start, sets up Windows Forms rendering, loads the options from
 * the application data folder, applies their cultures to the main thread, shows the splash screen
 * and hands the first command-line argument to ApplicationStarter. Errors from the starter are
 * logged and shown in a message box, so Main still goes on to log the end.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraSplashScreen;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Options.Document;
using Polenter.Cytenia.Options.UI;
using Polenter.Cytenia.Properties;
using Polenter.Cytenia.Starting;
using Polenter.Cytenia.Tools;
using Polenter.Cytenia.UI;


namespace Polenter.Cytenia
{
	internal static class CyteniaProgram
	{
        internal static OptionsStorage Options;
		[STAThread]
		private static void Main(string[] args)
		{
		    Log.Default.WriteInfo("Program started: " + DateTime.Now);

            // Both calls must come before any window is created, because
            // SetCompatibleTextRenderingDefault throws once one exists; that is why they precede
            // the splash screen.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

		    StartingArgument argument;
		    
            Options = new OptionsStorage(ClientSystemTools.GetApplicationDataFolder());
		    
            // Done before the splash screen and the starter create any form, so their resource
            // strings and formatting already use the chosen cultures.
            setCulture(Options.UI, Options.Document);

		    SplashScreenManager.ShowForm(typeof(CyteniaSplashScreen));
		    argument = parseArguments(args);
            startApplication(argument);

            Log.Default.WriteInfo("Program ended: " + DateTime.Now);
        }


	    private static void startApplication(StartingArgument argument)
	    {
            Log.Default.WriteCallingMethod("=>", TraceEventType.Information);
	        try
	        {
	            var starter = new ApplicationStarter();
	            starter.Execute(argument);
	        }
	        catch (Exception ex)
	        {
                Log.Default.WriteError(ex);
	            UIHelper.ShowErrorMessageBox(ex);
	        }
	        finally
	        {
                Log.Default.WriteCallingMethod("<=", TraceEventType.Information);
	        }
	    }

        private static StartingArgument parseArguments(string[] args)
        {
            Log.Default.WriteCallingMethod("=>", TraceEventType.Information);

            var result = new StartingArgument();

            // Only the first argument is used, as the file to open; further arguments are ignored,
            // and with none OpenFile keeps its default.
            if (args.Length == 0)
            {
                Log.Default.WriteInfo("No start arguments.");
            }
            else
            {
                Log.Default.WriteInfo(string.Format("Starting argument: \"{0}\"", args[0]));
                result.OpenFile = args[0];
            }

            Log.Default.WriteCallingMethod("<=", TraceEventType.Information);

            return result;
        }

	    private static void setCulture(UIOptions uiOptions, DocumentOptions documentOptions)
	    {
	        Log.Default.WriteCallingMethod("=>", TraceEventType.Information);
            // The UI culture selects resource strings and the other one formats numbers and dates;
            // each falls back to the culture the thread already has.
            Thread.CurrentThread.CurrentUICulture = ParseCulture(uiOptions.Culture, CultureInfo.CurrentUICulture);
            Thread.CurrentThread.CurrentCulture = ParseCulture(documentOptions.Culture, CultureInfo.CurrentCulture);
            Log.Default.WriteCallingMethod("<=", TraceEventType.Information);
	    }

        private static CultureInfo ParseCulture(string culture, CultureInfo defaultCulture)
        {
            try
            {
                Log.Default.WriteInfo(string.Format("Parsing culture: {0}", culture));
                // A name the framework does not recognise makes the constructor throw; the error
                // is logged and the default is returned instead of ending the start.
                return new CultureInfo(culture);
            }
            catch (Exception ex)
            {
                Log.Default.WriteError(ex);
                return defaultCulture;
            }
	    }
	}
}
