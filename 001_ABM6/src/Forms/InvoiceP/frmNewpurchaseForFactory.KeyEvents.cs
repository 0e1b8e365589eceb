/*
 * Handles keyboard, text and selection events of the factory purchase form. Lookup fields open a
 * modal frmList popup filled from a keyword group and copy the chosen entry back. List controls
 * get their position and items just before they are shown, and item or account selections fill the
 * rate, commission and driver fields. The tax type, invoice type, sales account and two tax
 * account combos form a chain in which each selection refills the next, and the two tax choices
 * are written into fixed rows counted from the end of dataGridView1. Rate, pieces and total amount
 * recompute each other through TextChanged, with the AmountFlag field keeping the total-to-rate
 * step from feeding back into itself. Each non-empty method catches any exception, builds one
 * message into the shared LogMessage field, shows it and writes it to the exception log.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using ABM6_Item;
using ObbeNix;
using System.Security.Cryptography;
using ClassLibrary1;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmNewpurchaseForFactory : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opens the transport keyword popup (key code Transport, keyword group 12) modally on each
        /// KeyDown in the field, then sends Tab to move focus to the next control.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str = alstItem.Text.ToString();

                Weldano.AmisysItem weldanoItem;

                ABM_6.MDI.frmList oList = new ABM_6.MDI.frmList();
                // The key number given to the popup, 12, is the same keyword group loaded below.
                oList.strKeyCode = "Transport";
                oList.intKeyNo = 12;

                // KeyValue 65 to 90 are the letter keys A to Z, so typing a letter passes its key
                // name (for example "T" for the T key) to the popup as its starting input.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ItemList = new List<ABM6_Item.Keyword>();
                // Keyword group 12 is read fresh from the data layer on every key press, and each
                // keyword becomes an AmisysItem of its text and group number.
                ItemList = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> ocod = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ItemList.Count; i++)
                {
                    ocod.Add(new Weldano.AmisysItem(ItemList[i].KeyValue__Z_KeyValue, ItemList[i].GrpNo__Z_GrpNo));
                }

                // The popup is told whether the key was Enter; any other key, letters included,
                // sets the flag false.
                if (e.KeyCode == Keys.Return)
                    oList.EnterKeyPressed = true;
                else
                    oList.EnterKeyPressed = false;

                // ShowDialog blocks until the popup closes, so SelItem is read only after the user
                // has chosen or dismissed it; Dispose then releases the popup, because a form
                // shown with ShowDialog is not disposed when it closes.
                oList.ShowDialog();
                weldanoItem = oList.SelItem;
                oList.Dispose();
                // SendKeys sends Tab to the active control once the popup is gone, moving focus to
                // the next control in tab order.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // Error report format shared by the handlers in this file: for example a failure
                // here gives "Err ~ <form name> ~  txtTransport_KeyDown()  :   <message> Source :
                // <source>", which is shown in a message box and then written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Runs when the item list selection changes. A SelId of 0 means no item and clears the
        /// rate. Otherwise the item is read by id, and its first purchase rate is copied into
        /// txtRate only when it is non-zero, so a zero rate keeps whatever rate was already typed.
        /// Setting txtRate raises txtRate_TextChanged, which recomputes the total from the pieces.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item Item = new ABM6_Item.Item();
                if (alstItem.SelId != 0)
                {
                    Item = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                    if (Item.PurchaseRate1__IM_PRate1 != 0)
                    {
                        txtRate.Text = Item.PurchaseRate1__IM_PRate1.ToString();

                    }


                }
                else
                {
                    txtRate.Text = "";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
        private void frmNewpurchaseForFactory_KeyDown(object sender, KeyEventArgs e)
        {

        }
        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reads the account behind the chosen sales entry and derives the invoice numbering from
        /// it. The account's first contact person field becomes the invoice prefix, the next number
        /// for that prefix is fetched with the other filters passed as empty or zero, and the
        /// formatted invoice number is built from that number.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int Id = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail Account = new ABM6_Account.AccountDetail();
                Account = ObjPurchaseDL.Read(Id);
                txtPrefix.Text = Account.ContactPerson1__AD_CtPerson1;

                string Prefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(Prefix,"", 0,0, 0));
                // Convert.ToInt32 throws if the number text is not numeric, which ends in the
                // catch after txtPrefix and txtInvNo are already filled but before txtInvoiceNo
                // is.
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same popup flow as the transport field but for keyword group 11 (key code DeliveryAt):
        /// the list items are passed in, the popup is placed relative to gbWork, and the chosen
        /// text is copied back.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is saved first so it can be put back if the popup returns an
                // empty text.
                string str = txtDeliveryAt.Text.ToString();

                Weldano.AmisysItem weldanoItem;

                ABM_6.MDI.frmList oList = new ABM_6.MDI.frmList();
                oList.strKeyCode = "DeliveryAt";
                oList.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ItemList = new List<ABM6_Item.Keyword>();
                ItemList = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> ocod = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ItemList.Count; i++)
                {
                    ocod.Add(new Weldano.AmisysItem(ItemList[i].KeyValue__Z_KeyValue, ItemList[i].GrpNo__Z_GrpNo));
                }

                oList.Myitems = ocod;
                // Popup geometry is an offset from gbWork's location, 705 right and 18 down, with
                // a fixed size of 300 by 350.
                oList.X_Axis = gbWork.Location.X + 705;
                oList.Y_Axis = gbWork.Location.Y + 18;
                oList.W_Width = 300;
                oList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    oList.EnterKeyPressed = true;
                else
                    oList.EnterKeyPressed = false;


                oList.ShowDialog();
                weldanoItem = oList.SelItem;
                oList.Dispose();
                // Copies the chosen entry's text into the field before Tab moves focus on.
                txtDeliveryAt.Text = weldanoItem.Text;
                SendKeys.Send("{TAB}");
                // An empty selected text restores the text saved before the popup opened, so the
                // lookup does not blank a field that already held text.
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = str.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Opens the remarks keyword popup only when the company INI entry Remarks2 in section
        /// SalesInvoiceNew is "T". A missing entry reads as "F", and any value other than "T"
        /// leaves the key to the text box as normal. With "T", every KeyDown in the box opens the
        /// popup.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");

                if (str1 == "T")
                {
                    Weldano.AmisysItem weldanoItem;

                    ABM_6.MDI.frmList oList = new ABM_6.MDI.frmList();
                    oList.strKeyCode = "Remarks";
                    oList.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        oList.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> ItemList = new List<ABM6_Item.Keyword>();
                    // The list entries come from keyword group 16, the key number given to the
                    // list.
                    ItemList = Program.ObjKeywordDL.FillList(16);

                    List<Weldano.AmisysItem> ocod = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < ItemList.Count; i++)
                    {
                        ocod.Add(new Weldano.AmisysItem(ItemList[i].KeyValue__Z_KeyValue, ItemList[i].GrpNo__Z_GrpNo));
                    }

                    oList.Myitems = ocod;
                    // Unlike the delivery lookup, this popup sits at the fixed position 195, 0
                    // rather than at an offset from gbWork.
                    oList.X_Axis = 195;
                    oList.Y_Axis = 0;
                    oList.W_Width = 300;
                    oList.H_Height = 350;

                    oList.ShowDialog();
                    weldanoItem = oList.SelItem;
                    oList.Dispose();
                    // The chosen text replaces any remarks already in the box.
                    txtRemarks.Text = weldanoItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On leaving the item remarks box, text of the form a*b, a/b, aXb or axb is read as two
        /// whole numbers, and their product is written to txtPcs. For example "12x5" has no '*',
        /// '/' or 'X', so it is split at the 'x' at index 2, giving 12 and 5 and a piece count of
        /// 60. Text with none of these characters leaves txtPcs alone.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string str = txtItemRemarks.Text;
                if (str.Contains('X') || str.Contains('x') || str.Contains('*') || str.Contains('/'))
                {
                    int index = 0;
                    int indexlast = str.Length;

                    // Separator priority is '*', then '/', then 'X', then 'x', and only the first
                    // occurrence of the chosen one is used. For example "4*3x2" splits at '*' into
                    // "4" and "3x2"; the second part fails to parse and is reported by the catch.
                    if (str.Contains('*'))
                    {
                        index = str.IndexOf('*');
                    }
                    else if (str.Contains('/'))
                    {
                        index = str.IndexOf('/');
                    }
                    else if (str.Contains('X'))
                    {
                        index = str.IndexOf('X');
                    }
                    else if (str.Contains('x'))
                    {
                        index = str.IndexOf('x');
                    }

                    int ContainsString = 0;
                    int lastsecondsort = 0;

                    // Both sides must be whole numbers. A decimal or an empty side, such as "x5"
                    // with the split at index 0, makes int.Parse throw, so txtPcs keeps its old
                    // value.
                    ContainsString = int.Parse(str.Substring(0, index).ToString());
                    lastsecondsort = int.Parse(str.Substring(index + 1, indexlast - (index + 1)).ToString());

                    // The product is int arithmetic, so sides large enough to exceed the int range
                    // wrap around unless overflow checking is enabled for the build. Setting
                    // txtPcs raises txtPcs_TextChanged, which recomputes the total amount.
                    txtPcs.Text = (ContainsString * lastsecondsort).ToString();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters keys for the payment days box. Digits and Backspace always pass, and '.' passes
        /// only while txtTermsOfPayment contains no '.'. Setting Handled to true drops the
        /// character.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtTermsOfPayment.Text.Contains('.'))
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
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the invoice type combo for the tax type selected in cmbtaxtype. The combo is
        /// cleared, the types for that tax type id are read through an InvoiceType bound to
        /// Program.MyCmp2, and each type is added as its text plus its id before the first one is
        /// selected. With no tax type selected, the cast on the null SelectedItem throws before the
        /// combo is cleared. When no types are found, the combo is left empty.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                ABM6_Account.Defination.InvoiceType Type = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> InvList = new List<ABM6_Account.Defination.InvoiceType>();

                cmbInvType.Items.Clear();

                InvList = Type.Read(TaxTypeId);

                if (InvList.Count > 0)
                {
                    for (int i = 0; i < InvList.Count; i++)
                    {
                        cmbInvType.Items.Add(new Weldano.AmisysItem(InvList[i].InvType__Z_InvType.ToString(), InvList[i].Id__Z_Id));
                    }



                    if (cmbInvType.Items.Count > 0)
                    {
                        // Setting Text to an item's text selects the matching item, which raises
                        // cmbInvType_SelectedIndexChanged and so refreshes the sales combo for the
                        // new pair of ids.
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// First link of the chain: a new tax type refills the invoice types, and their selection
        /// then refills the sales accounts.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes both selected ids, tax type first and then invoice type, to fill_comboSales. Both
        /// combos need a selection, or the cast throws into the catch.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int InvId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());

                fill_comboSales(TaxTypeId, InvId);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Repeats the prefix and invoice number steps of cmbSales_SelectedIndexChanged, then
        /// refills the first tax combo. The selected entry's Value2 is taken as the tax type id and
        /// its Value3 as the tax percent. The VAT type code is "O" when the tax type combo reads
        /// VAT and "-" for any other text.
        /// </summary>
        private void cmbSales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                int Id = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail Account = new ABM6_Account.AccountDetail();
                Account = ObjPurchaseDL.Read(Id);
                txtPrefix.Text = Account.ContactPerson1__AD_CtPerson1;

                string Prefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(Prefix, "", 0, 0,0));
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);

                int TaxTypeId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                double TaxPer = ((AmisysItem)cmbSales.SelectedItem).Value3;
                string VatType;

                if (cmbtaxtype.Text == "VAT")
                {
                    VatType = "O";
                }
                else
                {
                    VatType = "-";
                }

                Fill_CmbTax1(TaxTypeId, TaxPer, VatType);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbTax1 with the accounts that match the tax type, percent and VAT code, except
        /// that the TaxFree tax type gets a single "---" entry with id 0 instead. The SalesAccId
        /// INI entry is parsed as an account id, and the position of the matching account is
        /// selected. For example, with accounts 7, 9 and 12 and an INI value of 9, index 1 is
        /// selected; with no match, index 0 is.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                String str1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                // An INI value that does not parse as a whole number throws here, after the combo
                // was cleared, so the combo stays empty.
                Int64 sr = Convert.ToInt64(str1.ToString());
                int Id = 0;

                List<ABM6_Account.Account> List = new List<ABM6_Account.Account>();
                List = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);

                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new Weldano.AmisysItem("---", 0));
                }
                else
                {
                    if (List.Count > 0)
                    {
                        for (int i = 0; i < List.Count; i++)
                        {
                            // With duplicate ids in the list the last match wins, since Id is
                            // overwritten on each match.
                            if (sr == List[i].Id__AM_AccId)
                            {
                                Id = i;
                            }
                            cmbTax1.Items.Add(new Weldano.AmisysItem(List[i].Name__AM_AccName.ToString(), List[i].Id__AM_AccId, "0", List[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                // Id is always the index of an added item here: either a loop index below the
                // count, or 0 with at least one item present.
                if (cmbTax1.Items.Count > 0)
                {
                    // Selecting by text raises cmbTax1_SelectedIndexChanged, which refills cmbTax2
                    // and writes the grid.
                    cmbTax1.Text = cmbTax1.Items[Id].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbTax2 the same way as cmbTax1, but matching accounts on the tax type id and VAT
        /// code only, and only when the tax type combo reads VAT. Any other tax type gets the
        /// single "---" entry with id 0. The same SalesAccId INI entry picks the preselected
        /// account, falling back to index 0.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                String str1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                Int64 sr = Convert.ToInt64(str1.ToString());
                int Id = 0;
                List<ABM6_Account.Account> List = new List<ABM6_Account.Account>();

                List = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);


                if (cmbtaxtype.Text == "VAT")
                {
                    if (List.Count > 0)
                    {
                        for (int i = 0; i < List.Count; i++)
                        {
                            if (sr == List[i].Id__AM_AccId)
                            {
                                Id = i;
                            }
                            cmbTax2.Items.Add(new Weldano.AmisysItem(List[i].Name__AM_AccName.ToString(), List[i].Id__AM_AccId, "", List[i].AccDetails.TaxPer__AD_TaxPer));
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0));
                }
                if (cmbTax2.Items.Count > 0)
                {
                    cmbTax2.Text = cmbTax2.Items[Id].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills cmbTax2 using the selected first tax account's id as the tax type id with VAT
        /// code "O". Its own selection then writes row 13 from the end of the grid before this
        /// handler writes row 14 from the end. Here the account's text goes to column 3 and its
        /// Value2 to column 34. The grid needs at least 14 rows, or the negative row index throws
        /// into the catch.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string VatType = "O";
                Fill_CmbTax2(TaxTypeId, VatType);

                if (cmbTax1.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Prepares the driver list just before it is shown. It is placed 125 right and 80 down
        /// from gbWork at a size of 300 by 350. Its items are reloaded on every show from the
        /// accounts in the driver group configured in Program.oGlobal.
        /// </summary>
        private void alstDriver_ShowList()
        {
            try
            {
                alstDriver.X_Axis = gbWork.Location.X + 125;
                alstDriver.Y_Axis = gbWork.Location.Y + 80;
                alstDriver.W_Width = 300;
                alstDriver.H_Height = 350;
                alstDriver.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpDriver.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the bag list just before it is shown, loading the items of the bag group
        /// configured in Program.oGlobal with type "I" as name plus id entries. An empty result
        /// shows a message, clears the list and returns focus to cmbGroup, leaving the list without
        /// items.
        /// </summary>
        private void alstBags_ShowList()
        {
            try
            {
                alstBags.X_Axis = gbWork.Location.X + 150;
                alstBags.Y_Axis = gbWork.Location.Y + 190;
                alstBags.W_Width = 250;
                alstBags.H_Height = 300;
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                // cmbGroup must have a selection; on a null item the property read throws into the
                // catch before the list is loaded.
                AmisysItem item = ((AmisysItem)(cmbGroup.SelectedItem));
                ObjItem.GroupNo__IM_GrpNo = Convert.ToInt32(item.Value);
                List<ABM6_Item.Item> iList = new List<ABM6_Item.Item>();
                iList = Program.ObjItemDL.comboItem(long.Parse(Program.oGlobal.BagGroup.ToString()), "I");
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();

                if (iList.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstBags.Items.Clear();
                    cmbGroup.Focus();
                    return;
                }
                for (int i = 0; i < iList.Count; i++)
                {

                    // The item id is narrowed to int with Convert.ToInt32, which throws for ids
                    // beyond the int range.
                    items.Add(new Weldano.AmisysItem(iList[i].Name__IM_ItemName, Convert.ToInt32(iList[i].Id__IM_ItemId)));


                }

                alstBags.Items = items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When a positive agent id is selected, the agent's commission from the account details is
        /// copied to the commission field. An id of 0 or less leaves the field as it was.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                ABM6_Account.Account Account = new ABM6_Account.Account();

                if (alstAgent.SelId > 0)
                {
                    Account = Program.ObjAccountDL.ReadAccountNew(alstAgent.SelId);
                    if (Account.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = Account.AccDetails.Comm__AD_Comm.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the second tax account's text and Value2 into columns 3 and 34 of row 13 from the
        /// end of dataGridView1, the row just after the one cmbTax1 writes. At least 13 rows are
        /// needed.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAgentComPer_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// For a positive driver id, reads the account and copies its City detail into
        /// txtDriverName. No selection leaves the name unchanged.
        /// </summary>
        private void alstDriver_SelIndexChanged()
        {
            try
            {
                long Id = alstDriver.SelId;

                if (Id > 0)
                {
                    ABM6_Account.Account Tranporter = new ABM6_Account.Account();
                    Tranporter = Program.ObjAccountDL.ReadAccountNew(Id);
                    txtDriverName.Text = Tranporter.AccDetails.City__AD_City;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key filtering for the bags field is delegated to KeyPressValidation, which receives the
        /// text box by reference along with the event args.
        /// </summary>
        private void txtBagsItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtBagsItem, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the transport list 585 right and 10 down from gbWork at a size of 300 by 350, and
        /// reloads it from the transport account group on every show.
        /// </summary>
        private void alstTransport_ShowList()
        {
            try
            {
                alstTransport.X_Axis = gbWork.Location.X + 585;
                alstTransport.Y_Axis = gbWork.Location.Y + 10;
                alstTransport.W_Width = 300;
                alstTransport.H_Height = 350;
                alstTransport.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpTransport.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label15_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Edit reuses the grid's double-click handler, forwarding this button's sender and args.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                dataGridView1_DoubleClick(sender, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the total as rate times pieces, but only while AmountFlag is "Rate". When
        /// txtTotalAmount_TextChanged sets the rate, the flag is "Total" and this step is skipped,
        /// which stops the two handlers from updating each other without end. For example, rate 25
        /// and pieces 4 give a total of 100. An empty pieces box leaves the total alone, and
        /// non-numeric text throws into the catch.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (AmountFlag == "Rate")
                {
                    if (txtRate.Text.ToString().Length > 0)
                    {
                        double rt;
                        rt = System.Convert.ToDouble(txtRate.Text);
                        double Qty = 0;
                        if (txtPcs.Text.ToString().Length > 0)
                        {
                            Qty = System.Convert.ToDouble(txtPcs.Text);
                            txtTotalAmount.Text = (rt * Qty).ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Derives the rate as total divided by pieces; for example, 100 over 4 gives 25.
        /// AmountFlag is "Total" while this runs, so the rate change it causes does not recompute
        /// the total, and it is set back to "Rate" afterwards. Zero pieces give an infinite or NaN
        /// rate, because the division is on doubles and does not throw.
        /// </summary>
        private void txtTotalAmount_TextChanged(object sender, EventArgs e)
        {
            try
            {
                AmountFlag = "Total";
                if (AmountFlag == "Total")
                {
                    if (txtTotalAmount.Text.ToString().Length > 0)
                    {
                        double Toatlrt;
                        Toatlrt = System.Convert.ToDouble(txtTotalAmount.Text);
                        double Qty = 0;
                        if (txtPcs.Text.ToString().Length > 0)
                        {
                            Qty = System.Convert.ToDouble(txtPcs.Text);
                            txtRate.Text = (Toatlrt / Qty).ToString();
                        }
                    }
                }
                // If anything above throws, this reset is skipped and AmountFlag stays "Total".
                // txtRate_TextChanged then does not recompute the total until a later total change
                // completes.
                AmountFlag = "Rate";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTotalAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtTotalAmount, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes the total from the rate whenever the pieces change, without checking
        /// AmountFlag. The new total then runs txtTotalAmount_TextChanged, which sets the rate to
        /// total over pieces again. For example, rate 25 and pieces 3 give 75, and 75 over 3 puts
        /// 25 back. An empty rate or pieces box leaves the total unchanged.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtRate.Text.ToString().Length > 0)
                {
                    double rt;
                    rt = System.Convert.ToDouble(txtRate.Text);
                    double Qty = 0;
                    if (txtPcs.Text.ToString().Length > 0)
                    {
                        Qty = System.Convert.ToDouble(txtPcs.Text);
                        txtTotalAmount.Text = (rt * Qty).ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
