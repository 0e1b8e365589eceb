/*
 * Event handlers for the challan form that pick an order through dialogs, filter keys while a grid
 * cell is edited, load an order's transactions into the grid for editing, take piece and meter
 * entries, and reset shared selections when the form closes. Several handlers share state: the
 * CmbOrder selection and alstCustomer.SelId feed the order dialogs and the grid load, and the "I"
 * that Fillgv_EditChallan writes into column 10 is read by the editing handler to decide which key
 * filter a cell gets. Most handlers catch any exception, build a message with the form and method
 * name, show it and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Challan;
using IxveRix;
using LorraTor;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanLamp : Form
    {
        /// <summary>
        /// Opens the dialog held in frm for the selected customer, then copies its selected order
        /// id and number back into this form and shows the number in txtOrderNo.
        /// </summary>
        void btnOrderNo_Click(object sender, EventArgs e)
        {
            try
            {
                frm.CustId = alstCustomer.SelId;
                frm.ShowDialog();
                // The box is cleared first, so if reading the dialog's result throws, the catch
                // runs and the old order number is not left on screen.
                this.txtOrderNo.Text = "";
                this.SelectedOrderId = frm.SelectedOrderId;
                this.SelectedOrderNo = frm.SelectedOrderNo;
                this.txtOrderNo.Text = this.SelectedOrderNo.ToString();
            }
            catch (Exception Ex)
            {
                // Same message layout as the other handlers: "Err ~ form ~ method() : message
                // Source : source".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; 
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        private void label22_Click(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
     
        }

        private void frmNewChallanLamp_FormClosing(object sender, FormClosingEventArgs e)
        {
                                 
        }

        private void frmNewChallanLamp_FormClosed(object sender, FormClosedEventArgs e)
        {
         
            // Clears the customer, item, supplier and agent ids kept in Program.oGlobal, so
            // another form does not see this form's selections after it closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Replaces the global form reference with a new instance, because a closed form cannot
            // be shown again.
            Program.frmZChallansalesNew = new frmNewChallanLamp();

        }

        private void frmNewChallanLamp_Deactivate(object sender, EventArgs e)
        {
           
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCurrent = dataGridView1.CurrentCell;
                int RowCnt = dataGridView1.Rows.Count;
                int ColIndex = oCurrent.ColumnIndex;
                int RowIndex = oCurrent.RowIndex;
                // Editing controls are reused between cells, so both key filters are removed
                // before one is chosen for the current cell.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // A filter is attached only for the column 34 rate cell, the last grid row, or a
                // row whose column 10 is not "I", which is the marker Fillgv_EditChallan writes on
                // loaded rows. On other rows of column 3 no filter is added. A null in column 10
                // makes ToString throw, and the catch reports it.
                if (ColIndex == 34 || RowIndex == RowCnt - 1 || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColIndex == 3)
                    {
                        // Handlers from earlier edits are removed above, so the reused editing
                        // control carries only the handler added here.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColIndex == 34)
                    {
                        // Column 34 is the column Fillgv_EditChallan fills with the rate.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; 
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_Load_1(object sender, EventArgs e)
        {

        }

       private void btnOrderNo_Click_1(object sender, EventArgs e)
       {
            // "----" is the combo text that means no order is selected, and then no dialog opens.
            if (this.CmbOrder.Text != "----")
            {
                frmpendingOrder frmQuadalio = new frmpendingOrder();
                frmQuadalio.CustId = alstCustomer.SelId;
                frmQuadalio.SaveFlag = this.SaveFlag;
           
                // The selected combo item's Value is handed on as the order id, so the combo must
                // hold Weldano.AmisysItem entries.
                frmQuadalio.OrderId = ((Weldano.AmisysItem)CmbOrder.SelectedItem).Value;
                // ShowDialog blocks, so the flag below is set and the dialog disposed only after
                // the user closes it.
                frmQuadalio.ShowDialog();
                frmQuadalio.CancelFlag = "F";
                frmQuadalio.Dispose();
            }
            
       }

        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell oCurrent = dataGridView1.CurrentCell;
            int RowCnt = dataGridView1.Rows.Count;
            int ColIndex = oCurrent.ColumnIndex;
            int RowIndex = oCurrent.RowIndex;
        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The total is checked only while TextboxFalg is "Y". The flag is then set to "N",
                // so one setting of the flag allows a single check.
                if (this.TextboxFalg == "Y")
                {
                    if (this.txtTotal.Text == "0")
                    {
                        this.txtOrderNo.Text = "";
                    }
               
                    this.TextboxFalg = "N";
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; 
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the lines of the selected order for the current InvoiceId into the grid, after
        /// AddColumns prepares the columns. Each line becomes one row with its item group, item,
        /// serial number, quantity, MRP, pieces, cut, rate and subtotal, and the row is marked "I"
        /// in column 10 and "P" in column 31.
        /// </summary>
        public void Fillgv_EditChallan()
        {
            Int32 strItemId = 0;
            int strMaterialId = 0;
            Int64 strOrderId = 0;

            try
            {

                // Without an order there is nothing to load, so the grid is left as it is.
                if (this.CmbOrder.Text == "----")
                {
                    return;
                }
                strOrderId = ((Weldano.AmisysItem)CmbOrder.SelectedItem).Value;

                blnGridChanged = false;
                AddColumns();
                List<IxveRix.Defination.OrderTransaction> List = new List<IxveRix.Defination.OrderTransaction>();
                List = ObjOrderDL.ReadTransactionForQuadalio_ForEdit(strOrderId,InvoiceId );
                int Cnt = 0;

                ABM6_Item.Item Item = new ABM6_Item.Item();
                for (int i = 0; i < List.Count; i++)
                {
                    // Rows are inserted from index 1, after row 0. With two transactions, rows 1
                    // and 2 are inserted and numbered 1 and 2 in column 0.
                    dataGridView1.Rows.Insert(Cnt + 1, 1);
                    dataGridView1[0, Cnt + 1].Value = i + 1;
                    dataGridView1[1, Cnt + 1].Value = alstCustomer.SelId;
                    strItemId = Convert.ToInt32(List[i].ItemId__IT_ItemId.ToString());
                    // Each line needs its own item lookup to get the group number and group name
                    // for columns 2 and 3.
                    Item = Program.ObjItemDL.ReadItem(strItemId);
                    strMaterialId = Convert.ToInt32(Item.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[2, Cnt + 1].Value = strItemId;
                    dataGridView1[3, Cnt + 1].Value = Item.GroupName;
                    dataGridView1[4, Cnt + 1].Value = List[i].ItemId__IT_ItemId;
                    dataGridView1[5, Cnt + 1].Value = List[i].ItemName;
                    dataGridView1[7, Cnt + 1].Value = "";
                    dataGridView1[21, Cnt + 1].Value = "";
                    dataGridView1[23, Cnt + 1].Value = "";
                    dataGridView1[17, Cnt + 1].Value = List[i].SrNo__IT_SrNo;
                    dataGridView1[25, Cnt + 1].Value = List[i].InvQty__IT_InvQty;
                    dataGridView1[27, Cnt + 1].Value = List[i].MRP__IT_MRP;
                    dataGridView1[10, Cnt + 1].Value = "I";
                    dataGridView1[28, Cnt + 1].Value = List[i].Pcs__IT_Pcs;
                    // Pieces are written to both column 28 and column 33.
                    dataGridView1[33, Cnt + 1].Value = List[i].Pcs__IT_Pcs;
                    dataGridView1[29, Cnt + 1].Value = List[i].Cut__IT_Cut;
                    dataGridView1[31, Cnt + 1].Value = "P";
                    dataGridView1[34, Cnt + 1].Value = List[i].Rate__IT_Rate;
                    dataGridView1[35, Cnt + 1].Value = List[i].SubTotal__IT_SubTotal;
                    Cnt++;
                }
                // The totals are read from the grid's last row, not from the inserted rows: column
                // 28 goes to txtP and column 35 to txtTotal.
                int dgvCnt = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, dgvCnt - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dgvCnt - 1].Value.ToString();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; 
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the piece entry dialog with the current meters text. Unless it is cancelled, its
        /// meters, pieces and total are copied back, and focus then moves to the rate box either
        /// way.
        /// </summary>
        private void btnAddmetes_Click(object sender, EventArgs e)
        {
            try
            {
                AddNewPcs frm = new AddNewPcs();
                frm.strTotalMeters = txtstrmtrs.Text.ToString();
                frm.ShowDialog();
                if (frm.CancelFlag == false)
                {
                    if (frm.strTotalMeters != "")
                    {
                        // Removes the last two characters and trims the rest, so "12, 15, "
                        // becomes "12, 15". A one-character value makes Substring throw, and the
                        // catch reports it.
                        txtstrmtrs.Text = frm.strTotalMeters.Substring(0, frm.strTotalMeters.Length - 2).Trim();

                    }
                    else
                        txtstrmtrs.Text = "";
                    txtPcs.Text = frm.Pcs ;
                    txtmtrs.Text = frm.Meters;
                }
                txtRate.Focus();
                frm.Dispose();
               
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source; 
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through only the digits 0 to 9 and backspace (character 8). All other keys are
            // marked handled, so they never reach the box.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the LR date and order date equal to the challan date each time the challan
            // date changes.
            this.dtpLrDate.Value = dtpDate.Value;
            this.dtpOrderdate.Value = dtpDate.Value;
        }

        private void alstAgent_SelIndexChanged()
        {
            // Publishes the chosen agent in the global selection, which the close handler resets
            // to 0.
            Program.oGlobal.SelectedAgentId = alstAgent.SelId;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only when called from Dispose(), not
            // from the finalizer, and then lets the base form release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
