/*
 * Builds the print, filter, city lookup, amount-entry and SMS handlers of the invoice list form,
 * all driven by the rows of dataGridView1. Column 0 holds each row's tick box and column 2 its
 * bill number. The print paths share one order: clear the report table with Delete_rpt_invoice(0),
 * insert one row set per selected bill (and per copy type for invoices) through
 * Program.ObjInvoiceDL, then open rptViewerCustomer or print straight to the printer with the
 * machine id as the first report parameter. The SMS handler fills an INI template per selected
 * bill and writes each message to its own CSV file. Every handler catches its own exceptions,
 * shows them and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using System.Reflection;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ObbeNix;
using ABM_6.Reports.Master;
using ABM6_Item;
using ABM6_Reports;
using ClassLibrary1;
using System.IO;
using ABM6_Account;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceListVALRALIN : Form
    {
        private ComboBox cmbFilter;
        private GroupBox gbWork;
        /// <summary>
        /// Index of the grid's current row, saved by btnPrint_Click and
        /// Read_InvoiceData_ToPrintNew1 before they print; reading CurrentRow.Index throws when the
        /// grid has no current row, and the catch block then reports it.
        /// </summary>
        public int intRow;
        private DataGridView dataGridView1;
        private TextBox txtAmountTo;
        private TextBox txtAmountFrom;
        private string LogMessage;
        /// <summary>
        /// Copy label passed to the report insert, such as "Original"; it is overwritten with each
        /// entry of itemType while invoice rows are inserted, so after a print it holds the last
        /// type used.
        /// </summary>
        public string Originaldup;
        /// <summary>
        /// Copy types chosen for the last invoice print, either from the multi-type dialog or as a
        /// single entry built from cmbInvoiceType; the printing loops index it with the same j as
        /// ReportNameInvoice, so the two arrays must be the same length.
        /// </summary>
        public string[] itemType;
        /// <summary>
        /// Report file names without the ".rpt" extension, paired by index with itemType; the print
        /// code appends ".rpt" before handing a name to the viewer.
        /// </summary>
        public string[] ReportNameInvoice;
        /// <summary>
        /// Supplies the FromDate and ToDate bounds passed to the agent and customer due list
        /// insert.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private CheckBox chkPrintPreview;
        private RadioButton optWithoutAdd;
        private RadioButton OptWithAddress;


        /// <summary>
        /// Refills the grid only when FilterFlag is "T"; with any other value a change of paid type
        /// leaves the grid as it is.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                // Message layout shared by every handler here: "Err ~ form ~ method() : message
                // Source : source". It is shown in a box and written to the exception log, and the
                // exception is not rethrown, so the event returns normally.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Hides or shows grid rows by the paid state code in column 29, where "C" marks a paid
        /// bill and "I" an unpaid one; rows that are already hidden are made visible again instead
        /// of being tested.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int i = 0;
                // Stops one row short of Rows.Count, so the grid's last row is never touched.
                for (i = 0; i < this.dataGridView1.Rows.Count - 1; i++)
                {
                    if (this.dataGridView1.Rows[i].Visible == true)
                    {
                        // With "----All Bills----" selected, visible rows are left alone; only the
                        // paid and unpaid choices change visibility.
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                // For "UnPaid Bills", a row coded "C" is hidden and every other
                                // code stays visible; calling ToString on an empty cell throws and
                                // ends the whole pass through the catch block.
                                if (dataGridView1[29, i].Value.ToString() == "C")//Paid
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
                                if (dataGridView1[29, i].Value.ToString() == "I")//Unpaid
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
                                // Any paid type other than the three named ones filters the same
                                // way as "UnPaid Bills", hiding rows coded "C".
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
                        // A row hidden by an earlier filter is shown here and is not tested
                        // against the current paid type in this pass.
                        dataGridView1.Rows[i].Visible = true;
                    }
                }
               

            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Fills the report table with due bills for one customer or one agent over the amPeriod
        /// date range and previews "AgentDueList.rpt".
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string FType = "";
                Int64 FNo = 0;
                // Empties the report table first so rows from an earlier print do not appear in
                // this list.
                int DelComp = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // Any filter text other than "Customer" is treated as agent, so FType is "A" and
                // the id comes from the agent list.
                if (cmbFilter.Text == "Customer")
                {
                    FType = "C";
                    FNo = alstFilter.SelId;
                }
                else
                {
                    FType = "A";
                    FNo = alstagent.SelId;
                }
                // FNo is the SelId of the chosen list; the insert receives it together with the
                // type letter and the period bounds, in that order.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(FNo, FType, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer reportViewerCustomer = new rptViewerCustomer();
                reportViewerCustomer.ReportName = "AgentDueList.rpt";
                reportViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared but only the first, the machine id, is set
                // here.
                reportViewerCustomer.ParameterFieldCount = 3;
                reportViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                reportViewerCustomer.Show();
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each keystroke in the city box refills the grid and then recalculates the bill total, so
        /// the total always follows the refreshed rows.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InviceGridView();
                this.Calculate_BillTotal();
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Opens a pick list of cities on key down in the city box and copies the chosen city text
        /// into the box.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selItem;
                MDI.frmList objFrmList = new MDI.frmList();
                objFrmList.strKeyCode = "City";
                objFrmList.Text = "City";
                objFrmList.intKeyNo = 2L;
                // Key values 65 to 90 are the letter keys A to Z; pressing one seeds the list's
                // search text with that letter, while any other key opens the list with no search
                // text.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    objFrmList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstcity = new List<Keyword>();
                // Keyword group 2 holds the cities; each keyword is turned into an AmisysItem of
                // its value and group number for the list form.
                lstcity = Program.ObjKeywordDL.FillList(2L);
                List<AmisysItem> items = new List<AmisysItem>();
                for (int i = 0; i < lstcity.Count; i++)
                {
                    items.Add(new AmisysItem(lstcity[i].KeyValue__Z_KeyValue, (long)lstcity[i].GrpNo__Z_GrpNo));
                }
                objFrmList.Myitems = items;
                // Places the list relative to the gbWork group box, offset right and up from its
                // top left corner, with a fixed 300 by 350 size.
                objFrmList.X_Axis = this.gbWork.Location.X + 710;
                objFrmList.Y_Axis = this.gbWork.Location.Y - 30;
                objFrmList.W_Width = 300;
                objFrmList.H_Height = 350;
                objFrmList.ShowDialog();
                // SelItem is read only after the modal dialog closes; its Text becomes the city
                // box text, which in turn fires txtCity_TextChanged and refills the grid.
                selItem = objFrmList.SelItem;
                this.txtCity.Text = selItem.Text;
                // Sends a Tab so focus moves on to the next control once a city is picked.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Prints the ticked invoices through Read_InvoiceData_ToPrintNew, then clears every tick
        /// and the select-all box.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                this.Read_InvoiceData_ToPrintNew("Invoice");
                // The ticks are cleared even when the print returned early, for example when
                // nothing was ticked or the type dialog was cancelled.
                int Count = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Per-type print path: like Read_InvoiceData_ToPrintNew it reloads the report table for
        /// the ticked bills, but for invoices it sends each copy type to its own report, one viewer
        /// or direct print per type. It does not check row visibility or column 5.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int Count = this.dataGridView1.Rows.Count;
                string ReportType = "";
                string ReportName = "";

                List<long> SelectedBillNo = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // Needs a current row; without one the Index read throws and the catch block
                // reports it before anything is printed.
                intRow = row.Index;

                // Every row counts here, hidden ones included, as long as column 0 converts to
                // true.
                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        SelectedBillNo.Add(long.Parse(this.dataGridView1[2, i].Value.ToString()));
                    }
                }
                int BillNum = SelectedBillNo.Count;

                if (BillNum == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Clears earlier report rows before the new bills are inserted, so each print
                // shows only this selection.
                int DeleteRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0); //For Delete previous records

               
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char WithorWithoutAdd = 'T';
                
                // The "InvTypeOption" key under "SalesInvoiceList" in the company INI decides
                // whether several copy types can be chosen; "T" opens the multi-type dialog and
                // any other value, or a missing key, uses the single type in cmbInvoiceType.
                ReportType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (ReportType.ToString() == "T")
                    {

                        // The dialog is modal, so its item and ReportNameInvoice arrays are read
                        // only after it closes.
                        frmInvoiceMultiTypeNew objfrmInvoiceMultiType = new frmInvoiceMultiTypeNew();
                        objfrmInvoiceMultiType.ShowDialog();
                        itemType = objfrmInvoiceMultiType.item;
                        ReportNameInvoice = objfrmInvoiceMultiType.ReportNameInvoice;
                        // An empty type list ends the print with nothing inserted, but the report
                        // table has already been cleared above.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Text of the selected type is the copy label and Text2 is the report base
                        // name; a combo with no selection makes the cast fail and the catch block
                        // reports it.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    // Challan, transport and packing slip prints always insert rows labelled
                    // "Original".
                    Originaldup = "Original";
                }

                for (int i = 0; i < BillNum; i++)
                {
                    string WithRate = "";
                    Int64 BillNo = long.Parse(SelectedBillNo[i].ToString());

                    // WithRate becomes "False" only for challan and packing slip prints with the
                    // rate box unticked; every other case passes an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            WithRate = "False";
                        }
                    }
                    // 'T' stays the value only when neither address option is ticked; 'Y' and 'N'
                    // come from the two radio buttons.
                    if (OptWithAddress.Checked == true)
                    {
                        WithorWithoutAdd = 'Y';
                    }
                    else if (this.optWithoutAdd.Checked == true)
                    {
                        WithorWithoutAdd = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // One insert per copy type: for example 2 ticked bills and 3 types make 6
                        // inserts, each with its own Originaldup label.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(BillNo, Originaldup, WithRate, PrintFlag, WithorWithoutAdd);
                        }

                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(BillNo, Originaldup, WithRate, PrintFlag, WithorWithoutAdd);
                    }

                }
                if (BillNum != 0)
                {
                    rptViewerCustomer reportViewerCustomer = new rptViewerCustomer();

                    reportViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    reportViewerCustomer.ParameterFieldCount = 3;
                    // Parameter array for direct printing; only item[0], the machine id, is set
                    // for challan, transport and packing slip.
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        reportViewerCustomer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {

                            // Direct printing goes through the static MyDirect_PrintToPrinter with
                            // a parameter count of 3, while preview uses the viewer instance built
                            // above.
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            reportViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                            reportViewerCustomer.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        reportViewerCustomer.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {

                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            reportViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                            reportViewerCustomer.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        reportViewerCustomer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing slip uses the same report file as the challan but direct
                            // prints with a parameter count of 2 instead of 3.
                            rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            reportViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                            reportViewerCustomer.Show();
                        }
                    }
                    else
                    {
                       
                        // A new viewer is built for each report name, so a preview opens one
                        // window per copy type.
                        for (int j = 0; ReportNameInvoice.Length > j; j++)
                        {
                            reportViewerCustomer = new rptViewerCustomer();
                            reportViewerCustomer.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            reportViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                            reportViewerCustomer.ParameterFieldCount = 3;

                            if (chkPrintPreview.Checked == false)
                            {
                                item[0] = Program.oGlobal.MacId.ToString();
                                // The copy type goes in as the second parameter so each report
                                // shows only the rows inserted with that label; item is reused
                                // across passes and overwritten each time.
                                item[1] = itemType[j].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                reportViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                                reportViewerCustomer.item[1] = itemType[j].ToString();
                                reportViewerCustomer.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Main print path used by btnInvoiceNew_Click: collects ticked, visible bills, reloads the
        /// report table for them and then prints or previews a single report.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int Count = this.dataGridView1.Rows.Count;
                string ReportType = "";
                string ReportName = "";

                List<long> SelectedBillNo = new List<long>();

                // A ticked row is used only if it is visible, so rows hidden by a filter are
                // skipped even when ticked.
                for (int i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        if (this.dataGridView1.Rows[i].Visible)
                        {
                            // Column 5 must be filled and not "reference"; one ticked visible row
                            // that fails this ends the whole print before the report table is
                            // cleared.
                            if (this.dataGridView1[5, i].Value != null && this.dataGridView1[5, i].Value.ToString() != "reference")
                            {
                                SelectedBillNo.Add(long.Parse(this.dataGridView1[2, i].Value.ToString()));
                            }
                            else
                            {
                                // Bills already added to SelectedBillNo are dropped as well,
                                // because the method returns here.
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                }
                int BillNum = SelectedBillNo.Count;

                if (BillNum == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Runs only once at least one bill passed the checks above, so a rejected
                // selection leaves the earlier report rows in place.
                int DeleteRows = Program.ObjInvoiceDL.Delete_rpt_invoice(0); //For Delete previous records

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char WithorWithoutAdd = 'T';

                // Same copy type choice as the per-type path: "T" in the INI opens the multi-type
                // dialog, anything else reads cmbInvoiceType.
                ReportType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (ReportType.ToString() == "T")
                    {

                        frmInvoiceMultiTypeNew objfrmInvoiceMultiType = new frmInvoiceMultiTypeNew();
                        objfrmInvoiceMultiType.ShowDialog();
                        itemType = objfrmInvoiceMultiType.item;
                        ReportNameInvoice = objfrmInvoiceMultiType.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        // Wraps the single type and its report name in one-element arrays so the
                        // insert loop below handles both choices the same way.
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                // Inserts report rows for each bill in the order the ticks were found in the grid.
                for (int i = 0; i < BillNum; i++)
                {
                    string WithRate = "";
                    Int64 BillNo = long.Parse(SelectedBillNo[i].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            WithRate = "False";
                        }
                    }
                    if (OptWithAddress.Checked == true)
                    {
                        WithorWithoutAdd = 'Y';
                    }
                    else if (this.optWithoutAdd.Checked == true)
                    {
                        WithorWithoutAdd = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Every chosen copy type gets its own rows for the bill, all in the same
                        // report table.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(BillNo, Originaldup, WithRate, PrintFlag, WithorWithoutAdd);
                        }

                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(BillNo, Originaldup, WithRate, PrintFlag, WithorWithoutAdd);
                    }

                }
                // One viewer serves whichever report is chosen below.
                rptViewerCustomer reportViewerCustomer = new rptViewerCustomer();
                
                if (BillNum != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        reportViewerCustomer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        reportViewerCustomer.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        reportViewerCustomer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For invoices only the first report name is opened, so the rows of every
                        // chosen copy type end up in that one report.
                        reportViewerCustomer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    reportViewerCustomer.ReportPath = Program.oGlobal.RptPath;
                    reportViewerCustomer.ParameterFieldCount = 3;
                    
                    if (PrintFlag == "Invoice")
                    {
                        // The viewer's ExportFlag comes from the "ExportFlag" INI key and is "F"
                        // when the key is missing; it is set only for invoices.
                        reportViewerCustomer.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                    }
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // Unticked preview box prints straight away with the machine id as first
                    // parameter; ticked, it opens the viewer window instead.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        reportViewerCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        reportViewerCustomer.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        /// <summary>
        /// Filters key presses for the amount boxes so they accept digits, backspace and one
        /// decimal point; setting Handled to true drops the key before it reaches the box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a point, only digits (char codes 48 to 57) and backspace (8)
                // pass; for example with "12.5" in the box a second '.' is dropped, while "12"
                // still accepts it.
                if (t.Text.Contains('.'))
                {
                    //not allow 2 decimal points
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        //not allow  any thing except numbers and backspace char
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    // Only the key being typed is checked, not the text as a whole.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
                    {
                        //not allow  any thing except numbers, decimal point and backspace char
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the print request to the handler matching the text of cmbPrintList; text that
        /// matches no choice does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // "Cust Due List" and "CustWise Outstanding" share one handler, as do "AgentWise
                // CustList" and "Agent Summary"; those handlers work out the difference themselves
                // or print the same report.
                string PrintFlag = cmbPrintList.Text.ToString();
                if (PrintFlag == "Invoice")
                {
                    btnPrint_Click1(sender, e);
                }
                else if (PrintFlag == "InvoiceList" || PrintFlag == "CustomerWiseSummary" || PrintFlag == "AgentWiseSummary")
                {
                    Print_InvoiceList();
                }
                else if (PrintFlag == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (PrintFlag == "Cust Due List")
                {
                    btnInvoiceList1_Click(sender, e);
                }

                else if (PrintFlag == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);

                }
                else if (PrintFlag == "Delivery Challan")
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
                }
                else if (PrintFlag == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds one SMS line per ticked bill from the "SMS1" template in the company INI and
        /// writes each line to its own CSV file under the application folder.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int Count = 0, CalrivioCount = 0, i = 0, j;
                long BillNo;
                string BillNos = "", FileName;

                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInv = new List<ABM6_Invoice.Defination.Invoice>();
                string SMSText1, SMSText2, MobNo;
                bool flag = false;
                int Charcnt;
                Count = dataGridView1.Rows.Count;

                // Ticked rows give a comma-joined list of bill numbers; hidden rows are included
                // when ticked.
                for (i = 0; i < Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        BillNo = 0;
                        BillNo = long.Parse(this.dataGridView1[2, i].Value.ToString());
                        BillNos += BillNo.ToString() + ",";
                        CalrivioCount++;
                    }
                }
                if (CalrivioCount > 0)
                {
                    // Drops the trailing comma, so bills 12 and 15 give "12,15".
                    BillNos = BillNos.Substring(0, BillNos.Length - 1);
                }
                else
                {
                    BillNos = "";
                }

                lstAcc = new List<ABM6_Account.Account>();
                lstInv = new List<ABM6_Invoice.Defination.Invoice>();
                if (BillNos != "")
                {
                    // Fills lstAcc through ref alongside the returned invoices; both are read with
                    // the same index i, so entry i of each list must belong to the same bill.
                    lstInv = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstAcc, BillNos);
                    for (i = 0; i < lstInv.Count; i++)
                    {
                        SMSText1 = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The built-in text is the default when the INI has no "SMS1" key, and it
                        // uses the same @ tokens the loop below replaces.
                        SMSText2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSText1);
                        MobNo = "";
                        // The line starts with the customer's first mobile number and a comma, so
                        // each CSV line is the number followed by the message text.
                        MobNo = lstAcc[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                        flag = SMSText2.Contains("@");
                        Charcnt = 0;
                        // Each pass copies the text up to the next '@', then replaces the token
                        // that ends at the next space. @Cmpname is replaced only when it is the
                        // last thing left in the text. Any other token is copied as it stands, so
                        // every pass moves on and the loop ends once no '@' remains.
                        while (flag == true)
                        {

                            string item = "";
                            int fromchar = SMSText2.IndexOf("@", 0);
                            // The loop runs only while an '@' is left, so IndexOf never returns -1.
                            item = SMSText2.Substring(0, fromchar);
                            MobNo = MobNo + item;
                            SMSText2 = SMSText2.Substring(fromchar);
                            int Firstspace = SMSText2.IndexOf(" ");
                            if (Firstspace > 0)
                            {
                                item = SMSText2.Substring(0, Firstspace);
                                if (item == "@Invno")
                                {
                                    MobNo += lstInv[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMSText2 = SMSText2.Substring(Firstspace);
                                }
                                else if (item == "@Invdate")
                                {
                                    MobNo += lstInv[i].Date__IM_Date.ToShortDateString() + " ";
                                    SMSText2 = SMSText2.Substring(Firstspace);
                                }
                                else if (item == "@invamt")
                                {
                                    MobNo += lstInv[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    SMSText2 = SMSText2.Substring(Firstspace);
                                }
                                if (SMSText2 == "@Cmpname")
                                {
                                    SMSText2 = "";
                                    MobNo += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSText2 == "@Cmpname")
                                {
                                    SMSText2 = "";
                                    MobNo += Program.CmpName.ToString();
                                }
                            }
                            // Firstspace still points at the end of the token here, because an
                            // unknown token leaves SMSText2 unchanged; after a known token is
                            // replaced the text starts with a space, so this branch is skipped.
                            if (SMSText2.StartsWith("@"))
                            {
                                int TagEnd = Firstspace > 0 ? Firstspace : SMSText2.Length;
                                MobNo += SMSText2.Substring(0, TagEnd);
                                SMSText2 = SMSText2.Substring(TagEnd);
                            }

                            flag = SMSText2.Contains("@");
                            Charcnt++;

                        }
                        // Whatever follows the last token, or the whole template when it has no
                        // '@', is appended to finish the line.
                        MobNo += SMSText2;
                        FileName = AppDomain.CurrentDomain.BaseDirectory;

                        // The Outbox folder is created only together with a new SMS folder, and
                        // the CSV files are written to the SMS folder itself.
                        if (!Directory.Exists(FileName + "\\SMS"))
                        {
                            Directory.CreateDirectory(FileName + "\\SMS");
                            if (!Directory.Exists(FileName + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(FileName + "\\SMS\\Outbox");
                            }
                        }
                        // Time stamp of four-digit year, two-digit month and day, an underscore,
                        // then two-digit hour, minute and second.
                        string D = DateTime.Now.Date.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + "_"
                                    + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // File name is the company code, the time stamp and the invoice number, so
                        // files for different invoices in the same second do not collide;
                        // FileMode.Create overwrites a file that already has the same name.
                        string file = FileName + "SMS\\" + Program.CmpCode.ToString() + "_" + D + "_" + lstInv[i].InvNo__IM_InvNo + ".csv";

                        // Each file holds a single line, and closing the writer also closes the
                        // file stream under it.
                        FileStream OutputFile = new FileStream(file, FileMode.Create, FileAccess.Write);
                        StreamWriter sw = new StreamWriter(OutputFile);
                        sw.WriteLine(MobNo);
                        sw.Close();
                    }
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Payment days accept only digits and backspace; a decimal point is dropped along with
        /// every other key.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    //not allow  any thing except numbers and backspace char
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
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
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }


        }
        /// <summary>
        /// As with the paid type, a cash or credit change refills the grid only while FilterFlag is
        /// "T".
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private CheckBox chkwithRate;
        private ComboBox cmbInvoiceType;
        private ComboBox cmbPrintList;
        private ComboBox cmbPaidType;
        private TextBox txtCity;
        private CheckBox chkSelectAll;

        #region Weldano .........
        /// <summary>
        /// Grid lists whose SelId gives the customer or agent id for the due list insert;
        /// alstFilter is read when the filter is "Customer" and alstagent otherwise.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        private ObbeNix.ObbeNixGrid alstagent;
        #endregion Weldano .........
    }
}
