/*
 * Shows a report of item lines per customer or supplier for a period and prints it through a
 * Crystal report viewer. Each time the form is activated it rebuilds the grid columns, resets the
 * filters and period from the company INI file, and loads data with FillGV, which passes the
 * filter values to CustomerWilseItemDL and binds the returned table. Set_Color_CalculateTotal then
 * sums the rows into the grid's last row, adding or subtracting each row by its "Sign" column.
 * Printing goes through btnPrint_Click, which picks one of two hidden print handlers from
 * cmbPrintList. Each print handler replaces this machine's rows in the report ledger table with
 * the grid rows and opens the viewer keyed by MacId.
 */
#region "IMPORTS"
using ObbeNix;
using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;
using Weldano;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using System.Reflection;
using ABM_6.Properties;
using ABM_6.Reports.Master;
using ABM6_Voucher.Defination;
#endregion

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmCustomerWiseItems : Form
    {
        #region "Local Variables"
        /// <summary>
        /// Holds the text of the most recent error; each catch block overwrites it before showing
        /// and logging it.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Gate for the handlers that reload on a filter change: only "T" lets
        /// alstCust_SelIndexChanged and chkSelectAll_CheckedChanged call FillGV. Activated sets it
        /// to "F" while it resets controls, so those resets do not each trigger a load.
        /// </summary>
        public string FilterFlag = "F";
        public DateTime strSDate;
        public DateTime strEDate;
        /// <summary>
        /// Both data-layer objects are built at field initialisation with the program-wide company
        /// and global objects, so Program.MyCmp2 and Program.oGlobal must be ready before the form
        /// is constructed.
        /// </summary>
        CustomerWilseItemDL ObjCWIDL = new CustomerWilseItemDL(Program.MyCmp2, Program.oGlobal);
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Replaced with a new table on every FillGV call and then bound as the grid's DataSource.
        /// </summary>
        DataTable dt = new DataTable();
        #endregion

        #region "Constructors and Destructors"

        public frmCustomerWiseItems()
        {
            InitializeComponent();
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Runs once when the form first loads; the per-visit setup is in
        /// frmCustomerWiseItems_Activated.
        /// </summary>
        private void frmCustomerWiseItems_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the "DBCustomerWiseitemsReport" list definition. The
        /// totals and print code read cells by column name (Qty, Mtrs, SubTotal, Sign, IM_CustId,
        /// ItemName and others), so this definition must supply every one of them or those lookups
        /// throw.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                AmiGridView.SetGridViewList("DBCustomerWiseitemsReport", ref this.dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With automatic column generation off, binding the DataTable adds no columns of
                // its own; only the columns set up above appear.
                dataGridView1.AutoGenerateColumns = false;
                // Keeps the empty new row at the bottom of the grid; Set_Color_CalculateTotal
                // writes the totals into that row, and both print loops stop one row short of it.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gathers the filter values from the controls into a Filter object, asks the data layer to
        /// fill a fresh table, binds it and recomputes the totals row. An unselected customer, item
        /// or haste list has SelId 0, which is passed through as 0.
        /// </summary>
        public void FillGV()
        {
            try
            {
                dt = new DataTable();
                // ReturnFlag is built as a quoted, comma-separated list: "'F'" when the checkbox
                // is clear; when it is ticked, "'SR'" for Customer and "'PR','JR'" for any other
                // type text.
                string Flagstr = "'F'";

                Filter objSchema = new Filter();
                if (chkSelectAll.Checked == true)
                {
                    if (cmbType.Text == "Customer")
                    {
                        Flagstr = "'SR'";
                    }
                    else
                    {
                         Flagstr = "'PR','JR'";
                    }
                }

                objSchema.FromDate = amPeriod.FromDate;
                objSchema.ToDate = amPeriod.ToDate;
                objSchema.HasteId = System.Convert.ToInt64(alstHaste.SelId);
                objSchema.Type = cmbType.Text;
                objSchema.CustId = System.Convert.ToInt64(alstCust.SelId);
                objSchema.ItemId = System.Convert.ToInt64(alstItem.SelId);
                objSchema.ReturnFlag = Flagstr;


                ObjCWIDL.ReadAll_DataTable(objSchema, ref dt);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // Must run after the DataSource is set, since it reads the newly bound rows and
                // writes into the last one.
                Set_Color_CalculateTotal();
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // For changing Color...
        public void Set_Color_CalculateTotal() // Sets the color of the total row & calculates totals
        {
            try
            {
                // Loops over every row but the last, then writes the signed sums of Qty, Mtrs and
                // SubTotal into the last row and colours it. Example: rows with Sign "+" Qty 5 and
                // Sign "-" Qty 2 give a total Qty of 3. With no data rows the loop does not run
                // and zeros are written.
                double TotalQty = 0; double TotalMtrs = 0; double SubTotal = 0;

                for (int x = 0; x < dataGridView1.Rows.Count - 1; x++)
                {
                    double _Qty = 0; double _Mtrs = 0; double _SubTotal = 0;
                    
                    // A null or empty cell counts as zero; any other conversion error is
                    // reported by the catch below.
                    _SubTotal = CellToDouble(dataGridView1["SubTotal", x].Value);
                    _Qty = CellToDouble(dataGridView1["Qty", x].Value);
                    _Mtrs = CellToDouble(dataGridView1["Mtrs", x].Value);

                    // Only an exact "-" subtracts; a blank, null or any other sign value adds.
                    if (Convert.ToString(dataGridView1["Sign", x].Value) == "-")
                    {
                        TotalMtrs -= _Mtrs;
                        TotalQty -=  _Qty;
                        SubTotal -= _SubTotal;
                    }
                    else
                    {
                        TotalMtrs += _Mtrs;
                        TotalQty += _Qty;
                        SubTotal += _SubTotal;
                    }
                }

                dataGridView1["Qty", dataGridView1.Rows.Count - 1].Value = TotalQty;
                dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = TotalMtrs;
                dataGridView1["SubTotal", dataGridView1.Rows.Count - 1].Value = SubTotal;
                dataGridView1.Rows[dataGridView1.Rows.Count-1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                    + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static double CellToDouble(object value)
        {
            if (value == null || value == DBNull.Value || value.ToString().Trim() == "")
                return 0;
            return Convert.ToDouble(value.ToString());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Activated fires every time the form gains focus, so returning to the form resets the
        /// filters, the period and the context menu and reloads the grid each time.
        /// </summary>
        private void frmCustomerWiseItems_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                FilterFlag = "F";
                AddColumns();
                //---------------------FOR THEME------------------
                AmiTheme2016.ApplyTheme(this);
                // Clearing the form's controls happens before the list selections and combo items
                // below are set, so those values are not wiped afterwards.
                AmiTheme2016.ClearFormControls(this);
                //-----------------------------------------------
                alstCust.SelId = 0;
                alstCust.SelText = "";
                alstItem.SelId = 0;
                alstItem.SelText = "";

                // Setting cmbType.Text below raises cmbType_SelectedIndexChanged, which clears the
                // customer selection; FilterFlag is still "F", so the gated handlers do not reload
                // here.
                cmbType.Items.Clear();
                this.CancelButton = btnCancel;
                cmbType.Items.Add("Customer");
                cmbType.Items.Add("Suppliers");
                cmbType.Text = cmbType.Items[0].ToString();
                chkSelectAll.Checked = false;
                // From here on, a change to the customer list or the checkbox reloads the grid.
                FilterFlag = "T";
                Fill_ComboPrint();
                string Period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBCustomerWiseitemsReport", "Period", "D");
                // PeriodDays defaults to 7; a value in the INI file that is not an integer throws
                // here, and the catch then skips the rest of the setup, including FillGV.
                int PeriodDays = Int32.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBCustomerWiseitemsReport", "PeriodDays","7"));
                if (Period == "M")
                {
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;
                    amPeriod.Period = "DATEWISE";
                    // The period control ends in MONTHWISE mode with the program's financial dates
                    // and the "All" month text.
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";
                }
                else
                {
                    amPeriod.Period = "DATEWISE";
                    string Mn = DateTime.Now.Month.ToString();
                    string Yr = DateTime.Now.Year.ToString();
                    int crdate = DateTime.Now.Day;
                    
                    string dt;
                    // Starts the range PeriodDays before today within the current month, or on the
                    // 1st if that would go back past it. With PeriodDays 7: on day 20 the start is
                    // day 13; on day 5 the start is day 1.
                    if (crdate > PeriodDays)
                        dt = (crdate - PeriodDays) + "/" + Mn + "/" + Yr;
                    else
                        dt = "01" + "/" + Mn + "/" + Yr;

                    // The string is built day/month/year and parsed with that exact format, so
                    // the parse does not depend on the machine's date format.
                    amPeriod.FromDate = DateTime.ParseExact(dt, "d/M/yyyy", CultureInfo.InvariantCulture);
                    amPeriod.ToDate = DateTime.Now;
                }

                FillGV();
                // The shared context menu is cleared and refilled with a single Print entry, so
                // any items another form left in it are dropped.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrint_Click));

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                cmbType.Focus();

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter anywhere on the form reloads the grid; KeyPreview is on, so the form sees the key
        /// before the focused control does.
        /// </summary>
        private void frmCustomerWiseItems_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Return))
                {
                    FillGV();
                }
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Escape closes the form; CancelButton is also set to btnCancel in Activated.
        /// </summary>
        private void frmCustomerWiseItems_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Handles_Controls"

        /// <summary>
        /// Sets up the customer list popup just before it is shown: its position relative to
        /// gbWork, its size, its INI section and which account group it lists. "Customer" maps to
        /// the customer group, "Suppliers" to the supplier group, and any other type text to the
        /// worker group.
        /// </summary>
        private void alstCust_ShowList()
        {
            try
            {
                alstCust.X_Axis = gbWork.Location.X + 525;
                alstCust.Y_Axis = gbWork.Location.Y + 90;
                alstCust.objCmp = Program.MyCmp2;
                alstCust.W_Width = 420;
                alstCust.H_Height = 350;
                alstCust.strSectionName = "UserAccountList12";

                if (cmbType.Text.ToString() == "Customer")
                {
                    alstCust.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbType.Text.ToString() == "Suppliers")
                {
                    alstCust.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else
                {
                    alstCust.GrpNo = Program.oGlobal.GrpWorker.ToString();
                }
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads only once Activated has finished resetting controls (FilterFlag "T").
        /// </summary>
        private void alstCust_SelIndexChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        #endregion"Handles_Controls"

        /// <summary>
        /// Changing between Customer and Suppliers clears the chosen account, since an account from
        /// one group is not offered under the other.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstCust.SelText = "";
                alstCust.SelId = 0;
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the customer-wise print: it requires a chosen customer, deletes this machine's
        /// earlier report ledger rows, copies every grid row except the last (totals) row into
        /// RptLedger records, saves them and opens the viewer. The button itself is hidden, so it
        /// is reached through btnPrint_Click.
        /// </summary>
        private void btnPrintCustomer_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstCust.SelText == "")
                {
                    MessageBox.Show("Select any Customer...First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    alstCust.Focus();
                    return;
                }

                // Rows are keyed by the machine's MacId, so clearing first leaves only this run's
                // rows for the viewer, which receives the same MacId as its parameter.
                int lastrow = ObjLedgerDL.Delete_rpt_ledgerList(Program.oGlobal.MacId);

                List<RptLedger> Rptlst = new List<RptLedger>();

                int GVcount = dataGridView1.Rows.Count;

                for (int i = 0; i < GVcount - 1; i++)
                {
                    RptLedger _rptLedger = new RptLedger();

                    //HEADER DETAILS
                    if (amPeriod.Period == "MONTHWISE" && amPeriod.Month.ToString() == "0")
                    {
                        _rptLedger.FromDate__L_FromDate = "Year :  ";
                        _rptLedger.Month__L_Month = (DateTime.Now.Year.ToString());
                        _rptLedger.Extra3__L_Extra3 = _rptLedger.FromDate__L_FromDate + Program.CurrentYear.ToString();
                    }
                    else
                    {
                        _rptLedger.FromDate__L_FromDate = "Month :";
                        _rptLedger.Month__L_Month = amPeriod.MonthName.ToString();
                        _rptLedger.Extra3__L_Extra3 = _rptLedger.FromDate__L_FromDate + _rptLedger.Month__L_Month;
                    }

                    if (amPeriod.Period == "DATEWISE")
                    {
                        _rptLedger.Year__L_Year = "From :";
                        _rptLedger.Month__L_Month = "-  To :";
                        _rptLedger.FromDate__L_FromDate = amPeriod.FromDate.ToShortDateString();
                        _rptLedger.Todate__L_Todate = amPeriod.ToDate.ToShortDateString();
                        _rptLedger.Extra3__L_Extra3 = _rptLedger.Year__L_Year + _rptLedger.Month__L_Month + _rptLedger.FromDate__L_FromDate + "- " + _rptLedger.Todate__L_Todate;

                    }

                    // Id numbers the records from 1 in grid order.
                    _rptLedger.MacId__L_MacId = Program.oGlobal.MacId;
                    _rptLedger.Id__L_Id = i + 1;
                    _rptLedger.Extra2__L_Extra2 = "Y";
                    _rptLedger.Extra__L_Extra = "Items";
                    _rptLedger.Extra1__L_Extra1 = "Customer wise items";
                    // The ledger fields are reused for report data: AccId/AccName hold the
                    // customer, Particulars the item name, CreditAmt the Qty, ClosingDrBal the
                    // Mtrs, DebitAmt the rate, GrandTotal the SubTotal, RefNo the IM_LRNo value
                    // and Narration the Haste value. Unlike the totals pass, these conversions do
                    // not treat null or blank cells as 0; a failing cell sends control to the
                    // catch before SaveIntoRptLedger runs, after the earlier rows have already
                    // been deleted.
                    _rptLedger.AccId__L_AccId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                    _rptLedger.AccName__L_AccName = dataGridView1["AccName", i].Value.ToString();
                    _rptLedger.Date__L_Date = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                    _rptLedger.VchNo__L_VchNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                    _rptLedger.Particulars__L_Particulars = dataGridView1["ItemName", i].Value.ToString();
                    _rptLedger.CreditAmt__L_CreditAmt = Convert.ToDouble(dataGridView1["Qty", i].Value.ToString());
                    _rptLedger.ClosingDrBal__L_ClosingDrBal = Convert.ToDouble(dataGridView1["Mtrs", i].Value.ToString());
                    _rptLedger.DebitAmt__L_DebitAmt = Convert.ToDouble(dataGridView1["IT_Rate", i].Value.ToString());
                    _rptLedger.GrandTotal__L_GrandTotal = Convert.ToDouble(dataGridView1["SubTotal", i].Value.ToString());
                    _rptLedger.RefNo__L_RefNo = dataGridView1["IM_LRNo", i].Value.ToString();
                    _rptLedger.Narration__L_Narration = (dataGridView1["Haste", i].Value.ToString());

                    Rptlst.Add(_rptLedger);
                }

                ObjLedgerDL.SaveIntoRptLedger(Rptlst);

                string ReportName;
                ReportName = "CustomerWiseitems.rpt";

                rptViewerCustomer rptview = new rptViewerCustomer();
                rptview.ReportName = ReportName.ToString();
                rptview.ReportPath = Program.oGlobal.RptPath;
                rptview.ParameterFieldCount = 3;
                // The viewer's first parameter is the MacId, matching the MacId stamped on each
                // saved record.
                rptview.item[0] = (Program.oGlobal.MacId).ToString();
                rptview.Show();
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The item-wise counterpart of btnPrintCustomer_Click: it requires a chosen item and swaps
        /// the roles of the fields, so AccId/AccName hold the item and Particulars holds the
        /// account name. Extra and Extra1 carry different labels, while the same report file is
        /// used.
        /// </summary>
        private void btnPrintitem_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Select any Item...First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    alstItem.Focus();
                    return;
                }

                int lastrow = ObjLedgerDL.Delete_rpt_ledgerList(Program.oGlobal.MacId);

                List<RptLedger> Rptlst = new List<RptLedger>();

                int GVcount = dataGridView1.Rows.Count;

                for (int i = 0; i < GVcount - 1; i++)
                {
                    RptLedger _rptLedger = new RptLedger();

                    //HEADER DETAILS
                    if (amPeriod.Period == "MONTHWISE" && amPeriod.Month.ToString() == "0")
                    {
                        _rptLedger.FromDate__L_FromDate = "Year :  ";
                        _rptLedger.Month__L_Month = (DateTime.Now.Year.ToString());
                        _rptLedger.Extra3__L_Extra3 = _rptLedger.FromDate__L_FromDate + Program.CurrentYear.ToString();
                    }
                    else
                    {
                        _rptLedger.FromDate__L_FromDate = "Month :";
                        _rptLedger.Month__L_Month = amPeriod.MonthName.ToString();
                        _rptLedger.Extra3__L_Extra3 = _rptLedger.FromDate__L_FromDate + _rptLedger.Month__L_Month;
                    }

                    if (amPeriod.Period == "DATEWISE")
                    {
                        _rptLedger.Year__L_Year = "From :";
                        _rptLedger.Month__L_Month = "-  To :";
                        _rptLedger.FromDate__L_FromDate = amPeriod.FromDate.ToShortDateString();
                        _rptLedger.Todate__L_Todate = amPeriod.ToDate.ToShortDateString();
                        _rptLedger.Extra3__L_Extra3 = _rptLedger.Year__L_Year + _rptLedger.Month__L_Month + _rptLedger.FromDate__L_FromDate + "- " + _rptLedger.Todate__L_Todate;

                    }

                    _rptLedger.MacId__L_MacId = Program.oGlobal.MacId;
                    _rptLedger.Id__L_Id = i + 1;
                    _rptLedger.Extra2__L_Extra2 = "Y";
                    _rptLedger.Extra__L_Extra = "Customer";
                    _rptLedger.Extra1__L_Extra1 = "Items Wise Customer";
                    _rptLedger.AccId__L_AccId = Convert.ToInt64(dataGridView1["IT_ItemId", i].Value.ToString());
                    _rptLedger.AccName__L_AccName = dataGridView1["ItemName", i].Value.ToString();
                    _rptLedger.Date__L_Date = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                    _rptLedger.VchNo__L_VchNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                    _rptLedger.Particulars__L_Particulars = dataGridView1["AccName", i].Value.ToString();
                    _rptLedger.CreditAmt__L_CreditAmt = Convert.ToDouble(dataGridView1["Qty", i].Value.ToString());
                    _rptLedger.ClosingDrBal__L_ClosingDrBal = Convert.ToDouble(dataGridView1["Mtrs", i].Value.ToString());
                    _rptLedger.DebitAmt__L_DebitAmt = Convert.ToDouble(dataGridView1["IT_Rate", i].Value.ToString());
                    _rptLedger.GrandTotal__L_GrandTotal = Convert.ToDouble(dataGridView1["SubTotal", i].Value.ToString());
                    _rptLedger.RefNo__L_RefNo = dataGridView1["IM_LRNo", i].Value.ToString();
                    _rptLedger.Narration__L_Narration = (dataGridView1["Haste", i].Value.ToString());

                    Rptlst.Add(_rptLedger);
                }

                ObjLedgerDL.SaveIntoRptLedger(Rptlst);

                string ReportName;
                ReportName = "CustomerWiseitems.rpt";

                rptViewerCustomer rptview = new rptViewerCustomer();
                rptview.ReportName = ReportName.ToString();
                rptview.ReportPath = Program.oGlobal.RptPath;
                rptview.ParameterFieldCount = 3;
                rptview.item[0] = (Program.oGlobal.MacId).ToString();
                rptview.Show();
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads with the changed return flag only once Activated has finished its reset.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception Exp)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void amPeriod_PeriodChanged()
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads with the current filter values, including any period the user changed in
        /// amPeriod, which reloads nothing by itself.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Positions and configures the haste list popup, below the customer popup, and restricts
        /// it to the haste account group.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                  alstHaste.X_Axis = gbWork.Location.X + 525;
                alstHaste.Y_Axis = gbWork.Location.Y + 120;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Not gated by FilterFlag, so any selection change in this list reloads the grid straight
        /// away.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            try
            {
                FillGV();
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// "type what you looking" acts as placeholder text: the search is skipped while it is
        /// shown, and leaving the box empty puts it back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";

                }
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the print choice combo; btnPrint_Click compares its text against these two exact
        /// strings.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("CustomerWise");
                cmbPrintList.Items.Add("ItemWise");

                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Entry point for printing from the Print button and the grid's context menu. It stops
        /// silently when the current row has no IM_CustId value, which is the case on the totals
        /// row, then calls the customer-wise or item-wise handler by the combo's text.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // If the grid has no current row, dr is null, the dr.Index access below throws and
                // the catch reports it.
                dr = dataGridView1.CurrentRow;

                if (dataGridView1["IM_CustId", dr.Index].Value == null)
                {
                    return;
                }
                string CmbText = cmbPrintList.Text.ToString();

                 if(CmbText == "CustomerWise")
                {
                    btnPrintCustomer_Click(sender, e);
                }
                 else if (CmbText == "ItemWise")
                 {
                     btnPrintitem_Click(sender, e);
                 }


            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message
                    + " Source : " + Exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the program-wide selected customer, item, supplier and agent ids when the form
        /// closes.
        /// </summary>
        private void frmCustomerWiseItems_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;


            // Replaces the shared form reference with a new, unopened instance, so that reference
            // never points at the closed form.
            Program.frmZCustomerWiseitems = new frmCustomerWiseItems();
        }

        /// <summary>
        /// Positions the item list popup under gbWork and reads its search flag from the "Common"
        /// section of the company INI file, "false" if absent.
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 80;
            alstItem.Y_Axis = gbWork.Location.Y + 150;
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter","false");
        }

        /// <summary>
        /// Not gated by FilterFlag, so any item selection change reloads the grid at once.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            FillGV();
        }

        private void alstCust_Load(object sender, EventArgs e)
        {

        }
    }
}
