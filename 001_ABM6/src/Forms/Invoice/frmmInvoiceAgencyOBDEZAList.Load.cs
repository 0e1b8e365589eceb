/*
 * Lists agency invoices in a grid, filters them from the form's controls, and lets the user open,
 * edit or delete one of them. Fill_InviceGridView reads every filter control into a fresh
 * InvoiceFilter and hands it to FillGV. FillGV fills the shared DataTable dt through
 * Program.ObjInvoiceDL, binds it to dataGridView1, then calls Set_Color_CalculateTotal to colour
 * each row and write column sums into the grid's last row. The Edit, View and Delete handlers pick
 * one invoice into the shared fields GvId and intRow, using either checked rows or the current
 * row, and never accept the last (totals) row. Delete and Edit also refuse rows that the colouring
 * step marked LightYellow in cell 1, and rows that Validate_AgencyInvoice reports as true.
 * DELETE_Function removes the invoice and then reruns the whole search.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmmInvoiceAgencyOBDEZAList : Form
    {
        public frmmInvoiceAgencyOBDEZAList()
        {
            InitializeComponent();
        }
        public string FilterFlag = "F";
        /// <summary>
        /// Invoice object held by the form; none of the methods here read or write it.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Filter used for the most recent search; Fill_InviceGridView replaces it on every run
        /// before filling it.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Grid index of the invoice picked by the Edit, View or Delete handlers. -1 means no row;
        /// FillGV sets it back to -1 when loading fails. Delete and Edit read the row's colour and
        /// invoice number through it, and DELETE_Function removes the grid row at this index.
        /// </summary>
        public int intRow = -1;    
        public string ReportName = "";
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Result of the last search. FillGV fills it by ref and binds it as the grid's DataSource,
        /// and the totals row is summed from this table rather than from grid cells.
        /// </summary>
        private DataTable dt = new DataTable();
        private System.ComponentModel.IContainer components = null;

        #region Controls

        #region Form load

        /// <summary>
        /// Applies the theme and the user's rights to the controls, and logs start and end. It does
        /// not load the grid. Any exception is shown in a message box and written to the exception
        /// log, and the form stays open.
        /// </summary>
        private void frmmInvoiceAgencyOBDEZAList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);

                #region Set permissions
                // UserStatus gets the whole form together with Program.LstUserRights, so control
                // permissions are set before the user can press any button.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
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
        #endregion

        #region Filter Grid Cntrl
        /// <summary>
        /// Builds the search from the controls and runs it. An empty text box or an unselected list
        /// gives "" or 0, and an amount bound that is not given gives -1. Parse failures in the
        /// payment days, invoice number or amount boxes throw, and the catch at the end shows and
        /// logs the error, so no search runs.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {

                // A fresh object makes sure no value from the last search stays behind. For
                // example, CommFlag is only set when cmbComm is not "----All---", so without a new
                // object a previous "R" would survive.
                ObjInvoiceFilter = new Weldano.InvoiceFilter();   //new for each invoice

                if (txtCity.Text != "") { ObjInvoiceFilter.City = txtCity.Text.ToString(); } else { ObjInvoiceFilter.City = ""; }
                if (txtSuppCity.Text != "") { ObjInvoiceFilter.SuppCity = txtSuppCity.Text.ToString(); } else { ObjInvoiceFilter.SuppCity = ""; }

                // "User" is treated as the combo's placeholder text. Any other text reads Value
                // from the selected AmisysItem. If text is typed but no item is selected,
                // SelectedItem is null, reading Value throws, and the catch reports it.
                if (CmbUser.Text != "User") { ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value; }
                else { ObjInvoiceFilter.UserId = 0; }

                // A list counts as chosen only when it has both a nonzero SelId and non-empty
                // SelText. Otherwise the id and the name are both reset, so the filter never holds
                // a name without its id. The same rule applies to the customer, supplier, supplier
                // party and agent lists below.
                if (alstCustParty.SelId != 0 && alstCustParty.SelText != "") { ObjInvoiceFilter.PartyId = Convert.ToInt64(alstCustParty.SelId.ToString()); ObjInvoiceFilter.PartyName = alstCustParty.SelText.ToString(); }
                else { ObjInvoiceFilter.PartyId = 0; ObjInvoiceFilter.PartyName = ""; }

                if (alstCustomer.SelId != 0 && alstCustomer.SelText != "") { ObjInvoiceFilter.CustId = Convert.ToInt64(alstCustomer.SelId.ToString()); ObjInvoiceFilter.CustName = alstCustomer.SelText.ToString(); }
                else { ObjInvoiceFilter.CustId = 0; ObjInvoiceFilter.CustName = ""; }

                if (alstSupplier1.SelId != 0 && alstSupplier1.SelText != "") { ObjInvoiceFilter.SuppId = Convert.ToInt64(alstSupplier1.SelId.ToString()); ObjInvoiceFilter.SuppName = alstSupplier1.SelText.ToString(); }
                else { ObjInvoiceFilter.SuppId = 0; ObjInvoiceFilter.SuppName = ""; }

                if (alstSupplierParty.SelId != 0 && alstSupplierParty.SelText != "") { ObjInvoiceFilter.SuppPartyId = Convert.ToInt64(alstSupplierParty.SelId.ToString()); ObjInvoiceFilter.SuppPartyName = alstSupplierParty.SelText.ToString(); }
                else { ObjInvoiceFilter.SuppPartyId = 0; ObjInvoiceFilter.SuppPartyName = ""; }

                if (alstAgent.SelId != 0 && alstAgent.SelText != "") { ObjInvoiceFilter.AgentId = Convert.ToInt64(alstAgent.SelId.ToString()); ObjInvoiceFilter.AgentName = alstAgent.SelText.ToString(); }
                else { ObjInvoiceFilter.AgentId = 0; ObjInvoiceFilter.AgentName = ""; }

                // Both branches store the same text as the combo shows, including "--All--".
                if (cmbStation.Text.ToString() != "--All--") { ObjInvoiceFilter.StationType = cmbStation.Text.ToString(); } else { ObjInvoiceFilter.StationType = "--All--"; }
                // Two suffix codes, SR and AC, joined by a quote-comma-quote separator inside one
                // string.
                ObjInvoiceFilter.Suffix = "SR','AC";
                // strSDate and strEDate keep the period as yyyy-MM-dd text, while the filter
                // itself gets the DateTime values.
                strSDate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = amPeriod.FromDate;
                strEDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                DateTime dtToDate = amPeriod.ToDate;
                // With payment days set, the end date comes from the due-date picker rather than
                // the period. For example, a due date D with 30 days gives D minus 30 days. The
                // text "00" passes this test too and gives the due date itself, with no days taken
                // off. Text that is not a number makes int.Parse throw.
                if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() != "0")
                {
                    int PymtDays = int.Parse(txtPaymentDays.Text.ToString()); dtToDate = dtpDueDate.Value; dtToDate = dtToDate.AddDays(-PymtDays);    //Bill due days
                }

                ObjInvoiceFilter.ToDate = dtToDate;
                // DueDate always gets the picker value, whether or not payment days were entered.
                ObjInvoiceFilter.DueDate = dtpDueDate.Value;  //Payment Days

                string InvoiceNo;
                // The number typed in the box is parsed as a long and looked up through
                // GetInvoiceNumber, and the filter stores the returned string rather than the
                // typed text.
                if (txtInvoiceNo.Text.ToString() != "") { InvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(txtInvoiceNo.Text.ToString())); ObjInvoiceFilter.InvoiceNo = InvoiceNo; }
                else { InvoiceNo = ""; ObjInvoiceFilter.InvoiceNo = InvoiceNo; }

                if (txtCustRefNo.Text.Length > 0) { ObjInvoiceFilter.CustRefNo = txtCustRefNo.Text.ToString(); } else { ObjInvoiceFilter.CustRefNo = ""; }
                if (txtTransport.Text.Length > 0) { ObjInvoiceFilter.TransportName = txtTransport.Text.ToString(); } else { ObjInvoiceFilter.TransportName = ""; }
                if (txtLrNo.Text.Length > 0) { ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString(); } else { ObjInvoiceFilter.LRNo = ""; }

                // From amount. When both boxes are filled, a lone "." in either gives -1, and a
                // From larger than To stops the search. For example, From 500 with To 100 shows
                // the message and returns, so FillGV is not called. When only From is filled it is
                // parsed on its own, and when it is empty it gives -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".") { ObjInvoiceFilter.AmountFrom = -1; }
                    else
                    {
                        // When from exceeds to, a message is shown and the search does not run.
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
                else { if (txtAmountFrom.Text.Length > 0) { ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString()); } else { ObjInvoiceFilter.AmountFrom = -1; } }

                // To amount, with the same rules: -1 when empty or when a lone "." appears in a
                // filled pair. If only To is filled, it is parsed without any comparison.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".") { ObjInvoiceFilter.AmountTo = -1; }
                    else
                    {
                        // Mirrors the check above for AmountTo.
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
                else { if (txtAmountTo.Text.Length > 0) { ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString()); } else { ObjInvoiceFilter.AmountTo = -1; } }
                // "----All---" is the placeholder text for both the paid-type and commission
                // combos, and here it maps to an empty BillType.
                if (CmbPaidType.Text == "----All---") { ObjInvoiceFilter.BillType = ""; } else { ObjInvoiceFilter.BillType = CmbPaidType.Text.ToString(); }
                if (chkshowLastyer.Checked) { ObjInvoiceFilter.LastYearFlag = "T"; } else { ObjInvoiceFilter.LastYearFlag = "F"; }
                // DateWise gets the period control's month name and AmiMonthId gets its month id,
                // alongside the From and To dates set above.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;
                // "Rate" maps to "R" and any other choice except "----All---" maps to "Q". With
                // "----All---", CommFlag keeps the value a new InvoiceFilter starts with.
                if (cmbComm.Text != "----All---")
                {
                    if (cmbComm.Text == "Rate") { ObjInvoiceFilter.CommFlag = "R"; }
                    else { ObjInvoiceFilter.CommFlag = "Q"; }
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

        #region Calculate Total in Gridview
        /// <summary>
        /// Goes through every data row, derives DueDays, WithInDays and Flag, and sets row colours.
        /// It then writes column sums into the grid's last row, which the loop skips. It indexes
        /// columns by name, so the layout built in AddColumns must contain IM_BillAmt, RcvdAmt,
        /// IM_GrAmt, PendingAmt, IM_Date, IM_PymtDays, DueDays, WithInDays, IM_RcvdDate, IM_Year,
        /// IM_Id, IM_InvoiceNo and Flag.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {                
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (!(dataGridView1.Rows.Count - 1 == i))
                    {
                        // Each amount stays 0 when its cell is null or empty, so a missing
                        // received amount counts as nothing received.
                        double PendAmount = 0, InvAmount = 0, RcvAmount = 0, GrAmt = 0;

                        if (dataGridView1["IM_BillAmt", i].Value != null && dataGridView1["IM_BillAmt", i].Value.ToString() != "") { InvAmount = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString()); }
                        if (dataGridView1["RcvdAmt", i].Value != null && dataGridView1["RcvdAmt", i].Value.ToString() != "") { RcvAmount = Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString()); }
                        if (dataGridView1["IM_GrAmt", i].Value != null && dataGridView1["IM_GrAmt", i].Value.ToString() != "") { GrAmt = Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString()); }
                        if (dataGridView1["PendingAmt", i].Value != null && dataGridView1["PendingAmt", i].Value.ToString() != "") { PendAmount = Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString()); }

                        // DueDays is only written for invoices with money still pending. ts.Days
                        // counts whole days since the invoice date.
                        if (PendAmount != 0)
                        {
                            TimeSpan ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());

                            int DueDaysCal = 0;
                            // With the payment-days box checked, only days past the invoice's own
                            // payment term count, and otherwise the age in days is used. For
                            // example, an invoice 45 days old with a 30-day term gives 15, one 20
                            // days old gives 0, and with the box cleared the first gives 45.
                            if (chkWithPymtDays.Checked)
                            { if (ts.Days > int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString())) { DueDaysCal = ts.Days - int.Parse(dataGridView1["IM_PymtDays", i].Value.ToString()); } }
                            else
                            {
                                DueDaysCal = ts.Days;
                            }
                            dataGridView1["DueDays", i].Value = DueDaysCal.ToString();
                        }

                        // For a settled invoice (nothing pending, bill above 0), WithInDays is the
                        // fractional number of days from the invoice date to the received date. If
                        // no received date is stored, it counts up to now instead.
                        if (PendAmount == 0 && InvAmount > 0)
                        {
                            if (dataGridView1["IM_RcvdDate", i].Value != null && dataGridView1["IM_RcvdDate", i].Value.ToString() != "") { dataGridView1["WithInDays", i].Value = (Convert.ToDateTime(dataGridView1["IM_RcvdDate", i].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays; }
                            else { dataGridView1["WithInDays", i].Value = (DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays; }
                        }
                        // Rows from a year other than Program.CurrentYear get LightYellow cells.
                        // Delete and Edit test the back colour of cell 1 to refuse such rows, so
                        // that cell's colour serves as the marker and must stay LightYellow.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightYellow;
                        }

                        // Rows with a GR amount get dark blue on the first eight cells, except cell 1
                        // on rows from another year, which keeps its year colour, with white
                        // text so they stand out over the payment colour set below.
                        if (GrAmt > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear ? Color.LightYellow : Color.DarkBlue;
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

                        // Payment colour goes on the row's default style. Colours set earlier on
                        // single cells take precedence over it, so the yellow and dark blue cells
                        // keep theirs. For example, with a bill of 1000: 1000 received gives
                        // LightGreen and "C", 400 gives SkyBlue and "I", and 0 gives Pink and "I".
                        // A bill of 0 with nothing received also counts as "C".
                        if (RcvAmount >= InvAmount)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (RcvAmount > 0 && RcvAmount != InvAmount) { dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.SkyBlue; dataGridView1["Flag", i].Value = "I"; }
                        else if (RcvAmount == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.Pink; dataGridView1["Flag", i].Value = "I";
                        }
                    }
                }
                //extra ro calculation
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "") { dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", ""); }
                // Totals come from dt.Compute over the whole bound table. When the table has no
                // rows, Sum returns DBNull, whose text is empty, so the cell is left unset. The
                // target row is the grid's last row, which the loop above never touched.
                if (dt.Compute("Sum(IM_PackingCharges)", "") != null && dt.Compute("Sum(IM_PackingCharges)", "").ToString() != "") { dataGridView1["IM_PackingCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_PackingCharges)", ""); }
                if (dt.Compute("Sum(IM_DeliveryCharges)", "") != null && dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "") { dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", ""); }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "") { dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", ""); }
                if (dt.Compute("Sum(RcvdAmt)", "") != null && dt.Compute("Sum(RcvdAmt)", "").ToString() != "") { dataGridView1["RcvdAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmt)", ""); }
                if (dt.Compute("Sum(IM_GrAmt)", "") != null && dt.Compute("Sum(IM_GrAmt)", "").ToString() != "") { dataGridView1["IM_GrAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GrAmt)", ""); }
                if (dt.Compute("Sum(IM_DeliveryCharges)", "") != null && dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "") { dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", ""); }
                
                dataGridView1.Focus();
                // Styling the last row depends on the grid having at least one row. The new-row
                // placeholder supplies one when AddColumns has allowed adding rows.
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

        #region Cntrl Click
        #region Delete
        /// <summary>
        /// Picks one invoice, refuses other-year rows and rows that Validate_AgencyInvoice flags,
        /// asks for confirmation, and only then calls DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
           
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                int selCount = 0;
                // When CurrentRowFlag is "T", the choice comes from checked rows:
                // Get_Selected_Invoices returns the count and the id by ref. Otherwise the current
                // row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selCount, ref GvId);
                    // Exactly one checked row is required. For zero or several, every cell in
                    // column 0 is set back to 0 and the current cell moves to that column.
                    if (selCount > 1 || selCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++) { dataGridView1[0, i].Value = 0; }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    // The last row holds the totals, so choosing it returns without doing
                    // anything. Any other row sets intRow and reads GvId from IM_Id.
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))  { intRow = dataGridView1.CurrentRow.Index; GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString()); } else return;
                }

                // Colours are compared through their ToString text. LightYellow in cell 1 is the
                // other-year mark set by Set_Color_CalculateTotal.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString()) { MessageBox.Show("You can not delete this Record."); return; }

                // A true result blocks the delete. It is shown as a warning and written to the
                // log.
                bool Status = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (Status) 
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                string Caption = "";
                Caption = "Are You sure want to delete This Invoice No : " + InvNo + " Record";
                
                // Only Yes calls DELETE_Function. No, or closing the box, leaves the record and
                // the grid as they are.
                switch (MessageBox.Show(Caption, "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes: DELETE_Function();
                        break;
                    case DialogResult.No:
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

        #region Edit 
        /// <summary>
        /// Applies the same selection, other-year and Validate_AgencyInvoice checks as Delete. It
        /// then opens frmmInvoiceAgencyOBDEZANew in edit mode with the chosen id.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                int  selCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selCount, ref GvId);
                    if (selCount > 1 || selCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++) { dataGridView1[0, i].Value = 0; } 
                        // The current cell moves to column 0 of the current row. If there is no
                        // current row this throws, and the catch reports it.
                        dataGridView1.Focus(); dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }                    
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)) { intRow = dataGridView1.CurrentRow.Index; GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString()); } else return;
                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString()) { MessageBox.Show("You can not edit this Record."); return; }
                bool Status = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (Status) { LogMessage = "Sorry... This Record Can Not Be Edited."; MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); Program.oGlobal.objLog.WriteLog(LogMessage); return; }

                string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);

                // SaveFlag "Edit" and GvEditId are set only on this path; View sets neither. The
                // new form shares this form's MDI parent.
                frmmInvoiceAgencyOBDEZANew ObjfrmTC = new frmmInvoiceAgencyOBDEZANew();
                ObjfrmTC.SaveFlag = "Edit";
                ObjfrmTC.Flag = "N";
                ObjfrmTC.ItemId = Convert.ToInt64(GvId.ToString());
                ObjfrmTC.GvEditId = Convert.ToInt64(GvId.ToString());
                ObjfrmTC.MdiParent = this.MdiParent; ObjfrmTC.Show();
                // Show comes before Fill_ControlsWithData, so the data is loaded after the new
                // form's Load handler has run.
                ObjfrmTC.Fill_ControlsWithData(GvId);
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

        #region View
        /// <summary>
        /// Uses the same one-invoice selection as Edit but skips the other-year and
        /// Validate_AgencyInvoice checks. It opens the same form with SaveFlag "View" and no
        /// GvEditId. Only the end of the handler is logged.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int selCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref selCount, ref GvId);
                    if (selCount > 1 || selCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++) { dataGridView1[0, i].Value = 0; }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }                    
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) return;
                    if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)) { intRow = dataGridView1.CurrentRow.Index; GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString()); } else return;
                }

                frmmInvoiceAgencyOBDEZANew ObjfrmTC = new frmmInvoiceAgencyOBDEZANew();
                ObjfrmTC.SaveFlag = "View";
                ObjfrmTC.Flag = "N";
                ObjfrmTC.ItemId = Convert.ToInt64(GvId.ToString());
                ObjfrmTC.MdiParent = this.MdiParent; ObjfrmTC.Show(); ObjfrmTC.Fill_ControlsWithData(GvId);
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
        
        #endregion
        #endregion

        #region Functions
        /// <summary>
        /// Rebuilds the grid's columns from the stored layout "DBInvoiceAgencyList", which must
        /// define the named columns read during colouring and totals. With AutoGenerateColumns off,
        /// binding dt fills only those layout columns.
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
                // Adding rows stays on so the grid keeps a trailing row. Set_Color_CalculateTotal
                // uses that row for the totals, and the handlers treat it as not choosable.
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
        /// Copies the list selections and the station text into the caller's filter. Unlike
        /// Fill_InviceGridView, it makes no zero or empty checks, so ids and texts are stored as
        /// the controls hold them.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Fill Grid
        /// <summary>
        /// Loads the search result into dt, binds it, then colours and totals the grid. The
        /// colouring must come after binding because it reads the grid cells.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                string dtCriteriVal = cmbDate.Text;
                // The sort order comes from the OrderFlag key in the InvoiceAgencyList section of
                // the company INI file. "EntNo" is given as the last argument of the read.
                ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");

                // The date combo's text goes to the data layer as the date criterion together with
                // the code "IC", and dt is filled through the ref argument.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common(ObjInvoiceFilter, dtCriteriVal, "IC", ref dt);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                
                Set_Color_CalculateTotal();        
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // On failure, the picked id and row are reset so the buttons do not act on a row
                // from before the failed load.
                GvId = 0; intRow = -1;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Delete + Edit

        /// <summary>
        /// Deletes invoice GvId through the data layer, confirms to the user, removes grid row
        /// intRow, and then reruns the current search. The rerun rebuilds the rows, colours and
        /// totals from fresh data.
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
                // GvId is cleared right after the row is removed, so a later failure cannot delete
                // the same id again through this field.
                dataGridView1.Rows.RemoveAt(intRow); GvId = 0;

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
        #endregion
    }
}
