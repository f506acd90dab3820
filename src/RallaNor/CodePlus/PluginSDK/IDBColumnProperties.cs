/*
 * Contract tying one data table column to the UI control chosen for it and to that column's
 * extension parameters.
 */
namespace RallaNor.CodePlus.PluginSDK
{
    public interface IDBColumnProperties
    {
        /// <summary>获取或设置指定数据表列的属性</summary>
        DBColumn DBColumnInfo { get; set; }

        /// <summary>获取或设置指定的UI控件属性</summary>
        UIControl UIControlInfo { get; set; }

        /// <summary>获取或设置指定属性值的扩展参数集合</summary>
        ExtendParamsCollection ExtendPrams { get; set; }
    }
}
