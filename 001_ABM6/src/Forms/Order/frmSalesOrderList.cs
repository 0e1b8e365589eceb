using System;
using System.Windows.Forms;

namespace ABM_6.Forms.Order
{
    /// <summary>
    /// List of the sales orders (prefix "O", saved by frmSalesOrderGSTNew) for a period: the
    /// purchase order list read on that prefix; the main window's Sales OrderList (menu row
    /// mnuOrderList) opens it. New opens an empty sales order; Edit (or a double click) opens the
    /// current row's order in frmSalesOrderGSTNew; Delete removes it as the purchase list does.
    /// </summary>
    public class frmSalesOrderList : frmPurchaseOrderList
    {
        public frmSalesOrderList()
        {
            Series = "O";
            Name = "frmSalesOrderList";
            Text = "Sales Order List";
            lblHeader.Text = Text;
            dataGridView1.Columns["IM_CustRefNo"].HeaderText = "Cust. Ref No";
            dataGridView1.Columns["CustName"].HeaderText = "Customer";
        }

        protected override void btnNew_Click(object sender, EventArgs e)
        {
            frmSalesOrderGSTNew frmNew = new frmSalesOrderGSTNew();
            frmNew.MdiParent = this.MdiParent;
            frmNew.Show();
            Close();
        }

        protected override void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                GvId = long.Parse(dataGridView1["IM_Id", dataGridView1.CurrentRow.Index].Value.ToString());
                frmSalesOrderGSTNew frmNew = new frmSalesOrderGSTNew();
                frmNew.SaveFlag = "Edit";
                frmNew.GvId = GvId;
                frmNew.MdiParent = this.MdiParent;
                frmNew.Show();
                frmNew.Fill_ControlsWithData();
                Close();
            }
            catch (Exception ex)
            {
                string LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The main window keeps this list in Program.frmZOrderSalesList: the next opening starts
        /// a fresh one instead of the closed form.
        /// </summary>
        protected override void frmPurchaseOrderList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.frmZOrderSalesList = new frmSalesOrderList();
        }
    }
}
