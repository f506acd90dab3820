using System;
using System.Text;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.OracleGenerator4Dotnet;

namespace RallaNor.CodePlus.CustomGenerators
{
	public class ProcDelete4Oracle :CsharpCodeBase,IGenerator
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

			genProp.Creator="Author";
			genProp.Comment="为表添加数据";			

			genProp.Version="1.0";

			return genProp;
		}

		public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProp)
		{
			StringBuilder resultText=new StringBuilder();

			for(int i=0;i<20;i++)
				resultText.Append("--");
			resultText.Append("\n");
			resultText.AppendFormat("--用途：从\"{0}\"表中删除数据。\n",generatorProp.TableName); 
			resultText.AppendFormat("--时间：{0}。\n",DateTime.Now.ToShortDateString()); 
			for(int i=0;i<20;i++)
				resultText.Append("--");
			resultText.Append("\n");
			resultText.AppendFormat("CREATE OR REPLACE PROCEDURE {0}_Delete",generatorProp.TableName); 

			// n counts the unselected columns, which become the procedure parameters and the WHERE
			// terms.
			int n=0;
			bool first=true;
			for(int i=0;i<dbc.Items.Count;i++)
			{
				DBColumn col=dbc[i];
				if(!col.Selected)
					n++;
			}
			// The parentheses are written only when there is at least one parameter, because
			// Oracle rejects an empty parameter list.
			if(n>0)
				resultText.Append("(");
			resultText.Append("\n");
			for(int i=0;i<dbc.Items.Count;i++)
			{
				DBColumn col=dbc[i];
				if(!col.Selected)
				{
					resultText.AppendFormat("\tp_{0} IN {1}.{2}%TYPE",col.Name.ToLower(),generatorProp.TableName,col.Name); 
					resultText.Append(",\n");
				}
			}
			if(n>0)
				resultText.Remove(resultText.ToString().LastIndexOf(","),1);
			if(n>0)
				resultText.Append(")");
			resultText.Append("\nAS\n");
			resultText.Append("BEGIN\n\t");
			resultText.AppendFormat("Delete from {0} ",generatorProp.TableName);
			// With no unselected columns there is no WHERE clause, so the generated procedure
			// deletes every row.
			if(n>0)
			{
				for(int i=0;i<dbc.Items.Count;i++)
				{
					DBColumn col=dbc[i];
					if(!col.Selected)
						if(first)
						{
							resultText.AppendFormat("Where {0}=p_{1} ",col.Name,col.Name.ToLower()); 
							first=false;
						}
						else
							resultText.AppendFormat("And {0}=p_{1} ",col.Name,col.Name.ToLower()); 
				}
			}
			resultText.Append(";\n");
			resultText.Append("commit;\n");
			// Any error is rolled back and swallowed, so the caller gets no exception.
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
