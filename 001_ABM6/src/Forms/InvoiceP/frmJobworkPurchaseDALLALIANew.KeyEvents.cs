/*
 * Handles the keyboard, selection and grid-editing events of a jobwork purchase invoice form, and
 * keeps its related fields in step. The transport and delivery pickers build item lists from the
 * keyword store, show them in a modal list form and write the chosen text back. Account and TDS
 * combo changes fill in the invoice number and push the TDS rate into a grid cell. Grid events
 * limit which cells can be edited and which keys those cells accept. Most handlers catch their own
 * exceptions and report them through the shared LogMessage field, and closing the form resets
 * program-wide selection ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using ObbeNix;
using ABM_6.MDI;
using ABM6_Item;
using CrystalDecisions.CrystalReports.Engine; 

using ABM6_Invoice;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseDALLALIANew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sets up the item popup before it opens. It places the popup relative to the gbWork group
        /// box, limits it to the group chosen in cmbGroup, and reads its search mode from the
        /// company INI file (section Common, key ItemFilter, default "false"). If cmbGroup has no
        /// selection, the cast or Value access throws and the catch below reports it.
        /// </summary>
        void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 150;
                alstItem.Y_Axis = gbWork.Location.Y + 280;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                // Builds the message from the form name, the running method's name, the exception
                // text and its source. The message is shown to the user and then appended to the
                // exception log.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Runs on every cell entry and switches the whole grid's ReadOnly flag, so only column 34
        /// on rows other than the last can be edited. For example, with 10 rows, entering column 34
        /// on row 3 unlocks the grid, while entering it on row 9 (the last) locks it again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int MaxRow = dataGridView1.Rows.Count;
                int MaxColumn = currentCell.ColumnIndex;
                int CurrentRow = currentCell.RowIndex;
                // MaxColumn holds the current column index, not a maximum; MaxRow - 1 is the index
                // of the last row.
                if (MaxColumn == 34 && CurrentRow != MaxRow - 1)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Opens the keyword list for keyword number 12 as a modal picker, copies the chosen text
        /// into txtTransport and moves focus onward. A letter key seeds the picker's search text,
        /// and Enter is passed through as a flag.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {      
                       // Kept so the earlier text can be restored if the picker returns an empty
                       // selection text.
                       string OldValue = txtTransport.Text.ToString();      
                
                        AmisysItem oItem;
                        ABM_6.MDI.frmList ofrmList = new ABM_6.MDI.frmList();

                        ofrmList.strKeyCode = "Transport";
                        ofrmList.intKeyNo=12;
                        
                        // Key values 65 to 90 are the letter keys A to Z; KeyCode.ToString() gives
                        // the letter's name, such as "A", which prefills the picker's filter.
                        if (e.KeyValue >= 65 && e.KeyValue <= 90)
                        {
                            ofrmList.InputText = e.KeyCode.ToString();

                        }
                        
                        List<Keyword> lstKeyword = new List<Keyword>();
                        lstKeyword = Program.ObjKeywordDL.FillList(12);
                        List<AmisysItem> lstItem = new List<AmisysItem>();

                        // Each keyword becomes an AmisysItem built from its key value and group
                        // number, in the order FillList returns them.
                        for (int i = 0; i < lstKeyword.Count; i++)
                        {
                            lstItem.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue,lstKeyword[i].GrpNo__Z_GrpNo));
                        }

                        ofrmList.Myitems = lstItem;

                        ofrmList.X_Axis = txtTransport.Location.X + 20;
                        ofrmList.Y_Axis = txtTransport.Location.Y ;
                        ofrmList.W_Width = 320;
                        ofrmList.H_Height = 350;
                        if (e.KeyCode == Keys.Enter) ofrmList.EnterKeyPressed = true; else ofrmList.EnterKeyPressed = false;
                        // ShowDialog blocks until the picker closes, so SelItem is read only after
                        // the user has chosen or cancelled.
                        ofrmList.ShowDialog();

                        oItem = ofrmList.SelItem;
                        txtTransport.Text = oItem.Text;
                        // Sends a Tab keystroke to move focus to the next control in tab order.
                        // The restore check below still runs afterwards, because SendKeys.Send
                        // queues the key.
                        SendKeys.Send("{TAB}");
                        
                        if (txtTransport.Text.Length == 0)
                        {
                            txtTransport.Text = OldValue.ToString();
                            
                        }       
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        

        /// <summary>
        /// Called when a different item is selected in alstItem. It loads that item by its SelId
        /// and copies the item's first sale rate into txtRate. A rate of 0 leaves txtRate
        /// unchanged, so a rate already typed in is not overwritten.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item oItem = new ABM6_Item.Item();
                oItem = Program.ObjItemDL.ReadItem(Int64.Parse(alstItem.SelId.ToString()));
                if (oItem.SaleRate1__IM_SRate1 != 0)
                {
                    txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Activated fires each time the form regains focus, not only when it first opens. Theme,
        /// user rights, column setup and control clearing therefore run again on every activation.
        /// </summary>
        private void frmJobworkPurchaseDALLALIANew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();

                // In "New" mode the cursor starts on the customer list; otherwise it starts on the
                // LR number field.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }

                // txtTotal and txtP are forced editable and styled in bold maroon Calibri after
                // theming and rights are applied, so these settings override whatever those steps
                // set.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new Font("Calibri", 10.0f, System.Drawing.FontStyle.Bold);

                txtTotal.Font = new Font("Calibri", 10.0f, System.Drawing.FontStyle.Bold);

                txtTotal.TextAlign = HorizontalAlignment.Right;
                
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Selects the existing quantity on entry, so typing replaces it instead of appending to
        /// it.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Derives the invoice number from the chosen purchase account. The account id is parsed
        /// from the selected item's Value and the account detail is read. Its first contact-person
        /// field becomes the prefix, and GetInvNo combines that prefix with Suffix into a number.
        /// That number is parsed back and turned into the display text by GetInvoiceNumber. A
        /// non-numeric Value or InvNo result throws and is reported by the catch.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int myacc = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());

                ABM6_Account.AccountDetail oAiDet = new ABM6_Account.AccountDetail();
                          
                oAiDet = ObjPurchaseDL.Read(myacc);
                txtPrefix.Text = oAiDet.ContactPerson1__AD_CtPerson1;

                // The prefix is taken from txtPrefix after it has been set, so GetInvNo sees the
                // value just loaded.
                string PreFix = txtPrefix.Text;

          txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(PreFix, Suffix.ToString()));

               
                int invno = Convert.ToInt32(txtInvNo.Text.ToString());

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invno);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Same picker flow as txtTransport_KeyDown, but for keyword number 11. It is positioned
        /// from gbWork, passes no Enter flag, does not restore the previous text and does not tab
        /// onward.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oItem;
                ABM_6.MDI.frmList ofrmList = new ABM_6.MDI.frmList();

                ofrmList.strKeyCode = "DeliveryAt";
                ofrmList.intKeyNo = 11;
               
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmList.InputText = e.KeyCode.ToString();

                }
               
                List<Keyword> lstKeyword = new List<Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> lstItem = new List<AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItem.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                ofrmList.Myitems = lstItem;

                ofrmList.X_Axis = gbWork.Location.X + 650;
                ofrmList.Y_Axis = gbWork.Location.Y + 18;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;
                ofrmList.ShowDialog();

                oItem = ofrmList.SelItem;
                txtDeliveryAt.Text = oItem.Text;              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Fills the supplier popup with the accounts in the program's supplier group and places it
        /// relative to gbWork. The list is fetched again each time it is shown, so new supplier
        /// accounts appear without reopening the form.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Copies the TDS rate (Text2 of the selected combo item) into column 34 of the row that
        /// sits 28 rows above the grid's row count. For example, with 40 rows the rate goes into
        /// row 12.
        /// </summary>
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string tdsrate = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                // blnGridChanged is cleared and set again before the cell is written, so the write
                // happens with the flag true.
                blnGridChanged = false;
                int rowcount = dataGridView1.Rows.Count - 28;
                blnGridChanged = true;
                dataGridView1[34, rowcount].Value = tdsrate;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// The challan and LR dates follow the invoice date whenever it changes. They can still be
        /// edited separately afterwards, because only dtpDate drives this handler.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Decides which key filter the grid's editing control uses. Both handlers are removed
        /// first because the grid reuses its editing controls, and repeated edits would otherwise
        /// stack the same handler several times.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int MaxRow = dataGridView1.Rows.Count;
                int MaxColumn = currentCell.ColumnIndex;
                int CurrentRow = currentCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // The condition short-circuits: column 10 of the current row is read only when the
                // cell is neither in column 34 nor on the last row. A row whose column 10 holds
                // "I" therefore gets no key filter outside column 34 and the last row.
                if (MaxColumn == 34 || CurrentRow == MaxRow - 1 || dataGridView1[10, CurrentRow].Value.ToString() != "I")
                {
                    // Column 3 accepts any key, and column 34 accepts only the keys passed by the
                    // invoice digit check.
                    if (MaxColumn == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (MaxColumn == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Accepts only the digits 0 to 9 and backspace (character 8). Any other key is marked
        /// handled, so it never reaches the text box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Same digit-and-backspace filter as txtpymtdays_KeyPress, written without a try block.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {

  

            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
        /// Clears the program-wide selected customer, item, supplier and agent ids so a later form
        /// does not start with them. It then stores a new instance in
        /// Program.frmZJobworkPurchaseNew, so the next open uses a fresh form instead of this
        /// closed one.
        /// </summary>
        private void frmJobworkPurchaseDALLALIANew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId=0;
            Program.oGlobal.SelectedSupplierId=0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZJobworkPurchaseNew = new ABM_6.Forms.InvoiceP.frmJobworkPurchaseDALLALIANew();
        }

        /// <summary>
        /// Standard Dispose override: designer components are released only when disposing is true,
        /// and the base Form disposal always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
