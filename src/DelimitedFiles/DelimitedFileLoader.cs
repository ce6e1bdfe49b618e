/*
 * Loads one delimited text file into a DataSet holding a single table named after the file, with
 * every column typed as string. ReadLines reads the whole file again on each LoadTables call and
 * drops lines that are not data. LoadTables then picks the separator and builds the columns from
 * the first remaining line, and adds every line as a row. The base class's GetHasHeaderRow decides
 * whether that first line names the columns or is kept as data.
 */
namespace DelimitedFiles
{
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class DelimitedFileLoader : Data.OleDbSchemaSource
    {
        private readonly string tableName;
        private readonly string columnPrefix;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelimitedFileLoader(string fileName) : base(fileName)
        {
            // Example: "data/orders.csv" gives "orders", the only name GetTableNames reports and
            // the name LoadTables gives its table.
            this.tableName = Path.GetFileNameWithoutExtension(fileName);
            this.columnPrefix = "Column";
        }

        /// <summary>
        /// The file is read directly by LoadTables and GetTableNames, so no connection is opened and
        /// the file path stands for the connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string BuildConnectionString()
        {
            return this.GetFilePath();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool IsAvailable()
        {
            return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool IsSchemaReadable()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string[] GetTableNames()
        {
            return new string[] {
                tableName
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] ReadLines()
        {
            if (!File.Exists(this.GetFilePath()))
            {
                // A missing file raises FileNotFoundException, with the path put into the
                // File0CannotBeFound text.
                throw new FileNotFoundException(string.Format(Polenter.Cytenia.Sentences.File0CannotBeFound, this.GetFilePath()));
            }
            string[] lines = File.ReadAllLines(this.GetFilePath());
            // Filtering here makes lines[0] in LoadTables the first data line, so leading blank or
            // caption lines never become the header.
            return (
                from line in lines
                where IsDataLine(line)
                select line).ToArray<string>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DataSet LoadTables(params string[] tableNames)
        {
            // The table is added before any reading, so a file with no data lines yields one table
            // with no columns or rows. The tableNames argument is not consulted.
            DataSet dataSet = new DataSet();
            DataTable table = new DataTable(this.tableName);
            dataSet.Tables.Add(table);
            string[] lines = this.ReadLines();
            if (lines.Length == 0)
            {
                return dataSet;
            }
            char[] separator = this.DetectSeparator(lines[0]);
            string[] values = this.SplitLine(lines[0], separator);
            this.AddColumns(table, values);
            // The loop visits lines[0] again: with a header it is skipped, because it already
            // named the columns; without one it becomes the first row. Example: "a;b" then "1;2"
            // with no header gives Column1 and Column2 with rows (a,b) and (1,2).
            bool firstLineDone = false;
            foreach (string line in lines)
            {
                values = this.SplitLine(line, separator);
                if (firstLineDone)
                {
                    table.Rows.Add(values);
                    continue;
                }
                if (!this.GetHasHeaderRow())
                {
                    table.Rows.Add(values);
                }
                firstLineDone = true;
            }
            return dataSet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddColumns(DataTable table, IEnumerable<string> fields)
        {
            int index = 1;
            foreach (string field in fields)
            {
                string columnName = this.GetHasHeaderRow() ? field : string.Format("{0}{1}", this.columnPrefix, index);
                DataColumn column = new DataColumn(columnName, typeof(string));
                table.Columns.Add(column);
                index++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private char[] DetectSeparator(string line)
        {
            // Tab, semicolon and pipe are tried in that order, and the first that yields more than
            // one piece wins. For "x;y|z" that is semicolon. If none splits the line, tab is
            // returned and each line becomes one value.
            char[] separator = new char[] {
                '\t'
            };
            if (this.SplitLine(line, separator).Length > 1)
            {
                return separator;
            }
            separator = new char[] {
                ';'
            };
            if (this.SplitLine(line, separator).Length > 1)
            {
                return separator;
            }
            separator = new char[] {
                '|'
            };
            if (this.SplitLine(line, separator).Length > 1)
            {
                return separator;
            }
            return new char[] {
                '\t'
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string[] SplitLine(string line, char[] separator)
        {
            // String.Split keeps empty entries, so "a;;b" gives three values.
            return line.Split(separator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsDataLine(string line)
        {
            if (string.IsNullOrEmpty(line))
            {
                return false;
            }
            if (string.IsNullOrWhiteSpace(line))
            {
                return false;
            }
            // StartsWith with an empty string is true for every line, so the emptiness guard keeps
            // an empty caption from dropping all lines.
            if (!string.IsNullOrEmpty(Polenter.Cytenia.Captions.Table) && line.StartsWith(Polenter.Cytenia.Captions.Table))
            {
                return false;
            }
            return !line.StartsWith("Table:");
        }
    }
}
