/// <summary>
/// File extensions the program recognises by itself.
/// </summary>
internal static class AppSystemData
{
    /// <summary>
    /// Templates are documents in the program's own format that define variables.
    /// </summary>
    public const string TemplateFileExtensionNoDot = "cytenia";

    /// <summary>
    /// A dictionary package is a ZIP archive holding a .dic/.aff pair and description.xml. It
    /// unpacks into a folder named after it without ".zip", and the dictionary list shows only
    /// folders ending in ".es".
    /// </summary>
    public const string DictonaryFileExtensionWithDot = ".es.zip";
}
