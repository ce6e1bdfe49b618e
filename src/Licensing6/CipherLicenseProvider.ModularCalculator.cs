using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using App.Cryptography;
using Bootstrap2;

namespace Licensing6
{
    internal partial class CipherLicenseProvider : LicenseProvider
    {
        private partial class ModularArithmetic
        {
            internal sealed partial class ModularCalculator
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                public static uint ModularInverse(ModularArithmetic e, uint m)
                {
                    uint n = m;
                    uint p = RemainderUnsigned(e, m);
                    uint v = 0u;
                    uint w = 1u;
                    while (p != 0u)
                    {
                        if (p == 1u)
                        {
                            return w;
                        }
                        v += n / p * w;
                        n %= p;
                        if (n == 0u)
                        {
                            break;
                        }
                        if (n == 1u)
                        {
                            return m - v;
                        }
                        w += p / n * v;
                        p %= n;
                    }
                    return 0u;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public static ModularArithmetic ModularPower(ModularArithmetic e, ModularArithmetic m)
                {
                    if (m.Length == 1u)
                    {
                        return (ModularArithmetic)BoxUnsigned(GetModularInverse(e, m.Data[0]));
                    }
                    ModularArithmetic[] coefficients = new ModularArithmetic[2];
                    coefficients[0] = (ModularArithmetic)ToObject(0);
                    coefficients[1] = (ModularArithmetic)ToObject(1);
                    ModularArithmetic[] quotients = new ModularArithmetic[2];
                    ModularArithmetic[] remainders = new ModularArithmetic[2];
                    remainders[0] = (ModularArithmetic)0;
                    remainders[1] = (ModularArithmetic)ToObject(0);
                    int round = 0;
                    ModularArithmetic divisor = m;
                    ModularArithmetic current = e;
                    ModularStep step = new ModularStep(m);
                    while (current != 0u)
                    {
                        if (round > 1)
                        {
                            ModularArithmetic next = (ModularArithmetic)InvokeStep(step, coefficients[0], Multiply(coefficients[1], quotients[0]));
                            coefficients[0] = coefficients[1];
                            coefficients[1] = next;
                        }
                        ModularArithmetic[] division = (ModularArithmetic[])BuildArray(divisor, current);
                        quotients[0] = quotients[1];
                        quotients[1] = division[0];
                        remainders[0] = remainders[1];
                        remainders[1] = division[1];
                        divisor = current;
                        current = division[1];
                        round++;
                    }
                    if (IsNotEqualTo(remainders[0], 1u))
                    {
                        throw new ArithmeticException(ResourceDecryptor.ReadString(8856));
                    }
                    return (ModularArithmetic)InvokeStep(step, coefficients[0], Multiply(coefficients[1], quotients[0]));
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public ModularCalculator()
                {
                    Initialize();
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static void Release(object e)
                {
                    ((ModularArithmetic)e).Clear();
                }

                internal static bool CanProceed()
                {
                    return true;
                }

                internal static bool CannotProceed()
                {
                    return false;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static ModularPair Combine(object e, object m)
                {
                    return CombineParts((ModularArithmetic)e, (ModularArithmetic)m);
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static object ToObject(int e)
                {
                    return (ModularArithmetic)e;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static object ShiftLeft(object e, int m)
                {
                    return (ModularArithmetic)e << m;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static object ShiftRight(object e, int m)
                {
                    return (ModularArithmetic)e >> m;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static object Remainder(object e, object m)
                {
                    return (ModularArithmetic)e % (ModularArithmetic)m;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static bool IsEqualTo(object e, uint m)
                {
                    return (ModularArithmetic)e == m;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static uint RemainderUnsigned(object e, uint m)
                {
                    return (ModularArithmetic)e % m;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static uint GetModularInverse(object e, uint m)
                {
                    return ModularInverse((ModularArithmetic)e, m);
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static object BoxUnsigned(uint e)
                {
                    return (ModularArithmetic)e;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static object Multiply(object e, object m)
                {
                    return (ModularArithmetic)e * (ModularArithmetic)m;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static object InvokeStep(object e, object m, object n)
                {
                    return ((ModularStep)e).Apply((ModularArithmetic)m, (ModularArithmetic)n);
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static object BuildArray(object e, object m)
                {
                    return DivideWithRemainder((ModularArithmetic)e, (ModularArithmetic)m);
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static bool IsNotEqualTo(object e, uint m)
                {
                    return (ModularArithmetic)e != m;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                internal static void Initialize()
                {
                    LicenseChecker.EnsureLicensed();
                }
            }
        }

        internal struct ShortNameBuffer
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string ShortName;
        }

        internal struct NativeRecord
        {
            public IntPtr Handle;

            public int ProcessId;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string FileName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string AlternateName;

            public uint Attributes;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Data;

            public int Status;

            public uint Size;

            public uint Offset;

            public IntPtr Context;

            public NativeLink First;

            public NativeLink Second;

            public NativeLink Third;

            public bool IsEnabled;

            public NativeLink Left;

            public NativeLink Right;

            public int Top;

            public int Bottom;
        }

        internal struct NativeLink
        {
            public IntPtr Owner;

            public ShortNameBuffer Label;

            public ShortNameBuffer Alias;

            public int Count;
        }

        [GeneratedCode("wsdl", "2.0.50727.42")]
        internal delegate void StatusChangedHandler(object sender, StatusChangedArgs e);
    }
}

namespace Interop
{
    [ComVisible(true)]
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false)]
    internal sealed partial class InteropAttribute : Attribute
    {
        private bool primary;

        private bool secondary;

        private bool deferred;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetPrimary()
        {
            return primary;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPrimary(bool value)
        {
            primary = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetSecondary()
        {
            return secondary;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSecondary(bool value)
        {
            secondary = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetDeferred()
        {
            return deferred;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDeferred(bool value)
        {
            deferred = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InteropAttribute()
        {
            EnsureStartup();
            primary = true;
            secondary = true;
            deferred = true;
        }

        internal static bool IsAvailable()
        {
            return true;
        }

        internal static bool IsUnavailable()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnsureStartup()
        {
            LicenseChecker.EnsureLicensed();
        }
    }
}

namespace Attributes
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    internal sealed partial class SingleUseAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SingleUseAttribute()
        {
            LicenseChecker.EnsureLicensed();
        }

        internal static bool CanProceed()
        {
            return true;
        }

        internal static bool CannotProceed()
        {
            return false;
        }
    }
}

namespace Formatting
{
    internal partial class FlagFormatter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BuildFlagString(bool e, bool m, bool n, bool p, bool v, bool w)
        {
            return (string)InvokeFormatter(e, n, p, m, v, w);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FlagFormatter()
        {
            Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object InvokeFormatter(bool e, bool m, bool n, bool p, bool v, bool w)
        {
            return Licensing6.CipherLicenseProvider.FormatFlags(e, m, n, p, v, w);
        }

        internal static bool IsAvailable()
        {
            return true;
        }

        internal static bool IsUnavailable()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
            LicenseChecker.EnsureLicensed();
        }
    }
}
