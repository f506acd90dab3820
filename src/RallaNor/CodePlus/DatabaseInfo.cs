using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus
{
	/// <summary>
	/// 数据库基本信息
	/// </summary>
	public class DatabaseInfo : IDatabase, IDatabaseType
	{
		/// <summary>
		/// Plain holder whose fields are filled by PluginSectionHandler from the Databases
		/// configuration section.
		/// </summary>
		private string typeName;
		private string name;
		private string connectionString;
		private string databaseName;
		private bool selected;

		/// <summary>
		/// 数据库类型
		/// </summary>
		public string DatabaseType
		{
			// Compared case-insensitively by PluginManager.GetDatabases but must be non-null there
			// or ToLower throws.
			get{return typeName;}
			set{typeName = value;}
		}

		/// <summary>
		/// 连接字串
		/// </summary>
		public string ConnectionString
		{
			get{return connectionString;}
			set{connectionString = value;}
		}

		/// <summary>
		/// 数据库名
		/// </summary>
		public string DatabaseName
		{
			get{return databaseName;}
			set{databaseName = value;}
		}

		/// <summary>
		/// 名称
		/// </summary>
		public string Name
		{
			get{return name;}
			set{name = value;}
		}

		/// <summary>
		/// 选定
		/// </summary>
		public bool Selected
		{
			// PluginManager takes the last entry with Selected true as the default database.
			get{return selected;}
			set{selected = value;}
		}

        /// <summary>
        /// 构造函数
        /// </summary>
        public DatabaseInfo()
        {
        }
    }
}
