/*
 * Saves a VAT sales invoice from the form and can then print it. The save button first checks
 * three dates, the invoice number, the sales account, the item list and the received amount, and
 * stops at the first check that fails. It then loads the form into ObjInvoice and saves it through
 * Program.ObjInvoiceDL, either as a new record or as an update. A second INI read decides whether
 * to offer printing. Printing asks for report types in a modal form and opens one or two report
 * viewers with the same parameters. ReversSetChargesPerc is separate from this flow: it splits a
 * comma-separated charge string into cells of one grid row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Reports;
using Weldano;
using System.Linq.Expressions;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceVAT : Form
    {
        /// <summary>
        /// Each failed check shows a message, moves focus to the control at fault and returns
        /// before anything is saved. Any exception, such as a non-numeric invoice number in
        /// int.Parse, goes to the catch at the end, which shows and logs it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                long lRetVal = 0;

                // "T" means the save went through; either save branch sets it to "F" on failure.
                // The print section tests it after the save.
                string strDlgRes = "T";
                // Validate_Date_License writes its message into this through ref. It is reset
                // before each date so an earlier message does not carry over.
                string strRes = "";
                #region Validations
                if (!LorraTor.MyString.Validate_Date_License(this.dtpDate.Value, ref strRes))
                {
                    MessageBox.Show(strRes, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.dtpDate.Focus();
                    return;
                }

                strRes = "";
                if (!LorraTor.MyString.Validate_Date_License(this.dtpChallanDate.Value, ref strRes))
                {
                    MessageBox.Show(strRes, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.dtpChallanDate.Focus();
                    return;
                }


                strRes = "";
                if (!LorraTor.MyString.Validate_Date_License(this.dtpLrDate.Value, ref strRes))
                {
                    MessageBox.Show(strRes, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.dtpLrDate.Focus();
                    return;
                }
            
                #endregion

                List<ABM6_Invoice.Defination.Invoice> objList = new List<ABM6_Invoice.Defination.Invoice>();

                // The number is parsed once here and kept for the "already exists" messages. If
                // the text is not a number, the exception skips every later step.
                int intBillNo = int.Parse(this.txtInvNo.Text.ToString()); 

                // The number is checked together with the prefix, suffix and GvId before
                // Set_DataObject runs, so a clash is caught before the invoice object is built.
                bool checkDuplicateRecord = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(this.txtInvNo.Text.ToString()), GvId);
                if (checkDuplicateRecord)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvNo.Focus();
                    return;
                }  

                long lSalesId = long.Parse(cmbSales.SelectedValue.ToString());
                // If the chosen account is the rate-difference account or the goods-return
                // account, the user must confirm. Answering No returns without saving.
                if (lSalesId == Program.oGlobal.RateDiffAcc || lSalesId == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult result = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No) { cmbSales.Focus(); return; }
                }

                // ObjInvoice has to be filled here, because the item count and amount checks below
                // read it.
                Set_DataObject();

                
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbGroup.Focus();
                    return;
                }

                // Example: a bill amount of 1000 with 1200 received is refused, while an equal
                // amount is allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstcustomerNew.Focus();
                        return;
                    }
                    // A new record gets an empty WhereCondition. The Edit branch fills it to pick
                    // the row to update.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    lRetVal = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // Save returning 9 is treated as a bill number clash, as the message shows.
                    // Yes puts the next number in the box and runs this handler again from the
                    // start, so every check and the duplicate test run again on that number. The
                    // nested call does its own clearing and printing, and this call returns at
                    // once. Example: 57 becomes 58, and if 58 also returns 9, the user is asked
                    // again about 59.
                    if (lRetVal == 9)
                    {
                        String msg = "Bill No " + intBillNo.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + intBillNo.ToString() + " to " + (intBillNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                this.txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                this.txtInvNo.Text = (intBillNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }


                    // Any positive return counts as success here and clears the form for the next
                    // invoice.
                    if (lRetVal > 0)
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
                        strDlgRes = "F";
                    }

                   
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstcustomerNew.Focus();
                        return;
                    }
                    // ItemId keeps the record's id for the update. The where condition below
                    // targets the row whose IM_Id matches it.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lRetVal = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // In edit mode a clash offers no renumbering. The user is told and must change
                    // the number.
                    if (lRetVal == 9)
                    {
                        String msg = "Bill No " + intBillNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(msg);
                        this.txtInvNo.Focus();
                        return;
                    }


                    // In this branch the update counts as successful only when Save returns more
                    // than 1. A return of exactly 1 is reported as "not updated". On success the
                    // form is cleared and closed, but the code after this if block still runs.
                    if (lRetVal > 1)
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
                        strDlgRes = "F";
                        
                    }
                }
                // Get_InvNo and resetting blnGridChanged run whether or not the save succeeded.
                Get_InvNo();
                blnGridChanged = false;
                // The grid is emptied and its columns rebuilt only on a positive return, so the
                // lines of a failed save stay on screen for correction.
                if (lRetVal > 0)
                {
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();
                    this.AddColumns();
                }
                alstcustomerNew.Focus();

                // The value Save returned is used as the record id passed to printing.
                long longIds = lRetVal;
                // prnFlag is shown in the print question and passed to printing. It does not
                // decide whether printing happens.
                string prnFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                #region MultiSelect Print

                // A failed save keeps the "F" set above. Otherwise the value read here decides
                // whether the print question appears.
                if (strDlgRes != "F") strDlgRes = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (strDlgRes != "F")
                {
                    // Answering No skips printing, closes the form if DirectFlag is "T", and
                    // returns before the end-of-method log line.
                    DialogResult result = MessageBox.Show("Do You want to Print " + prnFlag, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    Direct_Print_AfterSave(longIds, prnFlag);
                }
                else
                {
                    alstcustomerNew.Focus();
                }

                #endregion

                // DirectFlag "T" closes the form after printing too, so a form opened in this mode
                // does not stay open after a save.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                if (strDlgRes == "F")
                {
                    this.alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user for the report types and prints the saved invoice with one or two report
        /// viewers. Each viewer gets the same five parameters.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {

                #region Single Print

                // strIds1 holds the id just saved. strIds2 is filled with whatever ids the
                // selection form returns.
                string strIds1 = Id.ToString();
                string strIds2 = "";

                frmInvoiceMultiTypeNew objInvPrint = new frmInvoiceMultiTypeNew();
                objInvPrint.SectionName = "SalesInvoiceList";
                // ShowDialog blocks until the selection form closes, and its item, Ids and
                // ReportNameInvoice values are read only after that. An empty item array means
                // nothing was chosen, and the method returns without printing.
                objInvPrint.ShowDialog();
                itemType = objInvPrint.item;
                strIds2 = objInvPrint.Ids;
                ReportNameInvoice = objInvPrint.ReportNameInvoice;

                if (itemType.Length == 0)
                { return; }

                int MultiType_Counter = itemType.Length;

                string HeaderVisible = "Y";
                ABM_6.Reports.Master.rptViewer objPrint = new ABM_6.Reports.Master.rptViewer();
                // The first viewer always uses the first report name, with ".rpt" appended.
                objPrint.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                // ReportName takes the second report name when there is one. It is then compared
                // with the first viewer's name to choose between one viewer and two.
                string ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                if (ReportNameInvoice.Length > 1)
                {
                    ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // This branch runs with one report name, or with two identical ones. Example: a
                // single name "Inv" gives "Inv.rpt" on both sides, so a single viewer opens.
                if (ReportName == objPrint.ReportName)
                {
                    objPrint.ReportPath = Program.oGlobal.RptPath;
                    // With preview unchecked, DirectPrint "T" is set on the viewer. The same test
                    // is repeated for the second viewer.
                    if (chkPrintPreview.Checked == false)
                    { objPrint.DirectPrint = "T"; }

                    // The value read from key MaxCounter1 of section SalesInvoiceList, with "20"
                    // passed as the last argument, becomes the DMFactor parameter.
                    string dmf = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> listParamValue = new List<AmisysItem>();
                    // AmisysItem(string _name, long _LongValue, string _SringValue, double _DoubleValue)

                    listParamValue.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));

                    listParamValue.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    listParamValue.Add(new AmisysItem("DMFactor", 0, dmf, 0));

                    listParamValue.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    listParamValue.Add(new AmisysItem("strIds2", 0, strIds2, 0));


                    objPrint.ParameterList = listParamValue;
                    objPrint.Show();
                }
                else
                {

                    objPrint.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    { objPrint.DirectPrint = "T"; }

                    string dmf = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> listParamValue = new List<AmisysItem>();
                    // AmisysItem(string _name, long _LongValue, string _SringValue, double _DoubleValue)

                    listParamValue.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));

                    listParamValue.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    listParamValue.Add(new AmisysItem("DMFactor", 0, dmf, 0));

                    listParamValue.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    listParamValue.Add(new AmisysItem("strIds2", 0, strIds2, 0));


                    objPrint.ParameterList = listParamValue;
                    objPrint.Show();


                    // A new viewer object is used here, so the first one stays open with its own
                    // report and parameters.
                    objPrint = new ABM_6.Reports.Master.rptViewer();

                    objPrint.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    objPrint.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                    { objPrint.DirectPrint = "T"; }

                    dmf = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                    listParamValue = new List<AmisysItem>();
                    // AmisysItem(string _name, long _LongValue, string _SringValue, double _DoubleValue)

                    listParamValue.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));

                    listParamValue.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                    listParamValue.Add(new AmisysItem("DMFactor", 0, dmf, 0));

                    listParamValue.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    listParamValue.Add(new AmisysItem("strIds2", 0, strIds2, 0));


                    objPrint.ParameterList = listParamValue;
                    objPrint.Show();


                }



                #endregion

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc into five comma-separated fields and writes them into row intRow of
        /// dataGridView1. Example: "X,5,10,200,#" gives "X" in column 31, "5" in column 5, "10" in
        /// column 2... more precisely "200" in column 2, and "10" in column 34. A last field of "%"
        /// instead of "#" would make column 34 "10%".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strPerc1 = "";
                strPerc1 = strPerc;
                // Each step takes the text before the next comma as a field. The rest after that
                // comma is kept, since the original length minus the field and its comma is
                // exactly what follows it. With fewer than four commas IndexOf returns -1,
                // Substring throws, and the catch shows and logs the error.
                string strType = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - strType.Length - 1);

                string strppercent = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - strppercent.Length - 1);
                double pamt = Convert.ToDouble(strppercent);

                string spamt = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - spamt.Length - 1);

                string stramt = strPerc1.Substring(0, strPerc1.IndexOf(','));

                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - stramt.Length - 1);
                // Everything after the fourth comma, including any further commas, is kept as the
                // fifth field.
                string strst = strPerc1;

                dataGridView1[31, intRow].Value = strType;
                dataGridView1[5, intRow].Value = pamt.ToString();
                dataGridView1[34, intRow].Value = spamt; dataGridView1[2, intRow].Value = stramt;

                // "#" in the fifth field means the third field goes into column 34 on its own. Any
                // other value is appended to it.
                if (strst == "#")
                {
                    dataGridView1[34, intRow].Value = spamt;
                }
                else
                {
                    dataGridView1[34, intRow].Value = spamt + strst;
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
