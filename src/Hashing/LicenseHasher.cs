/*
 * Checks a license key and obtains a key hash by running CipherLicenseProvider.ProcessLicense
 * under its shared SyncRoot lock. It also computes a machine hash as the MD5 of a resource string.
 * ComputeKeyHash empties the static HashBytes field, runs the provider and then returns HashBytes
 * as the run left it. Both constructors call EnsureRuntime first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using App.Cryptography;
using Licensing6;

#pragma warning disable

namespace Hashing
{
	internal partial class LicenseHasher
	{
		internal static byte[] HashBytes;

		public static bool ValidateKey(byte[] key)
		{
			bool valid;
			lock (CipherLicenseProvider.SyncRoot)
			{
				// The key counts as valid when the provider returns any non-null object. Only the
				// last three flags differ from ComputeKeyHash's call.
				valid = new CipherLicenseProvider().ProcessLicense(null, typeof(Licensing4.LicenseGuard), null, true, false, false, false, "", "", key, false, true, false) != null;
			}
			return valid;
		}

		public static byte[] ComputeKeyHash(byte[] key)
		{
			HashBytes = new byte[0];
			lock (CipherLicenseProvider.SyncRoot)
			{
				// The return value is ignored here; the result is read from HashBytes.
				new CipherLicenseProvider().ProcessLicense(null, typeof(Licensing4.LicenseGuard), null, true, false, false, false, "", "", key, false, false, true);
			}
			return HashBytes;
		}

		public static byte[] ComputeMachineHash()
		{
			MD5 md5 = new MD5CryptoServiceProvider();
			// The UTF-16LE bytes of resource string 8900 are hashed, which gives a 16-byte digest.
			byte[] hash = (byte[]) ComputeHash2(md5, GetBytes2(GetUnicodeEncoding(), ResourceDecryptor.GetString(8900)));
			return hash;
		}

		public LicenseHasher()
		{
			EnsureRuntime();
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		static LicenseHasher()
		{
			EnsureRuntime();
			HashBytes = new byte[0];
		}

		internal static Type ToType(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static object GetUnicodeEncoding()
		{
			return Encoding.Unicode;
		}

		internal static object GetBytes2(object encoding, object text)
		{
			return ((Encoding) encoding).GetBytes((string) text);
		}

		internal static object ComputeHash2(object algorithm, object data)
		{
			return ((HashAlgorithm) algorithm).ComputeHash((byte[]) data);
		}

		internal static void EnsureRuntime()
		{
			Bootstrap2.LicenseChecker.Initialize();
		}
	}
}
