using System;

namespace RentaDor.Random.MODEL
{
    /// <summary>
    /// Area is kept as a string, so any size comparison or sorting by area needs parsing by the
    /// caller.
    /// </summary>
    public class T_House
    {
        /// <summary>
        /// 编号
        /// </summary>
        private int _id;
        /// <summary>
        /// 性别
        /// </summary>
        public string sex { set; get; }
        /// <summary>
        /// 房屋名称
        /// </summary>
        private string _house;
        /// <summary>
        /// 面积
        /// </summary>
        private string _area;
        /// <summary>
        /// 是否摇取
        /// </summary>
        private bool _flag;
        /// <summary>
        /// 添加时间
        /// </summary>
        private DateTime _addTime;

        /// <summary>
        /// 编号
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
      
        /// <summary>
        /// 房屋名称
        /// </summary>
        public string House
        {
            get { return _house; }
            set { _house = value; }
        }
        /// <summary>
        /// 面积
        /// </summary>
        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }
        /// <summary>
        /// 是否摇取
        /// </summary>
        public bool Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime AddTime
        {
            get { return _addTime; }
            set { _addTime = value; }
        }
        /// <summary>
        /// 摇取序号
        /// </summary>
        public int OrderId { get; set; }
    }
}
