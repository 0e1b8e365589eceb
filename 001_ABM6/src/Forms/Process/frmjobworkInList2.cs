/*
 * Shows job-work inward records in a grid, filtered by date range, account, user and number, and
 * runs edit, view, delete, print, purchase-invoice and add-process actions on the selected or
 * checked rows. Each activation rebuilds the filter combos, the grid columns and the default
 * period. The account combo then reloads the grid, and FilterFlag is set to "T" only after setup,
 * so user-combo changes refresh it from then on. Fill_InvoiceGridView turns the controls into one
 * shared InvoiceFilter, and FillGridView reads records through JobworkDL into fixed column
 * indexes, with the last grid row holding the totals that Calculate_BillTotal writes. Both print
 * paths clear a report table, insert the chosen ids and then preview or print a report whose only
 * parameter set is the machine id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using Weldano;
using ABM_6.Reports.Master;
using ABM_6.Reports;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.InvoiceP;
using ClassLibrary1;

namespace ABM_6.Forms.Process
{
    /// <summary>
    /// List form for job-work inward records. Column 0 is the check box column, column 2 the record
    /// id, column 3 the displayed number, column 8 the customer id and column 30 the cleared flag
    /// ("T" cleared, "P" pending); handlers throughout depend on these indexes.
    /// </summary>
    public class frmjobworkInList2 : Form

    {
        public long InvoiceId;
        /// <summary>
        /// Id of the row last acted on by Edit, View, Delete or Add Process. A non-zero value makes
        /// the next Activated skip its reload and reset this to 0.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        /// <summary>
        /// Index of the grid row last acted on. It is set from CurrentRow by the row handlers and
        /// read back by the early-return check in Activated.
        /// </summary>
        public int intRow;
        /// <summary>
        /// Gates CmbUser_SelectedIndexChanged. It stays "F" while Activated fills the combos, so
        /// that setting CmbUser.Text does not reload the grid part-way through setup, and is
        /// switched to "T" once setup is done.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Comma-separated ids of the checked rows, built by Get_Selected_Invoices in
        /// btndirectJobworkPurchase_Click and passed on to the purchase form.
        /// </summary>
        private string strInvoicesList = "";

        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;

        /// <summary>
        /// Data layer used for every read, delete and report-table insert on this form, built from
        /// the program-wide company and global objects.
        /// </summary>
        private JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// One filter object reused for every reload. Fill_InvoiceGridView assigns most fields on
        /// each call, but strStartNum and strEndNum are assigned only when an invoice number is
        /// typed, so otherwise they keep whatever the previous call left in them.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();

        /// <summary>
        /// Check box column kept as a field. AddColumns clears the columns and re-adds this same
        /// instance at index 0 on every activation.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.RadioButton optWithoutAdd;
        private System.Windows.Forms.RadioButton OptWithAddress;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ComboBox cmbFilter;
        private System.Windows.Forms.Button btnView;
        private System.Windows.Forms.TextBox txtINvNO;
        private System.Windows.Forms.Label label3;
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.Button btndirectJobworkPurchase;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.TextBox txtJoboutno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnprintlist;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.Label label7;
        private ComboBox CmbUser;
        private GroupBox gbWork1;
        private ObbeNix.ObbeNixGrid alstFilter;
        private ComboBox cmbPrintList;
        private GroupBox groupBox1;
        private Button btnAddProcess;

        public frmjobworkInList2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the current user's rights on first load; Activated repeats both
        /// steps each time the form gains focus.
        /// </summary>
        private void frmjobworkInList2_Load(object sender, EventArgs e)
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

        /// <summary>
        /// Fills the print-mode combo and selects "Print". btnPrint_Click sends "Print" to
        /// Print_Report and "PrintList" to btnprintlist_Click, so the item texts must match those
        /// comparisons.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Items.Add("PrintList");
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
        /// Runs on every activation. It re-themes, re-applies rights, rebuilds the filter combos
        /// and grid columns, and resets the period to the current month. It also rebinds the shared
        /// context menu to this form's handlers. An unhandled step is reported by the catch, and
        /// the steps after it are skipped.
        /// </summary>
        private void frmjobworkInList2_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Fill_ComboPrint();
                // Edit, View, Delete and Add Process all set GvId to a record id. When the form
                // regains focus after one of them, this branch clears the markers and returns, so
                // the grid and filters the user left are kept instead of being rebuilt.
                if (intRow >= 0 && GvId > 0)
                {
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                // Blocks CmbUser_SelectedIndexChanged from reloading while Fill_ComboUser below
                // selects its first item.
                FilterFlag = "F";

                cmbFilter.Items.Clear();
                cmbFilter.Items.Add("Worker");
                cmbFilter.Items.Add("SuppLier");
                cmbFilter.Text = cmbFilter.Items[0].ToString();

                cmbStatus.Items.Clear();
                cmbStatus.Items.Add("---All---");
                cmbStatus.Items.Add("Clear");
                cmbStatus.Items.Add("Pending");
                cmbStatus.Text = cmbStatus.Items[0].ToString();

                // Fill_ComboUser selects the "User" entry, which raises SelectedIndexChanged. The
                // "F" flag set above keeps that event from reloading the grid.
                Fill_ComboUser();


                // Esc is routed to btnCancel, which closes the form.
                CancelButton = btnCancel;
                // Columns must exist before any reload fills cells by index, so this runs before
                // fill_comboSales can trigger Fill_InvoiceGridView.
                AddColumns();

                // The period control is switched to an explicit date range before the dates are
                // set below.
                amPeriod.Period = "DATEWISE";
                // The default range is the first of the current month up to now. For example, on
                // 17 March 2024 this builds "01/3/2024", parsed with that exact format whatever
                // the current culture.
                var curMonth = DateTime.Now.Month.ToString();

                var curruntYear = DateTime.Now.Year.ToString();

                var set1stDate = "01/" + curMonth + "/" + curruntYear;
                amPeriod.FromDate = DateTime.ParseExact(set1stDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                amPeriod.ToDate = DateTime.Now;

                chkPrintPreview.Checked = true;

                // When an account id matches the group id, setting cmbsales.Text selects that item
                // and raises cmbsales_SelectedIndexChanged_1. That handler reloads the grid
                // without checking FilterFlag, so the first data load of an activation can happen
                // here.
                fill_comboSales();

                // From here on, a change of user in CmbUser reloads the grid.
                FilterFlag = "T";


                // The context menu is a single program-wide strip. It is cleared and refilled on
                // every activation, so its items call this form's Edit, View, Delete and Print
                // handlers rather than those of whichever form used it last.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new EventHandler(btnEdit_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&View", Properties.Resources.View, new EventHandler(btnView_Click));

                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new EventHandler(btnPrint_Click));

                // Right-clicking the grid opens the shared strip just filled.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and reloads the grid through
        /// FillGridView. Non-numeric text in the number boxes makes a Parse call throw, and the
        /// catch shows the message, leaving the grid unchanged.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                string strInvNo;
                string strAccType = "";               
                long intCustId = 0;              
                // Item 0 of CmbUser is the "User" entry with id 0. Any other text means a real
                // user is selected, and its AmisysItem value is used as the user id.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                // The filter gets the DateTime values, and strSDate and strEDate keep "yyyy-MM-dd"
                // copies in public fields; for example, 5 March 2024 becomes "2024-03-05".
                DateTime dtSDate = amPeriod.FromDate;
                strSDate = dtSDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtSDate;
                DateTime dtEDate = amPeriod.ToDate;
                strEDate = dtEDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dtEDate;
                ObjInvoiceFilter.SalesId = 0;

                // Both ends of the number range default to "0". That default is kept for any side
                // of "a-b" that is left blank.
                string strInvoiceCode = "0";
                string strInvoiceCode2 = "0";
                if ((string)txtINvNO.Text != "")
                {
                    string strinvnumbers = (string)txtINvNO.Text;
                    // A hyphen means a range. Worked cases: "12-5" gives 12 and 5, which are
                    // swapped to 5 and 12. "-12" leaves the start at "0". "12-" leaves the end at
                    // "0", and the swap then makes the range 0 to 12.
                    if (strinvnumbers.Contains("-"))
                    {
                        int Len = strinvnumbers.Length;
                        int pos = strinvnumbers.IndexOf("-");
                        // pos is 0 when the text starts with "-", so the start keeps its "0"
                        // default.
                        if (pos > 0) strInvoiceCode = strinvnumbers.Substring(0, pos);
                        // The end part is taken only when something follows the hyphen; for "12-",
                        // Len is 3 and pos + 1 is 3, so it is skipped.
                        if ((Len != pos + 1)) strInvoiceCode2 = strinvnumbers.Substring(pos + 1);
                        string tmp = "";
                        // The start is parsed as long and the end as int, so the end number must
                        // fit in an Int32 for this comparison to succeed.
                        if (long.Parse(strInvoiceCode) > int.Parse(strInvoiceCode2))
                        {
                            tmp = strInvoiceCode;
                            strInvoiceCode = strInvoiceCode2;
                            strInvoiceCode2 = tmp;
                        }
                        // Both range ends pass through GetInvoiceNumber before going into the
                        // filter. The raw text is also kept in InvoiceNo.
                        ObjInvoiceFilter.InvoiceNo = (string)txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strInvoiceCode));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strInvoiceCode2));
                    }

                    else
                    {
                        // A single number is used as both ends of the range, so "7" gives a range
                        // from 7 to 7.
                        strInvoiceCode = (string)txtINvNO.Text;
                        strInvoiceCode2 = (string)txtINvNO.Text;
                        ObjInvoiceFilter.InvoiceNo = (string)txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strInvoiceCode));
                        ObjInvoiceFilter.strEndNum = ObjJobworkDL.GetInvoiceNumber(long.Parse(strInvoiceCode2));
                    }
                }
                else
                {
                    // With the box empty, only InvoiceNo is cleared. The start and end numbers are
                    // not touched here.
                    strInvNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvNo;
                }


                // The job-out number is converted through the same GetInvoiceNumber lookup and
                // used as the challan filter. An empty box clears that filter.
                if ((string)txtJoboutno.Text.ToString() != "")
                {
                    strInvNo = ObjJobworkDL.GetInvoiceNumber(long.Parse(txtJoboutno.Text.ToString()));
                    ObjInvoiceFilter.ChallanNo = strInvNo;
                }
                else
                {
                    strInvNo = "";
                    ObjInvoiceFilter.ChallanNo = strInvNo;
                }

                // The account type is the visible text of cmbFilter, either "Worker" or
                // "SuppLier".
                strAccType = (string)cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strAccType;

                // SelId is the id picked in the account list. It starts at 0, the value the
                // designer sets, when nothing has been picked.
                intCustId = alstFilter.SelId;
                ObjInvoiceFilter.CustId = intCustId;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.TransportName = "";
                // Requires cmbsales to have a selected AmisysItem. Its value is sent as a single
                // id string.
                ObjInvoiceFilter.SalesAccIds =  ((AmisysItem)cmbsales.SelectedItem).Value.ToString() ;
                ObjInvoiceFilter.InvType = "";

                // New rows arrive unchecked, so the select-all box is cleared to match them.
                chkSelectAll.Checked = false;

                // The same suffix is handed to the purchase form in
                // btndirectJobworkPurchase_Click.
                ObjInvoiceFilter.Suffix = "P4";
                FillGridView(ObjInvoiceFilter);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the grid to the check box column followed by the stored layout. Every cell index
        /// used elsewhere in this form refers to the columns this produces.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Rows are cleared before the columns, and the cached Ochk column is removed with
                // the rest, so adding it again does not raise a duplicate-column error.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // Loads the remaining column set from the layout named here; the indexes up to 35
                // that FillGridView writes must exist in it.
                AmiGridView.SetGridViewList("JobworkInlistForProcessAMI2", ref dataGridView1);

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
        /// Applies fixed widths, visibility and row colours. It needs at least five columns to
        /// exist, or the catch reports an index error.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the current row in the entry form in edit mode. Cleared rows are refused, and GvId
        /// and intRow are left set so the next activation keeps the grid.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int inrow = dataGridView1.Rows.Count;
                DataGridViewRow row = new DataGridViewRow();
                // CurrentRow is taken as given. If there is no current row, the next line throws
                // and the catch reports it.
                row = dataGridView1.CurrentRow;

                // A row with no id in column 2 is ignored.
                if (dataGridView1[2, row.Index].Value == null) { return; }

                intRow = row.Index;

                // The id is stored in GvId before the cleared check. A refused edit still leaves
                // it set, so the next Activated returns early.
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                // Column 30 holds the cleared flag; "T" rows cannot be edited.
                if (dataGridView1[30, intRow].Value.ToString() == "T")
                {
                    MessageBox.Show("You Can Not edited This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                string strInvNo = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNo);


                // The entry form is told its mode, the record id and the MDI parent before it is
                // shown.
                frmjobworkInNew2 Obj = new frmjobworkInNew2();
                Obj.SaveFlag = "Edit";
                Obj.Flag = "N";

                Obj.ItemId = Convert.ToInt64(GvId.ToString());
                Obj.MdiParent = this.MdiParent;
                // Show raises the new form's Load before returning. Filling the controls
                // afterwards means the record data is written after whatever that Load sets up.
                Obj.Show();

                Obj.Fill_ControlsWithData(GvId);


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form; FormClosed then resets the global selections.
        /// </summary>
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

        /// <summary>
        /// Renumbers the visible rows and writes column sums into the last row. Rows hidden by a
        /// status filter or search are neither numbered nor summed. Every error, such as an empty
        /// grid where inrow - 1 is -1, is swallowed silently.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int inrow = dataGridView1.Rows.Count;
                double dBillAmt = 0;

                double dtotalchlnqty = 0;
                double dtotalqty = 0;

                double dQty = 0;

                double dRcvd = 0, dDefect = 0, dLessQty = 0, dOsQty = 0;

                int icnt = 0;

                // Stops before the last row, which is the totals row and must not add into itself.
                for (int i = 0; i < inrow - 1; i++)
                {
                    // Only visible rows count. For example, in 5 rows with row 2 hidden, rows 0, 1
                    // and 3 are numbered 1, 2 and 3, and row 4 receives the totals.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Every counted row is also unchecked, so recalculating totals clears any
                        // selection.
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = icnt + 1;

                        // Empty or null cells are skipped instead of parsed. The eight columns
                        // from 14 to 21 each get their own running sum, parsed with the current
                        // culture.
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        {
                            dQty = dQty + double.Parse(dataGridView1[14, i].Value.ToString());
                        }

                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            dLessQty = dLessQty + double.Parse(dataGridView1[15, i].Value.ToString());
                        }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        {
                            dtotalqty = dtotalqty + double.Parse(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            dtotalchlnqty = dtotalchlnqty + double.Parse(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            dRcvd = dRcvd + double.Parse(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            dDefect = dDefect + double.Parse(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                        {
                            dOsQty = dOsQty + double.Parse(dataGridView1[20, i].Value.ToString());
                        }

                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            dBillAmt = dBillAmt + double.Parse(dataGridView1[21, i].Value.ToString());
                        }

                        icnt++;
                    }

                }

                // Totals are written as strings into the same columns of the last row.
                dataGridView1[14, inrow - 1].Value = dQty.ToString();
                dataGridView1[15, inrow - 1].Value = dLessQty.ToString();
                dataGridView1[16, inrow - 1].Value = dtotalqty.ToString();
                dataGridView1[17, inrow - 1].Value = dtotalchlnqty.ToString();
                dataGridView1[18, inrow - 1].Value = dRcvd.ToString();
                dataGridView1[19, inrow - 1].Value = dDefect.ToString();
                dataGridView1[20, inrow - 1].Value = dOsQty.ToString();
                dataGridView1[21, inrow - 1].Value = dBillAmt.ToString();
                dataGridView1.Focus();

                // The totals row gets program-wide colours so it stands apart from data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clears the grid, loads the records matching the filter and writes each one into fixed
        /// columns. It then labels the last row "Total" and calls Calculate_BillTotal. An empty
        /// result returns early and leaves no rows.
        /// </summary>
        public void FillGridView(InvoiceFilter ObjInvoiceFilter)
        {

            try
            {
                // Only rows are cleared; the columns from AddColumns stay.
                dataGridView1.Rows.Clear();

                List<Jobwork> lstinfo = new List<Jobwork>();
                lstinfo = ObjJobworkDL.ReadAll_JobworkInNewAMI2(ObjInvoiceFilter);

                double dtotalsalesamt = 0;

                // No records means no totals row either. The later handlers that read the last row
                // then find nothing to work on.
                if (lstinfo.Count == 0)
                {
                    return;
                }

                // Row i of the grid matches record i of the list, so indexes line up during this
                // loop.
                for (int i = 0; i < lstinfo.Count; i++)
                {
                    dataGridView1.Rows.Add();

                    // Each row starts unchecked, with a 1-based serial number in column 1.
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = i + 1;

                    // The record id goes into column 2 and is also shown as the tooltip of the
                    // serial cell.
                    dataGridView1.Rows[i].Cells[1].ToolTipText = lstinfo[i].Id__IM_Id.ToString();
                    dataGridView1[2, i].Value = lstinfo[i].Id__IM_Id;

                    // Column 3 shows prefix and number joined by a hyphen, for example "JI" and 45
                    // give "JI-45". This text is what Delete and Add Process read back.
                    dataGridView1[3, i].Value = lstinfo[i].Prefix__IM_Prefix.ToString() + "-" + lstinfo[i].InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[4, i].Value = lstinfo[i].Date__IM_Date;
                    dataGridView1[5, i].Value = lstinfo[i].From__IM_From + "-" + lstinfo[i].ChallanNo__IM_ChallanNo;
                    dataGridView1[7, i].Value = lstinfo[i].ChallanDate__IM_ChallanDate;

                    dataGridView1[8, i].Value = lstinfo[i].CustomerId__IM_CustId;
                    dataGridView1[9, i].Value = lstinfo[i].CustName;
                    dataGridView1.Rows[i].Cells[9].ToolTipText = lstinfo[i].CustomerId__IM_CustId.ToString();

                    // Column 11 gets the supplier id converted to Int32. The name in column 12 is
                    // written only when it is not null.
                    dataGridView1[11, i].Value = Convert.ToInt32(lstinfo[i].SuppId__IM_SuppId.ToString());
                    if (lstinfo[i].SuppName != null)
                    {
                        dataGridView1[12, i].Value = lstinfo[i].SuppName;
                    }

                    dataGridView1[17, i].Value = lstinfo[i].TotalQty;
                    dataGridView1[19, i].Value = lstinfo[i].RcvdQty;

                    dataGridView1[20, i].Value = lstinfo[i].SortedQty;
                    dataGridView1[21, i].Value = lstinfo[i].NetRcvdQty;



                    // The bill amount goes into column 26 only when it is non-zero, so zero
                    // amounts leave the cell empty.
                    if (lstinfo[i].BillAmt__IM_BillAmt != 0)
                    {
                        dataGridView1[26, i].Value = lstinfo[i].BillAmt__IM_BillAmt;
                        dtotalsalesamt = dtotalsalesamt + System.Convert.ToDouble(lstinfo[i].BillAmt__IM_BillAmt.ToString());
                    }

                    // The cleared flag in column 30 drives the edit, delete and status-filter
                    // checks. Cleared rows are shaded light blue.
                    dataGridView1[30, i].Value = lstinfo[i].Cleared__IM_Cleared;

                    if (lstinfo[i].Cleared__IM_Cleared.ToString() == "T")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    }

                    dataGridView1[35, i].Value = lstinfo[i].Remarks1__IM_Remarks1;
                    // Moving the current cell every pass leaves the selection on the last row when
                    // the loop ends.
                    dataGridView1.CurrentCell = dataGridView1[0, i];
                }


                // The last row is taken as the totals row: its column 3 is set to "Total", and
                // Calculate_BillTotal writes the sums into it.
                int inrow = dataGridView1.Rows.Count;

                dataGridView1[3, inrow - 1].Value = "Total";
                Calculate_BillTotal();
                dataGridView1.Rows[inrow - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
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
        /// Deletes the current row after a confirmation. Rows with no id and cleared rows are
        /// refused before the prompt is shown.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int inrow = dataGridView1.Rows.Count;
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;

                // Same guard as Edit: a row with no id in column 2 is ignored.
                if (dataGridView1[2, row.Index].Value == null) { return; }

                intRow = row.Index;

                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                // Cleared rows ("T" in column 30) cannot be deleted, and the refusal is also
                // written to the log.
                if (dataGridView1[30, intRow].Value.ToString() == "T")
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                string strInvNo = dataGridView1[3, intRow].Value.ToString();
                // The prompt shows the column 3 text. Only Yes proceeds; No is logged, and closing
                // the box any other way does nothing.
                DialogResult Dr = MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvNo + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (Dr)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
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

        /// <summary>
        /// Removes the current record from storage and from the grid, then recomputes totals
        /// instead of reloading. It reads CurrentRow again, so it relies on the selection not
        /// having moved since btnDelete_Click.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                int inrow = dataGridView1.Rows.Count;
                DataGridViewRow row = new DataGridViewRow();
                // The row is read again here rather than passed in from btnDelete_Click.
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                string strInvNo = dataGridView1[3, intRow].Value.ToString();

                // The string sent with the id is the Text2 of the selected jobwork account,
                // replacing the number read on the line above.
                strInvNo = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString();

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                ObjJobworkDL.DeleteJobworkInForAMI2(GvId, strInvNo);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);



                // Only the grid row is removed. Calculate_BillTotal then renumbers the remaining
                // visible rows and rewrites the totals row.
                dataGridView1.Rows.RemoveAt(intRow);
                Calculate_BillTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            { }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        /// <summary>
        /// Reloads the grid with the current filter values.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs when the account list control asks to show its list. It places the popup relative
        /// to gbWork and sets the account group from the Worker/Supplier choice.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                // The popup is placed at a fixed offset from the group box. Its size is 420 by
                // 350.
                alstFilter.X_Axis = gbWork.Location.X + 585;
                alstFilter.Y_Axis = gbWork.Location.Y + 93;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";

                // The Supplier test ignores case, so the combo item "SuppLier" matches it.
                // "Worker" must match exactly.
                if (string.Equals(cmbFilter.Text.ToString(), "Supplier", StringComparison.OrdinalIgnoreCase))
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpSupplier.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Worker")
                {
                    alstFilter.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an account in the list control reloads the grid with that account as CustId.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }

        /// <summary>
        /// Sets the check box column for every row except the last (totals) row, hidden rows
        /// included.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int inrow, i;
                if (chkSelectAll.Checked == true)
                {
                    inrow = dataGridView1.Rows.Count;
                    // For example, with 6 rows, rows 0 to 4 are checked and row 5, the totals row,
                    // is left alone.
                    for (i = 0; i < inrow - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }

                }
                else if (chkSelectAll.Checked == false)
                {
                    inrow = dataGridView1.Rows.Count;
                    for (i = 0; i < inrow - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Enter in the account list control is turned into a Tab, moving focus to the next
        /// control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens the current row in the entry form in view mode. Unlike Edit, cleared rows are not
        /// refused.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                if (dataGridView1[2, row.Index].Value == null) { return; }

                int inrow = dataGridView1.Rows.Count;

                intRow = row.Index;

                GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

                frmjobworkInNew2 Obj = new frmjobworkInNew2();
                Obj.SaveFlag = "View";
                Obj.Flag = "N";
                Obj.ItemId = Convert.ToInt64(GvId.ToString());
                Obj.MdiParent = this.MdiParent;
                Obj.Show();

                Obj.Fill_ControlsWithData(GvId);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids in column 2 of the checked rows as a comma-separated list, and sets
        /// intPurchaseRecs to how many there are. For example, if rows with ids 15 and 22 are
        /// checked, it returns "15,22" and sets the count to 2.
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {
                int inrow = dataGridView1.Rows.Count;
                string strInvoices = "";

                intPurchaseRecs = 0;

                // The totals row is excluded from selection.
                for (int i = 0; i < inrow - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long lintPurchaseId = 0;
                        lintPurchaseId = long.Parse(dataGridView1[2, i].Value.ToString());
                        // Each id is followed by a comma, so the trailing comma is removed below.
                        strInvoices = strInvoices + lintPurchaseId.ToString() + ","; ;
                        intPurchaseRecs = intPurchaseRecs + 1;
                    }
                }

                // With no checked rows, the result is an empty string and the count is 0.
                if (intPurchaseRecs > 0)
                {
                    strInvoices = strInvoices.Substring(0, strInvoices.Length - 1);
                }
                else
                {
                    strInvoices = "";
                }

                return strInvoices;
            }
            catch (Exception Ex)
            {
                // On an error the method returns an empty string. The count keeps however many
                // rows were counted before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
             
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// KeyPreview is true, so the form sees key presses before its child controls.
        /// </summary>
        private void frmjobworkInList2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Esc assigns btnCancel as the form's CancelButton again.
                if (e.KeyChar == 27)
                {
                    CancelButton = btnCancel;
                }
                // Enter anywhere on the form reloads the grid with the current filter.
                if (e.KeyChar == 13)
                {
                    Fill_InvoiceGridView();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPurNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows or hides rows by the cleared flag in column 30. "Pending" keeps "P" rows, "Clear"
        /// keeps "T" rows and "---All---" shows every row. The totals row is never touched.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int inrow;

                inrow = 0;

                // The loop ends before the last row, so the totals row stays visible under every
                // status choice.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (cmbStatus.Text != "---All---")
                    {
                        if (cmbStatus.Text == "Pending")
                        {
                            if (dataGridView1[30, i].Value.ToString() == "P")
                            {
                                dataGridView1.Rows[i].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[i].Visible = false;
                            }
                        }
                        else if (cmbStatus.Text == "Clear")
                        {
                            if (dataGridView1[30, i].Value.ToString() == "T")
                            {
                                dataGridView1.Rows[i].Visible = true;
                            }
                            else
                            {
                                dataGridView1.Rows[i].Visible = false;
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }
                    inrow = inrow + 1;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a new jobwork purchase form filled from the checked rows. Every checked row must
        /// still be pending and belong to one customer.
        /// </summary>
        private void btndirectJobworkPurchase_Click(object sender, EventArgs e)
        {
            try
            {
                int intRecs = 0;
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // A current row with an id in column 2 is required before the checked rows are
                // examined at all.
                if (dataGridView1[2, row.Index].Value == null) { return; }

                // The id list and count are built before validation; they are used only if every
                // check below passes.
                strInvoicesList = Get_Selected_Invoices(ref intRecs);

                int inrow = dataGridView1.Rows.Count - 1;

                
                int CheckBoxCnt = 0;
                long intCustid = 0;
               // inrow is already Count - 1, so this loop also skips the totals row.
               for (int i = 0; i < inrow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        string strJobworkInStatus1 = dataGridView1[30, i].Value.ToString();

                        // Any checked row that is already cleared stops the whole action.
                        if (strJobworkInStatus1 == "T")
                        {
                            MessageBox.Show("sorry... This record is already Clear", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The first checked row fixes the customer, and each later checked row
                        // must match it. For example, customers 7, 7 and 9 stop the action at the
                        // third row.
                        if (CheckBoxCnt == 0)
                        {
                            intCustid = Convert.ToInt64(dataGridView1[8, i].Value.ToString());
                        }
                        
                        if (intCustid != Convert.ToInt64(dataGridView1[8, i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        CheckBoxCnt++;
                    }
                }


                // Reached with no checked rows; the form is opened only when at least one row is
                // checked.
                if (!(intRecs > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }



                 // The new form is put in new mode and given the id list, the count, the direct
                 // flag and the suffix before it is shown.
                 frmJobworkPurchaseDALLALIANew Obj = new frmJobworkPurchaseDALLALIANew();
                Obj.SaveFlag = "New";
                Obj.Flag = "N";

                Obj.strJobworkId = strInvoicesList;
                Obj.SelectedJobworkNo = intRecs;
                Obj.DirectFlag = "T";
                Obj.Suffix = "P4";

                Obj.MdiParent = this.MdiParent;
                Obj.Show();
                // Fill_DirectData_FromJobwork is called after Show, so the form's Load has already
                // run when the jobwork data is filled in.
                Obj.Fill_DirectData_FromJobwork(strInvoicesList);

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid whenever the jobwork account changes, including when fill_comboSales
        /// selects one during Activated.
        /// </summary>
        private void cmbsales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Lists the accounts of the group in Process1InAcc and preselects the account whose id
        /// equals that group id. If no account matches, nothing is selected, and
        /// Fill_InvoiceGridView then needs a selection to exist.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string strgroupids = "0";
                // The same string is used both as the group filter for ReadAccountAll and as the
                // id to preselect.
                strgroupids = Program.oGlobal.Process1InAcc.ToString();


                List<ABM6_Account.Account> lstAccount = new List<ABM6_Account.Account>();
                // ReadAccountAll receives the group ids as a string.
                lstAccount = Program.ObjAccountDL.ReadAccountAll(strgroupids.ToString());

                if (lstAccount.Count > 0)
                {
                    for (int i = 0; i < lstAccount.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(lstAccount[i].Name__AM_AccName.ToString(), lstAccount[i].Id__AM_AccId, lstAccount[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        // The combo was cleared first, so item index i matches list index i. For
                        // example, if the setting is 45 and the third account has id 45, item 2 is
                        // selected.
                        if (lstAccount[i].Id__AM_AccId.ToString() == strgroupids)
                        {
                            cmbsales.Text = cmbsales.Items[i].ToString();
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            

        }

        private void btnFilter_Click_1(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the user combo with a "User" entry of id 0 followed by each program user, then
        /// selects that first entry. Fill_InvoiceGridView treats the "User" text as no user filter.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                // The placeholder entry comes first so that the selection below always has an item
                // 0 to pick, even with no users.
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Selecting item 0 raises CmbUser_SelectedIndexChanged, which reloads only if
                // FilterFlag is already "T".
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the list report for the checked rows. It clears the report table, inserts the
        /// selected ids with the address choice, then previews or prints directly. Afterwards every
        /// row is unchecked.
        /// </summary>
        private void btnprintlist_Click(object sender, EventArgs e)
        {
            try
            {
                int inrow = dataGridView1.Rows.Count;

                string strFileName = "";
                List<long> lstJobworkIn = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                string strJobworkOutIds = "";
                int intCount = 0;

                strJobworkOutIds = Get_Selected_Invoices(ref intCount);                

                if (!(intCount > 0))
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The report table is cleared before the new rows are inserted, so earlier rows
                // are not printed again.
                int intUpdate = ObjJobworkDL.Delete_rpt_invoice(0);
                // Defaults to 'Y', the With Address choice; 'N' is used only when Without Address
                // is checked.
                char tmpOptAdd = 'Y';
                if (optWithoutAdd.Checked == true)
                {
                    tmpOptAdd = 'N';
                }

                // The whole comma-separated id list is inserted in one call.
                intUpdate = ObjJobworkDL.Insert_Data_In_RptInvoiceProcess(strJobworkOutIds, tmpOptAdd);


                Reports.Master.rptViewerCustomer Obj = new Reports.Master.rptViewerCustomer();
                Obj.ReportName = "ProcessjobInList2.rpt";
                strFileName = "ProcessjobInList2.rpt";
                Obj.ReportPath = Program.oGlobal.RptPath;
                // The report is told to expect three parameters, but only the first entry, the
                // machine id, is set.
                Obj.ParameterFieldCount = 3;

                string[] str1 = new string[10];
                // The machine id is the first entry in both the direct-print array and the
                // viewer's item list.
                str1[0] = Program.oGlobal.MacId.ToString();


                // chkPrintPreview is hidden in the designer but checked during Activated, so the
                // preview branch is the one normally taken.
                if (chkPrintPreview.Checked == false)
                {
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strFileName, Program.oGlobal.RptPath, 3, str1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    Obj.item[0] = Program.oGlobal.MacId.ToString();
                    Obj.Show();
                }

                // This loop includes the last row, so the totals row's column 0 is also set to 0.
                int intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Dispatches on the print-mode combo: "Print" runs Print_Report and "PrintList" runs the
        /// list report. Any other text does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;

                string str = cmbPrintList.Text.ToString();

                // The exact item texts from Fill_ComboPrint are compared here.
                if (str == "Print")
                {
                    Print_Report();
                }
                else if (str == "PrintList")
                {
                    btnprintlist_Click(sender, e);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints one report entry per checked row. It clears the report table, inserts each id
        /// with the account type, address flag and the selected account's Text2, and then previews
        /// or prints. With nothing checked, it warns and stops after the table has been cleared.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                int inrow = dataGridView1.Rows.Count;
                string strChallanTypeName = "";
                string strFileName = "";
                List<long> lstSales = new List<long>();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // This loop covers every row, including the last one, so a check in column 0 of
                // the last row is also collected.
                for (int i = 0; i < inrow; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        lstSales.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                    else
                    {
                    }
                }


                int rcnt = lstSales.Count;

                // The report table is cleared with no argument here, unlike the list report.
                int IntResult = ObjJobworkDL.Delete_rpt_invoice();


                strChallanTypeName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");

                Originaldup = "Original";

                ABM6_Invoice.Defination.Invoice ObjInvoiceV12 = new ABM6_Invoice.Defination.Invoice();

                // 'T' is kept only when neither address option is checked. Otherwise the flag is
                // 'Y' with address or 'N' without.
                char tmpOptAdd = 'T';
                if (OptWithAddress.Checked == true)
                {
                    tmpOptAdd = 'Y';
                }

                else if (optWithoutAdd.Checked == true)
                {
                    tmpOptAdd = 'N';
                }


                string strAccType = "Jobwork In Packing";

                // Requires cmbsales to have a selected item; its Text2 is passed with every
                // inserted record.
                string jobworkInwardType = ((AmisysItem)cmbsales.SelectedItem).Text2.ToString(); 

                // One insert call is made per checked id, in grid order.
                for (int i = 0; i < rcnt; i++)
                {
                    long lngInvoiceID = long.Parse(lstSales[i].ToString());
                    ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoice(lngInvoiceID, strAccType, tmpOptAdd, jobworkInwardType);
                }


                // The empty-selection check comes after the table has been cleared, so a print
                // with nothing checked still empties the report table.
                if (rcnt == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // The report is shown or printed only when at least one row was inserted.
                if (rcnt != 0)
                {
                    rptViewerCustomer Obj = new rptViewerCustomer();
                    Obj.ReportName = "JobInProcess3.rpt";
                    strFileName = "JobInProcess3.rpt";
                    Obj.ReportPath = Program.oGlobal.RptPath;
                    Obj.ParameterFieldCount = 3;
                    string[] str1 = new string[10];
                    str1[0] = Program.oGlobal.MacId.ToString();

                    if (chkPrintPreview.Checked == false)
                    {
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strFileName, Program.oGlobal.RptPath, 3, str1);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        Obj.item[0] = Program.oGlobal.MacId.ToString();
                        Obj.Show();
                    }
                }

                
                // Every row is unchecked afterwards and select-all is cleared.
                int intRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits typing in the number box to digits, backspace and a single hyphen. For example,
        /// in "12-" another "-" is rejected, but "5" is accepted.
        /// </summary>
        private void txtINvNO_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once a hyphen is present, only digits and backspace (8) are let through.
                if (txtINvNO.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) // Allow only numbers and backspace
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }

                else
                {
                    // Before any hyphen, a hyphen is also allowed, which starts the range form
                    // used by Fill_InvoiceGridView.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the grid search when focus leaves the search box, then recomputes totals over the
        /// rows still visible. An empty box gets the placeholder text back.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The placeholder text is compared literally, so leaving the box untouched does
                // not start a search.
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                // If the box is empty, the search has already run with empty text before the
                // placeholder is restored.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is in the check box column of a data
        /// row. Every other cell, and the whole totals row, stays read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell BillTrail = dataGridView1.CurrentCell;
                int RCnt = dataGridView1.Rows.Count;
                int curColIndex = BillTrail.ColumnIndex;
                int curRowIndex = BillTrail.RowIndex;

                // For example, with 10 rows, column 0 of row 3 is editable, while column 0 of row
                // 9 (the totals row) and any other column are not.
                if (curColIndex == 0 && curRowIndex != RCnt - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads on a user change only after Activated has finished setting up, as signalled by
        /// FilterFlag being "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the double-clicked row, passing its id, number, date
        /// and account name. The dialog is modal, so this form waits until it closes.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction objfrmTranaction = new   ABM_6.Forms.Invoice.frmTranaction();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                int rowindex = row.Index;

                // Rows without an id in column 2 open nothing.
                if (dataGridView1[2, rowindex].Value != null && dataGridView1[2, rowindex].Value.ToString() != "")
                {

                    long invid = Convert.ToInt64(dataGridView1[2, rowindex].Value.ToString());
                    objfrmTranaction.Id = invid;
                    objfrmTranaction.InvoiceNum = dataGridView1[3, rowindex].Value.ToString();
                    // The date cell is turned into a string and parsed back with the current
                    // culture.
                    objfrmTranaction.InvDate = Convert.ToDateTime(dataGridView1[4, rowindex].Value.ToString());
                    objfrmTranaction.AccName = dataGridView1[9, rowindex].Value.ToString();

                    objfrmTranaction.TableName = "jobwork_transaction";
                    objfrmTranaction.ListName = "Process1_In";

                    objfrmTranaction.StartPosition = FormStartPosition.CenterParent;
                    // The table and list names tell the dialog which transactions to show.
                    objfrmTranaction.ShowDialog();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the global selected customer, item, supplier and agent ids to 0 when the form
        /// closes.
        /// </summary>
        private void frmjobworkInList2_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A form closed after being shown with Show is disposed, so a fresh instance is stored
            // in the program-level reference for the next time the list is opened.
            Program.frmZJobworkInDuptaList = new frmjobworkInList2();
        }

        /// <summary>
        /// Opens a new job-out entry form prefilled with the current row's number and remarks.
        /// Unlike the other handlers, it has no try/catch, so exceptions here are not reported by
        /// this form.
        /// </summary>
        private void btnAddProcess_Click(object sender, EventArgs e)
        {
            int inrow = dataGridView1.Rows.Count;
            DataGridViewRow row = new DataGridViewRow();
            row = dataGridView1.CurrentRow;

            intRow = row.Index;

            GvId = Convert.ToInt64(dataGridView1[2, intRow].Value.ToString());

            string strInvNo = dataGridView1[3, intRow].Value.ToString();

            // Column 35 holds the remarks written by FillGridView.
            string strremarks = dataGridView1[35, intRow].Value.ToString();

            Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvNo);

            frmjobworkOutNewDALLALIA Obj = new frmjobworkOutNewDALLALIA();
            Obj.SaveFlag = "New";
            Obj.Flag = "N";
            Obj.MdiParent = this.MdiParent;
            Obj.Show();
            Obj.Fill_InvNo(strInvNo, strremarks);
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
        }

        /// <summary>
        /// Disposes the designer container, and with it the components it holds, before the base
        /// form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The grid starts read-only with no user-added rows, and KeyPreview
        /// lets the form's KeyPress see Enter and Esc first. Several controls start hidden, among
        /// them cmbsales, cmbStatus, chkPrintPreview and the direct-purchase, add-process and
        /// print-list buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.button1 = new System.Windows.Forms.Button();
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnAddProcess = new System.Windows.Forms.Button();
            this.btndirectJobworkPurchase = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnView = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.chkPrintPreview = new System.Windows.Forms.CheckBox();
            this.btnDelete = new System.Windows.Forms.Button();
            this.cmbsales = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.OptWithAddress = new System.Windows.Forms.RadioButton();
            this.optWithoutAdd = new System.Windows.Forms.RadioButton();
            this.btnprintlist = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.alstFilter = new ObbeNix.ObbeNixGrid();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbFilter = new System.Windows.Forms.ComboBox();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnFilter = new System.Windows.Forms.Button();
            this.txtINvNO = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.txtJoboutno = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(402, 176);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.btnprintlist);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1019, 669);
            this.gbMain.TabIndex = 1;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnAddProcess);
            this.pnlFooter.Controls.Add(this.btndirectJobworkPurchase);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnView);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.cmbsales);
            this.pnlFooter.Controls.Add(this.label21);
            this.pnlFooter.Controls.Add(this.OptWithAddress);
            this.pnlFooter.Controls.Add(this.optWithoutAdd);
            this.pnlFooter.Location = new System.Drawing.Point(15, 626);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1008, 60);
            this.pnlFooter.TabIndex = 2;
            // 
            // btnAddProcess
            // 
            this.btnAddProcess.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAddProcess.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnAddProcess.ForeColor = System.Drawing.Color.Purple;
            this.btnAddProcess.Location = new System.Drawing.Point(492, 3);
            this.btnAddProcess.Name = "btnAddProcess";
            this.btnAddProcess.Size = new System.Drawing.Size(109, 27);
            this.btnAddProcess.TabIndex = 172;
            this.btnAddProcess.Text = "&Add Process";
            this.btnAddProcess.UseVisualStyleBackColor = true;
            this.btnAddProcess.Visible = false;
            this.btnAddProcess.Click += new System.EventHandler(this.btnAddProcess_Click);
            // 
            // btndirectJobworkPurchase
            // 
            this.btndirectJobworkPurchase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btndirectJobworkPurchase.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btndirectJobworkPurchase.ForeColor = System.Drawing.Color.Purple;
            this.btndirectJobworkPurchase.Location = new System.Drawing.Point(607, 3);
            this.btndirectJobworkPurchase.Name = "btndirectJobworkPurchase";
            this.btndirectJobworkPurchase.Size = new System.Drawing.Size(131, 25);
            this.btndirectJobworkPurchase.TabIndex = 23;
            this.btndirectJobworkPurchase.Text = "Jobwork Invoice";
            this.btndirectJobworkPurchase.UseVisualStyleBackColor = true;
            this.btndirectJobworkPurchase.Visible = false;
            this.btndirectJobworkPurchase.Click += new System.EventHandler(this.btndirectJobworkPurchase_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(248, 3);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(117, 21);
            this.cmbPrintList.TabIndex = 34;
            // 
            // btnView
            // 
            this.btnView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnView.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnView.ForeColor = System.Drawing.Color.Purple;
            this.btnView.Location = new System.Drawing.Point(738, 3);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(65, 25);
            this.btnView.TabIndex = 0;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(371, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(65, 25);
            this.btnPrint.TabIndex = 27;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(930, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(802, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(65, 25);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPrintPreview.Location = new System.Drawing.Point(74, 52);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new System.Drawing.Size(110, 19);
            this.chkPrintPreview.TabIndex = 25;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            this.chkPrintPreview.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(866, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(65, 25);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // cmbsales
            // 
            this.cmbsales.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new System.Drawing.Point(102, 30);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new System.Drawing.Size(166, 21);
            this.cmbsales.TabIndex = 22;
            this.cmbsales.Visible = false;
            this.cmbsales.SelectedIndexChanged += new System.EventHandler(this.cmbsales_SelectedIndexChanged_1);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = System.Drawing.Color.Purple;
            this.label21.Location = new System.Drawing.Point(280, 31);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(115, 17);
            this.label21.TabIndex = 23;
            this.label21.Text = "Jobwork   A/c :";
            this.label21.Visible = false;
            // 
            // OptWithAddress
            // 
            this.OptWithAddress.AutoSize = true;
            this.OptWithAddress.Checked = true;
            this.OptWithAddress.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.OptWithAddress.Location = new System.Drawing.Point(3, 3);
            this.OptWithAddress.Name = "OptWithAddress";
            this.OptWithAddress.Size = new System.Drawing.Size(106, 21);
            this.OptWithAddress.TabIndex = 18;
            this.OptWithAddress.TabStop = true;
            this.OptWithAddress.Text = "With &Address";
            this.OptWithAddress.UseVisualStyleBackColor = true;
            // 
            // optWithoutAdd
            // 
            this.optWithoutAdd.AutoSize = true;
            this.optWithoutAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.optWithoutAdd.Location = new System.Drawing.Point(115, 3);
            this.optWithoutAdd.Name = "optWithoutAdd";
            this.optWithoutAdd.Size = new System.Drawing.Size(127, 21);
            this.optWithoutAdd.TabIndex = 19;
            this.optWithoutAdd.Text = "&Without Address";
            this.optWithoutAdd.UseVisualStyleBackColor = true;
            // 
            // btnprintlist
            // 
            this.btnprintlist.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnprintlist.ForeColor = System.Drawing.Color.Purple;
            this.btnprintlist.Location = new System.Drawing.Point(5, 720);
            this.btnprintlist.Name = "btnprintlist";
            this.btnprintlist.Size = new System.Drawing.Size(94, 25);
            this.btnprintlist.TabIndex = 26;
            this.btnprintlist.Text = "&Print List";
            this.btnprintlist.UseVisualStyleBackColor = true;
            this.btnprintlist.Visible = false;
            this.btnprintlist.Click += new System.EventHandler(this.btnprintlist_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 14;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(378, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(433, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "JOB IN  LIST FOR PROCESS 3";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 34);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 569);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.alstFilter);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cmbFilter);
            this.groupBox1.Controls.Add(this.CmbUser);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.txtINvNO);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.txtJoboutno);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cmbStatus);
            this.groupBox1.Location = new System.Drawing.Point(3, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1002, 72);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // alstFilter
            // 
            this.alstFilter.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.alstFilter.Location = new System.Drawing.Point(475, 19);
            this.alstFilter.Name = "alstFilter";
            this.alstFilter.SelId = 0;
            this.alstFilter.SelText = "";
            this.alstFilter.Size = new System.Drawing.Size(172, 22);
            this.alstFilter.TabIndex = 4;
            this.alstFilter.Load += new System.EventHandler(this.alstFilter_Load);
            this.alstFilter.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstFilter.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            this.alstFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.alstFilter_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(6, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 15);
            this.label10.TabIndex = 0;
            this.label10.Text = "&0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(349, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 17);
            this.label7.TabIndex = 9;
            this.label7.Text = "&4";
            // 
            // cmbFilter
            // 
            this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFilter.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbFilter.FormattingEnabled = true;
            this.cmbFilter.Location = new System.Drawing.Point(369, 18);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new System.Drawing.Size(103, 23);
            this.cmbFilter.TabIndex = 3;
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbUser.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new System.Drawing.Point(369, 43);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new System.Drawing.Size(103, 23);
            this.CmbUser.TabIndex = 10;
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.IndianRed;
            this.label3.Location = new System.Drawing.Point(5, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 17);
            this.label3.TabIndex = 5;
            this.label3.Text = "&2 Job No:";
            // 
            // btnFilter
            // 
            this.btnFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.ForeColor = System.Drawing.Color.Purple;
            this.btnFilter.Location = new System.Drawing.Point(654, 16);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(70, 24);
            this.btnFilter.TabIndex = 13;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click_1);
            // 
            // txtINvNO
            // 
            this.txtINvNO.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtINvNO.Location = new System.Drawing.Point(73, 43);
            this.txtINvNO.Name = "txtINvNO";
            this.txtINvNO.Size = new System.Drawing.Size(100, 24);
            this.txtINvNO.TabIndex = 6;
            this.txtINvNO.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtINvNO_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.IndianRed;
            this.label1.Location = new System.Drawing.Point(480, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 17);
            this.label1.TabIndex = 11;
            this.label1.Text = "&4 Status ";
            this.label1.Visible = false;
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(19, 13);
            this.amPeriod.Month = "0";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            this.amPeriod.Load += new System.EventHandler(this.amPeriod_Load);
            // 
            // txtJoboutno
            // 
            this.txtJoboutno.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.txtJoboutno.Location = new System.Drawing.Point(240, 43);
            this.txtJoboutno.Name = "txtJoboutno";
            this.txtJoboutno.Size = new System.Drawing.Size(107, 24);
            this.txtJoboutno.TabIndex = 8;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = System.Drawing.Color.Black;
            this.label12.Location = new System.Drawing.Point(348, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(15, 15);
            this.label12.TabIndex = 2;
            this.label12.Text = "&1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.IndianRed;
            this.label2.Location = new System.Drawing.Point(177, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "&3 Job Out:";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(544, 43);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(103, 23);
            this.cmbStatus.TabIndex = 12;
            this.cmbStatus.Visible = false;
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Location = new System.Drawing.Point(4, 80);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 485);
            this.gbWork1.TabIndex = 22;
            this.gbWork1.TabStop = false;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(6, 13);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(5, 37);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.dataGridView1.Size = new System.Drawing.Size(993, 442);
            this.dataGridView1.TabIndex = 9;
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // txtSerch
            // 
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Size = new System.Drawing.Size(250, 21);
            this.txtSerch.TabIndex = 14;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // frmjobworkInList2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.button1);
            this.KeyPreview = true;
            this.Name = "frmjobworkInList2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "joboutlist";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmjobworkInList2_Load);
            this.Activated += new System.EventHandler(this.frmjobworkInList2_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmjobworkInList2_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmjobworkInList2_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
