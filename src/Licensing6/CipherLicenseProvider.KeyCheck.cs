using System.Runtime.CompilerServices;

namespace Licensing6
{
    internal partial class CipherLicenseProvider : System.ComponentModel.LicenseProvider
    {
        internal partial class PkcsRsaProvider
        {
            /// <summary>
            /// The hash a PKCS #1 signature block names; for the MD family the value is the
            /// algorithm number written into byte 13 of the DigestInfo prefix.
            /// </summary>
            public enum SignatureHashKind
            {
                None = 0,
                Md2 = 2,
                Md4 = 4,
                Md5 = 5,
                Sha1 = 6
            }

            /// <summary>
            /// The DER DigestInfo prefixes of PKCS #1 v1.5: the MD prefix (its algorithm byte at
            /// offset 13 is set per hash) and the SHA-1 prefix.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            static PkcsRsaProvider()
            {
                sha256Prefix = new byte[] { 0x30, 0x20, 0x30, 0x0c, 0x06, 0x08, 0x2a, 0x86, 0x48, 0x86, 0xf7, 0x0d, 0x02, 0x05, 0x05, 0x00, 0x04, 0x10 };
                sha1Prefix = new byte[] { 0x30, 0x21, 0x30, 0x09, 0x06, 0x05, 0x2b, 0x0e, 0x03, 0x02, 0x1a, 0x05, 0x00, 0x04, 0x14 };
            }
        }
    }
}
