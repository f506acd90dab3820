namespace RallaNor.CodePlus.PluginSDK
{
    /// <summary>生成器接口</summary>
    public interface IGenerator : IGeneratorLanguage, IDatabaseType
    {
        #region GetGeneratorProperties
        /// <summary>
        /// 获取生成器属性配置
        /// </summary>
        /// <returns>生成器属性</returns>
        GeneratorProperties GetGeneratorProperties();
        #endregion

        #region GetDBColumnProperties
        /// <summary>
        /// 获取列属性
        /// </summary>
        DBColumnProperties GetDBColumnProperties();
        #endregion

        #region Generate
        /// <summary>
        /// 生成器代码
        /// </summary>
        /// <param name="dbc">数据表集合</param>
        /// <param name="generatorProp">生成器属性</param>
        /// <param name="dbColumnProps">列属性集合</param>
        /// <returns>生成后的代码实例形式</returns>
        CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps);
        #endregion
    }
}
