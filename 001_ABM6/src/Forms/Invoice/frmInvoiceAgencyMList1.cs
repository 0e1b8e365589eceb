/*
 * Lists agency invoices in a grid filtered by the user's choices, colours each row by payment
 * state, writes column totals into the grid's last row, and lets the user view, edit or delete one
 * invoice. Fill_InviceGridView reads every filter control into a fresh filter object and hands it
 * to FillGV, which loads the DataTable through Program.ObjInvoiceDL, binds it and then calls
 * Set_Color_CalculateTotal to fill computed cells, colour rows and write totals. The view, edit
 * and delete handlers share intRow and GvId: they set both from the checked or current row, and
 * Fill_InviceGridView reads them back into the filter's EditId. Edit and delete refuse rows whose
 * second cell is light yellow, the colour Set_Color_CalculateTotal gives rows whose IM_Year
 * differs from Program.CurrentYear, so colouring must have run before those buttons act.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyMList1 : Form
    {
        #region Fields (15)

        private System.ComponentModel.IContainer components = null;
        public string FilterFlag = "F";
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Replaced by a new instance on every Fill_InviceGridView call, so criteria from an
        /// earlier search never carry into the next one.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Index of the grid row chosen by a button handler; -1 means none. FillGV puts it back to
        /// -1 when loading fails, so the next search does not send a stale EditId.
        /// </summary>
        public int intRow = -1;
        public string ReportName = "";
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Filled by reference in FillGV and bound to the grid. Set_Color_CalculateTotal sums
        /// IM_BillAmt over this table, not over the grid rows.
        /// </summary>
        private DataTable dt = new DataTable();

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// InitializeComponent must run before any handler touches the filter controls or the grid.
        /// </summary>
        public frmInvoiceAgencyMList1()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods (14)

        // Private Methods (14) 
        private void frmInvoiceAgencyMList_Load(object sender, EventArgs e)
        {
            // Applies the theme first and then the current user's rights to the controls, with
            // start and end log entries around them.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every catch in this form builds the same text, "Err ~ form name ~ method name()
                // : message Source : source", shows it, and writes it to the exception log, so no
                // exception leaves a handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the filter from every control and loads the grid; any early return or exception
        /// leaves the grid as it was, because FillGV is the last step.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // Because the object is new, any field this method leaves unset keeps the
                // InvoiceFilter default, as CommFlag does when cmbComm shows the all option.
                this.ObjInvoiceFilter = new Weldano.InvoiceFilter();

                if (this.txtCity.Text != "")
                {
                    this.ObjInvoiceFilter.City = this.txtCity.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.City = "";
                }

                if (this.txtSuppCity.Text != "")
                {
                    this.ObjInvoiceFilter.SuppCity = this.txtSuppCity.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.SuppCity = "";
                }

                // "User" is the placeholder text; any other text casts the selected item to
                // AmisysItem, so a value typed into the combo without a selected item fails the
                // cast and ends in the catch below.
                if (this.CmbUser.Text != "User")
                {
                    this.ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)this.CmbUser.SelectedItem).Value;
                }
                else
                {
                    this.ObjInvoiceFilter.UserId = 0;
                }

                // Copied as typed, with no empty check, unlike the other text filters.
                this.ObjInvoiceFilter.BaleNoTran = this.txtBaleNoTran.Text.ToString();

                // A picker counts as chosen only when it has both a nonzero id and non-empty text;
                // otherwise id 0 and an empty name go into the filter. The customer, supplier,
                // supplier party and agent pickers below follow the same rule.
                if (this.alstCustParty.SelId != 0 && this.alstCustParty.SelText != "")
                {
                    this.ObjInvoiceFilter.PartyId = Convert.ToInt64(this.alstCustParty.SelId.ToString());
                    this.ObjInvoiceFilter.PartyName = this.alstCustParty.SelText.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.PartyId = 0;
                    this.ObjInvoiceFilter.PartyName = "";
                }

                if (this.alstCustomer.SelId != 0 && this.alstCustomer.SelText != "")
                {
                    this.ObjInvoiceFilter.CustId = Convert.ToInt64(this.alstCustomer.SelId.ToString());
                    this.ObjInvoiceFilter.CustName = this.alstCustomer.SelText.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.CustId = 0;
                    this.ObjInvoiceFilter.CustName = "";
                }

                if (this.alstSupplier1.SelId != 0 && this.alstSupplier1.SelText != "")
                {
                    this.ObjInvoiceFilter.SuppId = Convert.ToInt64(this.alstSupplier1.SelId.ToString());
                    this.ObjInvoiceFilter.SuppName = this.alstSupplier1.SelText.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.SuppId = 0;
                    this.ObjInvoiceFilter.SuppName = "";
                }

                if (this.alstSupplierParty.SelId != 0 && this.alstSupplierParty.SelText != "")
                {
                    this.ObjInvoiceFilter.SuppPartyId = Convert.ToInt64(this.alstSupplierParty.SelId.ToString());
                    this.ObjInvoiceFilter.SuppPartyName = this.alstSupplierParty.SelText.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.SuppPartyId = 0;
                    this.ObjInvoiceFilter.SuppPartyName = "";
                }

                if (this.alstAgent.SelId != 0 && this.alstAgent.SelText != "")
                {
                    this.ObjInvoiceFilter.AgentId = Convert.ToInt64(this.alstAgent.SelId.ToString());
                    this.ObjInvoiceFilter.AgentName = this.alstAgent.SelText.ToString();

                }
                else
                {
                    this.ObjInvoiceFilter.AgentId = 0;
                    this.ObjInvoiceFilter.AgentName = "";
                }

                // Both branches end with StationType equal to the combo text, since the else
                // branch writes the same "--All--" literal the test compares against.
                if (this.cmbStation.Text.ToString() != "--All--")
                {
                    this.ObjInvoiceFilter.StationType = this.cmbStation.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.StationType = "--All--";
                }

                // One string holding two codes separated by a quote, comma and quote.
                this.ObjInvoiceFilter.Suffix = "SR','AC";

                // The filter takes the period dates, while strSDate and strEDate keep them as
                // yyyy-MM-dd text.
                this.ObjInvoiceFilter.FromDate = this.amPeriod.FromDate;
                this.strSDate = this.amPeriod.FromDate.ToString("yyyy-MM-dd");   

                this.ObjInvoiceFilter.ToDate = this.amPeriod.ToDate;
                this.strEDate = this.amPeriod.ToDate.ToString("yyyy-MM-dd");   

                // A payment-days value moves the filter's end date back from the due date.
                // Example: 30 days and a due date D give ToDate = D minus 30 days, replacing the
                // period end, while strEDate still holds the period end. Text such as "00" passes
                // this test, parses to 0 and makes ToDate equal the due date; non-numeric text
                // throws and skips the search.
                if (this.txtPaymentDays.Text != "" && this.txtPaymentDays.Text.ToString() != "0")
                {
                    int Days = int.Parse(this.txtPaymentDays.Text.ToString());
                    DateTime dtPend = this.dtpDueDate.Value;
                    dtPend = dtPend.AddDays(-(Days));

                    this.ObjInvoiceFilter.ToDate = dtPend;
                }

                // Set whether or not payment days were entered.
                this.ObjInvoiceFilter.DueDate = this.dtpDueDate.Value;

                string strInvoiceNo;

                // The typed number is parsed as long and turned into the stored invoice number by
                // the data layer; non-numeric text throws and the grid is not reloaded.
                if (this.txtInvoiceNo.Text.ToString() != "")
                {
                    strInvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(this.txtInvoiceNo.Text.ToString()));
                    this.ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }
                else
                {
                    strInvoiceNo = "";
                    this.ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }

                if (this.txtCustRefNo.Text.Length > 0)
                {
                    this.ObjInvoiceFilter.CustRefNo = this.txtCustRefNo.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.CustRefNo = "";
                }

                if (this.txtTransport.Text.Length > 0)
                {
                    this.ObjInvoiceFilter.TransportName = this.txtTransport.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.TransportName = "";
                }

                if (this.txtLrNo.Text.Length > 0)
                {
                    this.ObjInvoiceFilter.LRNo = this.txtLrNo.Text.ToString();
                }
                else
                {
                    this.ObjInvoiceFilter.LRNo = "";
                }

                // Lower bound of the amount range. If either field is only ".", it stays -1; if
                // both are numbers and From exceeds To, the user is told and the search stops
                // here. Example: From "500", To "200" shows the message, focuses From and returns
                // before FillGV. From alone gives its value; neither gives -1.
                if (this.txtAmountFrom.Text.Length > 0 && this.txtAmountTo.Text.Length > 0)
                {
                    if (this.txtAmountFrom.Text == "." || this.txtAmountTo.Text == ".")
                    {
                        this.ObjInvoiceFilter.AmountFrom = -1; ;
                    }
                    else
                    {
                        if (Convert.ToDouble(this.txtAmountFrom.Text.ToString()) > Convert.ToDouble(this.txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            this.txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            this.ObjInvoiceFilter.AmountFrom = Convert.ToDouble(this.txtAmountFrom.Text.ToString());
                        }

                    }
                }
                else
                {
                    if (this.txtAmountFrom.Text.Length > 0)
                    {
                        this.ObjInvoiceFilter.AmountFrom = Convert.ToDouble(this.txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        this.ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // Upper bound, set the same way: -1 when either field is ".", or when To is empty.
                if (this.txtAmountFrom.Text.Length > 0 && this.txtAmountTo.Text.Length > 0)
                {
                    if (this.txtAmountFrom.Text == "." || this.txtAmountTo.Text == ".")
                    {
                        this.ObjInvoiceFilter.AmountTo = -1; ;
                    }
                    else
                    {
                        if (Convert.ToDouble(this.txtAmountTo.Text.ToString()) < Convert.ToDouble(this.txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            this.txtAmountTo.Focus();
                        }
                        else
                        {
                            this.ObjInvoiceFilter.AmountTo = Convert.ToDouble(this.txtAmountTo.Text.ToString());
                        }

                    }
                }
                else
                {
                    if (this.txtAmountTo.Text.Length > 0)
                    {
                        this.ObjInvoiceFilter.AmountTo = Convert.ToDouble(this.txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        this.ObjInvoiceFilter.AmountTo = -1;
                    }
                }



                // The "----All---" literal has a different dash count from the station combo's
                // "--All--" and must match this combo's item text exactly.
                if (this.CmbPaidType.Text == "----All---")
                {
                    this.ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    this.ObjInvoiceFilter.BillType = this.CmbPaidType.Text.ToString();
                }

                if (this.chkshowLastyer.Checked == true)
                {
                    this.ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    this.ObjInvoiceFilter.LastYearFlag = "F";
                }

                // Paid bills map to 'T', unpaid and due bills both to 'F', G.R. bills to 'G', and
                // any other text, including the all option, to 'A'. Due bills differ from unpaid
                // bills only through the date fields set above.
                if (this.CmbPaidType.Text == "Paid Bills")
                {
                    this.ObjInvoiceFilter.Cleared = 'T';
                }
                else if (this.CmbPaidType.Text == "UnPaid Bills")
                {
                    this.ObjInvoiceFilter.Cleared = 'F';
                }
                else if (this.CmbPaidType.Text == "Due Bills")
                {
                    this.ObjInvoiceFilter.Cleared = 'F';
                }
                else if (this.CmbPaidType.Text == "G.R.Bills")
                {
                    this.ObjInvoiceFilter.Cleared = 'G';
                }
                else
                {
                    this.ObjInvoiceFilter.Cleared = 'A';
                }


                // Month name and month id come from the same period control as the dates.
                this.ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                this.ObjInvoiceFilter.AmiMonthId = this.amPeriod.MonthId;

                // Any choice other than "Rate" gives "Q".
                if (this.cmbComm.Text != "----All---")
                {
                    if (this.cmbComm.Text == "Rate")
                    {
                        this.ObjInvoiceFilter.CommFlag = "R";
                    }
                    else
                    {
                        this.ObjInvoiceFilter.CommFlag = "Q";
                    }
                }



                // EditId carries the chosen invoice id only when a row has been chosen. After a
                // delete, DELETE_Function calls this method while intRow and GvId still hold the
                // removed invoice, so its id goes into this reload.
                if (intRow >= 0 && GvId > 0)
                {
                    this.ObjInvoiceFilter.EditId = GvId;
                }
                else
                {
                    this.ObjInvoiceFilter.EditId = 0;
                }

                this.FillGV(this.ObjInvoiceFilter);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the stored layout named "DBInvoiceAgencyList" instead of
        /// from the bound table.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                this.dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                Weldano.AmiGridView.SetGridViewList("DBInvoiceAgencyList", ref this.dataGridView1, "T");

                this.dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding dt shows only the columns the layout defined,
                // matched by their data property names.
                this.dataGridView1.AutoGenerateColumns = false;

                // Keeping the trailing new row matters: Set_Color_CalculateTotal skips the last
                // grid row in its loop and writes the totals into it. Without it, the last invoice
                // row would be overwritten by totals.
                this.dataGridView1.AllowUserToAddRows = true;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Copies the five pickers and the station into the caller's filter without the
        /// zero-or-empty checks Fill_InviceGridView applies, so an unselected picker's id and text
        /// pass through unchanged.
        /// </summary>
        public void Set_Fileter_Criteria(ref Weldano.InvoiceFilter ObjInvFilter)
        {
            try
            {
                ObjInvFilter.CustId = Convert.ToInt64(this.alstCustomer.SelId.ToString());
                ObjInvFilter.CustName = this.alstCustomer.SelText;

                ObjInvFilter.PartyId = Convert.ToInt64(this.alstCustParty.SelId.ToString());
                ObjInvFilter.PartyName = this.alstCustParty.SelText;

                ObjInvFilter.SuppId = Convert.ToInt64(this.alstSupplier1.SelId.ToString());
                ObjInvFilter.SuppName = this.alstSupplier1.SelText.ToString();

                // Assigned directly, without the Convert.ToInt64 round trip used for the other
                // ids.
                ObjInvFilter.SuppPartyId = this.alstSupplierParty.SelId;
                ObjInvFilter.SuppPartyName = this.alstSupplierParty.SelText;

                ObjInvFilter.AgentId = Convert.ToInt64(this.alstAgent.SelId.ToString());
                ObjInvFilter.AgentName = this.alstAgent.SelText;

                ObjInvFilter.StationType = this.cmbStation.Text.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the list for the given filter, binds it, narrows the view for G.R. bills, and then
        /// colours and totals the rows.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                string DateType = this.cmbDate.Text;
                // Sort order comes from the company INI file, section "InvoiceAgencyList", key
                // "OrderFlag", with "EntNo" when the key is absent.
                ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");


                this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                // dt is passed by reference and bound after the call returns, so the grid shows
                // whatever table the call leaves in the field. cmbDate text and the "IC" code
                // travel with the filter.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common(ObjInvoiceFilter, DateType, "IC", ref this.dt);
                dataGridView1.DataSource = dt;

                // On top of Cleared = 'G', the grid shows only rows with SrAmt above zero through
                // a DataView; dt itself keeps every row.
                if (this.CmbPaidType.Text == "G.R.Bills")
                {
                    DataView dv = new DataView(this.dt);
                    dv.RowFilter = string.Format("SrAmt>0");
                    dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                }


                // Must follow binding, because it walks the grid rows that binding just created.
                this.Set_Color_CalculateTotal();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // A failed load clears the chosen row so no later action or search uses it.
                this.GvId = 0;
                this.intRow = -1;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Walks every grid row except the last, works out pending amount, overdue days and a
        /// status flag for each, colours the row, and then writes the sums into the last row.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {

                double dblPendingAmount = 0;
                double dblRcvdTotal = 0;
                double dblSrAmt = 0;
                double dblQty = 0;

                // Stops one row short: the last grid row is the new row kept for totals.
                for (int j = 0; j < (dataGridView1.Rows.Count - 1); j++)
                {
                    if (dataGridView1.Rows.Count - 1 != j)
                    {
                        double dblPending, dblBillAmt, dblRcvd, dblSr ;

                        dblPending = 0;
                        dblBillAmt = 0;

                        dblRcvd = 0;
                        dblSr = 0;

                        // An empty or null received amount counts as 0, so the row's whole bill
                        // amount is pending.
                        if (dataGridView1["RcvdAmt", j].Value != null && dataGridView1["RcvdAmt", j].Value.ToString() != "")
                        {
                            dblRcvd = Convert.ToDouble(dataGridView1["RcvdAmt", j].Value.ToString());
                            dblRcvdTotal = dblRcvdTotal + dblRcvd;
                        }

                        // dblSr is kept per row because the colouring and status tests below use
                        // it.
                        if (dataGridView1["SrAmt", j].Value != null && dataGridView1["SrAmt", j].Value.ToString() != "")
                        {
                            dblSr = Convert.ToDouble(dataGridView1["SrAmt", j].Value.ToString());
                            dblSrAmt = dblSrAmt + Convert.ToDouble(dataGridView1["SrAmt", j].Value.ToString());
                        }

                        // Return quantity is only summed for the totals row.
                        if (dataGridView1["SrQty", j].Value != null && dataGridView1["SrQty", j].Value.ToString() != "")
                        {
                            dblQty = dblQty + Convert.ToDouble(dataGridView1["SrQty", j].Value.ToString());
                        }

                        // Bill amount has no null check; an empty value throws, and the catch
                        // leaves the remaining rows and all totals unwritten.
                        dblBillAmt = Convert.ToDouble(dataGridView1["IM_BillAmt", j].Value.ToString());
                        // Example: bill 1000 and received 400 give pending 600, written into the
                        // cell as text.
                        dblPending = dblBillAmt - dblRcvd;
                        dataGridView1["PendingAmt", j].Value = dblPending.ToString();


                        dblPendingAmount = dblPendingAmount + dblPending;

                        // Overdue days are written only for rows with something pending; fully
                        // received rows keep their DueDays cell as loaded.
                        if (dblPending != 0)
                        {
                            TimeSpan ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", j].Value.ToString());

                            int Days = 0;

                            // With payment days counted, the invoice's own payment term is
                            // subtracted first. Example: an invoice 50 days old with IM_PymtDays
                            // 30 shows 20; one 20 days old shows 0. Unchecked, the 50-day invoice
                            // shows 50.
                            if (chkWithPymtDays.Checked)
                            {
                                if (ts.Days > int.Parse(dataGridView1["IM_PymtDays", j].Value.ToString()))
                                {
                                    Days = ts.Days - int.Parse(dataGridView1["IM_PymtDays", j].Value.ToString());
                                }
                                
                            }
                            else
                            {
                                Days = ts.Days;
                            }

                            dataGridView1["DueDays", j].Value = Days.ToString();
                        }

                        // Rows from a year other than Program.CurrentYear get light yellow on
                        // their first two cells and the id and invoice number cells. Edit and
                        // delete test cell 1 for this colour to block the row.
                        if (dataGridView1["IM_Year", j].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, j].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[1, j].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1["IM_Id", j].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1["IM_InvoiceNo", j].Style.BackColor = System.Drawing.Color.LightYellow;
                        }

                        // Rows with a sales return turn their first eight cells dark blue with
                        // white text, but cell 1 keeps light yellow on other-year rows so the edit
                        // and delete lock still sees it.
                        if (dblSr > 0)
                        {
                            dataGridView1.Rows[j].Cells[0].Style.BackColor = System.Drawing.Color.DarkBlue;
                            if (dataGridView1.Rows[j].Cells[1].Style.BackColor != System.Drawing.Color.LightYellow)
                                dataGridView1.Rows[j].Cells[1].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[2].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[3].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[4].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[5].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[6].Style.BackColor = System.Drawing.Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[7].Style.BackColor = System.Drawing.Color.DarkBlue;

                            dataGridView1.Rows[j].Cells[0].Style.ForeColor = System.Drawing.Color.White;
                            if (dataGridView1.Rows[j].Cells[1].Style.BackColor != System.Drawing.Color.LightYellow)
                                dataGridView1.Rows[j].Cells[1].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[j].Cells[2].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[j].Cells[3].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[j].Cells[4].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[j].Cells[5].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[j].Cells[6].Style.ForeColor = System.Drawing.Color.White;
                            dataGridView1.Rows[j].Cells[7].Style.ForeColor = System.Drawing.Color.White;
                        }

                        // Status, checked in order. Example with bill 1000: received 600 and
                        // return 400 reach 1000, so green and "C"; received 300 and no return give
                        // sky blue and "I"; nothing received gives pink and "I". These row colours
                        // sit under the cell styles set above, which take precedence on those
                        // cells.
                        if ((dblRcvd + dblSr) >= dblBillAmt || dblSr >= dblBillAmt)
                        {
                            this.dataGridView1.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            this.dataGridView1["Flag", j].Value = "C";
                        }
                        else if ((dblRcvd + dblSr) > 0 && dblRcvd != dblBillAmt)
                        {
                            this.dataGridView1.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.SkyBlue;
                            this.dataGridView1["Flag", j].Value = "I";
                        }
                        else if (dblRcvd == 0)
                        {
                            this.dataGridView1.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                            this.dataGridView1["Flag", j].Value = "I";
                        }
                    }
                }

                // Compute returns DBNull for an empty table, whose text is empty, so the bill
                // total is left blank then. The sum covers every row of dt, including rows the
                // G.R. view hides.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }

                dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dblPendingAmount.ToString();
                dataGridView1["RcvdAmt", dataGridView1.Rows.Count - 1].Value = dblRcvdTotal;

                dataGridView1["SrAmt", dataGridView1.Rows.Count - 1].Value = dblSrAmt;
                dataGridView1["SrQty", dataGridView1.Rows.Count - 1].Value = dblQty;

                dataGridView1.Focus();
                // The totals row takes the program-wide last-row colours, set after the loop so
                // nothing above overwrites them.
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

        /// <summary>
        /// Picks one invoice in either of two ways: with CurrentRowFlag "T" by checked rows through
        /// Get_Selected_Invoices, which must find exactly one; otherwise by the current row, which
        /// must not be the totals row.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intCount, ref GvId);

                    // On zero or several checked rows, every checkbox in column 0 is cleared,
                    // including the totals row, and focus returns to the first cell of the current
                    // row.
                    if (intCount > 1 || intCount == 0)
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
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                        {
                            this.intRow = this.dataGridView1.CurrentRow.Index;
                            this.GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // Colours are compared through their text. Light yellow marks an other-year row,
                // set in Set_Color_CalculateTotal.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                //Validate object before Deletion
                bool blnValidate = Program.ObjInvoiceDL.Validate_AgencyInvoice(this.GvId);

                // A true result from the validation call means the invoice may not be deleted.
                if (blnValidate == true)
                {
                    this.LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    return;

                }

                // The invoice number is read from the same row index only to show it in the
                // confirmation.
                string strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                // Only Yes deletes; No ends the handler with nothing changed.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes: DELETE_Function(); break;
                    case DialogResult.No: break;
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

        /// <summary>
        /// Deletes the invoice held in GvId, removes its grid row at intRow, and reloads the list.
        /// If the delete call throws, the message is shown and the grid is left untouched.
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
                // The row leaves the grid at once; the reload that follows then rebuilds the whole
                // list from the data layer.
                dataGridView1.Rows.RemoveAt(intRow);
                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same selection rules, other-year lock and validation as delete, then opens the
        /// invoice in an editing form.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intCount, ref GvId);

                    if (intCount > 1 || intCount == 0)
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
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                        {
                            this.intRow = this.dataGridView1.CurrentRow.Index;
                            this.GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                //Validate object before Editing
                bool blnValidate = Program.ObjInvoiceDL.Validate_AgencyInvoice(this.GvId);

                if (blnValidate == true)
                {
                    this.LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(this.LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(this.LogMessage);
                    return;

                }

                string strInvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + strInvoiceNo);

                frmInvoiceAgencyFoldNew frmEdit = new frmInvoiceAgencyFoldNew();

                frmEdit.SaveFlag = "Edit";
                frmEdit.Flag = "N";
                frmEdit.ItemId = Convert.ToInt64(this.GvId.ToString());
                // The id goes into both ItemId and GvEditId; the string round trip gives back the
                // same value.
                frmEdit.GvEditId = Convert.ToInt64(this.GvId.ToString()); 


                // The editor opens as a sibling MDI child of this form's parent.
                frmEdit.MdiParent = this.MdiParent;
                // Show runs the new form's Load handling before Fill_ControlsWithData puts the
                // invoice data into its controls.
                frmEdit.Show();
                frmEdit.Fill_ControlsWithData(this.GvId);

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
        /// Uses the same selection rules as edit, but with no year lock or validation, since the
        /// form opens read-only in "View" mode.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int intCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intCount, ref GvId);

                    if (intCount > 1 || intCount == 0)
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
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                        {
                            this.intRow = this.dataGridView1.CurrentRow.Index;
                            this.GvId = long.Parse(this.dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                // Unlike edit, only ItemId is set; GvEditId is left at the new form's default.
                frmInvoiceAgencyFoldNew frmView = new frmInvoiceAgencyFoldNew();

                frmView.SaveFlag = "View";
                frmView.Flag = "N";
                frmView.ItemId = Convert.ToInt64(this.GvId.ToString());

                frmView.MdiParent = this.MdiParent;
                frmView.Show();
                frmView.Fill_ControlsWithData(this.GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Methods
    }
}
