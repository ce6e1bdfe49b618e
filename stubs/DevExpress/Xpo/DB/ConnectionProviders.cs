// Stand-in for the DevExpress.Xpo.DB Access and SQL Server CE providers: they only name the path; the file data layer stores there.
using System.Data.Common;

namespace DevExpress.Xpo.DB
{
    public static class AccessConnectionProvider
    {
        public const string XpoProviderTypeString = "MSAccess";

        public static string GetConnectionString(string database)
        {
            return ConnectionString.Build(XpoProviderTypeString, database);
        }
    }

    public static class MSSqlCEConnectionProvider
    {
        public const string XpoProviderTypeString = "MSSqlServerCE";

        public static string GetConnectionString(string database)
        {
            return ConnectionString.Build(XpoProviderTypeString, database);
        }
    }

    internal static class ConnectionString
    {
        public const string ProviderKey = "XpoProvider";
        public const string DataSourceKey = "Data Source";

        public static string Build(string provider, string database)
        {
            var builder = new DbConnectionStringBuilder();
            builder[ProviderKey] = provider;
            builder[DataSourceKey] = database;
            return builder.ConnectionString;
        }

        public static string GetDataSource(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object value;
            return builder.TryGetValue(DataSourceKey, out value) ? (string)value : null;
        }
    }
}
