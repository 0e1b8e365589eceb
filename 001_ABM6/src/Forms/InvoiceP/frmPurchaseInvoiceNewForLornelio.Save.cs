/*
 * Saves a purchase invoice from this form. The save handler checks the header controls, calls
 * SetDataObject to copy the controls and grid rows into the shared ObjInvoice, then passes that
 * object to ObjPurchaseDL as a new or an edited record. SetDataObject must run before the item and
 * amount checks, because it rebuilds ObjInvoice.InvoiceItemDetail and writes the Result,
 * ResultFlag, DeleteFlag and DirectInvoicechallanid fields that the handler and the save call
 * read. SaveFlag chooses the "New" or "Edit" path. DirectFlag chooses whether challan ids come
 * from the challan combo or from the grid rows. After a positive save result the header is reset
 * by Clear_Controls and the grid is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;


namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseInvoiceNewForLornelio : Form
    {
        #region "Event"

        /// <summary>
        /// Runs each check in order and returns at the first failure, after showing a message and
        /// usually focusing the control at fault, so nothing is written unless every check passes.
        /// Early returns skip the closing "End" log entry. Any exception ends the save in the catch
        /// block. Examples are a blank or non-numeric txtInvNo, or a combo with no selected item.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {


            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                #region "Validation"


                // With the "Service Tax" type, each of the three tax combos must hold at least one
                // entry, since SetDataObject casts the selected item of all three.
                if (cmbtaxtype.Text == "Service Tax")
                {
                    if (cmbTax1.Items.Count == 0)
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Service Tax1 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (cmbTax2.Items.Count == 0)
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Service Tax2 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;

                    }

                    if (cmbTax3.Items.Count == 0)
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Service Tax3 ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;

                    }
                }


                // An empty SelText means no supplier is picked; SetDataObject later reads the
                // supplier account through SelId.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }

                String strResult = "";
                // Validate_Date_License returns the rejection text through the ref argument. The
                // invoice date and the LR date are checked one after the other, each with its own
                // message holder.
                if (!LorraTor.MyString.Validate_Date_License(this.dtpInvoiceDate.Value, ref strResult))
                {
                    MessageBox.Show(strResult, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpInvoiceDate.Focus();
                    return;
                }

                String strResult1 = "";
                if (!LorraTor.MyString.Validate_Date_License(this.dtpLRDate.Value, ref strResult1))
                {
                    MessageBox.Show(strResult1, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLRDate.Focus();
                    return;
                }

                long lngResult = 0;
                // bilno is used only in the retry prompts below. Parsing throws on a blank or
                // non-numeric entry and sends control to the catch block.
                int bilno = System.Convert.ToInt32(txtInvNo.Text.ToString());
                List<ABM6_Invoice.Defination.Purchase> ObjList = new List<ABM6_Invoice.Defination.Purchase>();

                // Prefix, suffix, number and the current InvoiceId are checked before anything is
                // copied into ObjInvoice. The save call can still report a taken number later,
                // through a result of 9.
                bool blnDuplicate = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text, txtSuffix.Text, Int32.Parse(txtInvNo.Text.ToString()), InvoiceId);

                if (blnDuplicate)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }


                #endregion

                #region "Declaration"

                // The order id comes from the order combo in both modes. vgp is read from the
                // challan combo only when DirectFlag is "F" and stays 0 otherwise. For direct
                // invoices, frmchallanid takes DirectInvoicechallanid as it stands now, before
                // SetDataObject rebuilds that field below.
                long Order = ((AmisysItem)cmbOANo.SelectedItem).Value;
                long vgp = 0;
                string frmchallanid = "";

                if (DirectFlag == "F")
                {
                    vgp = ((AmisysItem)cmbGpNo.SelectedItem).Value;
                }
                else
                {
                    frmchallanid = DirectInvoicechallanid;

                }

                #endregion

                #region "Set Data"

                // A true result refuses the save and is reported as zero pieces. SetDataObject
                // also returns true after its own exception, so the handler stops then as well. On
                // false, ObjInvoice holds the header plus one detail record for each accepted grid
                // row.
                if (SetDataObject() == true)
                {
                    MessageBox.Show("You Can Not Save Zero Pcs ");
                    dataGridView1.Focus();
                    return;
                }
                // An empty detail list means no grid row passed the quantity-or-tick test in
                // SetDataObject.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                if (ResultFlag == true)
                {
                    if (cmbOANo.Text == "----" && cmbGpNo.Text == "----")
                    {
                        MessageBox.Show("You Can Not Save Zero Amount Bill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        alstItem.Focus();
                        return;
                    }
                    else
                    {
                        if (cmbOANo.Text != "----")
                        {
                            if (cmbGpNo.Text == "----")
                            {
                                MessageBox.Show("Please Select Purchase Challan NO ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                cmbGpNo.Focus();
                                return;

                            }
                        }

                    }
                }

                // The received amount may not exceed the bill amount. Equal amounts pass, and
                // SetDataObject has then marked the invoice cleared.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                #region "Save"

                // A new record is sent with an empty WhereCondition and with the order id taken
                // from the combo.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    lngResult = ObjPurchaseDL.SaveFor_Soltemex(ObjInvoice, InvoiceId, Order, vgp, this.EDITGpId, this.DeleteFlag, frmchallanid);

                    // A result of 9 from SaveFor_Soltemex means the bill number is already taken.
                    // Answering Yes bumps the number by one and runs this handler again from the
                    // top, so every check repeats. If the next number is also taken, the user is
                    // asked again. Example: bill 105 taken, Yes, retry with 106.
                    if (lngResult == 9)
                    {
                        string strsvNo;
                        strsvNo = "Bill No " + bilno.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement bill no from " + bilno.ToString() + " to " + (bilno + 1).ToString() + " ???";
                        DialogResult ddlg;
                        ddlg = MessageBox.Show(strsvNo, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        switch (ddlg)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                // The new number is written back into txtInvNo, so the nested call
                                // parses, checks and rebuilds ObjInvoice with it. The return keeps
                                // this outer call from also running the success, grid and print
                                // steps.
                                txtInvNo.Text = (bilno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;

                        }
                    }

                    // Any positive result counts as saved; zero or a negative value is a failure.
                    // On success only the header is cleared here, and the grid is reset further
                    // down.
                    if (lngResult > 0)
                    {

                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Clear_Controls();
                    }

                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        PrintFlag = "F";
                    }

                }
                else if (SaveFlag == "Edit")
                {
                    // The edit path checks the supplier again and points the save at the existing
                    // row through WhereCondition. For example, an Id__IM_Id of 57 gives
                    // "IM_Id=57". It passes EDITOrderId rather than the order combo's value.
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngResult = ObjPurchaseDL.SaveFor_Soltemex(ObjInvoice, InvoiceId, EDITOrderId, vgp, this.EDITGpId, this.DeleteFlag, frmchallanid);

                    // In edit mode a taken number is only reported and focus goes back to the
                    // number box; no increment is offered.
                    if (lngResult == 9)
                    {
                        string strsvNo;
                        strsvNo = "Bill No " + bilno.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(strsvNo);
                        txtInvNo.Focus();
                        return;
                    }

                    // A successful update clears and closes the form. The remaining steps of this
                    // handler still run after Close returns.
                    if (lngResult > 0)
                    {

                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Clear_Controls();
                        this.Close();

                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        PrintFlag = "F";
                    }
                }
                // blnGridChanged is reset whatever the outcome. The grid rows and columns are
                // removed and rebuilt by AddColumns only after a positive result.
                blnGridChanged = false;

                if (lngResult > 0)
                {
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();
                    AddColumns();
                }

                #endregion

                #region "Print Invoice After Save"

                // The print settings are read again from the company INI file on every save that
                // gets this far. The print question appears only when PrintAfterSave reads "T".
                IniPath = Program.oGlobal.CompanyIni;
                PrintAfterSave = ClassLibrary1.INIAccess.INIRead(IniPath, "PurchaseInvoiceNewLornelio", "PrintAfterSave", "T");
                PrintFlag = ClassLibrary1.INIAccess.INIRead(IniPath, "PurchaseInvoiceNewLornelio", "PrintFlag ", "InvoiceD");


                if (PrintAfterSave == "T")
                {
                    switch (MessageBox.Show("Do you Want To Print Invoice", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            break;
                        case DialogResult.No:
                            break;

                    }

                }

                // Direct invoices close the form after every save attempt that reaches this point,
                // whether it succeeded or not.
                if (DirectFlag == "T")
                {
                    Close();
                }

                #endregion

                #endregion


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");

            }
            catch (Exception ex)
            {
                // The message names the form and this method, is shown to the user and is written
                // to the exception log. Nothing is undone here, so ObjInvoice keeps whatever
                // SetDataObject had already filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion

        #region "Function"

        #region "Basic"

        /// <summary>
        /// Resets the supplier picker and header text boxes for the next entry, then refills the
        /// tax type, cash/credit, item group and unit combos. Prefix, invoice number, the date
        /// pickers and the grid are left as they are; btnSave_Click empties the grid itself. Errors
        /// are shown and logged here and not passed on, so the caller carries on after a failed
        /// reset.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {


                alstCustomer.Clear();
                txtTransport.Text = "";
                txtFrom.Text = "";
                txtTo.Text = "";
                txtfromtype.Text = "";
                txtremarks.Text = "";
                txtdocthrough.Text = "";
                txtBoxNo.Text = "";
                txtchallanno.Text = "";
                txtLRno.Text = "";
                txtorderno.Text = "";
                txtPaymtDays.Text = "";
                txtPymtterms.Text = "";
                txtSuffix.Text = "";
                lblorder.Visible = true;
                lblgp.Visible = false;


                Fill_CmbTaxType();
                FillCashCredit();
                Fill_ComboItemGrp();
                Fill_ComboUnit();
                alstCustomer.Focus();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Grid Events"

        /// <summary>
        /// Copies the form into ObjInvoice and decides whether the save may go on. It fills the
        /// header and collects the challan ids, sets the cleared flag and empties
        /// InvoiceItemDetail. It then adds one PurchaseTransaction for each grid item row that has
        /// an invoice quantity or is ticked. The return value is the Result field, where true tells
        /// btnSave_Click to stop. Result is written only by rows that are left out and fail the
        /// silent-skip test, and the last such row decides.
        /// </summary>
        public bool SetDataObject()
        {
            try
            {
                Result = false;


                // The new Account is replaced by the one ReadAccountNew returns, and only its
                // printing address is used.
                ABM6_Account.Account objAcc = new ABM6_Account.Account();

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.Type__IM_Type = "P";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;

                ObjInvoice.Prefix__IM_Prefix = this.txtPrefix.Text;
                // Int32.Parse throws on a blank or non-numeric number; the catch block then makes
                // the method return true.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(this.txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = this.txtSuffix.Text;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = this.txtInvoiceNo.Text;

                objAcc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = objAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                // Each of these combos needs a selected AmisysItem. Otherwise the cast or the
                // Value read fails and the method returns true through the catch block.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = Int32.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = Int32.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = Int32.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = Int32.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                ObjInvoice.Tax3AccId__IM_Tax3AccId = Int32.Parse(((AmisysItem)cmbTax3.SelectedItem).Value.ToString());
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                ObjInvoice.From__IM_From = txtFrom.Text;
                ObjInvoice.To__IM_To = txtTo.Text;
                ObjInvoice.Note1__IM_Note1 = txtdocthrough.Text;
                ObjInvoice.Note2__IM_Note2 = txtBoxNo.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtremarks.Text;
                ObjInvoice.Note3__IM_Note3 = txtfromtype.Text;
                // Only the exact text "Cash Sale" gives "Cash". Anything else, including an empty
                // combo text, is stored as "Credit".
                if (cmbcash.Text == "Cash Sale")
                { ObjInvoice.CashCredit__IM_CashCredit = "Cash"; }
                else
                { ObjInvoice.CashCredit__IM_CashCredit = "Credit"; }
                // NetAmt is copied from ReceivedAmount before SetChargesAndTotal runs further
                // down.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(this.txtInvNo.Text);
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = this.txtInvoiceNo.Text;


                // The entry date is stamped here only for new records, while the modified date is
                // stamped on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;

                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // The invoice date is parsed from the picker's text, whereas the challan, LR and
                // order dates are taken from Value.
                ObjInvoice.Date__IM_Date = Convert.ToDateTime(dtpInvoiceDate.Text);
                ObjInvoice.ChallanNo__IM_ChallanNo = txtchallanno.Text;
                // Taking only the date part drops the time of day.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRNo__IM_LRNo = txtLRno.Text;
                ObjInvoice.LRDate__IM_LRDate = dtpLRDate.Value.Date;
                ObjInvoice.OrderNo__IM_OrderNo = txtorderno.Text;
                ObjInvoice.OrderDate__IM_OrderDate = dtporderdate.Value.Date;
                // When the days box is empty, PymtDays is not touched and ObjInvoice keeps its
                // earlier value. A non-numeric entry throws.
                if (txtPaymtDays.Text != "")
                { ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtPaymtDays.Text); }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.EntryDate__IM_EntryDate = dtpPymtDueDate.Value.Date;
                ObjInvoice.PaymentRemarks__IM_PaymentRemarks = txtPymtterms.Text;

                // For challan-based invoices the customer reference is the selected challan's
                // Text2, or empty when the combo shows "----".
                if (DirectFlag == "F")
                {
                    if (cmbGpNo.Text
                        != "----")
                    { ObjInvoice.CustRefNo__IM_CustRefNo = ((AmisysItem)cmbGpNo.SelectedItem).Text2; }
                    else
                    { ObjInvoice.CustRefNo__IM_CustRefNo = ""; }

                }


                // The order id is read in both modes. A value of 0 later selects the no-order
                // quantity rules for each row.
                ObjInvoice.OrderId__IM_OrderId = ((AmisysItem)cmbOANo.SelectedItem).Value;
                string yy = "";
                string stvdate = "";
                if (DirectFlag == "F")
                {
                    // For challan-based invoices the header stores the one selected challan id as
                    // text.
                    ObjInvoice.ChallanId__IM_ChallanIds = ((AmisysItem)cmbGpNo.SelectedItem).Value.ToString();

                }
                else
                {
                    // Direct invoices get their challan ids from the grid rather than the combo.
                    // Ids come only from item rows ("I") that have a quantity or are ticked, and
                    // are joined with commas. Example: rows with challans 12, 15 and 12 give
                    // "12,15". The duplicate test matches whole ids in the text built so far.
                    strchallanid = "";
                    // Column 10 is read on every row, and columns 28 and 36 on every item row,
                    // through Value.ToString(). An empty cell there throws and the method returns
                    // true.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            if (Convert.ToDouble(dataGridView1[28, i].Value.ToString()) != 0 || Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == true)
                            {
                                String challanid = dataGridView1[8, i].Value.ToString();
                                if (("," + strchallanid).Contains("," + challanid.ToString() + ",")) { }
                                else
                                { strchallanid = strchallanid + challanid + ","; }

                            }
                        }
                    }

                    // Drops the trailing comma the loop leaves. An empty list stays empty and
                    // skips the lookups below.
                    if (strchallanid != "")
                    { strchallanid = strchallanid.Remove(strchallanid.Length - 1, 1); }

                    // The list is kept in DirectInvoicechallanid, which the next run of
                    // btnSave_Click copies into frmchallanid before it calls this method.
                    DirectInvoicechallanid = strchallanid.ToString();
                }

                if (DirectFlag == "T")
                {
                    // With no qualifying rows, the direct branch leaves CustRefNo, ChallanIds and
                    // the two remarks as they already were on ObjInvoice. Otherwise both
                    // ObjPurchaseDL lookups get the comma-separated id list, and Remarks2 takes
                    // the GP date picker's text.
                    if (DirectInvoicechallanid != "")
                    {
                        yy = ObjPurchaseDL.readCustrefNoForLornelio(DirectInvoicechallanid);
                        stvdate = ObjPurchaseDL.ReadGPInvNo(DirectInvoicechallanid);

                        ObjInvoice.CustRefNo__IM_CustRefNo = yy;
                        ObjInvoice.ChallanId__IM_ChallanIds = DirectInvoicechallanid;
                        ObjInvoice.Remarks2__IM_Remarks2 = dtpGPDate.Text;
                        ObjInvoice.Remarks3__IM_Remarks3 = stvdate;
                    }
                }
                else
                {
                    // Challan-based invoices always store empty second and third remarks.
                    ObjInvoice.Remarks2__IM_Remarks2 = "";
                    ObjInvoice.Remarks3__IM_Remarks3 = "";


                }
                ObjInvoice.Type__IM_Type = "P";
                #region "Post"



                // SetChargesAndTotal runs before the cleared test, so the bill amount compared
                // below is the value after that call.
                SetChargesAndTotal();


                // The invoice stays open ("F") while the bill exceeds the amount received, for
                // example 1000 against 400. Equal amounts, such as 1000 against 1000, give "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // The detail list is emptied on every call, walking from the end so that a removal
                // never shifts an index still to be visited. This keeps a retry or a second save
                // from adding the rows twice.
                int intcnt = ObjInvoice.InvoiceItemDetail.Count;
                if (intcnt > 0)
                {
                    for (int j = intcnt - 1; j >= 0; j--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[j]);
                    }

                }
                // ccount counts ticked item rows whose column 15 has no 'T', but only while
                // txtTotal reads exactly "0". ccount1 counts the same rows whatever the total. For
                // example, two ticked rows, one with 'T' in column 15, and a total of "0" give
                // ccount 1 and ccount1 1. Both counts feed the exclusion tests in the last loop.
                int ccount = 0;
                int ccount1 = 0;
                String IR;
                for (int zd = 0; zd < dataGridView1.Rows.Count; zd++)
                {
                    if (dataGridView1[10, zd].Value.ToString() == "I")
                    {
                        if (dataGridView1[36, zd].Value != null && dataGridView1[36, zd].Value.ToString() != "")
                        {
                            IR = "";
                            if (dataGridView1[15, zd].Value != null && dataGridView1[15, zd].Value.ToString() != "")
                            {
                                IR = dataGridView1[15, zd].Value.ToString();
                            }
                            if (IR.Contains('T') == false && Convert.ToBoolean(dataGridView1[36, zd].Value.ToString()) == true)
                            {
                                if (txtTotal.Text == "0")
                                {
                                    ccount = ccount + 1;
                                }
                            }
                        }
                    }
                }
                ccount1 = 0;
                // Unlike the first count, this loop converts column 36 without testing it for null
                // or empty first, so each item row needs a Boolean there.
                for (int zdd = 0; zdd < dataGridView1.Rows.Count; zdd++)
                {
                    if (dataGridView1[10, zdd].Value.ToString() == "I")
                    {
                        IR = "";
                        if (dataGridView1[15, zdd].Value != null && dataGridView1[15, zdd].Value.ToString() != "")
                        {
                            IR = dataGridView1[15, zdd].Value.ToString();
                        }
                        if (IR.Contains('T') == false && Convert.ToBoolean(dataGridView1[36, zdd].Value.ToString()) == true)
                        {
                            ccount1 = ccount1 + 1;
                        }
                    }
                }

                // Column 15 is read into IR for every row before the row type is known.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    IR = "";
                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                    {
                        IR = dataGridView1[15, i].Value.ToString();
                    }
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // && binds tighter than ||, so a row is taken when its column 28 quantity
                        // is non-zero, or when it is ticked and IR has no 'T'. For example,
                        // quantity 0, ticked and IR "F" is taken, while quantity 0, ticked and IR
                        // "T" is not.
                        if (Convert.ToDouble(dataGridView1[28, i].Value.ToString()) != 0 || IR.Contains('T') == false && Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == true)
                        {

                            // Every added row clears ResultFlag.
                            ResultFlag = false;
                            ABM6_Invoice.Defination.PurchaseTransaction objInvoiceTran = new ABM6_Invoice.Defination.PurchaseTransaction();
                            objInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                            objInvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                            
                            // Challan-based rows all take the combo's challan id. Direct rows take
                            // their own id from column 8, the same column used to build the id
                            // list.
                            if (DirectFlag == "F")
                            {
                                objInvoiceTran.ChallanId__IT_ChallanId = Convert.ToInt64(((AmisysItem)cmbGpNo.SelectedItem).Value.ToString());
                            }
                            else
                            {
                                objInvoiceTran.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[8, i].Value.ToString());
                            }
                            objInvoiceTran.OrderId__IT_OrderId = ((AmisysItem)cmbOANo.SelectedItem).Value;
                            objInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());

                            #region "OrderCHallanCheck"




                            // With both an order and a challan, column 19 is compared with the sum
                            // of columns 20 and 28. For example, 10 against 6 + 4 gives "T", and
                            // 10 against 6 + 3 gives "F". A column 19 of 0 or below leaves Cleard
                            // and Extra3 unset.
                            if (objInvoiceTran.OrderId__IT_OrderId != 0)
                            {
                                if (objInvoiceTran.ChallanId__IT_ChallanId != 0)
                                {
                                    double dbltoqty = 0;
                                    double dblDCQty = 0;
                                    double dblInvoiceQty = 0;
                                    double dblInvoiceTotalQty = 0;
                                    dbltoqty = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                    dblDCQty = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                    dblInvoiceQty = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                    dblInvoiceTotalQty = (dblDCQty + dblInvoiceQty);
                                    if (dbltoqty > 0)
                                    {
                                        if (dbltoqty == dblInvoiceTotalQty)
                                        {
                                            objInvoiceTran.Cleard = "T";
                                            objInvoiceTran.Extra3__IT_Extra3 = "T";
                                        }
                                        else
                                        {
                                            objInvoiceTran.Cleard = "F";
                                            objInvoiceTran.Extra3__IT_Extra3 = "F";
                                        }

                                    }
                                }
                                else
                                {
                                    // With an order but no challan, column 17 is compared with the
                                    // sum of columns 18 and 28. For example, 12 against 5 + 7
                                    // gives "T", and a zero order against 0 + 0 also gives "T".
                                    double dblOrderQty = 0;
                                    double dbldcQty = 0;
                                    double dblcalQty = 0;
                                    double dblTotalQty = 0;
                                    dblOrderQty = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                                    dbldcQty = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                                    dblcalQty = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                    dblTotalQty = dbldcQty + dblcalQty;
                                    if (dblOrderQty == dblTotalQty)
                                    {
                                        objInvoiceTran.Cleard = "T";
                                        objInvoiceTran.Extra3__IT_Extra3 = "T";
                                    }
                                    else
                                    {
                                        objInvoiceTran.Cleard = "F";
                                        objInvoiceTran.Extra3__IT_Extra3 = "F";
                                    }
                                }
                            }
                            // Without an order, only rows with a challan get a Cleard value. They
                            // use the same sum of columns 20 and 28 against column 19, without the
                            // positive test and without setting Extra3. Rows with neither an order
                            // nor a challan get no cleared flag.
                            if (objInvoiceTran.OrderId__IT_OrderId == 0)
                            {
                                if (objInvoiceTran.ChallanId__IT_ChallanId != 0)
                                {
                                    double dbltoqty = 0;
                                    double dblDCQty = 0;
                                    double dblInvoiceQty = 0;
                                    double dblInvoiceTotalQty = 0;
                                    dbltoqty = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                    dblDCQty = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                    dblInvoiceQty = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                    dblInvoiceTotalQty = (dblDCQty + dblInvoiceQty);
                                    if (dbltoqty == dblInvoiceTotalQty)
                                    {
                                        objInvoiceTran.Cleard = "T";
                                    }
                                    else
                                    {
                                        objInvoiceTran.Cleard = "F";
                                    }


                                }

                            }
                            #endregion

                            // Columns 5, 31, 34 and 35 are read without null checks, and 34 and 35
                            // must parse as numbers. Columns 16, 28, 29 and 30 are copied only
                            // when they are non-empty.
                            objInvoiceTran.ItemName = dataGridView1[5, i].Value.ToString();

                            if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                            {
                                objInvoiceTran.Remark1__IT_Remark1 = dataGridView1[16, i].Value.ToString();
                            }

                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                            {
                                // Pieces and stock quantity both take the invoice quantity from
                                // column 28.
                                objInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                objInvoiceTran.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                            }

                            if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                            {
                                objInvoiceTran.Flag__IT_Flag = int.Parse(dataGridView1[30, i].Value.ToString());
                            }

                            if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                            {
                                objInvoiceTran.Extra2__IT_Extra2 = dataGridView1[29, i].Value.ToString();
                            }

                            objInvoiceTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                            objInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            objInvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                            // ManualCleared and Extra1 become "T" only for a ticked row whose
                            // column 15 has no 'T'; the tick is compared as the text "True". An
                            // empty column 36 leaves both unset.
                            if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                            {
                                if (dataGridView1[36, i].Value.ToString() == "True")
                                {
                                    String IR1;
                                    IR1 = "";
                                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                                    {
                                        IR1 = dataGridView1[15, i].Value.ToString();
                                    }
                                    if (IR1.Contains('T') == false)
                                    {
                                        objInvoiceTran.ManualCleared = "T";
                                        objInvoiceTran.Extra1__IT_Extra1 = "T";
                                    }
                                    else
                                    {
                                        objInvoiceTran.ManualCleared = "F";
                                        objInvoiceTran.Extra1__IT_Extra1 = "F";
                                    }
                                }
                                else
                                {
                                    objInvoiceTran.ManualCleared = "F";
                                    objInvoiceTran.Extra1__IT_Extra1 = "F";
                                }
                            }

                            // A record is added only here, so rows that are not taken never reach
                            // the save call.
                            ObjInvoice.InvoiceItemDetail.Add(objInvoiceTran);


                        }
                        else
                        {
                            // A row gets here only with a zero quantity, so the first half of this
                            // test always holds. The choice rests on the second half: the row is
                            // skipped silently when txtTotal and txtP are both not "0", or when
                            // ccount1 is above 0.
                            if ((Convert.ToDouble(dataGridView1[28, i].Value.ToString()) == 0 || Convert.ToBoolean(dataGridView1[36, i].Value.ToString()) == false) && (txtTotal.Text != "0" && txtP.Text != "0" || ccount1 > 0))
                            {
                            }
                            else
                            {


                                // In edit mode an excluded row sets DeleteFlag, which
                                // btnSave_Click passes to SaveFor_Soltemex. The flag is never reset
                                // in this method.
                                if (SaveFlag == "Edit")
                                {
                                    DeleteFlag = "T";
                                }


                                if (txtTotal.Text == "0" && ccount > 0 || (txtTotal.Text == "0" && txtP.Text != "0" && ccount == 0))
                                {
                                    Result = false;

                                }
                                else
                                {
                                    Result = true;
                                }

                            }

                        }
                    }
                }
                #endregion
                // Result was set to false at the start, so a call in which no row reaches the
                // exclusion branch returns false.
                return Result;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning true on error makes btnSave_Click stop with the zero pieces message
                // right after this error message.
                return true;
            }
        }
        #endregion


        #endregion

    }
}
