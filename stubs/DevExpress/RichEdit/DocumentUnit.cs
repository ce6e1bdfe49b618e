// Stand-in for DevExpress.Office.DocumentUnit.
namespace DevExpress.Office
{
    public enum DocumentUnit
    {
        Document,
        Inch,
        Millimeter,
        Centimeter,
        Point
    }
}
