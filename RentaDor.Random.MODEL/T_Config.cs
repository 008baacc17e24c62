/*
 * Holds one configuration record as plain values. Each property only stores or returns its own
 * field, with no checks and no links to other types. Any int or string, including negative numbers
 * or null, is kept exactly as assigned.
 */
using System;


namespace RentaDor.Random.MODEL
{
    /*
     * 一张配置表
     */
    public class T_Config
	{
		/// <summary>
		/// Does no work, so the ints start at 0 and the strings at null until they are set.
		/// </summary>
		public T_Config()
		{}
		#region Model
		private int _id;
		private string _company;
		private string _regKey;
		private int _maxNum;
        private string _reportName;
        private int _currentCount;

        public int Id
		{
			set{ _id=value;}
			get{return _id;}
		}

		public string Company
		{
			set{ _company=value;}
			get{return _company;}
		}
      
		public string RegKey
		{
			set{ _regKey=value;}
			get{return _regKey;}
		}

		public int MaxNum
		{
			set{ _maxNum=value;}
			get{return _maxNum;}
		}

        public string ReportName
        {
            set { _reportName = value; }
            get { return _reportName; }
        }
        /// <summary>
        /// 当前次数
        /// </summary>
        public int CurrentCount
        {
            set { _currentCount = value; }
            get { return _currentCount; }
        }
        /// <summary>
        /// NeedNum
        /// </summary>
        public int NeedNum { get; set; }
        #endregion Model

	}
}
