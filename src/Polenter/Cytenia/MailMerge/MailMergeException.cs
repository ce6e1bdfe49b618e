namespace Polenter.Cytenia.MailMerge
{
    using App.Cryptography;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Dient zur Speicherung der Informationen, die bei einem Fehler im 
    /// Mail Merge Prozess entstehen.
    /// </summary>
    [LicenseProvider(typeof(Licensing6.CipherLicenseProvider))]
    public class MailMergeException : Exception
    {
        /// <summary>
        /// Die Quell <see cref="DataTable"/>, die an den Konstruktor übergeben wurde.
        /// </summary>
        private readonly DataTable source;

        /// <summary>
        /// Die Kopie der <see cref="source"/>-Tabelle.
        /// </summary>
        private DataTable data;

        /// <summary>
        /// Items, für welche die Exception aufgetreten ist.
        /// </summary>
        private MailMergeExceptionItemCollection items;

        /// <summary>
        /// The source is stored before the null check, but the throw aborts construction, so no
        /// instance ever holds a null source.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MailMergeException(DataTable sourceDataTable)
        {
            this.source = sourceDataTable;
            if (sourceDataTable == null)
            {
                throw new ArgumentNullException(ResourceDecryptor.hzf(0x1748));
            }
        }

        /// <summary>
        /// Items, für welche die Exception aufgetreten ist.
        /// </summary>
        public MailMergeExceptionItemCollection Items
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.items == null)
                {
                    this.items = new MailMergeExceptionItemCollection();
                }
                return this.items;
            }
        }

        /// <summary>
        /// Liefert die <see cref="DataTable"/> via XML-(De-)Serialisierung zurück. 
        /// </summary>
        public DataTable Data
        {
            // The copy receives only the source's schema, no rows; rows arrive solely through
            // AddItem.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.data == null)
                {
                    // Created lazily and cached, so every AddItem writes into the same table.
                    this.data = new DataTable();
                    using (MemoryStream stream = new MemoryStream())
                    {
                        // The schema goes through a memory stream because DataTable offers no
                        // direct schema copy; the stream must be rewound before reading or
                        // ReadXmlSchema sees nothing.
                        this.source.WriteXmlSchema(stream);
                        stream.Seek(0L, SeekOrigin.Begin);
                        this.data.ReadXmlSchema(stream);
                    }
                }
                return this.data;
            }
        }

        /// <summary>
        /// Fügt ein Item zu <see cref="Items"/> hinzu.
        /// </summary>
        /// <param name="item">Neues MailMergeExceptionItem.</param>
        /// <param name="dataRow">Entsprechende <see cref="DataRow"/>.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddItem(MailMergeExceptionItem item, DataRow dataRow)
        {
            // The row is copied rather than added directly, because a DataRow can belong to only
            // one table.
            DataTable data = this.Data;
            DataRow row = data.NewRow();
            // Values are taken by position, which relies on the copy having the same column order
            // as the source schema.
            row.ItemArray = dataRow.ItemArray;
            data.Rows.Add(row);
            // The item points at the copied row, not at the caller's row, so later changes to the
            // source table do not affect it.
            item.DataRow = row;
            this.Items.Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static MailMergeException()
        {
            LicenseManager.Validate(typeof(MailMergeException));
        }
    }
}
