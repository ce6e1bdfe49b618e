// Stand-in for XPO's class metadata: stored name, key and persistent properties of a class, found by reflection.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace DevExpress.Xpo
{
    internal class PersistentClassInfo
    {
        private static readonly Dictionary<Type, PersistentClassInfo> Cache = new Dictionary<Type, PersistentClassInfo>();

        private PersistentClassInfo(Type type)
        {
            Type = type;
            var persistent = (PersistentAttribute)Attribute.GetCustomAttribute(type, typeof(PersistentAttribute));
            ClassName = persistent != null && !string.IsNullOrEmpty(persistent.MapTo) ? persistent.MapTo : type.Name;
            // Public read/write properties that the persistent class itself declares (not the base class's Session).
            Properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0
                    && p.DeclaringType != typeof(XPCustomObject) && typeof(XPCustomObject).IsAssignableFrom(p.DeclaringType))
                .ToList();
            KeyProperty = Properties.FirstOrDefault(p => Attribute.IsDefined(p, typeof(KeyAttribute)));
            if (KeyProperty == null)
                throw new InvalidOperationException(string.Format("The persistent class {0} has no [Key] property.", type.Name));
        }

        public Type Type { get; private set; }
        public string ClassName { get; private set; }
        public IList<PropertyInfo> Properties { get; private set; }
        public PropertyInfo KeyProperty { get; private set; }

        public static PersistentClassInfo Get(Type type)
        {
            lock (Cache)
            {
                PersistentClassInfo info;
                if (!Cache.TryGetValue(type, out info))
                {
                    info = new PersistentClassInfo(type);
                    Cache.Add(type, info);
                }
                return info;
            }
        }

        public string GetKey(object target)
        {
            return FormatValue(KeyProperty.GetValue(target, null));
        }

        public StoredObject ToStored(object target)
        {
            var values = new Dictionary<string, string>();
            foreach (var property in Properties)
            {
                string text = FormatValue(property.GetValue(target, null));
                if (text != null)
                    values.Add(property.Name, text);
            }
            return new StoredObject(GetKey(target), values);
        }

        public void Fill(object target, StoredObject stored)
        {
            foreach (var property in Properties)
            {
                string text;
                if (stored.Values.TryGetValue(property.Name, out text))
                    property.SetValue(target, ParseValue(text, property.PropertyType), null);
            }
        }

        public static string FormatValue(object value)
        {
            if (value == null)
                return null;
            if (value is DateTime)
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
        }

        private static object ParseValue(string text, Type type)
        {
            if (type == typeof(DateTime))
                return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
        }
    }
}
