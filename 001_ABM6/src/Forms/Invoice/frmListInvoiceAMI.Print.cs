/*
 * Gathers checked invoice rows from dataGridView1 and hands them to report viewers, an SMS dialog
 * and a transaction detail dialog. Column 0 of the grid is the selection checkbox and column 2
 * holds the invoice id; the selection loops stop one short of Rows.Count, so the grid's last row
 * is never read. One print path first refills a report table through Program.ObjInvoiceDL and then
 * opens a viewer, while the other passes id arrays straight to viewers. Every handler catches its
 * exceptions, shows them and writes them to the exception log in one shared format. Closing the
 * form clears the shared selection ids on Program.oGlobal and puts a new instance in
 * Program.frmZInvoiceList.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Weldano;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceAMI : Form
    {
        #region Function

        /// <summary>
        /// Builds a comma list of checked, visible invoice ids, refills the report table from it,
        /// then opens the customer report viewer. For example, checked ids 5 and 9 build "5,9," and
        /// trimming the last character gives "5,9". The text of cmbPrintList is tested twice: once
        /// for the insert flag and once for the report file. Both tests must stay in step or the
        /// data and the report will not match.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strSeletedInvId = "";
                string strSeletedSalesIdlist = "";
                string strCommaSeletedInvoiceList = "";

                for (int irow = 0; irow < dataGridView1.Rows.Count - 1; irow++)  //Loop Each row
                {
                    Boolean blnSelect = Convert.ToBoolean(dataGridView1[0, irow].Value);
                    if (blnSelect == true)
                    {
                        // A row hidden by filtering is left out even when its checkbox is still
                        // ticked.
                        if (dataGridView1.Rows[irow].Visible == true)
                        {
                            strSeletedInvId = dataGridView1[2, irow].Value.ToString();
                            string TempItemList = strSeletedInvId + ",";
                            strSeletedSalesIdlist = strSeletedSalesIdlist + TempItemList;
                        }
                    }
                }
                if (strSeletedSalesIdlist.Length > 0)
                {
                    // Only the trailing comma is removed; an empty list never gets here because
                    // the else branch returns first.
                    strCommaSeletedInvoiceList = (strSeletedSalesIdlist.Remove((strSeletedSalesIdlist.Length - 1), 1));
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }

                // The delete call runs before the insert, so rows it removes cannot mix with rows
                // from this selection.
                System.Int32 intRecsAffected = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    // The flag "C" is passed only for the "AgentWise CustList" choice; every other
                    // choice passes an empty flag.
                    Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strCommaSeletedInvoiceList, "C");
                }
                else
                {
                    Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strCommaSeletedInvoiceList, "");
                }

                ABM_6.Reports.Master.rptViewerCustomer visor = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    visor.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    visor.ReportName = "AgentSummary.rpt";
                }
                visor.ReportPath = Program.oGlobal.RptPath;
                visor.ParameterFieldCount = 3;
                // Only the first parameter slot is filled here, with the machine id from
                // Program.oGlobal.
                visor.item[0] = Program.oGlobal.MacId.ToString();
                visor.Show();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        /// <summary>
        /// Checking the box sets the period to MONTHWISE before the grid is refilled. Unchecking it
        /// leaves the period as it was and only refills the grid.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        
        }
        
        /// <summary>
        /// Opens the transaction dialog for the current row. Columns 2, 3, 4, 8 and 17 give the id,
        /// invoice number, date, account name and amount. The date text is parsed with
        /// Convert.ToDateTime, so it must be in a format the current culture accepts. An empty cell
        /// throws on ToString and goes to the catch block.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction ObjFrmTranaction = new frmTranaction();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;

                int nRow = row.Index;

                Int64 inttag = Convert.ToInt64(dataGridView1[2, nRow].Value.ToString());
                ObjFrmTranaction.Id = inttag;
                ObjFrmTranaction.InvoiceNum = dataGridView1[3, nRow].Value.ToString();
                ObjFrmTranaction.InvDate = Convert.ToDateTime(dataGridView1[4, nRow].Value.ToString());
                ObjFrmTranaction.AccName = dataGridView1[8, nRow].Value.ToString();
                ObjFrmTranaction.Amt = dataGridView1[17, nRow].Value.ToString();
                ObjFrmTranaction.TableName = "invoice_transaction";
                ObjFrmTranaction.StartPosition = FormStartPosition.CenterParent;

                ObjFrmTranaction.ShowDialog();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints the checked invoices with the report types picked in frmInvoiceMultiTypeNew.
        /// Unlike the agent summary, this path takes checked rows even when they are hidden. When
        /// the dialog returns two different report names, the first report type id goes to a viewer
        /// for the first name. The remaining ids go to a second viewer for the second name.
        /// Otherwise a single viewer gets all the type ids.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                int intAllRecs = dataGridView1.Rows.Count - 1;
                int intSelAllRecs = 0;
                // The array is sized to every data row, not to the selection, so slots after the
                // checked ids stay 0. For example, 10 rows with 3 checked give 3 ids followed by 7
                // zeros, and the whole array is passed to the viewers.
                long[] intSelectedInvId = new long[intAllRecs];
                long intIsPosted = 0;
                System.Collections.Generic.List<long> intPostedInvIDlist = new System.Collections.Generic.List<long>();
                for (int intRow = 0; intRow < intAllRecs; intRow++) //Loop Each row
                {
                    intIsPosted = 0;
                    Boolean blnSelect = Convert.ToBoolean(dataGridView1[0, intRow].Value);
                    if (blnSelect == true)
                    {
                        intIsPosted = Int64.Parse(dataGridView1[2, intRow].Value.ToString());

                        intSelectedInvId[intSelAllRecs] = intIsPosted;
                        intSelAllRecs = intSelAllRecs + 1;
                    }
                }
                if (intSelAllRecs == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string invTypeOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew x = new frmInvoiceMultiTypeNew();
                x.ShowDialog();
                itemType = x.item;
                ReportNameInvoice = x.ReportNameInvoice;

                // An empty type list means nothing was picked in the dialog, so no viewer opens.
                if (itemType.Length == 0)
                {
                    return;
                }

                int strLRno = itemType.Length;
                long[] Rid = new long[strLRno];
                // The array allocated on the line above is replaced by the dialog's own id array.
                Rid = x.itemid;

                // The header flag starts as "N" and becomes "Y" only when OptWithAddress is
                // checked.
                string strWithAddress = "N";
                if (OptWithAddress.Checked == true)
                {
                    strWithAddress = "Y";
                }
                else if (optWithoutAdd.Checked == true)
                {
                    strWithAddress = "N";
                }
                ABM_6.Reports.Master.rptViewer visor = new ABM_6.Reports.Master.rptViewer();
                visor.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                String reportname = ReportNameInvoice[0].ToString() + ".rpt";
                // With a single name, reportname equals visor.ReportName and the single-viewer
                // branch runs. That branch also runs when both names are the same.
                if (ReportNameInvoice.Length > 1)
                {
                    reportname = ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (reportname == visor.ReportName)
                {
                    visor.ReportPath = Program.oGlobal.RptPath;

                    // With preview unchecked the viewer is told to print directly; with preview
                    // checked DirectPrint is left at the viewer's default.
                    if (!chkPrintPreview.Checked)
                    {
                        visor.DirectPrint = "T";
                    }
                    // MaxCounter1 comes from the company INI file, falls back to "20", and is sent
                    // to the report as DMFactor.
                    string lCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> listReportValue = new List<AmisysItem>();

                    listReportValue.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    listReportValue.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    listReportValue.Add(new AmisysItem("DMFactor", 0, lCounter1, 0));

                    visor.ParameterList = listReportValue;
                    visor.intid = intSelectedInvId;
                    visor.Rptid = Rid;
                    visor.Show();
                }
                else
                {
                    visor.ReportPath = Program.oGlobal.RptPath;

                    if (!chkPrintPreview.Checked)
                    {
                        visor.DirectPrint = "T";
                    }
                    string lCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");
    
                    List<AmisysItem> listReportValue = new List<AmisysItem>();

                    listReportValue.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    listReportValue.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    listReportValue.Add(new AmisysItem("DMFactor", 0, lCounter1, 0));
                    visor.ParameterList = listReportValue;

                    visor.intid = intSelectedInvId;
                    // The first viewer gets only the first report type id.
                    long[] rid = new long[1];
                    rid[0] = Rid[0];
                    visor.Rptid = rid;
                    visor.Show();

                    visor = new ABM_6.Reports.Master.rptViewer();
                    visor.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    visor.ReportPath = Program.oGlobal.RptPath;

                    if (!chkPrintPreview.Checked)
                    {
                        visor.DirectPrint = "T";
                    }
                    lCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                    listReportValue = new List<AmisysItem>();

                    listReportValue.Add(new AmisysItem("HeaderVisible", 0, strWithAddress, 0));
                    listReportValue.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    listReportValue.Add(new AmisysItem("DMFactor", 0, lCounter1, 0));

                    visor.ParameterList = listReportValue;

                    visor.intid = intSelectedInvId;
                    // The second viewer gets every type id after the first. For example, Rid
                    // {4,7,9} gives {7,9}. Both viewers get the same invoice id array.
                    rid = new Int64[strLRno - 1];
                    for(int i=0 ; i<strLRno-1;i++)
                    {
                        rid[i] = Rid[i+1];
                    }
                    visor.Rptid = rid;
                    visor.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }


        /// <summary>
        /// Sends SMS messages for the current row using the types picked in frmsms. The customer
        /// list is handled first, then the agent list. The description arrays are read at the same
        /// index as the type arrays. Types other than "L.R." and "Due" are skipped. The first send
        /// that returns true ends the handler, so later entries in either list are not sent.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // Stores the current row index in the form field intRow.
                intRow = row.Index;
                // A row with no id in column 2 ends the handler before the dialog opens.
                if (dataGridView1[2, intRow].Value == null)
                {
                    return;
                }
                bool smsStatus = false;

                string[] smslist, smslistAgent, smslistDiscription, smsListAgentDescrip;

                frmsms x = new frmsms();
                x.ShowDialog();
                smslist = x.Item;
                smslistDiscription = x.SMSDescription;
                smslistAgent = x.ItemA;
                smsListAgentDescrip = x.SMSAgentDescriptionAgent;

                // A dialog closed without choices can leave the arrays null; the null test then
                // skips this loop.
                if (smslist != null && smslist.Length > 0)
                {
                    for (int i = 0; i < smslist.Length; i++)
                    {

                        if (smslist[i] == "L.R.")
                        {
                            smsStatus = sendSMS_LRNo(smslistDiscription[i]);
                            if (smsStatus == true)
                            {
                                return;
                            }
                        }

                        else if (smslist[i] == "Due")
                        {
                            smsStatus = sendSMS_Due(smslistDiscription[i]);
                            if (smsStatus == true)
                            {
                                return;
                            }
                        }


                    }

                }

                // The agent list is reached only when no customer message returned true.
                if (smslistAgent != null && smslistAgent.Length > 0)
                {
                    for (int i = 0; i < smslistAgent.Length; i++)
                    {

                        if (smslistAgent[i] == "L.R.")
                        {
                            smsStatus = sendSMS_LRNo_Agent(smsListAgentDescrip[i]);

                            if (smsStatus == true)
                            {
                                return;
                            }
                        }

                        else if (smslistAgent[i] == "Due")
                        {
                            smsStatus = sendSMS_Due_Agent(smsListAgentDescrip[i]);

                            if (smsStatus == true)
                            {
                                return;
                            }
                        }


                    }
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the shared customer, item, supplier and agent selections so other forms do not
        /// see ids left over from this list.
        /// </summary>
        private void frmListInvoiceAMI_FormClosed(object sender, FormClosedEventArgs e)
        {
            //clear selected item
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A new instance replaces this one, so later code that reads Program.frmZInvoiceList
            // gets a form that has not been closed.
            Program.frmZInvoiceList = new frmListInvoiceAMI();
        }

        /// <summary>
        /// Counts checked rows and stops at the second one, so intSelRecs ends as 0, 1 or 2, where
        /// 2 means "more than one". intID holds the id of the last checked row counted, and intRow
        /// holds that row's index. When nothing is checked, intID keeps the caller's value. A
        /// caller can test for exactly one selected invoice by checking intSelRecs == 1.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int intAllRecs = dataGridView1.Rows.Count;
                
                intSelRecs = 0;
                for (int iRow = 0; iRow < intAllRecs - 1; iRow++)  //Loop Each row
                {
                    Boolean blnSelect = Convert.ToBoolean(dataGridView1[0, iRow].Value);
                    if (blnSelect == true)
                    {
                        // A checked row with an empty or non-numeric column 2 throws here, and the
                        // catch block leaves the count as it stood at that point.
                        intID = Int64.Parse(dataGridView1[2, iRow].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = iRow;
                        if (intSelRecs > 1)
                            break;

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
