namespace CIMap2
{
    partial class EntityForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntityForm));
            this.tv = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.treeContPNL = new System.Windows.Forms.Panel();
            this.pasteNodeBTN = new System.Windows.Forms.Button();
            this.cutNodeBTN = new System.Windows.Forms.Button();
            this.moveDownNodeBTN = new System.Windows.Forms.Button();
            this.moveUpNodeBTN = new System.Windows.Forms.Button();
            this.delNodeBTN = new System.Windows.Forms.Button();
            this.addNodeBTN = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.imagePBX = new System.Windows.Forms.PictureBox();
            this.cancelBTN = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.exitBTN = new System.Windows.Forms.Button();
            this.descTBX = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.assignedElemsLBX = new System.Windows.Forms.ListBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            this.treeContPNL.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imagePBX)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tv
            // 
            resources.ApplyResources(this.tv, "tv");
            this.tv.HideSelection = false;
            this.tv.LabelEdit = true;
            this.tv.Name = "tv";
            this.tv.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_BeforeLabelEdit);
            this.tv.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tv_AfterLabelEdit);
            this.tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_AfterSelect);
            this.tv.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tv_KeyUp);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tv, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.treeContPNL, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // treeContPNL
            // 
            resources.ApplyResources(this.treeContPNL, "treeContPNL");
            this.treeContPNL.Controls.Add(this.pasteNodeBTN);
            this.treeContPNL.Controls.Add(this.cutNodeBTN);
            this.treeContPNL.Controls.Add(this.moveDownNodeBTN);
            this.treeContPNL.Controls.Add(this.moveUpNodeBTN);
            this.treeContPNL.Controls.Add(this.delNodeBTN);
            this.treeContPNL.Controls.Add(this.addNodeBTN);
            this.treeContPNL.Name = "treeContPNL";
            // 
            // pasteNodeBTN
            // 
            resources.ApplyResources(this.pasteNodeBTN, "pasteNodeBTN");
            this.pasteNodeBTN.Name = "pasteNodeBTN";
            this.pasteNodeBTN.TabStop = false;
            this.pasteNodeBTN.UseVisualStyleBackColor = true;
            this.pasteNodeBTN.Click += new System.EventHandler(this.pasteNodeBTN_Click);
            // 
            // cutNodeBTN
            // 
            resources.ApplyResources(this.cutNodeBTN, "cutNodeBTN");
            this.cutNodeBTN.Name = "cutNodeBTN";
            this.cutNodeBTN.TabStop = false;
            this.cutNodeBTN.UseVisualStyleBackColor = true;
            this.cutNodeBTN.Click += new System.EventHandler(this.cutNodeBTN_Click);
            // 
            // moveDownNodeBTN
            // 
            resources.ApplyResources(this.moveDownNodeBTN, "moveDownNodeBTN");
            this.moveDownNodeBTN.Name = "moveDownNodeBTN";
            this.moveDownNodeBTN.TabStop = false;
            this.moveDownNodeBTN.UseVisualStyleBackColor = true;
            this.moveDownNodeBTN.Click += new System.EventHandler(this.moveDownNodeBTN_Click);
            // 
            // moveUpNodeBTN
            // 
            resources.ApplyResources(this.moveUpNodeBTN, "moveUpNodeBTN");
            this.moveUpNodeBTN.Name = "moveUpNodeBTN";
            this.moveUpNodeBTN.TabStop = false;
            this.moveUpNodeBTN.UseVisualStyleBackColor = true;
            this.moveUpNodeBTN.Click += new System.EventHandler(this.moveUpNodeBTN_Click);
            // 
            // delNodeBTN
            // 
            resources.ApplyResources(this.delNodeBTN, "delNodeBTN");
            this.delNodeBTN.Name = "delNodeBTN";
            this.delNodeBTN.TabStop = false;
            this.delNodeBTN.UseVisualStyleBackColor = true;
            this.delNodeBTN.Click += new System.EventHandler(this.delNodeBTN_Click);
            // 
            // addNodeBTN
            // 
            resources.ApplyResources(this.addNodeBTN, "addNodeBTN");
            this.addNodeBTN.Image = global::CIMap2.Properties.Resources.newdoc;
            this.addNodeBTN.Name = "addNodeBTN";
            this.addNodeBTN.TabStop = false;
            this.addNodeBTN.UseVisualStyleBackColor = true;
            this.addNodeBTN.Click += new System.EventHandler(this.addNodeBTN_Click);
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.label2);
            this.panel3.Name = "panel3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.tableLayoutPanel2);
            this.panel2.Name = "panel2";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel4, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.imagePBX);
            this.panel1.Controls.Add(this.cancelBTN);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.exitBTN);
            this.panel1.Controls.Add(this.descTBX);
            this.panel1.Name = "panel1";
            // 
            // imagePBX
            // 
            resources.ApplyResources(this.imagePBX, "imagePBX");
            this.imagePBX.Name = "imagePBX";
            this.imagePBX.TabStop = false;
            this.imagePBX.Click += new System.EventHandler(this.imagePBX_Click);
            this.imagePBX.Paint += new System.Windows.Forms.PaintEventHandler(this.imagePBX_Paint);
            // 
            // cancelBTN
            // 
            resources.ApplyResources(this.cancelBTN, "cancelBTN");
            this.cancelBTN.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBTN.Name = "cancelBTN";
            this.cancelBTN.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButton2
            // 
            resources.ApplyResources(this.radioButton2, "radioButton2");
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.TabStop = true;
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            resources.ApplyResources(this.radioButton1, "radioButton1");
            this.radioButton1.Checked = true;
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.TabStop = true;
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // exitBTN
            // 
            resources.ApplyResources(this.exitBTN, "exitBTN");
            this.exitBTN.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.exitBTN.Name = "exitBTN";
            this.exitBTN.UseVisualStyleBackColor = true;
            // 
            // descTBX
            // 
            this.descTBX.AcceptsReturn = true;
            resources.ApplyResources(this.descTBX, "descTBX");
            this.descTBX.Name = "descTBX";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.assignedElemsLBX);
            this.panel4.Name = "panel4";
            // 
            // assignedElemsLBX
            // 
            resources.ApplyResources(this.assignedElemsLBX, "assignedElemsLBX");
            this.assignedElemsLBX.BackColor = System.Drawing.SystemColors.Control;
            this.assignedElemsLBX.FormattingEnabled = true;
            this.assignedElemsLBX.Name = "assignedElemsLBX";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // EntityForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.Name = "EntityForm";
            this.ShowInTaskbar = false;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EntityForm_KeyUp);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.treeContPNL.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imagePBX)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView tv;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button exitBTN;
        private System.Windows.Forms.TextBox descTBX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel treeContPNL;
        private System.Windows.Forms.Button pasteNodeBTN;
        private System.Windows.Forms.Button cutNodeBTN;
        private System.Windows.Forms.Button moveDownNodeBTN;
        private System.Windows.Forms.Button moveUpNodeBTN;
        private System.Windows.Forms.Button delNodeBTN;
        private System.Windows.Forms.Button addNodeBTN;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button cancelBTN;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox assignedElemsLBX;
        private System.Windows.Forms.PictureBox imagePBX;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
