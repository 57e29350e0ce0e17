/*
 * CIMapForm is the main window. It turns WinForms events from the menu bar, toolbar, canvas
 * context menu, component tree, tab strip and property controls into calls on one shared Common
 * object, comm, and on the panes it holds: tabPane, editPane, compTreePane, propPane, undoStack
 * and clipStack. Menu items and toolbar buttons with the same meaning share one handler, which
 * tells them apart by comparing the sender with the designer fields. Nearly every handler ends
 * with Refresh, which invalidates the two owner-drawn picture boxes so painting goes back through
 * tabPane.paint and editPane.paint. The constructor has to build comm before any handler runs,
 * because every handler reaches the program state through it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using CIMap2.Properties;

namespace CIMap2
{
    public partial class CIMapForm : Form
    {
        /// <summary>
        /// The one link from this form to the program state; it is created in the constructor and
        /// read by every handler below.
        /// </summary>
        private Common comm;

        public CIMapForm()
        {
            // Builds all designer controls first, so directionCBX, the property panels and the
            // menu fields exist before the steps below touch them.
            InitializeComponent();

            // The direction list is rebuilt from ElemSide values 0 to Undefined, so a combo index is
            // the same number as the ElemSide value it shows.
            directionCBX.Items.Clear();
            for (int i = 0; i <= (int)ElemSide.Undefined; i++)
            {
                directionCBX.Items.Add(Common.elemSide2string((ElemSide)i));
            }
            // Common is given this form. Several designer controls are declared internal, such as
            // treeView1, editPBX, the property panels and the text boxes, so other classes in the
            // assembly can reach them through the form.
            comm = new Common(this);
            // Both property panels start hidden and setMenu(false) disables the tab-dependent
            // commands, because no project tab is open yet.
            prop1PNL.Visible = false;
            prop2PNL.Visible = false;
            setMenu(false);
        }

        /// <summary>
        /// Mono's Invalidate(true) reaches only the form's direct children, so the owner-drawn
        /// canvas and tab strip are invalidated here as well.
        /// </summary>
        public override void Refresh()
        {
            editPBX.Invalidate();
            tabPBX.Invalidate();
            base.Refresh();
        }

        // load and closed
        private void CIMapForm_Load(object sender, EventArgs e)
        {
            // load application settingss
            Rectangle bound = comm.FormBoundsInit;
            // Restores the window position and size from comm.FormBoundsInit before the splitters
            // are placed inside it.
            SetBounds(bound.X, bound.Y, bound.Size.Width, bound.Size.Height);

            // set sub-window layouts
            splitContainer1.SplitterDistance = comm.componentTreeWidth;
            // Splitter positions come from comm, so the tree width, edit-view height and name-box
            // width follow the stored layout.
            splitContainer2.SplitterDistance = comm.editViewHeight;
            splitContainer3.SplitterDistance = comm.nameTextWidth;
            // GetCommandLineArgs puts the program path at index 0, so the loop starts at 1 and
            // opens each further argument as its own project. For example, launching with two file
            // names gives three args and opens two tabs.
            string[] args = Environment.GetCommandLineArgs();
            for (int i = 1; i < args.Count(); i++)
            {
                comm.tabPane.openProject(args[i]);
            }
        }

        private void CIMapForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs only after FormClosing has let the close go on, so an aborted close does not
            // save the parameters.
            comm.saveParameter();
        }

        /// <summary>
        /// Retry means one tab was closed, so tabPane.FormClosing is asked again until it returns
        /// something other than Retry. Abort cancels and leaves the form open. Any other result
        /// lets the close go on.
        /// </summary>
        private void CIMapForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult res = comm.tabPane.FormClosing();
            while (res == DialogResult.Retry)
            {
                // Repaints between rounds, so the tab strip shows the tab that was just closed
                // before the next tab is asked.
                Refresh();
                res = comm.tabPane.FormClosing();
            }
            if (res == DialogResult.Abort)
            {
                e.Cancel = true;
                Refresh();
            }
        }

        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Keeps the lower property area at least PROPMINH pixels high. If the splitter is
            // dragged lower, it is pushed back to height minus PROPMINH.
            if (splitContainer2.Panel2.Height < Common.PROPMINH)
            {
                splitContainer2.SplitterDistance = splitContainer2.Height - Common.PROPMINH;
            }
        }

        public void setContextMenu(int selCount)
        {
            // Copy, cut and delete need at least one selected element. Move-order and
            // select-connected are enabled only when exactly one element is selected.
            if (selCount == 0)
            {
                copyCMI.Enabled = false;
                cutCMI.Enabled = false;
                deleteCMI.Enabled = false;
                moveOrderCMI.Enabled = false;
                selConnectElemCMI.Enabled = false;
            }
            else
            {
                copyCMI.Enabled = true;
                cutCMI.Enabled = true;
                deleteCMI.Enabled = true;
                // With two or more elements selected, copy, cut and delete stay enabled, but
                // move-order and select-connected are turned off.
                if (selCount == 1)
                {
                    moveOrderCMI.Enabled = true;
                    selConnectElemCMI.Enabled = true;
                }
                else
                {
                    moveOrderCMI.Enabled = false;
                    selConnectElemCMI.Enabled = false;
                }
            }
            // Paste depends only on the clip stack and not on the selection. For example, selCount
            // 3 with an empty clip stack enables copy, cut and delete but not paste.
            if (comm.clipStack.getClipElemsCount() > 0)
            {
                pasteCMI.Enabled = true;
            }
            else
            {
                pasteCMI.Enabled = false;
            }
        }

        // set menus and buttions
        public void setMenu(bool tabExist)
        {
            // file menu
            saveAsMI.Enabled = tabExist;
            // Every save, list, page-setting, preview and print command follows tabExist. The
            // new-project and open-project commands are never touched here, so starting or opening
            // a project stays possible with no tab open.
            saveProjMI.Enabled = tabExist;
            saveProjTMI.Enabled = tabExist;
            saveListMI.Enabled = tabExist;
            pageSettingMI.Enabled = tabExist;
            previewMI.Enabled = tabExist;
            printMI.Enabled = tabExist;
            // view menu
            viewMI.Enabled = tabExist;
            // Disabling viewMI covers its drop-down items, but the toolbar buttons are separate
            // items and have to be set one by one.
            viewAllTMI.Enabled = tabExist;
            zoomInTMI.Enabled = tabExist;
            zoomOutTMI.Enabled = tabExist;
            dispUnAssignTMI.Enabled = tabExist;
            // entity menu
            entityMI.Enabled = tabExist;
            // The five entity toolbar buttons mirror the disabled entityMI menu for the same
            // reason.
            compEntityTMI.Enabled = tabExist;
            userEntityTMI.Enabled = tabExist;
            externalEntityTMI.Enabled = tabExist;
            actionEntityTMI.Enabled = tabExist;
            imageEntityTMI.Enabled = tabExist;
            // setting menu
            settingMI.Enabled = tabExist;
            // tabPane and compTreePane
            tabButtonsPNL.Visible = tabExist;
            // The tab navigation buttons and the tree edit buttons are hidden, not just disabled,
            // while no tab exists.
            tvButtonsPNL.Visible = tabExist;
        }

        // File menu
        private void execFileMenu(object _sender, EventArgs e)
        {
            // The cast to ToolStripItem works because both the File menu items and the toolbar
            // buttons are ToolStripItems wired to this handler.
            ToolStripItem sender = (ToolStripItem)_sender;

            if (sender == newProjMI || sender == newProjTMI)
            {
                comm.tabPane.newProject();
            }
            else if (sender == openProjMI || sender == openProjTMI)
            {
                comm.tabPane.openProject(null);
            }
            else if (sender == pageSettingMI)
            {
                // Page setting needs only printDocument1, so it runs even without a current tab.
                comm.pageSetting(printDocument1);
            }
            else
            {
                // Every remaining command works on the current tab and does nothing when
                // curTabInfo is null.
                if (comm.curTabInfo != null)
                {
                    if (sender == saveProjMI || sender == saveProjTMI)
                    {
                        // The Save command passes true to saveProject and Save As passes false;
                        // both act on the same tab object.
                        comm.curTabInfo.saveProject(true);
                    }
                    else if (sender == saveAsMI)
                    {
                        comm.curTabInfo.saveProject(false);
                    }
                    else if (sender == saveListMI)
                    {
                        comm.curTabInfo.saveList();
                    }
                    else if (sender == previewMI)
                    {
                        comm.curTabInfo.printPreview(printDocument1);
                    }
                    else if (sender == printMI)
                    {
                        comm.curTabInfo.printProject(printDocument1);
                    }
                }
            }
            Refresh();
        }

        // view menu
        private void execViewMenu(object _sender, EventArgs e)
        {
            ToolStripItem sender = (ToolStripItem)_sender;

            // Zoom and view-all go straight to editPane; each one has a menu item and a toolbar
            // twin.
            if (sender == viewAllMI || sender == viewAllTMI)
            {
                comm.editPane.viewAll();
            }
            else if (sender == zoomInMI || sender == zoomInTMI)
            {
                comm.editPane.zoomIn();
            }
            else if (sender == zoomOutMI || sender == zoomOutTMI)
            {
                comm.editPane.zoomOut();
            }
            else if (sender == dispUnAssignMI)
            {
                // CheckOnClick has already flipped the clicked item's Checked before Click is
                // raised. That value is copied to the twin item and to comm.dispUnAssigned, which
                // keeps the menu check, the toolbar check and the setting in step.
                comm.dispUnAssigned = dispUnAssignTMI.Checked = dispUnAssignMI.Checked;
            }
            else if (sender == dispUnAssignTMI)
            {
                comm.dispUnAssigned = dispUnAssignMI.Checked = dispUnAssignTMI.Checked;
            }
            Refresh();
        }

        // entity menu
        private void execEntityMenu(object _sender, EventArgs e)
        {
            ToolStripItem sender = (ToolStripItem)_sender;
            // When no branch matches, type stays Undefined and is still passed on to the current
            // tab.
            EntityType type = EntityType.Undefined;

            if (sender == userEntityMI || sender == userEntityTMI)
            {
                type = EntityType.User;
            }
            else if (sender == externalEntityMI || sender == externalEntityTMI)
            {
                type = EntityType.ExternalSystem;
            }
            else if (sender == actionEntityMI || sender == actionEntityTMI)
            {
                type = EntityType.Interaction;
            }
            else if (sender == compEntityMI || sender == compEntityTMI)
            {
                type = EntityType.Component;
            }
            else if (sender == imageEntityMI || sender == imageEntityTMI)
            {
                type = EntityType.Image;
            }

            // The entity command goes to the current tab only; with no tab the click just
            // repaints.
            if (comm.curTabInfo != null)
            {
                comm.curTabInfo.execEntityMenu(type);
            }

            Refresh();
        }

        // setting menu
        private void execSettingMenu(object _sender, EventArgs e)
        {
            ToolStripItem sender = (ToolStripItem)_sender;

            if (sender == setInitValueMI)
            {
                // The dialog edits tempDefault, so the live defaults change only when the user
                // confirms.
                SettingForm dialog = new SettingForm(comm);

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // On OK, tempDefault is copied into currentDefault, and also into
                    // systemDefault when setSystemCB is checked; Cancel leaves both untouched.
                    dialog.tempDefault.CopyTo(comm.currentDefault);
                    if(dialog.setSystemCB.Checked)
                    {
                        dialog.tempDefault.CopyTo(comm.systemDefault);
                    }
                    Refresh();
                }
                // ShowDialog does not dispose a modal form, so it is disposed here after its
                // values have been read.
                dialog.Dispose();
            }
            Refresh();
        }

        // help menu
        private void execHelpMenu(object _sender, EventArgs e)
        {
            ToolStripItem sender = (ToolStripItem)_sender;

            if (sender == helpMI)
            {
                string path = Application.ExecutablePath;
                // Keeps the executable's folder with its trailing directory separator, so the help
                // file name can be appended directly.
                path = path.Substring(0, path.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                // For example, an executable at C:\app\CIMap2.exe gives C:\app\, and the help file
                // name from the resources is appended to that.
                path += Resources.S_helpfile;
                if (System.IO.File.Exists(path))
                {
                    // Mono cannot open a document by itself; xdg-open does it there.
                    if (Environment.OSVersion.Platform == PlatformID.Unix)
                        System.Diagnostics.Process.Start("xdg-open", path);
                    else
                        System.Diagnostics.Process.Start(path);
                }
                else
                {
                    // A missing help file shows an error instead of starting a process.
                    Common.ShowError(Resources.E_NoHelpFile);
                }
            }
            else if (sender == aboutMI)
            {
                AboutForm dialog = new AboutForm();
                // The About dialog's label is filled from Common.APPL_VERSION before it is shown
                // centred on this form.
                dialog.label1.Text = Common.APPL_VERSION;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowDialog();
                dialog.Dispose();
            }
            Refresh();
        }

        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (comm.curTabInfo != null)
            {
                // The print document raises PrintPage for each page, and the current tab draws
                // that page through the event args; with no tab nothing is drawn.
                comm.curTabInfo.printPage(e);
                Refresh();
            }
        }

        private void tabPBX_Paint(object sender, PaintEventArgs e)
        {
            // The tab strip is owner-drawn: tabPane paints it with the control's Graphics.
            comm.tabPane.paint(e.Graphics);
        }

        private void tabPBX_SizeChanged(object sender, EventArgs e)
        {
            // tabPane is given the new strip size and the strip is then repainted.
            comm.tabPane.sizeChanged(tabPBX.Size);
            Refresh();
        }

        private void tabPBX_MouseClick(object sender, MouseEventArgs e)
        {
            // tabPane turns the click position into its own action, and the repaint shows the
            // result.
            comm.tabPane.mouseClick(e);
            Refresh();
        }

        private void tabPaneBTN_Click(object _sender, EventArgs e)
        {
            Button sender = (Button)_sender;

            // The four navigation buttons share this handler and map to first, previous, next and
            // last tab.
            if (sender == firstTabBTN)
            {
                comm.tabPane.moveFirstTab();
            }
            else if (sender == leftTabBTN)
            {
                comm.tabPane.moveLeftTab();
            }
            else if (sender == rightTabBTN)
            {
                comm.tabPane.moveRightTab();
            }
            else if (sender == lastTabBTN)
            {
                comm.tabPane.moveLastTab();
            }
            Refresh();
        }

        private void compTreePaneBTN_Click(object _sender, EventArgs e)
        {
            Button sender = (Button)_sender;

            if (sender == addNodeBTN)
            {
                // A new node is a freshly built Component entity handed to compTreePane.
                comm.compTreePane.addNode(new Entity(comm, EntityType.Component, 0));
            }
            else if (sender == delNodeBTN)
            {
                comm.compTreePane.deleteNode();
            }
            else if (sender == moveUpNodeBTN)
            {
                comm.compTreePane.moveUpNode();
            }
            else if (sender == moveDownNodeBTN)
            {
                comm.compTreePane.moveDownNode();
            }
            else if (sender == cutNodeBTN)
            {
                comm.compTreePane.cutNode();
            }
            else if (sender == pasteNodeBTN)
            {
                comm.compTreePane.pasteNode();
            }
            Refresh();
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Tree nodes are cast to Entity here and in AfterLabelEdit, so every node placed in
            // treeView1 must be an Entity.
            comm.compTreePane.afterSelect((Entity)e.Node);
            Refresh();
        }

        private void treeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            Entity node = (Entity)e.Node;
            // Label is null when the edit ends without a change. An unchanged label also skips the
            // block, so no undo step is recorded.
            if (e.Label != null && !e.Label.Equals(node.Text))
            {
                // The text goes through restoreCR before it is stored, and the undo point is
                // opened before the entity is added to it.
                node.Text = Common.restoreCR(e.Label);
                comm.undoStack.setUndoPoint(Operation.ModifyNode);
                comm.undoStack.addUndoEntity(node);
                // Cancelling the edit stops the TreeView from overwriting Text with the raw label
                // after this handler, so the text set above stays.
                e.CancelEdit = true;
            }
        }

        private void treeView1_KeyUp(object sender, KeyEventArgs e)
        {
            TreeView tree = (TreeView)sender;
            if (e.KeyCode == Keys.F2)
            {
                // F2 starts label editing only when a node is selected and LabelEdit is on.
                if (tree.SelectedNode != null && tree.LabelEdit == true)
                {
                    tree.SelectedNode.BeginEdit();
                }
            }
        }

        private void editPBX_Paint(object sender, PaintEventArgs e)
        {
            // The canvas is owner-drawn by editPane with the control's Graphics.
            comm.editPane.paint(e.Graphics);
        }

        private void editPNL_SizeChanged(object sender, EventArgs e)
        {
            // Resizing the panel around the canvas lets editPane adjust before the repaint.
            comm.editPane.sizeChanged();
            Refresh();
        }

        // context menu
        private void execEditViewContextMenu(object _sender, EventArgs e)
        {
            // Every context item wired here is a ToolStripMenuItem, so the cast holds for all of
            // them.
            ToolStripMenuItem sender = (ToolStripMenuItem)_sender;

            if (sender == newUserCMI)
            {
                // The box-shaped types are created at once through newBoxElement.
                comm.editPane.newBoxElement(ElemType.User);
            }
            else if (sender == newExternalCMI)
            {
                comm.editPane.newBoxElement(ElemType.External);
            }
            else if (sender == newCompCMI)
            {
                comm.editPane.newBoxElement(ElemType.Component);
            }
            else if (sender == newBaseCompCMI)
            {
                comm.editPane.newBoxElement(ElemType.BaseComponent);
            }
            else if (sender == newNoteCMI)
            {
                comm.editPane.newBoxElement(ElemType.Note);
            }
            else if (sender == newImageCMI)
            {
                comm.editPane.newBoxElement(ElemType.Image);
            }
            else if (sender == newDiamondCMI)
            {
                comm.editPane.newBoxElement(ElemType.Diamond);
            }
            else if (sender == newTriangleCMI)
            {
                comm.editPane.newBoxElement(ElemType.Triangle);
            }
            else if (sender == newActionCMI)
            {
                // Action and the line and curve types go through newLineElemStart instead of
                // newBoxElement.
                comm.editPane.newLineElemStart(ElemType.Action);
            }
            else if (sender == newLinkCMI)
            {
                comm.editPane.newLineElemStart(ElemType.Link);
            }
            else if (sender == newBezierArrowCMI)
            {
                comm.editPane.newLineElemStart(ElemType.BezierArrow);
            }
            else if (sender == newBezierLinkCMI)
            {
                comm.editPane.newLineElemStart(ElemType.BezierLink);
            }
            else if (sender == newStraightArrowCMI)
            {
                comm.editPane.newLineElemStart(ElemType.StraightArrow);
            }
            else if (sender == newStraightLinkCMI)
            {
                comm.editPane.newLineElemStart(ElemType.StraightLink);
            }
            else if (sender == copyCMI)
            {
                // Copy, cut, paste and delete here are the same editPane calls as the Ctrl
                // shortcuts in CIMapForm_KeyUp.
                comm.editPane.copyElement();
            }
            else if (sender == cutCMI)
            {
                comm.editPane.cutElement();
            }
            else if (sender == pasteCMI)
            {
                comm.editPane.pasteElement();
            }
            else if (sender == deleteCMI)
            {
                comm.editPane.deleteElement();
            }
            else if (sender == selConnectElemCMI)
            {
                comm.editPane.selConnectElement();
            }
            else if (sender == moveFrontCMI)
            {
                // Move to front and back are reachable only when setContextMenu saw exactly one
                // selected element.
                comm.editPane.moveToFront();
            }
            else if (sender == moveBackCMI)
            {
                comm.editPane.moveToBack();
            }
            Refresh();
        }

        private void editPBX_MouseDown(object sender, MouseEventArgs e)
        {
            // Mouse down, move and up on the canvas are all handed to editPane, which keeps the
            // drag state between them.
            comm.editPane.mouseDownAction(e);
            Refresh();
        }
        private void editPBX_MouseMove(object sender, MouseEventArgs e)
        {
            // Repaints only when mouseMoveAction reports a change, so plain pointer movement does
            // not redraw the canvas.
            if (comm.editPane.mouseMoveAction(e))
            {
                Refresh();
            }
        }
        private void editPBX_MouseUp(object sender, MouseEventArgs e)
        {
            comm.editPane.mouseUpAction(e);
            Refresh();
        }

        private void CIMapForm_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees keys first. Shortcuts act only when the property
            // panel is hidden or neither textTBX nor descTBX has focus, so Delete or Ctrl+C while
            // typing a name edits the text instead. Only Refresh runs in that case.
            if (!prop1PNL.Visible || (!textTBX.Focused && !descTBX.Focused))
            {
                if (e.KeyCode == Keys.Delete)
                {
                    comm.editPane.deleteElement();
                }
                else if ((e.Modifiers & Keys.Control) == Keys.Control)
                {
                    if (e.KeyCode == Keys.Z)
                    {
                        comm.undoStack.execUndo();
                    }
                    else if (e.KeyCode == Keys.C)
                    {
                        comm.editPane.copyElement();
                    }
                    else if (e.KeyCode == Keys.X)
                    {
                        comm.editPane.cutElement();
                    }
                    else if (e.KeyCode == Keys.V)
                    {
                        comm.editPane.pasteElement();
                    }
                    else if (e.KeyCode == Keys.A)
                    {
                        comm.editPane.selectAllElement();
                    }
                }
            }
            Refresh();
        }

        // property control
        private void applyBTN_Click(object sender, EventArgs e)
        {
            // The property controls forward to propPane, which reads the shared controls itself,
            // and then repaint.
            comm.propPane.applyBTN_Click();
            Refresh();
        }
        private void entityBTN_Click(object sender, EventArgs e)
        {
            comm.propPane.entityBTN_Click();
            Refresh();
        }
        private void releaseBTN_Click(object sender, EventArgs e)
        {
            comm.propPane.releaseBTN_Click();
            Refresh();
        }
        private void typeCBX_SelectedIndexChanged(object sender, EventArgs e)
        {
            comm.propPane.typeCBX_SelectedIndexChanged();
            Refresh();
        }
        private void penStyleCBX_SelectedIndexChanged(object sender, EventArgs e)
        {
            comm.propPane.penStyleCBX_SelectedIndexChanged();
            Refresh();
        }
        private void directionCBX_SelectedIndexChanged(object sender, EventArgs e)
        {
            comm.propPane.directionCBX_SelectedIndexChanged();
            Refresh();
        }
        private void multiCKB_CheckedChanged(object sender, EventArgs e)
        {
            comm.propPane.multiCKB_CheckedChanged();
            Refresh();
        }
        private void dupMarkCKB_CheckedChanged(object sender, EventArgs e)
        {
            comm.propPane.dupMarkCKB_CheckedChanged();
            Refresh();
        }
        private void lineColorBTN_Click(object sender, EventArgs e)
        {
            // Color.Empty from getElemColor makes the dialog start from the current default
            // foreground color instead.
            Color foreColor = comm.editPane.getElemColor(ElemColor.Line);
            if (foreColor != Color.Empty)
            {
                colorDialog1.Color = foreColor;
            }
            else
            {
                colorDialog1.Color = comm.currentDefault.DefaultForeColor;
            }
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                // Cancel leaves the elements unchanged. The null font argument means only the line
                // color is passed.
                comm.editPane.setElemColor(ElemColor.Line, colorDialog1.Color, null);
                Refresh();
            }
        }
        private void fillColorBTN_Click(object sender, EventArgs e)
        {
            // Same pattern as the line color, but the fallback is the default background color.
            Color backColor = comm.editPane.getElemColor(ElemColor.Fill);
            if (backColor != Color.Empty)
            {
                colorDialog1.Color = backColor;
            }
            else
            {
                colorDialog1.Color = comm.currentDefault.DefaultBackColor;
            }
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                comm.editPane.setElemColor(ElemColor.Fill, colorDialog1.Color, null);
                Refresh();
            }
        }
        private void fillTransBTN_Click(object sender, EventArgs e)
        {
            // The opacity dialog starts from the current fill's alpha, or 255 when getElemColor
            // gives Color.Empty. For example, a fill with alpha 128 opens the dialog at 128.
            Color backColor = comm.editPane.getElemColor(ElemColor.Fill);
            AlphaInput alphaInput = new AlphaInput();

            if (backColor != Color.Empty)
            {
                alphaInput.valueTBX.Text = backColor.A.ToString();
            }
            else
            {
                alphaInput.valueTBX.Text = "255";
            }
            // The scroll bar is set from the same text so both controls start at one value. On OK,
            // only the text box value is read back.
            alphaInput.valueHSB.Value = Int32.Parse(alphaInput.valueTBX.Text);
            if (alphaInput.ShowDialog() == DialogResult.OK)
            {
                comm.editPane.setElemAlpha(Int32.Parse(alphaInput.valueTBX.Text));
                Refresh();
            }
            alphaInput.Dispose();
        }
        private void textColorBTN_Click(object sender, EventArgs e)
        {
            // The text command takes both color and font from one font dialog, falling back to the
            // current defaults for each.
            Color foreColor = comm.editPane.getElemColor(ElemColor.Text);
            System.Drawing.Font font = comm.editPane.getElemFont();
            if (foreColor != Color.Empty)
            {
                fontDialog1.Color = foreColor;
            }
            else
            {
                fontDialog1.Color = comm.currentDefault.DefaultForeColor;
            }
            if (font != null)
            {
                fontDialog1.Font = font;
            }
            else
            {
                fontDialog1.Font = comm.currentDefault.DefaultFont;
            }
            fontDialog1.AllowVerticalFonts = false;
            // ShowColor lets the font dialog also pick the text color, which is passed along with
            // the font.
            fontDialog1.ShowColor = true;
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                comm.editPane.setElemColor(ElemColor.Text, fontDialog1.Color, fontDialog1.Font);
                Refresh();
            }
        }
        private void setDefaultBTN_Click(object sender, EventArgs e)
        {
            // Resets the selected elements' colors through editPane and repaints.
            comm.editPane.setDefaultElemColor();
            Refresh();
        }
        private void execAlignButtons(object _sender, EventArgs e)
        {
            // Each of the twelve size and alignment buttons maps to one AlignType, which editPane
            // applies to the current selection.
            Button sender = (Button)_sender;
            if (sender == sameWidthBTN)
            {
                comm.editPane.execAlign(AlignType.SameWidth);
            }
            else if (sender == minWidthBTN)
            {
                comm.editPane.execAlign(AlignType.MinWidth);
            }
            else if (sender == sameHeightBTN)
            {
                comm.editPane.execAlign(AlignType.SameHeight);
            }
            else if (sender == minHeightBTN)
            {
                comm.editPane.execAlign(AlignType.MinHeight);
            }
            else if (sender == alignLeftBTN)
            {
                comm.editPane.execAlign(AlignType.AlignLeft);
            }
            else if (sender == alignRightBTN)
            {
                comm.editPane.execAlign(AlignType.AlignRight);
            }
            else if (sender == alignUpperBTN)
            {
                comm.editPane.execAlign(AlignType.AlignUpper);
            }
            else if (sender == alignBottomBTN)
            {
                comm.editPane.execAlign(AlignType.AlignBottom);
            }
            else if (sender == alignHorizonBTN)
            {
                comm.editPane.execAlign(AlignType.AlignHorizon);
            }
            else if (sender == alignVerticalBTN)
            {
                comm.editPane.execAlign(AlignType.AlignVertical);
            }
            else if (sender == interHorizonBTN)
            {
                comm.editPane.execAlign(AlignType.InterHorizon);
            }
            else if (sender == interVerticalBTN)
            {
                comm.editPane.execAlign(AlignType.InterVertical);
            }
            Refresh();
        }
    }
}
