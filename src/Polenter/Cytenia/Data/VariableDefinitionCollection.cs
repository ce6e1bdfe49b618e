#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

#endregion

namespace Polenter.Cytenia.Data
{
	/// <summary>
	/// Represents a collection of CyteniaVariable item.
	/// </summary>
	public class VariableDefinitionCollection : KeyedCollection<string, VariableDefinition>
	{
		/// <summary>
		/// Initializes a new instance
		/// </summary>
		public VariableDefinitionCollection()
			: base(StringComparer.CurrentCultureIgnoreCase)
		{
		}

		/// <summary>
		/// Initializes a new instance
		/// </summary>
		public VariableDefinitionCollection(IEnumerable<VariableDefinition> source)
			: base(StringComparer.CurrentCultureIgnoreCase)
		{
			// Each definition is copied, so this collection does not share items with the source.
			CopyFrom(source);
		}

		/// <summary>
		/// Keys compare case-insensitively in the current culture; a duplicate name throws on Add.
		/// </summary>
		protected override string GetKeyForItem(VariableDefinition item)
		{
			// no null check, in that case an exception has to be thrown
			return item.Name;
		}


		/// <summary>
		/// Copies the underlying CyteniaVariables of the collection that is passed as the 'source' parameter.
		/// </summary>
		public void CopyFrom(IEnumerable<VariableDefinition> source)
		{
			// The old content is cleared before copying; an exception partway through leaves only
			// the items added so far.
			Clear();
			foreach (var sourceValue in source)
			{
				var copy = new VariableDefinition();
				copy.CopyFrom(sourceValue);
				Add(copy);
			}
		}
	}
}
