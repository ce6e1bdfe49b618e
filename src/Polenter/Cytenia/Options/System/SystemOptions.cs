/*
 * Holds system settings: the document, database and dictionary folders, activation state and
 * auto-update data, saved as options.system.xml. Each folder getter falls back to a default path
 * from ClientSystemTools when unset and makes sure the folder exists on every read. Each setter
 * creates the folder, then refuses a path it cannot write to.
 */
using System;
using Polenter.Cytenia.Tools;
using Polenter.Serialization;

namespace Polenter.Cytenia.Options.System
{
    public class SystemOptions : GenericOptions
    {
        private string _databaseDirectory;
        private string _dictionaryDirectory;
        private string _documentDirectory;

        // ReSharper disable MemberCanBePrivate.Global
        public string DocumentDirectory
        {
            get
            {
                if (string.IsNullOrEmpty(_documentDirectory))
                {
                    _documentDirectory = ClientSystemTools.GetDocumentDirectory();
                }

                // This runs on every read, not only when the default is picked, so a folder
                // deleted since the last read is recreated.
                ClientSystemTools.CreateDirectoryIfNeccessary(_documentDirectory);

                return _documentDirectory;
            }

            set
            {
                // Order matters: the folder must exist before the writability test, which returns
                // false for a missing folder.
                ClientSystemTools.CreateDirectoryIfNeccessary(value);
                // Throws before assignment, so a failed set keeps the old path; null or empty
                // values throw too, because an empty path counts as not writable. If a saved path
                // fails while the file is being loaded, the exception reaches Load's catch, and
                // the whole section falls back to defaults.
                throwExceptionIfDirectoryIsNotWritable(value);
                _documentDirectory = value;
            }
        }

        private void throwExceptionIfDirectoryIsNotWritable(string value)
        {
            if (!ClientSystemTools.IsDirectoryWritable(value))
            {
                throw new InvalidOperationException();
            }
        }

        public string DatabaseDirectory
        {
            get
            {
                if (string.IsNullOrEmpty(_databaseDirectory))
                {
                    // By default this is the same folder as DocumentDirectory.
                    _databaseDirectory = ClientSystemTools.GetDatabaseDirectory();
                }

                ClientSystemTools.CreateDirectoryIfNeccessary(_databaseDirectory);

                return _databaseDirectory;
            }

            set
            {
                ClientSystemTools.CreateDirectoryIfNeccessary(value);
                throwExceptionIfDirectoryIsNotWritable(value);

                _databaseDirectory = value;
            }
        }

        public string DictionaryDirectory
        {
            get
            {
                if (string.IsNullOrEmpty(_dictionaryDirectory))
                {
                    // The default is a Dictionaries folder under the per-user application data
                    // folder.
                    _dictionaryDirectory = ClientSystemTools.GetDictionaryDirectory();
                }

                ClientSystemTools.CreateDirectoryIfNeccessary(_dictionaryDirectory);

                return _dictionaryDirectory;
            }

            set
            {
                ClientSystemTools.CreateDirectoryIfNeccessary(value);
                throwExceptionIfDirectoryIsNotWritable(value);

                _dictionaryDirectory = value;
            }
        }

        public bool IsFullVersionEnabled { get; set; }

        public DateTime LastTimeActivationDialogShown { get; set; }

        public bool ResetActivationPrompt { get; set; }

        public string RegisteredUser { get; set; }
        // ReSharper restore MemberCanBePrivate.Global

        public bool SuppressAutoUpdate { get; set; }

        public string UpdateProductVersion { get; set; }

        public string UpdateProductUrl { get; set; }

        public string UpdateToken { get; set; }

        public DateTime LastTimeAutoUpdateCheck { get; set; }

        protected override string GetShortFilename()
        {
            return "options.system.xml";
        }
    }
}
