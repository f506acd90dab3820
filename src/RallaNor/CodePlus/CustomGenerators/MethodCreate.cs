/*
 * Generates C# source text for data-access Create methods that pass one input parameter per column
 * to a stored procedure named after the table with a _Create suffix. GetGeneratorProperties
 * declares the editable options: DAL version, parameter caching and model class name. Generate
 * later reads these options back by key from the same GeneratorProperties. Generate walks the
 * column collection several times, each time keeping only columns whose Selected flag is false, so
 * the signature, the SqlParameter array and any cached value assignments share one column order.
 * Version 1.0 yields one method using a Database instance; version 2.0 yields two overloads, one
 * taking separate values and one taking a model object, both calling static Database members.
 */
using System;
using System.Data.SqlClient;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.MSSQLGenerator;

namespace RallaNor.CodePlus.CustomGenerators
{
	/// <summary>
	/// Create 摘要
    /// 创建数据
	/// </summary>
	public class MethodCreate : CsharpCodeBase,IGenerator,IGeneratorLanguage,IDatabaseType
	{
		/// <summary>
		/// Hands back a new DBColumnProperties without setting anything on it, so columns get only
		/// its defaults.
		/// </summary>
		public DBColumnProperties GetDBColumnProperties()
		{
            DBColumnProperties dbColumnProps = new DBColumnProperties();
            return dbColumnProps;
		}

		/// <summary>
		/// Describes what the host shows for this generator: label and text box controls taken from
		/// the inherited UIControls, plus three named extension parameters whose Value strings
		/// Generate reads.
		/// </summary>
		public GeneratorProperties GetGeneratorProperties()
		{
			GeneratorProperties genProp = new GeneratorProperties();
			genProp.UIControls = this.UIControls;
			genProp.DisplayControl = this.UIControls["Label"];
			genProp.EditControl = this.UIControls["TextBox"];
            // These keys must match the lookups in Generate exactly. DALVersion defaults to 2.0
            // and caching defaults to false. An empty ModelClassName means the table name plus
            // Info.
            genProp.ExtendPrams.AddRange(new ExtendParams[]{
                                                               new ExtendParams("DALVersion","2.0","采用的Database.cs版本，分1.0和2.0版"),
                                                               new ExtendParams("EnableCachePrams","false","是否参数缓存,仅Database.csV2.0适用"),
                                                               new ExtendParams("ModelClassName","","采用传入Model方式添加数据，Model名,默认是表名加Info"),
                                                           });
			return genProp;
		}
		
		/// <summary>
		/// Builds the method source by string concatenation and wraps it in a CodeContent. Only the
		/// exact DALVersion values 1.0 and 2.0 produce code; any other value leaves the text empty.
		/// </summary>
		public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
		{
			string result=string.Empty;
            #region 1.0
            if(generatorProp.ExtendPrams["DALVersion"].Value == "1.0")
            {
                result = "\n\tpublic bool Create(";
                // Signature parameters: one per column whose Selected flag is false, typed through
                // GetCurrLanguageTypeFromDbType and named with the lower-first property name, each
                // followed by a comma.
                for(int i=0;i<dbc.Items.Count;i++)
                {
                    if(!dbc[i].Selected)
                    {
                        DBColumn dbColumn=dbc[i];
                        result+=GetCurrLanguageTypeFromDbType(dbColumn.Type)+" "+LowerFirstLetter(MakeProperProperty(dbColumn.Name,PropertyType.Properties))+",";       
                    }
                }
                // A trailing comma exists only when at least one column was appended, which is
                // exactly when fewer columns are selected than exist. With every column selected
                // nothing is removed and the signature becomes Create().
                if(dbc.SelectedItems.Count!=dbc.Items.Count)
                {
                    result=result.Remove(result.Length-1,1);       
                }
                result+=")\n\t{\n\t\t";
                result+="Database data = new Database();";
                result+="\n\t\tSqlParameter[] prams = {";
                for(int k=0;k<dbc.Items.Count;k++)
                {
                    if(!dbc[k].Selected)
                    {
                        DBColumn dbColumn=dbc[k];
                        // Each parameter is named @ plus the raw column name, so the procedure's
                        // parameter names must match the column names. Size is 0 for text and
                        // ntext, otherwise the column Length. A varchar column Name of length 50
                        // yields data.MakeInParam("@Name",System.Data.SqlDbType.<mapped
                        // type>,50,name).
                        result+="\n\t\t\t\t\t\tdata.MakeInParam(\"@"+dbColumn.Name+"\",System.Data.SqlDbType."+this.GetDbTypeFromCurrLanguageType(dbColumn.Type)+","+(dbColumn.Type=="text" || dbColumn.Type=="ntext" ? "0" : dbColumn.Length.ToString())+","+LowerFirstLetter(MakeProperProperty(dbColumn.Name,PropertyType.Properties))+"),";            
                    }
                }
                if(dbc.SelectedItems.Count!=dbc.Items.Count)
                    result=result.Remove(result.Length-1,1);
                result+="\n\t\t\t\t\t};\n";
                // The procedure name is the table name plus _Create; for example, table Orders
                // calls Orders_Create.
                result+= "\t\tint reval = data.RunProc(\""+generatorProp.TableName+"_Create\",prams);\n";
                // The generated code closes and disposes its Database instance before it checks
                // the result.
                result+="\t\tdata.Close();\n\t\tdata.Dispose();\n";
                // The generated method reports success whenever RunProc returns anything other
                // than -1.
                result+="\t\tif(reval != -1)\n\t\t{\n\t\t\treturn true;\n\t\t}\n\t\telse\n\t\t{\n\t\t\treturn false;\n\t\t}\n\t}";
            }
            #endregion
            #region 2.0
            else if (generatorProp.ExtendPrams["DALVersion"].Value=="2.0")
            {
                result = "\n\tpublic bool Create(";
                for(int i=0;i<dbc.Items.Count;i++)
                {
                    if(!dbc[i].Selected)
                    {
                        DBColumn dbColumn=dbc[i];
                        result+=GetCurrLanguageTypeFromDbType(dbColumn.Type)+" "+LowerFirstLetter(MakeProperProperty(dbColumn.Name,PropertyType.Properties))+",";       
                    }
                }
                if(dbc.SelectedItems.Count!=dbc.Items.Count)
                {
                    result=result.Remove(result.Length-1,1);       
                }
                result+=")\n\t{";
                // Any casing of true enables caching, because the value is lowered before the
                // comparison.
                if(generatorProp.ExtendPrams["EnableCachePrams"].Value.ToLower()=="true")//启用参数缓存
                {
                    result+="\n\t\tSqlParameter[] prams = null;";
                    // The cache is keyed by connection string and procedure name. On a hit the
                    // generated code reuses the stored array and only assigns fresh values.
                    result+="\n\t\tif(ParamsCache.GetCachedParameterSet(Database.ConnectionString,\""+generatorProp.TableName+"_Create\",out prams))";
                    result+="\n\t\t{";
                    result+="\n\t\t\tDatabase.AssignParameterValues(prams";
                    // Counts the emitted values so the miss branch can size its new array; it
                    // equals the number of MakeInParam entries emitted below because both loops
                    // skip the same columns.
                    int sqlParamCount=0;
                    for(int k=0;k<dbc.Items.Count;k++)
                    {
                        if(!dbc[k].Selected)
                        {
                            DBColumn dbColumn=dbc[k];
                            // Values go to AssignParameterValues in the same column order as the
                            // MakeInParam list below, so each value lands on its matching cached
                            // parameter.
                            result+=","+LowerFirstLetter(MakeProperProperty(dbColumn.Name,PropertyType.Properties));
                            sqlParamCount++;
                        }
                    }
                    result+=");";
                    result+="\n\t\t}";
                    result+="\n\t\telse";
                    result+="\n\t\t{";
                    // With two unselected columns this emits new SqlParameter[2]{ followed by two
                    // MakeInParam entries.
                    result+="\n\t\t\tprams = new SqlParameter["+sqlParamCount.ToString()+"]{";
                    for(int k=0;k<dbc.Items.Count;k++)
                    {
                        if(!dbc[k].Selected)
                        {
                            DBColumn dbColumn=dbc[k];
                            result+="\n\t\t\t\t\t\t\tDatabase.MakeInParam(\"@"+dbColumn.Name+"\",System.Data.SqlDbType."+this.GetDbTypeFromCurrLanguageType(dbColumn.Type)+","+(dbColumn.Type=="text" || dbColumn.Type=="ntext" ? "0" : dbColumn.Length.ToString())+","+LowerFirstLetter(MakeProperProperty(dbColumn.Name,PropertyType.Properties))+"),";            
                        }
                    }
                    if(dbc.SelectedItems.Count!=dbc.Items.Count)
                        result=result.Remove(result.Length-1,1);
                    result+="\n\t\t\t\t\t\t};";
                    // The freshly built array is stored under the same key, so later calls take
                    // the hit branch.
                    result+="\n\t\t\tParamsCache.CacheParameterSet(Database.ConnectionString,\""+generatorProp.TableName+"_Create\",prams);";
                    result+="\n\t\t}";
                }
                else//不启用参数缓存
                {
                    // Without caching, a new parameter array is built on every call, with the 1.0
                    // layout but through static Database members.
                    result+="\n\t\tSqlParameter[] prams = {";
                    for(int k=0;k<dbc.Items.Count;k++)
                    {
                        if(!dbc[k].Selected)
                        {
                            DBColumn dbColumn=dbc[k];
                            result+="\n\t\t\t\t\t\tDatabase.MakeInParam(\"@"+dbColumn.Name+"\",System.Data.SqlDbType."+this.GetDbTypeFromCurrLanguageType(dbColumn.Type)+","+(dbColumn.Type=="text" || dbColumn.Type=="ntext" ? "0" : dbColumn.Length.ToString())+","+LowerFirstLetter(MakeProperProperty(dbColumn.Name,PropertyType.Properties))+"),";            
                        }
                    }
                    if(dbc.SelectedItems.Count!=dbc.Items.Count)
                        result=result.Remove(result.Length-1,1);
                    result+="\n\t\t\t\t\t};";
                }
                // Both branches above leave prams filled, so the procedure call and the -1 check
                // are shared.
                result+= "\n\t\tint reval = Database.RunProc(\""+generatorProp.TableName+"_Create\",prams);";
                result+="\n\t\tif(reval != -1)\n\t\t{\n\t\t\treturn true;\n\t\t}\n\t\telse\n\t\t{\n\t\t\treturn false;\n\t\t}\n\t}";
                //传入Model时
                result+="\n\n\tpublic bool Create(";
                // The second overload takes one model object instead of separate values. Its type
                // is ModelClassName when set, otherwise the table name plus Info; for example,
                // table Orders gives OrdersInfo.
                string modelTypeName = (generatorProp.ExtendPrams["ModelClassName"].Value=="" ? (generatorProp.TableName + "Info") : generatorProp.ExtendPrams["ModelClassName"].Value);
                // The parameter name is the lower-first form of GetDirectClassName's result, with
                // an underscore prefix when that result does not start upper case, so the
                // parameter never reuses the type's own spelling. For example, UserInfo gives
                // userInfo, while userInfo gives _userInfo.
                string modelInstanceName=(FirstLetterIsUpper(GetDirectClassName(modelTypeName)) ? string.Empty : "_")+LowerFirstLetter(GetDirectClassName(modelTypeName));
                result+=modelTypeName+" "+modelInstanceName;
                result+=")\n\t{";
                if(generatorProp.ExtendPrams["EnableCachePrams"].Value.ToLower()=="true")//启用参数缓存
                {
                    result+="\n\t\tSqlParameter[] prams = null;";
                    result+="\n\t\tif(ParamsCache.GetCachedParameterSet(Database.ConnectionString,\""+generatorProp.TableName+"_Create\",out prams))";
                    result+="\n\t\t{";
                    result+="\n\t\t\tDatabase.AssignParameterValues(prams";
                    int sqlParamCount=0;
                    for(int k=0;k<dbc.Items.Count;k++)
                    {
                        if(!dbc[k].Selected)
                        {
                            DBColumn dbColumn=dbc[k];
                            // Values are read from model properties under the unlowered property
                            // name, for example ordersInfo.CustomerId, in the same column order as
                            // the parameter array.
                            result+=","+modelInstanceName+"."+MakeProperProperty(dbColumn.Name,PropertyType.Properties);
                            sqlParamCount++;
                        }
                    }
                    result+=");";
                    result+="\n\t\t}";
                    result+="\n\t\telse";
                    result+="\n\t\t{";
                    // Sized from the count gathered in the hit-branch loop, which has the same
                    // number of entries as the list that follows.
                    result+="\n\t\t\tprams = new SqlParameter["+sqlParamCount.ToString()+"]{";
                    for(int k=0;k<dbc.Items.Count;k++)
                    {
                        if(!dbc[k].Selected)
                        {
                            DBColumn dbColumn=dbc[k];
                            result+="\n\t\t\t\t\t\t\tDatabase.MakeInParam(\"@"+dbColumn.Name+"\",System.Data.SqlDbType."+this.GetDbTypeFromCurrLanguageType(dbColumn.Type)+","+(dbColumn.Type=="text" || dbColumn.Type=="ntext" ? "0" : dbColumn.Length.ToString())+","+modelInstanceName+"."+MakeProperProperty(dbColumn.Name,PropertyType.Properties)+"),";            
                        }
                    }
                    if(dbc.SelectedItems.Count!=dbc.Items.Count)
                        result=result.Remove(result.Length-1,1);
                    result+="\n\t\t\t\t\t\t};";
                    result+="\n\t\t\tParamsCache.CacheParameterSet(Database.ConnectionString,\""+generatorProp.TableName+"_Create\",prams);";
                    result+="\n\t\t}";
                }
                else//不启用参数缓存
                {
                    // The non-cached path for the model overload has the same layout as the value
                    // overload, but it reads each value from the model.
                    result+="\n\t\tSqlParameter[] prams = {";
                    for(int k=0;k<dbc.Items.Count;k++)
                    {
                        if(!dbc[k].Selected)
                        {
                            DBColumn dbColumn=dbc[k];
                            result+="\n\t\t\t\t\t\tDatabase.MakeInParam(\"@"+dbColumn.Name+"\",System.Data.SqlDbType."+this.GetDbTypeFromCurrLanguageType(dbColumn.Type)+","+(dbColumn.Type=="text" || dbColumn.Type=="ntext" ? "0" : dbColumn.Length.ToString())+","+modelInstanceName+"."+MakeProperProperty(dbColumn.Name,PropertyType.Properties)+"),";            
                        }
                    }
                    if(dbc.SelectedItems.Count!=dbc.Items.Count)
                        result=result.Remove(result.Length-1,1);
                    result+="\n\t\t\t\t\t};";
                }
                result+= "\n\t\tint reval = Database.RunProc(\""+generatorProp.TableName+"_Create\",prams);";
                // This uses the same -1 rule as the first overload, so both overloads report
                // success identically.
                result+="\n\t\tif(reval != -1)\n\t\t{\n\t\t\treturn true;\n\t\t}\n\t\telse\n\t\t{\n\t\t\treturn false;\n\t\t}\n\t}";

            }
            #endregion
            CodeContent ret=new CodeContent();
			// The output is C# source rather than SQL, so the host is told not to run it against
			// the database. The extension and highlighting mode mark the output as C#.
			ret.CanDirectExecuteToDb=false;
			ret.FileDefaultExt=".cs";
			ret.HighlightingMode="C#";
			ret.Value=result;
			return ret;
		}
    }
}
