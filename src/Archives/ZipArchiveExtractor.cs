/*
 * Unpacks a zip archive into a subfolder of the destination directory named after the archive. Any
 * existing folder of that name is deleted first, so no stale files remain, and extraction then
 * runs through SharpZipLib's FastZip.
 */
using ICSharpCode.SharpZipLib.Zip;
using System.IO;

namespace Archives
{
    internal class ZipArchiveExtractor
    {
        readonly string _destinationPath;
        readonly string _path;

        public ZipArchiveExtractor(string path, string destinationPath)
        {
            _destinationPath = destinationPath;
            _path = path;
        }

        public void ExtractArchive()
        {
            string fileName = Path.GetFileNameWithoutExtension(_path);
            // For example, archive C:\in\data.zip with destination D:\out is extracted into
            // D:\out\data.
            string destinationPath = Path.Combine(_destinationPath, fileName);
            CleanupDirectory(destinationPath);
            ExtractZipFile(_path, destinationPath);
        }

        static void CleanupDirectory(string directory)
        {
            if (Directory.Exists(directory))
            {
                Directory.Delete(directory, true);
            }
        }

        static void ExtractZipFile(string path, string destinationPath)
        {
            var fastZip = new FastZip();
            var overwrite = FastZip.Overwrite.Always;
            // With null for the callback and both filters, no confirmation or filtering is applied
            // and every entry is extracted.
            fastZip.ExtractZip(path, destinationPath, overwrite, null, null, null, false);
        }
    }
}
