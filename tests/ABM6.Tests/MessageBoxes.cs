using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ABM6.Tests
{
    /// <summary>
    /// Closes the message boxes the data layers raise on an error, so a failing call ends its test
    /// instead of waiting for a click.
    /// </summary>
    public static class MessageBoxes
    {
        static Thread watcher;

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
                        Thread.Sleep(50);
                        try
                        {
                            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                                if (f.GetType().Name == "MessageBoxForm" && handled.Add(f))
                                    f.BeginInvoke((MethodInvoker)(() => { if (!f.IsDisposed) f.Close(); }));
                        }
                        catch (Exception) { }
                    }
                }) { IsBackground = true };
                watcher.Start();
            }
        }
    }
}
