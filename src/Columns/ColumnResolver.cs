/*
 * Maps a loosely written column name to one raw name from a known list. Both sides are reduced to
 * their letters only and compared case-insensitively under the current culture. The constructor
 * builds a ColumnEntry for each name, which caches its letter-only form, and drops names whose
 * form is empty. ResolveColumn reduces its input the same way and returns a raw name only when
 * exactly one entry matches.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
#endregion

namespace Columns {

	internal class ColumnResolver {
	#region Fields
		readonly List<ColumnEntry> compareColumns;
	#endregion Fields
        
	#region Constructors
        public ColumnResolver(IEnumerable<string> columnNames) {
			if (columnNames == null) {
				columnNames = new string[0];
			}
			compareColumns = new List<ColumnEntry>();
			//add only those columns where the simple name can be determined.
			foreach (string name in columnNames) {
				var column = new ColumnEntry(name);
				// A name with no letters, such as "12_3", reduces to "" and is skipped, so it can
				// never be resolved.
				if (!string.IsNullOrEmpty(column.GetNormalizedName())) {
					compareColumns.Add(column);
				}
			}
		}
	#endregion Constructors

	#region Methods
		public string ResolveColumn(string columnName) {
			string simpleName = BuildSimpleName(columnName);
			if (string.IsNullOrEmpty(simpleName)) {
				return null;
			}
			ColumnEntry[] result = compareColumns.Where(
			    column => StringComparer.CurrentCultureIgnoreCase.Compare(column.GetNormalizedName(), simpleName) == 0).ToArray();
			// If "First Name" and "first_name" are both known, the input "FIRSTNAME" matches both,
			// so the result is null rather than a guess.
			if (result.Length == 1) {
				return result[0].GetRawName();
			}
			return null;
		}
	#endregion Methods

	#region Static Methods
	    /// <summary>
	    /// Keeps only characters for which char.IsLetter is true, so "Col_1 A" becomes "ColA". Null
	    /// or empty input is returned unchanged.
	    /// </summary>
	    private static string BuildSimpleName(string fullname) {
			if (string.IsNullOrEmpty(fullname)) {
				return fullname;
			}
			StringBuilder result = new StringBuilder();
			for (int pos = 0; pos < fullname.Length; pos++) {
				char currentChar = fullname[pos];
				if (char.IsLetter(currentChar)) {
					result.Append(currentChar);
				}
			}
			return result.ToString();
		}
	#endregion Static Methods

	#region Inner Classes
		private class ColumnEntry {
		#region Fields
			private string fullName;
			private string simpleName;
		#endregion Fields

		#region Constructors
			public ColumnEntry(string fullName) {
				this.fullName = fullName;
				simpleName = BuildSimpleName(GetRawName());
			}
		#endregion Constructors

		#region Accessors
			public string GetRawName() {
				return fullName;
			}

			public string GetNormalizedName() {
				return simpleName;
			}
		#endregion Accessors
		}
	#endregion Inner Classes
	}
}
