namespace CIMap2
{
    partial class SettingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingForm));
            this.button1 = new System.Windows.Forms.Button();
            this.valueTBX = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.fillColorBTN = new System.Windows.Forms.Button();
            this.valueHSB = new System.Windows.Forms.HScrollBar();
            this.penStyleCBX = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lineColorBTN = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.samplePBX = new System.Windows.Forms.PictureBox();
            this.foreColorBTN = new System.Windows.Forms.Button();
            this.backColorBTN = new System.Windows.Forms.Button();
            this.warningColorBTN = new System.Windows.Forms.Button();
            this.selFontBTN = new System.Windows.Forms.Button();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.patternCBX = new System.Windows.Forms.ComboBox();
            this.setSystemCB = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.samplePBX)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // valueTBX
            // 
            resources.ApplyResources(this.valueTBX, "valueTBX");
            this.valueTBX.Name = "valueTBX";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // fillColorBTN
            // 
            resources.ApplyResources(this.fillColorBTN, "fillColorBTN");
            this.fillColorBTN.Name = "fillColorBTN";
            this.fillColorBTN.UseVisualStyleBackColor = true;
            this.fillColorBTN.Click += new System.EventHandler(this.fillColorBTN_Click);
            // 
            // valueHSB
            // 
            resources.ApplyResources(this.valueHSB, "valueHSB");
            this.valueHSB.Maximum = 264;
            this.valueHSB.Name = "valueHSB";
            this.valueHSB.Scroll += new System.Windows.Forms.ScrollEventHandler(this.valueHSB_Scroll);
            // 
            // penStyleCBX
            // 
            resources.ApplyResources(this.penStyleCBX, "penStyleCBX");
            this.penStyleCBX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.penStyleCBX.FormattingEnabled = true;
            this.penStyleCBX.Items.AddRange(new object[] {
            resources.GetString("penStyleCBX.Items"),
            resources.GetString("penStyleCBX.Items1"),
            resources.GetString("penStyleCBX.Items2")});
            this.penStyleCBX.Name = "penStyleCBX";
            this.penStyleCBX.SelectedIndexChanged += new System.EventHandler(this.penStyleCBX_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lineColorBTN);
            this.groupBox1.Controls.Add(this.penStyleCBX);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.fillColorBTN);
            this.groupBox1.Controls.Add(this.valueTBX);
            this.groupBox1.Controls.Add(this.valueHSB);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lineColorBTN
            // 
            resources.ApplyResources(this.lineColorBTN, "lineColorBTN");
            this.lineColorBTN.Name = "lineColorBTN";
            this.lineColorBTN.UseVisualStyleBackColor = true;
            this.lineColorBTN.Click += new System.EventHandler(this.lineColorBTN_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // samplePBX
            // 
            resources.ApplyResources(this.samplePBX, "samplePBX");
            this.samplePBX.Name = "samplePBX";
            this.samplePBX.TabStop = false;
            this.samplePBX.Paint += new System.Windows.Forms.PaintEventHandler(this.samplePBX_Paint);
            // 
            // foreColorBTN
            // 
            resources.ApplyResources(this.foreColorBTN, "foreColorBTN");
            this.foreColorBTN.Name = "foreColorBTN";
            this.foreColorBTN.UseVisualStyleBackColor = true;
            this.foreColorBTN.Click += new System.EventHandler(this.foreColorBTN_Click);
            // 
            // backColorBTN
            // 
            resources.ApplyResources(this.backColorBTN, "backColorBTN");
            this.backColorBTN.Name = "backColorBTN";
            this.backColorBTN.UseVisualStyleBackColor = true;
            this.backColorBTN.Click += new System.EventHandler(this.backColorBTN_Click);
            // 
            // warningColorBTN
            // 
            resources.ApplyResources(this.warningColorBTN, "warningColorBTN");
            this.warningColorBTN.Name = "warningColorBTN";
            this.warningColorBTN.UseVisualStyleBackColor = true;
            this.warningColorBTN.Click += new System.EventHandler(this.warningColorBTN_Click);
            // 
            // selFontBTN
            // 
            resources.ApplyResources(this.selFontBTN, "selFontBTN");
            this.selFontBTN.Name = "selFontBTN";
            this.selFontBTN.UseVisualStyleBackColor = true;
            this.selFontBTN.Click += new System.EventHandler(this.selFontBTN_Click);
            // 
            // patternCBX
            // 
            resources.ApplyResources(this.patternCBX, "patternCBX");
            this.patternCBX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.patternCBX.FormattingEnabled = true;
            this.patternCBX.Items.AddRange(new object[] {
            resources.GetString("patternCBX.Items"),
            resources.GetString("patternCBX.Items1"),
            resources.GetString("patternCBX.Items2"),
            resources.GetString("patternCBX.Items3"),
            resources.GetString("patternCBX.Items4"),
            resources.GetString("patternCBX.Items5")});
            this.patternCBX.Name = "patternCBX";
            this.patternCBX.SelectedIndexChanged += new System.EventHandler(this.patternCBX_SelectedIndexChanged);
            // 
            // setSystemCB
            // 
            resources.ApplyResources(this.setSystemCB, "setSystemCB");
            this.setSystemCB.Name = "setSystemCB";
            this.setSystemCB.UseVisualStyleBackColor = true;
            // 
            // SettingForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.setSystemCB);
            this.Controls.Add(this.patternCBX);
            this.Controls.Add(this.selFontBTN);
            this.Controls.Add(this.warningColorBTN);
            this.Controls.Add(this.backColorBTN);
            this.Controls.Add(this.foreColorBTN);
            this.Controls.Add(this.samplePBX);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SettingForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingForm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.samplePBX)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button fillColorBTN;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ColorDialog colorDialog1;
        internal System.Windows.Forms.TextBox valueTBX;
        internal System.Windows.Forms.HScrollBar valueHSB;
        internal System.Windows.Forms.ComboBox penStyleCBX;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox samplePBX;
        private System.Windows.Forms.Button foreColorBTN;
        private System.Windows.Forms.Button backColorBTN;
        private System.Windows.Forms.Button warningColorBTN;
        private System.Windows.Forms.Button selFontBTN;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.ComboBox patternCBX;
        internal System.Windows.Forms.CheckBox setSystemCB;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button lineColorBTN;
        private System.Windows.Forms.Label label4;
    }
}
