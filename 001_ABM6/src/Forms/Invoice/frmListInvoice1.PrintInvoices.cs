/*
 * Prints invoices, delivery challans, transport and packing-slip reports for the rows ticked in
 * dataGridView1, and builds SMS texts for those invoices. The print methods gather the IM_Id of
 * each checked row and clear the report staging data with Delete_rpt_invoice. They then stage
 * every invoice with InsertData_FromInvoice_ToRptInvoice and hand the report name and the machine
 * id (item[0]) to rptViewerCustomer, which prints directly or opens a preview. btnPrint_Click
 * picks a print action from the text of cmbPrintList, and the KeyPress handlers keep the amount
 * and day boxes numeric. The SMS methods join the selected ids into a comma list for
 * ReadAll_SelectedCustomerNum and fill an "@"-token template for each returned invoice. Each
 * filled text is either written to a CSV file or passed to Send_Message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;

using ABM_6.Reports.Master;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice1 : Form
    {
        #region Methods
        /// <summary>
        /// Prints every checked row, hidden or not, and for invoices produces one print or preview
        /// per report name chosen in the type dialog. Order matters: collect ids, stop if none,
        /// clear staging, ask for copy types, insert staging rows, then print. The fields itemType
        /// and ReportNameInvoice carry the dialog choice into the print loop. With InvTypeOption
        /// other than "T" they keep the values left by an earlier call.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count ;
                string InvType = "";
                string RType = "";
                List<long> lstrtn= new List<long>();
                DataGridViewRow dgrow = new DataGridViewRow();
                dgrow = dataGridView1.CurrentRow;
                // intRow records the grid's current row; with no current row, dgrow is null, this
                // line throws, and the catch below shows and logs the error.
                intRow = dgrow.Index;
                // Column 0 is the tick box; Convert.ToBoolean returns false for a null cell value,
                // so rows never ticked count as unchecked.
                for (int i = 0; i <= intCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        lstrtn.Add(long.Parse(dataGridView1["IM_Id",i].Value.ToString()));

                    }
                    else
                    {
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", dgrow.Index].Value.ToString());
                    }

                }
                int rcnt= lstrtn.Count ;
                // With nothing ticked the method stops here, before the staging data is touched or
                // any dialog opens.
                if (rcnt == 0  )
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Runs once, ahead of all InsertData_FromInvoice_ToRptInvoice calls for this print
                // job.
                int cnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objRow = new ABM6_Invoice.Defination.Invoice();
                
                // The 'T' start value never reaches an insert: the loop below runs at least once
                // (rcnt > 0) and each pass sets 'Y' or 'N' from chkWithAddress.
                char  printCP='T';
                
                // InvTypeOption comes from the company INI, section SalesInvoiceList, default "".
                // Only the value "T" opens the copy-type dialog.
                InvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // The dialog fills itemType (copy labels) and ReportNameInvoice. An empty
                    // choice ends the method after the staging data was already cleared, so
                    // nothing is printed.
                    if (InvType.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew objFrm = new frmInvoiceMultiTypeNew();
                        objFrm.ShowDialog();
                        itemType = objFrm.item;
                        ReportNameInvoice = objFrm.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Challan, transport and packing-slip prints stage a single copy labelled
                    // "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i <= rcnt - 1; i++)
                {
                    string rtn = "";
                    long IM_Id = long.Parse(lstrtn [i].ToString());
                    #region New Code
                    // rtn stays "" except for challans and packing slips printed with chkwithRate
                    // unticked, where "False" is staged instead.
                    if (PrintFlag == "Challan" || PrintFlag== "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                            rtn = "False";

                    }

                    if (chkWithAddress.Checked)
                        printCP = 'Y';
                    else
                        printCP = 'N';
                    // For invoices each id is staged once per copy label. For example, 3 ticked
                    // invoices and itemType with 2 entries give 6 insert calls, each with the
                    // matching label in Originaldup.
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();

                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IM_Id, Originaldup, rtn, PrintFlag, printCP);

                        }
                    }
                    else
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IM_Id, Originaldup, rtn, PrintFlag, printCP);

                        #endregion
                }
                // The viewer is declared here because the invoice branch creates a new one per
                // report, while the other branches use a single instance.
                rptViewerCustomer objFrmInvoice;
                string[] item;
                // rcnt is always above zero at this point, because the empty case returned
                // earlier.
                if (rcnt != 0   )
                {
                    objFrmInvoice = new ABM_6.Reports.Master.rptViewerCustomer();
                    objFrmInvoice.ReportPath = Program.oGlobal.RptPath;
                    objFrmInvoice.ParameterFieldCount = 3;
                    // item is the parameter array for the direct-print path. The preview path
                    // fills the viewer's own item array instead.
                    item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        objFrmInvoice.ReportName = "ChallanNew.rpt";
                        RType = "ChallanNew.rpt";
                        // With chkPrintPreview unticked the report goes straight to the printer
                        // with 3 parameter fields; ticked, the viewer form is shown without
                        // blocking this form.
                        if (chkPrintPreview.Checked == false)
                            rptViewerCustomer.MyDirect_PrintToPrinter(RType, Program.oGlobal.RptPath, 3, item);
                        else if (chkPrintPreview.Checked == true)
                        {
                            objFrmInvoice.item[0] = Program.oGlobal.MacId.ToString();
                            objFrmInvoice.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objFrmInvoice.ReportName = "Transport.rpt";
                        RType = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                            rptViewerCustomer.MyDirect_PrintToPrinter(RType, Program.oGlobal.RptPath, 3, item);
                        else if (chkPrintPreview.Checked == true)
                        {
                            objFrmInvoice.item[0] = Program.oGlobal.MacId.ToString();
                            objFrmInvoice.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        // The packing slip shares ChallanNew.rpt with the challan and differs in
                        // the staged rtn value and in passing 2 parameter fields on direct print.
                        objFrmInvoice.ReportName = "ChallanNew.rpt";
                        RType = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                            rptViewerCustomer.MyDirect_PrintToPrinter(RType, Program.oGlobal.RptPath, 2, item);
                        else if (chkPrintPreview.Checked == true)
                        {
                            objFrmInvoice.item[0] = Program.oGlobal.MacId.ToString();
                            objFrmInvoice.Show();
                        }
                    }
                    else
                    {
                        // Covers "Invoice" and any other PrintFlag. Report i is paired with copy
                        // label itemType[i], so itemType needs at least as many entries as
                        // ReportNameInvoice. The shared item array is overwritten on each pass
                        // before it is used.
                        for (int i = 0; i < ReportNameInvoice.Length; i++)
                        {
                            // A fresh viewer per report name lets each preview open in its own
                            // window.
                            objFrmInvoice = new ABM_6.Reports.Master.rptViewerCustomer();
                            objFrmInvoice.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            RType = ReportNameInvoice[i].ToString() + ".rpt";
                            objFrmInvoice.ReportPath = Program.oGlobal.RptPath;                            
                            objFrmInvoice.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                item[0] = Program.oGlobal.MacId.ToString();
                                // item[1] carries the copy label, so the report can pick the
                                // staged rows for that copy.
                                item[1] = itemType[i].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(RType, Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                objFrmInvoice.item[0] = Program.oGlobal.MacId.ToString();
                                objFrmInvoice.item[1] = itemType[i].ToString();
                                objFrmInvoice.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Every catch in this form builds the same text: form name, method name, message
                // and source. It shows that text to the user, then writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// A single-report version of the print: only rows that are both ticked and visible are
        /// staged. An invoice print opens just the first report name. ExportFlag is passed to the
        /// viewer, and direct print always uses 3 parameter fields.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string InvType = "";
                string RType = "";
                List<long> lstrtn = new List<long>();

                for (int i = 0; i <= intCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Rows hidden in the grid are skipped even when ticked, so a filtered view
                        // prints only what the user can see.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lstrtn.Add(long.Parse(dataGridView1["IM_Id" , i].Value.ToString()));
                        }
                    }

                }
                int rcnt = lstrtn.Count;
                if (rcnt == 0 )
                {

                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int cnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objRow = new ABM6_Invoice.Defination.Invoice();
                
                char  printCP='T';
                
                InvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (InvType.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew objFrm = new frmInvoiceMultiTypeNew();
                        objFrm.ShowDialog();
                        itemType = objFrm.item;
                        ReportNameInvoice = objFrm.ReportNameInvoice;
                        // As in the other print method, an empty choice leaves the staging data
                        // cleared and prints nothing.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i <= rcnt - 1; i++)
                {
                    string rtn = "";
                    long IM_Id = long.Parse(lstrtn[i].ToString());
                    #region New Code
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                            rtn = "False";

                    }

                    if (chkWithAddress.Checked)
                        printCP = 'Y';
                    else
                        printCP = 'N';
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();

                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IM_Id, Originaldup, rtn, PrintFlag, printCP);

                        }
                    }
                    else
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IM_Id, Originaldup, rtn, PrintFlag, printCP);

                }
                #endregion
                // One viewer is configured in every case; on direct print only RType and item are
                // used, and the viewer is never shown.
                ABM_6.Reports.Master.rptViewerCustomer objFrmInvoice = new ABM_6.Reports.Master.rptViewerCustomer();
                string[] item;
                if (rcnt != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        objFrmInvoice.ReportName = "ChallanNew.rpt";
                        RType = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objFrmInvoice.ReportName = "Transport.rpt";
                        RType = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objFrmInvoice.ReportName = "ChallanNew.rpt";
                        RType = "ChallanNew.rpt";


                    }
                    else
                    {
                        // Only ReportNameInvoice[0] is used, so at least one report name must
                        // exist, from the dialog or from an earlier call.
                        objFrmInvoice.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        RType = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    objFrmInvoice.ReportPath = Program.oGlobal.RptPath;
                    objFrmInvoice.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag comes from the same INI section, default "F", and is set only
                        // for invoices.
                        objFrmInvoice.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                    }

                    item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // Unlike the other print method, a packing slip printed directly here passes 3
                    // parameter fields, not 2.
                    if (chkPrintPreview.Checked == false)
                        rptViewerCustomer.MyDirect_PrintToPrinter(RType, Program.oGlobal.RptPath, 3, item);
                    else if (chkPrintPreview.Checked == true)
                    {
                        objFrmInvoice.item[0] = Program.oGlobal.MacId.ToString();
                        objFrmInvoice.Show();
                    }
                    
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion
        #region Controls
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The shared validator allows digits, backspace and at most one decimal point in
                // the amount range boxes.
                KeyPressValidation(ref txtAmountFrom, e);

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Suppresses a typed character by setting e.Handled to true. Digits and backspace always
        /// pass. A '.' passes only while the box text has no '.': "12" accepts '.', but "12.5"
        /// rejects a second one. Characters already in the box are only checked for a '.'.
        /// </summary>
        public  void KeyPressValidation(ref System.Windows.Forms.TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    // Codes 48 to 57 are the characters '0' to '9', and 8 is backspace.
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled on every change to the transport text, so each keystroke
                // re-runs the fill.
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Like the print methods, this reads CurrentRow.Index, so it throws into the catch
                // below when the grid has no current row.
                DataGridViewRow dgrow = new DataGridViewRow();
                dgrow = dataGridView1.CurrentRow;
                intRow = dgrow.Index;
                string printtype;
                printtype = cmbPrintList.Text.ToString();
                // The choice is made by exact text match. "InvoiceList", "CustomerWiseSummary",
                // "AgentWiseSummary" and any unlisted text do nothing.
                if (printtype == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (printtype == "InvoiceList" || printtype == "CustomerWiseSummary" || printtype == "AgentWiseSummary")
                {
                }
                else if (printtype == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (printtype == "Cust Due List")
                {
                    // "Cust Due List" and "CustWise Outstanding" share the same handler.
                    btnInvoiceList1_Click(sender, e);
                }
                else if (printtype == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (printtype == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (printtype == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (printtype == "Packing Slip")
                {
                    
                    btnPackingSlip_Click(sender, e);
                }
                else if (printtype == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (printtype == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (printtype == "AgentWise CustList")
                {
                    // "AgentWise CustList" and "Agent Summary" both run the same print method.
                    Print_AgentWiseCustSumary();
                }
                else if (printtype == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Writes one CSV file per selected invoice under the application folder. Each file holds
        /// one line: the account's Mobile1, a comma, then the filled template. objAccountList is
        /// read by the same index as objInvoicelist, so both lists must line up entry by entry.
        /// With no rows ticked nothing is written and no message appears.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string lst = "";
                int rcnt = 0;
                for (int i = 0; i <= intCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {

                        long IM_Id = 0;
                        IM_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        lst = lst + IM_Id.ToString() + ",";
                        rcnt = rcnt + 1;
                    }
                }
                if (rcnt > 0)
                {
                    // Drops the trailing comma: ids 5 and 9 build "5,9," and become "5,9".
                    lst = lst.Substring(0, lst.Length - 1);
                }
                else
                {
                    lst = "";
                }
                List<ABM6_Account.Account> objAccountList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvoicelist = new List<ABM6_Invoice.Defination.Invoice>();
                if(lst!="" )
                {
                    objInvoicelist = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccountList, lst);
                    for (int i = 0; i < objInvoicelist.Count; i++)
                    {
                        // The template is re-read for each invoice because the token loop consumes
                        // SMSDesc1. The INI key SMS1 in section SMS overrides the text given here
                        // as default.
                        string SMSDesc = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string SMSDesc1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSDesc);
                        string MSGDESC ;
                        MSGDESC = objAccountList[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        
                        bool tt = SMSDesc1.Contains("@");
                        while (tt == true)
                        {
                            string id;
                            // The template is split at each "@": text before it is copied, then
                            // the token up to the next space is matched. Each pass must consume an
                            // "@" or reach "@Cmpname", because the loop runs while any "@"
                            // remains; an unknown token is copied as written.
                            int indx = SMSDesc1.IndexOf("@");
                            id = SMSDesc1.Substring(0, indx);
                            MSGDESC += id;
                            SMSDesc1 = SMSDesc1.Substring(indx);
                            int indx1= SMSDesc1.IndexOf(" ");
                            // indx1 > 0 means a space follows the token. A token at the very end
                            // of the template has no space and goes to the else branch, where only
                            // an exact "@Cmpname" is filled in.
                            if (indx1 > 0)
                            {
                                id = SMSDesc1.Substring(0, indx1);
                                // Trace with the default template: the first pass copies "Your
                                // bill no ", matches "@Invno", appends the invoice number and a
                                // space, and keeps " dated @Invdate …" for the next pass.
                                if (id == "@Invno" )
                                {
                                    MSGDESC = MSGDESC + objInvoicelist[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(indx1);
                                }
                                else if (id == "@Invdate" )
                                {
                                    MSGDESC = MSGDESC + objInvoicelist[i].Date__IM_Date.ToShortDateString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(indx1);
                                }
                                else if (id == "@invamt" )
                                {
                                    MSGDESC = MSGDESC + objInvoicelist[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(indx1);
                                }
                                // After a substitution the remainder still starts with the space
                                // found at indx1, so this exact match only succeeds when that
                                // remainder is exactly "@Cmpname".
                                if (SMSDesc1 == "@Cmpname")
                                {
                                    SMSDesc1 = "";
                                    MSGDESC += Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // In the default template the last pass copies " is Due ", leaving
                                // "@Cmpname", which has no space. It is replaced by
                                // Program.CmpName and the remainder is emptied.
                                if (SMSDesc1 == "@Cmpname")
                                {
                                    SMSDesc1 = "";
                                    MSGDESC += Program.CmpName.ToString();
                                }

                            }
                            if (SMSDesc1.StartsWith("@"))
                            {
                                // When no space is left (indx1 is -1), the whole remainder is
                                // copied and emptied, which ends the loop.
                                MSGDESC = MSGDESC + (indx1 > 0 ? SMSDesc1.Substring(0, indx1) : SMSDesc1);
                                SMSDesc1 = indx1 > 0 ? SMSDesc1.Substring(indx1) : "";
                            }
                            tt = SMSDesc1.Contains("@");

                        }
                        // Appends any text after the last token, or nothing when a company-name
                        // match emptied it.
                        MSGDESC += SMSDesc1;
                        string sPath = AppDomain.CurrentDomain.BaseDirectory;
                        // SMS and SMS\Outbox are created only when SMS is missing; an existing SMS
                        // folder without Outbox is left as it is. The files below go into SMS, not
                        // Outbox.
                        if (!System.IO.Directory.Exists(sPath + @"\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(sPath + @"\SMS");
                            if (!System.IO.Directory.Exists(sPath + @"\SMS\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(sPath + @"\SMS\Outbox");
                            }
                        }
                        // Builds a timestamp of year, two-digit month and day, "_", then two-digit
                        // hour, minute and second; string.Concat joins the parts with no
                        // separator.
                        object[] TimeNow = new Object[] { DateTime.Now.Date.Year  , DateTime.Now.Date.Month.ToString("00") , DateTime.Now.Date.Day.ToString("00") 
                                                                , "_", DateTime.Now.Hour.ToString("00"), DateTime.Now.Minute.ToString("00"), DateTime.Now.Second.ToString("00") };
                        string d = string.Concat(TimeNow);
                        string path ;
                        // The file name is CmpCode_timestamp_InvNo.csv, so two invoices with the
                        // same InvNo in the same second map to one file, and FileMode.Create
                        // leaves only the last one written.
                        path = sPath + @"SMS\" + Program.CmpCode.ToString() + "_" + d + "_" + objInvoicelist[i].InvNo__IM_InvNo.ToString() + ".csv";

                        FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fs);

                        sw.WriteLine(MSGDESC);
                        // Closing the writer also closes the FileStream beneath it.
                        sw.Close();
                    }
                    // Shown once, after every invoice returned for the selection has been written.
                    MessageBox.Show("Success......");
                }
                
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only digits and backspace pass, so the payment-days box takes whole numbers and no
        /// decimal point.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // only allow numerals
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T"; otherwise changing
                // cash/credit does not refresh the list.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion 
        #region Main Function
        /// <summary>
        /// Fills the given template with transport and lorry-receipt details for each selected
        /// invoice and sends it with Send_Message to the account's CtMob1 number. It returns true
        /// when it stops early: no rows ticked, a missing number or an exception. It returns false
        /// once every invoice has been sent. Invoices before one with a missing number are already
        /// sent when it stops.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            bool b = false;
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string lst = "";
                int rcnt = 0;
                for (int i = 0; i <= intCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {

                        long IM_Id = 0;
                        IM_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        lst = lst + IM_Id.ToString() + ",";
                        rcnt = rcnt + 1;
                    }
                }
                if (rcnt > 0)
                {
                    lst = lst.Substring(0, lst.Length - 1);
                }
                else
                {
                    lst = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true ;

                }
                List<ABM6_Account.Account> objAccountList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvoicelist = new List<ABM6_Invoice.Defination.Invoice>();
                if (lst != "")
                {
                    objInvoicelist = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccountList, lst);

                    for (int i = 0; i < objInvoicelist.Count; i++)
                    {
                        string SMSDesc1 = SMSDesc;
                        string MSGDESC = "";
                        string Name = "";
                        // A null or empty CtMob1 leaves Name empty and stops the whole run at this
                        // invoice.
                        if (objAccountList[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Name = objAccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Name == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            b = true;
                            return true;
                        }
                        bool tt = SMSDesc1.Contains("@");
                        while (tt == true)
                        {
                            string id;
                            int indx = SMSDesc1.IndexOf("@");
                            id = SMSDesc1.Substring(0, indx);
                            MSGDESC += id;
                            SMSDesc1 = SMSDesc1.Substring(indx);
                            int indx1 = SMSDesc1.IndexOf(" ");
                            if (indx1 > 0)
                            {
                                id = SMSDesc1.Substring(0, indx1);
                                // Supported tokens are "@trana", "@L.R.No." and "@LRDate.". The
                                // dots are part of the token, because the token runs up to the
                                // next space.
                                if (id == "@trana")
                                {
                                    MSGDESC = MSGDESC + objInvoicelist[i].TransportName__IM_Transport.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(indx1);
                                }
                                else if (id == "@L.R.No.")
                                {
                                    // The token's own trailing dot is put back by appending ". "
                                    // after the LR number.
                                    MSGDESC = MSGDESC + objInvoicelist[i].LRNo__IM_LRNo.ToString() + ". ";
                                    SMSDesc1 = SMSDesc1.Substring(indx1);
                                }
                                else if (id == "@LRDate.")
                                {
                                    // The LR date is written day-month-two-digit-year, then ". "
                                    // to replace the token's dot.
                                    MSGDESC = MSGDESC + objInvoicelist[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    SMSDesc1 = SMSDesc1.Substring(indx1);
                                }
                                // The leading space matches the remainder left by a substitution.
                                // In "... @LRDate. @Cmpname." the remainder after the date is "
                                // @Cmpname.", which becomes " ~ " plus the company name.
                                if (SMSDesc1 == " @Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    MSGDESC += " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // Reached when the template ends in "@Cmpname." with no space
                                // after it, after the text before it has been copied.
                                if (SMSDesc1 == "@Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    MSGDESC += " ~ " + Program.CmpName.ToString();
                                }

                            }
                            if (SMSDesc1.StartsWith("@"))
                            {
                                MSGDESC = MSGDESC + (indx1 > 0 ? SMSDesc1.Substring(0, indx1) : SMSDesc1);
                                SMSDesc1 = indx1 > 0 ? SMSDesc1.Substring(indx1) : "";
                            }
                            tt = SMSDesc1.Contains("@");
                        }
                        MSGDESC += SMSDesc1;
                        // Send_Message gets the filled text, the contact number and the invoice's
                        // InvNo.
                        Send_Message(MSGDESC, Name, objInvoicelist [i].InvNo__IM_InvNo.ToString ());
                    }
                }

                return b;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }

        }

        /// <summary>
        /// Fills the given due-reminder template for each selected invoice and sends it to the
        /// account's CtMob1 number. The return values and early stops are the same as in
        /// sendSMS_LRNo. The filled text is built in MSGDESC1.
        /// </summary>
        public bool sendSMS_Due(string SMSDesc)
        {
            bool b = false;
            try
            {
                int intCount = dataGridView1.Rows.Count;
                string lst = "";
                int rcnt = 0;
                for (int i = 0; i <= intCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {

                        long IM_Id = 0;
                        IM_Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        lst = lst + IM_Id.ToString() + ",";
                        rcnt = rcnt + 1;
                    }
                }
                if (rcnt > 0)
                {
                    lst = lst.Substring(0, lst.Length - 1);
                }
                else
                {
                    lst = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> objAccountList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvoicelist = new List<ABM6_Invoice.Defination.Invoice>();
                if (lst != "")
                {
                    objInvoicelist = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAccountList, lst);

                    for (int i = 0; i < objInvoicelist.Count; i++)
                    {
                        string SMSDesc1 = SMSDesc;
                        string MSGDESC = SMSDesc;
                        string MSGDESC1 = "";
                        string Name = "";
                        // As in sendSMS_LRNo, any invoice without a contact number stops the run,
                        // and earlier messages are already sent.
                        if (objAccountList[i].AccDetails.CtMob1__AD_CtMob1 != null && objAccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Name = objAccountList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Name == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            b = true;
                            return true ;
                        }
                        bool tt = SMSDesc1.Contains("@");
                        while (tt == true)
                        {
                            string id;
                            int indx = SMSDesc1.IndexOf("@");
                            id = SMSDesc1.Substring(0, indx);
                            MSGDESC1 += id;
                            SMSDesc1 = SMSDesc1.Substring(indx);
                            int indx1 = SMSDesc1.IndexOf(" ");
                            if (indx1 > 0)
                            {
                                id = SMSDesc1.Substring(0, indx1);
                                if (id == "@Invno")
                                {
                                    // The invoice number is written as Prefix, "-", InvNo: prefix
                                    // "INV" with number 42 gives "INV-42 ".
                                    MSGDESC1 = MSGDESC1 + objInvoicelist[i].Prefix__IM_Prefix + "-" + objInvoicelist[i].InvNo__IM_InvNo.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(indx1);
                                }
                                else if (id == "@Invdate")
                                {
                                    // No space is added after the date; the remainder keeps its
                                    // leading space, which separates the date from the following
                                    // text.
                                    MSGDESC1 = MSGDESC1 + objInvoicelist[i].Date__IM_Date.ToString("dd-MM-yy") ;
                                    SMSDesc1 = SMSDesc1.Substring(indx1);
                                }
                                else if (id == "@invamt")
                                {
                                    MSGDESC1 = MSGDESC1 + objInvoicelist[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSDesc1 = SMSDesc1.Substring(indx1);
                                }
                                if (SMSDesc1 == "@Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    MSGDESC1 = MSGDESC1 + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                // A final "@Cmpname." with no space after it becomes " ~ " plus
                                // the company name, and the remainder is emptied.
                                if (SMSDesc1 == "@Cmpname.")
                                {
                                    SMSDesc1 = "";
                                    MSGDESC1 = MSGDESC1 + " ~ " + Program.CmpName.ToString();
                                }

                            }
                            // An unmatched "@" token is copied as written up to the next space, or
                            // to the end of the text, so each pass moves past at least one "@".
                            if (SMSDesc1.StartsWith("@"))
                            {
                                MSGDESC1 = MSGDESC1 + (indx1 > 0 ? SMSDesc1.Substring(0, indx1) : SMSDesc1);
                                SMSDesc1 = indx1 > 0 ? SMSDesc1.Substring(indx1) : "";
                            }
                            tt = SMSDesc1.Contains("@");

                        }
                        MSGDESC1 += SMSDesc1;
                        // Each invoice gets its own Send_Message call, in the order returned by
                        // ReadAll_SelectedCustomerNum.
                        Send_Message(MSGDESC1, Name, objInvoicelist[i].InvNo__IM_InvNo.ToString());
                    }
                }

                return b;
            }
            catch (Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }

        }
        #endregion
    }
}
