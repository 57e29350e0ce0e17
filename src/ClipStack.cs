/*
 * Holds what was last copied for pasting. The clipboard holds either a list of elements, with the
 * edit component they came from, or a single entity node, with the tab it was copied in. Copying
 * elements starts with startClipElems, then calls addClipElem once per element. Each paste calls
 * startPasteElems to get an offset count. startClipElems clears the node and setClipNode clears
 * the elements, so only one kind is held at a time.
 */
using System.Collections.Generic;


namespace CIMap2
{
    public class ClipStack
    {
        private Common comm;

        private Entity clipElemsComp = null;     // 要素をクリップボードに置いた時の操作コンポーネントへの参照
        private List<Element> clipElems = new List<Element>();
        private int pasteCount;

        private TabInfo clipNodeTab = null;
        private Entity clipNode = null;


        public ClipStack(Common _comm)
        {
            comm = _comm;
        }

        ///////////////////////////////////////////////////////////////////////////////////////
        //// 要素のクリップボードへのコピー                                                  //
        ///////////////////////////////////////////////////////////////////////////////////////

        // クリップボードに要素をコピーするとき クリップボードに置いた操作コンポーネントを記録
        public void startClipElems()
        {
            clipElemsComp = comm.curTabInfo.editComp;
            clipElems.Clear();
            pasteCount = -1;
            clipNode = null;
        }


        ///////////////////////////////////////////////////////////////////////////////////////
        //// クリップボード要素の貼り付け                                                    //
        ///////////////////////////////////////////////////////////////////////////////////////

        // クリップボードから要素を貼り付けるとき 貼り付けられているコンポーネントの判定と 同じコンポーネントに貼り付けられた場合の位置調整値を求める
        public int startPasteElems()
        {
            // pasteCount is -1 only for the first paste after a copy. If that paste goes into the
            // source component it yields 1, and later pastes yield 2, 3 and so on. If it goes into
            // another component it yields 0, then 1, 2 and so on.
            if (pasteCount == -1 && comm.curTabInfo.editComp == clipElemsComp)
            {
                pasteCount = 1;
            }
            else
            {
                pasteCount++;
            }
            return pasteCount;
        }


        ///////////////////////////////////////////////////////////////////////////////////////
        //// クリップボード操作                                                              //
        ///////////////////////////////////////////////////////////////////////////////////////

        // クリップボードに要素をひとつ追加
        public void addClipElem(Element _elem)
        {
            clipElems.Add(_elem);
        }

        // クリップボードから要素を取得
        public List<Element> getClipElems()
        {
            // Returns the stored list itself, not a copy, so changes made by the caller alter the
            // clipboard contents.
            return clipElems;
        }

        // クリップボードから要素数を取得
        public int getClipElemsCount()
        {
            return clipElems.Count;
        }



        ///////////////////////////////////////////////////////////////////////////////////////
        //// コンポーネントインスタンスのクリップボードコピー                                //
        ///////////////////////////////////////////////////////////////////////////////////////

        public void setClipNode(Entity _entity)
        {
            clipElemsComp = null;
            clipElems.Clear();
            clipNodeTab = comm.curTabInfo;
            clipNode = _entity;
        }

        public Entity getClipNode()
        {
            // A node is only offered back in the tab it was copied from; in any other tab this
            // returns null.
            if (comm.curTabInfo == clipNodeTab)
            {
                return clipNode;
            }
            else
            {
                return null;
            }
        }

    }

}
