/*
 * Checks that OptionsStorage writes each options group to a file in a given folder, and that a new
 * storage over the same folder reads the same values back. It also checks that a mail-merge
 * options file that is missing, empty, not XML, of an unknown or different type, or cut short
 * yields the defaults. Groups supplies, for each group, an action that changes and saves some
 * values and a function that joins the persisted values into one text. That lets one theory cover
 * every group. Each instance uses its own temporary folder, which Dispose removes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevExpress.Office;
using DevExpress.Utils;
using DevExpress.XtraRichEdit;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.Options.MailMerge;
using Polenter.Cytenia.Options.UI;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    public class OptionsStorageTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "cytenia-options-" + Guid.NewGuid());

        public void Dispose()
        {
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Per group: a change that is saved (given the test folder), and the group's persisted
        /// values as one text.
        /// </summary>
        public static IEnumerable<object[]> Groups()
        {
            // Each change ends with the group's own Save, which writes the file the new storage
            // reads.
            yield return group("document",
                (s, folder) =>
                {
                    s.Document.Unit = DocumentUnit.Millimeter;
                    s.Document.Culture = "fr-FR";
                    // Two dictionaries, so the persisted text checks that the list keeps both
                    // entries and their order.
                    s.Document.DefaultDictionaries = new[] { "de_DE", "en_US" };
                    s.Document.Save();
                },
                s => string.Join("|", s.Document.Unit, s.Document.Culture, string.Join(",", s.Document.DefaultDictionaries)));
            yield return group("mailmerge",
                (s, folder) =>
                {
                    s.MailMerge.TargetFilename = "letters.docx";
                    s.MailMerge.TargetDocumentFormat = DocumentFormat.OpenXml;
                    s.MailMerge.Mode = MailMergeMode.AllRecordsInSingleFile;
                    s.MailMerge.StartEachRecordOnNewPage = true;
                    s.MailMerge.Save();
                },
                s => string.Join("|", s.MailMerge.TargetFilename, s.MailMerge.TargetDocumentFormat.Value, s.MailMerge.Mode,
                    s.MailMerge.StartEachRecordOnNewPage));
            yield return group("spellchecker",
                (s, folder) =>
                {
                    s.SpellChecker.IgnoreEmails = DefaultBoolean.False;
                    s.SpellChecker.IgnoreUrls = DefaultBoolean.True;
                    s.SpellChecker.IgnoreWordsWithNumbers = DefaultBoolean.Default;
                    s.SpellChecker.Save();
                },
                s => string.Join("|", s.SpellChecker.IgnoreEmails, s.SpellChecker.IgnoreMarkupTags, s.SpellChecker.IgnoreUrls,
                    s.SpellChecker.IgnoreWordsWithNumbers));
            yield return group("system",
                (s, folder) =>
                {
                    // The paths point inside the test folder passed in by the theory, so the saved
                    // paths stay within it.
                    s.System.DocumentDirectory = Path.Combine(folder, "documents");
                    s.System.DatabaseDirectory = Path.Combine(folder, "databases");
                    s.System.DictionaryDirectory = Path.Combine(folder, "dictionaries");
                    s.System.SuppressAutoUpdate = true;
                    s.System.UpdateProductVersion = "2.1";
                    s.System.LastTimeAutoUpdateCheck = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
                    s.System.Save();
                },
                s => string.Join("|", s.System.DocumentDirectory, s.System.DatabaseDirectory, s.System.DictionaryDirectory,
                    s.System.SuppressAutoUpdate, s.System.UpdateProductVersion,
                    s.System.LastTimeAutoUpdateCheck.ToString("o")));
            yield return group("ui",
                (s, folder) =>
                {
                    s.UI.SkinName = "Dark";
                    s.UI.Culture = "de";
                    // FormPlacement is compared part by part: location, size and the maximized
                    // flag.
                    s.UI.MainForm = new FormPlacement { Location = new Point(10, 20), Size = new Size(800, 500), IsMaximized = true };
                    s.UI.Save();
                },
                s => string.Join("|", s.UI.SkinName, s.UI.Culture, s.UI.MainForm.Location, s.UI.MainForm.Size, s.UI.MainForm.IsMaximized));
        }

        /// <summary>
        /// The three values become the theory's arguments name, change and persisted, in that
        /// order.
        /// </summary>
        private static object[] group(string name, Action<OptionsStorage, string> change, Func<OptionsStorage, string> persisted)
        {
            return new object[] { name, change, persisted };
        }

        [Theory]
        [MemberData(nameof(Groups))]
        public void SavedGroupComesBackThroughNewStorage(string name, Action<OptionsStorage, string> change, Func<OptionsStorage, string> persisted)
        {
            var storage = new OptionsStorage(_folder);
            change(storage, _folder);

            // The group's name prefixes both texts so that a failure shows which group lost a
            // value.
            string expected = name + ": " + persisted(storage);
            // A second OptionsStorage over the same folder can only read what the change saved to
            // disk.
            string loaded = name + ": " + persisted(new OptionsStorage(_folder));

            Assert.Equal(expected, loaded);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("not xml at all")]
        [InlineData("<Complex type=\"Polenter.Cytenia.Options.MailMerge.Missing, Cytenia\" />")]
        [InlineData("<Complex type=\"Polenter.Cytenia.Options.UI.UIOptions, Cytenia\"><Simple name=\"SkinName\" value=\"Dark\" /></Complex>")]
        public void MissingOrCorruptFileGivesDefaults(string content)
        {
            Directory.CreateDirectory(_folder);
            // Null stands for no file at all; every other case writes its content as the
            // mail-merge options file.
            if (content != null)
                File.WriteAllText(Path.Combine(_folder, "options.mailmerge.xml"), content);

            MailMergeOptions options = new OptionsStorage(_folder).MailMerge;

            // These are the defaults: no target file, each record in a new file, and no page break
            // per record.
            Assert.Null(options.TargetFilename);
            Assert.Equal(MailMergeMode.EachRecordInNewFile, options.Mode);
            Assert.False(options.StartEachRecordOnNewPage);
        }

        [Fact]
        public void TruncatedFileGivesDefaults()
        {
            var storage = new OptionsStorage(_folder);
            storage.MailMerge.TargetFilename = "letters.docx";
            storage.MailMerge.Save();
            string filename = Path.Combine(_folder, "options.mailmerge.xml");
            string text = File.ReadAllText(filename);
            // Keeping half the saved text leaves incomplete XML, which must fall back to the
            // defaults just as the corrupt cases do.
            File.WriteAllText(filename, text.Substring(0, text.Length / 2));

            Assert.Null(new OptionsStorage(_folder).MailMerge.TargetFilename);
        }
    }
}
