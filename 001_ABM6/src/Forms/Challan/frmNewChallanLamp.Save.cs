/*
 * Saves the lamp challan form and fills or prints its report. The save handler checks the dates,
 * customer and invoice number, then calls Set_DataObject to load the shared ObjChallan from the
 * form. It passes that object, with the Id it holds and the OrderId field, to
 * SaveChallanAgianOrder_QuadalioNew in New or Edit mode. After saving it rebuilds the grid and can
 * open the delivery challan report for the returned Id. FillSetChargesAndTotal works in the other
 * direction: it copies the charge, tax and total fields of ObjChallan into a fixed block of 33
 * rows at the bottom of dataGridView1, and ReversSetChargesPerc splits each packed percent string
 * into four cells.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using Weldano;
using ObbeNix;
using System.Reflection;
using ClassLibrary1;
using LorraTor;
using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;
using ABM6_Item.Defination;
using ABM6_Item.DataLayer;
using IxveRix.Defination;
using IxveRix.DataLayer;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanLamp : System.Windows.Forms.Form
    {
        #region Save Button
        /// <summary>
        /// Runs every check in order and stops at the first one that fails, after a message and
        /// moving focus to the field at fault. Only after all checks pass does it write to the
        /// database. Any exception, including ones from parsing or the data layer, lands in the
        /// catch at the end, which shows the message and logs it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Id stays 0 until a save returns a value. Both the grid reset and the print call
                // use it.
                long Id = 0;
                // "T" means the print prompt is shown after saving. Only a failed New or Edit save
                // sets it to "F".
                string printflag = "T";
                string StrLicenseError = "";
                // The challan date, the order date and the LR date each go through the same
                // license date check. StrLicenseError is reset before each one so the message
                // shown belongs to the date that failed.
                if (!MyString.Validate_Date_License( dtpDate.Value , ref StrLicenseError))
                {
                    MessageBox.Show( StrLicenseError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;

                }

                StrLicenseError = "";
                if (!MyString.Validate_Date_License(dtpOrderdate.Value, ref StrLicenseError))
                {
                    MessageBox.Show(StrLicenseError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpOrderdate.Focus();
                    return;

                }
                StrLicenseError = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref StrLicenseError))
                {
                    MessageBox.Show(StrLicenseError, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;

                }

                // An empty SelText means no customer was picked from the list.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }
               
                List<ABM6_Challan.Defination.Challan> objChallanList = new List<ABM6_Challan.Defination.Challan>();

                // Int32.Parse throws on an empty or non-numeric invoice number, and the catch
                // below reports it. InvoiceId is passed along with the prefix, number and suffix
                // so the check can tell the current record from a different one.
                bool DupFlag = ObjChallanDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text.ToString(), Int32.Parse(txtInvNo.Text.ToString()), InvoiceId);
                if (DupFlag)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                Set_DataObject();
                // A true return from Set_DataObject means a line has zero pieces, and the save
                // stops. ObjChallan has already been loaded by this point, and the item count and
                // bill amount checks below read from it.
                if (Set_DataObject() == true)
                {
                    MessageBox.Show("Please Enter Pcs Greter Then Zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                if (ObjChallan.ItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }
                // The user must confirm a bill amount of zero or less. Answering Yes falls through
                // to the save, and No leaves without saving.
                if (ObjChallan.BillAmt__IM_BillAmt <= 0)
                {
                    switch (MessageBox.Show("Are You sure want to Save Zero Amount Bill", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            break;
                        case DialogResult.No:
                            return;
                    }
                }

                // resultFlag1 is set outside this method. When it is true, the save is blocked
                // until an item is selected.
                if (resultFlag1 == true)
                {
                    MessageBox.Show("Please Select Any Item");
                    alstItem.Focus();
                    return;

                }
                // SaveFlag chooses between insert and update. If it holds neither "New" nor
                // "Edit", no save runs, Id stays 0, printflag stays "T", and the flow still
                // reaches the print prompt.
                if (SaveFlag == "New")
                {
                    ObjChallan.SaveFlag = "New";
                    ObjChallan.WhereCondition = "";
                    // New mode sends an empty WhereCondition. On success the form is cleared and
                    // stays open for the next entry.
                    Id = ObjChallanDL.SaveChallanAgianOrder_QuadalioNew(ObjChallan, OrderId);
                    if (Id > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                       
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        printflag = "F";
                    }

                }
                else if (SaveFlag == "Edit")
                {
                    // The record's Id is copied into ItemId, and the current user is stamped on
                    // the challan before the update.
                    ItemId = Convert.ToInt64(ObjChallan.Id__IM_Id.ToString());
                    ObjChallan.UserId__IM_UserId = Program.UserId;
                    ObjChallan.SaveFlag = "Edit";
                    // The update is limited by IM_Id. For example, a challan with Id__IM_Id 57
                    // sends "IM_Id=57".
                    ObjChallan.WhereCondition = "IM_Id=" + ObjChallan.Id__IM_Id;
                    Id = ObjChallanDL.SaveChallanAgianOrder_QuadalioNew(ObjChallan, OrderId);
                    // Edit counts as success only when the returned Id is greater than 0.
                    if (Id > 0)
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
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        printflag = "F";
                    }

                }
                // Get_InvNo runs after either mode, whatever the outcome. blnGridChanged is
                // cleared so the grid counts as unchanged.
                Get_InvNo();
                blnGridChanged = false;
                // The columns are rebuilt only after a successful save. After a failure the grid
                // and its rows stay as they were, so the user can correct them and save again.
                if (Id > 0)
                {


                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();

                }
                // When printing is confirmed, the returned Id is passed as text as the id list of
                // the delivery challan report.
                if (printflag == "T")
                {
                    
                    DialogResult dr = MessageBox.Show("Do You want to Print Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        alstCustomer.Focus();
                        return;
                    }
                    alstCustomer.Focus();
                    Print_DelivaryChallan(Id.ToString());
                }


                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                // The log text holds the form name, the method name, the exception message and its
                // source.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region Filling Set charges fields and  Reversing the text to pass parameters

        /// <summary>
        /// Opens DeliveryChallanReportC.Rpt for the given id string through the rptViewer. The four
        /// named parameters are passed by name in ParameterList, and the fourth carries StrRefIds.
        /// </summary>
        public void Print_DelivaryChallan(string StrRefIds)
        {

            string UserCmp = "Y";
            ABM_6.Reports.Master.rptViewer RV = new Reports.Master.rptViewer();
            RV.ReportName = "DeliveryChallanReportC.Rpt";
            RV.ReportPath = Program.oGlobal.RptPath;

            // When print preview is off, DirectPrint "T" is set so the viewer prints without
            // showing the report. Otherwise DirectPrint keeps its default.
            if (!chkPrintPreview.Checked)
            {
                RV.DirectPrint = "T";
            }
            // MaxCounter1 is read from the ChallanList section of the company INI file, with "20"
            // passed as the default value. It is sent unchanged as the DMFactor report parameter.
            string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> lst1 = new List<AmisysItem>();
            // HeaderVisible is always "Y" here. FooterName carries the company name.
            lst1.Add(new AmisysItem("HeaderVisible", 0, UserCmp, 0));
            lst1.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lst1.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            lst1.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            RV.ParameterList = lst1;
            RV.Show();
        }

        /// <summary>
        /// A second print route that works through a report table. It clears the report invoice
        /// rows for key 0, copies the challan Id into that table tagged with PrintFlag, and then
        /// picks a report file from PrintFlag.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int retVal = ObjChallanDL.Delete_rpt_invoice(0);

                ABM6_Challan.Defination.Challan ChallanObj = new ABM6_Challan.Defination.Challan();
                string PrintFlagStr = "";
                // The copy must happen before the report opens, because the report reads the rows
                // staged here.
                ObjChallanDL.InsertData_FromChallan_ToRptInvoice(Id, "", "False", PrintFlag, 'Y');
                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                // PrintFlag picks one of four report files. Any other value leaves rpt.ReportName
                // unset and PrintFlagStr as "", and those are still passed to the print or preview
                // step.
                if (PrintFlag == "Challan")
                {
                    rpt.ReportName = "ChallanDouble.rpt";
                    PrintFlagStr = "ChallanDouble.rpt";

                }
                else if (PrintFlag == "Transport")
                {
                    rpt.ReportName = "Transport.rpt";
                    PrintFlagStr = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    rpt.ReportName = "Invoice.rpt";
                    PrintFlagStr = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    rpt.ReportName = "InvoiceD.rpt";
                    PrintFlagStr = "InvoiceD.rpt";
                }
                // ParameterFieldCount is 3, but only item[0] is filled, with the machine id. The
                // other slots of the ten-element array stay null.
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // Preview off prints straight to the printer through the static call, using the
                // file name in PrintFlagStr. Preview on sets the machine id on the viewer instance
                // and shows it.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(PrintFlagStr, Program.oGlobal.RptPath, rpt.ParameterFieldCount, item);
                }
                else
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Splits strPerc into five comma-separated fields and writes them into the row's cells.
        /// For example, "A,5,+,B,#" gives column 31 "A", column 5 "5", column 2 "B", and column 34
        /// "+". The same string ending in "X" instead of "#" sets column 34 to "+X".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strAll = "", strRes = "";
                strAll = strPerc;
                // strRes runs up to the first comma. If strPerc has no comma, IndexOf returns -1,
                // Substring throws, and the catch reports it.
                strRes = strAll.Substring(0, strAll.IndexOf(','));
                // The remaining length equals the text after the first comma, because the comma
                // sits at index strRes.Length. For "A,5,+,B,#" this gives Substring(2, 7), which
                // is "5,+,B,#". The same pattern repeats for each later field.
                strAll = strAll.Substring(strAll.IndexOf(',') + 1, strAll.Length - strRes.Length - 1);

                string strPerc1 = strAll.Substring(0, strAll.IndexOf(','));
                strAll = strAll.Substring(strAll.IndexOf(',') + 1, strAll.Length - strPerc1.Length - 1);
                double Perc1;
                Perc1 = Convert.ToDouble(strPerc1);

                string strOp = strAll.Substring(0, strAll.IndexOf(','));
                strAll = strAll.Substring(strAll.IndexOf(',') + 1, strAll.Length - strOp.Length - 1);

                string strOpPath;
                string strOp1 = strAll.Substring(0, strAll.IndexOf(','));

                strAll = strAll.Substring(strAll.IndexOf(',') + 1, strAll.Length - strOp1.Length - 1);
                // Whatever follows the fourth comma, including any further commas, becomes
                // strOpPath. Exactly four commas are needed before it, or a Substring call throws.
                strOpPath = strAll;

                // Column 34 is written here and then overwritten below, depending on strOpPath.
                dataGridView1[31, intRow].Value = strRes;
                dataGridView1[5, intRow].Value = Perc1.ToString();
                dataGridView1[34, intRow].Value = strOp;
                dataGridView1[2, intRow].Value = strOp1;

                // When strOpPath is "#", column 34 keeps strOp alone. Any other value is appended
                // to strOp.
                if (strOpPath == "#")
                {
                    dataGridView1[34, intRow].Value = strOp;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strOp + strOpPath;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Fills the last 33 grid rows, indexed from Rows.Count, with the challan's charges, taxes
        /// and totals. Descriptions go to column 3, amounts to column 35, and the packed percent
        /// strings to columns 31, 5, 34 and 2. The grid needs at least 33 rows, or a negative row
        /// index throws. Because one try covers every write, a failure part way leaves the earlier
        /// rows filled and the later ones untouched.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // With 40 rows, the block runs from row 7 to row 39. Row 7 holds TotalAmt01, rows
                // 8 to 12 hold Charges01 to Charges05, and row 13 holds TotalAmt02.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjChallan.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjChallan.Charges01Desc__IM_Charges01Desc.ToString();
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

                // Each group of five charge or tax rows is followed by a subtotal row. Here
                // TotalAmt02 sits at Rows.Count - 27, between the first charge group and the first
                // tax group.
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
                // TotalAmt03 sits at Rows.Count - 21, and Charges06 to Charges10 follow in rows
                // -20 to -16.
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
                // TotalAmt05 sits at Rows.Count - 9, after Tax06 to Tax10 in rows -14 to -10.
                // TotalAmt04 is the subtotal at -15 just before them.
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
                // The last three rows hold TotalAmt06, the round-off and the final bill amount, in
                // that order. Only column 35 is set in these rows.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjChallan.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjChallan.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjChallan.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The error is shown and written to the exception log, and none of the grid writes
                // already made are undone.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
