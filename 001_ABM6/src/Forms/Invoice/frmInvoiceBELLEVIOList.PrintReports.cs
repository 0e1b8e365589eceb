/*
 * Prints lists, registers, due lists and invoice documents for the invoices ticked in
 * dataGridView1, and reloads that grid when some filter controls change. Each print action scans
 * the checkbox in column 0, reads the "IM_Id" cell of the chosen rows and sends the IDs along one
 * of two paths. On one path they go straight to an rptViewer as a comma-joined parameter and/or
 * long arrays. On the other, Program.ObjInvoiceDL clears a report table with Delete_rpt_invoice(0)
 * and refills it, and an rptViewerCustomer report is then given the machine ID in item[0].
 * chkPrintPreview chooses between showing the viewer and sending the report straight to the
 * printer, and most actions then untick every row; every handler shows and logs exceptions in the
 * same "Err ~ form ~ method()" format.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIOList : Form
    {
        #region "Methods"

        #region Print_InvoiceListWithRefrence

        /// <summary>
        /// Splits the ticked, visible rows into two groups by the text in column 5: rows marked
        /// "reference" fill SelArrIdRef and the comma list ReferceId, and all other rows fill
        /// SelArrId and Id. The reference list is passed by name as parameter "strIds1", and both
        /// arrays are handed to the viewer through intid and intRefid. If no visible row is ticked,
        /// only a warning is shown.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            
            try
            {
                string Id = "";
                string ReferceId = "";


                DateTime FromDate1 = amPeriod.FromDate;
                DateTime ToDate1 = amPeriod.ToDate;

                int Sales, single;

                // Both arrays have one slot less than the grid has rows; slots past the number of
                // rows actually picked stay 0, and the viewer receives the whole arrays, zeros
                // included.
                int MaxPlusOne = dataGridView1.Rows.Count - 1;

                Sales = 0;
                single = 0;

                long[] SelArrId = new long[MaxPlusOne];

                long[] SelArrIdRef = new long[MaxPlusOne];

                // The loop runs over every grid row, ticked or not, and the two counters below are
                // also the next free index in their arrays.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    // Convert.ToBoolean turns a null cell into false, and it also turns the
                    // integer 0 that the reset loops write back into false, so reset rows count as
                    // unticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        // Rows hidden by filtering are skipped even when their box is still
                        // ticked.
                        if (dataGridView1.Rows[i].Visible == true)
                        {


                            // The match is exact and case-sensitive; a null or any other value in
                            // column 5 puts the row in the non-reference group.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                SelArrIdRef[single] = ID;
                                ReferceId = ReferceId + ID.ToString() + ",";
                                ++single;


                            }
                            else
                            {
                                ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                SelArrId[Sales] = ID;
                                Id = Id + ID.ToString() + ",";
                                ++Sales;

                            }

                        }

                    }
                }

                // Both counters are checked together, so a selection made only of reference rows,
                // or only of other rows, is still printed.
                if (Sales == 0 && single == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Drops the trailing comma, so picked IDs 12 and 15 give "12,15," and then
                // "12,15". An empty list becomes "0" so the report parameter is never an empty
                // string.
                if (ReferceId.Length > 0)
                {
                    ReferceId = ReferceId.Substring(0, (ReferceId.Length) - 1);
                }
                else
                {

                    ReferceId = "0";
                }

                if (Id.Length > 0)
                {
                    Id = Id.Substring(0, (Id.Length) - 1);
                }
                else
                {

                    Id = "0";
                }

                // The report gets "Y" or "N" from the address checkbox, and PayDaysFlag below
                // follows the same pattern for the payment-days checkbox.
                string HeaderVisible = "Y";

                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }


                string PayDaysFlag = "N";

                if (chkWithPymtDays.Checked)
                {
                    PayDaysFlag = "Y";
                }
                else
                {
                    PayDaysFlag = "N";
                }

                // rptInvoiceList.rpt is the default. Only the exact combo texts
                // "CustomerWiseSummary" and "AgentWiseSummary" change it, and any other text keeps
                // the default.
                rptViewer Rpt = new rptViewer();
                Rpt.ReportName = "rptInvoiceList.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {

                    Rpt.ReportName = "rptCustomerWiseSummary.rpt";

                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {

                    Rpt.ReportName = "rptAgentWiseSummary.rpt";

                }

                // The period header uses the current culture's short date format for both ends of
                // amPeriod.
                string Header = "From :  " + FromDate1.ToShortDateString() + "   To :  " + ToDate1.ToShortDateString();
                Rpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> parameterList = new List<AmisysItem>();
                // Parameters are matched by name, and "OrderBy" is always sent as "D". The
                // non-reference comma list Id is not added here; those IDs reach the report only
                // through the intid array.
                parameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                parameterList.Add(new AmisysItem("strIds1", 0, ReferceId, 0));
                parameterList.Add(new AmisysItem("PymtDaysFlag", 0, PayDaysFlag, 0));
                parameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                parameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                parameterList.Add(new AmisysItem("Header", 0, Header, 0));

                Rpt.ParameterList = parameterList;


                Rpt.intid = SelArrId;
                Rpt.intRefid = SelArrIdRef;
                Rpt.Show();


                // After the viewer is shown, the select-all box is cleared and every row's
                // checkbox cell is set to 0.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                // The message carries the form name, the running method's name, the exception text
                // and its source. It is shown to the user before it is written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }



        #endregion
        #region "Events"

        #region btnInvoiceList_Click

        /// <summary>
        /// Puts the ticked invoices into the report table and then prints or previews
        /// InvoiceList.rpt or CustWiseInvoiceList.rpt from it. Rows whose column 1 is painted
        /// LightYellow are left out even when ticked.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int Max = dataGridView1.Rows.Count;

                string ReportForm = "";
                List<long> list = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                // Stores the index of the grid's current row in the form field intRow before
                // anything else happens.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // The report table is cleared before the selection is checked. An empty selection
                // therefore still wipes whatever a previous print put there.
                int ErrFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string Id = "";
                int Cnt = 0;

                Id = "";
                Id = "";

                for (int i = 0; i < Max; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {

                        long ID = 0;
                        // The colours are compared by their ToString text, so a cell counts as
                        // excluded only when its style colour reads the same as Color.LightYellow.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)


                            {
                                ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                Id = Id + ID.ToString() + ",";
                                ++Cnt;
                            }
                        }

                    }
                }

                // The insert runs only for a non-empty list, and Id is non-empty exactly when Cnt
                // is above zero. A selection of nothing triggers the warning below without an
                // insert.
                if (Id.Length > 0)
                {
                    Id = Id.Substring(0, (Id.Length) - 1);
                    ErrFlag = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Id);
                }
                else
                {
                    Id = "";
                }

                if (Cnt == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Reports.Master.rptViewerCustomer frmRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                // The exact text "Cust Due List" picks InvoiceList.rpt and any other combo text
                // picks CustWiseInvoiceList.rpt. ReportForm repeats the name for the direct-print
                // call.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    frmRptViewer.ReportName = "InvoiceList.rpt";
                    ReportForm = "InvoiceList.rpt";
                }
                else
                {
                    frmRptViewer.ReportName = "CustWiseInvoiceList.rpt";
                    ReportForm = "CustWiseInvoiceList.rpt";

                }

                frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                // The viewer is told to expect 3 parameter fields. Only item[0], the machine ID,
                // is filled, in both the local item array and the viewer's own one.
                frmRptViewer.ParameterFieldCount = 3;
                string[] item = new string[10];
                 item[0] = Program.oGlobal.MacId.ToString();


                // With preview off, the static MyDirect_PrintToPrinter gets the report name, path,
                // field count 3 and the item array. With preview on, the viewer form is shown. The
                // two branches cover both values of Checked.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportForm, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    frmRptViewer.Show();
                }
                // The row count is read after printing, and every row's checkbox cell is reset to
                // 0.
                int pm = dataGridView1.Rows.Count;
              
                chkSelectAll.Checked = false;
                for (int i = 0; i < pm; i++)
                {
                    dataGridView1[0, i].Value = 0;

                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        #region Print_CustDueList

        /// <summary>
        /// Prints a customer due list straight from the ticked, visible rows, passing their IDs as
        /// the comma list "strIds1". Unlike the reference-aware list, it does not look at column 5
        /// and sets no ID arrays on the viewer.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {


                int MaxPlusOne = dataGridView1.Rows.Count - 1;

                DateTime FromDate1 = amPeriod.FromDate;
                DateTime ToDate1 = amPeriod.ToDate;

                int i = 0;

                // The array is filled in step with the comma list but is never given to the
                // viewer.
                long[] SelArrId = new long[MaxPlusOne];

                string Id = "";

                for (int r = 0; r < dataGridView1.Rows.Count; r++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, r].Value))
                    {
                        long ID = 0;
                        if (dataGridView1.Rows[r].Visible == true)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", r].Value.ToString());
                            SelArrId[i] = ID;

                            Id = Id + ID.ToString() + ",";
                            ++i;
                        }

                    }
                }

                // The early return guarantees at least one ID, so removing the last character
                // below always strips a trailing comma.
                if (i == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Id = Id.Substring(0, (Id.Length) - 1);

                string HeaderVisible = "Y";

                if (ChkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }


                string PayDaysFlag = "N";

                if (chkWithPymtDays.Checked)
                {
                    PayDaysFlag = "Y";
                }
                else
                {
                    PayDaysFlag = "N";
                }

                rptViewer Rpt = new rptViewer();

                // The exact text "Cust Due List" picks rptCustDueList.rpt, and any other text
                // picks rptCustDueListL.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {

                    Rpt.ReportName = "rptCustDueList.rpt";

                }
                else
                {
                    Rpt.ReportName = "rptCustDueListL.rpt";
                }

                string Header = "From :  " + FromDate1.ToShortDateString() + "   To :  " + ToDate1.ToShortDateString();
                Rpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> parameterList = new List<AmisysItem>();
                parameterList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                parameterList.Add(new AmisysItem("strIds1", 0, Id, 0));
                parameterList.Add(new AmisysItem("PymtDaysFlag", 0, PayDaysFlag, 0));
                parameterList.Add(new AmisysItem("Header", 0, Header, 0));
                parameterList.Add(new AmisysItem("OrderBy", 0, "D", 0));

                // The title is fixed and goes to the report as "HeaderName", next to the same
                // header, address and payment-days parameters used by the invoice list.
                string HeaderName = "CUSTOMER DUE LIST";



                parameterList.Add(new AmisysItem("HeaderName", 0, HeaderName, 0));

                Rpt.ParameterList = parameterList;


                Rpt.Show();


                chkSelectAll.Checked = false;
                for (int r = 0; r < dataGridView1.Rows.Count; r++)
                {
                    dataGridView1[0, r].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        #region btnsalesRegister_Click

        /// <summary>
        /// Prints SalesRegister.rpt for the invoices picked in the grid, using the report table.
        /// The selection comes from Get_Selected_Invoices, which returns the ID string and sets
        /// strlen through its ref argument.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int Max = dataGridView1.Rows.Count;

                string ReportForm = "";
                string str = "";
                List<long> list = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string Id = "";
                int strlen = 0;

                Id = Get_Selected_Invoices(ref strlen);


                // A zero strlen stops before the report table is cleared, unlike
                // btnInvoiceList1_Click, which clears it first.
                if (strlen == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int ErrFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                // The InvTypeOption value read here is not used later in this method. The form
                // field Originaldup is set to "Original" for any later code that reads it.
                str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";

                // The whole ID string from Get_Selected_Invoices is sent in one insert call.
                ErrFlag = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Id);

                ABM_6.Reports.Master.rptViewerCustomer frmRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                frmRptViewer.ReportName = "SalesRegister.rpt";
                ReportForm = "SalesRegister.rpt";

                frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                // The field count, item array and preview or direct-print split match the invoice
                // list button, and only the machine ID goes in item[0].
                frmRptViewer.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportForm, Program.oGlobal.RptPath,
                        3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    frmRptViewer.Show();

                }
                int pm = dataGridView1.Rows.Count;
                
                chkSelectAll.Checked = false;
                for (int i = 0; i < pm; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }


            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        #region cmbSales_SelectedIndexChanged
        /// <summary>
        /// Invoices for sales gst , non gst pymt completed or not completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {



                // The grid is reloaded only while FilterFlag is "T"; with any other value,
                // changing the combo leaves the grid as it is.
                if (FilterFlag == "T")
                    Fill_InviceGridView();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        #region btnDueList_Click

        /// <summary>
        /// Fills the report table with due data for a single customer or agent over the amPeriod
        /// dates and always previews CustomerDueList.rpt. There is no direct-print path, and grid
        /// ticks are neither read nor cleared.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {

                string Type = "";
                long Id = 0;
                int ErrFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // The exact filter text "Customer" uses the ID selected in alstFilter with type
                // "C". Any other text uses the ID selected in alstagent with type "A".
                if (cmbFilter.Text == "Customer"
                    )
                {
                    Type = "C";
                    Id = alstFilter.SelId;


                }
                else
                {
                    Type = "A";
                    Id = alstagent.SelId;
                }

                // The report table is cleared first, so it holds only this due data when the
                // report opens.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, Type, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer frmRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                frmRptViewer.ReportName = "CustomerDueList.rpt";
                frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                frmRptViewer.ParameterFieldCount = 3;
                frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                frmRptViewer.Show();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        #region cmbPaidType_SelectedIndexChanged

        /// <summary>
        /// The grid is reloaded only while FilterFlag is "T", the same rule as the sales combo.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (FilterFlag == "T")
                    Fill_InviceGridView();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        #region btnAgenDuelist_Click

        /// <summary>
        /// Runs the same steps as the customer due list button: clear the table, pick "C" or "A"
        /// from cmbFilter, insert due data for the period. The only difference is that it shows
        /// AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {



                string Type = "";
                long Id = 0;
                int ErrFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (cmbFilter.Text == "Customer"
                    )
                {
                    Type = "C";
                    Id = alstFilter.SelId;


                }
                else
                {
                    Type = "A";
                    Id = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, Type, amPeriod.FromDate, amPeriod.ToDate);

                ABM_6.Reports.Master.rptViewerCustomer frmRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                frmRptViewer.ReportName = "AgentDueList.rpt";
                frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                frmRptViewer.ParameterFieldCount = 3;
                frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                frmRptViewer.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        private void label14_Click(object sender, EventArgs e)
        {
        }

        #region txtCity_TextChanged
        /// <summary>
        /// Reloads the grid on every change to the city text. There is no FilterFlag check here, so
        /// each typed or assigned character causes a reload.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        #region txtCity_KeyDown

        /// <summary>
        /// Opens a modal list of cities on any key press in the city box, puts the chosen entry's
        /// text into the box, and then moves focus on with a Tab key press.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem amList;

                MDI.frmList frmlist = new MDI.frmList();

                frmlist.strKeyCode = "City";
                frmlist.Text = "City";
                frmlist.intKeyNo = 2;
                // Only key values of the letter keys A to Z seed the list's search text with the
                // key name; every other key opens the list with no initial text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }

                List<Keyword> _list = new List<Keyword>();
                // Keyword group 2 provides the city entries, and each one becomes an AmisysItem
                // holding its key value and its group number as a long.
                _list = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> myItems = new List<AmisysItem>();
                for (int i = 0; i < _list.Count; i++)
                {
                    myItems.Add(new AmisysItem(_list[i].KeyValue__Z_KeyValue, (long)_list[i].GrpNo__Z_GrpNo));

                }
                frmlist.Myitems = myItems;

                // The list is placed 710 pixels to the right of and 30 pixels above the gbWork
                // group box, at a fixed size of 300 by 350.
                frmlist.X_Axis = this.gbWork.Location.X + 710;
                frmlist.Y_Axis = this.gbWork.Location.Y - 30;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;

                frmlist.ShowDialog();
                amList = frmlist.SelItem;
                txtCity.Text = amList.Text;

                // Sends Tab to the active window to move focus to the next control after the pick.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #endregion

        #region btnInvoiceNew_Click
        /// <summary>
        /// Prints invoice documents through Read_InvoiceData_ToPrintNew. The ticks are cleared
        /// afterwards even when that method stopped early with a warning or because the copy-type
        /// dialog was cancelled.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
            
               
                Read_InvoiceData_ToPrintNew("Invoice");


                int pm = dataGridView1.Rows.Count;
                
                chkSelectAll.Checked = false;
                for (int i = 0; i < pm; i++)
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
        #endregion

        #region Read_InvoiceData_ToPrintNew
        /// <summary>
        /// For each ticked row, whatever its visibility or column 5 value, it stages the invoice in
        /// the report table and then prints the report matching PrintFlag. For "Invoice" it can
        /// produce one report per chosen copy type.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int i = dataGridView1.Rows.Count;
                string str = "";
                string ReportForm = "";
                List<long> list = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // The current row's index is kept in intRow. Nothing else in this method uses it.
                intRow = row.Index;

                int j = 0;
                for (j = 0; j < i; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        list.Add(long.Parse(dataGridView1["IM_Id", j].Value.ToString()));
                    }
                }

                int k = list.Count;
                if (k == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The report table is cleared only after a non-empty selection is confirmed.
                int ErrFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();


                char InvForm = 'T';

                // When the company INI setting InvTypeOption is "T", a modal dialog supplies the
                // copy types (itemType) and report names (ReportNameInvoice), stored in form
                // fields. An empty type list returns without printing, though the report table has
                // already been cleared.
                str = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                    "DBSalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (str.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew Pm = new frmInvoiceMultiTypeNew();
                        Pm.ShowDialog();
                        itemType = Pm.item;
                        ReportNameInvoice = Pm.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without that option, the invoice-type combo gives the copy type from its
                        // Text and the report file name from Text2 plus ".rpt".
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportForm = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                j = 0;
                for (j = 0; j < k; j++)
                {
                    string ChallanType = "";
                    long Id = long.Parse(list[j].ToString());

                    // ChallanType becomes "False" only for challans and packing slips printed with
                    // the rate box unticked. In every other case it stays an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if ((!chkwithRate.Checked))
                            ChallanType = "False";
                    }

                    // InvForm starts as 'T' but is reset to 'Y' or 'N' from the address checkbox
                    // before every insert, so only 'Y' or 'N' is ever sent.
                    if (ChkWithAddress.Checked)
                    {
                        InvForm = 'Y';
                    }
                    else
                    {
                        InvForm = 'N';
                    }
                    // For invoices, one insert is made per copy type. For example, 2 ticked
                    // invoices with 3 copy types give 6 insert calls.
                    if (PrintFlag == "Invoice")
                    {
                        for (int l = 0; l < itemType.Length; l++)
                        {
                            Originaldup = itemType[l].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, ChallanType,PrintFlag,InvForm);
                        }

                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, ChallanType, PrintFlag, InvForm);
                    }
                }

                if (k != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer frmRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                    frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                    frmRptViewer.ParameterFieldCount = 3;
                    String[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        frmRptViewer.ReportName = "ChallanNew.rpt";
                        ReportForm = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportForm,
                                Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                            frmRptViewer.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmRptViewer.ReportName = "Transport.rpt";
                        ReportForm = "Transport.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportForm,
                                Program.oGlobal.RptPath, 3, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                            frmRptViewer.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmRptViewer.ReportName = "ChallanNew.rpt";
                        ReportForm = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing slips are sent to the printer with a field count of 2, while
                            // the challan and transport direct prints pass 3.
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportForm, Program.oGlobal.RptPath, 2, item);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                            frmRptViewer.Show();
                        }
                    }
                    else
                    {
                        // One viewer or direct print is made per entry in ReportNameInvoice.
                        // Report m gets itemType[m] in item[1], so the first report name is paired
                        // with the first copy type, and so on.
                        for (int m = 0; ReportNameInvoice.Length > m; m++)
                        {
                            frmRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                            frmRptViewer.ReportName = ReportNameInvoice[m].ToString() + ".rpt";
                            ReportForm = ReportNameInvoice[m].ToString() + ".rpt";



                            frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                            frmRptViewer.ParameterFieldCount = 3;

                            if (chkPrintPreview.Checked == false)
                            {
                                // In the direct-print path the same item array is reused for each
                                // report, with item[1] overwritten on every pass.
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = itemType[m].ToString();


                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportForm,
                                    Program.oGlobal.RptPath, 3, item);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                                frmRptViewer.item[1] = itemType[m].ToString();
                                frmRptViewer.Show();

                            }
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion
        /// <summary>
        /// Prints from the ticked, visible rows, but refuses the whole job if any of them is a
        /// reference row. For "Invoice" with InvTypeOption "T", it stages one set of rows per copy
        /// type and prints a single report.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int i = dataGridView1.Rows.Count;
                string str = "";
                string ReportForm = "";
                List<long> list = new List<long>();
                int j = 0;
                for (j = 0; j < i; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            // A ticked, visible row whose column 5 is null or exactly "reference"
                            // shows the refusal and returns before anything is staged. Rows picked
                            // earlier in the loop are dropped too.
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")
                            {
                                list.Add(long.Parse(dataGridView1["IM_Id", j].Value.ToString()));
                            }
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                int k = list.Count;
                if (k == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The report table is cleared only after at least one printable row has been
                // found.
                int ErrFlag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();


                char InvForm = 'T';

                str = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                    "DBSalesInvoiceList", "InvTypeOption", "");
                // This uses the same INI option and dialog as the variant above: a cancelled
                // dialog (empty itemType) returns, and otherwise the combo gives the copy type and
                // ReportForm.
                if (PrintFlag == "Invoice")
                {
                    if (str.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew Pm = new frmInvoiceMultiTypeNew();
                        Pm.ShowDialog();
                        itemType = Pm.item;
                        ReportNameInvoice = Pm.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportForm = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                j = 0;
                for (j = 0; j < k; j++)
                {
                    string ChallanType = "";
                    long Id = long.Parse(list[j].ToString());

                    // The rate checkbox affects only challans and packing slips, which get "False"
                    // when it is unticked.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if ((!chkwithRate.Checked))
                            ChallanType = "False";
                    }

                    if (ChkWithAddress.Checked)
                    {
                        InvForm = 'Y';
                    }
                    else
                    {
                        InvForm = 'N';
                    }
                    // itemType is only refreshed when the INI option is "T"; otherwise the copy
                    // type chosen in the combo is inserted once.
                    if (PrintFlag == "Invoice" && str.ToString() == "T")
                    {
                        for (int l = 0; l < itemType.Length; l++)
                        {
                            Originaldup = itemType[l].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, ChallanType, PrintFlag, InvForm);
                        }

                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, ChallanType, PrintFlag, InvForm);
                    }
                }

                // A single viewer is built whatever the flag, and the branches below only choose
                // its report name.
                ABM_6.Reports.Master.rptViewerCustomer frmRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();

                if (k != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        frmRptViewer.ReportName = "ChallanNew.rpt";
                        ReportForm = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmRptViewer.ReportName = "Transport.rpt";
                        ReportForm = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmRptViewer.ReportName = "ChallanNew.rpt";
                        ReportForm = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Invoice" && str.ToString() != "T")
                    {
                        frmRptViewer.ReportName = ReportForm;
                    }
                    else
                    {
                        // Invoices with option "T", and any flag not matched above, use only
                        // ReportNameInvoice[0], even though the staging loop inserted rows for
                        // every copy type.
                        frmRptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportForm = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    frmRptViewer.ReportPath = Program.oGlobal.RptPath;
                    frmRptViewer.ParameterFieldCount = 3;

                    // Only invoices get an ExportFlag, read from the company INI with "F" as the
                    // default when the key is missing.
                    if (PrintFlag == "Invoice")
                    {
                        frmRptViewer.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni,
                            "DBSalesInvoiceList", "ExportFlag", "F");
                    }

                    // Only the machine ID is set in item, with no copy type in item[1]. Every flag
                    // in this variant goes to direct print with a field count of 3.
                    String[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportForm,
                            Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        frmRptViewer.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        #region KeyPress
        /// <summary>
        /// Checking of the typed character is handed to KeyPressValidation, with the amount box
        /// passed by reference together with the key event.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref  txtAmountFrom, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Uses the same validation as the lower amount box, applied to the upper bound.
        /// </summary>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        #endregion
        #endregion
        #endregion
    }
}
