/*
 * Keeps an ordered collection of ProductInformation items whose construction is gated by license
 * checks: the static constructor validates the type once, then each instance constructor runs the
 * shared check before the collection is used. AddRange appends items one at a time through Add, so
 * each item goes through the base Collection insert path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Bootstrap2;
using Licensing6;
using Polenter.Cytenia.Licensing;

namespace App.Licensing.Products
{
	[LicenseProvider(typeof(CipherLicenseProvider))]
	internal partial class ProductInformationCollection:System.Collections.ObjectModel.Collection<ProductInformation>
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddRange(IEnumerable<ProductInformation> infos)
        {
            // Items are added in enumeration order; a null sequence throws when enumerated, and if
            // Add throws partway through, the items added before it remain.
            foreach(ProductInformation aaa in infos)
            {
                this.Add(aaa);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProductInformationCollection()
        {
            InitializeRuntime();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ProductInformationCollection()
        {
            ValidateLicense(typeof(ProductInformationCollection));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            LicenseChecker.Run();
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
