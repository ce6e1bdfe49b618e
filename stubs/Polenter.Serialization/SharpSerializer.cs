// Stand-in for SharpSerializer (Polenter.Serialization): public read/write properties to XML or binary.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Polenter.Serialization.Advanced.Binary;
using Polenter.Serialization.Core;

namespace Polenter.Serialization
{
    /// <summary>
    /// The marked property is neither written nor read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ExcludeFromSerializationAttribute : Attribute { }

    public class SharpSerializerXmlSettings : SharpSerializerSettings { }

    public class SharpSerializerBinarySettings : SharpSerializerSettings
    {
        public SharpSerializerBinarySettings()
            : this(BinarySerializationMode.SizeOptimized)
        {
        }

        public SharpSerializerBinarySettings(BinarySerializationMode mode)
        {
            Mode = mode;
        }

        public BinarySerializationMode Mode { get; private set; }
    }

    /// <summary>
    /// Writes an object graph with the type name of the root and of every value whose type differs
    /// from its property's or collection's type; reading creates the objects again from it.
    /// </summary>
    public class SharpSerializer
    {
        private readonly bool _binary;
        private readonly SharpSerializerSettings _settings;

        public SharpSerializer()
            : this(new SharpSerializerXmlSettings())
        {
        }

        public SharpSerializer(bool binarySerialization)
        {
            _binary = binarySerialization;
            _settings = binarySerialization ? (SharpSerializerSettings)new SharpSerializerBinarySettings() : new SharpSerializerXmlSettings();
        }

        public SharpSerializer(SharpSerializerXmlSettings settings)
        {
            _settings = settings;
        }

        public SharpSerializer(SharpSerializerBinarySettings settings)
        {
            _settings = settings;
            _binary = true;
        }

        public void Serialize(object data, Stream stream)
        {
            Node root = ObjectTree.ToNode(data, null, null, _settings);

            if (_binary)
            {
                // leaveOpen: callers write more after the object into the same stream.
                using (var writer = new BinaryWriter(stream, Encoding.UTF8, true))
                {
                    new BinaryNodeWriter(writer).Write(root);
                }
                return;
            }

            var xmlSettings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), CloseOutput = false };
            using (XmlWriter writer = XmlWriter.Create(stream, xmlSettings))
            {
                writer.WriteStartDocument();
                XmlNodeFormat.Write(root, writer);
            }
        }

        /// <summary>
        /// The binary form reads exactly the bytes of one object, so callers can read what follows.
        /// A type named in the data is created only where it fits: the given type at the root, the
        /// property's or collection's type below it, and a simple value where that type is object.
        /// </summary>
        public object Deserialize(Stream stream, Type type)
        {
            Node root;

            if (_binary)
            {
                using (var reader = new BinaryReader(stream, Encoding.UTF8, true))
                {
                    root = new BinaryNodeReader(reader).Read();
                }
            }
            else
            {
                root = XmlNodeFormat.Read(XDocument.Load(stream).Root);
            }

            return ObjectTree.FromNode(root, type);
        }
    }
}

namespace Polenter.Serialization.Core
{
    /// <summary>
    /// Which parts of the assembly name go into the written type names; all of them by default.
    /// </summary>
    public abstract class SharpSerializerSettings
    {
        protected SharpSerializerSettings()
        {
            IncludeAssemblyVersionInTypeName = true;
            IncludeCultureInTypeName = true;
            IncludePublicKeyTokenInTypeName = true;
        }

        public bool IncludeAssemblyVersionInTypeName { get; set; }

        public bool IncludeCultureInTypeName { get; set; }

        public bool IncludePublicKeyTokenInTypeName { get; set; }

        internal string GetTypeName(Type type)
        {
            string name = type.AssemblyQualifiedName;
            if (!IncludeAssemblyVersionInTypeName)
                name = Regex.Replace(name, @", Version=[^,\]]*", string.Empty);
            if (!IncludeCultureInTypeName)
                name = Regex.Replace(name, @", Culture=[^,\]]*", string.Empty);
            if (!IncludePublicKeyTokenInTypeName)
                name = Regex.Replace(name, @", PublicKeyToken=[^,\]]*", string.Empty);
            return name;
        }
    }
}

namespace Polenter.Serialization.Advanced.Binary
{
    public enum BinarySerializationMode
    {
        /// <summary>
        /// Type and property names are written once and then referred to by number.
        /// </summary>
        SizeOptimized
    }
}
