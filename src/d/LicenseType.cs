namespace d
{
    /// <summary>
    /// The kind of licence LicenseBase reports: Unknown (not computed yet), Trial, AfterTrial (the
    /// trial is over and no key is activated), Full (activated).
    /// </summary>
    internal enum LicenseType
    {
        Unknown,
        Trial,
        AfterTrial,
        Full
    }
}
