/*
 * Runs three timer-driven trial checks that each keep a LicenseData record, save it after updating
 * it, and restrict the product once a limit is passed. Counter compares the stored CreatedDate
 * with a configured Deadline. Pipeline adds elapsed whole days to Trials and compares them with
 * GraceDays. CountTrialCheck raises Level on every tick and compares it with CacheSeconds. Each
 * saved record is written as the string from state.Save(keyBytes, valueBytes) to a registry value,
 * to a file next to the host assembly and to a file under the common application data folder. When
 * a limit is reached, a check sets the Restricted flag on the LicenseGuard instance, disposes its
 * own timer, may show a filled-in message and, with Alert set, tries to end the process.
 */
using App.Cryptography;
using Licensing4;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace Licensing6
{
    internal partial class CipherLicenseProvider : LicenseProvider
    {
        private partial class Counter
        {
            /// <summary>
            /// The one live Counter; ReleaseTimer sets it to null, and Pipeline adds to its
            /// CheckCount only while it is non-null.
            /// </summary>
            internal static Counter Instance;
            /// <summary>
            /// The timer whose callback is CheckTrial; it is disposed by ReleaseTimer or once the
            /// restriction step runs.
            /// </summary>
            internal Timer CheckTimer;
            /// <summary>
            /// Used only when options.Lock is set: the restriction runs only on the tick where
            /// CheckCount equals this value exactly. With 2, the first counted tick gives 1 and
            /// does nothing, and the second gives 2 and restricts.
            /// </summary>
            internal int RequiredChecks;
            /// <summary>
            /// Counts ticks on which the deadline has passed, including those counted by Pipeline's
            /// CheckTrial. Without Lock, any value above zero restricts, so the first such tick
            /// does.
            /// </summary>
            internal int CheckCount;
            /// <summary>
            /// Supplies Deadline, Lock, Ping, Alert and SupportUrl to CheckTrial.
            /// </summary>
            private LicenseConfig options;
            /// <summary>
            /// The record that CheckTrial changes (CreatedDate) and then saves to all three stores.
            /// </summary>
            private LicenseData state;
            /// <summary>
            /// Its Assembly locates the folder for the side-by-side copy of the saved record.
            /// </summary>
            private Type hostType;
            /// <summary>
            /// Passed with valueBytes to LicenseData.Save on every write; the two arrays are the
            /// only inputs besides the record itself.
            /// </summary>
            private byte[] keyBytes;
            private byte[] valueBytes;

            /// <summary>
            /// Runs EnsureInitialized before any field is set, then keeps the caller's objects as
            /// given.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Counter(LicenseConfig info, LicenseData baseInfo, Type type, byte[] key, byte[] value)
            {
                EnsureInitialized();
                // Both byte fields hold empty arrays, never null, before they are given the
                // caller's arrays.
                keyBytes = new byte[0];
                valueBytes = new byte[0];
                // Fields are kept by reference; nothing here validates them, so a null argument
                // only fails later inside CheckTrial.
                options = info;
                state = baseInfo;
                hostType = type;
                keyBytes = key;
                valueBytes = value;
            }

            /// <summary>
            /// Detaches this check: the timer, if any, is disposed, and Instance is cleared whether
            /// or not there was a timer.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ReleaseTimer()
            {
                if (CheckTimer != null)
                {
                    DisposeTimer(CheckTimer);
                }
                // Once this is null, Pipeline's due ticks no longer add to this object's
                // CheckCount.
                Instance = null;
            }

            /// <summary>
            /// Timer callback. The whole body runs under the lock on CipherLicenseProvider.SyncRoot,
            /// which all three check classes share, so their stored state is not written by two
            /// ticks at once.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void CheckTrial(object sender)
            {
                #region local variables
                // Working values for the three writes and the notice; each write block assigns its
                // own before use.
                string keyRoot, keySuffix;
                RegistryKey rootKey, registryKey;
                FileStream stream;
                byte[] bytes;
                string message;
                #endregion

                // lockTaken tells the finally block whether Monitor.Enter succeeded, and
                // lockObject keeps the object that was locked so the same one is released.
                bool lockTaken = false;
                object lockObject = null;
                try
                {
                    // Monitor.Enter with a ref flag sets lockTaken only once the lock is held, so
                    // a failure on entry does not lead to an Exit of an unheld lock.
                    Monitor.Enter(lockObject = CipherLicenseProvider.SyncRoot, ref lockTaken);
                    // The record is restamped and saved only when the current time is at or after
                    // CreatedDate. If it was stamped 10:00 and this tick runs at 10:05, the
                    // comparison is positive and CreatedDate becomes 10:05. If it holds a later
                    // time than now, nothing is written on this tick.
                    if (CompareDates(GetNow(), state.CreatedDate) >= 0)
                    {
                        // From here on, CreatedDate holds the current time, so the deadline test
                        // below compares now with Deadline.
                        state.CreatedDate = DateTime.Now;
                        try
                        {
                            // The key path is LookupKey01 followed by ifw and hzf(8700), built the
                            // same way in each of the three open or create calls.
                            keyRoot = LicenseStrings.LookupKey01;
                            keySuffix = (string)ConcatStrings(CipherLicenseProvider.ifw, ResourceDecryptor.hzf(8700));
                            rootKey = Registry.CurrentUser;
                            // IsMachineWide picks HKEY_LOCAL_MACHINE over HKEY_CURRENT_USER; every
                            // later open uses the same rule.
                            if (IsMachineWide())
                            {
                                rootKey = Registry.LocalMachine;
                            }
                            // A read-only open is a test for the key; OpenSubKey returns null when
                            // the key does not exist.
                            registryKey = (RegistryKey)OpenRegistryKey(rootKey, ConcatStrings(keyRoot, keySuffix), false);
                            if (registryKey == null)
                            {
                                rootKey = Registry.CurrentUser;
                                if (IsMachineWide())
                                {
                                    rootKey = Registry.LocalMachine;
                                }
                                // CreateSubKey opens the key if it exists and creates it if it
                                // does not, so after this the key should be present for the
                                // writable open.
                                registryKey = (RegistryKey)CreateRegistryKey(rootKey, ConcatStrings(keyRoot, keySuffix));
                            }
                            // The key is opened again for writing; the handle from the read-only
                            // open or the create is replaced without being closed.
                            rootKey = Registry.CurrentUser;
                            // Calls ihc directly, the same test that IsMachineWide wraps, so the
                            // root matches the one used above.
                            if (CipherLicenseProvider.ihc())
                            {
                                rootKey = Registry.LocalMachine;
                            }
                            registryKey = (RegistryKey)OpenRegistryKey(rootKey, ConcatStrings(keyRoot, keySuffix), true);
                            if (registryKey != null)
                            {
                                // The encoded record goes into the value named by hzf(8704),
                                // replacing any earlier content.
                                SetRegistryValue(registryKey, ResourceDecryptor.hzf(8704), EncodeState(state, keyBytes, valueBytes));
                                CloseRegistryKey(registryKey);
                            }
                        }
                        catch { }
                        try
                        {
                            // The copy next to the host assembly is written only when the resolved
                            // location is a non-empty path to an existing file.
                            if (GetLength(ResolveLocation(hostType.Assembly).ToString()) > 0 && FileExists(ResolveLocation(hostType.Assembly).ToString()))
                            {
                                // The directory of that location, the file name ifv and the
                                // encoded text go to ReadRegistryDword; its uint result is not
                                // used.
                                WriteSettingFile(GetDirectory(ResolveLocation(hostType.Assembly).ToString()), CipherLicenseProvider.ifv, EncodeState(state, keyBytes, valueBytes));
                            }
                        }
                        catch { }
                        try
                        {
                            // The path is plain concatenation of the common application data
                            // folder, LookupKey03 and ifv, so any separators come from those
                            // strings. FileMode.Create truncates an existing file, so each write
                            // replaces the old copy.
                            stream = new FileStream((string)ConcatPath(GetSpecialFolder(Environment.SpecialFolder.CommonApplicationData), LicenseStrings.LookupKey03, CipherLicenseProvider.ifv), FileMode.Create, FileAccess.ReadWrite);
                            // The encoded record is written as UTF-16 little-endian bytes with no
                            // byte order mark.
                            bytes = (byte[])EncodeText(GetUnicodeEncoding(), EncodeState(state, keyBytes, valueBytes));
                            WriteBytes(stream, bytes, 0, bytes.Length);
                            CloseStream(stream);
                        }
                        catch { }
                    }
                    // Due when CreatedDate is at or after Deadline. With a noon deadline, a tick
                    // at 12:01 is due and one at 11:59 is not.
                    if (IsDue(state.CreatedDate, options.Deadline))
                    {
                        // A due tick here also counts toward Pipeline's restriction, so the two
                        // checks share progress.
                        if (Pipeline.Instance != null)
                        {
                            Pipeline.Instance.CheckCount++;
                        }
                        CheckCount++;
                        // With Lock, only the tick where the counts match restricts; without Lock,
                        // the first counted tick does.
                        if (options.Lock && RequiredChecks == CheckCount || !options.Lock && CheckCount > 0)
                        {
                            try
                            {
                                // Restricted is set first, then the guard's mode decides whether
                                // the flag read back from jsq goes to jsv (Full) or jst (Basic);
                                // any other mode does neither.
                                SetAction(GetContext(), o.FeatureFlag.Restricted);
                                if (GetState(GetContext()) == ao.TrialMode.Full)
                                {
                                    ApplyAction(GetContext(), GetAction(GetContext()));
                                }
                                // The mode is read again here rather than reused, so a change made
                                // by the Full branch is seen.
                                if (GetState(GetContext()) == ao.TrialMode.Basic)
                                {
                                    ApplyAlternate(GetContext(), GetAction(GetContext()));
                                }
                                // Disposing the timer stops further ticks of this check once the
                                // restriction has run.
                                CheckTimer.Dispose();
                                // The notice text is SupportUrl with LookupKey17 replaced by the
                                // Deadline and LookupKey18 replaced by the current time.
                                if (options.Ping)
                                {
                                    message = options.SupportUrl;
                                    message = (string)ReplaceText(message, LicenseStrings.LookupKey17, options.Deadline.ToString());
                                    message = message.Replace(LicenseStrings.LookupKey18, GetNow().ToString());
                                    if (options.Alert)
                                    {
                                        // A reminder timer calls jep on a new ReminderScheduler,
                                        // first after 90 seconds and then every 30 seconds; it is
                                        // stored in the static jeo.
                                        ReminderScheduler.jeo = new Timer(new TimerCallback(new ReminderScheduler().jep), null, 90000, 30000);
                                        try
                                        {
                                            // Disables the process's main window; a process
                                            // without one gives a zero handle, and any failure is
                                            // ignored.
                                            CipherLicenseProvider.EnableWindow(GetMainWindowHandle(CurrentProcess()), false);
                                        }
                                        catch { }
                                    }
                                    // The notice is shown only when Ping is set.
                                    ShowNotice(message);
                                }
                                // With Alert set, TerminateProcess runs even when no notice is
                                // shown; its failure is ignored.
                                if (options.Alert)
                                {
                                    try
                                    {
                                        // Ends the current process with exit code 1; a failure is
                                        // ignored and the method returns.
                                        CipherLicenseProvider.TerminateProcess(CipherLicenseProvider.GetCurrentProcess(), 1);
                                    }
                                    catch { }
                                    // Returning inside the try still runs the finally block, so
                                    // the lock is released.
                                    return;
                                }
                            }
                            catch { }
                        }
                    }
                }
                finally
                {
                    // The lock is released only if it was taken, on every exit path, including the
                    // early return and swallowed failures.
                    if (lockTaken)
                    {
                        ExitLock(lockObject);
                    }
                }
            }

            /// <summary>
            /// The type initializer also calls EnsureInitialized, so it runs before the first
            /// static or instance use of Counter.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            static Counter()
            {
                EnsureInitialized();
            }

            /// <summary>
            /// Both constructors call this before doing anything else; it only calls
            /// Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized()
            {
                Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17();
            }

            /// <summary>
            /// The argument must be a System.Threading.Timer or the cast throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void DisposeTimer(object timer)
            {
                ((Timer)timer).Dispose();
            }

            /// <summary>
            /// Local time, not UTC, so date tests follow the machine's clock and time zone.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime GetNow()
            {
                return DateTime.Now;
            }

            /// <summary>
            /// Negative when first is earlier, zero when equal, positive when later.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int CompareDates(DateTime first, DateTime second)
            {
                return DateTime.Compare(first, second);
            }

            /// <summary>
            /// Both arguments must be strings or null; string.Concat treats a null as empty.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatStrings(object first, object second)
            {
                return string.Concat((string)first, (string)second);
            }

            /// <summary>
            /// The single test that chooses between machine-wide and per-user registry roots.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsMachineWide()
            {
                return CipherLicenseProvider.ihc();
            }

            /// <summary>
            /// Returns null when the subkey is missing, which CheckTrial uses as its test for
            /// existence.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object OpenRegistryKey(object key, object name, bool writable)
            {
                return ((RegistryKey)key).OpenSubKey((string)name, writable);
            }

            /// <summary>
            /// Returns the existing key or a newly created one, opened for writing.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CreateRegistryKey(object key, object name)
            {
                return ((RegistryKey)key).CreateSubKey((string)name);
            }

            /// <summary>
            /// Returns the result of LicenseData.Save for the given key and value arrays. Callers
            /// use it as a registry value and cast it to string for the files.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object EncodeState(object data, object key, object value)
            {
                return ((LicenseData)data).Save((byte[])key, (byte[])value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetRegistryValue(object key, object name, object value)
            {
                ((RegistryKey)key).SetValue((string)name, value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CloseRegistryKey(object key)
            {
                ((RegistryKey)key).Close();
            }

            /// <summary>
            /// Resolves the assembly through ResourceDecryptor.hzh; callers call ToString on the
            /// result and treat it as a file path.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ResolveLocation(object assembly)
            {
                return ResourceDecryptor.hzh(assembly);
            }

            /// <summary>
            /// Throws on null, so a null location ends the side-file attempt inside its empty
            /// catch.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetLength(object text)
            {
                return ((string)text).Length;
            }

            /// <summary>
            /// Returns false, not an exception, for a missing file or an invalid path.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool FileExists(object path)
            {
                return File.Exists((string)path);
            }

            /// <summary>
            /// Path.GetDirectoryName returns null for a root path.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetDirectory(object path)
            {
                return Path.GetDirectoryName((string)path);
            }

            /// <summary>
            /// Passes all three values to ReadRegistryDword as strings; the returned uint is
            /// ignored by every caller in this file.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static uint WriteSettingFile(object directory, object fileName, object content)
            {
                return CipherLicenseProvider.ReadRegistryDword((string)directory, (string)fileName, (string)content);
            }

            /// <summary>
            /// Returns an empty string if the folder is not available on the machine.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetSpecialFolder(Environment.SpecialFolder folder)
            {
                return Environment.GetFolderPath(folder);
            }

            /// <summary>
            /// Joins three strings with no separator added.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatPath(object first, object second, object third)
            {
                return string.Concat((string)first, (string)second, (string)third);
            }

            /// <summary>
            /// Encoding.Unicode is UTF-16 little-endian.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetUnicodeEncoding()
            {
                return Encoding.Unicode;
            }

            /// <summary>
            /// GetBytes gives two bytes per UTF-16 code unit, so a 10-character record becomes 20
            /// bytes.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object EncodeText(object encoding, object text)
            {
                return ((Encoding)encoding).GetBytes((string)text);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void WriteBytes(object stream, object buffer, int offset, int count)
            {
                ((Stream)stream).Write((byte[])buffer, offset, count);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CloseStream(object stream)
            {
                ((Stream)stream).Close();
            }

            /// <summary>
            /// Inclusive: equal times count as due.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsDue(DateTime first, DateTime second)
            {
                return first >= second;
            }

            /// <summary>
            /// Every guard call in CheckTrial goes through a fresh call to
            /// LicenseGuard.GetInstance, cast to be.FeatureSwitch.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetContext()
            {
                return LicenseGuard.GetInstance();
            }

            /// <summary>
            /// Passes the flag to jsr; this runs before the mode is read.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetAction(object context, o.FeatureFlag flag)
            {
                ((be.FeatureSwitch)context).jsr(flag);
            }

            /// <summary>
            /// The mode that picks between the jsv and jst paths.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static ao.TrialMode GetState(object context)
            {
                return ((be.FeatureSwitch)context).jsw();
            }

            /// <summary>
            /// The flag read back through jsq, passed on unchanged to jsv or jst.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static o.FeatureFlag GetAction(object context)
            {
                return ((be.FeatureSwitch)context).jsq();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ApplyAction(object context, o.FeatureFlag flag)
            {
                ((be.FeatureSwitch)context).jsv(flag);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ApplyAlternate(object context, o.FeatureFlag flag)
            {
                ((be.FeatureSwitch)context).jst(flag);
            }

            /// <summary>
            /// string.Replace swaps every occurrence; an empty oldValue throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ReplaceText(object text, object oldValue, object newValue)
            {
                return ((string)text).Replace((string)oldValue, (string)newValue);
            }

            /// <summary>
            /// Each call returns a new Process object for the current process.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CurrentProcess()
            {
                return Process.GetCurrentProcess();
            }

            /// <summary>
            /// Zero when the process has no main window.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static IntPtr GetMainWindowHandle(object process)
            {
                return ((Process)process).MainWindowHandle;
            }

            /// <summary>
            /// Passes the text to CipherLicenseProvider.ShowMessage.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ShowNotice(object message)
            {
                CipherLicenseProvider.ShowMessage((string)message);
            }

            /// <summary>
            /// Must be given the same object that was entered, which is why CheckTrial keeps
            /// lockObject.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ExitLock(object lockObject)
            {
                Monitor.Exit(lockObject);
            }
        }

        private partial class Pipeline
        {
            /// <summary>
            /// The one live Pipeline; Counter adds to its CheckCount while it is non-null, and
            /// ReleaseTimer clears it.
            /// </summary>
            internal static Pipeline Instance;
            /// <summary>
            /// Disposed by ReleaseTimer or once the restriction step runs.
            /// </summary>
            internal Timer CheckTimer;
            private LicenseConfig options;
            private LicenseData state;
            /// <summary>
            /// With options.Lock, the restriction needs CheckCount to equal this value exactly.
            /// </summary>
            internal int RequiredChecks;
            /// <summary>
            /// Raised on each tick where Trials exceeds GraceDays and by Counter's due ticks.
            /// </summary>
            internal int CheckCount;
            private Type hostType;
            private byte[] keyBytes;
            private byte[] valueBytes;

            /// <summary>
            /// Same setup as Counter: EnsureInitialized first, then the arrays start empty before
            /// the caller's are stored.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Pipeline(LicenseConfig info, LicenseData baseInfo, Type type, byte[] key, byte[] value)
            {
                EnsureInitialized();
                keyBytes = new byte[0];
                valueBytes = new byte[0];
                options = info;
                state = baseInfo;
                hostType = type;
                keyBytes = key;
                valueBytes = value;
            }

            /// <summary>
            /// Cleared Instance stops Counter from adding to this CheckCount.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ReleaseTimer()
            {
                if (CheckTimer != null)
                {
                    CheckTimer.Dispose();
                }
                Instance = null;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void CheckTrial(object sender)
            {
                #region local variables
                // previousTrials keeps Trials from before this tick for the change test.
                int previousTrials;
                DateTime today;
                string keyRoot, keySuffix;
                RegistryKey rootKey, registryKey;
                FileStream stream;
                byte[] bytes;
                int remaining;
                string message;
                bool lockTaken = false;
                object lockObject = null;
                #endregion

                try
                {
                    // lockTaken and lockObject let the finally block release exactly the lock that
                    // was taken.
                    Monitor.Enter(lockObject = CipherLicenseProvider.SyncRoot, ref lockTaken);
                    previousTrials = state.Trials;
                    // The record changes only when whole days have passed since ExpiryDate.
                    // TimeSpan.Days rounds toward zero, so 2 days 23 hours counts as 2. Math.Abs
                    // makes a stored date in the future count too: 1 day 14 hours ahead gives -1
                    // and then 1.
                    if (previousTrials != state.Trials + GetAbsoluteDays(GetNow().Subtract(state.ExpiryDate).Days))
                    {
                        // Example: Trials 2 and ExpiryDate three days and five hours ago gives 2 +
                        // 3 = 5.
                        state.Trials += GetAbsoluteDays(GetNow().Subtract(state.ExpiryDate).Days);
                        {
                            DateTime now = GetNow();
                            // Midnight of today, so the next tick measures whole days from the
                            // start of this day rather than from the tick time.
                            today = new DateTime(now.Year, DateTime.Now.Month, GetNow().Day);
                            state.ExpiryDate = today;
                            // The new total goes to the guard through jtl before anything is
                            // saved.
                            SetUsageCount(GetContext(), state.Trials);
                            try
                            {
                                keyRoot = LicenseStrings.LookupKey01;
                                // Same three-step open, create and reopen as Counter, but under
                                // the suffix hzf(8708).
                                keySuffix = (string)ConcatStrings(CipherLicenseProvider.ifw, ResourceDecryptor.hzf(8708));
                                rootKey = Registry.CurrentUser;
                                if (IsMachineWide())
                                {
                                    rootKey = Registry.LocalMachine;
                                }
                                // Null here means the key is missing and is created next.
                                registryKey = (RegistryKey)OpenRegistryKey(rootKey, ConcatStrings(keyRoot, keySuffix), false);
                                if (registryKey == null)
                                {
                                    rootKey = Registry.CurrentUser;
                                    if (IsMachineWide())
                                    {
                                        rootKey = Registry.LocalMachine;
                                    }
                                    registryKey = (RegistryKey)CreateRegistryKey(rootKey, ConcatStrings(keyRoot, keySuffix));
                                }
                                rootKey = Registry.CurrentUser;
                                if (IsMachineWide())
                                {
                                    rootKey = Registry.LocalMachine;
                                }
                                // The writable handle replaces the earlier one, which is left
                                // open.
                                registryKey = (RegistryKey)OpenRegistryKey(rootKey, ConcatStrings(keyRoot, keySuffix), true);
                                if (registryKey != null)
                                {
                                    // The record is stored in the value named by hzf(8712).
                                    SetRegistryValue(registryKey, ResourceDecryptor.hzf(8712), EncodeState(state, keyBytes, valueBytes));
                                    CloseRegistryKey(registryKey);
                                }
                            }
                            catch { }
                            try
                            {
                                if (GetLength(ResolveLocation(hostType.Assembly).ToString()) > 0 && FileExists(ResolveLocation(hostType.Assembly).ToString()))
                                {
                                    // Calls state.Save directly, which gives the same result as
                                    // EncodeState.
                                    WriteSettingFile(GetDirectory(ResourceDecryptor.hzh(hostType.Assembly).ToString()), CipherLicenseProvider.ifv, state.Save(keyBytes, valueBytes));
                                }
                            }
                            catch { }
                            try
                            {
                                // Truncates and rewrites the common data copy, as in Counter.
                                stream = new FileStream((string)ConcatPath(GetSpecialFolder(Environment.SpecialFolder.CommonApplicationData), LicenseStrings.LookupKey03, CipherLicenseProvider.ifv), FileMode.Create, FileAccess.ReadWrite);
                                bytes = (byte[])EncodeText(GetUnicodeEncoding(), EncodeState(state, keyBytes, valueBytes));
                                WriteBytes(stream, bytes, 0, bytes.Length);
                                CloseStream(stream);
                            }
                            catch { }
                        }
                    }
                    // Strictly greater: with GraceDays 30, Trials 30 leaves the product usable and
                    // 31 restricts.
                    if (state.Trials > options.GraceDays)
                    {
                        // Shares this tick with Counter's CheckCount, the mirror of Counter's
                        // update to this one.
                        if (Counter.Instance != null)
                        {
                            Counter.Instance.CheckCount++;
                        }
                        CheckCount++;
                        // Same gate as Counter: exact RequiredChecks with Lock, any positive count
                        // without it.
                        if (options.Lock && RequiredChecks == CheckCount || !options.Lock && CheckCount > 0)
                        {
                            try
                            {
                                // Restricted is set, then the guard's mode picks jsv for Full or
                                // jst for Basic, each with the flag read back through jsq.
                                SetAction(GetContext(), o.FeatureFlag.Restricted);
                                if (GetState(GetContext()) == ao.TrialMode.Full)
                                {
                                    ApplyAction(GetContext(), GetAction(GetContext()));
                                }
                                if (GetState(GetContext()) == ao.TrialMode.Basic)
                                {
                                    ApplyAlternate(LicenseGuard.GetInstance(), GetAction(GetContext()));
                                }
                                // No further ticks for this check after the restriction.
                                DisposeTimer(CheckTimer);
                                if (options.Audit)
                                {
                                    // Inside this branch Trials exceeds GraceDays, so the
                                    // difference is negative and is clamped; 31 - 30 = -1 becomes
                                    // 0.
                                    remaining = options.GraceDays - state.Trials;
                                    if (remaining < 0)
                                    {
                                        remaining = 0;
                                    }
                                    // The notice is ProductCode with LookupKey13, LookupKey16 and
                                    // LookupKey14 replaced by Trials, GraceDays and the remaining
                                    // count.
                                    message = options.ProductCode;
                                    message = (string)ReplaceText(message, LicenseStrings.LookupKey13, state.Trials.ToString());
                                    message = (string)ReplaceText(message, LicenseStrings.LookupKey16, options.GraceDays.ToString());
                                    message = (string)ReplaceText(message, LicenseStrings.LookupKey14, remaining.ToString());
                                    if (options.Alert)
                                    {
                                        // Same reminder as Counter: first callback after 90
                                        // seconds, then every 30 seconds, stored in the static
                                        // jeo.
                                        ReminderScheduler.jeo = new Timer(new TimerCallback(new ReminderScheduler().jep), null, 90000, 30000);
                                        try
                                        {
                                            CipherLicenseProvider.EnableWindow(GetMainWindowHandle(CurrentProcess()), false);
                                        }
                                        catch { }
                                    }
                                    // Shown only when Audit is set; Alert alone only disables the
                                    // window and ends the process.
                                    ShowNotice(message);
                                }
                                if (options.Alert)
                                {
                                    try
                                    {
                                        // Ends the process with exit code 1; a failure is ignored.
                                        CipherLicenseProvider.TerminateProcess(CipherLicenseProvider.GetCurrentProcess(), 1);
                                    }
                                    catch { }
                                    // The finally block still releases the lock after this return.
                                    return;
                                }
                            }
                            catch { }
                        }
                    }
                }
                finally
                {
                    // Released only when Monitor.Enter reported success.
                    if (lockTaken)
                    {
                        ExitLock(lockObject);
                    }
                }
            }

            /// <summary>
            /// Runs EnsureInitialized before the first use of Pipeline.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            static Pipeline()
            {
                EnsureInitialized();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized()
            {
                Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17();
            }

            /// <summary>
            /// Local time; the elapsed-day count follows the machine clock.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static DateTime GetNow()
            {
                return DateTime.Now;
            }

            /// <summary>
            /// Turns a negative day count, from a stored date in the future, into a positive one.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetAbsoluteDays(int days)
            {
                return Math.Abs(days);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetContext()
            {
                return LicenseGuard.GetInstance();
            }

            /// <summary>
            /// Passes the running Trials total to jtl.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetUsageCount(object context, int count)
            {
                ((be.FeatureSwitch)context).jtl(count);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatStrings(object first, object second)
            {
                return string.Concat((string)first, (string)second);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsMachineWide()
            {
                return CipherLicenseProvider.ihc();
            }

            /// <summary>
            /// Null when the subkey is missing.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object OpenRegistryKey(object key, object name, bool writable)
            {
                return ((RegistryKey)key).OpenSubKey((string)name, writable);
            }

            /// <summary>
            /// Opens the key if present, otherwise creates it.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CreateRegistryKey(object key, object name)
            {
                return ((RegistryKey)key).CreateSubKey((string)name);
            }

            /// <summary>
            /// The saved form is the string from LicenseData.Save with this check's key and value
            /// arrays.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object EncodeState(object data, object key, object value)
            {
                return ((LicenseData)data).Save((byte[])key, (byte[])value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetRegistryValue(object key, object name, object value)
            {
                ((RegistryKey)key).SetValue((string)name, value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CloseRegistryKey(object key)
            {
                ((RegistryKey)key).Close();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ResolveLocation(object assembly)
            {
                return ResourceDecryptor.hzh(assembly);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetLength(object text)
            {
                return ((string)text).Length;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool FileExists(object path)
            {
                return File.Exists((string)path);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetDirectory(object path)
            {
                return Path.GetDirectoryName((string)path);
            }

            /// <summary>
            /// The uint from ReadRegistryDword is ignored by the caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static uint WriteSettingFile(object directory, object fileName, object content)
            {
                return CipherLicenseProvider.ReadRegistryDword((string)directory, (string)fileName, (string)content);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetSpecialFolder(Environment.SpecialFolder folder)
            {
                return Environment.GetFolderPath(folder);
            }

            /// <summary>
            /// No separator is added between the three parts.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatPath(object first, object second, object third)
            {
                return string.Concat((string)first, (string)second, (string)third);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetUnicodeEncoding()
            {
                return Encoding.Unicode;
            }

            /// <summary>
            /// UTF-16 bytes, two per code unit.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object EncodeText(object encoding, object text)
            {
                return ((Encoding)encoding).GetBytes((string)text);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void WriteBytes(object stream, object buffer, int offset, int count)
            {
                ((Stream)stream).Write((byte[])buffer, offset, count);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CloseStream(object stream)
            {
                ((Stream)stream).Close();
            }

            /// <summary>
            /// Sets the flag through jsr, as in Counter.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetAction(object context, o.FeatureFlag flag)
            {
                ((be.FeatureSwitch)context).jsr(flag);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static ao.TrialMode GetState(object context)
            {
                return ((be.FeatureSwitch)context).jsw();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static o.FeatureFlag GetAction(object context)
            {
                return ((be.FeatureSwitch)context).jsq();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ApplyAction(object context, o.FeatureFlag flag)
            {
                ((be.FeatureSwitch)context).jsv(flag);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ApplyAlternate(object context, o.FeatureFlag flag)
            {
                ((be.FeatureSwitch)context).jst(flag);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void DisposeTimer(object timer)
            {
                ((Timer)timer).Dispose();
            }

            /// <summary>
            /// Replaces every occurrence; an empty oldValue throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ReplaceText(object text, object oldValue, object newValue)
            {
                return ((string)text).Replace((string)oldValue, (string)newValue);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CurrentProcess()
            {
                return Process.GetCurrentProcess();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static IntPtr GetMainWindowHandle(object process)
            {
                return ((Process)process).MainWindowHandle;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ShowNotice(object message)
            {
                CipherLicenseProvider.ShowMessage((string)message);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ExitLock(object lockObject)
            {
                Monitor.Exit(lockObject);
            }
        }

        private partial class CountTrialCheck
        {
            /// <summary>
            /// The one live CountTrialCheck; ReleaseTimer clears it. Unlike the other two checks,
            /// it has no RequiredChecks or CheckCount, so Lock plays no part here.
            /// </summary>
            internal static CountTrialCheck Instance;
            internal Timer CheckTimer;
            private LicenseConfig options;
            private LicenseData state;
            private Type hostType;
            private byte[] keyBytes;
            private byte[] valueBytes;

            /// <summary>
            /// The timer is disposed only if set; Instance is always cleared.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ReleaseTimer()
            {
                if (CheckTimer != null)
                {
                    DisposeTimer(CheckTimer);
                }
                Instance = null;
            }

            /// <summary>
            /// EnsureInitialized runs first; the empty arrays are then replaced by the caller's key
            /// and value.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CountTrialCheck(LicenseConfig info, LicenseData baseInfo, Type type, byte[] key, byte[] value)
            {
                EnsureInitialized();
                keyBytes = new byte[0];
                valueBytes = new byte[0];
                options = info;
                state = baseInfo;
                hostType = type;
                keyBytes = key;
                valueBytes = value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void CheckTrial(object sender)
            {
                #region local variables
                string keyRoot, keySuffix;
                RegistryKey rootKey, registryKey;
                FileStream stream;
                byte[] bytes;
                int remaining;
                string message;
                #endregion

                bool lockTaken = false;
                object lockObject = null;
                try
                {
                    Monitor.Enter(lockObject = CipherLicenseProvider.SyncRoot, ref lockTaken);
                    // Level rises on every tick with no time test, so the limit is a number of
                    // ticks.
                    state.Level++;
                    // The new Level goes to the guard through jub, not jtl as in Pipeline.
                    SetUsageCount(GetContext(), state.Level);
                    try
                    {
                        keyRoot = LicenseStrings.LookupKey01;
                        // The registry key uses the suffix hzf(8716), and the value written below
                        // is named hzf(8720).
                        keySuffix = (string)ConcatStrings(CipherLicenseProvider.ifw, ResourceDecryptor.hzf(8716));
                        rootKey = Registry.CurrentUser;
                        if (IsMachineWide())
                        {
                            rootKey = Registry.LocalMachine;
                        }
                        // Same open, create and reopen order as the other checks, through this
                        // class's own helpers.
                        registryKey = (RegistryKey)OpenRegistrySubKey(rootKey, ConcatStrings(keyRoot, keySuffix), false);
                        if (registryKey == null)
                        {
                            rootKey = Registry.CurrentUser;
                            if (IsMachineWide())
                            {
                                rootKey = Registry.LocalMachine;
                            }
                            registryKey = (RegistryKey)CreateRegistrySubKey(rootKey, ConcatStrings(keyRoot, keySuffix));
                        }
                        rootKey = Registry.CurrentUser;
                        if (IsMachineWide())
                        {
                            rootKey = Registry.LocalMachine;
                        }
                        registryKey = (RegistryKey)OpenRegistrySubKey(rootKey, ConcatStrings(keyRoot, keySuffix), true);
                        if (registryKey != null)
                        {
                            // Saved on every tick, unlike Counter and Pipeline, which write only
                            // when their record changes.
                            SetRegistryValue(registryKey, ResourceDecryptor.hzf(8720), state.Save(keyBytes, valueBytes));
                            CloseRegistryKey(registryKey);
                        }
                    }
                    catch { }
                    try
                    {
                        // The side copy is written only for a non-empty location that is an
                        // existing file.
                        if (GetStringLength(ResolveValue(hostType.Assembly).ToString()) > 0 && File.Exists(ResolveValue(hostType.Assembly).ToString()))
                        {
                            CipherLicenseProvider.ReadRegistryDword((string)GetDirectoryPath(ResourceDecryptor.hzh(hostType.Assembly).ToString()), CipherLicenseProvider.ifv, (string)TransformBlocks(state, keyBytes, valueBytes));
                        }
                    }
                    catch { }
                    try
                    {
                        // Truncates and rewrites the common data copy on every tick.
                        stream = new FileStream(string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), LicenseStrings.LookupKey03, CipherLicenseProvider.ifv), FileMode.Create, FileAccess.ReadWrite);
                        bytes = (byte[])GetEncodingBytes(Encoding.Unicode, TransformBlocks(state, keyBytes, valueBytes));
                        WriteBytes(stream, bytes, 0, bytes.Length);
                        CloseStream(stream);
                    }
                    catch { }
                    // Inclusive: with CacheSeconds 5, the fifth tick restricts.
                    if (state.Level >= options.CacheSeconds)
                    {
                        // Restricted is set, then the mode read through GetDigest picks
                        // StoreKeyBlob for Full or jst for Basic, both with the flag from
                        // GetKeyBlob.
                        SetKeyBlob(LicenseGuard.GetInstance(), o.FeatureFlag.Restricted);
                        if (GetDigest(GetContext()) == ao.TrialMode.Full)
                        {
                            StoreKeyBlob(GetContext(), GetKeyBlob(GetContext()));
                        }
                        if (GetDigest(GetContext()) == ao.TrialMode.Basic)
                        {
                            LicenseGuard.GetInstance().jst(GetKeyBlob(GetContext()));
                        }
                        // The timer is disposed so Level stops rising after the restriction.
                        DisposeTimer(CheckTimer);
                        if (options.Flush)
                        {
                            // Level is at least CacheSeconds in this branch, so the result is zero
                            // or negative and ends as 0.
                            remaining = options.CacheSeconds - state.Level;
                            if (remaining < 0)
                            {
                                remaining = 0;
                            }
                            // The notice is Footer with LookupKey23, LookupKey24 and LookupKey15
                            // replaced by Level, CacheSeconds and the remaining count; it is shown
                            // only when Flush is set.
                            message = options.Footer;
                            message = (string)ReplaceText(message, LicenseStrings.LookupKey23, state.Level.ToString());
                            message = (string)ReplaceText(message, LicenseStrings.LookupKey24, options.CacheSeconds.ToString());
                            message = (string)ReplaceText(message, LicenseStrings.LookupKey15, remaining.ToString());
                            if (options.Alert)
                            {
                                // Same reminder timer: 90 seconds first, then every 30 seconds.
                                ReminderScheduler.jeo = new Timer(new TimerCallback(new ReminderScheduler().jep), null, 90000, 30000);
                                try
                                {
                                    CipherLicenseProvider.EnableWindow(GetMainWindowHandle(GetCurrentProcess()), false);
                                }
                                catch { }
                            }
                            ShowMessageText(message);
                        }
                        if (options.Alert)
                        {
                            try
                            {
                                // With no return after this call, a failed termination falls
                                // through to the finally block.
                                CipherLicenseProvider.TerminateProcess(CipherLicenseProvider.GetCurrentProcess(), 1);
                            }
                            catch { }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        // Releases the lock only if it was taken.
                        ExitMonitor(lockObject);
                    }
                }
            }

            /// <summary>
            /// Makes EnsureInitialized run before the first use of CountTrialCheck.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            static CountTrialCheck()
            {
                EnsureInitialized();
            }

            /// <summary>
            /// The cast throws if the value is not a System.Threading.Timer.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void DisposeTimer(object timer)
            {
                ((Timer)timer).Dispose();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized()
            {
                Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetContext()
            {
                return LicenseGuard.GetInstance();
            }

            /// <summary>
            /// Passes Level to jub.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetUsageCount(object context, int count)
            {
                ((be.FeatureSwitch)context).jub(count);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ConcatStrings(object first, object second)
            {
                return string.Concat((string)first, (string)second);
            }

            /// <summary>
            /// Chooses the machine-wide registry root when ihc returns true.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsMachineWide()
            {
                return CipherLicenseProvider.ihc();
            }
        }
    }
}
