/*
 * Produces a SQL Server script that drops and re-creates a stored procedure selecting every column
 * of a table, filtered by equality on the columns the user selected. GetGeneratorProperties
 * declares the "Project" extra parameter, which Generate later writes into the script's header
 * comment. Generate walks the columns three times: to name the procedure, to declare its
 * parameters and to build the WHERE clause. After each string-building loop it trims the trailing
 * separator. The script is returned as TSQL content with a .sql default extension.
 */
using System;
using System.Collections.Generic;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.MSSQLGenerator;

namespace RallaNor.CodePlus.CustomGenerators
{
	/// <summary>
	/// 生成存储查询指定记录的查询。
    /// </summary>
	public class ProcSelect : CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
	{
        /// <summary>
        /// Returns default column properties; no per-column settings are configured.
        /// </summary>
        public DBColumnProperties GetDBColumnProperties()
		{
            DBColumnProperties p = new DBColumnProperties();

            return p;
        }

        public GeneratorProperties GetGeneratorProperties()
		{
            GeneratorProperties p = new GeneratorProperties();
            p.UIControls = this.UIControls;
            p.DisplayControl = this.UIControls["Label"];
            p.EditControl = this.UIControls["TextBox"];
            // The "Project" entry supplies the value printed on the project-name header line in
            // Generate.
            p.ExtendPrams.AddRange
                (
                new ExtendParams[] { new ExtendParams("Project", "", "项目名称") }
                );

            return p;
        }

        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
		{
            string code = string.Empty;
            // Selected columns are appended in collection order, e.g. table Users with Id and Name
            // selected gives Users_SelectInfoByIdAndName; with none selected the name stays
            // Users_SelectInfo.
            string procName = generatorProp.TableName + "_SelectInfo";
            int selectedCount = 0;
			for (int i = 0; i < dbc.Items.Count; i++)
			{
				if (dbc[i].Selected)
				{
                    DBColumn column = dbc[i];

                    //生成存储名称
                    if (selectedCount == 0)
                    {
                        procName = procName + "By" + column.Name;
                    }
                    if (selectedCount > 0)
                    {
                        procName = procName + "And" + column.Name;
                    }
                    selectedCount++;
				}
			}

            code = "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].["
            + procName
            + "]') and OBJECTPROPERTY(id, N'IsProcedure') = 1) \n"
            + "drop procedure [dbo].["
            + procName
            + "]\nGO\n";

            //注释
            code += "------------------------------------\n";
			code += "--\n";
            code += "--用途：从" + generatorProp.TableName + "表中选择数据\n";
            code += "--项目名称：" + generatorProp.ExtendPrams["Project"].Value + "\n";
            code += "--说明：" + generatorProp.Comment + "\n";
            // Uses the logged-on user's name when no creator is given.
            code += "--创建者：" + (generatorProp.Creator == string.Empty || generatorProp.Creator == null ? Environment.UserName : generatorProp.Creator) + "\n";
            try
			{
                // The "D" format writes the current culture's long date; any exception is
                // swallowed, and the finally block still closes the header line.
                code += "--时间：" + DateTime.Today.ToString("D") + "\n";
			}
            catch { }
			finally
			{
				code += "--\n";
			}
			code += "--\n";
			code += "-------------------------------------\n";

            code = code + "CREATE PROCEDURE dbo." + procName + "\n";          
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                if (dbc[i].Selected)
                {
                    DBColumn column = dbc[i];

                    code = code + "\t@" + column.Name + " " + column.Type +
                    base.GetProcVerLength(column.Type, column.Length, column.Xprec, column.Xscale) + ",\n";
                }
            }
            if (dbc.SelectedItems.Count > 0)
			{
				// Removes the comma of the last parameter line but keeps its newline.
				code = code.Remove(code.Length - 2, 1);
			}
            code += "AS\n";

			//SELECT语句
			code += "SELECT \n\t[";
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn item = dbc[i];
                code = code + item.Name + "],\n\t[";
            }
            // Each column ended with "],\n\t["; cutting four characters removes ",\n\t[" and
            // leaves the final "Name]".
            code = code.Remove(code.Length - 4, 4);
            code = code + " \nFROM " + generatorProp.TableName + " \nWHERE \n";

            for (int i = 0; i < dbc.Items.Count; i++)
            {
                if (dbc[i].Selected)
                {
                    DBColumn column = dbc[i];

                    code = code + "\t[" + column.Name + "]=@" + column.Name + " \nAND\n ";
                }
            }
            // Seven characters strip the trailing " \nAND\n " after the last condition; with
            // nothing selected, nine characters remove " \nWHERE \n" so the query has no filter.
            if (dbc.SelectedItems.Count > 0)
			{
				code = code.Remove(code.Length - 7, 7);
			}
			else
			{
				code = code.Remove(code.Length - 9, 9);
			}

			CodeContent retVal = new CodeContent();
			retVal.CanDirectExecuteToDb = true;
			retVal.FileDefaultExt = ".sql";
			retVal.HighlightingMode = "TSQL";
			retVal.Value = code;
			return retVal;
		}
	}
}
