// Stand-in for DevExpress.XtraRichEdit's document server, options, events and the load/save/mail-merge logic shared with the control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using DevExpress.Office.Internal;
using DevExpress.Services;
using DevExpress.Services.Implementation;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Internal;
using DevExpress.XtraRichEdit.Services;

namespace DevExpress.XtraRichEdit
{
    public class CalculateDocumentVariableEventArgs : EventArgs
    {
        /// <summary>
        /// Only the variable name is passed here, unlike the library's event arguments, which also
        /// carry the field's arguments for handlers to read.
        /// </summary>
        public CalculateDocumentVariableEventArgs(string variableName)
        {
            VariableName = variableName;
        }

        public string VariableName { get; private set; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void CalculateDocumentVariableEventHandler(object sender, CalculateDocumentVariableEventArgs e);

    public class HeaderFooterEditingEventArgs : EventArgs
    {
    }

    public delegate void HeaderFooterEditingEventHandler(object sender, HeaderFooterEditingEventArgs e);

    /// <summary>What commands need of the editor they act on.</summary>
    public interface IRichEditControl
    {
        Document Document { get; }
        T GetService<T>() where T : class;
    }

    public class DocumentSaveOptions
    {
        public string CurrentFileName { get; set; }
        public DocumentFormat CurrentFormat { get; set; }
        public string DefaultFileName { get; set; }
        public DocumentFormat DefaultFormat { get; set; }
    }

    /// <summary>The merge's data source; only its record count is used (one copy is made).</summary>
    public class RichEditMailMergeOptions
    {
        public object DataSource { get; set; }
    }

    public class RichEditDocumentServerOptions
    {
        public RichEditDocumentServerOptions()
        {
            DocumentSaveOptions = new DocumentSaveOptions();
            MailMerge = new RichEditMailMergeOptions();
        }

        public DocumentSaveOptions DocumentSaveOptions { get; private set; }
        public RichEditMailMergeOptions MailMerge { get; private set; }
    }

    public class RichEditControlOptions : RichEditDocumentServerOptions
    {
    }

    /// <summary>Document, services and format dispatch shared by the control and the server.</summary>
    internal sealed class RichEditCore
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public RichEditCore(IRichEditControl control, RichEditDocumentServerOptions options)
        {
            Document = new Document();
            Options = options;
            services[typeof(IDocumentExportManagerService)] = new DocumentExportManagerService();
            services[typeof(IDocumentImportManagerService)] = new DocumentImportManagerService();
            services[typeof(ICommandExecutionListenerService)] = new CommandExecutionListenerService();
            if (control != null)
                services[typeof(IRichEditCommandFactoryService)] = new RichEditCommandFactoryService(control);
        }

        public Document Document { get; private set; }
        public RichEditDocumentServerOptions Options { get; private set; }

        public T GetService<T>() where T : class
        {
            return GetService(typeof(T)) as T;
        }

        public object GetService(Type type)
        {
            object service;
            services.TryGetValue(type, out service);
            return service;
        }

        public void AddService(Type type, object service)
        {
            if (!services.ContainsKey(type))
                services[type] = service;
        }

        public void RemoveService(Type type)
        {
            services.Remove(type);
        }

        /// <summary>The format that a registered importer (or the program's extension list) gives the file's extension.</summary>
        public DocumentFormat FormatOf(string fileName)
        {
            string extension = Path.GetExtension(fileName ?? string.Empty);
            foreach (IImporter<DocumentFormat, bool> importer in GetService<IDocumentImportManagerService>().GetImporters())
                if (importer.Filter.Extensions.Any(e => string.Equals(e, extension, StringComparison.OrdinalIgnoreCase)))
                    return importer.Format;
            return DocumentFormat.Undefined;
        }

        public void Load(Stream stream, DocumentFormat format)
        {
            IImporter<DocumentFormat, bool> importer = GetService<IDocumentImportManagerService>().GetImporter(format);
            if (importer == null)
                throw new NotSupportedException(string.Format("No importer is registered for document format {0}.", format));
            importer.LoadDocument(Document, stream, importer.SetupLoading());
        }

        public void Load(string fileName, DocumentFormat format)
        {
            using (FileStream stream = File.OpenRead(fileName))
                Load(stream, format);
            Options.DocumentSaveOptions.CurrentFileName = fileName;
            Options.DocumentSaveOptions.CurrentFormat = format;
        }

        public void Save(Stream stream, DocumentFormat format)
        {
            IExporter<DocumentFormat, bool> exporter = GetService<IDocumentExportManagerService>().GetExporter(format);
            if (exporter == null)
                throw new NotSupportedException(string.Format("No exporter is registered for document format {0}.", format));
            exporter.SaveDocument(Document, stream, exporter.SetupSaving());
        }

        /// <summary>Writes the file only when the export succeeded, so a failing exporter leaves the old file.</summary>
        public void Save(string fileName, DocumentFormat format)
        {
            using (var buffer = new MemoryStream())
            {
                Save(buffer, format);
                File.WriteAllBytes(fileName, buffer.ToArray());
            }
            Options.DocumentSaveOptions.CurrentFileName = fileName;
            Options.DocumentSaveOptions.CurrentFormat = format;
        }

        /// <summary>
        /// One-record merge: a copy of the whole document whose fields are computed through this editor's
        /// CalculateDocumentVariable handlers and then replaced by their results.
        /// </summary>
        public Document Merge()
        {
            // Options.MailMerge.DataSource is never read here, so exactly one merged copy comes
            // out whatever the data source holds, unlike the library's mail merge, which produces
            // one copy per data-source record.
            Document copy = Document.Copy();
            copy.OwnerCalculateDocumentVariable = Document.RaiseCalculateDocumentVariable;
            copy.UpdateAllFields();
            copy.UnlinkFields();
            copy.OwnerCalculateDocumentVariable = null;
            return copy;
        }

        public void MergeTo(Document target)
        {
            target.ReplaceWith(Merge());
            target.OnChanged();
        }

        public void MergeTo(string fileName, DocumentFormat format)
        {
            using (var server = new RichEditDocumentServer())
            {
                MergeTo(server.Document);
                server.SaveDocument(fileName, format);
            }
        }
    }

    /// <summary>A document without a window: load, save, merge, export to PDF.</summary>
    public class RichEditDocumentServer : Component
    {
        private readonly RichEditCore core;

        public RichEditDocumentServer()
        {
            core = new RichEditCore(null, new RichEditDocumentServerOptions());
            core.Document.OwnerCalculateDocumentVariable = RaiseCalculateDocumentVariable;
        }

        public event CalculateDocumentVariableEventHandler CalculateDocumentVariable;

        public Document Document { get { return core.Document; } }

        public RichEditDocumentServerOptions Options { get { return core.Options; } }

        public T GetService<T>() where T : class
        {
            return core.GetService<T>();
        }

        public void LoadDocument(string fileName)
        {
            LoadDocument(fileName, core.FormatOf(fileName));
        }

        public void LoadDocument(string fileName, DocumentFormat documentFormat)
        {
            core.Load(fileName, documentFormat);
        }

        public void LoadDocument(Stream stream, DocumentFormat documentFormat)
        {
            core.Load(stream, documentFormat);
        }

        public void SaveDocument(string fileName, DocumentFormat documentFormat)
        {
            core.Save(fileName, documentFormat);
        }

        public void ExportToPdf(Stream stream)
        {
            PdfWriter.Write(Document, stream);
        }

        public void MailMerge(Document document)
        {
            core.MergeTo(document);
        }

        public void MailMerge(RichEditDocumentServer targetServer)
        {
            core.MergeTo(targetServer.Document);
        }

        public void MailMerge(string fileName, DocumentFormat format)
        {
            core.MergeTo(fileName, format);
        }

        private void RaiseCalculateDocumentVariable(CalculateDocumentVariableEventArgs args)
        {
            CalculateDocumentVariableEventHandler handler = CalculateDocumentVariable;
            if (handler != null)
                handler(this, args);
        }
    }
}
