/*
 * Generates the C# source text of a data-access method that calls a select stored procedure,
 * passing the selected columns as parameters. GetGeneratorProperties supplies the edit controls
 * and two extended settings, DALVersion and EnableCachePrams. Generate later reads these settings
 * by name to pick the shape of the emitted method. Generate first builds a name suffix from the
 * selected columns. It then emits either a method returning a SqlDataReader (1.0) or a void method
 * with an out reader (2.0, optionally with parameter caching), and wraps the text in a CodeContent
 * marked as C#.
 */
using System;
using System.Collections.Generic;
using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus.CustomGenerators
{
    /// <summary>
    /// Type mapping, name casing and UIControls come from the base class; this class only assembles
    /// the generated text.
    /// </summary>
    public class MethodSelectToSqlDataReader : RallaNor.CodePlus.MSSQLGenerator.CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
    {
        
        /// <summary>
        /// Returns a new DBColumnProperties with nothing set, so columns get no extra per-column
        /// options.
        /// </summary>
        public DBColumnProperties GetDBColumnProperties()
        {
            DBColumnProperties dbProps = new DBColumnProperties();
            return dbProps;
        }

        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties genProp = new GeneratorProperties();
            genProp.UIControls = base.UIControls;
            // Display and edit controls are looked up in the base class's UIControls by the keys
            // "Label" and "TextBox".
            genProp.DisplayControl = base.UIControls["Label"];
            genProp.EditControl = base.UIControls["TextBox"];
            // Defaults are DALVersion "2.0" and EnableCachePrams "false". Generate compares
            // DALVersion exactly with "1.0" and "2.0", and compares EnableCachePrams with "true"
            // ignoring case.
            ExtendParams[] extPrams = new ExtendParams[2] 
            {
                new ExtendParams("DALVersion", "2.0", "采用的Database.cs版本，分1.0和2.0版"),
                new ExtendParams("EnableCachePrams", "false", "是否参数缓存,仅Database.csV2.0适用")
            };
            
            genProp.ExtendPrams.AddRange(extPrams);
            return genProp;
        }

        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
        {
            string code = string.Empty;
            string spName = string.Empty;

            int spNameCount = 0;//用于辨别存储过程名
            // Builds the procedure and method suffix from selected columns in collection order.
            // For example, if Id and Name are selected, the result is "ByIdAndName". With no
            // selection the suffix stays empty.
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                if (dbc[i].Selected)
                {
                    DBColumn dbColumn = dbc[i];
                    if (spNameCount == 0)
                    {
                        spName = spName + "By" + dbColumn.Name;
                    }

                    if (spNameCount > 0)
                    {
                        spName = spName + "And" + dbColumn.Name;
                    }
                    spNameCount++;
                }
            }

            // A DALVersion other than exactly "1.0" or "2.0" matches neither branch, so the
            // returned code is empty.
            if (generatorProp.ExtendPrams["DALVersion"].Value == "1.0")
            {
                // With the suffix above, the emitted signature starts "public SqlDataReader
                // SelectByIdAndName(".
                code = "\n\tpublic SqlDataReader Select" + spName + "(";

                for (int i = 0; i < dbc.Items.Count; i++)
                {
                    if (dbc[i].Selected)
                    {
                        DBColumn dbColumn = dbc[i];
                        // Each selected column becomes a parameter: its mapped language type, then
                        // its property name with a lowercase first letter, then a comma.
                        code = code + this.GetCurrLanguageTypeFromDbType(dbColumn.Type) + " " + this.LowerFirstLetter(this.MakeProperProperty(dbColumn.Name, PropertyType.Properties)) + ",";
                    }
                }

                if (dbc.SelectedItems.Count > 0)
                {
                    // Removes the comma after the last parameter. With no selected columns the
                    // list stays as "(" followed by ")".
                    code = code.Remove(code.Length - 1, 1);
                }

                code = code + ")\n\t{\n\t\t";
                code = code + "Database data = new Database();";
                code = code + "\n\t\tSqlDataReader reader = null;";
                code = code + "\n\t\tSqlParameter[] prams = {";

                for (int i = 0; i < dbc.Items.Count; i++)
                {
                    if (dbc[i].Selected)
                    {
                        DBColumn dbColumn = dbc[i];

                        // text and ntext columns get size 0. Other types pass the column length,
                        // so an nvarchar(50) column emits 50.
                        code = code + "\n\t\t\t\t\t\tdata.MakeInParam(\"@" + dbColumn.Name + "\"" +
                            ",System.Data.SqlDbType." + this.GetDbTypeFromCurrLanguageType(dbColumn.Type) + "," +
                             (dbColumn.Type == "text" || dbColumn.Type == "ntext" ? "0" : dbColumn.Length.ToString())
                            + "," + this.LowerFirstLetter(this.MakeProperProperty(dbColumn.Name, PropertyType.Properties)) + "),";
                    }
                }

                // Drops the trailing comma after the last MakeInParam entry; with no selected
                // columns there is none, and the "{" stays.
                if (dbc.SelectedItems.Count > 0)
                    code = code.Remove(code.Length - 1, 1);

                code = code + "\n\t\t\t\t\t};\n";

                // The procedure name is the table name plus "_SelectInfo" plus the suffix, e.g.
                // "Users_SelectInfoByIdAndName". The 2.0 branch builds the same name.
                code = code + "\t\tdata.RunProc(\"" + generatorProp.TableName + "_SelectInfo" + spName + "\",prams,out reader);\n";

                code = code + "\t\treturn reader;\n\t}";
            }
            else if (generatorProp.ExtendPrams["DALVersion"].Value == "2.0")
            {
                // In the 2.0 form the method is always named "Select". Because "out SqlDataReader
                // reader" follows the column parameters, their trailing commas need no trimming.
                code = "\n\tpublic void Select(";
                for (int i = 0; i < dbc.Items.Count; i++)
                {
                    if (dbc[i].Selected)
                    {
                        DBColumn dbColumn = dbc[i];
                        code = code + this.GetCurrLanguageTypeFromDbType(dbColumn.Type) + " " + this.LowerFirstLetter(this.MakeProperProperty(dbColumn.Name, PropertyType.Properties)) + ",";
                    }
                }

                code = code + "out SqlDataReader reader";

                code = code + ")\n\t{";

                // ToLower lets "True" or "TRUE" also select the caching variant.
                if (generatorProp.ExtendPrams["EnableCachePrams"].Value.ToLower() == "true")
                {
                    //生成缓存型代码
                    //判断参数是否缓存
                    code = code + "\n\t\tSqlParameter[] prams = null;";
                    // The generated method first asks the cache for a parameter array keyed by
                    // connection string and procedure name. On a hit it only assigns the new
                    // values.
                    code = code + "\n\t\tif(ParamsCache.GetCachedParameterSet(Database.ConnectionString,\"" + generatorProp.TableName + "_SelectInfo" + spName + "\",out prams))";
                    code = code + "\n\t\t{";
                    code = code + "\n\t\t\tDatabase.AssignParameterValues(prams";

                    int sqlParamCount = 0;

                    for (int i = 0; i < dbc.Items.Count; i++)
                    {
                        if (dbc[i].Selected)
                        {
                            DBColumn dbColumn = dbc[i];
                            // Values are listed in the same selected-column order as the
                            // MakeInParam entries below, so each value lines up with its cached
                            // parameter.
                            code = code + "," + this.LowerFirstLetter(this.MakeProperProperty(dbColumn.Name, PropertyType.Properties));
                            sqlParamCount++;
                        }
                    }

                    code = code + ");";
                    code = code + "\n\t\t}";
                    code = code + "\n\t\telse";
                    code = code + "\n\t\t{";
                    // sqlParamCount is the number of selected columns, so two columns emit "new
                    // SqlParameter[2]{".
                    code = code + "\n\t\t\tprams = new SqlParameter[" + sqlParamCount.ToString() + "]{";

                    for (int i = 0; i < dbc.Items.Count; i++)
                    {
                        if (dbc[i].Selected)
                        {
                            DBColumn dbColumn = dbc[i];

                            code = code + "\n\t\t\t\t\t\t\tDatabase.MakeInParam(\"@" + dbColumn.Name + "\"" +
                                ",System.Data.SqlDbType." + this.GetDbTypeFromCurrLanguageType(dbColumn.Type) + "," +
                                 (dbColumn.Type == "text" || dbColumn.Type == "ntext" ? "0" : dbColumn.Length.ToString())
                                + "," + this.LowerFirstLetter(this.MakeProperProperty(dbColumn.Name, PropertyType.Properties)) + "),";
                        }
                    }

                    if (dbc.SelectedItems.Count > 0)
                        code = code.Remove(code.Length - 1, 1);

                    code = code + "\n\t\t\t\t\t\t};";

                    // The freshly built array is stored under the same key as the lookup, so later
                    // calls take the cached path.
                    code = code + "\n\t\t\tParamsCache.CacheParameterSet(Database.ConnectionString,\"" + generatorProp.TableName + "_SelectInfo" + spName + "\",prams);";

                    code = code + "\n\t\t}";
                }
                else
                {
                    //生成普通代码
                    code = code + "\n\t\tSqlParameter[] prams = {";

                    for (int i = 0; i < dbc.Items.Count; i++)
                    {
                        if (dbc[i].Selected)
                        {
                            DBColumn dbColumn = dbc[i];

                            code = code + "\n\t\t\t\t\t\tDatabase.MakeInParam(\"@" + dbColumn.Name + "\"" +
                                ",System.Data.SqlDbType." + this.GetDbTypeFromCurrLanguageType(dbColumn.Type) + "," +
                                 (dbColumn.Type == "text" || dbColumn.Type == "ntext" ? "0" : dbColumn.Length.ToString())
                                + "," + this.LowerFirstLetter(this.MakeProperProperty(dbColumn.Name, PropertyType.Properties)) + "),";
                        }
                    }

                    if (dbc.SelectedItems.Count > 0)
                        code = code.Remove(code.Length - 1, 1);

                    code = code + "\n\t\t\t\t\t};";
                }

                // Both 2.0 variants end with the same RunProc call, which fills the out reader.
                code = code + "\n\t\tDatabase.RunProc(\"" + generatorProp.TableName + "_SelectInfo" + spName + "\",prams,out reader);";
                code = code + "\n\t}";
            }

            CodeContent result = new CodeContent();

            // The text is marked as C# with a ".cs" extension, and CanDirectExecuteToDb is set to
            // false.
            result.CanDirectExecuteToDb = false;
            result.FileDefaultExt = ".cs";
            result.HighlightingMode = "C#";
            result.Value = code;

            return result;
        }
    }
}
