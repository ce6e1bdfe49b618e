#region using

using System.Linq;

#endregion

namespace Polenter.Cytenia.Data
{
	/// <summary>
	/// Defines a variable that can be used in Open Office
	/// </summary>
	public class VariableDefinition
	{
		/// <summary>
		/// Gets or sets the variable name
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the variable description
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets a variable type
		/// </summary>
		public VariableType Type { get; set; }

		/// <summary>
		/// Gets or sets the variable format
		/// </summary>
		public string DisplayFormat { get; set; }

		/// <summary>
		/// Copies the values from the given source
		/// </summary>
		public void CopyFrom(VariableDefinition source)
		{
			// DisplayFormat and Description are strings and Type is an enum, so this copy shares
			// no mutable state with the source.
			Name = source.Name;
			Description = source.Description;
			Type = source.Type;
			DisplayFormat = source.DisplayFormat;
		}

		public override string ToString()
		{
			// A null Name prints as empty, for example " [Date]".
			string name = Name ?? string.Empty;
			return string.Format("{0} [{1}]", name, Type);
		}

	}
}
