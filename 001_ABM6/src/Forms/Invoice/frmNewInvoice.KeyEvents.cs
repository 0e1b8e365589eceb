/*
 * Handles keyboard, focus and value events for the invoice entry form, a partial class whose
 * controls and shared fields live elsewhere in the form. The invoice number and payment days boxes
 * accept only digits and backspace, while the agent commission and cut boxes pass their keys to
 * KeyPressValidation. Leaving the item remarks box turns a "number separator number" entry into a
 * piece count, and picking an agent loads that account's commission. Changing the main date copies
 * it into the challan, LR and order date pickers. Each time a grid cell editor appears it gets a
 * key filter chosen by column. Handlers wrapped in try blocks show any exception's message and
 * write it to the exception log instead of letting it escape.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoice : System.Windows.Forms.Form
    {

        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            //Leave Remarks Calculate Pcs if XXX is mentioned
            try
            {
                string ItemRemarksText = txtItemRemarks.Text;

                // The block runs only when the text holds at least one separator; otherwise txtPcs
                // is left as it is.
                if (ItemRemarksText.Contains('X') || ItemRemarksText.Contains('x') || ItemRemarksText.Contains('*') || ItemRemarksText.Contains('/'))
                {
                    int indexOfX = 0;
                    // howLongToSkip is the full text length, so the right part below runs from
                    // just after the separator to the end of the text.
                    int howLongToSkip = ItemRemarksText.Length;

                    // Separators are tried in the order '*', then '/', then 'X', then 'x', and
                    // only the first occurrence of the chosen one splits the text, so "2*3x4"
                    // splits at '*' into "2" and "3x4".
                    if (ItemRemarksText.Contains('*'))
                    {
                        indexOfX = ItemRemarksText.IndexOf('*');
                    }
                    else if (ItemRemarksText.Contains('/'))
                    {
                        indexOfX = ItemRemarksText.IndexOf('/');
                    }
                    else if (ItemRemarksText.Contains('X'))
                    {
                        indexOfX = ItemRemarksText.IndexOf('X');
                    }
                    else if (ItemRemarksText.Contains('x'))
                    {
                        indexOfX = ItemRemarksText.IndexOf('x');
                    }

                    int indexOfX1 = 0;
                    int indexOfX2 = 0;
                    // Example: "12x5" has 'x' at index 2, so the left part is "12" and the right
                    // part starts at index 3 with length 4 - 3 = 1, giving "5" and a Pcs value of
                    // "60". A part that is empty or not a whole number, as in "x5", "2x" or the
                    // "3x4" above, makes int.Parse throw, the catch reports it and txtPcs keeps
                    // its old value.
                    indexOfX1 = int.Parse(ItemRemarksText.Substring(0, indexOfX).ToString());
                    indexOfX2 = int.Parse(ItemRemarksText.Substring((indexOfX + 1), (howLongToSkip - (indexOfX + 1))).ToString());

                    txtPcs.Text = (indexOfX1 * indexOfX2).ToString();
                }
            }
            catch (Exception ex)
            {
                // The message joins the form name, the handler name found through reflection, the
                // exception text and its source; the other handlers build the same text.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Allow OnlyDigits
            try
            {
                // Character 8 is backspace, let through so the user can still delete; setting
                // Handled to true drops every other non-digit key. Pasted text raises no KeyPress,
                // so it is not filtered here.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && !(e.KeyChar == (char)8))
                { e.Handled = true; }
                else
                { e.Handled = false; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // Keeps the last typed character in the shared stringKeyValue field; nothing in
                // this handler reads it back.
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            //Allow OnlyDigits
            try
            {
                // Same digit-and-backspace filter as the payment days box.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && !(e.KeyChar == (char)8))
                { e.Handled = true; }
                else
                { e.Handled = false; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_TextChanged_1(object sender, EventArgs e)
        {

        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            //Cell Property
            try
            {
                // CurrentCell is the cell whose editor is being shown, so its row and column
                // decide which filter to attach.
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowsCount = dataGridView1.Rows.Count;//Cur Grid Rows count
                int colIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;

                // The grid reuses editing controls, so handlers added for an earlier cell are
                // taken off first.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                // Removing a handler that was never added does nothing, and delegates made from
                // the same static method compare equal, so these two lines clear whatever an
                // earlier cell attached.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // Filters are added only for column 34, for the last row, or for rows whose column
                // 10 does not hold "I". Editing column 3 on an earlier row marked "I" therefore
                // gets no filter, and columns other than 3 and 34 never get one.
                if (colIndex == 34 || rowIndex == rowsCount - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    // Each time an editing control is shown the handler for the current column is
                    // added, so it runs once per key.
                    if (colIndex == 3)
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    else if (colIndex == 34)
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void cmbSales_Click(object sender, EventArgs e)
        {
        }

        private void cmbSales_Leave(object sender, EventArgs e)
        {
        }

        private void cmbSales_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void obbeNixGrid1_ShowList()
        {
            try
            {
                // Places the customer list relative to the gbWork group box and hands it the
                // company object and customer group number from the globals; nothing here shows or
                // fills the list.
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_SizeChanged(object sender, EventArgs e)
        {

        }

        private void txtpymtdays_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Passes the box by ref together with the event args, so KeyPressValidation
                // decides which keys are kept.
                KeyPressValidation(ref txtAgentComPer, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long SelectedAgentId = alstAgent.SelId;
                // Nothing happens when the selected id is zero or below.
                if (SelectedAgentId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(SelectedAgentId, ref dt);
                    // When the account row is found, its commission is copied only if it is
                    // non-empty, otherwise the box keeps its text; when no row comes back, the box
                    // is set to "0".
                    if (dt.Rows.Count > 0)
                    {
                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }
                    }
                    else
                    {
                        txtAgentComPer.Text = "0";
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

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Setting each picker raises its own ValueChanged; the challan picker's handler is
                // empty, so no further copying follows.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtCut, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNewInvoice_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The shared selection ids go back to zero when the form closes.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The shared reference gets a new, unshown instance, so the next use of it starts from
            // a fresh form rather than the closed one.
            Program.frmZInvoiceNew = new frmNewInvoice();
        }

        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            // Each list or combo sets a one-letter FormTypeFlag when it takes focus, so the flag
            // holds the value of whichever of them was entered last.
            Program.FormTypeFlag = "C";
        }

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstHaste_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "H";
        }

        private void cmbSales_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "A";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components; they are freed only when disposing
            // is true, because the finalizer path must not touch other managed objects.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs on both paths so the Form can release its own resources.
            base.Dispose(disposing);
        }
    }
}
