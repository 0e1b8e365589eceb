using System.Windows.Forms;

namespace ABM_6
{
    public static partial class Program
    {
        /// <summary>
        /// The main window, after the login. It runs until it is closed.
        /// </summary>
        static partial void Run_MainWindow()
        {
            Application.Run(new ABM_6.MDI.mdi1ABM6());
        }
    }
}
