/*
 * Lets the user tick invoice rows in dataGridView1 and then print, email or export them to Excel,
 * or generate, cancel and print e-invoices and e-way bills for them. btnPrintNew_Click reads the
 * text of cmbPrintList and hands off to one worker method. Each worker shown here scans the grid
 * for ticked rows (column 0), joins their IM_Id values into a comma-separated string, and passes
 * that string to a report viewer as strIds1, to a data-layer call on Program.ObjInvoiceDL, or to
 * the Excel export query. The form's check boxes steer the reports: an unticked chkPrintPreview
 * sets DirectPrint, ChkWithAddress sets HeaderVisible, and chkEmail switches from showing the
 * viewer to mailing it. MailId is shared state that btnPrintNew_Click fills from the customer's
 * account before it reaches the print paths that read it; the generate and cancel actions reload
 * the grid with FillGV(ObjInvoiceFilter) after their data-layer call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ABM_6.Reports;

using ABM_6.Reports.Master;

using System.IO;
using ABM_6.Forms.Invoice;
using ClassLibrary1;
using ABM_6.Forms.Complaint;
using System.Data.SqlClient;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Drawing.Printing;





namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOList : System.Windows.Forms.Form
    {

        /// <summary>
        /// Grid cell-content click handler; its body is empty, so no code in this file runs when a
        /// cell is clicked.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Prints the ticked invoices through one or two report viewers. strFlag is the combo text:
        /// "Invoice" becomes InvoiceFlag "0", and any other text passes its last character, so
        /// "Invoice3" would give "3". The type dialog then returns the report names, and the number
        /// and equality of those names decide whether one or two viewers open.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {
            // The scan stops one short of Rows.Count, so the last grid row is never read; with 5
            // rows, only indexes 0 to 3 are checked.
            int t_RowCount = dataGridView1.Rows.Count - 1;
            int t_InvCount = 0;
            string t_strIds = "", t_strIds2 = "";
            List<long> RefIdList1 = new List<long>();
            for (int i = 0; i < t_RowCount; i++)
            {
                long t_Id1 = 0;
              
                // Column 0 is the tick box. Convert.ToBoolean turns a null cell value into false,
                // so rows that were never ticked are skipped like unticked ones. Row visibility is
                // not tested in this scan, so a ticked row that a filter has hidden is still
                // printed.
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // IM_Id must parse as a long. A non-numeric value throws, and because this
                    // method has no catch, the exception reaches the try block in
                    // btnPrintNew_Click.
                    t_Id1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Each id is followed by a comma; ids 12 and 15 build "12,15,", and the
                    // trailing comma is removed once the scan ends.
                    t_strIds = t_strIds + t_Id1.ToString() + ",";
                    t_InvCount++;
                }

            }

            // A zero count means no ticked row was found, so the method only warns and opens no
            // dialog or report.
            if (t_InvCount == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Removes the last character, so "12,15," becomes "12,15". The else branch is
                // reached only when at least one id and its comma were appended.
                t_strIds = t_strIds.Substring(0, t_strIds.Length - 1);
                string strInvType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // The dialog is told which INI section and which invoice flag to use; the values
                // it sets are read back only after ShowDialog returns.
                frmInvoiceMultiTypeNew objInvoiceType = new frmInvoiceMultiTypeNew();
                objInvoiceType.SectionName = "DBSalesGInvoiceList";
                if (strFlag == "Invoice")
                    objInvoiceType.InvoiceFlag = "0";
                else
                    objInvoiceType.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                // ShowDialog is modal, so the lines below run only after the user closes the type
                // dialog.
                objInvoiceType.ShowDialog();
                itemType = objInvoiceType.item;//get the Print Option.
                t_strIds2 = objInvoiceType.Ids;
                ReportNameInvoice = objInvoiceType.ReportNameInvoice;
                // An empty item array ends the method without opening any viewer, so
                // ReportNameInvoice is not indexed in that case.
                if (itemType.Length == 0)
                    return;
                int ItemCount = itemType.Length;

                // HeaderVisible is passed to every report as "Y" when ChkWithAddress is ticked and
                // as "N" otherwise.
                string stWithAdd = "N";
                if (ChkWithAddress.Checked)
                {
                    stWithAdd = "Y";

                }
                else
                {
                    stWithAdd = "N";
                }


                ABM_6.Reports.Master.rptViewer objFrm = new ABM_6.Reports.Master.rptViewer();
              
             
                // The first name returned by the dialog always drives the first viewer. Indexing
                // [0] throws if the array is empty, and that exception is caught in
                // btnPrintNew_Click.
                objFrm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                // A second name, when present, replaces ReportName. With {"rptA"} or
                // {"rptA","rptA"} the comparison below is equal and one viewer opens; with
                // {"rptA","rptB"} it differs and two open.
                if (ReportNameInvoice.Length > 1)
                    ReportName = ReportNameInvoice[1].ToString() + ".rpt";



                if (ReportName == objFrm.ReportName)
                {
                    // Single-report branch: the report file is looked up under the company report
                    // folder.
                    objFrm.ReportPath = Program.oGlobal.RptPath;
                    // DirectPrint "T" is set only when preview is unticked; otherwise the property
                    // is left as the viewer created it.
                    if (chkPrintPreview.Checked == false)
                        objFrm.DirectPrint = "T";
                    // DMFactor is read from the MaxCounter1 key under the DBSalesGInvoiceList
                    // section of the company INI, with "20" passed as the default.
                    string sDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> objPList1 = new List<AmisysItem>();
                    // These named values go to the viewer as report parameters: strIds1 carries
                    // the ids from the grid, and strIds2 carries the ids returned by the type
                    // dialog.
                    objPList1.Add(new AmisysItem("HeaderVisible", 0, stWithAdd));
                    objPList1.Add(new AmisysItem("strIds1", 0, t_strIds));
                    objPList1.Add(new AmisysItem("strIds2", 0, t_strIds2));

                    objPList1.Add(new AmisysItem("DMFactor", 0, sDMFactor));
                    objPList1.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                    objPList1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                    // State and StateCode are passed as fixed literal values rather than read from
                    // the company settings.
                    objPList1.Add(new AmisysItem("State", 0, "Gujarat"));
                    objPList1.Add(new AmisysItem("StateCode", 0, "24"));
                    objPList1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
                    objFrm.ParameterList = objPList1;
                    // With chkEmail ticked, the viewer is not shown. blnmail and ToEmail are set
                    // and Load_Function is called instead, using the MailId that btnPrintNew_Click
                    // looked up.
                    if (chkEmail.Checked == true)
                    {
                        objFrm.blnmail = true;
                        objFrm.ToEmail = MailId;
                        objFrm.Load_Function();
                    }
                    else
                        objFrm.Show();
                }
                else
                {
                    // Two-report branch: the first viewer is built exactly as in the single-report
                    // branch, using ReportNameInvoice[0].
                    objFrm.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        objFrm.DirectPrint = "T";
                    string sDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> objPList1 = new List<AmisysItem>();
                    objPList1.Add(new AmisysItem("HeaderVisible", 0, stWithAdd));
                    objPList1.Add(new AmisysItem("strIds1", 0, t_strIds));
                    objPList1.Add(new AmisysItem("strIds2", 0, t_strIds2));

                    objPList1.Add(new AmisysItem("DMFactor", 0, sDMFactor));
                    objPList1.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                    objPList1.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                    objPList1.Add(new AmisysItem("State", 0, "Gujarat"));
                    objPList1.Add(new AmisysItem("StateCode", 0, "24"));
                    objPList1.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
                    objFrm.ParameterList = objPList1;
                    if (chkEmail.Checked == true)
                    {
                        objFrm.blnmail = true;
                        objFrm.ToEmail = MailId;
                        objFrm.Load_Function();
                    }
                    else
                        objFrm.Show();

                    // The second viewer opens ReportNameInvoice[1] with its own parameter list
                    // holding the same values, so both reports cover the same invoice ids.
                    ABM_6.Reports.Master.rptViewer objFrm1 = new ABM_6.Reports.Master.rptViewer();
                    objFrm1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    objFrm1.ReportPath = Program.oGlobal.RptPath;
                    if (chkPrintPreview.Checked == false)
                        objFrm1.DirectPrint = "T";
                    string sDMFactor1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> objPList2 = new List<AmisysItem>();
                    objPList2.Add(new AmisysItem("HeaderVisible", 0, stWithAdd));
                    objPList2.Add(new AmisysItem("strIds1", 0, t_strIds));
                    objPList2.Add(new AmisysItem("strIds2", 0, t_strIds2));

                    objPList2.Add(new AmisysItem("DMFactor", 0, sDMFactor1));
                    objPList2.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                    objPList2.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                    objPList2.Add(new AmisysItem("State", 0, "Gujarat"));
                    objPList2.Add(new AmisysItem("StateCode", 0, "24"));
                    objPList2.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));
                    objFrm1.ParameterList = objPList2;
                    // When emailing, both reports go to the same MailId, each through its own
                    // Load_Function call.
                    if (chkEmail.Checked == true)
                    {
                        objFrm1.blnmail = true;
                        objFrm1.ToEmail = MailId;
                        objFrm1.Load_Function();
                    }
                    else
                        objFrm1.Show();

                }

            }


        }
        
        /// <summary>
        /// Prints a packing slip for ticked, visible rows. One ticked, visible row that fails the
        /// column-5 test stops the whole print with a warning, even if other rows already
        /// qualified.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            // As in Print_Invoice1, the last grid row is left out of the scan.
            int t_RowCount = dataGridView1.Rows.Count - 1;
            int t_InvCount = 0;
            List<long> RefIdList1 = new List<long>();
            string t_strIds = "";
            for (int i = 0; i < t_RowCount; i++)
            {
                long t_Id1 = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // Hidden rows are skipped even when ticked, so a filter on the grid limits
                    // what is printed.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // Column 5 is read by position. A null value, or the text "reference",
                        // makes the row unprintable.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {

                            t_Id1 = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            t_strIds = t_strIds + t_Id1.ToString() + ",";

                            t_InvCount++;
                        }
                        else
                        {
                            // Returns from the method, so ids already gathered from earlier rows
                            // are discarded and nothing prints.
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            return;

                        }

                    }
                }

            }

            if (t_InvCount == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Drops the trailing comma from the id string; at least one id is present because
                // the count is non-zero here.
                t_strIds = t_strIds.Substring(0, t_strIds.Length - 1);
                string stWithAdd = "N";
                if (ChkWithAddress.Checked)
                {
                    stWithAdd = "Y";

                }
                else
                {
                    stWithAdd = "N";
                }
                // This spaced-out text is passed to the report as its Header parameter.
                string pType = "P A C K I N G   S L I P";


                ABM_6.Reports.Master.rptViewer objFrm = new ABM_6.Reports.Master.rptViewer();
                // The "Packing Slip-Double" combo entry selects the double layout; any other text
                // uses the single packing-slip report.
                if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    objFrm.ReportName = "rptPackingSlipDouble.Rpt";
                }
                else
                {
                    objFrm.ReportName = "rptPackingSlip.Rpt";
                }


                objFrm.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                    objFrm.DirectPrint = "T";
                // DMFactor for challans comes from the ChallanList section, not the
                // DBSalesGInvoiceList section that the invoice reports use.
                string sDMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<AmisysItem> objPList = new List<AmisysItem>();
                objPList.Add(new AmisysItem("HeaderVisible", 0, stWithAdd));
                objPList.Add(new AmisysItem("FooterName", 0, Program.CmpName));
                objPList.Add(new AmisysItem("DMFactor", 0, sDMFactor));
                objPList.Add(new AmisysItem("Header", 0, pType));
                objPList.Add(new AmisysItem("strIds1", 0, t_strIds));
                objFrm.ParameterList = objPList;
                // The viewer is always shown. There is no email branch here, so chkEmail has no
                // effect on this report.
                objFrm.Show();


            }


        }
        
        
        
        
        
        

        /// <summary>
        /// Routes the print combo choice to one method. E-way bill and e-invoice choices other than
        /// printing return before the email check, so they never run the same-customer check or
        /// the MailId lookup; their print choices run after it.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The dashed entry acts as a separator in the list, and choosing it does nothing.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                else if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    // Generate, cancel and PDF actions for e-way bills work from the grid ticks
                    // alone, without a customer or email check.
                    Generate_EwayBill();
                    return;
                }
                else if (cmbPrintList.Text == "E-Invoice-Gen" || cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    // E-invoice generate and cancel likewise skip the email checks that follow.
                    Generate_EInvoice();
                    return;
                }
                // Email needs one recipient, so every ticked row must share one IM_CustId. The
                // first ticked row sets custid; a later row with another id stops the click. For
                // example, customers 7, 7 and 9 stop at the third row.
                if (chkEmail.Checked == true)
                {
                    int ctr = 0;
                    long custid = 0;
                    for (int j = 0; j < dataGridView1.Rows.Count; j++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                        {
                            if (ctr == 0)
                            {
                                custid = Convert.ToInt64(dataGridView1["IM_CustId", j].Value.ToString());
                            }
                            if (custid != Convert.ToInt64(dataGridView1["IM_CustId", j].Value.ToString()))
                            {
                                System.Windows.Forms.MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            ctr = ctr + 1;
                        }
                    }
                    // No ticked row on the email path means there is no customer to look up, so
                    // the click ends here.
                    if (ctr <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    DataTable objAccount = new DataTable();
                    // The account is read by the shared customer id. Rows[0] is then read
                    // directly, so a lookup that returns no rows throws and is reported by the
                    // catch below.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(custid, ref objAccount);
                    // MailId is cleared and then set only when the account has an address, so the
                    // check below stops the send when there is none.
                    MailId = "";
                    if (objAccount.Rows[0]["AD_Email"] != null && objAccount.Rows[0]["AD_Email"].ToString() != "")
                        MailId = objAccount.Rows[0]["AD_Email"].ToString();
                    if (MailId.ToString().Trim().Length == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Add E-Mail Id In This Customer ");
                        return;
                    }
                }
                // E-way bill and e-invoice prints come after the email block, so when chkEmail is
                // ticked MailId has already been set for Print_EwayBill_Einvoice.
                if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    Generate_EInvoice();
                    return;
                }


                // The remaining choices are matched by exact combo text. Any text not listed below
                // falls through to Print_InvoiceListNew in the final else.
                string t_Sel = cmbPrintList.Text;
                if (t_Sel == "Invoice")
                {
                    Print_Invoice1(t_Sel);


                }
                else if (t_Sel == "Invoice1" || t_Sel == "Invoice2" || t_Sel == "Invoice3" || t_Sel == "Invoice4" || t_Sel == "Invoice5" || t_Sel == "Invoice9")
                {
                    // Invoice1 to Invoice5 and Invoice9 go to Print_Invoice2, while plain
                    // "Invoice" goes to Print_Invoice1 with its text as the flag.
                    Print_Invoice2();


                }
                else if (t_Sel == "GST Summary" || t_Sel == "TCS Summary" || t_Sel == "GST Summary-HSNDetails" || t_Sel == "GST Summary-Details" || t_Sel == "GST Summary-HSNDetails" || t_Sel == "CustWise GST Summary" || t_Sel == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    // Only the exact text "Invoice Trasport", spelled as it stands in the combo,
                    // reaches this print.
                    Print_HasteInvoice();
                }
                else if (t_Sel == "Challan" || t_Sel == "E-WayBill-Transport" || t_Sel == "Challan1" || t_Sel == "Challan(Gujarati)" || t_Sel == "Challan Trasport" || t_Sel == "Challan-Double" || t_Sel == "Packing Slip" || t_Sel == "Transport" || t_Sel == "ChallanItemList")
                {
                    // All of these challan, transport and packing-slip texts share
                    // Print_DelivaryChallan_Double.
                    Print_DelivaryChallan_Double();

                }
                else if (t_Sel == "InvoiceDetail")
                {

                    Print_InvoiceListdetailNew();
                }
                else if (t_Sel == "Export Sales")
                {
                    ExportInToExcel();
                }

                else
                {
                    Print_InvoiceListNew();

                }                
            }
            catch (Exception ex)
            {
                // Builds a message such as "Err ~ formName ~ btnPrintNew_Click() : message Source
                // : source", shows it to the user, and writes the same text to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void ExportInToExcel()
        {
            try
            {
                
                // Used only to size t_LongArray below; the selection loop itself runs over all
                // Rows.Count rows.
                int t_RowCount = dataGridView1.Rows.Count - 1;
                
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int t_Count = 0;
                long[] t_LongArray = new long[t_RowCount];
                string ReferenceIds = "";
                // Collects the ticked, visible rows; hidden rows are left out even when ticked.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long t_id = 0;
                        if (dataGridView1.Rows[j].Visible)
                        {
                            t_id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            t_LongArray[t_Count] = t_id;
                            ReferenceIds = ReferenceIds + t_id.ToString() + ",";
                            t_Count++;
                        }
                    }
                }
                if (t_Count <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Removes the trailing comma, so "3,8," becomes "3,8" for the data-layer query.
                ReferenceIds = ReferenceIds.Substring(0, ReferenceIds.Length - 1);
               
                DataTable dt = new DataTable();
                // The data layer fills dt with one row per exported line for the joined ids; the
                // loop below writes each dt row to one sheet row.
                Program.ObjInvoiceDL.Read_Invoice_BELLEVIO_ForExcel(ref dt, ReferenceIds);
                if (dt.Rows.Count == 0)
                {
                    MessageBox.Show("No Records Found");
                }
                else
                {
                    // The workbook is a template named SalesWithInventorySheet.xlsx in the report
                    // folder. It is copied to the chosen file and only the copy is opened and
                    // saved.
                    string fname = "SalesWithInventorySheet.xlsx";
                    string opstmt = Program.oGlobal.RptPath + fname;
                    string fname2 = "";
                    SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                    
                        // Cancelling the save dialog returns before any file is copied or Excel is
                        // started.
                        if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            // ".xlsx" is appended unless the chosen name already ends with it.
                            fname2 = SaveFileDialog1.FileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".xlsx";
                        }
                        else
                        {
                            return;
                        }

                    // File.Copy with two arguments throws when the target already exists, so an
                    // existing file is deleted first and then replaced by a fresh copy of the
                    // template.
                    if (System.IO.File.Exists(fname2))
                    {
                        System.IO.File.Delete(fname2);
                        System.IO.File.Copy(opstmt, fname2);
                    }
                    else
                    {
                        System.IO.File.Copy(opstmt, fname2);
                    }
                 
                    // Starts an Excel instance through COM interop. The finally block below quits
                    // it even when writing to the sheet throws.
                    Microsoft.Office.Interop.Excel.ApplicationClass xlApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
                    Microsoft.Office.Interop.Excel.Workbooks workbooks = xlApp.Workbooks;
                    try
                    {
                    Microsoft.Office.Interop.Excel.Workbook workbook;
                    object missing = System.Reflection.Missing.Value;
                    workbook = workbooks.Open(
                        fname2, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);

                    // The template must contain a sheet named "SaleswithInv"; a missing sheet
                    // throws, the finally block quits Excel, and the outer catch reports the
                    // error.
                    Microsoft.Office.Interop.Excel.Worksheet worksheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.Worksheets["SaleswithInv"];
                    Microsoft.Office.Interop.Excel.Range xlRange = (Microsoft.Office.Interop.Excel.Range)worksheet.UsedRange;
                    // Data starts at row 3, so rows 1 and 2 of the template keep their content;
                    // the third record from dt lands in row 5.
                    int rowCount = 3;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Column positions are fixed. Column 1 always holds "Sales" and column 11
                        // always holds "Sales A/C - G", CustName fills both columns 4 and 7, and
                        // columns 10, 16, 18, 19, 23, 25 and 26 are never written, so they keep
                        // whatever the template holds.
                        xlRange.Cells[rowCount, 1] = "Sales";
                        // IM_Date is converted to text, parsed back into a DateTime, and written
                        // as dd-MMM-yy: a two-digit day, a three-letter month and a two-digit
                        // year.
                        xlRange.Cells[rowCount, 2] = Convert.ToDateTime(dt.Rows[i]["IM_Date"].ToString()).ToString("dd-MMM-yy");
                        xlRange.Cells[rowCount, 3] = dt.Rows[i]["IM_InvoiceNo"].ToString();
                        xlRange.Cells[rowCount, 4] = dt.Rows[i]["CustName"].ToString();
                        xlRange.Cells[rowCount, 5] = dt.Rows[i]["GSTNo"].ToString();
                        xlRange.Cells[rowCount, 6] = dt.Rows[i]["AD_City"].ToString();
                        xlRange.Cells[rowCount, 7] = dt.Rows[i]["CustName"].ToString();
                        xlRange.Cells[rowCount, 8] = dt.Rows[i]["AD_Address1"].ToString();
                        xlRange.Cells[rowCount, 9] = dt.Rows[i]["AD_Address2"].ToString();
                        xlRange.Cells[rowCount, 11] = "Sales A/C - G";
                        xlRange.Cells[rowCount, 12] = dt.Rows[i]["ItemName"].ToString();
                        xlRange.Cells[rowCount, 13]= dt.Rows[i]["IT_InvQty"].ToString();
                        xlRange.Cells[rowCount, 14] = dt.Rows[i]["IT_Rate"].ToString();
                        xlRange.Cells[rowCount, 15] = dt.Rows[i]["UM_Unit"].ToString();
                        xlRange.Cells[rowCount, 17] = dt.Rows[i]["IT_TaxablAmt"].ToString();
                        xlRange.Cells[rowCount, 20] = dt.Rows[i]["IT_SGSTAmt"].ToString();
                        xlRange.Cells[rowCount, 21] = dt.Rows[i]["IT_CGSTAmt"].ToString();
                        xlRange.Cells[rowCount, 22] = dt.Rows[i]["IT_IGSTAmt"].ToString();
                        xlRange.Cells[rowCount, 24] = dt.Rows[i]["IT_SubTotal"].ToString();
                        xlRange.Cells[rowCount, 27] = dt.Rows[i]["HSNCode"].ToString();
                        rowCount++;
                    }
                    // Saves into fname2, the copy chosen in the dialog, since that is the path
                    // that was opened.
                    workbook.Save();
                    // Closing the workbooks leaves xlApp running; it is quit in the finally block
                    // below.
                    workbooks.Close();
                    }
                    finally
                    {
                        // Turning alerts off before Quit stops Excel from prompting about the
                        // workbook while it closes.
                        xlApp.DisplayAlerts = false;
                        xlApp.Quit();
                    }
                    // Shown only when the try block finished normally; an exception skips this
                    // line and goes to the outer catch.
                    MessageBox.Show("Exported successfully");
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
        /// Runs the three e-invoice actions chosen in the combo. Ticked, visible rows are sorted by
        /// whether IM_EInvoiceIRN is empty. Generate and cancel send the ids to the data layer and
        /// reload the grid, and print passes the ids to Print_EwayBill_Einvoice.
        /// </summary>
        public void Generate_EInvoice()
        {
            int ret = 0;
            // Every e-invoice action needs a GST id in the global settings; if it is null or
            // empty, the method warns and stops before reading the grid.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string fPath = Program.oGlobal.EwayPath;
            int t_Count = 0;
            string strIds = "", IRNNo = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                fPath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long Rid = 0;
                    if (dataGridView1.Rows[i].Visible)
                    {
                        string billno = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        // An empty IRN means no e-invoice yet. A DBNull cell gives an empty string
                        // from ToString, so it counts as not generated.
                        IRNNo = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                        string pdfName = billno + "_" + IRNNo;
                        fPath = fPath + pdfName + ".pdf";
                        if (cmbPrintList.Text == "E-Invoice-Gen")
                        {
                            // On generate, rows that already have an IRN are unticked with a
                            // message and left out, and the scan goes on with the other rows.
                            if (IRNNo != "")
                            {
                                System.Windows.Forms.MessageBox.Show("E-Invoice already Generate for bill no : " + billno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                Rid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Rid.ToString() + ",";
                                t_Count++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Cancel")
                        {
                            // On cancel, the first ticked row without an IRN unticks itself and
                            // returns from the whole method, so nothing is cancelled.
                            if (IRNNo == "")
                            {
                                System.Windows.Forms.MessageBox.Show("E-Invoice not Generated for bill no : " + billno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                Rid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Rid.ToString() + ",";
                                t_Count++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-Invoice-Print")
                        {
                            // On print, rows without an IRN are unticked without a message and
                            // left out of the report.
                            if (IRNNo == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                Rid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Rid.ToString() + ",";
                                t_Count++;
                            }
                        }

                    }
                }
            }
            // After the scan, strIds is non-empty only if at least one row qualified for the
            // chosen action.
            if (cmbPrintList.Text == "E-Invoice-Gen")
            {
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The grid is reloaded whatever the call returns; the completion message appears
                // only when ret is greater than zero.
                ret = Program.ObjInvoiceDL.Generate_EInvoice_Http(strIds);
                FillGV(ObjInvoiceFilter);

                if (ret > 0)
                {
                    System.Windows.Forms.MessageBox.Show("E-Invoice Generation Process Completed");
                }

            }
            else if (cmbPrintList.Text == "E-Invoice-Cancel")
            {
                // Cancelling asks for confirmation first. Answering No returns without checking
                // the selection.
                if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Only one e-invoice can be cancelled per click; two or more qualifying rows
                    // stop here before any call is made.
                    if (t_Count > 1)
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The single id goes to the data layer together with the literal "I", and the
                    // grid is reloaded after the call.
                    ret = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strIds, "I");
                    FillGV(ObjInvoiceFilter);
                    if (ret > 0)
                    {
                        System.Windows.Forms.MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else
                {
                    return;
                }
            }
            else if (cmbPrintList.Text == "E-Invoice-Print")
            {
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    return;
                }
                // Rows without an IRN were unticked during the scan, so the report receives only
                // ids that have one.
                Print_EwayBill_Einvoice(strIds, "0");
            }
        }
        /// <summary>
        /// Runs the e-way bill actions chosen in the combo. Each ticked, visible row is judged by
        /// IM_EwayBillNo and collected into strIds. Generate, cancel and PDF then call the data
        /// layer and reload the grid, while the two print choices hand the ids to
        /// Print_EwayBill_Einvoice.
        /// </summary>
        public void Generate_EwayBill()
        {
            int ret = 0;
            // E-way bill actions need the same GST id setting as e-invoices; without it, nothing
            // is read from the grid.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string fPath = Program.oGlobal.EwayPath;
            int t_Count = 0;
            string strIds = "", BillNo = "";
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // fPath is reset for each row so the PDF path below is built from the base folder
                // rather than added to the previous row's path.
                fPath = Program.oGlobal.EwayPath;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    long Rid = 0;
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // The bill number shown in messages and used in the PDF name comes from
                        // IM_StrInvno, while the e-invoice code uses IM_InvoiceNo.
                        string billno = dataGridView1["IM_StrInvno", i].Value.ToString();
                        BillNo = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                        string pdfName = billno + "_" + BillNo;
                        // The PDF path is EwayPath plus "invoiceNo_ewayNo.pdf"; invoice "101" with
                        // e-way number "5555" gives EwayPath + "101_5555.pdf".
                        fPath = fPath + pdfName + ".pdf";
                        if (cmbPrintList.Text == "E-WayBill-Gen")
                        {
                            if (BillNo != "")
                            {
                                System.Windows.Forms.MessageBox.Show("E-WayBill already Generate for bill no : " + billno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                Rid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Rid.ToString() + ",";
                                t_Count++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Cancel")
                        {
                            if (BillNo == "")
                            {
                                System.Windows.Forms.MessageBox.Show("E-WayBill not Generated for bill no : " + billno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dataGridView1[0, i].Value = false;
                                return;
                            }
                            else
                            {
                                Rid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Rid.ToString() + ",";
                                t_Count++;
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                        {
                            // A PDF that already exists is opened straight away. Only rows whose
                            // PDF is missing and that have an e-way bill number are queued for the
                            // data layer.
                            if (File.Exists(fPath))
                            {
                                System.Diagnostics.Process.Start(fPath);
                            }
                            else
                            {
                                if (BillNo == "")
                                {
                                    System.Windows.Forms.MessageBox.Show("E-WayBill not Generate for bill no : " + billno + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                }
                                else
                                {
                                    Rid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                    strIds = strIds + Rid.ToString() + ",";
                                    t_Count++;
                                }
                            }
                        }
                        else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                        {
                            // Both print choices untick rows that have no e-way bill number, so
                            // those rows are left out of the report without a message.
                            if (BillNo == "")
                            {
                                dataGridView1[0, i].Value = false;
                            }
                            else
                            {
                                Rid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Rid.ToString() + ",";
                                t_Count++;
                            }
                        }

                    }
                }
            }
            if (cmbPrintList.Text == "E-WayBill-Gen")
            {
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ret = Program.ObjInvoiceDL.Generate_EwayBill_Http(strIds);
                FillGV(ObjInvoiceFilter);

                if (ret > 0)
                {
                    System.Windows.Forms.MessageBox.Show("Done");
                }

            }
            else if (cmbPrintList.Text == "E-WayBill-Cancel")
            {
                if (t_Count > 1)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // At most one row reaches this point, and any ticked row without a number returned
                // early, so BillNo belongs to the single queued row. Unlike the e-invoice cancel,
                // no confirmation is asked for.
                ret = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strIds, BillNo);
                FillGV(ObjInvoiceFilter);

                if (ret > 0)
                {
                    System.Windows.Forms.MessageBox.Show("Done");
                }

            }
            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
            {
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    return;
                }
                // The call's return value is not checked; the grid is reloaded straight after it.
                Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strIds);
                FillGV(ObjInvoiceFilter);

            }

            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
            {
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    return;
                }
                // The report file is picked inside Print_EwayBill_Einvoice from the same combo
                // text, so ShipTo prints use their own layout.
                Print_EwayBill_Einvoice(strIds, "0");
            }
        }
        /// <summary>
        /// Opens one report for the given ids, choosing the file from the combo text: rptEwaybill
        /// by default, the ship-to layout for "E-WayBill(ShipTo)-Print", and rptEInvoicebill for
        /// "E-Invoice-Print". Sender details come from the global settings.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string Repname = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Repname = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    Repname = "rptEInvoicebill.rpt";
                }
                ABM_6.Reports.Master.rptViewer objFrm = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> objPList = new List<AmisysItem>();
                objFrm.ReportName = Repname;
                objFrm.ReportPath = Program.oGlobal.RptPath;
                // Place joins city, state and pincode as "city,state-pincode"; for example "X",
                // "Y" and "123456" give "X,Y-123456".
                string pl = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                objPList.Add(new AmisysItem("strIds1", 0, StrRefIds));
                objPList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo));
                objPList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName));
                objPList.Add(new AmisysItem("Place", 0, pl));
                objFrm.ParameterList = objPList;
                // With chkEmail ticked, the report is mailed to MailId, which btnPrintNew_Click
                // set before calling the generate methods that lead here.
                if (chkEmail.Checked == true)
                {
                    objFrm.blnmail = true;
                    objFrm.ToEmail = MailId;
                    objFrm.Load_Function();
                }
                else
                    objFrm.Show();
            }
            catch (Exception ex)
            {
                // Errors from building or showing the viewer are shown and logged in the same
                // format as the click handler, so they do not reach the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
