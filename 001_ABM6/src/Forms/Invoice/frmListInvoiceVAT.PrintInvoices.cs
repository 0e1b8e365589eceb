/*
 * Lists and prints sales invoices and their related reports from a filterable grid, and writes SMS
 * text files for the selected invoices. The filter controls (sales, paid type, cash/credit, city,
 * transport) call Fill_InviceGridView; the paid-type choice can also hide rows in place through
 * FillGV_BYBillWise. Print requests go through btnPrint_Click, which dispatches on
 * cmbPrintList.Text. Each print path collects invoice numbers from checked rows (column 0 is the
 * check, column 2 the number), clears the report table with Delete_rpt_invoice(0), refills it
 * through Program.ObjInvoiceDL, and then passes a report file name, Program.oGlobal.RptPath and
 * the machine's MacId either to a rptViewerCustomer window or to MyDirect_PrintToPrinter. Every
 * handler catches its own exceptions, shows them and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceVAT : Form
    {
        #region Events
        #region Control Keypress Event

        /// <summary>
        /// Refreshes the grid when the sales selection changes, but only while FilterFlag is "T";
        /// with any other value the change is ignored until another filter refills the grid.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown in a message box and also written through objLog, so
                // the user sees the error and a record is kept; each handler below repeats this
                // pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds due data for the chosen customer or agent over the amPeriod date range and opens
        /// the CustomerDueList.rpt viewer. The only difference from btnAgenDuelist_Click is the
        /// report file name.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strType = "";
                long lngId = 0;
                int i;
                // Runs Delete_rpt_invoice(0) first, then Insert_DueData_In_RptInvoiceNew, then
                // opens the report. Keep this order so the viewer reads the rows inserted by this
                // run.
                i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // When cmbFilter shows "Customer", the id comes from alstFilter with type "C". Any
                // other filter text, including an empty one, uses alstagent's id with type "A".
                if (cmbFilter.Text == "Customer")
                {
                    strType = "C";
                    lngId = alstFilter.SelId;
                }
                else
                {
                    strType = "A";
                    lngId = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngId, strType, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer f = new Reports.Master.rptViewerCustomer();
                f.ReportName = "CustomerDueList.rpt";
                f.ReportPath = Program.oGlobal.RptPath;
                f.ParameterFieldCount = 3;
                // The viewer is told to expect 3 parameter fields, but only slot 0 is filled, with
                // this machine's MacId.
                f.item[0] = Program.oGlobal.MacId.ToString();
                f.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same rule as the sales combo: the paid/unpaid choice refills the grid only when
        /// FilterFlag is "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Hides or shows grid rows in place from the status letter in column 29, without reloading
        /// data. A row that is visible when the loop reaches it is tested: with "UnPaid Bills" a
        /// "C" row is hidden, with "Paid Bills" an "I" row is hidden, and with any other text
        /// except "----All Bills----" a "C" row is hidden. A row that is already hidden is only
        /// made visible again, not tested, so it is tested on the next call. For example, a "C" row
        /// hidden by one call under "UnPaid Bills" becomes visible on the following call.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int i = 0;
                // The upper bound is Rows.Count - 2, so the grid's last row is never tested or
                // changed. With 5 rows, indexes 0 to 3 are visited.
                for (i = 0; i <= dataGridView1.Rows.Count - 1 - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                // Column 29 must hold a value; a null cell makes ToString throw,
                                // which ends the pass at that row and is logged by the catch
                                // below.
                                if (dataGridView1[29, i].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[i].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[i].Visible = true;
                                }
                            }
                            else if (cmbPaidType.Text == "Paid Bills")
                            {
                                if (dataGridView1[29, i].Value.ToString() == "I")
                                {
                                    dataGridView1.Rows[i].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[i].Visible = true;
                                }
                            }
                            else
                            {

                                // Any paid-type text other than the three named ones falls here
                                // and filters the same way as "UnPaid Bills", hiding "C" rows.
                                if (dataGridView1[29, i].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[i].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[i].Visible = true;
                                }

                            }

                        }
                    }
                    else if ((dataGridView1.Rows[i].Visible == false))
                    {
                        // Rows hidden by an earlier pass are shown again here. Under "----All
                        // Bills----" this restores every row that was hidden, and visible rows are
                        // left alone.
                        dataGridView1.Rows[i].Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same flow as btnDueList_Click, including the customer/agent choice from cmbFilter, but
        /// it opens AgentDueList.rpt. btnPrint_Click calls it for "Agent Due List".
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strType = "";
                long lngId = 0;
                int i;
                i = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    strType = "C";
                    lngId = alstFilter.SelId;
                }
                else
                {
                    strType = "A";
                    lngId = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngId, strType, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer f = new Reports.Master.rptViewerCustomer();
                f.ReportName = "AgentDueList.rpt";
                f.ReportPath = Program.oGlobal.RptPath;
                f.ParameterFieldCount = 3;
                f.item[0] = Program.oGlobal.MacId.ToString();
                f.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every change to the city text reloads the grid and then recomputes the bill totals,
        /// whatever FilterFlag holds. The totals must follow the reload so they match the new rows.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the city box opens the frmList picker, filled from keyword list 2.
        /// The text of the chosen item is written into txtCity, which raises TextChanged and so
        /// reloads the grid.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem objTemItem;
                ABM_6.MDI.frmList dlg = new ABM_6.MDI.frmList();
                dlg.strKeyCode = "City";
                dlg.Text = "City";
                dlg.intKeyNo = 2;
                // KeyValue 65–90 covers the letter keys A–Z. Only those keys seed the picker's
                // InputText with the key name, for example "M". Other keys open it with no preset
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    dlg.InputText = e.KeyCode.ToString();

                }
                List<ABM6_Item.Keyword> klist = new List<ABM6_Item.Keyword>();

                klist = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> BankList = new List<Weldano.AmisysItem>();

                for (int i = 0; i < klist.Count; i++)
                {
                    // Each keyword becomes an AmisysItem whose text is KeyValue__Z_KeyValue and
                    // whose id is GrpNo__Z_GrpNo cast to long.
                    BankList.Add(new Weldano.AmisysItem(klist[i].KeyValue__Z_KeyValue, (long)klist[i].GrpNo__Z_GrpNo));
                }
                dlg.Myitems = BankList;
                // The picker is placed relative to gbWork: 710 pixels to the right of it and 30
                // pixels above it, 300 wide and 350 high.
                dlg.X_Axis = gbWork.Location.X + 710;
                dlg.Y_Axis = gbWork.Location.Y - 30;
                dlg.W_Width = (350 - 50);
                dlg.H_Height = 350;
                dlg.ShowDialog();
                // If the dialog closes without a selection and SelItem is null, reading .Text
                // throws. txtCity then keeps its old value and the error is shown and logged.
                objTemItem = dlg.SelItem;
                txtCity.Text = objTemItem.Text;
                // A Tab keystroke is sent after the text is set, which moves focus to the next
                // control in tab order.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion
        #region Control ButtonEvent
        /// <summary>
        /// Prints the checked, visible invoices as invoices, then clears the selection: the
        /// select-all box is unchecked and column 0 is set to 0 in every row, so the next print
        /// starts with nothing checked.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int RowCnt = dataGridView1.Rows.Count;
                // The select-all box is unchecked before the row checks are cleared, and both
                // happen even when the print call returned early because nothing was selected.
                chkSelectAll.Checked = false;
                for (int R = 0; R < RowCnt; R++)
                {
                    dataGridView1[0, R].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Older variant of the invoice print path. Unlike Read_InvoiceData_ToPrintNew, it takes
        /// checked rows whether or not they are visible, stores the current row index in the form's
        /// intRow field, and for invoices opens or prints one report per copy type instead of a
        /// single report.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;
                string strSpecialOPrint = "";
                string strRptPath = "";
                List<long> lstinvNo = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                // CurrentRow is used without a null check. On a grid with no current row,
                // row.Index throws and nothing is printed.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                for (int i = 0; i < cnt; i++)
                {

                    // Column 0 is read as a bool through Convert.ToBoolean, and column 2 must
                    // parse as a long invoice number. A row that fails the parse aborts the whole
                    // print through the catch.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        lstinvNo.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }
                int intInvNo = lstinvNo.Count;
                if (intInvNo == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int intResult;
                intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objItaminvoice = new ABM6_Invoice.Defination.Invoice();
                char PrintAddress = 'T';
                // InvTypeOption in the company INI's SalesInvoiceList section decides the
                // copy-type source. "T" asks the user through frmInvoiceMultiTypeNew, and anything
                // else, including a missing key, which reads as "", uses cmbInvoiceType.
                strSpecialOPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strSpecialOPrint.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew obj = new frmInvoiceMultiTypeNew();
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
                        // Without the multi-type dialog, the selected combo item gives both the
                        // copy label (Text) and the report file base name (Text2). Both are
                        // wrapped as one-element arrays so the loops below treat them like a
                        // one-choice dialog result.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        strRptPath = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                // For each selected invoice, rows are inserted into the report table before any
                // report is opened, because the report reads what these inserts leave behind.
                for (int i = 0; i < intInvNo; i++)
                {
                    string withratechallan = "";
                    long invNo = long.Parse(lstinvNo[i].ToString());
                    // withratechallan becomes "False" only for Challan or Packing Slip with
                    // chkwithRate unchecked. Every other case passes "".
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            withratechallan = "False";
                        }
                    }
                    // PrintAddress starts as 'T' and changes only if one of the two address
                    // options is checked, so with neither checked 'T' is passed. It keeps its
                    // value across invoices.
                    if (OptWithAddress.Checked == true)
                    {
                        PrintAddress = 'Y';
                    }
                    else if (optWithoutAdd.Checked == true)
                    {
                        PrintAddress = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // One insert is made per copy type for each invoice. Two selected invoices
                        // with three copy types give six insert calls.
                        for (int p = 0; p < itemType.Length; p++)
                        {
                            Originaldup = itemType[p].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invNo, Originaldup, withratechallan, PrintFlag, PrintAddress);

                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invNo, Originaldup, withratechallan, PrintFlag, PrintAddress);
                    }

                }
                Reports.Master.rptViewerCustomer rptRef;
                if (intInvNo != 0)
                {
                    rptRef = new Reports.Master.rptViewerCustomer();
                    rptRef.ReportPath = Program.oGlobal.RptPath;
                    rptRef.ParameterFieldCount = 3;
                    string[] strItem = new string[10];
                    strItem[0] = Program.oGlobal.MacId.ToString();

                    // Challan, Transport and Packing Slip each use a fixed report file. Any other
                    // PrintFlag, which in practice means "Invoice", falls through to the per-copy
                    // loop further down.
                    if (PrintFlag == "Challan")
                    {
                        rptRef.ReportName = "ChallanNew.rpt";
                        strRptPath = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptPath, Program.oGlobal.RptPath, 3, strItem);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptRef.item[0] = Program.oGlobal.MacId.ToString();
                            rptRef.Show();
                        }

                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptRef.ReportName = "Transport.rpt";
                        strRptPath = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptPath, Program.oGlobal.RptPath, 3, strItem);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptRef.item[0] = Program.oGlobal.MacId.ToString();
                            rptRef.Show();
                        }

                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptRef.ReportName = "ChallanNew.rpt";
                        strRptPath = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing Slip passes 2 as the parameter count to
                            // MyDirect_PrintToPrinter, while Challan, Transport and the invoice
                            // copies pass 3.
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptPath, Program.oGlobal.RptPath, 2, strItem);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptRef.item[0] = Program.oGlobal.MacId.ToString();
                            rptRef.Show();
                        }

                    }
                    else
                    {
                        // ReportNameInvoice[j] is paired with itemType[j] by position, so itemType
                        // needs at least as many entries as ReportNameInvoice. Each pair opens or
                        // prints one report, with the MacId in slot 0 and the copy type in slot 1.
                        for (int j = 0; ReportNameInvoice.Length > j; j++)
                        {

                            rptRef = new Reports.Master.rptViewerCustomer();
                            rptRef.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            strRptPath = ReportNameInvoice[j].ToString() + ".rpt";
                            rptRef.ReportPath = Program.oGlobal.RptPath;
                            rptRef.ParameterFieldCount = 3;

                            if (chkPrintPreview.Checked == false)
                            {
                                strItem[0] = Program.oGlobal.MacId.ToString();
                                strItem[1] = itemType[j].ToString();
                                Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptPath, Program.oGlobal.RptPath, 3, strItem);

                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                rptRef.item[0] = Program.oGlobal.MacId.ToString();
                                rptRef.item[1] = itemType[j].ToString();
                                rptRef.Show();
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Main print path for invoices, challans, transport and packing slips. It gathers checked
        /// rows that are also visible, fills the report table for them, and then opens or prints
        /// one report. btnInvoiceNew_Click calls it with "Invoice".
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;
                string strSpecialOPrint = "";
                string strRptPath = "";
                List<long> lstinvNo = new List<long>();
                for (int i = 0; i < cnt; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Rows hidden by FillGV_BYBillWise or another filter are skipped even when
                        // checked, so only what the user can see is printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lstinvNo.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                    }
                }
                int intInvNo = lstinvNo.Count;
                if (intInvNo == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // This local intRow only takes the delete call's return value; it hides the form
                // field of the same name, which stays unchanged here.
                int intRow;
                intRow = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objItaminvoice = new ABM6_Invoice.Defination.Invoice();
                char PrintAddress = 'T';
                // Read once here and tested twice below: once to pick the copy types and once to
                // decide whether inserts loop over itemType.
                strSpecialOPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    // When the company INI sets InvTypeOption to "T", the user picks copy types
                    // and matching report names in frmInvoiceMultiTypeNew. Otherwise the copy label
                    // comes from the combo's Text and the report file from its Text2.
                    if (strSpecialOPrint.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew obj = new frmInvoiceMultiTypeNew();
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
                        // Without the multi-type option, the combo gives one copy label
                        // (Originaldup) and the report file (Text2 plus ".rpt"). itemType and
                        // ReportNameInvoice are left as they were.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        strRptPath = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int i = 0; i < intInvNo; i++)
                {
                    string withratechallan = "";
                    long invNo = long.Parse(lstinvNo[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            withratechallan = "False";
                        }
                    }
                    if (OptWithAddress.Checked == true)
                    {
                        PrintAddress = 'Y';
                    }
                    else if (optWithoutAdd.Checked == true)
                    {
                        PrintAddress = 'N';
                    }

                    // Inserts repeat per copy type only for a multi-type invoice print. A plain
                    // invoice or any other PrintFlag inserts once per invoice with the single
                    // Originaldup, which is "Original" for non-invoice prints. For example, three
                    // invoices with two chosen copy types give six inserts, but only one report is
                    // opened below.
                    if (PrintFlag == "Invoice" && strSpecialOPrint.ToString() == "T")
                    {
                        for (int p = 0; p < itemType.Length; p++)
                        {
                            Originaldup = itemType[p].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invNo, Originaldup, withratechallan, PrintFlag, PrintAddress);

                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invNo, Originaldup, withratechallan, PrintFlag, PrintAddress);
                    }

                }
                // A single viewer is built up front. Its ReportName is set from the PrintFlag
                // below, while direct printing uses strRptPath, so both are kept in step in each
                // branch.
                Reports.Master.rptViewerCustomer rptRef = new Reports.Master.rptViewerCustomer();
                if (intInvNo != 0)
                {

                    if (PrintFlag == "Invoice")
                    {
                        
                        if (strSpecialOPrint.ToString() == "T")
                        {
                            // With the multi-type option, only the first chosen report name is
                            // used, even when several copy types were inserted; all of them go
                            // into the one report's data.
                            strRptPath = ReportNameInvoice[0].ToString() + ".rpt";
                        }
                        rptRef.ReportName = strRptPath;
                    }
                    else if (PrintFlag == "Challan")
                    {
                        rptRef.ReportName = "ChallanNew.rpt";
                        strRptPath = "ChallanNew.rpt";
                    }

                    else if (PrintFlag == "Transport")
                    {
                        rptRef.ReportName = "Transport.rpt";
                        strRptPath = "Transport.rpt";
                    }

                    else if (PrintFlag == "Packing Slip")
                    {
                        rptRef.ReportName = "ChallanNew.rpt";
                        strRptPath = "ChallanNew.rpt";
                    }
                    else
                    {
                        // An unrecognised PrintFlag uses the first entry of ReportNameInvoice from
                        // an earlier multi-type choice. If none was ever made, the array is null
                        // and the catch reports the error.
                        rptRef.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        strRptPath = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    rptRef.ReportPath = Program.oGlobal.RptPath;
                    rptRef.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // Only invoice prints read ExportFlag from the INI, defaulting to "F".
                        // Other report types leave the viewer's own value in place.
                        rptRef.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                    }
                    string[] strItem = new string[10];
                    strItem[0] = Program.oGlobal.MacId.ToString();

                    // An unchecked preview box sends the report straight to
                    // MyDirect_PrintToPrinter with 3 parameter slots and the MacId in slot 0. A
                    // checked box shows the viewer window instead.
                    if (chkPrintPreview.Checked == false)
                    {

                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strRptPath, Program.oGlobal.RptPath, 3, strItem);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rptRef.item[0] = Program.oGlobal.MacId.ToString();
                        rptRef.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Limits an amount box to a simple positive decimal. Digits and backspace (0x08) are
        /// always allowed, and a single '.' only while the text has none. Typing '.' into "12.5" is
        /// rejected, while '.' into "125" is accepted. Other characters, such as '-' or letters,
        /// are swallowed by setting Handled.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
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
                    // This branch runs while the text has no dot yet. The dot is checked against
                    // the whole text, not the caret position or selection.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The transport text reloads the grid on every change, without the FilterFlag check the
        /// combo handlers use and without recomputing totals as the city box does.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the print job named in cmbPrintList. Matching is exact and case-sensitive on the
        /// combo text, and text that matches no branch does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Stores the current row index first, when the grid has one.
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                if (row != null)
                    intRow = row.Index;
                string strType = cmbPrintList.Text.ToString();
                if (strType == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (strType == "InvoiceList")
                {
                    Print_InvoiceList();

                }
                else if (strType == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();

                }
                else if (strType == "Cust Due List")
                {
                    // "Cust Due List" and "CustWise Outstanding" both go to btnInvoiceList1_Click,
                    // so any difference between them must come from state that handler reads.
                    btnInvoiceList1_Click(sender, e);

                }
                else if (strType == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);

                }

                else if (strType == "Challan")
                {
                    // Challan, Transport and Packing Slip go to their own button handlers rather
                    // than calling the print routine with a flag directly.
                    btnChalln_Click(sender, e);

                }

                else if (strType == "Transport")
                {
                    btnTransport_Click(sender, e);

                }

                else if (strType == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);

                }
                else if (strType == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);

                }
                else if (strType == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();

                }

                else if (strType == "AgentWise CustList")
                {

                    // "AgentWise CustList" and "Agent Summary" run the same
                    // Print_AgentWiseCustSumary call.
                    Print_AgentWiseCustSumary();
                }
                else if (strType == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one CSV file per selected invoice under the application's SMS folder. Each file
        /// holds a single line: the customer's mobile number, a comma, and the SMS template filled
        /// with that invoice's number, date and amount. Checked rows are taken whether visible or
        /// not.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int cnt = dataGridView1.Rows.Count;
                string invno = "";
                long lngId;
                int intInvNo = 0;
                for (int i = 0; i < cnt; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        lngId = 0;
                        lngId = long.Parse(dataGridView1[2, i].Value.ToString());
                        // Invoice ids are joined with commas and the trailing comma is cut. For
                        // example, checked ids 12 and 15 give "12,15", and no checked rows leave
                        // the string empty so nothing is read or written.
                        invno = invno + lngId.ToString() + ",";
                        intInvNo++;
                    }
                }
                if (intInvNo > 0)
                {
                    invno = invno.Substring(0, invno.Length - 1);
                }
                else
                {
                    invno = "";
                }
                List<ABM6_Account.Account> lstAccount;
                List<ABM6_Invoice.Defination.Invoice> lstInvoice;
                if (invno != "")
                {
                    lstAccount = new List<ABM6_Account.Account>();
                    lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                    // The call returns the invoices and fills lstAccount through ref. The two
                    // lists are read by the same index i, so account i must belong to invoice i.
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, invno);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        string LogMesage = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template comes from the SMS1 key of the INI's SMS section. The text
                        // in LogMesage is only the default used when that key is missing.
                        string SendingMsg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", LogMesage);
                        // Mobile1 and a comma start the line, making the file a two-field CSV row:
                        // number first, message text second.
                        string msg = lstAccount[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool cont = true;
                        int j = 0;
                        // Fills the template token by token. Each pass copies the text before the
                        // next '@', then reads the token up to the next space. @Invno, @Invdate
                        // and @invamt match case-sensitively and are replaced by invoice values.
                        // @Cmpname is replaced only when it ends the template, with or without a
                        // trailing period; any other token is copied as it stands. The loop ends
                        // once the template is used up, the text after the last token copied.
                        while (cont == true)
                        {
                            string str = "";
                            int Index = SendingMsg.IndexOf("@");
                            if (Index < 0)
                            {
                                msg = msg + SendingMsg;
                                break;
                            }
                            str = SendingMsg.Substring(0, Index);
                            msg = msg + str;
                            SendingMsg = SendingMsg.Substring(Index);
                            int Index1 = SendingMsg.IndexOf(" ");
                            if (Index1 > 0)
                            {
                                str = SendingMsg.Substring(0, Index1);
                                if (str == "@Invno")
                                {
                                    msg = msg + lstInvoice[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SendingMsg = SendingMsg.Substring(Index1);
                                }
                                else if (str == "@Invdate")
                                {
                                    msg = msg + lstInvoice[i].Date__IM_Date.ToShortDateString() + " ";
                                    SendingMsg = SendingMsg.Substring(Index1);
                                }
                                else if (str == "@invamt")
                                {
                                    msg = msg + lstInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SendingMsg = SendingMsg.Substring(Index1);
                                }
                                else
                                {
                                    msg = msg + str;
                                    SendingMsg = SendingMsg.Substring(Index1);
                                }
                                if (SendingMsg == "@Cmpname.")
                                {
                                    SendingMsg = "";
                                    msg = msg + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SendingMsg == "@Cmpname." || SendingMsg == "@Cmpname")
                                {
                                    msg = msg + Program.CmpName.ToString();
                                }
                                else
                                {
                                    msg = msg + SendingMsg;
                                }
                                SendingMsg = "";
                            }
                            cont = SendingMsg != "";
                            j++;
                        }
                        // SMS and its Outbox subfolder are created only when SMS is missing. If
                        // SMS already exists, Outbox is not checked; the files are written to SMS
                        // itself.
                        string path = AppDomain.CurrentDomain.BaseDirectory;
                        if (!System.IO.Directory.Exists(path + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(path + "\\SMS");
                            if (!System.IO.Directory.Exists(path + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(path + "\\SMS\\Outbox");
                            }
                        }
                        string MyDateTimeName;
                        // The stamp is built from the current time as four-digit year, two-digit
                        // month and day, an underscore, then two-digit hour, minute and second.
                        // DateTime.Now is read separately for each part.
                        MyDateTimeName = DateTime.Now.Date.Year + "" + DateTime.Now.Date.Month.ToString("00") + "" + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") +
                            "" + DateTime.Now.Minute.ToString("00") + "" + DateTime.Now.Second.ToString("00");
                        // The file name is company code, time stamp and invoice number joined by
                        // underscores, with a .csv extension. The invoice number keeps names
                        // distinct within the same second.
                        string Newpath = path + "SMS" + "\\" + Program.CmpCode.ToString() + "_" + MyDateTimeName + "_" + lstInvoice[i].InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create replaces an existing file of the same name. Closing the
                        // StreamWriter flushes the line and also closes the underlying FileStream.
                        System.IO.FileStream file = new System.IO.FileStream(Newpath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter strwriter = new System.IO.StreamWriter(file);
                        strwriter.WriteLine(msg);
                        strwriter.Close();
                    }
                    // The success message appears once, after all files are written, and only when
                    // at least one row was checked. A failure on any invoice skips it and goes to
                    // the catch.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DropDownSelectedChanges

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion
        /// <summary>
        /// Payment days accept digits and backspace only, so the value stays a whole number of days
        /// with no sign or decimal point.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// The cash/credit choice refills the grid only while FilterFlag is "T", like the sales and
        /// paid-type combos.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
