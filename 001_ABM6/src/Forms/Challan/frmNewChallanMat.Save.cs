/*
 * Resets the challan entry form, saves a challan as a new or edited record, offers to print it,
 * and writes stored charge, tax and total values back into the grid's footer rows. btnSave_Click
 * checks three dates and the invoice number, builds ObjChallan through Set_DataObject and passes
 * it to ObjChallanDL.SaveAgainOrder. On success it clears the form, rebuilds the grid columns and
 * can call Direct_Print_AfterSave. That method refills a report table from the saved id, then
 * prints directly or shows a viewer. FillSetChargesAndTotal addresses the last 33 grid rows by
 * offset from the end and uses ReversSetChargesPerc to unpack each comma-packed percentage string
 * into cells of one row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ExpandableGridView;
using ABM6_Account;
using ABM6_Account.DataLayer;
using ABM6_Item;
using ABM6_Item.DataLayer;
using Weldano;
using ObbeNix;
using LorraTor;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanMat : Form
    {
        #region "Clearing Controls"
        /// <summary>
        /// Returns the form to a blank entry state after a successful save; btnSave_Click calls it
        /// before rebuilding the grid, so it resets header controls only and leaves the grid rows
        /// alone.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The theme helper clears form controls generically first; the explicit
                // assignments that follow then set the lookup controls and the fields that need a
                // non-empty default.
                Weldano.AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                alstAgent.SelId = 0;
                alstAgent.SelText="";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                alstHaste.SelText = "";
                txtNoOfBales.Text = "";
                // Selects the first cash/credit entry as the default; an empty Items list throws
                // here and the catch below reports it, leaving the later fields unreset.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // The bale count ends as "1", not blank, so a fresh challan starts with one bale.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
            }
            catch (Exception Ex)
            {
                // Same error format as every catch in this file: form name, method name from
                // reflection, message and source, shown to the user and also written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Save "
        /// <summary>
        /// Runs the whole save in a fixed order: date checks, invoice-number check, building
        /// ObjChallan, the item-count and customer checks, the save, UI reset and the print prompt.
        /// Any failed check returns before the data layer is called, and SaveFlag picks the insert
        /// or update branch.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
                try
                {
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                    Int64 lngId = 0;
                    // Stays "T" unless the save returns 0 or less; only then is it set to "F",
                    // which skips the print prompt.
                    string savebill = "T";
                    string Stringmsg = "";
                    // Each of the three pickers is checked in turn, and the first failure shows
                    // the helper's message, focuses that picker and stops the save.
                    if (!MyString.Validate_Date_License(dtpDate.Value, ref Stringmsg))
                    {
                        MessageBox.Show(Stringmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dtpDate.Focus();
                        return;
                    }

                    Stringmsg = "";
                    if (!MyString.Validate_Date_License(dtpOrderdate.Value, ref Stringmsg))
                    {
                        MessageBox.Show(Stringmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dtpOrderdate.Focus();
                        return;
                    }

                    Stringmsg = "";
                    if (!MyString.Validate_Date_License(dtpLrDate.Value, ref Stringmsg))
                    {
                        MessageBox.Show(Stringmsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        dtpLrDate.Focus();
                        return;
                    }

                    List<ABM6_Challan.Defination.Challan> lst = new List<ABM6_Challan.Defination.Challan>();
                    // int.Parse throws on an empty or non-numeric invoice number, which the outer
                    // catch turns into an error message. InvoiceId goes to the duplicate check
                    // together with the prefix, suffix and number.
                    bool blnThere = ObjChallanDL.IsDuplicate_InvoiceNo(this.txtPrefix.Text, this.txtSuffix.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), InvoiceId);
                    int lngno = int.Parse(this.txtInvNo.Text.ToString());
                    if (blnThere)
                    {
                        MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtInvNo.Focus();
                        return;
                    }

                    // Set_DataObject must run before the item count is read, because it fills
                    // ObjChallan.ItemDetail from the form.
                    Set_DataObject();
                    // A challan with no item lines is refused before any database call.
                    if (ObjChallan.ItemDetail.Count == 0)
                    {
                        MessageBox.Show("You Can Not Save This Record...");
                        return;
                    }
                    // If SaveFlag is neither "New" nor "Edit", neither branch runs and lngId stays
                    // 0.
                    if (SaveFlag == "New")
                    {
                        if (alstCustomer.SelText == "")
                        {
                            MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.alstCustomer.Focus();
                            return;
                        }

                        ObjChallan.SaveFlag = "New";
                        // An empty WhereCondition makes the request an insert; the Edit branch
                        // fills it with the key of the row to update.
                        ObjChallan.WhereCondition = "";
                        // OldOrderId and DeleteFlagO are passed with the challan on both branches;
                        // the returned value is the saved record id, 9 for a number clash, or 0 or
                        // less when nothing was saved.
                        lngId = ObjChallanDL.SaveAgainOrder(ObjChallan, OldOrderId, DeleteFlagO);
                        // The save itself can report a number clash that the earlier
                        // IsDuplicate_InvoiceNo check did not catch. Here the user may move to the
                        // next number, for example from 105 to 106.
                        if (lngId == 9)
                        {
                            string s = "";
                            s = "Bill No " + lngno + "   Already Exists " + Environment.NewLine;
                            s = s + " Do you want to incerement bill no from " + lngno.ToString() + " to " + (lngno + 1).ToString() + " ???";
                            switch (MessageBox.Show(s, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case DialogResult.No:
                                    txtInvNo.Focus();
                                    return;
                                case DialogResult.Yes:
                                    txtInvNo.Text = (lngno + 1).ToString();
                                    // The retry calls this handler again with the new number, so
                                    // every check runs again. A second clash prompts again, and
                                    // this call returns so the first call does not go on to the
                                    // reset and print steps.
                                    btnSave_Click(sender, e);
                                    return;
                            }
                        }
                        // A positive id counts as success; only then is the form cleared and the
                        // grid rebuilt further down.
                        if (lngId > 0)
                        {
                            LogMessage = "Record Saved Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            Clear_Controls();
                        }
                        else
                        {
                            LogMessage = "Record Not Saved.";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            savebill = "F";
                        }
                    }
                    else if (SaveFlag == "Edit")
                    {
                        if (alstCustomer.SelText == "")
                        {
                            MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.alstCustomer.Focus();
                            return;
                        }

                        // ItemId keeps the key of the challan being edited, and the same key
                        // builds the WhereCondition, so the update targets that row only.
                        ItemId = Convert.ToInt64(ObjChallan.Id__IM_Id.ToString());
                        ObjChallan.SaveFlag = "Edit";
                        ObjChallan.WhereCondition = "IM_Id=" + ObjChallan.Id__IM_Id;
                        lngId = ObjChallanDL.SaveAgainOrder(ObjChallan, OldOrderId, DeleteFlagO);
                        // When editing, a number clash is only reported; unlike the New branch, no
                        // increment is offered, because the record keeps its number.
                        if (lngId == 9)
                        {
                            string s = "";
                            s = "Bill No " + lngno + "   Already Exists " + Environment.NewLine;
                            MessageBox.Show(s);
                            txtInvNo.Focus();
                            return;
                        }
                        else if (lngId > 0)
                        {
                            LogMessage = "Record Update Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            Clear_Controls();
                            // After a successful update the form closes, but the rest of this
                            // method still runs, including Get_InvNo and the print prompt.
                            this.Close();
                        }
                        else
                        {
                            LogMessage = "Record is not Updated ";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            savebill = "F";
                        }
                    }
                    // Runs on every path that reaches here, success or failure, so the invoice
                    // number shown is refreshed either way.
                    Get_InvNo();
                    blnGridChanged = false;
                    // Clearing both rows and columns and then calling AddColumns gives an empty
                    // grid with the full column layout, ready for the next challan.
                    if (lngId > 0)
                    {
                        this.dataGridView1.Rows.Clear();
                        this.dataGridView1.Columns.Clear();
                        AddColumns();
                    }
                    #region "Print "
                    // The print offer appears only when no save failure set savebill to "F";
                    // answering No just moves focus back to the customer field.
                    if (savebill == "T")
                    {
                        DialogResult result1 = MessageBox.Show("Do You want to Print Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result1 == DialogResult.No)
                        {
                            this.alstCustomer.Focus();
                            return;
                        }
                        // Always prints with the "Challan" flag, so the ChallanDouble report is
                        // used after a save.
                        Direct_Print_AfterSave(lngId, "Challan");
                    }
                    #endregion
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
        }
        #endregion

        #region "Direct Print"
        /// <summary>
        /// Prepares report data for one saved challan and either sends it straight to the printer
        /// or opens a viewer. The report table is emptied first and then refilled from challan Id,
        /// and PrintFlag chooses both the report file and the refill mode.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // Clears the report staging table with argument 0 before the refill, so the report
                // does not show rows from an earlier print.
                int lngresult = ObjChallanDL.Delete_rpt_invoice(0);
                ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
                string RptFile = "";
                // Copies the saved challan's data into the report table, passing PrintFlag and 'Y'
                // along with the id; this must finish before the report is opened.
                ObjChallanDL.InsertData_FromChallan_ToRptInvoice(Id, "", "False", PrintFlag,'Y');
                ABM_6.Reports.Master.rptViewerCustomer oReport = new Reports.Master.rptViewerCustomer();
                // Four flags map to report files: "Challan", "Transport", "Invoice" and
                // "InvoiceD". Any other flag leaves RptFile empty and ReportName unset.
                if (PrintFlag == "Challan")
                {
                    oReport.ReportName = "ChallanDouble.rpt";
                    RptFile = "ChallanDouble.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    oReport.ReportName = "Transport.rpt";
                    RptFile = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    oReport.ReportName = "Invoice.rpt";
                    RptFile = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    oReport.ReportName = "InvoiceD.rpt";
                    RptFile = "InvoiceD.rpt";
                }
                oReport.ReportPath = Program.oGlobal.RptPath;
                // The report receives three parameter fields, but only the first slot of the
                // ten-slot item array is filled, with the machine id; the other slots stay null.
                oReport.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With preview off, the static helper prints the file to the printer with no
                // window. With preview on, the viewer is shown with the same machine id in its own
                // item array.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptFile, Program.oGlobal.RptPath, 3, item);
                }
                else
                {
                    oReport.item[0] = Program.oGlobal.MacId.ToString();
                    oReport.Show();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Set Charges to Grid"
        /// <summary>
        /// Unpacks one stored percentage string of five comma-separated fields (id, amount,
        /// percentage, hidden value, suffix) into grid row intRow. For example, "12,500,5,X,#"
        /// gives strId "12" in column 31, amount "500" in column 5, hidden "X" in column 2 and "5"
        /// in column 34.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string tmpStr = "";
                tmpStr = strPerc;
                // Each step takes the text before the next comma and then keeps the rest. In the
                // example, "12,500,5,X,#" (length 12) becomes Substring(3, 9) = "500,5,X,#", then
                // "5,X,#", then "X,#" and finally "#". With fewer than four commas, IndexOf
                // returns -1 and Substring throws, which the catch below reports.
                string strId = tmpStr.Substring(0, tmpStr.IndexOf(','));
                tmpStr = tmpStr.Substring(tmpStr.IndexOf(',') + 1, tmpStr.Length - strId.Length - 1);
                string strRec = tmpStr.Substring(0, tmpStr.IndexOf(','));
                tmpStr = tmpStr.Substring(tmpStr.IndexOf(',') + 1, tmpStr.Length - strRec.Length - 1);
                double lngRecAmt = Convert.ToDouble(strRec);
                string strPerc1 = tmpStr.Substring(0, tmpStr.IndexOf(','));
                tmpStr = tmpStr.Substring(tmpStr.IndexOf(',') + 1, tmpStr.Length - strPerc1.Length - 1);
                string strHiddenField = tmpStr.Substring(0, tmpStr.IndexOf(','));
                tmpStr = tmpStr.Substring(tmpStr.IndexOf(',') + 1, tmpStr.Length - strHiddenField.Length - 1);
                string strDrCr = tmpStr;
                dataGridView1[31, intRow].Value = strId;
                dataGridView1[5, intRow].Value = lngRecAmt.ToString();
                dataGridView1[34, intRow].Value = strPerc1;
                dataGridView1[2, intRow].Value = strHiddenField;
                // The suffix field decides the final text in column 34: "#" means no suffix, and
                // anything else is appended, so a suffix "A" with percentage "5" gives "5A".
                if (strDrCr == "#")
                {
                    dataGridView1[34, intRow].Value = strPerc1;
                }
                else
                { dataGridView1[34, intRow].Value = strPerc1 + strDrCr; }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the saved challan's summary values into the last 33 grid rows, each row found by
        /// its offset from Rows.Count. Column 3 holds descriptions, column 35 amounts, and the
        /// percentage columns come from ReversSetChargesPerc. With fewer than 33 rows the first
        /// index is negative and throws, and the catch reports it.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The layout runs from the bottom up. Row Count-33 holds TotalAmt01, rows -32 to
                // -28 Charges01 to 05, and -27 TotalAmt02. Rows -26 to -22 hold Tax01 to 05, -21
                // TotalAmt03, -20 to -16 Charges06 to 10 and -15 TotalAmt04. Rows -14 to -10 hold
                // Tax06 to 10, -9 TotalAmt05, -8 to -4 Charges11 to 15, -3 TotalAmt06, -2 RoundOff
                // and -1 BillAmt.
                dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = ObjChallan.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = ObjChallan.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge row is written in three steps: description, the unpacked percentage
                // fields, then the amount. ReversSetChargesPerc catches its own parse errors, so a
                // badly formed string shows a message but the rest of the rows are still filled.
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, ObjChallan.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = ObjChallan.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = ObjChallan.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, ObjChallan.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = ObjChallan.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = ObjChallan.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, ObjChallan.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = ObjChallan.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = ObjChallan.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, ObjChallan.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = ObjChallan.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = ObjChallan.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, ObjChallan.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = ObjChallan.Charges05Amt__IM_Charges05Amt.ToString();
                // Subtotal rows get only an amount in column 35, with no description or
                // percentage, which is why they break the three-step pattern.
                dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = ObjChallan.TotalAmt02__IM_TotalAmt02.ToString();
                // Tax rows use the same three-step fill as charge rows, read from the Tax01 to
                // Tax05 properties of ObjChallan.
                dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = ObjChallan.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, ObjChallan.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = ObjChallan.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = ObjChallan.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, ObjChallan.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = ObjChallan.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = ObjChallan.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, ObjChallan.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = ObjChallan.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = ObjChallan.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, ObjChallan.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = ObjChallan.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = ObjChallan.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, ObjChallan.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = ObjChallan.Tax05Amt__IM_Tax05Amt.ToString();
                // ToString is called on every property value, so a null description or amount
                // throws here, the catch below reports it, and every row after it is left
                // unwritten.
                dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = ObjChallan.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = ObjChallan.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, ObjChallan.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = ObjChallan.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = ObjChallan.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, ObjChallan.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = ObjChallan.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = ObjChallan.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, ObjChallan.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = ObjChallan.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = ObjChallan.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, ObjChallan.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = ObjChallan.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = ObjChallan.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, ObjChallan.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = ObjChallan.Charges10Amt__IM_Charges10Amt.ToString();
                dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = ObjChallan.TotalAmt04__IM_TotalAmt04.ToString();
                // The Tax06 to Tax10 descriptions are read through lower-case tax properties,
                // while their percentages and amounts use the upper-case Tax properties.
                dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = ObjChallan.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, ObjChallan.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = ObjChallan.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = ObjChallan.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, ObjChallan.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = ObjChallan.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = ObjChallan.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, ObjChallan.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = ObjChallan.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = ObjChallan.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, ObjChallan.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = ObjChallan.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = ObjChallan.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, ObjChallan.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = ObjChallan.Tax10Amt__IM_Tax10Amt.ToString();
                dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = ObjChallan.TotalAmt05__IM_TotalAmt05.ToString();
                // The last charge group, Charges11 to 15, fills rows Count-8 to Count-4, just
                // above the closing subtotal.
                dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = ObjChallan.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, ObjChallan.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = ObjChallan.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = ObjChallan.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, ObjChallan.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = ObjChallan.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = ObjChallan.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, ObjChallan.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = ObjChallan.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = ObjChallan.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, ObjChallan.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = ObjChallan.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = ObjChallan.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, ObjChallan.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = ObjChallan.Charges15Amt__IM_Charges15Amt.ToString();
                dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = ObjChallan.TotalAmt06__IM_TotalAmt06.ToString();
                // The final two rows hold the round-off and then the bill amount, so the grid's
                // last row always shows the bill total.
                dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = ObjChallan.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = ObjChallan.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
