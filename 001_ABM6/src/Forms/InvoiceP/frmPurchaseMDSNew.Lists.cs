/*
 * Event handlers and helpers for a purchase invoice form, wired so that editing one field
 * recomputes or refills the fields that depend on it. Key presses in the transport and delivery
 * boxes open a modal pick list of keywords. A chain of combo boxes runs tax type, then invoice
 * type, then purchase account, then first tax account, then second tax account: each fill routine
 * selects an entry by setting the combo's Text, which raises SelectedIndexChanged and fills the
 * next box. Amounts follow a second chain: pieces times rate give the line total, the discount
 * gives the net amount, and the net amount plus the VAT and additional tax percentages gives the
 * transaction amount. The two discount handlers share the blnDiscFromPer flag so each can update
 * the other without looping, and one-time setup is guarded by blnActivatedOnce.
 */
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Item;
using Weldano;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMDSNew : Form
    {
        #region Events

        /// <summary>
        /// Runs on every key press in the transport box, not only on Enter. It builds a frmList
        /// pick list from keyword group 12, shows it modally beside gbWork, then copies the chosen
        /// text back and tabs on. The text from before the dialog is kept in TxtTransVal so that an
        /// empty choice leaves the box as it was.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string TxtTransVal = txtTransport.Text.ToString();
                AmisysItem MyCustomer;
                ABM_6.MDI.frmList obj = new ABM_6.MDI.frmList();
                obj.strKeyCode = "Transport";
                obj.intKeyNo = 12;
                // Key values 65 to 90 are Keys.A to Keys.Z, so for a letter key
                // e.KeyCode.ToString() gives that single letter, for example "T", to start the
                // list's filter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obj.InputText = e.KeyCode.ToString();
                }


                List<Keyword> ListKeyWord = new List<Keyword>();
                // The group number passed here matches intKeyNo above; every keyword becomes one
                // list entry that carries its value as text and its group number.
                ListKeyWord = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < ListKeyWord.Count; i++)
                {
                    items.Add(new AmisysItem(ListKeyWord[i].KeyValue__Z_KeyValue, ListKeyWord[i].GrpNo__Z_GrpNo));
                }
                obj.Myitems = items;
                obj.X_Axis = gbWork.Location.X + 650;
                obj.Y_Axis = gbWork.Location.Y + 15;
                obj.W_Width = 320;
                obj.H_Height = 350;
                // Only Enter sets EnterKeyPressed; any other key, letter or not, opens the list
                // with it cleared.
                if (e.KeyCode == Keys.Return)
                    obj.EnterKeyPressed = true;
                else
                    obj.EnterKeyPressed = false;

                obj.ShowDialog();

                // SelItem is read only after ShowDialog returns. If it is null, reading its Text
                // throws and the catch below reports the error instead of updating the box.
                MyCustomer = obj.SelItem;
                txtTransport.Text = MyCustomer.Text;
                // Moves focus to the next control in tab order, as if the user had pressed Tab
                // after choosing.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0) { txtTransport.Text = TxtTransVal.ToString(); }
            }
            catch (Exception ex)
            {
                // Every catch in these handlers builds the same "Err ~ form ~ method() : message
                // Source : source" text, shows it to the user and writes it to the exception log.
                // GetCurrentMethod gives the name of the handler that failed.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Acts only when the item list has a selection with a positive id. When the INI flag
        /// ItemRateFlag is "T" it copies the item's stored rate, barcode, godown, MRP, packing and
        /// tax percentages into the entry boxes; with any other flag value it only resets pieces to
        /// "0". Either way focus then moves to the MRP box.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    string strItemRateFlag = "ItemRateFlag";
                    // The literal assigned on the line above is overwritten here; "F" is the
                    // default passed to INIRead, and any value other than "T" takes the else
                    // branch.
                    strItemRateFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateFlag", "F");
                    if (strItemRateFlag == "T")
                    {
                        ABM6_Item.Item itemData = new ABM6_Item.Item();
                        itemData = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        // A stored purchase rate of zero leaves whatever rate is already typed; a
                        // non-zero rate replaces it and, through txtRate_TextChanged, recomputes
                        // the line total.
                        if (itemData.PurchaseRate1__IM_PRate1 != 0)
                        {
                            txtRate.Text = itemData.PurchaseRate1__IM_PRate1.ToString();
                        }

                        txtBarCode.Text = itemData.Extra5__IM_Extra5.ToString();
                        txtGodown.Text = itemData.Godown.ToString();

                        txtMrp.Text = itemData.Remark1__IM_Remark1.ToString();
                        txtIPacking.Text = itemData.Packing__IM_Packing;

                        // Setting the VAT percentage fires txtVatPer_TextChanged, which fills the
                        // additional tax from its fixed table. The next line then overwrites that
                        // with the item's own value, so the item's additional tax wins.
                        txtVatPer.Text = itemData.Vat__IM_Vat.ToString();
                        txtAddTaxper.Text = itemData.AddTax__IM_AddTax.ToString();
                    }
                    else
                    {
                        txtPcs.Text = "0";
                    }
                }
                txtMrp.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set to true before any setup step runs, so if a later step throws, the setup is still
        /// not attempted again on the next activation.
        /// </summary>
        private bool blnActivatedOnce = false;

        /// <summary>
        /// Runs every time the form is activated, not only on first show. Columns are added, the
        /// controls cleared and the set-up done only on the first activation.
        /// </summary>
        private void frmPurchaseMDSNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start entry is logged on every activation, before the guard. The end entry
                // further down is written only when setup actually runs.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                AddColumns();
                Clear_Controls();

                string custmoreFlag = "custmoreFlag";
                // INI flag with "F" as the default; it only matters when the form is not in "New"
                // mode.
                custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                // A new invoice starts at the customer list. In any other mode a "T" flag locks
                // the customer list and puts focus on the LR number, while any other value keeps
                // the customer list editable and focused.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
                    {
                        alstCustomer.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                        alstCustomer.Focus();
                    }
                }
                // The two total boxes are made editable and styled maroon, bold Calibri 10, with
                // txtTotal right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);

                txtTotal.TextAlign = HorizontalAlignment.Right;
                Fill_PrintPreview_CheckBox();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Events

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
        /// Runs when a purchase account is picked. The account's detail record supplies the prefix,
        /// the prefix gives the next invoice number, and that number gives the formatted invoice
        /// number. The same combo item's Value2 and Value3 then give the tax type id and tax
        /// percentage that fill the first tax combo.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail acntDetail = new AccountDetail();
                acntDetail = ObjPurchaseDL.Read(SalesAccId);
                // The prefix comes from the account detail's ContactPerson1 field, and it is the
                // value handed to GetInvNo on the next lines.
                txtPrefix.Text = acntDetail.ContactPerson1__AD_CtPerson1;
                string prefix = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(prefix));
                // The number is read back from the text box. If GetInvNo returns text that is not
                // an integer, Convert.ToInt32 throws, and neither the invoice number nor the tax
                // combo is updated.
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);

                string VatType;
                int TaxTypeId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                Double TaxPer = ((AmisysItem)cmbsales.SelectedItem).Value3;
                // The VAT type code depends only on the tax type combo's text: exactly "VAT" gives
                // "I", and anything else gives "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    VatType = "I";
                }
                else
                {
                    VatType = "-";
                }
                Fill_CmbTax1(TaxTypeId, TaxPer, VatType);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like txtTransport_KeyDown but uses keyword group 11 and opens 25 pixels lower. It
        /// leaves EnterKeyPressed at whatever frmList starts with, does not move focus afterwards,
        /// and writes the chosen text even when it is empty.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem MyCustomer;
                ABM_6.MDI.frmList obj = new ABM_6.MDI.frmList();
                obj.strKeyCode = "DeliveryAt";
                obj.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obj.InputText = e.KeyCode.ToString();
                }


                List<Keyword> ListKeyWord = new List<Keyword>();
                ListKeyWord = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < ListKeyWord.Count; i++)
                {
                    items.Add(new AmisysItem(ListKeyWord[i].KeyValue__Z_KeyValue, ListKeyWord[i].GrpNo__Z_GrpNo));
                }
                obj.Myitems = items;
                obj.X_Axis = gbWork.Location.X + 650;
                obj.Y_Axis = gbWork.Location.Y + 40;
                obj.W_Width = 320;
                obj.H_Height = 350;
                obj.ShowDialog();
                MyCustomer = obj.SelItem;
                txtDeliveryAt.Text = MyCustomer.Text;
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

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Line total = pieces × rate, rounded to 2 places, for example 12 × 37.5 = 450. An empty
        /// box counts as 0, and non-numeric text throws into the catch. After writing the total it
        /// calls Set_GrandTotal directly, so the net amount follows.
        /// </summary>
        public void Set_Total()
        {
            try
            {
                double txtAmt = 0, txtPer = 0, txtAmount = 0;

                if (txtPcs.Text != "") { txtAmt = Convert.ToDouble(txtPcs.Text.ToString()); }
                if (txtRate.Text != "") { txtPer = Convert.ToDouble(txtRate.Text.ToString()); }

                txtAmount = txtAmt * txtPer;
                // Math.Round rounds a midpoint to the even digit by default, so 0.125 becomes
                // 0.12, not 0.13.
                txtAmount = Math.Round(txtAmount, 2);
                txtTotal1.Text = txtAmount.ToString();

                Set_GrandTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set_Total has its own catch, so this outer catch only sees errors raised outside that
        /// call.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Set_Total();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The challan and LR dates follow the invoice date on every change, replacing any
                // value typed into them earlier.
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

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character codes 48 to 57 are the digits 0 to 9 and 8 is Backspace. Any other key
                // is marked Handled, so the text box never inserts it.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
        /// Chooses a key filter for the cell that is starting to edit. Both filters are detached
        /// first; removing a handler that was never attached does nothing. Column 34 always gets
        /// the digit filter. Column 3 gets AllowAll only on the last row or where column 10 of that
        /// row is not "I"; otherwise it gets no filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int rowcount = dataGridView1.Rows.Count;
                int ColIndex = oCell.ColumnIndex;
                int vRowIndex = oCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // The conditions are checked left to right and stop at the first true one, so
                // column 10's value is read only for a column other than 34 on a row other than
                // the last. A null value there throws into the catch.
                if (ColIndex == 34 || vRowIndex == rowcount - 1 || dataGridView1[10, vRowIndex].Value.ToString() != "I")
                {
                    if (ColIndex == 3)
                    {
                        // The grid reuses editing controls, so any earlier key filter is detached
                        // above before one is added here.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColIndex == 34)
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
        /// Same digits-and-Backspace filter as txtInvNo_KeyPress, applied to the payment days box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
        /// Lists every tax type by name with its id as the value. It preselects the entry whose id
        /// is 2, or the last such entry if there are several; with none, it falls back to the first
        /// entry. Selecting it fires cmbtaxtype_SelectedIndexChanged and so fills the invoice
        /// types.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                ABM6_Account.Defination.TaxType TaxTypeD = new TaxType(Program.MyCmp2);
                // The combo is cleared before the read, so if the read throws, the box stays
                // empty.
                cmbtaxtype.Items.Clear();
                List<TaxType> objData = new List<TaxType>();
                objData = TaxTypeD.ReadAllTaxType();
                int RIndex = 0;
                if (objData.Count > 0)
                {
                    for (int i = 0; i < objData.Count; i++)
                    {
                        if (objData[i].Id__Z_Id == 2)
                        {
                            RIndex = i;
                        }
                        cmbtaxtype.Items.Add(new AmisysItem(objData[i].TaxType__z_taxtype.ToString(), objData[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[RIndex].ToString();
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
        /// Fills invoice types for the selected tax type and selects the first one, which in turn
        /// fills the purchase accounts. With no tax type selected, SelectedItem is null, reading
        /// Value throws, and the old list is left in place. An empty result leaves the combo empty,
        /// so the purchase account combo is not refilled.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                InvoiceType InvoiceTypeName = new InvoiceType(Program.MyCmp2);
                List<InvoiceType> objData = new List<InvoiceType>();
                cmbInvType.Items.Clear();
                objData = InvoiceTypeName.Read(TaxTypeId);
                if (objData.Count > 0)
                {
                    for (int i = 0; i < objData.Count; i++)
                    {
                        cmbInvType.Items.Add(new AmisysItem(objData[i].InvType__Z_InvType.ToString(), objData[i].Id__Z_Id));
                    }
                    if (cmbInvType.Items.Count > 0)
                    {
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
                Fill_CmbInvType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The ids of both the tax type and the invoice type are passed on; the purchase
                // account list is filtered by the pair.
                int TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int InvTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(TaxTypeId, InvTypeId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists accounts from the purchase group that match the two ids. Each entry carries the
        /// account id, its tax type id and its tax percentage, which cmbsales_SelectedIndexChanged
        /// reads back. When nothing matches, a "---" entry with id 0 is added, so the box always
        /// ends with one entry to select.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> objData = new List<ABM6_Account.Account>();
                objData = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);
                if (objData.Count > 0)
                {
                    for (int i = 0; i < objData.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(objData[i].Name__AM_AccName.ToString(), objData[i].Id__AM_AccId, "0", objData[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", objData[i].AccDetails.TaxPer__AD_TaxPer));
                    }
                }
                else
                {
                    cmbsales.Items.Add(new AmisysItem("---", 0));
                }
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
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
        /// Lists tax accounts for the given tax type, percentage and VAT type. It preselects the
        /// entry whose id equals the selected purchase account's id, and otherwise the first entry.
        /// An empty result gives a single "---" entry with id 0. Either way setting Text selects an
        /// entry, which fires cmbTax1_SelectedIndexChanged and fills cmbTax2.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, Double Per, string VatType)
        {
            try
            {
                cmbTax1.Items.Clear();
                int AccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                // The int account id is turned into a long through its string form so that it can
                // be compared with Id__AM_AccId.
                long lAccId = Convert.ToInt64(AccId.ToString());
                int RIndex = 0;
                List<ABM6_Account.Account> objData = new List<ABM6_Account.Account>();
                objData = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (objData.Count > 0)
                {
                    for (int i = 0; i < objData.Count; i++)
                    {
                        if (lAccId == objData[i].Id__AM_AccId)
                        {
                            RIndex = i;
                        }
                        cmbTax1.Items.Add(new AmisysItem(objData[i].Name__AM_AccName.ToString(), objData[i].Id__AM_AccId, "0", objData[i].AccDetails.TaxPer__AD_TaxPer));
                    }

                    if (cmbTax1.Items.Count > 0)
                    {
                        cmbTax1.Text = cmbTax1.Items[RIndex].ToString();
                    }
                }
                else
                {
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                    cmbTax1.Text = cmbTax1.Items[0].ToString();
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
        /// Real entries appear only when TaxTypeId is positive and the tax type combo reads exactly
        /// "VAT"; every other case gives a single "---" entry with id 0. As with cmbTax1, the entry
        /// whose id matches the selected purchase account is preselected, and otherwise the first
        /// entry is. Under VAT with an empty result, the combo is left empty and nothing is
        /// selected.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();
                int AccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                long lAccId = Convert.ToInt64(AccId.ToString());
                int RIndex = 0;
                List<ABM6_Account.Account> objData = new List<ABM6_Account.Account>();
                // The list is read before the checks below, so the query runs even when its result
                // is not used.
                objData = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {
                        if (objData.Count > 0)
                        {
                            for (int i = 0; i < objData.Count; i++)
                            {
                                if (lAccId == objData[i].Id__AM_AccId)
                                {
                                    RIndex = i;
                                }
                                cmbTax2.Items.Add(new AmisysItem(objData[i].Name__AM_AccName.ToString(), objData[i].Id__AM_AccId, "", objData[i].AccDetails.TaxPer__AD_TaxPer));
                            }
                        }

                        if (cmbTax2.Items.Count > 0)
                        {
                            cmbTax2.Text = cmbTax2.Items[RIndex].ToString();
                        }
                    }
                    else
                    {
                        cmbTax2.Items.Add(new AmisysItem("---", 0));
                        cmbTax2.Text = cmbTax2.Items[0].ToString();
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The value passed on as TaxTypeId is the Value of the chosen cmbTax1 entry, which
                // fill routine Fill_CmbTax1 sets to the account id, or 0 for "---". A 0 makes
                // Fill_CmbTax2 show only "---".
                int TaxTypeId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                // Fixed at "I" here, unlike cmbsales_SelectedIndexChanged, which picks "I" or "-"
                // from the tax type text.
                string VatType = "I";
                Fill_CmbTax2(TaxTypeId, VatType);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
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

        private void frmPurchaseMDSNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The four global selection ids are reset so that the next form opened does not start
            // with this invoice's customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The shared form reference is replaced with a fresh instance, so the next use gets a
            // form that has not yet been opened rather than this closed one.
            Program.frmZPurchaseNew = new frmPurchaseMDSNew();
        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // No catch of its own is needed here, since Set_Total catches its own errors.
            Set_Total();
        }

        /// <summary>
        /// Net amount = line total − discount amount, rounded to 2 places, for example 450 − 50 =
        /// 400. There is no lower bound, so a discount larger than the total gives a negative net.
        /// Writing txtNetAmt fires txtNetAmt_TextChanged, which recomputes the taxes.
        /// </summary>
        public void Set_GrandTotal()
        {
            try
            {
                double txtDiscAmnt = 0, txtAmt1 = 0, txtAmt = 0;
                if (txtTotal1.Text != "") { txtAmt1 = Convert.ToDouble(txtTotal1.Text.ToString()); }
                if (txtDiscAmt.Text != "") { txtDiscAmnt = Convert.ToDouble(txtDiscAmt.Text.ToString()); }
                txtAmt = txtAmt1 - txtDiscAmnt;
                txtAmt = Math.Round(txtAmt, 2);
                txtNetAmt.Text = txtAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Derives the discount amount from the line total and percentage. Example: 400 at 12.5
        /// percent gives 50. If either value is zero or negative the amount is set to 0. A
        /// percentage that cannot be parsed as a number counts as 0.
        /// </summary>
        private void txtDiscper_TextChanged(object sender, EventArgs e)
        {
            double txtAmt1 = 0, DiscPer = 0, txtAmt = 0;
            if (txtTotal1.Text != "") { txtAmt1 = Convert.ToDouble(txtTotal1.Text.ToString()); }
            if (txtDiscper.Text != "") { double.TryParse(txtDiscper.Text.ToString(), out DiscPer); }
            if (txtAmt1 > 0 && DiscPer > 0)
            {
                txtAmt = (txtAmt1 * DiscPer) / 100;
                txtAmt = Math.Round(txtAmt, 2);
            }
            // The flag is up while the assignment below runs, because the assignment raises
            // txtDiscAmt_TextChanged at once. The finally clears it even if that throws, so
            // amounts typed later still update the percentage.
            blnDiscFromPer = true;
            try
            {
                txtDiscAmt.Text = txtAmt.ToString();
            }
            finally
            {
                blnDiscFromPer = false;
            }
        }

        /// <summary>
        /// True only while txtDiscper_TextChanged is writing the discount amount.
        /// </summary>
        private bool blnDiscFromPer = false;

        private void txtDiscAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs before the flag check, so the net amount follows the discount whether the
                // amount was typed or produced from the percentage.
                Set_GrandTotal();
                double txtAmt1 = 0, DiscPer = 0, DiscAmt = 0;
                // When the amount was just produced from the percentage by
                // txtDiscper_TextChanged, returning here stops the two handlers from rewriting
                // each other in a loop.
                if (blnDiscFromPer) { return; }
                if (txtDiscper.Text != "") { DiscPer = Convert.ToDouble(txtDiscper.Text.ToString()); }
                if (txtTotal1.Text != "") { txtAmt1 = Convert.ToDouble(txtTotal1.Text.ToString()); }
                if (txtDiscAmt.Text != "") { DiscAmt = Convert.ToDouble(txtDiscAmt.Text.ToString()); }
                // Percentage = amount × 100 ÷ total, rounded to 2 places, for example 50 of 400
                // gives 12.5. If the amount or the total is empty or zero, DiscPer keeps the value
                // just read from the percentage box, so that box is written back with its own
                // value rather than cleared.
                if (txtAmt1 > 0 && DiscAmt > 0)
                {
                    DiscPer = (DiscAmt * 100) / txtAmt1;
                    DiscPer = Math.Round(DiscPer, 2);
                }
                // Writing a different percentage fires txtDiscper_TextChanged, which recomputes
                // the amount from it with the flag set. If the text is unchanged, no event fires.
                txtDiscper.Text = DiscPer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNetAmt_TextChanged(object sender, EventArgs e)
        {
            CalculateTransactionAmt();
        }

        /// <summary>
        /// Taxes are worked out on the net amount. VAT = net × VAT% ÷ 100 and additional tax = net
        /// × additional% ÷ 100, each rounded to 2 places, and the transaction amount is their sum
        /// with the net. For example, 400 at 12.5% and 2.5% gives 50 + 10 + 400 = 460. With the
        /// Common RoundOff flag "T", each figure is also rounded to a whole number.
        /// </summary>
        public void CalculateTransactionAmt()
        {
            try
            {
                string RoundOff = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "RoundOff", "F");
                double Per = 0, VatAmt = 0, VatPercentage = 0, AddTaxAmt = 0, AddTaxPercentage = 0, Amt = 0;
                // An empty net amount leaves the VAT, additional tax and transaction boxes as they
                // were. Non-numeric text makes double.Parse throw into the catch.
                if (txtNetAmt.Text.Length > 0)
                {
                    Amt = double.Parse(txtNetAmt.Text.ToString());
                    if (txtVatPer.Text != "")
                    {
                        Per = Convert.ToDouble(txtVatPer.Text.ToString());
                    }

                    if (txtAddTaxper.Text != "")
                    {
                        AddTaxPercentage = Convert.ToDouble(txtAddTaxper.Text.ToString());
                    }

                    if (Per > 0)
                    {
                        VatAmt = (Amt * Per) / 100;
                        VatAmt = Math.Round(VatAmt, 2);
                        // Rounding twice can differ from rounding once: 50.125 first becomes 50.12
                        // at 2 places, then 50 as a whole number.
                        if (RoundOff == "T")
                        {
                            VatAmt = Math.Round(VatAmt);
                        }
                        txtVatAmt.Text = VatAmt.ToString();
                    }
                    else
                    {
                        // A percentage of 0 or less blanks the box, and VatAmt stays 0, so it adds
                        // nothing to the transaction amount.
                        txtVatAmt.Text = "";
                    }

                    if (AddTaxPercentage > 0)
                    {
                        AddTaxAmt = (Amt * AddTaxPercentage) / 100;
                        AddTaxAmt = Math.Round(AddTaxAmt, 2);
                        if (RoundOff == "T")
                        {
                            AddTaxAmt = Math.Round(AddTaxAmt);
                        }
                        txtAddTaxAmt.Text = AddTaxAmt.ToString();
                    }
                    else
                    {
                        txtAddTaxAmt.Text = "";
                    }


                    Double TranAmt = Amt + VatAmt + AddTaxAmt;
                    TranAmt = Math.Round(TranAmt, 2);
                    if (RoundOff == "T")
                    {
                        TranAmt = Math.Round(TranAmt);
                    }

                    txtNetAt.Text = TranAmt.ToString();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtVatPer_TextChanged(object sender, EventArgs e)
        {
            // The additional tax comes from a fixed table keyed by the exact VAT text: "12.5",
            // "22.5" and "15" give "2.5", "4" gives "1", and anything else blanks it. Because the
            // match is on the text, "12.50" or "4.0" also blank it.
            if (txtVatPer.Text == "12.5")
            {
                txtAddTaxper.Text = "2.5";
            }
            else if (txtVatPer.Text == "22.5")
            {
                txtAddTaxper.Text = "2.5";
            }
            else if (txtVatPer.Text == "15")
            {
                txtAddTaxper.Text = "2.5";
            }
            else if (txtVatPer.Text == "4")
            {
                txtAddTaxper.Text = "1";
            }
            else
            {
                txtAddTaxper.Text = "";
            }
            // Changing txtAddTaxper already runs the calculation through its own handler, so this
            // call repeats it; it is the only one that runs when the additional tax text did not
            // change.
            CalculateTransactionAmt();
        }

        private void txtAddTaxper_TextChanged(object sender, EventArgs e)
        {
            CalculateTransactionAmt();
        }

        /// <summary>
        /// A non-empty barcode is looked up when the box loses focus. A match selects that item in
        /// the item list by id and name and moves on to pieces, and the first row is used if
        /// several rows match. With no match, focus goes back to the item list, and an empty
        /// barcode does nothing.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            if (txtBarCode.Text != "")
            {
                DataTable dt = new DataTable();
                Program.ObjItemDL.Read_ItemFromBarcode(txtBarCode.Text.ToString(), ref dt);
                if (dt.Rows.Count > 0)
                {
                    alstItem.SelId = int.Parse(dt.Rows[0]["IM_ItemId"].ToString());
                    alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                    txtPcs.Focus();
                }
                else
                {
                    alstItem.Focus();
                }
            }
        }

        private void txtIPacking_Leave(object sender, EventArgs e)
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
        /// Both discount boxes use the shared KeyPressValidation, which receives the text box field
        /// by ref along with the key event.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscper, e);
        }

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }
    }
}
