/*
 * Event handlers and print routines for an invoice list grid whose checked rows are identified by
 * their IM_Id cell. The print paths share one sequence: clear the report staging table with
 * Delete_rpt_invoice(0), insert one row per selected invoice (and per copy type) through
 * Program.ObjInvoiceDL, then either send the report straight to the printer or open a
 * rptViewerCustomer preview, with the machine id as the first report parameter. btnPrint_Click
 * picks a routine from the text of cmbPrintList. Filter text boxes and combo boxes reload the grid
 * through Fill_InviceGridView. The SMS handler fills an INI-configured message template per
 * checked invoice and writes each result to its own CSV file.
 */
using Weldano;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOOnlineList : Form
    {
        /// <summary>
        /// Builds the agent due list: clears the staging table, fills it with due data for the id
        /// selected in alstFilter over the amPeriod date range using join code "C", then previews
        /// AgentDueList.rpt. The reset comes before the insert so that the rows just written are
        /// not removed.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strToJoin = "";
                long lngType = 0;
                //Reset Report from RptInvoice Table
                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strToJoin = "C";
                lngType = alstFilter.SelId;
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lngType, strToJoin, amPeriod.FromDate, amPeriod.ToDate);
                //Generate Due List Report
                ABM_6.Reports.Master.rptViewerCustomer rptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                rptViewerCustomer.ReportName = "AgentDueList.rpt";
                rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                rptViewerCustomer.ParameterFieldCount = 3;
                // Only the first parameter slot is filled, with the machine id, although
                // ParameterFieldCount is 3.
                rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                rptViewerCustomer.Show();
            }
            catch (Exception ex)
            {
                // Each handler in this form reports errors the same way: it builds a message from
                // the form name, the running method name, the exception message and its source,
                // shows it, and writes it to the exception log. The exception is not rethrown, so
                // the event simply ends.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every change to the city text, including each typed character and the value set by the
        /// picker below, reloads the grid with the current filters.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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
            }
        }

        /// <summary>
        /// Any key pressed in the city box opens a modal picker listing keyword group 2 entries.
        /// The chosen item's text is then written into the box, which in turn triggers
        /// txtCity_TextChanged and a grid reload.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem amisysItem;
                ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
                frmList.strKeyCode = "City";
                frmList.Text = "City";
                frmList.intKeyNo = 2L;
                // Key values 65 to 90 are the A to Z keys. Pressing C, for example, gives
                // KeyCode.ToString() "C", which the picker receives as its starting text. Other
                // keys open the picker with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> keywords = new List<ABM6_Item.Keyword>();
                keywords = Program.ObjKeywordDL.FillList(2L);
                List<AmisysItem> amisysItems = new List<AmisysItem>();
                for (int i = 0; i < keywords.Count; i++)
                {
                    // Each keyword becomes a picker item whose text is the keyword value and whose
                    // id is its group number cast to long.
                    amisysItems.Add(new AmisysItem(keywords[i].KeyValue__Z_KeyValue, (long)keywords[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = amisysItems;
                // The picker is placed 710 pixels right of and 30 pixels above the gbWork group
                // box's top-left corner, with a fixed size of 300 by 350.
                frmList.X_Axis = gbWork.Location.X + 710;
                frmList.Y_Axis = gbWork.Location.Y - 30;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                // If the picker closes without a choice, SelItem holds no text and the city is
                // cleared.
                amisysItem = frmList.SelItem;
                txtCity.Text = amisysItem.Text;
                // Moves focus on to the next control once a city has been chosen.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked invoices and then clears the selection. chkSelectAll is unchecked and
        /// column 0 of every row is set to 0, which Convert.ToBoolean reads as false. The clearing
        /// also runs when the print routine returns early, for example when nothing was checked.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int num = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < num; i++)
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
        /// Collects the checked rows, stages each invoice, and for invoices prints one report per
        /// entry in ReportNameInvoice, with the matching entry of itemType as the second parameter.
        /// Reading CurrentRow.Index throws when the grid has no current row, and the error handler
        /// then reports it. Unlike Read_InvoiceData_ToPrintNew, rows are collected whether or not
        /// they are visible.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                char ExportF;
                var num = this.dataGridView1.Rows.Count;
                string exportFlag = "";

                List<long> list = new List<long>();
                DataGridViewRow currentRow = new DataGridViewRow();

                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                for (int num12 = 0; num12 < num; num12++)
                {
                    // Column 0 holds the check state. True, or any non-zero number such as the 1
                    // or 0 values set elsewhere in this form, converts to a boolean here.
                    if (Convert.ToBoolean(this.dataGridView1[0, num12].Value))
                    {
                        // A checked row whose IM_Id cell is empty or not numeric makes long.Parse
                        // throw, which ends the whole print through the error handler.
                        list.Add(long.Parse(this.dataGridView1["IM_Id", num12].Value.ToString()));
                    }
                }

                int count = list.Count;
                if (count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }


                //============ //Reset Report from RptInvoice Table=============================
                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);

                ABM6_Invoice.Defination.Invoice invoice = new ABM6_Invoice.Defination.Invoice();
                ExportF = 'T';
                // When the InvTypeOption key in the DBSalesGInvoiceList section is "T", the copy
                // types come from a dialog. With any other value, including the empty default,
                // they come from cmbInvoiceType.
                string invTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (invTypeOption.ToString() == "T")

                    {
                        // The dialog returns two arrays: item holds the copy types and
                        // ReportNameInvoice the report names. An empty item array is treated as a
                        // cancel, and the method returns with the staging table already cleared.
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvoiceMultiType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmInvoiceMultiType.ShowDialog();
                        this.itemType = frmInvoiceMultiType.item;
                        this.ReportNameInvoice = frmInvoiceMultiType.ReportNameInvoice;
                        if (this.itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        this.Originaldup = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text.ToString();
                        exportFlag = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    this.Originaldup = "Original";
                }

 
                // For each selected invoice, str4 becomes "False" only for a challan or packing
                // slip printed without rates, and stays empty otherwise. ExportF is set to 'Y' or
                // 'N' from the address checkbox before every insert, so its initial 'T' never
                // reaches the data layer.
                for (int num15 = 0; num15 < count; num15++)
                {
                    string str4 = "";
                    long num14 = long.Parse(list[num15].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!this.chkwithRate.Checked)
                        {
                            str4 = "False";
                        }
                    }

                    if (this.ChkWithAddress.Checked)
                    {
                        ExportF = 'Y';
                    }
                    else
                    {
                        ExportF = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Invoices are staged once per copy type. For example, 2 invoices with
                        // types Original and Duplicate give 4 inserts. Originaldup is left holding
                        // the last type.
                        for (int i = 0; i < this.itemType.Length; i++)
                        {
                            this.Originaldup = this.itemType[i].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(num14, this.Originaldup, str4, PrintFlag, ExportF);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(num14, this.Originaldup, str4, PrintFlag, ExportF);
                    }
                }

                // Count is at least 1 here because of the earlier return when nothing was
                // selected.
                if (count != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer rptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                
                    rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    rptViewerCustomer.ParameterFieldCount = 3;
                    // The array passed to the direct-print call has room for 10 parameter values,
                    // and slot 0 is the machine id.
                    string[] strArrayFieldValue = new string[10];
                    strArrayFieldValue[0] = Program.oGlobal.MacId.ToString();
                    // Challan and Packing Slip both print ChallanNew.rpt. The direct-print call
                    // passes 3 as the count argument for a challan and 2 for a packing slip.
                    if (PrintFlag == "Challan")
                    {
                        rptViewerCustomer.ReportName = "ChallanNew.rpt";
                        exportFlag = "ChallanNew.rpt";
                        if (!this.chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(exportFlag, Program.oGlobal.RptPath, 3, strArrayFieldValue);
                        }
                        else if (this.chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                            rptViewerCustomer.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptViewerCustomer.ReportName = "Transport.rpt";
                        exportFlag = "Transport.rpt";
                        if (!this.chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(exportFlag, Program.oGlobal.RptPath, 3, strArrayFieldValue);
                        }
                        else if (this.chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                            rptViewerCustomer.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptViewerCustomer.ReportName = "ChallanNew.rpt";
                        exportFlag = "ChallanNew.rpt";
                        if (!this.chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(exportFlag, Program.oGlobal.RptPath, 2, strArrayFieldValue);
                        }
                        else if (this.chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                            rptViewerCustomer.Show();
                        }
                    }
                    else
                    {
                        // ReportNameInvoice and itemType are paired by index: report i is printed
                        // with copy type i as its second parameter. For example, names {A, B} with
                        // types {Original, Duplicate} print A.rpt for Original and B.rpt for
                        // Duplicate. A fresh viewer is created for each report, so each preview
                        // opens in its own window. itemType must have at least as many entries as
                        // ReportNameInvoice.
                        for (int num23 = 0; num23 < this.ReportNameInvoice.Length; num23++)
                        {
                            rptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();
                            rptViewerCustomer.ReportName = this.ReportNameInvoice[num23].ToString() + ".rpt";
                            exportFlag = this.ReportNameInvoice[num23].ToString() + ".rpt";
                            rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                            rptViewerCustomer.ParameterFieldCount = 3;
                            if (!this.chkPrintPreview.Checked)
                            {
                                strArrayFieldValue[0] = Program.oGlobal.MacId.ToString();
                                strArrayFieldValue[1] = this.itemType[num23].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(exportFlag, Program.oGlobal.RptPath, 3, strArrayFieldValue);
                            }
                            else if (this.chkPrintPreview.Checked)
                            {
                                rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                                rptViewerCustomer.item[1] = this.itemType[num23].ToString();
                                rptViewerCustomer.Show();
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
        /// Collects the checked rows that are visible, stages every selected invoice, and prints a
        /// single report. For invoices, that report is ReportNameInvoice[0], and its export flag is
        /// read from the company INI file.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                char ExportF;
                var num = this.dataGridView1.Rows.Count;
                string exportFlag = "";

                List<long> list = new List<long>();

                for (int num12 = 0; num12 < num; num12++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, num12].Value))
                    {
                        // Rows hidden by the grid's filtering are skipped even when they are
                        // checked, so only what the user can see gets printed.
                        if (dataGridView1.Rows[num12].Visible)
                        {
                            list.Add(long.Parse(this.dataGridView1["IM_Id", num12].Value.ToString()));
                        }
                    }
                }

                int count = list.Count;
                if (count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                //============ //Reset Report from RptInvoice Table=============================
                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0L);

                ABM6_Invoice.Defination.Invoice invoice = new ABM6_Invoice.Defination.Invoice();
                ExportF = 'T';
                string invTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (invTypeOption.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvoiceMultiType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmInvoiceMultiType.ShowDialog();
                        this.itemType = frmInvoiceMultiType.item;
                        this.ReportNameInvoice = frmInvoiceMultiType.ReportNameInvoice;
                        if (this.itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // When multi-type selection is off, cmbInvoiceType must have a selected
                        // item; otherwise the cast fails and the error handler reports it. In this
                        // branch, itemType and ReportNameInvoice are set from that item.
                        this.Originaldup = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text.ToString();
                        exportFlag = ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        // For example, a combo item with Text "Original" and Text2 "InvoiceA"
                        // gives itemType {"Original"} and a report named InvoiceA.rpt, so the
                        // shared code below handles both selection modes the same way.
                        this.itemType = new string[] { this.Originaldup };
                        this.ReportNameInvoice = new string[] { ((AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    // Non-invoice prints stage every invoice under the copy label "Original".
                    this.Originaldup = "Original";
                }

                for (int num15 = 0; num15 < count; num15++)
                {
                    string str4 = "";
                    long num14 = long.Parse(list[num15].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!this.chkwithRate.Checked)
                        {
                            str4 = "False";
                        }
                    }

                    if (this.ChkWithAddress.Checked)
                    {
                        ExportF = 'Y';
                    }
                    else
                    {
                        ExportF = 'N';
                    }

                    // Every selected copy type is staged for each invoice, but only one report
                    // runs below, and it is named by ReportNameInvoice[0].
                    if (PrintFlag == "Invoice")
                    {
                        for (int i = 0; i < this.itemType.Length; i++)
                        {
                            this.Originaldup = this.itemType[i].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(num14, this.Originaldup, str4, PrintFlag, ExportF);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(num14, this.Originaldup, str4, PrintFlag, ExportF);
                    }
                }

                // One viewer is created here and set up for whichever report the print type
                // selects.
                ABM_6.Reports.Master.rptViewerCustomer rptViewerCustomer = new ABM_6.Reports.Master.rptViewerCustomer();

                if (count != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        rptViewerCustomer.ReportName = "ChallanNew.rpt";
                        exportFlag = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptViewerCustomer.ReportName = "Transport.rpt";
                        exportFlag = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptViewerCustomer.ReportName = "ChallanNew.rpt";
                        exportFlag = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Any PrintFlag other than the three above also lands here. It then uses
                        // whatever ReportNameInvoice currently holds, because only an "Invoice"
                        // print assigns that field in this method.
                        rptViewerCustomer.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";
                        exportFlag = this.ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    rptViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    rptViewerCustomer.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // The export flag is read from the ExportFlag key in the
                        // DBSalesGInvoiceList section, with "F" when the key is missing. It is set
                        // for invoice prints only.
                        rptViewerCustomer.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    string[] strArrayFieldValue = new string[10];
                    strArrayFieldValue[0] = Program.oGlobal.MacId.ToString();
                    // With preview unchecked, the report goes straight to the printer with the
                    // machine id in parameter slot 0. Otherwise it opens in the viewer with the
                    // same value as its first item.
                    if (!this.chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(exportFlag, Program.oGlobal.RptPath, 3, strArrayFieldValue);
                    }
                    else if (this.chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        rptViewerCustomer.Show();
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
        /// Limits the lower amount filter to a decimal number.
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
            }
        }

        /// <summary>
        /// Limits the upper amount filter to a decimal number.
        /// </summary>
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
            }
        }

        /// <summary>
        /// Accepts digits and backspace, plus one decimal point: '.' is accepted only while the
        /// current text has none. For example, with "12" a '.' is accepted and gives "12.", and a
        /// second '.' is then rejected. Setting Handled to true discards the typed character. The
        /// check looks only at the text before the key, not at any selected text the key would
        /// replace.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every change to the transport text reloads the grid with the current filters.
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
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Records the current row index in intRow, then runs the print routine that matches the
        /// exact, case-sensitive text of cmbPrintList. When the grid has no current row, reading
        /// its Index throws and the error handler reports it before anything prints. InvoiceList,
        /// CustomerWiseSummary and AgentWiseSummary return without printing. Cust Due List and
        /// CustWise Outstanding share one handler, as do AgentWise CustList and Agent Summary. Any
        /// text not listed falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = this.dataGridView1.CurrentRow;
                this.intRow = currentRow.Index;
                // The local named Text hides the form's own Text property within this method.
                string Text = this.cmbPrintList.Text.ToString();
                if (Text == "Invoice")
                {
                    this.btnPrint_Click1(sender, e);
                }
                else if (this.cmbPrintList.Text == "Haste Invoice")
                {
                    Print_HasteInvoice();
                }
                else if (this.cmbPrintList.Text == "InvoiceNew")
                {
                    Print_Invoice();
                }
                else
                {
                    if (Text == "InvoiceList" || Text == "CustomerWiseSummary" || Text == "AgentWiseSummary")
                    {
                        return;
                    }
                    if (Text == "InvoiceDetail")
                    {
                        Print_InvoiceListdetail();
                    }
                    else if (Text == "Cust Due List")
                    {
                        btnInvoiceList1_Click(sender, e);
                    }
                    else if (Text == "CustWise Outstanding")
                    {
                        btnInvoiceList1_Click(sender, e);
                    }
                    else if (Text == "Delivery Challan")
                    {
                        btnChalln_Click(sender, e);
                    }
                    else if (Text == "Transport")
                    {
                        btnTransport_Click(sender, e);
                    }
                    else if (Text == "Packing Slip")
                    {
                        btnPackingSlip_Click(sender, e);
                    }
                    else if (Text == "Agent Due List")
                    {
                        btnAgenDuelist_Click(sender, e);
                    }
                    else if (Text == "AgentWise OutStanding")
                    {
                        Print_AgentWiseOutstanding();
                    }
                    else if (Text == "AgentWise CustList")
                    {
                        Print_AgentWiseCustSumary();
                    }
                    else if (Text == "Agent Summary")
                    {
                        Print_AgentWiseCustSumary();
                    }
                    else if (Text == "Delivery Challan New" || Text == "Packing Slip New")
                    {
                        Print_DelivaryChallan();
                    }
                    else if (Text == "Export Sales")
                    {
                        MessageBox.Show("New function to be created...");
                    }
                    else
                    {
                        Print_InvoiceListNew();
                    }
                }
            }
            catch (Exception exception1)
            {
                Exception ex = exception1;
                this.LogMessage = string.Concat(new string[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", ex.Message, " Source : ", ex.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds one SMS line per checked invoice and writes each line to its own CSV file. When
        /// no row is checked, the id list stays empty and nothing is read, written or shown.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string sVar_IdList = "";
                int intTotalChecked = 0;
                for (int intRowCount = 0; intRowCount < rowCount; intRowCount++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRowCount].Value))
                    {
                        long lngId = 0;
                        lngId = long.Parse(dataGridView1["IM_Id", intRowCount].Value.ToString());
                        // Ids are joined with a trailing comma, for example 5 and 9 give "5,9,".
                        sVar_IdList = sVar_IdList + lngId.ToString() + ",";
                        intTotalChecked++;
                    }
                }
                if (intTotalChecked > 0)
                {
                    // Removes the final comma, so "5,9," becomes "5,9".
                    sVar_IdList = sVar_IdList.Substring(0, sVar_IdList.Length - 1);
                }
                else
                {
                    sVar_IdList = "";
                }

                List<ABM6_Account.Account> AList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> BList = new List<ABM6_Invoice.Defination.Invoice>();

                if (sVar_IdList != "")
                {
                    // AList is filled through ref alongside BList. Both are indexed by intCnt
                    // below, so they must come back in the same order and with at least as many
                    // accounts as invoices.
                    BList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AList, sVar_IdList);
                    for (int intCnt = 0; intCnt < BList.Count; intCnt++)
                    {
                        String sMsgTxt1, sMsgTxnFinal;
                        sMsgTxt1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The SMS1 key in the SMS section replaces the built-in template. The
                        // built-in text is passed as the fallback value.
                        sMsgTxt1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", sMsgTxt1);
                        // Each line starts with the customer's first mobile number and a comma,
                        // followed by the filled-in message.
                        sMsgTxnFinal = AList[intCnt].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool blnFlag = sMsgTxt1.Contains("@");
                        int kl = 0;
                        // For example, the template "Bill @Invno is Due @Cmpname" is processed in
                        // two passes. First "Bill " is copied, and the token "@Invno", which is
                        // followed by a space, becomes the invoice number plus a space, leaving
                        // "is Due @Cmpname". Next "is Due " is copied, leaving "@Cmpname" with no
                        // space after it. It matches exactly, so the company name is appended and
                        // the remainder becomes empty, ending the loop.
                        while (blnFlag)
                        {
                            string sMsgTxt2 = "";
                            // The template is consumed left to right. Text up to the next '@' is
                            // copied through unchanged, then the token that starts at that '@' is
                            // matched. A token counts only when a space follows it, except
                            // @Cmpname, which may also be the last thing in the template.
                            int iEnd = sMsgTxt1.IndexOf("@");
                            sMsgTxt2 = sMsgTxt1.Substring(0, iEnd);
                            sMsgTxnFinal = sMsgTxnFinal + sMsgTxt2;
                            sMsgTxt1 = sMsgTxt1.Substring(iEnd);
                            // The remainder starts with '@', so a space can never be at index 0. A
                            // result above 0 means a space follows the token, and -1 means there
                            // is none.
                            int iEnd1 = sMsgTxt1.IndexOf(" ");
                            if (iEnd1 > 0)
                            {
                                sMsgTxt2 = sMsgTxt1.Substring(0, iEnd1);
                                // Tokens are compared exactly and case-sensitively: @Invno,
                                // @Invdate, @invamt with a lowercase i, and @Cmpname. A token with
                                // punctuation attached, such as "@Invno," before a space, matches
                                // none of them.
                                if (sMsgTxt2 == "@Invno")
                                {
                                    sMsgTxnFinal = sMsgTxnFinal + BList[intCnt].InvoiceNumber__IM_InvoiceNo.ToString()+" ";
                                    sMsgTxt1 = sMsgTxt1.Substring(iEnd1 + 1);
                                }
                                else if (sMsgTxt2 == "@Invdate")
                                {
                                    sMsgTxnFinal = sMsgTxnFinal + BList[intCnt].Date__IM_Date.ToShortDateString() + " ";
                                    sMsgTxt1 = sMsgTxt1.Substring(iEnd1 + 1);
                                }
                                else if (sMsgTxt2 == "@invamt")
                                {
                                    sMsgTxnFinal = sMsgTxnFinal + BList[intCnt].BillAmt__IM_BillAmt.ToString() + " ";
                                    sMsgTxt1 = sMsgTxt1.Substring(iEnd1 + 1);
                                }
                                else if (sMsgTxt2 == "@Cmpname")
                                {
                                    sMsgTxnFinal = sMsgTxnFinal + Program.CmpName + " ";
                                    sMsgTxt1 = sMsgTxt1.Substring(iEnd1 + 1);
                                }
                                else
                                {
                                    // An unknown token such as "@abc xyz" is copied as "@abc". The
                                    // remainder keeps its leading space, " xyz", so that space is
                                    // copied on the next pass or by the final append.
                                    sMsgTxnFinal = sMsgTxnFinal + sMsgTxt2;
                                    sMsgTxt1 = sMsgTxt1.Substring(iEnd1);
                                }
                                // After a replacement, a remainder of exactly "@Cmpname" is
                                // replaced at once, and the emptied remainder ends the loop.
                                if (sMsgTxt1 == "@Cmpname")
                                {
                                    sMsgTxt1 = "";
                                    sMsgTxnFinal = sMsgTxnFinal +  Program.CmpName;
                                }
                            }
                            else
                            {
                                if (sMsgTxt1 == "@Cmpname")
                                {
                                    sMsgTxt1 = "";
                                    sMsgTxnFinal = sMsgTxnFinal + Program.CmpName;
                                }
                                else
                                {
                                    // A trailing token that is not @Cmpname, such as "@Invno" at
                                    // the very end, stays in the message as literal text.
                                    sMsgTxnFinal = sMsgTxnFinal + sMsgTxt1;
                                    sMsgTxt1 = "";
                                }
                            }
                            // The loop repeats while any '@' remains. A token that matches none of
                            // the known names is copied through as plain text.
                            blnFlag = sMsgTxt1.Contains("@");
                            kl++;
                        }
                        // Appends whatever text is left after the last '@' has been dealt with.
                        sMsgTxnFinal = sMsgTxnFinal + sMsgTxt1;

                        //Write in the file for SMS Sending
                        string sDir = AppDomain.CurrentDomain.BaseDirectory;
                        // Outbox is created only in the same step as SMS. The files below are
                        // written directly into the SMS folder.
                        if (!Directory.Exists(sDir + "\\SMS"))
                        {
                            Directory.CreateDirectory(sDir + "\\SMS");
                            if(!Directory.Exists(sDir+"\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(sDir + "\\SMS\\Outbox");
                            }
                        }
                        // Forms a timestamp made of the four-digit year, two-digit month and day,
                        // an underscore, then two-digit hour, minute and second, for use in the
                        // file name.
                        string sSubDir = string.Concat(new object[]
                                        { 
                                        System.DateTime.Now.Year, 
                                        System.DateTime.Now.Month.ToString("00"), 
                                        System.DateTime.Now.Day.ToString("00"), 
                                        "_", 
                                        System.DateTime.Now.Hour.ToString("00"), 
                                        System.DateTime.Now.Minute.ToString("00"), 
                                        System.DateTime.Now.Second.ToString("00")
                                    });
                        // The file name is company code, timestamp and invoice number.
                        // FileMode.Create replaces any existing file with the same name, so two
                        // files written in the same second differ only if their invoice numbers
                        // differ.
                        string sFile = sDir + "SMS\\" + Program.CmpCode.ToString() + "_" + sSubDir + "_"+BList[intCnt].InvNo__IM_InvNo.ToString()+ ".csv";
                        FileStream fileStream = new FileStream(sFile, FileMode.Create, FileAccess.Write);
                        StreamWriter streamWriter = new StreamWriter(fileStream);
                        streamWriter.WriteLine(sMsgTxnFinal);
                        // Closing the writer flushes the line and closes the underlying file
                        // stream.
                        streamWriter.Close();
                    }
                    // Shown once, after all files are written.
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

        /// <summary>
        /// The payment days box accepts only digits and backspace, so no sign or decimal point can
        /// be typed.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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

        /// <summary>
        /// The grid is reloaded only while FilterFlag is "T". Selection changes at other times
        /// leave the grid as it is.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same gating as the cash/credit combo: the grid reloads only when FilterFlag is "T".
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the IM_RcvdChallan value of one invoice row to Update_challan_RcvdFlag, then
        /// refreshes the grid. When CurrentRowFlag is "T", the invoice must be the only checked
        /// row. Otherwise the current row is used, and the grid's last row is ignored. GvId is
        /// reset to 0 afterwards.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int i;
                i = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref i, ref GvId);
                    // A count of 0 or more than 1 is rejected. All checks are then cleared and
                    // focus returns to column 0 of the current row before exiting.
                    if (i > 1 || i == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int ii = 0; ii < dataGridView1.Rows.Count; ii++)
                        {
                            dataGridView1[0, ii].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // When the current row is the grid's last row, nothing is updated.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = this.dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // In checked mode, intRow is not assigned in this method, so the row read here is
                // whatever intRow holds after Get_Selected_Invoices returns.
                String sVar_RcvdFlag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, sVar_RcvdFlag);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                GvId = 0;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits and backspace, plus one '-': a hyphen is accepted only while the text has
        /// none. For example, "12-" rejects a second '-' but still accepts digits.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (this.txtInvoiceNo.Text.Contains('-'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
