/*
 * Helpers for DOCVARIABLE fields and document formats. Field scanning reads each field's code text
 * through a callback, so the same code serves the main document, headers and footers. The names it
 * finds feed UpdateVariableDefinitions, which makes a definition collection match those names and
 * their order. Other helpers supply format strings per variable type, put the Cytenia importer and
 * exporter ahead of those already registered with a manager, map between formats and file
 * extensions, and find a format's position in an importer or exporter sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.Office.Internal;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Internal;
using Polenter.Cytenia.Data;
using Polenter.Cytenia.Storage;

namespace Polenter.Cytenia.Tools
{
    public static class DocumentTools
    {
        public static string[] GetDistinctVariableNamesFromRichTextDocument(FieldCollection fields, Func<DocumentRange, string> getFieldTextCallback)
        {
            var variableNames = new List<string>();
            // The pattern needs the uppercase word DOCVARIABLE, then whitespace, then a run of
            // word characters; for example, the code DOCVARIABLE Customer \* MERGEFORMAT yields
            // Customer, and Customer-Name would yield only Customer.
            var expression = new Regex(@"(?<variable>DOCVARIABLE)\s+(?<name>\w+)");
            foreach (var field in fields)
            {
                string codeText = getFieldTextCallback(field.CodeRange);
                // Match looks for the first occurrence anywhere in the code text, so spaces or
                // other text before DOCVARIABLE do not stop a match.
                Match match = expression.Match(codeText);
                if (match.Success)
                {
                    string variableName = match.Groups["name"].Value;
                    //Add only distinct names
                    if (variableNames.Find(s => StringComparer.CurrentCultureIgnoreCase.Compare(s, variableName) == 0) == null)
                    {
                        // Duplicates are detected case-insensitively under the current culture,
                        // and the first spelling seen is kept; Find on a string list returns null
                        // when nothing matches.
                        variableNames.Add(variableName);
                    }
                }
            }
            // Names come back in the order in which their fields were enumerated.
            return variableNames.ToArray();
        }

        public static Field[] GetVariableFields(FieldCollection fields, Func<DocumentRange, string> getFieldTextCallback)
        {
            var variableFields = new List<Field>();
            foreach (var field in fields)
            {
                string codeText = getFieldTextCallback(field.CodeRange);
                // Unlike the name scan, this keeps any field whose code contains DOCVARIABLE in
                // any letter case and anywhere in the text, without checking for a name after it.
                if (codeText.IndexOf("DOCVARIABLE", StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    variableFields.Add(field);

                }
            }
            return variableFields.ToArray();

        }

        /// <summary>
        /// Update variable definitions with new names found in rich text document and remove unused ones.
        /// </summary>
        public static void UpdateVariableDefinitions(ICollection<VariableDefinition> variableDefinitions, string[] variableNames)
        {
            //Variable names that need to be removed
            var variableDefinitionsForRemove = new List<VariableDefinition>();
            // Removals and additions are gathered first and applied afterwards, because changing
            // variableDefinitions while enumerating it would break the enumeration.
            foreach (var variableDefinition in variableDefinitions)
            {
                // A definition is kept when any found name equals its name case-insensitively;
                // every other definition is queued for removal.
                if (Array.Exists(variableNames, variable => StringComparer.CurrentCultureIgnoreCase.Compare(variable, variableDefinition.Name) == 0) == false)
                {
                    variableDefinitionsForRemove.Add(variableDefinition);
                }
            }

            //Variable names that need to be added
            var variableNamesForAdd = new List<string>();
            foreach (var name in variableNames)
            {
                if (variableDefinitions.FirstOrDefault(variable => StringComparer.CurrentCultureIgnoreCase.Compare(name, variable.Name) == 0) == null)
                {
                    variableNamesForAdd.Add(name);
                }
            }

            foreach (var variable in variableDefinitionsForRemove)
            {
                variableDefinitions.Remove(variable);
            }

            // New definitions get only their name; all other settings keep the defaults of
            // VariableDefinition.
            foreach (var name in variableNamesForAdd)
            {
                var variable = new VariableDefinition();
                variable.Name = name;
                variableDefinitions.Add(variable);
            }

            //Sort
            var variableList = new List<VariableDefinition>(variableDefinitions);
            // Sorting by position in variableNames, then clearing and refilling, leaves the
            // collection in the order the names were found. For example, names [B, A] with
            // definitions [A, C] remove C, add B and end as [B, A].
            variableList.Sort(new VariableDefinitionComparer(variableNames));
            variableDefinitions.Clear();
            foreach (var variable in variableList)
            {
                variableDefinitions.Add(variable);
            }
        }

        public static string[] GetDisplayFormats(VariableType variableType)
        {
            //http://msdn.microsoft.com/en-us/library/dwhawy9k.aspx
            //http://msdn.microsoft.com/en-us/library/73c3s44t.aspx

            var displayFormats = new List<string>();
            // Types other than Date, Time and Number match no case and get an empty array.
            switch (variableType)
            {
                case VariableType.Date:
                    updateDateDisplayFormats(displayFormats);
                    break;
                case VariableType.Time:
                    updateTimeDisplayFormats(displayFormats);
                    break;
                case VariableType.Number:
                    updateNumberDisplayFormats(displayFormats);
                    break;
            }
            return displayFormats.ToArray();
        }

        /// <summary>
        /// Entries are .NET numeric format strings: the single letters are standard formats, and
        /// the #,### patterns are custom ones with a group separator and zero, one or two fixed
        /// decimals.
        /// </summary>
        private static void updateNumberDisplayFormats(List<string> displayFormats)
        {
            displayFormats.Add("n"); //123,456,789.00 
            displayFormats.Add("c"); //213 456 789,00 
            displayFormats.Add("p"); //123 456 ??? 
            displayFormats.Add("x"); //75BCD15 DOEST WORK 
            displayFormats.Add("N2"); //213 456 789,00 
            displayFormats.Add("D12"); //000000123456789 

            //http://support.microsoft.com/kb/263324
            displayFormats.Add("#,###");
            displayFormats.Add("#,###.0");
            displayFormats.Add("#,###.00");
        }

        /// <summary>
        /// The single letters are standard date patterns whose output follows the current culture;
        /// the longer strings are custom patterns built from day, month and year specifiers.
        /// </summary>
        private static void updateDateDisplayFormats(List<string> displayFormats)
        {
            displayFormats.Add("d"); //2009-04-23
            displayFormats.Add("D"); //Thursday, 23 April 2009
            displayFormats.Add("M"); //23 April
            displayFormats.Add("Y"); //April, 2009

            displayFormats.Add("dddd dd MMMM yyyy"); //Thursday, 23 April 2009
            displayFormats.Add("ddd dd MMM yyyy"); //Thu 23 Apr 2009
            displayFormats.Add("dddd dd/MM/yy"); //Thursday 23/04/09
            displayFormats.Add("M/d/y"); //4/23/2009
            displayFormats.Add("yyyy/MM/dd"); //2009/04/23
        }

        /// <summary>
        /// t and T are the culture's short and long time patterns. In the custom ones, HH and H
        /// give a 24-hour clock, hh and h a 12-hour clock with tt adding the AM/PM designator, and
        /// doubled letters pad to two digits.
        /// </summary>
        private static void updateTimeDisplayFormats(List<string> displayFormats)
        {
            displayFormats.Add("t"); //12:01
            displayFormats.Add("T"); //12:01:00

            displayFormats.Add("HH:mm:ss");
            displayFormats.Add("hh:mm:ss tt");
            displayFormats.Add("H:m:s");
            displayFormats.Add("h:m:s tt");
        }

        //It's recommended to call this method after each form for richedit is created.
        public static void RegisterExporters(IDocumentExportManagerService manager)
        {
            // The list is read before unregistering so the existing exporters can be put back
            // after the Cytenia one, which then stands first.
            var exporters = manager.GetExporters();
            manager.UnregisterAllExporters();
            manager.RegisterExporter(new CyteniaDocumentExporter());
            foreach (var exporter in exporters)
            {
                // Exporters are registered again in the order GetExporters returned them, so their
                // order relative to each other is unchanged.
                manager.RegisterExporter(exporter);
            }
        }

        //It's recommended to call this method for each form for richedit is created.
        public static void RegisterImporters(IDocumentImportManagerService manager)
        {
            // Same order as for exporters: the Cytenia importer goes first, then the ones already
            // registered.
            var importers = manager.GetImporters();
            manager.UnregisterAllImporters();
            manager.RegisterImporter(new CyteniaDocumentImporter());
            foreach (var importer in importers)
            {
                // As with the exporters, the earlier importers keep their relative order behind
                // the Cytenia importer.
                manager.RegisterImporter(importer);
            }
        }

        /// <summary>
        /// Get file extension. E.g. ".docx".
        /// </summary>
        public static string GetExtensionFromDocumentFormat(DocumentFormat format)
        {
            // Cytenia is tested first, so it wins if it shares a format value with a built-in one.
            if (format == CyteniaDocumentStorage.DocumentFormat)
            {
                return ".cytenia";
            }
            if (format == DocumentFormat.Doc)
            {
                return ".doc";
            }
            if (format == DocumentFormat.ePub)
            {
                return ".epub";
            }
            if (format == DocumentFormat.Html)
            {
                // Html maps to .htm, while the reverse mapping accepts both .htm and .html.
                return ".htm";
            }
            if (format == DocumentFormat.Mht)
            {
                return ".mht";
            }
            if (format == DocumentFormat.OpenDocument)
            {
                return ".odt";
            }
            if (format == DocumentFormat.OpenXml)
            {
                return ".docx";
            }
            if (format == DocumentFormat.PlainText)
            {
                return ".txt";
            }
            if (format == DocumentFormat.Rtf)
            {
                return ".rtf";
            }
            if (format == DocumentFormat.WordML)
            {
                return ".xml";
            }
            // PDF is compared against the format value exposed by PdfDocumentExporter.
            if (format == PdfDocumentExporter.DocumentFormat)
            {
                return ".pdf";
            }
            // Unknown formats fall back to the Cytenia extension.
            return ".cytenia";
        }

        /// <summary>
        /// Get document format form file extension.
        /// </summary>
        public static DocumentFormat GetDocumentFormatFromFileExtension(string extension)
        {
            // Null, empty or a lone dot means no extension and gives the Cytenia format.
            if (String.IsNullOrEmpty(extension) || extension == ".")
            {
                return CyteniaDocumentStorage.DocumentFormat;
            }
            // EndsWith lets a full file name or path be passed, compared case-insensitively, so
            // "Report.DOCX" gives OpenXml. Because the test is on the ending, ".doc" does not
            // catch ".docx" and ".htm" does not catch ".html", so those have their own checks.
            if (extension.EndsWith(".doc", StringComparison.CurrentCultureIgnoreCase))
            {
                return DocumentFormat.Doc;
            }
            if (extension.EndsWith(".epub", StringComparison.CurrentCultureIgnoreCase))
            {
                return DocumentFormat.ePub;
            }
            if (extension.EndsWith(".htm", StringComparison.CurrentCultureIgnoreCase))
            {
                return DocumentFormat.Html;
            }
            if (extension.EndsWith(".html", StringComparison.CurrentCultureIgnoreCase))
            {
                return DocumentFormat.Html;
            }
            if (extension.EndsWith(".mht", StringComparison.CurrentCultureIgnoreCase))
            {
                return DocumentFormat.Mht;
            }
            if (extension.EndsWith(".odt", StringComparison.CurrentCultureIgnoreCase))
            {
                return DocumentFormat.OpenDocument;
            }
            if (extension.EndsWith(".docx", StringComparison.CurrentCultureIgnoreCase))
            {
                return DocumentFormat.OpenXml;
            }
            if (extension.EndsWith(".txt", StringComparison.CurrentCultureIgnoreCase))
            {
                return DocumentFormat.PlainText;
            }
            if (extension.EndsWith(".rtf", StringComparison.CurrentCultureIgnoreCase))
            {
                return DocumentFormat.Rtf;
            }
            if (extension.EndsWith(".xml", StringComparison.CurrentCultureIgnoreCase))
            {
                return DocumentFormat.WordML;
            }
            if (extension.EndsWith(".pdf", StringComparison.CurrentCultureIgnoreCase))
            {
                return PdfDocumentExporter.DocumentFormat;
            }
            // Unknown extensions load as Cytenia, matching the fallback of the reverse mapping.
            return CyteniaDocumentStorage.DocumentFormat;
        }

        /// <summary>
        /// Returns the zero-based position of the first exporter whose Format equals
        /// documentFormat, in enumeration order, or -1 when none matches; for example, formats
        /// [Cytenia, Rtf, Doc] with Rtf give 1.
        /// </summary>
        public static int GetExporterIndexByDocumentFormat(IEnumerable<IExporter<DocumentFormat, bool>> exporters, DocumentFormat documentFormat)
        {
            int index = 0;
            foreach (var exporter in exporters)
            {
                if (exporter.Format == documentFormat)
                {
                    return index;
                }
                index++;
            }
            return -1;
        }

        /// <summary>
        /// Runs the same scan over importers, returning the zero-based position of the first match,
        /// or -1.
        /// </summary>
        public static int GetImporterIndexByDocumentFormat(IEnumerable<IImporter<DocumentFormat, bool>> importers, DocumentFormat documentFormat)
        {
            int index = 0;
            foreach (var importer in importers)
            {
                if (importer.Format == documentFormat)
                {
                    return index;
                }
                index++;
            }
            return -1;
        }



    }
}
