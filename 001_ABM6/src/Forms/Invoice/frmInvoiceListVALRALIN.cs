/*
 * Shows sales invoices in a grid that the user can filter and then act on from a right-click menu.
 * The Activated handler takes one of three paths: it refreshes a single row, it runs a full
 * first-time setup (columns, combo boxes, default period from the company INI file, then a grid
 * load), or it only reloads the grid. Fill_InviceGridView copies every filter control into the
 * shared ObjInvoiceFilter and hands it to FillGV. Calculate_BillTotal and FillGV_ByRadioButton
 * treat the last grid row as a totals row and use fixed column positions, so AddColumns must build
 * the layout before any load.
 */
using System;

using System.Collections.Generic;


using System.Windows.Forms;
using System.Data.SqlClient;
using System.Globalization;


using System.ComponentModel;



using System.Linq;
using Weldano;
using ABM_6.Properties;
using System.Drawing;

using ObbeNix;
using ABM6_Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceListVALRALIN : Form
    {

        #region Public Declaration
        /// <summary>
        /// While this is "T", the next activation runs the full setup. Any other value makes
        /// Activated set it back to "T" and only reload the grid, so setting it skips the setup for
        /// exactly one activation.
        /// </summary>
        public string UpdateAFlag = "T";

        /// <summary>
        /// One filter object is reused for every load. Fill_InviceGridView overwrites its fields
        /// each time, but strStartNum and strEndNum are set only when an invoice number is typed,
        /// so otherwise they keep the values from an earlier load.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Activated sets this to "F" at the start of any activation that is not a single-row
        /// refresh, and to "T" only once the full setup and first grid load have finished.
        /// </summary>
        public string FilterFlag = "F";

        /// <summary>
        /// AddColumns adds this checkbox column as column 0, and Calculate_BillTotal clears it to 0
        /// on every visible row.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        private System.ComponentModel.IContainer components = null;
        #endregion
        public frmInvoiceListVALRALIN()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the control states allowed by the user's rights, and writes start
        /// and end log lines. Any exception is shown in a message box and also written to the
        /// exception log. The full setup in Activated applies the theme and rights again.
        /// </summary>
        private void frmInvoiceListVALRALIN_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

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
        /// Treats the last grid row as the totals row. The loop stops before it, and the sums of
        /// columns 12 to 22, 26 and 28 over visible rows are written into it. Hidden rows are
        /// neither summed nor numbered, so the serial numbers in column 1 stay consecutive.
        /// Example: with five rows, row 2 hidden and row 4 the totals row, rows 0, 1 and 3 get 1, 2
        /// and 3. A cell whose text does not parse as a double ends the method in the catch before
        /// the totals row is written.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                // Row includes the totals row. On an empty grid Row - 1 is -1, so the writes below
                // throw and end in the catch.
                int Row = dataGridView1.Rows.Count;

                Double Granamount = 0;
                Double TotalAmt = 0;
                Double TotalTax = 0;
                Double TotalDisc = 0;
                Double TotalSchemeDisc = 0;
                Double TotalTax1 = 0;
                Double TotalTax2 = 0;

                Double TotalPaidAmount = 0;
                Double TotalOutAmount = 0;
                Double TotalRetAmount = 0;
                Double GrTotalRetAmount = 0;

                Double TotalWholeAmount = 0;
                int j = 0;
                for (int i = 0; i < Row - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        dataGridView1[0, i].Value = 0;//For Check Box
                        // j counts only visible rows, which keeps the numbering free of gaps left
                        // by hidden rows.
                        dataGridView1[1, i].Value = j + 1;

                        //Calculation For Total.
                        if (dataGridView1[12, i].Value != null) { TotalAmt = TotalAmt + double.Parse(dataGridView1[12, i].Value.ToString()); }
                        if (dataGridView1[13, i].Value != null) { TotalTax = TotalTax + double.Parse(dataGridView1[13, i].Value.ToString()); }
                        if (dataGridView1[14, i].Value != null) { TotalDisc = TotalDisc + double.Parse(dataGridView1[14, i].Value.ToString()); }
                        if (dataGridView1[15, i].Value != null) { TotalSchemeDisc = TotalSchemeDisc + double.Parse(dataGridView1[15, i].Value.ToString()); }
                        if (dataGridView1[16, i].Value != null) { TotalTax1 = TotalTax1 + double.Parse(dataGridView1[16, i].Value.ToString()); }
                        if (dataGridView1[17, i].Value != null) { Granamount = Granamount + double.Parse(dataGridView1[17, i].Value.ToString()); }
                        // Column 18 lies between the summed columns 17 and 19 but is not added up.
                        // Neither are columns 23 to 25 or 27.
                        if (dataGridView1[19, i].Value != null) { TotalTax2 = TotalTax2 + double.Parse(dataGridView1[19, i].Value.ToString()); }
                        if (dataGridView1[20, i].Value != null) { TotalPaidAmount = TotalPaidAmount + double.Parse(dataGridView1[20, i].Value.ToString()); }
                        if (dataGridView1[21, i].Value != null) { TotalOutAmount = TotalOutAmount + double.Parse(dataGridView1[21, i].Value.ToString()); }
                        if (dataGridView1[22, i].Value != null) { TotalRetAmount = TotalRetAmount + double.Parse(dataGridView1[22, i].Value.ToString()); }
                        if (dataGridView1[26, i].Value != null) { GrTotalRetAmount = GrTotalRetAmount + double.Parse(dataGridView1[26, i].Value.ToString()); }
                        if (dataGridView1[28, i].Value != null) { TotalWholeAmount = TotalWholeAmount + double.Parse(dataGridView1[28, i].Value.ToString()); }
                        j++;

                    }
                }
                // Each total is stored as text in the same column it was summed from, on the last
                // row.
                dataGridView1[12, Row - 1].Value = TotalAmt.ToString();
                dataGridView1[13, Row - 1].Value = TotalTax.ToString();
                dataGridView1[14, Row - 1].Value = TotalDisc.ToString();
                dataGridView1[15, Row - 1].Value = TotalSchemeDisc.ToString();

                dataGridView1[16, Row - 1].Value = TotalTax1.ToString();
                dataGridView1[17, Row - 1].Value = Granamount.ToString();
                dataGridView1[19, Row - 1].Value = TotalTax2.ToString();
                dataGridView1[20, Row - 1].Value = TotalPaidAmount.ToString();
                dataGridView1[21, Row - 1].Value = TotalOutAmount.ToString();
                dataGridView1[22, Row - 1].Value = TotalRetAmount.ToString();

                dataGridView1[26, Row - 1].Value = GrTotalRetAmount.ToString();
                dataGridView1[28, Row - 1].Value = TotalWholeAmount.ToString();

                dataGridView1.Focus();

                // The totals row gets the program-wide last-row colours. A row-level style takes
                // precedence over the grid-wide row and alternating-row styles set in SetGv.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Clears the list before adding, so the repeated calls from Activated do not duplicate
        /// entries. The first entry becomes the selected text.
        /// </summary>
        public void Fill_ComboPrint()     ///Fill combo of PrintList
        {
            try
            {
                this.cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("InvoiceNew");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustomerWiseSummary");
                cmbPrintList.Items.Add("AgentWiseSummary");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");

                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Packing Slip");
                cmbPrintList.Items.Add("Transport");

                this.cmbPrintList.Items.Add("AgentWise OutStanding");
                this.cmbPrintList.Items.Add("AgentWise CustList");
                this.cmbPrintList.Items.Add("AgentWise CustList-Detail");

                cmbPrintList.Items.Add("Agent Summary");
                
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
        /// Reads the PrintPreview key from the SalesInvoiceList section of the company INI file.
        /// "T" checks the box, "F" unchecks it, and any other value leaves it unchanged.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string s = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills cmbsales with "---All---" (value 0) at index 0, followed by every account in the
        /// sales group except the goods-return account. The configured sales account is then
        /// preselected. k records that account's position among the added accounts, and the +1
        /// skips the All entry. Example: for accounts A, the return account and then the sales
        /// account, A gets j=0, the return account is skipped, the sales account gets j=1, and
        /// Items[2] is selected. If the sales account is not in the list, k stays 0 and the first
        /// real account is selected rather than All.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string salesaccid = Program.oGlobal.SalesAcc.ToString();
                // SalesAcc is turned into a long so it can be compared with each account's
                // Id__AM_AccId.
                long salesaccid1 = Convert.ToInt64(salesaccid.ToString());
                int k = 0;

                List<ABM6_Account.Account> Ds = new List<ABM6_Account.Account>();

                Ds = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbsales.Items.Add(new Weldano.AmisysItem("---All---", 0));
               
                if (Ds.Count > 0)
                {
                    int j = 0;
                    for (int I = 0; I < Ds.Count; I++)
                    {
                        if(Ds[I].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            if (salesaccid1 == Ds[I].Id__AM_AccId)
                            {
                                k = j;
                            }
                            cmbsales.Items.Add(new Weldano.AmisysItem(Ds[I].Name__AM_AccName.ToString(), Ds[I].Id__AM_AccId));
                            // j grows only for accounts actually added, so k matches the combo
                            // position even after the return account is skipped.
                            j++;
                        }
                    }
                    cmbsales.Text = cmbsales.Items[k + 1].ToString();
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
        /// First, if GvId is nonzero and intRow is not negative, only that row is refreshed and
        /// GvId is cleared so the next activation does not repeat the refresh. Otherwise it runs
        /// the full setup or a plain reload, depending on UpdateAFlag. After either path, button1
        /// is shown, the all-rows radio button is checked and the shared context menu is rebuilt.
        /// </summary>
        private void frmInvoiceListVALRALIN_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                button1.Visible = true;
                if (GvId != 0 && intRow >= 0)
                {
                    Update_Fill_GridView(GvId, intRow);
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {

                        Weldano.AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // The grid columns are rebuilt before anything is loaded, because every
                        // later step relies on fixed column positions.
                        AddColumns();
                        cmbFilter.Items.Clear();

                        // The chosen text is passed to the filter as FilterAccType.
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");

                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        Fill_InvoiceType();
                        Fill_ComboPrint();

                        // Fill_InviceGridView reads CmbUser and treats the text "User" as no user
                        // chosen, so this combo is filled before the first load.
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        this.CancelButton = this.btnCancel;

                        string SetMonth = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                        // The period mode defaults to "D" and the look-back to 7 days when the
                        // keys are missing. A non-numeric PeriodDays value makes int.Parse throw,
                        // and the rest of the setup is skipped.
                        int Noofdays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));
                        if (SetMonth == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string month = System.DateTime.Now.Month.ToString();
                            string year = System.DateTime.Now.Year.ToString();
                            int day = System.DateTime.Now.Day;
                            string fromDate;
                            // The from-date never crosses into the previous month. Example: on day
                            // 20 with 7 days it is the 13th. On day 5, or when the day equals the
                            // number of days, it is the 1st of the current month.
                            if (day > Noofdays)
                            {
                                fromDate = (day - Noofdays) + "/" + month + "/" + year;
                            }
                            else
                            {
                                fromDate = "01/" + month + "/" + year;
                            }

                            // The string is built in day/month/year order, and it is parsed
                            // in that same order whatever the current culture.
                            amPeriod.FromDate = DateTime.ParseExact(fromDate, "d/M/yyyy", CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }

                        

                        // Fill_InviceGridView turns "Cash" and "Credit" into the filter's
                        // CashCredit value, and "Cash/Credit" into an empty value.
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
                        

                        // Fill_InviceGridView casts cmbsales.SelectedItem, so this combo has to be
                        // filled before the first load.
                        fill_comboSales();

                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");

                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                        // The grid is loaded only after every filter control has its default,
                        // because the load reads them all.
                        Fill_InviceGridView();

                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // The flag is restored, so later activations run the full setup again
                        // unless it is changed once more.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }

                }
                rdall.Checked = true;


                amPeriod.Focus();
                //Context Menu for right click
                Program.oGlobal.CMenuStrip.Items.Clear();

                //Commission Menu
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, BtnUpAComm_Click);
                // The strip belongs to Program.oGlobal and is shared. It was cleared above and is
                // refilled here so that every item calls this form's handlers.
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, btnGenerateComm_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Resources.Rcvd, btnRCVD_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", Resources.SMS, btnSMSSeviceNew_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, btnUpdateLRNo_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, button1_Click);


                // The rebuilt shared strip is attached to this grid on every activation.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;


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
        /// Filters rows by the background colour of cell 10. The rdwogeneomm button keeps
        /// LightGreen rows, the rdgeneomm button keeps Green rows, and with neither checked every
        /// row is shown. LightPink serves only as the "no filter" marker. The last (totals) row is
        /// left out of the loop. Afterwards Calculate_BillTotal renumbers and re-sums only the rows
        /// still visible. .NET Color equality also compares whether a colour is named, so a cell
        /// set with the same ARGB value through FromArgb does not match the named colour.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                int rowCount = dataGridView1.Rows.Count-1;
                for (int i = 0; i < rowCount; i++)
                {
                    Color BackColor1 = Color.LightPink;
                    if (rdwogeneomm.Checked == true)
                    {
                        BackColor1 = Color.LightGreen;
                    }
                    else if (rdgeneomm.Checked == true)
                    {
                        BackColor1 = Color.Green;
                    }


                    if (BackColor1 != Color.LightPink)
                    {
                        if (dataGridView1.Rows[i].Cells[10].Style.BackColor != BackColor1)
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
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and passes it to FillGV. An amount of
        /// -1 means that bound is not set. When the From amount is larger than the To amount, a
        /// message is shown and the method returns without loading. Any parse failure or missing
        /// combo selection ends in the catch with a message, and no load happens.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                if (CmbUser.Text != "User")
                {
                    // When a user is chosen, its item value becomes UserId. No selected item makes
                    // the cast fail, and the failure is caught below.
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)(CmbUser.SelectedItem)).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                string Acid;

                string strFiler = "";
                long strFilterId = 0;
                DateTime FromDate = amPeriod.FromDate;
                // strSDate and strEDate keep the period bounds as yyyy-MM-dd text. strEDate is
                // taken before any payment-days change to ToDate.
                strSDate = FromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = FromDate;

                DateTime ToDate = amPeriod.ToDate;
                strEDate = ToDate.ToString("yyyy-MM-dd");
                int Days;
                // With payment days given, the filter's ToDate becomes the due date minus that
                // many days, replacing the period end. Example: a due date of the 30th with 10
                // days gives the 20th. Non-numeric text makes int.Parse throw.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    Days = int.Parse(txtPaymentDays.Text.ToString());
                    ToDate = dtpDueDate.Value;
                    ToDate = ToDate.AddDays(-Days);
                }
                ObjInvoiceFilter.ToDate = ToDate;

                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City="";
                }

                string InvStart="0";
                string InvEnd="0";

                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string InvoiceString= txtInvoiceNo.Text.ToString();
                    if (InvoiceString.Contains("-"))
                    {
                        int len = InvoiceString.Length;
                        int index = InvoiceString.IndexOf("-");

                        // index > 0 means the dash is not the first character. A leading dash, as
                        // in "-5", leaves the start at "0".
                        if (index > 0)
                            InvStart = InvoiceString.Substring(0, index);
                        if (!(len == index + 1))
                            InvEnd = InvoiceString.Substring(index + 1);

                        string s = "";
                        if(long.Parse(InvStart) > int.Parse(InvEnd))
                        {
                            s = InvStart;
                            InvStart = InvEnd;
                            InvEnd = s;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvStart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvEnd));
                    }
                    else
                    {
                        // A single number is both the start and the end of the range.
                        InvStart= txtInvoiceNo.Text;
                        InvEnd = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvStart));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(InvEnd));
                        
                    }
                }
                else
                {
                    Acid = "";
                    ObjInvoiceFilter.InvoiceNo = Acid;
                }

                strFiler = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strFiler;

                // The filter list and the agent list each supply their selected id.
                strFilterId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = strFilterId;
                ObjInvoiceFilter.AgentId = alstagent.SelId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                if (cmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = cmbPaidType.Text.ToString();
                }

                // When both fields are filled, a field holding only "." sets the bound to -1. When
                // only From is filled, it alone is used. Example: From "100" and To empty give
                // AmountFrom 100, and the To block below sets AmountTo to -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the grid is not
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
                        // The same check is repeated for AmountTo; a reversed range has already
                        // returned above.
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
                    // With only To filled, AmountTo is set and AmountFrom was already set to -1
                    // above.
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }

                // The "---All---" entry has value 0, which becomes SalesId 0.
                ObjInvoiceFilter.SalesId = Convert.ToInt64(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());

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

                // The select-all box is cleared before each load, so it never shows as checked
                // over newly loaded rows.
                chkSelectAll.Checked = false;

                // The challan option becomes "Y", "N", or empty for "--ALL--".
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

                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                // The period control supplies both the month name and the month id, whatever its
                // mode.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid layout from scratch. Rows and columns are cleared and the checkbox
        /// column goes back in at index 0. SetGridViewList then adds the saved "SalesInvoiceList"
        /// layout, and GrAmt and VchNo are appended last. The column indices used by
        /// Calculate_BillTotal and FillGV_ByRadioButton depend on this order.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();


                // The same column object is reused on every call. Columns.Clear above removes it
                // first, so it can be added again.
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("SalesInvoiceList", ref dataGridView1);
                // This needs the saved layout to produce at least 39 columns. With fewer, the
                // index throws, GrAmt and VchNo are not added, and the error is shown.
                dataGridView1.Columns[36].Visible = true;
                dataGridView1.Columns[38].Visible = false;

                dataGridView1.Columns.Add("GrAmt", "GrAmt");

                dataGridView1.Columns.Add("VchNo", "VchNo");
                
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads WithAddress from the company INI file. "T" selects the with-address option and "F"
        /// the without-address option. Any other value leaves both radio buttons as they are.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string s = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (s.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (s.ToString() == "F")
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

        /// <summary>
        /// If InvTypeOption is "T", the invoice-type combo and its label are hidden. Otherwise
        /// InvoiceTypeCount entries named InvoiceType0, InvoiceType1 and so on are read. Each entry
        /// is split at its first comma: the text before it is shown, and the text after it is
        /// stored in the item. A missing or non-numeric count, or an entry without a comma, throws,
        /// and the error is shown.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string Key;
                string[] Type = new string[10];
                string Totalcount, InvoiceName, subInvoiceCount;
                string Value1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (Value1.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;

                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;

                    Totalcount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();

                    for (int i = 0; i < int.Parse(Totalcount.ToString()); i++)
                    {
                        Key = "InvoiceType" + i.ToString();
                        Type[i] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", Key, "");
                        InvoiceName = Type[i].Substring(0, Type[i].IndexOf(','));
                        // The length is the whole entry minus the name and the comma, so this
                        // keeps everything after the first comma. Example: for "Retail,3" the
                        // length is 8 and the name length is 6, so the substring starts at 7 with
                        // length 1 and gives "3".
                        Type[i] = Type[i].Substring(Type[i].IndexOf(',') + 1, Type[i].Length - InvoiceName.Length - 1);
                        subInvoiceCount = Type[i];

                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(InvoiceName, 0, Type[i], 0));



                    }
                    // The first type becomes the selection. With a count of zero, Items[0] throws.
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
        /// Applies a fixed look to the grid: a 40-pixel checkbox column, columns 1 to 4 shown,
        /// column 2 at 150 pixels, white and pink alternating rows, and a blue full-row selection.
        /// It assumes at least five columns already exist.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
