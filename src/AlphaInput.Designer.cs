namespace CIMap2
{
	partial class AlphaInput
	{
		private System.ComponentModel.IContainer components;

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof(AlphaInput));
			this.button1 = new System.Windows.Forms.Button ();
			this.button2 = new System.Windows.Forms.Button ();
			this.valueTBX = new System.Windows.Forms.TextBox ();
			this.valueHSB = new System.Windows.Forms.HScrollBar ();
			this.SuspendLayout ();
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources (this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources (this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// valueTBX
			// 
			resources.ApplyResources (this.valueTBX, "valueTBX");
			this.valueTBX.Name = "valueTBX";
			// 
			// valueHSB
			// 
			resources.ApplyResources (this.valueHSB, "valueHSB");
			this.valueHSB.Maximum = 264;
			this.valueHSB.Name = "valueHSB";
			this.valueHSB.Scroll += new System.Windows.Forms.ScrollEventHandler (this.valueHSB_Scroll);
			// 
			// AlphaInput
			// 
			this.AcceptButton = this.button1;
			resources.ApplyResources (this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.Controls.Add (this.valueHSB);
			this.Controls.Add (this.valueTBX);
			this.Controls.Add (this.button2);
			this.Controls.Add (this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "AlphaInput";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler (this.AlphaInput_FormClosing);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}

		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		internal System.Windows.Forms.TextBox valueTBX;
		internal System.Windows.Forms.HScrollBar valueHSB;
	}
}
