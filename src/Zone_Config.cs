using System;
using System.Drawing;
using System.Windows.Forms;

namespace WSN_O_Track
{
	/// <summary>
	/// Zone_Config - asks for the noise filter and the largest gap that is removed.
	/// </summary>
	public class Zone_Config : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox txt_Noise;
		public System.Windows.Forms.TextBox txt_Object_Size;
		private System.Windows.Forms.Button btn_OK;
		private System.Windows.Forms.Button btn_Cancel;

		public Zone_Config()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txt_Noise = new System.Windows.Forms.TextBox();
			this.txt_Object_Size = new System.Windows.Forms.TextBox();
			this.btn_OK = new System.Windows.Forms.Button();
			this.btn_Cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.Text = "Noise filter";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Size = new System.Drawing.Size(136, 16);
			this.label2.Text = "Gap size";
			// 
			// txt_Noise
			// 
			this.txt_Noise.Location = new System.Drawing.Point(152, 16);
			this.txt_Noise.Size = new System.Drawing.Size(96, 20);
			this.txt_Noise.TabIndex = 0;
			// 
			// txt_Object_Size
			// 
			this.txt_Object_Size.Location = new System.Drawing.Point(152, 48);
			this.txt_Object_Size.Size = new System.Drawing.Size(96, 20);
			this.txt_Object_Size.TabIndex = 1;
			// 
			// btn_OK
			// 
			this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_OK.Location = new System.Drawing.Point(48, 88);
			this.btn_OK.TabIndex = 2;
			this.btn_OK.Text = "OK";
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(136, 88);
			this.btn_Cancel.TabIndex = 3;
			this.btn_Cancel.Text = "Cancel";
			// 
			// Zone_Config
			// 
			this.AcceptButton = this.btn_OK;
			this.CancelButton = this.btn_Cancel;
			this.ClientSize = new System.Drawing.Size(264, 128);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label1,
																		  this.label2,
																		  this.txt_Noise,
																		  this.txt_Object_Size,
																		  this.btn_OK,
																		  this.btn_Cancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Zone_Config";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Zone Config";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
