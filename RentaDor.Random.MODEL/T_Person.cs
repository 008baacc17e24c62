/*
 * Carries one person record as a flat set of values. Each property reads or writes a single field,
 * auto-properties included, with no validation. Weight, OrderId and RndID accept any int, and the
 * strings may be null. Nothing here orders, weights or links records; the class only keeps what
 * callers assign.
 */
using System;

namespace RentaDor.Random.MODEL
{
    /// <summary>
    /// 一张人员表
    /// </summary>
    public class T_Person
    {
        #region 属性

        private int _id;
        private string _cID;
        private string _realName;
        private string _street;
      
        /// <summary>
        /// Starts as false until it is set, and Deleted does the same.
        /// </summary>
        private bool _flag;
        /// <summary>
        /// If it is never assigned, this holds DateTime.MinValue, which looks the same here as a
        /// real assigned minimum value.
        /// </summary>
        private DateTime _addTime;

        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
            // Returns the field directly, so an unset Id reads as 0.
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// CID
        /// </summary>
        public string CID
        {
            get { return _cID; }
            set { _cID = value; }
        }

        /// <summary>
        /// RealName
        /// </summary>
        public string RealName
        {
            get { return _realName; }
            set { _realName = value; }
        }

        /// <summary>
        /// Street
        /// </summary>
        public string Street
        {
            get { return _street; }
            set { _street = value; }
        }

     
        /// <summary>
        /// Flag
        /// </summary>
        public bool Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        /// <summary>
        /// AddTime
        /// </summary>
        public DateTime AddTime
        {
            get { return _addTime; }
            set { _addTime = value; }
        }
        /// <summary>
        /// orderid
        /// </summary>
        public int OrderId { get; set; }
        /// <summary>
        /// Deleted
        /// </summary>
        public bool Deleted { get; set; }
        /// <summary>
        /// Weight
        /// </summary>
        public int Weight { get; set; }
        /// <summary>
        /// RndID
        /// </summary>
        public int RndID { get; set; }
        #endregion
    }
}
