/*
 * Runs a non-public static method of `Program`, named by the caller, inside the test process, and
 * plays back a queue of actions against the dialogs it opens. `RunTask` passes the request to that
 * method, captures the string it returns and turns it into a `Response`. `Act` is the shared core:
 * a timer handles at most one newly shown form per tick while the task runs. `Controls` and
 * `Click` let the actions find and press controls by type or caption.
 */
using Lanlefen.Plugin.Entities.Json;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lanlefen.Plugin.Tests
{
    /// <summary>
    /// Runs a task of the program in this process, and acts as the user at the screen (Xvfb) on the dialogs it
    /// shows: each action is done on the next form that is shown, in turn.
    /// </summary>
    internal static class ScreenUser
    {
        public static Response RunTask(string task, Request request, params Action<Form>[] actions)
        {
            MethodInfo method = typeof(Program).GetMethod(task, BindingFlags.NonPublic | BindingFlags.Static);
            string reply = null;
            // The assignment happens inside the lambda so that `Act` can run it while its timer is
            // active; `Act` returns only after the method does.
            Act(() => reply = (string)method.Invoke(null, new object[] { request }), actions);
            // The reply stands `~` in for each double quote, so swapping them back gives the JSON
            // for `Response`.
            return JsonConvert.DeserializeObject<Response>(reply.Replace("~", "\""));
        }

        public static void Act(Action run, params Action<Form>[] actions)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(actions);
            HashSet<Form> seen = new HashSet<Form>();
            // This is the WinForms timer, so it ticks only while this thread pumps messages, such
            // as inside a modal dialog that `run` opens.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                // Taking the last open form picks the newest visible one, so a dialog opened over
                // another gets the next action; forms already acted on are skipped even if still
                // visible.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !seen.Contains(f));
                if (form != null && queue.Count > 0)
                {
                    seen.Add(form);
                    queue.Dequeue()(form);
                }
            };
            timer.Start();
            try
            {
                run();
            }
            finally
            {
                // Disposing stops the timer, so no action reaches forms opened after `run`
                // returns, even when `run` throws.
                timer.Dispose();
            }
        }

        public static IEnumerable<Control> Controls(Control parent)
        {
            // Depth-first walk that yields each control before its children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        /// <summary>
        /// `First` throws if no button has exactly this text.
        /// </summary>
        public static void Click(Form form, string buttonText)
        {
            ((Button)Controls(form).First(c => c is Button && c.Text == buttonText)).PerformClick();
        }
    }
}
