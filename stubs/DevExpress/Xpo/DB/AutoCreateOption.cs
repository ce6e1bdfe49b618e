// Stand-in for DevExpress.Xpo.DB.AutoCreateOption: the store is created when it is missing.
namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption
    {
        DatabaseAndSchema
    }
}
