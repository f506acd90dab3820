/*
 * Carries the kind of data-source change and the affected catalog item to handlers of the
 * DataSourceChangeHandler delegate. Both values are fixed in the constructor and exposed
 * read-only. The same namespace also declares a plain sync-request delegate and the Create, Update
 * and Delete change kinds.
 */
using System;

namespace RallaNor.Windows.Forms
{
	/// <summary>
	/// 数据源变动时所使用的事件参数
	/// </summary>
	public class DataSourceChangedArgs:EventArgs
	{
		#region 成员变量
		private DataSourceChangeType m_type;//变动类型
		private CatalogInfo cInfo;//变动了的项目信息
		#endregion

		#region 构造函数
		/// <summary>
		/// Neither argument is checked, so a null changedInfo reaches handlers as a null
		/// NewCatalogInfo.
		/// </summary>
		public DataSourceChangedArgs(DataSourceChangeType type, CatalogInfo changedInfo)
		{
			this.m_type = type;
			this.cInfo = changedInfo;
		}
		#endregion

		#region 公共属性
		/// <summary>
		/// 变动类型
		/// </summary>
		public DataSourceChangeType ChangeType
		{
            get { return m_type; }
		}
		/// <summary>
		/// 变动了的项目的信息
		/// </summary>
		public CatalogInfo NewCatalogInfo
		{
            get { return cInfo; }
		}
		#endregion
	}
	#region delegates
	/// <summary>
	/// 数据源变动时所使用的委托
	/// </summary>
	public delegate void DataSourceChangeHandler(object sender, DataSourceChangedArgs e);
	/// <summary>
	/// 某个数据源需要与数据源管理器进行数据同步时的委托
	/// </summary>
	public delegate void DataSourceSyncNeedHandler(object sender, EventArgs e);
	#endregion

	#region enums
	/// <summary>
	/// 各种数据变动类型
	/// </summary>
	public enum DataSourceChangeType
	{ Create, Update, Delete }
	#endregion
}
