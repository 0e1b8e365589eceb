/*
 * Handles saving, reprinting and summary-grid refill for this challan form. The save handler
 * checks the customer, the license-valid dates, the record number and the item data in that order,
 * then writes ObjChallan through ObjChallanDL.Save_VALRALIN as a new or edited record and offers
 * to print. Two print paths exist: Print_DelivaryChallan opens the challan report for the saved
 * id, and Direct_Print_AfterSave first rebuilds the report table from the challan and then prints
 * or previews the report chosen by its flag. FillSetChargesAndTotal writes the stored totals,
 * charges and taxes back into the last 33 grid rows, and it uses ReversSetChargesPerc to split
 * each packed percentage string into its grid cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using System.Windows.Forms.DataVisualization.Charting;

using ABM_6.Reports.Master;
using ClassLibrary1;
using LorraTor;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Quote.DataLayer;
using ABM6_Quote.Defination;
using System.Data.SqlClient;
using ABM6_Item.DataLayer;
using ABM6_Voucher.DataLayer;
using ABM6_Reference.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;
namespace ABM_6.Forms.Challan
{
    public partial class frmChallanNewVALRALIN : Form
    {
        //----------------------------------------------------------------------------
        //Desc  :   Save button Click Event
        //Date  :   21/03/2012
        //
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Any exception below, including a FormatException from int.Parse on a non-numeric
            // record number, ends the save here and is shown and written to the exception log.
            try
            {
                // The Start line is always written, but the matching End line is written only when
                // the method runs to its end, so each early return leaves a Start with no End in
                // the log.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                long Result = 0;
                string PrintFlag = "";
                // PrintFlag starts as "T" and is set to "F" only when a save or update reports
                // failure, and only "T" leads to the print prompt below.
                PrintFlag = "T";

                //---------------------------------------------------------------------
                // check validation
                // 
                if (alstCustomer.SelText == "") 
                {
                    MessageBox.Show("Please Select Customer","Message", MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }

                //--------------------------------------------
                // Check invoice date is valid in month year or not
              
                 string strError = "";

                // A date is checked against the license only when its picker is both visible and
                // enabled, so a hidden or disabled picker never blocks the save.
                if (this.dtpDate.Visible == true && this.dtpDate.Enabled == true)
                {
                    if (MyString.Validate_Date_License(dtpDate.Value, ref strError) == false)
                    {
                        MessageBox.Show(strError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dtpDate.Focus();
                        return;
                    }
                }
                    
                // strError is reset so that a message from the first date check cannot carry over
                // into the second.
                strError = "";

                if (this.dtpLrDate.Visible == true && this.dtpLrDate.Enabled == true)
                {
                    if (MyString.Validate_Date_License(dtpLrDate.Value, ref strError) == false)
                    {
                        MessageBox.Show(strError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dtpLrDate.Focus();
                        return;
                    }                   
                }

                //------------------------------------------------
                // Check duplicate record no and self record
                List<ABM6_Challan.Defination.Challan> Listchallan = new List<ABM6_Challan.Defination.Challan>();

                // InvoiceId is passed with the prefix, suffix and number so the record being
                // edited is not counted as its own duplicate, and the same number under a
                // different prefix or suffix is a separate key.
                bool blnIsDuplicate = ObjChallanDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), InvoiceId);

                // The number is parsed again and kept so the messages after a save result of 9 can
                // name it and name the next number.
                int intChNo = int.Parse(txtInvNo.Text.ToString());  // For Error Message (return msg in save method)
                if (blnIsDuplicate == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                //-------------------------------------------------------------
                // clear all controls n set all master control data

                if (Set_DataObject() == true)
                {
                    MessageBox.Show("Please Enter Pcs Greter Then Zero", "Message",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                if (ObjChallan.ItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                // A zero or negative bill amount does not block the save, and the user decides
                // here, where Yes continues and No ends the save.
                if (ObjChallan.BillAmt__IM_BillAmt <= 0)
                {
                    DialogResult dr;
                    dr = MessageBox.Show("Are You sure want to Save Zero Amount Bill", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        case DialogResult.Yes:
                            break;
                        case DialogResult.No:
                            return;
                    }
                }

                // resultFlag1 is a form field set elsewhere, and when true it stops the save
                // before any database call.
                if (resultFlag1 == true)
                {
                    MessageBox.Show("Please Select Any Item");
                    alstItem.Focus();
                    return;
                }

                //--------------------------------------------------
                // Save to DB
                if (SaveFlag == "New")
                {
                    ObjChallan.SaveFlag = "New";
                    // A new record has an empty WhereCondition, and an edit sets it to the
                    // record's IM_Id, so the data layer gets the same object in both cases and
                    // tells them apart by SaveFlag and this condition.
                    ObjChallan.WhereCondition = "";
                    Result = ObjChallanDL.Save_VALRALIN(ObjChallan);

                    // A result of 9 is handled as a bill number that already exists, and it is
                    // checked before the general success test because 9 is also greater than 0.
                    if (Result == 9)
                    {
                        //-----------
                        //Increment record no and save duplicate channel for package channels
                        string msg = "Bill No " + intChNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + intChNo.ToString() + " to " + (intChNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                txtInvNo.Text = (intChNo + 1).ToString();
                                // On Yes the handler calls itself with the next number, which runs
                                // every check again. If number 15 is taken the retry uses 16, and
                                // if 16 is also taken the user is asked again about 17, and so on.
                                btnSave_Click(sender, e);
                                break;
                            case DialogResult.No:
                                txtInvNo.Focus();
                                break;
                        }
                        // This return keeps the outer call from repeating the number refresh, grid
                        // rebuild and print prompt that the inner call has already done or
                        // skipped.
                        return;
                        //------------
                    }

                    if (Result > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // After a successful new save the form is cleared and stays open for the
                        // next challan.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        PrintFlag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // For an edit the id comes from the loaded ObjChallan, and the current user is
                    // stamped on the object before the update.
                    ItemId = Convert.ToInt64(ObjChallan.Id__IM_Id.ToString());
                    ObjChallan.UserId__IM_UserId = Program.UserId;   // For Update record
                    ObjChallan.SaveFlag = "Edit";
                    ObjChallan.WhereCondition = "IM_Id=" + ObjChallan.Id__IM_Id;
                    Result = ObjChallanDL.Save_VALRALIN(ObjChallan);

                    // In edit mode a result of 9 only reports the clash and returns, with no offer
                    // to increment, because the number belongs to the record being edited.
                    if (Result == 9)
                    {
                        string msg = "Bill No " + intChNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(msg);
                        txtInvNo.Focus();
                        return;
                    }

                    // An edit counts as updated only when the result is greater than 0. A result
                    // of 0 or less goes to the not-updated branch.
                    if (Result > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // Close does not end this method, so Get_InvNo, the grid rebuild and the
                        // print prompt below still run after a successful update.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        PrintFlag = "F";
                    }
                }
                 //---------------------
                Get_InvNo();
                //---------
                blnGridChanged = false;

                // The grid is rebuilt from scratch only after a positive result: all rows and
                // columns are removed and AddColumns creates the columns again.
                if (Result > 0)
                {
                    this.dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                // The print prompt appears unless the save or update reported failure, and No
                // returns with focus on the customer list without printing.
                if (PrintFlag == "T")
                {
                
                    DialogResult dr;
                    dr = MessageBox.Show("Do You want to Print Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dr)
                    {
                        case DialogResult.Yes:
                            break;
                        case DialogResult.No:
                            alstCustomer.Focus();
                            return;
                    }

                    // For Set Focus To Text field
                    alstCustomer.Focus();
                    //---------------------
                    Print_DelivaryChallan(Result);
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // Each catch block in this file builds the same "Err ~ form ~ method() : message
                // Source : source" text, shows it and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        //------------------------------------------------------------------------------------------------------------------------


        //------------------------------------------------------------------------------------------------------------------------
        //Desc  :   Print Delivery challan Report 
        //Date  :   06/06/2012
        // 
        public void Print_DelivaryChallan(long PrintId)
        {
            // The id and report-id arrays are sized from the grid row count less one, but only
            // their first slots are filled, with the saved id and report id 1.
            int iRow = dataGridView1.Rows.Count - 1;
            long[] iId = new long[iRow];

            List<long> PrintList = new List<long>();
            long[] Rptid = new long[iRow];

            Rptid[0] = 1;
            iId[0] = PrintId;

            string strHeader = "Y";


            rptViewer frm = new rptViewer();
            // For Crystal Report
            frm.ReportName = "ChallanReport.Rpt";
            frm.ReportPath = Program.oGlobal.RptPath;

            // With preview unchecked the viewer is told to print directly, and otherwise it shows
            // the report on screen.
            if (chkPrintPreview.Checked == false)
            {
                frm.DirectPrint = "T";
            }

            //-------------
            string cntr=INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20").ToString();

            //-------------
            List<Weldano.AmisysItem> PList = new List<Weldano.AmisysItem>();
            // The report gets four named parameters: header visibility "Y", the company name as
            // footer, the INI counter and the fixed title "Delivery Challan".
            PList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeader, 0));
            PList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            PList.Add(new Weldano.AmisysItem("DMFactor", 0, cntr, 0));
            PList.Add(new Weldano.AmisysItem("Header", 0, "Delivery Challan", 0));

            frm.ParameterList = PList;


            frm.intid = iId;
            frm.Rptid = Rptid;
            // Show opens the viewer without waiting, so this method returns while the report is
            // still open.
            frm.Show();
        }


        //------------------------------------------------------------------------------------------------------------------------
        //Desc  :   Direct_Print_AfterSave n Transport Report 
        //Date  :   06/06/2012
        //

        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            // Here PrintFlag names the report to produce ("Challan", "Transport", "Invoice" or
            // "InvoiceD"), unlike the "T"/"F" local of the same name in the save handler.
            try
            {
                // The report table is emptied and then refilled from challan Id, and the report
                // read below depends on this delete-then-insert order.
                int iResult = ObjChallanDL.Delete_rpt_invoice(0);

                ABM6_Challan.Defination.Challan _objChallan = new ABM6_Challan.Defination.Challan();

                string RptName = "";

                ObjChallanDL.InsertData_FromChallan_ToRptInvoice(Id, "", "False", PrintFlag, 'Y');


                rptViewerCustomer frm = new rptViewerCustomer();
                // Each recognised flag sets the same file name on the viewer and in RptName. The
                // viewer name is used for preview, and RptName is used for direct printing.
                if (PrintFlag == "Challan")
                {
                    frm.ReportName = "DeliveryChallanReport.rpt";
                    RptName = "DeliveryChallanReport.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    frm.ReportName = "Transport.rpt";
                    RptName = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    frm.ReportName = "Invoice.rpt";
                    RptName = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    frm.ReportName = "InvoiceD.rpt";
                    RptName = "InvoiceD.rpt";
                }

                

                // For Crystal Report
                frm.ReportPath = Program.oGlobal.RptPath;
                // The parameter count is 3 and a ten-slot array is passed, but only slot 0 is set,
                // to this machine's MacId.
                frm.ParameterFieldCount = 3;

                string[] prmvalue = new string[10];
                prmvalue[0] = Program.oGlobal.MacId.ToString();

                // With preview unchecked the static direct-print call sends the report straight to
                // the printer and no viewer is shown. With preview checked the viewer's first item
                // is set to MacId and the viewer is opened.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, prmvalue);
                }
                else
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //------------------------------------------------------------------------------------
        //Desc  :   Reverce Charges %, Percent
        //Date  :   19/12/2012
        //------------------------------------------------------------------------------------
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            // Any string with fewer than four commas makes a Substring call throw, which ends up
            // in the catch below and leaves the row's cells partly updated.
            try
            {
                string newperc = "";
                newperc = strPerc;

                // The packed string holds five comma-separated fields in the order rule,
                // percentage, charge flag, amount and display flag. Each step takes the text
                // before the first comma and keeps the rest. For "A,5,P,100,#", the length 9 left
                // after "A" gives "5,P,100,#", then "P,100,#", then "100,#", and finally "#".
                string strCalculationRule = newperc.Substring(0, newperc.IndexOf(','));
                newperc = newperc.Substring((newperc.IndexOf(',') + 1), ((newperc.Length - strCalculationRule.Length) - 1));

                string strPercentage = newperc.Substring(0, newperc.IndexOf(','));
                newperc = newperc.Substring((newperc.IndexOf(',') + 1), ((newperc.Length - strPercentage.Length) - 1));

                // The percentage is parsed and turned back into text with the current culture, so
                // "5.50" is written to the grid as "5.5", and text that is not numeric throws.
                double dblPercentage = Convert.ToDouble(strPercentage);

                string strChargeFlag = newperc.Substring(0, newperc.IndexOf(','));
                newperc = newperc.Substring((newperc.IndexOf(',') + 1), ((newperc.Length - strChargeFlag.Length) - 1));

                string strDisplayChargeFlag;
                string strAmount = newperc.Substring(0, newperc.IndexOf(','));
                newperc = newperc.Substring((newperc.IndexOf(',') + 1), ((newperc.Length - strAmount.Length) - 1));
                strDisplayChargeFlag = newperc;

                // Column 31 gets the rule, column 5 the percentage, column 34 the charge flag and
                // column 2 the amount parsed from the string.
                dataGridView1[31, intRow].Value = strCalculationRule;
                dataGridView1[5, intRow].Value = dblPercentage.ToString();
                dataGridView1[34, intRow].Value = strChargeFlag;
                dataGridView1[2, intRow].Value = strAmount;

                // A display flag of "#" leaves column 34 as the bare charge flag. Any other value
                // is appended to it, so "P" with display flag "X" becomes "PX".
                if ((strDisplayChargeFlag) == "#")
                {
                    dataGridView1[34, intRow].Value = strChargeFlag;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strChargeFlag + strDisplayChargeFlag;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //------------------------------------------------------------------------------------


        //------------------------------------------------
        //Date  :   30/03/2011
        //Desc  :   Fill All Charges and other Value
        //
        private void FillSetChargesAndTotal()
        {
            // The last 33 grid rows hold the summary block, and every index is counted from the
            // end of the grid. With 40 rows, TotalAmt01 goes to row 7 and the bill amount to row
            // 39. The grid must have at least 33 rows, or an index goes negative and the catch
            // ends the fill part way.
            try
            {
                // Column 35 holds each row's amount from the stored object and column 3 its
                // description, while ReversSetChargesPerc fills columns 2, 5, 31 and 34 of the
                // same row from the packed percentage string.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjChallan.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjChallan.Charges01Desc__IM_Charges01Desc.ToString();
                // Because every value is read with ToString, a null description or amount throws a
                // NullReferenceException, which the catch handles and which stops the remaining
                // rows from being filled.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjChallan.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjChallan.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjChallan.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjChallan.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjChallan.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjChallan.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjChallan.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjChallan.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjChallan.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjChallan.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjChallan.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjChallan.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjChallan.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjChallan.Charges05Amt__IM_Charges05Amt.ToString();

                //----------------
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjChallan.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjChallan.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjChallan.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjChallan.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjChallan.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjChallan.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjChallan.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjChallan.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjChallan.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjChallan.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjChallan.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjChallan.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjChallan.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjChallan.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjChallan.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjChallan.Tax05Amt__IM_Tax05Amt.ToString();

                //--------------
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjChallan.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjChallan.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjChallan.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjChallan.Charges06Amt__IM_Charges06Amt.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjChallan.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjChallan.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjChallan.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjChallan.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjChallan.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjChallan.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjChallan.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjChallan.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjChallan.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjChallan.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjChallan.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjChallan.Charges10Amt__IM_Charges10Amt.ToString();

                //---------------
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjChallan.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjChallan.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjChallan.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjChallan.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjChallan.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjChallan.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjChallan.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjChallan.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjChallan.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjChallan.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjChallan.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjChallan.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjChallan.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjChallan.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjChallan.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjChallan.Tax10Amt__IM_Tax10Amt.ToString();
                //-----------------
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjChallan.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjChallan.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjChallan.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjChallan.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjChallan.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjChallan.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjChallan.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjChallan.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjChallan.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjChallan.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjChallan.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjChallan.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjChallan.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjChallan.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjChallan.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjChallan.Charges15Amt__IM_Charges15Amt.ToString();

                //--------------
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjChallan.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjChallan.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjChallan.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //------------------------------------------------

    }
}
