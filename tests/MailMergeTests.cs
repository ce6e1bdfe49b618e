/*
 * Exercises mail merge from a delimited file: how the data source splits the file into columns,
 * how variables are matched to column names, and a full merge run on the merge controller's
 * background worker. CreateLetter builds an editor holding a letter with Name and City fields over
 * people.csv in the test's folder. Merge adds the mappings and fills a MailMergeState as
 * StartMailMerge would after its dialogs. It then starts the worker and pumps the message loop
 * until MergeCompleted arrives. Membership in the MainWindow collection keeps these tests from
 * running alongside the other classes in that collection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using MailMerge;
using MailMergeSupport;
using Polenter.Cytenia.Core;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.MailMerge;
using Polenter.Cytenia.Options.MailMerge;
using Polenter.Cytenia.UI.Core;
using ServiceLocation;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    /// <summary>
    /// The mail merge jobs: a delimited file as data source, variables mapped to its columns, and
    /// the merge run by the background worker as the mail-merge runner starts it. The worker reads
    /// the editor through its message loop, which runs alone, as the main window's does.
    /// </summary>
    [Collection("MainWindow")]
    public class MailMergeTests : IDisposable
    {
        /// <summary>
        /// One folder per test instance. It holds people.csv and the merge output, and Dispose
        /// deletes all of it.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "cytenia-mailmerge-" + Guid.NewGuid());

        public MailMergeTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Theory]
        [InlineData("\t", new[] { "Name", "City" }, new[] { "Ada", "Berlin" })]
        [InlineData(";", new[] { "Name", "City" }, new[] { "Ada", "Berlin" })]
        [InlineData(",", new[] { "Name,City" }, new[] { "Ada,Berlin" })]
        public void DelimitedFileLoadsAsOneTableSplitAtTheDetectedSeparator(string separator, string[] columns, string[] row)
        {
            string file = Path.Combine(_folder, "people.csv");
            // Writes a header row, an empty line, then one data row, each joined with the
            // separator under test.
            File.WriteAllText(file, string.Join(separator, "Name", "City") + "\r\n\r\n" + string.Join(separator, "Ada", "Berlin") + "\r\n");
            // FirstRowIsColumnHeader makes the first line the column names. The empty line does
            // not become a record, since Single below expects exactly one row.
            var context = new MailMergeContext { DataSourceName = file, FirstRowIsColumnHeader = true };

            var source = MailMergeWorkflow.CreateDataSource(context);
            // The table is named after the file without its extension, "people", and it is the
            // only table the source reports.
            DataTable table = source.LoadTables(source.GetTableNames()).Tables["people"];

            Assert.Equal(new[] { "people" }, source.GetTableNames());
            // Tab and semicolon split the line into Name and City. With a comma, the whole line
            // stays one column named "Name,City", so the comma is not taken as this file's
            // separator.
            Assert.Equal(columns, table.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
            Assert.Equal(row, table.Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Fact]
        public void SyncMappingsMapsVariablesToColumnsByTheirLetters()
        {
            // Old has no matching variable, and City is already mapped to the column Town.
            var mappings = new MailMergeMappingCollection { new MailMergeMapping("Old", "Name"), new MailMergeMapping("City", "Town") };
            var variables = new VariableDefinitionCollection { new VariableDefinition { Name = "Zip" }, new VariableDefinition { Name = "FirstName" }, new VariableDefinition { Name = "City" } };

            // Columns are compared by their letters alone, ignoring case, digits and punctuation.
            // So first_name becomes firstname and matches FirstName, while both ZIP 1 and zip-2
            // reduce to zip.
            MailMergeWorkflow.SyncMappings(mappings, variables, new[] { "first_name", "ZIP 1", "zip-2", "CITY" });

            // Tracing the call: the mapping for Old is dropped, and City keeps Town even though a
            // CITY column exists. FirstName gets first_name, and Zip, matched by two columns,
            // stays unmapped. The mappings come out as City, FirstName, Zip, not in the variables'
            // order.
            Assert.Equal(new[] { "City->Town", "FirstName->first_name", "Zip->" }, mappings.Select(mapping => mapping.ToString()));
        }

        [Fact]
        public void MergeOfThreeRecordsIntoOneDocumentShowsEachRecordsValues()
        {
            File.WriteAllText(Path.Combine(_folder, "people.csv"), "Name;City\r\nAda;Berlin\r\nBob;Paris\r\nCy;Rome\r\n");
            string target = Path.Combine(_folder, "out", "letters.rtf");

            // Merge itself maps Name to Name; this call adds City to City, a column the file has.
            RunWorkerCompletedEventArgs completed = Merge(new MailMergeMapping("City", "City"), target);

            Assert.Null(completed.Error);
            // The completed result carries the merge options, whose DocumentName is the single
            // target file.
            Assert.Equal(target, ((App.Licensing.MailMergeOptions2)completed.Result).DocumentName);
            var result = new CustomRichEditDocumentServer();
            result.LoadDocument(target, DocumentFormat.Rtf);
            // With all records in one file, each record gets its own section, so three rows give
            // three sections.
            Assert.Equal(3, result.Document.Sections.Count);
            // Every section after the first starts on a new page because StartEachRecordOnNewPage
            // is set.
            Assert.All(result.Document.Sections.Skip(1), section => Assert.Equal(SectionStartType.NextPage, section.StartType));
            // Splitting on line breaks and dropping empty lines leaves one letter line per record,
            // in file order.
            Assert.Equal(new[] { "Dear Ada from Berlin,", "Dear Bob from Paris,", "Dear Cy from Rome," },
                result.Document.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Trim()).Where(line => line.Length > 0));
        }

        [Fact]
        public void MergeWithAMappedColumnMissingFromTheFileGivesAMailMergeException()
        {
            // The file has Town where the mapping expects a City column.
            File.WriteAllText(Path.Combine(_folder, "people.csv"), "Name;Town\r\nAda;Berlin\r\nBob;Paris\r\nCy;Rome\r\n");

            RunWorkerCompletedEventArgs completed = Merge(new MailMergeMapping("City", "City"), Path.Combine(_folder, "out", "letters.rtf"));

            // The worker's exception reaches MergeCompleted as Error instead of being thrown here.
            var error = Assert.IsType<MailMergeException>(completed.Error);
            // One item per record that could not be filled: three rows give three items, each
            // naming the missing column and its variable.
            Assert.Equal(3, error.Items.Count);
            Assert.All(error.Items, item => Assert.Equal("City", item.ColumnName));
            Assert.All(error.Items, item => Assert.Equal("City", item.VariableName));
            // Items keep the order of the rows, so the second item holds Bob's row.
            Assert.Equal(new object[] { "Bob", "Paris" }, error.Items[1].DataRow.ItemArray);
        }

        [Fact]
        public void StartWithAVariableStillUnmappedAfterTheDialogsStopsBeforeTheMerge()
        {
            // The file has no City column, and CreateLetter adds no mappings, so City has nothing
            // to map to.
            File.WriteAllText(Path.Combine(_folder, "people.csv"), "Name;Town\r\nAda;Berlin\r\n");
            using (var editor = CreateLetter())
            using (var answer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                // The start options and the mappings are answered with OK as they are, so City
                // keeps no column.
                answer.Tick += (sender, e) =>
                {
                    // Ticks arrive through the message loop that the modal dialogs run, so this
                    // finds whichever dialog is open and closes it with OK. When no dialog is
                    // open, the tick does nothing.
                    Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                    if (open != null)
                        open.DialogResult = DialogResult.OK;
                };
                answer.Start();

                // StartMailMerge refuses when a variable is still unmapped after the dialogs.
                Assert.Throws<InvalidOperationException>(() => GlobalServices.GetMailMergeController().StartMailMerge(editor));
                // HasWorker being false shows that the refusal came before any worker was created.
                Assert.False(GlobalServices.GetMailMergeController().HasWorker);
            }
        }

        /// <summary>
        /// A letter with the variables Name and City over people.csv.
        /// </summary>
        private CustomRichEditControl CreateLetter()
        {
            var editor = new CustomRichEditControl();
            // CreateControl creates the window handle, which Control.Invoke needs when the worker
            // reads the editor from its own thread.
            editor.CreateControl();
            // Two DOCVARIABLE fields with empty results, which the merge fills from each record.
            editor.Document.AppendRtfText(@"{\rtf1 Dear {\field{\*\fldinst DOCVARIABLE Name}{\fldrslt }} from {\field{\*\fldinst DOCVARIABLE City}{\fldrslt }},\par}");
            CyteniaDocument document = editor.GetOrCreateDocument();
            document.VariableDefinitions.Add(new VariableDefinition { Name = "Name", Type = VariableType.String });
            document.VariableDefinitions.Add(new VariableDefinition { Name = "City", Type = VariableType.String });
            document.MailMergeContext.DataSourceName = Path.Combine(_folder, "people.csv");
            document.MailMergeContext.TableName = "people";
            // Makes the data source read the first line of people.csv as column names.
            document.MailMergeContext.FirstRowIsColumnHeader = true;
            return editor;
        }

        /// <summary>
        /// The letter merged into one document as MailMergeController.StartMailMerge sets it up once
        /// its dialogs are answered.
        /// </summary>
        private RunWorkerCompletedEventArgs Merge(MailMergeMapping cityMapping, string target)
        {
            using (var editor = CreateLetter())
            {
                CyteniaDocument document = editor.GetOrCreateDocument();
                // Name always maps to Name; the caller decides how City maps.
                document.MailMergeContext.Mappings.Add(new MailMergeMapping("Name", "Name"));
                document.MailMergeContext.Mappings.Add(cityMapping);

                var state = new MailMergeState();
                state.Editor = editor;
                state.Source = MailMergeWorkflow.CreateDataSource(document.MailMergeContext);
                // These are the options StartMailMerge would take from its dialog: every record in
                // one RTF file at target, each record on a new page.
                state.Options = new MailMergeOptions { Mode = MailMergeMode.AllRecordsInSingleFile, TargetFilename = target, TargetDocumentFormat = DocumentFormat.Rtf, StartEachRecordOnNewPage = true };

                RunWorkerCompletedEventArgs completed = null;
                RunWorkerCompletedEventHandler onCompleted = (sender, e) => completed = e;
                // Subscribed before the worker starts, so the completion cannot be missed.
                GlobalServices.GetMailMergeController().MergeCompleted += onCompleted;
                // The worker reports back through the context current when it starts. Mono's
                // WinForms context belongs to the first window thread of the run, which another
                // test may have ended, so here the reports go to the thread pool.
                SynchronizationContext previousContext = SynchronizationContext.Current;
                SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
                try
                {
                    // Returns once the worker has started; the result arrives only through
                    // MergeCompleted.
                    GlobalServices.GetMailMergeController().BeginMergeAsync(state);
                    // The worker reads the editor through Invoke, so this thread keeps pumping.
                    DateTime deadline = DateTime.Now.AddSeconds(60);
                    while (completed == null && DateTime.Now < deadline)
                        Application.DoEvents();
                }
                finally
                {
                    // Restoring the context and unsubscribing happen in finally. A failure then
                    // leaves no foreign context on this thread, and no handler that a later merge
                    // could trigger.
                    SynchronizationContext.SetSynchronizationContext(previousContext);
                    GlobalServices.GetMailMergeController().MergeCompleted -= onCompleted;
                }
                Assert.NotNull(completed);
                return completed;
            }
        }
    }
}
