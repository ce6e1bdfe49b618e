// Stand-in for DevExpress.Xpo.XpoDefault: makes the data layer for a connection string.
using System;
using DevExpress.Xpo.DB;

namespace DevExpress.Xpo
{
    public static class XpoDefault
    {
        /// <summary>
        /// The database engines of the connection providers are not used: the objects are kept in
        /// an XML file at the connection string's Data Source (a file inside it when that is a folder).
        /// </summary>
        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption)
        {
            string path = ConnectionString.GetDataSource(connectionString);
            if (string.IsNullOrEmpty(path))
                throw new ArgumentException("The connection string names no Data Source.", "connectionString");
            return new XmlFileDataLayer(path);
        }
    }
}
