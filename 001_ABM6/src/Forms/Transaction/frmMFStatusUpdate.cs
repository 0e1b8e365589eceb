using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using ABM6_Challan;
using ABM6_Challan.Model;

namespace ABM_6.Forms.Transaction
{
    /// <summary>
    /// Update LR Status (Tracking): for a memo (MF) of the year and one of the LRs it carries,
    /// lists the LR's tracking entries (traking_master, PChallanDL.ReadAll_TrackingList_LR), adds
    /// one (Save_TrackingStatus) and deletes the chosen one (Delete_TrackingStatus).
    /// </summary>
    public partial class frmMFStatusUpdate : Form
    {
        string LogMessage;
        DataTable dt = new DataTable();
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);

        public frmMFStatusUpdate()
        {
            InitializeComponent();
        }

        private void frmMFStatusUpdate_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                Fill_Memos();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_Memos()
        {
            InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
            ObjInvoiceFilter.FromDate = LorraTor.Company.FromDate;
            ObjInvoiceFilter.ToDate = LorraTor.Company.ToDate;
            ObjInvoiceFilter.RFromDate = LorraTor.Company.FromDate;
            ObjInvoiceFilter.RToDate = LorraTor.Company.ToDate;
            ObjInvoiceFilter.InvoiceNo = "";
            ObjInvoiceFilter.AmountFrom = -1;
            ObjInvoiceFilter.AmountTo = -1;
            DataTable dtMemo = new DataTable();
            ObjChallanPDL.ReadAll_PurchaseChallanList_LR(ref dtMemo, ObjInvoiceFilter, 0);
            cmbMF.Items.Clear();
            foreach (DataRow row in dtMemo.Rows)
            {
                cmbMF.Items.Add(new AmisysItem(row["IM_InvoiceNo"].ToString(), Convert.ToInt64(row["IM_Id"])));
            }
        }

        private static long Chosen(ComboBox cmb)
        {
            return cmb.SelectedItem == null ? 0 : ((AmisysItem)cmb.SelectedItem).Value;
        }

        /// <summary>The LRs on the chosen memo: each line keeps its LR's id and number.</summary>
        private void cmbMF_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                cmbLR.Items.Clear();
                dataGridView1.DataSource = null;
                List<PChallanTransaction> lst = ObjChallanPDL.Read_TransactionNew_LR(Chosen(cmbMF));
                if (lst == null) { return; }
                foreach (PChallanTransaction line in lst)
                {
                    cmbLR.Items.Add(new AmisysItem(line.Godown__IT_Godown, line.ChallanId__IT_ChallanId));
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbLR_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGV();
        }

        public void FillGV()
        {
            ObjChallanPDL.ReadAll_TrackingList_LR(ref dt, Chosen(cmbMF), Chosen(cmbLR));
            dataGridView1.DataSource = dt;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                if (Chosen(cmbMF) == 0 || Chosen(cmbLR) == 0)
                {
                    MessageBox.Show("Please select the memo and the LR.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                TrackingMaster obj = new TrackingMaster();
                MySqlConnection cn = Program.MyCmp2.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand("select ifnull(max(TM_Id), 0) + 1 from traking_master", cn);
                obj.Id__TM_Id = Convert.ToInt64(cmd.ExecuteScalar());
                obj.MFId__TM_MFId = Chosen(cmbMF);
                obj.ChallanId__TM_ChallanId = Chosen(cmbLR);
                obj.SaveFlag = "New";
                ObjChallanPDL.Save_TrackingStatus(obj);
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) { return; }
                long Id = Convert.ToInt64(dt.Rows[dataGridView1.CurrentRow.Index]["TM_Id"]);
                if (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                ObjChallanPDL.Delete_TrackingStatus(Id);
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
