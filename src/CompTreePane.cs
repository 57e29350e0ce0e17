/*
 * Keeps the main form's tree view showing the current tab's component hierarchy, with the tab's
 * editComp, the view's selection and the edit pane in step. tabChanged rebuilds the view from the
 * tab's root, or empties and disables it when no tab is open. afterSelect records each new
 * selection. Add, delete and move act on the selected node and push an undo point; cut and paste
 * pass one entity through the shared clip stack.
 */
using System.Windows.Forms;

namespace CIMap2
{
    public class CompTreePane
    {
        Common comm;

        TreeView tv;
        Entity compRoot;

        public CompTreePane(Common _comm)
        {
            comm = _comm;
            // The tree view belongs to the main form; this class only fills it and drives it.
            tv = comm.cimapForm.treeView1;
        }

        /// <summary>
        /// Call after curTabInfo changes. When a tab is open, its editComp must be set, because it
        /// is selected and expanded without a null check.
        /// </summary>
        public void tabChanged()
        {
            if (comm.curTabInfo == null)
            {
                compRoot = null;
                tv.Nodes.Clear();
                tv.Enabled = false;
                comm.editPane.setNode(null);
                return;
            }
            compRoot = comm.curTabInfo.compRoot;
            tv.Enabled = true;
            // Clearing first replaces the previous tab's root instead of adding a second root
            // beside it.
            tv.Nodes.Clear();
            tv.Nodes.Add(compRoot);
            tv.SelectedNode = comm.curTabInfo.editComp;
            comm.curTabInfo.editComp.Expand();
        }

        public void afterSelect(Entity _selEntity)
        {
            // Storing the selection in the tab lets tabChanged reselect it when the user returns
            // to this tab.
            comm.curTabInfo.editComp = _selEntity;
            _selEntity.Expand();
            comm.editPane.setNode(_selEntity);
        }

        public void addNode(Entity _entity)
        {
            TreeNode tn = tv.SelectedNode;
            if (tn != null)
            {
                comm.undoStack.setUndoPoint(Operation.AddNode);
                comm.undoStack.addUndoEntity(_entity);
                tn.Nodes.Add(_entity);
                tn.Expand();
                tv.SelectedNode = _entity;
            }
        }

        /// <summary>
        /// Returns the removed entity. Returns null when nothing is selected or when the selection
        /// is the root (Level 0), which is never deleted.
        /// </summary>
        public Entity deleteNode()
        {
            Entity entity = (Entity)tv.SelectedNode;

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

        public void selectNode(Entity _entity)
        {
            tv.SelectedNode = _entity;
        }

        public void moveUpNode()
        {
            Entity entity = (Entity)tv.SelectedNode;
            // The undo point is recorded only when entity.moveUpNode reports that it moved the
            // node.
            if (entity != null && entity.moveUpNode())
            {
                comm.undoStack.setUndoPoint(Operation.MoveUpNode);
                comm.undoStack.addUndoEntity(entity);
            }
        }

        public void moveDownNode()
        {
            Entity entity = (Entity)tv.SelectedNode;
            if (entity != null && entity.moveDownNode())
            {
                comm.undoStack.setUndoPoint(Operation.MoveDownNode);
                comm.undoStack.addUndoEntity(entity);
            }
        }

        public void cutNode()
        {
            Entity removedEntity = deleteNode();
            if (removedEntity != null)
                comm.clipStack.setClipNode(removedEntity);
        }

        /// <summary>
        /// The clip is emptied after the paste, so a cut entity is inserted only once.
        /// </summary>
        public void pasteNode()
        {
            Entity clipEntity = comm.clipStack.getClipNode();
            if (clipEntity != null)
            {
                addNode(clipEntity);
                comm.clipStack.setClipNode(null);
            }
        }
    }
}
