/*
 * Handles filter changes, due-list reports, the print dispatcher, printing of checked invoices,
 * key filtering for number boxes and SMS file export for the invoice list form. Filter controls
 * call Fill_InviceGridView to rebuild the grid, and the combo boxes do so only while FilterFlag is
 * "T". Printing reads the checked rows in column 0 of dataGridView1 and their IM_Id values. It
 * calls Delete_rpt_invoice(0), stages each invoice through Program.ObjInvoiceDL, then either
 * prints directly or opens rptViewerCustomer with Program.oGlobal.MacId as the first parameter.
 * btnPrint_Click routes on the text of cmbPrintList, and every method with a body catches, shows
 * and logs its exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using CrystalDecisions;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System.IO;

using ABM6_Invoice.Defination;
using Weldano;
using LorraTor;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDRARALIOList : Form
    {
        /// <summary>
        /// Refreshes the grid when the sales combo changes, but only while FilterFlag holds "T".
        /// Any other value, including empty, leaves the grid as it is. The same gate guards
        /// cmbPaidType, cmbCashCredit and cmbyesno.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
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
                // The log line joins the form name, the running method's name taken through
                // reflection, the exception message and its source. The same text is shown to the
                // user and then written through objLog, so the handler returns normally and the
                // form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }     

        /// <summary>
        /// Builds the customer due list in a fixed order: Delete_rpt_invoice(0) runs first, then
        /// Insert_DueData_In_RptInvoiceNew adds data for one account over the amPeriod range, and
        /// the viewer opens only after both data calls have returned.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string AccType = "";
                long AccId = 0;

                int Val = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Only the exact text "Customer" picks type "C" with alstFilter.SelId. Any other
                // text, including an empty combo, picks type "A" with alstagent.SelId.
                if (cmbFilter.Text == "Customer")
                {
                    AccType = "C";
                    AccId = alstFilter.SelId;
                }
                else
                {
                    AccType = "A";
                    AccId = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccId, AccType, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();

                frm.ReportName = "CustomerDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                // ParameterFieldCount is 3, but only item[0] is filled, with Program.oGlobal.MacId
                // turned into text.
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Follows the same steps as btnDueList_Click, including the account choice driven by
        /// cmbFilter, but opens AgentDueList.rpt. btnPrint_Click also calls it when "Agent Due
        /// List" is chosen.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string AccType = "";
                long AccId = 0;
                int Val = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    AccType = "C";
                    AccId = alstFilter.SelId;
                }
                else
                {
                    AccType = "A";
                    AccId = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccId, AccType, amPeriod.FromDate, amPeriod.ToDate);


                ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();

                frm.ReportName = "AgentDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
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
        /// Unlike the combo handlers, this handler has no FilterFlag check, so each typed or
        /// replaced character calls Fill_InviceGridView once.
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
        /// Any key pressed in the city box opens a modal pick list of keyword entries from
        /// ObjKeywordDL.FillList(2). The chosen item's text replaces txtCity.Text, which fires
        /// txtCity_TextChanged and refills the grid.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();

                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;

                // Key values 65 to 90 are the letters A to Z, so pressing K seeds the list's
                // InputText with "K". Other keys open the list with no seed text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> t1 = new List<ABM6_Item.Keyword>();
                t1 = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> coll = new List<AmisysItem>();

                for (int i = 0; i <= t1.Count - 1; i++)
                {
                    // Each keyword becomes an AmisysItem built from its KeyValue__Z_KeyValue and
                    // GrpNo__Z_GrpNo, in the order FillList returned them.
                    coll.Add(new AmisysItem(t1[i].KeyValue__Z_KeyValue, t1[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = coll;
                // The list is placed 710 to the right of and 30 above gbWork's location, with a
                // size of 300 by 350.
                frm.X_Axis = gbWork.Location.X + 710;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;

                frm.ShowDialog();

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has finished choosing.
                SelItem = frm.SelItem;

                txtCity.Text = SelItem.Text;
                // The Tab keystroke moves focus on to the next control once the city text is set.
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
        /// Prints the checked invoices and then clears the selection. The clearing must come after
        /// the print call, because Read_InvoiceData_ToPrintNew reads these checkboxes. It also runs
        /// when that method returned early, for example with nothing selected or an empty copy
        /// choice.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int rowcount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowcount; i++)
                {
                    // Writing 0 into column 0 covers every row, hidden ones included, and
                    // Convert.ToBoolean reads 0 as unchecked on the next print.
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
        /// Stages the checked invoices and prints them, like Read_InvoiceData_ToPrintNew, with
        /// three differences. It stores the current row index in intRow, takes checked rows even
        /// when hidden, and chooses the report inside each PrintFlag branch. For invoices it opens
        /// one viewer or direct print per entry in ReportNameInvoice and passes the matching
        /// itemType entry as the second parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int Rowcount = this.dataGridView1.Rows.Count;
                string Flag = "", ReportName = "";

                List<Int64> InvIdList = new List<Int64>();
                DataGridViewRow t1 = new DataGridViewRow();
                // If the grid has no current row, t1 is null and reading Index throws, so the
                // catch reports it and nothing is staged or printed.
                t1 = dataGridView1.CurrentRow;
                intRow = t1.Index;

                for (int i = 0; i < Rowcount; i++)
                {
                    bool Checked = Convert.ToBoolean(dataGridView1[0, i].Value);
                    if ((Checked == true))
                    {
                        // Hidden rows are included here, provided they are checked.
                        InvIdList.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }

                int totalrow = InvIdList.Count;

                if (totalrow == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int Val = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice InvoiceObj = new ABM6_Invoice.Defination.Invoice();

                char chk = 'T';
                // InvTypeOption in the DBSalesInvoiceList section of the company INI decides where
                // invoice copy types come from. "T" takes them from a dialog; any other value,
                // including the empty default for a missing key, takes them from cmbInvoiceType.
                Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (Flag.ToString() == "T") ///Its for Original And duplicate
                    {
                        frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < totalrow; i++)
                {
                    String WithRate = "";
                    long InvId = long.Parse(InvIdList[i].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            WithRate = "False";
                        }
                    }
                    if (ChkWithAddress.Checked == true)
                    {
                        chk = 'Y';
                    }
                    else
                    {
                        chk = 'N';
                    }

                    // Every invoice print here loops over itemType, even when Flag is not "T".
                    // Because itemType is a field, in that case it holds whatever the last dialog
                    // run stored.
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId, Originaldup, WithRate, PrintFlag, chk);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId, Originaldup, WithRate, PrintFlag, chk);
                    }

                }


                if (totalrow != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer frm12 = new ABM_6.Reports.Master.rptViewerCustomer();
                    frm12.ReportPath = Program.oGlobal.RptPath;
                    frm12.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        frm12.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frm12.item[0] = Program.oGlobal.MacId.ToString();
                            frm12.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm12.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frm12.item[0] = Program.oGlobal.MacId.ToString();
                            frm12.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm12.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";


                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing slips pass a parameter count of 2 to the direct print, while
                            // the challan and transport branches pass 3.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frm12.item[0] = Program.oGlobal.MacId.ToString();
                            frm12.Show();
                        }
                    }
                    else
                    {
                        // Opens one viewer or direct print per report name. Index i also picks the
                        // copy type from itemType, so the two arrays are read in step and item[1]
                        // carries the copy type for that report.
                        for (int i = 0; ReportNameInvoice.Length > i; i++)
                        {
                            frm12 = new ABM_6.Reports.Master.rptViewerCustomer();

                            frm12.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                            frm12.ReportPath = Program.oGlobal.RptPath;
                            frm12.ParameterFieldCount = 3;


                            if (chkPrintPreview.Checked == false)
                            {
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[i].ToString();

                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                frm12.item[0] = Program.oGlobal.MacId.ToString();
                                frm12.item[1] = itemType[i].ToString();
                                frm12.Show();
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
        /// Collects the IM_Id of every checked and visible row and stages each invoice through
        /// InsertData_FromInvoice_ToRptInvoice. It then prints one report for the whole batch,
        /// either straight to the printer or in a viewer, depending on chkPrintPreview.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int Rowcount = this.dataGridView1.Rows.Count;
                string Flag = "", ReportName = "";

                List<Int64> InvIdList = new List<Int64>();

                for (int i = 0; i < Rowcount; i++)
                {
                    bool Checked = Convert.ToBoolean(dataGridView1[0, i].Value);
                    if ((Checked == true))
                    {
                        // Hidden rows are skipped even when checked.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The IM_Id cell is read as text and parsed, so a checked row with an
                            // empty IM_Id throws. The catch then stops the whole print before any
                            // staging.
                            InvIdList.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }

                int totalrow = InvIdList.Count;

                // With no row selected, the method warns and returns before Delete_rpt_invoice is
                // called.
                if (totalrow == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int Val = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice InvoiceObj = new ABM6_Invoice.Defination.Invoice();

                char chk = 'T';
                Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                // For "Invoice", copy types come either from frmInvoiceMultiTypeNew, which also
                // supplies report names in ReportNameInvoice, or from the selected cmbInvoiceType
                // item. In the combo case, Text becomes the copy label and Text2 plus ".rpt" the
                // report file, so a Text2 of "InvA" gives "InvA.rpt". Other print kinds always
                // stage as "Original".
                if (PrintFlag == "Invoice")
                {
                    if (Flag.ToString() == "T") ///Its for Original And duplicate
                    {
                        frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        // An empty choice in the dialog returns here, after Delete_rpt_invoice has
                        // already run, so nothing is staged or printed.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // If no item is selected in cmbInvoiceType, the cast gives null and
                        // reading Text throws into the catch.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < totalrow; i++)
                {
                    String WithRate = "";
                    long InvId = long.Parse(InvIdList[i].ToString());

                    // WithRate stays empty except for challans and packing slips printed with
                    // chkwithRate unchecked, where it is "False". Invoices and transport slips
                    // always pass an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            WithRate = "False";
                        }
                    }
                    // chk starts as 'T' but is always replaced by 'Y' or 'N' from ChkWithAddress
                    // before the first insert, since the loop runs only when at least one invoice
                    // was collected.
                    if (ChkWithAddress.Checked == true)
                    {
                        chk = 'Y';
                    }
                    else
                    {
                        chk = 'N';
                    }

                    // For an invoice with copy types chosen in the dialog, one staging set is
                    // inserted per chosen copy type. Two types over three invoices therefore insert six sets.
                    if (PrintFlag == "Invoice" && Flag.ToString() == "T")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId, Originaldup, WithRate, PrintFlag, chk);
                        }
                    }
                    else
                    {
                        // Every other case stages one set per invoice with the single Originaldup
                        // chosen above; three checked challans, for example, give three sets
                        // labelled "Original".
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvId, Originaldup, WithRate, PrintFlag, chk);
                    }

                }


                if (totalrow != 0)
                {
                    // One viewer instance is created whether or not preview is on, but it is shown
                    // only in the preview branch.
                    ABM_6.Reports.Master.rptViewerCustomer frm12 = new ABM_6.Reports.Master.rptViewerCustomer();

                    if (PrintFlag == "Challan")
                    {
                        frm12.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm12.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm12.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // In the dialog path only the first name in ReportNameInvoice is opened,
                        // even when several copy types were staged. This else branch also takes
                        // any PrintFlag not listed above. In the combo path, the name built from
                        // Text2 is used.
                        if (PrintFlag == "Invoice" && Flag.ToString() != "T")
                        {
                            frm12.ReportName = ReportName;
                        }
                        else
                        {
                            frm12.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        }
                    }

                    frm12.ReportPath = Program.oGlobal.RptPath;
                    frm12.ParameterFieldCount = 3;


                    if (PrintFlag == "Invoice")
                    {
                        // ExportFlag is read from the same INI section only for invoices and
                        // defaults to "F" when the key is absent. The direct print call below does
                        // not receive it.
                        frm12.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "ExportFlag", "F");
                    }

                    // The parameter array has ten slots, but only item[0], the MacId text, is set,
                    // and the direct print is told there are 3 parameters.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    // With preview unchecked, the report goes straight to the printer through the
                    // static MyDirect_PrintToPrinter using the report name and path. With preview
                    // checked, the viewer form opens instead.
                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frm12.item[0] = Program.oGlobal.MacId.ToString();
                        frm12.Show();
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
        /// Filters keystrokes for an amount box. Digits (codes 48 to 57) and backspace (8) always
        /// pass, and a period (46) passes only while the box holds none. With "12" typed, a period
        /// is accepted to give "12.", and a second period is then rejected. The test reads the
        /// whole current Text, so a period stays blocked even when the existing one is selected for
        /// replacement.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains(('.')))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && (e.KeyChar != 46))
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
        /// As with txtCity, any text change refills the grid without the FilterFlag check.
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
        /// The current row index is saved into intRow before dispatching; with no current row this
        /// throws and the catch stops the print. The action then depends on the exact,
        /// case-sensitive text of cmbPrintList. "InvoiceList", "CustomerWiseSummary" and
        /// "AgentWiseSummary" match a branch that runs nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow t1 = new DataGridViewRow();
                t1 = dataGridView1.CurrentRow;
                intRow = t1.Index;

                string PrintFlag = cmbPrintList.Text.ToString();
                if (PrintFlag == "Invoice")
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
                else if (PrintFlag == "InvoiceList" || PrintFlag == "CustomerWiseSummary" || PrintFlag == "AgentWiseSummary")
                {
                }
                else if (PrintFlag == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (PrintFlag == "Cust Due List")
                {
                    // Both "Cust Due List" and "CustWise Outstanding" go to btnInvoiceList1_Click
                    // with the same sender and arguments.
                    btnInvoiceList1_Click(sender, e);
                }
                else if (PrintFlag == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (PrintFlag == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (PrintFlag == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (PrintFlag == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (PrintFlag == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (PrintFlag == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }else if (PrintFlag == "Agent Summary")
                {
                    // "AgentWise CustList" and "Agent Summary" both run Print_AgentWiseCustSumary.
                    Print_AgentWiseCustSumary();
                }
                else if (PrintFlag == "Delivery Challan New" || PrintFlag == "Packing Slip New")
                {
                     Print_DelivaryChallan();
                }
                else
                {
                    // Any text not matched above, including an empty combo, falls through to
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
        /// Writes one CSV file per selected invoice into the application's SMS folder. Each file
        /// holds one line: the customer's mobile number, a comma and the message built from the INI
        /// template. Checked rows count even when hidden. With nothing checked, no file is written
        /// and no message is shown.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int Count = dataGridView1.Rows.Count;
                string InvIds = "";
                int SelCount = 0;

                for (int i = 0; i < Count; i++)
                {
                    bool chk = Convert.ToBoolean(dataGridView1[0, i].Value);
                    if (chk == true)
                    {
                        long InvId = 0;
                        InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // Ids are joined with commas and the trailing comma is cut below, so
                        // checked ids 12, 15 and 20 become "12,15,20".
                        InvIds = InvIds + InvId.ToString() + ",";
                        SelCount++;
                    }
                }

                if (SelCount > 0)
                {
                    InvIds = InvIds.Substring(0, InvIds.Length - 1);
                }
                else
                {
                    InvIds = "";
                }

                List<ABM6_Account.Account> AccList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InvList = new List<ABM6_Invoice.Defination.Invoice>();

                if (InvIds != "")
                {
                    // ReadAll_SelectedCustomerNum returns the invoices and fills AccList through
                    // ref. The loop pairs InvList[i] with AccList[i] by position, so the two lists
                    // must come back in the same order, with AccList at least as long as InvList.
                    InvList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref AccList, InvIds);

                    for (int i = 0; i < InvList.Count; i++)
                    {
                        string DefaultMsg = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template is read again for every invoice from the SMS1 key in the
                        // SMS section, falling back to DefaultMsg when the key is missing.
                        string Msg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", DefaultMsg);
                        string SmsLine = AccList[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool HasTag = Msg.Contains("@");

                        // Each pass copies the text before the next "@" and takes the tag up to
                        // the next space. @Invno, @Invdate and @invamt (case-sensitive) become the
                        // invoice number, short date or bill amount plus a space; any other tag is
                        // copied unchanged. A tag with no space after it ends the walk. For "Due
                        // @Cmpname", the pass copies "Due ", finds no space in "@Cmpname" and
                        // appends Program.CmpName.
                        while (HasTag)
                        {
                            string Part = "";
                            int TagPos = Msg.IndexOf("@");
                            Part = Msg.Substring(0, TagPos);
                            SmsLine += Part;
                            Msg = Msg.Substring(TagPos);

                            int SpacePos = Msg.IndexOf(" ");
                            if (SpacePos > 0)
                            {
                                Part = Msg.Substring(0, SpacePos);
                                if (Part == "@Invno")
                                {
                                    SmsLine = SmsLine + InvList[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    Msg = Msg.Substring(SpacePos);
                                }
                                else if (Part == "@Invdate")
                                {
                                    SmsLine = SmsLine + InvList[i].Date__IM_Date.ToShortDateString() + " ";
                                    Msg = Msg.Substring(SpacePos);
                                }
                                else if (Part == "@invamt")
                                {
                                    SmsLine = SmsLine + InvList[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    Msg = Msg.Substring(SpacePos);
                                }
                                else
                                {
                                    SmsLine = SmsLine + Part;
                                    Msg = Msg.Substring(SpacePos);
                                }

                                if (Msg == "@Cmpname")
                                {
                                    Msg = "";
                                    SmsLine += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (Msg == "@Cmpname")
                                {
                                    Msg = "";
                                    SmsLine += Program.CmpName.ToString();
                                }
                                else
                                {
                                    SmsLine += Msg;
                                    Msg = "";
                                }
                            }

                            HasTag = Msg.Contains("@");
                        }
                        // Text after the last tag, which holds no "@", is appended here. When the
                        // walk ended on a final tag, Msg is already empty.
                        SmsLine += Msg;

                        string AppPath = AppDomain.CurrentDomain.BaseDirectory;
                        // SMS and its Outbox subfolder are created only when SMS is missing; an
                        // existing SMS folder without Outbox is left as it is. The CSV itself is
                        // written directly into SMS.
                        if (!Directory.Exists(AppPath + "\\SMS"))
                        {
                            Directory.CreateDirectory(AppPath + "\\SMS");
                            if (!Directory.Exists(AppPath + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(AppPath + "\\SMS\\Outbox");
                            }
                        }

                        // The stamp is the year, two-digit month and day, an underscore, then
                        // two-digit hour, minute and second, each read from a separate
                        // DateTime.Now call.
                        string TimeStamp = DateTime.Now.Date.Year.ToString() + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_"
                            + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        // The name joins CmpCode, the stamp and the invoice's InvNo.
                        // FileMode.Create overwrites an existing file of the same name, which
                        // happens when the same invoice is sent twice within one second.
                        string FileName = AppPath + "SMS\\" + Program.CmpCode.ToString() + "_" + TimeStamp + "_" + InvList[i].InvNo__IM_InvNo.ToString() + ".csv";

                        FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);
                        StreamWriter sw = new StreamWriter(fs);
                        sw.WriteLine(SmsLine);
                        // Closing the StreamWriter also closes the FileStream beneath it.
                        sw.Close();
                    }

                    // The success message appears once, after every invoice's file is written. An
                    // exception part-way stops the loop and leaves the files already written in
                    // place.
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
        /// Payment days accept only digits and backspace, so unlike the amount boxes, no period can
        /// be typed.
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
    }
}
