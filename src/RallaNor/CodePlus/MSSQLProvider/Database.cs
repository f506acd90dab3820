using System;
using System.Data.SqlClient;
using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus.MSSQLProvider
{
	/// <summary>
	/// 数据库访问
	/// </summary>
	public class Database:IDisposable
	{
		public Database()
		{
		}
		/// <summary>
		/// 要连接的数据库
		/// </summary>
		private SqlConnection con;	

        /// <summary>
        /// Shared by every Database instance and by Provider.ConnectionString. It must end with
        /// "database=" because Open appends the database name straight after it.
        /// </summary>
        public static string ConnString = string.Empty; //连接参数串

        /// <summary>
        /// 连接数据库字符串属性。
        /// </summary>
        private static string connString
        {
            get
            {
                // Once ConnString is non-empty it is returned as is, so a value set through
                // Provider.ConnectionString wins over the app config and is never rebuilt.
                if (ConnString != string.Empty)
                {
                    return ConnString;
                }

                //本地SQLServer
                if (Utility.AppConfigGet("LinkLocalSQLServer") == "true")
                {
                    ConnString = "server=(local);Integrated Security=SSPI;database=";
                }
                else
                {
                    //远程SQLServer
                    string uri = Utility.AppConfigGet("RemoteSQLServerUri");

                    // The DES key for both user and password is the first 8 characters of the MD5
                    // of the server uri, so changing RemoteSQLServerUri without re-encrypting
                    // these two settings breaks decryption.
                    string uid = Utility.DESDecrypt(Utility.AppConfigGet("RemoteSQLServerUser"), Utility.MD5(uri).Substring(0, 8));
                    string pwd = Utility.DESDecrypt(Utility.AppConfigGet("RemoteSQLServerPWD"), Utility.MD5(uri).Substring(0, 8));

                    string cStr = "server=" + uri;
                    cStr = cStr + ";User Id=" + uid;
                    cStr = cStr + ";pwd=" + pwd;
                    cStr += ";database=";

                    ConnString = cStr;
                }
				
                return ConnString;
            }
        }

        /// <summary>
        /// Static and shared by all instances. Provider sets it before each call and Open reads it
        /// when the connection is first created, so the last assignment before Open wins.
        /// </summary>
        private static string database = "master"; //要访问的数据库的名称

		public static string DatabaseName
		{
			set
			{
				database = value;
			}
			get
			{
				return database;
			}
		}		

		/// <summary>
		/// 运行一个带返回值的存储过程
		/// </summary>
		/// <param name="procName"></param>
		/// <returns></returns>
		public int RunProc(string procName)
		{
			SqlCommand cmd = CreateCommand(procName, null);
			try
			{
				cmd.ExecuteNonQuery();
			}
			finally
			{
				this.Close();
			}
			// The return value is read after Close. The output value stays on the parameter after
			// the connection is closed.
			return (int) cmd.Parameters["ReturnValue"].Value;
		}
		
		/// <summary>
		/// 运行一个带传入参数的存储过程，并且带返回值
		/// </summary>
		/// <param name="procName"></param>
		/// <param name="prams"></param>
		/// <returns></returns>
		public int RunProc(string procName, SqlParameter[] prams)
		{	
			SqlCommand cmd = CreateCommand(procName, prams);
			try
			{
				cmd.ExecuteNonQuery();
			}
			finally
			{
				this.Close();
			}
			return (int) cmd.Parameters["ReturnValue"].Value;
		}

		/// <summary>
		/// 运行一个带返回结果集的存储过程
		/// </summary>
		/// <param name="procName"></param>
		/// <param name="dataReader"></param>
		public void RunProc(string procName, out SqlDataReader dataReader)
		{
			SqlCommand cmd = CreateCommand(procName, null);
			// CloseConnection hands the connection's lifetime to the reader, so the caller must
			// close the reader to release it. Without a reader the connection is closed here.
			try
			{
				dataReader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
			}
			catch
			{
				this.Close();
				throw;
			}
		}

        /// <summary>
        /// 运行一个命令
        /// </summary>
        /// <param name="command"></param>
        /// <param name="dataReader"></param>
        public void RunCommand(string command, out SqlDataReader dataReader)
        {
            Open();
            SqlCommand cmd = new SqlCommand(command, con);
            cmd.CommandType = System.Data.CommandType.Text;

            // The connection closes when the reader is closed, and the Database instance can then
            // open it again. Without a reader the connection is closed here.
            try
            {
                dataReader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            }
            catch
            {
                this.Close();
                throw;
            }
        }

        /// <summary>
        /// 运行一个命令
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public int RunCommand(string command)
        {
            Open();
            SqlCommand cmd = new SqlCommand(command, con);
            cmd.CommandType = System.Data.CommandType.Text;

            // Unlike the other members, this one leaves the connection open. The caller must call
            // Close or Dispose.
            return cmd.ExecuteNonQuery();
        }

		/// <summary>
		/// 运行一个带参数且带返回结果集的存储过程
		/// </summary>
		/// <param name="procName"></param>
		/// <param name="prams"></param>
		/// <param name="dataReader"></param>
		public void RunProc(string procName, SqlParameter[] prams, out SqlDataReader dataReader)
		{
			SqlCommand cmd = CreateCommand(procName, prams);
			try
			{
				dataReader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
			}
			catch
			{
				this.Close();
				throw;
			}
		}

		/// <summary>
		/// 创建一个SqlCommand对象以此来执行命令
		/// </summary>
		/// <param name="procName"></param>
		/// <param name="prams"></param>
		/// <returns></returns>
		private SqlCommand CreateCommand(string procName, SqlParameter[] prams)
		{
			// 确定链接已打开
			Open();

			// The command text is the procedure name. A "ReturnValue" parameter is always
			// appended, so RunProc can read it by that name.
			SqlCommand cmd = new SqlCommand(procName, con);
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			
			// 依次把参数传入存储过程
			if (prams != null)
			{
				foreach (SqlParameter parameter in prams)
					cmd.Parameters.Add(parameter);
			}

			// 加入返回参数
			cmd.Parameters.Add(
				new SqlParameter("ReturnValue", System.Data.SqlDbType.Int, 4, 
				System.Data.ParameterDirection.ReturnValue, false, 0, 0, 
				string.Empty, System.Data.DataRowVersion.Default, null));
			return cmd;
		}

		/// <summary>
		/// 打开数据库连接
		/// </summary>
		private void Open()
		{
			// 如果没有连接，则创建一个新的连接
			if (con == null)
			{
				// The connection string is fixed when the connection is first created. Changing
				// DatabaseName afterwards has no effect on this instance until Dispose clears the
				// connection.
				con = new SqlConnection(connString + database);
			}
			
			// Open is not guarded, so calling it on a connection that is already open throws. Each
			// Run call expects the previous reader or command to have closed it.
			con.Open();
		}

		/// <summary>
		/// 关闭数据库连接
		/// </summary>
		public void Close()
		{
			if (con != null)
			{				
				con.Close();
			}
		}
		
		/// <summary>
		/// 并释放资源
		/// </summary>
		public void Dispose()
		{
			if (con != null)
			{			
				con.Dispose();
				// The field is set to null so a later Open builds a new connection from the
				// current ConnString and database.
				con = null;
			}
		}
		
		/// <summary>
		/// 创建一个输入参数
		/// </summary>		
		public SqlParameter MakeInParam(string ParamName, System.Data.SqlDbType DbType, int Size,	object Value) 
		{
			return MakeParam(ParamName, DbType, Size, System.Data.ParameterDirection.Input, Value);
		}


		/// <summary>
		/// 创建一个输出参数
		/// </summary>		
		public SqlParameter MakeOutParam(string ParamName, System.Data.SqlDbType DbType, int Size)	
		{
			return MakeParam(ParamName, DbType, Size, System.Data.ParameterDirection.Output, null);
		}


		/// <summary>
		/// 创建一个SqlParameter对象
		/// </summary>
		/// <returns>一个存储过程参数</returns>
		public SqlParameter MakeParam(string ParamName, System.Data.SqlDbType DbType, int Size, System.Data.ParameterDirection Direction, object Value)
		{
			SqlParameter param ;

			// A Size of zero or less leaves the size to the provider's default for the type.
			if(Size > 0)								
				param = new SqlParameter(ParamName, DbType, Size);
			else
				param = new SqlParameter(ParamName, DbType);

			param.Direction = Direction;
			// An output parameter created with a null value keeps its Value unset, so it does not
			// send a null input.
			if (!(Direction == System.Data.ParameterDirection.Output && Value == null))
				param.Value = Value;

			return param;
		}




	}

}
