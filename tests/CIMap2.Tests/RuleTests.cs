/*
 * Exercises the program's rules through a test App wrapper that drives menus, clicks, drags and
 * keys, and reads private state by reflection via App.Get. Each fact builds its own App inside a
 * using block, so no state from one test reaches the next. The facts cover text round trips, line
 * routing, box resizing, alignment, paste placement, the undo stack, the entity dialog, tab
 * scrolling and handle hits after a reorder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CIMap2.Tests
{
    /// <summary>The rules the jobs rest on, and the faults mended in them.</summary>
    public class RuleTests
    {
        [Fact]
        public void Common_ParsesWhatItWrites_AndTheOldColourFormat()
        {
            using (var app = new App())
            {
                var rect = new Rectangle(-5, 10, 150, 100);
                Assert.Equal(rect, Common.string2Rectangle(rect.ToString()));
                Assert.Equal(new Point(3, -4), Common.string2Point(new Point(3, -4).ToString()));
                Assert.Null(Common.parse("{X=1}", "Y=", ","));
                Assert.Equal("1", Common.parse("{X=1}", "X=", null));
                // Rounding is symmetric about zero: 25 snaps to 20 and -25 snaps to -20.
                Assert.Equal(20, Common.toGrid(25));
                Assert.Equal(-20, Common.toGrid(-25));
                Assert.Equal("a\r\nb", Common.restoreCR(Common.replaceCR("a\r\nb")));

                var font = new Font(FontFamily.GenericSansSerif, 10.5f, FontStyle.Bold | FontStyle.Italic);
                CultureInfo culture = CultureInfo.CurrentCulture;
                // The font is written and read under this culture, so a size of 10.5 must survive
                // a decimal comma; the previous culture is restored before any assertion runs.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");    // a decimal comma
                Font read = Common.string2Font(Common.font2String(font));
                CultureInfo.CurrentCulture = culture;
                Assert.Equal(font.Name, read.Name);
                Assert.Equal(10.5f, read.Size);
                Assert.Equal(FontStyle.Bold | FontStyle.Italic, read.Style);

                var colors = new[] { Color.Red, Color.Empty, Color.FromArgb(128, Color.Blue) };
                var back = new Color[3];
                // Setting readFileVersion to "1.3" makes colorsFromString read the format
                // colors2String writes.
                app.Comm.readFileVersion = "1.3";
                app.Comm.colorsFromString(Common.colors2String(colors), back);
                // ToArgb is compared because Color equality also compares names, and Color.Red
                // would not equal an ARGB-built red.
                Assert.Equal(colors.Select(c => c.ToArgb()), back.Select(c => c.ToArgb()));
                // Color.Empty and transparent black share the ARGB value 0, so the separate check
                // proves the empty slot came back as Empty.
                Assert.Equal(Color.Empty, back[1]);
                Assert.Null(Common.colors2String(new Color[3]));
                // With no file version, the older named form with Line, Fill and Text fields is
                // parsed instead; #00FF00 is Color.Lime.
                app.Comm.readFileVersion = null;
                app.Comm.colorsFromString("{Line=#FF0000,Fill=#00FF00,Text=#0000FF}", back);
                Assert.Equal(new[] { Color.Red.ToArgb(), Color.Lime.ToArgb(), Color.Blue.ToArgb() }, back.Select(c => c.ToArgb()));
            }
        }

        [Fact]
        public void Lines_RouteFromSideToSide_ElbowsAndStraightOnes()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                app.Box(100, 100, "newCompCMI");
                app.Box(500, 300, "newCompCMI");
                app.Menu(150, 150, "newActionCMI");
                app.Up(550, 350);
                // pt holds the start, the end and then the two elbow points.
                var pt = (Point[])App.Get(app.Elems.Last(), "pt");
                Assert.Equal(250, pt[0].X);    // leaves by the right side of the first box
                Assert.Equal(500, pt[1].X);    // and enters by the left side of the second
                // The elbows share one X, with the first on the start's Y and the second on the
                // end's Y, making a three-segment route.
                Assert.Equal(pt[2].X, pt[3].X);
                Assert.Equal(pt[0].Y, pt[2].Y);
                Assert.Equal(pt[1].Y, pt[3].Y);

                app.Box(500, 100, "newUserCMI");
                app.Menu(150, 150, "newStraightArrowCMI");
                app.Up(550, 150);
                pt = (Point[])App.Get(app.Elems.Last(), "pt");
                // When both ends share Y 150, the two elbows collapse onto one point on that Y,
                // and the line is straight.
                Assert.Equal(new[] { new Point(250, 150), new Point(500, 150), new Point(370, 150), new Point(370, 150) }, pt);
            }
        }

        [Fact]
        public void Boxes_ResizeFromTheOppositeCorner_NeverBelow10_AndImagesKeepTheirRatio()
        {
            var box = new BoxElem(null, ElemType.Component, 0);
            box.setRect(100, 100, 150, 100);
            // moveStart and modifyStart record prevRect, and resize takes its deltas from that
            // rectangle, which is why each case first resets rect to prevRect.
            box.moveStart();
            box.modifyStart();
            box.resize(0, 200, 30);    // NW handle past the opposite corner
            // The start is 100,100 to 250,200. Moving the left edge by 200 passes the right edge
            // at 250, so the width is held at 10 and anchored there (x 240), while the top moves
            // 30 to 130, leaving a height of 70.
            Assert.Equal(new Rectangle(240, 130, 10, 70), box.rect);
            box.rect = box.prevRect;
            box.resize(2, 50, -20);    // NE
            // The right edge moves 50 to 300, giving a width of 200, and the top moves up 20 to
            // 80, giving a height of 120.
            Assert.Equal(new Rectangle(100, 80, 200, 120), box.rect);

            var image = new Entity(null, EntityType.Image, 0);
            ((EntityProp)image.Tag).image = new Bitmap(200, 100);
            box.elemType = ElemType.Image;
            box.assignedEntity = image;
            box.rect = box.prevRect;
            box.resize(1, 50, 0);      // SE
            // The bitmap is 2:1, so a width of 200 forces a height of 100 even though the vertical
            // delta is 0.
            Assert.Equal(new Rectangle(100, 100, 200, 100), box.rect);
        }

        [Fact]
        public void Boxes_ReadFromAFile_ResizeOnTheFirstHandleDrag()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cimap2-resize.cimap");
            using (var app = new App())
            {
                app.Click("newProjMI");
                app.Box(100, 100, "newCompCMI");
                app.Tab.fileFullName = path;
                app.Tab.saveProject(true);
                app.Comm.tabPane.openProject(path);
                var box = (BoxElem)app.Elems[0];
                // The drag adds 60 and 40 to the 150 by 100 box, giving 210 by 140.
                app.Drag(250, 200, 310, 240);    // the SE handle of the box, selected on opening
                Assert.Equal(new Rectangle(100, 100, 210, 140), box.rect);
                app.Key(Keys.Control | Keys.Z);
                Assert.Equal(new Rectangle(100, 100, 150, 100), ((BoxElem)app.Elems[0]).rect);
            }
        }

        [Fact]
        public void Align_SpacesAndCentresTheSelectedBoxes()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                BoxElem[] boxes = { app.Box(0, 100, "newCompCMI"), app.Box(200, 120, "newCompCMI"), app.Box(600, 150, "newCompCMI") };
                app.Menu(50, 150, "newActionCMI");
                app.Up(250, 150);
                var line = (LineElem)app.Elems.Last();
                // Only the size of the third box changes here, to 100 by 60, so its width and
                // height differ from the others.
                boxes[2].setRect(-1, -1, 100, 60);
                app.Key(Keys.Control | Keys.A);
                app.Click("interHorizonBTN");
                // Each box is placed 50 after the previous one's right edge: 0 + 150 + 50 = 200,
                // then 200 + 150 + 50 = 400.
                Assert.Equal(new[] { 0, 200, 400 }, boxes.Select(b => b.rect.X));
                app.Click("alignHorizonBTN");    // centres between 150 and 180
                // Every box ends with its centre at 160: 110 + 50, 110 + 50 and 130 + 30.
                Assert.Equal(new[] { 110, 110, 130 }, boxes.Select(b => b.rect.Y));
                app.Click("minWidthBTN");
                Assert.All(boxes, b => Assert.Equal(100, b.rect.Width));
                // The start of the line tracks the first box's new right edge at 0 + 100, so
                // connected lines are re-routed on resize.
                Assert.Equal(boxes[0].rect.Right, ((Point[])App.Get(line, "pt"))[0].X);    // the line follows
                app.Click("sameHeightBTN");
                Assert.All(boxes, b => Assert.Equal(100, b.rect.Height));
            }
        }

        [Fact]
        public void Paste_IntoAnotherComponentFirst_KeepsThePlace()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                app.Box(100, 100, "newCompCMI");
                app.Menu(150, 150, "copyCMI");
                app.Click("addNodeBTN");
                // In the component just added, the first paste keeps the copied box's own
                // location.
                app.Menu(500, 500, "pasteCMI");
                Assert.Equal(new Point(100, 100), ((BoxElem)app.Elems[0]).rect.Location);
                // A second paste into the same component is shifted by 10 on each axis.
                app.Menu(500, 500, "pasteCMI");
                Assert.Equal(new Point(110, 110), ((BoxElem)app.Elems[1]).rect.Location);
            }
        }

        [Fact]
        public void UndoStack_KeepsTheLast99Steps_AndRemembersItOverflowed()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                for (int i = 0; i < 100; i++)
                    app.Comm.undoStack.setUndoPoint(Operation.Modify);
                // A hundred undo points leave 99 stored entries.
                Assert.Equal(99, ((System.Collections.IList)App.Get(app.Comm.undoStack, "undoOperations")).Count);
                for (int i = 0; i < 100; i++)
                    app.Comm.undoStack.execUndo();
                // After more undos than were stored, the stack still reports operations, because
                // it remembers that it overflowed.
                Assert.True(app.Comm.undoStack.hasUndoOperations());
                app.Comm.undoStack.setUndoPoint(Operation.UndoClear);
                Assert.False(app.Comm.undoStack.hasUndoOperations());
            }
        }

        [Fact]
        public void Undo_OfADeleteOrAPasteInASubComponent_KeysTheEntityEntryWithThatComponent()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                app.Click("addNodeBTN");
                BoxElem user = app.Box(100, 100, "newUserCMI");
                App.OnDialog<EntityForm>(f => ((Button)App.Get(f, "exitBTN")).PerformClick());
                app.Click("entityBTN");
                // This list of element entries is held on the entity and watched across the
                // delete, the paste and both undos.
                var entries = ((EntityProp)user.assignedEntity.Tag).assignedElems;
                app.Key(Keys.Delete);
                Assert.Empty(entries);
                app.Key(Keys.Control | Keys.Z);
                // After the undo, the single restored entry must resolve through transElemInfo to
                // the sub-component it lives in.
                Assert.NotNull(app.Comm.transElemInfo(entries.Single()));

                app.Menu(150, 150, "copyCMI");
                app.Menu(500, 500, "pasteCMI");
                // The paste adds a second entry, and undoing it must leave the original entry
                // resolvable.
                Assert.Equal(2, entries.Count);
                app.Key(Keys.Control | Keys.Z);
                Assert.NotNull(app.Comm.transElemInfo(entries.Single()));
            }
        }

        [Fact]
        public void EntityDialog_CuttingTheRoot_LeavesTheClipStackEmpty()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                App.OnDialog<EntityForm>(f =>
                {
                    ((Button)App.Get(f, "cutNodeBTN")).PerformClick();
                    ((Button)App.Get(f, "exitBTN")).PerformClick();
                });
                app.Click("userEntityMI");
                // Cutting the root node and leaving the dialog must leave nothing on the clip
                // stack.
                Assert.Null(app.Comm.clipStack.getClipNode());
            }
        }

        [Fact]
        public void Tabs_ShrinkingTheWindow_KeepsTheCurrentTabInView()
        {
            using (var app = new App())
            {
                for (int i = 0; i < 3; i++)
                    app.Click("newProjMI");
                // A click at x 310 lands on the third tab and makes it current.
                TabInfo third = app.ClickTab(310);
                app.Form.Width = 520;    // two tabs fit
                // DoEvents lets the resize be laid out before displayMax is read.
                Application.DoEvents();
                Assert.Equal(2, (int)App.Get(app.Comm.tabPane, "displayMax"));
                // With two tabs showing, the current third tab sits in the second slot, so the
                // view scrolled to keep it visible.
                Assert.Same(third, app.ClickTab(160));    // the last visible tab
            }
        }

        [Fact]
        public void Handles_ActOnTheBoxBroughtToFront()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                BoxElem a = app.Box(100, 100, "newCompCMI");
                app.Box(600, 400, "newCompCMI");
                app.Menu(150, 150, "moveFrontCMI");
                // The drag starts on a's SE corner at 250,200; once a is brought to the front, the
                // handle acts on it and grows it by 50 by 60.
                app.Drag(250, 200, 300, 260);
                Assert.Equal(new Rectangle(100, 100, 200, 160), a.rect);
            }
        }
    }
}
