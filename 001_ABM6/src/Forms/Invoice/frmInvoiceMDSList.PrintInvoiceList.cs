/*
 * Turns the rows ticked in dataGridView1 into invoice-list, customer-due, sales-register and
 * summary reports, which are either printed straight to the printer or shown in a report viewer.
 * Most paths read the same grid layout: column 0 is the tick box, column 2 the record Id, and a
 * row counts only when it is both ticked and visible. There are two ways to feed a report. Some
 * methods write the selection into rpt_invoice through Program.ObjInvoiceDL and then open
 * rptViewerCustomer keyed by the machine id. Others pass the Ids as a comma-separated "strIds1"
 * parameter to rptViewer. The text of cmbPrintList picks the .rpt file, most print paths untick
 * every row afterwards, and every method shows and logs any exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMDSList : Form
    {
        /// <summary>
        /// Prints the invoice list from rpt_invoice in two passes over the grid. The first pass
        /// runs only when chkShowreference is ticked and sends rows whose column-1 cell is
        /// LightYellow to the reference insert. The second pass always runs and sends every other
        /// ticked, visible row to the normal insert. The report then reads rpt_invoice by machine
        /// id, either printed directly or previewed.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                // The row count is taken once, before the loops, and the same count is reused by
                // both passes.
                int i = dataGridView1.Rows.Count;
                string strFileName = "";

                List<long> ltItems = new List<long>();
                DataGridViewRow dtRow = new DataGridViewRow();
                // Stores the current row's index in the form field intRow. If the grid has no
                // current row, reading Index throws, and the catch block reports it before
                // anything is printed.
                dtRow = dataGridView1.CurrentRow;
                intRow = dtRow.Index;
                // The delete call runs once, before either insert, so whatever it does to
                // rpt_invoice happens before this selection is written.
                int No = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                String strIds1 = "";
                // cnt is shared by both passes and is never reset between them. The "nothing
                // selected" check after the second pass therefore sees the total from both passes.
                int cnt = 0;

                strIds1 = "";

                if (chkShowreference.Checked)
                {
                    for (int j = 0; j < i; j++)
                    {
                        // Convert.ToBoolean returns false for a null cell value and for 0.
                        // Unticked and never-touched rows, and rows reset to 0 at the end of this
                        // method, are all skipped.
                        if (Convert.ToBoolean(dataGridView1[0, j].Value))
                        {
                            long lId = 0;

                            // The test compares the colours by their ToString text, which for a
                            // named colour is "Color [LightYellow]". It matches only when the cell
                            // style holds the named LightYellow colour, not an ARGB value that
                            // merely looks the same.
                            if (dataGridView1[1, j].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[j].Visible)
                                {
                                    // long.Parse throws on an empty or non-numeric Id cell. The
                                    // exception aborts the whole print through the catch block.
                                    lId = long.Parse(dataGridView1[2, j].Value.ToString());
                                    strIds1 = strIds1 + lId.ToString() + ",";
                                    cnt = cnt + 1;
                                }

                            }

                        }
                    }
                    if (cnt > 0)
                    {
                        // Drops the trailing comma, so "101,102," becomes "101,102". This only
                        // happens when at least one Id was added, so the string is never empty
                        // here.
                        strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                        No = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds1);
                    }
                    else
                    {
                        strIds1 = "";
                    }
                }

                // Resets the Id string so the second pass does not carry over the reference Ids
                // already sent by the first pass.
                strIds1 = "";
                {
                    for (int j = 0; j < i; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value))
                        {
                            long lId = 0;

                            // This is the complement of the first pass's colour test, so each
                            // ticked, visible row goes to exactly one of the two inserts. When
                            // chkShowreference is off, the LightYellow rows are never sent at all.
                            if (dataGridView1[1, j].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[j].Visible)
                                {
                                    lId = long.Parse(dataGridView1[2, j].Value.ToString());
                                    strIds1 = strIds1 + lId.ToString() + ",";
                                    cnt = cnt + 1;
                                }

                            }

                        }
                    }
                    // This pass tests the string length rather than cnt, because cnt may already
                    // be non-zero from the first pass.
                    if (strIds1.Length > 0)
                    {
                        strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                        No = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds1);
                    }
                    else
                    {
                        strIds1 = "";
                    }

                }

                // Returns before a report is opened when neither pass found a row. The delete call
                // above has still run in that case.
                if (!(cnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Reports.Master.rptViewerCustomer rptView = new Reports.Master.rptViewerCustomer();

                // Only the exact text "Cust Due List" selects InvoiceList.rpt. Any other entry,
                // including an empty combo, prints CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rptView.ReportName = "InvoiceList.rpt";
                    strFileName = "InvoiceList.rpt";
                }
                else
                {
                    rptView.ReportName = "CustWiseInvoiceList.rpt";
                    strFileName = "CustWiseInvoiceList.rpt";
                }
                rptView.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only the first slot of strParam is
                // filled, with the machine id. The remaining slots of the ten-element array stay
                // null.
                rptView.ParameterFieldCount = 3;

                string[] strParam = new string[10];
                strParam[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    // Sends the report straight to the printer using the same file name and path
                    // that the viewer would use. The viewer object built above is then left
                    // unshown.
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strFileName, Program.oGlobal.RptPath, 3, strParam);
                }
                else if (chkPrintPreview.Checked)
                {

                    rptView.item[0] = Program.oGlobal.MacId.ToString();
                    rptView.Show();
                }

                // Clearing chkSelectAll and writing 0 into every tick cell leaves the grid
                // unselected for the next print. Hidden rows are cleared as well.
                int conts = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int k = 0; k < conts; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }

            }
            catch (Exception ex)
            {
                // The log line has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens rptCustDueList or rptCustDueListL in rptViewer. The ticked, visible Ids are passed
        /// as a report parameter rather than written to rpt_invoice. The period from amPeriod
        /// becomes a "From : … To : …" header, and the two check boxes become Y/N flags.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int rows = (dataGridView1.Rows.Count - 1);

                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;

                int cnt = 0;
                // The array has one slot fewer than the grid has rows. Every ticked, visible row
                // writes into it in order, so entries past the selected count stay zero.
                long[] Id = new long[rows];

                String strIds1 = "";
                
                // This loop rereads Rows.Count on each iteration and checks only the tick box and
                // visibility. Unlike btnInvoiceList1_Click, it does not split rows by colour.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lId = long.Parse(dataGridView1[2, i].Value.ToString());
                            Id[cnt] = lId;
                            strIds1 = strIds1 + lId.ToString() + ",";
                            cnt = cnt + 1;

                        }

                    }
                }

                if (!(cnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Trims the trailing comma; cnt > 0 guarantees at least one Id. For example,
                // ticking rows with Ids 7 and 12 gives "7,12".
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                string strHeaderVisible = "Y";
                // ChkWithAddress becomes "Y" or "N" in HeaderVisible. The "Y" default is always
                // overwritten by one of the two branches.
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                string strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                {
                    strPymtDaysFlag = "N";
                }



                Reports.Master.rptViewer rptView = new Reports.Master.rptViewer();
                // Again, only the exact text "Cust Due List" picks rptCustDueList.rpt. Every other
                // entry uses rptCustDueListL.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rptView.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                    rptView.ReportName = "rptCustDueListL.rpt";
                }

                // ToShortDateString follows the current culture, so the header's date format
                // depends on the machine's regional settings.
                string strHeadr = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                rptView.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> ltList = new List<Weldano.AmisysItem>();

                // The report receives its parameters by name. "strIds1" carries the comma list,
                // OrderBy is fixed at "D", and HeaderName is fixed at "CUSTOMER DUE LIST".
                ltList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                ltList.Add(new Weldano.AmisysItem("strIds1", 0, strIds1, 0));
                ltList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                ltList.Add(new Weldano.AmisysItem("Header", 0, strHeadr, 0));
                ltList.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                string HeaderName = "CUSTOMER DUE LIST";

                ltList.Add(new Weldano.AmisysItem("HeaderName", 0, HeaderName, 0));
                rptView.ParameterList = ltList;
                // This path always previews. chkPrintPreview is not consulted here.
                rptView.Show();

                chkSelectAll.Checked = false;

                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one rpt_invoice object per ticked, visible row from the grid cells, stores the
        /// list in a single call, and then prints or previews InvoiceListNew, CustomerWiseSummary
        /// or AgentWiseSummary. Each optional cell is copied only when it is non-null and its text
        /// is non-empty. A missing value therefore leaves that property at its initial value
        /// instead of failing the parse.
        /// </summary>
        public void Print_InvoiceList()
        {
            
            try
            {


                int Iterations = dataGridView1.Rows.Count;
                string strFileName = "";

                {



                    List<long> ltItems = new List<long>();

                    int cnt = 0;

                    List<ABM6_Quote.Defination.rpt_invoice> lt_rpt = new List<ABM6_Quote.Defination.rpt_invoice>();
                    ABM6_Quote.Defination.rpt_invoice rptinv;
                    // The delete call runs before the rows are collected and stored. If no row is
                    // ticked, the method still returns after it.
                    int No = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {   
                                cnt = cnt + 1;
                                rptinv = new ABM6_Quote.Defination.rpt_invoice();
                                if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                                {
                                    // A row whose column-2 cell is empty keeps the initial Id and
                                    // still goes through the RecordId step below.
                                    rptinv.Id__IM_Id = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                                }
                                // Each row is tagged with the machine id, type "I" and the current
                                // user. The report is later opened with only the machine id as its
                                // parameter.
                                rptinv.MacId__IM_MacId = Program.oGlobal.MacId;
                                rptinv.Type__IM_Type = "I";
                                rptinv.UserId__IM_UserId = Program.UserId;
                                string abc = rptinv.Id__IM_Id.ToString();
                                // RecordId keeps the last five digits of the Id. For example, Id
                                // 2024001234 gives "01234", which parses to 1234. An Id with fewer
                                // than five digits makes Substring throw, and the catch block
                                // aborts the print.
                                abc = abc.Substring(abc.Length - 5);
                                rptinv.RecordId__IM_RecId = int.Parse(abc.ToString());

                                if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                                {
                                    rptinv.InvoiceNumber__IM_InvoiceNo = dataGridView1[3, i].Value.ToString();
                                }

                                if (dataGridView1[4, i].Value != null && dataGridView1[4, i].Value.ToString() != "")
                                {
                                    // Convert.ToDateTime parses the cell's display text under the
                                    // current culture. A value it cannot read throws and ends the
                                    // method in the catch block.
                                    rptinv.Date__IM_Date = Convert.ToDateTime(dataGridView1[4, i].Value.ToString());
                                }

                                if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                                {
                                    // A column-5 value of "reference" is not copied to LRNo, so
                                    // reference rows keep LRNo at its initial value. The outer
                                    // check already rules out null here.
                                    if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                                    {
                                        rptinv.LRNo__IM_LRNo = dataGridView1[5, i].Value.ToString();
                                    }
                                }

                                if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                                {
                                    rptinv.LRDate__IM_LRDate = Convert.ToDateTime(dataGridView1[6, i].Value.ToString());
                                }
                                if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                                {
                                    // The customer id is parsed with int.Parse, while the record
                                    // Id above uses Convert.ToInt64. A customer id outside the int
                                    // range throws.
                                    rptinv.CustomerId__IM_CustId = int.Parse(dataGridView1[7, i].Value.ToString());
                                }

                                if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                                {
                                    rptinv.CustomerName__IM_CustName = dataGridView1[8, i].Value.ToString();
                                }

                                if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                                {
                                    rptinv.City__IM_City = dataGridView1[9, i].Value.ToString();
                                }

                                if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                                {
                                    rptinv.AgentName__IM_AgentName = dataGridView1[11, i].Value.ToString();
                                }

                                if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                                {
                                    rptinv.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                                }

                                if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                                {
                                    rptinv.HasteName__IM_HasteName = dataGridView1[13, i].Value.ToString();
                                }

                                if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                                {
                                    rptinv.ChallanNo__IM_ChallanNo = dataGridView1[14, i].Value.ToString();
                                }
                                if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                                {
                                    rptinv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dataGridView1[15, i].Value.ToString());
                                }
                                if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                                {
                                    rptinv.TransportName__IM_Transport = dataGridView1[16, i].Value.ToString();
                                }
                                if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                                {
                                    rptinv.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                                }
                                if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                                {
                                    rptinv.CashCredit__IM_CashCredit = dataGridView1[18, i].Value.ToString();
                                }
                                if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                                {
                                    rptinv.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                }
                                if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                                {
                                    rptinv.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                }
                                if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                                {
                                    rptinv.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                                }
                                if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                                {
                                    rptinv.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                                }

                                if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                                {
                                    // Column 26 feeds both Rate and ReceivedAmount with the same
                                    // number.
                                    rptinv.Rate__IT_Rate = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                                    rptinv.ReceivedAmount = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                                }

                                if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                                {
                                    rptinv.PendingAmount = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                }

                                if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                                {
                                    rptinv.BaleNo__IM_BaleNo = dataGridView1[30, i].Value.ToString();
                                }
                                if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() != "")
                                {
                                    rptinv.NoOfBale__IM_NoOfBale = dataGridView1[31, i].Value.ToString();
                                }

                                if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                                {
                                    rptinv.DeliveryAt__IM_DeliveryAt = dataGridView1[32, i].Value.ToString();
                                }
                                if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                                {
                                    rptinv.Remarks1__IM_Remarks1 = dataGridView1[33, i].Value.ToString();
                                }
                                if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                                {
                                    rptinv.Remarks2__IM_Remarks2 = dataGridView1[34, i].Value.ToString();
                                }
                                if (dataGridView1[35, i].Value != null && dataGridView1[35, i].Value.ToString() != "")
                                {
                                    rptinv.RcvdChallan__IM_RcvdChallan = dataGridView1[35, i].Value.ToString();
                                }
                                if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                                {
                                    rptinv.PymtDays__IM_PymtDays = int.Parse(dataGridView1[36, i].Value.ToString());
                                }
                                // ChkWithAddress is stored per row as the char 'Y' or 'N', not as
                                // a report parameter.
                                if (ChkWithAddress.Checked)
                                {
                                    rptinv.Visible__IM_Visible = 'Y';
                                }
                                else
                                {
                                    rptinv.Visible__IM_Visible = 'N';
                                }

                                lt_rpt.Add(rptinv);
                            }
                        }
                    }

                    // The selection check comes after the loop. For an empty selection, nothing is
                    // inserted, but the delete call above has already run.
                    if (!(cnt > 0))
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // All collected rows are handed over in one call, and only after the loop, so
                    // a parse failure on any row stores none of them.
                    Program.ObjInvoiceDL.inset_data_into_rpt_invoice(lt_rpt);


                    Reports.Master.rptViewerCustomer rptView = new Reports.Master.rptViewerCustomer();
                    // InvoiceListNew.rpt is the default. Only the two exact summary texts replace
                    // it, and strFileName copies the final choice so that direct printing uses the
                    // same file.
                    rptView.ReportName = "InvoiceListNew.rpt";
                    if (cmbPrintList.Text == "CustomerWiseSummary")
                    {
                        rptView.ReportName = "CustomerWiseSummary.rpt";
                    }
                    else if (cmbPrintList.Text == "AgentWiseSummary")
                    {
                        rptView.ReportName = "AgentWiseSummary.rpt";
                    }
                    strFileName = rptView.ReportName;

                    rptView.ReportPath = Program.oGlobal.RptPath;
                    rptView.ParameterFieldCount = 3;

                    string[] strParam = new string[10];
                    strParam[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strFileName, Program.oGlobal.RptPath, 3, strParam);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        rptView.item[0] = Program.oGlobal.MacId.ToString();
                        rptView.Show();
                    }

                    int conts = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;

                    for (int k = 0; k < conts; k++)
                    {
                        dataGridView1[0, k].Value = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits the ticked, visible rows by column 5. Rows marked "reference" go to a second
        /// report, and all other rows go to the main one. Each report is opened in its own
        /// rptViewer only if it received at least one Id. For example, Ids 101 and 102 (normal)
        /// with 205 (reference) give strIds1 "101,102" and strIds2 "205", and two viewers open.
        /// </summary>
        public void Print_InvoiceListNew()
        {

            try
            {

                string strIds1 = "";
                string strIds2 = "";

                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;
                int rows = (dataGridView1.Rows.Count - 1);

                int cnt = 0;
                int cnt2 = 0;
                // Both arrays are sized one less than the row count and filled in selection order.
                // Entries past the matching counter stay zero.
                long[] Id = new long[rows];
                long[] RefId = new long[rows];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lId = 0;
                            // Column 5 is null-checked before its text is compared. A null cell
                            // counts as a normal row.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                lId = long.Parse(dataGridView1[2, i].Value.ToString());
                                strIds2 = strIds2 + lId.ToString() + ",";
                                RefId[cnt2] = lId;
                                cnt2 = cnt2 + 1;
                            }
                            else
                            {
                                lId = long.Parse(dataGridView1[2, i].Value.ToString());
                                strIds1 = strIds1 + lId.ToString() + ",";
                                Id[cnt] = lId;
                                cnt = cnt + 1;
                            }
                        }

                    }
                }

                // Returns only when both groups are empty. A selection made entirely of reference
                // rows still prints the second report.
                if (!(cnt > 0 || cnt2 > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The trailing comma is trimmed only for a non-empty list. An empty list stays
                // empty, and that later suppresses its viewer.
                if (strIds1.Length > 0)
                { strIds1 = strIds1.Substring(0, strIds1.Length - 1); }
                if (strIds2.Length > 0)
                { strIds2 = strIds2.Substring(0, strIds2.Length - 1); }

                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                string strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                {
                    strPymtDaysFlag = "N";
                }
                String strReportName = "";
                String strReportName2 = "";
                // These are the defaults for any cmbPrintList text not matched below. Each branch
                // then sets the main report and, in most cases, its reference counterpart.
                strReportName = "rptInvoiceList.rpt";
                strReportName2 = "OPReferenceList1.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    strReportName = "rptCustomerWiseSummary.rpt";
                    strReportName2 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strReportName = "rptAgentWiseSummary.rpt";
                    strReportName2 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    strReportName = "rptCustDueList.rpt";
                    strReportName2 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    // This branch sets only the main report. Reference rows selected with "Till
                    // Date Cust Due List" still open the default OPReferenceList1.rpt.
                    strReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    strReportName = "rptCustDueListL.rpt";
                    strReportName2 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    strReportName = "rptAgentWiseDueList.rpt";
                    strReportName2 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    strReportName = "AgentCustSummary1.rpt";
                    strReportName2 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    strReportName = "AgentSummary1.rpt";
                    strReportName2 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    // For the two commission entries, both names point to the same file, so normal
                    // and reference Ids are shown by the same report in separate viewers.
                    strReportName = "AgentCommOutStanding.rpt";
                    strReportName2 = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    strReportName = "CommissionBillSummary.rpt";
                    strReportName2 = "CommissionBillSummary.rpt";
                }

                string strHeadr = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                if (strIds1.Length > 0)
                {
                    Reports.Master.rptViewer rptView = new Reports.Master.rptViewer();
                    rptView.ReportName = strReportName;
                    rptView.ReportPath = Program.oGlobal.RptPath;
                    List<Weldano.AmisysItem> ltList = new List<Weldano.AmisysItem>();
                    ltList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ltList.Add(new Weldano.AmisysItem("strIds1", 0, strIds1, 0));
                    ltList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                    ltList.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                    ltList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ltList.Add(new Weldano.AmisysItem("Header", 0, strHeadr, 0));
                    // Todate is passed in a fixed "yyyy-MM-dd" form, unlike the culture-dependent
                    // header text.
                    String strToId = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    ltList.Add(new Weldano.AmisysItem("Todate", 0, strToId.ToString(), 0));
                    String strIds = "";
                    string strHeaderName = "CUSTOMER DUE LIST";
                    ltList.Add(new Weldano.AmisysItem("HeaderName", 0, strHeaderName, 0));
                    // The combined bank and cash group ids are passed as one comma-joined
                    // argument. The returned Ids go to the report as BankAccIds, next to the
                    // commission account in CommIds.
                    strIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    ltList.Add(new Weldano.AmisysItem("BankAccIds", 0, strIds, 0));
                    ltList.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    rptView.ParameterList = ltList;
                    rptView.Show();
                }

                if (strIds2.Length > 0)
                {
                    Reports.Master.rptViewer rptView = new Reports.Master.rptViewer();
                    rptView.ReportName = strReportName2;
                    rptView.ReportPath = Program.oGlobal.RptPath;
                    List<Weldano.AmisysItem> ltList = new List<Weldano.AmisysItem>();
                    // The reference viewer receives only three parameters. The reference Ids go in
                    // under the same "strIds1" name that the main report uses.
                    ltList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                    ltList.Add(new Weldano.AmisysItem("strIds1", 0, strIds2, 0));
                    ltList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    rptView.ParameterList = ltList;
                    rptView.Show();
                }
                // The grid is cleared after both viewers have been shown.
                chkSelectAll.Checked = false;

                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a single rptViewer for the selection. Besides the named parameters, it hands over
        /// two Id arrays: intid gets the non-reference rows and intRefid gets the reference rows.
        /// The report is rptInvoiceList unless cmbPrintList names one of the two summaries.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {

                string strIds1 = "";
                string strIds2 = "";

                DateTime dtFrom = amPeriod.FromDate;
                DateTime dtTo = amPeriod.ToDate;
                int rows = (dataGridView1.Rows.Count - 1);

                int cnt = 0;
                int cnt2 = 0;
                long[] Id = new long[rows];
                long[] RefId = new long[rows];


                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lId = 0;
                            // In this method the names are swapped relative to
                            // Print_InvoiceListNew: reference rows go into strIds1 and RefId, and
                            // the others go into strIds2 and Id.
                            if (dataGridView1[5, i].Value!=null && dataGridView1[5, i].Value.ToString()=="reference")                                                      
                            {
                                lId = long.Parse(dataGridView1[2, i].Value.ToString());
                                RefId[cnt2] = lId;
                                strIds1 = strIds1 + lId.ToString() + ",";
                                cnt2 = cnt2 + 1;
                            }
                            else
                            {
                                lId = long.Parse(dataGridView1[2, i].Value.ToString());
                                Id[cnt] = lId;
                                strIds2 = strIds2 + lId.ToString() + ",";
                                cnt = cnt + 1;
                            }
                        }

                    }
                }

                if (!(cnt > 0 || cnt2 > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty list becomes "0" instead of staying empty, so the parameter never
                // reaches the report as an empty string.
                if(strIds1.Length > 0)
                { strIds1 = strIds1.Substring(0, strIds1.Length - 1); }
                else
                { strIds1 = "0"; }

                if (strIds2.Length > 0)
                { strIds2 = strIds2.Substring(0, strIds2.Length - 1); }
                else
                { strIds2 = "0"; }

                string strHeaderVisible = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeaderVisible = "Y";
                }
                else
                {
                    strHeaderVisible = "N";
                }

                string strPymtDaysFlag = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPymtDaysFlag = "Y";
                }
                else
                {
                    strPymtDaysFlag = "N";
                }

                Reports.Master.rptViewer rptView = new Reports.Master.rptViewer();
                rptView.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptView.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptView.ReportName = "rptAgentWiseSummary.rpt";
                }

                string strHeadr = "From :  " + dtFrom.ToShortDateString() + "   To :  " + dtTo.ToShortDateString();

                rptView.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> ltList = new List<Weldano.AmisysItem>();

                ltList.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHeaderVisible, 0));
                // The "strIds1" parameter here carries the reference-row Ids, or "0" when none
                // were ticked. The non-reference rows reach the viewer only through intid.
                ltList.Add(new Weldano.AmisysItem("strIds1", 0, strIds1, 0));
                ltList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, strPymtDaysFlag, 0));
                ltList.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                ltList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ltList.Add(new Weldano.AmisysItem("Header", 0, strHeadr, 0));
                rptView.ParameterList = ltList;
                // The arrays are passed whole, including the trailing zero entries past the
                // selected counts.
                rptView.intid = Id;
                rptView.intRefid = RefId;
                rptView.Show();

                chkSelectAll.Checked = false;

                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints SalesRegister.rpt from rpt_invoice for the invoices returned by
        /// Get_Selected_Invoices. The selection count is read before the delete call, so an empty
        /// selection leaves rpt_invoice untouched.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {

                int i = dataGridView1.Rows.Count;
                string strInv = "";
                string renamefile = "";
                List<long> ltItems = new List<long>();
                DataGridViewRow dtRow = new DataGridViewRow();
                dtRow = dataGridView1.CurrentRow;
                // As in btnInvoiceList1_Click, reading CurrentRow.Index throws into the catch
                // block when the grid has no current row.
                intRow = dtRow.Index;

                int cnt = 0;
                string strIds1 = "";
                // cnt is passed by reference, and the returned string feeds the insert below.
                strIds1 = Get_Selected_Invoices(ref cnt);
                if (!(cnt > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                 return;
                }
                
                int No = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice iv = new ABM6_Invoice.Defination.Invoice();

                // Reads InvTypeOption from the SalesInvoiceList section of the company INI file,
                // with "" as the default when the key is absent.
                strInv = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                // Sets the form field Originaldup to "Original" before the register is printed.
                Originaldup = "Original";

                // The insert runs after the delete, so the report reads only this selection's rows
                // for the machine id.
                No = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds1);
                
                    Reports.Master.rptViewerCustomer rptView = new Reports.Master.rptViewerCustomer();

                    rptView.ReportName = "SalesRegister.rpt";
                    renamefile = "SalesRegister.rpt";

                    rptView.ReportPath = Program.oGlobal.RptPath;
                    rptView.ParameterFieldCount = 3;

                    string[] strParam = new string[10];
                    strParam[0] = Program.oGlobal.MacId.ToString();
                    // Same print/preview switch as the other rptViewerCustomer paths. Only the
                    // machine id is filled in, in the first parameter slot.
                    if (!chkPrintPreview.Checked)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(renamefile, Program.oGlobal.RptPath, 3, strParam);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        rptView.item[0] = Program.oGlobal.MacId.ToString();
                        rptView.Show();
                    }

                int conts = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int k = 0; k < conts; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the invoice grid on a sales selection change, but only while FilterFlag is "T".
        /// Any other value leaves the grid as it is.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the customer due list from a filter rather than from ticked grid rows, and always
        /// opens it in the preview viewer. The delete call runs first, and then due data for the
        /// amPeriod range is inserted for the selected customer or agent.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {

                string filterflag = "";
                long FilterId = 0;
                int No = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Only the exact text "Customer" filters by alstFilter's selection with flag "C".
                // Any other text, including an empty combo, filters by alstagent with flag "A".
                if (cmbFilter.Text == "Customer")
                {
                    filterflag = "C";
                    FilterId = alstFilter.SelId;
                }
                else
                {
                    filterflag = "A";
                    FilterId = alstagent.SelId;
                }

                // Both period ends come from amPeriod, and the insert runs before the viewer reads
                // rpt_invoice by machine id.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(FilterId, filterflag, amPeriod.FromDate, amPeriod.ToDate);

                Reports.Master.rptViewerCustomer rptView = new Reports.Master.rptViewerCustomer();
                rptView.ReportName = "CustomerDueList.rpt"; 
                rptView.ReportPath = Program.oGlobal.RptPath;
                rptView.ParameterFieldCount = 3;

                // This path fills only the viewer's first item with the machine id and does not
                // untick the grid afterwards.
                rptView.item[0] = Program.oGlobal.MacId.ToString();
                rptView.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
