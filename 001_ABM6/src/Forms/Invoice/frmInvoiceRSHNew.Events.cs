/*
 * Handles keyboard, selection and grid events for an invoice entry form. Enter is turned into Tab,
 * and key presses in the transport, colour, delivery and remarks boxes open a modal frmList
 * pick-list filled from a numbered keyword list. Choices in the item, agent and quality lists fill
 * the rate, the commission and the sales type, and company INI settings decide how a rate is
 * found. For a new invoice, changing the sales type runs Get_InvNo to rebuild the prefix and
 * number. Most non-empty handlers catch exceptions, show them in a message box, log them and
 * return, while closing the form clears the shared selected-id globals.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Data.SqlClient;
using System.Data.OleDb;
using IxveRix;
using ABM6_Account;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Voucher;
using ABM_6;
using Weldano;
using ObbeNix;
using ExpandableGridView;
using ClassLibrary1;
using ABM6_Invoice;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceRSHNew : Form
    {

        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // '\r' is the character KeyPress reports for Enter, so pressing Enter in the
                // customer list moves focus to the next control as Tab would.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                // The message carries the form name and the current method's name, taken by
                // reflection; it is shown to the user and then written to the exception log, and
                // the handler returns normally, so nothing above it sees the failure. The same
                // pattern recurs in the handlers below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void alstDesign_Load(object sender, EventArgs e)
        {

        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        void alstItem_ShowList()
        {
            try
            {
                // The list pops up at a fixed offset from the gbWork group box, so it moves with
                // that box rather than with the grid or the focused control.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;

                // The item list is limited to the group chosen in cmbGroup; with nothing selected
                // the cast yields null, reading Value throws, and the error is logged here.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The INI value is passed through as text, and "false" is used when the
                // Common/ItemFilter key is absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowcount = dataGridView1.Rows.Count;
                int intcol = cell.ColumnIndex;
                int introw = cell.RowIndex;

               

                // When column 10 of the entered row is null, for example on a new row, ReadOnly
                // keeps whatever value the previous cell entry left.
                if (dataGridView1[10, introw].Value != null)
                {
                    if (intcol == 34)
                    {
                        // ReadOnly is set on the whole grid, not on the cell, so every cell entry
                        // re-decides editability for the entire grid.
                        dataGridView1.ReadOnly = false;
                    
                    }
                    else if (intcol == 3 && dataGridView1[10, introw].Value.ToString() != "I")
                    {
                        dataGridView1.ReadOnly = false;

                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;

                    }
                }




            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is kept so it can be restored if the pick-list closes without
                // giving a value.
                string PreValue = txtTransport.Text.ToString();
                AmisysItem item;

                MDI.frmList objList = new MDI.frmList();
                objList.strKeyCode = "Transport";
                objList.Text = "Transport";
                objList.intKeyNo = 12;

                // Key values 65 to 90 are the letters A to Z, so the typed letter becomes the
                // list's starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                // This test repeats the one above and also has an else, so the result is set here:
                // a letter key gives its key name, for example "T", and any other key, Enter
                // included, clears the search text.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objList.InputText = "";
                }

                List<Keyword> klst = new List<Keyword>();

                // Keyword list 12 feeds this pick-list, and each entry is rebuilt as an AmisysItem
                // from its KeyValue and GrpNo so that frmList can show it.
                klst = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> mList = new List<AmisysItem>();
                for (int i = 0; i < klst.Count; i++)
                {
                    mList.Add(new AmisysItem(klst[i].KeyValue__Z_KeyValue, klst[i].GrpNo__Z_GrpNo));

                }
                objList.Myitems = mList;

                // X follows the gbWork box, but Y follows the transport text box itself, 5 pixels
                // above it.
                objList.X_Axis = gbWork.Location.X+115;
                objList.Y_Axis = txtTransport.Location.Y - 5;


                objList.W_Width = 320;
                objList.H_Height = 350;

                // Tells the list whether it was opened by Enter rather than by a letter key.
                if (e.KeyCode == Keys.Return)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has picked or left. If SelItem is null, reading Text throws and the error is
                // logged.
                objList.ShowDialog();
                item = objList.SelItem;

                txtTransport.Text = item.Text;
                SendKeys.Send("{TAB}");


                // An empty pick does not wipe the field: the text that was there before the key
                // press is put back.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = PreValue.ToString();
                }
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        void alstItem_SelIndexChanged()
        {
            try
            {
                // The selected item id is published to the shared global before any check, so even
                // an id of 0 or less is stored.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item item = new ABM6_Item.Item();
                    RateList ratelist = new RateList();

                    // The SalesInvoiceNew/ItemRateType setting picks the rate source, and "1" is
                    // used when the key is missing; values other than "1", "2" and "4" leave
                    // txtRate as it is.
                    string refValueRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                    if (refValueRateType == "2")
                    {

                        // With type "2", the rate list is read for the customer and item pair.
                        long customerId = alstcustomerNew.SelId;

                        ratelist = Program.ObjRateListDL.ReadItemInvoice(customerId, alstItem.SelId);

                        // The two tests are exclusive, because the first does not change the rate.
                        // Example: a Rate of 0 with a MasterRate of 120 puts "120" in txtRate,
                        // while a Rate of 95 puts "95".
                        if (ratelist.Rate__R_Rate != 0)
                        {
                            txtRate.Text = ratelist.Rate__R_Rate.ToString();
                        }

                        if (ratelist.Rate__R_Rate == 0)
                        {
                            txtRate.Text = ratelist.MasterRate.ToString();
                        }

                    }

                    if (refValueRateType == "4")
                    {

                        // Type "4" follows the same rate-then-master-rate rule as type "2", but it
                        // is keyed by the agent chosen in alstAgent instead of the customer.
                        long AgentId = alstAgent.SelId;

                        ratelist = Program.ObjRateListDL.ReadItemInvoice(AgentId, alstItem.SelId);

                        if (ratelist.Rate__R_Rate != 0)
                        {
                            txtRate.Text = ratelist.Rate__R_Rate.ToString();
                        }

                        if (ratelist.Rate__R_Rate == 0)
                        {
                            txtRate.Text = ratelist.MasterRate.ToString();
                        }

                    }

                    if (refValueRateType == "1")
                    {
                        // With type "1" the item master's first sale rate is used, and a zero rate
                        // leaves txtRate unchanged rather than writing 0.
                        item = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (item.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = item.SaleRate1__IM_SRate1.ToString();
                        }

                    }
                }

             
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
       }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This handler reads and writes txtColor, not a design box, and it uses keyword
                // list 4.
                string PreValue = txtColor.Text.ToString();
                AmisysItem item;

                MDI.frmList objList = new MDI.frmList();
                objList.strKeyCode = "Colors";
                objList.intKeyNo = 4;

                // Only a letter key sets the search text; any other key leaves frmList's default
                // in place.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> klst = new List<Keyword>();

                klst = Program.ObjKeywordDL.FillList(4);

                List<AmisysItem> mList = new List<AmisysItem>();
                for (int i = 0; i < klst.Count; i++)
                {
                    mList.Add(new AmisysItem(klst[i].KeyValue__Z_KeyValue, klst[i].GrpNo__Z_GrpNo));

                }
                objList.Myitems = mList;

                objList.X_Axis = gbWork.Location.X + 405;
                objList.Y_Axis = gbWork.Location.Y + 115;


                objList.W_Width = 250;
                objList.H_Height = 300;

                if (e.KeyCode == Keys.Return)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;

                objList.ShowDialog();
                item = objList.SelItem;

                // Unlike the transport handler, an empty pick here replaces the colour text,
                // because no earlier value is restored.
                txtColor.Text = item.Text;
                SendKeys.Send("{TAB}");
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only a new invoice is renumbered when the sales type changes, so an invoice
                // opened for editing keeps its number.
                if (SaveFlag == "New")
                {
                    Get_InvNo();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds the invoice number in three steps: the selected sales entry's Text2 becomes the
        /// prefix, the next number for that prefix is shown in txtInvNo, and that number is
        /// formatted into txtInvoiceNo. Errors are not caught here and go to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            string prefix = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();

            txtPrefix.Text = prefix;
            string prefix1 = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(prefix1));

            // The number goes back through the text box and Convert.ToInt32, so a value that is
            // not an integer or is too large for int throws before txtInvoiceNo is set.
            int invno = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invno);
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {                
                AmisysItem item;

                MDI.frmList objList = new MDI.frmList();
                objList.strKeyCode = "DeliveryAt";
                // Keyword list 11 supplies the delivery places, and the list opens at a fixed
                // offset from gbWork.
                objList.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> klst = new List<Keyword>();

                klst = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> mList = new List<AmisysItem>();
                for (int i = 0; i < klst.Count; i++)
                {
                    mList.Add(new AmisysItem(klst[i].KeyValue__Z_KeyValue, klst[i].GrpNo__Z_GrpNo));

                }
                objList.Myitems = mList;


                objList.X_Axis = gbWork.Location.X + 650;
                objList.Y_Axis = gbWork.Location.Y + 45;


                objList.W_Width = 300;
                objList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;

                objList.ShowDialog();
                item = objList.SelItem;

                // Whatever the pick returns, empty text included, replaces txtDeliveryAt.
                txtDeliveryAt.Text = item.Text;
                SendKeys.Send("{TAB}");
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The remarks pick-list works only when SalesInvoiceNew/Remarks2 is "T"; with the
                // default "F" the key press is left to the text box as normal typing.
                string refference = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");

                if (refference == "T")
                {
                    AmisysItem item;

                    MDI.frmList objList = new MDI.frmList();
                    objList.strKeyCode = "Remarks";
                    objList.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        objList.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> klst = new List<Keyword>();

                    klst = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> mList = new List<AmisysItem>();
                    for (int i = 0; i < klst.Count; i++)
                    {
                        mList.Add(new AmisysItem(klst[i].KeyValue__Z_KeyValue, klst[i].GrpNo__Z_GrpNo));

                    }
                    objList.Myitems = mList;

                    // Unlike the other pick-lists, this one opens at a fixed screen position and
                    // never sets EnterKeyPressed, so frmList's default is used.
                    objList.X_Axis = 195;
                    objList.Y_Axis = 0;


                    objList.W_Width = 300;
                    objList.H_Height = 350;

                    objList.ShowDialog();
                    item = objList.SelItem;

                    txtRemarks.Text = item.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digit characters '0' to '9' (48 to 57) and backspace (8) reach the text
                // box, because Handled set to true drops any other character.
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                    e.Handled = false;//only allow numbers to be inputted, also course to backspace and delete by acceptin 8 in keychar value
                else
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Stores the last character typed in the transport box in the form-level
                // stringKeyValue field, for use by other code of the form.
                stringKeyValue = e.KeyChar.ToString();
             
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Applies the same digit-and-backspace filter as the payment-days box, so the
                // invoice number text stays numeric for Convert.ToInt32 in Get_InvNo.
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8)
                    e.Handled = false;//only allow numbers to be inputted, also course to backspace and delete by acceptin 8 in keychar value
                else
                    e.Handled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowcount = dataGridView1.Rows.Count;
                int intcol = cell.ColumnIndex;
                int introw = cell.RowIndex;
                // The grid reuses its editing controls, so handlers from an earlier edit are
                // removed first; removing a handler that is not attached has no effect.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);


                // The key filters are attached each time an editor is shown, after the ones of an
                // earlier show are removed. Column 3 accepts any key and column 34 accepts
                // digits as checked by CheckKeyDigitForInvoice. The last
                // (new) row is always let through. Column 10 must hold a value here, or ToString
                // on null throws and is logged.
                if (intcol == 34 || introw == rowcount - 1 || dataGridView1[10, introw].Value.ToString() != "I")
                {
                    // Because || stops at the first true test, column 34 and the last row never
                    // read column 10, so a null there matters only for other cells. Columns other
                    // than 3 and 34 end with no filter attached.
                    if (intcol == 3)
                    {
                       
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (intcol == 34)
                    {

                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                        
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void obbeNixGrid1_ShowList()
        {
            try
            {
                // Sets up the customer list before it is shown: its position comes from gbWork,
                // and its group comes from the global customer group number.
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Passes the commission box by reference to the form's shared KeyPressValidation,
                // which decides whether the key is accepted.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // An id of 0 or less does nothing, so the commission text stays as it was.
                long AgentId = alstAgent.SelId;
                if (AgentId > 0)
                {
                    ABM6_Account.Account agent = new ABM6_Account.Account();
                    agent = Program.ObjAccountDL.ReadAccountNew(AgentId);

                    // When the agent's commission is null, the box is not cleared and keeps the
                    // earlier value.
                    if (agent.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = agent.AccDetails.Comm__AD_Comm.ToString();
                    }


                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The cut box's key presses are checked against txtMtrs, not against the cut box
                // itself.
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceRSHNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The selected ids are shared through Program.oGlobal, so they are reset to 0 when the
            // form closes; otherwise the next form would start from this form's selections.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Replaces the global form reference with a new instance that has not been shown, so
            // it no longer points at the form that has just closed.
            Program.frmZInvoiceNew = new frmInvoiceRSHNew();
        }

        void alstQuality_ShowList()
        {
            alstQuality.X_Axis = gbWork.Location.X + 125;
            alstQuality.Y_Axis = gbWork.Location.Y + 630;

            // The quality list shows both the bag group and the product group, joined as a
            // comma-separated list of group numbers. This method has no try block, so errors go to
            // its caller.
            alstQuality.GrpNo = Program.oGlobal.BagGroup +","+  Program.oGlobal.ProductGroup;
            alstQuality.objCmp = Program.MyCmp2;
            alstQuality.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        void alstQuality_SelIndexChanged()
        {

            ABM6_Item.Item item = new ABM6_Item.Item();
            // Reads the chosen quality item so its group can decide the sales type; nothing here
            // is caught.
            item = Program.ObjItemDL.ReadItem(long.Parse(alstQuality.SelId.ToString()));

            // DirectFlag "T" maps a product item to SalesCompany4 and a bag item to SalesCompany3;
            // any other flag maps them to SalesCompany2 and SalesCompany1. An item in neither
            // group leaves cmbSales unchanged.
            if (DirectFlag == "T")
            {
                if (item.GroupNo__IM_GrpNo == Program.oGlobal.ProductGroup)
                {
                    // The loop does not stop at a match, so if several entries carry the same
                    // value, the last one's text is set.
                    for (int i = 0; i < cmbSales.Items.Count; i++)
                    {
                        AmisysItem temp = new AmisysItem();
                        temp = (AmisysItem)cmbSales.Items[i];
                        if (temp.Value == Program.oGlobal.SalesCompany4)
                        {
                            // If setting Text changes the selection, cmbSales_SelectedIndexChanged
                            // runs, and for a new invoice it rebuilds the invoice number.
                            cmbSales.Text = temp.Text;
                        }
                    }
                }

                if (item.GroupNo__IM_GrpNo == Program.oGlobal.BagGroup)
                {
                    for (int i = 0; i < cmbSales.Items.Count; i++)
                    {
                        AmisysItem temp = new AmisysItem();
                        temp = (AmisysItem)cmbSales.Items[i];
                        if (temp.Value == Program.oGlobal.SalesCompany3)
                        {
                            cmbSales.Text = temp.Text;
                        }
                    }
                }
            }
            else
            {
                if (item.GroupNo__IM_GrpNo == Program.oGlobal.ProductGroup)
                {
                    for (int i = 0; i < cmbSales.Items.Count; i++)
                    {
                        AmisysItem temp = new AmisysItem();
                        temp = (AmisysItem)cmbSales.Items[i];
                        if (temp.Value == Program.oGlobal.SalesCompany2)
                        {
                            cmbSales.Text = temp.Text;
                        }
                    }
                }

                if (item.GroupNo__IM_GrpNo == Program.oGlobal.BagGroup)
                {
                    for (int i = 0; i < cmbSales.Items.Count; i++)
                    {
                        AmisysItem temp = new AmisysItem();
                        temp = (AmisysItem)cmbSales.Items[i];
                        if (temp.Value == Program.oGlobal.SalesCompany1)
                        {
                            cmbSales.Text = temp.Text;
                        }
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer's component container, which is only present when the form has
            // components needing disposal, and then lets the base form release its controls and
            // handle.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
