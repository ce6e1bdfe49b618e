#region using

using System.Linq;

#endregion

namespace Polenter.Cytenia.Data
{
	/// <summary>
	/// Stores values for a template. This values are typically provided by the runtime.
	/// </summary>
	public class ValueContext
	{
		private VariableValueCollection _values;

		/// <summary>
		/// The name of the group where the values belong to 
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Represents the values that can be used in the
		/// placeholder fields.
		/// </summary>
		public VariableValueCollection Values
		{
			get
			{
				// Created on first read, so Values never returns null unless null is set
				// explicitly.
				if (_values == null)
				{
					_values = new VariableValueCollection();
				}
				return _values;
			}
			set { _values = value; }
		}

		/// <summary>
		/// Copies the data from the given sourceValues
		/// </summary>
		public void CopyFrom(ValueContext source)
		{
			Name = source.Name;
			// Values is read through the getter, so a null collection is replaced first; CopyFrom
			// clears again anyway.
			Values.Clear();
			Values.CopyFrom(source.Values);
		}

	}
}
