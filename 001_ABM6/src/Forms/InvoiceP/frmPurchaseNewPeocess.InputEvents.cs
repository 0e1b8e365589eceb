/*
 * Handles the input events of a purchase entry form. The delivery field opens a modal pick list
 * built from keyword group 11 and copies the chosen text back. Key filters limit some fields to
 * digits, and grid cells get a key handler chosen by their column. Closing the form clears the
 * global selection ids and puts a fresh form in the shared reference. Each handler that catches
 * errors formats them into the shared LogMessage field, shows them in a message box and writes
 * them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewPeocess : Form
    {
        /// <summary>
        /// Any key opens the list, and a letter key also seeds the list's search text. The items
        /// come from keyword group 11, each built from its key value and group number. The dialog
        /// is placed 20 pixels right of the text box.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem ami;
                MDI.frmList fList = new MDI.frmList();
                fList.strKeyCode = ("DeliveryAt");
                fList.intKeyNo = 11;
                // KeyValue 65 to 90 are the A to Z keys, so pressing D passes "D" as the starting
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstTransportName = new List<Keyword>();
                lstTransportName = Program.ObjKeywordDL.FillList(11);


                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstTransportName.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(lstTransportName[i].KeyValue__Z_KeyValue, lstTransportName[i].GrpNo__Z_GrpNo));
                }
                fList.Myitems = items;
                fList.X_Axis = txtDeliveryAt.Location.X + 20;
                fList.Y_Axis = txtDeliveryAt.Location.Y;
                fList.W_Width = 320;
                fList.H_Height = 350;
                fList.ShowDialog();
                // The selection is read before Dispose, while the dialog object is still usable.
                ami = fList.SelItem;
                fList.Dispose();

                this.txtDeliveryAt.Text = ami.Text;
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

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }




        /// <summary>
        /// A new main date overwrites both the challan and LR dates, so any change made to those
        /// pickers before this one is lost.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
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
            try
            {
                // Characters 48 to 57 are the digits 0 to 9, and 8 is backspace. For example '5'
                // (53) passes, while 'a' (97) is marked Handled and never reaches the text box.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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


        /// <summary>
        /// The grid reuses its editing control across cells, so both handlers are removed first.
        /// Without that, handlers from earlier cells would stack on the same control.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewCell oCell = dataGridView1.CurrentCell;
                int r = dataGridView1.Rows.Count;
                int col = oCell.ColumnIndex;
                int row = oCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // A filter is attached only for column 34, for the last row, or when column 10 of
                // the row is not "I". For example, editing column 3 of a middle row whose column
                // 10 holds "I" leaves the cell with no key filter.
                if (col == 34 || row == r - 1 || dataGridView1[10, row].Value.ToString() != "I")
                {
                    // Column 3 gets AllowAll and column 34 gets the invoice digit check. Other
                    // columns get no handler even when the condition holds.
                    if (col == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (col == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Payment days uses the same digit-and-backspace filter as the invoice number.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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


        private void alstItem_Load(object sender, EventArgs e)
        {

        }


        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by ref, so the shared validator can act on this control
                // while it decides whether to handle the key.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void frmPurchaseNewPeocess_FormClosed(object sender, FormClosedEventArgs e)
        {
            // All four shared selection ids go back to 0, so the next screen that reads them
            // starts with no selection.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The shared reference gets a new instance, so later code that uses it works with a
            // new form rather than this closed one.
            Program.frmZPurchaseNew = new frmPurchaseNewPeocess();
        }
    }
}
