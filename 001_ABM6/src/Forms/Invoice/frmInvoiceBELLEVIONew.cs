/*
 * Validates and saves a sales invoice entered on this form, then optionally prints a delivery
 * challan for it. btnSave_Click checks the customer, the display name, three dates, that the
 * invoice number is unique and the sales account choice. It then has Set_DataObject fill
 * ObjInvoice, checks its items and amounts, and passes it to Save_BELLEVIO under a "New" or "Edit"
 * flag. After a new save it rebuilds the grid and, if the company INI enables printing, hands the
 * returned id to Print_Invoice1, which opens a report viewer. ReversSetChargesPerc splits one
 * comma-separated charge string into cells of a single grid row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIONew : Form
    {
        /// <summary>
        /// Each check shows a message and returns before anything is saved, so the order of the
        /// checks decides which message the user sees first. Any exception thrown anywhere in the
        /// method, including parse failures, ends up in the catch block at the bottom.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // Holds the result of Save_BELLEVIO and stays 0 unless a save runs. The grid reset
                // further down only happens when this value is above 0.
                long IM_BillRefId = 0;
                string strSuccess = "T";

                // Only an empty selection text counts as missing. Whitespace passes this check.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }
                else if (txtDisplayName.Text == "")
                {
                    MessageBox.Show("Please Enter Display Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtDisplayName.Focus();
                    return;
                }
                string strValidationLog = "";
                // On failure, Validate_Date_License fills strValidationLog with the message that
                // is shown. The log is reset to "" before each of the three calls so that an
                // earlier message does not carry over.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strValidationLog))
                {
                    MessageBox.Show(strValidationLog, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }

                strValidationLog = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strValidationLog))
                {
                    MessageBox.Show(strValidationLog, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }

                strValidationLog = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strValidationLog))
                {
                    MessageBox.Show(strValidationLog, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }

                System.Collections.Generic.List<ABM6_Invoice.Defination.Invoice> InvoiceDetailRec = new System.Collections.Generic.List<ABM6_Invoice.Defination.Invoice>();

                #region Duplicate Invoice No 

                // Int32.Parse throws on empty or non-numeric text, and the catch block reports it.
                // IntInvoiceNo is kept for the increment prompt after a save returns 9.
                int IntInvoiceNo = Int32.Parse(txtInvNo.Text.ToString());
                // The current GvId is passed along with the prefix, suffix and number, so the
                // duplicate test also depends on which record the form holds.
                bool IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, Int32.Parse(txtInvNo.Text.ToString()), this.GvId);
                if (IsDuplicate == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~ Record No is  Already Exist" + txtPrefix.Text + "-" + txtInvNo.Text.ToString());
                    txtInvNo.Focus();
                    return;
                }
                #endregion

                #region Sales Account
                // A null SelectedValue throws here and is reported by the catch block. Picking the
                // rate-difference or goods-return account is allowed only after the user answers
                // Yes.
                long salesGroupId = Convert.ToInt64(cmbSales.SelectedValue.ToString());

                if (salesGroupId == Program.oGlobal.RateDiffAcc || salesGroupId == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult msgsalesave = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msgsalesave == DialogResult.No)
                    {
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   You are Not Selected SalesAccount. You Want To Save this Record : NO");
                        cmbSales.Focus();
                        return;
                    }
                }
                #endregion
                // Set_DataObject must run before the item count and amount checks, because those
                // read ObjInvoice, which it fills. A false return aborts the save silently at this
                // point.
                if (!Set_DataObject()) { return; } //Set Data Object 


                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // A zero bill amount is saved only if the user confirms.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult msgSave = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msgSave == DialogResult.No)
                    {
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Do You want to  allow Save Zero BillAmt ? : NO");
                        return;
                    }
                }

                // Only a received amount strictly above the bill amount is rejected. For example,
                // with a bill of 1000, a received amount of 1200 stops the save and 1000 passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Only "New" and "Edit" run a save. Any other value skips both branches with
                // IM_BillRefId still 0, so the grid is not reset, but Get_InvNo and the print
                // prompt still run.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition goes with the "New" flag. The edit branch sets it to
                    // the record's id instead.
                    ObjInvoice.WhereCondition = "";
                    IM_BillRefId = Program.ObjInvoiceDL.Save_BELLEVIO(this.ObjInvoice, "SalesGInvoiceNew");

                    // Save_BELLEVIO returning 9 is taken to mean the bill number already exists. This
                    // is checked before the "> 0" success test, because 9 would otherwise count as
                    // a saved record.
                    if (IM_BillRefId == 9)
                    {
                        string plresdefs = "Bill No " + IntInvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                        plresdefs += " Do you want to incerement bill no from " + IntInvoiceNo.ToString() + " to " + (IntInvoiceNo + 1).ToString() + " ???";
                        DialogResult msgSave11 = MessageBox.Show(plresdefs, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (msgSave11)
                        {
                            case DialogResult.Yes:
                                {
                                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~ " + plresdefs + " User Select : Yes");
                                    // If bill 105 exists and the user answers Yes, the number
                                    // becomes 106 and the whole handler runs again, repeating
                                    // every validation. This can chain until a free number is
                                    // found. The return keeps the outer call from going on once
                                    // the nested call finishes.
                                    txtInvNo.Text = (IntInvoiceNo + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                                }
                            case DialogResult.No:
                                {
                                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~ " + plresdefs + " User Select : NO");
                                    txtInvNo.Focus();
                                    return;
                                }
                        }
                    }
                    // In new mode success does not close the form. After Clear_Controls, execution
                    // falls through to the grid reset and print steps below.
                    if (IM_BillRefId > 0)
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
                        strSuccess = "F";
                        return;
                    }

                }
                else if (SaveFlag == "Edit")
                {
                    Program.oGlobal.objLog.WriteLog(EditLogString);
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }

                    // GvId takes the saved record's id. The id is concatenated into the filter,
                    // giving for example "IM_Id=42" for id 42.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    IM_BillRefId = Program.ObjInvoiceDL.Save_BELLEVIO(this.ObjInvoice, "SalesGInvoiceNew");

                    // Unlike new mode, edit mode offers no automatic increment when 9 comes back.
                    // It only shows the message and returns to the number field.
                    if (IM_BillRefId == 9)
                    {
                        string plresdefs = "Bill No " + IntInvoiceNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(plresdefs);
                        txtInvNo.Focus();
                        return;
                    }
                    // In edit mode, as in new mode, any result above 0 counts as success.
                    if (IM_BillRefId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~" + " Now Form is Redirect To InvoiceList");

                        // Closing the form in edit mode ends the method, so the grid reset and
                        // print steps below do not run on the closed form.
                        this.Close();
                        return;
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strSuccess = "F";
                        return;
                    }
                }

                // Only a successful new-mode save reaches this point, so the grid is marked
                // unchanged after that save.
                blnGridChanged = false;

                #region For Row Clear
                if (IM_BillRefId > 0)
                {
                    // Columns are cleared as well as rows, so AddColumns must rebuild them. The
                    // fixed column indexes used by ReversSetChargesPerc depend on that layout.
                    dataGridView1.Rows.Clear(); dataGridView1.Columns.Clear();
                    AddColumns();
                }
                Get_InvNo();
                alstcustomerNew.Focus();
                #endregion

                #region Print Invoice

                // The id returned by the save becomes the report's record parameter.
                Int64 MaxInvoiceNo = IM_BillRefId;

                string strPF = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");

                // The default "F" means a missing key turns printing off. Any value other than "F"
                // brings up the print prompt.
                string strPrintFlagRecord = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (strPrintFlagRecord != "F")
                {
                    DialogResult msgPrintInvoice = MessageBox.Show("Do You want to Print Challan ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msgPrintInvoice == DialogResult.Yes)
                    {
                        Print_Invoice1(MaxInvoiceNo.ToString());
                       
                    }
                    else
                    {
                        // Declining to print closes the form only when DirectFlag is "T". Either
                        // way this return skips the "End" log line.
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                if (strPrintFlagRecord == "F")
                {
                    alstcustomerNew.Focus();
                }
                alstcustomerNew.Focus();

                #endregion


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // This point is reached after printing, or when printing is off. A form opened
                // with DirectFlag "T" closes after a single save.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // The message names the form and the method, and it is both shown to the user and
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a rptViewer for DeliveryChallanReport.Rpt from the configured report path. With
        /// preview unchecked, DirectPrint is set to "T". Otherwise it is left at the viewer's own
        /// default. DMFactor comes from the ChallanList MaxCounter1 INI key and falls back to "20"
        /// when the key is absent.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {

            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~ start");


            ABM_6.Reports.Master.rptViewer Objrptviewr = new ABM_6.Reports.Master.rptViewer();
            string HeaderVisible = "Y";
          
            Objrptviewr.ReportName = "DeliveryChallanReport.Rpt";
            Objrptviewr.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                Objrptviewr.DirectPrint = "T";
            }
            string mxctr1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> pList = new List<AmisysItem>();

            // Parameters are passed by name, so these names must match the report's parameter
            // names. HeaderVisible is always "Y" here.
            pList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
          
            pList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
            pList.Add(new AmisysItem("DMFactor", 0, mxctr1, 0));
            pList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

            Objrptviewr.ParameterList = pList;
            Objrptviewr.Show();

            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~ End");
        }
        /// <summary>
        /// Expects at least five comma-separated fields: percent, value, amount, the amount held as
        /// "Nated", and group name. Everything after the fourth comma, including any further
        /// commas, becomes the group name. With fewer than four commas, IndexOf returns -1,
        /// Substring throws, and the catch block shows the error.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strI = "";
                strI = strPerc;

                string strChrPerc = strI.Substring(0, strI.IndexOf(','));
                // Each step cuts off the field just read plus its comma. For example,
                // "P,12.5,300,N,#" leaves "12.5,300,N,#", then "300,N,#", then "N,#", then "#".
                strI = strI.Substring(strI.IndexOf(',') + 1, strI.Length - strChrPerc.Length - 1);
                string strChrVal = strI.Substring(0, strI.IndexOf(','));
                double SF__C_Per = Convert.ToDouble(strChrVal);
                strI = strI.Substring(strI.IndexOf(',') + 1, strI.Length - strChrVal.Length - 1);
                string strChrAmt = strI.Substring(0, strI.IndexOf(','));
                strI = strI.Substring(strI.IndexOf(',') + 1, strI.Length - strChrAmt.Length - 1);
                string strChrGrpName;
                string strChrAmtNated = strI.Substring(0, strI.IndexOf(','));
                strI = strI.Substring(strI.IndexOf(',') + 1, strI.Length - strChrAmtNated.Length - 1);
                strChrGrpName = strI;

                // These fixed column indexes assume the layout built by AddColumns.
                dataGridView1[31, intRow].Value = strChrPerc;
                dataGridView1[5, intRow].Value = SF__C_Per.ToString();
                dataGridView1[34, intRow].Value = strChrAmt;
                dataGridView1[2, intRow].Value = strChrAmtNated;
                // A group name of "#" leaves the amount on its own. Any other name is appended to
                // it, so amount "300" with group "Sales" becomes "300Sales".
                if (strChrGrpName == "#")
                {
                    dataGridView1[34, intRow].Value = strChrAmt;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strChrAmt + strChrGrpName;
                }
            }
            catch (Exception ex)
            {
                // As in the save handler, parse errors here are shown to the user and logged
                // rather than rethrown, so the row may be left partly filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
