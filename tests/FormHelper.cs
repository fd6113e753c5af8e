/*
 * Reflection helpers that let the form tests invoke private handlers, read and write private
 * fields, and close message boxes shown during an action. The assembly attribute makes xUnit run
 * every test in the assembly one after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Forms measure text through libgdiplus, which is not safe to use from several threads at once under Mono.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenbeRel.Tests
{
    internal static class FormHelper
    {
        /// <summary>
        /// Searches instance and static, public and non-public methods by name. A target exception
        /// is unwrapped so the test sees the code's own exception rather than
        /// TargetInvocationException.
        /// </summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return info.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        public static T Get<T>(object target, string field)
        {
            // Finds fields only, not properties.
            FieldInfo info = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return (T)info.GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>Runs the action, closing each message box it shows (a timer ticks inside the box's modal loop) and returning their texts.</summary>
        public static List<string> CloseMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer())
            {
                // This is the Windows Forms timer, whose Tick runs on this thread. A message box's
                // modal loop keeps pumping it, so the tick fires while action() is still blocked
                // inside MessageBox.Show.
                timer.Interval = 100;
                timer.Tick += (s, e) =>
                {
                    // The list is copied first because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (open.GetType().Name == "MessageBoxForm")
                        {
                            texts.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open));
                            open.Close();
                        }
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }
}
