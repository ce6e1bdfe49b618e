/*
 * Static helpers for a desktop app: opening files and folders through the shell, null-tolerant
 * wrappers around path and file checks, and launching mail or web addresses while swallowing
 * launch errors. They also build the version string and update request sent to the update service,
 * and load an encrypted reseller record to pick the shop address for purchases. The class-wide
 * license check runs in the static constructor before any helper executes, and several helpers
 * read the shared license instance and the stored options. Version text from GetVersionString
 * feeds both CreateProductRequest and HasTokenChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using Encryption;
using Licensing3;
using Licensing6;
using Polenter.Cytenia;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Tools;
using Polenter.Cytenia.Updating;
using ServiceLocation;

namespace HelperUtilities
{
    /// <summary>
    /// The provider named here is the one LicenseManager.Validate consults when the static
    /// constructor runs.
    /// </summary>
    [LicenseProvider(typeof(CipherLicenseProvider))]
    static class AppHelpers
    {
        #region MISC

        /// <summary>
        /// Runs once, before the first helper call; if Validate throws, the type initializer fails
        /// and every later call to any helper in this class fails as well.
        /// </summary>
        static AppHelpers()
        {
            LicenseManager.Validate(typeof(AppHelpers));
        }

        static public void OpenDocumentFile(string filePath)
        {
            // Passing the path to explorer.exe opens it with its associated program; a missing or
            // empty path is silently ignored.
            if (!String.IsNullOrEmpty(filePath) && File.Exists(filePath))
                Process.Start("explorer.exe", filePath);
        }

        static public void OpenDirectory(string directoryPath)
        {
            if (!String.IsNullOrEmpty(directoryPath) && Directory.Exists(directoryPath))
                Process.Start("explorer.exe", directoryPath);
        }

        static public CultureInfo[] GetSortedCultures()
        {
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
            List<CultureInfo> list = new List<CultureInfo>(cultures);
            // Orders by the localized display name, case-insensitively under the current culture,
            // so a list box shows cultures alphabetically as the user reads them.
            list.Sort((CultureInfo x, CultureInfo y) => { return StringComparer.CurrentCultureIgnoreCase.Compare(x.DisplayName, y.DisplayName); });
            cultures = list.ToArray();
            return cultures;
        }

        static public string GetFileNameSafe(string path)
        {
            // Empty or null input is returned unchanged instead of going to Path.GetFileName.
            if (String.IsNullOrEmpty(path))
                return path;
            return Path.GetFileName(path);
        }

        static public bool IsExistingFile(string path)
        {
            if (String.IsNullOrEmpty(path))
                return false;
            return File.Exists(path);
        }

        static public string ChangeFileExtension(string path, string extension)
        {
            if (String.IsNullOrEmpty(path))
                return path;
            return Path.ChangeExtension(path, extension);
        }

        static public bool IsExistingDirectory(string directoryPath)
        {
            if (String.IsNullOrEmpty(directoryPath))
                return false;
            return Directory.Exists(directoryPath);
        }

        /// <summary>
        /// Same result as DeleteFileIfExists: false for an empty path or an absent file, otherwise
        /// deletes and returns true.
        /// </summary>
        static public bool TryDeleteFile(string path)
        {
            return DeleteFileIfExists(path);
        }

        static public bool ToBooleanValue(DefaultBoolean value)
        {
            // Only False maps to false, so both True and Default become true.
            if (value == DefaultBoolean.False)
                return false;
            return true;
        }

        static public DefaultBoolean ToDefaultBoolean(bool value)
        {
            if (value == false)
                return DefaultBoolean.False;
            return DefaultBoolean.True;
        }

        static public bool DeleteFileIfExists(string path)
        {
            if (String.IsNullOrEmpty(path))
                return false;
            if (!File.Exists(path))
                return false;
            File.Delete(path);
            return true;
        }

        static public void FormatAndLaunch(string address, string subject, string body)
        {
            // Subject and body are inserted as given, without URL encoding, into the mailto query
            // string.
            string command = String.Format("mailto:{0}?subject={1}&body={2}", address, subject, body);
            StartProcessQuietly(command);
        }

        static public string GetLanguageSuffix()
        {
            string languageName = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            // Any UI language other than German, such as "fr", falls back to "en".
            int compare = StringComparer.CurrentCultureIgnoreCase.Compare(languageName, "de");
            if (compare == 0)
                return "de";
            return "en";
        }

        static public void ComposeSupportMail()
        {
            string address = "support@texteditor.example";
            string subject = String.Format(Captions.QuestionAbout0, Application.ProductName);
            string information = LicenseBase.GetInstance().GetProductInformationText();
            // Line breaks are turned into spaces so the product information stays on a single line
            // inside the mailto body value.
            string body = information.Replace(Environment.NewLine, " ");
            FormatAndLaunch(address, subject, body);
        }

        static public void StartProcessQuietly(string fileName)
        {
            // Any exception from Process.Start is discarded, so a missing handler or bad target
            // does nothing visible.
            try
            {
                Process.Start(fileName);
            }
            catch (Exception)
            {
            }
        }

        static public void StartProcessWithArgumentsQuietly(string fileName, string arguments)
        {
            try
            {
                Process.Start(fileName, arguments);
            }
            catch (Exception)
            {
            }
        }

        static public string GetVersionString(bool fullVersion)
        {
            Version version = Assembly.GetEntryAssembly().GetName().Version;
            if (fullVersion)
                return version.ToString();

            int revision = LicenseBase.GetInstance().IsActivated() ? 4 : 2;
            version = new Version(version.Major, version.Minor, version.Build, revision);
            return version.ToString();
        }

        static public string GetVersion()
        {
            return GetVersionString(false);
        }

        static public ProductRequest CreateProductRequest()
        {
            ProductRequest request = new ProductRequest();
            // The token is stable per installation because GetUpdateToken persists it on first
            // use.
            request.Token = GetUpdateToken();
            request.Culture = CultureInfo.CurrentCulture.Name;
            request.OperatingSystem = Environment.OSVersion.Version.ToString();
            request.Title = "Cytenia";
            request.Version = GetVersion();
            return request;
        }

        static string GetUpdateToken()
        {
            OptionsStorage storage = GlobalServices.GetOptionsStorage();
            // Lazily creates a GUID the first time and saves it at once, so later requests reuse
            // the same value.
            if (String.IsNullOrEmpty(storage.System.UpdateToken))
            {
                storage.System.UpdateToken = Guid.NewGuid().ToString();
                storage.System.Save();
            }
            return storage.System.UpdateToken;
        }

        static public bool HasTokenChanged(string token)
        {
            if (String.IsNullOrEmpty(token))
                return false;
            string version = GetVersionString(true);
            return token != version;
        }

        static public Reseller LoadReseller()
        {
            // The reseller record lives beside the product in the product directory; without that
            // file the caller gets null.
            string filePath = Path.Combine(ClientSystemTools.GetProductDirectory(), "Sup18.sh");
            if (!IsExistingFile(filePath))
                return null;

            try
            {
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (MemoryStream decryptedStream = new MemoryStream())
                {
                    // The file is decrypted fully into memory, then rewound so Reseller.Load reads
                    // from the start.
                    RijndaelCipher.DecryptStream(stream, decryptedStream, "PASSWORD_PLACEHOLDER", "SALT_PLACEHOLDER");
                    decryptedStream.Seek(0L, SeekOrigin.Begin);
                    return Reseller.Load(decryptedStream);
                }
            }
            catch (Exception ex)
            {
                // Read, decrypt and parse errors are logged and reported as null, the same as a
                // missing file.
                Log.Default.WriteError(ex);
                return null;
            }
        }

        static public void EnsureResellerDefaults()
        {
            Reseller reseller = LoadReseller();
            // Without a loadable reseller file a built-in default reseller supplies the shop
            // address.
            if (reseller == null)
            {
                reseller = new Reseller();
                reseller.Name = "SampleReseller";
                reseller.ShopUrl = "https://secure.shareit.com/shareit/checkout.html?PRODUCT[000000000]=1&cartcoupon=1&DELIVERY[000000000]=EML&backlink=http%3A%2F%2Fwww.product-home.example";
            }
            StartProcessQuietly(reseller.ShopUrl);
        }

        static public Tuple<string, string> SplitPath(string path)
        {
            // Item1 is the directory and Item2 the file name; empty input yields two empty strings
            // rather than nulls.
            if (String.IsNullOrEmpty(path))
                return new Tuple<string, string>(String.Empty, String.Empty);
            string fileName = Path.GetFileName(path);
            string directoryName = Path.GetDirectoryName(path);
            return new Tuple<string, string>(directoryName, fileName);
        }

        static public void CreateEmptyFile(string filePath)
        {
            if (filePath == null)
                throw new ArgumentNullException("filePath");

            // Writing an empty string creates the file or truncates an existing one to zero
            // length.
            File.WriteAllText(filePath, String.Empty);
        }

        static public void EnsureDirectory(string directoryPath)
        {
            // CreateDirectory also creates any missing parent folders along the path.
            if (!Directory.Exists(directoryPath))
                Directory.CreateDirectory(directoryPath);
        }

        #endregion
    }
}
