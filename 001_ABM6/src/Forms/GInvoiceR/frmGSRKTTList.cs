/*
 * A form that lists records from a data-layer query in a grid, narrows them with filter controls,
 * and offers edit and report printing. The first activation does the full setup: theme, user
 * rights, grid columns, combo boxes, a default period read from the company INI file, then the
 * first grid fill. Fill_InviceGridView copies the filter controls into one reused InvoiceFilter
 * and passes it to FillGV, which binds a fresh DataTable, colours rows and writes column totals
 * into the grid's last row. btnEdit_Click stores the chosen row and id in intRow and GvId, so the
 * next activation only refreshes the grid. Print_GSTSummary sends the ids of checked, visible rows
 * to a report viewer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM6_Account;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTList : Form
    {
        /// <summary>
        /// Decides what the next Activated does: "T" runs the full setup, and any other value only
        /// refreshes the grid and sets this back to "T".
        /// </summary>
        public string UpdateAFlag = "T";

        /// <summary>
        /// Index of the row picked for editing, or -1 when none is picked. Activated refreshes the
        /// grid when this is 0 or more and GvId is nonzero, then resets both.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// One filter object is kept for the form's lifetime. Fill_InviceGridView overwrites its
        /// fields on each run, so a field that a run does not set keeps the value from the run
        /// before.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();

        /// <summary>
        /// Set to "F" while Activated runs its setup and to "T" once the first grid fill has
        /// finished.
        /// </summary>
        public string FilterFlag = "F";
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// One bold font instance, shared by every cell that Set_Color_CalculateTotal marks as
        /// received.
        /// </summary>
        private Font CellBoldFont = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);

        public frmGSRKTTList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the user-rights state to the controls and logs start and end.
        /// Activated applies both again on each full setup.
        /// </summary>
        private void frmGSRKTTList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /*********For Report********/
        public void Print_GSTSummary()
        {
            // Prints one of the summary reports for the rows whose checkbox in column 0 is ticked.
            // It returns with a warning when no such row exists, and it clears every checkbox
            // after the viewer opens.
            try
            {
                // Comma list of invoice ids. For example, checked visible rows with IM_Id 12 and
                // 15 build "12,15," here, and the trailing comma is cut below to give "12,15".
                string InvIDs = "";

                int intRowCount = dataGridView1.Rows.Count - 1;
                // The period is read once, so the header text and the date parameters always
                // agree.
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
               
                int rec_count = 0;

                // Every row, including the trailing totals row, is tested. A null or 0 in column 0
                // converts to false, so unticked rows and the totals row are skipped.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long InvoiceId = 0;
                        // A ticked row that is hidden is neither counted nor sent to the report.
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            InvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvIDs = InvIDs + InvoiceId.ToString() + ",";
                            rec_count++;
                        }
                    }
                }
                // When nothing was collected the method stops here, so no viewer opens.
                if (rec_count <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (InvIDs.Length > 0)
                {
                    // The trailing separator is removed so the id list ends on a number.
                    InvIDs = InvIDs.Substring(0, InvIDs.Length - 1);
                }
                string HeaderFlag = "Y";
                ABM_6.Reports.Master.rptViewer print = new Reports.Master.rptViewer();
                // The report file is chosen by the exact combo text. A text that none of these
                // branches matches, such as "Invoice", leaves ReportName unset by this method.
                if (cmbPrintList.Text == "GST Summary")
                {
                    print.ReportName = "rptSalesRGSTSummary.rpt";
                }
                else if (cmbPrintList.Text == "TCS Summary")
                {
                    print.ReportName = "rptSalesRTCSSummary.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-Details")
                {
                    print.ReportName = "rptSalesRGSTSummaryDetails.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                {
                    print.ReportName = "rptSalesRGSTSummaryHSNDetails.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary")
                {
                    print.ReportName = "rptSalesRGSTSummary_Cust.rpt";
                }
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                {
                    print.ReportName = "rptSalesRGSTSummaryDetails_Cust.rpt";
                }
                else if (cmbPrintList.Text == "GST Summary1")
                {
                    print.ReportName = "rptSalesRGSTSummary1.rpt";
                }
                // Header line made of the two short-date strings with "From :" and "To :" labels.
                // The date format follows the current culture.
                string plhead = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                print.ReportPath = Program.oGlobal.RptPath;
                // Parameters are passed by name, and each one carries its value as a string. The
                // same date strings appear both inside Header and as FromDate and ToDate.
                List<AmisysItem> lstParam = new List<AmisysItem>();
                lstParam.Add(new AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                lstParam.Add(new AmisysItem("strIds1", 0, InvIDs, 0));
                lstParam.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstParam.Add(new AmisysItem("Header", 0, plhead, 0));
                lstParam.Add(new AmisysItem("FromDate", 0, FromDate.ToShortDateString(), 0));
                lstParam.Add(new AmisysItem("ToDate", 0, ToDate.ToShortDateString(), 0));
                lstParam.Add(new AmisysItem("SubHeader", 0, "", 0));
                print.ParameterList = lstParam;
                print.Show();
                // The selection is reset after printing, so a second print starts with nothing
                // ticked.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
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
        /// Rebuilds the print-choice list from scratch and selects the first entry, "Invoice". The
        /// texts added here are the ones that Print_GSTSummary compares against.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            // this methode for check output options from configuration file. 
            try
            {
                // this is based on PrintPreview of INI parameter of SalesInvoiceList

                string Print_Preview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                // Only "T" and "F" change the checkbox. An empty or missing key (the INI default
                // is "") leaves it as it was.
                if (Print_Preview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Print_Preview == "F")
                {
                    chkPrintPreview.Checked = false;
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
        /// Fills the sales-account filter with "---All---" (value 0) followed by every account that
        /// the data layer returns for the sales group, and always leaves "---All---" selected.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string strAccId = Program.oGlobal.SalesAcc.ToString();
                // SalesAcc is converted through a string to Int64. A non-numeric value throws, and
                // the catch below leaves the combo partly filled.
                Int64 AccId = Convert.ToInt64(strAccId.ToString());
                int newindex = 0;
                List<ABM6_Account.Account> LstItemList = new List<ABM6_Account.Account>();
                LstItemList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");

                // This first item carries value 0, which becomes ObjInvoiceFilter.SalesId when
                // "---All---" is selected.
                cmbsales.Items.Add(new AmisysItem("---All---", 0));
                if (LstItemList.Count > 0)
                {
                    int index = 0;
                    for (int i = 0; i < LstItemList.Count; i++)
                    {
                        if (AccId == LstItemList[i].Id__AM_AccId)
                        {
                            newindex = index;
                        }
                        // Each item pairs the account name for display with the account id as its
                        // value. The value is read back in Fill_InviceGridView.
                        cmbsales.Items.Add(new AmisysItem(LstItemList[i].Name__AM_AccName.ToString(), LstItemList[i].Id__AM_AccId));
                        index++;
                    }
                }
                // Selects the first item, which is always "---All---" because it is added before
                // any account.
                cmbsales.Text = cmbsales.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGSRKTTList_Activated(object sender, EventArgs e)
        {
            // Runs on every activation. It takes one of three paths: a refresh after an edit, a
            // plain refresh when UpdateAFlag is not "T", or the full setup. In all three cases it
            // then rebuilds the shared context menu.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // This path is taken after btnEdit_Click has set GvId and intRow. Both are reset
                // afterwards, so the next activation does not take this path again.
                if (GvId != 0 && intRow >= 0)
                {
                    Fill_InviceGridView();
                    intRow = -1;
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // Columns must exist before the grid is filled, and the combos must be
                        // filled before Fill_InviceGridView reads them.
                        AddColumns();
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        // Pressing Esc on the form triggers btnCancel, which closes it.
                        CancelButton = btnCancel;
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "Period", "D");
                        // Both keys have defaults ("D" and 7 days). A non-numeric PeriodDays makes
                        // int.Parse throw, and the catch then skips the rest of the setup.
                        int Days = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "PeriodDays", "7"));
                        // "M" selects month-wise; any other value falls through to a date-wise
                        // range that ends now.
                        if (strPeriod == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            DateTime newfrmdate;
                            amPeriod.Period = "DATEWISE";
                            string Month = DateTime.Now.Month.ToString();
                            string Year = DateTime.Now.Year.ToString();
                            int currentdate = DateTime.Now.Day;
                            // The start of the range never leaves the current month. On the 20th
                            // with Days 7 it starts on the 13th; on the 5th with Days 7 it starts
                            // on the 1st. Days 0 gives today's date.
                            if (currentdate > Days)
                            {
                                // The date is built from its year, month and day parts.
                                newfrmdate = new DateTime(int.Parse(Year), int.Parse(Month), currentdate - Days);
                            }
                            else
                            {
                                newfrmdate = new DateTime(int.Parse(Year), int.Parse(Month), 1);
                            }
                            amPeriod.FromDate = Convert.ToDateTime(newfrmdate);
                            // ToDate keeps the current time of day, not midnight.
                            amPeriod.ToDate = DateTime.Now;
                        }
                        // The sales combo must have a selected item before the grid fill, because
                        // Fill_InviceGridView casts cmbsales.SelectedItem and reads its Value.
                        fill_comboSales();
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Switches the flag back so that the following activation runs the full
                        // setup again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }

                // The menu is a single global object, so it is cleared and refilled on every
                // activation. Its items then call this form's handlers when the menu is attached
                // to this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, new EventHandler(btnSMSSeviceNew_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new EventHandler(btnUpdateLRNo_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //***Dgview Show Records***
        public void Fill_InviceGridView()
        {
            // Copies each filter control into ObjInvoiceFilter and calls FillGV. Parse errors land
            // in the catch and leave the grid as it was. When the From amount is above the To
            // amount, the method returns before FillGV and the grid is not refilled.
            try
            {
                // The text "User" means no user is chosen, which sends 0. Any other text casts the
                // selected item and uses its Value.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                DateTime frmDt = amPeriod.FromDate;
                // The two yyyy-MM-dd strings are stored in the form fields strSDate and strEDate.
                // The filter itself gets the DateTime values.
                strSDate = frmDt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = frmDt;

                DateTime ToDt = amPeriod.ToDate;
                strEDate = ToDt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = ToDt;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string firstinvno = "0", lastinvno = "0";
                // The invoice box takes either one number or a range "a-b". For "120-105" the
                // parts are swapped to 105..120. For "-50" the start stays "0", and for "50-" the
                // end stays "0", so that case is swapped to 0..50. Text that is not a number
                // throws.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string temp = txtInvoiceNo.Text.ToString();
                    if (temp.Contains("-"))
                    {
                        int temp1 = temp.Length;
                        int index = temp.IndexOf("-");
                        if (index > 0)
                            firstinvno = temp.Substring(0, index);
                        if (temp1 != (index + 1))
                            lastinvno = temp.Substring(index + 1);

                        string tempno = "";

                        if (long.Parse(firstinvno) > int.Parse(lastinvno))
                        {
                            tempno = firstinvno;
                            firstinvno = lastinvno;
                            lastinvno = tempno;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // InvoiceNo keeps the raw text. The two bounds are converted through
                        // GetInvoiceNumber into strStartNum and strEndNum.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(firstinvno));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(lastinvno));
                    }
                    else
                    {
                        firstinvno = txtInvoiceNo.Text;
                        lastinvno = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(firstinvno));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(lastinvno));
                    }
                }
                else
                {
                    // With an empty box only InvoiceNo is cleared. strStartNum and strEndNum keep
                    // whatever the previous run set.
                    string strinvno = "";
                    ObjInvoiceFilter.InvoiceNo = strinvno;
                }

                // Each picker's SelId is copied into the filter as given.
                ObjInvoiceFilter.CustId = alstCustomer.SelId;

                ObjInvoiceFilter.AgentId = alstAgent.SelId;

                ObjInvoiceFilter.HasteId = alstHaste.SelId;
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not
                        // refilled.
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
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // This is the same check for the upper bound.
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
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                // The value is 0 when "---All---" is selected. A null SelectedItem would throw
                // here.
                ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                ///new filter parameters
                ObjInvoiceFilter.CashCredit = "";
                // Both fields are reset to empty on every run, so no cash/credit or challan
                // condition carries over.
                ObjInvoiceFilter.ChallanRcvd = "";

                ObjInvoiceFilter.LastYearFlag = "F";
                // The month name and month id from the period control are sent along with the From
                // and To dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                // Uses the field ObjInvoiceFilter, so FillGV receives the same object that was
                // just updated.
                FillGV(ObjInvoiceFilter); //Fill GridView
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the layout stored under "DBSalesRGInvoiceList". With
        /// AutoGenerateColumns off, only the configured columns appear after binding.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                //*********DgView Alignment***********//
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesRGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Keeps the trailing new row. FillGV writes the totals into it,
                // Set_Color_CalculateTotal stops before it, and btnEdit_Click refuses it.
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToOrderColumns = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the address checkbox from the WithAddress INI key using the same "T"/"F" rule as
        /// the print-preview checkbox: any other value leaves it unchanged.
        /// </summary>
        public void With_Address_CheckBox()
        {
            // this methode for check adderss option from configuration file. 
            try
            {
                // this is based on Withaddress of INI parameter of SalesInvoiceList
                string strWithAdd = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (strWithAdd.ToString() == "T")
                {
                    chkWithAddress.Checked = true;
                }
                else if (strWithAdd.ToString() == "F")
                {
                    chkWithAddress.Checked = false;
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
        /// Fills the invoice-type combo from the INI file, or hides it when InvTypeOption is "T".
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string strcount = null;
                string[] str = new string[10];
                string counts, InsName, strMark;

                string Evat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (Evat.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;

                    cmbInvoiceType.Items.Clear();
                    // Entries are read as InvoiceType0, InvoiceType1 and so on, up to the count.
                    // An empty or non-numeric count makes int.Parse throw.
                    counts = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    for (int i = 0; i < int.Parse(counts.ToString()); i++)
                    {
                        strcount = "InvoiceType" + i.ToString();
                        str[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", strcount, "");
                        // Each entry is split at its first comma: "Retail,R" becomes display text
                        // "Retail" with value "R". An entry without a comma makes Substring throw,
                        // which leaves the earlier items added.
                        InsName = str[i].Substring(0, str[i].IndexOf(','));
                        str[i] = str[i].Substring(str[i].IndexOf(',') + 1, str[i].Length - InsName.Length - 1);
                        strMark = str[i];
                        // The array holds ten entries, so a count above 10 throws once the
                        // eleventh is reached, with the first ten already added.
                        cmbInvoiceType.Items.Add(new AmisysItem(InsName, 0, str[i], 0));
                    }
                    // A count of 0 leaves the list empty, and Items[0] then throws into the catch.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Opens the edit form for one record after a chain of checks, each of which can stop
            // it. On success GvId and intRow stay set, so the next activation of this list
            // refreshes the grid.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int FlagCount = 0;
                // In checkbox mode the selection comes from Get_Selected_Invoices, and exactly one
                // ticked row is required. Otherwise every tick is cleared and focus returns to
                // column 0 of the current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref FlagCount, ref GvId);
                    if (FlagCount > 1 || FlagCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        // In current-row mode the last row is refused, because it holds the totals
                        // rather than a record.
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // Colours are compared through their string form, so only a cell whose back colour
                // is exactly LightYellow blocks the edit.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // When this check is true, the record must be edited on another screen, and the
                // method stops after logging the message.
                bool IsGST = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (IsGST == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                double RecvdMtrs = 0;
                // A null or empty cell counts as 0, and any received meters above 0 block the
                // edit.
                if (dataGridView1["RcvdMtrs", intRow].Value != null && dataGridView1["RcvdMtrs", intRow].Value.ToString() != "")
                {
                    RecvdMtrs = Convert.ToDouble(dataGridView1["RcvdMtrs", intRow].Value.ToString());
                }
                if (RecvdMtrs > 0)
                {
                    MessageBox.Show("you Can not Edit This Record.. ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // A Green back colour on cell 11 also blocks the edit.
                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // When this returns true, payment already exists against the bill, so the user
                // must confirm; choosing No cancels the edit.
                IsGST = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (IsGST == true)
                {
                    DialogResult dr3 = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr3 == DialogResult.No)
                    {
                        return;
                    }
                }

                string InvoiceNo = dataGridView1["InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvoiceNo);
                // The edit form becomes a sibling in the same MDI parent. It is shown first and
                // then loaded with the record whose id is GvId.
                frmGSRKTTNew frmNew = new frmGSRKTTNew();
                frmNew.SaveFlag = "Edit";
                frmNew.Flag = "N";
                frmNew.ItemId = Convert.ToInt64(GvId.ToString());
                frmNew.GvId = Convert.ToInt64(GvId.ToString());
                frmNew.MdiParent = this.MdiParent;
                frmNew.Show();
                frmNew.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Also reached by pressing Esc, because Activated assigns this button as the form's
            // CancelButton.
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            // Each call binds a new DataTable filled by the data layer, then colours the rows and
            // writes column sums into the grid's last row.
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Inventory_DataTable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();

                // Sum over no rows or only nulls gives DBNull, whose string is empty, so that
                // total is skipped. For example, bills of 100 and 250 put 350 in the totals row.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }
                if (dt.Compute("Sum(Mtrs)", "") != null && dt.Compute("Sum(Mtrs)", "").ToString() != "")
                {
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Mtrs)", "");
                }
                if (dt.Compute("Sum(RcvdMtrs)", "") != null && dt.Compute("Sum(RcvdMtrs)", "").ToString() != "")
                {
                    dataGridView1["RcvdMtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdMtrs)", "");
                }
                dataGridView1.Focus();
                // The totals row gets the program-wide last-row colours, which sets it apart from
                // the data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Colours cell 3 of each data row by received meters, stopping before the totals row.
        /// Equal meters (50 and 50, and also 0 and 0) give green bold text on light sky blue.
        /// Partly received meters (50 and 20) give black bold text on light sky blue. Nothing
        /// received (50 and 0) leaves the cell unchanged.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            //*** Active Front Color
            try
            {
                //*** Make Pending items/Invoice records front color
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        double Mtrs = 0;
                        double RcvdMtrs = 0;

                        // A null or empty Mtrs or RcvdMtrs cell counts as 0 in the comparison
                        // below.
                        if (dataGridView1["Mtrs", i].Value != null && dataGridView1["Mtrs", i].Value.ToString() != "")
                        {
                            Mtrs = Convert.ToDouble(dataGridView1["Mtrs", i].Value.ToString());
                        }
                        if (dataGridView1["RcvdMtrs", i].Value != null && dataGridView1["RcvdMtrs", i].Value.ToString() != "")
                        {
                            RcvdMtrs = Convert.ToDouble(dataGridView1["RcvdMtrs", i].Value.ToString());
                        }

                        if (Mtrs == RcvdMtrs) //Fixed Items
                        {
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = System.Drawing.Color.Green;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            dataGridView1.Rows[i].Cells[3].Style.Font = CellBoldFont;
                        }
                        else if (RcvdMtrs > 0)  //Balances than color
                        {
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = System.Drawing.Color.Black;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.LightSkyBlue;
                            dataGridView1.Rows[i].Cells[3].Style.Font = CellBoldFont;
                        }
                    }
                }
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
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
