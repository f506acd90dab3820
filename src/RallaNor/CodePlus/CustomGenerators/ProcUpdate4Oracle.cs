/*
 * Builds the Oracle SQL text for a CREATE OR REPLACE PROCEDURE statement that updates rows of one
 * table. Generate makes four passes over the column collection. The first counts the selected
 * columns. The second declares an IN parameter for every column, typed by that column's %TYPE. The
 * third writes SET assignments for the unselected columns, and the fourth writes a WHERE clause
 * from the selected ones. The text is returned in a CodeContent marked as directly executable,
 * with Oracle SQL highlighting and a .sql extension.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RallaNor.CodePlus.OracleGenerator4Dotnet;
using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus.CustomGenerators
{
    public class ProcUpdate4Oracle : CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
    {
        #region IGenerator 成员

        /// <summary>
        /// 获取列的属性.
        /// </summary>
        /// <returns>列的属性</returns>
        public DBColumnProperties GetDBColumnProperties()
        {
            // Returns a default instance with nothing set, so this generator adds no
            // column-specific properties.
            DBColumnProperties prop = new DBColumnProperties();
            return prop;
        }

        /// <summary>
        /// 返回代码生成器插件的自定义属性.
        /// </summary>
        /// <returns>代码生成器的属性</returns>
        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties prop = new GeneratorProperties();
            // The only extra parameter is "Project", with an empty default value.
            prop.ExtendPrams.AddRange(new ExtendParams[]{
                new ExtendParams("Project", "", "所属项目名称")
                });
            prop.UIControls = base.UIControls;
            // Display uses the base collection's "Label" control and editing uses its "TextBox"
            // control.
            prop.DisplayControl = base.UIControls["Label"];
            prop.EditControl = base.UIControls["TextBox"];
            prop.Comment = "为表添加数据";
            prop.Creator = "Mingyu";
            prop.Version = "1.0";
            return prop;
        }

        /// <summary>
        /// 根据代码生成器的属性产生代码.
        /// </summary>
        /// <param name="dbc">封装了数据库的列</param>
        /// <param name="generatorProp">生成器的属性</param>
        /// <param name="dbColumnProp">封装了所有列的属性</param>
        /// <returns>要生成代码的内容,文件后缀名</returns>
        /// <remarks>
        /// 使用"Proc_"+数据库表名称+"_Update"作为存储过程名称，比如：表名是UserInfo,
        /// 那么存储过程名称是Proc_UserInfo_Update。生成的SQL代码直接执行可以创建一个存储
        /// 过程。
        /// </remarks>
        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProp)
        {
            int i;
            int selectedCount = 0;

            StringBuilder sbBuilder = new StringBuilder();

            // The table name is inserted as given, without quoting, so its case and spelling carry
            // into the procedure name and every %TYPE reference.
            sbBuilder.AppendFormat("CREATE OR REPLACE PROCEDURE Proc_{0}_Update",generatorProp.TableName);
            bool isFirstItem = true; //is the first value?

            // Counts selected (key) columns; the count is used only to decide whether a Where
            // clause is written.
            for (i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn dataColumn = dbc[i];
                if (dataColumn.Selected)
                {
                    selectedCount = selectedCount + 1;
                }
            }
            sbBuilder.Append("(\n");

            // Every column becomes a parameter, keys included, so the Where clause can refer to
            // the key parameters too.
            for (i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn dataColumn = dbc[i];
                // Parameter names are the lowercased column name with a p_ prefix. For example,
                // column UserId of table UserInfo gives "\tp_userid IN UserInfo.UserId%TYPE,\n",
                // and the body refers to it as p_userid.
                sbBuilder.AppendFormat("\tp_{0} IN {1}.{2}%TYPE",
                    dataColumn.Name.ToLower(), generatorProp.TableName, dataColumn.Name);
                sbBuilder.Append(",\n");
            }
            // Removes only the trailing comma after the last parameter and keeps its newline, so
            // the list closes as "...%TYPE\n)". This needs at least one column: with none,
            // LastIndexOf returns -1 and Remove throws.
            sbBuilder.Remove(sbBuilder.ToString().LastIndexOf(","), 1);
            sbBuilder.Append(")\nAS\n");

            // Twenty repetitions of "--" make a 40-character PL/SQL comment line that frames the
            // purpose and date lines.
            for (i = 0; i < 20; i++)
            {
                sbBuilder.Append("--");
            }
            sbBuilder.Append("\n");
            sbBuilder.AppendFormat("--用途：在\"{0}\"表中更新数据。\n", generatorProp.TableName);
            // ToShortDateString uses the current culture's short date format, so this header line
            // differs between machines and runs.
            sbBuilder.AppendFormat("--时间：{0}。\n", DateTime.Now.ToShortDateString());

            for (i = 0; i < 20; i++)
            {
                sbBuilder.Append("--");
            }
            sbBuilder.Append("\n");
            sbBuilder.Append("BEGIN\n\t");
            sbBuilder.AppendFormat("Update {0} set ", generatorProp.TableName);

            isFirstItem = true; //is the first value?
            for (i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn dataColumn = dbc[i];
                // Only unselected columns are assigned, so key columns are never changed by the
                // generated update.
                if (!dataColumn.Selected)
                {
                    // isFirstItem marks the first assignment so commas are placed only between pairs,
                    // as in "A=p_a,B=p_b".
                    if (isFirstItem)
                    {
                        sbBuilder.AppendFormat("{0}=p_{1}", dataColumn.Name, dataColumn.Name.ToLower());
                        isFirstItem = false;
                    }
                    else
                    {
                        sbBuilder.AppendFormat(",{0}=p_{1}",
                            dataColumn.Name, dataColumn.Name.ToLower());
                    }
                }
            }
            isFirstItem = true;
            // If no column is selected, no Where clause is written and the generated UPDATE
            // applies to every row of the table.
            if (selectedCount > 0)
            {
                for (i = 0; i < dbc.Items.Count; i++)
                {
                    DBColumn dataColumn = dbc[i];
                    // Selected columns are the keys and go into the Where clause.
                    if (dataColumn.Selected)
                    {
                        if (isFirstItem)
                        {
                            sbBuilder.AppendFormat(" \nWhere {0}=p_{1} ",
                                dataColumn.Name, dataColumn.Name.ToLower());
                            isFirstItem = false;
                        }
                        else
                        {
                            // Each earlier fragment ends with a space, so keys A and B produce
                            // "Where A=p_a And B=p_b ".
                            sbBuilder.AppendFormat("And {0}=p_{1} ",
                                dataColumn.Name, dataColumn.Name.ToLower());
                        }
                    }
                }
            }
            // This terminates the UPDATE statement. The commit that follows runs inside the
            // procedure, so a successful call commits its own change.
            sbBuilder.Append(";\n");
            sbBuilder.Append("commit;\n");
            // Any error rolls back the update and is raised again, so the caller sees the
            // procedure fail.
            sbBuilder.Append("exception\n when others then\n");
            sbBuilder.Append("rollback;\nraise;\n");
            sbBuilder.Append("\nEND;\n");

            CodeContent cntResult = new CodeContent();
            // Marks the text as runnable against the database as is, which creates or replaces the
            // procedure.
            cntResult.CanDirectExecuteToDb = true;
            cntResult.HighlightingMode = "ORACLESQL";
            cntResult.FileDefaultExt = ".sql";
            cntResult.Value = sbBuilder.ToString();
            return cntResult;
        }

        #endregion
    }
}
