using System;

namespace ABM_6.Properties
{
    /// <summary>
    /// The settings the screens bind to: date1, the last date picked in a date box bound to it
    /// (today until one is picked), kept for the run of the program.
    /// </summary>
    internal sealed class Settings
    {
        private static Settings defaultInstance = new Settings();
        private DateTime dtDate1 = DateTime.Today;

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        public DateTime date1
        {
            get { return dtDate1; }
            set { dtDate1 = value; }
        }
    }
}
