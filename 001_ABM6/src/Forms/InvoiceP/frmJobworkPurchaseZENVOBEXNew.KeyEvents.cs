/*
 * Event handlers for a jobwork purchase entry form. They control which cells of the main grid can
 * be edited, open keyword pick lists for the transport and delivery fields, limit numeric text
 * boxes to digits, and fill invoice numbers from the selected account. They also load history rows
 * into a second grid. Shared state includes the blnGridChanged flag, LogMessage, SaveFlag and a
 * grid layout where column 10 holds a row marker and column 34 is the one column made editable.
 * Most handlers catch every exception, show the built message and write it to the exception log
 * instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ABM6_Item;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseZENVOBEXNew : System.Windows.Forms.Form
    {
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The current cell is read from the grid, not from e, and the whole grid's
                // ReadOnly flag is switched on each cell entry.
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int TotalRowCount = dataGridView1.Rows.Count;
                int intColIndex = oCell.ColumnIndex;
                int intRowIndex = oCell.RowIndex;

                // Column 34 is editable only when the row is not the last one and its column 10
                // marker is not "I". For example, with 5 rows, entering column 34 of row 4 (the
                // last row) makes the grid read-only. A null in column 10 throws here, and the
                // catch block reports it.
                if (intColIndex == 34 && intRowIndex != (TotalRowCount - 1) && dataGridView1[10, intRowIndex].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception exc)
            {
                // Builds the message from the form name and the running method's name via
                // reflection, shows it, then logs it; the exception is swallowed, so the user
                // stays on the form.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {              
                // The current text is kept so it can be put back if the pick list returns an empty
                // selection.
                string Oldtransport = txtTransport.Text.ToString();
                MDI.frmList frmlist = new MDI.frmList();
                frmlist.strKeyCode = "Transport";
                frmlist.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z, so typing a letter seeds the
                // list's search text with that letter's name, such as "A".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                List<Keyword> listKeyword = new List<Keyword>();
                // Keyword group 12 supplies the transport choices; each keyword becomes an item
                // with its KeyValue as text and its GrpNo cast to long.
                listKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i <= listKeyword.Count - 1; i++)
                {
                    list.Add(new AmisysItem(listKeyword[i].KeyValue__Z_KeyValue, (long)listKeyword[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = list;
                // The popup is placed 20 pixels right of the text box's location, using the form's
                // coordinates of the box.
                frmlist.X_Axis = txtTransport.Location.X + 20;
                frmlist.Y_Axis = txtTransport.Location.Y;
                frmlist.W_Width = 320;
                frmlist.H_Height = 350;

                // Tells the list whether it was opened by Return rather than by a typed letter or
                // another key.
                if (e.KeyCode == Keys.Return)
                    frmlist.EnterKeyPressed = true;
                else
                    frmlist.EnterKeyPressed = false;

                // The list is modal, so SelItem is read only after it closes, and it is disposed
                // before its result is used further.
                frmlist.ShowDialog();

                AmisysItem selItem = frmlist.SelItem;
                frmlist.Dispose();
                txtTransport.Text = selItem.Text;
                // TAB moves focus to the next control before the empty check runs, so a restored
                // old value is set after focus has left the box.
                SendKeys.Send("{TAB}");                

                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = Oldtransport.ToString();
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item objItem = new ABM6_Item.Item();       
                // SelId is converted to text and parsed as long; a non-numeric id throws and is
                // reported by the catch block.
                objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                // A zero sale rate leaves whatever rate is already in txtRate untouched.
                if (objItem.SaleRate1__IM_SRate1 != 0)
                {
                    txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
                }               
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set by the Activated handler on its first run and never reset in this file, so it lasts
        /// for the life of the form instance.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// Columns are added and controls cleared on the first activation only, so entries still
        /// on screen are kept when the form regains focus.
        /// </summary>
        private void frmJobworkPurchaseZENVOBEXNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The theme and user rights are reapplied on every activation, not only the first.
                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Pressing Escape on the form triggers btnCancel.
                this.CancelButton = btnCancel;

                if (!blnFirstActivationDone)
                {
                    blnFirstActivationDone = true;
                    AddColumns();
                    Clear_Controls();
                }
                
                // A new entry starts at the customer list; any other SaveFlag value puts focus on
                // the LR number box.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }                                
                // These settings run after UserStatus on every activation, so for txtTotal and
                // txtP they take precedence over the Enabled and ReadOnly values it set.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

              
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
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
                // The selected item's Value is parsed as int and used as the account id passed to
                // ObjPurchaseDL.Read.
                int sId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail objAccountDL = new AccountDetail();
                objAccountDL = ObjPurchaseDL.Read(sId);
                txtPrefix.Text = objAccountDL.ContactPerson1__AD_CtPerson1;
                string prefix = txtPrefix.Text;
                // The next invoice number comes from the account's prefix plus Suffix. The result
                // must parse as an int in the next step, or the catch block reports the failure.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(prefix, Suffix.ToString()));
                int InvoiceNo = Convert.ToInt32(txtInvNo.Text.ToString());
                // The numeric invoice number is turned into the displayed invoice text by the data
                // layer.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvoiceNo);
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList frmlist = new MDI.frmList();
                frmlist.strKeyCode = "DeliveryAt";
                frmlist.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                List<Keyword> listKeyword = new List<Keyword>();
                // Keyword group 11 supplies the delivery choices, built the same way as the
                // transport list.
                listKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i <= listKeyword.Count - 1; i++)
                {
                    list.Add(new AmisysItem(listKeyword[i].KeyValue__Z_KeyValue, (long)listKeyword[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = list;
                // The popup is placed relative to the gbWork group box, 650 pixels right and 18
                // down.
                frmlist.X_Axis = gbWork.Location.X + 650;
                frmlist.Y_Axis = gbWork.Location.Y + 18;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();

                AmisysItem selItem = frmlist.SelItem;
                // Unlike the transport box, an empty selection here overwrites the existing text.
                txtDeliveryAt.Text = selItem.Text;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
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

        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Text2 of the chosen TDS item is the value written into the grid.
                string TDS = ((AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                blnGridChanged = false;
                // The target row is counted back 28 from the row count. For example, with 30 rows,
                // the value goes to row 2. With fewer than 28 rows, the index is negative, which
                // throws and is reported by the catch block.
                int iRow = dataGridView1.Rows.Count - 28;
                // blnGridChanged is true again by the time the cell is written.
                blnGridChanged = true;
                dataGridView1[34, iRow].Value = TDS;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the invoice date copies it to both the challan date and the LR date,
                // overwriting any separate values.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;                
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int TotalRowCount = dataGridView1.Rows.Count;
                int intColIndex = oCell.ColumnIndex;
                int intRowIndex = oCell.RowIndex; 
               
                // The editing control can be reused between cells, so earlier handlers are
                // removed first.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Digit or free-text handlers are attached only for column 34, for the last row,
                // or for rows whose column 10 marker is not "I". Column 3 then gets AllowAll and
                // column 34 gets the invoice digit check. For example, column 3 of a non-last row
                // marked "I" gets neither handler.
                if (intColIndex==34 || intRowIndex==(TotalRowCount-1) || dataGridView1[10, intRowIndex].Value.ToString() != "I")
                {
                    if (intColIndex == 3 )
                    { 
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (intColIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0 to 9 and Backspace pass through; setting Handled suppresses
                // any other character, so '5' is accepted while 'a' or '.' is dropped.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same digit-and-Backspace rule as the payment days box, without the exception
            // handler.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
            else
                e.Handled = false;
        }

        private void frmJobworkPurchaseZENVOBEXNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form resets the shared selected customer, item, supplier and agent ids
            // to 0 in the global object.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
        }

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Validation is delegated to the form's shared KeyPressValidation, which receives the
            // text box by reference.
            KeyPressValidation(ref txtMeterQty, e);
        }

        public void Fillgv_History(string Id, string EditId)
        {
            try
            {
                List<JobworkTransaction> listTrans2 = new List<JobworkTransaction>();
                // History is read by Id, with "0" passed as the second argument.
                listTrans2 = ObjJobworkDL.Read_History_For_JobworkInvoice_Direct_BELSAREX(Id, "0");
                // blnGridChanged stays false while rows are cleared and added, and is set back to
                // true only after the loop finishes. An exception during the fill leaves it false.
                blnGridChanged = false;
                dataGridView2.Rows.Clear();
      
                for (int i = 0; i <= listTrans2.Count - 1; i++)
                {
                    // Row i is added before its cells are written, so the grid index always
                    // matches the list index.
                    dataGridView2.Rows.Add();
                    dataGridView2[0, i].Value = listTrans2[i].SrNo__IT_SrNo.ToString();
                    dataGridView2[1, i].Value = listTrans2[i].Id__IT_Id.ToString();
                    dataGridView2[6, i].Value = listTrans2[i].ItemId__IT_ItemId.ToString();
                    dataGridView2[7, i].Value = listTrans2[i].ItemName.ToString();
                    // Every history row gets "I" in column 10, the same marker value that the main
                    // grid's column 10 checks test for.
                    dataGridView2[10, i].Value = "I";
                 
                    dataGridView2[12, i].Value = listTrans2[i].Desc1__IT_Desc1.ToString();

                    dataGridView2[13, i].Value = listTrans2[i].RMExtra3__IT_RMExtra3.ToString();
                    dataGridView2[15, i].Value = listTrans2[i].Mtrs__IT_Mtrs;             
                    dataGridView2[17, i].Value = listTrans2[i].RcvdPcs__IT_RcvdPcs;
                    // Column 18 is Mtrs minus RcvdPcs rounded to 2 places. For example, 120.5
                    // minus 100.25 gives 20.25.
                    dataGridView2[18, i].Value = Math.Round(listTrans2[i].Mtrs__IT_Mtrs - listTrans2[i].RcvdPcs__IT_RcvdPcs, 2);
                    dataGridView2[19, i].Value = listTrans2[i].FreeQty__IT_FreeQty;
                    // Column 20 repeats the Mtrs value already placed in column 15.
                    dataGridView2[20, i].Value = listTrans2[i].Mtrs__IT_Mtrs;                    
                    dataGridView2[21, i].Value = listTrans2[i].Rate__IT_Rate;
                    dataGridView2[22, i].Value = listTrans2[i].Remark1__IT_Remark1;
                   
                    // Rows whose RMExtra3 is exactly "Worker" are highlighted light pink; the
                    // comparison is case-sensitive.
                    if (listTrans2[i].RMExtra3__IT_RMExtra3 == "Worker")
                    {
                        dataGridView2.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                    }
                }
                blnGridChanged = true;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
