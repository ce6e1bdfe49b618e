/*
 * xUnit tests for how the data classes look up, copy, clear and reset their contents. Each test
 * builds its objects inline, runs one operation and asserts on the result, so no state is shared
 * between tests. The collections are checked for name lookup that ignores case and for refusing a
 * second name that differs only in case. The copy operations are checked for making new item
 * objects and leaving the source untouched, and the header for its Id rules. One test sends a
 * response through DataContractSerializer.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.Transfer;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    public class DataClassesTests
    {
        [Fact]
        public void VariableDefinitionsAreFoundByNameIgnoringCaseAndNamesAreUnique()
        {
            var definitions = new VariableDefinitionCollection
            {
                new VariableDefinition { Name = "City", Type = VariableType.String },
                new VariableDefinition { Name = "Birthday", Type = VariableType.Date }
            };

            // The indexer finds "Birthday" through "BIRTHDAY", so names are compared without
            // regard to case.
            Assert.Equal(VariableType.Date, definitions["BIRTHDAY"].Type);
            Assert.True(definitions.Contains("city"));
            // Adding "CITY" while "City" exists must throw ArgumentException, because uniqueness
            // uses the same case-blind comparison as the lookup.
            Assert.Throws<ArgumentException>(() => definitions.Add(new VariableDefinition { Name = "CITY" }));
        }

        [Fact]
        public void VariableDefinitionCopiesAreSeparateAndReplaceOldContent()
        {
            var source = new VariableDefinitionCollection
            {
                new VariableDefinition { Name = "City", Description = "Town", Type = VariableType.String, DisplayFormat = "X" }
            };
            // The target starts with an item "Old" so the test can see that CopyFrom replaces the
            // contents instead of appending to them.
            var target = new VariableDefinitionCollection { new VariableDefinition { Name = "Old" } };

            target.CopyFrom(source);
            // Changing the copy must not reach the source, which proves that CopyFrom copied the
            // items instead of sharing them.
            target["City"].Description = "Changed";

            Assert.Equal(new[] { "City" }, target.Select(d => d.Name));
            Assert.NotSame(source["City"], target["City"]);
            Assert.Equal("Town", source["City"].Description);
            // The copy constructor is checked too: DisplayFormat must come across, and it is found
            // here through a lower-case name.
            Assert.Equal("X", new VariableDefinitionCollection(source)["city"].DisplayFormat);
        }

        [Fact]
        public void VariableValueCopiesAreSeparateItemsSharingTheValue()
        {
            // A plain object makes reference identity visible, so the copy must hold this same
            // instance and not a clone.
            var value = new object();
            var source = new VariableValueCollection { new VariableValue { Name = "Amount", Value = value } };

            var copy = new VariableValueCollection(source);

            // The items are new objects while Value stays shared, so copying duplicates the items
            // but not the values they hold.
            Assert.NotSame(source["Amount"], copy["amount"]);
            Assert.Same(value, copy["Amount"].Value);
            Assert.Throws<ArgumentException>(() => copy.Add(new VariableValue { Name = "amount" }));
        }

        [Fact]
        public void ValueContextCopiesHaveTheirOwnValues()
        {
            var context = new ValueContext { Name = "Customer" };
            context.Values.Add(new VariableValue { Name = "City", Value = "Berlin" });
            var source = new ValueContextCollection { context };

            var copy = new ValueContextCollection(source);
            // Adding to and editing the copy's values must leave the source unchanged, so each
            // copied context needs its own values collection.
            copy["customer"].Values.Add(new VariableValue { Name = "Street", Value = "Main" });
            copy["customer"].Values["city"].Value = "Hamburg";

            Assert.NotSame(context.Values, copy["Customer"].Values);
            Assert.Equal(new[] { "City" }, source["Customer"].Values.Select(v => v.Name));
            Assert.Equal("Berlin", source["Customer"].Values["City"].Value);
        }

        [Fact]
        public void MailMergeContextCopyHasNewMappingsAndClearKeepsTheCollection()
        {
            var source = new MailMergeContext { DataSourceName = "data.csv", TableName = "T", ImportAsText = true, FirstRowIsColumnHeader = true };
            source.Mappings.Add(new MailMergeMapping("City", "Column1"));
            var target = new MailMergeContext();
            // A stale mapping in the target shows that CopyFrom replaces the mapping list instead
            // of adding to it.
            target.Mappings.Add(new MailMergeMapping("Old"));

            target.CopyFrom(source);

            // ToString of a mapping is expected as the variable name, "->" and the column name,
            // for example "City->Column1".
            Assert.Equal(new[] { "City->Column1" }, target.Mappings.Select(m => m.ToString()));
            Assert.NotSame(source.Mappings[0], target.Mappings[0]);
            Assert.Equal("data.csv|T|True|True",
                string.Join("|", target.DataSourceName, target.TableName, target.ImportAsText, target.FirstRowIsColumnHeader));

            // The reference is kept before Clear to prove that Clear empties the existing
            // collection instead of putting a new one in its place.
            MailMergeMappingCollection mappings = target.Mappings;
            target.Clear();

            Assert.Same(mappings, target.Mappings);
            Assert.Empty(mappings);
            Assert.Null(target.DataSourceName);
            Assert.False(target.ImportAsText);
        }

        [Fact]
        public void TemplateResponseSentThroughItsDataContractKeepsItsTemplates()
        {
            var response = new TemplateResponse { Templates = new[] { new TemplateDownloadInfo { Name = "Letter" } } };
            var serializer = new DataContractSerializer(typeof(TemplateResponse));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, response);
                // The stream must be rewound after writing, or ReadObject would find no data to
                // read.
                stream.Position = 0;

                // Assert.Single also fails when the round trip drops or duplicates a template, not
                // only when the name differs.
                Assert.Equal("Letter", Assert.Single(((TemplateResponse)serializer.ReadObject(stream)).Templates).Name);
            }
        }

        [Fact]
        public void MailMergeMappingsSortByVariableNameIgnoringCase()
        {
            var mappings = new MailMergeMappingCollection
            {
                new MailMergeMapping("street"), new MailMergeMapping("City"), new MailMergeMapping("age")
            };

            // An ordinal sort would give "City", "age", "street", because upper-case letters sort
            // before lower-case ones; the expected "age", "City", "street" shows that case is
            // ignored.
            mappings.Sort();

            Assert.Equal(new[] { "age", "City", "street" }, mappings.Select(m => m.VariableName));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void HeaderCopyKeepsOwnIdUnlessAsked(bool copyId)
        {
            var source = new CyteniaDocumentHeader { Description = "Letter", Author = "Ann", LastModifiedUtc = new DateTime(2020, 1, 2) };
            var target = new CyteniaDocumentHeader();
            // A new header already has an Id, which is read here before CopyFrom so that the false
            // case can check it is kept.
            string ownId = target.Id;

            target.CopyFrom(source, copyId);

            Assert.Equal(copyId ? source.Id : ownId, target.Id);
            // The date is compared through "yyyy-MM-dd", so new DateTime(2020, 1, 2) must give
            // "2020-01-02".
            Assert.Equal("Letter|Ann|2020-01-02", string.Join("|", target.Description, target.Author, target.LastModifiedUtc.ToString("yyyy-MM-dd")));
            // The copy constructor always takes the source's Id.
            Assert.Equal(source.Id, new CyteniaDocumentHeader(source).Id);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void HeaderResetClearsValuesAndOnlyOnRequestTheId(bool resetId)
        {
            var header = new CyteniaDocumentHeader { Description = "Letter", Author = "Ann", LastModifiedUtc = DateTime.UtcNow };
            string id = header.Id;

            header.Reset(resetId);

            Assert.True(header.IsEmpty());
            Assert.Equal(DateTime.MinValue, header.LastModifiedUtc);
            // With resetId false the Id must stay the same, and with true it must change; the next
            // line requires a non-empty Id in both cases, so Reset(true) gives a new Id.
            Assert.Equal(!resetId, id == header.Id);
            Assert.False(string.IsNullOrEmpty(header.Id));
        }

        [Theory]
        [InlineData(null, null, true)]
        [InlineData("Letter", null, false)]
        [InlineData(null, "Ann", false)]
        public void HeaderIsEmptyWithoutDescriptionAndAuthor(string description, string author, bool empty)
        {
            // LastModifiedUtc is set in every case, so only Description and Author decide IsEmpty:
            // both null gives true, and either one set gives false.
            var header = new CyteniaDocumentHeader { Description = description, Author = author, LastModifiedUtc = DateTime.UtcNow };

            Assert.Equal(empty, header.IsEmpty());
        }
    }
}
