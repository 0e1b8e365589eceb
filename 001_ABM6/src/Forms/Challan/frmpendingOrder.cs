using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxveRix.DataLayer;
using Weldano;

namespace ABM_6.Forms.Challan
{
    /// <summary>
    /// Pending-order picker of the challan screens: lists the customer's open orders (and, when a
    /// challan is edited, the order it is linked to) with ordered, received and pending pieces,
    /// through OrderDL.ReadOrderNo(CustId, InvoiceId, OrderId). The picked order comes back in
    /// SelectedOrderId, SelectedOrderNo (the order's number) and Prefix; closing without a pick
    /// sets CancelFlag to "T".
    /// </summary>
    public partial class frmpendingOrder : Form
    {
        OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>Filters the caller sets before showing the form.</summary>
        public long CustId = 0, OrderId = 0, InvoiceId = 0;
        public string SaveFlag = "New";
        /// <summary>The dialog's result.</summary>
        public long SelectedOrderId = 0;
        public string SelectedOrderNo = "";
        public string Prefix = "";
        public string CancelFlag = "F";
        private string LogMessage;

        public frmpendingOrder()
        {
            InitializeComponent();
        }

        private void frmpendingOrder_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                CancelFlag = "T";
                FillGV();
                this.CancelButton = btnCancel;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// One row per order: Id, prefix, number, date, ordered pieces, pieces received on
        /// challans and the pending rest. The edited challan's own lines are not counted as
        /// received (InvoiceId), and its order is listed even if cleared (OrderId).
        /// </summary>
        public void FillGV()
        {
            try
            {
                dataGridView1.Rows.Clear();
                long EditInvoiceId = 0, EditOrderId = 0;
                if (SaveFlag == "Edit")
                {
                    EditInvoiceId = InvoiceId;
                    EditOrderId = OrderId;
                }
                List<IxveRix.Defination.Order> lstOrder = ObjOrderDL.ReadOrderNo(CustId, EditInvoiceId, EditOrderId);
                if (lstOrder == null) return;
                for (int i = 0; i < lstOrder.Count; i++)
                {
                    int r = dataGridView1.Rows.Add();
                    dataGridView1[0, r].Value = i + 1;
                    dataGridView1[1, r].Value = lstOrder[i].Id__IM_Id.ToString();
                    dataGridView1[2, r].Value = lstOrder[i].Prefix__IM_Prefix;
                    dataGridView1[3, r].Value = lstOrder[i].InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[4, r].Value = lstOrder[i].Date__IM_Date.ToString("dd/MM/yyyy");
                    dataGridView1[5, r].Value = lstOrder[i].OrderTrn.Pcs__IT_Pcs;
                    dataGridView1[6, r].Value = lstOrder[i].OrderTrn.InvQty__IT_InvQty;
                    dataGridView1[7, r].Value = lstOrder[i].OrderTrn.Pcs__IT_Pcs - lstOrder[i].OrderTrn.InvQty__IT_InvQty;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Takes the current row as the picked order and closes.</summary>
        private void SelectOrder()
        {
            DataGridViewRow dr = dataGridView1.CurrentRow;
            if (dr != null && dataGridView1[1, dr.Index].Value != null)
            {
                SelectedOrderId = Convert.ToInt64(dataGridView1[1, dr.Index].Value.ToString());
                Prefix = dataGridView1[2, dr.Index].Value.ToString();
                SelectedOrderNo = dataGridView1[3, dr.Index].Value.ToString();
                CancelFlag = "F";
            }
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            SelectOrder();
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            SelectOrder();
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                SelectOrder();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelFlag = "T";
            Close();
        }
    }
}
