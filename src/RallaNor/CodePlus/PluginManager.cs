using System;
using RallaNor.CodePlus.PluginSDK;
using System.Configuration;

namespace RallaNor.CodePlus
{
	/// <summary>
	/// 插件管理类
	/// </summary>
	public class PluginManager
	{
		RallaNor.CodePlus.PluginSDK.DBProviderCollection providers;
        DatabaseCollection dbs;
        RallaNor.CodePlus.PluginSDK.GeneratorCollection generators;
		RallaNor.CodePlus.PluginSDK.IDBProvider dbProvider;
		DatabaseInfo db;
        GeneratorBaseCollection genbases;

		//应用程序域
		AppDomain GeneratorDomain;

		/// <summary>
		/// 构造
		/// </summary>
		public PluginManager()
		{

		}

		/// <summary>
		/// 构造
		/// </summary>
		/// <param name="useDefaultDb">是否使用默认数据库</param>
		public PluginManager(bool useDefaultDb)
		{
			// Needs a Selected entry whose DatabaseType matches a configured provider; otherwise
			// GetProvider returns null and DBProvider stays null.
			if (useDefaultDb)
			{
				this.db = this.GetSelectedDatabase();
				this.dbProvider = this.GetProvider(db.DatabaseType);

				if (dbProvider != null)
				{
					dbProvider.ConnectionString = this.db.ConnectionString;
					dbProvider.DatabaseName = this.db.DatabaseName;
				}
			}
		}

        /// <summary>
        /// 数据库
        /// </summary>
        public DatabaseInfo Database
		{
			get{return db;}
			set{db = value;}
		}

        /// <summary>
        /// 数据库提供程序
        /// </summary>
        public RallaNor.CodePlus.PluginSDK.IDBProvider DBProvider
		{
			get{return dbProvider;}
			set{dbProvider = value;}
		}

        /// <summary>
        /// 数据库提供程序集合
        /// </summary>
        public RallaNor.CodePlus.PluginSDK.DBProviderCollection DBProviders
        {
            get { return providers; }
            set { providers = value; }
        }

        /// <summary>
        /// 数据库配置信息集合
        /// </summary>
        public DatabaseCollection Databases
        {
            get { return dbs; }
            set { dbs = value; }
        }

        /// <summary>
        /// 代码生成程序
        /// </summary>
        public RallaNor.CodePlus.PluginSDK.GeneratorCollection Generators
        {
            get { return generators; }
            set { generators = value; }
        }

        /// <summary>
        /// 数据库通用代码生成器基本信息集合
        /// </summary>
        public GeneratorBaseCollection GeneratorBases
        {
            get { return genbases; }
            set { genbases = value; }
        }

		/// <summary>
		/// 加载数据库提供程序
		/// </summary>
		private void LoadDBProviders()
        {
            // Each Load method returns null if the section is missing from configuration, and the
            // callers then throw when enumerating.
            providers = (DBProviderCollection)ConfigurationSettings.GetConfig("DBProviders");
		}

		/// <summary>
		/// 加载数据库配置信息
		/// </summary>
		private void LoadDatabases()
        {
            dbs = (DatabaseCollection)ConfigurationSettings.GetConfig("Databases");
		}

		/// <summary>
		/// 加载数据库通用代码
		/// </summary>
		private void LoadGeneratorBases()
        {
            genbases = (GeneratorBaseCollection)ConfigurationSettings.GetConfig("GeneratorBase");
		}

		/// <summary>
		/// 加载代码生成程序
		/// </summary>
		/// <param name="generatorType">代码生成程序类型</param>
		/// <returns>是否加载成功</returns>
		private bool LoadGenerator(string generatorType)
		{
			// Any failure, including a malformed generatorType, is swallowed and reported only as
			// false.
			bool b = false;

			try
			{
				if(GeneratorDomain == null)
				{
					AppDomainSetup setup = new AppDomainSetup();
					// Shadow copying keeps plugin DLLs unlocked so they can be replaced after
					// ClearGeneratorDomain unloads this domain. No directory list means every
					// assembly in the application folder, where the plugin DLLs are, is copied.
					setup.ShadowCopyFiles = "true";
					setup.CachePath = System.Environment.CurrentDirectory+"\\Shadow\\";
					setup.ShadowCopyDirectories = null;
					GeneratorDomain = AppDomain.CreateDomain("GeneratorDomain",null,setup);
					GeneratorDomain.SetShadowCopyFiles();
				}

				// The factory must be created inside GeneratorDomain so plugin assemblies load
				// there and not into the main domain.
				GeneratorFactory fac = (GeneratorFactory)GeneratorDomain.CreateInstance(
					"RallaNor.CodePlus.PluginSDK",
					"RallaNor.CodePlus.PluginSDK.GeneratorFactory").Unwrap();

				// generatorType is "Class.Name,AssemblyName": part 1 plus ".dll" is the file and
				// part 0 the class; with no comma, index 1 throws and the load returns false.
				RallaNor.CodePlus.PluginSDK.IGenerator gen = fac.Create(
					generatorType.Split(new char[]{','})[1]+".dll", 
					generatorType.Split(new char[]{','})[0],
					null);

				if(Generators == null)
                    Generators = new RallaNor.CodePlus.PluginSDK.GeneratorCollection();
				
                // Every successful call appends, so loading the same type twice leaves two
                // entries.
                Generators.Add(gen);

				b = true;
			}
			catch
			{
			}

			return b;
		}

		/// <summary>
		/// 获取指定类型的数据库提供程序
		/// </summary>
		/// <param name="databaseType">数据库类型</param>
		/// <returns>指定类型的数据库提供程序</returns>
		public RallaNor.CodePlus.PluginSDK.IDBProvider GetProvider(string databaseType)
		{
			if(DBProviders == null)
				LoadDBProviders();

			RallaNor.CodePlus.PluginSDK.IDBProvider retValue = null;

			foreach(RallaNor.CodePlus.PluginSDK.IDBProvider provider in DBProviders)
			{
				// Keeps the last match, so if two providers share a DatabaseType the later one in
				// configuration wins; returns null when none matches.
				if(provider.DatabaseType == databaseType)
					retValue = provider;
			}

			return retValue;
		}

		/// <summary>
		/// 清除代码生成程序应用程序域
		/// </summary>
		public void ClearGeneratorDomain()
		{
			if(GeneratorDomain!=null)
			{
                // Generators holds proxies into GeneratorDomain, so they are dropped before
                // unloading; they are unusable afterwards.
                Generators = null;
				
				System.AppDomain.Unload(GeneratorDomain);
				GeneratorDomain = null;

				// Forces collection so finalizers for the released proxies run before any new
				// domain is created.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		}

		/// <summary>
		/// 获取指定名称的代码生成程序
		/// </summary>
		/// <param name="generatorType">代码生成程序类型</param>
		/// <returns>指定名称的代码生成程序</returns>
		public RallaNor.CodePlus.PluginSDK.IGenerator GetGenerator(string generatorType)
		{
			RallaNor.CodePlus.PluginSDK.IGenerator retValue = null;

			if(Generators == null)
			{
				// The first load may already hold the wanted generator; the loop below then finds
				// it without loading again.
				if(!LoadGenerator(generatorType))
					return null;
			}

			foreach(RallaNor.CodePlus.PluginSDK.IGenerator generator in Generators)
			{
				// Matches the runtime type name against part 0 of generatorType; the last match
				// wins.
				if(generator.GetType().ToString() == generatorType.Split(new char[]{','})[0])
					retValue = generator;
			}

			if(retValue==null)
			{
				// After a fresh load the generator just added is the one wanted, so a type name
				// that never equals part 0 loads it once and does not recurse.
				if(LoadGenerator(generatorType))
					retValue = Generators[Generators.Count-1];
			}

			return retValue;
		}

		/// <summary>
		/// 获取指定数据库类型的相关通用代码模板信息
		/// </summary>
		/// <param name="databaseType">数据库类型</param> 
		/// <returns>相关通用代码生成器基本信息集合</returns>
		public GeneratorBaseCollection GetGeneratorCodeBases(string databaseType)
		{
			if(genbases == null)
				LoadGeneratorBases();

            GeneratorBaseCollection retValue = new GeneratorBaseCollection();

			foreach(GeneratorBaseInfo info in genbases)
			{
				// Case-sensitive match; returns an empty collection, never null, when nothing
				// matches.
				if(info.DatabaseType == databaseType)
					retValue.Add(info);
			}

			return retValue;
		}

		/// <summary>
		/// 获取所有数据库提供程序
		/// </summary>
		/// <returns>数据库提供程序集合</returns>
		public RallaNor.CodePlus.PluginSDK.DBProviderCollection GetDBProviders()
		{
			if(DBProviders == null)
				LoadDBProviders();

			return DBProviders;
		}

		/// <summary>
		/// 获取指定数据库类型的数据库链接信息集合
		/// </summary>
		/// <param name="databaseType">数据库类型</param>
		/// <returns>数据库链接信息集合</returns>
        public DatabaseCollection GetDatabases(string databaseType)
		{
			if(Databases == null)
				LoadDatabases();

            DatabaseCollection retValue = new DatabaseCollection();

			foreach(DatabaseInfo info in Databases)
			{
				// Case-insensitive match; an entry or argument with a null DatabaseType throws
				// here.
				if(info.DatabaseType.ToLower() == databaseType.ToLower())
					retValue.Add(info);
			}

			return retValue;
		}

		/// <summary>
		/// 获取默认数据库
		/// </summary>
		/// <returns>数据库链接信息</returns>
        private DatabaseInfo GetSelectedDatabase()
		{
			if(Databases == null)
				LoadDatabases();

            // Starts from an empty DatabaseInfo, so with no Selected entry the result has null
            // fields rather than being null.
            DatabaseInfo retValue = new DatabaseInfo();

			foreach(DatabaseInfo info in Databases)
			{
				if(info.Selected)
					retValue = info;
			}

			return retValue;
		}

		/// <summary>
		/// 获取指定名称的数据库链接信息
		/// </summary>
		/// <param name="name">数据库链接信息名称</param>
		/// <returns>数据库链接信息</returns>
        public DatabaseInfo GetDatabase(string name)
		{
			if(Databases == null)
				LoadDatabases();

			DatabaseInfo retValue = null;

			foreach(DatabaseInfo info in Databases)
			{
				// Keeps the last entry with this Name; returns null if none matches.
				if(info.Name == name)
					retValue = info;
			}

			return retValue;
		}

    }//类结束
}
