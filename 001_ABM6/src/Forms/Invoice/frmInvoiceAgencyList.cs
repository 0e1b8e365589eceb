/*
 * Lists invoices that match criteria taken from the form's controls, colors each row by payment
 * state, and lets the user edit or delete one invoice. Fill_InviceGridView copies the control
 * values into the shared ObjInvoiceFilter field and calls FillGV, which asks Program.ObjInvoiceDL
 * to fill the dt field and binds it to dataGridView1. Set_Color_CalculateTotal then walks the rows
 * to derive due days, status flags and colors, and writes column sums into the last grid row.
 * Deletion and Update_FillGV both find the affected row in dt by IM_Id using GvId, re-sort dt by
 * date and invoice number, and rebind. GvId and intRow carry the chosen invoice from the button
 * handlers through the data calls to the re-selection at the end of the coloring pass.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using System.Reflection;

using IxveRix;
using IxveRix.Defination;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyList : Form
    {
        #region Local Variables

        private System.ComponentModel.IContainer components = null;

        public string FilterFlag = "F";
       
        
         ABM6_Invoice.Defination.Invoice ObjInvoice=new ABM6_Invoice.Defination.Invoice();
         /// <summary>
         /// Filter shared by FillGV and Update_FillGV. Fill_InviceGridView replaces it with a new
         /// instance on every search, so any property that method does not set keeps the value a
         /// new Weldano.InvoiceFilter starts with.
         /// </summary>
         Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();

        /// <summary>
        /// Grid row index of the invoice picked for edit or delete, or -1 for none.
        /// Set_Color_CalculateTotal restores the current cell only when this is greater than 0, so
        /// a pick on row 0 leaves the current cell where binding put it.
        /// </summary>
        public int intRow = -1;
        public string ReportName = "";

        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Table bound to dataGridView1. FillGV fills it by ref through the data layer. Deletion
        /// and Update_FillGV replace it with the new table returned by DataView.ToTable, so a
        /// reference to dt taken earlier points at the old table after either of them runs.
        /// </summary>
        DataTable dt = new DataTable();

        #endregion

        #region Constructor
        public frmInvoiceAgencyList()
        {
            InitializeComponent();
        }
        #endregion

        #region Events

        /// <summary>
        /// Writes a start log entry, applies the theme, passes the form and Program.LstUserRights
        /// to UserStatus, then writes an end log entry. The grid is not filled here, so no rows
        /// appear until Fill_InviceGridView runs.
        /// </summary>
        private void frmInvoiceAgencyList_Load(object sender, EventArgs e)
        {
            try
            {
                   Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                   AmiTheme2016.ApplyTheme(this);
                   Program.oGlobal.UserStatus(this, Program.LstUserRights);
                   
                   Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Any exception is shown to the user and written to the exception log together
                // with the form name, method name and source. The form stays open, and the same
                // pattern is repeated in the other handlers.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Builds a new filter from every search control, then runs FillGV. Empty text boxes and
        /// unselected lookups become an empty string or 0 in the filter. The amount checks can
        /// return early with a message, and a parse failure in any box jumps to the catch, so in
        /// both cases the grid keeps its previous rows.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                ObjInvoiceFilter = new Weldano.InvoiceFilter();
                // EditId 0 is used for the full list. Update_FillGV sets EditId to GvId instead
                // and uses only the first row that comes back.
                ObjInvoiceFilter.EditId = 0;

                if (this.txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = this.txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }

                if (this.txtSuppCity.Text != "")
                {
                    ObjInvoiceFilter.SuppCity = this.txtSuppCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.SuppCity = "";
                }

                // "User" is the placeholder text; any other text assumes SelectedItem is a
                // AmisysItem.
                if (this.CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)this.CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                ObjInvoiceFilter.BaleNoTran = txtBaleNoTran.Text.ToString();

                // A lookup counts as chosen only when its id is nonzero and its text is nonempty.
                // Otherwise both the id and the name are cleared, so an id left behind without
                // text is not sent. The same rule is used for the customer, supplier, supplier
                // party and agent lookups below.
                if ((alstCustParty.SelId != 0) && (alstCustParty.SelText != ""))
                {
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

                // Both branches leave StationType equal to the combo text, so the literal
                // "--All--" is passed through unchanged when that entry is chosen.
                if (cmbStation.Text.ToString() != "--All--")
                {
                    ObjInvoiceFilter.StationType = cmbStation.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.StationType = "--All--";
                }

                ObjInvoiceFilter.Suffix = "SR','AC";

                #region Date
              
                   // The lower date comes straight from the period picker. strSDate and strEDate
                   // keep the yyyy-MM-dd text of the period bounds, and strEDate keeps the period
                   // end even when the payment-days rule below moves ToDate.
                   DateTime dt = amPeriod.FromDate;
                   strSDate = dt.ToString("yyyy-MM-dd");
                   ObjInvoiceFilter.FromDate = dt;


                    DateTime dt1 = amPeriod.ToDate;
                    strEDate = dt1.ToString("yyyy-MM-dd");

                   // When a nonzero payment-days value is typed, the upper date becomes the
                   // due-date picker value minus that many days instead of the period end. For
                   // example, with 30 payment days, ToDate is 30 days before dtpDueDate.Value.
                   // Text that is not an integer makes int.Parse throw, and the catch reports it.
                   if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString()!="0")
                    {
                        int iPay = int.Parse(txtPaymentDays.Text.ToString());
                        dt1 = dtpDueDate.Value;
                        dt1=dt1.AddDays(-iPay);
                    }
                  ObjInvoiceFilter.ToDate = dt1;
               
                    // DueDate is always taken from the picker, whether or not payment days were
                    // entered.
                    ObjInvoiceFilter.DueDate = dtpDueDate.Value;

                #endregion

                string sInvoice;
               
                // A typed invoice number is parsed as a long and passed to GetInvoiceNumber, and
                // the string it returns becomes the filter value. Non-numeric text makes
                // long.Parse throw, so the search stops in the catch.
                if (this.txtInvoiceNo.Text.ToString() != "")
                {
                    sInvoice = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(this.txtInvoiceNo.Text.ToString()));
                    ObjInvoiceFilter.InvoiceNo = sInvoice;
                }
                else
                {
                    sInvoice = "";
                    ObjInvoiceFilter.InvoiceNo = sInvoice;
                }

                // Customer reference, transport and LR number are copied as typed when nonempty,
                // and are otherwise set to an empty string.
                if (this.txtCustRefNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.CustRefNo = this.txtCustRefNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.CustRefNo = "";
                }

                if (this.txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = this.txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                if (this.txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = this.txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                // An amount bound of -1 means no limit. A lone "." in either box counts as no
                // limit. When both are filled and From is greater than To, a message is shown and
                // the grid is not refilled.
                if (this.txtAmountFrom.Text.Length > 0 && this.txtAmountTo.Text.Length > 0)
                {
                    if (this.txtAmountFrom.Text == "." || this.txtAmountTo.Text == ".")
                        ObjInvoiceFilter.AmountFrom = -1;
                    else
                    {
                        // Example: From 500 and To 100 shows the message, moves focus to the From
                        // box and returns before AmountTo or any later criterion is set, so the
                        // grid is not refilled.
                        if (Convert.ToDouble(this.txtAmountFrom.Text.ToString()) > Convert.ToDouble(this.txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(this.txtAmountFrom.Text.ToString());
                        }
                    }
                }
                else
                {
                    // With only one box filled, that box supplies its own bound and the other
                    // bound is set to -1 by its own branch.
                    if (this.txtAmountFrom.Text.Length > 0 && this.txtAmountFrom.Text != ".")
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(this.txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }

                // AmountTo follows the same rules as AmountFrom. It is -1 when the box is empty or
                // holds only ".", and the parsed value otherwise.
                if (this.txtAmountFrom.Text.Length > 0 && this.txtAmountTo.Text.Length > 0)
                {
                    if (this.txtAmountFrom.Text == "." || this.txtAmountTo.Text == ".")
                        ObjInvoiceFilter.AmountTo = -1;
                    else
                    {

                        if (Convert.ToDouble(this.txtAmountTo.Text.ToString()) < Convert.ToDouble(this.txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(this.txtAmountTo.Text.ToString());
                        }
                    }
                }
                else
                {
                    if (this.txtAmountTo.Text.Length > 0 && this.txtAmountTo.Text != ".")
                    {
                        ObjInvoiceFilter.AmountTo = Convert.ToDouble(this.txtAmountTo.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                }


                // Only the exact text "----All---" with those dash counts clears BillType. Any
                // other combo text is sent as the bill type.
                if (CmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType = CmbPaidType.Text.ToString();

                }


                // The last-year choice is sent as the string "T" or "F" rather than a bool.
                if (chkshowLastyer.Checked)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                // The period picker's month name and month id are passed through as the date-wise
                // criteria.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                // "Rate" gives CommFlag R and any other text except "----All---" gives Q. With
                // "----All---", CommFlag keeps the value a new filter starts with.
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


                FillGV();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region  Add Colums

        /// <summary>
        /// Rebuilds the grid columns from the layout named DBInvoiceAgencyList. AutoGenerateColumns
        /// is off, so binding dt shows only those layout columns. AllowUserToAddRows true keeps the
        /// trailing new row, and Set_Color_CalculateTotal uses that row to hold the column totals.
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
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region  Set Filter Criteria

        /// <summary>
        /// Copies the lookup and station selections into the caller's filter without the
        /// nonzero/nonempty checks that Fill_InviceGridView applies, so an id or a name is copied
        /// even when the other half is empty. A conversion failure is reported and leaves the
        /// earlier fields already copied.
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
                ObjInvFilter.SuppPartyId = alstSupplierParty.SelId;
                ObjInvFilter.SuppPartyName = alstSupplierParty.SelText;
                ObjInvFilter.AgentId = Convert.ToInt64(alstAgent.SelId.ToString());
                ObjInvFilter.AgentName = alstAgent.SelText;
                ObjInvFilter.StationType = cmbStation.Text.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region  Fill Grid View

        /// <summary>
        /// Reads the sort key from the company INI file (section InvoiceAgencyList, key OrderFlag,
        /// default EntNo). It then fills dt by ref, using the date-column choice in cmbDate and the
        /// mode "IC", binds dt to the grid, and recolors and totals the rows.
        /// </summary>
        public void FillGV()
        {
            try
            {

                string SDate = cmbDate.Text;
                ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common(ObjInvoiceFilter, SDate, "IC", ref dt);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                Set_Color_CalculateTotal();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // On failure the pick is cleared, so a later coloring pass does not try to
                // reselect a stale invoice.
                GvId = 0;
                intRow = -1;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Update FillGV

        /// <summary>
        /// Refreshes one invoice without reloading the list. It runs the same query with EditId set
        /// to GvId into a separate table and replaces the dt row with that IM_Id by the first row
        /// returned. It then re-sorts, rebinds and recolors. This method has no try/catch, so its
        /// exceptions reach the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dt1 = new DataTable();
            ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");
            ObjInvoiceFilter.EditId = GvId;
            string SDate = cmbDate.Text;
            Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common(ObjInvoiceFilter, SDate, "IC", ref dt1);
           

            // When the query returns nothing, dt keeps its old row for this invoice but is still
            // re-sorted and rebound.
            if (dt1.Rows.Count > 0)
            {
                DataRow[] drr = dt.Select("IM_Id='" + GvId.ToString() + "'");
                int index = dt.Rows.IndexOf(drr[0]);
                dt.Rows.RemoveAt(index);
                // ImportRow appends the fresh row at the end of dt, and the sort below moves it
                // back into date order.
                dt.ImportRow(dt1.Rows[0]);
            }
            DataView dv = new DataView(dt);
            // This fixed order by IM_date then IM_InvoiceNo replaces whatever row order the data
            // layer returned under the INI OrderFlag.
            dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dv.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();



        }

        #endregion

        #region Set_Color_CalculateTotal
        public void Set_Color_CalculateTotal()
        {
            try
            {
                int i;
                double DueAmt, BillAmt, ReceAmt, GrAmt;
                int DueDays;
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if ((dataGridView1.Rows.Count - 1) != i)
                    {
                        // Amounts are reset for each row, so a null or empty cell counts as 0
                        // instead of carrying over the previous row's value.
                        DueAmt = 0;
                        BillAmt = 0;
                        ReceAmt = 0;
                        GrAmt = 0;
                        if ((dataGridView1["IM_BillAmt", i].Value != null) && (dataGridView1["IM_BillAmt", i].Value.ToString() != ""))
                        {
                            BillAmt = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        }
                        if ((dataGridView1["RcvdAmt", i].Value != null) && (dataGridView1["RcvdAmt", i].Value.ToString() != ""))
                        {
                            ReceAmt = Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString());
                        }
                        if ((dataGridView1["IM_GrAmt", i].Value != null) && (dataGridView1["IM_GrAmt", i].Value.ToString() != ""))
                        {
                            GrAmt = Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString());
                        }
                        if ((dataGridView1["PendingAmt", i].Value != null) && (dataGridView1["PendingAmt", i].Value.ToString() != ""))
                        {
                            DueAmt = Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString());
                        }

                        // Only rows with a pending amount get DueDays. With chkWithPymtDays
                        // checked, DueDays is the age since IM_Date minus IM_PymtDays, and stays 0
                        // until the age passes the payment days. For example, 45 days old with 30
                        // payment days gives 15, and 20 days old gives 0. Unchecked, DueDays is
                        // the full age.
                        DueDays = 0;
                        if (DueAmt != 0)
                        {
                            TimeSpan ts;
                            ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            if (chkWithPymtDays.Checked)
                            {
                                if (ts.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()))
                                {
                                    DueDays = ts.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString());
                                }
                            }
                            else
                            {
                                DueDays = ts.Days;
                            }
                            dataGridView1["DueDays", i].Value = DueDays.ToString();

                        }

                        // Billed rows with nothing pending get WithInDays as fractional days from
                        // IM_Date to IM_RcvdDate, or to now when no receipt date is stored.
                        if (DueAmt == 0 && BillAmt > 0)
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
                        // the first two columns and on the id and invoice-number cells. The edit
                        // and delete handlers test column 1 for this color to refuse changes.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightYellow;
                        }
                        // Rows with IM_GrAmt above zero get dark blue with white text in the first
                        // eight cells. Column 1 is left alone when it is already light yellow, so
                        // the prior-year mark stays visible and the edit and delete checks still
                        // see it.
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
                        if (ReceAmt >= BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (ReceAmt > 0 && ReceAmt != BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.SkyBlue;
                            dataGridView1["Flag", i].Value = "I";
                        }
                        else if (ReceAmt == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Pink;
                            dataGridView1["Flag", i].Value = "I";
                            if (DueDays > 0)
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.RosyBrown;
                            }
                        }
                    }
                }
                // Sums come from dt rather than the grid, so they cover every row in the table.
                // When Compute returns DBNull, for an empty table or all-null values, its ToString
                // is empty and that total is skipped.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");

                }
                if (dt.Compute("Sum(IM_PackingCharges)", "") != null && dt.Compute("Sum(IM_PackingCharges)", "").ToString() != "")
                {
                    dataGridView1["IM_PackingCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PackingCharges)", "");

                }
                if (dt.Compute("Sum(IM_DeliveryCharges)", "") != null && dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "")
                {
                    dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");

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
                if (dt.Compute("Sum(IM_DeliveryCharges)", "") != null && dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "")
                {
                    dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");

                }
                dataGridView1.Focus();

                // The totals row takes the program-wide last-row colors, which override any row
                // color set in the loop.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;



                // After a delete GvId is 0, so the cell at the old intRow index is selected and
                // intRow is cleared. Otherwise the row holding GvId is found again in dt, because
                // sorting may have moved it.
                if (intRow > 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] findRow;
                        findRow = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(findRow[0]);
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Edit And Delete
        #region Delete
        /// <summary>
        /// Picks one invoice, either from checked rows when CurrentRowFlag is "T" or from the
        /// current row. It refuses prior-year rows and rows for which Validate_AgencyInvoice
        /// returns true. It then asks for confirmation before DELETE_Function runs.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSel = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Exactly one checked row is required. For any other count the message is
                    // shown and every check box in column 0 is cleared before returning.
                    Get_Selected_Invoices(ref intSel, ref GvId);
                    if (intSel > 1 || intSel == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (intSel = 0; intSel < dataGridView1.Rows.Count; intSel++)
                        {
                            dataGridView1[0, intSel].Value = 0;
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
                    else
                    {
                        // The last grid row holds the totals, so a current cell on it selects
                        // nothing and the handler returns.
                        if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        { return; }
                    }

                }

                // Prior-year rows are recognised only by the light yellow that
                // Set_Color_CalculateTotal puts on column 1, compared as color names.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A true result from the data layer blocks the delete.
                bool Result = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                DialogResult dg = MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only Yes deletes. Closing the box or choosing No leaves the record and the grid
                // unchanged.
                switch (dg)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        break;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes the GvId invoice through the data layer, then removes the same IM_Id row from dt
        /// locally instead of re-querying. It re-sorts and rebinds, and clears GvId before
        /// recoloring so that Set_Color_CalculateTotal reselects by intRow.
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
                DataRow[] drr = dt.Select("IM_Id='" + GvId.ToString() + "'");
                int index = dt.Rows.IndexOf(drr[0]);
                dt.Rows.RemoveAt(index);
                DataView dv = new DataView(dt);
                dv.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                GvId = 0;
              

                Set_Color_CalculateTotal();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Edit
        /// <summary>
        /// Uses the same pick rules and the same prior-year and Validate_AgencyInvoice checks as
        /// the delete handler, then opens the invoice in frmInvoiceAgencyFoldNew as a child of this
        /// form's MDI parent.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSel = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSel, ref GvId);
                    if (intSel > 1 || intSel == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (intSel = 0; intSel < dataGridView1.Rows.Count; intSel++)
                        {
                            dataGridView1[0, intSel].Value = 0;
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
                    else
                    {
                        if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else
                        { return; }
                    }

                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                bool Result = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (Result)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                string InvoiceNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvoiceNo);
                
               
                // The editor gets the id as both ItemId and GvEditId. Fill_ControlsWithData runs
                // after Show, so it comes after the editor's Load handler has run.
                frmInvoiceAgencyFoldNew frm = new frmInvoiceAgencyFoldNew();
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.GvEditId = Convert.ToInt64(GvId.ToString());
                frm.MdiParent = MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData(GvId);



                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
