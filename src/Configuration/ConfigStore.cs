/*
 * Keeps a set of plain state fields behind get/set pairs, and reads and writes a licensee string
 * that is stored in up to three places. The three places are a registry key, a value obtained next
 * to this type's assembly, and a file under the common application data folder. LoadConfigValue
 * and SaveConfigValue both hold ActivationLicenseProvider.LicenseLock, decode a CipherHelper
 * record from each place with the jt and ju key arrays, and keep the record with the highest
 * LicenseId. SaveConfigValue then replaces only Licensee on that winner and writes the serialized
 * record back to all three places. Each place sits in its own try/catch, so a failure at one still
 * lets the others be read or written. The static helpers at the end wrap single library or
 * provider calls on object-typed arguments.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Decryption;
using Licensing2;
using i;

namespace Configuration
{
	internal partial class ConfigStore
	{
		/// <summary>
		/// Set to the local time at construction, then changed only through SetLastChecked.
		/// </summary>
		private DateTime lastChecked;

		private bool isReady;

		private bool isLoaded;

		private int retryCount;

		private int maxRetries;

		private int interval;

		private int priority;

		private int attempts;

		private bool isDirty;

		private bool isPaused;

		private int offset;

		private bool isVerified;

		private int stepIndex;

		private int counter;

		private int limit;

		private bool isCompressed;

		private bool isSigned;

		private bool isTrusted;

		/// <summary>
		/// Starts as ActivationLicenseProvider.ConfigKeys.DefaultProductId and is replaced only
		/// through SetConfigName.
		/// </summary>
		private string configName;

		/// <summary>
		/// Created empty in the constructor; SetValues may later replace it with any list,
		/// including null.
		/// </summary>
		private SortedList values;

		private a.ConfigState primaryState;

		private a.ConfigState secondaryState;

		private a.ConfigState fallbackState;

		private l.HostState probe;

		private bool isActive;

		/// <summary>
		/// Starts as the string that the constructor loads from resource index 1336.
		/// </summary>
		private string description;

		private bool isLocked;

		private bool isReadOnly;

		private bool isHidden;

		private bool isArchived;

		private bool isMigrated;

		private bool isValid;

		private bool isCached;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ConfigStore()
		{
			// PrepareEnvironment runs before any field is assigned, so the bootstrap call happens
			// before this instance holds any state.
			PrepareEnvironment();
			this.lastChecked = GetCurrentTime();
			this.configName = ActivationLicenseProvider.ConfigKeys.DefaultProductId;
			this.values = new SortedList();
			this.description = ResourceStringDecryptor.DecryptString2(1336);
			azc(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public a.ConfigState GetPrimaryState()
		{
			return this.primaryState;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPrimaryState(a.ConfigState value)
		{
			this.primaryState = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public a.ConfigState GetSecondaryState()
		{
			return this.secondaryState;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSecondaryState(a.ConfigState value)
		{
			this.secondaryState = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public a.ConfigState GetFallbackState()
		{
			return this.fallbackState;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFallbackState(a.ConfigState value)
		{
			this.fallbackState = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public l.HostState GetProbe()
		{
			return this.probe;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetProbe(l.HostState value)
		{
			this.probe = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsActive()
		{
			return this.isActive;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsActive(bool value)
		{
			this.isActive = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetDescription()
		{
			return this.description;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDescription(string value)
		{
			this.description = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DateTime GetLastChecked()
		{
			return this.lastChecked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetLastChecked(DateTime value)
		{
			this.lastChecked = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsReady()
		{
			return this.isReady;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsReady(bool value)
		{
			this.isReady = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsLoaded()
		{
			return this.isLoaded;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsLoaded(bool value)
		{
			this.isLoaded = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetRetryCount()
		{
			return this.retryCount;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetRetryCount(int value)
		{
			this.retryCount = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetMaxRetries()
		{
			return this.maxRetries;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMaxRetries(int value)
		{
			this.maxRetries = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetInterval()
		{
			return this.interval;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetInterval(int value)
		{
			this.interval = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetAttempts()
		{
			return this.attempts;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetAttempts(int value)
		{
			this.attempts = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsDirty()
		{
			return this.isDirty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsDirty(bool value)
		{
			this.isDirty = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsPaused()
		{
			return this.isPaused;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsPaused(bool value)
		{
			this.isPaused = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetOffset()
		{
			return this.offset;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetOffset(int value)
		{
			this.offset = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsVerified()
		{
			return this.isVerified;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsVerified(bool value)
		{
			this.isVerified = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetStepIndex()
		{
			return this.stepIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetStepIndex(int value)
		{
			this.stepIndex = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetCounter()
		{
			return this.counter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCounter(int value)
		{
			this.counter = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetLimit()
		{
			return this.limit;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetLimit(int value)
		{
			this.limit = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsCompressed()
		{
			return this.isCompressed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsCompressed(bool value)
		{
			this.isCompressed = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsSigned()
		{
			return this.isSigned;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsSigned(bool value)
		{
			this.isSigned = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string LoadConfigValue()
		{
			// The lock object is captured in a local so that the finally block exits the same
			// monitor it entered, even if LicenseLock is later reassigned.
			object lockObject = null;
			bool lockTaken = false;
			try
			{
				try
				{
					// Monitor.Enter sets lockTaken to true only once the lock is actually held,
					// which is why the finally block checks that flag before calling Monitor.Exit.
					Monitor.Enter(lockObject = ActivationLicenseProvider.LicenseLock, ref lockTaken);
					// The hardware key returned through AcquireLock is discarded here; only the
					// call itself happens while the lock is held.
					AcquireLock();
					// Stays null until some source yields a candidate, and each later source
					// replaces it only with a strictly higher LicenseId.
					ActivationLicenseProvider.CipherHelper record = null;
					try
					{
						// The registry path is ClientId followed by alternateKey and a resource
						// string, joined with no separator added.
						string clientId = ActivationLicenseProvider.ConfigKeys.ClientId;
						string subKey = (string)ConcatKey(ActivationLicenseProvider.alternateKey, ResourceStringDecryptor.DecryptString2(1340));
						// HasPermission returns ActivationLicenseProvider.IsLegacyWindows, so that
						// result alone decides between LocalMachine and CurrentUser.
						RegistryKey root = HasPermission() ? Registry.LocalMachine : Registry.CurrentUser;
						RegistryKey registryKey = (RegistryKey)OpenRegistryKey(root, string.Concat(clientId, subKey), false);
						if (registryKey != null)
						{
							ActivationLicenseProvider.CipherHelper candidate = new ActivationLicenseProvider.CipherHelper();
							// If the value is absent, GetValue returns null and that null goes to
							// TryLoad. The bool that LoadSecureRecord returns is not checked, so
							// the candidate competes with whatever LicenseId it holds afterwards.
							LoadSecureRecord(candidate, (string)ReadRegistryValue(registryKey, ResourceStringDecryptor.DecryptString2(1344)), ActivationLicenseProvider.jt, ActivationLicenseProvider.ju);
							// For example, if the registry gives LicenseId 3, the assembly-side
							// source gives 5 and the data file gives 4, the record ends with 5. On
							// a tie the earlier source is kept, because the comparison is strict.
							if (record == null || candidate.LicenseId > record.LicenseId)
							{
								record = candidate;
							}
						}
					}
					catch
					{
					}
					try
					{
						// This source is tried only when the string from ResolveAssemblyName is
						// non-empty and names an existing file. A null string throws in
						// GetStringLength, and the catch below skips this source.
						if (GetStringLength(ResolveAssemblyName(GetType().Assembly).ToString()) > 0
							&& FileExists(ResolveAssemblyName(GetObjectType(this).Assembly).ToString()))
						{
							ActivationLicenseProvider.CipherHelper candidate = new ActivationLicenseProvider.CipherHelper();
							// The data handed to TryLoad is whatever
							// ActivationLicenseProvider.ReadStringOrEmpty returns for the
							// assembly's directory and hardwareKey.
							LoadSecureRecord(candidate, CombinePath(GetDirectoryOf(ResolveAssemblyName(GetType().Assembly).ToString()), ActivationLicenseProvider.hardwareKey), ActivationLicenseProvider.jt, ActivationLicenseProvider.ju);
							if (record == null || candidate.LicenseId > record.LicenseId)
							{
								record = candidate;
							}
						}
					}
					catch
					{
					}
					try
					{
						// The three parts are concatenated as they are, so any separator must
						// already be part of LicenseServer or hardwareKey.
						string dataFile = (string)ConcatPath(GetSpecialFolderPath(Environment.SpecialFolder.CommonApplicationData), ActivationLicenseProvider.ConfigKeys.LicenseServer, ActivationLicenseProvider.hardwareKey);
						if (FileExists(dataFile))
						{
							ActivationLicenseProvider.CipherHelper candidate = new ActivationLicenseProvider.CipherHelper();
							// The file's raw bytes are decoded as UTF-16 little-endian, which
							// matches how SaveConfigValue encodes them.
							LoadSecureRecord(candidate, DecodeText(Encoding.Unicode, EncodeText(dataFile)), ActivationLicenseProvider.jt, ActivationLicenseProvider.ju);
							if (record == null || candidate.LicenseId > record.LicenseId)
							{
								record = candidate;
							}
						}
					}
					catch
					{
					}
					// When no source produced a candidate, a fresh CipherHelper supplies whatever
					// Licensee it defaults to.
					if (record == null)
					{
						record = new ActivationLicenseProvider.CipherHelper();
					}
					// Returning inside the try still runs the finally block, so the lock is
					// released before the caller receives the value.
					return record.Licensee;
				}
				finally
				{
					if (lockTaken)
					{
						ReleaseLock(lockObject);
					}
				}
			}
			catch
			{
			}
			// Reached only when an exception escapes the inner catches, for example from taking
			// the lock or reading Licensee. The caller then gets an empty string instead of an
			// exception.
			return "";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SaveConfigValue(string value)
		{
			// When this check is true, the method returns before taking the lock and leaves every
			// store untouched.
			if (ResourceStringDecryptor.bz(72))
			{
				return;
			}
			object lockObject = null;
			bool lockTaken = false;
			try
			{
				try
				{
					Monitor.Enter(lockObject = ActivationLicenseProvider.LicenseLock, ref lockTaken);
					AcquireLock();
					// The merge below matches LoadConfigValue, so the record that gets saved is
					// the one with the highest LicenseId across the same three sources.
					ActivationLicenseProvider.CipherHelper record = null;
					try
					{
						string clientId = ActivationLicenseProvider.ConfigKeys.ClientId;
						string subKey = (string)ConcatKey(ActivationLicenseProvider.alternateKey, ResourceStringDecryptor.DecryptString2(1348));
						RegistryKey root = HasPermission() ? Registry.LocalMachine : Registry.CurrentUser;
						// The path is built through ConcatKey rather than string.Concat, which
						// gives the same string.
						RegistryKey registryKey = (RegistryKey)OpenRegistryKey(root, ConcatKey(clientId, subKey), false);
						if (registryKey != null)
						{
							ActivationLicenseProvider.CipherHelper candidate = new ActivationLicenseProvider.CipherHelper();
							LoadSecureRecord(candidate, (string)ReadRegistryValue(registryKey, ResourceStringDecryptor.DecryptString2(1352)), ActivationLicenseProvider.jt, ActivationLicenseProvider.ju);
							if (record == null || candidate.LicenseId > record.LicenseId)
							{
								record = candidate;
							}
						}
					}
					catch
					{
					}
					try
					{
						if (GetStringLength(ResolveAssemblyName(GetObjectType(this).Assembly).ToString()) > 0
							&& FileExists(ResolveAssemblyName(GetObjectType(this).Assembly).ToString()))
						{
							ActivationLicenseProvider.CipherHelper candidate = new ActivationLicenseProvider.CipherHelper();
							LoadSecureRecord(candidate, CombinePath(GetDirectoryOf(ResolveAssemblyName(GetObjectType(this).Assembly).ToString()), ActivationLicenseProvider.hardwareKey), ActivationLicenseProvider.jt, ActivationLicenseProvider.ju);
							if (record == null || candidate.LicenseId > record.LicenseId)
							{
								record = candidate;
							}
						}
					}
					catch
					{
					}
					try
					{
						string dataFile = (string)ConcatPath(GetSpecialFolderPath(Environment.SpecialFolder.CommonApplicationData), ActivationLicenseProvider.ConfigKeys.LicenseServer, ActivationLicenseProvider.hardwareKey);
						if (FileExists(dataFile))
						{
							ActivationLicenseProvider.CipherHelper candidate = new ActivationLicenseProvider.CipherHelper();
							// Calls TryLoad directly rather than through LoadSecureRecord; the
							// decoding and the keys are the same.
							candidate.TryLoad((string)DecodeText(GetUnicodeEncoding(), EncodeText(dataFile)), ActivationLicenseProvider.jt, ActivationLicenseProvider.ju);
							if (record == null || candidate.LicenseId > record.LicenseId)
							{
								record = candidate;
							}
						}
					}
					catch
					{
					}
					if (record == null)
					{
						record = new ActivationLicenseProvider.CipherHelper();
					}
					// Only Licensee is replaced, so LicenseId and every other field of the winning
					// record are written back unchanged.
					record.Licensee = value;
					try
					{
						string clientId = ActivationLicenseProvider.ConfigKeys.ClientId;
						string subKey = (string)ConcatKey(ActivationLicenseProvider.alternateKey, ResourceStringDecryptor.DecryptString2(1356));
						RegistryKey root = HasPermission() ? Registry.LocalMachine : Registry.CurrentUser;
						RegistryKey registryKey = (RegistryKey)OpenRegistryKey(root, ConcatKey(clientId, subKey), false);
						// OpenSubKey returns null for a missing key, so the key is created first.
						if (registryKey == null)
						{
							CreateRegistryKey(root, ConcatKey(clientId, subKey));
						}
						// The key is opened a second time as writable because the earlier open was
						// read-only, and SetValue needs write access.
						registryKey = (RegistryKey)OpenRegistryKey(root, ConcatKey(clientId, subKey), true);
						if (registryKey != null)
						{
							// The same record serialized with jt and ju is stored as a string
							// value, and the key is closed only when it was opened.
							WriteRegistryValue(registryKey, ResourceStringDecryptor.DecryptString2(1360), EncryptRecord(record, ActivationLicenseProvider.jt, ActivationLicenseProvider.ju));
							CloseRegistryKey(registryKey);
						}
					}
					catch
					{
					}
					try
					{
						// This write uses the same existence check that the read side uses for the
						// assembly-side source.
						if (GetStringLength(ResolveAssemblyName(GetObjectType(this).Assembly).ToString()) > 0
							&& FileExists(ResolveAssemblyName(GetType().Assembly).ToString()))
						{
							// Passes the assembly's directory, hardwareKey and the serialized
							// record to ActivationLicenseProvider.ReadUIntOrZero, and ignores the
							// uint it returns.
							WriteIniValue(GetDirectoryOf(ResolveAssemblyName(GetObjectType(this).Assembly).ToString()), ActivationLicenseProvider.hardwareKey, EncryptRecord(record, ActivationLicenseProvider.jt, ActivationLicenseProvider.ju));
						}
					}
					catch
					{
					}
					try
					{
						// FileMode.Create makes a new file or truncates an existing one, so the
						// old contents are fully replaced.
						FileStream fileStream = new FileStream((string)ConcatPath(GetSpecialFolderPath(Environment.SpecialFolder.CommonApplicationData), ActivationLicenseProvider.ConfigKeys.LicenseServer, ActivationLicenseProvider.hardwareKey), FileMode.Create, FileAccess.ReadWrite);
						// Encoding.GetBytes writes no byte-order mark, so the bytes are exactly
						// what DecodeText turns back into the string on load.
						byte[] data = (byte[])EncodeToBytes(GetUnicodeEncoding(), EncryptRecord(record, ActivationLicenseProvider.jt, ActivationLicenseProvider.ju));
						WriteBytes(fileStream, data, 0, data.Length);
						fileStream.Close();
					}
					catch
					{
					}
				}
				finally
				{
					if (lockTaken)
					{
						ReleaseLock(lockObject);
					}
				}
			}
			catch
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsTrusted()
		{
			return this.isTrusted;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsTrusted(bool value)
		{
			this.isTrusted = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetConfigName()
		{
			return this.configName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetConfigName(string value)
		{
			this.configName = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SortedList GetValues()
		{
			return this.values;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValues(SortedList value)
		{
			this.values = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsLocked()
		{
			return this.isLocked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsLocked(bool value)
		{
			this.isLocked = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsReadOnly()
		{
			return this.isReadOnly;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsReadOnly(bool value)
		{
			this.isReadOnly = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsHidden()
		{
			return this.isHidden;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsHidden(bool value)
		{
			this.isHidden = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsArchived()
		{
			return this.isArchived;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsArchived(bool value)
		{
			this.isArchived = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsMigrated()
		{
			return this.isMigrated;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsMigrated(bool value)
		{
			this.isMigrated = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsValid()
		{
			return this.isValid;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsValid(bool value)
		{
			this.isValid = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsCached()
		{
			return this.isCached;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsCached(bool value)
		{
			this.isCached = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetPriority()
		{
			return this.priority;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPriority(int value)
		{
			this.priority = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PrepareEnvironment()
		{
			RuntimeBootstrap.SLV0fFIsptsZtjvFft17();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetCurrentTime()
		{
			// Returns local time rather than UTC.
			return DateTime.Now;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AcquireLock()
		{
			// Whatever ActivationLicenseProvider.GetHardwareKey returns is passed straight back;
			// callers in this class ignore it.
			return ActivationLicenseProvider.GetHardwareKey();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatKey(object first, object second)
		{
			// The casts throw InvalidCastException for non-string arguments, and the callers'
			// catch blocks absorb that.
			return string.Concat((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasPermission()
		{
			return ActivationLicenseProvider.IsLegacyWindows();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object OpenRegistryKey(object key, object name, bool writable)
		{
			// Returns null when the subkey does not exist. Both save and load test for that null
			// instead of catching an exception.
			return ((RegistryKey)key).OpenSubKey((string)name, writable);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadRegistryValue(object key, object name)
		{
			// Returns null when the value name is not present under the key.
			return ((RegistryKey)key).GetValue((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool LoadSecureRecord(object record, object data, object firstKey, object secondKey)
		{
			// The two key arrays are passed in this order; the same order is used on the Serialize
			// side, so records written here can be read back.
			return ((ActivationLicenseProvider.CipherHelper)record).TryLoad((string)data, (byte[])firstKey, (byte[])secondKey);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ResolveAssemblyName(object assembly)
		{
			// The result is used as a file path whose directory locates the assembly-side source.
			return ResourceStringDecryptor.cd(assembly);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringLength(object text)
		{
			// Throws on a null string, which makes the calling try block skip the assembly-side
			// source.
			return ((string)text).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetObjectType(object instance)
		{
			// Returns the runtime type, so a derived instance resolves its own assembly instead of
			// ConfigStore's.
			return instance.GetType();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool FileExists(object path)
		{
			return File.Exists((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDirectoryOf(object path)
		{
			return Path.GetDirectoryName((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombinePath(object directory, object name)
		{
			// Despite the name, this returns the value from
			// ActivationLicenseProvider.ReadStringOrEmpty for the directory and name rather than a
			// joined path.
			return ActivationLicenseProvider.ReadStringOrEmpty((string)directory, (string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSpecialFolderPath(Environment.SpecialFolder folder)
		{
			return Environment.GetFolderPath(folder);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatPath(object first, object second, object third)
		{
			// Plain concatenation of three strings; no path separators are inserted.
			return string.Concat((string)first, (string)second, (string)third);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncodeText(object path)
		{
			// Returns the file's bytes from ActivationLicenseProvider.ReadAllBytes; DecodeText
			// turns them into text.
			return ActivationLicenseProvider.ReadAllBytes((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object DecodeText(object encoding, object bytes)
		{
			// GetString keeps a leading byte-order mark if one is present, so the stored bytes
			// must not start with one.
			return ((Encoding)encoding).GetString((byte[])bytes);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ReleaseLock(object lockObject)
		{
			// Must run on the thread that entered the monitor, otherwise Monitor.Exit throws
			// SynchronizationLockException.
			Monitor.Exit(lockObject);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUnicodeEncoding()
		{
			return Encoding.Unicode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateRegistryKey(object key, object name)
		{
			// Opens the subkey if it already exists; the caller ignores the returned key and
			// reopens it as writable.
			return ((RegistryKey)key).CreateSubKey((string)name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncryptRecord(object record, object firstKey, object secondKey)
		{
			// Produces the string form that LoadSecureRecord expects, and that form is written to
			// all three stores.
			return ((ActivationLicenseProvider.CipherHelper)record).Serialize((byte[])firstKey, (byte[])secondKey);
		}

		/// <summary>
		/// With a string argument SetValue stores a plain string value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteRegistryValue(object key, object name, object data)
		{
			((RegistryKey)key).SetValue((string)name, data);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseRegistryKey(object key)
		{
			((RegistryKey)key).Close();
		}

		/// <summary>
		/// Argument order is directory, name, data, and the record string is the third argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static uint WriteIniValue(object directory, object name, object data)
		{
			return ActivationLicenseProvider.ReadUIntOrZero((string)directory, (string)name, (string)data);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object EncodeToBytes(object encoding, object text)
		{
			// Encodes to bytes without a preamble; for UTF-16 each character of the record becomes
			// two or four bytes.
			return ((Encoding)encoding).GetBytes((string)text);
		}

		/// <summary>
		/// Writes count bytes starting at index start; the caller passes 0 and the full array
		/// length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteBytes(object stream, object buffer, int start, int count)
		{
			((Stream)stream).Write((byte[])buffer, start, count);
		}
	}
}
