/*
 * Lists pending sales orders in a read-only grid and lets the user pick one. On load the form logs
 * its start, applies the theme and user rights, builds the grid columns through AmiGridView, then
 * fills the rows from OrderDL.ReadOrderNo_MILEVIA using the public filter fields set before it is
 * shown. OK, Enter or a double-click copies the current row's id, order number and invoice text
 * into SelectedOrderId, SelectedOrderNo and selectOANo and then closes the form. Cancel closes it
 * without changing those fields. Each handler that has a catch block shows the error in a message
 * box and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IxveRix.DataLayer;
using Weldano;
using IxveRix.Defination;
namespace ABM_6.Forms.Order
{
    public partial class frmPendingSalesOrderList : Form
    {
        /// <summary>
        /// Object Instant
        /// </summary>
        OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        
        /// <summary>
        /// Filters the caller sets before showing the form; FillGV passes CustId, EditOrderId,
        /// EditITID and Type to ReadOrderNo_MILEVIA.
        /// </summary>
        public long CustId = 0, SuppId = 0,SelectedOrderId=0;
        /// <summary>
        /// Holds the grid's column 2 text of the chosen row: the prefix, a dash, the invoice number
        /// and the suffix.
        /// </summary>
        public string selectOANo = "";
        public long EditOrderId = 0, EditITID = 0;
        /// <summary>
        /// Holds the grid's column 3 text of the chosen row, which is the order number.
        /// </summary>
        public string SelectedOrderNo = "";
        public string Type = "";
        /// <summary>
        /// The last error text built by a catch block, which is shown and logged in the same step.
        /// </summary>
        private string LogMessage;

        public frmPendingSalesOrderList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Add Columns in Grid View.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                // Rows are cleared before columns, and the new column layout then comes from the
                // "PendingSalesOrderList" setup. FillGV writes into columns 0 to 9, so that layout
                // must supply at least ten columns.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("PendingSalesOrderList", ref dataGridView1);
            }
            catch (Exception ex)
            {
                // The message names the form, the failing method, and the exception's message and
                // source. Every catch block in this form uses the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void frmPendingSalesOrderList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                // For User Status
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // AddColumn must run before FillGV, because FillGV only clears rows and fills
                // cells of the columns that already exist.
                AddColumn(); FillGV(); this.CancelButton = btnCancel;
                this.btnOK.Focus();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // When there is no current row the index stays 0, so the first grid row is read.
                int index = 0;
                if (dr != null)
                {
                    index = dr.Index;
                }


                // If column 1 of the row is empty, the three selection fields keep their previous
                // values, but the form still closes.
                if (dataGridView1[1, index].Value != null)
                {
                    // FillGV writes the id into column 1 as text, so it is parsed back to a long
                    // here.
                    SelectedOrderId = System.Convert.ToInt64(dataGridView1[1, index].Value.ToString());
                    SelectedOrderNo = dataGridView1[3, index].Value.ToString();
                    selectOANo = dataGridView1[2, index].Value.ToString();
                }
                Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV()
        {
            try
            {
                // Only rows are cleared, so repeated calls keep the columns built by AddColumn.
                dataGridView1.Rows.Clear();

                List<IxveRix.Defination.Order> lstPendingSalesOrder = new List<IxveRix.Defination.Order>();

                lstPendingSalesOrder = ObjOrderDL.ReadOrderNo_MILEVIA(CustId,EditOrderId,EditITID,Type);

                Double totalPcsQty = 0;
                Double totalInvQty = 0;
                // Grid row i matches list item i, and column 0 shows a 1-based serial number.
                for (int i = 0; i < lstPendingSalesOrder.Count; i++)
                {
                    dataGridView1.Rows.Add();

                    dataGridView1[0, i].Value = i + 1;
                    dataGridView1[1, i].Value = lstPendingSalesOrder[i].Id__IM_Id.ToString();
                    // Prefix + InvoiceNo + Suffix in the grid.
                    dataGridView1[2, i].Value = lstPendingSalesOrder[i].Prefix__IM_Prefix + "-" + lstPendingSalesOrder[i].InvoiceNumber__IM_InvoiceNo + lstPendingSalesOrder[i].Suffix__IM_Suffix;
                    dataGridView1[3, i].Value = lstPendingSalesOrder[i].OrderNo__IM_OrderNo.ToString();
                    dataGridView1[4, i].Value = lstPendingSalesOrder[i].Date__IM_Date.ToShortDateString();
                    dataGridView1[5, i].Value = lstPendingSalesOrder[i].OrderTrn.Pcs__IT_Pcs;
                    dataGridView1[6, i].Value = lstPendingSalesOrder[i].OrderTrn.InvQty__IT_InvQty;
                    // Column 7 is the pending quantity, pieces ordered minus pieces invoiced. For
                    // example, Pcs 10 and InvQty 4 give 6.
                    dataGridView1[7, i].Value = lstPendingSalesOrder[i].OrderTrn.Pcs__IT_Pcs - lstPendingSalesOrder[i].OrderTrn.InvQty__IT_InvQty;
                    dataGridView1[8, i].Value = lstPendingSalesOrder[i].OrderTrn.SrNo__IT_SrNo;
                    dataGridView1[9, i].Value = lstPendingSalesOrder[i].OrderTrn.Mtrs__IT_Mtrs;

                    totalPcsQty = totalPcsQty + lstPendingSalesOrder[i].OrderTrn.Pcs__IT_Pcs;
                    totalInvQty = totalInvQty + lstPendingSalesOrder[i].OrderTrn.InvQty__IT_InvQty;
                }

                // The totals go into columns 3, 5, 6 and 7 of whatever row is last in the grid.
                // Column 1 of that row is not written here.
                int rw = dataGridView1.Rows.Count;
                dataGridView1[3,rw-1].Value = "Total";
                dataGridView1[5,rw-1].Value = Convert.ToString(totalPcsQty);
                dataGridView1[6,rw-1].Value = Convert.ToString(totalInvQty);
                // The column 7 total follows the same rule as each row. For example, totals of 25
                // pieces and 15 invoiced give 10.
                dataGridView1[7,rw-1].Value = totalPcsQty - totalInvQty;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter behaves differently from OK and double-click. It closes the form only when
            // column 1 of the current row has a value, and it returns without doing anything when
            // there is no current row.
            if (e.KeyCode == Keys.Return)
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                if (dr == null)
                    return;
                int index = dr.Index;
                if (dataGridView1[1, index].Value != null)
                {
                    SelectedOrderId = System.Convert.ToInt64(dataGridView1[1, index].Value.ToString());
                    SelectedOrderNo = dataGridView1[3, index].Value.ToString();
                    selectOANo = dataGridView1[2, index].Value.ToString();
                    Close();
                }
            }
        }

        private void frmPendingSalesOrderList_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 27 is Escape. The handler sets CancelButton to btnCancel, which the
            // designer and Load have also done.
            if (e.KeyChar == 27)
                this.CancelButton = this.btnCancel;
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // If CurrentRow is null, reading dr.Index throws. The catch below then reports the
                // exception, and Close is not reached.
                int index = dr.Index;
                if (dataGridView1[1, index].Value != null)
                {
                    SelectedOrderId = System.Convert.ToInt64(dataGridView1[1, index].Value.ToString());
                    SelectedOrderNo = dataGridView1[3, index].Value.ToString();
                    selectOANo = dataGridView1[2, index].Value.ToString();
                }
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
