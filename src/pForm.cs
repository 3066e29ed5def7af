using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace DrawTools
{
	/// <summary>
	/// The player window: its media player fills it; it opens the second video, the captions and the cover of a course.
	/// </summary>
	public class pForm : System.Windows.Forms.Form
	{
		public AxWMPLib.AxWindowsMediaPlayer Mp;
		private System.Windows.Forms.Timer timer1;
		private XmlElement npRoot;
		private XmlNodeList txtNL;
		private txtForm tf;
		private int sec;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public pForm()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pForm));
			this.Mp = new AxWMPLib.AxWindowsMediaPlayer();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.Mp)).BeginInit();
			this.SuspendLayout();
			// 
			// Mp
			// 
			this.Mp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Mp.Enabled = true;
			this.Mp.Location = new System.Drawing.Point(0, 0);
			this.Mp.Name = "Mp";
			this.Mp.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("Mp.OcxState")));
			this.Mp.Size = new System.Drawing.Size(640, 480);
			this.Mp.TabIndex = 0;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// pForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.Mp);
			this.Name = "pForm";
			this.Text = "Player";
			((System.ComponentModel.ISupportInitialize)(this.Mp)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void setNpXmlRoot(XmlDocument xd)
		{
			npRoot=xd.DocumentElement;
		}

		public void playByURL(string url)
		{
			this.Show();
			Mp.URL=url+npRoot.GetAttribute("video");
			if (npRoot.HasAttribute("video2"))
			{
				pForm2 p2=new pForm2();
				p2.Mp2.URL=url+npRoot.GetAttribute("video2");
				p2.Show();
			}
			txtNL=npRoot.SelectNodes("txt");
			ArrayList txtAL=new ArrayList();
			foreach (XmlNode n in txtNL)
			{
				txtAL.Add(n.InnerText);
			}
			tf=new txtForm();
			tf.setTxt(txtAL);
			tf.Show();
			tf.showTxt(0);
			sec=0;
			timer1.Start();
			coverForm cf=new coverForm();
			cf.init(npRoot.GetAttribute("user").Split(','),10);
			cf.Show();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			sec++;
			for (int i=0; i<txtNL.Count; i++)
			{
				if (int.Parse(((XmlElement)txtNL[i]).GetAttribute("time"))==sec)
				{
					tf.showTxt(i);
				}
			}
		}
	}
}
