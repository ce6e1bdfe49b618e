#region using

using System.Linq;

#endregion

namespace Polenter.Cytenia.Data
{
	/// <summary>
	/// Contains settings that will be used when a mail merge is processed with an template
	/// </summary>
	public class MailMergeContext
	{
		private MailMergeMappingCollection _mappings;

		/// <summary>
		/// Initializes a new instance
		/// </summary>
		public MailMergeContext()
		{
		}

		/// <summary>
		/// Gets or sets the location (uri, filename) of the datasource that will be
		/// used to retrieve values
		/// </summary>
		public string DataSourceName { get; set; }

		/// <summary>
		/// Gets or sets the table name within the data source
		/// </summary>
		public string TableName { get; set; }

		/// <summary>
		/// Determines if values should be converted into text before they are imported as variable values
		/// </summary>
		public bool ImportAsText { get; set; }

		/// <summary>
		/// Gets or sets if the first row of the source table is a column header
		/// </summary>
		public bool FirstRowIsColumnHeader { get; set; }

		/// <summary>
		/// Gets or sets the mappings from variable names to column names
		/// </summary>
		public MailMergeMappingCollection Mappings
		{
			get
			{
				// Created on first read, so Mappings is not null unless null is assigned
				// explicitly.
				if (_mappings == null)
					_mappings = new MailMergeMappingCollection();
				return _mappings;
			}
			set { _mappings = value; }
		}

		/// <summary>
		/// Clears the context.
		/// </summary>
		public void Clear()
		{
			DataSourceName = null;
			TableName = null;
			ImportAsText = false;
			FirstRowIsColumnHeader = false;
			// Only the mapping list is emptied; the collection instance stays the same, so
			// references held elsewhere see the change.
			Mappings.Clear();
		}

		/// <summary>
		/// Makes a copy of the given context.
		/// </summary>
		public void CopyFrom(MailMergeContext source)
		{
			DataSourceName = source.DataSourceName;
			TableName = source.TableName;
			ImportAsText = source.ImportAsText;
			FirstRowIsColumnHeader = source.FirstRowIsColumnHeader;
			// The target mappings are cleared before copying, so none are left over. If source and
			// target are the same object, the list is emptied before the loop reads it and ends up
			// empty.
			Mappings.Clear();
			foreach (var mapping in source.Mappings)
			{
				// New mapping objects are built, so changing a copy does not change the source
				// mappings.
				var mappingCopy = new MailMergeMapping(mapping.VariableName, mapping.ColumnName);
				Mappings.Add(mappingCopy);
			}
		}
	}
}
