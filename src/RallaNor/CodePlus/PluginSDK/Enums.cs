namespace RallaNor.CodePlus.PluginSDK
{
    #region DBObjectType
    /// <summary>数据库对象类型</summary>
    public enum DBObjectType
    {
        /// <summary>数据表</summary>
        Table = 0,
        /// <summary>视图</summary>
        View = 1,
        /// <summary>存储过程</summary>
        Procedure = 2,
        /// <summary>函数</summary>
        UserFunction = 3
    }
    #endregion

    #region PropertyType
    /// <summary>属性类型</summary>
    public enum PropertyType
    {
        /// <summary>属性</summary>
        Properties = 0,
        /// <summary>字段</summary>
        Fields = 1
    }
    #endregion

    #region ActionType
    /// <summary>生成类型</summary>
    public enum ActionType : int
    {
        /// <summary>界面类型：修改和删除</summary>
        DisplayOnly = 0,
        /// <summary>程序类型：增加新记录</summary>
        InsertOrUpdate = 1
    }
    #endregion
}
