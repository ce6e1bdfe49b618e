// Stand-in for DevExpress.Utils.DefaultBoolean; the numbers are stored by the options files.
namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True = 0,
        False = 1,
        Default = 2
    }
}
