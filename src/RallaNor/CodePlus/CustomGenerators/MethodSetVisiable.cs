/*
 * Emits the text of a C# SetVisible(bool) method that sets Visible on one UI control for each
 * unselected column, and returns it as a CodeContent marked as C# source. Each control name joins
 * the column's UI prefix with the property name built by MakeProperProperty.
 */
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.MSSQLGenerator;

namespace RallaNor.CodePlus.CustomGenerators
{
    /// <summary>
    /// 生成设置控件可见性的方法
    /// </summary>
    public class MethodSetVisiable : CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
    {
        #region IGenerator 成员

        public DBColumnProperties GetDBColumnProperties()
        {
            DBColumnProperties prop = new DBColumnProperties();

            return prop;
        }

        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties prop = new GeneratorProperties();

            prop.UIControls = base.UIControls;
            prop.DisplayControl = base.UIControls["Label"];
            prop.EditControl = base.UIControls["TextBox"];

            return prop;
        }

        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp,
            DBColumnPropertiesCollection dbColumnProps)
        {
            string content = string.Empty;
            content += "public void SetVisible(bool visible)";
            content += "\n{";
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                // Columns whose Selected flag is set are skipped, so with three columns and only
                // the second selected, two assignment lines are emitted.
                if (!dbc[i].Selected)
                    content += "\n\t\tthis." 
                        + dbColumnProps[dbc[i].Name].UIControlInfo.Prefix 
                        + MakeProperProperty(dbc[i].Name, PropertyType.Properties)
                        +".Visible = visible;";
            }
            content += "\n}";

            CodeContent cc = new CodeContent();
            cc.Value = content;
            // The output is C# source rather than SQL, so it is marked as not runnable against the
            // database.
            cc.CanDirectExecuteToDb = false;
            cc.FileDefaultExt = ".cs";
            cc.HighlightingMode = "C#";
            return cc;
        }

        #endregion
    }
}
