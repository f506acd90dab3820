/*
 * Reads an Oracle database's catalog for a plugin host: it lists schemas, tables, views and stored
 * procedures, describes table columns, runs arbitrary SQL and fetches object source text. Every
 * public method opens its own short-lived OracleConnection from one connection string held in a
 * static field, so all instances share whatever string was set last. The table and view listings
 * and the procedure listing add an owner filter built by GetSchemaOwnershipFilter. The schema name
 * for column comments is parsed from that same connection string, so its segments must be in the
 * expected order.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;

using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus.OracleProvider
{
	/// <summary>
	/// Implements the plugin SDK's provider, database and database-type interfaces over
	/// System.Data.OracleClient; its setters for DatabaseType and DatabaseName ignore the value.
	/// </summary>
	public class Oracle:IDBProvider, IDatabase, IDatabaseType
	{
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
		/// The instance property only forwards to the static ConnString, so setting it on one
		/// instance changes it for every instance and for UserSchema.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return connectionString;
			}
			set
			{
				 connectionString=value;
			}
		}

        private static string connectionString
        {
            get { return Oracle.ConnString; }
            set { Oracle.ConnString = value; }
        }

        public static string ConnString = string.Empty;
        
        /// <summary>
        /// Splits the connection string on ';' and drops the first 12 characters of the first
        /// segment; a first segment shorter than 12 characters makes Substring throw.
        /// </summary>
        public string DatabaseName
		{
			get
			{
				string[] s=connectionString.Split(';');
				return s[0].Substring(12);
			}
			set
			{
			}
		}
			
		/// <summary>
		/// Takes the second ';'-separated segment of the connection string minus its first 5
		/// characters, so the string must have at least two segments. UpdateCHName uses it to
		/// qualify column names.
		/// </summary>
		public static string UserSchema
		{
			get 
			{
				string[] s=connectionString.Split(';');
				return s[1].Substring(5);
			}
		}

		/// <summary>
		/// Starts true and is not reassigned in this class, so the owner filter restricts listings
		/// to the connected user's own schema.
		/// </summary>
		private bool userSchema=true;


		#region IDBProvider 냥묘랗

		/// <summary>
		/// Returns the USERNAME rows of user_users, that is, the connected account. CloseConnection
		/// on the reader ties closing the connection to disposing the reader, ahead of the outer
		/// using.
		/// </summary>
		public string[] GetAllDataBase()
		{
			ArrayList al=new ArrayList();
			using(OracleConnection conn=new OracleConnection(connectionString))
			{
				conn.Open();
				string strSql="select USERNAME from user_users";
				using(OracleCommand cmd=new OracleCommand(strSql,conn))
				{
					using(OracleDataReader dr=cmd.ExecuteReader(CommandBehavior.CloseConnection))
					{
						while(dr.Read())
						{
							al.Add(dr.GetString(0));
						}
					}
				}
			}
			return (string[])al.ToArray(typeof(string));
		}

		/// <summary>
		/// dbName is not used for tables or views; their owner comes from GetSchemaOwnershipFilter.
		/// For a type that is not Table, View or Procedure, strSql stays empty and executing it
		/// fails.
		/// </summary>
		public string[] GetDBObjectList(string dbName,DBObjectType type)
		{
			ArrayList al=new ArrayList();
			string strSql=string.Empty;

            if (type == DBObjectType.Table)
            {
                strSql = string.Format(@"
						SELECT		object_name
						FROM		all_objects
						WHERE		{0}
									AND object_type = 'TABLE'      
						ORDER BY	owner, 
									object_name", GetSchemaOwnershipFilter());
            }
            else if (type == DBObjectType.View)
            {
                strSql = string.Format(@"select 
					v.view_name
				from all_views   v,
					all_objects o 
				where v.view_name = o.object_name 
				and o.object_type = 'VIEW' 
				and {0}
				order by v.owner, v.view_name", GetSchemaOwnershipFilter("v"));
            }
            else if (type == DBObjectType.Procedure)
            {
                // Procedures need extra columns (package, overload) to build names, so they have
                // their own query and return early.
                return this.GetSPs(dbName);
            }


			using(OracleConnection conn=new OracleConnection(connectionString))
			{
				conn.Open();
				// Any error is swallowed, so a failing query or an unsupported type gives an empty
				// array and not an exception.
				try
				{
					using(OracleCommand cmd=new OracleCommand(strSql,conn))
					{
						using(OracleDataReader dr=cmd.ExecuteReader(CommandBehavior.CloseConnection))
						{
							while(dr.Read())
							{
								al.Add(dr.GetString(0));
							}
						}
					}
				}
				catch
				{
					
				}
			}
			return (string[])al.ToArray(typeof(string));
		}

        /// <summary>
        /// Joins column metadata to column comments for one owner and table. Rows come back in
        /// column_id order, so the collection follows the table's declared column order.
        /// </summary>
        public DBColumnCollection GetColumns(string dbName, string tbName, DBObjectType type)
        {
            DBColumnCollection columns = new DBColumnCollection();
            string sql = @"select cols.column_name, 
							 cols.data_type, 
							 cols.data_length,
							 cols.data_precision, 
							 cols.data_scale,
							 cols.nullable,
                             cols.data_default,     
							 cmts.comments
					  from  all_tab_columns cols, 
							all_col_comments cmts 
					  where 
							cols.owner = :owner
						and cols.table_name = :tableName
						and cols.owner = cmts.owner 
						and cols.table_name = cmts.table_name 
						and cols.column_name = cmts.column_name
						order by column_id";


            using (OracleConnection conn = new OracleConnection(connectionString))
            {
                conn.Open();
                using (OracleCommand cmd = new OracleCommand(sql, conn))
                {
                    // Null names are bound as empty strings, which match no owner or table, so the
                    // result is an empty collection.
                    cmd.Parameters.AddWithValue("owner", dbName ?? string.Empty);
                    cmd.Parameters.AddWithValue("tableName", tbName ?? string.Empty);
                    using (OracleDataReader dbr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (dbr.Read())
                        {
                            DBColumn column = new DBColumn();
                            column.Name = dbr.GetString(0);
                            column.Type = dbr.GetString(1);
                            column.Length = GetDBTypeLength(dbr);
                            // Oracle reports nullable as 'Y' or 'N'; anything other than "Y" is
                            // treated as NOT NULL.
                            column.IsNullAble = dbr.GetString(5) == "Y" ? true : false;
                            // Precision and scale are null for types without them, such as
                            // VARCHAR2, and are then stored as 0.
                            column.Xprec = (dbr.IsDBNull(3)) ? 0 : Convert.ToInt32(dbr[3]);
                            column.Xscale = (dbr.IsDBNull(4)) ? 0 : Convert.ToInt32(dbr[4]);
                            column.DefaultValue = (dbr.IsDBNull(6)) ? string.Empty : dbr["DATA_DEFAULT"].ToString();
                            column.CHName = (dbr.IsDBNull(7)) ? string.Empty : dbr.GetString(7);
                            column.Selected = false;
                            columns.Add(column);
                        }
                    }
                }
            }
            return columns;
        }

		/// <summary>
		/// Reports success as a bool: any exception, from opening the connection or from the
		/// statement, gives false. dbName is ignored; the statement runs on the shared connection
		/// string.
		/// </summary>
		public bool RunSQL(string sql,string dbName)
		{
			try
			{
				using(OracleConnection conn=new OracleConnection(connectionString))
				{
					conn.Open();
					using (OracleCommand cmd=new OracleCommand(sql,conn))
					{
						cmd.ExecuteNonQuery();
						return true;
					}
				}
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Unlike the bool overload, this lets exceptions propagate. ds is assigned only after Fill
		/// completes, and a statement with several result sets adds a table for each.
		/// </summary>
		public void RunSQL(string sql,string dbName,out DataSet ds)
		{
              DataSet dsResult=new DataSet();
              using(OracleConnection conn=new OracleConnection(connectionString))
              {
                  conn.Open();
                  using(OracleCommand cmd=new OracleCommand(sql,conn))
                  {
                      using(OracleDataAdapter da=new OracleDataAdapter(cmd))
                      {
                          da.Fill(dsResult);
                      }
                  }
              }
              ds = dsResult;
		}

		public bool UpdateCHName(string dbName, string tbName,string columnName, string chname, DBObjectType type)
		{
		
			// COMMENT ON COLUMN  emp.id IS '嗉濠衙'; 
			string strSql =@"COMMENT ON COLUMN {0} IS '{1}'";
			// Doubles single quotes so the text stays inside the SQL literal, e.g. it's becomes
			// it''s. The column is qualified with UserSchema rather than dbName, and the table and
			// column names are inserted as given.
			strSql =string.Format(strSql,UserSchema+"."+tbName+"."+columnName,(chname ?? string.Empty).Replace("'", "''"));

			try
			{
				using(OracleConnection conn=new OracleConnection(connectionString))
				{
					conn.Open();
					using(OracleCommand cmd=new OracleCommand(strSql,conn))
					{
						cmd.ExecuteNonQuery();
						return true;
					}
				}
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Dispatches on the object type; any other type returns the four-character string "null",
		/// not a null reference.
		/// </summary>
		public string GetSourceCode(string dbName,string objName,DBObjectType type)
		{
			if( type==DBObjectType.Table )
				return GetTableText(dbName,objName);
			else if(type==DBObjectType.View)
				return GetViewText(dbName,objName);
			else if(type==DBObjectType.Procedure)
				return GetSPText(dbName,objName);
			else return "null";
		}
		#endregion

		#region oracle瑛傢俚

		/// <summary>
		/// The table is rebuilt on every call. Any listed character, LOB or raw type returns the
		/// given length. A null or unlisted type returns 0, e.g. NUMBER with length 22 returns 0,
		/// while VARCHAR2 with length 50 returns 50.
		/// </summary>
		private int GetDBTypeLength(string dataTypeName, int length)
		{
			Hashtable htOracleTypeLengthInfo=new Hashtable(22,0.5f);

			htOracleTypeLengthInfo.Add("VARCHAR2",0);
			htOracleTypeLengthInfo.Add("NVARCHAR2",1);
			htOracleTypeLengthInfo.Add("VARCHAR",2);
			htOracleTypeLengthInfo.Add("CHAR",3);
			htOracleTypeLengthInfo.Add("LONG",4);
			htOracleTypeLengthInfo.Add("RAW",5);
			htOracleTypeLengthInfo.Add("LONG RAW",6);
			htOracleTypeLengthInfo.Add("CLOB",7);
			htOracleTypeLengthInfo.Add("NCLOB",8);
			htOracleTypeLengthInfo.Add("BLOB",9);

			if (dataTypeName == null || htOracleTypeLengthInfo[dataTypeName] == null)
				return 0;

			switch((int)htOracleTypeLengthInfo[dataTypeName])
			{
				case 0:
				case 1: 
				case 2:
				case 3:
					return length;
				case 4: 
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
					return length;
				default:
					return 0;
			}
		}
		/// <summary>
		/// A DATA_LENGTH that cannot be converted to an int leaves the length at 0; the type name
		/// is then looked up as above.
		/// </summary>
		private int GetDBTypeLength(OracleDataReader reader)
		{
			string dataType = (string) reader["DATA_TYPE"];
			int length = 0;
			try 
			{
				length = Convert.ToInt32(reader["DATA_LENGTH"]);
			} 
			catch (Exception) 
			{ }
			return GetDBTypeLength(dataType, length);
		}
        private string GetSchemaOwnershipFilter()
        {
            return GetSchemaOwnershipFilter(null);
        }
                                                              
        /// <summary>
        /// A non-empty alias gets a trailing dot, so "v" gives "(v.owner in (...))". Null or empty
        /// gives a bare owner column, as the table query needs. The wrapping parentheses let the
        /// filter sit safely between AND clauses.
        /// </summary>
        private string GetSchemaOwnershipFilter(string aliasOfTableContainingOwnerColumn)
        {
            if (aliasOfTableContainingOwnerColumn == null)
                aliasOfTableContainingOwnerColumn = string.Empty;
            else if (aliasOfTableContainingOwnerColumn.Length > 0)
                aliasOfTableContainingOwnerColumn += ".";

            if (userSchema)
            {
                return string.Format("({0}owner in ( select USERNAME from user_users  ))", aliasOfTableContainingOwnerColumn);
            }
            else
            {
                return string.Format("(not {0}owner in ('SYS', 'SYSTEM'))", aliasOfTableContainingOwnerColumn);
            }
        }

		#endregion

        #region 撻砌撻隝擗神

        /// <summary>
        /// Reads distinct subprogram rows from ALL_ARGUMENTS and keeps those whose object is a
        /// PROCEDURE or PACKAGE. Names are built so the caller can tell package members and
        /// overloads apart.
        /// </summary>
        private string[] GetSPs(string dbName)
        {
            ArrayList rs = new ArrayList();
            using (OracleConnection conn = new OracleConnection(connectionString))
            {
                conn.Open();

                string strSql = string.Format(@"	select 
							methods.package_name, 
							methods.object_name, 
							methods.overload,
							ao.object_type
						from
						(select distinct owner, package_name, object_name, overload, object_id from ALL_ARGUMENTS 
							where {0}
							) methods,
							all_objects ao
						where ao.object_id = methods.object_id and ao.object_type in ('PROCEDURE','PACKAGE')
						order by methods.owner, methods.package_name, methods.object_name",GetSchemaOwnershipFilter(null));
                
                
                using (OracleCommand cmd = new OracleCommand(strSql, conn))
                {
                    using (OracleDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                    {
                        while (rdr.Read())
                        {
                            int iOverload = -1;
                            // An empty overload column means the subprogram is not overloaded; it
                            // stays at -1 and gets no suffix.
                            if(rdr[2].ToString().Length>0)
                                iOverload=int.Parse(rdr[2].ToString());

                            string methodName = null;
                            // Package members are qualified with the package name, e.g. PKG.RUN;
                            // with overload 2 the result is PKG.RUN[2].
                            if( "PACKAGE" == rdr.GetString(3))
                                methodName = string.Format("{0}.{1}", rdr.GetString(0), rdr.GetString(1));
                            else
                                methodName = rdr.GetString(1);
		
                            if(iOverload>=0)
                                methodName = methodName + "[" + iOverload.ToString() + "]";
                            rs.Add(methodName);
                        }
                    }
                }
            }
            return (string[])rs.ToArray(typeof(string));
        }

        /// <summary>
        /// Asks DBMS_METADATA.GET_DDL for the table's CREATE statement. Parameters are bound by
        /// name, so their order here does not need to match the SQL.
        /// </summary>
        private string GetTableText(string userName, string objName)
        {
            string ret = null;
            using (OracleConnection conn = new OracleConnection(connectionString))
            {
                conn.Open();
                string strSql = @"SELECT DBMS_METADATA.GET_DDL('TABLE',:objName,:userName) 
FROM dual";
                using (OracleCommand cmd = new OracleCommand(strSql, conn))
                {
                    cmd.Parameters.AddWithValue("objName", objName ?? string.Empty);
                    cmd.Parameters.AddWithValue("userName", userName ?? string.Empty);
                    ret = (string)cmd.ExecuteScalar();
                }
            }
            return ret;
        }

        /// <summary>
        /// Same GET_DDL call as for tables, with the object type fixed to PROCEDURE, so package
        /// members listed by GetSPs are not resolved through it.
        /// </summary>
        private string GetSPText(string userName, string objName)
        {
			string ret = null;

			using(OracleConnection conn=new OracleConnection(connectionString))
			{
				conn.Open();
				string strSql=@"select DBMS_METADATA.GET_DDL('PROCEDURE',:objName,:userName)
from dual"; 
				using(OracleCommand cmd=new OracleCommand(strSql,conn))
				{
					cmd.Parameters.AddWithValue("objName", objName ?? string.Empty);
					cmd.Parameters.AddWithValue("userName", userName ?? string.Empty);
					ret=(string)cmd.ExecuteScalar();
				}
			}
			return ret;
		}


		/// <summary>
		/// Returns the view's stored query text from all_views rather than generated DDL; if no row
		/// matches, ExecuteScalar yields null.
		/// </summary>
		private string GetViewText(string userName, string objName)
		{
			string ret = null;
			using(OracleConnection conn=new OracleConnection(connectionString))
			{
				conn.Open();
				string strSql=@"
				select	text
				from		all_views
				where		owner = :userName
							and view_name = :objName";
				using(OracleCommand cmd=new OracleCommand(strSql,conn))
				{
					cmd.Parameters.AddWithValue("userName", userName ?? string.Empty);
					cmd.Parameters.AddWithValue("objName", objName ?? string.Empty);
					ret=(string)cmd.ExecuteScalar();
				}
			}
			return ret;
		}
		#endregion 
	}
}
