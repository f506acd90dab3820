/*
 * Shows a fixed-size purchase dialog with read-only text and this machine's code, which the copy
 * button puts on the clipboard. MPID computes that code on first use and keeps it in a static
 * field for every later call and every instance of the form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace RallaNor.CodePlus
{
	/// <summary>
	/// 购买正式版：说明购买方式并显示本机的机器码。不接受注册码，也不解除任何限制。
	/// </summary>
	public class Register : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RichTextBox rtxtInfo;
		private System.Windows.Forms.TextBox txtMachineCode;
		private System.Windows.Forms.Label lblMachineCode;
		private System.Windows.Forms.Button btnCopy;
		private System.Windows.Forms.Button btnClose;

		private static string mpid = null;

		/// <summary>
		/// 本机的机器码：由系统的机器标识（没有时用机器名）散列得到，同一台机器总是相同。
		/// </summary>
		public static string MPID
		{
			get
			{
				if(mpid == null)
				{
					string source = Environment.MachineName;
					foreach(string f in new string[]{"/etc/machine-id","/var/lib/dbus/machine-id"})
					{
						if(File.Exists(f))
						{
							// The files are tried in order and the first that exists wins. Trim
							// drops the trailing newline, so only the identifier itself is hashed.
							source = File.ReadAllText(f).Trim();
							break;
						}
					}
					byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(source));
					string hex = BitConverter.ToString(hash, 0, 8).Replace("-", "");
					// The first 8 hash bytes give 16 hex digits, split into four groups of four,
					// so 0123456789ABCDEF becomes 0123-4567-89AB-CDEF.
					mpid = hex.Substring(0,4)+"-"+hex.Substring(4,4)+"-"+hex.Substring(8,4)+"-"+hex.Substring(12,4);
				}
				return mpid;
			}
		}

		public Register()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.rtxtInfo = new System.Windows.Forms.RichTextBox();
			this.lblMachineCode = new System.Windows.Forms.Label();
			this.txtMachineCode = new System.Windows.Forms.TextBox();
			this.btnCopy = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rtxtInfo
			// 
			this.rtxtInfo.BackColor = System.Drawing.SystemColors.InactiveBorder;
			this.rtxtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtxtInfo.Location = new System.Drawing.Point(8, 8);
			this.rtxtInfo.Name = "rtxtInfo";
			this.rtxtInfo.ReadOnly = true;
			this.rtxtInfo.Size = new System.Drawing.Size(400, 150);
			this.rtxtInfo.Text = "购买CodePlus正式版可以去除免费版的限制。\n正式版有：\n1、个人版: 30元/5个许可，仅限个人使用。\n2、企业版 : 100元/10个许可。\n3、高级企业版: 490元 无许可数量限制。\n\n请把下面的机器码发mail到 sales@codeplus.example 联系购买事宜。";
			// 
			// lblMachineCode
			// 
			this.lblMachineCode.Location = new System.Drawing.Point(8, 170);
			this.lblMachineCode.Name = "lblMachineCode";
			this.lblMachineCode.Size = new System.Drawing.Size(80, 23);
			this.lblMachineCode.Text = "机器码：";
			// 
			// txtMachineCode
			// 
			this.txtMachineCode.Location = new System.Drawing.Point(88, 168);
			this.txtMachineCode.Name = "txtMachineCode";
			this.txtMachineCode.ReadOnly = true;
			this.txtMachineCode.Size = new System.Drawing.Size(220, 21);
			this.txtMachineCode.Text = MPID;
			// 
			// btnCopy
			// 
			this.btnCopy.Location = new System.Drawing.Point(316, 166);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(92, 24);
			this.btnCopy.Text = "复制";
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(316, 204);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(92, 24);
			this.btnClose.Text = "关闭";
			// 
			// Register
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(416, 236);
			this.Controls.Add(this.rtxtInfo);
			this.Controls.Add(this.lblMachineCode);
			this.Controls.Add(this.txtMachineCode);
			this.Controls.Add(this.btnCopy);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Register";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "购买CodePlus";
			this.ResumeLayout(false);
		}

		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			Clipboard.SetDataObject(MPID, true);
		}
	}
}
