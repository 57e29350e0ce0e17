/*
 * Edits the elements of one chosen entity on a scaled, pannable picture box. The elements live in
 * the list held by the entity's EntityProp tag. Selection is kept both as a flag on each element
 * and as one primary index, selElemNo, which drives the property pane. A mouse press picks an edit
 * state, moves apply deltas measured from the press point, and the release commits the change to
 * the shared undo stack and returns to Select. Deleting only flags an element, so the remaining
 * elements keep their list indices.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace CIMap2
{
    public class EditPane
    {
        /// <summary>
        /// Shared program state: the form's controls, defaults, undo and clip stacks, the property
        /// pane and the current tab.
        /// </summary>
        Common comm;

        /// <summary>
        /// Page position of the last press, snapped to the grid. Drags measure their deltas from
        /// it, and new boxes and lines are placed at it.
        /// </summary>
        Point mouseDown;
        /// <summary>
        /// Index in the element list of the primary selection, or -1 for none. Other elements may
        /// be selected through their own flags at the same time.
        /// </summary>
        int selElemNo = -1;

        private PictureBox editPBX;
        Size pageSize;
        Panel editPNL;

        /// <summary>
        /// Page-to-view translation, added to page coordinates before scaling. viewAll sets it to
        /// minus the top-left corner of the content, so that corner lands at the view origin.
        /// </summary>
        Point offset = new Point(0, 0);
        /// <summary>
        /// View pixels per page unit. Example: 0.5 draws an 800-wide page 400 pixels wide.
        /// </summary>
        float scaleRatio;

        /// <summary>
        /// True while the view is fitted to the content. Zooming clears it, so later panel resizes
        /// keep the chosen scale.
        /// </summary>
        bool viewAllMode;

        /// <summary>
        /// Entity whose elements are being edited, or null. Most methods below read its element
        /// list directly and so need the non-null entity that setNode supplies.
        /// </summary>
        Entity currentComp = null;

        /// <summary>
        /// Current mouse interaction state. It is written only by setEditStatus and is returned to
        /// Select by every path through mouseUpAction.
        /// </summary>
        EditStatus editStatus;

        public EditPane(Common _comm)
        {
            this.comm = _comm;

            editPBX = comm.cimapForm.editPBX;
            editPNL = comm.cimapForm.editPNL;

            viewAllMode = true;
            pageSize = comm.pageSize;

            // The picture box takes no input until setNode supplies an entity.
            editPBX.Enabled = false;
        }

        public void sizeChanged()
        {
            // Only the fitted view is recomputed here. After a zoom, the scale stays as it is when
            // the panel changes size.
            if (viewAllMode)
            {
                viewAll();
            }
        }
        
        public void changePageSize(Size _pageSize)
        {
            pageSize = _pageSize;
            // The picture box is set to the page size in pixels, which drops any size left by
            // zooming, and the view is then refitted.
            editPBX.Size = pageSize;
            viewAll();
        }
        
        /// <summary>
        /// Paints nothing while no entity is chosen. Otherwise it clears to the default back color,
        /// outlines the page with a dash-dot frame, and draws the live elements in three passes.
        /// Layering therefore follows element class first and list order second.
        /// </summary>
        public void paint(Graphics g)
        {
            if (currentComp != null)
            {
                List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

                // The scale is set first and the translation second. With the default prepend
                // order, a page point p lands in the view at (p + offset) * scaleRatio, which is
                // the inverse of the mapping in mouseDownAction.
                g.ScaleTransform(scaleRatio, scaleRatio);
                g.TranslateTransform(offset.X, offset.Y);

                g.Clear(comm.currentDefault.DefaultBackColor);
                Pen myPen = new Pen(comm.currentDefault.DefaultForeColor);
                myPen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                g.DrawRectangle(myPen, 0, 0, pageSize.Width, pageSize.Height);
                myPen.Dispose();

                // An entity with no elements shows a "No Data" warning in place of elements. The
                // text is drawn from half of comm.pageSize, so an 800 by 600 page starts it at
                // 400, 300.
                if (!currentComp.existElement())
                {
                    Font myFont = new Font(comm.currentDefault.DefaultFont,
                                           FontStyle.Italic | FontStyle.Bold);
                    SolidBrush myBrush = new SolidBrush(comm.currentDefault.WarningColor);

                    g.DrawString("No Data", myFont, myBrush, comm.pageSize.Width / 2, comm.pageSize.Height / 2);
                    myFont.Dispose();
                    myBrush.Dispose();

                    return;
                }

                // First pass: box elements other than notes, in list order, so a later box covers
                // an earlier one.
                for (int i = 0; i < listElem.Count; i++)
                {
                    Element element = listElem[i];
                    if (!element.deleted & element is BoxElem)
                    {
                        if (element.elemType != ElemType.Note)
                        {
                            element.draw(g, true);
                        }
                    }
                }
                // Second pass: lines, drawn over every box so connectors stay visible.
                for (int i = 0; i < listElem.Count; i++)
                {
                    Element element = listElem[i];
                    if (!element.deleted & element is LineElem)
                    {
                        element.draw(g, true);
                    }
                }
                // Last pass: notes, picked by element type alone, drawn over both boxes and lines.
                for (int i = 0; i < listElem.Count; i++)
                {
                    Element element = listElem[i];
                    if (!element.deleted)
                    {
                        if (element.elemType == ElemType.Note)
                        {
                            element.draw(g, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fits the page plus every live element into the panel. The bounds start as the page
        /// rectangle and can only grow, so content left of or above the page pushes minX or minY
        /// below zero.
        /// </summary>
        public void viewAll()
        {
            int minX = 0;
            int minY = 0;

            int maxX = pageSize.Width;
            int maxY = pageSize.Height;

            if (currentComp != null)
            {
                List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;
                for (int i = 0; i < listElem.Count; i++)
                {
                    Element element = listElem[i];
                    if (!element.deleted)
                    {
                        Point pt = element.getPointNW();
                        if (pt.X < minX)
                        {
                            minX = pt.X;
                        }
                        if (pt.Y < minY)
                        {
                            minY = pt.Y;
                        }
                        Point pt2 = element.getPointSE();
                        if (pt2.X > maxX)
                        {
                            maxX = pt2.X;
                        }
                        if (pt2.Y > maxY)
                        {
                            maxY = pt2.Y;
                        }
                    }
                }
            }

            viewAllMode = true;
            
            // The smaller ratio wins so both axes fit. Example: page 800 by 600, an element
            // reaching x = 1000, panel 500 by 300: ratioX = 500 / 1000 = 0.5, ratioY = 300 / 600 =
            // 0.5, scaleRatio 0.5.
            float ratioX = (float)editPNL.Width / (maxX - minX);
            float ratioY = (float)editPNL.Height / (maxY - minY);
            scaleRatio = Math.Min(ratioX, ratioY);

            // With minX = -100 and minY = 0 the offset becomes 100, 0, so the leftmost content is
            // drawn at the left edge of the view.
            offset = new Point(-minX, -minY);
        }
        

        /// <summary>
        /// Dividing by 0.8 enlarges the view by 1.25, and the picture box is resized by the same
        /// factor. Example: a scale of 0.5 becomes 0.625, and a 400-pixel-wide box becomes 500.
        /// </summary>
        public void zoomIn()
        {
            viewAllMode = false;

            scaleRatio = (float)(scaleRatio / 0.8);
            editPBX.Width = (int)(editPBX.Width /  0.8);
            editPBX.Height = (int)(editPBX.Height / 0.8);
        }

        /// <summary>
        /// Multiplying by 0.8 undoes one zoomIn step on the scale. Example: 0.625 returns to 0.5.
        /// </summary>
        public void zoomOut()
        {
            viewAllMode = false;

            scaleRatio = (float)(scaleRatio * 0.8);
            editPBX.Width = (int)(editPBX.Width * 0.8);
            editPBX.Height = (int)(editPBX.Height * 0.8);
        }

        /// <summary>
        /// Switches the edited entity. A different entity sets the primary index to 0, so its first
        /// element, if it has one, comes up selected. The same entity keeps its current primary. A
        /// null entity disables the picture box and empties the property pane.
        /// </summary>
        public void setNode(Entity _currentComp)
        {
            if (currentComp != _currentComp)
            {
                currentComp = _currentComp;
                selElemNo = 0;
            }

            if (currentComp == null)
            {
                editPBX.Enabled = false;
                comm.propPane.setProperty(null, 0);
                return;
            }

            editPBX.Enabled = true;
            viewAll();
            // doClear is true, so every other flag is reset and only the primary element stays
            // selected.
            selectElement(true, selElemNo);
        }

        /// <summary>
        /// Returns the first live selected element in list order. That element need not be the
        /// primary one at selElemNo. Returns null when nothing is selected.
        /// </summary>
        public Element getSelElem()
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;
            for (int i = 0; i < listElem.Count; i++)
            {
                Element element = listElem[i];
                if (!element.deleted & element.selected)
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets the primary selection and refreshes the property pane. With _doClear true, every
        /// flag is reset first, deleted elements included. With false, the element joins the
        /// existing selection. An index of -1 or past the end leaves no primary, and the pane gets
        /// null with the live selected count.
        /// </summary>
        public void selectElement(bool _doClear, int _elemNo)
        {
            if (currentComp == null)
            {
                comm.propPane.setProperty(null, 0);
                return;
            }

            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            selElemNo = _elemNo;

            if (_doClear)
            {
                for (int i = 0; i < listElem.Count; i++)
                {
                    listElem[i].selected = false;
                }
            }

            // Example: with 3 elements, index 2 selects the last one, while index 3 falls to the
            // else branch and resets selElemNo to -1.
            if (selElemNo != -1 & selElemNo < listElem.Count)
            {
                listElem[selElemNo].selected = true;

                comm.propPane.setProperty(listElem[selElemNo], getSelCount());
            }
            else
            {
                selElemNo = -1;
                comm.propPane.setProperty(null, getSelCount());
            }
        }

        /// <summary>
        /// Counts live selected elements. A deleted element is skipped even if its flag is still
        /// set.
        /// </summary>
        public int getSelCount()
        {
            if (currentComp == null)
            {
                return 0;
            }

            int count = 0;
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;
            for (int i = 0; i < listElem.Count; i++)
            {
                Element element = listElem[i];
                if (!element.deleted & element.selected)
                {
                    count++;
                }
            }
            return count;
        }
        
        /// <summary>
        /// Flags every element, then refreshes with no primary. The pane receives null and a count
        /// equal to the number of live elements.
        /// </summary>
        public void selectAllElement()
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;
            for (int i = 0; i < listElem.Count; i++)
            {
                listElem[i].selected = true;
            }
            selectElement(false, -1);
        }
        /// <summary>
        /// Selects the primary element together with the lines linked to it. The primary is
        /// captured before the selection is cleared. Each live line is handed that element and sets
        /// its own flag. The primary is flagged again at the end. With no primary, only the final
        /// pane refresh runs.
        /// </summary>
        public void selConnectElement()
        {
            if (selElemNo != -1)
            {
                List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;
                Element element = listElem[selElemNo];
                selectElement(true, -1);
                for (int i = 0; i < listElem.Count; i++)
                {
                    Element te = listElem[i];
                    if (!te.deleted & te is LineElem)
                    {
                        ((LineElem)te).selConnectElement(element);
                    }
                }
                element.selected = true;
            }

            // The pane is refreshed with no primary, so a result of several elements shows as a
            // count.
            selectElement(false, -1);
        }

        /// <summary>
        /// Adds a box at the last press point and makes it the sole selection. For the Image kind,
        /// a clipboard image, when present, becomes a new image entity registered with the current
        /// tab and linked to the box, and its pixel size becomes the box size. Without an image the
        /// box is still added, unlinked, with -1 passed for both sizes.
        /// </summary>
        public void newBoxElement(ElemType _elemType)
        {
            int imageWidth = -1;
            int imageHeight = -1;

            Image image = null;
            Entity entity = null;

            if (_elemType == ElemType.Image)
            {
                image = Clipboard.GetImage();
                if (image != null)
                {
                    imageWidth = image.Width;
                    imageHeight = image.Height;

                    entity = new Entity(comm, EntityType.Image, 0);
                    ((EntityProp)entity.Tag).image = image;

                    comm.curTabInfo.addImageEntity(entity);
                }
            }


            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;
            // The Add undo step is opened and the new box is saved into it before the box is
            // placed and added to the list.
            comm.undoStack.setUndoPoint(Operation.Add);
            BoxElem boxElem = new BoxElem(comm, _elemType, 0);
            if (entity != null)
            {
                boxElem.assignedEntity = entity;
                // The entity records the link as a component name and element name pair, the same
                // pair deleteElement later passes to releaseElement.
                entity.attachElement(currentComp.Name, boxElem.Name);
            } else {
                boxElem.assignedEntity = null;
                boxElem.setInitColor();
            }
            comm.undoStack.addUndoElem(boxElem);
            boxElem.setRect(mouseDown.X, mouseDown.Y, imageWidth, imageHeight);

            listElem.Add(boxElem);
            selectElement(true, listElem.Count - 1);
        }

        /// <summary>
        /// Starts drawing a line from the last press point. The line is appended at the end of the
        /// list because mouseMoveAction and mouseUpAction find the line being drawn as the last
        /// element. setEditStatus then records its undo step.
        /// </summary>
        public void newLineElemStart(ElemType _elemType)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;
            LineElem lineElem = new LineElem(comm, _elemType, 0);
            lineElem.setPt0(mouseDown);
            lineElem.setInitColor();

            listElem.Add(lineElem);

            setEditStatus(EditStatus.DrawingAction, listElem.Count - 1);
        }

        /// <summary>
        /// Only selected elements of the same class as the target type change. ElemType values
        /// below Action are box kinds, and the rest are line kinds. An entity whose type no longer
        /// matches the new element type is released even when the class differs and the type is
        /// left unchanged.
        /// </summary>
        public void changeType(ElemType _elemType)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            Type convertType;

            // Action and any value not below it map to LineElem.
            if (_elemType < ElemType.Action)
            {
                convertType = typeof(BoxElem);
            }
            else
            {
                convertType = typeof(LineElem);
            }

            comm.undoStack.setUndoPoint(Operation.Modify);
            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected)
                {
                    Element element = listElem[i];
                    comm.undoStack.addUndoElem(element);

                    if (element.getEntityType() != comm.elemType2entityType(_elemType))
                    {
                        element.releaseAssignedEntity();
                    }

                    if (element.GetType() == convertType)
                    {
                        // Leaving the Image type clears the text. Entering it sets a "No Image"
                        // placeholder and drops the description. Image to Image clears the text
                        // and then sets the placeholder again.
                        if (element.elemType == ElemType.Image)
                        {
                            element.Text = null;
                        }
                        element.elemType = _elemType;

                        if (_elemType == ElemType.Image)
                        {
                            element.Text = "No Image";
                            element.Description = null;
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Only triangle elements take a direction. Other selected elements are neither changed nor
        /// saved for undo. Undefined returns before any undo step opens.
        /// </summary>
        public void changeElemDirection(ElemSide _direction)
        {
            if (_direction == ElemSide.Undefined)
            {
                return;
            }

            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            comm.undoStack.setUndoPoint(Operation.Modify);
            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected)
                {
                    Element element = listElem[i];

                    if (element.elemType == ElemType.Triangle)
                    {
                        comm.undoStack.addUndoElem(element);
                        ((BoxElem)element).direction = _direction;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the pen style on every live selected element, boxes and lines alike. Undefined is
        /// ignored before an undo step is opened.
        /// </summary>
        public void changePenStyle(ElemPen _penStyle)
        {
            if (_penStyle == ElemPen.Undefined)
            {
                return;
            }

            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            comm.undoStack.setUndoPoint(Operation.Modify);
            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected)
                {
                    Element element = listElem[i];

                    comm.undoStack.addUndoElem(element);
                    element.penStyle = _penStyle;
                }
            }
        }

        /// <summary>
        /// Sets the multiple flag on live selected boxes only. Selected lines are skipped.
        /// </summary>
        public void changeMultiple(bool _checked)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            comm.undoStack.setUndoPoint(Operation.Modify);
            for (int i = 0; i < listElem.Count; i++)
            {
                Element element = listElem[i];
                if (element.selected & element is BoxElem & !element.deleted)
                {
                    comm.undoStack.addUndoElem(element);
                    ((BoxElem)element).Multiple = _checked;
                }
            }
        }

        /// <summary>
        /// Uses the same box-only filter as changeMultiple, here for the duplicate mark.
        /// </summary>
        public void changeDupMark(bool _checked)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            comm.undoStack.setUndoPoint(Operation.Modify);
            for (int i = 0; i < listElem.Count; i++)
            {
                Element element = listElem[i];
                if (element.selected & element is BoxElem & !element.deleted)
                {
                    comm.undoStack.addUndoElem(element);
                    ((BoxElem)element).DupMark = _checked;
                }
            }
        }

        /// <summary>
        /// Applies one color slot, named by _type, together with the font to every live selected
        /// element. Each element is saved for undo before it changes.
        /// </summary>
        public void setElemColor(ElemColor _type, Color _color, Font _font)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            comm.undoStack.setUndoPoint(Operation.Modify);
            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected)
                {
                    Element element = listElem[i];
                    comm.undoStack.addUndoElem(element);
                    element.setColor(_type, _color, _font);
                }
            }
        }

        /// <summary>
        /// Applies the alpha value to every live selected element, saving each for undo first.
        /// </summary>
        public void setElemAlpha(int _value)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            comm.undoStack.setUndoPoint(Operation.Modify);
            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected)
                {
                    Element element = listElem[i];
                    comm.undoStack.addUndoElem(element);
                    element.setAlpha(_value);
                }
            }
        }

        /// <summary>
        /// Restores default colors on the live selected elements through initColors, with each
        /// saved for undo first.
        /// </summary>
        public void setDefaultElemColor()
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            comm.undoStack.setUndoPoint(Operation.Modify);
            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected)
                {
                    Element element = listElem[i];
                    comm.undoStack.addUndoElem(element);
                    element.initColors();
                }
            }
        }


        /// <summary>
        /// Returns the color the live selection shares in one slot. Returns Color.Empty when
        /// nothing is selected or when two selected elements differ. Example: red, red, blue
        /// returns Empty as soon as blue is reached.
        /// </summary>
        public Color getElemColor(ElemColor _type)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            Color ret = Color.Empty;
            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected)
                {
                    Element element = listElem[i];
                    // The enum value indexes the element's curColors array, so an ElemColor value
                    // must lie within that array.
                    Color curCol = element.curColors[(int)_type];
                    if(ret == Color.Empty) {
                        ret = curCol;
                    } else {
                        if (ret != curCol)
                        { 
                            return Color.Empty;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Applies the getElemColor rule to fonts. The first selected font is returned unless a
        /// later one differs with !=. Null means either no selection or a mix.
        /// </summary>
        public Font getElemFont()
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            Font ret = null;
            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected)
                {
                    Element element = listElem[i];
                    Font curFont = element.curFont;
                    if (ret == null)
                    {
                        ret = curFont;
                    }
                    else
                    {
                        if (ret != curFont)
                        {
                            return null;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Deletes by flag, so entries stay in the list and later elements keep their indices. Each
        /// element is saved for undo and its entity link is released. Its selection flag is cleared
        /// before the deleted flag is set.
        /// </summary>
        public void deleteElement()
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            comm.undoStack.setUndoPoint(Operation.Delete);
            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected)
                {
                    Element element = listElem[i];
                    comm.undoStack.addUndoElem(element);

                    if (element.assignedEntity != null)
                    {
                        element.assignedEntity.releaseElement(currentComp.Name, element.Name);
                    }
                    element.selected = false;
                    element.deleted = true;
                }
            }
            // The pane is refreshed with no primary and a count of zero, since every live selected
            // element was unflagged.
            selectElement(false, -1);
        }

        /// <summary>
        /// Starts a new clip set and adds the live selected elements in list order. pasteElement
        /// brings them back in that order.
        /// </summary>
        public void copyElement()
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            comm.clipStack.startClipElems();

            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected)
                {
                    comm.clipStack.addClipElem(listElem[i]);
                }
            }
        }

        /// <summary>
        /// Copy must run first. deleteElement clears the selection flags and marks the elements
        /// deleted, and either change would hide them from copyElement.
        /// </summary>
        public void cutElement()
        {
            copyElement();
            deleteElement();
        }

        /// <summary>
        /// Pastes copies of the clip elements, shifted and selected. Clearing the selection first
        /// leaves only the pasted copies flagged.
        /// </summary>
        public void pasteElement()
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            selectElement(true, -1);
            List<Element> clipElems = comm.clipStack.getClipElems();
            
            if(clipElems.Count == 0) {
                return;
            }

            int count = comm.clipStack.startPasteElems();
            // Every copy is shifted by 10 units for each count returned by startPasteElems.
            // Example: a count of 2 moves each copy 20 right and 20 down.
            int offset = count * 10;

            comm.undoStack.setUndoPoint(Operation.Add);

            int origCount = listElem.Count;
            int selectedNo = -1;

            for (int i = 0; i < clipElems.Count; i++)
            {
                Element element = clipElems[i].copyElement(i);
                // If the current tab has no entity of this type and name, the copy keeps that
                // entity's text and description as its own and drops the link. Otherwise the
                // entity records the new element under this component.
                if (element.assignedEntity != null)
                {
                    if (comm.curTabInfo.getEntity(element.elemType,
                                                  element.assignedEntity.Name) == null)
                    {
                        element.Text = element.assignedEntity.Text;
                        element.Description = ((EntityProp)element.assignedEntity.Tag).description;
                        element.assignedEntity = null;
                    } else {
                        element.assignedEntity.attachElement(currentComp.Name, element.Name);
                    }

                }
                // moveStart runs before the copy is saved for undo and before the paste offset is
                // applied.
                element.moveStart();
                comm.undoStack.addUndoElem(element);
                element.move(offset, offset);
                element.selected = true;
                listElem.Add(element);
                // Tracks the clip index of the last copy. Adding origCount turns it into a list
                // index. Example: 5 existing elements and 3 copies give 2 + 5 = 7.
                selectedNo = i;
            }

            if (selectedNo != -1)
            {
                selectedNo += origCount;
            }

            // Pasted lines run modifyStart and modifyEnd only after every copy is in the list, so
            // each line's modifyEnd sees all pasted boxes.
            for (int i = origCount; i < listElem.Count; i++)
            {
                Element element = listElem[i];
                if (element is LineElem)
                {
                    element.modifyStart();
                    element.modifyEnd(listElem);
                }
            }

            // doClear is false, so the other pasted copies stay selected while the last one
            // becomes primary.
            selectElement(false, selectedNo);
            
        }

        
        /// <summary>
        /// Moves the primary to the end of the list. That puts it last in its drawing pass and
        /// first in hit testing. Its old index is stored in prevElem.index before it is removed.
        /// </summary>
        public void moveToFront()
        {
            if (selElemNo != -1)
            {
                List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;
                
                comm.undoStack.setUndoPoint(Operation.MoveOrder);

                // selElemNo follows the element to its new index at the end.
                Element elem = listElem[selElemNo];
                comm.undoStack.addUndoElem(elem);
                elem.prevElem.index = selElemNo;

                listElem.RemoveAt(selElemNo);
                listElem.Add(elem);
                selElemNo = listElem.Count - 1;
            }
        }

        /// <summary>
        /// Moves the primary to index 0, first in its drawing pass and last in hit testing. The
        /// elements that were before it shift up by one.
        /// </summary>
        public void moveToBack()
        {
            if (selElemNo != -1)
            {
                List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

                comm.undoStack.setUndoPoint(Operation.MoveOrder);

                Element elem = listElem[selElemNo];
                comm.undoStack.addUndoElem(elem);
                elem.prevElem.index = selElemNo;

                listElem.RemoveAt(selElemNo);
                listElem.Insert(0, elem);
                selElemNo = 0;
            }
        }

        /// <summary>
        /// Routes each alignment kind to its helper. Any value not listed does nothing.
        /// </summary>
        public void execAlign(AlignType _alignType)
        {
            switch (_alignType)
            {

                case AlignType.SameWidth:
                case AlignType.MinWidth:
                case AlignType.SameHeight:
                case AlignType.MinHeight:
                    execAlignWH(_alignType);
                    break;
                case AlignType.AlignLeft:
                case AlignType.AlignUpper:
                case AlignType.AlignRight:
                case AlignType.AlignBottom:
                    execAlignEdge(_alignType);
                    break;
                case AlignType.InterHorizon:
                case AlignType.InterVertical:
                    execAlignInterHV(_alignType);
                    break;
                case AlignType.AlignHorizon:
                case AlignType.AlignVertical:
                    execAlignHV(_alignType);
                    break;
            }
        }
        
        /// <summary>
        /// Handles a press. A view point becomes a page point by dividing by the scale and
        /// subtracting the offset. Example: scale 0.5, offset 20, 10, press at 100, 60 gives 200,
        /// 120 and then page 180, 110. mouseDown keeps the snapped point, while hit tests use the
        /// unsnapped one.
        /// </summary>
        public void mouseDownAction(MouseEventArgs e)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;
            
            int tmpSelected = selElemNo;

            int imX = (int)(e.X / scaleRatio);
            int imY = (int)(e.Y / scaleRatio);

            int pageX = imX - offset.X;
            int pageY = imY - offset.Y;

            mouseDown.X = Common.toGrid(pageX);
            mouseDown.Y = Common.toGrid(pageY);

            // A right press prepares the context menu for the unsnapped point, in any edit state.
            if (e.Button == MouseButtons.Right)
            {
                contextMenuPrep(imX - offset.X, imY - offset.Y);
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // Left presses act only in Select state. The order is: Shift handling, handles of the
            // primary element, the element under the point, and finally canvas panning.
            if (editStatus != EditStatus.Select)
            {
                return;
            }

            if (checkShiftKey(pageX, pageY))
            {
                return;
            }

            // A press on a handle of the current primary starts a resize or point move. A press
            // off its handles falls through to normal hit testing.
            if (tmpSelected != -1)
            {
                tmpSelected = selElemAction(pageX, pageY, tmpSelected);
                if (tmpSelected != -1)
                {
                    return;
                }
            }

            // The search runs from the end of the list, so later elements take precedence over
            // earlier ones.
            for (int i = listElem.Count - 1; i > -1; i--)
            {
                if (!listElem[i].deleted)
                {
                    if (listElem[i].isInner(pageX, pageY))
                    {
                        // A press on a selected element drags the whole selection. On an
                        // unselected element, that element first becomes the sole selection.
                        if (listElem[i].selected)
                        {
                            setEditStatus(EditStatus.MovingElems, -1);
                            return;
                        }
                        else
                        {
                            selectElement(true, i);
                            setEditStatus(EditStatus.MovingElems, -1);
                            return;
                        }
                    }
                }
            }

            // A press on empty page clears the selection and starts panning.
            selectElement(true, -1);
            setEditStatus(EditStatus.MovingCamvas, -1);

        }
        
        /// <summary>
        /// Applies a drag. Returns false in Select state, and also when the state is outside the
        /// first switch and there is no primary. Otherwise returns true. Deltas are measured from
        /// the press point, not from the previous move event.
        /// </summary>
        public bool mouseMoveAction(MouseEventArgs e)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            if (editStatus == EditStatus.Select)
            {
                return false;
            }

            int imX = (int)(e.X / scaleRatio);
            int imY = (int)(e.Y / scaleRatio);

            // The move point is snapped before the deltas are taken, so drags advance in grid
            // steps.
            int pageX = Common.toGrid(imX - offset.X);
            int pageY = Common.toGrid(imY - offset.Y);

            int deltaX = pageX - mouseDown.X;
            int deltaY = pageY - mouseDown.Y;

            switch (editStatus)
            {
                // Panning feeds back on itself: the raised offset lowers the page coordinate of
                // the same pointer on the next event. Example at scale 1: press at page 100 with
                // offset 0, pointer moves 30 right, delta 30, offset 30. The next event at that
                // pointer gives page 100 again and a delta of 0.
                case EditStatus.MovingCamvas:
                    offset.X += deltaX;
                    offset.Y += deltaY;
                    return true;
                // In these states the rubber band or the line being drawn is the last element,
                // appended by checkShiftKey or newLineElemStart.
                case EditStatus.RectSelect:
                    ((SelectElem)listElem[listElem.Count - 1]).resize(deltaX, deltaY);
                    return true;
                case EditStatus.DrawingAction:
                    ((LineElem)listElem[listElem.Count - 1]).drawingNewLineElem(pageX, pageY);
                    return true;
                // Every live selected element moves by the same total delta from the press point.
                case EditStatus.MovingElems:
                    for (int i = 0; i < listElem.Count; i++)
                    {
                        Element te = listElem[i];

                        if (!te.deleted & te.selected)
                        {
                            te.move(deltaX, deltaY);
                        }
                    }
                    return true;
            }

            // Handle drags act on the primary only. Box handles 0 to 3 resize by the delta. Line
            // end points 0 and 1 and bend points 2 and 3 go to the absolute grid point. The label
            // moves by the delta.
            if (selElemNo != -1)
            {
                Element target = listElem[selElemNo];
                switch (editStatus)
                {

                    case EditStatus.MovingBP0:
                        ((BoxElem)target).resize(0, deltaX, deltaY);
                        break;
                    case EditStatus.MovingBP1:
                        ((BoxElem)target).resize(1, deltaX, deltaY);
                        break;
                    case EditStatus.MovingBP2:
                        ((BoxElem)target).resize(2, deltaX, deltaY);
                        break;
                    case EditStatus.MovingBP3:
                        ((BoxElem)target).resize(3, deltaX, deltaY);
                        break;
                    case EditStatus.MovingPT0:
                        ((LineElem)target).moveEdgePT(0, pageX, pageY);
                        break;
                    case EditStatus.MovingPT1:
                        ((LineElem)target).moveEdgePT(1, pageX, pageY);
                        break;
                    case EditStatus.MovingPT2:
                        ((LineElem)target).moveBendPT(2, pageX, pageY);
                        break;
                    case EditStatus.MovingPT3:
                        ((LineElem)target).moveBendPT(3, pageX, pageY);
                        break;
                    case EditStatus.MovingLabel:
                        ((LineElem)target).moveLabel(deltaX, deltaY);
                        break;
                }
                return true;
            }
           
            return false;
        }

        /// <summary>
        /// Finishes a drag. mouseMoveAction runs first so the release position is applied before
        /// anything is committed.
        /// </summary>
        public void mouseUpAction(MouseEventArgs e)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            int imX = (int)(e.X / scaleRatio);
            int imY = (int)(e.Y / scaleRatio);

            int pageX = Common.toGrid(imX - offset.X);
            int pageY = Common.toGrid(imY - offset.Y);
            
            mouseMoveAction(e);
            
            if (editStatus == EditStatus.DrawingAction)
            {
                // A new line that drawingNewElemEnd rejects is removed again and a warning is
                // shown. An accepted line becomes the sole selection. Both paths return to Select.
                LineElem lineElem = (LineElem)listElem[listElem.Count - 1];
                if (lineElem.drawingNewElemEnd(listElem))
                {
                    selectElement(true, listElem.Count - 1);
                }
                else
                {
                    listElem.RemoveAt(listElem.Count - 1);
                    selectElement(true, -1);
                    Common.ShowWarning(CIMap2.Properties.Resources.W_SelfInteraction);
                }

                setEditStatus(EditStatus.Select, -1);
                return;
            }

            // A release at the press point, after grid snapping, records no undo step. Clicks and
            // sub-grid jitter therefore leave the history untouched. A rubber band goes on to
            // RectSelect, which removes it.
            if (mouseDown.X == pageX & mouseDown.Y == pageY & editStatus != EditStatus.RectSelect)
            {
                setEditStatus(EditStatus.Select, -1);
                return;
            }

            switch (editStatus)
            {
                
                // The band is the last element, so the loop stops one short of it. The last
                // matching index becomes primary, and doClear false leaves the other flags
                // untouched. The band is removed after the loop, so earlier indices do not change.
                case EditStatus.RectSelect:
                    int selected = -1;
                    for (int i = 0; i < listElem.Count - 1; i++)
                    {
                        if (!listElem[i].deleted)
                        {
                            if (listElem[i].selectByRect(
                                (SelectElem)listElem[listElem.Count - 1]))
                            {
                                selected = i;
                            }
                        }
                    }
                    selectElement(false, selected);
                    listElem.RemoveAt(listElem.Count - 1);
                    break;
                case EditStatus.MovingElems:
                    // One undo step covers the whole group. Boxes go through moveUpBoxElem so that
                    // connected, unselected lines follow them. Moved lines run modifyEnd against
                    // the whole list.
                    comm.undoStack.setUndoPoint(Operation.Move);
                    for (int i = 0; i < listElem.Count; i++)
                    {
                        if (!listElem[i].deleted & listElem[i].selected)
                        {
                            comm.undoStack.addUndoElem(listElem[i]);
                            if(listElem[i] is BoxElem) {
                                moveUpBoxElem((BoxElem)listElem[i]);
                            } else {
                                listElem[i].modifyEnd(listElem);
                            }
                        }
                    }
                    break;
                // A resized box is saved first, and resizeUpBoxElem then adds its connected lines
                // to the same undo step.
                case EditStatus.MovingBP0:
                case EditStatus.MovingBP1:
                case EditStatus.MovingBP2:
                case EditStatus.MovingBP3:
                    comm.undoStack.setUndoPoint(Operation.Move);
                    comm.undoStack.addUndoElem(listElem[selElemNo]);
                    resizeUpBoxElem((BoxElem)listElem[selElemNo]);
                    break;
                // PT0 passes true, false and PT1 passes false, true, matching the end point that
                // was dragged. Bend points use the form without arguments.
                case EditStatus.MovingPT0:
                    comm.undoStack.setUndoPoint(Operation.Move);
                    comm.undoStack.addUndoElem(listElem[selElemNo]);
                    ((LineElem)listElem[selElemNo]).modifyEnd(true, false, listElem);
                    break;
                case EditStatus.MovingPT1:
                    comm.undoStack.setUndoPoint(Operation.Move);
                    comm.undoStack.addUndoElem(listElem[selElemNo]);
                    ((LineElem)listElem[selElemNo]).modifyEnd(false, true, listElem);
                    break;
                case EditStatus.MovingPT2:
                    comm.undoStack.setUndoPoint(Operation.Move);
                    comm.undoStack.addUndoElem(listElem[selElemNo]);
                    ((LineElem)listElem[selElemNo]).modifyEnd();
                    break;
                case EditStatus.MovingPT3:
                    comm.undoStack.setUndoPoint(Operation.Move);
                    comm.undoStack.addUndoElem(listElem[selElemNo]);
                    ((LineElem)listElem[selElemNo]).modifyEnd();
                    break;
                // A label move records only the undo entry.
                case EditStatus.MovingLabel:
                    comm.undoStack.setUndoPoint(Operation.Move);
                    comm.undoStack.addUndoElem(listElem[selElemNo]);
                    break;
            }
            setEditStatus(EditStatus.Select, -1);
        }

        
        /// <summary>
        /// Selects what lies under a right click before the menu is shown. With Shift, the topmost
        /// element hit joins the selection. Without Shift it becomes the sole selection. A miss
        /// clears everything. The menu is then set up for the resulting live selected count.
        /// </summary>
        private void contextMenuPrep(int x, int y)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            Element target = null;
            int i;
            for (i = listElem.Count - 1; i >= 0; i--)
            {
                if (!listElem[i].deleted)
                {
                    if (listElem[i].isInner(x, y))
                    {
                        if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
                        {
                            selectElement(false, i);
                        }
                        else
                        {
                            selectElement(true, i);
                        }
                        target = listElem[i];
                        break;
                    }
                }
            }
            if (target == null)
            {
                selectElement(true, -1);
            }
            int selectedCount = getSelCount();
            comm.cimapForm.setContextMenu(selectedCount);
        }

        /// <summary>
        /// Enters an edit state: sets the cursor and calls moveStart on whatever is about to move.
        /// _elemNo is read only for RectSelect and the handle states, and other callers pass -1.
        /// </summary>
        private void setEditStatus(EditStatus _status, int _elemNo)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            editStatus = _status;
            int i;
            switch (_status)
            {
                case EditStatus.MovingCamvas:
                    editPBX.Cursor = Cursors.Hand;
                    break;
                case EditStatus.Select:
                    editPBX.Cursor = Cursors.Default;
                    break;
                case EditStatus.RectSelect:
                    editPBX.Cursor = Cursors.PanSE;
                    listElem[_elemNo].moveStart();
                    break;
                case EditStatus.DrawingAction:
                    // The drawing state keeps the current cursor. It opens an Add undo step
                    // holding the line that newLineElemStart just appended.
                    comm.undoStack.setUndoPoint(Operation.Add);
                    comm.undoStack.addUndoElem(listElem[listElem.Count - 1]);
                    break;
                case EditStatus.MovingElems:
                    editPBX.Cursor = Cursors.SizeAll;
                    for (i = 0; i < listElem.Count; i++)
                    {
                        if (!listElem[i].deleted & listElem[i].selected)
                        {
                            listElem[i].moveStart();
                        }
                    }
                    break;
                case EditStatus.MovingBP0:
                case EditStatus.MovingBP1:
                case EditStatus.MovingBP2:
                case EditStatus.MovingBP3:
                case EditStatus.MovingPT0:
                case EditStatus.MovingPT1:
                case EditStatus.MovingPT2:
                case EditStatus.MovingPT3:
                case EditStatus.MovingLabel:
                    editPBX.Cursor = Cursors.Hand;
                    listElem[_elemNo].moveStart();
                    break;
            }
        }

        /// <summary>
        /// Handles a press with Shift held and returns true, so mouseDownAction stops. Over an
        /// element it toggles that element's flag: turned on, the element becomes primary; turned
        /// off, no primary remains. Over empty page it starts a rubber band.
        /// </summary>
        private bool checkShiftKey(int x, int y)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            Keys key = Control.ModifierKeys;
            if ((key & Keys.Shift) == Keys.Shift)
            {
                int selected = -1;
                for (int i = listElem.Count - 1; i >= 0; i--)
                {
                    if (!listElem[i].deleted)
                    {
                        if (listElem[i].isInner(x, y))
                        {
                            listElem[i].selected = !listElem[i].selected;
                            if (listElem[i].selected)
                            {
                                selected = i;
                            }
                            else
                            {
                                selected = -1;
                            }
                            selectElement(false, selected);
                            return true;
                        }
                    }
                }

                // The band starts at the unsnapped point. It is appended before setEditStatus,
                // which reads it by index. The selection is cleared afterwards, which also unflags
                // the band.
                SelectElem zero = new SelectElem(comm, x, y);
                zero.moveStart();
                listElem.Add(zero);
                setEditStatus(EditStatus.RectSelect, listElem.Count - 1);
                selectElement(true, -1);
                return true;
            }
            return false;

        }

        /// <summary>
        /// Hit-tests the handles of element _elemNo. A handle enters its matching state and the
        /// index is returned. OUT, or any other point, returns -1 so the caller goes on to normal
        /// selection.
        /// </summary>
        private int selElemAction(int x, int y, int _elemNo)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            int retVal = _elemNo;

            switch (listElem[retVal].getPoint(x, y))
            {
                case ElemPoint.OUT:
                    retVal = -1;
                    break;
                case ElemPoint.BP0:
                    setEditStatus(EditStatus.MovingBP0, retVal);
                    break;
                case ElemPoint.BP1:
                    setEditStatus(EditStatus.MovingBP1, retVal);
                    break;
                case ElemPoint.BP2:
                    setEditStatus(EditStatus.MovingBP2, retVal);
                    break;
                case ElemPoint.BP3:
                    setEditStatus(EditStatus.MovingBP3, retVal);
                    break;
                case ElemPoint.PT0:
                    setEditStatus(EditStatus.MovingPT0, retVal);
                    break;
                case ElemPoint.PT1:
                    setEditStatus(EditStatus.MovingPT1, retVal);
                    break;
                case ElemPoint.PT2:
                    setEditStatus(EditStatus.MovingPT2, retVal);
                    break;
                case ElemPoint.PT3:
                    setEditStatus(EditStatus.MovingPT3, retVal);
                    break;
                case ElemPoint.LABEL:
                    setEditStatus(EditStatus.MovingLabel, retVal);
                    break;
                default:
                    retVal = -1;
                    break;
            }
            return retVal;
        }

        
        /// <summary>
        /// Updates the lines connected to a resized box. A box that cannot take lines is skipped.
        /// Each live line related to the box by name gets moveStart, is saved in the caller's open
        /// undo step, and is told of the resize.
        /// </summary>
        private void resizeUpBoxElem(BoxElem elem)
        {
            if (!elem.canLineConnect())
            {
                return;
            }

            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i] is LineElem)
                {
                    LineElem line = (LineElem)listElem[i];
                    if (line.getRelation(elem.Name) != -1)
                    {
                        line.moveStart();
                        comm.undoStack.addUndoElem(line);
                        line.resizedBoxElem(elem.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Lets connected lines follow a moved box, but only when the box's modifyEnd returns true.
        /// Each related line receives the box's move offset from getMoveOffset.
        /// </summary>
        private void moveUpBoxElem(BoxElem elem)
        {
            if (!elem.canLineConnect())
            {
                return;
            }

            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            if (elem.modifyEnd(listElem))
            {
                for (int i = 0; i < listElem.Count; i++)
                {
                    if (listElem[i] is LineElem & !listElem[i].deleted)
                    {
                        // During a group move, selected lines are skipped because they were
                        // already moved with the group.
                        if (editStatus != EditStatus.MovingElems ||
                                listElem[i].selected == false) {
                            LineElem line = (LineElem)listElem[i];
                            if (line.getRelation(elem.Name) != -1)
                            {
                                line.moveStart();
                                Point delta = elem.getMoveOffset();
                                comm.undoStack.addUndoElem(line);
                                line.movedBoxElem(elem.Name, delta.X, delta.Y);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Spaces three or more selected boxes evenly, using the gap between the first two in
        /// sorted order. Boxes are insertion-sorted by left or top edge, and equal keys keep list
        /// order. From the third box on, each one is placed one gap after the previous slot.
        /// Example: lefts 10, 50, 200, 130 sort to 10, 50, 130, 200, the gap is 40, and the last
        /// two boxes move to 90 and 130.
        /// </summary>
        private void execAlignInterHV(AlignType _alignType)
        {
            List<BoxElem> listSel = new List<BoxElem>();
            listSel.Clear();

            int offset = 0;
            int start = 0;

            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;
            
            for(int i = 0; i < listElem.Count; i++) {
                if(!listElem[i].deleted && listElem[i].selected && listElem[i] is BoxElem) {
                    BoxElem boxElem = (BoxElem)listElem[i];
                    int idx;
                    for(idx = 0; idx < listSel.Count; idx++) {
                        if(_alignType == AlignType.InterHorizon) {
                            if(listSel[idx].rect.Left <= boxElem.rect.Left) {
                                continue;
                            }
                            break;
                        } else {
                            if(listSel[idx].rect.Top <= boxElem.rect.Top) {
                                continue;
                            }
                            break;
                        }
                    }
                    listSel.Insert(idx, boxElem);
                }
            }

            // With fewer than three boxes, no box is left to place after the two that set the gap,
            // so a warning is shown and nothing moves.
            if (listSel.Count < 3)
            {
                Common.ShowWarning(CIMap2.Properties.Resources.W_LessThan3);
                return;
            }

            comm.undoStack.setUndoPoint(Operation.Move);
            
            // start begins one gap past the second box. The first two boxes never move, and these
            // positions are not snapped to the grid.
            if (_alignType == AlignType.InterHorizon) {
                offset = listSel[1].rect.Left - listSel[0].rect.Left;
                start = listSel[1].rect.Left + offset;
            } else {
                offset = listSel[1].rect.Top - listSel[0].rect.Top;
                start = listSel[1].rect.Top + offset;
            }

            Console.WriteLine("distance=" + offset);

            for (int i = 2; i < listSel.Count; i++)
            {
                BoxElem elem = listSel[i];
                elem.moveStart();
                comm.undoStack.addUndoElem(elem);
                if (_alignType == AlignType.InterHorizon)
                {
                    elem.setRect(start, -1, -1, -1);
                } else {
                    elem.setRect(-1, start, -1, -1);
                }
                moveUpBoxElem(elem);

                start = start + offset;
                Console.WriteLine("offset=" + start);


            }
        }

        /// <summary>
        /// Centres the selected boxes on one horizontal or vertical line. The line is the midpoint
        /// of the smallest and largest centre. Example: centres 100, 140, 160 give 130, and a box
        /// 40 high gets a top of toGrid(110).
        /// </summary>
        private void execAlignHV(AlignType _alignType)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            int baseline = -1;
            int minLine = -1;
            int maxLine = -1;
            int count = 0;

            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected & listElem[i] is BoxElem)
                {
                    count = count + 1;

                    BoxElem elem = (BoxElem)listElem[i];
                    if (_alignType == AlignType.AlignHorizon)
                    {
                        // -1 marks that no box has been seen yet. The first box sets baseline,
                        // minimum and maximum together.
                        if (baseline == -1)
                        {
                            baseline = elem.rect.Height / 2 + elem.rect.Top;
                            maxLine = baseline;
                            minLine = baseline;
                        }
                        else {
                            baseline = elem.rect.Height / 2 + elem.rect.Top;
                            if (baseline < minLine)
                            {
                                minLine = baseline;
                            }
                            else if (baseline > maxLine)
                            {
                                maxLine = baseline;
                            }
                        }
                    }
                    else {
                        if (baseline == -1)
                        {
                            baseline = elem.rect.Width / 2 + elem.rect.Left;
                            maxLine = baseline;
                            minLine = baseline;
                        }
                        else {

                            baseline = elem.rect.Width / 2 + elem.rect.Left;
                            if (baseline < minLine)
                            {
                                minLine = baseline;
                            }
                            else if (baseline > maxLine)
                            {
                                maxLine = baseline;
                            }

                        }
                    }
                }
            }
            if (count < 2)
            {
                Common.ShowWarning(CIMap2.Properties.Resources.W_LessThan2);
                return;
            }

            // Integer division truncates. Example: centres 100 and 161 give 130.
            baseline = (maxLine + minLine) / 2;
            comm.undoStack.setUndoPoint(Operation.Move);

            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected & listElem[i] is BoxElem)
                {
                    BoxElem elem = (BoxElem)listElem[i];
                    elem.moveStart();
                    comm.undoStack.addUndoElem(elem);
                    if (_alignType == AlignType.AlignHorizon)
                    {
                        // Only the top or left edge is snapped. Sizes stay as they are, so a
                        // snapped box may sit up to a grid step off the shared line.
                        int y = Common.toGrid(baseline - elem.rect.Height / 2);
                        elem.setRect(-1, y, -1, -1);
                    }
                    else {
                        int x = Common.toGrid(baseline - elem.rect.Width / 2);
                        elem.setRect(x, -1, -1, -1);
                    }
                    moveUpBoxElem(elem);

                }
            }
        }


        /// <summary>
        /// Aligns the edges of selected boxes: left and top go to the smallest value, right and
        /// bottom to the largest. A far edge is reached by moving the box, so its size stays the
        /// same. Example: rights 120 and 200 with widths 40 and 60 put the lefts at 160 and 140.
        /// </summary>
        private void execAlignEdge(AlignType _alignType)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            int baseline = -1;
            int offset = -1;
            int count = 0;

            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected & listElem[i] is BoxElem)
                {
                    BoxElem elem = (BoxElem)listElem[i];
                    count = count + 1;
                    switch (_alignType)
                    {
                        case AlignType.AlignLeft:
                            if (baseline == -1)
                            {
                                baseline = elem.rect.Left;
                            }
                            else if (baseline > elem.rect.Left)
                            {
                                baseline = elem.rect.Left;
                            }
                            break;
                        case AlignType.AlignRight:
                            if (offset == -1)
                            {
                                offset = elem.rect.Right;
                            }
                            else if (offset < elem.rect.Right)
                            {
                                offset = elem.rect.Right;
                            }
                            break;
                        case AlignType.AlignUpper:
                            if (baseline == -1)
                            {
                                baseline = elem.rect.Top;
                            }
                            else if (baseline > elem.rect.Top)
                            {
                                baseline = elem.rect.Top;
                            }
                            break;
                        case AlignType.AlignBottom:
                            if (offset == -1)
                            {
                                offset = elem.rect.Bottom;
                            }
                            else if (offset < elem.rect.Bottom)
                            {
                                offset = elem.rect.Bottom;
                            }
                            break;
                    }
                }
            }
            // Fewer than two selected boxes show a warning before any undo step opens.
            if (count < 2)
            {
                Common.ShowWarning(CIMap2.Properties.Resources.W_LessThan2);
                return;
            }
            comm.undoStack.setUndoPoint(Operation.Move);

            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected & listElem[i] is BoxElem)
                {
                    BoxElem elem = (BoxElem)listElem[i];
                    elem.moveStart();
                    comm.undoStack.addUndoElem(elem);
                    switch (_alignType)
                    {
                        case AlignType.AlignLeft:
                            elem.setRect(baseline, -1, -1, -1);
                            break;
                        case AlignType.AlignUpper:
                            elem.setRect(-1, baseline, -1, -1);
                            break;
                        case AlignType.AlignRight:
                            elem.setRect(offset - elem.rect.Width, -1, -1, -1);
                            break;
                        case AlignType.AlignBottom:
                            elem.setRect(-1, offset - elem.rect.Height, -1, -1);
                            break;
                    }

                    moveUpBoxElem(elem);
                }
            }
        }

        /// <summary>
        /// Equalises the sizes of selected boxes. SameWidth and SameHeight use the largest size,
        /// MinWidth and MinHeight the smallest. Example: widths 80, 120, 100 all become 120 with
        /// SameWidth, or 80 with MinWidth.
        /// </summary>
        private void execAlignWH(AlignType _alignType)
        {
            List<Element> listElem = ((EntityProp)currentComp.Tag).listElems;

            int baseline = -1;
            int offset = -1;
            int count = 0;

            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected & listElem[i] is BoxElem)
                {
                    BoxElem elem = (BoxElem)listElem[i];
                    count = count + 1;
                    switch (_alignType)
                    {
                        case AlignType.SameWidth:
                            // offset starts at -1, below any non-negative width, so the first box
                            // replaces it.
                            if (offset < elem.rect.Width)
                            {
                                offset = elem.rect.Width;
                            }
                            break;
                        case AlignType.MinWidth:
                            if (baseline == -1)
                            {
                                baseline = elem.rect.Width;
                            }
                            else if (baseline > elem.rect.Width)
                            {
                                baseline = elem.rect.Width;
                            }
                            break;
                        case AlignType.SameHeight:
                            if (offset < elem.rect.Height)
                            {
                                offset = elem.rect.Height;
                            }
                            break;
                        case AlignType.MinHeight:
                            if (baseline == -1)
                            {
                                baseline = elem.rect.Height;
                            }
                            else if (baseline > elem.rect.Height)
                            {
                                baseline = elem.rect.Height;
                            }
                            break;
                    }
                }
            }
            if (count < 2)
            {
                Common.ShowWarning(CIMap2.Properties.Resources.W_LessThan2);
                return;
            }
            comm.undoStack.setUndoPoint(Operation.Move);

            for (int i = 0; i < listElem.Count; i++)
            {
                if (!listElem[i].deleted & listElem[i].selected & listElem[i] is BoxElem)
                {
                    BoxElem elem = (BoxElem)listElem[i];
                    elem.moveStart();
                    comm.undoStack.addUndoElem(elem);
                    switch (_alignType)
                    {
                        case AlignType.SameWidth:
                            elem.setRect(-1, -1, offset, -1);
                            break;
                        case AlignType.MinWidth:
                            elem.setRect(-1, -1, baseline, -1);
                            break;
                        case AlignType.SameHeight:
                            elem.setRect(-1, -1, -1, offset);
                            break;
                        case AlignType.MinHeight:
                            elem.setRect(-1, -1, -1, baseline);
                            break;
                    }

                    // The sizes change, so connected lines are updated through resizeUpBoxElem
                    // rather than being moved.
                    resizeUpBoxElem(elem);
                }
            }
        }

    }
}
