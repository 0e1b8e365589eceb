/*
 * Lists the memos whose dates fall in the chosen range and routes New, Edit and Delete requests
 * for them. FillGV builds a filter from the two date pickers, reloads the shared table and binds
 * it to the grid. It runs on every activation, on Show and after each delete. Selected_Id reads
 * the current row's IM_Id and returns 0 when no row is current, and both Edit and Delete stop on
 * 0. Delete asks for confirmation before DELETE_Function checks whether the memo is in use and
 * removes it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Transaction
{
    /// <summary>
    /// Lists the memos (MF, the truck manifests of LRs: purchasechallan_master) of the chosen dates
    /// through PChallanDL.ReadAll_PurchaseChallanList_LR. New and Edit open frmMFEntryNew; Delete
    /// removes a memo no purchase uses (Validate_MFchallanDelete_LR, DeleteChallan_LR).
    /// </summary>
    public partial class frmMFEntryList : Form
    {
        string LogMessage;
        /// <summary>
        /// Id of the row last picked for Edit or Delete, which is also handed to the edit form.
        /// </summary>
        public long GvId;
        /// <summary>
        /// One table reused by every FillGV call and passed by ref, so each load replaces what the
        /// grid shows.
        /// </summary>
        DataTable dt = new DataTable();
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);

        public frmMFEntryList()
        {
            InitializeComponent();
        }

        private void frmMFEntryList_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                // The range starts as the company's From and To dates, and the user can then
                // change it.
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

        private void frmMFEntryList_Activated(object sender, EventArgs e)
        {
            // Activated fires whenever the form regains focus, so returning from the entry form
            // reloads the grid with any saved change.
            FillGV();
        }

        public void FillGV()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                // Only the date part is kept, so From and To cover whole days.
                ObjInvoiceFilter.FromDate = dtpFrom.Value.Date;
                ObjInvoiceFilter.ToDate = dtpTo.Value.Date;
                ObjInvoiceFilter.RFromDate = dtpFrom.Value.Date;
                ObjInvoiceFilter.RToDate = dtpTo.Value.Date;
                ObjInvoiceFilter.InvoiceNo = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjChallanPDL.ReadAll_PurchaseChallanList_LR(ref dt, ObjInvoiceFilter, 0);
                // Rebinding the same table refreshes the grid after each load.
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
            // A DBNull id makes Convert.ToInt64 throw, and the calling handler's catch then
            // reports it.
            return Convert.ToInt64(dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            frmMFEntryNew frm = new frmMFEntryNew();
            frm.SaveFlag = "New";
            // Sharing the MDI parent opens the entry form inside the same container as this list.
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
                frmMFEntryNew frm = new frmMFEntryNew();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.GvId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                // The record is loaded into the entry form only after the form has been shown.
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
                // Any answer other than Yes leaves the memo untouched.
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

        /// <summary>
        /// Asks for no confirmation itself, so a caller must confirm first, as btnDelete_Click
        /// does.
        /// </summary>
        public void DELETE_Function(long Id)
        {
            // A true result means the memo is in use in a purchase, and deletion is refused.
            if (ObjChallanPDL.Validate_MFchallanDelete_LR(Id))
            {
                MessageBox.Show("This memo is used in a purchase, it cannot be deleted.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ObjChallanPDL.DeleteChallan_LR(Id);
            LogMessage = "Record Deleted Successfully.";
            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            Program.oGlobal.objLog.WriteLog(LogMessage);
            // Reloading makes the deleted row disappear from the grid.
            FillGV();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
