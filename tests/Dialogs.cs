using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MyOPAC.Forms;

namespace MyOPAC.Tests
{
    /// <summary>
    /// Closes the program's modal message boxes while a test runs, answering with the button whose
    /// text is given (for a question "Có" is yes, "Không" is no), and keeps what they said.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public string Answer = "Không";
        /// <summary>Opens a message box's error list (its view-errors button) before answering.</summary>
        public bool ViewErrors;
        /// <summary>Called once for any other form that is shown modally (detail forms, search form).</summary>
        public Action<Form> OnForm;
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        private readonly System.Threading.Timer _timer;

        public Dialogs()
        {
            _timer = new System.Threading.Timer(Tick, null, 300, 300);
        }

        private void Tick(object state)
        {
            Form[] forms;
            try { forms = Application.OpenForms.Cast<Form>().ToArray(); } catch { return; }
            foreach (Form f in forms)
            {
                if (!f.Visible || f is frmMain || f is frmDataProcess) continue;
                lock (_seen) { if (!_seen.Add(f)) continue; }
                if (f is frmMessage)
                {
                    string text = ((Control)Field(f, "rtxt_MessageContent")).Text;
                    lock (Messages) Messages.Add(text);
                    string answer = Answer;
                    bool viewErrors = ViewErrors;
                    f.BeginInvoke((MethodInvoker)delegate
                    {
                        if (viewErrors) ((Button)f.Controls.Find("btn_ViewError", true)[0]).PerformClick();
                        Button b = f.Controls.Find("btn_Command2", true).Concat(f.Controls.Find("btn_Command3", true)).Cast<Button>()
                            .FirstOrDefault(x => x.Visible && x.Text == answer) ?? (Button)f.Controls.Find("btn_Command3", true)[0];
                        b.PerformClick();
                    });
                }
                else if (OnForm != null)
                {
                    Action<Form> on = OnForm;
                    f.BeginInvoke((MethodInvoker)delegate
                    {
                        try { on(f); }
                        catch (Exception e) { lock (Messages) Messages.Add("test error: " + e); f.Close(); }
                    });
                }
            }
        }

        public static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public string All
        {
            get { lock (Messages) return string.Join("\n", Messages); }
        }

        public void Dispose()
        {
            _timer.Dispose();
            Thread.Sleep(100);
        }
    }
}
