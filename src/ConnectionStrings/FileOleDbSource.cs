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
			// The Jet provider reads the workbook; HDR tells whether the first row holds the column
			// names and IMEX=1 reads columns of mixed values as text.
			return string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=\"Excel 8.0;HDR={1};IMEX={2}\"", GetFilePath(), ContainsHeadersText(), ImportMixedValuesText());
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
		/// Maps the flag to the IMEX value of the connection string: true gives "1", false gives
		/// "0".
		/// </summary>
		private string ImportMixedValuesText()
		{
			if (!GetImportMixedValues())
				return "0";
			else
				return "1";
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
