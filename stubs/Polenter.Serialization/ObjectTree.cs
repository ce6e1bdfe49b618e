// Stand-in for SharpSerializer (Polenter.Serialization): the object tree and its XML and binary forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Polenter.Serialization
{
    /// <summary>
    /// Dictionaries and multi-dimensional arrays have no kind of their own here, unlike
    /// SharpSerializer, which writes them as separate property kinds.
    /// </summary>
    internal enum NodeKind
    {
        Null,
        Simple,
        Complex,
        Collection,
        Array
    }

    /// <summary>
    /// One value: a property when it has a name, an item of its parent's collection when not.
    /// </summary>
    internal sealed class Node
    {
        public NodeKind Kind;
        public string Name;
        public string TypeName;
        public object Value;
        public readonly List<Node> Children = new List<Node>();
    }

    internal static class ObjectTree
    {
        public static Node ToNode(object value, Type declaredType, string name, Core.SharpSerializerSettings settings)
        {
            var node = new Node { Name = name };
            if (value == null)
                return node;

            Type type = value.GetType();
            if (declaredType == null || type != (Nullable.GetUnderlyingType(declaredType) ?? declaredType))
                node.TypeName = settings.GetTypeName(type);

            if (isSimple(type))
            {
                node.Kind = NodeKind.Simple;
                node.Value = value;
                return node;
            }

            Type itemType = getItemType(type);
            node.Kind = type.IsArray ? NodeKind.Array : itemType != null ? NodeKind.Collection : NodeKind.Complex;
            if (!type.IsArray)
            {
                foreach (PropertyInfo property in getProperties(type))
                    node.Children.Add(ToNode(property.GetValue(value, null), property.PropertyType, property.Name, settings));
            }
            if (itemType != null)
            {
                foreach (object item in (IEnumerable)value)
                    node.Children.Add(ToNode(item, itemType, null, settings));
            }
            return node;
        }

        public static object FromNode(Node node, Type declaredType)
        {
            if (node.Kind == NodeKind.Null)
                return null;

            Type type = node.TypeName != null ? resolveType(node.TypeName, declaredType) : declaredType;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (node.Kind == NodeKind.Simple)
                return toSimple(node.Value, type);

            Type itemType = getItemType(type);
            List<object> items = node.Children.Where(c => c.Name == null).Select(c => FromNode(c, itemType)).ToList();
            if (type.IsArray)
            {
                Array array = Array.CreateInstance(itemType, items.Count);
                for (int i = 0; i < items.Count; i++)
                    array.SetValue(items[i], i);
                return array;
            }

            object result = Activator.CreateInstance(type, true);
            PropertyInfo[] properties = getProperties(type);
            foreach (Node child in node.Children.Where(c => c.Name != null))
            {
                PropertyInfo property = properties.FirstOrDefault(p => p.Name == child.Name);
                if (property != null)
                    property.SetValue(result, FromNode(child, property.PropertyType), null);
            }

            var list = result as IList;
            foreach (object item in items)
            {
                if (list != null)
                    list.Add(item);
                else
                    typeof(ICollection<>).MakeGenericType(itemType).GetMethod("Add").Invoke(result, new[] { item });
            }
            return result;
        }

        private static bool isSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
                   type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid);
        }

        /// <summary>
        /// The item type of an array, list or generic collection; null for other types.
        /// </summary>
        private static Type getItemType(Type type)
        {
            if (type.IsArray)
                return type.GetElementType();
            Type[] interfaces = type.GetInterfaces();
            bool isCollection = typeof(IList).IsAssignableFrom(type) ||
                                interfaces.Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(ICollection<>));
            if (!isCollection)
                return null;
            Type enumerable = interfaces.FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable != null ? enumerable.GetGenericArguments()[0] : typeof(object);
        }

        private static PropertyInfo[] getProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetGetMethod() != null && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0 &&
                            !p.IsDefined(typeof(ExcludeFromSerializationAttribute), true))
                .ToArray();
        }

        /// <summary>
        /// Names without version, culture or key are looked up among the loaded assemblies. The type
        /// is refused before anything is created when it does not fit the declared type.
        /// </summary>
        private static Type resolveType(string typeName, Type declaredType)
        {
            Type type = Type.GetType(typeName, false) ?? Type.GetType(typeName, findAssembly, null, true);
            if (!declaredType.IsAssignableFrom(type) || (declaredType == typeof(object) && !isSimple(type)))
                throw new InvalidDataException("Unexpected type " + typeName);
            return type;
        }

        private static Assembly findAssembly(AssemblyName name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == name.Name) ?? Assembly.Load(name);
        }

        /// <summary>
        /// XML gives text, the binary form gives the value itself (enums as their number).
        /// </summary>
        private static object toSimple(object value, Type type)
        {
            var text = value as string;
            if (text != null && type != typeof(string))
            {
                if (type.IsEnum)
                    return Enum.Parse(type, text);
                if (type == typeof(DateTime))
                    return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                if (type == typeof(TimeSpan))
                    return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
                if (type == typeof(Guid))
                    return new Guid(text);
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            if (type.IsEnum)
                return Enum.ToObject(type, value);
            return value.GetType() == type ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public static string FormatSimple(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            if (value is TimeSpan)
                return ((TimeSpan)value).ToString("c", CultureInfo.InvariantCulture);
            if (value is double)
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is float)
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// One element per value, named by its kind, with name, type and value attributes.
    /// </summary>
    internal static class XmlNodeFormat
    {
        public static void Write(Node node, XmlWriter writer)
        {
            writer.WriteStartElement(node.Kind.ToString());
            if (node.Name != null)
                writer.WriteAttributeString("name", node.Name);
            if (node.TypeName != null)
                writer.WriteAttributeString("type", node.TypeName);
            if (node.Kind == NodeKind.Simple)
                writer.WriteAttributeString("value", ObjectTree.FormatSimple(node.Value));
            foreach (Node child in node.Children)
                Write(child, writer);
            writer.WriteEndElement();
        }

        public static Node Read(XElement element)
        {
            NodeKind kind;
            if (!Enum.TryParse(element.Name.LocalName, out kind) || !Enum.IsDefined(typeof(NodeKind), kind))
                throw new InvalidDataException("Unknown element " + element.Name);

            var node = new Node
            {
                Kind = kind,
                Name = (string)element.Attribute("name"),
                TypeName = (string)element.Attribute("type"),
                Value = (string)element.Attribute("value")
            };
            if (kind == NodeKind.Simple && node.Value == null)
                throw new InvalidDataException("Missing value of " + element.Name);
            node.Children.AddRange(element.Elements().Select(Read));
            return node;
        }
    }

    /// <summary>
    /// Per node: a byte with the kind and flags for name and type, the names as numbers into a
    /// table that grows as names first appear, then a typed value or the children.
    /// </summary>
    internal sealed class BinaryNodeWriter
    {
        private const int HasName = 0x10;
        private const int HasType = 0x20;
        internal const byte TimeSpanCode = 19;
        internal const byte GuidCode = 20;

        private readonly BinaryWriter _writer;
        private readonly Dictionary<string, int> _names = new Dictionary<string, int>();

        public BinaryNodeWriter(BinaryWriter writer)
        {
            _writer = writer;
        }

        public void Write(Node node)
        {
            _writer.Write((byte)((int)node.Kind | (node.Name != null ? HasName : 0) | (node.TypeName != null ? HasType : 0)));
            if (node.Name != null)
                writeName(node.Name);
            if (node.TypeName != null)
                writeName(node.TypeName);
            if (node.Kind == NodeKind.Simple)
            {
                writeValue(node.Value);
            }
            else if (node.Kind != NodeKind.Null)
            {
                WriteNumber(_writer, node.Children.Count);
                foreach (Node child in node.Children)
                    Write(child);
            }
        }

        private void writeName(string name)
        {
            int index;
            if (_names.TryGetValue(name, out index))
            {
                WriteNumber(_writer, index);
                return;
            }
            WriteNumber(_writer, _names.Count);
            _writer.Write(name);
            _names.Add(name, _names.Count);
        }

        private void writeValue(object value)
        {
            if (value is Enum)
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
            if (value is TimeSpan)
            {
                _writer.Write(TimeSpanCode);
                _writer.Write(((TimeSpan)value).Ticks);
                return;
            }
            if (value is Guid)
            {
                _writer.Write(GuidCode);
                _writer.Write(((Guid)value).ToByteArray());
                return;
            }

            TypeCode code = Type.GetTypeCode(value.GetType());
            _writer.Write((byte)code);
            switch (code)
            {
                case TypeCode.Boolean: _writer.Write((bool)value); break;
                case TypeCode.Char: _writer.Write((ushort)(char)value); break;
                case TypeCode.SByte: _writer.Write((sbyte)value); break;
                case TypeCode.Byte: _writer.Write((byte)value); break;
                case TypeCode.Int16: _writer.Write((short)value); break;
                case TypeCode.UInt16: _writer.Write((ushort)value); break;
                case TypeCode.Int32: _writer.Write((int)value); break;
                case TypeCode.UInt32: _writer.Write((uint)value); break;
                case TypeCode.Int64: _writer.Write((long)value); break;
                case TypeCode.UInt64: _writer.Write((ulong)value); break;
                case TypeCode.Single: _writer.Write((float)value); break;
                case TypeCode.Double: _writer.Write((double)value); break;
                case TypeCode.Decimal: _writer.Write((decimal)value); break;
                case TypeCode.DateTime: _writer.Write(((DateTime)value).ToBinary()); break;
                case TypeCode.String: _writer.Write((string)value); break;
                default: throw new NotSupportedException("Cannot serialize " + value.GetType());
            }
        }

        internal static void WriteNumber(BinaryWriter writer, int number)
        {
            var rest = (uint)number;
            while (rest >= 0x80)
            {
                writer.Write((byte)(rest | 0x80));
                rest >>= 7;
            }
            writer.Write((byte)rest);
        }
    }

    /// <summary>
    /// Reads what <see cref="BinaryNodeWriter"/> wrote, byte for byte and no further.
    /// </summary>
    internal sealed class BinaryNodeReader
    {
        private readonly BinaryReader _reader;
        private readonly List<string> _names = new List<string>();

        public BinaryNodeReader(BinaryReader reader)
        {
            _reader = reader;
        }

        public Node Read()
        {
            int header = _reader.ReadByte();
            var node = new Node { Kind = (NodeKind)(header & 0x0F) };
            if (!Enum.IsDefined(typeof(NodeKind), node.Kind) || (header & 0xC0) != 0)
                throw new InvalidDataException("Unknown node " + header);
            if ((header & 0x10) != 0)
                node.Name = readName();
            if ((header & 0x20) != 0)
                node.TypeName = readName();
            if (node.Kind == NodeKind.Simple)
            {
                node.Value = readValue();
            }
            else if (node.Kind != NodeKind.Null)
            {
                int count = readNumber();
                for (int i = 0; i < count; i++)
                    node.Children.Add(Read());
            }
            return node;
        }

        private string readName()
        {
            int index = readNumber();
            if (index == _names.Count)
                _names.Add(_reader.ReadString());
            else if (index > _names.Count)
                throw new InvalidDataException("Unknown name " + index);
            return _names[index];
        }

        private object readValue()
        {
            byte code = _reader.ReadByte();
            switch (code)
            {
                case BinaryNodeWriter.TimeSpanCode: return new TimeSpan(_reader.ReadInt64());
                case BinaryNodeWriter.GuidCode: return new Guid(_reader.ReadBytes(16));
            }
            switch ((TypeCode)code)
            {
                case TypeCode.Boolean: return _reader.ReadBoolean();
                case TypeCode.Char: return (char)_reader.ReadUInt16();
                case TypeCode.SByte: return _reader.ReadSByte();
                case TypeCode.Byte: return _reader.ReadByte();
                case TypeCode.Int16: return _reader.ReadInt16();
                case TypeCode.UInt16: return _reader.ReadUInt16();
                case TypeCode.Int32: return _reader.ReadInt32();
                case TypeCode.UInt32: return _reader.ReadUInt32();
                case TypeCode.Int64: return _reader.ReadInt64();
                case TypeCode.UInt64: return _reader.ReadUInt64();
                case TypeCode.Single: return _reader.ReadSingle();
                case TypeCode.Double: return _reader.ReadDouble();
                case TypeCode.Decimal: return _reader.ReadDecimal();
                case TypeCode.DateTime: return DateTime.FromBinary(_reader.ReadInt64());
                case TypeCode.String: return _reader.ReadString();
                default: throw new InvalidDataException("Unknown value code " + code);
            }
        }

        private int readNumber()
        {
            int result = 0;
            for (int shift = 0; shift < 35; shift += 7)
            {
                byte b = _reader.ReadByte();
                result |= (b & 0x7F) << shift;
                if ((b & 0x80) == 0)
                    return result;
            }
            throw new InvalidDataException("Bad number");
        }
    }
}
