/*
 * Orders variable definitions by the position of their names in a given array, so a sorted list
 * follows the order in which the names were found.
 */
using System.Collections.Generic;

namespace Polenter.Cytenia.Data
{
    public class VariableDefinitionComparer : IComparer<VariableDefinition>
    {
        private readonly string[] _orderedVariableNames;

        public VariableDefinitionComparer(string[] orderedVariableNames)
        {
            _orderedVariableNames = orderedVariableNames;
        }

        public int Compare(VariableDefinition x, VariableDefinition y)
        {
            // Array.IndexOf matches names exactly and case-sensitively; a name not in the array
            // gets -1 and sorts before every listed name.
            int xNameIndex = System.Array.IndexOf(_orderedVariableNames, x.Name);
            int yNameIndex = System.Array.IndexOf(_orderedVariableNames, y.Name);
            if (xNameIndex == yNameIndex)
            {
                return 0;
            }
            if (xNameIndex > yNameIndex)
            {
                return 1;
            }
            return -1;
        }
    }
}
