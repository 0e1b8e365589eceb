// The rest of frmInvoiceTORVAVOList that none of its pieces holds (the fields its pieces share, its
// opening, the filter that fills the list and the print choices), as its twin list
// frmInvoiceGARRERELList has them: the same invoice list (ReadAll_InvoiceList_211116 into dt), over
// the filter controls this screen's own handlers name, laid out by its own AMI.ini section
// "DBSalesInvoiceListTORVAVO" (the twin's "DBSalesInvoiceList" lacks columns this screen reads by name).
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceTORVAVOList : Form
    {
        /// <summary>
        /// Picks how much the Activated handler redoes: "T" runs the full setup of controls,
        /// columns and dates before filling the list, while any other value only refills the list
        /// and is reset to "T" so the next activation sets up again.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object kept for the form's life and refilled by Fill_InviceGridView on each
        /// call, so a property that a call leaves unset (SalesId when no sales account is selected)
        /// keeps the value from the previous call.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        System.Windows.Forms.ToolTip DescTip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// "F" while the Activated handler is resetting the filter controls, "T" once setup has
        /// finished.
        /// </summary>
        public String FilterFlag = "F";
        System.Data.DataTable dt = new System.Data.DataTable();
        /// <summary>
        /// Zero means no edited bill is waiting; when it is nonzero and intRow is not negative, the
        /// next activation refreshes only that row.
        /// </summary>
        public long GvId;
        public int intRow;
        public string[] itemType = new string[] { "Fabric", "Grey", "Yarn", "Trim" };
        public string[] ReportNameInvoice = new string[] { "ReportName", "pdf_subpath", "Extns" };
        /// <summary>
        /// Shared by every catch block in this class to build the text that is both shown and
        /// written to the exception log.
        /// </summary>
        private string LogMessage;

        public frmInvoiceTORVAVOList()
        {
            InitializeComponent();
        }

        private void frmInvoiceTORVAVOList_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The start and end lines go to different logs: WriteFormLog here, WriteLog at the
                // end.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // On any failure the user sees the method name, message and source, and the same
                // text is logged; the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The print choices btnPrintNew_Click handles.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                // Clearing first lets the Activated handler call this on each full setup without
                // repeating entries.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("Agent Commission");
                cmbPrintList.Items.Add("Transport Slip");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("Mtrs Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                // Starts on the first entry, "Invoice".
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the "DBSalesInvoiceList" section, not this screen's own layout section,
                // with an empty default.
                String INIVal_PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PrintPreview", "");
                // Only "T" or "F" change the check box; an empty or other value leaves it as the
                // designer or a previous call set it.
                if (INIVal_PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (INIVal_PrintPreview == "F")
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
        /// "---All---" (0) and the accounts of the sales group, the company's sales account chosen.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                // The company's sales account, used only to choose which list entry is shown.
                long salesaccid = Program.oGlobal.SalesAcc;
                // Index into lstGroup of the matching account; it stays 0 when none matches, so
                // the first account is shown.
                int saleid = 0;

                // Only the group number is passed; the three empty strings leave the other
                // arguments blank.
                List<ABM6_Account.Account> lstGroup = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                // Value 0 stands for no sales account filter.
                cmbSales.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (lstGroup.Count > 0)
                {
                    for (int i = 0; i < lstGroup.Count; i++)
                    {
                        if (salesaccid == lstGroup[i].Id__AM_AccId)
                        {
                            saleid = i;
                        }
                        cmbSales.Items.Add(new Weldano.AmisysItem(lstGroup[i].Name__AM_AccName.ToString(), lstGroup[i].Id__AM_AccId));
                    }
                    // The +1 skips the "---All---" entry: for accounts A (id 5) and B (id 9) with
                    // sales account 9, saleid is 1 and Items[2], B, is shown. With an empty group
                    // only "---All---" is added and no text is set.
                    cmbSales.Text = cmbSales.Items[saleid + 1].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceTORVAVOList_Activated(System.Object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Runs on every activation, whichever branch follows.
                btnPrintNew.Visible = true;
                // Back from an edit (GvId and intRow set by btnEdit_Click) only that bill is read again.
                if (GvId != 0 & intRow >= 0)
                {
                    Update_FillGV();
                    // Cleared so the next activation reloads the whole list instead of the same
                    // row again.
                    GvId = 0;
                }
                else
                {
                    // Lowered while controls are reset, raised again after the list is filled.
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // Columns are rebuilt before any combo is filled or the list loaded, so
                        // FillGV finds the layout's columns in place.
                        AddColumns();
                        Fill_ComboPrint();
                        Fill_ComboUser();

                        // Esc on the form presses btnCancel.
                        CancelButton = btnCancel;
                        // Period "M" starts the period control month-wise; any other value,
                        // including the default "D", starts it date-wise over PeriodDays days.
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "D");
                        // int.Parse throws on a non-numeric PeriodDays value, and the catch below
                        // then stops the rest of setup.
                        int intDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));
                        if (strPeriod == "M")
                        {
                            // Both dates are set to today before the period type is set.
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
                            int intDate = System.DateTime.Now.Day;
                            string StrFromDate;
                            // The start date goes back intDays days but never into the previous
                            // month: with PeriodDays 7, the 20th gives the 13th and the 5th gives
                            // the 1st.
                            if (intDate > intDays)
                            {
                                // Built as day/month/year text and parsed by Convert.ToDateTime
                                // below.
                                StrFromDate = (intDate - intDays + "/" + strMonth + "/" + strYear);
                            }
                            else
                            {
                                StrFromDate = "01" + "/" + strMonth + "/" + strYear;
                            }
                            amPeriod.FromDate = Convert.ToDateTime(StrFromDate);
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        // The first entry, "Cash/Credit", means no cash or credit filter in
                        // Fill_InviceGridView.
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        // "--ALL--" maps to an empty ChallanRcvd filter; the other two map to "Y"
                        // and "N".
                        cmbyesno.Text = cmbyesno.Items[0].ToString();

                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();
                        // Must run before the list fill so cmbSales has a selected sales account
                        // for the filter.
                        fill_comboSales();

                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        // "----All Bills----" becomes an empty BillType; the other texts are
                        // passed on as they are.
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        // The first fill comes after every filter control has its starting value,
                        // because Fill_InviceGridView reads them all.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // Restored so the following activation again does the full setup.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }
                }
                // Focus returns to the period control after either path.
                amPeriod.Focus();

                // The context menu is one strip shared through Program.oGlobal; it is cleared and
                // refilled on each activation so it holds this screen's handlers while this form
                // is active.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);
                // The grid is given the shared strip after it is refilled.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // Also raised after the single-row and refill-only paths.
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
        /// Sets the filter from the screen's controls and fills the list: the customer picked in
        /// alstFilter, or the haste picked in alstHaste.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The placeholder text "User" or no selection means no user filter (UserId 0).
                if (CmbUser.Text != "User" && CmbUser.SelectedItem != null)
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                ObjInvoiceFilter.FromDate = amPeriod.FromDate;
                // Taken from the period control, but replaced when a payment-days value is given.
                System.DateTime TDate = amPeriod.ToDate;
                ObjInvoiceFilter.DueDate = System.DateTime.Now;
                // A nonzero day count moves the end date back from today: 30 lists bills up to 30
                // days ago, whatever the period's own end date is; int.Parse throws on non-numeric
                // text, and the catch reports it.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int intDays = int.Parse(txtPaymentDays.Text.ToString());
                    TDate = System.DateTime.Now.AddDays(-intDays);
                }
                ObjInvoiceFilter.ToDate = TDate;

                ObjInvoiceFilter.City = txtCity.Text.ToString();

                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string txtIno = txtInvoiceNo.Text.ToString();
                    string strSInvNo = "0";
                    string strEInvNo = "0";
                    // A range "start-end" is split at the first dash; a missing side stays "0".
                    // "100-150" gives 100 to 150, "150-100" is swapped to 100 to 150, "-150" gives
                    // 0 to 150, and "100-" gives 100 and 0, swapped to 0 to 100.
                    if (txtIno.Contains("-"))
                    {
                        int sIndex = txtIno.IndexOf("-");
                        if (sIndex > 0)
                            strSInvNo = txtIno.Substring(0, sIndex);
                        if (txtIno.Length != sIndex + 1)
                            strEInvNo = txtIno.Substring(sIndex + 1);
                        if (long.Parse(strSInvNo) > long.Parse(strEInvNo))
                        {
                            string strNeInvNo = strSInvNo;
                            strSInvNo = strEInvNo;
                            strEInvNo = strNeInvNo;
                        }
                    }
                    else
                    {
                        // A single number is both ends of the range.
                        strSInvNo = txtIno;
                        strEInvNo = txtIno;
                    }
                    // The raw text is kept as well as the two bounds, each of which is passed
                    // through GetInvoiceNumber.
                    ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                    ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strSInvNo));
                    ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEInvNo));
                }
                else
                {
                    ObjInvoiceFilter.InvoiceNo = "";
                }

                // A haste selection takes precedence: when both a haste and a customer are picked,
                // only the haste is used as the account filter.
                if (alstHaste.SelId != 0)
                {
                    ObjInvoiceFilter.FilterAccType = "Haste";
                    ObjInvoiceFilter.CustId = alstHaste.SelId;
                }
                else
                {
                    ObjInvoiceFilter.FilterAccType = "Customer";
                    ObjInvoiceFilter.CustId = alstFilter.SelId;
                }
                ObjInvoiceFilter.AgentId = alstagent.SelId;
                // The LR number filter is always cleared here.
                ObjInvoiceFilter.LRNo = "";

                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // -1 means no amount bound.
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                if (txtAmountFrom.Text.Length > 0 && txtAmountFrom.Text != ".")
                {
                    ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                }
                if (txtAmountTo.Text.Length > 0 && txtAmountTo.Text != ".")
                {
                    ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                }
                // The order is checked only when both bounds are set; a reversed pair shows a
                // message and returns before FillGV, so the list keeps its previous rows.
                if (ObjInvoiceFilter.AmountFrom != -1 && ObjInvoiceFilter.AmountTo != -1 && ObjInvoiceFilter.AmountFrom > ObjInvoiceFilter.AmountTo)
                {
                    MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                    txtAmountFrom.Focus();
                    return;
                }

                // With no selection SalesId is not touched and keeps its last value in the shared
                // filter.
                if (cmbSales.SelectedItem != null)
                {
                    ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                }

                ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();

                // Only the exact texts "Cash" and "Credit" filter; the combined entry or any typed
                // text becomes an empty filter.
                if (cmbCashCredit.Text == "Cash" || cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = cmbCashCredit.Text;
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }
                // Cleared before each fill so a select-all from the previous rows does not carry
                // over.
                chkSelectAll.Checked = false;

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

                // "T" or "F" from the last-year check box.
                ObjInvoiceFilter.LastYearFlag = chkshowLastyer.Checked ? "T" : "F";
                // Month name and month id come from the period control along with the dates set
                // above.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                // The company's commission account is sent with every filter.
                ObjInvoiceFilter.CommAccId = Program.oGlobal.CommissionAcc;
                // Runs only when all the parsing above succeeded; any exception skips it.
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
        /// Columns from the "DBSalesInvoiceListTORVAVO" layout (the columns this screen reads by name and
        /// index); the data source adds none of its own.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Cleared first so repeated full setups do not stack copies of the layout's
                // columns.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Builds the columns from the named layout section.
                AmiGridView.SetGridViewList("DBSalesInvoiceListTORVAVO", ref this.dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // Set after the layout is applied; with it off, binding the data source adds no
                // columns of its own.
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
    }
}
