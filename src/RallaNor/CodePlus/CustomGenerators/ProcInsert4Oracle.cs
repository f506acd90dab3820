/*
 * Generates Oracle PL/SQL source for a stored procedure that inserts one row into the table named
 * in the generator properties. GetGeneratorProperties tells the host how to describe this
 * generator and adds one extra "Project" parameter. Generate walks the column collection three
 * times: once for parameters, once for the column list and once for the values. Each pass skips
 * columns whose Selected flag is true, so the three lists stay the same length and in the same
 * order.
 */
using System;
using System.Text;
using RallaNor.CodePlus.PluginSDK;
using RallaNor.CodePlus.OracleGenerator4Dotnet;

namespace RallaNor.CodePlus.CustomGenerators
{
    //插入数据
    public class ProcInsert4Oracle : CsharpCodeBase, IGenerator
    {
        #region IGenerator 成员

        public DBColumnProperties GetDBColumnProperties()
        {
            DBColumnProperties result = new DBColumnProperties();
            return result;
        }


        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties result = new GeneratorProperties();

            result.ExtendPrams.AddRange(new ExtendParams[] { 
                new ExtendParams("Project","","所属项目名称"),
            });

            result.UIControls = UIControls;
            result.DisplayControl = UIControls["Label"];
            result.EditControl = UIControls["TextBox"];

            result.Comment = @"为表添加数据";
            result.Creator = "Author";
            result.Version = "1.0";

            return result;
        }

        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProp)
        {
            int i = 0;
            StringBuilder sb = new StringBuilder();

            // The procedure is named Proc_<table>_Create; for table EMP this gives
            // Proc_EMP_Create.
            sb.AppendFormat("CREATE OR REPLACE PROCEDURE Proc_{0}_Create", generatorProp.TableName);
            sb.Append("(\n");
            for (i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn col = dbc[i];
                if (col.Selected == true) continue;
                // Each parameter takes the lowercased column name with a p_ prefix and borrows the
                // column's type through %TYPE, so column EMPNO on EMP becomes "p_empno IN
                // EMP.EMPNO%TYPE".
                sb.AppendFormat("\tp_{0} IN {1}.{2}%TYPE", col.Name.ToLower(), generatorProp.TableName, col.Name);
                sb.Append(",\n");
            }
            // Removes only the comma after the last parameter; its newline stays before the
            // closing parenthesis.
            sb.Remove(sb.ToString().LastIndexOf(","), 1);
            sb.Append(")\nAS\n");

            // Twenty "--" pairs make a 40-dash comment banner around the purpose and date lines.
            for (i = 0; i < 20; i++)
                sb.Append("--");
            sb.Append("\n");
            sb.AppendFormat("--用途：从\"{0}\"表中插入数据。\n", generatorProp.TableName);
            // The date is the machine's current date, in the current culture's short date format.
            sb.AppendFormat("--时间：{0}。\n", DateTime.Now.ToShortDateString());
            for (i = 0; i < 20; i++)
                sb.Append("--");
            sb.Append("\n");


            sb.Append("BEGIN\n\t");
            sb.AppendFormat("Insert into {0}(", generatorProp.TableName);
            for (i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn col = dbc[i];
                if (col.Selected == true) continue;
                sb.AppendFormat("{0}", col.Name);
                sb.Append(",");
            }
            // Same trailing-comma trim as for the parameters, here on the column list.
            sb.Remove(sb.ToString().LastIndexOf(","), 1);
            sb.AppendFormat(") Values(");
            for (i = 0; i < dbc.Items.Count; i++)
            {
                DBColumn col = dbc[i];
                if (col.Selected == true) continue;
                sb.AppendFormat("p_{0}", col.Name.ToLower());
                sb.Append(",");
            }
            sb.Remove(sb.ToString().LastIndexOf(","), 1);
            sb.Append(");\n");

            sb.Append("commit;\n");
            // Any error rolls back the insert and is raised again, so the caller sees the
            // procedure fail.
            sb.Append("exception\n when others then\n");
            sb.Append("rollback;\nraise;\n");

            sb.Append("\nEND;\n");

            CodeContent content = new CodeContent();
            // Marks the output as SQL that the host may run directly against the database.
            content.CanDirectExecuteToDb = true;
            content.HighlightingMode = "ORACLESQL";
            content.FileDefaultExt = ".sql";
            content.Value = sb.ToString();

            return content;
        }

        #endregion

    }
}
