/*
 * Loads, resets, saves and prints a sales invoice on a Windows form with an item grid.
 * Fill_ControlsWithData reads one invoice through Program.ObjInvoiceDL and copies its header
 * fields, grid rows and totals into the controls. Clear_Controls puts the form back to defaults
 * for a new entry. btnSave_Click validates the header, checks the number for duplicates, builds
 * ObjInvoice, and saves it as a new or edited record according to SaveFlag; it then resets the
 * grid and may print through Print_Invoice1 or Print_DelivaryChallan_Double. Shared fields such as
 * ObjInvoice, SaveFlag, EditId, DirectFlag and blnGridChanged link these steps, and several
 * settings come from the company INI file.
 */
using Weldano;
using ObbeNix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Invoice.Defination;
using LorraTor;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeNew : Form
    {
        /// <summary>
        /// Loads the invoice with the given Id into the form for viewing or editing. Any failure
        /// while copying is shown and logged, and the controls stay partly filled.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The "I" argument is passed to Read_Invoice as it stands. The result replaces
                // ObjInvoice, which the rest of this method reads from.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");

                // The customer id goes through ToString and Int32.Parse, so a non-numeric value or
                // one outside the int range throws. It then jumps to the catch block before any
                // later field is set.
                alstcustomerNew.SelId = Int32.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;                
                
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                
                // Selects the rate list by scanning every combo item for a matching Value and
                // setting the combo Text. If no item matches, the Text stays as it was; if several
                // match, the last one wins.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    AmisysItem aitms = new AmisysItem();
                    aitms = (AmisysItem)cmbratelist.Items[i];

                    if (aitms.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = aitms.Text;
                    }
                }

                // The stored value "Cash" maps to the "Cash Sale" entry. Every other stored value,
                // including an empty one, shows as "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                
                // An invoice linked to an order (OrderId above zero) locks the order number box
                // and the order button, so the link cannot be changed here.
                SelectedOrderId = ObjInvoice.OrderId__IM_OrderId;
                if (SelectedOrderId > 0)
                {
                    txtOrderNo.Enabled = false;
                    btnOrder.Enabled = false;
                }

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;

                // The LR and order dates are copied only when their numbers are not blank. With a
                // blank number, the date picker keeps whatever value it already had.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }

                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }

                alstAgent.SelId = Int32.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();


                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;

                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();

                txtEwayBillNo.Text = ObjInvoice.EwayBillNo__IM_EwayBillNo.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                
                // Grid rows are filled first, then charges and totals, then the GST recalculation
                // runs over the grid by reference. This order matters because the total read below
                // is taken from the grid after these steps.
                Fillgv(Id,ObjInvoice);

                FillSetChargesAndTotal();

                #region GST
                Weldano.AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                #endregion
                // Marks the grid as changed after loading; btnSave_Click sets it back to false
                // after a save attempt.
                blnGridChanged = true;

                // A positive received amount makes the received label and box visible and shows
                // the amount. At zero they keep their current visibility.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // The total is taken from column 55 of the grid's last row. With no rows the row
                // index is -1, the lookup throws, and the catch below reports it.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Once money has been received against the invoice, the customer picker is
                // disabled so the customer cannot be changed.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception Ex)
            {

                // The error text joins the form name, method name, exception message and source
                // with "~" separators. It is shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a fresh invoice: generic control clearing first, then a new empty
        /// ObjInvoice, then the combo lists and defaults are rebuilt.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {

                // The generic clearing runs before the explicit assignments below, so the defaults
                // set afterwards are what the user sees.
                Weldano.AmiTheme.ClearFormControls(this);
                // A new Invoice object replaces the loaded one, so data from the previous invoice
                // is not carried into the next save.
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                Discount = 0;
            
                txtNoOfBales.Text = "";
                // The cash/credit list is rebuilt each time with "Credit Sale" first, and Items[0]
                // makes credit the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // After the earlier blanks, the number of bales is set to 1 as the default.
                txtNoOfBales.Text = "1";

                // Tax types, item groups and rate lists are reloaded on every reset.
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();

                // The registration type list is rebuilt with "Registered" first and selected by
                // default. Fill_ControlsWithData sets this combo from Remarks3.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                // Each new invoice starts with the barcode box checked.
                chkBarcode.Checked = true;
                Clear_GridTextBoxes();

                // The suffix is read from the company INI key "Suffix" joined with Program.MyYear,
                // so each year can have its own suffix. A missing key gives an empty suffix.
                txtSuffix.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");
            }

            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Validates, saves and optionally prints the invoice. Every early return leaves the form
        /// as it is so the user can correct the entry.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Writes a start entry with the current SaveFlag, matched by the end entry near
                // the bottom of the method.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long ret = 0;
                // strSaveFlag stays "T" unless a save fails, and later decides whether printing is
                // offered.
                String strSaveFlag = "T";
                if (alstcustomerNew.SelText == "") //Need to display the error MsgBox in this case for ( Customer !< 1).
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                String ErrMsg = "";
                // The invoice, challan and LR dates are each checked in turn with
                // Validate_Date_License. The first failure shows the message it filled in, focuses
                // that picker and stops.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref ErrMsg))
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                ErrMsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref ErrMsg))
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                ErrMsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref ErrMsg))
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> Objlstinvoice = new List<ABM6_Invoice.Defination.Invoice>();

                #region "Check InvNo Duplicate"
                // Int32.Parse throws on a blank or non-numeric invoice number, which lands in the
                // catch block. temp keeps the number for the duplicate prompts below.
                long temp = Int32.Parse(txtInvNo.Text.ToString());
                // The duplicate check on prefix, suffix, number and EditId runs before the object
                // is built, so a taken number stops the save without touching ObjInvoice.
                Boolean found = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, Int32.Parse(txtInvNo.Text.ToString()), EditId);
                if (found)
                {
                    MessageBox.Show("Record No is " + " Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                #endregion
                
                // Set_DataObject builds ObjInvoice from the controls. blnSetDataFailed is checked
                // straight after it and ends the save with no further message.
                Set_DataObject();
                if (blnSetDataFailed) return;

                // An invoice with no item rows cannot be saved, and focus moves to the group combo
                // so items can be added.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                #region""Save Confirm""

                DialogResult result10;
                // A zero bill amount is saved only after the user confirms it.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    result10 = MessageBox.Show("Do You want to " + " allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result10 == DialogResult.No)
                    {
                        return;
                    }
                }

                    
                #endregion

                // A received amount above the bill amount blocks the save. For example, a bill of
                // 500 with 600 received is refused, while 500 with 500 received passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (SaveFlag == "New")
                {
                    // validate_stock returning true means stock is not available. Stock is checked
                    // only for new invoices, not for edits.
                    if (validate_stock())
                    {
                        MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Stock not available", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dataGridView1.Focus();
                        return;
                    }
                    // For a new record the where condition is left empty.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    ret = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // A result of 9 from Save is handled as the bill number already existing.
                    if (ret == 9)
                    {
                        String temp10 = "Bill No " + temp.ToString() + "   Already Exists " + Environment.NewLine;
                        temp10 = temp10 + " Do you want to incerement bill no from " + temp.ToString() + " to " + (temp + 1).ToString() + " ???";
                        DialogResult result1 = MessageBox.Show(temp10, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (result1)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            // Choosing Yes writes temp+1 into txtInvNo, which fires
                            // txtInvNo_TextChanged to refresh the invoice, bale and challan
                            // numbers. The whole save then runs again with every check repeated;
                            // for example, a taken number 120 becomes 121, and if 121 is also
                            // taken the prompt appears again.
                            case DialogResult.Yes:
                                txtInvNo.Text = (temp + 1).ToString();

                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    // Any other positive result counts as saved and resets the form for the next
                    // invoice. Zero or a negative result marks the save as failed.
                    if (ret > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strSaveFlag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // EditId is refreshed from the object's Id, and the where condition "IM_Id="
                    // plus that Id selects the row to update.
                    EditId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    ret = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // On edit, a result of 9 only reports the existing number; no increment is
                    // offered.
                    if (ret == 9)
                    {
                        String temp10 = "Bill No " + temp.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(temp10);
                        txtInvNo.Focus();
                        return;
                    }

                    // An edit counts as updated only when Save returns more than 1. On success the
                    // form is cleared and closed.
                    if (ret > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strSaveFlag = "F";
                    }
                }
                // The grid-changed flag is reset whether the save succeeded or failed.
                blnGridChanged = false;
                // After a positive result the grid is emptied and its columns rebuilt, and
                // Get_InvNo then prepares the next number.
                if (ret > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                Get_InvNo();

                alstcustomerNew.Focus();

                // The value returned by Save is passed to the print methods as the invoice id
                // string.
                var InvId = ret;
                // PrintFlag picks the layout. Its default "InvoiceD" matches neither challan
                // value, so it goes to Print_Invoice1.
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintFlag", "InvoiceD");

                // After a successful save, strSaveFlag is reassigned from the same INI key as
                // PrintFlag, with "F" as the default. So the print prompt appears only when the
                // save succeeded and that setting allows it.
                if (strSaveFlag != "F")
                {
                    strSaveFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintFlag", "F");
                }

                if (strSaveFlag != "F")
                {

                    // If the user declines to print, the form closes when DirectFlag is "T";
                    // otherwise focus only returns to the customer picker.
                    result10 = MessageBox.Show("Do You want to " + " Print  ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result10 == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }

                    // "Challan" and "Challan-Double" both go to Print_DelivaryChallan_Double with
                    // the flag, which picks the report file. Any other value prints the invoice.
                    if (PrintFlag == "Challan")
                    {
                        Print_DelivaryChallan_Double(InvId.ToString(), PrintFlag);
                    }
                    else if(PrintFlag == "Challan-Double")
                    {
                        Print_DelivaryChallan_Double(InvId.ToString(), PrintFlag);
                    }
                    else
                    {
                        Print_Invoice1(InvId.ToString());
                    }

                }
                else
                {
                    alstcustomerNew.Focus();
                }

                if (strSaveFlag == "F")
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

                // With DirectFlag "T" the form closes after the save attempt and any printing,
                // whether or not the save succeeded.
                if (DirectFlag == "T")
                {
                    Close();
                }
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoices whose ids are in StrRefIds after the user picks report options in
        /// frmInvoiceMultiTypeNew. It opens one or two report viewers, all with the same
        /// parameters.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {

            int Count = dataGridView1.Rows.Count - 1;

            // The default report name decides InvoiceFlag: exactly "Invoice" gives "0", and any
            // other name gives its last character, so "Invoice2" gives "2". An empty name makes
            // Substring throw.
            string reportName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");

            string strCaption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            Forms.Invoice.frmInvoiceMultiTypeNew WF = new Forms.Invoice.frmInvoiceMultiTypeNew();
            WF.SectionName = "DBSalesGInvoiceList";
            
            if (reportName == "Invoice")
            {
                WF.InvoiceFlag = "0";
            }
            else
            {
                WF.InvoiceFlag = reportName.Substring(reportName.Length - 1);
            }

            // ShowDialog blocks until the options form closes, and its item, ReportNameInvoice and
            // Ids values are then read back. An empty item array means there is nothing to print.
            WF.ShowDialog();

            String[] item = WF.item;
            string[] ReportNameInvoice = WF.ReportNameInvoice;
            string strReportId = WF.Ids;
            ReportNameInvoice = WF.ReportNameInvoice;
            if (item.Length == 0)
            {
                return;
            }
            
            int itemcountinvoice = item.Length;
            // Header is "Y" only when the with-address box is checked, and it goes to the report
            // as HeaderVisible.
            string Header = "N";
            if (ChkWithAddress.Checked)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }

            ABM_6.Reports.Master.rptViewer F = new ABM_6.Reports.Master.rptViewer();
            // The first chosen report name gets ".rpt" added. RptName becomes the second name when
            // there are two, so a single name, or two equal names, take the one-viewer branch.
            F.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            string RptName = ReportNameInvoice[0].ToString() + ".rpt";
            if (ReportNameInvoice.Length > 1)
            {
                RptName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            if (RptName == F.ReportName)
            {
                F.ReportPath = Program.oGlobal.RptPath;
                // With print preview unchecked, the viewer is told to print directly.
                if (!(chkPrintPreview).Checked)
                {
                    F.DirectPrint = "T";
                }

                // Every viewer gets the same nine parameters: the header flag, both id strings,
                // and the MaxCounter1 value as DMFactor (default "20"). The rest are the company
                // name, GST number, fixed state name and code, and the charges group.
                string strMaxC = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> A = new List<AmisysItem>();

                A.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                A.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                A.Add(new AmisysItem("strIds2", 0, strReportId, 0));
                A.Add(new AmisysItem("DMFactor", 0, strMaxC, 0));
                A.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                A.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                A.Add(new AmisysItem("State", 0, "Gujarat", 0));
                A.Add(new AmisysItem("StateCode", 0, "24", 0));
                A.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                F.ParameterList = A;
                F.Show();

            }
            else
            {
                // When the two report names differ, two viewers open one after the other, the
                // first with ReportNameInvoice[0] and the second with ReportNameInvoice[1].
                F.ReportPath = Program.oGlobal.RptPath;

                if (!(chkPrintPreview).Checked)
                {
                    F.DirectPrint = "T";
                }

                string strMaxC = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> A = new List<AmisysItem>();

                A.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                A.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                A.Add(new AmisysItem("strIds2", 0, strReportId, 0));
                A.Add(new AmisysItem("DMFactor", 0, strMaxC, 0));
                A.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                A.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                A.Add(new AmisysItem("State", 0, "Gujarat", 0));
                A.Add(new AmisysItem("StateCode", 0, "24", 0));
                A.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                F.ParameterList = A;
                F.Show();

                // A new viewer instance is created so the first one keeps its own report and
                // parameters.
                F = new ABM_6.Reports.Master.rptViewer();
                F.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                F.ReportPath = Program.oGlobal.RptPath;

                if (!(chkPrintPreview).Checked)
                {
                    F.DirectPrint = "T";
                }

                strMaxC = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                A = new List<AmisysItem>();

                A.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                A.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                A.Add(new AmisysItem("strIds2", 0, strReportId, 0));
                A.Add(new AmisysItem("DMFactor", 0, strMaxC, 0));
                A.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                A.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                A.Add(new AmisysItem("State", 0, "Gujarat", 0));
                A.Add(new AmisysItem("StateCode", 0, "24", 0));
                A.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                F.ParameterList = A;
                F.Show();

                return;
            }
         
        }

        /// <summary>
        /// Opens one report viewer for a delivery challan or packing slip for the ids in StrRefIds.
        /// Flag chooses the file name and the caption.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string Header = "N";
            if (ChkWithAddress.Checked)
            {
                Header = "Y";
            }
            else
            {
                Header = "N";
            }

            string Caption = "D E L I V E R Y  C H A L L A N";

            ABM_6.Reports.Master.rptViewer F = new ABM_6.Reports.Master.rptViewer();

            // "Challan" keeps DeliveryChallanReport.Rpt and "Challan-Double" switches to the
            // double report. Any other flag keeps the single file but captions it as a packing
            // slip.
            F.ReportName = "DeliveryChallanReport.Rpt";
            if (Flag == "Challan")
            {
                Caption = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                F.ReportName = "DeliveryChallanReportDouble.Rpt";
                Caption = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                Caption = "P A C K I N G   S L I P";
            }


            F.ReportPath = Program.oGlobal.RptPath;

            if (!(chkPrintPreview).Checked)
            {
                F.DirectPrint = "T";
            }

            // DMFactor comes from the ChallanList section here, not the invoice list section, with
            // a default of "20".
            string strMaxC = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> A = new List<AmisysItem>();

            // The challan report gets five parameters, including the chosen caption as Header.
            A.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
            A.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            A.Add(new AmisysItem("DMFactor", 0, strMaxC, 0));
            A.Add(new AmisysItem("Header", 0, Caption, 0));
            A.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));

            F.ParameterList = A;
            F.Show();
        }
        
        /// <summary>
        /// Closes the form, asking first when the CloseWindowProbing setting is "T" or missing.
        /// Answering No keeps the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result10 = MessageBox.Show("Do You want to " + " Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result10 == DialogResult.No)
                    {
                        {
                            return;
                        }
                    }
                }
                this.Close();

            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the dependent numbers in step with the typed invoice number. The invoice number
        /// comes from GetInvoiceNumber, the bale number is copied from it, and the plain number
        /// becomes the challan number.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int temp = 0;
                // A blank box is treated as 0. Non-numeric text makes Convert.ToInt32 throw; the
                // error is shown and the other boxes stay unchanged.
                if (txtInvNo.Text.Length > 0)
                {
                    temp = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(temp);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = temp.ToString();
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the unit combo from the UnitMaster records, each item holding the unit text and
        /// its id. It selects the first unit when the list is not empty; with no units the combo
        /// stays empty.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> OAAlst2 = new List<ABM6_Item.UnitMaster>();
                OAAlst2 = Program.ObjUnitMasterDL.ReadAll();

                cmbUnit.Items.Clear();

                if (OAAlst2.Count > 0)
                {
                    for (int i = 0; i < OAAlst2.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem((OAAlst2[i].Unit__UM_Unit).ToString(), (OAAlst2[i].UnitID__UM_Id)));
                    }

                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
