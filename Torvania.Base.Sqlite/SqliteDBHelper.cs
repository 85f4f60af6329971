/*
 * Wraps SQLite access for a web application. Each call reads a freshly built connection string,
 * made from the request's App_Data folder plus a configured file name. It then opens its own
 * connection and runs either caller-supplied SQL or a fixed article insert or update. Query
 * helpers return a filled DataTable, a scalar, a bool, a string or an open reader. GetMaxID and
 * Exists both build on GetSingle, and GetSqlStrSource builds on ExecuteReader. Because the
 * connection string reads HttpContext.Current, every method has to run inside an ASP.NET request.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Configuration;
using System.Text;
using System.Data.Common;
using System.Web;
namespace Torvania.Base.Sqlite
{
     
	/// <summary>
	/// Holds no fields, so one instance can serve any number of calls. Each method opens and closes
	/// its own connection, except ExecuteReader, whose connection lives as long as the reader it
	/// returns.
	/// </summary>
	public class SqliteDBHelper
	{
        /// <summary>
        /// Rebuilt on every read. MapPath resolves "../App_Data" relative to the current request's
        /// path, and the SqliteConnectionString app setting is appended with no separator added
        /// here. That setting must therefore carry its own leading separator before the file name.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                StringBuilder strbld = new StringBuilder();
                strbld.Append("Data Source=");
                strbld.Append(HttpContext.Current.Server.MapPath("../App_Data"));
                strbld.Append(ConfigurationManager.AppSettings["SqliteConnectionString"]);
                // Fixed options follow the file path: SQLite format 3, UTF-8 text, opening an
                // existing file (New=False), synchronous writes off, and pooled connections.
                strbld.Append("; Version=3; UTF8Encoding=True; New=False; Compress=True; Synchronous=Off; Password=YOUR_DB_PASSWORD; Pooling=True"); 
                return strbld.ToString();
            }
        } 

        /// <summary>
        /// 返回DataTable类型结果
        /// </summary>
        public DataTable SqlDataTable(string sqlstr)
        {
            // Fill opens the adapter's connection, reads every row into the table and closes the
            // connection again, so no explicit Open or Close is needed. The adapter is disposed
            // once the table is filled.
            SQLiteDataAdapter da = new SQLiteDataAdapter(sqlstr, ConnectionString);
            DataTable dt = new DataTable();
            da.Fill(dt);
            da.Dispose();
            return dt;
        }
        /// <summary>
        /// 返回DataTable类型结果
        /// </summary>
        public DataTable SQLiteDataAdapter(string sqlstr)
        {
            // Returns the same result as SqlDataTable and differs only in not disposing the
            // adapter. Inside this class, new SQLiteDataAdapter(...) still resolves to the library
            // type even though this method has the same name.
            SQLiteDataAdapter da = new SQLiteDataAdapter(sqlstr, ConnectionString);
            DataTable dt = new DataTable();
            da.Fill(dt);
            return dt;
        }
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxID(string FieldName, string TableName)
        {
            // The SQL itself adds 1 to the current maximum, so a maximum of 41 gives 42. On an
            // empty table max() is NULL, GetSingle maps that to null, and the method returns 1.
            // FieldName and TableName are pasted into the SQL text exactly as given.
            string strsql = "select max(" + FieldName + ")+1 from " + TableName;
            object obj = GetSingle(strsql);
            if (obj == null)
            {
                return 1;
            }
            else
            {
                // Parsed through its string form because the scalar's boxed type need not be int.
                // A result above int.MaxValue makes int.Parse throw OverflowException.
                return int.Parse(obj.ToString());
            }
        }

        /// <summary>
        /// 是否存在记录
        /// </summary>
        public bool Exists(string strSql)
        {
            // Expects a query whose first column is a number, such as a count. No row or a NULL
            // counts as 0, and any non-zero value, even a negative one, yields true. A non-numeric
            // first value makes int.Parse throw.
            object obj = GetSingle(strSql);
            int cmdresult;
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = int.Parse(obj.ToString());
            }
            if (cmdresult == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <returns>影响的行数，出错时为-1</returns>
        public int ExecuteSql(string SQLString)
        {
            // Any exception, not only SQLiteException, is caught and turned into -1. The using
            // blocks dispose the command and connection on every path, including the early
            // returns. For a successful INSERT, UPDATE or DELETE the result is the number of
            // changed rows.
            using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();
                        int rows = cmd.ExecuteNonQuery();
                        return rows;
                    }
                    catch
                    {
                        connection.Close();
                        return -1;
                    }
                }
            }
        }





        /// <summary>
        /// 增加一个文章
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="author">作者</param>
        /// <param name="content">内容</param>
        /// <param name="source">来源地址</param>
        /// <param name="label">标签</param>
        /// <param name="handpic">缩略图</param>
        /// <param name="menuid">模块ID</param>
        /// <param name="type">模块名</param>
        /// <param name="addtime">入库时间</param>
        /// <param name="description">摘要文本</param>
        public int ExecuteParameterAddArticles(string title, string author, string content,
            string source, string label, string handpic, string menuid, string type, string addtime, string description)
        {
            // Inserts one articles row with ten columns and returns ExecuteNonQuery's count, which
            // is 1 for a successful insert. Exceptions are not caught here, but the using block
            // still disposes the connection if one is thrown.
            int result = 0;
            using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(connection);
                cmd.CommandText = "insert into articles(title,addtime,author,content,menuid,source,label,handpic,type,description)values(@title,@addtime,@author,@content,@menuid,@source,@label,@handpic,@type,@description)";
                // Values are assigned by index below, so the order of these Add calls must match
                // those indexes. The SQL binds by name, so its column order does not matter.
                cmd.Parameters.Add(new SQLiteParameter("@title", DbType.String, 256));
                cmd.Parameters.Add(new SQLiteParameter("@addtime", DbType.String, 64));
                cmd.Parameters.Add(new SQLiteParameter("@author", DbType.String, 32));
                cmd.Parameters.Add(new SQLiteParameter("@content", DbType.String));
                // menuid is declared Int16 but receives the caller's string unchanged.
                cmd.Parameters.Add(new SQLiteParameter("@menuid", DbType.Int16, 4));
                cmd.Parameters.Add(new SQLiteParameter("@source", DbType.String, 128));
                cmd.Parameters.Add(new SQLiteParameter("@label", DbType.String, 128));
                cmd.Parameters.Add(new SQLiteParameter("@handpic", DbType.String, 256));
                cmd.Parameters.Add(new SQLiteParameter("@type", DbType.String, 8));
                cmd.Parameters.Add(new SQLiteParameter("@description", DbType.String, 256));
                cmd.Parameters[0].Value = title;
                cmd.Parameters[1].Value = addtime;
                cmd.Parameters[2].Value = author;
                cmd.Parameters[3].Value = content;
                cmd.Parameters[4].Value = menuid;
                cmd.Parameters[5].Value = source;
                cmd.Parameters[6].Value = label;
                cmd.Parameters[7].Value = handpic;
                cmd.Parameters[8].Value = type;
                cmd.Parameters[9].Value = description;
                result = cmd.ExecuteNonQuery();
                connection.Close();
            }
            return result;
        }
        /// <summary>
        /// 增加一个文章
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="author">作者</param>
        /// <param name="content">内容</param>
        /// <param name="source">来源地址</param>
        /// <param name="label">标签</param>
        /// <param name="handpic">缩略图</param>
        /// <param name="menuid">模块ID</param>
        /// <param name="type">模块名</param>
        /// <param name="addtime">入库时间</param>
        /// <param name="description">摘要文本</param>
        /// <param name="productUrl">推广商品连接</param>
        /// <param name="productprice">推广商品价格</param>
        public int ExecuteParameterAddArticles(string title, string author, string content,
            string source, string label, string handpic, string menuid, string type, string addtime,
            string description,string productUrl, string productprice,string pic1,string pic2,string pic3,string pic4,string pic5,string pic6)
        {
            // Performs the same insert with eight more columns: product URL, product price and
            // pic1 to pic6. The first ten parameters keep the same positions as in the shorter
            // overload.
            int result = 0;
            using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(connection);
                cmd.CommandText = "insert into articles(title,addtime,author,content,menuid,source,label,handpic,type,description,productUrl,productprice,pic1,pic2,pic3,pic4,pic5,pic6)values(@title,@addtime,@author,@content,@menuid,@source,@label,@handpic,@type,@description,@productUrl,@productprice,@pic1,@pic2,@pic3,@pic4,@pic5,@pic6)";
                cmd.Parameters.Add(new SQLiteParameter("@title", DbType.String, 256));
                cmd.Parameters.Add(new SQLiteParameter("@addtime", DbType.String, 64));
                cmd.Parameters.Add(new SQLiteParameter("@author", DbType.String, 32));
                cmd.Parameters.Add(new SQLiteParameter("@content", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("@menuid", DbType.Int16, 4));
                cmd.Parameters.Add(new SQLiteParameter("@source", DbType.String, 128));
                cmd.Parameters.Add(new SQLiteParameter("@label", DbType.String, 128));
                cmd.Parameters.Add(new SQLiteParameter("@handpic", DbType.String, 256));
                cmd.Parameters.Add(new SQLiteParameter("@type", DbType.String, 8));
                cmd.Parameters.Add(new SQLiteParameter("@description", DbType.String, 256));

                // Indexes 10 and 11 are assigned to these two, so inserting another parameter
                // before them would shift every later index.
                cmd.Parameters.Add(new SQLiteParameter("@productUrl", DbType.String, 512));
                cmd.Parameters.Add(new SQLiteParameter("@productprice", DbType.String, 512));

                // The six picture parameters take indexes 12 to 17 in declaration order. A null
                // argument is passed through as the parameter value.
                cmd.Parameters.Add(new SQLiteParameter("@pic1", DbType.String, 126));
                cmd.Parameters.Add(new SQLiteParameter("@pic2", DbType.String, 126));
                cmd.Parameters.Add(new SQLiteParameter("@pic3", DbType.String, 126));
                cmd.Parameters.Add(new SQLiteParameter("@pic4", DbType.String, 126));
                cmd.Parameters.Add(new SQLiteParameter("@pic5", DbType.String, 126));
                cmd.Parameters.Add(new SQLiteParameter("@pic6", DbType.String, 126));

                cmd.Parameters[0].Value = title;
                cmd.Parameters[1].Value = addtime;
                cmd.Parameters[2].Value = author;
                cmd.Parameters[3].Value = content;
                cmd.Parameters[4].Value = menuid;
                cmd.Parameters[5].Value = source;
                cmd.Parameters[6].Value = label;
                cmd.Parameters[7].Value = handpic;
                cmd.Parameters[8].Value = type;
                cmd.Parameters[9].Value = description;
                cmd.Parameters[10].Value = productUrl;
                cmd.Parameters[11].Value = productprice;

                cmd.Parameters[12].Value = pic1;
                cmd.Parameters[13].Value = pic2;
                cmd.Parameters[14].Value = pic3;
                cmd.Parameters[15].Value = pic4;
                cmd.Parameters[16].Value = pic5;
                cmd.Parameters[17].Value = pic6;

                result = cmd.ExecuteNonQuery();
                connection.Close();
            }
            return result;
        }

        /// <summary>
        /// 编辑文章
        /// </summary>
        public int ExecuteParameterUpdataArticles(string title, string author, string content,
            string source, string label, string handpic, string menuid,string description, string id)
        {
            // Updates the listed fields of the article whose id matches and returns the rows
            // changed, which is 0 when no row has that id. addtime, type, and the product and
            // picture columns are left untouched.
            int result = 0;
            using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
            {
                connection.Open();
                SQLiteCommand cmd = new SQLiteCommand(connection);
                cmd.CommandText = "update articles set handpic=@handpic,label=@label,source=@source,menuid=@menuid,content=@content,author=@author,title=@title,description=@description where  id=@id";
                // The Add order here differs from the SET clause order. Only the index assignments
                // below have to match it.
                cmd.Parameters.Add(new SQLiteParameter("@title", DbType.String, 256));
                cmd.Parameters.Add(new SQLiteParameter("@author", DbType.String, 32));
                cmd.Parameters.Add(new SQLiteParameter("@content", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("@menuid", DbType.Int16, 4));
                cmd.Parameters.Add(new SQLiteParameter("@source", DbType.String, 128));
                cmd.Parameters.Add(new SQLiteParameter("@label", DbType.String, 128));
                cmd.Parameters.Add(new SQLiteParameter("@handpic", DbType.String, 256));
                cmd.Parameters.Add(new SQLiteParameter("@description", DbType.String, 256));
                // id is declared Int16 and receives the caller's string. It is added last, to
                // match index 8 below.
                cmd.Parameters.Add(new SQLiteParameter("@id", DbType.Int16));
                cmd.Parameters[0].Value = title;
                cmd.Parameters[1].Value = author;
                cmd.Parameters[2].Value = content;
                cmd.Parameters[3].Value = menuid;
                cmd.Parameters[4].Value = source;
                cmd.Parameters[5].Value = label;
                cmd.Parameters[6].Value = handpic;
                cmd.Parameters[7].Value = description;
                cmd.Parameters[8].Value = id;
                result = cmd.ExecuteNonQuery();
                connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Returns the first column of the first row as text, or the literal "kong" when there is
        /// no row or reading fails. A NULL value comes back as an empty string, since
        /// DBNull.ToString() is empty. Closing the reader also closes its connection, because
        /// ExecuteReader opened it with CloseConnection.
        /// </summary>
        public string GetSqlStrSource(string SqlString)
        {
            // Called outside the try, so a failure to open or run the query propagates as the
            // plain Exception that ExecuteReader throws, rather than becoming "kong".
            SQLiteDataReader dd = ExecuteReader(SqlString);
            string str = string.Empty;
            try
            {
                if (!dd.HasRows) { dd.Close(); dd.Dispose(); return "kong"; }
                dd.Read();
                str = dd[0].ToString();
                dd.Close();
                dd.Dispose();
                return str;
            }
            catch
            {
                dd.Close();
                dd.Dispose();
                return "kong";
            }
        }

        /// <summary>
        /// 执行SQL语句,返回结果集中的第一行第一列
        /// </summary>
        public object GetSingle(string SQLString)
        {
            // Maps both no row (null) and SQL NULL (DBNull) to null, so GetMaxID and Exists only
            // have to check for null. A SQLiteException is rethrown as a plain Exception carrying
            // only its message, and other exception types propagate unchanged.
            using (SQLiteConnection connection = new SQLiteConnection(ConnectionString))
            {
                using (SQLiteCommand cmd = new SQLiteCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();
                        object obj = cmd.ExecuteScalar();
                        if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                        {
                            return null;
                        }
                        else
                        {
                            return obj;
                        }
                    }
                    catch (SQLiteException e)
                    {
                        connection.Close();
                        throw new Exception(e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        public SQLiteDataReader ExecuteReader(string strSQL)
        {
            // The connection is not wrapped in using because it must stay open after the method
            // returns. CommandBehavior.CloseConnection ties its lifetime to the reader, so the
            // caller must close or dispose the returned reader to release it.
            SQLiteConnection connection = new SQLiteConnection(ConnectionString);
            SQLiteCommand cmd = new SQLiteCommand(strSQL, connection);
            try
            {
                connection.Open();
                SQLiteDataReader myReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                return myReader;
            }
            catch (SQLiteException e)
            {
                // A failure in Open or ExecuteReader surfaces as a plain Exception holding only
                // the SQLiteException's message.
                throw new Exception(e.Message);
            }
        }

	}
}
