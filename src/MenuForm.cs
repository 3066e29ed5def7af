/*
 * Hosts an embedded web browser that opens the address from the TargetURL app setting and watches
 * for links ending in ".np" or ".npl". Such a link cancels the browser's own navigation. A worker
 * thread then downloads the file, decrypts it with Rijndael, parses it as XML and hands it to the
 * owner's pform. A 500 ms timer polls loadFileOK; once it is set, the timer hides this form and
 * asks pform to play from the link's folder address. The owner must be a Form1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using AxSHDocVw;
using System.Configuration;
using System.Threading;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Text;
using Microsoft.Win32;
using CPIAudio;
using ICSharpCode.SharpZipLib.Zip;
using WMPLib;

namespace DrawTools
{
	public class MenuForm : System.Windows.Forms.Form
	{
		public bool loadFileOK;
		private string url;
		public string TargetUrl;
		private AxSHDocVw.AxWebBrowser axWebBrowser1;
		private System.Windows.Forms.StatusBar sb;
		private System.Windows.Forms.StatusBarPanel sbPanel1;
		private System.Windows.Forms.Button Nav_btn;
		private System.Windows.Forms.TextBox urlAddress;
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public MenuForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MenuForm));
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			this.sb = new System.Windows.Forms.StatusBar();
			this.sbPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.Nav_btn = new System.Windows.Forms.Button();
			this.urlAddress = new System.Windows.Forms.TextBox();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sbPanel1)).BeginInit();
			this.SuspendLayout();
			// 
			// axWebBrowser1
			// 
			this.axWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axWebBrowser1.Enabled = true;
			this.axWebBrowser1.Location = new System.Drawing.Point(0, 0);
			this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
			this.axWebBrowser1.Size = new System.Drawing.Size(792, 539);
			this.axWebBrowser1.TabIndex = 1;
			this.axWebBrowser1.StatusTextChange += new AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEventHandler(this.axWebBrowser1_StatusTextChange);
			this.axWebBrowser1.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(this.axWebBrowser1_BeforeNavigate2);
			// 
			// sb
			// 
			this.sb.Location = new System.Drawing.Point(0, 517);
			this.sb.Name = "sb";
			this.sb.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																				   this.sbPanel1});
			this.sb.ShowPanels = true;
			this.sb.Size = new System.Drawing.Size(792, 22);
			this.sb.TabIndex = 50;
			// 
			// sbPanel1
			// 
			this.sbPanel1.MinWidth = 100;
			this.sbPanel1.Width = 800;
			// 
			// Nav_btn
			// 
			this.Nav_btn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.Nav_btn.Location = new System.Drawing.Point(678, 2);
			this.Nav_btn.Name = "Nav_btn";
			this.Nav_btn.Size = new System.Drawing.Size(110, 22);
			this.Nav_btn.TabIndex = 53;
			this.Nav_btn.Text = "Go";
			this.Nav_btn.Visible = false;
			this.Nav_btn.Click += new System.EventHandler(this.Nav_btn_Click);
			// 
			// urlAddress
			// 
			this.urlAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.urlAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.urlAddress.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.urlAddress.Location = new System.Drawing.Point(36, 2);
			this.urlAddress.Name = "urlAddress";
			this.urlAddress.Size = new System.Drawing.Size(636, 22);
			this.urlAddress.TabIndex = 51;
			this.urlAddress.Text = "";
			this.urlAddress.Visible = false;
			this.urlAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.urlAddress_KeyPress);
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// MenuForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(792, 539);
			this.ControlBox = false;
			this.Controls.Add(this.Nav_btn);
			this.Controls.Add(this.urlAddress);
			this.Controls.Add(this.sb);
			this.Controls.Add(this.axWebBrowser1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "MenuForm";
			this.ShowInTaskbar = false;
			this.Text = "Course Menu";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MenuForm_Closing);
			this.Load += new System.EventHandler(this.MenuForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sbPanel1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
			
		public void Decrypt(MemoryStream InStream, MemoryStream OutStream,string Password)
		{
			try
			{
				// Key and IV come from one PasswordDeriveBytes instance, so the order of the two
				// GetBytes calls matters: the first 32 derived bytes become the key and the next
				// 16 the IV.
				PasswordDeriveBytes PwdBytes = new PasswordDeriveBytes(Password, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
				Rijndael RijndaelCipher = Rijndael.Create();
				RijndaelCipher.Key = PwdBytes.GetBytes(32);
				RijndaelCipher.IV = PwdBytes.GetBytes(16);

				CryptoStream CryptoS = new CryptoStream(OutStream,RijndaelCipher.CreateDecryptor(), CryptoStreamMode.Write);

				int N=4096;                       
				byte[] InByteBlock = new byte[N];
	            
				int M;
				// Copies the input in 4096-byte blocks until Read returns 0.
				do
				{
					M = InStream.Read(InByteBlock,0,N);
					CryptoS.Write(InByteBlock,0,M);
				}
				while ( M != 0);
				
				// Closing the CryptoStream flushes the last block and removes padding, so a wrong
				// password or corrupt data often fails here. It also closes OutStream;
				// MemoryStream.ToArray in loadFile still works after that.
				CryptoS.Close();
				InStream.Close();
			}
			catch (CryptographicException e)
			{
				MessageBox.Show(e.Message,"File Decryption Error!");
				// The message is shown and the exception rethrown, so loadFile's handler reports
				// it again and leaves loadFileOK false.
				throw;
			}
		}

		/// <summary>
		/// Runs on the worker thread started in axWebBrowser1_BeforeNavigate2, with the full link
		/// address as target.
		/// </summary>
		private void loadFile(object target)
		{
			try
			{
				WebClient wc = new WebClient();
				MemoryStream ms = new MemoryStream(wc.DownloadData((string)target));
				MemoryStream msOut = new MemoryStream();
				Decrypt(ms, msOut,"PASSWORD_PLACEHOLDER");
				UTF8Encoding uni = new UTF8Encoding();
				byte[] outb=msOut.ToArray();
				// Decoding starts at the third byte, so the first two decrypted bytes never reach
				// the XML parser.
				string str=uni.GetString(outb,2,outb.Length-2);
				XmlDocument xd = new XmlDocument();
				xd.LoadXml(str);
				((Form1)Owner).pform.setNpXmlRoot(xd);
				// Set only after the document has been handed to pform, so the timer cannot start
				// playback before the course is loaded.
				loadFileOK= true;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message,"Load File Error");
				loadFileOK= false;
			}
		}
		private void Nav_btn_Click(object sender, System.EventArgs e)
		{
			object URL = urlAddress.Text;
			object Empty = "";
			object temp = 0;
			// Using URL and Empty for object value
			axWebBrowser1.Navigate2(ref URL, ref temp, ref temp, ref Empty, ref Empty);
		}

		private void urlAddress_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter (character 13) triggers navigation. Marking the key handled keeps the text box
			// from processing it.
			if (e.KeyChar == 13)
			{
				e.Handled = true;
				this.Nav_btn_Click(sender,null);
			}
		}

		private void axWebBrowser1_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
		{
			TargetUrl=e.uRL.ToString();
			if (TargetUrl.EndsWith(".np")||TargetUrl.EndsWith(".npl"))
			{
				int li=TargetUrl.LastIndexOf('/');
				url = TargetUrl.Substring(0,li+1);
				e.cancel= true;
				Thread oThread=new Thread(new ParameterizedThreadStart(this.loadFile));
				// The flag is cleared before the timer is enabled, so a result left over from an
				// earlier load cannot trigger playback.
				loadFileOK=false;
				timer1.Enabled=true;
				oThread.Start(TargetUrl);
			}		
		}

		private void axWebBrowser1_StatusTextChange(object sender, AxSHDocVw.DWebBrowserEvents2_StatusTextChangeEvent e)
		{
			string s = e.text;
			if (s.EndsWith(".np")||s.EndsWith(".npl"))
			{
				sbPanel1.Text="Open course...";
			}
			else
			{
				sbPanel1.Text=s;
			}
		}

		private void MenuForm_Load(object sender, System.EventArgs e)
		{
			urlAddress.Text=ConfigurationSettings.AppSettings["TargetURL"];
			// The address box and Go button are hidden, so this is the only navigation the form
			// starts on its own.
			this.Nav_btn_Click(sender,null);
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			if (loadFileOK)
			{
				timer1.Enabled=false;
				this.Hide();
				((Form1)Owner).pform.playByURL(url);
			}
		}

		private void MenuForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}
	}
}
