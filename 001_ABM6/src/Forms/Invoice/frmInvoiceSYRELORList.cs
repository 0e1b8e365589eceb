/*
 * Lists sales returns in a grid and prints them in several report layouts. Fill_InviceGridView
 * copies every filter control into one shared InvoiceFilter, with InvType fixed to "SR", and hands
 * it to FillGV. FillGV loads a fresh DataTable into dt, then shades the rows and writes the
 * IM_BillAmt and Pcs totals into the grid's last row, which edit, delete and select-all keep out
 * of reach. Activated does the one-time setup while FilterFlag is "F", so the combo handlers do
 * not reload midway; after a record has been picked for editing, it only refreshes the grid. Most
 * print paths empty a staging table with Delete_rpt_invoice, insert the checked returns and open
 * or print a report for the machine id, while the Print button passes ids and parameters straight
 * to a report viewer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using ABM_6.Forms.Invoice;
using ABM_6.MDI;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
   public partial class frmInvoiceSYRELORList : Form
    {
       #region Global Declaration

       public long InvoiceId;
       /// <summary>
       /// Id of the record last picked for edit, delete, LR update or printing. A non-zero value
       /// together with intRow &gt;= 0 makes the next Activated take the short refresh path, which
       /// then resets both values.
       /// </summary>
       public long GvId;
       public string UpdateFlag;
       public int UpdateId;
       public string DataField;
       public string DataValue;
       public string InvoiceType;
       /// <summary>
       /// Copy type passed to the print calls, for example "Original". It is set either from a
       /// type-choice dialog or to "Original" directly.
       /// </summary>
       public string Originaldup;
       /// <summary>
       /// Grid row index of the last picked record, or -1 when none is pending. btnEdit and
       /// btnDelete read IM_InvoiceNo from this row, so it must point at the same row as GvId.
       /// </summary>
       public int intRow = -1;
       /// <summary>
       /// Copy types chosen in frmInvoiceMultiTypeNew. For an "Invoice" print, each checked return
       /// is inserted into the staging table once per entry here.
       /// </summary>
       public string[] itemType;
       /// <summary>
       /// Report base names returned with itemType, without the ".rpt" extension. The extension is
       /// appended wherever a name is used, and element 0 is always the first report shown.
       /// </summary>
       public string[] ReportNameInvoice;
       /// <summary>
       /// Shared text buffer used by every catch block and by some info messages. It holds only the
       /// most recent message.
       /// </summary>
       string LogMessage;
       public DateTime SDate;
       public DateTime EDate;
       /// <summary>
       /// Set on each reload to the period bounds as yyyy-MM-dd text, independent of the machine's
       /// date format.
       /// </summary>
       public string strSDate;
       public string strEDate;
       /// <summary>
       /// Table behind the grid, replaced on every FillGV. The totals, row shading, search and
       /// txtSerch_Leave all work from this table rather than from the grid's rows.
       /// </summary>
       DataTable dt;
       /// <summary>
       /// One filter object reused across reloads. Most fields are rewritten on every
       /// Fill_InviceGridView, but strStartNum and strEndNum change only when an invoice number is
       /// typed.
       /// </summary>
       Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
       /// <summary>
       /// "F" while Activated fills the combos, so that their SelectedIndexChanged handlers skip
       /// reloading; Activated sets it back to "T" at its end.
       /// </summary>
       public string FilterFlag = "F";
       #endregion

        #region Form Events

        public frmInvoiceSYRELORList()
        {
            // Builds the controls and hooks up the event handlers; all data setup waits for the
            // first activation.
            InitializeComponent();
        }

        #region frmInvoiceList_Load

        /// <summary>
        /// Only applies the theme and the user's rights here. Loading columns, filters and data is
        /// left to Activated, which also runs each time the form comes back to the front.
        /// </summary>
        private void frmInvoiceSYRELORList_Load(object sender, EventArgs e)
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
                // Every handler in this form reports errors the same way: it builds a line from
                // the form name, the running method's name found by reflection, the exception
                // message and its source, shows it, and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_PrintPreview_CheckBox
        /// <summary>
        /// Sets the Preview box from the PrintPreview key in the SalesInvoiceList section of the
        /// company INI file.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Only "T" and "F" change the box; any other stored value leaves it as it already
                // was.
                string strflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");

                if (strflag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strflag == "F")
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
        #endregion

        #region Fill_Filter_CashCredit
        /// <summary>
        /// Fills cmbCashCredit with the accounts of the sales group. The account whose id equals
        /// the SalesAccId key in the SalesInvoiceNew section is preselected.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbCashCredit.Items.Clear();
                string SalesId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                // A key value that is not a whole number throws here, and the catch block reports
                // it before any account is added.
                Int64 id = Convert.ToInt64(SalesId.ToString());
                int j = 0;
                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();
                lst = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "","","");
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        // j keeps the index of the last match. With no match it stays 0, so the
                        // first account is shown.
                        if (id == lst[i].Id__AM_AccId)
                        {
                            j = i;
                        }
                        cmbCashCredit.Items.Add(new Weldano.AmisysItem(lst[i].Name__AM_AccName.ToString(), lst[i].Id__AM_AccId));
                    }
                    // The item is chosen through its display text, which is the account name given
                    // to AmisysItem.
                    cmbCashCredit.Text = cmbCashCredit.Items[j].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region frmInvoiceList_Activated
        /// <summary>
        /// Two paths. The short one only reloads the grid after a record was picked for editing.
        /// The full one rebuilds columns, print choices, users, the period and the cash/credit list
        /// and then loads data. Both paths rebuild the shared context menu and end with FilterFlag
        /// "T".
        /// </summary>
        private void frmInvoiceSYRELORList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // GvId and intRow are set by btnEdit before the edit form opens, so coming back to
                // this form reloads the current filters without resetting them. Both are then
                // cleared so that the next activation is a full setup again.
                if (GvId != 0 && intRow >= 0)
                {
                     Fill_InviceGridView();
                     intRow = -1;
                     GvId =0;
                }
                else
                {
                // Setup runs with FilterFlag "F", so that setting CmbUser and cmbCashCredit below
                // does not start a reload before every other filter has its value.
                FilterFlag = "F";
                    AddColumns();
                    // Enter triggers the Filter button. KeyPreview is also on for the form, and
                    // its KeyPress handler reloads on Enter as well.
                    AcceptButton = btnFilter;
                    cmbSearch.Height = 21;
                    // btnPrintNew_Click branches on these exact texts: "Invoice" prints the return
                    // itself, and the other two print a list report.
                    cmbPrintList.Items.Clear();
                    cmbPrintList.Items.Add("Invoice");
                    cmbPrintList.Items.Add("SalesReturnList");
                    cmbPrintList.Items.Add("SalesReturnDetail");
                    cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                    Fill_ComboUser();
                    With_Address_CheckBox();
                    CancelButton = btnCancel;
                    // Period defaults to "D" and PeriodDays to "7" when the keys are missing. A
                    // PeriodDays value that is not a whole number throws, and the catch block
                    // stops the rest of the setup.
                    String Period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "Period", "D");
                    int days = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PeriodDays", "7"));
                    if (Period == "M")
                    {
                        // With Period "M", both dates are set to today and the control is then
                        // switched to DATEWISE and after that to MONTHWISE, in that order.
                        amPeriod.FromDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(System.DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";

                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string mth = System.DateTime.Now.Month.ToString();
                        string yer = System.DateTime.Now.Year.ToString();
                        int dte = System.DateTime.Now.Day;
                        string s;
                        // The start date goes back PeriodDays days but never before the 1st of the
                        // month. With today the 20th and 7 days, s becomes "13/month/year". With
                        // today the 5th, or the 7th with 7 days, it becomes "01/month/year".
                        if (dte > days)
                        {
                            // The date is built as day/month/year text and parsed below in that
                            // fixed order, whatever the current culture.
                            s = (dte-days) + "/" + mth + "/" + yer;
                        }
                        else
                        {
                            s = "01/" + mth + "/" + yer;
                        }

                        amPeriod.FromDate = DateTime.ParseExact(s, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        // The range always ends at the current date and time.
                        amPeriod.ToDate = System.DateTime.Now;
                    }
                    // This replaces any account list, and index 0 "Cash/Credit" means no cash or
                    // credit restriction. Fill_InviceGridView maps that text to an empty
                    // CashCredit.
                    cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Cash/Credit");
                    cmbCashCredit.Items.Add("Cash");
                    cmbCashCredit.Items.Add("Credit");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                    // The grid loads only after every filter has its start value. The preview box
                    // is set afterwards, since it affects printing and not the query.
                    Fill_InviceGridView();
                    Fill_PrintPreview_CheckBox();
                }
                // The context menu object is shared through Program.oGlobal, so it is cleared and
                // refilled on every activation. Its items then point at this form's handlers again
                // and do not pile up.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new System.EventHandler(btnPrintNew_Click));

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                // FilterFlag turns "T" only after focus has moved, so later user changes to the
                // user and cash/credit combos reload the grid.
                amPeriod.Focus();
                FilterFlag = "T";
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

        #region Fill_InviceGridView
        /// <summary>
        /// Fill_InviceGridView
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // Item 0 of CmbUser is the "User" entry with value 0, so either branch yields 0
                // for "all users". The cast assumes any other text comes from a selected
                // AmisysItem.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                //Period
                DateTime sdt = amPeriod.FromDate;
                // FromDate and ToDate are passed as DateTime values; the text copies in strSDate
                // and strEDate are kept for other members.
                strSDate = sdt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = sdt;

                DateTime edt = amPeriod.ToDate;
                strEDate = edt.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = edt;
                //InvoiceFilter
                string fno = "0";
                string tno = "0";

                // Accepts one number or a range "a-b". "12-30" gives 12 and 30, and "30-12" is
                // swapped into 12 and 30. "-30" keeps fno at "0", and "12-" leaves tno at "0" and
                // is then swapped into 0 and 12. Text that is not numeric throws, and the catch
                // block reports it, so the grid keeps its old rows.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string s = txtInvoiceNo.Text.ToString();

                    if (s.Contains("-"))
                    {
                        int tolen = s.Length;
                        int indx = s.IndexOf("-");
                        if (indx > 0) fno = s.Substring(0, indx);
                        if (!(tolen == indx + 1)) tno = s.Substring(indx + 1);
                        string tempno = "";
                        if (Int64.Parse(fno) > int.Parse(tno))
                        {
                            tempno = fno;
                            fno = tno;
                            tno = tempno;
                        }
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        // Both bounds go through GetInvoiceNumber before being stored. The typed
                        // text itself is also kept in InvoiceNo.
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(fno));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(tno));
                    }
                    else
                    {
                        // A single number is used as both bounds, so the range holds exactly that
                        // invoice.
                        fno = txtInvoiceNo.Text;
                        tno = txtInvoiceNo.Text;
                        ObjInvoiceFilter.InvoiceNo = txtInvoiceNo.Text;
                        ObjInvoiceFilter.strStartNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(fno));
                        ObjInvoiceFilter.strEndNum = Program.ObjInvoiceDL.GetInvoiceNumber(Int64.Parse(tno));
                    }
                }
                else
                {
                    // An empty InvoiceNo is set here, while strStartNum and strEndNum keep
                    // whatever the last typed number gave them.
                    string s = "";
                    ObjInvoiceFilter.InvoiceNo = s;
                }

                // These three selectors start with SelId 0, so with nothing picked each filter
                // receives 0.
                ObjInvoiceFilter.CustId = alstCustomer.SelId;
                ObjInvoiceFilter.AgentId = alstAgent.SelId;
                ObjInvoiceFilter.HasteId = alstHaste.SelId;
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                // Fixed so that this list shows only records of type "SR", whatever the other
                // filters hold.
                ObjInvoiceFilter.InvType = "SR";
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // If From is above To, a message is shown and the grid is not reloaded.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            // Returning here skips FillGV and leaves the previous rows and totals
                            // in the grid.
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

                // Same rules for the upper bound: "." in either box gives -1; a To below From
                // has already stopped the load above.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        // The same range is checked again for the upper bound.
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

                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }
                // Only the exact texts "Cash" and "Credit" pass through; "Cash/Credit" or an
                // account name from fill_comboSales gives an empty CashCredit.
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

                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                // Rebinding the grid drops every check mark in column 0, so the Select All box is
                // cleared to match.
                chkSelectAll.Checked = false;
                FillGV(ObjInvoiceFilter);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region AddColumns
        /// <summary>
        /// Rebuilds the grid columns from the "DBSalesReturnList" layout. Clearing first also
        /// removes the designer's Check column. Other code expects column 0 of the layout to act as
        /// the check column and expects named columns IM_Id, IM_InvoiceNo, IM_Date, CustName,
        /// IM_BillAmt, Pcs and OnAccAmt.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBSalesReturnList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With automatic columns off, only the layout's columns appear, and DataTable
                // columns are bound by name.
                dataGridView1.AutoGenerateColumns = false;
                // This keeps one extra row below the data. Set_Color_CalculateTotal writes the
                // totals into it, and edit, delete, select-all and CellEnter treat the last row as
                // off limits.
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToOrderColumns = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region With_Address_CheckBox
        /// <summary>
        /// Same rule as the preview box: "T" or "F" in the WithAddress key set ChkWithAddress, and
        /// any other value leaves it unchanged.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");
                if (strflag.ToString() == "T")
                {
                    ChkWithAddress.Checked = true;

                }
                else if (strflag.ToString() == "F")
                {
                    ChkWithAddress.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region SetGv
        /// <summary>
        /// Fixed column widths, visibility and row colours by index. It needs at least five
        /// columns; with fewer, the index throws and the catch block reports it.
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
        #endregion

        #region btnEdit_Click
        /// <summary>
        ///  Edit Record 
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Chooses one record in one of two ways. When Program.oGlobal.CurrentRowFlag is "T",
            // exactly one row must be checked. Otherwise the current row is used. The edit form
            // opens only if Validate_InvoiceEdit allows it.
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                int i;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // Zero checked rows, or two and more, are refused. Every check is cleared so
                    // that the user starts the choice again.
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {

                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (i = 0; i < (dataGridView1.Rows.Count); i++)
                        {

                            dataGridView1[0, i].Value = 0;

                        }

                        dataGridView1.Focus();
                        // Moves the cell cursor to column 0 of the current row, where CellEnter
                        // lets the check box be edited.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;

                    }
                    // The last row holds the totals, not a return, so a current last row is
                    // ignored.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }

                }

                // Validate_InvoiceEdit returns true when the record must not be edited, so true
                // means refuse.
                Boolean valid = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (valid == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                else
                {
                    // intRow was set either by Get_Selected_Invoices or above, so it names the
                    // same row as GvId.
                    string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                    Program.oGlobal.objLog.WriteLog("Edit Id : " + (GvId) + " and  InvNo : " + InvNo);

                    // The edit form opens as a sibling MDI child and is filled after Show. GvId
                    // and intRow stay set, so this list reloads when it is activated again.
                    frmInvoiceSYRELORNew frmZSales = new frmInvoiceSYRELORNew();
                    frmZSales.SaveFlag = "Edit";
                    frmZSales.Flag = "N";
                    frmZSales.ItemId = Convert.ToInt64(GvId.ToString());
                    frmZSales.GvId = Convert.ToInt64(GvId.ToString());
                    frmZSales.MdiParent = this.MdiParent;
                    frmZSales.Show();
                    frmZSales.Fill_ControlsWithData(GvId);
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

        #region btnCancel_Click
        /// <summary>
        /// Close Form
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, which puts a fresh list form into
                // Program.frmZSalesReturnList.
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #endregion
        #region FillGV
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {

                // A new table each time, so dt never mixes rows from two filters.
                // ReadAll_SalesReturnList_Datatable fills it through the ref parameter.
                dt = new DataTable();
                Program.ObjInvoiceDL.ReadAll_SalesReturnList_Datatable(ref dt, ObjInvoiceFilter);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // This must run after binding, because it reads each row's DataBoundItem and
                // writes into the grid's last row.
                Set_Color_CalculateTotal();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Set_Color_CalculateTotal
        /// <summary>
        /// Set_Color_CalculateTotal
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // Each grid row is shaded from the data row bound to it, so the shading follows
                // the grid's order after a sort. A return whose OnAccAmt is above zero is shaded
                // light pink; every other row is reset to white, so leftover shading from an
                // earlier load does not remain.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (Convert.ToDouble(((DataRowView)dataGridView1.Rows[i].DataBoundItem)["OnAccAmt"].ToString()) > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                    }
                }
                // Sum covers every row of dt, including rows that a search has hidden. An empty
                // table gives DBNull, whose text is empty, so no total is written. With bill
                // amounts 100 and 250.5, the IM_BillAmt cell of the last row shows 350.5.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }
                dataGridView1.Focus();
                // The totals row takes its colours from Program's shared settings, overriding the
                // white or pink set in the loop.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DELETE_Function
        /// <summary>
        /// Delete Selected  Row.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                // Deletes the return named by GvId, which the caller has already confirmed. The
                // grid is then reloaded with the current filters so that the row disappears.
                Program.oGlobal.objLog.WriteLog("DeleteId : " + (GvId));
                Program.ObjInvoiceDL.DeleteInvoice_SalesReturn(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnDelete_Click
        /// <summary>
        /// Chooses the record the same way btnEdit does. It then asks for confirmation, showing the
        /// invoice number from intRow, before DELETE_Function removes it.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecs = 0;
                int i;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if ((intSelRecs > 1) || (intSelRecs == 0))
                    {

                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (i = 0; i < (dataGridView1.Rows.Count); i++)
                        {

                            dataGridView1[0, i].Value = 0;

                        }

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, (dataGridView1.CurrentRow.Index)];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;

                    }
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }

                }
                string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // The box offers only Yes and No. No deletes nothing and only writes a log line.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes: DELETE_Function();
                        break;
                    case DialogResult.No: Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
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

        #region btnPrint_Click
        //Print 
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Takes the current row's index before anything else; with no current row, row is null
            // and the catch block reports it.
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                if (cmbPrintList.Text == "Print")
                {
                    Print_Report();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Print_Report
        /// <summary>
        /// Prints the checked returns as "Invoice" through Read_InvoiceData_ToPrintNew, then clears
        /// every check mark and the Select All box.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int intCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCnt = 0; iCnt < intCount; iCnt++)
                {
                    dataGridView1[0, iCnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Read_InvoiceData_ToPrint
        /// <summary>
        /// Read_InvoiceData_ToPrint
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            // Older staging path. It collects the ids of checked rows, clears the staging rows,
            // works out the copy type and report name, hands each return to Print or
            // Print_InvoiceList, and then shows or prints one report.
            try
            {
                int intcount = dataGridView1.Rows.Count;
                string id = "";
                string ReportName = "";
                List<long> lstid = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                for (int i = 0; i < intcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        lstid.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                    else
                    {
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", row.Index].Value.ToString());
                    }
                }
                int lstCount = lstid.Count;
                // The staging table is emptied before the empty-selection check further down, so
                // even an aborted print clears it.
                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Objinvoice = new ABM6_Invoice.Defination.Invoice();
                char WithAddress = 'T';
                // InvTypeOption "T" lets the user pick the copy type and report in frmInvoiceType.
                // Any other value prints "Original" with RInvoiceD.
                id = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (id.ToString() == "T")
                    {
                        frmInvoiceType frmloadOption;
                        frmloadOption = new frmInvoiceType();
                        frmloadOption.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;
                        // The dialog reports its choice through Program.oGlobal, and both values
                        // empty means the user backed out, so nothing is printed.
                        if ((Originaldup == "" && ReportName == ""))
                        {
                            return;
                        }
                    }
                    else
                    {
                        Originaldup = "Original";
                        ReportName = "RInvoiceD";
                    }
                }
                else
                {
                    Originaldup = "Original";
                    ReportName = "RInvoiceD";
                }

                for (int i = 0; i < lstCount; i++)
                {
                    long Id = Convert.ToInt64(lstid[i].ToString());
                    Objinvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);
                    // For challans and packing slips without rates, Remarks3 is set to "False" on
                    // the loaded invoice before it is staged.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                            Objinvoice.Remarks3__IM_Remarks3 = "False";
                    }
                    if (ChkWithAddress.Checked)
                    {
                        WithAddress = 'Y';
                    }
                    else
                    {
                        WithAddress = 'N';
                    }

                    // "InvoiceList" rows go through Print_InvoiceList, and every other flag goes
                    // through Print.
                    if(PrintFlag== "InvoiceList")
                    {
                        int Is = Program.ObjInvoiceDL.Print_InvoiceList(Objinvoice, Originaldup, WithAddress, PrintFlag);
                    }
                    else
                    {
                        int Is = Program.ObjInvoiceDL.Print(Objinvoice, Originaldup, WithAddress, PrintFlag);
                    }
                    
                }

                if (lstCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (lstCount != 0)
                {
                    rptViewerCustomer frmrptViewer = new rptViewerCustomer();
                    // Fixed report files for the named flags; "Packing Slip" shares ChallanNew.rpt
                    // with "Challan". Any other flag keeps the name chosen above.
                    if (PrintFlag == "Challan")
                    {
                        frmrptViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmrptViewer.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frmrptViewer.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmrptViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        frmrptViewer.ReportName = ReportName.ToString();
                    }


                    frmrptViewer.ReportPath = Program.oGlobal.RptPath;
                    frmrptViewer.ParameterFieldCount = 3;


                    string[] item = new string[10];
                    // Only the first of the ten parameter slots is filled, with this machine's id.
                    // Preview opens the viewer, and otherwise the report goes straight to the
                    // printer.
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frmrptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        frmrptViewer.Show();
                    }
                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Get_Selected_Invoices
        /// <summary>
        /// Get_Selected_Invoices
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            // Returns the checked rows' IM_Id values as a comma list and counts them. Checks 5, 9
            // and 12 give "5,9,12" with intSelRecs 3. No checks give "" and 0, and an exception
            // gives null.
            try
            {
                int intcount = dataGridView1.Rows.Count;
                string AccId = "";
                intSelRecs = 0;
                for (int i = 0; i < intcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 Id = 0;
                        Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        
                        AccId = AccId + Id.ToString() + ",";
                        intSelRecs = intSelRecs + 1;

                    }
                }
                if (intSelRecs > 0)
                {
                    // Removes the trailing comma added after the last id.
                    AccId = AccId.Substring(0, AccId.Length - 1);

                }
                else
                {
                    AccId = "";
                }

                return AccId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        #region dataGridView1_CellEnter
        /// <summary>
        /// The grid becomes editable only while the cursor is in column 0 of a data row, so the
        /// check boxes can be ticked but no other cell, and nothing in the totals row, can be
        /// changed.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = dataGridView1.CurrentCell;
            int rowcount = dataGridView1.Rows.Count;
            int colno = cell.ColumnIndex;
            int rw = cell.RowIndex;
            if (colno.Equals(0) && !(rw == (rowcount - 1)))
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }
        #endregion

        #region btnTransport_Click
        /// <summary>
        /// Prints the checked returns on Transport.rpt through the older staging path, then clears
        /// all check marks.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int intCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCnt = 0; iCnt < intCount; iCnt++)
                {
                    dataGridView1[0, iCnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region btnFilter_Click
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads with whatever the filter controls currently hold.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill_ComboUser
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region cmbSearch_TextChange
        /// <summary>
        /// The hidden search combo grows to show its list while it has text and shrinks back to one
        /// line when empty.
        /// </summary>
        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {
            if (cmbSearch.Text.ToString() == "")
            {
                cmbSearch.Height = 21;
            }
            else
            {
                cmbSearch.Height = 100;
                cmbSearch.BringToFront();
                cmbSearch.BringToFront();
            }
        }

        #endregion

        #region cmbSearch_KeyUp
        private void cmbSearch_KeyUp(object sender, KeyEventArgs e)
        {
        }
        #endregion

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }


        #region alstFilter_ShowList
        /// <summary>
        /// Runs each time the customer selector raises ShowList. It sets the popup's position
        /// relative to gbWork, its size, its data source, its "UserAccountList12" layout section
        /// and the customer group it lists.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 450;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";

                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstFilter_SelIndexChanged
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // Choosing a customer reloads the grid at once, using the new SelId.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region amPeriod_PeriodChanged
        private void amPeriod_PeriodChanged()
        {
           
        }

        #endregion
        #region alstFilter_Load
        private void alstFilter_Load(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Handler of the Packing Slip button. It stages the checked returns as "Packing Slip",
        /// which prints on ChallanNew.rpt and without rates unless With Rate is ticked, then clears
        /// the checks.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int intCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCnt = 0; iCnt < intCount; iCnt++)
                {
                    dataGridView1[0, iCnt].Value = 0;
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
        /// Same as the packing slip, but with the "Challan" flag; both print on ChallanNew.rpt.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int intCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCnt = 0; iCnt < intCount; iCnt++)
                {
                    dataGridView1[0, iCnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region txtInvoiceNo_TextChanged
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region chkSelectAll_Click
        /// <summary>
        /// chkSelectAll Click.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            // Ticks (1) or clears (0) column 0 of every data row. The loop stops one row short, so
            // the totals row is never checked. Convert.ToBoolean later reads 1 as checked.
            try
            {
                int intCount;
                int iCnt;
                if (chkSelectAll.Checked == true)
                {
                    intCount = dataGridView1.Rows.Count;
                    for (iCnt = 0; iCnt < intCount - 1; iCnt++)
                    {
                        dataGridView1[0, iCnt].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    intCount = dataGridView1.Rows.Count;
                    for (iCnt = 0; iCnt < intCount - 1; iCnt++)
                    {
                        dataGridView1[0, iCnt].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnUpdateLRNo_Click
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                // Works on the current row, not on check marks. After the modal LR dialog closes,
                // the grid reloads so that the new LR number shows, and the checks are cleared.
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                GvId = Convert.ToInt64(dataGridView1["IM_Id", row.Index].Value.ToString());
                frmUpdateLRNo frmZSales = new frmUpdateLRNo();
                frmZSales.SaveFlag = "Edit";
                frmZSales.Flag = "N";
                frmZSales.ItemId = Convert.ToInt64(GvId.ToString());
                frmZSales.ShowDialog();
                Fill_InviceGridView();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region alstFilter_KeyPress

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {  
                // Enter moves focus to the next control instead of being passed on.
                if(e.KeyChar=='\r')
                {
                    SendKeys.Send("{TAB}");
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtTransport_KeyDown

        /// <summary>
        /// Any key opens the transport picker, filled from keyword group 12. A letter key (key
        /// values 65 to 90) seeds the picker's search text. The chosen item's text goes into the
        /// box, which raises TextChanged and reloads the grid, and focus then moves on with Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string o = txtTransport.Text.ToString();
                Weldano.AmisysItem s;
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = (e.KeyCode).ToString();
                }
                List<ABM6_Item.Keyword> lstTax = new List<ABM6_Item.Keyword>();
                lstTax = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstTax.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(lstTax[i].KeyValue__Z_KeyValue, lstTax[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Myitems;
                frm.X_Axis = gbWork.Location.X + 60;
                frm.Y_Axis = gbWork.Location.Y + 20;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // The picker is told whether Enter opened it.
                if (e.KeyCode == Keys.Enter)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                s = frm.SelItem;
                txtTransport.Text = s.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
        private void frmInvoiceSYRELORList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPreview is on, so Enter in any control reaches here and reloads the grid.
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints the checked returns on InvoiceList.rpt through Print_InvoiceList, then
                // clears the checks.
                Read_InvoiceData_ToPrint("InvoiceList");
                int intCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCnt = 0; iCnt < intCount; iCnt++)
                {
                    dataGridView1[0, iCnt].Value = 0;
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
        /// Builds the id list with Get_Selected_Invoices and stages all ids in one call with
        /// Insert_Data_In_RptInvoice instead of one call per return. It then prints InvoiceList.rpt
        /// and clears the checks.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int intcount = dataGridView1.Rows.Count;
                string id = "";
                List<long> lstid = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string strIDs = "";
                int intSelRecs = 0;
                strIDs = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The old staging rows are removed first so that the report shows only the ids
                // inserted next.
                int Is = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                Is = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIDs);

                rptViewerCustomer frmrptViewer = new rptViewerCustomer();
                frmrptViewer.ReportName = "InvoiceList.rpt";
                id = "InvoiceList.rpt";
                frmrptViewer.ReportPath = Program.oGlobal.RptPath;
                frmrptViewer.ParameterFieldCount = 3;


                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(id, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    frmrptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    frmrptViewer.Show();

                }

                int intCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCnt = 0; iCnt < intCount1; iCnt++)
                {
                    dataGridView1[0, iCnt].Value = 0;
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
        /// Same staging steps as btnInvoiceList1_Click, but the report is SalesRegister.rpt.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int intcount = dataGridView1.Rows.Count;
                string id = "",temp="";
                List<long> lstid = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string strIDs = "";
                int intSelRecs = 0;
                strIDs = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int Is = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice Objinvoice = new ABM6_Invoice.Defination.Invoice();

                id = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                Originaldup = "Original";
                Is = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIDs);

                rptViewerCustomer frmrptViewer = new rptViewerCustomer();
                frmrptViewer.ReportName = "SalesRegister.rpt";
                temp = "SalesRegister.rpt";
                frmrptViewer.ReportPath = Program.oGlobal.RptPath;
                frmrptViewer.ParameterFieldCount = 3;


                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(temp, Program.oGlobal.RptPath, 3, item);

                }
                else if (chkPrintPreview.Checked)
                {
                    frmrptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    frmrptViewer.Show();

                }
              
                int intCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCnt = 0; iCnt < intCount; iCnt++)
                {
                    dataGridView1[0, iCnt].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Ignored while Activated is still filling the combo; the guard checks FilterFlag.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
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
        /// Builds a due list for the period that is not based on check marks. A chosen customer
        /// gives Flag "C", and a chosen agent gives "A", overriding the customer when both are set.
        /// With neither chosen, Flag stays "" and Id 0. The report always opens in the viewer,
        /// whatever the Preview box says.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                string Flag="";
                Int64 Id=0;
                Int64 y = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (alstCustomer.SelId > 0)
                {
                    Flag = "C";
                    Id = alstCustomer.SelId;
                }
                if (alstAgent.SelId > 0)
                {
                    Flag = "A";
                    Id = alstAgent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, Flag, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer frmrptViewer = new rptViewerCustomer();
                frmrptViewer.ReportName = "CustomerDueList.rpt";
                frmrptViewer.ReportPath = Program.oGlobal.RptPath;
                frmrptViewer.ParameterFieldCount = 3;
                frmrptViewer.item[0] = Program.oGlobal.MacId.ToString();
                frmrptViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same steps as btnDueList_Click, ending in AgentDueList.rpt.
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string Flag = "";
                Int64 Id = 0;
                Int64 y = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                if (alstCustomer.SelId > 0)
                {
                    Flag = "C";
                    Id = alstCustomer.SelId;
                }
                if (alstAgent.SelId > 0)
                {
                    Flag = "A";
                    Id = alstAgent.SelId;
                }
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(Id, Flag, amPeriod.FromDate, amPeriod.ToDate);
                rptViewerCustomer frmrptViewer = new rptViewerCustomer();
                frmrptViewer.ReportName = "AgentDueList.rpt";
                frmrptViewer.ReportPath = Program.oGlobal.RptPath;
                frmrptViewer.ParameterFieldCount = 3;
                frmrptViewer.item[0] = Program.oGlobal.MacId.ToString();
                frmrptViewer.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        #region txtCity_TextChanged
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change to the city text reloads the grid, including each typed character.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region txtCity_KeyDown

        /// <summary>
        /// Opens the city picker, filled from keyword group 2; a letter key seeds its search text.
        /// Setting the chosen text raises TextChanged, which reloads when the text differs, and the
        /// explicit call below reloads again before focus moves on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem s;
                frmList frm = new frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = (e.KeyCode).ToString();
                }
                List<ABM6_Item.Keyword> lstTax = new List<ABM6_Item.Keyword>();
                lstTax = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstTax.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(lstTax[i].KeyValue__Z_KeyValue, lstTax[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Myitems;
                frm.X_Axis = gbWork.Location.X + 250;
                frm.Y_Axis = gbWork.Location.Y + 20;
                frm.W_Width = 300;
                frm.H_Height = 350;
                frm.ShowDialog();
                s = frm.SelItem;
                txtCity.Text = s.Text;
                Fill_InviceGridView();
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Prints the checked returns as invoices through the staging path with copy types, then
        /// clears the checks.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int intCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCnt = 0; iCnt < intCount; iCnt++)
                {
                    dataGridView1[0, iCnt].Value = 0;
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
        /// Current staging path. It collects the checked rows that are still visible, clears the
        /// staging rows, decides the copy types, stages each return once per type, and then shows
        /// or prints one report.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int intcount = dataGridView1.Rows.Count;
                string id = "";
                string ReportName = "";
                List<long> lstid = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                for (int i = 0; i < intcount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // Rows hidden by the search box are left out even when they are checked.
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lstid.Add(Int64.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                }
                int lstCount = lstid.Count;

                // This check comes before Delete_rpt_invoice, so an empty selection leaves the
                // staging table untouched.
                if (lstCount == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int x = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Objinvoice = new ABM6_Invoice.Defination.Invoice();
                char WithAddress = 'T';
                // This path reads InvTypeOption from the DBSalesReturnList section, not from
                // SalesInvoiceList.
                id = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (id.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew frmloadOption;
                        frmloadOption = new frmInvoiceMultiTypeNew();
                        frmloadOption.SectionName = "DBSalesReturnList";
                        frmloadOption.ShowDialog();
                        itemType = frmloadOption.item;
                        ReportNameInvoice = frmloadOption.ReportNameInvoice;
                        // An empty choice from the multi-type dialog means the user backed out,
                        // but the staging table has already been emptied.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Without the option, one "Original" copy on RInvoiceD is printed, in the
                        // same arrays the dialog would fill.
                        Originaldup = "Original";
                        ReportName = "RInvoiceD";
                        itemType = new string[] { Originaldup };
                        ReportNameInvoice = new string[] { ReportName };
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                // For "Invoice", three checked returns with two copy types give six staging
                // inserts. Other flags give one insert per return.
                for (int i = 0; i < lstCount; i++)
                {
                    string xor = "";
                     long Id = long.Parse(lstid[i].ToString());
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // xor reaches the staging insert as "False" for challans and packing slips
                        // without rates; otherwise it stays empty.
                        if (!chkwithRate.Checked) xor = "False";
                    }
                    if (ChkWithAddress.Checked)
                    {
                        WithAddress = 'Y';
                    }
                    else
                    {
                        WithAddress = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            // Each staging row is tagged with the section name; PrintFlag keeps
                            // the caller's value for the later returns and the report choice below.
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, xor, "DBSalesReturnList", WithAddress);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, Originaldup, xor, "DBSalesReturnList", WithAddress);
                    }
                }



                if (lstCount != 0)
                {
                    rptViewerCustomer frmrptViewer = new rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        frmrptViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmrptViewer.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmrptViewer.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For "Invoice", only the first chosen report name is used, even when
                        // several copy types were chosen.
                        frmrptViewer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    frmrptViewer.ReportPath = Program.oGlobal.RptPath;
                    frmrptViewer.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frmrptViewer.item[0] = Program.oGlobal.MacId.ToString();
                        frmrptViewer.Show();

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters typed characters for the amount boxes. Digits and backspace (8) are always
        /// accepted, and '.' only while the box has none yet. Typing '.' into "12" is accepted,
        /// while typing it into "12.5" is blocked by setting Handled. Text that arrives other than
        /// by key press is not checked here.
        /// </summary>
        public void KeyPressValidation(ref TextBox t,KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                { 
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = false;
                        }
                    }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change to the transport text reloads the grid, including the text set by
                // the picker.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Sorting reorders the rows, so the shading and the totals row are applied again.
            Set_Color_CalculateTotal();
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the search box is left empty, the hint text is put back and a fresh
                // DataView of dt is bound, so all loaded rows show again. Setting the hint raises
                // TextChanged, which skips it.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The hint text is not a search, so only real input is passed to Serch_New along with
            // the grid and dt.
            if (this.txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);

            }
        }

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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction list for the double-clicked return, passing its id, number, date,
        /// customer and amount. The row is skipped when its IM_Id is empty.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction f = new frmTranaction();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                int indx = row.Index;
                if (dataGridView1["IM_Id", indx].Value != null && dataGridView1["IM_Id", indx].Value.ToString() != "")
                {
                    Int64 id = Convert.ToInt64(dataGridView1["IM_Id", indx].Value.ToString());
                    f.Id = id;

                    f.InvoiceNum = dataGridView1["IM_InvoiceNo", indx].Value.ToString();
                    // The date is parsed from the cell's text using the current culture.
                    f.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", indx].Value.ToString());
                    f.AccName = dataGridView1["CustName", indx].Value.ToString();
                    f.Amt = dataGridView1["IM_BillAmt", indx].Value.ToString();
                    f.TableName = "invoice_transaction";
                    f.SectionName = "SalesReturnTransactionList";
                    f.StartPosition = FormStartPosition.CenterParent;
                    f.ShowDialog();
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
        /// "Invoice" prints the returns themselves, and "SalesReturnList" or "SalesReturnDetail"
        /// print list reports. This handler has no catch block, and neither has
        /// Print_SalesReturn_Invoice, so errors from that branch are not reported through the usual
        /// message path.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            string x = cmbPrintList.Text;
            if(cmbPrintList.Text == "Invoice")
            {
                Print_SalesReturn_Invoice();
            }
            else
            {
                Print_InvoiceListNew();
            }
        }


        /// <summary>
        /// Collects the checked visible rows as a comma list, reading the id from column index 2.
        /// It picks the list or detail report from cmbPrintList and passes the list and header
        /// flags as report parameters, not through the staging table. All checks are cleared
        /// afterwards.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string intSelRecs = "";
                DateTime f = amPeriod.FromDate;

                DateTime t = amPeriod.ToDate;
                int intcount = dataGridView1.Rows.Count - 1;
                int intSel = 0, intSelExpense = 0;
                // The array holds one slot per row except the totals row.
                long[] gvIds = new long[intcount];
                long[] gvIdsExpense = new long[intcount];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;

                        if (dataGridView1.Rows[i].Visible)
                        {
                            Id = long.Parse(dataGridView1[2, i].Value.ToString());
                            // Ids 4 and 9 give "4,9," here; the trailing comma is removed below.
                            intSelRecs = intSelRecs + Id.ToString() + ",";

                            gvIds[intSel] = Id;
                            intSel++;
                        }
                    }
                }
                if (intSel > 0 || intSelExpense > 0)
                {
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (intSelRecs.Length > 0)
                {
                    intSelRecs = intSelRecs.Substring(0, intSelRecs.Length - 1);
                }
                string HeaderFlag = "Y";
                // With Address ticked shows the report header ("Y"); otherwise it is hidden ("N").
                if (ChkWithAddress.Checked)
                {
                    HeaderFlag = "Y";
                }
                else
                {
                    HeaderFlag = "N";
                }
                string LedgerFlag = "N";

               
                    string ss = "";
                    ss = "rptSalesReturnList.rpt";
                    // Only "SalesReturnDetail" switches the report file; any other text uses the
                    // list report.
                    if(cmbPrintList.Text == "SalesReturnDetail")
                    {
                        ss = "rptSalesReturnDetailsList.rpt";
                    }


                    string d = "From :" + "  " + f.ToShortDateString() + "   " + "To :" + "  " + t.ToShortDateString();
               
                    rptViewer frmrptViewer = new rptViewer();
                    List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
                    // True whenever at least one id was collected, even a single id such as "7".
                    if (intSelRecs.Length > 0)
                    {
                        frmrptViewer.ReportName = ss.ToString();
                        frmrptViewer.ReportPath = Program.oGlobal.RptPath;
                        
                        // Three parameters are passed: the header flag, the id list as strIds1,
                        // and PymtDaysFlag set to "N".
                        ParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
                        ParamList.Add(new Weldano.AmisysItem("strIds1", 0, intSelRecs, 0));
                        ParamList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, LedgerFlag, 0));
                        string Ids = "";

                        Ids = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                        frmrptViewer.ParameterList = ParamList;
                        frmrptViewer.Show();
                    }

                chkSelectAll.Checked = false;
                for (int iCnt = 0; iCnt < dataGridView1.Rows.Count; iCnt++)
                {
                    dataGridView1[0, iCnt].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Print_SalesReturn_Invoice
        /// <summary>
        /// Prints the checked sales returns in the invoice formats chosen by the user.
        /// </summary>
        public void Print_SalesReturn_Invoice()
        {
            // Collects the checked rows' ids, leaving out the totals row. Unlike the other print
            // paths, row visibility is not checked here.
            int rowCount = dataGridView1.Rows.Count - 1;
            int selCount = 0;
            long[] selIds = new long[rowCount];
            for (int i = 0; i < rowCount; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    selIds[selCount] = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    selCount++;
                }
            }

            if (selCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The copy-type dialog always opens here; the InvTypeOption key is not consulted.
            frmInvoiceMultiTypeNew frmloadOption = new frmInvoiceMultiTypeNew();
            frmloadOption.SectionName = "DBSalesReturnList";
            frmloadOption.ShowDialog();
            itemType = frmloadOption.item;
            ReportNameInvoice = frmloadOption.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }

            int typeCount = itemType.Length;
            // itemid gives one report id per chosen copy type, in the same order as itemType and
            // ReportNameInvoice.
            long[] rptIds = frmloadOption.itemid;
            string HeaderFlag = "N";
            if (ChkWithAddress.Checked)
            {
                HeaderFlag = "Y";
            }
            else
            {
                HeaderFlag = "N";
            }

            // Only the first two report names are compared. With names A, B and B for three types,
            // the first viewer gets rptIds[0] and the second gets rptIds[1] and rptIds[2]. With a
            // single name, or two equal ones, one viewer gets every report id.
            string firstReport = ReportNameInvoice[0].ToString() + ".rpt";
            string secondReport = firstReport;
            if (ReportNameInvoice.Length > 1)
            {
                secondReport = ReportNameInvoice[1].ToString() + ".rpt";
            }

            if (secondReport == firstReport)
            {
                Show_SalesReturn_Report(firstReport, HeaderFlag, selIds, rptIds);
            }
            else
            {
                Show_SalesReturn_Report(firstReport, HeaderFlag, selIds, new long[] { rptIds[0] });

                long[] otherIds = new long[typeCount - 1];
                for (int k = 0; k < typeCount - 1; k++)
                {
                    otherIds[k] = rptIds[k + 1];
                }
                Show_SalesReturn_Report(secondReport, HeaderFlag, selIds, otherIds);
            }
        }

        /// <summary>
        /// Opens one report viewer for the given ids. Direct print is requested when Preview is
        /// off. The parameters are the header flag, the company name as footer and the MaxCounter1
        /// key (default "20") as DMFactor.
        /// </summary>
        private void Show_SalesReturn_Report(string ReportName, string HeaderFlag, long[] invoiceIds, long[] reportIds)
        {
            rptViewer frmrptViewer = new rptViewer();
            frmrptViewer.ReportName = ReportName;
            frmrptViewer.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                frmrptViewer.DirectPrint = "T";
            }
            string maxCounter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");
            List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
            ParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderFlag, 0));
            ParamList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            ParamList.Add(new Weldano.AmisysItem("DMFactor", 0, maxCounter, 0));
            frmrptViewer.ParameterList = ParamList;
            frmrptViewer.intid = invoiceIds;
            frmrptViewer.Rptid = reportIds;
            frmrptViewer.Show();
        }
        #endregion

        /// <summary>
        /// Clears the shared selection ids and stores a fresh instance of this form in
        /// Program.frmZSalesReturnList. That instance starts with GvId 0 and intRow -1, so its
        /// first activation is a full setup.
        /// </summary>
        private void frmInvoiceSYRELORList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnList = new frmInvoiceSYRELORList();
        }

        /// <summary>
        /// Sets the popup's position and size and reloads the agent accounts each time the agent
        /// selector raises ShowList, so new accounts appear without reopening the form.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 400;
                alstAgent.Y_Axis = gbWork.Location.Y + 20;
                alstAgent.W_Width = 375;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as the agent list, but using the haste group.
        /// </summary>
        private void alstHaste_ShowList()
        {
             try
            {
                alstHaste.X_Axis = gbWork.Location.X + 560;
                alstHaste.Y_Axis = gbWork.Location.Y + 25;
            alstHaste.W_Width = 300;
            alstHaste.H_Height = 350;
            alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
        }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing a haste entry reloads the grid; Fill_InviceGridView catches its own errors.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        private void alstAgent_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Finds a single checked record for edit and delete. The loop skips the totals row and
        /// stops at the second checked row. Rows 1 and 4 checked give a count of 2, with intID and
        /// intRow at row 4. Row 3 alone gives a count of 1, with that row's IM_Id. No checks give 0
        /// and leave intID unchanged.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int intcount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < intcount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }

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
