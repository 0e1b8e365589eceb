/*
 * Fills the filter controls of an invoice list form from fixed lists and company INI settings,
 * copies those controls into one shared invoice filter, and passes that filter to FillGV to load
 * the grid. The Activated handler runs the flow. When a grid row is waiting to be refreshed, it
 * calls only Update_FillGV. Otherwise, when UpdateAFlag is "T", it rebuilds the columns, every
 * combo box and the default period, then calls Fill_InviceGridView; for any other UpdateAFlag
 * value it only reloads the grid. Every activation also rebuilds the shared context menu and
 * attaches it to the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM6_Voucher;
using ABM6_Invoice;
using ClassLibrary1;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;

using System.Linq;

using System.Web;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELList : Form
    {
        /// <summary>
        /// "T" makes the next activation run the full rebuild of columns and combos. Any other
        /// value makes that activation skip the rebuild and only reload the grid, after which the
        /// flag is set back to "T", so the skip lasts for one activation.
        /// </summary>
        public string UpdateAFlag = "T";
        /// <summary>
        /// One filter object is reused for every reload. Fill_InviceGridView writes its fields
        /// again before each FillGV call, except SalesId, which keeps its last value when no sales
        /// account is selected.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        System.Windows.Forms.ToolTip DescTip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Activated sets this to "F" at the start of the branch that does not refresh a single
        /// row, and to "T" once the activation has finished.
        /// </summary>
        public String FilterFlag = "F";
        System.Data.DataTable dt = new System.Data.DataTable();
        public frmInvoiceGARRERELList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Applies the theme and the user's rights when the form loads, logging start and end. The
        /// full rebuild in Activated applies both again.
        /// </summary>
        private void frmInvoiceGARRERELList_Load(System.Object sender, System.EventArgs e)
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
                // The message joins the form name, the method name taken by reflection, the
                // exception text and its source. It is shown to the user and written to the
                // exception log, so the exception does not leave the event handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Refills the print report list and the sort order list from fixed values, clearing each
        /// one first so repeated activations do not add duplicate entries.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceNew");
                cmbPrintList.Items.Add("Haste Invoice");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Customer Sales Register");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("Cust Due List OnAccontDetail");
                cmbPrintList.Items.Add("Till Date Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Delivery Challan-Double");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Packing Slip New");
                cmbPrintList.Items.Add("Packing Slip-Double");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("Agent OutStanding Detail");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");


                // Setting Text to the first entry makes "Invoice" the default report. Index 0
                // always exists because the list was just filled.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                cmbOrderBy.Items.Clear();
                cmbOrderBy.Items.Add("Date");
                cmbOrderBy.Items.Add("InvNo");
                // The sort order defaults to "Date" on every rebuild.
                cmbOrderBy.Text = cmbOrderBy.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only an INI value of exactly "T" or "F" changes the checkbox. An empty value, which is
        /// the default when the key is absent, or any other value leaves the checkbox as it already
        /// was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                String INIVal_PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PrintPreview", "");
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
        /// Lists the accounts of the sales group, with a leading "---All---" entry, and preselects
        /// the account matching Program.oGlobal.SalesAcc.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                String iniSalesAccid = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");

                // Convert.ToInt64 throws if this string is not numeric. The catch below then
                // leaves the combo empty, because it was cleared first.
                iniSalesAccid = Program.oGlobal.SalesAcc.ToString();

                long salesaccid = Convert.ToInt64(iniSalesAccid.ToString());
                int saleid = 0;

                List<ABM6_Account.Account> lstGroup = new List<ABM6_Account.Account>();
                lstGroup = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                // "---All---" carries value 0 and takes index 0, so the account at list position i
                // sits at combo index i+1. Fill_InviceGridView passes the selected value as
                // SalesId, so "---All---" sends 0.
                cmbsales.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (lstGroup.Count > 0)
                {
                    for (int i = 0; i < lstGroup.Count; i++)
                    {
                        // When several accounts match, the last match wins, because saleid is
                        // overwritten on each hit.
                        if (salesaccid == lstGroup[i].Id__AM_AccId)
                        {
                            saleid = i;
                        }
                        cmbsales.Items.Add(new Weldano.AmisysItem(lstGroup[i].Name__AM_AccName.ToString(), lstGroup[i].Id__AM_AccId, lstGroup[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));

                    }

                    // Example: a match at list position 2 selects combo item 3. With no match,
                    // saleid stays 0 and the first real account is chosen, not "---All---". If the
                    // group is empty, only "---All---" is added and Text is not set.
                    cmbsales.Text = cmbsales.Items[saleid + 1].ToString();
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
        /// Runs every time the form gains focus, so setup that should happen once is guarded by
        /// GvId and UpdateAFlag.
        /// </summary>
        private void frmInvoiceGARRERELList_Activated(System.Object sender, System.EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                btnPrintNew.Visible = true;
                // A nonzero GvId together with a valid row index means that a single row must be
                // refreshed. GvId is reset to 0 so the next activation does not refresh the same
                // row again.
                if (GvId != 0 & intRow >= 0)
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
                        // Columns are rebuilt before any combo is filled or data is loaded,
                        // because the grid load needs the configured columns.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        // "Customer" becomes the default account type, and Fill_InviceGridView
                        // passes it on as FilterAccType.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();

                        CancelButton = btnCancel;
                        // Period "M" selects month mode, and any other value selects a date range
                        // covering the last PeriodDays days (default 7). A non-numeric PeriodDays
                        // makes int.Parse throw, and the catch then skips the rest of the setup,
                        // including the grid load.
                        string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "Period", "D");
                        int intDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "PeriodDays", "7"));
                        if (strPeriod == "M")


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
                            int intDate = System.DateTime.Now.Day;
                            string StrFromDate;
                            // The range never reaches back into the previous month. Example: on
                            // the 20th with 7 days, the range starts on the 13th. On the 5th, or
                            // on the 7th with 7 days, the start is the 1st of the current month.
                            if (intDate > intDays)
                            {
                                // The string is built day first, then month, then year before
                                // it is parsed.
                                StrFromDate = (intDate - intDays + "/" + strMonth + "/" + strYear);
                            }
                            else
                            {
                                StrFromDate = "01" + "/" + strMonth + "/" + strYear;
                            }

                            // Parsing with the invariant culture and an explicit day/month/year
                            // pattern keeps the result independent of the machine's regional
                            // settings. ToDate is the current moment, including the time of day.
                            amPeriod.FromDate = DateTime.ParseExact(StrFromDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }


                        // The texts of the following combos are compared as exact strings in
                        // Fill_InviceGridView, so renaming an entry here changes which filter
                        // value is sent.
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

                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();
                        // Filled after the fixed combos and before the first grid load, so that
                        // SalesId already has a selection when the filter is built.
                        fill_comboSales();


                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Items.Add("ManualClear Bill");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        cmbCommission.Items.Clear();
                        cmbCommission.Items.Add("----All Bills----");
                        cmbCommission.Items.Add("Generated");
                        cmbCommission.Items.Add("UnGenerate");
                        cmbCommission.Text = cmbCommission.Items[0].ToString();

                        // The grid is loaded with the filter defaults set just above, and only
                        // then is the print preview choice read from the INI.
                        Fill_InviceGridView();
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();

                    }
                    else
                    {
                        // Restores the flag so that only this one activation skips the rebuild.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }

                }
                // The "all" radio button is checked again on every activation, whichever branch
                // ran.
                rdall.Checked = true;

                amPeriod.Focus();
                // The second period control is hidden, but Fill_InviceGridView still sends its
                // dates as RFromDate and RToDate.
                weldanoPeriod1.Visible = false;

                // The context menu is a global object shared with other forms. Clearing it and
                // adding the items again on each activation stops entries from piling up and
                // points every handler at this form before the menu is attached to the grid below.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, btnRCVD_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);


                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrintNew_Click);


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
        /// Shows or hides rows by comparing the back color of column 11 with the color chosen by
        /// the radio buttons. LightPink serves as the "no filter" value and shows every row.
        /// Example: with rdgeneomm checked, only rows whose cell 11 is Green stay visible. This
        /// depends on the back colors already set on that column.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                int RowCount = 0;
                // Subtracting one skips the last row, which is the new-row placeholder kept
                // because AllowUserToAddRows is true.
                RowCount = this.dataGridView1.Rows.Count - 1;
                for (int PointCounter = 0; PointCounter < RowCount; PointCounter++)
                {
                    Color cflg = Color.LightPink;

                    if (rdwogeneomm.Checked)
                    {
                        cflg = Color.LightGreen;
                    }
                    else if (rdgeneomm.Checked)
                    {
                        cflg = Color.Green;
                    }

                    if (cflg != Color.LightPink)
                    {
                        if (this.dataGridView1.Rows[PointCounter].Cells[11].Style.BackColor != cflg)
                        {
                            dataGridView1.Rows[PointCounter].Visible = false;
                        }
                        else
                        {
                            dataGridView1.Rows[PointCounter].Visible = true;
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[PointCounter].Visible = true;
                    }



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
        /// Copies every filter control into ObjInvoiceFilter, one field at a time, and then calls
        /// FillGV. Any parse failure or validation return stops before FillGV, so the grid keeps
        /// its previous contents.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The text "User" means no user is chosen and sends 0. Any other text reads the
                // Value of the selected item.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                string strFilterAccType = "";
                long lngCustId = 0;

                System.DateTime FDate = amPeriod.FromDate;
                // strSDate and strEDate keep the period bounds as yyyy-MM-dd strings. The filter
                // itself receives the DateTime values.
                strSDate = FDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = FDate;
                System.DateTime TDate = amPeriod.ToDate;
                strEDate = TDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                // A nonzero payment days value moves ToDate back from the due date. Example: due
                // date on the 30th with 10 days gives ToDate on the 20th, replacing the period's
                // end date. An empty value or "0" keeps the period's end date.
                if (txtPaymentDays.Text != "")
                {
                    if (txtPaymentDays.Text.ToString() != "0")
                    {
                        int intDays = int.Parse(txtPaymentDays.Text.ToString());
                        TDate = dtpDueDate.Value;
                        TDate = TDate.AddDays(-intDays);
                    }
                }
                ObjInvoiceFilter.ToDate = TDate;


                // The last-year option applies only when the period is not date-wise. GET_Date
                // supplies the range, and the payment days adjustment is applied again to that
                // range's end date.
                if (chkshowLastyer.Checked)
                {
                    if (amPeriod.Period != "DATEWISE")
                    {
                        System.DateTime dtFrom, dtTo;
                        dtFrom = amPeriod.FromDate;
                        dtTo = amPeriod.ToDate;
                        GET_Date(ref dtFrom, ref dtTo);
                        if (txtPaymentDays.Text != "")
                        {
                            if (txtPaymentDays.Text.ToString() != "0")
                            {
                                int intDays = int.Parse(txtPaymentDays.Text.ToString());
                                dtTo = dtpDueDate.Value;
                                dtTo = dtTo.AddDays(-intDays);
                            }
                        }
                        ObjInvoiceFilter.FromDate = dtFrom;
                        ObjInvoiceFilter.ToDate = dtTo;

                    }
                }

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                string strSInvNo;
                string strEInvNo;
                strSInvNo = "0";
                strEInvNo = "0";
                // A hyphen splits the text into start and end numbers, a missing side stays "0",
                // and the larger number becomes the end. Examples: "100-120" gives 100 to 120,
                // "120-100" is swapped to 100 to 120, and "50-" gives start 50, end 0, which swaps
                // to 0 to 50. A single number becomes both bounds. Text that is not numeric
                // throws, and the grid is not reloaded.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string txtIno;
                    txtIno = txtInvoiceNo.Text.ToString();

                    if (txtIno.Contains("-"))
                    {
                        int iLengh = txtIno.Length;
                        int sIndex = txtIno.IndexOf("-");
                        if (sIndex > 0)
                            strSInvNo = txtIno.Substring(0, sIndex);
                        if (iLengh != sIndex + 1)
                            strEInvNo = txtIno.Substring(sIndex + 1);
                        //INVOICE NUMBER FLIP
                        string strNeInvNo = "";
                        if (long.Parse(strSInvNo) > int.Parse(strEInvNo))
                        {
                            strNeInvNo = strSInvNo;
                            strSInvNo = strEInvNo;
                            strEInvNo = strNeInvNo;
                        }

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Each bound is passed through GetInvoiceNumber, and the results are
                        // stored as strStartNum and strEndNum. InvoiceNo keeps the raw text the
                        // user typed.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strSInvNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEInvNo));
                    }
                    else
                    {
                        strSInvNo = txtInvoiceNo.Text;
                        strEInvNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strSInvNo));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(strEInvNo));
                    }
                }
                else
                {
                    string strIn = "";
                    ObjInvoiceFilter.InvoiceNo = strIn;
                }
                // The lot number box is sent as OtherRefNo.
                ObjInvoiceFilter.OtherRefNo = txtLotNo.Text.ToString();
                strFilterAccType = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strFilterAccType;
                // The customer and agent come from the SelId of the two list controls.
                lngCustId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = lngCustId;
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

                // The "all" entry sends an empty BillType. Every other entry sends its display
                // text unchanged, so these texts must match what the data layer expects.
                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // Commission status maps to "T" for generated, "F" for not generated and empty for
                // all.
                if (cmbCommission.Text == "Generated")
                {
                    ObjInvoiceFilter.CommFlag = "T" ;
                }
                else if (cmbCommission.Text == "UnGenerate")
                {
                    ObjInvoiceFilter.CommFlag = "F" ;
                }
                else
                {
                    ObjInvoiceFilter.CommFlag = "";

                }



                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From exceeds To, a message is shown and the grid is not
                        // reloaded.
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

                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        // A range with To below From has already returned above.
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


                // SalesId is set only when an item is selected. With no selection it keeps the
                // value from the previous reload.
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
                // Clears the select-all box before the new data is loaded.
                chkSelectAll.Checked = false;

                // Challan status maps to "Y", "N" or empty for all.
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

                // checkBox1 controls LastYearFlagRcvdDate, which is sent as "T" or "F".
                if (checkBox1.Checked)
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlagRcvdDate = "F";
                }

                ObjInvoiceFilter.RFromDate = weldanoPeriod1.FromDate;
                ObjInvoiceFilter.RToDate = weldanoPeriod1.ToDate;
                // DateWise receives the period control's month name, not a date-wise flag, and
                // AmiMonthId receives its month id.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName ;
                ObjInvoiceFilter.AmiMonthId  =  amPeriod.MonthId;
                // The commission account always comes from the global settings, not from a control
                // on this form.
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
        /// Ignores the values passed in and starts from the period control's dates. With the
        /// last-year box checked and the Common/Year key not equal to 1, it builds a range from
        /// April 1 to March 31. The start year is the first four characters of Common/Year1, and
        /// the end year is characters 5 to 8 of Program.CurrentYear, so a value shaped like
        /// YYYY-YYYY yields its second year. There is no catch here, so a parse error reaches the
        /// caller's catch.
        /// </summary>
        public void GET_Date(ref DateTime dtF, ref DateTime dtT)
        {
            dtF = amPeriod.FromDate;
            dtT = amPeriod.ToDate;
            if (chkshowLastyer.Checked)
            {
                // The INI default "F" is not numeric, so a missing Year key makes int.Parse throw.
                int intCustyear = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year", "F"));
                if (intCustyear == 1)
                {
                    dtF = amPeriod.FromDate;
                    dtT = amPeriod.ToDate;

                }
                else
                {

                    string custyearF = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "Year1", "F");
                    string custyearT = Program.CurrentYear;
                    custyearF = custyearF.Substring(0, 4);
                    custyearT = custyearT.Substring(5, 4);


                    dtF = Convert.ToDateTime(custyearF + "-04-01");// Last year Friom date to-date


                    dtT = Convert.ToDateTime(custyearT + "-03-31");

                }
            }
        }

        /// <summary>
        /// Clears the columns and lets AmiGridView.SetGridViewList build them from the
        /// "DBSalesInvoiceList" settings. The grid is passed by ref.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode =DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBSalesInvoiceList",ref this.dataGridView1,"T");

                dataGridView1.AllowUserToDeleteRows = false;
                // Turning off auto-generation stops data binding from adding columns beyond the
                // configured ones.
                dataGridView1.AutoGenerateColumns = false;
                // Keeping the new-row placeholder is why FillGV_ByRadioButton stops one row short
                // of Rows.Count.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Only "T" or "F" in the WithAddress INI key changes the box, and any other value leaves
        /// it as it was.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {

                String INIVal_PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "WithAddress", "");
                if (INIVal_PrintPreview.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;
                }
                else if (INIVal_PrintPreview.ToString() == "F")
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



        /// <summary>
        /// "T" in InvTypeOption hides the invoice type controls. Otherwise the method reads
        /// InvoiceTypeCount entries named InvoiceType0, InvoiceType1 and so on. Each entry is split
        /// at its first comma: the part before becomes the display text, and the rest is stored in
        /// the item.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try

            {
                string strKeyName;
                // The array holds 10 entries, so a count above 10 throws at the eleventh. The
                // catch then leaves the items added so far in the combo.
                string[] strRecordType = new string[10];
                string strRecType;
                string strRecTypeNew;
                string strKeyValue;
                string INIVal_InvOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
                if (INIVal_InvOption.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    strKeyName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvoiceTypeCount", "");
                    // A missing or non-numeric InvoiceTypeCount throws here, and the combo is left
                    // empty.
                    cmbInvoiceType.Items.Clear();
                    for (int i = 0; i < int.Parse(strKeyName.ToString()); i++)
                    {
                        strKeyValue = "InvoiceType" + i.ToString();

                        strRecordType[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", strKeyValue, "");
                        // An entry with no comma gives IndexOf -1, and Substring throws. Example:
                        // "Retail,R1" gives the text "Retail" and the stored value "R1". Later
                        // commas stay in the stored part.
                        strRecType = strRecordType[i].Substring(0, strRecordType[i].IndexOf(','));
                        strRecordType[i] = strRecordType[i].Substring(strRecordType[i].IndexOf(',') + 1, strRecordType[i].Length - strRecType.Length - 1);
                        strRecTypeNew = strRecordType[i];
                       
                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(strRecType, 0, strRecordType[i], 0));

                    }
                    // With a count of 0 the combo stays empty and reading Items[0] throws, which
                    // the catch below handles.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();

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
        /// Sets the widths and visibility of the first five columns and the row colors: white rows
        /// alternating with pink, and blue selection. With fewer than five columns, the index
        /// throws and the catch shows the error.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;

                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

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
