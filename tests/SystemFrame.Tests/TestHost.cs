using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SystemFrame.Tests
{
    internal static class TestHost
    {
        // Mono gives the test AppDomain a BaseDirectory without the trailing '/' that the program's paths expect
        internal static void FixBaseDirectory()
        {
            AppDomain d = AppDomain.CurrentDomain;
            if (!d.BaseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                ((AppDomainSetup)typeof(AppDomain).GetMethod("getSetup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, null)).ApplicationBase = d.BaseDirectory + Path.DirectorySeparatorChar;
        }

        internal static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
        }

        // runs a private handler, then lets the message loop finish what it started
        internal static void Call(object o, string name, object sender)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new[] { sender, EventArgs.Empty });
            Settle();
        }

        // clicks a control as the user does: its OnClick raises Click
        internal static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
            Settle();
        }

        // double-clicks a control as the user does: its OnDoubleClick raises DoubleClick
        internal static void DoubleClick(Control c)
        {
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
            Settle();
        }

        // Mono's message loop may hand over a posted call (the page's load completion) only on a later pass: a few short passes
        internal static void Settle()
        {
            for (int i = 0; i < 3; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
