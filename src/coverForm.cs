/*
 * Shows a borderless, semi-transparent panel with user details that fades and closes by itself.
 * init fills the ID label from ui and sets how many ticks to run. Loading the form starts the
 * timer. Each tick reveals the controls, lowers Opacity by 0.1 and counts down, and the form
 * closes when the count reaches zero.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrawTools
{
	public class coverForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Timer timer1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label IDLb;
		private System.Windows.Forms.Label tLb;
		private System.Windows.Forms.PictureBox cPB;
		private System.Windows.Forms.PictureBox flagPB;
		int count;
		public coverForm()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(coverForm));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.tLb = new System.Windows.Forms.Label();
			this.IDLb = new System.Windows.Forms.Label();
			this.cPB = new System.Windows.Forms.PictureBox();
			this.flagPB = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.cPB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.flagPB)).BeginInit();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// tLb
			// 
			this.tLb.BackColor = System.Drawing.Color.Azure;
			this.tLb.Font = new System.Drawing.Font("DFKai-SB", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.tLb.ForeColor = System.Drawing.Color.Black;
			this.tLb.Location = new System.Drawing.Point(40, 24);
			this.tLb.Name = "tLb";
			this.tLb.Size = new System.Drawing.Size(704, 32);
			this.tLb.TabIndex = 1;
			this.tLb.Text = "本課程僅供正式顧問契約約定之下列人士，個人之使用。";
			this.tLb.Visible = false;
			// 
			// IDLb
			// 
			this.IDLb.BackColor = System.Drawing.Color.Azure;
			this.IDLb.Font = new System.Drawing.Font("DFKai-SB", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.IDLb.ForeColor = System.Drawing.Color.Black;
			this.IDLb.Location = new System.Drawing.Point(56, 72);
			this.IDLb.Name = "IDLb";
			this.IDLb.Size = new System.Drawing.Size(696, 320);
			this.IDLb.TabIndex = 2;
			this.IDLb.Text = "ID";
			this.IDLb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.IDLb.Visible = false;
			// 
			// cPB
			// 
			this.cPB.Image = ((System.Drawing.Image)(resources.GetObject("cPB.Image")));
			this.cPB.Location = new System.Drawing.Point(64, 408);
			this.cPB.Name = "cPB";
			this.cPB.Size = new System.Drawing.Size(677, 178);
			this.cPB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.cPB.TabIndex = 5;
			this.cPB.TabStop = false;
			this.cPB.Visible = false;
			// 
			// flagPB
			// 
			this.flagPB.Image = ((System.Drawing.Image)(resources.GetObject("flagPB.Image")));
			this.flagPB.Location = new System.Drawing.Point(679, 543);
			this.flagPB.Name = "flagPB";
			this.flagPB.Size = new System.Drawing.Size(62, 43);
			this.flagPB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.flagPB.TabIndex = 6;
			this.flagPB.TabStop = false;
			this.flagPB.Visible = false;
			// 
			// coverForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 20);
			this.BackColor = System.Drawing.Color.Azure;
			this.ClientSize = new System.Drawing.Size(810, 630);
			this.Controls.Add(this.flagPB);
			this.Controls.Add(this.cPB);
			this.Controls.Add(this.IDLb);
			this.Controls.Add(this.tLb);
			this.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "coverForm";
			this.Opacity = 0.9;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TransparencyKey = System.Drawing.Color.Red;
			this.Load += new System.EventHandler(this.coverForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.cPB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.flagPB)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#region user control 

		public void init(string[] ui,int cc)
		{
			// Uses elements 0, 1, 4, 5 and 6 of ui, so the array needs at least seven entries;
			// elements 2 and 3 are not shown.
			IDLb.Text= "姓名: "+ui[0] +"\nID: "+ui[1]+"\n地址: "+ui[4]+"\nIP位置: "+ui[5]+ "\n\n日期: "+ui[6];
			count=cc;
		}
		public void tshow()
		{
			timer1.Start();
		}
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The timer is stopped while a tick runs and restarted only if ticks remain. For
			// example, cc = 3 gives three ticks, taking opacity from 0.9 down to about 0.6 before
			// the form closes.
			timer1.Enabled=false;
			Opacity-=0.1;
			cPB.Visible=true;
			tLb.Visible=true;
			IDLb.Visible=true;
			flagPB.Visible=true;
			count--;
			if (count<=0)
			{
				this.Close();
			}	
			else
				timer1.Enabled=true;
		}
		#endregion

		private void coverForm_Load(object sender, System.EventArgs e)
		{
			this.tshow();
		}
	}
}
