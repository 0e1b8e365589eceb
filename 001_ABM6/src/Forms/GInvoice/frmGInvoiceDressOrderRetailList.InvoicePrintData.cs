/*
 * Provides the event handlers for the invoice list form: a City lookup popup, the printing of
 * invoices, challans, packing slips and transport slips, numeric key filters, filter refreshes,
 * writing SMS text files, and updating a challan's received flag. The print paths first gather the
 * IM_Id of each checked grid row, then call Delete_rpt_invoice(0) before inserting rows for each
 * invoice through InsertData_FromInvoice_ToRptInvoice. After that they either send a .rpt report
 * straight to the printer or open a viewer, passing the machine id as the first parameter. The
 * handlers share form fields: itemType, ReportNameInvoice and Originaldup hold the chosen copy
 * types and report names, intRow and GvId hold the row being acted on, and LogMessage holds the
 * error text. Each handler catches its own exceptions, shows them in a message box and writes them
 * to the exception log, so no error leaves a handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using Weldano;
using ABM_6.Reports.Master;
using ABM_6.Reports;
using System.IO;
using ExcelApp = Microsoft.Office.Interop.Excel;
using ABM_6.Forms.Invoice;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderRetailList : Form
    {
        #region Events...
        #region LookUp
        /// <summary>
        /// Opens the frmList popup filled with keyword group 2 and copies the picked item's text
        /// into txtCity. A letter key pressed in the box is passed on so the popup starts with that
        /// letter already typed.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem rt;
                ABM_6.MDI.frmList ObjList = new MDI.frmList();
                ObjList.strKeyCode = "City";
                ObjList.Text = "City";
                ObjList.intKeyNo = 2;
                // Key values 65 to 90 are the A to Z keys, and KeyCode.ToString() for them is the
                // single letter, so pressing C passes "C" as the popup's starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword>KeytList = new List<ABM6_Item.Keyword>();
                // Group 2 matches intKeyNo = 2 on the popup, and the list returned here replaces
                // the empty list created on the line above.
                KeytList = Program.ObjKeywordDL.FillList(2);
                var list=new List<Weldano.AmisysItem>();
                for (int i = 0; i < KeytList.Count; i++)
                {
                    // Each keyword becomes an AmisysItem whose text is its KeyValue and whose
                    // number is its GrpNo; Convert.ToInt64 throws on a non-numeric GrpNo, and that
                    // ends in the catch with no popup shown.
                    list.Add(new AmisysItem(KeytList[i].KeyValue__Z_KeyValue, Convert.ToInt64(KeytList[i].GrpNo__Z_GrpNo)));
                }
                ObjList.Myitems =list;
                // The popup is placed 710 pixels right of and 30 pixels above the gbWork group box
                // and is sized 300 by 350.
                ObjList.X_Axis = gbWork.Location.X+710;
                ObjList.Y_Axis = gbWork.Location.Y- 30;
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;
                // ShowDialog blocks until the popup closes, so SelItem is read only after the user
                // has chosen.
                ObjList.ShowDialog();
                rt = ObjList.SelItem;
                this.txtCity.Text = rt.Text;
                // Sending TAB moves focus to the next control once the city has been filled in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // The error text has the form "Err ~ form ~ method() : message Source : source";
                // it is shown to the user and written to the exception log, and the same pattern
                // closes every handler in this form.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Buttons....
        /// <summary>
        /// Prints the checked invoices through Read_InvoiceData_ToPrintNew("Invoice"), then clears
        /// select-all and every row checkbox so the next print starts with nothing selected. The
        /// clearing runs even when the print returned early because nothing was checked.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rc = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rc; i++)
                {
                    // Column 0 is the selection checkbox; writing 0 unchecks it, because the print
                    // paths read it with Convert.ToBoolean and 0 converts to false.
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
        /// A variant of Read_InvoiceData_ToPrintNew with three differences: it stores the current
        /// row index in intRow, it also counts checked rows that are hidden, and for invoices it
        /// prints or previews one report for each chosen copy type, passing that type as the second
        /// report parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int rc = dataGridView1.Rows.Count;
                string multiinvoice = "";
                string ReportName = "";

                List<Int64> Imid = new List<Int64>();
                DataGridViewRow sr = new DataGridViewRow();
                // When the grid has no current row, sr is null and sr.Index throws, so the method
                // goes straight to the catch and prints nothing.
                sr = dataGridView1.CurrentRow;
                intRow = sr.Index;
                for (int i = 0; i < rc; i++)
                {
                    // Convert.ToBoolean returns false for a null cell, so a checkbox that has
                    // never been touched counts as unchecked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Imid.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int rc1 = Imid.Count;
                if (rc1 == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Runs only after the empty-selection check, so pressing print with nothing
                // checked leaves the existing rpt_invoice rows untouched.
                int cnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char NewFlag = 'T';
                // When InvTypeOption in the company INI section DBSalesGInvoiceList is "T", the
                // user picks several copy types in a dialog; any other value, including the ""
                // default, takes the single type from cmbInvoiceType.
                multiinvoice = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {                  
                    if (multiinvoice.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew Obj = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        // The dialog returns item (copy labels) and ReportNameInvoice (report base
                        // names); later loops pair itemType[s] with ReportNameInvoice[s], so the
                        // two arrays must line up by index. If none is picked the method returns,
                        // but the staging table has already been cleared.
                        Obj.ShowDialog();
                        itemType = Obj.item;
                        ReportNameInvoice = Obj.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {                           
                            return;
                        }
                    }
                    else
                    {
                        // In single-type mode the combo item's Text is the copy label and Text2 is
                        // the report base name. Both are wrapped in one-element arrays so the
                        // later loops work the same in either mode: Text "Original" and Text2
                        // "Inv1" give itemType {"Original"} and the report "Inv1.rpt".
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }                   
                }
                else
                {
                    Originaldup = "Original";//As Per client request chalan always has original tag
                }
                for (int i = 0; i < rc1; i++)
                {
                    // chalanWithRate stays "" except for Challan and Packing Slip prints with
                    // chkwithRate unchecked, where it becomes "False"; invoice prints always pass
                    // "".
                    string chalanWithRate = "";//for printing chalan with of without rate
                    Int64 imid = Int64.Parse(Imid[i].ToString());
                    if (PrintFlag =="Challan" || PrintFlag=="Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            chalanWithRate = "False";
                        }
                    }
                    // NewFlag is 'Y' or 'N' from ChkWithAddress, and it is set before every
                    // insert, so the starting 'T' never reaches the data layer.
                    if (ChkWithAddress.Checked)
                    {
                        NewFlag = 'Y';
                    }
                    else
                    {
                        NewFlag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Inserts one row for each invoice and each copy type, with the type as
                        // its tag: 2 invoices and 3 types give 6 insert calls.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(imid, Originaldup, chalanWithRate, PrintFlag, NewFlag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(imid, Originaldup, chalanWithRate, PrintFlag, NewFlag);
                    }
                }
                // rc1 cannot be 0 here because of the earlier return, so this branch always runs.
                if (rc1 != 0)
                {
                    rptViewerCustomer RPTObj = new rptViewerCustomer();
                    RPTObj.ReportPath = Program.oGlobal.RptPath;
                    RPTObj.ParameterFieldCount = 3;
                    // Only itm[0], and for invoices itm[1], are filled in; the other slots of the
                    // 10-slot array stay null even though three parameter fields are declared.
                    string[] itm = new string[10];
                    itm[0] = Program.oGlobal.MacId.ToString();
                    
                    
                    if (PrintFlag == "Challan")
                    {
                        RPTObj.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            // Without preview the report goes straight to the printer through the
                            // static call; with preview the machine id is set on the viewer's item
                            // array and the viewer is shown without blocking.
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, itm);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            RPTObj.item[0] = Program.oGlobal.MacId.ToString();
                            RPTObj.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        RPTObj.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, itm);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            RPTObj.item[0] = Program.oGlobal.MacId.ToString();
                            RPTObj.Show();
                        }
                    }
                    else if (PrintFlag =="Packing Slip")
                    {
                        RPTObj.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            // Packing Slip uses the same ChallanNew.rpt as Challan but passes 2 as
                            // the parameter count. Its output differs only through the PrintFlag
                            // and chalanWithRate it was inserted with.
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, itm);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            RPTObj.item[0] = Program.oGlobal.MacId.ToString();
                            RPTObj.Show();
                        }
                    }
                    else
                    {
                        // For invoices there is one print job or viewer for each chosen report,
                        // and each is given its matching copy type: two chosen types give two
                        // jobs. A new viewer is made on each pass so that earlier preview windows
                        // stay open.
                        for (int s = 0; ReportNameInvoice.Length > s; s++)
                        {
                            RPTObj = new rptViewerCustomer();
                            RPTObj.ReportName = ReportNameInvoice[s].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[s].ToString() + ".rpt";                            
                            RPTObj.ReportPath = Program.oGlobal.RptPath;
                            RPTObj.ParameterFieldCount = 3;
                            if (!chkPrintPreview.Checked)
                            {
                                itm[0] = Program.oGlobal.MacId.ToString();
                                itm[1] = itemType[s].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, itm);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                RPTObj.item[0] = Program.oGlobal.MacId.ToString();
                                RPTObj.item[1] = itemType[s].ToString();
                                RPTObj.Show();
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
        /// Prints the checked and visible invoices, challans, packing slips or transport slips as
        /// one report. It collects IM_Ids, clears the staging table, settles the copy types,
        /// inserts one row per invoice (per type for invoices), then prints directly or opens a
        /// preview. For invoices only the first chosen report name is used, and its ExportFlag is
        /// read from the INI.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int rc = dataGridView1.Rows.Count;
                string multiinvoice = "";
                string ReportName = "";

                List<Int64> Imid = new List<Int64>();

                for (int i = 0; i < rc; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows hidden by a filter are skipped, so an invoice that was checked and
                        // then filtered out of view is not printed.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            Imid.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int totalInvoice = Imid.Count;

                if (totalInvoice == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int cnt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);//Delete for re-use rpt_invoice table
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char NewFlag = 'T';
                multiinvoice = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (multiinvoice.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew Obj = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        Obj.ShowDialog();
                        itemType = Obj.item;
                        ReportNameInvoice = Obj.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    Originaldup = "Original";//As Per client request chalan always has original tag
                }
                for (int i = 0; i < totalInvoice; i++)
                {
                    string chalanWithRate = "";//for printing chalan with of without rate
                    // Converting Imid[i] to a string and parsing it back gives the same Int64
                    // value.
                    Int64 imid = Int64.Parse(Imid[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag=="Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            chalanWithRate = "False";
                        }
                    }
                    if (ChkWithAddress.Checked)
                    {
                        NewFlag = 'Y';
                    }
                    else
                    {
                        NewFlag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(imid, Originaldup, chalanWithRate, PrintFlag, NewFlag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(imid, Originaldup, chalanWithRate, PrintFlag, NewFlag);
                    }
                }

                rptViewerCustomer RPTObj = new rptViewerCustomer();
                string[] itm;

                // Always true here, because an empty selection has already returned.
                if (totalInvoice != 0)
                {                        
                    if (PrintFlag == "Challan")
                    {
                        RPTObj.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        RPTObj.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        RPTObj.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";                            
                    }
                    else
                    {
                        // Only the first chosen invoice report is used. itemType and
                        // ReportNameInvoice come from the multi-type choice or the type combo
                        // above.
                        RPTObj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    // The path and the three-parameter count are set once for whichever report was
                    // chosen above.
                    RPTObj.ReportPath = Program.oGlobal.RptPath;
                    RPTObj.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // Only invoice prints read ExportFlag, from DBSalesGInvoiceList with "F"
                        // as the default; other prints leave the viewer's own value in place.
                        RPTObj.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    // Only the machine id is passed, with no copy type in itm[1]; when several
                    // types were chosen they are told apart only by the type tag on each inserted
                    // row.
                    itm = new string[10];
                    itm[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        // The direct-print branch and the preview branch are the only two
                        // outcomes, since chkPrintPreview is either checked or not.
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, itm);                            
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        RPTObj.item[0] = Program.oGlobal.MacId.ToString();
                        RPTObj.Show();                            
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
        #endregion

        #region KeyPress...
        /// <summary>
        /// Both amount boxes share KeyPressValidation, which passes the box by ref and only reads
        /// its text.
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
        /// Lets through digits (codes 48 to 57), backspace (8) and a single '.' (46), and marks
        /// every other key as handled so it is not typed. With "12" a '.' is accepted, while with
        /// "12.5" a second '.' is rejected. The check looks at the whole text, so typing '.' over a
        /// selected '.' is also rejected.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a '.', only digits and backspace remain allowed.
                if (t.Text.Contains('.'))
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
                    // Before any '.' is present, the decimal point is allowed along with digits
                    // and backspace.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46))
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
        #endregion

        #region TextChange...
        /// <summary>
        /// Every change to the transport text, including each keystroke, calls Fill_InviceGridView
        /// again.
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
        #endregion

        #region SelectedIndexChange
        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion
        /// <summary>
        /// Runs the print routine that matches the text in cmbPrintList; the comparisons are exact
        /// and case-sensitive. The current row index is stored in intRow first, and a grid with no
        /// current row throws into the catch before any print starts.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow sr = new DataGridViewRow();
                sr = dataGridView1.CurrentRow;
                intRow = sr.Index;
                string cmbindex = cmbPrintList.Text.ToString();

                // "Invoice" goes through btnPrint_Click1, while "InvoiceNew" further down calls
                // Print_Invoice; they are separate exact matches.
                if (cmbindex == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (cmbPrintList.Text == "Haste Invoice")
                    Print_HasteInvoice();
                else if (cmbPrintList.Text == "InvoiceNew")
                {
                    Print_Invoice();
                }
                else if (cmbindex == "InvoiceList" || cmbindex == "CustomerWiseSummary" || cmbindex == "AgentWiseSummary")
                {
                }
                else if (cmbindex == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (cmbindex == "Cust Due List")
                {
                    // "Cust Due List" and "CustWise Outstanding" both go to the same
                    // btnInvoiceList1_Click handler.
                    btnInvoiceList1_Click(sender, e);
                }
                else if (cmbindex == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }

                else if (cmbindex == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (cmbindex == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (cmbindex == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (cmbindex == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (cmbindex == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (cmbindex == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (cmbindex == "Agent Summary")
                {
                    // "Agent Summary" prints the same way as "AgentWise CustList".
                    Print_AgentWiseCustSumary();
                }
                else if (cmbindex == "Delivery Challan New" || cmbindex == "Packing Slip New")
                {
                    // The two "New" challan and packing slip entries share Print_DelivaryChallan,
                    // which is separate from the older Challan and Packing Slip buttons.
                    Print_DelivaryChallan();
                }
                else
                {
                    // Any text not matched above, including an empty combo, prints through
                    // Print_InvoiceListNew.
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
        /// For each checked invoice (hidden rows included), writes one CSV file under the SMS
        /// folder. The file holds the customer's first mobile number, a comma, and the message
        /// template with its @ tokens filled in from the invoice.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int rc = dataGridView1.Rows.Count;
                string SelImIds = "";
                int selcount = 0;
                long imid = 0;
                for (int i = 0; i < rc; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        imid = 0;
                        imid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Builds a comma-separated id list: checked ids 5 and 9 give "5,9,", and
                        // the trailing comma is removed below to leave "5,9".
                        SelImIds = SelImIds + imid.ToString() + ",";
                        selcount++;
                    }
                }
                if (selcount > 0)
                {
                    SelImIds = SelImIds.Substring(0, SelImIds.Length - 1);

                }
                else
                {
                    SelImIds = "";
                }

                List<ABM6_Account.Account> AccList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InvList = new List<ABM6_Invoice.Defination.Invoice>();
                if (SelImIds != "")
                {
                    // AccList is filled through ref, and AccList[i] is used as the account of
                    // InvList[i], so the two lists must come back in the same order and length.
                    InvList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccList, SelImIds);
                    for (int i = 0; i < InvList.Count; i++)
                    {

                        // The built-in template is used only when SMS/SMS1 is missing from the
                        // company INI. It is read again for each invoice because the loop below
                        // uses up SMSMsg.
                        string SMSMsg = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        SMSMsg = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSMsg);
                        // The line starts with the mobile number and a comma, and the message text
                        // is added to this same string.
                        string mobile = AccList[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool conitue=true;
                        // Each pass copies the text up to the next '@', then reads the token up to
                        // the following space and replaces @Invno, @Invdate (short date) or
                        // @invamt (lower-case i) with the invoice's value plus a space. The token
                        // is then dropped from SMSMsg. @Cmpname is replaced only when it is the
                        // last token, with nothing after it.
                        while (conitue)
                        {
                            string msttext="";
                            int p1 = SMSMsg.IndexOf("@");
                            msttext = SMSMsg.Substring(0, p1);
                            mobile += msttext;
                            // SMSMsg now starts at the '@', so the token reads from position 0:
                            // with "@Invno dated …", p2 is 6 and the token is "@Invno".
                            SMSMsg = SMSMsg.Substring(p1);
                            int p2 = SMSMsg.IndexOf(" ");
                            if (p2 > 0)
                            {
                                msttext = SMSMsg.Substring(0, p2);
                                 if (msttext == "@Invno")
                                {
                                    mobile = mobile + InvList[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMSMsg = SMSMsg.Substring(p2);
                                }
                                else if (msttext == "@Invdate")
                                {
                                    mobile = mobile + InvList[i].Date__IM_Date.ToShortDateString() + " ";
                                    SMSMsg = SMSMsg.Substring(p2);
                                }
                                else if (msttext == "@invamt")
                                {
                                    mobile = mobile + InvList[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSMsg = SMSMsg.Substring(p2);
                                }
                                if (SMSMsg=="@Cmpname")
                                {
                                    SMSMsg = "";
                                    mobile+=Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // With no space left, the remaining text is the last token; when
                                // it is exactly "@Cmpname" it becomes the company name, and SMSMsg
                                // is emptied so the loop stops.
                                if (SMSMsg == "@Cmpname")
                                {
                                    SMSMsg = "";
                                    mobile += Program.CmpName.ToString();
                                }

                            }
                            // The loop keeps going while any '@' remains in the unread part of the
                            // template.
                            conitue=SMSMsg.Contains("@");
                        }
                        string applicationPath = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox subfolder is made only in the same pass that creates SMS; the
                        // CSV below is written into SMS itself.
                        if (!Directory.Exists(applicationPath + "\\SMS"))
                        {
                            Directory.CreateDirectory(applicationPath + "\\SMS");
                            if (!Directory.Exists(applicationPath + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(applicationPath + "\\SMS\\Outbox");
                            }
                        }
                        // The timestamp is the four-digit year followed by two-digit month, day,
                        // an underscore, then two-digit hour, minute and second; each part comes
                        // from a separate DateTime.Now read.
                        string dt= DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // The file name is the company code, the timestamp and the invoice's InvNo
                        // joined by underscores, which keeps files for different invoices apart
                        // within the same second.
                        string smsfilename = applicationPath + "SMS\\"+Program.CmpCode.ToString()+"_"+dt+ "_" + InvList[i].InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create overwrites a file with the same name, so a second send
                        // for the same invoice within the same second replaces the first.
                        FileStream FS = new FileStream(smsfilename, FileMode.Create, FileAccess.Write);
                        StreamWriter SW = new StreamWriter(FS);
                        SW.WriteLine(mobile);
                        SW.Close();
                    }
                    // The success message appears only when at least one row was checked; with
                    // none checked the handler ends without any message.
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

        #region Keypress
        /// <summary>
        /// Allows only digits and backspace, so the payment days field takes whole numbers with no
        /// sign or decimal point.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
        #endregion

        #region TextChange...
        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }
        #endregion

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
        /// Refills the grid only when FilterFlag is "T"; with any other value a change of cash or
        /// credit leaves the grid as it is.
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
        /// Follows the same FilterFlag rule as the cash/credit combo.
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
        /// Sends the IM_RcvdChallan value of one invoice to Update_challan_RcvdFlag, then reloads
        /// the grid. When CurrentRowFlag is "T", exactly one checked row is required; otherwise the
        /// grid's current row is used, and the last grid row is ignored.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int selcount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selcount, ref GvId);
                    // Zero or several checked rows bring a warning, clear every checkbox and move
                    // focus to the checkbox cell of the current row, and nothing is updated.
                    if (selcount > 1 || selcount == 0)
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
                        return;
                    // When the current row is the last row of the grid, the handler returns
                    // without any update.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                }
                // In the checked-row mode intRow is not assigned in this method, so the flag is
                // read from whichever row index was last stored in intRow.
                string rcvd = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, rcvd);
                MessageBox.Show("Record Update Successfully");
                // The grid is reloaded after the update and GvId goes back to 0, so a later call
                // cannot reuse the old id.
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
        /// Allows digits, backspace and one '-' (45): with "12" a '-' is accepted, while with "12-"
        /// a second '-' is rejected.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 45))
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
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip text is set again on every hover; it always describes the agent
                // commission update button.
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
