/*
 * Computes the per-user folders the application uses, and creates or tests them. The document
 * folder is a Cytenia folder under the user's personal documents, and the database folder is the
 * same path. Dictionaries live in a Dictionaries folder under Cytenia in local application data.
 * CreateDirectoryIfNeccessary and IsDirectoryWritable back SystemOptions' folder getters and
 * setters.
 */
using System;
using System.IO;
using System.Reflection;

namespace Polenter.Cytenia.Tools
{
    public static class ClientSystemTools
    {
        /// <summary>
        /// Per-user local application data under an "Cytenia" subfolder.
        /// </summary>
        public static string GetApplicationDataFolder()
        {
            string appDataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            string result = Path.Combine(appDataFolder, "Cytenia");

            return result;
        }

        public static string GetDocumentDirectory()
        {
            string myDocumentsFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            string result = Path.Combine(myDocumentsFolder, "Cytenia");

            return result;
        }

        public static string GetDictionaryDirectory()
        {
            string appDataFolder = GetApplicationDataFolder();

            string result = Path.Combine(appDataFolder, "Dictionaries");

            return result;
        }

        public static string GetDatabaseDirectory()
        {
            // Returns the document folder unchanged, so both settings default to one folder.
            string myDocumentsFolder = GetDocumentDirectory();

            return myDocumentsFolder;
        }

        public static string GetProductDirectory()
        {
            // Uses the entry assembly's location, so the result is the folder of the started
            // executable.
            string executablePath = Assembly.GetEntryAssembly().Location;

            string path = Path.GetDirectoryName(executablePath);

            return path;
        }

        public static void CreateDirectoryIfNeccessary(string path)
        {
            // Null or empty paths are ignored instead of throwing.
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            bool directoryStillMissing = !Directory.Exists(path);

            if (directoryStillMissing)
            {
                Directory.CreateDirectory(path);
            }         
        }

        public static bool IsDirectoryWritable(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            if (!Directory.Exists(path))
            {
                return false;
            }

            try
            {
                // A fresh GUID name keeps the probe file from clashing with any existing file.
                string guid = Guid.NewGuid().ToString();

                string fullFilename = Path.Combine(path, guid);

                // The empty using closes the handle at once, so the probe file can be deleted.
                using (File.Create(fullFilename))
                {
                }
                if (File.Exists(fullFilename))
                {
                    File.Delete(fullFilename);
                }

                return true;
            }
            catch (Exception)
            {
                // Any failure to create or delete the probe, such as denied access, counts as not
                // writable, even when the file was created.
                return false;
            }
        }
    }
}
