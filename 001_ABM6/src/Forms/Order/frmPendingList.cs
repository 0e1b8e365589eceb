/*
 * Shows a picker listing pending orders and lets the user choose one. On load the grid columns are
 * built from a saved layout, then FillGV reads orders from OrderDL using the filter fields and
 * writes one row per order plus a totals row. Enter, double-click or OK copies the chosen row's
 * id, order number and invoice-style number into public fields and closes the form. Each handler
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Windows.Forms;
using Weldano;
using IxveRix.Defination;
using IxveRix.DataLayer;
using System.Collections.Generic;

namespace ABM_6.Forms.Order
{
    public partial class frmPendingList : Form
    {
        /// <summary>
        /// Filter values passed to ReadOrderNo_ForLornelio in FillGV; set them before the form
        /// loads, because FillGV runs from the Load handler.
        /// </summary>
        public long CustId = 0;
        public long SuppId = 0;
        /// <summary>
        /// Outputs filled from grid columns 1, 3 and 2 of the chosen row; they keep their prior
        /// values when no row with an id in column 1 is chosen.
        /// </summary>
        public long SelectedOrderId = 0;
        public string SelectedOrderNo = "";
        public string selectOANo = "";
        public long EditOrderId = 0;
        public long EditITID = 0;
        public string Type = "";
        /// <summary>
        /// Holds the last formatted error text so it can be both shown and logged.
        /// </summary>
        string LogMessage;
        OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);

        public frmPendingList()
        {
            InitializeComponent();
        }
        public void AddColumn()
        {
            try
            {
                // Rows are cleared before columns so the layout from SetGridViewList starts from
                // an empty grid.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("PendingSalesOrderList", ref dataGridView1);
            }
            catch (Exception Ex)
            {
                // Error text takes the form "Err ~ formName ~  Method()  :   message Source :
                // source", and the same shape is used in every handler below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmPendingList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Columns must exist before FillGV, which writes cells by position 0 to 8.
                AddColumn();
                FillGV();
                this.CancelButton = this.btnCancel;
                btnOK.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Falls back to row 0 when the grid has no current row, so OK then reads the first
                // row.
                DataGridViewRow ThisGridViewRow = new DataGridViewRow();
                ThisGridViewRow = dataGridView1.CurrentRow;
                int index = 0;

                if (ThisGridViewRow != null)
                {
                    index = ThisGridViewRow.Index;
                }

                // Column 1 holds the order id; the totals row leaves it empty, so choosing that
                // row closes the form without changing the outputs.
                if (dataGridView1[1, index].Value != null)
                {
                    // Convert.ToInt64 throws on a non-numeric id; the catch below then reports it
                    // and the form stays open.
                    SelectedOrderId = Convert.ToInt64(dataGridView1[1, index].Value.ToString());
                    SelectedOrderNo = dataGridView1[3, index].Value.ToString();
                    selectOANo = dataGridView1[2, index].Value.ToString();
                }
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the rows from OrderDL, numbering them from 1 and summing pieces and invoiced
        /// quantity as it goes, then writes those sums into the last grid row.
        /// </summary>
        public void FillGV()
        {
            try
            {
                dataGridView1.Rows.Clear();
                List<IxveRix.Defination.Order> ListOfOrder = new List<IxveRix.Defination.Order>();
                ListOfOrder = ObjOrderDL.ReadOrderNo_ForLornelio(CustId, EditOrderId, EditITID, Type);

                double TempTotalPcs = 0;
                double TempTotalSendPcs = 0;

                for (int i = 0; i < ListOfOrder.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = (i + 1);
                    dataGridView1[1, i].Value = ListOfOrder[i].Id__IM_Id.ToString();
                    // Joins the parts as Prefix-InvoiceNoSuffix; for example, prefix "SO", number
                    // 15 and suffix "/A" give "SO-15/A".
                    dataGridView1[2, i].Value = ListOfOrder[i].Prefix__IM_Prefix + "-" + ListOfOrder[i].InvoiceNumber__IM_InvoiceNo + ListOfOrder[i].Suffix__IM_Suffix;
                    dataGridView1[3, i].Value = ListOfOrder[i].OrderNo__IM_OrderNo.ToString();
                    dataGridView1[4, i].Value = ListOfOrder[i].Date__IM_Date.ToShortDateString();
                    dataGridView1[5, i].Value = ListOfOrder[i].OrderTrn.Pcs__IT_Pcs;
                    dataGridView1[6, i].Value = ListOfOrder[i].OrderTrn.InvQty__IT_InvQty;
                    // Pending quantity is ordered pieces minus invoiced quantity; for example, 10
                    // pieces with 4 invoiced shows 6.
                    dataGridView1[7, i].Value = ListOfOrder[i].OrderTrn.Pcs__IT_Pcs - ListOfOrder[i].OrderTrn.InvQty__IT_InvQty;
                    dataGridView1[8, i].Value = ListOfOrder[i].OrderTrn.SrNo__IT_SrNo;

                    TempTotalPcs += ListOfOrder[i].OrderTrn.Pcs__IT_Pcs;
                    TempTotalSendPcs += ListOfOrder[i].OrderTrn.InvQty__IT_InvQty;
                }
                // Totals go into the row at Rows.Count - 1, the last row of the grid; with no
                // orders that index is -1, and the error is caught and reported below.
                int index = dataGridView1.Rows.Count;
                dataGridView1[3, index - 1].Value = "Total";
                dataGridView1[5, index - 1].Value = TempTotalPcs.ToString();
                dataGridView1[6, index - 1].Value = TempTotalSendPcs.ToString();
                // Net pending total, worked the same way as column 7; for example, totals of 25
                // and 9 give 16.
                dataGridView1[7, index - 1].Value = TempTotalPcs - TempTotalSendPcs;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    DataGridViewRow ThisGridViewRow = new DataGridViewRow();
                    ThisGridViewRow = dataGridView1.CurrentRow;
                    // Unlike btnOK_Click, there is no fallback here: a null current row throws and
                    // is caught below.
                    int index = ThisGridViewRow.Index;

                    if (dataGridView1[1, index].Value != null)
                    {
                        SelectedOrderId = Convert.ToInt64(dataGridView1[1, index].Value.ToString());
                        SelectedOrderNo = dataGridView1[3, index].Value.ToString();
                        selectOANo = dataGridView1[2, index].Value.ToString();
                        // Enter closes the form only when the row has an id, so Enter on the
                        // totals row leaves the picker open.
                        this.Close();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmpendinglist_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 27 is Escape; this assigns btnCancel as CancelButton again, the same
                // value set by the designer and on load.
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = this.btnCancel;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow ThisGridViewRow = new DataGridViewRow();
                ThisGridViewRow = dataGridView1.CurrentRow;
                // Reads the current row directly, like the Enter handler, but closes whether or
                // not the row has an id, matching OK.
                int index = ThisGridViewRow.Index;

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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
