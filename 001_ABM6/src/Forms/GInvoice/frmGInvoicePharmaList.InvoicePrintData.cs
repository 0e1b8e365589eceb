/*
 * Runs the print, due-list and SMS buttons and the filter controls of an invoice list form. Its
 * grid, dataGridView1, holds one row per invoice, with a check cell in column 0 and an IM_Id
 * column. Some filter controls call Fill_InviceGridView only when FilterFlag is "T", and others
 * call it on every change. Each print path gathers the checked invoice ids, calls
 * Delete_rpt_invoice(0) and then an insert method on Program.ObjInvoiceDL; only after both does it
 * hand a report file name and the machine id to rptViewerCustomer, for a direct print or a
 * preview. The fields itemType, ReportNameInvoice and Originaldup are shared by the two invoice
 * print methods and keep their values from one click to the next, while the SMS button fills a
 * text template per checked invoice and writes each result as a one-line CSV file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using Weldano;
using ABM6_Quote;
using ABM_6.Reports.Master;
using ABM_6.Reports.Ledger;
using ABM_6.Forms.GInvoice;
using System.Linq;
using ABM_6.MDI;
using ABM6_Invoice.Defination;
using ABM6_Account;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaList : Form
    {
        /// <summary>
        /// Prints the sales register for the checked invoices. The ids come back from
        /// Get_Selected_Invoices as one string and go whole to Insert_Data_In_RptInvoice.
        /// SalesRegister.rpt is then printed or previewed with the machine id as its first
        /// parameter, and every check cell is reset afterwards.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {

                int rowCount = dataGridView1.Rows.Count;
                string strQuery = "";
                string strDNANewTemplate = "";
                List<long> lstInvoice;
                lstInvoice = new List<long>();
                DataGridViewRow currentRow1 = new DataGridViewRow();
                currentRow1 = dataGridView1.CurrentRow;
                // CurrentRow is null when the grid has no current cell, so this read throws and
                // the catch block shows and logs the error before any data call is made.
                intRow = currentRow1.Index;

                string strInvoiceIds = "";
                int iTotalCheeckedRows = 0;

                // The helper returns the id string and writes the number of checked rows through
                // the ref argument; only that count decides whether printing goes on.
                strInvoiceIds = Get_Selected_Invoices(ref iTotalCheeckedRows);


                // With no checked rows the method stops here, before the delete call, so the
                // report data is left as it was.
                if (iTotalCheeckedRows <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The delete runs before the insert below, and the report is opened only after
                // both, so the two data calls must stay in this order.
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice obj = new ABM6_Invoice.Defination.Invoice();

                strDNANewTemplate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption");
                Originaldup = "Original";

                // The whole comma-joined id string goes to the insert in one call, where the
                // invoice print methods insert one id at a time.
                res = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strInvoiceIds);

                rptViewerCustomer objcust = new rptViewerCustomer();
                objcust.ReportName = "SalesRegister.rpt";
                strQuery = "SalesRegister.rpt";
                objcust.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, though only item[0] or strParamter[0] is
                // filled on either path.
                objcust.ParameterFieldCount = 3;

                string[] strParamter;
                // The array has ten slots, but only slot 0, the machine id, is set; the rest stay
                // null when the array is passed with a count of 3.
                strParamter = new string[10];
                strParamter[0] = Program.oGlobal.MacId.ToString();
                // With preview unchecked the static call prints straight to the printer; with
                // preview checked the viewer is given the machine id in item[0] and shown.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strQuery, Program.oGlobal.RptPath, 3, strParamter);
                }
                else if (chkPrintPreview.Checked == true)//Print Preview
                {
                    objcust.item[0] = Program.oGlobal.MacId.ToString();
                    objcust.Show();
                }
                // Clearing runs after either branch, so the selection is gone once the report has
                // been sent or opened. The value 0 is written because the check cells are read
                // back through Convert.ToBoolean, which turns 0 into false.
                int rowCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowCount1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // Builds one line of the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>", so here the method part reads btnsalesRegister_Click(). The
                // same text is shown and then written to the exception log, and every handler
                // below uses this pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the grid only while FilterFlag equals "T"; with any other value the new
        /// selection is kept but the rows shown do not change.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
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
        /// Opens CustomerDueList.rpt after filling the report data with the dues of one account
        /// over the period held in amPeriod.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string strFlag = "";
                long lAccId = 0;

                // The delete runs before the due-data insert, in the same order as the print
                // paths.
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Only the exact text "Customer" picks the customer list box; any other text,
                // including an empty one, takes the agent branch with flag "A".
                if (cmbFilter.Text == "Customer")
                {
                    strFlag = "C";
                    lAccId = alstFilter.SelId;
                }
                else
                {
                    strFlag = "A";
                    lAccId = alstagent.SelId;
                }
                // The account id, the "C" or "A" flag and the FromDate and ToDate of amPeriod all
                // go to one insert call.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lAccId, strFlag, amPeriod.FromDate, amPeriod.ToDate);

                // This report is always opened as a preview, because chkPrintPreview is not read
                // here.
                rptViewerCustomer objcust = new rptViewerCustomer();
                objcust.ReportName = "CustomerDueList.rpt";
                objcust.ReportPath = Program.oGlobal.RptPath;
                objcust.ParameterFieldCount = 3;

                objcust.item[0] = Program.oGlobal.MacId.ToString();
                objcust.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same FilterFlag gate as the sales combo, so the grid refills only when the flag
        /// is "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                    Fill_InviceGridView();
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
        /// Unlike the combo handlers, this one has no FilterFlag check. Every keystroke or
        /// assignment to txtCity.Text refills the grid, including the assignment made by
        /// txtCity_KeyDown.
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
        /// Any key pressed in the city box opens a pick list of keyword group 2 entries beside
        /// gbWork. The chosen entry's text replaces the box content, and focus then moves on with a
        /// Tab.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objItemCity;
                frmList frmList = new frmList();
                frmList.strKeyCode = "City";
                frmList.Text = "City";
                frmList.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z, so pressing C seeds the list
                // with "C"; any other key opens the list with no seed text.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    frmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lobjKey = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an AmisysItem made of its key value and its group number,
                // with the group number cast to long.
                lobjKey = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> objList = new List<AmisysItem>();
                for (Int32 k = 0; k < lobjKey.Count; k++)
                {
                    objList.Add(new AmisysItem(lobjKey[k].KeyValue__Z_KeyValue, (long)lobjKey[k].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = objList;
                // The list is placed 710 pixels right of and 30 pixels above the top-left corner
                // of gbWork, and sized 300 by 350.
                frmList.X_Axis = gbWork.Location.X + 710;
                frmList.Y_Axis = gbWork.Location.Y - 30;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                frmList.ShowDialog();
                // If SelItem comes back null, reading Text throws and the catch block reports it,
                // and the box keeps its old text.
                objItemCity = frmList.SelItem;
                txtCity.Text = objItemCity.Text;

                // SendKeys queues a Tab, which moves focus to the next control once the box has
                // been filled.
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
        /// Prints the checked invoices as invoices, then clears every check cell. The clearing also
        /// runs when the print method returned early, because that method catches its own errors
        /// and returns normally.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int rowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowCount; i++)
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
        /// Variant of the invoice print that also counts checked rows hidden from view and records
        /// the current row index in intRow. For invoices it opens or prints one report per name in
        /// ReportNameInvoice, giving each the matching itemType entry as its second parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string strQuery = "";
                string strDNANewTemplate = "";
                List<long> lstInvoice;
                lstInvoice = new List<long>();
                DataGridViewRow currentRow1 = new DataGridViewRow();
                currentRow1 = dataGridView1.CurrentRow;
                // As in the sales register, a grid with no current cell makes this throw, which
                // ends the method through the catch block.
                intRow = currentRow1.Index;

                for (int i = 0; i < rowCount; i++)
                {
                    // Convert.ToBoolean turns a null cell value into false and accepts 0 and 1 as
                    // well as true and false, so unchecked, cleared and never-touched rows are all
                    // skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        lstInvoice.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                }
                int a = lstInvoice.Count;

                if (a == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The delete call runs before the type dialog, so it has already run when an empty
                // choice returns below.
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice obj = new ABM6_Invoice.Defination.Invoice();

                // Starts as 'T', but is set to 'Y' or 'N' on every pass of the invoice loop before
                // any insert uses it.
                Char isAddr = 'T';

                // When InvTypeOption is "T", the user picks copy types and report names in a
                // dialog. With any other value, itemType and ReportNameInvoice keep whatever they
                // held from the last run.
                strDNANewTemplate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption");

                if (PrintFlag == "Invoice")
                {
                    if (strDNANewTemplate.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew frmMulti = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmMulti.ShowDialog();
                        itemType = frmMulti.item;
                        ReportNameInvoice = frmMulti.ReportNameInvoice;
                        // An empty choice ends the print after the delete has run and before any
                        // insert.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    // Every non-invoice print is inserted with the single copy type "Original".
                    Originaldup = "Original";
                }

                // For invoices, each id is inserted once per entry in itemType, with Originaldup
                // set to that entry; any other flag inserts each id once. With 2 checked invoices
                // and 3 entries in itemType that makes 6 insert calls, while a challan makes 2.
                for (int i = 0; i < a; i++)
                {
                    string strchkAddRate = "";
                    Int64 lId = Int64.Parse(lstInvoice[i].ToString());

                    // The rate flag is "False" only for a challan or packing slip with chkwithRate
                    // unchecked; in every other case an empty string is passed.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            strchkAddRate = "False";
                        }

                    }

                    // The address choice is read again for each invoice, but it comes from the
                    // same checkbox, so all invoices in one run get the same 'Y' or 'N'.
                    if (ChkWithAddress.Checked == true)
                    {
                        isAddr = 'Y';
                    }
                    else
                    {
                        isAddr = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lId, Originaldup, strchkAddRate, PrintFlag, isAddr);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lId, Originaldup, strchkAddRate, PrintFlag, isAddr);
                    }
                }
                // The count a is at least 1 here, because the zero case returned earlier.
                if (a != 0)
                {
                    rptViewerCustomer objcust = new rptViewerCustomer();
                    objcust.ReportPath = Program.oGlobal.RptPath;
                    objcust.ParameterFieldCount = 3;
                    string[] strParamter;
                    strParamter = new string[10];
                    // One parameter array is shared by all branches; the invoice branch below also
                    // writes slot 1 before each direct print.
                    strParamter[0] = Program.oGlobal.MacId.ToString();


                    // Challan and packing slip both use ChallanNew.rpt; they are told apart by the
                    // PrintFlag and rate flag passed to the insert, not by the report file.
                    if (PrintFlag == "Challan")
                    {
                        objcust.ReportName = "ChallanNew.rpt";
                        strQuery = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(strQuery, Program.oGlobal.RptPath, 3, strParamter);
                        }
                        else if (chkPrintPreview.Checked == true)//Print Preview
                        {
                            objcust.item[0] = Program.oGlobal.MacId.ToString();
                            objcust.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objcust.ReportName = "Transport.rpt";
                        strQuery = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(strQuery, Program.oGlobal.RptPath, 3, strParamter);
                        }
                        else if (chkPrintPreview.Checked == true)//Print Preview
                        {
                            objcust.item[0] = Program.oGlobal.MacId.ToString();
                            objcust.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objcust.ReportName = "ChallanNew.rpt";
                        strQuery = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // This direct print passes 2 as the count argument, where the challan
                            // and transport branches pass 3.
                            rptViewerCustomer.MyDirect_PrintToPrinter(strQuery, Program.oGlobal.RptPath, 2, strParamter);
                        }
                        else if (chkPrintPreview.Checked == true)//Print Preview
                        {
                            objcust.item[0] = Program.oGlobal.MacId.ToString();
                            objcust.Show();
                        }
                    }
                    else
                    {
                        // Covers "Invoice" and any flag not matched above. ReportNameInvoice and
                        // itemType are read at the same index, so itemType needs at least as many
                        // entries as ReportNameInvoice. With names {"InvA", "InvB"} and types
                        // {"Original", "Duplicate"}, this opens InvA.rpt for Original and InvB.rpt
                        // for Duplicate.
                        for (int i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            // A fresh viewer object is made on each pass, so each Show call works
                            // on its own viewer.
                            objcust = new rptViewerCustomer();
                            objcust.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            strQuery = ReportNameInvoice[i].ToString() + ".rpt";
                            objcust.ReportPath = Program.oGlobal.RptPath;
                            objcust.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                // Slot 1 is overwritten on every pass, so each direct print gets
                                // only its own type.
                                strParamter[0] = Program.oGlobal.MacId.ToString();
                                strParamter[1] = itemType[i].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(strQuery, Program.oGlobal.RptPath, 3, strParamter);
                            }
                            else if (chkPrintPreview.Checked == true)//Print Preview
                            {
                                objcust.item[0] = Program.oGlobal.MacId.ToString();
                                objcust.item[1] = itemType[i].ToString();
                                objcust.Show();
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
        /// Main invoice print, used by btnInvoiceNew_Click. It takes rows that are both checked and
        /// visible and fills the report data per invoice as in the variant above. It then prints or
        /// previews a single report, which for invoices is always the first name in
        /// ReportNameInvoice.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;
                string strQuery = "";
                string strDNANewTemplate = "";
                List<long> lstInvoice;
                lstInvoice = new List<long>();

                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // A checked row that is hidden in the grid is left out of the print.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            lstInvoice.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }

                }
                int a = lstInvoice.Count;

                if (a == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // As in the variant, the delete has already run when an empty type choice returns
                // below.
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice obj = new ABM6_Invoice.Defination.Invoice();

                Char isAddr = 'T';

                strDNANewTemplate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption");
                if (PrintFlag == "Invoice")
                {
                    if (strDNANewTemplate.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew frmMulti = new Forms.Invoice.frmInvoiceMultiTypeNew();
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
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                // Uses the same insert loop as the variant: one call per itemType entry for
                // invoices and one per id otherwise, with the rate flag set only for challans and
                // packing slips without chkwithRate.
                for (int i = 0; i < a; i++)
                {
                    string strchkAddRate = "";
                    Int64 lId = Int64.Parse(lstInvoice[i].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            strchkAddRate = "False";
                        }

                    }

                    if (ChkWithAddress.Checked == true)
                    {
                        isAddr = 'Y';
                    }
                    else
                    {
                        isAddr = 'N';
                    }


                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lId, Originaldup, strchkAddRate, PrintFlag, isAddr);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(lId, Originaldup, strchkAddRate, PrintFlag, isAddr);
                    }
                }
                // The viewer is created once, before the branch. Only a preview shows it; a direct
                // print uses the static call with the file name held in strQuery.
                rptViewerCustomer objcust = new rptViewerCustomer();

                if (a != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        objcust.ReportName = "ChallanNew.rpt";
                        strQuery = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objcust.ReportName = "Transport.rpt";
                        strQuery = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objcust.ReportName = "ChallanNew.rpt";
                        strQuery = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Any flag not matched above takes this branch. Later names in
                        // ReportNameInvoice are not opened by this method, although rows for every
                        // chosen type were inserted above.
                        objcust.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        strQuery = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    objcust.ReportPath = Program.oGlobal.RptPath;
                    objcust.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is set only on the invoice path; challan, transport and
                        // packing slip viewers keep whatever value the viewer starts with.
                        objcust.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");

                    }

                    string[] strParamter;
                    strParamter = new string[10];
                    strParamter[0] = Program.oGlobal.MacId.ToString();
                    // Unlike the variant, no second parameter is set on either path, so only the
                    // machine id reaches the report.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strQuery, Program.oGlobal.RptPath, 3, strParamter);
                    }
                    else if (chkPrintPreview.Checked == true)//Print Preview
                    {
                        objcust.item[0] = Program.oGlobal.MacId.ToString();
                        objcust.Show();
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
        /// Lets through digits, backspace and at most one '.', and blocks any other key by setting
        /// e.Handled to true. With "12" in the box a '.' is accepted, with "12.5" a second '.' is
        /// blocked, and a letter is blocked in both cases.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check looks at the whole current text, not at the caret position, so once
                // any '.' is present no other '.' can be typed anywhere.
                if (t.Text.Contains('.'))
                {
                    // Codes 48 to 57 are '0' to '9', and 8 is backspace. The single & evaluates
                    // both sides but gives the same result as && for these bool terms.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) & e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) & e.KeyChar != 8 & e.KeyChar != '.')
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

        /// <summary>
        /// Fills the data the same way as btnDueList_Click, with the same customer or agent choice
        /// and period, but opens AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string strFlag = "";
                long lAccId = 0;

                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    strFlag = "C";
                    lAccId = alstFilter.SelId;
                }
                else
                {
                    strFlag = "A";
                    lAccId = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(lAccId, strFlag, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer objcust = new rptViewerCustomer();
                objcust.ReportName = "AgentDueList.rpt";
                objcust.ReportPath = Program.oGlobal.RptPath;
                objcust.ParameterFieldCount = 3;

                objcust.item[0] = Program.oGlobal.MacId.ToString();
                objcust.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the city box, refills the grid on every text change without the FilterFlag check.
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
        /// Writes one CSV file per checked invoice. Each file holds the customer's first mobile
        /// number, a comma, and the message built from the SMS1 template; checked rows that are
        /// hidden in the grid are included.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count;

                string strailInvoiceIds = "";

                int iTotalCheeckedRows = 0;
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 lngInvId = 0;
                        lngInvId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        // Ids are joined with a trailing comma that is cut off below, so checking
                        // ids 101 and 105 gives "101,105," and then "101,105".
                        strailInvoiceIds = strailInvoiceIds + lngInvId.ToString() + ",";

                        iTotalCheeckedRows = iTotalCheeckedRows + 1;
                    }
                }
                if (iTotalCheeckedRows > 0)
                {
                    strailInvoiceIds = strailInvoiceIds.Substring(0, strailInvoiceIds.Length - 1);
                }
                else
                {
                    strailInvoiceIds = "";
                }

                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstinvoice = new List<ABM6_Invoice.Defination.Invoice>();

                // With nothing checked the string stays empty, no files are written and no message
                // box appears.
                if (strailInvoiceIds != "")
                {

                    // Returns the invoices and fills lstAccount through the ref argument. The loop
                    // reads both lists at the same index, so the i-th account must belong to the
                    // i-th invoice and lstAccount must be at least as long as the invoice list.
                    lstinvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAccount, strailInvoiceIds);

                    for (int i = 0; i < lstinvoice.Count(); i++)
                    {
                        string strSMSFormat1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";

                        // The template is read afresh for every invoice, because the loop below
                        // cuts SMSFormat down as it goes.
                        String SMSFormat = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", strSMSFormat1);
                        // The message starts with the mobile number and a comma, which makes the
                        // written line a two-field CSV of number and text.
                        string datatransfer = lstAccount[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        bool iCont = true;
                        int j = 0;
                        // The loop runs while the remaining format still holds an '@'. Each
                        // token is taken off the front, so the format gets shorter on every pass.
                        while (iCont == true)
                        {
                            string newWord = "";
                            // Text up to the next '@' is copied unchanged. The token that starts
                            // at '@' then runs to the next space, or to the end of the template if
                            // no space follows.
                            int iWord = SMSFormat.IndexOf(@"@");
                            if (iWord < 0)
                            {
                                datatransfer = datatransfer + SMSFormat;
                                break;
                            }
                            newWord = SMSFormat.Substring(0, iWord);
                            datatransfer = datatransfer + newWord;
                            SMSFormat = SMSFormat.Substring(iWord);

                            int iWord1 = SMSFormat.IndexOf(" ");
                            if (iWord1 < 0) iWord1 = SMSFormat.Length;

                            if (iWord1 > 0)
                            {
                                newWord = SMSFormat.Substring(0, iWord1);
                                // Tokens match exactly and case-sensitively: "@Invno", "@Invdate",
                                // "@invamt" with a lower-case i, and "@Cmpname". A token with
                                // punctuation attached, as in "@Invno,", matches none of them and
                                // is copied as typed.
                                if (newWord == "@Invno")
                                {
                                    // The first three tokens append their value and a space. The
                                    // space that ended the token stays at the front of SMSFormat
                                    // and is copied on the next pass.
                                    datatransfer = datatransfer + lstinvoice[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMSFormat = SMSFormat.Substring(iWord1);
                                }
                                else if (newWord == "@Invdate")
                                {
                                    // ToShortDateString formats with the current culture, so the
                                    // date layout follows the machine's regional settings.
                                    datatransfer = datatransfer + lstinvoice[i].Date__IM_Date.ToShortDateString() + " ";
                                    SMSFormat = SMSFormat.Substring(iWord1);
                                }
                                else if (newWord == "@invamt")
                                {
                                    datatransfer = datatransfer + lstinvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSFormat = SMSFormat.Substring(iWord1);
                                }
                                else if (newWord == "@Cmpname")
                                {
                                    // The company name is added with no trailing space. In the
                                    // default template "@Cmpname" comes last with no space after
                                    // it, so the token runs to the end and the template becomes
                                    // empty.
                                    datatransfer = datatransfer + Program.CmpName.ToString();
                                    SMSFormat = SMSFormat.Substring(iWord1);
                                }
                                else
                                {
                                    // Any other word is copied as it is.
                                    datatransfer = datatransfer + newWord;
                                    SMSFormat = SMSFormat.Substring(iWord1);
                                }


                                // A format that is only "@Cmpname" at this point is filled with
                                // the company name here and emptied, which ends the loop.
                                if (SMSFormat == "@Cmpname")
                                {
                                    SMSFormat = "";
                                    datatransfer = datatransfer + Program.CmpName.ToString();
                                }

                            }
                            else
                            {
                                if (SMSFormat == "@Cmpname")
                                {
                                    SMSFormat = "";
                                    datatransfer = datatransfer + Program.CmpName.ToString();
                                }

                            }
                            iCont = SMSFormat.Contains("@");
                            j++;
                        }

                        // BaseDirectory is the application's base folder, so the SMS folder and
                        // its files are placed beside the program.
                        string dir = AppDomain.CurrentDomain.BaseDirectory;

                        // The Outbox check sits inside the branch that creates SMS, so Outbox is
                        // only made on a run where SMS did not exist yet.
                        if (!System.IO.Directory.Exists(dir + @"\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(dir + @"\SMS");

                            if (!System.IO.Directory.Exists(dir + @"\SMS\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(dir + @"\SMS\Outbox");
                            }
                        }
                        // Builds a stamp from a four-digit year and two-digit month and day, an
                        // underscore, then two-digit hour, minute and second.
                        string strDatetime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + "_" +
                            DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        // The file name joins the company code, the stamp and the invoice number
                        // with underscores and adds .csv. FileMode.Create replaces any file with
                        // the same name, so two invoices with the same InvNo written within one
                        // second share a file, and the later message is kept.
                        string strPath = dir + "SMS\\" + Program.CmpCode.ToString() + "_" + strDatetime + "_" + lstinvoice[i].InvNo__IM_InvNo.ToString() + ".csv";

                        FileStream fs = new FileStream(strPath, FileMode.Create, FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fs);

                        sw.WriteLine(datatransfer);

                        // Closing the writer flushes the line and also closes the underlying
                        // FileStream.
                        sw.Close();
                    }
                    // Shown once, after all files are written, and only when at least one invoice
                    // was checked.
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
        /// Accepts only digits and backspace, so no decimal point or sign can be typed into the
        /// payment days box.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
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
        /// Uses the same FilterFlag gate as the other combo handlers.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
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
        /// Likewise refills the grid only when FilterFlag is "T".
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                    Fill_InviceGridView();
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
