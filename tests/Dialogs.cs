using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Closes the modal dialogs and message boxes that the code under test opens, and records what
    /// they said.
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>
        /// Runs the action; every modal form it opens is closed by a timer, and the text of each
        /// (a message box's message, or a form's caption) is returned in order.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> answer = null)
        {
            List<string> seen = new List<string>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form form = Application.OpenForms[i];
                    if (!form.Modal)
                    {
                        continue;
                    }
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    if (answer != null && text == null)
                    {
                        answer(form);
                    }
                    else
                    {
                        form.Close();
                    }
                    break;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        /// <summary>
        /// Gets a private field of the object.
        /// </summary>
        public static T Field<T>(object target, string name)
        {
            Type type = target.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }
    }
}
