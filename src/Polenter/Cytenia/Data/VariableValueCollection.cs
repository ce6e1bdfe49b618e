#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

#endregion

namespace Polenter.Cytenia.Data
{
	/// <summary>
	/// Represents a collection of VariableValue item.
	/// </summary>
	public class VariableValueCollection : KeyedCollection<string, VariableValue>
	{
		/// <summary>
		/// Initializes a new instance
		/// </summary>
		public VariableValueCollection()
			: base(StringComparer.CurrentCultureIgnoreCase)
		{
		}

		/// <summary>
		/// Initializes a new instance
		/// </summary>
		public VariableValueCollection(IEnumerable<VariableValue> source)
			: base(StringComparer.CurrentCultureIgnoreCase)
		{
			// Each source item is copied, so later changes to the source do not show up in this
			// collection.
			CopyFrom(source);
		}

		/// <summary>
		/// Keys compare case-insensitively in the current culture, so "Name" and "name" collide and
		/// Add throws on such a duplicate.
		/// </summary>
		protected override string GetKeyForItem(VariableValue item)
		{
			// no null check, in that case an exception has to be thrown
			return item.Name;
		}

		/// <summary>
		/// Copies the underlying VariableValues of the collection that is passed as the 'source' parameter.
		/// </summary>
		public void CopyFrom(IEnumerable<VariableValue> source)
		{
			// Existing items are dropped first; a duplicate name in the source throws partway
			// through and leaves a partial collection.
			Clear();
			foreach (var sourceValue in source)
			{
				var copy = new VariableValue();
				copy.CopyFrom(sourceValue);
				Add(copy);
			}
		}
	}
}
