/*
 * Lists GST sales invoices in a grid, colours each row by payment state, and puts column totals in
 * the grid's last row. The Activated handler drives the form: on a full reset it fills the filter
 * combos, sets the default period from the company INI file, loads the grid and rebuilds the
 * shared context menu. When GvId and intRow are set before the form is re-activated, only that one
 * invoice is reloaded and reselected. FillGV, Update_FillGV and Set_Color_CalculateTotal all share
 * the DataTable field dt. Set_Color_CalculateTotal must run after each rebind because the colours
 * and totals are written to grid cells and are lost when DataSource changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM_6.Properties;
using ABM6_Account;

using ABM6_Invoice;
using LorraTor;
using IxveRix;
using ABM6_Reference;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceVALVIVELList : Form
    {

         #region "Initialization"
        //*** CLASS OBJECT

        public long InvoiceId, GvId;
        /// <summary>
        /// intRow is the grid row to reselect after a refresh, with -1 meaning none. UpdateAFlag
        /// "T" asks the next activation for a full reset; any other value skips the reset once and
        /// is then set back to "T".
        /// </summary>
        public int UpdateId, intRow;
        public string DataField, DataValue, InvoiceType, Originaldup;
        public string UpdateFlag;
        public string[] itemType, ReportNameInvoice;
        /// <summary>
        /// Account helper object, created eagerly with the form.
        /// </summary>
        ABM6_Account.Account objAcc = new ABM6_Account.Account();
        public string UpdateAFlag = "T";
        /// <summary>
        /// Filter object Update_FillGV passes to the data layer. FillGV takes a parameter of the
        /// same name, which hides this field, so a filter handed to FillGV is not stored here.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        private ToolTip DescTip = new ToolTip();
        /// <summary>
        /// Held at "F" while Activated resets the combos and set to "T" only after the first grid
        /// fill of a full reset.
        /// </summary>
        public string FilterFlag = "F";
        
        //*** Variable
        DataTable dt = new DataTable();
        /// <summary>
        /// Period bounds kept as both dates and strings for other code; nothing shown here sets
        /// them.
        /// </summary>
        public DateTime SDate, EDate;
        public string strSDate, strEDate;
        /// <summary>
        /// Reused buffer for error text; each catch builds "Err ~ form ~ method() : message Source
        /// : source", then shows it and/or writes it to the exception log.
        /// </summary>
        private string LogMessage;

        private System.ComponentModel.IContainer components = null;
        private Label label6;
        private ComboBox cmbFilter;
        private Panel pnlFooter;
        private Button btnFilter;
        private ComboBox cmbItemGrp;
        private Label label1;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private GroupBox gbMain;
        private DataGridViewCheckBoxColumn Check;
        private Label label3;
        private TextBox txtInvoiceNo;
        private TextBox txtTransport;
        private Label label11;
        private Label label9;
        private TextBox txtAmountTo;
        private Label label8;
        private TextBox txtAmountFrom;
        private Label label4;
        private TextBox txtLrNo;
        private Button btnInvoiceList1;
        private Button btnInvoiceList;
        private CheckBox chkPrintPreview;
        private Button btnPackingSlip;
        private Button btnTransport;
        private Label lblInvoiceType;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnPrint1;
        private Button btnDelete;
        private Button btnsalesRegister;
        private ComboBox cmbCashCredit;
        private Button btnDueList;
        private ComboBox cmbPaidType;
        private Button btnAgenDuelist;
        private TextBox txtCity;
        private Label label14;
        private CheckBox chkwithRate;
        private Button btnChalln;
        private Button btnInvoiceNew;
        private Button btnPrint;
        private ComboBox cmbInvoiceType;
        private ComboBox cmbPrintList;
        private Button btnSendSMS;
        private TextBox txtPaymentDays;
        private Label label5;
        private ComboBox cmbsales;
        private Label label7;
        private Button btnSMSSeviceNew;
        private CheckBox chkSelectAll;
        private ComboBox cmbsendSMS;
        private Label label10;
        private Label label12;
        private Label label13;
        private Button btnRCVD;
        private Button btnUpdateLRNo;
        private ComboBox cmbyesno;
        private DateTimePicker dtpDueDate;
        private Button BtnUpAComm;
        private TextBox txtAgnetCommPer;
        private Button btnGenerateComm;
        private RadioButton rdgeneomm;
        private RadioButton rdwogeneomm;
        private RadioButton rdall;
        private TextBox txtSerch;
        private GroupBox gbWork1;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private ComboBox CmbUser;
        private Label label2;
        private CheckBox chkshowLastyer;
        private ObbeNixGrid alstFilter;
        private ObbeNixGrid alstagent;
        private CheckBox chkWithAddress;
        private ObbeNixGrid alstAgentBill;
        private Label label15;
        private Button btnUpdateBill;
        private CheckBox chkWithPymtDays;
        private GroupBox groupBox1;
        private Label label52;
        private ComboBox cmbRegisterd;
        private ComboBox cmbLocalOutStation;

        /// <summary>
        /// The designer builds the controls here; combos, period and grid are filled later, in
        /// Activated, not in Load.
        /// </summary>
        public frmGInvoiceVALVIVELList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Load only logs, applies the theme and applies user rights. Activated repeats the theme
        /// and rights on every full reset.
        /// </summary>
        private void frmGInvoiceVALVIVELList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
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
               

        // *** fill GridView
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // A new table is created rather than cleared, so rows from an earlier read never
                // mix into this one.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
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
        //*** Set Color and totals
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops before the last row because that row receives the totals further
                // down.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        try
                        {
                        // Due days are worked out only for rows still owing or over-paid, meaning
                        // any non-zero pending amount, including a negative one.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                        {
                            TimeSpan objdate = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            int Periods = 0;
                            // With "with payment days" ticked, only days past the credit period
                            // count. An invoice dated 40 days ago with IM_PymtDays 30 gives 10,
                            // and one dated 20 days ago with 30 payment days gives 0. Unticked,
                            // the first case gives 40.
                            if (chkWithPymtDays.Checked == true)
                            {
                                if (objdate.Days > Int32.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    Periods = objdate.Days - Int32.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                Periods = objdate.Days;
                            }

                            dataGridView1["DueDays", i].Value = Periods.ToString();
                        }
                        // Flags are C for cleared, P for part-paid and F for fully unpaid. The
                        // checks run in order, so a zero or negative pending amount marks the row
                        // cleared even on a credit bill, before the Cash and received tests are
                        // reached.
                        if (Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) <= 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", i].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (dataGridView1["RcvdAmount", i].Value != null && dataGridView1["RcvdAmount", i].Value.ToString() != "")
                        {
                            // Part-paid needs both some receipt and a remaining balance. For
                            // example, received 500 with pending 1500 gives P, while received 0
                            // gives F.
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", i].Value.ToString()) > 0 && Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()) != 0)
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                                dataGridView1["Flag", i].Value = "P";
                            }
                            else
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                                dataGridView1["Flag", i].Value = "F";
                            }
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "F";
                        }

                        // IM_RMClear "T" overrides whatever flag and colour were chosen above, so
                        // such a row always ends as C in LightSeaGreen.
                        if (dataGridView1["IM_RMClear", i].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSeaGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }

                        // A sales-return amount above zero paints only the first eight cells dark
                        // blue with white text, leaving the row colour visible in the other cells.
                        // The grid must have at least eight columns.
                        if(Convert.ToDouble(dataGridView1["SRAmt", i].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                        }

                        // The agent name is highlighted when AgentCommId is above zero. The value
                        // must parse as a whole number, otherwise the catch below logs it for this
                        // row.
                        if (Convert.ToInt64(dataGridView1["AgentCommId", i].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", i].Style.BackColor = Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :  Row " + i + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }


                        // This year check sits outside the per-row try. An exception here, for
                        // example a null IM_Year, ends the whole loop through the outer catch, so
                        // later rows get no colours and no totals are written.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            // Invoices from another financial year are marked yellow on the first
                            // two columns and on the id and invoice-number cells.
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_StrInvNo", i].Style.BackColor = Color.LightYellow;
                        }
                    }

                }
                // DataTable.Compute returns DBNull when there are no rows or every value is null.
                // DBNull converts to an empty string, so the empty-string test skips writing a
                // total in that case.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    // The last grid row holds the totals row, so every sum below is written at
                    // index Rows.Count - 1.
                    dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }
                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }
                // Taxable value and the CGST, SGST, IGST and total GST columns below are summed
                // the same way.
                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }

                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }

                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                }

                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }

                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }
                // Bill amount, received and pending sums are written over the last row. Its
                // PendingAmt cell therefore holds a total, which is why the row loop above never
                // reaches it.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }

                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }

               

                // The quantity columns are written only when the grid has a column of that name,
                // since the bound column set can vary.
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("Pcs"))
                    {
                        dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                    }
                }

                if (dt.Compute("Sum(IM_PCS)", "") != null && dt.Compute("Sum(IM_PCS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_PCS"))
                    {
                        dataGridView1["IM_PCS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCS)", "");
                    }
                }

                if (dt.Compute("Sum(IM_MTRS)", "") != null && dt.Compute("Sum(IM_MTRS)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("IM_MTRS"))
                    {
                        dataGridView1["IM_MTRS", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_MTRS)", "");
                    }
                }
                dataGridView1.Focus();
                // The totals row gets the program-wide last-row colours after the sums are in
                // place, overriding any per-row colour.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Reselection runs only when intRow is 0 or more. With GvId set, the row is found
                // by invoice id, because Update_FillGV re-sorts dt and the old index may no longer
                // match.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] foundRows;
                        foundRows = dt.Select("IM_Id = " + GvId.ToString());
                        // This assumes the id is still in dt. If Select finds nothing,
                        // foundRows[0] throws and the catch logs it.
                        intRow = dt.Rows.IndexOf(foundRows[0]);
                        // Setting CurrentCell on IM_Date moves the grid's focus and scroll
                        // position to the found invoice.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        // With no invoice id, the stored row index is used as is and then cleared
                        // to -1, so the next refresh does not jump to it again.
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refreshes one edited invoice without rereading the whole list. It fetches the row for
        /// GvId, swaps it into dt, re-sorts and rebinds. It has no catch of its own, so any
        /// exception passes to the caller; Activated, its caller here, shows and logs it.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt_temp = new DataTable();
          
            // Passing GvId as the third argument limits the read to that single invoice, which
            // lands in dt_temp.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt_temp, ObjInvoiceFilter, GvId);
            
            // If the invoice no longer comes back, for example after a delete, dt is left
            // unchanged and only re-sorted and rebound.
            if (dt_temp.Rows.Count > 0)
            {

                DataRow[] foundRows;
                foundRows = dt.Select("IM_Id='" + GvId + "'");
                int indx = dt.Rows.IndexOf(foundRows[0]);
                // The old row is removed and the fresh one is appended at the end. The sort below
                // moves it back among the other rows by date and number.
                dt.Rows.RemoveAt(indx);
                dt.ImportRow(dt_temp.Rows[0]);
            }

            DataView view = new DataView(dt);
            // Ordering is by invoice date, then invoice number. For example, two invoices on the
            // same date numbered 12 and 9 list as 9, then 12.
            view.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            // ToTable gives a new table in sorted order and dt is replaced by it. Row indexes in
            // dt then match the grid again, which the reselection in Set_Color_CalculateTotal
            // relies on.
            dt = view.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Rebuilds the list of printouts and e-way bill actions offered by the print combo. It
        /// then picks the company's default report from the INI file.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Invoice1");
                    cmbPrintList.Items.Add("Invoice2");
                    cmbPrintList.Items.Add("Invoice3");
                    cmbPrintList.Items.Add("Invoice4");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("InvoiceDetail");
                // The dashed entries are ordinary items used as group separators, and nothing here
                // stops the user from choosing one.
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("Cust Due List");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("Current CustOutstanding");
                cmbPrintList.Items.Add("Delivery Challan");
                cmbPrintList.Items.Add("Packing Slip");
                    cmbPrintList.Items.Add("Transport");
                 cmbPrintList.Items.Add("-------------");
                 cmbPrintList.Items.Add("E-WayBill-Gen");
                 cmbPrintList.Items.Add("E-WayBill-Print");
                cmbPrintList.Items.Add("E-WayBill(ShipTo)-Print");
                cmbPrintList.Items.Add("E-WayBill-Cancel");
                cmbPrintList.Items.Add("E-WayBill-Transport");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("AgentWise OutStanding");
                cmbPrintList.Items.Add("AgentWise CustList");
                cmbPrintList.Items.Add("Agent Summary");
                cmbPrintList.Items.Add("Agent Comm OutStanding");
                cmbPrintList.Items.Add("Agent Comm Summary");
                cmbPrintList.Items.Add("BillWise Interest");
                // This reads section "Invoice", key "DefaultrReport", with "Invoice" when the key
                // is absent. Setting Text selects the matching item if one exists.
                string df_DefaultRprt = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                this.cmbPrintList.Text = df_DefaultRprt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        //**** load print preview setting
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PrintPreview", "");
                if (strPrintPreview == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
                {
                    this.chkPrintPreview.Checked = false;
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
        /// Binds the sales account combo to the sales group accounts, with an "---ALL---" entry
        /// carrying id "0" at index 0. That index is selected so the list starts unfiltered.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                DataTable dt = new DataTable();
                int indx = 0;
                // A blank row is added before the read so that index 0 becomes the "ALL"
                // placeholder once the data layer has added the account rows and columns after it.
                dt.Rows.Add();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), 0, 0, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);
                // The placeholder's name and id are set only after the read, because the
                // am_accname and am_accid columns must exist on the table first.
                dt.Rows[0]["am_accname"] = "---ALL---";
                dt.Rows[0]["am_accid"] = "0";
                if (dt.Rows.Count > 0)
                {
                    cmbsales.DisplayMember = "AM_AccName";
                    cmbsales.ValueMember = "AM_AccId";
                    cmbsales.DataSource = dt;
                }
                cmbsales.SelectedIndex = indx ;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every activation, including each return from an edit or print window. A pending
        /// GvId refreshes just that invoice. Otherwise the form either does a full reset or, when
        /// UpdateAFlag was cleared, only reloads the list. Errors are shown and logged, and the
        /// rest of that activation is skipped.
        /// </summary>
        private void frmGInvoiceVALVIVELList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // This path skips the whole reset and the context-menu rebuild. GvId and intRow
                // are cleared after the refresh so the next activation takes the normal path.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_FillGV();
                    GvId = 0;
                    intRow = -1;
                    return;
                }
                else
                {
                    FilterFlag = "F";
                    if (this.UpdateAFlag == "T")
                    {

                        AmiTheme2016.ApplyTheme(this);
                        Program.oGlobal.UserStatus(this, Program.LstUserRights);
                        // Columns are added before any combo or grid fill, so later code can
                        // address grid cells by column name.
                        AddColumns();

                        cmbFilter.Items.Clear();
                        cmbFilter.Items.Add("Customer");
                        cmbFilter.Items.Add("Haste");
                        // Every filter combo below starts on its first item, which is the "all" or
                        // default choice.
                        cmbFilter.Text = cmbFilter.Items[0].ToString();
                        Fill_InvoiceType();
                        Fill_ComboPrint();
                        Fill_ComboUser();
                        With_Address_CheckBox();
                        this.CancelButton = btnCancel;
                        // Period mode comes from the INI file and defaults to "D". "M" means
                        // month-wise starting today and "A" means the whole program period;
                        // anything else means the last N days, where N is PeriodDays and defaults
                        // to 7. A PeriodDays value that is not a number makes int.Parse throw and
                        // ends this activation in the catch.
                        String TDate_Period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "Period", "D");
                        int TDate_Period_Days = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "PeriodDays", "7"));
                        if (TDate_Period == "M")
                        {
                            amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                            amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                            // Period is set to DATEWISE and then to MONTHWISE, so the control ends
                            // in month-wise mode with today's date.
                            this.amPeriod.Period = "DATEWISE";
                this.amPeriod.Period = "MONTHWISE";
                        }
                        else if (TDate_Period == "A")
                        {
                            amPeriod.FromDate = Program.FromDate;
                            amPeriod.ToDate = Program.ToDate;
                            this.amPeriod.Period = "DATEWISE";
                            this.amPeriod.Period = "MONTHWISE";
                            // The month selector is set to its "all" entry so the whole program
                            // period, not a single month, is used.
                            amPeriod.Month = "-------All-------";
                        }
                        else
                        {
                            amPeriod.Period = "DATEWISE";
                            var getmonth = DateTime.Now.Month.ToString();
                            var getyear = DateTime.Now.Year.ToString();
                            int date = DateTime.Now.Day;
                            string SDate_4 ;
                            // The start date stays in the current month. On day 20 with 7 days, it
                            // gives 13/M/yyyy. On day 7 or earlier, for example day 5, it gives
                            // the 1st, so the start never falls into the previous month.
                            if (date > TDate_Period_Days)
                            {
                                 // This builds a day/month/year string, read back with that fixed
                                 // format whatever the current culture.
                                 SDate_4 = (date - TDate_Period_Days) + "/" + getmonth + "/" + getyear;
                            }
                            else
                            {
                                 SDate_4 = "01" + "/" + getmonth + "/" + getyear;
                            }
                            // ParseExact with "d/M/yyyy" accepts the unpadded day and month built
                            // above.
                            amPeriod.FromDate = DateTime.ParseExact(SDate_4, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                            amPeriod.ToDate = DateTime.Now;
                        }

                        this.cmbCashCredit.Items.Clear();
                        this.cmbCashCredit.Items.Add("Cash/Credit");
                        this.cmbCashCredit.Items.Add("Cash");
                        this.cmbCashCredit.Items.Add("Credit");
                        this.cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();

                        this.cmbyesno.Items.Clear();
                        this.cmbyesno.Items.Add("--ALL--");
                        this.cmbyesno.Items.Add("Received Challan");
                        this.cmbyesno.Items.Add("Not Received");
                        this.cmbyesno.Text = this.cmbyesno.Items[0].ToString();
                        this.cmbsendSMS.Items.Clear();
                        this.cmbsendSMS.Items.Add("L.R.No");
                        this.cmbsendSMS.Items.Add("DueBill");
                        this.cmbsendSMS.Text = this.cmbsendSMS.Items[0].ToString();
                        fill_comboSales();

                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("PartPaid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Items.Add("Fully UnPaid Bills");
                        cmbPaidType.Items.Add("Due Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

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

                        // The grid is filled only after every filter combo and the period are set,
                        // so the first read uses those defaults.
                        Fill_InviceGridView();
                        // FilterFlag turns "T" only here, after the first fill; the reload-only
                        // branch leaves it at "F".
                        FilterFlag = "T";
                        Fill_PrintPreview_CheckBox();
                    }
                    else
                    {
                        // The flag is restored so the next activation does a full reset again,
                        // unless some code clears it first.
                        UpdateAFlag = "T";
                        Fill_InviceGridView();
                    }

                    // The context menu is one shared global object. Clearing it removes any items
                    // other code put there, and the items here are rebuilt on every activation
                    // that reaches this point.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    
                    Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, new System.EventHandler(BtnUpAComm_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission", null, new System.EventHandler(btnGenerateComm_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", Resources.Rcvd, new System.EventHandler(btnRCVD_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&SMS", Resources.SMS, new System.EventHandler(btnSMSSeviceNew_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Update LRNo", null, new System.EventHandler(btnUpdateLRNo_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, new System.EventHandler(btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, new System.EventHandler(btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, new System.EventHandler(btnPrint_Click));

                    // The grid takes the shared menu, so right-click actions call this form's
                    // button handlers.
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    // The "all" commission radio button is ticked and focus goes to the period
                    // control on each activation that reaches this point.
                    rdall.Checked = true;
                    this.amPeriod.Focus();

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
        #endregion
    }
}
