using System.Data.Common;
using System.Data.OleDb;
namespace ConnectionStrings
{
	/// <summary>
	/// class to read tables of a file through OLE DB
	/// </summary>
	class FileOleDbSource: Data.OleDbSchemaSource
	{
		/// <summary>
		/// Constructor of the class <see cref="FileOleDbSource" />
		/// </summary>
		/// <param name="fileName">name of the file</param>
		public FileOleDbSource(string fileName) : base(fileName)
		{
		}
		/// <summary>
		/// Connection string to the file
		/// </summary>
		protected override string BuildConnectionString()
		{
			// Three values joined by semicolons, e.g. "a.xls;YES;NO", with the file path first and
			// no key names.
			return string.Format("{0};{1};{2}", GetFilePath(), ContainsHeadersText(), ImportMixedValuesText());
		}
		protected override bool IsAvailable()
		{
			// Always reports available, without checking that the file exists.
			return true;
		}
		protected override bool IsSchemaReadable()
		{
			return true;
		}
		/// <summary>
		/// Maps the flag to the text placed last in the connection string: true gives "YES", false
		/// gives "NO".
		/// </summary>
		private string ImportMixedValuesText()
		{
			if (!GetImportMixedValues())
				return "NO";
			else
				return "YES";
		}
		private string ContainsHeadersText()
		{
			if (!GetHasHeaderRow())
				return "NO";
			else
				return "YES";
		}
	}
}
