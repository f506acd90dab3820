/*
 * Builds the C# source text of a model class constructor from the selected database columns.
 * GetGeneratorProperties offers a ClassName parameter. Generate reads that parameter, writes one
 * constructor parameter per selected column, then one field assignment per selected column in the
 * same order. It returns the text as C#-highlighted content.
 */
using System;
using System.Collections.Generic;
using System.Data;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.MSSQLGenerator;

namespace RallaNor.CodePlus.CustomGenerators
{
    public class CsharpModelConstructor : CsharpCodeBase, IGenerator
    {
        #region IGenerator 成员

        /// <summary>
        /// Returns default column properties, so no per-column settings are added.
        /// </summary>
        public DBColumnProperties GetDBColumnProperties()
        {
            DBColumnProperties dbcp = new DBColumnProperties();

            return dbcp;
        }

        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties genProp = new GeneratorProperties();
            genProp.UIControls = this.UIControls;
            genProp.DisplayControl = base.UIControls["Label"];
            genProp.EditControl = base.UIControls["TextBox"];
            genProp.ExtendPrams.AddRange(new ExtendParams[] { new ExtendParams("ClassName", "", "Model类类名") });

            return genProp;
        }

        /// <summary>
        /// 生成Model类的构造函数。
        /// </summary>
        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
        {
            string code = string.Empty;            

            string className = string.Empty;
            // An empty ClassName falls back to the table name plus "Info", e.g. table "User" gives
            // "UserInfo".
            className = ((generatorProp.ExtendPrams["ClassName"].Value == string.Empty) ? generatorProp.TableName + "Info" : generatorProp.ExtendPrams["ClassName"].Value);

            code += "\n\tpublic "
                + className + "(";

            for (int i = 0; i < dbc.Items.Count; i++)
            {
                //入参封装
                if (dbc[i].Selected)
                {
                    DBColumn dbcol = dbc[i];
                    // Each parameter uses the language type mapped from the column's database type
                    // and the property-form name with its first letter lowered, followed by a
                    // comma.
                    code += base.GetCurrLanguageTypeFromDbType(dbcol.Type)
                            + " " + this.LowerFirstLetter(this.MakeProperProperty(dbcol.Name, PropertyType.Properties))
                            + ",";
                }
            }
            // Drops the trailing comma, e.g. "(int id,string name," becomes "(int id,string name";
            // with no selection "(" stays as is.
            if (dbc.SelectedItems.Count != 0)
            {
                code = code.Remove(code.Length - 1, 1);
            }
            code += ")\n\t{";

            // Assigns each parameter to the field-form name of the same column.
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                if (dbc[i].Selected)
                {
                    DBColumn dbcol = dbc[i];
                    code += "\n\t\tthis."
                                + this.MakeProperProperty(dbcol.Name, PropertyType.Fields)
                                + " = " + this.LowerFirstLetter(this.MakeProperProperty(dbcol.Name, PropertyType.Properties))
                                + ";";
                }
            }
           
            code += "\n\t}"; //结束函数

            CodeContent cc = new CodeContent();
            cc.Value = code;
            // The output is C# text rather than SQL, so it is flagged as not directly executable
            // against the database.
            cc.CanDirectExecuteToDb = false;
            cc.FileDefaultExt = ".cs";
            cc.HighlightingMode = "C#";
            return cc;
        }

        #endregion
    }
}
