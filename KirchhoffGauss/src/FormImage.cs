/*
 * Shows a single image in its own window, where the picture box fills the client area and zooms
 * the image to fit while keeping its proportions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KirchhoffGauss
{
	/// <summary>
	/// Shows the circuit image in a window of its own.
	/// </summary>
	public class FormImage : Form
	{
		public FormImage()
		{
			InitializeComponent();
		}
		
		public Image CircuitImage
		{
			get { return pictureBox.Image; }
			set { pictureBox.Image = value; }
		}
		
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pictureBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox
			// 
			this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox.Location = new System.Drawing.Point(0, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(500, 400);
			this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			// 
			// FormImage
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(500, 400);
			this.Controls.Add(this.pictureBox);
			this.Name = "FormImage";
			this.Text = "Circuit";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.PictureBox pictureBox;
		#endregion
	}
}
