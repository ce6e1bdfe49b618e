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
    /// A dictionary package is a ZIP archive holding a .dic/.aff pair.
    /// </summary>
    public const string DictonaryFileExtensionWithDot = ".zip";
}
