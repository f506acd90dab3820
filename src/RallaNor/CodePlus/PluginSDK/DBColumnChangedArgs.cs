using System;

namespace RallaNor.CodePlus.PluginSDK
{
	/// <summary>
	/// 类， DBColumnChangedArgs的功能描述。
	/// </summary>
	[Serializable()]
	public class DBColumnChangedArgs:EventArgs
	{
		/// <summary>
		/// All four values are fixed at construction; the class exposes them through read-only
		/// properties.
		/// </summary>
		private string colitem;
		private string colname;
		private string oldvalue;
		private string newvalue;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="changedColumnitem">修改的项目</param>
		/// <param name="colName">修改的字段名称</param>
		/// <param name="oldValue">修改之前的值</param>
		/// <param name="newValue">修改之后的值</param>
		public DBColumnChangedArgs(string changedColumnitem, string colName, string oldValue, string newValue)
		{
			// The parameter order is item, column name, old value, new value; DBColumn passes
			// "CHName" as the item.
			this.colitem = changedColumnitem;
			this.colname = colName;
			this.oldvalue = oldValue;
			this.newvalue = newValue;
		}

		/// <summary>
		/// 被更改的列参数
		/// </summary>
		public string ChangedColumnitem
		{
			get{return colitem;}
		}
		/// <summary>
		/// 列名
		/// </summary>
		public string ColName
		{
			get{return colname;}
		}
		/// <summary>
		/// 之前的值
		/// </summary>
		public string OldValue
		{
			get{return oldvalue;}
		}
		/// <summary>
		/// 更改后的值
		/// </summary>
		public string NewValue
		{
			get{return newvalue;}
		}

	}
}
