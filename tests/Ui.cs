using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace WebApiCtrl.Tests
{
    /// <summary>
    /// Drives the main window as a user would: shows it, clicks its buttons, and closes each
    /// message box that an action opens, collecting the box's text.
    /// </summary>
    static class Ui
    {
        public static FrmMain Open()
        {
            FrmMain form = new FrmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(Form form, string name)
        {
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static List<string> Run(Action action)
        {
            List<string> messages = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Mono's message box keeps its text in this field.
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return messages;
        }

        public static List<string> Click(Form form, string button)
        {
            return Run(() => Get<Button>(form, button).PerformClick());
        }
    }
}
