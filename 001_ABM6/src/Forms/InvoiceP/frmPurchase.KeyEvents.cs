/*
 * Event handlers for the purchase form. Picking an agent fills the prefix and both invoice number
 * boxes from ObjPurchaseDL. A key press in the delivery box opens a pick list built from keyword
 * group 11. Other handlers filter typed keys, fill fields from other fields, and choose key
 * filters for grid cells as they are edited. On close, the shared selection ids in Program.oGlobal
 * are reset and a fresh form is stored. Handlers with a try/catch all report failures the same
 * way: they set the shared LogMessage field, show it in a message box and write it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;
using Weldano;
using ABM6_Item;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchase : Form
    {
        /// <summary>
        /// Selecting the whole value on entry lets the first keystroke replace the old quantity
        /// instead of adding to it.
        /// </summary>
        private void txtMeterQty_Enter(object sender, System.EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                // The message is made from the form's Name, the method name, the exception message
                // and its Source, giving for example "Err ~ frmPurchase ~  txtMeterQty_Enter()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {
        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
        }

        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // If no item is selected, the cast yields null and reading Value throws, so the
                // catch below reports it and the invoice fields stay as they were.
                int AgentId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail ObjDetail = new ABM6_Account.AccountDetail();
                ObjDetail = ObjPurchaseDL.Read(AgentId);
                // The prefix comes from the agent record's ContactPerson1 field and drives the
                // invoice number lookup below.
                txtPrefix.Text = ObjDetail.ContactPerson1__AD_CtPerson1; 
                string Prefix = txtPrefix.Text;
                // The order matters: the prefix gives the next number, which is written to
                // txtInvNo, parsed back from that text, and then turned into the full invoice
                // number. If the text is not an integer, Convert.ToInt32 throws before
                // txtInvoiceNo changes.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(Prefix));
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
                if (Program.oGlobal.PurchaseAcc == AgentId)
                {

                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "DeliveryAt";
                // This is kept equal to the keyword group passed to FillList below, so the list
                // form and its items refer to the same group.
                frm.intKeyNo = 11;

                // Key values 65 to 90 are the letter keys A to Z, whose KeyCode text is that
                // letter. It is passed on as InputText. Other keys leave InputText unset.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ListKeys = new List<ABM6_Item.Keyword>();
                ListKeys = (Program.ObjKeywordDL.FillList(11));

                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < ListKeys.Count; i++)
                {
                    // Each keyword becomes an item with its key value first and its group number
                    // second.
                    items.Add(new Weldano.AmisysItem(ListKeys[i].KeyValue__Z_KeyValue, ListKeys[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                // The list opens 20 pixels to the right of the textbox, in the coordinates of the
                // textbox's parent.
                frm.X_Axis = txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the
                // choice is made, and before Dispose.
                frm.ShowDialog();
                SelItem = frm.SelItem;
                frm.Dispose();
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Any change to the piece count resets the unit box to its first entry. An empty
                // Items list throws ArgumentOutOfRangeException, which the catch reports.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmount_Leave(object sender, EventArgs e)
        {
            try
            {

                // The amount is copied into columns 35 and 34 of row index 1, the second row. A
                // grid with fewer rows or columns throws, and the catch reports it.
                dataGridView1[35, 1].Value = txtAmount.Text.ToString();
                dataGridView1[34, 1].Value = txtAmount.Text.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmount_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmount, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {
        }

        private void label4_Click(object sender, EventArgs e)
        {
        }

        private void txtPurchaseInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                string Remarks = "";
                // The remarks are rebuilt on every change, so typing "123" gives "Bill No :123",
                // and clearing the bill number clears the remarks.
                if (txtPurchaseInvNo.Text.ToString() != "")
                {
                    Remarks = "Bill No :" + txtPurchaseInvNo.Text.ToString();
                }
                txtRemarks.Text = Remarks;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpaymentterms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits '0' to '9' (48 to 57) and backspace (8) get through. Marking any
                // other key as handled drops it from the textbox.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && !(e.KeyChar == 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label21_Click(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void txtCity_TextChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                // This is a count, so the last row's index is LastRowIndex - 1.
                int LastRowIndex = dataGridView1.Rows.Count;

                int ColumnIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;

                // Removing a handler that was never attached has no effect, so these lines are
                // harmless on the first edit.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // The || stops at the first true test. For column 34 or the last row, column 10 is
                // never read. Otherwise a null in column 10 throws, and the catch leaves the cell
                // with no key filter. Inside, only columns 3 and 34 get a filter.
                if (ColumnIndex == 34 || RowIndex == (LastRowIndex - 1) || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    // Handlers are added with += every time an editing control shows, and the grid
                    // may reuse the same control, so earlier handlers are removed first.
                    if (ColumnIndex == 3)
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    else if (ColumnIndex == 34)
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This is the same digits-and-backspace filter as the payment terms box, but without a
            // try/catch.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && !(e.KeyChar == 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        private void frmPurchase_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The shared selection ids are cleared to 0 when the form closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A form closed after a modeless Show is disposed and cannot be shown again, so the
            // static reference gets a new, unshown instance.
            Program.frmZPurchaseNew = new ABM_6.Forms.InvoiceP.frmPurchase();
        }

    }
}
