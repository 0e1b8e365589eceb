/*
 * Lists invoices in a grid, filtered by period, customer, agent, invoice number range, amounts,
 * bill status and other values entered in the form's controls. The first activation sets up the
 * grid columns, combo boxes, default period and check boxes from the company INI file, then fills
 * the grid. Later activations either refresh only the grid after an edit or do a one-time refill
 * without setup. Fill_InviceGridView reads every filter control into a fresh InvoiceFilter and
 * hands it to FillGV, which loads a DataTable through the invoice data layer and binds it to the
 * grid. The edit handler picks one invoice, runs checks against the data layer and opens a
 * separate edit form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using ClassLibrary1;
using ABM6_Account;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHList : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// "T" makes the next activation that is not refreshing an edited row run the full setup.
        /// Any other value makes that activation only reset this back to "T" and refill the grid,
        /// so a skip lasts for a single activation.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// Index of the grid row picked for editing; -1 means none. Activation refreshes only the
        /// grid and resets this to -1 when it is 0 or more and GvId is nonzero.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Replaced by a new instance on every grid fill, so no criteria carry over from an earlier
        /// search.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Set to "F" while activation fills the controls with defaults, and to "T" once the full
        /// setup has finished.
        /// </summary>
        public string FilterFlag = "F";
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Table bound to the grid; FillGV replaces it with a new table on each refill instead of
        /// clearing it.
        /// </summary>
        DataTable dt = new DataTable();
        public frmGInvoiceRSHList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the current user's rights each time the form loads. Column, combo
        /// and grid setup is left to the Activated handler.
        /// </summary>
        private void frmGInvoiceRSHList_Load(object sender, EventArgs e)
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
                // Errors are not rethrown. The method name, message and exception source are shown
                // in a box and written to the exception log, and the caller carries on as if the
                // method had returned. Every catch block in this form follows this pattern.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Rebuilds the print choice list from scratch, so calling it again does not duplicate
        /// entries. The dashed entries are ordinary items that only separate the groups visually.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill(ShipTo)-Print");
                cmbPrintList.Items.Add("E-WayBill-Cancel");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("Delivery Challan New");
                cmbPrintList.Items.Add("Packing Slip New");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");
                // The key name must match the INI entry character for character. When the key is
                // absent, "Invoice" becomes the default selection.
                string strDefaultPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = strDefaultPrint;
              
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only "T" or "F" in the INI entry changes the check box. A missing key, which reads as
        /// the empty default, or any other value leaves the check box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {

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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the sales account combo with accounts from the sales group, leaving out the
        /// goods-return and rate-difference accounts. Each item carries the account id and its
        /// first contact person.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> listAccount = new List<ABM6_Account.Account>();
                listAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                // Added before any account, so value 0 stands for no sales account filter and this
                // entry is always first.
                cmbsales.Items.Add(new AmisysItem("---All---", 0));

                if (listAccount.Count > 0)
                {
                    for (int i = 0; i < listAccount.Count; i++)
                    {
                        if (Program.oGlobal.GoodsReturnAcc != listAccount[i].Id__AM_AccId && Program.oGlobal.RateDiffAcc != listAccount[i].Id__AM_AccId)
                        {
                            cmbsales.Items.Add(new AmisysItem(listAccount[i].Name__AM_AccName.ToString(), listAccount[i].Id__AM_AccId, listAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                    }
                }
                // The "---All---" item is always present, so this always selects it. The grid
                // therefore starts unfiltered by sales account.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every time the form gains focus and takes one of three paths: a grid refresh after
        /// an edit, a full first-time setup, or a one-time plain refill. All three paths then
        /// rebuild the shared context menu.
        /// </summary>
        private void frmGInvoiceRSHList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
              
                btnPrintNew.Visible = true;
                // btnEdit_Click sets GvId and intRow before opening the edit form. When focus
                // comes back, only the grid is refilled, so the user's filter choices stay, and
                // both values are reset so the next activation is normal again.
                if (GvId != 0 && intRow >= 0)
                {
                    Fill_InviceGridView();
                    GvId = 0;
                    intRow = -1;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
						Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        AddColumns();
                        Fill_ComboPrint();
                        Fill_ComboUser();

                        With_Address_CheckBox();
                        CancelButton = btnCancel;
                        // Period "M" starts the period control month-wise; anything else starts it
                        // date-wise, covering the last PeriodDays days (7 by default). A
                        // non-numeric PeriodDays makes int.Parse throw, and the catch block then
                        // skips the rest of the setup.
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        int iPeriodDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));

                        if (strPeriod == "M")
                        {
                            // Both dates are set to today before the mode is switched to
                            // month-wise, so the control starts from the current date.
                            amisysPeriodL1.FromDate = Convert.ToDateTime(DateTime.Now);
                            amisysPeriodL1.ToDate = Convert.ToDateTime(DateTime.Now);
                            amisysPeriodL1.Period = "DATEWISE";
                            amisysPeriodL1.Period = "MONTHWISE";


                        }
                        else
                        {
                            amisysPeriodL1.Period = "DATEWISE";
                            string strMonth = DateTime.Now.Month.ToString();
                            string strYear = DateTime.Now.Year.ToString();
                            int dy = DateTime.Now.Day;
                            string fdate;
                            // With PeriodDays 7, on the 20th the start is the 13th (20 − 7). On
                            // the 7th or earlier the start is the 1st, so the default range never
                            // reaches back into the previous month.
                            if (dy > iPeriodDays)
                            {
                                fdate = (dy - iPeriodDays) + "/" + strMonth + "/" + strYear;
                            }
                            else
                            {
                                fdate = "01/" + strMonth + "/" + strYear;
                            }
                            // The "d/M/yyyy" format matches the unpadded day and month built
                            // above, and the invariant culture keeps the user's regional date
                            // settings out of the parse.
                            amisysPeriodL1.FromDate = DateTime.ParseExact(fdate, "d/M/yyyy", CultureInfo.InvariantCulture);
                            amisysPeriodL1.ToDate = DateTime.Now;
                        }

                        // Each combo is cleared before filling, so the setup path can run again on
                        // a later activation without duplicating items.
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();


                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();

                        fill_comboSales();

                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("PartPaid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");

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
                        Fill_ComboItemGrp();

                        // All combos must hold their defaults before the grid fill below, because
                        // Fill_InviceGridView reads their Text and SelectedItem values.
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        Fill_InviceGridView();

                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Used when UpdateAFlag was set to anything other than "T": setup is
                        // skipped once and the flag is put back so the next activation sets up
                        // fully again.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                amisysPeriodL1.Focus();
                // The context menu strip is shared through the global object, so it is cleared and
                // rebuilt on each activation. Its items then call this form's handlers, and no
                // duplicates build up.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrintNew_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the period control's dates through the ref parameters, so the incoming values
        /// are always overwritten. When the last-year box is checked and the INI Common/Year value
        /// is not 1, the range widens to a financial year. It runs from April 1 of the year in the
        /// first four characters of Year1 to March 31 of the year in characters 5–8 of
        /// Program.CurrentYear. For example, Year1 "2022-2023" with CurrentYear "2023-2024" gives
        /// 2022-04-01 to 2024-03-31.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amisysPeriodL1.FromDate;
            dtT = amisysPeriodL1.ToDate;

            if (chkshowLastyer.Checked)
            {
                int ycount = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (ycount == 1)
                {
                    dtF = amisysPeriodL1.FromDate;
                    dtT = amisysPeriodL1.ToDate;
                }
                else
                {
                    string Year1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string Year2 = Program.CurrentYear;
                    Year1 = Year1.Substring(0, 4);
                    Year2 = Year2.Substring(5, 4);

                    dtF = Convert.ToDateTime(Year1 + "-04-01");
                    dtT = Convert.ToDateTime(Year2 + "-03-31");
                }
            }
        }
        /// <summary>
        /// Collects every filter control into a new InvoiceFilter and passes it to FillGV. Empty
        /// text boxes become "" and unset amounts become -1. A reversed amount range shows a
        /// message and returns without touching the grid.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                ObjInvoiceFilter = new Weldano.InvoiceFilter();
                // When last-year is checked and the period is not date-wise, the widened range is
                // written back into the period control. The user sees the change, and the steps
                // below read it.
                if (chkshowLastyer.Checked)
                {
                    if (amisysPeriodL1.Period != "DATEWISE")
                    {
                        DateTime dtF = amisysPeriodL1.FromDate;
                        DateTime dtT = amisysPeriodL1.ToDate;
                        GET_Date(ref dtF, ref dtT);
                        // A nonzero payment-days value moves the end date back from the due date.
                        // For example, a due date of March 31 with 30 days gives an end date of
                        // March 1.
                        if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                        {
                            int intPaymentDays = int.Parse(txtPaymentDays.Text.ToString());
                            dtT = dtpDueDate.Value;
                            dtT = dtT.AddDays(-intPaymentDays);
                        }
                        amisysPeriodL1.FromDate = dtF;
                        amisysPeriodL1.ToDate = dtT;
                    }
                }
               
                // strSDate and strEDate take the period control's dates as yyyy-MM-dd before any
                // payment-day adjustment. The filter's ToDate can therefore be earlier than
                // strEDate.
                DateTime dtpStart = amisysPeriodL1.FromDate;
                strSDate = dtpStart.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtpStart;

                DateTime dtpEnd = amisysPeriodL1.ToDate;
                strEDate = dtpEnd.ToString("yyyy-MM-dd");

                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int intPaymentDays = int.Parse(txtPaymentDays.Text.ToString());
                    dtpEnd = dtpDueDate.Value;
                    dtpEnd = dtpEnd.AddDays(-intPaymentDays);
                }
                ObjInvoiceFilter.ToDate = dtpEnd;


                // Due Date
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // The placeholder text "User" means no user is chosen, and UserId 0 is sent.
                // Otherwise the selected item is read as an AmisysItem for its value.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                string strInvoiceNo;
                string strStartNo = "0";
                string strEndNo = "0";
                // Accepts one number or a range "a-b". For "120-100" both ends are parsed and
                // swapped to 100..120. For "50-" the missing end stays "0" and the swap gives
                // 0..50; "-50" gives 0..50 directly. A single number becomes both ends. Each end
                // is turned into an invoice number string through GetInvoiceNumber, while
                // InvoiceNo keeps the raw text. Non-numeric input throws into the catch block, and
                // the grid is not refilled.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strCol = txtInvoiceNo.Text.ToString();
                    if (strCol.Contains("-"))
                    {
                        int length = strCol.Length;
                        int i = strCol.IndexOf("-");
                        if (i > 0)
                            strStartNo = strCol.Substring(0, i);
                        if (length != i + 1)
                            strEndNo = strCol.Substring(i + 1);
                        string temp = "";
                        if (long.Parse(strStartNo) > int.Parse(strEndNo))
                        {
                            temp = strStartNo;
                            strStartNo = strEndNo;
                            strEndNo = temp;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEndNo));
                    }
                    else
                    {
                        strStartNo = txtInvoiceNo.Text;
                        strEndNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strStartNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEndNo));
                    }

                }
                else
                {
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }
                // These ids come straight from the customer, agent and quality list controls'
                // current selections.
                ObjInvoiceFilter.CustId = alstFilter.SelId;

                ObjInvoiceFilter.AgentId = alstagent.SelId;

                ObjInvoiceFilter.HasteId = alstQuality.SelId;
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                if (txtChallanNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.ChallanNo = txtChallanNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.ChallanNo = "";
                }
                if (txtLotNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LotNo = txtLotNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LotNo = "";
                }

                // "--ALL--" sends an empty GST type. The other choices are sent as their display
                // text: Registered, UnRegistered or Composition.
                if (cmbRegisterd.Text == "--ALL--")
                {
                    ObjInvoiceFilter.GstInvoiceType = "";
                }
                else
                {
                    ObjInvoiceFilter.GstInvoiceType = cmbRegisterd.Text.ToString();
                }
                // The local/outstation choice is reduced to the single-letter codes "L" and "O";
                // the combined choice sends "".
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
                // -1 means no amount bound. A lone "." in either box counts as no bound. When From
                // exceeds To, a message is shown and the grid is not filled.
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

                // AmountTo follows the same rules as AmountFrom. For example, From "500" with To
                // empty gives AmountFrom 500 and AmountTo -1, so only a lower bound applies.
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
                // SalesId is only set when an item is selected; the "---All---" item sends 0.
                if (cmbsales.SelectedItem != null)
                {
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                }
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                if (txtDeliveryAt.Text.Length > 0)
                {
                    ObjInvoiceFilter.DeliveryAt = txtDeliveryAt.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.DeliveryAt = "";
                }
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
                // Unchecked before the refill so a select-all state from the earlier result does
                // not appear to apply to the new rows.
                chkSelectAll.Checked = false;
                // The item group filter is only set when an item is selected; otherwise the fresh
                // filter keeps its default.
                if (cmbGroup.SelectedItem != null)
                {
                    ObjInvoiceFilter.ItemGrpNo = long.Parse(((AmisysItem)cmbGroup.SelectedItem).Value.ToString());
                }
                // The period control's month name and month id, plus the global commission
                // account, go into the filter along with the date range.
                ObjInvoiceFilter.DateWise = amisysPeriodL1.MonthName;
                ObjInvoiceFilter.AmiMonthId = amisysPeriodL1.MonthId;
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
               
                FillGV(ObjInvoiceFilter);
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the grid columns and rebuilds them through AmiGridView.SetGridViewList with the
        /// layout key "DBSalesGInvoiceList".
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;



                AmiGridView.SetGridViewList("DBSalesGInvoiceList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                // With automatic column generation off, binding the DataTable fills only the
                // columns created above, matched by their data property names. Extra result
                // columns stay hidden.
                dataGridView1.AutoGenerateColumns = false;
                // This leaves a blank new-row placeholder as the last grid row. btnEdit_Click
                // relies on that when it refuses the last row index.
                dataGridView1.AllowUserToAddRows = true;
             
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same rule as the print preview setting: only "T" or "F" in the INI entry changes the
        /// with-address check box.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string WithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "WithAddress", "");
                if (WithAddress.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (WithAddress.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Addresses columns by position, so the grid needs at least five columns. With fewer, the
        /// index exception goes to the catch block and the remaining styling is skipped.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens one invoice for editing. When the global CurrentRowFlag is "T", the invoice comes
        /// from the check-marked rows; otherwise it comes from the current row. The edit is then
        /// refused for locked rows and GST invoices, and needs confirmation when an amount has
        /// already been received.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

               
                int SelInvCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices fills in the count and GvId. Anything other than
                    // exactly one marked invoice clears column 0 on every row and returns focus to
                    // the grid.
                    Get_Selected_Invoices(ref SelInvCount, ref GvId);
                    if (SelInvCount > 1 || SelInvCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        this.dataGridView1.CurrentCell = this.dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last row is the new-row placeholder, so selecting it does nothing. For
                    // any other row, intRow and the IM_Id value are kept for the refresh on the
                    // next activation.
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

                // Rows whose column-3 cell has a LightYellow background are refused. The colors
                // are compared through their string forms.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                // A true result means an amount has been received against the bill. Only a Yes
                // answer lets the edit continue.
                bool Validate = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (Validate == true)
                {
                    DialogResult result = MessageBox.Show("Amount Received against this bill." +
                        System.Environment.NewLine + "  You Want Edit This Record", "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                    }
                    else
                        return;
                }

                // A true result blocks both editing and deletion here. The message sends the user
                // to the main invoice list instead, and the refusal is logged.
                Validate = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (Validate == true)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + System.Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strInvNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNo);


                // The edit form is shown before Fill_ControlsWithData runs. Because GvId and
                // intRow stay set, returning to this list refreshes only the grid.
                frmGInvoiceRSHNew frmInvoice = new frmGInvoiceRSHNew();
                frmInvoice.SaveFlag = "Edit";
                frmInvoice.Flag = "N";
                frmInvoice.GvId = System.Convert.ToInt64(GvId.ToString());
                frmInvoice.MdiParent = this.MdiParent;
                frmInvoice.Show();
                frmInvoice.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Also assigned as the form's CancelButton during setup, so pressing Esc closes the list
        /// as well.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads a new DataTable through ReadAll_InvoiceList_RSH, which fills it through the ref
        /// parameter. The grid is bound to the new table before Set_Color_CalculateTotal runs, so
        /// that call works on the new rows and not the old ones.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_RSH(ref dt, ObjInvoiceFilter);    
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


    }
}
