// Stand-in for the XPO data layer over a database: keeps the stored objects in one XML file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DevExpress.Xpo
{
    internal class StoredObject
    {
        public StoredObject(string key, IDictionary<string, string> values)
        {
            Key = key;
            Values = values;
        }

        public string Key { get; private set; }
        /// <summary>Property name to stored text; a null value has no entry.</summary>
        public IDictionary<string, string> Values { get; private set; }
    }

    /// <summary>
    /// File layout: &lt;Objects&gt;&lt;Object Class=".." Key=".." [Deleted="true"]&gt;&lt;Property Name=".."&gt;text&lt;/Property&gt;...
    /// Deleted objects stay marked until they are purged. The file is read on every query and
    /// rewritten on every commit, so several layers over one path see each other's commits.
    /// </summary>
    internal class XmlFileDataLayer : IDataLayer
    {
        public const string FileNameInFolder = "Objects.xml";
        private static readonly object FileLock = new object();
        private bool _disposed;

        public XmlFileDataLayer(string path)
        {
            bool isFolder = Directory.Exists(path)
                || path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString());
            FilePath = Path.GetFullPath(isFolder ? Path.Combine(path, FileNameInFolder) : path);
        }

        public string FilePath { get; private set; }

        public IList<StoredObject> Select(string className)
        {
            lock (FileLock)
            {
                return Load().Root.Elements("Object")
                    .Where(e => (string)e.Attribute("Class") == className && (string)e.Attribute("Deleted") != "true")
                    .Select(e => new StoredObject((string)e.Attribute("Key"),
                        e.Elements("Property").ToDictionary(p => (string)p.Attribute("Name"), p => p.Value)))
                    .ToList();
            }
        }

        /// <summary>Writes the saved objects over those with the same key (or the key they had before) and marks the deleted ones.</summary>
        public void Commit(string className, IEnumerable<KeyValuePair<string, StoredObject>> saved, IEnumerable<string> deletedKeys)
        {
            lock (FileLock)
            {
                var document = Load();
                foreach (var key in deletedKeys)
                    foreach (var element in Find(document, className, key))
                        element.SetAttributeValue("Deleted", "true");
                foreach (var pair in saved)
                {
                    if (pair.Key != null)
                        Find(document, className, pair.Key).Remove();
                    Find(document, className, pair.Value.Key).Remove();
                    document.Root.Add(new XElement("Object",
                        new XAttribute("Class", className),
                        new XAttribute("Key", pair.Value.Key),
                        pair.Value.Values.Select(v => new XElement("Property", new XAttribute("Name", v.Key), v.Value))));
                }
                Save(document);
            }
        }

        public void PurgeDeleted()
        {
            lock (FileLock)
            {
                var document = Load();
                document.Root.Elements("Object").Where(e => (string)e.Attribute("Deleted") == "true").Remove();
                Save(document);
            }
        }

        public void Dispose()
        {
            _disposed = true;
        }

        private static IEnumerable<XElement> Find(XDocument document, string className, string key)
        {
            return document.Root.Elements("Object")
                .Where(e => (string)e.Attribute("Class") == className && (string)e.Attribute("Key") == key)
                .ToList();
        }

        private XDocument Load()
        {
            if (_disposed)
                throw new ObjectDisposedException(GetType().Name);
            if (!File.Exists(FilePath))
                return new XDocument(new XElement("Objects"));
            return XDocument.Load(FilePath);
        }

        private void Save(XDocument document)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            document.Save(FilePath);
        }
    }
}
