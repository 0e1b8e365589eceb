/*
 * Handles saving a sales invoice from the form and the printing offered after it. The save handler
 * first checks, in order: the three dates, the invoice number, the sales account, the item list
 * and the received amount. Each failed check stops the save at its own warning. It then calls
 * Set_DataObject to fill ObjInvoice, and Program.ObjInvoiceDL.Save writes the invoice as new or as
 * an update, depending on SaveFlag. The value Save returns drives the rest: the duplicate-number
 * retry, the success or failure message, the grid reset, and the Id passed to
 * Direct_Print_AfterSave. ReversSetChargesPerc unpacks a comma-separated charge string into cells
 * of dataGridView1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVONew : Form
    {
        /// <summary>
        /// Any exception thrown in the handler is caught at the end, shown in a message box and
        /// written to the exception log. A non-numeric txtInvNo or an empty cmbSales selection
        /// therefore ends the save with that error message rather than a validation warning.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                long lngResult = 0;
                string Flag = "T";
                string tmpString = "";

                // Validate_Date_License fills tmpString with the reason when a date fails. The
                // message is shown and focus moves to the failing picker. The three pickers are
                // checked in turn, and only the first failure is reported.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref tmpString))
                {
                    MessageBox.Show(tmpString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                
                // tmpString is emptied before each check so one date's message is not carried into
                // the next one.
                tmpString = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref tmpString))
                {
                    MessageBox.Show(tmpString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                tmpString = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref tmpString))
                {
                    MessageBox.Show(tmpString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                
                List<ABM6_Invoice.Defination.Invoice> lst = new List<ABM6_Invoice.Defination.Invoice>();

                // A non-numeric invoice number makes int.Parse throw here, which jumps to the
                // catch block. The parsed value is reused below to build the "already exists" text
                // and the next number offered.
                int InvNo = int.Parse(txtInvNo.Text.ToString());

                // The duplicate test uses prefix, suffix, number and GvId together. The same
                // number under a different prefix or suffix is not flagged.
                bool IsDuplicateRecord = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (IsDuplicateRecord == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;

                }

                long lngSales;
                lngSales = long.Parse(cmbSales.SelectedValue.ToString());

                // When the chosen sales account equals either configured special account, the user
                // must confirm before the save goes on. Answering No returns to the combo box.
                if (lngSales == Program.oGlobal.RateDiffAcc || lngSales == Program.oGlobal.GoodsReturnAcc)
                {

                    DialogResult dr = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        cmbSales.Focus();
                        return;
                    }
                }

                // Set_DataObject must run before the next two checks, because they read the item
                // list and amounts from ObjInvoice.
                Set_DataObject();

                // An invoice with no item lines is never saved.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;

                }

                // Received Amt should be not get greter then Invoice Bill Amount.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // SaveFlag picks the path. A value other than "New" or "Edit" skips saving and
                // leaves lngResult at 0, so no grid reset happens further down.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;

                    }


                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    lngResult = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // A result of 9 means Save found the bill number already in use. Choosing Yes
                    // writes InvNo + 1 into txtInvNo and calls this handler again, which reruns
                    // every check with the new number. For example, 105 taken leads to 106, and
                    // this repeats until a free number is found or the user answers No.
                    if (lngResult == 9)
                    {

                        string Message = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        Message += " Do you want to incerement bill no from " + InvNo.ToString() + " to " + (InvNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(Message, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                txtInvNo.Text = (InvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    // In the new path any positive result counts as saved, and the controls are
                    // cleared for the next invoice.
                    if (lngResult > 0)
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
                        Flag = "F";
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

                    // ItemId keeps the Id of the invoice being edited.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is limited to the row whose IM_Id equals the loaded invoice's Id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngResult = Program.ObjInvoiceDL.Save(ObjInvoice);

                    // In edit mode a taken bill number is only reported, with no offer to
                    // increment it.
                    if (lngResult == 9)
                    {
                        string Message = "Bill No " + InvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(Message);
                        txtInvNo.Focus();
                        return;
                    }

                    // In the edit path only results above 1 count as updated, so a result of 1
                    // takes the "not updated" branch. A successful update also closes the form.
                    if (lngResult > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Flag = "F";
                    }
                }

                // Get_InvNo runs after either path, whether or not the save succeeded.
                Get_InvNo();

                blnGridChanged = false;

                // The grid columns are rebuilt only after a positive save result, so a failed save
                // keeps the user's rows for correction.
                if (lngResult > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();


                // The Save result is used as the invoice Id passed to printing.
                long LastInsertedInvoice = lngResult;
                // strPrintFlag is both the text in the print prompt and the value handed to
                // Direct_Print_AfterSave, and it defaults to "InvoiceD".
                string strPrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // After a successful save, Flag takes the same PrintFlag key with default "F"; a
                // failed save keeps its "F", so printing is offered only for a saved invoice.
                if (Flag != "F") Flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (Flag != "F")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Print " + strPrintFlag, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Declining to print returns at once. The form closes first when DirectFlag is
                    // "T", and the later close and focus steps are skipped.
                    if (dr == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            Close();
                        }

                        alstcustomerNew.Focus();
                        return;
                    }
                    // When the user agrees, the report picker and viewers open before the form is
                    // closed.
                    Direct_Print_AfterSave(LastInsertedInvoice, strPrintFlag);
                }
                else
                {
                    alstcustomerNew.Focus();
                }

                // When DirectFlag is "T", the form closes after any printing, as well as after a
                // failed save or a disabled print flag.
                if (DirectFlag == "T")
                {
                    Close();
                }

                
                
                if (Flag == "F")
                {
                    alstcustomerNew.Focus();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // The log line joins the form name, the method name, the exception message and its
                // source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }//Button Save Click
        
        /// <summary>
        /// Prints the saved invoice. SectionName "SalesInvoiceList" is set on
        /// frmInvoiceMultiTypeNew, which is shown as a modal dialog, and its item, Ids and
        /// ReportNameInvoice results are read after it closes. The saved Id is passed as strIds1
        /// and the picker's Ids as strIds2. Errors are shown and logged, and never rethrown to the
        /// save handler.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                string SPara1 = Id.ToString();
                string SPara2 = "";

                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew oFrm = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                oFrm.SectionName = "SalesInvoiceList";
                oFrm.ShowDialog();
                itemType = oFrm.item;
                SPara2 = oFrm.Ids;
                ReportNameInvoice = oFrm.ReportNameInvoice;
                // An empty item selection from the picker ends printing without opening any
                // report.
                if (itemType.Length == 0)
                {
                    return;
                }


                int Cnt = itemType.Length;
                ABM_6.Reports.Master.rptViewer RptViewer = new ABM_6.Reports.Master.rptViewer();
                string strHeaderVisible = "Y";
                // Report names come without an extension, so ".rpt" is appended. An empty
                // ReportNameInvoice array throws here and lands in the catch block.
                RptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string strSecondReport = ReportNameInvoice[0].ToString() + ".rpt";
                // strSecondReport starts equal to the first name, so a single-name array falls
                // into the one-viewer branch below.
                if (ReportNameInvoice.Length > 1)
                {
                    strSecondReport = ReportNameInvoice[1].ToString() + ".rpt";
                }
                // Equal names open one viewer. Different names open two viewers with the same
                // parameters, for example ["A","B"] shows A.rpt and then B.rpt, while ["A"] or
                // ["A","A"] shows only A.rpt.
                if (strSecondReport == RptViewer.ReportName)
                {
                    RptViewer.ReportPath = Program.oGlobal.RptPath;

                    // When Print Preview is unchecked, the viewer is told to print directly.
                    if (chkPrintPreview.Checked == false) { RptViewer.DirectPrint = "T"; }

                    // MaxCounter1 is read from the company INI with default "20" and passed to the
                    // report as DMFactor.
                    string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                    List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                    ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible));
                    ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
                    ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter));
                    ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, SPara1));
                    ParameterList.Add(new Weldano.AmisysItem("strIds2", 0, SPara2));

                    RptViewer.ParameterList = ParameterList;
                    RptViewer.Show();
                }
                else
                {
                    RptViewer.ReportPath = Program.oGlobal.RptPath;

                    if (chkPrintPreview.Checked == false) { RptViewer.DirectPrint = "T"; }

                    string MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                    List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                    ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible));
                    ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
                    ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter));
                    ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, SPara1));
                    ParameterList.Add(new Weldano.AmisysItem("strIds2", 0, SPara2));

                    RptViewer.ParameterList = ParameterList;
                    RptViewer.Show();

                    // A new viewer instance is created for the second report, and it gets the same
                    // path, direct-print setting and parameter values as the first.
                    RptViewer = new ABM_6.Reports.Master.rptViewer();
                    RptViewer.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    RptViewer.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false) { RptViewer.DirectPrint = "T"; }
                    MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                    ParameterList = new List<Weldano.AmisysItem>();
                    ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible));
                    ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
                    ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter));
                    ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, SPara1));
                    ParameterList.Add(new Weldano.AmisysItem("strIds2", 0, SPara2));

                    RptViewer.ParameterList = ParameterList;
                    RptViewer.Show();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Unpacks strPerc, expected as five comma-separated parts, into row intRow of
        /// dataGridView1. For example, "12,5.5,GST,Freight,%" writes "12" to column 31, "5.5" to
        /// column 5, "Freight" to column 2 and "GST%" to column 34. Fewer than four commas makes
        /// IndexOf return -1, Substring throws, and the error is shown and logged.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string s = "";
                s = strPerc;
                // Each step takes the text before the next comma. It then keeps the remainder
                // after that comma, whose length is the current length minus the taken part minus
                // one.
                string S4 = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - S4.Length - 1);

                string Per = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - Per.Length - 1);
                // Per is parsed with the current culture and written back through ToString. A
                // value such as "5.50" is therefore stored as "5.5".
                double intPer = Convert.ToDouble(Per);

                string strTag = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - strTag.Length - 1);

                string symbol;

                string Desc = s.Substring(0, s.IndexOf(','));
                s = s.Substring(s.IndexOf(',') + 1, s.Length - Desc.Length - 1);
                // symbol is the whole remaining text, so any further commas stay in it.
                symbol = s;

              
                    dataGridView1[31, intRow].Value = S4;
                    dataGridView1[5, intRow].Value = intPer.ToString();
                    dataGridView1[34, intRow].Value = strTag;
                    dataGridView1[2, intRow].Value = Desc;
                    // The marker "#" means no symbol, so column 34 keeps only the tag. Any other
                    // symbol is appended to the tag, which replaces the tag-only value written
                    // just above.
                    if (symbol == "#")
                    {
                        dataGridView1[34, intRow].Value = strTag;
                    }
                    else
                    {
                        dataGridView1[34, intRow].Value = strTag + symbol;
                    }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
