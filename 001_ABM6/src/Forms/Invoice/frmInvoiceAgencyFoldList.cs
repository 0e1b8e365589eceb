/*
 * Shows agency invoices in a grid with filters, colours each row by how much of the bill has been
 * received, writes column totals into the last grid row, and deletes a single invoice after
 * several checks. Fill_InviceGridView copies every filter control into the shared ObjInvoiceFilter
 * and then calls FillGV, which loads the shared DataTable dt through Program.ObjInvoiceDL and
 * binds it to the grid. Update_FillGV refreshes only the invoice whose IM_Id equals GvId. FillGV
 * and Update_FillGV both finish in Set_Color_CalculateTotal, which treats the grid's last row as
 * the totals row. The delete handler sets GvId and intRow, runs its checks, and then calls
 * DELETE_Function.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Data;

using Weldano;

using ABM6_Invoice;
using ABM6_Invoice.Defination;

using ABM6_Item;

using IxveRix;

using ABM6_Voucher;

using ABM6_Reference;
using ABM6_Reference.Defination;
using ClassLibrary1;
using System.Linq;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyFoldList : Form
    {
        /// <summary>
        /// Holds the text of the latest error or warning, so the same string can be shown to the
        /// user and written to the log.
        /// </summary>
        private string LogMessage;
        public long InvoiceId;
        /// <summary>
        /// IM_Id of the invoice being worked on. The delete handler sets it, Update_FillGV uses it
        /// to fetch that one invoice, and Set_Color_CalculateTotal uses it to find the row again.
        /// FillGV sets it back to 0 when loading fails.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId = 0;
        public string DataField;
        public string DataValue;
        public string FilterFlag = "F";
        /// <summary>
        /// Period bounds stored as yyyy-MM-dd text by Fill_InviceGridView; strEDate holds the end
        /// of the period before any payment-days shift is applied.
        /// </summary>
        public string strSDate;
        public string strEDate;
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Grid row index of the chosen invoice, or -1 when none is chosen.
        /// Set_Color_CalculateTotal restores the current cell only when this value is greater than
        /// 0, so row 0 is never restored.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Filter shared by Fill_InviceGridView, FillGV and Update_FillGV. Fill_InviceGridView
        /// replaces it with a new instance on each run, so no value from an earlier search carries
        /// over. Update_FillGV reuses the last instance and changes only EditId.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();

        public string[] itemType;
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// DataTable bound to dataGridView1. FillGV fills it; Update_FillGV swaps one row and then
        /// points the field at a sorted copy. The column totals are computed from this table, not
        /// from the grid cells.
        /// </summary>
        DataTable dt = new DataTable();
        public string ReportName = "";
        public string[] ReportNameInvoice;

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnView;
        /// <summary>
        /// Agent list whose SelId and SelText are read as a pair; the agent filter applies only
        /// when the id is non-zero and the text is non-empty.
        /// </summary>
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbStation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtAmountFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtAmountTo;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtCustRefNo;
        private System.Windows.Forms.Button btnInvoiceList;
        private System.Windows.Forms.Button btnInvoiceagencyList;
        private System.Windows.Forms.ComboBox cmbDate;
        private System.Windows.Forms.Button btnDueList;
        private System.Windows.Forms.Button btnSuppDueList;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.RadioButton rbtnWithAdd;
        private System.Windows.Forms.RadioButton rbtnWithoutAdd;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblcustomer;
        private System.Windows.Forms.Label lblPartyCust;
        private System.Windows.Forms.Label lblSupParty;
        private System.Windows.Forms.Label lblSupplier;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.DateTimePicker dtpDueDate;
        private System.Windows.Forms.Label label19;
        /// <summary>
        /// Number of payment days. When it holds a non-zero number, the end of the search range
        /// becomes the due date minus that many days.
        /// </summary>
        private System.Windows.Forms.TextBox txtPaymentDays;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.GroupBox gbWork1;
        private System.Windows.Forms.Button btnUpdateComm;
        /// <summary>
        /// When checked, LastYearFlag is sent as "T"; when clear, it is sent as "F".
        /// </summary>
        private System.Windows.Forms.CheckBox chkshowLastyer;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.ObbeNixGrid alstCustParty;
        private ObbeNix.ObbeNixGrid alstSupplier1;
        private ObbeNix.ObbeNixGrid alstSupplierParty;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btnPrintNew;
        private System.Windows.Forms.Button btnSMSSeviceNew;
        private System.Windows.Forms.TextBox txtSuppCity;
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// When checked, DueDays counts only the days past each invoice's IM_PymtDays; when clear,
        /// it counts every day since the invoice date.
        /// </summary>
        private System.Windows.Forms.CheckBox chkWithPymtDays;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox CmbPaidType;
        /// <summary>
        /// Period picker that supplies FromDate, ToDate, MonthName and MonthId to the filter.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.TextBox txtBaleNoTran;
        private System.Windows.Forms.Label label20;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls only. Grid columns come from AddColumns and rows come from
        /// Fill_InviceGridView; the constructor calls neither.
        /// </summary>
        public frmInvoiceAgencyFoldList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes a start entry to the form log, applies the theme, and then applies user rights
        /// from Program.LstUserRights. The start entry goes through WriteFormLog but the end entry
        /// goes through WriteLog. Any exception is shown and logged, and the form stays open.
        /// </summary>
        private void frmInvoiceAgencyFoldList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
               Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a new filter from the controls and then loads the grid through FillGV. An empty
        /// text box becomes "" and an unselected list becomes 0 with "", so every criterion always
        /// gets a value. The method returns without loading when the starting amount is greater
        /// than the ending amount. A parse error, for example a non-numeric invoice number or
        /// payment-days value, is caught, shown and logged, and the grid keeps its earlier rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                ObjInvoiceFilter = new Weldano.InvoiceFilter();
                // EditId stays 0 here. Update_FillGV sets it to GvId and takes the first row it
                // gets back as the updated invoice.
                ObjInvoiceFilter.EditId = 0;

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                if (txtSuppCity.Text != "")
                {
                    ObjInvoiceFilter.SuppCity = txtSuppCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.SuppCity = "";
                }

                // The literal text "User" means no user filter, so the user id is 0. Any other
                // text needs a selected item, which is cast to AmisysItem and whose Value becomes
                // the user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                // Copied exactly as typed; an empty box simply sends "".
                ObjInvoiceFilter.BaleNoTran = txtBaleNoTran.Text.ToString();

                #region WHERECLAUSE
                // Each list filter needs both a non-zero SelId and a non-empty SelText. A list
                // with an id but blank text counts as no selection and sends 0 and "".
                if ((alstCustParty.SelId != 0) && (alstCustParty.SelText != ""))
                {
                    // SelId is turned into text and then converted to Int64.
                    ObjInvoiceFilter.PartyId = Convert.ToInt64(alstCustParty.SelId.ToString());
                    ObjInvoiceFilter.PartyName = alstCustParty.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.PartyId = 0;
                    ObjInvoiceFilter.PartyName = "";
                }
                if ((alstCustomer.SelId != 0) && (alstCustomer.SelText != ""))
                {
                    ObjInvoiceFilter.CustId = Convert.ToInt64(alstCustomer.SelId.ToString());
                    ObjInvoiceFilter.CustName = alstCustomer.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.CustId = 0;
                    ObjInvoiceFilter.CustName = "";
                }
                if ((alstSupplier1.SelId != 0) && (alstSupplier1.SelText != ""))
                {
                    ObjInvoiceFilter.SuppId = Convert.ToInt64(alstSupplier1.SelId.ToString());
                    ObjInvoiceFilter.SuppName = alstSupplier1.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.SuppId = 0;
                    ObjInvoiceFilter.SuppName = "";
                }

                if ((alstSupplierParty.SelId != 0) && (alstSupplierParty.SelText != ""))
                {
                    ObjInvoiceFilter.SuppPartyId = Convert.ToInt64(alstSupplierParty.SelId.ToString());
                    ObjInvoiceFilter.SuppPartyName = alstSupplierParty.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.SuppPartyId = 0;
                    ObjInvoiceFilter.SuppPartyName = "";
                }
                if ((alstAgent.SelId != 0) && (alstAgent.SelText != ""))
                {
                    ObjInvoiceFilter.AgentId = Convert.ToInt64(alstAgent.SelId.ToString());
                    ObjInvoiceFilter.AgentName = alstAgent.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.AgentId = 0;
                    ObjInvoiceFilter.AgentName = "";
                }
                // Both branches give the same value, so StationType always equals the combo's
                // text, including when the text is "--All--".
                if (cmbStation.Text.ToString() != "--All--")
                {
                    ObjInvoiceFilter.StationType = cmbStation.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.StationType = "--All--";
                }

                // One string with a ',' inside. Wrapped in outer single quotes, it becomes the two
                // quoted codes 'SR','AC'.
                ObjInvoiceFilter.Suffix = "SR','AC";

                // This local dt hides the DataTable field of the same name, so the bound table is
                // not touched here.
                DateTime dt = amPeriod.FromDate;
                strSDate = dt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dt;

                // strEDate keeps the end of the period even when the payment-days branch below
                // replaces the ToDate sent in the filter.
                DateTime dt1 = amPeriod.ToDate;
                strEDate = dt1.ToString("yyyy-MM-dd");

                // With payment days set, ToDate becomes the due date minus those days instead of
                // the end of the period. For example, a due date of 31 March with 30 days gives 1
                // March. An empty box or exactly "0" keeps the period end. "00" still takes this
                // branch, but subtracts 0 days, so ToDate equals the due date.
                if ((txtPaymentDays.Text != "") && (txtPaymentDays.Text.ToString() != "0"))
                {
                    int iDays = int.Parse(txtPaymentDays.Text.ToString());
                    dt1 = dtpDueDate.Value;
                    dt1 = dt1.AddDays(-iDays);
                }
                ObjInvoiceFilter.ToDate = dt1; 
                // DueDate is always sent, even when payment days is blank.
                ObjInvoiceFilter.DueDate=dtpDueDate.Value;



                string strInvoiceNo = "";
                // The typed number is parsed as a long and passed to GetInvoiceNumber, and the
                // string it returns becomes the filter value. Text that is not numeric makes
                // long.Parse throw, which ends the load in the catch block.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    strInvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(txtInvoiceNo.Text.ToString()));
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }
                else
                {
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }

                // Checking Length > 0 here gives the same result as comparing with "".
                if (txtCustRefNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.CustRefNo = txtCustRefNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.CustRefNo = "";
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
                // A lone "." counts as "no bound" (-1), so a partly typed decimal does not throw.
                // When From is greater than To, the warning is shown and loading stops.
                if ((txtAmountFrom.Text.Length > 0) && (txtAmountTo.Text.Length > 0))
                {
                    if ((txtAmountFrom.Text == ".") || (txtAmountTo.Text == "."))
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
                    // With one or both boxes empty: a filled starting box is used on its own, and
                    // an empty one sends -1. For example, From "100" with To "" gives AmountFrom
                    // 100 and AmountTo -1.
                    if (txtAmountFrom.Text.Length > 0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // Follows the same rules as the starting-amount block. For example, From "." with
                // To "500" sends -1 for both bounds, because both boxes are filled and one of them
                // is ".".
                if ((txtAmountFrom.Text.Length > 0) && (txtAmountTo.Text.Length > 0))
                {
                    if ((txtAmountFrom.Text == ".") || (txtAmountTo.Text == "."))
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

                // The "all" text here has four leading dashes and three trailing ones, unlike the
                // station combo's "--All--". Choosing it sends an empty BillType.
                if (CmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = CmbPaidType.Text.ToString();
                }
                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                 // DateWise takes the period's month name, while FillGV separately passes
                 // cmbDate's text as the date-wise argument.
                 ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                // CommFlag is set only when a specific choice is made: "Rate" gives "R" and any
                // other choice gives "Q". The "all" choice leaves whatever value a new filter
                // starts with.
                if (cmbComm.Text != "----All---")
                {
                    if (cmbComm.Text == "Rate")
                    {
                        ObjInvoiceFilter.CommFlag = "R";
                    }
                    else
                    {
                        ObjInvoiceFilter.CommFlag = "Q";
                    }
                }
                #endregion

                // This line is reached only when the amount check above did not return early.
                FillGV();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form; an exception raised while closing is shown and logged in the same way
        /// as elsewhere.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the grid and rebuilds its columns from the "DBInvoiceAgencyList" layout. With
        /// AutoGenerateColumns off, binding dt fills only the columns defined here. The layout must
        /// therefore contain every column name Set_Color_CalculateTotal reads, such as IM_BillAmt,
        /// RcvdAmt, PendingAmt, IM_Date and Flag.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBInvoiceAgencyList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Allowing new rows keeps a blank row at the end of the grid.
                // Set_Color_CalculateTotal skips that row in its loop and writes the totals into
                // it.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the five list selections and the station text into the caller's filter. Unlike
        /// Fill_InviceGridView, it applies no non-zero or non-empty check, so an unselected list
        /// passes its raw SelId and SelText.
        /// </summary>
        public void Set_Fileter_Criteria(ref Weldano.InvoiceFilter ObjInvFilter)
        {
            try
            {

                ObjInvFilter.CustId = Convert.ToInt64(alstCustomer.SelId.ToString());
                ObjInvFilter.CustName = alstCustomer.SelText;
                ObjInvFilter.PartyId = Convert.ToInt64(alstCustParty.SelId.ToString());
                ObjInvFilter.PartyName = alstCustParty.SelText;
                ObjInvFilter.SuppId = Convert.ToInt64(alstSupplier1.SelId.ToString());
                ObjInvFilter.SuppName = alstSupplier1.SelText.ToString();
                // SuppPartyId uses a direct cast, while the other ids are converted through a
                // string.
                ObjInvFilter.SuppPartyId = (long)alstSupplierParty.SelId;
                ObjInvFilter.SuppPartyName = alstSupplierParty.SelText;
                ObjInvFilter.AgentId = Convert.ToInt64(alstAgent.SelId.ToString());
                ObjInvFilter.AgentName = alstAgent.SelText;
                ObjInvFilter.StationType = cmbStation.Text.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the sort order from the company INI file (section InvoiceAgencyList, key
        /// OrderFlag, default "EntNo"), loads dt using cmbDate's text and the code "IC", binds the
        /// table, and then applies colours and totals. On failure it clears GvId and intRow, so no
        /// earlier selection is restored later.
        /// </summary>
        public void FillGV()
        {
            try
            {
                string strDateWise = cmbDate.Text;
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");
                // dt is passed by ref, so the data layer can fill or replace the table; binding
                // happens afterwards, so the grid shows whichever table is in dt.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common(ObjInvoiceFilter, strDateWise, "IC", ref dt);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                GvId = 0;
                intRow = -1;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fetches only the invoice with IM_Id equal to GvId, replaces its row in dt, re-sorts the
        /// table and rebinds it. When the fetch returns a row, GvId must already be in dt. When the
        /// fetch returns no rows, dt is still re-sorted and rebound without changes. This method
        /// has no try/catch, so exceptions reach the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtd = new DataTable();
            ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");

            // EditId stays set to GvId on the shared filter. Only Fill_InviceGridView sets it back
            // to 0, so calling FillGV directly afterwards reuses this value.
            ObjInvoiceFilter.EditId = GvId;
            string strDateWise = cmbDate.Text;
            Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common(ObjInvoiceFilter, strDateWise, "IC", ref dtd);

            if (dtd.Rows.Count > 0)
            {
                // The id is quoted in the Select expression. ImportRow adds the fresh row at the
                // end of the table, which is why the table is sorted afterwards.
                DataRow[] drResult = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(drResult[0]);
                dt.Rows.RemoveAt(index);
                dt.ImportRow(dtd.Rows[0]);
            }
            DataView dataView = new DataView(dt);
            // The order here is always by date and then invoice number, not the INI OrderFlag that
            // FillGV sends. ToTable creates a new table, and dt now refers to it.
            dataView.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dataView.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// For each data row except the last, reads the bill, received, GR and pending amounts (a
        /// blank value counts as 0). It then fills DueDays and WithInDays, highlights rows from
        /// another year and rows with a GR amount, and sets the row colour and Flag from the
        /// payment state. Finally it writes column sums from dt into the last row and restores the
        /// current cell. An exception stops all remaining rows and is shown and logged.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int k = 0; k < dataGridView1.Rows.Count - 1; k++)
                {
                    if (dataGridView1.Rows.Count - 1 != k)
                    {
                        double dDue = 0;
                        double dBillAmt = 0;
                        double dRcvdAmt = 0;
                        double dGRAmt = 0;
                        if ((dataGridView1["IM_BillAmt", k].Value != null) && (dataGridView1["IM_BillAmt", k].Value.ToString() != ""))
                        {
                            dBillAmt = System.Convert.ToDouble(dataGridView1["IM_BillAmt", k].Value.ToString());
                        }
                        if ((dataGridView1["RcvdAmt", k].Value != null) && (dataGridView1["RcvdAmt", k].Value.ToString() != ""))
                        {
                            dRcvdAmt = System.Convert.ToDouble(dataGridView1["RcvdAmt", k].Value.ToString());
                        }
                        if ((dataGridView1["IM_GrAmt", k].Value != null) && (dataGridView1["IM_GrAmt", k].Value.ToString() != ""))
                        {
                            dGRAmt = System.Convert.ToDouble(dataGridView1["IM_GrAmt", k].Value.ToString());
                        }
                        if ((dataGridView1["PendingAmt", k].Value != null))
                        {
                            if (dataGridView1["PendingAmt", k].Value.ToString() != "")
                            {
                                dDue = System.Convert.ToDouble(dataGridView1["PendingAmt", k].Value.ToString());
                            }
                        }
                        int iDue = 0;
                        // DueDays is filled only for rows with a pending amount. For example, an
                        // invoice 40 days old with IM_PymtDays 30 gives 10 when the box is
                        // checked, 0 if it were only 25 days old, and 40 when the box is clear.
                        // Rows with no pending amount keep their existing DueDays value.
                        if (dDue != 0)
                        {
                            TimeSpan NoOfDays = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", k].Value.ToString());
                            if (chkWithPymtDays.Checked)
                            {
                                // When the box is checked and the row has a pending amount,
                                // IM_PymtDays must parse as an int.
                                if (NoOfDays.Days > int.Parse(dataGridView1["IM_PymtDays", k].Value.ToString()))
                                {
                                    iDue = NoOfDays.Days - int.Parse(dataGridView1["IM_PymtDays", k].Value.ToString());
                                }
                            }
                            else
                            {
                                iDue = NoOfDays.Days;
                            }
                            dataGridView1["DueDays", k].Value = iDue.ToString();
                        }

                        // Applies to billed rows with nothing pending. WithInDays is the receipt
                        // date minus the invoice date, or now minus the invoice date when there is
                        // no receipt date. TotalDays keeps the fraction, for example 12.5.
                        if (dDue == 0 && dBillAmt > 0)
                        {
                            if (dataGridView1["IM_RcvdDate", k].Value != null && dataGridView1["IM_RcvdDate", k].Value.ToString() != "")
                            {
                                dataGridView1["WithInDays", k].Value = (Convert.ToDateTime(dataGridView1["IM_RcvdDate", k].Value.ToString())-Convert.ToDateTime(dataGridView1["IM_Date", k].Value.ToString())).TotalDays;
                            }
                            else
                            {
                                dataGridView1["WithInDays", k].Value = (DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", k].Value.ToString())).TotalDays;
                            }
                        }

                        // Rows whose IM_Year differs from Program.CurrentYear get light yellow on
                        // cells 0 and 1 and on IM_Id and IM_InvoiceNo. The delete handler checks
                        // the colour of cell 1 to refuse deleting such rows.
                        if (dataGridView1["IM_Year", k].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, k].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, k].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", k].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_InvoiceNo", k].Style.BackColor = Color.LightYellow;
                        }

                        // A returned amount turns the first eight cells dark blue with white text,
                        // except that a light-yellow cell 1 keeps its colours.
                        // These are cell styles, so they stay visible over the row colour set just
                        // below.
                        if (dGRAmt > 0)
                        {
                            dataGridView1.Rows[k].Cells[0].Style.BackColor = Color.DarkBlue;
                            if (dataGridView1.Rows[k].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[k].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[k].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[k].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[k].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[k].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[k].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[k].Cells[7].Style.BackColor = Color.DarkBlue;

                            dataGridView1.Rows[k].Cells[0].Style.ForeColor = Color.White;
                            if (dataGridView1.Rows[k].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[k].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[k].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[k].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[k].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[k].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[k].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[k].Cells[7].Style.ForeColor = Color.White;
                        }

                        // Sets the row colour. Received equal to or above the bill gives light
                        // green and Flag "C", so a bill of 0 with 0 received also becomes "C".
                        // Part payment gives sky blue and "I". Nothing received gives pink and
                        // "I", or rosy brown when DueDays is above 0. For example, a bill of 1000
                        // with 400 received is sky blue. A negative received amount matches no
                        // branch.
                        if (dRcvdAmt >= dBillAmt)
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", k].Value = "C";

                        }
                        else if (dRcvdAmt > 0 && dRcvdAmt != dBillAmt)
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.SkyBlue;
                            dataGridView1["Flag", k].Value = "I";
                        }
                        else if (dRcvdAmt == 0)
                        {
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.Pink;
                            dataGridView1["Flag", k].Value = "I";
                            if (iDue > 0)
                            {
                                dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.RosyBrown;
                            }
                            
                        }
                    }

                }
                // Each total is computed over every row of dt and written into the grid's last
                // row. On an empty table Compute returns DBNull, whose text is "", so that total
                // is skipped.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                    {
                        dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                    }
                }
                if (dt.Compute("Sum(IM_PackingCharges)", "") != null)
                {
                    if (dt.Compute("Sum(IM_PackingCharges)", "").ToString() != "")
                    {
                        dataGridView1["IM_PackingCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PackingCharges)", "");
                    }
                }
                if (dt.Compute("Sum(IM_DeliveryCharges)", "") != null)
                {
                    if (dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "")
                    {
                        dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");
                    }
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null)
                {
                    if (dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                    {
                        dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                    }
                }
                if (dt.Compute("Sum(RcvdAmt)", "") != null)
                {
                    if (dt.Compute("Sum(RcvdAmt)", "").ToString() != "")
                    {
                        dataGridView1["RcvdAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmt)", "");
                    }
                }
                if (dt.Compute("Sum(IM_GrAmt)", "") != null)
                {
                    if (dt.Compute("Sum(IM_GrAmt)", "").ToString() != "")
                    {
                        dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");
                    }
                }
                if (dt.Compute("Sum(IM_DeliveryCharges)", "") != null)
                {
                    if (dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "")
                    {
                        dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");
                    }
                }

                // The totals row gets Program's last-row colours after the loop, so its style
                // differs from the data rows above it.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // When GvId is set, the row is found again in dt by IM_Id, because sorting may
                // have moved it. Its index in dt is then used as the grid row index. When GvId is
                // 0, the saved index is used once and intRow is reset to -1.
                if (intRow > 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] drg = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(drg[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks one invoice and then deletes it after three checks. When CurrentRowFlag is "T",
        /// exactly one row must be selected through Get_Selected_Invoices; otherwise the current
        /// row is used, unless it is the totals row. The checks refuse light-yellow rows, refuse
        /// invoices that Validate_AgencyInvoice reports as referenced, and ask the user to confirm.
        /// Only then is DELETE_Function called.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int icount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref icount, ref GvId);
                    // Zero or several selected rows show the message, set column 0 to 0 on every
                    // row, put focus back on the current row, and stop.
                    if (icount > 1 || icount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int row = 0; row < dataGridView1.Rows.Count; row++)
                        {
                            dataGridView1[0, row].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Having no current row, or the current row being the totals row, ends the
                    // handler without a message.
                    if (dataGridView1.CurrentRow == null)
                        return;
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

                // Rows from another year are recognised by cell 1's light yellow colour, which
                // Set_Color_CalculateTotal sets. The colours are compared as text.
                if ((dataGridView1[1, intRow].Style.BackColor).ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A true result means the invoice is referenced elsewhere, so deletion is refused
                // and the refusal is logged.
                bool IsReferenceEntry = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (IsReferenceEntry == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Choosing No leaves the grid and data unchanged; only Yes calls DELETE_Function.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                      DELETE_Function();
                        break;

                    case DialogResult.No:
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }

}
