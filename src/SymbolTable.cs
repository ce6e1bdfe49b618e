/*
 * Holds one shared static map from string keys to integers.
 */
using System.Collections.Generic;

#pragma warning disable

internal class SymbolTable
{
	internal static Dictionary<string, int> Entries;
}
