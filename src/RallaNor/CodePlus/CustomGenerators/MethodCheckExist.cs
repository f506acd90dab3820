/*
 * Builds the C# source text of an IsExist method that asks a stored procedure whether a matching
 * record exists. The procedure name is the table name, then "_CheckExist", then the selected
 * column names joined by "Of"/"And". Each selected column becomes both a method parameter and a
 * SqlParameter. GetGeneratorProperties declares the "DALVersion" and "EnableCachePrams" settings.
 * Generate reads those settings to choose between an instance-based 1.0 body and a static 2.0
 * body. The 2.0 body can optionally reuse cached parameter arrays.
 */
using System;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.MSSQLGenerator;

namespace RallaNor.CodePlus.CustomGenerators
{
	/// <summary>
	/// 生成判断某记录是否存在的方法
	/// </summary>
	public class MethodCheckExist:CsharpCodeBase,IGenerator
	{
		/// <summary>
		/// Returns a new default instance with nothing set on it.
		/// </summary>
		public DBColumnProperties GetDBColumnProperties()
		{
			DBColumnProperties dbColumnProperties=new DBColumnProperties();
			return dbColumnProperties;
		}
		
		/// <summary>
		/// 获取生成器属性
		/// </summary>
		/// <returns>生成器属性</returns>
		public GeneratorProperties GetGeneratorProperties()
		{
			GeneratorProperties genProp=new GeneratorProperties();
			// The two extended parameter names declared below must match the keys Generate reads
			// through ExtendPrams["..."].
			genProp.UIControls=base.UIControls;
			genProp.DisplayControl=base.UIControls["Label"];
			genProp.EditControl=base.UIControls["TextBox"];
			genProp.ExtendPrams.AddRange(new ExtendParams[]{
				new ExtendParams("DALVersion","2.0","采用的Database.cs版本，分1.0和2.0版"),
				new ExtendParams("EnableCachePrams","false","是否参数缓存,仅Database.csV2.0适用")});
			return genProp;
		}

		/// <summary>
		/// 生成正式代码
		/// </summary>
		/// <param name="dbc">字段集合</param>
		/// <param name="generatorProp">字段设置</param>
		/// <param name="dbColumnProps">字段属性设置</param>
		/// <returns>代码体</returns>
		public CodeContent Generate(DBColumnCollection dbc,GeneratorProperties generatorProp,DBColumnPropertiesCollection dbColumnProps)
		{
			string codeCS=string.Empty;
			string funcName=string.Empty;
			// With selected columns Id and Name in that order, funcName becomes "OfIdAndName", so
			// table User calls "User_CheckExistOfIdAndName". With no selection funcName stays
			// empty.
			int selectedCount=0;
			for(int n=0;n<dbc.Items.Count;n++)
			{
				if(dbc[n].Selected)
				{
					if(selectedCount==0)
					{
						funcName+="Of"+dbc[n].Name;
					}
					if(selectedCount>0)
					{
						funcName+="And"+dbc[n].Name;
					}
					selectedCount++;
				}
			}
			// Only the exact strings "1.0" and "2.0" produce code. Any other value leaves codeCS
			// empty, and an empty code value is returned.
			if(generatorProp.ExtendPrams["DALVersion"].Value=="1.0")
			{
				codeCS="\n\t///<summary>";
				codeCS+="\n\t///按条件检查数据库中是否已经存在";
				codeCS+="\n\t///</summary>";
				codeCS+="\n\tpublic bool IsExist(";
				for(int n=0;n<dbc.Items.Count;n++)
				{
					if(dbc[n].Selected)
					{
						DBColumn dbColumn=dbc[n];
						// The argument name is the column name passed through MakeProperProperty
						// and then LowerFirstLetter. The MakeInParam lines below use the same
						// expression, so the generated parameter and argument names agree.
						codeCS+=this.GetCurrLanguageTypeFromDbType(dbColumn.Type)+" "+this.LowerFirstLetter(this.MakeProperProperty(dbColumn.Name));
						codeCS+=",";
					}
				}
				if(dbc.SelectedItems.Count>0)
				{
					// Drops the trailing comma. With no selected column the last character is "(",
					// which the count guard keeps.
					codeCS=codeCS.Remove(codeCS.Length-1,1);
				}

				codeCS+=")";
				codeCS+="\n\t{";
				codeCS+="\n\t\t"+"Database data = new Database();";
				codeCS+="\n\t\t"+"SqlParameter[] prams = {";
				for(int n=0;n<dbc.Items.Count;n++)
				{
					if(dbc[n].Selected)
					{
						DBColumn dbColumn=dbc[n];
						// text and ntext columns get size 0; every other type passes its column
						// length.
						codeCS+="\n\t\t\t\t\t\t"+"data.MakeInParam(\"@"+dbColumn.Name+"\","+"System.Data.SqlDbType."+this.GetDbTypeFromCurrLanguageType(dbColumn.Type)+","
							+(dbColumn.Type=="text"||dbColumn.Type=="ntext"?"0":dbColumn.Length.ToString())+","
							+this.LowerFirstLetter(this.MakeProperProperty(dbColumn.Name))+"),";
					}
				}
				// Like the parameter list, this removal is guarded by the selection count, so
				// with no selected column the '{' just written stays.
				if(dbc.SelectedItems.Count>0)
					codeCS=codeCS.Remove(codeCS.Length-1,1);
				codeCS+="\n\t\t\t\t\t};";

				// The 1.0 body uses a local Database instance and calls Close and Dispose on both
				// the true and false paths before returning.
				codeCS+="\n"+"\t\tint reval = data.RunProc(\""+generatorProp.TableName+"_CheckExist"+funcName+"\""+",prams);\n";
				codeCS+="\t\tif(reval>0)\n\t\t{";
				codeCS+="\n\t\t\t"+"data.Close();";
				codeCS+="\n\t\t\t"+"data.Dispose();";
				codeCS+="\n\t\t\t"+"return true;\n\t\t}";
				codeCS+="\n\t\t"+"else";
				codeCS+="\n\t\t{";
				codeCS+="\n\t\t\t"+"data.Close();";
				codeCS+="\n\t\t\t"+"data.Dispose();";
				codeCS+="\n\t\t\t"+"return false;";
				codeCS+="\n\t\t}";
				codeCS+="\n\t"+"}";
			}
			else if(generatorProp.ExtendPrams["DALVersion"].Value=="2.0")
			{
				codeCS="\n\t///<summary>";
				codeCS+="\n\t///按条件检查数据库中是否已经存在相同记录";
				codeCS+="\n\t///</summary>";
				codeCS+="\n\tpublic bool IsExist(";
				for(int n=0;n<dbc.Items.Count;n++)
				{
					if(dbc[n].Selected)
					{
						DBColumn dbColumn=dbc[n];
						codeCS+=this.GetCurrLanguageTypeFromDbType(dbColumn.Type)+" "+this.LowerFirstLetter(this.MakeProperProperty(dbColumn.Name))+",";
					}
				}
				if(dbc.SelectedItems.Count>0)
				{
					codeCS=codeCS.Remove(codeCS.Length-1,1);
				}

				codeCS+=")";
				codeCS+="\n\t{";
				// The cache flag is compared after ToLower, so "True" also enables it, whereas
				// DALVersion is compared exactly.
				if(generatorProp.ExtendPrams["EnableCachePrams"].Value.ToLower()=="true")
				{
					codeCS+="\n\t\t"+"SqlParameter[] prams = null;";
					codeCS+="\n\t\t"+"if(ParamsCache.GetCachedParameterSet(Database.ConnectionString,\""+generatorProp.TableName+"_CheckExist"+funcName+"\",out prams))";
					codeCS+="\n\t\t{";
					codeCS+="\n\t\t\t"+"Database.AssignParameterValues(prams";
					// paramCount counts the selected columns and sizes the array built on a cache
					// miss. AssignParameterValues receives values in the same column order as the
					// MakeInParam list, so both loops must walk the columns identically.
					int paramCount=0;
					for(int n=0;n<dbc.Items.Count;n++)
					{
						if(dbc[n].Selected)
						{
							DBColumn dbColumn=dbc[n];
							codeCS+=","+this.LowerFirstLetter(this.MakeProperProperty(dbColumn.Name));
							paramCount++;
						}
					}

					codeCS+=");";
					codeCS+="\n\t\t}";
					codeCS+="\n\t\t"+"else";
					codeCS+="\n\t\t{";
					codeCS+="\n\t\t\t"+"prams = new SqlParameter["+paramCount.ToString()+"]{";
					
					for(int n=0;n<dbc.Items.Count;n++)
					{
						if(dbc[n].Selected)
						{
							DBColumn dbColumn=dbc[n];
							codeCS+="\n\t\t\t\t\t\t\t"+"Database.MakeInParam(\"@"+dbColumn.Name+"\","+"System.Data.SqlDbType."+this.GetDbTypeFromCurrLanguageType(dbColumn.Type)+","
								+(dbColumn.Type=="text"||dbColumn.Type=="ntext"?"0":dbColumn.Length.ToString())+","
								+this.LowerFirstLetter(this.MakeProperProperty(dbColumn.Name))+"),";
						}
					}
					if(dbc.SelectedItems.Count>0)
						codeCS=codeCS.Remove(codeCS.Length-1,1);
					codeCS+="\n\t\t\t\t\t\t};";

					// The cache key is the same procedure name used in the lookup and in RunProc,
					// so a later call with the same table and columns finds this array.
					codeCS+="\n\t\t\t"+"ParamsCache.CacheParameterSet(Database.ConnectionString,\""+generatorProp.TableName+"_CheckExist"+funcName+"\",prams);";
					codeCS+="\n\t\t}";
				}
				else
				{
					codeCS+="\n\t\t"+"SqlParameter[] prams = {";
					for(int n=0;n<dbc.Items.Count;n++)
					{
						if(dbc[n].Selected)
						{
							DBColumn dbColumn=dbc[n];
							codeCS+="\n\t\t\t\t\t\t"+"Database.MakeInParam(\"@"+dbColumn.Name+"\","+"System.Data.SqlDbType."+this.GetDbTypeFromCurrLanguageType(dbColumn.Type)+","
								+(dbColumn.Type=="text"||dbColumn.Type=="ntext"?"0":dbColumn.Length.ToString())+","
								+this.LowerFirstLetter(this.MakeProperProperty(dbColumn.Name))+"),";
						}
					}
					if(dbc.SelectedItems.Count>0)
						codeCS=codeCS.Remove(codeCS.Length-1,1);
					codeCS+="\n\t\t\t\t\t};";
				}
				// In 2.0 the result comes back through an out object that the generated code casts
				// to int before the comparison.
				codeCS+="\n\t\tobject reval;";
				codeCS+="\n\t\t"+"Database.RunProc(\""+generatorProp.TableName+"_CheckExist"+funcName+"\""+",prams,out reval);\n";
				codeCS+="\t\tif((int)reval>0)\n\t\t{";
				codeCS+="\n\t\t\t"+"return true;\n\t\t}";
				codeCS+="\n\t\t"+"else";
				codeCS+="\n\t\t{";
				codeCS+="\n\t\t\t"+"return false;";
				codeCS+="\n\t\t}";
				codeCS+="\n\t"+"}";
			}
			
			CodeContent content=new CodeContent();
			// Marks the output as C# source to be saved with a .cs extension and highlighted as
			// C#, not as a script to run against the database.
			content.CanDirectExecuteToDb=false;
			content.FileDefaultExt=".cs";
			content.HighlightingMode="C#";
			content.Value=codeCS;
			return content;
		}
	}
}
