/*
 * A small fixed tool window, kept above other windows, holding one embedded Windows Media Player
 * control whose initial state is loaded from the form's resources.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace DrawTools
{
    public class pForm2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Public so code outside the form can reach the player directly.
        /// </summary>
        public AxWMPLib.AxWindowsMediaPlayer Mp2;
		
		private System.ComponentModel.Container components;


        public pForm2()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs in both cases; the base form also disposes its child controls, including Mp2.
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pForm2));
            this.Mp2 = new AxWMPLib.AxWindowsMediaPlayer();
            ((System.ComponentModel.ISupportInitialize)(this.Mp2)).BeginInit();
            this.SuspendLayout();
            // 
            // Mp2
            // 
            this.Mp2.Enabled = true;
            this.Mp2.Location = new System.Drawing.Point(0, 0);
            this.Mp2.Name = "Mp2";
            this.Mp2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("Mp2.OcxState")));
            this.Mp2.Size = new System.Drawing.Size(123, 90);
            this.Mp2.TabIndex = 22;
            // 
            // pForm2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 15);
            this.ClientSize = new System.Drawing.Size(124, 89);
            this.Controls.Add(this.Mp2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "pForm2";
            this.Text = "video2";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.Mp2)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

	}
}
