namespace CIMap2
{
    partial class CIMapForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CIMapForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.tvButtonsPNL = new System.Windows.Forms.Panel();
            this.pasteNodeBTN = new System.Windows.Forms.Button();
            this.cutNodeBTN = new System.Windows.Forms.Button();
            this.moveDownNodeBTN = new System.Windows.Forms.Button();
            this.moveUpNodeBTN = new System.Windows.Forms.Button();
            this.delNodeBTN = new System.Windows.Forms.Button();
            this.addNodeBTN = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.editPNL = new System.Windows.Forms.Panel();
            this.editPBX = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.newCompCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.newUserCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.newExternalCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.newActionCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.newBoxCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.newBaseCompCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.newNoteCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.newImageCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.newDiamondCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.newTriangleCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.newLineCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.newLinkCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.newStraightArrowCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.newStraightLinkCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.newBezierArrowCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.newBezierLinkCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.copyCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.cutCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.moveOrderCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.moveFrontCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.moveBackCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.selConnectElemCMI = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.prop1PNL = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.releaseBTN = new System.Windows.Forms.Button();
            this.entityBTN = new System.Windows.Forms.Button();
            this.applyBTN = new System.Windows.Forms.Button();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.textTBX = new System.Windows.Forms.TextBox();
            this.descTBX = new System.Windows.Forms.TextBox();
            this.dummyLBL = new System.Windows.Forms.Label();
            this.prop2PNL = new System.Windows.Forms.Panel();
            this.dupMarkCKB = new System.Windows.Forms.CheckBox();
            this.directionCBX = new System.Windows.Forms.ComboBox();
            this.fillTransBTN = new System.Windows.Forms.Button();
            this.interVerticalBTN = new System.Windows.Forms.Button();
            this.interHorizonBTN = new System.Windows.Forms.Button();
            this.minHeightBTN = new System.Windows.Forms.Button();
            this.minWidthBTN = new System.Windows.Forms.Button();
            this.alignBottomBTN = new System.Windows.Forms.Button();
            this.alignRightBTN = new System.Windows.Forms.Button();
            this.alignVerticalBTN = new System.Windows.Forms.Button();
            this.alignHorizonBTN = new System.Windows.Forms.Button();
            this.alignUpperBTN = new System.Windows.Forms.Button();
            this.alignLeftBTN = new System.Windows.Forms.Button();
            this.sameHeightBTN = new System.Windows.Forms.Button();
            this.sameWidthBTN = new System.Windows.Forms.Button();
            this.typeCBX = new System.Windows.Forms.ComboBox();
            this.multiCKB = new System.Windows.Forms.CheckBox();
            this.penStyleCBX = new System.Windows.Forms.ComboBox();
            this.setDefaultBTN = new System.Windows.Forms.Button();
            this.textColorBTN = new System.Windows.Forms.Button();
            this.fillColorBTN = new System.Windows.Forms.Button();
            this.lineColorBTN = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newProjMI = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjMI = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProjMI = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.saveListMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.pageSettingMI = new System.Windows.Forms.ToolStripMenuItem();
            this.previewMI = new System.Windows.Forms.ToolStripMenuItem();
            this.printMI = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMI = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAllMI = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomInMI = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.dispUnAssignMI = new System.Windows.Forms.ToolStripMenuItem();
            this.entityMI = new System.Windows.Forms.ToolStripMenuItem();
            this.compEntityMI = new System.Windows.Forms.ToolStripMenuItem();
            this.userEntityMI = new System.Windows.Forms.ToolStripMenuItem();
            this.externalEntityMI = new System.Windows.Forms.ToolStripMenuItem();
            this.actionEntityMI = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.imageEntityMI = new System.Windows.Forms.ToolStripMenuItem();
            this.settingMI = new System.Windows.Forms.ToolStripMenuItem();
            this.setInitValueMI = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMI = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMI = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabButtonsPNL = new System.Windows.Forms.Panel();
            this.lastTabBTN = new System.Windows.Forms.Button();
            this.rightTabBTN = new System.Windows.Forms.Button();
            this.leftTabBTN = new System.Windows.Forms.Button();
            this.firstTabBTN = new System.Windows.Forms.Button();
            this.tabPBX = new System.Windows.Forms.PictureBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.newProjTMI = new System.Windows.Forms.ToolStripButton();
            this.openProjTMI = new System.Windows.Forms.ToolStripButton();
            this.saveProjTMI = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.viewAllTMI = new System.Windows.Forms.ToolStripButton();
            this.zoomInTMI = new System.Windows.Forms.ToolStripButton();
            this.zoomOutTMI = new System.Windows.Forms.ToolStripButton();
            this.dispUnAssignTMI = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.compEntityTMI = new System.Windows.Forms.ToolStripButton();
            this.userEntityTMI = new System.Windows.Forms.ToolStripButton();
            this.externalEntityTMI = new System.Windows.Forms.ToolStripButton();
            this.actionEntityTMI = new System.Windows.Forms.ToolStripButton();
            this.imageEntityTMI = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tvButtonsPNL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.editPNL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editPBX)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.prop1PNL.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            this.prop2PNL.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabButtonsPNL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabPBX)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.treeView1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tvButtonsPNL, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.HideSelection = false;
            this.treeView1.LabelEdit = true;
            this.treeView1.Name = "treeView1";
            this.treeView1.TabStop = false;
            this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView1_AfterLabelEdit);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView1_KeyUp);
            // 
            // tvButtonsPNL
            // 
            this.tvButtonsPNL.Controls.Add(this.pasteNodeBTN);
            this.tvButtonsPNL.Controls.Add(this.cutNodeBTN);
            this.tvButtonsPNL.Controls.Add(this.moveDownNodeBTN);
            this.tvButtonsPNL.Controls.Add(this.moveUpNodeBTN);
            this.tvButtonsPNL.Controls.Add(this.delNodeBTN);
            this.tvButtonsPNL.Controls.Add(this.addNodeBTN);
            resources.ApplyResources(this.tvButtonsPNL, "tvButtonsPNL");
            this.tvButtonsPNL.Name = "tvButtonsPNL";
            // 
            // pasteNodeBTN
            // 
            resources.ApplyResources(this.pasteNodeBTN, "pasteNodeBTN");
            this.pasteNodeBTN.Image = global::CIMap2.Properties.Resources.paste;
            this.pasteNodeBTN.Name = "pasteNodeBTN";
            this.pasteNodeBTN.TabStop = false;
            this.pasteNodeBTN.UseVisualStyleBackColor = true;
            this.pasteNodeBTN.Click += new System.EventHandler(this.compTreePaneBTN_Click);
            // 
            // cutNodeBTN
            // 
            resources.ApplyResources(this.cutNodeBTN, "cutNodeBTN");
            this.cutNodeBTN.Image = global::CIMap2.Properties.Resources.cut;
            this.cutNodeBTN.Name = "cutNodeBTN";
            this.cutNodeBTN.TabStop = false;
            this.cutNodeBTN.UseVisualStyleBackColor = true;
            this.cutNodeBTN.Click += new System.EventHandler(this.compTreePaneBTN_Click);
            // 
            // moveDownNodeBTN
            // 
            resources.ApplyResources(this.moveDownNodeBTN, "moveDownNodeBTN");
            this.moveDownNodeBTN.Image = global::CIMap2.Properties.Resources.down;
            this.moveDownNodeBTN.Name = "moveDownNodeBTN";
            this.moveDownNodeBTN.TabStop = false;
            this.moveDownNodeBTN.UseVisualStyleBackColor = true;
            this.moveDownNodeBTN.Click += new System.EventHandler(this.compTreePaneBTN_Click);
            // 
            // moveUpNodeBTN
            // 
            resources.ApplyResources(this.moveUpNodeBTN, "moveUpNodeBTN");
            this.moveUpNodeBTN.Image = global::CIMap2.Properties.Resources.up;
            this.moveUpNodeBTN.Name = "moveUpNodeBTN";
            this.moveUpNodeBTN.TabStop = false;
            this.moveUpNodeBTN.UseVisualStyleBackColor = true;
            this.moveUpNodeBTN.Click += new System.EventHandler(this.compTreePaneBTN_Click);
            // 
            // delNodeBTN
            // 
            resources.ApplyResources(this.delNodeBTN, "delNodeBTN");
            this.delNodeBTN.Image = global::CIMap2.Properties.Resources.delete;
            this.delNodeBTN.Name = "delNodeBTN";
            this.delNodeBTN.TabStop = false;
            this.delNodeBTN.UseVisualStyleBackColor = true;
            this.delNodeBTN.Click += new System.EventHandler(this.compTreePaneBTN_Click);
            // 
            // addNodeBTN
            // 
            resources.ApplyResources(this.addNodeBTN, "addNodeBTN");
            this.addNodeBTN.Image = global::CIMap2.Properties.Resources.newdoc;
            this.addNodeBTN.Name = "addNodeBTN";
            this.addNodeBTN.TabStop = false;
            this.addNodeBTN.UseVisualStyleBackColor = true;
            this.addNodeBTN.Click += new System.EventHandler(this.compTreePaneBTN_Click);
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.editPNL);
            this.splitContainer2.Panel2.Controls.Add(this.tableLayoutPanel5);
            this.splitContainer2.TabStop = false;
            this.splitContainer2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer2_SplitterMoved);
            // 
            // editPNL
            // 
            this.editPNL.Controls.Add(this.editPBX);
            resources.ApplyResources(this.editPNL, "editPNL");
            this.editPNL.Name = "editPNL";
            this.editPNL.SizeChanged += new System.EventHandler(this.editPNL_SizeChanged);
            // 
            // editPBX
            // 
            this.editPBX.ContextMenuStrip = this.contextMenuStrip1;
            resources.ApplyResources(this.editPBX, "editPBX");
            this.editPBX.Name = "editPBX";
            this.editPBX.TabStop = false;
            this.editPBX.Paint += new System.Windows.Forms.PaintEventHandler(this.editPBX_Paint);
            this.editPBX.MouseDown += new System.Windows.Forms.MouseEventHandler(this.editPBX_MouseDown);
            this.editPBX.MouseMove += new System.Windows.Forms.MouseEventHandler(this.editPBX_MouseMove);
            this.editPBX.MouseUp += new System.Windows.Forms.MouseEventHandler(this.editPBX_MouseUp);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newCompCMI,
            this.newUserCMI,
            this.newExternalCMI,
            this.newActionCMI,
            this.toolStripSeparator1,
            this.newBoxCMI,
            this.newLineCMI,
            this.toolStripSeparator3,
            this.copyCMI,
            this.cutCMI,
            this.pasteCMI,
            this.deleteCMI,
            this.toolStripSeparator4,
            this.moveOrderCMI,
            this.toolStripSeparator8,
            this.selConnectElemCMI});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // newCompCMI
            // 
            this.newCompCMI.Name = "newCompCMI";
            resources.ApplyResources(this.newCompCMI, "newCompCMI");
            this.newCompCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // newUserCMI
            // 
            this.newUserCMI.Name = "newUserCMI";
            resources.ApplyResources(this.newUserCMI, "newUserCMI");
            this.newUserCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // newExternalCMI
            // 
            this.newExternalCMI.Name = "newExternalCMI";
            resources.ApplyResources(this.newExternalCMI, "newExternalCMI");
            this.newExternalCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // newActionCMI
            // 
            this.newActionCMI.Name = "newActionCMI";
            resources.ApplyResources(this.newActionCMI, "newActionCMI");
            this.newActionCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // newBoxCMI
            // 
            this.newBoxCMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newBaseCompCMI,
            this.newNoteCMI,
            this.newImageCMI,
            this.toolStripSeparator2,
            this.newDiamondCMI,
            this.newTriangleCMI});
            this.newBoxCMI.Name = "newBoxCMI";
            resources.ApplyResources(this.newBoxCMI, "newBoxCMI");
            // 
            // newBaseCompCMI
            // 
            this.newBaseCompCMI.Name = "newBaseCompCMI";
            resources.ApplyResources(this.newBaseCompCMI, "newBaseCompCMI");
            this.newBaseCompCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // newNoteCMI
            // 
            this.newNoteCMI.Name = "newNoteCMI";
            resources.ApplyResources(this.newNoteCMI, "newNoteCMI");
            this.newNoteCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // newImageCMI
            // 
            this.newImageCMI.Name = "newImageCMI";
            resources.ApplyResources(this.newImageCMI, "newImageCMI");
            this.newImageCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // newDiamondCMI
            // 
            this.newDiamondCMI.Name = "newDiamondCMI";
            resources.ApplyResources(this.newDiamondCMI, "newDiamondCMI");
            this.newDiamondCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // newTriangleCMI
            // 
            this.newTriangleCMI.Name = "newTriangleCMI";
            resources.ApplyResources(this.newTriangleCMI, "newTriangleCMI");
            this.newTriangleCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // newLineCMI
            // 
            this.newLineCMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newLinkCMI,
            this.toolStripSeparator14,
            this.newStraightArrowCMI,
            this.newStraightLinkCMI,
            this.toolStripSeparator15,
            this.newBezierArrowCMI,
            this.newBezierLinkCMI});
            this.newLineCMI.Name = "newLineCMI";
            resources.ApplyResources(this.newLineCMI, "newLineCMI");
            // 
            // newLinkCMI
            // 
            this.newLinkCMI.Name = "newLinkCMI";
            resources.ApplyResources(this.newLinkCMI, "newLinkCMI");
            this.newLinkCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
            // 
            // newStraightArrowCMI
            // 
            this.newStraightArrowCMI.Name = "newStraightArrowCMI";
            resources.ApplyResources(this.newStraightArrowCMI, "newStraightArrowCMI");
            this.newStraightArrowCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // newStraightLinkCMI
            // 
            this.newStraightLinkCMI.Name = "newStraightLinkCMI";
            resources.ApplyResources(this.newStraightLinkCMI, "newStraightLinkCMI");
            this.newStraightLinkCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(this.toolStripSeparator15, "toolStripSeparator15");
            // 
            // newBezierArrowCMI
            // 
            this.newBezierArrowCMI.Name = "newBezierArrowCMI";
            resources.ApplyResources(this.newBezierArrowCMI, "newBezierArrowCMI");
            this.newBezierArrowCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // newBezierLinkCMI
            // 
            this.newBezierLinkCMI.Name = "newBezierLinkCMI";
            resources.ApplyResources(this.newBezierLinkCMI, "newBezierLinkCMI");
            this.newBezierLinkCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // copyCMI
            // 
            this.copyCMI.Name = "copyCMI";
            resources.ApplyResources(this.copyCMI, "copyCMI");
            this.copyCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // cutCMI
            // 
            this.cutCMI.Name = "cutCMI";
            resources.ApplyResources(this.cutCMI, "cutCMI");
            this.cutCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // pasteCMI
            // 
            this.pasteCMI.Name = "pasteCMI";
            resources.ApplyResources(this.pasteCMI, "pasteCMI");
            this.pasteCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // deleteCMI
            // 
            this.deleteCMI.Name = "deleteCMI";
            resources.ApplyResources(this.deleteCMI, "deleteCMI");
            this.deleteCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // moveOrderCMI
            // 
            this.moveOrderCMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.moveFrontCMI,
            this.moveBackCMI});
            this.moveOrderCMI.Name = "moveOrderCMI";
            resources.ApplyResources(this.moveOrderCMI, "moveOrderCMI");
            // 
            // moveFrontCMI
            // 
            this.moveFrontCMI.Name = "moveFrontCMI";
            resources.ApplyResources(this.moveFrontCMI, "moveFrontCMI");
            this.moveFrontCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // moveBackCMI
            // 
            this.moveBackCMI.Name = "moveBackCMI";
            resources.ApplyResources(this.moveBackCMI, "moveBackCMI");
            this.moveBackCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // selConnectElemCMI
            // 
            this.selConnectElemCMI.Name = "selConnectElemCMI";
            resources.ApplyResources(this.selConnectElemCMI, "selConnectElemCMI");
            this.selConnectElemCMI.Click += new System.EventHandler(this.execEditViewContextMenu);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.prop1PNL, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.prop2PNL, 1, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // prop1PNL
            // 
            this.prop1PNL.Controls.Add(this.tableLayoutPanel2);
            this.prop1PNL.Controls.Add(this.dummyLBL);
            resources.ApplyResources(this.prop1PNL, "prop1PNL");
            this.prop1PNL.Name = "prop1PNL";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.splitContainer3, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.releaseBTN);
            this.panel1.Controls.Add(this.entityBTN);
            this.panel1.Controls.Add(this.applyBTN);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // releaseBTN
            // 
            resources.ApplyResources(this.releaseBTN, "releaseBTN");
            this.releaseBTN.Name = "releaseBTN";
            this.releaseBTN.UseVisualStyleBackColor = true;
            this.releaseBTN.Click += new System.EventHandler(this.releaseBTN_Click);
            // 
            // entityBTN
            // 
            resources.ApplyResources(this.entityBTN, "entityBTN");
            this.entityBTN.Name = "entityBTN";
            this.entityBTN.UseVisualStyleBackColor = true;
            this.entityBTN.Click += new System.EventHandler(this.entityBTN_Click);
            // 
            // applyBTN
            // 
            resources.ApplyResources(this.applyBTN, "applyBTN");
            this.applyBTN.Name = "applyBTN";
            this.applyBTN.UseVisualStyleBackColor = true;
            this.applyBTN.Click += new System.EventHandler(this.applyBTN_Click);
            // 
            // splitContainer3
            // 
            resources.ApplyResources(this.splitContainer3, "splitContainer3");
            this.splitContainer3.Name = "splitContainer3";
            this.splitContainer3.Panel1.Controls.Add(this.textTBX);
            this.splitContainer3.Panel2.Controls.Add(this.descTBX);
            this.splitContainer3.TabStop = false;
            // 
            // textTBX
            // 
            resources.ApplyResources(this.textTBX, "textTBX");
            this.textTBX.Name = "textTBX";
            // 
            // descTBX
            // 
            resources.ApplyResources(this.descTBX, "descTBX");
            this.descTBX.Name = "descTBX";
            // 
            // dummyLBL
            // 
            resources.ApplyResources(this.dummyLBL, "dummyLBL");
            this.dummyLBL.Name = "dummyLBL";
            // 
            // prop2PNL
            // 
            this.prop2PNL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.prop2PNL.Controls.Add(this.dupMarkCKB);
            this.prop2PNL.Controls.Add(this.directionCBX);
            this.prop2PNL.Controls.Add(this.fillTransBTN);
            this.prop2PNL.Controls.Add(this.interVerticalBTN);
            this.prop2PNL.Controls.Add(this.interHorizonBTN);
            this.prop2PNL.Controls.Add(this.minHeightBTN);
            this.prop2PNL.Controls.Add(this.minWidthBTN);
            this.prop2PNL.Controls.Add(this.alignBottomBTN);
            this.prop2PNL.Controls.Add(this.alignRightBTN);
            this.prop2PNL.Controls.Add(this.alignVerticalBTN);
            this.prop2PNL.Controls.Add(this.alignHorizonBTN);
            this.prop2PNL.Controls.Add(this.alignUpperBTN);
            this.prop2PNL.Controls.Add(this.alignLeftBTN);
            this.prop2PNL.Controls.Add(this.sameHeightBTN);
            this.prop2PNL.Controls.Add(this.sameWidthBTN);
            this.prop2PNL.Controls.Add(this.typeCBX);
            this.prop2PNL.Controls.Add(this.multiCKB);
            this.prop2PNL.Controls.Add(this.penStyleCBX);
            this.prop2PNL.Controls.Add(this.setDefaultBTN);
            this.prop2PNL.Controls.Add(this.textColorBTN);
            this.prop2PNL.Controls.Add(this.fillColorBTN);
            this.prop2PNL.Controls.Add(this.lineColorBTN);
            resources.ApplyResources(this.prop2PNL, "prop2PNL");
            this.prop2PNL.Name = "prop2PNL";
            // 
            // dupMarkCKB
            // 
            this.dupMarkCKB.Image = global::CIMap2.Properties.Resources.duplicate;
            resources.ApplyResources(this.dupMarkCKB, "dupMarkCKB");
            this.dupMarkCKB.Name = "dupMarkCKB";
            this.dupMarkCKB.TabStop = false;
            this.dupMarkCKB.UseVisualStyleBackColor = true;
            this.dupMarkCKB.CheckedChanged += new System.EventHandler(this.dupMarkCKB_CheckedChanged);
            // 
            // directionCBX
            // 
            this.directionCBX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.directionCBX.FormattingEnabled = true;
            resources.ApplyResources(this.directionCBX, "directionCBX");
            this.directionCBX.Name = "directionCBX";
            this.directionCBX.SelectedIndexChanged += new System.EventHandler(this.directionCBX_SelectedIndexChanged);
            // 
            // fillTransBTN
            // 
            resources.ApplyResources(this.fillTransBTN, "fillTransBTN");
            this.fillTransBTN.Name = "fillTransBTN";
            this.fillTransBTN.TabStop = false;
            this.fillTransBTN.UseVisualStyleBackColor = true;
            this.fillTransBTN.Click += new System.EventHandler(this.fillTransBTN_Click);
            // 
            // interVerticalBTN
            // 
            resources.ApplyResources(this.interVerticalBTN, "interVerticalBTN");
            this.interVerticalBTN.Image = global::CIMap2.Properties.Resources.interVertical;
            this.interVerticalBTN.Name = "interVerticalBTN";
            this.interVerticalBTN.TabStop = false;
            this.interVerticalBTN.UseVisualStyleBackColor = true;
            this.interVerticalBTN.Click += new System.EventHandler(this.execAlignButtons);
            // 
            // interHorizonBTN
            // 
            resources.ApplyResources(this.interHorizonBTN, "interHorizonBTN");
            this.interHorizonBTN.Image = global::CIMap2.Properties.Resources.interHorizon;
            this.interHorizonBTN.Name = "interHorizonBTN";
            this.interHorizonBTN.TabStop = false;
            this.interHorizonBTN.UseVisualStyleBackColor = true;
            this.interHorizonBTN.Click += new System.EventHandler(this.execAlignButtons);
            // 
            // minHeightBTN
            // 
            resources.ApplyResources(this.minHeightBTN, "minHeightBTN");
            this.minHeightBTN.Image = global::CIMap2.Properties.Resources.minHeight;
            this.minHeightBTN.Name = "minHeightBTN";
            this.minHeightBTN.TabStop = false;
            this.minHeightBTN.UseVisualStyleBackColor = true;
            this.minHeightBTN.Click += new System.EventHandler(this.execAlignButtons);
            // 
            // minWidthBTN
            // 
            resources.ApplyResources(this.minWidthBTN, "minWidthBTN");
            this.minWidthBTN.Image = global::CIMap2.Properties.Resources.minWidth;
            this.minWidthBTN.Name = "minWidthBTN";
            this.minWidthBTN.TabStop = false;
            this.minWidthBTN.UseVisualStyleBackColor = true;
            this.minWidthBTN.Click += new System.EventHandler(this.execAlignButtons);
            // 
            // alignBottomBTN
            // 
            resources.ApplyResources(this.alignBottomBTN, "alignBottomBTN");
            this.alignBottomBTN.Image = global::CIMap2.Properties.Resources.alignBottom;
            this.alignBottomBTN.Name = "alignBottomBTN";
            this.alignBottomBTN.TabStop = false;
            this.alignBottomBTN.UseVisualStyleBackColor = true;
            this.alignBottomBTN.Click += new System.EventHandler(this.execAlignButtons);
            // 
            // alignRightBTN
            // 
            resources.ApplyResources(this.alignRightBTN, "alignRightBTN");
            this.alignRightBTN.Image = global::CIMap2.Properties.Resources.alignRight;
            this.alignRightBTN.Name = "alignRightBTN";
            this.alignRightBTN.TabStop = false;
            this.alignRightBTN.UseVisualStyleBackColor = true;
            this.alignRightBTN.Click += new System.EventHandler(this.execAlignButtons);
            // 
            // alignVerticalBTN
            // 
            resources.ApplyResources(this.alignVerticalBTN, "alignVerticalBTN");
            this.alignVerticalBTN.Image = global::CIMap2.Properties.Resources.alignVertival;
            this.alignVerticalBTN.Name = "alignVerticalBTN";
            this.alignVerticalBTN.TabStop = false;
            this.alignVerticalBTN.UseVisualStyleBackColor = true;
            this.alignVerticalBTN.Click += new System.EventHandler(this.execAlignButtons);
            // 
            // alignHorizonBTN
            // 
            resources.ApplyResources(this.alignHorizonBTN, "alignHorizonBTN");
            this.alignHorizonBTN.Image = global::CIMap2.Properties.Resources.alignHorizon;
            this.alignHorizonBTN.Name = "alignHorizonBTN";
            this.alignHorizonBTN.TabStop = false;
            this.alignHorizonBTN.UseVisualStyleBackColor = true;
            this.alignHorizonBTN.Click += new System.EventHandler(this.execAlignButtons);
            // 
            // alignUpperBTN
            // 
            resources.ApplyResources(this.alignUpperBTN, "alignUpperBTN");
            this.alignUpperBTN.Image = global::CIMap2.Properties.Resources.alignTop;
            this.alignUpperBTN.Name = "alignUpperBTN";
            this.alignUpperBTN.TabStop = false;
            this.alignUpperBTN.UseVisualStyleBackColor = true;
            this.alignUpperBTN.Click += new System.EventHandler(this.execAlignButtons);
            // 
            // alignLeftBTN
            // 
            resources.ApplyResources(this.alignLeftBTN, "alignLeftBTN");
            this.alignLeftBTN.Image = global::CIMap2.Properties.Resources.alignLeft;
            this.alignLeftBTN.Name = "alignLeftBTN";
            this.alignLeftBTN.TabStop = false;
            this.alignLeftBTN.UseVisualStyleBackColor = true;
            this.alignLeftBTN.Click += new System.EventHandler(this.execAlignButtons);
            // 
            // sameHeightBTN
            // 
            resources.ApplyResources(this.sameHeightBTN, "sameHeightBTN");
            this.sameHeightBTN.Image = global::CIMap2.Properties.Resources.sameHeight;
            this.sameHeightBTN.Name = "sameHeightBTN";
            this.sameHeightBTN.TabStop = false;
            this.sameHeightBTN.UseVisualStyleBackColor = true;
            this.sameHeightBTN.Click += new System.EventHandler(this.execAlignButtons);
            // 
            // sameWidthBTN
            // 
            resources.ApplyResources(this.sameWidthBTN, "sameWidthBTN");
            this.sameWidthBTN.Image = global::CIMap2.Properties.Resources.sameWidth;
            this.sameWidthBTN.Name = "sameWidthBTN";
            this.sameWidthBTN.TabStop = false;
            this.sameWidthBTN.UseVisualStyleBackColor = true;
            this.sameWidthBTN.Click += new System.EventHandler(this.execAlignButtons);
            // 
            // typeCBX
            // 
            this.typeCBX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeCBX.FormattingEnabled = true;
            resources.ApplyResources(this.typeCBX, "typeCBX");
            this.typeCBX.Name = "typeCBX";
            this.typeCBX.TabStop = false;
            this.typeCBX.SelectedIndexChanged += new System.EventHandler(this.typeCBX_SelectedIndexChanged);
            // 
            // multiCKB
            // 
            this.multiCKB.Image = global::CIMap2.Properties.Resources.multiple;
            resources.ApplyResources(this.multiCKB, "multiCKB");
            this.multiCKB.Name = "multiCKB";
            this.multiCKB.TabStop = false;
            this.multiCKB.UseVisualStyleBackColor = true;
            this.multiCKB.CheckedChanged += new System.EventHandler(this.multiCKB_CheckedChanged);
            // 
            // penStyleCBX
            // 
            this.penStyleCBX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.penStyleCBX.FormattingEnabled = true;
            this.penStyleCBX.Items.AddRange(new object[] {
            resources.GetString("penStyleCBX.Items"),
            resources.GetString("penStyleCBX.Items1"),
            resources.GetString("penStyleCBX.Items2"),
            resources.GetString("penStyleCBX.Items3")});
            resources.ApplyResources(this.penStyleCBX, "penStyleCBX");
            this.penStyleCBX.Name = "penStyleCBX";
            this.penStyleCBX.TabStop = false;
            this.penStyleCBX.SelectedIndexChanged += new System.EventHandler(this.penStyleCBX_SelectedIndexChanged);
            // 
            // setDefaultBTN
            // 
            resources.ApplyResources(this.setDefaultBTN, "setDefaultBTN");
            this.setDefaultBTN.Name = "setDefaultBTN";
            this.setDefaultBTN.TabStop = false;
            this.setDefaultBTN.UseVisualStyleBackColor = true;
            this.setDefaultBTN.Click += new System.EventHandler(this.setDefaultBTN_Click);
            // 
            // textColorBTN
            // 
            resources.ApplyResources(this.textColorBTN, "textColorBTN");
            this.textColorBTN.Name = "textColorBTN";
            this.textColorBTN.TabStop = false;
            this.textColorBTN.UseVisualStyleBackColor = true;
            this.textColorBTN.Click += new System.EventHandler(this.textColorBTN_Click);
            // 
            // fillColorBTN
            // 
            resources.ApplyResources(this.fillColorBTN, "fillColorBTN");
            this.fillColorBTN.Name = "fillColorBTN";
            this.fillColorBTN.TabStop = false;
            this.fillColorBTN.UseVisualStyleBackColor = true;
            this.fillColorBTN.Click += new System.EventHandler(this.fillColorBTN_Click);
            // 
            // lineColorBTN
            // 
            resources.ApplyResources(this.lineColorBTN, "lineColorBTN");
            this.lineColorBTN.Name = "lineColorBTN";
            this.lineColorBTN.TabStop = false;
            this.lineColorBTN.UseVisualStyleBackColor = true;
            this.lineColorBTN.Click += new System.EventHandler(this.lineColorBTN_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.viewMI,
            this.entityMI,
            this.settingMI,
            this.ヘルプToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProjMI,
            this.openProjMI,
            this.saveProjMI,
            this.saveAsMI,
            this.toolStripSeparator6,
            this.saveListMI,
            this.toolStripSeparator7,
            this.pageSettingMI,
            this.previewMI,
            this.printMI});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            resources.ApplyResources(this.FileToolStripMenuItem, "FileToolStripMenuItem");
            // 
            // newProjMI
            // 
            this.newProjMI.Name = "newProjMI";
            resources.ApplyResources(this.newProjMI, "newProjMI");
            this.newProjMI.Click += new System.EventHandler(this.execFileMenu);
            // 
            // openProjMI
            // 
            this.openProjMI.Name = "openProjMI";
            resources.ApplyResources(this.openProjMI, "openProjMI");
            this.openProjMI.Click += new System.EventHandler(this.execFileMenu);
            // 
            // saveProjMI
            // 
            this.saveProjMI.Name = "saveProjMI";
            resources.ApplyResources(this.saveProjMI, "saveProjMI");
            this.saveProjMI.Click += new System.EventHandler(this.execFileMenu);
            // 
            // saveAsMI
            // 
            this.saveAsMI.Name = "saveAsMI";
            resources.ApplyResources(this.saveAsMI, "saveAsMI");
            this.saveAsMI.Click += new System.EventHandler(this.execFileMenu);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // saveListMI
            // 
            this.saveListMI.Name = "saveListMI";
            resources.ApplyResources(this.saveListMI, "saveListMI");
            this.saveListMI.Click += new System.EventHandler(this.execFileMenu);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // pageSettingMI
            // 
            this.pageSettingMI.Name = "pageSettingMI";
            resources.ApplyResources(this.pageSettingMI, "pageSettingMI");
            this.pageSettingMI.Click += new System.EventHandler(this.execFileMenu);
            // 
            // previewMI
            // 
            this.previewMI.Name = "previewMI";
            resources.ApplyResources(this.previewMI, "previewMI");
            this.previewMI.Click += new System.EventHandler(this.execFileMenu);
            // 
            // printMI
            // 
            this.printMI.Name = "printMI";
            resources.ApplyResources(this.printMI, "printMI");
            this.printMI.Click += new System.EventHandler(this.execFileMenu);
            // 
            // viewMI
            // 
            this.viewMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewAllMI,
            this.zoomInMI,
            this.zoomOutMI,
            this.toolStripSeparator11,
            this.dispUnAssignMI});
            this.viewMI.Name = "viewMI";
            resources.ApplyResources(this.viewMI, "viewMI");
            // 
            // viewAllMI
            // 
            this.viewAllMI.Name = "viewAllMI";
            resources.ApplyResources(this.viewAllMI, "viewAllMI");
            this.viewAllMI.Click += new System.EventHandler(this.execViewMenu);
            // 
            // zoomInMI
            // 
            this.zoomInMI.Name = "zoomInMI";
            resources.ApplyResources(this.zoomInMI, "zoomInMI");
            this.zoomInMI.Click += new System.EventHandler(this.execViewMenu);
            // 
            // zoomOutMI
            // 
            this.zoomOutMI.Name = "zoomOutMI";
            resources.ApplyResources(this.zoomOutMI, "zoomOutMI");
            this.zoomOutMI.Click += new System.EventHandler(this.execViewMenu);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
            // 
            // dispUnAssignMI
            // 
            this.dispUnAssignMI.CheckOnClick = true;
            this.dispUnAssignMI.Name = "dispUnAssignMI";
            resources.ApplyResources(this.dispUnAssignMI, "dispUnAssignMI");
            this.dispUnAssignMI.Click += new System.EventHandler(this.execViewMenu);
            // 
            // entityMI
            // 
            this.entityMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.compEntityMI,
            this.userEntityMI,
            this.externalEntityMI,
            this.actionEntityMI,
            this.toolStripSeparator13,
            this.imageEntityMI});
            this.entityMI.Name = "entityMI";
            resources.ApplyResources(this.entityMI, "entityMI");
            // 
            // compEntityMI
            // 
            this.compEntityMI.Name = "compEntityMI";
            resources.ApplyResources(this.compEntityMI, "compEntityMI");
            this.compEntityMI.Click += new System.EventHandler(this.execEntityMenu);
            // 
            // userEntityMI
            // 
            this.userEntityMI.Name = "userEntityMI";
            resources.ApplyResources(this.userEntityMI, "userEntityMI");
            this.userEntityMI.Click += new System.EventHandler(this.execEntityMenu);
            // 
            // externalEntityMI
            // 
            this.externalEntityMI.Name = "externalEntityMI";
            resources.ApplyResources(this.externalEntityMI, "externalEntityMI");
            this.externalEntityMI.Click += new System.EventHandler(this.execEntityMenu);
            // 
            // actionEntityMI
            // 
            this.actionEntityMI.Name = "actionEntityMI";
            resources.ApplyResources(this.actionEntityMI, "actionEntityMI");
            this.actionEntityMI.Click += new System.EventHandler(this.execEntityMenu);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
            // 
            // imageEntityMI
            // 
            this.imageEntityMI.Name = "imageEntityMI";
            resources.ApplyResources(this.imageEntityMI, "imageEntityMI");
            this.imageEntityMI.Click += new System.EventHandler(this.execEntityMenu);
            // 
            // settingMI
            // 
            this.settingMI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setInitValueMI});
            this.settingMI.Name = "settingMI";
            resources.ApplyResources(this.settingMI, "settingMI");
            // 
            // setInitValueMI
            // 
            this.setInitValueMI.Name = "setInitValueMI";
            resources.ApplyResources(this.setInitValueMI, "setInitValueMI");
            this.setInitValueMI.Click += new System.EventHandler(this.execSettingMenu);
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpMI,
            this.aboutMI});
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            resources.ApplyResources(this.ヘルプToolStripMenuItem, "ヘルプToolStripMenuItem");
            // 
            // helpMI
            // 
            this.helpMI.Name = "helpMI";
            resources.ApplyResources(this.helpMI, "helpMI");
            this.helpMI.Click += new System.EventHandler(this.execHelpMenu);
            // 
            // aboutMI
            // 
            this.aboutMI.Name = "aboutMI";
            resources.ApplyResources(this.aboutMI, "aboutMI");
            this.aboutMI.Click += new System.EventHandler(this.execHelpMenu);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.splitContainer1, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.tabButtonsPNL);
            this.panel2.Controls.Add(this.tabPBX);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tabButtonsPNL
            // 
            this.tabButtonsPNL.BackColor = System.Drawing.SystemColors.ControlDark;
            this.tabButtonsPNL.Controls.Add(this.lastTabBTN);
            this.tabButtonsPNL.Controls.Add(this.rightTabBTN);
            this.tabButtonsPNL.Controls.Add(this.leftTabBTN);
            this.tabButtonsPNL.Controls.Add(this.firstTabBTN);
            resources.ApplyResources(this.tabButtonsPNL, "tabButtonsPNL");
            this.tabButtonsPNL.Name = "tabButtonsPNL";
            // 
            // lastTabBTN
            // 
            this.lastTabBTN.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.lastTabBTN, "lastTabBTN");
            this.lastTabBTN.Image = global::CIMap2.Properties.Resources.right0;
            this.lastTabBTN.Name = "lastTabBTN";
            this.lastTabBTN.TabStop = false;
            this.lastTabBTN.UseVisualStyleBackColor = false;
            this.lastTabBTN.Click += new System.EventHandler(this.tabPaneBTN_Click);
            // 
            // rightTabBTN
            // 
            this.rightTabBTN.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.rightTabBTN, "rightTabBTN");
            this.rightTabBTN.Image = global::CIMap2.Properties.Resources.right1;
            this.rightTabBTN.Name = "rightTabBTN";
            this.rightTabBTN.TabStop = false;
            this.rightTabBTN.UseVisualStyleBackColor = false;
            this.rightTabBTN.Click += new System.EventHandler(this.tabPaneBTN_Click);
            // 
            // leftTabBTN
            // 
            this.leftTabBTN.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.leftTabBTN, "leftTabBTN");
            this.leftTabBTN.Image = global::CIMap2.Properties.Resources.left1;
            this.leftTabBTN.Name = "leftTabBTN";
            this.leftTabBTN.TabStop = false;
            this.leftTabBTN.UseVisualStyleBackColor = false;
            this.leftTabBTN.Click += new System.EventHandler(this.tabPaneBTN_Click);
            // 
            // firstTabBTN
            // 
            this.firstTabBTN.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.firstTabBTN, "firstTabBTN");
            this.firstTabBTN.Image = global::CIMap2.Properties.Resources.left0;
            this.firstTabBTN.Name = "firstTabBTN";
            this.firstTabBTN.TabStop = false;
            this.firstTabBTN.UseVisualStyleBackColor = false;
            this.firstTabBTN.Click += new System.EventHandler(this.tabPaneBTN_Click);
            // 
            // tabPBX
            // 
            this.tabPBX.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.tabPBX, "tabPBX");
            this.tabPBX.Name = "tabPBX";
            this.tabPBX.TabStop = false;
            this.tabPBX.SizeChanged += new System.EventHandler(this.tabPBX_SizeChanged);
            this.tabPBX.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPBX_Paint);
            this.tabPBX.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tabPBX_MouseClick);
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProjTMI,
            this.openProjTMI,
            this.saveProjTMI,
            this.toolStripSeparator9,
            this.viewAllTMI,
            this.zoomInTMI,
            this.zoomOutTMI,
            this.dispUnAssignTMI,
            this.toolStripSeparator10,
            this.compEntityTMI,
            this.userEntityTMI,
            this.externalEntityTMI,
            this.actionEntityTMI,
            this.imageEntityTMI,
            this.toolStripSeparator12});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // newProjTMI
            // 
            this.newProjTMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newProjTMI.Image = global::CIMap2.Properties.Resources.newdoc;
            resources.ApplyResources(this.newProjTMI, "newProjTMI");
            this.newProjTMI.Name = "newProjTMI";
            this.newProjTMI.Click += new System.EventHandler(this.execFileMenu);
            // 
            // openProjTMI
            // 
            this.openProjTMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openProjTMI.Image = global::CIMap2.Properties.Resources.open;
            resources.ApplyResources(this.openProjTMI, "openProjTMI");
            this.openProjTMI.Name = "openProjTMI";
            this.openProjTMI.Click += new System.EventHandler(this.execFileMenu);
            // 
            // saveProjTMI
            // 
            this.saveProjTMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveProjTMI.Image = global::CIMap2.Properties.Resources.save;
            resources.ApplyResources(this.saveProjTMI, "saveProjTMI");
            this.saveProjTMI.Name = "saveProjTMI";
            this.saveProjTMI.Click += new System.EventHandler(this.execFileMenu);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // viewAllTMI
            // 
            this.viewAllTMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.viewAllTMI.Image = global::CIMap2.Properties.Resources.viewall;
            resources.ApplyResources(this.viewAllTMI, "viewAllTMI");
            this.viewAllTMI.Name = "viewAllTMI";
            this.viewAllTMI.Click += new System.EventHandler(this.execViewMenu);
            // 
            // zoomInTMI
            // 
            this.zoomInTMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomInTMI.Image = global::CIMap2.Properties.Resources.zoomin;
            resources.ApplyResources(this.zoomInTMI, "zoomInTMI");
            this.zoomInTMI.Name = "zoomInTMI";
            this.zoomInTMI.Click += new System.EventHandler(this.execViewMenu);
            // 
            // zoomOutTMI
            // 
            this.zoomOutTMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomOutTMI.Image = global::CIMap2.Properties.Resources.zoomout;
            resources.ApplyResources(this.zoomOutTMI, "zoomOutTMI");
            this.zoomOutTMI.Name = "zoomOutTMI";
            this.zoomOutTMI.Click += new System.EventHandler(this.execViewMenu);
            // 
            // dispUnAssignTMI
            // 
            this.dispUnAssignTMI.CheckOnClick = true;
            this.dispUnAssignTMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dispUnAssignTMI.Image = global::CIMap2.Properties.Resources.dispNoEntity;
            resources.ApplyResources(this.dispUnAssignTMI, "dispUnAssignTMI");
            this.dispUnAssignTMI.Name = "dispUnAssignTMI";
            this.dispUnAssignTMI.Click += new System.EventHandler(this.execViewMenu);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // compEntityTMI
            // 
            this.compEntityTMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.compEntityTMI.Image = global::CIMap2.Properties.Resources.component;
            resources.ApplyResources(this.compEntityTMI, "compEntityTMI");
            this.compEntityTMI.Name = "compEntityTMI";
            this.compEntityTMI.Click += new System.EventHandler(this.execEntityMenu);
            // 
            // userEntityTMI
            // 
            this.userEntityTMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.userEntityTMI.Image = global::CIMap2.Properties.Resources.user;
            resources.ApplyResources(this.userEntityTMI, "userEntityTMI");
            this.userEntityTMI.Name = "userEntityTMI";
            this.userEntityTMI.Click += new System.EventHandler(this.execEntityMenu);
            // 
            // externalEntityTMI
            // 
            this.externalEntityTMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.externalEntityTMI.Image = global::CIMap2.Properties.Resources.external;
            resources.ApplyResources(this.externalEntityTMI, "externalEntityTMI");
            this.externalEntityTMI.Name = "externalEntityTMI";
            this.externalEntityTMI.Click += new System.EventHandler(this.execEntityMenu);
            // 
            // actionEntityTMI
            // 
            this.actionEntityTMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.actionEntityTMI.Image = global::CIMap2.Properties.Resources.action;
            resources.ApplyResources(this.actionEntityTMI, "actionEntityTMI");
            this.actionEntityTMI.Name = "actionEntityTMI";
            this.actionEntityTMI.Click += new System.EventHandler(this.execEntityMenu);
            // 
            // imageEntityTMI
            // 
            this.imageEntityTMI.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.imageEntityTMI.Image = global::CIMap2.Properties.Resources.image;
            resources.ApplyResources(this.imageEntityTMI, "imageEntityTMI");
            this.imageEntityTMI.Name = "imageEntityTMI";
            this.imageEntityTMI.Click += new System.EventHandler(this.execEntityMenu);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
            // 
            // CIMapForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.tableLayoutPanel3);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "CIMapForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CIMapForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CIMapForm_FormClosed);
            this.Load += new System.EventHandler(this.CIMapForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CIMapForm_KeyUp);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tvButtonsPNL.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.editPNL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editPBX)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.prop1PNL.ResumeLayout(false);
            this.prop1PNL.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            this.prop2PNL.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tabButtonsPNL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabPBX)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel tvButtonsPNL;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.PictureBox tabPBX;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newProjMI;
        private System.Windows.Forms.ToolStripMenuItem openProjMI;
        private System.Windows.Forms.ToolStripMenuItem saveProjMI;
        private System.Windows.Forms.ToolStripMenuItem saveAsMI;
        private System.Windows.Forms.Button lastTabBTN;
        private System.Windows.Forms.Button rightTabBTN;
        private System.Windows.Forms.Button leftTabBTN;
        private System.Windows.Forms.Button firstTabBTN;
        private System.Windows.Forms.Button moveDownNodeBTN;
        private System.Windows.Forms.Button moveUpNodeBTN;
        private System.Windows.Forms.Button delNodeBTN;
        private System.Windows.Forms.Button addNodeBTN;
        internal System.Windows.Forms.TreeView treeView1;
        internal System.Windows.Forms.PictureBox editPBX;
        internal System.Windows.Forms.Panel editPNL;
        private System.Windows.Forms.ToolStripMenuItem viewMI;
        private System.Windows.Forms.ToolStripMenuItem viewAllMI;
        private System.Windows.Forms.ToolStripMenuItem zoomInMI;
        private System.Windows.Forms.ToolStripMenuItem zoomOutMI;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem newBoxCMI;
        private System.Windows.Forms.ToolStripMenuItem newLineCMI;
        private System.Windows.Forms.ToolStripMenuItem newLinkCMI;
        internal System.Windows.Forms.OpenFileDialog openFileDialog1;
        internal System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Button setDefaultBTN;
        private System.Windows.Forms.Button textColorBTN;
        private System.Windows.Forms.Button fillColorBTN;
        private System.Windows.Forms.Button lineColorBTN;
        internal System.Windows.Forms.Panel prop1PNL;
        internal System.Windows.Forms.Panel prop2PNL;
        internal System.Windows.Forms.ComboBox penStyleCBX;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem copyCMI;
        private System.Windows.Forms.ToolStripMenuItem cutCMI;
        private System.Windows.Forms.ToolStripMenuItem pasteCMI;
        private System.Windows.Forms.ToolStripMenuItem deleteCMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem moveOrderCMI;
        private System.Windows.Forms.ToolStripMenuItem moveFrontCMI;
        private System.Windows.Forms.ToolStripMenuItem moveBackCMI;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.FontDialog fontDialog1;
        private System.Windows.Forms.ToolStripMenuItem settingMI;
        private System.Windows.Forms.Button pasteNodeBTN;
        private System.Windows.Forms.Button cutNodeBTN;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem saveListMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem pageSettingMI;
        private System.Windows.Forms.ToolStripMenuItem previewMI;
        private System.Windows.Forms.ToolStripMenuItem printMI;
        private System.Drawing.Printing.PrintDocument printDocument1;
        internal System.Windows.Forms.Label dummyLBL;
        internal System.Windows.Forms.CheckBox multiCKB;
        internal System.Windows.Forms.ComboBox typeCBX;
        private System.Windows.Forms.ToolStripMenuItem ヘルプToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMI;
        private System.Windows.Forms.ToolStripMenuItem aboutMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem selConnectElemCMI;
        private System.Windows.Forms.ToolStripMenuItem entityMI;
        private System.Windows.Forms.ToolStripMenuItem userEntityMI;
        private System.Windows.Forms.ToolStripMenuItem externalEntityMI;
        private System.Windows.Forms.ToolStripMenuItem actionEntityMI;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton newProjTMI;
        private System.Windows.Forms.ToolStripButton openProjTMI;
        private System.Windows.Forms.ToolStripButton saveProjTMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton viewAllTMI;
        private System.Windows.Forms.ToolStripButton zoomInTMI;
        private System.Windows.Forms.ToolStripButton zoomOutTMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem dispUnAssignMI;
        private System.Windows.Forms.ToolStripButton dispUnAssignTMI;
        private System.Windows.Forms.ToolStripButton userEntityTMI;
        private System.Windows.Forms.ToolStripButton externalEntityTMI;
        private System.Windows.Forms.ToolStripButton actionEntityTMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.Panel panel2;
        internal System.Windows.Forms.Panel tabButtonsPNL;
        private System.Windows.Forms.Button alignVerticalBTN;
        private System.Windows.Forms.Button alignHorizonBTN;
        private System.Windows.Forms.Button alignUpperBTN;
        private System.Windows.Forms.Button alignLeftBTN;
        private System.Windows.Forms.Button sameHeightBTN;
        private System.Windows.Forms.Button sameWidthBTN;
        private System.Windows.Forms.ToolStripMenuItem compEntityMI;
        private System.Windows.Forms.ToolStripButton compEntityTMI;
        private System.Windows.Forms.Button alignRightBTN;
        private System.Windows.Forms.Button alignBottomBTN;
        private System.Windows.Forms.Button minHeightBTN;
        private System.Windows.Forms.Button minWidthBTN;
        private System.Windows.Forms.ToolStripMenuItem newImageCMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem imageEntityMI;
        private System.Windows.Forms.ToolStripButton imageEntityTMI;
        private System.Windows.Forms.ToolStripMenuItem newStraightArrowCMI;
        private System.Windows.Forms.ToolStripMenuItem newStraightLinkCMI;
        private System.Windows.Forms.ToolStripMenuItem newBezierArrowCMI;
        private System.Windows.Forms.ToolStripMenuItem newBezierLinkCMI;
        private System.Windows.Forms.Button interVerticalBTN;
        private System.Windows.Forms.Button interHorizonBTN;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.Button fillTransBTN;
        private System.Windows.Forms.ToolStripMenuItem setInitValueMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem newDiamondCMI;
        private System.Windows.Forms.ToolStripMenuItem newTriangleCMI;
        internal System.Windows.Forms.ComboBox directionCBX;
        private System.Windows.Forms.ToolStripMenuItem newCompCMI;
        private System.Windows.Forms.ToolStripMenuItem newUserCMI;
        private System.Windows.Forms.ToolStripMenuItem newExternalCMI;
        private System.Windows.Forms.ToolStripMenuItem newActionCMI;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem newBaseCompCMI;
        private System.Windows.Forms.ToolStripMenuItem newNoteCMI;
        internal System.Windows.Forms.CheckBox dupMarkCKB;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        internal System.Windows.Forms.Button releaseBTN;
        internal System.Windows.Forms.Button entityBTN;
        internal System.Windows.Forms.Button applyBTN;
        internal System.Windows.Forms.TextBox textTBX;
        internal System.Windows.Forms.TextBox descTBX;
        internal System.Windows.Forms.SplitContainer splitContainer1;
        internal System.Windows.Forms.SplitContainer splitContainer2;
        internal System.Windows.Forms.SplitContainer splitContainer3;
    }
}
