/*
 * Reflection and file helpers for the forms' tests. Call finds a method by name and argument count
 * and invokes it, statically when given a Type. Get and Set read and write fields by name.
 * AnswerMessageBoxes polls the open forms on a WinForms timer and closes every message box it
 * finds, recording its caption. TempDir and Write make a fresh folder and the text files inside
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace GDM_Modeller.Tests
{
    /// <summary>
    /// Reaches the forms' private members the way their own handlers use them, and makes
    /// scratch folders.
    /// </summary>
    static class Priv
    {
        /// <summary>
        /// Non-public and static flags let private fields and static methods be found, but GetField
        /// with these flags still skips private fields declared on base types.
        /// </summary>
        const BindingFlags ALL = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object o, string name, params object[] args)
        {
            // Passing a Type selects its static methods; any other object uses its runtime type.
            Type t = o as Type ?? o.GetType();
            foreach (MethodInfo m in t.GetMethods(ALL))
            {
                // Overloads are matched only by parameter count, and the first such method wins;
                // argument types are not checked.
                if (m.Name == name && m.GetParameters().Length == args.Length)
                {
                    // Rethrowing the inner exception lets tests assert on the invoked method's own
                    // exception type.
                    try { return m.Invoke(o is Type ? null : o, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            throw new MissingMethodException(t.Name, name);
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, ALL).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, ALL).SetValue(o, value);
        }

        /// <summary>
        /// Answers each message box the code shows with its default button, as a user would, and
        /// keeps its caption. Dispose the timer to stop.
        /// </summary>
        public static Timer AnswerMessageBoxes(List<string> captions)
        {
            // A Forms timer ticks on the UI thread's message loop, so it still fires while a modal
            // message box is pumping messages.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // The snapshot matters because closing a form changes OpenForms during
                // enumeration.
                foreach (Form f in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        captions.Add(f.Text);
                        f.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        public static string TempDir()
        {
            // The "N" format gives 32 hex digits without hyphens, so each call gets a distinct
            // folder.
            string dir = Path.Combine(Path.GetTempPath(), "gdmtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string Write(string dir, string name, params string[] lines)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }
    }
}
