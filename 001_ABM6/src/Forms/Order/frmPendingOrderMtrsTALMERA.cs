/*
 * Shows a pick list of pending order lines and hands the chosen one back through public fields.
 * The caller sets CustId, EditOrderId, EditITID and Type, then shows the form. Load builds the
 * grid columns and fills rows from OrderDL.ReadOrderNo_TALMERA, with a totals row last. Clicking
 * OK, pressing Enter on a row or double-clicking a cell copies that row's id, order number and
 * invoice text into SelectedOrderId, SelectedOrderNo and selectOANo. Once the form closes, the
 * caller reads those fields. Most handlers catch their own exceptions, show them in a message box
 * and write them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using IxveRix.Defination;
using IxveRix.DataLayer;
using System.Data.Odbc;

namespace ABM_6.Forms.Order
{
    public partial class frmPendingOrderMtrsTALMERA : Form
    {
        OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// CustId, EditOrderId, EditITID and Type are read only by FillGV, so set them before the
        /// form loads.
        /// </summary>
        public long CustId = 0;
        public long SuppId = 0;
        /// <summary>
        /// SelectedOrderId, selectOANo and SelectedOrderNo keep their defaults of 0 and "" when the
        /// form closes without a pick. The caller can test for that.
        /// </summary>
        public long SelectedOrderId = 0;
        public string selectOANo = "";
        public long EditOrderId = 0;
        public long EditITID = 0;
        public string SelectedOrderNo = "";
        public string Type = "";
        string LogMessage;
        public frmPendingOrderMtrsTALMERA()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Clears all rows and columns, then lets AmiGridView define the columns for the
        /// "PendingSalesOrderList" layout. FillGV writes into column indexes 0 to 9, so this must
        /// run first.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("PendingSalesOrderList", ref dataGridView1);
            }
            catch (Exception ex)
            {
                // The message holds the form name, the method name, the exception text and its
                // source. After showing and logging it, the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void frmPendingOrderMtrsTALMERA_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Order matters here: the columns must exist before FillGV adds rows to them.
                AddColumn();
                FillGV();
                this.CancelButton = this.btnCancel;
                btnOK.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow SOSelected = new DataGridViewRow();
                SOSelected = dataGridView1.CurrentRow;
                // With no current row, Index stays 0, so the first row is read.
                int Index = 0;
                if (SOSelected != null)
                {
                    Index = SOSelected.Index;
                }
                // The totals row has no value in column 1, so picking it sets no fields. The form
                // still closes.
                if (dataGridView1[1, Index].Value != null)
                {
                    // Column 1 holds the id as text, column 3 the order number and column 2 the
                    // invoice text built in FillGV.
                    SelectedOrderId = Convert.ToInt64(dataGridView1[1, Index].Value.ToString());
                    SelectedOrderNo = dataGridView1[3, Index].Value.ToString();
                    selectOANo = dataGridView1[2, Index].Value.ToString();
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        public void FillGV()
        {
            try
            {
                dataGridView1.Rows.Clear();
                List<IxveRix.Defination.Order> lst = new List<IxveRix.Defination.Order>();

                // The data layer filters by customer, edit order, edit item and Type. One grid row
                // is added for each returned Order, using its OrderTrn line.
                lst = ObjOrderDL.ReadOrderNo_TALMERA(CustId, EditOrderId, EditITID, Type);
                double TotalMTRS = 0;
                double TotalINVTMTRS = 0;
                for (int i = 0; i < lst.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    // Column 0 is a 1-based row number.
                    dataGridView1[0, i].Value = i + 1;
                    dataGridView1[1, i].Value = lst[i].Id__IM_Id.ToString();
                    // Builds the invoice text as prefix, dash, number, then suffix. For example,
                    // "A", 12 and "X" give "A-12X".
                    dataGridView1[2, i].Value = lst[i].Prefix__IM_Prefix + "-" + lst[i].InvoiceNumber__IM_InvoiceNo + "" + lst[i].Suffix__IM_Suffix;
                    dataGridView1[3, i].Value = lst[i].OrderNo__IM_OrderNo.ToString();
                    dataGridView1[4, i].Value = lst[i].Date__IM_Date.ToShortDateString();
                    dataGridView1[5, i].Value = lst[i].OrderTrn.Mtrs__IT_Mtrs;
                    dataGridView1[6, i].Value = lst[i].OrderTrn.InvQty__IT_InvQty;
                    // The balance is ordered metres minus invoiced quantity. For example, 100
                    // minus 40 gives 60.
                    dataGridView1[7, i].Value = lst[i].OrderTrn.Mtrs__IT_Mtrs - lst[i].OrderTrn.InvQty__IT_InvQty;
                    dataGridView1[8, i].Value = lst[i].OrderTrn.SrNo__IT_SrNo;
                    dataGridView1[9, i].Value = lst[i].OrderTrn.Mtrs__IT_Mtrs;
                    TotalMTRS = TotalMTRS + lst[i].OrderTrn.Mtrs__IT_Mtrs;
                    TotalINVTMTRS = TotalINVTMTRS + lst[i].OrderTrn.InvQty__IT_InvQty;
                }
                // The totals go into whatever row is last in the grid at this point, with "Total"
                // in the order number column.
                int k = dataGridView1.Rows.Count;
                dataGridView1[3, k - 1].Value = "Total";
                dataGridView1[5, k - 1].Value = TotalMTRS.ToString();
                dataGridView1[6, k - 1].Value = TotalINVTMTRS.ToString();
                // The total balance equals the sum of the per-row balances. For example, rows of
                // 100/40 and 50/10 give totals of 150 and 50 with a balance of 100.
                dataGridView1[7, k - 1].Value = TotalMTRS - TotalINVTMTRS;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Enter picks the current row, but the form closes only when that row has an id. On the
        /// totals row, the form stays open.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                DataGridViewRow SOSelected = new DataGridViewRow();
                SOSelected = dataGridView1.CurrentRow;
                int Index = SOSelected.Index;
                if (dataGridView1[1, Index].Value != null)
                {
                    SelectedOrderId = Convert.ToInt64(dataGridView1[1, Index].Value.ToString());
                    SelectedOrderNo = dataGridView1[3, Index].Value.ToString();
                    selectOANo = dataGridView1[2, Index].Value.ToString();
                    Close();
                }
            }
        }

        private void frmPendingOrderMtrsTALMERA_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 27 is Escape. This line sets CancelButton to btnCancel again, the same
            // value the designer and Load already set.
            if (e.KeyChar == 27)
            {
                this.CancelButton = this.btnCancel;
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                System.Drawing.Point pt = dataGridView1.PointToClient(Control.MousePosition);
                // A double-click on a header or on empty grid space returns here without picking
                // or closing.
                if (dataGridView1.HitTest(pt.X, pt.Y).Type != DataGridViewHitTestType.Cell) return;
                DataGridViewRow SOSelected = new DataGridViewRow();
                SOSelected = dataGridView1.CurrentRow;
                int Index = SOSelected.Index;
                // Works the same way as btnOK_Click. The form closes even when the row has no id.
                if (dataGridView1[1, Index].Value != null)
                {
                    SelectedOrderId = Convert.ToInt64(dataGridView1[1, Index].Value.ToString());
                    SelectedOrderNo = dataGridView1[3, Index].Value.ToString();
                    selectOANo = dataGridView1[2, Index].Value.ToString();
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
