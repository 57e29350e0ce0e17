/*
 * Manages the property pane of the main form for the selected element. setProperty is the entry
 * point: it picks which of the two panels to show, then setProp1PNL fills the text, description
 * and entity buttons, and setProp2PNL fills the type, pen, direction and checkbox controls. The
 * remaining handlers either write the pane's values back to the element, with an undo point
 * recorded first, or pass combo and checkbox changes on to comm.editPane. setProcess is raised
 * while setProperty fills the controls, so the change events this fires are ignored and not sent
 * on as user edits.
 */
using System;
using System.Drawing;

namespace CIMap2
{
    public class PropPane
    {
        private Common comm;
        private CIMapForm f;
        /// <summary>
        /// True only while setProperty is filling the controls; every change handler except the
        /// button handlers returns at once while it is set.
        /// </summary>
        private Boolean setProcess;

        /// <summary>プロパティペインに表示されている要素</summary>
        private Element selElem;        // 1個も選択されていない時・選択要素数が2以上の時に、nullに設定する。

        /// <summary>
        /// The form is read from comm here, so comm.cimapForm must already be set when the pane is
        /// created.
        /// </summary>
        public PropPane(Common _comm)
        {
            comm = _comm;
            f = comm.cimapForm;
        }

        /// <summary>
        /// 適用ボタンボタンクリック時のイベントハンドラ
        /// </summary>
        public void applyBTN_Click()
        {
            // Nothing is recorded unless the text or the description actually differs, so pressing
            // apply without editing adds no undo point.
            if (selElem.Text != f.textTBX.Text || selElem.Description != f.descTBX.Text)
            {
                // The undo point and the element's current state are recorded before Text and
                // Description are overwritten, so that undo can restore the old values.
                comm.undoStack.setUndoPoint(Operation.Modify);
                comm.undoStack.addUndoElem(selElem);
                selElem.Text = f.textTBX.Text;
                selElem.Description = f.descTBX.Text;
            }
        }

        /// <summary>
        /// エンティティボタンクリック時のイベントハンドラ
        /// </summary>
        public void entityBTN_Click()
        {
            // Pending edits in the text boxes are applied first, because setProp1PNL below reloads
            // the boxes from the element and would discard them.
            applyBTN_Click();
            // The entity dialog is created once and then kept in comm for reuse.
            if (comm.entityForm == null)
            {
                comm.entityForm = new EntityForm(comm);
            }
            comm.entityForm.entityAssignDialog(selElem);
            // Redisplays the upper panel, since the dialog may have linked the element to an
            // entity, which switches the boxes to read-only.
            setProp1PNL(selElem);
        }

        /// <summary>
        /// 解除ボタンクリック時のイベントハンドラ
        /// </summary>
        public void releaseBTN_Click()
        {
            // Uses its own operation kind so that undo restores the entity link and not only the
            // texts.
            comm.undoStack.setUndoPoint(Operation.ModifyAttachedEntity);
            comm.undoStack.addUndoElem(selElem);
            selElem.releaseAssignedEntity();
            setProp1PNL(selElem);
        }

        /// <summary>要素タイプ・コンボボックスで、SelectIndexが変わった時のイベントハンドラ</summary>
        public void typeCBX_SelectedIndexChanged()
        {
            ElemType _elemType;

            if (setProcess) return;

            // The selected item's display text is mapped back to an ElemType; the blank Undefined
            // choice of the multi-selection list is ignored.
            _elemType = comm.string2ElemType(f.typeCBX.SelectedItem.ToString());
            if (_elemType == ElemType.Undefined) return;

            comm.editPane.changeType(_elemType);
            // The upper panel is refreshed because whether the entity buttons show depends on the
            // new type.
            if (f.prop1PNL.Visible)
            {
                setProp1PNL(this.selElem);
            }
            // Only triangles have a direction, so the direction combo is shown just for that type.
            if (_elemType == ElemType.Triangle)
            {
                f.directionCBX.Visible = true;
            }
            else
            {
                f.directionCBX.Visible = false;
            }
        }

        /// <summary>ペン・コンボボックスで、SelectIndexが変わった時のイベントハンドラ</summary>
        public void penStyleCBX_SelectedIndexChanged()
        {
            if (setProcess) return;

            comm.editPane.changePenStyle((ElemPen)f.penStyleCBX.SelectedIndex);
        }

        /// <summary>方向・コンボボックスで、SelectIndexが変わった時のイベントハンドラ</summary>
        public void directionCBX_SelectedIndexChanged()
        {
            // The combo index is cast straight to ElemSide, so the item order must match the enum;
            // the Undefined entry is never passed to editPane.
            ElemSide elemSide = (ElemSide)f.directionCBX.SelectedIndex;
            
            if (setProcess || elemSide == ElemSide.Undefined) return;

            comm.editPane.changeElemDirection(elemSide);
        }

        /// <summary>マルチ・チェックボックスで、Checkedが変わった時のイベントハンドラ</summary>
        public void multiCKB_CheckedChanged()
        {
            if (setProcess) return;

            comm.editPane.changeMultiple(f.multiCKB.Checked);
        }

        /// <summary>重複・チェックボックスで、Checkedが変わった時のイベントハンドラ</summary>
        public void dupMarkCKB_CheckedChanged()
        {
            if (setProcess) return;

            comm.editPane.changeDupMark(f.dupMarkCKB.Checked);
        }


        /// <summary>
        /// 最後に選択された一つの要素のプロパティを表示する
        /// （選択されていない場合や、２個以上選択されている場合は、elemにnullが渡される）
        /// </summary>
        /// <param name="elem">選択された要素</param>
        /// <param name="selCount">選択された要素の数</param>
        public void setProperty(Element elem, int selCount)
        {
            // setProcess is set before any control changes and cleared at the end, so the change
            // events fired while filling are not treated as user edits.
            setProcess = true;

            if (selCount == 0)
            {                                           // 選択されていないならば
                f.prop1PNL.Visible = false;             // 一つ目のプロパティパネルを不可視にする。
                f.prop2PNL.Visible = false;
                selElem = null;
            }
            else if (selCount > 1 || elem == null)
            {                                           // 2個以上選択されている時 または 図表以外が選択されている時
                f.prop1PNL.Visible = false;             // 一つ目のプロパティパネルを不可視に。二つ目のプロパティパネルも初期化する。
                f.prop2PNL.Visible = true;
                setProp2PNL(null);
                selElem = null;
            }
            else
            {                                           // 1個だけ選択されている時
                f.prop1PNL.Visible = true;              // 両方のプロパティパネルを可視にし、それぞれの内容をセットする。
                f.prop2PNL.Visible = true;
                this.setProp1PNL(elem);
                this.setProp2PNL(elem);
                selElem = elem;
            }
            // Moves focus to dummyLBL so that no edit control of the pane keeps it after the
            // panels are refilled.
            f.dummyLBL.Focus();
            setProcess = false;
        }

        /// <summary>
        /// プロパティの上段パネルに、選択された要素の情報を表示する。
        /// </summary>
        /// <param name="elem"></param>
        private void setProp1PNL(Element elem)
        {
            // A null element only hides the panel; the boxes keep their previous contents.
            if (elem == null)
            {
                f.prop1PNL.Visible = false;
                return;
            }
            f.prop1PNL.Visible = true;

            // 属性の登録・解除ボタンの使用可・不可
            if (comm.elemType2entityType(elem.elemType) == EntityType.Undefined)
            {                                                               // 分類なしに設定するエレメントならば
                f.entityBTN.Visible = false;                      // 登録ボタンを使用不可にする。
                f.releaseBTN.Visible = false;                     // 解除ボタンを使用不可にする。
            }
            else
            {
                f.entityBTN.Visible = true;                       // 登録ボタンを使用可にする。
                f.releaseBTN.Visible = true;                      // 解除ボタンを使用可にする。
            }

            // テキストボックスに情報を設定する。
            if (elem.assignedEntity == null)
            {                                                           // エンティティと紐付けられていない(単独要素)時は
                f.applyBTN.Enabled = true;                        // 適用ボタンを使用可にする。
                f.releaseBTN.Enabled = false;                     // 解除ボタンを使用不可にする。
                f.textTBX.Text = elem.Text;                       // 要素から情報を取得して表示する。
                f.descTBX.Text = elem.Description;
                f.textTBX.ReadOnly = false;                       // 読み取り専用をオフ
                f.descTBX.ReadOnly = false;
            }
            else
            {                                                           // エンティティと紐付けられている（複数要素）時は
                f.applyBTN.Enabled = false;                       // 適用ボタンを使用不可にする。
                f.releaseBTN.Enabled = true;                      // 解除ボタンを使用可にする。
                f.textTBX.Text = elem.assignedEntity.Text;        // エンティティから情報を取得して表示する。
                f.descTBX.Text = ((EntityProp)elem.assignedEntity.Tag).description;
                // An entity no longer in a tree has been deleted. The link is dropped here, and
                // the boxes and the apply button become usable again. The texts already shown stay
                // as the entity's last values.
                if (elem.assignedEntity.TreeView == null)
                {                                                       // エンティティがコンポーネント図に存在しない場合は、
                    elem.assignedEntity = null;                   // 単独要素にに戻す。
                    f.applyBTN.Enabled = true;
                    f.releaseBTN.Enabled = false;
                    f.textTBX.ReadOnly = false;              // ReadOnlyをオフにする。
                    f.descTBX.ReadOnly = false;
                }
                else
                {                                                       // エンティティがコンポーネント図に存在する場合は
                    f.textTBX.ReadOnly = true;               // ReadOnlyをオンにする。（直接編集できないように）
                    f.descTBX.ReadOnly = true;
                }
            }
            
            // 要素タイプが画像の場合、管理番号・名称 ペインを消す。
            if (elem.elemType == ElemType.Image)
            {
                f.textTBX.Visible = false;
                f.descTBX.Visible = false;
            }
            else
            {
                f.textTBX.Visible = true;
                f.descTBX.Visible = true;
            }
        }

        /// <summary>
        /// プロパティの下段パネルに、選択された要素の情報を表示する。
        /// </summary>
        /// <param name="_elem"></param>
        private void setProp2PNL(Element _elem)
        {
            if (_elem == null)
            {                                       // 選択された要素がnullの場合は、プロパティ下段パネルを初期化する。
                f.typeCBX.Items.Clear();
                // The neutral multi-selection list holds every type up to Undefined, and index
                // Undefined selects the blank choice.
                for (int i = 0; i <= (int)ElemType.Undefined; i++)
                {
                    f.typeCBX.Items.Add(comm.elemType2String((ElemType)i));
                }
                f.typeCBX.SelectedIndex = (int)ElemType.Undefined;
                f.multiCKB.Checked = false;
                f.dupMarkCKB.Checked = false;
                f.penStyleCBX.SelectedIndex = (int)ElemPen.Undefined;
                f.directionCBX.SelectedIndex = (int)ElemSide.Undefined;
                f.multiCKB.Enabled = true;
                f.dupMarkCKB.Enabled = true;
                f.directionCBX.Visible = true;
                return;
            }
            
            f.typeCBX.Items.Clear();                // 図表要素タイプ・コンボボックスの値をセット
            // Box elements offer types up to Triangle and non-box elements types Action to
            // BezierLink, so the selected index is offset by Action for the second group.
            if (_elem is BoxElem)
            {                                       // 図表要素の場合は、図表要素タイプ・コンボボックスの項目を図表要素に固有な項目まで
                f.multiCKB.Enabled = true;          // 図表要素に固有ボタンを使用可にする。
                f.dupMarkCKB.Enabled = true;
                if (_elem.elemType == ElemType.Triangle)
                {      // 要素の種類が三角形の場合は、方向コンボボックスを可視に
                    f.directionCBX.Visible = true;
                    f.directionCBX.SelectedIndex = (int)((BoxElem)_elem).direction;
                }
                else
                {                                                   // 図表要素の種類が三角形出ない場合は、方向コンボボックスを非可視に
                    f.directionCBX.Visible = false;
                    f.directionCBX.SelectedIndex = (int)ElemSide.Undefined;
                }
                for (int i = 0; i <= (int)ElemType.Triangle; i++)
                {                              // 図表要素タイプ・コンボボックスに項目をセットする
                    f.typeCBX.Items.Add(comm.elemType2String((ElemType)i));
                }
                f.typeCBX.SelectedIndex = (int)_elem.elemType;              // 図表要素タイプ・コンボボックスに要素の種類を設定する。

                f.multiCKB.Checked = ((BoxElem)_elem).Multiple;
                f.dupMarkCKB.Checked = ((BoxElem)_elem).DupMark;
            }
            else
            {                                       // 図表要素でない場合は、
                f.multiCKB.Enabled = false;
                f.dupMarkCKB.Enabled = false;
                f.directionCBX.Visible = false;
                for (int i = (int)ElemType.Action; i <= (int)ElemType.BezierLink; i++)
                {
                    f.typeCBX.Items.Add(comm.elemType2String((ElemType)i));             // 図表要素タイプ・コンボボックスに項目をセットする
                }
                // The index is the type's distance from Action; for example, a type two places
                // after Action selects item 2 of the list.
                f.typeCBX.SelectedIndex = _elem.elemType - ElemType.Action;             // 図表要素タイプ・コンボボックスに要素の種類を設定する。
            }
            f.penStyleCBX.SelectedIndex = (int)_elem.penStyle;

            // selElem is also set here, so a call from the type handler keeps it pointing at the
            // displayed element.
            selElem = _elem;
        }
    }
}
