/*
 * Drives the tax, sales-account and item-entry part of a purchase invoice form, with grid columns
 * addressed by fixed index throughout. Choosing a tax type calls Fill_CmbInvType and sets up the
 * tax combos. Choosing an invoice type fills cmbSales. Its selection sets the invoice prefix and
 * number and then fills cmbTax1, whose selection fills cmbTax2 and writes both tax names into rows
 * counted back from the grid's end. Item lines go through btnAdd_Click, which checks quantities;
 * AddItem then either inserts a row via SetAddItem (Flag "N") or rewrites the row at Introw (Flag
 * "E"). Every method catches any exception, shows it and writes it to the exception log instead of
 * letting it propagate.
 */
using ABM6_Account;
using ABM6_Account.DataLayer;
using ABM6_Invoice.DataLayer;
using ABM6_Item;
using ABM6_Item.DataLayer;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    using Account = ABM6_Account.Account;
    using Item = ABM6_Item.Item;
    public partial class frmPurchaseInvoiceNewForLornelio : Form
    {
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The invoice-type combo is refilled first, so it reflects the new tax type before
                // the tax combos are rebuilt below.
                this.Fill_CmbInvType();
                // SRFlag restarts at 1 on every tax-type change; SetAddItem later writes it into
                // column 30 and increments it for rows tied to an order or gate pass.
                this.SRFlag = 1;
                if (this.cmbtaxtype.Text == "Service Tax")
                {
                    List<Account> accountList = new List<Account>();
                    // One list of tax accounts is read with fixed arguments and then filtered
                    // three ways, once per tax combo.
                    accountList = Program.ObjAccountDL.ReadTax1Acc(5L, 0.0, "-");
                    this.cmbTax1.Items.Clear();
                    this.cmbTax2.Items.Clear();
                    this.cmbTax3.Items.Clear();
                    for (int index = 0; index < accountList.Count; ++index)
                    {
                        // Each combo receives only the account whose id equals the matching
                        // ServiceTax1/2/3 setting, so a combo stays empty when that setting names
                        // no account in the list.
                        if (Program.oGlobal.ServiceTax1 == accountList[index].Id__AM_AccId)
                        {
                            this.cmbTax1.Items.Add((object)new AmisysItem(accountList[index].Name__AM_AccName.ToString(), accountList[index].Id__AM_AccId, "", Convert.ToDouble(accountList[index].AccDetails.TaxPer__AD_TaxPer)));
                            this.cmbTax1.Text = this.cmbTax1.Items[0].ToString();
                        }
                        if (Program.oGlobal.ServiceTax2 == accountList[index].Id__AM_AccId)
                        {
                            this.cmbTax2.Items.Add((object)new AmisysItem(accountList[index].Name__AM_AccName.ToString(), accountList[index].Id__AM_AccId, "", Convert.ToDouble(accountList[index].AccDetails.TaxPer__AD_TaxPer)));
                            this.cmbTax2.Text = this.cmbTax2.Items[0].ToString();
                        }
                        if (Program.oGlobal.ServiceTax3 == accountList[index].Id__AM_AccId)
                        {
                            this.cmbTax3.Items.Add((object)new AmisysItem(accountList[index].Name__AM_AccName.ToString(), accountList[index].Id__AM_AccId, "", Convert.ToDouble(accountList[index].AccDetails.TaxPer__AD_TaxPer)));
                            this.cmbTax3.Text = this.cmbTax3.Items[0].ToString();
                        }
                    }
                    // The three checks run in order and each returns, so only the first unset
                    // service-tax setting is reported; for example, if both Tax1 and Tax2 are
                    // empty, only the Tax1 warning appears.
                    if (this.cmbTax1.Items.Count == 0)
                    {
                        int num1 = (int)MessageBox.Show("Set Variable - Service Tax1 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (this.cmbTax2.Items.Count == 0)
                    {
                        int num2 = (int)MessageBox.Show("Set Variable - Service Tax2 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    if (this.cmbTax3.Items.Count == 0)
                    {
                        int num3 = (int)MessageBox.Show("Set Variable - Service Tax3 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                }
                else
                {
                    // Outside Service Tax only cmbTax3 is reset here, to a single "---" entry with
                    // id 0; cmbTax1 and cmbTax2 are refilled later through the cmbSales and
                    // cmbTax1 handlers.
                    this.cmbTax3.Items.Clear();
                    this.cmbTax3.Items.Add((object)new AmisysItem("---", 0L));
                    this.cmbTax3.Text = this.cmbTax3.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                // The message combines the form name, the current method name, the exception text
                // and its source; it is both shown to the user and written to the log, and the
                // same pattern ends every method here.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both combos must have a selection whose Value parses as an int; an empty
                // selection makes the cast yield null, and the resulting NullReferenceException
                // lands in the catch.
                int num1 = int.Parse(((AmisysItem)this.cmbtaxtype.SelectedItem).Value.ToString());
                int num2 = int.Parse(((AmisysItem)this.cmbInvType.SelectedItem).Value.ToString());
                this.fill_comboSales((long)num1, num2);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists purchase-group accounts filtered by the two ids and preselects the one equal to
        /// oGlobal.SalesAcc, falling back to the first entry.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                // The combo is cleared before the read, so when no accounts come back it is left
                // empty and the early return below keeps the previous selection from surviving.
                this.cmbSales.Items.Clear();
                long salesAcc = Program.oGlobal.SalesAcc;
                int num = 0;
                List<Account> accountList = new List<Account>();
                List<Account> account1 = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, (long)SalesId2);
                if (account1.Count <= 0)
                    return;
                for (int index = 0; index < account1.Count; ++index)
                {
                    // num keeps the index of the last account matching SalesAcc; with no match it
                    // stays 0, so the first account is shown.
                    if (salesAcc == account1[index].Id__AM_AccId)
                        num = index;
                    // Besides the name and id, each entry stores the account's tax type id and tax
                    // percentage; cmbSales_SelectedIndexChanged reads these back as Value2 and
                    // Value3.
                    this.cmbSales.Items.Add((object)new AmisysItem(account1[index].Name__AM_AccName.ToString(), account1[index].Id__AM_AccId, "0", (double)account1[index].AccDetails.TaxTypeId__AD_TaxTypeId, "0", Convert.ToDouble(account1[index].AccDetails.TaxPer__AD_TaxPer)));
                }
                if (this.cmbSales.Items.Count <= 0)
                    return;
                this.cmbSales.Text = this.cmbSales.Items[num].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbTax1 from the accounts matching the tax type, percentage and VAT type, or with
        /// a lone "---" entry for TaxFree.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {
            try
            {
                this.cmbTax1.Items.Clear();
                // The account to preselect comes from the SalesAccId key in the company INI file;
                // a value that isn't a number makes Convert.ToInt64 throw, and the catch then
                // reports it with cmbTax1 already cleared.
                string str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNewLornelio", "SalesAccId", "");
                long num1 = Convert.ToInt64(str.ToString());
                int num2 = 0;
                List<Account> accountList = new List<Account>();
                List<Account> account1 = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                // For TaxFree the accounts read above are ignored and only the placeholder with id
                // 0 is offered.
                if (this.cmbtaxtype.Text == "TaxFree")
                {
                    this.cmbTax1.Items.Add((object)new AmisysItem("---", 0L));
                }
                else
                {
                    if (account1.Count > 0)
                    {
                        for (int index = 0; index < account1.Count; ++index)
                        {
                            // As in fill_comboSales, the last account whose id equals the INI
                            // value is chosen; with no match the first entry, index 0, is shown.
                            if (num1 == account1[index].Id__AM_AccId)
                                num2 = index;
                            this.cmbTax1.Items.Add((object)new AmisysItem(account1[index].Name__AM_AccName.ToString(), account1[index].Id__AM_AccId, "0", Convert.ToDouble(account1[index].AccDetails.TaxPer__AD_TaxPer)));
                        }
                    }
                }
                // With no entries (not TaxFree and no accounts returned) the combo stays empty and
                // no text is set.
                if (this.cmbTax1.Items.Count <= 0)
                    return;
                this.cmbTax1.Text = this.cmbTax1.Items[num2].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        /// <summary>
        /// Fills cmbTax2 from the accounts returned for the tax type and VAT type, but only when
        /// the tax type is VAT; any other type gets just the "---" placeholder.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                this.cmbTax2.Items.Clear();
                // The preselection reads the same SalesAccId INI key as Fill_CmbTax1, with the
                // same failure when the value isn't numeric.
                string str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNewLornelio", "SalesAccId", "");
                long num1 = Convert.ToInt64(str.ToString());
                int num2 = 0;
                List<Account> accountList = new List<Account>();
                List<Account> account1 = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (this.cmbtaxtype.Text == "VAT")
                {
                    if (account1.Count > 0)
                    {
                        for (int index = 0; index < account1.Count; ++index)
                        {
                            if (num1 == account1[index].Id__AM_AccId)
                                num2 = index;
                            this.cmbTax2.Items.Add((object)new AmisysItem(account1[index].Name__AM_AccName.ToString(), account1[index].Id__AM_AccId, "", Convert.ToDouble(account1[index].AccDetails.TaxPer__AD_TaxPer)));
                        }
                    }
                }
                else
                {
                    this.cmbTax2.Items.Add((object)new AmisysItem("---", 0L));
                }
                // Reached with an empty combo only when the tax type is VAT and no accounts came
                // back.
                if (this.cmbTax2.Items.Count <= 0)
                    return;
                this.cmbTax2.Text = this.cmbTax2.Items[num2].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected sales account's id is used to read its account details, whose
                // ContactPerson1 field serves as the invoice prefix below.
                var IdForTax = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                AccountDetail ac = new AccountDetail();
                ac = ObjPurchaseDL.Read(IdForTax);
                string text;
                // For a new invoice the prefix is always taken from the account, and the next
                // number for that prefix is fetched and turned into the displayed invoice number.
                if (SaveFlag == "New")
                {
                    txtPrefix.Text = ac.ContactPerson1__AD_CtPerson1;
                    text = txtPrefix.Text;
                    txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(text, "", 0, 0, 0));
                    int num2 = Convert.ToInt32(txtInvNo.Text.ToString());
                    txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(num2);
                }
                else
                {
                    text = ac.ContactPerson1__AD_CtPerson1;
                    // When editing, the number is regenerated and the suffix cleared only if the
                    // account's prefix differs from the saved InvType. Choosing an account with
                    // the saved prefix restores the saved prefix, number and suffix, so switching
                    // away and back returns the original numbering.
                    if (text != InvType)
                    {
                        txtSuffix.Text = "";
                        txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(text, "", 0, 0, 0));
                        int num2 = Convert.ToInt32(txtInvNo.Text.ToString());
                        txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(num2);
                        txtPrefix.Text = text;
                    }
                    else
                    {
                        txtPrefix.Text = InvType;
                        txtInvNo.Text = InvNo.ToString();
                        txtSuffix.Text = InvSuffix;
                    }
                }

                // Under Service Tax the tax combos were already fixed by
                // cmbtaxtype_SelectedIndexChanged, so they are not refilled here.
                if (cmbtaxtype.Text!="Service Tax")
                {
                    // Value2 and Value3 are the tax type id and percentage that fill_comboSales
                    // stored for this account. VAT is passed as VatType "I" and every other tax
                    // type as "-".
                    int Taxtypeid = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                    double Accper = ((AmisysItem)cmbSales.SelectedItem).Value3;
                    string VatType;
                    if (cmbtaxtype.Text == "VAT")
                    { VatType = "I";}
                    else
                    { VatType = "-"; }
                    Fill_CmbTax1(Taxtypeid, Accper, VatType);
                }



            
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected tax-1 account's Value is what is passed as the TaxTypeId argument
                // of Fill_CmbTax2, so cmbTax2's contents depend on which tax-1 account is chosen.
                var Taxtypeid = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string VatType = "I";

                // Under Service Tax cmbTax2 keeps the single account set from ServiceTax2.
                if (cmbtaxtype.Text != "Service Tax")
                {
                    Fill_CmbTax2(Taxtypeid, VatType);
                }
                if (cmbTax1.Text != null)
                {
                    // The tax-1 name and Value2 go into columns 3 and 34 of the row 14 from the
                    // grid's end, so the grid must have at least 14 rows. An out-of-range index or
                    // a missing selection is reported by the catch.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                    // Writes into the row 13 from the end, one row below the row cmbTax1 writes
                    // to, in the same columns 3 and 34.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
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
        /// Rebuilds the grid from scratch: clears rows and columns, applies the saved invoice
        /// layout, then appends the Ochk column.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is false while the grid is being rebuilt and becomes true only
                // after the columns are in place.
                this.blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With AllowUserToAddRows off there is no trailing new-row, so Rows.Count counts
                // only real rows; the Rows.Count-based offsets elsewhere in this file depend on
                // that.
                this.dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNewLornelio", ref this.dataGridView1);
                this.dataGridView1.Columns.Add((DataGridViewColumn)this.Ochk);
                // Setting the width on index 36 matches Ochk only if the layout creates columns 0
                // to 35; column 36 is the boolean cell AddItem and SetAddItem write false into.
                this.dataGridView1.Columns[36].Width = 20;
                this.blnGridChanged = true;
                // Hiding row 0 needs the layout to supply at least one row; otherwise the index
                // throws and the catch reports it.
                this.dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns one more than the largest serial in column 6 among item rows (column 10 equal to
        /// "I"), or 1 when there are none. For example, serials 1, 3, 2 give 1→2, 3→4, and then 2
        /// is skipped, so it returns 4.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int RowCnt = dataGridView1.Rows.Count;
                int MaxVal = 1;

                for (int i = 0; i < RowCnt; i++)
                {

                    if (dataGridView1[10, i].Value != null)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            int MaxInc = 0;

                            if (dataGridView1[6, i].Value != null)
                            {
                                // A column-6 value that isn't an integer throws, so the catch path
                                // returns 0 instead of a serial.
                                MaxInc = int.Parse(dataGridView1[6, i].Value.ToString());

                                if (MaxVal <= MaxInc)
                                {
                                    MaxVal = MaxInc;
                                    MaxVal++;
                                }
                            }
                        }
                    }
                }
                return MaxVal;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Item, Pcs and Rate must be filled in, in that order; the first one missing is
                // reported and gets focus.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.alstItem.Focus();
                    return;
                }
                if (this.txtPcs.Text == "")
                {
                    MessageBox.Show("Please enter Pcs", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtPcs.Focus();
                    return;
                }
                if (this.txtRate.Text == "")
                {
                    MessageBox.Show("Please enter Rate", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.txtRate.Focus();
                    return;
                }
                // Any rate of zero or below, however it is written (such as "0.00"), raises the
                // confirmation.
                if (Convert.ToDouble(this.txtRate.Text.ToString()) <= 0.0 && MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    this.txtRate.Focus();
                    return;
                }
                double num1;
                double num2;
                double num3;
                // Quantity limits apply only when Flag is "E". Pcs must not exceed the gate-pass
                // quantity minus what is already on challans, or the order quantity minus what is
                // already processed when there is no gate pass. For example, gatepassqty 10 and
                // ProcessChallanQty 4 allow up to 6, so 7 Pcs shows "Qty Should not more than 6".
                if (this.Flag == "E")
                {
                    if (this.orderQty1 > 0.0)
                    {
                        if (this.gatepassqty > 0.0)
                        {
                            num1 = double.Parse(this.txtPcs.Text);
                            num2 = 0.0;
                            num3 = this.gatepassqty - this.ProcessChallanQty;
                            if (num3 < num1)
                            {
                                int num4 = (int)MessageBox.Show("Qty Should not more than " + (object)num3);
                                this.txtPcs.Focus();
                                return;
                            }
                        }
                        else
                        {
                            num1 = double.Parse(this.txtPcs.Text);
                            num2 = 0.0;
                            num3 = this.orderQty1 - this.ProceeOrderQty;
                            if (num3 < num1)
                            {
                                int num4 = (int)MessageBox.Show("Qty Should not more than " + (object)num3);
                                this.txtPcs.Focus();
                                return;
                            }
                        }
                    }
                    // This check runs whether or not an order quantity is set, so a gate-pass
                    // limit applies even to edits with no order quantity.
                    if (this.gatepassqty > 0.0)
                    {
                        num1 = double.Parse(this.txtPcs.Text);
                        num2 = 0.0;
                        num3 = this.gatepassqty - this.ProcessChallanQty;
                        if (num3 < num1)
                        {
                            int num4 = (int)MessageBox.Show("Qty Should not more than " + (object)num3);
                            this.txtPcs.Focus();
                            return;
                        }
                    }
                }
                // The row is written first and the entry boxes cleared afterwards, because AddItem
                // and SetAddItem read their values from those boxes.
                this.AddItem(0L);
                this.Clear_GridTextBoxes();
                // The four quantity limits are zeroed so the next entry starts with no limit until
                // they are set again.
                this.orderQty1 = 0.0;
                this.ProceeOrderQty = 0.0;
                this.gatepassqty = 0.0;
                this.ProcessChallanQty = 0.0;
                this.alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the item entry boxes and Flag to "N" (add mode) while keeping the current group.
        /// cmbUnit must have at least one item, or Items[0] throws.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                this.Flag = "N";
                this.txtPcs.Text = "";
                this.alstItem.Clear();
                this.txtRate.Text = "";
                this.txtItemRemarks.Text = "";
                this.cmbUnit.Text = this.cmbUnit.Items[0].ToString();
                this.txtOrderqty.Text = "";
                this.txtrcvdqty.Text = "";
                this.txtpendingqty.Text = "";
                this.alstItem.Focus();
                this.alstItem.Enabled = true;
                this.cmbGroup.Enabled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like Clear_GridTextBoxes, but it also resets cmbGroup to its first entry and does not
        /// move focus.
        /// </summary>
        public void Clear_GridText()
        {
            try
            {
                this.Flag = "N";
                this.cmbGroup.Text = this.cmbGroup.Items[0].ToString();
                this.cmbUnit.Text = this.cmbUnit.Items[0].ToString();
                this.txtPcs.Text = "";
                this.alstItem.Clear();
                this.txtRate.Text = "";
                this.txtItemRemarks.Text = "";
                this.txtOrderqty.Text = "";
                this.txtrcvdqty.Text = "";
                this.txtpendingqty.Text = "";
                this.alstItem.Enabled = true;
                this.cmbGroup.Enabled = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Dispatches on Flag: "N" inserts a new row through SetAddItem, and "E" rewrites the
        /// existing row at Introw. Nothing is written unless SaveFlag is "New" or "Edit".
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (this.alstItem.SelText == "")
                    MessageBox.Show("please enter Item...");
                if (!(this.SaveFlag == "New") && !(this.SaveFlag == "Edit"))
                    return;
                if (this.Flag == "N")
                    this.SetAddItem();
                else if (this.Flag == "E")
                {
                    Item objItem = new Item();
                    int introw = this.Introw;
                    // In edit mode column 0 is set to the row index itself, and column 1 to GvId.
                    this.dataGridView1[0, introw].Value = (object)introw;
                    this.dataGridView1[1, introw].Value = (object)this.GvId;
                    this.dataGridView1[2, introw].Value = (object)this.alstItem.SelGroupId;
                    this.dataGridView1[3, introw].Value = (object)this.alstItem.SelGroup;
                    this.dataGridView1[4, introw].Value = (object)this.alstItem.SelId;
                    this.dataGridView1[5, introw].Value = (object)this.alstItem.SelText;
                    this.dataGridView1[16, introw].Value = (object)this.txtItemRemarks.Text;
                    this.dataGridView1[10, introw].Value = (object)"I";
                    this.dataGridView1[28, introw].Value = (object)this.txtPcs.Text;
                    this.dataGridView1[31, introw].Value = (object)"P";
                    // Column 34 holds the rate and column 35 the line amount, Pcs times Rate; for
                    // example, 5 Pcs at 12.5 gives 62.5.
                    this.dataGridView1[34, introw].Value = (object)double.Parse(this.txtRate.Text);
                    double num1 = double.Parse(this.txtPcs.Text);
                    double num2 = double.Parse(this.txtRate.Text);
                    double num3 = num1 * num2;
                    this.dataGridView1[35, introw].Value = (object)num3;
                    // The column-36 checkbox is cleared unless column 15 contains "T"; for
                    // example, "T1" leaves the box as it was, while null, "" or "X" set it to
                    // false.
                    if (this.dataGridView1[15, introw].Value != null && this.dataGridView1[15, introw].Value.ToString() != "")
                    {
                        string str = "";
                        if (this.dataGridView1[15, introw].Value != null)
                            str = this.dataGridView1[15, introw].Value.ToString();
                        if (!str.Contains("T"))
                            this.dataGridView1[36, introw].Value = (object)false;
                    }
                    else
                        this.dataGridView1[36, introw].Value = (object)false;
                    // The Pcs and total boxes show columns 28 and 35 of the grid's last row, not
                    // of the edited row.
                    this.txtP.Text = this.dataGridView1[28, this.dataGridView1.Rows.Count - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value.ToString();
                    // Editing ends here: Flag returns to "N", the button caption goes back to
                    // "&Add" (Alt+A as its shortcut), and the item and group selectors are
                    // re-enabled.
                    this.Flag = "N";
                    this.btnAdd.Text = "&Add";
                    this.alstItem.Enabled = true;
                    this.cmbGroup.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void SetAddItem()
        {
            try
            {
                // Adding is refused whenever an order number other than "----" is chosen, with the
                // same message whatever the gate-pass selection.
                if (this.cmbOANo.Text != "----")
                {
                    if (this.cmbGpNo.Text != "----")
                    {
                        int num1 = (int)MessageBox.Show("You Can Not Add This Item ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    int num2 = (int)MessageBox.Show("You Can Not Add This Item ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Both combos must have a selected item, or the cast gives null and the catch
                // reports the exception.
                this.SelectedOrderId = ((AmisysItem)this.cmbOANo.SelectedItem).Value;
                this.SelectedGPId = ((AmisysItem)this.cmbGpNo.SelectedItem).Value;
                int num3 = 1;
                
                string str = "";
                int count = this.dataGridView1.Rows.Count;
                for (int index = 0; index < count; ++index)
                {
                    // Every row must have a column-10 value, since ToString is called on it
                    // directly. An item row with the same item id marks a duplicate, and answering
                    // No keeps focus on the item box without adding a row.
                    if (this.dataGridView1[10, index].Value.ToString() == "I" && this.dataGridView1[4, index].Value.ToString() == this.alstItem.SelId.ToString())
                        str = "T";
                }
                if (str == "T" && MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    this.alstItem.Focus();
                }
                else
                {
                    // num3 starts at 1 and counts item rows, so the new row goes in at 1 plus that
                    // count; for example, with two item rows the row is inserted at index 3 and
                    // column 0 is set to 3.
                    for (int index = 0; index <= this.dataGridView1.Rows.Count - 1; ++index)
                    {
                        if (this.dataGridView1[10, index].Value.ToString() == "I")
                            ++num3;
                    }
                    this.dataGridView1.Rows.Insert(num3, 1);
                    this.dataGridView1[0, num3].Value = (object)num3;
                    this.dataGridView1[1, num3].Value = (object)this.alstCustomer.SelId;
                    this.dataGridView1[2, num3].Value = (object)this.alstItem.SelGroupId;
                    this.dataGridView1[3, num3].Value = (object)this.alstItem.SelGroup;
                    this.dataGridView1[4, num3].Value = (object)this.alstItem.SelId;
                    this.dataGridView1[5, num3].Value = (object)this.alstItem.SelText;
                    // The serial is computed after the new row already has "I" in column 10? No:
                    // column 10 is set after this call, so the new row's own empty serial is not
                    // counted.
                    int maxNoSrno = this.GetMaxNo_srno();
                    this.dataGridView1[6, num3].Value = (object)maxNoSrno.ToString();
                    this.dataGridView1[10, num3].Value = (object)"I";
                    this.dataGridView1[16, num3].Value = (object)this.txtItemRemarks.Text;
                    this.dataGridView1[17, num3].Value = (object)0;
                    this.dataGridView1[18, num3].Value = (object)0;
                    this.dataGridView1[19, num3].Value = (object)0;
                    this.dataGridView1[20, num3].Value = (object)0;
                    this.dataGridView1[28, num3].Value = (object)this.txtPcs.Text;
                    // Column 30 gets the running SRFlag only when an order or gate-pass id is
                    // above 0, and SRFlag then moves on to the next number.
                    if (this.SelectedOrderId > 0L || this.SelectedGPId > 0L)
                    {
                        this.dataGridView1[30, num3].Value = (object)this.SRFlag;
                        ++this.SRFlag;
                    }
                    this.dataGridView1[31, num3].Value = (object)"P";
                    this.dataGridView1[34, num3].Value = (object)double.Parse(this.txtRate.Text);
                    double num1 = double.Parse(this.txtPcs.Text);
                    double num2 = double.Parse(this.txtRate.Text);
                    double num4 = num1 * num2;
                    this.dataGridView1[35, num3].Value = (object)num4;
                    this.dataGridView1[36, num3].Value = (object)false;
                    // The current cell is moved to the last row and then to the new row, leaving
                    // the new row selected.
                    this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.Rows.Count - 1];
                    this.dataGridView1.CurrentCell = this.dataGridView1[0, num3];
                    // count was taken before the insert, so after it this index is the grid's last
                    // row; txtP and txtTotal show that row's Pcs and amount.
                    this.txtP.Text = this.dataGridView1[28, count].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[35, count].Value.ToString();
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
        /// Shows the duplicate-item question only; the answer is neither returned nor stored, and
        /// both outcomes leave the form unchanged.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                if (MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
