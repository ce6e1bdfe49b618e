/*
 * Holds a document name and a mail merge mode as a plain settings object whose use is gated by
 * license checks. The static constructor validates the type against its declared license provider
 * before first use, and the instance constructor then runs the shared license check, so creating
 * an instance triggers both in that order. The helper methods are static and hold no state.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Bootstrap2;
using Licensing6;
using Polenter.Cytenia.Options.MailMerge;

namespace App.Licensing
{
	[LicenseProvider(typeof(CipherLicenseProvider))]
	internal partial class MailMergeOptions2
	{
		private string documentName;

		private MailMergeMode mergeMode;

        public string DocumentName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return documentName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                documentName = value;
            }
        }

        public MailMergeMode MergeMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mergeMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mergeMode = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MailMergeOptions2()
        {
            // Runs on each construction, after the static license validation has already
            // succeeded.
            InitializeRuntime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MailMergeOptions2()
        {
            // LicenseManager.Validate throws LicenseException when no valid license can be
            // granted, so a failure here surfaces as a TypeInitializationException and leaves the
            // type unusable for the rest of the process.
            ValidateLicense(typeof(MailMergeOptions2));
        }

        internal static bool AlwaysTrue()
        {
            return(true);
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            LicenseChecker.Run();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ToType(RuntimeTypeHandle e)
        {
            return(Type.GetTypeFromHandle(e));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ValidateLicense(Type e)
        {
            LicenseManager.Validate(e);
        }
    }
}
