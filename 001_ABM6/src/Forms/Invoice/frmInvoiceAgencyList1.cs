/*
 * Lists agency invoices in a filterable grid and lets the user view, edit or delete one of them.
 * Fill_InviceGridView copies the filter controls and company INI settings into the shared
 * ObjInvoiceFilter and hands it to FillGV, which asks Program.ObjInvoiceDL to fill the DataTable
 * bound to dataGridView1. Set_Color_CalculateTotal then colors each row by payment state and
 * writes column sums into the grid's last row. The edit, view and delete handlers each resolve a
 * single invoice id, either from checked rows or from the current row. Edit and delete also refuse
 * rows marked as another year's and rows for which Validate_AgencyInvoice returns true.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Weldano;
using ABM6_Invoice.Defination;
using System.Data.SqlClient;
using ClassLibrary1;
using SyncModels;



namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList1 : Form
    {
        #region <-------------------Variable Declaration--------------->
        
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// One filter object is reused for every search. Fill_InviceGridView and FillGV overwrite
        /// the fields they assign before each run, so any field they do not assign keeps its value
        /// from earlier runs.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        public string FilterFlag = "F";
        public string ReportName = "";
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Passed by ref to the data layer in FillGV and bound as the grid's DataSource.
        /// Set_Color_CalculateTotal sums its columns to build the totals row, so the grid and this
        /// table must hold the same result set.
        /// </summary>
        private DataTable dt = new DataTable();

        
        #endregion

        #region <-------------------MOdule Events--------------->
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        public frmInvoiceAgencyList1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and the current user's rights to the form's controls. It does not run
        /// a search; the grid is filled only when Fill_InviceGridView or FillGV is called.
        /// </summary>
        private void frmInvoiceAgencyList1_Load(object sender, EventArgs e)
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
                // Every handler in the form formats the error the same way: form name, method
                // name, message and source. It shows the message and writes it to the exception
                // log, so exceptions from the body are reported here instead of being thrown to
                // the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds ObjInvoiceFilter from the form's controls and runs the search. Each criterion
        /// falls back to a neutral value when its control is blank: 0 for ids, "" for text and -1
        /// for amounts. On an invalid amount range it shows a message and returns before FillGV, so
        /// the grid keeps its previous contents.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // City flags are read from the InvoiceAgencyList section of the company INI file
                // on every search. When a key is absent, the defaults "C" and "S" are used.
                ObjInvoiceFilter.CityFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "C");
                ObjInvoiceFilter.SuppCityFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "SuppCityFlag", "S");
                string strDate;


                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                // "User" is the combo's placeholder text; any other text casts SelectedItem to
                // AmisysItem to get the id. If the text is typed rather than chosen, SelectedItem
                // may not match it.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }


                ObjInvoiceFilter.BaleNoTran = txtBaleNoTran.Text.ToString();

                // Each lookup list counts as chosen only when both its id is nonzero and its text
                // is non-empty. If either is missing, the filter gets id 0 and an empty name, so a
                // half-cleared lookup does not filter.
                if (alstCustParty.SelId != 0 && alstCustParty.SelText != "")
                {
                    ObjInvoiceFilter.PartyId = Convert.ToInt64(alstCustParty.SelId.ToString());
                    ObjInvoiceFilter.PartyName = alstCustParty.SelText.ToString();

                }
                else
                {
                    ObjInvoiceFilter.PartyId = 0;
                    ObjInvoiceFilter.PartyName = "";
                }

                if (alstCustomer.SelId != 0 && alstCustomer.SelText != "")
                {
                    ObjInvoiceFilter.CustId = Convert.ToInt64(alstCustomer.SelId.ToString());
                    ObjInvoiceFilter.CustName = alstCustomer.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.CustId = 0;
                    ObjInvoiceFilter.CustName = "";
                }

                if (alstSupplier1.SelId != 0 && alstSupplier1.SelText != "")
                {
                    ObjInvoiceFilter.SuppId = Convert.ToInt64(alstSupplier1.SelId.ToString());
                    ObjInvoiceFilter.SuppName = alstSupplier1.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.SuppId = 0;
                    ObjInvoiceFilter.SuppName = "";
                }

                if (alstSupplierParty.SelId != 0 && alstSupplierParty.SelText != "")
                {
                    ObjInvoiceFilter.SuppPartyId = Convert.ToInt64(alstSupplierParty.SelId.ToString());
                    ObjInvoiceFilter.SuppPartyName = alstSupplierParty.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.SuppPartyId = 0;
                    ObjInvoiceFilter.SuppPartyName = "";
                }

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


                // Both branches pass the station text through unchanged, so "--All--" reaches the
                // filter as the literal string "--All--", not as an empty value.
                if (cmbStation.Text.ToString() != "--All--")
                {
                    ObjInvoiceFilter.StationType = cmbStation.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.StationType = "--All--";
                }


                // The suffix is fixed at "SR" for this list, whatever the controls hold.
                ObjInvoiceFilter.Suffix = "SR";

                // strSDate and strEDate only receive formatted copies of the period bounds. The
                // filter itself is given the DateTime values.
                strSDate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = amPeriod.FromDate;
                strEDate = amPeriod.ToDate.ToString("yyyy-MM-dd");


                int Days;

                // A payment-days value moves the search's upper date back from the due date. For
                // example, 30 days with due date D gives ToDate = D minus 30 days, so only
                // invoices old enough to be due by D are selected. A blank field or "0" uses the
                // period's end date instead. Non-numeric text makes int.Parse throw, and the catch
                // below reports it.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    Days = int.Parse(txtPaymentDays.Text.ToString());

                    ObjInvoiceFilter.ToDate = dtpDueDate.Value.AddDays(Days * -1);
                }
                else
                {
                    ObjInvoiceFilter.ToDate = amPeriod.ToDate;
                }
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                // The typed number is parsed as a long and converted to the stored invoice number
                // by the data layer. Non-numeric input throws here and the search is not run.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    strDate = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(txtInvoiceNo.Text.ToString()));
                    ObjInvoiceFilter.InvoiceNo = strDate;
                }
                else
                {
                    strDate = "";
                    ObjInvoiceFilter.InvoiceNo = strDate;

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

                // The two amount fields are validated together only when both are filled. A lone
                // "." in either field leaves the lower bound unset, which is -1. When From is
                // greater than To, a message is shown and the search is not run.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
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
                    // With only one of the two fields filled, AmountFrom takes the From value when
                    // present and -1 when empty.
                    if (txtAmountFrom.Text.Length > 0)
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    else
                        ObjInvoiceFilter.AmountFrom = -1;
                }

                // The upper bound uses the same pattern as AmountFrom. A lone "." in either field,
                // or an empty To field, sets it to -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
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

                // The "----All---" entry sends an empty bill type, so no paid-type criterion is
                // applied.
                if (CmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = CmbPaidType.Text.ToString();
                }

                // The check box is passed on as the string flags "T" and "F", not as a bool.
                if (chkshowLastyer.Checked == true)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {

                    ObjInvoiceFilter.LastYearFlag = "F";


                }

                if (txtDiscPer.Text != null && txtDiscPer.Text.ToString() != "")
                {

                    ObjInvoiceFilter.Discper = Convert.ToDouble(txtDiscPer.Text.ToString());
                }
                else
                {
                    ObjInvoiceFilter.Discper = 0;
                }

                // The period control's month name and id are copied so the data layer can apply
                // month-based selection alongside FromDate and ToDate.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region <-------------------ToolStrip Click Events--------------->

        /// <summary>
        /// Closes the form; the try/catch only reports a failure raised during closing.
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
        #endregion

        /// <summary>
        /// Rebuilds the grid's columns from the saved layout named "DBInvoiceAgencyList".
        /// AutoGenerateColumns is turned off, so binding dt shows only the columns that layout
        /// defines. AllowUserToAddRows leaves a trailing blank row, which Set_Color_CalculateTotal
        /// fills with the column totals.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the lookup lists' ids and texts into the given filter without the
        /// nonzero/non-empty checks Fill_InviceGridView applies. An unselected list therefore
        /// passes its raw SelId and SelText. It sets no dates, amounts or text criteria.
        /// </summary>
        public void Set_Fileter_Criteria(ref Weldano.InvoiceFilter ObjInvFilter)
        {
            try
            {
                ObjInvFilter.CustId = Convert.ToInt64(alstCustomer.SelId.ToString());
                ObjInvFilter.CustName = (string)alstCustomer.SelText;
                ObjInvFilter.PartyId = Convert.ToInt64(alstCustParty.SelId.ToString());
                ObjInvFilter.PartyName = (string)alstCustParty.SelText;

                ObjInvFilter.SuppId = Convert.ToInt64(alstSupplier1.SelId.ToString());
                ObjInvFilter.SuppName = alstSupplier1.SelText.ToString();
                ObjInvFilter.SuppPartyId = alstSupplierParty.SelId;
                ObjInvFilter.SuppPartyName = (string)alstSupplierParty.SelText;

                ObjInvFilter.AgentId = Convert.ToInt64(alstAgent.SelId.ToString());
                ObjInvFilter.AgentName = (string)alstAgent.SelText;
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
        /// Runs the search for the given filter, binds the result and recolors the grid. It uses
        /// the parameter rather than the field of the same name, though both usually refer to the
        /// same object.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The date mode comes from cmbDate and is passed to the data layer separately from
                // the filter's own DateWise, which Fill_InviceGridView sets to the period's month
                // name.
                string DateWise = cmbDate.Text;
                // The sort order is read from the company INI file on every search. When the key
                // is absent, it defaults to "EntNo".
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");



                // "IC" is passed as the list-type argument, and dt is refilled in place through
                // ref.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common(ObjInvoiceFilter, DateWise, "IC", ref dt);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                dataGridView1.DataSource = dt;


                Set_Color_CalculateTotal();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // After a failed search the selected id and row index are reset to 0 and -1, so a
                // following edit or delete does not act on a stale selection.
                GvId = 0;
                intRow = -1;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Walks the data rows to fill the derived DueDays, WithInDays and Flag cells and to color
        /// each row by year, balance and payment. It then writes column sums from dt into the
        /// grid's last row and styles that row with Program's totals-row colors.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The loop stops before the last grid row because that row receives the totals
                // rather than invoice data.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if ((dataGridView1.Rows.Count - 1) == i)
                        continue;

                    double PendingAmt = 0;
                    double BillAmt = 0;
                    double ReceivedAmt = 0;
                    double BalAmt = 0;
                    // Null or empty cells count as 0, so a row with no receipt recorded falls into
                    // the Pink case below.
                    if (dataGridView1["IM_BillAmt", i].Value != null && dataGridView1["IM_BillAmt", i].Value.ToString() != "")
                        BillAmt = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                    if (dataGridView1["RcvdAmt", i].Value != null && dataGridView1["RcvdAmt", i].Value.ToString() != "")
                        ReceivedAmt = Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString());
                    if (dataGridView1["IM_GrAmt", i].Value != null && dataGridView1["IM_GrAmt", i].Value.ToString() != "")
                        BalAmt = Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString());
                    if (dataGridView1["PendingAmt", i].Value != null && dataGridView1["PendingAmt", i].Value.ToString() != "")
                        PendingAmt = Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString());

                    // DueDays is the whole number of days since the invoice date, truncated by the
                    // cast: 10.7 days shows as "10". It is filled only while an amount is pending.
                    if (PendingAmt != 0)
                    {

                        TimeSpan a = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                        int days = (int)a.TotalDays;
                        dataGridView1["DueDays", i].Value = days.ToString();
                    }


                    // For fully settled invoices with a positive bill, WithInDays is the time from
                    // invoice date to received date. It is kept as fractional TotalDays, not
                    // truncated. Without a received date it counts up to now instead.
                    if (PendingAmt == 0 && BillAmt > 0)
                    {
                        if (dataGridView1["IM_RcvdDate", i].Value != null && dataGridView1["IM_RcvdDate", i].Value.ToString() != "")
                        {
                            dataGridView1["WithInDays", i].Value = ((Convert.ToDateTime(dataGridView1["IM_RcvdDate", i].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays);
                        }
                        else
                        {
                            dataGridView1["WithInDays", i].Value = ((DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays);
                        }
                    }

                    // Rows whose IM_Year differs from Program.CurrentYear get a LightYellow key
                    // area: columns 0 and 1 plus IM_Id and IM_InvoiceNo. The edit and delete
                    // handlers read column 1's color to refuse such rows.
                    if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                        dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightYellow;
                    }
                    // A positive IM_GrAmt paints the first eight cells DarkBlue with white text.
                    // Cell styles take precedence over the row's DefaultCellStyle set below, so
                    // this marking stays visible over the payment color.
                    if (BalAmt > 0)
                    {
                        dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                        // Column 1 keeps its LightYellow so the previous-year marker that edit and
                        // delete check is not overwritten. Column 0 is overwritten.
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
                    // Payment state sets both the row color and Flag. For example, a bill of 1000
                    // with 1000 or more received gives LightGreen and "C"; 400 received gives
                    // SkyBlue and "I"; nothing received gives Pink and "I". A row with bill 0 and
                    // nothing received also matches the first case, because 0 >= 0.
                    if (ReceivedAmt >= BillAmt)
                    {

                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1["Flag", i].Value = "C";

                    }
                    else if (ReceivedAmt > 0 && ReceivedAmt != BillAmt)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.SkyBlue;
                        dataGridView1["Flag", i].Value = "I";

                    }
                    else if (ReceivedAmt == 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Pink;
                        dataGridView1["Flag", i].Value = "I";

                    }
                }

                // DataTable.Compute returns DBNull when there are no rows or every value is null.
                // Its ToString is "", so the total is skipped instead of writing DBNull into the
                // cell.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }

                // These columns are summed only when the saved grid layout includes them. Compute
                // still needs the same column to exist in dt.
                if (dataGridView1.Columns.Contains("IM_PackingCharges"))
                {
                    if (dt.Compute("Sum(IM_PackingCharges)", "") != null && dt.Compute("Sum(IM_PackingCharges)", "").ToString() != "")
                    {
                        dataGridView1["IM_PackingCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PackingCharges)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("IM_PCs"))
                {
                    if (dt.Compute("Sum(IM_PCs)", "") != null && dt.Compute("Sum(IM_PCs)", "").ToString() != "")
                    {
                        dataGridView1["IM_PCs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PCs)", "");

                    }
                }
                if (dataGridView1.Columns.Contains("IM_mtrs"))
                {
                    if (dt.Compute("Sum(IM_mtrs)", "") != null && dt.Compute("Sum(IM_mtrs)", "").ToString() != "")
                    {
                        dataGridView1["IM_mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_mtrs)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("IM_DeliveryCharges"))
                {
                    if (dt.Compute("Sum(IM_DeliveryCharges)", "") != null && dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "")
                    {
                        dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");
                    }
                }

                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }

                if (dt.Compute("Sum(RcvdAmt)", "") != null && dt.Compute("Sum(RcvdAmt)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmt)", "");
                }

                if (dt.Compute("Sum(IM_GrAmt)", "") != null && dt.Compute("Sum(IM_GrAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", "");
                }
                if (dataGridView1.Columns.Contains("IM_DeliveryCharges") && dt.Compute("Sum(IM_DeliveryCharges)", "") != null && dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "")
                {
                    dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");
                }

                // The last row gets the totals-row colors from Program, replacing any row default
                // style for that row.
                dataGridView1.Focus();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes one invoice after three checks: a single row must be chosen, the row must not
        /// carry the previous-year marker, and Validate_AgencyInvoice must return false. The user
        /// then confirms in a Yes/No box before DELETE_Function runs.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                int cou = 0;

                // When CurrentRowFlag is "T", the selection comes from checked rows counted by
                // Get_Selected_Invoices. Otherwise it comes from the grid's current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref cou, ref GvId);
                    if (cou > 1 || cou == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // On a wrong count, every row's column-0 cell is set to 0 so the user
                        // starts the selection again. Focus then returns to column 0 of the
                        // current row.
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
                        return;

                    // The current row is ignored when it is the last grid row, because that row
                    // holds totals and has no IM_Id.
                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }
               
                // The check compares color names, so only a row marked LightYellow by
                // Set_Color_CalculateTotal is refused.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;

                }

                // A true result from the data layer blocks the delete.
                bool nRetVal = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (nRetVal == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                {
                    // The invoice number shown in the confirmation is read from the same row index
                    // checked above.
                    string strInvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                    DialogResult result = MessageBox.Show("Are You sure want to delete This Invoice No : " + strInvNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    switch (result)
                    {
                        case DialogResult.Yes:

                            DELETE_Function();

                            break;
                        case DialogResult.No:

                            break;
                    }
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
        /// Deletes the invoice whose id is held in GvId, then reruns the search. The grid is
        /// rebuilt from whatever the filter controls hold at that moment, not from a saved copy of
        /// the last search.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId.ToString());

                Program.ObjInvoiceDL.DeleteInvoice_Agency(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region <-------------------Button Click Events--------------->

        /// <summary>
        /// Applies the same selection, year-marker and Validate_AgencyInvoice checks as
        /// btnDelete_Click. It then opens the invoice in frmInvoiceAgencyFoldNew in "Edit" mode
        /// under the same MDI parent, with both ItemId and GvEditId set to the selected id.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                int cou = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref cou, ref GvId);
                    if (cou > 1 || cou == 0)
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
                    if (dataGridView1.CurrentRow == null)
                        return;

                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;

                }
                bool nRetVal = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (nRetVal == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                else
                {
                    string strInvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId.ToString() + " and  InvNo : " + strInvNo);

                    // The edit form is not modal, so this list does not wait for it or refresh
                    // itself after an edit.
                    frmInvoiceAgencyFoldNew objFrm = new frmInvoiceAgencyFoldNew();
                    objFrm.SaveFlag = "Edit";
                    objFrm.Flag = "N";
                    objFrm.ItemId = Convert.ToInt64(GvId.ToString());
                    objFrm.GvEditId = Convert.ToInt64(GvId.ToString());
                    objFrm.MdiParent = this.MdiParent;
                    objFrm.Show();
                    // The controls are filled after Show, so the data is loaded after the new
                    // form's Load handler has run.
                    objFrm.Fill_ControlsWithData(GvId);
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
        /// Resolves a single invoice id the same way as edit and delete, but applies no year-marker
        /// or Validate_AgencyInvoice check. Any invoice row can be opened.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int cou = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref cou, ref GvId);
                    if (cou > 1 || cou == 0)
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
                    if (dataGridView1.CurrentRow == null)
                        return;

                    if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                        return;
                }
                // The form is opened in "View" mode with only ItemId set and GvEditId left
                // unassigned, unlike the edit path.
                frmInvoiceAgencyFoldNew objFrm = new frmInvoiceAgencyFoldNew();
                objFrm.SaveFlag = "View";
                objFrm.Flag = "N";
                objFrm.ItemId = Convert.ToInt64(GvId.ToString());
                objFrm.MdiParent = this.MdiParent;
                objFrm.Show();
                objFrm.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion

    }
}
