/*
 * Builds the C# source of a typed collection class by renaming a fixed template. The generator
 * declares one extended parameter, "ModelName". Generate reads that value, falling back to the
 * table name, and replaces the placeholder word "Database" everywhere in the template. The text is
 * returned as a C# code content with a ".cs" default extension.
 */
using System;
using System.Collections.Generic;

using RallaNor.CodePlus.MSSQLGenerator;
using RallaNor.CodePlus.PluginSDK;


namespace RallaNor.CodePlus.CustomGenerators
{
public class MethodModelCollection :  RallaNor.CodePlus.MSSQLGenerator.CsharpCodeBase, IGenerator, IGeneratorLanguage, IDatabaseType
{
    /// <summary>
    /// 获取生成器的数据库列备选属性及描述格式
    /// </summary>
    public DBColumnProperties GetDBColumnProperties()
    {
        // No column properties are added, so the generator offers an empty set.
        DBColumnProperties props = new DBColumnProperties();
        
        return props;
    }

    /// <summary>
    /// 获取扩展属性
    /// </summary>
    public GeneratorProperties GetGeneratorProperties()
    {
        GeneratorProperties result = new GeneratorProperties();
        // The same control map from the base class is exposed, and the display and edit controls
        // are picked from it by key.
        result.UIControls = base.UIControls;
        // These casts assume base.UIControls holds "Label" and "TextBox" entries of type
        // UIControl. A missing key or another type makes this method fail.
        result.DisplayControl = base.UIControls["Label"];
        result.EditControl = base.UIControls["TextBox"]; 
      
        // The empty default means Generate uses the table name unless the user fills this in.
        // Generate looks the parameter up by the key "ModelName", so both places must change
        // together.
        result.ExtendPrams.AddRange(new ExtendParams[]{            
            new ExtendParams("ModelName","","要创建的Collection集合类的Model类名")
            });
        return result;
    }


    /// <summary>
    /// 生成代码
    /// </summary>
    /// <param name="dbc">数据库列集</param>
    /// <param name="generatorProp">生成器属性</param>
    /// <param name="dbColumnProps">数据列属性集</param>
    public CodeContent Generate(DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps)
    {
        string strText = String.Empty;
        // With ModelName empty and table "Orders", modelName is "Orders". With ModelName "User",
        // it is "User" whatever the table is.
        string modelName = generatorProp.ExtendPrams["ModelName"].Value == String.Empty ? generatorProp.TableName : generatorProp.ExtendPrams["ModelName"].Value;
        
        #region 生成代码

        // "Database" is the placeholder. It appears in the class name, the constructors, the
        // nested enumerator name and the element type "DatabaseInfo".
        String sampleCode = @"
public class DatabaseCollection : CollectionBase
{
	public DatabaseCollection()
	{
	}
	
	public DatabaseCollection(DatabaseCollection value)	
	{
		this.AddRange(value);
	}
	
	public DatabaseCollection(DatabaseInfo[] value)
	{
		this.AddRange(value);
	}
	
	public DatabaseInfo this[int index] 
	{
		get {return ((DatabaseInfo)(this.List[index]));}
	}
	
	public int Add(DatabaseInfo value) 
	{
		return this.List.Add(value);
	}
	
	public void AddRange(DatabaseInfo[] value) 
	{
		for (int i = 0;	(i < value.Length); i = (i + 1)) 
		{
			this.Add(value[i]);
		}
	}
	
	public void AddRange(DatabaseCollection value) 
	{
		for (int i = 0;	(i < value.Count); i = (i + 1))	
		{
			this.Add((DatabaseInfo)value.List[i]);
		}
	}
	
	public bool Contains(DatabaseInfo value) 
	{
		return this.List.Contains(value);
	}
	
	public void CopyTo(DatabaseInfo[] array, int index) 
	{
		this.List.CopyTo(array, index);
	}
	
	public DatabaseInfo[] ToArray()
	{
		DatabaseInfo[] array = new DatabaseInfo[this.Count];
		this.CopyTo(array, 0);
		
		return array;
	}
	
	public int IndexOf(DatabaseInfo value) 
	{
		return this.List.IndexOf(value);
	}
	
	public void Insert(int index, DatabaseInfo value)	
	{
		List.Insert(index, value);
	}
	
	public void Remove(DatabaseInfo value) 
	{
		List.Remove(value);
	}
	
	public new DatabaseCollectionEnumerator GetEnumerator()	
	{
		return new DatabaseCollectionEnumerator(this);
	}
	
	public class DatabaseCollectionEnumerator : IEnumerator	
	{
		private	IEnumerator _enumerator;
		private	IEnumerable _temp;
		
		public DatabaseCollectionEnumerator(DatabaseCollection mappings)
		{
			_temp =	((IEnumerable)(mappings));
			_enumerator = _temp.GetEnumerator();
		}
		
		public DatabaseInfo Current
		{
			get {return ((DatabaseInfo)(_enumerator.Current));}
		}
		
		object IEnumerator.Current
		{
			get {return _enumerator.Current;}
		}
		
		public bool MoveNext()
		{
			return _enumerator.MoveNext();
		}
		
		bool IEnumerator.MoveNext()
		{
			return _enumerator.MoveNext();
		}
		
		public void Reset()
		{
			_enumerator.Reset();
		}
		
		void IEnumerator.Reset() 
		{
			_enumerator.Reset();
		}
	}
}";
        // Replace is case-sensitive and rewrites every occurrence. For "User", DatabaseInfo
        // becomes UserInfo and DatabaseCollectionEnumerator becomes UserCollectionEnumerator, so
        // the element type is always the model name plus "Info".
        strText = sampleCode.Replace("Database", modelName);

    #endregion
        CodeContent result = new CodeContent();

        result.Value = strText;
        // The output is C# class text rather than SQL, so it is marked as not runnable against the
        // database.
        result.CanDirectExecuteToDb = false;
        result.FileDefaultExt = ".cs";
        // The mode matches the generated language, so the text is shown with C# highlighting.
        result.HighlightingMode = "C#";
        return result;
    }
}
 
}
