/*
 * Static helpers with no shared state. They read the current user's Internet Explorer proxy from
 * the registry, and create, query and update CodePlus.exe.config in the startup directory. They
 * also DES-encrypt and decrypt strings as hexadecimal text and compute MD5 hashes.
 * CreateAppConfigFile writes the configuration/appSettings/add layout that AppConfigGet and
 * AppConfigSet search with XPath, so it has to run before either of them when the file does not
 * exist.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;
using System.Windows.Forms;
using System.Xml;

namespace RallaNor.CodePlus.PluginSDK
{
    /// <summary>
    /// 杀鸡用的牛刀
    /// </summary>
    public class Utility
    {
        #region IEProxy

        /// <summary>
        /// IE的代理设置信息
        /// </summary>
        public struct IEProxy
        {
            /// <summary>
            /// 是否使用
            /// </summary>
            public Boolean Enable;
            /// <summary>
            /// 代理服务器
            /// </summary>
            public String Server;
            /// <summary>
            /// 端口
            /// </summary>
            public Int32 port;
        }

        #endregion

        #region IEProxySetting

        /// <summary>
        /// IE代理设置信息
        /// </summary>
        public static IEProxy IEProxySetting
        {
            get
            {
                //获取IE的注册表信息
                RegistryKey UserRK = Registry.CurrentUser;
                String UserRKAddr = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
                // If the Internet Settings key is absent, OpenSubKey returns null and the next
                // line throws NullReferenceException.
                RegistryKey UserRKSub = UserRK.OpenSubKey(UserRKAddr, true);
                IEProxy proxy;
                // Convert.ToString turns a missing value into an empty string, so Enable is true
                // only when ProxyEnable reads back as exactly "1".
                proxy.Enable = (Convert.ToString(UserRKSub.GetValue("ProxyEnable")) == "1");
                String uriProxy = Convert.ToString(UserRKSub.GetValue("ProxyServer"));
                //获取服务器信息 格式：203.0.113.10:80
                String[] arr = uriProxy.Split(':');
                // Only the plain host:port form splits into two parts: "proxyhost:8080" gives
                // Server "proxyhost" and port 8080. An empty value, or a per-protocol list such as
                // "http=a:80;https=b:443", gives another count and leaves an empty server and port
                // 0. A non-numeric port makes Int32.Parse throw.
                if (arr.Length == 2)
                {
                    proxy.Server = arr[0];
                    proxy.port = Int32.Parse(arr[1]);
                }
                else
                {
                    proxy.Server = string.Empty;
                    proxy.port = 0;
                }
                UserRKSub.Close();
                return proxy;
            }
        }

        #endregion

        #region CreateAppConfigFile
        /// <summary>
        /// 创建配置文件
        /// </summary>
        public static void CreateAppConfigFile()
        {
            // Overwrites any existing file of this name with GB2312 text; the add entries below
            // are the defaults that AppConfigGet and AppConfigSet later look up by key.
            XmlTextWriter textWriter = new XmlTextWriter(Application.StartupPath + "\\CodePlus.exe.config", Encoding.GetEncoding("GB2312"));

            textWriter.Formatting = Formatting.Indented;
            textWriter.WriteStartDocument();
            textWriter.WriteStartElement("configuration");
            textWriter.WriteStartElement("appSettings");

            textWriter.WriteStartElement("add");
            textWriter.WriteAttributeString("key", "EnableCustomProxy");
            textWriter.WriteAttributeString("value", "false");
            textWriter.WriteEndElement();

            textWriter.WriteStartElement("add");
            textWriter.WriteAttributeString("key", "SameAsInternetSettings");
            textWriter.WriteAttributeString("value", "true");
            textWriter.WriteEndElement();

            textWriter.WriteStartElement("add");
            textWriter.WriteAttributeString("key", "InternetServicesUri");
            textWriter.WriteAttributeString("value", "www.services.example");
            textWriter.WriteEndElement();

            textWriter.WriteStartElement("add");
            textWriter.WriteAttributeString("key", "Proxy");
            textWriter.WriteAttributeString("value", "");
            textWriter.WriteEndElement();

            textWriter.WriteStartElement("add");
            textWriter.WriteAttributeString("key", "ProxyPort");
            textWriter.WriteAttributeString("value", "0");
            textWriter.WriteEndElement();

            textWriter.WriteStartElement("add");
            textWriter.WriteAttributeString("key", "LinkLocalSQLServer");
            textWriter.WriteAttributeString("value", "true");
            textWriter.WriteEndElement();

            textWriter.WriteStartElement("add");
            textWriter.WriteAttributeString("key", "RemoteSQLServerUri");
            textWriter.WriteAttributeString("value", "true");
            textWriter.WriteEndElement();

            textWriter.WriteStartElement("add");
            textWriter.WriteAttributeString("key", "RemoteSQLServerUser");
            textWriter.WriteAttributeString("value", "true");
            textWriter.WriteEndElement();

            textWriter.WriteStartElement("add");
            textWriter.WriteAttributeString("key", "RemoteSQLServerPWD");
            textWriter.WriteAttributeString("value", "true");
            textWriter.WriteEndElement();

            textWriter.WriteEndElement();

            textWriter.WriteEndElement();

            textWriter.WriteEndDocument();

            textWriter.Flush();
            textWriter.Close();
        }
        #endregion

        #region AppConfigSet
        /// <summary>
        /// 设置指定的配置文件项的值
        /// </summary>
        /// <param name="key"> 输入配置文件项的KEY</param>
        /// <param name="newValue">输入配置文件项的VALUE</param>
        public static void AppConfigSet(String key, String newValue)
        {
            // The key goes into the XPath literal as is, so it must not contain a single quote;
            // key "Proxy" builds //add[@key='Proxy'], which matches the first add element with
            // that key anywhere in the file.
            String xPath = "//add[@key='" + key + "']";

            XmlDocument doc = new XmlDocument();
            // A null resolver keeps Load from fetching external DTDs or entities referenced by the
            // file.
            doc.XmlResolver = null;
            doc.Load(Application.StartupPath + "\\CodePlus.exe.config");

            XmlNode node = doc.SelectSingleNode(xPath);
            // An unknown key leaves node null, so this line throws NullReferenceException, and a
            // missing file throws from Load; on success, Save rewrites the whole file.
            node.Attributes["value"].Value = newValue;
            doc.Save(Application.StartupPath + "\\CodePlus.exe.config");
        }
        #endregion

        #region AppConfigGet
        /// <summary>
        ///  获取指定KEY的配置文件项的VALUE
        /// </summary>
        /// <param name="key">配置文件项KEY</param>
        /// <returns>配置文件项的VALUE</returns>
        public static String AppConfigGet(String key)
        {
            // Unlike AppConfigSet, any failure here (missing file, unknown key or no value
            // attribute) returns an empty string, which callers cannot tell apart from a key whose
            // value is empty.
            try
            {
                String xPath = "//add[@key='" + key + "']";

                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(Application.StartupPath + "\\CodePlus.exe.config");

                XmlNode node = doc.SelectSingleNode(xPath);
                return node.Attributes["value"].Value;
            }
            catch
            {
                return string.Empty;
            }
        }
        #endregion

        #region DESEncrypt
        /// <summary>
        /// DES 加密
        /// </summary>
        /// <param name="pToEncrypt">待加密的字符串</param>
        /// <param name="sKey">密匙</param>
        /// <returns>加密后的字符串</returns>
        public static String DESEncrypt(String pToEncrypt, String sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            // Encoding.Default is the machine's default code page; DESDecrypt decodes with the
            // same encoding, so text round-trips only when both run under the same code page.
            byte[] inputByteArray = Encoding.Default.GetBytes(pToEncrypt);
            // DES takes exactly an 8-byte key, so sKey must be 8 ASCII characters or this setter
            // throws; the same bytes also become the IV, which DESDecrypt repeats.
            des.Key = Encoding.ASCII.GetBytes(sKey);
            des.IV = Encoding.ASCII.GetBytes(sKey);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // FlushFinalBlock adds padding, so the output is a whole number of 8-byte blocks: a
            // 5-byte input becomes 8 bytes or 16 hex digits, and an 8-byte input gains a full
            // block to become 16 bytes.
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();
            foreach (byte b in ms.ToArray())
                ret.AppendFormat("{0:X2}", b);

            return ret.ToString();
        }
        #endregion

        #region DESDecrypt
        /// <summary>
        /// DES 解密
        /// </summary>
        /// <param name="pToDecrypt">待解密的字符串</param>
        /// <param name="sKey">密匙</param>
        /// <returns>解密后的字符串</returns>
        public static String DESDecrypt(String pToDecrypt, String sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            // Each pair of hex digits becomes one byte, the form DESEncrypt writes; with an odd
            // length the last digit is dropped, so "0A1" gives the single byte 10, and a non-hex
            // pair makes Convert.ToInt32 throw FormatException.
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            Int32 x, i;

            for (x = 0; x < pToDecrypt.Length / 2; x++)
            {
                i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }

            des.Key = Encoding.ASCII.GetBytes(sKey);
            des.IV = Encoding.ASCII.GetBytes(sKey);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();

            return Encoding.Default.GetString(ms.ToArray());
        }
        #endregion

        #region MD5加密
        /// <summary>
        /// 简单的MD5加密
        /// </summary>
        /// <param name="stoEncrypt">要加密字符串</param>
        /// <returns>加密后的字符串</returns>
        public static String MD5(String stoEncrypt)
        {
            // Returns the MD5 digest as 32 uppercase hexadecimal characters, whatever the length
            // of the input.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(stoEncrypt, "md5");
        }
        #endregion
    }
}
