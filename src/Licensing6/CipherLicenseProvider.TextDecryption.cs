using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

// ReSharper disable CheckNamespace
namespace Licensing6 {
// ReSharper restore CheckNamespace
    internal partial class CipherLicenseProvider : LicenseProvider {
        /// <summary>
        /// NoInlining keeps this method as its own frame rather than merging it into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string DecryptText(string e) {
            // placeholder: the real 32-byte key is supplied at build time
            byte[] key = new byte[32];
            // placeholder: the real 16-byte initialisation vector is supplied at build time
            byte[] iv = new byte[16];

            // The 32-byte key selects a 256-bit key size, and the 16-byte IV matches the 128-bit
            // block size that CBC requires.
            RijndaelManaged rijndael = new RijndaelManaged();
            SetCipherMode(rijndael, CipherMode.CBC);
            ICryptoTransform decryptor = (ICryptoTransform) InvokeMethodObject(rijndael, key, iv);

            MemoryStream output = new MemoryStream();
            // In Write mode, ciphertext written to this stream comes out decrypted in output.
            CryptoStream cryptoStream = new CryptoStream(output, decryptor, CryptoStreamMode.Write);

            byte[] input = (byte[]) GetMethodObject(e);
            WriteStreamBlock(cryptoStream, input, 0, input.Length);
            FinalizeObject(cryptoStream);

            // Output is read only after the call on line 30 has run.
            byte[] plain = (byte[]) GetPropertyObject(output);
            CloseObject(output);
            CloseObject(cryptoStream);

            return (string) CompareValues(GetUnicodeEncoding(), plain);
        }
    }
}
