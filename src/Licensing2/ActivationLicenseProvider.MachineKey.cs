/*
 * Builds identifiers for the current machine and supports the file and key handling around them.
 * GetHardwareKey and GetAlternateKey each take a seed, add the optional shared salt, hash the
 * result and format the first 16 hash bytes into a string with separators. A group of lazily
 * cached readers collects processor, BIOS, disk, registry and network-adapter values from WMI, the
 * registry and the Win32 adapter API; each has a "loaded" flag in the class's static state, so its
 * source is read at most once per process. Further helpers read and write files through FileStream
 * or raw Win32 handles, wrap RSA key loading and signature checks, and pass single calls through
 * to other members of the class.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Management;
using System.ComponentModel;
using System.Reflection;

namespace Licensing2
{
    internal partial class ActivationLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// Keeps the key being built in the static hardwareKey field, which also holds the finished
        /// key afterwards. The seed is a fixed resource string, prefixed with salt when salt has
        /// any length, then passed through va and hashed. Only hash bytes 0 to 15 are formatted, so
        /// the hash from CreateHashAlgorithm must be at least 16 bytes or the loop throws
        /// IndexOutOfRangeException. The formatted text is wrapped by te with two resource strings.
        /// Separators then go in at positions 9, 14, 19 and 24. Each position counts from the start
        /// of the string as left by the earlier inserts, so the order of these steps cannot change
        /// without moving the separators.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static string GetHardwareKey()
{
    // uz runs before any field is read or written here.
    ActivationLicenseProvider.uz();
    ActivationLicenseProvider.hardwareKey = Decryption.ResourceStringDecryptor.DecryptString2(444);
    // With an empty salt the seed stays the bare resource string, so every install without salt
    // hashes the same seed.
    if(ActivationLicenseProvider.GetLength(ActivationLicenseProvider.salt) > 0)
    {
        ActivationLicenseProvider.hardwareKey = (string) ActivationLicenseProvider.ConcatStrings(ActivationLicenseProvider.salt , ActivationLicenseProvider.hardwareKey  );
    }   
    ActivationLicenseProvider.hardwareKey = (string)ActivationLicenseProvider.va(ActivationLicenseProvider.hardwareKey);
    byte[] hash = (byte[])ActivationLicenseProvider.ut(ActivationLicenseProvider.CreateHashAlgorithm(), ActivationLicenseProvider.hardwareKey);
    // The field is cleared so that the loop below builds the output from scratch rather than
    // appending to the seed text.
    ActivationLicenseProvider.hardwareKey = "";
    for (int i = 0; i < 16; i++)
    {
       // Each byte is formatted with the same resource format string, so the body length depends
       // on that format; the insert positions below assume the length it yields.
       ActivationLicenseProvider.hardwareKey += hash[i].ToString(Decryption.ResourceStringDecryptor.DecryptString2(448));
    }
    ActivationLicenseProvider.hardwareKey = (string)ActivationLicenseProvider.te(Decryption.ResourceStringDecryptor.DecryptString2(452), ActivationLicenseProvider.hardwareKey, Decryption.ResourceStringDecryptor.DecryptString2(456));
    ActivationLicenseProvider.hardwareKey = (string)ActivationLicenseProvider.vb(ActivationLicenseProvider.hardwareKey, 9,  Decryption.ResourceStringDecryptor.DecryptString2(460));
    ActivationLicenseProvider.hardwareKey = (string)ActivationLicenseProvider.vb(ActivationLicenseProvider.hardwareKey, 14, Decryption.ResourceStringDecryptor.DecryptString2(464));
    // Position 19 is filled with string.Insert, while the positions on either side use vb.
    // GetAlternateKey swaps the methods used at positions 19 and 24.
    ActivationLicenseProvider.hardwareKey = ActivationLicenseProvider.hardwareKey.Insert(19,  Decryption.ResourceStringDecryptor.DecryptString2(468));
    ActivationLicenseProvider.hardwareKey = (string)ActivationLicenseProvider.vb(ActivationLicenseProvider.hardwareKey, 24, Decryption.ResourceStringDecryptor.DecryptString2(472));
    return ActivationLicenseProvider.hardwareKey;
 }

        /// <summary>
        /// Works the same way as GetHardwareKey, but the seed comes from the first of uw, ux and uu
        /// that returns without throwing. The static alternateKey field holds the intermediate and
        /// final values. If all three throw, the seed is only the resource suffix, plus the salt,
        /// so every such machine gets the same key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static string GetAlternateKey()
{
  // The field is reset before the attempts, so a value left from an earlier call never leaks into
  // this one.
  ActivationLicenseProvider.alternateKey =  "";
try
{
    ActivationLicenseProvider.alternateKey = (string)ActivationLicenseProvider.uw(); 
}
catch
{ 
    try
    {
        ActivationLicenseProvider.alternateKey = (string)ActivationLicenseProvider.ux(); 
    }
    catch
    {
        try
        { 
            ActivationLicenseProvider.alternateKey = (string)ActivationLicenseProvider.uu(); 
        }
        catch
        {  
             ActivationLicenseProvider.alternateKey = "";  
         }
      }
 }

    // The resource suffix is appended after the source value and before the salt prefix. The
    // hashed text is therefore salt + source + suffix.
    ActivationLicenseProvider.alternateKey = (string) ActivationLicenseProvider.ConcatStrings(ActivationLicenseProvider.alternateKey, Decryption.ResourceStringDecryptor.DecryptString2(476));
    if(ActivationLicenseProvider.GetLength(ActivationLicenseProvider.salt) > 0)
    {
        ActivationLicenseProvider.alternateKey = (string) ActivationLicenseProvider.ConcatStrings(ActivationLicenseProvider.salt, ActivationLicenseProvider.alternateKey);
    }
    ActivationLicenseProvider.alternateKey = (string)ActivationLicenseProvider.va(ActivationLicenseProvider.alternateKey);

    byte[] hash = (byte[])ActivationLicenseProvider.ut(ActivationLicenseProvider.CreateHashAlgorithm(), ActivationLicenseProvider.alternateKey);
    ActivationLicenseProvider.alternateKey = "";
    // Only the first 16 hash bytes are used, as in GetHardwareKey. Each formatted byte is appended
    // through ConcatStrings rather than +=.
    for (int i = 0; i < 16; i++)
    {
  		ActivationLicenseProvider.alternateKey = (string) ActivationLicenseProvider.ConcatStrings(ActivationLicenseProvider.alternateKey, hash[i].ToString(Decryption.ResourceStringDecryptor.DecryptString2(480))); 
    }
    ActivationLicenseProvider.alternateKey = (string)ActivationLicenseProvider.te(Decryption.ResourceStringDecryptor.DecryptString2(484), ActivationLicenseProvider.alternateKey, Decryption.ResourceStringDecryptor.DecryptString2(488));
    // Separators go in at 9, 14 and 19 through vb and then at 24 through Insert. Each position
    // applies to the string left by the step before.
    ActivationLicenseProvider.alternateKey = (string)ActivationLicenseProvider.vb(ActivationLicenseProvider.alternateKey, 9, Decryption.ResourceStringDecryptor.DecryptString2(492));
    ActivationLicenseProvider.alternateKey = (string)ActivationLicenseProvider.vb(ActivationLicenseProvider.alternateKey, 14, Decryption.ResourceStringDecryptor.DecryptString2(496));
    ActivationLicenseProvider.alternateKey = (string)ActivationLicenseProvider.vb(ActivationLicenseProvider.alternateKey, 19, Decryption.ResourceStringDecryptor.DecryptString2(500));
    ActivationLicenseProvider.alternateKey = ActivationLicenseProvider.alternateKey.Insert(24, Decryption.ResourceStringDecryptor.DecryptString2(504));
    return ActivationLicenseProvider.alternateKey; 
}

      /// <summary>
      /// Passes publicKey first and the two file names after it to vc. Any exception becomes 0, so
      /// callers cannot tell a failed call from a real result of 0.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      internal static uint ReadUIntOrZero(string inputFile, string outputFile, string publicKey)
      {
        try
        {
                return (uint)ActivationLicenseProvider.vc( publicKey , inputFile, outputFile);
        }
        catch
        {
            return (uint) 0;
        }
      }

        /// <summary>
        /// Forwards to vd, and any exception comes back as an empty string. Callers therefore see
        /// failure and an empty result the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string ReadStringOrEmpty(string str, string publicKey)
        {
            try
            {
               return (string) ActivationLicenseProvider.vd(str, publicKey);
            }
            catch 
            {
                   return "";
            }
       }

       /// <summary>
       /// Makes a fresh RsaXmlKey for each call and lets ve fill it from fileName. Exceptions from
       /// ve propagate, and no instance is cached.
       /// </summary>
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       internal static RsaXmlKey CreateKeyContext(string fileName)
       {
        var pkOutput = new RsaXmlKey();
        ActivationLicenseProvider.ve(pkOutput, fileName);
        return pkOutput;
       }
       
       /// <summary>
       /// Passes param1, param2 and param3 to vg, along with a value that vf derives from a fixed
       /// resource string. The boxed result is cast to bool, so it must be a bool.
       /// </summary>
       [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       internal static bool VerifySignature(RsaXmlKey param1, byte[] param2, byte[] param3)
        {
           return (bool) ActivationLicenseProvider.vg(param1, param2, ActivationLicenseProvider.vf(Decryption.ResourceStringDecryptor.DecryptString2(508)), param3);
        }

        /// <summary>
        /// Opens the file read-only and lets other readers share it. The length comes from vh and
        /// is narrowed to int to size the buffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static byte[] ReadAllBytes(string fileName) {
            byte[] bytes;

            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                int offset = 0;
                long streamLength = (long)ActivationLicenseProvider.vh(stream);
                int count = (int)streamLength;
                bytes = new byte[count];
                // A single read can return fewer bytes than asked for, so the loop advances offset
                // and shrinks count by each amount read. For a 10-byte file that reads 6 and then
                // 4, offset goes 0, 6, 10 while count goes 10, 4, 0.
                while (count > 0) {
                    int temp = ActivationLicenseProvider.vi(stream, bytes, offset, count);
                    offset += temp; 
                    count -= temp; 
                }
            }
            return bytes;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file or creates a new one. The whole array is
        /// written from offset 0, and disposal closes the stream even if the write throws. Other
        /// readers may open the file while it is being written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SaveBytesToFile(string fileName, byte[] data)
        {
            using (FileStream writer = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
              ActivationLicenseProvider.vk(writer, data, 0, data.Length);
            }
        }
 
        /// <summary>
        /// Opens directory, a resource separator and fileName (joined by te) through Win32
        /// CreateFile. The flags are GENERIC_READ access (2147483648), FILE_SHARE_READ (3 - 2 = 1)
        /// and OPEN_EXISTING (3).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string ReadFileViaKernel(string directory, string fileName)
        {
            uint local4 = ActivationLicenseProvider.CreateFile(((string) ActivationLicenseProvider.te(directory, Decryption.ResourceStringDecryptor.DecryptString2(512), fileName)), 2147483648, 3 - 2, System.IntPtr.Zero, 3, 0, System.IntPtr.Zero);
            string text = null;
            // 4294967295 is INVALID_HANDLE_VALUE seen as a uint. On failure the exception carries
            // only the directory as its message, not the file name.
            if (local4 != 4294967295)
            {
                // The buffer is sized from GetFileSize and filled by one ReadFile call. The handle
                // is closed before decoding.
                uint dwFileSize = ActivationLicenseProvider.GetFileSize(local4, IntPtr.Zero);
                byte[] data = new byte[dwFileSize];
                uint gg = 0;
                ActivationLicenseProvider.ReadFile(local4, data, dwFileSize, ref gg, IntPtr.Zero);
                ActivationLicenseProvider.CloseHandle(local4);
                // The bytes are decoded from index 0 to the end with the encoding object from vl.
                // WriteFileViaKernel uses the same vl object, so the two stay symmetric.
                text = (string) ActivationLicenseProvider.vm(ActivationLicenseProvider.vl(), data, 0, data.Length);
            }
            else
            {
                throw new System.Exception(directory);
            }
            return text;
        }

        /// <summary>
        /// Encodes content with the vl encoding and writes it through Win32 handles. The flags are
        /// GENERIC_WRITE (1073741824), FILE_SHARE_WRITE (2) and CREATE_ALWAYS (2), so an existing
        /// file is replaced.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static uint WriteFileViaKernel(string content, string directory, string fileName)
        {
            byte[] bytes = ((Encoding) ActivationLicenseProvider.vl()).GetBytes(content);
            uint lpdwBytesWritten = 0;
            uint le = ActivationLicenseProvider.CreateFile( ( (string) ActivationLicenseProvider.te(directory, Decryption.ResourceStringDecryptor.DecryptString2(516), fileName) ), 1073741824, 2, System.IntPtr.Zero, 2, 0, System.IntPtr.Zero);
            bool flag = ActivationLicenseProvider.WriteFile(le, bytes, (uint)bytes.Length, ref lpdwBytesWritten, System.IntPtr.Zero);
            // The handle is closed before the result is checked, so it is released whether or not
            // WriteFile succeeded.
            ActivationLicenseProvider.CloseHandle(le);
            if (!flag)
            {
                // The error code from vn becomes a Win32Exception. On success the count of bytes
                // written is returned, and it may be less than bytes.Length.
                throw new Win32Exception( ActivationLicenseProvider.vn() );
            }
            return (uint) lpdwBytesWritten;
        }
   
        /// <summary>
        /// Reads one property from the instances of a WMI class named by a resource string and
        /// caches the first usable value in processorId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetProcessorId()
        {
            // The flag is set only after the try block, so a failed query is still marked as
            // loaded. It is not retried on later calls.
            if (!processorIdLoaded)
            {
                try
                { 
                    string val = string.Empty;
                    ManagementClass managementClass = new ManagementClass(Decryption.ResourceStringDecryptor.DecryptString2(520));
                    ManagementObjectCollection instances = (ManagementObjectCollection) ActivationLicenseProvider.vo(managementClass);
                    
                    foreach( ManagementObject obj in instances )
                    {
                        // Instances are examined only while val still passes the ua check against
                        // string.Empty. The break below stops the loop at the first instance with
                        // a non-empty value.
                        if( ActivationLicenseProvider.ua(val, string.Empty)  )   
                        {
                            try
                            {
                                // Property lookup goes vr, then vs, then vt. An exception on one
                                // instance is swallowed so the next can be tried.
                                val = ActivationLicenseProvider.vt(ActivationLicenseProvider.vs(ActivationLicenseProvider.vr(obj), Decryption.ResourceStringDecryptor.DecryptString2(524))).ToString();
                                if( ActivationLicenseProvider.GetLength(val)  == 0 )
                                {
                                    val = string.Empty;
                                }
                                else
                                {
                                    break;
                                }
                            }
                            catch 
                            {
                            }
                        }
                    } 
                    // If every instance failed or was empty, val is still string.Empty and that is
                    // what gets cached.
                    processorId = val;
                }
                catch 
                {
                }
                processorIdLoaded = true;
            }
            // Runs on every call, cached or not, so the value returned goes through the ua check
            // against string.Empty each time.
            if ( ActivationLicenseProvider.ua(processorId, string.Empty)  )
            {
                processorId = "";
            }
            return processorId;
        }

        /// <summary>
        /// Joins, through te, three properties read by vv from one WMI instance set and caches the
        /// result in biosInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetBiosInfo()
        {
            if (!biosInfoLoaded)
            {
                // The flag is set before the query, so an exception leaves biosInfo unset and
                // still counts as loaded.
                biosInfoLoaded = true;
                try
                {
                    ManagementObjectCollection objects = (ManagementObjectCollection) ActivationLicenseProvider.vu(Decryption.ResourceStringDecryptor.DecryptString2(528)); 
                    biosInfo = (string) ActivationLicenseProvider.te( ActivationLicenseProvider.vv(objects, Decryption.ResourceStringDecryptor.DecryptString2(532)), ActivationLicenseProvider.vv(objects, Decryption.ResourceStringDecryptor.DecryptString2(536)),  ActivationLicenseProvider.vv(objects, Decryption.ResourceStringDecryptor.DecryptString2(540)) );   
                }
                catch 
                {
                }
                // Unlike GetProcessorId, the empty check runs only on the first call, inside the
                // loading block.
                if ( ActivationLicenseProvider.ua(biosInfo , string.Empty) )
                {
                    biosInfo = "";
                }
            }
            return biosInfo;
        }

        /// <summary>
        /// Prefers the adapter string from GetSystemUuid and queries WMI only when that string has
        /// zero length. The chosen value is cached in macAddress.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetMacAddress()
        {
            if (!macAddressLoaded)
            {
                try
                {
                    string str = ActivationLicenseProvider.GetSystemUuid();
                    if ( ActivationLicenseProvider.GetLength(str)  == 0  ) {
                        str = string.Empty;
                        ManagementClass managementClass = new ManagementClass(Decryption.ResourceStringDecryptor.DecryptString2(544));
                        ManagementObjectCollection instances = (ManagementObjectCollection) ActivationLicenseProvider.vo(managementClass);
                        foreach (ManagementObject obj in instances)
                        {
                            // The loop stops as soon as str no longer passes the ua check against
                            // string.Empty, so the first adapter that qualifies wins.
                            if( !ActivationLicenseProvider.ua(str, string.Empty)) 
                            {
                                break;
                            }
                            try
                            { 
                                // An instance qualifies only if all four hold: one property is not
                                // null, a second casts to bool true, a third is not null, and a
                                // fourth has non-zero length. A failed cast throws and is
                                // swallowed for that instance.
                                if ((ActivationLicenseProvider.vw(obj, Decryption.ResourceStringDecryptor.DecryptString2(548)) != null) && (bool) ActivationLicenseProvider.vw(obj, Decryption.ResourceStringDecryptor.DecryptString2(552)) && ((obj[Decryption.ResourceStringDecryptor.DecryptString2(556)] != null) && ( ActivationLicenseProvider.GetLength(ActivationLicenseProvider.vw(obj, Decryption.ResourceStringDecryptor.DecryptString2(560)).ToString()) > 0)))
                                {
                                    // The chosen value passes through vx, and tl then removes a
                                    // resource string from it by replacing it with "".
                                    str = (string) ActivationLicenseProvider.vx( ActivationLicenseProvider.vw(obj, Decryption.ResourceStringDecryptor.DecryptString2(564)).ToString() );
                                    str = (string) ActivationLicenseProvider.tl(str, Decryption.ResourceStringDecryptor.DecryptString2(568), "");
                                }   
                            }
                            catch
                            {                                    
                            }
                        }
                    }
                    macAddress = str;
                } 
                catch
                {  
                }
                // Set after the try block, as in GetProcessorId, so failures are cached too. The
                // ua check below runs on every call.
                macAddressLoaded = true;
            }
            if ( ActivationLicenseProvider.ua(macAddress, string.Empty)  )
            {
                macAddress = "";
            }
            return macAddress;
        }

        /// <summary>
        /// Returns the property value of the first instance of className that yields one, converted
        /// to a string. A null property makes ToString throw, which resets text and moves on to the
        /// next instance. Any failure to build the class or enumerate it gives "".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string QueryWmiProperty(string className, string propertyName)
        {
            string text = "";
            try
            {
                ManagementClass managementClass = new ManagementClass(className);
                ManagementObjectCollection instances = (ManagementObjectCollection) ActivationLicenseProvider.vo(managementClass); 
                // After the break, no further instances are read; the ua guard also skips any
                // instance once text is set.
                foreach (ManagementObject obj in instances)
                {
                    if ( ActivationLicenseProvider.ua  (text ,  "" )   )
                    {
                        try
                        {
                                text = ActivationLicenseProvider.vw(obj, propertyName).ToString();
                                break;
                        }
                         catch
                        {
                            text = "";
                        }
                    }
                }
            }
            catch
            {
                text =  "";
            }
            return text;
        }  

        /// <summary>
        /// Does the same as QueryWmiProperty, but works over a collection the caller already
        /// fetched. One enumeration can therefore serve several property reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetFirstWmiProperty(ManagementObjectCollection objects, string propertyName)
        {
            string text = "";
            try
            {
                foreach (ManagementObject obj in objects)
                {
                    if ( ActivationLicenseProvider.ua  (text ,  "" )   )
                    {
                        try
                        {
                            text = ActivationLicenseProvider.vw(obj, propertyName).ToString();
                            break;
                        }
                        catch
                        {
                            text = "";
                        }
                    }
                }
            }
            catch
            {
                text = "";
            }
            return text;
        }
        

        /// <summary>
        /// Unlike the query helpers above, this has no try block, so WMI errors reach the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ManagementObjectCollection GetWmiInstances(string className)
        {
            ManagementClass managementClass = new ManagementClass(className);
            ManagementObjectCollection instances = managementClass.GetInstances();
            return instances;
        }

        /// <summary>
        /// Joins three vv reads and one GetFirstWmiProperty read from the same WMI instance set
        /// through vz, and caches the result in diskDriveInfo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetDiskDriveInfo()
        {
            if (!diskDriveInfoLoaded)
            {
                try
                {
                    // Set as the first step in the try, so an exception still leaves the flag set
                    // and the cached value as "".
                    diskDriveInfoLoaded = true;
                    ManagementObjectCollection objects = (ManagementObjectCollection)ActivationLicenseProvider.vu(Decryption.ResourceStringDecryptor.DecryptString2(572)); 
                    diskDriveInfo = (string)  ActivationLicenseProvider.vz(ActivationLicenseProvider.vv(objects, Decryption.ResourceStringDecryptor.DecryptString2(576)), ActivationLicenseProvider.vv(objects, Decryption.ResourceStringDecryptor.DecryptString2(580)), ActivationLicenseProvider.vv(objects, Decryption.ResourceStringDecryptor.DecryptString2(584)),  ActivationLicenseProvider.GetFirstWmiProperty(objects, Decryption.ResourceStringDecryptor.DecryptString2(588))   );
                }
                catch
                {
                    diskDriveInfo = "";
                }
            }
            return diskDriveInfo;
        }
        
        /// <summary>
        /// Reads a value through wa using two resource strings and caches it in registryValue. A
        /// failure caches "".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetRegistryValue()
        {
            if (!registryValueLoaded)
            {
                try
                {
                    registryValueLoaded = true;
                    registryValue = (string)ActivationLicenseProvider.wa(Decryption.ResourceStringDecryptor.DecryptString2(592), Decryption.ResourceStringDecryptor.DecryptString2(596)); 
                }
                catch
                {
                    registryValue = "";
                }
            }
            return registryValue;
        }

        /// <summary>
        /// Finds a network adapter's address in two WMI passes. The first pass collects identifiers
        /// of adapters that pass a filter. The second scans configuration records for those
        /// identifiers. The flag is set before any work, so later calls return the boardSerial
        /// field as it stands after this first call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetBoardSerial()
        {
            if (boardSerialLoaded)
            {
                return boardSerial;
            }
            boardSerialLoaded = true;
            try
            {
                // Each ArrayList entry is the ToString of one property of a matching adapter.
                // Entries keep query order, and that order decides which adapter is tried first.
                ArrayList adapterIndexes = new ArrayList(); 
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(Decryption.ResourceStringDecryptor.DecryptString2(600));
                foreach (ManagementObject adapter in (ManagementObjectCollection) ActivationLicenseProvider.wb(searcher))
                {
                    // An adapter passes only if two properties are non-null, a third property's
                    // text differs from a resource string, and wc accepts a fourth property
                    // against another resource string.
                    if ((ActivationLicenseProvider.vw(adapter, Decryption.ResourceStringDecryptor.DecryptString2(604)) != null) && (ActivationLicenseProvider.vw(adapter, Decryption.ResourceStringDecryptor.DecryptString2(608)) != null))
                    {
                        if (adapter[Decryption.ResourceStringDecryptor.DecryptString2(612)].ToString() != Decryption.ResourceStringDecryptor.DecryptString2(616))
                        {
                            if ( ActivationLicenseProvider.wc(  ActivationLicenseProvider.vw(adapter, Decryption.ResourceStringDecryptor.DecryptString2(620)).ToString(), Decryption.ResourceStringDecryptor.DecryptString2(624) )  )
                            {
                                ActivationLicenseProvider.wd ( adapterIndexes, ActivationLicenseProvider.vw(adapter, Decryption.ResourceStringDecryptor.DecryptString2(628)).ToString() );
                            }
                        }
                    }
                } 
                searcher = new ManagementObjectSearcher(Decryption.ResourceStringDecryptor.DecryptString2(632));
                // One set of configuration results is reused across every recorded index.
                ManagementObjectCollection configurations = (ManagementObjectCollection) ActivationLicenseProvider.wb(searcher);
                foreach (string adapterIndex in adapterIndexes)
                {
                    foreach (ManagementObject configuration in configurations)
                    {
                        if (ActivationLicenseProvider.vw(configuration, Decryption.ResourceStringDecryptor.DecryptString2(636)) != null)
                        {
                            string index = ActivationLicenseProvider.vw(configuration, Decryption.ResourceStringDecryptor.DecryptString2(640)).ToString();
                            // A configuration matches when its index passes the ua check against
                            // the recorded adapterIndex and a further property is present.
                            if (ActivationLicenseProvider.ua( index, adapterIndex)  && (  ActivationLicenseProvider.vw(configuration, Decryption.ResourceStringDecryptor.DecryptString2(644)) != null  )  )
                            {
                                object address =   ActivationLicenseProvider.vw(configuration, Decryption.ResourceStringDecryptor.DecryptString2(648));
                                // A null or empty address, or one where wg at position 0 equals
                                // wh(31), ends the inner loop early. The search then goes on to
                                // the next recorded index, not the next configuration.
                                if ((address == null) || ActivationLicenseProvider.ua(  address.ToString() , string.Empty) || (ActivationLicenseProvider.wg(address.ToString() ,0) == ActivationLicenseProvider.wh(31)))
                                {
                                    break;
                                }
                                // The first usable address goes through wi and is stored and
                                // returned at once.
                                boardSerial = (string) ActivationLicenseProvider.wi(address.ToString());
                                return boardSerial;
                            }
                        }
                    }
                }   
            }
            catch
            {
                boardSerial = "";
            }
            // This point is reached when nothing matched or an exception was caught. In both cases
            // "" is returned, but the field is set to "" only on the exception path.
            return "";
        }

        /// <summary>
        /// Picks a property value from WMI instances, discards values that match rules based on
        /// resource strings, and keeps the part after the last backslash. The result is cached in
        /// diskSerialNumber.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetDiskSerialNumber()
        {
            if (!diskSerialNumberLoaded)
            {
                diskSerialNumberLoaded = true;
                try
                {
                    string val = string.Empty;
                    ManagementClass managementClass = new ManagementClass(Decryption.ResourceStringDecryptor.DecryptString2(652));
                    ManagementObjectCollection instances = (ManagementObjectCollection) ActivationLicenseProvider.vo(managementClass);
                    foreach( ManagementObject obj in instances)
                    {
                        try
                        {
                            // Each instance is tried only while val still passes the ua check
                            // against string.Empty, and the property must exist and have a
                            // non-null value.
                            if ((ActivationLicenseProvider.ua(val, string.Empty)) && (ActivationLicenseProvider.vs(obj.Properties, Decryption.ResourceStringDecryptor.DecryptString2(656)) != null) && (ActivationLicenseProvider.vt(  obj.Properties[ Decryption.ResourceStringDecryptor.DecryptString2(660)]) != null))
                            {
                                val = (string) ActivationLicenseProvider.vt( ActivationLicenseProvider.vs(obj.Properties, Decryption.ResourceStringDecryptor.DecryptString2(664)) ).ToString();
                                // A non-empty value for which wk against a resource string returns
                                // 0 or more is thrown away.
                                if (  val.Length > 0 && (ActivationLicenseProvider.wk(val, Decryption.ResourceStringDecryptor.DecryptString2(668))  >= 0 )  )
                                {
                                    val = "";
                                }
                                // When a second property is present, its text is compared through
                                // ua with two resource strings, and either match also throws the
                                // value away.
                                if (( ActivationLicenseProvider.vs(obj.Properties, Decryption.ResourceStringDecryptor.DecryptString2(672)) != null ) && (ActivationLicenseProvider.vt(obj.Properties[ Decryption.ResourceStringDecryptor.DecryptString2(676)]) != null))
                                {
                                    if ( ActivationLicenseProvider.ua ( ActivationLicenseProvider.vt(obj.Properties[ Decryption.ResourceStringDecryptor.DecryptString2(680)]).ToString(), Decryption.ResourceStringDecryptor.DecryptString2(684))  )
                                    {
                                        val = "";
                                    }
                                    if (ActivationLicenseProvider.ua( ActivationLicenseProvider.vt(obj.Properties[ Decryption.ResourceStringDecryptor.DecryptString2(688)]).ToString(),  Decryption.ResourceStringDecryptor.DecryptString2(692))  )
                                    {
                                        val = "";
                                    }
                                }    
                                // Only a value that survives every filter ends the loop. Otherwise
                                // the next instance is tried.
                                if (val.Length == 0)
                                {
                                    val = string.Empty;
                                }
                                else
                                {
                                     break;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    if ( ActivationLicenseProvider.ua(val, string.Empty)  ) {
                        val = "";
                    }
                    diskSerialNumber = val;
                    if ( ActivationLicenseProvider.GetLength(diskSerialNumber) > 0 )
                    {
                        // wl is called with a backslash separator, and only the last element it
                        // returns is kept. If it returns ["X", "Y"], then "Y" is stored.
                        string[] parts = (string[]) ActivationLicenseProvider.wl(diskSerialNumber, new char[] { '\\' });
                        diskSerialNumber = parts[parts.Length - 1];
                    }    
                }
                catch
                {
                    diskSerialNumber = "";
                }
            }
            return diskSerialNumber;
        }
              
        /// <summary>
        /// Calls the Win32 GetAdaptersInfo API and builds a string from entries of the first
        /// adapter record. Despite its name, it reads adapter data. Any exception returns whatever
        /// text had been built so far.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string GetSystemUuid()
        {
            string text = string.Empty;
            try
            {
                // The starting buffer size comes from wm applied to a size derived through sy and
                // sz, and wn allocates the buffer at that size.
                long bufferSize = (long)( ActivationLicenseProvider.wm( ActivationLicenseProvider.sz( ActivationLicenseProvider.sy(  33554456 )) ));
                IntPtr buffer = ( ActivationLicenseProvider.wn ( new System.IntPtr ( bufferSize ) )  );
                int num = ActivationLicenseProvider.GetAdaptersInfo(buffer, ref bufferSize);
                // 111 is ERROR_BUFFER_OVERFLOW. GetAdaptersInfo writes the size it needs into
                // bufferSize, so the buffer is grown through wo and the call is retried once.
                if (num == 111)
                { 
                    buffer = ( ActivationLicenseProvider.wo(buffer, new System.IntPtr(bufferSize)) );
                    num = ActivationLicenseProvider.GetAdaptersInfo(buffer, ref bufferSize);
                }
                // 0 is NO_ERROR. Only the first structure in the returned list is marshalled to aj
                // through wp, so any further adapters are ignored.
                if (num == 0)
                {
                    IntPtr ptr = buffer;
                    aj adapterInfo = (aj) ( ActivationLicenseProvider.wp(ptr , ActivationLicenseProvider.sz( n.ResourceTable.e53w34m968awCm9P85taUZe(33554456)) ) );
                    int index = 0;
                    // The loop runs from 0 up to adapterInfo.aoa, formatting each adapterInfo.aob
                    // entry with a resource format string and appending it through uq.
                    while (index <  (long) adapterInfo.aoa )
                    {
                        text = (string) ActivationLicenseProvider.uq( text,  adapterInfo.aob[index].ToString(Decryption.ResourceStringDecryptor.DecryptString2(696)));
                        index++;
                    }
                    // wq is called on both the success and the error path, so the unmanaged buffer
                    // is released whenever no exception is thrown.
                    ActivationLicenseProvider.wq(buffer);
                }
                else
                {
                    ActivationLicenseProvider.wq(buffer);
                }
            }
            catch
            {
            }
            if ( ActivationLicenseProvider.ua(text, string.Empty )  )
            {
                text = "";
            }
            return text;
        } 
        
        /// <summary>
        /// Sets BitMask to 1 before calling wr, so wr already sees that value on the new instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ActivationLicenseProvider()
        {
            this.BitMask = 1;
            ActivationLicenseProvider.wr(this);
        }

		/// <summary>
		/// Always returns true. NoInlining keeps it a real call at run time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool AlwaysTrue()
{
    return true;
}

/// <summary>
/// Always returns false. NoInlining keeps it a real call at run time.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool AlwaysFalse()
{
    return false;
}

/// <summary>
/// Forwards its argument to ws and returns the result as object.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object WrapValue(object param1)
{
    return (object)ActivationLicenseProvider.ws(param1);
}

/// <summary>
/// The cast throws InvalidCastException unless param1 is a SortedList. The SortedList indexer
/// returns null for a missing key and throws on a null key.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetSortedListItem(object param1, object param2)
{
    return (object)((SortedList)param1)[param2];
}

/// <summary>
/// Passes the handle to sz and casts the result to Type.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static Type GetTypeFromHandle(RuntimeTypeHandle param1)
{
    return (Type)ActivationLicenseProvider.sz(param1);
}

/// <summary>
/// Returns the array of AssemblyName entries for the assemblies that param1 references. param1 must
/// be an Assembly.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetReferencedAssemblies2(object param1)
{
    return (object)((Assembly)param1).GetReferencedAssemblies();
}

/// <summary>
/// Returns a fresh AssemblyName describing param1.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetAssemblyName(object param1)
{
    return (object)((Assembly)param1).GetName();
}

/// <summary>
/// Gives the display name, including version, culture and public key token where they are set.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetAssemblyFullName(object param1)
{
    return (object)((AssemblyName)param1).FullName;
}

/// <summary>
/// Returns whatever ua returns for the two arguments.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool AreEqual(object param1, object param2)
{
    return ActivationLicenseProvider.ua(param1, param2);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object InvokeMember(object param1, object param2)
{
    return ActivationLicenseProvider.wt(param1, param2);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetValueOf(object param1)
{
    return ActivationLicenseProvider.wu(param1);
}

/// <summary>
/// Sets the position directly. param1 must be a Stream, and a stream that cannot seek throws
/// NotSupportedException.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetStreamPosition(object param1, long param2)
{
    ((Stream)param1).Position = param2;
}

/// <summary>
/// Reads the length through vh, the same helper ReadAllBytes uses.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static long GetStreamLength(object param1)
{
    return (long)ActivationLicenseProvider.vh(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetItemAt(object param1, int param2)
{
    return ActivationLicenseProvider.wv(param1, param2);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetDefaultObject()
{
    return ActivationLicenseProvider.ww();
}

/// <summary>
/// GetHardwareKey and GetAlternateKey use this entry point for their joins and salt prefixes.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object ConcatStrings(object param1, object param2)
{
    return ActivationLicenseProvider.uq(param1, param2);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool CheckAvailability()
{
    return ActivationLicenseProvider.wx();
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object CallWithFlag(object param1, object param2, bool param3)
{
    return ActivationLicenseProvider.wy(param1, param2, param3);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetPropertyValue(object param1, object param2)
{
    return ActivationLicenseProvider.wz(param1, param2);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool MatchesFourParts(object param1, object param2, object param3, object param4)
{
    return ActivationLicenseProvider.xa(param1, param2, param3, param4);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetInnerValue(object param1)
{
    return ActivationLicenseProvider.xb(param1);
}

/// <summary>
/// GetLength forwards to th, and the hardware readers above use it for every length test.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int GetLength(object param1)
{
    return ActivationLicenseProvider.th(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsEmptyValue(object param1)
{
    return ActivationLicenseProvider.xc(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object ConvertValue(object param1)
{
    return ActivationLicenseProvider.tn(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object SelectValue(object param1, object param2)
{
    return ActivationLicenseProvider.xd(param1, param2);
}

/// <summary>
/// Environment.GetFolderPath returns an empty string when the folder does not exist on this system.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetSpecialFolderPath(Environment.SpecialFolder param1)
{
    return (object)Environment.GetFolderPath(param1);
}

/// <summary>
/// Forwards three values to te, the joiner used for key wrapping and path building in this file.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object FormatString(object param1, object param2, object param3)
{
    return ActivationLicenseProvider.te(param1, param2, param3);
}

/// <summary>
/// Both key builders take their hash object from here, and the result must yield at least 16 bytes.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object CreateHashAlgorithm()
{
    return ActivationLicenseProvider.ur();
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetCount(object param1)
{
    return ActivationLicenseProvider.xe(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetEntry(object param1, object param2)
{
    return ActivationLicenseProvider.xf(param1, param2);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int GetCurrentIndex()
{
    return ActivationLicenseProvider.xg();
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetBoxedValue(object param1, object param2)
{
    return ActivationLicenseProvider.xh(param1, param2);
}

/// <summary>
/// Casts param1 to CipherHelper and both byte arguments to byte[] before calling Serialize. A wrong
/// type throws InvalidCastException.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object EncryptWithKey(object param1, object param2, object param3)
{
    return (object)((CipherHelper)param1).Serialize((byte[])param2, (byte[])param3);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetValueWithKey(object param1, object param2, object param3)
{
    ActivationLicenseProvider.xi(param1, param2, param3);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void DisposeValue(object param1)
{
    ActivationLicenseProvider.xj(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static uint ReadUint(object param1, object param2, object param3)
{
    return ActivationLicenseProvider.xk(param1, param2, param3);
}

/// <summary>
/// Forwards to ut, the same hash step the key builders call directly.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object ComputeHash(object param1, object param2)
{
    return ActivationLicenseProvider.ut(param1, param2);
}

/// <summary>
/// Uses the same write helper vk as SaveBytesToFile, with a caller-chosen offset and count.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void WriteBytes(object param1, object param2, int param3, int param4)
{
    ActivationLicenseProvider.vk(param1, param2, param3, param4);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void CloseStream(object param1)
{
    ActivationLicenseProvider.xl(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetCipherMode(object param1, CipherMode param2)
{
    ActivationLicenseProvider.xm(param1, param2);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object CreateCipher(object param1, object param2, object param3)
{
    return ActivationLicenseProvider.xn(param1, param2, param3);
}

/// <summary>
/// ASCII encoding replaces any character above 127 with '?', so text that goes through this object
/// can lose information.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetAsciiEncoding()
{
    return (object)Encoding.ASCII;
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object CreateFlagsObject(bool param1, bool param2, bool param3, bool param4, bool param5, bool param6)
{
    return ActivationLicenseProvider.xo(param1, param2, param3, param4, param5, param6);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void ResetObject(object param1)
{
    ActivationLicenseProvider.xp(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetUnderlyingHandle(object param1)
{
    return ActivationLicenseProvider.xq(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetInstanceData(object param1)
{
    return ActivationLicenseProvider.xr(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetTypeName(object param1)
{
    return ActivationLicenseProvider.xs(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object SetFieldValue(object param1, object param2, object param3)
{
    return ActivationLicenseProvider.xt(param1, param2, param3);
}

/// <summary>
/// Uses the same decoder vm as ReadFileViaKernel, with a caller-chosen range.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object DecodeBytes(object param1, object param2, int param3, int param4)
{
    return ActivationLicenseProvider.vm(param1, param2, param3, param4);
}

/// <summary>
/// Forwards to wk, whose result GetDiskSerialNumber tests against zero.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int CompareValues(object param1, object param2)
{
    return ActivationLicenseProvider.wk(param1, param2);
}

/// <summary>
/// Closing the BinaryReader also closes the stream under it, unless the reader was built to leave
/// that stream open.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void CloseReader(object param1)
{
    ((BinaryReader)param1).Close();
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool HasValue(object param1, object param2)
{
    return ActivationLicenseProvider.xu(param1, param2);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool ContainsValue(object param1, object param2)
{
    return ActivationLicenseProvider.xv(param1, param2);
}

/// <summary>
/// Reads four bytes as a little-endian Int32. Fewer remaining bytes throw EndOfStreamException.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int ReadInt(object param1)
{
    return ((BinaryReader)param1).ReadInt32();
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetValueAt(object param1, object param2, object param3)
{
    ActivationLicenseProvider.xw(param1, param2, param3);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetAvailableValue()
{
    return ActivationLicenseProvider.xx();
}

/// <summary>
/// Forwards the object and the l.HostState value unchanged to xy.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void ApplyRule(object param1, l.HostState param2)
{
    ActivationLicenseProvider.xy(param1, param2);
}

/// <summary>
/// This method and the two after it pass an a.ConfigState value to xz, ya and yb respectively.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SubscribeHandler(object param1, a.ConfigState param2)
{
    ActivationLicenseProvider.xz(param1, param2);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void UnsubscribeHandler(object param1, a.ConfigState param2)
{
    ActivationLicenseProvider.ya(param1, param2);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void InvokeHandler(object param1, a.ConfigState param2)
{
    ActivationLicenseProvider.yb(param1, param2);
}

/// <summary>
/// Forwards to yc and returns its LicenseUsageMode, with no cast.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static LicenseUsageMode GetLicenseUsageMode(object param1)
{
    return ActivationLicenseProvider.yc(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object ConvertToType(object param1, Type param2, object param3)
{
    return ActivationLicenseProvider.yd(param1, param2, param3);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object CreateEmptyInstance()
{
    return ActivationLicenseProvider.ye();
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object CreateKeyState(object param1)
{
    return ActivationLicenseProvider.ty(param1);
}

[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetStatusValue(object param1)
{
    return ActivationLicenseProvider.yf(param1);
}

/// <summary>
/// The last forwarding helper passes its argument to yg and returns the result unchanged.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object ReadLockState(object param1)
{
    return ActivationLicenseProvider.yg(param1);
}
    }


}
