/*
 * Holds the last storage location in memory only; it is not a GenericOptions section, so
 * OptionsStorage never saves it.
 */
using System;

namespace Polenter.Cytenia.Options
{
    public class TempOptions
    {
        private string _lastStorageLocation;

        public string LastStorageLocation
        {
            get
            {
                // Null becomes an empty string, so readers never see null.
                if (_lastStorageLocation == null)
                {
                    _lastStorageLocation = String.Empty;
                }

                return _lastStorageLocation;
            }
            set { _lastStorageLocation = value; }
        }
    }
}
