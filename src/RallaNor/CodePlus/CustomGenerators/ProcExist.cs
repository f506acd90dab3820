/*
 * Generates a T-SQL script that drops and recreates a stored procedure returning 1 when the table
 * has a row matching every selected column, and 0 otherwise. Generate walks the selected columns
 * three times: to build the procedure name, to declare its parameters, and to build its WHERE
 * clause. GetGeneratorProperties supplies the "Project" extended parameter, whose value Generate
 * writes into the script header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaNor.CodePlus.MSSQLGenerator;
using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus.CustomGenerators
{
    public class ProcExist : CsharpCodeBase, IGenerator
    {
        public DBColumnProperties GetDBColumnProperties()
        {
            DBColumnProperties prop = new DBColumnProperties();
            return prop;
        }

        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties prop = new GeneratorProperties();
            prop.UIControls = UIControls;
            prop.DisplayControl = UIControls["Label"];
            prop.EditControl = UIControls["TextBox"];
            prop.ExtendPrams.AddRange(
                new ExtendParams("Project", "", "项目名称")
                );
            return prop;
        }

        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
        {
            string result = string.Empty;
            // The name gets "Of" before the first selected column and "And" before each later one.
            // For example, table Users with Id and Name selected gives
            // Users_CheckExistOfIdAndName.
            string procName = generatorProp.TableName + "_CheckExist";
            int selectedCount = 0;
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                if (dbc[i].Selected)
                {
                    DBColumn dbColumn = dbc[i];
                    if (selectedCount == 0)
                        procName += "Of" + dbColumn.Name;
                    if (selectedCount > 0)
                        procName += "And" + dbColumn.Name;
                    selectedCount++;
                }
            }
            // The "go" ends the batch, so CREATE PROCEDURE starts a batch of its own.
            result = "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[" + procName + "]') and OBJECTPROPERTY(id, N'IsProcedure') = 1) \n" +
                 "drop procedure [dbo].[" + procName + "]\ngo\n"; 
            result += "------------------------------------\n";
            result += "--\n";
            result += "--项目名称：" + generatorProp.ExtendPrams["Project"].Value + "\n";
            result += "--说明：" + generatorProp.Comment + "\n";
            // A null or empty creator falls back to the operating-system user name.
            result += "--创建者：" + (generatorProp.Creator == string.Empty || generatorProp.Creator == null ? System.Environment.UserName : generatorProp.Creator) + "\n";
            try
            {
                // Any exception from date formatting is swallowed, and the finally block still
                // writes the closing "--" line.
                result += "--时间：" + DateTime.Today.ToString("D") + "\n";
            }
            catch { }
            finally
            {
                result += "--\n";
            }
            result += "--\n";
            result += "-------------------------------------\n";
            result += "CREATE PROCEDURE dbo." + procName + "\n";

            for (int i = 0; i < dbc.Items.Count; i++)
            {
                if (dbc[i].Selected)
                {
                    DBColumn dbColumn = dbc[i];
                    result += "@" + dbColumn.Name + " " + dbColumn.Type + GetProcVerLength(dbColumn.Type, dbColumn.Length, dbColumn.Xprec, dbColumn.Xscale) + ",\n";
                }
            }
            // Each parameter line ends with ",\n", so removing the character at Length-2 drops
            // only the last comma and keeps the newline.
            if (dbc.SelectedItems.Count > 0)
                result = result.Remove(result.Length - 2, 1);

            result += "AS\n";
            result += "SELECT CASE WHEN EXISTS (SELECT 1 FROM " + generatorProp.TableName + " WHERE ";
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                if (dbc[i].Selected)
                {
                    DBColumn dbColumn = dbc[i];
                    result += "[" + dbColumn.Name + "]=@" + dbColumn.Name + " AND ";
                }
            }
            // With columns selected, this trims the trailing " AND " (5 characters). With none
            // selected, it removes " WHERE " (7 characters), so the query tests whether the table
            // has any row at all.
            if (dbc.SelectedItems.Count > 0) result = result.Remove(result.Length - 5, 5);
            else result = result.Remove(result.Length - 7, 7);

            result += ") THEN 1 ELSE 0 END";

            CodeContent content = new CodeContent();
            content.CanDirectExecuteToDb = true;
            content.FileDefaultExt = ".sql";
            content.HighlightingMode = "TSQL";
            content.Value = result;
            return content;
        }

        
    }
}
