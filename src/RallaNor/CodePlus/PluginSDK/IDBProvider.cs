using System;
using System.Data;

namespace RallaNor.CodePlus.PluginSDK
{
    #region DBProvider
    /// <summary>
    /// Implementers must also supply ConnectionString, DatabaseName and DatabaseType through
    /// IDatabase; listing IDatabaseType again adds no members. Most methods take the database name
    /// as an argument instead of reading DatabaseName. The DBObjectType argument selects tables,
    /// views, procedures or functions. RunSQL has two forms: the Boolean one reports success, and
    /// the out DataSet one returns rows.
    /// </summary>
    public interface IDBProvider : IDatabase, IDatabaseType
    {
        #region GetAllDataBase
        /// <summary>获取所有数据库列表</summary>
        String[] GetAllDataBase();
        #endregion

        #region GetDBObjects
        /// <summary>获取指定数据库的对象列表</summary>
        /// <param name="dbName">要获取数据库对象列表的指定数据库名称</param>
        /// <param name="type">要获取对象列表的类型</param>
        String[] GetDBObjectList(String dbName, DBObjectType type);
        #endregion

        #region GetColumns
        /// <summary>
        /// 获取数据表列集合
        /// </summary>
        /// <param name="dbName">数据表所有的数据库</param>
        /// <param name="tbName">数据表名称</param>
        /// <param name="type">要获取对象列表的类型</param>
        /// <returns>DBColumnCollection</returns>
        DBColumnCollection GetColumns(String dbName, String tbName, DBObjectType type);
        #endregion

        #region RunSQL
        /// <summary>
        /// 执行操作的SQL语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="dbName">执行所在的数据库</param>
        /// <returns>true:成功;false:失败</returns>
        Boolean RunSQL(String sql, String dbName);

        /// <summary>
        /// 执行操作的SQL语句
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <param name="dbName">执行所在的数据库</param>
        /// <param name="ds">范围的数据集</param>
        void RunSQL(String sql, String dbName, out DataSet ds);
        #endregion

        #region UpdateCHName
        /// <summary>
        /// 更改指定列的中文名称属性值
        /// </summary>
        /// <param name="dbName">数据表所有的数据库</param>
        /// <param name="tbName">数据表名称</param>
        /// <param name="columnName">要设置的列名称</param>
        /// <param name="chname">要设置的中文名称</param>
        /// <param name="type">对象的类型</param>
        Boolean UpdateCHName(String dbName, String tbName, String columnName, String chname, DBObjectType type);
        #endregion

        #region GetSourceCode
        /// <summary>
        /// 获取指定数据库对象的源码
        /// </summary>
        /// <param name="dbName">指定数据库名称</param>
        /// <param name="objName">指定数据库对象名称</param>
        /// <param name="type">对象的类型</param>
        String GetSourceCode(String dbName, String objName, DBObjectType type);
        #endregion
    }
    #endregion
}
