/*
 * Models a connector between two box elements as four points: pt[0] and pt[1] are the ends, and
 * pt[2] and pt[3] are either the bends of an orthogonal elbow (Action, Link) or the Bezier control
 * points, while the straight types draw only pt[0] to pt[1]. Editing follows a snapshot-then-edit
 * order: moveStart or modifyStart record the current state, and move, moveLabel and moveEdgePT
 * compute new positions from those snapshots. A modifyEnd overload then re-binds the ends to the
 * boxes under them and rebuilds the bends. movedBoxElem and resizedBoxElem shift an attached end
 * after its box changed and rerun the same recalculation. draw recomputes labelRect, which
 * getPoint and the bounding-box methods later read, and writeXml and readXml persist the points
 * and the attached boxes by name.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CIMap2
{
	public class LineElem : Element
	{
		/// <summary>
		/// pt[0] is the start, pt[1] the end, pt[2] the bend or control point next to the start and
		/// pt[3] the one next to the end; draw, getPoint and every recalculation routine index them
		/// this way.
		/// </summary>
		Point[] pt = new Point[4];
		/// <summary>
		/// Index 0 is the box at the start (saved as FromElemID) and index 1 the box at the end
		/// (ToElemID); null means that end is unattached, and draw marks it with a warning circle.
		/// </summary>
		public BoxElem[] edgeElem = new BoxElem[2];
		/// <summary>
		/// An offset from pt[2], not an absolute position: draw centres the label horizontally on
		/// pt[2].X + labelPt.X and puts its bottom edge at pt[2].Y + labelPt.Y.
		/// </summary>
		Point labelPt = new Point();

		//Undo用
		Point[] prevPt = new Point[4];
		/// <summary>
		/// These and prevPt above are the snapshots taken by moveStart; move, moveLabel, moveEdgePT
		/// and the Move branch of execUndo all work from them, so a drag has to begin with
		/// moveStart.
		/// </summary>
		Rectangle prevLabelRect = new Rectangle();
		BoxElem[] prevEdgeElem = new BoxElem[2];
		Point prevLabelPt = new Point();

		public LineElem(Common _comm, ElemType _elemType, int _num)
		{
			elemType = _elemType;
			initElem(_comm, _num);
		}

		/// <summary>
		/// The line colour is overridden only when a non-empty initial colour is configured,
		/// otherwise curColors keeps its value; the pen style is always taken from the defaults.
		/// </summary>
		public void setInitColor()
		{
			//色設定
			if (comm.currentDefault.LineElemColorInit != Color.Empty)
			{
				curColors[(int)ElemColor.Line] = comm.currentDefault.LineElemColorInit;
			}
			//線種設定
			penStyle = comm.currentDefault.LineElemPenInit;
		}

		/// <summary>
		/// Draws the shape for the line's type, then the label, warning circles for invalid ends
		/// and, when _handleDraw is true and the line is selected, its handles. It also rewrites
		/// Text from assignedEntity and recomputes labelRect from the measured text, so hit-testing
		/// and bounds use the label size from the most recent draw.
		/// </summary>
		public override void draw(Graphics g, Boolean _handleDraw)
		{
			//色設定
			SolidBrush defaultColor = new SolidBrush(comm.currentDefault.DefaultForeColor);
			SolidBrush lineColor;
			// An Empty colour slot means the default applies: line and text fall back to the
			// default foreground, fill to the default background.
			if (curColors[(int)ElemColor.Line] == Color.Empty)
			{
				lineColor = defaultColor;
			} else {
				lineColor = new SolidBrush(curColors[(int)ElemColor.Line]);
			}
			SolidBrush fillColor;
			if (curColors[(int)ElemColor.Fill] == Color.Empty)
			{
				fillColor = new SolidBrush(comm.currentDefault.DefaultBackColor);
			} else {
				fillColor = new SolidBrush(curColors[(int)ElemColor.Fill]);
			}
			SolidBrush textColor;
			if (curColors[(int)ElemColor.Text] == Color.Empty)
			{
				textColor = defaultColor;
			} else {
				textColor = new SolidBrush(curColors[(int)ElemColor.Text]);
			}
			//フォント設定
			Font currentFont;
			if (curFont == null)
			{
				currentFont = comm.currentDefault.DefaultFont;
			} else {
				currentFont = curFont;
			}
			//警告色
			SolidBrush warningColor = new SolidBrush(comm.currentDefault.WarningColor);

			// pen2 is the same pen with an arrow cap at its end point; only the arrow types and
			// the last segment of an Action use it, so the head lands on pt[1].
			Pen pen1 = createPen();
			Pen pen2 = createPen();
			pen2.CustomEndCap = new AdjustableArrowCap(4, 5, true);
			// An Action line first fills its three hit areas with the fill colour, then draws
			// the elbow with an arrow cap only on the last segment.
			if ( elemType == ElemType.Action)
			{
				g.FillRectangles(fillColor, getLineArea() );
				g.DrawLine(pen1, pt[0], pt[2]);
				g.DrawLine(pen1, pt[2], pt[3]);
				g.DrawLine(pen2, pt[3], pt[1]);
			}
			else if (elemType == ElemType.Link)
			{
				g.DrawLine(pen1, pt[0], pt[2]);
				g.DrawLine(pen1, pt[2], pt[3]);
				g.DrawLine(pen1, pt[3], pt[1]);
			}
			else if (elemType == ElemType.BezierArrow)
			{
				// For the Bezier types pt[2] and pt[3] act as control points, so the curve passes
				// only through pt[0] and pt[1].
				g.DrawBezier(pen2, pt[0], pt[2], pt[3], pt[1]);
			}
			else if (elemType == ElemType.BezierLink)
			{
				g.DrawBezier(pen1, pt[0], pt[2], pt[3], pt[1]);
			}
			else if (elemType == ElemType.StraightArrow)
			{
				g.DrawLine(pen2, pt[0], pt[1]);
			}
			else if (elemType == ElemType.StraightLink)
			{
				g.DrawLine(pen1, pt[0], pt[1]);
			}
			//曲がり部の太字表示
			if (penStyle == ElemPen.Bold)
			{
				if ((elemType == ElemType.Action) || (elemType == ElemType.Link))
				{
					// Six-pixel squares centred on the two bends, drawn only for elbow types with
					// the bold pen.
					g.FillRectangle(lineColor, pt[2].X - 3, pt[2].Y - 3, 6, 6);
					g.FillRectangle(lineColor, pt[3].X - 3, pt[3].Y - 3, 6, 6);
				}
			}
			//文章処理
			if (assignedEntity != null)
			{
				Text = assignedEntity.Text;
			}
			// Example: labelPt (0,5), pt[2] (100,50) and a 40x12 measured text give labelRect X =
			// 100 + 0 - 20 = 80 and Y = 50 + 5 - 12 = 43, so the text is centred just above a
			// point 5 px below the bend.
			SizeF size = g.MeasureString(Text, currentFont);
			labelRect.Width = (int)size.Width;
			labelRect.Height = (int)size.Height;
			labelRect.X = labelPt.X + pt[2].X - labelRect.Width / 2;
			labelRect.Y = labelPt.Y + pt[2].Y - labelRect.Height;
			g.DrawString(Text, currentFont, textColor, labelRect.X, labelRect.Y);
			//線始終点が妥当だったら表示しない
			if (edgeElem[0] == null)
			{
				// An end counts as invalid when it has no box or its box is flagged deleted; the
				// circle has a 5 px radius around that end point.
				g.FillEllipse(warningColor, pt[0].X - 5, pt[0].Y - 5, 10, 10);
			} else if (edgeElem[0].deleted == true)
			{
				g.FillEllipse(warningColor, pt[0].X - 5, pt[0].Y - 5, 10, 10);
			}
			if (edgeElem[1] == null)
			{
				g.FillEllipse(warningColor, pt[1].X - 5, pt[1].Y - 5, 10, 10);
			} else if (edgeElem[1].deleted == true)
			{
				g.FillEllipse(warningColor, pt[1].X - 5, pt[1].Y - 5, 10, 10);
			}
			//選択図示
			if (_handleDraw == false)
			{
				return;
			}else
			{
				if (selected == true)
				{
					SolidBrush drawColor;
					// End handles take the warning colour when that end has no box; bend handles
					// are drawn only for types that use pt[2] and pt[3].
					if (edgeElem[0] != null)
					{
						drawColor = defaultColor;
					}else{
						drawColor = warningColor;
					}
					g.FillRectangle(drawColor, pt[0].X - HDLSIZE / 2, pt[0].Y - HDLSIZE / 2, HDLSIZE, HDLSIZE);
					if (edgeElem[1] != null)
					{
						drawColor = defaultColor;
					}else{
						drawColor = warningColor;
					}
					g.FillRectangle(drawColor, pt[1].X - HDLSIZE / 2, pt[1].Y - HDLSIZE / 2, HDLSIZE, HDLSIZE);
					if ((elemType != ElemType.StraightArrow) && (elemType != ElemType.StraightLink))
					{
						g.FillRectangle(defaultColor, pt[2].X - HDLSIZE / 2, pt[2].Y - HDLSIZE / 2, HDLSIZE, HDLSIZE);
						g.FillRectangle(defaultColor, pt[3].X - HDLSIZE / 2, pt[3].Y - HDLSIZE / 2, HDLSIZE, HDLSIZE);
					}
					// The outline uses the labelRect computed earlier in this same call.
					g.DrawRectangle(new Pen(comm.currentDefault.DefaultForeColor), labelRect);
				}
			}
		}

		/// <summary>
		/// A point is inside whenever getPoint finds a handle, the label or the line body under it.
		/// </summary>
		public override Boolean isInner(int x, int y)
		{
			if (getPoint(x, y) == ElemPoint.OUT)
			{
				return false;
			}else{
				return true;
			}
		}
		/// <summary>
		/// Tests in a fixed priority: bend handles, then end handles, then the label, then the line
		/// body, so where a bend handle overlaps an end handle the bend wins. Each handle is an
		/// HDLSIZE square centred on its point, and the label test uses labelRect from the last
		/// draw.
		/// </summary>
		public override ElemPoint getPoint(int x, int y)
		{
			if ((elemType != ElemType.StraightArrow) && (elemType != ElemType.StraightLink))
			{
				Rectangle[] rect = new Rectangle[4];
				for (int i = 0; i < 4; i++)
				{
					rect[i] = new Rectangle(pt[i].X - HDLSIZE / 2, pt[i].Y - HDLSIZE / 2, HDLSIZE, HDLSIZE);
				}
				if (rect[2].Contains(x, y) == true)
				{
					return ElemPoint.PT2;
				}
				if (rect[3].Contains(x, y) == true)
				{
					return ElemPoint.PT3;
				}
				if (rect[0].Contains(x, y) == true)
				{
					return ElemPoint.PT0;
				}
				if (rect[1].Contains(x, y) == true)
				{
					return ElemPoint.PT1;
				}
				if (labelRect.Contains(x, y) == true)
				{
					return ElemPoint.LABEL;
				}
				// The body is the three rectangles from getLineArea; for the Bezier types they
				// follow the polyline through pt[0], pt[2], pt[3] and pt[1] rather than the drawn
				// curve.
				Rectangle[] lineArea = getLineArea();
				for (int i = 0; i < 3; i++)
				{
					if (lineArea[i].Contains(x, y) == true)
					{
						return ElemPoint.IN;
					}
				}
			}else{
				Rectangle[] rect = new Rectangle[2];
				for (int i = 0; i < 2; i++)
				{
					rect[i] = new Rectangle(pt[i].X - HDLSIZE / 2, pt[i].Y - HDLSIZE / 2, HDLSIZE, HDLSIZE);
				}
				if (rect[0].Contains(x, y) == true)
				{
					return ElemPoint.PT0;
				}
				if (rect[1].Contains(x, y) == true)
				{
					return ElemPoint.PT1;
				}
				if (labelRect.Contains(x, y) == true)
				{
					return ElemPoint.LABEL;
				}
				//外接四角形の範囲確認
				if ( (x > (Math.Min(pt[0].X, pt[1].X) - 10)) && (x < (Math.Max(pt[0].X, pt[1].X) + 10))
					&& (y > (Math.Min(pt[0].Y, pt[1].Y) - 10)) && (y < (Math.Max(pt[0].Y, pt[1].Y) + 10)) )
				{
					//２点間の距離を求める
					if ( this.distance(new Point(x, y), pt[0], pt[1] ) < 5)
					{
						// Reached only inside the bounding box widened by 10 px and within 5 px of
						// the line; the box test matters because distance measures to the infinite
						// line, so points beyond an end would otherwise match.
						return ElemPoint.IN;
					}
				}
			}
			return ElemPoint.OUT;
		}
		/// <summary>
		/// Perpendicular distance to the infinite line through the two points: the cross product of
		/// the direction (ax, ay) with the offset from linePt1, divided by the segment length and
		/// truncated to int. Example: line (0,0) to (10,0) and point (3,4) give |10*4 - 0*3| / 10 =
		/// 4.
		/// </summary>
		private int distance(Point pt, Point linePt1, Point linePt2)
		{
			int x = pt.X;
			int y = pt.Y;
			int x1 = linePt1.X;
			int y1 = linePt1.Y;
			int x2 = linePt2.X;
			int y2 = linePt2.Y;
			int ax = x2 - x1;
			int ay = y2 - y1;
			return (int)( Math.Abs( (ax * (y - y1) - ay * (x - x1))/Math.Sqrt(Math.Pow(ax, 2) + Math.Pow(ay, 2)) ) );
		}

		/// <summary>
		/// Must run before move, moveLabel or moveEdgePT, which compute positions from these
		/// snapshots rather than from the current values.
		/// </summary>
		public override void moveStart()
		{
			//移動前要素に対するUndo情報セット
			pt.CopyTo(prevPt, 0);
			prevLabelRect = labelRect;
			edgeElem.CopyTo(prevEdgeElem, 0);
			prevLabelPt = labelPt;
		}
		/// <summary>
		/// Keeps a full copy of this line in prevElem for execUndo, including whatever prev
		/// snapshots it holds at this moment.
		/// </summary>
		public override void modifyStart()
		{
			//変更前要素に現在を保存
			LineElem le = new LineElem(comm, elemType, 0);
			le.Name = Name;
			le.copyElemProperty(this);
			prevElem = le;
		}
		public override Boolean modifyEnd(List<Element> listElems )
		{
			return modifyEnd(true, true, listElems);
		}
		/// <summary>
		/// movex and movey are the total offset since moveStart, not an increment: each call
		/// rebuilds all four points from prevPt, so repeating a call with the same offset gives the
		/// same result.
		/// </summary>
		public override void move(int movex, int movey)
		{
			for (int i = 0; i < 4; i++)
			{
				pt[i].X = prevPt[i].X + movex;
				pt[i].Y = prevPt[i].Y + movey;
			}
		}

		/// <summary>
		/// The copy gets the new number _num but refers to the same attached boxes, since edgeElem
		/// holds references.
		/// </summary>
		public override Element copyElement(int _num)
		{
			LineElem outElement = new LineElem(comm, elemType, _num);
			outElement.copyElemProperty(this);
			return outElement;
		}
		/// <summary>
		/// The undo snapshots are copied too. Points are copied element by element into this line's
		/// own arrays, while edgeElem entries still refer to the same BoxElem objects; _elem has to
		/// be a LineElem for the cast.
		/// </summary>
		public override void copyElemProperty(Element _elem)
		{
			LineElem inElement = (LineElem)_elem;
			base.copyElemProperty(inElement);
			inElement.pt.CopyTo(pt, 0);
			labelRect = inElement.labelRect;
			inElement.edgeElem.CopyTo(edgeElem, 0);
			labelPt = inElement.labelPt;

			inElement.prevPt.CopyTo(prevPt, 0);
			prevLabelRect = inElement.prevLabelRect;
			inElement.prevEdgeElem.CopyTo(prevEdgeElem, 0);
			prevLabelPt = inElement.prevLabelPt;
		}

		/// <summary>
		/// Restores everything from prevElem first; because that also overwrites the prev snapshots
		/// with the ones prevElem held, the Move branch restores the snapshot that existed when
		/// modifyStart ran.
		/// </summary>
		public override void execUndo(Operation operation)
		{
			copyElemProperty(prevElem);
			if (operation == Operation.Move)
			{
				prevPt.CopyTo(pt, 0);
				labelRect = prevLabelRect;
				prevEdgeElem.CopyTo(edgeElem, 0);
				labelPt = prevLabelPt;
			}
		}

		/// <summary>
		/// Selected only when all four points lie inside the selection rectangle; the label is
		/// ignored, and for straight types pt[2] and pt[3] still count although they are not drawn.
		/// </summary>
		public override Boolean selectByRect(SelectElem selem)
		{
			for (int i = 0; i < 4; i++)
			{
				if ( selem.rect.Contains(pt[i] ) == false)
				{
					selected = false;
					return false;
				}
			}
			selected = true;
			return true;
		}

		/// <summary>
		/// Top-left of the box enclosing all four points and the labelRect from the last draw;
		/// getPointSE gives the matching bottom-right.
		/// </summary>
		public override Point getPointNW()
		{
			int x = pt[0].X;
			int y = pt[0].Y;
			for (int i = 1; i < 4; i++)
			{
				if (pt[i].X < x)
				{
					x = pt[i].X;
				}
				if (pt[i].Y < y)
				{
					y = pt[i].Y;
				}
			}
			if (labelRect.X < x)
			{
				x = labelRect.X;
			}
			if (labelRect.Y < y)
			{
				y = labelRect.Y;
			}
			return new Point(x, y);
		}
		public override Point getPointSE()
		{
			int x = pt[0].X;
			int y = pt[0].Y;
			for (int i = 1; i < 4; i++)
			{
				if (pt[i].X > x)
				{
					x = pt[i].X;
				}
				if (pt[i].Y > y)
				{
					y = pt[i].Y;
				}
			}
			if (labelRect.Right > x)
			{
				x = labelRect.Right;
			}
			if (labelRect.Bottom > y)
			{
				y = labelRect.Bottom;
			}
			return new Point(x, y);
		}

		/// <summary>
		/// Points are written with Point.ToString, and each end as its box's Name, or "None" when
		/// unattached.
		/// </summary>
		public override void writeXml(XmlTextWriter xtw)
		{
			//削除されている要素は保存しない
			if (deleted == true)
			{
				return;
			}
			xtw.WriteStartElement("Element");
			base.writeXml(xtw);
			xtw.WriteElementString("Pt0", pt[0].ToString());
			xtw.WriteElementString("Pt1", pt[1].ToString());
			xtw.WriteElementString("Pt2", pt[2].ToString());
			xtw.WriteElementString("Pt3", pt[3].ToString());
			xtw.WriteElementString("LabelPoint", labelPt.ToString());
			string wName;
			if (edgeElem[0] != null)
			{
				wName = edgeElem[0].Name;
			}else{
				wName = "None";
			}
			xtw.WriteElementString("FromElemID", wName);
			if (edgeElem[1] != null)
			{
				wName = edgeElem[1].Name;
			}else{
				wName = "None";
			}
			xtw.WriteElementString("ToElemID", wName);
			xtw.WriteEndElement();
		}

		/// <summary>
		/// Keys each text value on the most recent start tag and ignores unknown tags and unknown
		/// PenStyle values, leaving the current value. On the closing Element tag it resolves
		/// FromElemID and ToElemID against listElems by Name.
		/// </summary>
		public override void readXml(XmlTextReader xtr, List<Element> listElems)
		{
			String w0 = null, w1 = null;
			//出力カウンタ
			String current_node = "";
			// If no closing Element tag appears, the loop reads to the end of the input and the
			// ends keep their previous boxes.
			while (xtr.Read())
			{
				switch (xtr.NodeType)
				{
					case XmlNodeType.Element:
						current_node = xtr.Name;
						break;
					case XmlNodeType.Text:
						switch (current_node)
						{
							case "ID":
								Name = xtr.Value;
								comm.lastReadID = "ElementID = " + Name;
								break;
							case "EntityID":
								assignedEntityName = xtr.Value;
								break;
							case "Name":
								Text = Common.restoreCR(xtr.Value);
								break;
							case "Description":
								Description = Common.restoreCR(xtr.Value);
								break;
							case "PenStyle":
								switch (xtr.Value)
								{
									case "Normal":
										penStyle = ElemPen.Normal;
										break;
									case "Dash":
										penStyle = ElemPen.Dash;
										break;
									case "Bold":
										penStyle = ElemPen.Bold;
										break;
								}
								break;
							case "Colors":
								comm.colorsFromString(xtr.Value, curColors);
								break;
							case "Font":
								curFont = Common.string2Font(xtr.Value);
								break;
							case "Pt0":
								pt[0] = Common.string2Point(xtr.Value);
								break;
							case "Pt1":
								pt[1] = Common.string2Point(xtr.Value);
								break;
							case "Pt2":
								pt[2] = Common.string2Point(xtr.Value);
								break;
							case "Pt3":
								pt[3] = Common.string2Point(xtr.Value);
								break;
							// An older LabelRect entry sets labelRect and resets the offset to
							// (0,5); a LabelPoint entry read after it replaces that offset.
							case "LabelRect":
								labelRect = Common.string2Rectangle(xtr.Value);
								labelPt = new Point(0, 5);
								break;
							case "LabelPoint":
								labelPt = Common.string2Point(xtr.Value);
								break;
							case "FromElemID":
								w0 = xtr.Value;
								break;
							case "ToElemID":
								w1 = xtr.Value;
								break;
							}
						break;
					case XmlNodeType.EndElement:
						switch (xtr.Name)
						{
							// Elements of type Action are skipped, and each match is cast to
							// BoxElem. Because of the else-if, one element whose name equals both
							// ids binds only the start. The loop stops once both ends are bound,
							// and an id with no match leaves that end null.
							case "Element":
								edgeElem[0] = null;
								edgeElem[1] = null;
								int k;
								for (k = 0; k < listElems.Count; k++)
								{
									if (listElems[k].elemType != ElemType.Action)
									{
										if (w0 == listElems[k].Name)
										{
											edgeElem[0] = (BoxElem)listElems[k];
											if (edgeElem[1] != null)
											{
												return;
											}
										} else if (w1 == listElems[k].Name)
										{
											edgeElem[1] = (BoxElem)listElems[k];
											if (edgeElem[0] != null)
											{
												return;
											}
										}
									}
								}
								return;
						}
						break;
					case XmlNodeType.Attribute:
						break;
				}
			}
		}

		//***************************************************
		//以降は要素独自の処理
		//***************************************************

		public void setPt0(Point _point)
		{
			// Collapses all four points onto the start, so a new line begins with zero length
			// before drawingNewLineElem stretches it.
			for (int i = 0; i < 4; i++ )
			{
				pt[i].X = _point.X;
				pt[i].Y = _point.Y;
			}
		}

		/// <summary>
		/// Moves the end to (x, y) and builds an elbow. When the horizontal distance is larger, the
		/// bends split it at a grid-snapped middle X with a vertical middle run; otherwise, ties
		/// included, they split it at a middle Y. Example: start (0,0) and end (100,40) give pt[2]
		/// (toGrid(50), 0) and pt[3] (toGrid(50), 40).
		/// </summary>
		public void drawingNewLineElem(int x, int y)
		{
			pt[1].X = x;
			pt[1].Y = y;
			int dx = pt[1].X - pt[0].X;
			int dy = pt[1].Y - pt[0].Y;
			if (Math.Abs(dx) > Math.Abs(dy))
			{
				pt[2].X = Common.toGrid( pt[0].X + dx / 2 );
				pt[2].Y = pt[0].Y;
				pt[3].X = pt[2].X;
				pt[3].Y = pt[1].Y;
			}else{
				pt[2].X = pt[0].X;
				pt[2].Y = Common.toGrid( pt[0].Y + dy / 2 );
				pt[3].X = pt[1].X;
				pt[3].Y = pt[2].Y;
			}
		}
		
		/// <summary>
		/// Binds both ends to the boxes under them and recalculates, then resets the label offset
		/// to (0,5) whether or not binding succeeded; false means both ends landed on the same box.
		/// </summary>
		public Boolean drawingNewElemEnd(List<Element> listElems)
		{
			Boolean wResult = modifyEnd(true, true, listElems );

			labelPt.X = 0;
			labelPt.Y = 5;
			return wResult;
		}

		/// <summary>
		/// The Bezier and elbow types share recalcPointNormal; only the straight types use the
		/// crossing-based recalcPointStraightLine.
		/// </summary>
		public void modifyEnd()
		{
			//曲線は独自処理
			if ((elemType == ElemType.BezierArrow) || (elemType == ElemType.BezierLink))
			{
				this.recalcPointNormal();
				return;
			}
			//斜め線は独自処理
			if ((elemType == ElemType.StraightArrow) || (elemType == ElemType.StraightLink))
			{
				this.recalcPointStraightLine();
				return;
			}
			//通常要素の場合
			this.recalcPointNormal();
		}

		/// <summary>
		/// Rebinds only the ends flagged by fromModify and toModify. Each flagged end takes the
		/// non-deleted BoxElem, other than the Note, BaseComponent or Image types, whose isInner
		/// accepts that end point, and when several match, the last one in listElems wins. With a
		/// null list the flagged ends stay unattached.
		/// </summary>
		public Boolean modifyEnd(Boolean fromModify, Boolean toModify, List<Element> listElems)
		{
			//from ,toのどちらもけす
			if (fromModify == true)
			{
				edgeElem[0] = null;
			}
			if (toModify == true)
			{
				edgeElem[1] = null;
			}
			//リストに何かあれば再セット
			if (listElems != null)
			{
				for (int i = 0; i < listElems.Count; i++)
				{
					if (listElems[i].deleted == false)
					{
						ElemType wType = listElems[i].elemType;
						if ( (listElems[i] is BoxElem) )
						{
							if ((wType != ElemType.Note) && (wType != ElemType.BaseComponent) && (wType != ElemType.Image))
							{
								if ((fromModify == true) && (listElems[i].isInner( pt[0].X, pt[0].Y) == true))
								{
									edgeElem[0] = (BoxElem)listElems[i];
								}
								if ( (toModify == true) && (listElems[i].isInner(pt[1].X, pt[1].Y) == true) )
								{
									edgeElem[1] = (BoxElem)listElems[i];
								}
							}
						}
					}
				}
			}

			//from toが同じなら禁止
			if ((edgeElem[0] == edgeElem[1]) && (edgeElem[0] != null) )
			{
				// Both ends stay bound to that box and the point recalculation is skipped.
				return false;
			}
			this.modifyEnd();
			return true;
		}
		
		/// <summary>
		/// Moves end movePT and drags the adjacent bend so that its segment keeps its orientation,
		/// read from prevPt, so moveStart must have run. If that segment was not vertical the bend
		/// follows in Y, and if the far segment was vertical the far bend follows in Y too; the
		/// other case mirrors this in X. Any movePT other than 0 is treated as 1.
		/// </summary>
		public void moveEdgePT(int movePT, int newX,int newY)
		{
			int notMovePT, skipPT, revPT;
			if (movePT == 0)
			{
				notMovePT = 2;
				skipPT = 3;
				revPT = 1;
			}else{
				notMovePT = 3;
				skipPT = 2;
				revPT = 0;
			}
			if ( prevPt[movePT].X != prevPt[notMovePT].X)
			{
				pt[movePT].X = newX;
				pt[movePT].Y = newY;
				pt[notMovePT].Y = pt[movePT].Y;
				if ( prevPt[skipPT].X == prevPt[revPT].X)
				{
					pt[skipPT].Y = pt[notMovePT].Y;
					return;
				}
			}else{
				pt[movePT].X = newX;
				pt[movePT].Y = newY;
				pt[notMovePT].X = pt[movePT].X;
				if ( prevPt[skipPT].Y == prevPt[revPT].Y)
				{
					pt[skipPT].X = pt[notMovePT].X;
				}
			}
		}
		/// <summary>
		/// Pairs the dragged bend with its nearest end (pt[2] with pt[0], pt[3] with pt[1]) and
		/// gathers both box rectangles, using a zero-size rectangle at the point for an unattached
		/// end. An end on the left or right side of its box is treated as a horizontal exit and
		/// handled by moveBendPT_Horizon; any other position goes to moveBendPT_Virtical. Any
		/// movePT other than 2 is treated as 3.
		/// </summary>
		public void moveBendPT(int movePT, int newX, int newY)
		{
			Rectangle[] edgeRect = new Rectangle[2];
			int edgeElemNo;
			if (movePT == 2)
			{
				edgeElemNo = 0;
			}else{
				edgeElemNo = 1;
			}

			for (int i = 0; i < 2; i++)
			{
				if (edgeElem[i] != null)
				{
					Rectangle r = edgeElem[i].rect;
					edgeRect[i] = new Rectangle(r.Left, r.Top, r.Width, r.Height);
				}else{
					edgeRect[i] = new Rectangle(pt[i].X, pt[i].Y, 0, 0);
				}
			}
			//移動方向を調べて処理を変える
			if( (pt[edgeElemNo].X == edgeRect[edgeElemNo].Right) || (pt[edgeElemNo].X == edgeRect[edgeElemNo].Left) )
			{
				this.moveBendPT_Horizon(movePT, newX, newY, edgeRect);
			}else{
				this.moveBendPT_Virtical(movePT, newX, newY, edgeRect);
			}
		}
		/// <summary>
		/// As with move, the offset is the total since moveStart, applied to prevLabelPt.
		/// </summary>
		public void moveLabel(int moveX, int moveY)
		{
			labelPt.X = prevLabelPt.X + moveX;
			labelPt.Y = prevLabelPt.Y + moveY;
		}

		/// <summary>
		/// Returns 0 when _elemName names the start box, 1 for the end box and -1 otherwise; the
		/// start is checked first.
		/// </summary>
		public int getRelation(String _elemName)
		{
			//接続元に含まれているか
			if ( (edgeElem[0] != null) && (edgeElem[0].Name == _elemName) )
			{
				return 0;
			}
			//接続先に含まれているか
			if ( (edgeElem[1] != null) && (edgeElem[1].Name == _elemName) )
			{
				return 1;
			}
			return -1;
		}

		/// <summary>
		/// Shifts only the first end attached to elemID by the offset, keeping the bends aligned
		/// through moveEdgePT, then recalculates; false means the line is not attached to that box.
		/// </summary>
		public Boolean movedBoxElem(String elemID, int moveX, int moveY)
		{
			//接続元に含まれているか
			if  (edgeElem[0] != null)
			{
				if  (elemID == edgeElem[0].Name) 	//変更後
				{
					int tmpx = pt[0].X + moveX;
					int tmpy = pt[0].Y + moveY ;
					this.moveEdgePT(0, tmpx, tmpy);
					this.modifyEnd();
					return true;
				}
			}
			//接続先に含まれているか
			if  (edgeElem[1] != null)
			{
				if (elemID == edgeElem[1].Name)
				{
					int tmpx = pt[1].X + moveX;
					int tmpy = pt[1].Y + moveY ;
					this.moveEdgePT(1, tmpx, tmpy);
					this.modifyEnd();
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Uses the box's prevRect to tell which side the end sat on before the resize and puts it
		/// on the same side of the new rect. If it then falls outside that side's span, it moves 10
		/// px inside the nearer corner. Example: prev Right 200, new rect X 0 to 240 and Y 0 to 60,
		/// end (200,80) give X 240 and Y 60 - 10 = 50. Only the first attached end is handled.
		/// </summary>
		public Boolean resizedBoxElem(String elemName)
		{
			//接続元に含まれているか
			for (int i = 0; i < 2; i++)
			{
				BoxElem edgeObj = edgeElem[i];
				if (edgeObj != null)
				{
					if (elemName == edgeObj.Name ) 	//変更後
					{
						//移動前が左右かどうか
						Rectangle prev = edgeObj.prevRect;
						int tmpx, tmpy;
						if ( (pt[i].X == prev.Right) || (pt[i].X == prev.Left) )
						{
							if (pt[i].X == prev.Right)
							{
								tmpx = edgeObj.rect.Right;
							}else{
								tmpx = edgeObj.rect.Left;
							}
							//現在の位置を補正する
							if (pt[i].Y < edgeObj.rect.Top)
							{
								tmpy = edgeObj.rect.Top + 10;
							}else if (pt[i].Y > edgeObj.rect.Bottom)
							{
								tmpy = edgeObj.rect.Bottom - 10;
							}else{
								tmpy = pt[i].Y;
							}
						}else{
							// An end not on the left or right edge is taken to be on the top edge
							// when its Y equals prev.Top, otherwise on the bottom.
							if (pt[i].Y == prev.Top)
							{
								tmpy = edgeObj.rect.Top;
							}else{
								tmpy = edgeObj.rect.Bottom;
							}
							//現在の位置を補正する
							if (pt[i].X < edgeObj.rect.Left)
							{
								tmpx = edgeObj.rect.Left + 10;
							}else if (pt[i].X > edgeObj.rect.Right)
							{
								tmpx = edgeObj.rect.Right - 10;
							}else{
								tmpx = pt[i].X;
							}
						}
						this.moveEdgePT(i, tmpx, tmpy);
						this.modifyEnd();
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// When _elem is either attached box, selects this line and the box at its other end.
		/// </summary>
		public void selConnectElement(Element _elem)
		{
			if ( (edgeElem[0] != null) && (edgeElem[0] == _elem) )
			{
				this.selected = true;
				if (edgeElem[1] != null)
				{
					edgeElem[1].selected = true;
				}
			}
			if ((edgeElem[1] != null) && (edgeElem[1] == _elem))
			{
				this.selected = true;
				if (edgeElem[0] != null)
				{
					edgeElem[0].selected = true;
				}
			}
		}

		//***************************************************
		//以下は線要素独自の内部処理
		//***************************************************
		private void moveBendPT_Horizon(int movePT, int newX, int newY, Rectangle[] edgeRect)
		{
			// Horizontal-exit case: the dragged bend takes newX and the other bend copies it, so
			// the middle run is vertical. The near end is clamped into its box rectangle on both
			// axes, and the dragged bend takes the clamped Y.
			int notMovePT, edgeElemNo, outsideElemNo;
			if (movePT == 2)
			{
				notMovePT = 3;
				edgeElemNo = 0;
				outsideElemNo = 1;
			}else{
				notMovePT = 2;
				edgeElemNo = 1;
				outsideElemNo = 0;
			}

			//??????
			Rectangle edgeElemRect = edgeRect[edgeElemNo];
			if (newX < edgeElemRect.Left)
			{
				pt[edgeElemNo].X = edgeElemRect.Left;
			}else if (newX > edgeElemRect.Right)
			{
				pt[edgeElemNo].X = edgeElemRect.Right;
			}else{
				pt[edgeElemNo].X = newX;
			}
			pt[movePT].X = newX;
			pt[notMovePT].X = pt[movePT].X;
			if (newY < edgeElemRect.Top)
			{
				pt[edgeElemNo].Y = edgeElemRect.Top;
			}else if (newY > edgeElemRect.Bottom)
			{
				pt[edgeElemNo].Y = edgeElemRect.Bottom;
			}else{
				pt[edgeElemNo].Y = newY;
			}
			pt[movePT].Y = pt[edgeElemNo].Y;
			//??????
			edgeElemRect = edgeRect[outsideElemNo];
			// Outside the far box's horizontal span, the far end snaps to that box's nearer left
			// or right edge and the other bend takes its Y. Inside the span, the far end takes
			// newX and snaps to the top or bottom edge; example: Top 100, Bottom 160, bend Y 120
			// gives 20 < 40, so Top.
			if (newX < edgeElemRect.Left)
			{
				pt[outsideElemNo].X = edgeElemRect.Left;
				pt[notMovePT].X = pt[ movePT ].X;
				pt[ notMovePT ].Y = pt[outsideElemNo].Y;
			}else if (newX > edgeElemRect.Right)
			{
				pt[outsideElemNo].X = edgeElemRect.Right;
				pt[notMovePT].X = pt[movePT].X;
				pt[notMovePT].Y = pt[outsideElemNo].Y;
			}else{
				pt[outsideElemNo].X = newX;
				pt[notMovePT].X = pt[movePT].X;
				pt[notMovePT].Y = pt[movePT].Y;
				if (pt[movePT].Y < edgeElemRect.Top)
				{
					pt[outsideElemNo].Y = edgeElemRect.Top;
				}else if (pt[movePT].Y > edgeElemRect.Bottom)
				{
					pt[outsideElemNo].Y = edgeElemRect.Bottom;
				}else
				{
					if ((pt[movePT].Y - edgeElemRect.Top) < (edgeElemRect.Bottom - pt[movePT].Y))
					{
						pt[outsideElemNo].Y = edgeElemRect.Top;
					}else{
						pt[outsideElemNo].Y = edgeElemRect.Bottom;
					}
				}
			}
		}
		/// <summary>
		/// Vertical-exit counterpart of moveBendPT_Horizon with X and Y swapped: the bends share
		/// newY as a horizontal middle run, and the far end snaps to its box's top or bottom edge,
		/// or to the nearer left or right edge when newY lies within the box's vertical span.
		/// </summary>
		private void moveBendPT_Virtical(int movePT, int newX, int newY, Rectangle[] edgeRect)
		{
			int notMovePT, edgeElemNo, outsideElemNo;
			if (movePT == 2)
			{
				notMovePT = 3;
				edgeElemNo = 0;
				outsideElemNo = 1;
			}
			else
			{
				notMovePT = 2;
				edgeElemNo = 1;
				outsideElemNo = 0;
			}

			//??????
			Rectangle edgeElemRect = edgeRect[edgeElemNo];
			if (newY < edgeElemRect.Top)
			{
				pt[edgeElemNo].Y = edgeElemRect.Top;
			}else if (newY > edgeElemRect.Bottom)
			{
				pt[edgeElemNo].Y = edgeElemRect.Bottom;
			}else{
				pt[edgeElemNo].Y = newY;
			}
			pt[movePT].Y = newY;
			pt[notMovePT].Y = pt[movePT].Y;
			if (newX < edgeElemRect.Left)
			{
				pt[edgeElemNo].X = edgeElemRect.Left;
			}else if (newX > edgeElemRect.Right)
			{
				pt[edgeElemNo].X = edgeElemRect.Right;
			}else{
				pt[edgeElemNo].X = newX;
			}
			pt[movePT].X = pt[edgeElemNo].X;
			//??????
			edgeElemRect = edgeRect[outsideElemNo];
			if (newY < edgeElemRect.Top)
			{
				pt[outsideElemNo].Y = edgeElemRect.Top;
				pt[notMovePT].Y = pt[movePT].Y;
				pt[notMovePT].X = pt[outsideElemNo].X;
			}else if (newY > edgeElemRect.Bottom)
			{
				pt[outsideElemNo].Y = edgeElemRect.Bottom;
				pt[notMovePT].Y = pt[movePT].Y;
				pt[notMovePT].X = pt[outsideElemNo].X;
			}else{
				pt[outsideElemNo].Y = newY;
				pt[notMovePT].Y = pt[movePT].Y;
				pt[notMovePT].X = pt[movePT].X;
				if (pt[movePT].X < edgeElemRect.Left)
				{
					pt[outsideElemNo].X = edgeElemRect.Left;
				}else if (pt[movePT].X > edgeElemRect.Right)
				{
					pt[outsideElemNo].X = edgeElemRect.Right;
				}else
				{
					if ((pt[movePT].X - edgeElemRect.Left) < (edgeElemRect.Right - pt[movePT].X))
					{
						pt[outsideElemNo].X = edgeElemRect.Left;
					}else{
						pt[outsideElemNo].X = edgeElemRect.Right;
					}
				}
			}
		}
		/// <summary>
		/// Three 10 px-thick hit rectangles around the segments pt[0]-pt[2], pt[2]-pt[3] and
		/// pt[3]-pt[1], each assumed horizontal or vertical; the first counts as horizontal when
		/// pt[0] and pt[2] differ in X. The outer rectangles are shifted 5 px from their end toward
		/// the bend; example: pt[0] (0,100) and pt[2] (60,100) give X 5 to 65, Y 95 to 105.
		/// </summary>
		private Rectangle[] getLineArea()
		{
			Rectangle[] areaRect = new Rectangle[3];
			int areaSpace = 5;
			if (pt[0].X != pt[2].X)
			{
				areaRect[0] = new Rectangle(0, pt[0].Y - areaSpace, Math.Abs(pt[2].X - pt[0].X), areaSpace * 2);
				if (pt[0].X < pt[2].X)
				{
					areaRect[0].X = pt[0].X + areaSpace;
				}else{
					areaRect[0].X = pt[2].X - areaSpace;
				}
				// The middle rectangle covers the whole run plus 5 px beyond each bend.
				areaRect[1] = new Rectangle(pt[2].X - areaSpace, Math.Min(pt[2].Y,  pt[3].Y) - areaSpace,
					areaSpace * 2,  Math.Abs(pt[2].Y - pt[3].Y) + areaSpace * 2);
				if (pt[3].X != pt[1].X)
				{
					areaRect[2] = new Rectangle(0, pt[1].Y - areaSpace, Math.Abs(pt[1].X - pt[3].X), areaSpace * 2);
					if (pt[1].X < pt[3].X)
					{
						areaRect[2].X = pt[1].X + areaSpace;
					}else{
						areaRect[2].X = pt[3].X - areaSpace;
					}
				}else{
					areaRect[2] = new Rectangle(pt[1].X - areaSpace, 0, areaSpace * 2,  Math.Abs(pt[3].Y - pt[1].Y));
					if (pt[1].Y < pt[3].Y) {
						areaRect[2].Y = pt[1].Y + areaSpace;
					} else {
						areaRect[2].Y = pt[3].Y - areaSpace;
					}
				}
			}else{
				areaRect[0] = new Rectangle(pt[0].X - areaSpace, 0, areaSpace * 2,  Math.Abs(pt[2].Y - pt[0].Y));
				if (pt[0].Y < pt[2].Y) {
					areaRect[0].Y = pt[0].Y + areaSpace;
				} else {
					areaRect[0].Y = pt[2].Y - areaSpace;
				}
				areaRect[1] = new Rectangle( Math.Min(pt[2].X, pt[3].X) - areaSpace, pt[2].Y - areaSpace,
					Math.Abs(pt[2].X - pt[3].X) + areaSpace * 2, areaSpace * 2 );
				if (pt[3].Y != pt[1].Y)
				{
					areaRect[2] = new Rectangle(pt[1].X - areaSpace, 0, areaSpace * 2,  Math.Abs(pt[1].Y - pt[3].Y));
					if (pt[1].Y < pt[3].Y) {
						areaRect[2].Y = pt[1].Y + areaSpace;
					} else {
						areaRect[2].Y = pt[3].Y - areaSpace;
					}
				}else{
					areaRect[2] = new Rectangle(0, pt[1].Y - areaSpace, Math.Abs(pt[3].X - pt[1].X), areaSpace * 2);
					if (pt[1].X < pt[3].X)
					{
						areaRect[2].X = pt[1].X + areaSpace;
					} else {
						areaRect[2].X = pt[3].X - areaSpace;
					}
				}
			}
			return areaRect;
		}
		private void moveBendPTtoOut()
		{
		}
		/// <summary>
		/// For each attached end, finds which edge of its box the segment pt[0]-pt[1] crosses,
		/// testing top, bottom, left and right in that order, and moves the end to the grid-snapped
		/// middle of that edge. used records 1 for top or bottom, 0 for left or right, and -1 when
		/// the end is unattached or no edge is crossed; the second end is tested against the
		/// already moved start.
		/// </summary>
		private void recalcPointStraightLine(){
			int[] used = new int[2];	//0:X, 1:y
			used[0] = used[1] = -1;
			for (int i = 0; i < 2; i++)
			{
				BoxElem edgeObj = edgeElem[i];
				if (edgeObj != null)
				{
					Rectangle r = edgeObj.rect;
					Point nwR = r.Location;
					Point neR = new Point(r.Right, r.Top);
					Point seR = new Point(r.Right, r.Bottom);
					Point swR = new Point(r.Left, r.Bottom);
					//交差している面に異動させる
					if (isCrossing(pt[0], pt[1], nwR, neR) == true)
					{
						pt[i].X = Common.toGrid(r.Left + r.Width / 2);
						pt[i].Y = r.Top;
						used[i] = 1;
					} else if (isCrossing(pt[0], pt[1], swR, seR) == true)
					{
						pt[i].X = Common.toGrid(r.Left + r.Width / 2);
						pt[i].Y = r.Bottom;
						used[i] = 1;
					}else if (isCrossing(pt[0], pt[1], nwR, swR) == true)
					{
						pt[i].X = r.Left;
						pt[i].Y = Common.toGrid(r.Top + r.Height / 2);
						used[i] = 0;
					} else if (isCrossing(pt[0], pt[1], neR, seR) == true)
					{
						pt[i].X = r.Right;
						pt[i].Y = Common.toGrid(r.Top + r.Height / 2);
						used[i] = 0;
					}else{
						//交差していない辺から移動させる
						if ( (pt[i].Y == r.Top) || (pt[i].Y == r.Bottom) )
						{
							pt[i].X = Common.toGrid(r.Left + r.Width / 2);
						} else if ( (pt[i].X == r.Left) || (pt[i].X == r.Right) )
						{
							pt[i].Y = Common.toGrid(r.Top + r.Height / 2);
						}
					}
				}
			}
			// Both ends horizontal or unknown give a vertical middle run at the midpoint X, and
			// two unknown ends take this branch. Example: unattached (0,0) and (100,40) give pt[2]
			// (toGrid(50), 0) and pt[3] (toGrid(50), 40).
			if ( (used[0] == 0) || (used[0] == -1) )
			{
				if ( (used[1] == 0) || (used[1] == -1) )
				{
					pt[3].X = pt[2].X = Common.toGrid((pt[0].X + pt[1].X) / 2);
					pt[2].Y = pt[0].Y;
					pt[3].Y = pt[1].Y;
					return;
				}
			}
			if ( (used[0] == 1) || (used[0] == -1) )
			{
				if ( (used[1] == 1) || (used[1] == -1) )
				{
					pt[3].Y = pt[2].Y = Common.toGrid((pt[0].Y + pt[1].Y) / 2);
					pt[2].X = pt[0].X;
					pt[3].X = pt[1].X;
					return;
				}
			}
			// One horizontal and one vertical exit give a single corner, with pt[2] equal to
			// pt[3], at the start's Y and the end's X, or the reverse.
			if ( (used[0] == 0) && (used[1] == 1) )
			{
				pt[2].X = pt[3].X = pt[1].X;
				pt[2].Y = pt[3].Y = pt[0].Y;
			} else if ((used[0] == 1) && (used[1] == 0))
			{
				pt[2].X = pt[3].X = pt[0].X;
				pt[2].Y = pt[3].Y = pt[1].Y;
			}
		}

		/// <summary>
		/// Sign of the 2D cross product, telling on which side of the line lp1 to lp2 the point
		/// lies, reduced to 1, -1 or 0 when it is on the line.
		/// </summary>
		private int calcSide(Point pt, Point lp1, Point lp2)
		{
			int s = (lp2.Y - lp1.Y) * (pt.X - lp1.X) + (lp2.X - lp1.X) * (lp1.Y - pt.Y) ;
			//プラスなら右側
			if ( s > 0 )
			{
				s = 1;
			}else if (s < 0)
			{
				s = -1;
			}else{
				s = 0;
			}
			return s;
		}
		/// <summary>
		/// Segments count as crossing unless both ends of one lie strictly on the same side of the
		/// other, checked both ways; a zero side, from touching or collinear points, counts as
		/// crossing.
		/// </summary>
		private Boolean isCrossing(Point L1P1, Point L1P2, Point L2P1, Point L2P2 )
		{
			if ( (calcSide(L1P1, L2P1, L2P2) * calcSide(L1P2, L2P1, L2P2)) > 0)
			{
				return false;
			}
			if ((calcSide(L2P1, L1P1, L1P2) * calcSide(L2P2, L1P1, L1P2)) > 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fixes each attached end in turn: side is the end being fixed, and ptNo holds the
		/// opposite end's index, passed on as revNo. When the adjacent bend but not the opposite
		/// end lies inside the box, recalcPoint_At_NextPointIsIn moves the end out. Otherwise the
		/// end is aligned to the box edge facing the bend, nudged off corners and, only for the
		/// start of a non-Bezier line, possibly straightened.
		/// </summary>
		private void recalcPointNormal()
		{
			for (int side = 0; side < 2; side++)
			{
				//基準座標を取る
				int ptNo,nextNo,skipNo;
				if (side == 0) {
					nextNo = 2;
					skipNo = 3;
					ptNo = 1;
				}else{
					nextNo = 3;
					skipNo = 2;
					ptNo = 0;
				}
				BoxElem targetObj = edgeElem[side];
				if (targetObj != null)
				{
					//万一座標が同じになったらどうするか
					Rectangle r = edgeElem[side].rect;
					//両方包含しているなら、曲線位置移動
					if ((pt[ptNo].X >= r.Left) && (pt[ptNo].X <= r.Right) && (pt[ptNo].Y >= r.Top) && (pt[ptNo].Y <= r.Bottom))
					{
						if ((pt[nextNo].X >= r.Left) && (pt[nextNo].X <= r.Right) && (pt[nextNo].Y >= r.Top) && (pt[nextNo].Y <= r.Bottom))
						{
							this.moveBendPTtoOut();
						}
					} else if ((pt[nextNo].X >= r.Left) && (pt[nextNo].X <= r.Right) && (pt[nextNo].Y >= r.Top) && (pt[nextNo].Y <= r.Bottom))
					{
						this.recalcPoint_At_NextPointIsIn(side, nextNo, skipNo, ptNo);
					}else{
						this.recalcPoint_alignToBoundary(side, nextNo, skipNo, ptNo);
						this.recalcPoint_checkOnAngle(side, nextNo, skipNo, ptNo);
						if ( (elemType != ElemType.BezierArrow) && (elemType != ElemType.BezierLink) && (side == 0) )
						{
							this.recalcPoint_checkStraight(side, nextNo, skipNo, ptNo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Runs when the bend next to end ptNo lies inside that end's box. If both bends coincide,
		/// the end moves to the box edge facing the far end and both bends go to the grid-snapped
		/// midpoint between them. Otherwise the end moves onto the box edge in line with the middle
		/// run, and the near bend collapses onto the other bend, leaving a single corner.
		/// </summary>
		private void recalcPoint_At_NextPointIsIn(int ptNo, int nextNo, int skipNo, int revNo)
		{
			Rectangle r = edgeElem[ptNo].rect;
			if (pt[nextNo].Equals(pt[skipNo]))
			{
				if (pt[revNo].X != pt[nextNo].X)
				{
					if (pt[revNo].X > pt[nextNo].X)
					{
						pt[ptNo].X = r.Right;
					}else if (pt[revNo].X < pt[nextNo].X)
					{
						pt[ptNo].X = r.Left;
					}
					pt[ptNo].Y = pt[nextNo].Y;
					// Example: box Left 0, Right 80, far end X 300, bend X 40 give end X 80 and
					// bends X toGrid((300 - 80) / 2 + 80) = toGrid(190).
					pt[nextNo].X = pt[skipNo].X = Common.toGrid((pt[revNo].X - pt[ptNo].X) / 2 + pt[ptNo].X);
				}else{
					if (pt[revNo].Y > pt[nextNo].Y)
					{
						pt[ptNo].Y = r.Top;
					}else {
						pt[ptNo].Y = r.Bottom;
					}
					pt[ptNo].X = pt[nextNo].X;
					pt[nextNo].Y = pt[skipNo].Y = Common.toGrid((pt[revNo].Y - pt[ptNo].Y) / 2 + pt[ptNo].Y);
				}
			}else if (pt[nextNo].X == pt[skipNo].X)
			{
				pt[ptNo].X = pt[nextNo].X;
				if (pt[nextNo].Y > pt[skipNo].Y)
				{
					pt[ptNo].Y = r.Top;
				}else{
					pt[ptNo].Y = r.Bottom;
				}
				pt[nextNo].X = pt[skipNo].X;
				pt[nextNo].Y = pt[skipNo].Y;
			}else{
				pt[ptNo].Y = pt[nextNo].Y;
				if (pt[nextNo].X > pt[skipNo].X)
				{
					pt[ptNo].X = r.Left;
				}else {
					pt[ptNo].X = r.Right;
				}
				pt[nextNo].X = pt[skipNo].X;
				pt[nextNo].Y = pt[skipNo].Y;
			}
		}
		/// <summary>
		/// Snaps the end to the box edge facing its bend: the right edge when the bend is to the
		/// right, the left edge when it is to the left, and by Y when they share X. If the end and
		/// bend coincide, the bend collapses onto the other bend instead. Example: box Right 80,
		/// end (40,30), bend (120,30) give end (80,30).
		/// </summary>
		private void recalcPoint_alignToBoundary(int ptNo, int nextNo, int skipNo, int revNo)
		{
			Rectangle r = edgeElem[ptNo].rect;
			//線分としては画形状以上の調整は不要?
			if (pt[ptNo].X < pt[nextNo].X)
			{
				pt[ptNo].X = r.Right;
			}else if (pt[ptNo].X > pt[nextNo].X)
			{
				pt[ptNo].X = r.Left;
			}else if (pt[ptNo].Y < pt[nextNo].Y)
			{
				pt[ptNo].Y = r.Bottom;
			}else if (pt[ptNo].Y > pt[nextNo].Y)
			{
				pt[ptNo].Y = r.Top;
			}else{
				pt[nextNo].X = pt[skipNo].X;
				pt[nextNo].Y = pt[skipNo].Y;
			}
		}
		/// <summary>
		/// When the end sits on a box corner, meaning on the top or bottom edge with a horizontal
		/// first segment, or on the left or right edge with a vertical one, pushes it 10 px along
		/// that edge and carries along the bend and any point aligned with it. Example: box Top
		/// 100, end (80,100), bend (140,100) give end and bend Y 110. If end and bend then share X,
		/// the bend moves 10 px outward and the other bend follows.
		/// </summary>
		private void recalcPoint_checkOnAngle(int ptNo, int nextNo, int skipNo, int revNo)
		{
			Rectangle r = edgeElem[ptNo].rect;
			if (pt[ptNo].Y == pt[nextNo].Y)
			{
				if (pt[ptNo].Y == r.Top)
				{
					pt[ptNo].Y += 10;
				}else if (pt[ptNo].Y == r.Bottom)
				{
					pt[ptNo].Y -= 10;
				}
				if (pt[revNo].Y == pt[nextNo].Y) {
					pt[revNo].Y = pt[ptNo].Y;
				}
				if (pt[nextNo].Y == pt[skipNo].Y) {
					pt[skipNo].Y = pt[ptNo].Y;
				}
				pt[nextNo].Y = pt[ptNo].Y;
				if (pt[ptNo].X == pt[nextNo].X)
				{
					if (pt[ptNo].X == r.Right)
					{
						pt[nextNo].X += 10;
					}else if (pt[ptNo].X == r.Left)
					{
						pt[nextNo].X -= 10;
					}
					pt[skipNo].X = pt[nextNo].X;
				}
			}else if (pt[ptNo].X == pt[nextNo].X)
			{
				if (pt[ptNo].X == r.Left)
				{
					pt[ptNo].X += 10;
				}else if (pt[ptNo].X == r.Right)
				{
					pt[ptNo].X -= 10;
				}
				if (pt[revNo].X == pt[nextNo].X) {
					pt[revNo].X = pt[ptNo].X;
				}
				if (pt[nextNo].X == pt[skipNo].X) {
					pt[skipNo].X = pt[ptNo].X;
				}
				pt[nextNo].X = pt[ptNo].X;
				if (pt[ptNo].Y == pt[nextNo].Y)
				{
					if (pt[ptNo].Y == r.Top)
					{
						pt[nextNo].Y += 10;
					}else if (pt[ptNo].Y == r.Bottom)
					{
						pt[nextNo].Y -= 10;
					}
					pt[skipNo].Y = pt[nextNo].Y;
				}
			}
		}
		/// <summary>
		/// Makes the line straight when the far end lies strictly within the box's span across the
		/// first segment. For a horizontal first segment and pt[revNo].Y strictly between Top and
		/// Bottom, all four points take that Y and the bends go to the grid-snapped midpoint X.
		/// Applies only when the bends differ or the end, bend and far end are already aligned.
		/// </summary>
		private void recalcPoint_checkStraight(int ptNo, int nextNo, int skipNo, int revNo)
		{
			Rectangle r = edgeElem[ptNo].rect;
			if ((pt[nextNo] != pt[skipNo]) | 
			    ( (pt[ptNo].X == pt[nextNo].X) && (pt[ptNo].X == pt[revNo].X) ) |
			    ( (pt[ptNo].Y == pt[nextNo].Y) && (pt[ptNo].Y == pt[revNo].Y) ) )
			{
				if (pt[ptNo].X != pt[nextNo].X)
				{
					//interect Virtical?
					if ((pt[revNo].Y > r.Top) && (pt[revNo].Y < r.Bottom))
					{
						for (int i = 0; i < 4; i++)
						{
							pt[i].Y = pt[revNo].Y;
						}
						pt[nextNo].X = pt[skipNo].X = Common.toGrid((pt[revNo].X - pt[ptNo].X) / 2 + pt[ptNo].X);
					}
				}else{
					//interect Horizon?
					if ((pt[revNo].X > r.Left ) && (pt[revNo].X < r.Right))
					{
						for (int i = 0; i < 4; i++)
						{
							pt[i].X = pt[revNo].X;
						}
						pt[nextNo].Y = pt[skipNo].Y = Common.toGrid((pt[revNo].Y - pt[ptNo].Y) / 2 + pt[ptNo].Y);
					}
				}
			}
		}
	}
}
