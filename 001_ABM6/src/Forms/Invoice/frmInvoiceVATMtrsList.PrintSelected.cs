/*
 * Handles the print, SMS and filter actions of this invoice list form. The grid's first column is
 * a checkbox and its third column holds the invoice id, so most actions start by collecting the
 * ids of checked rows. Print paths clear a report table, insert rows for each invoice and copy
 * type through Program.ObjInvoiceDL, and then either print directly with MyDirect_PrintToPrinter
 * or open an rptViewerCustomer preview, with the machine id as the first parameter. btnPrint_Click
 * picks the path from the print-list combo text. Each non-empty method catches its own exceptions,
 * shows the message and writes it to the exception log.
 */
namespace ABM_6.Forms.Invoice
{
    using Weldano;
    using ObbeNix;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Linq;

    public partial class frmInvoiceVATMtrsList : Form
    {
        /// <summary>
        /// Builds and opens the agent due list for the selected period. The filter is the selected
        /// customer when the filter combo reads "Customer"; otherwise it is the selected agent.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string FilterType = "";
                long FilterID = 0;
                // The report table is cleared before the due rows are inserted, so keep this call
                // ahead of Insert_DueData_In_RptInvoiceNew.
                int intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Any combo text other than exactly "Customer", including an empty one, falls
                // through to the agent filter "A".
                if (cmbFilter.Text == "Customer")
                {
                    FilterType = "C";
                    FilterID = alstFilter.SelId;
                }
                else
                {
                    FilterType = "A";
                    FilterID = alstagent.SelId;
                }
                // Takes the id of whichever list was chosen above, together with the period
                // bounds, so the inserted rows follow that single filter.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(FilterID, FilterType, amPeriod.FromDate, amPeriod.ToDate);
                Reports.Master.rptViewerCustomer customer = new Reports.Master.rptViewerCustomer();
                customer.ReportName = "AgentDueList.rpt";
                customer.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only the first slot is filled here: the
                // machine id, as a string.
                customer.ParameterFieldCount = 3;
                customer.item[0] = Program.oGlobal.MacId.ToString();
                customer.Show();
            }
            catch (Exception ex)
            {
                // Builds a message of the form "Err ~ <form Name> ~  <method>()  :   <message>
                // Source : <source>", shows it and then logs it. The same pattern appears in every
                // catch below.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each text change reloads the grid and then recomputes the bill total, so the total
        /// always reflects the rows just loaded.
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key press in the city box opens a keyword pick list of group 2, whether or not the
        /// key is a letter. The chosen text replaces the box's contents, and focus then moves on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Key Down
                Weldano.AmisysItem _item;
                MDI.frmList frmkeyDown = new MDI.frmList();
                frmkeyDown.strKeyCode = "City";
                frmkeyDown.Text = "City";
                frmkeyDown.intKeyNo = 2;
                // KeyValue 65 to 90 covers the A to Z keys. Only a letter seeds the list's search
                // text, so for example pressing C opens the list with "C" already typed.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmkeyDown.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();

                // Group number 2 here matches the intKeyNo of 2 set on the list form above.
                lstItem = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < lstItem.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its key value and its group
                    // number, in the order FillList returns them.
                    myitems.Add(new AmisysItem(lstItem[i].KeyValue__Z_KeyValue, lstItem[i].GrpNo__Z_GrpNo));
                }

                frmkeyDown.Myitems = myitems;

                // Set Position of ItemSearch Window
                frmkeyDown.X_Axis = this.gbWork.Location.X + 710;
                // The list window is placed relative to the gbWork group box: 710 pixels to the
                // right of it and 30 pixels above it.
                frmkeyDown.Y_Axis = this.gbWork.Location.Y - 30;
                frmkeyDown.W_Width = 300;
                frmkeyDown.H_Height = 350;

                // Show Frm
                frmkeyDown.ShowDialog();
                // SelItem is read only after ShowDialog returns, because the modal list sets it on
                // close.
                _item = frmkeyDown.SelItem;
                txtCity.Text = _item.Text;
                // Sends a Tab key so focus leaves the city box after the pick.
                SendKeys.Send("{TAB}");


            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Prints the checked invoices. Afterwards it clears Select All and writes 0 into every
        /// row's checkbox cell, so the next action starts with nothing selected.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int TotalRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalRow; i++)
                {
                    // The value 0 converts to false in the Convert.ToBoolean checks that the print
                    // and SMS code use on column 0.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the checked rows as invoices, challans, transport slips or packing slips, chosen
        /// by PrintFlag. Unlike Read_InvoiceData_ToPrintNew, it also takes rows that are hidden,
        /// and it sets intRow from the current row before collecting.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int i;
                string ExportFlag = "";
                string fileName = "";
                List<long> lstInvoiceFor_print = new List<long>();
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;

                intRow = dgvr.Index;
                // Collects the column-2 invoice id of each row whose column-0 checkbox is true.
                // long.Parse throws on a checked row whose id cell is empty.
                for (i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        lstInvoiceFor_print.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                  
                }
                int flag = lstInvoiceFor_print.Count;
                if (flag == 0)
                {

                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The report table is cleared once, before any invoice is inserted; the loop below
                // then adds to it.
                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice _Invoice = new ABM6_Invoice.Defination.Invoice();
                Char with_Address = 'T';

                // The InvTypeOption key of the SalesInvoiceList section decides whether invoice
                // printing asks for several copy types. An empty default means the key is off when
                // it is missing.
                ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");


                if (PrintFlag == "Invoice")
                {

                    // With the option on, the multi-type dialog fills the itemType and
                    // ReportNameInvoice fields as parallel arrays. An empty selection cancels the
                    // whole print before anything is inserted.
                    if (ExportFlag.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frminvss = new frmInvoiceMultiTypeNew();
                        frminvss.ShowDialog();
                        itemType = frminvss.item;
                        ReportNameInvoice = frminvss.ReportNameInvoice;

                        if (itemType.Length == 0)
                            return;
                    }
                    else
                    {
                        // With the option off, the combo's selected item supplies the copy label
                        // (Text) and the report file base name (Text2).
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        fileName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";

                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                // Inserts one set of rows per selected invoice. For invoices, it inserts once per
                // entry in itemType, each time with that entry as the copy label.
                for (i = 0; i < flag; i++)
                {
                    string withrate = "";
                    long vouch_no = long.Parse(lstInvoiceFor_print[i].ToString());
                    // Only challans and packing slips honour the with-rate checkbox: unchecked
                    // sends "False", and every other case sends an empty string.
                    if ((PrintFlag == "Challan" || PrintFlag == "Packing Slip"))
                    {
                        if (chkwithRate.Checked == false)
                        {
                            withrate = "False";
                        }
                    }

                    // The address flag starts as 'T'. It becomes 'Y' or 'N' from the radio
                    // buttons, and stays 'T' if neither is checked.
                    if (OptWithAddress.Checked == true)
                    {
                        with_Address = 'Y';

                    }
                    else if (optWithoutAdd.Checked)
                    {
                        with_Address = 'N';
                    }
                    // For invoices this loop reads itemType in every case, not only when the
                    // multi-type option is on.
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {

                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(vouch_no, Originaldup, withrate, PrintFlag, with_Address);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(vouch_no, Originaldup, withrate, PrintFlag, with_Address);
                    }


                }
                // Configures one viewer up front. For challans, transport slips and packing slips,
                // that viewer is either skipped for a direct print or shown as the preview.
                if (flag != 0)
                {
                    Reports.Master.rptViewerCustomer customer = new Reports.Master.rptViewerCustomer();
                    
                    customer.ReportPath = Program.oGlobal.RptPath;
                    customer.ParameterFieldCount = 3;
                    string[] strparamVal;
                    strparamVal = new string[10];

                    strparamVal[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        customer.ReportName = "ChallanNew.rpt";
                        fileName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(fileName, Program.oGlobal.RptPath, 3, strparamVal);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            customer.item[0] = Program.oGlobal.MacId.ToString();
                            customer.Show();
                        }

                    }
                    else if (PrintFlag == "Transport")
                    {

                        customer.ReportName = "Transport.rpt";
                        fileName = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(fileName, Program.oGlobal.RptPath, 3, strparamVal);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            customer.item[0] = Program.oGlobal.MacId.ToString();
                            customer.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        customer.ReportName = "ChallanNew.rpt";
                        fileName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing slips go to the printer with a parameter count of 2, while
                            // the other direct prints pass 3.
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(fileName, Program.oGlobal.RptPath, 2, strparamVal);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            customer.item[0] = Program.oGlobal.MacId.ToString();
                            customer.Show();
                        }

                    }

                    else
                    {

                        // For invoices, each entry of ReportNameInvoice gets its own viewer. The
                        // copy type at the same index goes in as the second parameter, so the two
                        // arrays must have the same length.
                        for (int j = 0; j < ReportNameInvoice.Length; j++)

                        {
                            customer = new Reports.Master.rptViewerCustomer();
                            customer.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            fileName = ReportNameInvoice[j].ToString() + ".rpt";
                            customer.ReportPath = Program.oGlobal.RptPath;
                           customer.ParameterFieldCount = 3;

                            if (chkPrintPreview.Checked == false)
                            {
                                strparamVal[0] = Program.oGlobal.MacId.ToString();
                                strparamVal[1] = itemType[j].ToString();
                                Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(fileName, Program.oGlobal.RptPath, 3, strparamVal);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                customer.item[0] =Program.oGlobal.MacId.ToString();
                                customer.item[1] = itemType[j].ToString();
                                customer.Show();
                            }
                        }
                    }

                }






            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints the checked, visible rows for the given PrintFlag. It collects invoice ids,
        /// clears and refills the report table, then prints or previews one report, or one report
        /// per chosen copy type when the multi-type option is on.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int TotlaRows, i;
                string ExportFlag = "";
                string fileName = "";
                List<long> lstInvoiceFor_print = new List<long>();
                TotlaRows = dataGridView1.Rows.Count;
                //// Find Total Rows
                for (i = 0; i < TotlaRows; i++)
                {

                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Rows hidden by a grid filter are skipped even when they are checked, so
                        // only what the user can see gets printed.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lstInvoiceFor_print.Add(long.Parse(dataGridView1[2, i].Value.ToString()));

                        }


                    }
                }

                int flag = lstInvoiceFor_print.Count;
                if (flag == 0)
                {

                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The clear runs only after at least one id was found, so an empty selection
                // leaves the previous report data in place.
                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                ABM6_Invoice.Defination.Invoice _Invoice = new ABM6_Invoice.Defination.Invoice();
                Char with_Address = 'T';

                // This local ExportFlag holds the InvTypeOption setting. It is not the export
                // setting assigned to the viewer further down, which comes from a different key.
                ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");


                if (PrintFlag == "Invoice")
                {

                    // The dialog result is kept in the itemType and ReportNameInvoice fields,
                    // which the insert loop and the print loop below both read.
                    if (ExportFlag.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frminvss = new frmInvoiceMultiTypeNew();
                        frminvss.ShowDialog();
                        itemType = frminvss.item;
                        ReportNameInvoice = frminvss.ReportNameInvoice;

                        // Returning here skips the clear-and-insert of later steps, although the
                        // table was already cleared above.
                        if (itemType.Length == 0)
                            return;
                    }
                    else
                    {
                        // Casting SelectedItem to AmisysItem assumes the combo holds AmisysItem
                        // entries. A null selection throws, and the catch reports it.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        fileName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";

                    }
                }
                else
                {
                    // Non-invoice prints always use the label "Original".
                    Originaldup = "Original";
                }

                // For example, with 3 selected invoices and 2 copy types chosen, 6 insert calls
                // are made: each invoice once per copy type. Without the multi-type option, 3
                // calls are made, each with the combo's label.
                for (i = 0; i < flag; i++)
                {
                    string withrate = "";
                    long vouch_no = long.Parse(lstInvoiceFor_print[i].ToString());
                    if ((PrintFlag == "Challan" || PrintFlag == "Packing Slip"))
                    {
                        if (chkwithRate.Checked == false)
                        {
                            withrate = "False";
                        }
                    }

                    if (OptWithAddress.Checked == true)
                    {
                        with_Address = 'Y';

                    }
                    else if (optWithoutAdd.Checked)
                    {
                        with_Address = 'N';
                    }

                    // This matches the dialog branch above. Only when the option is on is
                    // Originaldup rewritten per copy type; otherwise the single label set earlier
                    // is reused.
                    if (PrintFlag == "Invoice" && ExportFlag.ToString() == "T")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {

                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(vouch_no, Originaldup, withrate, PrintFlag, with_Address);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(vouch_no, Originaldup, withrate, PrintFlag, with_Address);
                    }



                }
                // flag is at least 1 here, since a count of zero returned earlier.
                if (flag != 0)
                {
                    Reports.Master.rptViewerCustomer customer = new Reports.Master.rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        customer.ReportName = "ChallanNew.rpt";
                        fileName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {

                        customer.ReportName = "Transport.rpt";
                        fileName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        customer.ReportName = "ChallanNew.rpt";
                        fileName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // With the multi-type option the first name from the dialog is set here and
                        // every chosen report is printed or opened in turn below; otherwise the
                        // report named by the invoice type combo stays.
                        if (PrintFlag != "Invoice" || ExportFlag.ToString() == "T")
                        {
                            fileName = ReportNameInvoice[0].ToString() + ".rpt";
                        }
                        customer.ReportName = fileName;
                    }
                    // Path and parameter count are set after the report name, on the same viewer
                    // that the single-report branches below print or show.
                    customer.ReportPath = Program.oGlobal.RptPath;
                    customer.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // Only invoice previews read the ExportFlag key, which defaults to "F"
                        // when missing.
                        customer.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                    }


                    string[] strparamVal;
                    strparamVal = new string[10];
                    // Slot 0 carries the machine id for every direct print. The multi-type loop
                    // also fills slot 1.
                    strparamVal[0] =Program.oGlobal.MacId.ToString();


                    if (PrintFlag == "Invoice" && ExportFlag.ToString() == "T")
                    {
                        // Each chosen report is printed or opened in turn, with the matching copy
                        // type passed as the second parameter.
                        for (int o = 0; o < ReportNameInvoice.Length; o++)
                        {
                            fileName = ReportNameInvoice[o].ToString() + ".rpt";
                            if (chkPrintPreview.Checked == false)
                            {
                                strparamVal[1] = itemType[o].ToString();
                                Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(fileName, Program.oGlobal.RptPath, 3, strparamVal);
                            }
                            else
                            {
                                // The first copy type reuses the viewer configured above. Each
                                // later one gets a fresh viewer with the same path, parameter
                                // count and export setting, so each preview opens in its own
                                // window.
                                if (o > 0)
                                {
                                    customer = new Reports.Master.rptViewerCustomer();
                                    customer.ReportPath = Program.oGlobal.RptPath;
                                    customer.ParameterFieldCount = 3;
                                    customer.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                                }
                                customer.ReportName = fileName;
                                customer.item[0] = Program.oGlobal.MacId.ToString();
                                customer.item[1] = itemType[o].ToString();
                                customer.Show();
                            }
                        }
                    }
                    else if (chkPrintPreview.Checked == false)
                    {
                        // A direct print here passes only the machine id. fileName comes from the
                        // combo, from a fixed challan or transport name, or from the first dialog
                        // report name.
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(fileName, Program.oGlobal.RptPath, 3, strparamVal);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        // Preview sets just the first parameter before showing.
                        customer.item[0] =Program.oGlobal.MacId.ToString();
                        customer.Show();
                    }




                }






            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Passes the amount box by reference to the shared numeric filter.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Lets through digits, backspace (character 8) and a single decimal point in a text box.
        /// Any other key is marked handled, so the box never receives it.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already holds a '.', a second one is rejected. For example, in
                // "12.5" a further '.' is swallowed while '3' is accepted.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    // Before any point has been typed, '.' is allowed along with digits and
                    // backspace.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar !='.' )
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid on each change but, unlike the city box, does not recompute the bill
        /// total.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the print action named by the print-list combo. Text that matches none of the
        /// branches does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Reading CurrentRow can return null when the grid has no current cell, which is
                // why intRow is only updated when a row exists.
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;
                // intRow is set from the current row, when there is one, before dispatching; some
                // handlers read this field afterwards.
                if (dgvr != null)
                    intRow = dgvr.Index;
                // Comparisons are exact and case sensitive. "Cust Due List" and "CustWise
                // Outstanding" share one handler, and so do "AgentWise CustList" and "Agent
                // Summary".
                string PrintType = cmbPrintList.Text.ToString();
                if (PrintType == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (PrintType == "InvoiceList")
                {
                    Print_InvoiceList();
                }
                else if (PrintType == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (PrintType == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintType == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintType == "Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (PrintType == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (PrintType == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (PrintType == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (PrintType == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (PrintType == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (PrintType == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }



            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one CSV file per checked invoice into an SMS folder under the application
        /// directory. Each file holds the customer's first mobile number, a comma, and the SMS
        /// template with its @ tokens filled in.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int totrows = dataGridView1.Rows.Count;
                string filter = "";
                int count = 0;

                for (int i = 0; i < totrows; i++)
                {
                    // Builds a comma-separated id list from column 2 of the checked rows. For
                    // example, ids 12 and 15 give "12,15," before trimming.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long rows = 0;
                        rows = long.Parse(dataGridView1[2, i].Value.ToString());
                        filter += rows.ToString() + ",";
                        count += 1;
                    }
                }
                if (count > 0)
                {
                    // Drops the trailing comma, so "12,15," becomes "12,15". When nothing is
                    // checked the list stays empty and no file is written.
                    filter = filter.Substring(0, filter.Length - 1);
                }
                else
                {

                    filter = "";
                }
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (filter != "")
                {

                    // Fills lstAcc through the ref argument alongside the invoices. lstAcc[i] is
                    // read with the same index as lstInvoice[i], so the two lists are expected to
                    // line up one to one.
                    lstInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, filter);
                    for (int i = 0; i < lstInvoice.Count; i++)
                    {
                        string SMS = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";

                        // The SMS1 key of the SMS section overrides the built-in template, which
                        // is used only when the key is missing.
                        SMS = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMS);
                        // The line starts with the mobile number and a comma, so the message text
                        // becomes the second CSV field.
                        string mob = lstAcc[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool loop = SMS.Contains("@");
                        // Each pass copies the plain text up to the next '@', then replaces the
                        // token that runs up to the next space. For example, "Your bill no @Invno
                        // dated" becomes "Your bill no 12 dated" for invoice 12. The loop ends
                        // when no '@' is left, and the text after the last token is kept.
                        while (loop)
                        {
                            string tempStr="";
                            
                            int index = SMS.IndexOf("@");
                            tempStr = SMS.Substring(0, index);
                            mob = mob + tempStr;
                            SMS= SMS.Substring(index);
                            int spc = SMS.IndexOf(" ");
                            // A token with no space after it is only recognised as @Cmpname or
                            // @Cmpname.; any other token is copied as it stands below.
                            if (spc > 0)
                            {
                                tempStr = SMS.Substring(0, spc);
                                if (tempStr == "@Invno")
                                {
                                    mob = mob + lstInvoice[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMS = SMS.Substring(spc);
                                }
                                else if (tempStr == "@Invdate")
                                {
                                    mob = mob + lstInvoice[i].Date__IM_Date.ToShortDateString() + " ";
                                    SMS = SMS.Substring(spc);
                                }
                                else if (tempStr == "@invamt")
                                {
                                    mob = mob + lstInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMS = SMS.Substring(spc);
                                }
                                if (SMS == "@Cmpname.")
                                {
                                    SMS = "";
                                    mob += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMS == "@Cmpname." || SMS == "@Cmpname")
                                {
                                    SMS = "";
                                    mob += Program.CmpName.ToString();
                                }
                            }
                            if (SMS.StartsWith("@"))
                            {
                                int TagEnd = spc > 0 ? spc : SMS.Length;
                                mob = mob + SMS.Substring(0, TagEnd);
                                SMS = SMS.Substring(TagEnd);
                            }
                            loop = SMS.Contains("@");



                        }
                        // Appends whatever text is left after the last token, which is the whole
                        // template when it has no '@'.
                        mob = mob + SMS;

                        string basePath = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox subfolder is created only in the same pass that first creates
                        // the SMS folder.
                        if (!System.IO.Directory.Exists(basePath + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(basePath + "\\SMS");
                            if (!System.IO.Directory.Exists(basePath + "\\SMS\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(basePath + "\\SMS\\Outbox");
                            }
                        }

                        // Builds a yyyyMMdd_HHmmss stamp from the current time. Months, days,
                        // hours, minutes and seconds are padded to two digits.
                        string CT = string.Concat(DateTime.Now.Date.Year,
                            DateTime.Now.Date.Month.ToString("00"),
                            DateTime.Now.Date.Day.ToString("00"),
                            "_",
                            DateTime.Now.Hour.ToString("00"),
                            DateTime.Now.Minute.ToString("00"),
                            DateTime.Now.Second.ToString("00"));


                        // The invoice's InvNo is part of the file name, so two invoices written in
                        // the same second still get different files.
                        string outname = basePath + "SMS\\" + Program.CmpCode.ToString() + "_" + CT + "_" + lstInvoice[i].InvNo__IM_InvNo.ToString() + ".csv";

                        // FileMode.Create overwrites an existing file of the same name.
                        System.IO.FileStream objfilestream = new System.IO.FileStream(outname, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                        System.IO.StreamWriter objsw = new System.IO.StreamWriter(objfilestream);
                        objsw.WriteLine(mob);
                        objsw.Close();
                    }
                    // The success box appears once after every invoice is written; nothing is
                    // shown when no row was checked.
                    MessageBox.Show("Success......");

                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Days accept only digits and backspace, with no decimal point.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the cash or credit filter reloads the grid only while FilterFlag holds "T".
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the SMS kinds chosen in frmsms for the current row. Customer choices are handled
        /// first, then agent choices. The whole action stops at the first sender that returns true.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;
                intRow = dgvr.Index;

                // An empty id cell in the current row ends the action before the dialog opens.
                if (dataGridView1[2, intRow].Value == null)
                {
                    return;
                }

                string[] selItem;
                string[] _objSMSDescription;
                string[] _SMSItem;
                string[] _SMSDescriptionAgent;

                frmsms frm = new frmsms();
                Boolean status = false;
                // The dialog returns two pairs of parallel arrays. Item with SMSDescription covers
                // customers, and ItemA with SMSAgentDescriptionAgent covers agents; the
                // description is read at the same index as its kind.
                frm.ShowDialog();
                selItem = frm.Item;
                _objSMSDescription = frm.SMSDescription;
                _SMSItem = frm.ItemA;
                _SMSDescriptionAgent = frm.SMSAgentDescriptionAgent;

                if (selItem != null)
                {
                    if (selItem.Length > 0)
                    {
                        // Only "L.R." and "Due" are acted on. Any other entry is skipped.
                        for (int i = 0; i < selItem.Length; i++)
                        {
                            if (selItem[i] == "L.R.")
                            {
                                status = sendSMS_LRNo(_objSMSDescription[i]);

                                // A true result returns at once, so later customer entries and
                                // every agent entry are not sent.
                                if (status)
                                    return;
                            }
                            else if (selItem[i] == "Due")
                            {
                                status = sendSMS_Due(_objSMSDescription[i]);

                                if (status)
                                    return;
                            }
                        }
                    }
                }
                // Agent messages are reached only when no customer sender returned true.
                if (_SMSItem != null)
                {
                    if (_SMSItem.Length > 0)
                    {
                        for (int i = 0; i < _SMSItem.Length; i++)
                        {
                            if (_SMSItem[i] == "L.R.")
                            {
                                status = sendSMS_LRNo_Agent(_SMSDescriptionAgent[i]);

                                if (status)
                                    return;
                            }
                            else if (_SMSItem[i] == "Due")
                            {
                                status = sendSMS_Due_Agent(_SMSDescriptionAgent[i]);

                                if (status)
                                    return;
                            }
                        }
                    }
                }




            }

            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }
        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Like the cash or credit combo, this reloads the grid only while FilterFlag is "T".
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
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Marks each checked challan row as received, using the received date shown in column 35,
        /// then reloads the grid.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
        try
            {
            // The loop stops one short of Rows.Count, so the grid's last row is never examined.
            int total_Rows = dataGridView1.Rows.Count - 1;
            int count =0;
            for (int i = 0; i < total_Rows ; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    // Rows whose column-5 cell is empty or reads exactly "reference" are left out,
                    // even when checked.
                    if (dataGridView1[5, i].Value != null)
                    {
                        if (dataGridView1[5, i].Value.ToString()!= "reference")
                        {
                            GvId = System.Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            // The date is passed on as the cell's string text. A checked row with
                            // an empty column-35 cell throws, and the catch reports it.
                            string challan_Rcvd_Date = dataGridView1[35, i].Value.ToString();
                            Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, challan_Rcvd_Date);
                                count= count+1;
                        }
                    }
                }
              
            }
            if (count ==0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Reaching here means at least one row was updated. The grid is then reloaded so the
            // new received state shows.
            MessageBox.Show("Record Update Successfully");
                Fill_InviceGridView();
            }

            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
