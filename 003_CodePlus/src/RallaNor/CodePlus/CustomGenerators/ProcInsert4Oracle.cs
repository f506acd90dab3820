using System;
using System.Text;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.OracleGenerator4Dotnet;

namespace RallaNor.CodePlus.CustomGenerators
{
	public class ProcInsert4Oracle :CsharpCodeBase,IGenerator
	{

		#region IGenerator 成员

		public DBColumnProperties GetDBColumnProperties()
		{
			DBColumnProperties dbcp=new DBColumnProperties();
			return dbcp;
		}

		public GeneratorProperties GetGeneratorProperties()
		{
			GeneratorProperties genProp=new GeneratorProperties();

			genProp.ExtendPrams.AddRange(new ExtendParams("Project","","所属项目名称"));
			genProp.UIControls=base.UIControls;
			genProp.DisplayControl=base.UIControls["Label"];
			genProp.EditControl=base.UIControls["TextBox"];
			genProp.Comment="为表添加数据";

			genProp.Creator="Author";

			genProp.Version="1.0";

			return genProp;
		}

		public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProp)
		{
			StringBuilder resultText=new StringBuilder();

			for(int i=0;i<20;i++)
				resultText.Append("--");
			resultText.Append("\n");
			resultText.AppendFormat("--用途：从\"{0}\"表中插入数据。\n",generatorProp.TableName); 
			resultText.AppendFormat("--时间：{0}。\n",DateTime.Now.ToShortDateString()); 
			for(int i=0;i<20;i++)
				resultText.Append("--");
			resultText.Append("\n");
			resultText.AppendFormat("CREATE OR REPLACE PROCEDURE {0}_Create",generatorProp.TableName); 
			
			
			// Unlike the delete generator there is no empty-list guard here; the comma removals
			// below expect at least one unselected column. With none, LastIndexOf returns -1 and
			// Remove throws.
			resultText.Append("(\n");
			for(int i=0;i<dbc.Items.Count;i++)
			{
				DBColumn col=dbc[i];
				if(!col.Selected)
				{
					resultText.AppendFormat("\tp_{0} IN {1}.{2}%TYPE",col.Name.ToLower(),generatorProp.TableName,col.Name); 
					resultText.Append(",\n");
				}
			}
			// Removes the trailing comma after the last parameter.
			resultText.Remove(resultText.ToString().LastIndexOf(","),1);
			resultText.Append(")\nAS\n");
			resultText.Append("BEGIN\n\t");
			resultText.AppendFormat("Insert into {0}(",generatorProp.TableName);

			// Columns and values are written in the same order, which keeps each column paired
			// with its parameter.
			for(int i=0;i<dbc.Items.Count;i++)
			{
				DBColumn col=dbc[i];
				if(!col.Selected)
				{
					resultText.AppendFormat("{0}",col.Name); 
					resultText.Append(",");
				}
			}

			resultText.Remove(resultText.ToString().LastIndexOf(","),1);
			resultText.AppendFormat(") Values(");

			for(int i=0;i<dbc.Items.Count;i++)
			{
				DBColumn col=dbc[i];
				if(!col.Selected)
				{
					resultText.AppendFormat("p_{0}",col.Name.ToLower()); 
					resultText.Append(",");
				}
			}

			// Removes the trailing comma after the last value.
			resultText.Remove(resultText.ToString().LastIndexOf(","),1);
			resultText.Append(");\n");
			resultText.Append("commit;\n");
			resultText.Append("exception\n when others then\n");
			resultText.Append("rollback;\n");
			resultText.Append("\nEND;\n");


			CodeContent code=new CodeContent();
			code.CanDirectExecuteToDb=true;
			code.HighlightingMode="ORACLESQL";
			code.FileDefaultExt=".sql";

			code.Value=resultText.ToString();
			return code;
		}

		#endregion

	}
}
