/*
 * Part of a System.ComponentModel.LicenseProvider that stores license details as encrypted text
 * and checks signed license packages. A set of static helpers casts `object` arguments to concrete
 * types and forwards the call. LicenseStrings fills 34 static strings from ResourceDecryptor when
 * the class is first touched. LicenseData keeps these fields as names: Save writes name/value
 * pairs and encrypts them with Rijndael in CBC mode into Base64, and TryLoad reverses that.
 * LicenseConfig carries default settings and accepts a byte package only when its RSA signature
 * verifies.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using App.Cryptography;
namespace Licensing6
{
    internal partial class CipherLicenseProvider : System.ComponentModel.LicenseProvider
    {
        /// <summary>
        /// Casts target to be.FeatureSwitch and passes the value to jvb; any other type throws
        /// InvalidCastException. The next two helpers follow the same pattern with jvf and jvd.
        /// </summary>
        internal static void ApplySessionFlag(object target, bool value)
        {
            ((be.FeatureSwitch)target).jvb(value);
        }

        internal static void ApplySessionCount(object target, int value)
        {
            ((be.FeatureSwitch)target).jvf(value);
        }

        internal static void ApplySessionToggle(object target, bool value)
        {
            ((be.FeatureSwitch)target).jvd(value);
        }

        /// <summary>
        /// Casts target to CountTrialCheck and calls its ReleaseTimer; the Counter and Pipeline
        /// helpers below do the same for their own types.
        /// </summary>
        internal static void RunReportWriter(object target)
        {
            ((CipherLicenseProvider.CountTrialCheck)target).ReleaseTimer();
        }

        /// <summary>
        /// Casts target to Scheduler and calls jeb.
        /// </summary>
        internal static void RunScheduler(object target)
        {
            ((CipherLicenseProvider.Scheduler)target).jeb();
        }

        internal static void RunCounter(object target)
        {
            ((CipherLicenseProvider.Counter)target).ReleaseTimer();
        }

        internal static void RunPipeline(object target)
        {
            ((CipherLicenseProvider.Pipeline)target).ReleaseTimer();
        }

        internal static object GetProcessName(object process)
        {
            // Returns the process name boxed as object, so callers cast it back to string.
            return ((Process)process).ProcessName;
        }

        internal static object FindProcessesByName(object name)
        {
            // Returns a Process[] typed as object; the array is empty, not null, when no process
            // has that name.
            return Process.GetProcessesByName((string)name);
        }

        internal static int AbsoluteValue(int value)
        {
            // Math.Abs throws OverflowException for int.MinValue, since its positive value does
            // not fit in an int.
            return Math.Abs(value);
        }

        internal static int CompareDates(DateTime first, DateTime second)
        {
            // Returns negative, zero or positive by comparing Ticks only, so DateTimeKind is
            // ignored.
            return DateTime.Compare(first, second);
        }

        internal static bool IsAfterOrEqual(DateTime first, DateTime second)
        {
            // Equal dates count as after, so this returns true when first equals second.
            return first >= second;
        }

        internal static void SetCipherModeOnAlgorithm(object algorithm, CipherMode mode)
        {
            ((SymmetricAlgorithm)algorithm).Mode = mode;
        }

        internal partial class LicenseStrings // 소스코드를 보호하기 위해 문자열을 별도의 class로 묶었음.
        {
            /// <summary>
            /// Each key stays null until the static constructor runs. LicenseData uses keys 25 to
            /// 32 as field names, and LicenseConfig uses key 12 as its Prefix default.
            /// </summary>
            internal static string LookupKey01;
            internal static string LookupKey02;
            internal static string LookupKey03;
            internal static string LookupKey04;
            internal static string LookupKey05;
            internal static string LookupKey06;
            internal static string LookupKey07;
            internal static string LookupKey08;
            internal static string LookupKey09;
            internal static string LookupKey10;
            internal static string LookupKey11;
            internal static string LookupKey12;
            internal static string LookupKey13;
            internal static string LookupKey14;
            internal static string LookupKey15;
            internal static string LookupKey16;
            internal static string LookupKey17;
            internal static string LookupKey18;
            internal static string LookupKey19;
            internal static string LookupKey20;
            internal static string LookupKey21;
            internal static string LookupKey22;
            internal static string LookupKey23;
            internal static string LookupKey24;
            internal static string LookupKey25;
            internal static string LookupKey26;
            internal static string LookupKey27;
            internal static string LookupKey28;
            internal static string LookupKey29;
            internal static string LookupKey30;
            internal static string LookupKey31;
            internal static string LookupKey32;
            internal static string LookupKey33;
            internal static string LookupKey34;

            /// <summary>
            /// Instances only repeat the bootstrap call; all the keys are static.
            /// </summary>
            public LicenseStrings()
            {
                Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17();
            }

            static LicenseStrings()
            {
                // The bootstrap runs before any string is read. The offsets then rise by 4 for
                // each key, so LookupKey25 reads offset 8224 + 24 × 4 = 8320.
                InitializeKeys();
                LookupKey01 = ResourceDecryptor.hzf(8224);
                LookupKey02 = ResourceDecryptor.hzf(8228);
                LookupKey03 = ResourceDecryptor.hzf(8232);
                LookupKey04 = ResourceDecryptor.hzf(8236);
                LookupKey05 = ResourceDecryptor.hzf(8240);
                LookupKey06 = ResourceDecryptor.hzf(8244);
                LookupKey07 = ResourceDecryptor.hzf(8248);
                LookupKey08 = ResourceDecryptor.hzf(8252);
                LookupKey09 = ResourceDecryptor.hzf(8256);
                LookupKey10 = ResourceDecryptor.hzf(8260);
                LookupKey11 = ResourceDecryptor.hzf(8264);
                LookupKey12 = ResourceDecryptor.hzf(8268);
                LookupKey13 = ResourceDecryptor.hzf(8272);
                LookupKey14 = ResourceDecryptor.hzf(8276);
                LookupKey15 = ResourceDecryptor.hzf(8280);
                LookupKey16 = ResourceDecryptor.hzf(8284);
                LookupKey17 = ResourceDecryptor.hzf(8288);
                LookupKey18 = ResourceDecryptor.hzf(8292);
                LookupKey19 = ResourceDecryptor.hzf(8296);
                LookupKey20 = ResourceDecryptor.hzf(8300);
                LookupKey21 = ResourceDecryptor.hzf(8304);
                LookupKey22 = ResourceDecryptor.hzf(8308);
                LookupKey23 = ResourceDecryptor.hzf(8312);
                LookupKey24 = ResourceDecryptor.hzf(8316);
                LookupKey25 = ResourceDecryptor.hzf(8320);
                LookupKey26 = ResourceDecryptor.hzf(8324);
                LookupKey27 = ResourceDecryptor.hzf(8328);
                LookupKey28 = ResourceDecryptor.hzf(8332);
                LookupKey29 = ResourceDecryptor.hzf(8336);
                LookupKey30 = ResourceDecryptor.hzf(8340);
                LookupKey31 = ResourceDecryptor.hzf(8344);
                LookupKey32 = ResourceDecryptor.hzf(8348);
                LookupKey33 = ResourceDecryptor.hzf(8352);
                LookupKey34 = ResourceDecryptor.hzf(8356);
            }

            internal static void InitializeKeys()
            {
                // Same call the instance constructor makes, kept in a method so the static
                // constructor can run it first.
                Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17();
            }
        }

        internal partial class LicenseData // 소스코드를 보호하기 위한 class
        {
            /// <summary>
            /// Only the date part of the current local time is kept, so the time is midnight. Save
            /// writes just year, month and day anyway.
            /// </summary>
            internal System.DateTime CreatedDate = new System.DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            internal System.DateTime ExpiryDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            internal int Seats = 0;
            internal int Level = 0;
            /// <summary>
            /// Stays 1 when the loaded text has no Trials pair.
            /// </summary>
            internal int Trials = 1; // 기본 1로
            internal UInt64 Checksum = 0;
            internal int Flags = 0;
            internal string Owner = "";
            /// <summary>
            /// Buffer that AppendField and AppendValue build up. After Save it holds the Base64
            /// ciphertext, not the plain pairs.
            /// </summary>
            private string serializedPayload = "";

            // 생성자
            public LicenseData()
            {
                // Runs the same bootstrap call as the other constructors before any field is used.
                EnsureBootstrapped();
            }

            // 문자열 복호화
            internal bool TryLoad(string input, byte[] key, byte[] IV)
            {
                // The Base64 decoding and decryption sit outside the try below, so bad Base64, a
                // wrong key or IV, or bad padding throw to the caller; only the parsing step turns
                // into false.
                byte[] xBuff = (byte[])Convert.FromBase64String(input);
                // RijndaelManaged keeps its default 128-bit block, so IV must be 16 bytes and key
                // 16, 24 or 32 bytes.
                RijndaelManaged rijndael = new RijndaelManaged();
                rijndael.Mode = CipherMode.CBC;
                ICryptoTransform decryptor = rijndael.CreateDecryptor(key, IV);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Write);
                cryptoStream.Write(xBuff, 0, xBuff.Length);
                cryptoStream.FlushFinalBlock();
                byte[] plainText = memoryStream.ToArray();
                memoryStream.Close();
                cryptoStream.Close();
                // UTF-16 decoding matches the Encoding.Unicode bytes that Save encrypts.
                input = Encoding.Unicode.GetString(plainText, 0, plainText.Length);

                // 라이선스 정보 읽기
                #region
                try
                {
                    // Parts are read as alternating name and value. The loop runs Length / 2
                    // times, so an odd trailing part is dropped: "A|1|B|2|C" gives 5 parts, i runs
                    // 0 and 1, and C is ignored. Unknown names are skipped, a repeated name
                    // overwrites the earlier value, and absent names leave the defaults.
                    string[] subData = input.Split('|');
                    for (int i = 0; i < subData.Length / 2; i++)
                    {
                        if (subData[i * 2] == LicenseStrings.LookupKey25)
                        {
                            // A parse failure jumps to the catch, but fields already assigned
                            // earlier in the loop keep their new values.
                            this.Seats = ParseInt(subData[i * 2 + 1]);
                        }
                        else if (subData[i * 2] == LicenseStrings.LookupKey26)
                        {
                            this.Level = ParseInt(subData[i * 2 + 1]);
                        }
                        else if (subData[i * 2] == LicenseStrings.LookupKey27)
                        {
                            this.Trials = ParseInt(subData[i * 2 + 1]);
                        }
                        else if (subData[i * 2] == LicenseStrings.LookupKey28)
                        {
                            this.Flags = ParseInt(subData[i * 2 + 1]);
                        }
                        else if (subData[i * 2] == LicenseStrings.LookupKey29)
                        {
                            // Checksum is parsed as 64-bit unsigned, so a negative value throws
                            // and the load returns false.
                            this.Checksum = ParseULong(subData[i * 2 + 1]);
                        }
                        else if (subData[i * 2] == LicenseStrings.LookupKey30)
                        {
                            // Dates use the fixed-width layout that ParseDate expects.
                            this.CreatedDate = ParseDate(subData[i * 2 + 1]);
                        }
                        else if (subData[i * 2] == LicenseStrings.LookupKey31)
                        {
                            this.ExpiryDate = ParseDate(subData[i * 2 + 1]);
                        }
                        else if (subData[i * 2] == LicenseStrings.LookupKey32)
                        {
                            // Owner is taken as raw text with no conversion.
                            this.Owner = subData[i * 2 + 1];
                        }
                    }
                }
                catch
                {
                    // Any parse or format error reports failure instead of throwing.
                    return false;
                }
                return true;
                #endregion
            }

            internal bool IsValidKey(string input)
            {
                // Ordinal, case-sensitive comparison with a decrypted string; null input returns
                // false.
                if (input == ResourceDecryptor.hzf(8360))
                {
                    return true;
                }
                return false;
            }

            // 숫자로 변환
            internal int ParseInt(string input)
            {
                // Convert.ToInt32 returns 0 for null, throws FormatException for non-numeric text
                // and OverflowException outside the int range.
                return Convert.ToInt32(input);
            }

            // 64bit 숫자
            internal UInt64 ParseULong(string input)
            {
                // Same as ParseInt, but for unsigned 64-bit; a minus sign throws
                // OverflowException.
                return Convert.ToUInt64(input);
            }

            // 문자열로 날짜 생성
            internal DateTime ParseDate(string input)
            {
                // Reads yyyyMMdd by position: chars 0-3 are the year, 4-5 the month and 6-7 the
                // day. Text shorter than 8 chars throws ArgumentOutOfRangeException, and extra
                // chars are ignored.
                string yearText = input.Substring(0, 4);
                string monthText = input.Substring(4, 2);
                string dayText = input.Substring(6, 2);
                // A month of 13 or a day past the month's end makes the DateTime constructor throw
                // ArgumentOutOfRangeException.
                return new DateTime(Convert.ToInt32(yearText), Convert.ToInt32(monthText), Convert.ToInt32(dayText));
            }

            // 18-07-10 문자열 암호화
            internal string Save(byte[] key, byte[] IV)
            {
                // Reset so a second Save does not append to the previous output.
                serializedPayload = "";
                // Fields are written in a fixed order, but TryLoad matches by name, so order does
                // not matter when reading.
                AppendField(LicenseStrings.LookupKey25);
                AppendValue(Seats);
                AppendField(LicenseStrings.LookupKey26);
                AppendValue(Level);
                AppendField(LicenseStrings.LookupKey27);
                AppendValue(Trials);
                AppendField(LicenseStrings.LookupKey28);
                AppendValue(Flags);
                AppendField(LicenseStrings.LookupKey29);
                AppendValue(Checksum);
                AppendField(LicenseStrings.LookupKey30);
                AppendValue(CreatedDate);
                AppendField(LicenseStrings.LookupKey31);
                AppendValue(ExpiryDate);
                AppendField(LicenseStrings.LookupKey32);
                AppendValue(Owner);

                // UTF-16 bytes, the same encoding that TryLoad decodes.
                byte[] buff = System.Text.Encoding.Unicode.GetBytes(serializedPayload);
                RijndaelManaged rijndael = new RijndaelManaged();
                rijndael.Mode = CipherMode.CBC;
                ICryptoTransform encryptor = rijndael.CreateEncryptor(key, IV);
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
                cryptoStream.Write(buff, 0, buff.Length);
                cryptoStream.FlushFinalBlock();
                byte[] cipherText = memoryStream.ToArray();
                memoryStream.Close();
                cryptoStream.Close();
                // Stores the Base64 text in the buffer and also returns it.
                serializedPayload = Convert.ToBase64String(cipherText);
                return serializedPayload;
            }

            // 18-07-10
            internal void AppendField(string item)
            {
                // 중간에 여백 처리함
                if (serializedPayload.Length > 0)
                {
                    // A separator goes in only between pairs, never before the first name.
                    serializedPayload += ResourceDecryptor.hzf(8364);
                }
                serializedPayload += item;
            }

            internal void AppendValue(object item)
            {
                // A separator always goes before the value, even for an empty Owner, so every name
                // keeps a value slot.
                serializedPayload += ResourceDecryptor.hzf(8368);
                // Matches the boxed exact type, so Seats, Level, Trials and Flags take this
                // branch.
                if (item is int)
                {
                    serializedPayload += ((int)item).ToString();
                    return;
                }
                if (item is System.DateTime)
                {
                    // Each part goes through its own format string. ParseDate reads fixed widths
                    // of 4, 2 and 2, so a saved date reads back only in that layout.
                    serializedPayload += ((System.DateTime)item).Year.ToString(ResourceDecryptor.hzf(8372))
                                            + ((System.DateTime)item).Month.ToString(ResourceDecryptor.hzf(8376))
                                            + ((System.DateTime)item).Day.ToString(ResourceDecryptor.hzf(8380));
                    return;
                }
                // Only Checksum is boxed as UInt64.
                if (item is System.UInt64)
                {
                    serializedPayload += ((System.UInt64)item).ToString();
                    return;
                }
                if (item is System.String)
                {
                    // TryLoad splits on '|', so an Owner that contains that character does not
                    // read back as one value.
                    serializedPayload += item.ToString();
                    return;
                }
                // Any other boxed type, for example long or bool, throws here and aborts Save.
                throw new Exception(ResourceDecryptor.hzf(8384));
            }

            internal static void EnsureBootstrapped()
            {
                // Shared bootstrap call used by the LicenseData constructor.
                Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17();
            }
        }

        private partial class LicenseConfig // 소스코드를 보호하기 위한 class
        {
            internal string Name = "";
            /// <summary>
            /// Untyped list; any element type can be added.
            /// </summary>
            internal System.Collections.ArrayList Entries = new System.Collections.ArrayList();
            internal bool CheckOnStart = true;
            internal bool AllowOffline = true;
            internal bool ShowWarnings;
            internal bool AutoRenew;
            internal bool Strict;
            internal string Notes = "";
            internal bool LogEnabled;
            internal bool UseCache = true;
            internal bool Verbose;
            internal bool Notify;
            internal bool Enforce = true;
            internal bool Encrypt;
            internal bool Compress;
            internal string Region = "";
            internal bool Silent = true;
            internal bool Persist;
            internal bool Validate;
            /// <summary>
            /// These string defaults are decrypted when each LicenseConfig is created. Prefix also
            /// triggers the LicenseStrings static constructor.
            /// </summary>
            internal string Endpoint = ResourceDecryptor.hzf(8388);
            internal string Prefix = LicenseStrings.LookupKey12;
            internal int RetryCount = 5;
            internal int TimeoutSeconds;
            internal bool Throttle;
            internal bool Debug;
            /// <summary>
            /// Plain numeric defaults set at construction.
            /// </summary>
            internal int GraceDays = 31;
            internal bool GraceDaysCheck;
            internal System.DateTime Deadline;
            internal bool Reminder;
            internal int ReminderDays = 20;
            internal bool Reset;
            internal int MaxItems = 10;
            internal bool Backup;
            internal int CacheSeconds = 60;
            internal bool Sync;
            internal int Version = 1;
            internal bool Migrate;
            internal bool Lock = true;
            internal bool Log = true;
            internal bool Report = true;
            internal bool Alert = true;
            internal bool Track = true;
            internal bool Audit = true;
            internal bool Ping = true;
            internal bool Heartbeat = true;
            internal bool RetryOnFailure = true;
            internal bool Queue = true;
            internal bool Batch = true;
            internal bool Flush = true;
            internal bool Ready;
            internal string ProductCode = ResourceDecryptor.hzf(8392);
            internal string SupportUrl = ResourceDecryptor.hzf(8396);
            internal string ContactEmail = ResourceDecryptor.hzf(8400);
            internal string SalesUrl = ResourceDecryptor.hzf(8404);
            internal string VendorName = ResourceDecryptor.hzf(8408);
            internal string Footer = ResourceDecryptor.hzf(8412);
            internal string Banner = ResourceDecryptor.hzf(8416);
            internal string Watermark = ResourceDecryptor.hzf(8420);
            internal string Label = "";
            internal string Caption = ResourceDecryptor.hzf(8424);
            /// <summary>
            /// Untyped key/value store; keys and values can be any objects.
            /// </summary>
            internal System.Collections.Hashtable Properties = new System.Collections.Hashtable();

            public LicenseConfig()
            {
                Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17();
                // Unlike LicenseData dates, this keeps the time of day: one day after
                // construction.
                Deadline = DateTime.Now.AddDays(1d);
            }

            /// <summary>
            /// Reads a signature length, then the signature, then treats everything left as the
            /// payload. Only a verified signature returns true; a format error or failed check
            /// returns false.
            /// </summary>
            internal bool TryReadPackage(byte[] data)
            {
                try
                {
                    MemoryStream stream = new MemoryStream(data);
                    BinaryReader reader = new BinaryReader(stream);
                    // Position is set to 0 so the length read starts at the first byte.
                    SetStreamPosition(stream, 0L);
                    byte[] signature = (byte[])GetArrayElement(reader, GetCountValue(reader));
                    // Payload length is the stream length minus the 4 bytes read first minus the
                    // signature. For a 300-byte package with a 128-byte signature, the payload is
                    // 300 − 4 − 128 = 168 bytes.
                    byte[] payload = (byte[])GetArrayElement(reader, (int)(GetStreamLength(stream) - 4L - signature.Length));
                    ClearObject(reader);
                    // The public key is rebuilt from a decrypted string on each call, and the
                    // result follows VerifySignature exactly.
                    if (VerifySignature(LoadRsaKey(ResourceDecryptor.hzf(8428)), payload, signature))
                    {
                        return true;
                    }
                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
