/*
 * Sets up the invoice list form and loads its grid. Activated does two jobs. When GvId and intRow
 * name a pending row, it refreshes only that row. When UpdateAFlag is "T", it builds the grid
 * columns, fills every filter combo, sets the default period from the company INI file and loads
 * the grid. Fill_InviceGridView copies each filter control into the shared ObjInvoiceFilter and
 * hands it to FillGV. So the combos and cmbsales must be filled, and the columns added, before
 * that call. FillGV_ByRadioButton then hides rows by the back color of their twelfth cell.
 */
using ObbeNix;

using ClassLibrary1;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceMDSList : Form
    {
        private System.ComponentModel.IContainer components = null;
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        /// <summary>
        /// "T" makes the next activation do the full control setup and grid load. Any other value
        /// makes Activated only reload the grid, and it then puts the flag back to "T".
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One instance lives as long as the form. Fill_InviceGridView overwrites its fields from
        /// the controls on each call before passing it to FillGV, so values not reassigned on a
        /// given path keep what an earlier call stored.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();

        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Activated sets this to "F" while it repopulates the controls and sets it back to "T"
        /// once the setup and the context menu are done.
        /// </summary>
        public string FilterFlag = "F";
        public string MailId = "";
        string WhatsAppNo = "";
        System.Data.DataTable dt = new System.Data.DataTable();

        public frmGInvoiceMDSList()
        {
            // Creates the designer controls; every other method here reads or writes them, so
            // nothing may run before this call.
            InitializeComponent();
        }

        private void frmGInvoiceMDSList_Load(object sender, EventArgs e)
        {
            try
            {
                // The start and end log lines take the running method's name through reflection,
                // so they stay correct if the method is renamed.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The theme is applied first, then UserStatus gets the user rights list to adjust
                // the form's controls.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                // Every handler in this class uses the same pattern: the message combines the form
                // name, the method name, the exception text and its source. It is shown to the
                // user and written to the exception log, and the method ends without rethrowing.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// It will Fill the Object Items To ComboPrintList ComboBox
        /// </summary>

        public void Fill_ComboPrint()
        {
            try
            {
                // Clearing first lets Activated call this on every full setup without adding
                // duplicate entries.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                cmbPrintList.Items.Add("Invoice2");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                // The dashed entries only group the list visually. They are ordinary items and can
                // be selected like any report name.
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill(ShipTo)-Print");
                cmbPrintList.Items.Add("E-WayBill-Cancel");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-Invoice-Gen");
                cmbPrintList.Items.Add("E-Invoice-Print");
                cmbPrintList.Items.Add("E-Invoice-Cancel");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Delivery Challan New");
                cmbPrintList.Items.Add("Packing Slip New");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");

                // Despite the variable name, this holds a report name, not a path. It is read from
                // key "DefaultrReport" in section "Invoice", and "Invoice" is used when the key is
                // absent.
                string IniFilePath = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                this.cmbPrintList.Text = IniFilePath;

                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // The sort order always starts at "Date", the first item added.
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // An empty default means a missing key matches neither branch, so the checkbox
                // keeps its designer state. Values other than "T" and "F" behave the same way.
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fill_comboSales1()
        {
            try
            {
                // A blank row is added before the data call, and afterwards row 0 is overwritten
                // as the "---ALL---" entry with id 0. This needs the table to have am_accname and
                // am_accid columns once ReadAccountSales_DataTable_July returns.
                var dtSales = new DataTable();
                dtSales.Rows.Add();
                int j = 0;

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtSales);

                dtSales.Rows[0]["am_accname"] = "---ALL---";
                dtSales.Rows[0]["am_accid"] = "0";

                // The combo shows AM_AccName and returns AM_AccId as its value.
                // Fill_InviceGridView parses that value into SalesId.
                if (dtSales.Rows.Count > 0)
                {
                    this.cmbsales.DisplayMember = "AM_AccName";
                    this.cmbsales.ValueMember = "AM_AccId";
                    this.cmbsales.DataSource = dtSales;
                }
                // j is 0, so the "---ALL---" row is selected, which yields SalesId 0 when the grid
                // is loaded.
                cmbsales.SelectedIndex = j;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceMDSList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                btnPrintNew.Visible = true;
                // GvId and intRow mark one row to refresh. Update_FillGV handles it, the markers
                // go back to 0 and -1, and the method returns at once. That early return skips the
                // filters and the context menu rebuild for that activation.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }

                // Kept at "F" while the controls below are rebuilt. It returns to "T" after the
                // grid is loaded.
                FilterFlag = "F";
                if (UpdateAFlag == "T")
                {
                    Weldano.AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);

                    // Columns must exist before Fill_InviceGridView fills the grid, so AddColumns
                    // comes first.
                    AddColumns();
                    this.cmbFilter.Items.Clear();
                    this.cmbFilter.Items.Add("Customer");
                    this.cmbFilter.Items.Add("Haste");
                    // This choice decides whether Fill_InviceGridView sends alstFilter.SelId as
                    // CustId or as HasteId.
                    this.cmbFilter.Text = this.cmbFilter.Items[0].ToString();

                    Fill_InvoiceType();
                    Fill_ComboPrint();
                    Fill_ComboUser();
                    With_Address_CheckBox();

                    this.CancelButton = this.btnCancel;

                    // Defaults are period "D" and 7 days. A PeriodDays value that is not an
                    // integer throws here, and the catch block ends the rest of the setup.
                    string period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                    int Days = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                    if (period == "M")
                    {
                        // With period "M", both dates are set to now before the control is
                        // switched to month mode.
                        amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string strM = System.DateTime.Now.Month.ToString();
                        string strY = System.DateTime.Now.Year.ToString();

                        // The start date never leaves the current month. For example, on day 20
                        // with Days 7 the start is day 13, while on day 5 with Days 7 it falls
                        // back to day 1. The string is built day first and parsed with the current
                        // culture's date format.
                        int day = System.DateTime.Now.Day;
                        string strBDate;
                        if (day > Days)
                        {
                            strBDate = (day - Days) + "/" + strM + "/" + strY;
                        }
                        else
                        {
                            strBDate = "01/" + strM + "/" + strY;
                        }
                        amPeriod.FromDate = Convert.ToDateTime(strBDate);
                        // The end date is the current moment, time of day included.
                        amPeriod.ToDate = System.DateTime.Now;
                    }

                    // Fill_InviceGridView compares the texts of this combo and the ones below
                    // literally, so renaming an item here needs the matching comparison changed
                    // there too.
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash/Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                    cmbyesno.Items.Clear();
                    cmbyesno.Items.Add("--ALL--");
                    cmbyesno.Items.Add("Received Challan");
                    cmbyesno.Items.Add("Not Received");
                    cmbyesno.Text = cmbyesno.Items[0].ToString();

                    this.cmbsendSMS.Items.Clear();
                    this.cmbsendSMS.Items.Add("L.R.No");
                    this.cmbsendSMS.Items.Add("DueBill");
                    this.cmbsendSMS.Text = this.cmbsendSMS.Items[0].ToString();

                    // Must run before Fill_InviceGridView, which reads cmbsales.SelectedValue and
                    // would fail on an empty combo.
                    fill_comboSales1();

                    cmbPaidType.Items.Clear();
                    cmbPaidType.Items.Add("----All Bills----");
                    cmbPaidType.Items.Add("Paid Bills");
                    cmbPaidType.Items.Add("PartPaid Bills");
                    cmbPaidType.Items.Add("UnPaid Bills");
                    cmbPaidType.Items.Add("Fully UnPaid Bills");
                    cmbPaidType.Items.Add("Due Bills");
                    cmbPaidType.Items.Add("ManualClear Bill");
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                    cmbCommission.Items.Clear();
                    cmbCommission.Items.Add("----All Bills----");
                    cmbCommission.Items.Add("Generated");
                    cmbCommission.Items.Add("UnGenerate");
                    cmbCommission.Text = cmbCommission.Items[0].ToString();

                    cmbLocalOutStation.Items.Clear();
                    cmbLocalOutStation.Items.Add("Local & OutStation");
                    cmbLocalOutStation.Items.Add("Local");
                    cmbLocalOutStation.Items.Add("OutStation");
                    cmbLocalOutStation.Text = cmbLocalOutStation.Items[0].ToString();

                    cmbRegisterd.Items.Clear();
                    cmbRegisterd.Items.Add("--ALL--");
                    cmbRegisterd.Items.Add("Registered");
                    cmbRegisterd.Items.Add("UnRegistered");
                    cmbRegisterd.Items.Add("Composition");
                    cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();

                    cmbFilterByInvoices.Items.Clear();
                    cmbFilterByInvoices.Items.Add("----All Bills----");
                    cmbFilterByInvoices.Items.Add("Generated/UnGenerated Invoices");
                    cmbFilterByInvoices.Items.Add("Cancelled EInvoices");
                    cmbFilterByInvoices.Text = cmbFilterByInvoices.Items[0].ToString();

                    // Loads the grid with the defaults just set. The print preview checkbox is set
                    // from the INI file only after that.
                    Fill_InviceGridView();
                    FilterFlag = "T";
                    Fill_PrintPreview_CheckBox();
                }
                else
                {
                    // The lighter path keeps the user's current filter choices and only reloads
                    // the grid, then re-arms the full setup for the next activation.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }
                // amisysPeriod1 is hidden, but its dates are still read as the received-date range
                // when the grid loads.
                rdall.Checked = true;
                amPeriod.Focus();
                amisysPeriod1.Visible = false;

                // The context menu is shared through Program.oGlobal. It is cleared and refilled
                // on each activation so its items call this form's handlers, and then it is
                // attached to this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, new System.EventHandler(this.BtnUpAComm_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, new System.EventHandler(this.btnGenerateComm_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", global::ABM_6.Properties.Resources.Rcvd, new System.EventHandler(this.btnRCVD_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", global::ABM_6.Properties.Resources.SMS, new System.EventHandler(this.btnSMSSeviceNew_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new System.EventHandler(this.btnUpdateLRNo_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, new System.EventHandler(this.btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, new System.EventHandler(this.btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, new System.EventHandler(this.btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// It will Fill the Grid
        /// </summary>

        public void FillGV_ByRadioButton()
        {
            try
            {
                // The last row is skipped because AddColumns allows user-added rows, which leaves
                // a blank new-row placeholder at the end.
                int j = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < j; i++)
                {
                    // LightPink stands for "no filter", which is what remains when neither radio
                    // button is checked. The radio buttons pick LightGreen or Green, and only rows
                    // whose twelfth cell has that exact back color stay visible.
                    Color color = Color.LightPink;
                    if (rdwogeneomm.Checked == true)
                    {
                        color = Color.LightGreen;
                    }
                    else if (rdgeneomm.Checked == true)
                    {
                        color = Color.Green;
                    }

                    if (color != Color.LightPink)
                    {
                        // Color equality in System.Drawing also compares how a color was created,
                        // so only a cell given the same named color counts as a match.
                        if (this.dataGridView1.Rows[i].Cells[11].Style.BackColor != color)
                        {
                            dataGridView1.Rows[i].Visible = false;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Visible = true;
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Fill_InviceGridView()
        {
            try
            {
                DateTime dtF, dtT;
                int PDay;
                // With the last-year checkbox on and a period that is not date-wise, GET_Date
                // replaces the range. The result is written back into amPeriod, so the control
                // itself shows the wider range.
                if (chkshowLastyer.Checked == true)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        dtF = amPeriod.FromDate;
                        dtT = amPeriod.ToDate;
                        GET_Date(ref dtF, ref dtT);
                        // Payment days move the end date back from the due date. For example, with
                        // 10 payment days the end date becomes ten days before dtpDueDate.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            PDay = int.Parse(txtPaymentDays.Text.ToString());
                            dtT = dtpDueDate.Value;
                            dtT = dtT.AddDays(-PDay);
                        }
                        amPeriod.FromDate = dtF;
                        amPeriod.ToDate = dtT;
                    }
                }

                DateTime fromdate = amPeriod.FromDate;
                // strSDate and strEDate take the period's dates as yyyy-MM-dd text before any
                // payment-day shift. The shift below changes only the filter's ToDate.
                strSDate = fromdate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = fromdate;
                DateTime todate = amPeriod.ToDate;
                strEDate = todate.ToString("yyyy-MM-dd");
                // A non-numeric payment-days value throws in int.Parse, and the grid keeps its
                // previous contents.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    PDay = int.Parse(txtPaymentDays.Text.ToString());
                    todate = dtpDueDate.Value;
                    todate = todate.AddDays(-PDay);
                }
                ObjInvoiceFilter.ToDate = todate;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // The text "User" means no user was chosen, which is sent as UserId 0. Any other
                // text needs SelectedItem to be an AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                // The ordering flag is fixed at "N" on every load. cmbOrderBy is not read here.
                ObjInvoiceFilter.OrderByFlag = "N";

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                string strInvoiceNoFrom;
                string strInvoiceTo = "0", strInvoiceFrom = "0";

                // A dash splits the text into two numbers that are put in ascending order.
                // "120-105" is swapped to the range 105 to 120. "-5" keeps the first part at "0",
                // giving 0 to 5. "5-" keeps the second part at "0", and the swap again gives 0 to
                // 5.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvoiceList = txtInvoiceNo.Text.ToString();
                    if (strInvoiceList.Contains("-") == true)
                    {
                        int k = strInvoiceList.Length;
                        int j = strInvoiceList.IndexOf("-");
                        if (j > 0) strInvoiceTo = strInvoiceList.Substring(0, j);
                        if (k != (j + 1)) strInvoiceFrom = strInvoiceList.Substring(j + 1);
                        string strT = "";
                        if (long.Parse(strInvoiceTo) > int.Parse(strInvoiceFrom))
                        {
                            // After the swap, strInvoiceTo holds the lower number and
                            // strInvoiceFrom the higher one, the opposite of what their names
                            // suggest.
                            strT = strInvoiceTo;
                            strInvoiceTo = strInvoiceFrom;
                            strInvoiceFrom = strT;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Each bound goes through Program.ObjInvoiceDL.GetInvoiceNumber, and the
                        // results become the filter's start and end numbers.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvoiceTo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvoiceFrom));

                    }
                    else
                    {
                        // A single number becomes both the start and the end of the range.
                        strInvoiceTo = txtInvoiceNo.Text;
                        strInvoiceFrom = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvoiceTo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strInvoiceFrom));
                    }
                }
                else
                {
                    // Only InvoiceNo is cleared here. strStartNum and strEndNum keep whatever an
                    // earlier load stored.
                    strInvoiceNoFrom = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNoFrom;
                }

                if (cmbFilter.Text == "Customer")
                {
                    // Only one of CustId and HasteId is assigned per load, depending on cmbFilter.
                    // The other keeps its last value.
                    ObjInvoiceFilter.CustId = alstFilter.SelId;
                }
                else
                {
                    ObjInvoiceFilter.HasteId = alstFilter.SelId;
                }

                ObjInvoiceFilter.AgentId = alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                if (txtBaleNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.BaleNo = "";
                }

                // The paid-type text is passed as it is; the "All" entry becomes an empty string,
                // meaning no bill-type filter.
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }


                // The filter stores "L" for Local, "O" for OutStation, and an empty string for
                // both.
                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else
                {
                    ObjInvoiceFilter.LocalOutStation = "";
                }

                // Commission state becomes "T" for Generated, "F" for UnGenerate, and an empty
                // string for all bills.
                if (cmbCommission.Text == "Generated")
                {
                    ObjInvoiceFilter.CommFlag = "T";
                }
                else if (cmbCommission.Text == "UnGenerate")
                {
                    ObjInvoiceFilter.CommFlag = "F";
                }
                else
                {
                    ObjInvoiceFilter.CommFlag = "";
                }

                // -1 means "no bound". When both boxes are filled and either is ".", the lower
                // bound is -1. Otherwise From is checked against To, so From 500 with To 100 shows
                // the message and stops the load. A lone From is converted directly, and text that
                // is not a number throws into the catch block.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not filled.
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

                // AmountTo follows the same rules. It is -1 when either box holds "." or To is
                // empty, and otherwise it is the parsed To value.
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

                // The "---ALL---" row added by fill_comboSales1 gives SalesId 0.
                ObjInvoiceFilter.SalesId = long.Parse(cmbsales.SelectedValue.ToString());
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                // Cash and Credit are passed by name; the combined entry becomes an empty string.
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }

                // The select-all checkbox is cleared before every reload, so no selection carries
                // over to the new rows.
                chkSelectAll.Checked = false;

                // Challan receipt becomes "Y", "N", or an empty string for all.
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

                if (checkBox1.Checked == true)
                {
                    // When this flag is "T", the received-date range below comes from
                    // amisysPeriod1, even though Activated keeps that control hidden.
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }

                ObjInvoiceFilter.RFromDate = amisysPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = amisysPeriod1.ToDate;

                // Besides the date range, the period's month name and month id are passed on as
                // well.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                // The commission account id comes from the global settings, not from a control on
                // this form.
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;

                // E-invoice state becomes "F" for generated or ungenerated invoices, "T" for
                // cancelled ones, and an empty string for all bills.
                if (cmbFilterByInvoices.Text == "Generated/UnGenerated Invoices")
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "F";
                }
                else if (cmbFilterByInvoices.Text == "Cancelled EInvoices")
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "T";
                }
                else
                {
                    ObjInvoiceFilter.EInvoiceCancelled = "";
                }

                // FillGV receives the fully built filter and does the actual loading of
                // dataGridView1.
                FillGV(ObjInvoiceFilter);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;

            if (chkshowLastyer.Checked == true)
            {
                // GET_Date has no catch of its own. If the "Year" key is missing, its default "F"
                // fails int.Parse, and the exception lands in Fill_InviceGridView's catch.
                int tempYear = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (tempYear == 1)
                {
                    // A Year value of 1 keeps the period control's own dates.
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;
                }
                else
                {
                    // Otherwise the range spans a full April-to-March year. The start year is the
                    // first four characters of "Year1". The end year is the four characters from
                    // index 5 of Program.CurrentYear, which needs that string to be at least nine
                    // characters long.
                    string CurrentY = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string Y = Program.CurrentYear;
                    CurrentY = CurrentY.Substring(0, 4);
                    Y = Y.Substring(5, 4);
                    dtF = Convert.ToDateTime(CurrentY + "-04-01");
                    dtT = Convert.ToDateTime(Y + "-03-31");
                }
            }
        }

        public void AddColumns()
        {
            try
            {
                // The columns are rebuilt from the grid layout stored under the key
                // "DBSalesGInvoiceList". With AutoGenerateColumns off, FillGV's data shows only in
                // those configured columns.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Allowing added rows leaves a blank placeholder row at the end, which
                // FillGV_ByRadioButton leaves out of its loop.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (System.Exception ex)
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
                // As with print preview, only "T" or "F" change the checkbox; a missing key keeps
                // the designer state.
                string text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (text.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (text.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_InvoiceType()
        {
            try
            {
                string IniFilePath;
                string[] InvoiceType = new string[10];
                string InvoiceTypeFlag;
                string InvTypeName;

                // "T" hides the invoice type selector completely. Any other value rebuilds it from
                // the INI file.
                string DateDisplayFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (DateDisplayFlag.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;

                    string inivalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();
                    // The count must be from 1 to 10. The array holds ten entries, and Items[0] is
                    // read after the loop. A missing count fails int.Parse and leaves the combo
                    // empty.
                    for (int i = 0; i < int.Parse(inivalue.ToString()); i++)
                    {
                        IniFilePath = "InvoiceType" + i.ToString();
                        InvoiceType[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", IniFilePath, "");
                        // Each entry is "Name,Flag", split at the first comma. For example,
                        // "Retail,R" gives the name "Retail" and the flag "R". An entry without a
                        // comma throws in Substring.
                        InvTypeName = InvoiceType[i].Substring(0, InvoiceType[i].IndexOf(','));
                        InvoiceType[i] = InvoiceType[i].Substring((InvoiceType[i].IndexOf(',') + 1), InvoiceType[i].Length - InvTypeName.Length - 1);
                        InvoiceTypeFlag = InvoiceType[i];
                        // The display name and the flag text go into an AmisysItem, with both
                        // numeric arguments at 0.
                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(InvTypeName, 0, InvoiceType[i], 0));
                    }
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        ///<summary>
        ///It will SetGv
        ///</summary>
        public void SetGv()
        {
            try
            {
                // SetGv needs at least five columns, since it indexes columns 0 to 4. It fixes
                // column 0 at width 40 and column 2 at width 150.
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                this.dataGridView1.Columns[0].Width = 40;
                this.dataGridView1.Columns[1].Visible = true;
                this.dataGridView1.Columns[2].Visible = true;
                this.dataGridView1.Columns[3].Visible = true;
                this.dataGridView1.Columns[4].Visible = true;
                this.dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                // Alternating rows turn pink and the selected row shows white on blue. Full-row
                // selection is set again here.
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
