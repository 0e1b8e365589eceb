namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The truck type master: frmCityMaster over keyword group 68 ("TruckType"), the list the LR,
    /// manifest and invoice entry screens pick truck types from.
    /// </summary>
    public class frmTruckTypeMaster : frmCityMaster
    {
        public frmTruckTypeMaster()
        {
            Name = "frmTruckTypeMaster";
            Text = "Truck Type Master";
        }

        protected override int KeyNo
        {
            get { return 68; }
        }

        protected override string KeyCode
        {
            get { return "TruckType"; }
        }
    }
}
