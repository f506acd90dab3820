/*
 * Builds the C# source text of an Update method that runs a stored procedure named after the table
 * plus "_Update", passing one input parameter per column in column order. Generate reads the three
 * extended parameters that GetGeneratorProperties declares, looking them up by key, so those keys
 * must be present in the properties it receives. DALVersion "1.0" produces a parameterless
 * instance method that reads this.<property> through a Database instance. DALVersion "2.0"
 * produces a method taking a model object and calling static Database members, optionally through
 * a parameter cache.
 */
using RallaNor.CodePlus.PluginSDK;
using System;
using System.Collections.Generic;

namespace RallaNor.CodePlus.CustomGenerators
{
    public class MethodUpdate : RallaNor.CodePlus.MSSQLGenerator.CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
    {

        #region IGenerator成员

        /// <summary>
        /// Returns default column properties, so this generator defines no per-column settings of
        /// its own.
        /// </summary>
        public DBColumnProperties GetDBColumnProperties()
        {
            DBColumnProperties prop = new DBColumnProperties();
            return prop;
        }

        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties prop = new GeneratorProperties();
            prop.UIControls = base.UIControls;
            // Both keys must exist in the base UIControls collection or the lookup fails.
            prop.DisplayControl = UIControls["Label"];
            prop.EditControl = UIControls["TextBox"];
            // Defaults are version 2.0, caching off, and an empty model name that Generate
            // replaces with the table name plus "Info".
            prop.ExtendPrams.AddRange(new ExtendParams[]
                {
                new ExtendParams("DALVersion", "2.0","采用的Database.cs版本，分1.0和2.0版"),
                new ExtendParams("EnableCachePrams","false","是否参数缓存,仅Database.csV2.0适用"),
                new ExtendParams("ModelClassName","","采用传入Model方式添加数据，Model名,默认是表名加Info")
                });
            return prop;
        }

        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
        {
            // If DALVersion is neither "1.0" nor "2.0", both branches are skipped and an empty
            // string is returned as the code.
            string str = string.Empty;
            if (generatorProp.ExtendPrams["DALVersion"].Value == "1.0")
            {
                str = "\n\tpublic bool Update()\n\t{\n\t\t";
                str += "Database data = new Database();";
                str += "\n\t\tSqlParameter[] prams = {";
                for (int i = 0; i < dbc.Items.Count; i++)
                {
                    DBColumn dbColumn = dbc[i];
                    // Columns of type text or ntext get size 0, and every other column uses its
                    // Length; each entry ends in a comma.
                    str += "\n\t\t\t\t\t\tdata.MakeInParam(\"@" + dbColumn.Name + "\",System.Data.SqlDbType." + base.GetDbTypeFromCurrLanguageType(dbColumn.Type) + "," + ((dbColumn.Type == "text" || dbColumn.Type == "ntext") ? "0" : dbColumn.Length.ToString()) + ",this." + this.MakeProperProperty(dbColumn.Name, PropertyType.Properties) + "),";
                }
                // Drops the comma after the last parameter entry.
                str = str.Remove(str.Length - 1, 1);
                str += "\n\t\t\t\t\t};\n";
                str = str + "\t\tint reval = data.RunProc(\"" + generatorProp.TableName + "_Update\"," + "prams);\n";
                str += "\t\tdata.Close();\n\t\tdata.Dispose();\n";
                // The generated method reports success only when RunProc returns exactly 1.
                str += "\t\tif(reval == 1)\n\t\t{\n\t\t\treturn true;\n\t\t}\n\t\telse\n\t\t{\n\t\t\treturn false;\n\t\t}\n\t}";
            }
            else if (generatorProp.ExtendPrams["DALVersion"].Value == "2.0")
            {
                str = "\n\tpublic bool Update(";
                // An empty ModelClassName falls back to the table name, so table "User" gives
                // "UserInfo".
                string modelName = generatorProp.ExtendPrams["ModelClassName"].Value == "" ? generatorProp.TableName + "Info" : generatorProp.ExtendPrams["ModelClassName"].Value;
                // The variable name is the direct class name with its first letter lowered,
                // prefixed with "_" when FirstLetterIsUpper reports false for that name.
                string modelVarName = (base.FirstLetterIsUpper(base.GetDirectClassName(modelName)) ? string.Empty : "_") + base.LowerFirstLetter(base.GetDirectClassName(modelName));
                str += modelName + " " + modelVarName;
                str += ")\n\t{";
                // The value is lowercased before comparing, so "True" also turns caching on.
                if (generatorProp.ExtendPrams["EnableCachePrams"].Value.ToLower() == "true")
                {
                    str += "\n\t\tSqlParameter[] prams = null;";
                    // The generated code looks up a cached array keyed by connection string and
                    // procedure name; on a hit it assigns model values positionally, so the cached
                    // array must follow the same column order.
                    str = str + "\n\t\tif(ParamsCache.GetCachedParameterSet(Database.ConnectionString,\"" + generatorProp.TableName + "_Update\",out prams))";
                    str += "\n\t\t{";
                    str += "\n\t\t\tDatabase.AssignParameterValues(prams";
                    int paramCount = 0;
                    for (int k = 0; k < dbc.Items.Count; k++)
                    {
                        DBColumn dbColumn = dbc[k];
                        str += ",";
                        str = str + modelVarName + "." + this.MakeProperProperty(dbColumn.Name, PropertyType.Properties);
                        paramCount++;
                    }
                    str += ");";
                    str += "\n\t\t}";
                    str += "\n\t\telse";
                    str += "\n\t\t{";
                    // paramCount counts the columns added in the cache-hit loop, so the array size equals
                    // the number of MakeInParam entries that follow.
                    str = str + "\n\t\t\tprams = new SqlParameter[" + paramCount + "]{";
                    for (int k = 0; k < dbc.Items.Count; k++)
                    {
                        DBColumn dbColumn = dbc[k];
                        str = str + "\n\t\t\t\t\t\t\tDatabase.MakeInParam(\"@" + dbColumn.Name + "\",System.Data.SqlDbType." + GetDbTypeFromCurrLanguageType(dbColumn.Type) + "," + ((dbColumn.Type == "text" || dbColumn.Type == "ntext") ? "0" : dbColumn.Length.ToString()) + ",";
                        str = str + modelVarName + "." + this.MakeProperProperty(dbColumn.Name, PropertyType.Properties) + "),";
                    }
                    // Removes the trailing comma left by the last MakeInParam entry.
                    str = str.Remove(str.Length - 1, 1);
                    str += "\n\t\t\t\t\t\t};";
                    // The generated code stores the freshly built array so later calls take the
                    // cache-hit branch.
                    str = str + "\n\t\t\tParamsCache.CacheParameterSet(Database.ConnectionString,\"" + generatorProp.TableName + "_Update\",prams);";
                    str += "\n\t\t}";
                }
                else
                {
                    str += "\n\t\tSqlParameter[] prams = {";
                    for (int k = 0; k < dbc.Items.Count; k++)
                    {
                        DBColumn dbColumn = dbc[k];
                        str = str + "\n\t\t\t\t\t\tDatabase.MakeInParam(\"@" + dbColumn.Name + "\",System.Data.SqlDbType." + GetDbTypeFromCurrLanguageType(dbColumn.Type) + "," + ((dbColumn.Type == "text" || dbColumn.Type == "ntext") ? "0" : dbColumn.Length.ToString()) + ",";
                        str = str + modelVarName + "." + this.MakeProperProperty(dbColumn.Name, PropertyType.Properties) + "),";
                    }
                    str = str.Remove(str.Length - 1, 1);
                    str += "\n\t\t\t\t\t};";
                }
                str = str + "\n\t\tint reval = Database.RunProc(\"" + generatorProp.TableName + "_Update\",prams);";
                // Unlike the 1.0 output, this method treats any RunProc result other than -1 as
                // success.
                str += "\n\t\tif(reval != -1)\n\t\t{\n\t\t\treturn true;\n\t\t}\n\t\telse\n\t\t{\n\t\t\treturn false;\n\t\t}\n\t}";
            }

            CodeContent codeContent = new CodeContent();
            // The output is C# source for a project, not a script to run against the database.
            codeContent.CanDirectExecuteToDb = false;
            codeContent.FileDefaultExt = ".cs";
            codeContent.HighlightingMode = "C#";
            codeContent.Value = str;
            return codeContent;
        }

        #endregion

    }
}
