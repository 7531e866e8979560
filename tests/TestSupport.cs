/*
 * What the test classes share (each takes it in with "using static"): message boxes answered by a
 * WinForms Timer, their texts kept; the main window started and its buttons pressed, as the user
 * opens each screen; private fields and methods reached by reflection; a toolbar
 * button, a control, a list's row button or the mouse pressed; the settings of COptions kept and
 * put back; a temporary folder with a new database; the forms a test left open closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.DetailView;

namespace Pocket_Seller.Tests
{
    internal static class TestSupport
    {
        internal const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        // Runs the action, answering each message box it shows; returns their texts.
        internal static List<string> Answer(DialogResult answer, Action action)
        {
            return Answer(text => answer, action);
        }

        // The same, the answer chosen by the box's text.
        internal static List<string> Answer(Func<string, DialogResult> answer, Action action)
        {
            List<string> boxes = new List<string>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (open == null)
                        return;
                    boxes.Add(Field<string>(open, "msgbox_text"));
                    open.DialogResult = answer(boxes.Last());
                    open.Close();
                };
                timer.Start();
                action();
            }
            return boxes;
        }

        static FMain main;

        // The main window as CMain starts it, shown and its splash closed, its boxes answered OK and
        // their texts added to boxes. The settings the test made stay: the user made them before.
        internal static FMain StartMain(List<string> boxes)
        {
            Dictionary<FieldInfo, object> kept = Settings("AppScale");
            FMain started = null;
            boxes.AddRange(Answer(DialogResult.OK, () => { started = new FMain(); Restore(kept); started.Show(); Application.DoEvents(); }));
            return started;
        }

        // Presses the main window's button of that text; returns the texts of the boxes it showed.
        internal static List<string> Press(FMain window, string text, DialogResult answer = DialogResult.OK)
        {
            return Answer(answer, () => Click(window.Controls.OfType<UButtonMain>().Single(b => b.Text == text)));
        }

        // The same on the main window started once (and again, once a test has closed it).
        internal static List<string> Press(string text, DialogResult answer = DialogResult.OK)
        {
            if (main == null || main.IsDisposed)
                main = StartMain(new List<string>());
            return Press(main, text, answer);
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Hidden).GetValue(owner);
        }

        // Calls the private method; a handler "…_Click" given no arguments gets (null, EventArgs.Empty).
        internal static object Call(object owner, string method, params object[] args)
        {
            if (args.Length == 0 && method.EndsWith("_Click"))
                args = new object[] { null, EventArgs.Empty };
            Type[] types = args.Select(a => a == null ? typeof(object) : a.GetType()).ToArray();
            return owner.GetType().GetMethod(method, Hidden, null, types, null).Invoke(owner, args);
        }

        // The form CForms keeps in the named field.
        internal static T Shown<T>(string field) where T : Form
        {
            return (T)typeof(CForms).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        internal static void Toolbar(Form form, int button)
        {
            ToolBar bar = Field<ToolBar>(form, "toolBarMain");
            typeof(ToolBar).GetMethod("OnButtonClick", Hidden).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[button]) });
        }

        internal static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", Hidden).Invoke(control, new object[] { EventArgs.Empty });
        }

        internal static void Mouse(Control control, string handler, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            typeof(Control).GetMethod(handler, Hidden).Invoke(control, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }

        // Taps the named button of the selected row of the list.
        internal static void ClickCell(Form form, string list, string name)
        {
            AdvancedList adv = Field<AdvancedList>(form, list);
            Cell cell = Field<List<Cell>>(adv.Templates[1].CellTemplates, "m_list").First(c => c.Name == name);
            object args = Activator.CreateInstance(typeof(CellEventArgs), Hidden, null, new object[] { cell, adv.SelectedRow }, null);
            Call(form, list + "_CellClick", adv, args);
        }

        internal static ItemCollection Items(Form form, string view)
        {
            return Field<DetailView>(form, view).Items;
        }

        // The WinForms control in which the user edits an item.
        internal static Control Editor(Item item)
        {
            return (Control)typeof(Item).GetField("m_editor", Hidden).GetValue(item);
        }

        internal static int Count(string from)
        {
            return CBase.ExecuteInteger("SELECT COUNT(*) FROM " + from);
        }

        // The public static fields of COptions (less those named) and their values, for Restore.
        internal static Dictionary<FieldInfo, object> Settings(params string[] except)
        {
            return typeof(COptions).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !except.Contains(f.Name)).ToDictionary(f => f, f => f.GetValue(null));
        }

        internal static void Restore(Dictionary<FieldInfo, object> settings)
        {
            foreach (KeyValuePair<FieldInfo, object> s in settings)
                s.Key.SetValue(null, s.Value);
        }

        // A new empty folder in the temporary folder.
        internal static string TempDir(string prefix)
        {
            string dir = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // A new database, made as the program makes it, in db.sdf of the folder.
        internal static void NewDatabase(string dir)
        {
            COptions.AppFile = Path.Combine(dir, "db.sdf");
            COperate.DBCreate(true);
        }

        // Closes the program's forms a test left shown.
        internal static void CloseForms()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name.StartsWith("F")).ToList())
                f.Close();
        }

        // Hides the open forms of the first types (CForms shows them again) and disposes those of the others.
        internal static void HideOrDispose(Type[] hide, params Type[] dispose)
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                if (hide.Any(t => t.IsInstanceOfType(open)))
                    open.Hide();
                else if (dispose.Any(t => t.IsInstanceOfType(open)))
                    open.Dispose();
        }
    }
}
