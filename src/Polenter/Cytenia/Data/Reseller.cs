/*
 * Holds a shop link and a name, and writes them to or reads them from a stream in SharpSerializer
 * binary form. Save writes short type names, and Load reads that binary form back into a new
 * Reseller.
 */
using System.IO;
using Polenter.Serialization;

namespace Polenter.Cytenia.Data
{
    public class Reseller
    {
        public string ShopUrl { get; set; }

        public string Name { get; set; }

        public static Reseller Load(Stream stream)
        {
            SharpSerializer serializer = new SharpSerializer(true);

            return (Reseller)serializer.Deserialize(stream, typeof(Reseller));
        }

        public void Save(Stream stream)
        {
            // Leaving out assembly version, culture and key token keeps the saved data from being
            // tied to one build of the assembly.
            SharpSerializerBinarySettings settings = new SharpSerializerBinarySettings
            {
                IncludeAssemblyVersionInTypeName = false,
                IncludeCultureInTypeName = false,
                IncludePublicKeyTokenInTypeName = false
            };

            SharpSerializer serializer = new SharpSerializer(settings);
            serializer.Serialize(this, stream);
        }
    }
}
