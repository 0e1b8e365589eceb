/*
 * Event handlers for the material challan form. Picking a pending order in a dialog fills the
 * order number box, and that change loads the order's lines into dataGridView1 and copies the
 * totals into text boxes. Other handlers move focus on Enter, limit key input, keep the date
 * pickers in step, and clear the shared selection ids in Program.oGlobal when the form closes. The
 * grid, SaveFlag, SelectedOrderId and blnGridChanged are state shared between these handlers. Each
 * handler catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using ABM6_Reports;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Item;
using ABM6_Item.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using IxveRix.Defination;
using IxveRix.DataLayer;
using ABM6_Complaint.Defination;
using ABM6_Complaint.DataLayer;
using ABM6_Attendence.Defination;
using ABM6_Attendence.DataLayer;
using ObbeNix;
using SyncModels;
using ABM6_Quote.Defination;
using ABM6_Quote.DataLayer;
namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanMat : Form
    {
        void alstItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key code 13 is Enter, so pressing Enter in the item list moves focus to the next
                // control in tab order, as if Tab had been pressed.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                // The message holds the form name, the name of the running method, the exception
                // text and its source, so one log line shows where the error happened.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the customer list moves focus on with a Tab key, the same way the item
                // list does.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }
        private void txtSuffix_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnOrderNo_Click(object sender, EventArgs e)
        {

        }

        private void label22_Click(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void frmNewChallanMat_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void frmNewChallanMat_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Each shared selection id is set back to 0, so a form opened later does not start
            // with this form's customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The reference kept in Program is replaced with a new instance, so the next use of it
            // gets a fresh form and not the one just closed.
            Program.frmZChallansalesNew = new frmNewChallanMat();
        }

        private void frmNewChallanMat_Deactivate(object sender, EventArgs e)
        {

        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount_MTO = dataGridView1.Rows.Count;
                int ColumnIndex = cell.ColumnIndex;
                int RowIndex_MTO = cell.RowIndex;
                // The check passes when the cell is in column 34, or on the last row, or on a row
                // whose column 10 is not "I". Rows loaded from an order get "I" in column 10, so
                // for those rows only column 34 gets a key filter.
                if (ColumnIndex == 34 || RowIndex_MTO == (RowCount_MTO - 1) || dataGridView1[10, RowIndex_MTO].Value.ToString() != "I")
                {
                    if (ColumnIndex == 3)
                    {
                        // Column 3 holds the group name on loaded rows and takes any key.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColumnIndex == 34)
                    {
                        // Column 34 holds the rate on loaded rows, and its key input is checked by
                        // CheckKeyDigitForInvoice.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnOrderNo_Click_1(object sender, EventArgs e)
        {
            try
            {

                // The pending order dialog gets the selected customer and the save mode. In Edit
                // mode it also gets the order and invoice already linked to this challan.
                frmpendingOrder frm = new frmpendingOrder();
                frm.CustId = alstCustomer.SelId;
                frm.SaveFlag = SaveFlag;
                if (SaveFlag == "Edit")
                {
                    frm.OrderId = OldOrderId;
                    frm.InvoiceId = InvoiceId;
                }
                // The dialog is modal, so the lines below read its results only after it has
                // closed.
                frm.ShowDialog();

                if (frm.CancelFlag != "T")
                {
                    // The box is cleared first so that setting the order number always changes the
                    // text. This fires txtOrderNo_TextChanged and reloads the grid even when the
                    // same order is picked again. The empty text itself returns early in that
                    // handler.
                    txtOrderNo.Text = "";
                    SelectedOrderId = frm.SelectedOrderId;
                    SelectedOrderNo = frm.SelectedOrderNo;
                    txtOrderNo.Text = SelectedOrderNo.ToString();

                    // The sales combo is set to the entry whose Text2 matches the prefix from the
                    // dialog. If more than one entry matches, the last one wins.
                    for (int j = 0; j < cmbSales.Items.Count; j++)
                    {
                        AmisysItem item = new AmisysItem();
                        item = (AmisysItem)cmbSales.Items[j];
                        if (item.Text2 == frm.Prefix)
                        {
                            cmbSales.Text = item.Text;
                        }
                    }
                }
                else
                {

                }
                // CancelFlag is set back to "F" once its value has been read.
                frm.CancelFlag = "F";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            int ItemGroupId = 0;
            int ItemId = 0;
            try
            {
                // Empty text, such as the clearing step in btnOrderNo_Click_1, loads nothing.
                if (txtOrderNo.Text == "") return;
                // blnGridChanged stays false while rows are built and is set true only after the
                // totals are copied. If an exception is thrown, it stays false.
                blnGridChanged = false;
                AddColumns();
                if (frm.SelectedOrderId != 0)
                {
                    SelectedOrderId = frm.SelectedOrderId;
                }
                List<OrderTransaction> lstOrderTransaction = new List<OrderTransaction>();
                Int64 OrderId = Convert.ToInt64(SelectedOrderId.ToString());
                if (txtOrderNo.Text.Length > 0 && txtOrderNo.Text != "")
                {
                    // A new challan reads the order's lines with ReadTransactionForMat. In Edit
                    // mode, the lines are read together with InvoiceId only when the picked order
                    // is the one stored on ObjChallan. For any other order, the plain read is
                    // used.
                    if (SaveFlag == "New")
                    {
                        lstOrderTransaction = ObjOrderDL.ReadTransactionForMat(SelectedOrderId);
                    }
                    else
                    {
                        if (ObjChallan.OrderId__IM_OrderId == SelectedOrderId)
                        {
                            lstOrderTransaction = ObjOrderDL.ReadTransactionForMat_ForEdit(SelectedOrderId, InvoiceId);
                        }
                        else
                        {
                            lstOrderTransaction = ObjOrderDL.ReadTransactionForMat(SelectedOrderId);
                        }
                    }
                }

                int r = 0;
                ABM6_Item.Item objItems = new ABM6_Item.Item();
                blnGridChanged = false;
                for (int i = 0; i < lstOrderTransaction.Count; i++)
                {
                    // Only lines with a piece count above 0 become rows. Each row is inserted at r
                    // + 1, so the row at index 0 stays first.
                    if (lstOrderTransaction[i].Pcs__IT_Pcs > 0)
                    {
                        dataGridView1.Rows.Insert(r + 1, 1);
                        // The serial number comes from the line's position in the list, not from
                        // the row count. For example, lines with pieces 5, 0 and 3 give two rows,
                        // at indexes 1 and 2, with serials 1 and 3.
                        dataGridView1[0, r + 1].Value = Convert.ToInt32(i) + 1;
                        dataGridView1[1, r + 1].Value = alstCustomer.SelId;
                        ItemId = Convert.ToInt32(lstOrderTransaction[i].ItemId__IT_ItemId.ToString());
                        // The item is read again by id to get its group number and group name.
                        objItems = Program.ObjItemDL.ReadItem(ItemId);
                        ItemGroupId = Convert.ToInt32(objItems.GroupNo__IM_GrpNo.ToString());
                        dataGridView1[2, r + 1].Value = ItemId;
                        dataGridView1[3, r + 1].Value = objItems.GroupName;
                        dataGridView1[4, r + 1].Value = lstOrderTransaction[i].ItemId__IT_ItemId;
                        dataGridView1[5, r + 1].Value = lstOrderTransaction[i].ItemName;
                        dataGridView1[7, r + 1].Value = "";
                        dataGridView1[21, r + 1].Value = "";
                        dataGridView1[23, r + 1].Value = "";
                        dataGridView1[15, r + 1].Value = lstOrderTransaction[i].SrNo__IT_SrNo;
                        dataGridView1[25, r + 1].Value = lstOrderTransaction[i].InvQty__IT_InvQty;
                        dataGridView1[27, r + 1].Value = lstOrderTransaction[i].MRP__IT_MRP;
                        // "I" in column 10 marks a row loaded from an order.
                        // dataGridView1_EditingControlShowing uses this mark to limit editing.
                        dataGridView1[10, r + 1].Value = "I";
                        dataGridView1[28, r + 1].Value = lstOrderTransaction[i].Pcs__IT_Pcs;
                        // The piece count is written to both column 28 and column 33.
                        dataGridView1[33, r + 1].Value = lstOrderTransaction[i].Pcs__IT_Pcs;
                        dataGridView1[29, r + 1].Value = lstOrderTransaction[i].Cut__IT_Cut;
                        dataGridView1[31, r + 1].Value = "P";
                        dataGridView1[34, r + 1].Value = lstOrderTransaction[i].Rate__IT_Rate;
                        dataGridView1[35, r + 1].Value = lstOrderTransaction[i].SubTotal__IT_SubTotal;
                        // Column 36 is set to true only for "T" and to false for any other value.
                        // When the value is null, the cell is left as it is.
                        if (lstOrderTransaction[i].ManualClear__IT_ManualCLeared != null)
                        {
                            if (lstOrderTransaction[i].ManualClear__IT_ManualCLeared.ToString() == "T")
                            {
                                dataGridView1[36, r + 1].Value = true;
                            }
                            else
                            {
                                dataGridView1[36, r + 1].Value = false;
                            }
                        }
                        r = r + 1;
                    }
                }
                // The grid calculation runs once, after all rows are in place. The code then
                // copies the last row's column 28 and column 35 values into txtP and txtTotal.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int RwCount = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, RwCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RwCount - 1].Value.ToString();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits (codes 48 to 57) and Backspace (code 8) get through. For example,
                // the letter a (code 97) is marked handled and is not typed.
                if ((((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8)))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // A change of the challan date is copied to the LR date and the order date, which
            // overwrites any value picked in those two pickers before.
            dtpLrDate.Value = dtpDate.Value;
            dtpOrderdate.Value = dtpDate.Value;
        }
        private void alstAgent_SelIndexChanged()
        {
            // The chosen agent id is kept in the shared globals, and frmNewChallanMat_FormClosed
            // sets it back to 0.
            Program.oGlobal.SelectedAgentId = alstAgent.SelId;
        }
    }
}
