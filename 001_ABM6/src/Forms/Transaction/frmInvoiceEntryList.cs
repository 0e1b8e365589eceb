using System;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Transaction
{
    /// <summary>
    /// Lists the freight invoices (bills of LRs: invoice_master) of the chosen dates through
    /// InvoiceDL.ReadAll_InvoiceList_LR. New and Edit open frmInvoiceEntryNew; Delete removes the
    /// invoice and frees its LRs (DeleteInvoice_LR).
    /// </summary>
    public partial class frmInvoiceEntryList : Form
    {
        string LogMessage;
        public long GvId;
        DataTable dt = new DataTable();

        public frmInvoiceEntryList()
        {
            InitializeComponent();
        }

        private void frmInvoiceEntryList_Load(object sender, EventArgs e)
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

        private void frmInvoiceEntryList_Activated(object sender, EventArgs e)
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
                Program.ObjInvoiceDL.ReadAll_InvoiceList_LR(ref dt, ObjInvoiceFilter, 0);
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
            frmInvoiceEntryNew frm = new frmInvoiceEntryNew();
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
                frmInvoiceEntryNew frm = new frmInvoiceEntryNew();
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
            Program.ObjInvoiceDL.DeleteInvoice_LR(Id);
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
