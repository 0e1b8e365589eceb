using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ABM_6;

namespace ABM6.Tests
{
    /// <summary>
    /// The hand on the master screens for the form tests: opens the company, closes the message
    /// boxes the screens raise (keeping their texts, so a test can see what a save said), and
    /// reaches a screen's controls and handlers by name.
    /// </summary>
    static class FormsDriver
    {
        static bool structWritten;

        public static void Open_Company()
        {
            // The culture run.sh gives the program: dd/MM/yyyy dates (the screens also parse
            // "dd-MM-yyyy" texts such as the list periods "01-04-" + Year1).
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            Weldano.MonoListControl.Install();
            Weldano.MonoDataGridView.Install();
            Weldano.MonoDataGridViewComboBoxCell.Install();
            Weldano.MonoMdiClient.Install();
            Weldano.MonoButtonBase.Install();
            // A company keeps its connections open; those of the one opened for the test before
            // go back to the pool, which would run dry after a hundred.
            if (Program.MyCmp2 != null)
                foreach (var cn in new[] { Program.MyCmp2.cn, Program.MyCmp2.localcn, Program.MyCmp2.cn1, Program.MyCmp2.cn2, Program.MyCmp2.cn3, Program.MyCmp2.cn4 })
                    if (cn != null) cn.Close();
            Program.Set_Company(TestDb.Name, "2024-2025");
            Weldano.AmiTheme2016.IniPath = AppDomain.CurrentDomain.BaseDirectory + "Colors.ini";
            if (!structWritten)
            {
                new LorraTor.DatabaseField(Program.MyCmp2).WriteDBStructIni();
                structWritten = true;
            }
            // Report viewers another test left open would be taken for the ones a test opens.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Namespace == "ABM_6.Reports.Master").ToList())
                f.Close();
            MessageBoxes.CloseAll();
            string ignored;
            while (MessageBoxes.Texts.TryDequeue(out ignored)) { }
        }

        /// <summary>The messages shown since the last call, joined.</summary>
        public static string Said()
        {
            var all = new List<string>();
            string m;
            while (MessageBoxes.Texts.TryDequeue(out m)) all.Add(m);
            return string.Join(" || ", all);
        }

        public static T Get<T>(Form form, string name) where T : class
        {
            FieldInfo f = form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)f.GetValue(form);
        }

        public static void Set(Form form, string name, object value)
        {
            form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(form, value);
        }

        /// <summary>Runs the handler as its button's click would.</summary>
        public static void Click(Form form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the handler as its button's click would, on a thread of its own, and stops it when
        /// it has not ended within the given milliseconds (a loop that never ends); tells whether
        /// it ended.
        /// </summary>
        public static bool Click_Within(Form form, string handler, int milliseconds)
        {
            Exception failed = null;
            var click = new Thread(() =>
            {
                try { Click(form, handler); }
                catch (ThreadAbortException) { }
                catch (Exception e) { failed = e; }
            }) { IsBackground = true };
            click.Start();
            if (!click.Join(milliseconds))
            {
                click.Abort();
                return false;
            }
            if (failed != null) throw failed;
            return true;
        }

        public static object Call(Form form, string method, params object[] args)
        {
            return form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        /// <summary>Selects the item of the combo whose Value is value.</summary>
        public static void Pick(ComboBox cmb, long value)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
                if (((Weldano.AmisysItem)cmb.Items[i]).Value == value)
                    cmb.SelectedIndex = i;
        }
    }
}
