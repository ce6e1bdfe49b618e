/*
 * Supports license and trial checking in three ways: object-typed wrappers around registry,
 * stream, text, process and lock calls; small LicenseValidator and ProviderLicense types wired to
 * LicenseManager; and an RSA implementation built on ModularArithmetic. The RSA key is loaded with
 * FromXmlString or ImportParameters into shared big-number fields, while keySizeBytes is fixed by
 * the constructor and sets the length of every block. Signing flows SignData → GetHashKind → hash
 * → SignPreHashed (PKCS#1 v1.5 type 1 block) → PrivateDecrypt. Verification flows VerifyData →
 * VerifyPreHashed → PublicEncrypt and then checks the padding. A key must be loaded before any
 * encrypt, decrypt, sign or verify call, or the null checks throw.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using App.Cryptography;
using Bootstrap2;

namespace Licensing6
{
    internal partial class CipherLicenseProvider : LicenseProvider
    {
        private partial class CountTrialCheck
        {

            /// <summary>
            /// Each wrapper casts its object arguments to the concrete type and makes one call, so
            /// an argument of the wrong type fails with InvalidCastException here rather than at
            /// the caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object OpenRegistrySubKey(object key, object name, bool writable)
            {
                // RegistryKey.OpenSubKey returns null when the subkey does not exist, so callers
                // must test the result before using it as a key.
                return ((RegistryKey)key).OpenSubKey((string)name, writable);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object CreateRegistrySubKey(object key, object name)
            {
                // CreateSubKey opens the subkey if it already exists and creates it otherwise, so
                // repeated calls with the same name do not fail.
                return ((RegistryKey)key).CreateSubKey((string)name);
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
            /// Forwards the value to ResourceDecryptor.hzh unchanged and returns whatever that call
            /// yields.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ResolveValue(object value)
            {
                return ResourceDecryptor.hzh(value);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int GetStringLength(object text)
            {
                // A null argument casts to a null string, and reading Length on it throws
                // NullReferenceException.
                return ((string)text).Length;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetDirectoryPath(object path)
            {
                // Path.GetDirectoryName returns null for a root path or a null input, so the
                // result can be null.
                return Path.GetDirectoryName((string)path);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object TransformBlocks(object data, object first, object second)
            {
                // Calls Save on the LicenseData instance with the two byte arrays in the given
                // order; swapping first and second changes what Save receives.
                return ((CipherLicenseProvider.LicenseData)data).Save((byte[])first, (byte[])second);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetEncodingBytes(object encoding, object text)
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
            /// The next four wrappers only forward to jsv, jsw, jsq and jsr on the cast
            /// be.FeatureSwitch instance, passing the flag through unchanged.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void StoreKeyBlob(object featureSwitch, o.FeatureFlag flag)
            {
                ((be.FeatureSwitch)featureSwitch).jsv(flag);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static ao.TrialMode GetDigest(object featureSwitch)
            {
                return ((be.FeatureSwitch)featureSwitch).jsw();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static o.FeatureFlag GetKeyBlob(object featureSwitch)
            {
                return ((be.FeatureSwitch)featureSwitch).jsq();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void SetKeyBlob(object featureSwitch, o.FeatureFlag flag)
            {
                ((be.FeatureSwitch)featureSwitch).jsr(flag);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ReplaceText(object text, object oldValue, object newValue)
            {
                return ((string)text).Replace((string)oldValue, (string)newValue);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetCurrentProcess()
            {
                return Process.GetCurrentProcess();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static IntPtr GetMainWindowHandle(object process)
            {
                // MainWindowHandle is IntPtr.Zero when the process has no main window, for example
                // before a form is shown.
                return ((Process)process).MainWindowHandle;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ShowMessageText(object message)
            {
                CipherLicenseProvider.ShowMessage((string)message);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ExitMonitor(object lockObject)
            {
                // Monitor.Exit throws SynchronizationLockException if the calling thread does not
                // hold the lock, so each call must pair with an earlier Monitor.Enter on the same
                // object and thread.
                Monitor.Exit(lockObject);
            }
        }


        [LicenseProvider(typeof(CipherLicenseProvider))]
        private partial class LicenseValidator
        {

            /// <summary>
            /// The LicenseProvider attribute on this class makes LicenseManager.Validate ask
            /// CipherLicenseProvider for a license; Validate throws LicenseException when none is
            /// granted.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void ValidateLicense()
            {
                ValidateLicenseFor(typeof(LicenseValidator));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LicenseValidator()
            {
                // Runs LicenseChecker.Startup before the constructor returns, so every new
                // instance goes through that startup first.
                InitializeLicensing();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
            {
                return Type.GetTypeFromHandle(handle);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ValidateLicenseFor(Type type)
            {
                // Validate(Type) gives no license object back; it returns normally on success and
                // throws on failure.
                LicenseManager.Validate(type);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeLicensing()
            {
                LicenseChecker.Startup();
            }
        }


        private partial class ProviderLicense : License
        {
            /// <summary>
            /// Holds the object the license was issued for; only the constructor writes it.
            /// </summary>
            private object licensedInstance;
            private string keyValue;
            /// <summary>
            /// Startup runs before the fields are assigned, so the instance and key are stored only
            /// after LicenseChecker.Startup has returned.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ProviderLicense(object instance, string key)
            {
                InitializeLicense();
                licensedInstance = instance;
                keyValue = key;
            }

            public override string LicenseKey
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Returns the key string exactly as passed to the constructor, including null.
                    return keyValue;
                }
            }
            /// <summary>
            /// No resources are owned here, so Dispose leaves both fields as they are.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void Dispose()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeLicense()
            {
                LicenseChecker.Startup();
            }
        }

        internal partial class PkcsRsaProvider : RSA
        {
            /// <summary>
            /// These are the block-type bytes written at index 1: 1 by SignPreHashed for signatures
            /// and 2 by PadForEncryption for encryption.
            /// </summary>
            private const int BlockTypeSign = 1;
            private const int BlockTypeEncrypt = 2;
            /// <summary>
            /// Holds 18 prefix bytes copied ahead of a 16-byte MD-family hash; byte 13 of the copy
            /// is overwritten with the hash kind, and VerifyPreHashed zeroes that byte before
            /// comparing.
            /// </summary>
            private static byte[] sha256Prefix;
            /// <summary>
            /// Holds 15 prefix bytes placed in front of a 20-byte Sha1 hash, giving a 35-byte
            /// payload.
            /// </summary>
            private static byte[] sha1Prefix;
            /// <summary>
            /// Gives the length of every RSA block in bytes; inputs to PublicEncrypt and
            /// PrivateDecrypt must be exactly this long, and outputs are padded to it.
            /// </summary>
            private int keySizeBytes;
            private CipherLicenseProvider.ModularArithmetic modulus;
            private CipherLicenseProvider.ModularArithmetic exponent;
            private CipherLicenseProvider.ModularArithmetic primeP;
            private CipherLicenseProvider.ModularArithmetic primeQ;
            private CipherLicenseProvider.ModularArithmetic exponentDp;
            private CipherLicenseProvider.ModularArithmetic exponentDq;
            private CipherLicenseProvider.ModularArithmetic coefficientQInv;
            /// <summary>
            /// Holds the key as ModularArithmetic values; null means the value was not supplied.
            /// PublicEncrypt needs modulus and exponent, and PrivateDecrypt needs privateExponent
            /// and modulus.
            /// </summary>
            private CipherLicenseProvider.ModularArithmetic privateExponent;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PkcsRsaProvider()
            {
                EnsureInitialized();
                // Sets 256 bytes, which KeySize reports as 2048 bits.
                keySizeBytes = 256;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PkcsRsaProvider(int keySize)
            {
                EnsureInitialized();
                // Integer division drops any remainder, so keySize 1020 gives 127 bytes and
                // KeySize later reports 1016.
                keySizeBytes = keySize / 8;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void FromXmlString(string xmlString)
            {
                // Parsing uses a pull loop: MoveToContent skips whitespace and comments and stops
                // on the next element, end tag or text, or None at end of input.
                StringReader stringReader = new StringReader(xmlString);
                XmlTextReader reader = new XmlTextReader(stringReader);
                // DTD processing is prohibited, so a document that declares a DTD throws instead
                // of being expanded.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                XmlNodeType nodeType;
                string elementName;
                CipherLicenseProvider.ModularArithmetic cleared = null;
                privateExponent = null;
                // All key fields are cleared first, so values left from a previous key never mix
                // with the new one; fields the XML leaves out stay null.
                modulus = exponent = primeP = primeQ = exponentDp = exponentDq = coefficientQInv = cleared;
                while (true)
                {
                    nodeType = MoveToContentNode(reader);
                    XmlNodeType xmlNodeType = nodeType;
                    if (xmlNodeType == XmlNodeType.None)
                    {
                        break;
                    }
                    // Each element name is compared without regard to case against eight strings
                    // from ResourceDecryptor, one per key field. The first match reads the
                    // element's Base64 text into that field, and a later duplicate element
                    // overwrites it.
                    if (xmlNodeType == XmlNodeType.Element)
                    {
                        elementName = (string)GetElementName(reader);
                        if (ReadBigNumberElement(reader, elementName, ResourceDecryptor.GetString(8724), ref modulus))
                        {
                        }
                        else if (ReadBigNumberElement(reader, elementName, ResourceDecryptor.GetString(8728), ref exponent))
                        {
                        }
                        else if (ReadBigNumberElement(reader, elementName, ResourceDecryptor.GetString(8732), ref primeP))
                        {
                        }
                        else if (ReadBigNumberElement(reader, elementName, ResourceDecryptor.GetString(8736), ref primeQ))
                        {
                        }
                        else if (ReadBigNumberElement(reader, elementName, ResourceDecryptor.GetString(8740), ref exponentDp))
                        {
                        }
                        else if (ReadBigNumberElement(reader, elementName, ResourceDecryptor.GetString(8744), ref exponentDq))
                        {
                        }
                        else if (ReadBigNumberElement(reader, elementName, ResourceDecryptor.GetString(8748), ref coefficientQInv))
                        {
                        }
                        else if (ReadBigNumberElement(reader, elementName, ResourceDecryptor.GetString(8752), ref privateExponent))
                        {
                        }
                        else
                        {
                            // An element that matches no field, such as an enclosing root, passes
                            // through ReadString, which consumes any text directly inside it and
                            // moves on so the loop reaches its children.
                            ReadTextValue(reader);
                        }
                    }
                    else
                    {
                        // Only end tags are accepted outside elements; stray top-level text or any
                        // other node type throws ArgumentException with no message.
                        if (xmlNodeType != XmlNodeType.EndElement)
                        {
                            throw new ArgumentException();
                        }
                        // After ReadString, the reader sits on the closing tag of the element just
                        // read; consuming it here moves the loop on to the next sibling.
                        ReadEndElementNode(reader);
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override void ImportParameters(RSAParameters parameters)
            {
                // Modulus and Exponent are always wrapped; the private parts become null when the
                // RSAParameters field is null, which leaves a public-only key.
                modulus = new CipherLicenseProvider.ModularArithmetic(parameters.Modulus);
                exponent = new CipherLicenseProvider.ModularArithmetic(parameters.Exponent);
                primeP = !IsSameReference(parameters.P, null) ? new CipherLicenseProvider.ModularArithmetic(parameters.P) : null;
                primeQ = !IsSameReference(parameters.Q, null) ? new CipherLicenseProvider.ModularArithmetic(parameters.Q) : null;
                exponentDp = !IsSameReference(parameters.DP, null) ? new CipherLicenseProvider.ModularArithmetic(parameters.DP) : null;
                exponentDq = !IsSameReference(parameters.DQ, null) ? new CipherLicenseProvider.ModularArithmetic(parameters.DQ) : null;
                coefficientQInv = !IsSameReference(parameters.InverseQ, null) ? new CipherLicenseProvider.ModularArithmetic(parameters.InverseQ) : null;
                privateExponent = !IsSameReference(parameters.D, null) ? new CipherLicenseProvider.ModularArithmetic(parameters.D) : null;
            }

            /// <summary>
            /// With includePrivateParameters true, every private field must be set, because
            /// ExportValueBytes calls GetBytes on each one.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override RSAParameters ExportParameters(bool includePrivateParameters)
            {
                RSAParameters parameters;
                parameters = default(RSAParameters);
                parameters.Modulus = (byte[])ExportValueBytes(modulus);
                parameters.Exponent = (byte[])ExportValueBytes(exponent);
                if (includePrivateParameters)
                {
                    parameters.P = (byte[])ExportValueBytes(primeP);
                    parameters.Q = (byte[])ExportValueBytes(primeQ);
                    parameters.DP = (byte[])ExportValueBytes(exponentDp);
                    parameters.DQ = (byte[])ExportValueBytes(exponentDq);
                    parameters.InverseQ = (byte[])ExportValueBytes(coefficientQInv);
                    parameters.D = (byte[])ExportValueBytes(privateExponent);
                }
                return parameters;
            }

            /// <summary>
            /// Computes data^exponent mod modulus, which is raw RSA with no padding.
            /// PadForEncryption and VerifyPreHashed build or check the padding around this call.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte[] PublicEncrypt(byte[] data)
            {
                if (data.Length != keySizeBytes)
                {
                    throw new ArgumentException(ResourceDecryptor.GetString(8756));
                }
                if (IsSameReference(modulus, null))
                {
                    throw new ArgumentException(ResourceDecryptor.GetString(8760));
                }
                CipherLicenseProvider.ModularArithmetic value = new CipherLicenseProvider.ModularArithmetic(data);
                // The input read as a number must be below the modulus; otherwise the result would
                // wrap and not match the input after a round trip.
                if (IsGreaterOrEqual(value, modulus))
                {
                    throw new ArgumentException(ResourceDecryptor.GetString(8764));
                }
                value = (CipherLicenseProvider.ModularArithmetic)ModPow(value, exponent, modulus);
                byte[] result = (byte[])ExportValueBytes(value);
                // A short exported value is padded with zero bytes on the left, so the caller
                // always gets keySizeBytes bytes back.
                return LeftPadToLength(result, keySizeBytes);
            }

            /// <summary>
            /// Computes data^privateExponent mod modulus by plain exponentiation using
            /// privateExponent alone. SignPreHashed and UnpadDecryption call it as the private-key
            /// operation.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte[] PrivateDecrypt(byte[] data)
            {
                if (data.Length != keySizeBytes)
                {
                    throw new ArgumentException(ResourceDecryptor.GetString(8768));
                }
                // After Dispose, or for a key imported without D, privateExponent is null and this
                // throws before any arithmetic.
                if (IsSameReference(privateExponent, null))
                {
                    throw new ArgumentException(ResourceDecryptor.GetString(8772));
                }
                CipherLicenseProvider.ModularArithmetic value = new CipherLicenseProvider.ModularArithmetic(data);
                if (IsGreaterOrEqual(value, modulus))
                {
                    throw new ArgumentException(ResourceDecryptor.GetString(8776));
                }
                value = (CipherLicenseProvider.ModularArithmetic)ModPow(value, privateExponent, modulus);
                byte[] result = (byte[])ExportValueBytes(value);
                return LeftPadToLength(result, keySizeBytes);
            }

            /// <summary>
            /// Returns true only when primeP·primeQ equals the modulus and the value from
            /// Mod(exponent, phi) equals 1. Example: p=5, q=11 gives n=55 and phi=4·10=40; for
            /// exponent 3, gcd(3,40)=1 so the result is true, and for exponent 5, gcd(5,40)=5 so it
            /// is false.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool CheckPrimes()
            {
                CipherLicenseProvider.ModularArithmetic product = (CipherLicenseProvider.ModularArithmetic)Multiply(primeP, primeQ);
                if (IsNotEqual(product, modulus))
                {
                    return false;
                }
                CipherLicenseProvider.ModularArithmetic pMinusOne = (CipherLicenseProvider.ModularArithmetic)Subtract(primeP, FromInt(1));
                CipherLicenseProvider.ModularArithmetic qMinusOne = (CipherLicenseProvider.ModularArithmetic)Subtract(primeQ, FromInt(1));
                CipherLicenseProvider.ModularArithmetic phi = (CipherLicenseProvider.ModularArithmetic)Multiply(pMinusOne, qMinusOne);
                // Mod calls Gcd, so this holds gcd(exponent, phi), and the next test checks that
                // the exponent and phi share no factor.
                CipherLicenseProvider.ModularArithmetic check = (CipherLicenseProvider.ModularArithmetic)Mod(exponent, phi);
                if (IsNotEqualToUInt(check, 1u))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Builds a PKCS#1 v1.5 type 2 block: 00 02, at least 8 nonzero random bytes, 00, then
            /// the data. It then encrypts the block with the public key. OAEP is refused.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte[] PadForEncryption(byte[] data, bool useOaep)
            {
                if (useOaep)
                {
                    throw new ArgumentException(ResourceDecryptor.GetString(8780));
                }
                int dataLength = data.Length;
                // Three bytes are fixed overhead. With a 256-byte key and 16 bytes of data, the
                // padding is 256−3−16=237 bytes; data longer than 245 bytes leaves fewer than 8
                // bytes and throws.
                int paddingLength = keySizeBytes - 3 - dataLength;
                if (paddingLength < 8)
                {
                    throw new ArgumentException(ResourceDecryptor.GetString(8784));
                }
                byte[] block = new byte[keySizeBytes];
                block[0] = 0;
                block[1] = 2;
                byte[] padding = new byte[paddingLength];
                RNGCryptoServiceProvider random = new RNGCryptoServiceProvider();
                FillRandomBytes(random, padding);
                // The padding must contain no zero byte, because a zero marks where the data
                // starts. A zero at position i is replaced by (byte)i, and at every i where
                // (byte)i is 0 (i = 0, 256, …) the byte is set to 1, so no padding byte ends as
                // zero.
                for (int i = 0; i < paddingLength; i++)
                {
                    if (padding[i] == 0)
                    {
                        padding[i] = (byte)i;
                    }
                    if ((byte)i == 0)
                    {
                        padding[i] = 1;
                    }
                }
                CopyBytes(padding, 0, block, 2, paddingLength);
                // The zero separator sits right after the padding, and the data fills the rest of
                // the block, ending at its last byte.
                block[paddingLength + 2] = 0;
                Array.Copy(data, 0, block, paddingLength + 3, dataLength);
                return PublicEncrypt(block);
            }

            /// <summary>
            /// Reverses PadForEncryption: decrypts with the private key, requires the block to
            /// start with 00 02, and returns everything after the first zero byte found from index
            /// 2. A block with no zero before its last byte throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte[] UnpadDecryption(byte[] data, bool useOaep)
            {
                if (useOaep)
                {
                    throw new ArgumentException(ResourceDecryptor.GetString(8788));
                }
                byte[] block = PrivateDecrypt(data);
                if (block[0] != 0 || block[1] != 2)
                {
                    throw new ArgumentException(ResourceDecryptor.GetString(8792));
                }
                // The search stops one byte short of the end, so a zero in the last position is
                // not treated as the separator.
                for (int length = block.Length, i = 2; i < length - 1; i++)
                {
                    if (block[i] == 0)
                    {
                        // Moves past the separator. With a 256-byte block and the first zero at
                        // index 239, the result is the 16 bytes at indexes 240 through 255.
                        i++;
                        int resultLength = length - i;
                        byte[] result = new byte[resultLength];
                        CopyBytes(block, i, result, 0, resultLength);
                        return result;
                    }
                }
                throw new ArgumentException(ResourceDecryptor.GetString(8796));
            }

            /// <summary>
            /// Compares the given OID, ignoring case, with the OIDs that CryptoConfig maps two
            /// looked-up names to; the first gives Md5 and the second Sha1, and any other OID
            /// throws.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CipherLicenseProvider.PkcsRsaProvider.SignatureHashKind MapHashAlgorithm(string oid)
            {
                CipherLicenseProvider.PkcsRsaProvider.SignatureHashKind kind;
                if (CompareStrings(oid, MapHashNameToOid(ResourceDecryptor.GetString(8800)), true) == 0)
                {
                    kind = SignatureHashKind.Md5;
                }
                else if (CompareStrings(oid, CryptoConfig.MapNameToOID(ResourceDecryptor.GetString(8804)), true) == 0)
                {
                    kind = SignatureHashKind.Sha1;
                }
                else
                {
                    throw new ArgumentException(ResourceDecryptor.GetString(8808));
                }
                return kind;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte[] SignWithHashName(byte[] hash, string oid)
            {
                CipherLicenseProvider.PkcsRsaProvider.SignatureHashKind kind = MapHashAlgorithm(oid);
                return SignPreHashed(hash, kind);
            }

            /// <summary>
            /// Builds a PKCS#1 v1.5 type 1 block, 00 01, 0xFF padding, 00, then the payload, and
            /// signs it with PrivateDecrypt. Md-family kinds need a 16-byte hash and a 34-byte
            /// payload, Sha1 needs 20 bytes and 35, and None signs the hash bytes as given.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte[] SignPreHashed(byte[] hash, CipherLicenseProvider.PkcsRsaProvider.SignatureHashKind kind)
            {
                int hashLength = hash.Length;
                int paddingLength = 0;
                byte[] block;
                int i;
                switch (kind)
                {
                    case SignatureHashKind.None:
                        paddingLength = keySizeBytes - 3 - hashLength;
                        break;
                    case SignatureHashKind.Md2:
                    case SignatureHashKind.Md4:
                    case SignatureHashKind.Md5:
                        if (hashLength != 16)
                        {
                            throw new ArgumentException(ResourceDecryptor.GetString(8812));
                        }
                        // With a 256-byte key, the padding is 256−3−34=219 bytes of 0xFF.
                        paddingLength = keySizeBytes - 3 - 34;
                        break;
                    case SignatureHashKind.Sha1:
                        if (hashLength != 20)
                        {
                            throw new ArgumentException(ResourceDecryptor.GetString(8816));
                        }
                        paddingLength = keySizeBytes - 3 - 35;
                        break;
                }
                // A kind not named in the switch leaves paddingLength at 0, so it throws here too.
                // A key too short for the payload also leaves fewer than 8 bytes of padding and
                // throws.
                if (paddingLength < 8)
                {
                    throw new ArgumentException(ResourceDecryptor.GetString(8820));
                }
                block = new byte[keySizeBytes];
                block[0] = 0;
                block[1] = 1;
                for (i = 0; i < paddingLength; i++)
                {
                    block[i + 2] = 255;
                }
                block[paddingLength + 2] = 0;
                switch (kind)
                {
                    case SignatureHashKind.None:
                        CopyBytes(hash, 0, block, paddingLength + 3, hashLength);
                        break;
                    case SignatureHashKind.Md2:
                    case SignatureHashKind.Md4:
                    case SignatureHashKind.Md5:
                        CopyBytes(sha256Prefix, 0, block, paddingLength + 3, 18);
                        // The byte at offset 13 of the payload carries the hash kind, which lets
                        // one prefix serve Md2, Md4 and Md5; VerifyPreHashed checks this byte
                        // against its own kind.
                        block[paddingLength + 3 + 13] = (byte)kind;
                        CopyBytes(hash, 0, block, paddingLength + 3 + 18, hashLength);
                        break;
                    case SignatureHashKind.Sha1:
                        CopyBytes(sha1Prefix, 0, block, paddingLength + 3, 15);
                        Array.Copy(hash, 0, block, paddingLength + 3 + 15, hashLength);
                        break;
                }
                // Block byte 0 is zero, so the block read as a number stays below a modulus that
                // fills keySizeBytes, as PrivateDecrypt requires.
                return PrivateDecrypt(block);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool VerifyWithHashName(byte[] hash, string oid, byte[] signature)
            {
                CipherLicenseProvider.PkcsRsaProvider.SignatureHashKind kind = MapHashAlgorithm(oid);
                return VerifyPreHashed(hash, signature, kind);
            }

            /// <summary>
            /// Returns false instead of throwing when the signature has the wrong length or the
            /// recovered block is malformed. It requires 00 01, then 0xFF bytes up to a zero
            /// separator, then a payload whose length selects the check.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool VerifyPreHashed(byte[] hash, byte[] signature, CipherLicenseProvider.PkcsRsaProvider.SignatureHashKind kind)
            {
                int signatureLength = signature.Length;
                if (signatureLength != keySizeBytes)
                {
                    return false;
                }
                // Applying the public exponent to the signature recovers the block that
                // SignPreHashed built.
                byte[] block = PublicEncrypt(signature);
                if (block[0] != 0 || block[1] != 1)
                {
                    return false;
                }
                for (int length = block.Length, i = 2; i < length - 1; i++)
                {
                    byte current = block[i];
                    if (current == 0)
                    {
                        i++;
                        int remaining = length - i;
                        // A 34-byte payload is taken as an MD-family DigestInfo. The kind byte at
                        // offset 13 must equal the caller's kind and is then zeroed, so the
                        // 18-byte prefix comparison passes only if sha256Prefix holds zero at that
                        // position.
                        if (remaining == 34)
                        {
                            if (block[i + 13] != (byte)kind)
                            {
                                return false;
                            }
                            block[i + 13] = 0;
                            if (!MatchBytes(block, i, sha256Prefix, 0, 18))
                            {
                                return false;
                            }
                            return MatchBytes(block, i + 18, hash, 0, 16);
                        }
                        else if (remaining == 35 && kind == SignatureHashKind.Sha1)
                        {
                            if (!MatchBytes(block, i, sha1Prefix, 0, 15))
                            {
                                return false;
                            }
                            return MatchBytes(block, i + 15, hash, 0, 20);
                        }
                        else
                        {
                            // For None, the payload must be exactly the hash, with the same length
                            // and the same bytes.
                            return remaining == hash.Length && kind == SignatureHashKind.None && MatchBytes(block, i, hash, 0, remaining);
                        }
                    }
                    else if (current != 255)
                    {
                        break;
                    }
                }
                return false;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte[] SignData(byte[] data, HashAlgorithm algorithm)
            {
                // The kind is resolved before hashing, so an unsupported algorithm throws before
                // any hash is computed.
                CipherLicenseProvider.PkcsRsaProvider.SignatureHashKind kind = GetHashKind(algorithm);
                byte[] hash = (byte[])ComputeHashBytes(algorithm, data);
                byte[] signature = SignPreHashed(hash, kind);
                return signature;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool VerifyData(byte[] data, HashAlgorithm algorithm, byte[] signature)
            {
                CipherLicenseProvider.PkcsRsaProvider.SignatureHashKind kind = GetHashKind(algorithm);
                byte[] hash = (byte[])ComputeHashBytes(algorithm, data);
                return VerifyPreHashed(hash, signature, kind);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override byte[] EncryptValue(byte[] rgb)
            {
                // EncryptValue and DecryptValue perform raw RSA with no padding, and they carry
                // the same length and range checks as PublicEncrypt and PrivateDecrypt.
                return PublicEncrypt(rgb);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override byte[] DecryptValue(byte[] rgb)
            {
                return PrivateDecrypt(rgb);
            }
            public override string KeyExchangeAlgorithm
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return ResourceDecryptor.GetString(8824);
                }
            }
            public override string SignatureAlgorithm
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return ResourceDecryptor.GetString(8828);
                }
            }
            public override int KeySize
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    // Reports bits from the byte count fixed at construction; the setter always
                    // throws, so the size cannot change after construction.
                    return keySizeBytes * 8;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    throw new ArgumentException();
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override void Dispose(bool disposing)
            {
                // Drops every key reference. Later calls then fail the null checks: PublicEncrypt
                // on modulus, and PrivateDecrypt on privateExponent.
                CipherLicenseProvider.ModularArithmetic cleared = null;
                privateExponent = null;
                modulus = exponent = primeP = primeQ = exponentDp = exponentDq = coefficientQInv = cleared;
            }

            /// <summary>
            /// Compares count bytes from the two offsets and returns false at the first difference;
            /// count 0 returns true.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool MatchBytes(byte[] first, int firstOffset, byte[] second, int secondOffset, int count)
            {
                for (int i = 0; i < count; i++)
                {
                    if (first[i + firstOffset] != second[i + secondOffset])
                    {
                        return false;
                    }
                }
                return true;
            }

            /// <summary>
            /// Returns the same array when it is already long enough, including when it is longer
            /// than length; otherwise it returns a new array of length bytes with zeros in front.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private byte[] LeftPadToLength(byte[] data, int length)
            {
                int dataLength = data.Length;
                if (dataLength >= length)
                {
                    return data;
                }
                byte[] result = new byte[length];
                int padLength = length - dataLength;
                for (int i = 0; i < padLength; i++)
                {
                    result[i] = 0;
                }
                CopyBytes(data, 0, result, padLength, dataLength);
                return result;
            }

            /// <summary>
            /// Converts any value, not only the modulus, to Base64 of the bytes from GetBytes.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private string ModulusToBase64(CipherLicenseProvider.ModularArithmetic value)
            {
                byte[] bytes = (byte[])ExportValueBytes(value);
                return (string)ToBase64(bytes);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private bool ReadBigNumberElement(XmlReader reader, string elementName, string expectedName, ref CipherLicenseProvider.ModularArithmetic target)
            {
                // Returns false without reading when the names differ, so FromXmlString can try
                // the next field on the same reader position.
                if (CompareStrings(elementName, expectedName, true) != 0)
                {
                    return false;
                }
                string text = (string)ReadTextValue(reader);
                // Convert.FromBase64String throws FormatException on text that is not valid
                // Base64, which stops FromXmlString partway with some fields already set.
                byte[] bytes = (byte[])FromBase64(text);
                CipherLicenseProvider.ModularArithmetic value = new CipherLicenseProvider.ModularArithmetic(bytes);
                target = value;
                return true;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private CipherLicenseProvider.PkcsRsaProvider.SignatureHashKind GetHashKind(HashAlgorithm algorithm)
            {
                // Matching is on the exact runtime type, so other MD5 or SHA1 implementations and
                // subclasses of these two throw ArgumentException.
                Type algorithmType = algorithm.GetType();
                if (IsSameReference(algorithmType, typeof(MD5CryptoServiceProvider)))
                {
                    return SignatureHashKind.Md5;
                }
                if (IsSameReference(algorithmType, typeof(SHA1CryptoServiceProvider)))
                {
                    return SignatureHashKind.Sha1;
                }
                throw new ArgumentException(ResourceDecryptor.GetString(8832));
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void EnsureInitialized()
            {
                LicenseChecker.Startup();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static XmlNodeType MoveToContentNode(object reader)
            {
                return ((XmlReader)reader).MoveToContent();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object GetElementName(object reader)
            {
                return ((XmlReader)reader).Name;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ReadTextValue(object reader)
            {
                // ReadString returns the text of the current element and stops at the next markup,
                // returning an empty string when none comes first.
                return ((XmlReader)reader).ReadString();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void ReadEndElementNode(object reader)
            {
                ((XmlReader)reader).ReadEndElement();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsSameReference(object first, object second)
            {
                return object.ReferenceEquals(first, second);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ExportValueBytes(object value)
            {
                return ((CipherLicenseProvider.ModularArithmetic)value).GetBytes();
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsGreaterOrEqual(object left, object right)
            {
                return (CipherLicenseProvider.ModularArithmetic)left >= (CipherLicenseProvider.ModularArithmetic)right;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ModPow(object value, object power, object mod)
            {
                // Three operands are cast and passed through; the order is base, then power, then
                // modulus.
                return ((CipherLicenseProvider.ModularArithmetic)value).ModPow((CipherLicenseProvider.ModularArithmetic)power, (CipherLicenseProvider.ModularArithmetic)mod);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object Multiply(object left, object right)
            {
                return (CipherLicenseProvider.ModularArithmetic)left * (CipherLicenseProvider.ModularArithmetic)right;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsNotEqual(object left, object right)
            {
                return (CipherLicenseProvider.ModularArithmetic)left != (CipherLicenseProvider.ModularArithmetic)right;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object FromInt(int value)
            {
                return (CipherLicenseProvider.ModularArithmetic)value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object Subtract(object left, object right)
            {
                return (CipherLicenseProvider.ModularArithmetic)left - (CipherLicenseProvider.ModularArithmetic)right;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object Mod(object value, object other)
            {
                // Returns value.Gcd(other), which CheckPrimes uses as gcd(exponent, phi).
                return ((CipherLicenseProvider.ModularArithmetic)value).Gcd((CipherLicenseProvider.ModularArithmetic)other);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool IsNotEqualToUInt(object value, uint number)
            {
                return (CipherLicenseProvider.ModularArithmetic)value != number;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void FillRandomBytes(object generator, object buffer)
            {
                ((RandomNumberGenerator)generator).GetBytes((byte[])buffer);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void CopyBytes(object source, int sourceIndex, object destination, int destinationIndex, int length)
            {
                Array.Copy((Array)source, sourceIndex, (Array)destination, destinationIndex, length);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object MapHashNameToOid(object name)
            {
                return CryptoConfig.MapNameToOID((string)name);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static int CompareStrings(object first, object second, bool ignoreCase)
            {
                return string.Compare((string)first, (string)second, ignoreCase);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ComputeHashBytes(object algorithm, object data)
            {
                return ((HashAlgorithm)algorithm).ComputeHash((byte[])data);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object ToBase64(object data)
            {
                return Convert.ToBase64String((byte[])data);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static object FromBase64(object text)
            {
                return Convert.FromBase64String((string)text);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static Type ToRuntimeType(RuntimeTypeHandle handle)
            {
                return Type.GetTypeFromHandle(handle);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static void InitializeArrayData(object array, RuntimeFieldHandle field)
            {
                // Fills the array from the static data behind the field handle; the array's length
                // and element type must match that data.
                RuntimeHelpers.InitializeArray((Array)array, field);
            }
        }

        private partial class ModularArithmetic
        {
            /// <summary>
            /// Stores the number in 32-bit words, with wordCount giving how many of the allocated
            /// words are in use.
            /// </summary>
            private uint wordCount;
            private uint[] digits;

            /// <summary>
            /// Allocates length words, all zero, and marks every one as in use; the tag argument is
            /// not read.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ModularArithmetic(CipherLicenseProvider.ModularArithmetic.SizeTag tag, uint length)
            {
                EnsureInitialized();
                wordCount = 1u;
                digits = new uint[length];
                wordCount = length;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ModularArithmetic(CipherLicenseProvider.ModularArithmetic other)
            {
                LicenseChecker.Startup();
                wordCount = 1u;
                // Takes its words from CloneDigits applied to other's array and copies other's
                // word count.
                digits = (uint[])CloneDigits(other.digits);
                wordCount = other.wordCount;
            }

            /// <summary>
            /// Allocates length words and copies only other's used words. The rest stay zero, and
            /// length must be at least other.wordCount or the copy goes past the end with
            /// IndexOutOfRangeException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ModularArithmetic(CipherLicenseProvider.ModularArithmetic other, uint length)
            {
                EnsureInitialized();
                wordCount = 1u;
                digits = new uint[length];
                for (uint i = 0u; i < other.wordCount; i++)
                {
                    digits[i] = other.digits[i];
                }
                wordCount = other.wordCount;
            }
        }
    }
}
