// Stand-in for the DevExpress.Office format plumbing: document model handle, importer/exporter contracts, file filters.
using System.Collections.Generic;
using System.IO;
using DevExpress.Office.Internal;

namespace DevExpress.Office
{
    public interface IDocumentModel
    {
    }

    public interface IExporterOptions
    {
    }

    public interface IImporterOptions
    {
    }

    public interface ISimpleCollection<T> : IEnumerable<T>
    {
        int Count { get; }
        T this[int index] { get; }
    }
}

namespace DevExpress.Office.Internal
{
    public class FileDialogFilter
    {
        private readonly List<string> extensions = new List<string>();

        public FileDialogFilter(string description, string extension)
        {
            Description = description;
            extensions.Add(extension.StartsWith(".") ? extension : "." + extension);
        }

        public string Description { get; private set; }

        public IEnumerable<string> Extensions { get { return extensions; } }
    }

    public interface IExporter<TFormat, TResult>
    {
        FileDialogFilter Filter { get; }
        TFormat Format { get; }
        IExporterOptions SetupSaving();
        TResult SaveDocument(IDocumentModel documentModel, Stream stream, IExporterOptions options);
    }

    public interface IImporter<TFormat, TResult>
    {
        FileDialogFilter Filter { get; }
        TFormat Format { get; }
        IImporterOptions SetupLoading();
        TResult LoadDocument(IDocumentModel documentModel, Stream stream, IImporterOptions options);
    }

    public interface IExportManagerService<TFormat, TResult>
    {
        List<IExporter<TFormat, TResult>> GetExporters();
        IExporter<TFormat, TResult> GetExporter(TFormat format);
        void RegisterExporter(IExporter<TFormat, TResult> exporter);
        void UnregisterAllExporters();
    }

    public interface IImportManagerService<TFormat, TResult>
    {
        List<IImporter<TFormat, TResult>> GetImporters();
        IImporter<TFormat, TResult> GetImporter(TFormat format);
        void RegisterImporter(IImporter<TFormat, TResult> importer);
        void UnregisterAllImporters();
    }
}

namespace DevExpress.Office.Export
{
    /// <summary>Marks the namespace, which the program imports.</summary>
    public static class OfficeExportMarker { }
}

namespace DevExpress.Office.Import
{
    /// <summary>Marks the namespace, which the program imports.</summary>
    public static class OfficeImportMarker { }
}

namespace DevExpress.Office.Localization
{
    /// <summary>Marks the namespace, which the program imports.</summary>
    public static class OfficeLocalizationMarker { }
}

namespace DevExpress.Office.Utils
{
    /// <summary>Marks the namespace, which the program imports.</summary>
    public static class OfficeUtilsMarker { }
}
