/*
 * Builds a T-SQL script that drops a table's delete stored procedure if it exists and then creates
 * it again, using the selected columns as both parameters and WHERE conditions. Generate walks the
 * column collection three times in the same order: first to name the procedure, then to declare
 * the parameters, then to build the equality conditions. The header reads its project text from
 * the "Project" extended parameter that GetGeneratorProperties declares.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using RallaNor.CodePlus.MSSQLGenerator;
using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus.CustomGenerators
{
    public class ProcDelete : RallaNor.CodePlus.MSSQLGenerator.CsharpCodeBase, IGenerator
    {
        public DBColumnProperties GetDBColumnProperties()
        {
            DBColumnProperties p = new DBColumnProperties();
            return p;
        }

        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties p = new GeneratorProperties();
            p.UIControls = UIControls;
            p.DisplayControl = UIControls["Label"];
            p.EditControl = UIControls["TextBox"];
            // Generate reads this "Project" entry by key when writing the script header.
            p.ExtendPrams.AddRange(new ExtendParams[]
                {
                    new ExtendParams("Project"          , ""             , "项目名称")
                });
            return p;
        }

        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
        {
            string output = string.Empty;

            String procName = generatorProp.TableName + "_Delete";
            int selectedCount = 0;
            int i;
            DBColumn dc;

            // For a table Orders with Id and Code selected, the name becomes
            // Orders_DeleteByIdAndCode; with nothing selected it stays Orders_Delete.
            for (i = 0; i < dbc.Items.Count; i++)
            {
                if (dbc[i].Selected)
                {
                    dc = dbc[i];
                    if (selectedCount == 0)
                    {
                        procName = procName + "By" + dc.Name;
                    }
                    if (selectedCount > 0)
                    {
                        procName = procName + "And" + dc.Name;
                    }
                    selectedCount++;
                }
            }
            // GO ends the batch after the drop, because CREATE PROCEDURE must start its own batch.
            output = "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[" + procName + "]') and OBJECTPROPERTY(id, N'IsProcedure') = 1) \ndrop procedure [dbo].[" + procName + "]\nGO\n";
            output = output + "------------------------------------\n";
            output = output + "--\n";
            output = output + "--项目名称：" + generatorProp.ExtendPrams["Project"].Value + "\n";
            output = output + "--说明：" + generatorProp.Comment + "\n";
            // Falls back to the Windows user name when Creator is empty or null.
            output = output + "--创建者：" + (generatorProp.Creator == string.Empty || generatorProp.Creator == null ? Environment.UserName : generatorProp.Creator) + "\n";
            try
            {
                // "D" is the current culture's long date pattern; if formatting throws, the date
                // line is skipped, but the finally block still adds the "--" line.
                output = output + "--时间：" + DateTime.Today.ToString("D") + "\n";
            }
            catch { }
            finally
            {
                output = output + "--\n";
            }
            output = output + "--\n";
            output = output + "-------------------------------------\n";
            output = output + "CREATE PROCEDURE dbo." + procName + "\n";

            for (i = 0; i < dbc.Items.Count; i++)
            {
                if (dbc[i].Selected)
                {
                    dc = dbc[i];
                    output = output + "\t@" + dc.Name + " " + dc.Type + GetProcVerLength(dc.Type, dc.Length, dc.Xprec, dc.Xscale) + ",\n";
                }
            }
            if (dbc.SelectedItems.Count > 0)
            {
                // Removes the comma after the last parameter; it sits just before the final "\n".
                output = output.Remove(output.Length - 2, 1);
            }
            output = output + "AS\n";
            output = output + "DELETE \nFROM " + generatorProp.TableName + " \nWHERE ";
            for (i = 0; i < dbc.Items.Count; i++)
            {
                if (dbc[i].Selected)
                {
                    dc = dbc[i];
                    output = output + "\n\t[" + dc.Name + "]=@" + dc.Name + " \nAND ";
                }
            }
            if (dbc.SelectedItems.Count > 0)
            {
                // Strips the trailing " \nAND " (6 characters) left after the last condition.
                output = output.Remove(output.Length - 6, 6);
            }
            else
            {
                // With no column selected, the output ends in "\nWHERE " (7 characters), so
                // removing it leaves a DELETE with no condition and no parameters.
                output = output.Remove(output.Length - 7, 7);
            }
            output = output + "\n";

            CodeContent cc = new CodeContent();
            // The script is saved with a .sql extension and shown with T-SQL highlighting.
            cc.CanDirectExecuteToDb = true;
            cc.FileDefaultExt = ".sql";
            cc.HighlightingMode = "TSQL";
            cc.Value = output;
            return cc;
        }
    }
}
