/*
 * Stand-in for System.Data.OleDb (the ACE, Jet and sqloledb providers are Windows components;
 * Mono's OleDb throws NotImplementedException). Compiled into the program, with only the members
 * that the program and NorlaRia call. It hands the work on:
 * - a source whose Extended Properties name Excel is an .xlsx workbook read and written with
 *   ClosedXML: on Open each worksheet becomes a table [Name$] of an in-memory SQLite database
 *   (with HDR=YES the first row names the columns, else they are F1, F2, ...), the SQL runs there
 *   with its ? parameters in order, and a statement that changed rows writes the sheets back;
 * - any other source is an SQLite database file (Mono.Data.Sqlite): Data Source, or for
 *   sqloledb the Initial Catalog; nothing is dialled.
 */
#pragma warning disable CS0436
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private readonly string m_file;
        private readonly bool m_excel;
        private readonly bool m_header;
        private XLWorkbook m_workbook;
        internal SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string Get(string key) { object v; return builder.TryGetValue(key, out v) ? v.ToString() : ""; }
            string properties = Get("Extended Properties");
            m_excel = properties.IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0;
            m_header = !Regex.IsMatch(properties, @"HDR\s*=\s*(NO|FALSE)", RegexOptions.IgnoreCase);
            m_file = Get("Provider").Equals("sqloledb", StringComparison.OrdinalIgnoreCase) ? Get("Initial Catalog") : Get("Data Source");
        }

        public ConnectionState State
        {
            get { return Sqlite != null ? ConnectionState.Open : ConnectionState.Closed; }
        }

        public void Open()
        {
            if (Sqlite != null)
                throw new InvalidOperationException("The connection is already open.");
            if (!m_excel)
            {
                Sqlite = new SqliteConnection("Data Source=" + m_file);
                Sqlite.Open();
                return;
            }
            m_workbook = new XLWorkbook(m_file);
            Sqlite = new SqliteConnection("Data Source=:memory:");
            Sqlite.Open();
            foreach (IXLWorksheet sheet in m_workbook.Worksheets)
            {
                int columns = sheet.LastColumnUsed()?.ColumnNumber() ?? 0;
                int rows = sheet.LastRowUsed()?.RowNumber() ?? 0;
                if (columns == 0)
                    continue;
                var names = Enumerable.Range(1, columns)
                    .Select(c => m_header && sheet.Cell(1, c).GetString() != "" ? sheet.Cell(1, c).GetString() : "F" + c);
                Run("CREATE TABLE [" + sheet.Name + "$] (" + string.Join(", ", names.Select(n => "[" + n + "]")) + ")");
                string insert = "INSERT INTO [" + sheet.Name + "$] VALUES (" + string.Join(", ", Enumerable.Repeat("?", columns)) + ")";
                for (int r = m_header ? 2 : 1; r <= rows; r++)
                    Run(insert, Enumerable.Range(1, columns).Select(c => ValueOf(sheet.Cell(r, c))).ToArray());
            }
        }

        public void Close()
        {
            if (Sqlite != null)
                Sqlite.Dispose();
            Sqlite = null;
            m_workbook = null;
        }

        private static object ValueOf(IXLCell cell)
        {
            XLCellValue value = cell.Value;
            if (value.IsBlank) return null;
            if (value.IsNumber) return value.GetNumber();
            if (value.IsBoolean) return value.GetBoolean();
            return cell.GetString();
        }

        private void Run(string sql, params object[] values)
        {
            using (SqliteCommand command = Command(sql, values))
                command.ExecuteNonQuery();
        }

        internal SqliteCommand Command(string sql, IEnumerable<object> values)
        {
            var command = new SqliteCommand(sql, Sqlite);
            foreach (object value in values)
                command.Parameters.Add(new SqliteParameter { Value = value ?? DBNull.Value });
            return command;
        }

        /// <summary>Writes every table back to its worksheet after a statement changed rows.</summary>
        internal void Changed()
        {
            if (!m_excel)
                return;
            foreach (IXLWorksheet sheet in m_workbook.Worksheets)
            {
                if (sheet.LastColumnUsed() == null)
                    continue;
                var table = new DataTable();
                using (var adapter = new SqliteDataAdapter(Command("SELECT * FROM [" + sheet.Name + "$]", new object[0])))
                    adapter.Fill(table);
                int first = m_header ? 2 : 1;
                int last = sheet.LastRowUsed().RowNumber();
                for (int r = 0; r < table.Rows.Count; r++)
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        object value = table.Rows[r][c];
                        IXLCell cell = sheet.Cell(first + r, c + 1);
                        if (value is double || value is long)
                            cell.Value = Convert.ToDouble(value);
                        else if (value is bool)
                            cell.Value = (bool)value;
                        else
                            cell.Value = value == DBNull.Value ? Blank.Value : (XLCellValue)value.ToString();
                    }
                for (int r = first + table.Rows.Count; r <= last; r++)
                    sheet.Row(r).Clear(XLClearOptions.Contents);
            }
            m_workbook.Save();
        }
    }

    /// <summary>
    /// The collection keeps only the values, in order. In this stub AddWithValue returns nothing,
    /// while in System.Data.OleDb it returns the OleDbParameter it added.
    /// </summary>
    public class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        /// <summary>OLE DB parameters are positional: the name is not used.</summary>
        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
        }
    }

    public class OleDbCommand
    {
        public OleDbCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection) : this(cmdText)
        {
            Connection = connection;
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteNonQuery requires an open connection.");
            int changed;
            using (SqliteCommand command = Connection.Command(CommandText, Parameters.Values))
                changed = command.ExecuteNonQuery();
            if (changed > 0)
                Connection.Changed();
            return changed;
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
            : this(new OleDbCommand(selectCommandText, selectConnection))
        {
        }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            return Fill(adapter => adapter.Fill(dataTable));
        }

        public int Fill(DataSet dataSet)
        {
            return Fill(adapter => adapter.Fill(dataSet));
        }

        /// <summary>Opens a closed connection for the query and closes it again, as Fill does.</summary>
        private int Fill(Func<SqliteDataAdapter, int> fill)
        {
            // If the SelectCommand or its connection is missing, this stub fails with
            // NullReferenceException, while the System.Data.OleDb adapter throws
            // InvalidOperationException.
            OleDbConnection connection = SelectCommand.Connection;
            bool opened = connection.State == ConnectionState.Closed;
            if (opened)
                connection.Open();
            try
            {
                using (SqliteCommand command = connection.Command(SelectCommand.CommandText, SelectCommand.Parameters.Values))
                using (var adapter = new SqliteDataAdapter(command))
                    return fill(adapter);
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }
    }
}
