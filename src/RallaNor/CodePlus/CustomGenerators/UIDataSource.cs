/*
 * Builds the source text of a C# DataSource property that moves values between page controls and a
 * model object. GetGeneratorProperties supplies the control set and the ModelClassName parameter
 * that Generate reads. Generate walks the columns twice: the getter reads each control into a new
 * model, and the setter pushes model values back into the controls. The text is returned in a
 * CodeContent.
 */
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
			DBColumnProperties dbColumnProp=new DBColumnProperties();
			return dbColumnProp;
		}

		/// <summary>
		/// Label becomes the default display control and TextBox the default edit control, so both
		/// keys must exist in UIControls. ModelClassName starts empty so Generate can fall back to
		/// a derived name.
		/// </summary>
		public GeneratorProperties GetGeneratorProperties( )
		{
			GeneratorProperties genProp = new GeneratorProperties();
			genProp.UIControls = this.UIControls;
			genProp.DisplayControl = this.UIControls["Label"];
			genProp.EditControl = this.UIControls["TextBox"];
			genProp.ExtendPrams.AddRange(new ExtendParams[]{					
															  new ExtendParams("ModelClassName","","采用传入Model方式添加数据，Model名,默认是表名加Info")
														  });
			return genProp;
		}
		#endregion

		#region Code Generate

		public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
		{
			string code=string.Empty;	
			// An empty ModelClassName falls back to the table name plus "Info", so table Users
			// gives UsersInfo.
			string className =(generatorProp.ExtendPrams["ModelClassName"].Value=="")?generatorProp.TableName+"Info":generatorProp.ExtendPrams["ModelClassName"].Value;	
			// An upper-case direct class name gives a plain lower-cased local, so UsersInfo gives
			// usersInfo. Otherwise an underscore is prefixed, so usersInfo gives _usersInfo and
			// the local differs from the type name.
			string varName=((FirstLetterIsUpper(this.GetDirectClassName(className)))?"":"_")+LowerFirstLetter(this.GetDirectClassName(className));

			code+="\n\tpublic "; 
			code+=className;
			code+=" DataSource";
			code+="\n\t{";
			code+="\n\t\tget";
			code+="\n\t\t{";

			code+="\n\t\t\t"+className+" "+varName+" = new "+className+"();";

			for (int i = 0; i < dbc.Items.Count; i++)
			{
				// Columns with Selected set are left out of both the getter and the setter.
				if(dbc[i].Selected) continue;

				DBColumn item = dbc[i];
				
				// Control members are named Prefix + property name + Suffix. String values are
				// assigned directly, and other types go through that type's Parse, so their
				// controls must hold parseable text.
				if(this.GetCurrLanguageTypeFromDbType(item.Type) == "String")
				{
					code += "\n\t\t\t" + varName+"." + MakeProperProperty(item.Name,PropertyType.Properties)+" = this."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Properties)+dbColumnProps[item.Name].UIControlInfo.Suffix+";";
				}
				else
				{	
					code += "\n\t\t\t" + varName+"." + MakeProperProperty(item.Name,PropertyType.Properties)+" = "+this.GetCurrLanguageTypeFromDbType(item.Type)+".Parse(this."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Properties)+dbColumnProps[item.Name].UIControlInfo.Suffix+");";
				}
			}
            
			code += "\n\t\t\treturn "+varName+";";

			code += "\n\t\t}";

			code += "\n\t\tset";
			code += "\n\t\t{";
			for (int i = 0; i < dbc.Items.Count; i++)
			{
				
				if(dbc[i].Selected) continue;

				DBColumn item = dbc[i];
				
				if(this.GetCurrLanguageTypeFromDbType(item.Type) == "String")
				{
					// List controls are set by clearing the selection and then selecting the item
					// whose value matches. Suffix is not used here, and the value must be among
					// the items.
					if(dbColumnProps[item.Name].UIControlInfo.Name=="RadioButtonList"||dbColumnProps[item.Name].UIControlInfo.Name=="DropDownList")
					{
						code+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Properties)+".ClearSelection();";
						code+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Properties)+".Items.FindByValue(value."+MakeProperProperty(item.Name,PropertyType.Properties)+").Selected = true;";
					}
					else
					{
						code+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Properties)+dbColumnProps[item.Name].UIControlInfo.Suffix+" = value."+MakeProperProperty(item.Name,PropertyType.Properties)+";";
					}
				}
					
				else if(item.Type.ToLower() == "datetime" || item.Type.ToLower() == "smalldatetime")
				{					
					code+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Properties)+dbColumnProps[item.Name].UIControlInfo.Suffix+" = value."+MakeProperProperty(item.Name,PropertyType.Properties)+".ToString(\"d\");";
				}
				else
				{
					// This is the same list handling as for strings, with ToString() so the value
					// can match item values.
					if(dbColumnProps[item.Name].UIControlInfo.Name=="RadioButtonList"||dbColumnProps[item.Name].UIControlInfo.Name=="DropDownList")
					{
						code+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Properties)+".ClearSelection();";
						code+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Properties)+".Items.FindByValue(value."+MakeProperProperty(item.Name,PropertyType.Properties)+".ToString()).Selected = true;";
					}
					else
					{
						code+="\n\t\t\tthis."+dbColumnProps[item.Name].UIControlInfo.Prefix+MakeProperProperty(item.Name,PropertyType.Properties)+dbColumnProps[item.Name].UIControlInfo.Suffix+" = value."+MakeProperProperty(item.Name,PropertyType.Properties)+".ToString();";
					}
				}
			}
			code+="\n";
			code += "\n\t\t}";

			code += "\n\t}";

			

			CodeContent content = new CodeContent();

			// The output is code-behind text, not SQL, so it is not marked for direct execution.
			content.CanDirectExecuteToDb = false;

			content.FileDefaultExt = ".aspx.cs";
			content.HighlightingMode = "C#";
			content.Value = code;

			return content;

		}
		#endregion
	}
}
