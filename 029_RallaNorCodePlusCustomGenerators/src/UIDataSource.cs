using System;
using RallaNor.CodePlus.PluginSDK;
using System.Collections.Generic;
using RallaNor.CodePlus.MSSQLGenerator;
namespace RallaNor.CodePlus.CustomGenerators
{
	public class UIDataSource : CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
	{
		#region

		public DBColumnProperties GetDBColumnProperties( )
		{
			DBColumnProperties t_DBColumnProperties=new DBColumnProperties();
			return t_DBColumnProperties;
		}

		public GeneratorProperties GetGeneratorProperties( )
		{
			GeneratorProperties t_GeneratorProperties = new GeneratorProperties();
			t_GeneratorProperties.UIControls = this.UIControls;
			// Columns default to Label for display and TextBox for editing.
			t_GeneratorProperties.DisplayControl = this.UIControls["Label"];
			t_GeneratorProperties.EditControl = this.UIControls["TextBox"];
			t_GeneratorProperties.ExtendPrams.AddRange(new ExtendParams[]{					
															  new ExtendParams("ModelClassName","","采用传入Model方式添加数据，Model名,默认是表名加Info")
														  });
			return t_GeneratorProperties;
		}
		#endregion

		#region Code Generate

		public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
		{
			string hret=string.Empty;	
			// An empty ModelClassName falls back to the table name plus "Info", so "Orders" gives
			// "OrdersInfo".
			string className =(generatorProp.ExtendPrams["ModelClassName"].Value=="")?generatorProp.TableName+"Info":generatorProp.ExtendPrams["ModelClassName"].Value;	
			// The variable name is the class name with its first letter lowered. If the name
			// already starts lowercase, an underscore keeps the variable from matching the class:
			// "UserInfo" gives "userInfo", "userInfo" gives "_userInfo".
			string varName=((FirstLetterIsUpper(this.GetDirectClassName(className)))?"":"_")+LowerFirstLetter(this.GetDirectClassName(className));

			hret+="\n\tpublic "; 
			hret+=className;
			hret+=" DataSource";
			hret+="\n\t{";
			hret+="\n\t\tget";
			hret+="\n\t\t{";

			hret+="\n\t\t\t"+className+" "+varName+" = new "+className+"();";

			for (int i = 0; i < dbc.Items.Count; i++)
			{
				// Selected columns are left out of both the getter and the setter.
				if(dbc[i].Selected) continue;

				DBColumn item = dbc[i];
				
				if(this.GetCurrLanguageTypeFromDbType(item.Type) == "String")
				{
					hret += "\n\t\t\t" + varName+"." + MakeProperProperty(item.Name,PropertyType.Public)+" = this."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Public)+dbColumnProps[item.Name].UIControlInfo.Suffix+";";
				}
				else
				{	
					// Non-string columns go through the type's Parse in the generated page, so
					// empty or malformed control text throws there at runtime.
					hret += "\n\t\t\t" + varName+"." + MakeProperProperty(item.Name,PropertyType.Public)+" = "+this.GetCurrLanguageTypeFromDbType(item.Type)+".Parse(this."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Public)+dbColumnProps[item.Name].UIControlInfo.Suffix+");";
				}
			}
            
			hret += "\n\t\t\treturn "+varName+";";

			hret += "\n\t\t}";

			hret += "\n\t\tset";
			hret += "\n\t\t{";
			for (int i = 0; i < dbc.Items.Count; i++)
			{
				
				if(dbc[i].Selected) continue;

				DBColumn item = dbc[i];
				
				if(this.GetCurrLanguageTypeFromDbType(item.Type) == "String")
				{
					if(dbColumnProps[item.Name].UIControlInfo.Name=="RadioButtonList"||dbColumnProps[item.Name].UIControlInfo.Name=="DropDownList")
					{
						// ClearSelection runs first so that only the matched item ends up
						// selected. List controls are addressed without Suffix because the item is
						// chosen by value.
						hret+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Public)+".ClearSelection();";
						// The generated setter expects the model value to exist among the list
						// items, because FindByValue gives null when nothing matches.
						hret+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Public)+".Items.FindByValue(value."+MakeProperProperty(item.Name,PropertyType.Public)+").Selected = true;";
					}
					else
					{
						hret+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Public)+dbColumnProps[item.Name].UIControlInfo.Suffix+" = value."+MakeProperProperty(item.Name,PropertyType.Public)+";";
					}
				}
					
				else if(item.Type.ToLower() == "datetime" || item.Type.ToLower() == "smalldatetime")
				{					
					// Date columns are written as a short date with format "d", and list controls
					// are not handled for them.
					hret+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Public)+dbColumnProps[item.Name].UIControlInfo.Suffix+" = value."+MakeProperProperty(item.Name,PropertyType.Public)+".ToString(\"d\");";
				}
				else
				{
					if(dbColumnProps[item.Name].UIControlInfo.Name=="RadioButtonList"||dbColumnProps[item.Name].UIControlInfo.Name=="DropDownList")
					{
						hret+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Public)+".ClearSelection();";
						hret+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Public)+".Items.FindByValue(value."+MakeProperProperty(item.Name,PropertyType.Public)+".ToString()).Selected = true;";
					}
					else
					{
						hret+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Public)+dbColumnProps[item.Name].UIControlInfo.Suffix+" = value."+MakeProperProperty(item.Name,PropertyType.Public)+".ToString();";
					}
				}
			}
			hret+="\n";
			hret += "\n\t\t}";

			hret += "\n\t}";

			

			CodeContent content = new CodeContent();

			// The output is page code-behind, not SQL, so it must not be run against the database.
			content.CanDirectExecuteToDb = false;

			content.FileDefaultExt = ".aspx.cs";
			content.HighlightingMode = "C#";
			content.Value = hret;

			return content;

		}
		#endregion
	}
}
