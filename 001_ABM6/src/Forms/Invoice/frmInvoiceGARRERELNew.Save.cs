/*
 * Saves the sales invoice on this form and can then print it. btnSave_Click checks the visible
 * dates, the invoice number, the sales account and the amounts. It calls Set_DataObject before the
 * checks that read ObjInvoice, then passes ObjInvoice to Program.ObjInvoiceDL.Save in New or Edit
 * mode, as SaveFlag says. The number Save returns drives the rest: 9 is shown as a clashing bill
 * number, and a positive value resets the grid and is handed to the print routines as their Id.
 * Company INI keys decide whether a print prompt appears and which print routine runs;
 * ReversSetChargesPerc separately unpacks a comma list into grid cells.
 */
#region "using"
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using ObbeNix;
using Weldano;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
#endregion
namespace ABM_6.Forms.Invoice
{
    #region "Class frmInvoiceGARRERELNew" 
    public partial class frmInvoiceGARRERELNew : System.Windows.Forms.Form
    {
        #region "btnSave_Click"
        /// <summary>
        /// Every early return leaves the form open so the user can correct the focused control. Any
        /// exception from parsing, casting or the data layer falls through to the catch at the end,
        /// which shows the error and logs it.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Stays 0 unless a New or Edit save runs. A SaveFlag other than those two skips both
            // save blocks.
            long saveOut = 0;
            // Set to "F" only when a save returns a failure value, and that stops the print prompt
            // further down.
            string strKeyFlag = "T";
            string strMsg = "";
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                #region Date Validation
                // Only a date picker that is both visible and enabled is checked. The first date
                // that fails stops the save, with focus on that picker.
                if (dtpDate.Visible && dtpDate.Enabled)
                {
                    if (MyString.Validate_Date_License(dtpDate.Value, ref strMsg) == false)
                    {
                        MessageBox.Show(strMsg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        dtpDate.Focus();
                        return;
                    }
                }
                if (dtpChallanDate.Visible && dtpChallanDate.Enabled)
                {
                    // Reset before each check so a message from an earlier picker is not carried
                    // over through the ref parameter.
                    strMsg = "";
                    if (MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg) == false)
                    {
                        MessageBox.Show(strMsg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        dtpChallanDate.Focus();
                        return;
                    }
                }
                if (dtpLrDate.Visible && dtpLrDate.Enabled)
                {
                    strMsg = "";
                    if (MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg) == false)
                    {
                        MessageBox.Show(strMsg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }
                #endregion

                #region Check Duplicate Account
                List<ABM6_Invoice.Defination.Invoice> alstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on empty or non-numeric text, and the catch below turns that
                // into a logged error. iinvno is reused later to build the "increment bill no"
                // message.
                int iinvno = int.Parse(txtInvNo.Text.ToString());
                // The duplicate check uses prefix, suffix, number and GvId together, so the same
                // number under another prefix or suffix passes. GvId is passed too, presumably so
                // the record being edited doesn't count against itself.
                bool flag = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (flag == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // The cast assumes cmbSales has a selected AmisysItem. A null selection throws a
                // NullReferenceException, which lands in the catch.
                long sattacid = ((AmisysItem)cmbSales.SelectedItem).Value;
                // Choosing the rate-difference or goods-return account is allowed, but only after
                // the user confirms with Yes.
                if (sattacid == Program.oGlobal.RateDiffAcc || sattacid == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult dialogResult = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        cmbSales.Focus();
                        return;
                    }
                }
                #endregion
                Set_DataObject();

                #region Validate
                // These checks read ObjInvoice, so they must come after Set_DataObject.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // A zero bill amount is not blocked: it only needs a Yes from the user.
                if ((ObjInvoice.BillAmt__IM_BillAmt) == 0)
                {

                    DialogResult dialogResult = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        return;
                    }
                }

                // Strict less-than: a received amount equal to the bill amount is allowed.
                // Received 500 against bill 400 blocks the save.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                #region SaveFlag = "New"  
                // The customer check is repeated in each branch because it has to pass before
                // ObjInvoice.SaveFlag is set and Save runs.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // New records use an empty WhereCondition, while Edit sets an IM_Id filter.
                    ObjInvoice.WhereCondition = "";


                    saveOut = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // A return of 9 is shown as the bill number already existing. Answering Yes
                    // writes iinvno+1 into txtInvNo and runs the whole handler again, validations
                    // and prompts included. For example, 105 clashes, so the text becomes 106 and
                    // the handler reruns; if 106 also returns 9, the user is offered 107. The
                    // return after the recursive call stops this outer call from running the
                    // post-save steps a second time.
                    if (saveOut == 9)
                    {
                        strMsg = "Bill No " + iinvno.ToString()+ "   Already Exists " + System.Environment.NewLine;
                        strMsg = strMsg + " Do you want to incerement bill no from " + iinvno.ToString() + " to " + (iinvno + 1).ToString() + " ???";
                        DialogResult d = MessageBox.Show(strMsg, "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (d == DialogResult.No)
                        {
                            txtInvNo.Focus();
                            return;
                        }
                        else
                        {
                            txtInvNo.Text = (iinvno + 1).ToString();
                            btnSave_Click(sender, e);
                            return;
                        }
                    }
                    else if (saveOut > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strKeyFlag = "F";
                    }
                }
                #endregion

                #region SaveFlag = "Edit"

                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // GvId is updated from the loaded record's id before saving, so later
                    // duplicate checks on this form use it.
                    GvId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // Builds the filter from the current id. With Id__IM_Id 42 it becomes
                    // "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    saveOut = Program.ObjInvoiceDL.Save(ObjInvoice);
                    if (saveOut == 9)
                    {
                        strMsg = "Bill No " + iinvno.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(strMsg);
                        txtInvNo.Focus();
                        return;
                    }

                    // Only values above 1 count as an update here. A return of 1, like 0 or a
                    // negative value, goes to the "not updated" branch and sets strKeyFlag to "F".
                    if (saveOut > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // The form is closed on a successful update, but the rest of this handler
                        // still runs after Close returns.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strKeyFlag = "F";
                    }
                }
                #endregion

                blnGridChanged = false;
                // After a successful save the grid columns are dropped and rebuilt by AddColumns,
                // not just the rows. Get_InvNo below runs whether or not the save worked.
                if (saveOut > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();

                    AddColumns();
                }
                Get_InvNo();

                alstcustomerNew.Focus();
                #endregion
                  
                #region set path

                // Keeps the saved id for the print routines.
                long value = saveOut;
                // printflag picks the print routine below and defaults to "InvoiceD" when the key
                // is missing.
                string printflag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                // strKeyFlag is overwritten by the same INI key that printflag reads, with default
                // "F" instead of "InvoiceD". A failed save sets strKeyFlag to "F" above, and that
                // value is kept. Otherwise whether the print prompt appears depends on the INI
                // value.
                if (strKeyFlag != "F")
                    strKeyFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                #endregion


                // Prompts only when no failure was recorded and the INI key does not read "F".
                if (strKeyFlag != "F")
                {
                    DialogResult d = MessageBox.Show("Do You want to Print Invoice ? ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (d == DialogResult.No)
                    {
                        // On No, a form opened with DirectFlag "T" closes at once. This return
                        // skips the end-of-method log line.
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    else
                    {
                        // "Challan" and "DeliveryChallan" have their own routines; every other
                        // value, including the "InvoiceD" default, goes to Direct_Print_AfterSave
                        // together with the flag.
                        if (printflag == "Challan")
                        {
                            Print_Challan(value);
                        }
                        else if (printflag == "DeliveryChallan")
                        {
                            Print__DelivaryChallan(value);
                        }
                        else
                        {
                            Direct_Print_AfterSave(value, printflag);
                        }
                    }

                }
                else
                {
                    alstcustomerNew.Focus();
                }
                if (strKeyFlag == "F")
                {
                    alstcustomerNew.Focus();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // With DirectFlag "T" the form closes after every path that reaches this line,
                // whether or not the save succeeded.
                if (DirectFlag == "T")
                {
                    this.Close();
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
        /// <summary>
        /// Opens rptViewer on DeliveryChallanReport.Rpt for one invoice. The id goes in through
        /// intid as a one-element array, and the header and footer text go in as named AmisysItem
        /// parameters.
        /// </summary>
        public void Print_Challan(long Id)
        {
            try
            {
                long[] IntId = { Id };
                long[] Rptid = { 0001 };
                string isStockDisplay = "Y";

                rptViewer frmrpt = new rptViewer();
                frmrpt.ReportName = "DeliveryChallanReport.Rpt";
                frmrpt.ReportPath = Program.oGlobal.RptPath;
                // When preview is unchecked the viewer is flagged to print directly; otherwise it
                // is shown as a preview.
                if (chkPrintPreview.Checked == false)
                {
                    frmrpt.DirectPrint = "T";
                }
                // The DMFactor value comes from ChallanList/MaxCounter1 and falls back to "20".
                // Print__DelivaryChallan reads MaxCounter instead.
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> ILst = new List<AmisysItem>();
                ILst.Add(new AmisysItem("HeaderVisible", 0L, isStockDisplay, 0D));
                ILst.Add(new AmisysItem("DMFactor", 0L, DMFactor, 0D));
                ILst.Add(new AmisysItem("Header", 0L, "D E L I V E R Y  C H A L L A N", 0D));
                ILst.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0D));

                frmrpt.ParameterList = ILst;
                frmrpt.intid = IntId;
                frmrpt.Rptid = Rptid;
                frmrpt.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Test" + ex.Message);
            }
        }
        /// <summary>
        /// Unlike Print_Challan, this passes the id as the string parameter strIds1 rather than
        /// through intid. With no try/catch of its own, its errors reach the catch in
        /// btnSave_Click.
        /// </summary>
        public void Print__DelivaryChallan(long Id)
        {
            string strids = Id.ToString();

            rptViewer frmrpt = new rptViewer();
            frmrpt.ReportName = "rptInvoiceChallan.Rpt";
            frmrpt.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                frmrpt.DirectPrint = "T";
            }
            string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> ILst = new List<AmisysItem>();
            ILst.Add(new AmisysItem("HeaderVisible", 0L, "Y", 0D));
            ILst.Add(new AmisysItem("FooterName", 0L, Program.CmpName, 0D));
            ILst.Add(new AmisysItem("DMFactor", 0L, DMFactor, 0D));
            ILst.Add(new AmisysItem("Header", 0L, "Delivery Challan", 0D));
            ILst.Add(new AmisysItem("strIds1", 0L, strids, 0D));
            frmrpt.ParameterList = ILst;
            frmrpt.Show();
        }

        /// <summary>
        /// Fills the report table for one invoice, then prints or previews the report file chosen
        /// by PrintFlag. "Transport" and "Invoice" map to files of the same name, and any unmatched
        /// value uses InvoiceD.rpt.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                #region  Common

                // Delete_rpt_invoice runs before InsertData_FromInvoice_ToRptInvoice, so the
                // insert for this Id follows the delete.
                int delRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);
                string ReportFile = "";



                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", "", PrintFlag, 'Y');

                rptViewerCustomer objRptViewer = new rptViewerCustomer();
                if (PrintFlag == "Challan")
                {
                    objRptViewer.ReportName = "ChallanNew.rpt";
                    ReportFile = "ChallanNew.rpt";

                }
                else if (PrintFlag == "Transport")
                {
                    objRptViewer.ReportName = "Transport.rpt";
                    ReportFile = "Transport.rpt";

                }
                else if (PrintFlag == "Invoice")
                {
                    objRptViewer.ReportName = "Invoice.rpt";
                    ReportFile = "Invoice.rpt";

                }
                else
                {
                    objRptViewer.ReportName = "InvoiceD.rpt";
                    ReportFile = "InvoiceD.rpt";
                }
                objRptViewer.ReportPath = Program.oGlobal.RptPath;
                // Declares three report parameters. The direct-print call below passes the same
                // count.
                objRptViewer.ParameterFieldCount = 3;
                objRptViewer.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                #endregion
                #region SetParameter
                // Only the first slot is filled, with the machine id. The preview path sets
                // objRptViewer.item[0] to the same value, so both paths get it as their first
                // parameter.
                string[] items = new string[10];
                items[0] = Program.oGlobal.MacId.ToString();


                #endregion
                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();

                // Preview unchecked sends the file straight to the printer through the static
                // call; checked opens the viewer window.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportFile, Program.oGlobal.RptPath, 3, items);
                }
                else
                {
                    objRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    objRptViewer.Show();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unpacks a five-field comma list "perc,rate,percId,plusMinus,suffix" into row intRow of
        /// dataGridView1. Each step takes the text before the first comma and keeps the rest. For
        /// "12.5,100,7,+,#" this sets column 31 to "12.5", column 5 to "100", column 34 to "7" and
        /// column 2 to "+".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strValue = "";

                strValue = strPerc;

                // With fewer than four commas IndexOf returns -1 and Substring throws. The catch
                // then shows and logs the error, and cells already written stay changed.
                string strPercVal = strValue.Substring(0, strValue.IndexOf(','));
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strPercVal.Length - 1);

                string strRate = strValue.Substring(0, strValue.IndexOf(','));
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strRate.Length - 1);
                Double dRate = System.Convert.ToDouble(strRate);

                string strPercID = strValue.Substring(0, strValue.IndexOf(','));
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strPercID.Length - 1);

                string strPlusMinus = strValue.Substring(0, strValue.IndexOf(',')); ;
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strPlusMinus.Length - 1);
                string strPlusMin = strValue;

                dataGridView1[31, intRow].Value = strPercVal;
                dataGridView1[5, intRow].Value = dRate.ToString();
                dataGridView1[34, intRow].Value = strPercID;
                dataGridView1[2, intRow].Value = strPlusMinus;

                // A last field of "#" leaves column 34 as the bare id. Any other last field is
                // appended, so "7" with "X" becomes "7X".
                if (strPlusMin == "#")
                {
                    dataGridView1[34, intRow].Value = strPercID;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPercID + strPlusMin;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
    #endregion
}
