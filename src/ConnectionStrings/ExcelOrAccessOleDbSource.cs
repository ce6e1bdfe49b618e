/*
 * Gives an OleDb schema source for a file path: the connection string is a resource format string
 * filled with that path.
 */
namespace ConnectionStrings
{
    using App.Cryptography;
    using Data;

    internal class ExcelOrAccessOleDbSource : OleDbSchemaSource
    {
        public ExcelOrAccessOleDbSource(string filePath) : base(filePath) {
        }

        protected override string BuildConnectionString() {
            return string.Format(ResourceDecryptor.GetString(6732), GetFilePath());
        }

        /// <summary>
        /// Both this check and IsSchemaReadable return false for every file path, whatever the file
        /// holds.
        /// </summary>
        protected override bool IsAvailable() {
            return false;
        }

        protected override bool IsSchemaReadable() {
            return false;
        }
    }
}
