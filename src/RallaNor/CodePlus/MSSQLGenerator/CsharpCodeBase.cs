/*
 * Maps SQL Server column type names to C# type names and to SQL parameter type names, builds
 * property and field identifiers from underscored column names, produces the size suffix for
 * stored-procedure parameter declarations, and supplies a fixed list of Web Forms controls. Each
 * type method builds its own Hashtable from a lowercase type name to an index, then switches on
 * that index, so unknown names fall into the default case. No state is shared between calls: every
 * call rebuilds its table or collection. Identifier building relies on UpperFirstLetter from the
 * base class GeneratorBase.
 */
using System;
using System.Globalization;
using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus.MSSQLGenerator
{
	/// <summary>
	/// Serves as both the language description (UI controls) and the database type mapper for SQL
	/// Server.
	/// </summary>
	public class CsharpCodeBase : GeneratorBase,IGeneratorLanguage , IDatabaseType
	{

		#region IGeneratorLanguage 成员

		/// <summary>
		/// Reading always yields "MSSQL"; the setter discards any assigned value, so the type
		/// cannot be changed.
		/// </summary>
		public string DatabaseType 
		{
			get{return "MSSQL";}
			set{}
		}

		/// <summary>
		/// Each read calls MakeUIControls again, so a caller that edits the returned collection
		/// does not affect later reads.
		/// </summary>
		public UIControlCollection UIControls
		{
			get
			{
				return MakeUIControls();
			}
		}
		#endregion

		#region private function
		private UIControlCollection MakeUIControls()
		{
			// The collection keeps this array order. Each entry gives a display name, the full
			// control type name, an identifier prefix and the member used to read or set the
			// control's value, followed by two numbers that are passed through unchanged.
			UIControl[] uiArr=new UIControl[]{
				new UIControl("TextBox","System.Web.UI.WebControls.TextBox","txt",".Text",140,0),
				new UIControl("MultiLineTextBox","System.Web.UI.WebControls.TextBox","txt",".Text",340,60),
				new UIControl("Label","System.Web.UI.WebControls.Label","lbl",".Text",0,0),
				new UIControl("LinkButton","System.Web.UI.WebControls.LinkButton","lnkbtn",".Text",0,0),
				new UIControl("ImageButton","System.Web.UI.WebControls.ImageButton","imgbtn",".ResolveUrl",0,0),
				new UIControl("HyperLink","System.Web.UI.WebControls.HyperLink","hyp",".ResolveUrl",0,0),
				new UIControl("DropDownList","System.Web.UI.WebControls.DropDownList","ddl",".SelectedItem.Value",140,0),
				new UIControl("ListBox","System.Web.UI.WebControls.ListBox","lbx",".SelectedItem.Value",140,0),
				new UIControl("CheckBox","System.Web.UI.WebControls.CheckBox","chk",".Checked",140,0),
				new UIControl("CheckBoxList","System.Web.UI.WebControls.CheckBoxList","chkl",".SelectedItem.Value",0,0),
				new UIControl("RadioButton","System.Web.UI.WebControls.RadioButton","rdo",".Checked",140,0),
				new UIControl("RadioButtonList","System.Web.UI.WebControls.RadioButtonList","rdol",".SelectedItem.Value",0,0),
				new UIControl("Image","System.Web.UI.WebControls.Image","img",".ImageUrl",0,0),
				new UIControl("Panel","System.Web.UI.WebControls.Panel","pel",".Text",0,0),
				new UIControl("Calendar","System.Web.UI.WebControls.Calendar","cld",".SelectedDate",0,0)
			};
			UIControlCollection uiCollection=new UIControlCollection();	
			uiCollection.AddRange(uiArr);
			return uiCollection;
		}
		#endregion

		#region IDbtype interface
		/// <summary>
		/// The name is lowercased before lookup, so "NVarChar" matches "nvarchar". For example,
		/// "money" gives index 10 and then "System.Decimal". A name missing from the table gives -1
		/// and falls to the default "String". A null name throws at ToLower.
		/// </summary>
		public string GetCurrLanguageTypeFromDbType(string type)
		{
			// Each index here must match a case label below; adding a type means adding both. The
			// capacity of 52 with load factor 0.5 only sizes the table and does not affect the
			// results.
			System.Collections.Hashtable dbType=new System.Collections.Hashtable(52,0.5f);
			dbType.Add("int",0);
			dbType.Add("text",1);
			dbType.Add("bigint",2);
			dbType.Add("binary",3);
			dbType.Add("bit",4);
			dbType.Add("char",5);
			dbType.Add("datetime",6);
			dbType.Add("decimal",7);
			dbType.Add("float",8);
			dbType.Add("image",9);
			dbType.Add("money",10);
			dbType.Add("nchar",11);
			dbType.Add("ntext",12);
			dbType.Add("numeric",13);
			dbType.Add("nvarchar",14);
			dbType.Add("real",15);
			dbType.Add("smalldatetime",16);
			dbType.Add("smallint",17);
			dbType.Add("smallmoney",18);
			dbType.Add("timestamp",19);
			dbType.Add("tinyint",20);
			dbType.Add("uniqueidentifier",21);
			dbType.Add("varbinary",22);
			dbType.Add("varchar",23);
			dbType.Add("sql_variant",24);

			string type_result=String.Empty;

			// The Hashtable indexer returns null for a missing key, so the null check comes before
			// the cast to int to avoid unboxing null.
			switch( dbType[type.ToLower()]!=null?(int)dbType[type.ToLower()]:-1 )
			{
				case 0: type_result = "Int32";break;
				case 1: type_result = "String";break;
				case 2: type_result = "Int64";break;
				case 3: type_result = "System.Byte[]";break;
				case 4: type_result = "Boolean";break;
				case 5: type_result = "String";break;
				case 6: type_result = "System.DateTime";break;
				case 7: type_result = "System.Decimal";break;
				case 8: type_result = "System.Double";break;
				case 9: type_result = "System.Byte[]";break;
				case 10: type_result = "System.Decimal";break;
				case 11: type_result = "String";break;
				case 12: type_result = "String";break;
				case 13: type_result = "System.Decimal";break;
				case 14: type_result = "String";break;
				case 15: type_result = "System.Single";break;
				case 16: type_result = "System.DateTime";break;
				case 17: type_result = "Int16";break;
				case 18: type_result = "System.Decimal";break;
				case 19: type_result = "System.Byte[]";break;
				case 20: type_result = "System.Byte";break;
				case 21: type_result = "System.Guid";break;
				case 22: type_result = "System.Byte[]";break;
				case 23: type_result = "String";break;
				case 24: type_result = "Object";break;
				default:type_result = "String";break;
			}
			return type_result;
		}

		/// <summary>
		/// Uses the same table and cases as the one-argument overload. Precision and scale are
		/// accepted but never read, so "decimal" with (10,0) still yields "System.Decimal", and the
		/// result always equals that of the other overload.
		/// </summary>
		public string GetCurrLanguageTypeFromDbType(string type,int precision,int scale)
		{
			System.Collections.Hashtable dbType=new System.Collections.Hashtable(52,0.5f);
			dbType.Add("int",0);
			dbType.Add("text",1);
			dbType.Add("bigint",2);
			dbType.Add("binary",3);
			dbType.Add("bit",4);
			dbType.Add("char",5);
			dbType.Add("datetime",6);
			dbType.Add("decimal",7);
			dbType.Add("float",8);
			dbType.Add("image",9);
			dbType.Add("money",10);
			dbType.Add("nchar",11);
			dbType.Add("ntext",12);
			dbType.Add("numeric",13);
			dbType.Add("nvarchar",14);
			dbType.Add("real",15);
			dbType.Add("smalldatetime",16);
			dbType.Add("smallint",17);
			dbType.Add("smallmoney",18);
			dbType.Add("timestamp",19);
			dbType.Add("tinyint",20);
			dbType.Add("uniqueidentifier",21);
			dbType.Add("varbinary",22);
			dbType.Add("varchar",23);
			dbType.Add("sql_variant",24);

			string type_result=string.Empty;

			switch( dbType[type.ToLower()]!=null?(int)dbType[type.ToLower()]:-1 )
			{
				case 0: type_result = "Int32";break;
				case 1: type_result = "String";break;
				case 2: type_result = "Int64";break;
				case 3: type_result = "System.Byte[]";break;
				case 4: type_result = "Boolean";break;
				case 5: type_result = "String";break;
				case 6: type_result = "System.DateTime";break;
				case 7: type_result = "System.Decimal";break;
				case 8: type_result = "System.Double";break;
				case 9: type_result = "System.Byte[]";break;
				case 10: type_result = "System.Decimal";break;
				case 11: type_result = "String";break;
				case 12: type_result = "String";break;
				case 13: type_result = "System.Decimal";break;
				case 14: type_result = "String";break;
				case 15: type_result = "System.Single";break;
				case 16: type_result = "System.DateTime";break;
				case 17: type_result = "Int16";break;
				case 18: type_result = "System.Decimal";break;
				case 19: type_result = "System.Byte[]";break;
				case 20: type_result = "System.Byte";break;
				case 21: type_result = "System.Guid";break;
				case 22: type_result = "System.Byte[]";break;
				case 23: type_result = "String";break;
				case 24: type_result = "Object";break;
				default:type_result = "String";break;
			}
			return type_result;

		}

		/// <summary>
		/// Splits on '_' and rebuilds the name. For Properties, every piece goes through
		/// UpperFirstLetter and the pieces are joined with no separator. For any other
		/// PropertyType, the first piece is kept unchanged behind an "m_" prefix, and only the
		/// later pieces go through UpperFirstLetter. So "user_name" becomes "m_user" plus the
		/// converted "name". Empty pieces from doubled or trailing underscores are still passed to
		/// UpperFirstLetter. A null name throws at Split.
		/// </summary>
		public string MakeProperProperty(string normal,PropertyType type = PropertyType.Properties)
		{
			string normal_properproperty = string.Empty;
			if(type == PropertyType.Properties)
			{
				string[] split = normal.Split(new char[]{'_'});
				for(int i=0 ; i<split.Length ; i++)
				{
					normal_properproperty += base.UpperFirstLetter(split[i]);
				}
			}
			else
			{
				string[] split = normal.Split(new char[]{'_'});
				// j advances in step with i, so j==0 is true only for the first piece.
				for(int i=0,j=0 ; i<split.Length ; i++,j++)
				{
					if(j==0)
					{
						normal_properproperty += "m_" + split[i];
						continue;
					}
					normal_properproperty += base.UpperFirstLetter(split[i]);
				}
			}
			return normal_properproperty;
		}

		/// <summary>
		/// Maps a SQL Server type name to a name spelled like a System.Data.SqlDbType member. The
		/// lookup is case-insensitive through ToLower. "numeric" shares "Decimal" with "decimal".
		/// "sql_variant" is not in this table, so it reaches the default "Variant", as does every
		/// unknown name.
		/// </summary>
		public string GetDbTypeFromCurrLanguageType(string type)
		{
			System.Collections.Hashtable typeHas=new System.Collections.Hashtable(50,0.5f);
			typeHas.Add("int", 0 );
			typeHas.Add("text", 1 );
			typeHas.Add("bigint", 2 );
			typeHas.Add("binary", 3 );
			typeHas.Add("bit", 4 );
			typeHas.Add("char", 5 );
			typeHas.Add("datetime", 6 );
			typeHas.Add("decimal", 7 );
			typeHas.Add("float", 8 );
			typeHas.Add("image", 9 );
			typeHas.Add("money", 10 );
			typeHas.Add("nchar", 11 );
			typeHas.Add("ntext", 12 );
			typeHas.Add("numeric", 13 );
			typeHas.Add("nvarchar", 14 );
			typeHas.Add("real", 15 );
			typeHas.Add("smalldatetime", 16 );
			typeHas.Add("smallint", 17 );
			typeHas.Add("smallmoney", 18 );
			typeHas.Add("timestamp", 19 );
			typeHas.Add("tinyint", 20 );
			typeHas.Add("uniqueidentifier", 21 );
			typeHas.Add("varbinary", 22 );
			typeHas.Add("varchar", 23 );

			string typeResult=string.Empty;
			
			// As in the other mappers, the null check avoids casting a missing entry; -1 selects
			// the default.
			switch(typeHas[type.ToLower()]!=null ? (int)typeHas[type.ToLower()] : -1 )
			{
				case 0: typeResult = "Int";break;
				case 1: typeResult = "Text";break;
				case 2: typeResult = "BigInt";break;
				case 3: typeResult = "Binary";break;
				case 4: typeResult = "Bit";break;
				case 5: typeResult = "Char";break;
				case 6: typeResult = "DateTime";break;
				case 7: typeResult = "Decimal";break;
				case 8: typeResult = "Float";break;
				case 9: typeResult = "Image";break;
				case 10: typeResult = "Money";break;
				case 11: typeResult = "NChar";break;
				case 12: typeResult = "NText";break;
				case 13: typeResult = "Decimal";break;
				case 14: typeResult = "NVarChar";break;
				case 15: typeResult = "Real";break;
				case 16: typeResult = "SmallDateTime";break;
				case 17: typeResult = "SmallInt";break;
				case 18: typeResult = "SmallMoney";break;
				case 19: typeResult = "Timestamp";break;
				case 20: typeResult = "TinyInt";break;
				case 21: typeResult = "UniqueIdentifier";break;
				case 22: typeResult = "VarBinary";break;
				case 23: typeResult = "VarChar";break;
				default: typeResult =  "Variant";break;
			}
			return typeResult;
		}

		/// <summary>
		/// Builds the size part of a parameter declaration. binary, char, nchar, nvarchar,
		/// varbinary and varchar get "(length)": for example "nvarchar" with length 50 gives
		/// "(50)". decimal and numeric get "(xprec,xscale)": for example 10 and 2 give "(10,2)".
		/// Every other known or unknown type gets an empty string. length is written as given, so
		/// -1 gives "(-1)".
		/// </summary>
		public string GetProcVerLength(string type, int length,int xprec,int xscale)
		{
			System.Collections.Hashtable typeHas=new System.Collections.Hashtable(50,0.5f);
			typeHas.Add("int", 0 );
			typeHas.Add("text", 1 );
			typeHas.Add("bigint", 2 );
			typeHas.Add("binary", 3 );
			typeHas.Add("bit", 4 );
			typeHas.Add("char", 5 );
			typeHas.Add("datetime", 6 );
			typeHas.Add("decimal", 7 );
			typeHas.Add("float", 8 );
			typeHas.Add("image", 9 );
			typeHas.Add("money", 10 );
			typeHas.Add("nchar", 11 );
			typeHas.Add("ntext", 12 );
			typeHas.Add("numeric", 13 );
			typeHas.Add("nvarchar", 14 );
			typeHas.Add("real", 15 );
			typeHas.Add("smalldatetime", 16 );
			typeHas.Add("smallint", 17 );
			typeHas.Add("smallmoney", 18 );
			typeHas.Add("timestamp", 19 );
			typeHas.Add("tinyint", 20 );
			typeHas.Add("uniqueidentifier", 21 );
			typeHas.Add("varbinary", 22 );
			typeHas.Add("varchar", 23 );

			string result=string.Empty;
			
			switch(typeHas[type.ToLower()]!=null ? (int)typeHas[type.ToLower()] : -1 )
			{
                case 0: result = string.Empty; break;
                case 1: result = string.Empty; break;
                case 2: result = string.Empty; break;
                case 3: result = "(" + length.ToString() + ")"; break;
                case 4: result = string.Empty; break;
                case 5: result = "(" + length.ToString() + ")"; break;
                case 6: result = string.Empty; break;
                // The fallback applies only when precision and scale are both zero; precision 5
                // with scale 0 still gives "(5,0)".
                case 7:
                    // Zero precision and zero scale together are treated as unspecified and
                    // replaced with "(18,2)". The break leaves the switch before the explicit form
                    // is built.
                    if (xprec == 0 && xscale == 0)
                    {
                        result = "(18,2)";
                        break;
                    }
                    result = "(" + xprec.ToString() + "," + xscale.ToString() + ")";break;
                case 8: result = string.Empty; break;
                case 9: result = string.Empty; break;
                case 10: result = string.Empty; break;
                case 11: result = "(" + length.ToString() + ")"; break;
                case 12: result = string.Empty; break;
                case 13:
                    // Same rule as for decimal: both values zero gives "(18,2)", otherwise the
                    // given pair is used.
                    if (xprec == 0 && xscale == 0)
                    {
                        result = "(18,2)";
                        break;
                    }
                    result = "(" + xprec.ToString() + "," + xscale.ToString() + ")"; break;
                case 14: result = "(" + length.ToString() + ")"; break;
                case 15: result = string.Empty; break;
                case 16: result = string.Empty; break;
                case 17: result = string.Empty; break;
                case 18: result = string.Empty; break;
                case 19: result = string.Empty; break;
                case 20: result = string.Empty; break;
                case 21: result = string.Empty; break;
                case 22: result = "(" + length.ToString() + ")"; break;
                case 23: result = "(" + length.ToString() + ")"; break;
                // Names not in the table, such as "sql_variant", get no size suffix.
                default: result = string.Empty; break;
			}

			return result;
			
		}
		
		#endregion
	}
}
