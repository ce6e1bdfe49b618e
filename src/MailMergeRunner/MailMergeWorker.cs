/*
 * Runs a mail merge on a background thread. The editor's document is copied into a template
 * server. The data table named by the document's merge context is loaded and, without an activated
 * license, cut down to three random rows. Each row is written into the template's variables
 * through converters, and the template is then merged into a result document. In single-file mode
 * each result is appended to one combined document; otherwise each record gets its own numbered
 * file plus a field file of its column values. Errors are collected per row and thrown together
 * after every row has been tried.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit;
using System.Data;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using Polenter.Cytenia.Core;
using Polenter.Cytenia.MailMerge;
using Polenter.Cytenia.MailMerge.Converting;
using Polenter.Cytenia.Options.MailMerge;
using Polenter.Cytenia.Options;
using Polenter.Cytenia.UI.Core;
using Polenter.Cytenia.Data;
using DevExpress.XtraRichEdit.Export;
using Polenter.Cytenia.Tools;
using Polenter.Cytenia.Storage;
using App.Cryptography;
using App.Licensing;
using HelperUtilities;
using Licensing3;
using MailMerge;
using Data;

namespace MailMergeRunner
{
    /// <summary>
    /// Expects a MailMergeState as the work argument and sets a MailMergeOptions2 as the work
    /// result.
    /// </summary>
    internal class MailMergeWorker : BackgroundWorker
    {
        /// <summary>
        /// Number of rows that ApplyTrialLimit keeps when the license is not activated.
        /// </summary>
        private const int TrialRowLimit = 3;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            MailMergeState arguments = (MailMergeState)e.Argument;
            MailMergeOptions2 result = new MailMergeOptions2();
            e.Result = result;
            result.MergeMode = arguments.Options.Mode;

            string targetFolder = Path.GetDirectoryName(arguments.Options.TargetFilename);
            // In single-file mode the document name is the target file itself; otherwise it is the
            // folder that receives the per-record files.
            result.DocumentName = result.MergeMode == MailMergeMode.AllRecordsInSingleFile ? arguments.Options.TargetFilename : targetFolder;
            ClientSystemTools.CreateDirectoryIfNeccessary(targetFolder);

            string tableName = arguments.Editor.GetOrCreateDocument().MailMergeContext.TableName;
            DataSet sourceDataSet = arguments.Source.LoadTables(new string[] { tableName });
            // ApplyTrialLimit may delete rows from the loaded table, so totalCount and the loop
            // below see only the kept rows.
            DataTable sourceDataTable = ApplyTrialLimit(sourceDataSet.Tables[0]);
            int totalCount = sourceDataTable.Rows.Count;
            int count = 1;

            string filenameTemplate = Path.GetFileNameWithoutExtension(arguments.Options.TargetFilename);
            filenameTemplate = Path.Combine(targetFolder, filenameTemplate);
            String targetFormat = DocumentTools.GetExtensionFromDocumentFormat(arguments.Options.TargetDocumentFormat);

            CustomRichEditDocumentServer templateServer = new CustomRichEditDocumentServer();
            // The editor control is exported through Invoke so that SetDocumentContent runs on the
            // control's own thread while this method stays on the worker thread.
            arguments.Editor.Invoke((Action<CustomRichEditControl, CustomRichEditDocumentServer>)(SetDocumentContent), arguments.Editor, templateServer);

            CustomRichEditDocumentServer resultServer = new CustomRichEditDocumentServer();
            CustomRichEditDocumentServer combinedServer = null;

            if(arguments.Options.Mode == MailMergeMode.AllRecordsInSingleFile)
            {
                combinedServer = new CustomRichEditDocumentServer();
            }

            if (combinedServer != null)
            {
                AppHelpers.CreateEmptyFile(arguments.Options.TargetFilename);
            }
            else
            {
                AppHelpers.EnsureDirectory(targetFolder);
            }

            // Converters are built once against the template, and the same template variable
            // values are rewritten for every row.
            var dataConverters = CreateConvertersFromDocument(templateServer.CyteniaDocument);
            MailMergeException mailMergeException = new MailMergeException(sourceDataTable);

            foreach (DataRow row in sourceDataTable.Rows)
            {
                // Reset for each row so that an error is tagged only with a converter that ran for
                // this row.
                DataConverter activeConverter = null;

                try
                {
                    string targetFilename;
                    if (combinedServer != null)
                    {
                        targetFilename = arguments.Options.TargetFilename;
                    }
                    else
                    {
                        // Formats the resource string with three arguments: the path template, the
                        // record number and the extension.
                        targetFilename = string.Format(ResourceDecryptor.hzf(344), filenameTemplate, count, targetFormat);
                    }

                    // Progress is reported before the cancellation check, so the last report may
                    // name a file that is never written.
                    ReportProgress(0, new CreatingMailProgress(count, totalCount, targetFilename));

                    // On cancel the method returns at once, so errors already collected for
                    // earlier rows are not thrown.
                    if (CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    foreach (DataConverter dataConverter in dataConverters)
                    {
                        activeConverter = dataConverter;

                        dataConverter.UpdateTarget(row);
                    }

                    // resultServer is reused for every record and receives the merged output of
                    // the template.
                    FillDocumentServer(templateServer, resultServer);

                    if (combinedServer != null)
                    {
                        // count > 1 keeps the first record from being preceded by an empty
                        // section.
                        AppendNewPage(resultServer, combinedServer, arguments.Options.StartEachRecordOnNewPage && count > 1);
                        // The whole combined document is saved again after each record.
                        combinedServer.SaveDocument(arguments.Options.TargetFilename, arguments.Options.TargetDocumentFormat);
                    }
                    else
                    {
                        resultServer.SaveDocument(targetFilename, arguments.Options.TargetDocumentFormat);
                        WriteFieldFile(targetFilename, row);
                    }

                    // count advances only after a record is saved, so a failed record does not use
                    // up a number and the next record gets it.
                    count++;
                }
                catch (Exception ex)
                {
                    var item = new MailMergeExceptionItem(ex.Message, ex);

                    // After the converter loop has finished, activeConverter still holds the last
                    // converter, so errors from merging or saving carry that converter's mapping
                    // too.
                    if ((activeConverter != null) && (activeConverter.Mapping != null))
                    {
                        item.ColumnName = activeConverter.Mapping.ColumnName;
                        item.VariableName = activeConverter.Mapping.VariableName;
                    }

                    mailMergeException.AddItem(item, row);
                }
            }

            if (mailMergeException.Items.Count > 0)
            {
                throw mailMergeException;
            }
        }

        /// <summary>
        /// Writes a companion file named after the target plus a resource suffix: for each column,
        /// an IMPORT line with the column name in brackets, then a line with the row's value.
        /// </summary>
        private void WriteFieldFile(string filename, DataRow row)
        {
            filename = filename + ResourceDecryptor.hzf(348);
            StringBuilder sb = new StringBuilder();
            int i = 0;

            foreach (DataColumn column in row.Table.Columns)
            {
                string columnName = ToFieldName(column.ColumnName);

                sb.AppendLine("IMPORT [" + columnName + "]");

                // i advances only while it is within the item array, so it stays aligned with the
                // column being written.
                if (row.ItemArray.Length > i)
                {
                    object value = row.ItemArray[i];

                    // A DBNull value is not null; its ToString is empty, so an empty value line is
                    // written.
                    if (value != null)
                    {
                        string valueString = ToFieldString(value.ToString());

                        sb.AppendLine(valueString);
                    }

                    i++;
                }
                else
                {
                    sb.AppendLine();
                }
            }

            File.WriteAllText(filename, sb.ToString());
        }

        private string ToFieldString(string value)
        {
            // Quotes are doubled first; line breaks are then replaced, so each value stays on a
            // single line of the field file and the quotes just inserted stay single.
            value = value.Replace("\"", "\"\"");
            // For example, the value He said "hi" becomes He said ""hi"".
            value = value.Replace(Environment.NewLine, "\" # \"");

            return value;
        }

        private string ToFieldName(string value)
        {
            value = value.Replace(ResourceDecryptor.hzf(368), ResourceDecryptor.hzf(372));
            value = value.Replace(ResourceDecryptor.hzf(376), ResourceDecryptor.hzf(380));

            return value;
        }

        /// <summary>
        /// Returns the table unchanged when the license is activated or the table has three rows or
        /// fewer; otherwise it deletes all rows except three distinct indices chosen at random.
        /// </summary>
        private DataTable ApplyTrialLimit(DataTable table)
        {
            if (LicenseBase.GetInstance().IsActivated())
            {
                return table;
            }

            if (table.Rows.Count <= TrialRowLimit)
            {
                return table;
            }

            List<int> keptRows = new List<int>();
            Random random = new Random();

            // The loop ends because the table has more than TrialRowLimit rows, so enough distinct
            // indices always exist.
            while (keptRows.Count != TrialRowLimit)
            {
                int index = random.Next(table.Rows.Count);
                if (!keptRows.Contains(index))
                {
                    keptRows.Add(index);
                }
            }

            table.BeginLoadData();
            // Rows are removed from the end toward the start, so removing a row does not shift the
            // indices still to be checked.
            for (int i = table.Rows.Count - 1; i >= 0; i--)
            {
                if (!keptRows.Contains(i))
                {
                    table.Rows.RemoveAt(i);
                }
            }
            table.EndLoadData();

            return table;
        }

        private static void FillDocumentServer(CustomRichEditDocumentServer templateServer, CustomRichEditDocumentServer resultServer)
        {
            // Fields are updated after the converters have written the current row, and the merger
            // then writes the template into resultServer.
            templateServer.Document.Fields.Update();
            DocumentVariableMerger runner = new DocumentVariableMerger(templateServer.CyteniaDocument);
            runner.MailMergeFromServer(templateServer, resultServer);
        }

        private void AppendNewPage(CustomRichEditDocumentServer source, CustomRichEditDocumentServer target, bool startNewPage)
        {
            // Callers pass true only when the record is not the first and the options ask for a
            // new page per record.
            if (startNewPage)
            {
                // The section appended for this record starts on a new page.
                target.Document.AppendSection();
            }

            // Appends the record's document to the end of the combined document.
            DocumentMerger merger = new DocumentMerger();
            merger.Append(source.Document, target.Document);
        }

        private void SetDocumentContent(CustomRichEditControl control, CustomRichEditDocumentServer server)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The same format is used for saving and loading, so the stream written by the
                // control can be read by the server.
                DocumentFormat format = CyteniaDocumentStorage.DocumentFormat;
                control.GetExporterOptions().Document = control.GetOrCreateDocument();
                control.SaveDocument(stream, format);
                // The stream is rewound because saving leaves its position at the end.
                stream.Seek(0L, SeekOrigin.Begin);
                server.LoadDocument(stream, format);
            }
        }

        /// <summary>
        /// Builds one converter per variable definition. Each converter is paired with the mapping
        /// of the same variable name and targets the document's own VariableValue, which is created
        /// and added to the document when it is missing.
        /// </summary>
        private DataConverter[] CreateConvertersFromDocument(CyteniaDocument document)
        {
            List<DataConverter> converters = new List<DataConverter>();

            foreach (VariableDefinition variableDefinition in document.VariableDefinitions)
            {
                DataConverter converter = new DataConverter();
                converter.VariableDefinition = variableDefinition;
                // First throws InvalidOperationException if no mapping has this variable's name.
                converter.Mapping = document.MailMergeContext.Mappings.First(mapping => mapping.VariableName == variableDefinition.Name);
                converter.Target = document.GetVariableValue(variableDefinition.Name);

                if (converter.Target == null)
                {
                    converter.Target = new VariableValue();
                    converter.Target.Name = variableDefinition.Name;
                    document.VariableValues.Add(converter.Target);
                }

                converters.Add(converter);
            }

            return converters.ToArray();
        }
    }
}
