/*
 * Runs the document features end to end against real files in a temporary folder: saving and
 * reloading the program's own format, RTF and PDF, the document library's database, and the file
 * watcher. The constructor repoints the shared system options' database and dictionary folders
 * into that folder, and it installs a new file watcher and spell checker in GlobalServices.
 * Dispose puts the earlier ones back. Those options and services are process-wide, so the class
 * belongs to the GlobalOptions collection, and xUnit runs that collection's classes one at a time.
 * WriteLetter and SaveToLibrary build the small documents that the tests save.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;
using FileWatching;
using Persistence;
using Polenter.Cytenia.Core;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.Options.System;
using Polenter.Cytenia.RichEdit.SpellChecking;
using Polenter.Cytenia.Storage;
using Polenter.Cytenia.Tools;
using Polenter.Cytenia.UI.Core;
using Polenter.Cytenia.UI.FileMenu;
using Polenter.Serialization;
using ServiceLocation;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    /// <summary>
    /// The document jobs through the editor, the document server and the document library, with
    /// the folders the program reads from its options pointed at a temporary folder.
    /// </summary>
    [Collection("GlobalOptions")]
    public class DocumentTests : IDisposable
    {
        /// <summary>
        /// The folder name holds a new GUID per instance, and xUnit creates one instance per test.
        /// Each test therefore gets its own folder, and files left by one test cannot affect
        /// another.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "cytenia-documents-" + Guid.NewGuid());
        /// <summary>
        /// This is the SystemOptions object the whole program reads, not a copy. The database and
        /// spell checker see changes made here, so Dispose must undo them.
        /// </summary>
        private readonly SystemOptions _system = GlobalServices.GetOptionsStorage().System;
        private readonly string _databaseDirectory;
        private readonly string _dictionaryDirectory;
        private readonly LicensedFileWatcher _watcher;
        /// <summary>
        /// Field initializers run before the constructor body, so these capture the services
        /// installed before the constructor replaces them.
        /// </summary>
        private readonly LicensedFileWatcher _previousWatcher = GlobalServices.GetFileWatcher();
        private readonly SpellCheckerController _previousSpellChecker = GlobalServices.GetSpellChecker();

        public DocumentTests()
        {
            Directory.CreateDirectory(_folder);
            // Saved before being overwritten so that Dispose can restore the folders the other
            // test classes expect.
            _databaseDirectory = _system.DatabaseDirectory;
            _dictionaryDirectory = _system.DictionaryDirectory;
            _system.DatabaseDirectory = Path.Combine(_folder, "database");
            _system.DictionaryDirectory = Path.Combine(_folder, "dictionaries");
            _watcher = new LicensedFileWatcher(new FileSystemWatcher());
            GlobalServices.SetFileWatcher(_watcher);
            // Reads the dictionary folder after it was repointed, so the spell checker uses the
            // temporary folder. Moving this above the assignments would aim it at the configured
            // folder instead.
            GlobalServices.SetSpellChecker(new SpellCheckerController(new SpellChecker(), _system.DictionaryDirectory));
        }

        public void Dispose()
        {
            // Stopped before the folder it may be watching is deleted below.
            _watcher.StopWatching();
            GlobalServices.SetFileWatcher(_previousWatcher);
            GlobalServices.SetSpellChecker(_previousSpellChecker);
            // Disposed before the folder is deleted, because the database used by the tests' saves
            // lives under the temporary database folder.
            GlobalServices.GetDocumentDatabase().Dispose();
            _system.DatabaseDirectory = _databaseDirectory;
            _system.DictionaryDirectory = _dictionaryDirectory;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void SavedOwnFormatDocumentLoadsBackWithTextVariablesValuesAndMailMergeContext()
        {
            string file = Path.Combine(_folder, "letter.cytenia");
            // The mail-merge context below names this file, so the file exists for the save and
            // the load.
            File.WriteAllText(Path.Combine(_folder, "people.csv"), "Name\r\nAda\r\n");
            using (var editor = new CustomRichEditControl())
            {
                WriteLetter(editor.Document);
                // GetOrCreateDocument returns the program's document model attached to the editor.
                // The own format stores the variables, values and merge context set on it beside
                // the text.
                CyteniaDocument document = editor.GetOrCreateDocument();
                document.VariableDefinitions.Add(new VariableDefinition { Name = "Name", Type = VariableType.String, DisplayFormat = "X" });
                document.VariableValues.Add(new VariableValue { Name = "Name", Value = "Ada" });
                document.MailMergeContext.DataSourceName = Path.Combine(_folder, "people.csv");
                document.MailMergeContext.TableName = "people";
                document.MailMergeContext.Mappings.Add(new MailMergeMapping("Name", "Name"));
                editor.Options.DocumentSaveOptions.CurrentFileName = file;
                editor.Options.DocumentSaveOptions.CurrentFormat = CyteniaDocumentStorage.DocumentFormat;

                // Because the file name and format were set above, the save writes this file in
                // the own format without asking for a name.
                Assert.True(editor.SaveDocument(false));
            }

            using (var editor = new CustomRichEditControl())
            {
                editor.LoadDocument(file);

                CyteniaDocument loaded = editor.GetOrCreateDocument();
                // The DOCVARIABLE field from WriteLetter has an empty result, so the visible text
                // is only "Dear ,". The variable name survives only inside the field, which the
                // next line checks.
                Assert.Equal("Dear ,", editor.Document.Text.Trim());
                Assert.Equal(new[] { "Name" }, DocumentTools.GetDistinctVariableNamesFromRichTextDocument(editor.Document.Fields, editor.Document.GetText));
                Assert.Equal("X", loaded.GetVariableDefinition("Name").DisplayFormat);
                Assert.Equal("Ada", loaded.GetVariableValue("Name").Value);
                Assert.Equal("people", loaded.MailMergeContext.TableName);
                Assert.Equal("Name", loaded.MailMergeContext.Mappings.Single().ColumnName);
            }
        }

        [Fact]
        public void OwnFormatFileNamingAnotherTypeIsRefusedBeforeThatTypeIsCreated()
        {
            string file = Path.Combine(_folder, "other.cytenia");
            using (var stream = File.Create(file))
            {
                // One document whose header holds another type.
                stream.WriteByte(1);
                stream.WriteByte(10);
                new SharpSerializer(true).Serialize(new CountedObject(), stream);
            }
            // Constructing the object for serialization already raised the counter, so it is reset
            // here. Any count above zero afterwards can only come from the load creating an
            // instance.
            CountedObject.Created = 0;

            using (var editor = new CustomRichEditControl())
                Assert.Throws<InvalidOperationException>(() => editor.LoadDocument(file));
            // Zero shows that the load rejected the file from its header alone, without creating
            // an instance of the named type.
            Assert.Equal(0, CountedObject.Created);
        }

        /// <summary>
        /// Public and nested so that the serializer can name and write it. Its static counter
        /// records every construction, including any made during a load.
        /// </summary>
        public class CountedObject
        {
            public static int Created;

            public CountedObject()
            {
                Created++;
            }
        }

        [Fact]
        public void RtfSavedAndLoadedKeepsTheVariableField()
        {
            string file = Path.Combine(_folder, "letter.rtf");
            var server = new CustomRichEditDocumentServer();
            WriteLetter(server.Document);

            // The format is chosen from the ".rtf" extension. The load names Rtf explicitly, so if
            // the save chose a different format, the reload would fail.
            server.SaveDocument(file, DocumentTools.GetDocumentFormatFromFileExtension(file));
            var loaded = new CustomRichEditDocumentServer();
            loaded.LoadDocument(file, DocumentFormat.Rtf);

            // The RTF round trip keeps the field's instruction, so the variable name is still
            // found after reloading.
            Assert.Equal(new[] { "Name" }, DocumentTools.GetDistinctVariableNamesFromRichTextDocument(loaded.Document.Fields, loaded.Document.GetText));
            Assert.Equal("Dear ,", loaded.Document.Text.Trim());
        }

        [Fact]
        public void PdfExportWritesAPdfFile()
        {
            string file = Path.Combine(_folder, "letter.pdf");
            var server = new CustomRichEditDocumentServer();
            WriteLetter(server.Document);

            server.SaveDocument(file, DocumentTools.GetDocumentFormatFromFileExtension(file));

            // A PDF file begins with the bytes "%PDF". Reading four bytes also makes the test fail
            // if the file is shorter than that.
            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(file), 0, 4));
        }

        [Fact]
        public void DocumentSavedToTheLibraryIsListedAfterARestart()
        {
            string file = Path.Combine(_folder, "library.cytenia");
            SaveToLibrary(file);

            // Disposing the shared database and opening a new DocumentDatabase acts as a program
            // restart, so the row must come from what was written to disk.
            GlobalServices.GetDocumentDatabase().Dispose();
            using (var database = new DocumentDatabase())
            {
                // The library lists rows by full path. ShortFilename is the file name without its
                // folder or extension.
                var listed = database.GetAllDocuments().Single(d => d.Filename == file);
                Assert.Equal("library", listed.ShortFilename);
                Assert.NotEqual(default(DateTime), listed.LastWriteTime);
            }
        }

        [Fact]
        public void DeletingFromTheLibraryRemovesTheRowAndTheFileOnlyWhenAsked()
        {
            string kept = Path.Combine(_folder, "kept.cytenia");
            string deleted = Path.Combine(_folder, "deleted.cytenia");
            SaveToLibrary(kept);
            SaveToLibrary(deleted);
            // DeleteSelectedDocument is private and static, so the test reaches it through
            // reflection. Its arguments are the file path and whether the file is deleted as well.
            MethodInfo delete = typeof(OpenDocumentXtraUserControl).GetMethod("DeleteSelectedDocument", BindingFlags.NonPublic | BindingFlags.Static);

            // The library's delete, as the confirmation's modes call it: link only, and link and file.
            delete.Invoke(null, new object[] { kept, false });
            delete.Invoke(null, new object[] { deleted, true });

            // Both rows are gone whichever mode removed them, but only the file from the second
            // call is deleted from disk.
            using (var database = new DocumentDatabase())
                Assert.Empty(database.GetAllDocuments());
            Assert.True(File.Exists(kept));
            Assert.False(File.Exists(deleted));
        }

        [Fact]
        public void FileWatcherReportsTheOpenFileWrittenByAnotherProgram()
        {
            string file = Path.Combine(_folder, "watched.rtf");
            File.WriteAllText(file, "{\\rtf1 old\\par}");
            var changed = new ManualResetEventSlim();
            // The handler runs on the watcher's thread, so it signals an event that the test
            // thread waits on.
            _watcher.Changed += (sender, e) => changed.Set();

            _watcher.StartWatching(file);
            // A short pause between starting the watch and writing, so that the write comes after
            // the watch is in place.
            Thread.Sleep(200);
            File.WriteAllText(file, "{\\rtf1 new\\par}");

            // Waits up to ten seconds for the Changed event; false means the event never came.
            Assert.True(changed.Wait(TimeSpan.FromSeconds(10)));
            // GetCurrentPath returns the path that was passed to StartWatching.
            Assert.Equal(file, _watcher.GetCurrentPath());
        }

        private static void WriteLetter(DevExpress.XtraRichEdit.API.Native.Document document)
        {
            // Builds one paragraph: "Dear ", then a DOCVARIABLE Name field with an empty result,
            // then ",". The tests compare against exactly this text and this field.
            document.AppendRtfText(@"{\rtf1 Dear {\field{\*\fldinst DOCVARIABLE Name}{\fldrslt }},\par}");
        }

        private void SaveToLibrary(string file)
        {
            // Each call uses its own editor, disposed after the save, so the library row and the
            // file are all that remain of it.
            using (var editor = new CustomRichEditControl())
            {
                editor.Document.AppendRtfText(@"{\rtf1 Text\par}");
                editor.Options.DocumentSaveOptions.CurrentFileName = file;
                editor.Options.DocumentSaveOptions.CurrentFormat = CyteniaDocumentStorage.DocumentFormat;
                Assert.True(editor.SaveDocument(false));
            }
        }
    }
}
