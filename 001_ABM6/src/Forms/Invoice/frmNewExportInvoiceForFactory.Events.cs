/*
 * Drives the item, tax and invoice-number fields of an export invoice form for a factory, mostly
 * through WinForms event handlers. Choosing a tax type fills the invoice types, choosing an
 * invoice type fills the sales accounts through fill_comboSales, choosing a sales account sets the
 * prefix and invoice numbers and fills the first tax combo, and choosing a first tax fills the
 * second. The two tax choices are written into fixed rows near the bottom of dataGridView1. Text
 * boxes open a modal frmList picker filled from keyword groups, or filter keystrokes. Each handler
 * catches its own exceptions, stores the text in the shared LogMessage field, shows it in a
 * message box and writes it to the exception log.
 */
using System;
using   System.Windows.Forms ; 
using   System.Collections.Generic;
using   System.Linq;
using   System.Reflection ; 

using   MySql.Data.MySqlClient ; 

using   ABM6_Reference;
using   ABM6_Item ; 
using   ABM6_Utilites ; 
using   ABM6_Invoice ; 
using   IxveRix ; 
using   ABM6_Voucher ; 
using   ABM6_Account ;
using   LorraTor ; 
using   ABM6_Quote ; 

using   ABM_6.Forms ; 
using   ABM_6.Forms.Voucher ; 
using   ABM_6.Forms.Invoice ; 

using   ClassLibrary1;
using   Weldano ; 
using   ObbeNix ; 
using   ExpandableGridView ; 
using   ABM_6.MDI;


namespace ABM_6.Forms.Invoice
{
    public partial class frmNewExportInvoiceForFactory : Form
    {
        private void alstItem_ShowList()
        {
            try
            {
                // The list pops up at the group box's left edge, 190 pixels below its top, at a
                // fixed size of 250 by 300.
                alstItem.X_Axis = gbContainer.Location.X ;
                alstItem.Y_Axis = gbContainer.Location.Y + 190;
                alstItem.W_Width = 250;
                alstItem.H_Height = 300;

                ABM6_Item.Item ItemBE = new ABM6_Item.Item();

                // If cmbGroup has no selection, Cd is null and the next line throws, so the catch
                // block reports the error and the list is left as it was.
                Weldano.AmisysItem Cd = (Weldano.AmisysItem)cmbGroup.SelectedItem;

                ItemBE.GroupNo__IM_GrpNo = System.Convert.ToInt32(Cd.Value);
                List<ABM6_Item.Item> ItemLst = new List<ABM6_Item.Item>();
                // Only the group number from ItemBE is used, passed with the "I" filter, so the
                // list holds the items of the chosen group.
                ItemLst = Program.ObjItemDL.comboItem(((ABM6_Item.baseItem)ItemBE).GroupNo__IM_GrpNo, "I");

                List<Weldano.AmisysItem> Items = new List<Weldano.AmisysItem>();
                // With no items the list is cleared and focus goes back to the group combo, so the
                // user can pick another group instead of seeing an empty list.
                if (ItemLst.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Items.Clear();
                    cmbGroup.Focus();
                    return;
                }
                for (int i = 0; i < ItemLst.Count; i++)
                {
                    // Each entry shows the item name and holds the item id as its value, converted
                    // to int, which is what alstItem.SelId later returns.
                    Items.Add(new Weldano.AmisysItem((ItemLst[i]).Name__IM_ItemName, System.Convert.ToInt32((ItemLst[i]).Id__IM_ItemId)));
                }
                alstItem.Items = Items;
            }
            catch (Exception ex)
            {
                // Every handler builds its error text the same way, as form name, method name
                // taken by reflection, exception message and source, so a log line shows where it
                // came from.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // CurrentCell is read, not e, so the check uses the cell that now has focus.
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int row = cell.RowIndex;
                  // The grid is editable only while the cell is in column 34, is not in the last
                  // row, and its row does not hold "I" in column 10. For example, column 34 of a
                  // row marked "I" stays read-only. A null value in column 10 makes ToString
                  // throw, and the catch block reports it.
                  if (col != 34 || row == RowCount - 1 || dataGridView1[10, row].Value.ToString() == "I") 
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item Item = new ABM6_Item.Item();

                // A SelId of 0 means nothing is selected, and then the rate box is cleared.
                if (alstItem.SelId != 0)
                {
                    Item = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    // A zero sale rate leaves whatever rate was already in the box, so a manually
                    // typed rate is kept.
                    if (Item.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = Item.SaleRate1__IM_SRate1.ToString();
                    }

                }
                else
                {
                    txtRate.Text = "";
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void frmNewExportInvoiceForFactory_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }



        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected entry's Value is the sales account id, which is used to read its
                // account detail.
                int selId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                AccountDetail AD = new AccountDetail();
                
                AD = Program.ObjInvoiceDL.Read(selId);
                txtPrefix.Text = AD.ContactPerson1__AD_CtPerson1;
                
                // The prefix is taken from the account's first contact person field, and that
                // prefix is what picks the next invoice number.
                string s = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(s));
                
      


                // The number goes through the text box as a string and back to int, so a
                // non-numeric result throws here and the catch block reports it, leaving
                // txtInvoiceNo unchanged.
                int vNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(vNo);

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
                // The current text is kept so it can be put back if the picker returns an empty
                // selection.
                string OldText = txtDeliveryAt.Text.ToString();

                frmList frmlist = new frmList();

                frmlist.strKeyCode = "DeliveryAt";

              
                // The key number 11 matches the keyword group passed to FillList below.
                frmlist.intKeyNo = 11;

              
                // Key values 65 to 90 are the letter keys A to Z, so a typed letter is handed to
                // the picker as its starting search text. Other keys open it with no search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }

                //call blocklist
                List<Keyword> KeywordLst = new List<Keyword>();
                KeywordLst = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> Items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeywordLst.Count; i++)
                {
                    // Each keyword's text is shown and its group number is kept as the entry's
                    // value.
                    Items.Add(new Weldano.AmisysItem((KeywordLst[i]).KeyValue__Z_KeyValue, (KeywordLst[i]).GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = Items;

                //callblocklist
                frmlist.X_Axis = gbContainer.Location.X + 175;
                // The picker is placed relative to the group box, 175 pixels right of it and 130
                // pixels below its top.
                frmlist.Y_Axis = gbContainer.Location.Y+130;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;

                // The picker is told whether Return opened it, so it can handle that case on its
                // own.
                if (e.KeyCode == Keys.Return) frmlist.EnterKeyPressed = true;
                else frmlist.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, so SelItem below is read only after
                // the user has chosen or closed the picker.
                frmlist.ShowDialog();
                //End of mandatory Block
                //Get Selected
                AmisysItem CurrentItem = frmlist.SelItem;
                // If the picker returns no SelItem, this line throws and the catch block reports
                // the error.
                txtDeliveryAt.Text = CurrentItem.Text;
                // Tab is sent so focus moves to the next field once a value is picked.
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    // An empty pick restores the text that was there before the key was pressed,
                    // so closing the picker does not wipe the field.
                    txtDeliveryAt.Text = OldText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //Get Company InitValue
                string strInv = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                // The picker opens only when the company INI file has Remarks2 set to "T" under
                // SalesInvoiceNew. The default "F" leaves the key to the text box as usual.
                if (strInv == "T")
                {
                    frmList frmlist = new frmList();

                    frmlist.strKeyCode = "Remarks";

                    // The key number 16 matches the keyword group that FillList reads below.
                    frmlist.intKeyNo = 16;

                    //if input text
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmlist.InputText = e.KeyCode.ToString();
                    }

                    //call blocklist
                    List<Keyword> KeywordLst = new List<Keyword>();
                    // The list is filled from keyword group 16, the intKeyNo above.
                    KeywordLst = Program.ObjKeywordDL.FillList(16);

                    List<Weldano.AmisysItem> Items = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < KeywordLst.Count; i++)
                    {
                        Items.Add(new Weldano.AmisysItem((KeywordLst[i]).KeyValue__Z_KeyValue, (KeywordLst[i]).GrpNo__Z_GrpNo));
                    }
                    frmlist.Myitems = Items;

                    //callblocklist
                    frmlist.X_Axis = 195;
                    // This picker opens at a fixed position of x 195, y 0, not relative to the
                    // group box. It is not told about the Return key.
                    frmlist.Y_Axis = 0;
                    frmlist.W_Width = 300;
                    frmlist.H_Height = 350;

                    frmlist.ShowDialog();
                    //End of mandatory Block
                    //Get Selected
                    AmisysItem CurrentItem = frmlist.SelItem;
                    // Unlike the delivery field, the old text is not restored here, so an empty
                    // pick clears the remarks.
                    txtRemarks.Text = CurrentItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
               
                    // The remarks can hold a size such as "12x5", and leaving the box turns it
                    // into a piece count.
                    string chck=txtItemRemarks.Text;
                    
                    if(chck.Contains("X") || chck.Contains("x")   || chck.Contains("*")  || chck.Contains("/") )
                    {
                        int loc=0;
                      int len=chck.Length;

                        		// The separator is searched for in this order: '*', '/', 'X', 'x'.
                        		// Only the first one found in this order is used, even if the text
                        		// holds several.
                        		if(chck.Contains("*"))
                        		{
                        		loc=chck.IndexOf('*');
                        		}
                        		else if(chck.Contains("/"))
                        		{
                        		loc=chck.IndexOf('/');
                        		}
                        		else if(chck.Contains("X"))
                        		{
                        		loc=chck.IndexOf('X');
                        		}
                        		else if(chck.Contains("x"))
                        		{
                        		loc=chck.IndexOf('x');
                        		}
                        int qty1=0;
                        int qty2=0;
                        		// For "12x5", loc is 2, so qty1 parses "12". A blank or
                        		// non-numeric side throws, and the catch block reports it, leaving
                        		// txtPcs unchanged.
                        		qty1=int.Parse(chck.Substring(0,loc).ToString());
                        		// The second number is everything after the separator. For "12x5",
                        		// that is the substring from index 3 with length 5 - 3 = 2, giving
                        		// "5"... with len 4 it is length 1, giving "5".
                        		qty2=int.Parse(chck.Substring((loc+1),(len-(loc+1))).ToString());

                        		// The two numbers are multiplied whatever the separator, so "12x5"
                        		// sets the pieces to "60".
                        		txtPcs.Text =( qty1 * qty2).ToString();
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
                // Whether a '.' may be typed depends on txtTermsOfPayment already holding one.
                // Once it does, only digits and Backspace get through.
                if (txtTermsOfPayment.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)(Keys.Back)))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    // With no '.' yet, one '.' is let through along with digits and Backspace. For
                    // example, "30" accepts '.', but "30.5" then blocks a second '.'.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)(Keys.Back)) && (e.KeyChar != '.'))
                        e.Handled = true;
                    else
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

        public void Fill_CmbInvType()
        {
            try
            {
                // The selected tax type's Value is its id, and that id picks which invoice types
                // are read.
                int TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                // The invoice type reader is built with Program.MyCmp2 before it reads anything.
                ABM6_Account.Defination.InvoiceType InvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);

                List<ABM6_Account.Defination.InvoiceType> InvLst = new List<ABM6_Account.Defination.InvoiceType>();
                // The combo is cleared before the read, so a failed or empty read leaves it empty,
                // not holding the types of the previous tax type.
                cmbInvType.Items.Clear();


                InvLst = InvoiceType.Read(TaxTypeId);
                if (InvLst.Count > 0)
                {
                    for (int i = 0; i < InvLst.Count; i++)
                    {
                        // Each invoice type shows its type text and holds its id as the value that
                        // cmbInvType_SelectedIndexChanged parses.
                        cmbInvType.Items.Add(new Weldano.AmisysItem((InvLst[i]).InvType__Z_InvType.ToString(), (InvLst[i]).Id__Z_Id));
                    }

                    if (cmbInvType.Items.Count > 0)
                    {
                        // The first invoice type is shown by default once the combo has items.
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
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

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both combos must have a selection. If either SelectedItem is null, the cast's
                // Value access throws and the catch block reports it.
                int TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int InvId = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());

                // The sales account list depends on both the tax type and the invoice type.
                fill_comboSales(TaxTypeId, InvId);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // This does the same prefix and invoice-number lookup as
                // cmbSales_SelectedIndexChanged, then also fills the first tax combo.
                int selId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                AccountDetail AD = new AccountDetail();
                AD = Program.ObjInvoiceDL.Read(selId);
                txtPrefix.Text = AD.ContactPerson1__AD_CtPerson1;
                string s = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(s));

                int vNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(vNo);

                // Value2 of the sales entry holds the tax account id, and Value3 holds the rate
                // passed on as the tax percentage.
                int idTax1 = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                double per1 = ((Weldano.AmisysItem)cmbSales.SelectedItem).Value3;
                string Vat1;
                // Only the tax type text "VAT" sends "O" as the VAT type. Every other tax type
                // sends "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    Vat1 = "O";
                }
                else
                {
                    Vat1 = "-";
                }
                Fill_CmbTax1(idTax1, per1, Vat1);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {

                cmbTax1.Items.Clear();
                string strInv = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                // An empty or missing SalesAccId is taken as 0.
                long ID;
                long.TryParse(strInv, out ID);

                // fill Tax Acc Code
                int retInt = 0;
                List<ABM6_Account.Account> TaxAccLst = new List<ABM6_Account.Account>();
                // The tax accounts are read first, though for "TaxFree" they are not shown.
                TaxAccLst = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);

                // A "TaxFree" tax type gets a single "---" entry with value 0 instead of any tax
                // account.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new Weldano.AmisysItem("---", 0));
                }
                else
                {
                    if (TaxAccLst.Count > 0)
                    {
                        for (int i = 0; i < TaxAccLst.Count; i++)
                        {
                            // retInt ends at the last account whose id equals the SalesAccId from
                            // the INI file, or stays 0 if none does. For example, with ids 5, 9
                            // and 12 and a SalesAccId of 9, retInt is 1 and the second account is
                            // shown.
                            if (ID == (TaxAccLst[i]).Id__AM_AccId)
                            {
                                retInt = i;
                            }
                            // The tax percentage is stored in the entry, so
                            // cmbTax1_SelectedIndexChanged can read it back as Value2.
                            cmbTax1.Items.Add(new Weldano.AmisysItem((TaxAccLst[i]).Name__AM_AccName.ToString(), (TaxAccLst[i]).Id__AM_AccId, "0", (TaxAccLst[i]).AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                if (cmbTax1.Items.Count > 0)
                {
                    // retInt is always a valid index here: it is either 0 or an index set inside
                    // the loop over the same list the items came from.
                    cmbTax1.Text = cmbTax1.Items[retInt].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {

                cmbTax2.Items.Clear();
                // The same INI key, SalesAccId, decides the default entry here as in Fill_CmbTax1.
                string strInv = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                long ID;
                long.TryParse(strInv, out ID);

                // fill Tax Acc Code
                int retInt = 0;
                List<ABM6_Account.Account> TaxAccLst = new List<ABM6_Account.Account>();
                TaxAccLst = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                // Second-tax accounts are listed only for "VAT". Every other tax type gets the
                // single "---" entry.
                if (cmbtaxtype.Text == "VAT")
                {
                    if (TaxAccLst.Count > 0)
                    {
                        for (int i = 0; i < TaxAccLst.Count; i++)
                        {
                            if (ID == (TaxAccLst[i]).Id__AM_AccId)
                            {
                                retInt = i;
                            }
                            // As in the first tax combo, the account name is shown and its tax
                            // percentage is kept for the grid.
                            cmbTax2.Items.Add(new Weldano.AmisysItem((TaxAccLst[i]).Name__AM_AccName.ToString(), (TaxAccLst[i]).Id__AM_AccId, "", (TaxAccLst[i]).AccDetails.TaxPer__AD_TaxPer));
                        }
                    }

                }
                else
                {
                    cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0));
                }
                if (cmbTax2.Items.Count > 0)
                {
                    // With only the "---" entry, retInt stays 0, so that entry is shown.
                    cmbTax2.Text = cmbTax2.Items[retInt].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
               // The chosen first-tax account id decides which second-tax accounts are read. The
               // VAT type "O" is always sent here.
               int idTax1 = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
               string Vat2="O";
                Fill_CmbTax2( idTax1,Vat2);
                if (cmbTax1.Text != null)
                {
                    // The first tax row sits 14 rows above the end of the grid. With 20 rows that
                    // is row 6, and its column 3 gets the account name. Fewer than 14 rows gives a
                    // negative index, which throws and is reported.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    // Column 34 of that row gets the tax percentage, the same column that
                    // dataGridView1_CellEnter lets the user edit.
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click_1(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtSuffix_TextChanged(object sender, EventArgs e)
        {

        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        private void label27_Click(object sender, EventArgs e)
        {

        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void txtPaymentTerms_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstBags_ShowList()
        {
            try
            {
                // Unlike the item list, this list is placed relative to its own location, 150
                // pixels right and 80 pixels down, at 300 by 400.
                alstBags.X_Axis = alstBags.Location.X + 150;
                alstBags.Y_Axis = alstBags.Location.Y + 80;
                alstBags.W_Width = 300;
                alstBags.H_Height = 400;

                ABM6_Item.Item ItemBE = new ABM6_Item.Item();

                // A missing cmbGroup selection still throws here, before the bag list loads.
                Weldano.AmisysItem Cd = (Weldano.AmisysItem)cmbGroup.SelectedItem;

                ItemBE.GroupNo__IM_GrpNo = System.Convert.ToInt32(Cd.Value);
                List<ABM6_Item.Item> ItemLst = new List<ABM6_Item.Item>();
                // The bag list always comes from the bag group held in Program.oGlobal, not from
                // the group chosen in cmbGroup.
                ItemLst = Program.ObjItemDL.comboItem(long.Parse(Program.oGlobal.BagGroup.ToString()), "I");//Select Bag Items

                List<Weldano.AmisysItem> Items = new List<Weldano.AmisysItem>();
                if (ItemLst.Count == 0)
                {
                    // An empty bag group shows the same warning as the item list and sends focus
                    // back to cmbGroup.
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstBags.Items.Clear();
                    cmbGroup.Focus();
                    return;
                }

                for (int i = 0; i < ItemLst.Count; i++)
                {
                    Items.Add(new Weldano.AmisysItem((ItemLst[i]).Name__IM_ItemName, System.Convert.ToInt32((ItemLst[i]).Id__IM_ItemId)));
                }
                alstBags.Items = Items;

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
                ABM6_Account.Account Account = new ABM6_Account.Account();

                // Only a positive SelId reads the agent account, so with no selection the
                // commission box keeps its current text.
                if (alstAgent.SelId > 0)
                {
                    Account = Program.ObjAccountDL.ReadAccountNew((long)alstAgent.SelId);
                    // The commission is copied only when the account has one, so an agent without
                    // one leaves the previous value in the box.
                    if (Account.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = Account.AccDetails.Comm__AD_Comm.ToString();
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

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {
                    // The second tax row is 13 rows above the end of the grid, the row just below
                    // the first tax row. With 20 rows that is row 7.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    // Column 34 gets the second tax account's percentage, taken from Value2.
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgentComPer_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtBagsItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The field itself is passed by reference, so KeyPressValidation gets the control
                // and the key event together.
                KeyPressValidation(ref txtBagsItem, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

       

        private void alstBags_Load(object sender, EventArgs e)
        {

        }

       

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void dataGridView1_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox1_Enter_1(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // The button runs the grid's double-click handler, passing the button as the
                // sender.
                dataGridView1_DoubleClick(sender, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void textBox1_TextChanged_1(object sender, EventArgs e)
        {

        }

        private void label20_Click(object sender, EventArgs e)
        {

        }

        private void label21_Click(object sender, EventArgs e)
        {

        }

        private void label28_Click(object sender, EventArgs e)
        {

        }

        private void label18_Click(object sender, EventArgs e)
        {

        }

        private void label25_Click(object sender, EventArgs e)
        {

        }



        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The invoice number box accepts only the digits 0 to 9 and Backspace. Every other
                // typed key is dropped.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)(Keys.Back)))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int row = cell.RowIndex;

                // The editing control can be reused from cell to cell, so both handlers are
                // removed first to stop them from stacking up.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // The condition passes for column 34, for the last row, or for any row whose
                // column 10 is not "I". Only columns 3 and 34 then get a handler, so other columns
                // keep the control's default key handling.
                if (col == 34 || row == RowCount - 1 || dataGridView1[10, row].Value.ToString() != "I")
                {
                    if (col == 3)
                    {
                        // A handler is added each time a cell goes into edit mode, and any
                        // earlier one is removed above.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (col == 34)
                    {
                        // Column 34 gets the digit check used for invoices, while column 3 accepts
                        // any key.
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

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            // The order date follows every change of the invoice date, so any order date set
            // separately is overwritten whenever the invoice date changes.
            dtpOrderDate.Value = dtpDate.Value;
     
        }


        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when called from Dispose() and the container exists, and
            // then the base form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }

}
