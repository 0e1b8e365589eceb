/*
 * Prints invoice-list reports and runs e-way bill actions for the ticked rows of dataGridView1.
 * The selection methods keep only rows whose first-column cell converts to true and that are
 * visible. They join those rows' IM_Id values into a comma-separated string, trim the trailing
 * comma, and pass it to a Program.ObjInvoiceDL call or as the strIds1 parameter of a rptViewer,
 * with the report file chosen from cmbPrintList.Text. The button handlers instead clear the report
 * table with Delete_rpt_invoice, refill it through an Insert_* call, and open a rptViewerCustomer
 * whose first item is Program.oGlobal.MacId, so the clear must run before the inserts. Each catch
 * block builds LogMessage, shows it and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
using AmisysPeriodL;
using ObbeNix;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscList : Form
    {
        #region ---------- Initialization ----------

        /// <summary>
        /// Runs the e-way bill action named by cmbPrintList.Text. The loop only checks each ticked,
        /// visible row and collects ids; the action itself runs once after the loop. This method
        /// has no try/catch, so a parse or null-value failure in a cell reaches the caller.
        /// </summary>
        public void Generate_EwayBill()
        {
            // Receives the count returned by the generate or cancel call; "Done" is shown only
            // when it is above zero.
            int ClsPkt = 0;
            // A null or empty GSTId stops the method before any row is read, so no action can run
            // without the e-way bill settings.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string filenm = Program.oGlobal.EwayPath;
            // Counts collected ids; only the cancel branch reads it, to allow a single record.
            int i = 0;
            string StrRefIds = "";
            // Declared outside the loop, so after the loop it holds the bill number of the last
            // ticked, visible row. The cancel call depends on this value.
            string ewayBill = "";
            int j = 0;
            while (j < dataGridView1.Rows.Count)
            {
                // Reset for every row because the invoice name is appended to it below. Without
                // the reset, the file names of earlier rows would chain together.
                filenm = Program.oGlobal.EwayPath;
                // Convert.ToBoolean turns a null cell value into false, so rows that were never
                // ticked are skipped.
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    long id = 0;
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        string str = dataGridView1["IM_StrInvno", j].Value.ToString();
                        ewayBill = dataGridView1["IM_EwayBillNo", j].Value.ToString();
                        // For invoice "S101" with bill "5512", this gives "S101_5512", and the PDF
                        // path becomes EwayPath + "S101_5512.pdf".
                        string invno = str + "_" + ewayBill;
                        filenm = filenm + invno + ".pdf";
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {

                            // Rows that already carry a bill number are unticked and skipped with
                            // a message, so only rows without one reach Generate_EwayBill_Http.
                            if (ewayBill != "")
                            {
                                MessageBox.Show("E-WayBill already Generate for bill no : " + str + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, j].Value = false;
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                StrRefIds = StrRefIds + id.ToString() + ",";
                                i = i + 1;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            // A row without a bill number ends the whole method at once, so
                            // nothing is cancelled, not even for rows collected earlier.
                            if (ewayBill == "")
                            {
                                MessageBox.Show("E-WayBill not Generated for bill no : " + str + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, j].Value = false;
                                return;
                            }

                            id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            StrRefIds = StrRefIds + id.ToString() + ",";
                            i = i + 1;
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // If the PDF for this row already exists, it is opened with the
                            // shell's file association and the row is not collected. Otherwise
                            // rows that have a bill number are collected so their PDF can be
                            // produced.
                            if (System.IO.File.Exists(filenm))
                            {
                                System.Diagnostics.Process.Start(filenm);
                            }
                            else
                            {
                                if (ewayBill == "")
                                {
                                    MessageBox.Show("E-WayBill not Generate for bill no : " + str + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, j].Value = false;

                                }
                                else
                                {
                                    id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    StrRefIds = StrRefIds + id.ToString() + ",";
                                    i = i + 1;
                                }
                            }
                            
                        
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Print rows without a bill number are unticked without a message and
                            // left out of the report.
                            if (ewayBill == "")
                            {
                                dataGridView1[0, j].Value = false;

                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                StrRefIds = StrRefIds + id.ToString() + ",";
                                i = i + 1;
                            }
                        }
                   
                    }

                }
                j = j + 1;
            }
            // The action runs only after every row has been checked. The same menu text picks the
            // branch here as in the loop.
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (StrRefIds.Length > 0)
                {
                    // Removes the trailing comma: ids 15 and 22 collected as "15,22," become
                    // "15,22".
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else           
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ClsPkt = Program.ObjInvoiceDL.Generate_EwayBill_Http(StrRefIds);
                // The grid is reloaded with ObjInvoiceFilter whatever ClsPkt is, so new bill
                // numbers show in the list.
                FillGV(ObjInvoiceFilter);
                if (ClsPkt > 0)
                {
                    MessageBox.Show("Done");
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                // The cancel call takes one id and one bill number. With one row collected,
                // ewayBill is that row's number; more than one row stops with a warning.
                if (i > 1)
                {
                    MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                    if (StrRefIds.Length > 0)
                    {
                        StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // ewayBill here is the value read from the last ticked, visible row in the
                    // loop.
                    ClsPkt = Program.ObjInvoiceDL.Cancel_EwayBill_Http(StrRefIds, ewayBill);
                    FillGV(ObjInvoiceFilter);
                    if (ClsPkt > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    return;
                }

                // The return value is not read; the grid is reloaded afterwards so the list shows
                // the new state.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(StrRefIds);
                FillGV(ObjInvoiceFilter);                
            }
            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    return;
                }

                string strType = "0";
                // Print rows reach here only if they have a bill number, because rows without one
                // were unticked in the loop.
                Print_EwayBill_Einvoice(StrRefIds, strType);
            }
        }

        /// <summary>
        /// Opens the e-way bill or e-invoice report for the given ids. The report file is picked
        /// from cmbPrintList.Text: rptEwaybill.rpt by default, the ship-to report for the ship-to
        /// print, and rptEInvoicebill.rpt for the e-invoice print. The ids and the company's GST
        /// number, name and place go in as report parameters.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string ReportName = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    ReportName = "rptEwaybill_shipto.rpt";
                }
                if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    ReportName = "rptEInvoicebill.rpt";
                }
                ABM_6.Reports.Master.rptViewer objPrint = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> LstItem = new List<AmisysItem>();
                objPrint.ReportName = ReportName;
                objPrint.ReportPath = Program.oGlobal.RptPath;
                string From = "";
                // Builds the place text as city, state and pincode: "Pune", "MH" and "411001" give
                // "Pune,MH-411001".
                From = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                LstItem.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                LstItem.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                LstItem.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                LstItem.Add(new AmisysItem("Place", 0, From, 0));
                objPrint.ParameterList = LstItem;
                // With email ticked, blnmail and ToEmail are set before Load_Function runs.
                // Otherwise the viewer is shown on screen.
                if (this.chkEmail.Checked == true)
                {
                    objPrint.blnmail = true;
                    objPrint.ToEmail = this.MailId;
                    objPrint.Load_Function();
                }
                else
                {
                    objPrint.Show();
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
        /// Splits the ticked, visible rows into two groups by the text of column 5. Rows marked
        /// "reference" go into StrRefIds1 and use ReportName1; all others, including rows with a
        /// null column 5, go into StrRefIds and use ReportName. Each group that has rows gets its
        /// own viewer, the plain group first. After both are done, every tick is cleared.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string StrRefIds = "", StrRefIds1 = ""; ;
                string Header;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int newn = dataGridView1.Rows.Count - 1;
                int k1 = 0, l1 = 0;
                long[] longarray1 = new long[newn];
                long[] longarray2 = new long[newn];
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            // A null column-5 value counts as a plain row, not a reference row.
                            if (dataGridView1[5, j].Value != null)
                            {
                                if (dataGridView1[5, j].Value.ToString() == "reference")
                                {
                                    id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    StrRefIds1 = StrRefIds1 + id.ToString() + ",";
                                    longarray2[l1] = id;
                                    l1++;
                                }
                                else
                                {
                                    id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    StrRefIds = StrRefIds + id.ToString() + ",";
                                    longarray1[k1] = id;
                                    k1++;
                                }
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                StrRefIds = StrRefIds + id.ToString() + ",";
                                longarray1[k1] = id;
                                k1++;
                            }
                        }
                    }
                }
                // Stops with a warning only when neither group has a row.
                if ((k1 > 0) || (l1 > 0))
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);

                }
                if (StrRefIds1.Length > 0)
                {
                    StrRefIds1 = StrRefIds1.Substring(0, StrRefIds1.Length - 1);

                }

                // Maps the address tick to "Y" or "N" for the HeaderVisible parameter.
                string WithAddress = "Y";
                if (this.ChkWithAddress.Checked)
                {
                    WithAddress = "Y";
                }
                else
                {
                    WithAddress = "N";
                }

                string WithPymtDays = "N";
                if (this.chkWithPymtDays.Checked)
                {
                    WithPymtDays = "Y";
                }
                else
                {
                    WithPymtDays = "N";
                }
                // Only the exact text "Date" gives "D"; any other text in cmbOrderBy, including
                // empty, gives "N".
                string OrderBy = "D";
                if (this.cmbOrderBy.Text.ToString() == "Date")
                {
                    OrderBy = "D";
                }
                else
                {
                    OrderBy = "N";
                }
                string ReportName = "";
                string ReportName1 = "";


                // These are the defaults. Branches below that set only ReportName leave the
                // reference group on "OPReferenceList1.rpt".
                ReportName = "rptInvoiceList.rpt";
                ReportName1 = "OPReferenceList1.rpt";
                if (this.cmbPrintList.Text == "CustomerWiseSummary")
                {
                    ReportName = "rptCustomerWiseSummary.rpt";
                    ReportName1 = "OPCustWiseSummary1.rpt";
                }
                else if (this.cmbPrintList.Text == "AgentWiseSummary")
                {
                    ReportName = "rptAgentWiseSummary.rpt";
                    ReportName1 = "OPAgentWiseSummary1.rpt";
                }
                else if (this.cmbPrintList.Text == "Cust Due List")
                {
                    ReportName = "rptCustDueList.rpt";
                    ReportName1 = "OPInvoiceList1.rpt";
                }
                else if (this.cmbPrintList.Text == "Cust Bill Paid List")
                {
                    ReportName = "rptCustPaidList.rpt";
                }
                else if (this.cmbPrintList.Text == "Customer Sales Register")
                {
                    ReportName = "rptCustomerWiseInvoiceList.rpt";
                }
                else if (this.cmbPrintList.Text == "Till Date Cust Due List")
                {
                    ReportName = "rptTillDateCustomerDueList.rpt";
                }
                //---------Due Outstanding-----------------//
                else if (this.cmbPrintList.Text == "CustWise Outstanding")
                {
                    ReportName = "rptCustDueListL.rpt";
                    ReportName1 = "OPrptCustomerDueListL.rpt";
                }
                else if (this.cmbPrintList.Text == "AgentWise OutStanding")
                {
                    ReportName = "rptAgentWiseDueList.rpt";
                    ReportName1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (this.cmbPrintList.Text == "AgentWise CustList")
                {
                    ReportName = "AgentCustSummary1.rpt";
                    ReportName1 = "OPAgentCustSummary1.rpt";
                }
                else if (this.cmbPrintList.Text == "Agent Summary")
                {
                    ReportName = "AgentSummary1.rpt";
                    ReportName1 = "OPAgentSummary1.rpt";
                }
                else if (this.cmbPrintList.Text == "Agent Comm OutStanding All Bill")
                {
                    ReportName = "AgentCommOutStanding.rpt";
                    ReportName1 = "AgentCommOutStanding.rpt";
                }
                else if (this.cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    ReportName = "GSTCommissionBillList.rpt";
                    ReportName1 = "GSTCommissionBillList.rpt";
                }
                else if (this.cmbPrintList.Text == "Agent Comm Summary")
                {
                    ReportName = "GSTCommissionBillSummary.rpt";
                    ReportName1 = "GSTCommissionBillSummary.rpt";
                }
                else if (this.cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    ReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (this.cmbPrintList.Text == "OutStandingDetail")
                {
                    ReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (this.cmbPrintList.Text == "OutStanding")
                {
                    ReportName = "rptOutstandingCust.rpt";
                }
                else if (this.cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    ReportName = "rptCustDueListDetail.rpt";
                }
                else if (this.cmbPrintList.Text == "InvoiceList1")
                {
                    ReportName = "rptInvoiceList1.rpt";
                }
                else if (this.cmbPrintList.Text == "BillWise Interest")
                {
                    ReportName = "rptSalesBillWiseInterest.rpt";
                }
                // ToShortDateString uses the current culture, so the date format in the header
                // follows the machine's settings.
                Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                if (StrRefIds.Length > 0)
                {
                    ABM_6.Reports.Master.rptViewer objPrint = new ABM_6.Reports.Master.rptViewer();
                    objPrint.ReportName = ReportName;
                    objPrint.ReportPath = Program.oGlobal.RptPath;

                    List<AmisysItem> LstItem = new List<AmisysItem>();
                    LstItem.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
                    LstItem.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                    LstItem.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0));
                    LstItem.Add(new AmisysItem("OrderBy", 0, OrderBy, 0));
                    LstItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    LstItem.Add(new AmisysItem("Header", 0, Header, 0));

                    // Unlike the header, Todate has a fixed yyyy-MM-dd form: 31 March 2024 becomes
                    // "2024-03-31" on any culture.
                    string strtodt = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    LstItem.Add(new AmisysItem("Todate", 0, strtodt.ToString(), 0));

                    // HeaderName is the same text whichever report was chosen from the list.
                    string HeaderName = "CUSTOMER DUE LIST";
                    LstItem.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));

                    string BankAccIds = "";
                    // The bank and cash group ids are joined with a comma and handed to GetIds in
                    // a single call.
                    BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCash);
                    LstItem.Add(new AmisysItem("BankAccIds", 0, BankAccIds, 0));
                    LstItem.Add(new AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    LstItem.Add(new AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    LstItem.Add(new AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    LstItem.Add(new AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    LstItem.Add(new AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    LstItem.Add(new AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));

                    objPrint.ParameterList = LstItem;
                    // Delivery is picked in this order: email, then WhatsApp with a saved file,
                    // then chkwhatsappnew, then on screen. The first ticked option wins.
                    if (this.chkEmail.Checked == true)
                    {
                        objPrint.blnmail = true;
                        objPrint.ToEmail = this.MailId;
                        objPrint.Load_Function();
                    }
                    else if (this.chkWhatsapp.Checked == true)
                    {
                        string FilePath = "";
                        System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                        sfd.Title = "Save PDF Files";
                        // If the save dialog is cancelled, nothing is exported or sent.
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is appended unless the name typed already ends with it.
                            FilePath = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                        }
                        else
                            return;
                        // FileName and ToNumber are set before Load_Function runs. The existing
                        // cancel check returns before the reference group is printed and before
                        // the ticks are cleared.
                        objPrint.FileName = FilePath;
                        objPrint.blnwhatapp = true;
                        objPrint.ToNumber = this.WhatsAppNo;
                        objPrint.Load_Function();
                    }else if(this.chkwhatsappnew.Checked==true)
                    {
                        // This path sets ExportFlag and UploadFlag to "T" and blnwhatapp to false,
                        // then runs Load_Function. After that it reads strAdress and strfileName
                        // from the viewer for the WhatsApp call.
                        objPrint.ExportFlag = "T";
                        objPrint.UploadFlag = "T";
                        objPrint.blnwhatapp =false;
                        objPrint.Load_Function();
                        
                        // With no WhatsAppNo, the report is still loaded but nothing is sent.
                        if (!string.IsNullOrEmpty(WhatsAppNo))
                        {
                            Program.ObjAccountDL.callWhatsAPP_api(WhatsAppNo,"",objPrint.strAdress, objPrint.strfileName);

                        }

                    }


                    else
                    {
                        objPrint.Show();
                    }
                }
                // The reference group gets only three parameters: HeaderVisible, strIds1 and
                // CurrentYear.
                if (StrRefIds1.Length > 0)
                {

                    ABM_6.Reports.Master.rptViewer objPrint = new ABM_6.Reports.Master.rptViewer();
                    objPrint.ReportName = ReportName1;
                    objPrint.ReportPath = Program.oGlobal.RptPath;
                    List<AmisysItem> LstItem = new List<AmisysItem>();
                    LstItem.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
                    LstItem.Add(new AmisysItem("strIds1", 0, StrRefIds1, 0));
                    LstItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    objPrint.ParameterList = LstItem;
                    // This group has no chkwhatsappnew branch, so with only that option ticked it
                    // is shown on screen.
                    if (this.chkEmail.Checked == true)
                    {
                        objPrint.blnmail = true;
                        objPrint.ToEmail = this.MailId;
                        objPrint.Load_Function();
                    }
                    else if (this.chkWhatsapp.Checked == true)
                    {
                        string FilePath = "";
                        System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
                        sfd.Title = "Save PDF Files";
                        // Cancelling here returns after the plain group's report may already have
                        // been produced, and the ticks stay set.
                        if (sfd.ShowDialog() == DialogResult.OK)
                        {
                            FilePath = sfd.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? sfd.FileName : sfd.FileName + ".pdf";
                        }
                        else
                            return;
                        objPrint.FileName = FilePath;
                        objPrint.blnwhatapp = true;
                        objPrint.ToNumber = this.WhatsAppNo;
                        objPrint.Load_Function();
                    }

                    else
                    {
                        objPrint.Show();
                    }
                }
                // Unticks chkSelectAll and every row so the next print starts with nothing
                // selected.
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    // The value 0 converts to false through Convert.ToBoolean, so these rows count
                    // as unticked.
                    dataGridView1[0, j].Value = 0;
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
        /// Uses the same "reference" split as Print_InvoiceListNew, but with the strings swapped.
        /// Reference rows go into StrRefIds and longarray2; all other rows go into StrRefIds1 and
        /// longarray1. Only StrRefIds is passed as strIds1. Both id arrays go to the viewer, which
        /// is always shown on screen. An empty id string is replaced by "0".
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string StrRefIds = "", StrRefIds1 = ""; ;
                string Header;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;


                int newn = dataGridView1.Rows.Count - 1;
                int k1 = 0, l1 = 0;
                long[] longarray1 = new long[newn];
                long[] longarray2 = new long[newn];
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long id = 0;
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            if (dataGridView1[5, j].Value != null)
                            {
                                if (dataGridView1[5, j].Value.ToString() == "reference")
                                {
                                    id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    // Array slots are filled from index 0. l1 and k1 give how many
                                    // entries are real; the slots after them stay 0.
                                    longarray2[l1] = id;
                                    StrRefIds = StrRefIds + id.ToString() + ",";
                                    l1++;
                                }
                                else
                                {
                                    id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    longarray1[k1] = id;
                                    StrRefIds1 = StrRefIds1 + id.ToString() + ",";
                                    k1++;
                                }
                            }
                            else
                            {
                                id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                longarray1[k1] = id;
                                StrRefIds1 = StrRefIds1 + id.ToString() + ",";
                                k1++;
                            }
                        }
                    }
                }
                if ((k1 > 0) || (l1 > 0))
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (StrRefIds.Length > 0)
                {
                    StrRefIds = StrRefIds.Substring(0, StrRefIds.Length - 1);
                }
                else
                {
                    // With no reference rows, "0" is passed instead of an empty id list.
                    StrRefIds = "0";
                }
                if (StrRefIds1.Length > 0)
                {
                    StrRefIds1 = StrRefIds1.Substring(0, StrRefIds1.Length - 1);
                }
                else
                {
                    StrRefIds1 = "0";
                }

                string WithAddress = "Y";
                if (this.ChkWithAddress.Checked)
                {
                    WithAddress = "Y";
                }
                else
                {
                    WithAddress = "N";
                }

                string WithPymtDays = "N";
                if (this.chkWithPymtDays.Checked)
                {
                    WithPymtDays = "Y";
                }
                else
                {
                    WithPymtDays = "N";
                }

                ABM_6.Reports.Master.rptViewer objPrint = new ABM_6.Reports.Master.rptViewer();
                // Only three report files are possible here. Any other menu text keeps
                // rptInvoiceList.rpt.
                objPrint.ReportName = "rptInvoiceList.rpt";
                if (this.cmbPrintList.Text == "CustomerWiseSummary")
                {
                    objPrint.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (this.cmbPrintList.Text == "AgentWiseSummary")
                {
                    objPrint.ReportName = "rptAgentWiseSummary.rpt";
                }
                Header = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                objPrint.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> LstItem = new List<AmisysItem>();
                LstItem.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
                LstItem.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                LstItem.Add(new AmisysItem("PymtDaysFlag", 0, WithPymtDays, 0));
                // The order is fixed to "D", so cmbOrderBy is not read in this method.
                LstItem.Add(new AmisysItem("OrderBy", 0, "D", 0));
                LstItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                LstItem.Add(new AmisysItem("Header", 0, Header, 0));

                objPrint.ParameterList = LstItem;
                // intid receives the plain-row ids and intRefid the reference-row ids, each as a
                // fixed-size array.
                objPrint.intid = longarray1;
                objPrint.intRefid = longarray2;

                objPrint.Show();

                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// Fills the report table from the ticked, visible rows and prints InvoiceList.rpt or
        /// CustWiseInvoiceList.rpt. Here reference rows are told apart by the LightYellow back
        /// colour of column 1, not by the text in column 5.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string ReportName1 = "";
                List<long> StrIds = new List<long>();
                //================For Row Motion======//
                DataGridViewRow row = new DataGridViewRow();
                // Stores the current row's index in intRow. With no current row, row is null and
                // .Index throws, which the catch reports.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // The report table is cleared before any insert, so the report shows only this
                // selection.
                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string strIds = "";
                int intCnt = 0;

                strIds = "";
                // Yellow rows are inserted only when chkShowreference is ticked. With it unticked,
                // yellow rows are left out entirely.
                if (chkShowreference.Checked)
                {
                    for (int j = 0; j < rows; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                        {
                            long id = 0;
                            // Colours are compared as Color.ToString text, so only a colour that
                            // prints as the named LightYellow matches.
                            if (dataGridView1[1, j].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[j].Visible == true)
                                {
                                    id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                    strIds = strIds + id.ToString() + ",";
                                    intCnt++;
                                }
                            }
                        }
                    }
                    if (intCnt > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                        intResult = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(strIds);
                    }
                    else
                    {
                        strIds = "";
                    }
                }
                // intCnt is not reset, so it counts the rows of both passes.
                strIds = "";
                for (int j = 0; j < rows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long id = 0;
                        // The second pass takes every ticked, visible row that is not yellow and
                        // sends it to Insert_Data_In_RptInvoice.
                        if (dataGridView1[1, j].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strIds = strIds + id.ToString() + ",";
                                intCnt++;
                            }
                        }
                    }
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    intResult = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);
                }
                else
                {
                    strIds = "";
                }


                // This check runs after the table was cleared and refilled. An empty selection
                // therefore leaves the table empty and shows the warning.
                if (intCnt > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Reports.Master.rptViewerCustomer objPrint = new ABM_6.Reports.Master.rptViewerCustomer();
                // Only "Cust Due List" gives InvoiceList.rpt; every other menu text prints
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    objPrint.ReportName = "InvoiceList.rpt";
                    ReportName1 = "InvoiceList.rpt";
                }
                else
                {
                    objPrint.ReportName = "CustWiseInvoiceList.rpt";
                    ReportName1 = "CustWiseInvoiceList.rpt";
                }
                objPrint.ReportPath = Program.oGlobal.RptPath;

                // Three parameter fields are declared, but only the first item is filled, with the
                // machine id.
                objPrint.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // With preview unticked, the report goes straight to the printer through the
                // static call. With preview ticked, it opens in the viewer.
                if (chkPrintPreview.Checked != true)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName1, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objPrint.item[0] = Program.oGlobal.MacId.ToString();
                    objPrint.Show();
                }
                int rows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < rows1; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// Prints SalesRegister.rpt for the selected invoices. Unlike btnInvoiceList1_Click, it
        /// gets the ids and count from Get_Selected_Invoices and checks the count before clearing
        /// the report table, so an empty selection leaves the table as it was.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string Strfilter = "", ReportName1 = "";
                List<long> StrIds = new List<long>();
                //================For Row Motion======//
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string strIds = "";
                int intCnt = 0;

                strIds = Get_Selected_Invoices(ref intCnt);

                if (intCnt > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice ObjIInvoice = new ABM6_Invoice.Defination.Invoice();
                Strfilter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                Originaldup = "Original";

                // The table is cleared and then refilled with the selected ids, so the report
                // shows only this selection.
                intResult = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);

                ABM_6.Reports.Master.rptViewerCustomer objPrint = new ABM_6.Reports.Master.rptViewerCustomer();
                objPrint.ReportName = "SalesRegister.rpt";
                ReportName1 = "SalesRegister.rpt";

                objPrint.ReportPath = Program.oGlobal.RptPath;

                objPrint.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // Same print-or-preview choice as the invoice list button, driven by
                // chkPrintPreview.
                if (chkPrintPreview.Checked != true)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName1, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objPrint.item[0] = Program.oGlobal.MacId.ToString();
                    objPrint.Show();
                }
                int rows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < rows1; j++)
                {
                    dataGridView1[0, j].Value = 0;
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
        /// Reloads the grid only while FilterFlag is "T". While the flag holds any other value, a
        /// change of selection does not trigger a reload.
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a due list for one party and does not use the grid selection. cmbFilter text
        /// "Customer" takes the party from alstFilter with type "C"; any other text takes it from
        /// alstagent with type "A". The table is cleared, filled for the amPeriod dates, and shown
        /// with CustomerDueList.rpt.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
              
                string pty = "";
                long PartyId = 0;

                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    pty = "C";
                    PartyId = alstFilter.SelId;
                }
                else
                {
                    pty = "A";

                    PartyId = alstagent.SelId;
                }
               
                // Runs after the clear above, so the table holds only this party's rows for the
                // chosen period.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(PartyId, pty,  amPeriod.FromDate,amPeriod.ToDate);


                ABM_6.Reports.Master.rptViewerCustomer objPrint = new ABM_6.Reports.Master.rptViewerCustomer();
                objPrint.ReportName = "CustomerDueList.rpt";
                objPrint.ReportPath = Program.oGlobal.RptPath;

                objPrint.ParameterFieldCount = 3;
                 // Only the first item is set, with the machine id; the viewer is always shown,
                 // with no direct-print path.
                 objPrint.item[0] = Program.oGlobal.MacId.ToString();
                objPrint.Show();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same reload rule as the sales selector: nothing happens unless FilterFlag is "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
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

        /// <summary>
        /// Prepares the report table exactly as btnDueList_Click does, with the same party choice
        /// and period. Only the report file differs: AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                
                string pty = "";
                long PartyId = 0;


                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    pty = "C";
                    PartyId = alstFilter.SelId;
                }
                else
                {
                    pty = "A";

                    PartyId = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(PartyId, pty,  amPeriod.FromDate,amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer objPrint = new ABM_6.Reports.Master.rptViewerCustomer();

                objPrint.ReportName = "AgentDueList.rpt";
                objPrint.ReportPath = Program.oGlobal.RptPath;

                objPrint.ParameterFieldCount = 3;
                 objPrint.item[0] = Program.oGlobal.MacId.ToString();
                objPrint.Show();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
