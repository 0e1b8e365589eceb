/*
 * Saves a sales invoice from the form's controls and then, if the settings allow, prints it.
 * btnSave_Click runs its checks in order and then fills ObjInvoice through Set_DataObject. It
 * passes ObjInvoice to Program.ObjInvoiceDL.Save, either as a new record or, when SaveFlag is
 * "Edit", as an update limited to its IM_Id. The number Save returns decides what happens next: 9
 * means the bill number is taken, and other positive values mean success. That same number is
 * passed as the invoice id to Print_DelivaryChallan or Direct_Print_AfterSave, chosen by the INI
 * PrintFlag setting. ReversSetChargesPerc is separate from saving: it unpacks a comma-separated
 * charge string into one grid row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using LorraTor;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFNew : Form
    {
        /// <summary>
        /// Each check shows a message, focuses the control at fault and returns before anything is
        /// written. Any exception, such as a non-numeric invoice number or an empty sales
        /// selection, ends in the catch block, which shows and logs it rather than letting it
        /// escape.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                long Retcount = 0;
                // blnSave starts as "T" and becomes "F" after a failed save. ErrMsg is shared by
                // the date checks and is reset before each one.
                string blnSave = "T", ErrMsg = "";
                bool SaveFailed = false;
                string strMsg;
                strMsg = "";

                // All four dates go through the same check. ErrMsg is filled by reference with the
                // text to show when a date fails.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ErrMsg))
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                ErrMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref ErrMsg))
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                ErrMsg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref ErrMsg))
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                ErrMsg = "";
                if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref ErrMsg))
                {
                    MessageBox.Show(ErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> ObjInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();
                // intbillno is kept for the "already exists" message and the offer to increment.
                // Convert.ToInt32 throws on empty or non-numeric text, which is then handled by
                // the catch block.
                int intbillno = Convert.ToInt32(txtInvNo.Text.ToString());
                // A true result from the duplicate check, which takes prefix, suffix, number and
                // GvId, stops the save before Set_DataObject runs.
                bool blnduplicte = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, Convert.ToInt32(txtInvNo.Text.ToString()), GvId);
                if (blnduplicte == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // If nothing is selected, the cast yields null and reading Value throws. Picking
                // the rate difference or goods return account goes ahead only after the user
                // answers Yes.
                long SalesAccount = ((Weldano.AmisysItem)cmbSales.SelectedItem).Value;
                DialogResult result;
                if (SalesAccount == Program.oGlobal.RateDiffAcc || SalesAccount == Program.oGlobal.GoodsReturnAcc)
                {
                    result = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No) { cmbSales.Focus(); return; }
                }
                // Set_DataObject must run before the next checks, because they read ObjInvoice's
                // item list and amounts.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A zero bill amount needs confirmation, and only an explicit No stops the save.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {

                    result = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No) { }
                    else
                        return;
                }
                // For example, a bill of 1000 with 1200 received is refused, while equal amounts
                // pass.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // SaveFlag chooses insert or update. With any other value neither branch runs and
                // Retcount stays 0.
                if (SaveFlag == "New")
                {

                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }


                    ObjInvoice.SaveFlag = "New";
                    // A new record gets an empty WhereCondition, whereas the edit branch limits
                    // the update to IM_Id.
                    ObjInvoice.WhereCondition = "";
                    Retcount = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // A return of 9 means the bill number is taken. Answering Yes adds one to the
                    // number and runs the whole handler again, so every check repeats. For
                    // example, if 45 is taken it becomes 46, and if 46 is also taken the prompt
                    // appears again.
                    if (Retcount == 9)
                    {
                        strMsg = "Bill No " + intbillno.ToString() + "   Already Exists " + System.Environment.NewLine;
                        strMsg = strMsg + " Do you want to incerement bill no from " + intbillno.ToString() + " to " + (intbillno + 1).ToString() + " ???";
                        DialogResult DirectResult = MessageBox.Show(strMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (DirectResult)
                        {
                            case DialogResult.No:
                                this.txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                this.txtInvNo.Text = (intbillno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }

                    }
                    // Any other positive return counts as saved and clears the controls. The same
                    // value is later used as the invoice id for printing.
                    if (Retcount > 0)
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
                        blnSave = "F";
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

                    // GvId takes the id of the record being updated.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Retcount = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // In edit mode a taken number only produces a message; no increment is
                    // offered.
                    if (Retcount == 9)
                    {
                        strMsg = "Bill No " + intbillno.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }

                    // Here an update counts as done only when the return is above 1, so a return
                    // of 1 takes the "not updated" branch. On success the form is cleared and
                    // closed.
                    if (Retcount > 1)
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
                        blnSave = "F";
                        SaveFailed = true;
                    }
                }
                // After a positive return the grid is rebuilt: all rows and columns are removed,
                // then AddColumns creates the columns again.
                blnGridChanged = false;
                if (Retcount > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                // Get_InvNo runs after every outcome that reaches this point, failed saves
                // included.
                Get_InvNo();
                alstcustomerNew.Focus();
                // The return value of Save is used directly as the invoice id handed to either
                // print method.
                long InvoiceId = Retcount;
                // PrintPreview names the print layout and defaults to "InvoiceD". "Challan" goes
                // to Print_DelivaryChallan and anything else goes to Direct_Print_AfterSave.
                string PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                // From here blnSave holds the INI PrintFlag value, defaulting to "F". After a
                // failed save the INI is not read, so no print prompt appears.
                if (!SaveFailed)
                    blnSave = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");

                if (blnSave != "F")
                {
                    // Declining the print closes the form when DirectFlag is "T", then returns
                    // without writing the End log line.
                    result = MessageBox.Show("Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No) { }
                    else
                    {
                        if (DirectFlag == "T")
                            this.Close();
                        alstcustomerNew.Focus();
                        return;
                    }
                    if (PrintPreview == "Challan")
                        Print_DelivaryChallan(InvoiceId);
                    else
                        Direct_Print_AfterSave(InvoiceId, PrintPreview);
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                if (blnSave == "F")
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // With DirectFlag "T", the form closes after a save that did not fail and the print
                // steps.
                if (DirectFlag == "T" && !SaveFailed)
                    this.Close();
            }
            catch (Exception ex)
            {
                // The message holds the method name, exception text and source. It is shown to the
                // user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows DeliveryChallanReport.Rpt for one record. The id and report-id arrays hold one
        /// element each, and the report id is fixed at 1. With chkPrintPreview unchecked the
        /// viewer's DirectPrint is set to "T".
        /// </summary>
        public void Print_DelivaryChallan(long Id)
        {
            try
            {
                long[] intId = new long[1];
                long[] intRptId = new long[1];
                intId[0] = Id;
                intRptId[0] = 1;

                string strHeaderVisible = "Y";
                ABM_6.Reports.Master.rptViewer objrpt = new ABM_6.Reports.Master.rptViewer();
                objrpt.ReportName = "DeliveryChallanReport.Rpt";
                objrpt.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    objrpt.DirectPrint = "T";
                }
                // MaxCounter1 is read from the ChallanList section, default "20", and is passed on
                // as text in the DMFactor parameter.
                String StrMaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");


                // The report gets four named string parameters: header visibility, DMFactor, the
                // spaced title text and the company name as footer.
                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, StrMaxCounter1, 0));
                ParameterList.Add(new Weldano.AmisysItem("Header", 0, "D E L I V E R Y  C H A L L A N", 0));
                ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));

                objrpt.ParameterList = ParameterList;
                objrpt.intid = intId;
                objrpt.Rptid = intRptId;
                objrpt.Show();
            }
            catch (Exception ex)
            {
                // Errors here are only shown, prefixed with "Test", and are not logged.
                MessageBox.Show("Test" + ex.Message);
            }

        }
        /// <summary>
        /// Deletes the report-invoice rows and refills them from invoice Id with PrintFlag before a
        /// report is chosen. Both steps go through Program.ObjInvoiceDL.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int retCount = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string exportPath;
                exportPath = "";
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", exportPath, PrintFlag, 'Y');
                ABM_6.Reports.Master.rptViewerCustomer frmPrint = new ABM_6.Reports.Master.rptViewerCustomer();
                // PrintFlag maps "Challan", "Transport", "Invoice" and "InvoiceD" to their .rpt
                // files. Any other value leaves ReportName empty.
                String ReportName = "";
                if (PrintFlag == "Challan")
                {
                    frmPrint.ReportName = "ChallanNew.rpt"; ReportName = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    frmPrint.ReportName = "Transport.rpt"; ReportName = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    frmPrint.ReportName = "Invoice.rpt"; ReportName = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    frmPrint.ReportName = "InvoiceD.rpt"; ReportName = "InvoiceD.rpt";
                }
                frmPrint.ReportPath = Program.oGlobal.RptPath;
                frmPrint.ParameterFieldCount = 3;
                frmPrint.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                // Only the first of the ten slots is filled, with the machine id, and the direct
                // print call is told there are 3 parameters.
                string[] Param1Value = new string[10];
                Param1Value[0] = Program.oGlobal.MacId.ToString();
                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();

                // With preview unchecked the report goes straight to the printer through the
                // static method. Otherwise the viewer opens with the machine id in item[0].
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, Param1Value);
                }
                else
                {
                    frmPrint.item[0] = Program.oGlobal.MacId.ToString();
                    frmPrint.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Expects five comma-separated fields: name, percentage, code, ledger name and a final
        /// marker. All parsing finishes before any cell is written, so input that fails to parse
        /// leaves the row unchanged and the error is logged.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string vFormula = "";
                vFormula = strPerc;
                // Each step takes the text before the first comma and keeps the rest, whose length
                // is the current length minus the field minus one comma. For example,
                // "Freight,2.5,F,Freight Charges,#" (31 chars) gives "Freight", and the 23 chars
                // from index 8, "2.5,F,Freight Charges,#", are kept.
                string strRemName = vFormula.Substring(0, vFormula.IndexOf(','));
                vFormula = vFormula.Substring(vFormula.IndexOf(',') + 1, vFormula.Length - strRemName.Length - 1);

                String strPercentage = vFormula.Substring(0, vFormula.IndexOf(','));
                vFormula = vFormula.Substring(vFormula.IndexOf(',') + 1, vFormula.Length - strPercentage.Length - 1);
                Double dLongPer = Convert.ToDouble(strPercentage);

                String strLtCode = vFormula.Substring(0, vFormula.IndexOf(','));
                vFormula = vFormula.Substring(vFormula.IndexOf(',') + 1, vFormula.Length - strLtCode.Length - 1);

                String strMinus = "";
                // With fewer than four commas, IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException.
                String strLedgername = vFormula.Substring(0, vFormula.IndexOf(','));
                vFormula = vFormula.Substring(vFormula.IndexOf(',') + 1, vFormula.Length - strLedgername.Length - 1);
                strMinus = vFormula;

                // Columns 31, 5, 34 and 2 get the name, percentage, code and ledger. The
                // percentage is formatted again from the double, so "2.50" becomes "2.5".
                dataGridView1[31, intRow].Value = strRemName;
                dataGridView1[5, intRow].Value = dLongPer.ToString();
                dataGridView1[34, intRow].Value = strLtCode;
                dataGridView1[2, intRow].Value = strLedgername;
                // A "#" marker leaves the code as it is. Any other marker is appended, so "F" with
                // "-" gives "F-".
                if (strMinus == "#")
                {
                    dataGridView1[34, intRow].Value = strLtCode;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strLtCode + strMinus;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
