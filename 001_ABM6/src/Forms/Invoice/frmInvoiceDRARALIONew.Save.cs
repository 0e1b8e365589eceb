/*
 * Saves the invoice being edited on the form and then offers to print it. btnSave_Click checks the
 * three dates, the invoice number and the sales account, then calls Set_DataObject to fill
 * ObjInvoice and checks its items and amounts. It then sends ObjInvoice to
 * Program.ObjInvoiceDL.Save, either as a new record or as an edit keyed on IM_Id. Next it rebuilds
 * the grid, calls Get_InvNo and reads the company INI file to decide whether and how to print,
 * passing the value Save returned to Print_DelivaryChallan or Direct_Print_AfterSave.
 * ReversSetChargesPerc unpacks a comma-separated string into cells of one grid row. All of these
 * share form state such as ObjInvoice, GvId, SaveFlag, DirectFlag, LogMessage and dataGridView1.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using LorraTor;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIONew : Form
    {
        #region New Button
        /// <summary>
        /// SaveFlag picks the path: "New" inserts and "Edit" updates. Any other value skips both
        /// branches, leaves res at 0 and still runs the post-save steps. Every early return below
        /// skips the closing "End." log entry. Exceptions are shown, written to the exception log
        /// and not rethrown.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
            try
            {
                long res = 0;
                string PrintFlag = "T";
                bool SaveFailed = false;
                String SMg = "";
                // Each date check fills SMg through ref and, on failure, shows it and puts focus
                // on the picker that failed. SMg is reset to "" before each later call so one
                // message does not carry into the next check.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref SMg))
                {
                    MessageBox.Show(SMg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                SMg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref SMg))
                {
                    MessageBox.Show(SMg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                SMg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref SMg))
                {
                    MessageBox.Show(SMg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                
                List<ABM6_Invoice.Defination.Invoice> ListItem = new List<ABM6_Invoice.Defination.Invoice>();
                 // int.Parse throws on empty or non-numeric text, so "12A" ends in the outer
                 // catch. The parsed value is kept for the "already exists" messages and the +1
                 // retry below.
                 int InvoiceNo =int.Parse(txtInvNo.Text.ToString ());
                // Prefix, suffix, number and GvId together decide the duplicate check; a true
                // result stops before ObjInvoice is built.
                bool Answer = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text,int.Parse ( txtInvNo.Text.ToString ()), GvId);
                if (Answer == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                long passSalesAccid = ((Weldano.AmisysItem)(cmbSales.SelectedItem)).Value;

                // If the chosen account matches either configured special account (rate difference
                // or goods return), the user must confirm; No returns with focus on the combo.
                if (passSalesAccid == Program.oGlobal.RateDiffAcc || passSalesAccid == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult Result = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result == DialogResult.No)
                    {
                        cmbSales.Focus();
                        return;
                    }
                }



                // Set_DataObject has to run here because every check from this point on reads
                // ObjInvoice rather than the controls.
                Set_DataObject();


                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                //  BillAmt Check
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult res1;
                    // A zero bill amount is not rejected outright; answering No stops the save.
                    res1 = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                    if (res1 == System.Windows.Forms.DialogResult.No)
                        return;

                }
                // Received Amount Check
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    // The equal case passes: a bill of 500 with 500 received saves, while 500 with
                    // 600 received is refused.
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                if (SaveFlag == "New")
                {
                    // The customer check runs only after the amount checks, so those prompts can
                    // come first.
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition goes with an insert; the Edit branch sets
                    // "IM_Id=<id>" instead.
                    ObjInvoice.WhereCondition = "";
                    res = Program.ObjInvoiceDL.Save(ObjInvoice);
                  
                    // A result of 9 is read as "number already taken". On Yes the box gets
                    // InvoiceNo + 1 and the whole handler runs again from the date checks.
                    // Repeated clashes repeat the prompt, so 120 becomes 121, then 122, and so on.
                    if (res == 9)
                        {
                            String strMessage;
                            strMessage="Bill No "+InvoiceNo.ToString()+"   Already Exists " + Environment.NewLine ;
                            strMessage = strMessage + " Do you want to incerement bill no from " + InvoiceNo.ToString() + " to " + (InvoiceNo + 1).ToString() + " ???";
                            switch (MessageBox.Show(strMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case System.Windows.Forms.DialogResult.No:
                                    txtInvNo.Focus();
                                    return;
                                case System.Windows.Forms.DialogResult.Yes:
                                    // In Incrementing Bill No by 1 & Saving Process Recurrsively
                                    txtInvNo.Text = (InvoiceNo + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                            }
                        }
                    // Any other positive result counts as success, and the same value later
                    // becomes sInvIdNo, the id handed to the print routines.
                    if (res > 0)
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
                        // PrintFlag "F" suppresses the INI read and the print prompt below.
                        // SaveFailed stops the DirectFlag close at the end.
                        PrintFlag = "F";
                        SaveFailed = true;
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
                    // GvId takes the id of the record being edited, so later duplicate checks on
                    // this form use it.
                    GvId = Convert.ToInt64( ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    res = Program.ObjInvoiceDL.Save(ObjInvoice);
                  
                    // When editing, a clashing number is only reported; no increment is offered.
                    if (res == 9)
                        {
                            String strMessage;
                            strMessage = "Bill No " + InvoiceNo.ToString() + "   Already Exists " + Environment.NewLine; 
                            MessageBox.Show(strMessage);
                            txtInvNo.Focus();
                            return;
                        }

                    // An update counts as done only when res is above 1, while an insert needs
                    // only res above 0. After this.Close() execution still continues through the
                    // grid reset, Get_InvNo and the print prompt below.
                    if (res > 1)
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
                        PrintFlag = "F";
                        SaveFailed = true;
                    }
                }
                // The grid-changed marker is cleared whatever the outcome, failed saves included.
                blnGridChanged = false;
                // The test is res > 0, not SaveFailed, so an edit returning 1 reports failure yet
                // still has its grid cleared and its columns rebuilt.
                if (res > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // Get_InvNo runs after every outcome that reaches here, refreshing the number
                // shown for the next entry.
                Get_InvNo();
                alstcustomerNew.Focus();
                long sInvIdNo;
                sInvIdNo = res;
                string PrintType;
                // Worked example: if the key holds "Challan", PrintType is "Challan", the read
                // below returns "Challan" (not "F"), the prompt appears and Print_DelivaryChallan
                // is used. If the key is absent, PrintType defaults to "InvoiceD" but PrintFlag
                // defaults to "F", so nothing is offered.
                PrintType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // This read replaces the PrintFlag set by the save branches. After a failed save
                // ("F") the company file is not read, so no print prompt appears. The
                // section and key are the same ones read for PrintType, so one stored value drives
                // both.
                if (PrintFlag != "F")
                    PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (PrintFlag != "F")
                {

                    DialogResult res1;
                    // Answering No returns at once, so the DirectFlag close at the end is reached
                    // only through the check just below.
                    res1 = MessageBox.Show("Do You want to Print Invoice ? ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (res1 == System.Windows.Forms.DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    // Only the exact text "Challan" takes the delivery-challan report; every other
                    // value, including the "InvoiceD" default, is passed on as the report
                    // selector.
                    if (PrintType == "Challan")
                        Print_DelivaryChallan(sInvIdNo);
                    else
                        Direct_Print_AfterSave(sInvIdNo, PrintType);
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                if (PrintFlag == "F")
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // With DirectFlag "T" the form closes after a save that did not fail.
                // An edit that succeeds has already closed the form above.
                if (DirectFlag == "T" && !SaveFailed)
                {
                    this.Close();
                }
                


            }
            catch (Exception ex)
            {
                // Handles failures from anywhere above, including the parse, the combo cast, Save
                // and the print calls.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region  Print_DelivaryChallan
        /// <summary>
        /// Opens DeliveryChallanReport.Rpt for one record. The two one-element arrays carry the
        /// invoice id and the value 1. DirectPrint is set to "T" only when preview is unchecked;
        /// otherwise the viewer's own default applies. The parameters fix the header text, show the
        /// header ("Y"), use the company name as footer and take DMFactor from
        /// ChallanList/MaxCounter1, defaulting to "20". Errors are only shown, not logged.
        /// </summary>
        public void Print_DelivaryChallan(long Id)
        {
            try
            {


                long[] lngIndexid1 = new long[1];
                long[] lngIndexid2 = new long[1];
                lngIndexid1[0] = Id;
                lngIndexid2[0] = 1;
                String strChkBox = "Y";

                ABM_6.Reports.Master.rptViewer rptViewer_Challan = new ABM_6.Reports.Master.rptViewer();
                rptViewer_Challan.ReportName = "DeliveryChallanReport.Rpt";
                rptViewer_Challan.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    rptViewer_Challan.DirectPrint = "T";
                }
                String DMFactor;
                DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strChkBox, (double)0));
                ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, (double)0));
                ParameterList.Add(new Weldano.AmisysItem("Header", 0, "D E L I V E R Y  C H A L L A N", (double)0));
                ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, (double)0));
                rptViewer_Challan.ParameterList = ParameterList;
                rptViewer_Challan.intid = lngIndexid1;
                rptViewer_Challan.Rptid = lngIndexid2;
                rptViewer_Challan.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Test" + ex.Message);
            }
        }
        #endregion
        #region Direct_Print_AfterSave()
        /// <summary>
        /// Clears the report staging data via Delete_rpt_invoice(0) and refills it from invoice Id,
        /// marked "Duplicate" and tagged with PrintFlag. The report is then printed or previewed.
        /// The order matters: the report reads the staged rows, so they must be in place before
        /// either print path runs.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, String PrintFlag)
        {
            try
            {

                int Counter;
                Counter = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                String RPTName = "";
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", "", PrintFlag, 'Y');
                ABM_6.Reports.Master.rptViewerCustomer rptViewer_Challan = new ABM_6.Reports.Master.rptViewerCustomer();
                // The four known names map to their .rpt files. Any other value leaves RPTName as
                // "" and the viewer's ReportName unset.
                if (PrintFlag == "Challan")
                {
                    rptViewer_Challan.ReportName = "ChallanNew.rpt";
                    RPTName = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    rptViewer_Challan.ReportName = "Transport.rpt";
                    RPTName = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    rptViewer_Challan.ReportName = "Invoice.rpt";
                    RPTName = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    rptViewer_Challan.ReportName = "InvoiceD.rpt";
                    RPTName = "InvoiceD.rpt";
                }
                rptViewer_Challan.ReportPath = Program.oGlobal.RptPath;
                rptViewer_Challan.ParameterFieldCount = 3;
                // ExportFlag comes from the SalesInvoiceList section, not SalesInvoiceNew, and
                // defaults to "F".
                rptViewer_Challan.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                String[] item = new String[10];
                // Only the first of the ten slots is filled, with the machine id; the other nine
                // stay null and go to the direct print call as they are.
                item[0] = Program.oGlobal.MacId.ToString();

                String strPrintFlag;
                strPrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();
                // With preview unchecked, the static direct-print call sends the report with a
                // field count of 3 and never shows the viewer. With it checked, the viewer gets
                // the same machine id in its own item array and is shown.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RPTName, Program.oGlobal.RptPath, 3, item);
                }
                else
                {
                    rptViewer_Challan.item[0] = Program.oGlobal.MacId.ToString();
                    rptViewer_Challan.Show();
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ReversSetChargesPerc
        /// <summary>
        /// Expects five comma-separated fields: basic, charges, discount, final and sign. For
        /// "100,5,10,95,%", column 31 gets "100", column 5 gets "5", column 2 gets "95" and column
        /// 34 ends as "10%". A sign of "#" leaves the discount without a suffix. Fewer than four
        /// commas makes IndexOf return -1, Substring throws, and the catch reports it.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {

            try
            {

                string sPerc;
                sPerc = strPerc;
                string BasicAmt;
                BasicAmt = sPerc.Substring(0, sPerc.IndexOf(','));
                // Drops the first field and its comma: the remaining length is the total minus the
                // field length minus 1, e.g. "100,5,10,95,%" (13 chars) leaves "5,10,95,%" (9
                // chars).
                sPerc = sPerc.Substring(sPerc.IndexOf(',') + 1, sPerc.Length - BasicAmt.Length - 1);

                string ChargesAmtstr;
                ChargesAmtstr = sPerc.Substring(0, sPerc.IndexOf(','));
                sPerc = sPerc.Substring(sPerc.IndexOf(',') + 1, sPerc.Length - ChargesAmtstr.Length - 1);
                double ChargesAmt;
                // Charges pass through double and back to text, so "5.50" is written as "5.5", and
                // text the current culture can't parse throws.
                ChargesAmt = Convert.ToDouble(ChargesAmtstr);

                string DisAmtstr;
                DisAmtstr = sPerc.Substring(0, sPerc.IndexOf(','));
                sPerc = sPerc.Substring(sPerc.IndexOf(',') + 1, sPerc.Length - DisAmtstr.Length - 1);

                string FinalAmt;
                FinalAmt = sPerc.Substring(0, sPerc.IndexOf(','));
                sPerc = sPerc.Substring(sPerc.IndexOf(',') + 1, sPerc.Length - FinalAmt.Length - 1);

                string SignType;
                SignType = sPerc;

                dataGridView1[31, intRow].Value = BasicAmt;
                dataGridView1[5, intRow].Value = ChargesAmt.ToString();
                // This value is overwritten just below, where the sign branch writes the discount
                // with or without its suffix.
                dataGridView1[34, intRow].Value = DisAmtstr;
                dataGridView1[2, intRow].Value = FinalAmt;

                if (SignType == "#")
                {
                    dataGridView1[34, intRow].Value = DisAmtstr;
                }
                else
                {
                    dataGridView1[34, intRow].Value = DisAmtstr + SignType;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
