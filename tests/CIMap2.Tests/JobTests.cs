/*
 * Drives the main window end to end through the App helper: each test builds a fresh window, acts
 * through menu clicks, canvas mouse events at page points and key handlers, then checks the model
 * objects and the message texts that App collected. Any dialog an action opens is modal, so its
 * handler (OnDialog, Answer or ChooseFile) is registered before the click that opens it and then
 * runs from a timer inside that dialog's loop. Files go to one temporary folder, and the static
 * message list and the settings file are shared, so the tests depend on running one at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CIMap2.Tests
{
    /// <summary>One test a job of the program, through the main window as Program.Main builds it.</summary>
    public class JobTests
    {
        /// <summary>
        /// Shared by every test; file names are fixed, so TempFile clears anything an earlier run
        /// left behind.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "cimap2-tests");

        /// <summary>
        /// Returns a path in Dir where no file exists yet, creating the folder on first use.
        /// </summary>
        static string TempFile(string name)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, name);
            File.Delete(path);
            return path;
        }

        [Fact]
        public void Start_OpensCommandLineFiles_AndKeepsSettingsAcrossRuns()
        {
            // App deletes the settings file first, so this run sees the start values.
            using (var app = new App())
            {
                // Each argument of the test host went to TabPane.openProject and was refused.
                Assert.Equal(Environment.GetCommandLineArgs().Length - 1, App.Messages.Count);
                Assert.All(App.Messages, m => Assert.StartsWith(App.Res("E_ReadFileError"), m));
                // These are the window bounds and tree splitter width used when no settings file
                // exists.
                Assert.Equal(new Rectangle(50, 50, 950, 700), app.Comm.FormBoundsInit);
                Assert.Equal(196, app.Ctl<SplitContainer>("splitContainer1").SplitterDistance);
                app.Click("newProjMI");
                // Both changes have to be written to settings.config when the form closes and read
                // back by the next App.
                app.Ctl<SplitContainer>("splitContainer1").SplitterDistance = 230;
                app.Comm.systemDefault.WarningColor = Color.Blue;
                app.Form.Close();
                Assert.True(File.Exists(App.Settings));
            }
            // keepSettings skips the delete, so this constructor reads the file written by the
            // first run.
            using (var app = new App(keepSettings: true))
            {
                Assert.Equal(230, app.Comm.componentTreeWidth);
                Assert.Equal(230, app.Ctl<SplitContainer>("splitContainer1").SplitterDistance);
                Assert.Equal(Color.Blue.ToArgb(), app.Comm.systemDefault.WarningColor.ToArgb());
            }
        }

        [Fact]
        public void NewProject_OpensATabWithTheSystemContext()
        {
            using (var app = new App())
            {
                // Before any project is made, Save is disabled.
                Assert.False(app.Ctl<ToolStripMenuItem>("saveProjMI").Enabled);
                app.Click("newProjTMI");
                // The tree root of a new project is the SystemContext component, and it starts
                // selected.
                Assert.Equal("SystemContext", app.Tab.compRoot.Text);
                Assert.Same(app.Tab.compRoot, app.Ctl<TreeView>("treeView1").SelectedNode);
                Assert.Equal("CIMap2 - New File", app.Form.Text);
                Assert.True(app.Ctl<ToolStripMenuItem>("saveProjMI").Enabled);
            }
        }

        /// <summary>
        /// SystemContext holds a Component box assigned to a new component entity "Comp" (its first
        /// sub-component) and a red User box joined by an Interaction line; a second sub-component
        /// "SubA" holds a Note.
        /// </summary>
        static void BuildDiagram(App app)
        {
            app.Click("newProjMI");
            // A Component box placed at (100,100) gets the rectangle (100,100,150,100), so
            // (150,150) falls inside it.
            BoxElem comp = app.Box(100, 100, "newCompCMI");
            comp.Text = "Comp";
            BoxElem user = app.Box(500, 300, "newUserCMI");
            // With a null third argument the colour goes to the selection, which is the User box
            // just added; the Save test reads it back as elems[1].
            app.Comm.editPane.setElemColor(ElemColor.Line, Color.Red, null);
            // The line starts at (200,150), inside the component box, and ends at (550,350),
            // inside the User box, so both ends attach.
            app.Menu(200, 150, "newActionCMI");
            app.Up(550, 350);
            app.Drag(150, 150, 150, 150);    // selects the component box
            // radioButton2 makes the dialog assign a new entity named from the box text.
            App.OnDialog<EntityForm>(f =>
            {
                ((RadioButton)App.Get(f, "radioButton2")).Checked = true;
                ((Button)App.Get(f, "exitBTN")).PerformClick();
            });
            app.Click("entityBTN");
            // The added node becomes the edited component, so the note below goes into SubA's
            // diagram.
            app.Click("addNodeBTN");
            App.Rename(app.Tab.editComp, "SubA");
            app.Box(300, 300, "newNoteCMI");
            // Leaves SystemContext shown for the checks that follow.
            app.Comm.compTreePane.selectNode(app.Tab.compRoot);
        }

        [Fact]
        public void Open_ReadsAFile_WarnsWhenItIsOpen_AndABrokenFileShowsReadFileError()
        {
            string path = TempFile("open.cimap");
            using (var app = new App())
            {
                BuildDiagram(app);
                // Save As takes its name from the file dialog, so the handler has to be in place
                // before the click.
                App.ChooseFile(app.Ctl<SaveFileDialog>("saveFileDialog1"), path);
                app.Click("saveAsMI");
                // A second tab, so that opening the saved file again finds it already open.
                app.Click("newProjMI");
                App.ChooseFile(app.Ctl<OpenFileDialog>("openFileDialog1"), path);
                // Two handlers act during the Open click: the file dialog gets the path, then the
                // warning is answered.
                App.Answer(DialogResult.OK);
                app.Click("openProjTMI");
                // No second copy is opened; the tab that already holds the file is brought forward
                // instead.
                Assert.Equal(App.Res("W_AlreadyOpened"), App.Messages.Last());
                Assert.Equal(path, app.Tab.fileFullName);    // its tab is shown

                // Calling openProject directly reads the file: the title carries the full path and
                // the diagram holds the two boxes and the line.
                app.Comm.tabPane.openProject(path);
                Assert.Equal("CIMap2 - " + path, app.Form.Text);
                Assert.Equal(3, app.Elems.Count);

                string broken = TempFile("broken.cimap");
                // A file that stops in the middle of an element cannot be parsed.
                File.WriteAllText(broken, "<CIMap.Project><Version>1.3");
                App.Answer(DialogResult.OK);
                // The failure leaves a tab with no file name and an empty diagram, the same result
                // the command line arguments gave at start.
                app.Comm.tabPane.openProject(broken);
                Assert.StartsWith(App.Res("E_ReadFileError"), App.Messages.Last());
                Assert.Null(app.Tab.fileFullName);
                Assert.Empty(app.Elems);
            }
        }

        [Fact]
        public void Save_WritesFormat13_ReadsBackTheDiagram_AndClosingAChangedTabAsks()
        {
            string path = TempFile("save.cimap");
            using (var app = new App())
            {
                BuildDiagram(app);
                App.ChooseFile(app.Ctl<SaveFileDialog>("saveFileDialog1"), path);
                // The tab has no file yet, so Save asks for a name just as Save As does.
                app.Click("saveProjTMI");
                Assert.Equal(path, app.Tab.fileFullName);
                Assert.Contains("<Version>1.3</Version>", File.ReadAllText(path));
                // Nothing answers a dialog here, so one opening would block the test.
                app.Click("saveProjMI");    // overwrites without asking

                // Reads the saved file into a tab; the checks below go through that tab's model.
                app.Comm.tabPane.openProject(path);
                Entity root = app.Tab.compRoot;
                // Sub-components keep their order, and SubA keeps its Note.
                Assert.Equal(new[] { "Comp", "SubA" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(ElemType.Note, ((EntityProp)root.Nodes[1].Tag).listElems[0].elemType);
                var elems = ((EntityProp)root.Tag).listElems;
                var comp = (BoxElem)elems[0];
                var line = (LineElem)elems.Single(e => e is LineElem);
                // The box keeps its place and size and its entity, both line ends are kept, and
                // the User box keeps its red line colour.
                Assert.Equal(new Rectangle(100, 100, 150, 100), comp.rect);
                Assert.Equal("Comp", comp.assignedEntity.Text);
                Assert.Same(comp, line.edgeElem[0]);
                Assert.Same(elems[1], line.edgeElem[1]);
                Assert.Equal(Color.Red.ToArgb(), elems[1].curColors[(int)ElemColor.Line].ToArgb());
                // transElemInfo names the diagram that holds an assigned element; the component's
                // one box sits in SystemContext.
                Assert.Equal("SystemContext", app.Comm.transElemInfo(((EntityProp)comp.assignedEntity.Tag).assignedElems[0]));

                // The note changes this tab, so closing it has to ask about saving.
                app.Box(700, 100, "newNoteCMI");
                App.Answer(DialogResult.No);
                // x = 140 on the tab strip is the × mark of the first tab; answering No closes the
                // tab without saving.
                app.Comm.tabPane.mouseClick(new MouseEventArgs(MouseButtons.Left, 1, 140, 10, 0));
                Assert.Equal(App.Res("Q_AskSaveFile"), App.Messages.Last());
                Assert.Equal(path, app.Tab.fileFullName);    // the other tab is shown
            }
        }

        [Fact]
        public void SaveList_WritesTheEntitiesAndComponentsAsShiftJisCsv()
        {
            string path = TempFile("list.csv");
            using (var app = new App())
            {
                BuildDiagram(app);
                // A Japanese name checks that the list is encoded as Shift JIS.
                app.Tab.compRoot.Nodes[1].Text = "部品A";
                App.ChooseFile(app.Ctl<SaveFileDialog>("saveFileDialog1"), path);
                app.Click("saveListMI");
                string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("shift_jis"));
                // Sections are separated by a blank line. The User box was never given an entity,
                // so [User] stays empty. Components are numbered from 1, followed by the quoted
                // name and an empty quoted field.
                Assert.Equal(new[] { "[User]", "", "[ExternalSystem]", "", "[Interaction]", "", "[Image]", "",
                                     "[Component]", "1,\"Comp\",\"\"", "2,\"部品A\",\"\"" }, lines);
            }
        }

        /// <summary>Prints through the form's PrintPage handler on a bitmap; returns the pages printed.</summary>
        static int Print(App app, PrintRange range, int from = 0, int to = 0)
        {
            var settings = new PageSettings();
            settings.PrinterSettings.PrintRange = range;
            settings.PrinterSettings.FromPage = from;
            settings.PrinterSettings.ToPage = to;
            // The do-while calls the handler at least once, so a run counts one page even when the
            // handler draws nothing.
            int pages = 0;
            using (var bmp = new Bitmap(1192, 793))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                PrintPageEventArgs e;
                do
                {
                    // Each call gets new event args, as a print job passes them per page, and the
                    // loop goes on only while the handler sets HasMorePages.
                    e = new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, settings);
                    app.Call("printDocument1_PrintPage", app.Form, e);
                    pages++;
                } while (e.HasMorePages);
            }
            return pages;
        }

        [Fact]
        public void Print_PrintsEachComponentPage_TheSelectionOrSomePages()
        {
            using (var app = new App())
            {
                BuildDiagram(app);
                Action collect = () =>
                {
                    // Any visible form other than the main window is taken to be the print dialog
                    // and closed.
                    App.OnDialog(f => f.GetType().Name != "CIMapForm", f => f.Close());
                    app.Click("printMI");    // collects the pages, then the dialog is cancelled
                };
                collect();
                // SystemContext has three elements, Comp none and SubA one note, so only two
                // diagrams give pages.
                Assert.Equal(2, Print(app, PrintRange.AllPages));    // SystemContext and SubA
                // The range of pages 2 to 2 gives one page.
                Assert.Equal(1, Print(app, PrintRange.SomePages, 2, 2));

                // Selection prints the diagram of the selected component, which is SubA here.
                app.Comm.compTreePane.selectNode((Entity)app.Tab.compRoot.Nodes[1]);
                collect();
                Assert.Equal(1, Print(app, PrintRange.Selection));

                app.Comm.compTreePane.selectNode((Entity)app.Tab.compRoot.Nodes[0]);    // no elements
                collect();
                // Comp's empty diagram brings a warning; the handler still ran once, so the helper
                // counts 1.
                App.Answer(DialogResult.OK);
                Assert.Equal(1, Print(app, PrintRange.Selection));
                Assert.Equal(App.Res("W_NoElement"), App.Messages.Last());
                // Selecting the empty component does not change what printing all pages gives.
                Assert.Equal(2, Print(app, PrintRange.AllPages));
            }
        }

        [Fact]
        public void Tabs_SwitchByClick_ScrollWithTheButtons_AndCloseWithTheMark()
        {
            using (var app = new App())
            {
                var opened = new List<TabInfo>();
                // Eight tabs, more than the strip shows at once.
                for (int i = 0; i < 8; i++)
                {
                    app.Click("newProjMI");
                    opened.Insert(0, app.Tab);    // a new tab goes in at the left
                }
                var pane = app.Comm.tabPane;
                // displayMax is the number of tabs the strip shows; the checks below hold for any
                // value from 2 to 7.
                int shown = (int)App.Get(pane, "displayMax");
                Assert.InRange(shown, 2, 7);
                // With no scrolling yet, x = 160 falls on the second tab.
                Assert.Same(opened[1], app.ClickTab(160));
                // Scrolling right by one puts the second tab at the left edge, where x = 10 lands.
                app.Click("rightTabBTN");
                Assert.Same(opened[1], app.ClickTab(10));
                app.Click("lastTabBTN");
                // lastTabBTN shows the last tabs: with 5 shown, the leftmost is opened[3], since 8
                // - 5 = 3.
                Assert.Same(opened[8 - shown], app.ClickTab(10));
                app.Click("leftTabBTN");
                // leftTabBTN steps back one tab, to opened[2] when 5 are shown.
                Assert.Same(opened[7 - shown], app.ClickTab(10));
                app.Click("firstTabBTN");
                Assert.Same(opened[0], app.ClickTab(10));
                app.ClickTab(140);    // the × mark of the first tab
                // Closing the first tab leaves seven, and the next tab becomes the first.
                Assert.Equal(7, ((System.Collections.IList)App.Get(pane, "tabs")).Count);
                Assert.Same(opened[1], app.ClickTab(10));

                // saveProject writes to the file name set here on the tab.
                app.Tab.fileFullName = TempFile("tabs.cimap");
                app.Tab.saveProject(true);
                pane.openProject(app.Tab.fileFullName);
                Assert.Equal("tabs.cimap", App.Get(app.Tab, "fileName"));    // the name without its folder
            }
        }

        [Fact]
        public void ComponentTree_AddMoveCutPasteDeleteRename_AndSelectingShowsItsDiagram()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                Entity root = app.Tab.compRoot;
                // A new node goes under the selected node and becomes the edited component.
                app.Click("addNodeBTN");
                Entity s1 = app.Tab.editComp;
                App.Rename(s1, "S1");
                // Selecting the root again makes S2 a sibling of S1 rather than its child.
                app.Comm.compTreePane.selectNode(root);
                app.Click("addNodeBTN");
                Entity s2 = app.Tab.editComp;
                App.Rename(s2, "S2");
                Assert.Equal(new[] { "S1", "S2" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));

                // The box goes into S2's diagram, the one being edited, so the root's diagram
                // stays empty.
                app.Box(100, 100, "newCompCMI");
                Assert.Single(app.Elems);
                app.Comm.compTreePane.selectNode(root);
                Assert.Empty(app.Elems);

                app.Comm.compTreePane.selectNode(s2);
                // Moving up swaps S2 with S1, and moving down swaps them back.
                app.Click("moveUpNodeBTN");
                Assert.Same(s2, root.Nodes[0]);
                app.Click("moveDownNodeBTN");
                Assert.Same(s2, root.Nodes[1]);
                // Cut takes S2 out of the tree; pasting with S1 selected puts it under S1.
                app.Click("cutNodeBTN");
                Assert.Equal(1, root.Nodes.Count);
                app.Comm.compTreePane.selectNode(s1);
                app.Click("pasteNodeBTN");
                Assert.Same(s1, s2.Parent);
                // Delete takes S2 out of S1, and Ctrl+Z puts it back in the same place.
                app.Click("delNodeBTN");
                Assert.Equal(0, s1.Nodes.Count);
                app.Key(Keys.Control | Keys.Z);
                Assert.Same(s1, s2.Parent);
            }
        }

        [Fact]
        public void Diagram_AddsBoxes_DrawsLines_RefusesASelfLine_MovesResizes_AndDragsLineHandles()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                // The menu items are in the order of ElemType values 0 to 7. The boxes go in four
                // columns 250 apart and two rows, clear of a and b; for example i = 5 lands at
                // (350, 600).
                string[] boxItems = { "newCompCMI", "newUserCMI", "newExternalCMI", "newBaseCompCMI", "newNoteCMI", "newImageCMI", "newDiamondCMI", "newTriangleCMI" };
                for (int i = 0; i < boxItems.Length; i++)
                    Assert.Equal((ElemType)i, app.Box(100 + 250 * (i % 4), 400 + 200 * (i / 4), boxItems[i]).elemType);
                // a spans 100..250 by 100..200, so each line below starts inside a and ends at x =
                // 650 inside b.
                BoxElem a = app.Box(100, 100, "newCompCMI");
                BoxElem b = app.Box(600, 100, "newUserCMI");
                string[] lineItems = { "newActionCMI", "newLinkCMI", "newStraightArrowCMI", "newStraightLinkCMI", "newBezierArrowCMI", "newBezierLinkCMI" };
                for (int i = 0; i < lineItems.Length; i++)
                {
                    // The line kinds come out as ElemType 8 to 13, in the order of lineItems.
                    app.Menu(150, 120 + 10 * i, lineItems[i]);
                    app.Up(650, 120 + 10 * i);
                    var line = (LineElem)app.Elems.Last();
                    Assert.Equal((ElemType)(8 + i), line.elemType);
                    Assert.Same(a, line.edgeElem[0]);
                    Assert.Same(b, line.edgeElem[1]);
                }
                int count = app.Elems.Count;
                // Both ends fall inside a, so the line is refused with a warning and no element is
                // added.
                App.Answer(DialogResult.OK);
                app.Menu(150, 150, "newActionCMI");
                app.Up(200, 180);
                Assert.Equal(App.Res("W_SelfInteraction"), App.Messages.Last());
                Assert.Equal(count, app.Elems.Count);

                // Index 10 is the first line: the eight boxes come first, then a at 8 and b at 9.
                var action = (LineElem)app.Elems[10];
                app.Drag(150, 150, 150, 250);    // move a; its lines follow
                Assert.Equal(new Rectangle(100, 200, 150, 100), a.rect);
                // pt[0] is the start of the line, and it stays on a's right edge.
                Point start = ((Point[])App.Get(action, "pt"))[0];
                Assert.Equal(a.rect.Right, start.X);
                Assert.InRange(start.Y, a.rect.Top, a.rect.Bottom);
                // (250, 300) is a's lower right corner after the move; dragging it 50 right and 40
                // down makes the box 200 by 140.
                app.Drag(250, 300, 300, 340);    // the lower right handle
                Assert.Equal(new Rectangle(100, 200, 200, 140), a.rect);
                start = ((Point[])App.Get(action, "pt"))[0];
                Assert.Equal(a.rect.Right, start.X);
                Assert.InRange(start.Y, a.rect.Top, a.rect.Bottom);

                // Ctrl+A selects every element.
                app.Key(Keys.Control | Keys.A);
                Assert.Equal(app.Elems.Count, app.Comm.editPane.getSelCount());

                // a Shift press on empty canvas draws a rubber band, which goes when released
                count = app.Elems.Count;
                App.Shift(true);
                app.Drag(900, 40, 900, 40);    // released where pressed
                app.Down(900, 40);
                app.Move(860, 80);
                app.Move(960, 80);    // back past the press point
                // While the button is down the band is the last element. It is measured from the
                // press point, so after crossing back it spans 900 to 960.
                Rectangle band = ((SelectElem)app.Elems.Last()).rect;
                app.Up(960, 80);
                App.Shift(false);
                Assert.Equal(new[] { 900, 960 }, new[] { band.Left, band.Right });
                // After release the band is gone and the count is back to what it was.
                Assert.Equal(count, app.Elems.Count);

                // an end, a bend and the label of a line are dragged by their handles
                app.Click("newProjMI");
                a = app.Box(100, 100, "newCompCMI");
                b = app.Box(500, 300, "newCompCMI");
                BoxElem c = app.Box(500, 500, "newUserCMI");
                app.Menu(150, 150, "newLinkCMI");
                app.Up(550, 350);
                var link = (LineElem)app.Elems.Last();
                Point[] pt = (Point[])App.Get(link, "pt");
                // pt holds the start, the end and two bends. The ends sit at the middle of a's
                // right edge (250,150) and of b's left edge (500,350), and both bends share x =
                // 350.
                Assert.Equal(new[] { new Point(250, 150), new Point(500, 350), new Point(350, 150), new Point(350, 350) }, pt);
                app.Drag(350, 250, 350, 250);    // selects the line
                // Dropping the end inside c, whose left edge is at x = 500, attaches the end to c
                // at the middle of that edge.
                app.Drag(500, 350, 550, 550);    // its end onto c
                Assert.Same(c, link.edgeElem[1]);
                Assert.Equal(new Point(500, 550), pt[1]);
                app.Drag(350, 150, 390, 170);    // its first bend
                // Moving the first bend to (390,170) moves the vertical segment to x = 390 and the
                // first horizontal segment to y = 170, so the start slides along a's edge.
                Assert.Equal(new[] { new Point(250, 170), new Point(500, 550), new Point(390, 170), new Point(390, 550) }, pt);
            }
        }

        [Fact]
        public void Edit_CopyPasteCascades_CutDeleteReorder_AndSelectConnected()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                BoxElem a = app.Box(100, 100, "newCompCMI");
                BoxElem b = app.Box(600, 100, "newUserCMI");
                app.Menu(150, 150, "newActionCMI");
                app.Up(650, 150);
                // The line is the third element.
                var line = app.Elems[2];

                // Copy at a point inside a.
                app.Menu(150, 150, "copyCMI");
                app.Menu(900, 600, "pasteCMI");
                // Each paste moves its box 10 further: 110, then 120, then 130 for the box pasted
                // after the cut.
                Assert.Equal(new Point(110, 110), ((BoxElem)app.Elems[3]).rect.Location);
                app.Menu(900, 600, "pasteCMI");
                var second = (BoxElem)app.Elems[4];
                Assert.Equal(new Point(120, 120), second.rect.Location);
                app.Menu(140, 140, "cutCMI");    // the topmost box there is the second copy
                // Cut and delete mark elements as deleted but leave them in the list, so the
                // indices used here stay valid.
                Assert.True(second.deleted);
                app.Menu(900, 600, "pasteCMI");
                Assert.Equal(new Point(130, 130), ((BoxElem)app.Elems[5]).rect.Location);
                // The pasted box is left selected, so the Delete key removes it.
                app.Key(Keys.Delete);
                Assert.True(app.Elems[5].deleted);
                // At (120,115) the first copy lies over a, so the copy is the one deleted.
                app.Menu(120, 115, "deleteCMI");
                Assert.True(app.Elems[3].deleted);

                // Front moves a to the end of the list and back moves it to the start; the element
                // at the end is the one on top.
                app.Menu(150, 150, "moveFrontCMI");
                Assert.Same(a, app.Elems.Last());
                app.Menu(150, 150, "moveBackCMI");
                Assert.Same(a, app.Elems[0]);

                // Select connected on b also takes in its line and the box at the line's other
                // end.
                app.Menu(650, 150, "selConnectElemCMI");
                Assert.True(a.selected && b.selected && line.selected);
                Assert.Equal(3, app.Comm.editPane.getSelCount());
            }
        }

        [Fact]
        public void PropertyPane_ChangesTheSelection_AndTheAlignButtonsLineUpBoxes()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                BoxElem a = app.Box(100, 100, "newCompCMI");
                // The text and description are written to the box by Apply.
                app.Ctl<TextBox>("textTBX").Text = "名前";
                app.Ctl<TextBox>("descTBX").Text = "説明";
                app.Click("applyBTN");
                Assert.Equal("名前", a.Text);
                Assert.Equal("説明", a.Description);
                // The combo boxes and check boxes change the selected box at once, without Apply.
                app.Ctl<ComboBox>("typeCBX").SelectedIndex = (int)ElemType.Triangle;
                app.Ctl<ComboBox>("directionCBX").SelectedIndex = (int)ElemSide.Left;
                app.Ctl<ComboBox>("penStyleCBX").SelectedIndex = (int)ElemPen.Bold;
                app.Ctl<CheckBox>("multiCKB").Checked = true;
                app.Ctl<CheckBox>("dupMarkCKB").Checked = true;
                Assert.Equal(ElemType.Triangle, a.elemType);
                Assert.Equal(ElemSide.Left, a.direction);
                Assert.Equal(ElemPen.Bold, a.penStyle);
                Assert.True(a.Multiple && a.DupMark);

                app.Comm.editPane.setElemColor(ElemColor.Fill, Color.Yellow, null);
                // 300 is out of range. Pressing the button does not return while the warning is
                // open, so both the warning answer and the second handler are in place before the
                // press. The second handler types 128 once the message box has gone.
                App.OnDialog<AlphaInput>(f =>
                {
                    ((TextBox)App.Get(f, "valueTBX")).Text = "300";
                    App.Answer(DialogResult.OK);
                    App.OnDialog<AlphaInput>(f2 =>
                    {
                        ((TextBox)App.Get(f2, "valueTBX")).Text = "128";
                        ((Button)App.Get(f2, "button1")).PerformClick();
                    });
                    ((Button)App.Get(f, "button1")).PerformClick();
                });
                app.Click("fillTransBTN");
                Assert.Equal(App.Res("W_TransparenceValue"), App.Messages.Last());
                // The fill stays yellow and takes alpha 128.
                Assert.Equal(Color.FromArgb(128, Color.Yellow), a.curColors[(int)ElemColor.Fill]);
                app.Click("setDefaultBTN");
                Assert.All(a.curColors, c => Assert.Equal(Color.Empty, c));

                App.Answer(DialogResult.OK);
                // Aligning needs at least two selected boxes, so with one there is a warning.
                app.Click("alignLeftBTN");
                Assert.Equal(App.Res("W_LessThan2"), App.Messages.Last());
                // b spans 300..450 by 300..400.
                BoxElem b = app.Box(300, 300, "newCompCMI");
                app.Key(Keys.Control | Keys.A);
                // Left align moves b to a's x of 100; bottom align then moves a to b's bottom, 300
                // + 100 = 400.
                app.Click("alignLeftBTN");
                Assert.Equal(100, b.rect.X);
                app.Click("alignBottomBTN");
                Assert.Equal(400, a.rect.Bottom);
                App.Answer(DialogResult.OK);
                // Even spacing needs three boxes, so two bring a warning.
                app.Click("interHorizonBTN");
                Assert.Equal(App.Res("W_LessThan3"), App.Messages.Last());
            }
        }

        [Fact]
        public void Entities_AssignNewOrExisting_Release_AndTheEditors()
        {
            // A 40 by 20 picture for the image editor to load.
            string png = TempFile("image.png");
            using (var img = new Bitmap(40, 20)) img.Save(png);
            using (var app = new App())
            {
                app.Click("newProjMI");
                BoxElem u1 = app.Box(100, 100, "newUserCMI");
                // The entity made below takes this typed text as its name without Apply.
                app.Ctl<TextBox>("textTBX").Text = "利用者";
                App.OnDialog<EntityForm>(f =>
                {
                    ((RadioButton)App.Get(f, "radioButton2")).Checked = true;
                    ((Button)App.Get(f, "exitBTN")).PerformClick();
                });
                app.Click("entityBTN");
                Entity user = u1.assignedEntity;
                Assert.Equal("利用者", user.Text);
                Assert.Equal(EntityType.User, user.entityType);

                BoxElem u2 = app.Box(400, 100, "newUserCMI");
                // Choosing an existing node in the tree assigns that entity instead of making a
                // new one.
                App.OnDialog<EntityForm>(f =>
                {
                    ((TreeView)App.Get(f, "tv")).SelectedNode = user;
                    ((Button)App.Get(f, "exitBTN")).PerformClick();
                });
                app.Click("entityBTN");
                Assert.Same(user, u2.assignedEntity);
                // The entity lists both boxes; releasing u2 clears its link and removes it from
                // the list.
                Assert.Equal(2, ((EntityProp)user.Tag).assignedElems.Count);
                app.Click("releaseBTN");
                Assert.Null(u2.assignedEntity);
                Assert.Single(((EntityProp)user.Tag).assignedElems);

                // the user editor: add, rename, describe, move, cut/paste and delete
                App.OnDialog<EntityForm>(f =>
                {
                    var tv = (TreeView)App.Get(f, "tv");
                    Assert.Equal("User", tv.Nodes[0].Text);
                    tv.SelectedNode = user;
                    // The list names the diagram of each assigned box; only u1 is left, and it is
                    // in SystemContext.
                    Assert.Equal(new[] { "SystemContext" }, ((ListBox)App.Get(f, "assignedElemsLBX")).Items.Cast<string>());
                    // The node is added under the root, after user, so moving it up makes it the
                    // first child.
                    tv.SelectedNode = tv.Nodes[0];
                    ((Button)App.Get(f, "addNodeBTN")).PerformClick();
                    var added = (Entity)tv.SelectedNode;
                    App.Rename(added, "管理者");
                    ((TextBox)App.Get(f, "descTBX")).Text = "説明";
                    ((Button)App.Get(f, "moveUpNodeBTN")).PerformClick();
                    Assert.Same(added, tv.Nodes[0].Nodes[0]);
                    ((Button)App.Get(f, "moveDownNodeBTN")).PerformClick();
                    ((Button)App.Get(f, "cutNodeBTN")).PerformClick();
                    // Pasting with user selected moves the cut node under it; delete then removes
                    // it, and Ctrl+Z in the dialog brings it back.
                    tv.SelectedNode = user;
                    ((Button)App.Get(f, "pasteNodeBTN")).PerformClick();
                    Assert.Same(user, added.Parent);
                    ((Button)App.Get(f, "delNodeBTN")).PerformClick();
                    Assert.Null(added.Parent);
                    App.Call(f, "EntityForm_KeyUp", f, new KeyEventArgs(Keys.Control | Keys.Z));
                    Assert.Same(user, added.Parent);
                    ((Button)App.Get(f, "exitBTN")).PerformClick();
                });
                // The dialog's changes stay after it exits.
                app.Click("userEntityTMI");
                Entity manager = (Entity)user.Nodes[0];
                Assert.Equal("管理者", manager.Text);
                Assert.Equal("説明", ((EntityProp)manager.Tag).description);

                // the image editor takes a picture from a file
                Entity image = null;
                App.OnDialog<EntityForm>(f =>
                {
                    var tv = (TreeView)App.Get(f, "tv");
                    Assert.Equal("Image", tv.Nodes[0].Text);
                    ((Button)App.Get(f, "addNodeBTN")).PerformClick();
                    image = (Entity)tv.SelectedNode;
                    // The file dialog's handler is registered before imagePBX_Click, which opens
                    // that dialog.
                    App.ChooseFile((OpenFileDialog)App.Get(f, "openFileDialog1"), png);
                    App.Call(f, "imagePBX_Click", f, EventArgs.Empty);
                    ((Button)App.Get(f, "exitBTN")).PerformClick();
                });
                app.Click("imageEntityMI");
                Assert.Equal(new Size(40, 20), ((EntityProp)image.Tag).image.Size);

                // Each of the other editors shows its own root entity.
                foreach (var item in new[] { "compEntityMI", "externalEntityMI", "actionEntityMI" })
                {
                    string root = null;
                    App.OnDialog<EntityForm>(f =>
                    {
                        root = ((TreeView)App.Get(f, "tv")).Nodes[0].Text;
                        ((Button)App.Get(f, "exitBTN")).PerformClick();
                    });
                    app.Click(item);
                    Assert.Equal(item == "compEntityMI" ? "SystemContext" : item == "externalEntityMI" ? "ExternalSystem" : "Interaction", root);
                }
            }
        }

        [Fact]
        public void View_FitsZoomsAndMarksUnassignedElements()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                app.Box(100, 100, "newCompCMI");
                var pbx = app.Ctl<PictureBox>("editPBX");
                int width = pbx.Width;
                // Zooming in divides the canvas width by 0.8 and zooming out multiplies it by 0.8,
                // truncating each time: 800 becomes 1000, then 800 again.
                app.Click("zoomInTMI");
                Assert.Equal((int)(width / 0.8), pbx.Width);
                app.Click("zoomOutMI");
                Assert.Equal((int)((int)(width / 0.8) * 0.8), pbx.Width);
                // Fit to window stays off until viewAllMI is clicked.
                Assert.False((bool)App.Get(app.Comm.editPane, "viewAllMode"));
                app.Click("viewAllMI");
                Assert.True((bool)App.Get(app.Comm.editPane, "viewAllMode"));

                // Paints the canvas into a bitmap and looks for pure red in every second column of
                // its top third.
                Func<bool> warned = () =>
                {
                    using (var bmp = new Bitmap(pbx.Width, pbx.Height))
                    {
                        using (Graphics g = Graphics.FromImage(bmp)) app.Comm.editPane.paint(g);
                        int red = Color.Red.ToArgb();
                        for (int x = 0; x < bmp.Width; x += 2)
                            for (int y = 0; y < bmp.Height / 3; y++)
                                if (bmp.GetPixel(x, y).ToArgb() == red) return true;
                        return false;
                    }
                };
                // The box has no entity, but nothing is marked until the option is turned on.
                Assert.False(warned());
                // Paints already pending are run before the counter is attached, so any count
                // comes from the option's click.
                Application.DoEvents();
                int paints = 0;
                pbx.Paint += (s, e) => paints++;
                app.Click("dispUnAssignTMI");
                Application.DoEvents();
                Assert.NotEqual(0, paints);    // the canvas is drawn anew
                // The toolbar button and the menu item both show the option as on.
                Assert.True(app.Comm.dispUnAssigned && app.Ctl<ToolStripMenuItem>("dispUnAssignMI").Checked);
                Assert.True(warned());
            }
        }

        [Fact]
        public void Undo_TakesBackEachRecordedStep()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                BoxElem a = app.Box(100, 100, "newCompCMI");
                BoxElem b = app.Box(400, 100, "newCompCMI");
                Action undo = () => app.Key(Keys.Control | Keys.Z);
                // Each undo takes back one change, the latest first.
                app.Drag(150, 150, 250, 150);
                undo();
                Assert.Equal(100, a.rect.X);
                // a has no lines, so select connected selects a alone, for Apply to act on.
                app.Menu(150, 150, "selConnectElemCMI");
                app.Ctl<TextBox>("textTBX").Text = "名前";
                app.Click("applyBTN");
                undo();
                Assert.Equal("", a.Text);
                app.Menu(150, 150, "moveFrontCMI");
                undo();
                Assert.Same(a, app.Elems[0]);
                app.Key(Keys.Delete);
                undo();
                Assert.False(a.deleted);
                // The last two undos remove b and then a. Six changes and six undos leave the
                // stack empty, so selecting adds no step.
                undo();
                undo();
                Assert.Empty(app.Elems);
                Assert.False(app.Comm.undoStack.hasUndoOperations());
            }
        }

        [Fact]
        public void Settings_ReachTheCurrentDefaults_AndTheSystemDefaultsWhenAsked()
        {
            using (var app = new App())
            {
                app.Click("newProjMI");
                // The value is typed rather than scrolled, and the default fill becomes black with
                // alpha 128.
                App.OnDialog<SettingForm>(f =>
                {
                    ((ComboBox)App.Get(f, "patternCBX")).SelectedIndex = 4;    // white on black
                    ((ComboBox)App.Get(f, "penStyleCBX")).SelectedIndex = (int)ElemPen.Dash;
                    ((TextBox)App.Get(f, "valueTBX")).Text = "128";    // typed, not scrolled
                    ((Button)App.Get(f, "button1")).PerformClick();
                });
                app.Click("setInitValueMI");
                // Only the current defaults change; the system defaults keep their white
                // background.
                Assert.Equal(Color.FromArgb(128, Color.Black), app.Comm.currentDefault.FillColorInit);
                Assert.Equal(Color.Black, app.Comm.currentDefault.DefaultBackColor);
                Assert.Equal(Color.White, app.Comm.currentDefault.DefaultForeColor);
                Assert.Equal(Color.White, app.Comm.systemDefault.DefaultBackColor);
                app.Box(100, 100, "newCompCMI");
                app.Menu(150, 150, "newLinkCMI");
                app.Up(400, 400);
                // A line drawn afterwards takes the dash pen.
                Assert.Equal(ElemPen.Dash, app.Elems.Last().penStyle);

                // setSystemCB also writes the chosen pattern to the system defaults, and a new
                // project starts from those.
                App.OnDialog<SettingForm>(f =>
                {
                    ((ComboBox)App.Get(f, "patternCBX")).SelectedIndex = 2;    // black on yellow
                    ((CheckBox)App.Get(f, "setSystemCB")).Checked = true;
                    ((Button)App.Get(f, "button1")).PerformClick();
                });
                app.Click("setInitValueMI");
                Assert.Equal(ColorTranslator.FromHtml("#FFFF99"), app.Comm.systemDefault.DefaultBackColor);
                app.Click("newProjMI");
                Assert.Equal(ColorTranslator.FromHtml("#FFFF99"), app.Comm.currentDefault.DefaultBackColor);
            }
        }

        [Fact]
        public void Help_ShowsNoHelpFileWhenTheFileIsMissing_AndAboutShowsTheVersion()
        {
            using (var app = new App())
            {
                // The help file named in the resources does not exist, so Help shows E_NoHelpFile.
                Assert.False(File.Exists(App.Res("S_helpfile")));
                App.Answer(DialogResult.OK);
                app.Click("helpMI");
                Assert.Equal(App.Res("E_NoHelpFile"), App.Messages.Last());
                string version = null;
                // The About dialog's label holds the version; the handler reads it and closes the
                // dialog.
                App.OnDialog(f => f.GetType().Name == "AboutForm", f =>
                {
                    version = ((Label)App.Get(f, "label1")).Text;
                    f.Close();
                });
                app.Click("aboutMI");
                Assert.Equal(Common.APPL_VERSION, version);
            }
        }
    }
}
