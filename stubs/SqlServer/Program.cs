// 替身（stub）：SQL Server 的替身服务器的入口。用法：mono SqlServer.exe 端口 [种子脚本]
// 只在回环地址上监听；启动时执行种子脚本（按 GO 分批），然后为每个连接开一个线程。
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;

namespace CodePlus.Stubs.SqlServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 14330;
            string seed = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.sql");
            Engine engine = new Engine();
            if (File.Exists(seed)) Load(engine, File.ReadAllText(seed));
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread t = new Thread(() =>
                {
                    try { using (client) new TdsSession(client.GetStream(), engine).Run(); }
                    catch (IOException) { }
                    catch (Exception e) { Console.Error.WriteLine(e); }
                });
                t.IsBackground = true;
                t.Start();
            }
        }

        /// <summary>执行一个按 GO 分批的脚本。</summary>
        public static void Load(Engine engine, string script)
        {
            string db = "master";
            // Only a line holding nothing but GO splits batches; unlike sqlcmd, a count such as GO
            // 3 is not recognised and stays in the batch text.
            foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                if (batch.Trim().Length > 0) engine.Execute(batch, ref db);
        }
    }
}
