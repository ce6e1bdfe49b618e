/*
 * Resolves destination paths under a configured storage location and reports whether any network
 * interface is available, validating the class's license once before either method is used.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net.NetworkInformation;
using Licensing6;
using Polenter.Cytenia;
using ServiceLocation;

namespace Connectivity
{
    /// <summary>
    /// Provides utility function to manipulate with paths
    /// </summary>
    [LicenseProvider(typeof(CipherLicenseProvider))]
    internal static class ConnectivityChecker
    {
        /// <summary>
        /// Creates a path for temporary files with respection to a destination path
        /// which should be saved to
        /// </summary>
        /// <param name="destPath">For which destination path this temporary folder should be created?</param>
        /// <returns></returns>
        public static string ResolveStoragePath(string destPath)
        {
            string storageLocation = GlobalServices.GetTempSettings().LastStorageLocation;
            // An empty location means none is set, so the destination is used unchanged.
            if (storageLocation.Length == 0)
            {
                return destPath;
            }
            // Path.Combine returns an absolute destPath as is, so only relative paths end up under
            // the storage location.
            return Path.Combine(storageLocation, destPath);
        }

        /// <summary>
        /// Tests if the a network connection is availible or not
        /// </summary>
        /// <returns></returns>
        public static bool CheckNetworkAvailable()
        {
            try
            {
                return (NetworkInterface.GetIsNetworkAvailable());
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as no network, so callers never get an
                // exception from this check.
                Log.Default.WriteError(ex);
                return false;
            }
        }

        static ConnectivityChecker()
        {
            // A rejected license throws here, which makes every member of the class unusable.
            LicenseManager.Validate(typeof(ConnectivityChecker));
        }
    }
}
