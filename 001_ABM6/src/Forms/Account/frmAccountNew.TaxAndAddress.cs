/*
 * Event handlers and fill methods for the account form's tax, address and contact-person inputs.
 * Picking "Yes" in Used In VAT shows the VAT group, loads the VAT type list ("-", "I", "O") and
 * then the tax types. A tax type selection then reloads the invoice types and the tax-1 accounts,
 * and a VAT type selection reloads only the accounts. Any change to an address line, city, pin
 * code or state rebuilds the read-only printing address, and the three contact-person buttons edit
 * the entries of ObjAccount.CtPersonDetail tagged "1", "2" or "3". Each method with a body wraps
 * its work in try/catch, so a failure is shown to the user and logged rather than thrown to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Account.Defination;
using Weldano;
using ABM_6.MDI;
using ClassLibrary1;


namespace ABM_6.Forms.Account
{
    public partial class frmAccountNew : Form
    {
        /// <summary>
        /// Opens the keyword list dialog so the user can pick a state, then writes the chosen
        /// item's text into txtState and tabs to the next control.
        /// </summary>
        private void txtState_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                ShowDialogflag = true;
                AmisysItem AT;
                ABM_6.MDI.frmList F = new ABM_6.MDI.frmList();
                F.strKeyCode = "State";
                F.intKeyNo = 1;
                // Key values 65 to 90 are the letter keys A to Z, so typing a letter seeds the
                // dialog's search with that letter (KeyCode.ToString() gives "A" to "Z"); other
                // keys open the list with no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    F.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> KTemp = new List<ABM6_Item.Keyword>();
                // Keyword group 1 supplies the states; each keyword becomes an item whose text is
                // its value and whose value is its group number.
                KTemp = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> fitems = new List<AmisysItem>();
                for (int i = 0; i < KTemp.Count; i++)
                {
                    fitems.Add(new AmisysItem(KTemp[i].KeyValue__Z_KeyValue, KTemp[i].GrpNo__Z_GrpNo));
                }
                F.Myitems = fitems;
                // The dialog is placed relative to the gbWork group box, 160 pixels to the right
                // and 45 pixels above it, at a fixed 270 by 350 size.
                F.X_Axis = this.gbWork.Location.X + 160;
                F.Y_Axis = this.gbWork.Location.Y - 45;
                F.W_Width = 270;
                F.H_Height = 350;
                int findindex = 0;
                // Scans for the item whose text equals the current state; if several match, the
                // last index is kept, and 0 stays when none match.
                for (int i = 0; i < F.Myitems.Count; i++)
                {
                    if (F.Myitems[i].Text == txtState.Text.ToString())
                    {
                        findindex = i;
                    }
                }
                // The dialog's name box starts with the current state text, so reopening the list
                // begins from what is already typed.
                F.txtName.Text = txtState.Text.ToString();
                F.ShowDialog();
                // The dialog is disposed only after its selected item has been read, because
                // SelItem is taken from the form instance.
                AT = F.SelItem;
                F.Dispose();
                txtState.Text = AT.Text;
                // The queued Tab moves focus off txtState once the choice is written, so the user
                // is not left in the field to press the key again.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // The log text takes the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>"; it is shown in a message box and then written to the
                // exception log, and every catch block in this file follows the same pattern.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Adjusts the form to the chosen parent group: which labels show, the default Dr/Cr sign,
        /// and the sub-group list.
        /// </summary>
        private void cmbUnderGrp_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // The cast assumes the combo holds AmisysItem objects; any other item type throws
                // and is reported by the catch block.
                AmisysItem AmiItem = (AmisysItem)cmbUnderGrp.SelectedItem;
                // Only a group whose text is exactly "BANK" shows the account-number and
                // report-name labels; every other group shows label10 and label11 in their place.
                if (cmbUnderGrp.Text == "BANK")
                {
                    label11.Visible = false;
                    label10.Visible = false;
                    lblAccountNo.Visible = true;
                    lblReportName.Visible = true;
                }
                else
                {
                    lblAccountNo.Visible = false;
                    lblReportName.Visible = false;
                    label10.Visible = true;
                    label11.Visible = true;
                }
                // Text2 holds the group type code: "A" and "I" default the sign to "D", and every
                // other code, including an empty one, defaults it to "C".
                string GroupType = AmiItem.Text2;
                if (GroupType == "A" || GroupType == "I")
                {
                    cmbSign.Text = "D";
                }
                else
                {
                    cmbSign.Text = "C";
                }
                // The sub-group list is refilled last, after the labels and sign already match the
                // new group.
                Fill_SubGroupCombo();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides the VAT group box to match Used In VAT and, for "Yes", loads its VAT type
        /// and tax type lists.
        /// </summary>
        private void cmbUsedInVat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The VAT type list is emptied first in every case, so "No" or any unrecognised
                // text leaves it with no items.
                cmbVatType.Items.Clear();
                if (cmbUsedInVat.Text == "No")
                {
                    grpbox1.Visible = false;
                }
                if (cmbUsedInVat.Text == "Yes")
                {
                    grpbox1.Visible = true;
                    cmbVatType.Items.Clear();
                    cmbVatType.Items.Add("-");
                    cmbVatType.Items.Add("I");
                    cmbVatType.Items.Add("O");
                    // "-" is selected by default; it is the choice that makes the VAT type and tax
                    // type handlers put only a "-" entry in the tax-1 account list.
                    cmbVatType.Text = cmbVatType.Items[0].ToString();
                    Fill_CmbTaxType();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Loads every tax type of the current company into cmbtaxtype, shown by name and carrying
        /// its Id as the value, and selects the first.
        /// </summary>
        public void Fill_CmbTaxType()
        {
            try
            {
                cmbtaxtype.Items.Clear();
                // Program.MyCmp2 is passed to TaxType, so the list read here belongs to that
                // company.
                ABM6_Account.Defination.TaxType Q = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                List<ABM6_Account.Defination.TaxType> QQ = new List<ABM6_Account.Defination.TaxType>();
                QQ = Q.ReadAll();
                // With no tax types the combo stays empty and nothing is selected, which then
                // leaves Fill_CmbInvType nothing to read.
                if (QQ.Count > 0)
                {
                    for (int i = 0; i < QQ.Count; i++)
                    {
                        cmbtaxtype.Items.Add(new AmisysItem(QQ[i].TaxType__z_taxtype.ToString(), QQ[i].Id__Z_Id));
                    }
                    if (cmbtaxtype.Items.Count > 0)
                    {
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the invoice-type list for the selected tax type, always starting with a "-"
        /// entry whose value is 0.
        /// </summary>
        public void Fill_CmbInvType()
        {
            try
            {
                // The selected tax type's value is parsed as an Int32 before any branch runs, so a
                // missing selection or a non-numeric value throws here and the list keeps its old
                // items.
                long taxtype = Int32.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ABM6_Account.Defination.InvoiceType Q = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                List<ABM6_Account.Defination.InvoiceType> QQ = new List<ABM6_Account.Defination.InvoiceType>();
                cmbInvType.Items.Clear();
                cmbInvType.Items.Add(new AmisysItem("-", 0));
                // "Additional Tax" gets only the "-" entry; other tax types add the invoice types
                // read for their Id.
                if (cmbtaxtype.Text == "Additional Tax")
                {
                    cmbInvType.Text = cmbInvType.Items[0].ToString();
                }
                else
                {
                    // Each invoice type is added by name with its Id as the value, after the "-"
                    // entry.
                    QQ = Q.Read(taxtype);
                    if (QQ.Count > 0)
                    {
                        for (int i = 0; i < QQ.Count; i++)
                        {
                            cmbInvType.Items.Add(new AmisysItem(QQ[i].InvType__Z_InvType.ToString(), QQ[i].Id__Z_Id));
                        }
                        if (cmbInvType.Items.Count > 0)
                        {
                            // Items[0] is always the "-" entry added above, so this branch also
                            // ends with "-" selected; for example, with "-", "Retail" and "Tax"
                            // loaded, "-" is the one shown.
                            cmbInvType.Text = cmbInvType.Items[0].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills the tax-1 account combo from the accounts matching VatType, pre-selecting the
        /// sales account saved in the company INI file.
        /// </summary>
        public void Fill_CmbTax1Acc(string VatType)
        {
            try
            {
                cmbTax1Account.Items.Clear();
                // Reads key SalesAccId in section SalesInvoiceNew of the company INI file, with an
                // empty string as the default.
                string SalesAccId1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                // An empty or non-numeric INI value makes this conversion throw, so the method
                // ends in the catch block with the combo already cleared.
                long SalesAccId = System.Convert.ToInt64(SalesAccId1.ToString());
                int inx = 0;
                List<ABM6_Account.Account> AQ = new List<ABM6_Account.Account>();
                AQ = Program.ObjAccountDL.ReadTax1Account(VatType);
                // Only the "Additional Tax" tax type lists real accounts; every other tax type
                // gets the single "-" entry below.
                if (cmbtaxtype.Text == "Additional Tax")
                {
                    if (AQ.Count > 0)
                    {
                        for (int i = 0; i < AQ.Count; i++)
                        {
                            // inx records the position of the saved sales account; for example,
                            // with accounts 101, 205 and 330 and SalesAccId 205, inx becomes 1 and
                            // the second account is shown. With no match, inx stays 0 and the
                            // first account is shown.
                            if (SalesAccId == AQ[i].Id__AM_AccId)
                            {
                                inx = i;
                            }
                            cmbTax1Account.Items.Add(new AmisysItem(AQ[i].Name__AM_AccName.ToString(), AQ[i].Id__AM_AccId));
                        }
                        // This line runs only when at least one account was read, so Items[inx] is
                        // always in range; with no accounts the combo is left empty.
                        cmbTax1Account.Text = cmbTax1Account.Items[inx].ToString();
                    }
                }
                else
                {
                    cmbTax1Account.Items.Clear();
                    // The "-" entry carries 0 as its value (written 000000), the same value the
                    // VAT type handlers give their own "-" entry.
                    cmbTax1Account.Items.Add(new AmisysItem("-", 000000));
                    cmbTax1Account.Text = cmbTax1Account.Items[inx].ToString();
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Runs when the tax type changes and refreshes both lists that depend on it, the invoice
        /// types and then the tax-1 accounts.
        /// </summary>
        private void cmbTacType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
                cmbTax1Account.Items.Clear();
                // A VAT type of "-" gives only the "-" account entry; "I" or "O" is passed to
                // Fill_CmbTax1Acc to read the matching accounts.
                if (cmbVatType.Text == "-")
                {
                    cmbTax1Account.Items.Add(new AmisysItem("-", 0));
                    cmbTax1Account.Text = cmbTax1Account.Items[0].ToString();
                }
                else
                {
                    string VatType = cmbVatType.Text;

                    Fill_CmbTax1Acc(VatType);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Refreshes the tax-1 accounts for the new VAT type, following the same rule as the tax
        /// type handler but leaving the invoice types alone.
        /// </summary>
        private void cmbVatType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                cmbTax1Account.Items.Clear();
                if (cmbVatType.Text == "-")
                {
                    cmbTax1Account.Items.Add(new AmisysItem("-", 0));
                    cmbTax1Account.Text = cmbTax1Account.Items[0].ToString();
                }
                else
                {
                    string VatType = cmbVatType.Text;
                    Fill_CmbTax1Acc(VatType);
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Restricts the tax percentage box to digits (character codes 48 to 57), backspace (code
        /// 8) and at most one decimal point.
        /// </summary>
        private void txtTaxPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The point check runs on the text already in the box. With "12.5" present,
                // another '.' is rejected, while "12" still accepts one.
                if (txtTaxPer.Text.Contains("."))
                {
                    // Every other character, including control characters such as Ctrl+C (code 3),
                    // is marked handled and so never reaches the box.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Shows the TDS percentage box and its label for "Yes" and hides them for "No"; any other
        /// text leaves them as they were.
        /// </summary>
        private void cmbTDSType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTDSType.Text == "No")
                {
                    txtTdsPer.Visible = false;
                    lblTDSPer.Visible = false;
                }
                if (cmbTDSType.Text == "Yes")
                {
                    txtTdsPer.Visible = true;
                    lblTDSPer.Visible = true;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same filter as the tax percentage box: digits, backspace and a single decimal point.
        /// </summary>
        private void txtTdsPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtTdsPer.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void label35_Click(object sender, EventArgs e)
        {

        }

        private void lblTDSPer_Click(object sender, EventArgs e)
        {

        }

        private void txtTdsPer_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtAmountw_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtamount_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stops a second apostrophe being typed in the account name: once the text holds an
        /// apostrophe, another one is rejected and all other keys pass.
        /// </summary>
        private void txtAccName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // While the text has no apostrophe, e.Handled is left at its default false, so the
                // first apostrophe is accepted.
                if (txtAccName.Text.Contains("'"))
                {
                    if (e.KeyChar != '\'')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }

                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtAccName_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Same one-apostrophe rule as the account name, applied to the account code.
        /// </summary>
        private void txtAccCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtAccCode.Text.Contains("'"))
                {
                    if (e.KeyChar != '\'')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }

                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same one-apostrophe rule, applied to the display name.
        /// </summary>
        private void txtDisplayName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDisplayName.Text.Contains("'"))
                {
                    if (e.KeyChar != '\'')
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }

                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// A state change, from typing or from the list dialog, rebuilds the printing address.
        /// </summary>
        private void txtState_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtprintingadd_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each address line change rebuilds the printing address.
        /// </summary>
        private void txtAddress1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Builds the printing address from the address fields and writes it to txtprintingadd,
        /// with address lines on their own lines and city, pin code, district and state joined on
        /// the last one.
        /// </summary>
        public void printingAddress()
        {
            try
            {
                // There are eight slots, one per part. Slot 3 is never set, and unset slots stay
                // null, which adds nothing when the parts are joined.
                String[] printpressAdd = new String[8];
                if (txtAddress1.Text != "")
                {
                    // Each non-empty address line ends with a newline, so empty lines leave no
                    // blank row.
                    printpressAdd[0] = txtAddress1.Text.ToString() + Environment.NewLine;
                }
                if (txtAddress2.Text != "")
                {
                    printpressAdd[1] = txtAddress2.Text.ToString() + Environment.NewLine;
                }
                if (txtAddress3.Text != "")
                {
                    printpressAdd[2] = txtAddress3.Text.ToString() + Environment.NewLine;
                }


                if (txtCity.Text != "")
                {
                    printpressAdd[4] = txtCity.Text.ToString();
                }
                if (txtPinCode.Text != "")
                {
                    // The " , " separator goes before a part only when an earlier part of the last
                    // line (city, pin code or district) has text, so that line never starts with a
                    // comma.
                    if (txtCity.Text.ToString().Length > 0)
                    {
                        printpressAdd[5] = " , " + txtPinCode.Text.ToString();
                    }
                    else
                    {
                        printpressAdd[5] = txtPinCode.Text.ToString();

                    }

                }
                if (txtDistrict.Text != "")
                {
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0)
                    {
                        printpressAdd[6] = " , " + txtDistrict.Text.ToString();
                    }
                    else
                    {
                        printpressAdd[6] = txtDistrict.Text.ToString();
                    }
                }

                if (txtState.Text != "")
                {
                    if (txtPinCode.Text.ToString().Length > 0 || txtCity.Text.ToString().Length > 0 || txtDistrict.Text.ToString().Length > 0)
                    {
                        printpressAdd[7] = " , " + txtState.Text.ToString();
                    }
                    else
                    {
                        printpressAdd[7] = txtState.Text.ToString();
                    }
                }
                // For example, Address1 "12 Main Rd", city "Pune", empty pin code and district,
                // and state "MH" give "12 Main Rd", a newline, then "Pune , MH".
                string PrintAddresConcat = printpressAdd[0] + printpressAdd[1] + printpressAdd[2] + printpressAdd[3] + printpressAdd[4] + printpressAdd[5] + printpressAdd[6] + printpressAdd[7];
                txtprintingadd.Text = PrintAddresConcat.ToString();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtAddress2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtAddress3_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Area changes leave the printing address as it is, because area is not one of its parts.
        /// </summary>
        private void txtArea_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// City changes rebuild the printing address.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Pin code changes rebuild the printing address.
        /// </summary>
        private void txtPinCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                printingAddress();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// When focus leaves the tax form box, its description becomes " Against Form " followed by
        /// the form text (note the leading space), or is cleared when the box is empty.
        /// </summary>
        private void txtTaxForm_Leave(object sender, EventArgs e)
        {
            try
            {
                txtTaxFormeDesc.Text = "";
                String Taxformdesc = txtTaxForm.Text.ToString();
                txtTaxFormeDesc.Text = " Against Form " + Taxformdesc;
                if (Taxformdesc == "")
                {
                    txtTaxFormeDesc.Text = "";
                    return;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void label25_Click(object sender, EventArgs e)
        {

        }

        private void txtMobileNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbAllvouchers_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps btnCtPer2 enabled only while the second contact name has text, and offers to
        /// delete the stored second contact detail when the name is cleared.
        /// </summary>
        private void txtCtPerson2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCtPerson2.Text != "")
                {
                    btnCtPer2.Enabled = true;
                }
                else
                {
                    btnCtPer2.Enabled = false;
                    // Only the first entry tagged "2" is asked about, because both answers return
                    // from the method.
                    for (int j = 0; j < ObjAccount.CtPersonDetail.Count; j++)
                    {
                        if (ObjAccount.CtPersonDetail[j].Flag__PD_Flag == "2")
                        {
                            if (txtCtPerson2.Text == "")
                            {
                                switch (MessageBox.Show("Are You Sure  Want To delete Personal Detail", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                                {
                                    case DialogResult.Yes:
                                        // Returning straight after RemoveAt keeps the loop from
                                        // running on with indexes that have shifted.
                                        ObjAccount.CtPersonDetail.RemoveAt(j);
                                        return;
                                    case DialogResult.No:
                                        // Choosing No keeps the entry and returns focus to the
                                        // emptied name box.
                                        txtCtPerson2.Focus();
                                        return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtPymtTerms_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTaxPer_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Payment terms accept only digits and backspace, so no decimal point or sign can be
        /// typed.
        /// </summary>
        private void txtPymtTerms_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same filter as the tax percentage box: digits, backspace and a single decimal point.
        /// </summary>
        private void txtDiscount_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtDiscount.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }

        private void cmbTax1Account_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Edits the contact-person detail tagged "1": it opens frmPersonDetail on the current
        /// entry and replaces that entry only when the dialog reports "Save".
        /// </summary>
        private void btnCtPer1_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail A = new frmPersonDetail();
                A.CtFlag = "1";

                if (ObjAccount.CtPersonDetail.Count > 0)
                {
                    int j = 0;
                    // If several entries carry tag "1", the loop keeps overwriting
                    // ObjPersonDetail, so the dialog opens on the last one; with none,
                    // ObjPersonDetail is not set here.
                    for (j = 0; j < ObjAccount.CtPersonDetail.Count; j++)
                    {
                        if (ObjAccount.CtPersonDetail[j].Flag__PD_Flag == "1")
                        {
                            A.ObjPersonDetail = ObjAccount.CtPersonDetail[j];
                        }
                    }
                }
                A.ShowDialog();
                if (A.SaveFlag == "Save")
                {
                    // Every entry tagged "1" is removed before the edited one is added, so after a
                    // save at most one entry carries the tag.
                    if (ObjAccount.CtPersonDetail.Count > 0)
                    {
                        int j = 0;
                        for (j = 0; j < ObjAccount.CtPersonDetail.Count; j++)
                        {
                            if (ObjAccount.CtPersonDetail[j].Flag__PD_Flag == "1")
                            {
                                ObjAccount.CtPersonDetail.RemoveAt(j);
                                // Stepping j back keeps the loop on the item that shifted into the
                                // removed slot; for example, tags ["1","1","2"] lose both "1"
                                // entries and keep the "2".
                                j--;
                            }
                        }
                    }
                    // When the dialog sets ClearAllFlag to "T", nothing is added back, so saving a
                    // cleared detail leaves slot 1 empty.
                    if (A.ClearAllFlag != "T")
                    {
                        ObjAccount.CtPersonDetail.Add(A.ObjPersonDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same edit, replace-on-save and clear rule as the first contact button, applied to
        /// entries tagged "2".
        /// </summary>
        private void btnCtPer2_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail A = new frmPersonDetail();
                A.CtFlag = "2";
                if (ObjAccount.CtPersonDetail.Count > 0)
                {
                    int j = 0;
                    for (j = 0; j < ObjAccount.CtPersonDetail.Count; j++)
                    {
                        if (ObjAccount.CtPersonDetail[j].Flag__PD_Flag == "2")
                        {
                            A.ObjPersonDetail = ObjAccount.CtPersonDetail[j];
                        }
                    }
                }
                A.ShowDialog();
                // Nothing in the list changes unless the dialog reports "Save", so closing it any
                // other way keeps the stored detail.
                if (A.SaveFlag == "Save")
                {
                    if (ObjAccount.CtPersonDetail.Count > 0)
                    {
                        int j = 0;
                        for (j = 0; j < ObjAccount.CtPersonDetail.Count; j++)
                        {
                            if (ObjAccount.CtPersonDetail[j].Flag__PD_Flag == "2")
                            {
                                ObjAccount.CtPersonDetail.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                    if (A.ClearAllFlag != "T")
                    {
                        ObjAccount.CtPersonDetail.Add(A.ObjPersonDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Same edit, replace-on-save and clear rule as the first contact button, applied to
        /// entries tagged "3".
        /// </summary>
        private void btnCtPer3_Click(object sender, EventArgs e)
        {
            try
            {
                frmPersonDetail A = new frmPersonDetail();
                A.CtFlag = "3";
                if (ObjAccount.CtPersonDetail.Count > 0)
                {
                    int j = 0;
                    for (j = 0; j < ObjAccount.CtPersonDetail.Count; j++)
                    {
                        if (ObjAccount.CtPersonDetail[j].Flag__PD_Flag == "3")
                        {
                            A.ObjPersonDetail = ObjAccount.CtPersonDetail[j];
                        }
                    }
                }
                A.ShowDialog();
                if (A.SaveFlag == "Save")
                {
                    if (ObjAccount.CtPersonDetail.Count > 0)
                    {
                        int j = 0;
                        for (j = 0; j < ObjAccount.CtPersonDetail.Count; j++)
                        {
                            if (ObjAccount.CtPersonDetail[j].Flag__PD_Flag == "3")
                            {
                                ObjAccount.CtPersonDetail.RemoveAt(j);
                                j--;
                            }
                        }
                    }
                    // A "T" clear flag drops the third contact detail entirely instead of
                    // re-adding the edited object.
                    if (A.ClearAllFlag != "T")
                    {
                        ObjAccount.CtPersonDetail.Add(A.ObjPersonDetail);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

    }
}
