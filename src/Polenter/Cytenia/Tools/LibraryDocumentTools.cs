/*
 * Wraps the RichEditControl save calls so callers learn whether a file was actually written, by
 * reading the current file name and its last write time before and after the call. Also builds
 * Windows file-dialog filter strings from the export and import services' FileDialogFilter
 * descriptions and extensions. ShowSaveDialog uses the exporter filter and preselects the entry
 * for a given document format. A missing or empty file name maps to DateTime.MinValue, so a file
 * written by the first save always compares as newer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Internal;
using DevExpress.Office.Internal;
using System.IO;
using DevExpress.XtraRichEdit.Export;

namespace Polenter.Cytenia.Tools {
    public static class LibraryDocumentTools {

        /// <summary>
        /// Saves the document in the specified format. (DevExpress RichTextBox needs it)
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        public static bool SaveDocumentAs(RichEditControl control) {
            // The name and write time are read before the call so DidSaveDocument can compare them
            // with the values read after it.
            string oldFilename = control.Options.DocumentSaveOptions.CurrentFileName;
            DateTime lastChangeBefore = GetLastChangeAccordingFilename(oldFilename);
            control.SaveDocumentAs();
            string filename = control.Options.DocumentSaveOptions.CurrentFileName;
            DateTime lastChangeAfter = GetLastChangeAccordingFilename(filename);
            return DidSaveDocument(oldFilename, filename, lastChangeBefore, lastChangeAfter);
        }

        /// <summary>
        /// Saves the document. (DevExpress RichTextBox needs it)
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        public static bool SaveDocument(RichEditControl control) {
            string oldFilename = control.Options.DocumentSaveOptions.CurrentFileName;
            DateTime lastChangeBefore = GetLastChangeAccordingFilename(oldFilename);
            // If the control keeps the same name, the result rests only on the write time moving
            // forward.
            control.SaveDocument();
            string filename = control.Options.DocumentSaveOptions.CurrentFileName;
            DateTime lastChangeAfter = GetLastChangeAccordingFilename(filename);
            return DidSaveDocument(oldFilename, filename, lastChangeBefore, lastChangeAfter);
        }

        /// <summary>
        /// Rules are checked in order: missing afterwards gives false, then missing before gives
        /// true, then a changed path gives true, and otherwise only a later write time gives true.
        /// Example: a.rtf written at 10:00 and written again at 10:05 gives true; an unchanged
        /// write time gives false.
        /// </summary>
        static bool DidSaveDocument(string oldFilename, string filename, DateTime lastChangeBefore, DateTime lastChangeAfter) {
            //no file after saving
            if (IsMissingFile(filename)) {
                return false;
            }

            //no file before saving
            if (IsMissingFile(oldFilename)) {
                return true;
            }

            //yes
            if (filename != oldFilename) {
                return true;
            }

            //filename new/old is the same, check time diff
            return lastChangeAfter > lastChangeBefore;
        }

        static bool IsMissingFile(string filename) {
            // Null or empty names count as missing, so FileInfo is never built from them.
            if (string.IsNullOrEmpty(filename)) return true;
            return !File.Exists(filename);
        }

        static DateTime GetLastChangeAccordingFilename(string filename) {
            if (!IsMissingFile(filename)) {
                FileInfo fi = new FileInfo(filename);
                return fi.LastWriteTime;
            }
            // MinValue makes any real write time compare later in DidSaveDocument.
            return DateTime.MinValue;
        }


        /// <summary>
        /// Gets the dialog filter.
        /// </summary>
        /// <param name="exportManager">The export manager.</param>
        /// <returns></returns>
        public static string GetDialogFilter(IDocumentExportManagerService exportManager) {
            return GetDialogFilter(exportManager.GetExporters());
        }

        /// <summary>
        /// Gets the dialog filter.
        /// </summary>
        /// <param name="exporters">The exporters.</param>
        /// <returns></returns>
        public static string GetDialogFilter(IEnumerable<IExporter<DocumentFormat, bool>> exporters) {
            // Entries follow the exporters' order, which is what lets ShowSaveDialog map an
            // exporter index to a FilterIndex. An empty exporter list gives an empty string.
            StringBuilder sb = new StringBuilder();
            foreach (IExporter<DocumentFormat, bool> exporter in exporters) {
                string element = StringFilter(exporter.Filter);
                sb.Append(element);
                sb.Append("|");
            }
            return sb.ToString().TrimEnd('|');
        }

        public static string GetDialogFilter(IDocumentImportManagerService importManager) {
            StringBuilder dialogFilter = new StringBuilder();
            // The All files and All supported entries come first, so the first importer's entry
            // sits at filter index 3 (1-based).
            dialogFilter.Append(string.Format("{0} (*.*)|*.*|", Polenter.Cytenia.Captions.AllFiles));
            string combinedExtensions = CombineExtensions(importManager.GetImporters());
            // The combined pattern is both the shown text and the match pattern. For example, .rtf
            // and .txt give "All supported (*.rtf;*.txt)|*.rtf;*.txt".
            dialogFilter.Append(string.Format("{0} ({1})|{1}|", Polenter.Cytenia.Captions.AllSupportedFiles, combinedExtensions));
            foreach (IImporter<DocumentFormat, bool> importer in importManager.GetImporters()) {
                string filterString = StringFilter(importer.Filter);
                dialogFilter.Append(filterString);
                dialogFilter.Append("|");
            }
            return dialogFilter.ToString().TrimEnd('|');
        }

        /// <summary>
        /// Extensions are joined in importer order, and duplicates are kept.
        /// </summary>
        static string CombineExtensions(List<IImporter<DocumentFormat, bool>> importers) {
            StringBuilder sb = new StringBuilder();
            foreach (IImporter<DocumentFormat, bool> importer in importers) {
                foreach (string extension in importer.Filter.Extensions) {
                    sb.Append(string.Format("*{0}", extension));
                    sb.Append(";");
                }
            }
            return sb.ToString().TrimEnd(';');
        }


        /// <summary>
        /// Convert Filter to LibraryDocumentTools.GetDialogFilter
        /// </summary>
        /// <param name="filter">The file dialog filter.</param>
        /// <returns></returns>
        static string StringFilter(FileDialogFilter filter) {
            // Example: Description "Rich Text" with Extensions {".rtf", ".doc"} gives "Rich Text
            // (*.rtf;*.doc)|*.rtf;*.doc".
            StringBuilder extensions = new StringBuilder();
            foreach (string s in filter.Extensions) {
                extensions.Append(string.Format("*{0}", s));
                extensions.Append(";");
            }
            string extension = extensions.ToString();
            extension = extension.TrimEnd(';');
            return string.Format("{0} ({1})|{1}", filter.Description, extension);
        }

        public static Tuple<string, DevExpress.XtraRichEdit.DocumentFormat> ShowSaveDialog(string filename, DevExpress.XtraRichEdit.DocumentFormat documentFormat, IEnumerable<IExporter<DocumentFormat, bool>> exporters) {
            return ShowSaveDialog(filename, documentFormat, exporters, false);
        }

        public static Tuple<string, DevExpress.XtraRichEdit.DocumentFormat> ShowSaveDialog(string filename, DevExpress.XtraRichEdit.DocumentFormat documentFormat, IEnumerable<IExporter<DocumentFormat, bool>> exporters, bool suppressOverwritePrompt) {
            using (SaveFileDialog dialog = new SaveFileDialog()) {
                // Passing true turns off the dialog's confirmation before it replaces an existing
                // file.
                dialog.OverwritePrompt = !suppressOverwritePrompt;
                // Item1 is used as the directory and Item2 as the file name. An empty directory
                // falls back to the configured document directory.
                Tuple<string, string> path = HelperUtilities.AppHelpers.SplitPath(filename);
                if (string.IsNullOrEmpty(path.Item1)) {
                    dialog.InitialDirectory = ServiceLocation.GlobalServices.GetOptionsStorage().System.DocumentDirectory;
                } else {
                    dialog.InitialDirectory = path.Item1;
                }
                dialog.FileName = path.Item2;
                dialog.Filter = GetDialogFilter(exporters);
                int desiredFilterIndex = DocumentTools.GetExporterIndexByDocumentFormat(exporters, documentFormat);
                // FilterIndex is 1-based while the exporter index is 0-based, so exporter 2
                // selects filter entry 3.
                dialog.FilterIndex = desiredFilterIndex + 1;
                // Returns null rather than a tuple when the dialog is not confirmed, so callers
                // must check for null.
                if (dialog.ShowDialog() != DialogResult.OK) return null;

                // The returned format comes from the chosen file's extension, not from the
                // selected filter entry. The incoming documentFormat only sets the preselection.
                documentFormat = DocumentTools.GetDocumentFormatFromFileExtension(dialog.FileName);
                return new Tuple<string, DocumentFormat>(dialog.FileName, documentFormat);

            }
        }
    }
}
