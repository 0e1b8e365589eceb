/*
 * Shows purchase challans in a grid, filtered by period, supplier or agent, entry-number range,
 * amount range, transport, city, user, category and two status combos, and runs view, edit,
 * delete, supplier change, manual clear, purchase generation, stock posting and printing on the
 * rows the user picks. Activated does the setup and first load through Fill_InviceGridView, which
 * turns the filter controls into an InvoiceFilter kept in ObjInvoiceFilter and hands it to FillGV.
 * The loaded table stays in dt, so Update_FillGV, DELETE_Function and the search box can patch or
 * re-show rows without a full query. Set_Color_CalculateTotal follows each rebind made by FillGV,
 * Update_FillGV, DELETE_Function and txtSerch_Leave, colouring rows and writing totals into the
 * grid's last row. GvId and intRow carry the chosen challan from an action handler to the next
 * activation, which then refreshes only that row.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Weldano;
using ClassLibrary1;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
using ABM_6.Forms.InvoiceP;
using ABM_6.Forms.GPurchase;

using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.Challan
{
    public partial class frmPurchaseChallanTMTList : Form
    {   //Direct Pass ID of Edit Invoice Form
        public Int64 InvoiceId;
        /// <summary>
        /// IM_Id of the challan the current action works on. The action handlers and the
        /// two-argument Get_Selected_Invoices set it; Activated reads it together with intRow to
        /// choose the single-row refresh; Set_Color_CalculateTotal and Activated put it back to 0
        /// once it has been used.
        /// </summary>
        public Int64 GvId;
        public string UpdateFlag;
        public int UpdateId;
        /// <summary>
        /// Grid row index paired with GvId, with -1 meaning there is no row to return to. Activated
        /// takes the single-row refresh only when this is 0 or more and GvId is above 0, and
        /// Set_Color_CalculateTotal moves the current cell back to this row before setting it to
        /// -1.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        /// <summary>
        /// Copy label passed to InsertData_FromChallan_ToRptInvoice by Read_InvoiceData_ToPrintNew;
        /// for invoice prints it comes from the invoice-type combo's text, for every other print
        /// kind it is set to "Original".
        /// </summary>
        public string Originaldup;
        /// <summary>
        /// The purchase, GST purchase and stock buttons set this to "T"; the next activation that
        /// does not take the single-row path reloads the whole list with the filters still on
        /// screen and sets it back to "F", instead of redoing the full setup.
        /// </summary>
        public string DirectFlag = "F";
        /// <summary>
        /// Comma-separated IM_Id values of the ticked challans, built by Get_Selected_Invoices and
        /// handed to the purchase forms; emptied during each full setup.
        /// </summary>
        private string strInvoicesList = "";
        /// <summary>
        /// Guards the combo SelectedIndexChanged handlers. Activated sets it to "F" while it
        /// refills the combos and sets their default text, so those assignments do not each start a
        /// query, and sets it to "T" when setup ends.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Shared text for the message boxes and log lines written by every handler in this form.
        /// </summary>
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Set by Fill_InviceGridView to the chosen period bounds as yyyy-MM-dd text, together with
        /// strEDate.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Table bound to the grid by the latest FillGV. Update_FillGV and DELETE_Function change
        /// it in place, re-sort it into a new table and rebind it; the totals and the search box
        /// read it, so FillGV must have run before any of them.
        /// </summary>
        private DataTable dt;

        /// <summary>
        /// Data-layer object for purchase challans, built once per form instance from the
        /// program-wide company and global objects; every list read, delete, report-table insert
        /// and stock call in this form goes through it.
        /// </summary>
        private PChallanDL ObjChallanPDL = new PChallanDL(Program.MyCmp2, Program.oGlobal);

        // Variable Declaration
        InvoiceFilter ObjInvoiceFilter;
        /// <summary>
        /// Only builds the controls; rows, combos and filters are loaded later by Activated, so a
        /// new instance has dt set to null until it is first activated.
        /// </summary>
        public frmPurchaseChallanTMTList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and user rights only; all grid and filter setup sits in Activated,
        /// which also runs when the form first becomes active.
        /// </summary>
        private void frmPurchaseChallanTMTList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Apply Theme (Skin) Package
                AmiTheme2016.ApplyTheme(this);

                // Apply User Rights
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler with a catch in this form does the same: it builds one text from
                // the form name, method name, exception message and source, shows it and writes it
                // to the exception log, so the form stays open and the rest of that handler is
                // skipped.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads PrintPreview from the SalesInvoiceList section of the company INI file. Only "T"
        /// or "F" change the box; any other value, including the empty default, leaves the checkbox
        /// as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strValue;
                strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (strValue == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strValue == "F")
                {
                    chkPrintPreview.Checked = false;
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
        /// Runs on every activation, including each return from a child form, so it has three
        /// paths: a single-row refresh after an action on one challan, a full reload with the
        /// current filters after a purchase or stock action, and otherwise a full setup that
        /// rebuilds columns, combos, period, context menu and data and so resets the user's
        /// filters.
        /// </summary>
        private void frmPurchaseChallanTMTList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Apply Theme (Skin) Package
                AmiTheme2016.ApplyTheme(this);

                // Apply User Rights
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The stock button is shown only when the program-wide SpecialPassword flag is
                // true; the check repeats on every activation, so the button follows that flag
                // each time the form comes back to the front.
                if (Program.SpecialPassword)
                {
                    btnStockTransfer.Visible = true;
                }
                else
                {
                    btnStockTransfer.Visible = false;
                }

                // For One Invoice Edited or Deleted. Modified To make Faster this List
                if (GvId > 0 && intRow >= 0)
                {
                    // GvId above 0 with intRow 0 or more means one challan was acted on; only that
                    // row is re-read, reusing ObjInvoiceFilter and dt from an earlier full load.
                    // Both values are then zeroed and the method returns, so filters, ticks and
                    // the period stay as the user left them.
                    Update_FillGV();
                    intRow = 0;
                    GvId = 0;
                    return;

                }
                else if (DirectFlag == "T")
                {
                    // Reached when a purchase or stock button ran and no single-row refresh is
                    // pending: the whole list is re-read with the filters still on screen, since
                    // those buttons can act on several ticked challans at once, and DirectFlag
                    // goes back to "F".
                    Fill_InviceGridView();
                    intRow = 0;
                    GvId = 0;
                    DirectFlag = "F";
                    return;
                }

                // From here on the combos are refilled and given default text; with FilterFlag "F"
                // their SelectedIndexChanged handlers do nothing, so only the Fill_InviceGridView
                // call further down queries the data.
                FilterFlag = "F";
                // Columns are rebuilt before any data is bound, because the grid does not generate
                // columns from the table.
                AddColumns();

                // The two entries decide which account group the supplier pick list shows (see
                // alstFilter_ShowList) and are passed on as FilterAccType.
                cmbFilter.Items.Clear();
                cmbFilter.Items.Add("Supplier");
                cmbFilter.Items.Add("Supp Agent");
                cmbFilter.Text = cmbFilter.Items[0].ToString();

                // fill_combocategory, called further down, binds this combo to the category table,
                // so the entries shown after setup are the ones from that table, with "---ALL---"
                // first.
                cmbCategory.Items.Clear();
                cmbCategory.Items.Add("----All----");
                cmbCategory.Items.Add("Finished Purchase");
                cmbCategory.Items.Add("RawMaterial Purchase");
                cmbCategory.Text = cmbCategory.Items[0].ToString();


                // Enter in any box runs the filter button; with KeyPreview on, the form's KeyPress
                // handler also reloads on Enter.
                this.AcceptButton = btnFilter;
                Fill_InvoiceType();
                With_Address_CheckBox();

                // Escape runs btnCancel, which closes the form.
                this.CancelButton = btnCancel;

                // Period mode and day count come from the DBPurchaseChallanList section: "M"
                // starts the period picker in month mode on today, any other value, including the
                // default "D", uses a date range ending today.
                string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanList", "Period", "D");
                // A PeriodDays value that is not a whole number throws here; the catch then ends
                // setup early and FilterFlag stays "F".
                int intPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanList", "PeriodDays", "7"));

                if (strPeriod == "M")
                {
                    amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                    amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                }
                else
                {
                    amPeriod.Period = "DATEWISE";
                    string s1 = System.DateTime.Now.Month.ToString();
                    string s2 = System.DateTime.Now.Year.ToString();
                    int iDays = System.DateTime.Now.Day ;
                    string strDate;
                    // Example with PeriodDays 7: on day 20 the range starts on day 13 of the
                    // current month; on day 5, which is not above 7, it starts on the 1st, so the
                    // start never falls in the previous month.
                    if (iDays > intPeriodDays)
                    {
                        // The text is built in day/month/year order and Convert.ToDateTime parses
                        // it with the current culture's date rules.
                        strDate = (iDays - intPeriodDays) + "/" + s1 + "/" + s2;
                    }
                    else
                    {
                        strDate = "01/" + s1 + "/" + s2;
                    }
                    amPeriod.FromDate = Convert.ToDateTime(strDate);
                    amPeriod.ToDate = System.DateTime.Now;
                }

                // "Generated" and "UnGenerated" become Cleared 'T' and 'F' in Fill_InviceGridView;
                // the first entry becomes 'A'.
                cmbPaidType.Items.Clear();
                cmbPaidType.Items.Add("----All Bills----");
                cmbPaidType.Items.Add("Generated");
                cmbPaidType.Items.Add("UnGenerated");
                cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                // "Cleared" and "UnCleared" become Status "T" and "F" in Fill_InviceGridView; the
                // first entry becomes "A".
                cmbStatus.Items.Clear();
                cmbStatus.Items.Add("----All Bills----");
                cmbStatus.Items.Add("Cleared");
                cmbStatus.Items.Add("UnCleared");
                cmbStatus.Text = cmbStatus.Items[0].ToString();

                // Binding the category table raises SelectedIndexChanged, which does nothing here
                // because FilterFlag is still "F".
                fill_combocategory();


                Fill_PrintPreview_CheckBox();
                // CmbUser must be filled before the first load: Fill_InviceGridView casts its
                // SelectedItem whenever the text is not "User", so an empty combo would fail
                // there.
                Fill_ComboUser();
                Fill_ComboPrint();
                Fill_InviceGridView();

                strInvoicesList = "";
                // The context menu lives on the program-wide global object; it is cleared and
                // refilled so each item calls this form's handlers, then attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();

                Program.oGlobal.CMenuStrip.Items.Add("&Update Supplier", Properties.Resources.Supplier, new EventHandler(btnSupp_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Purchase", Properties.Resources.Purchase, new EventHandler(btndirectInvoice_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, new EventHandler(BtnView_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new EventHandler(btnPrint_Click_1));

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                // Setup is done, so combo changes made by the user now reload the grid.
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

        /// <summary>
        /// Builds a new InvoiceFilter from every filter control, keeps it in ObjInvoiceFilter for
        /// later single-row refreshes by Update_FillGV, and loads the grid through FillGV. It
        /// returns without loading when both amounts are given and From is above To; the grid then
        /// keeps its previous rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                ObjInvoiceFilter = new InvoiceFilter();
                string accName, filter;
                Int64 acCode = 0;

                DateTime inDate; System.DateTime outDate;

                inDate = amPeriod.FromDate;
                strSDate = inDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = inDate;
                outDate = amPeriod.ToDate;
                strEDate = outDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = outDate;
                // An empty city is passed as an empty string.
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                // Start and end of the entry-number range as text; "0" stands for a side that was
                // not typed.
                string strS = "0";
                string strE = "0";

                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strN = txtInvoiceNo.Text.ToString();
                    // Range form. Example: "25-10" has the dash at index 2, giving strS "25" and
                    // strE "10", which are swapped to 10 and 25. "-30" keeps strS "0" and gives 0
                    // to 30; "30-" gives strS "30", strE "0", and after the swap also 0 to 30.
                    if (strN.Contains("-"))
                    {
                        int intLenth = strN.Length;
                        int intPosition = strN.IndexOf("-");
                        if (intPosition > 0) strS = strN.Substring(0, intPosition);
                        if (intLenth != intPosition + 1) strE = strN.Substring(intPosition + 1);
                        string s = "";
                        if (long.Parse(strS) > int.Parse(strE))
                        {
                            s = strS;
                            strS = strE;
                            strE = s;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Each bound goes through GetInvoiceNumber on the data layer before being
                        // set on the filter, while InvoiceNo keeps the text as typed.
                        ObjInvoiceFilter.strStartNum = ObjChallanPDL.GetInvoiceNumber(long.Parse(strS));
                        ObjInvoiceFilter.strEndNum = ObjChallanPDL.GetInvoiceNumber(long.Parse(strE));
                    }
                    else
                    {
                        // A single number sets both bounds to it. txtInvoiceNo_KeyPress limits
                        // typed keys to digits and one dash; if the text still does not parse, the
                        // exception lands in the catch and no load happens.
                        strS = txtInvoiceNo.Text;
                        strE = txtInvoiceNo.Text;
                        
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanPDL.GetInvoiceNumber(long.Parse(strS));
                        ObjInvoiceFilter.strEndNum = ObjChallanPDL.GetInvoiceNumber(long.Parse(strE));
                    }
                }
                else
                {
                     // No entry number typed: InvoiceNo is empty and the range bounds are left
                     // unset.
                     accName = "";
                     ObjInvoiceFilter.InvoiceNo = accName;
                }

                filter = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = filter;

                // Account picked in the supplier or agent pick list; SelId starts at 0, set in the
                // designer, when nothing is picked.
                acCode = alstFilter.SelId;
                ObjInvoiceFilter.CustId = acCode;


                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                // Text of the box labelled ChallanNo, passed as the customer reference number
                // filter.
                ObjInvoiceFilter.CustRefNo = txtPurcInvNo.Text.ToString();


                // AmountFrom and AmountTo use -1 for no bound. When both boxes have text, a lone
                // "." in either one makes that side -1. Example: From "500" with To "200" shows
                // the message, focuses From and returns before FillGV.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the search does
                        // not run.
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
                    // Only one box filled: From takes its value if it has text, otherwise -1.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // Same rules for the upper bound: -1 when To is empty or either box is a lone ".";
                // otherwise the value typed in To.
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

                // Empty transport text is passed as an empty string; txtTransport_KeyDown fills
                // this box from a pick list.
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // Each load unticks Select All so the box does not show as ticked over the new
                // rows.
                chkSelectAll.Checked = false;

                // "User" is the placeholder added first by Fill_ComboUser with value 0; any other
                // choice passes that user's id from the selected item.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                // "---ALL---" is the text fill_combocategory writes into the bound table's first
                // row; that choice passes an empty category, any other passes the category text.
                if (cmbCategory.Text != "---ALL---")
                {
                    ObjInvoiceFilter.Category = cmbCategory.Text;
                }
                else
                {
                    ObjInvoiceFilter.Category = "";
                }
                // Payment Status
                if (cmbPaidType.Text == "Generated")
                {
                    // Cleared is a char: 'T' for Generated, 'F' for UnGenerated and 'A' for every
                    // other text, which is the all-bills entry.
                    ObjInvoiceFilter.Cleared = 'T';
                }
                else if (cmbPaidType.Text == "UnGenerated")
                {
                    ObjInvoiceFilter.Cleared = 'F';
                }
                else
                {
                    ObjInvoiceFilter.Cleared = 'A';
                }

                // Clear Status
                if (cmbStatus.Text == "Cleared")
                {
                    // Status is a string with the same three codes, "T", "F" and "A", taken from
                    // the clear-status combo.
                    ObjInvoiceFilter.Status = "T";
                }
                else if (cmbStatus.Text == "UnCleared")
                {
                    ObjInvoiceFilter.Status = "F";
                }
                else
                {
                    ObjInvoiceFilter.Status = "A";
                }

                FillGV();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the columns and rebuilds them from the DBPurchaseChallanList layout through the
        /// shared grid helper. With AutoGenerateColumns off, only those columns show when dt is
        /// bound. AllowUserToAddRows keeps the grid's trailing new row, which this form uses as its
        /// totals row; several loops stop one row short to skip it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();

                // Clicking any cell selects the whole row, which the current-row path of the
                // action buttons relies on.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBPurchaseChallanList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        //*********************************
        // Name: With_Address_CheckBox()
        //*********************************

        public void With_Address_CheckBox()
        {
            try
            {
                string strWithAdd;
                strWithAdd = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (strWithAdd.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (strWithAdd.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //*********************************
        //Name       : Form Load - Fill_InvoiceType()
        //Desc       : Fill Invoice type from INI file.
        //*********************************

        public void Fill_InvoiceType()
        {
            try
            {
                string s;
                // Holds at most 10 entries; a count above 10 throws once the eleventh is reached,
                // and the catch keeps the ten items already added.
                string[] invType = new string[10];
                string strN, strA, strR, strValue;

                strValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (strValue.ToString() == "T")
                {
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    cmbInvoiceType.Visible = true;
                    strN = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();

                    for (int i = 0; i < int.Parse(strN.ToString()); i++)
                    {
                        s = "InvoiceType" + i.ToString();
                        invType[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", s, "");
                        // An entry with no comma gives IndexOf -1, so Substring throws and the
                        // fill stops at that entry.
                        strA = invType[i].Substring(0, invType[i].IndexOf(','));
                        invType[i] = invType[i].Substring(invType[i].IndexOf(',') + 1, invType[i].Length - strA.Length - 1);
                        strR = invType[i];
                        cmbInvoiceType.Items.Add(new AmisysItem(strA, 0, invType[i], 0));
                    }
                    // The first item is selected; a count of 0 throws here because Items[0] does
                    // not exist.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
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
        /// Picks one challan by the program-wide CurrentRowFlag: "T" means exactly one ticked box
        /// in column 0 decides, anything else means the current row. Previous-year rows, cleared
        /// rows and rows with received quantity above 0 cannot be edited; the last kind opens in
        /// view mode instead. GvId and intRow stay set, so returning to this list refreshes just
        /// that row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int tmpCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // This overload also sets intRow to the ticked row.
                    Get_Selected_Invoices(ref tmpCount, ref GvId);

                    // No tick or more than one tick is refused, and every box in column 0 is
                    // cleared so the user picks again.
                    if (tmpCount > 1 || tmpCount == 0)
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
                    if (dataGridView1.CurrentRow == null) return;
                    // The last row is the totals row, so choosing it does nothing.
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Set_Color_CalculateTotal paints column 1 LightYellow for rows whose IM_Year
                // differs from Program.CurrentYear, so this colour test marks a previous-year
                // record.
                string strstyle = dataGridView1[1, intRow].Style.BackColor.ToString();
                if (strstyle == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You Can Not Edit This Record.");
                    return;
                }

                // Payment Status
                if (dataGridView1["IM_Cleared", intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                Double Rcvdtlt = 0;
                // A null or empty RcvdMtrs counts as 0, which allows editing.
                if (dataGridView1["RcvdMtrs", intRow].Value != null && dataGridView1["RcvdMtrs", intRow].Value.ToString() != "")
                {

                    Rcvdtlt = Convert.ToDouble(dataGridView1["RcvdMtrs", intRow].Value.ToString());
                }
                // Once anything is received the challan opens in view mode instead of edit mode.
                if (Rcvdtlt > 0)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.. You can update HSN";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    string s01 = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + s01);

                    // Show runs before Fill_ControlsWithData, so the child's Load handling runs
                    // before the data is filled in; as an MDI child of this form's parent it
                    // leaves this list open behind it.
                    frmPurchaseChallanGSTNew ff = new frmPurchaseChallanGSTNew();
                    ff.SaveFlag = "View";
                    ff.Flag = "N";
                    ff.GvId = Convert.ToInt64(GvId.ToString());
                    ff.MdiParent = this.MdiParent;
                    ff.Show();
                    ff.Fill_ControlsWithData(GvId);
                }
                else
                {
                    string s1 = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + s1);

                    frmPurchaseChallanGSTNew f = new frmPurchaseChallanGSTNew();
                    f.SaveFlag = "Edit";
                    f.Flag = "N";
                    f.GvId = Convert.ToInt64(GvId.ToString());
                    f.MdiParent = this.MdiParent;
                    f.Show();
                    f.Fill_ControlsWithData(GvId);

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
        /// Binds cmbCategory to the category table. A blank row is added before ReadAll_Category
        /// runs; row 0 then receives "---ALL---" and id 0 and is selected. The catch is empty, so
        /// any error here is ignored without a message and the combo stays as Activated left it.
        /// </summary>
        public void fill_combocategory()
        {
            try
            {

                DataTable dtItem_Category = new DataTable();

                dtItem_Category.Rows.Add();
                Program.ObjItemDL.ReadAll_Category("A", 2, ref dtItem_Category);

                dtItem_Category.Rows[0]["CM_Name"] = "---ALL---";
                dtItem_Category.Rows[0]["CM_Id"] = "0";

                if (dtItem_Category.Rows.Count > 0)
                {
                    cmbCategory.DisplayMember = "CM_Name";
                    cmbCategory.ValueMember = "CM_Id";
                    cmbCategory.DataSource = dtItem_Category;
                    cmbCategory.SelectedIndex = 0;
                }
            }

            catch (Exception)
            {
            }


        }

        /// <summary>
        /// Closing raises FormClosed, which resets the global selections and replaces the
        /// program-wide reference to this list.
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
        /// Replaces dt with a new table read through ReadAll_ChallanList_dt using the current
        /// ObjInvoiceFilter, binds it and then colours it and writes the totals. ObjInvoiceFilter
        /// must already have been built by Fill_InviceGridView.
        /// </summary>
        public void FillGV()
        {
            try
            {
                dt = new DataTable();
                ObjChallanPDL.ReadAll_ChallanList_dt(ref dt, ObjInvoiceFilter);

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
        /// Re-reads one challan: puts GvId into the filter's EditId, runs the same list query, and
        /// swaps the dt row with that IM_Id for the first row returned. It has no catch of its own;
        /// Activated, btnSupp_Click and btnManualClear_Click, its callers here, each wrap it in
        /// theirs.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt2 = new DataTable();
            ObjInvoiceFilter.EditId = GvId;
            ObjChallanPDL.ReadAll_ChallanList_dt(ref dt2, ObjInvoiceFilter);
            if (dt2.Rows.Count > 0)
            {
                // Finds the current row by IM_Id, compared as text against GvId; the first match
                // is the one replaced.
                DataRow[] result = dt.Select("IM_Id='" + GvId + "'");

                int findex = dt.Rows.IndexOf(result[0]);

                dt.Rows.RemoveAt(findex);

                // ImportRow copies the fresh row to the end of dt, which is why the table is
                // sorted again below.
                dt.ImportRow(dt2.Rows[0]);
            }

            // Sorting by IM_date and then IM_InvoiceNo puts the replaced row back into date order;
            // ToTable makes a new table, so dt now points to a new object, which is then bound to
            // the grid.
            System.Data.DataView view = new System.Data.DataView(dt);
            view.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = view.ToTable();

            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;

            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Walks every data row, leaving out the last grid row (the totals row). IM_Cleared "T"
        /// turns the whole row LightGreen; an IM_Year different from Program.CurrentYear turns
        /// columns 0 and 1, IM_Id and IM_InvoiceNo LightYellow; then PendingMtrs 0 or IM_RMClear
        /// "T" turns those cells and IM_Date Green, or else RcvdMtrs above 0 turns them LightBlue.
        /// Later paint wins, so a previous-year row with nothing pending shows Green.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if ((dataGridView1.Rows.Count - 1) != i)
                    {
                        if (dataGridView1["IM_Cleared", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        }
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightYellow;
                        }

                        if (Convert.ToDouble(dataGridView1["PendingMtrs", i].Value.ToString()) == 0 || dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1[0, i].Style.BackColor = Color.Green;
                            dataGridView1[1, i].Style.BackColor = Color.Green;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.Green;
                            dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.Green;
                            dataGridView1["IM_Date", i].Style.BackColor = Color.Green;
                        }
                        else if(Convert.ToDouble(dataGridView1["RcvdMtrs", i].Value.ToString()) > 0)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightBlue;
                            dataGridView1[1, i].Style.BackColor = Color.LightBlue;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightBlue;
                            dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightBlue;
                            dataGridView1["IM_Date", i].Style.BackColor = Color.LightBlue;
                        }
                    }
                }
                // Totals are computed over every row of dt, whatever the grid shows at the moment,
                // and written into the last grid row. Example: bill amounts 1000 and 2500 put 3500
                // there. On an empty table Compute returns DBNull, whose text is empty, so the
                // cell is left as it was.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(Mtrs)", "") != null && dt.Compute("Sum(Mtrs)", "").ToString() != "")
                {
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Mtrs)", "");
                }
                if (dt.Compute("Sum(RcvdMtrs)", "") != null && dt.Compute("Sum(RcvdMtrs)", "").ToString() != "")
                {
                    dataGridView1["RcvdMtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdMtrs)", "");
                }
                if (dt.Compute("Sum(PendingMtrs)", "") != null && dt.Compute("Sum(PendingMtrs)", "").ToString() != "")
                {
                    dataGridView1["PendingMtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingMtrs)", "");
                }
                if (dt.Compute("Sum(ManualQty)", "") != null && dt.Compute("Sum(ManualQty)", "").ToString() != "")
                {
                    dataGridView1["ManualQty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(ManualQty)", "");
                }

                dataGridView1.Focus();
                // The totals row takes its colours from program-wide settings, overriding the row
                // colours above.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // After a single-row action the current cell goes back to that row; both values
                // are then cleared, which keeps Activated from running the single-row refresh
                // again on the next activation.
                if (intRow >= 0 && GvId > 0)
                {
                    dataGridView1.CurrentCell = dataGridView1[0, intRow];
                }
                intRow = -1;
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
        /// Deletes challan GvId through the data layer, then removes its row from dt, re-sorts and
        /// rebinds without a new query, so the other rows stay as they were. GvId is set to 0
        /// before recolouring, so Set_Color_CalculateTotal does not move the current cell back to
        /// the deleted row's index.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                // The id is logged before the delete call, so the log keeps it even if that call
                // fails.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjChallanPDL.DeleteChallan(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                DataRow[] result = dt.Select("IM_Id='" + GvId + "'");

                int foundindex = dt.Rows.IndexOf(result[0]);

                dt.Rows.RemoveAt(foundindex);

                System.Data.DataView view = new System.Data.DataView(dt);
                view.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = view.ToTable();

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                GvId = 0;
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
        /// Uses the same one-challan selection as edit, then refuses previous-year rows, rows with
        /// received quantity above 0 and cleared rows, in that order, before asking Yes or No with
        /// the entry number in the question. Only Yes calls DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                double Rcvdtlt = 0;
                int tmpCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref tmpCount, ref GvId);

                    if (tmpCount > 1 || tmpCount == 0)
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
                    if (dataGridView1.CurrentRow == null) return;
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                string strstyle = dataGridView1[1, intRow].Style.BackColor.ToString();
                if (strstyle == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You Can Not Delete This Record.");
                    return;
                }



                // A null or empty RcvdMtrs counts as 0 and does not block the delete.
                if (dataGridView1["RcvdMtrs", intRow].Value != null && dataGridView1["RcvdMtrs", intRow].Value.ToString() != "")
                {
                    Rcvdtlt = Convert.ToDouble(dataGridView1["RcvdMtrs", intRow].Value.ToString());
                }

                if (Rcvdtlt > 0)
                {
                    LogMessage = "You can not delete this Record";
                    MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // Payment Status
                if (dataGridView1["IM_Cleared", intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string s = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + s + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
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
        /// Returns the IM_Id values of ticked, visible rows as one comma-separated string and puts
        /// their count in intSelRecs; it returns "" when none are ticked and null after an
        /// exception. Example: ticks on rows with ids 12 and 40 give "12,40" and a count of 2.
        /// Unlike the two-argument overload it scans every row and skips hidden ones.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intRecs = dataGridView1.Rows.Count;
                string strTmp = "";
                intSelRecs = 0;
                for (int i = 0; i < intRecs; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 intInvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            intInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strTmp += intInvoiceId.ToString() + ",";
                            intSelRecs++;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Drops the trailing comma left by the loop.
                    strTmp = strTmp.Substring(0, strTmp.Length - 1);
                }
                else
                {
                    strTmp = "";
                }
                return strTmp;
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
        /// Prints a transport challan for the ticked rows, which must all share IM_CustId and
        /// IM_Transport. The report table gets one record built from the first ticked challan's id,
        /// the list of entry numbers, the ticked count and the address flag; TransportChallan.rpt
        /// is then printed or previewed and every tick is cleared. btnPrint_Click_1 calls this when
        /// the print combo shows Transport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                string str = "";
                int cnt = 0;
                str = Get_Selected_Invoices(ref cnt);
                if (str == "")
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // 'Y' prints with the address, 'N' without; 'Y' stays when neither radio is
                // checked.
                char chrAdd = 'Y';

                if (this.OptWithAddress.Checked)
                {
                    chrAdd = 'Y';
                }
                else if (this.optWithoutAdd.Checked)
                {
                    chrAdd = 'N';
                }

                int rCount = dataGridView1.Rows.Count;
                int Counter = 0;
                Int64 prevAccTo = 0;
                Int64 prevInvId = 0;
                string strTmp = "";
                string prevTransport = "";

                for (int i = 0; i < rCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        string strValue = "";
                        // The first ticked row sets the supplier, transport and challan id the
                        // other ticked rows are compared with.
                        if (Counter == 0)
                        {
                            prevAccTo = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            prevTransport = dataGridView1["IM_Transport", i].Value.ToString();
                            prevInvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        }

                        if (prevAccTo != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else if (prevTransport != dataGridView1["IM_Transport", i].Value.ToString())
                        {
                            MessageBox.Show("Select Same Transport", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        strValue = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        // Only the part after the first dash is kept: an entry number "A-105" adds
                        // "105" to the list, one without a dash is added whole.
                        if (strValue.Contains('-'))// If single Invoice Than '-' Comes
                        {
                            int intPos = strValue.IndexOf('-');
                            strValue = strValue.Substring(intPos + 1, strValue.Length - (intPos + 1));
                        }
                        strTmp += strValue + ",";

                        Counter++;
                    }
                }
                if (str != "")
                {
                    strTmp = strTmp.Substring(0, strTmp.Length - 1);
                }
                int vv;

                // As in every report here that reads the report table, Delete_rpt_invoice(0) runs
                // first and the insert second, and the report is printed only after both.
                vv = ObjChallanPDL.Delete_rpt_invoice(0);

                vv = ObjChallanPDL.Insert_SingleData_In_RptInvoice(prevInvId, strTmp, cnt, chrAdd);


                string iniName = "";
                rptViewerCustomer f = new rptViewerCustomer();
                f.ReportName = "TransportChallan.rpt";
                iniName = "TransportChallan.rpt";
                f.ReportPath = Program.oGlobal.RptPath;
                f.ParameterFieldCount = 3;
                string[] arr = new string[10];
                // The report's first parameter is this machine's id; the same id is set on the
                // viewer's first item when previewing.
                arr[0] = Program.oGlobal.MacId.ToString();
                #region same code frmInvoiceTMTListNew

                // With Print Preview unticked the report goes straight to the printer through the
                // viewer's static helper; ticked, a viewer form opens instead.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(iniName, Program.oGlobal.RptPath, 3, arr);
                }
                else if (chkPrintPreview.Checked)
                {
                    f.item[0] = Program.oGlobal.MacId.ToString();   // for to print along with company address at printing we need this code
                    f.Show();
                }
                #endregion

                // All ticks are cleared, including the totals row's cell, so the next action
                // starts from an empty selection.
                int tmpCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < tmpCount; i++)
                {

                    dataGridView1[0, i].Value = 0;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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
        /// Sets up the supplier pick list before it opens: position relative to gbWork, size 420 by
        /// 350, the UserAccountList12 layout and the account group that matches cmbFilter. If
        /// cmbFilter holds neither "Supplier" nor "Supp Agent", GrpNo keeps its previous value.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 465;
                alstFilter.Y_Axis = gbWork.Location.Y + 90;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Supplier")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Supp Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpSupplierAgent.ToString();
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
        /// Picking an account reloads the grid at once, with no FilterFlag check.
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
        /// Ticks (1) or unticks (0) column 0 on every row but the totals row. It handles Click
        /// rather than CheckedChanged, so setting Checked in code, as Fill_InviceGridView and the
        /// print handlers do, does not change any ticks.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int intDGRow;
                if (chkSelectAll.Checked)
                {
                    intDGRow = dataGridView1.Rows.Count;
                    for (int i = 0; i < intDGRow - 1; i++)
                    {

                        dataGridView1[0, i].Value = 1;
                    }

                }
                else if (!chkSelectAll.Checked)
                {
                    intDGRow = dataGridView1.Rows.Count;
                    for (int i = 0; i < intDGRow - 1; i++)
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
        /// Any key pressed in the transport box opens a modal pick list of keyword group 12; a
        /// letter key A to Z (codes 65 to 90, so pressing K, code 75, passes "K") gives the list
        /// its starting text. The chosen text replaces the box, which raises TextChanged and
        /// reloads the grid, and a Tab then moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str = txtTransport.Text.ToString();
                AmisysItem objAmsyItem;
                frmList f = new frmList();
                f.strKeyCode = "Transport";
                f.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = ((Keys)e.KeyCode).ToString();
                }
                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                lstItem = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lst = new List<AmisysItem>();

                for (int k = 0; k < lstItem.Count; k++)
                {
                    // Each keyword becomes a list item from its value and group number.
                    lst.Add(new AmisysItem(lstItem[k].KeyValue__Z_KeyValue, lstItem[k].GrpNo__Z_GrpNo));
                }
                f.Myitems = lst;
                f.X_Axis = txtTransport.Location.X + 135;
                f.Y_Axis = txtTransport.Location.Y;
                f.W_Width = 320;
                f.H_Height = 350;
                // The list is told whether Enter opened it.
                if (e.KeyCode == Keys.Return)
                {
                   f.EnterKeyPressed = true;

                }
                else
                {
                    f.EnterKeyPressed = false;

                }

                f.ShowDialog();
                objAmsyItem = f.SelItem;
                // Setting Text raises txtTransport_TextChanged, which reloads the grid with the
                // new transport.
                txtTransport.Text = objAmsyItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With KeyPreview on, Enter pressed in any control of the form reloads the grid.
        /// </summary>
        private void frmPurchaseChallanTMTList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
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
        /// Prints PChallanListNew.rpt for the ticked visible rows: stores the current row index in
        /// intRow, needs at least one ticked row, stages the ids in the report table with the
        /// address flag, prints or previews, then clears every tick. The designer hides the
        /// PrintList button that calls it.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intDGRow = dataGridView1.Rows.Count;
                string strI = "";
                List<Int64> lstID = new List<long>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string strIds = "";

                int intSelRecords = 0;
                strIds = Get_Selected_Invoices(ref intSelRecords);
                if(intSelRecords == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int vv;
                vv = ObjChallanPDL.Delete_rpt_invoice(0);
                char chrAdd = 'Y';

                if (this.OptWithAddress.Checked)
                {
                    chrAdd = 'Y';
                }
                else if (this.optWithoutAdd.Checked)
                {
                    chrAdd = 'N';
                }


                vv = ObjChallanPDL.Insert_Data_In_RptInvoice(strIds, chrAdd);

                rptViewerCustomer f = new rptViewerCustomer();
                f.ReportName = "PChallanListNew.rpt";
                strI = "PChallanListNew.rpt";
                f.ReportPath = Program.oGlobal.RptPath;
                f.ParameterFieldCount = 3;
                string[] arr = new string[10];
                arr[0] = Program.oGlobal.MacId.ToString();
                #region same code frmInvoiceTMTListNew

                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strI, Program.oGlobal.RptPath, 3, arr);
                }
                else if (chkPrintPreview.Checked)
                {
                    f.item[0] = Program.oGlobal.MacId.ToString();   // for to print along with company address at printing we need this code
                    f.Show();
                }
                #endregion
                intDGRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intDGRow; i++)
                {

                    dataGridView1[0, i].Value = 0;

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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
        /// Reloads only after setup; during setup FilterFlag is "F".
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
        /// Reloads whenever the city text changes, including when the pick list writes a city into
        /// the box; unlike the combo handlers it has no FilterFlag check.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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
        /// Works like txtTransport_KeyDown but with keyword group 2, a fixed list position of 220
        /// by 60 and no Enter flag; the chosen city's text raises TextChanged, which reloads the
        /// grid.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objAmsyItem;
                frmList f = new frmList();
                f.strKeyCode = "City";
                f.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = ((Keys)e.KeyCode).ToString();
                }
                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                lstItem = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lst = new List<AmisysItem>();

                for (int k = 0; k < lstItem.Count; k++)
                {
                    lst.Add(new AmisysItem(lstItem[k].KeyValue__Z_KeyValue, lstItem[k].GrpNo__Z_GrpNo));
                }
                f.Myitems = lst;
                f.X_Axis = 220;
                f.Y_Axis = 60;
                f.W_Width = 300;
                f.H_Height = 350;
                f.ShowDialog();
                objAmsyItem = f.SelItem;
                txtCity.Text = objAmsyItem.Text;

                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the ids of ticked visible rows, stages each challan in the report table with a
        /// copy label, a rate flag, the print kind and the address flag, then prints or previews
        /// the report chosen by PrintFlag: "Challan" gives ChallanDouble.rpt, "Transport" gives
        /// Transport.rpt, "Packing Slip" gives ChallanNew.rpt, and any other value the report taken
        /// from the invoice-type combo.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int intDGRow = dataGridView1.Rows.Count;
                string strI = "";
                string strTable = "";
                List<Int64> lstID = new List<long>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // CurrentRow must exist here; its index is stored in intRow.
                intRow = dr.Index;


                for (int i = 0; i < intDGRow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lstID.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int intIDs = lstID.Count;
                if (intIDs == 0)
                {
                    MessageBox.Show("Please Select Any Challan To print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int vv;

                vv = ObjChallanPDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();


                char chrAdd = 'T';
                // For "Invoice" prints, InvTypeOption "T" in DBPurchaseChallanList keeps the
                // current Originaldup and returns if it is empty; otherwise the invoice-type combo
                // supplies the copy label (its text) and the report file (its second text plus
                // ".rpt").
                strTable = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strTable.ToString() == "T")
                    {
                        if (Originaldup == "" && strI == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        strI = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every print kind other than "Invoice" stages the challans as "Original".
                    Originaldup = "Original";
                }


                for (int i = 0; i < intIDs; i++)
                {
                    string strPrintChalan = "";
                    long intId = long.Parse(lstID[i].ToString());

                    // For challan and packing-slip prints an unticked With Rate box passes
                    // "False"; every other case passes an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            strPrintChalan = "False";
                        }
                    }


                    // The address flag starts at 'T' and becomes 'Y' or 'N' from the radios; it is
                    // recomputed for each challan.
                    if (this.OptWithAddress.Checked)
                    {
                        chrAdd = 'Y';
                    }
                    else if (this.optWithoutAdd.Checked)
                    {
                        chrAdd = 'N';
                    }

                    ObjChallanPDL.InsertData_FromChallan_ToRptInvoice(intId, Originaldup, strPrintChalan, PrintFlag, chrAdd);

                }
                if (intIDs == 0)
                {
                    MessageBox.Show("Please Select Any Challan To print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (intIDs != 0)
                {

                    rptViewerCustomer f = new rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        f.ReportName = "ChallanDouble.rpt";
                        strI = "ChallanDouble.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        f.ReportName = "Transport.rpt";
                        strI = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        f.ReportName = "ChallanNew.rpt";
                        strI = "ChallanNew.rpt";
                    }
                    else
                    {
                        f.ReportName = strI.ToString();
                    }

                    f.ReportPath = Program.oGlobal.RptPath;
                    f.ParameterFieldCount = 3;
                    string[] arr = new string[10];
                    arr[0] = Program.oGlobal.MacId.ToString();


                    #region same code frmInvoiceTMTListNew                

                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strI, Program.oGlobal.RptPath, 3, arr);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        f.item[0] = Program.oGlobal.MacId.ToString();   // for to print alongwith company address at printing we need this code
                        f.Show();
                    }
                    #endregion

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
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
        /// Lets digits and backspace through, and a '.' only while the box has none, so typed text
        /// stays a plain decimal number. Example: in "12.5" another '.' is dropped, in "125" it is
        /// accepted; letters and minus are dropped in both cases. The amount rules in
        /// Fill_InviceGridView rely on this, with a lone "." as their only special case.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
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
        /// Reloads on every change to the transport text, with no FilterFlag check.
        /// </summary>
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

        //*********************************
        //Name       :btndirectInvoice_Click
        //Description:Direct Generate Bill
        //*********************************

        private void btndirectInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                this.DirectFlag = "T";
                strInvoicesList = Get_Selected_Invoices(ref intSelRecs);


                int intRecs = dataGridView1.Rows.Count;
                int cntInv = 0;
                Int64 prevAccTo = 0;
                for (int i = 0; i < intRecs; i++)
                {
                    if (dataGridView1.Rows[i].Visible && Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Payment Status
                        string strstatus = dataGridView1["IM_Cleared", i].Value.ToString();
                        if (strstatus == "T")
                        {
                            LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                        if (cntInv == 0)
                        {
                            prevAccTo = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                        }
                        if (prevAccTo != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // GvId ends as the last ticked id, while intRow -1 keeps Activated off the
                        // single-row path, so the DirectFlag full reload runs when the user
                        // returns.
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        intRow = -1;
                        cntInv++;
                    }
                }
                // The count comes from Get_Selected_Invoices above, so with no ticks the loop
                // finds nothing to check and this message is shown.
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Show runs before Fill_DirectData_FromChallan, so the purchase form is loaded
                // before the challan data is put into it.
                frmPurchaseNew frm = new frmPurchaseNew();
                frm.SaveFlag = "New";
                frm.Flag = "N";
                frm.strChallanId = strInvoicesList;
                frm.SelectedChallanNo = intSelRecs;
                frm.DirectFlag = "T";
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_DirectData_FromChallan(strInvoicesList);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same one-challan selection as edit but with no status checks, and opens the
        /// challan form in view mode. GvId and intRow stay set, so returning to the list refreshes
        /// that row.
        /// </summary>
        private void BtnView_Click(object sender, EventArgs e)
        {
            try
            {
                int tmpCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref tmpCount, ref GvId);

                    if (tmpCount > 1 || tmpCount == 0)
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
                    if (dataGridView1.CurrentRow == null) return;
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                frmPurchaseChallanGSTNew f = new frmPurchaseChallanGSTNew();
                f.SaveFlag = "View";
                f.Flag = "N";
                f.GvId = Convert.ToInt64(GvId.ToString());
                f.MdiParent = this.MdiParent;
                f.Show();
                f.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same one-challan selection, refuses cleared challans, and opens the supplier
        /// form as a modal dialog with the challan id, supplier id, supplier name and IM_CustRefNo.
        /// The dialog blocks, so Update_FillGV refreshes the row as soon as it closes, which also
        /// restores the current row and clears GvId and intRow.
        /// </summary>
        private void btnSupp_Click(object sender, EventArgs e)
        {
            try
            {

                int tmpCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref tmpCount, ref GvId);

                    if (tmpCount > 1 || tmpCount == 0)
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
                    if (dataGridView1.CurrentRow == null) return;
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                string strClearStatus = dataGridView1["IM_Cleared", intRow].Value.ToString();
                if (strClearStatus == "T")
                {
                    LogMessage = "Sorry...  you can not change supplier Name for this challan";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                frmPchallanSupp f = new frmPchallanSupp();
                f.ItemId = GvId;
                f.SuppId = Convert.ToInt32(dataGridView1["IM_CustId", intRow].Value.ToString());
                f.SuppName = dataGridView1["CustName", intRow].Value.ToString();
                f.InvNo = dataGridView1["IM_CustRefNo", intRow].Value.ToString();
                f.ShowDialog();

                Update_FillGV();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets digits and backspace through, and one '-' only while the text has none. Example:
        /// after "10-" another dash is dropped. Fill_InviceGridView then reads the text as one
        /// entry number or as a range.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '-')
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
        /// When the search box is left empty, the placeholder text is put back and the grid is
        /// rebound to a view over the whole of dt, then recoloured and retotalled. Setting the
        /// placeholder raises TextChanged, which skips searching for that exact text.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {

                    txtSerch.Text = "type what you looking";

                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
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
        /// Searches on every change except the placeholder text; the grid, the box and dt go by
        /// reference to the shared grid helper.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Keeps the grid read-only except for the tick column on data rows; entering any other
        /// cell, or any cell of the totals row, makes the whole grid read-only again, so the ticks
        /// are the only values the user can edit.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell curcell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int cn = curcell.ColumnIndex;
                int rn = curcell.RowIndex;
                if (cn == 0 && rn != rowCount - 1)
                    dataGridView1.ReadOnly = false;
                else
                    dataGridView1.ReadOnly = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads on a new user only after setup; during setup FilterFlag is "F".
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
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
        /// The "User" placeholder with value 0 is added first and selected; Fill_InviceGridView
        /// compares the combo text with "User" to pass user id 0, and any other entry carries that
        /// user's id from Program.lstUser.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {

                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }

                CmbUser.Text = CmbUser.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens the transaction list for the current row's challan as a modal dialog, passing id,
        /// entry number, date, supplier name, amount, the purchasechallan_transaction table and its
        /// list section. The totals row has no IM_Id, so double-clicking it opens nothing.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction ff = new frmTranaction();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int rowindex = dr.Index;
                if (dataGridView1["IM_Id", rowindex].Value != null && dataGridView1["IM_Id", rowindex].Value.ToString() != "")
                {
                    Int64 ID = Convert.ToInt64(dataGridView1["IM_Id", rowindex].Value.ToString());
                    ff.Id = ID;
                    ff.InvoiceNum = dataGridView1["IM_InvoiceNo", rowindex].Value.ToString();
                    ff.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", rowindex].Value.ToString());
                    ff.AccName = dataGridView1["CustName", rowindex].Value.ToString();
                    ff.Amt = dataGridView1["IM_BillAmt", rowindex].Value.ToString();
                    ff.TableName = "purchasechallan_transaction";
                    ff.SectionName = "PurchaseChallanTransactionList";
                    ff.StartPosition = FormStartPosition.CenterParent;
                    ff.ShowDialog();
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
        /// Collects ticked visible ids from data rows only, since the loop stops before the totals
        /// row, and opens a report viewer with HeaderVisible (Y or N from the address radio),
        /// FooterName (company name), DMFactor (MaxCounter1 from the INI, default "10"), Header and
        /// the id list. It has no catch of its own, and unlike the other print paths it leaves the
        /// ticks in place.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int rCount = dataGridView1.Rows.Count - 1;
            int Counter = 0;
            List<Int64> lstID = new List<long>();
            string strTmp = "";
            for (int i = 0; i < rCount; i++)
            {
                Int64 intInvoiceId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        intInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strTmp += intInvoiceId.ToString() + ",";
                        Counter++;
                    }
                }
            }
            if (Counter == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                strTmp = strTmp.Substring(0, strTmp.Length - 1);

                string strTmp1 = "N";
                if (this.OptWithAddress.Checked)
                {
                    strTmp1 = "Y";
                }
                else
                {
                    strTmp1 = "N";
                }

                string strHeader = "P U R C H A S E  C H A L L A N";
                rptViewer objrptViewer = new rptViewer();

                objrptViewer.ReportName = "rptPurchaseChallan.Rpt";
                    
                // "Challan" keeps rptPurchaseChallan.Rpt with a delivery-challan heading;
                // "Transport" switches to rptTransportCopy.Rpt with a transport-slip heading.
                if (cmbPrintList.Text == "Challan")
                {
                    strHeader = "D E L I V E R Y  C H A L L A N";
                    objrptViewer.ReportName = "rptPurchaseChallan.Rpt";
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    objrptViewer.ReportName = "rptTransportCopy.Rpt";
                    strHeader = "T R A N S P O R T  S L I P";
                }

                objrptViewer.ReportPath = Program.oGlobal.RptPath;
                // DirectPrint "T" is set only when Print Preview is unticked; the viewer is shown
                // in both cases.
                if (!chkPrintPreview.Checked)
                {
                    objrptViewer.DirectPrint = "T";
                }
                string strDMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanList", "MaxCounter1", "10");
                List<AmisysItem> parameterList = new List<AmisysItem>();
                parameterList.Add(new AmisysItem("HeaderVisible", 0, strTmp1, 0));
                parameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                parameterList.Add(new AmisysItem("DMFactor", 0, strDMFactor, 0));
                parameterList.Add(new AmisysItem("Header", 0, strHeader, 0));
                parameterList.Add(new AmisysItem("strIds1", 0, strTmp, 0));
                objrptViewer.ParameterList = parameterList;
                objrptViewer.Show();

            }
        }

        /// <summary>
        /// Sends the print by the combo's text: "Challan" goes to Print_DelivaryChallan_Double,
        /// "Transport" to btnTransport_Click, and every other text, which here is "ChallanList", to
        /// Print_InvoiceListNew. The context menu's Print item calls this too.
        /// </summary>
        private void btnPrint_Click_1(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "Challan")
                {
                    this.Print_DelivaryChallan_Double();
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    this.btnTransport_Click(sender, e);
                }
                else
                {
                    this.Print_InvoiceListNew();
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
        /// btnPrint_Click_1 matches these exact texts, so renaming an entry means changing its
        /// comparisons too; "Challan" is selected by default.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {

                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("ChallanList");
                cmbPrintList.Items.Add("Transport");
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
        /// Reloads the grid whenever the box is toggled, with no FilterFlag check.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Resets the program-wide selected customer, item, supplier and agent ids, and replaces
        /// the program-wide reference to this list with a new instance that has not been shown yet.
        /// </summary>
        private void frmPurchaseChallanTMTList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZChallanPurchaseList = new frmPurchaseChallanTMTList();
        }
        // Added For Edit New
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int intRecs = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < intRecs - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs++;
                        intRow = i;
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

        //*********************************
        //Name       :btnGSTInvoice_Click
        //Description:GST Purchase from selected challans
        //*********************************
        private void btnGSTInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                this.DirectFlag = "T";
                strInvoicesList = Get_Selected_Invoices(ref intSelRecs);


                int intRecs = dataGridView1.Rows.Count;
                int cntInv = 0;
                Int64 prevAccTo = 0;
                for (int i = 0; i < intRecs; i++)
                {
                    if (dataGridView1.Rows[i].Visible && Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Payment Status
                        string strstatus = dataGridView1["IM_Cleared", i].Value.ToString();
                        if (strstatus == "T")
                        {
                            LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                        if (cntInv == 0)
                        {
                            prevAccTo = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                        }
                        if (prevAccTo != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        intRow = i;
                        cntInv++;
                    }
                }
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                frmGPurchaseDressTMTNew frm = new frmGPurchaseDressTMTNew();
                frm.SaveFlag = "New";
                frm.Flag = "N";
                frm.strChallanId = strInvoicesList;
                frm.SelectedChallanNo = intSelRecs;
                frm.DirectFlag = "T";
                frm.MdiParent = this.MdiParent;
                frm.EntryNumberFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPurchaseChallanList", "PurchaseInvoiceEntryFlag", "F");
                frm.Show();
                frm.Fill_DirectData_FromChallan(strInvoicesList);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works on the current row with no tick logic: if the row has an IM_Id, the manual-clear
        /// form opens as a modal dialog with id, entry number, date, supplier name and amount.
        /// Update_FillGV then re-reads that row and GvId and intRow are cleared.
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null) return;
                frmManualClear ff = new frmManualClear();
                intRow = dataGridView1.CurrentRow.Index;
                if (dataGridView1["IM_Id", intRow].Value != null && dataGridView1["IM_Id", intRow].Value.ToString() != "")
                {

                    GvId = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                    ff.Id = GvId;
                    ff.InvoiceNum = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    ff.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                    ff.AccName = dataGridView1["CustName", intRow].Value.ToString();
                    ff.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                    ff.StartPosition = FormStartPosition.CenterParent;
                    ff.ShowDialog();
                }
                this.Update_FillGV();
                GvId = 0;
                intRow = -1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits ticked visible rows by the text of grid column 5: rows reading "reference" go to
        /// the second list, all others to the first. Only the first list is printed, through
        /// rptPurchaseChallanStatus.rpt; the second list only counts toward the "nothing selected"
        /// check. Example: three ticked rows, one of them "reference", give two ids in strID and
        /// one in strID2. All ticks are cleared afterwards.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strID = "";
                string strID2 = "";
                DateTime InvDate, outDate;
                DataGridViewCell curcell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count - 1;
                int Counter = 0, Counter2 = 0;
                // Both arrays hold one slot per data row, enough for every row to be ticked.
                long[] strReg1arr = new long[rowCount];  //declare the size of an array
                long[] strReg2arr = new long[rowCount];
                InvDate = amPeriod.FromDate;
                outDate = amPeriod.ToDate;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 intInvoiceId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                intInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strID2 += intInvoiceId.ToString() + ",";
                                strReg2arr[Counter2] = intInvoiceId;
                                Counter2++;
                            }
                            else
                            {
                                intInvoiceId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strID += intInvoiceId.ToString() + ",";
                                strReg1arr[Counter] = intInvoiceId;
                                Counter++;
                            }
                        }
                    }
                }
                if ((Counter > 0) || (Counter2 > 0))
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strID.Length > 0)
                {
                    strID = strID.Substring(0, strID.Length - 1);
                }
                if (strID2.Length > 0)
                {
                    strID2 = strID2.Substring(0, strID2.Length - 1);
                }

                string strTmp = "Y";
                if (this.OptWithAddress.Checked)
                {
                    strTmp = "Y";
                }
                else
                {
                    strTmp = "N";
                }


                string strIniReport = "";
                strIniReport = "rptPurchaseChallanStatus.rpt";
                // The heading shows the period picker's dates in the current culture's short date
                // form.
                string fromTo = "From :  " + InvDate.ToShortDateString () + "   To :  " + outDate.ToShortDateString();
                rptViewer objrptViewer = new rptViewer();

                List<AmisysItem> parameterList = new List<AmisysItem>();

                if (strID.Length > 0)
                {
                    objrptViewer.ReportName = strIniReport;
                    objrptViewer.ReportPath = Program.oGlobal.RptPath;

                    parameterList.Add(new AmisysItem("HeaderVisible", 0, strTmp, 0));                   
                    parameterList.Add(new AmisysItem("strIds1", 0, strID, 0));
                    parameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    parameterList.Add(new AmisysItem("Header" , 0, fromTo , 0));

                    objrptViewer.ParameterList = parameterList;
                    objrptViewer.Show();
                }

                int tmpCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < tmpCount; i++)
                {

                    dataGridView1[0, i].Value = 0;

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
        /// Reloads on a new status only after setup; during setup FilterFlag is "F".
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        /// <summary>
        /// Posts the ticked visible challans to stock through PurchaseChallan_ToStockMaster and
        /// shows "Done". DirectFlag is set first, so the next activation reloads the list. It has
        /// no catch block, unlike most handlers in this form.
        /// </summary>
        private void btnStockTransfer_Click(object sender, EventArgs e)
        {
            int intSelRecs = 0;
            this.DirectFlag = "T";
            string strIDs ="";
            strIDs = Get_Selected_Invoices(ref intSelRecs);

            if (intSelRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                ObjChallanPDL.PurchaseChallan_ToStockMaster(strIDs);
                MessageBox.Show("Done");
            }

        }

        /// <summary>
        /// Reloads on a new category only after setup; the binding done by fill_combocategory
        /// happens while FilterFlag is still "F".
        /// </summary>
        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

    }
}
