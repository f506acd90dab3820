using System;
using System.Text;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.OracleGenerator4Dotnet;

namespace RallaNor.CodePlus.CustomGenerators
{
	public class ProcSelect4OracleBy :CsharpCodeBase,IGenerator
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

			genProp.Version="1.0";

			return genProp;
		}

		public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProp)
		{
			StringBuilder resultText=new StringBuilder();

			for(int i=0;i<20;i++)
				resultText.Append("--");
			resultText.Append("\n");
			resultText.AppendFormat("--用途：从\"{0}\"表中选择数据。\n",generatorProp.TableName); 
			// When no creator is set, the current OS user name is written instead.
			resultText.AppendFormat("--创建者：{0}。\n",(generatorProp.Creator == string.Empty) || (generatorProp.Creator == null) ? Environment.UserName : generatorProp.Creator); 
			resultText.AppendFormat("--时间：{0}。\n",DateTime.Now.ToShortDateString()); 
			for(int i=0;i<20;i++)
				resultText.Append("--");
			resultText.Append("\n");
			resultText.AppendFormat("CREATE OR REPLACE PROCEDURE Proc_{0}_SelectInfo",generatorProp.TableName); 
			resultText.Append("(\n");
			resultText.Append("\tm_CURSOR OUT Pkg4MyCURSOR.m_CURSOR ");
			int n=0;
			for(int i=0;i<dbc.Items.Count;i++)
			{
				DBColumn col=dbc[i];
				if(!col.Selected)
				{
					// Each parameter starts with its own comma because the cursor parameter always
					// comes first, so no trailing comma needs removing.
					resultText.AppendFormat(",\n\tp_{0} IN {1}.{2}%TYPE",col.Name.ToLower(),generatorProp.TableName,col.Name); 
					n++;
				}
			}

			resultText.Append("\n)\nAS\n");
			resultText.Append("BEGIN\n\t");
			resultText.Append("OPEN m_CURSOR FOR \n");
			resultText.AppendFormat("Select * from {0} \n",generatorProp.TableName);
			bool first=true;
			// The WHERE clause combines all parameters with AND; with none, every row is selected.
			if(n>0)
			for(int i=0;i<dbc.Items.Count;i++)
			{
				DBColumn col=dbc[i];
				if(!col.Selected)
					if(first)
					{
						resultText.AppendFormat("Where {0} = p_{1} ",col.Name,col.Name.ToLower()); 
						first=false;
					}
					else
						resultText.AppendFormat(" And {0} = p_{1} ",col.Name,col.Name.ToLower()); 
			}
			// With no filter parameters a single quote is appended before the semicolon.
			if(n<=0)
				resultText.Append("'");
			resultText.Append(";\n");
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
