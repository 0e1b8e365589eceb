/*
 * Handles the input events of a factory sales invoice form. It fills pick lists for delivery
 * places, remarks, drivers, transport and bag items, copies rates, commissions and names from the
 * chosen item or account into text boxes, and filters keystrokes in number fields. The header
 * combos form a cascade: a tax type selection refills the invoice types, an invoice type selection
 * refills the sales accounts through fill_comboSales, a sales account selection sets the invoice
 * prefix and number and refills the first tax combo, and a first tax selection refills the second.
 * Both tax selections also write the account name and a code into rows counted back from the end
 * of dataGridView1. Every handler with a try block catches any exception, shows it and writes it
 * to the exception log, so a failure stops the rest of that handler but not the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using ObbeNix;
using ABM6_Account.Defination;
using ABM6_Item;
using System.Linq;
using System.Reflection;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceForFactory : Form
    {

        /// <summary>
        /// Runs when the item list selection changes. An id of 0 means no item, so the rate box is
        /// cleared; otherwise the item is read and its first sale rate is shown. A stored rate of 0
        /// leaves the rate box as it is, so a rate typed by hand or left from the previous item
        /// stays in place.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                if (alstItem.SelId != 0)
                {

                    // SelId is converted through its string form to the long that ReadItem takes.
                    objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                    if (objItem.SaleRate1__IM_SRate1 != 0)
                    {

                        txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();

                    }



                }
                else
                {

                    txtRate.Text = "";

                }


            }
            catch (Exception ex)
            {
                // The message holds the form name, the failing method's name from reflection, the
                // exception text and its source. It is shown to the user and written to the
                // exception log, and the handler then ends with any fields it had already set left
                // as they are.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void frmNewInvoiceForFactory_KeyDown(object sender, KeyEventArgs e)
        {

           

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does the prefix and invoice number steps of cmbSales_SelectedIndexChanged_1 without
        /// refreshing the tax combos.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The Value of the selected entry is the sales account id; with no selection the
                // cast yields null and reading Value throws, which the catch reports.
                int intSalesAcId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                AccountDetail objAccountDetail = new AccountDetail();
                objAccountDetail = Program.ObjInvoiceDL.Read(intSalesAcId);
                // The account's first contact person field is used as the invoice prefix, and that
                // prefix is what GetInvNoTypeWise is asked about.
                txtPrefix.Text = objAccountDetail.ContactPerson1__AD_CtPerson1;

                string TypeRef = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(TypeRef));
               
                // The number is read back from the text box it was just written to, so it must
                // come back as digits; a non-numeric result throws FormatException and leaves
                // txtInvoiceNo unchanged.
                int invno = Convert.ToInt32(txtInvNo.Text.ToString());
                
                // GetInvoiceNumber turns the plain number into the text shown as the invoice
                // number.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invno);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// On a key press in txtDeliveryAt, opens the keyword picker filled from keyword group 11
        /// and writes back the chosen text.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Saved so the earlier text can be put back when the picker returns an empty
                // choice.
                string strdelivery = txtDeliveryAt.Text.ToString();

                AmisysItem objAmiItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                // Key values 65 to 90 are the letter keys A to Z, and the pressed letter is handed
                // to the picker as its starting text. Other keys, such as Enter or digits, open it
                // with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {

                    frm.InputText = e.KeyCode.ToString();

                }



                List<Keyword> KeywordList = new List<Keyword>();

                KeywordList = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> Myitems = new List<AmisysItem>();

                for (int u = 0; u < KeywordList.Count; u++)
                {
                    // Each keyword becomes an entry with the keyword text for display and its
                    // group number as value.
                    Myitems.Add(new AmisysItem(KeywordList[u].KeyValue__Z_KeyValue, KeywordList[u].GrpNo__Z_GrpNo));

                }

                frm.Myitems = Myitems;


                // The picker is placed relative to the gbWork group box, 725 pixels right and 15
                // down from its corner, at a fixed size of 280 by 350.
                frm.X_Axis = gbWork.Location.X + 725;
                frm.Y_Axis = gbWork.Location.Y + 15;
                frm.W_Width = 280;
                frm.H_Height = 350;

                if (e.KeyCode == Keys.Enter)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen or left it.
                frm.ShowDialog();

                objAmiItem = frm.SelItem;
                txtDeliveryAt.Text = objAmiItem.Text;

                // SendKeys.Send only queues the Tab, so the restore below still runs before focus
                // moves on.
                SendKeys.Send("{TAB}");

                // An empty choice would otherwise wipe the field, so the text saved on entry is
                // put back; for example "Works" stays "Works" when the picker returns an entry
                // with empty text.
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = strdelivery.ToString();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

      

    

        /// <summary>
        /// Opens a keyword picker for remarks only when the company INI file enables it.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Remarks2 in the SalesInvoiceNew section defaults to "F" when missing, and only
                // the exact value "T" turns the picker on; any other value leaves txtRemarks as a
                // plain text box.
                string stroption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");

                if (stroption == "T")
                {
                    AmisysItem objAmiItem;
                    MDI.frmList frm = new MDI.frmList();
                    frm.strKeyCode = "Remarks";
                    frm.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {

                        frm.InputText = e.KeyCode.ToString();

                    }

                    List<Keyword> KeywordList = new List<Keyword>();

                    // Keyword group 16 is loaded here, the group set as intKeyNo, as delivery
                    // places use 11 for both.
                    KeywordList = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> Myitems = new List<AmisysItem>();

                    for (int u = 0; u < KeywordList.Count; u++)
                    {
                        Myitems.Add(new AmisysItem(KeywordList[u].KeyValue__Z_KeyValue, KeywordList[u].GrpNo__Z_GrpNo));

                    }

                    frm.Myitems = Myitems;

                    // The remarks picker has the fixed position 195, 0 rather than one taken from
                    // gbWork, and unlike the delivery picker it is not told whether Enter was
                    // pressed.
                    frm.X_Axis = 195;
                    frm.Y_Axis = 0;
                    frm.W_Width = 300;
                    frm.H_Height = 350;
                    frm.ShowDialog();

                    objAmiItem = frm.SelItem;
                    // Unlike the delivery field, an empty choice is written here as it is, so
                    // txtRemarks is cleared.
                    txtRemarks.Text = objAmiItem.Text;

                    SendKeys.Send("{TAB}");
                }
                else
                {

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// When the item remarks hold a size such as "3x4", the two numbers are multiplied and the
        /// product becomes the piece count.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string strdata = txtItemRemarks.Text;
                // Only one separator is used. '*' is looked for first, then '/', then 'X', then
                // 'x', and the first occurrence of that character splits the text.
                if (strdata.Contains('X') == true || strdata.Contains('x') == true || strdata.Contains('*') == true || strdata.Contains('/') == true)
                {
                    int indmul;
                    int ind2 = strdata.Length; ;
                    if (strdata.Contains('*') == true)
                    {
                        indmul = strdata.IndexOf('*');
                    }
                    else if (strdata.Contains('/') == true)
                    {
                        indmul = strdata.IndexOf('/');
                    }
                    else if (strdata.Contains('X') == true)
                    {
                        indmul = strdata.IndexOf('X');
                    }
                    else
                    {
                        indmul = strdata.IndexOf('x');
                    }

                    int x = 0;
                    int y = 0;

                    // Both sides must parse as integers, so text like "3x4cm" or "2x3x4" throws.
                    // The error is shown and txtPcs keeps its old value.
                    x = int.Parse(strdata.Substring(0, indmul).ToString());
                    // The right part runs from just after the separator to the end of the text.
                    // For "12*5" the separator is at index 2, so y is the substring of length 4 -
                    // 3 = 1, "5", and txtPcs becomes 60.
                    y = int.Parse(strdata.Substring(indmul + 1, ind2 - (indmul + 1)).ToString());

                    // Every separator, '/' included, leads to this same multiplication.
                    txtPcs.Text = (x * y).ToString();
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
        /// Lets through digits and backspace (character 8), and a '.' only while txtTermsOfPayment
        /// has none yet, so the text holds at most one decimal point. Setting Handled to true stops
        /// the character from reaching the box. For example, with "30" a '.' is accepted, and with
        /// "30.5" a second '.' is dropped. Other control characters are dropped too.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtTermsOfPayment.Text.Contains('.'))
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
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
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
        /// Reloads cmbInvType with the invoice types stored for the tax type selected in
        /// cmbtaxtype, and picks the first one.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                // The Value of the selected tax type entry is its id, which chooses the invoice
                // types that are read.
                int itemid = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                ABM6_Account.Defination.InvoiceType objInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);

                List<ABM6_Account.Defination.InvoiceType> InvList = new List<ABM6_Account.Defination.InvoiceType>();

                // The combo is cleared before the read, so a read that throws or returns no types
                // leaves it empty with no invoice type selected.
                cmbInvType.Items.Clear();
                InvList = objInvType.Read(itemid);


                if (InvList.Count > 0)
                {
                    for (int i = 0; i < InvList.Count; i++)
                    {
                        // Each entry shows the type name and carries its id, which
                        // cmbInvType_SelectedIndexChanged later reads as Value.
                        cmbInvType.Items.Add(new AmisysItem(InvList[i].InvType__Z_InvType.ToString(), InvList[i].Id__Z_Id));

                    }

                    if (cmbInvType.Items.Count > 0)
                    {
                        // The first entry is chosen by setting the combo text to its display text.
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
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

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Fill_CmbInvType catches and reports its own errors, so this catch only sees
                // failures outside it.
                Fill_CmbInvType();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Needs a selection in both cmbtaxtype and cmbInvType; their two ids together choose the
        /// sales accounts that fill_comboSales loads.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int itemid = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int invtypeid = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());

                fill_comboSales(itemid, invtypeid);

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Sets the invoice prefix and number from the chosen sales account, then refills the first
        /// tax combo for that account.
        /// </summary>
        private void cmbSales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                int intSalesAcId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                AccountDetail objAccountDetail = new AccountDetail();
                objAccountDetail = Program.ObjInvoiceDL.Read(intSalesAcId);
                txtPrefix.Text = objAccountDetail.ContactPerson1__AD_CtPerson1;

                string TypeRef = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(TypeRef));
               
                int invno = Convert.ToInt32(txtInvNo.Text.ToString());
                
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invno);


                // Besides the account id in Value, each sales entry carries a tax type id in
                // Value2 and a tax percentage in Value3, and these choose the accounts listed in
                // cmbTax1.
                int taxtypeid = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                double taxper = ((AmisysItem)cmbSales.SelectedItem).Value3;

                string isFlag;

                // The text of cmbtaxtype decides the flag: exactly "VAT" gives "O", and any other
                // text, "TaxFree" included, gives "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    isFlag = "O";
                }
                else
                {
                    isFlag = "-";
                }

                Fill_CmbTax1(taxtypeid, taxper, isFlag);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists the first tax accounts for a tax type, percentage and flag, and preselects the one
        /// named in the INI file.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)        
        {
            
            try
            {
                cmbTax1.Items.Clear();

                // SalesAccId from the INI file is the account to preselect. If no tax account has
                // that id, selectedindex stays 0 and the first entry is shown. A value that does
                // not convert to a number, or a missing entry, is treated as 0.
                string stroption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");

                long grpno;
                long.TryParse(stroption, out grpno);

                int selectedindex = 0;
                List<ABM6_Account.Account> TaxAcList = new List<ABM6_Account.Account>();
                TaxAcList = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);

                // For "TaxFree" the combo gets only a "---" entry with id 0, whatever ReadTax1Acc
                // returned.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                }
                else
                {

                    if (TaxAcList.Count > 0)
                    {
                        for (int i = 0; i < TaxAcList.Count; i++)
                        {
                            // If several accounts share the INI id, the last one wins. With ids 5,
                            // 9 and 12 and an INI value of 9, selectedindex becomes 1 and the
                            // second name is shown.
                            if (grpno == TaxAcList[i].Id__AM_AccId)
                            {
                                selectedindex = i;
                            }
                            // Each entry carries the account id as Value, "0" as Value2 and the
                            // account's tax percentage as Value3. cmbTax1_SelectedIndexChanged
                            // later copies that Value2 into column 34 of the grid.
                            cmbTax1.Items.Add(new AmisysItem(TaxAcList[i].Name__AM_AccName.ToString(), TaxAcList[i].Id__AM_AccId, "0", TaxAcList[i].AccDetails.TaxPer__AD_TaxPer));
                        }

                    }
                }
                // selectedindex always lies within the added items, because it is set only in the
                // loop that adds them and stays 0 for the single TaxFree entry. With no accounts
                // and a type other than "TaxFree", the combo stays empty and nothing is selected.
                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[selectedindex].ToString();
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
        /// Lists the second tax accounts for a given id and flag, the reverse of Fill_CmbTax1. Only
        /// the "VAT" tax type gets real accounts; every other type gets a single "---" entry with
        /// id 0.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            
            try
            {
                cmbTax2.Items.Clear();

                // The same SalesAccId entry used for cmbTax1 preselects an account here, with the
                // same rules for a missing or non-numeric value.
                string stroption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");

                long grpno;
                long.TryParse(stroption, out grpno);

                int selectedindex = 0;
                List<ABM6_Account.Account> TaxAcList = new List<ABM6_Account.Account>();
                TaxAcList = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);

                if (cmbtaxtype.Text == "VAT")
                {
                    if (TaxAcList.Count > 0)
                    {
                        for (int i = 0; i < TaxAcList.Count; i++)
                        {

                            if (grpno == TaxAcList[i].Id__AM_AccId)
                            {
                                selectedindex = i;
                            }

                            // Value2 is an empty string here, not "0" as in cmbTax1, and
                            // cmbTax2_SelectedIndexChanged copies it into column 34.
                            cmbTax2.Items.Add(new AmisysItem(TaxAcList[i].Name__AM_AccName.ToString(), TaxAcList[i].Id__AM_AccId, "",TaxAcList[i].AccDetails.TaxPer__AD_TaxPer));
                        }


                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                }
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[selectedindex].ToString();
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
        /// Refills cmbTax2 from the chosen first tax account, and writes that account into the grid
        /// row used for the first tax.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try {
                int itempid = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string categoryid = "O";

                // The selected account id is passed as the tax type id of Fill_CmbTax2, always
                // with the flag "O".
                Fill_CmbTax2(itempid, categoryid);

                if (cmbTax1.Text != null)
                {
                    // The row is counted back from the end of the grid, fourteen before
                    // Rows.Count, so which row it is depends on the total row count. A grid with
                    // fewer than 14 rows gives a negative index, which throws and is reported.
                    // Column 3 receives the account name and column 34 the Value2 set when the
                    // combo was filled.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Sets where and how large the driver list opens, relative to gbWork, and fills it with
        /// the accounts of the driver group from the global settings.
        /// </summary>
        private void alstDriver_ShowList()
        {
            try
            {

                alstDriver.X_Axis = gbWork.Location.X + 130;
                alstDriver.Y_Axis = gbWork.Location.Y + 85;
                alstDriver.W_Width = 300;
                alstDriver.H_Height = 350;

                alstDriver.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpDriver.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the bag list with the items of the global bag group, read with the flag "I", and
        /// places the list relative to gbWork.
        /// </summary>
        private void alstBags_ShowList()
        {
            try
            {
                alstBags.X_Axis = gbWork.Location.X + 155;
                alstBags.Y_Axis = gbWork.Location.Y + 188;

                alstBags.W_Width = 300;
                alstBags.H_Height = 350;

                ABM6_Item.Item objItem = new ABM6_Item.Item();

                Weldano.AmisysItem objAmiItem = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                objItem.GroupNo__IM_GrpNo = Convert.ToInt32(objAmiItem.Value);
                List<ABM6_Item.Item> ItemList = new List<ABM6_Item.Item>();

                ItemList = Program.ObjItemDL.comboItem(long.Parse(Program.oGlobal.BagGroup.ToString()), "I");

                List<AmisysItem> amilist = new List<AmisysItem>();

                // With no bag items the user is warned, the list is emptied so no earlier entries
                // remain, and focus goes back to cmbGroup.
                if (ItemList.Count == 0)
                {

                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstBags.Items.Clear();
                    cmbGroup.Focus();
                    return;

                }

                for (int i = 0; i < ItemList.Count; i++)
                {

                    // Item ids are narrowed to int for the list entries; an id beyond int range
                    // throws OverflowException and stops the fill.
                    amilist.Add(new AmisysItem(ItemList[i].Name__IM_ItemName, Convert.ToInt32(ItemList[i].Id__IM_ItemId)));


                }
                alstBags.Items = amilist;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Copies the commission of the chosen agent account into txtAgentComPer. With no agent
        /// (SelId 0 or less) or no stored commission, the box keeps its text.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {

                ABM6_Account.Account objAcc = new ABM6_Account.Account();

                if (alstAgent.SelId > 0)
                {

                    objAcc = Program.ObjAccountDL.ReadAccountNew(alstAgent.SelId);
                    if (objAcc.AccDetails.Comm__AD_Comm != null)

                        txtAgentComPer.Text = objAcc.AccDetails.Comm__AD_Comm.ToString();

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
        /// Writes the chosen second tax account into the grid one row below the first tax row
        /// (Rows.Count - 13), using the same columns 3 and 34 as cmbTax1_SelectedIndexChanged. A
        /// grid with fewer than 13 rows throws here.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {

                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();




                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgentComPer_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// For a chosen driver account, the account's city field is shown in txtDriverName; a SelId
        /// of 0 or less changes nothing.
        /// </summary>
        private void alstDriver_SelIndexChanged()
        {
            try
            {
                long acid = alstDriver.SelId;

                if (acid > 0)
                {
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    objAcc = Program.ObjAccountDL.ReadAccountNew(acid);
                    txtDriverName.Text = objAcc.AccDetails.City__AD_City;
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
        /// Key filtering for this box is left to KeyPressValidation, which receives the text box by
        /// reference.
        /// </summary>
        private void txtBagsItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtBagsItem, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstBags_Load(object sender, EventArgs e)
        {

        }

        private void txtPcs_TextChanged_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlike the driver and bag lists, the transport list is placed relative to its own
        /// location, 118 right and 23 down. It is filled with the accounts of the transport group.
        /// </summary>
        private void alstTransport_ShowList()
        {
            try
            {

                alstTransport.X_Axis = (alstTransport.Location.X) + 118;
                alstTransport.Y_Axis = (alstTransport.Location.Y) + 23;
                alstTransport.W_Width = 300;
                alstTransport.H_Height = 350;

                alstTransport.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpTransport.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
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

        /// <summary>
        /// The button does the same as a double click on the grid, passing on its own sender and
        /// event data.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                dataGridView1_DoubleClick(sender, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks the key filter for the grid's editing control according to the cell being edited.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {

                DataGridViewCell c = dataGridView1.CurrentCell;

                int RowCount = dataGridView1.Rows.Count;
                int col = c.ColumnIndex;
                int row = c.RowIndex;

                // Removing a handler that is not attached has no effect, so these two lines do
                // nothing on a control that has no filter yet.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // A filter is added only in column 34, in the last row, or in a row whose column
                // 10 is not "I". Column 34 of any row always gets the invoice digit check, while
                // column 3 of a row marked "I" other than the last gets no filter at all. A null
                // in column 10 throws and is reported, and the editor is left with no filter.
                if (col == 34 || row == RowCount - 1 || dataGridView1[10, row].Value.ToString() != "I")
                {

                    if (col == 3)
                    {
                        // Earlier handlers are removed above, so a reused editing control holds
                        // only the one for the current column.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);

                    }
                    else if (col == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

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
        /// Allows only digits and backspace (character 8) in the invoice number box; every other
        /// character, '.' and '-' included, is dropped.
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
        

        /// <summary>
        /// Each change of the invoice date overwrites the order date and the LR date with the same
        /// value, replacing any date set there before.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {

            dtpOrderDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }

    }
}
