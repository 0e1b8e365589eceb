/*
 * Loads sales invoices into a grid and drives every action on them: edit, delete, LR number
 * update, printing, Excel export, attachments, gateway SMS and web messages. Activation starts the
 * flow: the first activation builds the columns and the period from company INI settings, reads
 * the list through Fill_InviceGridView and FillGV, and colours it in Set_Color_CalculateTotal.
 * After an edit, a later activation re-reads only that one invoice through Update_FillGV. Column 0
 * holds the tick marks, and the last grid row carries the totals, so most loops stop before it.
 * The fields dt, GvId, intRow and blnGridChanged are shared by these methods and say which table
 * is bound, which invoice an action is on, and when grid edits may be written back.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Weldano;
using System.Drawing;
using System.Diagnostics;
using ABM_6.Forms.Invoice;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceCALRIVIOList : Form
    {
        #region Global Declaration
        /// <summary>
        /// GvId holds the IM_Id of the invoice the current action works on. When it is nonzero on
        /// activation, the form re-reads only that invoice. The actions set it back to 0 when they
        /// finish, except Edit, which leaves it set so that the next activation can do that
        /// refresh.
        /// </summary>
        public Int64 InvoiceId, GvId;
        /// <summary>
        /// intRow is the grid row index of the invoice being worked on. Set_Color_CalculateTotal
        /// moves the current cell to it while it is 0 or more and, when GvId is 0, sets it to -1
        /// afterwards. Its starting value 0 makes the first load select row 0.
        /// </summary>
        public int UpdateId, intRow;
        public String DataField;
        public String DataValue;
        public string InvoiceType;
        public String Originaldup;
        public string UpdateFlag;
        /// <summary>
        /// Print_Invoice1 fills these from the multi-type print dialog. ReportNameInvoice holds one
        /// or two report base names, to which ".rpt" or "L.rpt" is added.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// btnSMSSeviceNew_Click replaces this account with the one the SMS dialog returns.
        /// sendSMS_WhatsApp reads its contact numbers and tick flags to build the web message
        /// links.
        /// </summary>
        private ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// "T" makes the next activation run the full setup (theme, columns, print list, period)
        /// before loading. Any other value skips the setup once, reloads the list, and sets the
        /// flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// Fill_InviceGridView fills this filter. Update_FillGV passes it again, so a single
        /// refreshed invoice is read under the same period, customer and number range as the list.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// FilterFlag is "F" while activation sets up the controls and "T" afterwards. The
        /// selection-change handlers reload the list only when it is "T", so setting up the
        /// controls does not trigger extra reads.
        /// </summary>
        public String FilterFlag = "F";
        /// <summary>
        /// blnGridChanged stays false while the grid is rebound or its totals are written. During
        /// that time CellValueChanged does not send those code-made changes to the database; only
        /// user edits made while it is true are saved.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// dt is the table bound to the grid. DELETE_Function and Update_FillGV change it in place
        /// and re-sort it, the totals are summed from it, and the search box filters it.
        /// </summary>
        private DataTable dt = new DataTable();
        /// <summary>
        /// listBox1 holds the file paths picked in the attachment dialog until Save_Images copies
        /// them.
        /// </summary>
        ListBox listBox1 = new ListBox();
        private string LogMessage;
        public DateTime SDate, EDate;
        /// <summary>
        /// Fill_InviceGridView writes these as yyyy-MM-dd text from the period control's dates.
        /// </summary>
        public string strSDate, strEDate;
        #endregion Global Declaration
        public frmGInvoiceCALRIVIOList()
        {
            InitializeComponent();
        }

        #region Events

        /// <summary>
        /// Only logs, applies the theme and applies user rights here. Loading the list happens in
        /// the Activated handler, which runs after Load and again whenever the form regains focus.
        /// </summary>
        private void frmGInvoiceCALRIVIOList_Load(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus((System.Windows.Forms.Form)this, Program.LstUserRights);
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
        /// Resets the print list to its two invoice entries and selects the first.
        /// btnPrintNew_Click sends both entries to Print_Invoice1, where "InvoiceL" picks the L
        /// variant of the report.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceL");
                // With the DropDownList style, setting Text to an existing item selects that item,
                // so "Invoice" becomes the selection.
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
        /// Runs on every activation, including a return from the edit form, which is opened without
        /// blocking. A pending GvId chooses a one-row refresh. Otherwise, UpdateAFlag chooses
        /// between a full setup with reload and a plain reload.
        /// </summary>
        private void frmGInvoiceCALRIVIOList_Activated(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;

                // A nonzero GvId with a row index left by btnEdit_Click means an invoice was
                // opened for editing. Only that invoice is re-read, so the user keeps their place
                // in the list.
                if ((GvId != 0) && (intRow >= 0))
                {
                    // blnGridChanged is kept false while the row is replaced, so CellValueChanged
                    // does not save values written by the refresh.
                    blnGridChanged = false;
                    Update_FillGV();
                    // Clearing GvId means the next activation does a normal reload, not another
                    // single-row refresh.
                    GvId = 0;
                    blnGridChanged = true;
                }
                else
                {
                    // FilterFlag is set to "F" for the setup so that filter handlers triggered by
                    // setting up controls do not reload half-built data.
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus((System.Windows.Forms.Form)this, Program.LstUserRights);
                        // The columns must exist before the first load. AddColumns clears them and
                        // applies the stored layout, and FillGV then binds data into those
                        // columns.
                        AddColumns();
                        Fill_ComboPrint();
                        // Makes the Esc key press btnCancel, which closes the form.
                        this.CancelButton = this.btnCancel;
                        // Reads the Period key of the DBSalesGInvoiceList INI section, with "D" as
                        // the default. Only "M" chooses month mode; every other value uses the
                        // days-back window below.
                        string Per = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        // PeriodDays defaults to "7". A value that is not a number makes int.Parse
                        // throw, so the catch shows the error and the list is not loaded.
                        int days = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));


                        if (Per == "M")
                        {
                            // Month mode sets both dates to now. It then sets Period to DATEWISE
                            // and then MONTHWISE, so the control ends in month mode with today as
                            // its reference date.
                            amPeriod.FromDate = System.Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = System.Convert.ToDateTime(DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string M1 = DateTime.Now.Month.ToString();
                            string Y1 = DateTime.Now.Year.ToString();
                            int t1 = DateTime.Now.Day;
                            string D1;
                            // Any other setting gives a window of days back within the current
                            // month only. Today 20 with 7 days gives 13/M/Y. When the day is not
                            // above the window, the start is day 1 of the month, so the window
                            // never crosses into the previous month. The string is built as
                            // d/M/yyyy and read back with that exact format.
                            if (t1 > days) D1 = (t1 - days).ToString() + "/" + M1 + "/" + Y1;
                            else D1 = "01/" + M1 + "/" + Y1;
                            // InvariantCulture with the exact pattern keeps this parse independent
                            // of the machine's regional date settings. The single-letter d and M
                            // also accept the two-digit "01" used for the first of the month.
                            amPeriod.FromDate = DateTime.ParseExact(D1, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            // ToDate keeps the current time of day. It goes into the filter with
                            // that time, while strEDate keeps only the date.
                            amPeriod.ToDate = System.Convert.ToDateTime(DateTime.Now);
                        }
                        // FilterFlag turns "T" only after this first load, so the handlers stay
                        // quiet during setup.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                    }
                    else
                    {
                        // Takes the one-time path: the setup is skipped once, the flag is re-armed
                        // for the next activation, and only the list is reloaded.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }


                amPeriod.Focus();

                // The shared context menu object is cleared and rebuilt on every activation. Its
                // items then call this form's handlers even if another form had filled the menu
                // meanwhile.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrintNew_Click);

                // Assigns the rebuilt menu to the grid so that right-clicking the list offers SMS,
                // LR number, edit, delete and print.
                this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Events

        #region Methods
        /// <summary>
        /// Copies the period, customer and invoice-number range into ObjInvoiceFilter, then calls
        /// FillGV. Traces of the number field: "12-5" gives StartNo 12 and EndNo 5, which are
        /// swapped to 5 and 12. "-8" leaves StartNo at "0" and gives 0 to 8. "8-" leaves EndNo at
        /// "0", and the swap gives 0 to 8.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // blnGridChanged is held false until the new data is bound and coloured, so none
                // of the totals written into the grid go to the database.
                blnGridChanged = false;
                DateTime dtFrom = amPeriod.FromDate;
                // The period's dates go into the filter as DateTime values. The yyyy-MM-dd text
                // copies are kept in the public strSDate and strEDate fields.
                strSDate = dtFrom.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtFrom;
                DateTime dtTo = amPeriod.ToDate;
                strEDate = dtTo.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dtTo;

                string StartNo = "0";
                string EndNo = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string InvNo;
                    InvNo = txtInvoiceNo.Text.ToString();
                    // txtInvoiceNo_KeyPress lets at most one "-" be typed, so the text splits into
                    // at most two numbers around the first dash.
                    if (InvNo.Contains("-"))
                    {
                        // Sn is the index of the dash. A number before it exists only when Sn is
                        // above 0, and one after it only when the dash is not the last character.
                        // A missing side keeps the "0" set above.
                        int Invlength = InvNo.Length;
                        int Sn = InvNo.IndexOf("-");
                        if (Sn > 0) StartNo = InvNo.Substring(0, Sn);
                        if (Invlength != Sn + 1) EndNo = InvNo.Substring(Sn + 1);
                        string SwapNo = "";
                        // When the first number is larger, the two are swapped so that the range
                        // runs from the lower number to the higher. For example, "30-10" becomes
                        // 10 to 30.
                        if (long.Parse(StartNo) > int.Parse(EndNo))
                        {
                            SwapNo = StartNo;
                            StartNo = EndNo;
                            EndNo = SwapNo;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Each end of the range is turned into the stored invoice-number form by
                        // GetInvoiceNumber. The raw text is also kept in InvoiceNo.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(StartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(EndNo));
                    }
                    else
                    {
                        // A single number becomes a range of one: both ends hold the same value.
                        StartNo = txtInvoiceNo.Text;
                        EndNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;

                        // Only digits, the dash and Backspace can be typed into the box. Pasted
                        // text that does not parse makes long.Parse throw into the catch, and the
                        // list is not reloaded.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(StartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(EndNo));
                    }
                }
                else
                {
                    // An empty box clears InvoiceNo, so the number range is not set. strStartNum
                    // and strEndNum keep their earlier values.
                    string s = "";
                    ObjInvoiceFilter.InvoiceNo = s;
                }
                // Clears Select All because the reloaded rows come without ticks.
                chkSelectAll.Checked = false;
                ObjInvoiceFilter.FilterAccType = "Customer";
                // SelId is 0 when no customer has been picked (the designer's starting value).
                // That value goes into CustId unchanged.
                ObjInvoiceFilter.CustId = (long)alstFilter.SelId;
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                // The form's own filter object is passed, so Update_FillGV can later repeat the
                // read with the same settings.
                FillGV(ObjInvoiceFilter);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the period control's dates. When the last-year box is ticked and the INI Common
        /// Year value is not 1, it returns a wider range instead: from 1 April of the first four
        /// characters of Year1 to 31 March of characters 5 to 8 of CurrentYear. For example,
        /// "AAAA-BBBB" gives the end year BBBB.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;

            if (chkshowLastyer.Checked)
            {
                // If the Year key is missing, its default "F" cannot be parsed. This method has no
                // try block, so the exception goes to the caller.
                int iYear = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));

                if (iYear == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string strY = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string strY1 = Program.CurrentYear;
                    strY = strY.Substring(0, 4);
                    // Substring(5, 4) needs CurrentYear to have at least nine characters, such as
                    // a four-digit year, a separator and a second four-digit year.
                    strY1 = strY1.Substring(5, 4);
                    dtF = System.Convert.ToDateTime(strY + "-04-01");
                    dtT = System.Convert.ToDateTime(strY1 + "-03-31");
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the stored layout named DBSalesGInvoiceList.
        /// AutoGenerateColumns is false, so only the layout's columns appear. AllowUserToAddRows
        /// puts a blank row at the end; Set_Color_CalculateTotal writes the totals into it, and
        /// most loops skip it with Rows.Count - 1.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                // Clearing removes the designer's Check column too. The code reads column 0 as the
                // tick column, so the stored layout must place a checkbox column first.
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // With the added row turned on, a bound list of N invoices gives Rows.Count equal
                // to N + 1, and index N is the totals row.
                dataGridView1.AllowUserToAddRows = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void With_Address_CheckBox()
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

        /// <summary>
        /// Sets fixed widths, shows columns 1 to 4, and sets row and selection colours. A grid with
        /// fewer than five columns makes the indexing throw, and the catch reports the error.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks one invoice and opens it in the edit form. When CurrentRowFlag is "T", exactly one
        /// ticked row must exist; otherwise the current row is used, unless it is the totals row.
        /// Locked rows are refused, and invoices with received payments ask for confirmation first.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0; DialogResult Result;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // This overload stops counting at the second tick and leaves intRow on the
                    // last ticked row it saw. A count other than 1 is rejected below.
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // Clears every tick, the totals row included, so the user starts the
                        // selection again.
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
                        }
                        dataGridView1.Focus();
                        // CurrentRow must not be null here. If no row is current, the index access
                        // throws and the catch shows the message.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    else
                    {
                        // The last row holds the totals, not an invoice, so selecting it does
                        // nothing.
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else return;
                    }
                }

                // A column-1 cell whose own style colour is LightYellow marks a row that may not
                // be edited. The colours are compared as strings. The row-level colours set in
                // Set_Color_CalculateTotal are not what this check reads.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A true result leads to the "Amount Received" question. Choosing No ends the
                // method; any other answer continues to the edit form.
                if (Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId) == true)
                {
                    Result = MessageBox.Show("Amount Received against this bill." + System.Environment.NewLine + "  You Want Edit This Record"
                       , "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (Result != DialogResult.No)
                    { }
                    else return;
                }
                // The invoice number is read only for the log line, which records both the id and
                // the number shown to the user.
                string StrInw = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + StrInw);
                ABM_6.Forms.Invoice.frmInvoiceCALRIVIONew myfrm;
                myfrm = new ABM_6.Forms.Invoice.frmInvoiceCALRIVIONew();
                // SaveFlag "Edit" with EditId makes the new form work on this invoice.
                // Fill_ControlsWithData runs after Show, so its controls exist when they are
                // filled.
                myfrm.SaveFlag = "Edit";
                myfrm.EditId = Convert.ToInt64(GvId.ToString());
                // The edit form becomes a sibling MDI child and does not block. When the user
                // returns here, the Activated handler sees GvId still set and refreshes that
                // invoice.
                myfrm.MdiParent = this.MdiParent;
                myfrm.Show();
                myfrm.Fill_ControlsWithData(GvId);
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
        /// Closing raises FormClosed, which puts a fresh list form into Program.frmZGInvoiceList.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads every invoice that matches the filter into a new table (row id 0 is passed), binds
        /// it, then colours it and writes the totals. The parameter has the same name as the field
        /// and hides it here.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                // A new table replaces the old one instead of merging into it. DELETE_Function and
                // Update_FillGV later edit this table in place.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_RKTS(ref dt, ObjInvoiceFilter, 0);
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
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
        /// Colours each invoice row by payment state and writes column sums into the last row.
        /// Traces: Pending 0 gives LightGreen; Pending 500 with RcvdAmt 200 gives LightBlue;
        /// Pending 500 with RcvdAmt 0 gives LightPink. It then moves the current cell back to the
        /// last-used invoice. Every exception is dropped in the empty catch.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops before the totals row, so that row is not coloured as an invoice.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        if (Convert.ToDouble(dataGridView1["Pending", i].Value.ToString()) == 0)
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        else if (Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString()) > 0)
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        else
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }

                }
                // Sum over an empty table or all-null values returns DBNull, whose text is empty.
                // In that case the totals cell is left as it is, not set to a blank value.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                    dataGridView1["IM_BillAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                if (dt.Compute("Sum(RcvdAmt)", "") != null && dt.Compute("Sum(RcvdAmt)", "").ToString() != "")
                    dataGridView1["RcvdAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmt)", "");
                if (dt.Compute("Sum(Pending)", "") != null && dt.Compute("Sum(Pending)", "").ToString() != "")
                    dataGridView1["Pending", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pending)", "");
                // Commission percentages are summed too, so this cell shows the total of the
                // per-invoice percentages.
                if (dt.Compute("Sum(IM_CommPer)", "") != null && dt.Compute("Sum(IM_CommPer)", "").ToString() != "")
                    this.dataGridView1["IM_CommPer", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_CommPer)", "");
                if (dt.Compute("Sum(IM_CommAmt)", "") != null && dt.Compute("Sum(IM_CommAmt)", "").ToString() != "")
                    this.dataGridView1["IM_CommAmt", this.dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_CommAmt)", "");

                // The totals row gets the application-wide last-row colours after the invoice rows
                // are coloured, so its look differs from the payment colours.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                //Scroll row that we updated before.
                if (intRow >= 0)
                {
                    // A positive GvId means one invoice was just refreshed. Its position in dt is
                    // used as the grid row index, which matches while the grid shows dt in table
                    // order. If no row matches, dr[0] throws into the empty catch.
                    if (GvId > 0)
                    {
                        DataRow[] dr = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(dr[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // With no pending invoice, the cell stays on the saved index, and intRow
                        // is set to -1 so later calls leave the selection alone. On the first load
                        // intRow is 0, so row 0 is selected once.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes the invoice in the database first, then removes it from dt, sorts by date and
        /// invoice number, rebinds and recalculates. GvId is cleared before the recalculation, so
        /// the cursor moves to the saved intRow, which is the row that took the deleted row's
        /// place.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_RKTS(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                blnGridChanged = false;
                // Finds the deleted invoice's row by id. The quoted value is converted to the
                // column's type in the filter expression.
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int intIndex = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(intIndex);
                DataView view = new DataView(dt);
                view.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                // ToTable builds a new table in sorted order, so dt's row indexes match the grid's
                // row indexes again.
                dt = view.ToTable();
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                GvId = 0;
                Set_Color_CalculateTotal();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same rules as btnEdit_Click to choose one invoice, refuses locked rows, and
        /// asks for confirmation with the invoice number before DELETE_Function runs.
        /// </summary>
        private void btnDelete_Click(System.Object sender, System.EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else return;
                    }
                }
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // IM_StrInvNo gives the invoice number for the confirmation text, so the user sees
                // which bill is about to be removed.
                string StrVouchNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + StrVouchNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }

                // GvId is cleared whichever answer was given, so the next activation does not try
                // a single-row refresh of an invoice that may be gone.
                GvId = 0;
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
        /// Returns the ids of ticked, visible rows as comma-separated text and sets intSelRecs to
        /// their count. For example, ticks on ids 12 and 15 give "12,15" and 2. Hidden rows are
        /// left out even when ticked. The result is null if an error occurs.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                string strIDs = "";
                intSelRecs = 0;

                for (int j = 0; j < intRowCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strIDs = strIDs + Gvid.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma, so "12,15," becomes "12,15". When nothing is
                    // ticked, an empty string is returned.
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    strIDs = "";
                }

                return strIDs;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Collects ids the same way as Get_Selected_Invoices. It also sets Result to true when any
        /// selected row has a Flag other than "C" or a YellowGreen AgentName cell. Result is never
        /// set back to false here, so the caller's starting value stands when no row qualifies.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                string strIDs = "";
                intSelRecs = 0;

                for (int j = 0; j < intRowCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            if (dataGridView1["Flag", j].Value.ToString() != "C" || dataGridView1["AgentName", j].Style.BackColor == Color.YellowGreen)
                            { Result = true; }

                            Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strIDs = strIDs + Gvid.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    strIDs = "";
                }

                return strIDs;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        #endregion Methods

        /// <summary>
        /// Re-reads the list with the current period, customer and invoice-number range.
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
        /// Runs before the customer picker shows its list. It places the list relative to gbWork,
        /// sizes it to 420 by 350, and passes the company object, the list section name and the
        /// customer group number.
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
        /// Picking a customer reloads the list at once with the new SelId as the customer filter.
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

        /// <summary>
        /// When the last-year option is ticked, the period is forced back to month mode whenever
        /// the user changes it.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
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
        /// Click runs after the box has toggled, so Checked already holds the new state. Column 0
        /// is set to 1 or 0 on every row except the totals row. Hidden rows get ticked too, but
        /// most readers skip rows that are not visible.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int Rows;
                if (chkSelectAll.Checked == true)
                {
                    Rows = dataGridView1.Rows.Count;
                    for (int j = 0; j < Rows - 1; j++)
                    {
                        dataGridView1[0, j].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    Rows = dataGridView1.Rows.Count;
                    for (int j = 0; j < Rows - 1; j++)
                    {
                        dataGridView1[0, j].Value = 0;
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
        /// Opens the LR number dialog for the current invoice and waits. Because the dialog is
        /// modal, Update_FillGV re-reads that invoice only after the dialog closes.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // CurrentRow being null throws here and ends in the catch message. On the totals
                // row the LR form is not opened.
                intRow = dr.Index;
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else return;
                frmUpdateLRNo myfrm = new frmUpdateLRNo();
                // Passes SaveFlag "Edit", Flag "N" and the invoice id as ItemId, so the dialog
                // opens on the current invoice.
                myfrm.SaveFlag = "Edit";
                myfrm.Flag = "N";
                myfrm.ItemId = Convert.ToInt64(GvId.ToString());
                myfrm.ShowDialog();
                // GvId is still set here, so the refresh replaces just this invoice's row and
                // moves the cursor back to it. It is cleared afterwards.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns Enter into Tab, so the focus moves on instead of the key acting on the picker.
        /// </summary>
        private void alstFilter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Enter))
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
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
        /// KeyPreview is on, so this handler sees keys before the focused control. Enter anywhere
        /// on the form reloads the list, including in the invoice-number box.
        /// </summary>
        private void frmGInvoiceCALRIVIOList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Enter))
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
        /// Splits the ticked, visible rows by the text in column 5. Rows reading "reference" go to
        /// RefIds; all others go to strIDs. The print-list text chooses a report pair. Plain ids
        /// open RptName with the full parameter set, and reference ids open RptName1 in a second
        /// viewer, so one print can open two viewers.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIDs = "";
                string RefIds = "";
                DateTime dtF, dtT;
                dtF = amPeriod.FromDate; dtT = amPeriod.ToDate;
                // The arrays have Rows.Count - 1 slots. The totals row cannot be ticked, because
                // CellEnter makes the grid read-only on that row and Select All skips it, so the
                // number of ticked rows never exceeds that length.
                int intRowCount = dataGridView1.Rows.Count - 1;
                int m = 0; int rm = 0;
                long[] id = new long[intRowCount];
                long[] refid = new long[intRowCount];
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            // Column 5 is read by position, so the stored layout decides which
                            // field holds the "reference" mark.
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                            {
                                Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                RefIds = RefIds + Gvid.ToString() + ",";
                                refid[rm] = Gvid; rm++;
                            }
                            else
                            {
                                Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strIDs = strIDs + Gvid.ToString() + ",";
                                id[m] = Gvid; m++;
                            }
                        }
                    }
                }

                // Stops with a warning only when neither group has any id.
                if ((m > 0) || (rm > 0))
                { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIDs.Length > 0) strIDs = strIDs.Substring(0, strIDs.Length - 1);
                if (RefIds.Length > 0) RefIds = RefIds.Substring(0, RefIds.Length - 1);

                string RptName = "", RptName1 = "";

                // These are the defaults. A choice below that sets only RptName keeps
                // OPReferenceList1.rpt for references. For example, "Till Date Cust Due List"
                // gives rptTillDateCustomerDueList.rpt and OPReferenceList1.rpt.
                RptName = "rptInvoiceList.rpt";
                RptName1 = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    RptName = "rptCustomerWiseSummary.rpt";
                    RptName1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    RptName = "rptAgentWiseSummary.rpt";
                    RptName1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    RptName = "rptCustDueList.rpt";
                    RptName1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    RptName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    RptName = "rptCustDueListL.rpt";
                    RptName1 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    RptName = "rptAgentWiseDueList.rpt";
                    RptName1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    RptName = "AgentCustSummary1.rpt";
                    RptName1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    RptName = "AgentSummary1.rpt";
                    RptName1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    RptName = "AgentCommOutStanding.rpt";
                    RptName1 = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    // "Agent OutStanding Detail" and "OutStandingDetail" both use the same detail
                    // report.
                    RptName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    RptName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    RptName = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    RptName = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "Transport-Haste")
                {
                    RptName = "rptTransportHaste.rpt";
                }
                else if (cmbPrintList.Text == "Aknowledgement")
                {
                    RptName = "rptAcknowledgement.rpt";
                }
                else if (cmbPrintList.Text == "Ackn.Receipt")
                {
                    RptName = "rptInvoiceAckList.rpt";
                }

                // The heading uses the current culture's short date format, so its look follows
                // the machine's settings.
                string strH = "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();
                rptViewer myfrm; myfrm = new rptViewer();
                List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
                // Length > 0 runs the invoice report whenever at least one id is present.
                if (strIDs.Length > 0)
                {
                    myfrm.ReportName = RptName;
                    myfrm.ReportPath = Program.oGlobal.RptPath;
                    ParamList.Add(new Weldano.AmisysItem("strIds1", 0, strIDs, 0));
                    ParamList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ParamList.Add(new Weldano.AmisysItem("Header", 0, strH, 0));
                    // The report receives ToDate as yyyy-MM-dd text, independent of culture, while
                    // the heading keeps the culture format.
                    string sDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    ParamList.Add(new Weldano.AmisysItem("Todate", 0, sDate.ToString(), 0));
                    // HeaderName is the fixed text "CUSTOMER DUE LIST" for every report choice in
                    // this branch.
                    string HeaderN = "CUSTOMER DUE LIST";
                    ParamList.Add(new Weldano.AmisysItem("HeaderName", 0, HeaderN, 0));
                    ParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                    string BankIds = "";
                    // GetIds gets the bank group and cash group numbers joined by a comma and
                    // returns the account ids passed as BankAccIds.
                    BankIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    ParamList.Add(new Weldano.AmisysItem("BankAccIds", 0, BankIds, 0));
                    ParamList.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    ParamList.Add(new Weldano.AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    ParamList.Add(new Weldano.AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    ParamList.Add(new Weldano.AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    ParamList.Add(new Weldano.AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    ParamList.Add(new Weldano.AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    myfrm.ParameterList = ParamList;
                    myfrm.Show();
                }

                if (RefIds.Length > 0)
                {
                    // The reference report opens in its own viewer instance with only the id list
                    // and the year as parameters.
                    myfrm = new rptViewer();
                    myfrm.ReportName = RptName1;
                    myfrm.ReportPath = Program.oGlobal.RptPath;
                    ParamList = new List<Weldano.AmisysItem>();
                    ParamList.Add(new Weldano.AmisysItem("strIds1", 0, RefIds, 0));
                    ParamList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    myfrm.ParameterList = ParamList;
                    myfrm.Show();
                }
                // Setting Checked in code raises CheckedChanged, which is empty, and not Click.
                // Unchecking Select All therefore does not re-tick anything, and the loop below
                // clears every tick.
                chkSelectAll.Checked = false;
                m = 0;
                for (m = 0; m < dataGridView1.Rows.Count; m++)
                {
                    dataGridView1[0, m].Value = 0;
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
        /// Sorts the ticked, visible rows by the column 5 "reference" mark. Here the ids of
        /// reference rows go into strIDs and become strIds1, and the other ids go into RefIds. Both
        /// id arrays are also handed to the viewer as intid and intRefid.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIDs = "";
                string RefIds = "";

                DateTime dtF, dtT;
                dtF = amPeriod.FromDate; dtT = amPeriod.ToDate;
                int intRowCount = dataGridView1.Rows.Count - 1;
                int m = 0; int rm = 0;
                long[] id = new long[intRowCount];
                long[] refid = new long[intRowCount];
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                            {
                                Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                refid[rm] = Gvid;
                                strIDs = strIDs + Gvid.ToString() + ",";
                                rm++;
                            }
                            else
                            {
                                Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                id[m] = Gvid;
                                RefIds = RefIds + Gvid.ToString() + ",";
                                m++;
                            }
                        }
                    }
                }

                if ((m > 0) || (rm > 0))
                { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty list becomes "0", so the report always receives an id list. For
                // example, when no reference row is ticked, strIds1 is "0".
                if (RefIds.Length > 0) RefIds = RefIds.Substring(0, RefIds.Length - 1); else RefIds = "0";
                if (strIDs.Length > 0) strIDs = strIDs.Substring(0, strIDs.Length - 1); else strIDs = "0";
                rptViewer myfrm = new rptViewer();
                // rptInvoiceList.rpt is the default. Only the two summary choices pick a different
                // report.
                myfrm.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                    myfrm.ReportName = "rptCustomerWiseSummary.rpt";
                else if (cmbPrintList.Text == "AgentWiseSummary")
                    myfrm.ReportName = "rptAgentWiseSummary.rpt";
                string strH = "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();
                myfrm.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
                ParamList.Add(new Weldano.AmisysItem("strIds1", 0, strIDs, 0));
                ParamList.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                ParamList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParamList.Add(new Weldano.AmisysItem("Header", 0, strH, 0));
                myfrm.ParameterList = ParamList;
                // The arrays are sized Rows.Count - 1 and filled from the front. Slots past the
                // ticked count stay 0. For example, with 10 invoices and 3 plain ticks, intid
                // holds 3 ids followed by seven zeros.
                myfrm.intid = id;
                myfrm.intRefid = refid;
                myfrm.Show();
                chkSelectAll.Checked = false;
                m = 0;
                for (m = 0; m < dataGridView1.Rows.Count; m++)
                {
                    dataGridView1[0, m].Value = 0;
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
        /// Fills the report table on the database side. Delete_rpt_invoice(0) clears it, then
        /// Insert_Data_In_RptInvoice adds the selected ids. A customer report viewer then opens
        /// with the machine id as its first item. Rows with a LightYellow column-1 cell are
        /// skipped.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                List<long> ListId = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // CurrentRow must exist; if none is current, dr.Index throws and the catch reports
                // it.
                intRow = dr.Index;
                // The report table is cleared before the selection is checked, so an empty
                // selection still leaves the table cleared.
                int di = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strIDs = "";
                int selCount = 0;
                strIDs = "";
                strIDs = "";
                for (int j = 0; j < rows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strIDs = strIDs + Gvid.ToString() + ",";
                                selCount++;
                            }
                        }
                    }
                }
                if (strIDs.Length > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                    di = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIDs);
                }
                else
                {
                    strIDs = "";
                }
                // selCount counts only the rows that passed the colour and visibility checks.
                // Ticked locked rows alone still give the warning.
                if (selCount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                rptViewerCustomer myfrm = new rptViewerCustomer();
                // "Cust Due List" picks InvoiceList.rpt; any other choice gives
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                    myfrm.ReportName = "InvoiceList.rpt";
                else
                    myfrm.ReportName = "CustWiseInvoiceList.rpt";
                myfrm.ReportPath = Program.oGlobal.RptPath;
                myfrm.ParameterFieldCount = 3;
                String[] mynewnames = new String[10];
                mynewnames[0] = Program.oGlobal.MacId.ToString();
                // The machine id goes into the viewer's first item slot. The report table was
                // filled just before this.
                myfrm.item[0] = Program.oGlobal.MacId.ToString();
                myfrm.Show();
                int rowc = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                int r = 0;
                r = 0;
                while (r < rowc)
                {
                    dataGridView1[0, r].Value = 0;
                    r++;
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
        /// Prints the due list for the ticked, visible invoices by passing their ids straight to
        /// the viewer. "Cust Due List" picks rptCustDueList.rpt; any other choice gives the L
        /// variant.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count - 1;
                DateTime dtF, dtT;

                dtF = amPeriod.FromDate; dtT = amPeriod.ToDate;
                int m = 0;
                long[] id = new long[intRowCount];
                string strIDs = "";
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            id[m] = Gvid;
                            strIDs = strIDs + Gvid.ToString() + ",";

                            m++;
                        }
                    }
                }
                if (m <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // m is above 0 at this point, so the text ends with a comma that can be removed.
                strIDs = strIDs.Substring(0, strIDs.Length - 1);
                rptViewer myfrm = new rptViewer();

                if (cmbPrintList.Text == "Cust Due List")
                    myfrm.ReportName = "rptCustDueList.rpt";
                else
                    myfrm.ReportName = "rptCustDueListL.rpt";

                string strH = "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();
                myfrm.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
                ParamList.Add(new Weldano.AmisysItem("strIds1", 0, strIDs, 0));
                ParamList.Add(new Weldano.AmisysItem("Header", 0, strH, 0));
                // OrderBy "D" and the fixed due-list heading go to the report with the ids and the
                // period heading.
                ParamList.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                string HeaderN = "CUSTOMER DUE LIST";
                ParamList.Add(new Weldano.AmisysItem("HeaderName", 0, HeaderN, 0));
                myfrm.ParameterList = ParamList;
                myfrm.Show();
                chkSelectAll.Checked = false;
                m = 0;
                for (m = 0; m < dataGridView1.Rows.Count; m++)
                {
                    dataGridView1[0, m].Value = 0;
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
        /// Puts the selected invoices into the report table. It sends SalesRegister.rpt straight to
        /// the printer with the machine id and then also opens the same report in a viewer.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string Type = "";
                string strRptName = "";
                List<long> ListId = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                string strIDs = "";
                int selCount = 0;
                // The selection is checked before the report table is cleared, so an empty
                // selection leaves the table as it was.
                strIDs = Get_Selected_Invoices(ref selCount);
                if (selCount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int di = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Invoice = new ABM6_Invoice.Defination.Invoice();
                Type = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                di = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIDs);
                rptViewerCustomer myfrm = new rptViewerCustomer();
                myfrm.ReportName = "SalesRegister.rpt";
                strRptName = "SalesRegister.rpt";
                myfrm.ReportPath = Program.oGlobal.RptPath;
                myfrm.ParameterFieldCount = 3;
                String[] mynewnames = new String[10];
                mynewnames[0] = Program.oGlobal.MacId.ToString();
                // The static direct print runs before the viewer is shown, so the printout is
                // produced even if the viewer is closed at once.
                rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, mynewnames);
                myfrm.item[0] = Program.oGlobal.MacId.ToString();

                myfrm.Show();
                int rowc = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int r = 0; r < rowc; r++)
                {
                    dataGridView1[0, r].Value = 0;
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
        /// Reloads the list only after setup has finished, so setting up the combo does not trigger
        /// a read.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the report table, fills it with due data for the period (account id 0 and an
        /// empty name are passed), and opens CustomerDueList.rpt. It does not look at the grid's
        /// ticks.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string Name = "";
                long accId = 0;
                int di = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(accId, Name, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer myfrm = new rptViewerCustomer();
                myfrm.ReportName = "CustomerDueList.rpt";
                myfrm.ReportPath = Program.oGlobal.RptPath;
                myfrm.ParameterFieldCount = 3;
                myfrm.item[0] = Program.oGlobal.MacId.ToString();
                myfrm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes one text file per selected invoice. Each file holds the customer's first mobile
        /// number, a comma, and the SMS1 template from the INI file with its placeholders filled.
        /// This loop does not skip hidden rows, so ticked rows hidden by the search are sent too.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                string strIDs = "";
                int selCount = 0;

                for (int j = 0; j < rows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                        strIDs = strIDs + Gvid.ToString() + ",";
                        selCount++;
                    }
                }
                if (selCount > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    strIDs = "";
                }
                List<ABM6_Account.Account> objAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIDs != "")
                {
                    // Fills objAcc and returns the invoices. The two lists are read side by side,
                    // so entry g of one must belong to entry g of the other.
                    objInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAcc, strIDs);
                    for (int g = 0; g < objInvoice.Count; g++)
                    {
                        // The template words start with @ and end at a space. @Cmpname may stand
                        // anywhere in the text.
                        // Each pass copies the text before the next @, then fills one placeholder.
                        // An @ word that matches none of the names is copied as it is, and the
                        // text after the last placeholder is added once the walk ends.
                        string msg = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        string msg1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", msg);
                        string strnumber = objAcc[g].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool gcheck = msg1.Contains("@");
                        int j = 0;
                        while (gcheck == true)
                        {
                            string strtext = "";
                            // anum is the next "@". The text before it is copied, then msg1 is cut
                            // to start at that "@".
                            int anum = msg1.IndexOf("@");
                            strtext = msg1.Substring(0, anum);
                            strnumber += strtext;
                            msg1 = msg1.Substring(anum);
                            // bnum is the space that ends the placeholder. It cannot be 0 because
                            // msg1 starts with "@". A placeholder at the very end has no space, so
                            // bnum is -1 and the else branch below handles it.
                            int bnum = msg1.IndexOf(" ");
                            if (bnum > 0)
                            {
                                strtext = msg1.Substring(0, bnum);
                                if (strtext == "@Invno")
                                {
                                    // Each filled value is followed by a space, and the template's
                                    // own space after the placeholder then comes at the start of
                                    // the next copied text.
                                    strnumber = strnumber + objInvoice[g].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    msg1 = msg1.Substring(bnum);
                                }
                                else if (strtext == "@Invdate")
                                {
                                    strnumber += objInvoice[g].Date__IM_Date.ToShortDateString() + " ";
                                    msg1 = msg1.Substring(bnum);
                                }
                                else if (strtext == "@invamt")
                                {
                                    strnumber += objInvoice[g].BillAmt__IM_BillAmt.ToString() + " ";
                                    msg1 = msg1.Substring(bnum);
                                }
                                else if (strtext == "@Cmpname")
                                {
                                    strnumber += Program.CmpName.ToString() + " ";
                                    msg1 = msg1.Substring(bnum);
                                }
                                else
                                {
                                    strnumber += strtext;
                                    msg1 = msg1.Substring(bnum);
                                }
                                if (msg1 == "@Cmpname")
                                {
                                    msg1 = "";
                                    strnumber += Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // The last word of the default template is "@Cmpname" with no
                                // space after it, so this branch adds the company name. Any other
                                // trailing text is copied as it is.
                                if (msg1 == "@Cmpname")
                                {
                                    msg1 = "";
                                    strnumber += Program.CmpName.ToString();
                                }
                                else
                                {
                                    strnumber += msg1;
                                    msg1 = "";
                                }
                            }
                            gcheck = msg1.Contains("@");
                            j++;
                        }
                        // After the loop, msg1 holds text with no "@" left. Usually it is empty,
                        // because the else branch above used it up.
                        strnumber += msg1;
                        string strMailFileName = "";
                        // Outbox is created only in the same pass that creates SMS. The file
                        // itself is written directly into the SMS folder.
                        if (!(Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "\\SMS")))
                        {
                            System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory + "\\SMS");
                            if (!(Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "\\SMS\\Outbox")))
                            {
                                System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory + "\\SMS\\Outbox");
                            }
                        }
                        // Builds the time key in yyyyMMdd_HHmmss form. Two invoices with the same
                        // number written in the same second get the same file name, and
                        // FileMode.Create replaces the earlier file.
                        string skey = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        strMailFileName = System.AppDomain.CurrentDomain.BaseDirectory + "SMS\\" + Program.CmpCode.ToString() + "_" + skey + "_" + objInvoice[g].InvNo__IM_InvNo.ToString() + ".csv";
                        FileStream filestream = new FileStream(strMailFileName, FileMode.Create, System.IO.FileAccess.Write);
                        StreamWriter streamWriter = new StreamWriter(filestream);
                        streamWriter.WriteLine(strnumber);
                        streamWriter.Close();
                    }
                    // The success message appears once for the whole batch, whenever the id list
                    // was not empty.
                    MessageBox.Show("Success......");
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
        /// Lets through only digits and Backspace; every other character is dropped.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < (char)Keys.D0 || e.KeyChar > (char)Keys.D9) && (e.KeyChar != (char)(Keys.Back)))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends one gateway message per selected invoice and contact number. strFlag "C" reads
        /// customer contacts, "A" reads agent contacts, and "S" uses only the company's own number.
        /// A true result tells btnSMSSeviceNew_Click to stop: either nothing was ticked, a number
        /// was missing, or an error occurred.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {
                bool gcheck = false;
                int rows = dataGridView1.Rows.Count;
                string strIDs = "";
                int selCount = 0;
                for (int j = 0; j < rows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                        strIDs = strIDs + Gvid.ToString() + ",";
                        selCount++;
                    }
                }
                if (selCount > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                }
                else
                {
                    strIDs = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returns true after the message, so the caller's loop over templates stops
                    // and does not warn once for every template.
                    return true;
                }

                List<ABM6_Account.Account> objAcc = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> objInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (strIDs != "")
                {
                    // The agent read and the customer read both fill objAcc and return invoices in
                    // step, index for index.
                    if (strFlag == "A")
                        objInvoice = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref objAcc, strIDs);
                    else
                        objInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref objAcc, strIDs);
                    for (int g = 0; g < objInvoice.Count; g++)
                    {
                        string strnumber;
                        // The company's own number is the starting value. For "C" and "A" it is
                        // replaced by, or joined with, the contact numbers, and the result is used
                        // only for the empty check below.
                        strnumber = Program.oGlobal.SelfMobileNo;
                        if (strFlag != "S")
                        {
                            // For example, an empty CtMob1 and a CtMob2 of "X" give the company
                            // number followed by "X", which is not empty, so the invoice goes on
                            // to sending.
                            if (objAcc[g].AccDetails.CtMob1__AD_CtMob1 != null && objAcc[g].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                                strnumber = objAcc[g].AccDetails.CtMob1__AD_CtMob1.ToString();
                            if (objAcc[g].AccDetails.CtMob2__AD_CtMob2 != null && objAcc[g].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                                strnumber = strnumber + objAcc[g].AccDetails.CtMob2__AD_CtMob2.ToString();
                            if (objAcc[g].AccDetails.CtMob3__AD_CtMob3 != null && objAcc[g].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                                strnumber = strnumber + objAcc[g].AccDetails.CtMob3__AD_CtMob3.ToString();
                            if (objAcc[g].AccDetails.CtMob4__AD_CtMob4 != null && objAcc[g].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                                strnumber = strnumber + objAcc[g].AccDetails.CtMob4__AD_CtMob4.ToString();
                            if (objAcc[g].AccDetails.CtMob5__AD_CtMob5 != null && objAcc[g].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                                strnumber = strnumber + objAcc[g].AccDetails.CtMob5__AD_CtMob5.ToString();
                        }
                        // Empty text here means no contact number and no company number. The whole
                        // run stops at this invoice, and later invoices are not sent.
                        if (strnumber == "")
                        {
                            MessageBox.Show("Enter Number First");
                            gcheck = true;
                            return true;
                        }
                        // The message variables come from the invoice record.
                        // Create_Message_Invoice fills the template from them inside Send_Message.
                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();
                        clsVariable.Prefix = objInvoice[g].Prefix__IM_Prefix;
                        clsVariable.InvNo = objInvoice[g].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = objInvoice[g].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = objInvoice[g].Date__IM_Date;
                        clsVariable.LrNo = objInvoice[g].LRNo__IM_LRNo;
                        clsVariable.LrDate = objInvoice[g].LRDate__IM_LRDate;
                        clsVariable.Amount = objInvoice[g].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = objInvoice[g].TransportName__IM_Transport;
                        clsVariable.CustName = objInvoice[g].CustName;
                        clsVariable.AgentName = objInvoice[g].AgentName;
                        if (strFlag != "S")
                        {
                            // Each filled contact number gets its own Send_Message call, so one
                            // invoice can produce up to five messages and five outbox files.
                            if (objAcc[g].AccDetails.CtMob1__AD_CtMob1 != null && objAcc[g].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            {
                                strnumber = objAcc[g].AccDetails.CtMob1__AD_CtMob1.ToString();
                                Send_Message(SMSDesc, strnumber, objInvoice[g].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                            if (objAcc[g].AccDetails.CtMob2__AD_CtMob2 != null && objAcc[g].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            {
                                strnumber = objAcc[g].AccDetails.CtMob2__AD_CtMob2.ToString();
                                Send_Message(SMSDesc, strnumber, objInvoice[g].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                            if (objAcc[g].AccDetails.CtMob3__AD_CtMob3 != null && objAcc[g].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            {
                                strnumber = objAcc[g].AccDetails.CtMob3__AD_CtMob3.ToString();
                                Send_Message(SMSDesc, strnumber, objInvoice[g].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                            if (objAcc[g].AccDetails.CtMob4__AD_CtMob4 != null && objAcc[g].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            {
                                strnumber = objAcc[g].AccDetails.CtMob4__AD_CtMob4.ToString();
                                Send_Message(SMSDesc, strnumber, objInvoice[g].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                            if (objAcc[g].AccDetails.CtMob5__AD_CtMob5 != null && objAcc[g].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            {
                                strnumber = objAcc[g].AccDetails.CtMob5__AD_CtMob5.ToString();
                                Send_Message(SMSDesc, strnumber, objInvoice[g].InvNo__IM_InvNo.ToString(), clsVariable);
                            }
                        }
                        else
                            Send_Message(SMSDesc, strnumber, objInvoice[g].InvNo__IM_InvNo.ToString(), clsVariable);
                    }
                }
                return gcheck;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                // An error returns true, so the caller stops sending the remaining templates.
                return true;
            }
        }

        /// <summary>
        /// Builds the text from the template and invoice variables, sends it through the gateway
        /// with the stored credentials, and only on the reply "OK" writes the number and message
        /// into a .csv file under SMS\Outbox. Calls for the same invoice within one second share a
        /// file name, and FileMode.Create keeps only the latest line.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo, Weldano.SmsVariable clsVariable)
        {
            string sMessage = Weldano.sms.Create_Message_Invoice(Desc, Program.CmpName, clsVariable);
            string strresulterr = "";

            strresulterr = Weldano.sms.SendSMS_GateWay_New(Number, sMessage, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (strresulterr == "OK")
            {
                string strMailFileName = "";
                if (!(Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "\\SMS")))
                {
                    System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory + "\\SMS");
                }
                if (!(Directory.Exists(System.AppDomain.CurrentDomain.BaseDirectory + "\\SMS\\Outbox")))
                {
                    System.IO.Directory.CreateDirectory(System.AppDomain.CurrentDomain.BaseDirectory + "\\SMS\\Outbox");
                }
                string skey = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                strMailFileName = System.AppDomain.CurrentDomain.BaseDirectory + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + skey + "_" + InvNo + ".csv";
                FileStream filestream = new FileStream(strMailFileName, FileMode.Create, System.IO.FileAccess.Write);
                StreamWriter streamWriter = new StreamWriter(filestream);
                // The file line is the number, a comma, then the message, so the number can be
                // split off at the first comma.
                sMessage = Number + "," + sMessage;
                streamWriter.WriteLine(sMessage);
                streamWriter.Close();
            }
        }

        /// <summary>
        /// Opens the SMS dialog for the customer of the first ticked invoice. The dialog returns a
        /// type: type 1 sends gateway SMS for each chosen customer, agent and self template in
        /// turn. Any other type builds one web message from all ticked invoices.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;
                // The totals row has no IM_Id, so a null id there ends the action before the
                // dialog opens.
                if (dataGridView1["IM_Id", intRow].Value == null) return;
                Invoice.frmsmsNew myfrm = new Invoice.frmsmsNew();
                bool check = false;
                long CId = 0;
                // Stops at the first ticked row. With no ticks, CId stays 0 and the dialog gets
                // customer id 0.
                for (int j = 0; j < dataGridView1.Rows.Count - 1; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        if (CId == 0)
                        {
                            CId = Convert.ToInt64(dataGridView1["IM_CustId", j].Value.ToString());
                            break;
                        }
                    }
                }
                myfrm.CustId = CId;

                myfrm.ShowDialog();
                // The account picked in the dialog is kept in the field, because sendSMS_WhatsApp
                // reads its contact numbers from there.
                objAcc = myfrm.ObjAcc;
                if (1 == myfrm.ReturnSMSType)
                {
                    string[] itemType = myfrm.Item;
                    string[] itemTypeS = myfrm.ItemS;
                    string[] itemTypeA = myfrm.ItemA;
                    string[] SMSDescription = myfrm.SMSDescription;
                    string[] SMSDescriptionSelf = myfrm.SMSDescriptionSelf;
                    string[] SMSAgentDescriptionAgent = myfrm.SMSAgentDescriptionAgent;
                    if (itemType != null)
                    {
                        if (itemType.Length > 0)
                        {
                            // Each chosen customer template runs sendSMS once over all ticked
                            // invoices. SMSDescription needs at least as many entries as itemType,
                            // because the same index reads both.
                            for (int count = 0; count < itemType.Length; count++)
                            {
                                check = sendSMS(SMSDescription[count], "C");
                                if (check == true)
                                    return;
                            }
                        }
                    }
                    if (itemTypeA != null)
                    {
                        if (itemTypeA.Length > 0)
                        {
                            for (int count = 0; count < itemTypeA.Length; count++)
                            {
                                check = sendSMS(SMSAgentDescriptionAgent[count], "A");
                                if (check == true)
                                    return;
                            }
                        }
                    }
                    if (itemTypeS != null)
                    {
                        if (itemTypeS.Length > 0)
                        {
                            for (int count = 0; count < itemTypeS.Length; count++)
                            {
                                check = sendSMS(SMSDescriptionSelf[count], "S");
                                if (check == true)
                                    return;
                            }
                        }
                    }
                    // "OK" appears only when no sendSMS call returned true.
                    MessageBox.Show("OK");
                }
                else
                {
                    string[] item = myfrm.Item;
                    string[] SMSDescription = myfrm.SMSDescription;
                    if (SMSDescription != null)
                    {
                        if (SMSDescription.Length > 0)
                        {
                            // The web path receives the whole description and item arrays.
                            // sendSMS_WhatsApp uses only the first one or two descriptions and the
                            // first item.
                            check = sendSMS_WhatsApp(SMSDescription, item, "C");

                            if (check == true)
                                return;
                        }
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
        /// Uses the same one-invoice selection as edit. It passes the row's IM_RcvdChallan text to
        /// Update_challan_RcvdFlag, then refreshes that invoice.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else return;
                    }
                }

                // A null IM_RcvdChallan cell makes ToString throw here; the catch reports it and
                // no update is made.
                string caption = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, caption);
                MessageBox.Show("Record Update Successfully");
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through digits and Backspace, and a "-" only while the text has none. For example,
        /// typing "12" then "-" gives "12-", and a second "-" is dropped. Enter is dropped here
        /// too, after the form's KeyPress has already reloaded the list.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < (char)Keys.D0 || e.KeyChar > (char)Keys.D9) && (e.KeyChar != (char)(Keys.Back)))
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
                    if ((e.KeyChar < (char)Keys.D0 || e.KeyChar > (char)Keys.D9) && (e.KeyChar != (char)(Keys.Back)) && (e.KeyChar != Convert.ToChar("-")))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets through digits, Backspace and "."; more than one "." can be typed.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < (char)Keys.D0 || e.KeyChar > (char)Keys.D9) && (e.KeyChar != (char)(Keys.Back) && (e.KeyChar != Convert.ToChar("."))))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refuses the whole print if any ticked, visible row is a "reference" row. Otherwise it
        /// fills the report table with the details of the selected invoices and opens
        /// InvoiceListDetail.rpt with the machine id.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                List<long> ListId = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // CurrentRow must exist; if none is current, dr.Index throws and the catch reports
                // it.
                intRow = dr.Index;

                for (int j = 0; j < intRowCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                int selCount = 0;
                string strIDs = Get_Selected_Invoices(ref selCount);
                if (selCount == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int di = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                di = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strIDs);
                rptViewerCustomer myfrm = new rptViewerCustomer();
                myfrm.ReportName = "InvoiceListDetail.rpt";
                myfrm.ReportPath = Program.oGlobal.RptPath;
                myfrm.ParameterFieldCount = 3;
                String[] mynewnames = new String[10];
                mynewnames[0] = Program.oGlobal.MacId.ToString();
                myfrm.item[0] = Program.oGlobal.MacId.ToString();

                myfrm.Show();
                int rowc = dataGridView1.Rows.Count;
                this.chkSelectAll.Checked = false;
                int r = 0;
                r = 0;
                while (r < rowc)
                {
                    dataGridView1[0, r].Value = 0;
                    r++;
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
        /// Used by the "InvoiceDetail" print choice. It applies the same "reference" refusal, then
        /// passes the selected ids, the year and the period heading straight to
        /// rptInvoiceDetailsList.rpt.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strIDs = "";
                int intRowCount = dataGridView1.Rows.Count - 1;

                // The first pass stops before the totals row. The second pass below runs to
                // Rows.Count, but the totals row cannot carry a tick, so both passes see the same
                // ticks.
                for (int j = 0; j < intRowCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }


                DateTime dtF, dtT;
                dtF = amPeriod.FromDate; dtT = amPeriod.ToDate;
                int m = 0;
                long[] id = new long[intRowCount];
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strIDs = strIDs + Gvid.ToString() + ",";
                            id[m] = Gvid;
                            m++;
                        }
                    }
                }

                if (m <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIDs.Length > 0) strIDs = strIDs.Substring(0, strIDs.Length - 1);

                rptViewer myfrm = new rptViewer();
                myfrm.ReportName = "rptInvoiceDetailsList.rpt";
                string strH = "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();
                myfrm.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
                ParamList.Add(new Weldano.AmisysItem("strIds1", 0, strIDs, 0));
                ParamList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParamList.Add(new Weldano.AmisysItem("Header", 0, strH, 0));
                myfrm.ParameterList = ParamList;
                myfrm.Show();
                chkSelectAll.Checked = false;
                m = 0;
                for (m = 0; m < dataGridView1.Rows.Count; m++)
                {
                    dataGridView1[0, m].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the box is left empty, it shows the hint text again, rebinds dt through a new view
        /// so that every row shows, and recolours the grid. Setting the hint raises TextChanged,
        /// which ignores the hint text.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView view = new DataView(dt);
                    this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = view;
                    Set_Color_CalculateTotal();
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
        /// Any text other than the hint is passed to the search helper, together with the grid and
        /// dt, to filter the rows. The designer gives the box no starting text, so the hint first
        /// appears after the box is left empty once.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Switches read-only for the whole grid as the cursor moves. The totals row is always
        /// locked. Column 0 can be edited so ticks can be set, and the four delivery columns can be
        /// edited, with CellValueChanged saving their changes. Every other cell is locked.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int TotalRowsCnt = dataGridView1.Rows.Count;
                int intColIndex = cell.ColumnIndex;
                int intRowIndex = cell.RowIndex;
                if (intRowIndex == TotalRowsCnt - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    if (intColIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        if (dataGridView1.Columns[intColIndex].Name == "IM_DeliveryAt" || dataGridView1.Columns[intColIndex].Name == "IM_EntryDate" || dataGridView1.Columns[intColIndex].Name == "IM_DeliverdBy" || dataGridView1.Columns[intColIndex].Name == "IM_DeliverDate")
                        {
                            dataGridView1.ReadOnly = false;
                        }
                        else
                        {
                            dataGridView1.ReadOnly = true;
                        }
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

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads the list only after setup has finished, like the other filter handlers.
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
        /// Fills the report table with the agent outstanding data for the selected invoices that
        /// are not locked, then opens AgentWiseOutstanding.rpt with the machine id. The ticks are
        /// left in place afterwards.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strIDs = "";
                int selCount = 0;
                int rows = dataGridView1.Rows.Count;
                // The report table is cleared before the selection check, so an empty selection
                // still leaves it cleared.
                int di = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIDs = "";
                strIDs = "";
                for (int j = 0; j < rows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strIDs = strIDs + Gvid.ToString() + ",";
                                selCount++;
                            }
                        }
                    }
                }
                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIDs.Length > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strIDs, "");
                }
                else
                {
                    strIDs = "";
                }
                rptViewerCustomer myfrm = new rptViewerCustomer();

                myfrm.ReportName = "AgentWiseOutstanding.rpt";
                myfrm.ReportPath = Program.oGlobal.RptPath;
                myfrm.ParameterFieldCount = 3;
                myfrm.item[0] = Program.oGlobal.MacId.ToString();
                myfrm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the ids of the ticked, visible invoices that are not locked straight to
        /// rptAgentWiseDueList.rpt. Only strIds1 is passed, so the period heading built below does
        /// not reach the report.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count - 1;
                DateTime dtF, dtT;

                dtF = amPeriod.FromDate; dtT = amPeriod.ToDate;
                int m = 0;
                long[] id = new long[intRowCount];
                string strIDs = "";
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                id[m] = Gvid;
                                strIDs = strIDs + Gvid.ToString() + ",";

                                m++;
                            }
                        }
                    }
                }
                if (m <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                strIDs = strIDs.Substring(0, strIDs.Length - 1);
                rptViewer myfrm = new rptViewer();
                myfrm.ReportName = "rptAgentWiseDueList.rpt";
                string strH = "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();
                myfrm.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
                ParamList.Add(new Weldano.AmisysItem("strIds1", 0, strIDs, 0));
                myfrm.ParameterList = ParamList;
                myfrm.Show();
                chkSelectAll.Checked = false;
                m = 0;
                for (m = 0; m < dataGridView1.Rows.Count; m++)
                {
                    dataGridView1[0, m].Value = 0;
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
        /// Fills the report table for the selected invoices that are not locked. "AgentWise
        /// CustList" passes flag "C" and opens AgentCustSummary.rpt; any other choice passes an
        /// empty flag and opens AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strInvoiceList = this.cmbPrintList.Text.ToString();
                string strIDs = "";
                int selCount = 0;
                // The loop stops before the totals row.
                int rows = dataGridView1.Rows.Count - 1;
                int di = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strIDs = "";
                strIDs = "";
                for (int j = 0; j < rows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                strIDs = strIDs + Gvid.ToString() + ",";
                                selCount++;
                            }
                        }
                    }
                }
                if (selCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIDs.Length > 0)
                {
                    strIDs = strIDs.Substring(0, strIDs.Length - 1);
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIDs, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strIDs, "");
                    }
                }
                else
                {
                    strIDs = "";
                }
                rptViewerCustomer myfrm = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    myfrm.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    myfrm.ReportName = "AgentSummary.rpt";
                }

                myfrm.ReportPath = Program.oGlobal.RptPath;
                myfrm.ParameterFieldCount = 3;
                myfrm.item[0] = Program.oGlobal.MacId.ToString();
                myfrm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the ids straight to the report. "Agent Summary" picks AgentSummary1.rpt; any
        /// other text, "AgentWise CustList" included, gives AgentCustSummary1.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {
                string strInvoiceList = this.cmbPrintList.Text.ToString();
                int intRowCount = dataGridView1.Rows.Count - 1;
                DateTime dtF, dtT;

                dtF = amPeriod.FromDate; dtT = amPeriod.ToDate;
                int m = 0;
                long[] id = new long[intRowCount];
                string strIDs = "";
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long Gvid = 0;
                        if (dataGridView1[1, j].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[j].Visible == true)
                            {
                                Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                                id[m] = Gvid;
                                strIDs = strIDs + Gvid.ToString() + ",";
                                m++;
                            }
                        }
                    }
                }
                if (m <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                strIDs = strIDs.Substring(0, strIDs.Length - 1);
                rptViewer myfrm = new rptViewer();
                if (strInvoiceList == "Agent Summary")
                {
                    myfrm.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    myfrm.ReportName = "AgentCustSummary1.rpt";
                }
                string strH = "From :  " + dtF.ToShortDateString() + "   To :  " + dtT.ToShortDateString();
                myfrm.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
                ParamList.Add(new Weldano.AmisysItem("strIds1", 0, strIDs, 0));
                myfrm.ParameterList = ParamList;
                myfrm.Show();
                chkSelectAll.Checked = false;
                m = 0;
                for (m = 0; m < dataGridView1.Rows.Count; m++)
                {
                    dataGridView1[0, m].Value = 0;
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
        /// Switches the period to month mode, sets the month to the all-months entry, and reloads
        /// the list at once.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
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
        /// Prints the ticked invoices in the report types chosen in the multi-type dialog. There is
        /// no try block, so errors go to btnPrintNew_Click's catch. With one report name, or a
        /// second name equal to the first, one viewer opens. With names A and B, A.rpt (or AL.rpt)
        /// and then B.rpt open.
        /// </summary>
        public void Print_Invoice1()
        {
            int intRowCount = dataGridView1.Rows.Count - 1;
            int m = 0;
            string Ids = "";
            string InvoiceIds = "";
            List<long> id = new List<long>();
            // Visibility is not checked here, so ticked rows hidden by the search are printed too.
            for (int j = 0; j < intRowCount; j++)
            {
                long Gvid = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                    Ids = Ids + Gvid.ToString() + ",";
                    m++;
                }
            }

            if (m == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Ids = Ids.Substring(0, Ids.Length - 1);

            string strPwC = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            Invoice.frmInvoiceMultiTypeNew frminvoice = new Invoice.frmInvoiceMultiTypeNew();

            frminvoice.SectionName = "DBSalesGInvoiceList";

            frminvoice.InvoiceFlag = "OLD";
            frminvoice.ShowDialog();
            itemType = frminvoice.item;
            // Ids holds the grid selection. InvoiceIds comes from the dialog and is passed
            // separately as strIds2.
            InvoiceIds = frminvoice.Ids;
            ReportNameInvoice = frminvoice.ReportNameInvoice;
            // An empty type choice in the dialog ends the print with no message.
            if (itemType.Length == 0) return;

            int TypeCount = itemType.Length;

            string Flag = "Y";
            // "Y" or "N" follows the With Address box and goes to the report as HeaderVisible.
            if (ChkWithAddress.Checked) Flag = "Y";
            else Flag = "N";

            rptViewer myfrm = new rptViewer();
            myfrm.ReportName = ReportNameInvoice[0].ToString() +".rpt";
            string ReportType1 = ReportNameInvoice[0].ToString() + ".rpt";
            // The second name is used only when the dialog returned more than one. Otherwise
            // ReportType1 equals the first name, and the single-viewer branch runs.
            if (ReportNameInvoice.Length > 1) ReportType1 = ReportNameInvoice[1].ToString() + ".rpt";

            if (ReportType1 == myfrm.ReportName)
            {
                myfrm.ReportPath = Program.oGlobal.RptPath;
                myfrm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                if (cmbPrintList.Text == "InvoiceL")
                    myfrm.ReportName = ReportNameInvoice[0].ToString()+"L.rpt";
                // With Preview unticked, DirectPrint "T" goes to the viewer.
                if (!chkPrintPreview.Checked)
                    myfrm.DirectPrint = "T";
                // MaxCounter1 from the DBSalesGInvoiceList section, default "20", is passed
                // unchanged as DMFactor.
                string UOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
                ParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Flag, 0));
                ParamList.Add(new Weldano.AmisysItem("strIds1", 0, Ids.ToString(), 0));
                ParamList.Add(new Weldano.AmisysItem("strIds2", 0, InvoiceIds.ToString(), 0));
                ParamList.Add(new Weldano.AmisysItem("DMFactor", 0, UOption.ToString(), 0));
                ParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParamList.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                // The state name and state code are fixed text passed with every invoice report.
                ParamList.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                ParamList.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                ParamList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                myfrm.ParameterList = ParamList;
                myfrm.Show();
            }
            else
            {
                myfrm.ReportPath = Program.oGlobal.RptPath;
                myfrm.ReportName = ReportNameInvoice[0] + ".rpt";
                if (cmbPrintList.Text == "InvoiceL") myfrm.ReportName =ReportNameInvoice[0] + "L.rpt";
                if (!chkPrintPreview.Checked) myfrm.DirectPrint = "T";
                string UOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
                ParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Flag, 0));
                ParamList.Add(new Weldano.AmisysItem("strIds1", 0, Ids.ToString(), 0));
                ParamList.Add(new Weldano.AmisysItem("strIds2", 0, InvoiceIds.ToString(), 0));
                ParamList.Add(new Weldano.AmisysItem("DMFactor", 0, UOption.ToString(), 0));
                ParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParamList.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                ParamList.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                ParamList.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                ParamList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                myfrm.ParameterList = ParamList;
                myfrm.Show();

                myfrm = new rptViewer();
                // The second report always uses its plain ".rpt" name. The "InvoiceL" choice
                // changes only the first report.
                myfrm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                myfrm.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                    myfrm.DirectPrint = "T";
                UOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                ParamList = new List<Weldano.AmisysItem>();
                ParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Flag, 0));
                ParamList.Add(new Weldano.AmisysItem("strIds1", 0, Ids.ToString(), 0));
                ParamList.Add(new Weldano.AmisysItem("strIds2", 0, InvoiceIds.ToString(), 0));
                ParamList.Add(new Weldano.AmisysItem("DMFactor", 0, UOption.ToString(), 0));
                ParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ParamList.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                ParamList.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                ParamList.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                ParamList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                myfrm.ParameterList = ParamList;
                myfrm.Show();
            }
        }

        /// <summary>
        /// Prints packing slips for the ticked, visible invoices. A ticked row whose column 5 is
        /// null or "reference" stops the whole print with a message. The print-list text picks the
        /// double, triplicate or single slip report.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int intRowCount = dataGridView1.Rows.Count - 1;
            int m = 0;
            List<long> id = new List<long>();
            string Ids = "";
            for (int j = 0; j < intRowCount; j++)
            {
                long Gvid = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")
                        {
                            Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            Ids = Ids + Gvid.ToString() + ",";
                            m++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (m == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Ids = Ids.Substring(0, Ids.Length - 1);

            // The spaced heading text is passed to the report as Header.
            String invo = "P A C K I N G   S L I P";
            rptViewer myfrm = new rptViewer();
            if (cmbPrintList.Text == "Packing Slip-Double")
                myfrm.ReportName = "rptPackingSlipDouble.Rpt";
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
                myfrm.ReportName = "rptPackingSlipTriplicate.Rpt";
            else
                myfrm.ReportName = "rptPackingSlip.Rpt";

            myfrm.ReportPath = Program.oGlobal.RptPath;
            // DMFactor comes from MaxCounter1 in the ChallanList section, with "20" as the
            // default.
            string UOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
            ParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            ParamList.Add(new Weldano.AmisysItem("DMFactor", 0, UOption.ToString(), 0));

            ParamList.Add(new Weldano.AmisysItem("Header", 0, invo.ToString(), 0));
            ParamList.Add(new Weldano.AmisysItem("strIds1", 0, Ids.ToString(), 0));
            myfrm.ParameterList = ParamList;
            myfrm.Show();
        }

        /// <summary>
        /// Dispatches on the print-list text. "Invoice" and "InvoiceL" go to Print_Invoice1,
        /// "InvoiceDetail" goes to the detail report, and any other text goes to the list reports
        /// in Print_InvoiceListNew.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string strInvoiceList = this.cmbPrintList.Text;
                if (strInvoiceList == "Invoice" || strInvoiceList == "InvoiceL")
                {
                    Print_Invoice1();
                }
                else if (strInvoiceList == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    Print_InvoiceListNew();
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
        /// Prints the challan report for the ticked, visible invoices, using the same "reference"
        /// and null refusal as the packing slip. The print-list text becomes the report heading.
        /// </summary>
        public void Print_Challan()
        {
            int intRowCount = dataGridView1.Rows.Count - 1;
            int m = 0;
            List<long> id = new List<long>();
            string Ids = "";
            for (int j = 0; j < intRowCount; j++)
            {
                long Gvid = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")
                        {
                            Gvid = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            Ids = Ids + Gvid.ToString() + ",";
                            m++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }

            if (m == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Ids = Ids.Substring(0, Ids.Length - 1);

            rptViewer myfrm = new rptViewer();
            myfrm.ReportName = "rptInvoiceChallan.Rpt";
            myfrm.ReportPath = Program.oGlobal.RptPath;
            // This reads the MaxCounter key of the ChallanList section, not MaxCounter1 as the
            // packing slip does.
            string UOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
            ParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            ParamList.Add(new Weldano.AmisysItem("DMFactor", 0, UOption.ToString(), 0));

            ParamList.Add(new Weldano.AmisysItem("Header", 0, cmbPrintList.Text.ToString(), 0));
            ParamList.Add(new Weldano.AmisysItem("strIds1", 0, Ids.ToString(), 0));
            myfrm.ParameterList = ParamList;
            myfrm.Show();
        }

        /// <summary>
        /// Clears the global selected ids and stores a new, unshown instance in
        /// Program.frmZGInvoiceList. The next opening therefore starts with GvId 0 and UpdateAFlag
        /// "T", so the full setup runs.
        /// </summary>
        private void frmGInvoiceCALRIVIOList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceList = new frmGInvoiceCALRIVIOList();
        }

        /// <summary>
        /// Counts ticked rows before the totals row and returns as soon as it finds a second one.
        /// intID and intRow come from the last ticked row seen. For example, ticks on rows 2 and 5
        /// give count 2 and row 5's id. Hidden rows are counted, and with no ticks intID keeps its
        /// earlier value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int j = 0; j < intRowCount - 1; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", j].Value.ToString());
                        intSelRecs++;
                        intRow = j;

                        if (intSelRecs > 1)
                        {
                            return;
                        }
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
        /// Reads only the invoice in GvId under the saved filter and swaps it into dt. It then
        /// sorts by date and invoice number, rebinds, and recolours. GvId is still set during the
        /// recolouring, so the cursor moves to that invoice. There is no try block, so errors go to
        /// the caller's catch.
        /// </summary>
        public void Update_FillGV()
        {
            System.Data.DataTable dtUpdated = new System.Data.DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_RKTS(ref dtUpdated, ObjInvoiceFilter, GvId);
            System.Data.DataRow[] dr;
            int intIndex;
            // An empty result leaves dt's rows unchanged, but the sort and rebind below still run.
            if (dtUpdated.Rows.Count > 0)
            {
                // The invoice must already be in dt; if it is not, dr[0] throws to the caller.
                dr = dt.Select("IM_Id='" + GvId + "'");
                intIndex = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(intIndex);
                // ImportRow copies the fresh row into dt, including its values and state. The sort
                // below then moves it back to its place by date.
                dt.ImportRow(dtUpdated.Rows[0]);
            }
            DataView view = new DataView(dt);
            view.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = view.ToTable();
            this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Clicking a header re-sorts the grid. The colours and totals are then applied again to
        /// match the new row order.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            ExcelReport();
        }

        /// <summary>
        /// Asks for a file name, adds ".xls" to it (for example, "list" becomes "list.xls"), and
        /// writes tab-separated text. The first line holds the visible column headers in upper
        /// case; cell values follow for ticked rows only.
        /// </summary>
        public void ExcelReport()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                StreamWriter excelDoc = null;
                try
                {
                    SaveFileDialog savefile = new SaveFileDialog();
                    string filename = "";
                    if (savefile.ShowDialog() == DialogResult.OK)
                    {
                        filename = savefile.FileName;
                    }
                    else return;
                    excelDoc = new StreamWriter(filename + ".xls");
                    int i;
                    for (i = 0; i < dataGridView1.Columns.Count; i++)
                    {
                        if (dataGridView1.Columns[i].Visible == true)
                        { excelDoc.Write(dataGridView1.Columns[i].HeaderText.ToString().ToUpper() + "\t"); }
                    }
                    excelDoc.WriteLine();
                    int c = 0;
                    for (i = 0; i < (dataGridView1.Rows.Count); i++)
                    {
                        for (int j = 0; j < dataGridView1.Columns.Count; j++)
                        {
                            if (dataGridView1.Columns[j].Visible == true)
                            {
                                {
                                    // Only rows ticked in column 0 have their values written.
                                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                    {
                                        if (dataGridView1[j, i].Value != null)
                                        {
                                            // Null values and the text "01/01/0001" are not
                                            // written.
                                            if (dataGridView1[j, i].Value.ToString() != "01/01/0001")
                                            {
                                                // The cell value is written as plain text.
                                                excelDoc.Write(Convert.ToString(dataGridView1[j, i].Value) + "\t");
                                                c++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        excelDoc.WriteLine();
                    }
                    excelDoc.Close();
                    MessageBox.Show("Data Exported Successfully");
                }
                catch (Exception ex)
                {
                    // The writer is closed before the error is shown, so the file handle is not
                    // left open.
                    if (excelDoc != null) excelDoc.Close();
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Picks one invoice with the same rules as edit, lets the user choose files, and hands
        /// their paths to Save_Images for copying into that invoice's folder. GvId here is a local
        /// that hides the field, so this action does not trigger a refresh on activation. All
        /// errors are dropped with no message.
        /// </summary>
        private void btnAttachMent_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                long GvId = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else return;
                    }
                }
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                // A new list per click means files picked earlier are not copied again.
                listBox1 = new ListBox();
                openFileDialog1.InitialDirectory = @"d:\";
                openFileDialog1.Filter = "rcc files (*.rcc)|*.rcc|All files (*.*)|*.*";
                openFileDialog1.FilterIndex = 2;
                openFileDialog1.RestoreDirectory = true;
                openFileDialog1.Multiselect = true;
                openFileDialog1.Title = "Please Select Source File(s) for Conversion";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    String strFileName;
                    foreach (String strFileName_loopVariable in openFileDialog1.FileNames)
                    {
                        strFileName = strFileName_loopVariable;

                        Stream myStream;
                        // OpenFile opens the dialog's selected file, and the using block closes it
                        // straight away. The names themselves come from FileNames.
                        if ((myStream = openFileDialog1.OpenFile()) != null)
                        {
                            using (myStream)
                            {
                                listBox1.Items.Add(strFileName.ToString());
                            }
                        }
                    }
                }
                // This also runs after a cancelled dialog; with an empty list, Save_Images does
                // nothing.
                Save_Images(GvId.ToString());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens, through the shell, the invoice's folder under the startup path, company code,
        /// current year, Invoice and the invoice id. If the folder does not exist, it reports that
        /// no attachment was found. Errors are dropped silently.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                // A local GvId keeps the field untouched, so viewing attachments does not trigger
                // a refresh on activation.
                long GvId = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                        {
                            dataGridView1[0, j].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else return;
                    }
                }

                string strMailFileName = Application.StartupPath + "\\" + Program.oGlobal.CmpCode + "\\" + Program.CurrentYear + "\\Invoice\\" + GvId.ToString();

                if (!Directory.Exists(strMailFileName))
                {
                    MessageBox.Show("Not Found Attachment");
                    return;
                }
                else
                {
                    System.Diagnostics.Process.Start(strMailFileName);
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Copies each listed file into the invoice's folder as N.jpeg, whatever the source file
        /// type. N starts after the number of files already in the folder and skips any name in
        /// use. Trace: with 1.jpeg and 3.jpeg present, the count is 2, the first try is 3, which
        /// exists, so the file becomes 4.jpeg and the next becomes 5.jpeg.
        /// </summary>
        public void Save_Images(string Id)
        {
            try
            {
                if (listBox1.Items.Count > 0)
                {
                    string strMailFileName = Application.StartupPath + "\\" + Program.oGlobal.CmpCode + "\\" + Program.CurrentYear + "\\Invoice\\" + Id.ToString();
                    if (!Directory.Exists(strMailFileName))
                    {
                        System.IO.Directory.CreateDirectory(strMailFileName);
                    }

                    int I2 = 0;
                    string[] FilPath1 = System.IO.Directory.GetFiles(strMailFileName);
                    I2 = FilPath1.Length;
                    for (int I1 = 0; I1 < listBox1.Items.Count; I1++)
                    {
                        
                        I2++;
                        string savePath = strMailFileName + "\\" +I2.ToString() + ".jpeg";
                        while (System.IO.File.Exists(savePath))
                        {
                            I2++;
                            savePath = strMailFileName + "\\" + I2.ToString() + ".jpeg";
                        }
                        string sourcePath =listBox1.Items[I1].ToString();
                        if (System.IO.File.Exists(savePath))
                            System.IO.File.Delete(savePath);
                        System.IO.File.Copy(sourcePath, savePath, true);
                    }
                }

            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Saves a user edit in one of the four delivery columns. It reads all four of that row's
        /// values and the invoice id and sends them to Update_Invoice_FromInvoiceList. Ticks in
        /// column 0 also raise this event but match none of the four names, so they are ignored.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // blnGridChanged is false while code rebinds or writes totals, so only changes
                // made by the user after loading reach the database.
                if (blnGridChanged)
                {
                    int intColIndex = e.ColumnIndex;
                    if (dataGridView1.Columns[intColIndex].Name == "IM_DeliveryAt" || dataGridView1.Columns[intColIndex].Name == "IM_EntryDate" ||
                        dataGridView1.Columns[intColIndex].Name == "IM_DeliverdBy" || dataGridView1.Columns[intColIndex].Name == "IM_DeliverDate")
                    {
                        ABM6_Invoice.BaseInvoice objData;
                        objData = new ABM6_Invoice.BaseInvoice();
                        // An empty date cell leaves that date at the object's default value.
                        // DateTime.Parse reads the text with the machine's date settings, and text
                        // it cannot read throws into the catch.
                        if (dataGridView1["IM_DeliverDate", e.RowIndex].Value != null && dataGridView1["IM_DeliverDate", e.RowIndex].Value.ToString() != "")
                        {
                            objData.DeliverDate__IM_DeliverDate = DateTime.Parse(dataGridView1["IM_DeliverDate", e.RowIndex].Value.ToString());
                        }
                        else
                        {
                        }
                        if (dataGridView1["IM_EntryDate", e.RowIndex].Value != null && dataGridView1["IM_EntryDate", e.RowIndex].Value.ToString() != "")
                        {
                            objData.EntryDate__IM_EntryDate = DateTime.Parse(dataGridView1["IM_EntryDate", e.RowIndex].Value.ToString());
                        }
                        else
                        {
                        }
                        if (dataGridView1["IM_DeliveryAt", e.RowIndex].Value != null && dataGridView1["IM_DeliveryAt", e.RowIndex].Value.ToString() != "")
                        {
                            objData.DeliveryAt__IM_DeliveryAt = dataGridView1["IM_DeliveryAt", e.RowIndex].Value.ToString();
                        }
                        else
                        {
                            objData.DeliveryAt__IM_DeliveryAt = "";
                        }
                        if (dataGridView1["IM_DeliverdBy", e.RowIndex].Value != null && dataGridView1["IM_DeliverdBy", e.RowIndex].Value.ToString() != "")
                        {
                            objData.DeliverdBy__IM_DeliverdBy = dataGridView1["IM_DeliverdBy", e.RowIndex].Value.ToString();
                        }
                        else
                        {
                            objData.DeliverdBy__IM_DeliverdBy = "";
                        }
                        objData.Id__IM_Id = Int64.Parse(dataGridView1["IM_Id", e.RowIndex].Value.ToString());
                        Program.ObjInvoiceDL.Update_Invoice_FromInvoiceList(objData);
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

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only the "wrong type" formatting error on a null cell has ThrowException set to
            // false. The message is matched as exact text.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                Object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        /// <summary>
        /// Builds one message covering all ticked invoices, which must belong to the same customer,
        /// and opens the web send link for each of contacts 1 to 3 that is ticked and has a number.
        /// The heading is item 0 in asterisks, and the footer comes from the INI file. The result
        /// is false after a sent batch or a customer mismatch, and true when nothing is ticked or
        /// an error occurs.
        /// </summary>
        public bool sendSMS_WhatsApp(string[] SMSDescription, string[] itemType, string strFlag)
        {
            try
            {
                string msgHi = "";
                string SendMessage = "";
                bool gcheck = false;
                int rows = dataGridView1.Rows.Count;
                int selCount = 0;

                string CustId = "";
                for (int j = 0; j < rows; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        // The first ticked row sets the customer. For example, rows for customers
                        // 7, 7 and 9 stop at the third row, before any link opens.
                        if (CustId == "")
                            CustId = dataGridView1["IM_CustId", j].Value.ToString();

                        if (CustId != dataGridView1["IM_CustId", j].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return gcheck;
                        }

                        Weldano.SmsVariable clsVariable = new Weldano.SmsVariable();
                        // Invoice number, reference number and the three name columns are read
                        // only if the layout has them. The date, LR, amount and transport columns
                        // must exist.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo"))
                        {
                            clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", j].Value.ToString();
                        }

                        if (dataGridView1.Columns.Contains("IM_CustRefNo"))
                        {
                            clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", j].Value.ToString();
                        }

                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", j].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", j].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", j].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", j].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", j].Value.ToString();

                        if (dataGridView1.Columns.Contains("CustName"))
                        {
                            clsVariable.CustName = dataGridView1["CustName", j].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("SuppName"))
                        {
                            clsVariable.SuppName = dataGridView1["SuppName", j].Value.ToString();
                        }
                        if (dataGridView1.Columns.Contains("AgentName"))
                        {
                            clsVariable.AgentName = dataGridView1["AgentName", j].Value.ToString();
                        }

                        // The first description is filled for every invoice, and a second one
                        // follows when given. Each block ends with a blank line.
                        msgHi = SMSDescription[0];
                        SendMessage += Weldano.sms.Create_Message_Invoice_Whatsapp(msgHi, Program.CmpName, clsVariable);
                        SendMessage = SendMessage + Environment.NewLine + Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            msgHi = SMSDescription[1];
                            SendMessage += Weldano.sms.Create_Message_Invoice_Whatsapp(msgHi, Program.CmpName, clsVariable);
                            SendMessage = SendMessage + Environment.NewLine + Environment.NewLine;
                        }

                        selCount++;
                    }
                }
                if (selCount > 0)
                {
                    string x = "";

                    string SendHeader = "*" + itemType[0] + "*";
                    x = SendHeader + Environment.NewLine + Environment.NewLine + SendMessage;

                    // The footer from the SMS section's amicompanyfooter key: "F" gives no footer,
                    // "T" gives the company name in asterisks, and any other text appears itself
                    // in asterisks. For example, "Thanks" becomes "*Thanks*".
                    string footer = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    if (footer != "F")
                    {
                        footer = footer == "T" ? "*" + Program.CmpName + "*" : "*" + footer + "*";
                        x += footer;
                    }

                    // The whole text is escaped, so line breaks and asterisks pass through the
                    // query string.
                    x = Uri.EscapeDataString(x);

                    string Url = "";
                    int sentCount = 0;
                    // The contact numbers come from the account returned by the SMS dialog, not
                    // from the grid rows. Each contact gets its own link, with a fixed prefix
                    // added before the number.
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        Url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + x;
                        System.Diagnostics.Process.Start(Url);
                        sentCount++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        Url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + x;
                        System.Diagnostics.Process.Start(Url);
                        sentCount++;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        Url = "https://web.whatsapp.com/send/?app_absent=1&phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + x;
                        System.Diagnostics.Process.Start(Url);
                        sentCount++;
                    }
                    // When no contact qualifies, a link with no phone number is opened, so the
                    // recipient can be chosen in the browser.
                    if (sentCount == 0)
                    {
                        Url = "https://web.whatsapp.com/send/?app_absent=1&text=" + x;
                        System.Diagnostics.Process.Start(Url);
                    }
                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                return gcheck;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                return true;
            }
        }
    }
}
