using System;
using System.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace CIMap2 {
	/// <summary>
    /// Rectangle EntityElements class
    /// </summary>
	public class BoxElem : Element {
		/** constant values */
		private const int ELEMW_INIT = 150;  // initial element width
		private const int ELEMH_INIT = 100;  // initial element height

		/** fields */
		public bool DupMark = false;  // duplicate type
		public bool Multiple = false;  // multiple type
		public ElemSide direction = ElemSide.Undefined;  // direction

		/** rectangle area */
		public Rectangle rect = new Rectangle(0, 0, ELEMW_INIT, ELEMH_INIT);
		public Rectangle prevRect = new Rectangle();  // for undo each operation

		// constructor
		public BoxElem() {}
		public BoxElem(Common _comm, ElemType _elemType, int _num) {
			this.elemType = _elemType;
			initElem(_comm, _num);  // set common fields by base class
		}

		public void setInitColor() {
			 if (comm.currentDefault.FillColorInit != Color.Empty) {
				curColors[(int)ElemColor.Fill] = comm.currentDefault.FillColorInit;
			 }
		}

		/**
		/// <summary> Draws this element on the specified editPane.</summary>
		/// <param name="g">The graphics to draw it on.</param>
		/// <param name="_handleDraw">Draw the handle of this element if true.</param>
		*/
		public override void draw(Graphics g, bool _handleDraw) {
			// Each case draws only the shape; the label, handles and duplicate mark are drawn
			// after it so they appear on top of the shape.
			switch (this.elemType) {
				case ElemType.User:
					drawUser(g);
					break;
				case ElemType.External:
					drawExternal(g);
					break;
				case ElemType.Component:
					drawComponent(g);
					break;
				case ElemType.BaseComponent:
					drawComponent(g);
					break;
				case ElemType.Note:
					drawNote(g);
					break;
				case ElemType.Image:
					drawImage(g);
					break;
				case ElemType.Diamond:
					drawDiamond(g);
					break;
				case ElemType.Triangle:
					drawTriangle(g);
					break;
			}

			SolidBrush blackBrush = new SolidBrush(comm.currentDefault.DefaultForeColor);
			SolidBrush markBrush = (curColors[(int)ElemColor.Line] == Color.Empty) ? blackBrush :
					new SolidBrush(curColors[(int)ElemColor.Line]);
			SolidBrush foregroundBrush = (curColors[(int)ElemColor.Text] == Color.Empty) ? blackBrush :
					new SolidBrush(curColors[(int)ElemColor.Text]);

			Font elemFont = (curFont == null) ? comm.currentDefault.DefaultFont : curFont;

			// The element's Text is overwritten from the assigned entity on every draw.
			if (assignedEntity != null)  this.Text = assignedEntity.Text;  // follow assigned entity

            // but not for an image and a base component
			if (elemType != ElemType.Image && elemType != ElemType.BaseComponent) {
				SizeF textSize = g.MeasureString(Text, elemFont);  // measure the text

                labelRect.Width = (int)textSize.Width;
                labelRect.Height = (int)textSize.Height;

				// Multiple shapes are drawn 10 pixels narrower, so the label is centred in that
				// narrower width. Example: rect width 150 and label width 60 give X = rect.X + 45,
				// or rect.X + 40 when Multiple.
				if (Multiple) // for multiple components
					labelRect.X = (rect.Width - 10 - labelRect.Width) / 2 + rect.X;
				else
					labelRect.X = (rect.Width - labelRect.Width) / 2 + rect.X;

				labelRect.Y = rect.Y + (rect.Height - labelRect.Height) / 2;

				// draw the text
				g.DrawString(Text, elemFont, foregroundBrush, labelRect.X, labelRect.Y);
			}
			else if (elemType == ElemType.BaseComponent) {
				// A base component shows its label fixed near the top-left corner rather than
				// centred.
				g.DrawString(Text, elemFont, foregroundBrush, rect.Left + INIT_LABEL_X, rect.Top + INIT_LABEL_Y);
			}

			if (_handleDraw && selected) {  // draw the handle for the element
				g.FillRectangle(blackBrush, rect.Right - HDLSIZE / 2, rect.Bottom - HDLSIZE / 2, HDLSIZE, HDLSIZE);
				g.FillRectangle(blackBrush, rect.Right - HDLSIZE / 2, rect.Top - HDLSIZE / 2, HDLSIZE, HDLSIZE);
				g.FillRectangle(blackBrush, rect.Left - HDLSIZE / 2, rect.Bottom - HDLSIZE / 2, HDLSIZE, HDLSIZE);
				g.FillRectangle(blackBrush, rect.Left - HDLSIZE / 2, rect.Top - HDLSIZE / 2, HDLSIZE, HDLSIZE);
			}

			if (DupMark) {  // draw the duplicate mark (triangle)
				Point[] points = new Point[3];
				points[0] = new Point(rect.Right, rect.Top);
				points[1] = new Point(rect.Right, rect.Top + 15);
				points[2] = new Point(rect.Right - 15, rect.Top);
				g.FillPolygon(markBrush, points);
			}
			blackBrush.Dispose();
			markBrush.Dispose();
			foregroundBrush.Dispose();
		}

		/**
		/// <summary> Whether the position is inner of this element or not.</summary>
		/// <param name="x">The x-coord of the position.</param>
		/// <param name="y">The y-coord of the position.</param>
		*/
		public override bool isInner(int x, int y) {
			// Grown by 1 pixel so a click on the drawn border line still hits the element.
			if (Rectangle.Inflate(rect, 1, 1).Contains(x, y)) {
				return true;
			}
			return false;
		}

		/**
		/// <summary> Returns the point that the position is in.</summary>
		/// <param name="x">The x-coord of the position.</param>
		/// <param name="y">The y-coord of the position.</param>
		*/
		public override ElemPoint getPoint(int x, int y) {
			// Each handle is a 10x10 square centred on a corner. The corners are tested before the
			// inner area, so a click on a handle counts as a resize rather than a move. If handles
			// overlap on a tiny box, the first match in the order NW, SE, NE, SW wins.
			Rectangle p = new Rectangle(rect.Left - HDLSIZE / 2, rect.Top - HDLSIZE / 2, HDLSIZE, HDLSIZE);
			if (p.Contains(x, y))  return ElemPoint.BP0;  // NW point

			p.Location = new Point(rect.Right - HDLSIZE / 2, rect.Bottom - HDLSIZE / 2);
			if (p.Contains(x, y))  return ElemPoint.BP1;  // SE point

			p.Location = new Point(rect.Right - HDLSIZE / 2, rect.Top - HDLSIZE / 2);
			if (p.Contains(x, y))  return ElemPoint.BP2;  // NE point

			p.Location = new Point(rect.Left - HDLSIZE / 2, rect.Bottom - HDLSIZE / 2);
			if (p.Contains(x, y))  return ElemPoint.BP3;  // SW point

			if (rect.Contains(x, y))  return ElemPoint.IN;  // inner point
			else  return ElemPoint.OUT;                 // outer point
		}

		/** start to move this element */
		public override void moveStart() {
			prevRect = rect;
		}

		/** start to modify this element */
		public override void modifyStart() {
			// Snapshot used by execUndo; it takes number 0 and the same Name instead of a new
			// number.
			BoxElem prev = new BoxElem(comm, elemType, 0);
			prev.Name = Name;
			prev.copyElemProperty(this);
			prevElem = prev;
		}

		/**
		/// <summary> Copy common element's property from _elem.</summary>
		/// <param name="_elem">The element copied from.</param>
		*/
		public override void copyElemProperty(Element _elem) {
			BoxElem src = (BoxElem)_elem;
			base.copyElemProperty(src);  // this property

			// each element property
			this.rect = src.rect;
			this.prevRect = src.prevRect;
			this.DupMark = src.DupMark;
			this.Multiple = src.Multiple;
			this.direction = src.direction;
		}

		/**
		/// <summary> Performs any final modification after modification of this element.</summary>
		/// <param name="listElems">The list of elements to considered for modification.</param>
		*/
		public override bool modifyEnd(List<Element> listElems) {
			return true;
		}

		/**
		/// <summary> Moves this element by (movex, movey).</summary>
		/// <param name="movex">The x-coord of moving point.</param>
		/// <param name="movey">The y-coord of moving point.</param>
		*/
		public override void move(int movex, int movey) {
			// Offsets are measured from prevRect, not the current rect, so moveStart must run
			// first. Repeated calls during one drag then do not add up.
			setRect(prevRect.Left + movex, prevRect.Top + movey, -1, -1);
		}

		/**
		/// <summary> Copies this element to a new element.</summary>
		/// <param name="_num">The No. of the new element.</param>
		*/
		public override Element copyElement(int _num) {
			BoxElem newElem = new BoxElem(comm, elemType, _num);
			newElem.copyElemProperty(this);
			return newElem;
		}

		/** execute the undo operation for this element */
		public override void execUndo(Operation operation) {
			// Restores the snapshot taken in modifyStart first. For a move, the rect saved by
			// moveStart is applied afterwards so the box returns to its position before the move.
			copyElemProperty(prevElem);
			if (operation == Operation.Move)  rect = prevRect;
		}

		/**
		/// <summary> Select elements in the rectangle area.</summary>
		/// <param name="selem">The rectangle to select elements.</param>
		*/
		public override bool selectByRect(SelectElem selem) {
			// Only elements lying wholly inside the selection rectangle are selected. This also
			// clears the selection of elements outside it.
			selected = selem.rect.Contains(rect);
			return selected;
		}
		
		/** return the NorthWest point */
		public override Point getPointNW() {
			return new Point(rect.Left, rect.Top);
		}

		/** return the SouthEast point */
		public override Point getPointSE() {
			return new Point(rect.Right, rect.Bottom);
		}

		/**
		/// <summary> Write this element's property into the XmlTextWriter.</summary>
		/// <param name="xtw">the XmlTextWriter for the output.</param>
		*/
		public override void writeXml(XmlTextWriter xtw) {
			// Deleted elements stay in the list for undo but are not written out.
			if (deleted)
				return;

			xtw.WriteStartElement("Element");
			base.writeXml(xtw);  // common part

			if (Multiple)  xtw.WriteElementString("Multiple", null);
			if (DupMark)  xtw.WriteElementString("DuplicateMark", null);

			// Direction is saved only for triangles, although readXml accepts it for any element.
			if (elemType == ElemType.Triangle)
				xtw.WriteElementString("Direction", Common.elemSide2string(direction));

			xtw.WriteElementString("Rectangle", rect.ToString());

			xtw.WriteEndElement();
		}

		/**
		/// <summary> Read this element's property from the XmlTextReader.</summary>
		/// <param name="xtr">the XmlTextReader for the input.</param>
		*/
		public override void readXml(XmlTextReader xtr, List<Element> listElems) {
			string readString = "";

			// readString keeps the last start tag's name so the following text node is assigned to
			// it. Multiple and DuplicateMark are flags that carry no text, so they are set on the
			// start tag itself.
			while (xtr.Read()) {
				switch (xtr.NodeType) {
					case XmlNodeType.Element:
						readString = xtr.Name;
						switch (readString) {
							case "Multiple":    this.Multiple = true;     break;
							case "DuplicateMark":    this.DupMark = true;      break;
						}
						continue;
					case XmlNodeType.Text:
						switch (readString) {
							case "ID":
								this.Name = xtr.Value;
                                comm.lastReadID = "ElementID = " + Name;
								break;

							case "EntityID":
								assignedEntityName = xtr.Value;
								break;

							case "Name":
								this.Text = Common.restoreCR(xtr.Value);
								break;

							case "Description":
								this.Description = Common.restoreCR(xtr.Value);
								break;

							case "PenStyle":
								switch (xtr.Value) {
									case "Normal":  penStyle = ElemPen.Normal;  break;
									case "Dash":    penStyle = ElemPen.Dash;    break;
									case "Bold":    penStyle = ElemPen.Bold;    break;
								}
								break;

							case "Colors":
								comm.colorsFromString(xtr.Value, this.curColors);
								break;

							case "Font":
								this.curFont = Common.string2Font(xtr.Value);
								break;

							case "Rectangle":
								Rectangle r = Common.string2Rectangle(xtr.Value);
								this.setRect(r.Left, r.Top, r.Width, r.Height);
								break;
							case "Direction":
								this.direction = Common.string2elemSide(xtr.Value);
								break;
						}
						continue;
					// Stops at the closing Element tag, leaving the reader positioned for the next
					// element.
					case XmlNodeType.EndElement:
						if (xtr.Name == "Element")
							return;
						break;
				}
			}
		}

		/** returns offset point from prevRect */
		public Point getMoveOffset() {
			Point offset = new Point();
			offset.X = rect.Left - prevRect.Left;
			offset.Y = rect.Top - prevRect.Top;
			return offset;
		}

		/** set the specified rectangle */
		public void setRect(int _left, int _top, int _width, int _height) {
			// -1 for left or top, and a negative width or height, mean "keep the current value".
			// Because of this, a position of exactly -1 cannot be set through this method.
			if (_left != -1)  rect.X = _left;
			if (_top != -1)  rect.Y = _top;
			if (_width >= 0)  rect.Width = _width;
			if (_height >= 0)  rect.Height = _height;
		}

		/** modify the rectangle (resize) */
		public void resize(int ptNo, int movex, int movey) {
			if (elemType != ElemType.Image)
				resizeNormalElem(ptNo, movex, movey);
			else
				resizeImageElem(ptNo, movex, movey);  // follow aspect ratio for an image
		}

		private void resizeNormalElem(int ptNo, int movex, int movey) {
			int left = 0, top = 0, width = 0, height = 0;

			switch (ptNo) {
				case 0:  // NW
					// The corner opposite the dragged handle stays fixed: left and top are derived
					// from prevRect.Right and prevRect.Bottom. Example: width 150 and movex 30
					// give width 120 and left = Right - 120. A collapsed or inverted size is
					// clamped to 10.
					width = prevRect.Width - movex;
					if (width <= 0)  width = 10;
					height = prevRect.Height - movey;
					if (height <= 0)  height = 10;
					left = prevRect.Right - width;
					top = prevRect.Bottom - height;
					break;
				case 1:  // SE
					width = prevRect.Width + movex;
					if (width <= 0)  width = 10;
					height = prevRect.Height + movey;
					if (height <= 0)  height = 10;
					left = top = -1;
					break;
				case 2:  // NE
					width = prevRect.Width + movex;
					if (width <= 0)  width = 10;
					height = prevRect.Height - movey;
					if (height <= 0)  height = 10;
					left = -1;
					top = prevRect.Bottom - height;
					break;
				case 3:  // SW
					width = prevRect.Width - movex;
					if (width <= 0)  width = 10;
					height = prevRect.Height + movey;
					if (height <= 0)  height = 10;
					left = prevRect.Right - width;
					top = -1;
					break;
			}
			setRect(left, top, width, height);
		}

		private void resizeImageElem(int ptNo, int movex, int movey) {
			double left = 0, top = 0, width = 0, height = 0;
			Image image;

			// Without an assigned entity carrying an image there is no ratio to keep, so the
			// resize is ignored.
			if (assignedEntity == null)  return;
			image = ((EntityProp)assignedEntity.Tag).image;
			if (image == null)  return;

			switch (ptNo) {
				case 0:  // NW
					width = prevRect.Width - movex;
					if (width <= 0.0)  width = 10;
					// Height follows the image's aspect ratio. Example: a 200x100 image at width
					// 150 gives height 75. Doubles are used so the ratio is not truncated before
					// the final cast.
					height = width / image.Width * image.Height;
					left = prevRect.Right - width;
					top = prevRect.Bottom - height;
					break;
				case 1:  // SE
					width = prevRect.Width + movex;
					if (width <= 0.0)  width = 10;
					height = width / image.Width * image.Height;
					left = top = -1;
					break;
				case 2:  // NE
					width = prevRect.Width + movex;
					if (width <= 0.0)  width = 10;
					height = width / image.Width * image.Height;
					left = -1;
					top = prevRect.Bottom - height;
					break;
				case 3:  // SW
					width = prevRect.Width - movex;
					if (width <= 0.0)  width = 10;
					height = width / image.Width * image.Height;
					left = prevRect.Right - width;
					top = -1;
					break;
			}

			setRect((int)left, (int)top, (int)width, (int)height);
		}

		// drawing operations for each element type
		private void drawImage(Graphics g) {
			if (assignedEntity != null && assignedEntity.TreeView != null) {
				Image image = ((EntityProp)assignedEntity.Tag).image;
				if (image != null) {
					g.DrawImage(image, rect);
					return;
				}
			}
			// This sets the element's pen style permanently, so a placeholder outline is always
			// dashed.
			penStyle = ElemPen.Dash;  // set DashStyle
			Pen pen = createPen();
			g.DrawRectangle(pen, rect);
		}

		private void drawNote(Graphics g) {
			Pen pen = createPen();
			SolidBrush backgroundBrush = createFillBrush();
			Point[] points = new Point[5];

			// Outer outline with the lower-right corner cut off by 10 pixels to form a folded
			// corner.
			points[0] = rect.Location;
			points[1] = new Point(rect.Left, rect.Bottom);
			points[2] = new Point(rect.Right - 10, rect.Bottom);
			points[3] = new Point(rect.Right, rect.Bottom - 10);
			points[4] = new Point(rect.Right, rect.Top);
			g.FillPolygon(backgroundBrush, points);

			g.DrawPolygon(pen, points);  // draw the outer view

			// draw the inner view
			Point[] points2 = new Point[3];
			points2[0] = points[2];
			points2[1] = new Point(points[2].X, points[3].Y);
			points2[2] = points[3];
			g.DrawLines(pen, points2);
		}

		private void drawDiamond(Graphics g) {
			Pen pen = createPen();
			SolidBrush backgroundBrush = createFillBrush();
			int dx = (rect.Right + rect.Left) / 2;
			int dy = (rect.Top + rect.Bottom) / 2;
			Point[] points = new Point[4];
			points[0] = new Point(rect.Right, dy);
			points[1] = new Point(dx, rect.Top);
			points[2] = new Point(rect.Left, dy);
			points[3] = new Point(dx, rect.Bottom);
			g.FillPolygon(backgroundBrush, points);
			g.DrawPolygon(pen, points);
		}

		private void drawTriangle(Graphics g) {
			Pen pen = createPen();
			SolidBrush backgroundBrush = createFillBrush();
			int dx = (rect.Right + rect.Left) / 2;
			int dy = (rect.Top + rect.Bottom) / 2;
			Point[] points = new Point[3];

			switch (direction) {
				// An undefined direction draws the triangle pointing up.
				case ElemSide.Undefined:
				case ElemSide.Top:
					points[0] = new Point(dx, rect.Top);
					points[1] = new Point(rect.Left, rect.Bottom);
					points[2] = new Point(rect.Right, rect.Bottom);
					break;
				case ElemSide.Bottom:
					points[0] = new Point(dx, rect.Bottom);
					points[1] = new Point(rect.Left, rect.Top);
					points[2] = new Point(rect.Right, rect.Top);
					break;
				case ElemSide.Left:
					points[0] = new Point(rect.Left, dy);
					points[1] = new Point(rect.Right, rect.Top);
					points[2] = new Point(rect.Right, rect.Bottom);
					break;
				case ElemSide.Right:
					points[0] = new Point(rect.Right, dy);
					points[1] = new Point(rect.Left, rect.Top);
					points[2] = new Point(rect.Left, rect.Bottom);
					break;
			}
			g.FillPolygon(backgroundBrush, points);
			g.DrawPolygon(pen, points);
		}

		private void drawComponent(Graphics g) {
			if (!Multiple)
				drawComponent(g, rect.X, rect.Y, rect.Width, rect.Height);
			else {
				// Two copies, shifted 10 pixels right and 10 pixels down and each 10 pixels
				// smaller, together fill rect exactly.
				drawComponent(g, rect.X + 10, rect.Y, rect.Width - 10, rect.Height - 10);
				drawComponent(g, rect.X, rect.Y + 10, rect.Width - 10, rect.Height - 10);
			}
		}

		// The two numbers at the end of the following pie and arc statements represent
		// the start angle and the sweep angle, respectively.

		private void drawComponent(Graphics g, int Left, int Top, int Width, int Height) {
			Pen pen = createPen();
		    SolidBrush backgroundBrush = createFillBrush();
            int Right = Left + Width,  Bottom = Top + Height;
            // The corner arcs have diameter Size, so the straight edges are inset by ROUNDSIZE,
            // their radius. A box smaller than Size in either direction gives negative edge lengths.
            int Size = ROUNDSIZE * 2;  // size of corner

			g.FillRectangle(backgroundBrush, Left, Top + ROUNDSIZE, Width, Height - Size);
			g.FillRectangle(backgroundBrush, Left + ROUNDSIZE, Top, Width - Size, ROUNDSIZE);
			g.FillRectangle(backgroundBrush, Left + ROUNDSIZE, Bottom - ROUNDSIZE, Width - Size, ROUNDSIZE);
			g.FillPie(backgroundBrush, Left, Top, Size, Size, 180, 90);
			g.FillPie(backgroundBrush, Right - Size, Top, Size, Size, 270, 90);
			g.FillPie(backgroundBrush, Left, Bottom - Size, Size, Size, 90, 90);
			g.FillPie(backgroundBrush, Right - Size, Bottom - Size, Size, Size, 0, 90);

			g.DrawLine(pen, Left + ROUNDSIZE, Top, Right - ROUNDSIZE, Top);
			g.DrawLine(pen, Right, Top + ROUNDSIZE, Right, Bottom - ROUNDSIZE);
			g.DrawLine(pen, Left, Top + ROUNDSIZE, Left, Bottom - ROUNDSIZE);
			g.DrawLine(pen, Left + ROUNDSIZE, Bottom, Right - ROUNDSIZE, Bottom);

		    g.DrawArc(pen, Left, Top, Size, Size, 180, 90);
            g.DrawArc(pen, Right - Size, Top, Size, Size, 270, 90);
            g.DrawArc(pen, Left, Bottom - Size, Size, Size, 90, 90);
            g.DrawArc(pen, Right - Size, Bottom - Size, Size, Size, 0, 90);
        }

		private void drawUser(Graphics g) {
			if (!Multiple) {
				drawUser(g, rect.X, rect.Y, rect.Width, rect.Height);
			}
			else {
				drawUser(g, rect.X + 10, rect.Y, rect.Width - 10, rect.Height - 10);
				drawUser(g, rect.X, rect.Y + 10, rect.Width - 10, rect.Height - 10);
			}
		}

		private void drawUser(Graphics g, int Left, int Top, int Width, int Height) {
			Pen pen = createPen();
			SolidBrush backgroundBrush = createFillBrush();

			g.FillEllipse(backgroundBrush, Left, Top, Width, Height);
			g.DrawEllipse(pen, Left, Top, Width, Height);
		}

		private void drawExternal(Graphics g) {
			if (!Multiple) {
				drawExternal(g, rect.X, rect.Y, rect.Width, rect.Height);
			}
			else {
				drawExternal(g, rect.X + 10, rect.Y, rect.Width - 10, rect.Height - 10);
				drawExternal(g, rect.X, rect.Y + 10, rect.Width - 10, rect.Height - 10);
			}
		}

		private void drawExternal(Graphics g, int Left, int Top, int Width, int Height) {
			Pen pen = createPen();
			SolidBrush backgroundBrush = createFillBrush();

			g.FillRectangle(backgroundBrush, Left, Top, Width, Height);
			g.DrawRectangle(pen, Left, Top, Width, Height);
		}
	}
	
    /// <summary>
	/// SelectElem class for rectangle area selection.
    /// </summary>
	public class SelectElem : BoxElem {
		// constructor
		public SelectElem(Common comm, int x, int y) {
			initElem(comm, 0);
			// The selection starts as a zero-size box at the press point.
			setRect(x, y, 0, 0);
		}
		
		public override void draw(Graphics g, bool _handleDraw) {
			Pen pen = new Pen(comm.currentDefault.DefaultForeColor);
			pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			g.DrawRectangle(pen, rect);
			pen.Dispose();
		}

		/// <summary>
		/// A drag to the left or up moves the origin so the size stays positive. Example:
		/// prevRect.X 100 and movex -30 give X 70 and width 30. prevRect must be set, for example
		/// by moveStart, before dragging.
		/// </summary>
		public void resize(int movex, int movey) {
			rect.Width = Math.Abs(movex);
			rect.Height = Math.Abs(movey);
			rect.X = (movex < 0) ? prevRect.X + movex : prevRect.X;
			rect.Y = (movey < 0) ? prevRect.Y + movey : prevRect.Y;
		}
	}
}
