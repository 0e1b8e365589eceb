/*
 * Saves the challan on the form, offers to print it, and refills the charges and tax summary rows
 * of the grid from a loaded challan. btnSave_Click checks the three dates and the record number,
 * builds ObjChallan through Set_DataObject, and rejects a challan with no items or a bill amount
 * of zero or less. It then saves a new record or updates an existing one, depending on SaveFlag.
 * After a successful save it rebuilds the grid and passes the returned id to
 * Direct_Print_AfterSave. FillSetChargesAndTotal writes ObjChallan's totals, charges and taxes
 * into fixed rows counted from the bottom of dataGridView1, using ReversSetChargesPerc to split
 * each packed percentage string into cells.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ObbeNix;
using LorraTor;
using ABM6_Challan;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Challan {
    public partial class frmNewChallanAgainOrder : Form {

        #region ----- Button Save Click -----
        /// <summary>
        /// Handles the Save button. It runs the checks in a fixed order and returns at the first
        /// failure, after focusing the control that caused it. It saves or updates through
        /// ObjChallanDL and, when the save did not fail, asks whether to print using the id that
        /// Save returned. Every exception, including a bad number in txtInvNo, ends in the catch
        /// block below.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            try {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // lngId stays 0 unless one of the save branches runs; it later decides whether the
                // grid is rebuilt and which id is printed.
                long lngId = 0;
                // PrintFlag starts as "T" and is changed to "F" only when Save returns 0 or less,
                // so the print prompt follows every other outcome.
                string PrintFlag = "T";
                string licmsg = "";
                // Each of the three date pickers is passed to Validate_Date_License in turn.
                // licmsg is passed by ref and is cleared before each call, so the message shown
                // belongs to the date that failed.
                if(MyString.Validate_Date_License(dtpDate.Value, ref licmsg) == false) {
                    MessageBox.Show(licmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                licmsg = "";
                if(MyString.Validate_Date_License(dtpChallanDate.Value, ref licmsg) == false) {
                    MessageBox.Show(licmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                licmsg = "";
                if(MyString.Validate_Date_License(dtpLrDate.Value, ref licmsg) == false) {
                    MessageBox.Show(licmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                bool blnExist = false;
                // The duplicate check reads the prefix, suffix and number straight from the text
                // boxes, before Set_DataObject runs. int.Parse throws on an empty or non-numeric
                // txtInvNo, and that exception is handled by the outer catch.
                blnExist = ObjChallanDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), ItemId);
                if(blnExist) {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                List<ABM6_Challan.Defination.Challan> lstChallan = new List<ABM6_Challan.Defination.Challan>();
                // Set_DataObject must run before the two checks below, because they read
                // ObjChallan.ItemDetail and ObjChallan.BillAmt__IM_BillAmt.
                Set_DataObject();
                /// Start -- Avoid to Save Invoice without Item Detail
                if(ObjChallan.ItemDetail.Count == 0) {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                /// End -- Avoid to Save Invoice without Item Detail

                /// Start -- Avoid to Save Zero Amount Invoice
                if(ObjChallan.BillAmt__IM_BillAmt <= 0) {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }// End -------------------------------------------

                #region Save
                // SaveFlag is compared as an exact, case-sensitive string. Any value other than
                // "New" or "Edit" skips both branches, and lngId stays 0.
                if(SaveFlag == "New") {
                    // The customer check is made only inside the save branches, after the
                    // duplicate, item and amount checks have passed.
                    if(alstCustomer.SelText == "") {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    ObjChallan.SaveFlag = "New";
                    // An empty WhereCondition goes with the "New" flag, while the Edit branch sets
                    // a condition on the record id.
                    ObjChallan.WhereCondition = "";
                    lngId = ObjChallanDL.Save(ObjChallan);
                    // Save's return value is treated as the record id. Any value above 0 counts as
                    // success; 0 or a negative value counts as failure and turns printing off.
                    if(lngId > 0) {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // The controls are cleared before the print prompt. Printing uses only
                        // lngId, so clearing first does not change what gets printed.
                        Clear_Controls();
                    }
                    else {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        PrintFlag = "F";
                    }
                }// ------------------ End 
                #endregion

                #region Edit
                /// Start -- Edit Invoice
                else if(SaveFlag == "Edit") {
                    if(alstCustomer.SelText == "") {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    ObjChallan.SaveFlag = "Edit";
                    // The condition is built by joining the column name and the current Id__IM_Id,
                    // for example "IM_Id=42" when the id is 42.
                    ObjChallan.WhereCondition = "IM_Id=" + ObjChallan.Id__IM_Id;
                    lngId = ObjChallanDL.Save(ObjChallan);
                    // Like the new-record branch, this branch accepts any returned id above 0.
                    if(lngId > 0) {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // A successful edit closes the form; the print prompt below still follows.
                        this.Close();
                    }
                    else {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        PrintFlag = "F";
                    }
                }// ------------------------ End
                #endregion

                // Get_InvNo runs after every outcome that reaches this point, whether the save
                // succeeded or failed. In the Edit branch it also runs after this.Close().
                Get_InvNo();
                blnGridChanged = false;
                // The grid is rebuilt only after a successful save. Columns.Clear removes the
                // column layout as well as the data, so AddColumns must follow to recreate it.
                if(lngId > 0) {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                long Inv_No = lngId;
                // Answering No returns before the "End" log entry, so that entry is written only
                // when printing goes ahead or PrintFlag is "F".
                if(PrintFlag == "T") {
                    DialogResult Res = MessageBox.Show("Do You want to Print Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if(Res == DialogResult.No) {
                        alstCustomer.Focus();
                        return;
                    }
                    // The "Challan" flag makes Direct_Print_AfterSave choose ChallanDouble.rpt.
                    Direct_Print_AfterSave(Inv_No, "Challan");
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch(Exception ex) {
                // The message shows the form name, the method name, the exception text and its
                // source. It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ----- Direct Print After Save-----
        /// <summary>
        /// Prepares the report data for one saved challan and either prints it straight to the
        /// printer or opens a preview. PrintFlag chooses the report file: "Challan", "Transport",
        /// "Invoice" or "InvoiceD". Any other value leaves Rpt empty and ReportName unset.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag) {
            try {
                // Delete_rpt_invoice is called before InsertData_FromChallan_ToRptInvoice, so the
                // two data-layer calls always run in this order for each print.
                int I = ObjChallanDL.Delete_rpt_invoice(0);
                ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                string Rpt = "";
                // The Id passed in, which is the value Save returned, chooses the challan whose
                // data is prepared. The same PrintFlag is passed on, ahead of the report choice
                // below.
                ObjChallanDL.InsertData_FromChallan_ToRptInvoice(Id, "", "False", PrintFlag, 'Y');
                rptViewerCustomer objRpt = new rptViewerCustomer();
                if(PrintFlag == "Challan") {
                    objRpt.ReportName = "ChallanDouble.rpt";
                    Rpt = "ChallanDouble.rpt";
                }
                else if(PrintFlag == "Transport") {
                    objRpt.ReportName = "Transport.rpt";
                    Rpt = "Transport.rpt";
                }
                else if(PrintFlag == "Invoice") {
                    objRpt.ReportName = "Invoice.rpt";
                    Rpt = "Invoice.rpt";
                }
                else if(PrintFlag == "InvoiceD") {
                    objRpt.ReportName = "InvoiceD.rpt";
                    Rpt = "InvoiceD.rpt";
                }
                // The report path comes from the shared global settings, whichever report was
                // chosen.
                objRpt.ReportPath = Program.oGlobal.RptPath;
                objRpt.ParameterFieldCount = 3;
                // The array has ten entries, but only entry 0 is filled, with the machine id; the
                // count passed with it is 3.
                string[] parDetails_Invoice = new string[10];
                parDetails_Invoice[0] = Program.oGlobal.MacId.ToString();
                // When preview is unchecked, the static direct-print call gets the file name,
                // path, count and parameters. When it is checked, the viewer form is given the
                // machine id through item[0] and shown instead.
                if(chkPrintPreview.Checked == false) {
                    rptViewerCustomer.MyDirect_PrintToPrinter(Rpt, Program.oGlobal.RptPath, 3, parDetails_Invoice);
                }
                else {
                    objRpt.item[0] = Program.oGlobal.MacId.ToString();
                    objRpt.Show();
                }
            }
            catch(Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ----- ReversSetChargesPerc -----
        /// <summary>
        /// Splits a comma-separated string into four leading fields and a remainder, then writes
        /// them into cells 31, 5, 34 and 2 of the given row. Tracing "1,5,2,3,#": s1 is "1", Perc1
        /// is 5, s2 is "2", s3 is "3" and dData is "#". Each step removes the first field by taking
        /// the text after its comma. Fields after the fourth comma stay together, so "1,5,2,3,x,y"
        /// gives dData "x,y".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc) {
            try {
                string Query;
                string dData = "";
                string Query1 = "";
                double Perc1;
                string s2;
                string s3;
                Query = strPerc;
                // With fewer than four commas, IndexOf returns -1 and Substring throws. A null
                // strPerc also throws. Either way the catch block shows the error and the row is
                // left partly filled.
                string s1 = Query.Substring(0, Query.IndexOf(','));
                Query = Query.Substring(Query.IndexOf(',') + 1, Query.Length - s1.Length - 1);
                Perc1 = Convert.ToDouble(Query.Substring(0, Query.IndexOf(',')));
                Query = Query.Substring(Query.IndexOf(',') + 1, Query.Length - Query.Substring(0, Query.IndexOf(',')).Length - 1);
                s2 = Query.Substring(0, Query.IndexOf(','));
                Query = Query.Substring(Query.IndexOf(',') + 1, Query.Length - s2.Length - 1);
                s3 = Query.Substring(0, Query.IndexOf(','));
                Query1 = Query.Substring(Query.IndexOf(',') + 1, Query.Length - s3.Length - 1);
                dData = Query1;
                // Column 31 gets the first field, column 5 the percentage, column 34 the third
                // field and column 2 the fourth.
                dataGridView1.Rows[intRow].Cells[31].Value = s1;
                dataGridView1.Rows[intRow].Cells[5].Value = Perc1.ToString();
                dataGridView1.Rows[intRow].Cells[34].Value = s2;
                dataGridView1.Rows[intRow].Cells[2].Value = s3;
                // "#" means there is no remainder, so cell 34 holds only s2. Any other remainder
                // is added to the end of s2, so "2" with "x" gives "2x".
                if(dData == "#") {
                    dataGridView1.Rows[intRow].Cells[34].Value = s2;
                }
                else {
                    dataGridView1.Rows[intRow].Cells[34].Value = s2 + dData;
                }
            }
            catch(Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ----- FillSetChargesAndTotal -----
        /// <summary>
        /// Fills the summary block in the last 33 rows of dataGridView1, with column 3 holding
        /// descriptions and column 35 amounts. From the bottom: the bill amount is in the last row,
        /// round-off second last, and each group of five charge or tax rows sits under its running
        /// total. For example, with 40 rows the block runs from row 7 to row 39, and TotalAmt01
        /// goes in row 7. With fewer than 33 rows the index goes negative and throws. A null
        /// property makes ToString throw, which stops the fill partway with the earlier rows
        /// already written.
        /// </summary>
        private void FillSetChargesAndTotal() {
            try {
                // TotalAmt01 goes in the first summary row, above charges 1 to 5. Only its amount
                // cell is set.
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
                // TotalAmt02 follows charges 1 to 5 and sits above taxes 1 to 5.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjChallan.TotalAmt02__IM_TotalAmt02.ToString();

                // Taxes 1 to 5 take rows Count-26 to Count-22, and each row gets a description,
                // the split percentage fields and an amount.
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
                // TotalAmt03 follows taxes 1 to 5.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjChallan.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges 6 to 10 take rows Count-20 to Count-16, followed by TotalAmt04 in
                // Count-15.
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

                // Taxes 6 to 10 take rows Count-14 to Count-10, followed by TotalAmt05 in Count-9.
                // Their description properties are named with a lowercase "tax" prefix.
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
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjChallan.TotalAmt05__IM_TotalAmt05.ToString();

                // Charges 11 to 15 take rows Count-8 to Count-4.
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
                // TotalAmt06 sits just above the round-off row.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjChallan.TotalAmt06__IM_TotalAmt06.ToString();

                // Round-off goes in the second-last row.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjChallan.RoundOff__IM_RndOff.ToString();

                // The bill amount, the same value btnSave_Click checks for being above zero, goes
                // in the last grid row.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjChallan.BillAmt__IM_BillAmt.ToString();
            }
            catch(Exception ex) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
