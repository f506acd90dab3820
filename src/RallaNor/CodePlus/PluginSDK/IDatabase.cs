using System;

namespace RallaNor.CodePlus.PluginSDK
{
    #region Database

    /// <summary>
    /// 数据库接口
    /// </summary>
    public interface IDatabase : IDatabaseType
    {
        #region 属性

        /// <summary>
        /// 获取或设置ConnectionString
        /// </summary>
        /// <value>The connection string.</value>
        String ConnectionString
        {
            // Both properties are read-write, so the connection string and the database name are
            // stored and changed separately.
            get;
            set;
        }

        /// <summary>
        /// 获取或设置数据库名
        /// </summary>
        /// <value>The name of the database.</value>
        String DatabaseName
        {
            get;
            set;
        }

        #endregion 属性
    }

    #endregion Database
}
