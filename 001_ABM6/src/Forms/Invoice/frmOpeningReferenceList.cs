/*
 * Lists opening-reference invoices in a grid filtered by date, customer, agent, invoice number
 * range, city, amount range and paid status, colours rows by clearance state, and prints reports
 * for checked rows. The first activation builds the grid columns, combos and default dates, then
 * runs Fill_InviceGridView, which copies the filter controls into the shared ObjInvoiceFilter and
 * hands it to FillGV. FillGV loads a fresh DataTable into the shared dt field and binds it to the
 * grid. Set_Color_CalculateTotal then colours rows and writes column sums into the last grid row.
 * Most filter controls and the Enter key rerun Fill_InviceGridView, while printing passes the R_Id
 * values of checked, visible rows to a report viewer as a comma list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Voucher;
using LorraTor;
using ABM6_Account;
using ABM6_Invoice;
using IxveRix;
using ABM6_Item;
using ABM_6.MDI;
using ABM6_Reference;


namespace ABM_6.Forms.Invoice
{
    public class frmOpeningReferenceList : Form
    {
        /// <summary>
        /// GvId and intRow gate the Activated handler: when GvId is nonzero and intRow is not
        /// negative, activation skips all setup and refilling and only refocuses the period
        /// control.
        /// </summary>
        public long InvoiceId, GvId;
        public int UpdateId, intRow;
        /// <summary>
        /// UpdateAFlag starts as "T", which makes activation do full setup; any other value makes
        /// the next activation only refill the grid and reset the flag to "T".
        /// </summary>
        public string DataField, DataValue, InvoiceType, Originaldup, UpdateFlag, UpdateAFlag = "T";

        public string[] itemType;
        public string[] ReportNameInvoice;
        string LogMessage;

        public DateTime SDate, EDate;
        public string strSDate, strEDate;

        /// <summary>
        /// One filter instance is reused for every query, so a property that Fill_InviceGridView
        /// does not reassign keeps whatever an earlier query left in it, as strStartNum and
        /// strEndNum do when the invoice box is empty.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// FilterFlag is "F" while Activated fills cmbPaidType, so the combo's SelectedIndexChanged
        /// handler does not query early; it becomes "T" once the first fill is done, after which
        /// combo changes refill the grid.
        /// </summary>
        public string FilterFlag = "F";
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        /// <summary>
        /// Holds the rows last loaded by FillGV; Set_Color_CalculateTotal computes its column sums
        /// from this table, so it has to be the table currently bound to the grid.
        /// </summary>
        DataTable dt = new DataTable();
      
        public frmOpeningReferenceList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user's rights when the form loads; the same two calls run
        /// again during full setup on activation, before the grid columns are built.
        /// </summary>
        private void frmOpeningReferenceList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                            
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes serial numbers and totals over visible rows only, so rows hidden by the
        /// search box drop out of the sums. Every row but the last is treated as data, and the last
        /// row receives the totals. For each visible row it clears the check cell, writes a running
        /// serial into column 1, and adds columns 17, 19, 20, 21, 22, 26 and 28 when they hold
        /// text. Example: visible rows with column 17 values 10, 20 and empty give 30 in the last
        /// row.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int RowsCount = dataGridView1.Rows.Count;
          
                double dTax = 0, @Totaltax = 0, @TT1 = 0, @TT2 = 0, @TT3 = 0, @TT4 = 0, @TT5 = 0;
                int j = 0;
                // Stops one short of the last row because that row holds the totals written below.
                for (int i = 0; i < RowsCount - 1; i++)
                {
                    // j counts only visible rows, so serials stay continuous; for example, rows
                    // that are visible, hidden and visible are numbered 1 and 2.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = (j + 1);
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            // double.Parse throws on non-numeric text; the empty catch then ends
                            // the method, leaving the totals and last-row colours as they were.
                            dTax = dTax + double.Parse(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            @TT3 = @TT3 + double.Parse(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                        {
                            @Totaltax = @Totaltax + double.Parse(dataGridView1[20, i].Value.ToString());
                        }
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            @TT1 = @TT1 + double.Parse(dataGridView1[21, i].Value.ToString());
                        }
                        if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                        {
                            @TT2 = @TT2 + double.Parse(dataGridView1[22, i].Value.ToString());
                        }

                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                        {
                            @TT4 = @TT4 + double.Parse(dataGridView1[26, i].Value.ToString());
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            @TT5 = @TT5 + double.Parse(dataGridView1[28, i].Value.ToString());
                        }

                        j = j + 1;
                    }



                }
                // With no rows, RowsCount - 1 is -1 and this indexing throws, which the catch
                // absorbs.
                dataGridView1[17, RowsCount - 1].Value = dTax.ToString();
                dataGridView1[19, RowsCount - 1].Value = @TT3.ToString();
                dataGridView1[20, RowsCount - 1].Value = @Totaltax.ToString();
                dataGridView1[21, RowsCount - 1].Value = @TT1.ToString();
                dataGridView1[22, RowsCount - 1].Value = @TT2.ToString();
                dataGridView1[26, RowsCount - 1].Value = @TT4.ToString();
                dataGridView1[28, RowsCount - 1].Value = @TT5.ToString();

                dataGridView1.Focus();
                // Recolours the totals row with the program-wide colours so it stands apart from
                // data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// The item texts must match the strings compared in Print_InvoiceListNew, which picks the
        /// report file and heading from cmbPrintList.Text; the first item is selected by default.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("Due List");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the report chosen in cmbPrintList for the checked rows. A row counts only if its
        /// check cell converts to true and the row is visible, so checked rows hidden by a search
        /// are left out. Their R_Id values are joined with commas; for example, ids 5 and 9 give
        /// "5,9" once the trailing comma is removed. If nothing qualifies, a message is shown and
        /// nothing changes; otherwise the report opens and every check cell is cleared.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
               
                string strIds1 = "";
                DateTime FDate = amPeriod.FromDate;
                DateTime TDate = amPeriod.ToDate;
                // Sized to the data rows, excluding the totals row; Math.Max keeps the length at
                // zero for an empty grid.
                int RCount = Math.Max(dataGridView1.Rows.Count - 1, 0);
                int iValuesTrue = 0;
                int iValuesCond = 0;
                long lValuesCond = -1;
                long[] arr = new long[RCount];


                long[] arr2 = new long[RCount];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Convert.ToBoolean accepts the 1 and 0 written by the select-all handler as
                    // well as true and false.
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        lValuesCond = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // R_Id must hold a numeric value; long.Parse throws otherwise and the
                            // catch reports the error.
                            lValuesCond = long.Parse(dataGridView1["R_Id", i].Value.ToString());
                            strIds1 = strIds1 + lValuesCond + ",";

                            arr2[iValuesCond] = lValuesCond;
                            iValuesCond++;

                        }
                    }
                   
                }
                // Returns before the report opens and before the check cells are reset, so the
                // user's selection is kept.
                if (iValuesTrue == 0 && iValuesCond == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (strIds1.Length > 0)
                {
                    // Drops the trailing comma left by the loop.
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                }

                // HeaderVisible becomes "Y" when With Address is checked and "N" otherwise; the
                // initial "Y" is always overwritten.
                string strHV = "Y";//Header Visible
                if (ChkWithAddress.Checked == true)
                {
                    strHV = "Y";
                }
                else
                {
                    strHV = "N";
                }
                string strH = "Invoice List";
                string strN = "";
                // The InvoiceList entry, and any text not matched below, uses this default report
                // with the "Invoice List" heading.
                strN = "rptOpeningRefList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    strH = "Customer Wise Summary";
                    strN = "rptOPpartyWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    strH = "Agent Wise Summary";
                    strN = "rptOPAgentWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "Due List" )
                {
                    strH = "Due List";
                    strN = "rptOPInvoiceList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding" || cmbPrintList.Text == "AgentWise List")
                {
                    strH = "AgentWise outStanding";
                    strN = "rptOPAgentWiseOutstanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    strH = "AgentWise Comm outStanding";
                    strN = "GSTCommissionRefBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    strH = "Agent Wise Summary";
                    strN = "rptOAgentSummary.rpt";
                }


                // The report receives its parameters by name: the header flag, the id list, the
                // fixed type "IO", the heading and the bank and cash account ids.
                ABM_6.Reports.Master.rptViewer Rpt1 = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> lst4 = new List<AmisysItem>();
                if (strIds1.Length > 0)
                {
                    Rpt1 = new ABM_6.Reports.Master.rptViewer();
                    Rpt1.ReportName = strN;
                    Rpt1.ReportPath = Program.oGlobal.RptPath;
                    lst4 = new List<AmisysItem>();
                    lst4.Add(new AmisysItem("HeaderVisible", 0, strHV, 0));
                    lst4.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    lst4.Add(new AmisysItem("strType", 0, "IO", 0));
                    lst4.Add(new AmisysItem("Header", 0, strH, 0));
                    string str = "";
                    // The bank and cash group numbers are joined into one comma-separated string
                    // before GetIds is called; for example, groups 3 and 4 give "3,4".
                    str = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString()+","+Program.oGlobal.GrpCash.ToString());
                    lst4.Add(new AmisysItem("BankAccIds", 0, str, 0));
                    Rpt1.ParameterList = lst4;
                    Rpt1.Show();
                }
                // Clears every check cell, hidden rows included, so the next print starts from an
                // empty selection.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
              
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Reads PrintPreview from the SalesInvoiceList section of the company INI file; "T" checks
        /// the box, "F" unchecks it, and any other value leaves it as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string checkValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (checkValue == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (checkValue == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, not just the first. A nonzero GvId with a non-negative intRow
        /// skips setup entirely; otherwise UpdateAFlag chooses between full setup and a plain
        /// refill. Full setup rebuilds the columns, fills the combos, sets a default date range and
        /// loads the grid, and only then sets FilterFlag to "T".
        /// </summary>
        private void frmOpeningReferenceList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                

                btnPrintNew.Visible = true;

                if (GvId != 0 && intRow >= 0)
                {

                }
                else
                {
                    // Set before the combos are filled so their change events do not query with a
                    // half-built filter.
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        AddColumns();
                        Fill_ComboPrint();
                        this.CancelButton = btnCancel;

                        // Switches the main period control to a date range; its designer default
                        // is month-wise.
                        amPeriod.Period = "DATEWISE";

                        // The from date defaults to seven days before today within the current
                        // month, or to the 1st when today is the 7th or earlier. Example: on the
                        // 15th it is the 8th, and on the 5th it is the 1st. Convert.ToDateTime
                        // parses the day/month/year string using the current culture's date order.
                        string Month = DateTime.Now.Month.ToString();
                        string Year = DateTime.Now.Year.ToString();
                        int day = DateTime.Now.Day;
                        string s;
                        if (day > 7)
                        {
                            s = "" + (day - 7) + "/" + Month + "/" + Year;
                        }
                        else
                        {
                            s = "01/" + Month + "/" + Year;
                        }
                        amPeriod.FromDate = Convert.ToDateTime(s);
                        amPeriod.ToDate = DateTime.Now;

                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();
                        // Setting cmbPaidType.Text raises SelectedIndexChanged, which does nothing
                        // here because FilterFlag is still "F"; the explicit Fill_InviceGridView
                        // call below loads the grid once.
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                        // Loads the grid before FilterFlag turns "T", so this is the only query
                        // during setup.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                       
                    }
                    else
                    {
                        // Restores the flag so the following activation runs full setup again
                        // unless the flag is changed first.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // ReferenceFlag is set and focus moves to the period control on every activation,
                // the gated path included.
                amPeriod.ReferenceFlag = true;
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the filter controls into ObjInvoiceFilter and loads the grid through FillGV.
        /// Parse errors from the invoice or amount boxes end in the catch, which shows and logs the
        /// message without querying. A From amount above the To amount shows a message and returns
        /// before FillGV, leaving the grid as it was.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime FDate = amPeriod.FromDate;
                // strSDate and strEDate keep the range as yyyy-MM-dd text in public fields,
                // alongside the DateTime values set on the filter.
                strSDate = FDate.ToString("yyyy-MM-dd");
               ObjInvoiceFilter.FromDate = FDate;


                DateTime TDate = amPeriod.ToDate ;
                strEDate = TDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = TDate;
 

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string @invNo;
                string @invNo3 = "0", @invNo1 = "0";
                // A hyphen marks a range: the text before it becomes the start and the text after
                // it the end, a missing side stays "0", and the two are swapped when the start is
                // larger. Examples: "12-5" becomes 5 to 12, "-7" becomes 0 to 7, and "7-" becomes
                // 0 to 7 after the swap. GetInvoiceNumber converts each side into strStartNum and
                // strEndNum.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    @invNo = txtInvoiceNo.Text.ToString();
                    if (@invNo.Contains("-"))
                    {
                        int len = @invNo.Length;
                        int t = @invNo.IndexOf("-");
                        // t is 0 when the text starts with the hyphen, so the start keeps "0".
                        if (t > 0)
                            @invNo3 = @invNo.Substring(0, t);
                        // When the hyphen is the last character nothing follows it, so the end
                        // keeps "0".
                        if (len != (t + 1))
                            @invNo1 = @invNo.Substring(t + 1);
                        string temp = "";
                        // The end side is parsed with int.Parse, so an end value beyond the int
                        // range throws and the catch reports it.
                        if (long.Parse(@invNo3) > int.Parse(@invNo1))
                        {
                            temp = @invNo3;
                            @invNo3 = @invNo1;
                            @invNo1 = temp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text.ToString();
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(@invNo3));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(@invNo1));

                    }
                    else
                    {
                        // A single number is used as both ends of the range; for example, "42"
                        // gives 42 to 42.
                        @invNo3 = txtInvoiceNo.Text.ToString();
                        @invNo1 = txtInvoiceNo.Text.ToString();
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text.ToString();
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(@invNo3));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(@invNo1));
                    }
                }
                else
                {
                    // Only InvoiceNo is cleared here; strStartNum and strEndNum keep their earlier
                    // values on the shared filter object.
                    @invNo = "";
                    ObjInvoiceFilter.InvoiceNo = @invNo;
                }
                // Takes the selected customer and agent ids from the two pickers;
                // cmbFilter_SelectedIndexChanged resets the customer one to 0.
                ObjInvoiceFilter.CustId = alstFilter.SelId; 
                ObjInvoiceFilter.AgentId = alstagent.SelId; 
               
                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }
                // When both amount boxes have text, a lone "." in either one makes the From bound
                // -1; otherwise From is accepted only when it is not above To. When only From has
                // text, it is used unless it is "."; an empty From gives -1. Example: From 500
                // with To 100 shows the message and stops.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the query is
                        // skipped.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // The To bound mirrors the From rules: with both boxes filled, a "." in either
                // gives -1; otherwise To is used only when it has text other than ".", and gives
                // -1 when it does not.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0 && txtAmountTo.Text != ".")
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                // Maps the paid-status combo to the Cleared code: "Paid Bills" gives 'T', "UnPaid
                // Bills" gives 'P', and every other text gives 'F'.
                if (cmbPaidType.Text == "Paid Bills")
                {
                    ObjInvoiceFilter.Cleared = 'T';

                }
                else if (cmbPaidType.Text == "UnPaid Bills")
                {
                    ObjInvoiceFilter.Cleared = 'P';
                }
                else
                {
                    ObjInvoiceFilter.Cleared = 'F';
                }
               

                // Unchecks select-all because the reload replaces all rows and their check cells.
                chkSelectAll.Checked = false;

                // "T" makes the query also filter on the received date range from weldanoPeriod1.
                // That range is copied into the filter even when the box is unchecked.
                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }
               
                ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;
               
                // DateWise and AmiMonthId come from the main period control's month name and month
                // id, and the commission account comes from the global settings.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName ;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears rows and columns and rebuilds the layout from the saved "DBOpeningReferenceList"
        /// grid settings, which also removes the designer's Check column. The column indices used
        /// elsewhere in this form, such as 0, 1, 2, 3, 4, 8 and 17, refer to the layout this
        /// produces. Activated calls it only during full setup, before the first load.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;



                AmiGridView.SetGridViewList("DBOpeningReferenceList", ref dataGridView1, "T");
                

                // Rows come only from the bound table, so users cannot delete them.
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Replaces dt with a new table, lets ReadAll_OpeningReferenceList fill it from the filter,
        /// and binds it to the grid. Binding a new table recreates the grid rows, which drops
        /// earlier row colours and check marks, so Set_Color_CalculateTotal runs right after to
        /// recolour the rows and write the totals.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {

                        dt = new DataTable();
                    
                Program.ObjInvoiceDL.ReadAll_OpeningReferenceList(ref dt, ObjInvoiceFilter);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Colours each data row by clearance state and writes the table's sums into the last grid
        /// row. RcvdClear "T" gives light green; any other non-empty value gives light blue when
        /// RcvdAmt is above zero and light pink otherwise; an empty RcvdClear leaves the row
        /// uncoloured. Rows whose R_Year differs from Program.CurrentYear get their first four
        /// cells tinted light yellow.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The last row is left out because it carries the totals.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if ((dataGridView1.Rows.Count - 1) != i)
                    {
                        if (dataGridView1["RcvdClear", i].Value != null && dataGridView1["RcvdClear", i].Value.ToString() != "")
                        {
                            if (dataGridView1["RcvdClear", i].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            }
                            else
                            {
                                // RcvdAmt must convert to a number here; a blank value throws, and
                                // the catch then skips the rest of the colouring and the totals.
                                if (Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString()) > 0)
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                else dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;

                            }
                        }
                        // R_Year is read with ToString without a null check, so every data row
                        // needs a value in that column.
                        if (dataGridView1["R_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[2, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }
                    }
                }

                // DataTable.Compute returns DBNull for an empty table, which prints as an empty
                // string, so the test skips the write when there are no rows. Example: R_Amt
                // values 100 and 250 put 350 in the last row.
                if (dt.Compute("Sum(R_Amt)", "") != null && dt.Compute("Sum(R_Amt)", "").ToString() != "")
                {
                    dataGridView1["R_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(R_Amt)", "");
                }

                if (dt.Compute("Sum(RcvdAmt)", "") != null && dt.Compute("Sum(RcvdAmt)", "").ToString() != "")//Rcvd Amt
                {
                    dataGridView1["RcvdAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmt)", "");
                }
                if (dt.Compute("Sum(PendAmt)", "") != null && dt.Compute("Sum(PendAmt)", "").ToString() != "")
                {
                    dataGridView1["PendAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendAmt)", "");
                }

                dataGridView1.Focus();
                // Guards the totals-row colouring against an empty grid.
                if (dataGridView1.Rows.Count > 0)
                {
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reruns the query with the current filter controls.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the customer picker to no selection, so the next query passes customer id 0.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Positions and sizes the customer picker's list relative to gbWork and restricts it to
        /// the customer account group.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking a customer reloads the grid at once.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void amPeriod_PeriodChanged()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes 1 or 0 into the check cell of every row but the last, hidden rows included;
        /// printing still leaves out hidden rows by checking visibility.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int RowsCount, i;
                if (chkSelectAll.Checked == true)
                {
                    RowsCount = dataGridView1.Rows.Count;
                    for (i = 0; i < RowsCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }                   
                }
                else if (chkSelectAll.Checked == false)
                {
                    RowsCount = dataGridView1.Rows.Count;
                    for (i = 0; i < RowsCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter moves focus to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With KeyPreview on, Enter pressed in any control reaches this handler and reruns the
        /// query.
        /// </summary>
        private void frmOpeningReferenceList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// After setup, changing the paid status requeries; during setup FilterFlag keeps this
        /// handler quiet.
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Each keystroke in the city box, or assignment to it, requeries and recomputes the grid
        /// totals; choosing a city in txtCity_KeyDown also lands here.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in the city box opens a modal city list built from keyword group 2, and a letter
        /// key also seeds the list's input with that letter. The chosen item's text is written to
        /// the box, which triggers a requery through TextChanged, and focus then moves on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem = new AmisysItem();
                frmList KeyFrmlist = new frmList();
                KeyFrmlist.strKeyCode = "City";
                KeyFrmlist.Text = "City";
                KeyFrmlist.intKeyNo = 2;
                // e.KeyValue is compared with character codes, so only the uppercase range 65 to
                // 90 counts as a letter key; KeyCode.ToString then gives the letter, for example
                // "K".
                if (e.KeyValue >= 'A' && e.KeyValue <= 'Z')
                    KeyFrmlist.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lst.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                KeyFrmlist.Myitems = lst;
                KeyFrmlist.X_Axis = gbWork.Location.X + 710;
                KeyFrmlist.Y_Axis = gbWork.Location.Y - 30;
                KeyFrmlist.W_Width = 300;
                KeyFrmlist.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen.
                KeyFrmlist.ShowDialog();
                SelItem = KeyFrmlist.SelItem;
                txtCity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only digits, Backspace and at most one decimal point into an amount box. Codes 48
        /// to 57 are digits, 8 is Backspace and 46 is the point; once the text holds a point,
        /// another one is rejected. Example: "12." accepts "5" but not ".". Setting Handled to true
        /// drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains(".") == true)
                {
                    if ((e.KeyChar != 8 && (e.KeyChar < 48 || e.KeyChar > 57)))
                    {
                        e.Handled = true; return;
                    }
                    else
                    {
                        e.Handled = false; return;
                    }
                }
                else
                {
                    if ((e.KeyChar != 46 && e.KeyChar != 8 && (e.KeyChar < 48 || e.KeyChar > 57)))
                    {
                        e.Handled = true; return;
                    }
                    else
                    {
                        e.Handled = false; return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Accepts only digits and Backspace.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar != 8 && (e.KeyChar < 48 || e.KeyChar > 57)))
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Requeries on change once setup has finished.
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Requeries on change once setup has finished.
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits, Backspace and a single hyphen for a range. Code 45 is the hyphen, and it
        /// is refused once the text already holds one; for example, "10-" accepts "2" but not
        /// another "-".
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar != 8 && (e.KeyChar < 48 || e.KeyChar > 57)))
                    {
                        e.Handled = true;
                        return;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar != 45 && e.KeyChar != 8 && (e.KeyChar < 48 || e.KeyChar > 57)))
                    {
                        e.Handled = true;
                        return;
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits, Backspace and the point; unlike KeyPressValidation, it does not limit
        /// how many points are typed.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar != 46 && e.KeyChar != 8 && (e.KeyChar < 48 || e.KeyChar > 57)))
                {
                    e.Handled = true;
                    return;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {


        }

        /// <summary>
        /// Treats "type what you looking" as the placeholder. Any other text, an empty box
        /// included, is passed to AmiGridView.Serch, and the totals are recomputed over the rows
        /// left visible; an empty box then gets the placeholder back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in column 0 of a data row, so the
        /// check boxes can be toggled but no other cell and no cell in the totals row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell CurCell = dataGridView1.CurrentCell;

                int RowCnt = dataGridView1.Rows.Count;
                int ColCnt = CurCell.ColumnIndex;
                int Rcnt = CurCell.RowIndex;

                if (ColCnt == 0 && Rcnt != RowCnt - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Requeries on change once setup has finished.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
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
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the current row. It passes the id from column 2, the
        /// invoice number from column 3, the date from column 4, the account name from column 8 and
        /// the amount from column 17. A null cell in any of these columns throws and ends in the
        /// error message.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction Frm1 = new frmTranaction();
                DataGridViewRow dataGridViewRow1 = new DataGridViewRow();
                dataGridViewRow1 = dataGridView1.CurrentRow;
                int selectRow1 = dataGridViewRow1.Index;
                long SeletecdID = System.Convert.ToInt64(dataGridView1[2, selectRow1].Value.ToString());
                Frm1.Id = SeletecdID;
                Frm1.InvoiceNum = dataGridView1[3, selectRow1].Value.ToString();
                Frm1.InvDate = Convert.ToDateTime(dataGridView1[4, selectRow1].Value.ToString());
                Frm1.AccName = dataGridView1[8, selectRow1].Value.ToString();
                Frm1.Amt = dataGridView1[17, selectRow1].Value.ToString();
                Frm1.TableName = "invoice_transaction";
                Frm1.StartPosition = FormStartPosition.CenterParent;
                Frm1.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

    

        /// <summary>
        /// Picking an agent reloads the grid at once.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Uses the same position and size as the customer picker but restricts the list to the
        /// agent account group.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids. It then replaces the
        /// program's shared instance with a new form, so the next opening starts with UpdateAFlag
        /// "T" and runs full setup.
        /// </summary>
        private void frmOpeningReferenceList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZOpeningReferenceList = new frmOpeningReferenceList();
        }

        /// <summary>
        /// Because Activated makes this the form's CancelButton, Escape also closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// A header click can reorder rows, so the colours and the totals row are reapplied to the
        /// new order.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        private void btnPrintNew_Click(object sender, EventArgs e)
        {
                Print_InvoiceListNew();
        }

        /// <summary>
        /// Shows the received-date range only while the box is checked; Fill_InviceGridView reads
        /// the same checkbox to set the received-date flag.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                weldanoPeriod1.Visible = true;
            }
            else
            {
                weldanoPeriod1.Visible = false;
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpeningReferenceList));
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.ChkWithAddress = new System.Windows.Forms.CheckBox();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnChalln = new System.Windows.Forms.Button();
            this.btnInvoiceList1 = new System.Windows.Forms.Button();
            this.cmbsendSMS = new System.Windows.Forms.ComboBox();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.btnTransport = new System.Windows.Forms.Button();
            this.btnInvoiceNew = new System.Windows.Forms.Button();
            this.btnAgenDuelist = new System.Windows.Forms.Button();
            this.btnPackingSlip = new System.Windows.Forms.Button();
            this.btnInvoiceList = new System.Windows.Forms.Button();
            this.btnsalesRegister = new System.Windows.Forms.Button();
            this.btnDueList = new System.Windows.Forms.Button();
            this.btnFilter = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.weldanoPeriod1 = new AmisysPeriodL.AmisysPeriodL();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.alstagent = new ObbeNix.ObbeNixGrid();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label2 = new System.Windows.Forms.Label();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.txtAmountFrom = new System.Windows.Forms.TextBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtAmountTo = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.ChkWithAddress);
            this.pnlFooter.Controls.Add(this.btnPrintNew);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // ChkWithAddress
            // 
            this.ChkWithAddress.AutoSize = true;
            this.ChkWithAddress.Checked = true;
            this.ChkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkWithAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkWithAddress.Location = new System.Drawing.Point(3, 0);
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Size = new System.Drawing.Size(109, 19);
            this.ChkWithAddress.TabIndex = 167;
            this.ChkWithAddress.Text = "With Address";
            this.ChkWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintNew.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnPrintNew.ForeColor = System.Drawing.Color.Purple;
            this.btnPrintNew.Location = new System.Drawing.Point(347, 3);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(45, 24);
            this.btnPrintNew.TabIndex = 164;
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.UseVisualStyleBackColor = true;
            this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(890, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(59, 24);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new System.Drawing.Point(3, 18);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(71, 17);
            this.chkPrintPreview.TabIndex = 2;
            this.chkPrintPreview.Text = "Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(204, 4);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(137, 23);
            this.cmbPrintList.TabIndex = 4;
            // 
            // btnChalln
            // 
            this.btnChalln.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChalln.ForeColor = System.Drawing.Color.Purple;
            this.btnChalln.Location = new System.Drawing.Point(12, 747);
            this.btnChalln.Name = "btnChalln";
            this.btnChalln.Size = new System.Drawing.Size(84, 21);
            this.btnChalln.TabIndex = 33;
            this.btnChalln.Text = "Delivery\r\nC&hallan\r\n";
            this.btnChalln.UseVisualStyleBackColor = true;
            this.btnChalln.Visible = false;
            // 
            // btnInvoiceList1
            // 
            this.btnInvoiceList1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceList1.ForeColor = System.Drawing.Color.Purple;
            this.btnInvoiceList1.Location = new System.Drawing.Point(12, 747);
            this.btnInvoiceList1.Name = "btnInvoiceList1";
            this.btnInvoiceList1.Size = new System.Drawing.Size(84, 21);
            this.btnInvoiceList1.TabIndex = 27;
            this.btnInvoiceList1.Text = "&InvoiceList";
            this.btnInvoiceList1.UseVisualStyleBackColor = true;
            this.btnInvoiceList1.Visible = false;
            // 
            // cmbsendSMS
            // 
            this.cmbsendSMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsendSMS.FormattingEnabled = true;
            this.cmbsendSMS.Location = new System.Drawing.Point(12, 747);
            this.cmbsendSMS.Name = "cmbsendSMS";
            this.cmbsendSMS.Size = new System.Drawing.Size(84, 23);
            this.cmbsendSMS.TabIndex = 10;
            this.cmbsendSMS.Visible = false;
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaidType.FormattingEnabled = true;
            this.cmbPaidType.Location = new System.Drawing.Point(7, 41);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Size = new System.Drawing.Size(92, 23);
            this.cmbPaidType.TabIndex = 8;
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            // 
            // btnTransport
            // 
            this.btnTransport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTransport.ForeColor = System.Drawing.Color.Purple;
            this.btnTransport.Location = new System.Drawing.Point(12, 747);
            this.btnTransport.Name = "btnTransport";
            this.btnTransport.Size = new System.Drawing.Size(84, 21);
            this.btnTransport.TabIndex = 2;
            this.btnTransport.Text = "&Transport";
            this.btnTransport.UseVisualStyleBackColor = true;
            this.btnTransport.Visible = false;
            // 
            // btnInvoiceNew
            // 
            this.btnInvoiceNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceNew.ForeColor = System.Drawing.Color.Purple;
            this.btnInvoiceNew.Location = new System.Drawing.Point(12, 747);
            this.btnInvoiceNew.Name = "btnInvoiceNew";
            this.btnInvoiceNew.Size = new System.Drawing.Size(84, 21);
            this.btnInvoiceNew.TabIndex = 34;
            this.btnInvoiceNew.Text = "&Invoice";
            this.btnInvoiceNew.UseVisualStyleBackColor = true;
            this.btnInvoiceNew.Visible = false;
            // 
            // btnAgenDuelist
            // 
            this.btnAgenDuelist.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgenDuelist.ForeColor = System.Drawing.Color.Purple;
            this.btnAgenDuelist.Location = new System.Drawing.Point(12, 747);
            this.btnAgenDuelist.Name = "btnAgenDuelist";
            this.btnAgenDuelist.Size = new System.Drawing.Size(84, 21);
            this.btnAgenDuelist.TabIndex = 31;
            this.btnAgenDuelist.Text = "&Agent Due List";
            this.btnAgenDuelist.UseVisualStyleBackColor = true;
            this.btnAgenDuelist.Visible = false;
            // 
            // btnPackingSlip
            // 
            this.btnPackingSlip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPackingSlip.ForeColor = System.Drawing.Color.Purple;
            this.btnPackingSlip.Location = new System.Drawing.Point(12, 747);
            this.btnPackingSlip.Name = "btnPackingSlip";
            this.btnPackingSlip.Size = new System.Drawing.Size(84, 21);
            this.btnPackingSlip.TabIndex = 1;
            this.btnPackingSlip.Text = "Packing\r\nSlip";
            this.btnPackingSlip.UseVisualStyleBackColor = true;
            this.btnPackingSlip.Visible = false;
            // 
            // btnInvoiceList
            // 
            this.btnInvoiceList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInvoiceList.ForeColor = System.Drawing.Color.Purple;
            this.btnInvoiceList.Location = new System.Drawing.Point(12, 747);
            this.btnInvoiceList.Name = "btnInvoiceList";
            this.btnInvoiceList.Size = new System.Drawing.Size(84, 21);
            this.btnInvoiceList.TabIndex = 3;
            this.btnInvoiceList.Text = "&InvoiceList";
            this.btnInvoiceList.UseVisualStyleBackColor = true;
            this.btnInvoiceList.Visible = false;
            // 
            // btnsalesRegister
            // 
            this.btnsalesRegister.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnsalesRegister.ForeColor = System.Drawing.Color.Purple;
            this.btnsalesRegister.Location = new System.Drawing.Point(12, 747);
            this.btnsalesRegister.Name = "btnsalesRegister";
            this.btnsalesRegister.Size = new System.Drawing.Size(84, 21);
            this.btnsalesRegister.TabIndex = 29;
            this.btnsalesRegister.Text = "Sales Reg.";
            this.btnsalesRegister.UseVisualStyleBackColor = true;
            this.btnsalesRegister.Visible = false;
            // 
            // btnDueList
            // 
            this.btnDueList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDueList.ForeColor = System.Drawing.Color.Purple;
            this.btnDueList.Location = new System.Drawing.Point(12, 747);
            this.btnDueList.Name = "btnDueList";
            this.btnDueList.Size = new System.Drawing.Size(84, 21);
            this.btnDueList.TabIndex = 30;
            this.btnDueList.Text = "&Cust Due List";
            this.btnDueList.UseVisualStyleBackColor = true;
            this.btnDueList.Visible = false;
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.ForeColor = System.Drawing.Color.Purple;
            this.btnFilter.Location = new System.Drawing.Point(953, 13);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(46, 25);
            this.btnFilter.TabIndex = 7;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(172, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(729, 19);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "OPENING REFERENCE LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblHeader.Click += new System.EventHandler(this.lblHeader_Click);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.weldanoPeriod1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.alstagent);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.alstFilter);
            this.groupBox1.Controls.Add(this.txtAmountFrom);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtAmountTo);
            this.groupBox1.Controls.Add(this.cmbPaidType);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Location = new System.Drawing.Point(4, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1004, 69);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // weldanoPeriod1
            // 
            this.weldanoPeriod1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.weldanoPeriod1.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.weldanoPeriod1.Location = new System.Drawing.Point(671, 38);
            this.weldanoPeriod1.Month = "1";
            this.weldanoPeriod1.Name = "weldanoPeriod1";
            this.weldanoPeriod1.Period = "MONTHWISE";
            this.weldanoPeriod1.Size = new System.Drawing.Size(328, 26);
            this.weldanoPeriod1.TabIndex = 16;
            this.weldanoPeriod1.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            this.weldanoPeriod1.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.IndianRed;
            this.label4.Location = new System.Drawing.Point(336, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 17);
            this.label4.TabIndex = 1;
            this.label4.Text = "Customer:";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.checkBox1.Location = new System.Drawing.Point(582, 43);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(87, 21);
            this.checkBox1.TabIndex = 15;
            this.checkBox1.Text = "Rcvd Date";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // alstagent
            // 
            this.alstagent.Location = new System.Drawing.Point(409, 41);
            this.alstagent.Name = "alstagent";
            this.alstagent.SelId = 0;
            this.alstagent.SelText = "";
            this.alstagent.Size = new System.Drawing.Size(167, 22);
            this.alstagent.TabIndex = 14;
            this.alstagent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstagent_SelIndexChanged);
            this.alstagent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstagent_ShowList);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(2, 12);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 0;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.IndianRed;
            this.label2.Location = new System.Drawing.Point(336, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 17);
            this.label2.TabIndex = 13;
            this.label2.Text = "&4 Agent:";
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new System.Drawing.Point(409, 16);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.SelId = 0;
            this.alstFilter.SelText = "";
            this.alstFilter.Size = new System.Drawing.Size(212, 22);
            this.alstFilter.TabIndex = 2;
            this.alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Location = new System.Drawing.Point(163, 41);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Size = new System.Drawing.Size(70, 21);
            this.txtAmountFrom.TabIndex = 10;
            this.txtAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountFrom.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountFrom_KeyPress);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(691, 13);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(54, 21);
            this.txtInvoiceNo.TabIndex = 4;
            this.txtInvoiceNo.TextChanged += new System.EventHandler(this.txtInvoiceNo_TextChanged);
            this.txtInvoiceNo.Leave += new System.EventHandler(this.txtInvoiceNo_Leave);
            this.txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.IndianRed;
            this.label8.Location = new System.Drawing.Point(105, 44);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 17);
            this.label8.TabIndex = 9;
            this.label8.Text = "&5 From:";
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Location = new System.Drawing.Point(275, 41);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Size = new System.Drawing.Size(55, 21);
            this.txtAmountTo.TabIndex = 12;
            this.txtAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmountTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmountTo_KeyPress);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.IndianRed;
            this.label9.Location = new System.Drawing.Point(243, 44);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(26, 17);
            this.label9.TabIndex = 11;
            this.label9.Text = "To:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(627, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 17);
            this.label3.TabIndex = 3;
            this.label3.Text = "&2 Inv No:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label14.ForeColor = System.Drawing.Color.Black;
            this.label14.Location = new System.Drawing.Point(746, 17);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 17);
            this.label14.TabIndex = 5;
            this.label14.Text = "&3 City:";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(796, 13);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(151, 21);
            this.txtCity.TabIndex = 6;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkshowLastyer);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork1.Location = new System.Drawing.Point(5, 77);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 478);
            this.gbWork1.TabIndex = 1;
            this.gbWork1.TabStop = false;
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.AutoSize = true;
            this.chkshowLastyer.Checked = true;
            this.chkshowLastyer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkshowLastyer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkshowLastyer.Location = new System.Drawing.Point(88, 12);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Size = new System.Drawing.Size(117, 19);
            this.chkshowLastyer.TabIndex = 18;
            this.chkshowLastyer.Text = "LastYear Record";
            this.chkshowLastyer.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check});
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle22.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridView1.Location = new System.Drawing.Point(1, 41);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.Size = new System.Drawing.Size(975, 434);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // Check
            // 
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle24.NullValue = false;
            this.Check.DefaultCellStyle = dataGridViewCellStyle24;
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.ReadOnly = true;
            this.Check.Width = 20;
            // 
            // imgSerch
            // 
            this.imgSerch.BackColor = System.Drawing.Color.Transparent;
            this.imgSerch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgSerch.Location = new System.Drawing.Point(950, 11);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new System.Drawing.Size(27, 18);
            this.imgSerch.TabIndex = 178;
            this.imgSerch.TabStop = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkSelectAll.Location = new System.Drawing.Point(6, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(76, 19);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 24);
            this.txtSerch.TabIndex = 6;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            this.txtSerch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSerch_KeyPress);
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // frmOpeningReferenceList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.btnTransport);
            this.Controls.Add(this.btnsalesRegister);
            this.Controls.Add(this.cmbsendSMS);
            this.Controls.Add(this.btnInvoiceNew);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.btnInvoiceList1);
            this.Controls.Add(this.btnInvoiceList);
            this.Controls.Add(this.btnDueList);
            this.Controls.Add(this.btnChalln);
            this.Controls.Add(this.btnPackingSlip);
            this.Controls.Add(this.btnAgenDuelist);
            this.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.KeyPreview = true;
            this.Name = "frmOpeningReferenceList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InvoiceList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmOpeningReferenceList_Load);
            this.Activated += new System.EventHandler(this.frmOpeningReferenceList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOpeningReferenceList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmOpeningReferenceList_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        /// <summary>
        /// Results grid; its last row carries the totals rather than data.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Button btnInvoiceList1;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnPackingSlip;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        /// <summary>
        /// Its selected text picks the report file and heading in Print_InvoiceListNew.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.PictureBox imgSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        /// <summary>
        /// Customer picker; its SelId becomes the filter's CustId.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        /// <summary>
        /// Agent picker; its SelId becomes the filter's AgentId.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstagent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPrintNew;
        /// <summary>
        /// Decides whether the report's HeaderVisible parameter is "Y" or "N".
        /// </summary>
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Main invoice date range, read into FromDate and ToDate on every query.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        /// <summary>
        /// Received-date range, copied to RFromDate and RToDate on every query.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL weldanoPeriod1;
        private System.Windows.Forms.CheckBox checkBox1;

    }
}
