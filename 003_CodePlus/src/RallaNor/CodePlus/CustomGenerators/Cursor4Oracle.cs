using System;
using System.Text;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.OracleGenerator4Dotnet;

namespace RallaNor.CodePlus.CustomGenerators
{
	public class Cursor4Oracle :CsharpCodeBase,IGenerator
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
			// Emits a package declaring only a REF CURSOR type for the select procedures to
			// return.
			StringBuilder resultText=new StringBuilder();

			//使用包
			resultText.Append("CREATE OR REPLACE PACKAGE MyCURSOR  ");
			resultText.Append("AS\n\t");
			resultText.Append("TYPE m_CURSOR IS REF CURSOR;\n");
			resultText.Append("END;\n");


			CodeContent code=new CodeContent();
			// The output is plain DDL, so the host may run it against the database as it stands.
			code.CanDirectExecuteToDb=true;
			code.HighlightingMode="ORACLESQL";
			code.FileDefaultExt=".sql";

			code.Value=resultText.ToString();
			return code;
		}

		#endregion

	}
}
