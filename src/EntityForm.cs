/*
 * A modal dialog over one entity tree, run in two modes: editing entities (add, delete, move, cut,
 * paste, rename, describe, set an image) and assigning an element to an entity. Each mode takes
 * the root for the needed entity type out of curTabInfo with removeEntityRoot, shows it in this
 * form's tree and runs ShowDialog. Afterwards it detaches the root and returns it with
 * restoreEntityRoot. selElem marks the mode, with null meaning edit. prevSelEntity is the entity
 * whose description the text box shows; applyProperty writes the box back to it, with undo, on
 * each selection change and when the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace CIMap2
{
    public partial class EntityForm : Form
    {
        Common comm;

        /// <summary>
        /// Reset to null when a dialog opens, so the first selection does not write the box's
        /// leftover text into an entity.
        /// </summary>
        Entity prevSelEntity;
        /// <summary>
        /// The element being assigned in assign mode; null in edit mode. tv_AfterSelect uses it to
        /// decide what may be edited.
        /// </summary>
        Element selElem;

        /// <summary>
        /// Leaves comm unset; only the Common overload gives the handlers the shared state they
        /// use.
        /// </summary>
        public EntityForm()
        {
            InitializeComponent();
        }

        public EntityForm(Common _comm)
        {
            InitializeComponent();

            comm = _comm;
        }

        /// <summary>
        /// Mono's Invalidate(true) reaches only the form's direct children, so the image box is
        /// invalidated here as well.
        /// </summary>
        public override void Refresh()
        {
            imagePBX.Invalidate();
            base.Refresh();
        }

        /// <summary>
        /// Assign mode. On OK with the first radio button, the element is moved to the selected
        /// existing entity. With the second, a new child entity is created under the selected node,
        /// taking the element's text and description, and the element is assigned to it. On Cancel
        /// nothing changes; the root is still returned to the tab.
        /// </summary>
        public void entityAssignDialog(Element elem)
        {
            selElem = elem;
            prevSelEntity = null;

            // Read before the dialog runs because the component's Name, together with elem.Name,
            // is the key for attachElement and releaseElement.
            Entity editComp = comm.curTabInfo.editComp;
            Entity entityRoot = entityAssignDialog_preProcess(elem);

            if (((Entity)tv.Nodes[0]).entityType == EntityType.Image)
            {
                imagePBX.Visible = true;
                descTBX.Visible = false;
            }
            else
            {
                imagePBX.Visible = false;
                descTBX.Visible = true;
            }

            if (this.ShowDialog() == DialogResult.OK) {
                // Mono's TreeView loses its selection when the dialog closes; tv_AfterSelect
                // kept the last selected node in prevSelEntity.
                tv.SelectedNode = prevSelEntity;
                // Saves a pending description edit before the assignment is read.
                applyProperty();
                if (radioButton1.Checked)
                {
                    // Choosing the entity the element already has records no undo point and
                    // changes nothing.
                    if (elem.assignedEntity != (Entity)tv.SelectedNode)
                    {
                        if (elem.assignedEntity != null)
                            elem.assignedEntity.releaseElement(editComp.Name, elem.Name);
                        comm.undoStack.setUndoPoint(Operation.ModifyAttachedEntity);
                        comm.undoStack.addUndoElem(elem);
                        elem.assignedEntity = (Entity)tv.SelectedNode;
                        elem.assignedEntity.attachElement(editComp.Name, elem.Name);
                    }
                }
                else
                {
                    // Selecting the root disables the first radio button and checks this one, so
                    // choosing the root always creates a new entity under it.
                    if (elem.assignedEntity != null)
                        elem.assignedEntity.releaseElement(editComp.Name, elem.Name);

                    Entity entity = new Entity(comm, entityRoot.entityType, 0);
                    entity.Text = elem.Text;
                    ((EntityProp)entity.Tag).description = elem.Description;
                    tv.SelectedNode.Nodes.Add(entity);

                    // One undo point holds the element, with its earlier assignment, and the new
                    // entity.
                    comm.undoStack.setUndoPoint(Operation.ModifyAttachedEntity);
                    comm.undoStack.addUndoElem(elem);
                    comm.undoStack.addUndoEntity(entity);

                    elem.assignedEntity = entity;
                    elem.assignedEntity.attachElement(editComp.Name, elem.Name);
                }
            }

            // Runs after OK and after Cancel. A TreeNode belongs to at most one tree, so the root
            // is detached here before the tab takes it back.
            entityRoot.Remove();
            comm.curTabInfo.restoreEntityRoot(entityRoot);
        }

        /// <summary>
        /// Edit mode. It has no Cancel button and ignores the ShowDialog result, so applyProperty
        /// always runs on close and keeps the last description edit.
        /// </summary>
        public void entityEditDialog(EntityType _entityType)
        {
            selElem = null;
            prevSelEntity = null;
            this.Text = CIMap2.Properties.Resources.T_EditEntity;
            treeContPNL.Visible = true;
            tv.LabelEdit = true;
            descTBX.ReadOnly = false;
            groupBox1.Visible = false;
            cancelBTN.Visible = false;
            exitBTN.Text = "OK";
            Entity entityRoot = comm.curTabInfo.removeEntityRoot(_entityType);
            setEntityRoot(entityRoot);
            if (((Entity)tv.Nodes[0]).entityType == EntityType.Image)
            {
                imagePBX.Visible = true;
                descTBX.Visible = false;
            }
            else
            {
                imagePBX.Visible = false;
                descTBX.Visible = true;
            }
            // Selecting the root raises tv_AfterSelect, which fills the description box and the
            // assigned-element list.
            tv.SelectedNode = entityRoot;
            
            this.ShowDialog();
            applyProperty();
            entityRoot.Remove();
            comm.curTabInfo.restoreEntityRoot(entityRoot);
        }

        /// <summary>
        /// Sets the controls for assign mode and picks the first selection. It uses the element's
        /// current entity if it has one. Otherwise it uses the component being edited for component
        /// elements, and the root for any other type.
        /// </summary>
        private Entity entityAssignDialog_preProcess(Element elem)
        {
            selElem = elem;
            prevSelEntity = null;
            this.Text = CIMap2.Properties.Resources.T_AssignEntity;
            treeContPNL.Visible = false;
            tv.LabelEdit = false;
            descTBX.ReadOnly = true;
            groupBox1.Visible = true;
            // Each opening starts on the first radio button, whatever was chosen before.
            radioButton1.Checked = true;
            cancelBTN.Visible = true;
            exitBTN.Text = CIMap2.Properties.Resources.T_Assign;

            EntityType entityType = comm.elemType2entityType(elem.elemType);
            Entity entityRoot = comm.curTabInfo.removeEntityRoot(entityType);
            setEntityRoot(entityRoot);
            if (elem.assignedEntity != null)
                tv.SelectedNode = elem.assignedEntity;
            else if (entityType == EntityType.Component)
                tv.SelectedNode = comm.curTabInfo.editComp;
            else
                tv.SelectedNode = entityRoot;

            return entityRoot;
        }

        /// <summary>
        /// The overridden Refresh also repaints the image box for the new tree.
        /// </summary>
        public void setEntityRoot(Entity rootEntity)
        {
            tv.Nodes.Clear();
            tv.Nodes.Add(rootEntity);
            rootEntity.Expand();
            this.Refresh();
        }

        public Entity getEntity()  // Entity Assign Dialog 実行後に使用すること
        {
            return (Entity)tv.SelectedNode;
        }

        /// <summary>
        /// Order matters here: the previous entity's description is saved first, because the box is
        /// overwritten below. In assign mode, only the entity the element is currently assigned to
        /// allows renaming and description editing.
        /// </summary>
        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (prevSelEntity != null)
            {
                applyProperty();
            }

            Entity selEntity = (Entity)e.Node;

            assignedElemsLBX.Items.Clear();
            if (selEntity == null)
            {
                descTBX.Text = "";
            }
            else
            {
                descTBX.Text = ((EntityProp)selEntity.Tag).description;
                selEntity.Expand();
                if (selEntity.Level == 0)
                {
                    imagePBX.Visible = false;
                    this.radioButton1.Enabled = false;
                    this.radioButton2.Checked = true;
                }
                else
                {
                    this.radioButton1.Enabled = true;
                    this.radioButton1.Checked = true;
                    if (selEntity.entityType == EntityType.Image)
                        imagePBX.Visible = true;
                    else
                        imagePBX.Visible = false;

                    if (selElem == null)  // Edit Dialog called
                        tv.LabelEdit = true;
                    else
                    {  // Assingn Dialog Called
                        if (selEntity == selElem.assignedEntity)
                        { // 自分が属性領域をアサインしているEntityの時
                            tv.LabelEdit = true;
                            descTBX.ReadOnly = false;
                        }
                        else
                        {   //　自分が属性領域をアサインしているEntityでない時
                            tv.LabelEdit = false;
                            descTBX.ReadOnly = true;
                        }
                    }
                }
                // Each entry is turned into display text by transElemInfo. An entry that no longer
                // yields text is set to null in the entity's own list, so indices stay put. For
                // example, ["a", "b"] with "b" failing lists only a's text and leaves ["a", null].
                List<string> elems = ((EntityProp)selEntity.Tag).assignedElems;
                for (int i = 0; i < elems.Count; i++)
                {
                    if (elems[i] != null)
                    {
                        string transInfo = comm.transElemInfo(elems[i]);
                        if (transInfo != null)
                            assignedElemsLBX.Items.Add(transInfo);
                        else
                            elems[i] = null;
                    }
                }
            }
            // Remembered for the next selection change and for restoring the selection after the
            // assign dialog closes.
            prevSelEntity = selEntity;
            this.Refresh();
        }

        /// <summary>
        /// An undo point is recorded only when the text differs, so repeated calls with no change
        /// leave the undo stack alone.
        /// </summary>
        private void applyProperty()  // ボタンを押されたときも呼ばれてしまうので、注意！
        {
            if (prevSelEntity != null)
            {
                Entity entity = prevSelEntity;
                if (!((EntityProp)entity.Tag).description.Equals(this.descTBX.Text))
                {
                    comm.undoStack.setUndoPoint(Operation.ModifyNode);
                    comm.undoStack.addUndoEntity(entity);
                    ((EntityProp)entity.Tag).description = this.descTBX.Text;
                }
            }
        }

        private void tv_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
 
        }

        /// <summary>
        /// F2 starts a rename only when LabelEdit is on, which tv_AfterSelect switches off for
        /// entities that are read-only in assign mode.
        /// </summary>
        private void tv_KeyUp(object sender, KeyEventArgs e)
        {
            TreeView tv = (TreeView)sender;

            if (e.KeyCode == Keys.F2)
            {
                if (tv.SelectedNode != null)
                {
                    if (tv.LabelEdit == true)
                       tv.SelectedNode.BeginEdit();
                }
            }
        }

        /// <summary>
        /// A null Label means the user cancelled the edit. An unchanged label is ignored.
        /// </summary>
        private void tv_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            Entity entity = (Entity) e.Node;
            if (e.Label != null)
            {
                if (!e.Label.Equals(entity.Text))
                {
                    // The text is set here after passing through restoreCR. Setting CancelEdit
                    // afterwards stops the TreeView from replacing it with the raw label.
                    entity.Text = Common.restoreCR(e.Label);
                    comm.undoStack.setUndoPoint(Operation.ModifyNode);
                    comm.undoStack.addUndoEntity(entity);
                    e.CancelEdit = true;
                }
            }
        }

        private void addNodeBTN_Click(object sender, EventArgs e)
        {
            // The new entity takes the type of the selected node, so it stays in the same kind of
            // tree.
            Entity newEntity = new Entity(comm, ((Entity)tv.SelectedNode).entityType, 0);
            addNode(newEntity);
        }

        private void delNodeBTN_Click(object sender, EventArgs e)
        {
            deleteNode();
        }

        private void moveUpNodeBTN_Click(object sender, EventArgs e)
        {
            Entity entity = (Entity)tv.SelectedNode;
            // The undo point is recorded before the move, whether or not moveUpNode moves
            // anything.
            comm.undoStack.setUndoPoint(Operation.MoveUpNode);
            comm.undoStack.addUndoEntity(entity);
            entity.moveUpNode();
        }

        private void moveDownNodeBTN_Click(object sender, EventArgs e)
        {
            Entity entity = (Entity)tv.SelectedNode;
            comm.undoStack.setUndoPoint(Operation.MoveDownNode);
            comm.undoStack.addUndoEntity(entity);
            entity.moveDownNode();
        }

        private void cutNodeBTN_Click(object sender, EventArgs e)
        {
            // Cutting a root is refused by deleteNode, which then returns null and leaves the
            // clip stack empty.
            Entity removedEntity = deleteNode(); 
            comm.clipStack.setClipNode(removedEntity);
        }

        private void pasteNodeBTN_Click(object sender, EventArgs e)
        {
            // Paste works only when the clip entity's type matches the selected node's type;
            // otherwise the clip is kept.
            Entity clipEntity = comm.clipStack.getClipNode();
            if (clipEntity != null)
            {
                if (clipEntity.entityType == ((Entity)tv.SelectedNode).entityType)
                {
                    addNode(clipEntity);
                    comm.clipStack.setClipNode(null);
                }
            }
        }

        /// <summary>
        /// KeyPreview lets the form see keys first. Delete and Ctrl+Z are skipped while the
        /// description box has focus, so they act on its text there.
        /// </summary>
        private void EntityForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.descTBX.Focused)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    deleteNode();
                }
                else if (((e.Modifiers & Keys.Control) == Keys.Control) && (e.KeyCode == Keys.Z))
                {
                    comm.undoStack.execUndo();
                }
            }
            this.Refresh();
        }

        // For Entity Edit Dialog
        private void addNode(Entity _entity)
        {
            TreeNode tn = this.tv.SelectedNode;
            if (tn != null)
            {
                if (_entity.Parent == null)
                {
                    comm.undoStack.setUndoPoint(Operation.AddNode);
                    comm.undoStack.addUndoEntity(_entity);
                    tn.Nodes.Add(_entity);
                    tn.Expand();
                    this.tv.SelectedNode = _entity;
                }
            }
        }

        /// <summary>
        /// Same rule as the pane's version: the root (Level 0) is never removed, and null is
        /// returned for it.
        /// </summary>
        private Entity deleteNode()
        {
            Entity entity = (Entity) this.tv.SelectedNode;

            if (entity != null)
            {
                if (entity.Level != 0)
                {
                    comm.undoStack.setUndoPoint(Operation.DelNode);
                    comm.undoStack.addUndoEntity(entity);
                    entity.Remove();
                }
                else
                    entity = null;
            }
            return entity;
        }

        
        /// <summary>
        /// For image entities, the picture is scaled by the smaller of the two box-to-image ratios,
        /// keeping its shape and fitting the box. Example: a 200x100 box and a 400x100 image give
        /// ratios 0.5 and 1.0; with 0.5 the image is drawn at 200x50. Other entity types get only
        /// the background.
        /// </summary>
        private void imagePBX_Paint(object sender, PaintEventArgs e)
        {
            Entity selEntity = (Entity)tv.SelectedNode;
            Graphics g = e.Graphics;
            g.Clear(comm.currentDefault.DefaultBackColor);

            if (selEntity.entityType == EntityType.Image)
            {
                Image im = ((EntityProp)selEntity.Tag).image;

                if (im != null)
                {
                    float xRatio = (float)imagePBX.Width / im.Width;
                    float yRatio = (float)imagePBX.Height / im.Height;
                    float ratio = Math.Min(xRatio, yRatio);
                    g.ScaleTransform(ratio, ratio);
                    g.DrawImage(im, new Point(0, 0)); // 0,0 で問題なし：ScaleTransform
                }
                else
                {
                    string text = "No Image";
                    Font font = comm.currentDefault.DefaultFont;
                    // The text is measured so it can be centred.
                    SizeF sizef = g.MeasureString(text, font);
                    Rectangle rect = new Rectangle();
                    rect.Width = (int)sizef.Width;
                    rect.Height = (int)sizef.Height;
                    // Graphics here is the box's own surface, so the text is centred in box
                    // coordinates.
                    rect.X = (imagePBX.Width - rect.Width) / 2;
                    rect.Y = (imagePBX.Height - rect.Height) / 2;
                    SolidBrush brush = new SolidBrush(comm.currentDefault.DefaultForeColor);
                    g.DrawString(text, font, brush, rect.X, rect.Y);
                    brush.Dispose();
                }
            }
        }

        private void imagePBX_Click(object sender, EventArgs e)
        {
            //この領域はエンティティにアサインされていないのでリターン
            Entity selEntity = (Entity)tv.SelectedNode;
            if (selEntity.Level == 0)
                return ;

            // FilterIndex is 1-based, so it picks the fourth filter in the resource's filter
            // string.
            openFileDialog1.FileName = null;
            openFileDialog1.Filter = CIMap2.Properties.Resources.F_bmp;
            openFileDialog1.FilterIndex = 4;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Image.FromFile throws on a missing or unreadable file. The undo point is
                    // recorded only after a successful load, so a failure leaves the entity and
                    // the undo stack unchanged.
                    Image im = Image.FromFile(openFileDialog1.FileName);
                    comm.undoStack.setUndoPoint(Operation.ModifyNode);
                    comm.undoStack.addUndoEntity(selEntity);
                    ((EntityProp)selEntity.Tag).image = im;
                }
                catch (Exception ex)
                { 
                    System.Console.WriteLine(ex);
                    Common.ShowError(CIMap2.Properties.Resources.E_ReadFileError);
                }
            }
            // Repaints the box so the new image or the placeholder shows at once.
            this.Refresh();
        }
    }
}
