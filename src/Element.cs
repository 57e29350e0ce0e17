/*
 * Base class for the shapes of a diagram. Each kind implements drawing, hit testing, moving,
 * modifying, XML reading, copying and undo, while this class keeps the shared look and the link to
 * an entity. A color slot holding Color.Empty, or a null font, means the current defaults in
 * comm.currentDefault apply. setColor, setAlpha and initColors keep that rule, and createPen,
 * createFillBrush and writeXml read it. After loading, a stored entity name is turned into the
 * linked entity by resolveEntityName.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;

namespace CIMap2
{
    public abstract class Element
    {
        protected const int GRID = 10;
        protected const int HDLSIZE = 10;
        protected const int INIT_LABEL_X = 15;
        protected const int INIT_LABEL_Y = 15;
        protected const int ROUNDSIZE = 16;

        ///////////////////////////////////////////////////////////////
        //// instance variable                                       //
        ///////////////////////////////////////////////////////////////
        protected Common comm;
        public ElemType elemType;
        public string Text = "";
        public string Description = "";
        public Entity assignedEntity;
        /// <summary>
        /// Pending entity name that resolveEntityName looks up to set assignedEntity; it is cleared
        /// when the element type has no entity type.
        /// </summary>
        protected string assignedEntityName;
        public string Name;               // Identify string. ID
        public ElemPen penStyle;
        public Color[] curColors = new Color[3];      // 0:Line, 1:Fill 2 Text    item==Empty is Default Color
        public Font curFont = Control.DefaultFont;
        protected Rectangle labelRect;

        public bool selected;
        public bool deleted = false;
        public Element prevElem;    // 表示パス参照用
        public int index;           // vewrite, modify 領域順

        ///////////////////////////////////////////////////////////////
        //// abstract methods                                        //
        ///////////////////////////////////////////////////////////////
        public abstract void draw( Graphics g, bool handleDraw );     // 描画

        // 選択に関するメソッド jugement selecting and get point
        public abstract bool isInner(int x, int y);
        public abstract ElemPoint getPoint(int x, int y);

        // 修正に関するメソッド modify
        public abstract void moveStart();
        public abstract void modifyStart();
        public abstract bool modifyEnd(List<Element> listElems);  // End処理

        public abstract void move(int movex, int movey);      // 移動する

        // 領域選択に関するメソッド
        public abstract bool selectByRect(SelectElem selem);

        // save & open method
        public abstract void readXml(XmlTextReader xtr, List<Element> listElems);   // 読み込み

        // copy method
        public abstract Element copyElement(int num);


        public abstract void execUndo(Operation operation);

        public abstract Point getPointNW();         // 識別アイコンの座標を得る
        public abstract Point getPointSE();         // 方眼紙記録時の識別マーク用の座標特定


        ///////////////////////////////////////////////////////////////
        //// normal method                                           //
        ///////////////////////////////////////////////////////////////
        public virtual void copyElemProperty(Element elem)
        {
            // Colors are copied into this element's own array, so the two elements never share
            // slots, while the font and entity are the same objects. Name, selected and deleted
            // are not copied, so the element keeps its own identifier.
            elemType = elem.elemType;
            assignedEntity = elem.assignedEntity;
            Text = elem.Text;
            Description = elem.Description;
            penStyle = elem.penStyle;
            elem.curColors.CopyTo(curColors, 0);
            curFont = elem.curFont;
            labelRect = elem.labelRect;
            index = elem.index;
            prevElem = elem.prevElem;
        }


        // XML処理
        public virtual void writeXml(XmlTextWriter xtw)   // 保存
        {
            // The type attribute comes first because an XML writer accepts attributes on the open
            // element only before any child content.
            xtw.WriteStartAttribute("type");
            xtw.WriteValue(comm.elemType2String(elemType));
            xtw.WriteEndAttribute();

            xtw.WriteElementString( "ID", Name );

            // エンティティが関連付けられている場合は名前だけを書き込む
            if (assignedEntity != null)
            {
                xtw.WriteElementString("EntityID", assignedEntity.Name);
            }
            else                                                // 確定していない場合はテキストを書き込む
            {
                xtw.WriteElementString("Name", Common.replaceCR(Text));
                xtw.WriteElementString("Description", Common.replaceCR(Description));
            }

            // Pen style, colors and font are left out when the pen style is the enum's zero value,
            // the color string is null or the font is null.
            if (penStyle != 0)
            {
                xtw.WriteElementString("PenStyle", penStyle.ToString());
            }
            String cs = Common.colors2String(this.curColors);
            if (cs != null)
            {
                xtw.WriteElementString("Colors", cs);
            }
            if (curFont != null)
            {
                xtw.WriteElementString("Font", Common.font2String(curFont));
            }
        }

        public void releaseAssignedEntity()
        {
            if (assignedEntity != null)
            {
                // The entity drops this element under the current edit component's name and this
                // element's Name, so call this while that component is still current.
                assignedEntity.releaseElement(comm.curTabInfo.editComp.Name, this.Name);
                assignedEntity = null;
            }
        }


        public EntityType getEntityType()
        {
            // Column 2 of this element type's row in comm.ElemTable holds its entity type.
            return (EntityType)comm.ElemTable[(int)elemType][2];
        }

        public bool canLineConnect()
        {
            // Line elements and the Note, BaseComponent and Image types cannot be line ends; every
            // other type can.
            if (this is LineElem)
            {
                return false;
            }
            else if (elemType == ElemType.Note || elemType == ElemType.BaseComponent || elemType == ElemType.Image)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        public void resolveEntityName()
        {
            if (assignedEntityName != null)
            {
                // The lookup uses the current tab's entities, so that tab must hold them; a type
                // with no entity kind drops the name instead.
                EntityType eType = comm.elemType2entityType(elemType);
                if (eType != EntityType.Undefined)
                {
                    assignedEntity = comm.curTabInfo.getEntity(eType, assignedEntityName);
                }
                else
                {
                    assignedEntityName = null;
                }
            }
        }


        ///////////////////////////////////////////////////////////////
        //// normal method                                           //
        ///////////////////////////////////////////////////////////////

        public void setColor( ElemColor _type, Color _color, Font _font )
        {
            if (_type == ElemColor.Line || _type == ElemColor.Text)
            {
                // For line and text, a color equal to the default fore color is stored as
                // Color.Empty, so drawing picks up later default changes. The font likewise
                // becomes null when it equals the default font.
                if (_color == comm.currentDefault.DefaultForeColor)
                {
                    curColors[(int)_type] = Color.Empty;
                }
                else
                {
                    curColors[(int)_type] = _color;
                }
                if (_type == ElemColor.Text)
                {
                    if (_font == comm.currentDefault.DefaultFont)
                    {
                        curFont = null;
                    }
                    else
                    {
                        curFont = _font;            // フォントはカスタムモードで選択した時
                    }
                }
            }
            else if (_type == ElemColor.Fill)
            {
                // A fill keeps the alpha already on the slot, while an empty slot takes the new
                // color with its own alpha. For example, a slot at alpha 128 given opaque red
                // becomes red at alpha 128.
                if (curColors[(int)_type] == Color.Empty)
                {
                    curColors[(int)_type] = _color;
                }
                else
                {
                    byte a = curColors[(int)_type].A;
                    curColors[(int)_type] = Color.FromArgb(a, _color);
                }
                // Checked after the store and against _color, so a color equal to the default back
                // color clears the slot whatever alpha was kept.
                if (_color == comm.currentDefault.DefaultBackColor)
                {
                    curColors[(int)_type] = Color.Empty;
                }
            }
        }

        public void setAlpha(int _value)
        {
            Color c;
            // The alpha is applied to the fill, or to the default back color when the fill is
            // empty, and full ARGB values are then compared. With a white default, 255 gives
            // opaque white and the slot stays Empty, while 128 stores white at alpha 128. Values
            // outside 0 to 255 make Color.FromArgb throw.
            if (curColors[(int)ElemColor.Fill] == Color.Empty)
            {
                c = Color.FromArgb(_value, comm.currentDefault.DefaultBackColor);
            }
            else
            {
                c = Color.FromArgb(_value, curColors[(int)ElemColor.Fill]);
            }
            if (c.ToArgb() == comm.currentDefault.DefaultBackColor.ToArgb())
            {
                curColors[(int)ElemColor.Fill] = Color.Empty;
            }
            else
            {
                curColors[(int)ElemColor.Fill] = c;
            }
        }

        public void initColors()
        {
            curColors[(int)ElemColor.Line] = Color.Empty;
            curColors[(int)ElemColor.Fill] = Color.Empty;
            curColors[(int)ElemColor.Text] = Color.Empty;
            curFont = null;
        }

        // protected called by constructor method
        protected void initElem(Common _comm, int _num)
        {
            this.comm = _comm;

            // 識別名の設定
            this.Name = DateTime.Now.ToString("yyMMddHHmmssf" + _num.ToString("D2"));
            this.initColors();
        }

        // クラス操作
        // ペン生成
        protected Pen createPen()      // 描画に利用する Pen を決める
        {
            Pen p;
            // When comm.dispUnAssigned is on, unlinked elements whose type has an entity kind are
            // drawn in the warning color, overriding any custom line color.
            if (comm.dispUnAssigned && assignedEntity == null && (EntityType)comm.ElemTable[(int)elemType][2] != EntityType.Undefined)
            {
                p = new Pen(comm.currentDefault.WarningColor);
            }
            else
            {
                if (curColors[(int)ElemColor.Line] == Color.Empty)        // デフォルト色指定
                {
                    p = new Pen(comm.currentDefault.DefaultForeColor);
                }
                else
                {
                    p = new Pen(curColors[(int)ElemColor.Line]);
                }
            }
            // Styles outside the three cases keep the new pen's width of 1 and its solid line.
            switch (this.penStyle)
            {
                case ElemPen.Normal:
                    p.Width = 1;
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    break;
                case ElemPen.Bold:
                    p.Width = 6;
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                    break;
                case ElemPen.Dash:
                    p.Width = 1;
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    break;
                default:
                    break;
            }
            // A new pen is made on each call, so the caller disposes it after drawing.
            return p;
        }


        protected SolidBrush createFillBrush()     // 描画に利用する SolidBrush を決める
        {
            SolidBrush b;

            // As with createPen, the brush is new on each call and the caller disposes it. An
            // empty fill slot paints in the default back color.
            if (curColors[(int)ElemColor.Fill] == Color.Empty)        // デフォルト色指定
            {
                b = new SolidBrush(comm.currentDefault.DefaultBackColor);
            }
            else
            {
                b = new SolidBrush(curColors[(int)ElemColor.Fill]);
            }
            return b;
        }
    }
}
