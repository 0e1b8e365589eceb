using System;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Transaction
{
    /// <summary>
    /// Lists the LR orders (order_master) of the chosen dates through
    /// OrderDL.ReadAll_OrderChallanList_LR. New and Edit open frmLROrderEntryNew; Delete removes an
    /// order no LR or invoice uses (Validate_OrderDelete_LR, DeleteOrder).
    /// </summary>
    public partial class frmLROrderEntryList : Form
    {
        string LogMessage;
        public long GvId;
        DataTable dt = new DataTable();
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);

        public frmLROrderEntryList()
        {
            InitializeComponent();
        }

        private void frmLROrderEntryList_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                dtpFrom.Value = LorraTor.Company.FromDate;
                dtpTo.Value = LorraTor.Company.ToDate;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmLROrderEntryList_Activated(object sender, EventArgs e)
        {
            FillGV();
        }

        public void FillGV()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                ObjInvoiceFilter.FromDate = dtpFrom.Value.Date;
                ObjInvoiceFilter.ToDate = dtpTo.Value.Date;
                ObjInvoiceFilter.RFromDate = dtpFrom.Value.Date;
                ObjInvoiceFilter.RToDate = dtpTo.Value.Date;
                ObjInvoiceFilter.InvoiceNo = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjOrderDL.ReadAll_OrderChallanList_LR(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.DataSource = dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            FillGV();
        }

        private long Selected_Id()
        {
            if (dataGridView1.CurrentRow == null) { return 0; }
            return Convert.ToInt64(dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            frmLROrderEntryNew frm = new frmLROrderEntryNew();
            frm.SaveFlag = "New";
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                GvId = Selected_Id();
                if (GvId == 0) { return; }
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId);
                frmLROrderEntryNew frm = new frmLROrderEntryNew();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.GvId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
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
                GvId = Selected_Id();
                if (GvId == 0) { return; }
                if (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                DELETE_Function(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void DELETE_Function(long Id)
        {
            if (ObjOrderDL.Validate_OrderDelete_LR(Id))
            {
                MessageBox.Show("This order is used in an LR or an invoice, it cannot be deleted.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ObjOrderDL.DeleteOrder(Id);
            LogMessage = "Record Deleted Successfully.";
            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Program.oGlobal.objLog.WriteLog(LogMessage);
            FillGV();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
