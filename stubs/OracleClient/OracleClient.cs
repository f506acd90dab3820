// 替身（stub）：代替 System.Data.OracleClient（Mono 的那个需要 Oracle 的本机客户端，也没有
// OracleParameterCollection.AddWithValue），这里也没有 Oracle 服务器。只有 Oracle 提供程序（Oracle.cs）
// 调用的类型和成员，工作交给 Npgsql 连接的 PostgreSQL；Oracle 的数据字典由同一文件夹的 dictionary.sql 建立。
// 连接字符串是 Oracle.cs 自己解析的形式：Data Source=主机:端口/数据库;User=用户;Password=密码。
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;

namespace System.Data.OracleClient
{
    public sealed class OracleConnection : IDisposable
    {
        internal readonly NpgsqlConnection Connection;

        public OracleConnection(string connectionString)
        {
            Connection = new NpgsqlConnection(ToNpgsql(connectionString));
        }

        /// <summary>把 Data Source=主机[:端口][/数据库];User=…;Password=… 换成 Npgsql 的连接字符串。</summary>
        static string ToNpgsql(string oracle)
        {
            NpgsqlConnectionStringBuilder b = new NpgsqlConnectionStringBuilder();
            foreach (string part in oracle.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string key = part.Substring(0, eq).Trim().ToLowerInvariant(), value = part.Substring(eq + 1).Trim();
                switch (key)
                {
                    case "data source":
                        Match m = Regex.Match(value, @"^([^:/]+)(?::(\d+))?(?:/(.+))?$");
                        if (!m.Success) throw new ArgumentException("Data Source 应为 主机[:端口][/数据库]：" + value);
                        b.Host = m.Groups[1].Value;
                        if (m.Groups[2].Success) b.Port = int.Parse(m.Groups[2].Value);
                        if (m.Groups[3].Success) b.Database = m.Groups[3].Value;
                        break;
                    case "user": case "user id": b.Username = value; break;
                    case "password": b.Password = value; break;
                    // Any key other than data source, user, user id or password throws here,
                    // whereas System.Data.OracleClient also accepts keys such as Pooling or
                    // Integrated Security.
                    default: throw new ArgumentException("不支持的连接字符串项：" + key);
                }
            }
            return b.ConnectionString;
        }

        public void Open() { Connection.Open(); }
        public void Close() { Connection.Close(); }
        public void Dispose() { Connection.Dispose(); }
    }

    public sealed class OracleCommand : IDisposable
    {
        readonly NpgsqlCommand command;
        readonly OracleConnection connection;
        readonly OracleParameterCollection parameters;

        public OracleCommand(string commandText, OracleConnection connection)
        {
            this.connection = connection;
            command = new NpgsqlCommand(null, connection.Connection);
            parameters = new OracleParameterCollection(command);
            CommandText = commandText;
        }

        /// <summary>Oracle 的 :名称 参数写成 Npgsql 的 @名称（字符串里的不动）。</summary>
        public string CommandText
        {
            get { return command.CommandText; }
            // Unlike the library class, which keeps the text as given, the setter rewrites each
            // :name outside a quoted string to @name, so the getter returns the rewritten text.
            set { command.CommandText = Regex.Replace(value ?? "", @"'(?:[^']|'')*'|(?<![:\w]):(\w+)", m => m.Groups[1].Success ? "@" + m.Groups[1].Value : m.Value); }
        }

        public OracleParameterCollection Parameters { get { return parameters; } }
        internal NpgsqlCommand Command { get { return command; } }

        public OracleDataReader ExecuteReader(CommandBehavior behavior) { return new OracleDataReader(command.ExecuteReader(behavior)); }
        public int ExecuteNonQuery() { return command.ExecuteNonQuery(); }
        public object ExecuteScalar() { return command.ExecuteScalar(); }
        public void Dispose() { command.Dispose(); }
    }

    public sealed class OracleParameterCollection
    {
        readonly NpgsqlCommand command;
        internal OracleParameterCollection(NpgsqlCommand command) { this.command = command; }

        /// <summary>
        /// Returns nothing, whereas the library's AddWithValue returns the new OracleParameter.
        /// </summary>
        public void AddWithValue(string parameterName, object value)
        {
            command.Parameters.AddWithValue(parameterName.TrimStart(':'), value ?? DBNull.Value);
        }
    }

    /// <summary>读结果；按列名取值不分大小写（Oracle 的列名是大写，PostgreSQL 的是小写）。</summary>
    public sealed class OracleDataReader : IDisposable
    {
        readonly NpgsqlDataReader reader;
        internal OracleDataReader(NpgsqlDataReader reader) { this.reader = reader; }

        public bool Read() { return reader.Read(); }
        /// <summary>
        /// Any value is converted to text, a null column giving an empty string, whereas the
        /// library's GetString throws for a null or non-string column.
        /// </summary>
        public string GetString(int i) { return Convert.ToString(reader.GetValue(i)); }
        public bool IsDBNull(int i) { return reader.IsDBNull(i); }
        public object this[int i] { get { return reader.GetValue(i); } }

        public object this[string name]
        {
            get
            {
                for (int i = 0; i < reader.FieldCount; i++)
                    if (string.Equals(reader.GetName(i), name, StringComparison.OrdinalIgnoreCase)) return reader.GetValue(i);
                throw new IndexOutOfRangeException(name);
            }
        }

        public void Dispose() { reader.Dispose(); }
    }

    public sealed class OracleDataAdapter : IDisposable
    {
        readonly NpgsqlDataAdapter adapter;
        public OracleDataAdapter(OracleCommand command) { adapter = new NpgsqlDataAdapter(command.Command); }
        public int Fill(DataSet dataSet) { return adapter.Fill(dataSet); }
        public void Dispose() { adapter.Dispose(); }
    }
}
