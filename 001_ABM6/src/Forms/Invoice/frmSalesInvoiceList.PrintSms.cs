// The rest of frmSalesInvoiceList that its other pieces call and none holds: the ticked-invoice
// lookup, the refresh after an edit, the paid / unpaid view and the print and SMS entries of the
// grid's context menu, written as in the sales invoice lists of the same family (frmListInvoiceAMI,
// frmListInvoice, frmInvoiceEVRARAList).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesInvoiceList
    {
        /// <summary>
        /// Counts the ticked invoices (stopping at the second) and gives the id of the last one
        /// counted, with its row in intRow.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                // Only the count is reset here. When nothing is ticked, intID and intRow keep
                // whatever they held before the call.
                intSelRecs = 0;
                for (int iRow = 0; iRow < dataGridView1.Rows.Count; iRow++)
                {
                    // Rows with no id in column 2 are skipped even when ticked, and so is the
                    // empty row at the bottom.
                    if (dataGridView1[2, iRow].Value == null)
                        continue;
                    // Column 0 is the tick box. A null value converts to false, so such rows are
                    // passed over.
                    if (Convert.ToBoolean(dataGridView1[0, iRow].Value) == true)
                    {
                        // intID and intRow are overwritten at each ticked row. With ticks on rows
                        // 3 and 7, the loop stops at row 7 with a count of 2 and that row's id.
                        intID = Int64.Parse(dataGridView1[2, iRow].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = iRow;
                        // The count never goes above 2, so a result of 2 means two or more ticked
                        // invoices.
                        if (intSelRecs > 1)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Each handler in this class builds the same "Err ~ form ~ method() : message
                // Source : source" text, shows it, writes it to the exception log and returns
                // normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// After the entry screen saved invoice Id, the list is read again with the same filter, so
        /// the edited row shows what was saved.
        /// </summary>
        public void Update_Fill_GridView(long Id)
        {
            // The whole list is read again, not just the row of the saved invoice.
            Fill_InviceGridView();
        }

        /// <summary>
        /// Paid / unpaid view of the loaded rows: column 37 holds "T" for a bill received in full,
        /// "P" for part received and "F" for nothing received. Due bills are filtered by the query.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // The empty new row and rows with no status in column 37 keep their current
                    // visibility.
                    if (dataGridView1.Rows[i].IsNewRow || dataGridView1[37, i].Value == null)
                        continue;
                    string strPaid = dataGridView1[37, i].Value.ToString();
                    // The choice comes from the cmbQty text. "Paid Bills" keeps only "T" rows,
                    // "UnPaid Bills" keeps every row that is not "T" ("P" and "F"), and any other
                    // text shows all rows.
                    if (cmbQty.Text == "Paid Bills")
                        dataGridView1.Rows[i].Visible = strPaid == "T";
                    else if (cmbQty.Text == "UnPaid Bills")
                        dataGridView1.Rows[i].Visible = strPaid != "T";
                    else
                        dataGridView1.Rows[i].Visible = true;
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
        /// Prints the ticked invoices in the formats chosen in frmInvoiceMultiTypeNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                List<long> lstIds = new List<long>();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // The row test matches Get_Selected_Invoices, but every ticked id is collected
                    // with no limit. A non-numeric id throws and ends in the catch.
                    if (dataGridView1[2, i].Value != null && Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        lstIds.Add(Int64.Parse(dataGridView1[2, i].Value.ToString()));
                }
                if (lstIds.Count == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                frmInvoiceMultiTypeNew x = new frmInvoiceMultiTypeNew();
                x.SectionName = "SalesInvoiceListZALDANO";
                // The dialog is modal, so its chosen items and report names are read only after it
                // closes.
                x.ShowDialog();
                itemType = x.item;
                ReportNameInvoice = x.ReportNameInvoice;
                // When no format is chosen, nothing is printed.
                if (itemType == null || itemType.Length == 0)
                    return;

                string strWithAddress = OptWithAddress.Checked ? "Y" : "N";
                // MaxCounter1 comes from the SalesInvoiceListZALDANO section of the company INI
                // file, with "20" as the fallback. It reaches the report as the DMFactor
                // parameter.
                string lCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListZALDANO", "MaxCounter1", "20");
                List<AmisysItem> listReportValue = new List<AmisysItem>();
                listReportValue.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                listReportValue.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                listReportValue.Add(new AmisysItem("DMFactor", 0, lCounter1, 0));

                ABM_6.Reports.Master.rptViewer visor = new ABM_6.Reports.Master.rptViewer();
                // Only the first chosen report name picks the .rpt file. The dialog's item ids go
                // to the viewer as Rptid.
                visor.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                visor.ReportPath = Program.oGlobal.RptPath;
                // When print preview is unticked, DirectPrint is set to "T". Otherwise the viewer
                // keeps its default.
                if (!chkPrintPreview.Checked)
                    visor.DirectPrint = "T";
                visor.ParameterList = listReportValue;
                // Every ticked invoice id goes to the one viewer as an array.
                visor.intid = lstIds.ToArray();
                visor.Rptid = x.itemid;
                visor.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the messages chosen in frmsms about the ticked invoices to their customers
        /// (and agents), through the company's SMS gateway.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                string strIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[2, i].Value != null && Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        strIds += (strIds == "" ? "" : ",") + dataGridView1[2, i].Value.ToString();
                }
                if (strIds == "")
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                frmsms x = new frmsms();
                x.ShowDialog();
                // Each message chosen for customers is sent first, then each one chosen for
                // agents, and a null array skips its group. The description arrays are indexed by
                // position in Item and ItemA.
                if (x.Item != null)
                    for (int l = 0; l < x.Item.Length; l++)
                        Send_SMS(x.SMSDescription[l], "C", strIds);
                if (x.ItemA != null)
                    for (int l = 0; l < x.ItemA.Length; l++)
                        Send_SMS(x.SMSAgentDescriptionAgent[l], "A", strIds);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has no handler of its own. A failure on any recipient goes to the caller's catch, and no
        /// later recipient or message is sent.
        /// </summary>
        private void Send_SMS(string SMSDesc, string strFlag, string InvoiceIds)
        {
            List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
            List<ABM6_Invoice.Defination.Invoice> InvoiceList;
            // Flag "A" reads agent accounts and any other flag reads customer accounts. The read
            // returns the invoices and fills AccountList through ref.
            if (strFlag == "A")
                InvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref AccountList, InvoiceIds);
            else
                InvoiceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccountList, InvoiceIds);
            // Invoices and accounts are paired by position, and the loop ends at the shorter of
            // the two lists.
            for (int i = 0; i < InvoiceList.Count && i < AccountList.Count; i++)
            {
                string strMobileNo = AccountList[i].AccDetails.CtMob1__AD_CtMob1;
                // An account with no first mobile number gets no message, and the loop moves on to
                // the next pair.
                if (strMobileNo == null || strMobileNo == "")
                    continue;
                SmsVariable clsvariable = new SmsVariable();
                clsvariable.Prefix = InvoiceList[i].Prefix__IM_Prefix;
                clsvariable.InvNo = InvoiceList[i].InvNo__IM_InvNo;
                clsvariable.InvoiceNo = InvoiceList[i].InvoiceNumber__IM_InvoiceNo;
                clsvariable.InvDate = InvoiceList[i].Date__IM_Date;
                clsvariable.LrNo = InvoiceList[i].LRNo__IM_LRNo;
                clsvariable.LrDate = InvoiceList[i].LRDate__IM_LRDate;
                clsvariable.Amount = InvoiceList[i].BillAmt__IM_BillAmt;
                clsvariable.TransportName = InvoiceList[i].TransportName__IM_Transport;
                clsvariable.CustName = InvoiceList[i].CustName;
                clsvariable.AgentName = InvoiceList[i].AgentName;
                // The template text is filled from the company name and the invoice fields above.
                // It is then sent to the number using the gateway user id and password held in
                // Program.oGlobal.
                string FinalMessage = Weldano.sms.Create_Message_Invoice(SMSDesc, Program.CmpName, clsvariable);
                Weldano.sms.SendSMS_GateWay_New(strMobileNo, FinalMessage, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            }
        }
    }
}
