namespace RallaNor.CodePlus.PluginSDK
{
    #region CodeType
    /// <summary>
    /// CodeType
    /// </summary>
    public interface ICodeContent
    {
        #region 属性
        string Value
        {
            get;
            set;
        }
        string FileDefaultExt
        {
            get;
            set;
        }
        string HighlightingMode
        {
            get;
            set;
        }
        bool CanDirectExecuteToDb
        {
            get;
            set;
        }
        #endregion
    }

    #endregion CodeType
}
