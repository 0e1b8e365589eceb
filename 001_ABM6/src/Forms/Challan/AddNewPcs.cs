using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Challan
{
    /// <summary>
    /// The piece-meters dialog of the lump challan and invoice entries: one row a piece with its
    /// meters. The caller hands in the pieces already entered (strTotalMeters, the meters joined by
    /// ", ") and reads back, unless cancelled, the pieces entered as "m1, m2, ..., " (the caller
    /// drops the closing ", "), their count (Pcs) and their total meters (Meters).
    /// </summary>
    public partial class AddNewPcs : Form
    {
        string LogMessage;
        public string strTotalMeters = "";
        public string Pcs = "0";
        public string Meters = "0";
        public bool CancelFlag = true;

        public AddNewPcs()
        {
            InitializeComponent();
        }

        private void AddNewPcs_Load(object sender, EventArgs e)
        {
            try
            {
                dgvMtrs.Rows.Clear();
                foreach (string strMtrs in strTotalMeters.Split(','))
                {
                    if (strMtrs.Trim() != "")
                    {
                        dgvMtrs.Rows.Add(strMtrs.Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Takes the rows with meters; a row whose meters are not a number is refused.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string strMeters = "";
            int intPcs = 0;
            double dblMeters = 0;
            foreach (DataGridViewRow row in dgvMtrs.Rows)
            {
                string strMtrs = Convert.ToString(row.Cells[0].Value).Trim();
                if (strMtrs == "")
                {
                    continue;
                }
                double dblMtrs;
                if (!double.TryParse(strMtrs, out dblMtrs))
                {
                    MessageBox.Show("Please Enter Valid Mtrs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dgvMtrs.CurrentCell = row.Cells[0];
                    return;
                }
                strMeters = strMeters + strMtrs + ", ";
                intPcs = intPcs + 1;
                dblMeters = dblMeters + dblMtrs;
            }
            strTotalMeters = strMeters;
            Pcs = intPcs.ToString();
            Meters = dblMeters.ToString();
            CancelFlag = false;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelFlag = true;
            this.Close();
        }
    }
}
