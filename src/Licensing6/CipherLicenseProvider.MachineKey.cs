/*
 * Gathers system identifiers through WMI (System.Management), the HKEY_LOCAL_MACHINE registry and
 * the network adapter table, and turns text into formatted keys. Each identifier getter queries
 * only once per process: a static flag and a static cache field hold the outcome. Every failure is
 * caught and leaves an empty or unchanged value. ComputeFallbackKey uses the first source that
 * does not throw, in the order GetProductUuid, GetBoardId, GetProcessorId. It and
 * ComputeMachineKey then format the first 16 UTF-16 bytes of their text between strings from
 * ResourceDecryptor. The rest are Win32 and managed file helpers, an RSA signature check, and
 * one-line proxies to the wrappers in CipherLicenseProvider.Calls.cs.
 */
using System;
using System.Reflection;
using System.IO;
using System.ComponentModel;
using System.Collections;
using System.Management;
using System.Text;
using System.Security.Cryptography;
using App.Cryptography;
namespace Licensing6
{
	internal partial class CipherLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Builds its text from a ResourceDecryptor string, prefixed by ProductName when that is
		/// non-empty. The text is held in the static LicenseFileUrl, which is rewritten on each
		/// call and ends up holding the result. Unlike ComputeFallbackKey, no hardware value enters
		/// this text.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string ComputeMachineKey()
		{
			// Runs ComputeFallbackKey first, which refreshes FallbackKeyValue and fills the
			// identifier caches.
			ComputeFallbackKey();
			LicenseFileUrl = ResourceDecryptor.GetString(7968);
			if ( 0 < ((string) ProductName).Length )
			{
                LicenseFileUrl = (string) ( (string) ProductName + (string) LicenseFileUrl );
			}
			LicenseFileUrl = (string) WrapStringResult((string) LicenseFileUrl);
			// UTF-16 gives two bytes per character, so the loop below uses the first eight
			// characters. Text shorter than eight characters yields fewer than 16 bytes, and e[m]
			// then throws IndexOutOfRangeException.
			byte[] e = (byte[]) EncodeStringBytes(GetUnicodeEncoding2(), (string) LicenseFileUrl);
			LicenseFileUrl = "";
			for ( int m = 0; m < 16; m++ )
			{
                // Each byte is formatted with a ResourceDecryptor format string and appended in
                // order; for 'A' the bytes are 0x41 then 0x00.
                LicenseFileUrl = (string) ( (string) LicenseFileUrl + e[m].ToString(ResourceDecryptor.GetString(7972)) );
			}
			LicenseFileUrl = (string) ConcatThreeStrings(ResourceDecryptor.GetString(7976), LicenseFileUrl, ResourceDecryptor.GetString(7980));
			// The four inserts count positions in the growing string, so each later position
			// already includes the text inserted before it.
			LicenseFileUrl = ( (string) LicenseFileUrl ).Insert(9, ResourceDecryptor.GetString(7984));
			LicenseFileUrl = ( (string) LicenseFileUrl ).Insert(14, ResourceDecryptor.GetString(7988));
			LicenseFileUrl = ( (string) LicenseFileUrl ).Insert(19, ResourceDecryptor.GetString(7992));
			LicenseFileUrl = ( (string) LicenseFileUrl ).Insert(24, ResourceDecryptor.GetString(7996));
			return (string) LicenseFileUrl;
		}
		/// <summary>
		/// Builds the same kind of formatted key as ComputeMachineKey, but from hardware data. The
		/// text is the first identifier source that does not throw, plus a ResourceDecryptor
		/// suffix, prefixed by ProductName when set. The result is held in the static
		/// FallbackKeyValue and returned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string ComputeFallbackKey()
		{
			FallbackKeyValue = "";
			try
			{
                // Only an exception moves on to the next source. The getters catch their own WMI
                // failures, so an empty string returned here is kept and the later sources are not
                // tried.
                FallbackKeyValue = GetProductUuid();
			}
			catch
			{
				try
				{
                    // ObtainTertiary returns GetBoardId's value, and CreateSecondaryBuffer returns
                    // GetProcessorId's value.
                    FallbackKeyValue = (string) ObtainTertiary();
				}
				catch
				{
					try
					{
                        FallbackKeyValue = (string) CreateSecondaryBuffer();
					}
					catch
					{
                        FallbackKeyValue = "";
					}
				}
			}
            FallbackKeyValue = (string) ( (string) FallbackKeyValue + (string) ResourceDecryptor.GetString(8000) );
			if ( 0 < ((string) ProductName).Length )
			{
                FallbackKeyValue = (string) ( (string) ProductName + (string) FallbackKeyValue );
			}
			FallbackKeyValue = (string) WrapStringResult((string) FallbackKeyValue);
			byte[] e = (byte[]) EncodeStringBytes(GetUnicodeEncoding2(), (string) FallbackKeyValue);
			FallbackKeyValue = "";
			// The same 16-byte formatting as ComputeMachineKey, with its own format, prefix,
			// suffix and separator strings.
			for ( int m = 0; m < 16; m++ )
			{
                FallbackKeyValue += e[m].ToString(ResourceDecryptor.GetString(8004));
			}
			FallbackKeyValue = (string) ConcatThreeStrings(ResourceDecryptor.GetString(8008), FallbackKeyValue, ResourceDecryptor.GetString(8012));
			FallbackKeyValue = ( (string) FallbackKeyValue ).Insert(9, ResourceDecryptor.GetString(8016));
			FallbackKeyValue = ( (string) FallbackKeyValue ).Insert(14, ResourceDecryptor.GetString(8020));
			FallbackKeyValue = ( (string) FallbackKeyValue ).Insert(19, ResourceDecryptor.GetString(8024));
			FallbackKeyValue = ( (string) FallbackKeyValue ).Insert(24, ResourceDecryptor.GetString(8028));
			return (string) FallbackKeyValue;
		}
		/// <summary>
		/// Writes p in ASCII through WriteTextFile to the path m, plus a ResourceDecryptor
		/// separator, plus n, and returns the bytes written. Any exception gives 0, so 0 covers
		/// both failure and empty text.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static uint ReadRegistryDword(string m, string n, string p)
		{
			try
			{
                return (uint) WriteTextFile((string) p, (string) m, (string) n);
			}
			catch
			{
				return 0;
			}
		}
		/// <summary>
		/// Reads the text at m, plus a ResourceDecryptor separator, plus n through ReadFileAscii.
		/// Any failure, including a missing file, gives an empty string.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string ReadRegistryString(string m, string n)
		{
			try
			{
                return (string) ReadFileAscii((string) m, (string) n);
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// Builds a provider from the XML string e. Nothing is caught, so any exception from
		/// FromXmlString reaches the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static PkcsRsaProvider LoadRsaKey(string e)
		{
			PkcsRsaProvider m = new PkcsRsaProvider();
			m.FromXmlString(e);
			return m;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool VerifySignature(PkcsRsaProvider m, byte[] n, byte[] p)
		{
			// The hash algorithm is chosen by a ResourceDecryptor name; n is the signed data and p
			// the signature.
			return VerifySignatureBytes(m, n, CreateHashAlgorithm(ResourceDecryptor.GetString(8032)), p);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static byte[] ReadAllBytes(string e)
		{
			byte[] m;
			using (FileStream n = new FileStream(e, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				int p = 0;
				long v = (long) n.Length;
				int w = (int) v;
				m = new byte[w];
				// Read may return fewer bytes than asked, so the loop advances p and reduces w
				// until every byte of the file is in m.
				while (w > 0)
				{
					int z = n.Read(m, p, w);
					p += z;
					w -= z;
				}
			}
			return (byte[]) m;
		}
		/// <summary>
		/// Создание файла из буфера.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteAllBytes(string e, byte[] m)
		{
			// FileMode.Create truncates an existing file or creates a new one, and FileShare.Read
			// lets others read the file while it is written.
			using (FileStream n = new FileStream(e, FileMode.Create, FileAccess.Write, FileShare.Read))
			{
				n.Write(m, 0, m.Length);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string ReadFileAscii(string nameFile, string attribute)
		{
			// Opens nameFile, plus a ResourceDecryptor separator, plus attribute, with
			// GENERIC_READ, FILE_SHARE_READ and OPEN_EXISTING, so a missing file fails instead of
			// being created. The handle is held as uint, so the invalid-handle value shows as
			// uint.MaxValue.
			uint descriptor = CreateFile((string) nameFile + (string) ResourceDecryptor.GetString(8036) + (string) attribute, 0x80000000, 0x00000001u, IntPtr.Zero, 0x00000003, 0x00000000, IntPtr.Zero);
			if ( descriptor != uint.MaxValue )
			{
				// GetFileSize with a null high-part pointer returns the low 32 bits of the size,
				// which sizes the buffer for a single ReadFile.
				uint lengthFile = GetFileSize(descriptor, IntPtr.Zero);
				byte[] buffer = new Byte[lengthFile];
				uint numberOfBytesRead = 0;
				ReadFile(descriptor, buffer, lengthFile, ref numberOfBytesRead, IntPtr.Zero);
				CloseHandle(descriptor);
				// ASCII decoding turns every byte above 0x7F into '?'.
				return (string) Encoding.ASCII.GetString(buffer, 0, buffer.Length);
			}
			else
			{
				// The exception message is the file name alone.
				throw new Exception((string) nameFile);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static uint WriteTextFile(string value, string nameFile, string attribute)
		{
			// Characters outside ASCII become '?' before writing.
			byte[] buffer = Encoding.ASCII.GetBytes(value);
			uint bytesWrite = 0;
			// Uses GENERIC_WRITE, FILE_SHARE_WRITE and CREATE_ALWAYS, so an existing target is
			// overwritten from the start and a missing one is created.
			uint descriptor = CreateFile((string) nameFile + (string) ResourceDecryptor.GetString(8040) + (string) attribute, 0x40000000, 0x00000002u, IntPtr.Zero, 0x00000002, 0x00000000, IntPtr.Zero);
			bool stateWriting = WriteFile(descriptor, buffer, (uint) buffer.Length, ref bytesWrite, IntPtr.Zero);
			CloseHandle(descriptor);
			// If CreateFile failed, WriteFile fails on the invalid handle too, so both cases end
			// in the Win32Exception below. The handle is closed before the check either way.
			if (stateWriting == false)
			{
                throw new Win32Exception(System.Runtime.InteropServices.Marshal.GetLastWin32Error());
			}
			return (uint) bytesWrite;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetProcessorId()
		{
			// The lookup runs only once. isLicenseChecked is set after the try, so a failed WMI
			// query is not retried, and cachedLicenseText keeps whatever it held before.
			if ( !isLicenseChecked )
			{
				try
				{
					string h = string.Empty;
					ManagementClass baseBoard = new ManagementClass((string) ResourceDecryptor.GetString(8044));
					ManagementObjectCollection moB = baseBoard.GetInstances();
					// Takes the first instance whose property gives a non-empty string. An
					// instance that throws, for example on a null value, is skipped.
					foreach (ManagementObject misc in moB)
					{
						if ( (string) h == (string) string.Empty )
						{
							try
							{
								h = (string) misc.Properties[ResourceDecryptor.GetString(8048)].Value.ToString();
								if ( 0 == ((string) h).Length )
								{
									h = string.Empty;
								}
								else
								{
									break;
								}
							}
							catch
							{}
						}
					}
					cachedLicenseText = h;
				}
				catch{}
                isLicenseChecked = true;
			}
			if ( (string) cachedLicenseText == (string) string.Empty )
			{
                cachedLicenseText = "";
			}
			return (string) cachedLicenseText;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetProductUuid()
		{
			// The flag is set before the query, so the query runs once even if it throws.
			if (isRegistrationChecked == false)
			{
				isRegistrationChecked = true;
				try
				{
					ManagementObjectCollection mbsList = (ManagementObjectCollection) QueryWmiClass(ResourceDecryptor.GetString(8052));
					// Joins three properties of the same WMI class in order. Each comes from the
					// first instance where it can be read, and a property that cannot be read
					// anywhere adds an empty string.
					licenseKeyBuffer = (string) GetFirstPropertyValue(mbsList, ResourceDecryptor.GetString(8056)) + (string) GetFirstPropertyValue(mbsList, ResourceDecryptor.GetString(8060)) + (string) GetFirstPropertyValue(mbsList, ResourceDecryptor.GetString(8064));
				}
				catch{}
				if ( (string) licenseKeyBuffer == (string) string.Empty )
				{
                    licenseKeyBuffer = "";
				}
			}
			return (string) licenseKeyBuffer;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetDiskSerial()
		{
			// Uses GetDiskDriveName's cached value first and only queries WMI when that is empty.
			// diskSerialLoaded is set after the try, so one attempt is made per process.
			if ( !diskSerialLoaded )
			{
				try
				{
					string h = (string) ObtainQuaternary();
					if ( 0 == ((string) h).Length )
					{
						h = string.Empty;
						ManagementClass drives = new ManagementClass(ResourceDecryptor.GetString(8068));
						ManagementObjectCollection moD = (ManagementObjectCollection) ((ManagementClass) drives).GetInstances();
						foreach (ManagementObject drive in moD)
						{
							if ( (bool) ( (string) h == (string) string.Empty ) )
							{
								try
								{
									if (drive[ResourceDecryptor.GetString(8072)] != null)
									{
										// A drive counts only when one property is a true boolean
										// and two others are present and non-empty. A null or
										// non-boolean value throws in the cast, and that drive is
										// skipped.
										if ( (bool) drive.GetPropertyValue(ResourceDecryptor.GetString(8076)) && drive[ResourceDecryptor.GetString(8080)] != null &&  !Convert.ToString(drive.GetPropertyValue(ResourceDecryptor.GetString(8084))).Equals(string.Empty) )
										{
											// The chosen value is upper-cased, and every
											// occurrence of a ResourceDecryptor substring is
											// removed.
											h = drive[ResourceDecryptor.GetString(8088)].ToString().ToUpper();
											h = (string) ReplaceTextAll(h, ResourceDecryptor.GetString(8092), "");
										}
									}
								}
								catch{}
							}
						}
					}
					diskSerialCache = h;
				}
				catch{}
                diskSerialLoaded = true;
			}
			if ( (string) diskSerialCache == (string) string.Empty )
			{
                diskSerialCache = "";
			}
			return (string) diskSerialCache;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string QueryWmiProperty(string mc, string pn)
		{
			// Returns the property from the first instance where it reads without error. A missing
			// property or a null Value throws, is caught, and the next instance is tried. Any
			// failure to reach the class gives an empty string.
			string output = "";
			try
			{
				ManagementClass mbsList = new ManagementClass(mc);
				ManagementObjectCollection mbs = (ManagementObjectCollection) mbsList.GetInstances();
				foreach (ManagementObject mo in mbs)
				{
					if ( (bool) (output == "") )
					{
						try
						{
							output = mo.Properties[pn].Value.ToString();
							break;
						}
						catch
						{
                            output = "";
						}
					}
				}
			}
			catch
			{
                output = "";
			}
			return (string) output;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetFirstPropertyValue(ManagementObjectCollection mbsList, string pn)
		{
			// The same search as QueryWmiProperty, but over a collection the caller already holds,
			// so one query can serve several properties.
			string output = "";
			try
			{
				foreach (ManagementObject mo in mbsList)
				{
					if ( (bool) (output == "") )
					{
						try
						{
							output = mo.Properties[pn].Value.ToString();
							break;
						}
						catch
						{
                            output = "";
						}
					}
				}
			}
			catch
			{
                output = "";
			}
			return (string) output;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static ManagementObjectCollection QueryWmiClass(string mc)
		{
			// Nothing is caught here, so an error reaches the caller's own try block.
			ManagementClass mbsList = new ManagementClass(mc);
			ManagementObjectCollection mbs = (ManagementObjectCollection) mbsList.GetInstances();
			return (ManagementObjectCollection) mbs;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetBoardId()
		{
			if (boardIdLoaded == false)
			{
				try
				{
					// Set before the query, so a failure is not retried and leaves an empty
					// string.
					boardIdLoaded = true;
					ManagementObjectCollection mbsList = (ManagementObjectCollection) QueryWmiClass(ResourceDecryptor.GetString(8096));
					// Joins four properties of one WMI class in order, each from the first
					// instance where it can be read.
					boardIdCache = (string) GetFirstPropertyValue(mbsList, ResourceDecryptor.GetString(8100)) + (string) GetFirstPropertyValue(mbsList, ResourceDecryptor.GetString(8104)) + (string) GetFirstPropertyValue(mbsList, ResourceDecryptor.GetString(8108)) + (string) GetFirstPropertyValue(mbsList, ResourceDecryptor.GetString(8112));
				}
				catch
				{
                    boardIdCache = "";
				}
			}
			return (string) boardIdCache;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetRegistryId()
		{
			if (isMachineChecked == false)
			{
				try
				{
					isMachineChecked = true;
					// A single read of a value under an HKEY_LOCAL_MACHINE key, both named by
					// ResourceDecryptor strings. A missing key or value gives an empty string.
					machineIdentifier = (string) ResolveStringPair((string) ResourceDecryptor.GetString(8116), (string) ResourceDecryptor.GetString(8120));
				}
				catch
				{
                    machineIdentifier = "";
				}
			}
			return (string) machineIdentifier;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetMacAddress()
		{
			// After the first call this returns macAddressCache as the first call left it. If the
			// first search finds nothing without an error, the field is not changed and that call
			// returns an empty string.
			if (isUserChecked)
			{
				return macAddressCache;
			}
			isUserChecked = true;
			try
			{
				System.Collections.ArrayList listIdsVolumes = new ArrayList();
				ManagementObjectSearcher moSearch = new ManagementObjectSearcher((string) ResourceDecryptor.GetString(8124));
				foreach (ManagementObject moObject in moSearch.Get())
				{
					// First search: keeps one property of each object that has two properties
					// present and passes two inequality tests against ResourceDecryptor strings.
					if (moObject[ResourceDecryptor.GetString(8128)] != null && moObject[ResourceDecryptor.GetString(8132)] != null && moObject[ResourceDecryptor.GetString(8136)].ToString() != ResourceDecryptor.GetString(8140) && IsStringNotEqual(moObject[ResourceDecryptor.GetString(8144)].ToString(), ResourceDecryptor.GetString(8148)))
					{
						listIdsVolumes.Add(moObject[ResourceDecryptor.GetString(8152)].ToString());
					}
				}
				moSearch = new ManagementObjectSearcher(ResourceDecryptor.GetString(8156));
				ManagementObjectCollection colMObj = moSearch.Get();
				// Second search: for each kept value, finds the object whose property read into
				// DeviceID equals it, and takes another of its properties.
				foreach (string element in listIdsVolumes)
				{
					foreach (ManagementObject moObject2 in colMObj)
					{
						if (moObject2[ResourceDecryptor.GetString(8160)] != null)
						{
							string DeviceID = moObject2[ResourceDecryptor.GetString(8164)].ToString();
							if ((string) DeviceID == (string) element && moObject2[ResourceDecryptor.GetString(8168)] != null)
							{
								object volumeserialnumber = moObject2[ResourceDecryptor.GetString(8172)];
								// A null or empty value, or one that starts with char 31, ends the
								// inner loop and moves to the next kept value. Otherwise the
								// trimmed value is cached and returned at once.
								if (volumeserialnumber == null || volumeserialnumber.ToString() == string.Empty || (char) GetCharAtIndex(volumeserialnumber.ToString(), 0) == (char) ConvertIntToChar(31))
								{
									break;
								}
								macAddressCache = (string) TrimString(volumeserialnumber.ToString());
								return (string) (macAddressCache);
							}
						}
					}
				}
			}
			catch
			{
	            macAddressCache = "";
			}
			return "";
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string GetDiskDriveName()
		{
			// Set before the query, so only one attempt is made per process; any failure caches an
			// empty string.
			if ( !diskDriveNameLoaded )
			{
				diskDriveNameLoaded = true;
				try
				{
					string h = string.Empty;
					ManagementClass bios = new ManagementClass(ResourceDecryptor.GetString(8176));
					ManagementObjectCollection moB = (ManagementObjectCollection) bios.GetInstances();
					foreach (ManagementObject mo in moB)
					{
						try
						{
							// Looks at instances until one yields a non-empty value. A candidate
							// is dropped when it contains a ResourceDecryptor substring, or when
							// either of two further properties equals a ResourceDecryptor string.
							if ( (string) h == (string) string.Empty && mo.Properties[ResourceDecryptor.GetString(8180)] != null && mo.Properties[ResourceDecryptor.GetString(8184)].Value != null )
							{
								h = (string) mo.Properties[ResourceDecryptor.GetString(8188)].Value.ToString();
								if (h.Length > 0 &&  h.IndexOf(ResourceDecryptor.GetString(8192)) >= 0 )
								{
									h = "";
								}
								if (mo.Properties[ResourceDecryptor.GetString(8196)] != null && mo.Properties[ResourceDecryptor.GetString(8200)].Value != null)
								{
									if (mo.Properties[ResourceDecryptor.GetString(8204)].Value.ToString() == ResourceDecryptor.GetString(8208))
									{
										h = "";
									}
									if ( ((string) mo.Properties[ResourceDecryptor.GetString(8212)].Value.ToString()) == (string) ResourceDecryptor.GetString(8216) )
									{
										h = "";
									}
								}
								if ( 0 == ((string) h).Length )
								{
									h = string.Empty;
								}
								else
								{
									break;
								}
							}
						}
						catch
						{}
					}
					if ( (string) h == (string) string.Empty )
					{
                        h = "";
					}
					diskDriveNameCache = h;
					if (0 < ((string) diskDriveNameCache).Length)
					{
						// Keeps only the text after the last backslash: A\B\C9 becomes C9, and a
						// value with no backslash stays whole.
						string[] serials = (string[]) SplitStringByChars(diskDriveNameCache, new char[] { '\\' });
						diskDriveNameCache = serials[serials.Length - 1];
					}
				}
				catch
				{
                    diskDriveNameCache = "";
				}
			}
			return (string) diskDriveNameCache;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string GetAdapterAddress()
		{
			string mAddress = string.Empty;
			try
			{
				// The first call uses a buffer sized for one NativeRecord, and GetAdaptersInfo
				// updates iThis through ref. On status 111 the block is reallocated to the size
				// now in iThis and the call is made once more. Only status 0 goes on to read the
				// data.
				long iThis = GetMarshalSizeOf(typeof(NativeRecord));
				IntPtr iPtr = AllocateGlobalMemory(new System.IntPtr(iThis));
				int iStatus = GetAdaptersInfo(iPtr, ref iThis);
				if (iStatus == 111)
				{
					iPtr = ReallocateGlobalMemory(iPtr, new System.IntPtr(iThis));
					iStatus = GetAdaptersInfo(iPtr, ref iThis);
				}
				if (iStatus == 0)
				{
					IntPtr iLoop = iPtr;
					// Only the first record is read. For i below its Attributes count, each byte
					// of Data is formatted with a ResourceDecryptor format string and appended.
					NativeRecord aAdapter = (NativeRecord) PointerToStructure(iLoop, typeof(NativeRecord));
					for (int i = 0; i < aAdapter.Attributes; i++)
					{
                        mAddress = (string) ( (string) mAddress + aAdapter.Data[i].ToString(ResourceDecryptor.GetString(8220)) );
					}
					// The unmanaged block is freed on both branches.
					FreeGlobalMemory(iPtr);
				}
				else
				{
					FreeGlobalMemory(iPtr);
				}
			}
			catch{}
			if (mAddress == string.Empty)
			{
                mAddress = "";
			}
			return (string) mAddress;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CipherLicenseProvider() { this.revision = 1; }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			return true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			return false;
		}
		/// <summary>
		/// Returns the full name of assembly e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConvertObject(object e)
		{
			return GetAssemblyFullName(e);
		}
		/// <summary>
		/// The value under key m in SortedList e, or null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CombineObjects(object e, object m)
		{
			return GetSortedListValue(e, m);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Type TypeFromHandle(RuntimeTypeHandle e)
		{
			return Type.GetTypeFromHandle((RuntimeTypeHandle)e);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetReferencedAssemblies2(object e)
		{
			return ((Assembly)e).GetReferencedAssemblies();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAssemblyName(object e)
		{
			return ((Assembly)e).GetName();
		}
		/// <summary>
		/// The full name of AssemblyName e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPropertyValue(object e)
		{
			return GetAssemblyNameFullName(e);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool AreStringsEqual(object e, object m)
		{
			return ((string)e == (string)m);
		}
		/// <summary>
		/// The manifest resource stream named m from assembly e, or null when there is none.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object InvokeMember(object e, object m)
		{
			return GetManifestResourceStream3(e, m);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetReaderStream(object e)
		{
			return ((BinaryReader)e).BaseStream;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetStreamPosition(object e, long m)
		{
			SetStreamPosition2(e, m);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static long GetStreamLength(object e)
		{
			return GetStreamLength2(e);
		}
		/// <summary>
		/// Reads up to m bytes from BinaryReader e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetArrayElement(object e, int m)
		{
			return ReadBinaryBytes(e, m);
		}
		/// <summary>
		/// A new LicenseData instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateInstance()
		{
			return GetSystemInfoObject();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object e, object m)
		{
			return (string)e+(string)m;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool CheckSupportFlag()
		{
			return CheckHostCondition();
		}
		/// <summary>
		/// Opens subkey m of registry key e, writable when n is true; null when the subkey is
		/// missing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateObject(object e, object m, bool n)
		{
			return OpenRegistrySubKey(e, m, n);
		}
		/// <summary>
		/// Registry value m of key e, or null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetMember(object e, object m)
		{
			return GetRegistryValue(e, m);
		}
		/// <summary>
		/// Casts and calls LicenseData.TryLoad directly, without a wrapper in between.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool VerifyWithKey(object e, object m, object n, object p)
		{
			return ((LicenseData)e).TryLoad((string)m, (byte[])n, (byte[])p);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetEnumeratorObject(object e)
		{
			return ResolveExternalObject(e);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetLength(object e)
		{
			return GetStringLength(e);
		}
		/// <summary>
		/// True when the file at path e exists.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsEmptyValue(object e)
		{
			return FileExists(e);
		}
		/// <summary>
		/// The directory part of path e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object NormalizeValue(object e)
		{
			return GetParentDirectory(e);
		}
		/// <summary>
		/// Reads the file through ReadFileAscii without the catch that ReadRegistryString adds, so
		/// a missing file throws.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CombineValues(object e, object m)
		{
			return ReadFileAscii((string)e, (string)m);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetSpecialFolderPath(Environment.SpecialFolder e)
		{
			return GetSpecialFolderPath2(e);
		}
		/// <summary>
		/// Concatenates e, m and n.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object e, object m, object n)
		{
			return ConcatThreeStrings(e, m, n);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetUnicodeEncoding()
		{
			return Encoding.Unicode;
		}
		/// <summary>
		/// A Decoder for encoding e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateDecoder(object e)
		{
			return LoadStringResource(e);
		}
		/// <summary>
		/// Decodes byte array m with encoding e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CompareValues(object e, object m)
		{
			return DecodeBytesWithEncoding(e, m);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetCounter()
		{
			return GetTickCount();
		}
		/// <summary>
		/// Opens or creates subkey m under registry key e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object ResolveTarget(object e, object m)
		{
			return CreateRegistrySubKey(e, m);
		}
		/// <summary>
		/// Calls LicenseData.Save(m, n) on e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object InvokeWithArgs(object e, object m, object n)
		{
			return ProcessBytePair(e, m, n);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetPropertyValue(object e, object m, object n)
		{
			SetRegistryValue(e, m, n);
		}
		/// <summary>
		/// Closes registry key e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void DisposeObject(object e)
		{
			CloseRegistryKey(e);
		}
		/// <summary>
		/// Writes e to file m, plus separator, plus n through WriteTextFile. Unlike
		/// ReadRegistryDword, failures throw here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static uint ReadUInt32Value(object e, object m, object n)
		{
			return WriteTextFile((string)e, (string)m, (string)n);
		}
		/// <summary>
		/// Encodes string m to bytes with encoding e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object TransformBlock(object e, object m)
		{
			return EncodeStringBytes(e, m);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void WriteStreamBlock(object e, object m, int n, int p)
		{
			WriteStreamBytes(e, m, n, p);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void CloseObject(object e)
		{
			CloseStream(e);
		}
		/// <summary>
		/// Sets the cipher mode directly on the algorithm, with no wrapper in
		/// CipherLicenseProvider.Calls.cs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCipherMode(object e, System.Security.Cryptography.CipherMode m)
		{
			((SymmetricAlgorithm)e).Mode = (CipherMode)m;
		}
		/// <summary>
		/// Creates an encryptor with key m and IV n.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateSymmetricTransform(object e, object m, object n)
		{
			return CreateSymmetricEncryptor(e, m, n);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetAsciiEncoding()
		{
			return Encoding.ASCII;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateBindingFlags(bool e, bool m, bool n, bool p, bool v, bool w)
		{
			return FormatFlags(e, m, n, p, v, w);
		}
		/// <summary>
		/// Calls FlushFinalBlock on crypto stream e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void FinalizeObject(object e)
		{
			FlushCryptoStream(e);
		}
		/// <summary>
		/// The bytes of memory stream e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetPropertyObject(object e)
		{
			return GetMemoryStreamBytes(e);
		}
		/// <summary>
		/// Base64 text of byte array e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetFieldObject(object e)
		{
			return ToBase64Text(e);
		}
		/// <summary>
		/// Bytes decoded from Base64 text e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetMethodObject(object e)
		{
			return FromBase64Text(e);
		}
		/// <summary>
		/// Creates a decryptor with key m and IV n.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object InvokeMethodObject(object e, object m, object n)
		{
			return CreateSymmetricDecryptor(e, m, n);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetStringFromBytes(object e, object m, int n, int p)
		{
			return DecodeBytesToString(e, m, n, p);
		}
		/// <summary>
		/// The culture-sensitive position of m in e, or -1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int IndexOfValue(object e, object m)
		{
			return IndexOfSubstring(e, m);
		}
		/// <summary>
		/// Closes BinaryReader e and its stream.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void ClearObject(object e)
		{
			CloseBinaryReader(e);
		}
		/// <summary>
		/// Calls LicenseConfig.TryReadPackage on byte array m.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool ContainsValue(object e, object m)
		{
			return ValidateKeyBytes(e, m);
		}
		/// <summary>
		/// Calls LicenseData.IsValidKey on string m.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool MatchesValue(object e, object m)
		{
			return ValidateSignatureBytes(e, m);
		}
		/// <summary>
		/// Reads one Int32 from BinaryReader e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int GetCountValue(object e)
		{
			return ReadBinaryInt32(e);
		}
		/// <summary>
		/// Sets key m to value n in SortedList e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetIndexedValue(object e, object m, object n)
		{
			SetSortedListItem(e, m, n);
		}
		/// <summary>
		/// Returns the object that ObtainSessionHost creates.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateEmptyObject()
		{
			return ObtainSessionHost();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void BindHandler(object e, ao.TrialMode m)
		{
			ApplyRecordHandler(e, m);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddHandler(object e, o.FeatureFlag m)
		{
			ApplyRecordStateA(e, m);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void RemoveHandler(object e, o.FeatureFlag m)
		{
			ApplyRecordStateB(e, m);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AttachListener(object e, o.FeatureFlag m)
		{
			ApplyRecordStateC(e, m);
		}
		/// <summary>
		/// The usage mode of LicenseContext e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static LicenseUsageMode GetLicenseUsageMode(object e)
		{
			return GetLicenseUsageMode2(e);
		}
		/// <summary>
		/// The saved license key for type m in assembly n, from context e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetValueByType(object e, Type m, object n)
		{
			return GetSavedLicenseKeyForAssembly(e, m, n);
		}
		/// <summary>
		/// The current AppDomain.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object CreateDefaultObject()
		{
			return GetCurrentAppDomain();
		}
		/// <summary>
		/// The assemblies loaded in AppDomain e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetCachedObject(object e)
		{
			return GetLoadedAssemblies(e);
		}
		/// <summary>
		/// The manifest resource names of assembly e.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object GetTargetObject(object e)
		{
			return ResolveNamedResource(e);
		}
	}
}
