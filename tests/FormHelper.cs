using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using 多控制卡连续加工;

namespace Tests
{
    /// <summary>
    /// Opens Form1 as Program does, with the card stand-in beside the tests, and reaches its
    /// private members by name.
    /// </summary>
    static class FormHelper
    {
        public static string Dir { get { return Application.StartupPath; } }

        // Closing the form saves its settings into plug/Set.ini; each test starts from the shipped one.
        static readonly byte[] ShippedSet = File.ReadAllBytes(Path.Combine(Dir, "Set.shipped.ini"));

        /// <summary>Lists the emulated cards, clears saved settings and opens the form.</summary>
        public static Form1 Open(string cards = "3,0", bool keepParam = false)
        {
            File.WriteAllText(Path.Combine(Dir, "MultiMarkEzd.ini"), "CARDS=" + cards + "\n");
            if (!keepParam)
            {
                File.Delete(Path.Combine(Dir, "plug", "param.ini"));
                File.WriteAllBytes(Path.Combine(Dir, "plug", "Set.ini"), ShippedSet);
            }
            File.Delete(Path.Combine(Dir, "MultiMarkEzd.log"));
            foreach (string input in Directory.GetFiles(Dir, "card*.in"))
                File.Delete(input);
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>Pumps messages until the condition holds or the time runs out.</summary>
        public static bool WaitFor(Func<bool> done, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>Runs the action on the next dialog or message box that opens over the form.</summary>
        public static void Answer(Action<Form> act)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => !(f is Form1) && f.Visible);
                if (dialog == null) return;
                timer.Stop();
                act(dialog);
            };
            timer.Start();
        }

        /// <summary>Closes the next message box; the function gives its text, null while none came.</summary>
        public static Func<string> Dismiss()
        {
            string text = null;
            Answer(dialog =>
            {
                text = (string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                dialog.Close();
            });
            return () => text;
        }

        /// <summary>The text of a card's object, read from the card library.</summary>
        public static string Text(int card, string name)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder(256);
            Lmclib2.LmcMulti.GetTextByName(card, name, text);
            return text.ToString();
        }

        /// <summary>Sets the input word of the emulated card (library index).</summary>
        public static void Input(int card, int word)
        {
            File.WriteAllText(Path.Combine(Dir, "card" + card + ".in"), word.ToString());
        }

        /// <summary>Answers the next file dialog with the path.</summary>
        public static void ChooseFile(string path)
        {
            Answer(dialog =>
            {
                foreach (ComboBox box in dialog.Controls.OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown))
                {
                    box.Text = path;
                }
                dialog.Controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            });
        }

        public static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).First();
        }

        public static string Log()
        {
            string path = Path.Combine(Dir, "MultiMarkEzd.log");
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        /// <summary>A copy of the sample job file, so that saving it back leaves the shipped one.</summary>
        public static string Job(string name)
        {
            string path = Path.Combine(Dir, name);
            File.Copy(Path.Combine(Dir, "sample.ezd"), path, true);
            return path;
        }
    }
}
