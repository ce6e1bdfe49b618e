#region using

using System.Linq;

#endregion

namespace Polenter.Cytenia.Data
{
	/// <summary>
	/// Stores a value (and it's name) that should be present when a certain type
	/// of Cytenia-Document is instantiated.
	/// </summary>
	public class VariableValue
	{
		/// <summary>
		/// Gets or sets the variable name
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the value of the variable
		/// </summary>
		public object Value { get; set; }



		/// <summary>
		/// Copies all values from the given source
		/// </summary>
		public void CopyFrom(VariableValue source)
		{
			// Value is copied by reference, so a mutable value object is shared between the source
			// and the copy.
			Name = source.Name;
			Value = source.Value;
		}


		public override string ToString()
		{
			string name = Name ?? string.Empty;
			// A null Value shows as "null", so "Age" with no value prints "Age [null]".
			string valueName = Value != null ? Value.ToString() : "null";
			return string.Format("{0} [{1}]", name, valueName);
		}
	}
}
