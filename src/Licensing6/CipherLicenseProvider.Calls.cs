/*
 * Each method makes exactly one library or project call. Object arguments are cast to their
 * concrete types, so a wrong type throws InvalidCastException. Results come back as object or a
 * primitive. NoInlining keeps every method as a separate call at run time instead of folded into
 * its caller. Nothing here catches exceptions, so failures pass straight to the proxy that called
 * it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using App.Cryptography;
using Microsoft.Win32;

namespace Licensing6
{
    /// <summary>
    /// The single calls that the provider's proxies (CipherLicenseProvider.MachineKey.cs) wrap, each
    /// doing what its proxy's name and place say.
    /// </summary>
    internal partial class CipherLicenseProvider : LicenseProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool VerifySignatureBytes(PkcsRsaProvider rsa, byte[] data, object algorithm, byte[] signature)
        {
            // The hash algorithm arrives as object and is cast back here; a null from
            // CreateHashAlgorithm passes through the cast as null.
            return rsa.VerifyData(data, (HashAlgorithm)algorithm, signature);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateHashAlgorithm(string name)
        {
            // HashAlgorithm.Create returns null for a name it does not know.
            return HashAlgorithm.Create(name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object EncodeStringBytes(object encoding, object text)
        {
            // With UTF-16 from GetUnicodeEncoding2, each char becomes two bytes with the low byte
            // first, so 'A' gives 0x41, 0x00.
            return ((Encoding)encoding).GetBytes((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUnicodeEncoding2()
        {
            return Encoding.Unicode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object WrapStringResult(string text)
        {
            // Returns the string unchanged, typed as object.
            return text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatThreeStrings(object first, object second, object third)
        {
            // A null part adds nothing, because string concatenation treats null as empty.
            return (string)first + (string)second + (string)third;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ObtainTertiary()
        {
            // Returns GetBoardId's cached value, so only the first call queries WMI.
            return GetBoardId();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateSecondaryBuffer()
        {
            // Returns GetProcessorId's cached value.
            return GetProcessorId();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ObtainQuaternary()
        {
            // Returns GetDiskDriveName's cached value.
            return GetDiskDriveName();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceTextAll(object text, object oldValue, object newValue)
        {
            // string.Replace replaces every occurrence. An empty oldValue throws
            // ArgumentException, and a null newValue deletes the matches.
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        /// <summary>
        /// A string value from the machine's registry: key, then value name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveStringPair(string keyName, string valueName)
        {
            // Opens the key under HKEY_LOCAL_MACHINE read-only and closes it on leaving. A missing
            // key or a missing value gives an empty string.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName, false))
            {
                return key == null ? "" : Convert.ToString(key.GetValue(valueName, ""));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStringNotEqual(object first, object second)
        {
            // Compares string values, not references, and two nulls are equal.
            return (string)first != (string)second;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char GetCharAtIndex(object text, int index)
        {
            // Throws IndexOutOfRangeException when index is outside the string.
            return ((string)text)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static char ConvertIntToChar(int value)
        {
            // Convert.ToChar(int) throws OverflowException outside 0 to 65535. Example: 65 gives
            // 'A'.
            return Convert.ToChar(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimString(object text)
        {
            return ((string)text).Trim();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SplitStringByChars(object text, char[] separators)
        {
            // Adjacent separators produce empty entries, and a string with no separator comes back
            // as a one-element array.
            return ((string)text).Split(separators);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetMarshalSizeOf(Type type)
        {
            // The unmanaged size in bytes of the structure's layout, which can differ from its
            // managed size.
            return Marshal.SizeOf(type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr AllocateGlobalMemory(IntPtr size)
        {
            // AllocHGlobal memory is not tracked by the garbage collector and must be released
            // with FreeGlobalMemory.
            return Marshal.AllocHGlobal(size);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IntPtr ReallocateGlobalMemory(IntPtr pointer, IntPtr size)
        {
            // The block may move. After this call the old pointer must not be used, and the
            // returned one is the pointer to free.
            return Marshal.ReAllocHGlobal(pointer, size);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FreeGlobalMemory(IntPtr pointer)
        {
            Marshal.FreeHGlobal(pointer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PointerToStructure(IntPtr pointer, Type type)
        {
            // Copies the unmanaged bytes into a new managed object; the memory itself stays owned
            // by the caller.
            return Marshal.PtrToStructure(pointer, type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyFullName(object assembly)
        {
            // The display name: simple name, version, culture and public key token.
            return ((Assembly)assembly).FullName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSortedListValue(object list, object key)
        {
            // SortedList's indexer returns null for a missing key and throws ArgumentNullException
            // for a null key.
            return ((SortedList)list)[key];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetAssemblyNameFullName(object name)
        {
            return ((AssemblyName)name).FullName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetManifestResourceStream3(object assembly, object name)
        {
            // Returns null when the assembly has no resource of that name.
            return ((Assembly)assembly).GetManifestResourceStream((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetStreamPosition2(object stream, long position)
        {
            ((Stream)stream).Position = position;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetStreamLength2(object stream)
        {
            return ((Stream)stream).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReadBinaryBytes(object reader, int count)
        {
            // Near the end of the stream this returns fewer bytes than count, and an empty array
            // at the end.
            return ((BinaryReader)reader).ReadBytes(count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ReadBinaryInt32(object reader)
        {
            // Reads four bytes as a little-endian int, and throws EndOfStreamException if fewer
            // remain.
            return ((BinaryReader)reader).ReadInt32();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseBinaryReader(object reader)
        {
            ((BinaryReader)reader).Close();
        }

        /// <summary>
        /// A fresh trial state record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSystemInfoObject()
        {
            return new LicenseData();
        }

        /// <summary>
        /// A fresh licence state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ObtainSessionHost()
        {
            return new be.FeatureSwitch();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool CheckHostCondition()
        {
            return ihc();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object OpenRegistrySubKey(object key, object name, bool writable)
        {
            // OpenSubKey returns null when the subkey is missing; writable asks for write access.
            return ((RegistryKey)key).OpenSubKey((string)name, writable);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateRegistrySubKey(object key, object name)
        {
            // CreateSubKey opens the subkey if it exists and otherwise creates it, with write
            // access either way.
            return ((RegistryKey)key).CreateSubKey((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRegistryValue(object key, object name)
        {
            // Returns null when the value name is absent.
            return ((RegistryKey)key).GetValue((string)name);
        }

        /// <summary>
        /// SetValue creates or overwrites the value, and its registry type follows the .NET type of
        /// value.
        /// </summary>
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
        internal static object ResolveExternalObject(object assembly)
        {
            return ResourceDecryptor.hzh(assembly);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetStringLength(object text)
        {
            return ((string)text).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool FileExists(object path)
        {
            // File.Exists returns false, not an exception, for null, empty or inaccessible paths.
            return File.Exists((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetParentDirectory(object path)
        {
            // Path.GetDirectoryName returns null for a root path or a null input.
            return Path.GetDirectoryName((string)path);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSpecialFolderPath2(Environment.SpecialFolder folder)
        {
            // Returns an empty string when the folder does not exist on this system.
            return Environment.GetFolderPath(folder);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object LoadStringResource(object encoding)
        {
            // Returns a fresh Decoder from the encoding, not a string.
            return ((Encoding)encoding).GetDecoder();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeBytesWithEncoding(object encoding, object bytes)
        {
            return ((Encoding)encoding).GetString((byte[])bytes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTickCount()
        {
            // Milliseconds since system start as an int, which wraps to negative after about 24.9
            // days.
            return Environment.TickCount;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ProcessBytePair(object data, object key, object value)
        {
            return ((LicenseData)data).Save((byte[])key, (byte[])value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void WriteStreamBytes(object stream, object buffer, int offset, int count)
        {
            ((Stream)stream).Write((byte[])buffer, offset, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CloseStream(object stream)
        {
            ((Stream)stream).Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateSymmetricEncryptor(object algorithm, object key, object iv)
        {
            // The key and IV lengths must suit the algorithm, otherwise CryptographicException is
            // thrown.
            return ((SymmetricAlgorithm)algorithm).CreateEncryptor((byte[])key, (byte[])iv);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateSymmetricDecryptor(object algorithm, object key, object iv)
        {
            return ((SymmetricAlgorithm)algorithm).CreateDecryptor((byte[])key, (byte[])iv);
        }

        /// <summary>
        /// Writes the last, padded block; a second call throws NotSupportedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void FlushCryptoStream(object stream)
        {
            ((CryptoStream)stream).FlushFinalBlock();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMemoryStreamBytes(object stream)
        {
            // ToArray copies the whole buffer regardless of the current Position, and it works
            // after the stream is closed.
            return ((MemoryStream)stream).ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToBase64Text(object bytes)
        {
            return Convert.ToBase64String((byte[])bytes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FromBase64Text(object text)
        {
            // Malformed Base64 throws FormatException.
            return Convert.FromBase64String((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DecodeBytesToString(object encoding, object bytes, int index, int count)
        {
            return ((Encoding)encoding).GetString((byte[])bytes, index, count);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfSubstring(object text, object value)
        {
            // IndexOf(string) compares by the current culture. It returns -1 when the value is
            // absent and 0 for an empty value.
            return ((string)text).IndexOf((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ValidateKeyBytes(object config, object package)
        {
            return ((LicenseConfig)config).TryReadPackage((byte[])package);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ValidateSignatureBytes(object data, object text)
        {
            return ((LicenseData)data).IsValidKey((string)text);
        }

        /// <summary>
        /// Adds the entry, or replaces the value under an existing key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSortedListItem(object list, object key, object value)
        {
            ((SortedList)list)[key] = value;
        }

        /// <summary>
        /// The four methods below each cast features and forward to the matching FeatureSwitch
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyRecordHandler(object features, ao.TrialMode mode)
        {
            ((be.FeatureSwitch)features).SetMode(mode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyRecordStateA(object features, o.FeatureFlag flag)
        {
            ((be.FeatureSwitch)features).Enable(flag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyRecordStateB(object features, o.FeatureFlag flag)
        {
            ((be.FeatureSwitch)features).Disable(flag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ApplyRecordStateC(object features, o.FeatureFlag flag)
        {
            ((be.FeatureSwitch)features).Reset(flag);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static LicenseUsageMode GetLicenseUsageMode2(object context)
        {
            // Runtime or Designtime, as set on the license context.
            return ((LicenseContext)context).UsageMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSavedLicenseKeyForAssembly(object context, Type type, object assembly)
        {
            // The base LicenseContext returns null when no key is saved for the type.
            return ((LicenseContext)context).GetSavedLicenseKey(type, (Assembly)assembly);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrentAppDomain()
        {
            return AppDomain.CurrentDomain;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetLoadedAssemblies(object domain)
        {
            // A snapshot of the assemblies loaded at call time; assemblies loaded later are not
            // included.
            return ((AppDomain)domain).GetAssemblies();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ResolveNamedResource(object assembly)
        {
            // The names of all manifest resources in the assembly, or an empty array when it has
            // none.
            return ((Assembly)assembly).GetManifestResourceNames();
        }
    }
}
