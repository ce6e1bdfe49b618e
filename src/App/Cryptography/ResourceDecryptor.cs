using System.Reflection;

namespace App.Cryptography
{
    /// <summary>
    /// Gives the program's strings by number. The table they are read from is not part of the
    /// sources, so every string member answers an empty string.
    /// </summary>
    internal static class ResourceDecryptor
    {
        internal static string GetString(int index)
        {
            return string.Empty;
        }

        internal static string hzf(int index)
        {
            return string.Empty;
        }

        internal static string Decrypt(int index)
        {
            return string.Empty;
        }

        internal static string ReadString(int index)
        {
            return string.Empty;
        }

        /// <summary>
        /// The location of the given assembly.
        /// </summary>
        internal static object hzh(object assembly)
        {
            return ((Assembly)assembly).Location;
        }
    }
}
