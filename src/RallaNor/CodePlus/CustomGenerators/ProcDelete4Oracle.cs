/*
 * Generates the text of an Oracle stored procedure that deletes rows from the table named in the
 * generator properties. Columns whose Selected flag is false serve as the procedure's parameters
 * and as its WHERE conditions. GetGeneratorProperties describes the generator's settings and edit
 * controls. Generate makes three passes over the columns: it counts the unselected ones, writes
 * the parameter list, then writes the conditions. It returns the script as runnable SQL.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.OracleGenerator4Dotnet;
namespace RallaNor.CodePlus.CustomGenerators
{
    public class ProcDelete4Oracle:CsharpCodeBase,IGenerator,IGeneratorLanguage,IDatabaseType
    {
        /// <summary>
        /// Returns a new DBColumnProperties with none of its settings changed.
        /// </summary>
        public DBColumnProperties GetDBColumnProperties()
        {
            DBColumnProperties dcp=new DBColumnProperties();
            return dcp;
        }

        /// <summary>
        /// Adds one extra "Project" parameter with an empty value. It takes the base class's UI
        /// controls, using Label for display and TextBox for editing.
        /// </summary>
        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties gp=new GeneratorProperties();
            gp.ExtendPrams.AddRange(new ExtendParams[]{new ExtendParams("Project","","所属项目名称")});
            gp.UIControls=base.UIControls;
            gp.DisplayControl=base.UIControls["Label"];
            gp.EditControl=base.UIControls["TextBox"];
            gp.Comment="为表添加数据";
            gp.Creator = "Author";
            gp.Version="1.0";
            return gp;
        }

        /// <summary>
        /// Only columns with Selected false are used; selected columns are skipped in every pass.
        /// The first pass only counts the unselected columns.
        /// </summary>
        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProp)
        {
            int i =0;
            int count = 0;
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("CREATE OR REPLACE PROCEDURE Proc_{0}_Delete", generatorProp.TableName);
            bool isFirstCondition = true;//控制where条件的显示 true表示第一个条件
            for (i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn col= dbc[i];
                if (!col.Selected)
                {
                    count++;
                }
            }
            // When count is zero, no parentheses or parameters are written and the DELETE gets no
            // WHERE clause, so the procedure removes every row.
            if (count > 0)
            {
                sb.Append("(");
            }
            sb.Append("\n");
            for (i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn col = dbc[i];
                if (!col.Selected)
                {
                    // For column ID on table USERS this writes "p_id IN USERS.ID%TYPE", so the
                    // parameter's type follows the column's type.
                    sb.AppendFormat("\tp_{0} IN {1}.{2}%TYPE",col.Name.ToLower(),generatorProp.TableName,col.Name);
                    sb.Append(",\n");
                }
            }
            if (count > 0)
            {
                // Every parameter line ends with ",\n". Dropping the last comma leaves "\n" before
                // ")", so two columns end as "p_b IN T.B%TYPE\n)".
                sb.Remove(sb.ToString().LastIndexOf(","), 1);
            }
            if (count > 0)
            {
                sb.Append(")");
            }
            sb.Append("\nAS\n");
            for (i = 0; i < 20; i++)
            {
                sb.Append("--");
            }
            sb.Append("\n");
            sb.AppendFormat("--用途：从\"{0}\"表中删除数据。\n",generatorProp.TableName);
            // The header stamps the current date in local short format, so the output changes from
            // day to day.
            sb.AppendFormat("--时间：{0}。\n", DateTime.Now.ToShortDateString());
            for (i = 0; i < 20; i++)
            {
                sb.Append("--");
            }
            sb.Append("\n");
            sb.Append("BEGIN\n\t");
            sb.AppendFormat("Delete from {0} ",generatorProp.TableName);
            if (count > 0)
            {
                for (i = 0; i < dbc.Items.Count; i++)
                {
                    DBColumn col = dbc[i];
                    if (!col.Selected)
                    {
                        // The first unselected column opens the clause with Where and later ones
                        // add And, in the same order as the parameters.
                        if (isFirstCondition)
                        {
                            sb.AppendFormat("Where {0}=p_{1} ",col.Name,col.Name.ToLower());
                            isFirstCondition = false;
                        }
                        else
                        {
                            sb.AppendFormat("And {0}=p_{1} ",col.Name,col.Name.ToLower());
                        }
                    }
                }
            }
            sb.Append(";\n");
            sb.Append("commit;\n");
            // Any error after the DELETE rolls the work back and is raised again to the caller.
            sb.Append("exception\n when others then\n");
            sb.Append("rollback;\nraise;\n");
            sb.Append("\nEND;\n");
            CodeContent ccText = new CodeContent();
            // Marks the result as SQL that can run directly against the database, with Oracle
            // highlighting and a .sql extension.
            ccText.CanDirectExecuteToDb = true;
            ccText.HighlightingMode="ORACLESQL";
			ccText.FileDefaultExt=".sql";
            ccText.Value = sb.ToString();
            return ccText;
        }
    }
}
