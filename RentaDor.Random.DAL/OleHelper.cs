/*
 * Runs SQL against the Access database file: each method opens a new OleDb connection from the
 * shared connection string, runs one statement or batch, and closes it again. ExecuteReader and
 * OpenCon are the exceptions, handing an open connection to the caller. The DAL classes build SQL
 * text and parameter arrays and pass them to ExecuteNonQuery, ExecuteDataTable or
 * ExecuteTransaction, and GetMaxID builds on ExecuteScalar. No connection or transaction is shared
 * between calls, so two separate calls are never atomic together.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.IO;

namespace RentaDor.Random.DAL
{
    public class OleHelper
    {
        /// <summary>
        /// Built once, when the class is first used. GetFullPath resolves the relative path against
        /// the process's current directory at that moment, so a different working directory at
        /// start-up points at a different file.
        /// </summary>
        private static readonly string conStr = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + System.IO.Path.GetFullPath(@"Core\Data\database.mdb");//路径

        /// <summary>
        /// Maps a C# null to DBNull.Value for use as a parameter value; any other object passes
        /// through unchanged.
        /// </summary>
        public static object ToDBValue(object obj)//改成数据库中的Null
        {
            if (obj == null)
                return DBNull.Value;
            else
                return obj;
        }

        /// <summary>
        /// The inverse of ToDBValue: a DBNull.Value read from a row becomes null.
        /// </summary>
        public static object FromDBValue(object obj)//数据库Null改成程序中的Null
        {
            if (obj == DBNull.Value)
                return null;
            else
                return obj;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static string EscapeSql(string value)
        {
            // A null input becomes an empty string, so callers that quote it inline store ''
            // rather than a database null.
            if (value == null)
                return "";
            // Doubling single quotes keeps a value inside its quoted SQL literal; for example, a'b
            // becomes a''b.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 获得将要插入的ID值
        /// </summary>
        /// <param name="TableName"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public static int GetMaxID(string TableName, string FieldName)//Max最大函数  取出最大的键
        {
            // The table and column names are concatenated rather than parameterised, so they must
            // be valid identifiers supplied by code.
            string strSql = "Select MAX(" + FieldName + ") From " + TableName;

            OleDbParameter[] parameters = { };
            object obj = OleHelper.ExecuteScalar(strSql, parameters);
            // MAX over an empty table, or over a column holding only nulls, yields DBNull, and the
            // result is 0. Otherwise the result is the maximum plus one, so 7 gives 8. The cast
            // requires the column to be a 32-bit integer.
            if (obj == DBNull.Value)
                return 0;
            else
                return (int)obj + 1;
        }

        #region ExecuteNonQuery

        /// <summary>
        /// 执行增、删、改类的SQL语句，返回影响的行数
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string sql, params OleDbParameter[] parameters)
        {
            using (OleDbConnection con = new OleDbConnection(conStr))
            {
                con.Open();//打开连接
                using (OleDbCommand cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;//将要执行的SQL语句
                    // Parameters are appended in array order, which is the order in which OleDb
                    // binds them to the placeholders.
                    cmd.Parameters.AddRange(parameters);
                    return cmd.ExecuteNonQuery();
                }//Using_Cmd
            }//Using_Con
        }
        #endregion
        #region ExecuteScalar

        /// <summary>
        /// 执行单行单列类型的SQL语句，返回第1行第1列的数据。
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string sql, params OleDbParameter[] parameters)
        {
            using (OleDbConnection con = new OleDbConnection(conStr))
            {
                con.Open();
                using (OleDbCommand cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Parameters.AddRange(parameters);
                    // Returns the first column of the first row, or null when the query returns no
                    // rows.
                    return cmd.ExecuteScalar();
                }
            }
        }
        #endregion
        #region ExecuteDataTable

        /// <summary>
        /// 执行多行多列类型的SQL语句，返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static DataTable ExecuteDataTable(string sql, params OleDbParameter[] parameters)
        {
            using (OleDbConnection con = new OleDbConnection(conStr))
            {
                con.Open();
                using (OleDbCommand cmd = con.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.Parameters.AddRange(parameters);
                    OleDbDataAdapter da = new OleDbDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    // Fill reads all rows before the connection is disposed, so the returned table
                    // stays usable after this method exits.
                    da.Fill(ds);//使用数据适配器组成数据集
                    return ds.Tables[0];//由数据集转成数据表格
                }
            }
        }

        #endregion
        #region ExecuteReader

        /// <summary>
        /// 执行SQL语句，返回数据阅读器,在调用函数后要记得关闭！！！
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static OleDbDataReader ExecuteReader(string sql, params OleDbParameter[] parameters)
        {
            // The connection is not in a using block: it stays open after return, closes when the
            // caller closes the reader, and is closed here when executing fails.
            OleDbConnection con = new OleDbConnection(conStr);
            con.Open();
            OleDbCommand cmd = con.CreateCommand();
            try
            {
                cmd.CommandText = sql;
                if (parameters != null)
                    cmd.Parameters.AddRange(parameters);
                // CloseConnection ties the connection's lifetime to the reader, so closing the
                // reader also closes the connection.
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                con.Close();
                // The caller receives a plain Exception carrying only the original message; the
                // original type and inner exception are not passed on.
                throw new Exception(ex.Message);
            }
        }

        #endregion
        #region ExecuteTransaction

        /// <summary>
        /// 批量处理SQL语句事务
        /// </summary>
        /// <param name="sql"></param>
        public static void ExecuteTransaction(string[] sql)
        {
            using (OleDbConnection con = new OleDbConnection(conStr))
            {
                try
                {
                    con.Open();
                    // Every statement below runs on this one transaction, and Commit is reached
                    // only if all of them succeed.
                    OleDbTransaction Tran = con.BeginTransaction();
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.Connection = con;
                        cmd.Transaction = Tran;
                        for (int i = 0; i < sql.Length; i++)
                        {
                            cmd.CommandText = sql[i];
                            cmd.ExecuteNonQuery();
                        }
                        // If any statement throws, Commit is skipped and disposing the connection
                        // rolls back the uncommitted work, so the batch applies all or nothing.
                        Tran.Commit();
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
        #endregion
        #region OpenCon

        /// <summary>
        /// 获得打开的连接
        /// </summary>
        /// <returns></returns>
        public static OleDbConnection OpenCon()
        {
            OleDbConnection con = new OleDbConnection(conStr);
            if (con.State != ConnectionState.Open)
            {
                con.Open();
            }
            // The caller owns the returned open connection and must close or dispose it.
            return con;
        }
        #endregion
    }
}
