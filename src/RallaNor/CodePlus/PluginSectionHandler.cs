/*
 * Builds plugin configuration objects from XML for the configuration system, which PluginManager
 * reads through GetConfig. Create picks one of three branches by the section element's name. Each
 * branch turns child elements into a provider instance, a generator entry or a database entry and
 * collects them. Each element is parsed inside its own try, so a bad element is dropped silently
 * and the rest still load.
 */
using System;
using System.Configuration;
using System.Xml;
using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus
{
    /// <summary>
    /// 插件配置信息小节处理器
    /// </summary>
    public class PluginSectionHandler : IConfigurationSectionHandler
    {
        /// <summary>
        /// The configuration system creates the handler from its type name, so a public
        /// parameterless constructor is needed.
        /// </summary>
        public PluginSectionHandler()
        {
        }

        /// <summary>
        /// Only section is read; parent and configContext are ignored, so values from a parent
        /// configuration file are not merged.
        /// </summary>
        public object Create(object parent, object configContext, XmlNode section)
        {
            object retValue = null;

            #region 数据库提供程序
            // The section name is compared case-sensitively, so the XML element must be spelled
            // exactly "DBProviders".
            if(section.Name == "DBProviders")
            {
                DBProviderCollection providers = new DBProviderCollection();

                foreach (XmlNode node in section.ChildNodes) 
                {
                    // Skips comments, whitespace and text nodes, leaving only real entries.
                    if (node is XmlElement)
                    {
                        try
                        {
                            // Type.GetType needs an assembly-qualified name, e.g. "Ns.Provider,
                            // Assembly". An unknown type returns null, so CreateInstance throws,
                            // the catch runs and the element is skipped.
                            System.Type type = Type.GetType(node.Attributes["type"].Value);
                            // The cast also throws, and the element is skipped, when the type does
                            // not implement IDBProvider.
                            IDBProvider provider = (IDBProvider)Activator.CreateInstance(type);
                            providers.Add(provider);
                        }
                        catch
                        {
                        }
                    }
                }

                retValue = providers;
            }
            #endregion


            #region 数据库通用代码生成器
            else if(section.Name == "GeneratorBase")
            {
                GeneratorBaseCollection gbcollection = new GeneratorBaseCollection();

                foreach (XmlNode node in section.ChildNodes) 
                {
                    if (node is XmlElement)
                    {
                        try
                        {
                            GeneratorBaseInfo info = new GeneratorBaseInfo();

                            info.CodeLanguage = node.Attributes["language"].Value;
                            info.DatabaseType = node.Attributes["databasetype"].Value;
                            // For example, "Ns.Gen,GenLib" gives FullPathClassName "Ns.Gen" and
                            // FileName "GenLib.dll"; a space after the comma is kept in the file
                            // name.
                            string[] types = node.Attributes["type"].Value.Split(new char[]{','});

                            // Values with more than two comma parts, such as ones carrying a
                            // version, are dropped.
                            if(types.Length ==2)
                            {
                                info.FullPathClassName = types[0];
                                info.FileName = types[1]+".dll";

                                gbcollection.Add(info);
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                retValue = gbcollection;
            }
            #endregion


            #region 数据库配置
            else if(section.Name == "Databases")
            {
                DatabaseCollection dbcollection = new DatabaseCollection();

                foreach (XmlNode node in section.ChildNodes) 
                {
                    if (node is XmlElement)
                    {
                        try
                        {
                            DatabaseInfo info = new DatabaseInfo();

                            // All five attributes are required: Attributes returns null for a
                            // missing or differently cased name, the Value read throws, and the
                            // entry is skipped.
                            info.ConnectionString = node.Attributes["ConnectionString"].Value;
                            info.DatabaseName = node.Attributes["DatabaseName"].Value;
                            info.DatabaseType = node.Attributes["DatabaseType"].Value;
                            info.Name = node.Attributes["Name"].Value;
                            // Case-insensitive, so "True" counts; any other text means false.
                            // PluginManager takes the last selected entry when several are marked.
                            info.Selected = node.Attributes["Selected"].Value.ToLower()=="true";

                            dbcollection.Add(info);
                        }
                        catch
                        {
                        }
                    }
                }

                retValue = dbcollection;
            }
            #endregion

            // Null is returned for any other section name, and a cast of that result yields null.
            return retValue;
        }
    }//类结束
}
