/*
 * Stores house numbers with their area and a Flag in T_House, using OleHelper for every database
 * call. New rows start with Flag false. The single-row Update and the batched Transaction set Flag
 * true, and the batch runs all its updates inside one database transaction. Reads map columns by
 * position, and GetList numbers the returned rows from 1 instead of using a stored key.
 */
using System;
using System.Collections.Generic;
using RentaDor.Random.MODEL;
using System.Data.OleDb;
using System.Data;

namespace RentaDor.Random.DAL
{
    //T_House
    /// <summary>
    /// 门牌号码数据访问类
    /// </summary>
    public class HouseDAL
    {
        #region  Updates
        /// <summary>
        /// 修改门牌Flag
        /// </summary>
        /// <param name="house"></param>
        /// <returns></returns>
        public bool Update(string house)
        {
            // Flag is set true on every row whose House matches. True is returned only when
            // exactly one row matched, so both an unknown house and a duplicated one give false.
            string strSql = "Update T_House Set Flag=true Where House=@House";
            OleDbParameter[] parameters = { 
                                           new OleDbParameter("@House",house)
                                          };
            int result = OleHelper.ExecuteNonQuery(strSql, parameters);
            if (result == 1)
                return true;
            else
                return false;
        }
        #endregion
        #region Inserts

        /// <summary>
        /// 插入实体类
        /// </summary>
        /// <param name="house"></param>
        /// <returns></returns>
        public bool Insert(T_House house)
        {
            // Flag is always stored as false whatever the model holds, and AddTime and Id are not
            // written here.
            string strSql = "Insert Into T_House(House,Area,Flag) Values(@House,@Area,@Flag)";
            OleDbParameter[] parameters = { 
                                            new OleDbParameter("@House",house.House),
                                            new OleDbParameter("@Area",house.Area),
                                            new OleDbParameter("@Flag",false)
                                          };
            int result = OleHelper.ExecuteNonQuery(strSql, parameters);
            if (result == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 批量修改Flag
        /// </summary>
        /// <param name="list"></param>
        public void Transaction(List<T_House> list)
        {
            // No parameters are used here. Each House is quoted inline after EscapeSql doubles its
            // single quotes, so a value a'1 becomes 'a''1'. There is one statement per list item,
            // and an empty list gives an empty array that changes nothing.
            string[] strSql = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                strSql[i] = "Update T_House Set Flag=true Where House='" + OleHelper.EscapeSql(list[i].House) + "'";
            }
            // Either every update is committed or, if one throws, none is and the exception
            // reaches the caller.
            OleHelper.ExecuteTransaction(strSql);
        }
        #endregion
        #region GetModel

        /// <summary>
        /// 获取实体类
        /// </summary>
        /// <param name="house"></param>
        /// <returns></returns>
        public T_House GetOne(string house)
        {
            string strSql = "Select * From T_House Where House=@House";
            OleDbParameter[] parameters = {
                                            new OleDbParameter("@House",house)
                                           };
            DataTable table = OleHelper.ExecuteDataTable(strSql,parameters);
            // Throws when no row matches, and when several match only the first one returned is
            // used. The ordinals are 0 House, 1 Area, 2 Flag, 3 AddTime, and Id is left unset.
            DataRow row = table.Rows[0];
            T_House model = new T_House();
            model.House = (string)row[0];
            model.Area = (string)row[1];
            model.Flag = (bool)row[2];
            model.AddTime = (DateTime)row[3];
            return model;
        }

        public List<T_House> GetList()
        {
            string strSql = "Select * From T_House";
            OleDbParameter[] parameters = {
                                          };
            DataTable table = OleHelper.ExecuteDataTable(strSql,parameters);
            List<T_House> listModel = new List<T_House>();
            // Id is the 1-based position in this result, not a database key, so the same house can
            // get a different Id after rows are added or deleted.
            int i = 1;
            foreach (DataRow row in table.Rows)
            {
                T_House model = new T_House();
                model.Id = i;
                model.House = (string)row[0];
                model.Area = (string)row[1];
                model.Flag = (bool)row[2];
                model.AddTime = (DateTime)row[3];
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
            string strSql = "Delete From T_House";
            OleDbParameter[] parameters = { };

            // Removes every house and returns how many rows were deleted.
            return OleHelper.ExecuteNonQuery(strSql, parameters);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="house"></param>
        /// <returns></returns>
        public int Delete(string house)
        {
            string strSql = "Delete From T_House Where House=@House";
            OleDbParameter[] parameters = {
                                            new OleDbParameter("@House",house)
                                          };

            // Returns the number of rows removed, which is 0 when the house is unknown.
            return OleHelper.ExecuteNonQuery(strSql, parameters);
        }
        #endregion
    }//Class_end
}
