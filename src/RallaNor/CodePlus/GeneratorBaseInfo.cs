namespace RallaNor.CodePlus
{
	/// <summary>
	/// 数据库通用代码生成器基本信息
	/// </summary>
	public class GeneratorBaseInfo
	{
		/// <summary>
		/// Set only by PluginSectionHandler from a "type" attribute split at the comma, e.g.
		/// "A.B,Lib" gives class "A.B" and file "Lib.dll".
		/// </summary>
		private string lang;
		private string databasetype;
		private string fullpathClassName;
		private string fileName;

		/// <summary>
		/// 开发语言名
		/// </summary>
		public string CodeLanguage
		{
			get{return lang;}
			set{lang = value;}
		}

		/// <summary>
		/// 数据库类型
		/// </summary>
		public string DatabaseType
		{
			// PluginManager.GetGeneratorCodeBases matches this case-sensitively, unlike the
			// database lookup.
			get{return databasetype;}
			set{databasetype = value;}
		}

		/// <summary>
		/// 全路径类名
		/// </summary>
		public string FullPathClassName
		{
			get{return fullpathClassName;}
			set{fullpathClassName = value;}
		}

		/// <summary>
		/// 程序集文件名
		/// </summary>
		public string FileName
		{
			get{return fileName;}
			set{fileName = value;}
		}

        /// <summary>
        /// 构造函数
        /// </summary>
        public GeneratorBaseInfo()
        {
        }
    }
}
