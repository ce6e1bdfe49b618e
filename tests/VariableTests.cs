/*
 * Drives the program's variable features from end to end: DOCVARIABLE fields in a document server,
 * the definitions and values of CyteniaDocument, the converter used by mail merge, and the dialogs
 * that edit values, insert fields and edit templates. Types that are not public, such as the
 * merger and the formatted value cache, are created and called by reflection through Create and
 * Call. Call rethrows the inner exception, so tests can assert on the real exception type. The
 * dialog tests show the form, set its editors found by control name, and press the accept button.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Polenter.Cytenia.Core;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.MailMerge.Converting;
using Polenter.Cytenia.Storage;
using Polenter.Cytenia.UI.Editor.Variables;
using Polenter.Cytenia.UI.FileMenu.CreatingDocument;
using Polenter.Cytenia.UI.Variables;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    /// <summary>
    /// The variable jobs: DOCVARIABLE fields filled from the document's values, values converted by
    /// type, inserting a variable field, and a new document from a template.
    /// </summary>
    public class VariableTests
    {
        /// <summary>
        /// The program assembly that every reflection lookup here searches; GetType with true
        /// throws for an unknown name instead of returning null.
        /// </summary>
        private static readonly Assembly Program = typeof(CyteniaDocument).Assembly;

        [Fact]
        public void FieldsOfTwoVariablesShowTheFormattedValuesAfterEachUpdate()
        {
            var source = new RichEditDocumentServer();
            Document body = source.Document;
            // The first field goes at position 0 and the second at the end, so the merged text is
            // the Birthday value followed directly by the Amount value.
            body.Fields.Add(body.CreatePosition(0), "DOCVARIABLE Birthday");
            body.Fields.Add(body.CreatePosition(body.Range.Length), "DOCVARIABLE Amount");
            var document = new CyteniaDocument();
            // UpdateVariables creates a definition for each DOCVARIABLE name in the body, and the
            // next lines set the type and format on those definitions.
            document.UpdateVariables(body);
            document.VariableDefinitions["Birthday"].Type = VariableType.Date;
            document.VariableDefinitions["Birthday"].DisplayFormat = "yyyy-MM-dd";
            document.VariableDefinitions["Amount"].Type = VariableType.Number;
            document.VariableDefinitions["Amount"].DisplayFormat = "N2";
            document.VariableValues.Add(new VariableValue { Name = "Birthday", Value = new DateTime(1990, 5, 17) });
            document.VariableValues.Add(new VariableValue { Name = "Amount", Value = 1234.5m });
            var result = new RichEditDocumentServer();

            // The one-record merge fills the fields through the runner's CalculateDocumentVariable
            // handler from a FormattedValueCache populated from the document.
            MergeFromServer(document, source, result);
            // The expected number text uses N2 in the current culture, so the assertion holds
            // under any culture; the date text is fixed by its custom format.
            Assert.Equal("1990-05-17" + 1234.5m.ToString("N2"), result.Document.Text);

            // The value is changed and the merge is repeated into the same result, so each merge
            // must rebuild the text from the current values.
            document.VariableValues["Amount"].Value = 7m;
            MergeFromServer(document, source, result);
            Assert.Equal("1990-05-17" + 7m.ToString("N2"), result.Document.Text);
        }

        [Fact]
        public void DataValuesAreConvertedByTypeAndAnInvalidValueIsRefused()
        {
            var table = new DataTable();
            // The object, string and int columns let the conversions read a double, a date text
            // and an integer for Number, Date/Time and String variables.
            table.Columns.Add("Amount", typeof(object));
            table.Columns.Add("Day", typeof(string));
            table.Columns.Add("Name", typeof(int));
            DataRow row = table.Rows.Add(12.5, "2024-05-17", 42);
            // The null arguments end up as empty cells, which the next checks use for the empty
            // value of each type.
            DataRow empty = table.Rows.Add(null, null, null);

            Assert.Equal(12.5m, Convert(VariableType.Number, row, "Amount"));
            Assert.Equal(new DateTime(2024, 5, 17), Convert(VariableType.Date, row, "Day"));
            // A Time variable reads the same text as a full DateTime, date part included.
            Assert.Equal(new DateTime(2024, 5, 17), Convert(VariableType.Time, row, "Day"));
            Assert.Equal("42", Convert(VariableType.String, row, "Name"));
            // Empty cells give the empty value of the type.
            Assert.Equal(0m, Convert(VariableType.Number, empty, "Amount"));
            Assert.Equal(DateTime.MinValue, Convert(VariableType.Date, empty, "Day"));
            Assert.Equal(string.Empty, Convert(VariableType.String, empty, "Name"));
            // A text that is no number fails the record (the mail merge reports it).
            row["Amount"] = "abc";
            // Assert.Throws requires exactly FormatException, which Call and UpdateTarget must let
            // through unwrapped.
            Assert.Throws<FormatException>(() => Convert(VariableType.Number, row, "Amount"));

            // A stored value that does not fit its variable's type is shown as the invalid-value
            // message, not as the value.
            var document = new CyteniaDocument();
            document.VariableDefinitions.Add(new VariableDefinition { Name = "Amount", Type = VariableType.Number });
            document.VariableValues.Add(new VariableValue { Name = "Amount", Value = "abc" });
            // The cache is filled from the whole document first and then asked for one variable by
            // name.
            object cache = Create("DocumentValues.FormattedValueCache");
            Call(cache, "Populate", document);
            // InvalidValue0 is a non-public static string with a {0} slot for the raw value; the
            // ?? keeps string.Format from throwing on a null format.
            string message = (string)Program.GetType("Polenter.Cytenia.Sentences", true).GetProperty("InvalidValue0", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Assert.Equal(string.Format(message ?? string.Empty, "abc"), Call(cache, "GetFormattedValue", "Amount"));
        }

        [Fact]
        public void ValuesTypedIntoTheFormAreStoredByTypeAndAnInvalidNumberIsRefused()
        {
            // The form is expected to create one editor per definition, named after the variable.
            var definitions = new VariableDefinitionCollection
            {
                new VariableDefinition { Name = "Birthday", Type = VariableType.Date },
                new VariableDefinition { Name = "Amount", Type = VariableType.Number },
                new VariableDefinition { Name = "Rate", Type = VariableType.Number },
                new VariableDefinition { Name = "City", Type = VariableType.String }
            };
            // Only City has a stored value, so its editor starts filled and the others start
            // empty.
            var values = new VariableValueCollection { new VariableValue { Name = "City", Value = "Bonn" } };

            using (var form = new EditVariableValuesXtraForm(values, definitions))
            {
                // Show creates the controls, so Find can locate the editors by name.
                form.Show();
                Assert.Equal("Bonn", Editor<MemoExEdit>(form, "City").Text);
                Editor<DateEdit>(form, "Birthday").EditValue = new DateTime(1990, 5, 17);
                Editor<CalcEdit>(form, "Amount").Text = "12";
                // Rate gets text that is not a number; after OK its value is null, while Amount's
                // text 12 is stored as the decimal 12.
                Editor<CalcEdit>(form, "Rate").Text = "abc";
                Editor<MemoExEdit>(form, "City").Text = "Berlin";
                ((Button)form.AcceptButton).PerformClick();
                // OK shows that the dialog still accepted the input despite the invalid Rate.
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            // The form writes into the very collection it was given, so the results are read from
            // values.
            Assert.Equal(new DateTime(1990, 5, 17), values["Birthday"].Value);
            Assert.Equal(12m, values["Amount"].Value);
            Assert.Null(values["Rate"].Value);
            Assert.Equal("Berlin", values["City"].Value);
        }

        [Fact]
        public void InsertVariableGivesTheFieldCodeAndDefinesTheVariableWithItsType()
        {
            var server = new RichEditDocumentServer();
            Document body = server.Document;
            // Variable1 is already used by this field, so the proposed name has to skip it.
            body.Fields.Add(body.CreatePosition(0), "DOCVARIABLE Variable1");
            var document = new CyteniaDocument();
            document.UpdateVariables(body);

            using (var form = new InsertVariableXtraForm(document))
            {
                form.Show();
                // As the main form proposes it: the caption made unique against the defined names.
                form.VariableName = (string)Program.GetType("Licensing2.UniqueNames", true).GetMethod("GenerateUniqueName").Invoke(null, new object[] { "Variable", document.VariableDefinitions.Select(d => d.Name) });
                // The type chosen here is the one the definition should get once the field is in
                // the body.
                form.VariableType = VariableType.Number;
                ((Button)form.AcceptButton).PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Result is only the field code; the caller inserts it, as the next line does.
                Assert.Equal("DOCVARIABLE Variable2", form.Result);
                body.Fields.Add(body.CreatePosition(body.Range.Length), form.Result);
            }

            // A second UpdateVariables keeps Variable1 and adds Variable2 in field order, with the
            // type chosen in the dialog.
            document.UpdateVariables(body);
            Assert.Equal(new[] { "Variable1", "Variable2" }, document.VariableDefinitions.Select(d => d.Name));
            Assert.Equal(VariableType.Number, document.VariableDefinitions["Variable2"].Type);
        }

        [Fact]
        public void SchemaEditorShowsEachVariablesNameTypeAndFormatInTheirColumns()
        {
            using (var form = new Form())
            {
                var editor = new VariableSchemaEditorXtraUserControl();
                form.Controls.Add(editor);
                // The grid's first three cells of each row are expected to hold the name, the type
                // and the format.
                editor.Initialize(new[] { new VariableDefinition { Name = "Amount", Type = VariableType.Number, DisplayFormat = "N2" } });
                form.Show();

                // The grid sits somewhere inside the user control, so all descendants are
                // searched, and Single requires exactly one grid.
                DataGridView grid = GetDescendants(editor).OfType<DataGridView>().Single();
                Assert.Equal(new object[] { "Amount", VariableType.Number, "N2" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Take(3).Select(cell => cell.Value));
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> GetDescendants(Control control)
        {
            // Depth-first listing: each child, then all of that child's descendants.
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(GetDescendants(child)));
        }

        [Fact]
        public void DocumentFromTemplateHasTheValuesEnteredForTheTemplate()
        {
            // A unique temporary path for each run; the finally block deletes it even when an
            // assertion fails.
            string file = Path.Combine(Path.GetTempPath(), "cytenia-template-" + Guid.NewGuid() + ".cyt");
            try
            {
                var saved = new CustomRichEditDocumentServer();
                saved.Document.Fields.Add(saved.Document.CreatePosition(0), "DOCVARIABLE City");
                saved.CyteniaDocument = new CyteniaDocument();
                saved.CyteniaDocument.VariableDefinitions.Add(new VariableDefinition { Name = "City", Type = VariableType.String });
                saved.CyteniaDocument.VariableValues.Add(new VariableValue { Name = "City", Value = "Bonn" });
                // The document format stores the rich text together with the CyteniaDocument,
                // whose definitions and values the load reads back into server.CyteniaDocument.
                saved.SaveDocument(file, CyteniaDocumentStorage.DocumentFormat);

                // The steps of CustomRichEditControl.CreateDocumentFromTemplate.
                var server = new CustomRichEditDocumentServer();
                server.LoadDocument(file, CyteniaDocumentStorage.DocumentFormat);
                // The form edits this loaded template's values in place, so the merger built from
                // it later sees the edited value.
                CyteniaDocument template = server.CyteniaDocument;
                using (var form = new EditTemplateVariablesXtraForm(template, file))
                {
                    form.Show();
                    Assert.Equal("Bonn", Editor<MemoExEdit>(form, "City").Text);
                    Editor<MemoExEdit>(form, "City").Text = "Berlin";
                    ((Button)form.AcceptButton).PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                server.Document.Fields.Update();
                var editor = new RichEditDocumentServer();
                // A merger built on the edited template fills the City field of the loaded
                // document into a fresh document, so the text is the edited value and not the
                // saved one.
                Call(Create("MailMerge.DocumentVariableMerger", template), "MailMergeToDocument", server, editor.Document);

                Assert.Equal("Berlin", editor.Document.Text);
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static object Convert(VariableType type, DataRow row, string column)
        {
            // One converter for one variable, mapped from the column of the same name and writing
            // into a new VariableValue.
            var converter = new DataConverter
            {
                VariableDefinition = new VariableDefinition { Name = column, Type = type },
                Mapping = new MailMergeMapping(column, column),
                Target = new VariableValue { Name = column }
            };
            // UpdateTarget reads the mapped cell of the row, stores the converted value on Target,
            // and throws on text that is not a number.
            converter.UpdateTarget(row);
            return converter.Target.Value;
        }

        private static void MergeFromServer(CyteniaDocument document, RichEditDocumentServer source, RichEditDocumentServer target)
        {
            // A new merger is created from the document on every call, so it uses the current
            // values; the merge writes from source into target.
            Call(Create("MailMerge.DocumentVariableMerger", document), "MailMergeFromServer", source, target);
        }

        private static T Editor<T>(Form form, string variableName) where T : Control
        {
            // Find with searchAllChildren true also searches nested containers; Single fails the
            // test if the name is missing or appears more than once.
            return (T)form.Controls.Find(variableName, true).Single();
        }

        private static object Create(string typeName, params object[] args)
        {
            // Activator.CreateInstance picks the constructor whose parameters match the argument
            // types.
            return Activator.CreateInstance(Program.GetType(typeName, true), args);
        }

        private static object Call(object target, string method, params object[] args)
        {
            try
            {
                // The method is looked up by name alone, so an overloaded name would throw
                // AmbiguousMatchException.
                return target.GetType().GetMethod(method).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the invoked method's own exception, so Assert.Throws sees, for example,
                // FormatException rather than TargetInvocationException.
                throw e.InnerException;
            }
        }
    }
}
