/*
 * Contract for a code generator's settings. Four read-only strings describe the generator itself.
 * The other members are working values a caller sets before generating: database and table names,
 * the action type, creator and comment text, extension parameters and the UI controls used for the
 * output.
 */
using System;
using System.ComponentModel;

namespace RallaNor.CodePlus.PluginSDK
{
    /// <summary>生成器属性接口</summary>
    public interface IGeneratorProperties
    {
        /// <summary>
        /// Name, Designer, Version and Contact have getters only, so callers can read them but
        /// never assign them through this interface.
        /// </summary>
        string Name
        {
            get;
        }

        string Designer
        {
            get;
        }

        string Version
        {
            get;
        }

        string Contact
        {
            get;
        }

        #region 属性

        /// <summary>获取或设置当前操作DB名</summary>
        String DBName
        {
            get;
            set;
        }

        /// <summary>获取或设置当前操作表名</summary>
        String TableName
        {
            get;
            set;
        }

        /// <summary>获取或设置生成类型：查询界面/新增和修改界面</summary>
        ActionType ActionType
        {
            get;
            set;
        }

        /// <summary>获取或设置创建者信息</summary>
        String Creator
        {
            get;
            set;
        }

        /// <summary>获取或设置注释信息</summary>
        String Comment
        {
            get;
            set;
        }

        /// <summary>获取或设置生成器扩展参数集合</summary>
        ExtendParamsCollection ExtendPrams
        {
            get;
            set;
        }

        /// <summary>获取或设置当前生成器用于生成代码的UI控件集合</summary>
        UIControlCollection UIControls
        {
            get;
            set;
        }

        #endregion

    }

    
}
