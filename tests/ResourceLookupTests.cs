using System.Reflection;
using Xunit;

namespace Polenter.Cytenia.Tests
{
    public class ResourceLookupTests
    {
        [Fact]
        public void CaptionsSentencesAndGlyphsLookupsReturnWithoutThrowing()
        {
            Assembly program = typeof(TextHelper).Assembly;
            foreach (string name in new[] { "Polenter.Cytenia.Captions", "Polenter.Cytenia.Sentences", "Polenter.Cytenia.Glyphs" })
            {
                foreach (PropertyInfo property in program.GetType(name, true).GetProperties(BindingFlags.Static | BindingFlags.NonPublic))
                {
                    property.GetValue(null);
                }
            }

            Assert.Equal("en", program.GetType("Polenter.Cytenia.Captions").GetProperty("EnglishCulture", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
        }
    }
}
