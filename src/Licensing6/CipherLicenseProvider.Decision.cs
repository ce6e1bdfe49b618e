using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using App.Cryptography;
using Licensing4;
using Microsoft.Win32;

namespace Licensing6
{
    /// <summary>
    /// The provider's decision: a key counts only when its package verifies with the key check
    /// (LicenseConfig.TryReadPackage: PkcsRsaProvider over the public key the code loads);
    /// without one the trial runs, kept by Counter (date), Pipeline (days) and CountTrialCheck
    /// (uses), which restrict the licence state when the trial is over.
    /// </summary>
    internal partial class CipherLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// One provider run at a time; the trial keepers take the same lock for each check.
        /// </summary>
        internal static readonly object SyncRoot = new object();

        /// <summary>
        /// The key package that verified last.
        /// </summary>
        internal static byte[] KeyData;

        /// <summary>
        /// The registry key part and the state file name of the trial state. Their values come from
        /// the hidden strings, like every name of the engine, so they are empty here.
        /// </summary>
        internal static string ifw = string.Empty;
        internal static string ifv = string.Empty;

        /// <summary>
        /// Key and IV of the stored trial state (LicenseData.Save/TryLoad). Like the key of
        /// DecryptText they are supplied at build time; the placeholders are zero.
        /// </summary>
        private static readonly byte[] StateIV = new byte[16];

        /// <summary>
        /// How often the date and day keepers check again while the program runs.
        /// </summary>
        private const int CheckPeriod = 60000;

        [ThreadStatic]
        private static bool isLicensing;

        static CipherLicenseProvider()
        {
            KeyBlob = new byte[32];
        }

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // A licence asked for while this thread is already deciding (a licensed type loaded by
            // the decision itself) is granted, as the other build of the engine does.
            if (isLicensing)
            {
                return new ProviderLicense(this, "");
            }
            isLicensing = true;
            try
            {
                lock (SyncRoot)
                {
                    return ProcessLicense(context, type, instance, allowExceptions, false, false, false, "", "", null, false, false, false);
                }
            }
            finally
            {
                isLicensing = false;
            }
        }

        /// <summary>
        /// activate: store a key that verifies (LicenseGuard.ActivateKey/ActivateKeyData, the key
        /// as text in key or as bytes in data); machineId: put the machine id into
        /// LicenseNotifier.PendingMessage (options: the id FormatFlags built); keyText: check the
        /// key text in options (LicenseNotifier.ActivateLicense); validateOnly: only say whether
        /// data verifies (LicenseHasher.ValidateKey); hashOnly: put the hash of data into
        /// LicenseHasher.HashBytes. A key that does not verify changes nothing and gives null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal License ProcessLicense(LicenseContext context, Type type, object instance, bool allowExceptions, bool activate, bool machineId, bool keyText, string options, string key, byte[] data, bool reserved, bool validateOnly, bool hashOnly)
        {
            if (hashOnly)
            {
                Hashing.LicenseHasher.HashBytes = data == null ? new byte[0] : (byte[])PkcsRsaProvider.ComputeHashBytes(new MD5CryptoServiceProvider(), data);
                return null;
            }
            if (machineId)
            {
                Notifications.LicenseNotifier.PendingMessage = options.Length > 0 ? options : FormatFlags(true, true, true, true, true, true);
                return null;
            }

            byte[] package = data;
            if (keyText)
            {
                package = ParseKey(options);
            }
            else if (package == null && key.Length > 0)
            {
                package = ParseKey(key);
            }
            if (package != null || activate || validateOnly)
            {
                bool valid = package != null && IsPackageValid(package);
                if (!valid)
                {
                    return null;
                }
                if (validateOnly)
                {
                    return new ProviderLicense(instance, Convert.ToBase64String(package));
                }
                if (!LicenseGuard.IsInitialized)
                {
                    LicenseGuard.GetInstance();
                }
                GrantKey(package);
                if (activate)
                {
                    LicenseGuard.PersistLicense(package);
                }
                return new ProviderLicense(instance, Convert.ToBase64String(package));
            }

            if (!LicenseGuard.IsInitialized)
            {
                LicenseGuard.IsInitialized = true;
                StartLicensing(context, type);
            }
            be.FeatureSwitch features = LicenseGuard.GetInstance();
            if (features.jsq() == o.FeatureFlag.ExpirationDate)
            {
                return new ProviderLicense(instance, Convert.ToBase64String(KeyData));
            }
            if (features.IsRefused())
            {
                if (allowExceptions)
                {
                    throw new LicenseException(type, instance);
                }
                return null;
            }
            // In the trial, or restricted in Basic mode: the program runs on.
            return new ProviderLicense(instance, "");
        }

        /// <summary>
        /// First decision of the run: a saved key that verifies, or else the trial from its stored
        /// state, its keepers checked once now and the date and day keepers again every minute.
        /// </summary>
        private static void StartLicensing(LicenseContext context, Type type)
        {
            be.FeatureSwitch features = LicenseGuard.GetInstance();
            LicenseConfig config = new LicenseConfig();
            features.jvf(config.GraceDays);

            byte[] saved = LoadSavedKey(context);
            if (saved != null && IsPackageValid(saved))
            {
                GrantKey(saved);
                return;
            }

            LicenseData state = LoadTrialState(type) ?? new LicenseData();
            features.jtl(state.Trials);
            features.jub(state.Level);

            Counter counter = new Counter(config, state, type, KeyBlob, StateIV);
            Pipeline pipeline = new Pipeline(config, state, type, KeyBlob, StateIV);
            CountTrialCheck uses = new CountTrialCheck(config, state, type, KeyBlob, StateIV);
            counter.RequiredChecks = 1;
            pipeline.RequiredChecks = 1;
            counter.CheckTimer = new System.Threading.Timer(counter.CheckTrial, null, Timeout.Infinite, Timeout.Infinite);
            pipeline.CheckTimer = new System.Threading.Timer(pipeline.CheckTrial, null, Timeout.Infinite, Timeout.Infinite);
            uses.CheckTimer = new System.Threading.Timer(uses.CheckTrial, null, Timeout.Infinite, Timeout.Infinite);
            Counter.Instance = counter;
            Pipeline.Instance = pipeline;
            CountTrialCheck.Instance = uses;
            features.jvd(true);

            // This start counts as one use; the day and date checks follow the stored state now. A
            // keeper that fails after restricting leaves the state restricted.
            foreach (TimerCallback check in new TimerCallback[] { uses.CheckTrial, pipeline.CheckTrial, counter.CheckTrial })
            {
                try
                {
                    check(null);
                }
                catch (ArgumentException)
                {
                }
            }
            StartChecks(pipeline.CheckTimer);
            StartChecks(counter.CheckTimer);
        }

        private static void StartChecks(System.Threading.Timer timer)
        {
            try
            {
                timer.Change(CheckPeriod, CheckPeriod);
            }
            catch (ObjectDisposedException)
            {
                // The first check restricted and stopped this keeper.
            }
        }

        /// <summary>
        /// The key check: the package's signature over its payload, verified with the public key
        /// the code loads.
        /// </summary>
        private static bool IsPackageValid(byte[] package)
        {
            return ValidateKeyBytes(new LicenseConfig(), package);
        }

        private static void GrantKey(byte[] package)
        {
            be.FeatureSwitch features = LicenseGuard.GetInstance();
            KeyData = package;
            features.jvb(true);
            features.jsr(o.FeatureFlag.ExpirationDate);
            if (Counter.Instance != null)
            {
                RunCounter(Counter.Instance);
            }
            if (Pipeline.Instance != null)
            {
                RunPipeline(Pipeline.Instance);
            }
            if (CountTrialCheck.Instance != null)
            {
                RunReportWriter(CountTrialCheck.Instance);
            }
            RunScheduler(new Scheduler());
            features.jvd(false);
        }

        /// <summary>
        /// The key saved by LicenseGuard.PersistLicense: in the licence context, else in the
        /// user's key file, else in the common one.
        /// </summary>
        private static byte[] LoadSavedKey(LicenseContext context)
        {
            try
            {
                if (context != null)
                {
                    string saved = (string)GetSavedLicenseKeyForAssembly(context, typeof(CipherLicenseProvider), null);
                    if (!string.IsNullOrEmpty(saved))
                    {
                        return ParseKey(saved);
                    }
                }
            }
            catch
            {
            }
            string fileName = GetKeyFileName(ResourceDecryptor.GetString(8888));
            foreach (string path in new string[] { GetUserKeyPath(fileName), GetCommonKeyPath(fileName) })
            {
                try
                {
                    if (FileExists(path))
                    {
                        return ReadAllBytes(path);
                    }
                }
                catch
                {
                }
            }
            return null;
        }

        /// <summary>
        /// The trial state where the keepers store it: the registry value of each keeper, the file
        /// beside the program, the common application data file; the first copy that loads.
        /// </summary>
        private static LicenseData LoadTrialState(Type type)
        {
            int[,] places = { { 8700, 8704 }, { 8708, 8712 }, { 8716, 8720 } };
            for (int i = 0; i < places.GetLength(0); i++)
            {
                try
                {
                    RegistryKey root = ihc() ? Registry.LocalMachine : Registry.CurrentUser;
                    RegistryKey key = (RegistryKey)OpenRegistrySubKey(root, LicenseStrings.LookupKey01 + ifw + ResourceDecryptor.hzf(places[i, 0]), false);
                    if (key != null)
                    {
                        string text = GetRegistryValue(key, ResourceDecryptor.hzf(places[i, 1])) as string;
                        CloseRegistryKey(key);
                        LicenseData state = LoadState(text);
                        if (state != null)
                        {
                            return state;
                        }
                    }
                }
                catch
                {
                }
            }
            try
            {
                string location = ResolveExternalObject(type.Assembly).ToString();
                if (GetStringLength(location) > 0 && FileExists(location))
                {
                    LicenseData state = LoadState(ReadRegistryString((string)GetParentDirectory(location), ifv));
                    if (state != null)
                    {
                        return state;
                    }
                }
            }
            catch
            {
            }
            try
            {
                string path = (string)GetSpecialFolderPath2(Environment.SpecialFolder.CommonApplicationData) + LicenseStrings.LookupKey03 + ifv;
                if (FileExists(path))
                {
                    return LoadState(Encoding.Unicode.GetString(ReadAllBytes(path)));
                }
            }
            catch
            {
            }
            return null;
        }

        private static LicenseData LoadState(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            LicenseData state = new LicenseData();
            try
            {
                return state.TryLoad(text, KeyBlob, StateIV) ? state : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// True when the trial state is kept for the whole machine (HKLM) instead of the user
        /// (HKCU). It is kept per user.
        /// </summary>
        internal static bool ihc()
        {
            return false;
        }

        internal static byte[] ParseKey(string key)
        {
            try
            {
                return Convert.FromBase64String(key);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        internal static string GetKeyFileName(string name)
        {
            return name;
        }

        internal static string GetUserKeyPath(string fileName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), fileName);
        }

        internal static string GetCommonKeyPath(string fileName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), fileName);
        }

        /// <summary>
        /// The machine id: MD5 over the chosen hardware identifiers, as hex.
        /// </summary>
        internal static string FormatFlags(bool processor, bool product, bool disk, bool board, bool registry, bool network)
        {
            string ids = (processor ? GetProcessorId() : "") + (product ? GetProductUuid() : "") + (disk ? GetDiskSerial() : "")
                + (board ? GetBoardId() : "") + (registry ? GetRegistryId() : "") + (network ? GetMacAddress() : "");
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(Encoding.Unicode.GetBytes(ids));
            return BitConverter.ToString(hash);
        }

        /// <summary>
        /// Shows a licence notice.
        /// </summary>
        internal static void ShowMessage(string message)
        {
            try
            {
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Stops the reminder a finished trial started.
        /// </summary>
        private partial class Scheduler
        {
            internal void jeb()
            {
                if (ReminderScheduler.jeo != null)
                {
                    ReminderScheduler.jeo.Dispose();
                    ReminderScheduler.jeo = null;
                }
            }
        }
    }
}
