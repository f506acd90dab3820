/*
 * A code-generator plugin that describes itself to its host and produces a fixed Oracle SQL
 * script. GetGeneratorProperties supplies the generator's name, extra parameters and display and
 * edit controls, and Generate returns the same package declaration on every call, marked as
 * directly executable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.OracleGenerator4Dotnet;

namespace RallaNor.CodePlus.CustomGenerators
{
	public class Cursor4Oracle : CsharpCodeBase, IGenerator
	{
		/// <summary>
		/// 返回针对数据库 字段的编辑器属性
		/// 包括 字段的附加信息显示样式
		/// 字段的编辑方式
		/// </summary>
		/// <returns></returns>
		public DBColumnProperties GetDBColumnProperties()
		{
			DBColumnProperties result = new DBColumnProperties();
			return result;
		}
		public GeneratorProperties GetGeneratorProperties()
		{
			GeneratorProperties p = new GeneratorProperties();
			// Adds one extra parameter, "Project", with an empty default value.
			p.ExtendPrams.AddRange(new ExtendParams[]{
				new ExtendParams("Project","","所属项目名称")
			});

			p.UIControls = UIControls;
			//在其他借宿类中获取某个控件
			p.DisplayControl = UIControls["Label"];
			p.EditControl = UIControls["TextBox"];
			p.Comment = "为表添加数据";
			p.Designer = "SampleDesigner";
			p.Name = "PkgCursor";
			p.Creator = "Author";
			p.Version = "1.0";
			return p;
		}
		public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProp)
		{
			StringBuilder stbResult = new StringBuilder();
			// The two appends form one header line, "CREATE OR REPLACE PACKAGE Pkg4MyCURSOR  AS",
			// and the tab indents the cursor type line beneath it.
			stbResult.Append("CREATE OR REPLACE PACKAGE Pkg4MyCURSOR  ");
			stbResult.Append("AS\n\t");
			stbResult.Append("TYPE m_CURSOR IS REF CURSOR;\n");
			stbResult.Append("END;\n");
			CodeContent result = new CodeContent();

			// The result is flagged so the generated script can be run straight against the
			// database.
			result.CanDirectExecuteToDb = true;
			result.HighlightingMode = "ORACLESQL";
			result.FileDefaultExt = ".sql";
			result.Value = stbResult.ToString();
			return result;
		}
	}
}
