// Stand-in markers for DevExpress namespaces that the program imports but uses no type of.
namespace DevExpress.Mvvm.POCO
{
    /// <summary>Marker: the namespace is imported, none of its types are used.</summary>
    public static class NamespaceMarker { }
}

namespace DevExpress.Spreadsheet
{
    /// <summary>Marker: the namespace is imported, none of its types are used.</summary>
    public static class NamespaceMarker { }
}
