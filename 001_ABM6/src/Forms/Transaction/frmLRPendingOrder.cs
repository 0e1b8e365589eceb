using System;
using System.Data;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Transaction
{
    /// <summary>
    /// Picks the LR order an LR is made against: the customer's LR orders of the year
    /// (OrderDL.ReadAll_OrderChallanList_LR) that no LR or invoice uses yet
    /// (Validate_OrderDelete_LR), plus the LR's own order EditOrderId. The chosen order's id and
    /// number come back in SelectedOrderId and SelectedOrderNo.
    /// </summary>
    public partial class frmLRPendingOrder : Form
    {
        string LogMessage;
        public long CustId;
        public string CustName = "";
        public long EditOrderId;
        public long SelectedOrderId;
        public string SelectedOrderNo = "";
        DataTable dt = new DataTable();
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);

        public frmLRPendingOrder()
        {
            InitializeComponent();
        }

        private void frmLRPendingOrder_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                lblHeader.Text = CustName == "" ? "PENDING LR ORDER" : "PENDING LR ORDER : " + CustName;
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV()
        {
            InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
            ObjInvoiceFilter.CustId = CustId;
            ObjInvoiceFilter.FromDate = LorraTor.Company.FromDate;
            ObjInvoiceFilter.ToDate = LorraTor.Company.ToDate;
            ObjInvoiceFilter.RFromDate = LorraTor.Company.FromDate;
            ObjInvoiceFilter.RToDate = LorraTor.Company.ToDate;
            ObjInvoiceFilter.InvoiceNo = "";
            ObjInvoiceFilter.AmountFrom = -1;
            ObjInvoiceFilter.AmountTo = -1;
            ObjOrderDL.ReadAll_OrderChallanList_LR(ref dt, ObjInvoiceFilter, 0);
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                long Id = Convert.ToInt64(dt.Rows[i]["IM_Id"]);
                if (Id != EditOrderId && ObjOrderDL.Validate_OrderDelete_LR(Id))
                {
                    dt.Rows.RemoveAt(i);
                }
            }
            dataGridView1.DataSource = dt;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) { return; }
                int Row = dataGridView1.CurrentRow.Index;
                SelectedOrderId = Convert.ToInt64(dataGridView1["IM_Id", Row].Value);
                SelectedOrderNo = dataGridView1["IM_InvoiceNo", Row].Value.ToString();
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnOk_Click(sender, e);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SelectedOrderId = 0;
            SelectedOrderNo = "";
            this.Close();
        }
    }
}
