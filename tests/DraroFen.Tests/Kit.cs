/*
 * Reflection helpers that let the tests read and write the forms' private fields and call their
 * private handlers, plus a control-tree walk and a message pump so that UI timers and workers can
 * make progress between steps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace DraroFen.Tests
{
    /// <summary>Reaches the forms' private members as their own handlers do, and lets the UI run.</summary>
    internal static class Kit
    {
        /// <summary>
        /// Includes Static so that Call and Field also reach static members. In that case the
        /// object argument is only used for its type.
        /// </summary>
        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelled field fails here with a
        /// NullReferenceException.
        /// </summary>
        public static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, Members).GetValue(o);

        public static void SetField(object o, string name, object value) => o.GetType().GetField(name, Members).SetValue(o, value);

        /// <summary>
        /// Looks the method up by name alone. A name with several overloads makes GetMethod throw
        /// AmbiguousMatchException.
        /// </summary>
        public static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Members).Invoke(o, args);

        /// <summary>
        /// Depth first: each control comes before its own descendants, in Controls order.
        /// </summary>
        public static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>
        /// Runs at least one DoEvents even for 0 ms. It then loops in 10 ms sleeps until the time
        /// has passed, so the real wait can exceed the figure by up to one step.
        /// </summary>
        public static void Pump(int milliseconds)
        {
            var sw = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (sw.ElapsedMilliseconds < milliseconds);
        }
    }
}
