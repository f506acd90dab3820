/*
 * Builds a T-SQL script that creates an insert stored procedure for a table, with one parameter
 * per column whose Selected flag is false. GetGeneratorProperties registers the "Project"
 * parameter that Generate later reads into the script header. Generate builds the script in order:
 * drop any existing procedure, write a header comment block, declare the parameters, then write
 * the INSERT column list and VALUES list. It returns the text wrapped as a ".sql" CodeContent.
 */
using System;
using System.Collections.Generic;

using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.MSSQLGenerator;
namespace RallaNor.CodePlus.CustomGenerators
{
    /// <summary>
    /// 为表添加数据
    /// </summary>
    public class ProcCreate : CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
    {
        /// <summary>
        /// Returns default column properties with nothing set.
        /// </summary>
        public DBColumnProperties GetDBColumnProperties()
        {
            DBColumnProperties prop = new DBColumnProperties();
            return prop;
        }
        
        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties prop = new GeneratorProperties();
            // Registers the "Project" value that Generate reads by key for the header's project
            // line.
            prop.ExtendPrams.AddRange(
                new ExtendParams[] { new ExtendParams("Project", "", "所属项目名称") }
            );
            prop.UIControls = this.UIControls;
            prop.DisplayControl = UIControls["Label"];
            prop.EditControl = UIControls["TextBox"];
            prop.Comment = "为表添加数据";
            prop.Designer = "Jordan Blake";
            prop.Contact = "jordan.blake@mail.example";
            prop.Name = "CreateProc";
            prop.Version = "1.0";
            return prop;
        }
        
        
        
        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp,DBColumnPropertiesCollection dbColumnProp)
        {
           
            
            string result = string.Empty;
            // A table named Orders yields the procedure name Orders_Create.
            string procName = generatorProp.TableName + "_Create";

            // GO ends the batch after the drop, because CREATE PROCEDURE must be the first
            // statement in its batch.
            result = "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[" + procName + "]') and OBJECTPROPERTY(id, N'IsProcedure') = 1) \ndrop procedure [dbo].[" + procName + "]\nGO\n";
            result += "\n------------------------------------\n";
            result += "--\n";
            result += "--项目名称：" + generatorProp.ExtendPrams["Project"].Value + "\n";
            result += "--说明：" + generatorProp.Comment + "\n";
            // A null or empty Creator falls back to the current environment user name.
            result += "--创建者：" + ((generatorProp.Creator == string.Empty || generatorProp.Creator == null) ? System.Environment.UserName : generatorProp.Creator) + "\n";
            try
            {              
            result += "--时间：" + System.DateTime.Today.ToString("D") + "\n";
            }
            catch
            {
                
            }
            finally
            {
                // The finally block appends this line whether or not the date line succeeded, so
                // the header always gets it.
                result += "--\n";
            }
            result += "--\n";
            result += "-------------------------------------\n";

            result += "CREATE PROCEDURE [dbo].[" + procName + "]\n";
            
            int lastCommaIndex = -1;
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn col = dbc[i];
                // Only columns whose Selected flag is false become parameters, and that includes
                // Timestamp columns.
                if (!col.Selected )
                {
                    result += "\t@" + col.Name + " " + col.Type + base.GetProcVerLength(col.Type, col.Length, col.Xprec, col.Xscale) + ",";
                    // Records the comma's position so it can be removed once the last parameter is
                    // known.
                    lastCommaIndex = result.Length - 1;
                    result += (col.CHName == string.Empty ? "" : " --" + col.CHName) + "\n";
                }
            }
            // Removes the comma after the last parameter, whose place was kept above, since the
            // comment text on a parameter line could itself hold a comma.
            // If no parameter was written, lastCommaIndex is -1 and Remove throws.
            result = result.Remove(lastCommaIndex, 1);
            result += "AS\n";

            result += "INSERT INTO "+generatorProp .TableName +" \n\t([";
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn col = dbc[i];
                // Timestamp columns are left out of the column list, though they still appear as
                // parameters.
                if (!col.Selected && col.Type != "Timestamp")
                    result += col.Name + "],[";
            }
            // Drops the trailing ",[" left after the last name. For columns A and B, "([A],[B],["
            // becomes "([A],[B]".
            result = result.Remove(result.Length - 2 ,2);
            result += ")\n";
            result += "VALUES\n\t(";
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn col = dbc[i];
                if (!col.Selected && col.Type != "Timestamp")
                    result += "@" + col.Name + ",";
            }

            // Drops the trailing comma. For A and B, "(@A,@B," becomes "(@A,@B".
            result = result.Remove(result.Length -1,1);
            result +=")";

            result += "\n";
            CodeContent content = new CodeContent();
            content.CanDirectExecuteToDb = true;
            // Marks the text as T-SQL for highlighting and gives it a ".sql" default extension.
            content.HighlightingMode = "TSQL";
            content.FileDefaultExt = ".sql";
            content.Value = result;
            return content;
        }
    }
    
}
