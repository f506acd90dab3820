using System;
using System.Text;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.OracleGenerator4Dotnet;

namespace RallaNor.CodePlus.CustomGenerators
{
	public class ProcSelect4Oracle :CsharpCodeBase,IGenerator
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

			resultText.AppendFormat("CREATE OR REPLACE PROCEDURE Proc_{0}_SelectInfo",generatorProp.TableName); 
			resultText.Append("(\n");
			// The cursor is typed through Pkg4MyCURSOR, while the cursor generator emits a package
			// named MyCURSOR.
			resultText.Append("\tm_CURSOR OUT Pkg4MyCURSOR.m_CURSOR ");
			resultText.Append("\n)\nAS\n");
			resultText.Append("BEGIN\n\t");
			resultText.Append("OPEN m_CURSOR FOR \n");
			resultText.Append("Select ");

			for(int i=0;i<dbc.Items.Count;i++)
			{
				DBColumn col=dbc[i];
				if(!col.Selected)
					resultText.AppendFormat("{0},",col.Name); 
			}
			// Removes the comma after the last column; with no unselected columns, LastIndexOf
			// returns -1 and Remove throws.
			resultText.Remove(resultText.ToString().LastIndexOf(","),1);


			resultText.AppendFormat(" from {0} ",generatorProp.TableName);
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
