#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

#endregion

namespace Polenter.Cytenia.Data
{
	/// <summary>
	/// Represents a collection of ValueContext Item.
	/// </summary>
	public class ValueContextCollection :KeyedCollection<string, ValueContext>
	{
		/// <summary>
		/// Initializes a new instance
		/// </summary>
		public ValueContextCollection()
			: base(StringComparer.CurrentCultureIgnoreCase)
		{
		}

		/// <summary>
		/// Initializes a new instance
		/// </summary>
		public ValueContextCollection(IEnumerable<ValueContext> source)
			: base(StringComparer.CurrentCultureIgnoreCase)
		{
			CopyFrom(source);
		}

		/// <summary>
		/// Contexts are keyed by Name, case-insensitively in the current culture; a null Name
		/// throws on Add.
		/// </summary>
		protected override string GetKeyForItem(ValueContext item)
		{
			// no null check, in that case an exception has to be thrown
			return item.Name;
		}

		/// <summary>
		/// Copies the underlying Variables of the collection that is passed as the 'source' parameter.
		/// </summary>
		public void CopyFrom(IEnumerable<ValueContext> source)
		{
			Clear();
			foreach (var sourceValue in source)
			{
				// Each context is copied along with its own copy of the values, so no Values
				// collection is shared with the source.
				var copy = new ValueContext();
				copy.CopyFrom(sourceValue);
				Add(copy);
			}
		}

	}
}
