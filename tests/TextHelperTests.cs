/*
 * Table tests for TextHelper: Trim keeps at most maxLength characters and passes null and short
 * text through unchanged, and NormalizeFilename replaces characters that are not allowed in file
 * names.
 */
using Xunit;

namespace Polenter.Cytenia.Tests
{
    public class TextHelperTests
    {
        [Theory]
        [InlineData(null, 3, null)]
        [InlineData("", 3, "")]
        [InlineData("abc", 3, "abc")]
        [InlineData("abcdef", 3, "abc")]
        [InlineData("abcdef", 0, "")]
        public void TrimCutsTextLongerThanMaxLength(string text, int maxLength, string expected)
        {
            Assert.Equal(expected, TextHelper.Trim(text, maxLength));
        }

        /// <summary>
        /// Each bad character, the slash and the NUL alike, becomes one hyphen, so the length of
        /// the name is kept.
        /// </summary>
        [Theory]
        [InlineData(null, null)]
        [InlineData("", "")]
        [InlineData("Letter 2024.docx", "Letter 2024.docx")]
        [InlineData("a/b", "a-b")]
        [InlineData("a\0b/", "a-b-")]
        public void NormalizeFilenameReplacesInvalidCharacters(string filename, string expected)
        {
            Assert.Equal(expected, TextHelper.NormalizeFilename(filename));
        }
    }
}
