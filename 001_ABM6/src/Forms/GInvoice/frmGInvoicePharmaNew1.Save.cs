/*
 * Saves the sales invoice entered on this form and then offers to print it. btnSave_Click first
 * calls Set_DataObject to fill ObjInvoice from the controls, then checks the date licence, the
 * invoice number, the item rows and the amounts, and calls Program.ObjInvoiceDL.Save in either New
 * or Edit mode depending on SaveFlag. After a save, INI settings decide whether the user is asked
 * to print and whether the challan report (Print_DelivaryChallan_Double) or the invoice report
 * (Print_Invoice1) is used. Double-clicking a grid row calls Fill_Controls_From_GridView, which
 * copies that row back into the entry controls and sets Flag to "E" for editing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LorraTor;
using System.Reflection;
using ABM_6.Reports.Master;
using CrystalDecisions.Shared;

using ABM6_Challan.Defination;
using IxveRix.Defination;
using ABM6_Item.Defination;
using ABM6_Voucher.Defination;
using ABM6_Account.Defination;
using ABM6_Reference.Defination;
using ABM6_Invoice.Defination;
using Weldano;
using ObbeNix;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaNew1 : Form
    {
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The log line records the SaveFlag in effect, so the log shows whether this run
                // was a New or an Edit save.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // NewMId receives the return value of Save. It stays 0 when SaveFlag is neither
                // "New" nor "Edit", which skips the grid reset and passes 0 as the report id.
                Int64 NewMId = 0;
                // IsPrint starts as "T" and is set to "F" only when Save reports a failure.
                // strErrorMsg is filled by the licence check.
                string IsPrint = "T",strErrorMsg="";

                // The licence check on the date runs before any database lookup. When it fails,
                // its message is shown and focus returns to the date picker.
                if (MyString.Validate_Date_License(dtpDate.Value, ref strErrorMsg) == false)
                {
                    MessageBox.Show(strErrorMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> LstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // Int32.Parse throws on empty or non-numeric text, and the catch at the end
                // reports it. intInwNo is kept for the "already exists" messages and for the +1
                // retry below.
                int intInwNo = Int32.Parse(txtInvNo.Text.ToString());
                bool IsDuplicate_ItemName = true;
                // The lookup receives the prefix, the suffix, the parsed number and this.GvId. A
                // true result stops the save before ObjInvoice is built.
                IsDuplicate_ItemName = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text, txtSuffix.Text, Int32.Parse(txtInvNo.Text.ToString()), this.GvId);
                if (IsDuplicate_ItemName)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject fills ObjInvoice from the controls. Every check below reads
                // ObjInvoice, so this call must come before them.
                Set_DataObject();
                // An invoice with no item rows is refused, and focus goes to the group combo so
                // the user can start adding an item.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is saved only if the user does not answer No to this prompt.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dlgResult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult != DialogResult.No) { } else return;
                }

                // For example, a bill of 500 with 600 received is rejected, while a received
                // amount of 500 or less passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {

                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only the values "New" and "Edit" lead to a save. The customer check inside each
                // branch runs only after all the general checks above have passed.
                if (SaveFlag == "New")
                {
                    if (this.alstcustomerNew.SelText =="")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // A new record is saved with an empty WhereCondition, whereas the edit branch
                    // builds one from IM_Id.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    NewMId = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // A return value of 9 is handled as the bill number being taken at save time,
                    // even though the earlier duplicate lookup passed.
                    if (NewMId == 9)
                    {
                        string strQuestion = "Bill No " + intInwNo.ToString() + "   Already Exists " + Environment.NewLine;
                        strQuestion = strQuestion + " Do you want to incerement bill no from " + intInwNo.ToString() + " to " + (intInwNo + 1 ).ToString() + " ???";
                        DialogResult dlgResult = MessageBox.Show(strQuestion, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dlgResult)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // Yes writes the next number into txtInvNo (for example 15 becomes
                                // 16) and runs the whole handler again, so every check and the
                                // duplicate lookup repeat. If 16 is also taken, the prompt comes
                                // back offering 17. The return stops this outer call from going on
                                // to the grid reset and print steps.
                                txtInvNo.Text = (intInwNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }

                    }

                    // Any positive return other than 9 counts as a new record saved, and the
                    // controls are cleared for the next invoice.
                    if (NewMId > 0)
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
                        // Setting IsPrint to "F" suppresses both the print prompt and the
                        // DirectFlag close at the end of the method.
                        IsPrint = "F";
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
                    // GvId is set from the loaded invoice's id before the update is sent.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is limited to this invoice's row, for example "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    NewMId = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // In edit mode a return of 9 only informs the user and returns. Unlike the New
                    // branch, no renumbering is offered.
                    if (NewMId == 9)
                    {
                        string strQuestion = "Bill No " + intInwNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(strQuestion);
                        txtInvNo.Focus();
                        return;
                    }


                    // The success test in this branch is NewMId > 1, so a return of 1 is reported
                    // as "not Updated" and sets IsPrint to "F".
                    if (NewMId > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();

                        // Close does not leave this method, so the grid reset and print steps
                        // below still run after it.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        IsPrint = "F";
                    }
                }

                blnGridChanged = false;
                // Any positive return empties the grid and rebuilds its columns through
                // AddColumns. Fill_Controls_From_GridView relies on the fixed column positions of
                // that layout.
                if (NewMId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                alstcustomerNew.Focus();

                #region Print

                // After a successful save, NewMId is the id of the stored invoice and is passed as
                // the report id. On failure IsPrint is set to F and PrintFlag keeps its "F", so
                // the print prompt below does not appear.
                Int64 RefId = NewMId;
                string SetBillFormatFlag = "", PrintFlag = "F";
                // This reads the same PrintFlag key as the line below, but with the default
                // "InvoiceD". Only the exact value "Challan" selects the challan report; any other
                // value prints the invoice report.
                SetBillFormatFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD").ToString();
                // The PrintFlag key is read only when the save did not fail. Its default of "F"
                // means no print prompt appears unless the key holds some other value.
                if (IsPrint != "F")
                    PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F").ToString();
                if (PrintFlag != "F")
                {
                    // Answering No returns from the method here, after closing the form if
                    // DirectFlag is "T". This skips the end-of-method log line.
                    DialogResult dlgResult = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult != DialogResult.No) { } else {
                        if (DirectFlag == "T")
                        {
                            Close();
                        }
                        alstcustomerNew.Focus();
                        return; }

                    if (SetBillFormatFlag == "Challan")
                    {
                        // RefId is passed as text and becomes the strIds1 parameter of the report.
                        Print_DelivaryChallan_Double(RefId.ToString(), SetBillFormatFlag);
                    }
                    else
                    {
                        Print_Invoice1(RefId.ToString());
                    }
                }
                else { alstcustomerNew.Focus(); }

                
                if (PrintFlag == "F")
                {
                    alstcustomerNew.Focus();
                }
               
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                #endregion

                // A failed save leaves IsPrint "F", so the form then stays open for correction.
                if (DirectFlag == "T" && IsPrint != "F")
                {
                    Close();
                }

            }
            catch (Exception ex)
            {
                // Any exception, including a parse error on txtInvNo, is shown and written to the
                // exception log with the method name and source. The form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows frmInvoiceMultiTypeNew as a modal dialog so the user can choose report layouts and
        /// extra ids. It then opens one rptViewer for each report name chosen, with StrRefIds sent
        /// as strIds1 and the dialog's Ids sent as strIds2.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            int MaxCounter = dataGridView1.Rows.Count-1;

            // With the default "Invoice", InvoiceFlag is "0". Any other value passes its last
            // character, so "Invoice2" gives "2".
            string Type = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
            string InvTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew sampleInsertDialog = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            sampleInsertDialog.SectionName = "DBSalesGInvoiceList";
            if (Type == "Invoice")
            {
                sampleInsertDialog.InvoiceFlag = "0";
            }
            else
            {
                sampleInsertDialog.InvoiceFlag = Type.Substring(Type.Length - 1);
            }
            // ShowDialog blocks until the dialog closes. Only then are item, Ids and
            // ReportNameInvoice read from it.
            sampleInsertDialog.ShowDialog();
            string[] item = sampleInsertDialog.item;
            string[] ReportName;
            string Ids = sampleInsertDialog.Ids; ReportName = sampleInsertDialog.ReportNameInvoice;
            // An empty item array means nothing was chosen, and no report is shown.
            if (item.Length == 0) { }
            else
            {
                int UserFieldCount = item.Length;

                // Header becomes the HeaderVisible parameter: "Y" when ChkWithAddress is checked,
                // otherwise "N".
                string Header = "N";
                if (ChkWithAddress.Checked)
                {

                    Header = "Y";
                }
                else
                {
                    Header = "N";
                }
                rptViewer ReportDisplay = new rptViewer();
                ReportDisplay.ReportName = ReportName[0].ToString() + ".rpt";
                string s2 = ReportName[0].ToString() + ".rpt";
                // s2 equals the first report name unless a second name is supplied. One name, or
                // two identical names, takes the first branch and shows a single report. Two
                // different names take the else branch and show both reports, first and then
                // second.
                if (ReportName.Length > 1)
                {
                     s2 = ReportName[1].ToString() + ".rpt";
                }
                if (s2 == ReportDisplay.ReportName)
                {
                    ReportDisplay.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        // DirectPrint is set to "T" only when print preview is unchecked.
                        // Otherwise the viewer keeps its own default.
                        ReportDisplay.DirectPrint = "T";
                    }
                    // DMFactor comes from the MaxCounter1 key of the DBSalesGInvoiceList section
                    // and falls back to "20" when the key is absent.
                    string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    // Both branches build the same parameter list, so each report receives
                    // identical values apart from its file name.
                    List<AmisysItem> ParameterList = new List<AmisysItem>()
                    {
                        new AmisysItem("HeaderVisible",0,Header,0),
                        new AmisysItem("strIds1",0,StrRefIds,0),
                        new AmisysItem("strIds2",0,Ids,0),
                        new AmisysItem("DMFactor",0,DMFactor,0),
                        new AmisysItem("FooterName",0,Program.CmpName,0),
                        new AmisysItem("strGSTNo",0,Program.oGlobal.GSTNo,0),
                        new AmisysItem("State",0,"Gujarat",0),
                        new AmisysItem("StateCode",0,"24",0),
                        new AmisysItem("ChargesGroup",0,Program.oGlobal.GSTChargesGroup.ToString(),0),
                    };
                    ReportDisplay.ParameterList = ParameterList;
                    ReportDisplay.Show();
                }
                else
                {
                    ReportDisplay.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ReportDisplay.DirectPrint = "T";
                    }
                    string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParameterList = new List<AmisysItem>()
                    {
                        new AmisysItem("HeaderVisible",0,Header,0),
                        new AmisysItem("strIds1",0,StrRefIds,0),
                        new AmisysItem("strIds2",0,Ids,0),
                        new AmisysItem("DMFactor",0,DMFactor,0),
                        new AmisysItem("FooterName",0,Program.CmpName,0),
                        new AmisysItem("strGSTNo",0,Program.oGlobal.GSTNo,0),
                        new AmisysItem("State",0,"Gujarat",0),
                        new AmisysItem("StateCode",0,"24",0),
                        new AmisysItem("ChargesGroup",0,Program.oGlobal.GSTChargesGroup.ToString(),0),
                    };
                    ReportDisplay.ParameterList = ParameterList;
                    ReportDisplay.Show();

                   // A fresh viewer is created for the second report so the first one remains on
                   // screen.
                   ReportDisplay = new rptViewer();
                    ReportDisplay.ReportName = ReportName[1].ToString() + ".rpt";
                    ReportDisplay.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        ReportDisplay.DirectPrint = "T";
                    }
                     DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                     ParameterList = new List<AmisysItem>()
                    {
                        new AmisysItem("HeaderVisible",0,Header,0),
                        new AmisysItem("strIds1",0,StrRefIds,0),
                        new AmisysItem("strIds2",0,Ids,0),
                        new AmisysItem("DMFactor",0,DMFactor,0),
                        new AmisysItem("FooterName",0,Program.CmpName,0),
                        new AmisysItem("strGSTNo",0,Program.oGlobal.GSTNo,0),
                        new AmisysItem("State",0,"Gujarat",0),
                        new AmisysItem("StateCode",0,"24",0),
                        new AmisysItem("ChargesGroup",0,Program.oGlobal.GSTChargesGroup.ToString(),0),
                    };
                    ReportDisplay.ParameterList = ParameterList;
                    ReportDisplay.Show();

                }
            }
        }

        /// <summary>
        /// Shows a single challan-type report for StrRefIds. Flag chooses both the report file and
        /// the heading text passed in the Header parameter. btnSave_Click calls this only with
        /// "Challan".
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
            string HeaderName = "D E L I V E R Y  C H A L L A N";

            rptViewer ReportDisplay = new rptViewer();
            // The default file is used for "Challan" and for any unmatched Flag. "Challan-Double"
            // switches to the double report, and "Transport" is switched to its own file further
            // below.
            ReportDisplay.ReportName = "rptDeliveryChallanReport.Rpt";
            if (Flag == "Challan" || Flag == "Transport")
            {
                HeaderName = "D E L I V E R Y  C H A L L A N";
            }
            else
                if (Flag == "Challan-Double"){
                    ReportDisplay.ReportName = "DeliveryChallanReportDouble.Rpt";
                HeaderName = "D E L I V E R Y  C H A L L A N";
                }
            else
            { HeaderName = "P A C K I N G   S L I P"; }

            ReportDisplay.ReportPath = Program.oGlobal.RptPath;
            // This runs after the path is set and overrides the file chosen above for "Transport",
            // while keeping the delivery challan heading.
            if (Flag == "Transport")
            { ReportDisplay.ReportName = "rptTransportCopy.Rpt"; }
           
            if (chkPrintPreview.Checked == false)   {     ReportDisplay.DirectPrint = "T";  }

            // Unlike the invoice print, DMFactor here comes from the ChallanList section, again
            // with a default of "20".
            string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> ParameterList = new List<AmisysItem>()
                    {
                        new AmisysItem("HeaderVisible",0,Header,0),
                        new AmisysItem("FooterName",0,Program.CmpName,0),
                        new AmisysItem("DMFactor",0,DMFactor,0),
                        new AmisysItem("Header", 0, HeaderName, 0),
                        new AmisysItem("strIds1",0,StrRefIds,0),

                    };
            ReportDisplay.ParameterList = ParameterList;
            ReportDisplay.Show();

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation is on by default ("T"). Only a value other than "T" in
                // CloseWindowProbing closes the form without asking.
                string Flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T");
                if (Flag == "T")
                {
                    DialogResult dlgResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult != DialogResult.No) { } else return;
                }
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
               
                // Empty text maps to 0. Non-numeric text throws, and the catch reports the error
                // on each such change of text.
                int value = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    value = Convert.ToInt32(txtInvNo.Text);                  
                }
               
                // txtInvoiceNo shows whatever GetInvoiceNumber returns for the number. It is
                // refreshed on every edit of txtInvNo, including the +1 retry in btnSave_Click.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(value);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row into the entry controls, reading cells by fixed column
        /// index. The indexes must match the layout that AddColumns builds.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                #region Item
                DataGridViewRow dgvr = new DataGridViewRow();
                // When no row is current, dgvr is null and the next line throws. The catch then
                // reports the error.
                dgvr = dataGridView1.CurrentRow;


                // Column 10 holds the row type. Only rows marked "I" are loaded; a blank or any
                // other value leaves the controls unchanged.
                if (dataGridView1[10,dgvr.Index].Value!=null && dataGridView1[10,dgvr.Index].Value.ToString()!="")
                {
                    if (dataGridView1[10, dgvr.Index].Value.ToString() == "I")
                    {
                        // IntRow records the grid index of the row that was loaded.
                        IntRow = dgvr.Index;

                        // The group id from column 2 and the name from column 3 are written to
                        // both cmbGroup and alstItem.
                        GrpId = Int32.Parse(dataGridView1[2, dgvr.Index].Value.ToString());
                        string strGroupName = dataGridView1[3, dgvr.Index].Value.ToString();
                        cmbGroup.Text = strGroupName.ToString();
                        alstItem.SelGroup = strGroupName.ToString();
                        alstItem.SelGroupId = GrpId;

                        int ItemId = Int32.Parse(dataGridView1[4, dgvr.Index].Value.ToString());
                        string strName = dataGridView1[5, dgvr.Index].Value.ToString();
                        alstItem.SelText = strName.ToString();
                        alstItem.SelId = ItemId;

                        strName = dataGridView1[7, dgvr.Index].Value.ToString();
                        cmbbatch.Text = strName;

                        // Columns 16 to 20 overwrite their controls only when the cell is
                        // non-empty, so blank cells leave the previous values in place.
                        if (dataGridView1[16, dgvr.Index].Value != null && dataGridView1[16, dgvr.Index].Value.ToString() != "")
                        {
                            txtPacking.Text = dataGridView1[16, dgvr.Index].Value.ToString();
                        }
                        if (dataGridView1[17, dgvr.Index].Value != null && dataGridView1[17, dgvr.Index].Value.ToString() != "")
                        {
                            dtpExpdate.Value = Convert.ToDateTime(dataGridView1[17, dgvr.Index].Value.ToString());
                        }
                        if (dataGridView1[18, dgvr.Index].Value != null && dataGridView1[18, dgvr.Index].Value.ToString() != "")
                        {
                            txtmrp.Text = dataGridView1[18, dgvr.Index].Value.ToString();
                        }
                        if (dataGridView1[19, dgvr.Index].Value != null && dataGridView1[19, dgvr.Index].Value.ToString() != "")
                        {
                            txtpts.Text = dataGridView1[19, dgvr.Index].Value.ToString();
                        }
                        if (dataGridView1[20, dgvr.Index].Value != null && dataGridView1[20, dgvr.Index].Value.ToString() != "")
                        {
                            txtptr.Text = dataGridView1[20, dgvr.Index].Value.ToString();
                        }

                        // Columns 14, 15, 28 and 34 are read without a null check, so a null cell
                        // throws and the remaining fields are not loaded. txtPcs is assigned
                        // twice, and the value from column 28 is the one that stays.
                        txtPcs.Text = dataGridView1[14, dgvr.Index].Value.ToString();
                        txtFreeQty.Text = dataGridView1[15, dgvr.Index].Value.ToString();
                        txtPcs.Text = dataGridView1[28, dgvr.Index].Value.ToString();
                        txtRate.Text = dataGridView1[34, dgvr.Index].Value.ToString();

                        //HsnCode
                        if (dataGridView1[12, dgvr.Index].Value != null && dataGridView1[12, dgvr.Index].Value.ToString() != "")
                        {
                            // The HSN id comes from column 12 and its text from column 11. Each is
                            // set only when its cell is non-empty.
                            alstHSNCode.SelId = Int64.Parse(dataGridView1[12, dgvr.Index].Value.ToString());
                        }
                        if (dataGridView1[11, dgvr.Index].Value != null && dataGridView1[11, dgvr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, dgvr.Index].Value.ToString();
                        }

                        //Discper
                        if (dataGridView1[40, dgvr.Index].Value != null && dataGridView1[40, dgvr.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, dgvr.Index].Value.ToString();
                        }
                        //CGSTPer
                        if (dataGridView1[46, dgvr.Index].Value != null && dataGridView1[46, dgvr.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, dgvr.Index].Value.ToString();
                        }
                        //SGSTPer
                        if (dataGridView1[48, dgvr.Index].Value != null && dataGridView1[48, dgvr.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, dgvr.Index].Value.ToString();
                        }
                        //IGSTPer
                        if (dataGridView1[50, dgvr.Index].Value != null && dataGridView1[50, dgvr.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, dgvr.Index].Value.ToString();
                        }
                        // Flag "E" is set only after all the fields above have loaded without an
                        // exception.
                        Flag = "E";
                        
                        #endregion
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

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {

                // The button caption changes before the row is loaded, so it reads "Edit" even if
                // loading fails or the row is not an "I" row.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

    }
}
