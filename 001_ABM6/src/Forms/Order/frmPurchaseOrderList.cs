using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using IxveRix.DataLayer;

namespace ABM_6.Forms.Order
{
    /// <summary>
    /// List of the purchase orders (series "PO", saved by frmPurchaseOrderGSTNew) for a period,
    /// read through OrderDL.ReadAll_PurchaseOrderList; the main window's Purchase Order List
    /// (menu row mnuPurchaseOrderList) opens it. New opens an empty order; Edit (or a double
    /// click) opens the current row's order in frmPurchaseOrderGSTNew; Delete removes it through
    /// OrderDL.DeleteOrder.
    /// </summary>
    public partial class frmPurchaseOrderList : Form
    {
        private string LogMessage;
        public long GvId;
        private OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        // The order prefix listed: "PO" here, "O" in the sales order list frmSalesOrderList.
        protected string Series = "PO";

        public frmPurchaseOrderList()
        {
            InitializeComponent();
        }

        private void frmPurchaseOrderList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                dtpFrom.Value = LorraTor.Company.FromDate;
                dtpTo.Value = LorraTor.Company.ToDate;
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the purchase orders dated within the period, one row each, the order id in the
        /// hidden column IM_Id.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
                ObjInvoiceFilter.FromDate = dtpFrom.Value.Date;
                ObjInvoiceFilter.ToDate = dtpTo.Value.Date;
                ObjInvoiceFilter.InvoiceNo = "";
                ObjInvoiceFilter.LRNo = "";
                ObjInvoiceFilter.City = "";
                ObjInvoiceFilter.DeliveryAt = "";
                ObjInvoiceFilter.TransportName = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.Flag = "";
                ObjInvoiceFilter.Type = Series;
                List<IxveRix.Defination.Order> lst = ObjOrderDL.ReadAll_PurchaseOrderList(ObjInvoiceFilter);
                dataGridView1.Rows.Clear();
                if (lst == null)
                {
                    return;
                }
                foreach (IxveRix.Defination.Order o in lst)
                {
                    dataGridView1.Rows.Add(o.Id__IM_Id, o.Date__IM_Date.ToString("dd/MM/yyyy"), o.InvoiceNumber__IM_InvoiceNo, o.OrderNo__IM_OrderNo, o.CustRefNo__IM_CustRefNo, o.CustName, o.BillAmt__IM_BillAmt.ToString("0.00"));
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        protected virtual void btnNew_Click(object sender, EventArgs e)
        {
            frmPurchaseOrderGSTNew frmNew = new frmPurchaseOrderGSTNew();
            frmNew.MdiParent = this.MdiParent;
            frmNew.Show();
            Close();
        }

        protected virtual void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                GvId = long.Parse(dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value.ToString());
                frmPurchaseOrderGSTNew frmNew = new frmPurchaseOrderGSTNew();
                frmNew.SaveFlag = "Edit";
                frmNew.GvId = GvId;
                frmNew.MdiParent = this.MdiParent;
                frmNew.Show();
                frmNew.Fill_ControlsWithData();
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                GvId = long.Parse(dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value.ToString());
                DialogResult result = MessageBox.Show("Are you sure to delete this Record ?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    DELETE_Function();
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
        /// Deletes the order in GvId with its lines and lists the period again.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjOrderDL.DeleteOrder(GvId);
                LogMessage = "Record Deleted Successfully";
                MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Edit closes this list: it runs after the grid has done with the double click
            // (under Mono the grid reads its own handle after raising the event).
            BeginInvoke(new Action(() => btnEdit_Click(sender, e)));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The main window keeps this list in Program.frmZOrderPurchaseList: the next opening
        /// starts a fresh one instead of the closed form.
        /// </summary>
        protected virtual void frmPurchaseOrderList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.frmZOrderPurchaseList = new frmPurchaseOrderList();
        }
    }
}
