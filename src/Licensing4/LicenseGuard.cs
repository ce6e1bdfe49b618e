/*
 * Holds the current FeatureSwitch and calls CipherLicenseProvider.ProcessLicense to load and
 * activate license keys. It also persists key data. GetInstance runs the provider while
 * IsInitialized is false and then returns current, which SetInstance can replace. PersistLicense
 * first stores the key as Base64 in the component-model license context. It then writes the raw
 * bytes to a per-user key file, or to a common path if that attempt throws. ActivateKey and
 * ActivateKeyData hold the provider's SyncRoot lock during the run, but GetInstance does not.
 */
using System;
using System.ComponentModel;
using App.Cryptography;
using be;
using Licensing6;

#pragma warning disable

namespace Licensing4
{
	internal partial class LicenseGuard
	{
		private static FeatureSwitch current;

		internal static bool IsInitialized;

		public static FeatureSwitch GetInstance()
		{
			// While IsInitialized is false, each call first runs the provider with the current
			// license context and no key.
			if (!IsInitialized)
			{
				new CipherLicenseProvider().ProcessLicense((LicenseContext) GetLicenseContext(), typeof(LicenseGuard), null, true, false, false, false, "", "", null, false, false, false);
			}
			return current;
		}

		public static void SetInstance(FeatureSwitch value)
		{
			current = value;
		}

		/// <summary>
		/// Parses the key text into bytes and persists them, with no provider run.
		/// </summary>
		public static void ValidateKey(string key)
		{
			PersistKey(DecodeKey(key));
		}

		public static void PersistLicense(byte[] data)
		{
			try
			{
				LicenseContext context = LicenseManager.CurrentContext;
				// CurrentContext can be null; in that case only the key file is written.
				if (context != null)
				{
					// Any failure while saving into the context is swallowed, so the file write
					// below still runs.
					SetSavedKey(context, typeof(CipherLicenseProvider), EncodeBase64(data));
				}
			}
			catch
			{
			}
			string fileName = (string) GetKeyFilePath(ResourceDecryptor.GetString(8888));
			try
			{
				string path = (string) ReadSavedKey(fileName);
				WriteKeyFile(path, data);
			}
			catch (Exception)
			{
				// This runs if resolving the user path or writing there throws; the same bytes
				// then go to the common key path.
				try
				{
					string fallbackPath = CipherLicenseProvider.GetCommonKeyPath(fileName);
					// A failure here is also swallowed.
					WriteKeyFile(fallbackPath, data);
				}
				catch
				{
				}
			}
		}

		public static byte[] GetKeyBytes()
		{
			return CipherLicenseProvider.KeyData;
		}

		public static void ActivateKey(string key)
		{
			lock (CipherLicenseProvider.SyncRoot)
			{
				// The key text goes in the second string slot, whereas ActivateKeyData passes
				// bytes instead.
				new CipherLicenseProvider().ProcessLicense((LicenseContext) GetLicenseContext(), typeof(LicenseGuard), null, true, true, false, false, "", key, null, false, false, false);
			}
		}

		public static void ActivateKeyData(byte[] data)
		{
			lock (CipherLicenseProvider.SyncRoot)
			{
				new CipherLicenseProvider().ProcessLicense((LicenseContext) GetLicenseContext(), typeof(LicenseGuard), null, true, true, false, false, "", "", data, false, false, false);
			}
		}

		public LicenseGuard()
		{
			EnsureRuntime();
		}

		static LicenseGuard()
		{
			EnsureRuntime();
			current = new FeatureSwitch();
			IsInitialized = false;
		}

		internal static object GetLicenseContext()
		{
			return LicenseManager.CurrentContext;
		}

		internal static Type ToType(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static object DecodeKey(object key)
		{
			return CipherLicenseProvider.ParseKey((string) key);
		}

		internal static void PersistKey(object data)
		{
			PersistLicense((byte[]) data);
		}

		internal static object EncodeBase64(object data)
		{
			return Convert.ToBase64String((byte[]) data);
		}

		internal static void SetSavedKey(object context, Type type, object key)
		{
			((LicenseContext) context).SetSavedLicenseKey(type, (string) key);
		}

		internal static object GetKeyFilePath(object name)
		{
			return CipherLicenseProvider.GetKeyFileName((string) name);
		}

		internal static object ReadSavedKey(object fileName)
		{
			return CipherLicenseProvider.GetUserKeyPath((string) fileName);
		}

		internal static void WriteKeyFile(object path, object data)
		{
			CipherLicenseProvider.WriteAllBytes((string) path, (byte[]) data);
		}

		internal static void EnsureRuntime()
		{
			Bootstrap2.LicenseChecker.Initialize();
		}
	}
}
