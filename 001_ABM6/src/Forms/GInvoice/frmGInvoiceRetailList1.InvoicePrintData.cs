/*
 * Handlers of an invoice list form that reload the invoice grid when filter inputs change, open a
 * city picker, and build reports for the invoices ticked in the grid's first column. The print
 * paths follow one order: collect the IM_Id values of checked rows, call Delete_rpt_invoice(0),
 * make insert calls through InsertData_FromInvoice_ToRptInvoice, and then send a named .rpt file
 * straight to the printer or open it in rptViewerCustomer with the machine id as the first
 * parameter item. btnPrint_Click picks one of these or another print method by the text of
 * cmbPrintList. The SMS handler fills a template from the company INI for each selected invoice
 * and writes one CSV file per invoice under the application's SMS folder. Form fields such as
 * FilterFlag, itemType, ReportNameInvoice, Originaldup and intRow are shared between handlers, and
 * most handlers catch exceptions, show the message and write it to the exception log.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Account;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using ABM_6.Reports.Master;
using ClassLibrary1;
using System.IO;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRetailList1 : Form
    {
        #region DEVELOPER

        /// <summary>
        /// Any edit to the city text reloads the grid at once, so each typed character triggers a
        /// Fill_InviceGridView call. Unlike the combo box handlers, this one does not check
        /// FilterFlag first.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                // The log line joins the form name, the current method's name taken through
                // reflection, the exception message and its source. It is shown to the user first
                // and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The list picker opens on each key press in the city box, not only on a chosen key. After
        /// the dialog closes, the picked text is copied into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem item;
                MDI.frmList fsearch = new MDI.frmList();
                fsearch.strKeyCode = "City";
                fsearch.Text = "City";
                fsearch.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z in the Keys enumeration, so
                // pressing C seeds the picker with InputText "C". Any other key opens the picker
                // with no initial text.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    fsearch.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objKeyWordsL = new List<ABM6_Item.Keyword>();
                // The same value 2 is used here and for intKeyNo above, so the picker's key number
                // and the keyword list it shows both come from that one value.
                objKeyWordsL = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> items = new List<AmisysItem>();
                // Each keyword becomes one AmisysItem built from its KeyValue__Z_KeyValue and
                // GrpNo__Z_GrpNo, in the order FillList returned them.
                for (int i = 0; i < objKeyWordsL.Count; i++)
                {
                    items.Add(new AmisysItem(objKeyWordsL[i].KeyValue__Z_KeyValue, objKeyWordsL[i].GrpNo__Z_GrpNo));
                }
                fsearch.Myitems = items;
                // The picker is placed relative to gbWork, 710 pixels right of its left edge and
                // 30 pixels above its top, at a fixed size of 300 by 350.
                fsearch.X_Axis = this.gbWork.Location.X + 710;
                fsearch.Y_Axis = this.gbWork.Location.Y - 30;
                fsearch.W_Width = 300;
                fsearch.H_Height = 350;
                fsearch.ShowDialog();
                item = fsearch.SelItem;
                // A change to the city text raises txtCity_TextChanged, so a pick also reloads the
                // grid. The Tab sent next moves focus out of the city box.
                txtCity.Text = item.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion DEVELOPER

        #region EVENTS-VIEW

        /// <summary>
        /// The party type comes from cmbFilter. "Customer" gives type C with the id selected in
        /// alstFilter, and any other text gives type A with the id selected in alstagent. Due data
        /// for that party over the amPeriod range is then loaded, and CustomerDueList.rpt opens in
        /// a viewer.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                long lngId = 0;

                // The clearing call runs before the insert below, so this due-list data is loaded
                // after it.
                int intresult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strTy = "";
                if (cmbFilter.Text == "Customer")
                {
                    strTy = "C";
                    lngId = alstFilter.SelId;

                }
                else
                {
                    strTy = "A";
                    lngId = alstagent.SelId;
                }


                // The insert happens before the viewer is created, so the report reads rows
                // prepared by this call for the chosen id, type and dates.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngId, strTy, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer frmrptView = new ABM_6.Reports.Master.rptViewerCustomer();
                frmrptView.ReportName = "CustomerDueList.rpt";
                frmrptView.ReportPath = Program.oGlobal.RptPath;
                frmrptView.ParameterFieldCount = 3;

                // Only the first of the three parameter items is set here, to the machine id. The
                // other two are not set in this method.
                frmrptView.item[0] = Program.oGlobal.MacId.ToString();


                frmrptView.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A paid-type change reloads the grid only while FilterFlag is "T". Changes made while the
        /// flag holds any other value leave the grid as it is.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if(FilterFlag=="T")
                {
                Fill_InviceGridView();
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
        /// The steps match btnDueList_Click, and only the report file differs. The party type and
        /// id still follow cmbFilter, so with "Customer" selected this loads customer data for
        /// AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                long lngId = 0;

                int intresult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strTy="";
                if (cmbFilter.Text == "Customer")
                {
                    strTy = "C";
                    lngId = alstFilter.SelId;
                   
                }
                else
                {
                    strTy = "A";
                    lngId = alstagent.SelId;
                }


                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngId, strTy, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer frmrptView = new ABM_6.Reports.Master.rptViewerCustomer();
                frmrptView.ReportName = "AgentDueList.rpt";
                frmrptView.ReportPath = Program.oGlobal.RptPath;
                frmrptView.ParameterFieldCount = 3;

                frmrptView.item[0] = Program.oGlobal.MacId.ToString();


                frmrptView.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the invoice print path, then clears chkSelectAll and sets the check cell of each
        /// row to 0, so the next print starts with no rows ticked.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Read_InvoiceData_ToPrintNew catches its own exceptions and returns quietly after
                // warning when nothing is ticked, so the clearing loop below still runs in those
                // cases.
                Read_InvoiceData_ToPrintNew("Invoice");
                int introwcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < introwcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// A print variant that also saves the current row index in intRow and includes hidden
        /// rows. Each print kind chooses its report and decides between printing and preview inside
        /// its own branch, and invoices can print several reports in one call.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int introwam = dataGridView1.Rows.Count;
                string reportname = "";
                string str = "";
                List<long> item = new List<long>();
                DataGridViewRow wow = new DataGridViewRow();
                wow = dataGridView1.CurrentRow;
                intRow = (int)wow.Index;
                // Column 0 holds the check box. A row counts as selected when its value converts
                // to true, and its IM_Id cell is then parsed as a long.
                for (int i = 0; i < introwam; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        item.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int intcount = item.Count;
                // With nothing ticked the user gets a warning, and the method returns before the
                // clearing call and before any insert.
                if (intcount==0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int intresult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();

                char withAddress = 'T';

                // The InvTypeOption key in section DBSalesGInvoiceList of the company INI, with an
                // empty default, decides how invoice types are chosen. "T" opens the multi-type
                // dialog, and any other value takes one type from cmbInvoiceType. The same
                // variable later holds the report file name.
                reportname = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");



                if (PrintFlag == "Invoice")
                {
                    if (reportname.ToString() == "T")
                    {
                        // The dialog returns the copy types in item and the report names in
                        // ReportNameInvoice, and the printing loop below pairs them by index. An
                        // empty type array ends the call after the clearing call but before any
                        // insert.
                        Forms.Invoice.frmInvoiceMultiTypeNew objInv1 = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        objInv1.ShowDialog();
                        itemType = objInv1.item;
                        ReportNameInvoice = objInv1.ReportNameInvoice;

                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The selected entry's Text becomes the copy type passed as Originaldup,
                        // and its Text2 with ".rpt" added becomes the report file name.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        reportname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Print kinds other than Invoice use "Original" as the copy type.
                    Originaldup = "Original";
                }

                for (int i = 0; i < intcount; i++)
                {
                    str = "";
                    long lngInvoiceID = long.Parse(item[i].ToString());
                    // For a challan or packing slip with chkwithRate unticked, "False" is passed
                    // as the third insert argument. Every other case passes an empty string, which
                    // is reset at the start of each pass.
                    if ((PrintFlag == "Challan") || (PrintFlag == "Packing Slip"))
                    {
                        if (chkwithRate.Checked == false)
                        {
                            str = "False";
                        }
                    }
                    // The initial 'T' is replaced on each pass: 'Y' when ChkWithAddress is ticked
                    // and 'N' when it is not.
                    if (ChkWithAddress.Checked)
                    {
                        withAddress = 'Y';
                    }
                    else
                    {
                        withAddress = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Each selected invoice is inserted once per copy type in itemType. For
                        // example, three invoices with two copy types give six insert calls, each
                        // tagged with its type through Originaldup.
                        for (int I = 0; I < itemType.Length; I++)
                        {
                            Originaldup = itemType[I].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lngInvoiceID, Originaldup, str, PrintFlag, withAddress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lngInvoiceID, Originaldup, str, PrintFlag, withAddress);
                    }
                }
                if (intcount != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer frmrptView = new ABM_6.Reports.Master.rptViewerCustomer();
                    frmrptView.ReportPath = Program.oGlobal.RptPath;
                    frmrptView.ParameterFieldCount = 3;
                    // Ten slots are allocated. Only the first is filled for challan, transport and
                    // packing slip prints, and the invoice branch also fills the second.
                    string[] item1 = new string[10];
                    item1[0] = Program.oGlobal.MacId.ToString();
                    // Challan and Transport go to the printer with a parameter count of 3. Packing
                    // Slip uses the same ChallanNew.rpt file with a count of 2. When
                    // chkPrintPreview is ticked, each of these opens the viewer instead.
                    if (PrintFlag == "Challan")
                    {
                        frmrptView.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, item1);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frmrptView.item[0] = Program.oGlobal.MacId.ToString();
                            frmrptView.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmrptView.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, item1);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frmrptView.item[0] = Program.oGlobal.MacId.ToString();
                            frmrptView.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmrptView.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 2, item1);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frmrptView.item[0] = Program.oGlobal.MacId.ToString();
                            frmrptView.Show();
                        }

                    }
                    else
                    {
                        // One report is produced per entry in ReportNameInvoice, with the itemType
                        // entry at the same index as its second parameter. In preview mode a fresh
                        // viewer window opens for each report.
                        for (int i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            frmrptView = new ABM_6.Reports.Master.rptViewerCustomer();
                            frmrptView.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            reportname = ReportNameInvoice[i].ToString() + ".rpt";

                            frmrptView.ReportPath = Program.oGlobal.RptPath;
                            frmrptView.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                item1[0] = Program.oGlobal.MacId.ToString();
                                item1[1] = itemType[i].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, item1);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                frmrptView.item[0] = Program.oGlobal.MacId.ToString();
                                frmrptView.item[1] = itemType[i].ToString();
                                frmrptView.Show();
                            }
                        }
                    }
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
        /// Main print path used by btnInvoiceNew_Click. It collects the visible ticked rows and
        /// loads report data for them. It picks one report file and then either prints it once or
        /// opens one viewer. For invoices it also passes an export flag from the INI.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int introwam = dataGridView1.Rows.Count;
                string reportname = "";
                string str = "";
                List<long> item = new List<long>();
                for (int i = 0; i < introwam; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Ticked rows that are not visible are skipped, so only rows shown in the
                        // grid are printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            item.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int intcount = item.Count;
                if (intcount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int intresult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();

                char withAddress = 'T';

                reportname = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (reportname.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew objInv1 = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        objInv1.ShowDialog();
                        itemType = objInv1.item;
                        ReportNameInvoice = objInv1.ReportNameInvoice;

                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        // In this single-type branch reportname becomes a file name, so it no
                        // longer equals "T". The checks below then take the single-type path. With
                        // InvTypeOption "T", reportname stays "T" until those checks.
                        reportname = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < intcount; i++)
                {
                    str = "";
                    long lngInvoiceID = long.Parse(item[i].ToString());
                    if ((PrintFlag == "Challan") || (PrintFlag == "Packing Slip"))
                    {
                        if (chkwithRate.Checked == false)
                        {
                            str = "False";
                        }
                    }
                    if (ChkWithAddress.Checked)
                    {
                        withAddress = 'Y';
                    }
                    else
                    {
                        withAddress = 'N';
                    }

                    // Multiple inserts per invoice happen only for an Invoice print with the INI
                    // option "T". For example, option "T" with two copy types gives two inserts
                    // per invoice. Any other case gives one insert with Originaldup, including
                    // non-invoice prints when the option is "T".
                    if ((PrintFlag == "Invoice") && (reportname == "T"))
                    {
                        for (int I = 0; I < itemType.Length; I++)
                        {
                            Originaldup = itemType[I].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lngInvoiceID, Originaldup, str, PrintFlag, withAddress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lngInvoiceID, Originaldup, str, PrintFlag, withAddress);
                    }
                }

                ABM_6.Reports.Master.rptViewerCustomer frmrptView = new ABM_6.Reports.Master.rptViewerCustomer();
                if (intcount != 0)
                {
                    // Challan and Packing Slip both use ChallanNew.rpt. They differ in the insert
                    // argument set from chkwithRate above, not in the report file.
                    if (PrintFlag == "Challan")
                    {
                        frmrptView.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmrptView.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmrptView.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else if ((PrintFlag == "Invoice") && (reportname != "T"))
                    {
                            // The single-type invoice uses the file name built from
                            // cmbInvoiceType's Text2 above.
                            frmrptView.ReportName = reportname;
                    }
                    else
                    {
                            // Otherwise the report file comes from ReportNameInvoice[0],
                            // which is set by the multi-type dialog, in this call or an earlier
                            // one.
                            frmrptView.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                            reportname = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    frmrptView.ReportPath = Program.oGlobal.RptPath;
                    frmrptView.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // The ExportFlag key in the same INI section, with a default of "F", is
                        // passed to the viewer only for invoice prints.
                        frmrptView.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }

                    string[] item1 = new string[10];
                    item1[0] = Program.oGlobal.MacId.ToString();
                    // One report is printed or shown here even when several copy types were
                    // chosen. The rows for all chosen types were inserted above, and only item1[0]
                    // is set, to the machine id.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, item1);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmrptView.item[0] = Program.oGlobal.MacId.ToString();
                        frmrptView.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both amount boxes share KeyPressValidation, so they accept the same characters.
                KeyPressValidation(ref this.txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Typed digits and backspace (0x08) are always accepted, and a '.' is accepted only while
        /// the text has no '.' yet. Setting Handled to true drops the character. For example, with
        /// "12" a '.' is accepted, but with "12.5" a second '.' is dropped.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains((".")))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 0x08))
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
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 0x08) && (e.KeyChar != '.'))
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
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Like the city box, a change to the transport text reloads the grid with no
                // FilterFlag check.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The current row index is saved in intRow, and then the print method is chosen by
        /// cmbPrintList's text. "Cust Due List" and "CustWise Outstanding" both call
        /// btnInvoiceList1_Click. "InvoiceList", "CustomerWiseSummary" and "AgentWiseSummary" match
        /// a branch that does nothing. Any text not matched falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow wow = new DataGridViewRow();
                wow = this.dataGridView1.CurrentRow;
                intRow = (int)wow.Index;

                string str = cmbPrintList.Text.ToString();
                // "Invoice" and "Invoice1" both route to btnPrint_Click1, and the Invoice1 name
                // gets no handling of its own here.
                if ((str == "Invoice") || (str == "Invoice1"))
                {
                    btnPrint_Click1(sender, e);
                }
                else if (cmbPrintList.Text == "Haste Invoice")
                {
                    Print_HasteInvoice();
                }
                else if (cmbPrintList.Text == "InvoiceNew")
                {
                    Print_Invoice();
                }
                else if ((str == "InvoiceList") || (str == "CustomerWiseSummary") || (str == "AgentWiseSummary"))
                {
                }
                else if (str == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (str == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (str == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (str == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (str == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (str == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (str == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (str == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if ((str == "AgentWise CustList")||(str== "Agent Summary"))
                {
                    Print_AgentWiseCustSumary();
                }
                else if ((cmbPrintList.Text == "Delivery Challan New") || (cmbPrintList.Text == "Packing Slip New"))
                {
                    Print_DelivaryChallan();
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

        #endregion EVENTS-VIEW

        /// <summary>
        /// Builds one SMS message per selected invoice from a template and writes each message as a
        /// line in its own CSV file. Ticked rows are collected without checking whether they are
        /// visible.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int Rowam = dataGridView1.Rows.Count;
                string strInvList = "";
                int Total_Count = 0;
                for (int i = 0; i < Rowam; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intinvid = 0;
                        intinvid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // The ids are joined with commas, so rows with ids 12 and 15 give "12,15,"
                        // before the trailing comma is removed below.
                        strInvList += intinvid.ToString() + ",";
                        Total_Count += 1;
                    }
                }

                if(Total_Count > 0)
                {
                    // Removing the last character drops the trailing comma, so "12,15," becomes
                    // "12,15". The count guard keeps Substring from running on an empty string.
                    strInvList = strInvList.Substring(0, strInvList.Length - 1);
                }
                else
                {
                    strInvList = "";
                }

                List<ABM6_Account.Account> lstinfo = new List<ABM6_Account.Account>(); ;
                List<ABM6_Invoice.Defination.Invoice> objinvoiceL = new List<ABM6_Invoice.Defination.Invoice>();

                // With nothing ticked, no data is read, no files are written and no success
                // message is shown.
                if(strInvList != "")
                {
                    // lstinfo is filled through the ref argument, and lstinfo[i] is used as the
                    // account for objinvoiceL[i], so the two lists are read in step by index.
                    objinvoiceL = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstinfo, strInvList);

                    for (int i = 0; i < objinvoiceL.Count; i++)
                    {
                        string strSms = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";

                        // The SMS1 key of section SMS is read again for each invoice, with the
                        // built-in template passed as the fallback argument. Each pass therefore
                        // starts from the full template.
                        string Fileptah = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", strSms);
                        // Each output line starts with the customer's Mobile1 value and a comma,
                        // so the CSV line has the form mobile,message.
                        string action = lstinfo[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        // Trace of the default template: "Your bill no " is copied, and "@Invno"
                        // ends at a space and is replaced by the invoice number. "@Invdate" and
                        // "@invamt" are handled the same way. Finally " is Due " is copied,
                        // leaving "@Cmpname" with no space after it, which the no-space branch
                        // turns into the company name.
                        bool islast = Fileptah.Contains("@");

                        for (int j = 0; islast; j++)
                        {
                            string temp = "";
                            // Each pass copies the literal text before the next '@' into the
                            // message. The loop runs only while an '@' is left, so IndexOf never
                            // returns -1 here.
                            int iend = Fileptah.IndexOf("@");
                            temp = Fileptah.Substring(0, iend);
                            action += temp;
                            Fileptah = Fileptah.Substring(iend);
                            // The remainder starts with '@' here, so a space can only be found
                            // after the placeholder, and the result is either positive or -1.
                            int isp = Fileptah.IndexOf(" ");

                            // A placeholder followed by a space is handled here. The
                            // space is kept in Fileptah and becomes the start of the next literal
                            // piece.
                            if (isp > 0)
                            {
                                temp = Fileptah.Substring(0, isp);
                                if (temp == "@Invno")
                                {
                                    action = action + objinvoiceL[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    Fileptah = Fileptah.Substring(isp);
                                }
                                else if (temp == "@Invdate")
                                {
                                    action = action + objinvoiceL[i].Date__IM_Date.ToShortDateString() + " ";
                                    Fileptah = Fileptah.Substring(isp);
                                }
                                else if (temp == "@invamt")
                                {
                                    action = action + objinvoiceL[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    Fileptah = Fileptah.Substring(isp);
                                }
                                else if (temp == "@Cmpname")
                                {
                                    action = action + Program.CmpName.ToString() + " ";
                                    Fileptah = Fileptah.Substring(isp);
                                }
                                else
                                {
                                    // An unknown token such as "@Total" is copied into the message
                                    // as written, with no space added. The following space stays
                                    // at the front of the remaining text.
                                    action += temp;
                                    Fileptah = Fileptah.Substring(isp);
                                }
                                // A company name that is the whole remainder is substituted here.
                                if (Fileptah == "@Cmpname")
                                {
                                    // Clearing the remainder here ends the loop, because the check
                                    // at the bottom finds no '@' left.
                                    Fileptah = "";
                                    action += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, the remainder is the final token. A known
                                // placeholder is substituted and any other text is copied as it is.
                                if (Fileptah == "@Cmpname")
                                {
                                    Fileptah = "";
                                    action += Program.CmpName.ToString();
                                }
                                else if (Fileptah == "@Invno")
                                {
                                    Fileptah = "";
                                    action += objinvoiceL[i].InvoiceNumber__IM_InvoiceNo.ToString();
                                }
                                else if (Fileptah == "@Invdate")
                                {
                                    Fileptah = "";
                                    action += objinvoiceL[i].Date__IM_Date.ToShortDateString();
                                }
                                else if (Fileptah == "@invamt")
                                {
                                    Fileptah = "";
                                    action += objinvoiceL[i].BillAmt__IM_BillAmt.ToString();
                                }
                                else
                                {
                                    // Text with no space and no known placeholder, for example a
                                    // trailing "@Thanks", is copied as written and ends the loop.
                                    action += Fileptah;
                                    Fileptah = "";
                                }
                            }

                            // The loop runs until no '@' remains in the unconsumed template. Text
                            // after the last placeholder is appended after the loop.
                            islast = Fileptah.Contains("@");
                        }
                        action += Fileptah;

                        string appDir = System.AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox subfolder is created only when the SMS folder itself was
                        // missing. The files below are written directly into the SMS folder.
                        if (!Directory.Exists(appDir + "\\SMS"))
                        {
                            Directory.CreateDirectory((appDir + "\\SMS"));
                            if (!Directory.Exists(appDir + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(appDir + "\\SMS\\Outbox");
                            }
                        }

                        // The stamp uses the local clock with month, day, hour, minute and second
                        // each padded to two digits, so a time of 9:05:07 gives 090507 after the
                        // underscore.
                        string strFileName = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        // The name joins CmpCode, the stamp and the invoice's InvNo.
                        // FileMode.Create below replaces any file with the same name, so within
                        // one second the names differ only by InvNo.
                        string strFile = appDir + "SMS\\" + Program.CmpCode.ToString() + "_" + strFileName + "_" + objinvoiceL[i].InvNo__IM_InvNo.ToString() + ".csv";

                        FileStream objFilestream = new FileStream(strFile, FileMode.Create, FileAccess.Write);
                        StreamWriter objStreamWriter = new StreamWriter((Stream)objFilestream);

                        objStreamWriter.WriteLine((action));
                        // Closing the writer also closes the FileStream beneath it, so the single
                        // line is flushed to the file here.
                        objStreamWriter.Close();


                    }
                    // One success message is shown after all files are written, not one per
                    // invoice.
                    MessageBox.Show("Success......");
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days accept only digits and backspace, with no decimal point, unlike the
                // amount boxes.
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 0x08))
                {
                    e.Handled = true;
                }
                else {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid reloads on a cash or credit change only while FilterFlag is "T".
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid reloads on this combo box change only while FilterFlag is "T", the same
                // gate as the paid-type and cash or credit handlers.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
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
