/*
 * Records rows that combine a person's CID, name and street with a house and area in T_Result, and
 * reads them back through OleHelper. Insert writes one row with parameters, while Transaction
 * writes a whole list of quoted literals inside one database transaction. Reads map columns by
 * position and list the newest results first.
 */
using System;
using System.Collections.Generic;
using RentaDor.Random.MODEL;
using System.Data.OleDb;
using System.Data;

namespace RentaDor.Random.DAL
{
    //T_Result
    /// <summary>
    /// 结果数据访问类
    /// </summary>
    public class ResultDAL
    {
        #region Inserts

        /// <summary>
        /// 添加实体类
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool Insert(T_Result result)
        {
            // AddTime is not written here, and the five values bind in placeholder order. True is
            // returned only when the insert reports one row.
            string strSql = "Insert Into T_Result(CID,RealName,Street,House,Area) Values(@CID,@RealName,@Street,@House,@Area)";
            OleDbParameter[] parameters = { 
                                            new OleDbParameter("@CID",result.CID),
                                            new OleDbParameter("@RealName",result.RealName),
                                            new OleDbParameter("@Street",result.Street),
                                            new OleDbParameter("@House",result.House),
                                            new OleDbParameter("@Area",result.Area)
                                          };
            int res = OleHelper.ExecuteNonQuery(strSql, parameters);
            if (res == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 批量添加结果
        /// </summary>
        /// <param name="list"></param>
        public void Transaction(List<T_Result> list)
        {
            string[] strSql = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                // Each of the five values is escaped and wrapped in quotes. A null field is
                // therefore stored as empty text rather than a database null, and a street a'b
                // becomes 'a''b'.
                strSql[i]="Insert Into T_Result(CID,RealName,Street,House,Area) Values('"+OleHelper.EscapeSql(list[i].CID)+"','"+OleHelper.EscapeSql(list[i].RealName)+"','"+OleHelper.EscapeSql(list[i].Street)+"','"+OleHelper.EscapeSql(list[i].House)+"','"+OleHelper.EscapeSql(list[i].Area)+"')";
            }
            // The inserts are committed together, or none of them are if any statement throws. An
            // empty list commits nothing.
            OleHelper.ExecuteTransaction(strSql);
        }
        #endregion

        #region GetModel
        /// <summary>
        /// 根据CID获取结果
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public T_Result GetOne(string cid)
        {
            string strSql = "Select * From T_Result Where CID=@CID";
            OleDbParameter[] parameters = { 
                                            new OleDbParameter("@CID",cid)
                                          };
            DataTable table = OleHelper.ExecuteDataTable(strSql,parameters);
            // Throws when the CID has no result. When it has several, only the first returned row
            // is used, and because the query has no ORDER BY, which row that is depends on the
            // database.
            DataRow row = table.Rows[0];
            T_Result model = new T_Result();
            // The ordinals are 0 CID, 1 RealName, 2 Street, 3 House, 4 Area, 5 AddTime, and Id
            // stays unset.
            model.CID = (string)row[0];
            model.RealName = (string)row[1];
            model.Street = (string)row[2];
            model.House = (string)row[3];
            model.Area = (string)row[4];
            model.AddTime = (DateTime)row[5];
            return model;
        }

        public List<T_Result> GetList()
        {
            // The 1=1 condition filters nothing. Rows come with the newest AddTime first, and rows
            // with equal AddTime are ordered by CID ascending.
            string strSql = "Select * From T_Result where 1=1 order by AddTime Desc,CID Asc";
            OleDbParameter[] parameters = {
                                          };
            DataTable table = OleHelper.ExecuteDataTable(strSql, parameters);
            List<T_Result> listModel = new List<T_Result>();
            // Id is the 1-based position in this ordering, so the newest result gets Id 1.
            int i = 1;
            foreach (DataRow row in table.Rows)
            {
                T_Result model = new T_Result();
                model.Id = i;
                model.CID = (string)row[0];
                model.RealName = (string)row[1];
                model.Street = (string)row[2];
                model.House = (string)row[3];
                model.Area = (string)row[4];
                model.AddTime = (DateTime)row[5];
                listModel.Add(model);
                i++;
            }
            return listModel;
        }

        public List<T_Result> GetList(int topN)
        {
            // topN is an int, so only digits enter the SQL. Jet's TOP keeps rows tied on the sort
            // keys at the cutoff, so more than topN rows may be returned.
            string strSql = "Select Top " + topN + " * From T_Result where 1=1 order by AddTime Desc,CID Asc";
            OleDbParameter[] parameters = {
                                          };
            DataTable table = OleHelper.ExecuteDataTable(strSql, parameters);
            List<T_Result> listModel = new List<T_Result>();
            int i = 1;
            foreach (DataRow row in table.Rows)
            {
                T_Result model = new T_Result();
                model.Id = i;
                model.CID = (string)row[0];
                model.RealName = (string)row[1];
                model.Street = (string)row[2];
                model.House = (string)row[3];
                model.Area = (string)row[4];
                model.AddTime = (DateTime)row[5];
                listModel.Add(model);
                i++;
            }
            return listModel;
        }
        #endregion

        #region Delete

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            string strSql = "Delete From T_Result";
            OleDbParameter[] parameters = { };

            // Removes all results and returns how many rows were deleted.
            return OleHelper.ExecuteNonQuery(strSql, parameters);
        }
        #endregion
    }
}
