using System;

/// <summary>
/// The arguments of CipherLicenseProvider.StatusChangedHandler.
/// </summary>
internal class StatusChangedArgs : EventArgs
{
}
