/*
 * Event handlers for the jobwork invoice form. Choosing an account in cmbsales fills the prefix
 * and the next invoice numbers. A key press in the delivery field opens a pick list of stored
 * keywords. Leaving the amount box copies its text into two grid cells. Number fields and grid
 * editors filter keystrokes, and closing the form resets the shared selections and replaces the
 * shared form instance. Most handlers catch every exception, show it in a message box and write it
 * to the exception log, so a failure never closes the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.DataLayer;
using ABM6_Voucher.DataLayer;
using ABM6_Account;
using IxveRix;
using ABM_6.MDI;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkNew : Form
    {
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected item's Value holds the account id as text, and int.Parse throws if
                // it is not numeric. The catch block then reports the error and leaves the invoice
                // boxes as they were.
                int Accid = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail oacc = new AccountDetail();
                oacc = ObjPurchaseDL.Read(Accid);
                // The account's ContactPerson1__AD_CtPerson1 field is used as the invoice prefix.
                txtPrefix.Text = oacc.ContactPerson1__AD_CtPerson1;
                string Pre = txtPrefix.Text;
                // The prefix goes to GetInvNo for the running number. That number is parsed back
                // into an int and passed to GetInvoiceNumber, which builds the full invoice number
                // text.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(Pre));
                int autono = Convert.ToInt32(txtInvNo.Text.ToString());
                 txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(autono);
                ///////// Only When Purchase...
                if (Program.oGlobal.PurchaseAcc == Accid)
                {

                }
            }
            catch (Exception ex)
            {
                // Builds text such as "Err ~ <form Name> ~  cmbsales_SelectedIndexChanged()  :
                // <message> Source : <source>". It is shown to the user and then written to the
                // exception log. The same pattern is repeated in the other handlers.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                #region        FILL (Delivery At)

                AmisysItem selp;
                frmList list = new frmList();
                
                list.strKeyCode = "DeliveryAt";
                // The value 11 matches the group passed to FillList below, so the list shows only
                // the delivery-at keywords.
                list.intKeyNo = 11; //ForDeliveryAt;
             
                /// Dynamic Start Search..
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    list.InputText = e.KeyCode.ToString();
                }
                
                List<ABM6_Item.Keyword> AcList = new List<ABM6_Item.Keyword>();
                AcList = Program.ObjKeywordDL.FillList(11);  //ForDeliveryAt
                List<AmisysItem> MyPayTerms = new List<AmisysItem>();

                for (int i = 0; i < AcList.Count; i++)
                {
                    // Each keyword's KeyValue__Z_KeyValue and GrpNo__Z_GrpNo are wrapped in an
                    // AmisysItem for the list. The selected item's Text is what ends up in the
                    // text box.
                    MyPayTerms.Add(new AmisysItem(AcList[i].KeyValue__Z_KeyValue, AcList[i].GrpNo__Z_GrpNo));
                }

                list.Myitems = MyPayTerms;                
                // The list opens 20 pixels right of the text box's location in its container, at a
                // fixed size of 320 by 350.
                list.X_Axis = txtDeliveryAt.Location.X + 20;
                list.Y_Axis = txtDeliveryAt.Location.Y;
                list.W_Width = 320;
                list.H_Height = 350;
                // ShowDialog blocks until the list closes. SelItem is read after the dialog
                // returns and before the list is disposed.
                list.ShowDialog();
                selp = list.SelItem;
                list.Dispose();
                txtDeliveryAt.Text = selp.Text;
                #endregion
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
                // Any change to the piece count resets the unit combo to its first entry. An empty
                // Items collection throws here, and the catch block reports it.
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
                // Copies the amount text into columns 35 and 34 of grid row index 1, which is the
                // second row. A grid with fewer rows or columns throws, and the catch block
                // reports it.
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
                // The text box is passed by ref to the shared KeyPressValidation, which decides
                // whether the key is accepted.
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
                // An empty invoice number clears the remarks. Otherwise the remarks are replaced,
                // for example "123" gives "Bill No :123". Any earlier remarks text is overwritten
                // on every change.
                string txtr = "";
                if (txtPurchaseInvNo.Text.ToString() != "")
                {
                    txtr = "Bill No :" + txtPurchaseInvNo.Text.ToString();
                }
                txtRemarks.Text = txtr;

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
                // Accepts only the digits 0 to 9 (codes 48 to 57) and backspace (8). For example,
                // '5' (53) passes and 'a' (97) is discarded by setting Handled.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                DataGridViewCell CurCell = dataGridView1.CurrentCell;
                int r = dataGridView1.Rows.Count;
                int i = CurCell.ColumnIndex;
                int d_row = CurCell.RowIndex;

                // Both filters are removed before any is added, so an editor that held a filter
                // for one column does not keep it when reused for another.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // A filter is attached only when editing column 34, or the last row, or a row
                // whose column 10 is not "I". For example, editing column 3 of a middle row marked
                // "I" attaches nothing. A null value in column 10 throws on ToString and is
                // reported by the catch block.
                if (i == 34 || d_row == r - 1 || dataGridView1[10, d_row].Value.ToString() != "I")
                {
                    if (i == 3)
                    {
                        // The handler is added each time the editor is shown; DataGridView
                        // reuses editing controls, so handlers from earlier cells are
                        // detached above first.
                        e.Control.KeyPress +=
                            new KeyPressEventHandler(AmiGridView.AllowAll);
                    }

                    else if (i == 34)
                    {
                        // Column 34 gets the invoice digit check. Every other column inside this
                        // branch except column 3 is left with no key filter.
                        e.Control.KeyPress +=
                            new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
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
            // Same digit-and-backspace filter as the payment terms box, but without a try block.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        #region METHODS

        private void frmJobwork_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the ids chosen while the form was open, so the next screen that reads them
            // starts with none selected.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Replaces the shared form reference with a new, unshown instance, so later use of
            // Program.frmZJobworkPurchaseNew gets a form that has not been closed.
            Program.frmZJobworkPurchaseNew = new frmJobworkNew();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not from a finalizer. The base
            // class then releases the form's own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
