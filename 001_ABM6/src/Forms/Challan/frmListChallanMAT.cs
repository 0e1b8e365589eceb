/*
 * Lists challans for a period and a set of filters in a grid, and acts on the current or ticked
 * rows: edit, delete, mark received, open transactions, raise a direct invoice or print. The first
 * activation holds FilterFlag at "F" while it builds columns, combos and the default period and
 * loads the grid, then sets "T" so later combo and period changes reload it. Fill_InviceGridView
 * copies the filter controls into ObjInvoiceFilter, FillGV writes rows at fixed column indexes,
 * FillGV_BYBillWise hides rows by paid state and Calculate_BillTotal fills the last row. Print
 * paths call Delete_rpt_invoice(0), write staging rows, then print or preview a report.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Reflection;
using ClassLibrary1;

using ABM_6.MDI;
using ABM_6.Forms.Invoice;
using ABM6_Item;

using Weldano;

using ABM_6.Reports;
using ABM_6.Reports.Master;

using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
namespace ABM_6.Forms.Challan
{
    public partial class frmListChallanMAT : Form
    {
        /// <summary>
        /// Declared but not read or written anywhere in this class.
        /// </summary>
        public long InvoiceId;
        /// <summary>
        /// Id of the challan in the row last acted on, taken from column 2. Edit, delete, print and
        /// Rcvd set it. When it is non-zero and intRow is not negative, the next Activated call
        /// refreshes only that row and then puts it back to 0. Edit sets it before checking whether
        /// the row is cleared, so a refused edit still leads to that row being refreshed on the
        /// next activation.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        /// <summary>
        /// Index of the current grid row at the last edit, delete, print or Rcvd action. Activated
        /// hands it to Update_Fill_GridView together with GvId.
        /// </summary>
        public int intRow;
        /// <summary>
        /// DataField and DataValue are set only by cmbSearch_Leave: a column name taken from the
        /// filter kind, and the trimmed value of the selected search item.
        /// </summary>
        public string DataField;
        public string DataValue;
        /// <summary>
        /// Gates reloads. It is "F" until the first activation finishes its setup, and "T"
        /// afterwards. Period, sales, user, received and city change handlers reload the grid only
        /// while it is "T". btndirectInvoice_Click puts it back to "F" so that the next activation
        /// runs the full setup again.
        /// </summary>
        public string FilterFlag = "F";

        /// <summary>
        /// Declared but not read or written anywhere in this class.
        /// </summary>
        public string InvoiceType;
        /// <summary>
        /// Copy label handed to the staging insert. It is "Original" for non-invoice prints. For
        /// invoice prints it is the Text of the selected invoice type.
        /// </summary>
        public string Originaldup;
        /// <summary>
        /// One scratch string shared by every handler, for log lines and message-box text.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// The checkbox column that AddColumns inserts as column 0 after it clears the grid's
        /// columns. The designer's Check column is therefore dropped at setup. Column 0 holds 0 or
        /// 1 as the tick for each row.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Comma-separated ids of the ticked, visible challans, built by btndirectInvoice_Click and
        /// passed to the new invoice form. It is cleared at the end of the first-activation setup.
        /// </summary>
        string strInvoicesList = "";
        /// <summary>
        /// SDate and EDate are not used in this class. strSDate and strEDate receive the period
        /// bounds as "yyyy-MM-dd" text on every load.
        /// </summary>
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;

        /// <summary>
        /// One filter object reused across every load. Each load overwrites most of its fields.
        /// strStartNum and strEndNum are written only when a challan number is typed, so after the
        /// box is emptied they still hold the values from the last such load.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Data layer for all challan reads, deletes, flag updates and report staging, built on
        /// Program.MyCmp2 and Program.oGlobal.
        /// </summary>
        ChallanDL ObjChallanDL=new ChallanDL(Program.MyCmp2, Program.oGlobal);
        public frmListChallanMAT()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Rebuilds the sales combo. Index 0 is "---ALL---" with value 0, followed by one item per
        /// account of the sales group (name as text, account id as value). Fill_InviceGridView
        /// later casts the selected item, so this fill must run before the first load.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                List<ABM6_Account.Account> LstSales = new List<ABM6_Account.Account>();
                // Reads the accounts of the group number held in Program.oGlobal.GrpSales. The
                // three other arguments are passed as empty strings.
                LstSales = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbSales.Items.Add(new AmisysItem("---ALL---", 0));
                if (LstSales.Count > 0)
                {
                    for (int i = 0; i < LstSales.Count; i++)
                    {
                        cmbSales.Items.Add(new AmisysItem(LstSales[i].Name__AM_AccName.ToString(), LstSales[i].Id__AM_AccId));
                    }
                }
                // The "---ALL---" entry is always selected, even when no sales account exists.
                cmbSales.Text = cmbSales.Items[0].ToString();
            }
            catch (Exception ex)
            {
                // Every handler in this form reports failures the same way: "Err ~ form ~ method()
                // : message Source : source" is shown in a message box and written to the
                // exception log. The method that failed returns without running its remaining
                // steps.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Load only logs, themes the form and passes it to UserStatus with Program.LstUserRights.
        /// Filling the grid and combos happens in Activated, which also runs when the form is first
        /// shown.
        /// </summary>
        private void frmListChallanMAT_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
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
        /// Reads PrintPreview from the SalesInvoiceList section of the company INI, defaulting to
        /// "". "T" ticks the preview box and "F" unticks it. Any other value leaves the box as
        /// InitializeComponent set it, which is unchecked.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {                                                     
                string readStr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");
                if (readStr == "T") { chkPrintPreview.Checked = true; }
                else if (readStr == "F") { chkPrintPreview.Checked = false; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, including each return from a child form. It takes one of three
        /// paths: refresh a single edited row, run the full first-time setup, or neither. In every
        /// case it then rebuilds the context menu and moves focus to the period control.
        /// </summary>
        private void frmListChallanMAT_Activated(object sender, EventArgs e)
        {
            
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Pending single-row refresh, normally left by btnEdit_Click. The row at intRow is
                // re-read from the database by id, and GvId is cleared so later activations skip
                // this branch.
                if (GvId != 0 && intRow >= 0)
                {
                    Update_Fill_GridView(GvId, intRow);
                    GvId = 0;
                }
                else if (FilterFlag != "T")
                {
                    // The flag is forced to "F" for the whole setup. Setting the combo Text values
                    // below raises their SelectedIndexChanged events, and this keeps those
                    // handlers from reloading the grid before cmbSales and CmbUser are filled.
                    FilterFlag = "F";
                    // Rebuilds the columns, which also removes any rows from an earlier load.
                    AddColumns();

               
                    // The three filter kinds. The chosen text becomes FilterAccType and decides
                    // which account group alstFilter_ShowList lists. cmbSearch_Leave maps only
                    // Customer and Agent to a field name.
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");
                    cmbFilter.Items.Add("Agent");
                    cmbFilter.Items.Add("Haste");
                    cmbFilter.Text = cmbFilter.Items[0].ToString();
                    // Enter activates btnFilter, which reloads the grid. The form's KeyPress
                    // handler also reloads on Enter.
                    this.AcceptButton = btnFilter;
                    // Collapsed height for the search combo. cmbSearch_TextChanged grows it to 100
                    // while it holds text.
                    cmbSearch.Height = 21;
                    Fill_ComboUser();
                    Fill_InvoiceType();
                    With_Address_CheckBox();
                    this.CancelButton = btnCancel;

                    // Period mode defaults to "D" and PeriodDays to "7". int.Parse throws on a
                    // non-numeric PeriodDays; the catch then ends setup early, FilterFlag stays
                    // "F" and the next activation tries the setup again.
                    string chhh = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "Period", "D");
                    int chhhDay_Y = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "PeriodDays", "7"));

                    // Mode "M" sets both period bounds to the current date and leaves the control
                    // in MONTHWISE mode after passing through DATEWISE. Every mode other than "M"
                    // uses the date-wise range below.
                    if (chhh == "M")
                    {
                        amPeriod.FromDate = System.Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = System.Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        // Date-wise range from PeriodDays back to today, never reaching into the
                        // previous month. With PeriodDays 7: on the 20th it starts on the 13th, on
                        // the 8th it starts on the 1st, and on the 7th or earlier it starts on the
                        // 1st.
                        amPeriod.Period = "DATEWISE";
                        string Month = System.DateTime.Now.Month.ToString();
                        string Year = System.DateTime.Now.Year.ToString();
                        int div = System.DateTime.Now.Day;
                        string F_Date;
                        if (div > chhhDay_Y)
                        {
                            // The date is built day-first as text and parsed below with that same
                            // pattern, whatever the current culture.
                            F_Date = (div - chhhDay_Y) + "/" + Month + "/" + Year;
                        }
                        else
                        {
                            // Month and year come from DateTime.Now. A leading "01" parses under
                            // the one-or-two-digit "d" pattern.
                            F_Date = "01/" + Month + "/" + Year;
                        }
                        amPeriod.FromDate = System.DateTime.ParseExact(F_Date, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        // The upper bound keeps the current time of day, not midnight.
                        // Fill_InviceGridView passes both bounds to the filter as DateTime values
                        // and also as yyyy-MM-dd text.
                        amPeriod.ToDate = System.DateTime.Now;
                    }

                        // The paid-type combo is hidden. It still starts on "----All Bills----",
                        // which is the value that makes FillGV_BYBillWise show every row.
                        cmbPaidType.Items.Clear();
                        cmbPaidType.Items.Add("----All Bills----");
                        cmbPaidType.Items.Add("Paid Bills");
                        cmbPaidType.Items.Add("UnPaid Bills");
                        cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                        // Received filter. Fill_InviceGridView maps these exact texts to
                        // ChallanRcvd "Y", "N" or "".
                        cmbyesno.Items.Clear();
                        cmbyesno.Items.Add("--ALL--");
                        cmbyesno.Items.Add("Received Challan");
                        cmbyesno.Items.Add("Not Received");
                        cmbyesno.Text = cmbyesno.Items[0].ToString();
                        Fill_PrintPreview_CheckBox();
                    // Print choices are filled before the grid is loaded. btnPrint_Click_1
                    // dispatches on the same texts.
                    Fill_ComboPrint();
                    // Must come before Fill_InviceGridView, which casts cmbSales.SelectedItem.
                    fill_comboSales();
                    // First load with every default filter: the period set above, the first filter
                    // kind, no account, no number, no amount bounds, all received states, all
                    // sales accounts and no user.
                    Fill_InviceGridView();

                    // From here on, change events on the period and the filter combos reload the
                    // grid.
                    FilterFlag = "T";
                    strInvoicesList = "";
                }

                // | *** 1. Assigning Menu Strip and its Items to the context Menustrip and its Sub Items *** |
                Program.oGlobal.CMenuStrip.Items.Clear();
                // The strip lives on Program.oGlobal. Clearing it first keeps repeated activations
                // from stacking duplicate items and points the items at this form's handlers.
                // Print goes through the same dispatch as the Print button.
                Program.oGlobal.CMenuStrip.Items.Add("&Rcvd", ABM_6.Properties.Resources.Rcvd, new EventHandler(this.btnRCVD_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(this.btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(this.btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(this.btnPrint_Click_1));

                // The grid takes the shared strip as its right-click menu.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                amPeriod.Focus();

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
        /// Builds ObjInvoiceFilter from the filter controls and hands it to FillGV. It stops early,
        /// without reloading the grid, when the amount range is inverted. An unparseable number in
        /// the challan or order box raises an exception that the catch reports, and the grid also
        /// keeps its old rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                string strInvNo;
                string Amt;
                long ItemAccId = 0;

                DateTime sD = amPeriod.FromDate;
                strSDate = sD.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = amPeriod.FromDate;

                DateTime dt = amPeriod.ToDate;
                strEDate = dt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = amPeriod.ToDate;

                // An empty city text gives an empty City filter.
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                // InvNo and InvNo1 start at "0", so a missing side of a range falls back to 0.
                strInvNo = "0";
                string InvNo = "0";
                string InvNo1 = "0";
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    strInvNo = txtInvoiceNo.Text.ToString();
                    // Range input "a-b" is split at the first '-'. Examples: "12-30" gives 12..30.
                    // "30-12" gives 30 and 12, which are then swapped to 12..30. "-30" leaves the
                    // lower side "0", giving 0..30. "12-" leaves the upper side "0", giving 12 and
                    // 0, swapped to 0..12.
                    if (strInvNo.Contains("-"))
                    {
                        int Idx;
                        int CCount;
                        CCount = strInvNo.Length;
                        Idx = strInvNo.IndexOf("-");
                        if (Idx > 0) { InvNo = strInvNo.Substring(0, Idx); }
                        // The upper side is taken only when the '-' is not the last character.
                        if (CCount != Idx + 1) { InvNo1 = strInvNo.Substring(Idx + 1); }

                        string str = "";
                        // The upper side is parsed as Int32 for this comparison. An upper number
                        // above 2147483647 therefore throws here, and the catch reports it.
                        if (Int64.Parse(InvNo) > Int32.Parse(InvNo1))
                        {
                            str = InvNo;
                            InvNo = InvNo1;
                            InvNo1 = str;
                        }


                        // InvoiceNo keeps the raw typed text. The two bounds go through
                        // GetInvoiceNumber as 64-bit numbers.
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanDL.GetInvoiceNumber(Int64.Parse(InvNo));
                        ObjInvoiceFilter.strEndNum = ObjChallanDL.GetInvoiceNumber(Int64.Parse(InvNo1));
                    }
                    else
                    {
                        // A single number becomes a range with the same start and end.
                        InvNo = txtInvoiceNo.Text;
                        InvNo1 = txtInvoiceNo.Text;

                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = ObjChallanDL.GetInvoiceNumber(Int64.Parse(InvNo));
                        ObjInvoiceFilter.strEndNum = ObjChallanDL.GetInvoiceNumber(Int64.Parse(InvNo1));
                    }
                }
                else
                {
                    // The else branch leaves strStartNum and strEndNum holding whatever an earlier
                    // load wrote.
                    strInvNo = "";

                    ObjInvoiceFilter.InvoiceNo = strInvNo;
                }
                // The order number box has no key filter, so any non-numeric text makes
                // Int64.Parse throw. The catch then reports it and skips the reload.
                if (txtOrderNo.Text.ToString() != "")
                {
                    strInvNo = ObjChallanDL.GetInvoiceNumber(Int64.Parse(txtOrderNo.Text.ToString()));
                    ObjInvoiceFilter.OrderNo = strInvNo;
                }
                else
                {
                    strInvNo = "";
                    ObjInvoiceFilter.OrderNo = strInvNo;
                }

                // Amt holds the filter kind text, such as "Customer". CustId is the account chosen
                // in alstFilter, which is 0 until one is picked.
                Amt = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = Amt;
                ItemAccId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = ItemAccId;

                // LR number filter: the typed text, or "" when the box is empty.
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                // AmountFrom rules. When both boxes hold text: a bare "." in either gives -1; From
                // greater than To shows a warning, focuses From and returns (for example From
                // "500", To "100"); otherwise From is used. When only From holds text, it is used.
                // When From is empty, the value is -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, the user is warned and the grid is not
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
                // The same rules for AmountTo. An inverted range has already returned above. A
                // From of "100" and a To of "500" give AmountTo 500. An empty To gives -1.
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
                // The combo texts must match exactly. Anything else, including "--ALL--", sends an
                // empty ChallanRcvd.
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

                // This cast needs a selected item in cmbSales. fill_comboSales always selects the
                // "---ALL---" entry (value 0).
                ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                // The select-all box is cleared because the reload resets every row's tick to 0.
                chkSelectAll.Checked = false;

                // The "User" item, value 0, means no user filter. Any other item is cast to
                // AmisysItem and its value is used as the user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }



                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the grid layout. Rows and columns are cleared, the tick column is added at index
        /// 0, and the rest comes from the "ChallanList" layout in AmiGridView.SetGridViewList.
        /// Later code relies on fixed indexes: 2 id, 3 number, 4 date, 8 customer, 16 transport, 17
        /// amount, 18 quantity, 35 received flag and 36 cleared flag.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("ChallanList", ref dataGridView1);
                dataGridView1.AllowUserToDeleteRows = false;
                // Indexes 35 and 36 must exist in the layout. If they do not, the exception is
                // reported and the columns after the tick column are left as the layout made them.
                dataGridView1.Columns[35].Visible = true;
                dataGridView1.Columns[36].Visible = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the address option from WithAddress in the SalesInvoiceList section: "T" picks With
        /// Address and "F" picks Without Address. Any other value keeps With Address, which is the
        /// option checked in InitializeComponent.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string SetVal;

                SetVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");

                if (SetVal.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (SetVal.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the invoice-type combo from the company INI unless InvTypeOption is "T", in which
        /// case the label and combo are hidden. Each entry InvoiceType0, InvoiceType1 and so on
        /// reads "name,report". The name is shown, and the part after the comma later becomes the
        /// report file name with ".rpt" appended.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string section;
                // The array has room for 10 entries. An InvoiceTypeCount above 10 throws partway
                // through the loop, and the catch reports it, leaving the combo partly filled with
                // nothing selected.
                string[] strArr = new string[10];
                string items;
                string Print;
                string readValue;
                readValue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (readValue.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    cmbInvoiceType.Items.Clear();
                    // An empty or non-numeric count makes int.Parse throw, and the catch reports
                    // it.
                    string RVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvoiceTypeCount", "");
                    for (int i = 0; i < int.Parse(RVal.ToString()); i++)
                    {
                        section = "InvoiceType" + i.ToString();
                        strArr[i] = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", section, "");
                        // Text before the first comma is the display name. An entry with no comma
                        // makes IndexOf return -1, and Substring then throws.
                        items = strArr[i].Substring(0, strArr[i].IndexOf(','));
                        // Keeps everything after the first comma. For "Original,InvOrig" (16
                        // characters, comma at 8) this is Substring(9, 16 - 8 - 1) = "InvOrig".
                        strArr[i] = strArr[i].Substring(strArr[i].IndexOf(',') + 1, strArr[i].Length - items.Length - 1);
                        Print = strArr[i];
                        // Read_InvoiceData_ToPrintNew uses the item's Text as the copy label and
                        // its Text2 plus ".rpt" as the report file.
                        cmbInvoiceType.Items.Add(new AmisysItem(items, 0, strArr[i], 0));

                    }
                    // Selects the first type. With a count of 0, Items[0] throws and the catch
                    // reports it.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Restyles the grid: sets the width of the tick column, shows columns 1 to 4, widens
        /// column 2, uses white and pink alternating rows, and uses a blue full-row selection.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the current row's challan for editing in a new MDI child. Rows with no id in
        /// column 2, such as the total row, are ignored. Rows whose column 36 is "T" are refused.
        /// The id is placed in both ItemId and InvoiceId of the edit form.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                DataGridViewRow dgvr = new DataGridViewRow();
                // A null CurrentRow, for example on an empty grid, throws on the next line and is
                // reported.
                dgvr = dataGridView1.CurrentRow;
                intRow = dgvr.Index;
                if (dataGridView1[2, intRow].Value == null) return;
                // GvId is set before the cleared check, so on the next activation the row is
                // refreshed even when the edit is refused.
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                if (dataGridView1[36, intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string strInvoiceNo = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvoiceNo);
                frmNewChallanMat CM = new frmNewChallanMat();
                CM.SaveFlag = "Edit";
                CM.Flag = "N";
                CM.ItemId = Convert.ToInt64(GvId.ToString());
                CM.InvoiceId = Convert.ToInt64(GvId.ToString());
                CM.MdiParent = this.MdiParent;
                CM.Show();
                // The edit form is shown first and then filled from the database by the same id.
                CM.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closing the form raises FormClosed, which resets the shared selection ids and replaces
        /// Program.frmZChallansalesList with a new instance.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Re-reads challan Id and rewrites row i with the same column layout FillGV uses, plus
        /// Remarks2 in column 34. Column 17 is left untouched when the bill amount is 0, and column
        /// 13 when HasteName is null, so those cells keep their earlier values. The id tooltips in
        /// columns 1 and 8 are not rewritten.
        /// </summary>
        public void Update_Fill_GridView(long Id, int i)
        {
            try
            {
                ABM6_Challan.Defination.Challan objChallan = new ABM6_Challan.Defination.Challan();

                objChallan = ObjChallanDL.Read_Challan(Id);

                dataGridView1[3, i].Value = objChallan.Prefix__IM_Prefix + "-" + objChallan.InvoiceNumber__IM_InvoiceNo.ToString();
                dataGridView1[4, i].Value = objChallan.Date__IM_Date;
                dataGridView1[5, i].Value = objChallan.LRNo__IM_LRNo;
                dataGridView1[6, i].Value = objChallan.LRDate__IM_LRDate;
                dataGridView1[7, i].Value = objChallan.OrderNo__IM_OrderNo;
                dataGridView1[8, i].Value = objChallan.CustName;
                dataGridView1[9, i].Value = objChallan.City;
                dataGridView1[11, i].Value = objChallan.AgentName;
                dataGridView1[12, i].Value = objChallan.HasteId__IM_HasteId;
                if (objChallan.HasteName != null)
                {
                    dataGridView1[13, i].Value = objChallan.HasteName;
                }
                dataGridView1[14, i].Value = objChallan.SalesAccId__IM_SalesAccId;
                dataGridView1[15, i].Value = objChallan.SalesAccName;
                dataGridView1[16, i].Value = objChallan.TransportName__IM_Transport;

                if (objChallan.BillAmt__IM_BillAmt != 0)
                {
                    dataGridView1[17, i].Value = objChallan.BillAmt__IM_BillAmt;
                }
                dataGridView1[18, i].Value = objChallan.InvQty;
                dataGridView1[19, i].Value = objChallan.CashCredit__IM_CashCredit;

                dataGridView1[30, i].Value = objChallan.BaleNo__IM_BaleNo;
                dataGridView1[31, i].Value = objChallan.NoOFBale__IM_NoOfBale;
                dataGridView1[32, i].Value = objChallan.DeliveryAt__IM_DeliveryAt;
                dataGridView1[33, i].Value = objChallan.Remarks1__IM_Remarks1;
                dataGridView1[34, i].Value = objChallan.Remarks2__IM_Remarks2;
                // An empty received flag is shown as "N", as in FillGV.
                if (objChallan.RcvdChallan__IM_RcvdChallan != "")
                {
                    dataGridView1[35, i].Value = objChallan.RcvdChallan__IM_RcvdChallan;
                }
                else
                    dataGridView1[35, i].Value = "N";

                dataGridView1[36, i].Value = objChallan.Cleared__IM_Cleared;

                // Cleared rows turn Green here, where FillGV uses LightGreen. A row that is no
                // longer cleared keeps its earlier back color.
                if (dataGridView1[36, i].Value.ToString() == "T")
                { dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Green; }
                // The total row is recomputed because the amount and quantity of this row may have
                // changed.
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces the grid rows with the challans that match the filter. Each challan i goes to
        /// row i, with its tick at 0 and a 1-based serial in column 1. The challan id goes into
        /// column 2 and the tooltip of column 1, and the customer id into the tooltip of column 8,
        /// where btndirectInvoice_Click reads it. Rows are then hidden by paid type and totalled.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {

            dataGridView1.Rows.Clear();
            try
            {
                dataGridView1.Rows.Clear();

                List<ABM6_Challan.Defination.Challan> LstChallan = new List<ABM6_Challan.Defination.Challan>();
                LstChallan = ObjChallanDL.ReadAll_ChallanList(ObjInvoiceFilter);
                double sumbillAmt = 0;

                // With no challans, Calculate_BillTotal still runs, so the total row shows 0 for
                // both amount and quantity.
                if (LstChallan.Count == 0)
                {
                    dataGridView1.Rows.Clear();
                    Calculate_BillTotal();
                }
                else
                {
                    for (int i = 0; i < LstChallan.Count; i++)
                    {
                        dataGridView1.Rows.Add();
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = i + 1;
                        dataGridView1.Rows[i].Cells[1].ToolTipText = LstChallan[i].Id__IM_Id.ToString();

                        dataGridView1[2, i].Value = LstChallan[i].Id__IM_Id;
                        // The number column joins prefix and number with '-', for example prefix
                        // "CH" and number 15 give "CH-15". btnTransport_Click takes the text after
                        // the first '-' back out.
                        dataGridView1[3, i].Value = LstChallan[i].Prefix__IM_Prefix + "-" + LstChallan[i].InvoiceNumber__IM_InvoiceNo;
                        dataGridView1[4, i].Value = LstChallan[i].Date__IM_Date;
                        dataGridView1[5, i].Value = LstChallan[i].LRNo__IM_LRNo;
                        dataGridView1[6, i].Value = LstChallan[i].LRDate__IM_LRDate;
                        dataGridView1[7, i].Value = LstChallan[i].OrderNo__IM_OrderNo;
                        dataGridView1[8, i].Value = LstChallan[i].CustName;
                        dataGridView1.Rows[i].Cells[8].ToolTipText = LstChallan[i].CustomerId__IM_CustId.ToString();
                        dataGridView1[9, i].Value = LstChallan[i].City;
                        dataGridView1[11, i].Value = LstChallan[i].AgentName;
                        dataGridView1[12, i].Value = LstChallan[i].HasteId__IM_HasteId;
                        dataGridView1[13, i].Value = LstChallan[i].HasteName;
                        dataGridView1[14, i].Value = LstChallan[i].SalesAccId__IM_SalesAccId;
                        dataGridView1[15, i].Value = LstChallan[i].SalesAccName;
                        dataGridView1[16, i].Value = LstChallan[i].TransportName__IM_Transport;
                        // A zero amount leaves column 17 empty. Calculate_BillTotal skips empty
                        // cells, and dataGridView1_DoubleClick passes 0 for them.
                        if (LstChallan[i].BillAmt__IM_BillAmt != 0)
                        {
                            dataGridView1[17, i].Value = LstChallan[i].BillAmt__IM_BillAmt;
                            // sumbillAmt is not used after this loop. The total row gets its
                            // values from Calculate_BillTotal.
                            sumbillAmt = sumbillAmt + Convert.ToDouble(LstChallan[i].BillAmt__IM_BillAmt.ToString());
                        }
                        dataGridView1[18, i].Value = LstChallan[i].InvQty;
                        dataGridView1[19, i].Value = LstChallan[i].CashCredit__IM_CashCredit;

                        dataGridView1[30, i].Value = LstChallan[i].BaleNo__IM_BaleNo;
                        dataGridView1[31, i].Value = LstChallan[i].NoOFBale__IM_NoOfBale;
                        dataGridView1[32, i].Value = LstChallan[i].DeliveryAt__IM_DeliveryAt;
                        dataGridView1[33, i].Value = LstChallan[i].Remarks1__IM_Remarks1;

                        // An empty received flag is shown as "N". Btn Rcvd passes this shown value
                        // to Update_challan_RcvdFlag.
                        if (LstChallan[i].RcvdChallan__IM_RcvdChallan != "")
                        {
                            dataGridView1[35, i].Value = LstChallan[i].RcvdChallan__IM_RcvdChallan;
                        }
                        else
                            dataGridView1[35, i].Value = "N";

                        dataGridView1[36, i].Value = LstChallan[i].Cleared__IM_Cleared;

                        // Cleared challans ("T") get a light green row. Edit and Delete refuse
                        // these rows.
                        if (LstChallan[i].Cleared__IM_Cleared == "T")
                        { dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen; }

                    }
                    // Paid-type hiding runs before the totals, so the totals count only the rows
                    // left visible.
                    FillGV_BYBillWise();
                    Calculate_BillTotal();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the current row's challan through DeleteChallanAgainOrder and then removes that
        /// row from the grid without a reload. If the delete throws, the catch reports it and the
        /// row stays. GvId is reset so that the next activation does not try to refresh a removed
        /// row.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                int TotRow = dataGridView1.Rows.Count;
                DataGridViewRow dgvr = new DataGridViewRow();

                dgvr = dataGridView1.CurrentRow;
                intRow = dgvr.Index;

                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjChallanDL.DeleteChallanAgainOrder(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                dataGridView1.Rows.RemoveAt(intRow);
                GvId = 0;
                // Recomputes the serial numbers and totals over the remaining rows.
                Calculate_BillTotal();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Treats the last grid row as the total row. For each visible row before it, the tick is
        /// reset to 0, the serial is renumbered and columns 17 and 18 are summed. Hidden rows keep
        /// their old serial and tick. Example: visible amounts 100, empty, 250 and quantities 2, 3,
        /// 5 give "Total", 350 and 10.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int x = dataGridView1.Rows.Count;
                double val = 0;
                double val1 = 0;
                int idx = 0;
                for (int i = 0; i < x - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = idx + 1;
                        // Cells are summed by parsing their text. A non-numeric value throws into
                        // the empty catch below, which leaves the total row unwritten.
                        if (dataGridView1[17, i].Value != null) { val = val + double.Parse(dataGridView1[17, i].Value.ToString()); }
                        if (dataGridView1[18, i].Value != null) { val1 = val1 + double.Parse(dataGridView1[18, i].Value.ToString()); }
                        idx = idx + 1;
                    }
                }
                dataGridView1[3, dataGridView1.Rows.Count - 1].Value = "Total";
                dataGridView1[17, dataGridView1.Rows.Count - 1].Value = val;
                // Any exception in this method is swallowed without a message or a log entry.
                dataGridView1[18, x - 1].Value = val1;
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Asks for confirmation, then deletes the current row's challan. Rows with no id, such as
        /// the total row, are ignored, and cleared rows ("T" in column 36) are refused. On Yes,
        /// DELETE_Function reads the current row again.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int TotRow = dataGridView1.Rows.Count;
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;
                intRow = dgvr.Index;
                if (dataGridView1[2, intRow].Value == null)
                    return;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                if (dataGridView1[36, intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strInvoiceNo = dataGridView1[3, intRow].Value.ToString();
                DialogResult dlg = MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoiceNo + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (dlg)
                    {
                        case DialogResult.Yes:
                            DELETE_Function();
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }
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
        /// Wired to the hidden second Print button and reached from btnPrint_Click_1 when "Challan"
        /// is chosen. It prints the ticked, visible challans as "Challan" and then clears every
        /// tick and the select-all box.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the ticked rows, including hidden ones, and sends the chosen report to the
        /// printer or the preview. The staging rows are written for all the ticked challans at
        /// once.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            // Unlike Read_InvoiceData_ToPrintNew, this variant also collects ticked rows that are
            // hidden.
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string InvType = "";
                string InvCopy = "";
                int x60I = 0;
                List<long> IdIProductno = new List<long>();

                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;
                // A null CurrentRow throws here, before any row is read.
                intRow = dgvr.Index;

                for (int j = 0; j < RowCount; j++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        IdIProductno.Add(long.Parse(dataGridView1[2, j].Value.ToString()));
                    }
                    else
                    {
                        // For each unticked row, GvId is set to the id of the current row.
                        GvId = Convert.ToInt64(dataGridView1[2, dgvr.Index].Value.ToString());
                    }
                }

                x60I = IdIProductno.Count;
                // The staging rows are cleared before the check for an empty selection, so this
                // happens even when nothing is ticked.
                int y = ObjChallanDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                if (PrintFlag == "Invoice")
                {
                    InvType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                    if (InvType.ToString() == "T")
                    {
                        // With InvTypeOption "T", InvCopy is still empty at this point, so the
                        // method returns when Originaldup is the empty string.
                        if ((Originaldup == "") && (InvCopy == "")) { return; }
                    }
                    else
                    {
                        // A null selection in cmbInvoiceType throws here, and the catch reports
                        // it.
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        InvCopy = (((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString()) + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";

                }
                for (int j = 0; j < x60I; j++)
                {
                    long idt = System.Convert.ToInt64(IdIProductno[j].ToString());
                    if ((PrintFlag == "Challan") || (PrintFlag == "Packing Slip"))
                    {
                        if (chkwithRate.Checked == false)
                        {
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                }
                if (x60I == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Ticked ids are joined with commas, so ids 12, 40 and 41 become "12,40,41". The
                // address flag is 'N' only when Without Address is the checked option, and 'Y'
                // otherwise.
                y = ObjChallanDL.Insert_Data_In_RptInvoice(string.Join(",", IdIProductno), (OptWithAddress.Checked == false && optWithoutAdd.Checked == true) ? 'N' : 'Y');

                ABM_6.Reports.Master.rptViewerCustomer CrViewer;
                string[] Item = new string[10];
                if (x60I != 0)
                {
                    CrViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                    // Picks the report file from the print flag. "Invoice" uses the selected
                    // type's file, and any other flag not listed here also uses InvCopy.
                    if (PrintFlag == "Challan") 
                    { CrViewer.ReportName = "ChallanNew.rpt"; InvCopy = "ChallanNew.rpt"; }
                    else if (PrintFlag == "Transport")
                    { CrViewer.ReportName = "TransportChallan.rpt"; InvCopy = "TransportChallan.rpt"; }
                    else if (PrintFlag == "InvoiceList") { CrViewer.ReportName = "InvoiceList.rpt"; InvCopy = "InvoiceList.rpt"; }
                    else if (PrintFlag == "Packing Slip") { CrViewer.ReportName = "ChallanNew.rpt"; InvCopy = "ChallanNew.rpt"; }
                    else { CrViewer.ReportName = InvCopy.ToString(); }

                    CrViewer.ReportPath = Program.oGlobal.RptPath;
                    // Three parameters are declared, but only the first slot is filled, with the
                    // machine id.
                    CrViewer.ParameterFieldCount = 3;

                    // *** PASSING PARAM TO REPORT DISPLAY CLASS STARTS *** //
                    Item = new string[10];
                    Item[0] = Program.oGlobal.MacId.ToString();
                    // *** PASSING PARAM TO REPORT DISPLAY CLASS ENDS *** //

                    if (chkPrintPreview.Checked == false) { ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(InvCopy, Program.oGlobal.RptPath, 3, Item); }
                    else if (chkPrintPreview.Checked == true) { CrViewer.item[0] = Program.oGlobal.MacId.ToString(); CrViewer.Show(); }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids of ticked and visible rows as a comma-separated list and their count
        /// through intSelRecs. Ticks on hidden rows are ignored. Example: ticks on visible rows
        /// with ids 7 and 9 give "7,9" and a count of 2. No ticks give "" and 0. After a reported
        /// exception the method returns null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int y = dataGridView1.Rows.Count;
                string str = "";
                intSelRecs = 0;
                for (int i = 0; i < y; i++)
                {
                    // A tick value of 1 converts to true, and 0 or null to false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long IntGvId;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            IntGvId = long.Parse(dataGridView1[2, i].Value.ToString());
                            str = str + IntGvId.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                else
                {
                    str = "";
                }



                return str;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Any cell click toggles that row's tick between 0 and 1, because the grid is read-only
        /// and its checkbox cannot be edited directly. Example: a tick of 0 becomes 1 and a tick of
        /// 1 becomes 0. The total row is skipped, and so is a row whose tick is null.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgvc = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColIdx = dgvc.ColumnIndex;
                int RowIdx = dgvc.RowIndex;

                if (RowIdx == RowCount - 1) { return; }
                if (dataGridView1[0, dgvc.RowIndex].Value != null)
                {
                    if (dataGridView1[0, dgvc.RowIndex].Value.ToString() == "1")
                    {
                        dataGridView1[0, dgvc.RowIndex].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, dgvc.RowIndex].Value = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints one transport challan for the ticked, visible rows. Those rows must share the
        /// customer name in column 8 and the transport in column 16 with the first ticked row.
        /// Their numbers, taken after the first '-', are joined: "CH-15" and "CH-16" become
        /// "15,16". A single staging row is written with the first row's id, then all ticks are
        /// cleared.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                string str;
                int i;
                i = 0;

                str = Get_Selected_Invoices(ref i);
                if (str == "")
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Address flag: 'N' when Without Address is checked, 'Y' otherwise.
                char W = 'Y';
                if (OptWithAddress.Checked == true) { W = 'Y'; }
                else if (optWithoutAdd.Checked == true) { W = 'N'; }

                int RowCount = dataGridView1.Rows.Count;
                int iCustId = 0;
                string strCName = "";
                long InvId = 0;
                string strprint = "";
                string strTansport = "";
                int Isend = 0;
                string InvNo = "";

                for (int j = 0; j < RowCount; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) && dataGridView1.Rows[j].Visible == true)
                    {
                        InvNo = "";
                        // iCustId serves here only as a count of matched rows, so 0 marks the
                        // first ticked row, whose customer, transport and id become the reference
                        // values.
                        if (iCustId == 0)
                        {
                            strCName = (dataGridView1[8, j].Value.ToString());
                            strTansport = (dataGridView1[16, j].Value.ToString());
                            InvId = Convert.ToInt64(dataGridView1[2, j].Value.ToString());
                        }

                        if (strCName != (dataGridView1[8, j].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // A null transport cell throws on ToString, and the catch reports it, so
                        // nothing is printed.
                        if (strTansport != (dataGridView1[16, j].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Transport", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        InvNo = (dataGridView1[3, j].Value.ToString());
                        if (InvNo.Contains('-'))
                        {

                            Isend = InvNo.IndexOf('-');
                            InvNo = InvNo.Substring(Isend + 1, InvNo.Length - (Isend + 1));
                        }

                        strprint = strprint + InvNo + ",";
                        iCustId = iCustId + 1;
                    }

                }

                // str is not empty at this point, so the trailing comma is removed.
                if (str != "")
                {
                    strprint = strprint.Substring(0, strprint.Length - 1);
                }

                int z = ObjChallanDL.Delete_rpt_invoice(0);
                // Passes the first row's id, the joined numbers, the selected count and the
                // address flag.
                z = ObjChallanDL.Insert_SingleData_In_RptInvoice(InvId, strprint, i, W);

                string InvCopy = "";
                ABM_6.Reports.Master.rptViewerCustomer CrViewer;
                CrViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                CrViewer.ReportName = "TransportChallan.rpt";
                InvCopy = "TransportChallan.rpt";
                CrViewer.ReportPath = Program.oGlobal.RptPath;
                CrViewer.ParameterFieldCount = 3;

                string[] Item = new string[10];
                Item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false) { ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(InvCopy, Program.oGlobal.RptPath, 3, Item); }
                else if (chkPrintPreview.Checked == true) { CrViewer.item[0] = Program.oGlobal.MacId.ToString(); CrViewer.Show(); }

                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < TotRow; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid with the current filters. Because this handler does not check
        /// FilterFlag, it also works before setup has finished.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The hidden search combo grows to 100 pixels and comes to the front while it has text,
        /// and shrinks back to 21 when it is empty.
        /// </summary>
        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {
            try
            {
            if (cmbSearch.Text.ToString() == "") { cmbSearch.Height = 21; }
            else { cmbSearch.Height = 100; cmbSearch.BringToFront(); cmbSearch.BringToFront(); }
        }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSearch_KeyUp(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Turns the search combo's selection into DataField and DataValue and copies the value to
        /// the hidden txtFilter. Customer maps to IM_CustId and Agent to IM_Agent. With no selected
        /// item, the cast value is null and the exception is reported. For "Haste" both fields keep
        /// their earlier values.
        /// </summary>
        private void cmbSearch_Leave(object sender, EventArgs e)
        {
            try
            {
            if (cmbFilter.Text == "----All----")
            {
                DataField = "All";
                DataValue = cmbSearch.Text.ToString();
            }
            if (cmbFilter.Text == "Customer")
            {
                DataField = "IM_CustId";
                AmisysItem Item = (AmisysItem)cmbSearch.SelectedItem;
                DataValue = Item.Value.ToString();
            }
            else if (cmbFilter.Text == "Agent")
            {
                DataField = "IM_Agent";

                AmisysItem Item = (AmisysItem)cmbSearch.SelectedItem;
                DataValue = Item.Value.ToString();

            }

            // A DataValue that is still null makes Trim throw, and the catch reports it.
            DataValue = DataValue.Trim();
            txtFilter.Text = DataValue;
            cmbSearch.Height = 21;
                }
                catch (Exception ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
        }

        private void cmbSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.cmbSearch.Height = 21;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Positions and sizes the pick list relative to gbContainer before it opens. The account
        /// group listed follows the filter kind: customer, agent or haste. A kind other than these
        /// three leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbContainer.Location.X + 465;
                alstFilter.Y_Axis = gbContainer.Location.Y + 90;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Customer") { alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString(); }
                else if (cmbFilter.Text.ToString() == "Agent") { alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString(); }
                else if (cmbFilter.Text.ToString() == "Haste") { alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString(); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an account reloads the grid right away, with that account's id as CustId. This
        /// handler does not check FilterFlag.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gated by FilterFlag because the setup in Activated sets the period before cmbSales is
        /// filled. A reload at that moment would fail on the cmbSales.SelectedItem cast.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prints the ticked, visible challans as "Packing Slip", which uses ChallanNew.rpt, then
        /// clears all ticks.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked, visible challans as "Challan", which uses ChallanDouble.rpt, then
        /// clears all ticks.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex) 
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The Click event fires after Checked has flipped, so the new state decides the action.
        /// All rows except the total row are ticked or cleared, hidden rows included.
        /// Get_Selected_Invoices and Read_InvoiceData_ToPrintNew still skip the hidden ones.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int x = dataGridView1.Rows.Count;
                    for (int i = 0; i < x - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }

                }
                else if (chkSelectAll.Checked == false)
                {
                    int x = dataGridView1.Rows.Count;
                    for (int i = 0; i < x - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the pick list moves focus to the next control instead of reaching the
                // form's KeyPress reload.
                if (e.KeyChar == '\r') SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmListChallanMAT_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPreview is on, so Enter pressed in most controls reaches this handler and
                // reloads the grid. This runs whether or not setup has finished.
                if (e.KeyChar == '\r') Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the older print path, which also picks up ticked hidden rows, with the
        /// InvoiceList.rpt report. All ticks are then cleared.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
           }

          catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Bound to the hidden PrintList button and reached from btnPrint_Click_1 when
        /// "ChallanList" is chosen. It stages all ticked, visible challans in a single
        /// Insert_Data_In_RptInvoice call and prints or previews ChallanListNew.rpt. A null
        /// CurrentRow throws before the selection is checked.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string InvType = "";
                List<long> IdIProductno = new List<long>();

                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;
                intRow = dgvr.Index;

                string str = "";
                int x = 0;

                str = Get_Selected_Invoices(ref x);
                if (x <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int y = ObjChallanDL.Delete_rpt_invoice(0);
                char W = 'Y';
                if (OptWithAddress.Checked == true) { W = 'Y'; }
                else if (optWithoutAdd.Checked == true) { W = 'N'; }
                y = ObjChallanDL.Insert_Data_In_RptInvoice(str, W);

                string InvCopy = "";
                ABM_6.Reports.Master.rptViewerCustomer CrViewer;
                CrViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                CrViewer.ReportName = "ChallanListNew.rpt";
                InvCopy = "ChallanListNew.rpt";
                CrViewer.ReportPath = Program.oGlobal.RptPath;
                CrViewer.ParameterFieldCount = 3;

                string[] Item = new string[10];
                Item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false) { ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(InvCopy, Program.oGlobal.RptPath, 3, Item); }
                else if (chkPrintPreview.Checked == true) { CrViewer.item[0] = Program.oGlobal.MacId.ToString(); CrViewer.Show(); }


                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }



            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the ticked, visible challans with the address flag and prints or previews
        /// SalesRegister.rpt. Originaldup is set to "Original", and all ticks are cleared
        /// afterwards.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string InvType = "";
                string InvCopy = "";
                List<long> IdIProductno = new List<long>();

                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;
                intRow = dgvr.Index;

                string str = "";
                int x = 0;

                str = Get_Selected_Invoices(ref x);
                if (x <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int y = ObjChallanDL.Delete_rpt_invoice(0);
                y = ObjChallanDL.Insert_Data_In_RptInvoice(str, (OptWithAddress.Checked == false && optWithoutAdd.Checked == true) ? 'N' : 'Y');
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                InvType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";

                ABM_6.Reports.Master.rptViewerCustomer CrViewer;
                CrViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                CrViewer.ReportName = "SalesRegister.rpt";
                InvCopy = "SalesRegister.rpt";
                CrViewer.ReportPath = Program.oGlobal.RptPath;
                CrViewer.ParameterFieldCount = 3;

                string[] Item = new string[10];
                Item[0] = Program.oGlobal.MacId.ToString();
                if (chkPrintPreview.Checked == false) { ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(InvCopy, Program.oGlobal.RptPath, 3, Item); }
                else if (chkPrintPreview.Checked == true) { CrViewer.item[0] = Program.oGlobal.MacId.ToString(); CrViewer.Show(); }


                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }




            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads only after setup, so that filling the sales combo during setup does not trigger
        /// a load.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();

            }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the staging rows and always opens the CustomerDueList.rpt preview, whatever the
        /// preview box holds. Acid is computed here but not passed to the report.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                long Acid = 0;
                int x = ObjChallanDL.Delete_rpt_invoice(0);
                if (cmbFilter.Text == "Customer")
                {
                    Acid = alstFilter.SelId;
                }
                if (cmbFilter.Text == "Agent")
                {
                    Acid = alstFilter.SelId;
                }


                ABM_6.Reports.Master.rptViewerCustomer CrViewer;
                CrViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                CrViewer.ReportName = "CustomerDueList.rpt";
                CrViewer.ReportPath = Program.oGlobal.RptPath;
                CrViewer.ParameterFieldCount = 3;
                CrViewer.item[0] = Program.oGlobal.MacId.ToString();
                CrViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the paid type only re-hides rows; it does not query again or recompute the
        /// total row.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            FillGV_BYBillWise();
        }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every text change reloads once setup has finished, including text set by the city
        /// picker. Calculate_BillTotal runs again afterwards, even before setup has finished.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
            Calculate_BillTotal();
        }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows or hides every row except the total row by the cleared flag in column 36. "UnPaid
        /// Bills" hides rows marked "T", and "Paid Bills" hides rows whose flag is "". For example,
        /// "T" is hidden under UnPaid and shown under Paid, while "" is the reverse. Any other text
        /// shows all rows. A null flag throws on ToString.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            try
            {
                int x;
                x = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (cmbPaidType.Text != "----All Bills----")
                    {
                        if (cmbPaidType.Text == "UnPaid Bills")
                        {
                            if (dataGridView1[36, i].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[i].Visible = false;
                            }
                            else { dataGridView1.Rows[i].Visible = true; }
                        }
                        else if (cmbPaidType.Text == "Paid Bills")
                        {
                            if (dataGridView1[36, i].Value.ToString() == "")
                            {
                                dataGridView1.Rows[i].Visible = false;
                            }
                            else { dataGridView1.Rows[i].Visible = true; }
                        }
                    }
                    else { dataGridView1.Rows[i].Visible = true; }

                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key down opens a modal city picker built from keyword group 2. A letter key, codes
        /// 65 to 90 (A to Z), starts the picker's search with that letter. The chosen text replaces
        /// the city box, whose TextChanged then reloads the grid, and focus moves on. A null
        /// SelItem throws and is reported.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem Item;
                frmList ObjfrmList = new frmList();
                ObjfrmList.strKeyCode = "City";
                ObjfrmList.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> LstKeyword = new List<Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(2);


                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    lstAmisysItem.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));
                }
                ObjfrmList.Myitems = lstAmisysItem;

                ObjfrmList.X_Axis = 220;
                ObjfrmList.Y_Axis = 60;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;
                ObjfrmList.ShowDialog();
                Item = ObjfrmList.SelItem;
                txtCity.Text = Item.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Prints the ticked, visible challans as "Invoice", with the report file and copy label of
        /// the selected invoice type, then clears all ticks.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int TotRow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Collects the ticked, visible rows, clears the staging rows and writes one staging row
        /// per challan. Each row carries the id, the copy label, the rate flag, the print flag and
        /// the address flag. The report is then printed or previewed. The InvTypeOption setting is
        /// read from the ChallanList section here, unlike the older variant, which reads
        /// SalesInvoiceList.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string InvType = "";
                string InvCopy = "";
                int x60I = 0;
                List<long> IdIProductno = new List<long>();

                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;
                // A null CurrentRow throws before any row is read.
                intRow = dgvr.Index;
                for (int j = 0; j < RowCount; j++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        if (dataGridView1.Rows[j].Visible == true)
                        {
                            IdIProductno.Add(long.Parse(dataGridView1[2, j].Value.ToString()));
                        }
                    }
                }
                x60I = IdIProductno.Count;

                // As in the older variant, the staging rows are cleared before the empty-selection
                // check.
                int y = ObjChallanDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                // The address flag starts at 'T' and stays so only when neither address option is
                // checked.
                char W = 'T';
                InvType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (InvType.ToString() == "T" || cmbInvoiceType.SelectedItem == null)
                    {
                        // With InvTypeOption "T", or with no invoice type selected, no report
                        // file is chosen, so the print stops here.
                        if (string.IsNullOrEmpty(Originaldup) || (InvCopy == "")) { return; }
                    }
                    else
                    {
                        // Copy label and report file come from the selected type, for example
                        // "Original" and "InvOrig.rpt".
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        InvCopy = (((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString()) + ".rpt";
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                for (int j = 0; j < x60I; j++)
                {
                    string Rtype;
                    Rtype = "";
                    long idt = System.Convert.ToInt64(IdIProductno[j].ToString());
                    // Rtype is "False" only for Challan and Packing Slip prints without "With
                    // Rate"; otherwise it is "".
                    if ((PrintFlag == "Challan") || (PrintFlag == "Packing Slip"))
                    {
                        if (chkwithRate.Checked == false)
                        {
                            Rtype = "False";
                        }
                    }
                    if (OptWithAddress.Checked == true) { W = 'Y'; }
                    else if (optWithoutAdd.Checked == true) { W = 'N'; }
                    ObjChallanDL.InsertData_FromChallan_ToRptInvoice(idt, Originaldup, Rtype, PrintFlag, W);
                }
                // With nothing ticked, the loop above wrote nothing and the user is warned.
                if (x60I == 0)
                {
                    MessageBox.Show("Please Select Any Challan To print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                ABM_6.Reports.Master.rptViewerCustomer CrViewer;
                string[] Item = new string[10];
                if (x60I != 0)
                {
                    CrViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                    // Report per flag: Challan uses ChallanDouble.rpt, Transport uses
                    // Transport.rpt, Packing Slip uses ChallanNew.rpt, and Invoice uses the file
                    // of the selected type.
                    if (PrintFlag == "Challan") { CrViewer.ReportName = "ChallanDouble.rpt"; InvCopy = "ChallanDouble.rpt"; }
                    else if (PrintFlag == "Transport") { CrViewer.ReportName = "Transport.rpt"; InvCopy = "Transport.rpt"; }
                    else if (PrintFlag == "Packing Slip") { CrViewer.ReportName = "ChallanNew.rpt"; InvCopy = "ChallanNew.rpt"; }
                    else { CrViewer.ReportName = InvCopy.ToString(); }

                    CrViewer.ReportPath = Program.oGlobal.RptPath;
                    CrViewer.ParameterFieldCount = 3;

                    // *** PASSING PARAM TO REPORT DISPLAY CLASS STARTS *** //
                    Item = new string[10];
                    Item[0] = Program.oGlobal.MacId.ToString();
                    // *** PASSING PARAM TO REPORT DISPLAY CLASS ENDS *** //

                    if (chkPrintPreview.Checked == false) { ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(InvCopy, Program.oGlobal.RptPath, 3, Item); }
                    else if (chkPrintPreview.Checked == true) { CrViewer.item[0] = Program.oGlobal.MacId.ToString(); CrViewer.Show(); }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Validation of TextBox AmountFrom 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            KeyPressValidation(ref txtAmountFrom, e);
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
        }
        /// <summary>
        /// Validation of TextBox AmountTo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The same filter as the From box.
            try
            {
            KeyPressValidation(ref txtAmountTo, e);
        }
        catch (Exception ex)
        {
            LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
            MessageBox.Show(LogMessage);
            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        }
        }

        /// <summary>
        /// Digits and Backspace are always accepted. '.' is accepted only while the text has none,
        /// and any other key is dropped. The check looks at the whole current text, not at the
        /// caret, so "12.5" accepts no second '.'. Only typed keys pass through here.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else { e.Handled = false; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads without checking FilterFlag.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
            Fill_InviceGridView();
        }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raises one invoice from the selected challans. The loop stops at the first selected
        /// challan that is already cleared, and all selected rows must share the same customer id,
        /// kept in the tooltip of column 8.
        /// </summary>
        private void btndirectInvoice_Click(object sender, EventArgs e)
        {
            // ChallanCount receives the number of ticked, visible rows. The check loop below also
            // walks ticked rows that are hidden.
            try
            {
                int ChallanCount = 0;
            int RowCount = dataGridView1.Rows.Count;
            int j = 0;
            long iCustId = 0;
            string Pending;
            
            strInvoicesList = Get_Selected_Invoices(ref ChallanCount);

            for (int i1 = 0; i1 < RowCount; i1++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i1].Value))
                {
                    // Column 36 holds the cleared flag. A "T" on any ticked row stops the whole
                    // action.
                    Pending = dataGridView1[36, i1].Value.ToString();
                    if (Pending == "T")
                    {
                        LogMessage = "Sorry... This Is Already Cleared";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                    else
                    {
                        if (j == 0)
                        {
                            // The customer id comes from the tooltip FillGV wrote on column 8.
                            // Update_Fill_GridView does not rewrite it.
                            iCustId = Convert.ToInt64(dataGridView1.Rows[i1].Cells[8].ToolTipText);
                        }
                        if (iCustId != Convert.ToInt64(dataGridView1.Rows[i1].Cells[8].ToolTipText))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            j = j + 1;
                        }
                    }
                }

            }

            // The count is checked only after the loop, so a ticked hidden row can still stop the
            // action before this message appears.
            if (ChallanCount <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            frmNewInvoice frmNewInv = new frmNewInvoice();
            frmNewInv.SaveFlag = "New";
            frmNewInv.Flag = "N";
            frmNewInv.strChallanId = strInvoicesList;
            frmNewInv.SelectedChallanNo = ChallanCount;
            // The new invoice form gets the challan id list, its count and DirectFlag "T", and is
            // then filled from those challans.
            frmNewInv.DirectFlag = "T";
            frmNewInv.MdiParent = this.MdiParent;
            // The challans invoiced are cleared, so the next activation reloads the whole list.
            FilterFlag = "F";
            frmNewInv.Show();
            frmNewInv.Fill_DirectData_FromChallan(strInvoicesList);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmListChallanMAT_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        private void label4_Click(object sender, EventArgs e)
        {

        }

        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends the current row's id and the received flag shown in column 35 to
        /// Update_challan_RcvdFlag, then re-reads that row from the database to show the stored
        /// result. Rows with no id, such as the total row, are ignored.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;
                intRow = dgvr.Index;
                if (dataGridView1[2, intRow].Value == null) return;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                string str = dataGridView1[35, intRow].Value.ToString();

                ObjChallanDL.Update_challan_RcvdFlag(GvId, str);
                LogMessage = "Record Update Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                Update_Fill_GridView(GvId,intRow );

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads with the new received filter once setup has finished.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This is the handler that InitializeComponent wires to cmbSales; it reloads once setup
        /// has finished.
        /// </summary>
        private void cmbSales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Digits and Backspace are always accepted. A single '-' is accepted for a range, so
        /// "12-30" can be typed but a second '-' cannot. Any other key is dropped.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else { e.Handled = false; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Unless the box holds the placeholder text "type what you looking", AmiGridView.Serch
        /// runs on the grid with the box text. The total row is then recomputed over the rows left
        /// visible, which also resets every tick. An empty box gets the placeholder back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
            if (txtSerch.Text != "type what you looking") 
            {
                Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                Calculate_BillTotal();
            }
            if (txtSerch.Text.Length.Equals(0))
            {
                txtSerch.Text = @"type what you looking";
            } 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads with the chosen user once setup has finished.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
              if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Index 0 is "User", value 0, which Fill_InviceGridView reads as no user filter. One item
        /// per entry of Program.lstUser follows, with the user name as text and the id as value.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

       private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Opens the transaction view for the challan in the current row. The amount in
                // column 17 is empty when the bill amount is 0, and is then passed as 0.
                frmTranaction frm = new frmTranaction();
                DataGridViewRow dgvr = new DataGridViewRow();
                dgvr = dataGridView1.CurrentRow;
                int Idx = dgvr.Index;
                // The total row and rows with an empty id are ignored.
                if ((dataGridView1[2, Idx].Value!=null )&& ( dataGridView1[2, Idx].Value.ToString()!="") )
                {
                    long ChallanId = Convert.ToInt64(dataGridView1[2, Idx].Value.ToString());
                    frm.Id = ChallanId;
                    frm.InvoiceNum = dataGridView1[3, Idx].Value.ToString();
                    // The date is parsed back from the cell's text with the current culture.
                    frm.InvDate = Convert.ToDateTime(dataGridView1[4, Idx].Value.ToString());
                    frm.AccName = dataGridView1[8, Idx].Value.ToString();
                    frm.Amt = (dataGridView1[17, Idx].Value ?? 0).ToString();
                    frm.TableName = "challan_transaction";
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       /// <summary>
       /// Dispatches on the print-list text. "Challan", "ChallanList" and "Transport" each call
       /// their own handler, and any other text does nothing.
       /// </summary>
       private void btnPrint_Click_1(object sender, EventArgs e)
       {
           try
           {
           if (cmbPrintList.Text == "Challan") { btnPrint_Click(sender, e); }
           else if (cmbPrintList.Text == "ChallanList") { btnInvoiceList1_Click(sender, e); }
           else if (cmbPrintList.Text == "Transport") { btnTransport_Click(sender, e); }
       }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }

       /// <summary>
       /// Fills the three print choices. Their texts must match the strings btnPrint_Click_1
       /// compares against.
       /// </summary>
       public void Fill_ComboPrint()
       {
           try
           {
               cmbPrintList.Items.Clear();
               cmbPrintList.Items.Add("Challan");
               cmbPrintList.Items.Add("ChallanList");
               cmbPrintList.Items.Add("Transport");
               cmbPrintList.Text = cmbPrintList.Items[0].ToString();
           }
           catch (Exception ex)
           {
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
               Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
           }
       }

       /// <summary>
       /// Clears the shared selected customer, item, supplier and agent ids.
       /// Program.frmZChallansalesList is replaced with a new instance, so the next opening starts
       /// with FilterFlag "F" and runs the full setup.
       /// </summary>
       private void frmListChallanMAT_FormClosed(object sender, FormClosedEventArgs e)
       {
           Program.oGlobal.SelectedCustomerId = 0;
           Program.oGlobal.SelectedItemId = 0;
           Program.oGlobal.SelectedSupplierId = 0;
           Program.oGlobal.SelectedAgentId = 0;
           Program.frmZChallansalesList = new frmListChallanMAT();
       }
    }
}
