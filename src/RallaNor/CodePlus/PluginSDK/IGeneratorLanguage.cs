using System;

namespace RallaNor.CodePlus.PluginSDK
{
    #region GeneratorLanguage
    /// <summary>
    /// 生成器语言接口
    /// </summary>
    public interface IGeneratorLanguage : IDatabaseType
    {
        #region 属性
        /// <summary>获取UI控件集合</summary>
        UIControlCollection UIControls { get; }
        #endregion

        #region GetCurrLanguageTypeFromDbType
        /// <summary>根据数据库类型得到当前语言的数据类型</summary>
        /// <param name="type">数据类型</param>
        /// <param name="precision">精度</param>
        /// <param name="scale">刻度</param>
        String GetCurrLanguageTypeFromDbType(String type, Int32 precision, Int32 scale);
        
        #endregion

        #region GetDbTypeFromCurrLanguageType
        /// <summary>根据当前语言得到数据类型</summary>
        /// <param name="type">数据类型</param>
        /// <returns>数据库数据类型</returns>
        String GetDbTypeFromCurrLanguageType(String type);
        #endregion GetDbTypeFromCurrLanguageType

        #region GetProcVerLength
        /// <summary>
        /// 获取存储过程参数所占长度
        /// </summary>
        /// <param name="type">数据类型</param>
        /// <param name="length">大小</param>
        /// <param name="xprec">数值位数</param>
        /// <param name="xscale">小数位数</param>
        String GetProcVerLength(String type, Int32 length, Int32 xprec, Int32 xscale);
        #endregion GetProcVerLength

        #region MakeProperProperty
        /// <summary>
        /// 得到适当的属性名称
        /// </summary>
        /// <param name="normal">给定的字符串</param>
        /// <param name="type">属性类型：属性或字段</param>
        /// <returns>适当的属性名称</returns>
        String MakeProperProperty(String normal, PropertyType type);
        #endregion MakeProperProperty
    }
    #endregion
}
