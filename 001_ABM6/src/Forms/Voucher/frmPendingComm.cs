using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_reference;

namespace ABM_6.Forms.Voucher
{
    /// <summary>
    /// The pending commission dialog of the agency payment (frmPYMTAgencyNew): lists the bills
    /// of the supplier (and customer) whose commission is not cleared
    /// (referenceM.Read_Pending_CommFrom_invoice_master; in edit mode IMID also brings the bills
    /// this payment already settled). The ticked bills go back in ObjreferenceMLst, each with its
    /// bill Id in RefId, the commission due and the commission received typed in the grid, and
    /// cleared ('T') once received reaches due; Total is the commission received. Ok sets
    /// CancelFlag "F"; Cancel leaves it "T" and the caller keeps its list.
    /// </summary>
    public partial class frmPendingComm : Form
    {
        public List<referenceM> ObjreferenceMLst = new List<referenceM>();
        public long strSuppId = 0;
        public long strCustId = 0;
        public string SFlag = "";
        public string CFlag = "";
        public long IMID = 0;
        public string CancelFlag = "T";
        public double Total = 0;
        private string LogMessage;
        private List<referenceM> lstPending = new List<referenceM>();

        public frmPendingComm()
        {
            InitializeComponent();
        }

        private void frmPendingComm_Load(object sender, EventArgs e)
        {
            try
            {
                this.CancelButton = btnCancel;
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the grid with the pending bills. A bill already in ObjreferenceMLst (by RefId)
        /// comes ticked with the amount received given before.
        /// </summary>
        public void FillGV()
        {
            dataGridView1.Rows.Clear();
            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
            lstPending = ObjreferenceM.Read_Pending_CommFrom_invoice_master(strCustId, strSuppId, SFlag, CFlag, IMID);
            if (lstPending == null)
            {
                lstPending = new List<referenceM>();
            }
            for (int i = 0; i < lstPending.Count; i++)
            {
                referenceM oRef = lstPending[i];
                referenceM oSel = ObjreferenceMLst.Find(r => r.RefId__R_RefId == oRef.Id__R_Id);
                int index = dataGridView1.Rows.Add();
                dataGridView1[0, index].Value = oSel != null;
                dataGridView1[1, index].Value = oRef.Id__R_Id;
                dataGridView1[2, index].Value = oRef.No__R_No;
                dataGridView1[3, index].Value = oRef.Date__R_Date.ToString("dd/MM/yyyy");
                dataGridView1[4, index].Value = oRef.AccName;
                dataGridView1[5, index].Value = oRef.Amount__R_Amt;
                dataGridView1[6, index].Value = oRef.CommAmt;
                dataGridView1[7, index].Value = oSel != null ? oSel.CommRcvdAmt : oRef.CommRcvdAmt;
            }
        }

        /// <summary>
        /// Ticking a bill proposes its whole commission due as received.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != 0)
            {
                return;
            }
            dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            if (Convert.ToBoolean(dataGridView1[0, e.RowIndex].Value) && Convert.ToDouble(dataGridView1[7, e.RowIndex].Value ?? 0) == 0)
            {
                dataGridView1[7, e.RowIndex].Value = dataGridView1[6, e.RowIndex].Value;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                dataGridView1.EndEdit();
                List<referenceM> lstSel = new List<referenceM>();
                Total = 0;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (!Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        continue;
                    }
                    referenceM oRef = lstPending[i];
                    double Rcvd = 0;
                    if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                    {
                        Rcvd = Convert.ToDouble(dataGridView1[7, i].Value.ToString());
                    }
                    oRef.RefId__R_RefId = oRef.Id__R_Id;
                    oRef.CommRcvdAmt = Rcvd;
                    oRef.CommClearFlag = Rcvd >= oRef.CommAmt ? 'T' : 'F';
                    Total = Total + Rcvd;
                    lstSel.Add(oRef);
                }
                ObjreferenceMLst = lstSel;
                CancelFlag = "F";
                this.Close();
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
            CancelFlag = "T";
            this.Close();
        }
    }
}
