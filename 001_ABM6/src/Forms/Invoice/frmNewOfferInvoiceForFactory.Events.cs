/*
 * Drives the event side of an offer/invoice entry form. Selecting a tax type triggers a chain: the
 * invoice-type list is refilled, then `fill_comboSales` runs, then picking a sales account loads
 * the invoice prefix and number and refills the first tax account list. Picking a first tax
 * account refills the second tax account list. Each tax account pick writes its name and value
 * into fixed rows near the bottom of `dataGridView1`. Keyword pick-list dialogs (`frmList`) fill
 * the delivery and remarks boxes, and small key filters and a size parser guard the other fields.
 * Most handlers catch any exception, show the message and write it to the exception log, so a
 * failure ends the current handler without closing the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Item;
using IxveRix;
using ABM6_Invoice;
using System.Linq;
using MySql.Data.MySqlClient;
namespace ABM_6.Forms.Invoice
{
    public partial class frmNewOfferInvoiceForFactory : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills the `alstItem` popup with the type "I" items of the group chosen in `cmbGroup`. It
        /// places the popup at an offset of (125, 225) from the list's own location, with a size of
        /// 250 by 300. `cmbGroup` must have a selection: a null `SelectedItem` makes the `.Value`
        /// access throw, and the catch block below reports it.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = alstItem.Location.X + 125;
                alstItem.Y_Axis = alstItem.Location.Y + 225;
                alstItem.W_Width = 250;
                alstItem.H_Height = 300;

                ABM6_Item.Item objItem = new ABM6_Item.Item();
                // The group number is the `Value` of the selected `AmisysItem`, converted to int
                // before it is passed to `comboItem`.
                Weldano.AmisysItem weldaNoItem = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                objItem.GroupNo__IM_GrpNo = Convert.ToInt32(weldaNoItem.Value);
                List<ABM6_Item.Item> lstItems = new List<ABM6_Item.Item>();
                lstItems = Program.ObjItemDL.comboItem(objItem.GroupNo__IM_GrpNo, "I");
                List<AmisysItem> lstWeldaNoItem = new List<AmisysItem>();
                // An empty group shows a warning, clears any items left from an earlier group and
                // returns focus to `cmbGroup`, so the list never keeps a stale selection.
                if (lstItems.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Items.Clear();
                    cmbGroup.Focus();
                    return;
                }
                for (int i = 0; i < lstItems.Count; i++)
                {
                    // Each entry shows the item name and carries the item id, converted with
                    // `Convert.ToInt32`, as its value. `alstItem.SelId` later returns this id.
                    lstWeldaNoItem.Add(new AmisysItem(lstItems[i].Name__IM_ItemName, Convert.ToInt32(lstItems[i].Id__IM_ItemId)));
                }
                // The whole list is replaced in one assignment rather than appended to.
                alstItem.Items = lstWeldaNoItem;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form Name> ~ <method>() : <message> Source :
                // <source>". It is shown to the user first and then written to the exception log;
                // the same pattern repeats in every catch block below.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlocks the grid for editing only in column 34, only on a row that is not the last, and
        /// only where column 10 is not "I". Example: with 20 rows, entering row 5, column 34 where
        /// column 10 holds "T" makes the grid editable. Entering row 19 (the last row) or any other
        /// column makes it read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;

                int ColIndex = oCell.ColumnIndex;
                int RowIndex = oCell.RowIndex;

                // The `||` operators short-circuit, so column 10 is read only for a column-34 cell
                // on a non-last row. If that cell's value is null, `ToString` throws and the catch
                // block reports it.
                if (ColIndex != 34 || RowIndex == RowCount - 1
                    || dataGridView1[10, RowIndex].Value.ToString() == "I")
                    dataGridView1.ReadOnly = true;
                else
                    dataGridView1.ReadOnly = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// When an item is chosen, its first sale rate is copied into `txtRate`. A rate of 0 leaves
        /// whatever `txtRate` already holds, while a `SelId` of 0 (no item) clears it.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                if (alstItem.SelId != 0)
                {

                    // `SelId` is turned into a long through its string form before the item is
                    // read.
                    objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    if (objItem.SaleRate1__IM_SRate1 != 0)
                        txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();

                }
                else
                {
                    txtRate.Text = "";
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        private void frmNewOfferInvoiceForFactory_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Loads the account details of the chosen sales account and uses its first contact-person
        /// field as the invoice prefix. It asks `GetInvNoTypeWise` for the number that goes with
        /// that prefix, then has `GetInvoiceNumber` build the displayed invoice number from it.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int AccId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                AccountDetail oAccDetail = new AccountDetail();
                oAccDetail = Program.ObjInvoiceDL.Read(AccId);
                txtPrefix.Text = oAccDetail.ContactPerson1__AD_CtPerson1;
                string Prefix = txtPrefix.Text;
                // `txtInvNo` is filled first and then parsed back. A returned value that is not a
                // whole number makes `Convert.ToInt32` throw, which leaves `txtInvoiceNo`
                // unchanged.
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Prefix));
                int InvNO = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNO);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the delivery box opens a modal pick list of keyword group 11. The
        /// chosen keyword's text replaces the box text and focus moves on.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Keeps the text from before the dialog so it can be put back if the dialog
                // returns an empty choice.
                string Temp = txtDeliveryAt.Text.ToString();
                ABM_6.MDI.frmList frmL = new ABM_6.MDI.frmList();

                // Added 16-02-16 to get value of list of keyword
                Weldano.AmisysItem _WeldanoItem;
                frmL.strKeyCode = "DeliveryAt";
                frmL.intKeyNo = 11;

                // added 16-02-16 to carry text
                if (e.KeyValue >= 65 && e.KeyValue <= 90) //alphabetic
                {
                    frmL.InputText = e.KeyCode.ToString();
                }


                List<ABM6_Item.Keyword> _KeywordList = new List<ABM6_Item.Keyword>();
                // The group read here must match `intKeyNo` above; both use 11.
                _KeywordList = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> _lstitems = new List<AmisysItem>();
                for (int i = 0; i < _KeywordList.Count; i++)
                {
                    // The keyword text is what the list shows, and the keyword's group number
                    // travels as the entry value.
                    _lstitems.Add(new Weldano.AmisysItem(_KeywordList[i].KeyValue__Z_KeyValue, _KeywordList[i].GrpNo__Z_GrpNo));
                }

                frmL.Myitems = _lstitems;



                // Places the list just right of and below the text box, with a size of 300 by 350.
                frmL.X_Axis = txtDeliveryAt.Location.X + 120;
                frmL.Y_Axis = txtDeliveryAt.Location.Y + 23;
                frmL.W_Width = 300;
                frmL.H_Height = 350;
                // The dialog is told whether Enter opened it.
                if (e.KeyCode == Keys.Return)
                    frmL.EnterKeyPressed = true;
                else
                    frmL.EnterKeyPressed = false;
                // `ShowDialog` blocks until the list closes, so `SelItem` is read only after the
                // user has chosen.
                frmL.ShowDialog();
                _WeldanoItem = frmL.SelItem;
                txtDeliveryAt.Text = _WeldanoItem.Text;
                // `SendKeys` queues a Tab, moving focus to the next control once this handler
                // returns.
                SendKeys.Send("{TAB}");

                // An empty selection restores the earlier text. The queued Tab still moves focus
                // away.
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = Temp.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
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
        /// Offers the keyword list for remarks only when the `Remarks2` entry of the
        /// `SalesInvoiceNew` section in the company INI file reads exactly "T". A missing entry
        /// defaults to "F", and any other value lets keys behave normally.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The comparison is case-sensitive, so "t" does not turn the list on.
                string IsKeyword = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (IsKeyword == "T")
                {
                    ABM_6.MDI.frmList frmL = new ABM_6.MDI.frmList();
                    Weldano.AmisysItem _WeldanoItem;
                    frmL.strKeyCode = "Remarks";
                    // intKeyNo is keyword group 16, the group the list is filled from.
                    frmL.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90) //alphabetic
                    {
                        frmL.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> _KeywordList = new List<ABM6_Item.Keyword>();
                    // Must stay in step with `intKeyNo` 16.
                    _KeywordList = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> _lstitems = new List<AmisysItem>();
                    for (int i = 0; i < _KeywordList.Count; i++)
                    {
                        _lstitems.Add(new Weldano.AmisysItem(_KeywordList[i].KeyValue__Z_KeyValue, _KeywordList[i].GrpNo__Z_GrpNo));
                    }

                    frmL.Myitems = _lstitems;



                    // Unlike the delivery list, this popup uses a fixed position, does not set
                    // `EnterKeyPressed` and does not restore the old text when the choice is
                    // empty.
                    frmL.X_Axis = 195; ;
                    frmL.Y_Axis = 0;
                    frmL.W_Width = 300;
                    frmL.H_Height = 350;
                    frmL.ShowDialog();
                    _WeldanoItem = frmL.SelItem;
                    // The selected keyword text replaces the remarks completely.
                    txtRemarks.Text = _WeldanoItem.Text;
                    SendKeys.Send("{TAB}");

                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns a size written as two whole numbers around a separator into a piece count. For
        /// example, "12x5" gives 60 and "10/4" gives 40, since both sides are always multiplied.
        /// Text without any separator is left alone. Text whose parts are not plain integers, such
        /// as "Box 3x4" or "x5", makes `int.Parse` throw; the catch block reports it and `txtPcs`
        /// stays unchanged.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string _Str = txtItemRemarks.Text;
                if (_Str.Contains('X') || _Str.Contains('x') || _Str.Contains('*') || _Str.Contains('/'))
                {
                    int intPos = 0;
                    int intLen = _Str.Length;
                    // Separators are tried in the order '*', '/', 'X', 'x', and the first
                    // occurrence of the first one found is used. So in "2x3*4" the '*' at index 3
                    // splits the text into "2x3" and "4".
                    if (_Str.Contains('*'))
                    {
                        intPos = _Str.IndexOf('*');
                    }
                    else if (_Str.Contains('/'))
                    {
                        intPos = _Str.IndexOf('/');
                    }
                    else if (_Str.Contains('X'))
                    {
                        intPos = _Str.IndexOf('X');
                    }
                    else if (_Str.Contains('x'))
                    {
                        intPos = _Str.IndexOf('x');
                    }

                    int xValue = 0;
                    int yValue = 0;
                    // Everything before the separator is the first factor. A separator at index 0
                    // gives an empty string here.
                    xValue = int.Parse(_Str.Substring(0, intPos).ToString());
                    // The length `intLen - (intPos + 1)` takes everything after the separator. In
                    // "12x5", `intPos` is 2, so the substring starts at 3 with length 1.
                    yValue = int.Parse(_Str.Substring(intPos + 1, (intLen - (intPos + 1))).ToString());
                    txtPcs.Text = (xValue * yValue).ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows only digits, backspace (char 8) and a single decimal point. Once a '.' is
        /// present, further points are blocked.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The decimal-point check reads `txtTermsOfPayment.Text`, whatever control raised
                // the event.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills `cmbInvType` with the invoice types defined for the tax type selected in
        /// `cmbtaxtype`, then shows the first one. Each entry shows the type text and carries its
        /// id, which `cmbInvType_SelectedIndexChanged` parses.
        /// </summary>
        public void Fill_CmbInvType()
        {

            try
            {
                int TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                InvoiceType oInvType = new InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> oInvTypeList = new List<InvoiceType>();

                // Clearing before reading means repeated tax-type changes do not pile up entries.
                // An empty result leaves the combo empty.
                cmbInvType.Items.Clear();
                oInvTypeList = oInvType.Read(TaxTypeId);
                if (oInvTypeList.Count > 0)
                {
                    for (int i = 0; i < oInvTypeList.Count; i++)
                    {
                        cmbInvType.Items.Add(new Weldano.AmisysItem(oInvTypeList[i].InvType__Z_InvType.ToString(), oInvTypeList[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
                        // Selects the first entry by its display text.
                        cmbInvType.Text = cmbInvType.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// First link of the tax-type → invoice-type → sales-account chain.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both combos need a selection. A null `SelectedItem` makes the `.Value` access throw
        /// before `fill_comboSales` runs.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxtTypeID = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int InvTypeId = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(TaxtTypeID, InvTypeId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does what `cmbSales_SelectedIndexChanged` does, then also refills `cmbTax1`. The tax
        /// type id comes from the selected entry's `Value2` and the percentage from its `Value3`,
        /// so the sales entries must carry both.
        /// </summary>
        private void cmbSales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                int AccId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                AccountDetail oAccDetail = new AccountDetail();
                oAccDetail = Program.ObjInvoiceDL.Read(AccId);
                txtPrefix.Text = oAccDetail.ContactPerson1__AD_CtPerson1;
                string Prefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Prefix));
                int InvNO = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNO);

                // `Value2` is parsed as an int here, so it must hold a whole number.
                int TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value2.ToString());

                double Per = ((Weldano.AmisysItem)cmbSales.SelectedItem).Value3;

                string VatType;
                // The VAT type is "O" only when the tax-type text is exactly "VAT"; every other
                // tax type sends "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    VatType = "O";
                }
                else
                {
                    VatType = "-";
                }
                Fill_CmbTax1(TaxTypeId, Per, VatType);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears `cmbTax1` and refills it with the accounts `ReadTax1Acc` returns for the tax
        /// type, percentage and VAT type. It then shows the one whose id matches the INI
        /// `SalesAccId`, or the first entry otherwise. Example: account ids [5, 9, 12] with
        /// `SalesAccId`=9 make `intter` 1, so the second entry is shown.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {

                cmbTax1.Items.Clear();
                // The SalesAccId entry in the company INI file chooses which account is selected
                // first. A missing or empty entry is taken as 0.
                string _str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                long _Id;
                long.TryParse(_str, out _Id);
                // Stays 0 when no id matches, so the first account is the fallback.
                int intter = 0;


                List<ABM6_Account.Account> _Acc = new List<ABM6_Account.Account>();
                _Acc = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);

                // For a "TaxFree" tax type, the query result is ignored and only a "---" entry
                // with id 0 is offered.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    cmbTax1.Items.Add(new Weldano.AmisysItem("---", 0));
                }
                else
                {
                    if (_Acc.Count > 0)
                    {
                        for (int i = 0; i < _Acc.Count; i++)
                        {
                            // Duplicate ids keep the last match, since later iterations overwrite
                            // `intter`.
                            if (_Id == _Acc[i].Id__AM_AccId)
                            {
                                intter = i;
                            }

                            // Each entry carries the account name, account id, "0" and the
                            // account's tax percent.
                            cmbTax1.Items.Add(new Weldano.AmisysItem(_Acc[i].Name__AM_AccName.ToString(), _Acc[i].Id__AM_AccId, "0", _Acc[i].AccDetails.TaxPer__AD_TaxPer));


                        }
                    }
                }
                // Guards the index below so an empty list cannot throw.
                if (cmbTax1.Items.Count > 0)
                {
                    cmbTax1.Text = cmbTax1.Items[intter].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same as `Fill_CmbTax1` for `cmbTax2`, but it lists accounts only when the tax-type text
        /// is exactly "VAT". Any other tax type gets a single "---" entry with id 0. The INI
        /// `SalesAccId` preference works the same way, with the first entry as fallback.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {

                cmbTax2.Items.Clear();
                string _str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                long _Id;
                long.TryParse(_str, out _Id);
                int intter = 0;

                List<ABM6_Account.Account> _Acc = new List<ABM6_Account.Account>();
                _Acc = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (cmbtaxtype.Text == "VAT")
                {
                    if (_Acc.Count > 0)
                    {
                        for (int i = 0; i < _Acc.Count; i++)
                        {
                            if (_Id == _Acc[i].Id__AM_AccId)
                            {
                                intter = i;
                            }
                            // Here the third value is an empty string, not "0" as in the `cmbTax1`
                            // entries.
                            cmbTax2.Items.Add(new Weldano.AmisysItem(_Acc[i].Name__AM_AccName.ToString(), _Acc[i].Id__AM_AccId, "", _Acc[i].AccDetails.TaxPer__AD_TaxPer));

                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new Weldano.AmisysItem("---", 0));
                }
                if (cmbTax2.Items.Count > 0)
                {
                    // `intter` is reset to 0 on every call, so a match found for `cmbTax1` does
                    // not carry over.
                    cmbTax2.Text = cmbTax2.Items[intter].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills `cmbTax2`, passing the chosen account's id as the `TaxTypeId` argument, then
        /// copies the chosen account into the grid. Column 3 gets the account name and column 34
        /// its `Value2`, on the row 14 places from the end. Example: with 20 rows that is row index
        /// 6. With fewer than 14 rows the index is negative and the catch block reports the error.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string VatType = "O";
                // `cmbTax2` is rebuilt before the grid write, so its own row can be refreshed from
                // the new list.
                Fill_CmbTax2(TaxTypeId, VatType);
                if (cmbTax1.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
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
        /// Fills the `alstBags` popup with the type "I" items of the bag group held in
        /// `Program.oGlobal.BagGroup`. It places the popup at an offset of (150, 80) with a size of
        /// 300 by 400. `cmbGroup` still needs a selection, because its value is read before the
        /// query.
        /// </summary>
        private void alstBags_ShowList()
        {
            try
            {
                alstBags.X_Axis = alstBags.Location.X + 150;
                alstBags.Y_Axis = alstBags.Location.Y + 80;
                alstBags.W_Width = 300;
                alstBags.H_Height = 400;

                ABM6_Item.Item objItem = new ABM6_Item.Item();
                Weldano.AmisysItem weldaNoItem = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                objItem.GroupNo__IM_GrpNo = Convert.ToInt32(weldaNoItem.Value);
                List<ABM6_Item.Item> lstItems = new List<ABM6_Item.Item>();
                // The query uses the global bag group, not the group just read from `cmbGroup`.
                lstItems = Program.ObjItemDL.comboItem(long.Parse(Program.oGlobal.BagGroup.ToString()), "I");
                List<AmisysItem> lstWeldaNoItem = new List<AmisysItem>();
                if (lstItems.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstBags.Items.Clear();
                    cmbGroup.Focus();
                    return;
                }
                for (int i = 0; i < lstItems.Count; i++)
                {
                    lstWeldaNoItem.Add(new AmisysItem(lstItems[i].Name__IM_ItemName, Convert.ToInt32(lstItems[i].Id__IM_ItemId)));
                }
                alstBags.Items = lstWeldaNoItem;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For a chosen agent (positive id), the account's commission is copied into
        /// `txtAgentComPer` when it is not null. Otherwise the field keeps its value.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                ABM6_Account.Account objAc = new ABM6_Account.Account();
                if (alstAgent.SelId > 0)
                {
                    objAc = Program.ObjAccountDL.ReadAccountNew((long)alstAgent.SelId);
                    if (objAc.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = objAc.AccDetails.Comm__AD_Comm.ToString();
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the chosen second tax account into the grid row 13 places from the end, one row
        /// below the `cmbTax1` row. The name goes to column 3 and `Value2` to column 34.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgentComPer_TextChanged(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Passes the text box by reference to the shared `KeyPressValidation` filter.
        /// </summary>
        private void txtBagsItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtBagsItem, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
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
        /// Reuses the grid's double-click behaviour, passing on this button's sender and event
        /// args.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                dataGridView1_DoubleClick(sender, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Sets which key filter the grid's editing control uses for the current cell. Column 3
        /// gets `AllowAll` and column 34 gets `CheckKeyDigitForInvoice`. The grid reuses editing
        /// controls, so handlers from an earlier cell are removed first. Removing with a new
        /// delegate works because delegates compare equal when they point at the same method.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;

                int ColIndex = oCell.ColumnIndex;
                int RowIndex = oCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // Column 34 passes this test on every row, so it always gets the digit filter.
                // Column 3 gets `AllowAll` only on the last row or where column 10 is not "I".
                // Other columns end up with neither filter.
                if (ColIndex == 34 || RowIndex == RowCount - 1
                    || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColIndex == 3)
                    {
                        // Earlier handlers are removed above, so the reused editing control holds
                        // only the one for the current column.
                        e.Control.KeyPress
                            += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColIndex == 34)
                    {
                        e.Control.KeyPress += new
                 KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                          ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only digits and backspace through. The filter sees typed characters only, so pasted
        /// text is not checked.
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
        /// The order date follows each change of the invoice date. A separate edit to
        /// `dtpOrderDate` holds until `dtpDate` changes again.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            dtpOrderDate.Value = dtpDate.Value;
        }

        /// <summary>
        /// Resets the shared customer, item, supplier and agent selections to 0. It then stores a
        /// fresh, unshown form in `Program.frmZInvoiceNew`, so the next opening starts from a new
        /// instance. That constructor runs here, at close time.
        /// </summary>
        private void frmNewOfferInvoiceForFactory_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmNewOfferInvoiceForFactory();
        }

        /// <summary>
        /// Disposes the designer's component container only when called with `disposing` true and
        /// the container exists, then lets the base form release the rest.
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
