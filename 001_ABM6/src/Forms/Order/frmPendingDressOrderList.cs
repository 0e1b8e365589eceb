/*
 * Shows a pick list of pending orders and hands the chosen one back to the caller through public
 * fields. The caller sets CustId, EditOrderId, EditITID and Type before the form loads. Load then
 * builds the grid columns and fills the rows from OrderDL.ReadPendingOrder, writing totals into
 * the last row. OK, a double-click or Enter copies the row's id and column-2 text into
 * SelectedOrderId and SelectedOrderNo and closes the form, and the caller reads those fields
 * afterwards. Cancel or Escape closes through btnCancel without touching them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxveRix.Defination;
using Weldano;
using IxveRix.DataLayer;

namespace ABM_6.Forms.Order
{
    public partial class frmPendingDressOrderList : Form
    {
        /// <summary>
        /// First filter passed to ReadPendingOrder in FillGV, so it must be set before the form
        /// loads.
        /// </summary>
        public long CustId = 0;
        public long SuppId = 0;
        /// <summary>
        /// Changed only when the chosen row's column 1 cell is non-null; otherwise it keeps its
        /// prior value, 0 unless the caller set it.
        /// </summary>
        public long SelectedOrderId = 0;
        public string SelectedOrderNo = "";
        public string selectOANo = "";
        /// <summary>
        /// EditOrderId and EditITID are passed to ReadPendingOrder as its second and third
        /// arguments.
        /// </summary>
        public long EditOrderId = 0;
        public long EditITID = 0;
        /// <summary>
        /// Created along with the form from Program.MyCmp2 and Program.oGlobal, and used only by
        /// FillGV.
        /// </summary>
        OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        private string LogMessage;
        /// <summary>
        /// Passed as the fourth argument to ReadPendingOrder.
        /// </summary>
        public string Type = "";
        public frmPendingDressOrderList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the grid from scratch: rows and columns are cleared before the named layout is
        /// applied. FillGV writes cells by index 0 to 7, so the layout must supply at least eight
        /// columns.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    AmiGridView.SetGridViewList("PendingSalesOrderList", ref this.dataGridView1);

                }
            }
            catch (Exception Ex)
            {
                // Builds a message from the form name, method name, exception message and source,
                // shows it, and logs it. The method then returns normally, and each handler below
                // repeats this pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPendingDressOrderList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // AddColumn must run first because FillGV writes cells by column index. AddColumn
                // catches its own errors, so FillGV still runs if the layout fails.
                AddColumn();
                FillGV();
                this.CancelButton = btnCancel;
                this.btnOK.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Drow = new DataGridViewRow();
                Drow = dataGridView1.CurrentRow;
                // With no current row the index stays 0, so the first row is read.
                int rowIndex = 0;
                if (Drow != null)
                {
                    rowIndex = Drow.Index;
                }
                // A row whose column 1 cell is null leaves the selection fields unchanged. The
                // form still closes below. The totals row is one such row, because FillGV never
                // writes its column 1.
                if (dataGridView1[1, rowIndex].Value != null)
                {
                    // FillGV stores the id as text, so it is parsed back to a long here.
                    SelectedOrderId = Convert.ToInt64(dataGridView1[1, rowIndex].Value.ToString());
                    // Column 2 holds the invoice number written by FillGV.
                    SelectedOrderNo = dataGridView1[2,rowIndex].Value.ToString();
                }
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV()
        {
            try
            {
                // Only rows are cleared; the columns built by AddColumn stay.
                dataGridView1.Rows.Clear();
                List<IxveRix.Defination.Order> LstOrder = new List<IxveRix.Defination.Order>();
                LstOrder = ObjOrderDL.ReadPendingOrder(this.CustId, this.EditOrderId, this.EditITID, this.Type);
                double PcsTotal = 0; double BillPcsTotal = 0;
                for (int i = 0; i < LstOrder.Count; i++)
                {
                    this.dataGridView1.Rows.Add();
                    // Column 0 is a one-based serial number.
                    dataGridView1[0, i].Value = (i + 1);
                    dataGridView1[1, i].Value = ((baseOrder)LstOrder[i]).Id__IM_Id.ToString();
                    dataGridView1[2, i].Value = ((baseOrder)LstOrder[i]).InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[3, i].Value = ((baseOrder)LstOrder[i]).OrderNo__IM_OrderNo.ToString();
                    dataGridView1[4, i].Value = ((baseOrder)LstOrder[i]).Date__IM_Date.ToShortDateString();
                    dataGridView1[5, i].Value = LstOrder[i].OrderTrn.Pcs__IT_Pcs;
                    dataGridView1[6, i].Value = LstOrder[i].OrderTrn.InvQty__IT_InvQty;
                    // Balance is ordered pieces minus invoiced quantity; for example, 10 ordered
                    // and 4 invoiced gives 6.
                    dataGridView1[7, i].Value = LstOrder[i].OrderTrn.Pcs__IT_Pcs - LstOrder[i].OrderTrn.InvQty__IT_InvQty;
                    PcsTotal += LstOrder[i].OrderTrn.Pcs__IT_Pcs;
                    BillPcsTotal += LstOrder[i].OrderTrn.InvQty__IT_InvQty;

                }
                // Totals go into the row at index Rows.Count - 1 after the loop. For two orders
                // with Pcs 10 and 5 and InvQty 4 and 5, the row shows 15, 9 and 6. Column 1 of
                // this row is not written. An empty grid makes R - 1 equal -1, which throws and is
                // reported by the catch below.
                int R = this.dataGridView1.Rows.Count;
                this.dataGridView1[3, R - 1].Value = "Total";
                this.dataGridView1[5, R - 1].Value = PcsTotal.ToString();
                this.dataGridView1[6, R - 1].Value = BillPcsTotal.ToString();
                this.dataGridView1[7, R - 1].Value = (PcsTotal - BillPcsTotal);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes without touching SelectedOrderId or SelectedOrderNo.
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Unlike OK and double-click, Enter closes the form only when the id cell is
                // non-null. Pressing Enter on a row with an empty id keeps the list open.
                if (e.KeyCode == Keys.Return)
                {
                    DataGridViewRow Drow = new DataGridViewRow();
                    Drow = dataGridView1.CurrentRow;
                    int rowIndex = Drow.Index;
                    if (dataGridView1[1, rowIndex].Value != null)
                    {
                        SelectedOrderId = Convert.ToInt64(dataGridView1[1, rowIndex].Value.ToString());
                        SelectedOrderNo = dataGridView1[2, rowIndex].Value.ToString();
                        this.Close();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPendingDressOrderList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 27 is Escape. KeyPreview is set on the form, so it sees the key before
                // the grid does. CancelButton is then pointed again at btnCancel, the button that
                // Load and the designer also assign.
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = this.btnCancel;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Drow = new DataGridViewRow();
                Drow = dataGridView1.CurrentRow;
                // Reads CurrentRow like OK. The form closes whether or not the id cell held a
                // value.
                int rowIndex = Drow.Index;
                if (dataGridView1[1, rowIndex].Value != null)
                {
                    SelectedOrderId = Convert.ToInt64(dataGridView1[1, rowIndex].Value.ToString());
                    SelectedOrderNo = dataGridView1[2, rowIndex].Value.ToString();
                }
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
