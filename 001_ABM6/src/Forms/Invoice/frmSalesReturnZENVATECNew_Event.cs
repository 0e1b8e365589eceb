/*
 * Saves a sales-return record from this form, confirms row deletions in the item grid, prints one
 * or two invoice reports after a save, and unpacks a comma-separated item string into a grid row.
 * btnSave_Click runs a chain of checks (license dates, customer, record number, duplicate number,
 * blacklisted accounts, item count, amounts). It then has Set_DataObject fill ObjInvoice and
 * passes that object with ObjreferenceMLst to Program.ObjInvoiceDL.Save_SalesReturn, with SaveFlag
 * choosing between insert and update. The form state these methods share includes ObjInvoice,
 * GvId, SaveFlag, blnGridChanged, LogMessage, itemType and ReportNameInvoice. Every method catches
 * its own exceptions, shows the text and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.Security.Cryptography;

using Weldano;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ObbeNix;


using LorraTor;
using ABM6_Account;
using ABM6_Reports;




using ABM6_reference;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Voucher;
using IxveRix;
using ABM6_Challan;
using ABM6_Quote;
using ABM6_Complaint;




namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZENVATECNew : Form
    {
        #region Event
        /// <summary>
        /// Validates the form, then inserts or updates the record. When the data layer returns 9 in
        /// New mode, the user may accept the next record number, and the method then calls itself
        /// again, so every check runs again.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Result of Save_SalesReturn. The value 9 is read as "number already exists"; any
            // other value above 0 counts as success in New mode, while Edit mode needs a value
            // above 1.
            Int64 lngSavedId = 0;
            string Message = "";
            List<ABM6_Invoice.Defination.Invoice> lstIv = new List<ABM6_Invoice.Defination.Invoice>();
            Int32 intTxtInvoiceNo = 0;
            bool bl;
            DataTable dt;
            string strNote;
            System.Drawing.Font myFont;

            try
            {

                // The log line records SaveFlag, so the log shows whether this run was a New or an
                // Edit save.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + this.SaveFlag);
                lngSavedId = 0;
                Message = "";
                // Validate_Date_License returns false and fills Message when the date fails.
                // Message is reset before each of the three date checks so each call starts empty.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref Message) == false)
                { MessageBox.Show(Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpDate.Focus(); return; }

                Message = "";
                if (LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref Message) == false)
                {
                    MessageBox.Show(Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); dtpOrderDate.Focus(); return;
                }
                Message = "";
                if (LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref Message) == false)
                { MessageBox.Show(Message, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); dtpLrDate.Focus(); return; }
                // The customer picker must have text; an empty selection stops the save before any
                // database call.
                if (alstcustomerNew.SelText == "")
                { MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); alstcustomerNew.Focus(); return; }

                lstIv = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on empty or non-numeric text; the outer catch then shows and
                // logs the error instead of saving.
                intTxtInvoiceNo = int.Parse(txtInvNo.Text.ToString());
                if (intTxtInvoiceNo == 0)
                { MessageBox.Show("Record No is  Not Valid.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtInvNo.Focus(); return; }


                // The duplicate test uses prefix, suffix and number together, plus GvId, so the
                // same number under a different prefix or suffix is a different key.
                bl = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), this.GvId);

                if (bl == true)
                { MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtInvNo.Focus(); return; }

                // The account row is read to check the blacklist flag. If no row comes back,
                // Rows[0] throws and the outer catch reports it.
                if (alstcustomerNew.SelId > 0)
                {
                    dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstcustomerNew.SelId, ref dt);
                    strNote = dt.Rows[0]["AD_Remarks"].ToString();
                    // A flag of "T" shows the account remarks in a large font and clears the
                    // picker. The method does not return here; the save is stopped later by the
                    // empty-customer check inside the New and Edit branches, after Set_DataObject
                    // and the amount checks have already run.
                    if (dt.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                    {

                        myFont = new System.Drawing.Font("Calibri", 20, FontStyle.Bold);
                        AmisysMessageBox.Show(strNote + ". " + Environment.NewLine + "  You Can not save Record for this customer", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, myFont);
                        alstcustomerNew.Focus();
                        alstcustomerNew.SelText = "";
                        alstcustomerNew.SelId = 0;
                    }
                }
                // Same blacklist test for the agent. Nothing later tests alstAgent, so after the
                // picker is cleared the save goes on, and Set_DataObject runs with the cleared
                // selection.
                if (alstAgent.SelId > 0)
                {
                    dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstAgent.SelId, ref dt);
                    strNote = dt.Rows[0]["AD_Remarks"].ToString();
                    if (dt.Rows[0]["AD_BlackCustFlag"].ToString() == "T")
                    {

                        myFont = new System.Drawing.Font("Calibri", 20, FontStyle.Bold);
                        AmisysMessageBox.Show(strNote + ". " + Environment.NewLine + "  You Can not save Record for this agent", "Warning", MessageBoxButtons.OK, MessageBoxIcon.None, myFont);
                        alstAgent.Focus();
                        alstAgent.SelText = "";
                        alstAgent.SelId = 0;
                    }
                }
                // Set_DataObject returns true to abort the save; it must run before the checks
                // below, which read ObjInvoice.
                bl = Set_DataObject();
                if (bl == true)
                { return; }
                // A return with no item lines is refused, and focus moves to the group picker to
                // start item entry.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus(); return;
                }
                // A zero bill amount needs confirmation. Any answer other than No falls through
                // the empty block and continues.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                { System.Windows.Forms.DialogResult oDr = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question); if (oDr != System.Windows.Forms.DialogResult.No) { } else return; }

                // Blocks the save when more has been received than billed; for example, a bill of
                // 500 with 600 received is refused, while 500 and 500 passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only "New" and "Edit" reach the data layer. Any other SaveFlag skips saving,
                // leaves lngSavedId at 0, and still falls through to Get_InvNo below.
                if (SaveFlag == "New")
                {

                    if (alstcustomerNew.SelText == "")
                    { MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information); alstcustomerNew.Focus(); return; }
                    // An empty WhereCondition marks an insert; the Edit branch supplies an IM_Id
                    // condition instead.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    lngSavedId = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    // Any return of 9 is treated as a taken number. Choosing Yes writes n+1 into
                    // the box and re-enters this handler. For example, if 120 is taken, 121 is
                    // tried, and if that also returns 9, the question appears again for 122. Both
                    // answers return, so the code below does not run on this pass.
                    if (lngSavedId == 9)
                    {
                        Message = "Bill No " + intTxtInvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                        Message = Message + " Do you want to incerement bill no from " + intTxtInvoiceNo.ToString() + " to " + (intTxtInvoiceNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(Message, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case System.Windows.Forms.DialogResult.No: txtInvNo.Focus(); return;
                            case System.Windows.Forms.DialogResult.Yes: txtInvNo.Text = (intTxtInvoiceNo + 1).ToString(); btnSave_Click(sender, e); return;
                        }


                    }
                    // Success clears the form for the next entry; failure keeps the entered data
                    // on screen so the user can retry.
                    if (lngSavedId > 0)
                    {
                        LogMessage = "Record Saved Successfully."; MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved."; MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    { MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); alstcustomerNew.Focus(); return; }
                    // GvId is taken from the loaded record's id, and the update is limited to that
                    // row by the condition "IM_Id=<id>".
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngSavedId = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    // In Edit mode a taken number is only reported; there is no offer to increment
                    // it, unlike the New branch.
                    if (lngSavedId == 9)
                    {
                        Message = "Bill No " + intTxtInvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(Message);
                        txtInvNo.Focus();
                        return;
                    }
                    // An update counts as successful only for a result above 1, and the form is
                    // cleared and closed afterwards.
                    if (lngSavedId > 1)
                    {
                        LogMessage = "Record Update Successfully."; MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();                      
                    }
                    else
                    {
                        LogMessage = "Record is not Updated "; MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // Reset after any save attempt, so the delete handler does not recalculate charges
                // until the grid changes again.
                blnGridChanged = false;
                //---------------------------------

                if (lngSavedId > 0)
                {
                    // Rows and columns of both grids are removed before Set_DataGridView and
                    // AddColumns rebuild them, so the rebuild starts from empty grids.
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    Set_DataGridView();
                    AddColumns();
                }
               
                // Get_InvNo runs whether or not the save succeeded, and focus returns to the
                // customer picker.
                Get_InvNo();
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The error text holds the form name, the method name, the exception message and
                // its source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Handles a cancellable row-delete event. On Yes the row is allowed to go, and charges are
        /// recalculated only when blnGridChanged is set. On No, setting e.Cancel keeps the row.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(System.Object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            // The grid is passed by reference, with the flag "F", so the shared
                            // routine recalculates it in place.
                            AmiGridView.InvoiceGridCalculate_EveryCharge(ref dataGridView1, "F");
                        }
                        break;

                    case System.Windows.Forms.DialogResult.No:
                        // e.Cancel was just set, so the following test always holds and the row is
                        // made visible again.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      

        #endregion
        #region Function
        //--Custom print for rpt FORM
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                // Ids1 is the saved record's id as text; Ids2 comes from the type-selection
                // dialog.
                string Ids1 = Id.ToString();
                string Ids2 = "";
                string InvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew objInvTypeFrm = new frmInvoiceMultiTypeNew();
                objInvTypeFrm.InvoiceFlag = "New";
                objInvTypeFrm.SectionName = "DBSalesInvoiceList";
                // The dialog runs modally, so the item types, ids and report names below are read
                // only after the user closes it.
                objInvTypeFrm.ShowDialog();
                
                 itemType = objInvTypeFrm.item;
                Ids2 = objInvTypeFrm.Ids;
                ReportNameInvoice = objInvTypeFrm.ReportNameInvoice;
                // An empty item-type selection means nothing was chosen, so nothing is printed.
                if (itemType.Length == 0)
                {
                    return;
                }
                int strcount;
                strcount = itemType.Length;
                string strHeaderVisible = "Y";

                ABM_6.Reports.Master.rptViewer objNew = new ABM_6.Reports.Master.rptViewer();
                // The first report name always feeds the first viewer. rptName switches to the
                // second name when one exists, and the comparison below decides whether one or two
                // reports are shown.
                objNew.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string rptName = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    rptName = ReportNameInvoice[1].ToString() + ".rpt";
                }
                
                // The second radio button selects address variant "2"; otherwise "1" is sent.
                string AddressFlag = "1";
                if (radioButton2.Checked == true)
                {
                    AddressFlag = "2";
                }
                // When the hide-address box is checked, "T" is sent to the report; otherwise "F".
                string CustAddressFlag = "F";
                if (chkHideAddress.Checked == true)
                {
                    CustAddressFlag = "T";
                }
              
                 // When only one report name was returned, or both names match, a single viewer is
                 // shown.
                 if (rptName == objNew.ReportName)
                {
                    objNew.ReportPath = Program.oGlobal.RptPath;
                    // DirectPrint is set to "T" only when preview is unchecked; otherwise the
                    // viewer keeps its own default.
                    if (chkPrintPreview.Checked == false)
                    {
                        objNew.DirectPrint = "T";
                    }
                    // MaxCounter1 is read from the company INI file, defaults to "20", and is
                    // passed to the report as DMFactor.
                    string strMaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    // Each AmisysItem pairs a parameter name with a string value, with 0 in both
                    // numeric slots. The list is identical for both branches.
                    List<AmisysItem> ParaList = new List<AmisysItem>();
                    ParaList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParaList.Add(new AmisysItem("AddressFlag", 0, AddressFlag, 0));
                    ParaList.Add(new AmisysItem("strIds1", 0, Ids1, 0));
                    ParaList.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                    ParaList.Add(new AmisysItem("DMFactor", 0, strMaxCounter1, 0));
                    ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParaList.Add(new AmisysItem("CustAddressFlag", 0, CustAddressFlag, 0));
                    // The four sales-company values are passed as text, so the report receives
                    // them as strings.
                    ParaList.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    objNew.ParameterList = ParaList;
                    objNew.Show();
                }
                else
                {
                    // Two different report names lead to two viewers, each shown with the same
                    // parameter set.
                    objNew.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        objNew.DirectPrint = "T";
                    }
                    string strMaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParaList = new List<AmisysItem>();
                    ParaList.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParaList.Add(new AmisysItem("AddressFlag", 0, AddressFlag, 0));
                    ParaList.Add(new AmisysItem("strIds1", 0, Ids1, 0));
                    ParaList.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                    ParaList.Add(new AmisysItem("DMFactor", 0, strMaxCounter1, 0));
                    ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParaList.Add(new AmisysItem("CustAddressFlag", 0, CustAddressFlag, 0));
                    ParaList.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    ParaList.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    objNew.ParameterList = ParaList;
                    objNew.Show();
                    //--Second Report..

                    objNew = new ABM_6.Reports.Master.rptViewer();
                    // A fresh viewer instance is created for the second report, so the first
                    // viewer stays open alongside it.
                    objNew.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    objNew.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    {
                        objNew.DirectPrint = "T";
                    }
                    // This reads the same MaxCounter1 key as the first report, so both reports get
                    // the same DMFactor.
                    string strMaxCounter2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> ParaList2 = new List<AmisysItem>();
                    ParaList2.Add(new AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ParaList2.Add(new AmisysItem("AddressFlag", 0, AddressFlag, 0));
                    ParaList2.Add(new AmisysItem("strIds1", 0, Ids1, 0));
                    ParaList2.Add(new AmisysItem("strIds2", 0, Ids2, 0));
                    ParaList2.Add(new AmisysItem("DMFactor", 0, strMaxCounter2, 0));
                    ParaList2.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParaList2.Add(new AmisysItem("CustAddressFlag", 0, CustAddressFlag, 0));
                    ParaList2.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    ParaList2.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    ParaList2.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    ParaList2.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    objNew.ParameterList = ParaList2;
                    objNew.Show();




                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

                    #region Item Scan     
        /// <summary>
        /// Splits strPerc into five comma-separated fields: item id, quantity, name, percent and
        /// suffix. For example, "15,2.5,Bolt,12,#" puts 15 in column 31, 2.5 in column 5, Bolt in
        /// column 34 and 12 in column 2. With fewer than four commas, IndexOf returns -1, Substring
        /// throws, and the catch reports the error.
        /// </summary>
        private void ReversSetChargesPerc(int intRow,string strPerc)
        {
            try
            {
                string strNotes = "";

                strNotes = strPerc;

                string strItId = strNotes.Substring(0, strNotes.IndexOf(','));
                // IndexOf(',') equals the length of the field just taken, so this length is
                // exactly the rest of the string after the first comma.
                strNotes = strNotes.Substring(strNotes.IndexOf(',') + 1, strNotes.Length - strItId.Length - 1);

                string strQty = strNotes.Substring(0, strNotes.IndexOf(','));
                strNotes = strNotes.Substring(strNotes.IndexOf(',') + 1, strNotes.Length - strQty.Length - 1);
                // The quantity is parsed into a number and written back with ToString, so "2.50"
                // appears in the grid as "2.5".
                double dblQty = Convert.ToDouble(strQty);

                string strItName = strNotes.Substring(0, strNotes.IndexOf(','));
                strNotes = strNotes.Substring(strNotes.IndexOf(',') + 1, strNotes.Length - strItName.Length - 1);

                string strPerc1 = strNotes.Substring(0, strNotes.IndexOf(','));

                strNotes = strNotes.Substring(strNotes.IndexOf(',') + 1, strNotes.Length - strPerc1.Length - 1);

                // Everything after the fourth comma lands here, including any further commas.
                string strPerc2 = strNotes;

                dataGridView1[31, intRow].Value = strItId;

                //---------------Qty----------------------
                dataGridView1[5, intRow].Value = dblQty.ToString();

                // Column 34 is set to the bare name first; the branch below may then replace it
                // with the name plus the suffix.
                dataGridView1[34, intRow].Value = strItName;

                dataGridView1[2, intRow].Value = strPerc1;

                // "#" marks no suffix. Otherwise the suffix is appended directly, so the name Bolt
                // with the suffix -A shows as "Bolt-A".
                if (strPerc2 == "#")
                {
                    dataGridView1[34, intRow].Value = strItName;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strItName + strPerc2;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

       

        #endregion
    }
}
