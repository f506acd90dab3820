namespace RallaNor.CodePlus.PluginSDK
{
    /// <summary>数据表列改变事件处理</summary>
    public delegate void DBColumnChangeHandler(object sender, DBColumnChangedArgs e);

    /// <summary>生成器属性改变事件处理</summary>
    public delegate void GeneratorPropertiesChangeHandler(object sender, GeneratorPropertiesChangedArgs e);
}
