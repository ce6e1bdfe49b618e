/*
 * Holds a non-negative integer as 32-bit words and does its arithmetic through
 * System.Numerics.BigInteger. Every constructor calls EnsureInitialized first, then SetValue packs
 * a BigInteger into digits and wordCount. Every operator converts its operands back with ToBig,
 * computes with BigInteger and wraps the result in a new instance, so only Clear changes an
 * existing value. Subtraction refuses negative results. ModularStep supplies the wrap-around
 * difference, and DivideWithRemainder and CombineParts return quotient and remainder together.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace Licensing6
{
    internal partial class CipherLicenseProvider : System.ComponentModel.LicenseProvider
    {
        /// <summary>
        /// The other half of the big unsigned integer the key check computes with: the number is
        /// kept as 32-bit words, lowest first, and the arithmetic is done by System.Numerics.
        /// Byte arrays in and out are big-endian, as RSA parameters and signatures are.
        /// </summary>
        private partial class ModularArithmetic
        {
            internal enum SizeTag
            {
                Negative = -1,
                Zero = 0,
                Positive = 1
            }

            /// <summary>
            /// Reads big-endian bytes as an unsigned number. ToLittleEndianUnsigned reverses them
            /// and adds a zero top byte, so {0x80} becomes 128 rather than the -128 BigInteger
            /// would give for a lone 0x80.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ModularArithmetic(byte[] bigEndian)
            {
                EnsureInitialized();
                SetValue(new BigInteger(ToLittleEndianUnsigned(bigEndian)));
            }

            /// <summary>
            /// Small values, including those from the implicit int and uint conversions.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ModularArithmetic(uint value)
            {
                EnsureInitialized();
                SetValue(value);
            }

            private ModularArithmetic(BigInteger value)
            {
                EnsureInitialized();
                SetValue(value);
            }

            /// <summary>
            /// The word array itself, not a copy, so writing into it changes this value. Only the
            /// first Length words count.
            /// </summary>
            internal uint[] Data
            {
                get { return digits; }
            }

            /// <summary>
            /// Number of significant words, never below 1; zero is one word holding 0.
            /// </summary>
            internal uint Length
            {
                get { return wordCount; }
            }

            /// <summary>
            /// Resets to zero in place and keeps the array's size, so holders of Data see the
            /// zeros.
            /// </summary>
            internal void Clear()
            {
                for (int i = 0; i < digits.Length; i++)
                {
                    digits[i] = 0u;
                }
                wordCount = 1u;
            }

            /// <summary>
            /// Big-endian bytes without leading zeros (one zero byte for zero).
            /// </summary>
            internal byte[] GetBytes()
            {
                // ToByteArray is little-endian two's complement and may end in a 0x00 sign byte.
                // The loop drops high zero bytes but keeps one, then reverses. Example: 128 gives
                // {0x80, 0x00}, which is trimmed to {0x80}.
                byte[] little = ToBig().ToByteArray();
                int length = little.Length;
                while (length > 1 && little[length - 1] == 0)
                {
                    length--;
                }
                byte[] result = new byte[length];
                for (int i = 0; i < length; i++)
                {
                    result[i] = little[length - 1 - i];
                }
                return result;
            }

            /// <summary>
            /// Delegates to BigInteger.ModPow, and a zero modulus throws DivideByZeroException.
            /// Example: 4^13 mod 497 = 445.
            /// </summary>
            internal ModularArithmetic ModPow(ModularArithmetic power, ModularArithmetic mod)
            {
                return new ModularArithmetic(BigInteger.ModPow(ToBig(), power.ToBig(), mod.ToBig()));
            }

            internal ModularArithmetic Gcd(ModularArithmetic other)
            {
                return new ModularArithmetic(BigInteger.GreatestCommonDivisor(ToBig(), other.ToBig()));
            }

            public static implicit operator ModularArithmetic(int value)
            {
                // Negative ints are rejected because this type only holds non-negative values.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                return new ModularArithmetic((uint)value);
            }

            public static implicit operator ModularArithmetic(uint value)
            {
                return new ModularArithmetic(value);
            }

            public static ModularArithmetic operator *(ModularArithmetic left, ModularArithmetic right)
            {
                return new ModularArithmetic(left.ToBig() * right.ToBig());
            }

            public static ModularArithmetic operator -(ModularArithmetic left, ModularArithmetic right)
            {
                // A negative difference throws ArithmeticException instead of wrapping. Callers
                // must pass left >= right, or use ModularStep for modular subtraction.
                BigInteger difference = left.ToBig() - right.ToBig();
                if (difference.Sign < 0)
                {
                    throw new ArithmeticException();
                }
                return new ModularArithmetic(difference);
            }

            public static ModularArithmetic operator %(ModularArithmetic left, ModularArithmetic right)
            {
                // Both operands are non-negative, so the result lies in [0, right). A zero divisor
                // throws DivideByZeroException.
                return new ModularArithmetic(BigInteger.Remainder(left.ToBig(), right.ToBig()));
            }

            public static uint operator %(ModularArithmetic left, uint right)
            {
                // The remainder is below right, so the cast to uint loses nothing. Example: 10^10
                // % 7u = 4.
                return (uint)BigInteger.Remainder(left.ToBig(), right);
            }

            public static ModularArithmetic operator <<(ModularArithmetic value, int shift)
            {
                return new ModularArithmetic(value.ToBig() << shift);
            }

            public static ModularArithmetic operator >>(ModularArithmetic value, int shift)
            {
                // Low bits are dropped: 13 >> 2 = 3. A negative shift moves the other way, as
                // BigInteger shifts do.
                return new ModularArithmetic(value.ToBig() >> shift);
            }

            public static bool operator >=(ModularArithmetic left, ModularArithmetic right)
            {
                return left.ToBig() >= right.ToBig();
            }

            public static bool operator <=(ModularArithmetic left, ModularArithmetic right)
            {
                return left.ToBig() <= right.ToBig();
            }

            public static bool operator ==(ModularArithmetic left, ModularArithmetic right)
            {
                // The same reference, including two nulls, is equal, and exactly one null is
                // unequal. Otherwise the numbers are compared, so different word arrays holding
                // the same value are equal.
                if (ReferenceEquals(left, right))
                {
                    return true;
                }
                if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                {
                    return false;
                }
                return left.ToBig() == right.ToBig();
            }

            public static bool operator !=(ModularArithmetic left, ModularArithmetic right)
            {
                return !(left == right);
            }

            public static bool operator ==(ModularArithmetic left, uint right)
            {
                return left.ToBig() == right;
            }

            public static bool operator !=(ModularArithmetic left, uint right)
            {
                return left.ToBig() != right;
            }

            public override bool Equals(object obj)
            {
                ModularArithmetic other = obj as ModularArithmetic;
                // other != null goes through the overloaded != and so reaches the null branch of
                // ==, not a value comparison.
                return other != null && this == other;
            }

            public override int GetHashCode()
            {
                // Hashes the numeric value to match Equals, so equal numbers in different arrays
                // hash alike.
                return ToBig().GetHashCode();
            }

            internal static object CloneDigits(object words)
            {
                // Array.Clone makes a shallow copy, which for uint words is a full copy of the
                // digits. A non-uint[] argument throws InvalidCastException.
                return ((uint[])words).Clone();
            }

            internal static ModularArithmetic[] DivideWithRemainder(ModularArithmetic dividend, ModularArithmetic divisor)
            {
                BigInteger remainder;
                // DivRem truncates toward zero, which for these non-negative values is floor
                // division. Example: 17 and 5 give {3, 2}, with the quotient at index 0 and the
                // remainder at index 1.
                BigInteger quotient = BigInteger.DivRem(dividend.ToBig(), divisor.ToBig(), out remainder);
                return new ModularArithmetic[] { new ModularArithmetic(quotient), new ModularArithmetic(remainder) };
            }

            internal static ModularPair CombineParts(ModularArithmetic dividend, ModularArithmetic divisor)
            {
                ModularArithmetic[] parts = DivideWithRemainder(dividend, divisor);
                return new ModularPair(parts[0], parts[1]);
            }

            internal static void EnsureInitialized()
            {
                Bootstrap2.LicenseChecker.Startup();
            }

            private BigInteger ToBig()
            {
                // Writes four bytes per word, lowest first, plus a trailing zero so BigInteger
                // never reads the top bit as a sign. Example: the single word 0xFFFFFFFF gives FF
                // FF FF FF 00, that is 4294967295. Words past wordCount are ignored.
                byte[] little = new byte[wordCount * 4 + 1];
                for (int i = 0; i < wordCount; i++)
                {
                    uint word = digits[i];
                    little[i * 4] = (byte)word;
                    little[i * 4 + 1] = (byte)(word >> 8);
                    little[i * 4 + 2] = (byte)(word >> 16);
                    little[i * 4 + 3] = (byte)(word >> 24);
                }
                return new BigInteger(little);
            }

            private void SetValue(BigInteger value)
            {
                // The word count is the byte count rounded up to whole words, with at least one.
                // Each byte is ORed into its place in a fresh array.
                byte[] little = value.ToByteArray();
                uint words = (uint)Math.Max(1, (little.Length + 3) / 4);
                digits = new uint[words];
                for (int i = 0; i < little.Length; i++)
                {
                    digits[i / 4] |= (uint)little[i] << (8 * (i % 4));
                }
                wordCount = words;
                // Trims the high zero words that ToByteArray's sign byte can create. Example:
                // 4294967295 gives five bytes FF FF FF FF 00, so two words {0xFFFFFFFF, 0},
                // trimmed to wordCount 1.
                while (wordCount > 1 && digits[wordCount - 1] == 0)
                {
                    wordCount--;
                }
            }

            private static byte[] ToLittleEndianUnsigned(byte[] bigEndian)
            {
                // The extra zero top byte keeps the number non-negative, and an empty input yields
                // {0}, that is zero.
                byte[] little = new byte[bigEndian.Length + 1];
                for (int i = 0; i < bigEndian.Length; i++)
                {
                    little[i] = bigEndian[bigEndian.Length - 1 - i];
                }
                return little;
            }

            /// <summary>
            /// (a - b) mod m, the step of the extended Euclid in ModularCalculator.ModularPower.
            /// </summary>
            internal sealed class ModularStep
            {
                private readonly ModularArithmetic modulus;

                public ModularStep(ModularArithmetic modulus)
                {
                    this.modulus = modulus;
                }

                public ModularArithmetic Apply(ModularArithmetic first, ModularArithmetic second)
                {
                    BigInteger m = modulus.ToBig();
                    // BigInteger.Remainder takes the sign of the dividend, so a negative result is
                    // lifted by m into [0, m). Example: m = 7, first 2, second 5 gives -3 % 7 =
                    // -3, and adding 7 gives 4.
                    BigInteger difference = BigInteger.Remainder(first.ToBig() - second.ToBig(), m);
                    if (difference.Sign < 0)
                    {
                        difference += m;
                    }
                    return new ModularArithmetic(difference);
                }
            }

            /// <summary>
            /// Quotient and remainder of one division.
            /// </summary>
            internal sealed class ModularPair
            {
                internal readonly ModularArithmetic Quotient;
                internal readonly ModularArithmetic Remainder;

                public ModularPair(ModularArithmetic quotient, ModularArithmetic remainder)
                {
                    Quotient = quotient;
                    Remainder = remainder;
                }
            }
        }
    }
}
