/*
 * Lists sales challans in a grid, filtered by date, account, number range, amounts and flags, and
 * runs edit, delete, received-flag, manual-clear, invoice and print actions on the checked rows.
 * The Activated handler drives the form: it either reloads only the rows a child form changed
 * (when GvId and intRow, or DirectFlag, were left set) or rebuilds the columns, combos and period
 * defaults. Fill_InviceGridView copies the controls into the shared ObjInvoiceFilter, and FillGV
 * loads dt from ChallanDL with it; Update_FillGV later swaps single rows into dt using that same
 * filter. Set_Color_CalculateTotal colours the rows after every bind and writes the bill total
 * into the grid's trailing new-row slot, which several loops skip by stopping at Rows.Count - 1.
 * Printing takes one of two routes: staging ids in a report table and passing MacId, or passing
 * the joined id list as a report parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Globalization;
using ABM_6.Reports.Master;
using ABM_6.Forms.Invoice;
using System.Web.Script.Serialization;
using ABM_6.Forms.GInvoice;
using ClassLibrary1;
using SyncModels;

namespace ABM_6.Forms.Challan
{
    public partial class frmChallanQuadalioListOnline : Form
    {
        public long InvoiceId;
        /// <summary>
        /// IM_Id of the challan picked by the last single-row action. Besides driving edit, delete,
        /// received and clear, a non-zero value left here, together with intRow &gt;= 0, makes the
        /// next Activated reload just this record instead of resetting the form.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        /// <summary>
        /// Grid row index of the record being acted on. The selection helpers, the print handlers
        /// and manual clear set it. Set_Color_CalculateTotal uses it to put the current cell back
        /// after a rebind, and -1 marks that no row is pending.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        /// <summary>
        /// Read by Read_InvoiceData_ToPrint when the invoice-type option is on: that print stops
        /// while this is empty, and its other branches set it before printing.
        /// </summary>
        public string Originaldup;
        string LogMessage;
        public DateTime SDate, EDate;
        public string strSDate, strEDate;
        /// <summary>
        /// Gate for the filter controls' change handlers. It is "F" while Activated refills the
        /// combos, so setting their items and texts does not start a query for each one, and "T"
        /// once setup ends.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Comma-separated IM_Id list of the challans sent to an invoice form. Activated passes it
        /// to Update_FillGV when DirectFlag is "T", so those rows show their new state.
        /// </summary>
        string strInvoicesList = "";
        /// <summary>
        /// Set to "T" after an invoice form was opened from the checked challans. It tells the next
        /// Activated to reload the strInvoicesList rows, and is then reset to "F".
        /// </summary>
        public string DirectFlag = "F";
        /// <summary>
        /// Table bound to the grid. FillGV replaces it, while Update_FillGV, DELETE_Function and
        /// the search handlers edit it, re-sort it or view it, so it holds the rows the grid lists
        /// and is the source for the bill total.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// Filter built by Fill_InviceGridView. It is kept as a field so that Update_FillGV can
        /// pass the same criteria when it reloads individual rows.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        public frmChallanQuadalioListOnline()
        {
            InitializeComponent();
        }

        #region ===== FORM LOAD ======
        /// <summary>
        /// Load only logs and applies the theme and the user rights. All data setup is left to
        /// Activated, which also runs when the form first appears.
        /// </summary>
        private void frmChallanQuadalioListOnline_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ===== END FORM LOAD ======

        /// <summary>
        /// Data-layer object for challan reads, writes and report staging, built from
        /// Program.MyCmp2 and Program.oGlobal. As a field initializer it runs before the
        /// constructor body, so it exists before InitializeComponent wires any event.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        #region ======= FILL PRINT CHECK BOX ======= 
        /// <summary>
        /// Sets the preview box from the company INI file: "T" checks it, "F" clears it, and any
        /// other value, including the empty default, leaves the designer state, which is unchecked.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strsetting = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (strsetting == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strsetting == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======= END FILL PRINT CHECK BOX ======= 

        #region ==== FORM ACTIVATED ===================
        public string SaveFlag = "";
        /// <summary>
        /// Runs on every activation, including each return from the edit or invoice forms opened
        /// here. On those returns only the changed rows are reloaded, which keeps the user's list,
        /// filters and selection; the full reset branch runs otherwise.
        /// </summary>
        private void frmChallanQuadalioListOnline_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Return from edit: btnEdit_Click left GvId and intRow set through
                // Get_Selected_Invoices, so only that record is reloaded. Both are then cleared so
                // that the next activation does not reload it again.
                if ((GvId != 0) && (intRow >= 0))
                {
                    Update_FillGV(GvId.ToString());
                    GvId = 0;
                    intRow = -1;
                    DirectFlag = "F";
                }
                else if (DirectFlag == "T")
                {
                    // Return from an invoice form opened by btndirectInvoice_Click or
                    // btnGSTInvoice_Click: every challan that was sent to it is reloaded, so its
                    // cleared or created state shows.
                    Update_FillGV(strInvoicesList.ToString());
                    GvId = 0;
                    intRow = -1;
                    DirectFlag = "F";
                }
                else
                {
                    // Full setup. FilterFlag goes to "F" first because the combo fills below raise
                    // SelectedIndexChanged; without it each fill would run a query with half-set
                    // filters. The grid is not loaded here, so rows appear once a filter runs.
                    // Text boxes such as city, LR number and transport keep their previous text.
                    FilterFlag = "F";
                    AddColumns();
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");
                    cmbFilter.Items.Add("Agent");
                    cmbFilter.Items.Add("Haste");
                    // cmbFilter chooses which account group alstFilter_ShowList offers and is
                    // copied to FilterAccType; "Customer" is the starting choice.
                    cmbFilter.Text = cmbFilter.Items[0].ToString();
                    // With AcceptButton set, Enter presses Filter. Because KeyPreview is on, the
                    // form's KeyPress handler also reloads the list on Enter.
                    AcceptButton = btnFilter;
                    Fill_ComboItemCategory();
                    fill_combocategory();
                    Fill_ComboUser();
                    With_Address_CheckBox();
                    CancelButton = btnCancel;

                    // The period mode comes from the INI file. "M" sets both dates to today and
                    // leaves the control month-wise. Any other value gives a date range that ends
                    // today and whose length comes from PeriodDays, 7 by default.
                    string strP = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "Period", "D");
                    // int.Parse throws on a non-numeric PeriodDays. The catch below then shows the
                    // error, and the rest of this setup is skipped.
                    int iDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "PeriodDays", "7"));
                    if (strP == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string strMonth = System.DateTime.Now.Month.ToString();
                        string strYear = System.DateTime.Now.Year.ToString();
                        // Worked example with the default of 7 days: on the 20th the range starts
                        // on the 13th of this month, and on the 5th it starts on the 1st. The
                        // start therefore never falls in the previous month.
                        int iDay = System.DateTime.Now.Day;
                        string strdt1;
                        if (iDay > iDays)
                        {
                            // The date is built as a day/month/year string and read back with
                            // that same fixed pattern, whatever the current culture's date
                            // order.
                            strdt1 = (iDay - iDays).ToString() + "/" + strMonth + "/" + strYear;
                        }
                        else
                        {
                            strdt1 = "01/" + strMonth + "/" + strYear;
                        }
                        amPeriod.FromDate = DateTime.ParseExact(strdt1, "d/M/yyyy", CultureInfo.InvariantCulture);
                        amPeriod.ToDate = System.DateTime.Now;
                    }

                        // These three combos drive Cleared, CustomerType and ChallanRcvd in
                        // Fill_InviceGridView, which compares against these exact texts. Renaming
                        // an item here needs the same change there.
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Qty----");
                        cmbPaidType.Items.Add("Clear Qty");
                        cmbPaidType.Items.Add("Pending Qty");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        cmbCustomerType.Items.Clear();
                        cmbCustomerType.Items.Add("--ALL--");
                        cmbCustomerType.Items.Add("WholeSale");
                        cmbCustomerType.Items.Add("Retailer");
                        cmbCustomerType.Text = cmbCustomerType.Items[0].ToString();

                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();

                        // Item categories are filled a second time at this point; both fills run
                        // while FilterFlag is still "F", so neither one reloads the grid.
                        Fill_ComboItemCategory();
                        Fill_PrintPreview_CheckBox();

                    // The print choices are filled last, and then FilterFlag opens the change
                    // handlers. strInvoicesList is emptied so that an old list cannot be reloaded
                    // on a later activation.
                    Fill_ComboPrint();
                    FilterFlag = "T";
                    strInvoicesList = "";

                    // The context menu strip is shared through Program.oGlobal, so it is emptied
                    // before this form's items are added. Without the clear, each activation would
                    // add the five items again.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, new System.EventHandler(btnRCVD_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Generate Invoice", ABM_6.Properties.Resources.Invoice, new System.EventHandler(btndirectInvoice_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new System.EventHandler(btnPrint_Click_1));

                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    amPeriod.Focus();
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ==== END FORM ACTIVATED ===================

        #region ======= FILL GRID FOR INVOICES ======= 
        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and hands it to FillGV. Empty text
        /// boxes map to "", empty amounts map to -1, and the "ALL" combo entries map to "", 'A' or
        /// 0. If the amount range is reversed, nothing is queried.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                string MyFlag, tempinvoice;
                string FilterOn = "";
                long FilterCode = 0;
                DateTime dtSDate, dtEDate;
                dtSDate = amPeriod.FromDate;
                strSDate = dtSDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtSDate;
                dtEDate = amPeriod.ToDate;
                strEDate = dtEDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dtEDate;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string strSInvNo = "0";
                string strEInvNo = "0";
                // The invoice box holds a single number or a range "a-b", as allowed by
                // txtInvoiceNo_KeyPress. Each end goes through GetInvoiceNumber to give
                // strStartNum and strEndNum; a single number gives the same value for both.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string ss;
                    ss = txtInvoiceNo.Text.ToString();
                    // Range parsing, traced: "12-15" gives start "12" and end "15"; "15-12" is
                    // swapped to 12 and 15; "-15" leaves the start at "0"; "12-" leaves the end at
                    // "0", and since 12 > 0 the swap yields 0 to 12.
                    if (ss.Contains("-"))
                    {
                        int x = ss.Length;
                        int y = ss.IndexOf("-");
                        if (y > 0) strSInvNo = ss.Substring(0, y);
                        if (x != y + 1) strEInvNo = ss.Substring(y + 1);
                        string strInv = "";
                        if (long.Parse(strSInvNo) > int.Parse(strEInvNo))
                        {
                            strInv = strSInvNo;
                            strSInvNo = strEInvNo;
                            strEInvNo = strInv;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanDL.GetInvoiceNumber(long.Parse(strSInvNo));
                        ObjInvoiceFilter.strEndNum = ObjChallanDL.GetInvoiceNumber(long.Parse(strEInvNo));
                    }
                    else
                    {
                        strSInvNo = txtInvoiceNo.Text;
                        strEInvNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanDL.GetInvoiceNumber(long.Parse(strSInvNo));
                        ObjInvoiceFilter.strEndNum = ObjChallanDL.GetInvoiceNumber(long.Parse(strEInvNo));
                    }
                }
                else
                {
                    tempinvoice = "";
                    ObjInvoiceFilter.InvoiceNo = tempinvoice;
                }

                FilterOn = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = FilterOn;

                // SelId of the account picker is used as the customer, agent or haste id,
                // whichever group cmbFilter names. Its designer value is 0 until an account is
                // picked.
                FilterCode = alstFilter.SelId;
                ObjInvoiceFilter.CustId = FilterCode;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                #region ==== Get Amount From , To ======
                // The amount bounds use -1 for "no bound". A lone "." in either box drops both
                // bounds, so from "." and to "500" gives -1 and -1. When both are numbers and from
                // exceeds to, the method warns and returns before FillGV, and the grid keeps its
                // previous rows. A single filled box sets only that bound.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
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

                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                    {
                        MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                        txtAmountTo.Focus();
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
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
                #endregion
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // The sale-type text is sent as Note1, and an empty box sends "".
                if (txtSalesType.Text.Length > 0)
                {
                    ObjInvoiceFilter.Note1 = txtSalesType.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.Note1 = "";
                }

                // "---ALL---" is the row that fill_combocategory puts first, and it is sent as an
                // empty category.
                if (cmbCategory.Text != "---ALL---")
                {
                    ObjInvoiceFilter.Category = cmbCategory.Text;
                }
                else
                {
                    ObjInvoiceFilter.Category = "";
                }

                // The combos are matched by their visible text, so these strings must stay the
                // same as the items added in Activated.
                if (cmbCustomerType.Text == "--ALL--")
                {
                    ObjInvoiceFilter.CustomerType = "";
                }
                else
                {
                    ObjInvoiceFilter.CustomerType = cmbCustomerType.Text.ToString();
                }

                if (cmbyesno.Text == "Received Challan")
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if (cmbyesno.Text == "Not Received")
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else
                {
                    ObjInvoiceFilter.ChallanRcvd = "";
                }

                if (cmbPaidType.Text == "Clear Qty")
                {
                    ObjInvoiceFilter.Cleared = 'T';
                }
                else if (cmbPaidType.Text == "Pending Qty")
                {
                    ObjInvoiceFilter.Cleared = 'F';
                }
                else
                {
                    ObjInvoiceFilter.Cleared = 'A';
                }

                // The "User" entry, which Fill_ComboUser adds first, means any user; every other
                // entry carries the user id as its Value.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                // SelectedValue is the IM_ItemId of the chosen item-category row, and "0" for the
                // ---ALL--- row added by Fill_ComboItemCategory.
                ObjInvoiceFilter.SubSalesManId = long.Parse(cmbItemCategory.SelectedValue.ToString());
                // A reload replaces the rows, so Select All is cleared before the new list
                // appears.
                chkSelectAll.Checked = false;

                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion =========END FILLINVOICE GRIDVIEW =================

        #region ======= ADD COLUMNS ======= 
        /// <summary>
        /// Rebuilds the grid columns from the "DBChallanList" layout through
        /// Weldano.AmiGridView.SetGridViewList. With AutoGenerateColumns off, binding dt shows only
        /// those columns. The code reads column 0 as the row check and uses names such as IM_Id,
        /// IM_Cleared and IM_BillAmt, so the layout must contain them.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("DBChallanList", ref dataGridView1,"T");

                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // This leaves a new-row slot at the bottom, which Set_Color_CalculateTotal uses as
                // the totals row. Loops that stop at Rows.Count - 1 skip it, and the CellEnter
                // handler keeps it read-only.
                this.dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======= END ADD COLUMNS ======= 

        #region ===== WITH|WITHOUT ADDRESS CHECKBOX ======= 
        /// <summary>
        /// Same INI pattern as the preview box: "T" selects With Address, "F" selects Without
        /// Address, and any other value keeps the designer default, which is With Address.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strR = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (strR.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (strR.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ===== END WITH~WITHOUT ADDRESS CHECKBOX ======= 

        #region ===== SET GV STRUCTURE ======
        /// <summary>
        /// Sets widths, visibility and colours by column position, so it needs at least five
        /// columns. Any exception is shown and logged.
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
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ===== END SET GV STRUCTURE ======

        #region ========== BTN EDIT CLICK ==========
        /// <summary>
        /// Edit needs exactly one checked row. Get_Selected_Invoices stops counting at two, and on
        /// zero or several rows every check is cleared so the user starts over.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                Get_Selected_Invoices(ref intSelRecs, ref GvId);
                if (intSelRecs > 1 || intSelRecs == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    // Cell 1 is LightYellow only for rows whose IM_Year differs from
                    // Program.CurrentYear, as painted by Set_Color_CalculateTotal. The colour test
                    // therefore keeps those records from being opened.
                    if (this.dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                    {
                        MessageBox.Show("You can not delete this Record.");
                        return;
                    }
                    else
                    {
                        // "T" here also covers manually cleared rows, because
                        // Set_Color_CalculateTotal writes "T" into this cell whenever IM_RMClear
                        // is "T".
                        if (dataGridView1["IM_Cleared", intRow].Value.ToString() == "T")
                        {
                            LogMessage = "Sorry... This Record Can Not Be Edited";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                        string strInvoice = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                        Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvoice);

                        // The edit form is shown before Fill_ControlsWithData loads the record
                        // into it. GvId and intRow stay set, so when this list is activated again
                        // the edited record is reloaded on its own.
                        frmChallanQuadalioNewOnline oChallanNew = new frmChallanQuadalioNewOnline();
                        oChallanNew.SaveFlag = "Edit";
                        oChallanNew.Flag = "N";
                        oChallanNew.ItemId = Convert.ToInt64(GvId.ToString());
                        SaveFlag = "Edit";
                        oChallanNew.MdiParent = this.MdiParent;
                        oChallanNew.Show();
                        oChallanNew.Fill_ControlsWithData(GvId);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ========== END BTN EDIT CLICK ==========

        #region ====== BTN CANCEL CLICK ======
        /// <summary>
        /// Closing also raises FormClosed, which puts a fresh instance into
        /// Program.frmZChallansalesList.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion  ====== END BTN EDIT CANCEL ======

        #region ========UPDATE GRID WITH NEW DATA===========
        /// <summary>
        /// Reloads the challans whose ids are in strId, one id or a comma list, with the current
        /// ObjInvoiceFilter. For each returned row it removes the dt row with the same IM_Id and
        /// imports the new one, so the rest of the list survives.
        /// </summary>
        public void Update_FillGV(string strId)
        {
            DataTable dtNew = new DataTable();
            ObjChallanDL.ReadAll_ChallanList_Datatable_271120(ref dtNew, ObjInvoiceFilter, strId);
            int j;
            string strNewId;
            DataRow[] dRow;
            int i;
            for (int x = 0; x < dtNew.Rows.Count; x++)
            {
                strNewId = dtNew.Rows[x]["IM_Id"].ToString();
                dRow = dt.Select("IM_Id='" + strNewId + "'");
                i = dt.Rows.IndexOf(dRow[0]);
                dt.Rows.RemoveAt(i);
                dt.ImportRow(dtNew.Rows[x]);
            }
            // ImportRow appends at the end, so dt is re-sorted by prefix and number and rebuilt as
            // a new table before the rebind; Set_Color_CalculateTotal then repaints and retotals.
            // Rows that the query does not return are left unchanged in dt.
            DataView dv1 = new DataView(dt);
            dv1.Sort = " IM_Prefix Asc, IM_InvoiceNo Asc";
            dt = dv1.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }
        #endregion ========END UPDATE GRIDVIEW========

        #region ===== FILL INVOICE GRID VIEW =======
        /// <summary>
        /// Loads the whole list for the filter into a new dt, passing "0" where Update_FillGV
        /// passes ids, then binds it and repaints. The parameter has the same name as the field and
        /// hides it inside this method.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                ObjChallanDL.ReadAll_ChallanList_Datatable_271120(ref dt, ObjInvoiceFilter, "0");
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ===== END FILL INVOICE GRID VIEW =======

        #region ====== SET_COLOR_CALCULATETOTAL ======
        /// <summary>
        /// Runs after every rebind. Rows are LightGreen when IM_Cleared is "T", LightSeaGreen when
        /// IM_RMClear is "T", and LightPink otherwise. Rows from another year get LightYellow on
        /// four cells, and edit, delete and manual clear test those cells' colour as a lock.
        /// Exceptions are caught with no message, so a missing column stops the painting partway.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (!((dataGridView1.Rows.Count - 1) == i))
                    {
                        if (dataGridView1["IM_Cleared", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        }
                        else if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            // Writing "T" into the bound cell also sets it in the dt row. The
                            // cleared tests in edit, delete and both invoice buttons then treat a
                            // manually cleared challan like a cleared one.
                            dataGridView1["IM_Cleared", i].Value = "T";
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        }
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1[3, i].Style.BackColor = Color.LightYellow;
                        }
                    }
                }
                // Compute returns DBNull when there is nothing to sum, and its text is then empty,
                // so a total is written only when a sum exists. The sum goes into the last grid
                // row, the new-row slot, which then takes the program-wide totals colours.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                    {
                        dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                    }
                }

                this.dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // After a rebind the current cell is restored. With a GvId, its row is looked up
                // in the freshly sorted dt, because the record may have moved; without one, the
                // old index is reused and then cleared. Row 0 is never restored, because the test
                // is intRow > 0.
                if (intRow > 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] dr = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(dr[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        this.dataGridView1.CurrentCell = this.dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception)
            { }
        }
        #endregion ====== END SET_COLOR_CALCULATETOTAL ======

        #region ========DELETE FUNCTION========
        /// <summary>
        /// Reads the full challan before deleting it, because UpdateToServer needs its order link
        /// and item lines. After the delete the row is removed from dt locally instead of by a new
        /// query, dt is re-sorted and rebound, and GvId is zeroed so that the next Activated does
        /// not try to reload a deleted record.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ABM6_Challan.Defination.Challan ObjDelChln = new ABM6_Challan.Defination.Challan();
                ObjDelChln = ObjChallanDL.Read_Challan_271120(GvId);
                ObjChallanDL.DeleteChallan(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int i = dt.Rows.IndexOf(dr[0]);

                dt.Rows.RemoveAt(i);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_Prefix Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
                UpdateToServer(GvId, ObjDelChln);
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ========END DELETE FUNCTION========

        #region ===== UPDATE TO SERVER ======
        /// <summary>
        /// Reverses the order references on the web service for a deleted challan. Only a challan
        /// with an order id is sent. Each item line with an order id of its own becomes one entry,
        /// with the challan id as refid and its pieces negated, so 12 pieces become "-12". The body
        /// is JSON from JavaScriptSerializer, posted to WebURL plus the fixed path. Any exception
        /// ends the method with no message, after the local delete has already happened.
        /// </summary>
        public void UpdateToServer(long Id, ABM6_Challan.Defination.Challan ObjChallan)
        {
            try
            {
                //===== Order Reference Update To Server ========
                if (ObjChallan.OrderId__IM_OrderId > 0)
                {
                    string urlname = Program.oGlobal.WebURL + "ABM6/PHP/v0/order_del_reference.php";
                    OrderInsert Obj = new OrderInsert();
                    Obj.clientcode = Program.oGlobal.CmpCode;
                    Obj.username = Program.oGlobal.RegId;
                    Obj.orders_data = new List<OrderInsert.OrderDetails>();
                    for (int i = 0; i < ObjChallan.ItemDetail.Count; i++)
                    {
                        if (ObjChallan.ItemDetail[i].OrderId__IT_OrderId > 0)
                        {
                            OrderInsert.OrderDetails ObjDt = new OrderInsert.OrderDetails();
                            ObjDt.orderid = ObjChallan.OrderId__IM_OrderId.ToString();
                            ObjDt.refid = Id.ToString();
                            ObjDt.reftype = "Challan";
                            ObjDt.itemid = ObjChallan.ItemDetail[i].ItemId__IT_ItemId.ToString();
                            ObjDt.refqty = (-1 * ObjChallan.ItemDetail[i].Pcs__IT_Pcs).ToString();
                            Obj.orders_data.Add(ObjDt);
                        }
                    }
                    JavaScriptSerializer json_serializer = new JavaScriptSerializer();
                    string jsonstring = json_serializer.Serialize(Obj);
                    string ss = Program.ObjAccountDL.webPostMethod(jsonstring, urlname);
                }
                //===== END Order Reference Update To Server ========
            }
            catch (Exception ex)
            {
            }
        }
        #endregion ===== UPDATE TO SERVER ======

        #region ===== BTN DELETE CLICK ===============
        /// <summary>
        /// The delete rules match edit: exactly one checked row, not cleared (manually cleared
        /// included), and not a previous-year row. A Yes/No confirmation comes before
        /// DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                Get_Selected_Invoices(ref intSelRecs, ref GvId);
                if (intSelRecs > 1 || intSelRecs == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    if (dataGridView1["IM_Cleared", intRow].Value.ToString() == "T")
                    {
                        LogMessage = "Sorry... This Record Can Not Be Deleted";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }

                    if (this.dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                    {
                        MessageBox.Show("You can not delete this Record.");
                        return;
                    }
                    else
                    {
                        string strInvoice = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                        switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoice + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.Yes:
                                DELETE_Function();
                                break;
                            case DialogResult.No:
                                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                                break;
                        }
                    }
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion  ====== END BTN DELETE CLICK ======

        #region ======= BTN CHALLAN PRINT ======
        /// <summary>
        /// Used for the "Challan" and "Packing Slip" print choices. After the report is launched,
        /// every check is cleared and Select All is unticked, so the next print starts with nothing
        /// selected.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");

                int intTotalrows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intTotalrows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======= END BTN CHALLAN PRINT ======

        #region ======= READ INVOICE DATA TO PRINT ======
        /// <summary>
        /// Staging-table route: Delete_rpt_invoice(0) empties the table, Insert_Data_In_RptInvoice
        /// writes the checked ids, and the chosen .rpt file is printed directly or previewed with
        /// MacId as its first parameter.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intTotalrows = dataGridView1.Rows.Count;
                string strInvoice = "";
                string strPack = "";
                List<long> Colitems = new List<long>();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                for (int i = 0; i < intTotalrows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Colitems.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                    else // agar chack se nahi chlta to current select wo chlta hai
                    {
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", dr.Index].Value.ToString());
                    }
                }

                int intSelectedColCnt = Colitems.Count;  // here you got the count of data grid selected line
                int not = ObjChallanDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice obj = new ABM6_Invoice.Defination.Invoice();

                // With the invoice-type option set to "T", strPack is still empty at this point,
                // so an "Invoice" print stops whenever Originaldup is empty; with the option off,
                // the challan report is used.
                strInvoice = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strInvoice.ToString() == "T")
                    {
                        if ((Originaldup == "") && (strPack == ""))
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = "Original";
                        strPack = "ChallanNew.rpt";
                    }
                }
                else // Others
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < intSelectedColCnt; i++)
                {
                    long CRecId = Convert.ToInt64(Colitems[i].ToString());
                    if ((PrintFlag == "Challan") || (PrintFlag == "Packing Slip"))
                    {
                        if (chkwithRate.Checked == false)
                        {
                            obj.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                }

                // The empty-selection check comes after the staging table was emptied, so
                // returning here still leaves the table cleared.
                if (intSelectedColCnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The flag is 'N' only when Without Address is selected and With Address is not;
                // in any other state the rows are staged with address.
                not = ObjChallanDL.Insert_Data_In_RptInvoice(string.Join(",", Colitems), (OptWithAddress.Checked == false && optWithoutAdd.Checked == true) ? 'N' : 'Y');

                if (intSelectedColCnt != 0)
                {
                    //Variable declaration
                    rptViewerCustomer objRep;
                    string[] str1;
                    objRep = new rptViewerCustomer();

                    // Each flag picks its report name. Any other flag, such as "Invoice", falls
                    // back to strPack.
                    if (PrintFlag == "Challan")//Challan
                    {
                        objRep.ReportName = "ChallanNew.rpt"; strPack = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objRep.ReportName = "TransportChallan.rpt"; strPack = "TransportChallan.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        objRep.ReportName = "InvoiceList.rpt"; strPack = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objRep.ReportName = "ChallanNew.rpt"; strPack = "ChallanNew.rpt";
                    }
                    else
                    {
                        objRep.ReportName = strPack.ToString();
                    }

                    objRep.ReportPath = Program.oGlobal.RptPath;
                    // Both the direct-print helper and the viewer get three parameter slots with
                    // MacId first, and the same file name and path.
                    objRep.ParameterFieldCount = 3;
                    str1 = new string[10];
                    str1[0] = Program.oGlobal.MacId.ToString();

                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strPack, Program.oGlobal.RptPath, 3, str1);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        objRep.item[0] = Program.oGlobal.MacId.ToString();
                        objRep.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======= END READ INVOICE DATA TO PRINT ======

        #region ====== GET SELECTED INVOICES =======
        /// <summary>
        /// Returns the IM_Id values of the checked, visible rows as "id,id" and counts them in
        /// intSelRecs; rows 5 and 9 checked give "5,9" and 2. Rows hidden by the search are left
        /// out, and with none selected the result is "" with a count of 0. On an error the count
        /// may be partial and "" is returned.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int intTotalrows = dataGridView1.Rows.Count;
                intSelRecs = 0; string IID = "";
                for (int i = 0; i < intTotalrows; i++)
                {
                    // Convert.ToBoolean turns the 1 and 0 written by Select All and the clearing
                    // loops into true and false, and turns a null check cell, such as the one in
                    // the new-row slot, into false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intCurrentRow = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            intCurrentRow = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IID = IID + intCurrentRow.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    IID = IID.Substring(0, IID.Length - 1);
                }
                else
                {
                    IID = "";
                }
                return IID;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        #endregion ====== END GET SELECTED INVOICES =======


        #region ======== BTN TRANSPORT PRINT =========
        /// <summary>
        /// Transport print for checked rows that share one customer and one transport. The first
        /// checked row sets both and supplies its IM_Id, and any mismatch stops with a warning.
        /// Invoice numbers are cut after the first dash, so "A-105" gives "105", and are joined
        /// with commas for the staging call.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                string strRecordId = "";
                int intSelRecs = 0;
                strRecordId = Get_Selected_Invoices(ref intSelRecs);  // here you got the string 
                if (strRecordId == "")
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // The address flag is 'Y' unless only Without Address is selected.
                char NAddress;
                if (OptWithAddress.Checked == true)
                {
                    NAddress = 'Y';
                }
                else if (optWithoutAdd.Checked == true)
                {
                    NAddress = 'N';
                }
                else
                {
                    NAddress = 'Y';
                }
                int Totalrows = dataGridView1.Rows.Count;
                int intSelRec = 0;
                long cast = 0;
                long custId = 0;
                string InvoiceNumber = "";
                string transport = "";
                string strInvNumbersIds = "";

                for (int i = 0; i < Totalrows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        InvoiceNumber = "";
                        if (intSelRec == 0)
                        {
                            custId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            transport = dataGridView1["IM_Transport", i].Value.ToString();
                            cast = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                        }
                        if (custId != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        if (transport != dataGridView1["IM_Transport", i].Value.ToString())
                        {
                            MessageBox.Show("Select Same Transport", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        InvoiceNumber = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                        if (InvoiceNumber.Contains('-'))
                        {
                            int index = InvoiceNumber.IndexOf('-');
                            InvoiceNumber = InvoiceNumber.Substring(index + 1, InvoiceNumber.Length - (index + 1));
                        }

                        strInvNumbersIds = strInvNumbersIds + InvoiceNumber + ",";
                        intSelRec = intSelRec + 1;
                    }
                }

                // Drops the trailing comma. strRecordId cannot be empty here, because that case
                // returned above, so at least one number was added.
                if (strRecordId != "")
                {
                    strInvNumbersIds = strInvNumbersIds.Substring(0, strInvNumbersIds.Length - 1);
                }
                int not = ObjChallanDL.Delete_rpt_invoice(0);
                // cast, the first checked row's IM_Id, is passed with the number list, the count
                // and the address flag. The transport report then prints or previews with MacId.
                not = ObjChallanDL.Insert_SingleData_In_RptInvoice(cast, strInvNumbersIds, intSelRecs, NAddress);
                string strRptName = "";
                rptViewerCustomer ObjRpt = new rptViewerCustomer();
                ObjRpt.ReportName = "TransportChallan.rpt";
                strRptName = "TransportChallan.rpt";
                ObjRpt.ReportPath = Program.oGlobal.RptPath;
                ObjRpt.ParameterFieldCount = 3;
                string[] str1 = new string[10];
                str1[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strRptName, Program.oGlobal.RptPath, 3, str1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    ObjRpt.item[0] = Program.oGlobal.MacId.ToString();
                    ObjRpt.Show();
                }

                int intTotalrows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intTotalrows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion  ======== END BTN TRANSPORT PRINT =========


        #region ========FILTER BUTTON CLICK===============
        /// <summary>
        /// Also the form's AcceptButton, so Enter reaches here as well.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ===============END FILTER BUTTON CLICK===============

        #region ========ALIST SHOWLIST===============
        /// <summary>
        /// Runs before the account list pops up. It places the list relative to gbWork, sizes it,
        /// names its layout section and limits it to the group chosen in cmbFilter; any other text
        /// leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = this.gbWork.Location.X + 465;
                alstFilter.Y_Axis = this.gbWork.Location.Y +90;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion ======END ALIST SHOWLIST============

        #region ========ALIST SELINDEXCHANGED===============
        /// <summary>
        /// Picking an account reloads the list at once, without the FilterFlag test that the combo
        /// handlers use.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======END ALIST SELINDEXCHANGED============

        #region ======= CHKSELECT ALL ========
        /// <summary>
        /// Writes 1 or 0 into the check cell of every row except the last. The Click event sees the
        /// Checked value after the box has already toggled.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int Totalrows;

                if (chkSelectAll.Checked)
                {
                    Totalrows = dataGridView1.Rows.Count;
                    for (int i = 0; i < Totalrows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    Totalrows = dataGridView1.Rows.Count;
                    for (int i = 0; i < Totalrows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======= END CHKSELECT ALL ========

        #region ======== ALSTFILTER KEY PRESS ==========
        /// <summary>
        /// Enter (character 13) becomes Tab, so focus moves on from the picker.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13) // equal to wparam = vk_return
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======== END ALSTFILTER KEY PRESS ==========

        #region ======= TXTTRANSPORT KEY DOWN =========
        /// <summary>
        /// Any key pressed in the transport box opens the keyword picker for list 12. A letter key
        /// A–Z (key values 65 to 90) seeds its search text, and Enter is passed on as
        /// EnterKeyPressed. Writing the picked text back raises txtTransport_TextChanged, which
        /// reloads the grid, and Tab then moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String transport = txtTransport.Text.ToString();
                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "Transport";
                frmlist.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> ObjItemKeywords = new List<ABM6_Item.Keyword>();
                ObjItemKeywords = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> Item = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ObjItemKeywords.Count; i++)
                {
                    Item.Add(new Weldano.AmisysItem(ObjItemKeywords[i].KeyValue__Z_KeyValue, ObjItemKeywords[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = Item;
                frmlist.X_Axis = this.gbWork.Location.X + 450;
                frmlist.Y_Axis = this.gbWork.Location.Y - 5;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmlist.EnterKeyPressed = true;
                else
                    frmlist.EnterKeyPressed = false;
                frmlist.ShowDialog();
                Weldano.AmisysItem itm = frmlist.SelItem;
                txtTransport.Text = itm.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ========== END TXTTRANSPORT KEY DOWN =========

        #region ======= FORM KEY PRESS =========
        /// <summary>
        /// KeyPreview lets this handler see Enter from any control, and Enter reloads the list.
        /// </summary>
        private void frmChallanQuadalioListOnline_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======= END FORM KEY PRESS =========

        #region ===== INVOICELIST CLICK EVENT =======
        /// <summary>
        /// "InvoiceList" route of Read_InvoiceData_ToPrint, followed by clearing all checks.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int intTotalrows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intTotalrows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ===== END INVOICELIST CLICK EVENT =======

        #region ====== BTN FAST INVOICELIST CLICK ==========
        /// <summary>
        /// Challan list print. It needs at least one visible checked row, stages those ids in the
        /// report table, prints or previews ChallanListNew.rpt with MacId, and then clears the
        /// checks.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intTotalrows = dataGridView1.Rows.Count;
                List<long> Colitems = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string strRecordId = "";
                int intSelRecs = 0;
                strRecordId = Get_Selected_Invoices(ref intSelRecs);  // here you got the string 
                if (intSelRecs<=0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int not = ObjChallanDL.Delete_rpt_invoice(0);
                char NAddress = 'Y';
                if (OptWithAddress.Checked == true)
                {
                    NAddress = 'Y';
                }
                else if (optWithoutAdd.Checked == true)
                {
                    NAddress = 'N';
                }
                not = ObjChallanDL.Insert_Data_In_RptInvoice(strRecordId,NAddress); // this write for no gst system all total record are store 

                string strPack = "";
                rptViewerCustomer objRep = new rptViewerCustomer();
                objRep.ReportName = "ChallanListNew.rpt";
                strPack = "ChallanListNew.rpt";
                objRep.ReportPath = Program.oGlobal.RptPath;
                objRep.ParameterFieldCount = 3;
                string[] str1 = new string[10];
                str1[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strPack, Program.oGlobal.RptPath, 3, str1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objRep.item[0] = Program.oGlobal.MacId.ToString();
                    objRep.Show();
                }

                int intTotalrows1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int k = 0; k < intTotalrows1; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ====== END BTN FAST INVOICELIST CLICK ==========

        #region ======== BTN SALES REGISTER CLICK ========
        /// <summary>
        /// Sales register print: the same staging route as the challan list, with
        /// SalesRegister.rpt.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intTotalrows = dataGridView1.Rows.Count;
                string strInvoice = "";
                string strPack = "";
                List<long> Colitems = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                string strRecordId = "";
                int intSelRecs1 = 0;
                strRecordId = Get_Selected_Invoices(ref intSelRecs1);  // here you got the string
                if (intSelRecs1 <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int not = ObjChallanDL.Delete_rpt_invoice(0);
                not = ObjChallanDL.Insert_Data_In_RptInvoice(strRecordId, (OptWithAddress.Checked == false && optWithoutAdd.Checked == true) ? 'N' : 'Y');
                ABM6_Invoice.Defination.Invoice ObjInv = new ABM6_Invoice.Defination.Invoice();
                strInvoice = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";

                rptViewerCustomer objRep = new rptViewerCustomer();
                objRep.ReportName = "SalesRegister.rpt";
                strPack = "SalesRegister.rpt";
                objRep.ReportPath = Program.oGlobal.RptPath;
                objRep.ParameterFieldCount = 3;
                string[] str1 = new string[10];
                str1[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strPack, Program.oGlobal.RptPath, 3, str1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objRep.item[0] = Program.oGlobal.MacId.ToString();
                    objRep.Show();
                }
                int intTotalrows2 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int l = 0; l < intTotalrows2; l++)
                {
                    dataGridView1[0, l].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======== END BTN SALES REGISTER CLICK =========  

        #region ======== CMBSALES SELECTEDINDEX CHANGED =========
        /// <summary>
        /// FilterFlag keeps the setup in Activated from starting a query here.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ========END CMBSALES SELECTEDINDEX CHANGED =========

        #region ========BTN DUELIST CLICK ==========
        /// <summary>
        /// Empties the staging table and previews CustomerDueList.rpt with MacId.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                long Cslm;
                int not = ObjChallanDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    Cslm = alstFilter.SelId;
                }
                if (cmbFilter.Text == "Agent")
                {
                    Cslm = alstFilter.SelId;
                }

                rptViewerCustomer objRep = new rptViewerCustomer();
                objRep.ReportName = "CustomerDueList.rpt";
                objRep.ReportPath = Program.oGlobal.RptPath;
                objRep.ParameterFieldCount = 3;
                objRep.item[0] = Program.oGlobal.MacId.ToString();
                objRep.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======END BTN DUELIST CLICK =========

        #region ======= PAIDTYPE SELECTEDINDEX CHANGED =========
        /// <summary>
        /// A change of paid type reloads the list once setup is done.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion  ======END PAIDTYPE SELECTEDINDEX CHANGED =========

        private void label14_Click(object sender, EventArgs e)
        {

        }

        #region =====  TXTCITY TEXTCHANGED ============
        /// <summary>
        /// A change of city reloads the list, including when the city picker writes its text back.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion  =====  TXTCITY TEXTCHANGED ============

        #region ========  TXTCITY KEY DOWN =========   
        /// <summary>
        /// Same picker pattern as the transport box, with keyword list 2 and placed further right;
        /// Enter is not passed on here.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem itm;
                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "City";
                frmlist.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> ObjItemKeywords = new List<ABM6_Item.Keyword>();
                ObjItemKeywords = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> Item = new List<Weldano.AmisysItem>();
                for (int i = 0;i<ObjItemKeywords.Count;i++) 
                {
                    Item.Add(new Weldano.AmisysItem(ObjItemKeywords[i].KeyValue__Z_KeyValue, ObjItemKeywords[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = Item;
                frmlist.X_Axis = this.gbWork.Location.X + 600;
                frmlist.Y_Axis = this.gbWork.Location.Y - 30;
                frmlist.W_Width = 300;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                itm = frmlist.SelItem;
                txtCity.Text = itm.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ========END TXTCITY KEY DOWN =========   

        #region ========READ INVOICE DATA TO PRINTNEW==========
        /// <summary>
        /// Challan and packing-slip print through rptViewer parameters instead of the staging
        /// table. Checked rows before the last give the comma-separated id list. IM_Category, when
        /// that column exists, is read from each checked row, so the last one read decides the
        /// layout.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int intTotalrows = dataGridView1.Rows.Count - 1;
                int intSelectedColCnt = 0;
                string strInvoice = "";
                string category = "";
                List<long> Colitems = new List<long>();
                long CRecId; 
                for (int i = 0; i < intTotalrows; i++)
                {
                    CRecId = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        CRecId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strInvoice = strInvoice + CRecId.ToString() + ",";
                        if (dataGridView1.Columns.Contains("IM_Category"))
                        {
                            category = dataGridView1["IM_Category", i].Value.ToString();
                        }
                        intSelectedColCnt = intSelectedColCnt + 1;
                    }
                }
                if (intSelectedColCnt == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                strInvoice = strInvoice.Substring(0, strInvoice.Length - 1);
                string strHfield = "";
                // HeaderVisible stays "" when neither address option is selected.
                if (OptWithAddress.Checked == true)
                {
                    strHfield = "Y";
                }
                else if (optWithoutAdd.Checked == true)
                {
                    strHfield = "N";
                }

                // RateFlag is "T" when With Rate is checked and "F" when it is not.
                string strRate = "T";
                if (chkwithRate.Checked == false)
                {
                    strRate = "F";
                }

                rptViewer oViewer = new rptViewer();
                // "Challan" uses the HMI layout when the last checked row's category equals
                // Program.oGlobal.CategoryName. Any other print text leaves ReportName unset, but
                // btnPrint_Click_1 sends only "Challan" and "Packing Slip" here.
                if(cmbPrintList.Text == "Challan")
                {
                    oViewer.ReportName = "rptDeliveryChallan.rpt";
                    if (category == Program.oGlobal.CategoryName) 
                    {
                        oViewer.ReportName = "rptDeliveryChallan_HMI.rpt"; 
                    }
                    
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    oViewer.ReportName = "rptPackingSlipC.rpt";
                }
                // DMFactor comes from the MaxCounter key, "20" by default; Print_Challan reads
                // MaxCounter1 instead.
                string strDMF = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

                List<Weldano.AmisysItem> L = new List<Weldano.AmisysItem>();

                oViewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    oViewer.DirectPrint = "T";
                }

                L.Add(new Weldano.AmisysItem("HeaderVisible", 0, strHfield));
                L.Add(new Weldano.AmisysItem("strIds1", 0, strInvoice));
                L.Add(new Weldano.AmisysItem("DMFactor", 0, strDMF));
                L.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
                L.Add(new Weldano.AmisysItem("Header", 0, "C H A L L A N"));
                L.Add(new Weldano.AmisysItem("RateFlag", 0, strRate));
                L.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo));
                oViewer.ParameterList = L;
                oViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion =========END READ INVOICE DATA TO PRINTNEW=========   

        #region ========TXTAMOUNTFROM KEY PRESS==========
        /// <summary>
        /// Both amount boxes share KeyPressValidation.
        /// </summary>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion =========END  TXTAMOUNTFROM KEY PRESS =========   

        #region ========TXTAMOUNTTO KEY PRESS==========
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion =========END  TXTAMOUNTTO KEY PRESS =========   

        #region =========== KEY PRESSVALIDATION =============
        /// <summary>
        /// Lets through digits, backspace (8) and a first '.' (46). Once the text has a dot, a
        /// second dot is blocked, so "12.5" cannot become "12.5.".
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != 8)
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
                    if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ============ END TXTAMOUNTTO KEY PRESS =========

        #region ========  TXT TRANSPORT TEXT CHANGED ========= 
        /// <summary>
        /// Unlike the other filter handlers, this one has no FilterFlag test, so every change,
        /// typed or written back by the picker, reloads the list.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ========END TXT TRANSPORT TEXT CHANGED ========= 

        #region ======== CMBINVOICETYPE SELECTEDINDEX CHANGED =========
        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion ========END CMBINVOICETYPE SELECTEDINDEX CHANGED =========

        #region ======= BTN DIRECT INVOICE =======
        /// <summary>
        /// Builds the checked id list and then tests every checked row: none may be cleared, and
        /// all must share the customer of the first one. Only then is DirectFlag set, so that
        /// Activated reloads these rows when the user returns from the invoice form.
        /// </summary>
        private void btndirectInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                strInvoicesList = Get_Selected_Invoices(ref intSelRecs);  // here you got the string 
                int intTotalrows = dataGridView1.Rows.Count;
                int intSelRec = 0;
                long cast = 0;
                for (int i = 0; i < intTotalrows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        string clear = dataGridView1["IM_Cleared", i].Value.ToString();
                        if (clear == "T")
                        {
                            LogMessage = "Sorry... This Is Already Cleared";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            return;
                        }
                        if (intSelRec == 0)
                        {
                            cast = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                        }
                        if (cast != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        intSelRec = intSelRec + 1;
                    }
                }
                if (intSelRecs <=0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                DirectFlag = "T";
                ABM_6.Forms.Invoice.frmInvoiceGARRERELNew ofrmSI = new ABM_6.Forms.Invoice.frmInvoiceGARRERELNew();
                ofrmSI.SaveFlag = "New";
                ofrmSI.Flag = "N";
                // The invoice form gets the id list and the count, and is shown before
                // Fill_DirectData_FromChallan fills it.
                ofrmSI.strChallanId = strInvoicesList;
                ofrmSI.SelectedChallanNo = intSelRecs;
                ofrmSI.DirectFlag = "T";
                ofrmSI.MdiParent = MdiParent;
                ofrmSI.Show();
                ofrmSI.Fill_DirectData_FromChallan(strInvoicesList);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ====== END BTN DIRECT INVOICE =======

        private void frmChallanQuadalioListOnline_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        #region ======== LABEL CLICK  ========= 
        private void label4_Click(object sender, EventArgs e)
        {
        }
        #endregion ========END LABEL CLICK  ========= 

        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {

        }

        #region ======== BTN RCVD CLICK =========
        /// <summary>
        /// Sends the chosen row's id and its current IM_RcvdChallan value to
        /// Update_challan_RcvdFlag, then reloads that record. GvId is left set, so the next
        /// activation takes the single-row reload branch.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                Get_Selected_Invoices(ref intSelRecs, ref GvId);
                if (intSelRecs > 1)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else if (intSelRecs == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    string strRcvdFlag = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                    ObjChallanDL.Update_challan_RcvdFlag(GvId, strRcvdFlag);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    Update_FillGV(GvId.ToString());
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======== END BTN RCVD CLICK =========

        #region ============ CYESNO SELECTEIONCHANGED =========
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======== END CYESNO SELECTEIONCHANGED =========      

        #region ======================  TXT INVOICE NO KEY PRESS ========= 
        /// <summary>
        /// The same filter as the amount boxes, with '-' (45) in place of '.'. The box can
        /// therefore hold "n" or "n-m" for the range parsing in Fill_InviceGridView.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != 8)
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
                    if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != 8 && e.KeyChar != 45)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ========END  TXT INVOICE NO KEY PRESS ========= 

        #region ======================  TXT SERCH LEAVE ========= 
        /// <summary>
        /// Leaving an empty search box puts the placeholder text back, rebinds the full dt through
        /// a new DataView and repaints.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv1 = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv1;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======================  END TXT SERCH LEAVE ========= 

        #region ======================  TXTSERCH TEXTCHANGED ========= 
        /// <summary>
        /// The placeholder text is skipped, so writing it back does not run a search. Any other
        /// text is passed to Serch_New together with the grid and dt.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);                
            }
        }
        #endregion ======================  END TXTSERCH TEXTCHANGED ========= 

        #region ======================  DATAVIEW CELL ENTER ========= 
        /// <summary>
        /// The grid is read-only by default. It becomes editable only while a check cell in column
        /// 0 outside the last row is current, so users can tick rows but cannot change data or the
        /// totals row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int Totalrows = dataGridView1.Rows.Count;
                int intColIndex = cell.ColumnIndex;
                int intRoIndex = cell.RowIndex;
                if (intColIndex == 0 && intRoIndex != Totalrows - 1)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======================  END DATAVIEW CELL ENTER ========= 

        #region ======= CMB USER SELECTEDINDEX CHANGED =========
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion  ======END CMB USER SELECTEDINDEX CHANGED =========

        #region ========FILL _ COMBOCATEGORY ===========
        /// <summary>
        /// Row 0 is added before ReadAll_Category fills the table so that it comes first. It is
        /// then turned into the ---ALL--- entry with id "0", which Fill_InviceGridView sends as no
        /// category.
        /// </summary>
        public void fill_combocategory()
        {
            try
            {
                DataTable dtable = new DataTable();
                dtable.Rows.Add();
                Program.ObjItemDL.ReadAll_Category("A", 1, ref dtable);
                dtable.Rows[0]["CM_Name"] = "---ALL---";
                dtable.Rows[0]["CM_Id"] = "0";
                if (dtable.Rows.Count > 0)
                {
                    cmbCategory.DisplayMember = "CM_Name";
                    cmbCategory.ValueMember = "CM_Id";
                    cmbCategory.DataSource = dtable;
                    cmbCategory.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ========END FILL _ COMBOCATEGORY ===========

        #region ========FILL ITEM COMBOCATEGORY ===========
        /// <summary>
        /// The local dt hides the grid field of the same name, so this fill leaves the listed rows
        /// alone. Row 0 becomes ---ALL--- with IM_ItemId "0", which is sent as SubSalesManId.
        /// </summary>
        public void Fill_ComboItemCategory()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Rows.Add();
                Program.ObjItemDL.ReadItem_CategoryGroup(ref dt);
                dt.Rows[0]["IM_ItemName"] = "---ALL---";
                dt.Rows[0]["IM_ItemId"] = "0";
                if (dt.Rows.Count > 0)
                {
                    cmbItemCategory.DisplayMember = "IM_ItemName";
                    cmbItemCategory.ValueMember = "IM_ItemId";
                    cmbItemCategory.DataSource = dt;
                    cmbItemCategory.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ========END FILL ITEM COMBOCATEGORY ===========

        #region ========FILL COMBO USER ===========
        /// <summary>
        /// Entry 0 is "User" with value 0, meaning any user; each user from Program.lstUser follows
        /// with its id.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ========END FILL COMBO USER ===========

        #region ======================  DATAGRIDVIEW DOUBLE CLICK ========= 
        /// <summary>
        /// Opens the transaction dialog for the current row with the table "challan_transaction".
        /// The null and empty IM_Id tests stop it for rows without an id, such as the new-row slot.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Forms.Invoice.frmTranaction ofrmTranaction = new Forms.Invoice.frmTranaction();

                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                int intCurRow = dr.Index;
                if (dataGridView1["IM_Id", intCurRow].Value != null)
                {
                    if (dataGridView1["IM_Id", intCurRow].Value.ToString() != "")
                    {
                        long im_Id = Convert.ToInt64(dataGridView1["IM_Id", intCurRow].Value.ToString());
                        ofrmTranaction.Id = im_Id;
                        ofrmTranaction.InvoiceNum = dataGridView1["IM_InvoiceNo", intCurRow].Value.ToString();
                        ofrmTranaction.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intCurRow].Value.ToString());
                        ofrmTranaction.AccName = dataGridView1["CustName", intCurRow].Value.ToString();
                        ofrmTranaction.Amt = dataGridView1["IM_BillAmt", intCurRow].Value.ToString();
                        ofrmTranaction.TableName = "challan_transaction";
                        ofrmTranaction.SectionName = "ChallanTransactionList";
                        ofrmTranaction.StartPosition = FormStartPosition.CenterParent;
                        ofrmTranaction.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======================  END DATAGRIDVIEW DOUBLE CLICK ========= 

        #region========PRINT CLICK==========
        /// <summary>
        /// Sets intRow from the current row and picks the print routine from cmbPrintList. Challan
        /// and Packing Slip go to btnPrint_Click, ChallanNew and ChallanMtrs to Print_Challan,
        /// ChallanList to btnInvoiceList1_Click, Transport to btnTransport_Click and TransportList
        /// to Print_TransportList. Anything else, such as the BarCode entries, goes to
        /// Print_Report.
        /// </summary>
        private void btnPrint_Click_1(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr1 = new DataGridViewRow();
                dr1 = dataGridView1.CurrentRow;
                intRow = dr1.Index;
                if (cmbPrintList.Text == "Challan")
                {
                    btnPrint_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Packing Slip")
                {
                    btnPrint_Click(sender, e);
                }
                else if (cmbPrintList.Text == "ChallanNew" || cmbPrintList.Text == "ChallanMtrs")
                {
                    Print_Challan();
                }
                else if (cmbPrintList.Text == "ChallanList")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Transport")
                {
                    btnTransport_Click(sender, e);
                }
                else if (cmbPrintList.Text == "TransportList")
                {
                    Print_TransportList();
                }
                else
                {
                    Print_Report();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion =========END PRINT CLICK=========

        #region ======= FILL COMBO PRINT ========
        /// <summary>
        /// The texts added here are the keys that btnPrint_Click_1 and the print routines compare
        /// against. The default choice comes from the INI key Challan/DefaultrReport, and is
        /// "Challan" if that key is absent.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("ChallanNew");
                cmbPrintList.Items.Add("ChallanMtrs");
                cmbPrintList.Items.Add("ChallanList");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("TransportList");

                cmbPrintList.Items.Add("BarCode");
                cmbPrintList.Items.Add("BarCode1");
                cmbPrintList.Items.Add("BarCode2");
                string strdefault = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Challan", "DefaultrReport", "Challan");
                cmbPrintList.Text = strdefault;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ======= END FILL COMBO PRINT ========

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Calls Print_Challan only when the list has rows and "Challan" is chosen.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            int intTotalrows = dataGridView1.Rows.Count - 1;
            if (intTotalrows > 0)
            {
                string str = cmbPrintList.Text;
                if (cmbPrintList.Text == "Challan")
                {
                    Print_Challan();
                }
            }
        }

        #region ======= PRINT CHALLAN ========
        /// <summary>
        /// Id-list route for ChallanNew (rptChallanDouble) and ChallanMtrs (rptChallanMtrs). Only
        /// checked, visible rows before the last are counted, and the joined ids go in strIds1. The
        /// address flag starts at "N" here, where the staging routes start at 'Y', and the checks
        /// are not cleared afterwards.
        /// </summary>
        public void Print_Challan()
        {
            int intTotalrows = dataGridView1.Rows.Count - 1;
            int intSelectedColCnt = 0;
            List<long> Colitems = new List<long>();
            string strInvoice = "";
            for (int i = 0; i < intTotalrows; i++)
            {
                long CRecId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        CRecId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strInvoice = strInvoice + CRecId.ToString() + ",";
                        intSelectedColCnt = intSelectedColCnt + 1;
                    }
                }
            }
            if (intSelectedColCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                strInvoice = strInvoice.Substring(0, strInvoice.Length - 1);

                string strA = "N";
                if (OptWithAddress.Checked == true)
                {
                    strA = "Y";
                }
                else if (optWithoutAdd.Checked == true)
                {
                    strA = "N";
                }

                rptViewer oViewer = new rptViewer();
                if (cmbPrintList.Text == "ChallanNew")
                {
                    oViewer.ReportName = "rptChallanDouble.Rpt";
                }
                else if (cmbPrintList.Text == "ChallanMtrs")
                {
                    oViewer.ReportName = "rptChallanMtrs.Rpt";
                }

                oViewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    oViewer.DirectPrint = "T";
                }
                string strDMF = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
                List<Weldano.AmisysItem> L = new List<Weldano.AmisysItem>();
                L.Add(new Weldano.AmisysItem("HeaderVisible", 0, strA));
                L.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
                L.Add(new Weldano.AmisysItem("DMFactor", 0, strDMF));
                L.Add(new Weldano.AmisysItem("Header", 0, "C H A L L A N"));
                L.Add(new Weldano.AmisysItem("strIds1", 0, strInvoice));

                oViewer.ParameterList = L;
                oViewer.Show();
            }
        }
        #endregion  ======= END PRINT CHALLAN ========

        #region ======= PRINT TRANSPORT LIST =======
        /// <summary>
        /// Same selection rules as Print_Challan. The Header parameter is the print choice text,
        /// "TransportList".
        /// </summary>
        public void Print_TransportList()
        {
            int intTotalrows = dataGridView1.Rows.Count - 1;
            int intSelectedColCnt = 0;
            List<long> Colitems = new List<long>();
            string strInvoice = "";
            for (int i = 0; i < intTotalrows; i++)
            {
                long CRecId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        CRecId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strInvoice = strInvoice + CRecId.ToString() + ",";
                        intSelectedColCnt = intSelectedColCnt + 1;
                    }
                }
            }
            if (intSelectedColCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                strInvoice = strInvoice.Substring(0, strInvoice.Length - 1);

                string strA = "N";
                if (OptWithAddress.Checked == true)
                {
                    strA = "Y";
                }
                else if (optWithoutAdd.Checked == true)
                {
                    strA = "N";
                }

                rptViewer oViewer = new rptViewer();
                oViewer.ReportName = "TransportChallanList.Rpt";
                oViewer.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    oViewer.DirectPrint = "T";
                }

                List<Weldano.AmisysItem> L = new List<Weldano.AmisysItem>();
                L.Add(new Weldano.AmisysItem("HeaderVisible", 0, strA));
                L.Add(new Weldano.AmisysItem("Header", 0, cmbPrintList.Text));
                L.Add(new Weldano.AmisysItem("strIds1", 0, strInvoice));

                oViewer.ParameterList = L;
                oViewer.Show();
            }
        }
        #endregion  ======= END PRINT TRANSPORT LIST =======

        #region ======= PRINT REPORT ========
        /// <summary>
        /// Barcode prints. The checked ids, with visibility not tested, are handed to
        /// InsertRecordByChallan. The chosen barcode layout is then opened with MacId as its only
        /// parameter, and every check except the last row's is cleared.
        /// </summary>
        public void Print_Report()
        {
            int intTotalrows = dataGridView1.Rows.Count - 1;
            string strInvoice = "";
            int intSelectedColCnt = 0;
            for (int i = 0; i < intTotalrows; i++)
            {
                long CRecId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    CRecId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strInvoice = strInvoice + CRecId.ToString() + ",";
                    intSelectedColCnt = intSelectedColCnt + 1;
                }
            }
            if (intSelectedColCnt == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            else
            {
                strInvoice = strInvoice.Substring(0, strInvoice.Length - 1);
                ObjChallanDL.InsertRecordByChallan(strInvoice);

                rptViewer oViewer = new rptViewer();
                if (cmbPrintList.Text == "BarCode")
                {
                    oViewer.ReportName = "rptItemBarcodeChallan.rpt";
                }
                else if (cmbPrintList.Text == "BarCode1")
                {
                    oViewer.ReportName = "rptItemBarcode1Challan.rpt";
                }
                else if (cmbPrintList.Text == "BarCode2")
                {
                    oViewer.ReportName = "rptItemBarcode2Challan.rpt";
                }
                oViewer.ReportPath = Program.oGlobal.RptPath;
                List<Weldano.AmisysItem> L = new List<Weldano.AmisysItem>();
                L.Add(new Weldano.AmisysItem("MacId", 0, Program.oGlobal.MacId.ToString()));
                oViewer.ParameterList = L;
                oViewer.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < intTotalrows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
        }
        #endregion  ======= END PRINT REPORT ========

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids. It puts a new
        /// instance into Program.frmZChallansalesList, because a form shown with Show is disposed
        /// on close and cannot be shown again.
        /// </summary>
        private void frmChallanQuadalioListOnline_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
           Program.frmZChallansalesList = new frmChallanQuadalioListOnline();

        }

        #region ============ GET SELECTED INVOICES =============
        /// <summary>
        /// Counts the checked rows except the last and returns early at the second, so intSelRecs
        /// is 0, 1 or 2 and callers test only for exactly one. intID and intRow get the IM_Id and
        /// index of the last row counted; with no checked row, both keep their old values. Hidden
        /// rows are counted too.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intTotalrows = dataGridView1.Rows.Count;
                intSelRecs = 0;

                for (int i = 0; i < intTotalrows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i; if (intSelRecs > 1) return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ============ END GET SELECTED INVOICES =============


        #region ========BTN GINVOICE CLICK =====
        /// <summary>
        /// Like btndirectInvoice_Click, but it also rejects rows whose IM_ScommType is "T"
        /// ("already created"). It marks the selected challans with
        /// Update_IsActivechallanflag(list, "T") before the GST invoice form opens. This handler
        /// has no try/catch, so an exception is not caught here.
        /// </summary>
        private void btnGSTInvoice_Click(object sender, EventArgs e)
        {
            int intSelRecs = 0;
            strInvoicesList = Get_Selected_Invoices(ref intSelRecs);  // here you got the string 
            int intTotalrows = dataGridView1.Rows.Count;
            int intSelRec = 0;
            long cast = 0;
            for (int i = 0; i < intTotalrows; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                {
                    string strFlag = "F";
                    string clear = dataGridView1["IM_Cleared", i].Value.ToString();
                    // A missing or empty IM_ScommType counts as "F".
                    if (dataGridView1["IM_ScommType", i].Value!=null && dataGridView1["IM_ScommType", i].Value.ToString() != "") strFlag = dataGridView1["IM_ScommType", i].Value.ToString();
                   
                    if (clear == "T")
                    {
                        LogMessage = "Sorry... This Is Already Cleared";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }                    
                    if (strFlag == "T")
                    {
                        LogMessage = "Sorry... This Is Already Created";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                    if (intSelRec == 0)
                    {
                        cast = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                    }
                    if (cast != Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                    {
                        MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    intSelRec = intSelRec + 1;
                }
            }
            if (intSelRecs <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                ObjChallanDL.Update_IsActivechallanflag(strInvoicesList, "T");
                DirectFlag = "T";
                frmGInvoiceGARRERELNew ofrmSI = new frmGInvoiceGARRERELNew();
                ofrmSI.SaveFlag = "New";
                ofrmSI.Flag = "N";
                ofrmSI.strChallanId = strInvoicesList;
                ofrmSI.SelectedChallanNo = intSelRecs;
                ofrmSI.DirectFlag = "T";
                ofrmSI.MdiParent = MdiParent;
                ofrmSI.Show();
                ofrmSI.Fill_DirectData_FromChallan(strInvoicesList);
            }
        }
        #endregion ========END BTN GINVOICE CLICK =====

     

        /// <summary>
        /// Item-category changes reload the list only after setup has set FilterFlag to "T".
        /// </summary>
        private void cmbItemCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Category changes follow the same FilterFlag rule.
        /// </summary>
        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Customer-type changes follow the same FilterFlag rule.
        /// </summary>
        private void cmbCustomerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Sale-type text changes, including the text the picker writes back, reload the list once
        /// setup is done.
        /// </summary>
        private void txtSalesType_TextChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        #region ========================== TXTSALESTYPE KEY DOWN =====================
        /// <summary>
        /// The sale-type picker uses keyword list 68. The second key test overwrites the first, so
        /// the search text is the letter for A–Z and empty otherwise. The picker is placed using
        /// txtTransport's Y position.
        /// </summary>
        private void txtSalesType_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem itm;
                ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                frmlist.strKeyCode = "SaleType";
                frmlist.Text = "SaleType";
                frmlist.intKeyNo = 68;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlist.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmlist.InputText = Convert.ToString(e.KeyCode) ;
                }
                else
                {
                    frmlist.InputText = "";
                }

                List<ABM6_Item.Keyword> ObjItemKeywords = new List<ABM6_Item.Keyword>();
                ObjItemKeywords = Program.ObjKeywordDL.FillList(frmlist.intKeyNo);
                List<Weldano.AmisysItem> Item = new List<Weldano.AmisysItem>();
                for (int i = 0; i < ObjItemKeywords.Count; i++)
                {
                    Item.Add(new Weldano.AmisysItem(ObjItemKeywords[i].KeyValue__Z_KeyValue, ObjItemKeywords[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = Item;
                frmlist.X_Axis = this.gbWork.Location.X + 115;
                frmlist.Y_Axis = this.txtTransport.Location.Y - 5;
                frmlist.W_Width = 320;
                frmlist.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmlist.EnterKeyPressed = true;
                else
                    frmlist.EnterKeyPressed = false;
                frmlist.ShowDialog();
                itm = frmlist.SelItem;
                txtSalesType.Text = itm.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ========================== END TXTSALESTYPE KEY DOWN =====================

        #region ========================== BTNMANUALCLEAR CLICK =====================
        /// <summary>
        /// Toggles the manual clear on the current row, not on the checked ones. The totals row and
        /// previous-year rows are refused, and a challan cleared in the normal way (IM_Cleared "T",
        /// IM_RMClear not "T") cannot be changed here. When IM_RMClear is "T", it asks to unclear
        /// and sends "F"; otherwise it asks to clear and sends "T".
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                }
                else
                {
                    return;
                }

                if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not Clear this Record.");
                    return;
                }
                // A null or empty flag counts as "F".
                string ClearFlag = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null)
                {
                    if (dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                    {
                        ClearFlag = dataGridView1["IM_RMClear", intRow].Value.ToString();
                    }
                }

                string strpartyclear = "F";
                if (dataGridView1["IM_Cleared", intRow].Value != null)
                {
                    if (dataGridView1["IM_Cleared", intRow].Value.ToString() != "")
                    {
                        strpartyclear = dataGridView1["IM_Cleared", intRow].Value.ToString();
                    }
                }

                // Set_Color_CalculateTotal writes "T" into IM_Cleared for manually cleared rows,
                // so the IM_RMClear value is what tells the two kinds apart.
                if (strpartyclear == "T" && ClearFlag == "F")
                {
                    MessageBox.Show("This bill is already Clear");
                    return;
                }

                if (ClearFlag == "T")
                {
                    switch (MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                ObjChallanDL.ManualClear_Bill(GvId, "F");
                                LogMessage = "Bill UnClear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                else
                {
                    switch (MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            if (GvId > 0)
                            {
                                ObjChallanDL.ManualClear_Bill(GvId, "T");
                                LogMessage = "Bill  Clear Successfully.";
                                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
                }
                
                // The row is reloaded whatever the answer was, and GvId is then zeroed so that the
                // next activation does not reload this record again.
                Update_FillGV(GvId.ToString());
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ========================== END BTNMANUALCLEAR CLICK =====================
    }
}
