/*
 * Event handlers and print routines for an invoice list form. Its grid holds one row per invoice:
 * a check box in column 0, the invoice number in column 2, a text in column 5 that the print
 * routine validates, and a paid-status code in column 29. Filter controls reload the grid through
 * Fill_InviceGridView, and FillGV_BYBillWise hides rows by paid status. Printing runs in a fixed
 * order: collect the checked invoice numbers, call Delete_rpt_invoice(0), insert report rows for
 * each invoice with InsertData_FromInvoice_ToRptInvoice, then print directly or show a
 * rptViewerCustomer with the machine id as the first parameter. btnPrint_Click dispatches on the
 * print-list text, and the form fields intRow, itemType, ReportNameInvoice, Originaldup and
 * LogMessage carry state between these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Account;
using Weldano;
using ABM6_Item;
using ObbeNix;
using ABM_6.Reports.Master;
namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceLumpOld : Form
    {
        #region "GENERAL EVENTS "
        /// <summary>
        /// The grid reloads only while FilterFlag is "T". A change made while the flag holds any
        /// other value leaves the grid as it is.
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
            catch (Exception ex)
            {
                // The log text has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown in a message box and then written to the exception log.
                // Every handler below reports errors the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Walks the rows up to Rows.Count - 1, so the last grid row is never touched. Only visible
        /// rows are tested against the status in column 29, and any row already hidden is made
        /// visible again. A second call therefore shows the rows the first call hid.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int i = 0;
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // With "----All Bills----" selected, visible rows keep their current
                        // state.
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            // "UnPaid Bills" hides rows whose status is "C" and shows every other
                            // status.
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                // Value.ToString() throws on a null cell. The catch then reports
                                // the error and the remaining rows are left unprocessed.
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
                                // "Paid Bills" hides rows whose status is "I" and shows every
                                // other status.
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
                                // Any other combo text behaves like "UnPaid Bills" and hides rows
                                // whose status is "C".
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
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }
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
        /// Builds an agent due list for the selected customer or agent over the period in amPeriod.
        /// It then opens the AgentDueList report in a viewer.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string sFlag = "";
                Int64 AccNo = 0;
                // The report table is cleared before the due data is inserted, in the same order
                // the print routines use.
                int ir = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Only the exact text "Customer" selects flag "C" with the account chosen in
                // alstFilter. Any other filter text uses flag "A" with the account chosen in
                // alstagent.
                if (cmbFilter.Text == "Customer")
                {
                    sFlag = "C";
                    AccNo = alstFilter.SelId;
                }
                else
                {
                    sFlag = "A";
                    AccNo = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccNo, sFlag, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer rptMaster1 = new rptViewerCustomer();
                rptMaster1.ReportName = "AgentDueList.rpt";
                rptMaster1.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only the first item, the machine id, is
                // filled here.
                rptMaster1.ParameterFieldCount = 3;
                rptMaster1.item[0] = Program.oGlobal.MacId.ToString();
                rptMaster1.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region "checked changeevents"
        private void label14_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reloads the grid and recalculates the bill total on every change to the city text. This
        /// is not gated by FilterFlag, unlike the combo handlers.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens a pick list of the keywords in group 2 and copies the chosen entry into txtCity.
        /// Setting the text fires txtCity_TextChanged, which reloads the grid.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem oWeldanoItemList;
                ABM_6.MDI.frmList frmAMList = new ABM_6.MDI.frmList();
                frmAMList.strKeyCode = "City";
                frmAMList.Text = "City";
                frmAMList.intKeyNo = 2;
                // A letter key seeds the list's search text. For example, pressing K gives
                // KeyValue 75, which is inside 65–90, so InputText becomes "K". Digits and other
                // keys open the list with no seed.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmAMList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> BrandCollection = new List<Keyword>();
                BrandCollection = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> items = new List<AmisysItem>();

                for (int iLoop = 0; iLoop < BrandCollection.Count; iLoop++)
                {
                    // Each keyword becomes a list item holding its key value and its group number,
                    // widened to long.
                    items.Add(new AmisysItem(BrandCollection[iLoop].KeyValue__Z_KeyValue, (long)BrandCollection[iLoop].GrpNo__Z_GrpNo));
                }

                frmAMList.Myitems = items;
                // The popup is placed 710 pixels right of and 30 pixels above the gbContainer
                // location, and sized 300 by 350.
                frmAMList.X_Axis = (this.gbContainer.Location.X + 710);
                frmAMList.Y_Axis = (this.gbContainer.Location.Y - 30);
                frmAMList.W_Width = 300;
                frmAMList.H_Height = 350;
                frmAMList.ShowDialog();
                // If SelItem comes back null, reading Text throws and the catch reports it, so the
                // city text stays unchanged.
                oWeldanoItemList = frmAMList.SelItem;
                txtCity.Text = oWeldanoItemList.Text;
                // Sends a TAB keystroke so focus moves on to the next control after a choice.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "CommandButton Events"

        /// <summary>
        /// Prints the checked invoices and then clears every check box and Select All. The clearing
        /// happens even when the print routine returned early, for example after a validation
        /// message.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int TotalRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int ii = 0; ii < TotalRows; ii++)
                {

                    // Writing 0 unchecks the cell, because Convert.ToBoolean(0) is false when the
                    // cell is read again.
                    dataGridView1[0, ii].Value = 0;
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
        /// A print variant that differs from Read_InvoiceData_ToPrintNew in three ways. It takes
        /// checked rows whether or not they are visible, it does not check column 5, and for
        /// invoices it opens one report per copy type with the copy label as the second parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int TotalRows = this.dataGridView1.Rows.Count;
                string sItemValue = "";
                string sCrystalReportName = "";
                List<Int64> lst1 = new List<Int64>();

                DataGridViewRow MyRow = new DataGridViewRow();
                // A null CurrentRow makes MyRow.Index throw, so this method needs a current row
                // before anything is printed.
                MyRow = this.dataGridView1.CurrentRow;
                intRow = MyRow.Index;

                for (int ii = 0; ii < TotalRows; ii++)
                {
                    // A null cell converts to false. A text cell must read "True" or "False",
                    // otherwise the conversion throws and the catch stops the print.
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {

                        lst1.Add(long.Parse(dataGridView1[2, ii].Value.ToString()));
                    }
                }
                int TotalRowsselect = lst1.Count;
                // With nothing checked, the method returns before the report table is cleared.
                if (TotalRowsselect == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;

                }

                int ir = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                char Flag = 'T';
                // The company INI key DBSalesInvoiceList/InvTypeOption defaults to an empty
                // string, so only an explicit "T" brings up the multi-type dialog.
                sItemValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (sItemValue.ToString() == "T")
                    {
                        // The dialog supplies two parallel arrays. item holds the copy labels and
                        // ReportNameInvoice holds report names without ".rpt", and later loops
                        // index both by the same position.
                        frmInvoiceMultiTypeNew frmMulti = new frmInvoiceMultiTypeNew();
                        frmMulti.ShowDialog();
                        itemType = frmMulti.item;
                        ReportNameInvoice = frmMulti.ReportNameInvoice;
                        // An empty choice cancels the print. The report table has already been
                        // cleared at this point.
                        if (itemType.Length == 0)
                        {
                            return;
                        }

                    }
                    else
                    {
                        // Without the multi-type option, the combo item's Text gives the copy
                        // label and Text2 gives the report name. Each becomes a one-element array.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        sCrystalReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }

                }
                else
                {
                    // Challan, transport and packing-slip prints use the label "Original".
                    Originaldup = "Original";
                }

                for (int ii = 0; ii < TotalRowsselect; ii++)
                {
                    string iTransportName = "";
                    Int64 ino = long.Parse(lst1[ii].ToString());
                    // For challan and packing slip, an unchecked chkwithRate passes "False" in the
                    // transport-name argument. Every other case passes an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            iTransportName = "False";
                        }


                    }
                    // Flag starts as 'T'. It becomes 'Y' with the address option and 'N' without
                    // it, and stays 'T' if neither option is checked. The same controls are read
                    // for every invoice.
                    if (OptWithAddress.Checked == true)
                    {
                        Flag = 'Y';
                    }
                    else if (optWithoutAdd.Checked == true)
                    {
                        Flag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Each invoice is inserted once per copy type. For example, 3 invoices
                        // with the labels Original and Duplicate make 6 insert calls.
                        for (int iVal = 0; iVal < itemType.Length; iVal++)
                        {
                            Originaldup = itemType[iVal].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(ino, Originaldup, iTransportName, PrintFlag, Flag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(ino, Originaldup, iTransportName, PrintFlag, Flag);
                    }
                }

                if (TotalRowsselect != 0)
                {
                    rptViewerCustomer rptMaster = new rptViewerCustomer();
                    rptMaster.ReportPath = Program.oGlobal.RptPath;
                    rptMaster.ParameterFieldCount = 3;
                    // item1 carries up to ten report parameter values. Index 0 holds the machine
                    // id, and for invoices index 1 holds the copy label.
                    string[] item1 = new string[10];
                    item1[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        rptMaster.ReportName = "ChallanNew.rpt";
                        sCrystalReportName = "ChallanNew.rpt";
                        // With preview unchecked, the report goes straight to the printer through
                        // the static MyDirect_PrintToPrinter. With preview checked, the viewer
                        // window is shown instead.
                        if (chkPrintPreview.Checked == false)
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sCrystalReportName, Program.oGlobal.RptPath, 3, item1);
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptMaster.item[0] = Program.oGlobal.MacId.ToString();
                            rptMaster.Show();
                        }

                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptMaster.ReportName = "Transport.rpt";
                        sCrystalReportName = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sCrystalReportName, Program.oGlobal.RptPath, 3, item1);
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptMaster.item[0] = Program.oGlobal.MacId.ToString();
                            rptMaster.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptMaster.ReportName = "ChallanNew.rpt";
                        sCrystalReportName = "ChallanNew.rpt";
                        // Direct printing of the packing slip passes a parameter count of 2, while
                        // the viewer is still set to 3.
                        if (chkPrintPreview.Checked == false)
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sCrystalReportName, Program.oGlobal.RptPath, 2, item1);
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptMaster.item[0] = Program.oGlobal.MacId.ToString();
                            rptMaster.Show();
                        }
                    }
                    else
                    {
                        // One report is produced per entry in ReportNameInvoice, each paired with
                        // the copy label at the same index. itemType must be at least as long as
                        // ReportNameInvoice, or indexing throws.
                        for (int Iv = 0; Iv < ReportNameInvoice.Length; Iv++)
                        {
                            // A new viewer is created on each pass, so each copy type opens in its
                            // own window.
                            rptMaster = new rptViewerCustomer();
                            rptMaster.ReportName = ReportNameInvoice[Iv].ToString() + ".rpt";
                            sCrystalReportName = ReportNameInvoice[Iv].ToString() + ".rpt";
                            rptMaster.ReportPath = Program.oGlobal.RptPath;
                            rptMaster.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                item1[0] = Program.oGlobal.MacId.ToString();
                                item1[1] = itemType[Iv].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sCrystalReportName, Program.oGlobal.RptPath, 3, item1);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                rptMaster.item[0] = Program.oGlobal.MacId.ToString();
                                rptMaster.item[1] = itemType[Iv].ToString();
                                rptMaster.Show();
                            }

                        }

                    }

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
        /// Prints the checked rows that are visible, producing a single report whatever the number
        /// of copy types. The copy labels reach the report only through the rows inserted for each
        /// label, since just the machine id is passed as a parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int TotalRows = this.dataGridView1.Rows.Count;
                string sItemValue = "";
                string sCrystalReportName = "";
                List<Int64> lst1 = new List<Int64>();

                for (int ii = 0; ii < TotalRows; ii++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        // A hidden row is ignored even when checked, so the filter applied by
                        // FillGV_BYBillWise limits what gets printed.
                        if (dataGridView1.Rows[ii].Visible == true)
                        {
                            // A checked, visible row with an empty column 5 or the text
                            // "reference" cancels the whole print. Nothing is cleared or inserted,
                            // even if the other checked rows were acceptable.
                            if (dataGridView1[5, ii].Value != null && dataGridView1[5, ii].Value.ToString() != "reference")
                            {
                                lst1.Add(long.Parse(dataGridView1[2, ii].Value.ToString()));
                            }
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }

                int TotalRowsselect = lst1.Count;
                if (TotalRowsselect == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;

                }

                // Clearing happens only after validation has passed, so a cancelled print leaves
                // the earlier report rows in place.
                int ir = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oInvoice = new ABM6_Invoice.Defination.Invoice();
                char Flag = 'T';
                sItemValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (sItemValue.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frmMulti = new frmInvoiceMultiTypeNew();
                        frmMulti.ShowDialog();
                        itemType = frmMulti.item;
                        ReportNameInvoice = frmMulti.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }

                    }
                    else
                    {
                        // Without the multi-type option, the copy label comes from the invoice
                        // type combo; SelectedItem must be a AmisysItem or the cast throws.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        sCrystalReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }

                }
                else
                {
                    Originaldup = "Original";
                }

                // Rows are inserted per invoice in order. For example, two invoices with labels
                // Original and Duplicate insert invoice 1 Original, invoice 1 Duplicate, invoice 2
                // Original, then invoice 2 Duplicate.
                for (int ii = 0; ii < TotalRowsselect; ii++)
                {
                    string iTransportName = "";
                    Int64 ino = long.Parse(lst1[ii].ToString());
                    // As in the variant, a challan or packing slip without rate sends "False" in
                    // place of the transport name.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            iTransportName = "False";
                        }
                    }
                    if (OptWithAddress.Checked == true)
                    {
                        Flag = 'Y';
                    }
                    else if (optWithoutAdd.Checked == true)
                    {
                        Flag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        for (int iVal = 0; iVal < itemType.Length; iVal++)
                        {
                            Originaldup = itemType[iVal].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(ino, Originaldup, iTransportName, PrintFlag, Flag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(ino, Originaldup, iTransportName, PrintFlag, Flag);
                    }
                }
                // The viewer is created before the report name is chosen, but it is shown only in
                // preview mode.
                rptViewerCustomer rptMaster = new rptViewerCustomer();
                if (TotalRowsselect != 0)
                {

                    if (PrintFlag == "Challan")
                    {
                        rptMaster.ReportName = "ChallanNew.rpt";
                        sCrystalReportName = "ChallanNew.rpt";

                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptMaster.ReportName = "Transport.rpt";
                        sCrystalReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptMaster.ReportName = "ChallanNew.rpt";
                        sCrystalReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Only the first selected report name is used here, even when several copy
                        // types were chosen; in the non-multi path it is the combo's report.
                        rptMaster.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        sCrystalReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    rptMaster.ReportPath = Program.oGlobal.RptPath;
                    rptMaster.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // The export setting is read only for invoices. It defaults to "F" when
                        // the INI key is missing.
                        rptMaster.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "ExportFlag", "F");
                    }

                    // Only index 0, the machine id, is set. Unlike the variant, the copy label is
                    // not passed as a report parameter.
                    string[] item1 = new string[10];
                    item1[0] = Program.oGlobal.MacId.ToString();
                    // Every print type uses a parameter count of 3 here, both for direct printing
                    // and in the viewer.
                    if (chkPrintPreview.Checked == false)
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sCrystalReportName, Program.oGlobal.RptPath, 3, item1);
                    else if (chkPrintPreview.Checked == true)
                    {
                        rptMaster.item[0] = Program.oGlobal.MacId.ToString();
                        rptMaster.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        /// <summary>
        /// Limits the lower amount box to digits, backspace and a single decimal point.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits the upper amount box with the same rules as the lower one.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Digits and backspace (char 8) are always accepted. The decimal point (char 46) is
        /// accepted only while the text has no '.' yet. For example, with "12" a '.' is accepted,
        /// but with "12.5" it is suppressed by setting Handled to true. The text box is passed by
        /// ref but is only read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != (char)46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Reloads the grid on every transport text change, without recalculating totals and
        /// without the FilterFlag gate.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Dispatches on the text of cmbPrintList. Branches are tested top to bottom and the first
        /// match runs, and any text not listed falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The current row index is saved to intRow first. A null CurrentRow throws here,
                // before any report runs.
                DataGridViewRow MyRow = new DataGridViewRow();
                MyRow = this.dataGridView1.CurrentRow;
                intRow = MyRow.Index;
                string sPrintName = cmbPrintList.Text.ToString();
                // "Invoice" is handed to btnPrint_Click1.
                if (sPrintName == "Invoice")
                {
                    this.btnPrint_Click1(sender, e);
                }
                else if (cmbPrintList.Text == "Invoice")
                {
                    Print_Invoice();
                }
                else if (sPrintName == "InvoiceList" || sPrintName == "CustomerWiseSummary" || sPrintName == "AgentWiseSummary")
                {
                    Print_InvoiceList();
                }
                else if (sPrintName == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (sPrintName == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (sPrintName == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }

                else if (sPrintName == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (sPrintName == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (sPrintName == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (sPrintName == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (sPrintName == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (sPrintName == "AgentWise CustList")
                {
                    // "AgentWise CustList" and "Agent Summary" both print through
                    // Print_AgentWiseCustSumary.
                    Print_AgentWiseCustSumary();
                }
                else if (sPrintName == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
                else if ((sPrintName == "Delivery Challan") || (sPrintName == "Packing Slip"))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one CSV file per checked invoice under the SMS folder in the application
        /// directory. Each file holds a single line made of the customer's mobile number, a comma,
        /// and the message template with its placeholders filled in.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int TotalRows = dataGridView1.Rows.Count;
                string inolist = "";
                int Inocount = 0;
                // Unlike the print routine, this loop includes checked rows that the filter has
                // hidden.
                for (int ii = 0; ii < TotalRows; ii++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, ii].Value) == true)
                    {
                        Int64 inv = 0;
                        inv = long.Parse(dataGridView1[2, ii].Value.ToString());
                        inolist += inv.ToString() + ",";
                        Inocount++;
                    }
                }
                if (Inocount > 0)
                {
                    // Drops the trailing comma. For example, "101,102," becomes "101,102".
                    inolist = inolist.Substring(0, inolist.Length - 1);
                }
                else
                {
                    inolist = "";
                }
                List<ABM6_Account.Account> BrandCollection = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> invBrandCollection = new List<ABM6_Invoice.Defination.Invoice>();
                if (inolist != "")
                {
                    // The account list is filled through the ref argument and the invoices are
                    // returned. Both lists are indexed by the same ii, so they must match in order
                    // and length.
                    invBrandCollection = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref BrandCollection, inolist);

                    for (int ii = 0; ii < invBrandCollection.Count; ii++)
                    {
                        string msg = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The SMS/SMS1 key in the company INI replaces the built-in template. The
                        // built-in template is used only when the key is missing.
                        msg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", msg);
                        // The output line starts with the mobile number and a comma, and the
                        // message text is appended after it.
                        string MobNo = BrandCollection[ii].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool replace = msg.Contains("@");
                        for (int i = 0; replace; i++)
                        {
                            string strRes = "";
                            // Each pass copies text up to the next '@' and then substitutes one
                            // placeholder; any other placeholder is copied as it stands, so the
                            // loop always moves on.
                            int iD = msg.IndexOf("@");
                            // Text before the '@' is appended unchanged, leaving msg starting at
                            // the placeholder.
                            strRes = msg.Substring(0, iD);
                            MobNo = MobNo + strRes;
                            msg = msg.Substring(iD);
                            // Check to see whether we can find a space.
                            int iSpace = msg.IndexOf(" ");
                            if (iSpace > 0)
                            {
                                strRes = msg.Substring(0, iSpace);
                                // Tag matching is case-sensitive. Trace the built-in template:
                                // after "Your bill no " is copied, the tag "@Invno" is replaced by
                                // the invoice number plus a space, and msg keeps its own leading
                                // space, leaving " dated @Invdate ...".
                                if (strRes == "@Invno")
                                {
                                    MobNo = MobNo + invBrandCollection[ii].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    msg = msg.Substring(iSpace);
                                }
                                else if (strRes == "@Invdate")
                                {
                                    MobNo = MobNo + invBrandCollection[ii].Date__IM_Date.ToShortDateString() + " ";
                                    msg = msg.Substring(iSpace);
                                }
                                else if (strRes == "@invamt")
                                {
                                    MobNo = MobNo + invBrandCollection[ii].BillAmt__IM_BillAmt.ToString() + " ";
                                    msg = msg.Substring(iSpace);
                                }
                                if (msg == "@Cmpname")
                                {
                                    msg = "";
                                    MobNo = MobNo + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left after the '@', the message is treated as a
                                // final tag. Only the exact text "@Cmpname" is replaced by the
                                // company name, as the built-in template ends with it.
                                if (msg == "@Cmpname")
                                {
                                    msg = "";
                                    MobNo = MobNo + Program.CmpName.ToString();
                                }
                            }
                            // Any placeholder still at the front of msg is copied as it stands, up
                            // to the next space or the end. This also covers a known tag that ends
                            // the message without "@Cmpname".
                            if (msg.StartsWith("@"))
                            {
                                int TagEnd = iSpace > 0 ? iSpace : msg.Length;
                                MobNo = MobNo + msg.Substring(0, TagEnd);
                                msg = msg.Substring(TagEnd);
                            }
                            replace = msg.Contains("@");
                        }
                        // Text after the last placeholder is appended to finish the line.
                        MobNo = MobNo + msg;
                        string appPath = System.AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox subfolder is created only when the SMS folder itself is being
                        // created. The file below is written into SMS, not Outbox.
                        if (!System.IO.Directory.Exists(appPath + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(appPath + "\\SMS");
                            if (!System.IO.Directory.Exists(appPath + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(appPath + "\\SMS\\Outbox");
                            }

                        }
                        // Builds a timestamp in the pattern yyyyMMdd_HHmmss, with each part read
                        // from DateTime.Now separately.
                        string Date_time = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") +
                            DateTime.Now.Second.ToString("00");
                        // The file name is the company code, the timestamp and the invoice number
                        // joined by underscores. FileMode.Create overwrites a file that already
                        // has the same name, for example the same invoice sent twice within one
                        // second.
                        string mysmsfilename = appPath + "SMS\\" + Program.CmpCode.ToString() + "_" + Date_time + "_" + invBrandCollection[ii].InvNo__IM_InvNo.ToString() + ".csv";
                        System.IO.FileStream aFile = new System.IO.FileStream(mysmsfilename, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter sw = new System.IO.StreamWriter(aFile);
                        sw.WriteLine(MobNo);
                        sw.Close();
                    }
                    // The success message appears once after all files are written, and only when
                    // at least one invoice was checked.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Payment days accept only digits and backspace, so no decimal point can be typed.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the paid-type combo, this reloads the grid only while FilterFlag is "T".
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
