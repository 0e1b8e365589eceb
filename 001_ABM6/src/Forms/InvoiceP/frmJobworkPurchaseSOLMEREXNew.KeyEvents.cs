/*
 * Event handlers for a jobwork purchase form react to key presses, list selections and grid edits.
 * They fill text boxes from pop-up lists built from keyword tables, account lists and item
 * records, and they set which grid cells can be edited and what keys those cells accept. Picking a
 * sales account fills the invoice prefix and invoice numbers, and changing the main date copies it
 * to the challan and LR date pickers. Every guarded handler reports failures the same way: it
 * builds LogMessage from the form name, method name, exception message and source, shows it in a
 * message box and writes it to the exception log, so no error leaves the handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice;
using ABM6_Voucher.DataLayer;
using ABM6_Account;
using ABM6_Account.DataLayer;
using ABM6_Item.DataLayer;
using ABM6_Item;
using ABM_6.MDI;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseSOLMEREXNew : Form
    {
        #region Methods
        /// <summary>
        /// Sets up the item pop-up list before it opens: it is placed at a fixed offset from
        /// gbWork, filtered by the group picked in cmbGroup, and given the company object and the
        /// "ItemFilter" setting from the "Common" section of the company INI file, with "false"
        /// used when that key is absent. If no group is selected, the cast result is null and
        /// reading Value throws, so the catch below reports the error.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 150;
                alstItem.Y_Axis = gbWork.Location.Y + 280;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp =  ABM_6.Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(ABM_6.Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets the user type only in column 34, and only on a row that is not the grid's last row
        /// and whose column 10 is not "I". For example, entering column 34 of row 2 when column 10
        /// holds "P" makes the grid editable, while the same column on the last row makes it
        /// read-only again. Because ReadOnly is set on the whole grid, every cell entry decides the
        /// state anew. An empty column 10 cell makes Value null, so ToString throws and the catch
        /// reports it.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgvCell = dataGridView1.CurrentCell;
                int intLastRow = dataGridView1.Rows.Count;
                int intColumnIndex = dgvCell.ColumnIndex;
                int intRowIndex = dgvCell.RowIndex;
                if (intColumnIndex == 34 && intRowIndex != (intLastRow - 1) && dataGridView1[10, intRowIndex].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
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
        /// Opens a modal list of transport keywords (keyword group 12) as the user presses a key in
        /// txtTransport, then writes the chosen entry back and moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Kept so the earlier text can be restored if the list returns an empty choice.
                string OldName = txtTransport.Text.ToString();
                
               
                frmList objList1 = new frmList();
                objList1.strKeyCode = "Transport";
                objList1.intKeyNo = 12;
               
               
                // A letter key is passed on as the list's starting text, so pressing "M" opens the
                // list with "M" already typed; other keys open it with no starting text.
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    objList1.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> keyword = new List<ABM6_Item.Keyword>();
                keyword = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> my = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keyword.Count; i++)
                {
                    // Each keyword becomes a list item holding its key value and its group number.
                    my.Add(new Weldano.AmisysItem(keyword[i].KeyValue__Z_KeyValue, keyword[i].GrpNo__Z_GrpNo));
                }
                objList1.Myitems = my;
                objList1.X_Axis = txtTransport.Location.X+20;
                objList1.Y_Axis = txtTransport.Location.Y;
                objList1.W_Width = 320;
                objList1.H_Height = 350;
                // Tells the list whether it was opened with Enter rather than by typing a letter.
                if (e.KeyCode == Keys.Return) objList1.EnterKeyPressed = true; else objList1.EnterKeyPressed = false;
                objList1.ShowDialog();
                Weldano.AmisysItem SelectedItem1;
                SelectedItem1 = objList1.SelItem;
                txtTransport.Text = SelectedItem1.Text;
                // Moves focus to the next control once a choice has been made.
                SendKeys.Send("{TAB}");
                // An empty choice would wipe the field, so the value from before the list opened
                // is put back.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = OldName.ToString();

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
        /// Fills the rate from the chosen item's first sale rate. SelId is parsed as a long, so a
        /// selection that is not a number throws and the catch reports it.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
          
            try
            {
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                // A zero sale rate leaves txtRate as it is, so a rate the user already typed is
                // not replaced with 0.
                if (objItem.SaleRate1__IM_SRate1 != 0)
                {
                    txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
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
        /// Activated fires each time the form becomes the active window, so this whole sequence,
        /// including AddColumns and Clear_Controls, runs again each time the user returns to the
        /// form. Focus goes to the customer list for a new entry and to the LR number otherwise.
        /// </summary>
        private void frmJobworkPurchaseSOLMEREXNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                AddColumns();
               
                Clear_Controls();
                // SaveFlag decides where the cursor starts; any value other than "New" is treated
                // like an existing entry.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
               
                // txtTotal and txtP stay editable and are shown in bold maroon Calibri so they
                // stand out from the other fields.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
               
                txtTotal.TextAlign = HorizontalAlignment.Right;
                

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting the whole quantity on entry means the first key typed replaces it
                // rather than adding to it.
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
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
                // The selected sales account number is used to read that account's details, and
                // the account's first contact-person field is used as the invoice prefix.
                int accountNo = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail objAccDetail = new ABM6_Account.AccountDetail();
                objAccDetail = ObjPurchaseDL.Read(accountNo);
                txtPrefix.Text = objAccDetail.ContactPerson1__AD_CtPerson1;
                string prefix = txtPrefix.Text;

                // GetInvNo turns the prefix and the form's Suffix into a number. That number is
                // then parsed back from the text box and passed to GetInvoiceNumber, which gives
                // the full invoice number shown in txtInvoiceNo. A result that does not parse as
                // an int throws, and the catch reports it.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(prefix, Suffix.ToString()));
                int x = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(x);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the transport lookup but uses keyword group 11 and places the list relative
        /// to gbWork. It does not set EnterKeyPressed and does not move focus afterwards.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {  
                frmList objList1 = new frmList();
                objList1.strKeyCode = "DeliveryAt";
                objList1.intKeyNo = 11;


                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    objList1.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> keyword = new List<ABM6_Item.Keyword>();
                keyword = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> my = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keyword.Count; i++)
                {
                    my.Add(new Weldano.AmisysItem(keyword[i].KeyValue__Z_KeyValue, keyword[i].GrpNo__Z_GrpNo));
                }
                objList1.Myitems = my;
                objList1.X_Axis = gbWork.Location.X + 650;
                objList1.Y_Axis = gbWork.Location.Y + 18;
                objList1.W_Width = 300;
                objList1.H_Height = 350;
                objList1.ShowDialog();
                Weldano.AmisysItem SelectedItem1;
                SelectedItem1 = objList1.SelItem;
                // There is no restore step here, so an empty choice clears txtDeliveryAt.
                txtDeliveryAt.Text = SelectedItem1.Text;
            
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

        private void label16_Click(object sender, EventArgs e)
        {

        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Places the supplier pop-up beside the work group box and loads it with every account in
        /// the supplier group number held in the global settings.
        /// </summary>
        private void alstSupp_ShowList()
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        #endregion

        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected TDS entry's second text value is what gets written into the grid.
                string tds = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                blnGridChanged = false;

                // The target row is counted back 28 rows from the end of the grid. With fewer than
                // 28 rows the index is negative, the indexer throws and the catch reports it, so
                // no cell is written.
                int intLastRow = dataGridView1.Rows.Count - 28;
                
                // The flag is true when the cell value is set, so any code reading blnGridChanged
                // during or after that write sees the grid as changed.
                blnGridChanged = true;
                dataGridView1[34, intLastRow].Value = tds;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The challan and LR dates follow the main date each time it changes. Changing
                // those two pickers later does not change the main date.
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

        /// <summary>
        /// Fits a key filter to the editing control when the condition holds: column 3 gets
        /// AllowAll and column 34 gets CheckKeyDigitForInvoice. Other columns get no filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell dgvCell = dataGridView1.CurrentCell;
                int intLastRow = dataGridView1.Rows.Count;
                int intColumnIndex = dgvCell.ColumnIndex;
                int intRowIndex = dgvCell.RowIndex;
                if (intColumnIndex == 34 || intRowIndex == (intLastRow - 1) || dataGridView1[10, intRowIndex].Value.ToString() != "I")
                {
                    if (intColumnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (intColumnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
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

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character codes 48 to 57 are the digits '0' to '9' and 8 is Backspace, so only
                // digits and deleting reach the box; every other key is marked handled and
                // dropped.
                if (((e.KeyChar > 47 && e.KeyChar < 58) || (e.KeyChar == 8)))
                {
                    e.Handled = false;

                }
                else
                {
                    e.Handled = true;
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
        /// Uses the same digits-and-Backspace rule as the payment-days box. This handler has no try
        /// block, so an exception here is not logged by this form.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar > 47 && e.KeyChar < 58) || (e.KeyChar == 8)))
            {
                e.Handled = false;

            }
            else
            {
                e.Handled = true;
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void txtDamagedPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Checking of the key is left to KeyPressValidation, which is given the text box
                // by reference along with the key event.
                KeyPressValidation(ref txtDamagedPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtFaint_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Uses the same shared check as the damaged-pieces box.
                KeyPressValidation(ref txtFaint, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections so the next form does
        /// not start with this form's picks.
        /// </summary>
        private void frmJobworkPurchaseSOLMEREXNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Puts a new, unused instance in the shared form field, so later code that reads
            // Program.frmZJobworkPurchaseNew gets that instance instead of the one just closed.
            Program.frmZJobworkPurchaseNew = new frmJobworkPurchaseSOLMEREXNew(); 
        }
    }
}
