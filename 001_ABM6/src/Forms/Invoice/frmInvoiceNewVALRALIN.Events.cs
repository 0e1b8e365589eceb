/*
 * Event handlers for an invoice entry form. Enter keystrokes become Tab so focus moves on, and the
 * Transport, DeliveryAt and Category boxes open a modal frmList picker filled from a keyword list,
 * then write the chosen text back. Choosing an item fills txtRate from a rate source picked by the
 * ItemRateType INI setting, choosing an agent fills the commission, and changing cmbSales
 * regenerates the invoice numbers through Get_InvNo. Most handlers share one error pattern that
 * builds LogMessage, shows it and writes it to the global exception log. On close, the global
 * selected ids are cleared and Program.frmZInvoiceNew is replaced with a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;
using Weldano;
using ABM_6.MDI;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Account;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewVALRALIN : Form
    {       

        /// <summary>
        /// Form-level KeyPress handler: character 13 is the carriage return that Enter produces,
        /// and sending "{TAB}" moves focus to the next control in tab order, so users can step
        /// through the fields with Enter.
        /// </summary>
        private void frmInvoiceNewVALRALIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                // The message carries the form name and, through reflection, the name of the
                // running method, so each log entry shows where it came from. The exception is
                // shown, logged and then swallowed, so the event returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same Enter-to-Tab behaviour for the customer list control, so Enter inside it also
        /// advances focus.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       

     

        private void cmbGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }



        private void alstDesign_Load(object sender, System.EventArgs e)
        {

        }

        private void txtMeterQty_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void alstItem_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Prepares the item list before it is shown: it is placed relative to gbWork and
        /// restricted to the group selected in cmbGroup. If cmbGroup has no selection, the cast
        /// gives null and reading Value throws, which the catch reports.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The search mode comes from the company INI file, section "Common", key
                // "ItemFilter", with "false" passed as the fallback argument, so each company can
                // set it on its own.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                      " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, System.EventArgs e)
        {

        }




        /// <summary>
        /// Runs on every cell entry and switches the whole grid between read-only and editable, so
        /// only the cell just entered decides whether typing is allowed.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
           
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int iTotalRows = dataGridView1.Rows.Count;
                int iColIndex = oCell.ColumnIndex;
                int iRowIndex = oCell.RowIndex;
                
                // The grid becomes editable only when all three hold: the column is 34, the row is
                // not the last one, and column 10 of that row is not "I". Example with 5 rows:
                // entering row 2, column 34 with column 10 = "S" makes it editable. The same cell
                // with column 10 = "I" makes it read-only, and so does row 4, the last row,
                // whatever column 10 holds. If column 10 has a null Value, ToString throws and the
                // catch reports it.
                if (!((iColIndex == 34) && (iRowIndex != iTotalRows - 1 && dataGridView1[10, iRowIndex].Value.ToString() != "I")))
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
         
        }

        private void cmbGroup_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in txtTransport opens the Transport picker. The current text is saved
        /// first so it can be restored when the picker returns an empty choice.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string txtname = txtTransport.Text.ToString();
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;

                // The second check below repeats this test on KeyCode and sets InputText for
                // letters A–Z (codes 65–90) or clears it otherwise, so its result is what frmList
                // receives. Example: pressing R (82) passes "R" as the starting filter, and
                // pressing Enter passes "".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText =  e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                // Keyword list 12 is loaded, and each keyword becomes an AmisysItem pairing its
                // KeyValue text with its GrpNo for display in the picker.
                List<ABM6_Item.Keyword> keys = new List<ABM6_Item.Keyword>();
                keys = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> myList = new List<AmisysItem>();

                for (int i = 0; i < keys .Count; i++)
                {
                    myList.Add(new AmisysItem(keys [i].KeyValue__Z_KeyValue, keys [i].GrpNo__Z_GrpNo ));
                }
                frm.Myitems = myList;

                // The popup opens near the transport box: horizontally offset from gbWork and
                // vertically just above txtTransport, with a fixed 320×350 size.
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // Tells the picker whether it was opened by Enter rather than by a typed letter,
                // so it can act on that difference.
                if (e.KeyCode == Keys.Enter) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;

                
                // ShowDialog blocks until the picker closes. SelItem must therefore be read after
                // this call and before Dispose.
                frm.ShowDialog();


                AmisysItem oli = frm.SelItem;
                frm.Dispose();
                // The chosen text replaces the box contents and Tab moves on. If the choice has
                // empty text, the text saved at the start is put back, so closing the picker
                // without a choice keeps the old value. If SelItem is null, reading Text throws
                // and the catch reports it.
                txtTransport.Text = oli.Text;
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = txtname.ToString();
                }

            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }


      
        /// <summary>
        /// Runs when the item list selection changes. The selected id is always copied to the
        /// global SelectedItemId, but the rate is only looked up for ids above zero.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {

            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item MyItem=new ABM6_Item.Item ();
                    RateList Rate= new RateList();
                    
                    // ItemRateType in the company INI section "SalesInvoiceNew" picks the rate
                    // source: "5" uses the rate list chosen in cmbratelist, "2" the selected
                    // customer, "4" the selected agent, and "1" (the fallback passed) the item
                    // master. Any other value leaves txtRate as it was. The checks are separate
                    // ifs, but RateType holds one value, so at most one branch runs.
                    string RateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long SelectedId;

                    if (RateType == "5")                    
                    {
                        SelectedId = 0;
                        // Throws if cmbratelist has no selection, and the catch reports it.
                        SelectedId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        Rate = Program.ObjRateListDL.ReadItemInvoice(SelectedId, alstItem.SelId);


                        // For the rate-list based sources a non-zero specific rate wins, otherwise
                        // the master rate is used. Example: Rate__R_Rate = 0 and MasterRate = 120
                        // give txtRate "120", while Rate__R_Rate = 95 gives "95".
                        if (Rate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = Rate.Rate__R_Rate.ToString(); ;
                        }
                      
                        if (Rate.Rate__R_Rate == 0 )
                        {
                             txtRate.Text = Rate.MasterRate.ToString(); ;
                        }
                    }

                    if (RateType == "2")
                    {
                        // Uses the selected customer's id as the key for the rate lookup, so a
                        // customer-specific rate applies when one exists.
                        SelectedId = alstcustomerNew.SelId ;
                        Rate = Program.ObjRateListDL.ReadItemInvoice(SelectedId, alstItem.SelId);
                        if (Rate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = Rate.Rate__R_Rate.ToString(); ;
                        }

                        if (Rate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = Rate.MasterRate.ToString(); ;
                        }


                    }
                    if (RateType == "4")
                    {
                        // Uses the selected agent's id as the key for the rate lookup.
                        SelectedId = alstAgent.SelId;
                        Rate = Program.ObjRateListDL.ReadItemInvoice(SelectedId, alstItem .SelId );
                        if (Rate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = Rate.Rate__R_Rate.ToString(); ;
                        }
                        
                        if (Rate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = Rate.MasterRate.ToString(); ;
                        }

                    }
                    if (RateType == "1")
                    {
                        // Reads the full item record and uses its first sale rate. When that rate
                        // is zero, txtRate keeps whatever value it already had.
                        MyItem = Program.ObjItemDL.ReadItem((long)Convert.ToInt64(alstItem.SelId));
                        if (MyItem.SaleRate1__IM_SRate1 != 0)
              
                        {
                            txtRate.Text = MyItem.SaleRate1__IM_SRate1.ToString();
                        }




                    }


                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void groupBox1_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Prepares the account list for this field: it is placed to the right of gbWork and filled
        /// with the accounts of the global GrpHaste group each time it is shown, so newly added
        /// accounts appear.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;

                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        private void frmInvoiceNewVALRALIN_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// A new sales type means a new prefix and numbering series, so the invoice numbers are
        /// rebuilt. Get_InvNo has no error handling of its own, so its exceptions are caught here.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds the invoice numbers from the selected sales type. Its Text2 becomes the prefix,
        /// GetInvNoTypeWise gives the next number for that prefix, and GetInvoiceNumber turns that
        /// number into the displayed invoice number, which the bale number copies. Callers must
        /// handle exceptions: a null cmbSales selection or a non-numeric txtInvNo throws.
        /// </summary>
        public void Get_InvNo()
        {

           string strPrefixname = ((AmisysItem)cmbSales.SelectedItem ).Text2.ToString();
           txtPrefix.Text =  strPrefixname;
           string Prefix = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Prefix));

            // The number is read back from txtInvNo, so it must convert to an Int32. A non-numeric
            // or too-large value throws.
            int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();

        }


        /// <summary>
        /// Opens the DeliveryAt picker from keyword list 11 in the same way as the Transport
        /// picker. Here InputText is set only for letters A–Z, so for other keys frmList keeps its
        /// own default. No window title is set.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string txtname = txtDeliveryAt.Text.ToString();
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                
                frm.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> keys = new List<ABM6_Item.Keyword>();
                keys = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> myList = new List<AmisysItem>();

                for (int i = 0; i < keys.Count; i++)
                {
                    myList.Add(new AmisysItem(keys[i].KeyValue__Z_KeyValue, keys[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = myList;


                // Places the popup at a fixed offset inside gbWork rather than relative to the
                // text box.
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Enter) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;

                frm.ShowDialog();

                AmisysItem oli = frm.SelItem;
                frm.Dispose();
                txtDeliveryAt.Text = oli.Text;
                SendKeys.Send("{TAB}");
                // Restores the text saved at entry when the picker returns an empty selection.
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = txtname.ToString() ;
                }

            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

           
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            { 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);                
            }

        }

        /// <summary>
        /// Lets only the digits 0–9 (codes 48–57) and backspace (8) through. Setting Handled to
        /// true drops the keystroke. Example: '5' (53) is accepted, while '-' (45) and '.' (46) are
        /// rejected.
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
                    e.Handled = false;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Keeps the last character typed into txtTransport in the form field
                // stringKeyValue.
                stringKeyValue = e.KeyChar.ToString();
            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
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

        /// <summary>
        /// Uses the same digit-and-backspace filter as txtpymtdays, so invoice numbers can only be
        /// typed as digits.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {


                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMeterQty_TextChanged_1(object sender, System.EventArgs e)
        {

        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// When a cell editor appears, a key filter is attached to it by column: column 3 uses
        /// AmiGridView.AllowAll and column 34 uses AmiGridView.CheckKeyDigitForInvoice. Other
        /// columns get no filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int iTotalRows = dataGridView1.Rows.Count;
                int iColIndex = oCell.ColumnIndex;
                int iRowIndex = oCell.RowIndex;
                // This test uses OR, unlike the AND test in CellEnter. Column 34 always passes,
                // and any column passes on the last row or when column 10 is not "I". Example:
                // column 3 on a middle row whose column 10 is "I" fails, so no filter is attached.
                if (iColIndex == 34 || iRowIndex == iTotalRows - 1 || dataGridView1[10, iRowIndex].Value.ToString() != "I")

                {
                    switch (iColIndex)
                    {
                        case 3:
                            e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                            break;
                        case 34:
                            e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                      
                            break;

                            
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

        /// <summary>
        /// Places the customer list below the top of gbWork and restricts it to the global customer
        /// group, with the shared company object passed in for its lookups.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            
                
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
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

        /// <summary>
        /// Delegates to the form's shared KeyPressValidation, passing the text box by ref, so the
        /// same rule applies here as in txtNetPer.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// When an agent with a positive id is selected, the account is read and its commission
        /// fills txtAgentComPer. A zero or negative id does nothing.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long SelectedAgentId = alstAgent.SelId;
                if (SelectedAgentId > 0)
                {

                    ABM6_Account.Account MyAgent = new ABM6_Account.Account();
                    MyAgent = Program.ObjAccountDL.ReadAccountNew(SelectedAgentId);
                    // With no commission stored, the box keeps its previous value rather than
                    // being cleared.
                    if (MyAgent.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = MyAgent.AccDetails.Comm__AD_Comm.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            


        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the invoice date copies it into the challan, LR and order date pickers. Any of
        /// those dates set earlier is overwritten, but each can still be changed afterwards.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.dtpChallanDate.Value = this.dtpDate.Value;
                this.dtpLrDate.Value = this.dtpDate.Value;
                this.dtpOrderDate.Value = this.dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the Category picker from keyword list 25. It follows the DeliveryAt pattern:
        /// InputText is set only for letters A–Z, and the popup is placed at a fixed offset inside
        /// gbWork.
        /// </summary>
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            
            try
            {
                string txtname = txtCategory.Text.ToString();
                frmList frm = new frmList();
                frm.strKeyCode = "Category";
                frm.intKeyNo = 25;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> keys = new List<ABM6_Item.Keyword>();
                keys = Program.ObjKeywordDL.FillList(25);

                List<AmisysItem> myList = new List<AmisysItem>();

                for (int i = 0; i < keys.Count; i++)
                {
                    myList.Add(new AmisysItem(keys[i].KeyValue__Z_KeyValue, keys[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = myList;

                frm.X_Axis = gbWork.Location.X + 200;
                frm.Y_Axis = gbWork.Location.Y + 165;       
                frm.W_Width = 320;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Enter) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;

                frm.ShowDialog();

                AmisysItem oli = frm.SelItem;
                frm.Dispose();
                txtCategory.Text = oli.Text;
                SendKeys.Send("{TAB}");
                // An empty choice puts back the category text saved at entry.
                if (txtCategory.Text.Length == 0)
                {
                    txtCategory.Text = txtname.ToString();
                }

            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                                       " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        
        }

        private void label30_Click(object sender, EventArgs e)
        {

        }

        private void txtPymtD_TextChanged(object sender, EventArgs e)
        {

        }

        private void label31_Click(object sender, EventArgs e)
        {

        }

        private void txtNetPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Has no try/catch, so an exception from KeyPressValidation is not reported by this
            // handler's own pattern.
            KeyPressValidation(ref txtNetPer, e);
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent ids kept in the global state, so later
        /// forms do not see the selections made here. A new instance is then stored in
        /// Program.frmZInvoiceNew, so the next opening uses a fresh form rather than the one just
        /// closed.
        /// </summary>
        private void frmInvoiceNewVALRALIN_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceNewVALRALIN();	
        }


    }



}
