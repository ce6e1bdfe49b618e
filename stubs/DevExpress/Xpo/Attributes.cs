// Stand-in for the DevExpress.Xpo mapping attributes: stored name of a class, key property, column size.
using System;

namespace DevExpress.Xpo
{
    /// <summary>On a class: the name under which its objects are stored.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class PersistentAttribute : Attribute
    {
        public PersistentAttribute()
        {
        }

        public PersistentAttribute(string mapTo)
        {
            MapTo = mapTo;
        }

        public string MapTo { get; private set; }
    }

    /// <summary>The property whose value identifies a stored object.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class KeyAttribute : Attribute
    {
    }

    /// <summary>The column size of a string property (-1: unlimited); the file store keeps any length.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class SizeAttribute : Attribute
    {
        public SizeAttribute(int size)
        {
            Size = size;
        }

        public int Size { get; private set; }
    }
}
