/*
 * Holds one result row in a single flat object. It puts person values (CID, RealName, Street) next
 * to house values (House, Area), with a time and RndID. Every property only stores or returns its
 * field without checks. So the object never checks that these values belong together or are filled
 * in.
 */
using System;

namespace RentaDor.Random.MODEL
{
    /*
     * 摇取结果对应表
     */
    public class T_Result
    {
        #region 属性

        private int _id;
        private string _cID;
        private string _realName;
        private string _street;
        private string _house;
        /// <summary>
        /// Area is stored as text, not a number, so nothing here parses it or compares it by size.
        /// </summary>
        private string _area;
        /// <summary>
        /// Defaults to DateTime.MinValue when it is never assigned.
        /// </summary>
        private DateTime _addTime;
        /// <summary>
        /// Starts at 0 until it is set, and the setter accepts any int, negative ones included.
        /// </summary>
        private int _rndID;

        /// <summary>
        /// ID
        /// </summary>
        public int Id
        {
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
        /// House
        /// </summary>
        public string House
        {
            get { return _house; }
            set { _house = value; }
        }

        /// <summary>
        /// Area
        /// </summary>
        public string Area
        {
            get { return _area; }
            set { _area = value; }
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
        /// RndID
        /// </summary>
        public int RndID
        {
            get { return _rndID; }
            set { _rndID = value; }
        }
        #endregion

        /// <summary>
        /// 性别
        /// </summary>
        public string sex { get; set; }
     
    }
}
