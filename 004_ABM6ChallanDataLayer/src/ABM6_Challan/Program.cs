using System;
using System.Windows.Forms;

namespace ABM6_Challan
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The form is started with 0, and it runs until that form closes.
            Application.Run(new Challan(0));
        }
    }
}
