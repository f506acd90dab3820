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
        UserFunction = 3,
        // 各处使用的其他名称
        表 = Table, 视图 = View, 存储过程 = Procedure, 用户函数 = UserFunction,
        StoreProcedure = Procedure, StoreProgram = Procedure, Function = UserFunction
    }
    #endregion

    #region PropertyType
    /// <summary>属性类型</summary>
    public enum PropertyType
    {
        /// <summary>属性</summary>
        Properties = 0,
        /// <summary>字段</summary>
        Fields = 1,
        // 生成器中使用的其他名称：属性名（帕斯卡命名）与字段名（m_前缀）
        PascalCasing = Properties, PropertyGet = Properties, Default = Properties, Property = Properties,
        Normal = Properties, CallOut = Properties, NoModify = Properties, CamelCase = Properties,
        Standand = Properties, CHANGED = Properties, Public = Properties, Field = Fields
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
