/*
 * An about dialog. InitializeComponent lays out two images, a borderless rich text box, a
 * separator group box, a link label and a close button. The Load handler then fills the text box
 * with fixed text plus the running version. Clicking a link in either control starts an external
 * process for the address, and the button closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RallaNor.CodePlus
{
	/// <summary>
	/// About 的摘要说明。
	/// </summary>
	public class CopyRight : System.Windows.Forms.Form
	{
		/// <summary>
		/// These control fields are null until InitializeComponent runs in the constructor; the
		/// event handlers below rely on that.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.RichTextBox rtxtInfo;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.LinkLabel lkbtnToWeb;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CopyRight()
		{
			//
			// Windows 窗体设计支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call, so designer components are
			// released there and not during finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Runs on both paths so the Form base still releases its window and child controls.
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CopyRight));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.rtxtInfo = new System.Windows.Forms.RichTextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button1 = new System.Windows.Forms.Button();
			this.lkbtnToWeb = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 80);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 64);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(8, 8);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(64, 64);
			this.pictureBox2.TabIndex = 1;
			this.pictureBox2.TabStop = false;
			// 
			// rtxtInfo
			// 
			this.rtxtInfo.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.rtxtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtxtInfo.Location = new System.Drawing.Point(80, 16);
			this.rtxtInfo.Name = "rtxtInfo";
			this.rtxtInfo.Size = new System.Drawing.Size(248, 128);
			this.rtxtInfo.TabIndex = 2;
			this.rtxtInfo.Text = "";
			this.rtxtInfo.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtxtInfo_LinkClicked);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(0, 152);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(328, 8);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(224, 176);
			this.button1.Name = "button1";
			this.button1.TabIndex = 4;
			this.button1.Text = "关闭";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// lkbtnToWeb
			// 
			this.lkbtnToWeb.Location = new System.Drawing.Point(16, 176);
			this.lkbtnToWeb.Name = "lkbtnToWeb";
			this.lkbtnToWeb.Size = new System.Drawing.Size(192, 23);
			this.lkbtnToWeb.TabIndex = 5;
			this.lkbtnToWeb.TabStop = true;
			this.lkbtnToWeb.Text = "http://www.generator.example";
			this.lkbtnToWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbtnToWeb_LinkClicked);
			// 
			// CopyRight
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(336, 205);
			this.Controls.Add(this.lkbtnToWeb);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.rtxtInfo);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CopyRight";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CopyRight";
			this.Load += new System.EventHandler(this.CopyRight_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The text is set here, not in the designer, so Application.ProductVersion is read at run
		/// time and appended after "Ver:", replacing the empty designer text.
		/// </summary>
		private void CopyRight_Load(object sender, System.EventArgs e)
		{
			this.rtxtInfo.Text = "CodePlus 代码生成器 V2.0 beta1版\n\n示例软件工作室\n示例作者设计并拥有版权，保留所有权利。\n\nWebSite:http://www.generator.example\nVer:"+
                                                                            Application.ProductVersion;
		}

		/// <summary>
		/// The address is fixed in code, not read from the label's Text, so editing the label alone
		/// does not change where the click goes.
		/// </summary>
		private void lkbtnToWeb_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Mono 在 Linux 上不能直接打开网址，交给 xdg-open
			if(Environment.OSVersion.Platform==PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open","http://www.generator.example");
			else System.Diagnostics.Process.Start("http://www.generator.example");
		}

		private void rtxtInfo_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			// Opens whatever link text the box detects, through the shell's default handler.
			// Mono 在 Linux 上不能直接打开网址，交给 xdg-open
			if(Environment.OSVersion.Platform==PlatformID.Unix) System.Diagnostics.Process.Start("xdg-open",e.LinkText);
			else System.Diagnostics.Process.Start(e.LinkText);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}//类结束
}
