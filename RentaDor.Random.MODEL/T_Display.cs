using System;

namespace RentaDor.Random.MODEL
{
    /// <summary>
    /// Num is stored exactly as given; zero or negative counts are not rejected here.
    /// </summary>
    public class T_Display
    {
        /// <summary>
        /// 单元名称
        /// </summary>
        private string _unitName;
        /// <summary>
        /// 单元数
        /// </summary>
        private int _num;
        /// <summary>
        /// 单元名称
        /// </summary>
        public string UnitName
        {
            set { _unitName = value; }
            get { return _unitName; }
        }
        /// <summary>
        /// 单元数
        /// </summary>
        public int Num
        {
            set { _num = value; }
            get { return _num; }
        }
        /// <summary>
        /// 时间
        /// </summary>
        public DateTime add_time { get; set; }
    }
}
