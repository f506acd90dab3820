/*
 * Builds the C# source of a data-access method that runs a stored procedure filtered by the
 * selected columns and loads every returned row into a model collection. GetGeneratorProperties
 * declares the options that Generate later reads back from generatorProp.ExtendPrams: DALVersion,
 * EnableCachePrams, ModelClassName and ClassName. Generate first derives the names, then emits one
 * of two method shapes by DALVersion, and wraps the text in a CodeContent. Column order and the
 * Selected flags of dbc drive parameter order, procedure name and method name alike.
 */
using System;
using RallaNor.CodePlus.MSSQLGenerator;

namespace RallaNor.CodePlus.CustomGenerators
{
	/// <summary>
	/// 通过属性数据加载对象的方法.
	/// </summary>
	public class MethodSelectToModelCollection : CsharpCodeBase,RallaNor.CodePlus.PluginSDK.IGenerator
	{
		/// <summary>
		/// Returns fresh default column properties; this generator adds no per-column settings.
		/// </summary>
		public RallaNor.CodePlus.PluginSDK.DBColumnProperties GetDBColumnProperties()
		{
			RallaNor.CodePlus.PluginSDK.DBColumnProperties dbProp = new RallaNor.CodePlus.PluginSDK.DBColumnProperties();
			return dbProp;
		}
		
		public RallaNor.CodePlus.PluginSDK.GeneratorProperties GetGeneratorProperties()
		{
			RallaNor.CodePlus.PluginSDK.GeneratorProperties genProp = new  RallaNor.CodePlus.PluginSDK.GeneratorProperties();
			// The "Label" and "TextBox" keys must exist in the inherited UIControls, since the
			// indexer is used directly.
			genProp.UIControls = this.UIControls;
			genProp.DisplayControl = this.UIControls["Label"];
			genProp.EditControl = this.UIControls["TextBox"];
			// Defaults: DALVersion "2.0" and EnableCachePrams "false"; the two name options stay
			// empty so that Generate derives them from the table name.
			genProp.ExtendPrams.AddRange(new RallaNor.CodePlus.PluginSDK.ExtendParams[]
				{
					new RallaNor.CodePlus.PluginSDK.ExtendParams("DALVersion","2.0","采用的Database.cs版本，分1.0和2.0版"),
					new RallaNor.CodePlus.PluginSDK.ExtendParams("EnableCachePrams","false","是否参数缓存,仅Database.csV2.0适用"),
					new RallaNor.CodePlus.PluginSDK.ExtendParams("ModelClassName","","采用传入Model方式添加数据，Model名,默认是表名加Info"),
					new RallaNor.CodePlus.PluginSDK.ExtendParams("ClassName","","Database.cs V1.0时采用。默认为Table表")
				});
			return genProp;
		}
		
		/// <summary>
		/// 代码生成入口
		/// </summary>
		public RallaNor.CodePlus.PluginSDK.CodeContent Generate(RallaNor.CodePlus.PluginSDK.DBColumnCollection dbc,RallaNor.CodePlus.PluginSDK.GeneratorProperties generatorProp,RallaNor.CodePlus.PluginSDK.DBColumnPropertiesCollection dbColumnProps)
		{
			string strCode = string.Empty;
			string strMethodName = string.Empty;
			int i = 0;

			// An empty ModelClassName falls back to the table name plus "Info", so table "Orders"
			// gives "OrdersInfo".
			string strModelName = generatorProp.ExtendPrams["ModelClassName"].Value == ""?generatorProp.TableName + "Info":generatorProp.ExtendPrams["ModelClassName"].Value;
			// Replace strips every "Info" substring, not just a suffix: "OrdersInfo" becomes
			// "OrdersCollection", and "InfoLogInfo" becomes "LogCollection".
			string strModelCollectionName = strModelName.Replace("Info","")+"Collection";
			string strClassName = generatorProp.ExtendPrams["ClassName"].Value == ""?generatorProp.TableName:generatorProp.ExtendPrams["ClassName"].Value;
			// Builds the name suffix from the selected columns in column order, so selecting Id
			// then Name gives "ByIdAndName". With nothing selected, the suffix is empty.
			for(int j=0;j<dbc.Items.Count;j++)
			{
				if(dbc[j].Selected)
				{
					RallaNor.CodePlus.PluginSDK.DBColumn dc = dbc[j];
					if(i==0)
					{
						strMethodName += "By"+dc.Name;
					}
					if(i>0)
					{
						strMethodName += "And"+dc.Name;
					}
					i++;
				}
			}			
			
			// DALVersion is compared exactly; any value other than "1.0" or "2.0" leaves strCode
			// empty, so the returned CodeContent holds an empty string.
			if(generatorProp.ExtendPrams["DALVersion"].Value=="1.0")
			{
				// In version 1.0 the suffix is part of the method name, for example "public
				// OrdersCollection SelectByIdAndName(".
				strCode = "\n\tpublic "+strModelCollectionName+" Select"+strMethodName+"(";
				for(int j=0;j<dbc.Items.Count;j++)
				{
					if(dbc[j].Selected)
					{
						RallaNor.CodePlus.PluginSDK.DBColumn dc = dbc[j];
						strCode += GetCurrLanguageTypeFromDbType(dc.Type)+" "+LowerFirstLetter(MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties))+",";
					}
				}
				// Drops the trailing comma that the loop appends after the last parameter; this
				// assumes SelectedItems agrees with the Selected flags checked above.
				if(dbc.SelectedItems.Count > 0)
				{
					strCode = strCode.Remove(strCode.Length-1,1);
				}
				
				strCode += ")\n\t{\n\t\t";
				strCode += "Database data = new Database();";
				strCode += "\n\t\tSqlDataReader reader = null;";
				strCode += "\n\t\t"+strModelCollectionName+" list = new "+strModelCollectionName+"();";
				strCode += "\n\t\tSqlParameter[] prams = {";
				for(int j=0;j<dbc.Items.Count;j++)
				{
					if(dbc[j].Selected)
					{
						RallaNor.CodePlus.PluginSDK.DBColumn dc = dbc[j];
						// text and ntext columns are passed with size 0, and all other columns
						// with their declared length.
						strCode += "\n\t\t\t\t\t\tdata.MakeInParam(\"@"+dc.Name+"\",System.Data.SqlDbType."+GetDbTypeFromCurrLanguageType(dc.Type)+","+(dc.Type=="text"||dc.Type=="ntext"?"0":dc.Length.ToString())+","+LowerFirstLetter(MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties))+"),";
					}
				}
				if(dbc.SelectedItems.Count > 0)
					strCode = strCode.Remove(strCode.Length-1,1);
				strCode += "\n\t\t\t\t\t};\n";
				// The procedure name is table plus "_SelectInfo" plus the suffix, e.g.
				// "Orders_SelectInfoByIdAndName"; the 2.0 branch uses the same name.
				strCode += "\t\tdata.RunProc(\""+generatorProp.TableName+"_SelectInfo"+strMethodName+"\",prams,out reader);\n";
				strCode += "\t\twhile(reader.Read())\n\t\t{";	
				// The variable gets a leading underscore when FirstLetterIsUpper reports false for
				// the class name.
				string strVarModelName =(FirstLetterIsUpper(strClassName)?string.Empty:"_")+LowerFirstLetter(strClassName);
				
				// Version 1.0 creates row objects of strClassName, while version 2.0 uses
				// strModelName.
				strCode += "\n\t\t\t"+strClassName+" "+strVarModelName+" = new "+strClassName+"();";
				// Every column is mapped from the reader, not only the selected ones, so the
				// procedure's result set must contain each column name.
				for(int j=0;j<dbc.Items.Count;j++)
				{
					RallaNor.CodePlus.PluginSDK.DBColumn dc = dbc[j];
					if(GetCurrLanguageTypeFromDbType(dc.Type)=="String")
					{
						// The generated property names must match the model class's properties.
						strCode += "\n\t\t\t"+strVarModelName+"."+MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties)+" = reader[\""+dc.Name+"\"].ToString();";
					}
					else if(GetCurrLanguageTypeFromDbType(dc.Type)=="System.Guid")
					{
						// For nullable Guid columns, a DBNull value keeps the property's current
						// value; otherwise the text is parsed with new System.Guid.
						strCode += "\n\t\t\t"+strVarModelName+"."+MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties)+"  = "+(dc.IsNullAble?"reader[\""+dc.Name+"\"]==System.DBNull.Value?"+strVarModelName+"."+MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties)+":":"")+"new System.Guid(reader[\""+dc.Name+"\"].ToString());";
					}
					else
					{
						// Nullable value columns keep the model's existing value on DBNull.
						// Non-nullable ones are parsed directly, so a DBNull there would reach
						// Parse as an empty string.
						if(dc.IsNullAble)
						{
							strCode += "\n\t\t\t"+strVarModelName+"."+MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties)+" = reader[\""+dc.Name+"\"]==System.DBNull.Value?"+strVarModelName+"."+MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties)+":"+GetCurrLanguageTypeFromDbType(dc.Type)+".Parse(reader[\""+dc.Name+"\"].ToString());";
						}
						else
						{
							strCode += "\n\t\t\t"+strVarModelName+"."+MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties)+" = "+GetCurrLanguageTypeFromDbType(dc.Type)+".Parse(reader[\""+dc.Name+"\"].ToString());";
						}
					}
				}						
				// Each row object is added inside the loop; after the loop, the generated code
				// closes the reader and then closes and disposes the Database instance it created.
				strCode += "\n\t\t\tlist.Add("+strVarModelName+");";
				strCode += "\n\t\t}";
				strCode += "\n\t\treader.Close();";
				strCode += "\n\t\tdata.Close();";
				strCode += "\n\t\tdata.Dispose();";
				strCode += "\n\t\treturn list;";				
				strCode += "\n\t}";
			}
			else if(generatorProp.ExtendPrams["DALVersion"].Value=="2.0")
			{
				// Version 2.0 always names the method "Select" and returns the list through an out
				// parameter. Because "out … list" follows the last column parameter, the trailing
				// comma needs no removal.
				strCode = "\n\tpublic void Select(";
				for(int j=0;j<dbc.Items.Count;j++)
				{
					if(dbc[j].Selected)
					{
						RallaNor.CodePlus.PluginSDK.DBColumn dc = dbc[j];
						strCode += GetCurrLanguageTypeFromDbType(dc.Type)+" "+LowerFirstLetter(MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties))+",";
					}
				}
				strCode += "out "+strModelCollectionName+" list";
				strCode += ")\n\t{";
				strCode += "\n\t\tSqlDataReader reader = null;";
				strCode += "\n\t\tlist = new "+strModelCollectionName+"();";				
				// ToLower makes the flag case-insensitive, so "True" also enables parameter
				// caching.
				if(generatorProp.ExtendPrams["EnableCachePrams"].Value.ToLower()=="true")
				{
					strCode += "\n\t\tSqlParameter[] prams = null;";
					// The generated cache lookup is keyed by connection string and procedure name.
					// On a hit, the values are assigned in the same column order used when the
					// array was built.
					strCode += "\n\t\tif(ParamsCache.GetCachedParameterSet(Database.ConnectionString,\""+generatorProp.TableName+"_SelectInfo"+strMethodName+"\",out prams))";
					strCode += "\n\t\t{";
					strCode += "\n\t\t\tDatabase.AssignParameterValues(prams";
					// paramCount counts the selected columns so the new array is sized exactly.
					int paramCount = 0;
					for(int j=0;j<dbc.Items.Count;j++)
					{
						if(dbc[j].Selected)
						{
							RallaNor.CodePlus.PluginSDK.DBColumn dc = dbc[j];
							strCode += ","+LowerFirstLetter(MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties))+"";
							paramCount++;
						}
					}
					strCode += ");";
					strCode += "\n\t\t}";
					strCode += "\n\t\telse";
					strCode += "\n\t\t{";
					// With two selected columns this emits "new SqlParameter[2]{", matching the
					// initializer entries that follow.
					strCode += "\n\t\t\tprams = new SqlParameter["+paramCount.ToString()+"]{";
					for(int j=0;j<dbc.Items.Count;j++)
					{
						if(dbc[j].Selected)
						{
							RallaNor.CodePlus.PluginSDK.DBColumn dc = dbc[j];
							strCode += "\n\t\t\t\t\t\t\tDatabase.MakeInParam(\"@"+dc.Name+"\",System.Data.SqlDbType."+GetDbTypeFromCurrLanguageType(dc.Type)+","+(dc.Type=="text"||dc.Type=="ntext"?"0":dc.Length.ToString())+","+LowerFirstLetter(MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties))+"),";
						}
					}
					if(dbc.SelectedItems.Count > 0)
						strCode = strCode.Remove(strCode.Length-1,1);
					strCode += "\n\t\t\t\t\t\t};";
					// On a cache miss, the newly built array is stored under the same key so that
					// later calls take the lookup path.
					strCode += "\n\t\t\tParamsCache.CacheParameterSet(Database.ConnectionString,\""+generatorProp.TableName+"_SelectInfo"+strMethodName+"\",prams);";
					strCode += "\n\t\t}";
				}
				else
				{
				strCode += "\n\t\tSqlParameter[] prams = {";
				for(int j=0;j<dbc.Items.Count;j++)
				{
					if(dbc[j].Selected)
					{
						RallaNor.CodePlus.PluginSDK.DBColumn dc = dbc[j];
						strCode += "\n\t\t\t\t\t\tDatabase.MakeInParam(\"@"+dc.Name+"\",System.Data.SqlDbType."+GetDbTypeFromCurrLanguageType(dc.Type)+","+(dc.Type=="text"||dc.Type=="ntext"?"0":dc.Length.ToString())+","+LowerFirstLetter(MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties))+"),";
					}
				}
				if(dbc.SelectedItems.Count > 0)
					strCode = strCode.Remove(strCode.Length-1,1);
				strCode += "\n\t\t\t\t\t};";
				}
				// Version 2.0 calls Database members statically and, unlike 1.0, emits no Close or
				// Dispose for it; only the reader is closed.
				strCode += "\n\t\tDatabase.RunProc(\""+generatorProp.TableName+"_SelectInfo"+strMethodName+"\",prams,out reader);\n";
				strCode += "\t\twhile(reader.Read())\n\t\t{";	
				string strVarModelName =(FirstLetterIsUpper(this.GetDirectClassName(strModelName))?string.Empty:"_")+LowerFirstLetter(this.GetDirectClassName(strModelName));
				strCode += "\n\t\t\t"+strModelName+" "+strVarModelName+" = new "+strModelName+"();";
				for(int j=0;j<dbc.Items.Count;j++)
				{
					RallaNor.CodePlus.PluginSDK.DBColumn dc = dbc[j];
					if(GetCurrLanguageTypeFromDbType(dc.Type)=="String")
					{
						strCode += "\n\t\t\t"+strVarModelName+"."+MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties)+" = reader[\""+dc.Name+"\"].ToString();";
					}
					else if(GetCurrLanguageTypeFromDbType(dc.Type)=="System.Guid")
					{
						strCode += "\n\t\t\t"+strVarModelName+"."+MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties)+"  = "+(dc.IsNullAble?"reader[\""+dc.Name+"\"]==System.DBNull.Value?"+strVarModelName+"."+MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties)+":":"")+"new System.Guid(reader[\""+dc.Name+"\"].ToString());";
					}
					else
					{
						if(dc.IsNullAble)
						{
							strCode += "\n\t\t\t"+strVarModelName+"."+MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties)+" = reader[\""+dc.Name+"\"]==System.DBNull.Value?"+strVarModelName+"."+MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties)+":"+GetCurrLanguageTypeFromDbType(dc.Type)+".Parse(reader[\""+dc.Name+"\"].ToString());";
						}
						else
						{
							strCode += "\n\t\t\t"+strVarModelName+"."+MakeProperProperty(dc.Name,RallaNor.CodePlus.PluginSDK.PropertyType.Properties)+" = "+GetCurrLanguageTypeFromDbType(dc.Type)+".Parse(reader[\""+dc.Name+"\"].ToString());";
						}
					}
				}						
				strCode += "\n\t\t\tlist.Add("+strVarModelName+");";
				strCode += "\n\t\t}";
				strCode += "\n\t\treader.Close();";
				strCode += "\n\t}";
			}
				
			RallaNor.CodePlus.PluginSDK.CodeContent cc = new RallaNor.CodePlus.PluginSDK.CodeContent();
			// The output is C# source rather than SQL, so it is flagged as not directly executable
			// against the database.
			cc.CanDirectExecuteToDb = false;
			cc.FileDefaultExt = ".cs";
			cc.HighlightingMode = "C#";
			cc.Value = strCode;
			return cc;
		}
	}
}
