/*
 * Reads SQL Server catalog data for the plugin SDK interfaces: it lists databases and objects,
 * reads column metadata and descriptions, produces source text for views, procedures, functions
 * and tables, runs free SQL and writes column descriptions. Connection settings live in Database's
 * static fields, so each method sets the static Database.DatabaseName, shared by every Database
 * instance, before its first query opens a new connection. Most methods build SQL text, read the
 * result through Database.RunCommand or RunProc, then close the reader, which also closes the
 * connection. A view column's description is found by parsing the view's source text down to the
 * table column it comes from, recursing through nested views.
 */
using System;
using System.Data.SqlClient;
using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus.MSSQLProvider
{
	/// <summary>
	/// Provider 的摘要说明。
	/// </summary>
	public class Provider:IDBProvider,IDatabase,IDatabaseType
	{
		#region IDBProvider 成员

		 

		/// <summary>
		/// Always reports the same fixed name; the setter discards any value assigned.
		/// </summary>
		public string DatabaseType
		{
			get
			{
				//返回数据库类别：
				return "Microsoft SQL Servers";
			}
			set
			{
			}
		}

		/// <summary>
		/// Database.Open appends DatabaseName directly to this string, so a value set here must end
		/// where a database name can follow, as the built-in default ends with "database=". Setting
		/// it to an empty string makes Database rebuild it from the application config on the next
		/// open.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return Database.ConnString;
			}
			set
			{
				Database.ConnString = value;
			}
		}

		/// <summary>
		/// The underlying field is static, so a change here affects every Database instance that
		/// opens its first connection afterwards.
		/// </summary>
		public string DatabaseName
		{
			get
			{
				return Database.DatabaseName;
			}
			set
			{
				Database.DatabaseName = value;
			}
		}

		/// <summary>
		/// Views, procedures and user functions share the sp_helptext path, tables are scripted
		/// from catalog data, and any other type yields an empty string.
		/// </summary>
		public string GetSourceCode(string dbName,string objName,DBObjectType type)
		{
			string source=string.Empty;

			switch(type)
			{
				case DBObjectType.View:
				case DBObjectType.Procedure:
				case DBObjectType.UserFunction:
					source=GetOtherSource(dbName,objName);
					break;

				case DBObjectType.Table:
					source=GetTableSource(dbName,objName);
					break;
				default:
					source=string.Empty;
					break;
			}

			return source;
		}

		/// <summary>
		/// The default branch runs the same query as Table. The names are joined with commas and
		/// then split, so when no rows come back the result is an array holding one empty string,
		/// not an empty array.
		/// </summary>
		public string[] GetDBObjectList(string dbName,DBObjectType type)
		{
			//获得数据对象列表：
			string cmdStr=string.Empty;
			switch(type)
			{
				case DBObjectType.Table:
					cmdStr="SELECT name FROM sysobjects where xtype='u' and name<>'dtproperties' order by name";
					break;
				case DBObjectType.View:
					cmdStr= "SELECT name FROM sysobjects where xtype='v' and category=0 order by name";
					break;
				case DBObjectType.Procedure:
					cmdStr="SELECT name FROM sysobjects where xtype='p' and category=0 order by name";
					break;
				case DBObjectType.UserFunction:
					cmdStr="SELECT name FROM sysobjects where xtype in('TF','FN') and category=0 order by name";
					break;
				default:
					cmdStr="SELECT name FROM sysobjects where xtype='u' and name<>'dtproperties' order by name";
					break;
			}

			Database db=new Database();

			Database.DatabaseName=dbName;

			SqlDataReader dr=null;
			db.RunCommand(cmdStr,out dr);

			string re=string.Empty;
			// Closing the reader also closes the connection.
			while (dr.Read())
			{
					re+=dr["name"].ToString() + ",";
			}
			dr.Close();

			if (re.Length>0)
			{
				// Drops the trailing comma; for rows "A" and "B", "A,B," becomes "A,B" and the
				// split gives {"A","B"}.
				re=re.Remove(re.Length-1,1);
			}
			return re.Split(',');
		}

		public void RunSQL(string sql,string dbName,out System.Data.DataSet ds)
		{
			Database db=new Database();

			Database.DatabaseName=dbName;

			SqlDataReader dr=null;
			db.RunCommand(sql,out dr);

			// All rows are read before Close and Dispose release the connection the reader came
			// from.
			ds=DataReaderToDataSet(dr,"Result");
			db.Close();
			db.Dispose();
		}

		/// <summary>
		/// Returns true whenever RunCommand completes; a SqlException is thrown on to the caller,
		/// so false is never returned.
		/// </summary>
		bool IDBProvider.RunSQL(string sql,string dbName)
		{
			try
			{
				Database db=new Database();

				Database.DatabaseName=dbName;

				db.RunCommand(sql);
				db.Close();

				return true;
			}
			catch(SqlException ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 将DataReader转为DataSet
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="tableName"></param>
		/// <returns></returns>
		private System.Data.DataSet DataReaderToDataSet(System.Data.IDataReader reader,string tableName)
		{
			System.Data.DataTable table=new System.Data.DataTable(tableName); //列表名称为表的名称
			table.Columns.Clear();

			//以当前的DBC(表)创建属性列
			int ifieldcount=reader.FieldCount;

			for(int i=0;i<ifieldcount;i++)
			{
				string fieldName=reader.GetName(i);

				// A repeated field name gets "1" appended, so two columns named "name" become
				// "name" and "name1".
				if(!table.Columns.Contains(fieldName))
				{
					table.Columns.Add(fieldName,reader.GetFieldType(i));
				}
				else
				{
					table.Columns.Add(fieldName + "1",reader.GetFieldType(i));
				}
			}
			// BeginLoadData turns off notifications, index upkeep and constraints while rows load;
			// EndLoadData turns them back on.
			table.BeginLoadData();

			//以当前记录初始化值
			object[] values=new object[ifieldcount];

			//在数据表中添加记录
			while(reader.Read())
			{
				reader.GetValues(values); //获取当前记录中的所有值
				table.LoadDataRow(values,true); //所有的数据元素都位于 values 数组中，并且是按列的顺序在数组中对其进行排序。与 DataRow.AcceptChanges 一样，此方法提交所有的更改。
			}

			//完成装入
			table.EndLoadData();

			System.Data.DataSet ds=new System.Data.DataSet();

			ds.Tables.Add(table);

			return ds;
		}

		public RallaNor.CodePlus.PluginSDK.DBColumnCollection GetColumns(string dbName,string tbName,DBObjectType dbtype)
		{
			Database db=new Database();
			Database.DatabaseName=dbName;

			SqlDataReader dr=null;

			// IsView opens its own connection, so this check finishes before the column query
			// runs.
			bool isView=IsView(dbName,tbName);
			string cmd=string.Empty;
			if(!isView)
			{
				// Each column is joined with its type name, its default text from syscomments and
				// its description from sysproperties, ordered by column position.
				cmd="SELECT syscolumns.id,syscolumns.name, systypes.name AS type, syscolumns.length,syscolumns.isnullable,syscolumns.xprec,syscolumns.xscale,syscomments.text,sysproperties.value,0 as isView,0 as depid FROM syscolumns INNER JOIN systypes ON syscolumns.xusertype = systypes.xusertype left join syscomments on syscolumns.cdefault=syscomments.id left join sysproperties on syscolumns.id=sysproperties.id and syscolumns.colid=sysproperties.smallid  WHERE syscolumns.id = OBJECT_ID('"+SqlQuote(tbName)+"') and syscolumns.name<>'dtproperties' ORDER BY syscolumns.colid";
			}
			else
			{
				cmd="SELECT dbo.syscolumns.id, dbo.syscolumns.colid, dbo.syscolumns.name, dbo.systypes.name AS type, dbo.syscolumns.length, dbo.syscolumns.isnullable, dbo.syscolumns.xprec, dbo.syscolumns.xscale, dbo.syscomments.text, dbo.sysproperties.[value],objectproperty(dbo.sysdepends.depid, 'IsView') as isView,dbo.sysdepends.depid FROM dbo.syscolumns col INNER JOIN dbo.sysdepends ON col.id = dbo.sysdepends.depid AND col.colid = dbo.sysdepends.depnumber RIGHT OUTER JOIN dbo.syscolumns ON col.name = dbo.syscolumns.name AND dbo.sysdepends.id = dbo.syscolumns.id INNER JOIN dbo.systypes ON dbo.syscolumns.xusertype = dbo.systypes.xusertype LEFT OUTER JOIN dbo.syscomments ON dbo.syscolumns.cdefault = dbo.syscomments.id LEFT OUTER JOIN dbo.sysproperties ON col.id = dbo.sysproperties.id AND col.colid = dbo.sysproperties.smallid WHERE (dbo.syscolumns.id = OBJECT_ID('"+SqlQuote(tbName)+"')) AND (dbo.syscolumns.name <> 'dtproperties') ORDER BY dbo.syscolumns.colid";
			}

			db.RunCommand(cmd,out dr);

			DBColumnCollection dbcc=new DBColumnCollection();
			string dbcolumns=string.Empty;
			while (dr.Read())
			{
				// For views, only the first row for each column name is kept. dbcolumns collects
				// the names seen so far as ".Id.Name", which hasAddTheColumn compares without
				// regard to case.
				if(!(isView&&hasAddTheColumn(dbcolumns,dr["name"].ToString())))
				{
					DBColumn dbc=new DBColumn();

					dbc.Name=dr["name"].ToString();
					dbc.Type=dr["type"].ToString();
					dbc.Length=int.Parse(dr["length"].ToString());
					// An isnullable value of 1 means NULL is allowed; any other number gives
					// false.
					dbc.IsNullAble=int.Parse(dr["isnullable"].ToString())==1?true:false;
					dbc.Xprec=int.Parse(dr["xprec"].ToString());
					dbc.Xscale=int.Parse(dr["xscale"].ToString());
					dbc.DefaultValue=dr["text"].ToString();
					if(isView)
					{
						// A view stores no description of its own here, so it is traced through
						// the view's source to the table column, which opens further connections
						// for each column.
						dbc.CHName=GetViewColumnsCHName(dbName,tbName,dbc.Name);
					}
					else
					{
						dbc.CHName=dr["value"].ToString();	
					}

					dbcolumns+="."+dr["name"].ToString();
					dbc.Selected=false;//默认为未选择。
					dbcc.Add(dbc);
				}
			}
			dr.Close();
			dr=null;
			db.Close();
			db.Dispose();
			return dbcc;
		}

		public string[] GetAllDataBase()
		{
			//返回数据库名称列表：
			string re=string.Empty;

			Database db=new Database();

			// sp_databases is run in master. Closing the reader also closes the connection.
			Database.DatabaseName="Master";

			SqlDataReader dr=null;
			// sp_databases lists databases in a DATABASE_NAME column; the comma join and split
			// below work as in GetDBObjectList.
			db.RunProc("sp_databases",out dr);

			while (dr.Read())
			{
				re+=dr["DATABASE_NAME"].ToString() + ",";
			}
			dr.Close();

			if (re.Length>0)
			{
				re=re.Remove(re.Length-1,1);
			}

			return re.Split(',');
		}
		#endregion
		
		/// <summary>
		/// 转义SQL字符串中的单引号
		/// </summary>
		private static string SqlQuote(string value)
		{
			// Doubles each single quote so the value fits inside a '...' literal, e.g. O'Brien
			// becomes O''Brien; null stays null.
			return value==null?null:value.Replace("'","''");
		}

		private bool hasAddTheColumn(string allcolumns,string current)
		{
			bool found=false;
			//到目前为至已经添加的列
			string[] columns=allcolumns.Split('.');
			foreach(string column in columns)
			{
				if(column.ToLower().Trim()==current.ToLower().Trim())
				{
					found=true;
					break;
				}
			}
			return found;
		}

		/// <summary>
		/// Matches by name only and reads the first row's xtype; "v" means a view, and no matching
		/// object gives false.
		/// </summary>
		private bool IsView( string dbName,string tbName)
		{
			Database db=new Database();
			Database.DatabaseName=dbName;

			SqlDataReader dr=null;
			string cmd="select xtype from sysobjects where name = '"+SqlQuote(tbName)+"'";

			db.RunCommand(cmd,out dr);
			bool re=false;
			if(dr.Read())
			{
				re=dr["xtype"].ToString().ToLower().Trim()=="v"?true:false;
			}
			dr.Close();
			dr=null;
			db.Close();
			db.Dispose();
			return re;
		}

		/// <summary>
		/// When the view's source cannot be parsed into a three-part column, the result is an empty
		/// string; when the source object is itself a view, the search repeats on that view.
		/// </summary>
		private string GetViewColumnsCHName(string dbName,string tbName,string columnName)
		{
			string re=string.Empty;
			string viewSourceSql=GetSourceCode(dbName,tbName,DBObjectType.View);
			string sourceTable=string.Empty;
			string sourceColumn=string.Empty;
			if(AnalyseSqlColumns(viewSourceSql,columnName,out sourceTable,out sourceColumn))
			{
				if(!IsView(dbName,sourceTable))
				{
					re=GetTableColCHName(dbName,sourceTable,sourceColumn);
				}
				else
				{
					re=GetViewColumnsCHName(dbName,sourceTable,sourceColumn);
				}
			}

			return re;
		}

		/// <summary>
		/// For a view, the description is written to the table column the view column comes from,
		/// found by the same parsing and recursion as GetViewColumnsCHName.
		/// </summary>
		public bool UpdateCHName(string dbName,string tbName,string columnName,string chname,DBObjectType dbObjType)
		{
			Database db=new Database();
			Database.DatabaseName=dbName;
			SqlDataReader dr=null;

			if(IsView(dbName,tbName))
			{
				string viewSourceSql=GetSourceCode(dbName,tbName,DBObjectType.View);
				string sourceTable=string.Empty;
				string sourceColumn=string.Empty;
				if(AnalyseSqlColumns(viewSourceSql,columnName,out sourceTable,out sourceColumn))
				{
					return UpdateCHName(dbName,sourceTable,sourceColumn,chname,dbObjType);
				}
				else
				{
					db.Close();
					return false;
				}
			}
			else
			{
				// A row here means the column already has an MS_Description property, which
				// decides between updating and adding it below.
				string cmd="select * from ::fn_listextendedproperty ('MS_Description', 'user', 'dbo', 'table', '"+SqlQuote(tbName)+"', 'column', '"+SqlQuote(columnName)+"')";

				db.RunCommand(cmd,out dr);
				if(dr.Read())
				{
					// No "exec" is needed because the procedure call is the first statement of its
					// batch.
					cmd="sp_updateextendedproperty 'MS_Description','"+SqlQuote(chname)+"', 'user', 'dbo', 'table', '"+SqlQuote(tbName)+"', 'column', '"+SqlQuote(columnName)+"'";
				}
				else
				{
					cmd="exec sp_addextendedproperty 'MS_Description','"+SqlQuote(chname)+"', 'user', 'dbo', 'table', '"+SqlQuote(tbName)+"', 'column', '"+SqlQuote(columnName)+"'";
				}
				// Closing the reader also closes the connection, so RunCommand below can open the
				// same SqlConnection again.
				dr.Close();

				int i=db.RunCommand(cmd);

				db.Close();

				// Success is judged from ExecuteNonQuery's count: any value other than -1 returns
				// true.
				if(i!=-1)
				{
					return true;
				}
			}
			return false;
		}

		private string GetTableColCHName(string dbName,string tbName,string columnName)
		{
			string re=string.Empty;

			// The query does not filter on the property name, so the first sysproperties row for
			// the column is used, whatever property it holds.
			string cmd="SELECT dbo.sysproperties.[value] FROM dbo.syscolumns INNER JOIN \r\n\t\t\tdbo.sysproperties ON dbo.syscolumns.id = dbo.sysproperties.id AND \r\n\t\t\tdbo.syscolumns.colid = dbo.sysproperties.smallid where dbo.syscolumns.id = object_id('" + SqlQuote(tbName) +"') and dbo.syscolumns.name = '" + SqlQuote(columnName) +"'";
			Database db=new Database();
			Database.DatabaseName=dbName;
			SqlDataReader dr=null;
			db.RunCommand(cmd,out dr);

			if(dr.Read())
			{
				re=dr["value"].ToString();
			}
			else
			{
				re=string.Empty;
			}
			dr.Close();
			dr=null;
			db.Close();
			db.Dispose();
			return re;
		}
		/// <summary>
		/// A text parser for simple views. It takes the SELECT list before the first "FROM", picks
		/// the first item whose name in the view (the alias after AS, else the part after the last
		/// dot) is viewColumn, and expects a form like a.b.c.
		/// For example, "dbo.T.Col AS X" gives table "T" and column "Col ".
		/// </summary>
		private bool AnalyseSqlColumns(string viewSql,string viewColumn,out string sourceTable,out string sourceColumn)
		{
			// Only CRLF pairs are removed. Source without "FROM" makes IndexOf return -1, and
			// Substring then throws.
			viewSql=viewSql.Replace("\r\n",string.Empty);
			string delimeter="FROM";
			// Keywords are found without regard to case.
			string tmp=viewSql.Substring(0,viewSql.IndexOf(delimeter,StringComparison.OrdinalIgnoreCase));

			delimeter="SELECT";
			// The first SELECT item keeps the "SELECT" prefix; that does not change the alias or
			// last-dot name, and the later dot split reads only the second and third parts.
			tmp=tmp.Substring(tmp.IndexOf(delimeter,StringComparison.OrdinalIgnoreCase));

			string[] cols=tmp.Split(',');
			foreach(string column in cols)
			{
				int asIndex=column.IndexOf(" AS ",StringComparison.OrdinalIgnoreCase);
				string name=asIndex!=-1?column.Substring(asIndex+4):column.Substring(column.LastIndexOf('.')+1);
				if(string.Compare(name.Trim(),viewColumn,true)==0)
				{
					// If no item matches, tmp keeps the whole SELECT list, and the dot split below
					// runs on all of it.
					tmp=column;
					break;
				}
			}
			string[] c=tmp.Split('.');
			// Only three-part names pass; "T.Col" splits into two parts and returns false with
			// empty outputs.
			if(c.Length!=3)
			{
				sourceTable=string.Empty;
				sourceColumn=string.Empty;
				return false;
			}
			else
			{
				sourceTable=c[1];
				if(c[2].IndexOf(" AS ",StringComparison.OrdinalIgnoreCase)!=-1)
				{
					delimeter=" AS ";
					// Cuts everything from " AS " to the end; "Col AS X " becomes "Col".
					sourceColumn=c[2].Remove(c[2].IndexOf(delimeter,StringComparison.OrdinalIgnoreCase),c[2].Length-c[2].IndexOf(delimeter,StringComparison.OrdinalIgnoreCase));
				}
				else
				{
					sourceColumn=c[2].Trim();
				}
				return true;
			}
			
		}

		private string GetTableSource(string dbName,string tableName)
		{
			// The script has three parts, built in order: column definitions, then constraints,
			// then sp_addextendedproperty calls for the descriptions. Any exception on the way
			// returns an empty string.
			string script="CREATE TABLE ["+tableName+"] (\n";

			string colString,indexString,lengthString,identityString,allowNullString,ruleString,defaultString,collate;
			string indexDefinition="";
			int rowNumber=1;
			System.Data.DataTable columns;//用来存储sql结果的数据集

			string colInformationSql="exec sp_MShelpcolumns N'["+SqlQuote(tableName)+"]', @orderby = 'id'";
			string indexSql="exec sp_MStablekeys N'["+SqlQuote(tableName)+"]', null, 14";
			string clusterTypeSql="SELECT  c.Name as cName, o.Name as oName from dbo.sysindexes ix join   dbo.sysforeignkeys ixk on ixk.rkeyid = ix.id join   dbo.syscolumns c on c.id = ix.id and ixk.keyno = c.colorder join  dbo.sysobjects o on o.id = c.id where ix.name = '?'";

			// The '?' placeholders in these templates are replaced by a type name or key name
			// before each run.
			string typeLengthSql="select length, xprec, xscale from dbo.systypes where name = '?' ";

			string tableDesSql="SELECT sysproperties.name as desName,syscolumns.Name,sysproperties.value FROM dbo.syscolumns INNER JOIN \r\n\t\t\tdbo.sysproperties ON dbo.syscolumns.id = dbo.sysproperties.id AND \r\n\t\t\tdbo.syscolumns.colid = dbo.sysproperties.smallid where dbo.syscolumns.id = object_id('"+SqlQuote(tableName)+"')";

			try{
				Database db=new Database();
				Database.DatabaseName=dbName;
				SqlDataReader dr=null;

				db.RunCommand(colInformationSql,out dr);
				columns=DataReaderToDataSet(dr,tableName).Tables[0];
				dr.Close();

				foreach(System.Data.DataRow dc in columns.Rows)
				{
					string typeLengthSQL2=typeLengthSql.Replace("?",dc["col_typename"].ToString());
					db.RunCommand(typeLengthSQL2,out dr);
					System.Data.DataTable typeLengths=DataReaderToDataSet(dr,dc["col_typename"].ToString()).Tables[0];//存储数据库基本数据类型的长度信息

					dr.Close();

					// Identity columns get their seed and increment, e.g. seed 1 and increment 1
					// give "IDENTITY (1,1) ".
					identityString=dc["col_identity"].ToString()=="True"?"IDENTITY (" + dc["col_seed"].ToString() + "," + dc["col_increment"].ToString() + ") ":"";//是否为自增字段
					allowNullString=dc["col_null"].ToString()=="False"?"NOT NULL ":"NULL ";//是否允许为空
					ruleString=dc["col_dridefname"].ToString().Length==0?"":" CONSTRAINT ["+dc["col_dridefname"]+"] ";//制定列的CONSTRAINT名称
					collate=dc["collation"].ToString().Length==0?"":"COLLATE " + dc["collation"] + " ";//列的校对方式信息
					defaultString=dc["text"].ToString().Length==0?"":("DEFAULT " + dc["text"]);//sql语句中的默认值信息，记录为负责默认值的名称

					// A length is written only when col_len differs from the type's length in
					// systypes and there is no precision; e.g. a col_len of 50 that differs gives
					// "(50) ". Columns with a precision get it from indexString instead.
					lengthString=dc["col_len"].ToString()==typeLengths.Rows[0][0].ToString()||(dc["col_prec"].ToString()!=string.Empty)?"":("("+dc["col_len"].ToString()+") ");//列的详细长度信息
					// A precision of 18 with scale 2 gives "(18,2) ".
					indexString=dc["col_prec"].ToString()==string.Empty?"":("("+dc["col_prec"]+"," + dc["col_scale"].ToString()+") ");//精确信息
					colString="\t["+dc["col_name"]+"] ["+dc["col_typename"]+"] "+lengthString+indexString+identityString+collate+allowNullString+ruleString+defaultString;//拼接为完整的sql语句
					// rowNumber counts rows from 1, so only the last column gets no trailing comma.
					if(rowNumber!=columns.Rows.Count)
					{
						colString+=",\n";
					}
					else
					{
						colString+="\n";
					}
					
					script+=colString;//将该列信息添加到整体信息中
					rowNumber++;

				}
				//重置列为0；
				rowNumber=1;

				db.RunCommand(indexSql,out dr);
				columns=DataReaderToDataSet(dr,tableName).Tables[0];
				dr.Close();
				// 有约束时，最后一列之后也要逗号
				if(columns.Rows.Count>0) script=script.TrimEnd('\n')+",\n";

				foreach(System.Data.DataRow dc in columns.Rows)
				{
					// cName is the constraint's name, and ctype below picks its kind.
					indexDefinition=indexDefinition+("\tCONSTRAINT [" + dc["cName"].ToString() + "]");
					/*有几种约束类型：
					 * 1表示主键约束为“PRIMARY KEY” 为非聚集非唯一为“NONCLUSTERED”为聚集为“CLUSTERED” 
					 * 2表示唯一约束为“UNIQUE” 为非聚集非唯一为“NONCLUSTERED”为聚集为“CLUSTERED” 
					 * 3表示外键约束为“FOREIGN KEY”
					 */
					switch(dc["ctype"].ToString())
					{
						case "1":
							indexDefinition+=" PRIMARY KEY ";
							indexDefinition+=dc["cFlags"].ToString()=="1"?"CLUSTERED ":"NONCLUSTERED ";
							break;
						case "2":
							indexDefinition+=" UNIQUE ";
							indexDefinition+=dc["cFlags"].ToString()=="1"?"CLUSTERED ":"NONCLUSTERED ";
							break;
						case "3":
							indexDefinition+=" FOREIGN KEY ";
							break;
					}

					indexDefinition+="\n\t(";
					// Key columns come from cKeyCol1 to cKeyColN, with commas between them; two
					// keys A and B give "[A]," and then "[B]".
					for(int i=0;i<(int)dc["cColCount"];i++)
					{
						int keyNum=i+1;
						indexDefinition+="\n\t\t["+dc["cKeyCol"+keyNum.ToString()].ToString()+"]";
						if(keyNum==(int)dc["cColCount"])
						{
							indexDefinition+="";
						}
						else
						{
							indexDefinition+=",";
						}
					}

					if(dc["cGroupName"].ToString().Length>0)
					{
						indexDefinition=indexDefinition+"\n\t) ON [" + dc["cGroupName"].ToString() +"]";
					}
			
					if(dc["cRefKey"].ToString().Length>0)
					{
						// Looks up the referenced key by name and uses only the first row: column
						// 1 holds the table name (oName) and column 0 the column name (cName).
						db.RunCommand(clusterTypeSql.Replace("?",dc["cRefKey"].ToString()),out dr);
						System.Data.DataTable table3=DataReaderToDataSet(dr,dc["cRefKey"].ToString()).Tables[0];
						dr.Close();

						indexDefinition=indexDefinition+"\n\t)"+"REFERENCES "+"["+table3.Rows[0][1]+"]"+"(\n\t\t"+"[" + table3.Rows[0][0]+"]" + "\n\t)";
					}
			
					if(rowNumber!=columns.Rows.Count)
					{
						// Each constraint but the last is appended here and indexDefinition starts
						// again; the last one is appended after the loop.
						script=script+indexDefinition+",\n";
						indexDefinition="";
					}
					else
					{
						indexDefinition+="\n";
					}
					rowNumber++;
				}
				// Adds the last constraint; when there were none, indexDefinition is empty and
				// only the closing line is added.
				script+=indexDefinition+"\n)ON [PRIMARY]";//拼接上主键信息。

				//批量增加对表的描述
				db.RunCommand(tableDesSql,out dr);
				string desSql=string.Empty;
				// desName is the property's own name, so each description is added again under the
				// same name it had.
				while(dr.Read())
				{
					// Quotes in the descriptions and names are doubled so the script runs.
					desSql=desSql+ "\nexec sp_addextendedproperty '" +SqlQuote(dr["desName"].ToString())+"','"+SqlQuote(dr["value"].ToString())+"', 'user', 'dbo', 'table', '"+SqlQuote(tableName)+"', 'column', '"+SqlQuote(dr["Name"].ToString())+"'" ;
				}
				script+="\n\n"+desSql;
				dr.Close();
				dr=null;
				db.Close();
				return script;
				
			}
			catch(Exception ex)
			{
				// The message is discarded; callers see failure only as an empty string.
				string mag=ex.Message;
				return "";
			}
		}

		private string GetOtherSource(string dbName,string objName)
		{
			Database db=new Database();

			Database.DatabaseName=dbName;

			SqlDataReader dr=null;
			SqlParameter[] parameters= 
					{
						db.MakeInParam("@objname" ,System.Data.SqlDbType.VarChar , 766  , objName)  			
					};
			// sp_helptext returns the object's definition as rows of text, which are joined in
			// order with no separator.
			db.RunProc("sp_helptext",parameters,out dr);

			string sourceCode=string.Empty;
			while (dr.Read())
			{
				sourceCode+=dr["text"].ToString();
			}
			dr.Close();
			dr=null;
			db.Close();
			db.Dispose();

			return sourceCode;
		}
	}
}
