/*
 * Shows a filtered list of purchase invoices in a grid and lets the user edit, delete, print and
 * export them. Activation builds the columns, picks a default date range from the company INI file
 * and loads rows through PurchaseDL into the DataTable dt, which is bound to dataGridView1.
 * Set_Color_CalculateTotal then colours each row by its pending and received amounts and writes
 * column sums into the grid's last row, which several row loops stop short of. Edit and delete
 * pick one invoice, either by its ticked checkbox or by the current row depending on
 * Program.oGlobal.CurrentRowFlag, and keep it in GvId and intRow, so the next activation after an
 * edit re-reads just that invoice. Print and Excel export read the ticks in column 0, join the
 * IM_Id values into a comma-separated list and hand it to a report viewer or a tab-separated file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ClassLibrary1;
using Excel = Microsoft.Office.Interop.Excel;
using Weldano;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.InvoiceP
{
    /// <summary>
    /// The form is used as one reusable instance held in Program.frmZPurchaseList, which the
    /// FormClosed handler replaces with a fresh instance.
    /// </summary>
    public class frmPurchaseCALRIVIOList : Form
    {
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Check;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Button btnInvoiceList1;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.Button btnPackingSlip;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnsalesRegister;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.Button btnAgenDuelist;
        private System.Windows.Forms.Button btnChalln;
        private System.Windows.Forms.Button btnInvoiceNew;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbsendSMS;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.GroupBox gbWork1;
        /// <summary>
        /// Account picker whose SelId becomes the CustId filter; picking an entry reloads the list
        /// at once through alstFilter_SelIndexChanged.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstFilter;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Period control that supplies FromDate, ToDate, MonthName and MonthId to the filter;
        /// Activated sets its starting range.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox ChkWithAddress;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnExcel;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label23;
        private System.ComponentModel.IContainer components = null;

        public long InvoiceId = 0;
        /// <summary>
        /// IM_Id of the invoice last picked for edit or delete. A non-zero value together with
        /// intRow &gt;= 0 when the form is reactivated means an edit has just finished, so only
        /// that invoice is re-read. The delete paths reset it to 0, so that refresh does not happen
        /// after a delete.
        /// </summary>
        public long GvId = 0;
        public int UpdateId = 0;
        /// <summary>
        /// Grid row index of the picked invoice, or -1 when there is none. Set_Color_CalculateTotal
        /// uses it to put the cursor back and resets it to -1 on its index path. Several methods
        /// declare a local of the same name, which hides this field inside them.
        /// </summary>
        public int intRow = -1;
        public string DataField, DataValue, InvoiceType;
        public string Originaldup;
        /// <summary>
        /// While this is 'T', each activation without a pending edit rebuilds the columns, the
        /// print list and the default period before loading. Any other value makes the next
        /// activation only reload the rows, and that activation sets the flag back to 'T'.
        /// </summary>
        public string UpdateAFlag = "T";
        public string UpdateFlag;
        public string[] itemType;
        public string[] ReportNameInvoice;
        /// <summary>
        /// Scratch text shared by most catch blocks: the same string is shown to the user and
        /// written to the exception log.
        /// </summary>
        string LogMessage;

        public DateTime SDate, EDate;
        /// <summary>
        /// Filled by Fill_InviceGridView with the period bounds as yyyy-MM-dd text.
        /// </summary>
        public string strSDate;
        public string strEDate;

        /// <summary>
        /// One filter instance reused by every load. Fill_InviceGridView overwrites its fields each
        /// time, and Update_FillGV passes the same instance, so the single-invoice read uses the
        /// filter of the last full load.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Gate for the combo-box handlers, which reload only when it is 'T'. Activated sets it to
        /// 'F' before building the form and back to 'T' afterwards, so selection changes raised
        /// during setup do not start extra loads.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Data layer for the list: it reads rows, turns typed invoice numbers into stored ones,
        /// checks whether an invoice may be edited and deletes invoices.
        /// </summary>
        private PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Table bound to dataGridView1. FillGV replaces it with a new table; delete and update
        /// change its rows, re-sort it and rebind; the search box works against it. Totals are
        /// computed from this table, not from the grid cells.
        /// </summary>
        DataTable dt = new DataTable();

        /// <summary>
        /// Only builds the controls; loading the data waits for the Activated event.
        /// </summary>
        public frmPurchaseCALRIVIOList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Applies the theme and the user-rights state to the controls. Activated repeats both
        /// during its full setup, and loading the grid is left to Activated.
        /// </summary>
        private void frmPurchaseCALRIVIOList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Offers two print choices and selects the first, so btnPrintNew_Click starts with
        /// 'PurchaseInvoice'. The items are cleared first because Activated calls this again on
        /// every full setup.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                this.cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("PurchaseInvoice");
                cmbPrintList.Items.Add("PurchaseList");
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
        /// Runs on every activation, not only the first, and handles three cases: the return from
        /// an edit (refresh one invoice), a normal activation with UpdateAFlag 'T' (full setup and
        /// load), and any other flag value (plain reload).
        /// </summary>
        private void frmPurchaseCALRIVIOList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;

                // btnEdit_Click leaves both GvId and intRow set when it opens the edit form, so
                // this branch catches the return from that form. GvId is cleared only after the
                // refresh because Set_Color_CalculateTotal needs it during the refresh to find the
                // edited row.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        AddColumns();
                        Fill_ComboPrint();
                        // Esc then closes the form through btnCancel.
                        this.CancelButton = btnCancel;
                        // A Period of 'M' starts in month mode and any other value in date mode;
                        // PeriodDays sets how many days back the date range starts. A non-numeric
                        // PeriodDays makes Int32.Parse throw, and the catch below shows the
                        // message and skips the load.
                        string Period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchasesInvoiceList", "Period", "D");
                        int PeriodDays = Int32.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchasesInvoiceList", "PeriodDays", "7"));

                        if (Period == "M")
                        {
                            amPeriod.FromDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = System.Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";

                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";

                            String m, y, fromdate;
                            int d;
                            m = DateTime.Now.Month.ToString();
                            y = DateTime.Now.Year.ToString();
                            d = DateTime.Now.Day;
                            // Example with PeriodDays 7: on day 20 the range starts on day 13 of
                            // the month; on day 5 or day 7 it starts on day 1, so the start never
                            // falls into the previous month.
                            if (d > PeriodDays)
                            {
                                // The date is assembled as day/month/year text, so
                                // it is parsed below with that fixed order, whatever the
                                // current culture.
                                fromdate = ((d - PeriodDays) + "/" + m + "/" + y);
                            }
                            else
                            {
                                fromdate = ("01/" + m + "/" + y);
                            }

                            amPeriod.FromDate = DateTime.ParseExact(fromdate, "d/M/yyyy", CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }
                        // Runs while FilterFlag is still 'F', so combo handlers fired during setup
                        // add no second load.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                    }
                    else
                    {
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                amPeriod.Focus();

                #region RightClickMenu
                // Program.oGlobal.CMenuStrip is shared, so it is cleared and refilled on each
                // activation to make its Edit, Delete and Print items call this form's handlers
                // before it is attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                #endregion
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            { }

        }

        /// <summary>
        /// Copies the on-screen filter values into ObjInvoiceFilter and loads the grid through
        /// FillGV. The Filter button, the account picker, the Enter key and most filter controls
        /// end up here.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                DateTime fromdate1 = amPeriod.FromDate;
                strSDate = fromdate1.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = fromdate1;
                DateTime todate1 = amPeriod.ToDate;
                strEDate = todate1.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = todate1;
                // '0' stands for a missing side of a typed range.
                string invoicefromnumber = "0";
                string invoicetonumber = "0";

                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string Invoice = txtInvoiceNo.Text.ToString();
                    // Text with a dash is a range. Traces: '10-25' gives 10 and 25; '25-10' is
                    // swapped to 10 and 25; '-25' keeps '0' as the start and gives 0 to 25; '10-'
                    // keeps '0' as the end, and the swap turns it into 0 to 10. Each bound goes
                    // through GetInvoiceNumber before it is stored in the filter.
                    if (Invoice.Contains("-"))
                    {
                        int invoiceLength = Invoice.Length;
                        int SelectIndex = Invoice.IndexOf("-");
                        if (SelectIndex > 0)
                            invoicefromnumber = Invoice.Substring(0, SelectIndex);
                        if (invoiceLength != SelectIndex + 1)
                            invoicetonumber = Invoice.Substring(SelectIndex + 1);
                        string strswap = "";
                        if (long.Parse(invoicefromnumber) > int.Parse(invoicetonumber))
                        {
                            strswap = invoicefromnumber;
                            invoicefromnumber = invoicetonumber;
                            invoicetonumber = strswap;
                        }

                        // InvoiceNo keeps the typed text, range included; the numeric bounds
                        // travel separately in strStartNum and strEndNum.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(invoicefromnumber));
                        ObjInvoiceFilter.strEndNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(invoicetonumber));
                    }
                    else
                    {
                        // A single number is both bounds, so '15' selects just that invoice
                        // number.
                        invoicefromnumber = txtInvoiceNo.Text;

                        invoicetonumber = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(invoicefromnumber));
                        ObjInvoiceFilter.strEndNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(invoicetonumber));
                    }
                }
                else
                {
                    // An empty InvoiceNo marks the filter as not limited by number; strStartNum
                    // and strEndNum are not touched on this path and keep whatever an earlier load
                    // set.
                    var i = "";
                    ObjInvoiceFilter.InvoiceNo = i;
                }

                // Setting Checked in code only resets the box; the row ticks are cleared only by
                // chkSelectAll_Click, which runs on a user click and not on this assignment.
                chkSelectAll.Checked = false;

                // FilterAccType is set to 'Customer' and CommAccId to the global commission
                // account on every load; the picker's SelId, the purchase invoice number text and
                // the period's month name and id fill in the rest.
                ObjInvoiceFilter.FilterAccType = "Customer";
                ObjInvoiceFilter.CustId = alstFilter.SelId;
                ObjInvoiceFilter.CustRefNo = txtPurchaseInvNo.Text.ToString();
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the period bounds through the ref arguments. With the last-year box ticked and
        /// the INI Common/Year value other than 1, it returns a whole April-to-March span instead:
        /// 1 April of the year in the first four characters of Common/Year1, to 31 March of the
        /// year in characters 5 to 8 of Program.CurrentYear.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                int Year = Int32.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (Year == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    string temp, temp1;
                    temp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    temp1 = Program.CurrentYear;
                    temp = ((temp).Substring(0, 4));
                    temp1 = ((temp1).Substring(5, 4));
                    dtF = System.Convert.ToDateTime(temp + "-04-01");
                    dtT = System.Convert.ToDateTime(temp1 + "-03-31");

                }
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the 'DBPurchasesInvoiceList' layout through
        /// Weldano.AmiGridView.SetGridViewList. AllowUserToAddRows is turned on, which gives the
        /// grid one extra row after the data; Set_Color_CalculateTotal writes the totals into that
        /// last row. With AutoGenerateColumns off, binding dt shows only the columns the layout
        /// created.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBPurchasesInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies a fixed look: column 0 at 40 pixels, columns 1 to 4 visible, column 2 widened to
        /// 150, white rows alternating with pink, and blue full-row selection. Columns are
        /// addressed by position, so fewer than five columns makes it throw into the catch.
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

                dataGridView1.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the chosen invoice in frmPurchaseNew for editing. The invoice comes from the
        /// single ticked row when Program.oGlobal.CurrentRowFlag is 'T' and from the current row
        /// otherwise; either way GvId and intRow stay set, so the next activation refreshes only
        /// that invoice.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int Flag = 0;
                int k;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // The two-argument Get_Selected_Invoices stops counting at the second tick, so
                    // Flag is 0, 1 or 2 here; anything but exactly 1 clears all ticks and stops.
                    Get_Selected_Invoices(ref Flag, ref GvId);
                    if (Flag > 1 || Flag == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (k = 0; k < dataGridView1.Rows.Count; k++)
                        {
                            dataGridView1[0, k].Value = 0;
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
                    // The last grid row holds the totals, so picking it does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // Rows whose column-1 cell has its own LightYellow style are locked against
                // editing. The check compares Color.ToString texts, such as 'Color [LightYellow]'.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // A true result leads to a notice that an amount has been received against the
                // bill and a yes/no question; No stops the edit.
                bool final = ObjPurchaseDL.Validate_PurchaseEdit(GvId);
                if (final)
                {
                    DialogResult result1 = MessageBox.Show("Amount Received against this bill." + Environment.NewLine
                            + "  You Want Edit This Record", "Question",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result1 == DialogResult.No)
                        return;
                }
                string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);

                // The edit form opens as another MDI child, so this list stays open;
                // Fill_ControlsWithData is called after Show, with the same id given to EditId.
                frmPurchaseNew frmNew = new frmPurchaseNew();
                frmNew.SaveFlag = "Edit";
                frmNew.EditId = System.Convert.ToInt64(GvId.ToString());
                frmNew.MdiParent = this.MdiParent;
                frmNew.Show();
                frmNew.Fill_ControlsWithData(this.GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Also reached through Esc, since Activated makes btnCancel the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads all invoices that match the filter into a new DataTable, binds it, then colours
        /// the rows and writes the totals. Because a new table is made on each call, rows from an
        /// earlier load never mix with the new ones.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                // The third argument 0 asks for the whole filtered list; Update_FillGV passes an
                // invoice id there to get that one row.
                ObjPurchaseDL.ReadAll_InvoiceList_ZENRALOR(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Colours each data row by its amounts, fills the totals row, then puts the cursor back.
        /// Pending 0 gives LightGreen; otherwise RcvdAmt above 0 gives LightBlue; otherwise
        /// LightPink. For example Pending 0 is green whatever was received, Pending 600 with
        /// RcvdAmt 400 is blue, and Pending 1000 with RcvdAmt 0 is pink. Any exception in the body
        /// is swallowed without a message or a log entry.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int rowNo = 0; rowNo < (dataGridView1.Rows.Count) - 1; rowNo++)
                {
                    if (dataGridView1.Rows.Count - 1 != rowNo)
                    {
                        if (Convert.ToDouble(dataGridView1["Pending", rowNo].Value.ToString()) == 0)
                        {
                            dataGridView1.Rows[rowNo].DefaultCellStyle.BackColor = Color.LightGreen;
                        }
                        else if (Convert.ToDouble(dataGridView1["RcvdAmt", rowNo].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[rowNo].DefaultCellStyle.BackColor = Color.LightBlue;
                        }
                        else
                        {
                            dataGridView1.Rows[rowNo].DefaultCellStyle.BackColor = Color.LightPink;
                        }
                    }
                }

                // Sum over a table with no rows yields DBNull, whose text is empty, so the totals
                // cell is left alone when nothing was loaded.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(RcvdAmt)", "") != null && dt.Compute("Sum(RcvdAmt)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmt)", "");
                }
                if (dt.Compute("Sum(Pending)", "") != null && dt.Compute("Sum(Pending)", "").ToString() != "")
                {
                    dataGridView1["Pending", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pending)", "");
                }

                dataGridView1.Focus();
                // The totals row takes the application-wide colours from Program so it stands
                // apart from the coloured data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // After an edit or delete, this puts the cursor back on the invoice that was being
                // worked on. The row is found by IM_Id in dt because re-sorting may have moved it.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] foundRows = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(foundRows[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // With GvId at 0, as after a delete, the cursor goes to the same index,
                        // which after a delete is the row that took the removed row's place.
                        // intRow is then cleared so a later load does not move the cursor again.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// Deletes invoice GvId in the database, then mirrors the change locally instead of
        /// reloading: the row is removed from dt, and the table is re-sorted and rebound. GvId is
        /// reset before Set_Color_CalculateTotal so the cursor is restored by row index rather than
        /// by the deleted id.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjPurchaseDL.DeleteInvoice_ZENRALOR(GvId);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                DataRow[] foundRows = dt.Select("IM_Id='" + GvId + "'");
                int i = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(i);
                DataView dv = new DataView(dt);
                // Same sort as Update_FillGV, so both paths leave the rows in the same order: by
                // date, then by invoice number.
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picks an invoice the same way as btnEdit_Click, refuses rows locked by LightYellow, asks
        /// for confirmation naming the invoice number and calls DELETE_Function on Yes.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int Flag = 0;
                int k;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Flag, ref GvId);
                    if (Flag > 1 || Flag == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (k = 0; k < dataGridView1.Rows.Count; k++)
                        {
                            dataGridView1[0, k].Value = 0;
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
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " +
                           InvNo + " Record", "Confirmation Delete",
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // Cleared on both answers, so the next activation does not run the single-invoice
                // refresh used after edits.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the IM_Id of each ticked, visible row as a comma-separated list, with the count
        /// through intSelRecs. Ids 5 and 9 ticked give '5,9' and 2; no ticks give '' and 0; an
        /// exception gives null. Unlike the two-argument overload, it scans every row, the last one
        /// included.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRow = dataGridView1.Rows.Count;
                string selinvoice = "";
                intSelRecs = 0;

                for (int iLoop = 0; iLoop < (intRow); iLoop++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iLoop].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[iLoop].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", iLoop].Value.ToString());
                            selinvoice += Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma the loop leaves behind.
                    selinvoice = selinvoice.Substring(0, selinvoice.Length - 1);
                }
                else
                {
                    selinvoice = "";
                }
                return (selinvoice);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Builds the same list and count as Get_Selected_Invoices. It also sets Result to true
        /// when any selected row has a Flag other than 'C', or an AgentName cell styled
        /// YellowGreen. Result is never set to false here, so the caller's starting value stays
        /// unless such a row turns up.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int intRow = dataGridView1.Rows.Count;
                string selinvoice = "";
                intSelRecs = 0;
                for (int iLoop = 0; iLoop < (intRow); iLoop++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iLoop].Value) == true)
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[iLoop].Visible == true)
                        {
                            if (dataGridView1["Flag", iLoop].Value.ToString() != "C" || dataGridView1["AgentName", iLoop].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            Id = long.Parse(dataGridView1["IM_Id", iLoop].Value.ToString());
                            selinvoice += Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }

                    }
                }
                if (intSelRecs > 0)
                {
                    selinvoice = selinvoice.Substring(0, selinvoice.Length - 1);
                }
                else
                {
                    selinvoice = "";
                }
                return (selinvoice);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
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
        /// Reloads the list with the current filter values.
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
        /// Places the account picker's drop-down relative to gbWork and limits it to the agent,
        /// supplier and supplier-agent groups, passed as one comma-separated GrpNo string. The list
        /// layout comes from the 'UserAccountList12' section.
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
                alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplier + "," + Program.oGlobal.GrpSupplierAgent;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picking an account reloads at once, without waiting for the Filter button.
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
        /// While last-year records are shown, the period control is held in month mode.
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
        /// Ticks (1) or unticks (0) column 0 on every row but the last, which is the totals row.
        /// The handler is tied to Click, so code that sets chkSelectAll.Checked does not run these
        /// loops.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {

                if (chkSelectAll.Checked == true)
                {
                    int intRow = dataGridView1.Rows.Count;
                    for (int iLoop = 0; iLoop < intRow - 1; iLoop++)
                    {
                        dataGridView1[0, iLoop].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int intRow = dataGridView1.Rows.Count;
                    for (int iLoop = 0; iLoop < intRow - 1; iLoop++)
                    {
                        dataGridView1[0, iLoop].Value = 0;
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
        /// Turns Enter into Tab so focus moves on from the picker.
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
        /// KeyPreview is on, so Enter pressed in any control reaches this handler and reloads the
        /// list.
        /// </summary>
        private void frmPurchaseCALRIVIOList_KeyPress(object sender, KeyPressEventArgs e)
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
        /// Prints rptPurchaseList.rpt for the ticked, visible rows. Their ids go in as strIds1,
        /// with a 'From ... To ...' header built from the period in short date format. With nothing
        /// ticked it warns and stops; after showing the report it clears every tick and the Select
        /// All box.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strids1 = "";
                DateTime fdate = amPeriod.FromDate;
                DateTime tdate = amPeriod.ToDate;
                int rows = dataGridView1.Rows.Count - 1;
                int i = 0;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long inId = 0;
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            inId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strids1 += inId.ToString() + ",";
                            i++;
                        }
                    }
                }
                if (i > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strids1.Length > 0)
                {
                    strids1 = strids1.Substring(0, strids1.Length - 1);
                }
                string reportName = "";

                reportName = "rptPurchaseList.rpt";
                string Header = "From :  " + fdate.ToShortDateString() + "   To :  " + tdate.ToShortDateString();
                ABM_6.Reports.Master.rptViewer objRV = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> lstShowVisual = new List<AmisysItem>();
                if (strids1.Length > 0)
                {
                    objRV.ReportName = reportName;
                    objRV.ReportPath = Program.oGlobal.RptPath;
                    lstShowVisual.Add(new AmisysItem("strIds1", 0, strids1, 0));
                    lstShowVisual.Add(new AmisysItem("HeaderVisible", 0, "Y", 0));
                    lstShowVisual.Add(new AmisysItem("Header", 0, Header, 0));

                    objRV.ParameterList = lstShowVisual;
                    objRV.Show();
                }
                // Setting Checked in code does not raise the box's Click handler, so the ticks are
                // cleared by the loop that follows.
                chkSelectAll.Checked = false;
                i = 0;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits the ticked, visible rows by column 5: rows whose value is 'reference' go to
        /// strids1 and intRefids, all others to strids2 and intids. An empty text list becomes '0'.
        /// strids1 goes to the viewer as a parameter, and both id arrays are handed to the viewer
        /// directly.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strids1 = "";
                string strids2 = "";
                DateTime fdate = amPeriod.FromDate;
                DateTime tdate = amPeriod.ToDate;
                int rows = dataGridView1.Rows.Count - 1;
                int i = 0, j = 0;
                // Sized to the row count less the totals row; slots that are not filled stay 0.
                long[] intids = new long[rows];
                long[] intRefids = new long[rows];
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        long inId = 0;
                        if (dataGridView1.Rows[k].Visible == true)
                        {
                            if (dataGridView1[5, k].Value != null && dataGridView1[5, k].Value.ToString() == "reference")
                            {
                                inId = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                intRefids[j] = inId;
                                strids1 += inId.ToString() + ",";
                                j++;
                            }
                            else
                            {
                                inId = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                intids[i] = inId;
                                strids2 += inId.ToString() + ",";
                                i++;
                            }
                        }
                    }
                }
                if (i > 0 || j > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strids1.Length > 0)
                {
                    strids1 = strids1.Substring(0, strids1.Length - 1);
                }
                else { strids1 = "0"; }
                if (strids2.Length > 0)
                {
                    strids2 = strids2.Substring(0, strids2.Length - 1);
                }
                else { strids2 = "0"; }
                ABM_6.Reports.Master.rptViewer objRV1 = new ABM_6.Reports.Master.rptViewer();

                objRV1.ReportName = "rptInvoiceList.rpt";
                // rptInvoiceList.rpt is used unless the print combo names one of the two summary
                // reports.
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    objRV1.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    objRV1.ReportName = "rptAgentWiseSummary.rpt";
                }
                string Header = "From :  " + fdate.ToShortDateString() + "   To :  " + tdate.ToShortDateString();
                objRV1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstShowVisual = new List<AmisysItem>();
                lstShowVisual.Add(new AmisysItem("strIds1", 0, strids1, 0));
                lstShowVisual.Add(new AmisysItem("OrderBy", 0, "D", 0));
                lstShowVisual.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstShowVisual.Add(new AmisysItem("Header", 0, Header, 0));
                objRV1.ParameterList = lstShowVisual;
                objRV1.intid = intids;
                objRV1.intRefid = intRefids;
                objRV1.Show();
                chkSelectAll.Checked = false;
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads only after setup has finished; see FilterFlag.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same gated reload as the other combo handlers.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Accepts only digits and Backspace; any other key is dropped by setting Handled.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Gated reload, as in the other combo handlers.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Gated reload, as in the other combo handlers.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Digits and Backspace are always allowed, and '-' only while the text has no dash yet, so
        /// typing gives at most one range separator, matching the single split in
        /// Fill_InviceGridView.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Accepts digits, Backspace and '.' so a decimal figure can be typed.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints rptInvoiceDetailsList.rpt. A first pass refuses the whole print if any ticked,
        /// visible row is a 'reference' row. A second pass collects the ids into strIds1 and
        /// intids.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {
                string strids1 = "";
                int rows = dataGridView1.Rows.Count - 1;
                for (int k = 0; k < rows; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        if (dataGridView1.Rows[k].Visible == true)
                        {
                            if (dataGridView1[5, k].Value != null && dataGridView1[5, k].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                DateTime fdate = amPeriod.FromDate;
                DateTime tdate = amPeriod.ToDate;
                int i = 0;
                long[] intids = new long[rows];
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        long inId = 0;
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            inId = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strids1 += inId.ToString() + ",";
                            intids[i] = inId;
                            i++;
                        }
                    }
                }
                if (i > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strids1.Length > 0)
                {
                    strids1 = strids1.Substring(0, strids1.Length - 1);
                }
                ABM_6.Reports.Master.rptViewer objRV1 = new ABM_6.Reports.Master.rptViewer();
                objRV1.ReportName = "rptInvoiceDetailsList.rpt";
                string Header = "From :  " + fdate.ToShortDateString() + "   To :  " + tdate.ToShortDateString();
                objRV1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstShowVisual = new List<AmisysItem>();
                lstShowVisual.Add(new AmisysItem("strIds1", 0, strids1, 0));
                lstShowVisual.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstShowVisual.Add(new AmisysItem("Header", 0, Header, 0));
                objRV1.ParameterList = lstShowVisual;
                objRV1.Show();
                chkSelectAll.Checked = false;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the box is left empty, puts the placeholder text back and rebinds a DataView over
        /// the whole of dt, which undoes any search, then recolours. The placeholder assignment
        /// fires TextChanged, which ignores that exact text, so no search runs.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    this.txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any text other than the placeholder is handed to Weldano.AmiGridView.Serch_New along
        /// with the grid and dt.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the cursor is in column 0 of a data row, so the user
        /// can tick rows but cannot change other cells or tick the totals row. Any other cell turns
        /// read-only back on.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell c = this.dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int cIndex = c.ColumnIndex;
                int rIndex = c.RowIndex;
                if (cIndex == 0 && rIndex != rows - 1)
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
                dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Gated reload, as in the combo handlers above.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Switches the period to month mode with the '-------All-------' entry and reloads.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction as a modal dialog for the double-clicked invoice. It passes the
        /// invoice's id, number, date, account name and bill amount, with 'invoice_transaction' as
        /// the table name. A double-click on the totals row does nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction frmT = new frmTranaction();
                
                DataGridViewRow r = new DataGridViewRow();
                r = this.dataGridView1.CurrentRow;
                int index = r.Index;
                if (dataGridView1.Rows.Count - 1 == index)
                    return;
                long id = System.Convert.ToInt64(dataGridView1["IM_Id", index].Value.ToString());
                frmT.Id = id;
                frmT.InvoiceNum = dataGridView1["IM_InvoiceNo", index].Value.ToString();
                frmT.InvDate = System.Convert.ToDateTime(dataGridView1["IM_Date", index].Value.ToString());
                frmT.AccName = dataGridView1["CustName", index].Value.ToString();
                frmT.Amt = dataGridView1["IM_BillAmt", index].Value.ToString();
                frmT.TableName = "invoice_transaction";
                frmT.StartPosition = FormStartPosition.CenterParent; 
                frmT.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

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
        /// Prints the ticked rows as invoices. Their ids go into strIds1; frmInvoiceMultiTypeNew is
        /// then shown modally to choose invoice types and report names, and its Ids become strIds2.
        /// An empty item array from that dialog stops without printing. The loop stops before the
        /// totals row and does not check row visibility.
        /// </summary>
        public void Print_Invoice1()
        {
            int rows = dataGridView1.Rows.Count - 1;
            int tcount = 0;

            string strids1 = "";
            string strids2 = "";
            List<Int64> listidsE = new List<Int64>();
            for (int j = 0; j < rows; j++)
            {
                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                    strids1 += id.ToString() + ",";
                    tcount++;
                }
            }
            if (tcount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // tcount above 0 means the list ends with a comma, which is dropped here.
            strids1 = strids1.Substring(0, strids1.Length - 1);

            string SectionName = "DBPurchasesInvoiceList";

            string itemTypeBillList = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchasesInvoiceList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew objInvType = new frmInvoiceMultiTypeNew();
            objInvType.SectionName = SectionName;
            objInvType.InvoiceFlag = "OLD";
            objInvType.ShowDialog();
            // item, Ids and ReportNameInvoice are read from the dialog after it closes.
            itemType = objInvType.item;
            strids2 = objInvType.Ids;
            ReportNameInvoice = objInvType.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            int noofcopy = itemType.Length;
            string HeaderVis = "Y";
            // HeaderVisible is 'Y' only when With Address is ticked.
            if (ChkWithAddress.Checked)
                HeaderVis = "Y";
            else
                HeaderVis = "N";

            rptViewer df = new rptViewer();
            df.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            string chkName = ReportNameInvoice[0].ToString() + ".rpt";
            // With one report name, chkName equals the first name, so one viewer opens. A second
            // name that differs opens a second viewer with the same parameters. Two identical
            // names also open just one viewer.
            if (ReportNameInvoice.Length > 1)
            {
                chkName = ReportNameInvoice[1].ToString() + ".rpt";
            }

            if (chkName == df.ReportName)
            {
                df.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint 'T' is set only when Preview is unticked; otherwise the viewer keeps
                // its default.
                if (chkPrintPreview.Checked == false)
                    df.DirectPrint = "T";

                // DMFactor comes from MaxCounter1 in the INI file, with '20' as the default.
                var MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchasesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> lstShowVisual = new List<AmisysItem>();
                lstShowVisual.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                lstShowVisual.Add(new AmisysItem("strIds1", 0, strids1, 0));
                lstShowVisual.Add(new AmisysItem("strIds2", 0, strids2, 0));
                lstShowVisual.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                lstShowVisual.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                df.ParameterList = lstShowVisual;
                df.Show();
            }
            else
            {
                df.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                    df.DirectPrint = "T";

                var MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchasesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> lstShowVisual = new List<AmisysItem>();
                lstShowVisual.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                lstShowVisual.Add(new AmisysItem("strIds1", 0, strids1, 0));
                lstShowVisual.Add(new AmisysItem("strIds2", 0, strids2, 0));
                lstShowVisual.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                lstShowVisual.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                df.ParameterList = lstShowVisual;
                df.Show();

                rptViewer df1 = new rptViewer();
                df1.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                df1.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                    df1.DirectPrint = "T";

                MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchasesInvoiceList", "MaxCounter1", "20");
                lstShowVisual = new List<AmisysItem>();
                lstShowVisual.Add(new AmisysItem("HeaderVisible", 0, HeaderVis, 0));
                lstShowVisual.Add(new AmisysItem("strIds1", 0, strids1, 0));
                lstShowVisual.Add(new AmisysItem("strIds2", 0, strids2, 0));
                lstShowVisual.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                lstShowVisual.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                df1.ParameterList = lstShowVisual;
                df1.Show();

            }

        }
        /// <summary>
        /// Prints a packing slip for the ticked, visible data rows. A ticked row whose column 5 is
        /// 'reference' or empty stops the whole print with a warning. The report file follows the
        /// print combo: double, triplicate, or the plain slip for any other text.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int rows = dataGridView1.Rows.Count - 1;
            int tcount = 0;
            List<Int64> listidsE = new List<Int64>();
            string strids1 = "";
            for (int j = 0; j < rows; j++)
            {
                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strids1 += id.ToString() + ",";
                            tcount++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (tcount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strids1 = strids1.Substring(0, strids1.Length - 1);
            string Header = "P A C K I N G   S L I P";
            rptViewer df1 = new rptViewer();
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                df1.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else if (cmbPrintList.Text == "Packing Slip-Triplicate")
            {
                df1.ReportName = "rptPackingSlipTriplicate.Rpt";
            }
            else
            {
                df1.ReportName = "rptPackingSlip.Rpt";
            }
            df1.ReportPath = Program.oGlobal.RptPath;
            // MaxCounter1 is read from the 'ChallanList' section, not from the purchase list
            // section.
            var MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> lstShowVisual = new List<AmisysItem>();
            lstShowVisual.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lstShowVisual.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
            lstShowVisual.Add(new AmisysItem("Header", 0, Header, 0));
            lstShowVisual.Add(new AmisysItem("strIds1", 0, strids1, 0));
            df1.ParameterList = lstShowVisual;
            df1.Show();
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Chooses the print by the combo text: 'PurchaseInvoice' prints invoices,
        /// 'PurchaseListDetail' prints the detailed list, and any other text, 'PurchaseList'
        /// included, prints the plain list.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string InvoiceType1 = cmbPrintList.Text;
                if (InvoiceType1 == "PurchaseInvoice")
                {
                    Print_Invoice1();
                }
                else if (InvoiceType1 == "PurchaseListDetail")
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Uses the same selection rules as Print_DelivaryChallan, but prints rptInvoiceChallan.Rpt
        /// with the print combo text as header and MaxCounter from 'ChallanList' as DMFactor.
        /// </summary>
        public void Print_Challan()
        {
            int rows = dataGridView1.Rows.Count - 1;
            int tcount = 0;

            string strids1 = "";
            List<Int64> listidsE = new List<Int64>();
            for (int j = 0; j < rows; j++)
            {
                Int64 id = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                {
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")
                        {
                            id = long.Parse(dataGridView1["IM_Id", j].Value.ToString());
                            strids1 += id.ToString() + ",";
                            tcount++;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (tcount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strids1 = strids1.Substring(0, strids1.Length - 1);
            rptViewer df1 = new rptViewer();
            df1.ReportName = "rptInvoiceChallan.Rpt";
            df1.ReportPath = Program.oGlobal.RptPath;

            var MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");
            List<AmisysItem> lstShowVisual = new List<AmisysItem>();
            lstShowVisual.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            lstShowVisual.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0));
            lstShowVisual.Add(new AmisysItem("Header", 0, cmbPrintList.Text, 0));
            lstShowVisual.Add(new AmisysItem("strIds1", 0, strids1, 0));
            df1.ParameterList = lstShowVisual;
            df1.Show();
        }

        /// <summary>
        /// Clears the globally remembered customer, item, supplier and agent selections. It also
        /// puts a new instance in Program.frmZPurchaseList, since a closed form cannot be shown
        /// again.
        /// </summary>
        private void frmPurchaseCALRIVIOList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZPurchaseList = new frmPurchaseCALRIVIOList();
        }

        /// <summary>
        /// Counts ticked rows before the totals row and stops at the second, so intSelRecs ends at
        /// 0, 1 or 2. intID and the intRow field hold the last ticked row counted: with rows 2 and
        /// 7 ticked they end at row 7's id and 7. With no tick, intID keeps the caller's value. Row
        /// visibility is not checked.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int k = 0; k < rows - 1; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", k].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = k;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refreshes only invoice GvId after an edit. It asks for that one id under the current
        /// filter; if a row comes back, the old row in dt is removed and the new one is appended
        /// with ImportRow. Re-sorting then moves the new row into place. When nothing comes back,
        /// dt keeps the old row. There is no catch here, so errors reach Activated's handler.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt1 = new DataTable();
            ObjPurchaseDL.ReadAll_InvoiceList_ZENRALOR(ref dt1, ObjInvoiceFilter, GvId);
            if (dt1.Rows.Count > 0)
            {
                DataRow[] foundRows = dt.Select("IM_Id='" + GvId + "'");
                int i = dt.Rows.IndexOf(foundRows[0]);
                dt.Rows.RemoveAt(i);
                dt.ImportRow(dt1.Rows[0]);
            }
            DataView dv = new DataView(dt);
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// A header click re-sorts the rows, so colours and totals are applied again.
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
        /// Writes the grid to a tab-separated text file named as chosen plus '.xls', so 'list'
        /// becomes 'list.xls'. The first line holds the upper-cased headers of the visible columns.
        /// Each grid row then gets one line, with values only for ticked rows and visible, non-null
        /// cells. Errors are shown as the bare exception message and are not logged.
        /// </summary>
        public void ExcelReport()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                try
                {
                    SaveFileDialog datasave = new SaveFileDialog();
                    string Filepath = "";
                    if (datasave.ShowDialog() == DialogResult.OK)
                    {
                        Filepath = datasave.FileName;
                    }
                    else
                    {
                        return;
                    }
                    using (StreamWriter sw = new StreamWriter(Filepath + ".xls"))
                    {
                    for (int i = 0; i < dataGridView1.Columns.Count; i++)
                    {
                        if (dataGridView1.Columns[i].Visible == true)
                        {
                            sw.Write(dataGridView1.Columns[i].HeaderText.ToString().ToUpper() + "\t");
                        }
                    }
                    sw.WriteLine();
                    int cc = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {

                        for (int c = 0; c < dataGridView1.Columns.Count; c++)
                        {
                            if (dataGridView1.Columns[c].Visible == true)
                            {
                                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                {
                                    if (dataGridView1[c, i].Value != null)
                                    {
                                        if (dataGridView1[c, i].Value.ToString() == "01/01/0001") continue;
                                        // The cell text is written as plain text, not as a
                                        // format string.
                                        sw.Write(Convert.ToString(dataGridView1[c, i].Value) + "\t");
                                        cc = cc + 1;
                                    }
                                }
                            }                            
                        }
                        sw.WriteLine();
                    }

                    sw.Close();
                    }
                    MessageBox.Show("Data Exported Successfully");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Disposes the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The controls placed together below the client area are also set
        /// hidden; the visible ones include the filter strip, the grid and the footer buttons.
        /// KeyPreview and the Load, Activated, FormClosed and KeyPress handlers are wired at the
        /// end. AddColumns later overrides grid settings made here, such as AllowUserToAddRows
        /// false.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnExcel = new System.Windows.Forms.Button();
            this.ChkWithAddress = new System.Windows.Forms.CheckBox();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnPrintNew = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnChalln = new System.Windows.Forms.Button();
            this.btnInvoiceList1 = new System.Windows.Forms.Button();
            this.cmbsendSMS = new System.Windows.Forms.ComboBox();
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
            this.label23 = new System.Windows.Forms.Label();
            this.txtPurchaseInvNo = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label10 = new System.Windows.Forms.Label();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.chkshowLastyer = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.gbMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnExcel);
            this.pnlFooter.Controls.Add(this.ChkWithAddress);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnPrintNew);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 2;
            // 
            // btnExcel
            // 
            this.btnExcel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExcel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnExcel.ForeColor = System.Drawing.Color.Purple;
            this.btnExcel.Location = new System.Drawing.Point(401, 3);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(45, 24);
            this.btnExcel.TabIndex = 174;
            this.btnExcel.Text = "E&xcel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // ChkWithAddress
            // 
            this.ChkWithAddress.AutoSize = true;
            this.ChkWithAddress.Checked = true;
            this.ChkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkWithAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChkWithAddress.Location = new System.Drawing.Point(2, -1);
            this.ChkWithAddress.Name = "ChkWithAddress";
            this.ChkWithAddress.Size = new System.Drawing.Size(109, 19);
            this.ChkWithAddress.TabIndex = 171;
            this.ChkWithAddress.Text = "With Address";
            this.ChkWithAddress.UseVisualStyleBackColor = true;
            this.ChkWithAddress.Visible = false;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Checked = true;
            this.chkPrintPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new System.Drawing.Point(2, 17);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(71, 17);
            this.chkPrintPreview.TabIndex = 170;
            this.chkPrintPreview.Text = "Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            this.chkPrintPreview.Visible = false;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintNew.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnPrintNew.ForeColor = System.Drawing.Color.Purple;
            this.btnPrintNew.Location = new System.Drawing.Point(350, 3);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(45, 24);
            this.btnPrintNew.TabIndex = 164;
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.UseVisualStyleBackColor = true;
            this.btnPrintNew.Click += new System.EventHandler(this.btnPrintNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(893, 2);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(52, 24);
            this.btnDelete.TabIndex = 14;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(856, 2);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(37, 24);
            this.btnEdit.TabIndex = 13;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(945, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(59, 24);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(177, 2);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(167, 23);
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
            this.btnFilter.TabIndex = 32;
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
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(172, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(729, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "PURCHASE  LIST";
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
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.txtPurchaseInvNo);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.alstFilter);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(4, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1004, 47);
            this.groupBox1.TabIndex = 179;
            this.groupBox1.TabStop = false;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label23.ForeColor = System.Drawing.Color.Purple;
            this.label23.Location = new System.Drawing.Point(763, 17);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(108, 17);
            this.label23.TabIndex = 34;
            this.label23.Text = "Purchase Inv No:";
            // 
            // txtPurchaseInvNo
            // 
            this.txtPurchaseInvNo.Location = new System.Drawing.Point(873, 15);
            this.txtPurchaseInvNo.Name = "txtPurchaseInvNo";
            this.txtPurchaseInvNo.Size = new System.Drawing.Size(74, 21);
            this.txtPurchaseInvNo.TabIndex = 35;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.IndianRed;
            this.label5.Location = new System.Drawing.Point(347, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 17);
            this.label5.TabIndex = 33;
            this.label5.Text = "Broker";
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(16, 9);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(5, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "&0";
            // 
            // alstFilter
            // 
            this.alstFilter.Location = new System.Drawing.Point(399, 15);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.SelId = 0;
            this.alstFilter.SelText = "";
            this.alstFilter.Size = new System.Drawing.Size(208, 22);
            this.alstFilter.TabIndex = 4;
            this.alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(666, 15);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(74, 21);
            this.txtInvoiceNo.TabIndex = 6;
            this.txtInvoiceNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvoiceNo_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(609, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 17);
            this.label3.TabIndex = 5;
            this.label3.Text = "Inv No:";
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkshowLastyer);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork1.Location = new System.Drawing.Point(4, 62);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 491);
            this.gbWork1.TabIndex = 0;
            this.gbWork1.TabStop = false;
            // 
            // chkshowLastyer
            // 
            this.chkshowLastyer.AutoSize = true;
            this.chkshowLastyer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkshowLastyer.Location = new System.Drawing.Point(88, 13);
            this.chkshowLastyer.Name = "chkshowLastyer";
            this.chkshowLastyer.Size = new System.Drawing.Size(117, 19);
            this.chkshowLastyer.TabIndex = 1;
            this.chkshowLastyer.Text = "LastYear Record";
            this.chkshowLastyer.UseVisualStyleBackColor = true;
            this.chkshowLastyer.Visible = false;
            this.chkshowLastyer.CheckedChanged += new System.EventHandler(this.chkshowLastyer_CheckedChanged);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Check});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.Location = new System.Drawing.Point(3, 36);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.Size = new System.Drawing.Size(975, 449);
            this.dataGridView1.TabIndex = 7;
            this.dataGridView1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseLeave);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // Check
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = false;
            this.Check.DefaultCellStyle = dataGridViewCellStyle4;
            this.Check.HeaderText = "";
            this.Check.Name = "Check";
            this.Check.ReadOnly = true;
            this.Check.Width = 20;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkSelectAll.Location = new System.Drawing.Point(6, 11);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(76, 19);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 24);
            this.txtSerch.TabIndex = 6;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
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
            // frmPurchaseCALRIVIOList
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
            this.Name = "frmPurchaseCALRIVIOList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InvoiceList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmPurchaseCALRIVIOList_Load);
            this.Activated += new System.EventHandler(this.frmPurchaseCALRIVIOList_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPurchaseCALRIVIOList_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmPurchaseCALRIVIOList_KeyPress);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.gbMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
