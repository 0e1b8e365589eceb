/*
 * Handles saving, printing and cancelling on an invoice entry form, and loads a grid item line
 * back into the entry controls for editing. Typing an invoice number fills in the displayed
 * invoice, bale and challan numbers. Saving checks three dates, the number's uniqueness, the items
 * and the amounts, builds ObjInvoice through Set_DataObject, and passes it to ObjInvoiceDL.Save in
 * "New" or "Edit" mode as SaveFlag says. The value Save returns decides what happens next: 9 means
 * the bill number exists, and a positive result (above 1 for an edit) counts as saved and is
 * reused as the id for the optional SMS and print steps. Printing goes either to a challan-style
 * report or to invoice reports picked in a selection dialog, with options read from the company
 * INI file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using Weldano;
using ClassLibrary1;
using LorraTor;
using ObbeNix;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceNew : Form
    {
        #region Events

        #region Evens To Control
        /// <summary>
        /// Keeps the derived number fields in step with the typed invoice number. An empty box
        /// counts as 0. Non-numeric or out-of-range text makes Convert.ToInt32 throw, and the catch
        /// block reports it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intInvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    intInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                // The formatted invoice number comes from the data layer; the bale number copies
                // it, and the challan number gets the plain integer, so for input 15 the challan
                // box shows "15".
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvNo);
                string strAutoBaleNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceNew", "BaleNo", "T");
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = intInvNo.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// The button caption changes to "Edit" before the fill runs, so it changes even when the
        /// clicked row is not an item row and nothing is loaded.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Grid And Button Events

        /// <summary>
        /// Each validation that fails shows its own message and returns before anything is written,
        /// so the checks run in this order: dates, duplicate number, items, zero amount, received
        /// amount, then customer.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long ar = 0;
                string strPrint = "T";

                string LogMessage1 = "";
                // The invoice, challan and LR dates are checked one at a time, and focus moves to
                // the first one that fails.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref LogMessage1))
                {
                    MessageBox.Show(LogMessage1, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                LogMessage1 = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref LogMessage1))
                {
                    MessageBox.Show(LogMessage1, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                LogMessage1 = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref LogMessage1))
                {
                    MessageBox.Show(LogMessage1, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> IList = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on an empty or non-numeric invoice number; the outer catch then
                // reports the error and nothing is saved.
                int IntBillNo = int.Parse(txtInvNo.Text.ToString());

                // GvId is passed together with prefix, suffix and number so the data layer can
                // tell which existing record the check applies to.
                bool BlDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (BlDuplicate == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Must run before the checks below, because they read ObjInvoice and not the
                // controls.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is allowed only after the user confirms it.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dr1 = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr1 == DialogResult.No)
                        return;
                }

                // Example: bill 500 with 600 received is refused; bill 600 with 600 received
                // passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    // Save's return value is read in three ways: 9 means the bill number exists,
                    // above 0 means success, and anything else means failure.
                    ar = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // Yes writes number+1 into txtInvNo, which also fires txtInvNo_TextChanged and
                    // refreshes the derived numbers, then calls this handler again so every check
                    // runs on the new number. The return stops the outer call from going on with
                    // the old result.
                    if (ar == 9)
                    {
                        string StrError = "Bill No " + IntBillNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        StrError = StrError + " Do you want to incerement bill no from " + IntBillNo.ToString() + " to " + (IntBillNo + 1).ToString() + " ???";
                        DialogResult IResult;
                        IResult = MessageBox.Show(StrError, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (IResult)
                        {
                            case DialogResult.No: txtInvNo.Focus(); return;
                            case DialogResult.Yes: txtInvNo.Text = (IntBillNo + 1).ToString(); btnSave_Click(sender, e); return;
                        }
                    }
                    if (ar > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // After a successful new save the controls are cleared for the next entry,
                        // but the form stays open.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strPrint = "F";
                    }

                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }


                    // GvId is set to the record id being edited; the WHERE condition limits the
                    // update to that single IM_Id row.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    ar = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // For an edit, a clash with an existing bill number is only reported; unlike a
                    // new save, it offers no automatic increment.
                    if (ar == 9)
                    {
                        string StrError = "Bill No " + IntBillNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(StrError);
                        txtInvNo.Focus();
                        return;
                    }

                    // An edit counts as updated only when Save returns more than 1; a return of 1
                    // or less goes to the "not updated" branch.
                    if (ar > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not end this method, so the grid reset, SMS and print steps
                        // below still run after an edit succeeds.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strPrint = "F";
                    }

                }
                blnGridChanged = false;
                // The grid is emptied and its columns rebuilt only when something was saved, so a
                // failed save keeps the entered lines for another try.
                if (ar > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();

                // The save result is also used as the record id for SMS and printing.
                long iId = ar;
               
                // The SMS prompt appears only when the company INI sets SMSFlag to "T"; it
                // defaults to "F".
                string strSMSFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SMSFlag", "F");
                if (strSMSFlag == "T")
                {
                    DialogResult dr = MessageBox.Show("You Want Send Message  ???", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        // Declining the SMS skips only the message; the print prompt and the
                        // DirectFlag close below still follow.
                        case DialogResult.No: break;
                        case DialogResult.Yes:
                            SMS_AfterSave(iId);
                            break;
                    }
                }

                // PrintFlag and strPrint read the same INI key with different defaults. If the key
                // is missing, strPrint stays "F" and nothing prints; if it is present, both hold
                // the same value, so any value other than "F" brings up the prompt.
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // A failed save keeps its "F", so the print prompt appears only when something
                // was saved.
                if (strPrint != "F")
                    strPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (strPrint != "F")
                {

                    DialogResult dr1 = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr1 == DialogResult.No)
                    {
                        // Choosing not to print still closes the form in direct mode before
                        // returning.
                        if (DirectFlag == "T")
                        {
                            Close();
                        }
                        alstcustomerNew.Focus();
                        return;

                    }

                    // Example: with PrintFlag "Challan", strPrint is also "Challan", so after Yes
                    // the challan report prints for id ar; any other value goes to the invoice
                    // report dialog.
                    if (PrintFlag == "Challan")
                        Print_DelivaryChallan_Double(ar.ToString(), PrintFlag);
                    else
                    {
                       Print_Invoice1(ar.ToString());
                    }
                }
                else
                {
                    alstcustomerNew.Focus();
                }

                if (strPrint == "F")
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // In direct mode the form closes after every path that reaches this point,
                // including a failed save.
                if (DirectFlag == "T")
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user for invoice types and report names through frmInvoiceMultiTypeNew, then
        /// opens one or two report viewers with the same parameter list for the saved ids in
        /// StrRefIds.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {

            int n = dataGridView1.Rows.Count - 1;
            string Selection = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
            string invoiceOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");


            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objMultiType = new Invoice.frmInvoiceMultiTypeNew();

            objMultiType.SectionName = "DBSalesGInvoiceList";
            // Default report "Invoice" gives flag "0"; any other name passes its last character,
            // so "Invoice2" gives "2".
            if (Selection == "Invoice")
                objMultiType.InvoiceFlag = "0";
            else
                objMultiType.InvoiceFlag = Selection.Substring(Selection.Length - 1);
            objMultiType.ShowDialog();
            string[] item = objMultiType.item;
            string[] Rept;
            string RefId = objMultiType.Ids;
            Rept = objMultiType.ReportNameInvoice;

            // An empty selection from the dialog means the user chose nothing, so nothing is
            // printed.
            if (item.Length == 0)
                return;
            int n1 = item.Length;

            string calculation = "N";
            // The with-address checkbox is sent to the report as HeaderVisible "Y" or "N".
            if (ChkWithAddress.Checked == true)
            {
                calculation = "Y";
            }
            else
            {
                calculation = "N";
            }

            ABM_6.Reports.Master.rptViewer MyRport = new Reports.Master.rptViewer();
            MyRport.ReportName = Rept[0].ToString() + ".rpt";
            string RpName1 = Rept[0].ToString() + ".rpt";
            // If there is only one report name, or the second name is the same as the first,
            // RpName1 equals the first report and a single viewer opens; otherwise the first
            // branch is skipped and one viewer opens for each name.
            if (Rept.Length > 1)
                RpName1 = Rept[1].ToString() + ".rpt";
            string Counter;
            if (RpName1 == MyRport.ReportName)
            {
                MyRport.ReportPath = Program.oGlobal.RptPath;
                // With print preview unchecked the viewer is told to print directly and not show
                // the report first.
                if (chkPrintPreview.Checked == false)
                    MyRport.DirectPrint = "T";

                // DMFactor comes from MaxCounter1 in the DBSalesGInvoiceList section, default
                // "20".
                Counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> List1 = new List<AmisysItem>();
                List1.Add(new AmisysItem("HeaderVisible", 0, calculation, 0));
                List1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                List1.Add(new AmisysItem("strIds2", 0, RefId, 0));
                List1.Add(new AmisysItem("DMFactor", 0, Counter, 0));
                List1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                List1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                // State and state code go to the report as fixed literals; the GST number and
                // charges group come from the global settings.
                List1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                List1.Add(new AmisysItem("StateCode", 0, "24", 0));
                List1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                MyRport.ParameterList = List1;
                MyRport.Show();
            }
            else
            {
                MyRport.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                    MyRport.DirectPrint = "T";

                Counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> List1 = new List<AmisysItem>();
                List1.Add(new AmisysItem("HeaderVisible", 0, calculation, 0));
                List1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                List1.Add(new AmisysItem("strIds2", 0, RefId, 0));
                List1.Add(new AmisysItem("DMFactor", 0, Counter, 0));
                List1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                List1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                List1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                List1.Add(new AmisysItem("StateCode", 0, "24", 0));
                List1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                MyRport.ParameterList = List1;
                MyRport.Show();

                // A second, separate viewer object is created so that each of the two reports
                // keeps its own name and parameter list.
                MyRport = new Reports.Master.rptViewer();
                MyRport.ReportName = Rept[1].ToString() + ".rpt";
                MyRport.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                    MyRport.DirectPrint = "T";

                Counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List1 = new List<AmisysItem>();
                List1.Add(new AmisysItem("HeaderVisible", 0, calculation, 0));
                List1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                List1.Add(new AmisysItem("strIds2", 0, RefId, 0));
                List1.Add(new AmisysItem("DMFactor", 0, Counter, 0));
                List1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                List1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                List1.Add(new AmisysItem("State", 0, "Gujarat", 0));
                List1.Add(new AmisysItem("StateCode", 0, "24", 0));
                List1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                MyRport.ParameterList = List1;
                MyRport.Show();
            }
        }

        /// <summary>
        /// Picks the report file and header text from Flag and opens the viewer for the ids in
        /// StrRefIds. From the save handler it is called only with "Challan".
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string calculation = "N";
            if (ChkWithAddress.Checked == true)
            {
                calculation = "Y";
            }
            else
            {
                calculation = "N";
            }
            string StrHeader = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer MyRport = new Reports.Master.rptViewer();
            MyRport.ReportName = "rptDeliveryChallanReport.Rpt";
            // "Challan" and "Transport" keep the delivery challan header, and "Challan-Double"
            // switches to the double report. Any other flag keeps the default report but uses the
            // packing slip header.
            if (Flag == "Challan" || Flag == "Transport")
            {
                StrHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                MyRport.ReportName = "DeliveryChallanReportDouble.Rpt";
                StrHeader = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                StrHeader = "P A C K I N G   S L I P";
            }
            MyRport.ReportPath = Program.oGlobal.RptPath;
            // Transport is checked again here because the first chain only sets its header; this
            // step replaces the report with the transport copy.
            if(Flag=="Transport")
                MyRport.ReportName = "rptTransportCopy.Rpt";
            if (chkPrintPreview.Checked == false)
                MyRport.DirectPrint = "T";

            // This counter comes from the ChallanList section, not the invoice list section used
            // by Print_Invoice1.
            string Counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> List1 = new List<AmisysItem>();
            List1.Add(new AmisysItem("HeaderVisible", 0, calculation, 0));
            List1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            List1.Add(new AmisysItem("DMFactor", 0, Counter, 0));
            List1.Add(new AmisysItem("Header", 0, StrHeader, 0));
            List1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            MyRport.ParameterList = List1;
            MyRport.Show();

        }

        #endregion

        #endregion

        #region Methods And Functions


        #region Fill Controls

        /// <summary>
        /// Copies the current grid row back into the item entry controls and sets Flag to "E" and
        /// IntRow to the row index, so the rest of the form knows which line is being edited.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow drr = new DataGridViewRow();
                drr = dataGridView1.CurrentRow;

                // Only rows whose column 10 holds "I" are loaded; rows that are empty or have any
                // other marker are ignored.
                if (dataGridView1[10, drr.Index].Value != null && dataGridView1[10, drr.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, drr.Index].Value.ToString() == "I")
                    {
                        IntRow = drr.Index;
                        // Columns are read by fixed position: 2/3 group id and name, 4/5 item id
                        // and name, 7 design, 21 remarks, 23 bale, 28/29 pieces and metres, 34
                        // rate.
                        GrpId = int.Parse(dataGridView1[2, drr.Index].Value.ToString());
                        string GrpName = dataGridView1[3, drr.Index].Value.ToString();

                        cmbGroup.Text = GrpName.ToString();
                        alstItem.SelGroup = GrpName.ToString();
                        alstItem.SelGroupId = GrpId;

                        int LedgId = int.Parse(dataGridView1[4, drr.Index].Value.ToString());
                        string LedgName = dataGridView1[5, drr.Index].Value.ToString();
                        alstItem.SelText = LedgName.ToString();
                        alstItem.SelId = LedgId;

                        txtDesign.Text = dataGridView1[7, drr.Index].Value.ToString();
                        txtItemRemarks.Text = dataGridView1[21, drr.Index].Value.ToString();
                        txtTrnasBaleNo.Text = dataGridView1[23, drr.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[28, drr.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, drr.Index].Value.ToString();
                        // Unit column 31 holding "P" selects PCS; any other value, including
                        // empty, selects MTRS.
                        if (dataGridView1[31, drr.Index].Value.ToString() == "P")
                            cmbPCSMtrs.Text = "PCS";
                        else
                            cmbPCSMtrs.Text = "MTRS";
                        txtRate.Text = dataGridView1[34, drr.Index].Value.ToString();

                        // HSN, discount and GST percentage columns may be blank, so each is copied
                        // only when it has a value and otherwise the control keeps its current
                        // content. The columns above are read without that check, and a null there
                        // throws and ends in the catch block.
                        if (dataGridView1[12, drr.Index].Value != null && dataGridView1[12, drr.Index].Value.ToString() != "")
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, drr.Index].Value.ToString());
                        if (dataGridView1[11, drr.Index].Value != null && dataGridView1[11, drr.Index].Value.ToString() != "")
                            alstHSNCode.SelText = dataGridView1[11, drr.Index].Value.ToString();

                        if (dataGridView1[40, drr.Index].Value != null && dataGridView1[40, drr.Index].Value.ToString() != "")
                            txtDiscper.Text = dataGridView1[40, drr.Index].Value.ToString();
                        if (dataGridView1[46, drr.Index].Value != null && dataGridView1[46, drr.Index].Value.ToString() != "")
                            txtcgstper.Text = dataGridView1[46, drr.Index].Value.ToString();
                        if (dataGridView1[48, drr.Index].Value != null && dataGridView1[48, drr.Index].Value.ToString() != "")
                            txtsgstper.Text = dataGridView1[48, drr.Index].Value.ToString();
                        if (dataGridView1[50, drr.Index].Value != null && dataGridView1[50, drr.Index].Value.ToString() != "")
                            txtIgstPer.Text = dataGridView1[50, drr.Index].Value.ToString();
                        Flag = "E";
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion



        #region General Functions
        void alstTrasport_Load(object sender, EventArgs e)
        {

        }
        #endregion
      

        #endregion

        /// <summary>
        /// Closing asks for confirmation only when CloseWindowProbing is "T", which is also its
        /// default; any other value closes at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr1 = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr1 == DialogResult.No)
                        return;
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has no body, so changes to the challan number made by txtInvNo_TextChanged have no
        /// further effect here.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }

    }
}
