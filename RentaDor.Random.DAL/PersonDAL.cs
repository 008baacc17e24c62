/*
 * Keeps the people of T_Person, keyed by CID, each with a name, street, Flag, Deleted marker,
 * Weight and RndID, through calls to OleHelper. Insert creates rows with Flag false and Deleted
 * true. The single-row updates and the batched Transaction and TransactionDel flip those markers,
 * and the batches also write each person's RndID inside one database transaction. GetList(topN)
 * and GetListReg read flagged people in ascending or descending RndID order, GetMaxRndID supplies
 * the next RndID value, and every read maps columns by position.
 */
using System;
using System.Collections.Generic;
using RentaDor.Random.MODEL;
using System.Data.OleDb;
using System.Data;

namespace RentaDor.Random.DAL
{
    //T_Person
    /// <summary>
    /// 人员数据访问类
    /// </summary>
    public class PersonDAL
    {
        #region  Updates
        public bool Update(string cid)
        {
            // Sets Flag true on all rows with this CID. True is returned only when exactly one row
            // matched, so an unknown or duplicated CID gives false.
            string strSql = "Update T_Person Set Flag=true Where CID=@CID";
            OleDbParameter[] parameters = { 
                                           new OleDbParameter("@CID",cid)
                                          };
            int result = OleHelper.ExecuteNonQuery(strSql, parameters);
            if (result == 1)
                return true;
            else
                return false;
        }

        public bool UpdateDel(string cid)
        {
            // Sets Deleted to false, the reverse of the true value that Insert stores. The result
            // follows the same exactly-one-row rule.
            string strSql = "Update T_Person Set Deleted=false Where CID=@CID";
            OleDbParameter[] parameters = { 
                                           new OleDbParameter("@CID",cid)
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
        /// <param name="person"></param>
        /// <returns></returns>
        public bool Insert(T_Person person)
        {
            // Flag and Deleted are fixed to false and true whatever the model holds, and AddTime
            // and OrderId are not written. The seven values are bound in placeholder order.
            string strSql = "Insert Into T_Person(CID,RealName,Street,Flag,Deleted,Weight,RndID) Values(@CID,@RealName,@Street,@Flag,@Deleted,@Weight,@RndID)";
            OleDbParameter[] parameters = { 
                                            new OleDbParameter("@CID",person.CID),
                                            new OleDbParameter("@RealName",person.RealName),
                                            new OleDbParameter("@Street",person.Street),
                                            new OleDbParameter("@Flag",false),
                                            new OleDbParameter("@Deleted",true),
                                            new OleDbParameter("@Weight",person.Weight),
                                            new OleDbParameter("@RndID",person.RndID)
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
        public void Transaction(List<T_Person> list)
        {
            string[] strSql = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                // RndID is an int, so it is inlined unquoted, while CID is quoted after EscapeSql.
                // For RndID 5 and CID a'1, the statement is Update T_Person Set Flag=true,RndID=5
                // Where CID='a''1'.
                strSql[i] = "Update T_Person Set Flag=true,RndID=" + list[i].RndID.ToString() + " Where CID='" + OleHelper.EscapeSql(list[i].CID) + "'";
            }
            // All updates commit together or, if any one throws, none does and the exception
            // propagates.
            OleHelper.ExecuteTransaction(strSql);
        }

        /// <summary>
        /// 批量修改Deleted
        /// </summary>
        /// <param name="list"></param>
        public void TransactionDel(List<T_Person> list)
        {
            string[] strSql = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                // Works like Transaction but also sets Deleted false, so each listed person ends
                // with Flag true, Deleted false and its new RndID in one batch.
                strSql[i] = "Update T_Person Set Deleted=false,Flag=true,RndID=" + list[i].RndID.ToString() + " Where CID='" + OleHelper.EscapeSql(list[i].CID) + "'";
            }
            OleHelper.ExecuteTransaction(strSql);
        }
        #endregion

        #region GetModel

        /// <summary>
        /// 获取实体类
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public T_Person GetOne(string cid)
        {
            // Throws when no row matches the CID, and only the first match is mapped.
            string strSql = "Select* From T_Person Where CID=@CID";
            OleDbParameter[] parameters = {
                                            new OleDbParameter("@CID",cid)
                                          };
            DataTable table = OleHelper.ExecuteDataTable(strSql,parameters);
            DataRow row = table.Rows[0];
            T_Person model = new T_Person();
            // The ordinals are 0 CID, 1 RealName, 2 Street, 3 Flag, 4 Deleted, 5 Weight, 6
            // AddTime, 7 RndID, 8 OrderId. A null in any of these columns makes its cast throw,
            // and Id is left unset.
            model.CID = (string)row[0];
            model.RealName = (string)row[1];
            model.Street = (string)row[2];
            model.Flag = (bool)row[3];
            model.Deleted = (bool)row[4];
            model.Weight = (int)row[5];
            model.AddTime = (DateTime)row[6];
            model.RndID = (int)row[7];
            model.OrderId = (int)row[8];
            return model;
        }

        public List<T_Person> GetList()
        {
            string strSql = "Select * From T_Person";
            OleDbParameter[] parameters = {
                                          };
            DataTable table = OleHelper.ExecuteDataTable(strSql, parameters);
            List<T_Person> listModel = new List<T_Person>();
            // Id is the 1-based position in this result rather than a stored key; for example,
            // three rows get 1, 2 and 3.
            int i = 1;
            foreach (DataRow row in table.Rows)
            {
                T_Person model = new T_Person();
                model.Id = i;
                model.CID = (string)row[0];
                model.RealName = (string)row[1];
                model.Street = (string)row[2];
                model.Flag = (bool)row[3];
                model.Deleted = (bool)row[4];
                model.Weight = (int)row[5];
                model.AddTime = (DateTime)row[6];
                model.RndID = (int)row[7];
                model.OrderId = (int)row[8];
                listModel.Add(model);
                i++;
            }

            return listModel;
        }

        public List<T_Person> GetList(int topN)
        {
            // topN is an int, so concatenating it adds only digits. Only flagged people are
            // returned, lowest RndID first. Jet's TOP also keeps rows tied on RndID at the cutoff,
            // so more than topN rows may come back.
            string strSql = "Select Top " + topN + " * From T_Person where Flag=true order by RndID asc";
            OleDbParameter[] parameters = {
                                          };
            DataTable table = OleHelper.ExecuteDataTable(strSql, parameters);
            List<T_Person> listModel = new List<T_Person>();
            // Id numbers the rows by their rank in this ascending RndID order, starting at 1.
            int i = 1;
            foreach (DataRow row in table.Rows)
            {
                T_Person model = new T_Person();
                model.Id = i;
                model.CID = (string)row[0];
                model.RealName = (string)row[1];
                model.Street = (string)row[2];
                model.Flag = (bool)row[3];
                model.Deleted = (bool)row[4];
                model.Weight = (int)row[5];
                model.AddTime = (DateTime)row[6];
                model.RndID = (int)row[7];
                model.OrderId = (int)row[8];
                listModel.Add(model);
                i++;
            }

            return listModel;
        }

        public List<T_Person> GetListReg(int topN)
        {
            // Uses the same filter and tie behaviour as GetList(topN) but sorts highest RndID
            // first, so Id 1 goes to the person with the largest RndID.
            string strSql = "Select Top " + topN + " * From T_Person where Flag=true order by RndID desc";
            OleDbParameter[] parameters = {
                                          };
            DataTable table = OleHelper.ExecuteDataTable(strSql, parameters);
            List<T_Person> listModel = new List<T_Person>();
            int i = 1;
            foreach (DataRow row in table.Rows)
            {
                T_Person model = new T_Person();
                model.Id = i;
                model.CID = (string)row[0];
                model.RealName = (string)row[1];
                model.Street = (string)row[2];
                model.Flag = (bool)row[3];
                model.Deleted = (bool)row[4];
                model.Weight = (int)row[5];
                model.AddTime = (DateTime)row[6];
                model.RndID = (int)row[7];
                model.OrderId = (int)row[8];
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
            string strSql = "Delete From T_Person";
            OleDbParameter[] parameters = { };

            // Removes every person and returns the number of rows deleted.
            return OleHelper.ExecuteNonQuery(strSql, parameters);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="cid"></param>
        /// <returns></returns>
        public int Delete(string cid)
        {
            string strSql = "Delete From T_Person Where CID=@CID";
            OleDbParameter[] parameters = {
                                            new OleDbParameter("@CID",cid)
                                          };

            // Returns 0 when the CID is unknown, or the number of rows removed otherwise.
            return OleHelper.ExecuteNonQuery(strSql, parameters);
        }
        #endregion
        #region GetMax

        /// <summary>
        /// 获取RndID最大值加一
        /// </summary>
        /// <returns></returns>
        public int GetMaxRndID()
        {
            // Returns the largest RndID plus one, so 41 gives 42, or 0 when the table is empty or
            // holds no RndID values. Nothing reserves the number, so two callers reading it before
            // either one writes get the same value.
            return OleHelper.GetMaxID("T_Person", "RndID");
        }
        #endregion
        
    }//Class_end
}
