/*
 * Handles the print, SMS, input-filter and received-flag actions of the invoice list grid, where
 * column 0 is a tick box and the IM_Id column holds each invoice's id. The print paths collect the
 * ticked ids and have Program.ObjInvoiceDL write report rows for each one, once per chosen copy
 * type for invoices. They then send a report keyed by the machine id either straight to the
 * printer or to a viewer form. btnPrint_Click routes the print-option combo text to these and
 * other print methods, and the SMS button expands a message template for each ticked invoice into
 * its own CSV file. Form fields itemType, ReportNameInvoice, Originaldup, intRow and GvId carry
 * state between methods, and each method with a body catches its own errors, shows them and writes
 * them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data.OleDb;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using ABM_6.MDI;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressList : Form
    {
        /// <summary> 
        /// Select city from the city list on key down
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem oitem;
                ABM_6.MDI.frmList oList = new ABM_6.MDI.frmList();
                oList.strKeyCode = "City";
                oList.Text = "City";
                oList.intKeyNo = 2;
                // Any key down in the box opens the list, not only letters; a letter key (key
                // values 65 to 90, A to Z) also prefills the list's search text with that letter,
                // e.g. pressing K sets InputText to "K".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> oKL = new List<ABM6_Item.Keyword>();
                // Keyword group 2 is loaded, the same number set in intKeyNo above; each keyword
                // becomes a list item built from its key value and group number.
                oKL = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < oKL.Count; i++)
                {
                    myItems.Add(new Weldano.AmisysItem(oKL[i].KeyValue__Z_KeyValue, oKL[i].GrpNo__Z_GrpNo));
                }
                oList.Myitems = myItems;
                // The list is placed relative to the gbWork group box, 710 pixels right of it and
                // 30 pixels above it, with a fixed 300 by 350 size.
                oList.X_Axis = gbWork.Location.X + 710;
                oList.Y_Axis = gbWork.Location.Y - 30;
                oList.W_Width = 300;
                oList.H_Height = 350;
                oList.ShowDialog();
                // ShowDialog is modal, so SelItem is read only after the list closes; the chosen
                // item's Text fills the box and a Tab keystroke then moves focus to the next
                // control.
                oitem = (Weldano.AmisysItem)oList.SelItem;
                this.txtCity.Text = oitem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // The message names the form and the running method, as "Err ~ <form name> ~
                // txtCity_KeyDown()  :   <message> Source : <source>"; it is shown, then logged,
                // and the handler returns normally, so the city box keeps its old text.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } 
        }
        /// <summary>
        /// Print Invoice With Multi Option which mentioned in ini file...
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs the single-report path with the "Invoice" flag; that method catches its own
                // errors and returns early when nothing is ticked or no copy type is chosen, so
                // the reset below runs after every outcome.
                Read_InvoiceData_ToPrintNew("Invoice");
                int dataGridRowcount = dataGridView1.Rows.Count;
                // The select-all box and every row's tick cell are cleared afterwards, so the next
                // print starts with nothing selected.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridRowcount; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// To Read Invoice From PrintList Option
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                // Multi-report variant of Read_InvoiceData_ToPrintNew: it counts ticked rows
                // whether visible or not, and for invoices it prints or previews one report per
                // entry in ReportNameInvoice instead of only the first.
                int dataGridRowcount = this.dataGridView1.Rows.Count;
                string OriginalCopy = "";
                string reportname = "";
                List<long> intCust = new List<long>();
                DataGridViewRow _gvr = new DataGridViewRow();
                // With no current row, Index throws here and the catch below reports it, so
                // nothing is printed.
                _gvr = dataGridView1.CurrentRow;
                intRow = _gvr.Index;

                // Each ticked row adds its IM_Id, e.g. ticking rows with IM_Id 101 and 104 gives
                // [101, 104]; an IM_Id cell that is empty or not a whole number throws and ends
                // the whole print.
                for (int i = 0; i < dataGridRowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intCust.Add(long.Parse(this.dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }

                int inty = intCust.Count;
                if (inty == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //Fill Invoice into temp table for Printing
                int dRow = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice OrgInv = new ABM6_Invoice.Defination.Invoice();
                char OriginalCopyByMacId = 'T';
                // InvTypeOption decides where copy types come from: "T" opens the multi-type
                // dialog, while any other value takes the path that reads the invoice-type combo.
                OriginalCopy = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice") //If option invoice open dialog of multi invoice type...
                {
                    if (OriginalCopy.ToString() == "T")
                    {
                        // itemType and ReportNameInvoice are form fields, so the dialog's result
                        // stays in them after this method ends and is what the insert and report
                        // loops below read; an empty itemType ends the print before any insert.
                        frmInvoiceMultiTypeNew oMulti = new frmInvoiceMultiTypeNew();
                        oMulti.ShowDialog();
                        itemType = oMulti.item;
                        ReportNameInvoice = oMulti.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The selected combo item must be an AmisysItem; its Text is taken as the
                        // copy type and Text2 as the report base name. With nothing selected the
                        // cast yields null and reading Text throws.
                        Originaldup = ((Weldano.AmisysItem)this.cmbInvoiceType.SelectedItem).Text.ToString();//For copy type
                        reportname = ((Weldano.AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Challan, Transport and Packing Slip rows are stored with the copy type
                    // "Original".
                    Originaldup = "Original";
                }
                for (int i = 0; i < inty; i++)
                {
                    // sFlag becomes "False" only for Challan or Packing Slip with the rate box
                    // unticked; in every other case it stays empty.
                    string sFlag = "";
                    long IM_Id = long.Parse(intCust[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (this.chkwithRate.Checked == false)
                        {
                            sFlag = "False";
                        }
                    }
                    // The address box sets the last argument to 'Y' or 'N' on every pass, so the
                    // 'T' assigned earlier is replaced before the first insert.
                    if (this.ChkWithAddress.Checked==true)
                    {
                        OriginalCopyByMacId = 'Y';
                    }
                    else
                    {
                        OriginalCopyByMacId = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Invoice rows are stored once per chosen copy type: 3 ticked invoices and
                        // 2 types give 6 inserts, each carrying its type in Originaldup, which
                        // keeps the last type after the loop.
                        for (int ts = 0; ts < itemType.Length; ts++)
                        {
                            this.Originaldup = itemType[ts].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IM_Id, Originaldup, sFlag, PrintFlag, OriginalCopyByMacId);//Insert Data Invoice Table to RptInvoice(Temporary table)....
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IM_Id, Originaldup, sFlag, PrintFlag, OriginalCopyByMacId);//Insert Data Invoice Table to RptInvoice(Temporary table)....
                    }
                }
                if (inty != 0)
                {
                    rptViewerCustomer oForm = new rptViewerCustomer();
                    oForm.ReportPath = Program.oGlobal.RptPath;
                    oForm.ParameterFieldCount = 3;
                    // Ten slots, with [0] carrying the machine id; the invoice branch also fills
                    // [1] with the copy type before each direct print.
                    string[] StrArry = new string[10];
                    StrArry[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        oForm.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                        if (!this.chkPrintPreview.Checked)
                        {
                            // An unticked preview box prints straight to the printer with the
                            // machine id as the first parameter; a ticked box shows the viewer
                            // form without blocking, and the method goes on.
                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, StrArry);
                        }
                        else if (this.chkPrintPreview.Checked)//IF TICK
                        {
                            oForm.item[0] = Program.oGlobal.MacId.ToString();
                            oForm.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        oForm.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";
                        if (!this.chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, StrArry);
                        }
                        else if (this.chkPrintPreview.Checked)//IF TICK
                        {
                            oForm.item[0] = Program.oGlobal.MacId.ToString();
                            oForm.Show();
                        }
                    }

                    else if (PrintFlag == "Packing Slip")
                    {
                        oForm.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                        if (!this.chkPrintPreview.Checked)
                        {
                            // Packing Slip uses the same report file as Challan and passes 2 as
                            // the parameter count where the other branches pass 3.
                            rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 2, StrArry);
                        }
                        else if (this.chkPrintPreview.Checked)//IF TICK
                        {
                            oForm.item[0] = Program.oGlobal.MacId.ToString();
                            oForm.Show();
                        }
                    }
                    else
                    {
                        // One report per entry of ReportNameInvoice, paired by index with
                        // itemType, e.g. reports [R1, R2] with types [T1, T2] print R1 with T1 and
                        // R2 with T2; itemType needs at least as many entries as ReportNameInvoice
                        // or the index throws.
                        for (int Cnt = 0; ReportNameInvoice.Length > Cnt; Cnt++)
                        {
                            // A new viewer is made on each pass, so each previewed report opens in
                            // its own window.
                            oForm = new rptViewerCustomer();
                            oForm.ReportName = ReportNameInvoice[Cnt].ToString() + ".rpt";
                            reportname = ReportNameInvoice[Cnt].ToString() + ".rpt";
                            oForm.ReportPath = Program.oGlobal.RptPath;
                            oForm.ParameterFieldCount = 3;
                            if (!this.chkPrintPreview.Checked)
                            {
                                StrArry[0] = Program.oGlobal.MacId.ToString();
                                StrArry[1] = itemType[Cnt].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, StrArry);
                            }
                            else if (this.chkPrintPreview.Checked)//IF TICK
                            {
                                oForm.item[0] = Program.oGlobal.MacId.ToString();
                                oForm.item[1] = itemType[Cnt].ToString();
                                oForm.Show();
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
        /// Single-report print path used by btnInvoiceNew_Click: it fills report rows for every
        /// ticked and visible invoice, then prints or previews one report keyed by the machine id.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int dataGridRowcount = this.dataGridView1.Rows.Count;
                string OriginalCopy = "";
                string reportname = "";
                List<long> intCust = new List<long>();

                for (int i = 0; i < dataGridRowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Rows hidden by a filter are skipped even while still ticked, so only
                        // invoices the user can see are printed.
                        if(dataGridView1.Rows[i].Visible)
                        intCust.Add(long.Parse(this.dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }

                int inty = intCust.Count;
                if (inty == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                //Fill Invoice into temp table for Printing
                int dRow = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice OrgInv = new ABM6_Invoice.Defination.Invoice();
                char OriginalCopyByMacId = 'T';
                OriginalCopy = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice") //If option invoice open dialog of multi invoice type...
                {
                    if (OriginalCopy.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew oMulti = new frmInvoiceMultiTypeNew();
                        oMulti.ShowDialog();
                        itemType = oMulti.item;
                        ReportNameInvoice = oMulti.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((Weldano.AmisysItem)this.cmbInvoiceType.SelectedItem).Text.ToString();//For copy type
                        reportname = ((Weldano.AmisysItem)this.cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int i = 0; i < inty; i++)
                {
                    string sFlag = "";
                    long IM_Id = long.Parse(intCust[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (this.chkwithRate.Checked == false)
                        {
                            sFlag = "False";
                        }
                    }

                    if (this.ChkWithAddress.Checked == true)
                    {
                        OriginalCopyByMacId = 'Y';
                    }
                    else
                    {
                        OriginalCopyByMacId = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        for (int ts = 0; ts < itemType.Length; ts++)
                        {
                            this.Originaldup = itemType[ts].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IM_Id, Originaldup, sFlag, PrintFlag, OriginalCopyByMacId);//Insert Data Invoice Table to RptInvoice(Temporary table)....
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IM_Id, Originaldup, sFlag, PrintFlag, OriginalCopyByMacId);//Insert Data Invoice Table to RptInvoice(Temporary table)....
                    }
                }
                // The viewer is created before the report is chosen; in direct-print mode it is
                // never shown and only reportname and StrArry reach the printer call.
                rptViewerCustomer oForm = new rptViewerCustomer();
                if (inty != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        oForm.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        oForm.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        oForm.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Only the first report name from the type dialog is used here; rows for
                        // every chosen copy type were inserted above, but a single report is run.
                        oForm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        reportname = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    oForm.ReportPath = Program.oGlobal.RptPath;
                    oForm.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read for invoices only, with "F" passed as the INI
                        // default; for other print types the viewer keeps its own value.
                        oForm.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "ExportFlag", "F");
                    }
                    string[] StrArry = new string[10];
                    StrArry[0] = Program.oGlobal.MacId.ToString();
                    if (!this.chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, StrArry);
                    }
                    else if (this.chkPrintPreview.Checked)//IF TICK
                    {
                        oForm.item[0] = Program.oGlobal.MacId.ToString();
                        oForm.Show();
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
        /// allow numeric amount with one decimal point
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is handed to the shared validator, which only sets e.Handled; nothing
                // here changes the text directly.
                KeyPressValidation(ref this.txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } 
        }
        /// <summary>
        /// Validate For decimal & Numeric Field in amount cell
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // 48 to 57 are the codes of '0' to '9' and 8 is Backspace. Once the text holds a
                // '.', only digits and Backspace pass, so with "12.5" typing '7' is accepted and
                // '.' is dropped.
                if (t.Text.Contains("."))//If value already has a point then allow only digits...
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    // If Value Is Double or Numeric then Allow...
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar!='.')
                    {
                        // Without a point yet, '.' is also accepted: with "12", '.' passes, while
                        // '-' or a letter is dropped. The test looks at the whole text, not the
                        // caret, so the point may be typed at any position.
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
        /// JOB NO & Transport Filter
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Refills on every text change with no FilterFlag check, unlike the combo handlers
                // below, so each keystroke reloads the grid.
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
        /// Print data according to the selected option from combobox
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // The current row index is stored in intRow before dispatch; with no current row,
                // Index throws, the catch reports it, and no print option runs.
                DataGridViewRow _gvr = new DataGridViewRow();
                _gvr = dataGridView1.CurrentRow;
                intRow = _gvr.Index;
                string PrintOption = this.cmbPrintList.Text.ToString();

                // Options are matched on the exact, case-sensitive combo text. InvoiceList,
                // CustomerWiseSummary and AgentWiseSummary are caught and do nothing, and any text
                // not listed, including an empty one, falls through to Print_InvoiceListNew.
                if (PrintOption == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if(cmbPrintList.Text == "Haste Invoice")
                {
                    Print_HasteInvoice();
                }
                else if (cmbPrintList.Text == "InvoiceNew")
                {
                    Print_Invoice();
                }
                else if (PrintOption == "InvoiceList" || PrintOption == "CustomerWiseSummary"|| PrintOption == "AgentWiseSummary")
                {
                }
                else if (PrintOption == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (PrintOption == "Cust Due List")
                {
                    // Cust Due List, Cust Due List-2 and CustWise Outstanding all call the same
                    // handler with the same arguments.
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintOption == "Cust Due List-2")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintOption == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintOption == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (PrintOption == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (PrintOption == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (PrintOption == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (PrintOption == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (PrintOption == "AgentWise CustList")
                {
                    // AgentWise CustList and Agent Summary both run Print_AgentWiseCustSumary.
                    Print_AgentWiseCustSumary();
                }
                else if (PrintOption == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (PrintOption == "Delivery Challan New" || PrintOption == "Packing Slip New")
                {
                    // The new challan and new packing slip options share one print method.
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
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            // inty counts the ticked rows and sInvoiceids collects their IM_Id values as a comma
            // list; hidden rows that are ticked are included.
            int inty = 0;
            string sInvoiceids = "";
            try
            {
                int rc = this.dataGridView1.Rows.Count;
                sInvoiceids = "";
                inty = 0; long j = 0;
                for (int i = 0; i < rc; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        j = 0;
                        j = long.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        sInvoiceids = sInvoiceids + j.ToString() + ",";
                        inty++;
                    }
                } if (inty > 0)
                {
                    // The trailing comma is cut: ids 12, 15 and 20 build "12,15,20," and become
                    // "12,15,20". With none ticked the list stays empty and nothing else happens,
                    // not even a message.
                    sInvoiceids = sInvoiceids.Substring(0, sInvoiceids.Length - 1);
                }
                else
                {
                    sInvoiceids = "";
                }

                List<ABM6_Account.Account> oAccList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oAL = new List<ABM6_Invoice.Defination.Invoice>();

                if (sInvoiceids != "")
                {
                    // ReadAll_SelectedCustomerNum also fills oAccList through ref; the loop reads
                    // oAccList[i] beside oAL[i], so the two lists must line up by index and
                    // oAccList must be at least as long.
                    oAL = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oAccList,sInvoiceids);
                    for (int i = 0; i < oAL.Count; i++)
                    {
                        // The SMS1 key of the SMS section in the company INI file replaces this
                        // template, and it is read again for each invoice.
                        string SMS = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string Msg = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMS);
                        // SendPhNo starts as the mobile number and a comma, and the expanded
                        // message is appended to it, so the file line reads "<mobile>,<message>".
                        string SendPhNo = oAccList[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool duplicate = Msg.Contains('@');
                        int ik = 0;
                        // Each pass copies the text before the next '@' and then replaces one
                        // token. The loop runs while any '@' is left. An unknown token is copied
                        // as it stands, and the text after the last token is added after the loop.
                        while (duplicate == true)
                        {
                            string Word = "";
                            int index = Msg.IndexOf('@');
                            // The loop runs only while an '@' is left, so the index is never -1.
                            Word = Msg.Substring(0, index);
                            SendPhNo = SendPhNo + Word;
                            Msg = Msg.Substring(index);
                            // A token ends at the first space after it. With the default template
                            // the first pass copies "Your bill no ", replaces "@Invno" with the
                            // invoice number and a space, and leaves " dated @Invdate ..." for the
                            // next pass.
                            int indexspc = Msg.IndexOf(' ');
                            if (indexspc > 0)
                            {
                                Word = Msg.Substring(0, indexspc);
                                // Only @Invno, @Invdate and @invamt are matched here, by exact
                                // case; a token with punctuation before its space, such as
                                // "@Invno,", matches none and is copied as written below.
                                if (Word == "@Invno")
                                {
                                    SendPhNo = SendPhNo + oAL[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    Msg = Msg.Substring(indexspc);
                                }
                                else if (Word == "@Invdate")
                                {
                                    SendPhNo = SendPhNo + oAL[i].Date__IM_Date.ToShortDateString() + " ";
                                    Msg = Msg.Substring(indexspc);
                                }
                                else if (Word == "@invamt")
                                {
                                    SendPhNo = SendPhNo + oAL[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    Msg = Msg.Substring(indexspc);
                                }
                                // @Cmpname is replaced only when it is the whole remaining text,
                                // that is the last word of the template; in "@Cmpname thanks" the
                                // token is copied as written.
                                if (Msg == "@Cmpname")
                                {
                                    Msg = "";
                                    SendPhNo = SendPhNo + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // No space left means this is the final token; a value token here,
                                // such as a trailing "@invamt", is not replaced and the step below
                                // copies it as written.
                                if (Msg == "@Cmpname")
                                {
                                    Msg = "";
                                    SendPhNo =  SendPhNo + Program.CmpName.ToString();
                                }
                            }
                            if (Msg.StartsWith("@"))
                            {
                                int TagEnd = indexspc > 0 ? indexspc : Msg.Length;
                                SendPhNo = SendPhNo + Msg.Substring(0, TagEnd);
                                Msg = Msg.Substring(TagEnd);
                            }
                            duplicate = Msg.Contains('@');
                            ik++;
                        }
                        // Adds whatever follows the last token, e.g. closing words after a value
                        // token; with the default template nothing is left.
                        SendPhNo = SendPhNo + Msg;

                            string CompanyPath = AppDomain.CurrentDomain.BaseDirectory;
                        // Outbox is created only in the same step that creates the SMS folder;
                        // when SMS already exists, Outbox is not checked.
                        if (Directory.Exists(CompanyPath + "\\SMS") == false)
                        {
                            Directory.CreateDirectory(CompanyPath + "\\SMS");
                        
                            if (Directory.Exists(CompanyPath + "\\SMS\\Outbox") == false)
                            {
                                Directory.CreateDirectory(CompanyPath + "\\SMS\\Outbox");
                            }
                        }

                        // UpTime is the year, two-digit month and day, an underscore, then
                        // two-digit hour, minute and second, which puts one-second precision in
                        // the file name.
                        string UpTime = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // One file per invoice, named by company code, time and InvNo;
                        // FileMode.Create replaces a file of the same name, which happens only for
                        // the same number within the same second.
                        string FilePath = CompanyPath +"SMS\\"+ Program.CmpCode.ToString() + "_" + UpTime + "_" + oAL[i].InvNo__IM_InvNo.ToString() + ".csv";

                        using (FileStream fileStream = new FileStream(FilePath, FileMode.Create, FileAccess.Write))
                        using (StreamWriter streamWriter = new StreamWriter(fileStream))
                        {
                            streamWriter.WriteLine(SendPhNo);
                        }
                    }
                    // The success message appears once, after every invoice file is written; an
                    // error on any invoice stops the rest, and files already written stay on disk.
                    System.Windows.Forms.MessageBox.Show("Success......");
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
        /// check key chracter press without '.'
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits and Backspace only, so neither a point nor a sign can be typed into the
                // days box.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
        /// on Cash credit index chage filter invoice according to selected option
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T"; with any other value a change
                // of selection is ignored.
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
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                    // Same FilterFlag rule as the cash/credit combo.
                    if (FilterFlag == "T")
                        Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } 
        }
        /// <summary>
        /// Update received challan flag of the selected invoice
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int k = 0;
                // With CurrentRowFlag "T" the ticked boxes pick the record; otherwise the grid's
                // current row does.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // k and GvId come back through ref; any count but one, e.g. 0 or 2, warns,
                    // unticks every row, puts the cursor on column 0 of the current row and stops
                    // without updating.
                    Get_Selected_Invoices(ref k, ref GvId);
                    if (k > 1 || k == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row is refused, and intRow and GvId are set only for the other
                    // rows.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // In the ticked-box path intRow is not assigned in this method, so the flag is
                // read from the row the field last held; an empty cell makes ToString throw and
                // the catch reports it.
                string RcvdChallan = this.dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                // The cell's current text is passed as it stands; after the update the grid is
                // refilled and GvId goes back to 0 for the next call.
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdChallan);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            } 
        }
        /// <summary>
        ///  Only Numeric and '-' Validation check
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same rule as KeyPressValidation with '-' in place of '.': one '-' at any
                // position, then only digits and Backspace, so "12-" accepts '3' but not another
                // '-'.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '-')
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
        /// Show tooltip of the update agent commission button
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip is set again on every hover, always with the same text.
                this.DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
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
