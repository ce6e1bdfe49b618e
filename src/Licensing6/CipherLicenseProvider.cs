/*
 * Holds the shared state and native entry points of a license provider: constants for scaling
 * integers into fractions, static caches for license text and machine identifiers, and Win32
 * imports for file input and output, window enabling, process termination and network adapter
 * queries. Nearly all of the state is static, so every instance shares it.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.IO;

namespace Licensing6
{
    /// <summary>
    /// Registration license provider.
    /// </summary>
    [DesignTimeVisible(false)]
    internal partial class CipherLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// Scales a non-negative int into [0, 1). For example, int.MaxValue (2^31 − 1) times 1/2^31
        /// is just under 1. Casting to double before adding 1 keeps the sum from overflowing int.
        /// </summary>
        const double InvTwoPow31 = 1.0 / ((double)int.MaxValue + (double)1.0);
        /// <summary>
        /// Does the same for the full uint range, as 1/2^32. Adding 1 in uint arithmetic would wrap
        /// uint.MaxValue to zero, so the sum is formed in double.
        /// </summary>
        const double InvTwoPow32 = 1.0 / ((double)uint.MaxValue + (double)1.0);
        const uint RandomMultiplierA = 0x32378FC7;
        const uint RandomMultiplierB = 0xD55F8767;
        const uint RandomOffset = 0x104AA1AD;
        /// <summary>
        /// Holds 2^30 and 2^31, the latter being the top bit of a uint.
        /// </summary>
        const uint TwoPow30 = 0x40000000;
        const uint TwoPow31 = 0x80000000;
        const uint StateOne = 1;
        const uint StateTwo = 2;
        const uint ModeOne = 1;
        const uint ModeTwo = 2;
        const uint ModeThree = 3;
        const uint ModeFour = 4;
        /// <summary>
        /// Both lock objects start null, and locking on null throws, so they must be assigned
        /// before any lock statement uses them.
        /// </summary>
        internal static object LockObjectOne = null;
        internal static object LockObjectTwo = null;
        /// <summary>
        /// cachedValues is created eagerly, while cachedNames stays null until something assigns
        /// it.
        /// </summary>
        static SortedList cachedValues = new SortedList();
        static SortedList cachedNames;
        static bool hasLoadedValues;
        static bool isInitialized;
        internal static byte[] KeyBlob;
        /// <summary>
        /// These are the only instance fields; every other field is static and shared.
        /// </summary>
        uint seedA, seedB, seedC, seedD, seedE, revision;
        internal static byte[] PublicKeyBlob = null;
        internal static byte[] SignatureBlob = null;
        internal static string ProductName = null;
        static string licenseFileName = null;
        internal static string LicenseFileUrl = null;
        internal static string FallbackKeyValue = null;
        /// <summary>
        /// Most cached strings are paired with a bool flag, so a null result stays distinct from
        /// "not yet computed".
        /// </summary>
        static string cachedLicenseText;
        static bool isLicenseChecked;
        static string licenseKeyBuffer;
        static bool isRegistrationChecked;
        static string diskSerialCache;
        static bool diskSerialLoaded;
        static string boardIdCache;
        static bool boardIdLoaded;
        static string machineIdentifier;
        static bool isMachineChecked;
        static string macAddressCache;
        static bool isUserChecked;
        static string diskDriveNameCache = null;
        static bool diskDriveNameLoaded = false;

        [DllImport("user32.dll", EntryPoint = "EnableWindow")]
        extern internal static bool EnableWindow(IntPtr p0, bool p1);

        /// <summary>
        /// Copies at most nSize characters into lpFilename and returns the count, or zero on
        /// failure; SetLastError keeps Marshal.GetLastWin32Error valid afterwards.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern uint GetModuleFileName(
            [In]
            IntPtr hModule,
            [Out]
            StringBuilder lpFilename,
            [In]
            [MarshalAs(UnmanagedType.U4)]
            int nSize);

        /// <summary>
        /// Called with the pseudo-handle from GetCurrentProcess, this ends the process at once,
        /// without running finally blocks or finalizers.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        extern internal static bool TerminateProcess(IntPtr p0, int p1);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, SetLastError = true)]
        extern internal static IntPtr GetCurrentProcess();

        /// <summary>
        /// GetSize.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        static extern private uint GetFileSize(uint p0, IntPtr p1);

        /// <summary>
        /// Read File.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        static extern private uint ReadFile(uint p0, byte[] p1, uint p2, ref uint p3, IntPtr p4);

        /// <summary>
        /// Create File.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        static extern private uint CreateFile(string p0, uint p1, uint p2, IntPtr p3, uint p4, uint p5, IntPtr p6);

        /// <summary>
        /// Create File.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern private IntPtr CreateFile(string p0, uint p1, int p2, IntPtr p3, int p4, int p5, IntPtr p6);

        /// <summary>
        /// Write File.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern private bool WriteFile(uint p0, byte[] p1, uint p2, ref uint p3, IntPtr p4);

        /// <summary>
        /// Close File.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern private bool CloseHandle(uint p0);

        /// <summary>
        /// The size is passed by ref so the call can report the buffer length it needs when the
        /// given buffer is too small.
        /// </summary>
        [DllImport("iphlpapi.dll", CharSet = CharSet.Ansi)]
        internal static extern int GetAdaptersInfo(IntPtr p0, ref long p1);
    }
}
