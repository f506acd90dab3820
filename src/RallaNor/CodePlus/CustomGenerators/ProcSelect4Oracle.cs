/*
 * Builds an Oracle script that creates a procedure returning an OUT cursor over a SELECT of one
 * table's columns. GetGeneratorProperties declares a Project parameter and the label and textbox
 * controls; Generate takes the table name from those properties and the columns from dbc,
 * returning SQL flagged as directly executable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.OracleGenerator4Dotnet;

namespace RallaNor.CodePlus.CustomGenerators
{
	/// <summary>
	/// 生成Oracle中查询存储过程 
	/// </summary>
	public class ProcSelect4Oracle : CsharpCodeBase, IGenerator
	{
		#region IGenerator 成员

		public DBColumnProperties GetDBColumnProperties()
		{
			DBColumnProperties prop = new DBColumnProperties();
			return prop;
		}

		public GeneratorProperties GetGeneratorProperties()
		{
			GeneratorProperties prop = new GeneratorProperties();

			prop.ExtendPrams.AddRange(
			new ExtendParams[] {
				new ExtendParams("Project", "", "所属项目名称"),
			});

			prop.UIControls = this.UIControls;
			prop.DisplayControl = this.UIControls["Label"];
			prop.EditControl = this.UIControls["TextBox"];
			prop.Creator = "Author";
			prop.Version = "1.0";
			return prop;
		}

		public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProp)
		{
			int i;
			StringBuilder sb = new StringBuilder();

			sb.AppendFormat("CREATE OR REPLACE PROCEDURE Proc_{0}_SelectInfo", generatorProp.TableName);
			sb.Append("(\n");
			// The cursor type comes from the Pkg4MyCURSOR package, which must exist in the
			// database for the procedure to compile.
			sb.Append("\tm_CURSOR OUT Pkg4MyCURSOR.m_CURSOR ");
			sb.Append("\n)\nAS\n");
			sb.Append("BEGIN\n\t");
			sb.Append("OPEN m_CURSOR FOR \n");
			sb.Append("Select ");

			DBColumn dbcol;
			// Only columns whose Selected flag is false reach the column list.
			for (i = 0; i < dbc.Items.Count; i++)
			{
				dbcol = dbc[i];
				if (!dbcol.Selected) //忽略掉选中的
				{
					sb.AppendFormat("{0},", dbcol.Name);
				}
			}
			// Every listed column ends in a comma, so the last is cut: columns ID and Name give
			// "Select ID,Name," then "Select ID,Name".
			int lastComma = sb.ToString().LastIndexOf(",");
			if (lastComma >= 0)
			{
				sb.Remove(lastComma, 1); //去掉最后面的符号
			}
			sb.AppendFormat(" from {0} ", generatorProp.TableName);
			sb.Append(";\n");

			sb.Append("\nEND;\n");

			CodeContent content = new CodeContent();
			content.CanDirectExecuteToDb = true;
			content.HighlightingMode = "ORACLESQL";
			content.FileDefaultExt = ".sql";
			content.Value = sb.ToString();

			return content;
		}

		#endregion
	}
}
