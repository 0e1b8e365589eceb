/*
 * Lets the user pick a new supplier for one challan and applies it. The caller fills the public
 * fields, Load copies them into the read-only boxes and preselects the current supplier, and
 * ShowList prepares the picker's list each time it opens. Update checks the pick, writes only when
 * the supplier differs, logs the change and closes. Each handler shows and logs its own exceptions
 * and does not rethrow them.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Challan
{
    // The supplier-change dialog that the purchase challan lists open for one challan that is not
    // cleared (btnSupp_Click, "Update Supplier"): they hand it the challan id (ItemId), its
    // supplier (SuppId, SuppName) and the supplier's bill number (InvNo), show it modally and
    // refresh the row afterwards. It moves the challan to the supplier picked here through
    // PChallanDL.Update_Supp (header, stock rows and the job work reached from them).
    public partial class frmPchallanSupp : Form
    {
        /// <summary>
        /// The caller must set these before the form loads, because Load reads them only once.
        /// </summary>
        public long ItemId;
        public int SuppId;
        public string SuppName = "";
        public string InvNo = "";
        private string LogMessage;
        /// <summary>
        /// Built at field initialisation, so Program.MyCmp2 and Program.oGlobal must already be set
        /// when the form is constructed.
        /// </summary>
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);

        public frmPchallanSupp()
        {
            InitializeComponent();
        }

        private void frmPchallanSupp_Load(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmiTheme2016.ApplyTheme(this);
                txtOldSupp.Text = SuppName;
                txtInvNo.Text = InvNo;
                // Because the old supplier is preselected, pressing Update without a new pick
                // reaches the unchanged branch and only closes.
                alstSupplier.SelId = SuppId;
                alstSupplier.SelText = SuppName;
                // Escape now triggers btnCancel, which closes the form.
                this.CancelButton = this.btnCancel;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplier_ShowList()
        {
            try
            {
                // Places the list just below the control using the form's location plus the
                // control's offset. Example: form at (300,200) and control at (120,72) with height
                // 22 give (420,294).
                this.alstSupplier.X_Axis = this.Location.X + alstSupplier.Location.X;
                this.alstSupplier.Y_Axis = this.Location.Y + alstSupplier.Location.Y + alstSupplier.Height;
                this.alstSupplier.objCmp = Program.MyCmp2;
                this.alstSupplier.W_Width = 420;
                this.alstSupplier.H_Height = 350;
                this.alstSupplier.strSectionName = "UserAccountList12";
                this.alstSupplier.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Either an empty text or a non-positive id counts as no selection.
                if (alstSupplier.SelText == "" || alstSupplier.SelId <= 0)
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplier.Focus();
                    return;
                }
                // The same supplier writes nothing to the database and nothing to the log.
                if (alstSupplier.SelId == SuppId)
                {
                    Close();
                    return;
                }
                // If this throws, the catch shows the error and the dialog stays open with no log
                // line.
                ObjChallanPDL.Update_Supp(alstSupplier.SelId, ItemId, SuppId);
                LogMessage = "Supplier of challan " + ItemId + " changed from " + SuppId + " to " + alstSupplier.SelId + ".";
                Program.oGlobal.objLog.WriteLog(LogMessage);
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
