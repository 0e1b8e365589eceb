/*
 * Turns the rows ticked in dataGridView1 into printed or previewed reports. btnPrint_Click reads
 * the text of cmbPrintList and sends it to one of several print paths. The two
 * Read_InvoiceData_ToPrint methods first clear the rpt_invoice staging data through
 * Program.ObjInvoiceDL, then insert rows for each selected invoice (once per copy type for
 * invoices), then open rptViewerCustomer keyed by the machine id. The other print methods instead
 * join the selected IM_Id values into a comma-separated string and pass it to rptViewer as a
 * parameter. The form fields itemType, ReportNameInvoice, Originaldup and intRow carry state from
 * the copy-type dialog to the print steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Data.SqlClient;

using Weldano;
using Excel = Microsoft.Office.Interop.Excel;

using System.Reflection;


using Newtonsoft.Json;

using ClassLibrary1;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELList : Form
    {
        #region Methods

 

        /// <summary>
        /// Collects the IM_Id of every ticked row, hidden rows included, and stages those invoices
        /// through Program.ObjInvoiceDL. It then prints or previews them. For "Invoice" it opens
        /// one report per entry in ReportNameInvoice and gives each the machine id plus the copy
        /// type at the same index in itemType, so each copy type comes out as its own report.
        /// "Challan", "Transport" and "Packing Slip" each get one fixed report.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {

            try
            {
                int intRowsCount = dataGridView1.Rows.Count;
                string  strInvTypeOption = "";
                string strReportName = "";
                List<long> lstIds = new List<long>();


               DataGridViewRow RowSL = new DataGridViewRow();
                // If the grid has no current row, RowSL is null and reading Index throws; the
                // catch block below then shows and logs the error before anything is staged.
                RowSL = dataGridView1.CurrentRow;
                intRow = RowSL.Index;
                int i = 0;

                for (i = 0; i <= intRowsCount - 1; i++)
                    {
                        // Column 0 holds the tick box. Convert.ToBoolean turns a null cell into
                        // false, so rows never ticked are skipped, while a cell value that cannot
                        // be read as a boolean throws into the catch block.
                        if (Convert.ToBoolean(this.dataGridView1[0, i].Value) )
                        {
                            // The IM_Id cell is read as text and parsed, so an empty or
                            // non-numeric id stops the whole print with an exception.
                            lstIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                    int intRecordCount = lstIds.Count;
                    // With nothing ticked the method returns here, before the staging table is
                    // touched.
                    if (intRecordCount == 0)
                    {
                        MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                  
              
                    ///Delete old records from rpt_invoice if any
                    int c = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                    ///Determine item type
                    ABM6_Invoice.Defination.Invoice objinv = new ABM6_Invoice.Defination.Invoice();
                    // The starting 'T' never reaches the insert call. The loop below runs at least
                    // once, because an empty selection has already returned, and each pass sets
                    // the flag to 'Y' or 'N' from chkWithAddress.
                    char strChkWithaddress = 'T';
                    
                    // The INI default is an empty string, so a missing InvTypeOption key takes the
                    // single-type path from cmbInvoiceType.
                    strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                    
                    if (PrintFlag=="Invoice")
                    {
                        // Invoice printing takes its copy types and report names from the
                        // multi-type dialog only when InvTypeOption is "T". Otherwise itemType and
                        // ReportNameInvoice hold the one type and report of cmbInvoiceType.
                        if (strInvTypeOption.ToString() == "T")
                        {
                            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew obj = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                            // The dialog is modal, so item and ReportNameInvoice are read only
                            // after the user closes it. An empty item array returns with
                            // rpt_invoice already cleared and nothing inserted.
                            obj.ShowDialog();

                            itemType = obj.item;
                            ReportNameInvoice = obj.ReportNameInvoice;
                            if (itemType.Length == 0)
                            {
                                return;
                            }
                        }
                        else
                        {
                            // SelectedItem is cast to AmisysItem. Text is the copy type label and
                            // Text2 is the report file name without its extension. With no
                            // selection the cast result is null and the property access throws
                            // into the catch block.
                            Originaldup = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text.ToString();
                            strReportName = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString()+".rpt";
                            itemType = new string[] { Originaldup };
                            ReportNameInvoice = new string[] { ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() };
                          }
                    }
                    else
                    {
                        // Non-invoice prints stage each record once, with "Original" as its copy
                        // type.
                        Originaldup = "Original";
                    }



                    for (i = 0; i <= intRecordCount - 1; i++)
                    {
                        string strWithRate = "";
                        // The id is already a long; it goes through ToString and back before being
                        // passed to the insert.
                        long lngTID = long.Parse(lstIds[i].ToString());

                        // strWithRate changes only for Challan and Packing Slip. Invoice and
                        // Transport always pass an empty string, and an unticked chkwithRate on a
                        // Challan passes "False".
                        if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                        {
                            if (chkwithRate.Checked == true)
                            {
                                strWithRate = ""; //if True then SHow RateFlag=T,F if  SHow RateFlag=F, Show Nothing    
                            }
                            else if (chkwithRate.Checked == false)
                            {
                                strWithRate = "False"; //if True then SHow RateFlag=T,F if  SHow RateFlag=F, Show Nothing  
                            }
                        }


                        if (chkWithAddress.Checked == true)
                        {
                            strChkWithaddress = 'Y';
                        }
                        else if (chkWithAddress.Checked == false)
                        {
                            strChkWithaddress = 'N';
                        }
                        if (PrintFlag == "Invoice")
                        {
                            // Each invoice is inserted once per copy type. For example, 2 selected
                            // invoices with an itemType of 3 entries make 6 insert calls.
                            // Originaldup is left holding the last copy type.
                            for (int x = 0; x < itemType.Length; x++)
                            {
                                Originaldup = itemType[x].ToString();
                                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lngTID, Originaldup, strWithRate, PrintFlag, strChkWithaddress);
                            }


                        }
                        else
                        {
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lngTID, Originaldup, strWithRate, PrintFlag, strChkWithaddress);
                        }


                    } //for




                    ABM_6.Reports.Master.rptViewerCustomer objRpt;
                    // Only index 0, and for invoices index 1, is filled. The remaining slots stay
                    // null when the array is handed to MyDirect_PrintToPrinter.
                    string[] paramsValue = new string[10];

                    // This always holds here, because a count of zero has already returned.
                    if (intRecordCount != 0)
                    {
                        objRpt = new ABM_6.Reports.Master.rptViewerCustomer();
                        objRpt.ReportPath = Program.oGlobal.RptPath;
                        objRpt.ParameterFieldCount = 3;
                        paramsValue[0] = (Program.oGlobal.MacId).ToString();
                        if (PrintFlag == "Challan")
                        {
                            objRpt.ReportName = "ChallanNew.rpt";
                            strReportName = "ChallanNew.rpt";

                            // With preview unticked the report goes straight to the printer
                            // through the static MyDirect_PrintToPrinter. With preview ticked, a
                            // viewer window gets the machine id in item[0] and is shown.
                            if (chkPrintPreview.Checked == false)
                            {
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, paramsValue);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                objRpt.item[0] = Program.oGlobal.MacId.ToString();
                                objRpt.Show();
                            }
                        
                        }

                        else if (PrintFlag == "Transport")
                        {
                            objRpt.ReportName = "Transport.rpt";
                            strReportName = "Transport.rpt";

                            if (chkPrintPreview.Checked == false)
                            {
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, paramsValue);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                objRpt.item[0] = Program.oGlobal.MacId.ToString();
                                objRpt.Show();
                            }

                        }
                        else if (PrintFlag == "Packing Slip")
                        {
                            objRpt.ReportName = "ChallanNew.rpt";
                            strReportName = "ChallanNew.rpt";

                            if (chkPrintPreview.Checked == false)
                            {
                                // The Packing Slip direct print passes 2 as the parameter count,
                                // where Challan and Transport pass 3.
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 2, paramsValue);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                objRpt.item[0] = Program.oGlobal.MacId.ToString();
                                objRpt.Show();
                            }

                        }
                        else // Print Invoice
                        {
                           

                                // ReportNameInvoice and itemType are paired by index. itemType
                                // must have at least as many entries as ReportNameInvoice, or
                                // itemType[x] throws an out-of-range exception.
                                for (int x = 0; x < ReportNameInvoice.Length; x++)
                                {


                                    // Each report gets a fresh viewer, so every preview opens its
                                    // own window. The viewer built above is not shown on the
                                    // invoice path.
                                    objRpt = new ABM_6.Reports.Master.rptViewerCustomer();
                                    objRpt.ReportName = ReportNameInvoice[x].ToString() + ".rpt";
                                    strReportName = ReportNameInvoice[x].ToString() + ".rpt";
                                    objRpt.ReportPath = Program.oGlobal.RptPath;
                                    objRpt.ParameterFieldCount = 3;




                                    if (chkPrintPreview.Checked == false)
                                    {
                                        // paramsValue is reused across passes. Slot 1 is
                                        // overwritten with the current copy type before each
                                        // direct print.
                                        paramsValue[0] = (Program.oGlobal.MacId).ToString();
                                        paramsValue[1] = itemType[x].ToString();                                                                      
                                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, paramsValue);
                                    }
                                    else if (chkPrintPreview.Checked == true)
                                    {
                                        objRpt.item[0] = Program.oGlobal.MacId.ToString();                                    
                                        objRpt.item[1] = itemType[x].ToString();
                                        objRpt.Show();
                                    }

                                }
                        }



                    }


            }
            catch (Exception ex)
            {
                // The message names the form, the current method and the exception text and
                // source. It is shown to the user and written to the exception log, and then the
                // method returns.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }

        }

        /// <summary>
        /// Stages and prints like Read_InvoiceData_ToPrintNew1, with two differences. It takes only
        /// ticked rows that are also visible, and it opens a single report. For "Invoice" that
        /// report is ReportNameInvoice[0], passed only the machine id, so that one report covers
        /// every staged copy type. Invoice prints also read ExportFlag from the company INI.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {

            try
            {
                int intRowsCount = dataGridView1.Rows.Count;
                string  strInvTypeOption = "";
                string strReportName = "";
                List<long> lstIds = new List<long>();



                int i = 0;

                for (i = 0; i <= intRowsCount - 1; i++)
                    {
                        if (Convert.ToBoolean(this.dataGridView1[0, i].Value) )
                        {
                            // Rows hidden in the grid are left out even when ticked, so a filtered
                            // view prints only what the user can see.
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                lstIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                            }


                        }
                    }
                    int intRecordCount = lstIds.Count;
                    if (intRecordCount == 0)
                    {
                        MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                  
              
                    ///Delete old records from rpt_invoice if any
                    int c = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                    ///Determine item type
                    ABM6_Invoice.Defination.Invoice objinv = new ABM6_Invoice.Defination.Invoice();
                    char strChkWithaddress = 'T';
                    
                    strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                    
                    if (PrintFlag=="Invoice")
                    {
                        // This is the same InvTypeOption choice as in the method above: either the
                        // multi-type dialog or the single cmbInvoiceType entry fills itemType and
                        // ReportNameInvoice.
                        if (strInvTypeOption.ToString() == "T")
                        {
                            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew obj = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                            obj.ShowDialog();

                            itemType = obj.item;
                            ReportNameInvoice = obj.ReportNameInvoice;
                            if (itemType.Length == 0)
                            {
                                return;
                            }
                        }
                        else
                        {
                            Originaldup = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text.ToString();
                            strReportName = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString()+".rpt";
                            itemType = new string[] { Originaldup };
                            ReportNameInvoice = new string[] { ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() };
                          }
                    }
                    else
                    {
                        Originaldup = "Original";
                    }



                    // Every selected invoice is staged before the report opens, so the one report
                    // reads all of them from rpt_invoice together.
                    for (i = 0; i <= intRecordCount - 1; i++)
                    {
                        string strWithRate = "";
                        long lngTID = long.Parse(lstIds[i].ToString());

                        if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                        {
                            if (chkwithRate.Checked == true)
                            {
                                strWithRate = ""; //if True then SHow RateFlag=T,F if  SHow RateFlag=F, Show Nothing    
                            }
                            else if (chkwithRate.Checked == false)
                            {
                                strWithRate = "False"; //if True then SHow RateFlag=T,F if  SHow RateFlag=F, Show Nothing  
                            }
                        }


                        if (chkWithAddress.Checked == true)
                        {
                            strChkWithaddress = 'Y';
                        }
                        else if (chkWithAddress.Checked == false)
                        {
                            strChkWithaddress = 'N';
                        }
                        if (PrintFlag == "Invoice")
                        {
                            for (int x = 0; x < itemType.Length; x++)
                            {
                                Originaldup = itemType[x].ToString();
                                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lngTID, Originaldup, strWithRate, PrintFlag, strChkWithaddress);
                            }


                        }
                        else
                        {
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lngTID, Originaldup, strWithRate, PrintFlag, strChkWithaddress);
                        }


                    } //for




                    // One viewer is created up front. Only its report name differs between the
                    // print flags.
                    ABM_6.Reports.Master.rptViewerCustomer objRpt = new ABM_6.Reports.Master.rptViewerCustomer();
                    string[] paramsValue = new string[10];

                    if (intRecordCount != 0)
                    {

                        if (PrintFlag == "Challan")
                        {
                            objRpt.ReportName = "ChallanNew.rpt";
                            strReportName = "ChallanNew.rpt";
                        }
                        else if (PrintFlag == "Transport")
                        {
                            objRpt.ReportName = "Transport.rpt";
                            strReportName = "Transport.rpt";

                        }
                        else if (PrintFlag == "Packing Slip")
                        {
                            objRpt.ReportName = "ChallanNew.rpt";
                            strReportName = "ChallanNew.rpt";
                        }
                        else // Print Invoice
                        {
                            // Only the first report name is used here. Any further names returned
                            // by the multi-type dialog are not opened by this method.
                            objRpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                            strReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        }
                        



                         objRpt.ReportPath = Program.oGlobal.RptPath;
                        objRpt.ParameterFieldCount = 3;

                        if (PrintFlag == "Invoice")
                        {
                            // ExportFlag is set only for invoice prints. Its INI default is "T"
                            // when the key is missing.
                            objRpt.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "T");
                        }

                        paramsValue[0] = (Program.oGlobal.MacId).ToString();

                        if (chkPrintPreview.Checked == false)
                        {
                            // Every flag passes 3 as the parameter count here, Packing Slip
                            // included.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, paramsValue);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            objRpt.item[0] = Program.oGlobal.MacId.ToString();
                            objRpt.Show();
                        }

                    }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }


        }
        #endregion

        #region KeyPressValidation Events
        /// <summary>
        /// Both amount boxes share KeyPressValidation, so they accept the same keys.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Accepts digits (character codes 48 to 57), backspace (8), and a decimal point only while
        /// the box has none. Setting Handled to true drops the key. For example, typing '.' into
        /// "12" is accepted, but typing '.' into "12.5" is dropped. Only typed keys pass through
        /// this handler.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The rule depends on whether the current text already has a decimal point, which
                // is what keeps the box to a single point.
                if (t.Text.Contains('.'))
                {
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        #endregion


        /// <summary>
        /// Fill_InviceGridView is called on every change to the transport text, so each keystroke
        /// rebuilds the grid. Tick marks set before the change depend on that rebuild.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Routes the Print button by the exact text of cmbPrintList. The separator entry does
        /// nothing. The E-WayBill entries go to Generate_EwayBill before the grid's current row is
        /// read. The invoice variants go to Print_Invoice1 with their own text as the flag. Any
        /// text not matched below falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF"||cmbPrintList.Text== "E-WayBill-Print"|| cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }
                
                // This runs for every path below the e-way bill check. A grid with no current row
                // throws here, and the error is caught and shown before any print starts.
                DataGridViewRow RowSL = new DataGridViewRow();
                RowSL = dataGridView1.CurrentRow;
                intRow = RowSL.Index;

                String strPrintFlag = cmbPrintList.Text.ToString();



                // "Invoice1" to "Invoice4" share Print_Invoice1, which takes the trailing digit as
                // the dialog's InvoiceFlag.
                if (strPrintFlag == "Invoice" || strPrintFlag == "Invoice1" || strPrintFlag == "Invoice2" || strPrintFlag == "Invoice3" || strPrintFlag == "Invoice4")
                {
                    Print_Invoice1(strPrintFlag);
                  
                }
                else if (strPrintFlag == "GST Summary" || strPrintFlag == "TCS Summary" || strPrintFlag == "GST Summary-HSNDetails" || strPrintFlag == "GST Summary-Details" || strPrintFlag == "CustWise GST Summary" || strPrintFlag == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                    
                }
                else if (strPrintFlag == "InvoiceList")
                {
                    Print_InvoiceList();
                }
                else if (strPrintFlag == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (strPrintFlag == "Cust Due List")
                {
                    // "Cust Due List" and "CustWise Outstanding" both go to the same
                    // btnInvoiceList1_Click handler.
                    btnInvoiceList1_Click(sender, e);

                }
                else if (strPrintFlag == "Till Date Cust Due List")
                {
                    Print_InvoiceListNew();

                }
                else if (strPrintFlag == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);

                }
                else if (strPrintFlag == "Current CustOutstanding")
                {
                    Print_CurrentYearDueList();

                }
                else if (strPrintFlag == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);

                }
                else if (strPrintFlag == "E-WayBill-Transport")
                {
                    // "E-WayBill-Transport" is handled by Print_DelivaryChallan_Double, which has
                    // its own branch for that text.
                    Print_DelivaryChallan_Double();
                }
                else if (strPrintFlag == "Transport")
                {
                    btnTransport_Click(sender, e);

                }
                else if (strPrintFlag == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);


                }
                else if (strPrintFlag == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);

                }
                else if (strPrintFlag == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();

                }
                else if (strPrintFlag == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();

                }
                else if (strPrintFlag == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();

                }
                else
                {
                    Print_InvoiceListNew();
                }


             }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Builds a comma-separated list of ticked, visible IM_Id values and opens one rptViewer
        /// with it. The report file and title are chosen from the cmbPrintList text, and company
        /// details are passed as named parameters. A single ticked row whose column 5 is empty or
        /// reads "reference" cancels the whole print.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            // One is subtracted from the count and the loop uses '<', so the last grid row is
            // never examined. With 5 rows, i runs from 0 to 3.
            int intRowsCount =dataGridView1.Rows.Count - 1;
            int selectedCell = 0;
            List<long> lstIds = new List<long>();
            string strIds = "";

            for (int i = 0; i < intRowsCount; i++)
            {
                long lngIm_ID = 0;

                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {

                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // The check stops the whole print at the first offending row, even when
                        // other rows were valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            lngIm_ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + lngIm_ID.ToString() + ",";
                            selectedCell++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }
                }
            }
            if (selectedCell == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                #region Print
                // selectedCell is above zero here, so strIds ends with a comma, which is cut off.
                // For example, "12,15," becomes "12,15".
                strIds = strIds.Substring(0, strIds.Length - 1);
                string strUserWiseHeaderVisible = "Y";
                string strTitle ="D E L I V E R Y  C H A L L A N";

                ABM_6.Reports.Master.rptViewer objRpt = new ABM_6.Reports.Master.rptViewer();
                // This is the fallback report. A print text not matched below keeps
                // DeliveryChallanReport.Rpt but gets the packing slip title.
                objRpt.ReportName = "DeliveryChallanReport.Rpt";


                if (cmbPrintList.Text == "Challan")
                {
                    strTitle = "D E L I V E R Y  C H A L L A N";
                    objRpt.ReportName = "rptInvoiceChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Challan-Double")
                {
                    objRpt.ReportName = "DeliveryChallanReport.Rpt";
                    strTitle = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Packing Slip-Double")
                {
                    objRpt.ReportName = "rptPackingSlipDouble.Rpt";
                    strTitle = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                {
                    objRpt.ReportName = "rptPackingSlipTriplicate.Rpt";
                    strTitle = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    objRpt.ReportName = "rptInvoiceChallan.Rpt";
                    strTitle = "P A C K I N G   S L I P";
                }
                else if (cmbPrintList.Text == "Challan Trasport")
                {
                    objRpt.ReportName = "rptHasteChallan.Rpt";
                    strTitle = "D E L I V E R Y  C H A L L A N";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    objRpt.ReportName = "rptTransportCopy.Rpt";
                    strTitle = "T R A N S P O R T  S L I P";
                }
                else if (cmbPrintList.Text == "Transport Sticker")
                {
                    objRpt.ReportName = "rptTransportSticker.Rpt";
                    strTitle = "T R A N S P O R T  S L I P";
                }              
                else if (cmbPrintList.Text == "E-WayBill-Transport")
                {
                    objRpt.ReportName = "rptTransportEwaybill.Rpt";
                    strTitle = "T R A N S P O R T  S L I P";
                }
                else
                {
                    strTitle = "P A C K I N G   S L I P";

                }

                objRpt.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked == false)
                {
                    // DirectPrint is set to "T" only when preview is unticked. Otherwise the
                    // property is left at whatever the viewer starts with.
                    objRpt.DirectPrint = "T";
                }

                // The ChallanList section's MaxCounter1 value, "20" when missing, is passed to the
                // report as DMFactor.
                string strChk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                // Joins city, state and pincode into one place string: city "A", state "B" and
                // pincode "C" give "A,B-C".
                string strCityName = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

               

                // The report gets its values by the parameter names given here. strIds1 carries
                // the selected invoice ids, and both strGSTNo and GSTNo carry the same GST number.
                List<AmisysItem> lstParams = new List<AmisysItem>();
                lstParams.Add(new AmisysItem("HeaderVisible", 0, strUserWiseHeaderVisible, 0));
                lstParams.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                lstParams.Add(new AmisysItem("DMFactor", 0, strChk, 0));
                lstParams.Add(new AmisysItem("Header", 0, strTitle, 0)); //For Packing Slip
                lstParams.Add(new AmisysItem("strIds1", 0, strIds, 0));
                lstParams.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                lstParams.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                lstParams.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                lstParams.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                lstParams.Add(new AmisysItem("Place", 0, strCityName, 0));
                // State and StateCode are fixed literals here, not read from settings.
                lstParams.Add(new AmisysItem("State", 0, "Gujarat", 0));
                lstParams.Add(new AmisysItem("StateCode", 0, "24", 0));
                objRpt.ParameterList = lstParams;

                objRpt.Show();



                #endregion
            }
        }
        /// <summary>
        /// Prints a GST or TCS summary for the ticked, visible rows over the amPeriod date range.
        /// The report file is chosen by the cmbPrintList text. Once the viewer is shown, every row
        /// is unticked along with chkSelectAll, so the next print starts from an empty selection.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string strIds = "";
                int intRowsCount = dataGridView1.Rows.Count - 1; ;
                DateTime dtFromDt = amPeriod.FromDate;
                DateTime dtToDt = amPeriod.ToDate;
                int selectedCell = 0;

                // Unlike the challan and invoice paths, this loop runs through every row, the last
                // one included.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {

                        long lngIm_ID = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lngIm_ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds = strIds + lngIm_ID.ToString() + ",";
                            selectedCell++;
                        }
                    }
                }
                // With nothing selected the method warns and returns, leaving the current ticks in
                // place.
                if (selectedCell <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }
                
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                string strUserWiseHeaderVisible = "Y";


                ABM_6.Reports.Master.rptViewer objRpt = new ABM_6.Reports.Master.rptViewer();

                // A print text matching none of these branches leaves ReportName unassigned on the
                // viewer.
                if (cmbPrintList.Text == "GST Summary")
                {
                    objRpt.ReportName = "rptSalesGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    objRpt.ReportName = "rptSalesTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    objRpt.ReportName = "rptSalesGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    objRpt.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    objRpt.ReportName = "rptSalesGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    objRpt.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    objRpt.ReportName = "rptSalesGSTSummary1.rpt";
                }

        

                // ToShortDateString follows the current culture, so the subtitle and the FromDate
                // and ToDate parameters use the machine's short date format.
                string strSubTitle = "From :  " + dtFromDt.ToShortDateString() + "   To :  " + dtToDt.ToShortDateString();

                objRpt.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> lstParams = new List<AmisysItem>();
                lstParams.Add(new AmisysItem("HeaderVisible", 0, strUserWiseHeaderVisible, 0));
                lstParams.Add(new AmisysItem("strIds1", 0, strIds, 0));
                lstParams.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstParams.Add(new AmisysItem("Header", 0, strSubTitle, 0));
                lstParams.Add(new AmisysItem("FromDate", 0, dtFromDt.ToShortDateString(), 0));
                lstParams.Add(new AmisysItem("ToDate", 0, dtToDt.ToShortDateString(), 0));
                // The registration filter is shown as a subheader unless it is "--ALL--", in which
                // case an empty subheader is passed.
                if(cmbRegisterd.Text!= "--ALL--")
                    lstParams.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                else
                    lstParams.Add(new AmisysItem("SubHeader", 0, "", 0));



                objRpt.ParameterList = lstParams;

                objRpt.Show();

                
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Setting the tick cell to 0 makes Convert.ToBoolean read it as false, so
                    // these rows count as unticked on the next print.
                    this.dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        /// <summary>
        /// Prints the ticked rows' invoices, visible or not and excluding the last grid row,
        /// through the multi-type dialog. The dialog returns copy types, their ids and report
        /// names. The first report is always shown. A second, different report name opens a second
        /// viewer with the same parameters. Report names beyond the second are not opened.
        /// </summary>
        public void Print_Invoice1(string strFlag)
        {

            int intRowsCount = dataGridView1.Rows.Count - 1;

            int selectedCell = 0;
            string strIds = "";
            string strItemType = "";

            List<long> lstIds = new List<long>();

            for (int i = 0; i < intRowsCount; i++)
            {
                long lngIm_ID = 0;

                if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                {
                    lngIm_ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strIds = strIds + lngIm_ID.ToString() + ",";
                    selectedCell++;
                }
            }
            if (selectedCell == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                #region Print
                // The trailing comma is removed from the id list. Because selectedCell is above
                // zero, the string is never empty here.
                strIds = strIds.Substring(0, strIds.Length - 1);
                // strInvTypeOption is read here, but the dialog below is shown whatever its value.
                string strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");


                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew obj = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                obj.SectionName = "DBSalesGInvoiceList";
                if (strFlag == "Invoice")
                {
                    obj.InvoiceFlag = "0";
                }
                else
                {
                    // The last character of the flag becomes InvoiceFlag, so "Invoice3" gives "3"
                    // and plain "Invoice" gives "0".
                    obj.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
                }
                obj.ShowDialog();

                itemType = obj.item;
                // obj.Ids goes to the report as strIds2, next to the invoice ids in strIds1.
                strItemType = obj.Ids;
                ReportNameInvoice = obj.ReportNameInvoice;
                // An empty item array after the dialog closes means nothing was chosen, and
                // nothing is printed.
                if (itemType.Length == 0)
                {
                    return;
                }
                int c = itemType.Length;

                // chkWithAddress controls the HeaderVisible parameter: "Y" when ticked, "N"
                // otherwise.
                string strUserWiseHeaderVisible = "N";
                if (chkWithAddress.Checked == true)
                {
                    strUserWiseHeaderVisible = "Y";
                }
                else
                {
                    strUserWiseHeaderVisible = "N";
                }




                ABM_6.Reports.Master.rptViewer objRpt = new ABM_6.Reports.Master.rptViewer();
                objRpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string strReportName1 = ReportNameInvoice[0].ToString() + ".rpt";
                // strReportName1 holds the second report name when there is one, and the first
                // otherwise. For example, names {"A"} or {"A","A"} open one viewer, while
                // {"A","B"} open two.
                if (ReportNameInvoice.Length > 1)
                {
                    strReportName1 = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // DMFactor comes from MaxCounter1 in the DBSalesGInvoiceList section, "20" when
                // missing. The value is read again with the same arguments before each viewer
                // below.
                string strChk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                List<AmisysItem> lstParams = new List<AmisysItem>();

                // Equal names mean there is only one distinct report, so a single viewer is shown
                // with the full parameter list.
                if (strReportName1 == objRpt.ReportName)
                {
                    objRpt.ReportPath = Program.oGlobal.RptPath;


                   if (chkPrintPreview.Checked == false)
                    {
                        objRpt.DirectPrint = "T";
                    }
                   
                    lstParams.Add(new AmisysItem("HeaderVisible", 0, strUserWiseHeaderVisible, 0));
                    lstParams.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lstParams.Add(new AmisysItem("strIds2", 0, strItemType, 0));
                    lstParams.Add(new AmisysItem("DMFactor", 0, strChk, 0));
                    lstParams.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lstParams.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    lstParams.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    lstParams.Add(new AmisysItem("StateCode", 0, "24", 0));
                    lstParams.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    objRpt.ParameterList = lstParams;

                    objRpt.Show();
                }
                else
                {
                    objRpt.ReportPath = Program.oGlobal.RptPath;


                    if (chkPrintPreview.Checked == false)
                    {
                        objRpt.DirectPrint = "T";
                    }

                    strChk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    // A new list is built so this viewer does not share its ParameterList object
                    // with the next one.
                    lstParams = new List<AmisysItem>();

                    lstParams.Add(new AmisysItem("HeaderVisible", 0, strUserWiseHeaderVisible, 0));
                    lstParams.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lstParams.Add(new AmisysItem("strIds2", 0, strItemType, 0));
                    lstParams.Add(new AmisysItem("DMFactor", 0, strChk, 0));
                    lstParams.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lstParams.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    lstParams.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    lstParams.Add(new AmisysItem("StateCode", 0, "24", 0));
                    lstParams.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    objRpt.ParameterList = lstParams;

                    objRpt.Show();

                    // The second report gets its own viewer with an identical parameter set. Both
                    // viewers receive the same id lists and copy-type ids.
                    objRpt = new ABM_6.Reports.Master.rptViewer();
                    objRpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";


                    objRpt.ReportPath = Program.oGlobal.RptPath;


                    if (chkPrintPreview.Checked == false)
                    {
                        objRpt.DirectPrint = "T";
                    }

                    strChk = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    lstParams = new List<AmisysItem>();

                    lstParams.Add(new AmisysItem("HeaderVisible", 0, strUserWiseHeaderVisible, 0));
                    lstParams.Add(new AmisysItem("strIds1", 0, strIds, 0));
                    lstParams.Add(new AmisysItem("strIds2", 0, strItemType, 0));
                    lstParams.Add(new AmisysItem("DMFactor", 0, strChk, 0));
                    lstParams.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    lstParams.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    lstParams.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    lstParams.Add(new AmisysItem("StateCode", 0, "24", 0));
                    lstParams.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    objRpt.ParameterList = lstParams;

                    objRpt.Show();



                }


                #endregion
            }
        }


    }
}
