/*
 * Lists sales invoices in a grid and lets the user filter, total and edit them. Each time the form
 * is activated, frmListInvoiceAMI_Activated does one of three things: it refreshes the single row
 * chosen for editing, or it runs the full setup, or it simply refills the grid. The full setup
 * rebuilds the columns, fills the filter combos from fixed lists and company INI settings, and
 * sets the default date range. Fill_InviceGridView then copies every filter control into the
 * shared ObjInvoiceFilter and hands it to FillGV. Calculate_BillTotal writes column sums into the
 * last grid row. btnEdit_Click stores the chosen invoice id in GvId, so the next activation
 * refreshes just that row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Drawing.Drawing2D;
using Weldano;
using System.Collections.Generic;
using System.Linq;


namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceAMI : Form
    {

        #region Locals

        /// <summary>
        /// A value of "T" makes the next activation run the full setup and first fill. Any other
        /// value makes Activated set it back to "T" and only refill the grid.
        /// </summary>
        public string UpdateAFlag = "T";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A single filter object is reused for every fill, and Fill_InviceGridView rewrites most
        /// of its fields each time. strStartNum and strEndNum are written only when an invoice
        /// number is typed.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Activated sets this to "F" before it chooses between setup and refill. It becomes "T"
        /// only after the full setup's first fill has run.
        /// </summary>
        public string FilterFlag = "F";

        #endregion

        #region Constructors

        public frmListInvoiceAMI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// AddColumns adds this checkbox column first, so it is always column 0.
        /// Calculate_BillTotal and btnEdit_Click clear ticks by writing 0 into that column.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        #endregion

        #region Events

        #region frmListInvoiceAMI_Load()

        /// <summary>
        /// Applies the theme and the user-rights state when the form loads. Building the grid and
        /// the filters is left to Activated, which applies theme and rights again during its full
        /// setup.
        /// </summary>
        private void frmListInvoiceAMI_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Calculate_BillTotal()

        /// <summary>
        /// Treats the last grid row as the totals row and loops over every row before it. For each
        /// visible row it clears the tick in column 0, renumbers column 1 and adds the text of
        /// columns 17, 19, 20, 21, 22, 26 and 28 into running double sums. The sums are then
        /// written into the matching cells of the last row. If any cell text fails double.Parse, or
        /// the grid has no rows so index rowCount - 1 is -1, the exception is caught without a
        /// message and the totals row is not written.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {



                int rowCount = dataGridView1.Rows.Count;
                double AmountRs = 0;
            
                double TaxableValue = 0;
                double ExpenseableValue = 0;
                double NetAmount = 0;
                double ExPerAmount = 0;
                double TCSAmount = 0;
                double ChqAmt = 0;
                // This counts only visible rows, so serial numbers have no gaps. For example, with
                // rows A, B and C where B is hidden, A gets 1 and C gets 2.
                int ii = 0;
                for (int i = 0; i < rowCount - 1; i++) // Exclude the totals row
                {
                    {
                        // Hidden rows are neither renumbered nor summed, so the totals cover only
                        // the rows left showing.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            dataGridView1[0, i].Value = 0;
                            dataGridView1[1, i].Value = (ii + 1);

                            // A null cell is skipped. Any non-null value must be text that
                            // double.Parse accepts in the current culture.
                            if (dataGridView1[17, i].Value != null)
                            {
                                AmountRs = AmountRs  +  double.Parse(dataGridView1[17, i].Value.ToString());  
                            }
                          
                            if (dataGridView1[19, i].Value != null)
                            {
                                ExpenseableValue = ExpenseableValue + double.Parse(dataGridView1[19, i].Value.ToString());
                            }
                            if (dataGridView1[20, i].Value != null)
                            {
                                TaxableValue = TaxableValue + double.Parse(dataGridView1[20, i].Value.ToString());
                            }
                            if (dataGridView1[21, i].Value != null)
                            {
                                ExPerAmount = ExPerAmount + double.Parse(dataGridView1[21, i].Value.ToString());
                            }
                            if (dataGridView1[22, i].Value != null)
                            {
                                TCSAmount = TCSAmount + double.Parse(dataGridView1[22, i].Value.ToString());
                            }
                            if (dataGridView1[26, i].Value != null)
                            {
                                NetAmount = NetAmount + double.Parse(dataGridView1[26, i].Value.ToString());
                            }
                            if (dataGridView1[28, i].Value != null)
                            {
                                ChqAmt = ChqAmt + double.Parse(dataGridView1[28, i].Value.ToString());
                            }
                            ii++;
                        }
                    }
                }
                // Each total is stored as text through double.ToString, so it follows the current
                // culture's number format.
                dataGridView1[17, rowCount - 1].Value = AmountRs.ToString(); 
                dataGridView1[19, rowCount - 1].Value = ExpenseableValue.ToString();
                dataGridView1[20, rowCount - 1].Value = TaxableValue.ToString();
                dataGridView1[21, rowCount - 1].Value = ExPerAmount.ToString();
                dataGridView1[22, rowCount - 1].Value = TCSAmount.ToString();
                dataGridView1[26, rowCount - 1].Value = NetAmount.ToString();
                dataGridView1[28, rowCount - 1].Value = ChqAmt.ToString();
                dataGridView1.Focus();
                // The last row gets the shared totals colours from Program, so it stands out from
                // the invoice rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
         
            }
            catch (Exception)
            {
            }
        }

        #endregion The END of Calculate_BillTotal()

        #region Fill_ComboPrint()

        /// <summary>
        /// Refills the print and report choices from a fixed list in a fixed order and preselects
        /// the first one, "Invoice".
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {

                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceNew");
                 cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Agent Due List");
                cmbPrintList.Items.Add("Transport");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Vat Report");
                cmbPrintList.Items.Add("Export In Excel");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Fill_PrintPreview_CheckBox()

        /// <summary>
        /// Reads the PrintPreview key from the SalesInvoiceList section of the company INI file,
        /// using an empty default. "T" ticks the checkbox and "F" clears it. Any other value,
        /// including a missing key, leaves the checkbox as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrint;
                strPrint = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (strPrint == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrint == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }  

        #endregion

        #region fill_comboSales()

        /// <summary>
        /// Rebuilds the sales-account combo. It starts with "---All---" carrying value 0, then adds
        /// each account that ReadAllAccountByGroupNo returns for GrpSales, except GoodsReturnAcc.
        /// Each item carries the account id as its value, which Fill_InviceGridView later sends as
        /// SalesId.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                String GrpAc;
                GrpAc = Program.oGlobal.SalesAcc.ToString();
                long Grp;
                // The combo is cleared before this line. If SalesAcc's text is not a whole number,
                // Convert.ToInt64 throws here and the combo is left empty.
                Grp = Convert.ToInt64(GrpAc.ToString());

                List<ABM6_Account.Account> Acc = new List<ABM6_Account.Account>();
                Acc = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbsales.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (Acc.Count > 0)
                {
                    for (int j = 0; j < Acc.Count; j++)
                    {
                        // Only GoodsReturnAcc is left out, so every other account in the group can
                        // be chosen.
                        if (Acc[j].Id__AM_AccId != Program.oGlobal.GoodsReturnAcc)
                        {
                            cmbsales.Items.Add(new Weldano.AmisysItem(Acc[j].Name__AM_AccName.ToString(),
                            Acc[j].Id__AM_AccId));

                        }
                    }
                    // Setting Text to the first item's text selects "---All---". This happens only
                    // when at least one account came back.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }

            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region frmListInvoiceAMI_Activated()

        /// <summary>
        /// Has three paths. When btnEdit_Click has left a non-zero GvId and a row index, only that
        /// row is refreshed. When UpdateAFlag is "T", the whole form is set up and filled.
        /// Otherwise the grid is refilled and UpdateAFlag is set back to "T". Every path then
        /// rebuilds the shared context menu.
        /// </summary>
        private void frmListInvoiceAMI_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (GvId != 0 && intRow >= 0)
                {
                    // Only the edited row is refreshed, so the filters, the other rows and the
                    // scroll position stay as they were.
                    Update_Fill_GridView(GvId, intRow);
                    // Clearing GvId stops later activations from refreshing the same row again.
                    GvId = 0;
                }
                else
                {
                    FilterFlag = "F";
                    if (UpdateAFlag == "T")
                    {
                        Weldano.AmiTheme.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);

                        // Columns must exist before the grid is filled, because the fill, the
                        // totals and the edit code all address cells by column index.
                        AddColumns();
                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Agent");
                        cmbFilter.Items.Add("Haste");
                        // Setting Text to the first item selects "Customer". Fill_InviceGridView
                        // passes that text on as FilterAccType.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();

                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();

                        With_Address_CheckBox();

                        // Pressing Esc now clicks btnCancel, which closes the form.
                        CancelButton = this.btnCancel;

                        string Period;
                        // Period defaults to "D" and PeriodDays to "7". If PeriodDays is not a
                        // whole number, int.Parse throws and the rest of the setup is skipped by
                        // the catch below.
                        Period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                        int PeriodDays;
                        PeriodDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));
                        // With "M", both dates are set to today and the control ends with Period
                        // "MONTHWISE".
                        if (Period == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                            amPeriod.Period = "DATEWISE";
                            amPeriod.Period = "MONTHWISE";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            string strMonth;
                            string strYear;
                            strMonth = System.DateTime.Now.Month.ToString();
                            strYear = System.DateTime.Now.Year.ToString();
                            int intDay;
                            intDay = System.DateTime.Now.Day;
                            string StrDate;
                            // The start date moves back PeriodDays days but never into the
                            // previous month. With today the 20th and 7 days, the start is the
                            // 13th. With today the 5th, or the 7th and 7 days, the start is the
                            // 1st.
                            if (intDay > PeriodDays)
                            {
                                // The date is built as day/month/year text and parsed in that order.
                                StrDate = (intDay - PeriodDays) + "/" + strMonth + "/" + strYear;
                            }
                            else
                            {
                                StrDate = "01" + "/" + strMonth + "/" + strYear;
                            }
                            // The "d/M/yyyy" pattern also accepts two-digit parts such as "01".
                            // The invariant culture keeps the parse independent of the machine's
                            // date settings.
                            amPeriod.FromDate = DateTime.ParseExact(StrDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = System.DateTime.Now;
                        }
                        cmbCashCredit.Items.Clear();
                        cmbCashCredit.Items.Add("Cash/Credit");
                        cmbCashCredit.Items.Add("Cash");
                        cmbCashCredit.Items.Add("Credit");
                        // Fill_InviceGridView sends "" for the first caption, so "Cash/Credit"
                        // means no cash or credit filter.
                        cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                        cmbsendSMS.Items.Clear();
                        cmbsendSMS.Items.Add("L.R.No");
                        cmbsendSMS.Items.Add("DueBill");
                        cmbsendSMS.Text = cmbsendSMS.Items[0].ToString();
                        // The sales combo must be filled before Fill_InviceGridView runs, because
                        // that method reads the combo's selected item.
                        fill_comboSales();
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        // Apart from "----All Bills----", the chosen caption itself is sent as
                        // BillType. Changing a caption here changes the value that is sent.
                        cmbPaidType.Items.Add("Due Bills");

                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        // The first fill runs only after every filter control has been given its
                        // default.
                        Fill_InviceGridView();
                        // FilterFlag becomes "T" only once the first fill has run during setup.
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        UpdateAFlag = "T";
                        // The refill uses the filter controls as the user left them.
                        Fill_InviceGridView();
                    }
                }
                // The strip is shared through Program.oGlobal. It is cleared and refilled on each
                // activation so its items call this form's handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, this.btnSMSSeviceNew_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, this.btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, this.btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, this.btnPrint_Click);
                this.dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Fill_InviceGridView()
        /// <summary>
        /// Builds the filter from the form's controls in one pass and then calls FillGV. Most
        /// inputs become "" or -1 when left empty. Only an amount range with From greater than To
        /// stops the fill early. Any parse failure, such as non-numeric payment days, is caught and
        /// shown, and the grid is not refilled.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // The caption "User" means no user is chosen, which is sent as 0; any other text
                // needs a AmisysItem to be selected.
                if (this.CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)(this.CmbUser.SelectedItem)).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }


                string strInvoiceNo, strFilter;
                long lngCustomerId = 0;

                DateTime FromDt;
                FromDt = amPeriod.FromDate;
                // strSDate and strEDate keep the range as "yyyy-MM-dd" text for use outside this
                // method. The filter itself gets the DateTime values.
                strSDate = FromDt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = FromDt;

                DateTime ToDt;
                ToDt = amPeriod.ToDate;
                strEDate = ToDt.ToString("yyyy-MM-dd");
                int P;
                // When payment days are given, the upper date becomes the due date minus that many
                // days. For example, a due date of the 30th with 15 days gives a ToDate of the
                // 15th, whatever amPeriod's end date was.
                if (this.txtPaymentDays.Text != "" && this.txtPaymentDays.Text.ToString() != "0")
                {
                    P = int.Parse(this.txtPaymentDays.Text.ToString());
                    ToDt = this.dtpDueDate.Value;
                    ToDt = ToDt.AddDays(0 - P);
                }

                ObjInvoiceFilter.ToDate = ToDt;
                ObjInvoiceFilter.DueDate = this.dtpDueDate.Value;
                if (this.txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = this.txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                // A typed range "a-b" is split at the first dash, and an empty side stays "0". For
                // example, "120-105" gives 120 and 105, which are swapped to 105..120. "50-" gives
                // 50 and 0, which are swapped to 0..50. "-50" keeps a start of 0.
                string startnum = "0";
                string endnum = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string str;
                    str = txtInvoiceNo.Text.ToString();
                    if (str.Contains("-"))
                    {
                        Int32 len;
                        len = str.Length;
                        Int32 lstx;
                        lstx = str.IndexOf("-");
                        if (lstx > 0)
                            startnum = (str.Substring(0, lstx));

                        if (len != (lstx + 1))
                            endnum = (str.Substring(lstx + 1));
                        string tem;
                        if (long.Parse(startnum) > int.Parse(endnum))
                        {
                            tem = startnum;
                            startnum = endnum;
                            endnum = tem;
                        }
                        // InvoiceNo keeps the raw typed text. The two ends go through
                        // GetInvoiceNumber as numbers.
                        ObjInvoiceFilter.InvoiceNo = this.txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(startnum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(endnum));
                    }
                    else
                    {
                        // A single number is used as both ends of the range.
                        startnum = this.txtInvoiceNo.Text;
                        endnum = this.txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = this.txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(startnum));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(endnum));
                    }
                }
                else
                {
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }

                strFilter = cmbFilter.Text.ToString();

                ObjInvoiceFilter.FilterAccType = strFilter;

                // alstFilter's selected id is sent whatever cmbFilter shows, so the id and
                // FilterAccType travel together.
                lngCustomerId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = lngCustomerId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = this.txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = ""; ;
                }


                if (cmbPaidType.Text == "----All Bills----")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = this.cmbPaidType.Text.ToString();
                }

                // AmountFrom is -1 when its box is empty or when both boxes are filled and either
                // holds only ".". For example, From 500 with To 100 shows the message and returns,
                // so FillGV is not called and the grid keeps its old rows.
                if ((this.txtAmountFrom.Text.Length > 0) && (this.txtAmountTo.Text.Length > 0))
                {
                    if ((this.txtAmountFrom.Text == ".") || (this.txtAmountTo.Text == "."))
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From exceeds To, a message is shown and the fill is skipped.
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
                // AmountTo follows the same rules: it is -1 when its box is empty or when either
                // box holds only ".", and otherwise it is the parsed number.
                if ((this.txtAmountFrom.Text.Length > 0) && (this.txtAmountTo.Text.Length > 0))
                {
                    if ((this.txtAmountFrom.Text == ".") || (this.txtAmountTo.Text == "."))
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        // This compares the same pair of values as the From check above.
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

                // The sales combo must have a selected AmisysItem; its first entry is
                // "---All---" with value 0.
                ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)(cmbsales.SelectedItem)).Value.ToString());

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = this.txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                // Only the exact captions "Cash" and "Credit" set a value. "Cash/Credit" and any
                // other text send "".
                if (this.cmbCashCredit.Text == "Cash")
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


                // LastYearFlag is sent as the text "T" or "F", not as a bool.
                if (this.chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                // Both the month name and the month id come from the period control, along with
                // the dates read above.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                // Unticking select-all before the refill keeps that checkbox from showing as
                // ticked over the new rows.
                this.chkSelectAll.Checked = false;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region AddColumns()
        /// <summary>
        /// Rebuilds the grid layout from nothing. Ochk is added first, so it becomes column 0.
        /// SetGridViewList then appends the columns saved for "SalesInvoiceList". Every column
        /// index used in this form, such as 36, 38, 8 and 13 here, counts Ochk as 0.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Clear out the existing rows and columns

                dataGridView1.Rows.Clear();
                // Columns.Clear removes Ochk too, so the same column object can be added again on
                // every call.
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // Passing the grid by ref lets the shared helper add and configure columns on this
                // form's grid.
                Weldano.AmiGridView.SetGridViewList("SalesInvoiceList", ref dataGridView1);
                dataGridView1.Columns[36].Visible = true;
                dataGridView1.Columns[38].Visible = false;
                dataGridView1.Columns[8].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dataGridView1.Columns[13].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        #endregion

        #region With_Address_CheckBox()

        /// <summary>
        /// Reads the WithAddress key from the SalesInvoiceList INI section, using an empty default.
        /// "T" selects the with-address option and "F" the without-address one. Any other value
        /// leaves both radio buttons as they were.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string WithAdd;

                WithAdd = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (WithAdd.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (WithAdd.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;

                }
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }         
        #endregion             

        #region Fill_InvoiceType()

        /// <summary>
        /// Shows or hides the invoice-type combo depending on InvTypeOption. When it is shown, the
        /// combo is refilled from keys InvoiceType0 up to InvoiceTypeCount - 1 in the
        /// SalesInvoiceList section. Only ten names fit in StrFullName, so a count above 10 throws
        /// at the eleventh entry, and the combo keeps the entries added before it. A count of 0
        /// throws at Items[0].
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string StrAppPath = "InvoiceType";
                string ss2;
                string[] StrFullName = new string[10];

                string InvoiceTypeCount, Purchase2, ss1;

                ss2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (ss2.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    cmbInvoiceType.Items.Clear();
                    InvoiceTypeCount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    for (int x = 0; x < int.Parse(InvoiceTypeCount.ToString()); x++)
                    {
                        // Builds the key name, such as "InvoiceType0", and reuses ss2 for it after
                        // its first use as the option flag.
                        ss2 = StrAppPath + x.ToString();
                        StrFullName[x] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", ss2, "");

                        // Each value is split at its first comma into a display name and the rest.
                        // For example, "Retail,R1" gives "Retail" and "R1". A value without a
                        // comma makes IndexOf return -1, and Substring then throws.
                        Purchase2 = StrFullName[x].Substring(0, StrFullName[x].IndexOf(','));
                        // The start index just past the comma, with length Length - name length -
                        // 1, takes everything after the first comma.
                        StrFullName[x] = StrFullName[x].Substring(StrFullName[x].IndexOf(',') + 1, StrFullName[x].Length - Purchase2.Length - 1);
                        ss1 = StrFullName[x];
                        cmbInvoiceType.Items.Add(new AmisysItem(Purchase2, 0, StrFullName[x], 0));
                    }
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }

            }

            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region  SetGv()
        /// <summary>
        /// Sets a fixed look on the grid: a 3D border, widths for columns 0 and 2, and columns 1 to
        /// 4 made visible. Rows are white with pink alternate rows, selected rows are blue with
        /// white text, and whole rows are selected.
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
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }  

        #endregion

        #region btnEdit_Click()

        /// <summary>
        /// Picks one invoice to edit. In ticked-rows mode exactly one row must be ticked. Otherwise
        /// the current row is used, and the totals row is ignored. Rows coloured LightYellow in
        /// column 1 or Green in column 11 are refused. If Validate_InvoiceEdit reports money
        /// received, the user must confirm. GvId stays set after the edit form opens, so the next
        /// activation of this form refreshes only that row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // With CurrentRowFlag "T", the tick boxes choose the row and Get_Selected_Invoices
                // returns the tick count and the id. Otherwise the current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    int trow = 0;

                    Get_Selected_Invoices(ref trow, ref GvId);
                     // Zero ticks and more than one tick are both refused the same way.
                     if (trow > 1 || trow == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                       
                        // Clear selection

                        for (int rnl = 0; rnl < dataGridView1.Rows.Count; rnl++)
                        {
                            // This loop also writes 0 into the totals row's checkbox cell, so
                            // every tick is cleared.
                            dataGridView1[0, rnl].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Moving the current cell to column 0 keeps the same row current after the
                        // ticks are cleared.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // The last row holds the totals and has no invoice behind it, so choosing it
                    // does nothing.
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 of the row holds the invoice id that is passed on to the edit
                        // form.
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Both colours are compared through their ToString text, so only the exact
                // LightYellow value matches.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                if (dataGridView1.Rows[intRow].Cells[11].Style.BackColor == Color.Green)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                bool blnFlag;
                // A true result only asks for confirmation. Answering No cancels, and Yes opens
                // the edit form.
                blnFlag = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (blnFlag)
                {
                    DialogResult result = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                        return;
                }

                string strInvNo;
                // The invoice number is read only for the log line below.
                strInvNo = dataGridView1[3, intRow].Value.ToString();



                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNo);
                frmNewInvoiceAMI objEditInvoice = new frmNewInvoiceAMI();

                objEditInvoice.SaveFlag = "Edit";
                objEditInvoice.Flag = "N";
                objEditInvoice.ItemId = Convert.ToInt64(GvId.ToString());
                objEditInvoice.GvId = Convert.ToInt64(GvId.ToString());
                objEditInvoice.MdiParent = this.MdiParent;
                // Show runs before Fill_ControlsWithData, so the edit form is already open and in
                // the MDI parent when its controls are filled with the invoice's data.
                objEditInvoice.Show();
                objEditInvoice.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }  

        #endregion
      #region btnCancel_Click()

        /// <summary>
        /// Closes the form. This is also the form's CancelButton, so Esc reaches it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {

            try
            {
                this.Close();
            }
            catch (Exception exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }      

        #endregion

        #endregion

    }
}
