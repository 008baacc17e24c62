using System;

namespace RentaDor.Random.MODEL
{
    /// <summary>
    /// 组合类
    /// </summary>
    public class ZuHe
    {
        /// <summary>
        /// 房子对象
        /// </summary>
        public T_House house { get; set; }
        /// <summary>
        /// 人员对象
        /// </summary>
        public T_Person person { get; set; }
    }
}
