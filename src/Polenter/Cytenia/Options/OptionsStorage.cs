/*
 * Loads and saves each options section as its own XML file in one storage directory. Each section
 * property loads its file on first read, attaches this storage and then returns the same cached
 * object. A section's own Save, or Save here, writes through Save<T>. Load and Save<T> are
 * synchronized on the instance. Load logs any failure and falls back to a default object, while a
 * serializing failure in Save<T> is logged and retried once.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using Polenter.Cytenia.Options.Document;
using Polenter.Cytenia.Options.MailMerge;
using Polenter.Cytenia.Options.SpellChecker;
using Polenter.Cytenia.Options.System;
using Polenter.Cytenia.Options.UI;
using Polenter.Serialization;

namespace Polenter.Cytenia.Options
{
    public class OptionsStorage
    {
        /// <summary>
        /// Root folder for all option files; each file path is this folder combined with the
        /// section's short filename.
        /// </summary>
        private readonly string _storageDirectory;

        /// <summary>
        /// Cached sections, null until their property is first read.
        /// </summary>
        private DocumentOptions _document;
        private MailMergeOptions _mailMerge;
        private SpellCheckerOptions _spellChecker;
        private SystemOptions _system;
        private UIOptions _ui;

        public OptionsStorage(string storageDirectory)
        {
            _storageDirectory = storageDirectory;
        }

        public MailMergeOptions MailMerge
        {
            get
            {
                // The same pattern holds for all five properties: load once, bind Storage so the
                // section's own Save finds this instance, then keep returning the cached object so
                // edits survive in memory until saved.
                if (_mailMerge == null)
                {
                    _mailMerge = Load<MailMergeOptions>();
                    _mailMerge.Storage = this;
                }

                return _mailMerge;
            }
        }

        public UIOptions UI
        {
            get
            {
                if (_ui == null)
                {
                    _ui = Load<UIOptions>();
                    _ui.Storage = this;
                }

                return _ui;
            }
        }

        public SystemOptions System
        {
            get
            {
                if (_system == null)
                {
                    _system = Load<SystemOptions>();
                    _system.Storage = this;
                }

                return _system;
            }
        }

        public SpellCheckerOptions SpellChecker
        {
            get
            {
                if (_spellChecker == null)
                {
                    _spellChecker = Load<SpellCheckerOptions>();
                    _spellChecker.Storage = this;
                }

                return _spellChecker;
            }
        }

        public DocumentOptions Document
        {
            get
            {
                if (_document == null)
                {
                    _document = Load<DocumentOptions>();
                    _document.Storage = this;
                }

                return _document;
            }
        }

        /// <summary>
        /// Reading each property here loads any section not yet touched, so all five files get
        /// written, including sections that were never used.
        /// </summary>
        public void Save()
        {
            Document.Save();
            SpellChecker.Save();
            System.Save();
            UI.Save();
            MailMerge.Save();
        }

        /// <summary>
        /// Synchronized locks on this instance, so loads and saves from different threads can't
        /// interleave on the same files.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Save<T>(T options) where T : GenericOptions
        {
                
            string filename = getFilename(options.ShortFilename);

            string directory = Path.GetDirectoryName(filename);

            // An empty directory part means a bare relative filename, and then no folder is
            // created.
            if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // If the retry also fails, the error is only logged inside saveOptions and the caller
            // is not told.
            if (!saveOptions(options, filename))
            {
                // sometimes there are exceptions when saving options,
                // so wait a little bit longer until trying again
                Thread.Sleep(new TimeSpan(0, 0, 0, 1));

                saveOptions(options, filename);
            }
        }

        private static bool saveOptions(GenericOptions options, string filename)
        {
            // Type names are written without assembly version, culture or public key token.
            var settings = new SharpSerializerXmlSettings();
            settings.IncludeAssemblyVersionInTypeName = false;
            settings.IncludeCultureInTypeName = false;
            settings.IncludePublicKeyTokenInTypeName = false;
            
            var serializer = new SharpSerializer(settings);

            try
            {
                // FileMode.Create truncates an existing file, and FileShare.None blocks other
                // readers and writers while it is written.
                using (var fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    serializer.Serialize(options, fileStream);
                }

                return true;
            }
            catch (Exception ex)
            {
                // The failure is logged and reported as false so Save<T> can retry once.
                Log.Default.WriteError(ex);

                return false;
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public T Load<T>() where T : GenericOptions, new()
        {
            // Created first so its ShortFilename can be read and so it can serve as the fallback
            // result.
            var options = new T();

            try
            {
                string filename = getFilename(options.ShortFilename);

                // With no file yet, the constructor defaults are returned.
                if (!File.Exists(filename))
                {
                    return options;
                }
                
                var serializer = new SharpSerializer();
                using (var fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // A file that names another type is refused before anything is created, and
                    // that is caught above.
                    return (T)serializer.Deserialize(fileStream, typeof(T));
                }
            }
            catch (Exception ex)
            {
                // Any error, such as a locked or malformed file, is logged and the defaults are
                // returned, so callers get an object instead of an exception.
                Log.Default.WriteError(ex);

                return options;
            }
        }

        private string getFilename(string shortFilename)
        {
            string filename = Path.Combine(_storageDirectory, shortFilename);

            return filename;
        }
    }
}
