/*
 * Collects one line of text. Description fills the label above the text box, and Value reads or
 * presets the box. OK is the accept button and Cancel the cancel button, so Enter and Escape close
 * the form with that result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KirchhoffGauss
{
	/// <summary>
	/// Asks for one line of text below a description; OK and Cancel close it.
	/// </summary>
	public class DialogBox : Form
	{
		public DialogBox()
		{
			InitializeComponent();
		}
		
		public string Description
		{
			get { return lblDescription.Text; }
			set { lblDescription.Text = value; }
		}
		
		public string Value
		{
			get { return textBoxValue.Text; }
			set { textBoxValue.Text = value; }
		}
		
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblDescription = new System.Windows.Forms.Label();
			this.textBoxValue = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(10, 9);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(380, 20);
			this.lblDescription.TabIndex = 0;
			this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxValue
			// 
			this.textBoxValue.Location = new System.Drawing.Point(10, 34);
			this.textBoxValue.Name = "textBoxValue";
			this.textBoxValue.Size = new System.Drawing.Size(380, 20);
			this.textBoxValue.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(234, 66);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(315, 66);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// DialogBox
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(400, 100);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.textBoxValue);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogBox";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.TextBox textBoxValue;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		#endregion
	}
}
