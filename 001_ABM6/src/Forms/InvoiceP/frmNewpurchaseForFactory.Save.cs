/*
 * Loads a stored factory purchase invoice into the form, resets the form for a new entry, fills
 * the tax-type list, validates and saves the invoice, and splits a packed tax string into grid
 * cells. Fill_ControlsWithData reads the record through ObjPurchaseDL into the shared ObjInvoice
 * field and then hands it to Fillgv and FillSetChargesAndTotal. btnSave_Click rebuilds ObjInvoice
 * with Set_DataObject before passing it to Save_Factory. SaveFlag ("New", "Edit" or "View")
 * decides whether the work area is editable and which save path runs, and each method catches its
 * own exceptions, shows the message and writes it to the exception log.
 */
#region

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM_6;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Item.Defination;
using LorraTor;
using Weldano;
using ClassLibrary1;

#endregion

namespace ABM_6.Forms.InvoiceP {
    public partial class frmNewpurchaseForFactory : Form {

        #region "Purchase Details"

        /// <summary>
        /// Fills every header control from the record with the given Id, then the item grid and the
        /// totals. The combo boxes must already hold their AmisysItem lists, because selection
        /// works by matching item values against the record. If any step throws, the controls set
        /// before it keep their new values, the rest keep their old ones, and the error is only
        /// shown and logged.
        /// </summary>
        public void Fill_ControlsWithData(long Id) {
            try {
                // Replaces the shared ObjInvoice, so a later save works on this record.
                ObjInvoice = ObjPurchaseDL.Read_PurchaseForFactory(Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The id goes through int.Parse, so a customer id outside the Int32 range throws
                // and ends the fill at this point.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                int i = 0;
                alstDriver.SelText = ObjInvoice.DriverName.ToString(); 
                alstDriver.SelId = ObjInvoice.PartyId__IM_CPartyId;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                // Each scan compares Value with the stored id and sets the combo Text to the
                // matching item's text. There is no break, so if two items share a value the last
                // one wins, and if none matches the Text stays as it was.
                for (i = 0; i < cmbtaxtype.Items.Count; i++) {
                    AmisysItem aI = new AmisysItem();
                    aI = ((AmisysItem)(cmbtaxtype.Items[i]));
                    if (aI.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId) {
                        cmbtaxtype.Text = aI.Text;
                    }
                }
                for (i = 0; i < cmbInvType.Items.Count; i++) {
                    AmisysItem aI = new AmisysItem();
                    aI = ((AmisysItem)(cmbInvType.Items[i]));
                    if (aI.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId) {
                        cmbInvType.Text = aI.Text;
                    }
                }
                for (i = 0; i < cmbSales.Items.Count; i++) {
                    AmisysItem aI = new AmisysItem();
                    aI = ((AmisysItem)(cmbSales.Items[i]));
                    if (aI.Value == ObjInvoice.SalesAccId__IM_SalesAccId) {
                        cmbSales.Text = aI.Text;
                    }
                }
                for (i = 0; i < cmbTax1.Items.Count; i++) {
                    AmisysItem aI = new AmisysItem();
                    aI = ((AmisysItem)(cmbTax1.Items[i]));
                    if (aI.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId) {
                        cmbTax1.Text = aI.Text;
                    }
                }
                for (i = 0; i < cmbTax2.Items.Count; i++) {
                    AmisysItem aI = new AmisysItem();
                    aI = ((AmisysItem)(cmbTax2.Items[i]));
                    if (aI.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId) {
                        cmbTax2.Text = aI.Text;
                    }
                }
                // Only the exact string "Cash" maps to "Cash Sale". Any other value, including a
                // different case, becomes "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash") {
                    cmbCashCredit.Text = "Cash Sale";
                } else {
                    cmbCashCredit.Text = "Credit Sale";
                }

                // Calling ToString on these fields means a null value throws here, and the catch
                // then leaves the remaining controls unfilled.
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtlrno.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                txtFormNo.Text = ObjInvoice.From__IM_From.ToString();
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                alstDriver.SelId = ObjInvoice.PartyId__IM_CPartyId;
                alstDriver.SelText = ObjInvoice.DriverName.ToString();
                alstTransport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                alstTransport.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTermsOfPayment.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                // Runs after the header is filled and receives the record, so the grid rows come
                // from the same ObjInvoice.
                Fillgv(Id, ObjInvoice);
               
                // Must follow Fillgv, because the charges and totals are built from the grid rows.
                FillSetChargesAndTotal();

                // Marks the grid as loaded. btnSave_Click sets this back to false after a save.
                blnGridChanged = true;
                // "View" locks the work area and the save button. Any other flag, including an
                // empty one, unlocks them.
                if (SaveFlag == "View") {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                } else {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }
                // The received amount is shown only when it is above zero. Otherwise the label and
                // box keep the visibility they already had.
                if (ObjInvoice.ReceivedAmount > 0) {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // Set after FillSetChargesAndTotal, so the stored bill amount replaces whatever
                // total that call produced.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();


                alstCustomer.Focus();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a fresh entry: generic control clearing first, then the pick lists,
        /// the group and tax-type combos, and the two fixed combos. Cash/credit ends on "Credit
        /// Sale" and stock on "Y", because each defaults to item 0.
        /// </summary>
        public void Clear_Controls() {
            try {
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                // The agent box is reset by writing id 0 and empty text rather than calling Clear.
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstDriver.Clear();
                txtAgentComPer.Text = "";
                alstDelivery.Clear();
                Fill_ComboItemGrp();
                Fill_CmbTaxType();
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbstck.Items.Clear();
                cmbstck.Items.Add("Y");
                cmbstck.Items.Add("N");
                cmbstck.Text = cmbstck.Items[0].ToString();
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads cmbtaxtype from ReadAllTaxType. Each entry is an AmisysItem holding the tax-type
        /// text and its id as Int64, the value that Fill_ControlsWithData compares with TaxTypeId.
        /// </summary>
        public void Fill_CmbTaxType() {
            try {
                TaxType objTaxType = new TaxType(Program.MyCmp2);
                cmbtaxtype.Items.Clear();
                List<TaxType> lstTaxType = new List<TaxType>();
                lstTaxType = objTaxType.ReadAllTaxType();
                // With an empty list the combo is left empty and its Text is not changed.
                if (lstTaxType.Count > 0) {
                    for (int i = 0; i < lstTaxType.Count; i++) {
                        cmbtaxtype.Items.Add(new AmisysItem(lstTaxType[i].TaxType__z_taxtype.ToString(),
                                                            Convert.ToInt64(lstTaxType[i].Id__Z_Id)));
                    }
                    if (cmbtaxtype.Items.Count > 0) {
                        cmbtaxtype.Text = cmbtaxtype.Items[0].ToString();
                    }
                }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks run in a fixed order: the three dates against the license, supplier, invoice
        /// number, supplier reference, the two duplicate lookups, driver, then the built invoice's
        /// items and amounts. The first failure shows a message, focuses the offending control and
        /// returns before anything is saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            try {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                string Msg = "";


                // Validate_Date_License writes its reason into Msg by reference. Msg is cleared
                // before each call so that one date's message does not carry over to the next.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref Msg))
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }

                Msg = "";
                if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref Msg))
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpOrderDate.Focus();
                    return;
                }

                Msg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref Msg))
                {
                    MessageBox.Show(Msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }



                Int64 Id = 0;
                if (alstCustomer.SelText == "") {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }
                // Rejects an empty box or "0". Other non-numeric text passes this check, but
                // int.Parse below then throws and the catch reports it.
                if (txtInvNo.Text == "" || txtInvNo.Text == "0") {
                    MessageBox.Show("Please Enter InvNum", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                if (txtPurchaseInvNo.Text == "") {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                List<Purchase> lstPurchase = new List<Purchase>();
                // Checks the invoice number together with its prefix and suffix, passing GvId
                // along with them.
                bool blnExist = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text,
                                                                           txtSuffix.Text.ToString(),
                                                                           int.Parse(txtInvNo.Text.ToString()), GvId);
                if (blnExist) {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                // The second duplicate lookup is keyed on supplier id, supplier reference and
                // prefix, so the same reference can be reused with another supplier or prefix.
                blnExist = ObjPurchaseDL.IsDuplicate_Record(alstCustomer.SelId,
                                                            txtPurchaseInvNo.Text.ToString(), txtPrefix.Text.ToString(),
                                                            GvId);
                if (blnExist) {
                    MessageBox.Show("Record No is  Already Exist please change Supplier Ref Num", "Warning",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                if (alstDriver.SelText == "") {
                    MessageBox.Show("Please Select Driver", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    MasterLogString = ("Please Select Driver");
                    alstDriver.Focus();
                    return;
                }
                // Builds ObjInvoice from the controls. It must run before the next checks, because
                // they read the item list and amounts from ObjInvoice, not from the controls.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0) {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                // Zero and negative bill amounts are both refused.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0) {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

                // A received amount equal to the bill passes. Only a strictly larger payment is
                // refused.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // A new record is saved with an empty WhereCondition. On success the form is
                // cleared for the next entry but stays open.
                if (SaveFlag == "New") {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    Id = ObjPurchaseDL.Save_Factory(ObjInvoice);
                    if (Id > 0) {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    } else {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit") {
                    if (alstCustomer.SelText == "") {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                        alstCustomer.Focus();
                        return;
                    }
                    if (txtPurchaseInvNo.Text == "") {
                        MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK,
                                        MessageBoxIcon.Exclamation);
                        txtPurchaseInvNo.Focus();
                        return;
                    }
                    // ItemId takes the invoice id before the save.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update targets the current record by id. For example, an id of 42 gives
                    // "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Id = ObjPurchaseDL.Save_Factory(ObjInvoice);
                    // The Edit branch reports success when Save_Factory returns a value above 0.
                    // The New branch above accepts any value above 0.
                    if (Id > 0) {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // A successful edit clears the form and then closes it.
                        Close();
                    } else {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // This runs after either branch, whether or not the save succeeded. It fetches the
                // next invoice number for the current prefix and shows it with its formatted
                // invoice number.
                int num;
                num = 0;
                num = ObjPurchaseDL.GetInvNoTypeWise(txtPrefix.Text.ToString(), "", 0, 0, 0);
                txtInvNo.Text = num.ToString();
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(num);
                blnGridChanged = false;
                // The grid is rebuilt empty only when a save returned an id above zero. Id stays 0
                // if SaveFlag was neither "New" nor "Edit".
                if (Id > 0) {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                long savid;
                savid = Id;
                string pf;
                // Reads PrintFlag from the "SalesInvoiceNew" section of the company INI file,
                // defaulting to "InvoiceD".
                pf = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // A DirectFlag of "T" closes the form after the save attempt.
                if (DirectFlag == "T") {
                    Close();
                }
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~  End.");
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Catches and reports any exception in the same way as the other methods.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag) {
            try {
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits a five-field comma string (tax percent, inclusive tax percent,
        /// inclusive/exclusive code, tax account id, tax account name) into grid row intRow.
        /// Example: "5,12.5,I,7,#" puts "5" in column 31, "12.5" in column 5, "7" in column 2 and
        /// "I" in column 34. No cell is written until all fields are parsed, so malformed input
        /// leaves the row unchanged.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc) {
            double dblPer;

            try {
                string strString;
                string strTaxPerc;
                string strInTax;
                string strInExTax;
                string strTaxAcId;
                string strTaxAcName;
                strString = strPerc;
                // With fewer than five fields, IndexOf returns -1 and Substring throws, which the
                // catch reports.
                strTaxPerc = strString.Substring(0, strString.IndexOf(','));
                // The length works out to the rest of the string after the first comma: for
                // "5,12.5,I,7,#" it is 12 - 1 - 1 = 10, giving "12.5,I,7,#".
                strString = strString.Substring(strString.IndexOf(',') + 1, strString.Length - strTaxPerc.Length - 1);
                strInTax = strString.Substring(0, strString.IndexOf(','));
                strString = strString.Substring(strString.IndexOf(',') + 1, strString.Length - strInTax.Length - 1);
                // Parsed with the current culture, so non-numeric text throws a FormatException.
                // Writing dblPer back normalises the text, for example "12.50" becomes "12.5".
                dblPer = Convert.ToDouble(strInTax);
                strInExTax = strString.Substring(0, strString.IndexOf(','));
                strString = strString.Substring(strString.IndexOf(',') + 1, strString.Length - strInExTax.Length - 1);
                strTaxAcId = strString.Substring(0, strString.IndexOf(','));
                strString = strString.Substring(strString.IndexOf(',') + 1, strString.Length - strTaxAcId.Length - 1);
                // The name takes everything after the fourth comma, so a name that contains commas
                // is kept whole.
                strTaxAcName = strString;
                dataGridView1[31, intRow].Value = strTaxPerc;
                dataGridView1[5, intRow].Value = dblPer.ToString();
                dataGridView1[34, intRow].Value = strInExTax;
                dataGridView1[2, intRow].Value = strTaxAcId;
                // A name of "#" leaves column 34 as the code alone. Any other name is appended to
                // it, so "I" with "VAT" gives "IVAT".
                if (strTaxAcName == "#") {
                    dataGridView1[34, intRow].Value = strInExTax;
                } else {
                    dataGridView1[34, intRow].Value = strInExTax + strTaxAcName;
                }
            } catch (Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
