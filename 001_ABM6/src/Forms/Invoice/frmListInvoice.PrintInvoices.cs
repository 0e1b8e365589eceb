/*
 * Handles printing, reporting and filtering for the invoice list form, driven by the grid's tick
 * box in column 0 and the number held in column 2. Each print path gathers the ticked rows and
 * calls Delete_rpt_invoice(0). It then calls InsertData_FromInvoice_ToRptInvoice once per invoice,
 * or once per invoice and type, and opens a rptViewerCustomer with the machine id as its first
 * parameter, either as a preview or sent straight to the printer. The due-list buttons follow the
 * same delete, fill and show order, using a customer or agent filter. The SMS button writes one
 * CSV file per selected invoice, and the filter handlers rebuild the grid through
 * Fill_InviceGridView. The form fields itemType, ReportNameInvoice, Originaldup, FilterFlag and
 * LogMessage are shared between these methods.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Linq;
using System.IO;
using System.Reflection;

using Weldano;
using AmisysPeriodL;
using ObbeNix;

using ABM6_Account.Defination;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ClassLibrary1;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using tlua = System.Linq;
using ABM6_Account;
using LorraTor;
using IxveRix.Defination;
using Microsoft.Office.Interop.Excel;

using Window = System.Windows.Forms;
using ew = Microsoft.Office.Interop.Excel;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice : Form
    {
        /// <summary>
        /// Builds the customer due list. It chooses the filter from cmbFilter, fills the report
        /// data for the amPeriod range, then shows CustomerDueList.rpt. It is identical to
        /// btnAgenDuelist_Click except for the report file name.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {

                string flag = "";
                long AccountNo = 0;
                // Runs before the insert below, so it acts before this run's due data is written.
                // The returned count is not used.
                int dl = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // Any cmbFilter text other than "Customer" falls through to the agent branch, so
                // the id comes from alstagent and the flag is "A".
                if (cmbFilter.Text == "Customer")
                {
                    flag = "C";
                    AccountNo = alstFilter.SelId;
                }
                else
                {
                    flag = "A";
                    AccountNo = alstagent.SelId;
                }

                // The flag tells the insert which kind of id AccountNo holds: "C" for the customer
                // picked in alstFilter, "A" for the agent picked in alstagent.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccountNo, flag, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer StockObjLedger = new rptViewerCustomer();
                StockObjLedger.ReportName = "CustomerDueList.rpt";
                StockObjLedger.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only item[0] is filled, with the
                // machine id.
                StockObjLedger.ParameterFieldCount = 3;

                StockObjLedger.item[0] = Program.oGlobal.MacId.ToString();
                StockObjLedger.Show();
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ formName ~ methodName()  :   message Source :
                // source". It is shown to the user, then written to the exception log. Every
                // handler below repeats this pattern, so an error ends the handler at the failing
                // step and leaves no partial rollback.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid when the paid-type choice changes, but only while FilterFlag holds
        /// "T". With any other value the change has no effect until another handler refills the
        /// grid.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hides or shows grid rows by the status letter in column 29, where "C" and "I" are the
        /// values compared. The loop stops one short of Rows.Count, so the last row is never
        /// touched.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int intRow;
                intRow = 0;
                for (intRow = 0; intRow < dataGridView1.Rows.Count - 1; intRow++)
                {
                    // Only rows that are already visible are filtered. A row that is hidden when
                    // the pass starts is made visible again in the else branch below.
                    if (dataGridView1.Rows[intRow].Visible == true)
                    {
                        // With "----All Bills----" selected, visible rows are left as they are.
                        if (cmbPaidType.Text != "----All Bills----")
                        {
                            // UnPaid Bills hides rows marked "C". Paid Bills hides rows marked
                            // "I". For example, a visible row with "I" in column 29 stays shown
                            // under UnPaid Bills and is hidden under Paid Bills.
                            if (cmbPaidType.Text == "UnPaid Bills")
                            {
                                // A null in column 29 throws here. The catch below then ends the
                                // whole pass at that row.
                                if (dataGridView1[29, intRow].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[intRow].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[intRow].Visible = true;
                                }
                            }
                            else if (cmbPaidType.Text == "Paid Bills")
                            {
                                if (dataGridView1[29, intRow].Value.ToString() == "I")
                                {
                                    dataGridView1.Rows[intRow].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[intRow].Visible = true;
                                }
                            }
                            else
                            {
                                if (dataGridView1[29, intRow].Value.ToString() == "C")
                                {
                                    dataGridView1.Rows[intRow].Visible = false;
                                }
                                else
                                {
                                    dataGridView1.Rows[intRow].Visible = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[intRow].Visible = true;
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
        /// Builds the agent due list with the same filter, delete and insert steps as
        /// btnDueList_Click, then shows AgentDueList.rpt instead.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {

                string flag = "";
                long AccountNo = 0;
                int dl = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer")
                {
                    flag = "C";
                    AccountNo = alstFilter.SelId;
                }
                else
                {
                    flag = "A";
                    AccountNo = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(AccountNo, flag, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer StockObjLedger = new rptViewerCustomer();
                StockObjLedger.ReportName = "AgentDueList.rpt";
                StockObjLedger.ReportPath = Program.oGlobal.RptPath;
                StockObjLedger.ParameterFieldCount = 3;

                StockObjLedger.item[0] = Program.oGlobal.MacId.ToString();
                StockObjLedger.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty handler; an event wired to it does nothing.
        /// </summary>
        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any change to the city text rebuilds the grid and then recalculates the bill total. This
        /// includes the assignment made by txtCity_KeyDown after a city is picked.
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the city box opens a city picker dialog. The choice is written back
        /// to txtCity, which fires txtCity_TextChanged and refreshes the grid.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItemCity;

                frmList OSelectCity = new frmList();

                OSelectCity.strKeyCode = "City";
                OSelectCity.Text = "City";
                OSelectCity.intKeyNo = 2;
                // Only letter keys seed the picker's search text. For example, pressing K passes
                // "K", while digits and other keys open the picker with no input text.
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    OSelectCity.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> myList = new List<ABM6_Item.Keyword>();

                // Keyword group 2 is loaded here, matching the intKeyNo of 2 given to the picker
                // above. Each keyword becomes an AmisysItem built from its value and group number.
                myList = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> listCity = new List<AmisysItem>();
                for (int i = 0; i < myList.Count; i++)
                {
                    listCity.Add(new AmisysItem(myList[i].KeyValue__Z_KeyValue, myList[i].GrpNo__Z_GrpNo));
                }

                OSelectCity.Myitems = listCity;

                // Places the dialog 710 pixels to the right of gbWork's left edge and 30 pixels
                // above its top, with a 300 by 350 size.
                OSelectCity.X_Axis = gbWork.Location.X + 710;
                OSelectCity.Y_Axis = gbWork.Location.Y - 30;
                OSelectCity.W_Width = 300;
                OSelectCity.H_Height = 350;
                OSelectCity.ShowDialog();

                // SelItem is read straight after the modal dialog closes. If it is null, reading
                // Text throws and the catch reports it.
                SelItemCity = OSelectCity.SelItem;
                txtCity.Text = SelItemCity.Text;

                // Sends a Tab key so focus moves on from the city box once the value is set.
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
        /// Prints the ticked rows as invoices, then clears every tick and the select-all box. The
        /// ticks are cleared even when the print call returned early, for example when nothing was
        /// ticked or the type dialog was cancelled.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int inRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                for (int i = 0; i < inRow; i++)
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
        /// Multi-report print routine. It follows the same selection and insert steps as
        /// Read_InvoiceData_ToPrintNew, but it checks neither row visibility nor column 5. For
        /// invoices it prints one report per entry in ReportNameInvoice, passing the matching type
        /// as the second parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int inRow = dataGridView1.Rows.Count;
                string RptName = "";

                String Rptflag = "";

                System.Collections.Generic.List<long> InvoiceList = new System.Collections.Generic.List<long>();

                DataGridViewRow CurrentRow = new DataGridViewRow();

                // The current row's index is stored in the intRow form field. If the grid has no
                // current row, reading Index throws and the catch reports it.
                CurrentRow = dataGridView1.CurrentRow;
                intRow = CurrentRow.Index;
                String PrintEdiInvoice = "";

                int i;
                for (i = 0; i < inRow; i++)
                {
                    // Every ticked row is taken, hidden or not, and column 2 is parsed as a long.
                    // A non-numeric value there throws before anything is deleted or inserted.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        InvoiceList.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }

                int intChecked = InvoiceList.Count;
                if (intChecked == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Runs only after at least one row has been confirmed ticked, so an empty
                // selection returns before anything is deleted.
                int dl = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objinvoice = new ABM6_Invoice.Defination.Invoice();

                char withWithoutFlag = 'T';

                // When the company INI setting InvTypeOption is "T", the invoice types come from a
                // dialog. Otherwise a single type is taken from cmbInvoiceType.
                PrintEdiInvoice = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (PrintEdiInvoice.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        // An empty type list from the dialog ends the print. By this point the
                        // delete call above has already run.
                        if (itemType.Length == 0)
                        {
                            return;

                        }
                    }
                    else
                    {
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        // Text2 gets ".rpt" added, and the next line strips those four characters
                        // again for ReportNameInvoice. For example, a Text2 of "X" gives RptName
                        // "X.rpt" and a report name of "X".
                        RptName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup }; ReportNameInvoice = new string[] { RptName.Substring(0, RptName.Length - 4) };
                    }
                }
                else
                {
                    // Prints other than invoices always pass "Original" as the copy type.
                    Originaldup = "Original";
                }

                for (i = 0; i < intChecked; i++)
                {
                    Rptflag = "";

                    long AccNo = long.Parse(InvoiceList[i].ToString());

                    // Rptflag is "False" only for Challan or Packing Slip with chkwithRate
                    // unticked. In every other case it is an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked != true)
                        {
                            Rptflag = "False";
                        }
                    }

                    // The initial 'T' is always replaced here before any insert, so only 'Y' or
                    // 'N' reaches InsertData_FromInvoice_ToRptInvoice.
                    if (ChkWithAddress.Checked)
                    {
                        withWithoutFlag = 'Y';
                    }
                    else
                    {
                        withWithoutFlag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // One insert per invoice and type. For example, two ticked invoices with
                        // types Original and Duplicate give four insert calls.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(AccNo, Originaldup, Rptflag, PrintFlag, withWithoutFlag);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(AccNo, Originaldup, Rptflag, PrintFlag, withWithoutFlag);
                    }
                }

                if (intChecked != 0)
                {
                    rptViewerCustomer crystalRpt = new rptViewerCustomer();
                    crystalRpt.ReportPath = Program.oGlobal.RptPath;
                    crystalRpt.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        crystalRpt.ReportName = "ChallanNew.rpt";
                        RptName = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            // Direct printing passes the machine id in item[0] and a field count
                            // of 3. A preview sets the same id on the viewer instance.
                            rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            crystalRpt.item[0] = Program.oGlobal.MacId.ToString();
                            crystalRpt.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        crystalRpt.ReportName = "Transport.rpt";
                        RptName = "Transport.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            crystalRpt.item[0] = Program.oGlobal.MacId.ToString();
                            crystalRpt.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        crystalRpt.ReportName = "ChallanNew.rpt";
                        RptName = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing Slip prints with the same ChallanNew.rpt as Challan, but
                            // passes a field count of 2 when printing directly.
                            rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            crystalRpt.item[0] = Program.oGlobal.MacId.ToString();
                            crystalRpt.Show();
                        }
                    }
                    else
                    {
                        // Each invoice report name gets a fresh viewer. Index j pairs
                        // ReportNameInvoice[j] with itemType[j], so both arrays must be at least
                        // as long as ReportNameInvoice.
                        for (int j = 0; ReportNameInvoice.Length > j; j++)
                        {
                            crystalRpt = new rptViewerCustomer();
                            crystalRpt.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            RptName = ReportNameInvoice[j].ToString() + ".rpt";
                            crystalRpt.ReportPath = Program.oGlobal.RptPath;
                            crystalRpt.ParameterFieldCount = 3;

                            if (chkPrintPreview.Checked == false)
                            {
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[j].ToString();

                                rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                crystalRpt.item[0] = Program.oGlobal.MacId.ToString();
                                crystalRpt.item[1] = itemType[j].ToString();
                                crystalRpt.Show();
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
        /// Prints the ticked visible rows as one report chosen by PrintFlag, which may be
        /// "Invoice", "Challan", "Transport" or "Packing Slip". First the matching rows are
        /// inserted into the report data, then the report is previewed or sent to the printer
        /// according to chkPrintPreview.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int inRow = dataGridView1.Rows.Count;
                string RptName = "";

                String Rptflag = "";

                System.Collections.Generic.List<long> InvoiceList = new System.Collections.Generic.List<long>();

                String PrintEdiInvoice = "";

                int i;
                for (i = 0; i < inRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // The else belongs to the inner column 5 test. So a ticked hidden row is
                        // skipped without a message, while a ticked visible row with a null or
                        // "reference" value in column 5 stops the whole print before anything is
                        // deleted.
                        if (dataGridView1.Rows[i].Visible == true)
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                                InvoiceList.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                    }
                }

                int intChecked = InvoiceList.Count;
                if (intChecked == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Reached only with at least one valid row selected, so an invalid or empty
                // selection leaves the report data untouched.
                int dl = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objinvoice = new ABM6_Invoice.Defination.Invoice();

                char withWithoutFlag = 'T';

                PrintEdiInvoice = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                // In the dialog path itemType and ReportNameInvoice come from the dialog, in the
                // combo path from the chosen invoice type.
                if (PrintFlag == "Invoice")
                {
                    if (PrintEdiInvoice.ToString() == "T")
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
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        RptName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        itemType = new string[] { Originaldup }; ReportNameInvoice = new string[] { RptName.Substring(0, RptName.Length - 4) };
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (i = 0; i < intChecked; i++)
                {
                    // Reset for each invoice, so one invoice's rate setting never carries over to
                    // the next. The value only becomes "False" for Challan or Packing Slip with
                    // chkwithRate unticked.
                    Rptflag = "";

                    long AccNo = long.Parse(InvoiceList[i].ToString());

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked != true)
                        {
                            Rptflag = "False";
                        }
                    }

                    // Only 'Y' or 'N' is ever passed to the insert. The initial 'T' above is
                    // always overwritten here first.
                    if (ChkWithAddress.Checked)
                    {
                        withWithoutFlag = 'Y';
                    }
                    else
                    {
                        withWithoutFlag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // Each invoice is inserted once for every type in itemType, with
                        // Originaldup set to that type. The field is left holding the last type
                        // afterwards.
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(AccNo, Originaldup, Rptflag, PrintFlag, withWithoutFlag);
                        }

                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(AccNo, Originaldup, Rptflag, PrintFlag, withWithoutFlag);
                    }
                }

                rptViewerCustomer crystalRpt = new rptViewerCustomer();

                // The early return for an empty selection means this test always holds here.
                if (intChecked != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        crystalRpt.ReportName = "ChallanNew.rpt";
                        RptName = "ChallanNew.rpt";

                    }
                    else if (PrintFlag == "Transport")
                    {
                        crystalRpt.ReportName = "Transport.rpt";
                        RptName = "Transport.rpt";

                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        crystalRpt.ReportName = "ChallanNew.rpt";
                        RptName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For invoices, only the first entry of ReportNameInvoice names the
                        // report, so one report run covers every type inserted above.
                        crystalRpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        RptName = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    crystalRpt.ReportPath = Program.oGlobal.RptPath;
                    crystalRpt.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // The export setting is read only for invoices, with "F" passed as the
                        // fourth argument to the INI read. Other print kinds leave the viewer's
                        // ExportFlag unset.
                        crystalRpt.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                    }

                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (chkPrintPreview.Checked == false)
                    {
                        // Direct printing passes only the machine id in item[0]. The viewer's
                        // ExportFlag set above is used only by the preview path.
                        rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        crystalRpt.item[0] = Program.oGlobal.MacId.ToString();
                        crystalRpt.Show();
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
        /// Limits the lower amount box to a decimal number, using the shared KeyPressValidation.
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
        /// Limits the upper amount box to a decimal number, using the shared KeyPressValidation.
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
        /// Accepts digits and Backspace (character code 8) at all times, and a '.' only while the
        /// box text has no '.' yet. For example, with "12" a '.' is accepted, but with "12.5" a
        /// second '.' is blocked. Setting Handled to true stops the key from reaching the box.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid on every transport text change, but unlike the city box it does not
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty handler; changing the invoice type does nothing until a print reads
        /// cmbInvoiceType.
        /// </summary>
        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sends the print to a routine by the text of cmbPrintList. "Cust Due List", "Cust DueList
        /// AgentWise" and "CustWise Outstanding" share one handler, as do "AgentWise CustList" and
        /// "Agent Summary". Any text that matches no branch falls through to Print_InvoiceListNew.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow CurrentRow = new DataGridViewRow();


                string Formname = cmbPrintList.Text.ToString();
                if (Formname == "Invoice")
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
                else if (Formname == "InvoiceList" || Formname == "CustomerWiseSummary" || Formname == "AgentWiseSummary")
                {
                    Print_InvoiceList();
                }
                else if (Formname == "InvoiceDetail")
                {
                    Print_InvoiceListdetail();
                }
                else if (Formname == "Cust Due List" || Formname == "Cust DueList AgentWise")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (Formname == "CustWise Outstanding")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (Formname == "Delivery Challan")
                {
                    btnChalln_Click(sender, e);
                }
                else if (Formname == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (Formname == "Packing Slip")
                {
                    btnPackingSlip_Click(sender, e);
                }
                else if (Formname == "Agent Due List")
                {
                    btnAgenDuelist_Click(sender, e);
                }
                else if (Formname == "AgentWise OutStanding")
                {
                    Print_AgentWiseOutstanding();
                }
                else if (Formname == "AgentWise CustList")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (Formname == "Agent Summary")
                {
                    Print_AgentWiseCustSumary();
                }
                else if (Formname == "Delivery Challan New" || Formname == "Packing Slip New")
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For each ticked invoice, writes a one-line CSV file of the form "mobile,message" under
        /// the SMS folder beside the program. The message is built by replacing the @ tokens in an
        /// SMS template from the company INI.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int InvoiceRowCount = dataGridView1.Rows.Count;
                String SalesBookNo = "";
                int ChSel = 0;

                for (int i = 0; i < InvoiceRowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long RowLong;
                        RowLong = 0;
                        RowLong = long.Parse(dataGridView1[2, i].Value.ToString());
                        // Builds a comma list of the column 2 numbers. For example, ticked rows
                        // 12, 15 and 20 give "12,15,20," and the trailing comma is cut below.
                        SalesBookNo = SalesBookNo + RowLong.ToString() + ",";
                        ChSel = ChSel + 1;
                    }
                }

                if (ChSel > 0)
                {
                    SalesBookNo = SalesBookNo.Substring(0, SalesBookNo.Length - 1);
                }
                else
                {
                    SalesBookNo = "";
                }

                List<ABM6_Account.Account> List_Account = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> List_Invoice = new List<ABM6_Invoice.Defination.Invoice>();

                // With nothing ticked the list stays empty, so no file is written and no message
                // is shown.
                if (SalesBookNo != "")
                {

                    // Fills List_Account through the ref argument alongside the returned invoices.
                    // The loop reads List_Account[i] for List_Invoice[i], so both lists must be
                    // filled in the same order and be the same length.
                    List_Invoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref List_Account, SalesBookNo);

                    for (int i = 0; i < List_Invoice.Count; i++)
                    {
                        string SMSMsg = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The built-in template is passed as the INI read's fourth argument, and
                        // the company INI value under SMS/SMS1 is used in its place when set.
                        SMSMsg = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMSMsg);

                        string SMSMsgDetails = List_Account[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";


                        // Each pass copies the text before the next '@', then takes the token up
                        // to the next space. @Invno, @Invdate and @invamt are replaced by the
                        // invoice number, short date and bill amount, each followed by a space.
                        // Any other token is copied as it stands.
                        bool Flag1 = SMSMsg.Contains("@");
                        while (Flag1 == true)
                        {
                            String TempCust1 = "";
                            int index = 0;
                            index = SMSMsg.IndexOf("@");
                            TempCust1 = SMSMsg.Substring(0, index);

                            SMSMsgDetails = SMSMsgDetails + TempCust1;
                            SMSMsg = SMSMsg.Substring(index);
                            // For the default template, "@Invno dated @Invdate ..." gives index1 =
                            // 6, so the token is "@Invno". The remaining text then starts at the
                            // space before "dated".
                            int index1 = SMSMsg.IndexOf(" ");

                            if (index1 > 0)
                            {
                                TempCust1 = SMSMsg.Substring(0, index1);

                                if (TempCust1 == "@Invno")
                                {

                                    SMSMsgDetails = SMSMsgDetails + List_Invoice[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    SMSMsg = SMSMsg.Substring(index1);
                                }
                                else if (TempCust1 == "@Invdate")
                                {
                                    SMSMsgDetails = SMSMsgDetails + List_Invoice[i].Date__IM_Date.ToShortDateString() + " ";

                                    SMSMsg = SMSMsg.Substring(index1);
                                }
                                else if (TempCust1 == "@invamt")
                                {
                                    SMSMsgDetails = SMSMsgDetails + List_Invoice[i].BillAmt__IM_BillAmt.ToString() + " ";

                                    SMSMsg = SMSMsg.Substring(index1);
                                }
                                else
                                {
                                    SMSMsgDetails = SMSMsgDetails + TempCust1;
                                    SMSMsg = SMSMsg.Substring(index1);
                                }
                                if (SMSMsg == "@Cmpname")
                                {
                                    SMSMsg = "";
                                    SMSMsgDetails = SMSMsgDetails + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (SMSMsg == "@Cmpname")
                                {
                                    SMSMsg = "";
                                    SMSMsgDetails = SMSMsgDetails + Program.CmpName.ToString();
                                }
                                else
                                {
                                    SMSMsgDetails = SMSMsgDetails + SMSMsg;
                                    SMSMsg = "";
                                }
                            }

                            Flag1 = SMSMsg.Contains("@");
                        }
                        SMSMsgDetails = SMSMsgDetails + SMSMsg;

                        string current = AppDomain.CurrentDomain.BaseDirectory;
                        // The Outbox folder is created only in the same run that creates the SMS
                        // folder. The CSV itself is written directly into SMS.
                        if (!System.IO.Directory.Exists(current + "\\SMS"))
                        {
                            System.IO.Directory.CreateDirectory(current + "\\SMS");
                            if (!System.IO.Directory.Exists(current + "\\SMS" + "\\Outbox"))
                            {
                                System.IO.Directory.CreateDirectory(current + "\\SMS" + "\\Outbox");
                            }
                        }
                        // Time stamp as year, two-digit month and day, an underscore, then
                        // two-digit hour, minute and second. For example, 9:05:07 gives a suffix
                        // of 090507.
                        string strdtails = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        string path1 = current + "SMS\\" + Program.CmpCode.ToString() + "_" + strdtails + "_" + List_Invoice[i].InvNo__IM_InvNo.ToString() + ".csv";

                        // FileMode.Create replaces any file of the same name, so two files with
                        // the same company code, second and invoice number leave only the last
                        // one.
                        System.IO.FileStream file = new System.IO.FileStream(path1, FileMode.Create, FileAccess.Write);
                        System.IO.StreamWriter sr = new System.IO.StreamWriter(file);
                        sr.WriteLine(SMSMsgDetails);
                        sr.Close();
                    }

                    // Shown once after every selected invoice has been written. An exception
                    // part-way through skips it and leaves the files already written.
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
        /// Allows only digits and Backspace in the payment days box, so a '.' or '-' is rejected.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The try block is empty, so this key handler has no effect.
        /// </summary>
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
        /// Rebuilds the grid on a cash or credit change only while FilterFlag holds "T", the same
        /// rule as cmbPaidType_SelectedIndexChanged.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
