/*
 * Reads and writes the single configuration row of T_Config through static OleHelper calls, each
 * of which opens and closes its own connection. The three Update overloads all target the row
 * whose ID is 1 and report success only when exactly one row changed. GetOne and GetList read
 * whichever row the unfiltered query returns first and map its columns by position. Every read
 * throws when the table is empty, and every write returns false when no row has ID 1.
 */
using System;
using System.Collections.Generic;
using RentaDor.Random.MODEL;
using System.Data.OleDb;
using System.Data;

namespace RentaDor.Random.DAL
{
    //T_Config
    /// <summary>
    /// 配置数据访问类
    /// </summary>
    public class ConfigDAL
    {
        #region  Updates

        /// <summary>
        /// 修改配置
        /// </summary>
        /// <param name="config"></param>
        /// <returns></returns>
        public bool Update(T_Config config)
        {
            // OleDb binds parameters by position, not by name, so the array below must list its
            // values in the same order as the @ placeholders in this statement.
            string strSql = "Update T_Config Set MaxNum=@MaxNum,RegKey=@RegKey,Company=@Company,ReportName=@ReportName,NeedNum=@NeedNum,CurrentCount=@CurrentCount Where ID=1";
            OleDbParameter[] parameters = { 
                                           new OleDbParameter("@MaxNum",config.MaxNum),
                                           new OleDbParameter("@RegKey",config.RegKey),
                                           new OleDbParameter("@Company",config.Company),
                                           new OleDbParameter("@ReportName",config.ReportName),
                                           new OleDbParameter("@NeedNum",config.NeedNum),
                                           new OleDbParameter("@CurrentCount",config.CurrentCount) 
                                          };
            int result = OleHelper.ExecuteNonQuery(strSql, parameters);
            // Success means exactly one changed row; a count of zero, when no row has ID 1, gives
            // false.
            if (result == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 修改结果已添加数
        /// </summary>
        /// <param name="count"></param>
        /// <param name="neednum"></param>
        /// <returns></returns>
        public bool Update(int count,int neednum)
        {
            // Only CurrentCount and NeedNum change, and MaxNum, RegKey, Company and ReportName
            // keep their stored values. The parameters follow placeholder order, with CurrentCount
            // first.
            string strSql = "Update T_Config Set CurrentCount=@CurrentCount,NeedNum=@NeedNum Where ID=1";
            OleDbParameter[] parameters = { 
                                            new OleDbParameter("@CurrentCount",count),
                                            new OleDbParameter("@NeedNum",neednum)
                                          };
            int result = OleHelper.ExecuteNonQuery(strSql, parameters);
            if (result == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 修改结果已添加数
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public bool Update(int count)
        {
            // Touches only CurrentCount and returns false when no row with ID 1 exists.
            string strSql = "Update T_Config Set CurrentCount=@CurrentCount Where ID=1";
            OleDbParameter[] parameters = { 
                                            new OleDbParameter("@CurrentCount",count)
                                          };
            int result = OleHelper.ExecuteNonQuery(strSql, parameters);
            if (result == 1)
                return true;
            else
                return false;
        }
        #endregion
        #region GetModel

        /// <summary>
        /// 获取实体类
        /// </summary>
        /// <returns></returns>
        public T_Config GetOne()
        {
            // With no WHERE or ORDER BY, this takes the first row the provider returns, which need
            // not be ID 1. With an empty table, Rows[0] throws.
            string strSql = "Select * From T_Config";
            OleDbParameter[] parameters = { };
            DataTable table = OleHelper.ExecuteDataTable(strSql, parameters);
            DataRow row = table.Rows[0];
            T_Config model = new T_Config();
            // Columns are read by ordinal, so this mapping depends on T_Config's column order: 0
            // Id, 1 MaxNum, 2 RegKey, 3 Company, 4 ReportName, 5 CurrentCount, 6 NeedNum.
            model.Id = (int)row[0];
            model.MaxNum = (int)row[1];
            // The three text columns turn a database null into an empty string. The integer
            // columns have no such guard, and a null in one of them makes its cast throw.
            model.RegKey = row[2] == DBNull.Value ? "" : (string)row[2];
            model.Company = row[3] == DBNull.Value ? "" : (string)row[3];
            model.ReportName = row[4] == DBNull.Value ? "" : (string)row[4];
            model.CurrentCount = (int)row[5];
            model.NeedNum = (int)row[6];
            return model;
        }

         /// <summary>
        /// 获取实体类
        /// </summary>
        /// <returns></returns>
        public List<T_Config> GetList()
        {
            string strSql = "Select * From T_Config";
            OleDbParameter[] parameters = { };
            DataTable table = OleHelper.ExecuteDataTable(strSql, parameters);
            // This is the same single-row read as GetOne: only the first row is mapped, so the
            // list always holds exactly one element and any other rows are ignored.
            DataRow row = table.Rows[0];
            T_Config model = new T_Config();
            model.Id = (int)row[0];
            model.MaxNum = (int)row[1];
            model.RegKey = row[2] == DBNull.Value ? "" : (string)row[2];
            model.Company = row[3] == DBNull.Value ? "" : (string)row[3];
            model.ReportName = row[4] == DBNull.Value ? "" : (string)row[4];
            model.CurrentCount = (int)row[5];
            model.NeedNum = (int)row[6];
            List<T_Config> listModel = new List<T_Config>();
            listModel.Add(model);
            return listModel;
        }
        #endregion
    }
}
