/*
 * Describes a code generator to the host and produces its output. GetGeneratorProperties returns
 * its controls, name, version and one extra Project parameter. Generate walks the table's columns
 * and writes one comment line for each selected column into a CodeContent shown with C#
 * highlighting.
 */
using System;
using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus.CustomGenerators
{
	/// <summary>
	/// 新的生成器：继承所选的基类，根据选中的列生成代码。
	/// </summary>
	public class NewGenerator : $CodeBase$, IGenerator
	{
		/// <summary>
		/// 说明：列属性
		/// </summary>
		public DBColumnProperties GetDBColumnProperties()
		{
			return new DBColumnProperties();
		}

		/// <summary>
		/// 说明：返回代码生成器属性
		/// </summary>
		public GeneratorProperties GetGeneratorProperties()
		{
			GeneratorProperties gp = new GeneratorProperties();
			gp.UIControls = this.UIControls;
			// The display and edit controls are taken from the shared UIControls by the keys Label
			// and TextBox.
			gp.DisplayControl = this.UIControls["Label"];
			gp.EditControl = this.UIControls["TextBox"];
			gp.Name = "NewGenerator";
			gp.Version = "1.0";
			gp.ExtendPrams.AddRange(new ExtendParams("Project", "", "项目名称"));
			return gp;
		}

		/// <summary>
		/// 说明：生成代码
		/// </summary>
		public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
		{
			string code = "//表：" + generatorProp.TableName + "\n";
			foreach (DBColumn col in dbc)
			{
				if (col.Selected)
				{
					// Unselected columns add nothing, so with none selected the text is only the
					// table line. The language type comes from the base class, using the column's
					// precision and scale.
					code += "//" + col.Name + " " + col.Type + " " + this.GetCurrLanguageTypeFromDbType(col.Type, col.Xprec, col.Xscale) + "\n";
				}
			}
			CodeContent cc = new CodeContent();
			cc.Value = code;
			cc.HighlightingMode = "C#";
			cc.FileDefaultExt = ".cs";
			cc.CanDirectExecuteToDb = false;
			return cc;
		}
	}
}
