/*
 * Runs a report form that lists job-work records for a chosen period, worker, finished item and
 * cleared or pending status. It colours each row by its progress and writes column totals into the
 * grid's last row. On activation, while UpdateAFlag is "T", it rebuilds the columns, seeds the
 * period from the company INI file, refills the status and print lists and loads data. After that,
 * the Filter button, Enter, or a change of worker, item or status reloads through
 * Fill_InvoiceGridView, which copies the controls into the shared InvoiceFilter and calls FillGV
 * to refill the shared table dt from JobworkDL and bind it. Grid column 0 holds the tick values
 * that the print, selection and image-copy routines read to collect IM_Id values, and most loops
 * skip the last row because it holds the totals.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using Weldano;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Invoice.DataLayer;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;

namespace ABM_6.Forms.Process
{
    public partial class frmProcess1QuavaliaReport : Form
    {
        /// <summary>
        /// Row index to reselect after the next reload; -1 means none. Get_Selected_Invoices sets
        /// it, and Set_Color_CalculateTotal reads it and resets it on its position-based path.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// When GvId is positive, Set_Color_CalculateTotal finds the row to reselect by its IM_Id
        /// instead of by the stored intRow position.
        /// </summary>
        public long InvoiceId, GvId;
        public int UpdateId;
        /// <summary>
        /// UpdateAFlag gates the full setup in the Activated handler. It starts as "T" and this
        /// class never changes it, so the setup repeats on every activation unless another class
        /// clears it.
        /// </summary>
        public string UpdateAFlag = "T", UpdateFlag;
        /// <summary>
        /// Stays "F" while the form fills its own controls, so the paid-type handler does not
        /// reload the grid on each programmatic change. It becomes "T" once setup finishes.
        /// </summary>
        private string FilterFlag = "F";
        public string DataField, DataValue, InvoiceType;
        public string Originaldup;
        public string strSDate, strEDate;
        public DateTime SDate, EDate;
        /// <summary>
        /// One filter object is reused by every reload, and Fill_InvoiceGridView overwrites each
        /// field it uses before every query.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Data-layer object built once per form instance from the company and global objects held
        /// by Program.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        private string LogMessage;
        /// <summary>
        /// Latest result table. FillGV replaces it on each call, and the totals, search and
        /// search-leave code all read from it.
        /// </summary>
        DataTable dt;
        public frmProcess1QuavaliaReport()
        {
            InitializeComponent();
        }

        public void AddColumns()
        {
            try
            {
                // Clearing first keeps repeated activations from stacking a second set of columns.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // The grid's column layout comes from AmiGridView under the same key that the
                // period settings use in the company INI file.
                AmiGridView.SetGridViewList("JobworkReportProcss1Quavalia", ref this.dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Leaving the new-row slot on keeps one extra last row in the grid.
                // Set_Color_CalculateTotal writes the column sums into that row, which is why
                // loops elsewhere stop at Rows.Count - 1.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Load only applies the theme and the user rights; data is loaded by the Activated
        /// handler.
        /// </summary>
        private void frmProcess1QuavaliaReport_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                this.CancelButton = this.btnCancel;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Runs every time the form gains focus, not only on first show, so everything inside the
        /// UpdateAFlag block reruns each time.
        /// </summary>
        private void frmProcess1QuavaliaReport_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Turned off before the controls below are repopulated, so cmbPaidType's
                // SelectedIndexChanged cannot start reloads part-way through setup.
                FilterFlag = "F";
                if (this.UpdateAFlag == "T")
                {
                    FilterFlag = "F";

                    // Enter on the form presses Filter, and Esc presses Cancel.
                    this.AcceptButton = this.btnFilter;
                    this.CancelButton = this.btnCancel;

                    AddColumns();

                    // Period mode and day offset are read from the company INI file, with defaults
                    // "D" and "0". A non-numeric PeriodDays makes Int32.Parse throw; the catch
                    // reports it and the rest of the setup is skipped.
                    string ReadPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkReportProcss1Quavalia", "Period", "D");
                    int ReadPeriodDay = Int32.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkReportProcss1Quavalia", "PeriodDays", "0"));


                    // In "M" mode both dates are seeded with today and the control ends in
                    // MONTHWISE. Any other stored value leads to date mode below.
                    if (ReadPeriod == "M")
                    {
                        this.amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        this.amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        this.amPeriod.Period = "DATEWISE";
                        this.amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        // In date mode the start is today minus PeriodDays, but never earlier than
                        // the first of the current month. On the 20th with PeriodDays 7 the start
                        // is the 13th; on the 5th with 7 it is the 1st; with 0 it is today.
                        amPeriod.Period = "DATEWISE";
                        string mm = System.DateTime.Now.Month.ToString();
                        string yy = System.DateTime.Now.Year.ToString();
                        int dd = System.DateTime.Now.Day;
                        string F_date;
                        if (dd > ReadPeriodDay)
                        {
                            F_date = (dd - ReadPeriodDay).ToString() + "/" + mm + "/" + yy;
                        }
                        else { F_date = "01/" + mm + "/" + yy; }
                        // The date string is built without zero padding, which "d/M/yyyy" accepts.
                        // InvariantCulture keeps the parse independent of the machine's date
                        // settings.
                        this.amPeriod.FromDate = DateTime.ParseExact(F_date, "d/M/yyyy", CultureInfo.InvariantCulture);
                        this.amPeriod.ToDate = System.DateTime.Now;
                    }

                    this.chkPrintPreview.Checked = true;

                    // Fill_InvoiceGridView matches these three texts literally, including the
                    // spelling "Clered", so they must be changed together.
                    cmbPaidType.Items.Clear();
                    cmbPaidType.Items.Add("----All----");
                    cmbPaidType.Items.Add("Clered");
                    cmbPaidType.Items.Add("Pending");
                    // Any SelectedIndexChanged raised by this selection is ignored because
                    // FilterFlag is still "F"; only the explicit call below loads data.
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                    Fill_InvoiceGridView(true);

                    Fill_ComboPrint();

                    // From here on, a status change reloads the grid at once.
                    FilterFlag = "T";
                }

                txtBackupLoc.Visible = true;
                pbOpen.Visible = true;
                btnCopyImage.Visible = true;
                // The image-copy folder comes from the Amisys INI file, where pbOpen_Click saves
                // it. The box is disabled, so the folder can only be set through the picker.
                txtBackupLoc.Text = INIAccess.INIRead(Program.oGlobal.AmisysIni, "Temp", "LastTempImagePath", "");
                txtBackupLoc.Enabled = false;

                // CMenuStrip is a shared object on Program.oGlobal, so it is cleared and given
                // this form's Print item each time the form becomes active.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, this.btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                this.amPeriod.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees keys before the focused control does. Esc (27) only
        /// reassigns CancelButton, and Enter (13) reloads the grid with the current filter.
        /// </summary>
        private void frmProcess1QuavaliaReport_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == char.Parse(char.ConvertFromUtf32(27)))
                {
                    this.CancelButton = this.btnCancel;
                }
                if (e.KeyChar == char.Parse(char.ConvertFromUtf32(13)))
                {
                    Fill_InvoiceGridView(true);
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// The print list holds only "Report", which is the one name btnPrint_Click dispatches on.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Report");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }

            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Copies the period, worker, item and status controls into ObjInvoiceFilter and runs
        /// FillGV. With blnflag true the grid is rebound; with false only the data layer's returned
        /// string is wanted, as in Print_PurchaseInvoiceList. Returns that string, or "" after a
        /// reported error.
        /// </summary>
        public string Fill_InvoiceGridView(bool blnflag)
        {
            try
            {
                DateTime sDate = this.amPeriod.FromDate;
                // strSDate and strEDate keep yyyy-MM-dd copies of the period in the public fields.
                strSDate = sDate.ToString("yyyy-MM-dd"); ObjInvoiceFilter.FromDate = sDate;

                DateTime eDate = this.amPeriod.ToDate;
                strEDate = eDate.ToString("yyyy-MM-dd");

                ObjInvoiceFilter.ToDate = eDate;
                ObjInvoiceFilter.CustId = alstcustomer.SelId;
                ObjInvoiceFilter.HasteId = alstItem1.SelId;

                // "----All----" becomes an empty BillType; any other item is passed through as its
                // own text.
                if (cmbPaidType.Text == "----All----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else { ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString(); }

                // DateWise receives the period control's month name, and AmiMonthId receives its
                // month id.
                ObjInvoiceFilter.DateWise = this.amPeriod.MonthName;

                ObjInvoiceFilter.AmiMonthId = this.amPeriod.MonthId;

                // Status mapping: "Clered" gives 'T', "Pending" gives 'P', and "----All----" or
                // anything else gives 'F'.
                if (cmbPaidType.Text == "Clered")
                {
                    ObjInvoiceFilter.Cleared = 'T';
                }
                else if (cmbPaidType.Text == "Pending")
                {
                    ObjInvoiceFilter.Cleared = 'P';
                }
                else
                {
                    ObjInvoiceFilter.Cleared = 'F';
                }
                // The rows are about to be replaced, so Select All is unticked to match the fresh
                // grid.
                chkSelectAll.Checked = false;

                string message = FillGV(ObjInvoiceFilter, blnflag);

                return message;
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); return ""; }
        }

        /// <summary>
        /// dt is recreated and then filled by reference by ReadAll_JobReport_Process1_Quavalia,
        /// whose returned string is passed back unchanged. The table is bound, coloured and
        /// totalled only when blnflag is true.
        /// </summary>
        public string FillGV(InvoiceFilter ObjInvoiceFilter, bool blnflag)
        {
            try
            {
                dt = new DataTable();

                string message = "";

                message = ObjJobworkDL.ReadAll_JobReport_Process1_Quavalia(ref dt, ObjInvoiceFilter, blnflag);

                if (blnflag)
                {
                    this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                    this.dataGridView1.DataSource = dt;
                    // Colouring and totals must follow the binding, because they address the grid
                    // rows the binding creates.
                    Set_Color_CalculateTotal();
                }
                return message;
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); return ""; }
        }

        /// <summary>
        /// Only column 0 becomes editable, and not on the last (totals) row; entering any other
        /// cell makes the grid read-only again. With 11 rows, entering column 0 of row 10 keeps it
        /// read-only. The local intRow hides the field of the same name, so the field is untouched
        /// here.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int intRowCnt = dataGridView1.Rows.Count;
                int intColumn = e.ColumnIndex;
                int intRow = e.RowIndex;

                if (intColumn == 0 && intRow != (intRowCnt - 1))
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Reloads unconditionally, unlike the paid-type handler, which waits for FilterFlag.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InvoiceGridView(true);
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Reloads only once FilterFlag is "T", so it is quiet during the Activated setup.
        /// </summary>
        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView(true);
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Writes 1 or 0 into column 0 of every row except the last (totals) row. Rows hidden by a
        /// search are ticked as well; the print and copy routines skip hidden rows themselves.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            if (chkSelectAll.Checked == true)
            {
                int rowcnt = dataGridView1.Rows.Count;
                for (int i = 0; i < rowcnt - 1; i++)
                {
                    dataGridView1[0, i].Value = 1;
                }
            }
            else if (chkSelectAll.Checked == false)
            {
                int rowcnt = dataGridView1.Rows.Count;
                for (int i = 0; i < rowcnt - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
        }

        /// <summary>
        /// Turns Enter into Tab so that focus moves to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == char.Parse(char.ConvertFromUtf32(13)))
                {
                    SendKeys.Send("{TAB}"); ;
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Opens the shared list picker on keyword group 2 under the title City. A letter key A to
        /// Z (key values 65 to 90) pre-fills the picker's input with that letter, and focus tabs
        /// onward after the dialog closes.
        /// </summary>
        private void txtCity_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                AmisysItem itemsel;
                ABM_6.MDI.frmList objfrm = new ABM_6.MDI.frmList();
                objfrm.strKeyCode = "City"; objfrm.Text = "City"; objfrm.intKeyNo = 2;
                if (((int)e.KeyValue >= 65) && ((int)e.KeyValue <= 90))
                {
                    objfrm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> myItems = new List<Keyword>();
                myItems = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> listItems = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem made of its value and its group number.
                for (int i = 0; i < myItems.Count; i++) { listItems.Add(new AmisysItem(myItems[i].KeyValue__Z_KeyValue, myItems[i].GrpNo__Z_GrpNo)); }
                objfrm.Myitems = listItems;
                // The picker is placed relative to gbWork at a fixed 300 by 350 size.
                objfrm.X_Axis = this.gbWork.Location.X + 260;
                objfrm.Y_Axis = this.gbWork.Location.Y;
                objfrm.W_Width = 300;
                objfrm.H_Height = 350;
                objfrm.ShowDialog();
                itemsel = objfrm.SelItem;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Reloads the grid on every text change.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView(true);
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Reloads only after setup has set FilterFlag to "T".
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView(true);
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Reloads the grid on every text change.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView(true);
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Accepts the digits 0 to 9 and Backspace (8); any other key is swallowed by setting
        /// Handled to true.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < char.Parse("0") || e.KeyChar > char.Parse("9")) && e.KeyChar != char.Parse(char.ConvertFromUtf32(8)))
                { e.Handled = true; }
                else
                { e.Handled = false; }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// When the search box is left empty, the placeholder is written first so that the
        /// TextChanged it fires skips searching. The grid is then rebound to a plain view over dt,
        /// showing every row again.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);

                    this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                    this.dataGridView1.DataSource = dv;
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Searches through AmiGridView.Serch_New on every edit, except when the text is the
        /// placeholder written by txtSerch_Leave.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Colours each data row, writes the sums into the last row, styles that row and may
        /// restore the current row. The empty catch swallows every exception, so a missing column
        /// or null cell stops the work part-way with no message.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    double Pcs = Convert.ToDouble(dataGridView1["FPcs", i].Value.ToString());
                    // Colour rule: Pending of 0 gives green and sets IM_Cleared to "T"; otherwise
                    // any RcvdPcs above 0 gives blue; otherwise pink. A row with Pending 0 is
                    // green even when RcvdPcs is 0.
                    if (Convert.ToDouble(dataGridView1["Pending", i].Value.ToString()) == Convert.ToDouble(0))
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                        dataGridView1["IM_Cleared", i].Value = "T";
                    }
                    else if (Convert.ToDouble(dataGridView1["RcvdPcs", i].Value.ToString()) > Convert.ToDouble(0))
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                    }
                }

                // Compute returns DBNull for a table with no rows, and its string is "", so each
                // sum is written only when there is data. JobMtrs values of 10, 20 and 5 put 35
                // into the totals row.
                if (dt.Compute("Sum(JobMtrs)", "") != null && dt.Compute("Sum(JobMtrs)", "").ToString() != "")
                { dataGridView1["JobMtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(JobMtrs)", ""); }

                if (dt.Compute("Sum(FPcs)", "") != null && dt.Compute("Sum(FPcs)", "").ToString() != "")
                { dataGridView1["FPcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(FPcs)", ""); }

                if (dt.Compute("Sum(Pending)", "") != null && dt.Compute("Sum(Pending)", "").ToString() != "")
                { dataGridView1["Pending", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pending)", ""); }

                if (dt.Compute("Sum(RcvdPcs)", "") != null && dt.Compute("Sum(RcvdPcs)", "").ToString() != "")
                { dataGridView1["RcvdPcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdPcs)", ""); }

                if (dt.Compute("Sum(NetRCVD)", "") != null && dt.Compute("Sum(NetRCVD)", "").ToString() != "")
                { dataGridView1["NetRCVD", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(NetRCVD)", ""); }

                if (dt.Compute("Sum(DamagePcs)", "") != null && dt.Compute("Sum(DamagePcs)", "").ToString() != "")
                { dataGridView1["DamagePcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(DamagePcs)", ""); }


                dataGridView1.Focus();
                // The totals row takes the program-wide last-row colours.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Runs only when intRow is above 0, so a remembered row 0 is not reselected. With
                // GvId set, the row is found by IM_Id in dt and its table index is used in the
                // grid, which requires the id to exist and the grid order to match dt's row order.
                if (intRow > 0)
                {
                    if (this.GvId > 0)
                    {
                        DataRow[] mailRaws = dt.Select("IM_Id = " + this.GvId.ToString());
                        intRow = dt.Rows.IndexOf(mailRaws[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // The position-based path clears intRow afterwards; the GvId path leaves
                        // it set.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow]; intRow = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Dispatches on the print list text, and only "Report" maps to a routine. The context-menu
        /// Print item added on activation also comes here.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            string ReportName = this.cmbPrintList.Text.ToString();

            if (ReportName == "Report")
            {
                this.Print_PurchaseInvoiceList();
            }
        }

        /// <summary>
        /// Collects the IM_Id of each ticked, visible data row into a comma list such as "12,15"
        /// and opens rptJobOut1 with it. When no row qualifies, a message is shown instead.
        /// </summary>
        public void Print_JobOut()
        {
            int dataRows = (dataGridView1.Rows.Count - 1); int intSelRows = 0;
            List<Int64> lstid = new List<Int64>();

            string strIds = ""; Int64 intID;

            for (int i = 0; i < dataRows; i++)
            {
                intID = 0;
                // Column 0 holds the tick, and Convert.ToBoolean treats the 1 written by Select
                // All as true.
                if (Convert.ToBoolean(this.dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        intID = Int64.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                        strIds = strIds + intID.ToString() + ",";
                        intSelRows = intSelRows + 1;
                    }
                }
            }
            if (intSelRows == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Drops the trailing comma left by the loop.
                if (strIds.Length > 0)
                    strIds = strIds.Substring(0, strIds.Length - 1);

                string Header1 = "N";
                if (chkWithAddress.Checked == true)
                {
                    Header1 = "Y";
                }
                else
                {
                    Header1 = "N";
                }

                ABM_6.Reports.Master.rptViewer objReports = new ABM_6.Reports.Master.rptViewer();
                objReports.ReportName = "rptJobOut1.Rpt";
                // rptJobOrder is chosen only when the print list reads "PurchaseOrder".
                if (cmbPrintList.Text == "PurchaseOrder")
                {
                    objReports.ReportName = "rptJobOrder.Rpt";
                }
                objReports.ReportPath = Program.oGlobal.RptPath;

                // With Preview unticked, DirectPrint "T" sends the report straight to the printer.
                if (chkPrintPreview.Checked != true)
                {
                    objReports.DirectPrint = "T";
                }
                // DMFactor comes from the MaxCounter1 key of a different INI section,
                // "JobworkOutProcss1GSMList", and defaults to "20".
                string MaxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutProcss1GSMList", "MaxCounter1", "20");

                List<AmisysItem> Param = new List<AmisysItem>();
                Param.Add(new AmisysItem("HeaderVisible", 0, Header1, 0));
                Param.Add(new AmisysItem("strIds1", 0, strIds, 0));
                Param.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
                Param.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                objReports.ParameterList = Param;
                objReports.Show();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView(true);
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Rebuilds the filter from the current controls without rebinding the grid. It then passes
        /// the data layer's returned string to rptJobOutReport as StrSql, so this report depends on
        /// the filter controls rather than on the ticked rows.
        /// </summary>
        public void Print_PurchaseInvoiceList()
        {
            try
            {
                string strSql = Fill_InvoiceGridView(false);

                string Header1 = "N";
                if (chkWithAddress.Checked == true)
                {
                    Header1 = "Y";
                }
                else
                {
                    Header1 = "N";
                }

                ABM_6.Reports.Master.rptViewer objReports = new ABM_6.Reports.Master.rptViewer();
                objReports.ReportName = "rptJobOutReport.Rpt";
                objReports.ReportPath = Program.oGlobal.RptPath;

                if (chkPrintPreview.Checked != true)
                {
                    objReports.DirectPrint = "T";
                }

                List<AmisysItem> Param = new List<AmisysItem>();
                Param.Add(new AmisysItem("HeaderVisible", 0, Header1, 0));
                Param.Add(new AmisysItem("StrSql", 0, strSql, 0));

                objReports.ParameterList = Param;
                objReports.Show();
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Makes two passes over the ticked, visible rows. The first cancels the whole print if any
        /// of them has IM_CustRefNo equal to "reference"; the second builds the id list for
        /// rptPurchaseDetailsList. The period goes out as a "From : … To : …" header, and all ticks
        /// are cleared after the report opens.
        /// </summary>
        public void Print_PurchaseListdetail()
        {
            try
            {
                string strIds1 = "";int Rowcount = dataGridView1.Rows.Count - 1;

                for (int i = 0; i < Rowcount; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // The null check comes before ToString, so rows with no reference
                            // value pass.
                            if (dataGridView1["IM_CustRefNo", i].Value != null)
                            {
                                if (dataGridView1["IM_CustRefNo", i].Value.ToString() == "reference")
                                {
                                    MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                        }
                    }
                }


                DateTime FDate = this.amPeriod.FromDate;
                DateTime TDate = this.amPeriod.ToDate;

                int IntSelRow = 0;
                // Sized to the data-row count, giving one slot per possible selected row.
                Int64[] intArrayId = new Int64[Rowcount];

                // This loop covers every grid row, including the last one.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, i].Value))
                    {
                        Int64 intId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intId = Int64.Parse(this.dataGridView1["IM_Id", i].Value.ToString());
                            strIds1 = strIds1 + intId.ToString() + ",";
                            intArrayId[IntSelRow] = intId;
                            IntSelRow = IntSelRow + 1;
                        }
                    }
                }

                if (IntSelRow <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (strIds1.Length > 0)
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                string Header1 = "Y";
                if (chkWithAddress.Checked == true)
                {
                    Header1 = "Y";
                }
                else
                {
                    Header1 = "N";
                }

                ABM_6.Reports.Master.rptViewer objReports = new ABM_6.Reports.Master.rptViewer();
                objReports.ReportName = "rptPurchaseDetailsList.rpt";
                // ToShortDateString formats the header dates in the current culture.
                string values = "From :  " + FDate.ToShortDateString() + "   To :  " + TDate.ToShortDateString();

                objReports.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> Param = new List<AmisysItem>();
                Param.Add(new AmisysItem("HeaderVisible", 0, Header1, 0));
                Param.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                Param.Add(new AmisysItem("OrderBy", 0, "D", 0));
                Param.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                Param.Add(new AmisysItem("Header", 0, values, 0));

                objReports.ParameterList = Param;
                objReports.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Counts ticked data rows without checking visibility and stops once a second one is
        /// found, so intSelRecs ends at 0, 1 or 2 and callers can test for exactly one. intID and
        /// the intRow field then hold the id and index of the last row counted, which
        /// Set_Color_CalculateTotal later reselects. intID is left unchanged when nothing is
        /// ticked.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int RowCount = this.dataGridView1.Rows.Count; intSelRecs = 0;
                for (int Rwocnt = 0; Rwocnt < (RowCount - 1); Rwocnt++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, Rwocnt].Value) == true)
                    {
                        intID = Int64.Parse(this.dataGridView1["IM_Id", Rwocnt].Value.ToString());
                        intSelRecs = intSelRecs + 1; intRow = Rwocnt;
                        if (intSelRecs > 1)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Works like the payment-days key filter, but also lets '.' through.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < char.Parse("0") || e.KeyChar > char.Parse("9")) && e.KeyChar != char.Parse(char.ConvertFromUtf32(8))
                    && e.KeyChar != char.Parse("."))
                { e.Handled = true; }
                else
                { e.Handled = false; }
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Builds a comma list of IM_Id for every ticked, visible row and puts the count in
        /// intSelRecs. Returns "" when none qualify and null after a reported error.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int RowCount = this.dataGridView1.Rows.Count;
                string strIds = "";
                intSelRecs = 0;

                // Unlike the other overload, this scan includes the last grid row.
                for (int Rwocnt = 0; Rwocnt < RowCount; Rwocnt++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, Rwocnt].Value) == true)
                    {
                        Int64 intId = 0;
                        if (dataGridView1.Rows[Rwocnt].Visible == true)
                        {
                            intId = Int64.Parse(this.dataGridView1["IM_Id", Rwocnt].Value.ToString());
                            strIds = strIds + intId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); return null; }
        }

        /// <summary>
        /// Builds the same id list for ticked rows, visible or not. Result is only ever set to
        /// true, when a ticked row has a non-zero PendingAmt or its AgentName cell is Green or
        /// YellowGreen, so the caller must set it to false beforehand. The grid must contain
        /// PendingAmt and AgentName columns.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int RowCount = this.dataGridView1.Rows.Count;
                string strIds = "";
                intSelRecs = 0;

                for (int Rwocnt = 0; Rwocnt < RowCount; Rwocnt++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, Rwocnt].Value) == true)
                    {
                        Int64 intId = 0;

                        if (Convert.ToDouble(this.dataGridView1["PendingAmt", Rwocnt].Value.ToString()) != Convert.ToDouble(0))
                        {
                            Result = true;
                        }
                        else if ((this.dataGridView1.Rows[Rwocnt].Cells["AgentName"].Style.BackColor == System.Drawing.Color.Green || this.dataGridView1.Rows[Rwocnt].Cells["AgentName"].Style.BackColor == System.Drawing.Color.YellowGreen))
                        {
                            Result = true;
                        }
                        intId = Int64.Parse(this.dataGridView1["IM_Id", Rwocnt].Value.ToString());
                        strIds = strIds + intId.ToString() + ",";
                        intSelRecs = intSelRecs + 1;


                    }
                }
                if (intSelRecs > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                }
                return strIds;
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); return null; }
        }

        /// <summary>
        /// Header clicks reapply the colours and totals, because they are stored on grid rows
        /// rather than in the data.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Places the worker popup relative to gbWork and limits it to the two group numbers from
        /// oGlobal, joined by a comma.
        /// </summary>
        private void alstcustomer_ShowList()
        {
            alstcustomer.X_Axis = this.gbWork.Location.X + 400;
            alstcustomer.Y_Axis = this.gbWork.Location.Y + 110;
            alstcustomer.objCmp = Program.MyCmp2; alstcustomer.W_Width = 420; alstcustomer.H_Height = 350;
            alstcustomer.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString()+","+Program.oGlobal.GrpWorker.ToString();
        }
        /// <summary>
        /// Picking a worker reloads at once, with no FilterFlag check.
        /// </summary>
        private void alstcustomer_SelIndexChanged()
        {
            Fill_InvoiceGridView(true);
        }

        /// <summary>
        /// SearchFlag receives the INI text exactly as read, "false" by default.
        /// </summary>
        private void alstItem1_ShowList()
        {
            alstItem1.X_Axis = this.gbWork.Location.X + 380;
            alstItem1.Y_Axis = this.gbWork.Location.Y + 140;
            alstItem1.objCmp = Program.MyCmp2;
            alstItem1.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }
        /// <summary>
        /// Clears the global selection ids and replaces the form reference in Program with a new
        /// instance, because a modeless form is disposed once it is closed.
        /// </summary>
        private void frmProcess1QuavaliaReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            Program.frmZDifferenceReprot = new frmProcess1QuavaliaReport();
        }

        /// <summary>
        /// With no folder saved, a folder picker sets one, adds a trailing backslash so file names
        /// can be appended directly, and stores it in the Amisys INI file. With a folder already
        /// set, the click opens that folder in the shell instead.
        /// </summary>
        private void pbOpen_Click(object sender, EventArgs e)
        {
            if (txtBackupLoc.Text == "")
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    txtBackupLoc.Text = fbd.SelectedPath + "\\";
                    INIAccess.INIWrite(Program.oGlobal.AmisysIni, "Temp", "LastTempImagePath", txtBackupLoc.Text);
                }
            }
            else
            {
                System.Diagnostics.Process.Start(txtBackupLoc.Text);
            }
        }

        /// <summary>
        /// Copies item pictures for the ticked, visible data rows into the chosen folder. The
        /// selection dialog returns a list of image numbers; for each row code (IM_HasteId), "1"
        /// maps to Code.jpeg and any other n to Code_n.jpeg. Code 457 with "1" and "3" copies
        /// 457.jpeg and 457_3.jpeg. Missing sources are skipped, existing targets are overwritten,
        /// and "Done" appears either way.
        /// </summary>
        private void btnCopyImage_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtBackupLoc.Text.Length == 0)
                {
                    MessageBox.Show("Select Path ");
                    pbOpen.Focus();
                    return;
                }

                ABM_6.Forms.Selection.frmSelectionOption frm = new ABM_6.Forms.Selection.frmSelectionOption();
                frm.ShowDialog();
                List<string> myItems = new List<string>();
                myItems = frm.lststr;
                // A "Cancel" status ends the handler without copying anything.
                string strFlag = frm.SelectedStatusFlag;
                if (strFlag == "Cancel")
                {
                    return;
                }

                string sourceimg = "";
                string destinationimg = "";
                for (int Rwocnt = 0; Rwocnt < this.dataGridView1.Rows.Count - 1; Rwocnt++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, Rwocnt].Value) == true)
                    {
                        Int64 intId = 0;

                        if (dataGridView1.Rows[Rwocnt].Visible == true)
                        {
                            string Code = dataGridView1["IM_HasteId", Rwocnt].Value.ToString();
                            string imgname = dataGridView1["ImageName", Rwocnt].Value.ToString();
                            // The source folder is ItemImagesPath plus the company code, or
                            // ItemImagesPath alone when SaveMessgeItemFlag is "Y", followed by
                            // "\Item\".
                            string InPath = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                            if (Program.oGlobal.SaveMessgeItemFlag == "Y")
                            { InPath = Program.oGlobal.ItemImagesPath ; }
                            InPath = InPath + "\\Item\\";
                            for (int i = 0; i < myItems.Count; i++)
                            {
                                string path = ""; string item = myItems[i].ToString();
                                if (item == "1")
                                { path = Code; }
                                else { path = Code + "_" + item; }
                                sourceimg = InPath + path + ".jpeg";
                                // pbOpen_Click stores the folder with a trailing backslash, so the
                                // file name is appended directly.
                                destinationimg = txtBackupLoc.Text + path + ".jpeg";
                                if (System.IO.File.Exists(sourceimg))
                                {
                                    System.IO.File.Copy(sourceimg, destinationimg, true);
                                }
                            }
                        }
                    }
                }
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            { LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Picking a finished item reloads the grid at once.
        /// </summary>
        private void alstItem1_SelIndexChanged()
        {
            Fill_InvoiceGridView(true);
        }

    }
}
