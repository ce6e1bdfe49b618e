/*
 * Runs CipherLicenseProvider.ProcessLicense with different flag patterns and reads back text that
 * the run leaves in the static PendingMessage field. ActivateLicense reports activation success
 * instead. Each of these methods holds the provider's SyncRoot lock while it does all of the
 * following: it clears PendingMessage, runs the provider, enables, disables and resets one
 * FeatureFlag on the FeatureSwitch from LicenseGuard.GetInstance, and captures the result.
 * ShowTrialNotice and ShowExpiredNotice only display a resource string and return false.
 */
using System;
using App.Cryptography;
using be;
using Licensing4;
using Licensing6;
using o;

#pragma warning disable

namespace Notifications
{
	internal partial class LicenseNotifier
	{
		internal static string PendingMessage;

		public static bool ShowTrialNotice()
		{
			ShowMessage(ResourceDecryptor.GetString(8892));
			return false;
		}

		public static bool ShowExpiredNotice()
		{
			ShowMessage(ResourceDecryptor.GetString(8896));
			return false;
		}

		public static string GetMessage()
		{
			string message;
			lock (CipherLicenseProvider.SyncRoot)
			{
				// Cleared first, so the returned text can only come from this run.
				PendingMessage = "";
				new CipherLicenseProvider().ProcessLicense(null, typeof(Licensing4.LicenseGuard), null, true, false, true, false, "", "", null, false, false, false);
				// The Messaging flag is enabled, disabled and reset in that order, and each step
				// fetches the instance again.
				EnableFeature(GetContext(), FeatureFlag.Messaging);
				DisableFeature(GetContext(), FeatureFlag.Messaging);
				ResetFeature(GetContext(), FeatureFlag.Messaging);
				message = PendingMessage;
			}
			return message;
		}

		public static string BuildMessage(bool first, bool second, bool third, bool fourth, bool fifth, bool sixth)
		{
			string message;
			lock (CipherLicenseProvider.SyncRoot)
			{
				PendingMessage = "";
				// The provider formats the six booleans into the first string slot.
				new CipherLicenseProvider().ProcessLicense(null, typeof(Licensing4.LicenseGuard), null, true, false, true, false, (string) EncodeOptions(first, second, third, fourth, fifth, sixth), "", null, false, false, false);
				// GetContext also returns LicenseGuard.GetInstance, so mixing the two calls
				// reaches the same instance source.
				EnableFeature(LicenseGuard.GetInstance(), FeatureFlag.Messaging);
				DisableFeature(GetContext(), FeatureFlag.Messaging);
				ResetFeature(LicenseGuard.GetInstance(), FeatureFlag.Messaging);
				message = PendingMessage;
			}
			return message;
		}

		public static bool ActivateLicense(string key)
		{
			bool activated;
			lock (CipherLicenseProvider.SyncRoot)
			{
				// A null result means the key was not accepted; no flag is touched and false is
				// returned.
				if (new CipherLicenseProvider().ProcessLicense(null, typeof(Licensing4.LicenseGuard), null, true, false, false, true, key, "", null, false, false, false) == null)
				{
					activated = false;
				}
				else
				{
					// KeyActivation is cycled the same way that Messaging is in the message
					// methods.
					EnableFeature(GetContext(), FeatureFlag.KeyActivation);
					DisableFeature(GetContext(), FeatureFlag.KeyActivation);
					ResetFeature(GetContext(), FeatureFlag.KeyActivation);
					activated = true;
				}
			}
			return activated;
		}

		public LicenseNotifier()
		{
			EnsureRuntime();
		}

		static LicenseNotifier()
		{
			EnsureRuntime();
			PendingMessage = "";
		}

		internal static void ShowMessage(object message)
		{
			CipherLicenseProvider.ShowMessage((string) message);
		}

		internal static Type ToType(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static object GetContext()
		{
			return LicenseGuard.GetInstance();
		}

		internal static void EnableFeature(object features, FeatureFlag flag)
		{
			((FeatureSwitch) features).Enable(flag);
		}

		internal static void DisableFeature(object features, FeatureFlag flag)
		{
			((FeatureSwitch) features).Disable(flag);
		}

		internal static object EncodeOptions(bool first, bool second, bool third, bool fourth, bool fifth, bool sixth)
		{
			return CipherLicenseProvider.FormatFlags(first, second, third, fourth, fifth, sixth);
		}

		internal static void ResetFeature(object features, FeatureFlag flag)
		{
			((FeatureSwitch) features).Reset(flag);
		}

		internal static void EnsureRuntime()
		{
			Bootstrap2.LicenseChecker.Initialize();
		}
	}
}
