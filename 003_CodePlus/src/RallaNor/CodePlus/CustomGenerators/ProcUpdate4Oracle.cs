using System;
using System.Text;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.OracleGenerator4Dotnet;

namespace RallaNor.CodePlus.CustomGenerators
{
	/// <summary>
	/// Builds an Oracle CREATE OR REPLACE PROCEDURE script that updates the table, commits, and
	/// rolls back on any exception.
	/// </summary>
	public class ProcUpdate4Oracle : CsharpCodeBase, IGenerator
	{
		public DBColumnProperties GetDBColumnProperties()
		{
			DBColumnProperties prop = new DBColumnProperties();
			return prop;
		}

		public GeneratorProperties GetGeneratorProperties()
		{
			GeneratorProperties prop = new GeneratorProperties();
			prop.ExtendPrams.AddRange(new ExtendParams[] {
														 new ExtendParams("Project","","所属项目名称")
													 });
			prop.UIControls = this.UIControls;
			prop.DisplayControl = this.UIControls["Label"];
			prop.EditControl = this.UIControls["TextBox"];
			prop.Creator = "Mingyu";
			prop.Comment = "为表添加数据";
			prop.Version = "1.0";
			return prop;
		}

		public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProp)
		{
			int i;
			int iExcludeIdentityCount =0;
			StringBuilder sb = new StringBuilder();
			// Twenty "--" pairs make a 40-dash banner line above and below the header.
			for(i=0;i<20;i++) sb.Append("--");
			sb.Append("\n");
			sb.AppendFormat("--用途：在\"{0}\"表中更新数据。\n", generatorProp.TableName);
			sb.AppendFormat("--时间：{0}。\n", DateTime.Now.ToShortDateString() );
			for(i=0;i<20;i++) sb.Append("--");
			sb.Append("\n");

			sb.AppendFormat("CREATE OR REPLACE PROCEDURE {0}_Update", generatorProp.TableName );
			bool IsFirst = true ;

			foreach(DBColumn dbCol in dbc)
			{
				// This counts the unselected columns. Only those columns become parameters and
				// SET/WHERE terms below.
				if(!dbCol.Selected) iExcludeIdentityCount++;
			}

			IsFirst = true ;
			sb.Append("(\n");
			foreach(DBColumn dbCol in dbc)
			{
				if(dbCol.Selected) continue ;
				// %TYPE ties each parameter's type to its column. For example, column ID on table
				// T gives "p_id IN T.ID%TYPE".
				sb.AppendFormat("\tp_{0} IN {1}.{2}%TYPE", dbCol.Name.ToLower(), generatorProp.TableName,dbCol.Name);
				sb.Append(",\n");
			}
			// Drops the comma after the last parameter so the list closes cleanly before ")".
			sb.Remove( sb.ToString().LastIndexOf(","),1 );
			sb.Append(")\n");
			sb.Append("AS\n");

			sb.Append("BEGIN\n\t");
			sb.AppendFormat("Update {0} ", generatorProp.TableName);
			sb.Append("set ");
			IsFirst = true ;
			foreach(DBColumn dbCol in dbc)
			{
				if(dbCol.Selected ) continue ;
				// The first SET term has no leading comma, and every later term starts with one.
				if(IsFirst)
				{
					sb.AppendFormat("{0}=p_{1}", dbCol.Name, dbCol.Name.ToLower());
					IsFirst = false ;
				}
				else 
				{
					sb.AppendFormat(",{0}=p_{1}", dbCol.Name, dbCol.Name.ToLower());
				}
			}
			// The WHERE clause is written only when at least one unselected column exists.
			if(iExcludeIdentityCount>0)
			{
				IsFirst = true ;
				foreach(DBColumn dbCol in dbc)
				{
					if(dbCol.Selected ) continue ;
					if(IsFirst)
					{
						sb.AppendFormat(" Where {0}=p_{1} ", dbCol.Name, dbCol.Name.ToLower());
						IsFirst =false;
					}
					else 
					{
						sb.AppendFormat("And {0}=p_{1} ", dbCol.Name, dbCol.Name.ToLower());
					}
				}
			}
			sb.Append(";\n");
			sb.Append("commit;\n");
			sb.Append("exception\n when others then\n");
			sb.Append("rollback;\n");
			sb.Append("\nEND;\n");
			CodeContent ret = new CodeContent();
			ret.CanDirectExecuteToDb = true;
			ret.HighlightingMode = "ORACLESQL";
			ret.FileDefaultExt = ".sql";
			ret.Value = sb.ToString();
			return ret;
		}
	}
}
