/*
 * Contract for any object that carries a database type as a free-form string that can be read and
 * written.
 */
using System;

namespace RallaNor.CodePlus.PluginSDK
{
    #region DatabaseType

    #region 接口
    public interface IDatabaseType
    {
        #region 属性
        /// <summary>
        /// 数据库类型
        /// </summary>
        String DatabaseType { get; set; }
        #endregion
    }

    #endregion 接口

    #endregion DatabaseType
}
