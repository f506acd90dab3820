/*
 * Builds an ASP.NET page fragment that lays out a table's columns as form cells inside an HTML
 * table, with a set number of cells per row. Generate walks the column list in order, turns each
 * column whose Selected flag is false into a captioned cell holding the control described at the
 * same index of dbColumnProps, and gives "text" columns a full-width row with a multiline TextBox.
 * The TableCreate overloads build each opening or closing tag as a string. GetGeneratorProperties
 * supplies the named extended parameters and defaults that Generate later reads. The markup is
 * returned in a CodeContent marked as an .aspx file.
 */
using System;
using RallaNor.CodePlus.PluginSDK;
namespace RallaNor.CodePlus.CustomGenerators
{
    public class MethodCreateUI : RallaNor.CodePlus.MSSQLGenerator.CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
    {
        /// <summary>
        /// 生成以表格排列的ASP.NET页面片断(.aspx)
        /// </summary>
        /// <param name="dbc">做个DBColumns实例,包含表中列属性集合</param>
        /// <param name="generatorProp">生成器属性，如生成器名称、版本等等</param>
        /// <param name="dbColumnProps">各列的界面控件属性</param>
        /// <returns>保存生成代码的内容</returns>
        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
        {
            string result = string.Empty;
            // An empty Columns value falls back to 2. A non-numeric value makes Convert.ToInt32
            // throw FormatException, and a value of 0 makes the division on the next line throw
            // DivideByZeroException.
            int columnCount = Convert.ToInt32(generatorProp.ExtendPrams["Columns"].Value == string.Empty ? "2" : generatorProp.ExtendPrams["Columns"].Value);
            // Integer division, so 3 columns give 100 / 3 = 33 and every ordinary cell gets
            // width=33%.
            string strColWidth = (100 / columnCount).ToString() + "%";

            // This is the 1-based position of the next cell within the current row; i % columnCount
            // == 0 marks the last cell of a row.
            int i = 1;
            // The outer table is centred at 98% width. The seven-argument overload is used because
            // the table tag takes no colspan.
            result = TableCreate(TableElement.TableBegin, string.Empty, "Center", string.Empty, string.Empty, "98%", string.Empty);
            // The flag strings are compared exactly, so only the value "True" turns the header on.
            if (generatorProp.ExtendPrams["CreateHeader"].Value == "True")
            {
                result += TableCreate(TableElement.TrBegin);
                // The title cell spans all columnCount cells, is 35 high and takes its colour from
                // HeaderBgColor.
                result += TableCreate(TableElement.TdBegin, generatorProp.ExtendPrams["HeaderBgColor"].Value, string.Empty, string.Empty, string.Empty, string.Empty, "35", columnCount.ToString());
                result += generatorProp.TableName + "的数据显示与处理片断";
                result += TableCreate(TableElement.TdEnd);
                result += TableCreate(TableElement.TrEnd);
                result += TableCreate(TableElement.TrBegin);
                // A second full-width row holds an empty 8-high bar in a fixed colour under the
                // title.
                result += TableCreate(TableElement.TdBegin, "#517DBF", string.Empty, string.Empty, string.Empty, string.Empty, "8", columnCount.ToString());
                result += TableCreate(TableElement.TdEnd);
                result += TableCreate(TableElement.TrEnd);
            }
            // f indexes both dbc and dbColumnProps, so the two collections must line up by
            // position.
            for (int f = 0; f < dbc.Items.Count; f++)
            {
                // Skipped columns leave i unchanged, so they take no place in the grid.
                if (!dbc[f].Selected)
                {
                    DBColumn column = dbc[f];

                    // Because i never returns to 1, this opens only the first row. Later rows are
                    // opened right after a row is closed, in the branches below.
                    if (i == 1)
                    {
                        result += TableCreate(TableElement.TrBegin);
                    }


                    // The current column falls in the last cell of its row, so this branch closes
                    // the row after the cell.
                    if (i % columnCount == 0)
                    {
                        //text类型字段换行
                        if (column.Type == "text")
                        {
                            // This pads the rest of the current row with empty cells so the text
                            // field can start on a row of its own. The count is columnCount - (i -
                            // 1) % columnCount; with 2 columns and i == 2, one empty cell is added.
                            for (int j = 0; j < columnCount - (i - 1) % columnCount; j++)
                            {
                                result += TableCreate(TableElement.TdBegin, generatorProp.ExtendPrams["BodyBgColor"].Value, string.Empty, string.Empty, string.Empty, strColWidth, string.Empty);
                                result += TableCreate(TableElement.TdEnd);
                            }

                            // After the padding the row is full, so it is closed before the text
                            // field's own row.
                            result += TableCreate(TableElement.TrEnd);

                            result += TableCreate(TableElement.TrBegin);
                            // This cell carries colspan=columnCount so the text field takes the
                            // whole width of the row.
                            result += TableCreate(TableElement.TdBegin, generatorProp.ExtendPrams["BodyBgColor"].Value, string.Empty, string.Empty, string.Empty, strColWidth, string.Empty, columnCount.ToString());
                            result += (column.CHName == string.Empty ? column.Name : column.CHName) + "：";
                            result += "<br>";
                            // Text columns always get a fixed-size multiline TextBox with the txt
                            // prefix; the control and prefix in dbColumnProps are not used here.
                            result += "<asp:TextBox ID=txt" + column.Name + " TextMode=MultiLine runat=server Width=550px Height=192px></asp:TextBox>";
                            // For text columns the hidden Label is written whether or not
                            // CreateLabel is "True".
                            result += "<asp:Label ID=lbl" + column.Name + " runat=server Visible=False></asp:Label>";
                            result += TableCreate(TableElement.TdEnd);
                            result += TableCreate(TableElement.TrEnd);
                            // The next row is opened at once, ready for the column that follows.
                            result += TableCreate(TableElement.TrBegin);
                            // After the i++ below, i becomes columnCount + 1, so (i - 1) % columnCount
                            // is 0 and the next column is treated as the first cell of the already
                            // opened row.
                            i = columnCount; //以便于循环继续正常进行，不会执行最后补足的代码
                        }
                        else
                        {
                            result += TableCreate(TableElement.TdBegin, generatorProp.ExtendPrams["BodyBgColor"].Value, string.Empty, string.Empty, string.Empty, strColWidth, string.Empty);
                            result += (column.CHName == string.Empty ? column.Name : column.CHName) + "：";
                            result += "<br>";
                            // The control tag is built from the column's UIControlInfo: its Name
                            // is the asp tag, and Prefix plus the column name is the ID. A Width
                            // of 0 gives "138px", while another value is written as a bare number,
                            // e.g. 200 gives width=200.
                            result += "<asp:" + dbColumnProps[f].UIControlInfo.Name + " ID=" + dbColumnProps[f].UIControlInfo.Prefix + column.Name + " runat=server width=" + (((dbColumnProps[f].UIControlInfo.Width) == 0) ? "138px" : (dbColumnProps[f].UIControlInfo.Width).ToString()) + "></asp:" + dbColumnProps[f].UIControlInfo.Name + ">";
                            // The hidden Label is added only when the control is not a Label
                            // itself and CreateLabel is exactly "True".
                            if (dbColumnProps[f].UIControlInfo.Name != "Label" && generatorProp.ExtendPrams["CreateLabel"].Value == "True")
                            {
                                result += "<asp:Label id=lbl" + column.Name + " runat=server Visible=False></asp:Label>";
                            }
                            result += TableCreate(TableElement.TdEnd);
                            // The row now holds columnCount cells, so it is closed and the next
                            // one opened.
                            result += TableCreate(TableElement.TrEnd);
                            result += TableCreate(TableElement.TrBegin);
                        }
                    }
                    else
                    {
                        // This branch handles a cell before the last position of its row. Only a
                        // text column closes the row here.
                        if (column.Type == "text")
                        {
                            // When the text column comes first in a row, for example with 3
                            // columns and i == 4, (4 - 1) % 3 is 0, so three empty cells fill the
                            // whole row. With i == 5 the count is 3 - 1 = 2.
                            for (int j = 0; j < columnCount - (i - 1) % columnCount; j++)
                            {

                                result += TableCreate(TableElement.TdBegin, generatorProp.ExtendPrams["BodyBgColor"].Value, string.Empty, string.Empty, string.Empty, strColWidth, string.Empty);
                                result += TableCreate(TableElement.TdEnd);
                            }

                            result += TableCreate(TableElement.TrEnd);

                            result += TableCreate(TableElement.TrBegin);
                            // As in the last-cell branch, the text field gets a row of its own
                            // that spans every column.
                            result += TableCreate(TableElement.TdBegin, generatorProp.ExtendPrams["BodyBgColor"].Value, string.Empty, string.Empty, string.Empty, strColWidth, string.Empty, columnCount.ToString());

                            result += (column.CHName == string.Empty ? column.Name : column.CHName) + "：";
                            result += "<br>";

                            result += "<asp:TextBox id=txt" + column.Name + " TextMode=MultiLine runat=server Width=550px Height=192px></asp:TextBox>";
                            result += "<asp:Label id=lbl" + column.Name + " runat=server Visible=False></asp:Label>";
                            result += TableCreate(TableElement.TdEnd);
                            result += TableCreate(TableElement.TrEnd);
                            result += TableCreate(TableElement.TrBegin);
                            // This keeps the same count as the last-cell branch, so the row opened
                            // just above counts as empty.
                            i = columnCount; //以便于循环继续正常进行，不会执行最后补足的代码
                        }
                        else
                        {
                            // An ordinary cell that does not end its row; the row stays open for
                            // the next column.
                            result += TableCreate(TableElement.TdBegin, generatorProp.ExtendPrams["BodyBgColor"].Value, string.Empty, string.Empty, string.Empty, strColWidth, string.Empty);
                            result += (column.CHName == string.Empty ? column.Name : column.CHName) + "：";
                            result += "<br>";
                            result += "<asp:" + dbColumnProps[f].UIControlInfo.Name + " ID=" + dbColumnProps[f].UIControlInfo.Prefix + column.Name + " runat=server width=" + (((dbColumnProps[f].UIControlInfo.Width) == 0) ? "138px" : (dbColumnProps[f].UIControlInfo.Width).ToString()) + "></asp:" + dbColumnProps[f].UIControlInfo.Name + ">";
                            if (dbColumnProps[f].UIControlInfo.Name != "Label" && generatorProp.ExtendPrams["CreateLabel"].Value == "True")
                            {
                                result += "<asp:Label id=lbl" + column.Name + " runat=server Visible=False></asp:Label>";
                            }
                            // No TrEnd is written here; the last-cell branch or the padding after
                            // the loop closes the row.
                            result += TableCreate(TableElement.TdEnd);
                        }
                    }

                    // i never resets to 1 after the first row. Only i % columnCount decides where
                    // rows break.
                    i++;
                }
            }

            // Empty cells fill out the final row so that it has columnCount cells before it is
            // closed.
            for (int j = 0; j < columnCount - (i - 1) % columnCount; j++)
            {
                // For example, with 3 columns and four plain cells, i ends at 5 and (5 - 1) % 3 =
                // 1, so two empty cells are added. If the loop ended just after a row was opened,
                // as with i == 4, three empty cells fill that row.
                result += TableCreate(TableElement.TdBegin, generatorProp.ExtendPrams["BodyBgColor"].Value, string.Empty, string.Empty, string.Empty, strColWidth, string.Empty);
                result += TableCreate(TableElement.TdEnd);
            }
            // This closes the row still open after the loop, which is opened either by the
            // first-row check or by a branch that closed the row before it.
            result += TableCreate(TableElement.TrEnd);
            result += TableCreate(TableElement.TableEnd);

            CodeContent cc = new CodeContent();
            cc.Value = result;
            // The output is page markup, so it is marked as not executable against the database
            // and is saved with the .aspx extension.
            cc.CanDirectExecuteToDb = false;
            cc.FileDefaultExt = ".aspx";
            cc.HighlightingMode = "ASP3/XHTML";
            return cc;
        }
        /// <summary>
        /// 给设计器提供额外属性
        /// </summary>
        /// <returns>数据库类型属性</returns>
        public DBColumnProperties GetDBColumnProperties()
        {
            // No per-column extra properties are defined, so a default instance is returned.
            DBColumnProperties dbColumnProp = new DBColumnProperties();

            return dbColumnProp;
        }
        /// <summary>
        /// 给设计器提供额外属性
        /// </summary>
        /// <returns>生成器额外属性</returns>
        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties generatorProp = new GeneratorProperties();
            // The control list comes from the base class. Label is used for display and TextBox
            // for editing.
            generatorProp.UIControls = base.UIControls;
            generatorProp.DisplayControl = base.UIControls["Label"];
            generatorProp.EditControl = base.UIControls["TextBox"];

            // These names are the keys Generate reads, so renaming one here means changing the
            // lookup in Generate too. The flag defaults are the exact string "True" that Generate
            // compares against.
            ExtendParams[] ep = { new ExtendParams("Columns", "2", "列数"), new ExtendParams("CreateLabel", "True", "当按InsertOrUpdate生成时，是否生成一个不显示的Label，以便在二者间方便显隐切换"), new ExtendParams("CreateHeader", "True", "生成表头"), new ExtendParams("HeaderBgColor", "#1E3C7B", "表头背景颜色"), new ExtendParams("BodyBgColor", "#EBF0F9", "表内容背景颜色") };
            generatorProp.ExtendPrams.AddRange(ep);
            return generatorProp;
        }

        /// <summary>
        /// 创建表格
        /// </summary>
        /// <param name="te">表格元素：开始，TrBegin，TdBegin，TrEnd，TdEnd，TableEnd</param>
        /// <param name="bgcolor">背影颜色</param>
        /// <param name="align">水平排列方式</param>
        /// <param name="valign">垂直排列方式</param>
        /// <param name="style">风格</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="colspan">跨列</param>
        /// <returns>HTML表</returns>
        private string TableCreate(TableElement te, string bgcolor, string align, string valign, string style, string width, string height, string colspan)
        {
            // Each non-empty argument is added as an unquoted attribute in a fixed order. For
            // example, bgcolor "#EBF0F9", width "50%" and colspan "2" give "\n<td bgColor=#EBF0F9
            // width=50% colspan=2>". Because values are unquoted, each must be a single token
            // without spaces.
            string strTD = string.Empty;
            string strOptions = string.Empty;
            if (bgcolor != string.Empty)
            {
                strOptions += " bgColor=" + bgcolor;
            }
            if (align != string.Empty)
            {
                strOptions += " align=" + align;
            }
            if (valign != string.Empty)
            {
                strOptions += " valign=" + valign;
            }
            if (style != string.Empty)
            {
                strOptions += " style=" + style;
            }
            if (width != string.Empty)
            {
                strOptions += " width=" + width;
            }
            if (height != string.Empty)
            {
                strOptions += " height=" + height;
            }
            if (colspan != string.Empty)
            {
                strOptions += " colspan=" + colspan;
            }
            // The attributes are used only by the opening tags. The closing tags come out the same
            // whatever arguments are passed.
            switch (te)
            {
                case TableElement.TableBegin:
                    strTD = "<table border=0 cellspacing=0 cellpadding=0" + strOptions + ">";
                    break;
                case TableElement.TrBegin:
                    // Every tag except the table start begins with a newline, so each row and cell
                    // of the generated markup starts on its own line.
                    strTD = "\n<tr" + strOptions + ">";
                    break;
                case TableElement.TdBegin:
                    strTD = "\n<td" + strOptions + ">";
                    break;
                case TableElement.TdEnd:
                    strTD = "\n</td>";
                    break;
                case TableElement.TrEnd:
                    strTD = "\n</tr>";
                    break;
                case TableElement.TableEnd:
                    strTD = "\n</table>";
                    break;
                // Any other value yields the empty string.
                default:
                    break;
            }
            return strTD;
        }
        /// <summary>
        /// 创建表格
        /// </summary>
        /// <param name="te">表格元素：开始，TrBegin，TdBegin，TrEnd，TdEnd，TableEnd</param>
        /// <param name="bgcolor">背影颜色</param>
        /// <param name="align">水平排列方式</param>
        /// <param name="valign">垂直排列方式</param>
        /// <param name="style">风格</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <returns>HTML表</returns>
        private string TableCreate(TableElement te, string bgcolor, string align, string valign, string style, string width, string height)
        {
            // Builds the same tags as the eight-argument overload without the colspan attribute.
            // Generate uses it for the outer table and for ordinary body cells.
            string strTD = string.Empty;
            string strOptions = string.Empty;
            if (bgcolor != string.Empty)
            {
                strOptions += " bgColor=" + bgcolor;
            }
            if (align != string.Empty)
            {
                strOptions += " align=" + align;
            }
            if (valign != string.Empty)
            {
                strOptions += " valign=" + valign;
            }
            if (style != string.Empty)
            {
                strOptions += " style=" + style;
            }
            if (width != string.Empty)
            {
                strOptions += " width=" + width;
            }
            if (height != string.Empty)
            {
                strOptions += " height=" + height;
            }
            // As in the other overloads, attributes appear only on the opening tags.
            switch (te)
            {
                case TableElement.TableBegin:
                    strTD = "<table border=0 cellspacing=0 cellpadding=0" + strOptions + ">";
                    break;
                case TableElement.TrBegin:
                    strTD = "\n<tr" + strOptions + ">";
                    break;
                case TableElement.TdBegin:
                    strTD = "\n<td" + strOptions + ">";
                    break;
                case TableElement.TdEnd:
                    strTD = "\n</td>";
                    break;
                case TableElement.TrEnd:
                    strTD = "\n</tr>";
                    break;
                case TableElement.TableEnd:
                    strTD = "\n</table>";
                    break;
                default:
                    break;
            }
            return strTD;
        }
        /// <summary>
        /// 创建表格
        /// </summary>
        /// <param name="te">表格元素：开始，TrBegin，TdBegin，TrEnd，TdEnd，TableEnd</param>
        /// <param name="bgcolor">背影颜色</param>
        /// <param name="style">风格</param>
        /// <param name="height">高度</param>
        /// <returns>HTML表</returns>
        private string TableCreate(TableElement te, string bgcolor, string style, string height)
        {
            // A shorter form that takes only a background colour, a style and a height, written in
            // that order.
            string strTD = string.Empty;
            string strOptions = string.Empty;
            if (bgcolor != string.Empty)
            {
                strOptions += " bgColor=" + bgcolor;
            }
            if (style != string.Empty)
            {
                strOptions += " style=" + style;
            }
            if (height != string.Empty)
            {
                strOptions += " height=" + height;
            }
            switch (te)
            {
                case TableElement.TableBegin:
                    strTD = "<table border=0 cellspacing=0 cellpadding=0" + strOptions + ">";
                    break;
                case TableElement.TrBegin:
                    strTD = "\n<tr" + strOptions + ">";
                    break;
                case TableElement.TdBegin:
                    strTD = "\n<td" + strOptions + ">";
                    break;
                case TableElement.TdEnd:
                    strTD = "\n</td>";
                    break;
                case TableElement.TrEnd:
                    strTD = "\n</tr>";
                    break;
                case TableElement.TableEnd:
                    strTD = "\n</table>";
                    break;
                default:
                    break;
            }
            return strTD;
        }
        /// <summary>
        /// Writes bare tags with no attributes. Generate uses it for every closing tag and for
        /// plain row starts.
        /// </summary>
        private string TableCreate(TableElement te)
        {
            string strTD = string.Empty;
            switch (te)
            {
                case TableElement.TableBegin:
                    strTD = "<table border=0 cellspacing=0 cellpadding=0>";
                    break;
                case TableElement.TrBegin:
                    strTD = "\n<tr>";
                    break;
                case TableElement.TdBegin:
                    strTD = "\n<td>";
                    break;
                case TableElement.TdEnd:
                    strTD = "\n</td>";
                    break;
                case TableElement.TrEnd:
                    strTD = "\n</tr>";
                    break;
                case TableElement.TableEnd:
                    strTD = "\n</table>";
                    break;
                default:
                    break;
            }
            return strTD;
        }

        /// <summary>
        /// Names the six tags the TableCreate overloads can write, covering the opening and closing
        /// tags of the table, its rows and its cells.
        /// </summary>
        private enum TableElement { TableBegin, TrBegin, TdBegin, TrEnd, TdEnd, TableEnd };
    }
}
