/*
 * Resets the invoice form, checks and saves one invoice through Program.ObjInvoiceDL, offers
 * printing, and loads a grid row back into the item entry controls. btnSave_Click is the main
 * path. Set_DataObject fills the shared ObjInvoice from the controls, the checks read that object,
 * and Save gets it with SaveFlag and WhereCondition set for "New" or "Edit". The returned Id then
 * decides the success message, the reset through Clear_Controls, the grid rebuild and the print
 * prompt. Print_Invoice1 and Print_DelivaryChallan pass that Id to the report viewer. DirectFlag
 * decides whether the form closes once saving and printing are done.
 */
using System;
using Weldano;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;
using ObbeNix;
using ABM_6.Forms;
using System.Data.OleDb;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpNew : Form
    {
        /// <summary>
        /// Brings the form back to a blank new-invoice state. AmiTheme.ClearFormControls runs
        /// first, then each control gets its default. txtDiscAmt is filled from Discount before
        /// Discount is set to 0, so the box shows the discount held before the reset.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                
                AmiTheme.ClearFormControls(this);
                // A fresh invoice object means no header values or item rows from the last bill
                // stay on the object that the next save fills.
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
                BlockCustomerMaster = "";
                txtstrType.Text = "";
                // The combo is emptied before its items are added, so repeated resets don't stack
                // duplicate entries; index 0, "Credit Sale", becomes the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                txtDiscAmt.Text = Discount.ToString();
                // This replaces the blank value set a few lines above, so a new bill starts with
                // one bale.
                txtNoOfBales.Text = "1";
                alstTransport.SelId = 0;
                alstTransport.SelText = "";
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                fill_comboRateList();
                Discount = 0;
                ClosingBal = 0;
                CreaditLimit = 0;
                Clear_GridTextBoxes();

                // Rebuilt the same way as the cash/credit combo, with "Registered" (index 0) as
                // the default.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                // The TCS percentage is reloaded from the global settings, and the TCS combo
                // defaults to "No" (index 1).
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();

                lblCustomerTurnover.Text = "0";
                dtpDate.Value = DateTime.Now;
                // The suffix comes from the company INI "Common" section. Its key is "Suffix" with
                // Program.MyYear appended, and it is empty when the key is missing.
                txtSuffix.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "");
            }
            catch (Exception Err)
            {
                // Every handler here uses this pattern: the message carries the form name and the
                // current method name, is shown to the user and goes to the exception log. Nothing
                // is rethrown, so a failing step leaves the form as far as it got.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
          
        /// <summary>
        /// Checks the entry, saves a new or edited invoice, resets the form and then optionally
        /// prints. Each failed check shows a message, focuses the control involved and returns
        /// before anything is written.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog (this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long Id = 0;
                // Local flag for the print step: it stays "T" unless a save fails. "F" suppresses
                // the print prompt further down. This local hides the form-level Flag used by
                // Fill_Controls_From_GridView.
                String Flag = "T";

                String strMsg = "";

                // The bill date, challan date and LR date are checked against the license one
                // after another. The first one that fails is focused and the save stops.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                strMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strMsg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> dt = new List<ABM6_Invoice.Defination.Invoice>();

                // int.Parse throws on an empty or non-numeric invoice number. The outer catch then
                // shows the error and nothing is saved.
                Int32 NO = int.Parse(txtInvNo.Text.ToString());

                // The duplicate check uses the prefix, the suffix, the numeric invoice number and
                // GvId together.
                Boolean isExist = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST(txtPrefix.Text,txtSuffix.Text,int.Parse(txtInvNo.Text.ToString()),GvId);
                if (isExist)
                {
                    String msg = "Bill No " + NO.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement bill no from " + NO.ToString() + " to " + (NO + 1).ToString() + " ???";
                    DialogResult d = MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    // Yes bumps the number and runs this whole handler again, so every check is
                    // repeated with the new number. For example, if 15 exists, the handler retries
                    // with 16, and then 17 if 16 exists too, until a free number or No. Setting
                    // txtInvNo.Text also fires txtInvNo_TextChanged, which refreshes the derived
                    // number boxes.
                    switch (d)
                    {
                        case DialogResult.Yes:
                            txtInvNo.Text = (NO + 1).ToString();
                            btnSave_Click(sender, e);
                            return;

                        case DialogResult.No:
                            txtInvNo.Focus();
                            return;
                    }
                }

                // If the sales combo has no selected value, ToString throws and the outer catch
                // stops the save.
                Int64 SalesAcNo = Int64.Parse(cmbSales.SelectedValue.ToString());

                // Choosing the rate-difference or goods-return account as the sales account needs
                // an explicit Yes to continue.
                if (SalesAcNo == Program.oGlobal.RateDiffAcc || SalesAcNo == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult dlg2 = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlg2 == DialogResult.Yes)
                    { }
                    else
                    {
                        cmbSales.Focus();
                        return;
                    }
                }
                
                // Set_DataObject has to run here, because every check below reads ObjInvoice
                // rather than the controls.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A zero bill amount is saved only after the user confirms it.
                if (ObjInvoice.BillAmt__IM_BillAmt ==0)
                {
                    DialogResult DurRel = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DurRel == DialogResult.Yes)
                    { }
                    else return;
                }

                   // For example, a bill of 1000 with 1200 received is refused outright, with no
                   // prompt to continue.
                   if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                    {
                            MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                    }

                // The branches are chosen by SaveFlag. A value other than "New" or "Edit" skips
                // both, so Id stays 0: nothing is saved, the grid is kept, and the print step is
                // still reached.
                if (SaveFlag == "New")
                {
                  if (alstcustomerNew.SelText=="")
                    {
                        
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                  ObjInvoice.SaveFlag = "New";
                  // A new record is saved with an empty WhereCondition; the edit branch sets it to
                  // "IM_Id=" plus the loaded record's id.
                  ObjInvoice.WhereCondition = "";
                  Id = Program.ObjInvoiceDL.Save(ObjInvoice);
                  // A return value of 9 from Save is treated as a duplicate bill number and gets
                  // the same increment offer as the check before saving.
                  if (Id == 9)
                  {
                      String msg = "Bill No " + NO.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement bill no from " + NO.ToString() + " to " + (NO + 1).ToString() + " ???";
                      DialogResult d = MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                      switch (d)
                      {
                          case DialogResult.Yes:
                              txtInvNo.Text = (NO + 1).ToString();
                              btnSave_Click(sender, e);
                              return;

                          case DialogResult.No:
                              txtInvNo.Focus();
                              return;

                      }
                  }
                    // Any positive Id counts as saved. When BlockCustomerMaster is "A", the
                    // selected customer's account status is updated with "F" through
                    // account_statusupdate_forblacklist before the form is reset.
                    if (Id > 0)
                   {
                       LogMessage = "Record Saved Successfully.";
                       MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                       Program.oGlobal.objLog.WriteLog(LogMessage);
                       Program.oGlobal.objLog.WriteLog(LogMessage);
                       if (BlockCustomerMaster == "A")
                       {
                           Program.ObjAccountDL.account_statusupdate_forblacklist(alstcustomerNew.SelId, "F");
                       }
                       Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                       Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Marks the failed save so the print prompt is skipped.
                        Flag = "F";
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
                   // GvId is taken from the loaded invoice's IM_Id, the same id used in the
                   // WhereCondition below.
                   GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                   ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                   Id = Program.ObjInvoiceDL.Save(ObjInvoice);

                   // In edit mode a duplicate number only shows a message; no increment is
                   // offered.
                   if (Id == 9)
                   {
                       String msg = "Bill No " + NO.ToString() + "   Already Exists " + System.Environment.NewLine;
                       
                       MessageBox.Show(msg);

                       txtInvNo.Focus();
                       return;
                   }

                    // Success here is tested with Id > 1. After the form is cleared and closed,
                    // the handler still runs the rest of its steps, because Close does not leave
                    // the method.
                    if (Id > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();

                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }
                // The grid-changed marker is reset after every save attempt that reaches this
                // point, whether the save succeeded or not.
                blnGridChanged = false;

                

                // After a save the grid is rebuilt from nothing: the rows and columns are removed
                // and AddColumns recreates the columns.
                if (Id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                // Get_InvNo is called whether or not the save succeeded.
                Get_InvNo();
                alstcustomerNew.Focus ();

                long LastId = Id;
                
                 
                
              
                // PrintFlag picks the report type ("Challan" or anything else). The same INI key
                // is read again just below with the default "F" and stored in Flag. Example: with
                // the key missing, PrintFlag is "InvoiceD" and Flag becomes "F", so no prompt.
                // With the key set to "Invoice", both hold "Invoice", the prompt appears and
                // Print_Invoice1 runs.
                String PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                if (Flag != "F")
                    Flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (Flag != "F")
                {
                    // Answering No closes the form when DirectFlag is "T" and returns at once, so
                    // the end-of-method log line and the final DirectFlag close are skipped.
                    DialogResult DurRel = MessageBox.Show("Do You want to Print  ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DurRel == DialogResult.Yes)
                    { }
                    else
                    {
                       
                        if (DirectFlag == "T")
                        {
                            this.Close();

                        }
                        alstcustomerNew.Focus();
                        
                        
                        return;
                    }
                    // The saved Id goes to the report as its reference-id string.
                    if (PrintFlag == "Challan")
                       { 
                        Print_DelivaryChallan (Id.ToString());
                     
                       }
                       else 
                    {
                        Print_Invoice1(Id.ToString());
                        
                   }
                }
                else {
                    alstcustomerNew.Focus();
                }

                if (Flag == "F")
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog (this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

                // When DirectFlag is "T", the form closes after printing.
                if (DirectFlag == "T")
                {
                    this.Close();

                }
                
               
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                
            }
        }

        /// <summary>
        /// Prints the saved invoice. A modal frmInvoiceMultiTypeNew returns the selected items,
        /// extra ids and report names, and one or two report viewers are then opened with the same
        /// parameters. There is no try block here; an exception goes to the caller's handler.
        /// </summary>
        public void Print_Invoice1(String StrRefIds)
        {

            int dgrows = dataGridView1.Rows.Count - 1;
            // The default-report setting chooses the starting invoice type in the selector:
            // "Invoice" gives "0", and any other value gives its last character, for example
            // "Invoice2" gives "2".
            string Inv = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");

          string InvoiceTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");


            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew Perv = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            Perv.SectionName = "DBSalesGInvoiceList";
            if (Inv == "Invoice")
            {
                Perv.InvoiceFlag = "0";
            }
            else
            {
                Perv.InvoiceFlag = Inv.Substring(Inv.Length - 1);
            }
         
            // ShowDialog blocks until the selector closes; its item, Ids and ReportNameInvoice
            // members are read only after that.
            Perv.ShowDialog();
            string[] ItemId = Perv.item ;
             string Ids= Perv.Ids ;
            string[] reportnames;
             reportnames = Perv.ReportNameInvoice ;

            // An empty item selection ends printing with no report shown.
            if (ItemId.Length == 0)
            { return; }
            int Lenth = ItemId.Length;
            
            // The HeaderVisible report parameter is "Y" when the with-address box is checked and
            // "N" otherwise.
            String HeaderVinblie ="N";
            if (ChkWithAddress.Checked)
            {
                HeaderVinblie = "Y";
            }
            else
            {
                HeaderVinblie = "N";
            }
            
            
            // The first report name always comes from reportnames[0]. rpt takes the second name if
            // there is one, so a single viewer opens when both names are equal. Examples: ["A"]
            // gives one viewer for A.rpt; ["A","B"] gives A.rpt and then B.rpt; ["A","A"] gives
            // one viewer.
            ABM_6.Reports.Master.rptViewer rptDailog = new ABM_6.Reports.Master.rptViewer();
                rptDailog.ReportName = reportnames[0].ToString() + ".rpt";
                String rpt = reportnames[0].ToString() + ".rpt";
                if (reportnames.Length > 1)
                {
                    rpt = reportnames[1].ToString() + ".rpt";
                }
                if (rpt == rptDailog.ReportName)
                {
                    rptDailog.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        // With print preview unchecked, the viewer is told to print directly
                        // instead of showing the report first.
                        rptDailog.DirectPrint = "T";
                    }

                    // DMFactor is read as text from "MaxCounter1" in the "DBSalesGInvoiceList"
                    // section, with "20" when the key is missing.
                    String DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    // Report parameters: HeaderVisible, strIds1 (the saved invoice id), strIds2
                    // (the ids returned by the selector), DMFactor, and FooterName (the company
                    // name).
                    List<AmisysItem> plist = new List<AmisysItem>();
                    plist.Add(new AmisysItem("HeaderVisible", 0, HeaderVinblie, 0));
                    plist.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    plist.Add(new AmisysItem("strIds2", 0, Ids , 0));
                    plist.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    plist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    rptDailog.ParameterList = plist;
                    rptDailog.Show();

                }
                else
                {
                    rptDailog.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        rptDailog.DirectPrint = "T";
                    }

                    String DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> plist = new List<AmisysItem>();
                    plist.Add(new AmisysItem("HeaderVisible", 0, HeaderVinblie, 0));
                    plist.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    plist.Add(new AmisysItem("strIds2", 0, Ids, 0));
                    plist.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    plist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    rptDailog.ParameterList = plist;
                    rptDailog.Show();
                    // The second report gets a new viewer with the same path, direct-print setting
                    // and parameter set, only with reportnames[1] as its report.
                    rptDailog = new ABM_6.Reports.Master.rptViewer();
                    rptDailog.ReportName = reportnames[1].ToString() + ".rpt";
                    rptDailog.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        rptDailog.DirectPrint = "T";
                    }
                    DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    plist = new List<AmisysItem>();
                    plist.Add(new AmisysItem("HeaderVisible", 0, HeaderVinblie, 0));
                    plist.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    plist.Add(new AmisysItem("strIds2", 0, Ids, 0));
                    plist.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                    plist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    rptDailog.ParameterList = plist;
                    rptDailog.Show();
                }
        }

        /// <summary>
        /// Prints one fixed delivery-challan report for the given ids. Its DMFactor comes from the
        /// "ChallanList" section, and it adds a "Delivery Challan" Header parameter but no strIds2.
        /// </summary>
        public void Print_DelivaryChallan(String StrRefIds)
        {
            
            // The starting "Y" is always replaced by the check below, so only the with-address box
            // decides the value.
            String HeaderVinblie = "Y";
            if (ChkWithAddress.Checked)
            {
                HeaderVinblie = "Y";
            }
            else
            {
                HeaderVinblie = "N";
            }


            ABM_6.Reports.Master.rptViewer rptDailog = new ABM_6.Reports.Master.rptViewer();
            rptDailog.ReportName = "DeliveryChallanReport.Rpt";
            rptDailog.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                rptDailog.DirectPrint = "T";
            }

            String DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> plist = new List<AmisysItem>();
            plist.Add(new AmisysItem("HeaderVisible", 0, HeaderVinblie, 0));
            plist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            plist.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            plist.Add(new AmisysItem("Header", 0, "Delivery Challan", 0));
            plist.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            rptDailog.ParameterList = plist;
            rptDailog.Show();
        }

        // Close Form
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // When "CloseWindowProbing" in the "Common" section is "T" (or missing), closing needs
            // a Yes; any other value closes the form at once.
            try
            {
               
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult aa = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (aa == DialogResult.Yes)
                    { }
                    else return;
                }
                this.Close();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the number boxes that depend on txtInvNo in step. Empty text counts as 0, and
        /// GetInvoiceNumber builds the displayed invoice number, which is also copied to the bale
        /// number. The challan number gets the plain numeric value. Text that won't convert throws,
        /// and the catch shows the error at each such change.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int no = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    no = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(no);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                txtChallanNo.Text = no.ToString();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the current grid row into the item entry controls. Only rows whose column 10
        /// holds "I" are loaded; other rows are ignored. Columns such as 13, 21, 23, 28, 29, 31 and
        /// 34 are read without a null check, so a null there throws into the catch and leaves the
        /// controls partly filled.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
               DataGridViewRow dr = new DataGridViewRow();
                // The new row is discarded at once. With no current row, dr is null, dr.Index
                // throws and the error goes to the catch.
                dr = dataGridView1.CurrentRow;
               
                if (dataGridView1[10, dr.Index].Value != null)
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() != "")
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // IntRow remembers which grid row was loaded.
                            IntRow = dr.Index;
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            string sgt = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = sgt.ToString();
                            alstItem.SelGroup = sgt.ToString();
                            alstItem.SelGroupId = GrpId;   
                          
                            int ItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            String ItemName = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;
                            txtDesign.Text = dataGridView1[7, dr.Index].Value.ToString();
                            // The HSN id (column 12) and HSN text (column 11) are set only when
                            // non-empty, so a blank cell keeps the control's previous value.
                            if (dataGridView1[12, dr.Index].Value != null)
                            {
                                if (dataGridView1[12, dr.Index].Value.ToString() != "")
                                {
                                    alstHSNCode.SelId = long.Parse(dataGridView1[12, dr.Index].Value.ToString());
                                }
                            }
                            if (dataGridView1[11, dr.Index].Value != null)
                            {
                                if (dataGridView1[11, dr.Index].Value.ToString() != "")
                                {
                                    alstHSNCode.SelText = dataGridView1[11, dr.Index].Value.ToString();
                                }
                            }
                            txtstrmtrs.Text = dataGridView1[13, dr.Index].Value.ToString();
                            txtItemRemarks.Text = dataGridView1[21, dr.Index].Value.ToString();
                            txtTrnasBaleNo.Text = dataGridView1[23, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            txtMtrs.Text = dataGridView1[29, dr.Index].Value.ToString();
                            // Column 31 holding "P" selects PCS; any other value, empty included,
                            // selects MTRS.
                            if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                                
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                               
                            }
                                
                            // A rate of "0" is not copied, so txtRate keeps whatever it held
                            // before.
                            if (dataGridView1[34, dr.Index].Value.ToString() != "0")
                            {
                                txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            }
                            // The discount and the CGST, SGST and IGST percentages (columns 40,
                            // 46, 48, 50) are copied only when present and non-empty.
                            if (dataGridView1[40, dr.Index].Value != null)
                            {
                                if (dataGridView1[40, dr.Index].Value.ToString() != "")
                                {
                                    txtDiscper.Text = dataGridView1[40, dr.Index].Value.ToString();
                                }
                            }
                            if (dataGridView1[46, dr.Index].Value != null)
                            {
                                if (dataGridView1[46, dr.Index].Value.ToString() != "")
                                {

                                    txtcgstper.Text = dataGridView1[46, dr.Index].Value.ToString();
                                }
                            }

                            if (dataGridView1[48, dr.Index].Value != null)
                            {
                                if (dataGridView1[48, dr.Index].Value.ToString() != "")
                                {
                                    txtsgstper.Text = dataGridView1[48, dr.Index].Value.ToString();
                                }
                            }

                            if (dataGridView1[50, dr.Index].Value != null)
                            {
                                if (dataGridView1[50, dr.Index].Value.ToString() != "")
                                {
                                    txtIgstPer.Text = dataGridView1[50, dr.Index].Value.ToString();
                                }
                            }

                            // Sets the form-level Flag to "E"; the local Flag in btnSave_Click is
                            // a different variable.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The add button reads "Edit" even when the clicked row is not an "I" row and
                // nothing gets loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception Err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Err.Message + " Source : " + Err.Source;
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
