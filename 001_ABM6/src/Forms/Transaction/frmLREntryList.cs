/*
 * Lists LR entries in a grid filtered by many criteria, and opens one of them for editing. On the
 * first activation, Activated applies the theme and rights, builds the grid columns and fills each
 * filter combo with fixed options. It reads the default period, print-preview and with-address
 * settings from the company INI, then loads the grid. Fill_InviceGridView turns the control values
 * into an InvoiceFilter and FillGV hands that to ChallanDL and binds the result. Edit opens
 * frmLREntryNew for one row and leaves GvId and intRow set, so the next activation refreshes just
 * that row instead of the whole list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using MySql.Data.MySqlClient;
using Weldano;
using System.Reflection;
using ABM6_Account.DataLayer;
using ABM6_Challan.DataLayer;
using System.Net.Mail;
using System.Globalization;

namespace ABM_6.Forms.Transaction
{
    public partial class frmLREntryList : Form
    {
        /// <summary>
        /// Branch data access, used only by fill_comboSales1 to list the branches visible to the
        /// current BranchId.
        /// </summary>
        private BranchDL ObjBranchDL = new BranchDL(Program.MyCmp2, Program.oGlobal);
        private string AgentEmail = "";
        #region Varriable

        /// <summary>
        /// Activation mode switch: "T" makes the next activation rebuild every combo and reload the
        /// grid; any other value makes it reload the grid only once and then reset this back to
        /// "T".
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// Rebuilt from scratch on every Fill_InviceGridView call, so filter fields left unset keep
        /// the type's defaults rather than values from the previous search.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        #endregion

 

        /// <summary>
        /// Set to "F" while Activated rebuilds the controls and back to "T" when setup ends; it is
        /// public so other code can tell whether the filters are settled.
        /// </summary>
        public string FilterFlag = "F";
        public string MailId = "";
        /// <summary>
        /// Shared by Fill_InviceGridView, which converts typed numbers into invoice numbers, and by
        /// FillGV, which runs the list query.
        /// </summary>
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Grid data source; FillGV replaces it with a new table on every search instead of
        /// clearing the old one.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        #region Constructor
        public frmLREntryList()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Applies only the theme and user rights; the combos, period and grid are set up in
        /// Activated, which also runs on later activations.
        /// </summary>
        private void frmLREntryList_Load(object sender, EventArgs e)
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

        /// <summary>
        /// Offers a single print layout, "LRList", and selects it.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("LRList");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// An INI value of "T" or "F" sets the preview box; any other value, including the empty
        /// default, leaves the box as the designer set it.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                String s = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBLRList", "PrintPreview", "");

                if (s == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (s == "F")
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
        /// Fills the sales/branch combo from the branch table for the current BranchId. With
        /// BranchId 0, a blank row is added before the read so it sits at index 0 ahead of the
        /// branch rows. It then becomes "---ALL---" with id "0", the value Fill_InviceGridView
        /// later parses into SalesId.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dtSales = new DataTable();
                int selectedIndex = 0;
                if (Program.oGlobal.BranchId == 0)
                {
                    dtSales.Rows.Add();
                }
                // The table is passed by ref, so the read fills dtSales in place after the
                // pre-added row.
                ObjBranchDL.ReadAll_DataTable(ref dtSales, Program.oGlobal.BranchId);
                if (Program.oGlobal.BranchId == 0)
                {
                    dtSales.Rows[0]["BM_AccName"] = "---ALL---";
                    dtSales.Rows[0]["BM_AccId"] = "0";
                }
                if (dtSales.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "BM_AccName";
                    cmbsales.ValueMember = "BM_AccId";
                    cmbsales.DataSource = dtSales;

                }
                // Index 0 picks "---ALL---" when BranchId is 0, or the first branch row otherwise.
                cmbsales.SelectedIndex = selectedIndex;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        

        /// <summary>
        /// Runs on every activation and takes one of three paths. After an edit (GvId set and
        /// intRow &gt;= 0), only that row is refreshed and the method returns early. When
        /// UpdateAFlag is "T", all filters are rebuilt and the grid is reloaded. Otherwise the grid
        /// is reloaded once and UpdateAFlag is restored.
        /// </summary>
        private void frmLREntryList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                if (GvId != 0 && intRow >= 0)
                {
                    // Update_FillGV refreshes only the row that was edited, so the user's filter
                    // results and scroll position stay as they were.
                    Update_FillGV();
                    // Clearing both markers stops the next activation from refreshing the same row
                    // again.
                    GvId = 0;
                    intRow = -1;
                    // This early return also skips the context-menu rebuild below, leaving the
                    // menu from the previous full activation in place.
                    return;
                }
                FilterFlag = "F";
                if (UpdateAFlag == "T")
                {
                    AmiTheme2016.ApplyTheme(this);
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                    // Columns are built before any binding because AddColumns turns off
                    // AutoGenerateColumns; binding first would give the grid no matching columns.
                    AddColumns();

                    // The "---ALL---" text matters: Fill_InviceGridView compares the combo text to
                    // this exact string to decide whether to filter by LR type.
                    cmbLRType.Items.Clear();
                    cmbLRType.Items.Add("---ALL---");
                    cmbLRType.Items.Add("To Pay");
                    cmbLRType.Items.Add("Paid");
                    cmbLRType.Items.Add("TBB");
                    cmbLRType.Text = cmbLRType.Items[0].ToString();

                    cmbDelieveryStatus.Items.Clear();
                    cmbDelieveryStatus.Items.Add("---ALL---");
                    cmbDelieveryStatus.Items.Add("Yes");
                    cmbDelieveryStatus.Items.Add("No");
                    cmbDelieveryStatus.Text = cmbDelieveryStatus.Items[0].ToString();

                    cmbpodReceived.Items.Clear();
                    cmbpodReceived.Items.Add("---ALL---");
                    cmbpodReceived.Items.Add("Yes");
                    cmbpodReceived.Items.Add("No");
                    cmbpodReceived.Text = cmbpodReceived.Items[0].ToString();


                    Fill_ComboPrint();
                    Fill_ComboUser();

                    With_Address_CheckBox();
                    CancelButton = btnCancel;


                    // Period mode "M" opens the period control month-wise; any other value gives a
                    // date range ending today, starting PeriodDays back (7 by default).
                    String s = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBLRList", "Period", "D");
                    // A non-numeric PeriodDays value makes Int32.Parse throw; the catch below then
                    // shows the error and the rest of the setup does not run.
                    int NoOfDay = Int32.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBLRList", "PeriodDays", "7"));
                    if (s == "M")
                    {
                        // Both dates are set to today before the mode switch, so the month-wise
                        // view opens on the current month.
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string m = DateTime.Now.Month.ToString();
                        string y = DateTime.Now.Year.ToString();
                        int d = DateTime.Now.Day;
                        string strDFrom;
                        // The start day is only moved back inside the current month, e.g. on the
                        // 20th with 7 days it is 13/m/y, but on the 5th, or on the 7th with 7
                        // days, it is 01/m/y.
                        if (d > NoOfDay) { strDFrom = (d - NoOfDay) + "/" + m + "/" + y; }
                        else { strDFrom = "01/" + m + "/" + y; }
                        
                        // The date is built as day/month/year text and read with that exact
                        // format, whatever the current culture.
                        amPeriod.FromDate = DateTime.ParseExact(strDFrom, "d/M/yyyy", CultureInfo.InvariantCulture);
                        amPeriod.ToDate = DateTime.Now;
                    }
                    // "Cash/Credit" is the no-filter entry; Fill_InviceGridView maps any text
                    // other than "Cash" or "Credit" to an empty CashCredit.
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

                    cmbsendSMS.Items.Clear();
                    cmbsendSMS.Items.Add("L.R.No");
                    cmbsendSMS.Items.Add("DueBill");
                    cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();


                    // "TCS" acts as the label and no-filter entry; only "Yes" and "No" set
                    // TCSFlag.
                    cmbTCS.Items.Clear();
                    cmbTCS.Items.Add("TCS");
                    cmbTCS.Items.Add("Yes");
                    cmbTCS.Items.Add("No");
                    cmbTCS.Text = cmbTCS.Items[0].ToString();

                    // Must run before Fill_InviceGridView below, which parses
                    // cmbsales.SelectedValue into SalesId.
                    fill_comboSales1();

                    cmbPaidType.Items.Clear();
                    cmbPaidType.Items.Add("----All Bills----");
                    cmbPaidType.Items.Add("Generated");
                    cmbPaidType.Items.Add("UnGenerated");
                    cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                    cmbMFStatus.Items.Clear();
                    cmbMFStatus.Items.Add("----All Bills----");
                    cmbMFStatus.Items.Add("Generated");
                    cmbMFStatus.Items.Add("UnGenerated");
                    cmbMFStatus.Text = cmbMFStatus.Items[0].ToString();

                    // "UnGenerate" is spelled differently from the other combos, and
                    // Fill_InviceGridView matches this exact spelling when it sets CommFlag.
                    cmbCommission.Items.Clear();
                    cmbCommission.Items.Add("----All Bills----");
                    cmbCommission.Items.Add("Generated");
                    cmbCommission.Items.Add("UnGenerate");
                    cmbCommission.Text = cmbCommission.Items[0].ToString();

                    cmbDiscount.Items.Clear();
                    cmbDiscount.Items.Add("----All Bills----");
                    cmbDiscount.Items.Add("With Discount");
                    cmbDiscount.Items.Add("Without Disc");
                    cmbDiscount.Text = cmbDiscount.Items[0].ToString();

                    Fill_PrintPreview_CheckBox();
                    // First load of the grid, using the defaults just set on every filter control.
                    Fill_InviceGridView();
                    FilterFlag = "T";
                }
                else
                {
                    // Restored first so that only this one activation skips the full rebuild.
                    UpdateAFlag = "T";
                    Fill_InviceGridView();
                }
                rdall.Checked = true;
                amPeriod.Focus();
                // The received-date period is hidden on every activation, yet Fill_InviceGridView
                // still passes its dates in the filter.
                weldanoPeriod1.Visible = false;
                // The context menu is a shared global object, so it is cleared and refilled here
                // to point its Edit, Delete and Print items at this form's handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", global::ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", global::ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, new EventHandler(btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Reads every filter control into a new InvoiceFilter and calls FillGV with it. "A" or ""
        /// in a status field means no restriction on that field. On a bad amount range the method
        /// returns before querying and the grid keeps its old rows. Parse failures on typed numbers
        /// land in the catch, which also leaves the grid unchanged.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                ObjInvoiceFilter = new InvoiceFilter();
                DateTime dtFrom = amPeriod.FromDate;
                // strSDate and strEDate keep the period ends as yyyy-MM-dd text in form fields,
                // apart from the filter object.
                strSDate = dtFrom.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtFrom;
                DateTime dtTo = amPeriod.ToDate;
                strEDate = dtTo.ToString("yyyy-MM-dd");
                // A payment-days value overrides the period end with the due date moved back by
                // that many days. For example, a due date of the 30th with 10 days gives a ToDate
                // of the 20th. The FromDate set above is kept.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int NoDays = Int32.Parse(txtPaymentDays.Text.ToString());
                    dtTo = dtpDueDate.Value;
                    dtTo = dtTo.AddDays(-NoDays);
                }
                ObjInvoiceFilter.ToDate = dtTo;
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                ObjInvoiceFilter.OrderNo = txtOrderNo.Text.ToString();
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBLRList", "OrderFlag", "D");
                // "User" is the combo's placeholder text and maps to UserId 0; any other text
                // takes the selected AmisysItem's value.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                string strNumber;
                string strStartNum = "0";
                string strEndNum = "0";
                // Typed invoice numbers become a start and end bound, each converted through
                // GetInvoiceNumber, and a single number sets both bounds to the same value.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strNum = txtInvoiceNo.Text.ToString();
                    // Range input is split at the first "-". "105-110" gives 105 to 110, and
                    // "110-105" is swapped to the same range. A missing side stays "0", so "105-"
                    // ends as 0 to 105 after the swap and "-110" as 0 to 110.
                    if (strNum.Contains("-") == true)
                    {
                        int NoLen = strNum.Length;
                        int pos = strNum.IndexOf("-");
                        if (pos > 0) strStartNum = strNum.Substring(0, pos);
                        if (NoLen != pos + 1) strEndNum = strNum.Substring(pos + 1);
                        string strTemp = "";
                        if (Int64.Parse(strStartNum) > Int32.Parse(strEndNum))
                        {
                            strTemp = strStartNum;
                            strStartNum = strEndNum;
                            strEndNum = strTemp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanDL.GetInvoiceNumber(Int64.Parse(strStartNum));
                        ObjInvoiceFilter.strEndNum = ObjChallanDL.GetInvoiceNumber(Int64.Parse(strEndNum));
                    }
                    else
                    {
                        strStartNum = txtInvoiceNo.Text;
                        strEndNum = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanDL.GetInvoiceNumber(Int64.Parse(strStartNum));
                        ObjInvoiceFilter.strEndNum = ObjChallanDL.GetInvoiceNumber(Int64.Parse(strEndNum));
                    }
                }
                else
                {
                    strNumber = "";
                    ObjInvoiceFilter.InvoiceNo = strNumber;
                }

                // An empty delivery or POD status means no restriction; only "Yes" and "No" set
                // "T" or "F".
                ObjInvoiceFilter.PODStatus = "";
                ObjInvoiceFilter.DeliveryStatus = "";
                if(cmbDelieveryStatus.Text == "Yes")
                {
                    ObjInvoiceFilter.DeliveryStatus = "T";
                }
                else if(cmbDelieveryStatus.Text == "No")
                {
                    ObjInvoiceFilter.DeliveryStatus = "F";
                }
                if(cmbpodReceived.Text == "Yes")
                {
                    ObjInvoiceFilter.PODStatus = "T";
                }
                else if(cmbpodReceived.Text == "No")
                {
                    ObjInvoiceFilter.PODStatus = "F";
                }
                // SelId of each account list box is passed through unchanged for bill-to, haste,
                // second customer and agent.
                ObjInvoiceFilter.CustId = alstBillTo.SelId;
                ObjInvoiceFilter.HasteId = alstHaste.SelId;
                ObjInvoiceFilter.Cust2Id = alstcustomerNew.SelId;
                ObjInvoiceFilter.AgentId = alstagent.SelId;
                ObjInvoiceFilter.From = txtFromStation.Text.ToString();
                ObjInvoiceFilter.To = txtToStation.Text.ToString();
                ObjInvoiceFilter.TruckType = txtTruckType.Text.ToString();
                // When "---ALL---" is chosen, Note1 is not assigned at all and keeps the fresh
                // filter's default.
                if(cmbLRType.Text != "---ALL---")
                {
                    ObjInvoiceFilter.Note1 = cmbLRType.Text.ToString();
                }
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else { ObjInvoiceFilter.LRNo = ""; }
                if (txtBaleNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.BaleNo = txtBaleNo.Text.ToString();
                }
                else { ObjInvoiceFilter.BaleNo = ""; }
                // Any text other than the two known options, including "----All Bills----", gives
                // InvoiceStatus "A"; MFStatus below follows the same rule.
                if (cmbPaidType.Text == "Generated")
                {
                    ObjInvoiceFilter.InvoiceStatus = "T";
                }
                else if (cmbPaidType.Text == "UnGenerated")
                {
                    ObjInvoiceFilter.InvoiceStatus = "F";
                }
                else { ObjInvoiceFilter.InvoiceStatus = "A"; }

                if (cmbMFStatus.Text == "Generated")
                {
                    ObjInvoiceFilter.MFStatus = "T";
                }
                else if (cmbMFStatus.Text == "UnGenerated")
                {
                    ObjInvoiceFilter.MFStatus = "F";
                }
                else { ObjInvoiceFilter.MFStatus = "A"; }

                // If the discount combo holds none of its three known texts, strDiscounted is not
                // assigned and keeps the fresh filter's default.
                if (cmbDiscount.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.strDiscounted = "A";
                }
                else if (cmbDiscount.Text == "With Discount")
                {
                    ObjInvoiceFilter.strDiscounted = "T";
                }
                else if (cmbDiscount.Text == "Without Disc")
                {
                    ObjInvoiceFilter.strDiscounted = "F";
                }
                // For the registration type, the combo text itself ("Registered", "UnRegistered"
                // or "Composition") is what reaches the filter.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else { ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString(); }
                ObjInvoiceFilter.TCSFlag = "";
                if (cmbTCS.Text == "Yes")
                {
                    ObjInvoiceFilter.TCSFlag = "Yes";
                }
                else if (cmbTCS.Text == "No")
                {
                    ObjInvoiceFilter.TCSFlag = "No";
                }


                if (cmbLocalOutStation.Text == "Local")
                {
                    ObjInvoiceFilter.LocalOutStation = "L";
                }
                else if (cmbLocalOutStation.Text == "OutStation")
                {
                    ObjInvoiceFilter.LocalOutStation = "O";
                }
                else { ObjInvoiceFilter.LocalOutStation = ""; }


                if (cmbCommission.Text == "Generated")
                {
                    ObjInvoiceFilter.CommFlag = "T";
                }
                else if (cmbCommission.Text == "UnGenerate")
                {
                    ObjInvoiceFilter.CommFlag = "F";
                }
                else { ObjInvoiceFilter.CommFlag = ""; }

                // When both amount boxes are filled, a lone "." in either gives AmountFrom -1. A
                // From larger than To, e.g. 500 and 100, shows a message, focuses the From box and
                // returns before FillGV, so the grid is not refreshed. With only From filled it is
                // parsed directly, and with it empty AmountFrom is -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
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
                // The upper bound follows the same rules: -1 for "." or an empty To box, otherwise
                // the parsed To value.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else { if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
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
                // The "---ALL---" row of the sales combo carries "0", so head-office users get
                // SalesId 0 unless they pick a branch.
                ObjInvoiceFilter.SalesId = Int64.Parse(cmbsales.SelectedValue.ToString());
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else { ObjInvoiceFilter.TransportName = ""; }
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else { ObjInvoiceFilter.CashCredit = ""; }
                // Unticked because the grid rows are about to be replaced, and a leftover
                // select-all tick would not match the new rows.
                chkSelectAll.Checked = false;
                if (cmbyesno.Text == "Received Challan")
                {
                    ObjInvoiceFilter.ChallanRcvd = "Y";
                }
                else if (cmbyesno.Text == "Not Received")
                {
                    ObjInvoiceFilter.ChallanRcvd = "N";
                }
                else { ObjInvoiceFilter.ChallanRcvd = ""; }
                // checkBox1 alone decides LastYearFlagRcvdDate, sent as "T" or "F".
                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }
                // The received-date range is taken from weldanoPeriod1 even though that control
                // is hidden on activation.
                ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;
                // The month name and month id are passed along with the from and to dates, so
                // month-wise selection reaches the query too.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid columns from the saved "DBLRList" list layout. Because
        /// AllowUserToAddRows is true, the grid always has a trailing new row, and btnEdit_Click
        /// skips that row by comparing the current index with Rows.Count - 1.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("DBLRList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region CheckBox
        public void With_Address_CheckBox()
        {
            try
            {
                String s = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBLRList", "WithAddress", "");

                if (s.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (s.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Finds the LR to edit in one of two ways. When CurrentRowFlag is "T", exactly one ticked
        /// row is required; zero or several shows a warning and unticks column 0 on every row.
        /// Otherwise the current row is used, unless it is the trailing new row. Rows coloured
        /// LightYellow are refused before the editor opens.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                string EditType = "Edit";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int CountCheck = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // CountCheck and GvId come back by ref from Get_Selected_Invoices; intRow is
                    // not assigned in this branch, so the colour check below and the IM_StrInvNo
                    // read use the intRow the form already holds.
                    Get_Selected_Invoices(ref CountCheck, ref GvId);

                    if (CountCheck > 1 || CountCheck == 0)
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
                    // The last index is the grid's add-new row, which has no IM_Id to edit.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // Colours are compared by their ToString text, so only a back colour set as
                // Color.LightYellow on column 1 matches.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                string InvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo );
                // The editor opens in the same MDI parent with the row's id. Fill_ControlsWithData
                // runs after Show so it fills controls the editor has already built.
                frmLREntryNew frm = new frmLREntryNew();
                frm.SaveFlag = EditType;
                frm.Flag = "N";
                // GvId and intRow stay set after the editor opens, so when this list is activated
                // again the early path in Activated refreshes just the edited row.
                frm.GvId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);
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
        /// <summary>
        /// Reads the filtered LR rows into a new table through ChallanDL and binds it. MFStatus and
        /// InvoiceStatus are also passed as separate arguments next to the filter, with 0 as the
        /// third argument. Set_Color_CalculateTotal runs after binding because it works on the
        /// bound grid rows.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                ObjChallanDL.ReadAll_ChallanList_LR(ref dt, ObjInvoiceFilter, 0, ObjInvoiceFilter.MFStatus, ObjInvoiceFilter.InvoiceStatus);
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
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
