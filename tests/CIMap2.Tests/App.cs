using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CIMap2.Tests
{
    /// <summary>
    /// The main window built as Program.Main builds it, shown so that its Load handler and the
    /// tree's events run, with its Common reached by reflection.
    /// </summary>
    sealed class App : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        public static readonly string ExeDir = Path.GetDirectoryName(typeof(Common).Assembly.Location);
        public static readonly string Settings = Path.Combine(ExeDir, "settings.config");
        public readonly CIMapForm Form;
        public readonly Common Comm;
        /// <summary>Texts of the message boxes closed by Answer, in order.</summary>
        public static readonly List<string> Messages = new List<string>();

        public App(bool keepSettings = false)
        {
            if (!keepSettings) File.Delete(Settings);
            Form = new CIMapForm();
            Comm = (Common)Get(Form, "comm");
            // CIMapForm_Load opens every command line argument; the test host's own arguments are
            // no project files, so each is refused with E_ReadFileError and leaves an empty tab.
            Messages.Clear();
            Answer(DialogResult.OK, 0);
            Form.Show();
            Application.DoEvents();
            StopAnswering();
            while (Comm.tabPane.FormClosing() == DialogResult.Retry) { }
        }

        public void Dispose()
        {
            StopAnswering();
            Form.Dispose();
        }

        static readonly ResourceManager resources = new ResourceManager("CIMap2.Properties.Resources", typeof(Common).Assembly);

        /// <summary>A string of the program's Properties/Resources.resx.</summary>
        public static string Res(string name)
        {
            return resources.GetString(name);
        }

        public static object Get(object o, string name)
        {
            Type t = o.GetType();
            while (t.GetField(name, Any) == null) t = t.BaseType;
            return t.GetField(name, Any).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        public object Call(string name, params object[] args)
        {
            return Call(Form, name, args);
        }

        public T Ctl<T>(string name)
        {
            return (T)Get(Form, name);
        }

        /// <summary>
        /// Clicks a menu item or button. Elements and entities take their IDs from the clock to a
        /// tenth of a second, so each user action here waits that long first, as a person would.
        /// </summary>
        public void Click(string name)
        {
            System.Threading.Thread.Sleep(110);
            object c = Get(Form, name);
            if (c is ToolStripItem) ((ToolStripItem)c).PerformClick();
            else ((Button)c).PerformClick();
        }

        public TabInfo Tab { get { return Comm.curTabInfo; } }

        /// <summary>Clicks the tab strip at x and returns the tab that is then current.</summary>
        public TabInfo ClickTab(int x)
        {
            Call("tabPBX_MouseClick", Form, new MouseEventArgs(MouseButtons.Left, 1, x, 10, 0));
            return Tab;
        }
        public List<Element> Elems { get { return ((EntityProp)Tab.editComp.Tag).listElems; } }

        /// <summary>A mouse event on the canvas at a page point, through the pane's scale and offset.</summary>
        MouseEventArgs At(int x, int y, MouseButtons b)
        {
            float r = (float)Get(Comm.editPane, "scaleRatio");
            Point off = (Point)Get(Comm.editPane, "offset");
            return new MouseEventArgs(b, 1, (int)Math.Ceiling((x + off.X + 0.3) * r), (int)Math.Ceiling((y + off.Y + 0.3) * r), 0);
        }

        public void Down(int x, int y, MouseButtons b = MouseButtons.Left) { Comm.editPane.mouseDownAction(At(x, y, b)); }
        public void Move(int x, int y) { Comm.editPane.mouseMoveAction(At(x, y, MouseButtons.Left)); }
        public void Up(int x, int y) { Move(x, y); Comm.editPane.mouseUpAction(At(x, y, MouseButtons.Left)); }
        public void Drag(int x0, int y0, int x1, int y1) { Down(x0, y0); Up(x1, y1); }

        /// <summary>Right-clicks the page point and picks the context menu item.</summary>
        public void Menu(int x, int y, string item)
        {
            Down(x, y, MouseButtons.Right);
            Click(item);
        }

        public BoxElem Box(int x, int y, string item)
        {
            Menu(x, y, item);
            return (BoxElem)Elems[Elems.Count - 1];
        }

        /// <summary>Renames a node as F2, typing and Enter do: through the tree's own label edit.</summary>
        public static void Rename(TreeNode node, string label)
        {
            node.TreeView.SelectedNode = node;
            node.BeginEdit();
            ((TextBox)Get(node.TreeView, "edit_text_box")).Text = label;
            node.EndEdit(false);
        }

        /// <summary>Holds Shift down or lets it go, as Control.ModifierKeys reads it from Mono's X11 keyboard.</summary>
        public static void Shift(bool down)
        {
            object keyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            ((byte[])Get(keyboard, "key_state_table"))[(int)Keys.ShiftKey] = (byte)(down ? 0x80 : 0);
        }

        public void Key(Keys key)
        {
            Call(Form, "CIMapForm_KeyUp", Form, new KeyEventArgs(key));
        }

        static readonly List<Timer> timers = new List<Timer>();

        /// <summary>Answers the message boxes that open with the given button, keeping their texts.</summary>
        public static void Answer(DialogResult button, int times = 1)
        {
            OnDialog(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                Messages.Add((string)Get(f, "msgbox_text"));
                Call(f, button == DialogResult.OK ? "OkClick" : button + "Click", f, EventArgs.Empty);
            }, times);
        }

        /// <summary>
        /// Runs 'act' on the first visible form that 'match' accepts, from a timer of the modal
        /// loop; 'times' answers (0: any number) until StopAnswering.
        /// </summary>
        public static void OnDialog(Func<Form, bool> match, Action<Form> act, int times = 1)
        {
            var timer = new Timer { Interval = 50 };
            timers.Add(timer);
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Visible && match(f))
                    {
                        if (--times == 0) timer.Stop();
                        act(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>As OnDialog, for a dialog of type T while no message box stands over it.</summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            OnDialog(f => f is T && !Application.OpenForms.Cast<Form>().Any(m => m.GetType().Name == "MessageBoxForm"), f => act((T)f));
        }

        public static void StopAnswering()
        {
            foreach (Timer t in timers) t.Stop();
            timers.Clear();
        }

        /// <summary>
        /// Fills the name of the file dialog that opens and presses its Open/Save button, again at
        /// each tick until the dialog has closed. It waits half a second first, as a person would:
        /// Mono's dialog makes its image thumbnails meanwhile and deadlocks when closed before.
        /// </summary>
        public static void ChooseFile(FileDialog dialog, string path)
        {
            int seen = 0;
            OnDialog(f => ((Control)Get(dialog, "fileNameComboBox")).FindForm() == f, f =>
            {
                if (++seen < 10) return;
                ((ComboBox)Get(dialog, "fileNameComboBox")).Text = path;
                ((Button)Get(dialog, "openSaveButton")).PerformClick();
            }, 0);
        }
    }
}
