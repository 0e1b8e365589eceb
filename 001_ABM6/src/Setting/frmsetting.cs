namespace ABM_6.Setting
{
    /// <summary>
    /// The settings of the open company: the same Section / Key / Value grid as the admin
    /// settings, on the company INI (Program.MyCmp2.CompanyINI) whose keys the screens read.
    /// </summary>
    public class frmsetting : frmSettingINI
    {
        public frmsetting()
        {
            Name = "frmsetting";
        }

        protected override string IniPath
        {
            get { return Program.MyCmp2.CompanyINI; }
        }
    }
}
