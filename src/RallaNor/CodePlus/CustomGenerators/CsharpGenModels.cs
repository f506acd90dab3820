/*
 * Builds the body of a C# model class from a database column collection. Each column yields a
 * private field and a public property whose getter and setter use that field. The result goes into
 * a CodeContent that is marked C# with a ".cs" extension. GetGeneratorProperties supplies the UI
 * controls and one extra "constructor" option, which defaults to "False".
 */
using System;
using System.Collections.Generic;

using RallaNor.CodePlus.MSSQLGenerator;
using RallaNor.CodePlus.PluginSDK;

namespace RallaNor.CodePlus.CustomGenerators
{
    public class CsharpGenModels : CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
    {
        public DBColumnProperties GetDBColumnProperties()
        {
            DBColumnProperties dbcp = new DBColumnProperties();
            return dbcp;
        }

        public GeneratorProperties GetGeneratorProperties()
        {
            GeneratorProperties gp = new GeneratorProperties();
            gp.UIControls = UIControls;
            gp.DisplayControl = UIControls["Label"];
            gp.EditControl = UIControls["TextBox"];
            // Adds a single extended parameter, named "constructor", with the default value
            // "False".
            gp.ExtendPrams.AddRange(new ExtendParams[]{
                new ExtendParams("constructor","False","生成Model类构造函数")
            });
            return gp;
        }

        public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProp)
        {
            string strContent = string.Empty;
            string strField, strFields = string.Empty;
            string strProperties = string.Empty;
            foreach (DBColumn dbcol in dbc)
            {
                strField = base.MakeProperProperty(dbcol.Name, PropertyType.Fields);
                // The field uses the PropertyType.Fields name and the property uses
                // PropertyType.Properties, so the getter and setter refer to the field by strField.
                strFields += "\n\tprivate " + base.GetCurrLanguageTypeFromDbType(dbcol.Type) + " " + strField + ";";
                // A column with an empty CHName gets no trailing line comment after its field
                // declaration.
                strFields += dbcol.CHName == string.Empty ? string.Empty : "\t//" + dbcol.CHName;
                if (dbcol.CHName != string.Empty)
                {
                    // An XML doc summary is emitted only when the column has a non-empty CHName.
                    strProperties += "\n\t///<summary>\n\t///" + dbcol.CHName + "\n\t///</summary>";
                }
                strProperties += "\n\tpublic " + base.GetCurrLanguageTypeFromDbType(dbcol.Type) + " " + base.MakeProperProperty(dbcol.Name, PropertyType.Properties);
                strProperties += "\n\t{\n\t\tget { return " + strField + ";}\n\t\tset { " + strField + " = value;}\n\t}";
            }
            // All fields come first, then one newline, then all properties. Every entry starts
            // with "\n", so an empty column collection yields just "\n".
            strContent = strFields;
            strContent += "\n";
            strContent += strProperties;
            CodeContent cc = new CodeContent ();
            // The output is C# source, not SQL, so it is flagged as not runnable against the
            // database.
            cc.CanDirectExecuteToDb = false;
            cc.HighlightingMode = "c#";
            cc.FileDefaultExt = ".cs";
            cc.Value = strContent;
            return cc;
        }
    }
}
