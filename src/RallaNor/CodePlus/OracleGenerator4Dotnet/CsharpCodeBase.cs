/*
 * Provides the Oracle helpers that generator plugins inherit. It holds a fixed list of web UI
 * controls and maps Oracle column type names both to .NET type names and to names such as VarChar
 * or Clob. It also cases column names for properties and fields, and builds the size suffix for a
 * declaration. No member keeps state, so calls can come in any order. The mapping methods upper-
 * or lower-case the type string first, so matching ignores case.
 */
namespace RallaNor.CodePlus.OracleGenerator4Dotnet
{
	using System;
	using RallaNor.CodePlus.PluginSDK;

	public class CsharpCodeBase : GeneratorBase,IGeneratorLanguage,IDatabaseType
	{
		/// <summary>
		/// Always reports Oracle, because the setter discards any assigned value.
		/// </summary>
		public string DatabaseType
		{
			get
			{
				return "Oracle";
			}
			set
			{
				
			}
		}

		/// <summary>
		/// Each read calls MakeUIControls and so returns a new collection; reading it several times
		/// gives separate instances.
		/// </summary>
		public UIControlCollection UIControls
		{
			get
			{
				return MakeUIControls();
			}
		}

		private UIControlCollection MakeUIControls()
		{
			// textBoxCol goes to single-line inputs and lists, and textAreaCol and textAreaRow
			// only to MultiLineTextBox; controls passed 0,0 get neither.
			const int textBoxCol = 140,textAreaCol = 340, textAreaRow=60;

			UIControlCollection col = new UIControlCollection();
			// Each entry carries a key name, which EntLibAddParams looks up for "Label" and
			// "TextBox", then the web control type, a short prefix such as txt, and the member
			// that holds its value, such as .Checked.
			col.AddRange(new UIControl[] {
											 new UIControl("TextBox","System.Web.UI.WebControls.TextBox","txt",".Text",textBoxCol,0),
											 new UIControl("MultiLineTextBox","System.Web.UI.WebControls.TextBox","txt",".Text",textAreaCol,textAreaRow),
											 new UIControl("Label","System.Web.UI.WebControls.Label","lbl",".Text",0,0),
											 new UIControl("LinkButton","System.Web.UI.WebControls.LinkButton","lnkbtn",".Text",0,0),
											 new UIControl("ImageButton","System.Web.UI.WebControls.ImageButton","imgbtn",".ResolveUrl",0,0),
											 new UIControl("HyperLink","System.Web.UI.WebControls.HyperLink","hyp",".ResolveUrl",0,0),
											 new UIControl("DropDownList","System.Web.UI.WebControls.DropDownList","ddl",".SelectedItem.Value",textBoxCol,0),
											 new UIControl("ListBox","System.Web.UI.WebControls.ListBox","lbx",".SelectedItem.Value",textBoxCol,0),
											 new UIControl("CheckBox","System.Web.UI.WebControls.CheckBox","chk",".Checked",textBoxCol,0),
											 new UIControl("CheckBoxList","System.Web.UI.WebControls.CheckBoxList","chkl",".SelectedItem.Value",0,0),
											 new UIControl("RadioButton","System.Web.UI.WebControls.RadioButton","rdo",".Checked",textBoxCol,0),
											 new UIControl("RadioButtonList","System.Web.UI.WebControls.RadioButtonList","rdol",".SelectedItem.Value",0,0),
											 new UIControl("Image","System.Web.UI.WebControls.Image","img",".ImageUrl",0,0),
											 new UIControl("Panel","System.Web.UI.WebControls.Panel","pel",".Text",0,0),
											 new UIControl("Calendar","System.Web.UI.WebControls.Calendar","cld",".SelectedDate",0,0),
										 });
			return col;
		}

		/// <summary>
		/// Any name not listed here, such as TIMESTAMP, falls through to Object. EntLibAddParams
		/// prints the result after DbType. A null type throws at ToUpper.
		/// </summary>
		public string GetCurrLanguageTypeFromDbType(string type, int precision, int scale)
		{
			switch(type.ToUpper())
			{
				case "FLOAT": case "DEC": case "DECIMAL": case "NUMERIC":
					return "Decimal";
				case "INTEGER": case "INT":
					return "Int32";
				case "SMALLINT": 
					return "Int16";
				case "PLS_INTEGER": case "BINARY_INTEGER":
					return "Int32";
				case "NUMBER":
					// Scale 0 or 255 counts as a whole number and is sized by precision:
					// NUMBER(1,0) gives Boolean, NUMBER(12,0) gives Int64 since 12 is under 19,
					// and NUMBER(20,0) gives Decimal. A precision of 0 lands on Int32.
					switch( scale )
					{
						case 0: case 255:
							if( precision == 1 )
								return "Boolean";
							if( precision < 10 )
								return "Int32";
							if( precision < 19 )
								return "Int64";
							return "Decimal";
						// Any other scale picks a type by precision: NUMBER(5,2) gives Single,
						// NUMBER(10,2) gives Double, NUMBER(20,4) gives Decimal and NUMBER(30,2)
						// gives VarNumeric.
						default:
							if( precision > 28 )
								return "VarNumeric";
							if( precision > 15 )
								return "Decimal";
							if( precision > 7 )
								return "Double";
							return "Single";
					}
				case "DATE":
					return "DateTime";
				case "VARCHAR2": case "NVARCHAR2": case "VARCHAR": case "CHAR":
					return "String";
				case "RAW":
					return "Binary";
				case "LONG": case "LONG RAW": case "CLOB": case "NCLOB": case "BLOB":
					return "Object";
			}
			return "Object";
		}

		/// <summary>
		/// Properties joins the underscore-separated parts with each first letter raised, so
		/// "user_name" becomes "UserName". Fields keeps the first part as it is behind
		/// "m_", giving "m_userName".
		/// </summary>
		public string MakeProperProperty(string normal, PropertyType type)
		{
			string ret=string.Empty;
			if(type==PropertyType.Properties)
			{
				string [] s=normal.Split('_');
				for(int i=0;i<s.Length;i++)
				{
					ret+=base.UpperFirstLetter(s[i]);   
				}
			}
			else
			{
				string [] s=normal.Split('_');
				int index=0;
				// index advances with i, so only the first segment gets the m_ prefix, left
				// unchanged; "order_line_id" gives "m_orderLineId".
				for(int i=0;i<s.Length;i++,index++)
				{
					if(index==0)
						ret+="m_"+s[i];

					else
						ret+=base.UpperFirstLetter(s[i]);		
				}
			}
			return ret;
		}

		/// <summary>
		/// 返回Oracle的DbType类型
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public string GetDbTypeFromCurrLanguageType(string type)
		{
			string ret="";

			// Every whole-number name, including int and smallint, maps to Number. Names not
			// listed, such as raw, return UnknowType.
			switch(type.ToLower())
			{
				case "varchar": case "varchar2":
					ret="VarChar";
					break;
				case "nvarchar": case "nvarchar2":
					ret="NVarChar";
					break;
				case "char": case "nchar": case "character":
					ret="Char";
					break;
				case "number": case "decimal": case "dec": case "int": case "integer": case "smallint":
					ret="Number";
					break;
				case "date":
					ret="DateTime";
					break;
				case "timestamp":
					ret="Timestamp";
					break;
				case "long":
					ret="LongVarChar";
					break;
				case "longraw": case "long raw":
					ret="LongRaw";
					break;
				case "bfile":
					ret="BFile";
					break;
				case "blob": case "nblob":
					ret="Blob";
					break;
				case "clob":
					ret="Clob";
					break;
				case "nclob":
					ret="NClob";
					break;
				case "cursor":
					ret="Cursor";
					break;
				default:
					ret="UnknowType";
					break;
			}
			return ret;
		}

		public string GetProcVerLength(string type, int length, int xprec, int xscale)
		{
			// VARCHAR2 with length 50 gives "(50)", and NUMBER with xprec 10 and xscale 2 gives
			// "(10,2)". Types outside both cases, such as DATE, give an empty string.
			switch(type.ToUpper())
			{
				case "VARCHAR2": case "NVARCHAR2": case "VARCHAR": case "CHAR": case "LONG": case "RAW": case "LONG RAW": case "CLOB": case "NCLOB": case "BLOB":
					// The leading char joins a string, so this is concatenation; without ToString,
					// the char and the int would add as numbers.
					return '('+length.ToString()+')';

				case "NUMBER":
					if(xprec!=0)
						return '('+xprec.ToString()+','+xscale.ToString()+')';
					else
						return '('+xprec.ToString()+')';
			}
			return "";
		}
	}
}
