using System;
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
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "cimap2-tests");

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
            using (var app = new App())
            {
                // Each argument of the test host went to TabPane.openProject and was refused.
                Assert.Equal(Environment.GetCommandLineArgs().Length - 1, App.Messages.Count);
                Assert.All(App.Messages, m => Assert.StartsWith(App.Res("E_ReadFileError"), m));
                Assert.Equal(new Rectangle(50, 50, 950, 700), app.Comm.FormBoundsInit);
                Assert.Equal(196, app.Ctl<SplitContainer>("splitContainer1").SplitterDistance);
                app.Click("newProjMI");
                app.Ctl<SplitContainer>("splitContainer1").SplitterDistance = 230;
                app.Comm.systemDefault.WarningColor = Color.Blue;
                app.Form.Close();
                Assert.True(File.Exists(App.Settings));
            }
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
                Assert.False(app.Ctl<ToolStripMenuItem>("saveProjMI").Enabled);
                app.Click("newProjTMI");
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
            BoxElem comp = app.Box(100, 100, "newCompCMI");
            comp.Text = "Comp";
            BoxElem user = app.Box(500, 300, "newUserCMI");
            app.Comm.editPane.setElemColor(ElemColor.Line, Color.Red, null);
            app.Menu(200, 150, "newActionCMI");
            app.Up(550, 350);
            app.Down(150, 150);
            App.OnDialog<EntityForm>(f =>
            {
                ((RadioButton)App.Get(f, "radioButton2")).Checked = true;
                ((Button)App.Get(f, "exitBTN")).PerformClick();
            });
            app.Click("entityBTN");
            app.Click("addNodeBTN");
            App.Rename(app.Tab.editComp, "SubA");
            app.Box(300, 300, "newNoteCMI");
            app.Comm.compTreePane.selectNode(app.Tab.compRoot);
        }

        [Fact]
        public void Open_ReadsAFile_WarnsWhenItIsOpen_AndABrokenFileShowsReadFileError()
        {
            string path = TempFile("open.cimap");
            using (var app = new App())
            {
                BuildDiagram(app);
                App.ChooseFile(app.Ctl<SaveFileDialog>("saveFileDialog1"), path);
                app.Click("saveAsMI");
                app.Click("newProjMI");
                App.ChooseFile(app.Ctl<OpenFileDialog>("openFileDialog1"), path);
                App.Answer(DialogResult.OK);
                app.Click("openProjTMI");
                Assert.Equal(App.Res("W_AlreadyOpened"), App.Messages.Last());
                Assert.Equal(path, app.Tab.fileFullName);    // its tab is shown

                app.Comm.tabPane.openProject(path);
                Assert.Equal("CIMap2 - " + path, app.Form.Text);
                Assert.Equal(3, app.Elems.Count);

                string broken = TempFile("broken.cimap");
                File.WriteAllText(broken, "<CIMap.Project><Version>1.3");
                App.Answer(DialogResult.OK);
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
                app.Click("saveProjTMI");
                Assert.Equal(path, app.Tab.fileFullName);
                Assert.Contains("<Version>1.3</Version>", File.ReadAllText(path));
                app.Click("saveProjMI");    // overwrites without asking

                app.Comm.tabPane.openProject(path);
                Entity root = app.Tab.compRoot;
                Assert.Equal(new[] { "Comp", "SubA" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(ElemType.Note, ((EntityProp)root.Nodes[1].Tag).listElems[0].elemType);
                var elems = ((EntityProp)root.Tag).listElems;
                var comp = (BoxElem)elems[0];
                var line = (LineElem)elems.Single(e => e is LineElem);
                Assert.Equal(new Rectangle(100, 100, 150, 100), comp.rect);
                Assert.Equal("Comp", comp.assignedEntity.Text);
                Assert.Same(comp, line.edgeElem[0]);
                Assert.Same(elems[1], line.edgeElem[1]);
                Assert.Equal(Color.Red.ToArgb(), elems[1].curColors[(int)ElemColor.Line].ToArgb());
                Assert.Equal("SystemContext", app.Comm.transElemInfo(((EntityProp)comp.assignedEntity.Tag).assignedElems[0]));

                app.Box(700, 100, "newNoteCMI");
                App.Answer(DialogResult.No);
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
                app.Tab.compRoot.Nodes[1].Text = "部品A";
                App.ChooseFile(app.Ctl<SaveFileDialog>("saveFileDialog1"), path);
                app.Click("saveListMI");
                string[] lines = File.ReadAllLines(path, Encoding.GetEncoding("shift_jis"));
                Assert.Equal(new[] { "[User]", "", "[ExternalSystem]", "", "[Interaction]", "", "[Image]", "",
                                     "[Component]", "1,\"Comp\",\"\"", "2,\"部品A\",\"\"" }, lines);
            }
        }
    }
}
