#region using

using System;
using System.Linq;

#endregion

namespace Polenter.Cytenia
{
	/// <summary>
	/// Provides methods that helps with text modifications.
	/// </summary>
	public static class TextHelper
	{
		/// <summary>
		/// Shortens the given text.
		/// </summary>
		public static string Trim(string textToTrim, int maxLength)
		{
			// Null, empty or short enough text comes back unchanged; a negative maxLength with
			// longer text makes Substring throw.
			if (string.IsNullOrEmpty(textToTrim) || textToTrim.Length <= maxLength)
				return textToTrim;
			return textToTrim.Substring(0, maxLength);
		}

		/// <summary>
		/// Removes any invalid filename and path characters
		/// </summary>
		public static string NormalizeFilename(string filename)
		{
			if (string.IsNullOrEmpty(filename))
				return filename;
			// Both lists are read once per call and every invalid character becomes "-", so
			// "a/b:c" gives "a-b-c" on Windows and the length stays the same.
			char[] fileNameChars = System.IO.Path.GetInvalidFileNameChars();
			char[] pathChars = System.IO.Path.GetInvalidPathChars();
			// append and replace chars which are no allowed in filenames
			var result = new System.Text.StringBuilder();

			foreach (char currentChar in filename)
			{
				if (Array.Exists(fileNameChars, ch => currentChar == ch))
				{
					result.Append("-"); // replace invalid chars
					continue;
				}
				// Path characters are checked as well, so any character in either list gets
				// replaced.
				if (Array.Exists(pathChars, ch => currentChar == ch))
				{
					result.Append("-"); // replace invalid chars
					continue;
				}
				result.Append(currentChar);
			}
			return result.ToString();
		}

		/// <summary>
		/// Formats the text with the current culture.
		/// </summary>
		public static string FormatLanguageSpecific(this string format, params object[] args)
		{
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, format, args);
		}
	}
}
