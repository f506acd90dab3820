/*
 * Emits one C# line for each unselected column, adding an input parameter to an insertCmd_
 * command. The DbType name in that line comes from the inherited Oracle type mapping. The text is
 * returned as C# code marked as not directly runnable against the database.
 */
using System.Text;


namespace RallaNor.CodePlus.OracleGenerator4Dotnet
{
	public class EntLibAddParams : CsharpCodeBase,RallaNor.CodePlus.PluginSDK.IGenerator
	{
		#region IGenerator 成员

		public RallaNor.CodePlus.PluginSDK.DBColumnProperties GetDBColumnProperties()
		{
			RallaNor.CodePlus.PluginSDK.DBColumnProperties dbcp=new RallaNor.CodePlus.PluginSDK.DBColumnProperties();
			return dbcp;
		}

		public RallaNor.CodePlus.PluginSDK.GeneratorProperties GetGeneratorProperties()
		{
			RallaNor.CodePlus.PluginSDK.GeneratorProperties genProp=new RallaNor.CodePlus.PluginSDK.GeneratorProperties();

			// Registers one extra parameter, Project; Generate reads only TableName from these
			// properties.
			genProp.ExtendPrams.AddRange(new RallaNor.CodePlus.PluginSDK.ExtendParams("Project","","所属项目名称"));
			// Each base.UIControls read builds a new collection, so DisplayControl and EditControl
			// come from instances separate from genProp.UIControls.
			genProp.UIControls=base.UIControls;
			genProp.DisplayControl=base.UIControls["Label"];
			genProp.EditControl=base.UIControls["TextBox"];

			genProp.Creator="Author";

			genProp.Version="1.0";

			return genProp;
		}

		public RallaNor.CodePlus.PluginSDK.CodeContent Generate(RallaNor.CodePlus.PluginSDK.DBColumnCollection dbc, RallaNor.CodePlus.PluginSDK.GeneratorProperties generatorProp, RallaNor.CodePlus.PluginSDK.DBColumnPropertiesCollection dbColumnProp)
		{
			StringBuilder resultText=new StringBuilder();

			for(int i=0;i<dbc.Items.Count;i++)
			{
				RallaNor.CodePlus.PluginSDK.DBColumn col=dbc[i];
				// Only columns with Selected false produce a line. For example, table EMP with
				// column ENAME of VARCHAR2 gives insertCmd_emp.AddInParameter("p_ename",
				// DbType.String, "ENAME", DataRowVersion.Default);
				if(!col.Selected)
				{
					resultText.AppendFormat("insertCmd_{0}.AddInParameter(\"p_{1}\", DbType.{2}, \"{3}\", DataRowVersion.Default);\n", generatorProp.TableName.ToLower(), col.Name.ToLower(), GetCurrLanguageTypeFromDbType(col.Type, col.Xprec, col.Xscale),col.Name);
				}
			}



			RallaNor.CodePlus.PluginSDK.CodeContent code=new RallaNor.CodePlus.PluginSDK.CodeContent();
			code.CanDirectExecuteToDb=false;
			code.HighlightingMode="C#";
			code.FileDefaultExt=".cs";

			code.Value=resultText.ToString();
			return code;
		}

		#endregion
	}
}
