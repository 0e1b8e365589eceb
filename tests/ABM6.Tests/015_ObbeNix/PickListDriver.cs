using System;
using System.IO;
using System.Windows.Forms;

namespace ABM6.Tests
{
    /// <summary>
    /// Colors.ini beside the program, from which every list reads its colours as signed ARGB
    /// integers; written for the tests that need it when it is not there, and removed after.
    /// </summary>
    public sealed class PickListColors : IDisposable
    {
        private readonly bool written;

        public PickListColors()
        {
            if (File.Exists(LorraTor.Company.ColorsINI))
                return;
            File.WriteAllText(LorraTor.Company.ColorsINI,
                "[Footer]\nBackColor=-1\n[Label0]\nForeColor=-16777216\n[Form]\nBackColor=-1\n[Focus]\nBackColor=-256\nForeColor=-16777216\n");
            written = true;
        }

        public void Dispose()
        {
            if (written)
                File.Delete(LorraTor.Company.ColorsINI);
        }
    }

    /// <summary>The hand on the open dialog that the pick-list tests share.</summary>
    static class PickListDriver
    {
        /// <summary>
        /// The company the program works in. Its finalizer (which reopens the connection to run
        /// "Flush hosts") is not left to run: under Mono it runs while the test domain unloads and
        /// hangs the runner.
        /// </summary>
        public static LorraTor.Company Company()
        {
            var cmp = new LorraTor.Company(TestDb.Name, TestDb.Host);
            GC.SuppressFinalize(cmp);
            return cmp;
        }

        /// <summary>
        /// Runs act on the dialog of type T once it is shown (the dialog is modal, so this waits on
        /// its message loop), and closes it should act leave it open.
        /// </summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible)
                    {
                        timer.Stop();
                        timer.Dispose();
                        try { act((T)f); }
                        finally { if (f.Visible) f.Close(); }
                        return;
                    }
                }
            };
            timer.Start();
        }
    }
}
