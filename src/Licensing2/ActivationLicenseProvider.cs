/*
 * Supplies the license provider's entry points and a set of helpers around them. GetLicense and
 * EnsureInitialized both call the same lb method, guarded by the IsLicensing and IsInitialized
 * flags, and GetLicense also takes LicenseLock. The key builders, the MD5 helper and the two
 * checksum methods turn machine identifiers and the name of u's assembly into strings; every
 * literal format and separator among them comes from ResourceStringDecryptor.DecryptString2. A
 * xorshift generator keeps four words of state in StateA to StateD, and every Next method advances
 * that shared state, so the values depend on the order of calls after SeedRandom. Other helpers
 * read assembly attributes, find the license directory or module file, detect older Windows
 * versions and route user messages.
 */
namespace Licensing2
{
    #region Using Directives
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Reflection;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using Decryption;
    #endregion

    internal partial class ActivationLicenseProvider : LicenseProvider
    {
        /// <summary>
        /// Runs the real check through lb only when no other check is in progress, and holds
        /// LicenseLock so concurrent callers run lb one at a time.
        /// </summary>
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            // A call made while IsLicensing is set returns at once with a ProviderLicense whose
            // key is the empty string, without calling lb or taking the lock.
            if (IsLicensing)
            {
                return new ProviderLicense(this, "");
            }
            // The flag is set before the lock is taken, so a call arriving while another waits for
            // or holds the lock also gets the immediate empty-key license.
            IsLicensing = true;
            lock (LicenseLock)
            {
                // IsLicensing is cleared only after lb returns, and before the license is handed
                // back to the caller.
                License license = lb(context, type, instance, allowExceptions, false, false, false, "", "", null, false, false, false);
                IsLicensing = false;
                return license;
            }
        }

        /// <summary>
        /// Runs the lb pass once, with a null context and typeof(u).
        /// </summary>
        internal static void EnsureInitialized()
        {
            if (!IsInitialized)
            {
                // The flag is set before lb is called, so a nested call to EnsureInitialized made
                // during lb sees it set and does nothing.
                IsInitialized = true;
                new ActivationLicenseProvider().lb(null, typeof(u), true, true, false, false, false, "", "", null, false, false, false);
            }
        }

        /// <summary>
        /// Fills a decrypted format template with two values: an identifier derived from the first
        /// identifier, and u's assembly name joined to the caller's text by a decrypted separator.
        /// </summary>
        internal static string BuildLicenseKey(string str)
        {
            // The second input to GetBaseIdentifier is always the empty string here, which is the
            // only difference from BuildFileKey.
            string str2 = "";
            return string.Format(ResourceStringDecryptor.DecryptString2(4), GetBaseIdentifier(GetFirstIdentifier(), str2), typeof(u).Assembly.GetName().Name + ResourceStringDecryptor.DecryptString2(8) + str);
        }

        internal static string BuildFileKey(string str)
        {
            // Same layout as BuildLicenseKey, but the derived identifier also takes the second
            // identifier, and the template and separator are separate decrypted entries.
            return string.Format(ResourceStringDecryptor.DecryptString2(12), GetBaseIdentifier(GetFirstIdentifier(), GetSecondIdentifier()), typeof(u).Assembly.GetName().Name + ResourceStringDecryptor.DecryptString2(16) + str);
        }

        /// <summary>
        /// Gets the md5 hash.
        /// </summary>
        /// <param name="entryValue">The entry value.</param>
        /// <returns>A <see cref="String"/> containing the md5 hash.</returns>
        internal static string ComputeMd5Hash(string entryValue)
        {
            //Check if entryValue Is Null or Is An Empty String
            if (entryValue == null || entryValue.Length == 0)
            {
                // Null and empty input both give String.Empty without hashing, so the result can't
                // tell those two cases apart.
                return String.Empty;
            }

            //Create the instance of the MD5CryptoServiceProvider for future use 
            MD5 md5Provider = new MD5CryptoServiceProvider();

            //Convert string to a sequence of bytes
            byte[] data = Encoding.UTF8.GetBytes(entryValue);

            //Compute the MD5 hash
            byte[] md5Data = md5Provider.ComputeHash(data);

            //Convert the computed hash to its equivalent string representation 
            return (BitConverter.ToString(md5Data).Replace(ResourceStringDecryptor.DecryptString2(20), ""));
        }

        /// <summary>
        /// Returns the directory where license material is looked for: the design-time path of u's
        /// assembly when the context can give one, or else a directory derived from the loaded
        /// assembly or its module.
        /// </summary>
        internal static string ResolveLicenseLocation(LicenseContext licenseContext)
        {
            string str = null;
            if (licenseContext != null)
            {
                // The type resolution service is available only from contexts that supply it, such
                // as a designer host; at run time the service or the context may be null, and the
                // code falls through to the assembly location.
                ITypeResolutionService service = (ITypeResolutionService)licenseContext.GetService(typeof(ITypeResolutionService));
                if (service != null)
                {
                    str = Path.GetDirectoryName(service.GetPathOfAssembly(typeof(u).Assembly.GetName()));
                }
            }
            // A path found through the service wins, and Assembly.Location is not read at all.
            if (str != null)
            {
                return str;
            }
            str = typeof(u).Assembly.Location;
            // When the location ends with the decrypted suffix, a decrypted string is removed from
            // it; otherwise the module's fully qualified name is used in its place.
            if (str.EndsWith(ResourceStringDecryptor.DecryptString2(24)))
            {
                str = str.Replace(ResourceStringDecryptor.DecryptString2(28), "");
            }
            else
            {
                str = typeof(u).Module.FullyQualifiedName;
            }
            // Both branches end in a file path, and only its directory is returned.
            return Path.GetDirectoryName(str);
        }


        /// <summary>
        /// Resets all four state words, so the same seed always gives the same sequence from every
        /// Next method, whatever calls came before.
        /// </summary>
        internal void SeedRandom(int seed)
        {
            StateA = (uint)seed;
            // Only StateA takes the seed; the other three words get fixed constants, so the state
            // never becomes all zero, and all zero is the one state a xorshift generator can't
            // leave.
            StateB = 842502087;
            StateC = 3579807591;
            StateD = 273326509;
        }


        /// <summary>
        /// Advances the xorshift state once, using shifts of 11, 19 and 8, and returns the low 31
        /// bits of the new StateD.
        /// </summary>
        internal int NextInt()
        {
            uint num = StateA ^ (StateA << 0xb);
            StateA = StateB;
            StateB = StateC;
            StateC = StateD;
            StateD = (StateD ^ (StateD >> 0x13)) ^ (num ^ (num >> 8));
            uint num2 = StateD & 0x7fffffff;
            // The result 0x7fffffff (int.MaxValue) is dropped and the method steps again, so
            // results stay in 0 to int.MaxValue - 1.
            if (num2 == 0x7fffffff)
            {
                return NextInt();
            }
            return (int)num2;
        }


        /// <summary>
        /// Maps one 31-bit step into 0 to maxValue - 1, and gives 0 when maxValue is 0.
        /// </summary>
        internal int NextIntBelow(int maxValue)
        {
            if (maxValue < 0)
            {
                throw new Exception(ResourceStringDecryptor.DecryptString2(32) + maxValue.ToString() + ResourceStringDecryptor.DecryptString2(36));
            }
            uint num = StateA ^ (StateA << 0xb);
            StateA = StateB;
            StateB = StateC;
            StateC = StateD;
            // The constant is 1/2^31, so the masked word becomes a fraction in [0, 1) before
            // scaling; for example a word of 2^30 gives 0.5, and with maxValue 10 the result is 5.
            return (int)((4.656612873077393E-10 * ((int.MaxValue & (int)(StateD = (StateD ^ (StateD >> 0x13)) ^ (num ^ (num >> 8))))) * maxValue));
        }


        /// <summary>
        /// Calls the core method and replaces any result outside minValue to maxValue with
        /// maxValue, so the caller always gets a value within the bounds.
        /// </summary>
        internal int NextIntInRange(int minValue, int maxValue)
        {
            int num = NextIntRangeCore(minValue, maxValue);
            if ((num < minValue) || (num > maxValue))
            {
                return maxValue;
            }
            return num;
        }

        /// <summary>
        /// Scales one step into [minValue, maxValue), choosing a wider formula when the span
        /// overflows int.
        /// </summary>
        private int NextIntRangeCore(int minValue, int maxValue)
        {
            if (minValue > maxValue)
            {
                throw new Exception(ResourceStringDecryptor.DecryptString2(40));
            }
            uint num = StateA ^ (StateA << 0xb);
            StateA = StateB;
            StateB = StateC;
            StateC = StateD;
            // The subtraction can overflow: minValue -2,000,000,000 and maxValue 2,000,000,000
            // give a span of 4e9, which wraps to a negative int and takes the branch below.
            int num2 = maxValue - minValue;
            if (num2 < 0)
            {
                // For an overflowed span, the full 32-bit word is scaled by 1/2^32 and multiplied
                // by the span computed in long, so values across the whole range can still be
                // reached.
                return (minValue + (int)((2.3283064365386963E-10 * (StateD = (StateD ^ (StateD >> 0x13)) ^ (num ^ (num >> 8)))) * (((long)maxValue) - ((long)minValue))));
            }
            // For a span that fits in int, the 31-bit masked word scaled by 1/2^31 is used;
            // minValue 5 and maxValue 15 with a fraction of 0.25 give 5 + 2 = 7.
            return (minValue + (int)((4.656612873077393E-10 * ((int.MaxValue & (int)(StateD = (StateD ^ (StateD >> 0x13)) ^ (num ^ (num >> 8))))) * num2)));
        }


        /// <summary>
        /// Returns the low 31 bits of one step times 1/2^31, a value in [0, 1) with 31 bits of
        /// resolution.
        /// </summary>
        internal double NextDouble()
        {
            uint num = StateA ^ (StateA << 0xb);
            StateA = StateB;
            StateB = StateC;
            StateC = StateD;
            return (4.656612873077393E-10 * ((int.MaxValue & (int)(StateD = (StateD ^ (StateD >> 0x13)) ^ (num ^ (num >> 8))))));
        }


        /// <summary>
        /// Fills the whole buffer, taking four bytes from each step with the low byte first; a null
        /// buffer throws when Length is read.
        /// </summary>
        internal void NextBytes(byte[] buffer)
        {
            // The state is copied into locals for the loop and written back once at the end, so
            // the fields hold the final state only after the method returns.
            uint num = StateA;
            uint num2 = StateB;
            uint num3 = StateC;
            uint num4 = StateD;
            int num5 = 0;
            // The loop runs only while at least four bytes remain: for a length of 6 it writes
            // bytes 0 to 3, and then index 4 is not below 3, so the loop ends.
            int num6 = buffer.Length - 3;
            while (num5 < num6)
            {
                uint num7 = num ^ (num << 0xb);
                num = num2;
                num2 = num3;
                num3 = num4;
                num4 = (num4 ^ (num4 >> 0x13)) ^ (num7 ^ (num7 >> 8));
                buffer[num5++] = (byte)num4;
                buffer[num5++] = (byte)(num4 >> 8);
                buffer[num5++] = (byte)(num4 >> 0x10);
                buffer[num5++] = (byte)(num4 >> 0x18);
            }
            // Any one to three remaining bytes come from one more step; for a length of 6 that
            // step writes bytes 4 and 5 and drops its top two bytes. An empty buffer skips both
            // parts and leaves the state unchanged.
            if (num5 < buffer.Length)
            {
                uint num8 = num ^ (num << 0xb);
                num = num2;
                num2 = num3;
                num3 = num4;
                num4 = (num4 ^ (num4 >> 0x13)) ^ (num8 ^ (num8 >> 8));
                buffer[num5++] = (byte)num4;
                if (num5 < buffer.Length)
                {
                    buffer[num5++] = (byte)(num4 >> 8);
                    if (num5 < buffer.Length)
                    {
                        buffer[num5++] = (byte)(num4 >> 0x10);
                        if (num5 < buffer.Length)
                        {
                            buffer[num5] = (byte)(num4 >> 0x18);
                        }
                    }
                }
            }
            StateA = num;
            StateB = num2;
            StateC = num3;
            StateD = num4;
        }


        /// <summary>
        /// Returns the full 32-bit word of one step with no masking, so every uint value can occur.
        /// </summary>
        internal uint NextUInt()
        {
            uint num = StateA ^ (StateA << 0xb);
            StateA = StateB;
            StateB = StateC;
            StateC = StateD;
            return (StateD = (StateD ^ (StateD >> 0x13)) ^ (num ^ (num >> 8)));
        }


        /// <summary>
        /// Same step as NextUInt with the sign bit cleared, giving 0 to int.MaxValue; unlike
        /// NextInt, int.MaxValue itself can occur.
        /// </summary>
        internal int NextMaskedInt()
        {
            uint num = StateA ^ (StateA << 0xb);
            StateA = StateB;
            StateB = StateC;
            StateC = StateD;
            return ((int.MaxValue & (int)(StateD = (StateD ^ (StateD >> 0x13)) ^ (num ^ (num >> 8)))));
        }


        /// <summary>
        /// Hands out the bits of one 32-bit step one at a time, from the highest bit down, and
        /// returns true when the bit is zero.
        /// </summary>
        internal bool NextBit()
        {
            // A mask of 1 means the last bit of the buffered word has been used, so a new word is
            // drawn and the mask restarts at the top bit.
            if (BitMask == 1)
            {
                uint num = StateA ^ (StateA << 0xb);
                StateA = StateB;
                StateB = StateC;
                StateC = StateD;
                BitBuffer = StateD = (StateD ^ (StateD >> 0x13)) ^ (num ^ (num >> 8));
                BitMask = 0x80000000;
                return ((BitBuffer & BitMask) == 0);
            }
            // Each later call shifts the mask right by one before testing, so one word serves 32
            // calls before the mask reaches 1 again.
            return ((BitBuffer & (BitMask = BitMask >> 1)) == 0);
        }


        /// <summary>
        /// Returns the text of one chosen attribute, the version or the simple name of the given
        /// assembly; the Type argument selects which, and any type not listed gives the empty
        /// string.
        /// </summary>
        private string GetAssemblyAttributeValue(Assembly thisAssembly, Type type)
        {
            try
            {
                if (type == typeof(AssemblyCompanyAttribute))
                {
                    // Index 0 throws when the assembly lacks the attribute; the catch below turns
                    // that into the empty string.
                    AssemblyCompanyAttribute attribute = (AssemblyCompanyAttribute)thisAssembly.GetCustomAttributes(type, false)[0];
                    return attribute.Company.ToString();
                }
                if (type == typeof(AssemblyCopyrightAttribute))
                {
                    AssemblyCopyrightAttribute attribute2 = (AssemblyCopyrightAttribute)thisAssembly.GetCustomAttributes(type, false)[0];
                    return attribute2.Copyright.ToString();
                }
                if (type == typeof(AssemblyDescriptionAttribute))
                {
                    AssemblyDescriptionAttribute attribute3 = (AssemblyDescriptionAttribute)thisAssembly.GetCustomAttributes(type, false)[0];
                    return attribute3.Description.ToString();
                }
                if (type == typeof(AssemblyProductAttribute))
                {
                    AssemblyProductAttribute attribute4 = (AssemblyProductAttribute)thisAssembly.GetCustomAttributes(type, false)[0];
                    return attribute4.Product.ToString();
                }
                if (type == typeof(AssemblyTitleAttribute))
                {
                    AssemblyTitleAttribute attribute5 = (AssemblyTitleAttribute)thisAssembly.GetCustomAttributes(type, false)[0];
                    return attribute5.Title.ToString();
                }
                if (type == typeof(AssemblyTrademarkAttribute))
                {
                    AssemblyTrademarkAttribute attribute6 = (AssemblyTrademarkAttribute)thisAssembly.GetCustomAttributes(type, false)[0];
                    return attribute6.Trademark.ToString();
                }
                if (type == typeof(Version))
                {
                    Version version = thisAssembly.GetName().Version;
                    // The version text has two decrypted strings removed before it is returned,
                    // and MatchAssemblyAttribute removes the same kind of strings before
                    // comparing.
                    return version.ToString().Replace(ResourceStringDecryptor.DecryptString2(144), "").Replace(ResourceStringDecryptor.DecryptString2(148), "");
                }
                if (type == typeof(AssemblyName))
                {
                    return thisAssembly.GetName().Name;
                }
            }
            catch
            {
                return "";
            }
            return "";
        }

        /// <summary>
        /// Returns true as soon as any assembly loaded in the current AppDomain has the chosen
        /// value matching txtData, and false when none do.
        /// </summary>
        private bool MatchAssemblyAttribute(Type att, string txtData)
        {
            // Each assembly is checked inside its own try, so one without the attribute, whose [0]
            // lookup throws, is skipped and the search goes on.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    if (att == typeof(AssemblyCompanyAttribute))
                    {
                        AssemblyCompanyAttribute attribute = (AssemblyCompanyAttribute)assembly.GetCustomAttributes(att, false)[0];
                        if (attribute.Company.ToString().Contains(txtData))
                        {
                            return true;
                        }
                    }
                    if (att == typeof(AssemblyCopyrightAttribute))
                    {
                        AssemblyCopyrightAttribute attribute2 = (AssemblyCopyrightAttribute)assembly.GetCustomAttributes(att, false)[0];
                        if (attribute2.Copyright.ToString().Contains(txtData))
                        {
                            return true;
                        }
                    }
                    if (att == typeof(AssemblyDescriptionAttribute))
                    {
                        AssemblyDescriptionAttribute attribute3 = (AssemblyDescriptionAttribute)assembly.GetCustomAttributes(att, false)[0];
                        if (attribute3.Description.ToString().Contains(txtData))
                        {
                            return true;
                        }
                    }
                    if (att == typeof(AssemblyProductAttribute))
                    {
                        AssemblyProductAttribute attribute4 = (AssemblyProductAttribute)assembly.GetCustomAttributes(att, false)[0];
                        if (attribute4.Product.ToString().Contains(txtData))
                        {
                            return true;
                        }
                    }
                    if (att == typeof(AssemblyTitleAttribute))
                    {
                        AssemblyTitleAttribute attribute5 = (AssemblyTitleAttribute)assembly.GetCustomAttributes(att, false)[0];
                        // Title and trademark need exact equality, unlike the substring checks.
                        if (attribute5.Title.ToString() == txtData)
                        {
                            return true;
                        }
                    }
                    if (att == typeof(AssemblyTrademarkAttribute))
                    {
                        AssemblyTrademarkAttribute attribute6 = (AssemblyTrademarkAttribute)assembly.GetCustomAttributes(att, false)[0];
                        if (attribute6.Trademark.ToString() == txtData)
                        {
                            return true;
                        }
                    }
                    if (att == typeof(Version))
                    {
                        // Both version strings have the decrypted strings removed first, so they
                        // compare equal when only those strings differ.
                        if (assembly.GetName().Version.ToString().Replace(ResourceStringDecryptor.DecryptString2(152), "").Replace(ResourceStringDecryptor.DecryptString2(156), "") == txtData.Replace(ResourceStringDecryptor.DecryptString2(160), "").Replace(ResourceStringDecryptor.DecryptString2(164), ""))
                        {
                            return true;
                        }
                    }
                    if (att == typeof(AssemblyName) && assembly.GetName().Name.Contains(txtData))
                    {
                        return true;
                    }
                }
                catch
                {
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true for the Win32Windows platform and for NT 5.1, and false for NT 4, NT 5.0,
        /// NT 5.2, any later NT version and any other platform.
        /// </summary>
        internal static bool IsLegacyWindows()
        {
            OperatingSystem osVersion = Environment.OSVersion;
            if (osVersion.Platform == PlatformID.Win32Windows)
            {
                return true;
            }
            if (osVersion.Platform == PlatformID.Win32NT)
            {
                if (osVersion.Version.Major == 4)
                {
                    return false;
                }
                if (osVersion.Version.Major == 5)
                {
                    // Within major version 5, only minor version 1 counts; 5.0 and 5.2 return
                    // false.
                    if (osVersion.Version.Minor != 1)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Delivers a message to the user through the first handler it can reach, and swallows
        /// every failure, so it never throws to its caller.
        /// </summary>
        internal static void ShowMessage(string message)
        {
            try
            {
                try
                {
                    // Searches the types of u's assembly for one carrying an attribute whose
                    // type's full name contains a decrypted string.
                    Type[] types = typeof(u).Assembly.GetTypes();

                    for (Int32 i = 0; i < types.Length; i++)
                    {
                        foreach (object http in types[i].GetCustomAttributes(false))
                        {
                            if (http.GetType().FullName.Contains(ResourceStringDecryptor.DecryptString2(188)))
                            {
                                // The member named by a decrypted string is invoked as a static
                                // method with the message as its only argument, and the method
                                // returns after the first matching type.
                                types[i].InvokeMember(ResourceStringDecryptor.DecryptString2(168), BindingFlags.InvokeMethod, null, null, new object[] { message });
                                return;
                            }
                        }
                    }
                }
                catch
                {
                }

                // Reached only when no matching type was found or the search threw.
                try
                {
                    ReportError(message);
                }
                catch
                {
                    // The message box appears only when ReportError throws; the message is wrapped
                    // in two decrypted strings.
                    MessageBox.Show(ResourceStringDecryptor.DecryptString2(172) + message + ResourceStringDecryptor.DecryptString2(176));
                }
            }
            catch
            {
            }
        }

        internal static void ReportError(string message)
        {
        }

        /// <summary>
        /// Finds the path of the running module once and caches it in CachedModulePath; later calls
        /// return the cached value, and any exception gives the empty string.
        /// </summary>
        private static string GetModuleLocation()
        {
            try
            {
                if (CachedModulePath == null)
                {
                    Assembly executingAssembly = Assembly.GetExecutingAssembly();

                    if (executingAssembly != null)
                    {
                        try
                        {
                            // A buffer of 260 characters is passed with its capacity, and
                            // GetModuleFileName is called with a zero handle; a path longer than
                            // the buffer is not handled here.
                            StringBuilder sb = new StringBuilder(260);
                            GetModuleFileName(IntPtr.Zero, sb, sb.Capacity);
                            CachedModulePath = sb.ToString();
                        }
                        catch
                        {
                            // If the native call throws, the path comes from the assembly's
                            // CodeBase URI instead.
                            string assemblyCodeBase = executingAssembly.CodeBase;
                            Uri uri = new Uri(assemblyCodeBase);

                            // For a scheme that contains the decrypted text, the URI is turned
                            // into a local path; any other scheme keeps the URI text as it is.
                            if (uri.Scheme.Contains(ResourceStringDecryptor.DecryptString2(180)))
                            {
                                CachedModulePath = ConvertUriToPath(assemblyCodeBase);
                            }
                            else
                            {
                                CachedModulePath = uri.ToString();
                            }
                        }
                    }
                    else
                    {
                        string assemblyCodeBase = executingAssembly.CodeBase;
                        Uri uri = new Uri(assemblyCodeBase);
                        if (uri.Scheme.Contains(ResourceStringDecryptor.DecryptString2(184)))
                        {
                            CachedModulePath = ConvertUriToPath(assemblyCodeBase);
                        }
                        else
                        {
                            CachedModulePath = uri.ToString();
                        }
                    }
                }
                return CachedModulePath;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// LocalPath plus Fragment rebuilds a file path containing '#', because Uri treats
        /// everything after '#' as the fragment and drops it from LocalPath.
        /// </summary>
        internal static string ConvertUriToPath(string str)
        {
            Uri uri = new Uri(str);
            return (uri.LocalPath + uri.Fragment);
        }

        /// <summary>
        /// Builds a fingerprint from up to six sources in a fixed order: base, first, second,
        /// third, disk serial, registry. Each part adds two formatted MD5 bytes.
        /// </summary>
        internal static string ComputeLegacyChecksum(bool useFirst, bool useSecond, bool useThird, bool useDiskSerial, bool useBase, bool useRegistry)
        {
            // HashLock serializes all calls to this method and ComputeChecksum.
            lock (HashLock)
            {
                string str = "";
                var hash = new MD5CryptoServiceProvider();
                // An enabled source is hashed on its own, and bytes 3 and 11 of its hash are
                // formatted and followed by a decrypted separator.
                if (useBase)
                {
                    byte[] buffer = hash.ComputeHash(Encoding.UTF8.GetBytes(GetBaseIdentifier()));
                    str = buffer[3].ToString(ResourceStringDecryptor.DecryptString2(188));
                    str = str + buffer[11].ToString(ResourceStringDecryptor.DecryptString2(192)) + ResourceStringDecryptor.DecryptString2(196);
                }
                else
                {
                    // When the base source is disabled, the string starts from a decrypted
                    // constant instead of hash bytes.
                    str = ResourceStringDecryptor.DecryptString2(200);
                }
                if (useFirst)
                {
                    byte[] buffer2 = hash.ComputeHash(Encoding.UTF8.GetBytes(GetFirstIdentifier()));
                    str = str + buffer2[3].ToString(ResourceStringDecryptor.DecryptString2(204));
                    str = str + buffer2[11].ToString(ResourceStringDecryptor.DecryptString2(208)) + ResourceStringDecryptor.DecryptString2(212);
                }
                else
                {
                    // A disabled source hashes the string built so far and takes other byte
                    // positions (here 6 and 7), so each later part depends on every flag before
                    // it.
                    byte[] buffer3 = hash.ComputeHash(Encoding.UTF8.GetBytes(str));
                    str = str + buffer3[6].ToString(ResourceStringDecryptor.DecryptString2(216));
                    str = str + buffer3[7].ToString(ResourceStringDecryptor.DecryptString2(220)) + ResourceStringDecryptor.DecryptString2(224);
                }
                if (useSecond)
                {
                    byte[] buffer4 = hash.ComputeHash(Encoding.UTF8.GetBytes(GetSecondIdentifier()));
                    str = str + buffer4[3].ToString(ResourceStringDecryptor.DecryptString2(228));
                    str = str + buffer4[11].ToString(ResourceStringDecryptor.DecryptString2(232)) + ResourceStringDecryptor.DecryptString2(236);
                }
                else
                {
                    byte[] buffer5 = hash.ComputeHash(Encoding.UTF8.GetBytes(str));
                    str = str + buffer5[15].ToString(ResourceStringDecryptor.DecryptString2(240));
                    str = str + buffer5[7].ToString(ResourceStringDecryptor.DecryptString2(244)) + ResourceStringDecryptor.DecryptString2(248);
                }
                if (useThird)
                {
                    byte[] buffer6 = hash.ComputeHash(Encoding.UTF8.GetBytes(GetThirdIdentifier()));
                    str = str + buffer6[3].ToString(ResourceStringDecryptor.DecryptString2(252));
                    str = str + buffer6[11].ToString(ResourceStringDecryptor.DecryptString2(256)) + ResourceStringDecryptor.DecryptString2(260);
                }
                else
                {
                    byte[] buffer7 = hash.ComputeHash(Encoding.UTF8.GetBytes(str));
                    str = str + buffer7[2].ToString(ResourceStringDecryptor.DecryptString2(264));
                    str = str + buffer7[14].ToString(ResourceStringDecryptor.DecryptString2(268)) + ResourceStringDecryptor.DecryptString2(272);
                }
                if (useDiskSerial)
                {
                    byte[] buffer8 = hash.ComputeHash(Encoding.UTF8.GetBytes(GetDiskSerialNumber()));
                    str = str + buffer8[3].ToString(ResourceStringDecryptor.DecryptString2(276));
                    str = str + buffer8[11].ToString(ResourceStringDecryptor.DecryptString2(280)) + ResourceStringDecryptor.DecryptString2(284);
                }
                else
                {
                    byte[] buffer9 = hash.ComputeHash(Encoding.UTF8.GetBytes(str));
                    str = str + buffer9[1].ToString(ResourceStringDecryptor.DecryptString2(288));
                    str = str + buffer9[9].ToString(ResourceStringDecryptor.DecryptString2(292)) + ResourceStringDecryptor.DecryptString2(296);
                }
                if (useRegistry)
                {
                    // Only the registry value is encoded as UTF-16 (Encoding.Unicode) before
                    // hashing; every other input is UTF-8, so changing this encoding changes the
                    // result.
                    byte[] buffer10 = hash.ComputeHash(Encoding.Unicode.GetBytes(GetRegistryValue()));
                    str = str + buffer10[3].ToString(ResourceStringDecryptor.DecryptString2(300));
                    str = str + buffer10[11].ToString(ResourceStringDecryptor.DecryptString2(304));
                }
                else
                {
                    byte[] buffer11 = hash.ComputeHash(Encoding.UTF8.GetBytes(str));
                    str = str + buffer11[6].ToString(ResourceStringDecryptor.DecryptString2(308));
                    str = str + buffer11[8].ToString(ResourceStringDecryptor.DecryptString2(312));
                }
                // The last part adds no separator, so the result ends with two formatted bytes.
                return str;
            }
        }

        /// <summary>
        /// Follows the same six steps, byte positions and separator rules as ComputeLegacyChecksum,
        /// but its fifth and sixth sources are GetFourthIdentifier and GetFifthIdentifier, both
        /// UTF-8, with their own decrypted format entries.
        /// </summary>
        internal static string ComputeChecksum(bool useFirst, bool useSecond, bool useThird, bool useFourth, bool useBase, bool useFifth)
        {
            lock (HashLock)
            {
                string str = "";
                var hash = new MD5CryptoServiceProvider();
                if (useBase)
                {
                    byte[] buffer = hash.ComputeHash(Encoding.UTF8.GetBytes(GetBaseIdentifier()));
                    str = buffer[3].ToString(ResourceStringDecryptor.DecryptString2(316));
                    str = str + buffer[11].ToString(ResourceStringDecryptor.DecryptString2(320)) + ResourceStringDecryptor.DecryptString2(324);
                }
                else
                {
                    // As in the legacy method, a disabled base source starts from a decrypted
                    // constant, and each later disabled source hashes the text built so far.
                    str = ResourceStringDecryptor.DecryptString2(328);
                }
                if (useFirst)
                {
                    byte[] buffer = hash.ComputeHash(Encoding.UTF8.GetBytes(GetFirstIdentifier()));
                    str = str + buffer[3].ToString(ResourceStringDecryptor.DecryptString2(332));
                    str = str + buffer[11].ToString(ResourceStringDecryptor.DecryptString2(336)) + ResourceStringDecryptor.DecryptString2(340);
                }
                else
                {
                    byte[] buffer = hash.ComputeHash(Encoding.UTF8.GetBytes(str));
                    str = str + buffer[6].ToString(ResourceStringDecryptor.DecryptString2(344));
                    str = str + buffer[7].ToString(ResourceStringDecryptor.DecryptString2(348)) + ResourceStringDecryptor.DecryptString2(352);
                }
                if (useSecond)
                {
                    byte[] buffer = hash.ComputeHash(Encoding.UTF8.GetBytes(GetSecondIdentifier()));
                    str = str + buffer[3].ToString(ResourceStringDecryptor.DecryptString2(356));
                    str = str + buffer[11].ToString(ResourceStringDecryptor.DecryptString2(360)) + ResourceStringDecryptor.DecryptString2(364);
                }
                else
                {
                    byte[] buffer = hash.ComputeHash(Encoding.UTF8.GetBytes(str));
                    str = str + buffer[15].ToString(ResourceStringDecryptor.DecryptString2(368));
                    str = str + buffer[7].ToString(ResourceStringDecryptor.DecryptString2(372)) + ResourceStringDecryptor.DecryptString2(376);
                }
                if (useThird)
                {
                    byte[] buffer = hash.ComputeHash(Encoding.UTF8.GetBytes(GetThirdIdentifier()));
                    str = str + buffer[3].ToString(ResourceStringDecryptor.DecryptString2(380));
                    str = str + buffer[11].ToString(ResourceStringDecryptor.DecryptString2(384)) + ResourceStringDecryptor.DecryptString2(388);
                }
                else
                {
                    byte[] buffer = hash.ComputeHash(Encoding.UTF8.GetBytes(str));
                    str = str + buffer[2].ToString(ResourceStringDecryptor.DecryptString2(392));
                    str = str + buffer[14].ToString(ResourceStringDecryptor.DecryptString2(396)) + ResourceStringDecryptor.DecryptString2(400);
                }
                // This step reads GetFourthIdentifier where the legacy method reads the disk
                // serial; its fallback bytes 1 and 9 are the same.
                if (useFourth)
                {
                    byte[] buffer = hash.ComputeHash(Encoding.UTF8.GetBytes(GetFourthIdentifier()));
                    str = str + buffer[3].ToString(ResourceStringDecryptor.DecryptString2(404));
                    str = str + buffer[11].ToString(ResourceStringDecryptor.DecryptString2(408)) + ResourceStringDecryptor.DecryptString2(412);
                }
                else
                {
                    byte[] buffer = hash.ComputeHash(Encoding.UTF8.GetBytes(str));
                    str = str + buffer[1].ToString(ResourceStringDecryptor.DecryptString2(416));
                    str = str + buffer[9].ToString(ResourceStringDecryptor.DecryptString2(420)) + ResourceStringDecryptor.DecryptString2(424);
                }
                // This step reads GetFifthIdentifier as UTF-8 where the legacy method reads the
                // registry value as UTF-16, so the two methods' results differ even for the same
                // flags.
                if (useFifth)
                {
                    byte[] buffer = hash.ComputeHash(Encoding.UTF8.GetBytes(GetFifthIdentifier()));
                    str = str + buffer[3].ToString(ResourceStringDecryptor.DecryptString2(428));
                    str = str + buffer[11].ToString(ResourceStringDecryptor.DecryptString2(432));
                }
                else
                {
                    byte[] buffer = hash.ComputeHash(Encoding.UTF8.GetBytes(str));
                    str = str + buffer[6].ToString(ResourceStringDecryptor.DecryptString2(436));
                    str = str + buffer[8].ToString(ResourceStringDecryptor.DecryptString2(440));
                }
                return str;
            }
        }
    }
}
