/*
 * Gives Access, SQL Server and Excel files one set of record operations over a single OLE DB
 * connection. Each subclass constructor fills Connect and then calls BuildConnect, so the
 * connection exists before any method runs. Every operation pastes the caller's table and column
 * names into the SQL text and sends the values as positional ? parameters. It opens the connection
 * for that call only and reports failure as -1 or null.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace NorlaRia.EVNORA {
    public class WDataBase {
        //定义一个OLE数据库连接用于所有数据库
        OleDbConnection oleconn;
        //定义一个连接对象字符串
        protected String Connect;
        /// <summary>
        /// Must run after Connect is set; the base never calls it itself, so a subclass that skips
        /// it leaves the connection null.
        /// </summary>
        protected void BuildConnect() {
            //实例化数据库连接
            oleconn = new OleDbConnection(Connect);
        }
        /// <summary>
        /// Returns true only when Open succeeds and the state reads Open; the connection is closed
        /// again on both paths.
        /// </summary>
        public bool TestConnect( out String ErrString) {
            ErrString = "";
            bool Back;
            //执行连接状态测试，DLL调用者可以根据需要执行
            try {
                oleconn.Open();
                //获取当前连接状态
                if (ConnectionState.Open == oleconn.State) {
                    Back = true;
                }
                else {
                    Back = false;
                }
                oleconn.Close();
            }
            catch (Exception e) {
                oleconn.Close();
                ErrString = e.Message;
                Back = false;
            }
            return Back;
        }
        public DataTable GetDataTablebyKnowData(String WantKnowDataName, String KnowData, String KnowDataName, String Table, out String ErrString) {
            ErrString = "";
            //根据已知条件获得返回数育组织成datatatable
            DataTable Back_DataTable = new DataTable();
            String SqlSelect;
            // Only the condition value is a parameter; WantKnowDataName is pasted in as is, so it
            // can list several columns such as "Name, Age".
            SqlSelect = " Select " + WantKnowDataName + " FROM " + Table + "  WHERE  " + KnowDataName + " =?";
            try {
                //执行查询
                OleDbCommand Oledbcommand;
                Oledbcommand = new OleDbCommand(SqlSelect, oleconn);
                Oledbcommand.Parameters.AddWithValue("?", KnowData ?? "");
                //建立数据适配器
                OleDbDataAdapter Da;
                // Nothing opens the connection here because DataAdapter.Fill opens a closed
                // connection itself and closes it when done.
                Da = new OleDbDataAdapter(Oledbcommand);
                Da.Fill(Back_DataTable);
                return Back_DataTable;
            }
            catch (Exception e) {
                ErrString = e.Message;
                return null;
            }
        }
        public int UpDatabyKnowData(String KnowData, String KnowDataName, String Table, String NeedUpData, String NeedUpDataName, out String ErrString) {
            ErrString = "";
            try {
                oleconn.Open();
                String SqlSelect;
                SqlSelect = "UPDATE "+Table+" SET "+NeedUpDataName+" = ? WHERE "+KnowDataName+" =?";
                OleDbCommand Oledbcommand;
                Oledbcommand = new OleDbCommand(SqlSelect, oleconn);
                // OLE DB matches ? markers by position, not name, so the new value must be added
                // before the key to fit SET ... = ? WHERE ... = ?.
                Oledbcommand.Parameters.AddWithValue("?", NeedUpData ?? "");
                Oledbcommand.Parameters.AddWithValue("?", KnowData ?? "");
                int Back;
                // Returns the number of rows changed, which is 0 when no row has the given key.
                Back = Oledbcommand.ExecuteNonQuery();
                oleconn.Close();
                return Back;
            }
            catch (Exception e) {
                oleconn.Close();
                ErrString = e.Message;
                return -1;
            }
        }
        public int InsertData( String InsertData, String InsertDataName, String Table, out String ErrString) {
            ErrString = "";
            try {
                oleconn.Open();
                String SqlSelect;
                SqlSelect = "INSERT INTO  " + Table + " ( "+InsertDataName+" ) VALUES ( ?)";
                OleDbCommand Oledbcommand;
                Oledbcommand = new OleDbCommand(SqlSelect, oleconn);
                Oledbcommand.Parameters.AddWithValue("?", InsertData ?? "");
                int i;
                i = Oledbcommand.ExecuteNonQuery();
                oleconn.Close();
                return i;
            }
            catch (Exception e) {
                oleconn.Close();
                ErrString = e.Message;
                return -1;
            }
        }
        public int DeletebyDelData(String DelDataName,String DelData,String Table, out String ErrString) {
            ErrString = "";
            try {
                oleconn.Open();
                //根据条件删除数据

                String SqlSelect;
                SqlSelect="DELETE FROM "+Table +" WHERE "+DelDataName+" =?";
                
                OleDbCommand Oledbcommand;
                Oledbcommand = new OleDbCommand(SqlSelect, oleconn);
                Oledbcommand.Parameters.AddWithValue("?", DelData ?? "");
                int Back;
                Back = Oledbcommand.ExecuteNonQuery();
                oleconn.Close();
                return Back;
            }
            catch (Exception e) {
                oleconn.Close();
                ErrString = e.Message;
                return -1;
            }
        }
        
    }
    /// <summary>
    /// ACCESS类
    /// </summary>
    public class WAccess : WDataBase {
        private String AccessFile;
        public WAccess( String FilePath) {
            AccessFile = FilePath;
            Connect = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+AccessFile;
            BuildConnect();
        }

    }
    /// <summary>
    /// SQL 类
    /// </summary>
    public class WSql : WDataBase {
        String Sever_IP;
        String Sql_Name;
        String Sql_User;
        String Sql_Paw;
        public WSql( String SeverIP,String SqlName,String User, String Password) {
            Sever_IP = SeverIP;
            Sql_Name = SqlName;
            Sql_User = User;
            Sql_Paw = Password;
            // Assembles the SQL Server connection string for the sqloledb provider from the
            // server, login and catalog values.
            Connect = "Provider=sqloledb;Data Source=" + Sever_IP + ";User Id=" + Sql_User + ";Password=" + Sql_Paw + ";;Initial Catalog=" + Sql_Name;
            BuildConnect();

        }
    }
    /// <summary>
    /// Execl 类
    /// </summary>
    public class WExcel : WDataBase {
        String ExcelFile;
        public WExcel(String FilePath) {
            ExcelFile = FilePath;
            // Opens the workbook through Jet with Excel 8.0 extended properties; the embedded
            // quotes keep the semicolon-separated options inside one property value.
            Connect="Provider=Microsoft.Jet.OLEDB.4.0; Data Source="+ExcelFile+";"+"Extended Properties=\"Excel 8.0;HDR=False;IMEX=2;\"";
            BuildConnect();
        }
    }
}
