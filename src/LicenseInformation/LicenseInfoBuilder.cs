using System;
using System.Collections.Generic;
using Hashing;
using Licensing4;
using Polenter.Cytenia;
using Polenter.Cytenia.Licensing;

namespace LicenseInformation
{
    /// <summary>
    /// The product information rows of an activated licence.
    /// </summary>
    internal static class LicenseInfoBuilder
    {
        /// <summary>
        /// The activation key, shown by its hash.
        /// </summary>
        public static IEnumerable<ProductInformation> BuildProductInformation()
        {
            byte[] key = LicenseGuard.GetKeyBytes();
            if (key != null)
            {
                yield return new ProductInformation(Captions.ActivationKey, BitConverter.ToString(LicenseHasher.ComputeKeyHash(key)));
            }
        }
    }
}
