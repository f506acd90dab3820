/*
 * Builds the text of a T-SQL script that drops and recreates a stored procedure returning a
 * table's rows as XML. GetGeneratorProperties declares the "Project" parameter, and Generate later
 * reads it back into the header comment. Generate runs several passes over the columns: it names
 * the procedure, declares parameters, lists the SELECT columns, and builds the WHERE clause. After
 * each pass it trims the trailing separators. The script is returned with no database call made.
 */
namespace RallaNor.CodePlus.CustomGenerators
{
	using System;
	using System.Collections.Generic;

	using RallaNor.CodePlus.PluginSDK ;
	using RallaNor.CodePlus.MSSQLGenerator ;

	/// <summary>
	/// 生成存储过程：根据选择条件筛选出记录并以 XML 字符串形式输出。
	/// (这里实现是直接生成存储过程而不直接执行生成 XML 字符串信息。)
	/// </summary>
	public class ProcSelectToXml : CsharpCodeBase, IGenerator
	{

		/// <summary>
		/// 说明：列属性
		/// </summary>
		public DBColumnProperties GetDBColumnProperties( )
		{
			// Returns default column properties with nothing set per column.
			DBColumnProperties properties = new DBColumnProperties( );

			return properties;
		}

		/// <summary>
		/// 说明：返回代码生成器属性
		/// </summary>
		public GeneratorProperties GetGeneratorProperties( )
		{
			GeneratorProperties properties = new GeneratorProperties( );

			properties.UIControls = UIControls;

			// The "Label" and "TextBox" keys must exist in UIControls for these lookups.
			properties.DisplayControl = UIControls[ "Label" ];
			properties.EditControl = UIControls[ "TextBox" ];

			// Generate reads this "Project" entry back by name for the script's header comment.
			properties.ExtendPrams.AddRange( new ExtendParams[] 
			{
				new ExtendParams( "Project" , string.Empty, "所属项目名称"),
			} );


			properties.Comment = "选择到xml";
			properties.Designer = "Jordan Lee";
			properties.Contact = "jordan.lee@mail.example";
			properties.Name = "SelectToXml";
			properties.Version = "1.0";

			return properties;
		}
		#region IGenerator Members

		/// <summary>
		/// 说明：代码生成主函数
		/// </summary>
		/// <param name="dbc">数据区列集合</param>
		/// <param name="generatorProp">生成器属性列</param>
		public CodeContent Generate( DBColumnCollection dbc, GeneratorProperties generatorProp, DBColumnPropertiesCollection dbColumnProps )
		{
			// 存储过程名称：表名 + _SelectXMLInfo[By 列名1[And 列名2...]]
			// 参数定义：列名1 列类型[包含类型长度，及四舍五入精确位数]...
			// 输出：表信息列表

			String sqlProcContent = String.Empty;
			//存储过程名称
			String procName = generatorProp.TableName + "_SelectXMLInfo";
			// Decides whether a column name gets the "By" or the "And" prefix, e.g. table Orders
			// with Id and Status selected gives Orders_SelectXMLInfoByIdAndStatus.
			Int32 selectedItemCount = 0;	// 记录选择项

			//存储过程名称
			//根据选择条件存储
			//1.参数为空的话，查询表中所有记录
			//2.参数不为空的话，将按照传入的参数值按顺序进行查询
			for( Int32 i = 0; i < dbc.Items.Count; i++ )
			{
				if( dbc[ i ].Selected )
				{
					DBColumn column = dbc[ i ];

					if( selectedItemCount == 0 )
					{
						procName += "By" + column.Name;
					}

					if( selectedItemCount > 0 )
					{
						procName += "And" + column.Name;
					}

					selectedItemCount++;
				}
			}

			//if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[procname]') and OBJECTPROPERTY(id, N'IsProcedure') = 1)
			//drop procedure [dbo].[procname]
			//go
			//CREATE PROCEDURE dbo.procName
			//begin
			sqlProcContent = "if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].["
				+ procName + "]') and OBJECTPROPERTY(id, N'IsProcedure') = 1) "
				+ "\ndrop procedure [dbo].[" + procName + "]\nGO\n";//存储过程名称
			//注释
			sqlProcContent += "------------------------------------\n";
			sqlProcContent += "--\n";
			sqlProcContent += "--项目名称：" + generatorProp.ExtendPrams[ "Project" ].Value + "\n";
			sqlProcContent += "--说明：" + generatorProp.Comment + "\n";
			// An empty or null Creator falls back to the current OS user name.
			sqlProcContent += "--创建者：" + ( generatorProp.Creator == string.Empty || generatorProp.Creator == null ? Environment.UserName : generatorProp.Creator ) + "\n";
			try
			{
				// Uses the current culture's long date format; any exception is ignored, and the
				// finally block still closes the header.
				sqlProcContent += "--时间：" + System.DateTime.Today.ToString( "D" ) + "\n";
			}
			catch( Exception )
			{
			}
			finally
			{
				sqlProcContent += "--\n";
			}

			sqlProcContent += "--\n";
			sqlProcContent += "-------------------------------------\n";
			sqlProcContent += "CREATE PROCEDURE dbo." + procName + "\n";

			String typeWithLength;

			//参数定义
			for( Int32 i = 0; i < dbc.Items.Count; i++ )
			{
				if( dbc[ i ].Selected )
				{
					DBColumn column = dbc[ i ];

					// 需要根据数据库相关数据类型的长度定义合法客户端变量类型的长度
					typeWithLength = GetProcVerLength( column.Type, column.Length, column.Xprec, column.Xscale );

					// Each selected column becomes one parameter line ending in ",\n".
					sqlProcContent += "@" + column.Name + " " + column.Type + typeWithLength + ",\n";
				}
			}

			if( dbc.SelectedItems.Count > 0 )
			{
				// Removes only the comma before the final newline, so "@Id int,\n" ends as "@Id
				// int\n".
				sqlProcContent = sqlProcContent.Remove( sqlProcContent.Length - 2, 1 );
			}

			sqlProcContent += "AS\n";

			//生成xml
			sqlProcContent += "SELECT " + "\n\t[";
			// Every column goes into the SELECT list, not only the selected ones.
			for( Int32 i = 0; i < dbc.Items.Count; i++ )
			{
				DBColumn column = dbc[ i ];
				sqlProcContent += column.Name + "],\n\t[";
			}

			//去掉多余的字符

			sqlProcContent = sqlProcContent.Remove( sqlProcContent.Length - 4, 4 );
			sqlProcContent += " " + "\nFROM " + generatorProp.TableName + " " + "\nWHERE ";

			//根据选择条件存储
			//1.参数为空的话，查询表中所有记录
			//2.参数不为空的话，将按照传入的参数值按顺序进行查询
			for( Int32 i = 0; i < dbc.Items.Count; i++ )
			{
				if( dbc[ i ].Selected )
				{
					DBColumn column = dbc[ i ];
					sqlProcContent += "\n\t[" + column.Name + "]=@" + column.Name + " \nAND ";
				}
			}
			if( dbc.SelectedItems.Count > 0 )
			{
				// Each condition ends in " \nAND ", which is six characters, so this drops the
				// last AND.
				sqlProcContent = sqlProcContent.Remove( sqlProcContent.Length - 6, 6 );
			}
			else
			{
				// With no conditions, this cuts the eight characters " \nWHERE ", so every row is
				// selected.
				sqlProcContent = sqlProcContent.Remove( sqlProcContent.Length - 8, 8 );
			}

			// FOR XML AUTO makes SQL Server return the result set as XML.
			sqlProcContent += " " + "\nFOR XML AUTO";

			CodeContent codeContent = new CodeContent( );

			// Marks the script as runnable against the database, saved as .sql with T-SQL
			// highlighting.
			codeContent.CanDirectExecuteToDb = true;
			codeContent.FileDefaultExt = ".sql";
			codeContent.HighlightingMode = "TSQL";
			codeContent.Value = sqlProcContent;

			return codeContent;
		}

		#endregion
	}
}
