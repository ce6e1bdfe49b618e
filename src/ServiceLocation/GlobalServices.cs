/*
 * Keeps one shared instance of each service in static fields and hands it out through get methods.
 * The database, skin and mail merge controllers, options storage, temp settings and UI timer are
 * built on first request and then reused. The main form, spell checker and file watcher are only
 * stored by their Set calls, so their getters return null until then. A license check in the
 * static constructor runs before any member is used. The UI timer can be disposed and recreated,
 * and a static Refreshed event notifies listeners with a null sender.
 */
using System;
using System.ComponentModel;
using FileWatching;
using Licensing6;
using MailMergeSupport;
using Persistence;
using Polenter.Cytenia;
using Polenter.Cytenia.Core;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.RichEdit.SpellChecking;
using Polenter.Cytenia.Skins;
using Polenter.Cytenia.Tools;

namespace ServiceLocation
{
    /// <summary>
    /// Dodatkowe właściwości i metody wspierające okno główne
    /// </summary>
    [LicenseProvider(typeof(CipherLicenseProvider))]
    internal static class GlobalServices
    {
        /// <summary>
        /// Each field holds at most one instance; once a lazily built one exists, every later call
        /// returns that same object.
        /// </summary>
        private static OptionsStorage optionsStorage;
        private static DocumentDatabase documentDatabase;
        private static SkinController skinController;
        private static MailMergeController mailMergeController;
        private static TempOptions tempOptions;
        private static ITimer uiTimer;
        private static CyteniaMainRibbonForm main;
        private static SpellCheckerController spellCheckerController;
        private static LicensedFileWatcher fileWatcher;

        public static DocumentDatabase GetDocumentDatabase()
        {
            if (documentDatabase == null)
            {
                documentDatabase = new DocumentDatabase();
            }

            return documentDatabase;
        }

        public static SkinController GetSkinController()
        {
            if (skinController == null)
            {
                skinController = new SkinController();
            }

            return skinController;
        }

        public static MailMergeController GetMailMergeController()
        {
            if (mailMergeController == null)
            {
                mailMergeController = new MailMergeController();
            }

            return mailMergeController;
        }

        /// <summary>
        /// Returns null until SetMainRibbon is called; each later call to SetMainRibbon replaces
        /// the stored form.
        /// </summary>
        public static CyteniaMainRibbonForm GetMainRibbon()
        {
            return main;
        }

        public static void SetMainRibbon(CyteniaMainRibbonForm value)
        {
            main = value;
        }

        public static SpellCheckerController GetSpellChecker()
        {
            return spellCheckerController;
        }

        public static void SetSpellChecker(SpellCheckerController value)
        {
            spellCheckerController = value;
        }

        public static LicensedFileWatcher GetFileWatcher()
        {
            return fileWatcher;
        }

        public static void SetFileWatcher(LicensedFileWatcher value)
        {
            fileWatcher = value;
        }

        /// <summary>
        /// Bieżąca data i czas 
        /// </summary>
        public static DateTime GetLocalTimeToSecond()
        {
            DateTime now = DateTime.Now;
            // Rebuilding from components drops the sub-second part, e.g. 14:03:27.845 becomes
            // 14:03:27.000; the result's Kind is Unspecified, not Local.
            return new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
        }

        public static DateTime GetUtcTimeToSecond()
        {
            DateTime utcNow = DateTime.UtcNow;
            // The same truncation applies here, and Kind is also Unspecified, so the value itself
            // does not mark it as UTC.
            return new DateTime(utcNow.Year, utcNow.Month, utcNow.Day, utcNow.Hour, utcNow.Minute, utcNow.Second);
        }

        public static ITimer GetUiClock()
        {
            if (uiTimer == null)
            {
                uiTimer = new UITimer();
            }

            return uiTimer;
        }

        public static OptionsStorage GetOptionsStorage()
        {
            if (optionsStorage == null)
            {
                // The application data folder is read only once, on the first call, and the
                // storage stays bound to that path.
                optionsStorage = new OptionsStorage(ClientSystemTools.GetApplicationDataFolder());
            }

            return optionsStorage;
        }

        public static TempOptions GetTempSettings()
        {
            if (tempOptions == null)
            {
                tempOptions = new TempOptions();
            }

            return tempOptions;
        }

        public static bool IsMailMergeRunning()
        {
            // If no mail merge controller exists yet, this call creates one.
            return GetMailMergeController().HasWorker;
        }

        static GlobalServices()
        {
            // This runs once, before the first access to any member; if Validate throws, the type
            // fails to initialize and every later access to it also throws.
            LicenseManager.Validate(typeof(GlobalServices));
        }

        public static void ReleaseUiClock()
        {
            // The field is cleared, so a later GetUiClock creates a new timer.
            if (uiTimer != null)
            {
                uiTimer.Dispose();
                uiTimer = null;
            }
        }

        public static event EventHandler Refreshed;

        public static void RaiseRefreshed(EventArgs e)
        {
            // Copying the delegate first means a handler that unsubscribes after the null check
            // cannot cause a call through null; handlers receive a null sender because the class
            // is static.
            EventHandler temp = Refreshed;
            if (temp != null)
            {
                temp(null, e);
            }
        }
    }
}
