/*
 * Loads a stored invoice into the form's controls, resets the controls for a new entry, validates
 * and saves the entry, and opens report viewers to print it. Fill_ControlsWithData copies a loaded
 * invoice into the controls, rebuilds the item grid and reads the total back from it.
 * btnSave_Click checks dates, selections and the invoice number, calls Set_DataObject, and hands
 * ObjInvoice to Program.ObjInvoiceDL.Save_RSH with a SaveFlag of "New" or "Edit". After a
 * successful save the form is cleared, the grid columns are rebuilt, and Print_Invoice1 may run
 * with the returned id. ObjInvoice, the grid, SaveFlag, DirectFlag and GvId are form-wide state
 * shared by these methods, and each method except Print_Invoice1 catches exceptions, shows them
 * and writes them to the exception log.
 */
using Weldano;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ClassLibrary1;
using ABM6_Reference;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHNew : System.Windows.Forms.Form
    {
        #region --Fill Data--
        /// <summary>
        /// Reads the invoice with the given Id and pushes its header fields into the controls, then
        /// rebuilds the grid and totals. If any step throws, the error is shown and logged, and the
        /// controls already assigned keep their new values, so the form can be left partly filled.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // ObjInvoice is form-wide state, and the edit path of btnSave_Click later reads
                // its Id__IM_Id to build the update filter.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_RSH(Id, "I");
                // form controls
                this.txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // int.Parse on the customer id's text throws if the value does not fit in an int,
                // which sends control to the catch below.
                this.alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                this.alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                this.dtpDate.Value = ObjInvoice.Date__IM_Date;
                // A non-null, non-empty challan id list sets EditDirectFlag to "T", which is
                // checked near the end of this method to enable Save.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    EditDirectFlag = "T";
                }

                this.alstQuality.SelId = ObjInvoice.HasteId__IM_HasteId;
                this.alstQuality.SelText = ObjInvoice.HasteName;

                this.cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                this.cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                this.cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // Only the character 'Q' maps to "Qty"; any other flag value shows "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag == 'Q') { this.cmbComm.Text = "Qty"; }
                else { this.cmbComm.Text = "Rate"; }

                // Only the exact string "Cash" shows "Cash Sale"; null, empty or any other value
                // shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash") { this.cmbCashCredit.Text = "Cash Sale"; }
                else { this.cmbCashCredit.Text = "Credit Sale"; }

                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    // strChallanId keeps the linked challan ids as form state for other members of
                    // the form.
                    strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                }
                // When challan ids are present, the customer, quality, challan and reference
                // fields are disabled so the user cannot edit them for this invoice.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    this.alstQuality.Enabled = false;
                    this.alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                    dtpChallanDate.Enabled = false;

                    txtLotNo.Enabled = false;
                    txtJobNo.Enabled = false;
                    txtReportNo.Enabled = false;
                }

                this.txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                this.txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                this.txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                this.txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                this.dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // When the LR number is empty, the stored LR date is ignored and the picker takes
                // the invoice date. This depends on dtpDate being assigned earlier in this method.
                if (txtLrNo.Text != "") { dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate; }
                else { dtpLrDate.Value = dtpDate.Value; }

                this.alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = ObjInvoice.AgentName.ToString();
                this.txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                this.txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                this.txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                this.txtLotNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                this.txtJobNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                this.txtReportNo.Text = ObjInvoice.Rno__IM_RNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                // Only the value "T" in Note2 and Note3 checks the item-wise and detail-summary
                // boxes; anything else, including null, unchecks them.
                if (ObjInvoice.Note2__IM_Note2 == "T")
                { chkItemwise.Checked = true; }
                else
                {
                    chkItemwise.Checked = false;
                }
                if (ObjInvoice.Note3__IM_Note3 == "T")
                { chkdetailsummory.Checked = true; }
                else
                {
                    chkdetailsummory.Checked = false;
                }

                // Save is enabled here only for invoices with challan ids; otherwise its enabled
                // state is left unchanged.
                if (EditDirectFlag == "T")
                {
                    btnSave.Enabled = true;
                }
                // Fillgv receives the id and the loaded invoice, FillSetChargesAndTotal runs next,
                // and then the GST grid calculation is applied. The total below is read only after
                // all three steps.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();

                this.txtInvNo.Focus();
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                // blnGridChanged is set true after loading, and btnSave_Click resets it to false
                // after any save attempt that gets past validation.
                this.blnGridChanged = true;
                // The received-amount label and box stay hidden unless the amount is positive.
                // btnSave_Click refuses to save when the bill amount is below this value.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    this.lblRcvd.Visible = true;
                    this.txtRcvdAmt.Visible = true;
                    this.txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // The total is taken from column index 55 of the grid's last row. If the grid has
                // no rows, the row index is -1, and the resulting exception is handled by the
                // catch below.
                this.txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + @" ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion --Fill Data--

        #region --clear Controls--
        /// <summary>
        /// Resets the form for a fresh entry. It clears controls through
        /// AmiTheme.ClearFormControls, replaces ObjInvoice with a new Invoice, and empties the
        /// selectors and text boxes. It then reloads the tax types, rebuilds the registration list
        /// and reads the suffix from the company INI file. btnSave_Click calls it after each
        /// successful save.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                // A new object replaces the previous record, so later code no longer sees that
                // record's id or items.
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstQuality.SelId = 0;
                alstQuality.SelText = "";
                this.txtChallanNo.Text = "";
                this.txtRemarks.Text = "";
                this.txtTransport.Text = "";
                this.txtBaleNo.Text = "";
                this.txtCity.Text = "";
                this.txtLotNo.Text = "";
                this.txtJobNo.Text = "";
                this.txtReportNo.Text = "";
                this.alstcustomerNew.Focus();
                Fill_CmbTaxType1();
                // Clearing before adding keeps exactly three entries across repeated calls, and
                // the first, "Registered", becomes the shown text.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                // The INI key is "Suffix" joined with Program.MyYear in the Common section; a
                // missing key gives an empty suffix.
                txtSuffix.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + @" ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion  --clear Controls--

        #region --Save Record--
        /// <summary>
        /// Validates the entry, saves it as new or as an edit depending on SaveFlag, resets the
        /// grid and invoice number, and may offer to print. Each failed check shows a message,
        /// focuses the relevant control and returns before Save_RSH is called. A non-numeric
        /// invoice number or an empty combo selection makes a parse or ToString throw, which the
        /// catch reports.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + @" ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // longNewId holds the Save_RSH result. A value of 9 is handled as a bill-number
                // clash, other positive values as the saved id, and zero or less as failure. It
                // stays 0 when SaveFlag is neither "New" nor "Edit".
                long longNewId = 0;
                // Flag becomes "F" when the save fails. Otherwise it is later replaced by the INI
                // print setting, and a value of "F" skips the print prompt.
                string Flag = "T";

                //-- license date End --
                string strDate = "";
                // License date checks run only for pickers that are both visible and enabled. A
                // failed check fills strDate with the message to show, so strDate is reset before
                // each later check to keep one message from carrying into the next.
                if (dtpDate.Visible == true && dtpDate.Enabled == true)
                {
                    if (MyString.Validate_Date_License(dtpDate.Value, ref strDate) == false)
                    {
                        MessageBox.Show(strDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpDate.Focus();
                        return;
                    }
                }
                strDate = "";
                if (dtpChallanDate.Visible == true && dtpChallanDate.Enabled == true)
                {
                    if (MyString.Validate_Date_License(dtpChallanDate.Value, ref strDate) == false)
                    {
                        MessageBox.Show(strDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpChallanDate.Focus();
                        return;
                    }
                }
                if (dtpLrDate.Visible == true && dtpLrDate.Enabled == true)
                {
                    strDate = "";
                    if (MyString.Validate_Date_License(dtpLrDate.Value, ref strDate) == false)
                    {
                        MessageBox.Show(strDate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }
                // Only the display text of the customer and quality selectors is tested here; an
                // empty text stops the save.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                if (alstQuality.SelText == "")
                {
                    MessageBox.Show("Please Select Quality", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstQuality.Focus();
                    return;
                }
                //for Duplicate Invoiceno
                List<ABM6_Invoice.Defination.Invoice> oDataList = new List<ABM6_Invoice.Defination.Invoice>();
                // InNo is kept for the bill-number messages after the save. int.Parse throws on an
                // empty or non-numeric invoice number.
                int InNo = int.Parse(this.txtInvNo.Text.ToString());
                Int64 taxtypeid = long.Parse(cmbtaxtype.SelectedValue.ToString());
                // The duplicate lookup uses the prefix, suffix, number, GvId and selected tax type
                // id. A true result stops the save before Set_DataObject runs.
                bool blnDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_Suffix(this.txtPrefix.Text, this.txtSuffix.Text, int.Parse(this.txtInvNo.Text.ToString()), this.GvId, taxtypeid);
                if (blnDuplicate == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvNo.Focus();
                    return;
                }

                long lngAcc = long.Parse(cmbSales.SelectedValue.ToString());
                DialogResult dlgResult;
                // Choosing the rate-difference or goods-return account as the sales account needs
                // an explicit Yes; No returns focus to the sales combo.
                if (lngAcc == Program.oGlobal.RateDiffAcc || lngAcc == Program.oGlobal.GoodsReturnAcc)
                {
                    dlgResult = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult == System.Windows.Forms.DialogResult.No)
                    {
                        this.cmbSales.Focus();
                        return;
                    }
                }
                // Set_DataObject runs only after the control checks, and the item-count and amount
                // checks below read ObjInvoice after it.
                this.Set_DataObject();

                // #3 Total Item Validation.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is saved only after the user confirms it.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    // # Save Zero BillAmt. Validation..
                    dlgResult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No)
                    {
                        return;
                    }
                }

                // A received amount above the bill amount always blocks the save; for example, a
                // bill of 1000 with 1200 received stops here.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning); ;
                    return;
                }

                //Save Record.
                if (this.SaveFlag == "New")
                {
                    if (this.alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        this.alstcustomerNew.Focus();
                        return;
                    }

                    // A "New" save sends an empty WhereCondition, while the edit path sends an id
                    // filter.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    longNewId = Program.ObjInvoiceDL.Save_RSH(ObjInvoice);
                    // A result of 9 is treated as a clash on the bill number. Yes bumps the number
                    // by one, for example from 105 to 106, and calls btnSave_Click again, which
                    // reruns every check including the duplicate lookup. The return after that
                    // call keeps this outer call from reaching the reset and print steps, and No
                    // leaves the number for manual change.
                    if (longNewId == 9)
                    {
                        string msgDuplicate = "Bill No " + InNo.ToString() + "   Already Exists " + Environment.NewLine;
                        msgDuplicate = msgDuplicate + " Do you want to incerement bill no from " + InNo.ToString() + " to " + (InNo + 1).ToString() + " ???";
                        dlgResult = System.Windows.Forms.MessageBox.Show((msgDuplicate), "Question", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        switch (dlgResult)
                        {
                            case System.Windows.Forms.DialogResult.No:
                                this.txtInvNo.Focus();
                                return;
                            case System.Windows.Forms.DialogResult.Yes:
                                this.txtInvNo.Text = (InNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    else if (longNewId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // to clear form controls
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                else if (this.SaveFlag == "Edit")
                {
                    if (this.alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        this.alstcustomerNew.Focus();
                        return;
                    }
                    // GvId takes the invoice's id, and WhereCondition becomes "IM_Id=" joined with
                    // that id; for example, id 42 gives "IM_Id=42".
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    longNewId = Program.ObjInvoiceDL.Save_RSH(ObjInvoice);
                    // In edit mode a bill-number clash only shows a message and returns; no
                    // increment is offered.
                    if (longNewId == 9)
                    {
                        string msgDuplicate = "Bill No " + InNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(msgDuplicate);
                        this.txtInvNo.Focus();
                        return;
                    }
                    else if (longNewId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // to clear form controls
                        Clear_Controls();
                        // After a successful update the form is cleared and closed.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                // The grid-changed flag is cleared after every save attempt. Only a positive
                // result empties the grid and rebuilds its columns through AddColumns, so a failed
                // save keeps the rows for correction.
                blnGridChanged = false;
                if (longNewId > 0)
                {
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();
                    AddColumns();
                }

                // Get_InvNo is called whether or not the save succeeded.
                Get_InvNo();
                this.alstcustomerNew.Focus();
                // With DirectFlag "T" the form closes after the save attempt.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                long lngSavedIds = longNewId;
                //for direct Print

                string strPrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintFlag", "InvoiceD");
                // A failed save keeps Flag as "F". Otherwise Flag takes PrintFlag from the
                // SalesGInvoiceNew section, which defaults to "F", so the print question appears
                // only when that setting holds another value.
                if (Flag != "F")
                {
                    Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintFlag", "F");
                }
                if (Flag != "F")
                {
                    dlgResult = MessageBox.Show("Do You want to Print Invoice ? ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No)
                    {
                        // Declining to print still closes the form when DirectFlag is "T".
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        this.alstcustomerNew.Focus();
                        return;
                    }

                    // The id returned by Save_RSH is passed on as the first id parameter of the
                    // report.
                    Print_Invoice1(lngSavedIds.ToString());

                }
                else
                {
                    this.alstcustomerNew.Focus();
                }

                if (Flag == "F")
                {

                    this.alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + @" ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + @" ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion --Save Record--

        #region --Print--

        /// <summary>
        /// Lets the user pick invoice types and report names through frmInvoiceMultiTypeNew, then
        /// opens one or two rptViewer windows with the same parameters. StrRefIds is passed as
        /// strIds1 and the dialog's Ids as strIds2. Exceptions are not caught here; when this
        /// method is called from btnSave_Click, they reach that method's handler.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            int actCounterTopPos = dataGridView1.Rows.Count - 1;
            string strSelVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            frm.SectionName = "DBSalesGInvoiceList";
            frm.InvoiceFlag = "OLD";
            // ShowDialog blocks until the dialog closes, so item, Ids and ReportNameInvoice are
            // read only after the user has chosen.
            frm.ShowDialog();

            string[] item = frm.item;

            string[] ReportNameInvoice;
            string Ids = frm.Ids;
            ReportNameInvoice = frm.ReportNameInvoice;

            // An empty item array means nothing is printed.
            if (item.Length == 0)
            {

            }
            else
            {
                int MCount = item.Length;
                string strHeaderVisble = "Y";
                ABM_6.Reports.Master.rptViewer RvForm = new ABM_6.Reports.Master.rptViewer();
                // The viewer starts with the first report name. rpt holds the second name when one
                // exists, or the first name otherwise.
                RvForm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                String rpt = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    rpt = ReportNameInvoice[1].ToString() + ".rpt";
                }
                // One viewer opens when a single name was returned or both names match. For
                // example, names InvA and InvB open InvA.rpt and then InvB.rpt in separate
                // viewers.
                if (rpt == RvForm.ReportName)
                {
                    RvForm.ReportPath = Program.oGlobal.RptPath;
                    // With print preview unchecked, the viewer is told to print directly through
                    // DirectPrint "T".
                    if (chkPrintPreview.Checked == false)
                    {
                        RvForm.DirectPrint = "T";
                    }
                    // MaxCounter1 defaults to "20" and is passed as the DMFactor parameter.
                    string strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> PList = new List<AmisysItem>();
                    // HeaderVisible is always "Y", State and StateCode are fixed literals, and the
                    // remaining values come from the company globals.
                    PList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisble, 0.00));
                    PList.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0.00));
                    //for user cmb option filter
                    PList.Add(new Weldano.AmisysItem("strIds2", 0, Ids, 0.00));
                    PList.Add(new Weldano.AmisysItem("DMFactor", 0, strCounter, 0.00));
                    PList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0.00));
                    PList.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0.00));
                    PList.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0.00));
                    PList.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0.00));
                    PList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0.00));
                    PList.Add(new Weldano.AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0.00));
                    PList.Add(new Weldano.AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0.00));
                    PList.Add(new Weldano.AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0.00));
                    PList.Add(new Weldano.AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0.00));

                    RvForm.ParameterList = PList;
                    RvForm.Show();

                }
                else
                {
                    RvForm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        RvForm.DirectPrint = "T";
                    }
                    string strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> PList = new List<AmisysItem>();
                    PList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisble, 0.00));
                    PList.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0.00));
                    PList.Add(new Weldano.AmisysItem("strIds2", 0, Ids, 0.00));
                    PList.Add(new Weldano.AmisysItem("DMFactor", 0, strCounter, 0.00));

                    PList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0.00));
                    PList.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0.00));
                    PList.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0.00));
                    PList.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0.00));
                    PList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0.00));
                    PList.Add(new Weldano.AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0.00));
                    PList.Add(new Weldano.AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0.00));
                    PList.Add(new Weldano.AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0.00));
                    PList.Add(new Weldano.AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0.00));
                    RvForm.ParameterList = PList;
                    RvForm.Show();

                    // A fresh viewer is built for the second report, and its parameter list is
                    // rebuilt with identical values, so both reports receive the same ids and
                    // company settings.
                    RvForm = new ABM_6.Reports.Master.rptViewer();
                    RvForm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    RvForm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        RvForm.DirectPrint = "T";
                    }
                    strCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    PList = new List<AmisysItem>();
                    PList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisble, 0.00));
                    PList.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0.00));
                    //for user cmb option filter
                    PList.Add(new Weldano.AmisysItem("strIds2", 0, Ids, 0.00));
                    PList.Add(new Weldano.AmisysItem("DMFactor", 0, strCounter, 0.00));
                    PList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0.00));
                    PList.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0.00));
                    PList.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0.00));
                    PList.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0.00));
                    PList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0.00));
                    PList.Add(new Weldano.AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0.00));
                    PList.Add(new Weldano.AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0.00));
                    PList.Add(new Weldano.AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0.00));
                    PList.Add(new Weldano.AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0.00));

                    RvForm.ParameterList = PList;
                    RvForm.Show();
                }
            }
        }

        #endregion --Print--

        /// <summary>
        /// Closes the form, asking first only when CloseWindowProbing in the Common section is "T",
        /// which is also the default; any other value closes without asking.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dlgResult = System.Windows.Forms.MessageBox.Show("Do You want to Close the Invoice ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dlgResult == DialogResult.No)
                    {
                        return;
                    }

                }
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + @" ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the displayed invoice number from the entry number through GetInvoiceNumber.
        /// Empty text maps to 0, while non-numeric text makes Convert.ToInt32 throw, and the catch
        /// shows the error.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int EntryNo = 0;
                if (this.txtInvNo.Text.Length > 0)
                {
                    EntryNo = Convert.ToInt32(this.txtInvNo.Text);
                }
                this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(EntryNo);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + @" ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }

}
