/*
 * Handles the main form's toolbar and menu commands for two editors: the result view that shows
 * generated code, and the source editor where generator classes are written. Result-view commands
 * save the output, use the clipboard, bring dock panes forward and run the shown text as SQL
 * batches. Designer commands load the template or a file, save it and build a generator.
 * BuildGenerator compiles the editor source against the chosen base assembly, then either tests it
 * against the current table's columns or saves, compiles and optionally installs it onto the
 * selected generator tree node. txtGenFileName and txtGenClassName carry the file and class names
 * from SaveFile through BuildGenerator into InstallGenerator.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.CodeDom.Compiler;
using Infragistics.Win.UltraWinDock;

namespace RallaNor.CodePlus
{
	public partial class frmMain : System.Windows.Forms.Form
	{	
		/// <summary>
		/// 菜单管理
		/// </summary>
		private void tbarManager_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// Tool keys are matched as literal strings, including the Chinese ones, so renaming a
			// tool key in the toolbar layout stops its case from running.
			switch (e.Tool.Key) 
			{
				case "Save":
					#region save
					SaveGenedFile();
					#endregion
					break;
				case "Copy":
					#region copy
					// These clipboard commands act on the result editor; the generator toolbar's
					// keys of the same name act on the source editor instead.
					rtxtResult.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(null,new EventArgs());
					#endregion
					break;
				case "Paste":
					#region paste
					rtxtResult.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(null,new EventArgs());
					#endregion
					break;
				case "Cut":
					#region cut
					rtxtResult.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(null,new EventArgs());
					#endregion
					break;
				case "ShowDB":
					#region showdb
					// Show is called only for a closed pane, but Pin runs either way, so an
					// auto-hidden pane also stays open. Dock areas and panes are addressed by
					// position, so reordering the layout changes which pane each command opens.
					if(udkManager.DockAreas[0].Panes[0].Closed)
					{
						udkManager.DockAreas[0].Panes[0].Show();
					}
					udkManager.DockAreas[0].Panes[0].Pin();
					#endregion
					break;
				case "ShowGen":
					#region ShowGen
					// ShowGen and ShowProperties share dock area 2, using panes 0 and 1.
					if(udkManager.DockAreas[2].Panes[0].Closed)
					{
						udkManager.DockAreas[2].Panes[0].Show();
					}
					udkManager.DockAreas[2].Panes[0].Pin();
					#endregion
					break;
				case "ShowProperties":
					#region ShowProperties
					if(udkManager.DockAreas[2].Panes[1].Closed)
					{
						udkManager.DockAreas[2].Panes[1].Show();
					}
					udkManager.DockAreas[2].Panes[1].Pin();
					#endregion
					break;
				case "ExecSQL":
					#region execsql
					ExecSQL();
					#endregion
					break;
				case "Help":
					#region 
					System.Windows.Forms.MessageBox.Show("目前帮助文档正在制作中...请访问我们的官方站点http://www.codegen-portal.example了解最新进展!");
					#endregion
					break;
				case "关于":
					#region 关于
					CopyRight cr = new CopyRight();
					cr.ShowDialog();
					#endregion
					break;
				case "访问CodePlus.Net站点":
					#region 访问CodePlus.Net站点
					// Mono 在 Linux 上不能直接打开网址，交给 xdg-open
					if(Environment.OSVersion.Platform==PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open","http://www.codegen-portal.example/");
					else System.Diagnostics.Process.Start("http://www.codegen-portal.example/");
					#endregion
					break;
				case "Buy":
					#region 
					Register reg = new Register();
					reg.ShowDialog();
					#endregion
					break;
			}
		}

		private void miEditorSave_Click(object sender, System.EventArgs e)
		{
			SaveGenedFile();
		}

		private void miEditorSelectAll_Click(object sender, System.EventArgs e)
		{
			rtxtResult.ActiveTextAreaControl.TextArea.ClipboardHandler.SelectAll(null,new EventArgs());
		}

		private void miEditorCut_Click(object sender, System.EventArgs e)
		{
			rtxtResult.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(null,new EventArgs());
		}

		private void miEditorCopy_Click(object sender, System.EventArgs e)
		{
			rtxtResult.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(null,new EventArgs());
		}

		private void miEditorPaste_Click(object sender, System.EventArgs e)
		{
			rtxtResult.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(null,new EventArgs());
		}
		private void SaveGenedFile()
		{
			// GenedFileType and GenedFileExt come from the last TestGenerator run; type "C#" with
			// extension ".cs" gives "C# Files|*.cs|All Files|*.*".
			string formatStr = "{0} Files|*{1}|All Files|*.*";
			FileSave.Filter = string.Format(formatStr,GenedFileType,GenedFileExt);
			if(FileSave.ShowDialog()==DialogResult.OK)
			{
				rtxtResult.SaveFile(FileSave.FileName);
				uStatus.Panels[0].Text = "保存成功!";
			}
		}

		/// <summary>
		/// Splits the result text into batches and runs them in order against the provider's
		/// current database, stopping at the first batch RunSQL reports as failed; earlier batches
		/// stay executed. Empty text does nothing.
		/// </summary>
		private void ExecSQL()
		{
			if(this.rtxtResult.Text != string.Empty)
			{
				try
				{	
					string codeString = this.rtxtResult.Text;
                    // Only "GO" or "go" followed directly by "\n" separates batches; each is
                    // replaced by one marker character so Split can cut on a single char. Example:
                    // "A\nGO\nB" becomes "A\n" + marker + "B", then splits into "A\n" and "B".
                    string trimStr = codeString.Replace("GO\n","д");
					trimStr = trimStr.Replace("go\n","д");
					string[] codeList = trimStr.Split('д');
		
					// Text ending in "GO\n" leaves a final empty string, which is also passed to
					// RunSQL.
					foreach(string sql in codeList)
					{
                        
                        if (!pluginManager.DBProvider.RunSQL(sql, this.pluginManager.DBProvider.DatabaseName)) 
                        {
							MessageBox.Show("有错误产生!");
							return;
						}
					}
					MessageBox.Show("执行成功！");
				}
				catch(System.Data.SqlClient.SqlException ae)
				{
					MessageBox.Show("有错误产生：\n" + ae.ToString());
				}
			}
		}

        public void frmMain_DBColumnChanged(object sender, RallaNor.CodePlus.PluginSDK.DBColumnChangedArgs e)
        {
            // Only an edit of the "CHName" column is sent on, writing the new value for that
            // column of CurrentTable under dbobjType; edits to any other column item are ignored.
            switch (e.ChangedColumnitem)
            {
                case "CHName":
                    pluginManager.DBProvider.UpdateCHName(pluginManager.DBProvider.DatabaseName, this.CurrentTable, e.ColName, e.NewValue, this.dbobjType);
                    break;
            }
        }

		/// <summary>
		/// Same pattern as the main toolbar, but every editing command here targets
		/// txtSourceEditor.
		/// </summary>
		private void tbarGenGenerators_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			switch(e.Tool.Key)
			{
				case "New":
					#region New
					NewFile();
					#endregion
					break;
				case "Open":
					#region Open
					OpenFile();
					#endregion
					break;
				case "Save":
					#region Save
					SaveFile();
					#endregion
					break;
				case "Cut":
					#region Cut
					txtSourceEditor.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(null,new EventArgs());
					#endregion
					break;
				case "Copy":
					#region Copy
					txtSourceEditor.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(null,new EventArgs());
					uStatus.Panels[0].Text = "Cut OK!";
					#endregion
					break;
				case "Paste":	
					#region Paste
					txtSourceEditor.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(null,new EventArgs());
					#endregion
					break;
				case "Run":
					#region Run
					BuildGenerator();
					#endregion
					break;
				case "Undo":
					#region Undo
					txtSourceEditor.Undo();
					#endregion
					break;
				case "ReDo":
					#region ReDo
					txtSourceEditor.Redo();
					#endregion
					break;
			}
		}

		/// <summary>
		/// Replaces the source editor's content with GeneratorTemplate.cs from the startup folder,
		/// asking first only when the editor holds text. The status line is set even if the user
		/// answers No.
		/// </summary>
		private void NewFile()
		{
			
			if(this.txtSourceEditor.Text != string.Empty)
			{
				if(MessageBox.Show("覆盖现有内容？","请确定",MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					this.txtSourceEditor.LoadFile(Application.StartupPath + "\\GeneratorTemplate.cs");
				}
			}
			else
			{
				this.txtSourceEditor.LoadFile(Application.StartupPath + "\\GeneratorTemplate.cs");
			}
			uStatus.Panels[0].Text = "新建文件";
		}

		private void OpenFile()
		{
			FileOpen.Filter = "C# Files|*.cs|All Files|*.*";
			FileOpen.InitialDirectory = Application.StartupPath;
			if(FileOpen.ShowDialog() == DialogResult.OK)
			{
				this.txtSourceEditor.LoadFile(FileOpen.FileName);
				uStatus.Panels[0].Text = "打开成功!";
			}
			else
			{
				uStatus.Panels[0].Text = "取消了打开文件操作.";
			}
		}

		/// <summary>
		/// Runs when a toolbar drop-down closes. Choosing a base class writes its shown text over
		/// every $CodeBase$ placeholder, so once replaced, a later choice no longer changes the
		/// source.
		/// </summary>
		private void frmMain_AfterToolCloseup(object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e)
		{
			switch(e.Tool.Key)
			{
				case "RunWay":
					ChangeRunWay();
					break;
				case "thebaseClass":
					txtSourceEditor.Text = txtSourceEditor.Text.Replace("$CodeBase$",((Infragistics.Win.UltraWinToolbars.ComboBoxTool)tbarGenGenerators.Tools["thebaseClass"]).Text);
					break;
			}
		}

		private void ChangeRunWay()
		{
			// Index 2 (install) shows the generator file-info panel, 0 and 1 hide it, and -1 or
			// any other index leaves it as it is.
			int index = ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)tbarGenGenerators.Tools["RunWay"]).SelectedIndex;
			switch(index)
			{
				case 0:
				case 1:
					pelGeneratorFileInfo.Visible = false;
					break;
				case 2:
					pelGeneratorFileInfo.Visible = true;
					break;
			}
		}

		/// <summary>
		/// Asks for a path when the editor has no file name or still points at the template, so the
		/// template itself is never written; otherwise saves in place. Cancelling clears
		/// txtGenFileName, which the compile and install modes check before building.
		/// </summary>
		private void SaveFile()
		{
			if(txtSourceEditor.FileName == string.Empty || txtSourceEditor.FileName == Application.StartupPath + "\\GeneratorTemplate.cs")
			{
				FileSave.Filter = "C# Files|*.cs|All Files|*.*";
				if(FileSave.ShowDialog()==DialogResult.OK)
				{
					this.txtSourceEditor.SaveFile(this.FileSave.FileName);
				}
				else
				{
					txtGenFileName.Text = string.Empty;//没有保存，也就没有生成器文件名
					return;
				}
			}
			else
			{
				txtSourceEditor.SaveFile(this.txtSourceEditor.FileName);
			}
			// Splitting on both separators keeps the last path segment; "C:\gens\MyGen.cs" gives
			// "MyGen.cs" and then "MyGen.dll".
			string[] filenames = this.txtSourceEditor.FileName.Split('\\', '/');
			txtGenFileName.Text = filenames[filenames.Length-1].Replace(".cs",".dll");
			uStatus.Panels[0].Text = "保存成功!";
		}

		private string GenTempFileName()
		{
			// The current tick count names the direct-run output, so runs at different ticks get
			// different DLL names.
			string tickNumber = DateTime.Now.Ticks.ToString();
			return tickNumber + ".dll";
		}
		private void BuildGenerator()
		{
			if(((Infragistics.Win.UltraWinToolbars.ComboBoxTool)tbarGenGenerators.Tools["thebaseClass"]).SelectedIndex == -1)
			{
				System.Windows.Forms.MessageBox.Show("请先选择基类");
				return;
			}
			int index = ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)tbarGenGenerators.Tools["thebaseClass"]).SelectedIndex;
			// The chosen item's DataValue, not its caption, is passed to BuildGenerator as the
			// base assembly to reference.
			string typevalue = ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)tbarGenGenerators.Tools["thebaseClass"]).ValueList.ValueListItems[index].DataValue.ToString();
			string code = this.txtSourceEditor.Text;
			int runWay = ((Infragistics.Win.UltraWinToolbars.ComboBoxTool)tbarGenGenerators.Tools["RunWay"]).SelectedIndex;
			switch(runWay)
			{
				case 0://直接运行
					#region 直接运行
					// Direct run compiles to a tick-named DLL, tests it against the loaded table,
					// then deletes that file from the startup folder.
					if(code.Length > 0)
					{
						string tempFileName = GenTempFileName();
						BuildGenerator(typevalue,code,tempFileName,true);
						//清除掉临时文件
						File.Delete(Application.StartupPath + "\\" + tempFileName);
					}
					else
					{
						MessageBox.Show("代码不能为空!");
					}
					#endregion
					break;
				case 1://编译
					#region 编译
					if(code.Length > 0)
					{
						// SaveFile runs first so txtGenFileName holds the DLL name derived from
						// the saved source; an empty name means the save was cancelled and the
						// build is skipped.
						SaveFile();
						if(txtGenFileName.Text != string.Empty && BuildGenerator(typevalue,code,txtGenFileName.Text,false))
						{
							MessageBox.Show("编译成功！");
						}
					}
					else
					{
						MessageBox.Show("代码不能为空!");
					}
					#endregion
					break;
				case 2://安装
					#region 安装
					if(code.Length > 0)
					{
						SaveFile();
						// The && chain runs in order: install is attempted only after the save
						// gave a file name and the compile succeeded.
						if(txtGenFileName.Text != string.Empty && BuildGenerator(typevalue,code,txtGenFileName.Text,false)&&InstallGenerator())
						{
							uStatus.Panels[0].Text = "安装成功！";
						}
					}
					else if(txtGenFileName.Text != string.Empty && txtGenClassName.Text != string.Empty)
					{
						if(MessageBox.Show("源代码为空，您是准备直接安装:"+txtGenClassName.Text+"吗?","请确认",
							MessageBoxButtons.OKCancel,MessageBoxIcon.Question) == DialogResult.OK
							&& InstallGenerator())
						{
							uStatus.Panels[0].Text = "安装成功！";
						}
					}
					else
					{
						MessageBox.Show("源代码为空，且无可直接安装的生成器，无法安装。\n要正确安装生成器，请可以通过以下二种方式：\n1、编辑好生成器代码，并确定生成器文件名，后按安装按钮。" 
							+ "\n2、留空编辑区，直接填入生成器完整类名(包含名称空间)和所在文件名(必须放在与本执行文件同级目录下)，然后按安装。");
					}
					#endregion
					break;

			}
		}
		

		/// <summary>
		/// 卸载已经加载的生成器
		/// </summary>
		private void UnLoadGenerators()
		{
            this.pluginManager.ClearGeneratorDomain();
		}
		/// <summary>
		/// 编译生成生成器文件
		/// </summary>
		/// <param name="basefile">父生成器文件名</param>
		/// <param name="code">生成器源代码</param>
		/// <param name="outfile">新生成器存放的文件名(不带目录,通常自动加入当前目录)</param>
		/// <param name="needTest">是否需要根据数据文件测试新生成的生成器</param>
		private bool BuildGenerator(string basefile,string code,string outfile,bool needTest)
		{
			bool isSuccessed = false;
			
			// The generator domain is cleared before compiling and again in finally, also on the
			// error path, so a generator loaded for testing is not kept loaded.
			this.UnLoadGenerators();
			try
			{
				ICodeCompiler cc = new Microsoft.CSharp.CSharpCodeProvider().CreateCompiler();
				CompilerParameters cp = new CompilerParameters();
				//添加必须的引用
				cp.ReferencedAssemblies.Add("System.dll");
				cp.ReferencedAssemblies.Add("RallaNor.CodePlus.PluginSDK.dll");
				cp.ReferencedAssemblies.Add("System.Data.dll");
				//添加继承基类引用
				cp.ReferencedAssemblies.Add(basefile);

				cp.GenerateInMemory = true;
				cp.GenerateExecutable = false;
	
				// outfile is a bare file name placed in the startup folder, which is also where
				// the direct-run branch later deletes it.
				cp.OutputAssembly = Application.StartupPath + "\\" + outfile;

				CompilerResults cr = cc.CompileAssemblyFromSource(cp,code);
				if( cr.Errors.HasErrors )
				{
					string errMsg = "编译错误:\n";
					for(int i=0;i<cr.Errors.Count;i++)
					{
						// Each compiler error adds one line with its line number, error code and
						// text, all shown in a single message box.
						errMsg += String.Format("行:{0} 错误:{1} - {2}\n",cr.Errors[i].Line,cr.Errors[i].ErrorNumber,cr.Errors[i].ErrorText);
					}
					MessageBox.Show(errMsg);
					
					isSuccessed = false;
				}
				else
				{
					// The class name is the first type in the compiled assembly, so with several
					// types their order decides which is used; InstallGenerator later reads it
					// from txtGenClassName.
					txtGenClassName.Text = cr.CompiledAssembly.GetTypes()[0].ToString();
					if(needTest)
					{
						// The generator is looked up by "class,assembly" without the .dll suffix,
						// the same form InstallGenerator stores as a node tag; "My.Gen" in
						// "123.dll" becomes "My.Gen,123".
						PluginSDK.IGenerator gen = this.pluginManager.GetGenerator(
							txtGenClassName.Text+"," + outfile.Replace(".dll",""));
						uStatus.Panels[0].Text = "CreateOK!";
						
						if(TestGenerator(gen))
						{
							uStatus.Panels[0].Text = "测试代码生成成功!";
						}
						else
						{
							// TestGenerator returns false only when no table columns are loaded.
							MessageBox.Show("请先选择数据表！");
						}
						gen = null;
					}
					uStatus.Panels[0].Text = "编译成功！";
					isSuccessed = true;
				}
				cr = null;
				cc = null;
				return isSuccessed;
			}
			finally
			{
				this.UnLoadGenerators();
			}
		}

		/// <summary>
		/// Builds one clone of the generator's default column properties per loaded column, sets
		/// the current table name, runs Generate and shows the result in the result editor with a
		/// matching highlighting mode.
		/// </summary>
		private bool TestGenerator(PluginSDK.IGenerator gen)
		{
			if(dbColumns == null)
				return false;

			#region 构造测试数据集合
			//根据数据表的字段准备测试数据
			PluginSDK.DBColumnProperties dbcp = gen.GetDBColumnProperties();
			PluginSDK.GeneratorProperties gps = gen.GetGeneratorProperties();
			gps.TableName = this.CurrentTable;
			//赋值
			PluginSDK.DBColumnPropertiesCollection tempDBColumnProps = new PluginSDK.DBColumnPropertiesCollection();
			for(int i=0;i<dbColumns.Count;i++)
			{
				// Cloning gives each column its own properties object rather than one instance
				// shared by all.
				PluginSDK.DBColumnProperties tempdbcp = (PluginSDK.DBColumnProperties)dbcp.Clone();
				tempDBColumnProps.Add(tempdbcp);
			}
			#endregion

			PluginSDK.CodeContent cdc = gen.Generate(dbColumns,gps,tempDBColumnProps);

			//匹配高亮类型
			string type = cdc.HighlightingMode;
			string[] canShow = new string[]{
												"ASP3/XHTML","BAT", "Coco","C++.NET","C#","HTML", "Java", "JavaScript", 
												"PHP", "TeX", "VBNET", "XML", "ILAsm", "TSQL","ORACLESQL"
											};
			
			// The mode is matched without regard to case and replaced by the list's spelling for
			// SetHighlighting; "tsql" becomes "TSQL", and a mode not in the list falls back to
			// "C#".
			int canShowIndex = -1;
			for(int i=0;i<canShow.Length;i++)
			{
				if(type.ToLower() == canShow[i].ToLower())
				{
					canShowIndex = i;
					type = canShow[i];
					break;
				}
			}
			if(canShowIndex == -1)
			{
				type = "C#";
			}
			// These two values feed the file filter in SaveGenedFile.
			GenedFileExt = cdc.FileDefaultExt;
			GenedFileType = type;
			rtxtResult.SetHighlighting(type);
			this.rtxtResult.Text = cdc.Value;
			rtxtResult.Refresh();
			utbDetail.SelectedTab = utbDetail.Tabs[0];
			return true;
		}



		private bool InstallGenerator()
		{
            // A tree node must be selected; a catalog node first gets a file node added before the
            // tag is written.
            if (this.xtvGenerators.SelectedNode == null)
            {
                System.Windows.Forms.MessageBox.Show("请先选择生成器目录树上新建的生成器结点，或者选择生成器目录树上的目录结点");
                return false;
            }
            //如果是目录则添加结点
            if (this.xtvGenerators.SelectedCatalogInfo.IsCatalog)
            {
                this.xtvGenerators.AddFileNode();
            }

            // Reinstalling the same "class,assembly" on a node asks before overwriting; answering
            // No cancels the install and returns false.
            string thetag = this.txtGenClassName.Text + "," + this.txtGenFileName.Text.Replace(".dll", "");
            if (thetag == this.xtvGenerators.SelectedCatalogInfo.Tag)
            {
                if (MessageBox.Show("当前结点已经安装有生成器:" + this.xtvGenerators.SelectedCatalogInfo.Tag + "\n是否覆盖它？",
                    "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    this.uStatus.Panels[0].Text = "您取消了安装!";
                    return false;
                }
            }
            //设置结点文字

            if (this.xtvGenerators.SelectedNode.Text == "新生成器")
            {
                // A node still named "新生成器" is renamed to the last dot-separated part of the DLL
                // name: "RallaNor.Gens.Entity.dll" gives "Entity", and "Entity.dll" gives
                // "Entity".
                string[] text = this.txtGenFileName.Text.Replace(".dll", "").Split('.');
                string name;
                if (text.Length > 1)
                    name = text[text.Length - 1];
                else
                    name = text[0];
                this.xtvGenerators.SetSelectedNodeText(name);
            }

            //设置标记
            this.xtvGenerators.SetSelectedNodeTag(thetag);

			return true;
		}

		#region 编辑文件菜单事件
		private void miDesignerNew_Click(object sender, System.EventArgs e)
		{
			NewFile();
		}

		private void miDesignerOpen_Click(object sender, System.EventArgs e)
		{
			OpenFile();
		}

		private void miDesignerSave_Click(object sender, System.EventArgs e)
		{
			SaveFile();
		}

		private void miDesignerUndo_Click(object sender, System.EventArgs e)
		{
			this.txtSourceEditor.Undo();
		}

		private void miDesignerRedo_Click(object sender, System.EventArgs e)
		{
			this.txtSourceEditor.Redo();
		}

		private void miDesignerSelectAll_Click(object sender, System.EventArgs e)
		{
			txtSourceEditor.ActiveTextAreaControl.TextArea.ClipboardHandler.SelectAll(null,new EventArgs());
		}

		private void miDesignerCut_Click(object sender, System.EventArgs e)
		{
			txtSourceEditor.ActiveTextAreaControl.TextArea.ClipboardHandler.Cut(null,new EventArgs());
		}

		private void miDesignerCopy_Click(object sender, System.EventArgs e)
		{
			txtSourceEditor.ActiveTextAreaControl.TextArea.ClipboardHandler.Copy(null,new EventArgs());
		}

		private void miDesignerPaste_Click(object sender, System.EventArgs e)
		{
			txtSourceEditor.ActiveTextAreaControl.TextArea.ClipboardHandler.Paste(null,new EventArgs());
		}
		#endregion
		/// <summary>
		/// 回复主界面
		/// </summary>
		private void tmWorker_Tick(object sender, System.EventArgs e)
		{
			// Resets the status line and disables the timer, so each enabling gives one reset.
			uStatus.Panels[0].Text= "Ready!";
			tmWorker.Enabled = false;
		}

		private void frmMain_SubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// Any sub-object property change on the form enables the timer that later puts the
			// status line back to "Ready!".
			tmWorker.Enabled = true;
		}

		public void gprs_OnPropertiesChanged(object sender,PluginSDK.GeneratorPropertiesChangedArgs e)
		{
			switch(e.ChangedPropName)
			{
				case "ActionType":
					// A DisplayOnly action puts the display control on the columns that currently
					// use the edit control. Any other action swaps them the other way.
					if((PluginSDK.ActionType)e.NewValue == PluginSDK.ActionType.DisplayOnly)
					{
						this.SetUIControlToColumns(gprs.DisplayControl,gprs.EditControl);
					}
					else
					{
						this.SetUIControlToColumns(gprs.EditControl,gprs.DisplayControl);
					}
					break;
			}
		}

		/// <summary>
		/// Puts ctl onto every column whose control has the same name as ctl; does nothing when no
		/// column properties are loaded.
		/// </summary>
		private void SetUIControlToColumns(PluginSDK.UIControl ctl)
		{
			if(dbColumnProps == null)
				return;
			for(int i=0;i<dbColumnProps.Count;i++)
			{
				if(dbColumnProps[i].UIControlInfo.Name == ctl.Name)
				{
					dbColumnProps[i].UIControlInfo = ctl;
				}
			}
		}

		/// <summary>
		/// Puts ctl onto every column whose control is named like oldctl; with ctl and oldctl
		/// swapped, this moves columns between the edit and display controls.
		/// </summary>
		private void SetUIControlToColumns(PluginSDK.UIControl ctl,PluginSDK.UIControl oldctl)
		{
			if(dbColumnProps == null)
				return;
			for(int i=0;i<dbColumnProps.Count;i++)
			{
				if(dbColumnProps[i].UIControlInfo.Name == oldctl.Name)
				{
					dbColumnProps[i].UIControlInfo = ctl;
				}
			}
		}
	}
}
