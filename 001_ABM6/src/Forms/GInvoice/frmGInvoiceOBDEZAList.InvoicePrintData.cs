/*
 * Event handlers for an invoice list form whose grid shows one invoice per row, with a tick box in
 * column 0 and the invoice id in the IM_Id column. Printing invoices, challans, transport slips
 * and packing slips follows a fixed order: the report table is cleared, one row set is inserted
 * per ticked invoice (and per copy type for invoices), and then a report file is sent to the
 * printer or opened in a viewer with the machine id as its first parameter. Other handlers write
 * one SMS text file per ticked invoice, update a received-challan flag or agent commission, filter
 * key presses, and refill the grid. The handlers share the form fields intRow, GvId, itemType,
 * ReportNameInvoice, Originaldup, FilterFlag and LogMessage. Most handlers catch every exception,
 * show the message and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using IxveRix.Defination;
using Excel = Microsoft.Office.Interop.Excel;
using Weldano;
using ClassLibrary1;
using ObbeNix;
using CrystalDecisions.Shared;
using System.IO;
using ABM6_Complaint;
using System.Web.Script.Serialization;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceOBDEZAList : System.Windows.Forms.Form
    {
        #region =============================== Write Events code here ==========================

        /// <summary>
        /// Any key pressed in the city box opens the shared list picker, filled with keyword group
        /// 2. The text of the picked item is copied into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                // The picker is set up with the key code "City" and key number 2. The same number
                // 2 is passed to FillList below.
                ABM_6.MDI.frmList _frm = new ABM_6.MDI.frmList();
                _frm.strKeyCode = "City";
                _frm.Text = "City";
                _frm.intKeyNo = 2;
                // A key in A to Z (codes 65 to 90) seeds the picker's search text with that
                // letter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    _frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> objKeywordList = new List<ABM6_Item.Keyword>();
                // FillList(2) replaces the empty list created on the line above. Each returned
                // keyword is wrapped as an AmisysItem of its key value and group number, which is
                // the item form the picker's Myitems property takes.
                objKeywordList = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> weldanoItems = new List<AmisysItem>();
                for (int i = 0; i < objKeywordList.Count; i++)
                {
                    weldanoItems.Add(new AmisysItem(objKeywordList[i].KeyValue__Z_KeyValue, objKeywordList[i].GrpNo__Z_GrpNo));
                }
                _frm.Myitems = weldanoItems;
                // The picker opens 710 pixels to the right of the gbWork group box and 30 pixels
                // above it, at a size of 300 by 350.
                _frm.X_Axis = gbWork.Location.X + 710;
                _frm.Y_Axis = gbWork.Location.Y - 30;
                _frm.W_Width = 300;
                _frm.H_Height = 350;
                // ShowDialog blocks until the picker closes, so SelItem read on the next line
                // already holds the user's choice.
                _frm.ShowDialog();
                selItem = _frm.SelItem;
                // If the list closes without a choice, SelItem may be null and this line throws.
                this.txtCity.Text = selItem.Text;
                // Tab moves focus on to the next field after a pick.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // Every catch block builds the same text, "Err ~ <form name> ~ <method name>() :
                // <message> Source : <source>", then shows it and appends it to the exception log.
                // MethodInfo.GetCurrentMethod here is the static MethodBase method reached through
                // a derived type, so it gives the same result as the other handlers.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked rows as invoices, then unticks every row. Read_InvoiceData_ToPrintNew
        /// catches its own exceptions and returns early when nothing is ticked, so the clearing
        /// below runs in those cases too.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int RowCounter;
                RowCounter = dataGridView1.Rows.Count;
                // After printing, all ticks are cleared so the next print starts with nothing
                // selected.
                chkSelectAll.Checked = false;
                for (int j = 0; j < RowCounter; j++)
                {
                    // Column 0 is set to 0, which Convert.ToBoolean reads as false, so the print
                    // routines treat the row as unticked.
                    dataGridView1[0, j].Value = 0;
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
        /// A second print routine with the same flags as Read_InvoiceData_ToPrintNew. It differs in
        /// three ways: ticked rows count even when hidden, the focused row index is stored in
        /// intRow, and for invoices every chosen template gets its own new viewer or print job.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {

                int iTotalRow = dataGridView1.Rows.Count;
                string InviceTypeOption = "";
                string ReportName = "";
                List<Int64> selList = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // CurrentRow is null when the grid has no current row. The Index read then throws
                // before any selection is checked.
                intRow = dr.Index;
                for (int i = 0; i < iTotalRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // IM_Id is read as text and parsed to Int64. A cell that is empty or not
                        // numeric throws, and the catch below reports it.
                        selList.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int itotalselect = selList.Count;
                if (itotalselect == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); return;
                }
                // Delete_rpt_invoice is called with 0 before any inserts, so rows left over from
                // an earlier run do not reach this report. Its return value is kept in u but not
                // read.
                int u = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objinvoice = new ABM6_Invoice.Defination.Invoice();
                // The initial 'T' never reaches the database, because each pass of the invoice
                // loop sets ChkAddress to 'Y' or 'N' first.
                char ChkAddress = 'T';

                // Reads InvTypeOption from the company INI file under section DBSalesGInvoiceList,
                // with an empty default. Only the exact value "T" opens the copy-type dialog.
                InviceTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");


                // For an invoice print with the option not set to "T", itemType and
                // ReportNameInvoice keep whatever values an earlier call on this form gave them.
                if (PrintFlag == "Invoice")
                {
                    //Open frmMultiInvoive Type 
                    if ( InviceTypeOption.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvoiceType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmInvoiceType.ShowDialog();
                        itemType = frmInvoiceType.item;
                        ReportNameInvoice = frmInvoiceType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Non-invoice prints store a fixed "Original" in the form field Originaldup,
                    // which is then passed with every insert.
                    Originaldup = "Original";
                }
                for (int i = 0; i < itotalselect; i++)
                {
                    string WithRate = "";
                    long IMId = long.Parse(selList[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            WithRate = "False";
                        }
                    }
                    if (ChkWithAddress.Checked == true)
                    {
                        ChkAddress = 'Y';
                    }
                    else
                    {
                        ChkAddress = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // One insert is made for each copy type, with Originaldup overwritten each
                        // time. After the loop the field holds the last type chosen.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IMId, Originaldup, WithRate, PrintFlag, ChkAddress);

                        }
                    }

                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IMId, Originaldup, WithRate, PrintFlag, ChkAddress);
                    }
                }
                // This test always passes here, because a count of zero has already returned
                // above.
                if (itotalselect != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer crview = new ABM_6.Reports.Master.rptViewerCustomer();
                    crview.ReportPath = Program.oGlobal.RptPath;
                    crview.ParameterFieldCount = 3;
                    // Report parameter values are passed by position in this array. Slot 0 holds
                    // the machine id and slot 1 holds the copy type in the invoice path. The
                    // remaining eight slots stay null.
                    string[] pCompanyName = new string[10];
                    pCompanyName[0] = Program.oGlobal.MacId.ToString();
                    // Each slip type follows the same pattern. With preview off, the report goes
                    // straight to the printer through the static MyDirect_PrintToPrinter. With
                    // preview on, the viewer is shown with item[0] set to the machine id.
                    if (PrintFlag == "Challan")
                    {
                        crview.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                   
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, pCompanyName);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            crview.item[0] = Program.oGlobal.MacId.ToString();
                            crview.Show();
                        }
                    }
                    //Transport Challan Print
                    else if (PrintFlag == "Transport")
                    {
                        crview.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, pCompanyName);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            crview.item[0] = Program.oGlobal.MacId.ToString();
                            crview.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        // Packing slips use the same ChallanNew.rpt file as challans. They differ
                        // only in the PrintFlag stored with the inserted rows and in the parameter
                        // count passed when printing directly.
                        crview.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                           
                            // The packing slip passes a parameter count of 2, while the other
                            // slips pass 3.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, pCompanyName);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            crview.item[0] = Program.oGlobal.MacId.ToString();
                            crview.Show();
                        }
                    }
                    else
                    {
                        // One viewer or print job is opened per chosen template. The template and
                        // the copy type are matched by index i, so itemType must be at least as
                        // long as ReportNameInvoice.
                        for (int i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            // A new viewer is created for each template, so every preview opens in
                            // its own window and is not replaced by the next one.
                            crview = new ABM_6.Reports.Master.rptViewerCustomer();
                            crview.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            crview.ReportPath = Program.oGlobal.RptPath;
                            crview.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                pCompanyName[0] = Program.oGlobal.MacId.ToString();
                                // The same array is reused for each template. Slot 1 is
                                // overwritten with the copy type whose index matches the template.
                                pCompanyName[1] = itemType[i].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, pCompanyName);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                crview.item[0] = Program.oGlobal.MacId.ToString();
                                crview.item[1] = itemType[i].ToString();
                                crview.Show();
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
        /// The print routine used by the invoice button. It collects the ids of the ticked, visible
        /// rows, clears and refills the report table, and then prints or previews one report file.
        /// For invoices with the multi-type option it prints or previews one file per chosen
        /// template instead. PrintFlag must be "Invoice", "Challan", "Transport" or "Packing Slip".
        /// Any other value is treated as an invoice when the report file is chosen.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int iTotalRow = dataGridView1.Rows.Count;
                string InviceTypeOption = "";
                string ReportName = "";
                List<Int64> selList = new List<Int64>();
                for (int i = 0; i < iTotalRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Hidden rows stay ticked when a filter hides them. This check keeps
                        // filtered-out invoices from being printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The invoice id comes from the IM_Id column. The collected ids are
                            // later sent to the database one at a time, in grid order.
                            selList.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int itotalselect = selList.Count;
                if (itotalselect == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); return;
                }
                // The report table is cleared before it is refilled, so every print run starts
                // from an empty set of rows.
                int u = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objinvoice = new ABM6_Invoice.Defination.Invoice();
                // The initial value is replaced in every loop pass by 'Y' or 'N', depending on the
                // address tick box.
                char ChkAddress = 'T';

                // Only the exact INI value "T" turns on the copy-type dialog and the per-template
                // loop further down. Any other value prints a single report.
                InviceTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    //Open frmMultiInvoive Type 
                    if (InviceTypeOption.ToString() == "T")
                    {
                        // The dialog returns two arrays: item holds the chosen copy types and
                        // ReportNameInvoice holds the matching report names. Both are kept in form
                        // fields, so later calls without the dialog reuse them.
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvoiceType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmInvoiceType.ShowDialog();
                        itemType = frmInvoiceType.item;
                        ReportNameInvoice = frmInvoiceType.ReportNameInvoice;
                        // An empty selection from the type dialog cancels the print. By this point
                        // the report table has already been cleared.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }

                else
                {
                    // Challan, transport and packing slips always print a single "Original" copy.
                    // Invoices take one row per chosen copy type in the loop below.
                    Originaldup = "Original";
                }
                // Each selected invoice is copied into the report table through
                // InsertData_FromInvoice_ToRptInvoice. The report reads from that table, not from
                // the grid.
                for (int i = 0; i < itotalselect; i++)
                {
                    string WithRate = "";
                    long IMId = long.Parse(selList[i].ToString());
                    // WithRate stays empty unless rates are switched off for a challan or packing
                    // slip. Invoices and transport slips always pass an empty value.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            WithRate = "False";
                        }
                    }
                    // The address choice is read once per invoice and passed as 'Y' or 'N' with
                    // every insert for that invoice.
                    if (ChkWithAddress.Checked == true)
                    {
                        ChkAddress = 'Y';
                    }
                    else
                    {
                        ChkAddress = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // Each chosen copy type adds its own row set. For example, two types
                        // across three invoices insert six report row sets.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IMId, Originaldup, WithRate, PrintFlag, ChkAddress);

                        }
                    }

                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(IMId, Originaldup, WithRate, PrintFlag, ChkAddress);
                    }
                }
                // This viewer is set up below for the single-report case and for the first
                // template in the multi-type loop.
                ABM_6.Reports.Master.rptViewerCustomer crview = new ABM_6.Reports.Master.rptViewerCustomer();
                // Always true here, because a count of zero has already returned above.
                if (itotalselect != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        // Challan and packing slip both map to ChallanNew.rpt, and transport maps
                        // to Transport.rpt. ReportName is kept alongside crview.ReportName because
                        // the direct-print call takes the file name as a separate argument.
                        crview.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    //Transport Challan Print
                    else if (PrintFlag == "Transport")
                    {
                        crview.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        crview.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // The first chosen invoice template is set here. With the multi-type
                        // option every chosen template is printed or opened in turn below.
                        crview.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    // The report path and a parameter count of 3 are the same for every flag.
                    crview.ReportPath = Program.oGlobal.RptPath;
                    crview.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read only for invoices, from the same INI section, with a
                        // default of "F". Slip viewers leave it unset.
                        crview.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    string[] pCompanyName = new string[10];
                    // The machine id is passed as the first report parameter, so the report picks
                    // up only the rows inserted from this machine.
                    pCompanyName[0] = Program.oGlobal.MacId.ToString();
                    // This branch covers the multi-type invoice case. Templates and copy types are
                    // paired by index o, so template 0 prints with copy type 0, and so on.
                    if (PrintFlag == "Invoice" && InviceTypeOption.ToString() == "T")
                    {
                        // Each chosen report is printed or opened in turn, with the matching copy
                        // type passed as the second parameter.
                        for (int o = 0; o < ReportNameInvoice.Length; o++)
                        {
                            ReportName = ReportNameInvoice[o].ToString() + ".rpt";
                            // With preview off, each template is sent straight to the printer.
                            // Slot 1 of the parameter array is overwritten on each pass before the
                            // call.
                            if (chkPrintPreview.Checked == false)
                            {
                                pCompanyName[1] = itemType[o].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, pCompanyName);
                            }
                            else
                            {
                                // The first pass reuses the viewer already set up above. Later
                                // passes build a fresh viewer with the same path, parameter count
                                // and export flag. Example: two templates previewed open two
                                // viewer windows.
                                if (o > 0)
                                {
                                    crview = new ABM_6.Reports.Master.rptViewerCustomer();
                                    crview.ReportPath = Program.oGlobal.RptPath;
                                    crview.ParameterFieldCount = 3;
                                    crview.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                                }
                                crview.ReportName = ReportName;
                                crview.item[0] = Program.oGlobal.MacId.ToString();
                                crview.item[1] = itemType[o].ToString();
                                crview.Show();
                            }
                        }
                    }
                    else if (chkPrintPreview.Checked == false)
                    {
                        
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, pCompanyName);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        // The single-report preview passes only the machine id, and item[1] is
                        // left unset.
                        crview.item[0] = Program.oGlobal.MacId.ToString();
                        crview.Show();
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
        /// The amount-from box uses the shared numeric filter, so it accepts digits, backspace and
        /// one decimal point.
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
        /// The amount-to box uses the same filter as the amount-from box.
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
        /// Filters one key press for a decimal number box by setting e.Handled, which stops a
        /// rejected character from being added. Example: with "12" in the box, '.' is accepted;
        /// with "12.5" in the box, a second '.' is rejected. t is passed by ref but is only read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once a '.' is present, only digits and backspace (8) are accepted, which allows
                // a single decimal point. Pasted text is not filtered here.
                if (t.Text.Contains("."))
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
                    // Until a point has been typed, digits, backspace (8) and '.' are accepted,
                    // and every other character is blocked.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
        /// The grid is refilled on every change to the transport text, so each typed character runs
        /// a new fill.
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

        /// <summary>
        /// This handler has no body, so changing the invoice type combo box does nothing here.
        /// </summary>
        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds one text line per ticked, visible invoice from the SMS template in the INI file
        /// and writes each line to its own .csv file under the application's SMS folder. One
        /// "Success" message is shown after all the files are written, and only if at least one row
        /// was ticked.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                // Only visible ticked rows are sent, as in Read_InvoiceData_ToPrintNew.
                int rcount = dataGridView1.Rows.Count;
                string SelectId = "";
                int count = 0;
                for (int k = 0; k < rcount; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true && dataGridView1.Rows[k].Visible == true)
                    {

                        long xId = 0;
                        xId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                        // The ids are joined into a comma-separated list, for example 1,2,3, which
                        // is the form ReadAll_SelectedCustomerNum takes.
                        SelectId = SelectId + xId.ToString() + ",";
                        count++;
                    }
                }
                if (count > 0)
                {
                    // This drops the trailing comma, so three ids become "1,2,3". The check on
                    // count prevents Substring(0, -1) when nothing is ticked.
                    SelectId = SelectId.Substring(0, SelectId.Length - 1);
                }
                else
                {
                    SelectId = "";
                }
                List<ABM6_Account.Account> _lsta = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> _lstinvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelectId != "")
                {
                    // One call fills both lists: the invoices come back as the return value, and
                    // the matching accounts are filled into _lsta through the ref argument.
                    _lstinvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref _lsta, SelectId);
                    for (int i = 0; i < _lstinvoice.Count; i++)
                    {
                        //Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname
                        string smsdeffrmt = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template is read again for each invoice, because the loop below
                        // consumes MainMessage as it goes.
                        string MainMessage = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", @"SMS1", smsdeffrmt);
                        // Each file line is "mobile,message". Example: mobile 9800000000 with
                        // "Your bill no 12 ..." gives "9800000000,Your bill no 12 ...".
                        string MobMessage;
                        // _lsta is filled by the same call as _lstinvoice and is read by the same
                        // index, so the two lists must stay the same length and in the same order.
                        MobMessage = _lsta[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool IsLoop = true;
                        while (IsLoop == true)
                        {
                            string Sub;
                            // The template is consumed token by token: text up to the next '@' is
                            // copied, then the token up to the next space is replaced. A template
                            // with no '@' at all is copied whole.
                            int secInd = MainMessage.IndexOf('@');
                            // No '@' left means the rest of the template is copied as is and the
                            // line is finished.
                            if (secInd < 0)
                            {
                                MobMessage = MobMessage + MainMessage;
                                break;
                            }
                            Sub = MainMessage.Substring(0, secInd);
                            MobMessage = MobMessage + Sub;
                            MainMessage = MainMessage.Substring(secInd);
                            // A token is only recognised when a space follows it, so "@Invno," or
                            // a token at the very end of the template (other than @Cmpname) is not
                            // matched. An unmatched token is copied as it stands.
                            int getspaceindex = MainMessage.IndexOf(" ");
                            if ((getspaceindex > 0))
                            {
                                Sub = MainMessage.Substring(0, getspaceindex);
                                // Placeholder names are matched exactly and are case sensitive:
                                // "@Invno", "@Invdate", "@invamt" (lower-case i) and "@Cmpname".
                                if (Sub == @"@Invno")
                                {
                                    MobMessage = MobMessage + _lstinvoice[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    MainMessage = MainMessage.Substring(getspaceindex);
                                }
                                else if (Sub == "@Invdate")
                                {
                                    // ToShortDateString formats the date with the current culture,
                                    // so the date shown in the message depends on the machine's
                                    // regional settings.
                                    MobMessage = MobMessage + _lstinvoice[i].Date__IM_Date.ToShortDateString() + " ";
                                    MainMessage = MainMessage.Substring(getspaceindex);
                                }
                                else if (Sub == "@invamt")
                                {
                                    MobMessage = MobMessage + _lstinvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    MainMessage = MainMessage.Substring(getspaceindex);
                                }
                                else if (Sub == "@Cmpname")
                                {
                                    MobMessage = MobMessage + Program.CmpName.ToString() + " ";
                                    MainMessage = MainMessage.Substring(getspaceindex);
                                }
                                else
                                {
                                    // An unknown token such as "@Due" is copied unchanged. The
                                    // loop then moves past it to the following space.
                                    MobMessage = MobMessage + Sub;
                                    MainMessage = MainMessage.Substring(getspaceindex);
                                }
                                // @Cmpname followed by a space is substituted above; as the whole
                                // remaining text it is substituted here. Example: "Due
                                // @Cmpname" becomes "Due " plus the company name.
                                if (MainMessage == @"@Cmpname")
                                {
                                    MainMessage = "";
                                    MobMessage = MobMessage + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (MainMessage == @"@Cmpname")
                                {
                                    MainMessage = "";
                                    MobMessage = MobMessage + Program.CmpName.ToString();
                                }
                                else
                                {
                                    MobMessage = MobMessage + MainMessage;
                                    MainMessage = "";
                                }
                            }
                            // The loop ends once no '@' remains. Every branch above must therefore
                            // shorten MainMessage, or the loop never ends.
                            IsLoop = MainMessage.Contains("@");
                        }

                        // BaseDirectory is the folder the application runs from, so the SMS folder
                        // sits next to the program files.
                        string AppDirectory = AppDomain.CurrentDomain.BaseDirectory;
                        // Outbox is created only together with SMS on the first run. If SMS
                        // already exists without Outbox, it is not created here. The file itself
                        // is written to the SMS folder, not to Outbox.
                        if (!System.IO.Directory.Exists(AppDirectory + @"\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(AppDirectory + @"\SMS");
                            if (!System.IO.Directory.Exists(AppDirectory + @"\SMS\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(AppDirectory + @"\SMS\Outbox");
                            }
                        }
                        string CurrentDateTime;
                        // The stamp is yyyyMMdd_HHmmss, for example 20240105_093007. Two files for
                        // the same invoice number within one second share a name, and
                        // FileMode.Create overwrites the earlier one.
                        CurrentDateTime = (DateTime.Now.Date.Year) + (DateTime.Now.Date.Month).ToString("00") + (DateTime.Now.Date.Day).ToString("00") + "_" + (DateTime.Now.Hour).ToString("00") + (DateTime.Now.Minute).ToString("00") + (DateTime.Now.Second).ToString("00");
                        string FileName;
                        // BaseDirectory normally ends with a separator, so "SMS\" is appended
                        // without a leading backslash.
                        FileName = AppDirectory + @"SMS\" + Program.CmpCode.ToString() + "_" + CurrentDateTime + "_" + _lstinvoice[i].InvNo__IM_InvNo.ToString() + ".csv";
                       System.IO.FileStream xxfs;
                        System.IO.StreamWriter xxsw;
                       // FileMode.Create makes a new file or empties an existing one of the same
                       // name. Closing the StreamWriter flushes the line and also closes the
                       // underlying FileStream.
                       xxfs = new System.IO.FileStream(FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        xxsw = new System.IO.StreamWriter(xxfs);
                        xxsw.WriteLine(MobMessage);
                        xxsw.Close();
                        
                    }
                    // This message is shown once after all the files are written, not once per
                    // invoice.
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
        /// The payment-days box takes whole numbers only: digits and backspace (8). Unlike the
        /// amount boxes, it blocks '.'.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This handler has no body, so changes to the payment-days text do not refill the grid.
        /// </summary>
        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The try block is empty, so key presses in the grid are not handled here.
        /// </summary>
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
        #endregion

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refiltered only when FilterFlag is "T". This avoids refills while
                // the combo boxes are being set up.
                if (this.FilterFlag == "T")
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

        /// <summary>
        /// This handler follows the same FilterFlag rule as the cash/credit combo box: it refills
        /// the grid only when the flag is "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the invoice id and its current IM_Id and IM_RcvdChallan values to
        /// Update_challan_RcvdFlag, then reloads the grid through Update_FillGV. The invoice comes
        /// either from exactly one ticked row or from the focused row, depending on the global
        /// CurrentRowFlag.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int SelectCount = 0;
                // When CurrentRowFlag is "T", the record comes from exactly one ticked row.
                // Otherwise the focused row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // This two-argument overload of Get_Selected_Invoices fills SelectCount with
                    // the number of ticked rows and GvId with an id, both through ref.
                    Get_Selected_Invoices(ref SelectCount, ref GvId);
                    if ((SelectCount > 1) || (SelectCount == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        GvId = 0; // in case of no row is selected then GvId value set to zero  
                        // After the warning, every tick is cleared, so the user has to tick a
                        // single row again.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // The current cell is moved to the tick-box column of the focused row, so
                        // the next Space or click lands on its tick box.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no focused row, the method returns without a message or an update.
                    if (this.dataGridView1.CurrentRow == null) { return; }
                    else if ((this.dataGridView1.Rows.Count - 1) != (this.dataGridView1.CurrentRow.Index)) // Bottom Blank Row contain no value 
                    {
                        intRow = this.dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else { return; }
                }
                // In the ticked-row path, intRow is not set in the lines shown here, so the flag
                // is read from whatever row intRow last pointed at.
                string rcvdchallan = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                // The flag's current grid value is passed along with the invoice id. The grid is
                // reloaded afterwards, so the new value shows up from the database.
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, rcvdchallan);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                // GvId is reset to 0 after the update, so a later action does not reuse this
                // invoice id.
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // This follows the same pattern as the amount check: at most one '-' may be typed,
                // anywhere in the number.
                if ((txtInvoiceNo.Text.Contains("-")) == true)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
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

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip text is set again on every hover. Setting it again only replaces the
                // same text.
                this.DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Updates the agent commission percentage for every ticked, visible invoice, after the
        /// user confirms. It then writes the same value into the matching grid cells and resets the
        /// percentage box to "0".
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = this.dataGridView1.CurrentRow;
                // intRow is updated only when the grid has a focused row. Otherwise it keeps its
                // previous value.
                if (dr != null) { intRow = dr.Index; }
                // Only an empty box is refused. The value "0", which this handler leaves behind
                // after an update, passes the check.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string SelectId = "";
                int count = 0;
                // The one-argument overload returns the ticked ids as a single string and sets
                // count through ref.
                SelectId = Get_Selected_Invoices(ref count);
                if (count > 0)
                {
                    switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            double Per = 0;
                            Per = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                            Program.ObjInvoiceDL.Update_AgentComm(SelectId, Per);
                            MessageBox.Show("Update Record Saved Successfully .");
                            // The loop stops at Count - 1 to skip the placeholder row. Only
                            // visible ticked rows are updated, mirroring the ids sent to
                            // Update_AgentComm.
                            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                            {
                                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                {
                                    if (dataGridView1.Rows[i].Visible == true)
                                    {
                                        // The grid cell is given the typed text directly, so the
                                        // new value shows without reloading the grid.
                                        dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                    }
                                }
                            }
                            // The box is reset to "0" only after a confirmed update. Choosing No
                            // leaves the typed value in place.
                            this.txtAgnetCommPer.Text = "0";
                            break;
                        case DialogResult.No:
                            break;
                    }

                }
                else
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); return;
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
        /// The commission box accepts digits, backspace (8) and '.'. It does not check for an
        /// existing point the way KeyPressValidation does.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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

        /// <summary>
        /// This handler has no body, so clicking the label does nothing.
        /// </summary>
        private void label11_Click(object sender, EventArgs e)
        {

        }
    }
}
