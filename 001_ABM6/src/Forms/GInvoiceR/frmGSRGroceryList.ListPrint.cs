/*
 * Handles the print and report buttons, filter refreshes and city lookup for the grocery invoice
 * list grid. Most print paths gather the ids of checked rows in dataGridView1 (checkbox column 0),
 * usually skipping hidden rows. Some hand those ids to Program.ObjInvoiceDL insert calls and then
 * open an rptViewerCustomer keyed by Program.oGlobal.MacId. Others pass them straight to an
 * rptViewer as named parameters. chkPrintPreview decides between a preview window and direct
 * printing, and most print paths end by unchecking every row. The methods share the form fields
 * intRow, Originaldup, itemType, ReportNameInvoice and LogMessage, and each catches its own
 * exceptions, showing and logging a message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Invoice.Defination;
using Weldano;
using ClassLibrary1;
using ABM_6.Reports.Master;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRGroceryList : Form
    {
        /// <summary>
        /// Only the Enter key (character 13) reloads the grid through Fill_InviceGridView; other
        /// keys pass through untouched. The catch block builds LogMessage from the form and method
        /// names, shows it and writes it to the exception log, the same pattern used by every
        /// handler here.
        /// </summary>
        private void frmGSRGroceryList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // Read_InvoiceData_ToPrint does the selection, data work and printing. The uncheck
                // loop below still runs if that method returns early with a warning, because its
                // return does not leave this handler.
                Read_InvoiceData_ToPrint("InvoiceList");
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intId = 0; intId < intRowCount; intId++)
                {
                    // Writing 0 into the checkbox column makes Convert.ToBoolean read the row as
                    // unchecked, so the next print starts with no rows selected.
                    dataGridView1[0, intId].Value = 0;
                }
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }
        public void Print_InvoiceListOld()
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                string sql = "";

                List<Int64> lst = new List<Int64>();
                DataGridViewRow dgvSelected = new DataGridViewRow();
                // CurrentRow is null when the grid has no current cell; reading Index then throws,
                // and the catch block reports it instead of printing.
                dgvSelected = dataGridView1.CurrentRow;
                intRow = dgvSelected.Index;
                string Invoiceids = "";
                int intCount = 0;

                // Get_Selected_Invoices returns the id text and sets intCount through the ref
                // argument, which the check below relies on.
                Invoiceids = Get_Selected_Invoices(ref intCount);


                // The selection check comes before Delete_rpt_invoice, so an empty selection
                // leaves the stored rows untouched.
                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Delete_rpt_invoice(0) is called before Insert_Data_In_RptInvoice, and the report
                // file is opened only after both calls.
                int ret1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ret1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Invoiceids);
                Reports.Master.rptViewerCustomer rptobj = new Reports.Master.rptViewerCustomer();
                rptobj.ReportName = "InvoiceListNew.rpt";
                sql = "InvoiceListNew.rpt";
                rptobj.ReportPath = Program.oGlobal.RptPath;
                rptobj.ParameterFieldCount = 3;

                // Only slot 0 of the ten-slot argument array is filled (with MacId); it is passed
                // with a count of 3 to the static direct-print call.
                string[] ar = new string[10];
                ar[0] = Program.oGlobal.MacId.ToString();
                // The two branches cover both checkbox states, so exactly one runs: unchecked
                // prints straight to the printer, checked opens a preview with item[0] set to the
                // same MacId.
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sql, Program.oGlobal.RptPath, 3, ar);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptobj.item[0] = Program.oGlobal.MacId.ToString();
                    rptobj.Show();
                }

                int intRowCountnew = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intId = 0; intId < intRowCountnew; intId++)
                {
                    dataGridView1[0, intId].Value = 0;
                }
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }



        /// <summary>
        /// Sends checked, visible row ids from grid column 2 to a sales return report as a
        /// comma-separated rptViewer parameter, with no data-layer insert step before the report
        /// opens.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {

                string Ids = "";
                DateTime Fdate = amPeriod.FromDate;
                DateTime Tdate = amPeriod.ToDate;
                int intSize = dataGridView1.Rows.Count - 1;
                int intcnt = 0;
                int tblTransRef = 0;
                long[] itm = new long[intSize];

                Int64 SelId;
                for (int intId = 0; intId < dataGridView1.Rows.Count; intId++)
                {

                    // Convert.ToBoolean turns a null cell into false and a 0/1 or bool cell into
                    // its truth value, so unset checkboxes count as unchecked.
                    if (Convert.ToBoolean(dataGridView1[0, intId].Value) == true)
                    {
                        SelId = 0;
                        // Rows hidden by filtering are skipped even when still checked.
                        if (dataGridView1.Rows[intId].Visible == true)
                        {
                            SelId = Int64.Parse(dataGridView1[2, intId].Value.ToString());
                            // Two checked rows with ids 12 and 15 give "12,15,"; the trailing
                            // comma is cut below to give "12,15".
                            Ids = Ids + SelId + ",";
                            itm[intcnt] = SelId;
                            intcnt = intcnt + 1;
                        }
                    }
                }


                // When no checked row was visible, the user is warned and neither the report nor
                // the uncheck loop runs.
                if (intcnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                }
                string ChkWithHeader = "Y";
                // ChkWithAddress chooses the HeaderVisible parameter: "Y" when checked, "N"
                // otherwise.
                if (ChkWithAddress.Checked == true)
                {
                    ChkWithHeader = "Y";
                }
                else
                {
                    ChkWithHeader = "N";
                }
                // PymtDaysFlag is fixed to "N" on this path; chkWithPymtDays is not read here.
                string PymtText = "N";
                string rptname = "";
                rptname = "rptSalesReturnList.rpt";
                
                // Only the exact text "SalesReturnDetail" switches to the detail report; any other
                // selection keeps rptSalesReturnList.rpt.
                if (cmbPrintList.Text == "SalesReturnDetail")
                {
                    rptname = "rptSalesReturnDetailsList.rpt";

                }
                string Header = "From :  " + Fdate.ToShortDateString() + "   To :  " + Tdate.ToShortDateString();
                Reports.Master.rptViewer rptobj1 = new Reports.Master.rptViewer();
                List<Weldano.AmisysItem> objFillddl = new List<Weldano.AmisysItem>();

                // The report opens only when the id text is not empty.
                if (Ids.Length > 0)
                {
                    rptobj1.ReportName = rptname;
                    rptobj1.ReportPath = Program.oGlobal.RptPath;


                    // The report reads these values by parameter name, so the strings
                    // "HeaderVisible", "strIds1" and "PymtDaysFlag" must match the report's own
                    // parameter names.
                    objFillddl.Add(new Weldano.AmisysItem("HeaderVisible", 0, ChkWithHeader, 0));
                    objFillddl.Add(new Weldano.AmisysItem("strIds1", 0, Ids, 0));
                    objFillddl.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PymtText, 0));

                    string strDrCrIds = "";
                    strDrCrIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    rptobj1.ParameterList = objFillddl;
                    rptobj1.Show();
                }
                
                // The rows are unchecked after the report window is shown, so the next selection
                // starts empty.
                int intRowCountnew = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intId = 0; intId < intRowCountnew; intId++)
                {
                    dataGridView1[0, intId].Value = 0;
                }
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        /// <summary>
        /// Splits checked, visible rows into two id groups by the text in grid column 5. Rows whose
        /// text is exactly "reference" go to IdsRef and itm1, and every other row goes to Ids and
        /// itm. The choice in cmbPrintList then picks one of three rptViewer reports.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {

                string Ids = "";
                string IdsRef = "";
                DateTime Fdate = amPeriod.FromDate;
                DateTime Tdate = amPeriod.ToDate;
                int intSize = dataGridView1.Rows.Count - 1;
                int intcnt = 0;
                int tblTransRef = 0;
                long[] itm = new long[intSize];
                long[] itm1 = new long[intSize];
                Int64 SelId;
                for (int intId = 0; intId < dataGridView1.Rows.Count; intId++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, intId].Value) == true)
                    {
                        SelId = 0;

                        if (dataGridView1.Rows[intId].Visible == true)
                        {
                            // The null test comes before ToString so an empty column 5 cell does
                            // not throw; such rows fall into the non-reference group.
                            if (dataGridView1[5, intId].Value != null && dataGridView1[5, intId].Value.ToString() == "reference")
                            {
                                // Ids are read by the column name "IM_Id" here, while
                                // Print_InvoiceListNew reads column index 2.
                                SelId = Int64.Parse(dataGridView1["IM_Id", intId].Value.ToString());
                                itm1[tblTransRef] = SelId;
                                IdsRef = IdsRef + SelId + ",";
                                tblTransRef = tblTransRef + 1;
                            }
                            else
                            {
                                SelId = Int64.Parse(dataGridView1["IM_Id", intId].Value.ToString());
                                itm[intcnt] = SelId;
                                Ids = Ids + SelId + ",";
                                intcnt = intcnt + 1;
                            }

                        }
                    }
                }


                // The warning appears only when both groups are empty; one reference row alone is
                // enough to continue.
                if (intcnt <= 0 && tblTransRef <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);

                }
                else
                {
                    // An empty group becomes "0" rather than empty text. For example, reference
                    // rows 7 and 9 alone give Ids = "0" and IdsRef = "7,9".
                    Ids = "0";
                }
                if (IdsRef.Length > 0)
                {
                    IdsRef = IdsRef.Substring(0, IdsRef.Length - 1);
                }
                else
                {
                    IdsRef = "0";
                }
                string ChkWithHeader = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    ChkWithHeader = "Y";
                }
                else
                {
                    ChkWithHeader = "N";
                }
                string PymtText = "N";
                // On this path chkWithPymtDays drives PymtDaysFlag: "Y" when checked, "N"
                // otherwise.
                if (chkWithPymtDays.Checked == true)
                {
                    PymtText = "Y";
                }
                else
                {
                    PymtText = "N";
                }
                Reports.Master.rptViewer rptobj1 = new Reports.Master.rptViewer();
                rptobj1.ReportName = "rptInvoiceList.rpt";
                // cmbPrintList texts "CustomerWiseSummary" and "AgentWiseSummary" replace the
                // default rptInvoiceList.rpt; any other text keeps it.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptobj1.ReportName = "rptCustomerWiseSummary.rpt";

                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptobj1.ReportName = "rptAgentWiseSummary.rpt";

                }
                string Header = "From :  " + Fdate.ToShortDateString() + "   To :  " + Tdate.ToShortDateString();
                rptobj1.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> objFillddl = new List<Weldano.AmisysItem>();
                // Six named parameters go to the report: header flag, id text, payment-days flag,
                // the fixed OrderBy "D", Program.CurrentYear and the From/To date header.
                objFillddl.Add(new Weldano.AmisysItem("HeaderVisible", 0, ChkWithHeader, 0));
                objFillddl.Add(new Weldano.AmisysItem("strIds1", 0, IdsRef, 0));
                objFillddl.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, PymtText, 0));
                objFillddl.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                 objFillddl.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                objFillddl.Add(new Weldano.AmisysItem("Header", 0, Header, 0));
                rptobj1.ParameterList = objFillddl;
                // The arrays are handed over at their full length; slots past the filled counts
                // keep the default value 0.
                rptobj1.intid = itm;
                rptobj1.intRefid = itm1;
                rptobj1.Show();
                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intId = 0; intId < intRowCount; intId++)
                {
                    dataGridView1[0, intId].Value = 0;
                }
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }
        /// <summary>
        /// Fills the report data in two passes over the checked, visible rows, telling them apart
        /// by the back colour of grid column 1. The LightYellow rows are stored only when
        /// chkShowreference is on, through Insert_DataFromReference_In_RptInvoice. All other rows
        /// go through Insert_Data_In_RptInvoice. cmbPrintList then chooses between two
        /// rptViewerCustomer reports.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                string sql = "";

                List<Int64> lst = new List<Int64>();
                DataGridViewRow dgvSelected = new DataGridViewRow();
                dgvSelected = dataGridView1.CurrentRow;
                intRow = dgvSelected.Index;

                // Delete_rpt_invoice(0) runs before the selection is checked, and therefore before
                // either insert pass.
                int ret1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string Ids = "";
                int intcnt = 0;
                Int64 SelId;
                Ids = "";
                if (chkShowreference.Checked == true)
                {
                    for (int intId = 0; intId < intRowCount; intId++)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, intId].Value) == true)
                        {
                            SelId = 0;
                            // The colours are compared as strings, so a match needs the cell's
                            // BackColor to be the named Color.LightYellow; an equal colour built
                            // from ARGB values has different text and falls into the second pass.
                            if (dataGridView1[1, intId].Style.BackColor.ToString() == Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[intId].Visible == true)
                                {
                                    SelId = Int64.Parse(dataGridView1["IM_Id", intId].Value.ToString());
                                    Ids = Ids + SelId + ",";
                                    intcnt = intcnt + 1;
                                }
                            }
                        }
                    }
                    // The reference ids are inserted only when at least one LightYellow row was
                    // found, with the trailing comma removed first.
                    if (intcnt > 0)
                    {
                        Ids = Ids.Substring(0, Ids.Length - 1);
                        ret1 = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Ids);
                    }
                    else
                    {
                        Ids = "";
                    }
                }

                // Ids is reset for the second pass, but intcnt is not, so intcnt counts rows from
                // both passes.
                Ids = "";
                for (int intId = 0; intId < intRowCount; intId++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, intId].Value) == true)
                    {
                        SelId = 0;
                        // Rows of any other colour are taken here whether or not chkShowreference
                        // is checked.
                        if (dataGridView1[1, intId].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[intId].Visible == true)
                            {
                                SelId = Int64.Parse(dataGridView1["IM_Id", intId].Value.ToString());
                                Ids = Ids + SelId + ",";
                                intcnt = intcnt + 1;
                            }
                        }
                    }
                }

                if (Ids.Length > 0)
                {
                    Ids = Ids.Substring(0, Ids.Length - 1);
                    ret1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Ids);
                }
                else
                {
                    Ids = "";
                }

                // The warning comes after both insert passes and fires only when neither pass
                // found a row.
                if (intcnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Reports.Master.rptViewerCustomer rptobj = new Reports.Master.rptViewerCustomer();


                // Only the exact text "Cust Due List" selects InvoiceList.rpt; every other choice
                // prints CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    rptobj.ReportName = "InvoiceList.rpt";
                    sql = "InvoiceList.rpt";
                }
                else
                {
                    rptobj.ReportName = "CustWiseInvoiceList.rpt";
                    sql = "CustWiseInvoiceList.rpt";
                }
                rptobj.ReportPath = Program.oGlobal.RptPath;
                rptobj.ParameterFieldCount = 3;

                string[] ar = new string[10];
                ar[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sql, Program.oGlobal.RptPath, 3, ar);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptobj.item[0] = Program.oGlobal.MacId.ToString();
                    rptobj.Show();
                }

                int intRowCountnew = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intId = 0; intId < intRowCountnew; intId++)
                {
                    dataGridView1[0, intId].Value = 0;
                }
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        /// <summary>
        /// Follows the same select, delete, insert and print order as Print_InvoiceListOld, but for
        /// SalesRegister.rpt. Along the way it sets the shared field Originaldup to "Original".
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                string sql = "";
                string sql1 = "";

                List<Int64> lst = new List<Int64>();
                DataGridViewRow dgvSelected = new DataGridViewRow();
                dgvSelected = dataGridView1.CurrentRow;
                intRow = dgvSelected.Index;
                string Invoiceids = "";
                int intCount = 0;

                Invoiceids = Get_Selected_Invoices(ref intCount);


                if (intCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The deletion runs only after a non-empty selection has been confirmed, then the
                // selected ids are inserted.
                int ret1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice objWithoutOB = new ABM6_Invoice.Defination.Invoice();

                sql1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", ""); ;
               
                Originaldup = "Original";
                ret1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Invoiceids);
                Reports.Master.rptViewerCustomer rptobj = new Reports.Master.rptViewerCustomer();
                rptobj.ReportName = "SalesRegister.rpt";
                sql = "SalesRegister.rpt";
                rptobj.ReportPath = Program.oGlobal.RptPath;
                rptobj.ParameterFieldCount = 3;

                string[] ar = new string[10];
                ar[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sql, Program.oGlobal.RptPath, 3, ar);

                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptobj.item[0] = Program.oGlobal.MacId.ToString();
                    rptobj.Show();
                }
                int intRowCountnew = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int intId = 0; intId < intRowCountnew; intId++)
                {
                    dataGridView1[0, intId].Value = 0;
                }
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The list reloads on a new choice only while FilterFlag is "T", so selection
                // changes made while it holds another value do not trigger a reload.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        /// <summary>
        /// Builds a customer due list from the filter and period controls instead of the checked
        /// rows. It passes an id, a one-letter flag and the amPeriod dates to
        /// Insert_DueData_In_RptInvoiceNew, then always opens a preview.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string Flag = "";
                Int64 Id = 0;
                int ret1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The exact text "Customer" uses alstFilter's selected id with flag "C"; any other
                // filter text uses alstagent's id with flag "A".
                if (cmbFilter.Text == "Customer")
                {
                    Flag = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    Flag = "A";
                    Id = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, Flag, amPeriod.FromDate, amPeriod.ToDate);
                Reports.Master.rptViewerCustomer rptobj = new Reports.Master.rptViewerCustomer();
                rptobj.ReportName = "CustomerDueList.rpt";
                rptobj.ReportPath = Program.oGlobal.RptPath;
                rptobj.ParameterFieldCount = 3;
                rptobj.item[0] = Program.oGlobal.MacId.ToString();
                // chkPrintPreview is not read here, so this report always opens in the viewer.
                rptobj.Show();
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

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
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        /// <summary>
        /// Same data step as btnDueList_Click, including the customer or agent choice from
        /// cmbFilter, but the report opened is AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string Flag = "";
                Int64 Id = 0;
                int ret1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    Flag = "C";
                    Id = alstFilter.SelId;
                }
                else
                {
                    Flag = "A";
                    Id = alstagent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, Flag, amPeriod.FromDate, amPeriod.ToDate);
                Reports.Master.rptViewerCustomer rptobj = new Reports.Master.rptViewerCustomer();
                rptobj.ReportName = "AgentDueList.rpt";
                rptobj.ReportPath = Program.oGlobal.RptPath;
                rptobj.ParameterFieldCount = 3;
                rptobj.item[0] = Program.oGlobal.MacId.ToString();
                rptobj.Show();
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every text change reloads the grid, including changes made by the city picker
                // below.
                Fill_InviceGridView();
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        /// <summary>
        /// Opens the frmList picker over the keyword list from FillList(2), matching intKeyNo 2.
        /// The chosen item's text is written into txtCity, which triggers a grid reload, and focus
        /// then moves on with a Tab key.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objItm;
                MDI.frmList objfrm = new MDI.frmList();
                objfrm.strKeyCode = "City";
                objfrm.Text = "City";
                objfrm.intKeyNo = 2;

              
                // Key values 65 to 90 are the letter keys A to Z; their key name, such as "A",
                // becomes the picker's starting text. Any other key opens the picker with no
                // starting text.
                if ((e.KeyValue >= 65 & e.KeyValue <= 90))
                {
                    objfrm.InputText = (e.KeyCode).ToString();
                }
                List<Keyword> obj = new List<Keyword>();
                obj = Program.ObjKeywordDL.FillList(2);
                
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int intId = 0; intId < obj.Count; intId++)
                {
                    // Each keyword becomes an AmisysItem holding its key value text and its group
                    // number cast to Int64.
                    lst.Add(new AmisysItem(obj[intId].KeyValue__Z_KeyValue, (Int64)obj[intId].GrpNo__Z_GrpNo));
                }
                objfrm.Myitems = lst;
                // The picker is placed relative to gbWork's location, offset 710 pixels right and
                // 30 up, and sized 300 by 350.
                objfrm.X_Axis = gbWork.Location.X + 710;
                objfrm.Y_Axis = gbWork.Location.Y -30;
                objfrm.W_Width = 300;
                objfrm.H_Height = 350;
                objfrm.ShowDialog();
                objItm = objfrm.SelItem;
                txtCity.Text = objItm.Text;
                // SendKeys sends Tab once the picker has closed, so focus leaves the city box
                // after a choice.
                SendKeys.Send("{TAB}");

            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }

        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // This calls Read_InvoiceData_ToPrintNew, not the Read_InvoiceData_ToPrintNew1
                // method defined below.
                Read_InvoiceData_ToPrintNew("Invoice");

                int intRowCountnew = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int intId = 0; intId < intRowCountnew; intId++)
                {
                    dataGridView1[0, intId].Value = 0;
                }
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Prints invoices, challans, transport sheets or packing slips for the checked rows,
        /// selected by PrintFlag. For "Invoice", it may first ask for a set of copy types and
        /// report names, then inserts one row per copy type for each invoice. It then prints each
        /// report or shows it in preview, and leaves unchecking the rows to the caller.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            { 
                int intRowCount = dataGridView1.Rows.Count;
                string sql = "",sql1="";

                List<Int64> lst = new List<Int64>();
                DataGridViewRow dgvSelected = new DataGridViewRow();
                dgvSelected = dataGridView1.CurrentRow;
                intRow = dgvSelected.Index;
                for (int intId = 0; intId < intRowCount; intId++)
                {
                    // Unlike the other print paths, this loop has no Visible test, so hidden rows
                    // that are still checked are included.
                    if (Convert.ToBoolean(dataGridView1[0, intId].Value) == true)
                    {
                        lst.Add((Int64.Parse(dataGridView1["IM_Id", intId].Value.ToString())));
                    }
                }
                if (lst.Count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The deletion runs after the selection check but before the type dialog, so
                // cancelling the dialog still leaves the deletion done.
                int ret1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                
                ABM6_Invoice.Defination.Invoice objWithoutOB = new ABM6_Invoice.Defination.Invoice();
                char ob = 'T';
                // The company INI value InvTypeOption in section DBSalesRGInvoiceList must be
                // exactly "T" for the type dialog to appear. Otherwise itemType and
                // ReportNameInvoice keep whatever an earlier call left in them.
                sql1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "InvTypeOption", ""); ;
                if (PrintFlag== "Invoice")
                {
                    if (sql1.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew objfrmInvoiceType = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        objfrmInvoiceType.ShowDialog();
                        itemType = objfrmInvoiceType.item;
                        ReportNameInvoice = objfrmInvoiceType.ReportNameInvoice;
                        // An empty type selection ends the method with no rows inserted and
                        // nothing printed.
                        if (itemType.Length == 0)
                        {
                            return;
                        }

                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints as "Original".
                    Originaldup = "Original";
                }
                for (int intId = 0; intId < lst.Count; intId++)
                {
                    string TempStrPrintId1 = "";
                    Int64 Id = Int64.Parse(lst[intId].ToString());
                    char ZActName = 'N';
                    // ChkWithAddress is passed to each insert as 'Y' or 'N'.
                    if(this.ChkWithAddress.Checked == true)
                    {
                        ZActName = 'Y';
                    }
                    else
                    {
                        ZActName = 'N';
                    }
                    if (PrintFlag == "Invoice")
                    {
                        // One insert runs per copy type for each invoice: two invoices with types
                        // Original and Duplicate give four inserts.
                        for (int aw = 0; aw < itemType.Length; aw++)
                        {
                            Originaldup = itemType[aw].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, TempStrPrintId1, PrintFlag, ZActName);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, TempStrPrintId1, PrintFlag, ZActName);
                    }
                }

                if (lst.Count != 0)
                {
                    Reports.Master.rptViewerCustomer rptobj = new Reports.Master.rptViewerCustomer();
                    rptobj.ReportPath = Program.oGlobal.RptPath;
                    rptobj.ParameterFieldCount = 3;

                    string[] ar = new string[10];
                    ar[0] = Program.oGlobal.MacId.ToString();
                    // "Challan" and "Packing Slip" both print ChallanNew.rpt; the packing slip
                    // passes 2 instead of 3 to the direct-print call.
                    if (PrintFlag == "Challan")
                    {
                        rptobj.ReportName = "ChallanNew.rpt";

                        sql = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sql, Program.oGlobal.RptPath, 3, ar);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptobj.item[0] = Program.oGlobal.MacId.ToString();
                            rptobj.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rptobj.ReportName = "Transport.rpt";
                        sql = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sql, Program.oGlobal.RptPath, 3, ar);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptobj.item[0] = Program.oGlobal.MacId.ToString();
                            rptobj.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rptobj.ReportName = "ChallanNew.rpt";

                        sql = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sql, Program.oGlobal.RptPath, 2, ar);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptobj.item[0] = Program.oGlobal.MacId.ToString();
                            rptobj.Show();
                        }
                    }
                    else
                    {
                        // Any flag other than the three named ones takes this branch.
                        // ReportNameInvoice[i] is paired with itemType[i], so itemType needs at
                        // least as many entries as ReportNameInvoice.
                        for (int i = 0; ReportNameInvoice.Length > i; i++ )
                        {
                        // A fresh viewer is built for each report name, so every preview opens in
                        // its own window.
                        rptobj = new Reports.Master.rptViewerCustomer();
                        rptobj.ReportName = ReportNameInvoice[i].ToString()+".rpt";
                        sql = ReportNameInvoice[i].ToString() + ".rpt";
                        rptobj.ReportPath = Program.oGlobal.RptPath;
                        rptobj.ParameterFieldCount = 3;
                        if (chkPrintPreview.Checked == false)
                        {
                            ar[0] = Program.oGlobal.MacId.ToString();
                            // The same argument array is reused, so ar[1] is overwritten with each
                            // report's copy type before each direct print.
                            ar[1] = itemType[i].ToString();
                            Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(sql, Program.oGlobal.RptPath, 3, ar);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            rptobj.item[0] = Program.oGlobal.MacId.ToString();
                            rptobj.item[1] = itemType[i].ToString();
                            rptobj.Show();
                        }
                        }
                    }
                }
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }

        }
    }

}
