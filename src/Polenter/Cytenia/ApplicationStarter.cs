/*
 * Starts the desktop application from a StartingArgument whose OpenFile decides the start path.
 * Skins are set up first. An existing dictionary file is imported into the spell-checker's
 * dictionary folder, and startup ends without opening the main window. A template file that
 * defines variables first asks how to open it, and cancelling that dialog also ends startup. Any
 * other case, including no file at all, runs the main ribbon form with the same argument.
 */
using System;
using System.Text;

using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using DevExpress.Skins;
using HelperUtilities;
using ServiceLocation;
using Polenter.Cytenia.Core;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Skins;
using Polenter.Cytenia.Starting;
using Polenter.Cytenia.Tools;
using Polenter.Cytenia.UI.FileMenu.OpeningDocument;

namespace Polenter.Cytenia
{
    public class ApplicationStarter : IApplicationStarter
    {
        public void Execute(StartingArgument argument)
        {
            Log.Default.WriteCallingMethod("StARTING ApplicationSTArter...", System.Diagnostics.TraceEventType.Information);
            // Skinning is enabled and the bonus skins are registered before the stored skin is
            // loaded and before any form or dialog is created.
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.UserSkins.BonusSkins.Register();       
            LoadSkin();

            // The dictionary check runs before the template check, so a dictionary file never
            // reaches the main form.
            if (TryImportDictionary(argument))
            {
                Log.Default.WriteInfo("Dictionary imported, closing ApplicationSTArter...");
                return;
            }

            if (!TryOpenFile(argument))
            {
                Log.Default.WriteInfo("Opening file cancelled, closing ApplicationSTArter...");
                return;
            }

            // Application.Run blocks until the main form closes, so the stop entry below is logged
            // only at shutdown.
            Application.Run(new CyteniaMainRibbonForm(argument));
            Log.Default.WriteCallingMethod("STOPED ApplicationSTArter...", System.Diagnostics.TraceEventType.Information);            
        }

        private void LoadSkin()
        {
            SkinController skinController = GlobalServices.GetSkinController();
            skinController.Load();
        }        

        /// <summary>
        /// Returns false only when the template dialog is not confirmed. A missing file, another
        /// extension, a failed load or a template without variables all return true, and the file
        /// is opened normally.
        /// </summary>
        private static bool TryOpenFile(StartingArgument argument)
        {
            string fileName = argument.OpenFile;

            if (!AppHelpers.IsExistingFile(fileName))
                return true;

            if (!fileName.EndsWith(AppSystemData.TemplateFileExtensionNoDot, StringComparison.CurrentCultureIgnoreCase))
                return true;

            // The document server is used only to check for variable definitions, and the using
            // declaration disposes it when the method returns.
            using var source = new CustomRichEditDocumentServer();
            if (!source.TryLoadDocument(fileName))
                return true;

            if (source.CyteniaDocument.VariableDefinitions.Count == 0)
                return true;

            var form = new OpenTemplateXtraForm(fileName);
            try
            {
                if (form.ShowDialog() != DialogResult.OK)
                    return false;
                else
                    argument.OpenMode = form.OpenMode;
            }
            finally
            {
                form.Dispose();
            }               

            return true;
        }

        /// <summary>
        /// Returns true whenever OpenFile is an existing file with the dictionary extension, even
        /// if the import throws, so startup ends in both cases.
        /// </summary>
        private static bool TryImportDictionary(StartingArgument argument)
        {
            string dictionaryFile = argument.OpenFile;

            if (!AppHelpers.IsExistingFile(dictionaryFile))
                return false;

            if (!dictionaryFile.EndsWith(AppSystemData.DictonaryFileExtensionWithDot, StringComparison.CurrentCultureIgnoreCase))
                return false;

            try
            {
                var optionsStorage = new OptionsStorage(ClientSystemTools.GetApplicationDataFolder());

                var controller = new Polenter.Cytenia.RichEdit.SpellChecking.SpellCheckerController(optionsStorage.System.DictionaryDirectory);
                Polenter.Cytenia.RichEdit.SpellChecking.DictionaryInfo info = controller.ImportDictionary(dictionaryFile);

                SplashScreenManager.CloseForm();

                StringBuilder builder = new StringBuilder();
                builder.AppendLine(Sentences.DictionaryWasImportedSuccessfully);
                builder.AppendLine(string.Format("{0}: {1}", Captions.Dictionary, info.Name));

                MessageBox.Show(builder.ToString(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // The splash screen is closed on the failure path as well, before the exception
                // message is shown.
                SplashScreenManager.CloseForm();
                MessageBox.Show(ex.Message);
            }

            return true;
        }       
    }
}
