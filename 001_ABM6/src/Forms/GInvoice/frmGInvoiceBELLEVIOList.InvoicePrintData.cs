/*
 * Holds the invoice list form's handlers for picking a city, filtering the grid, printing
 * invoices, challans, transport and packing slips, writing due-bill SMS files and marking challans
 * as received. Invoices are chosen by ticking column 0 of dataGridView1, and the IM_Id column of
 * each ticked row supplies the invoice id. The print methods call Delete_rpt_invoice(0), insert
 * report rows per invoice through InsertData_FromInvoice_ToRptInvoice, and then either print
 * straight to the printer or open a rptViewerCustomer, with the machine id as the first report
 * parameter. The form fields itemType and ReportNameInvoice are filled as parallel arrays before
 * the inserts and read again when reports are chosen, while intRow, GvId and FilterFlag carry
 * state between handlers. Most handlers catch any exception, show it in a message box and write it
 * to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using System.Reflection;
using ABM6_Invoice;
using ABM6_Account;
using System.IO;

namespace ABM_6.Forms.GInvoice
{    
    public partial class frmGInvoiceBELLEVIOList : Form
    {
        /// <summary>
        /// Any key pressed in the city box opens a modal pick list built from keyword group 2,
        /// copies the chosen item's text into txtCity and moves focus on. A null SelItem would
        /// throw on item.Text and end in the catch block, leaving txtCity unchanged.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList frmListForm = new MDI.frmList();
                Weldano.AmisysItem item;

                frmListForm.strKeyCode = "City";
                frmListForm.Text = "City";
                // The key number 2 here and the argument 2 to FillList below refer to the same
                // keyword group, so both must change together.
                frmListForm.intKeyNo = 2;               
                // Key values 65 to 90 are the key codes for A to Z, so a letter key hands that
                // letter to the list as InputText; any other key opens the list with no input
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmListForm.InputText = e.KeyCode.ToString(); 
                }
                List<ABM6_Item.Keyword> Plst = new List<ABM6_Item.Keyword>();
                Plst = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> ListGlPg = new List<Weldano.AmisysItem>();
                for (int i = 0; i < Plst.Count; i++)
                {
                    // Each list entry takes the keyword value as its first argument and the group
                    // number as its second.
                    ListGlPg.Add(new Weldano.AmisysItem(Plst[i].KeyValue__Z_KeyValue, Plst[i].GrpNo__Z_GrpNo));
                }
                frmListForm.Myitems = ListGlPg;
                // The list is placed relative to the gbWork group box: 710 pixels to the right of
                // it and 30 pixels above it.
                frmListForm.X_Axis = gbWork.Location.X + 710;
                frmListForm.Y_Axis = gbWork.Location.Y - 30;
                frmListForm.W_Width = 300;
                frmListForm.H_Height = 350;
                // ShowDialog blocks until the list closes, which is why SelItem can be read on the
                // next line.
                frmListForm.ShowDialog();
                item = frmListForm.SelItem; 
                txtCity.Text = item.Text;

                // The TAB keystroke moves focus to the next control once a city has been filled
                // in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~ method() : message Source : source";
                // it is shown to the user and then written to the exception log. The other catch
                // blocks in this form build and report it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
               
        /// <summary>
        /// Prints the ticked invoices and then unticks select-all and clears column 0 in every row,
        /// so the next print starts with nothing selected. The clearing also runs when nothing was
        /// ticked, because the print method returns early rather than throwing, and it catches its
        /// own exceptions.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int TotalCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int r = 0; r < TotalCount; r++)
                {
                    // Writing 0 makes Convert.ToBoolean read the cell as false in the print and
                    // SMS loops.
                    dataGridView1[0, r].Value = 0;
                   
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
        /// A variant of Read_InvoiceData_ToPrintNew. It also stores the current row index in
        /// intRow, counts ticked rows whether or not they are visible, and for invoices gives each
        /// chosen report its own viewer in both preview and direct printing.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int TotalCount = dataGridView1.Rows.Count;
                string iniDoc = string.Empty;
                string ReportName = "";
                List<long> Pinvoice = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();

                // With no current row, dr.Index throws and the catch block ends the method before
                // anything is printed.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                for (int r = 0; r < TotalCount; r++)
                {
                    // Convert.ToBoolean reads a null cell as false, and the value 0 written by
                    // btnInvoiceNew_Click also converts to false.
                    if (Convert.ToBoolean(dataGridView1[0, r].Value) == true)
                    {
                        // The IM_Id cell must hold a number; a null value throws on ToString and a
                        // non-numeric one throws in long.Parse.
                        Pinvoice.Add(long.Parse(dataGridView1["IM_Id", r].Value.ToString()));                     
                    }
                }
                int noi = Pinvoice.Count;
                if (noi == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                // Called once per print run, before the per-invoice inserts, with 0 as its
                // argument.
                int rtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oItem = new ABM6_Invoice.Defination.Invoice();
                char chkFlag = 'T';
                // When the InvTypeOption key in the DBSalesGInvoiceList section of the company INI
                // file is "T", the user picks several copy types and reports in a dialog; any
                // other value, including the default empty string, takes one type and report from
                // cmbInvoiceType.
                iniDoc = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (iniDoc.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew frmObj = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmObj.ShowDialog();
                        itemType = frmObj.item;
                        ReportNameInvoice = frmObj.ReportNameInvoice;
                        // An empty selection in the dialog stops the print here, after
                        // Delete_rpt_invoice has already run but before any rows are inserted.
                        if (itemType.Length == 0)
                        {
                            return;

                        }
                    }
                    else
                    {
                        // The combo item's Text is used as the copy type and its Text2 as the
                        // report file name without the ".rpt" extension.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    // Challan, transport and packing slip prints insert each invoice once with the
                    // copy type "Original".
                    Originaldup = "Original";
                }

               

                
                for (int r = 0; r < noi; r++)
                {
                    // withRate stays empty unless this is a challan or packing slip print with
                    // chkwithRate unticked, in which case "False" is passed.
                    string withRate = "";
                    long InvId = long.Parse(Pinvoice[r].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            withRate = "False";
                        }
                    }
                    // The address flag is 'Y' or 'N' from the checkbox, so the starting value 'T'
                    // never reaches the insert.
                    if (ChkWithAddress.Checked == true)
                    {
                        chkFlag = 'Y';
                    }
                    else
                    {
                        chkFlag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // One row is inserted per invoice per copy type: for example, 2 ticked
                        // invoices with 3 chosen types give 6 inserts.
                        for (int o = 0; o < itemType.Length; o++)
                        {
                            Originaldup = itemType[o].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId, Originaldup, withRate, PrintFlag, chkFlag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId, Originaldup, withRate, PrintFlag, chkFlag);
                    }
                }

                // noi is at least 1 here, because the method has already returned when no invoice
                // was ticked.
                if (noi != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer rptForm = new Reports.Master.rptViewerCustomer();
                    rptForm.ReportPath = Program.oGlobal.RptPath;
                    rptForm.ParameterFieldCount = 3;
                    // Only the first entry is set here, with the machine id; the invoice branch
                    // also sets the second entry to the copy type.
                    string[] parArray = new string[10];
                    parArray[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        rptForm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, parArray);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptForm.item[0] = Program.oGlobal.MacId.ToString();
                            rptForm.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptForm.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, parArray);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptForm.item[0] = Program.oGlobal.MacId.ToString();
                            rptForm.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptForm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // Uses the same report as the challan print, but direct printing
                            // passes 2 as the parameter count where the challan passes 3.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, parArray);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptForm.item[0] = Program.oGlobal.MacId.ToString();
                            rptForm.Show();
                        }
                    }
                    else
                    {
                        // ReportNameInvoice[o] is paired with itemType[o], so both arrays must
                        // have the same length; a shorter itemType throws
                        // IndexOutOfRangeException, which the catch block reports.
                        for (int o = 0; ReportNameInvoice.Length > o; o++)
                        {
                            rptForm = new Reports.Master.rptViewerCustomer();
                            rptForm.ReportName = ReportNameInvoice[o].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[o].ToString() + ".rpt";
                            rptForm.ReportPath = Program.oGlobal.RptPath;
                            rptForm.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                parArray[0] = Program.oGlobal.MacId.ToString();
                                parArray[1] = itemType[o].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, parArray);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                rptForm.item[0] = Program.oGlobal.MacId.ToString();
                                rptForm.item[1] = itemType[o].ToString();
                                rptForm.Show();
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
        /// Prints the ticked, visible invoices as invoices, challans, transport slips or packing
        /// slips according to PrintFlag. It fills the report rows first, then picks the report
        /// file, and finally prints directly or opens a preview depending on chkPrintPreview. With
        /// InvTypeOption "T" and an invoice print, each chosen report is handled in turn with its
        /// own copy type.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int TotalCount = dataGridView1.Rows.Count;
                string iniDoc = string.Empty;
                string ReportName = "";
                List<long> Pinvoice = new List<long>();
                for (int r = 0; r < TotalCount; r++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, r].Value) == true)
                    {
                        // Rows hidden by the grid filters are left out even when they are still
                        // ticked.
                        if (dataGridView1.Rows[r].Visible == true)
                        {
                            Pinvoice.Add(long.Parse(dataGridView1["IM_Id", r].Value.ToString()));
                        }
                    }
                }
                int noi = Pinvoice.Count;
                if (noi == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Called once per print run, before the inserts below, with 0 as its argument.
                int rtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice oItem = new ABM6_Invoice.Defination.Invoice();
                char chkFlag = 'T';
                iniDoc = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (iniDoc.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew frmObj = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmObj.ShowDialog();
                        itemType = frmObj.item;
                        ReportNameInvoice = frmObj.ReportNameInvoice;
                        // Leaving the dialog with no copy type chosen cancels the print before any
                        // rows are inserted.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the multi-type option one copy type and one report come from the
                        // combo, stored as one-element arrays so that the loops below handle both
                        // cases alike.
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int r = 0; r < noi; r++)
                {
                    string withRate = "";
                    long InvId = long.Parse(Pinvoice[r].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            withRate = "False";
                        }
                    }
                    if (ChkWithAddress.Checked == true)
                    {
                        chkFlag = 'Y';
                    }
                    else
                    {
                        chkFlag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        for (int o = 0; o < itemType.Length; o++)
                        {
                            // For example, 2 ticked invoices with the types "Original" and
                            // "Duplicate" give 4 inserts, one per invoice and type.
                            Originaldup = itemType[o].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId, Originaldup, withRate, PrintFlag, chkFlag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId, Originaldup, withRate, PrintFlag, chkFlag);
                    }
                }

                // Created before the report is known; the code below sets its report name, path,
                // parameter count and, for invoices, the export flag, and the multi-type loop
                // reuses it for its first report.
                ABM_6.Reports.Master.rptViewerCustomer rptForm = new Reports.Master.rptViewerCustomer();

                if (noi != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        rptForm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";                       
                    }                   
                    else if (PrintFlag == "Transport")
                    {
                        rptForm.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";                       
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptForm.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";                       
                    }
                    else
                    {
                        // The first chosen report is set here. With the multi-type option every
                        // chosen report is printed or opened in turn below.
                        rptForm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";                       
                    }
                    rptForm.ReportPath = Program.oGlobal.RptPath;
                    rptForm.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // The ExportFlag key is read from the same INI section with "F" as its
                        // default, and only invoice prints set it.
                        rptForm.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");                      
                    }


                    // Only the first entry is filled for every print; the multi-type loop also
                    // overwrites the second entry with each copy type in turn.
                    string[] parArray = new string[10];
                    parArray[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Invoice" && iniDoc.ToString() == "T")
                    {
                        // Each chosen report is printed or opened in turn, with the matching copy
                        // type passed as the second parameter.
                        for (int o = 0; o < ReportNameInvoice.Length; o++)
                        {
                            ReportName = ReportNameInvoice[o].ToString() + ".rpt";
                            // For direct printing the same parameter array is reused, so each
                            // report gets the copy type at the same index as its name.
                            if (chkPrintPreview.Checked == false)
                            {
                                parArray[1] = itemType[o].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, parArray);
                            }
                            else
                            {
                                // The first report uses the viewer set up above; each later one
                                // gets a new viewer with the same path, parameter count and export
                                // flag, so every preview opens in its own window.
                                if (o > 0)
                                {
                                    rptForm = new Reports.Master.rptViewerCustomer();
                                    rptForm.ReportPath = Program.oGlobal.RptPath;
                                    rptForm.ParameterFieldCount = 3;
                                    rptForm.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                                }
                                rptForm.ReportName = ReportName;
                                rptForm.item[0] = Program.oGlobal.MacId.ToString();
                                rptForm.item[1] = itemType[o].ToString();
                                rptForm.Show();
                            }
                        }
                    }
                    else if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, parArray);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        // Show is not modal, so the method ends while the preview stays open.
                        rptForm.item[0] = Program.oGlobal.MacId.ToString();
                        rptForm.Show();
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
        /// Restricts the lower amount bound to digits, backspace and at most one decimal point.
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
        /// The upper amount bound uses the same key rules as the lower bound.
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
        /// Accepts digits (character codes 48 to 57) and backspace (8), and accepts '.' (46) only
        /// while the box does not already contain a '.'. Setting Handled to true drops the key, so
        /// in "12.5" a second '.' is rejected while "12.55" can still be typed; any other
        /// character, including '-', is blocked.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if (!(e.KeyChar >= 48 && e.KeyChar <= 57) && e.KeyChar != (char)8)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if (!(e.KeyChar >= 48 && e.KeyChar <= 57) && e.KeyChar != (char)8 && e.KeyChar != (char)46)
                        e.Handled = true;
                    else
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
        /// The grid is refilled on every change to the transport text, so each keystroke reruns the
        /// filter.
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
        /// Runs the print chosen in cmbPrintList. The current row index is stored in intRow first;
        /// with no current row, dr.Index throws and the catch block ends the method before anything
        /// prints. Names not listed fall through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();

                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string Print = cmbPrintList.Text.ToString();
                if (Print == "Invoice")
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
                else if (Print == "InvoiceList" || Print == "CustomerWiseSummary" || Print == "AgentWiseSummary")
                {
                }
                else if (Print == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (Print == "Cust Due List")
                {
                    // "Cust Due List" and "CustWise Outstanding" both go to the same handler.
                    btnInvoiceList1_Click(sender, e);

                }
                else if (Print == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);

                }
                else if (Print == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);

                }
                else if (Print == "Transport")
                {
                    btnTransport_Click(sender, e);

                }
                else if (Print == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);

                }
                else if (Print == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (Print == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (Print == "AgentWise CustList")
                {
                    // "AgentWise CustList" and "Agent Summary" both run the same print.
                    Print_AgentWiseCustSumary();
                   
                }
                else if (Print == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (Print == "Delivery Challan New" || Print == "Packing Slip New")
                {
                    Print_DelivaryChallan();
                }
                else if (Print == "Export Sales")
                {
                    // "Export Sales" only shows a message; nothing is printed.
                    MessageBox.Show("New function to be created...");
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
        /// Writes one CSV file per ticked invoice, holding a single line made of the customer's
        /// first mobile number, a comma and the SMS text built from a template. Ticked rows count
        /// whether visible or not. Nothing is written and no message is shown when no row is
        /// ticked.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int TotalCount = dataGridView1.Rows.Count;
                string InvId = "";
                int cntRec = 0;
                for (int r = 0; r < TotalCount; r++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, r].Value) == true)
                    {
                        long id = 0;
                        id = long.Parse(dataGridView1["IM_Id", r].Value.ToString());
                        // Ids are joined with a trailing comma, for example "12,15,", which the
                        // Substring below trims to "12,15".
                        InvId = InvId + id.ToString() + ",";
                        cntRec++;
                    }
                }
                if (cntRec > 0)
                {
                    InvId = InvId.Substring(0, InvId.Length - 1);
                }
                else
                {
                    InvId = "";
                }

                List<ABM6_Account.Account> oAccountCol = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> oItemCol = new List<ABM6_Invoice.Defination.Invoice>();

                if (InvId != "")
                {
                    // oAccountCol is filled through the ref argument and read at the same index as
                    // oItemCol, so entry i of both lists must belong to the same invoice; a
                    // shorter account list throws in the loop.
                    oItemCol = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref oAccountCol, InvId);

                    for (int i = 0; i < oItemCol.Count; i++)
                    {
                        // The default template is used only when the SMS1 key in the SMS section
                        // of the company INI file is missing.
                        string DefaultSms = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string SMSFormat = "";


                        SMSFormat = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", DefaultSms);

                        // Each file line starts with the mobile number and a comma, and the
                        // message text follows.
                        string SendSMS = oAccountCol[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool rtnFlag = SMSFormat.Contains("@");
                        // The SMS template is consumed left to right: text before each "@" is
                        // copied as is, then the token up to the next space is swapped for a
                        // value. The loop stops once no "@" is left in the remaining template, and
                        // a template without any "@" is sent as it stands.
                        for (int a = 0; rtnFlag; a++)
                        {
                            string SMSFormat1 = "";

                            // The text before the "@" is copied unchanged, for example "Your bill
                            // no " from the default template.
                            int IndexLEN = SMSFormat.IndexOf("@");
                            SMSFormat1 = SMSFormat.Substring(0, IndexLEN);
                            SendSMS = SendSMS + SMSFormat1;

                            SMSFormat = SMSFormat.Substring(IndexLEN);

                            // A placeholder ends at the next space; with the default template the
                            // first token is "@Invno", which is replaced by the invoice number
                            // plus a space, and the rest " dated @Invdate ..." is kept for the
                            // next pass.
                            int IndexCmp = SMSFormat.IndexOf(" ");
                            if (IndexCmp > 0)
                            {
                                SMSFormat1 = SMSFormat.Substring(0, IndexCmp);

                                if (SMSFormat1 == "@Invno")
                                {
                                    SendSMS = SendSMS + oItemCol[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMSFormat = SMSFormat.Substring(IndexCmp);
                                }
                                else if (SMSFormat1 == "@Invdate")
                                {
                                    // The date is written with ToShortDateString, so its format
                                    // follows the current culture.
                                    SendSMS = SendSMS + oItemCol[i].Date__IM_Date.ToShortDateString() + " ";
                                    SMSFormat = SMSFormat.Substring(IndexCmp);
                                }
                                else if (SMSFormat1 == "@invamt")
                                {
                                    SendSMS = SendSMS + oItemCol[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSFormat = SMSFormat.Substring(IndexCmp);
                                }

                                if (SMSFormat == "@Cmpname")
                                {
                                    SMSFormat = "";
                                    SendSMS = SendSMS + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, the rest is the last word of the template;
                                // "@Cmpname" there becomes the company name and empties the
                                // template so the loop ends.
                                if (SMSFormat == "@Cmpname")
                                {
                                    SMSFormat = "";
                                    SendSMS = SendSMS + Program.CmpName.ToString();
                                }

                            }

                            // A word that is not a known placeholder is kept as plain text,
                            // starting with its "@".
                            if (SMSFormat.StartsWith("@"))
                            {
                                SendSMS = SendSMS + "@";
                                SMSFormat = SMSFormat.Substring(1);
                            }
                            // Every pass removes at least the leading "@" from the remaining
                            // template, or replaces its token, so the loop always ends.
                            rtnFlag = SMSFormat.Contains("@");
                        }
                        // Whatever follows the last placeholder is appended here; with the default
                        // template nothing is left once "@Cmpname" has been replaced.
                        SendSMS = SendSMS + SMSFormat;
                        string path = AppDomain.CurrentDomain.BaseDirectory;
                        // The SMS folder and its Outbox subfolder are created under the
                        // application's base directory; the CSV files are written straight into
                        // the SMS folder.
                        if (!Directory.Exists(path + "\\SMS"))
                        {
                            Directory.CreateDirectory(path + "\\SMS");
                            if (!Directory.Exists(path + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(path + "\\SMS\\Outbox");
                            }
                        }
                        // The date is built as year, two-digit month and two-digit day, and the
                        // time as "_" plus two-digit hour, minute and second, so 9:05:07 gives
                        // "_090507".
                        string currDate = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00");
                        string currTime = "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // Two invoices with the same InvNo written within the same second get the
                        // same name, and FileMode.Create overwrites the earlier file.
                        string path1 = path + "SMS\\" + Program.CmpCode.ToString() + "_" + currDate + currTime + "_" + oItemCol[i].InvNo__IM_InvNo.ToString() + ".csv";
                        FileStream fs = new FileStream(path1, FileMode.Create, FileAccess.Write);
                        StreamWriter stream = new StreamWriter(fs);
                        stream.WriteLine(SendSMS);
                        // Closing the writer flushes the line and also closes the underlying
                        // FileStream.
                        stream.Close();
                    }
                    // Shown once after all files are written, even when the query returned no
                    // invoices.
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
        /// Payment days accept only digits and backspace, so no sign or decimal point can be typed.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (!(e.KeyChar >= 48 && e.KeyChar <= 57) && e.KeyChar != (char)8)
                    e.Handled = true;
                else
                    e.Handled = false;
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
        /// The grid is refilled only while FilterFlag is "T", so changes made while it has another
        /// value do not trigger a reload.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Follows the same FilterFlag rule as the cash/credit filter.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the IM_RcvdChallan value of one invoice to Update_challan_RcvdFlag and refreshes
        /// the grid. When CurrentRowFlag is "T" the invoice must be the only ticked one; otherwise
        /// the current row is used.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int cntChkSlsRtn = 0;
                int r = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices returns the ticked count and the selected id through
                    // its ref arguments.
                    Get_Selected_Invoices(ref cntChkSlsRtn, ref GvId);
                    // Zero or several ticked rows are refused: every row is unticked and focus
                    // returns to column 0 of the current row.
                    if (cntChkSlsRtn > 1 || cntChkSlsRtn == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (r = 0; r < dataGridView1.Rows.Count; r++)
                        {
                            dataGridView1[0, r].Value = 0;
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

                    // The last row of the grid is never updated from the current-row path.
                    if ((dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                        return;

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                // In the ticked-row mode intRow is not assigned in this method, so the flag is
                // read from the row index last stored in intRow.
                string flag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, flag);

                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
               

                // GvId is reset so a later call does not reuse this invoice id.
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
        /// Invoice numbers accept digits, backspace and one '-' (character code 45); once the text
        /// holds a '-', for example "12-", another '-' is rejected.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
           
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if (!(e.KeyChar >= 48 && e.KeyChar <= 57) && e.KeyChar != (char)8)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if (!(e.KeyChar >= 48 && e.KeyChar <= 57) && e.KeyChar != (char)8 && e.KeyChar != (char)45)
                        e.Handled = true;
                    else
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
