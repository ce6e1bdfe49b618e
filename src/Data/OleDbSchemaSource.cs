using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using System;
using System.IO;
namespace Data
{
	abstract class OleDbSchemaSource
	{
		private string _fileName;
		private bool _containsHeaders;
		private bool _importMixedValues;
		protected abstract string BuildConnectionString();
		protected abstract bool IsAvailable();
		protected abstract bool IsSchemaReadable();
		protected OleDbSchemaSource(string fileName)
		{
			if (fileName==null)
				throw new ArgumentNullException("fileName");
			_fileName = fileName;
		}
		#region publich methods
		/// <summary>
		/// Name of file
		/// </summary>
		public string GetFilePath()
		{ return _fileName; }
		/// <summary>
		/// Does the first row contain headers
		/// </summary>
		public bool GetHasHeaderRow()
		{ return _containsHeaders; }
		/// <summary>
		/// Sets whether the first row contains headers
		/// </summary>
		public void SetHasHeaderRow(bool value)
		{ _containsHeaders = value; }
		/// <summary>
		/// Are mixed values imported
		/// </summary>
		public bool GetImportMixedValues()
		{ return _importMixedValues; }
		/// <summary>
		/// Sets whether mixed values are imported
		/// </summary>
		public void SetImportMixedValues(bool value)
		{ _importMixedValues = value; }
		/// <summary>
		/// Is the source available
		/// </summary>
		public bool QueryAvailability()
		{ return IsAvailable(); }
		/// <summary>
		/// Can the schema of the source be read
		/// </summary>
		public bool QuerySchemaReadable()
		{ return IsSchemaReadable(); }
		/// <summary>
		/// Returns names of all tables
		/// </summary>
		/// <returns>array with names of the tables</returns>
		public virtual string[] GetTableNames()
		{
			//if the file does not exists
			if (!File.Exists(GetFilePath()))
				//return empty result
				return new string[]{};

			using (OleDbConnection connection = new OleDbConnection() )
			{
				connection.ConnectionString = BuildConnectionString();
				connection.Open();
				// The restriction array filters on the fourth column, TABLE_TYPE, so views and
				// system tables are left out.
				DataTable schema = (DataTable)connection.GetOleDbSchemaTable (OleDbSchemaGuid.Tables , new object[]{null, null, null, "TABLE"});

				var list = new List<string>();
				foreach(DataRow row in schema.Rows)
				{
					//TABLE_NAME is constant name of column containing name od the worksheet in excel
					var worksheetName = row["TABLE_NAME"].ToString();
					//excel sheet name can be gave with Simple quotation marks (')
					//therefore, remove, if exists, the Simple quotation marks
					list.Add(worksheetName.Trim('\''));
				}
				return list.ToArray();
			}
		}
		/// <summary>
		/// Get all data
		/// </summary>
		/// <param name="tableNames">names of tables to be fetched</param>
		/// <returns>dataset with one table for each name</returns>
		public virtual DataSet LoadTables(params string[] tableNames)
		{
			using (OleDbConnection connection = new OleDbConnection())
			{
				connection.ConnectionString = BuildConnectionString();
				connection.Open();
				var dataSet = new DataSet();
				// Each name becomes one DataTable named after it; an empty array returns an empty
				// DataSet with the connection still opened.
				foreach (string tableName in tableNames)
					FillTable(connection, dataSet, tableName);
				return dataSet;
			}
		}
		/// <summary>
		/// Gives all coloumns of the table 
		/// </summary>
		/// <param name="tableName">table name, for which the fields should be searched</param>
		/// <returns>list with fields, i.e. coloumn names </returns>
		public string[] GetColumnNames(string tableName)
		{
			// The whole table is loaded only to read its column names.
			DataSet dataSet = LoadTables(new string[]{tableName});
			// The table may be missing or named differently after Fill, so an empty array is
			// returned instead of throwing.
			if (!dataSet.Tables.Contains(tableName))
				return new string[0];
			DataTable table = dataSet.Tables[tableName];
			var list = new List<string>();
			foreach (DataColumn column in table.Columns)
				list.Add(column.ColumnName);
			return list.ToArray();
		}

		/// <summary>
		/// Fill the dataset with data from the table <paramref name="tableName"/>
		/// </summary>
		/// <param name="connection">connection to data base</param>
		/// <param name="dataSet">dataset to be filled</param>
		/// <param name="tableName">name of table, which should be readed and store in dataset</param>
		private static void FillTable(OleDbConnection connection, DataSet dataSet, string tableName)
		{
			string query = string.Format("{0}", tableName);
			using (var adapter = new OleDbDataAdapter(query, connection))
			{
				// TableDirect makes the query text the bare table name, so the name is passed
				// without SQL around it.
				adapter.SelectCommand.CommandType = CommandType.TableDirect;
				// Fill names the new table tableName; a repeated name fills the same table again.
				adapter.Fill(dataSet, tableName);
			}
		}

		#endregion

	}

}
