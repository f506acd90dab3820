/*
 * Builds one T-SQL ALTER TABLE ... Add statement per selected column and returns them as .sql text
 * that is marked as not directly executable against the database. The two property methods supply
 * the defaults this generator starts from, with Label for display and TextBox for editing.
 */
using System;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.MSSQLGenerator;


namespace RallaNor.CodePlus.CustomGenerators
{
	/// <summary> 類別檔產生器摘要說明。 </summary>
	public class DBAlterTable : CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
	{
		
		/// <summary>
		/// 取得資料庫欄位屬性資料
		/// </summary>
		/// <returns></returns>
		public DBColumnProperties GetDBColumnProperties()
		{
			// No per-column settings are filled in, so callers get a default-constructed object.
			DBColumnProperties dbcp = new DBColumnProperties();

			return dbcp;
		}

		/// <summary>
		/// 取得產生器屬性資料
		/// </summary>
		/// <returns></returns>
		public GeneratorProperties GetGeneratorProperties()
		{
			GeneratorProperties gp = new GeneratorProperties ();

			gp.UIControls = base.UIControls;
			// Display and edit controls are looked up by key from the inherited control set.
			gp.DisplayControl = base.UIControls["Label"];
			gp.EditControl = base.UIControls["TextBox"];

			return gp;
		}

		/// <summary>
		/// 產生程式碼
		/// </summary>
		/// <param name="dbc"></param>
		/// <param name="generatorProp"></param>
		/// <param name="dbColumnProps"></param>
		/// <returns></returns>
		public CodeContent Generate (DBColumnCollection dbc, 
			GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
		{
			string filecontent = string.Empty ;
			// Unselected columns are skipped, so the result is an empty string when none is
			// selected.
			for (int i=0; i<dbc.Items.Count; i++)
			{
				DBColumn currentColumn = dbc[i];
				// For table Orders and column Qty of type int, the line is a tab, then "ALTER
				// TABLE Orders Add Qty int", then the GetProcVerLength suffix. A non-empty CHName
				// is added as a trailing -- comment.
				if (!currentColumn.Selected) { continue; }
				
				// 區隔每個欄位
				filecontent += "	ALTER TABLE " + generatorProp.TableName + 
						" Add " + currentColumn.Name +
						" " + currentColumn.Type + 
						GetProcVerLength (currentColumn.Type , currentColumn.Length , currentColumn.Xprec , currentColumn.Xscale) +
                        " " + (currentColumn.CHName == string.Empty ? "" : " --" + currentColumn.CHName) + "\n";
			}

			#region Directive Return Generate Code
			CodeContent code = new CodeContent ();
			code.Value = filecontent ;
			// The generated script is only offered as a file and highlighted as TSQL, not run.
			code.CanDirectExecuteToDb = false;
			code.FileDefaultExt = ".sql";
			code.HighlightingMode = "TSQL";
			
			return code;
			#endregion Directive Return Generate Code
		}
	}
}
