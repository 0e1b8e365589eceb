/*
 * Lets the user pick one pending purchase order from a read-only grid and hands the pick back
 * through public fields. The caller sets CustId, EditOrderId, EditITID and Type before showing the
 * form. Load then builds the columns and fills the rows through OrderDL. OK, Enter or a
 * double-click copies the chosen row's id, order number and composed invoice number into
 * SelectedOrderId, SelectedOrderNo and selectOANo and closes the form. Cancel closes it without
 * touching those fields, so the caller reads them after the form closes and sees 0 or empty when
 * nothing was picked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Weldano;
using IxveRix.DataLayer;
using IxveRix.Defination;

namespace ABM_6.Forms.Order
{
    public partial class frmPendingPurchaseOrderListMILEVIA : Form
    {
        /// <summary>
        /// Inputs for the lookup in FillGV; they must be set before the form loads, because Load is
        /// the only place that reads them.
        /// </summary>
        public long CustId = 0;
        public long SuppId = 0;
        /// <summary>
        /// Outputs; they keep their starting values (0 and "") unless a row with a non-null id in
        /// column 1 is chosen.
        /// </summary>
        public long SelectedOrderId = 0;
        public string selectOANo = "";
        public long EditOrderId = 0;
        public long EditITID = 0;

        public string SelectedOrderNo = "";

        public string Type = "";
               
        /// <summary>
        /// Built when the form is constructed, from Program's shared company and global objects.
        /// </summary>
        OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Shared by every catch block, each writing "Err ~ form ~ method() : message Source :
        /// source" here before showing and logging it.
        /// </summary>
        string LogMessage;
        public frmPendingPurchaseOrderListMILEVIA()
        {
            InitializeComponent();
        }

        public void AddColumn()
        {
            try
            {
                // Rows go first, then columns, so the layout named by the key is applied to an
                // empty grid and sets the column order that the fixed indices below rely on.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("PendingSalesOrderList", ref dataGridView1);
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void frmPendingPurchaseOrderListMILEVIA_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Order matters: FillGV writes cells by column index, so AddColumn must create the
                // columns first.
                AddColumn();
                FillGV();

                // CancelButton is set here as well as in the designer, so Esc runs
                // btnCancel_Click.
                this.CancelButton = this.btnCancel;

                this.btnOK.Focus();
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

      
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // When there is no current row, index stays 0, so OK picks the first row.
                DataGridViewRow CurrentRow = new DataGridViewRow();
                CurrentRow = dataGridView1.CurrentRow;

                int index = 0;
                if (CurrentRow != null)
                    index = CurrentRow.Index;

                // A row with no id in column 1 leaves the outputs unchanged, but the form still
                // closes.
                if (dataGridView1[1, index].Value != null)
                {
                    // Column 1 holds the id as text, so it is parsed back to long; text that isn't
                    // a number throws into the catch and the form stays open.
                    SelectedOrderId = Convert.ToInt64(dataGridView1[1, index].Value.ToString());
                    SelectedOrderNo = dataGridView1[3, index].Value.ToString();
                    selectOANo = dataGridView1[2, index].Value.ToString();
                }
                this.Close();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void FillGV()
        {
            try
            {
                dataGridView1.Rows.Clear();
                // Each returned Order becomes one grid row, in the order the lookup returns them.
                List<IxveRix.Defination.Order> ListOfStockRegisterOrderDLByItem = new List<IxveRix.Defination.Order>();
                ListOfStockRegisterOrderDLByItem = ObjOrderDL.ReadPurchaseOrderNo_MILEVIA(CustId, EditOrderId, EditITID, Type);

                double totalPcs = 0, totalinvQty = 0;

                for (int i = 0; i < ListOfStockRegisterOrderDLByItem.Count; i++)
                {
                    dataGridView1.Rows.Add();

                    dataGridView1[0, i].Value = i + 1;
                    dataGridView1[1, i].Value = ListOfStockRegisterOrderDLByItem[i].Id__IM_Id.ToString();
                    // Composed as prefix, "-", number, then suffix with no separator, e.g. "PO",
                    // 15 and "/A" give "PO-15/A".
                    dataGridView1[2, i].Value = ListOfStockRegisterOrderDLByItem[i].Prefix__IM_Prefix + "-" + ListOfStockRegisterOrderDLByItem[i].InvoiceNumber__IM_InvoiceNo + ListOfStockRegisterOrderDLByItem[i].Suffix__IM_Suffix;
                    dataGridView1[3, i].Value = ListOfStockRegisterOrderDLByItem[i].OrderNo__IM_OrderNo.ToString();
                    dataGridView1[4, i].Value = ListOfStockRegisterOrderDLByItem[i].Date__IM_Date.ToShortDateString();
                    dataGridView1[5, i].Value = ListOfStockRegisterOrderDLByItem[i].OrderTrn.Pcs__IT_Pcs;
                    dataGridView1[6, i].Value = ListOfStockRegisterOrderDLByItem[i].OrderTrn.InvQty__IT_InvQty;
                    // Pending quantity is pieces minus invoiced quantity, e.g. 10 pieces with 4
                    // invoiced shows 6.
                    dataGridView1[7, i].Value = ListOfStockRegisterOrderDLByItem[i].OrderTrn.Pcs__IT_Pcs - ListOfStockRegisterOrderDLByItem[i].OrderTrn.InvQty__IT_InvQty;

                    dataGridView1[8, i].Value = ListOfStockRegisterOrderDLByItem[i].OrderTrn.SrNo__IT_SrNo;


                    // Running sums for the totals; rows of 10/4 and 5/5 give 15 and 9, and the
                    // pending total below is 6.
                    totalPcs += ListOfStockRegisterOrderDLByItem[i].OrderTrn.Pcs__IT_Pcs;
                    totalinvQty += ListOfStockRegisterOrderDLByItem[i].OrderTrn.InvQty__IT_InvQty;
                }

                // Totals go into whatever row is last in the grid once the loop ends; no row is
                // added for them.
                int lastrow = dataGridView1.Rows.Count;

                dataGridView1[3, lastrow - 1].Value = "Total";
                dataGridView1[5, lastrow - 1].Value = totalPcs.ToString();
                dataGridView1[6, lastrow - 1].Value = totalinvQty.ToString();
                // Unlike columns 5 and 6, which get strings, this total is stored as a double.
                dataGridView1[7, lastrow - 1].Value = totalPcs - totalinvQty;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Unlike OK and double-click, Enter closes the form only when the row has an id in
            // column 1.
            if (e.KeyCode == Keys.Return)
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // This handler has no try block, so it returns when there is no current row.
                if (row == null)
                    return;
                int index = row.Index;

                if (dataGridView1[1, index].Value != null)
                {
                    SelectedOrderId = Convert.ToInt64(dataGridView1[1, index].Value.ToString());
                    SelectedOrderNo = dataGridView1[3, index].Value.ToString();
                    selectOANo = dataGridView1[2, index].Value.ToString();
                    this.Close();
                }

            }
        }

        private void frmPendingPurchaseOrderListMILEVIA_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 27 is Esc; the handler only assigns btnCancel as CancelButton again, as the
            // designer and Load already do.
            if (e.KeyChar == 27)
            {
                this.CancelButton = this.btnCancel;
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // With no current row, row.Index throws; the catch shows and logs the message, and
                // the form stays open.
                int index = row.Index;

                if (dataGridView1[1, index].Value != null)
                {
                    SelectedOrderId = Convert.ToInt64(dataGridView1[1, index].Value.ToString());
                    SelectedOrderNo = dataGridView1[3, index].Value.ToString();
                    selectOANo = dataGridView1[2, index].Value.ToString();
                }
                this.Close();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
    }
}
