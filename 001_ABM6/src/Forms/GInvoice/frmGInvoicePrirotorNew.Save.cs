/*
 * Loads a saved sales invoice into the form, resets the form for a new entry, validates and saves
 * the invoice, and can then send a message and print the invoice or a challan.
 * Fill_ControlsWithData reads the record for GvId into ObjInvoice and copies it to the controls
 * and the grid. Clear_Controls replaces ObjInvoice with a fresh object and reloads the combos.
 * btnSave_Click rebuilds ObjInvoice through Set_DataObject and saves it according to SaveFlag. It
 * then passes the returned value to SMS_AfterSave and the print methods as the record id, while
 * company INI keys and DirectFlag control prompts and closing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;
using LorraTor;
using IxveRix;
using ABM6_Reports;
using ABM6_Voucher;
using Weldano;
using ClassLibrary1;
using Microsoft.Office.Interop.Excel;
using ABM_6.Reports.Master;
using ABM6_Reference;
using ABM6_Quote;
using INIAccess = ClassLibrary1.INIAccess;



namespace ABM_6.Forms.GInvoice
{
    using ABM6_Challan;

    public partial class frmGInvoicePrirotorNew : System.Windows.Forms.Form
    {
        #region FILL DATA

        /// <summary>
        /// Reads the invoice for GvId with the "I" type code, copies each header field into its
        /// control, then rebuilds the grid and totals. Any failure jumps to the catch and leaves
        /// the form partly filled. For example, int.Parse fails on a non-numeric customer, agent or
        /// transport id.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                //Read Data
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(GvId, "I");

                //Customer Name
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // Challan ids that are null, empty or "0" leave EditDirectFlag alone. Any other
                // value sets it to "T".
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    EditDirectFlag = "T";
                }

                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // Selects the rate list by matching each item's Value to the stored id. If no item
                // matches, the combo text keeps whatever it held before.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    AmisysItem obj = new AmisysItem();
                    obj = (AmisysItem)cmbratelist.Items[i];
                    if (obj.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = obj.Text;
                    }
                }

                // Only the exact value "Cash" shows "Cash Sale". Every other stored value,
                // including an empty one, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // Setting txtInvNo fires txtInvNo_TextChanged when the text changes, which
                // overwrites the invoice number, bale number and challan number boxes. The lines
                // after this one run later and put the stored values back, so this order must
                // stay.
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;

                // The LR and order dates are loaded only when their numbers are present. An
                // invoice without them leaves the pickers at their current value.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }

                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;


                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();

                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                chkIsIGST.Checked = ObjInvoice.IsExportIGST__IM_IsExportIGST;

                alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());
                alstTransport.SelText = ObjInvoice.TransportName.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();

                txtEwayBillNo.Text = ObjInvoice.EwayBillNo__IM_EwayBillNo.ToString();

                // DataGrid
                Fillgv(GvId, ObjInvoice);

                // Charges and GST totals are computed after Fillgv so that they use the loaded
                // rows. The total below is read from the grid only after this calculation.
                FillSetChargesAndTotal();
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                
                blnGridChanged = true;
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // The bill total is read from column 55 of the grid's last row. With an empty grid
                // the row index is -1, and the catch reports the error.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Once any amount has been received against the invoice, the customer can no
                // longer be changed on this form.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception expErr)
            {
                // Builds one line from the form name, method name, exception message and source,
                // shows it to the user and appends it to the exception log. The other handlers
                // below use the same pattern.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + expErr.Message + " Source : " + expErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region CLEAR CONTROLS

        /// <summary>
        /// Returns the form to a blank new-invoice state. Generic control clearing runs first, then
        /// ObjInvoice is replaced, then the lookups, combos and grid entry boxes are set to their
        /// defaults.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                ////Clear Controls
                AmiTheme.ClearFormControls(this);
                // A fresh invoice object replaces the one that was loaded or saved, so nothing
                // from the previous record stays in ObjInvoice.
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTransport.SelId = 0;
                alstTransport.SelText = "";
                alstHaste.Clear();

                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";

                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";

                // The cash/credit list is rebuilt each time with "Credit Sale" first, so a cleared
                // form defaults to credit.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // This overrides the earlier blanking of the bale count, so a new invoice starts
                // with one bale.
                txtNoOfBales.Text = "1";

                // The tax type, item group and rate list combos are refilled on every clear,
                // before the grid entry boxes are reset.
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();

                // Discount, closing balance and credit limit start at zero for the next invoice.
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;

                Clear_GridTextBoxes();

                // The registration combo is rebuilt with three fixed choices and defaults to
                // "Registered". Fill_ControlsWithData sets its text from Remarks3 when a record is
                // loaded.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                chkIsIGST.Checked = false;

                // The suffix key is "Suffix" joined with Program.MyYear in the Common section, so
                // each year value can have its own suffix. An absent key leaves the suffix empty.
                txtSuffix.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");
            }
            catch (Exception expErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + expErr.Message + " Source : " + expErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region SAVE

        /// <summary>
        /// Validates the form, saves ObjInvoice as a new or edited invoice according to SaveFlag,
        /// and resets or closes the form. It then offers a message and printing. The value returned
        /// by Save is used as the saved record's id, and 9 is handled as an existing bill number. A
        /// new invoice counts as saved when the value is positive, and an edit counts as updated
        /// only when the value is above 1.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                //Save & Edit
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                long result = 0;
                // aIsOk starts as "T" and becomes "F" when the save fails. Later it also holds the
                // PrintFlag setting, which decides whether printing is offered.
                string aIsOk = "T";

                string arg = "";

                //Validate Date License
                if (MyString.Validate_Date_License(dtpDate.Value, ref arg) == false)
                {
                    MessageBox.Show(arg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                // The invoice, challan and LR dates are checked in turn. The first one that fails
                // shows the message returned in arg, takes the focus and stops the save.
                arg = "";
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref arg) == false)
                {
                    MessageBox.Show(arg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                arg = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref arg) == false)
                {
                    MessageBox.Show(arg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                // An empty or non-numeric invoice number makes int.Parse throw, which ends the
                // save in the catch with an error message.
                int InvNo = int.Parse(txtInvNo.Text.ToString());
                // The duplicate test receives the prefix, suffix, number and GvId together. A hit
                // stops the save before any data is collected from the form.
                bool IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
              
                // Set_DataObject must run before the next checks, because the item count, bill
                // amount and received amount are all read from ObjInvoice rather than from the
                // controls.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is saved only after the user confirms it.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dlgresult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgresult == DialogResult.No)
                    {
                        return;
                    }
                }

                // For example, a bill of 500 with 600 already received is refused, because the
                // receipt would exceed the bill.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The customer check sits inside each mode, so it runs after the item and amount
                // checks. A SaveFlag other than "New" or "Edit" saves nothing and leaves result at
                // 0.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // New saves pass an empty WhereCondition, while edits pass "IM_Id=" followed
                    // by the record's id.
                    ObjInvoice.WhereCondition = "";

                    result = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // On 9, answering Yes writes the next number into txtInvNo, which also
                    // refreshes the derived numbers through txtInvNo_TextChanged. The whole
                    // handler then reruns from the first check, and the outer call returns at once
                    // so nothing after the save runs twice. For example, if bill 41 is taken and
                    // the user answers Yes, the save retries as 42 and asks again if 42 is also
                    // taken.
                    if (result == 9)
                    {
                        string str1 = "Bill No " + InvNo + "   Already Exists " + Environment.NewLine;
                        str1 = str1 + " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
                        DialogResult dlgresult2 = MessageBox.Show(str1, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                        switch (dlgresult2)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case System.Windows.Forms.DialogResult.Yes:
                                txtInvNo.Text = (InvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // After a successful new save the form is cleared for the next invoice. It
                    // stays open unless DirectFlag closes it at the end of the method.
                    if (result > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        aIsOk = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }

                    // GvId is refreshed from the loaded invoice's id so it matches the record
                    // named in the WhereCondition.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    result = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // In edit mode an existing number is only reported and the save stops. Unlike
                    // a new invoice, no increment is offered.
                    if (result == 9)
                    {
                        string str1 = "Bill No " + InvNo + "   Already Exists " + Environment.NewLine;

                        MessageBox.Show(str1);
                        txtInvNo.Focus();
                        return;
                    }

                    // Only a result above 1 counts as updated. A successful update clears and
                    // closes the form, and the rest of this method still runs after Close returns.
                    if (result > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        aIsOk = "F";
                    }
                }

                // The grid is marked unchanged whatever the outcome. A positive result also clears
                // the rows and columns and rebuilds the columns with AddColumns, leaving the grid
                // empty.
                blnGridChanged = false;

                if (result > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                alstcustomerNew.Focus();
                // The save result is kept as the invoice id passed to the message step.
                long tmpInvId = result;

                // The message prompt only appears when SMSFlag is "T". Answering No skips only
                // the message; printing and the DirectFlag close still follow.
                string UsePrefix = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SMSFlag", "F");

                if (UsePrefix == "T")
                {
                    DialogResult dlgresult = MessageBox.Show("You Want Send Message  ???", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dlgresult)
                    {
                        case DialogResult.No:
                            break;
                        case System.Windows.Forms.DialogResult.Yes:
                            SMS_AfterSave(tmpInvId);
                            break;
                    }
                }

                // Both values come from the same PrintFlag key with different defaults. When the
                // key is missing, InvoiceFormat becomes "InvoiceD" and aIsOk becomes "F", so
                // nothing prints. A failed save keeps its "F", so nothing prints either.
                string InvoiceFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // For example, PrintFlag "T" offers printing through Print_Invoice1, PrintFlag
                // "Challan" offers printing with the challan report, and PrintFlag "F" offers
                // nothing.
                if (aIsOk != "F")
                    aIsOk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                if (aIsOk != "F")
                {
                    DialogResult dlgresult = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgresult == DialogResult.No)
                    {
                        // Declining to print still closes a form opened with DirectFlag "T". It
                        // also returns before the end log line is written.
                        if (DirectFlag == "T")
                        {
                            Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }

                    // result is passed as the id string to both print paths.
                    if (InvoiceFormat == "Challan")
                    {
                        Print_DelivaryChallan_Double(result.ToString(), InvoiceFormat);
                    }
                    else
                    {
                        Print_Invoice1(result.ToString());
                    }
                }
                else
                {
                    alstcustomerNew.Focus();
                }

                if (aIsOk == "F")
                {
                    alstcustomerNew.Focus();
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // A form opened with DirectFlag "T" closes after every save attempt that reaches
                // this point, whether or not the save succeeded.
                if (DirectFlag == "T")
                {
                    Close();
                }
            }
            catch (Exception expErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + expErr.Message + " Source : " + expErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region PRINT

        /// <summary>
        /// Prints the saved invoice with the report, or pair of reports, chosen in
        /// frmInvoiceMultiTypeNew. It passes the saved record's id together with the ids the dialog
        /// returns.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            // The dialog's InvoiceFlag is "0" for the default "Invoice" setting and otherwise the
            // setting's last character. For example, "Invoice3" gives "3".
            string InvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");

            Forms.Invoice.frmInvoiceMultiTypeNew frm = new Forms.Invoice.frmInvoiceMultiTypeNew();
            frm.SectionName = "DBSalesGInvoiceList";

            if (InvType == "Invoice")
            {
                frm.InvoiceFlag = "0";
            }
            else
            {
                frm.InvoiceFlag = InvType.Substring(InvType.Length - 1);
            }

            frm.ShowDialog();

            // When the dialog returns no items, the method returns without printing.
            if (frm.item.Length == 0)
            {
                return;
            }

            string strIds2 = frm.Ids;

            string newGstOrExportInvcLable = "N";

            // The address checkbox becomes the report's HeaderVisible parameter as "Y" or "N".
            if (ChkWithAddress.Checked)
            {
                newGstOrExportInvcLable = "Y";
            }
            else
            {
                newGstOrExportInvcLable = "N";
            }

            //For GST and Export 
            rptViewer rptview = new rptViewer();

            rptview.ReportName =frm.ReportNameInvoice[0].ToString() + ".rpt";

            // strReportName1 defaults to the first report name and takes the second when one
            // exists. When the two names match, the first branch shows a single report. Otherwise
            // both reports are shown in order with identical parameters.
            string strReportName1 = frm.ReportNameInvoice[0].ToString() + ".rpt";
            if (frm.ReportNameInvoice.Length > 1)
            {
                strReportName1 = frm.ReportNameInvoice[1].ToString() + ".rpt";
            }
           
            if (strReportName1 == rptview.ReportName)
            {
                rptview.ReportPath = Program.oGlobal.RptPath;
                // Leaving the preview box unchecked sets DirectPrint to "T" on the viewer.
                if (chkPrintPreview.Checked == false)
                {
                    rptview.DirectPrint = "T";
                }

                // DMFactor comes from MaxCounter1 in the DBSalesGInvoiceList section, defaults to
                // "20", and is passed to the report as text.
                String DecCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> prmList = new List<AmisysItem>();
                // The parameter list is built the same way for every report shown here. It holds
                // the header flag, the saved id, the dialog ids, DMFactor, the company name, the
                // GST number, the fixed state values and the charges group.
                prmList.Add(new AmisysItem("HeaderVisible", 0, newGstOrExportInvcLable, 0D));
                prmList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0D));
                prmList.Add(new AmisysItem("strIds2", 0, strIds2, 0D));
                prmList.Add(new AmisysItem("DMFactor", 0, DecCounter, 0D));
                prmList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0D));
                prmList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0D));
                prmList.Add(new AmisysItem("State", 0, "Gujarat", 0D));
                prmList.Add(new AmisysItem("StateCode", 0, "24", 0D));
                prmList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0D));
                rptview.ParameterList = prmList;
                rptview.Show();
            }
            else
            {
                rptview.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    rptview.DirectPrint = "T";
                }

                String DecCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> prmList = new List<AmisysItem>();
                prmList.Add(new AmisysItem("HeaderVisible", 0, newGstOrExportInvcLable, 0D));
                prmList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0D));
                prmList.Add(new AmisysItem("strIds2", 0, strIds2, 0D));
                prmList.Add(new AmisysItem("DMFactor", 0, DecCounter, 0D));
                prmList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0D));
                prmList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0D));
                prmList.Add(new AmisysItem("State", 0, "Gujarat", 0D));
                prmList.Add(new AmisysItem("StateCode", 0, "24", 0D));
                prmList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0D));
                rptview.ParameterList = prmList;
                rptview.Show();


                // A separate viewer instance carries the second report name and its own parameter
                // list.
                rptview = new rptViewer();
                rptview.ReportName = frm.ReportNameInvoice[1].ToString() + ".rpt";
                rptview.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    rptview.DirectPrint = "T";
                }

                DecCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                prmList = new List<AmisysItem>();
                prmList.Add(new AmisysItem("HeaderVisible", 0, newGstOrExportInvcLable, 0D));
                prmList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0D));
                prmList.Add(new AmisysItem("strIds2", 0, strIds2, 0D));
                prmList.Add(new AmisysItem("DMFactor", 0, DecCounter, 0D));
                prmList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0D));
                prmList.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0D));
                prmList.Add(new AmisysItem("State", 0, "Gujarat", 0D));
                prmList.Add(new AmisysItem("StateCode", 0, "24", 0D));
                prmList.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0D));
                rptview.ParameterList = prmList;
                rptview.Show();
            }
        }

        #endregion

        #region Print Challan

        /// <summary>
        /// Prints the saved record as a delivery challan, transport copy or packing slip, and Flag
        /// chooses the report file and heading text. "Challan" uses rptDeliveryChallanReport.Rpt,
        /// "Challan-Double" uses DeliveryChallanReportDouble.Rpt and "Transport" switches to
        /// rptTransportCopy.Rpt. Any other value keeps the default report with the packing slip
        /// heading. btnSave_Click only passes "Challan".
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string newGstOrExportInvcLable = "N";

            if (ChkWithAddress.Checked)
            {
                newGstOrExportInvcLable = "Y";
            }
            else
            {
                newGstOrExportInvcLable = "N";
            }
            string strInvHeading = "D E L I V E R Y  C H A L L A N";
          
            rptViewer rptview = new rptViewer();
            rptview.ReportName = "rptDeliveryChallanReport.Rpt";
            if (Flag == "Challan" || Flag == "Transport")
            {
           
                strInvHeading = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                rptview.ReportName = "DeliveryChallanReportDouble.Rpt";
                strInvHeading = "D E L I V E R Y  C H A L L A N";
            }
            else
            {

                strInvHeading = "P A C K I N G   S L I P";
            }
            rptview.ReportPath = Program.oGlobal.RptPath;
            
            // The Transport override comes after the heading is chosen, so a transport copy keeps
            // the delivery challan heading.
            if (Flag == "Transport")
            {
                rptview.ReportName = "rptTransportCopy.Rpt";
            }

            if (chkPrintPreview.Checked == false)
            {
                rptview.DirectPrint = "T";
            }

            // This DMFactor is read from the ChallanList section rather than the invoice list
            // section, with the same "20" default.
            String DecCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> prmList = new List<AmisysItem>();
            prmList.Add(new AmisysItem("HeaderVisible", 0, newGstOrExportInvcLable, 0D));
            prmList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0D));
            prmList.Add(new AmisysItem("DMFactor", 0, DecCounter, 0D));
            prmList.Add(new AmisysItem("Header", 0, strInvHeading, 0D));
            prmList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0D));
            rptview.ParameterList = prmList;
            rptview.Show();
        }

        #endregion
        #region Cancel_Click
        
        // Cancel event handler
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The confirmation appears only when CloseWindowProbing is "T". Since "T" is also the
            // default, a company file without the key still asks before closing.
            try
            {

                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dlgresult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgresult == DialogResult.No)
                    {
                        return;
                    }
                }
            Close();
            }
            catch (Exception expErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + expErr.Message + " Source : " + expErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Keeps the derived numbers in step with the typed invoice number. An empty box counts as
        /// 0, the value from GetInvoiceNumber fills the invoice and bale boxes, and the plain
        /// number fills the challan box. For example, typing 12 sets the challan number to "12" and
        /// the other two boxes to whatever GetInvoiceNumber returns for 12. Non-numeric text makes
        /// Convert.ToInt32 throw, which shows the error message for that keystroke.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                int inv = 0;
                if (txtInvNo.Text.Length>0)
                {
                    inv = System.Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(inv);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = inv.ToString();
            }
            catch (Exception expErr)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + expErr.Message + " Source : " + expErr.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
