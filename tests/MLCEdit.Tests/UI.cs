using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace MLCEdit.Tests
{
    // Drives the program as a user would: calls its handlers, private ones too, and answers the
    // dialogs they open.
    public static class UI
    {
        public const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // Calls o's method of that name whose parameters take args (null fits any).
        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(Any).First(x => x.Name == name && x.GetParameters().Length == args.Length
                && x.GetParameters().Zip(args, (p, a) => a == null || (p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType).IsInstanceOfType(a)).All(ok => ok));
            return m.Invoke(o, args);
        }

        // Runs act; from a timer, each modal form of type T that it shows is handed to answer, and
        // any other message box is closed. Returns the last closed box's text.
        public static string Answer<T>(Action act, Action<T> answer) where T : Form
        {
            string shown = null;
            Timer t = new Timer { Interval = 200 };
            t.Tick += (o, e) =>
            {
                foreach (Form m in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToArray())
                    if (answer != null && m is T) answer((T)m);
                    else if (m.GetType().Name == "MessageBoxForm") { shown = (string)m.GetType().GetField("msgbox_text", Any).GetValue(m); m.Close(); }
            };
            t.Start(); act(); t.Stop();
            return shown;
        }

        public static string Answer(Action act) { return Answer<Form>(act, null); }
    }
}
