/*
 * Handles the invoice list form's print, report, SMS-file and filter events. Most actions read the
 * checked rows of dataGridView1, using column 0 as the check and column 2 as the invoice number,
 * stage data through Program.ObjInvoiceDL, and then either print directly with the static
 * rptViewerCustomer.MyDirect_PrintToPrinter or open a rptViewerCustomer preview. Each report
 * method in this file runs in the same order: Delete_rpt_invoice(0), one or more inserts, then
 * print or show with Program.oGlobal.MacId as the first report parameter. Filter controls call
 * Fill_InviceGridView to rebuild the grid, while FillGV_BYBillWise only switches row visibility
 * from the status letter in column 29. Form fields such as Originaldup, itemType,
 * ReportNameInvoice and intRow are written here and read again across the print steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using ABM_6.MDI;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using System.Reflection;
using ABM6_Invoice;
using LorraTor;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Xml.Serialization;
using System.Data.OleDb;
using ClassLibrary1;
using ABM6_Voucher;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTList : System.Windows.Forms.Form
    {
        #region Click

        /// <summary>
        /// Builds the customer due list: one selector's id is chosen by the filter type, due rows
        /// for the amPeriod date range are staged, and CustomerDueList.rpt is opened in a preview
        /// window rather than sent to the printer.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string fulterFlg = "";
                long FilterVal = 0;
                // The delete runs before the insert so the steps stay in the order clear, stage,
                // view; j is reassigned by the insert below.
                int j = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Only the exact text "Customer" sends "C" with alstFilter.SelId; any other text,
                // including an empty combo, sends "A" with alstagent.SelId.
                if (cmbFilter.Text == "Customer")
                {
                    fulterFlg = "C";
                    FilterVal = alstFilter.SelId;
                }
                else
                {
                    fulterFlg = "A";
                    FilterVal = alstagent.SelId;
                }


                j = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(FilterVal, fulterFlg, amPeriod.FromDate, amPeriod.ToDate);



                ABM_6.Reports.Master.rptViewerCustomer oF = new ABM_6.Reports.Master.rptViewerCustomer();
                oF.ReportName = "CustomerDueList.rpt";
                oF.ReportPath = Program.oGlobal.RptPath;
                oF.ParameterFieldCount = 3;
                // The machine id is the only parameter filled here; it is the same value the
                // invoice print methods below pass as myitem[0].
                oF.item[0] = Program.oGlobal.MacId.ToString();
                oF.Show();
            }
            catch (Exception ex)
            {
                // The text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown to the user first and then written to the exception log,
                // and the handler returns normally, so the exception goes no further than this
                // method.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any change of the agent selection rebuilds the grid at once, with no FilterFlag check,
        /// unlike the paid-type and cash/credit combos below.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the position and size used by alstagent before its list is shown: offsets of 430 to
        /// the right and 96 down from gbWork's location, a 420 by 350 box, the section name
        /// "UserAccountList12" and the agent group number from Program.oGlobal.GrpAgent as text.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        #endregion

        #region all methods
        /// <summary>
        /// Refreshes the grid only while FilterFlag is "T"; with any other value a change of paid
        /// type does nothing here.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters the grid by payment status without reloading data, using the status letter in
        /// column 29. Rows hidden on entry are made visible and are not tested, while visible rows
        /// are tested against the chosen paid type. The loop stops one row before Rows.Count, so
        /// the last grid row is not visited.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int Rowcnt = 0;
                Rowcnt = 0;

                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        // "----All Bills----" leaves every visible row as it is. "UnPaid Bills"
                        // hides rows whose column 29 is "C", "Paid Bills" hides rows whose column
                        // 29 is "I", and any other text falls to the last branch and acts like
                        // "UnPaid Bills". A row with some other letter, such as "X", stays visible
                        // under every choice.
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                // A null cell in column 29 throws on ToString here; the catch
                                // below reports it and the rows after it are left as they were.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the same steps as btnDueList_Click and differs only in the report file,
        /// AgentDueList.rpt; the filter combo still decides whether a customer id or an agent id is
        /// sent. btnPrint_Click also calls this when "Agent Due List" is chosen.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string fulterFlg = "";
                long FilterVal = 0;
                int j = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    fulterFlg = "C";
                    FilterVal = alstFilter.SelId;
                }
                else
                {
                    fulterFlg = "A";
                    FilterVal = alstagent.SelId;
                }

                j = Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(FilterVal, fulterFlg, amPeriod.FromDate, amPeriod.ToDate);


                ABM_6.Reports.Master.rptViewerCustomer oF = new ABM_6.Reports.Master.rptViewerCustomer();
                oF.ReportName = "AgentDueList.rpt";
                oF.ReportPath = Program.oGlobal.RptPath;
                oF.ParameterFieldCount = 3;
                oF.item[0] = Program.oGlobal.MacId.ToString();
                oF.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each text change rebuilds the grid and only then recalculates the bill total, so the
        /// total is computed after the rebuild.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key that reaches this handler opens the city picker, filled from keyword group 2.
        /// After the dialog closes, the chosen item's text replaces txtCity.Text and a TAB is sent
        /// to move focus to the next control.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem AcItem;
                frmList ofrmList = new frmList();
                ofrmList.strKeyCode = "City";
                ofrmList.Text = "City";
                ofrmList.intKeyNo = 2;
                // KeyValue 65 to 90 are the letter keys A to Z, so pressing C seeds the picker
                // with "C"; digits and other keys open it with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> objkeyword = new List<Keyword>();
                List<AmisysItem> my = new List<AmisysItem>();
                // Each Keyword becomes an AmisysItem made of its KeyValue and GrpNo, in the order
                // FillList returns them.
                objkeyword = Program.ObjKeywordDL.FillList(2);

                for (int i = 0; i < objkeyword.Count; i++)
                {
                    my.Add(new AmisysItem(objkeyword[i].KeyValue__Z_KeyValue, objkeyword[i].GrpNo__Z_GrpNo));
                }
                ofrmList.Myitems = my;
                ofrmList.X_Axis = gbWork.Location.X + 710;
                ofrmList.Y_Axis = gbWork.Location.Y - 30;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;
                ofrmList.ShowDialog();
                // If SelItem is null, reading AcItem.Text throws, the catch reports it, and
                // txtCity keeps its old text with no TAB sent.
                AcItem = ofrmList.SelItem;
                // Assigning Text raises the box's TextChanged event when the value changes.
                txtCity.Text = AcItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Prints the checked, visible invoices through Read_InvoiceData_ToPrintNew and then clears
        /// every check: chkSelectAll is unticked and column 0 of each row is set to 0. The clearing
        /// has to come after the print, because the print reads the selection from column 0.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int Rowcnt = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Rowcnt; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages every checked row, visible or not, into the report data and then prints or
        /// previews by print type. Each type has its own branch and its own parameter count, and
        /// multi-type invoice mode gives one report per chosen type. The current row index is
        /// stored in intRow before the selection is collected.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int Rowcnt = dataGridView1.Rows.Count;
                string MultiTypeFlag = "";
                string ReportName = "";

                System.Collections.Generic.List<long> InvNolist = new System.Collections.Generic.List<long>();
                DataGridViewRow oRow = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell; oRow.Index then throws and
                // the catch reports it before anything is staged.
                oRow = dataGridView1.CurrentRow;
                intRow = oRow.Index;
                for (int i = 0; i < Rowcnt; i++)
                {
                    // A row counts when its column 0 value converts to true; column 2 must hold
                    // text that long.Parse accepts, or the parse throws and nothing is printed.
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        InvNolist.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }

                int chkRow = InvNolist.Count;

                // With nothing checked the method returns before Delete_rpt_invoice runs.
                if (chkRow == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int j = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char AddressFlag = 'T';
                // Only the exact value "T" under SalesInvoiceList/InvTypeOption in the company INI
                // turns on multi-type printing; the default "" or any other value uses the single
                // type chosen in cmbInvoiceType.
                MultiTypeFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (MultiTypeFlag.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frmInvoiceMultiTypeNew = new frmInvoiceMultiTypeNew();
                        frmInvoiceMultiTypeNew.ShowDialog();
                        // itemType and ReportNameInvoice are form fields, filled here from the
                        // dialog and read again in the staging and printing loops; the entries at
                        // the same index k belong together, so item type k is printed with report
                        // k.
                        itemType = frmInvoiceMultiTypeNew.item;
                        ReportNameInvoice = frmInvoiceMultiTypeNew.ReportNameInvoice;
                        // This return happens after Delete_rpt_invoice(0) has already run, with
                        // nothing inserted.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // In single-type mode the combo item's Text becomes the copy label passed
                        // to every insert, and its Text2 names the report file; a Text2 of "Bill1"
                        // gives "Bill1.rpt".
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }

                }
                else
                {
                    // Every print type other than "Invoice" is staged with the label "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i < chkRow; i++)
                {
                    string withRateOf = "";
                    long InvNum = long.Parse(InvNolist[i].ToString());
                    // withRateOf stays empty except for Challan and Packing Slip printed with
                    // chkwithRate unticked, where it becomes "False"; the string is passed to the
                    // insert as it is.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            withRateOf = "False";
                        }
                    }

                    // AddressFlag starts as 'T' and becomes 'Y' or 'N' from the two option
                    // buttons; if neither button is checked it stays 'T' for every invoice.
                    if (OptWithAddress.Checked)
                    {
                        AddressFlag = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        AddressFlag = 'N';
                    }

                    // In multi-type invoice mode each invoice is inserted once per chosen type,
                    // with Originaldup set to that type: 3 checked invoices and 2 types give 6
                    // inserts. Originaldup still holds the last type afterwards.
                    if (PrintFlag == "Invoice" && MultiTypeFlag == "T")
                    {
                        for (int k = 0; k < itemType.Length; k++)
                        {
                            Originaldup = itemType[k].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNum, Originaldup, withRateOf, PrintFlag, AddressFlag);
                        }

                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNum, Originaldup, withRateOf, PrintFlag, AddressFlag);
                    }
                }

                if (chkRow != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer oF = new ABM_6.Reports.Master.rptViewerCustomer();
                    oF.ReportPath = Program.oGlobal.RptPath;
                    oF.ParameterFieldCount = 3;
                    // myitem carries the parameters for direct printing: slot 0 is the machine id
                    // and, for invoices, slot 1 is the copy label or type; the other slots stay
                    // null.
                    string[] myitem = new string[10];
                    myitem[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        oF.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            // Without preview the report goes straight to the printer through the
                            // static MyDirect_PrintToPrinter with a parameter count of 3; with
                            // preview the viewer instance is shown instead.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, myitem);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            oF.item[0] = Program.oGlobal.MacId.ToString();
                            oF.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        oF.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, myitem);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            oF.item[0] = Program.oGlobal.MacId.ToString();
                            oF.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        oF.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (!chkPrintPreview.Checked)
                        {
                            // Packing Slip uses the same ChallanNew.rpt file as Challan but passes
                            // a parameter count of 2 to direct printing, while its preview still
                            // has ParameterFieldCount 3.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, myitem);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            oF.item[0] = Program.oGlobal.MacId.ToString();
                            oF.Show();
                        }
                    }
                    else if (MultiTypeFlag != "T")
                    {
                        oF.ReportName = ReportName;
                        if (!chkPrintPreview.Checked)
                        {
                            // For a single-type invoice the copy label goes in as the second
                            // parameter for both direct printing and preview.
                            myitem[1] = Originaldup;
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, myitem);
                        }
                        else
                        {
                            oF.item[0] = Program.oGlobal.MacId.ToString();
                            oF.item[1] = Originaldup;
                            oF.Show();
                        }
                    }
                    else
                    {
                        // Multi-type mode prints or previews one report per entry of
                        // ReportNameInvoice, each with a new viewer and with the matching itemType
                        // entry as parameter 1, so two chosen types give two print jobs or two
                        // preview windows. itemType needs at least as many entries as
                        // ReportNameInvoice, or itemType[k] throws partway through.
                        for (int k = 0; ReportNameInvoice.Length > k; k++)
                        {
                            oF = new ABM_6.Reports.Master.rptViewerCustomer();

                            oF.ReportName = ReportNameInvoice[k].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[k].ToString() + ".rpt";

                            oF.ReportPath = Program.oGlobal.RptPath;
                            oF.ParameterFieldCount = 3;

                            if (!chkPrintPreview.Checked)
                            {
                                myitem[0] = Program.oGlobal.MacId.ToString();
                                myitem[1] = itemType[k].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, myitem);
                            }
                            else if (chkPrintPreview.Checked)
                            {
                                oF.item[0] = Program.oGlobal.MacId.ToString();
                                oF.item[1] = itemType[k].ToString();
                                oF.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " +  this.Name  + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Print routine called by btnInvoiceNew_Click: it stages each checked and visible invoice
        /// and then sends a single report to the printer or to a preview. Unlike
        /// Read_InvoiceData_ToPrintNew1, rows hidden by filtering are skipped, the report name is
        /// chosen once and printed once, and for invoices the viewer's ExportFlag is read from the
        /// company INI.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int Rowcnt = dataGridView1.Rows.Count;
                string MultiTypeFlag = "";
                string ReportName = "";

                System.Collections.Generic.List<long> InvNolist = new System.Collections.Generic.List<long>();
               
                for (int i = 0; i < Rowcnt; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // A checked row hidden by FillGV_BYBillWise is not printed; with "UnPaid
                        // Bills" chosen, a checked paid bill stays out of the print.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            InvNolist.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                    }
                }

                int chkRow = InvNolist.Count;

                if (chkRow == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // This clearing runs only once the selection is known to be non-empty; the staging
                // that follows uses the same rules for labels, rate and address flags as
                // Read_InvoiceData_ToPrintNew1.
                int j = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char AddressFlag = 'T';
                MultiTypeFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (MultiTypeFlag.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frmInvoiceMultiTypeNew = new frmInvoiceMultiTypeNew();
                        frmInvoiceMultiTypeNew.ShowDialog();
                        itemType = frmInvoiceMultiTypeNew.item;
                        ReportNameInvoice = frmInvoiceMultiTypeNew.ReportNameInvoice;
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

                for (int i = 0; i < chkRow; i++)
                {
                    string withRateOf = "";
                    long InvNum = long.Parse(InvNolist[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            withRateOf = "False";
                        }
                    }

                    if (OptWithAddress.Checked)
                    {
                        AddressFlag = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        AddressFlag = 'N';
                    }

                    // Multi-type mode still inserts one set of rows per chosen type for every
                    // invoice, even though only one report file is opened below.
                    if (PrintFlag == "Invoice" && MultiTypeFlag == "T")
                    {
                        for (int k = 0; k < itemType.Length; k++)
                        {
                            Originaldup = itemType[k].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNum, Originaldup, withRateOf, PrintFlag, AddressFlag);
                        }

                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(InvNum, Originaldup, withRateOf, PrintFlag, AddressFlag);
                    }
                }

                    if (chkRow != 0)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer oF = new ABM_6.Reports.Master.rptViewerCustomer();

                        // The report file is fixed for Challan, Transport and Packing Slip, taken
                        // from the cmbInvoiceType item for a single-type invoice, and otherwise
                        // taken from the first entry of ReportNameInvoice.
                        if (PrintFlag == "Challan")
                        {
                            oF.ReportName = "ChallanNew.rpt";
                            ReportName = "ChallanNew.rpt";
                        }
                        else if (PrintFlag == "Transport")
                        {
                            oF.ReportName = "Transport.rpt";
                            ReportName = "Transport.rpt";
                        }
                        else if (PrintFlag == "Packing Slip")
                        {
                            oF.ReportName = "ChallanNew.rpt";
                            ReportName = "ChallanNew.rpt";
                        }
                        else if (MultiTypeFlag != "T")
                        {
                            oF.ReportName = ReportName;
                        }
                        else
                        {
                            // ReportNameInvoice must hold at least one entry here, or indexing [0]
                            // throws and the catch reports it after the rows have been staged.
                            oF.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        }

                        oF.ReportPath = Program.oGlobal.RptPath;
                        oF.ParameterFieldCount = 3;
                        if (PrintFlag == "Invoice")
                        {
                            // ExportFlag is read only for invoices and falls back to "F" when the
                            // INI key is missing; other print types leave the viewer's value as it
                            // was.
                            oF.ExportFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                        }

                        string[] myitem = new string[10];
                        myitem[0] = Program.oGlobal.MacId.ToString();
                        if (!chkPrintPreview.Checked)
                        {
                            // Direct printing passes a parameter count of 3 for every print type
                            // here, Packing Slip included, and sets only the machine id in myitem.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, myitem);
                        }
                        else if (chkPrintPreview.Checked)
                        {
                            oF.item[0] = Program.oGlobal.MacId.ToString();
                            oF.Show();
                        }
                    }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Both amount boxes share KeyPressValidation, so they accept the same characters.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits (48 to 57), backspace (8) and a single decimal point: '.' is allowed only
        /// while t.Text has none. With "12" typed, '.' is accepted; with "12.5", another '.' or a
        /// letter is rejected by setting Handled. No minus sign is accepted, so only non-negative
        /// amounts can be typed.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                if (t.Text.Contains('.') == true)
                {
                    if (((e.KeyChar < 48) || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if (((e.KeyChar < 48) || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A change of transport text rebuilds the grid but, unlike txtCity_TextChanged, does not
        /// recalculate the bill total.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Routes the Print button by the exact text of cmbPrintList; text that matches no entry
        /// does nothing. Two pairs share a target: "Cust Due List" and "CustWise Outstanding" both
        /// call btnInvoiceList1_Click, and "AgentWise CustList" and "Agent Summary" both call
        /// Print_AgentWiseCustSumary.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow oRow = new DataGridViewRow();
                // intRow is stored before dispatch; with no current row, CurrentRow is null,
                // reading Index throws, and no print runs for any list type.
                oRow = dataGridView1.CurrentRow;
                intRow = oRow.Index;

                string ListType = cmbPrintList.Text.ToString();
                if (ListType == "Invoice")
                {
                    this.btnPrint_Click1(sender, e);
                }
                else if (ListType == "InvoiceList")
                {
                    this.Print_InvoiceList();
                }
                else if (ListType == "InvoiceDetail")
                {
                    this.Print_InvoiceListdetail();
                }
                else if (ListType == "Cust Due List")
                {
                    this.btnInvoiceList1_Click(sender, e);
                }
                else if (ListType == "CustWise Outstanding")
                {
                    this.btnInvoiceList1_Click(sender, e);
                }
                else if (ListType == "Challan")
                {
                    this.btnChalln_Click(sender, e);
                }
                else if (ListType == "Transport")
                {
                    this.btnTransport_Click(sender, e);
                }
                else if (ListType == "Packing Slip")
                {
                    this.btnPackingSlip_Click(sender, e);
                }
                else if (ListType == "Agent Due List")
                {
                    this.btnAgenDuelist_Click(sender, e);
                }
                else if (ListType == "AgentWise OutStanding")
                {
                    this.Print_AgentWiseOutstanding();
                }
                else if (ListType == "AgentWise CustList")
                {
                    this.Print_AgentWiseCustSumary();
                }
                else if (ListType == "Agent Summary")
                {
                    this.Print_AgentWiseCustSumary();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one SMS file per selected invoice into the SMS folder under the application base
        /// directory. Each file holds a single line made of the customer's first mobile number, a
        /// comma, and the message built from the template. Checked rows are used whether they are
        /// visible or not.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int Rowcnt = dataGridView1.Rows.Count;
                string InvNolist = "";
                int j = 0;
                string fileName = "";
                for (int i = 0; i < Rowcnt; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long InvNo = long.Parse(dataGridView1[2, i].Value.ToString());
                        // Each checked invoice number is followed by a comma, and the last comma
                        // is cut below: 12 and 15 give "12,15," and then "12,15".
                        InvNolist += InvNo.ToString() + ",";
                        j++;
                    }
                }

                if (j > 0)
                {
                    InvNolist = InvNolist.Substring(0, InvNolist.Length - 1);
                }
                else
                {
                    InvNolist = "";
                }

                List<ABM6_Account.Account> myAc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (InvNolist != "")
                {
                    // myAc is filled through ref by the same call, and myAc[i] is paired with
                    // objInvoice[i] by position, so both lists must come back in the same order
                    // and myAc must be at least as long.
                    objInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref myAc, InvNolist);

                    for (int i = 0; i < objInvoice.Count; i++)
                    {
                        string mySMS = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template comes from key SMS1 in the SMS section of the company INI,
                        // falling back to the built-in text. It is read again for each invoice
                        // because the loop below uses up singleSMS.
                        string singleSMS = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", mySMS);

                        string comData = myAc[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool flag = singleSMS.Contains("@");
                        int cnt = 0;
                        // Each pass copies the text up to the next '@' and then handles one tag.
                        // Tags are matched case by case: "@Invno", "@Invdate" and "@invamt" are
                        // replaced by their value plus a space, "@Cmpname" only when it is the
                        // whole remaining text, and any other tag is copied unchanged.
                        while (flag == true)
                        {
                            string temp = "";
                            int index = singleSMS.IndexOf("@");
                            temp = singleSMS.Substring(0, index); //Write and before that Hello 
                            comData = comData + temp;
                            singleSMS = singleSMS.Substring(index);  //Set the string from @Rate according to example

                            // Only the placeholder word up to the next space is compared. A word
                            // such as "@Invno," keeps its comma, matches none of the names and is
                            // copied as it stands below.
                            int index1 = singleSMS.IndexOf(" ");
                            if (index1 < 0)
                            {
                                index1 = singleSMS.Length;
                            }
                            if (index1 > 0)
                            {
                                temp = singleSMS.Substring(0, index1);
                                if (temp == "@Invno")
                                {
                                    comData = comData + objInvoice[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    singleSMS = singleSMS.Substring(index1);
                                }
                                else if (temp == "@Invdate")
                                {
                                    comData = comData + objInvoice[i].Date__IM_Date.ToShortDateString() + " ";
                                    singleSMS = singleSMS.Substring(index1);
                                }
                                else if (temp == "@invamt")
                                {
                                    comData = comData + objInvoice[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    singleSMS = singleSMS.Substring(index1);
                                }

                                // On the built-in template, the text left after "@invamt" is " is
                                // Due @Cmpname". The next pass copies " is Due " and leaves
                                // "@Cmpname"; with no space found, index1 becomes its length of 8,
                                // and this check replaces it with Program.CmpName. The loop then
                                // ends because no '@' remains.
                                if (singleSMS == "@Cmpname")
                                {
                                    singleSMS = singleSMS.Replace("@Cmpname", "");
                                    comData = comData + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (singleSMS == "@Cmpname")
                                {
                                    singleSMS = singleSMS.Replace("@Cmpname", "");
                                    comData = comData + Program.CmpName.ToString();
                                }
                            }
                            // This is reached only when the tag matched none of the names, because
                            // a matched tag leaves singleSMS starting with a space or empty; the
                            // unknown tag is copied whole and the scan moves past it, so the loop
                            // cannot stall on it.
                            if (singleSMS.StartsWith("@"))
                            {
                                int TagEnd = index1 > 0 ? index1 : singleSMS.Length;
                                comData = comData + singleSMS.Substring(0, TagEnd);
                                singleSMS = singleSMS.Substring(TagEnd);
                            }

                            if (!singleSMS.Contains("@"))//Check the string contain the key word or not true or false 
                            {
                                flag = false;
                            }
                        }
                        // Any text after the last tag, or the whole template when it has no '@',
                        // is appended here.
                        comData = comData + singleSMS;

                        string path = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox subfolder is created only along with a new SMS folder, and
                        // the files are written into SMS itself.
                        if (!Directory.Exists(path + "\\SMS"))
                        {
                            Directory.CreateDirectory(path + "\\SMS");
                            if (!Directory.Exists(path + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(path + "\\SMS\\Outbox");
                            }
                        }
                        // The stamp is the year, two-digit month and day, an underscore, then
                        // two-digit hour, minute and second; the invoice number added below keeps
                        // files written in the same second apart, and FileMode.Create replaces any
                        // file that already has the name.
                        string filePath = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        fileName = path + "SMS\\" + Program.CmpCode.ToString() + "_" + filePath + "_" + objInvoice[i].InvNo__IM_InvNo.ToString() + ".csv";//Location where data is saved
                        FileStream objFilestream = new FileStream(fileName, FileMode.Create, System.IO.FileAccess.Write);
                        StreamWriter objStreamWriter = new StreamWriter(objFilestream);
                        objStreamWriter.WriteLine(comData);

                        // Closing the writer flushes the line and closes the FileStream under it.
                        objStreamWriter.Close();
                    }
                    // The success message appears only after every file is written and only when
                    // at least one row was checked; with nothing checked the method ends without a
                    // message.
                    System.Windows.Forms.MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Accepts only digits and backspace, so no decimal point or sign can be typed into the
        /// payment-days box.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48) || e.KeyChar > 57) && e.KeyChar != 8)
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
                LogMessage = "Err ~ " +  this.Name  + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like cmbPaidType_SelectedIndexChanged, this refreshes the grid only while FilterFlag is
        /// "T".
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
