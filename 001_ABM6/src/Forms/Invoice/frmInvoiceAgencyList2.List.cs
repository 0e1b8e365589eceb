/*
 * Turns the filter controls of an agency invoice list form into a query and shows the result in
 * dataGridView1, with per-row colouring and a totals row. Fill_InviceGridView builds a fresh
 * Weldano.InvoiceFilter from the controls, checks the amount range and calls FillGV. FillGV reads
 * the matching bills into the shared DataTable dt, binds it to the grid and calls
 * Set_Color_CalculateTotal. That routine sets due days, days to payment, a settled flag and
 * colours on each data row, writes column sums into the grid's last row and moves the current cell
 * back to a remembered row. GvId and intRow carry that remembered row between fills, and
 * AddColumns lays out the named columns all of this addresses plus the extra last row. Load only
 * logs, applies the theme and passes the form and Program.LstUserRights to UserStatus.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    /// <summary>
    /// The controls, fields, constructor, Load, btnCancel_Click, Fill_InviceGridView and AddColumns
    /// of frmInvoiceAgencyList2 that no piece held, written as its twin frmInvoiceAgencyList has them.
    /// </summary>
    public partial class frmInvoiceAgencyList2
    {
        /// <summary>
        /// Designer container; Dispose in the other part of this class releases it when it is not
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Every catch block in this form builds its error text here before showing and logging it,
        /// so it holds only the latest error.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// IM_Id of the invoice to reselect after a refill; when above 0, Set_Color_CalculateTotal
        /// finds that row by id, and FillGV sets it back to 0 when a fill fails.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Grid row index kept between refills, with -1 for none; Get_Selected_Invoices sets it to
        /// the last ticked row it reads, and Set_Color_CalculateTotal uses it and updates it.
        /// </summary>
        public int intRow = -1;
        public string FilterFlag = "F";
        public string ReportName = "";
        /// <summary>
        /// Fill_InviceGridView stores the period's start and end here as yyyy-MM-dd text; strEDate
        /// keeps the period end even when payment days move the filter's ToDate.
        /// </summary>
        public string strSDate, strEDate;
        /// <summary>
        /// Both arrays start empty, so their Length is 0 before any print choice;
        /// Print_Invoice_QUERY replaces them with the result of its type dialog.
        /// </summary>
        string[] ReportNameInvoice = new string[0];
        string[] itemType = new string[0];
        /// <summary>
        /// Replaced on each Fill_InviceGridView call; FillGV reads it and also sets its
        /// OrderByFlag, so calling FillGV alone reruns the last filter.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Shared by the fill and colouring steps: FillGV has it filled by ref and binds it, and
        /// Set_Color_CalculateTotal sums its columns and looks invoices up in it by IM_Id.
        /// </summary>
        DataTable dt = new DataTable();

        private System.Windows.Forms.ComboBox CmbPaidType;
        private System.Windows.Forms.ComboBox CmbUser;
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNixGrid alstCustParty;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.ObbeNixGrid alstSupplier1;
        private ObbeNix.ObbeNixGrid alstSupplierParty;
        /// <summary>
        /// Its FromDate, ToDate, MonthName and MonthId feed the filter, and the print routines read
        /// its dates for the period text.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.Button btnInvoiceagencyList;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.Button btnSuppDueList;
        private System.Windows.Forms.Button btnUpdateComm;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.ComboBox cmbDate;
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.ComboBox cmbItemGrp;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.ComboBox cmbStation;
        /// <summary>
        /// Column 0 holds the tick box read by the print and selection routines, and the last row
        /// is the extra new-entry row used for totals.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox imgSerch;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label lblPartyCust;
        private System.Windows.Forms.Label lblSupParty;
        private System.Windows.Forms.Label lblSupplier;
        private System.Windows.Forms.Label lblcustomer;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.RadioButton rbtnWithAdd;
        private System.Windows.Forms.RadioButton rbtnWithoutAdd;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.TextBox txtBaleNoTran;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.TextBox txtTransport;

        public frmInvoiceAgencyList2()
        {
            // Builds the controls declared above; the FormClosed handler constructs a fresh
            // instance after each close, so this runs again for every reopening.
            InitializeComponent();
        }

        /// <summary>
        /// Load neither lays out columns nor fills the grid; it logs, themes the form and hands it,
        /// with Program.LstUserRights, to UserStatus.
        /// </summary>
        private void frmInvoiceAgencyList2_Load(object sender, EventArgs e)
        {
            try
            {
                // The start line goes through WriteFormLog and the end line through WriteLog; both
                // join the form name and the method name found at run time with " ~ ".
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Any failure in theming or rights handling is shown and written to the exception
                // log, and the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the filter controls into ObjInvoiceFilter and reloads the grid through FillGV.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // A new filter object is made on each call, so no value from a previous search
                // carries over; EditId is 0 and SuppCity is empty on every call.
                ObjInvoiceFilter = new Weldano.InvoiceFilter();
                ObjInvoiceFilter.EditId = 0;
                ObjInvoiceFilter.City = txtCity.Text;
                ObjInvoiceFilter.SuppCity = "";
                // When the combo reads "User" or has no selected item, UserId is 0; otherwise it
                // is the Value of the selected AmisysItem.
                if (this.CmbUser.Text != "User" && this.CmbUser.SelectedItem != null)
                    ObjInvoiceFilter.UserId = ((AmisysItem)this.CmbUser.SelectedItem).Value;
                else
                    ObjInvoiceFilter.UserId = 0;
                ObjInvoiceFilter.BaleNoTran = txtBaleNoTran.Text.ToString();

                // Each of the five pickers counts as chosen only when SelId is non-zero and
                // SelText is non-empty; otherwise its id is 0 and its name empty, so a picker with
                // text but id 0 is ignored.
                if ((alstCustParty.SelId != 0) && (alstCustParty.SelText != ""))
                {
                    ObjInvoiceFilter.PartyId = Convert.ToInt64(alstCustParty.SelId.ToString());
                    ObjInvoiceFilter.PartyName = alstCustParty.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.PartyId = 0;
                    ObjInvoiceFilter.PartyName = "";
                }
                if ((alstCustomer.SelId != 0) && (alstCustomer.SelText != ""))
                {
                    ObjInvoiceFilter.CustId = Convert.ToInt64(alstCustomer.SelId.ToString());
                    ObjInvoiceFilter.CustName = alstCustomer.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.CustId = 0;
                    ObjInvoiceFilter.CustName = "";
                }
                if ((alstSupplier1.SelId != 0) && (alstSupplier1.SelText != ""))
                {
                    ObjInvoiceFilter.SuppId = Convert.ToInt64(alstSupplier1.SelId.ToString());
                    ObjInvoiceFilter.SuppName = alstSupplier1.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.SuppId = 0;
                    ObjInvoiceFilter.SuppName = "";
                }
                if ((alstSupplierParty.SelId != 0) && (alstSupplierParty.SelText != ""))
                {
                    ObjInvoiceFilter.SuppPartyId = Convert.ToInt64(alstSupplierParty.SelId.ToString());
                    ObjInvoiceFilter.SuppPartyName = alstSupplierParty.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.SuppPartyId = 0;
                    ObjInvoiceFilter.SuppPartyName = "";
                }
                if ((alstAgent.SelId != 0) && (alstAgent.SelText != ""))
                {
                    ObjInvoiceFilter.AgentId = Convert.ToInt64(alstAgent.SelId.ToString());
                    ObjInvoiceFilter.AgentName = alstAgent.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.AgentId = 0;
                    ObjInvoiceFilter.AgentName = "";
                }
                ObjInvoiceFilter.StationType = cmbStation.Text.ToString() != "--All--" ? cmbStation.Text.ToString() : "--All--";
                ObjInvoiceFilter.Suffix = "SR','AC";

                DateTime dt0 = amPeriod.FromDate;
                strSDate = dt0.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dt0;
                DateTime dt1 = amPeriod.ToDate;
                strEDate = dt1.ToString("yyyy-MM-dd");
                // With payment days given, the upper date is the due date less those days.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    // Example: with 30 payment days, ToDate becomes the due-date picker value
                    // minus 30 days, replacing the period end. int.Parse throws on text such as
                    // "abc", which lands in the catch below and skips the fill; a negative entry
                    // moves the date forward instead.
                    int iPay = int.Parse(txtPaymentDays.Text.ToString());
                    dt1 = dtpDueDate.Value;
                    dt1 = dt1.AddDays(-iPay);
                }
                ObjInvoiceFilter.ToDate = dt1;
                // DueDate takes the picker value whether or not payment days are given.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // The typed number is parsed as a long and passed to GetInvoiceNumber, and the
                // filter gets what that returns; non-numeric text throws into the catch and
                // nothing is filled.
                if (this.txtInvoiceNo.Text.ToString() != "")
                    ObjInvoiceFilter.InvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(this.txtInvoiceNo.Text.ToString()));
                else
                    ObjInvoiceFilter.InvoiceNo = "";
                ObjInvoiceFilter.CustRefNo = txtCustRefNo.Text;
                ObjInvoiceFilter.TransportName = txtTransport.Text;
                ObjInvoiceFilter.LRNo = txtLrNo.Text;

                // -1 is no limit; a From above To is refused with a message and not filled.
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                    ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text);
                if (txtAmountTo.Text.Length > 0 && txtAmountTo.Text != ".")
                    ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text);
                if (ObjInvoiceFilter.AmountFrom != -1 && ObjInvoiceFilter.AmountTo != -1 && ObjInvoiceFilter.AmountFrom > ObjInvoiceFilter.AmountTo)
                {
                    MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                    txtAmountFrom.Focus();
                    return;
                }

                // The first item of CmbPaidType lists every bill.
                if (CmbPaidType.SelectedIndex <= 0)
                    ObjInvoiceFilter.BillType = "";
                else
                    ObjInvoiceFilter.BillType = CmbPaidType.Text.ToString();
                // The last-year checkbox maps to "T" when ticked and "F" otherwise.
                ObjInvoiceFilter.LastYearFlag = chkshowLastyer.Checked ? "T" : "F";
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                // Reached only after the amount check passes, so a refused range leaves the grid
                // as it was.
                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, whose handler resets the shared selections and puts a
                // new form in Program.frmZInvoiceList.
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lays the grid out from the "DBInvoiceAgencyList" section; its new-row line is the totals row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Clearing first means that, after this call, the grid holds only the columns
                // SetGridViewList builds from the DBInvoiceAgencyList section.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBInvoiceAgencyList", ref dataGridView1, "T");
                // Users cannot remove rows with the Delete key.
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding dt in FillGV adds no grid columns of its own,
                // so only the laid-out columns show and a table column without one stays hidden.
                dataGridView1.AutoGenerateColumns = false;
                // Loops in this form that run to Rows.Count - 1 leave this extra row out.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the agency bills of the filter into dt, binds it and colours rows and totals.
        /// </summary>
        public void FillGV()
        {
            try
            {
                // The date combo's text goes to the data layer as its own argument, next to the
                // filter and the "IC" code.
                string SDate = cmbDate.Text;
                // The sort order is read from the company INI file on every fill, key OrderFlag of
                // section InvoiceAgencyList, and is "EntNo" when the key is missing.
                ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");
                // dt is passed by ref, so the data layer fills or replaces the same field the grid
                // is then bound to.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common(ObjInvoiceFilter, SDate, "IC", ref dt);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Colouring and totals run after binding because they write into grid cells that
                // exist only once the bound rows are there.
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // Clearing GvId and intRow on failure stops the next successful fill from trying
                // to jump back to a row.
                GvId = 0;
                intRow = -1;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks each data row to read its amounts, then fills DueDays, WithInDays and Flag and
        /// sets colours; afterwards it writes sums from dt into the last row, paints that row and
        /// restores the current cell.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                int i;
                double DueAmt, BillAmt, ReceAmt, GrAmt;
                int DueDays;
                // The last grid row is skipped here because it is the trailing new-row that
                // AddColumns enables, and it is used below as the totals row.
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if ((dataGridView1.Rows.Count - 1) != i)
                    {
                        DueAmt = 0;
                        BillAmt = 0;
                        ReceAmt = 0;
                        GrAmt = 0;
                        // Each amount counts as 0 when its cell is null or its text is empty; a
                        // database null gives empty text, so it too reads as 0.
                        if ((dataGridView1["IM_BillAmt", i].Value != null) && (dataGridView1["IM_BillAmt", i].Value.ToString() != ""))
                        {
                            BillAmt = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        }
                        if ((dataGridView1["RcvdAmt", i].Value != null) && (dataGridView1["RcvdAmt", i].Value.ToString() != ""))
                        {
                            ReceAmt = Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString());
                        }
                        if ((dataGridView1["IM_GrAmt", i].Value != null) && (dataGridView1["IM_GrAmt", i].Value.ToString() != ""))
                        {
                            GrAmt = Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString());
                        }
                        if ((dataGridView1["PendingAmt", i].Value != null) && (dataGridView1["PendingAmt", i].Value.ToString() != ""))
                        {
                            DueAmt = Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString());
                        }

                        // DueDays counts whole days from the invoice date to now, only for rows
                        // that still have a pending amount.
                        DueDays = 0;
                        if (DueAmt != 0)
                        {
                            TimeSpan ts;
                            // ts.Days drops part days: an invoice dated 10 days and 5 hours ago
                            // gives DueDays 10, and one dated 20 hours ago gives 0.
                            ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            DueDays = ts.Days;
                            // Written as text; a row with nothing pending gets no value here.
                            dataGridView1["DueDays", i].Value = DueDays.ToString();

                        }

                        // For fully settled bills, WithInDays is the fractional number of days
                        // from invoice to receipt. Without a receipt date it counts up to now, so
                        // an invoice dated 2.5 days ago shows 2.5.
                        if (DueAmt == 0 && BillAmt > 0)
                        {
                            if (dataGridView1["IM_RcvdDate", i].Value != null && dataGridView1["IM_RcvdDate", i].Value.ToString() != "")
                            {
                                // TotalDays keeps the fraction, so a receipt 36 hours after the
                                // invoice shows 1.5.
                                dataGridView1["WithInDays", i].Value = (Convert.ToDateTime(dataGridView1["IM_RcvdDate", i].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays;
                            }
                            else
                            {
                                dataGridView1["WithInDays", i].Value = (DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays;
                            }

                        }
                        // Rows from another year get yellow key cells. Edit and delete read the
                        // colour of cell 1 to refuse changes, so this colouring and that check
                        // must stay in step.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightYellow;
                        }
                        // Per-cell styles override the row default colour set below, so a
                        // goods-return row keeps dark blue on its first eight cells even when paid
                        // or unpaid colouring is applied.
                        if (GrAmt > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            // Cell 1 may already be yellow from the year check above; it is left
                            // yellow so the other-year mark that edit and delete read survives on
                            // goods-return rows, which relies on the year check running first.
                            if (dataGridView1.Rows[i].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            if (dataGridView1.Rows[i].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                        }
                        // Worked cases for a bill of 1000: received 1000 or more gives green and
                        // Flag "C"; received 400 gives sky blue and "I"; received 0 gives pink and
                        // "I", turned rosy brown when DueDays is above 0. A bill of 0 with nothing
                        // received is green and "C", and a negative received amount below the bill
                        // matches no branch.
                        if (ReceAmt >= BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (ReceAmt > 0 && ReceAmt != BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.SkyBlue;
                            dataGridView1["Flag", i].Value = "I";
                        }
                        else if (ReceAmt == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Pink;
                            dataGridView1["Flag", i].Value = "I";
                            // DueDays is above 0 only when something is pending and at least one
                            // full day has passed since the invoice date.
                            if (DueDays > 0)
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.RosyBrown;
                            }
                        }
                    }
                }
                // Compute returns DBNull when the table has no rows or the column holds only
                // nulls, and its string is empty, so the totals cell is then left untouched.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    // The sum lands in the last grid row; bills of 100, 250 and 50 put 400 in its
                    // IM_BillAmt cell. The sum covers all rows of dt, so rows hidden in the grid
                    // still count.
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");

                }
                if (dt.Compute("Sum(IM_PackingCharges)", "") != null && dt.Compute("Sum(IM_PackingCharges)", "").ToString() != "")
                {
                    dataGridView1["IM_PackingCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PackingCharges)", "");

                }
                if (dt.Compute("Sum(IM_DeliveryCharges)", "") != null && dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "")
                {
                    dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");

                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");

                }
                if (dt.Compute("Sum(RcvdAmt)", "") != null && dt.Compute("Sum(RcvdAmt)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmt)", "");

                }
                if (dt.Compute("Sum(IM_GrAmt)", "") != null && dt.Compute("Sum(IM_GrAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");

                }
                if (dt.Compute("Sum(IM_DeliveryCharges)", "") != null && dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "")
                {
                    dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");

                }
                // Focus goes to the grid after each refill.
                dataGridView1.Focus();

                // The totals row gets the program-wide last-row colours after the loop, so per-row
                // colouring never reaches it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;



                // Row 0 is never reselected because the test is greater than zero, and -1 means
                // nothing to restore. When GvId is set, the row is looked up by IM_Id, because the
                // table may have been re-sorted since intRow was taken.
                if (intRow > 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] findRow;
                        // The filter text is built from the long, so it holds only digits; the
                        // IM_Id column must exist in dt.
                        findRow = dt.Select("IM_Id = " + GvId.ToString());
                        // intRow is refreshed to the row's new position so later edit or delete
                        // calls use the position after sorting.
                        intRow = dt.Rows.IndexOf(findRow[0]);
                        // The table index is used directly as the grid row index, which matches as
                        // long as the grid lists rows in the order of dt.Rows.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // Without an id the stored position alone is used, so the current cell
                        // goes to whatever invoice now sits at that row.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        // Clears the remembered position once applied, so a later refill does not
                        // jump back to it.
                        intRow = -1;
                    }
                }
            }
            catch (Exception Ex)
            {
                // A failure in colouring or totals is shown and logged; rows already coloured keep
                // their colours.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
