/*
 * Builds a name made of the prefix plus a counter, starting at 1, that matches no existing name
 * when compared ignoring case under the current culture. A nested holder carries the current
 * candidate into the match predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Licensing2
{
    internal static class UniqueNames
    {
        public static string GenerateUniqueName(string prefix, IEnumerable<string> names)
        {
            int index;
            UniqueNames.NameCandidate candidate = new UniqueNames.NameCandidate();
            index = 1;
            candidate.name = prefix + index.ToString();
            // The whole sequence is rescanned for each candidate. For example, prefix "Item" with
            // "item1" and "ITEM2" present gives "Item3".
            while (System.Linq.Enumerable.FirstOrDefault<string>(names, new System.Func<string, bool>(candidate.MatchesName)) != null)
            {
                index++;
                candidate.name = prefix + index.ToString();
            }
            return candidate.name;
        }

        private sealed class NameCandidate
        {
            public string name;

            public bool MatchesName(string value)
            {
                return System.StringComparer.CurrentCultureIgnoreCase.Compare(value, name) == 0;
            }
        }
    }
}
