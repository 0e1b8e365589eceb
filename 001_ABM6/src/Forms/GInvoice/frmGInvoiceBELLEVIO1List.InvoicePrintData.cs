/*
 * Runs the invoice list form's print, due-list and SMS actions, along with its filter and input
 * handlers. Printing follows one path: ticked grid rows give invoice ids, the report table is
 * cleared, each invoice is inserted once per chosen copy type, and a named .rpt report is then
 * sent straight to the printer or opened in a viewer, with the machine id as its first parameter.
 * The form fields itemType, ReportNameInvoice and Originaldup carry the chosen copy types and
 * report names from selection to printing. FilterFlag decides whether the filter combos refresh
 * the grid. Every handler catches its own exceptions, then shows and logs an "Err ~ form ~
 * method() : message Source : source" line.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using ABM6_Invoice;
using ObbeNix;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using System.IO;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1List : Form
    {
        #region Button Event
        /// <summary>
        /// Opens the customer due-list report for the customer or agent picked in the filter, over
        /// the period in amPeriod.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string NameFlag = "";
                long Id = 0;

                // Delete_rpt_invoice(0) is called before the due rows are inserted below, so
                // within one click the insert always follows this clear step.
                int I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Any filter text other than exactly "Customer" picks the agent list, so flag "A"
                // with alstagent.SelId is the default case.
                if (cmbFilter.Text == "Customer")
                {
                    NameFlag = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    NameFlag = "A";
                    Id = alstagent.SelId;
                }
                // The party id, its "C" or "A" flag and the period's from and to dates decide
                // which due rows are inserted.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, NameFlag, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer rptC = new Reports.Master.rptViewerCustomer();
                rptC.ReportName = "CustomerDueList.rpt";
                rptC.ReportPath = Program.oGlobal.RptPath;
                rptC.ParameterFieldCount = 3;
                // Only the first report parameter is filled here, with this machine's id.
                rptC.item[0] = Program.oGlobal.MacId.ToString();
                rptC.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refreshes the grid on a paid-type change only while FilterFlag is "T"; any other value
        /// leaves the grid as it is.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same steps as btnDueList_Click but opens AgentDueList.rpt; the party still comes from
        /// the filter combo, so a "Customer" filter here inserts customer due rows under the agent
        /// layout.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string NameFlag = "";
                long Id = 0;

                int I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    NameFlag = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    NameFlag = "A";
                    Id = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, NameFlag, amPeriod.FromDate, amPeriod.ToDate);
                ABM_6.Reports.Master.rptViewerCustomer rptC = new Reports.Master.rptViewerCustomer();
                rptC.ReportName = "AgentDueList.rpt";
                rptC.ReportPath = Program.oGlobal.RptPath;
                rptC.ParameterFieldCount = 3;
                rptC.item[0] = Program.oGlobal.MacId.ToString();
                rptC.Show();
             }
             catch (Exception ex)
             {
                 LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 System.Windows.Forms.MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every text change, including the one made by the city picker in txtCity_KeyDown, refills
        /// the grid with no FilterFlag check.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }
        /// <summary>
        /// Any key press in the city box opens a keyword picker listing group 2 keywords and writes
        /// the chosen text back into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem newItem;
                ABM_6.MDI.frmList f1 = new ABM_6.MDI.frmList();
                f1.strKeyCode = "City";
                f1.Text = "City";
                f1.intKeyNo = 2;

                // Key values 65 to 90 are the letter keys A to Z; for these the key name, such as
                // "A", seeds the picker's input text, while other keys open it with none.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    f1.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> KIds = new List<ABM6_Item.Keyword>();
                // Group number 2 here matches the intKeyNo of 2 set above, so the picker lists the
                // same keyword group it is keyed to.
                KIds = Program.ObjKeywordDL.FillList(Convert.ToInt64(2));
                List<AmisysItem> comboitems = new List<AmisysItem>();

                for (int i = 0; i < KIds.Count; i++)
                {
                    // Each keyword becomes a picker item made of its key value text and its group
                    // number.
                    comboitems.Add(new AmisysItem(KIds[i].KeyValue__Z_KeyValue, KIds[i].GrpNo__Z_GrpNo));
                }

                f1.Myitems = comboitems;
                // The picker position is taken from gbWork's location, shifted 710 to the right
                // and 30 up, with a fixed 300 by 350 size below.
                f1.X_Axis = (this.gbWork.Location.X + 710);
                f1.Y_Axis = (this.gbWork.Location.Y - 30);

                f1.W_Width = 300;
                f1.H_Height = 350;

                f1.ShowDialog();
                newItem = f1.SelItem;
                // Setting the text fires txtCity_TextChanged, which refills the grid before focus
                // moves on.
                txtCity.Text = newItem.Text;
                // Sends a Tab key so focus moves to the next control after the pick.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices and then unticks every row and the select-all box.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                 int rowcount, i;
                 rowcount = dataGridView1.Rows.Count;
                 chkSelectAll.Checked = false;

                 // The clearing runs even when no row was ticked or printing stopped early,
                 // because Read_InvoiceData_ToPrintNew catches its own errors and returns normally
                 // in those cases.
                 for (i = 0; i < rowcount; i++)
                 {
                     dataGridView1[0, i].Value = 0;
                 }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Variant of Read_InvoiceData_ToPrintNew that also takes ticked rows that are hidden in
        /// the grid and builds each report separately per print type.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int rowcount;
                string ReportName = "";

                List<long> invid = new List<long>();
                rowcount = dataGridView1.Rows.Count;
                string StrInv = "";

                DataGridViewRow row = new DataGridViewRow();
                // Also stores the current row index in intRow; with no current row, CurrentRow is
                // null and the Index read throws, which the catch below reports, and nothing
                // prints.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // Column 0 holds the tick box; each ticked row's IM_Id value is parsed as a long,
                // so a blank or non-numeric id throws and ends the whole print.
                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        invid.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int len = invid.Count;
                // Nothing is cleared or printed when no row is ticked.
                if (len == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Invoice To Print ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                int I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char addAdress = 'T';


                // The InvTypeOption key in the DBSalesGInvoiceList section of the company INI
                // file, "" when missing, picks between the multi-type dialog ("T") and the invoice
                // type combo.
                string option = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (option.ToString() == "T")
                    {
                        // The dialog supplies parallel arrays, copy types in item and matching
                        // report base names in ReportNameInvoice; an empty selection stops here,
                        // after the report table has already been cleared.
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew f1 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        f1.ShowDialog();
                        itemType = f1.item;
                        ReportNameInvoice = f1.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the option, the combo's selected item gives one copy type (Text)
                        // and one report base name (Text2), so both arrays hold a single element.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    // Every non-invoice print type inserts its rows as the "Original" copy.
                    Originaldup = "Original";
                }
                for (int j = 0; j < len; j++)
                {
                    StrInv = "";
                    long invId = long.Parse(invid[j].ToString());
                    // For challans and packing slips with the rate box unticked, "False" is passed
                    // as StrInv; in every other case StrInv is an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            StrInv = "False";//IsfiledChkWithRate
                        }
                    }

                    // The address flag is reset for each invoice to 'Y' or 'N' from
                    // ChkWithAddress, so its starting value 'T' never reaches the insert.
                    if (ChkWithAddress.Checked == true)
                {
                    addAdress = 'Y';
                }
                else
                {
                    addAdress = 'N';
                }
               
                    if (PrintFlag == "Invoice")
                    {
                        // One insert is made per copy type for each invoice: for example, 3 ticked
                        // invoices and 2 chosen copy types give 6 inserts.
                        for (int j1 = 0; j1 < itemType.Length; j1++)
                        {
                            Originaldup = itemType[j1].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invId, Originaldup, StrInv, PrintFlag, addAdress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invId, Originaldup, StrInv, PrintFlag, addAdress);
                    }
                }
                if (len != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();

                    rpt.ReportPath = Program.oGlobal.RptPath;
                    rpt.ParameterFieldCount = 3;
                    // item is the parameter array for direct printing: slot 0 holds the machine id
                    // and, for invoices, slot 1 holds the copy type.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        // An unticked preview box prints straight to the printer; a ticked one
                        // opens the viewer instead.
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);

                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rpt.item[0] = Program.oGlobal.MacId.ToString();
                            rpt.Show();
                        }

                    }
                    else if (PrintFlag == "Transport")
                    {
                        rpt.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);

                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rpt.item[0] = Program.oGlobal.MacId.ToString();
                            rpt.Show();
                        }

                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing slips use the same ChallanNew.rpt layout as challans, but
                            // direct printing here passes a parameter count of 2 rather than 3.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, item);

                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rpt.item[0] = Program.oGlobal.MacId.ToString();
                            rpt.Show();
                        }

                    }
                    else
                    {
                        // One report is produced per chosen layout, with ReportNameInvoice[j]
                        // paired with itemType[j], so both arrays must have the same length; a
                        // fresh viewer is built for each layout.
                        for (int j = 0; ReportNameInvoice.Length > j; j++)
                        {
                            rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                            rpt.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            rpt.ReportPath = Program.oGlobal.RptPath;
                            rpt.ParameterFieldCount = 3;


                            if (chkPrintPreview.Checked == false)
                            {
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[j].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);

                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                rpt.item[0] = Program.oGlobal.MacId.ToString();
                                rpt.item[1] = itemType[j].ToString();
                                rpt.Show();

                            }
                        }

                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the ticked and visible invoice rows as invoices, challans, transport slips or
        /// packing slips: report rows are inserted per invoice and copy type, then the report is
        /// printed directly or previewed.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int rowcount;
                string ReportName = "";

                List<long> invid = new List<long>();
                rowcount = dataGridView1.Rows.Count;
                string StrInv = "";

                for (int i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // Rows hidden in the grid are skipped even when ticked, so only invoices
                        // shown under the current filter are printed.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            invid.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int len = invid.Count;
                if (len == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Invoice To Print ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }
                // The clear happens only after at least one invoice id has been collected.
                int I = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char addAdress = 'T';

                string option=INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                 // The copy types and report names chosen here are kept in the form fields
                 // itemType and ReportNameInvoice, which the print step further down reads.
                 if (PrintFlag == "Invoice")
                {
                    if (option.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew f1 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        f1.ShowDialog();
                        itemType = f1.item;
                        ReportNameInvoice = f1.ReportNameInvoice;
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
                    Originaldup = "Original";
                }
                for (int j = 0; j < len; j++)
                {
                    StrInv = "";
                    long invId = long.Parse(invid[j].ToString());
                    // Transport prints never set StrInv, so it stays empty for them.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            StrInv = "False";//IsfiledChkWithRate
                        }
                    }

                    if (ChkWithAddress.Checked == true)
                    {
                        addAdress = 'Y';
                    }
                    else
                    {
                        addAdress = 'N';
                    }
                    // For invoices, each copy type's insert uses that type as Originaldup, so
                    // after the loop Originaldup holds the last type.
                    if (PrintFlag == "Invoice")
                    {
                        for (int j1 = 0; j1 < itemType.Length; j1++)
                        {
                            Originaldup = itemType[j1].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invId, Originaldup, StrInv, PrintFlag, addAdress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invId, Originaldup, StrInv, PrintFlag, addAdress);
                    }
                }
                // One viewer is made up front; its report name is set by print type below and, in
                // multi-type invoice preview, it is reused for the first layout.
                ABM_6.Reports.Master.rptViewerCustomer rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                if (len != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rpt.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // The first chosen report layout is set here. With the multi-type option
                        // every chosen report is printed or opened in turn below.
                        rpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    rpt.ReportPath = Program.oGlobal.RptPath;
                    rpt.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // Only invoice prints read ExportFlag from the DBSalesGInvoiceList INI
                        // section, with "F" as the default when the key is missing.
                        rpt.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // The multi-type path depends on option still being "T"; on the combo path
                    // ReportNameInvoice holds one name, which is already set on rpt above.
                    if (PrintFlag == "Invoice" && option.ToString() == "T")
                    {
                        // Each chosen report is printed or opened in turn, with the matching copy
                        // type passed as the second parameter.
                        for (int o = 0; o < ReportNameInvoice.Length; o++)
                        {
                            ReportName = ReportNameInvoice[o].ToString() + ".rpt";
                            if (chkPrintPreview.Checked == false)
                            {
                                item[1] = itemType[o].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                            }
                            else
                            {
                                // The first layout reuses the viewer set up above; each later
                                // layout gets a new viewer with the same path, parameter count and
                                // export flag.
                                if (o > 0)
                                {
                                    rpt = new ABM_6.Reports.Master.rptViewerCustomer();
                                    rpt.ReportPath = Program.oGlobal.RptPath;
                                    rpt.ParameterFieldCount = 3;
                                    rpt.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                                }
                                rpt.ReportName = ReportName;
                                rpt.item[0] = Program.oGlobal.MacId.ToString();
                                rpt.item[1] = itemType[o].ToString();
                                rpt.Show();
                            }
                        }
                    }
                    else if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);

                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();

                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only digits, backspace (character 8) and a single decimal point; a rejected key
        /// is marked handled so it never reaches the box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                // Once the text already holds a '.', a second one is refused: with "12.5" in the
                // box, typing '.' sets Handled to true, while typing '7' is let through.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the city box, each transport text change refills the grid with no FilterFlag check.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Runs the print action named by the cmbPrintList text; names are compared exactly, case
        /// included, and any unmatched name falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // The current row index is saved in intRow before dispatch; with no current row
                // the Index read throws, and the catch below shows the error without printing
                // anything.
                intRow = row.Index;
                string rptname = cmbPrintList.Text.ToString();
                if (rptname == "Invoice")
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
                else if (rptname == "InvoiceList" || rptname == "CustomerWiseSummary" || rptname == "AgentWiseSummary")
                {

                }
                else if (rptname == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();

                }

                else if (rptname == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);

                }
                else if (rptname == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);

                }
                else if (rptname == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);

                }
                else if (rptname == "Transport")
                {
                    btnTransport_Click(sender, e);

                }
                else if (rptname == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);

                }
                else if (rptname == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);

                }
                else if (rptname == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();

                }
                else if (rptname == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();

                }
                else if (rptname == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();

                }
                else if (rptname == "Delivery Challan New")
                {
                    Print_DelivaryChallan();

                }
                else if (rptname == "Packing Slip New")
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

       

        /// <summary>
        /// Writes one SMS text file per ticked invoice, filling the message template from the
        /// invoice and its customer's account.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int rowcount;
                string invid1;
                int cell, i;

                rowcount = dataGridView1.Rows.Count;
                invid1 = "";
                cell = 0;
                for (i = 0; i < rowcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id;
                        Id = 0;
                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Ids are joined with commas: ticked ids 12 and 15 give "12,15,", and the
                        // trailing comma is cut below to give "12,15".
                        invid1 = invid1 + (Id) + ",";
                        cell += 1;
                    }
                }

                if (cell > 0)
                {
                    invid1 = invid1.Substring(0, invid1.Length - 1);
                }
                else
                {
                    invid1 = "";
                }
                List<ABM6_Account.Account> Items = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> Invoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (invid1 != "")
                {
                    // Items is filled by reference alongside the returned invoices and read by the
                    // same index i, so entry i of each list must belong to the same invoice.
                    Invoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref Items, invid1);

                    for (i = 0; Invoice.Count > i; i++)
                    {
                        string str1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template comes from key SMS1 in the SMS section of the company INI
                        // file, with str1 as the fallback when the key is missing.
                        string remarks = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", str1);
                        // Each message starts with the customer's first mobile number and a comma,
                        // ahead of the filled template text.
                        string str2 = ((baseAccount)Items[i]).AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool cal2 = remarks.Contains("@");
                        // Each pass copies the text before the next "@" into the message, then
                        // replaces the word starting there when it is @Invno, @Invdate or @invamt,
                        // or @Cmpname when that word ends the template.
                        while (cal2 == true)
                        {
                            string str3 = "";
                            int len = remarks.IndexOf("@");
                            str3 = remarks.Substring(0, len);
                            str2 += str3;
                            remarks = remarks.Substring(len);
                            // cal1 is the position of the first space after the "@"; a placeholder
                            // must be followed by a space to be matched here, since the replaced
                            // word runs up to that space.
                            int cal1 = remarks.IndexOf(" ");
                            if (cal1 > 0)
                            {
                                str3 = remarks.Substring(0, cal1);
                                if (str3 == "@Invno")
                                {
                                    str2 = str2 + ((BaseInvoice)Invoice[i]).InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    remarks = remarks.Substring(cal1);
                                }
                                else if (str3 == "@Invdate")
                                {
                                    str2 = str2 + ((BaseInvoice)Invoice[i]).Date__IM_Date.ToShortDateString() + " ";
                                    remarks = remarks.Substring(cal1);
                                }
                                else if (str3 == "@invamt")
                                {
                                    str2 = str2 + ((BaseInvoice)Invoice[i]).BillAmt__IM_BillAmt.ToString() + " ";
                                    remarks = remarks.Substring(cal1);
                                }
                                // @Cmpname is replaced only when it is the whole rest of the
                                // template, so it must be the last word; the default template ends
                                // with it.
                                if (remarks == "@Cmpname")
                                {
                                    remarks = "";
                                    str2 += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (remarks == "@Cmpname")
                                {
                                    remarks = "";
                                    str2 += Program.CmpName.ToString();
                                }
                            }
                            // A word that is not a known placeholder is kept as plain text,
                            // starting with its "@".
                            if (remarks.StartsWith("@"))
                            {
                                str2 += "@";
                                remarks = remarks.Substring(1);
                            }
                            cal2 = remarks.Contains("@");
                        }
                        // Whatever text follows the last placeholder is added at the end; for the
                        // default template nothing is left, because replacing @Cmpname emptied it.
                        str2 += remarks;
                        string path;
                        path = System.AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox folder is created only together with a new SMS folder; the
                        // file itself is written into SMS, not Outbox.
                        if (!Directory.Exists(path + "\\SMS"))
                        {
                            Directory.CreateDirectory(path + "\\SMS");
                            if (!Directory.Exists(path + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(path + "\\SMS\\Outbox");
                            }
                        }
                        // Builds a timestamp in the form yyyyMMdd_HHmmss, with month, day, hour,
                        // minute and second padded to two digits; Year is an int, and adding it to
                        // the following string makes the whole expression a string.
                        string dt = (System.DateTime.Now.Date.Year) + (System.DateTime.Now.Date.Month.ToString("00")) + (System.DateTime.Now.Date.Day.ToString("00")) + "_" + (System.DateTime.Now.Hour.ToString("00")) + (System.DateTime.Now.Minute.ToString("00")) + (System.DateTime.Now.Second.ToString("00"));
                        // BaseDirectory is joined directly with "SMS\\", which relies on it ending
                        // in a path separator; the file name combines the company code, the
                        // timestamp and the invoice number.
                        string file = path + "SMS\\" + Program.CmpCode.ToString() + "_" + dt + "_" + ((BaseInvoice)Invoice[i]).InvNo__IM_InvNo.ToString() + ".csv";
                        // FileMode.Create replaces an existing file, so two sends for the same
                        // invoice within one second keep only the last message.
                        FileStream objfilstream = new FileStream(file, FileMode.Create, FileAccess.Write);
                        StreamWriter objstreamwriter = new StreamWriter(objfilstream);

                        // The message is written as one line; closing the writer also closes the
                        // underlying file stream.
                        objstreamwriter.WriteLine(str2); objstreamwriter.Close();


                    }
                    // The success message shows only when at least one invoice was ticked; with
                    // none, the method ends silently.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Payment days accept only digits and backspace, so no decimal point or sign can be typed.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Cash/credit changes refresh the grid only while FilterFlag is "T".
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same FilterFlag gate as the other filter combos.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
