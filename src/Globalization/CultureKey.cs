/*
 * Wraps a CultureInfo so that cultures can be used as keys and sorted. Equals and GetHashCode both
 * go through the wrapped CultureInfo. CompareTo orders keys by their DisplayName strings,
 * case-insensitively under the current culture. Create is the factory that builds a key from a
 * culture name, logging the exception and returning null when the CultureInfo constructor rejects
 * the name.
 */
#region Using directives
using System;
using System.Globalization;
using Polenter.Cytenia;
#endregion

namespace Globalization {

    internal class CultureKey : IComparable {
    #region Fields
        private CultureInfo culture;
    #endregion Fields

    #region Constructors
        public CultureKey(CultureInfo ci) {
            SetCulture(ci);
        }
    #endregion Constructors

    #region Accessors
        public CultureInfo GetCulture() {
            return culture;
        }

        private void SetCulture(CultureInfo value) {
            culture = value;
        }
    #endregion Accessors

    #region Methods
        public override string ToString() {
            return GetCulture().DisplayName;
        }

        public bool IsEqualTo(CultureKey other) {
            if (ReferenceEquals(null, other)) {
                return false;
            }
            if (ReferenceEquals(this, other)) {
                return true;
            }
            // Static object.Equals lets a null culture on either side compare without throwing,
            // and two null cultures count as equal.
            return Equals(other.GetCulture(), GetCulture());
        }

        public override bool Equals(object obj) {
            if (ReferenceEquals(null, obj)) {
                return false;
            }
            if (ReferenceEquals(this, obj)) {
                return true;
            }
            // This is an exact type match, so an instance of a derived type never equals a
            // CultureKey.
            if (obj.GetType() != typeof(CultureKey)) {
                return false;
            }
            return IsEqualTo((CultureKey) obj);
        }

        public override int GetHashCode() {
            // A null culture hashes to 0, which is consistent with Equals treating two null
            // cultures as equal.
            if (GetCulture() == null) {
                return 0;
            }
            return GetCulture().GetHashCode();
        }

        public int CompareTo(object obj) {
            CultureKey other = obj as CultureKey;
            // A null argument or one that is not a CultureKey returns 1, which sorts it before
            // this key.
            if (other == null) {
                return 1;
            }
            return StringComparer.CurrentCultureIgnoreCase.Compare(ToString(), other.GetCulture().DisplayName);
        }
    #endregion Methods

    #region Static Methods
        public static CultureKey Create(string cultureString) {
            // Any exception from the CultureInfo constructor, for example an unknown culture name,
            // is logged and turned into a null result.
            try {
                CultureInfo culture = new CultureInfo(cultureString);
                return new CultureKey(culture);
            } catch (Exception ex) {
                Log.Default.WriteError(ex);
                return null;
            }
        }
    #endregion Static Methods
    }
}
