using System.Collections.Generic;

namespace CIMap2 {
	/// <summary>
    /// UndoStack class for undo operation
    /// </summary>
	public class UndoStack {
		private const int UNDO_MAX = 100;  // maximum of undo operations

		private Common comm = null;
		private List<UndoOperation> undoOperations = new List<UndoOperation>();  // undo operations
		private bool undoStackOverflowed = false;  // whether undo operation is overflowed or not

		/** constructor */
		public UndoStack(Common _comm) {
			comm = _comm;
			undoOperations.Clear();
		}

		/** returns whether we have undo operations or not */
		public bool hasUndoOperations() {
			return undoOperations.Count > 0 || undoStackOverflowed;
		}

		/** set the point for undo operation */
		public void setUndoPoint(Operation _operation) {
			// UndoClear does not record a step; it discards the whole history.
			if (_operation == Operation.UndoClear) {  // clear the undo stack
				undoOperations.Clear();
				undoStackOverflowed = false;
				return;
			}

			undoOperations.Insert(0, new UndoOperation(_operation, comm.curTabInfo.editComp));
			// Newest entry is at index 0. When the count reaches 100 the oldest is dropped, and
			// the overflow flag records that history was lost.
			if (undoOperations.Count == UNDO_MAX) {  // if overflowed
				undoOperations.RemoveAt(99);         // remove the oldest
				undoStackOverflowed = true;
			}
		}

		/** add elem to the elements to be undone */
		public void addUndoElem(Element _elem) {
			// The snapshot is taken here, so this must be called before the element is changed. It
			// also needs a preceding setUndoPoint, because it writes to entry 0.
			_elem.modifyStart();  // execute pre-operation
			undoOperations[0].undoElems.Add(_elem);
		}

		/** add entity to the entity to be undone */
		public void addUndoEntity(Entity _entity) {
			_entity.modifyStart();  // execute pre-operation
			undoOperations[0].undoEntity = _entity;
		}

		/** execute the undo operation */
		public void execUndo() {
			if (undoOperations.Count == 0)  return;

			UndoOperation undoOperation = undoOperations[0];
			List<Element> undoElems = undoOperation.undoElems;  // the elements to be undone
			List<Element> listElems = ((EntityProp)comm.curTabInfo.editComp.Tag).listElems;

			// A step recorded on another component switches the view back to it and undoes against
			// that component's element list.
			if (undoOperation.component != null && undoOperation.component != comm.curTabInfo.editComp) {
				comm.compTreePane.selectNode(undoOperation.component);  // go back to the specified component
				listElems = ((EntityProp)undoOperation.component.Tag).listElems;
			}

            // start undo
			switch (undoOperation.operation) {
				case Operation.Move:
				case Operation.Modify:
                    // Elements are undone in the reverse order from the one in which they were
                    // added.
                    for (int i = undoOperation.undoElems.Count - 1; i >= 0; i--) {
						Element elem = undoElems[i];
						elem.execUndo(undoOperation.operation);
					}
					break;
				case Operation.Add:
					foreach (Element elem in undoElems) {
						listElems.Remove(elem);
						if (elem.assignedEntity != null) {  // release element from entity
							elem.assignedEntity.releaseElement(undoOperation.component.Name, elem.Name);
						}
					}
					comm.editPane.selectElement(true, -1);
					break;
				case Operation.Delete:
					foreach (Element elem in undoElems) {
						elem.deleted = false;
						if (elem.assignedEntity != null) {  // resume attached element
							elem.assignedEntity.attachElement(undoOperation.component.Name, elem.Name);
						}
					}
					break;
				case Operation.MoveOrder:
					foreach (Element elem in undoElems) {
						listElems.Remove(elem);
						// Reinserts each element at the index captured in its snapshot.
						listElems.Insert(elem.prevElem.index, elem);  // restore order
					}
					break;

				case Operation.AddNode:
				case Operation.DelNode:
				case Operation.MoveUpNode:
				case Operation.MoveDownNode:
                    undoOperation.undoEntity.execUndo(undoOperation.operation);
					break;

				case Operation.ModifyNode:
					undoOperation.undoEntity.execUndo(Operation.ModifyNode);
					break;

				case Operation.ModifyAttachedEntity:
					for (int i = undoOperation.undoElems.Count - 1; i >= 0; i--) {
						Element elem = undoElems[i];
						elem.execUndo(undoOperation.operation);
					}
					break;
			}
			// The step is removed only after it has been applied.
			undoOperations.RemoveAt(0);
		}
	}

	/** UndoOperation class */
	public class UndoOperation {
		public Operation operation;  // operation
		public Entity component;  // the active component Entity
		public List<Element> undoElems = new List<Element>();        // elements need to be undone
		public Entity undoEntity;  // the Entity need to be undone

		/** constructor */
		public UndoOperation(Operation _operation, Entity _component) {
			this.operation = _operation;
			this.component = _component;
			undoElems.Clear();
			undoEntity = null;
		}
	}
}
