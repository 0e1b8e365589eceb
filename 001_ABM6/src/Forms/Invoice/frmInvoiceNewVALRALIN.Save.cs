/*
 * Saves a sales invoice from this form and then offers to print it. btnSave_Click validates dates,
 * invoice number, sales account, item count and received amount, fills ObjInvoice through
 * Set_DataObject and passes it to Program.ObjInvoiceDL.Save with a SaveFlag of "New" or "Edit". A
 * new save resets the form and grid, an edit closes the form, and company INI settings decide
 * whether a print prompt follows, which calls Print_Invoice with the saved Id.
 * Direct_Print_AfterSave fills a report table from a saved invoice and prints or previews a report
 * chosen by flag, and ReversSetChargesPerc unpacks a comma-separated charge string into grid
 * cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using LorraTor;
using System.Data.SqlClient;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewVALRALIN : Form
        {

        /// <summary>
        /// Resets the form for the next invoice, first through the shared theme helper and then by
        /// explicitly resetting the lookup controls and text boxes this form depends on.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);

                alstcustomerNew.Clear();
                // The agent lookup is reset by id and text instead of Clear, leaving it with no
                // selection (id 0, empty text).
                alstAgent.SelId = 0;
                alstAgent.SelText = "";

                alstTrasport.Clear();
                alstDelivery.Clear();
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                // The payment-type and location combos are rebuilt from scratch on every reset, so
                // calling this repeatedly never duplicates their items, and each one ends with its
                // first item selected ("Credit Sale" and "Shop").
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // The number of bales ends at "1" after the reset, because this assignment comes
                // after the blank assignments above.
                txtNoOfBales.Text = "1";
                txtCity.Text = "";
                cmbGodwon.Items.Clear();
                cmbGodwon.Items.Add("Shop");
                cmbGodwon.Items.Add("Godown");
                cmbGodwon.Text = cmbGodwon.Items[0].ToString();
            }
            catch (Exception ex)
            {
                // Any failure is reported in the form "Err ~ <form> ~ <method>() : <message>
                // Source : <source>", shown to the user and written to the exception log, and the
                // method then returns without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the full save sequence. Each validation step shows a warning, moves focus to the
        /// offending control and returns before anything is written, so the order of checks decides
        /// which problem the user sees first.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + this.SaveFlag);
                long Id = 0;
                string blnSave = "T";
                string strMsg = "";

                strMsg = "";
                // A date is checked only when its picker is both visible and enabled, so hidden or
                // locked dates skip license validation entirely.
                if (dtpDate.Visible && dtpDate.Enabled)
                {
                    if (!MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                    {
                        MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpDate.Focus();
                        return;
                    }
                }
                strMsg = "";
                if (dtpOrderDate.Visible && dtpOrderDate.Enabled)
                {
                    if (!MyString.Validate_Date_License(dtpOrderDate.Value, ref strMsg))
                    {
                        MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpOrderDate.Focus();
                        return;
                    }
                }
                strMsg = "";
                if (dtpLrDate.Visible && dtpLrDate.Enabled)
                {
                    if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg))
                    {
                        MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }

                var list = new List<ABM6_Invoice.Defination.Invoice>();
                // Int32.Parse throws on an empty or non-numeric invoice number, and that exception
                // lands in the catch block below, which shows the error instead of a validation
                // message.
                int intVouNo = Int32.Parse(txtInvNo.Text.ToString());

                bool blnDuplicate_InvoiceNo;
                // The duplicate check combines prefix, suffix and number and also passes GvId.
                blnDuplicate_InvoiceNo = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, Int32.Parse(txtInvNo.Text.ToString()), GvId);
                if (blnDuplicate_InvoiceNo == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                long lngSalesAccId = ((AmisysItem)cmbSales.SelectedItem).Value;

                // Choosing the rate-difference or goods-return account as the sales account is
                // allowed, but only after the user confirms with Yes; any other answer returns to
                // the sales combo.
                if (lngSalesAccId == Program.oGlobal.RateDiffAcc || lngSalesAccId == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult result1 = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record",
                            "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        cmbSales.Focus();
                        return;
                    }
                }
                // ObjInvoice must be filled here before the item-count and amount checks, because
                // both checks read from it instead of from the controls.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // Example: a bill amount of 1000 with 1200 received blocks the save, while 1000
                // received against 1000 is accepted.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " +
                        Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // A new record is saved with an empty WhereCondition; the returned Id decides
                    // what follows: 9 means the bill number already exists, any other positive
                    // value is a success, and zero or less is a failure.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    Id = Program.ObjInvoiceDL.Save(ObjInvoice);
                    if (Id == 9)
                    {
                        LogMessage = "Bill No " + intVouNo + "   Already Exists " + System.Environment.NewLine;
                        LogMessage = LogMessage + " Do you want to incerement bill no from " + intVouNo + " to " + (intVouNo + 1) + " ???";

                        DialogResult result2 = MessageBox.Show(LogMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (result2)
                        {
                            case DialogResult.No:
                                {
                                    txtInvNo.Focus();
                                    return;
                                }

                            // Accepting the increment writes the next number (for example 105
                            // becomes 106) and reruns this whole handler, so every validation,
                            // including the duplicate check, is repeated for the new number; each
                            // further Yes moves the number up by one more.
                            case DialogResult.Yes:
                                {
                                    txtInvNo.Text = (intVouNo + 1).ToString();
                                    btnSave_Click(sender, e);
                                    return;
                                }
                        }
                    }
                    if (Id > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        // After a successful new save the form is cleared but stays open for the
                        // next invoice.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        blnSave = "F";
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

                    // The invoice's own IM_Id drives the update: it is copied into ItemId and used
                    // as the WhereCondition, so only that row is targeted.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Id = Program.ObjInvoiceDL.Save(ObjInvoice);
                    // A return of 9 during an edit also means the bill number is taken, but here
                    // no increment is offered; the user must change the number.
                    if (Id == 9)
                    {
                        LogMessage = "Bill No " + intVouNo + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(LogMessage);
                        this.txtInvNo.Focus();
                        return;

                    }
                    // An edit counts as successful only when Save returns more than 1, and success
                    // closes the form after clearing it.
                    if (Id > 1)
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
                    }
                }
                if (DirectFlag == "T")
                {
                    this.Close();
                }

                // When Save returned a positive Id the grid is rebuilt from no rows and no columns
                // by AddColumns, and blnGridChanged is reset regardless of the outcome.
                blnGridChanged = false;
                if (Id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                // The invoice number is refreshed after every save attempt that reaches this
                // point, whether or not it succeeded.
                Get_InvNo();
                alstcustomerNew.Focus();
                // The saved Id is kept in lngID so the print call below receives the record that
                // was just written.
                long lngID = Id;
                string PrintFlag = "InvoiceD";
         
                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // After a successful save, blnSave takes the "PrintFlag" setting from the company
                // INI under "SalesInvoiceNew", with "F" as the default. A failed save keeps "F",
                // so the print prompt appears only for a saved invoice when that setting allows it.
                if (blnSave != "F")
                {
                    blnSave = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                }
                if (blnSave != "F")
                {
                    DialogResult result1 = MessageBox.Show("Do You want to Print Invoice ",
                           "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No skips printing, closes the form when DirectFlag is "T", and
                    // returns before the end-of-method log entry is written.
                    if (result1 == DialogResult.Yes)
                    {
                    }
                    else
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    Print_Invoice(lngID);
                }
                else
                {
                    alstcustomerNew.Focus();
                }
                // A failed save skips the print prompt and only returns focus to the customer
                // lookup.
                if (blnSave == "F")
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Errors anywhere in the save sequence, including a non-numeric invoice number,
                // are shown and logged here, and nothing after the failing step runs.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the report viewer for one invoice: the viewer receives one-element arrays holding
        /// the invoice Id and a report number of 1, plus three named parameters.
        /// </summary>
        public void Print_Invoice(long PrintId)
        {

            long[] _iPrintID;
            _iPrintID = new long[1];
            List<long> _Rptids = new List<long>();

            long[] _iRPrintNo;
            _iRPrintNo = new long[1];
            _iPrintID[0] = PrintId;
            _iRPrintNo[0] = Convert.ToInt64(1);
            string PrintTax = "Y";
            ABM_6.Reports.Master.rptViewer frmV = new ABM_6.Reports.Master.rptViewer();
            frmV.ReportName = "InvoiceDReport.Rpt";
            frmV.ReportPath = Program.oGlobal.RptPath;
            // With preview unchecked the viewer is told to print directly; with preview checked
            // DirectPrint is left unset.
            if (chkPrintPreview.Checked == false)
            {
                frmV.DirectPrint = "T";
            }

            // MaxCounter1 comes from the "SalesInvoiceList" section with "20" as the default and
            // is passed as the DMFactor parameter.
            string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

            var dpl = new List<AmisysItem>();

            // HeaderVisible is always sent as "Y" and FooterName carries the company name.
            dpl.Add(new AmisysItem("HeaderVisible", 0, PrintTax, 0));
            dpl.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            dpl.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
            frmV.ParameterList = dpl;
            frmV.intid = _iPrintID;
            frmV.Rptid = _iRPrintNo;
            frmV.Show();

        }

        /// <summary>
        /// Prints a saved invoice through a report table: the table is emptied, refilled from the
        /// invoice with Id, and then printed or previewed with a report chosen by PrintFlag.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // Delete_rpt_invoice is called with 0 before the insert so the report reads only
                // rows for this invoice.
                int i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strReportName = "";
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", "", PrintFlag, 'Y');
                ABM_6.Reports.Master.rptViewerCustomer frmViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                // Only "Challan", "Transport", "Invoice" and "InvoiceD" select a report; any other
                // flag leaves strReportName empty and the viewer's ReportName unset.
                if (PrintFlag == "Challan")
                {
                    frmViewer.ReportName = "ChallanNew.rpt";
                    strReportName = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    frmViewer.ReportName = "Transport.rpt"; strReportName = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    frmViewer.ReportName = "Invoice.rpt"; strReportName = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    frmViewer.ReportName = "InvoiceD.rpt"; strReportName = "InvoiceD.rpt";
                }
                frmViewer.ReportPath = Program.oGlobal.RptPath;
                frmViewer.ParameterFieldCount = 3;

                frmViewer.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");

                // Only the first of the ten report items is filled, with this machine's MacId, and
                // three parameter fields are declared for the report.
                string[] strItem = new string[10];
                strItem[0] = Program.oGlobal.MacId.ToString();

                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();
                // Unchecked preview sends the report straight to the printer through the static
                // helper; checked preview shows the viewer with the same MacId value in its first
                // item.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, strItem);
                }
                else
                {
                    frmViewer.item[0] = Program.oGlobal.MacId.ToString();
                    frmViewer.Show();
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
        /// Unpacks a comma-separated charge string into row intRow of the grid. The string needs at
        /// least four commas: four leading fields go to columns 31, 5, 34 and 2, and the remainder
        /// after the fourth comma is a suffix for column 34.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";
                str = strPerc;
                // Each step takes the text before the next comma, then cuts the string to what
                // follows it; the Substring length works because the field just taken ends right
                // at that comma. Example: "A,2.5,101,X,#" gives "A", then "2.5,101,X,#".
                string str1 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - str1.Length - 1);

                string str2 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - str2.Length - 1);
                double dbl1 = Convert.ToDouble(str2);

                string strChAccNo = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strChAccNo.Length - 1);

                // With fewer than four commas, IndexOf returns -1 and Substring throws, so the
                // grid row is left partly updated and the error is shown.
                string str4 = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - str4.Length - 1);
                string strChPercTmp = str;


                dataGridView1[31, intRow].Value = str1;
                dataGridView1[5, intRow].Value = dbl1.ToString();
                dataGridView1[34, intRow].Value = strChAccNo;
                dataGridView1[2, intRow].Value = str4;


                // Tracing "A,2.5,101,X,#": column 31 gets "A", column 5 gets "2.5", column 2 gets
                // "X", and since the remainder is "#", column 34 stays "101"; a remainder of "7"
                // would make column 34 "1017".
                if (strChPercTmp == "#")
                {
                    dataGridView1[34, intRow].Value = strChAccNo;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strChAccNo + strChPercTmp;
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
}
