/*
 * Builds a SQL Server script that creates a stored procedure for updating one table. The procedure
 * takes every column as a parameter, sets the unselected columns and uses the selected columns as
 * the WHERE key. GetGeneratorProperties declares the Project extra parameter, which Generate later
 * reads into the script header. GetDBColumnProperties adds no per-column settings. Generate builds
 * the whole script in one StringBuilder, trimming the trailing separator after each list, then
 * returns it in a CodeContent marked as directly executable T-SQL.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RallaNor.CodePlus.MSSQLGenerator;
using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus.CustomGenerators
{
    /// <summary>
    /// 生成sqlupdate
    /// </summary>
    public class ProcUpdate : CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
    {
        #region GetDBColumnProperties
        /// <summary>
        /// 初始化列集合的属性
        /// </summary>
        public DBColumnProperties GetDBColumnProperties()
        {
            // Returns empty column properties, so this generator asks for no per-column settings
            // of its own.
            DBColumnProperties rtnProps = new DBColumnProperties();


            return rtnProps;
        }
        #endregion
        #region GetGeneratorProperties
        /// <summary>
        /// 初始化生成器属性
        /// </summary> 
        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties prop = new GeneratorProperties();

            // out控件类型
            prop.UIControls = this.UIControls;
            prop.DisplayControl = this.UIControls["Label"];
            prop.EditControl = this.UIControls["TextBox"];

            //附加参数
            prop.ExtendPrams.AddRange(new ExtendParams[] { new ExtendParams("Project", "", "项目名称") });

            // The Project parameter added above starts empty, and Generate prints its value as the
            // project name in the script header.
            return prop;
        }
        #endregion
        #region generate
        /// <summary>
        /// 生成代码
        /// </summary>
        /// <param name="dbc">列集合</param>
        /// <param name="generatorProp">生成器的参数</param>
        /// <param name="dbColumnProps">列集合中的信息</param>
        /// <returns>生成的代码</returns>
        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
        {

            // The procedure is named after the table, e.g. table Orders gives Orders_Update, the
            // same name the drop guard below checks.
            string procName = generatorProp.TableName + "_Update";
            StringBuilder builder = new StringBuilder();


            // Drops any existing procedure of that name first, and the GO ends that batch so
            // CREATE PROCEDURE starts a batch of its own, as SQL Server requires.
            builder.Append("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[" + procName + "]') and OBJECTPROPERTY(id, N'IsProcedure') = 1) \ndrop procedure [dbo].[" + procName + "]\nGO\n");
            builder.Append("------------------------------------\n");
            builder.Append("--\n");
            builder.Append("--项目名称：" + generatorProp.ExtendPrams["Project"].Value + "\n");
            builder.Append("--说明：" + generatorProp.Comment + "\n");
            // An empty or null creator falls back to the user name of the account running the
            // generator.
            builder.Append("--创建者：" + (generatorProp.Creator == string.Empty || generatorProp.Creator == null ? Environment.UserName : generatorProp.Creator) + "\n");
            try
            {
                // Writes today's date in the current culture's long format; a failure only leaves
                // out this line, because the finally block still writes the closing line.
                builder.Append("--时间：" + DateTime.Today.ToString("D") + "\n");
            }
            catch{
            }
            finally
            {
                builder.Append("--\n");
            }
            builder.Append("--\n");
            builder.Append("-------------------------------------\n");
            builder.Append("CREATE PROCEDURE dbo." + procName + "\n");
            //生成列
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                // Every column becomes a parameter, selected or not, since both the SET list and
                // the WHERE key draw on them; GetProcVerLength supplies the size suffix for the
                // type.
                builder.Append("\t@" + dbc[i].Name + " " + dbc[i].Type +
                     this.GetProcVerLength(dbc[i].Type, dbc[i].Length, dbc[i].Xprec, dbc[i].Xscale) + ",\n");

            }
            if (dbc.Items.Count > 0)
            {
                // Each parameter line ends with ",\n", so this removes only the last comma and
                // keeps its line break.
                builder.Remove(builder.Length - 2, 1);
            }


            builder.Append("AS\n");

            builder.Append("UPDATE " + generatorProp.TableName + " SET \n");
            //生成列
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                // Selected columns are the key and go only into WHERE; Timestamp columns are
                // skipped because SQL Server does not allow writing them.
                if (!dbc[i].Selected && ((dbc[i].Type != "Timestamp")))
                {
                    //判断是否选中的列
                    builder.Append("\t[" + dbc[i].Name + "]=@" + dbc[i].Name + ",\n");
                }
            }
            if (dbc.Items.Count > 0)
            {
                // Same trimming as for the parameters: this removes the comma after the last
                // assignment.
                builder.Remove(builder.Length - 2, 1);
            } 
            builder.Append(" WHERE ");
            for (int i = 0; i < dbc.Items.Count; i++)
            {
                if (dbc[i].Selected)
                {
                    //判断是否选中的列
                    // Each key condition ends with " \nAND ", six characters, which are cut off
                    // after the loop.
                    builder.Append("\n\t[" + dbc[i].Name + "]=@" + dbc[i].Name + " \nAND ");
                }
            }
            if (dbc.SelectedItems.Count > 0)
            {
                builder.Remove(builder.Length - 6, 6);
            }
            else
            {
                // With no key column nothing follows " WHERE ", so its seven characters are
                // removed and the UPDATE has no WHERE clause.
                builder.Remove(builder.Length - 7, 7);
            }
            builder.Append("\n");
            CodeContent rtnCode = new CodeContent();
            // Lets the host run the script against the database directly, save it with the .sql
            // extension and highlight it as T-SQL.
            rtnCode.CanDirectExecuteToDb = true;
            rtnCode.FileDefaultExt = ".sql";
            rtnCode.HighlightingMode = "TSQL";
            rtnCode.Value = builder.ToString();
            return rtnCode;
        }
        #endregion
    }
}
