#region using

using System.Linq;

#endregion

namespace Polenter.Cytenia.Data
{
	/// <summary>
	/// Determines the relationship between a database result set column
	/// and a template variable.
	/// </summary>
	public class MailMergeMapping
	{
		/// <summary>
		/// Initializes a new instance
		/// </summary>
		public MailMergeMapping()
		{
		}

		/// <summary>
		/// Initializes a new instance
		/// </summary>
		public MailMergeMapping(string variableName)
		{
			// ColumnName stays null until it is set.
			VariableName = variableName;
		}

		/// <summary>
		/// Initializes a new instance
		/// </summary>
		public MailMergeMapping(string variableName, string columnName)
		{
			VariableName = variableName;
			ColumnName = columnName;
		}

		/// <summary>
		/// Gets or sets the name of the variable inside a template
		/// </summary>
		public string VariableName { get; set; }

		/// <summary>
		/// Gets or sets the name of the column of a database result set
		/// </summary>
		public string ColumnName { get; set; }

		/// <summary>
		/// Copies from the given source
		/// </summary>
		public void CopyFrom(MailMergeMapping source)
		{
			// Both fields are strings, so this copy does not share any mutable state with the
			// source.
			VariableName = source.VariableName;
			ColumnName = source.ColumnName;
		}


		public override string ToString()
		{
			// Missing names print as empty, so a mapping without a column shows "City->".
			string name = VariableName ?? string.Empty;
			string valueName = ColumnName ?? string.Empty;
			return string.Format("{0}->{1}", name, valueName);
		}
	}
}
