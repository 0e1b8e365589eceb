/*
 * Handles the events of a jobwork purchase entry form: grid cell editing rules, keyword pick-lists
 * for the transport and delivery fields, filling the rate from an item, loading the supplier list,
 * building the invoice number from a sales account, writing the TDS value into the grid, syncing
 * dates, digit-only key filters and close cleanup. Every handler except the invoice-number key
 * filter, the empty stubs and the close and dispose methods wraps its work in the same catch,
 * which builds LogMessage, shows it and writes it to the exception log. CellEnter and
 * EditingControlShowing both key off column 34 and the last grid row. Activated rebuilds the
 * columns and clears the controls each time the form is activated. FormClosed resets the global
 * selection ids and replaces the shared form instance.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice.DataLayer;
using ABM_6.MDI;

namespace ABM_6.Forms.InvoiceP
{
    using Item = ABM6_Item.Item;
    public partial class frmJobworkPurchaseNew1 : Form
    {

        /// <summary>
        /// Sets ReadOnly on the whole grid, not on one cell, so the value holds for every cell
        /// until the next CellEnter. Only column 34 on a row other than the last is editable. With
        /// 5 rows, entering column 34 on row 2 makes the grid editable, while row 4 (the last) or
        /// any other column makes it read-only.
        /// </summary>
        void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgCell = dataGridView1.CurrentCell;
                int NoOfRows = dataGridView1.Rows.Count;
                int curCol = dgCell.ColumnIndex;   // current column number , 0 Based
                int curRow = dgCell.RowIndex;      // current row number, 0 Based

                if (curCol == 34)  // Batch Control
                {
                    if ((curRow == NoOfRows - 1))  // for Last Row 
                    {
                        dataGridView1.ReadOnly = true;
                    }
                    else
                        dataGridView1.ReadOnly = false;
                }
                else
                    dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                // Message format is "Err ~ form ~ method() : message Source : source"; it is shown
                // to the user first and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens a modal pick-list of keyword group 12 and
        /// puts the chosen text into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Kept so the previous value can be put back if the pick-list returns empty text.
                string strOldText = txtTransport.Text.ToString();
                AmisysItem selItem;
                frmList objList = new frmList();
                objList.strKeyCode = "Transport";
                objList.intKeyNo = 12;
                // Key codes 65 to 90 are the letters A to Z, so pressing T seeds the list search
                // with "T". Other keys open the list without a seed.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstItems = new List<AmisysItem>();
                // Each keyword becomes a list item that pairs its value with its group number.
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItems.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = lstItems;
                // Places the list 20 pixels to the right of the text box, at the same height.
                objList.X_Axis = txtTransport.Location.X + 20;
                objList.Y_Axis = txtTransport.Location.Y;
                objList.W_Width = 320;
                objList.H_Height = 350;
                // Tells the list whether it was opened by Enter, which this handler passes on but
                // does not act on itself.
                if (e.KeyCode == Keys.Return)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;
                objList.ShowDialog();
                selItem = objList.SelItem;
                txtTransport.Text = selItem.Text;
                // Tab moves focus to the next control. This happens before the empty check, so the
                // old text is restored after focus has already left.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strOldText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the selected item by its id, parsed as a long, and copies its first sale rate into
        /// the rate box. A rate of 0 leaves whatever rate was already there. A non-numeric id
        /// throws and is reported by the catch.
        /// </summary>
        void alstItem_SelIndexChanged()
        {
            try
            {
                Item objItem = new Item();
                objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                if (objItem.SaleRate1__IM_SRate1 != 0)
                {
                    txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation of the form, not just the first. Theme and user rights are
        /// applied first, then the grid columns are rebuilt and the controls cleared, and only then
        /// is focus placed.
        /// </summary>
        private void frmJobworkPurchaseNew1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                // Only SaveFlag "New" starts at the customer list; any other value starts at the
                // LR number.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                // Total and txtP are made editable and styled in maroon, bold 10pt Calibri, with
                // the total right-aligned. This runs after Clear_Controls.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10f, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10f, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting the whole quantity on entry lets a typed value replace it instead of
                // appending to it.
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Builds the invoice number in a chain, where each step needs the previous one. The
        /// selected account's value is parsed as an int and its detail read. Its first
        /// contact-person field becomes the prefix, GetInvNo returns the next number for that
        /// prefix and Suffix, and GetInvoiceNumber turns that number into the full invoice text. If
        /// any step fails, for example txtInvNo not holding an integer, the later fields keep their
        /// old values and the catch reports it.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int intAccountNo = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail objAccountDetail = new AccountDetail();
                objAccountDetail = ObjPurchaseDL.Read(intAccountNo);
                txtPrefix.Text = objAccountDetail.ContactPerson1__AD_CtPerson1;
                string strPrefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(strPrefix, Suffix.ToString()));
                int intInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(intInvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the transport handler but uses keyword group 11 and places the list relative
        /// to gbWork. It does not pass the Enter flag, send Tab or restore the old text, so an
        /// empty selection clears the box.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                frmList objList = new frmList();
                objList.strKeyCode = "DeliveryAt";
                objList.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> lstItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItems.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = lstItems;
                objList.X_Axis = gbWork.Location.X + 650;
                objList.Y_Axis = gbWork.Location.Y + 18;
                objList.W_Width = 300;
                objList.H_Height = 350;
                objList.ShowDialog();
                selItem = objList.SelItem;
                txtDeliveryAt.Text = selItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }

        private void label16_Click(object sender, EventArgs e)
        {
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets the supplier list's position and size and reloads its items from the accounts in
        /// the supplier group each time the list is shown.
        /// </summary>
        void alstSupp_ShowList()
        {
            try
            {
                alstSupp.X_Axis = gbWork.Location.X + 650;
                alstSupp.Y_Axis = gbWork.Location.Y + 70;
                alstSupp.W_Width = 300;
                alstSupp.H_Height = 350;
                alstSupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the Text2 of the selected TDS entry into column 34 of the row 28 rows above the
        /// end of the grid. With 30 rows that is row 2. With fewer than 28 rows the index is
        /// negative, the indexer throws and the catch reports it.
        /// </summary>
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string strTDS = ((AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                // blnGridChanged is cleared and then set again before the write, so the cell
                // change happens with the flag true.
                blnGridChanged = false;
                int rowIndex = dataGridView1.Rows.Count - 28;
                blnGridChanged = true;
                dataGridView1[34, rowIndex].Value = strTDS;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The challan and LR dates follow the main date whenever it changes.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Attaches a key filter to the editing control when the cell is in column 34, in the last
        /// row, or in a row whose column 10 is not "I". Within that, column 3 gets the allow-all
        /// filter and column 34 the invoice digit check; other columns get no filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell dgCell = dataGridView1.CurrentCell;
                int NoOfRows = dataGridView1.Rows.Count;
                int curCol = dgCell.ColumnIndex;
                int curRow = dgCell.RowIndex;

                // A null in column 10 makes ToString throw, which the catch reports.
                if (curCol == 34 || curRow == NoOfRows - 1 || dataGridView1[10, curRow].Value.ToString() != "I")
                {
                    if (curCol == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (curCol == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only the digits 0 to 9 and backspace reach the payment-days box. Any other character,
        /// for example 'a', is marked handled and dropped.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same digit-and-backspace filter for the invoice number, but without a catch.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Zeroes the customer, item, supplier and agent ids held in the global object. It then
        /// puts a new form instance in Program.frmZJobworkPurchaseNew, so the next open starts from
        /// a fresh form rather than the closed one.
        /// </summary>
        private void frmJobworkPurchaseNew1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkPurchaseNew = new frmJobworkPurchaseNew1();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose; the base class is always called
            // so its own cleanup still runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
