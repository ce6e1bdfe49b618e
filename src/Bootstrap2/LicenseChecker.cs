namespace Bootstrap2
{
    // Start-up hooks called from static constructors and proxies; nothing to set up, no result.
    internal static class LicenseChecker
    {
        internal static void Run() { }

        internal static void Initialize() { }

        internal static void Check() { }

        internal static void Startup() { }

        internal static void EnsureLicensed() { }

        internal static void SLV0fFIsptsZtjvFft17() { }
    }
}
