/*
 * Builds the text of an Oracle stored procedure that opens a ref cursor over every row of the
 * chosen table, filtered by equality on each column the user left unselected.
 * GetGeneratorProperties offers a "Project" parameter and default label and textbox controls.
 * Generate walks the column collection twice: first to declare one IN parameter per unselected
 * column, then to build the matching WHERE clause in the same order. It returns the SQL marked as
 * directly executable.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RallaNor.CodePlus.OracleGenerator4Dotnet;
using RallaNor.CodePlus.PluginSDK;
using System.Windows.Forms;

namespace RallaNor.CodePlus.CustomGenerators
{
    public class ProcSelect4OracleBy : CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
    {

        #region IGenerator 成员

        /// <summary>
        /// Returns an empty set, so no extra per-column settings are asked for.
        /// </summary>
        public DBColumnProperties GetDBColumnProperties()
        {
            DBColumnProperties properties = new DBColumnProperties();

            return properties;
        }

        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties properties = new GeneratorProperties();

            //参数列表，用于生成代码时传入参数
            properties.ExtendPrams.AddRange(new ExtendParams[] {
                new ExtendParams("Project", string.Empty, "所属项目名称"),
            });

            properties.UIControls = this.UIControls;
            //默认的表列显示/编辑控件
            properties.DisplayControl = this.UIControls["Label"];
            properties.EditControl = this.UIControls["TextBox"];

            properties.Creator = "Author";

            properties.Version = "1.0";

            return properties;
        }

        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProp)
        {
            int i;
            //where条件的个数
            int whereCount = 0;

            StringBuilder strSPCode = new StringBuilder();
            #region 存储过程头
            strSPCode.AppendFormat("CREATE OR REPLACE PROCEDURE Proc_{0}_SelectInfo", generatorProp.TableName);
            strSPCode.Append("(\n");
            // The cursor is declared first so that each column parameter can simply begin with a
            // comma.
            strSPCode.Append("\tm_CURSOR OUT Pkg4MyCURSOR.m_CURSOR ");

            for (i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn column = dbc[i];
                if (!column.Selected)
                {
                    // %TYPE ties each parameter to its column's declared type; for table Users and
                    // column UserId this appends ",\n\tp_userid IN Users.UserId%TYPE".
                    strSPCode.AppendFormat(",\n\tp_{0} IN {1}.{2}%TYPE"
                                , column.Name.ToLower()
                                , generatorProp.TableName
                                , column.Name);
                    whereCount++;
                }
            }
            strSPCode.Append("\n)\nAS\n");
            // Twenty passes of "--" make a 40-character comment rule framing the header block.
            for (i = 0; i < 20; i++)
            {
                strSPCode.Append("--");
            }
            strSPCode.Append("\n");
            strSPCode.AppendFormat("--用途：从\"{0}\"表中选择数据。\n", generatorProp.TableName);
            // A null or empty Creator falls back to the operating system user name.
            strSPCode.AppendFormat("--创建者：{0}。\n"
                , generatorProp.Creator == string.Empty
                || generatorProp.Creator == null ? System.Environment.UserName : generatorProp.Creator);
            strSPCode.AppendFormat("--时间：{0}。\n", DateTime.Now.ToShortDateString());
            for (i = 0; i < 20; i++)
            {
                strSPCode.Append("--");
            }
            strSPCode.Append("\n");
            strSPCode.Append("BEGIN\n\t");

            strSPCode.Append("OPEN m_CURSOR FOR \n");
            strSPCode.AppendFormat("Select * from {0} \n", generatorProp.TableName);

            // Tracks whether "Where" has been written yet; with no unselected columns the loop is
            // skipped and the select ends without a filter.
            bool isFirstItem = true;
            //构建where条件
            if (whereCount > 0)
            {
                for (i = 0; i < dbc.Items.Count; i++)
                {
                    DBColumn column = dbc[i];
                    if (!column.Selected)
                    {
                        //首条加where 其它条件加and
                        if (isFirstItem)
                        {
                            // For unselected columns A then B this yields "Where A = p_a  And B =
                            // p_b ", matching the parameter order declared above.
                            strSPCode.AppendFormat("Where {0} = p_{1} "
                                , column.Name
                                , column.Name.ToLower());
                            isFirstItem = false;
                        }
                        else
                        {
                            strSPCode.AppendFormat(" And {0} = p_{1} "
                                , column.Name
                                , column.Name.ToLower());
                        }
                    }
                }
            }
            // Terminates the OPEN ... FOR statement whether or not a WHERE clause was added.
            strSPCode.Append(";\n");

            strSPCode.Append("\nEND;\n");
            #endregion

            CodeContent content = new CodeContent();
            // The output is a complete CREATE OR REPLACE statement, so it can be run against the
            // database as is.
            content.CanDirectExecuteToDb = true;
            content.HighlightingMode = "ORACLESQL";
            content.FileDefaultExt = ".sql";
            content.Value = strSPCode.ToString();
            return content;
        }

        #endregion
    }
}
