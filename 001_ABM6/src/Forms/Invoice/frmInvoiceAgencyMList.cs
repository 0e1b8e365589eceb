/*
 * Lists agency invoices in a grid and acts on one of them. Fill_InviceGridView copies every filter
 * control into a new InvoiceFilter, and FillGV sends it to Program.ObjInvoiceDL, which fills the
 * shared DataTable dt. FillGV then binds dt to dataGridView1, and Set_Color_CalculateTotal
 * computes due days, colours each row and writes column sums into the grid's last row. The Delete,
 * Edit and View handlers first turn the user's choice into the shared fields GvId and intRow,
 * either from checked rows or from the current row. Delete and Edit also refuse rows that the
 * colouring step marked LightYellow, and rows that Validate_AgencyInvoice reports as blocked.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using System.Drawing;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyMList : Form
    {
        public frmInvoiceAgencyMList()
        {
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components = null;
        public string FilterFlag = "F";
        #region Valiable 
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Replaced by a new object on every fill, so it only ever holds the criteria of the most
        /// recent fill.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Grid index of the invoice chosen through the current-row path; -1 means none. Delete and
        /// Edit read the row's style and invoice number through it, the fill turns it into EditId,
        /// and a failed FillGV puts it back to -1.
        /// </summary>
        public int intRow = -1;
        public string ReportName = "";
        System.Windows.Forms.DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Filled by reference from the data layer and bound as the grid's DataSource; the footer
        /// sums are computed from this table, not from the grid cells.
        /// </summary>
        DataTable dt = new DataTable();
        #endregion
        #region Control Function
        /// <summary>
        /// Applies the theme and then the user's rights to this form's controls, logging start and
        /// end; it does not load the grid, which only happens when Fill_InviceGridView is called.
        /// </summary>
        private void frmInvoiceAgencyMList_Load(object sender, System.EventArgs e)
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
                // Every handler in this form ends with this same block: it builds a message from
                // the form name, the method name found by reflection, the exception text and its
                // source, shows it, and writes it to the exception log, so no exception leaves
                // these methods and the user sees only the message.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill GridView
        /// <summary>
        /// Translates each filter control into an InvoiceFilter field, using "" or 0 where the
        /// control is empty or shows its placeholder, then hands the filter to FillGV; a failed
        /// parse anywhere ends in the catch without touching the grid.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                //Set FilterValue
                ObjInvoiceFilter = new InvoiceFilter();
                // Text boxes are passed as typed, without trimming, so a box holding only a space
                // still counts as a filter.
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
                // "User" is the placeholder text meaning no user filter; any other text takes the
                // Value of the selected AmisysItem, so text that matches no selected item makes
                // the cast's result null and the dereference lands in the catch.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 00;
                }
                // Each lookup counts as chosen only when both its id is non-zero and its text is
                // non-empty; an id left over with cleared text is sent as 0 and "". The id goes
                // through ToString and back to Int64.
                if (alstCustParty.SelId != 0 && alstCustParty.SelText != "")
                {
                    ObjInvoiceFilter.PartyId = System.Convert.ToInt64(alstCustParty.SelId.ToString());
                    ObjInvoiceFilter.PartyName = alstCustParty.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.PartyId = 0;
                    ObjInvoiceFilter.PartyName = "";
                }
                if (alstCustomer.SelId != 0 && alstCustomer.SelText != "")
                {
                    ObjInvoiceFilter.CustId = System.Convert.ToInt64(alstCustomer.SelId.ToString());
                    ObjInvoiceFilter.CustName = alstCustomer.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.CustId = 0;
                    ObjInvoiceFilter.CustName = "";
                }

                if (alstSupplier1.SelId != 0 && alstSupplier1.SelText != "")
                {
                    ObjInvoiceFilter.SuppId = System.Convert.ToInt64(alstSupplier1.SelId.ToString());
                    ObjInvoiceFilter.SuppName = alstSupplier1.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.SuppId = 0;
                    ObjInvoiceFilter.SuppName = "";
                }
                if (alstSupplierParty.SelId != 0 && alstSupplierParty.SelText != "")
                {
                    ObjInvoiceFilter.SuppPartyId = System.Convert.ToInt64(alstSupplierParty.SelId.ToString());
                    ObjInvoiceFilter.SuppPartyName = alstSupplierParty.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.SuppPartyId = 0;
                    ObjInvoiceFilter.SuppPartyName = "";
                }

                if (alstAgent.SelId != 0 && alstAgent.SelText != "")
                {
                    ObjInvoiceFilter.AgentId = System.Convert.ToInt64(alstAgent.SelId.ToString());
                    ObjInvoiceFilter.AgentName = alstAgent.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.AgentId = 0;
                    ObjInvoiceFilter.AgentName = "";
                }
                // Both branches send the combo text, so the filter always carries the literal
                // "--All--" when no station is picked.
                if (cmbStation.Text.ToString() != "--All--")
                {
                    ObjInvoiceFilter.StationType = cmbStation.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.StationType = "--All--";
                }
                // Set to the same fixed text on every fill, whatever the user selects.
                ObjInvoiceFilter.Suffix = "SR','AC";
                //Date Wise Criteria
                DateTime dtFromdate = amPeriod.FromDate;
                // The period bounds are also kept as yyyy-MM-dd strings in strSDate and strEDate;
                // this method does not put those strings into the filter.
                strSDate = dtFromdate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtFromdate;
                DateTime dtTodate = amPeriod.ToDate;
                strEDate = dtTodate.ToString("yyyy-MM-dd");
                // A non-zero payment-days value replaces the period end: ToDate becomes the
                // due-date picker minus that many days. With 30, ToDate is the due date less 30
                // days, and the period's own end is ignored. A negative entry such as -5 moves
                // ToDate 5 days past the due date. Non-numeric text makes int.Parse throw into the
                // catch.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int Paydays = int.Parse(txtPaymentDays.Text.ToString());
                    dtTodate = dtpDueDate.Value;
                    dtTodate = dtTodate.AddDays(-Paydays);
                }
                ObjInvoiceFilter.ToDate = dtTodate;
                // DueDate is always taken from the picker, even when payment days are empty.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // The box takes a numeric value that GetInvoiceNumber turns into the
                // invoice-number string used for filtering; non-numeric text makes long.Parse
                // throw, and no fill happens.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    string strInvNo = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(txtInvoiceNo.Text.ToString()));
                    ObjInvoiceFilter.InvoiceNo = strInvNo;
                }
                else
                {
                    string strInvNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvNo;
                }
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
                // Both amount bounds use -1 to mean "no bound". A lone "." in either box clears
                // it. If From is above To, a message is shown and the fill stops.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // For example, From "500" and To "200" shows the message, moves focus to
                        // the From box and returns before FillGV, so the grid keeps its previous
                        // contents.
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
                        // With only From typed, AmountTo ends as -1 below, so the value acts as a
                        // lower bound alone; From "100" with To empty filters amounts from 100 up.
                        ObjInvoiceFilter.AmountFrom = System.Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                // AmountTo follows the same pairing rules as AmountFrom. A "." in either box
                // clears both bounds: From "." and To "300" leave both at -1. When both are
                // numbers, To is taken only if it is not below From.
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
                // The placeholder "----All---" is sent as an empty bill type; any other entry is
                // sent as its text.
                if (CmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = CmbPaidType.Text.ToString();
                }
                // The checkbox becomes "T" or "F" rather than a bool.
                if (chkshowLastyer.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }
                // The period control supplies both its month name and its month id, so month-wise
                // selection travels with the explicit dates.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                // "Rate" maps to "R" and every other non-placeholder entry maps to "Q".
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
                // A previously chosen row sends its id as EditId. After a delete, intRow and GvId
                // still hold the deleted row's values when DELETE_Function refills, so EditId
                // carries the deleted id.
                if (intRow >= 0 && GvId > 0)
                {
                    ObjInvoiceFilter.EditId = GvId;
                }
                else
                {
                    ObjInvoiceFilter.EditId = 0;
                }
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

        /// <summary>
        /// Closes the form; no grid or filter state is saved.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Set, Modify gridview Columns
        /// <summary>
        /// Rebuilds the grid columns from the stored layout named "DBInvoiceAgencyList". With
        /// AutoGenerateColumns off, the bound table fills only columns that layout provides, and
        /// later code reads cells by those names (IM_Id, IM_BillAmt, Flag and so on).
        /// AllowUserToAddRows stays true, which keeps a trailing blank row; the totals code writes
        /// into that row and the Delete, Edit and View handlers refuse it.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBInvoiceAgencyList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the five lookups and the station text into a caller's filter without the
        /// emptiness checks used in Fill_InviceGridView, so whatever id and text a lookup holds are
        /// copied as they are, including 0 and empty text.
        /// </summary>
        public void Set_Fileter_Criteria(ref InvoiceFilter ObjInvFilter)
        {
            try
            {
                ObjInvFilter.CustId = System.Convert.ToInt64(alstCustomer.SelId.ToString());
                ObjInvFilter.CustName = alstCustomer.SelText;

                ObjInvFilter.PartyId = System.Convert.ToInt64(alstCustParty.SelId.ToString());
                ObjInvFilter.PartyName = alstCustParty.SelText;

                ObjInvFilter.SuppId = System.Convert.ToInt64(alstSupplier1.SelId.ToString());
                ObjInvFilter.SuppName = alstSupplier1.SelText.ToString();

                // This id is assigned directly, while the other lookups' ids pass through ToString
                // and Convert.ToInt64.
                ObjInvFilter.SuppPartyId = alstSupplierParty.SelId;
                ObjInvFilter.SuppPartyName = alstSupplierParty.SelText;

                ObjInvFilter.AgentId = System.Convert.ToInt64(alstAgent.SelId.ToString());
                ObjInvFilter.AgentName = alstAgent.SelText;

                ObjInvFilter.StationType = cmbStation.Text.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region FillGV
        /// <summary>
        /// Reads the date-type text from cmbDate and the sort order from the company INI file
        /// (section "InvoiceAgencyList", key "OrderFlag", falling back to "EntNo"). It then lets
        /// the data layer refill dt by reference for the "IC" list, binds dt and recomputes colours
        /// and totals.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                string strDate = cmbDate.Text;
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common(ObjInvoiceFilter, strDate, "IC", ref dt);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Rebinding creates new grid rows, which lose the per-cell styles and computed
                // cells set earlier, so Set_Color_CalculateTotal has to run after every bind.
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // On failure the remembered selection is cleared so that no later fill or action
                // carries an id from before the failure.
                GvId = 0;
                intRow = -1;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Backcolor Change
        /// <summary>
        /// Walks every data row, reading four amounts with null or empty treated as 0. It fills
        /// DueDays for rows with a pending amount and WithInDays for fully paid rows, colours the
        /// row and sets Flag, then writes column sums from dt into the last row. An exception on
        /// any row, for example a null IM_Year or IM_Date, skips the remaining rows and all of the
        /// totals.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The bound stops one short of Rows.Count so the trailing row, which receives the
                // totals, is never treated as an invoice.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 == i)
                        continue;
                    double PendingAmt = 0, BillAmt = 0, RecvdAmt = 0, GrAmt = 0;

                    if (dataGridView1["IM_BillAmt", i].Value != null && dataGridView1["IM_BillAmt", i].Value.ToString() != "")
                    {
                        BillAmt = System.Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                    }
                    if (dataGridView1["RcvdAmt", i].Value != null && dataGridView1["RcvdAmt", i].Value.ToString() != "")
                    {
                        RecvdAmt = System.Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString());
                    }
                    if (dataGridView1["IM_GrAmt", i].Value != null && dataGridView1["IM_GrAmt", i].Value.ToString() != "")
                    {
                        GrAmt = System.Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString());
                    }
                    if (dataGridView1["PendingAmt", i].Value != null && dataGridView1["PendingAmt", i].Value.ToString() != "")
                    {
                        PendingAmt = System.Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString());
                    }
                    // DueDays counts whole days from IM_Date to now. With chkWithPymtDays ticked,
                    // the row's payment days are subtracted, but only when the age exceeds them.
                    // An invoice 45 days old with 30 payment days shows 15, and one 20 days old
                    // shows 0; with the box unticked both show their full age, 45 and 20.
                    if (PendingAmt != 0)
                    {
                        TimeSpan ts =
                        DateTime.Now - System.Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());

                        int noOfdue_days = 0;

                        if (chkWithPymtDays.Checked == true)
                        {
                            if (ts.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))

                                noOfdue_days = ts.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                        }
                        else
                        {
                            noOfdue_days = ts.Days;
                        }
                        dataGridView1["DueDays", i].Value = noOfdue_days.ToString();
                    }
                    //if pending amnt 0 and paid then coalculaete WithInDays Days as Rcvd Date - IM_Date
                    if (PendingAmt == 0 && BillAmt > 0)
                    {
                        if (dataGridView1["IM_RcvdDate", i].Value != null && dataGridView1["IM_RcvdDate", i].Value.ToString() != "")
                        {
                            // TotalDays keeps fractions. When both dates carry no time of day the
                            // result is whole, such as 12 for a receipt 12 days after the invoice.
                            // The fallback that measures to now includes the part of today already
                            // gone, so an invoice dated midnight three days and six hours ago
                            // shows 3.25.
                            dataGridView1["WithInDays", i].Value = (System.Convert.ToDateTime(dataGridView1["IM_RcvdDate", i].Value.ToString())
                                - System.Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays;
                        }
                        else
                            dataGridView1["WithInDays", i].Value = (DateTime.Now - System.Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays;
                    }
                    // A row from a year other than Program.CurrentYear gets LightYellow on cells 0
                    // and 1 and on the id and invoice-number cells; Delete and Edit test cell 1
                    // for exactly this colour to refuse such rows.
                    if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                    {
                        dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.LightYellow;
                        dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.LightYellow;
                        dataGridView1.Rows[i].Cells["IM_Id"].Style.BackColor = Color.LightYellow;
                        dataGridView1.Rows[i].Cells["IM_InvoiceNo"].Style.BackColor = Color.LightYellow;
                    }
                    // A goods-return amount paints the first eight cells dark blue with white
                    // text. It runs after the year check and covers the LightYellow on cell 0,
                    // but keeps it on cell 1, so Delete and Edit still see the mark.
                    if (GrAmt > 0)
                    {
                        dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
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
                    // The whole-row colour goes on the row's DefaultCellStyle, which individual
                    // cell styles override, so the yellow and dark-blue cells set above stay
                    // visible. A bill of 1000 with 1000 received is LightGreen with "C", and a
                    // bill of 0 with nothing received also lands here. With 400 received it is
                    // SkyBlue with "I", and with 0 received it is Pink with "I". A negative
                    // received amount below the bill matches no branch and keeps the default
                    // colour and Flag.
                    if (((RecvdAmt >= BillAmt)))
                    {

                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1["Flag", i].Value = "C";
                    }
                    else if (RecvdAmt > 0 && RecvdAmt != BillAmt)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.SkyBlue;
                        dataGridView1["Flag", i].Value = "I";
                    }
                    else if (RecvdAmt == 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Pink;
                        dataGridView1["Flag", i].Value = "I";
                    }
                }
                // Each sum covers every row in dt. Compute returns DBNull on an empty table, whose
                // text is "", so that column's total is left blank rather than set to zero. Each
                // total goes into the last grid row, the blank row kept by AllowUserToAddRows.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                if (dt.Compute("Sum(IM_PackingCharges)", "") != null && dt.Compute("Sum(IM_PackingCharges)", "").ToString() != "")
                {
                    dataGridView1["IM_PackingCharges", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_PackingCharges)", "");
                }
                if (dt.Compute("Sum(IM_DeliveryCharges)", "") != null && dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "")
                {
                    dataGridView1["IM_DeliveryCharges", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(RcvdAmt)", "") != null && dt.Compute("Sum(RcvdAmt)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(RcvdAmt)", "");
                }
                if (dt.Compute("Sum(IM_GrAmt)", "") != null && dt.Compute("Sum(IM_GrAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GrAmt", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_GrAmt)", "");
                }
                if (dt.Compute("Sum(IM_DeliveryCharges)", "") != null && dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "")
                {
                    dataGridView1["IM_DeliveryCharges", (dataGridView1.Rows.Count - 1)].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");
                }
                dataGridView1.Focus();
                // The last row gets the program-wide footer colours so the totals stand apart from
                // the invoice rows.
                dataGridView1.Rows[(dataGridView1.Rows.Count - 1)].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[(dataGridView1.Rows.Count - 1)].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Works out one invoice and then deletes it after three gates: the row must not be
        /// LightYellow, the data layer must not report it as blocked, and the user must confirm.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int RowsFlag = 0;

                // When CurrentRowFlag is "T" the choice comes from checked rows.
                // Get_Selected_Invoices fills the count and the id by reference, and the count
                // must be exactly 1; otherwise every checkbox is cleared and focus returns to the
                // grid.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref RowsFlag, ref GvId);

                    if (RowsFlag > 1 || RowsFlag == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //Uncheck All Rows
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            // Clearing sets column 0 to 0 on every row, the totals row included.
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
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
                        // The current row must not be the last one, which holds the totals;
                        // choosing it returns with no message.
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
                // Colours are compared by their string form. Cell 1 keeps LightYellow even on
                // goods-return rows, so this test reflects the year check in
                // Set_Color_CalculateTotal alone.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A true result means the invoice must not be deleted. This runs before the
                // confirmation, so a blocked invoice never reaches the dialog.
                bool bFlag = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (bFlag == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // The dialog shows the invoice number, and only Yes calls DELETE_Function; No
                // leaves everything unchanged.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    #region Yes
                    case DialogResult.Yes:
                        {
                            DELETE_Function();
                            break;
                        }
                    #endregion

                    #region No
                    case DialogResult.No:
                        {
                            break;
                        }
                    #endregion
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
        #region Delete Function
        /// <summary>
        /// Deletes invoice GvId through the data layer, confirms to the user and removes grid row
        /// intRow. It then reruns Fill_InviceGridView from the current filter controls, so the
        /// list, colours and totals are rebuilt from the database rather than patched.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
               
                Program.ObjInvoiceDL.DeleteInvoice_Agency(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                dataGridView1.Rows.RemoveAt(intRow);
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
        #region Edit and View
        /// <summary>
        /// Uses the same selection rules and the same LightYellow and Validate_AgencyInvoice gates
        /// as Delete, then opens the invoice in the entry form in edit mode; this list is not
        /// refreshed after the form opens.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int RowsFlag = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref RowsFlag, ref GvId);
                    if (RowsFlag > 1 || RowsFlag == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //Uncheck All Rows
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
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                bool bFlag = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (bFlag == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvoiceNo);

                    // The entry form gets SaveFlag "Edit", Flag "N" and the id both as ItemId and
                    // as GvEditId. It shares this form's MDI parent, and its fields are filled
                    // only after Show, so the fill runs after the new form's Load event.
                    frmInvoiceAgencyFoldNew objInvoiceAMItem = new frmInvoiceAgencyFoldNew();
                    objInvoiceAMItem.SaveFlag = "Edit";
                    objInvoiceAMItem.Flag = "N";
                    objInvoiceAMItem.ItemId = System.Convert.ToInt64(GvId.ToString());
                    objInvoiceAMItem.GvEditId = System.Convert.ToInt64(GvId.ToString());
                    objInvoiceAMItem.MdiParent = this.MdiParent;
                    objInvoiceAMItem.Show();
                    objInvoiceAMItem.Fill_ControlsWithData(GvId);
                
                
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

        /// <summary>
        /// Resolves one invoice with the same rules as Delete and Edit but skips the LightYellow
        /// and Validate_AgencyInvoice gates, so invoices from other years and blocked invoices can
        /// still be opened here.
        /// </summary>
        private void btnView_Click(object sender, System.EventArgs e)
        {
            try
            {
                int RowsFlag = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref RowsFlag, ref GvId);

                    if (RowsFlag > 1 || RowsFlag == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //Uncheck All Rows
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
                #region
                // View mode sets SaveFlag "View" and ItemId but not GvEditId; as in Edit, Show
                // comes before Fill_ControlsWithData.
                frmInvoiceAgencyFoldNew objInvoiceAMItem = new frmInvoiceAgencyFoldNew();
                objInvoiceAMItem.SaveFlag = "View";
                objInvoiceAMItem.Flag = "N";
                objInvoiceAMItem.ItemId = System.Convert.ToInt64(GvId.ToString());
                objInvoiceAMItem.MdiParent = this.MdiParent;
                objInvoiceAMItem.Show();
                objInvoiceAMItem.Fill_ControlsWithData(GvId);
                #endregion
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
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
