/*
 * Produces the C# source of an Init method that loads one row through a stored procedure.
 * GetGeneratorProperties declares three extended parameters, and Generate reads them back by name
 * from the GeneratorProperties it receives. DALVersion chooses the layout. The 1.0 layout fills
 * the enclosing object's own properties through a Database instance. The 2.0 layout fills an out
 * model through Database.* calls, with optional parameter caching. Selected columns become method
 * arguments, procedure parameters and the procedure-name suffix, and every column is read back
 * from the reader.
 */
using System;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.MSSQLGenerator;


namespace RallaNor.CodePlus.CustomGenerators
{
    /// <summary>
    ///  实例化代码生成器。
    /// </summary>
    public class MethodInit:CsharpCodeBase ,IGenerator,IGeneratorLanguage,IDatabaseType
	{
        #region IGenerator 成员

        /// <summary>
        /// Returns a fresh DBColumnProperties with nothing set, so this generator adds no
        /// per-column settings.
        /// </summary>
        public DBColumnProperties GetDBColumnProperties()
        {
            DBColumnProperties prop = new DBColumnProperties();
            
            return prop;
        }

        /// <summary>
        /// The three extended parameters created here are the keys Generate looks up, so renaming
        /// one here breaks the lookups there.
        /// </summary>
        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties prop = new GeneratorProperties();

            //属性控件集合
            prop.UIControls=this.UIControls;
            //显示属性控件
            prop.DisplayControl =this.UIControls["Label"];
            //编辑属性控件
            prop.EditControl = this.UIControls["TextBox"];

            // DALVersion defaults to "2.0", and EnableCachePrams is read only in the 2.0 branch.
            // An empty ModelClassName falls back to the table name plus "Info".
            ExtendParams[] exp = new ExtendParams[3]{
                new ExtendParams("DALVersion","2.0","采用的Database.cs版本，分1.0和2.0版"),
                new ExtendParams("EnableCachePrams","false","是否参数缓存,仅Database.csV2.0适用"),
                new ExtendParams("ModelClassName","","采用传入Model方式添加数据，Model名,默认是表名加Info")
            };
            
            prop.ExtendPrams.AddRange(exp);
            
            return prop;
        }

        /// <summary>
        /// Builds the whole method as one string by concatenation. dbc supplies the columns and
        /// their Selected flags, and generatorProp supplies TableName and the extended parameters.
        /// dbColumnProps is not read.
        /// </summary>
        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
        {
            
			string str = string.Empty;
            string strParams = string.Empty;
			int count=0;
            // Example: with ModelClassName left empty and TableName "User", this gives "UserInfo".
            string modelClassName = generatorProp.ExtendPrams["ModelClassName"].Value=="" ? generatorProp.TableName + "Info" : generatorProp.ExtendPrams["ModelClassName"].Value;
            //组装where字句
			for(int i=0;i<dbc.Items.Count;i++)
			{
				if(dbc[i].Selected)
				{
					DBColumn dc = dbc[i];
					// Builds the procedure-name suffix from the selected columns in column order.
					// Selecting Id and then Code gives "ByIdAndCode", so table "User" calls
					// "User_SelectInfoByIdAndCode". With nothing selected the suffix stays empty.
					if(count == 0)
					{
						strParams =strParams + "By" + dc.Name;
					}
					if(count>0)
					{
						strParams = strParams + "And" + dc.Name;
					}
					count ++;
				}
			}
			// The match is exact and case-sensitive. For any DALVersion other than "1.0" or "2.0",
			// str stays empty and an empty method text is returned.
			if(generatorProp.ExtendPrams["DALVersion"].Value=="1.0")
			{
                str ="\n\tpublic bool Init(";
				for(int i=0;i<dbc.Items.Count;i++)
				{
					if(dbc[i].Selected)
					{
						DBColumn dc = dbc[i];
                        str += base.GetCurrLanguageTypeFromDbType(dc.Type) + " " + base.LowerFirstLetter(base.MakeProperProperty(dc.Name,PropertyType.Properties)) + ",";
					}
				}
                // Every argument is written with a trailing comma, so the last one is cut off
                // here. The guard keeps the "(" when no column is selected.
                if (dbc.SelectedItems.Count > 0)
                {
                    str = str.Remove(str.Length - 1, 1);
                }
                str += ")\n\t{\n\t\t";
				str += "Database data = new Database();";
				str += "\n\t\tSqlDataReader reader = null;";
                str += "\n\t\tSqlParameter[] prams = {";
				for(int i=0;i<dbc.Items.Count;i++)
				{
					if(dbc[i].Selected)
					{
						DBColumn dc = dbc[i];						
                        // Each column's Length becomes the parameter size, except text and ntext
                        // columns, which get 0.
                        str +="\n\t\t\t\t\t\tdata.MakeInParam(\"@"+dc.Name + "\",System.Data.SqlDbType." + base.GetDbTypeFromCurrLanguageType(dc.Type) + "," + (dc.Type=="text" || dc.Type== "ntext"?"0":dc.Length.ToString()) + "," + base.LowerFirstLetter(base.MakeProperProperty(dc.Name,PropertyType.Properties)) + "),";
					}
				}
				
                // Like the signature, this removal needs a selected column; with none the "{"
                // just written stays.
                if (dbc.SelectedItems.Count > 0)
                    str = str.Remove(str.Length - 1, 1);
				str += "\n\t\t\t\t\t};\n";
				
				// The procedure name is the table name, then "_SelectInfo", then the suffix. The
				// 2.0 branch builds the same name for its call and its cache key.
				str += "\t\tdata.RunProc(\"" + generatorProp.TableName + "_SelectInfo"+strParams+"\",prams,out reader);\n";
				
				str +="\t\tif(reader.Read())\n\t\t{";
				// Unlike the argument loops, this loop reads back every column, selected or not.
				// Each value goes to the property on this object whose name comes from
				// MakeProperProperty.
				for(int i=0;i<dbc.Items.Count;i++)
				{
					DBColumn dc = dbc[i];					
                    if (base.GetCurrLanguageTypeFromDbType(dc.Type) == "String")
                    {
                        str += "\n\t\t\tthis." + base.MakeProperProperty(dc.Name, PropertyType.Properties) + " = reader[\"" + dc.Name + "\"].ToString();";
                    }
                    else if(base.GetCurrLanguageTypeFromDbType(dc.Type)=="System.Guid")
                    {
                        // For a nullable Guid column, a DBNull keeps the property's current value
                        // instead of building a Guid from the reader's text.
                        str += "\n\t\t\tthis." + base.MakeProperProperty(dc.Name, PropertyType.Properties) + " = " + (dc.IsNullAble ? "reader[\"" + dc.Name + "\"]==System.DBNull.Value?this." + base.MakeProperProperty(dc.Name, PropertyType.Properties) + ":" : "") + "new System.Guid(reader[\"" + dc.Name + "\"].ToString());";
                    }
                    else if (dc.IsNullAble)//如果允许为空
                    {
                        // A nullable non-string column keeps its current value on DBNull.
                        // Otherwise the value goes through ToString and then the mapped type's
                        // Parse, so the generated code compiles only if that type has a static
                        // Parse.
                        str += "\n\t\t\tthis." + base.MakeProperProperty(dc.Name, PropertyType.Properties) + " = reader[\"" + dc.Name + "\"]==System.DBNull.Value?this." + base.MakeProperProperty(dc.Name, PropertyType.Properties) + ":" + base.GetCurrLanguageTypeFromDbType(dc.Type) + ".Parse(reader[\"" + dc.Name + "\"].ToString());";
                    }
                    else
                    {
                        str += "\n\t\t\tthis." + base.MakeProperProperty(dc.Name, PropertyType.Properties) + " = " + base.GetCurrLanguageTypeFromDbType(dc.Type) + ".Parse(reader[\"" + dc.Name + "\"].ToString());";
                    }
				}
				// Both outcomes close the reader, then close and dispose data before returning.
				str +="\n\t\t\treader.Close();";
				str +="\n\t\t\tdata.Close();";
				str +="\n\t\t\tdata.Dispose();";
				str +="\n\t\t\treturn true;";
				str +="\n\t\t}\n\t\telse";
				str +="\n\t\t{";
				str +="\n\t\t\treader.Close();";
				str +="\n\t\t\tdata.Close();";
				str +="\n\t\t\tdata.Dispose();";
				str +="\n\t\t\treturn false;";
                str += "\n\t\t}";   
				str +="\n\t}";
			}
            else if (generatorProp.ExtendPrams["DALVersion"].Value == "2.0")
			{
                // Unlike the 1.0 branch, no trailing comma is removed here, because the out model
                // parameter always follows the last argument.
                str = "\n\tpublic bool Init(";
				for(int i=0;i<dbc.Items.Count;i++)
				{
					if(dbc[i].Selected)
					{
						DBColumn dc = dbc[i];
                        str += base.GetCurrLanguageTypeFromDbType(dc.Type) + " " + base.LowerFirstLetter(base.MakeProperProperty(dc.Name, PropertyType.Properties)) + ",";
						
					}
				}
                // A model name whose first letter is not upper case gets a "_" prefix. This keeps
                // the variable name apart from the class name once LowerFirstLetter has been
                // applied.
                string modelObjectName = (base.FirstLetterIsUpper(base.GetDirectClassName(modelClassName)) ? string.Empty : "_") + base.LowerFirstLetter(base.GetDirectClassName(modelClassName));
                str += "out " + modelClassName + " " + modelObjectName;
                str += ")\n\t{";
				str += "\n\t\tSqlDataReader reader = null;";	
				// ToLower makes "True" and "TRUE" turn caching on as well.
				if(generatorProp.ExtendPrams["EnableCachePrams"].Value.ToLower()=="true")
				{
					str += "\n\t\tSqlParameter[] prams = null;";
					
					// The cache is keyed by connection string and procedure name. On a hit, only
					// the values are assigned, in selected-column order. That is the same order in
					// which the parameters are created on a miss, so the positions line up.
					str +="\n\t\tif(ParamsCache.GetCachedParameterSet(Database.ConnectionString,\"" + generatorProp.TableName + "_SelectInfo"+strParams+"\",out prams))";
					str +="\n\t\t{";
					str += "\n\t\t\tDatabase.AssignParameterValues(prams";
					// countPram counts the selected columns. It then sizes the new parameter array
					// on a cache miss.
					int countPram=0;
					for(int i=0;i<dbc.Items.Count;i++)
					{
						if(dbc[i].Selected)
						{
							DBColumn dc = dbc[i];								
							
                            str += "," + base.LowerFirstLetter(base.MakeProperProperty(dc.Name,PropertyType.Properties)) +"";
							
							countPram++;
						}
					}
					str +=");";						
					str +="\n\t\t}";
					
					str +="\n\t\telse";
					str +="\n\t\t{";
					str +="\n\t\t\tprams = new SqlParameter["+countPram.ToString()+"]{";
					for(int i=0;i<dbc.Items.Count;i++)
					{
						if(dbc[i].Selected)
						{
							DBColumn dc = dbc[i];						
									
							str +="\n\t\t\t\t\t\t\tDatabase.MakeInParam(\"@"+dc.Name + "\",System.Data.SqlDbType." + base.GetDbTypeFromCurrLanguageType(dc.Type) + "," + (dc.Type=="text" || dc.Type== "ntext"?"0":dc.Length.ToString()) + "," + base.LowerFirstLetter(base.MakeProperProperty(dc.Name,PropertyType.Properties)) + "),";
									
						}
					}
							
					if (dbc.SelectedItems.Count > 0)
						str = str.Remove(str.Length - 1, 1);
					str +="\n\t\t\t\t\t\t};";
					
					// Stores the new array under the same key the lookup above uses, so later
					// calls with that procedure take the hit path.
					str +="\n\t\t\tParamsCache.CacheParameterSet(Database.ConnectionString,\"" + generatorProp.TableName + "_SelectInfo"+strParams+"\",prams);";
					str +="\n\t\t}";
				}
				else
				{
					// Without caching, a fresh parameter array is built on every call, as in the
					// 1.0 branch, but through Database.MakeInParam.
					str +="\n\t\tSqlParameter[] prams = {";
					for(int i=0;i<dbc.Items.Count;i++)
					{
						if(dbc[i].Selected)
						{
							DBColumn dc = dbc[i];						
							str +="\n\t\t\t\t\t\tDatabase.MakeInParam(\"@"+dc.Name + "\",System.Data.SqlDbType." + base.GetDbTypeFromCurrLanguageType(dc.Type) + "," + (dc.Type=="text" || dc.Type== "ntext"?"0":dc.Length.ToString()) + "," + base.LowerFirstLetter(base.MakeProperProperty(dc.Name,PropertyType.Properties)) + "),";
						}
					}
					
					if (dbc.SelectedItems.Count > 0)
						str = str.Remove(str.Length - 1, 1);
					str +="\n\t\t\t\t\t};";
				}
					
				str +="\n\t\tDatabase.RunProc(\""+generatorProp.TableName+"_SelectInfo"+strParams+"\",prams,out reader);";

                str += "\n\t\tif(reader.Read())\n\t\t{";
                // The model is created only when a row is read, and the else branch sets it to
                // null. The out parameter is therefore assigned on both paths, as C# requires.
                str += "\n\t\t\t" + modelObjectName + " = new " + modelClassName + "();";
                for (int i = 0; i < dbc.Items.Count; i++)
				{
					DBColumn dc = dbc[i];					
                    if (base.GetCurrLanguageTypeFromDbType(dc.Type) == "String")
                    {
                        str += "\n\t\t\t" + modelObjectName + "." + base.MakeProperProperty(dc.Name, PropertyType.Properties) + " = reader[\"" + dc.Name + "\"].ToString();";
                    }
                    else if (base.GetCurrLanguageTypeFromDbType(dc.Type) == "System.Guid")
                    {
                        str += "\n\t\t\t" + modelObjectName + "." + base.MakeProperProperty(dc.Name, PropertyType.Properties) + "  = " + (dc.IsNullAble ? "reader[\"" + dc.Name + "\"]==System.DBNull.Value?" + modelObjectName + "." + base.MakeProperProperty(dc.Name, PropertyType.Properties) + ":" : "") + "new System.Guid(reader[\"" + dc.Name + "\"].ToString());";
                    }
                    else if (dc.IsNullAble)//如果允许为空
                    {
                        str += "\n\t\t\t" + modelObjectName + "." + base.MakeProperProperty(dc.Name, PropertyType.Properties) + " = reader[\"" + dc.Name + "\"]==System.DBNull.Value?" + modelObjectName + "." + base.MakeProperProperty(dc.Name, PropertyType.Properties) + ":" + base.GetCurrLanguageTypeFromDbType(dc.Type) + ".Parse(reader[\"" + dc.Name + "\"].ToString());";
                    }
                    else
                    {
                        str += "\n\t\t\t" + modelObjectName + "." + base.MakeProperProperty(dc.Name, PropertyType.Properties) + " = " + base.GetCurrLanguageTypeFromDbType(dc.Type) + ".Parse(reader[\"" + dc.Name + "\"].ToString());";
                    }
				}
				str +="\n\t\t\treader.Close();";
                // Unlike the 1.0 branch, only the reader is closed, since no Database instance was
                // created here.
                str += "\n\t\t\treturn true;"; 
                str +="\n\t\t}\n\t\telse";
                str +="\n\t\t{";
				str +="\n\t\t\treader.Close();";
				str += "\n\t\t\t" + modelObjectName + "=null;";
				str +="\n\t\t\treturn false;";
                str += "\n\t\t}";   
				str +="\n\t}";
			}
            // The result is C# source rather than SQL, so it is flagged as not directly executable
            // against the database. It is also given the ".cs" extension and C# highlighting.
            CodeContent cc = new CodeContent();
            cc.CanDirectExecuteToDb = false;
            cc.FileDefaultExt = ".cs";
            cc.HighlightingMode = "C#";
            cc.Value = str;
            return cc;
        }

        #endregion
    }
}
