/*
 * Builds the C# source text of a Delete method that removes rows through a stored procedure. The
 * procedure name is the table name plus "_Delete" plus a suffix built from the selected columns.
 * GetGeneratorProperties declares two extended parameters, "DALVersion" and "EnableCachePrams",
 * and Generate reads them back by those exact names. The DAL version picks between two call styles
 * for the data layer. Under version 2.0, the cache flag chooses whether the generated method
 * reuses a cached parameter array or builds a new one on each call.
 */
using System;
using System.Collections.Generic;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.MSSQLGenerator;


namespace RallaNor.CodePlus.CustomGenerators
{
	public class MethodDelete : CsharpCodeBase, IGenerator
	{

		/// <summary>
		/// Returns a new DBColumnProperties without setting anything on it, so this generator adds
		/// no per-column options.
		/// </summary>
		public DBColumnProperties GetDBColumnProperties()
		{
			DBColumnProperties rv = new DBColumnProperties();
			return rv;
		}

		/// <summary>
		/// The defaults "2.0" and "false" are what Generate sees unless the user changes them, so
		/// the version 2.0 path without caching is the default output.
		/// </summary>
		public GeneratorProperties GetGeneratorProperties()
		{
			GeneratorProperties rv = new GeneratorProperties();
            rv.UIControls = this.UIControls;
            rv.DisplayControl = this.UIControls["Label"];
            rv.EditControl = this.UIControls["TextBox"];
            rv.ExtendPrams.AddRange( new ExtendParams[] {
				new ExtendParams("DALVersion","2.0","采用的Database.cs版本，分1.0和2.0版"),
				new ExtendParams("EnableCachePrams","false","是否参数缓存,仅Database.csV2.0适用")
			});
			return rv;
		}

		#region IGenerator 成员

		public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
		{
			string str = string.Empty;
			string procNameSuffix = string.Empty;

			// j counts the selected columns seen so far, so the first one adds "By" and each later
			// one adds "And"; for table Orders with Id and Code selected, the procedure becomes
			// "Orders_DeleteByIdAndCode".
			int j=0;
			for(int i=0;i<dbc.Items.Count;i++)
			{
				if(dbc[i].Selected)
				{
					DBColumn column = dbc[i];
					if(j<1)
					{
						procNameSuffix += "By"+column.Name;
					}
					if(j>=1)
					{
						procNameSuffix += "And"+column.Name;
					}
					j++;
				}
			}
			// The versions are matched as exact strings; any value other than "1.0" or "2.0"
			// leaves str empty, and an empty CodeContent is returned.
			if(generatorProp.ExtendPrams["DALVersion"].Value=="1.0")
			{
				
				str = "\n\tpublic bool Delete(";

				for(int i=0;i<dbc.Items.Count;i++)
				{
					if(dbc[i].Selected)
					{
						DBColumn column = dbc[i];
						str+=base.GetCurrLanguageTypeFromDbType(column.Type)+" "+LowerFirstLetter(MakeProperProperty(column.Name,PropertyType.Properties))+",";
					}
				}
				// Each selected column appended "type name,", so this drops the last comma; this
				// depends on SelectedItems agreeing with the Selected flags checked in the loop.
				if(dbc.SelectedItems.Count>0)
				{
					str = str.Remove(str.Length-1,1);
				}
				str+=")";
				str+="\n\t{\n\t\t";
				str+="Database data = new Database();";
				str+="\n\t\tSqlParameter[] prams = {";
				
				for(int i=0;i<dbc.Items.Count;i++)
				{
					if(dbc[i].Selected)
					{
						DBColumn column = dbc[i];
						// Columns of type text or ntext get size 0, and every other column gets
						// its Length; for example, a varchar(50) column gives 50.
						str+="\n\t\t\t\t\t\tdata.MakeInParam(\"@"+column.Name+"\",System.Data.SqlDbType."+base.GetDbTypeFromCurrLanguageType(column.Type)+","+(column.Type == "text" || column.Type == "ntext" ? "0" : column.Length.ToString())+","+LowerFirstLetter(MakeProperProperty(column.Name,PropertyType.Properties))+"),";
					}
				}
				
				// Every selected column appends "...)," so this strips the trailing comma; with no
				// column selected there is none, and the "{" of "prams = {" stays.
				if(dbc.SelectedItems.Count>0)
					str = str.Remove(str.Length-1,1);
				str+="\n\t\t\t\t\t};";
				
				str+="\n\t\tint reval = data.RunProc(\""+generatorProp.TableName+"_Delete"+procNameSuffix+"\",prams);";
				str+="\n\t\tdata.Close();\n\t\tdata.Dispose();";
				// The generated version 1.0 method reports success only when RunProc returns
				// exactly 1.
				str+="\n\t\tif(reval == 1)\n\t\t{\n\t\t\treturn true;\n\t\t}\n\t\telse\n\t\t{\n\t\t\treturn false;\n\t\t}\n\t}";
			}
			if(generatorProp.ExtendPrams["DALVersion"].Value=="2.0")
			{
				
				str = "\n\tpublic bool Delete(";

				for(int i=0;i<dbc.Items.Count;i++)
				{
					if(dbc[i].Selected)
					{
						DBColumn column = dbc[i];
						str+=base.GetCurrLanguageTypeFromDbType(column.Type)+" "+LowerFirstLetter(MakeProperProperty(column.Name,PropertyType.Properties))+",";
					}
				}
				if(dbc.SelectedItems.Count>0)
				{
					str = str.Remove(str.Length-1,1);
				}
				str+=")";
				str+="\n\t{";
				// Comparing the lowercased value makes "True" and "TRUE" count as enabled; any
				// other value falls to the uncached branch.
				if(generatorProp.ExtendPrams["EnableCachePrams"].Value.ToLower()=="true")
				{
					str+="\n\t\tSqlParameter[] prams = null;";

					// The cache key is the connection string plus the procedure name, so the same
					// name built from procNameSuffix must be used here and when storing.
					str+="\n\t\tif(ParamsCache.GetCachedParameterSet(Database.ConnectionString,\""+generatorProp.TableName+"_Delete"+procNameSuffix+"\",out prams))";
					str+="\n\t\t{";
					// Values are passed in column order, which matches the order the parameters
					// were created in the else branch, so each value lands on the right cached
					// parameter.
					str+="\n\t\t\tDatabase.AssignParameterValues(prams";
					// count sets the explicit array length in the generated code, and it must
					// equal the number of initializer entries that the same Selected filter
					// produces below.
					int count = 0;
					for(int i=0;i<dbc.Items.Count;i++)
					{
						if(dbc[i].Selected)
						{
							DBColumn column = dbc[i];
							str+=","+LowerFirstLetter(MakeProperProperty(column.Name,PropertyType.Properties));
							count++;
						}
					}
					str+=");";
					str+="\n\t\t}";
					str+="\n\t\telse";
					str+="\n\t\t{";
					str+="\n\t\t\tprams = new SqlParameter["+count+"]{";
					for(int i=0;i<dbc.Items.Count;i++)
					{
						if(dbc[i].Selected)
						{
							DBColumn column = dbc[i];
							str+="\n\t\t\t\t\t\t\tDatabase.MakeInParam(\"@"+column.Name+"\",System.Data.SqlDbType."+base.GetDbTypeFromCurrLanguageType(column.Type)+","+(column.Type == "text" || column.Type == "ntext" ? "0" : column.Length.ToString())+","+LowerFirstLetter(MakeProperProperty(column.Name,PropertyType.Properties))+"),";
						}
					}
					
					if(dbc.SelectedItems.Count>0)
						str = str.Remove(str.Length-1,1);
					str+="\n\t\t\t\t\t\t};";
					
					// The newly built array is stored under the same connection string and
					// procedure name, so the next call takes the cached branch.
					str+="\n\t\t\tParamsCache.CacheParameterSet(Database.ConnectionString,\""+generatorProp.TableName+"_Delete"+procNameSuffix+"\",prams);";
					
					str+="\n\t\t}";
				}
				else
				{
					str+="\n\t\tSqlParameter[] prams = {";
				
					for(int i=0;i<dbc.Items.Count;i++)
					{
						if(dbc[i].Selected)
						{
							DBColumn column = dbc[i];
							str+="\n\t\t\t\t\t\tDatabase.MakeInParam(\"@"+column.Name+"\",System.Data.SqlDbType."+base.GetDbTypeFromCurrLanguageType(column.Type)+","+(column.Type == "text" || column.Type == "ntext" ? "0" : column.Length.ToString())+","+LowerFirstLetter(MakeProperProperty(column.Name,PropertyType.Properties))+"),";
						}
					}
					
					if(dbc.SelectedItems.Count>0)
						str = str.Remove(str.Length-1,1);
					str+="\n\t\t\t\t\t};";
				}
				
				str+="\n\t\tint reval = Database.RunProc(\""+generatorProp.TableName+"_Delete"+procNameSuffix+"\",prams);";
				// Unlike version 1.0, any return value other than -1 is treated as success.
				str+="\n\t\tif(reval != -1)\n\t\t{\n\t\t\treturn true;\n\t\t}\n\t\telse\n\t\t{\n\t\t\treturn false;\n\t\t}\n\t}";
			}
			CodeContent code = new CodeContent();
			// The output is C# source rather than SQL, so it is marked as not runnable against the
			// database.
			code.CanDirectExecuteToDb = false;
			code.FileDefaultExt=".cs";
			code.HighlightingMode = "C#";
			code.Value = str;
			return code;
		}
		#endregion
	}
}
