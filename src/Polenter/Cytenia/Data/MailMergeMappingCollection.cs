#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

#endregion

namespace Polenter.Cytenia.Data
{
	/// <summary>
	/// Represents a collection of MailMergeMapping item.
	/// </summary>
	public class MailMergeMappingCollection: Collection<MailMergeMapping>
	{
        /// <summary>
        /// Sorts this collection using the <see cref="MailMergeMapping.VariableName"/> as the key
        /// </summary>
        public void Sort()
        {
            // Sorting a copy and then re-adding each item keeps the sorted order in this
            // collection; Clear and Add still run through the Collection hooks, so a subclass sees
            // every item removed and added again.
            List<MailMergeMapping> l = new List<MailMergeMapping>(Items);
            l.Sort(compareMappings);
            Clear();
            foreach (var mapping in l)
            {
                Add(mapping);
            }
        }

        /// <summary>
        /// Compares two mappings
        /// </summary>
        private static int compareMappings(MailMergeMapping x, MailMergeMapping y)
        {
            // Null items or null names compare as equal, so they stay wherever List.Sort places
            // them instead of causing an exception.
            if (x == null || y == null)
                return 0;
            if (x.VariableName == null || y.VariableName == null)
                return 0;
            return StringComparer.CurrentCultureIgnoreCase.Compare(x.VariableName, y.VariableName);
        }
    }
}
