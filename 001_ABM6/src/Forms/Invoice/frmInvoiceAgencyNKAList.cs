/*
 * Lists agency invoices in a grid, filtered by the many controls on the form, colours each row by
 * payment state and shows column totals, and lets the user delete one invoice. Fill_InviceGridView
 * reads every filter control into a fresh InvoiceFilter and hands it to FillGV, which has
 * Program.ObjInvoiceDL fill the shared table dt, binds dt to the grid and then calls
 * Set_Color_CalculateTotal. That method reads cells by column name, so the grid columns laid out
 * by AddColumns must exist before any fill. The grid's trailing new row serves as the totals row,
 * and the light yellow that colouring puts on prior-year rows is what btnDelete_Click later checks
 * to refuse a delete. The delete path therefore depends on a fill having run first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;
using FendeVan;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNKAList : Form
    {
        #region "Local Variable(s)"

        /// <summary>
        /// Holds the last error or warning text built by a handler; it is both shown in a message
        /// box and written to the log, so one string serves both.
        /// </summary>
        private string LogMessage;
        public string FilterFlag = "F";
        /// <summary>
        /// GvId holds the IM_Id of the invoice picked for deletion; FillGV resets it to 0 when
        /// loading fails, so no earlier pick survives a failed load.
        /// </summary>
        public long InvoiceId, GvId;
        public string UpdateFlag;
        /// <summary>
        /// intRow is the grid row index of the picked invoice, read again by the delete checks;
        /// FillGV sets it to -1 when loading fails.
        /// </summary>
        public int UpdateId, intRow;
        public string DataField, DataValue;
        /// <summary>
        /// Set on each fill as yyyy-MM-dd text; strEDate is taken from the period end before the
        /// due-date rule can move the filter's ToDate, so it always shows the period end, not the
        /// adjusted date.
        /// </summary>
        public string strSDate, strEDate;
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Replaced by a new instance at the start of every fill, so criteria from one search never
        /// carry over to the next.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        public string ReportName = "";
        public string[] itemType;
        public string[] ReportNameInvoice;
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// The table the data layer fills by ref and the grid binds to; Set_Color_CalculateTotal
        /// also runs its Sum expressions on it, so the totals always match the rows it holds.
        /// </summary>
        DataTable dt = new DataTable();
        #endregion

        #region "Controls"
        private Button btnCancel;
        private GroupBox gbWork;
        private DataGridView dataGridView1;
        private Button btnEdit;
        private Button btnPrint;
        private Button btnDelete;
        private Panel pnlFooter;
        private Label lblHeader;
        private Panel pnlHeader;
        private Label label6;
        private TextBox txtFilter;
        private GroupBox gbMain;
        private ComboBox cmbFilter;
        private Label label7;
        private Button btnFilter;
        private Label label1;
        private Button btnView;
        private ObbeNix.ObbeNix alstAgent;
        private Label lblAgent;
        private Label label10;
        private ComboBox cmbStation;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private Label label3;
        private TextBox txtInvoiceNo;
        private Label label8;
        private TextBox txtAmountFrom;
        private Label label4;
        private TextBox txtLrNo;
        private Label label9;
        private TextBox txtAmountTo;
        private TextBox txtTransport;
        private Label label11;
        private Label label12;
        private TextBox txtCustRefNo;
        private Button btnInvoiceList;
        private Button btnInvoiceagencyList;
        private ComboBox cmbDate;
        private Label label13;
        private Button btnDueList;
        private Button btnSuppDueList;
        private Label label14;
        private TextBox txtCity;
        private CheckBox chkSelectAll;
        private ComboBox cmbPrintList;
        private RadioButton rbtnWithAdd;
        private RadioButton rbtnWithoutAdd;
        private Label label5;
        private Label label2;
        private ComboBox CmbPaidType;
        private Label label15;
        private Label label16;
        private Label label18;
        private Label label17;
        private Label lblcustomer;
        private Label lblPartyCust;
        private Label lblSupParty;
        private Label lblSupplier;
        private TextBox txtSerch;
        private PictureBox imgSerch;
        private DateTimePicker dtpDueDate;
        private Label label19;
        private TextBox txtPaymentDays;
        private ComboBox CmbUser;
        private GroupBox gbWork1;
        private Button btnUpdateComm;
        private Label label21;
        private TextBox txtBaleNoTran;
        private CheckBox chkshowLastyer;
        private Label label23;
        private Label label22;
        private Button button1;
        private Button btnSMSSeviceNew;
        private GroupBox groupBox1;
        private Label label25;
        private TextBox txtDiscPer;
        private FendeVan.FendeVan alstCustomer1;
        private FendeVan.FendeVan alstCustParty1;
        private FendeVan.FendeVan alstSupplierParty1;
        private FendeVan.FendeVan alstSupplier1;
        private TextBox txtInvCategory;
        private Label label35;
        private TextBox txtctperson1;
        private Label label34;
        private Button btnCreateRefNo;
        private Label lblRefNo;
        private TextBox txtRefNo;
        private Button button3;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region "Constructor"
        public frmInvoiceAgencyNKAList()
        {
            InitializeComponent();
        }

        #endregion

        #region "Business Logic"
        /// <summary>
        /// Any exception here is shown and logged rather than thrown, so the form still opens with
        /// whatever theme and rights were applied before the failure.
        /// </summary>
        private void frmInvoiceAgencyNKAList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Error text has the shape "Err ~ <form Name> ~ <method>() : <message> Source :
                // <source>"; GetCurrentMethod names the method that caught it, which locates the
                // failure in the log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Builds the whole search from the controls and loads the grid; it stops without loading
        /// when the amount range is reversed, and any parse failure (invoice number, payment days,
        /// amounts, discount) lands in the catch, so the grid keeps its previous rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {

                ObjInvoiceFilter = new InvoiceFilter();
                // Both city flags are read from the InvoiceAgencyList section of the company INI
                // file again on every fill rather than once per form.
                ObjInvoiceFilter.CityFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "C");
                ObjInvoiceFilter.SuppCityFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "SuppCityFlag", "S");
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                // While the combo still shows the text "User" the filter gets 0; any other text
                // means the selected item is cast to Weldano.AmisysItem, so the combo must be
                // filled with that type.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }
                ObjInvoiceFilter.BaleNoTran = txtBaleNoTran.Text.ToString();

                // Each of the four party pickers is copied only when its SelId is not "0" and it
                // shows some text; there is no else branch, so an unchosen picker leaves the fresh
                // filter's own default in place.
                if (alstCustParty1.SelId != "0" && alstCustParty1.SelText != "")
                {
                    ObjInvoiceFilter.CustPartyIds = alstCustParty1.SelId;
                }

                if (alstSupplierParty1.SelId != "0" && alstSupplierParty1.SelText != "")
                {
                    ObjInvoiceFilter.SuppPartyIds = alstSupplierParty1.SelId;
                }

                if (alstCustomer1.SelId != "0" && alstCustomer1.SelText != "")
                {
                    ObjInvoiceFilter.CustIds = alstCustomer1.SelId;
                }

                if (alstSupplier1.SelId != "0" && alstSupplier1.SelText != "")
                {
                    ObjInvoiceFilter.SuppIds = alstSupplier1.SelId;
                }

                // Unlike the other pickers, the agent SelId is compared as a number; with no agent
                // chosen the filter gets id 0 and an empty name together.
                if (alstAgent.SelId != 0 && alstAgent.SelText != "")
                {
                    ObjInvoiceFilter.AgentId = Convert.ToInt64(alstAgent.SelId.ToString());
                    ObjInvoiceFilter.AgentName = alstAgent.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.AgentId = 0;
                    ObjInvoiceFilter.AgentName = "";
                }
               
                // Both branches store the same text, so StationType always equals the combo's
                // text, "--All--" included.
                if (cmbStation.Text.ToString() != "--All--")
                {
                    ObjInvoiceFilter.StationType = cmbStation.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.StationType = "--All--";
                }

                // Every search from this form carries the fixed suffix "SR".
                ObjInvoiceFilter.Suffix = "SR";

                // FromDate is the period start; ToDate starts as the period end and may be
                // replaced by the due-date rule below.
                DateTime SDate = amPeriod.FromDate;
                strSDate = SDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = SDate;
                DateTime EDate = amPeriod.ToDate;
                strEDate = EDate.ToString("yyyy-MM-dd");

                int DueDay;
                // When payment days are given, ToDate becomes the due date minus that many days;
                // e.g. due date 30 June with 45 days gives 16 May. Text "00" passes this check and
                // gives 0 days, so ToDate equals the due date; non-numeric text throws in
                // int.Parse.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    DueDay = int.Parse(txtPaymentDays.Text.ToString());
                    EDate = dtpDueDate.Value;
                    EDate = EDate.AddDays(-DueDay);
                }
                ObjInvoiceFilter.ToDate = EDate;

                // DueDate is always taken from the picker, even when no payment days were entered.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;
                string InvoiceNo;
                // The typed value must parse as a long; the data layer turns it into the invoice
                // number string the filter searches on, and an empty box means no invoice-number
                // filter.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    InvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(txtInvoiceNo.Text.ToString()));
                    ObjInvoiceFilter.InvoiceNo = InvoiceNo;
                }
                else
                {
                    InvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = InvoiceNo;
                }

                // Each of the following text filters passes the box's text as is, or "" when the
                // box is empty.
                if (txtCustRefNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.CustRefNo = txtCustRefNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.CustRefNo = "";
                }

                if (txtInvCategory.Text.Length > 0)
                {
                    ObjInvoiceFilter.Category = txtInvCategory.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.Category = "";
                }
                
                if (txtctperson1.Text.Length > 0)
                {
                    ObjInvoiceFilter.CtPerson1 = txtctperson1.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.CtPerson1 = "";
                }

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                // Lower bound: a lone "." in either box gives -1 for both bounds, e.g. From "."
                // and To "200" sets no range at all. With From 500 and To 100 the message is shown
                // and the method returns before FillGV. A From value with an empty To is used
                // alone, and an empty From gives -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is above To, the message is shown and the grid is not
                        // loaded.
                        if (System.Convert.ToDouble(txtAmountFrom.Text.ToString()) > System.Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }

                }
                // Upper bound, on the same pattern: "." in either box gives -1, a To value with an
                // empty From is used alone, and an empty To gives -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (System.Convert.ToDouble(txtAmountTo.Text.ToString()) < System.Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (txtAmountTo.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountTo = System.Convert.ToDouble(txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }

                }

                // The "----All---" entry maps to an empty BillType; any other entry passes its own
                // text.
                if (CmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = CmbPaidType.Text.ToString();
                }
                // The last-year checkbox becomes the text flag "T" or "F".
                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }
                // An empty discount box gives 0; any other text must convert to a double or the
                // fill is abandoned in the catch.
                if (txtDiscPer.Text != null && txtDiscPer.Text.ToString() != "")
                {
                    ObjInvoiceFilter.Discper = System.Convert.ToDouble(txtDiscPer.Text.ToString());
                }
                else
                {
                    ObjInvoiceFilter.Discper = 0;
                }

                // The period control supplies both its month name and its month id, alongside the
                // dates set above.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                // Text made only of spaces counts as empty, but non-blank text is passed without
                // trimming.
                if (txtRefNo.Text.ToString().Trim() != "")
                {
                    ObjInvoiceFilter.RefNo = txtRefNo.Text;
                }
                else
                {
                    ObjInvoiceFilter.RefNo = "";
                }
                
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears all columns and has SetGridViewList lay out the grid from the
        /// "DBInvoiceAgencyList" setting; the column names it produces are the ones
        /// Set_Color_CalculateTotal and btnDelete_Click read.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBInvoiceAgencyList", ref dataGridView1, "T");

                
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, only the laid-out columns appear; fields of dt with no
                // matching column are not shown.
                dataGridView1.AutoGenerateColumns = false;
                // Must stay true: the trailing new row is where Set_Color_CalculateTotal writes
                // the totals, and btnDelete_Click refuses to act on it.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the date mode from cmbDate and the code "IC" to the data layer; it also
        /// overwrites OrderByFlag on the filter it is given, so the caller's object is changed.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                String DateMode = cmbDate.Text;

                // The sort order comes from the company INI file on each load, with "EntNo" passed
                // alongside the key.
                ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common(ObjInvoiceFilter, DateMode, "IC", ref dt);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                GvId = 0;
                intRow = -1;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks every data row except the last, fills DueDays, WithInDays and Flag and sets
        /// colours, then writes column sums from dt into the last row; an exception stops the walk,
        /// leaving later rows uncoloured and no totals written.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    
                    if (!((dataGridView1.Rows.Count - 1) == i))
                    {
                        // Each amount is parsed from the cell's text; a null or empty cell counts
                        // as 0.
                        double Pending = 0;
                        double BillAmt = 0;
                        double RcvdAmt = 0;
                        double GRAMT = 0;
                        if (dataGridView1["IM_BillAmt", i].Value != null && dataGridView1["IM_BillAmt", i].Value.ToString() != "")
                        {
                            BillAmt = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        }
                        if (dataGridView1["RcvdAmt", i].Value != null && dataGridView1["RcvdAmt", i].Value.ToString() != "")
                        {
                            RcvdAmt = Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString());
                        }
                        if (dataGridView1["IM_GrAmt", i].Value != null && dataGridView1["IM_GrAmt", i].Value.ToString() != "")
                        {
                            GRAMT = Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString());
                        }
                        if (dataGridView1["PendingAmt", i].Value != null && dataGridView1["PendingAmt", i].Value.ToString() != "")
                        {
                            Pending = Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString());
                        }
                        // DueDays is whole days since IM_Date, e.g. IM_Date 1 March and now 15
                        // March 10:00 gives 14; an empty IM_Date makes Convert.ToDateTime throw
                        // and ends the method.
                        if (Pending != 0)
                        {
                            TimeSpan span = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());

                            int days = span.Days;
                            dataGridView1["DueDays", i].Value = days.ToString();
                        }
                        // For settled rows with a positive bill, WithInDays is fractional days
                        // from IM_Date to the received date, or to now when none is stored; e.g. 1
                        // March 00:00 to 11 March 12:00 gives 10.5.
                        if (Pending == 0 && BillAmt > 0)
                        {
                            if (dataGridView1["IM_RcvdDate", i].Value != null && dataGridView1["IM_RcvdDate", i].Value.ToString() != "")
                            {
                                dataGridView1["WithInDays", i].Value = (Convert.ToDateTime(dataGridView1["IM_RcvdDate", i].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays;
                            }
                            else
                            {
                                dataGridView1["WithInDays", i].Value = (DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays;
                            }
                        }
                        // Rows whose IM_Year differs from Program.CurrentYear get light yellow on
                        // the first two cells and the id and number cells; btnDelete_Click treats
                        // yellow on cell 1 as its marker that the row may not be deleted.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightYellow;
                        }
                        // This runs after the last-year marking. On a returned-goods row, cell 0
                        // ends up dark blue; cell 1 keeps its light yellow.
                        if (GRAMT > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            // Leaving cell 1 untouched when it is yellow keeps the prior-year
                            // delete marker readable by btnDelete_Click.
                            if (dataGridView1.Rows[i].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[3].Style.BackColor = Color.DarkBlue;                            
                            dataGridView1.Rows[i].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[7].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[0].Style.ForeColor = Color.White;
                            if (dataGridView1.Rows[i].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[i].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[i].Cells[7].Style.ForeColor = Color.White;
                        }
                        // Payment state: received at or above the bill is green with Flag "C",
                        // e.g. bill 0 and received 0; partial payment is sky blue and fully unpaid
                        // is pink, both with Flag "I". A negative received amount matches no
                        // branch and leaves colour and Flag unchanged. These row defaults do not
                        // override colours already set on individual cells.
                        if (RcvdAmt >= BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (RcvdAmt > 0 && RcvdAmt != BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.SkyBlue;
                            dataGridView1["Flag", i].Value = "I";
                        }
                        else if (RcvdAmt == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Pink;
                            dataGridView1["Flag", i].Value = "I";
                        }
                    }
                }
                // Each Sum is computed over dt; on an empty table Compute returns DBNull, whose
                // text is "", so that total is skipped. Columns without a Contains check must
                // exist in both the grid and dt, or the exception ends the method before the
                // last-row styling.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && (dt.Compute("Sum(IM_GTotalAmt01)", "")).ToString() != "")
                {
                    dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }
                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && (dt.Compute("Sum(IM_GDiscAmt)", "")).ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }
                if (dt.Compute("Sum(IM_GTaxable)", "") != null && (dt.Compute("Sum(IM_GTaxable)", "")).ToString() != "")
                {
                    dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }
                if (dt.Compute("Sum(IM_GCGST)", "") != null && (dt.Compute("Sum(IM_GCGST)", "")).ToString() != "")
                {
                    dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }
          
                
                if (dt.Compute("Sum(IM_GSGST)", "") != null && (dt.Compute("Sum(IM_GSGST)", "")).ToString() != "")
                {
                    dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                
                }

                if (dt.Compute("Sum(IM_GIGST)", "") != null && (dt.Compute("Sum(IM_GIGST)", "")).ToString() != "")
                {
                    dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }

                if (dt.Compute("Sum(IM_GST)", "") != null && (dt.Compute("Sum(IM_GST)", "")).ToString() != "")
                {
                    dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && (dt.Compute("Sum(IM_BillAmt)", "")).ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                // These four columns are totalled only when the grid layout includes them.
                if (dataGridView1.Columns.Contains("IM_PackingCharges"))
                {
                    if (dt.Compute("Sum(IM_PackingCharges)", "") != null && (dt.Compute("Sum(IM_PackingCharges)", "")).ToString() != "")
                    {
                        dataGridView1["IM_PackingCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PackingCharges)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("IM_PCs"))
                {
                    if (dt.Compute("Sum(IM_PCs)", "") != null && (dt.Compute("Sum(IM_PCs)", "")).ToString() != "")
                    {
                        dataGridView1["IM_PCs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCs)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("IM_mtrs"))
                {
                    if (dt.Compute("Sum(IM_mtrs)", "") != null && (dt.Compute("Sum(IM_mtrs)", "")).ToString() != "")
                    {
                        dataGridView1["IM_mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_mtrs)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("IM_DeliveryCharges"))
                {
                    if (dt.Compute("Sum(IM_DeliveryCharges)", "") != null && (dt.Compute("Sum(IM_DeliveryCharges)", "")).ToString() != "")
                    {
                        dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");
                    }
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && (dt.Compute("Sum(PendingAmt)", "")).ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(RcvdAmt)", "") != null && (dt.Compute("Sum(RcvdAmt)", "")).ToString() != "")
                {
                    dataGridView1["RcvdAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmt)", "");
                }
                if (dt.Compute("Sum(IM_GrAmt)", "") != null && (dt.Compute("Sum(IM_GrAmt)", "")).ToString() != "")
                {
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");
                }

                if (dataGridView1.Columns.Contains("IM_DeliveryCharges") && dt.Compute("Sum(IM_DeliveryCharges)", "") != null && (dt.Compute("Sum(IM_DeliveryCharges)", "")).ToString() != "")
                {
                    dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");
                }

                dataGridView1.Focus();

                // The totals row gets the program-wide last-row colours, applied after every data
                // row has been coloured.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks a single invoice either from check marks or from the current row, then refuses
        /// prior-year rows and rows the data layer rejects, and deletes only after a Yes
        /// confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int j = 0;
                // With CurrentRowFlag "T" the pick comes from Get_Selected_Invoices through ref j
                // and GvId, and j is then read as the number of selected rows; zero or more than
                // one clears column 0 on every row and asks for exactly one.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref j, ref GvId);
                    if (j > 1 || j == 0)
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
                    // In current-row mode, no current row or the trailing totals row ends the
                    // handler silently; otherwise the row index and its IM_Id become the pick.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if ((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    else
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                }

                // Compares colour names, so only the exact LightYellow set during colouring blocks
                // the delete; that colour exists only after Set_Color_CalculateTotal has run on
                // the current rows.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A true result from the data layer means the invoice may not be deleted; the
                // warning is both shown and logged.
                bool valueExists = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (valueExists == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);

                    return;
                }

                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Only Yes calls DELETE_Function; No falls through to the end log entry with
                // nothing changed.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:

                        DELETE_Function();
                        break;
                    case System.Windows.Forms.DialogResult.No:

                        break;
                }
               
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
