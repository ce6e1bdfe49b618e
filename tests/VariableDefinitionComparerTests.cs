/*
 * Checks VariableDefinitionComparer, which orders definitions by the position of their names in a
 * given list. Matching is case-sensitive; any name not in the list ranks before every listed one,
 * and two unlisted names compare as equal.
 */
using System.Collections.Generic;
using System.Linq;
using Polenter.Cytenia.Data;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    public class VariableDefinitionComparerTests
    {
        private static readonly string[] Order = { "Name", "Street", "City" };

        /// <summary>
        /// "Other" and "city" (which differs from "City" only in case) count as unlisted, so both
        /// sort before "Name", and two unlisted names give 0.
        /// </summary>
        [Theory]
        [InlineData("Name", "City", -1)]
        [InlineData("City", "Street", 1)]
        [InlineData("City", "City", 0)]
        [InlineData("Other", "Name", -1)]
        [InlineData("city", "Name", -1)]
        [InlineData("Other", "Unknown", 0)]
        public void ComparesByPositionInTheList(string x, string y, int expected)
        {
            var comparer = new VariableDefinitionComparer(Order);

            Assert.Equal(expected, comparer.Compare(new VariableDefinition { Name = x }, new VariableDefinition { Name = y }));
        }

        [Fact]
        public void SortsDefinitionsInListOrderWithUnlistedFirst()
        {
            var definitions = new List<VariableDefinition>
            {
                new VariableDefinition { Name = "City" },
                new VariableDefinition { Name = "Name" },
                new VariableDefinition { Name = "Other" },
                new VariableDefinition { Name = "Street" }
            };

            // List.Sort is not stable, but only one unlisted name is present, so the expected
            // order is fully determined.
            definitions.Sort(new VariableDefinitionComparer(Order));

            Assert.Equal(new[] { "Other", "Name", "Street", "City" }, definitions.Select(d => d.Name));
        }
    }
}
