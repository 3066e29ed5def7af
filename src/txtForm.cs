/*
 * Shows a borderless, always-on-top text strip that displays one entry from a list supplied by the
 * caller. setTxt stores the list, and showTxt(index) copies that entry's text into the label.
 * Pressing the left mouse button on the label drags the window, and other clicks hide it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace DrawTools
{
	public class txtForm : System.Windows.Forms.Form
	{
		public const int WM_NCLBUTTONDOWN = 0xA1; 
		public const int HT_CAPTION = 0x2; 
		[DllImport("user32.dll")]public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam); 
		[DllImport("user32.dll")]public static extern bool ReleaseCapture(); 
		private System.Collections.ArrayList txtAL;
		public System.Windows.Forms.Label txtlb;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public txtForm()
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
			this.txtlb = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// txtlb
			// 
			this.txtlb.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.txtlb.Font = new System.Drawing.Font("新細明體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.txtlb.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.txtlb.Location = new System.Drawing.Point(0, 2);
			this.txtlb.Name = "txtlb";
			this.txtlb.Size = new System.Drawing.Size(800, 42);
			this.txtlb.TabIndex = 0;
			this.txtlb.DoubleClick += new System.EventHandler(this.txtlb_DoubleClick);
			this.txtlb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtlb_MouseDown);
			// 
			// txtForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 23);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.ClientSize = new System.Drawing.Size(800, 44);
			this.ControlBox = false;
			this.Controls.Add(this.txtlb);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Font = new System.Drawing.Font("新細明體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(136)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "txtForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "txtForm";
			this.TopMost = true;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtForm_MouseDown);
			this.ResumeLayout(false);

		}
		#endregion

		private void txtForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// setTxt must be called first, and index must fall within the list.
		/// </summary>
		public void showTxt(int index)
		{
			this.txtlb.Text= txtAL[index].ToString();
		}
		public void setTxt(ArrayList al)
		{
			txtAL=al;
		}

		private void txtlb_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A single left press releases mouse capture and sends a caption-click message, so
			// Windows moves the borderless window as if its title bar were being dragged. Any
			// other button, or the second press of a double-click, hides the form instead.
			if (e.Button== MouseButtons.Left && e.Clicks==1)
			{
				ReleaseCapture();
				SendMessage(this.Handle , WM_NCLBUTTONDOWN, HT_CAPTION, 0);
			}
			else
				this.Visible=false;
		}

		private void txtlb_DoubleClick(object sender, System.EventArgs e)
		{
			this.Visible=false;				
		}
	}
}
