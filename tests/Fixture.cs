using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using HandNotes.Core;

namespace HandNotes.Tests
{
    /// <summary>
    /// Gives every test a new, empty pad folder and the program's settings as on a first start.
    /// </summary>
    public class Fixture : IDisposable
    {
        public static readonly string Home = Path.GetDirectoryName(typeof(ConfigManager).Assembly.Location) + "/";
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "handnotes-" + Guid.NewGuid().ToString("N")) + "/";

        public Fixture()
        {
            File.Delete(Home + "HandNotes.cfg");
            Directory.CreateDirectory(Dir);
            typeof(DataManager).GetField("AlarmOccurred", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            DataManager.dbpath = Dir;
            DataManager.lastpad = DataManager.defaultdbfile;
            DataManager.CurrentPad = new Pad(Dir + DataManager.defaultdbfile);
            ConfigManager.lang = "EN";
            ConfigManager.myLanguageManager = new MASPware.LanguageManager("EN", "EN");
            ConfigManager.LastSheetNum = 0;
            ConfigManager.showsplash = false;
            ConfigManager.StartMaximized = false;
            ConfigManager.useantialiasing = true;
            ConfigManager.StdSheetColor = System.Drawing.Color.Yellow;
            ConfigManager.StdSheetStyle = Sheet.SheetStyles.Lines;
            ConfigManager.LastThickness = Pad.PenThicknesses.normal;
        }

        public void Dispose()
        {
            foreach (Form f in forms) f.Dispose();
            File.Delete(Home + "HandNotes.cfg");
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        protected List<Form> forms = new List<Form>();

        /// <summary>
        /// A pad display in a shown window, showing a pad of the given sheets (true: with a stroke).
        /// </summary>
        public PadDisplay Display(params bool[] content)
        {
            DataManager.CurrentPad.AddRange(Sheets(content));
            PadDisplay display = new PadDisplay();
            display.Dock = DockStyle.Fill;
            Form form = new Form();
            form.Controls.Add(display);
            form.Show();
            forms.Add(form);
            return display;
        }

        /// <summary>
        /// Main as the program starts it after the first start (with the settings file), with the demo
        /// message answered.
        /// </summary>
        public Main Started()
        {
            if (!File.Exists(Home + "HandNotes.cfg"))
                ConfigManager.SaveConfigData();
            Main main = null;
            Modal(() => { main = new Main(false); main.Show(); Application.DoEvents(); }, DialogResult.OK);
            forms.Add(main);
            return main;
        }

        /// <summary>
        /// New sheets; true gives one with a stroke.
        /// </summary>
        public static List<Sheet> Sheets(params bool[] content)
        {
            List<Sheet> sheets = new List<Sheet>();
            foreach (bool filled in content)
            {
                Sheet sheet = new Sheet();
                if (filled) sheet.Add(new LineSet(new System.Drawing.Point(1, 1)) { new System.Drawing.Point(2, 2) });
                sheets.Add(sheet);
            }
            return sheets;
        }

        public static object Get(object o, string field)
        {
            return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static object Call(object o, string method, params object[] args)
        {
            Type type = o as Type ?? o.GetType();
            MethodInfo m = null;
            for (Type t = type; m == null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly);
            try { return m.Invoke(o is Type ? null : o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>
        /// Clicks a control's handler as its button would.
        /// </summary>
        public static void Click(object o, string handler)
        {
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the action; each modal window it opens is handed to onForm (which closes it) and
        /// its caption and message are returned in order.
        /// </summary>
        public static List<string> Modal(Action action, Action<Form> onForm)
        {
            List<string> shown = new List<string>();
            List<Form> handled = new List<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                List<Form> forms = new List<Form>();
                for (int i = 0; i < Application.OpenForms.Count; i++) forms.Add(Application.OpenForms[i]);
                foreach (Form f in forms)
                {
                    if (!f.Modal || !f.Visible || handled.Contains(f)) continue;
                    handled.Add(f);
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    shown.Add(f.Text + ": " + (text != null ? text.GetValue(f) : ""));
                    onForm(f);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        public static List<string> Modal(Action action, DialogResult answer)
        {
            return Modal(action, f => f.DialogResult = answer);
        }
    }
}
