using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ABM6.Tests
{
    /// <summary>
    /// Closes the message boxes the code raises, so a failing call ends its test instead of waiting
    /// for a click, and keeps their texts for the tests that check what a screen said.
    /// </summary>
    public static class MessageBoxes
    {
        static Thread watcher;

        /// <summary>How many message boxes have been closed so far.</summary>
        public static int Closed;

        /// <summary>The texts of the message boxes closed, oldest first.</summary>
        public static readonly ConcurrentQueue<string> Texts = new ConcurrentQueue<string>();
        /// <summary>The answer the boxes get (None: closed unanswered, which a Yes/No question takes as No).</summary>
        public static DialogResult Answer;

        public static void CloseAll()
        {
            lock (typeof(MessageBoxes))
            {
                if (watcher != null)
                    return;
                watcher = new Thread(() =>
                {
                    var handled = new HashSet<Form>();
                    while (true)
                    {
                        Thread.Sleep(5);
                        try
                        {
                            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                                if (f.GetType().Name == "MessageBoxForm" && handled.Add(f))
                                {
                                    Texts.Enqueue(string.Join(" | ", f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                                        .Where(x => x.FieldType == typeof(string)).Select(x => (string)x.GetValue(f)).Where(x => !string.IsNullOrEmpty(x))));
                                    Interlocked.Increment(ref Closed);
                                    f.BeginInvoke((MethodInvoker)(() => { if (!f.IsDisposed) { f.DialogResult = Answer; f.Close(); } }));
                                }
                        }
                        catch (Exception) { }
                    }
                }) { IsBackground = true };
                watcher.Start();
            }
        }
    }
}
