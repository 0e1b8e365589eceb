/*
 * Loads invoices into a grid as commission rows and lets the user narrow them by period, customer
 * or customer party, supplier or supplier party, agent, invoice number and LR number. The user can
 * then mark rows, print the marked ones as a report, and create or delete commission entries.
 * Every filter control leads to Fill_InviceGridView, which copies the control values into the
 * shared ObjInvoiceFilter and passes it to FillGV. FillGV writes one row per invoice by fixed
 * column index, colours each row by payment state, adds a totals row, then runs FiiGV_ByBills and
 * Calculate_BillTotal. The radio buttons filter the loaded rows again by row colour through
 * FillGV_ByRadioButton, without a new query. Column 0 holds each row's selection mark (1 or 0),
 * and the last grid row is always the totals row, which every loop skips by stopping at Rows.Count
 * - 1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using ABM_6.Reports.Master;
using ABM6_Account;
using ABM6_Challan;

using ABM6_Invoice.Defination;
using ABM6_reference;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmCommission : Form
    {
        /// <summary>
        /// Holds the text of the last caught exception. Every catch block in the form rebuilds it
        /// from the type name, method name, message and source, then shows it in a message box and
        /// writes it to the exception log.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// The single check box column object that AddColumn inserts first, which makes it column
        /// 0, the selection mark that CellClick, select-all, print and generate all read. A column
        /// object can belong to a grid only once, so AddColumn must run only once per form
        /// instance.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Filter object reused for every refresh. Fill_InviceGridView reassigns each field it uses
        /// on every call, so a choice cleared in the form does not linger from the previous query.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Report data layer built once with the company and global objects. btnPrint_Click uses it
        /// to store the marked rows for the report viewer.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Builds only the designer controls. Columns, combo items, the date range and the first
        /// load all wait for frmCommission_Load.
        /// </summary>
        public frmCommission()
        {
            InitializeComponent();
        }

        #region Own Function

        /// <summary>
        /// Prepares the grid columns once, before any fill. The mark column goes in first so it
        /// sits at index 0, then the named layout "CommissionALL" is applied and a Clear column is
        /// appended. FillGV writes by fixed index up to column 46, so any change to the named
        /// layout shifts every index used in this form.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("CommissionALL", ref dataGridView1);
                // The Clear column comes after the named layout, so its index depends on how many
                // columns that layout adds.
                dataGridView1.Columns.Add("Clear", "Clear");
                // FillGV writes the paid status ("C" or "I") into column 46 and FiiGV_ByBills
                // reads it back, so this column must exist; it is also made visible. If the layout
                // has fewer than 47 columns, this indexer throws and the catch reports it.
                dataGridView1.Columns[46].Visible = true;
            }
            catch (Exception ex)
            {
                // On a failure the message is shown and logged, and the grid keeps whatever
                // columns were added before the throw.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Sets up the form in a fixed order: theme, cancel button, columns, combo items, date
        /// range, then the grid fill and the radio colours. The columns must exist before any combo
        /// item is selected, because selecting an item raises handlers that fill the grid.
        /// </summary>
        private void frmCommission_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme.ApplyTheme(this);
                // Binding CancelButton to btnCancel lets the Escape key close the form through
                // btnCancel_Click.
                this.CancelButton = btnCancel;

                // Must come before the combo selections below, because
                // cmbPaidType_SelectedIndexChanged already fills the grid by column index.
                AddColumn();

                // These exact strings are compared in FiiGV_ByBills ("--- All ---", "Paid Bills",
                // "UnPaid Bills"), so renaming an item changes which filter branch runs.
                cmbPaidType.Items.Add("--- All ---");
                cmbPaidType.Items.Add("Paid Bills");
                cmbPaidType.Items.Add("UnPaid Bills");
                // On a DropDownList combo, setting Text to an existing item selects it and raises
                // SelectedIndexChanged. So cmbPaidType_SelectedIndexChanged runs a first fill
                // here, with the designer's period, before the date range below is set.
                cmbPaidType.Text = cmbPaidType.Items[0].ToString();


                // cmbAccountType_SelectedIndexChanged and cmbSupplier_SelectedIndexChanged compare
                // against these literal item texts to decide which pickers to show.
                cmbAccountType.Items.Add("CustomerMain");
                cmbAccountType.Items.Add("Customer");

                cmbSupplier.Items.Add("Supplier Main");
                cmbSupplier.Items.Add("Supplier");

                // Selecting CustomerMain and Supplier Main raises both SelectedIndexChanged
                // handlers. They show the customer-party and supplier-party pickers and hide the
                // plain customer and supplier pickers together with their labels.
                cmbAccountType.Text = cmbAccountType.Items[0].ToString();
                cmbSupplier.Text = cmbSupplier.Items[0].ToString();

                // Switching to DATEWISE also decides which heading branch btnPrint_Click uses for
                // the report.
                amPeriod.Period = "DATEWISE";
                String strMonthNumber = DateTime.Now.Month.ToString();
                String selecteyear = DateTime.Now.Year.ToString();
                // This string is parsed day first, whatever the current culture.
                String GetSdate = "01/" + strMonthNumber + "/" + selecteyear;
                // For month 7 the string is "01/7/" followed by the four-digit year. The single
                // "M" in the pattern also accepts two-digit months such as 11, and
                // InvariantCulture makes "/" a literal slash.
                amPeriod.FromDate = DateTime.ParseExact(GetSdate, "dd/M/yyyy", CultureInfo.InvariantCulture);
                // The range runs from the first day of the current month up to the present moment,
                // including the time of day.
                amPeriod.ToDate = DateTime.Now;

                // This second fill uses the month-to-date range and replaces the rows loaded by
                // the fill that cmbPaidType raised.
                Fill_InviceGridView();
                amPeriod.Focus();

                // These colours are the same ones that FillGV, FillGV_Old and btngenerateBill
                // paint on rows, and that FillGV_ByRadioButton compares against. Each button's
                // colour therefore matches the rows it shows.
                rdpaid.BackColor = Color.LightGreen;
                rdUnpaid.BackColor = Color.LightPink;
                rdHalfpaid.BackColor = Color.LightBlue;
                rdgeneomm.BackColor = Color.YellowGreen;
                rdrcvdcomm.BackColor = Color.GreenYellow;
                rbHalfrcvd.BackColor = Color.LightSkyBlue;
                rdall.BackColor = Program.FormBackColor;

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Turns the current control values into ObjInvoiceFilter fields and then calls FillGV,
        /// which runs the query and rebuilds the grid. The filter, the Enter key, the paid combo
        /// and every picker selection all come through here.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // A choice counts only when both SelId and SelText are set; an id with blank text,
                // or text with id 0, is treated as no choice and resets the id to 0.
                if (alstCustParty.SelId != 0 && alstCustParty.SelText != "")
                {
                    // A party choice zeroes CustId, but the customer block below runs afterwards
                    // and zeroes PartyId. So if both hold a value, the customer wins. Trace: party
                    // 5 and customer 9 give PartyId 5 and CustId 0 after this block, then CustId 9
                    // and PartyId 0 after the next. The account-type combo clears the hidden
                    // picker, so normally only one is set.
                    ObjInvoiceFilter.PartyId = Convert.ToInt64(alstCustParty.SelId.ToString());
                    ObjInvoiceFilter.PartyName = alstCustParty.SelText.ToString();
                    ObjInvoiceFilter.CustId = 0;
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
                    ObjInvoiceFilter.PartyId = 0;
                }
                else
                {
                    ObjInvoiceFilter.CustId = 0;
                    ObjInvoiceFilter.CustName = "";
                }
                // The raw combo text is sent with the query, and FiiGV_ByBills later filters the
                // loaded rows by the same text.
                ObjInvoiceFilter.PaidType = cmbPaidType.Text.ToString();

                if (alstSupplier1.SelId != 0 && alstSupplier1.SelText != "")
                {
                    // The supplier pair follows the same order as the customer pair. The
                    // supplier-party block runs second, so if both are set, SuppPartyId is kept
                    // and SuppId is reset to 0.
                    ObjInvoiceFilter.SuppId = Convert.ToInt64(alstSupplier1.SelId.ToString());
                    ObjInvoiceFilter.SuppName = alstSupplier1.SelText.ToString();
                    ObjInvoiceFilter.SuppPartyId = 0;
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
                    ObjInvoiceFilter.SuppId = 0;
                }
                else
                {
                    ObjInvoiceFilter.SuppPartyId = 0;
                    ObjInvoiceFilter.SuppPartyName = "";
                }
                // The agent choice does not depend on the customer or supplier choices and can be
                // combined with either.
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

                // Station type is set to the literal "--All--" on every call; no control on this
                // form changes it.
                ObjInvoiceFilter.StationType = "--All--";

                string invNo;
                // The query range is whatever FromDate and ToDate the period control reports at
                // the moment of the call.
                ObjInvoiceFilter.FromDate = amPeriod.FromDate;
                ObjInvoiceFilter.ToDate = amPeriod.ToDate;
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    // The box takes a numeric id, which GetInvoiceNumber converts into the
                    // invoice-number string sent with the filter. Text that is not a whole number
                    // makes long.Parse throw. The catch then shows the message, FillGV is never
                    // called, and the grid keeps its previous rows.
                    invNo = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(txtInvoiceNo.Text.ToString()));
                    ObjInvoiceFilter.InvoiceNo = invNo;
                }
                else
                {
                    invNo = "";
                    ObjInvoiceFilter.InvoiceNo = invNo;
                }
                if (txtLrNo.Text.ToString() != "")
                {

                    // The LR number is passed exactly as typed, with no trimming; an empty box
                    // sends an empty string.
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();

                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                // Both amount bounds are set to -1 on every call; no control on this form sets
                // them.
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;


                // FillGV rebuilds the whole grid, so marks and any radio-button filtering applied
                // before this call are gone afterwards.
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the grid from ReadAllInvoice_AgencyListNewForComm with the "IC" argument, using a
        /// different column layout from FillGV. Paid state goes to column 49, commission state to
        /// column 50, and the bill and charges sit two columns left of FillGV's positions. It also
        /// colours rows whose commission was generated or received, then checks ALL and adds the
        /// totals row.
        /// </summary>
        public void FillGV_Old(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {

                dataGridView1.Rows.Clear();

                List<Invoice> ObjInvList = new List<Invoice>();

                ObjInvList = Program.ObjInvoiceDL.ReadAllInvoice_AgencyListNewForComm(ObjInvoiceFilter, "InvoiceDate", "IC");
                for (int i = 0; i < ObjInvList.Count; i++)
                {

                    dataGridView1.Rows.Add();
                    double TotalAmount = 0;
                    double agentCommPer = 0;
                    double TotalAmountAG = 0;
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = (i + 1);
                    dataGridView1[2, i].Value = ObjInvList[i].Id__IM_Id.ToString();
                    dataGridView1[3, i].Value = ObjInvList[i].InvoiceNumber__IM_InvoiceNo.ToString();
                    dataGridView1[4, i].Value = ObjInvList[i].Date__IM_Date.ToShortDateString();
                    dataGridView1[5, i].Value = ObjInvList[i].LRNo__IM_LRNo.ToString();
                    dataGridView1[6, i].Value = ObjInvList[i].LRDate__IM_LRDate.ToShortDateString();
                    dataGridView1[7, i].Value = ObjInvList[i].PartyNameCustomer.ToString();

                    dataGridView1[8, i].Value = ObjInvList[i].PartyId__IM_CPartyId.ToString();
                    dataGridView1[9, i].Value = ObjInvList[i].CustName.ToString();
                    dataGridView1[10, i].Value = ObjInvList[i].CustomerId__IM_CustId.ToString();
                    dataGridView1[11, i].Value = ObjInvList[i].PartyNameSupplier.ToString();

                    dataGridView1[12, i].Value = ObjInvList[i].SuppPartyId__IM_SPartyId.ToString();
                    dataGridView1[13, i].Value = ObjInvList[i].SuppName.ToString();
                    dataGridView1[14, i].Value = ObjInvList[i].SuppId__IM_SuppId.ToString();
                    dataGridView1[15, i].Value = ObjInvList[i].CustRefNo__IM_CustRefNo.ToString();

                    dataGridView1[16, i].Value = ObjInvList[i].RecordId__IM_RecId.ToString();
                    dataGridView1[17, i].Value = ObjInvList[i].AgentName.ToString();
                    dataGridView1[18, i].Value = ObjInvList[i].AgentId__IM_AgentId.ToString();

                    // A bill counts as paid ("C", light green) when the whole amount is received
                    // or the bill is marked "Cash". A positive part payment is "I" in light blue,
                    // and nothing received is "I" in pink. Example: bill 1000 with 400 received
                    // gives "I" and light blue. A negative received amount on a credit bill
                    // matches no branch, so the row stays uncoloured and column 49 stays empty.
                    if (ObjInvList[i].ReceivedAmount == ObjInvList[i].BillAmt__IM_BillAmt || ObjInvList[i].CashCredit__IM_CashCredit == "Cash")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1[49, i].Value = "C";
                    }
                    else if (ObjInvList[i].ReceivedAmount > 0 && ObjInvList[i].ReceivedAmount != ObjInvList[i].BillAmt__IM_BillAmt)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        dataGridView1[49, i].Value = "I";
                    }
                    else if (ObjInvList[i].ReceivedAmount == 0)
                    {
                        dataGridView1[49, i].Value = "I";
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    dataGridView1[22, i].Value = ObjInvList[i].BillAmt__IM_BillAmt.ToString();

                    dataGridView1[26, i].Value = ObjInvList[i].Chrg1Amt__IM_Chrg1Amt.ToString();
                    dataGridView1[27, i].Value = ObjInvList[i].Chrg8Amt__IM_Chrg8Amt.ToString();

                    dataGridView1[28, i].Value = ObjInvList[i].Chrg2Amt__IM_Chrg2Amt.ToString();
                    dataGridView1[29, i].Value = ObjInvList[i].Chrg3Amt__IM_Chrg3Amt.ToString();
                    dataGridView1[30, i].Value = ObjInvList[i].Chrg4Amt__IM_Chrg4Amt.ToString();
                    dataGridView1[31, i].Value = ObjInvList[i].Chrg5Amt__IM_Chrg5Amt.ToString();
                    dataGridView1[32, i].Value = ObjInvList[i].Chrg6Amt__IM_Chrg6Amt.ToString();
                    dataGridView1[33, i].Value = ObjInvList[i].Chrg7Amt__IM_Chrg7Amt.ToString();

                    dataGridView1[34, i].Value = ObjInvList[i].Chrg1Amt__IM_Chrg1Amt.ToString();
                    dataGridView1[35, i].Value = ObjInvList[i].Chrg8Amt__IM_Chrg8Amt.ToString();

                    dataGridView1[38, i].Value = ObjInvList[i].NetAmt__IM_NetAmt.ToString();
                    if (ObjInvList[i].NetAmt__IM_NetAmt > 0)
                    {
                        TotalAmount = Convert.ToDouble(ObjInvList[i].NetAmt__IM_NetAmt.ToString());
                    }
                    dataGridView1[39, i].Value = ObjInvList[i].CommPer__IM_CommPer.ToString();
                    if (ObjInvList[i].CommPer__IM_CommPer > 0)
                    {
                        agentCommPer = Convert.ToDouble(ObjInvList[i].CommPer__IM_CommPer.ToString());
                    }
                    // Commission is net amount times the percentage over 100, and a net amount or
                    // percentage at or below zero counts as 0. Example: net 5000 at 2.5 gives 125.
                    dataGridView1[40, i].Value = (TotalAmount * agentCommPer) / 100;
                    dataGridView1[41, i].Value = ObjInvList[i].RcvdCommAmount.ToString();
                    dataGridView1[44, i].Value = ObjInvList[i].AgentCommPer__IM_AgentCommPer.ToString();
                    if (ObjInvList[i].AgentCommPer__IM_AgentCommPer > 0)
                    {
                        TotalAmountAG = Convert.ToDouble(ObjInvList[i].AgentCommPer__IM_AgentCommPer.ToString());
                    }
                    // The agent share uses the same net amount with the agent percentage: net 5000
                    // at 1 gives 50.
                    dataGridView1[45, i].Value = (TotalAmount * TotalAmountAG) / 100;
                    // A positive reference id marks the commission as generated: "T" and
                    // yellow-green, replacing the paid colour set above. Otherwise the flag is "F"
                    // and the paid colour stays.
                    if (ObjInvList[i].RefId__IM_RefId > 0)
                    {
                        dataGridView1[50, i].Value = "T";
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.YellowGreen;
                    }
                    else
                    {
                        dataGridView1[50, i].Value = "F";
                    }
                    // For generated rows, received commission exactly equal to column 40 turns the
                    // row green-yellow with "C". Any other positive amount, smaller or larger,
                    // gives light sky blue with "P". Zero received keeps "T" and yellow-green.
                    if (ObjInvList[i].RefId__IM_RefId > 0)
                    {
                        double Amount = Convert.ToDouble(dataGridView1[40, i].Value.ToString());
                        if (ObjInvList[i].RcvdCommAmount == Amount)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.GreenYellow;
                            dataGridView1[50, i].Value = "C";
                        }
                        else if (ObjInvList[i].RcvdCommAmount > 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSkyBlue;
                            dataGridView1[50, i].Value = "P";
                        }
                    }
                }
                // Setting Checked in code does not raise rdall_Click, so no radio filtering runs
                // here. The row added next becomes the totals row.
                rdall.Checked = true;
                dataGridView1.Rows.Add();
                Calculate_BillTotal();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers the visible data rows, resets their marks, and writes column sums into the
        /// last row. Example: with four grid rows, row is 4, so the loop covers rows 0 to 2 and row
        /// 3 receives the totals. If row 1 is hidden, rows 0 and 2 are numbered 1 and 2 and only
        /// they are summed. At least the totals row must exist; FillGV and FillGV_Old always add it
        /// before calling here.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int row;

                row = dataGridView1.Rows.Count;
                double Total1 = 0;
                double Total2 = 0;
                double Total3 = 0;

                double Total4 = 0;
                double Total5 = 0;
                double Total6 = 0;
                double Total7 = 0;
                double Total8 = 0;
                double Total9 = 0;
                double Total10 = 0;
                double Total11 = 0;
                double Total12 = 0;
                double Total13 = 0;
                double Total15 = 0;
                double Total16 = 0;

                int row2 = 0;
                // Stops before the last row, which is the totals row being refilled.
                for (int i = 0; i < row - 1; i++)
                {
                    // Hidden rows are left out of both the numbering and the sums, and they keep
                    // their old number and mark.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Every visible row's mark is reset to 0, so a refill, a radio filter or a
                        // delete clears the user's selection of visible rows.
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = (row2 + 1);
                        // Each sum skips null cells, so columns never written give a total of 0. A
                        // non-null value that does not parse as a double in the current culture
                        // throws. The catch then reports it, and the totals row is left as it was.
                        if (dataGridView1[24, i].Value != null)
                        {
                            Total1 = Total1 + double.Parse(dataGridView1[24, i].Value.ToString());
                        }
                        if (dataGridView1[28, i].Value != null)
                        {
                            Total4 = Total4 + double.Parse(dataGridView1[28, i].Value.ToString());

                        }
                        if (dataGridView1[29, i].Value != null)
                        {
                            Total5 = Total5 + double.Parse(dataGridView1[29, i].Value.ToString());

                        }
                        if (dataGridView1[30, i].Value != null)
                        {
                            Total6 = Total6 + double.Parse(dataGridView1[30, i].Value.ToString());

                        }
                        if (dataGridView1[31, i].Value != null)
                        {
                            Total7 = Total7 + double.Parse(dataGridView1[31, i].Value.ToString());

                        }
                        if (dataGridView1[32, i].Value != null)
                        {
                            Total8 = Total8 + double.Parse(dataGridView1[32, i].Value.ToString());

                        }
                        if (dataGridView1[33, i].Value != null)
                        {
                            Total9 = Total9 + double.Parse(dataGridView1[33, i].Value.ToString());

                        }
                        if (dataGridView1[34, i].Value != null)
                        {
                            Total2 = Total2 + double.Parse(dataGridView1[34, i].Value.ToString());

                        }
                        if (dataGridView1[35, i].Value != null)
                        {
                            Total3 = Total3 + double.Parse(dataGridView1[35, i].Value.ToString());

                        }
                        if (dataGridView1[38, i].Value != null)
                        {
                            Total10 = Total10 + double.Parse(dataGridView1[38, i].Value.ToString());
                        }
                        if (dataGridView1[39, i].Value != null)
                        {
                            Total11 = Total11 + double.Parse(dataGridView1[39, i].Value.ToString());
                        }
                        if (dataGridView1[40, i].Value != null)
                        {
                            Total12 = Total12 + double.Parse(dataGridView1[40, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null)
                        {
                            Total15 = Total15 + double.Parse(dataGridView1[42, i].Value.ToString());
                        }

                        if (dataGridView1[44, i].Value != null)
                        {
                            Total13 = Total13 + double.Parse(dataGridView1[44, i].Value.ToString());
                        }
                        row2++;
                    }
                }

                // The label goes in the date column, column 4, of the totals row.
                dataGridView1[4, row - 1].Value = "Total";

                dataGridView1[24, row - 1].Value = Total1.ToString();
                dataGridView1[28, row - 1].Value = Total4.ToString();
                dataGridView1[29, row - 1].Value = Total5.ToString();
                dataGridView1[30, row - 1].Value = Total6.ToString();
                dataGridView1[31, row - 1].Value = Total7.ToString();
                dataGridView1[32, row - 1].Value = Total8.ToString();
                dataGridView1[33, row - 1].Value = Total9.ToString();
                // The sums of columns 34 and 35 are each written twice, into 26 and 27 as well as
                // into 34 and 35; columns 26 and 27 are not summed themselves.
                dataGridView1[26, row - 1].Value = Total2.ToString();
                dataGridView1[27, row - 1].Value = Total3.ToString();
                dataGridView1[34, row - 1].Value = Total2.ToString();
                dataGridView1[35, row - 1].Value = Total3.ToString();
                dataGridView1[38, row - 1].Value = Total10.ToString();
                dataGridView1[39, row - 1].Value = Total11.ToString();
                dataGridView1[40, row - 1].Value = Total12.ToString();
                dataGridView1[42, row - 1].Value = Total15.ToString();
                dataGridView1[44, row - 1].Value = Total13.ToString();
                // The totals row takes the program-wide last-row colours. FillGV_ByRadioButton
                // stops before this row, so its colour never takes part in radio filtering.
                dataGridView1.Rows[row - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // With no new-row placeholder, the totals row stays last. A placeholder would add
                // one to Rows.Count, and every Count - 1 loop would then treat the placeholder as
                // the totals row.
                dataGridView1.AllowUserToAddRows = false;
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region Event
        /// <summary>
        /// Runs each time the form becomes active. It reapplies the theme and rebuilds the context
        /// menu so that it points at this form's generate, delete and print handlers.
        /// </summary>
        private void frmCommission_Activated(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                // The menu strip belongs to the global object and may be shared. Clearing it first
                // drops items added elsewhere and keeps this form's three entries from piling up
                // on each activation.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission Bill", null, btngenerateBill_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete Commission Bill", global::ABM_6.Properties.Resources.Delete, btnDelete_Click);

                Program.oGlobal.CMenuStrip.Items.Add("&Print", global::ABM_6.Properties.Resources.Print, btnPrint_Click);

                // Right-clicking in the grid then offers the same three actions as the footer
                // buttons.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Key 27 is Escape and 13 is Enter. Escape only re-binds CancelButton, which Load already
        /// set. Enter re-runs the full filtered load from whatever values the controls hold.
        /// </summary>
        private void frmCommission_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closing raises FormClosed, where the global selections are reset and a fresh form
        /// instance is stored.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A period change does not reload anything; the new dates take effect on the next call to
        /// Fill_InviceGridView.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {

        }

        #endregion

        /// <summary>
        /// Sends the visible, marked rows to the Commision.rpt report. It clears this machine's
        /// earlier report rows, maps each row's cells into an rpt_invoice, stores the list through
        /// ObjLedgerDL and opens the viewer with the machine id. With nothing marked it shows "No
        /// Record Found" instead.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {

                int NoOFDelete;
                // Report rows are keyed by MacId. Removing this machine's earlier rows first means
                // the report shows only what this click saves.
                NoOFDelete = Program.ObjInvoiceDL.Delete_rpt_invoice(Program.oGlobal.MacId);


                List<rpt_invoice> ObjInvList = new List<rpt_invoice>();
                rpt_invoice rpt_Invoice;

                int rows;
                rows = dataGridView1.Rows.Count;
                int k = 0;
                // The Count - 1 bound leaves out the totals row.
                for (int i = 0; i < rows - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {



                        // The mark is compared as text, so only a value of 1 selects the row.
                        // Calculate_BillTotal sets every visible mark to 0 and CellClick toggles
                        // it, so visible rows normally hold a mark here.
                        if (dataGridView1[0, i].Value.ToString() == "1")
                        {
                            rpt_Invoice = new rpt_invoice();
                            rpt_Invoice.Id__IM_Id = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            // Column indexes follow FillGV's layout: invoice number at 6, LR
                            // number and date at 7 and 8, customer party and customer at 9 to 12,
                            // supplier party and supplier at 13 to 16, agent at 19 and 20, bill at
                            // 24.
                            rpt_Invoice.InvoiceNumber__IM_InvoiceNo = dataGridView1[6, i].Value.ToString();
                            // The date text was written by FillGV with ToShortDateString in the
                            // current culture. Convert.ToDateTime reads it back with the same
                            // culture, so the culture must not change between fill and print.
                            rpt_Invoice.Date__IM_Date = Convert.ToDateTime(dataGridView1[4, i].Value.ToString());
                            rpt_Invoice.LRNo__IM_LRNo = dataGridView1[7, i].Value.ToString();
                            rpt_Invoice.LRDate__IM_LRDate = Convert.ToDateTime(dataGridView1[8, i].Value.ToString());
                            rpt_Invoice.PartyName__IM_CPartyName = dataGridView1[9, i].Value.ToString();
                            // Ids stored as text are parsed into 32-bit integers here; a value
                            // above Int32.MaxValue throws OverflowException and the whole print
                            // stops in the catch.
                            rpt_Invoice.PartyId__IM_CPartyId = Convert.ToInt32(dataGridView1[10, i].Value.ToString());
                            rpt_Invoice.CustomerName__IM_CustName = dataGridView1[11, i].Value.ToString();
                            rpt_Invoice.CustomerId__IM_CustId = Convert.ToInt32(dataGridView1[12, i].Value.ToString());
                            rpt_Invoice.SuppPartyName__IM_SPartyName = dataGridView1[13, i].Value.ToString();
                            rpt_Invoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dataGridView1[14, i].Value.ToString());
                            rpt_Invoice.SuppName__IM_SuppName = dataGridView1[15, i].Value.ToString();
                            rpt_Invoice.SuppId__IM_SuppId = Convert.ToInt32(dataGridView1[16, i].Value.ToString());
                            rpt_Invoice.AgentName__IM_AgentName = dataGridView1[19, i].Value.ToString();
                            rpt_Invoice.AgentId__IM_AgentId = Convert.ToInt32(dataGridView1[20, i].Value.ToString());
                            rpt_Invoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[24, i].Value.ToString());

                            // Columns 36 and 37 repeat the first and eighth charges, and columns
                            // 30 to 35 hold charges 2 to 7, as FillGV wrote them.
                            rpt_Invoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dataGridView1[36, i].Value.ToString());
                            rpt_Invoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dataGridView1[37, i].Value.ToString());

                            rpt_Invoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dataGridView1[30, i].Value.ToString());
                            rpt_Invoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dataGridView1[31, i].Value.ToString());
                            rpt_Invoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                            rpt_Invoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                            rpt_Invoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                            rpt_Invoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                            // Column 40 is the first plus eighth charge that FillGV used as the
                            // commission base. Columns 42 and 44 are the computed commission and
                            // agent share, stored as TotalAmt01 and TotalAmt02.
                            rpt_Invoice.NetAmt__IM_NetAmt = Convert.ToDouble(dataGridView1[40, i].Value.ToString());

                            rpt_Invoice.CommPer__IM_CommPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                            rpt_Invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[42, i].Value.ToString());

                            rpt_Invoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dataGridView1[43, i].Value.ToString());
                            rpt_Invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[44, i].Value.ToString());
                            rpt_Invoice.MacId__IM_MacId = Program.oGlobal.MacId;
                            // DATEWISE gives " From : " and "  -  To : " around the two short
                            // dates. In other modes the month name is used, and the all-months
                            // entry becomes " Year : " plus the company's current year.
                            if (amPeriod.Period.ToString() == "DATEWISE")
                            {
                                rpt_Invoice.Extra1__IT_Extra1 = " From : " + amPeriod.FromDate.ToShortDateString() + "  -  To : " + amPeriod.ToDate.ToShortDateString();
                            }
                            else
                            {
                                String PeriodName = "";
                                if (amPeriod.MonthName.ToString() == "-------All-------")
                                {
                                    PeriodName = " Year : " + Program.MyCmp2.CurrentYear;

                                }
                                else
                                {
                                    PeriodName = amPeriod.MonthName.ToString();
                                }
                                rpt_Invoice.Extra1__IT_Extra1 = PeriodName;
                            }
                            rpt_Invoice.Visible__IM_Visible = 'Y';
                            ObjInvList.Add(rpt_Invoice);
                        }
                    }
                }

                // When nothing qualifies, nothing is saved or shown, but this machine's earlier
                // report rows were already deleted above.
                if (ObjInvList.Count > 0)
                {
                    ObjLedgerDL.SaveIntoRptInvoice(ObjInvList);


                    String ReportName = "";

                    ReportName = "Commision.rpt";

                    rptViewerCustomer RptBill = new rptViewerCustomer();
                    RptBill.ReportName = ReportName.ToString();
                    RptBill.ReportPath = Program.oGlobal.RptPath;
                    // The viewer is told there are three parameters. The first slot gets the
                    // machine id that keys the rows just saved.
                    RptBill.ParameterFieldCount = 3;
                    RptBill.item[0] = Program.oGlobal.MacId.ToString();
                    RptBill.Show();
                }
                else
                {
                    MessageBox.Show("No Record Found", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }


            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Marking is handled in chkSelectAll_Click; this change handler does nothing.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Sets the mark to 1 or 0 on every data row, hidden rows included, and skips the totals
        /// row. Print and generate later act only on visible rows. Calculate_BillTotal resets
        /// visible marks, so a radio filter after this clears them again.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int rows;

                if (chkSelectAll.Checked == true)
                {
                    rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Toggles the mark of the clicked row and decides whether the grid is editable. It uses
        /// CurrentCell rather than the event arguments, so the row and column are those of the
        /// grid's current cell after the click.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell;
                cell = dataGridView1.CurrentCell;

                int rows;
                rows = dataGridView1.Rows.Count;
                int column = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                // A click in any column flips that row's mark between 1 and 0. The totals row has
                // a null mark and is skipped.
                if (dataGridView1[0, cell.RowIndex].Value != null)
                {
                    if (dataGridView1[0, cell.RowIndex].Value.ToString() == "1")
                    {
                        dataGridView1[0, cell.RowIndex].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, cell.RowIndex].Value = 1;
                    }
                }

                // The grid becomes editable only for the mark column on a data row; any other
                // click makes it read-only again.
                if (column != 0 || rowIndex == rows - 1)
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }

            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Re-runs the full query with the current control values.
                Fill_InviceGridView();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the agent picker before its list opens. It places the popup relative to
        /// gbContainer at 420 by 350. Unlike the other pickers, it builds no items here; it passes
        /// the section name "UserAccountList12", the company object and the agent group number to
        /// the control instead.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbContainer.Location.X + 70;
                alstAgent.Y_Axis = gbContainer.Location.Y + 120;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;

                alstAgent.strSectionName = "UserAccountList12";
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // Choosing an agent reloads the grid straight away, as the other pickers do.
                Fill_InviceGridView();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A new paid choice re-runs the whole query, not just FiiGV_ByBills, because
                // Fill_InviceGridView also passes the same text into the filter.
                Fill_InviceGridView();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FiiGV_ByBills()
        {
            try
            {
                int rows;
                rows = 0;
                rows = dataGridView1.Rows.Count;

                // The loop ends before the totals row, which always stays visible.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (cmbPaidType.Text != "--- All ---")
                    {

                        if (cmbPaidType.Text == "UnPaid Bills")
                        {
                            // When Paid or UnPaid is chosen, every data row needs a status in
                            // column 46. A null status throws here, and the catch ends the pass,
                            // so later rows keep their previous visibility.
                            if (dataGridView1[46, i].Value.ToString() == "C")
                            {
                                dataGridView1.Rows[i].Visible = false;
                            }
                            else
                            {
                                dataGridView1.Rows[i].Visible = true;
                            }
                        }
                        else if (cmbPaidType.Text == "Paid Bills")
                        {
                            if (dataGridView1[46, i].Value.ToString() == "I")
                            {
                                dataGridView1.Rows[i].Visible = false;
                            }
                            else
                            {
                                dataGridView1.Rows[i].Visible = true;
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Switches between the plain customer picker and the customer-party picker. The hidden
        /// picker's id and text are cleared, so Fill_InviceGridView sees at most one of them set.
        /// The grid is not reloaded here; the cleared value takes effect on the next fill.
        /// </summary>
        private void cmbAccountType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbAccountType.Text.ToString() == "Customer")
                {
                    alstCustParty.Visible = false;
                    alstCustParty.SelId = 0;
                    alstCustParty.SelText = "";
                    lblPartyCust.Visible = false;

                    alstCustomer.Visible = true;
                    lblcustomer.Visible = true;
                }
                else if (cmbAccountType.Text.ToString() == "CustomerMain")
                {
                    lblPartyCust.Visible = true;
                    alstCustParty.Visible = true;

                    alstCustomer.Visible = false;
                    lblcustomer.Visible = false;
                    alstCustomer.SelId = 0;
                    alstCustomer.SelText = "";

                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same for the supplier side. "Supplier Main" shows the supplier-party picker and
        /// clears the plain supplier, and "Supplier" does the reverse. Any other text changes
        /// nothing.
        /// </summary>
        private void cmbSupplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbSupplier.Text.ToString() == "Supplier Main")
                {
                    lblSupParty.Visible = true;
                    alstSupplierParty.Visible = true;

                    lblSupplier.Visible = false;
                    alstSupplier1.Visible = false;
                    alstSupplier1.SelId = 0;
                    alstSupplier1.SelText = "";
                }
                else if (cmbSupplier.Text.ToString() == "Supplier")
                {
                    lblSupParty.Visible = false;
                    alstSupplierParty.Visible = false;
                    alstSupplierParty.SelId = 0;
                    alstSupplierParty.SelText = "";

                    lblSupplier.Visible = true;
                    alstSupplier1.Visible = true;
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                // Customer and customer-party selections both reload at once through the same
                // filter routine.
                Fill_InviceGridView();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustParty_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void alstSupplier1_SelIndexChanged()
        {
            try
            {
                // Supplier and supplier-party selections reload at once, like the customer
                // pickers.
                Fill_InviceGridView();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the customer picker just before its list opens. It reads the customer account
        /// group and wraps each account's name and id in an AmisysItem, so the list is re-read from
        /// the data layer each time it is shown.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbContainer.Location.X + 450;
                alstCustomer.Y_Axis = gbContainer.Location.Y - 30;
                alstCustomer.W_Width = 300;
                alstCustomer.H_Height = 350;
                List<Account> ObjAccList = new List<Account>();
                ObjAccList = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpCustomer, "");
                List<AmisysItem> objItem = new List<AmisysItem>();
                for (int i = 0; i < ObjAccList.Count; i++)
                {
                    objItem.Add(new Weldano.AmisysItem(ObjAccList[i].Name__AM_AccName, ObjAccList[i].Id__AM_AccId));
                }
                alstCustomer.Items = objItem;
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustParty_ShowList()
        {
            try
            {
                alstCustParty.X_Axis = gbContainer.Location.X + 450;
                alstCustParty.Y_Axis = gbContainer.Location.Y - 30;
                alstCustParty.W_Width = 300;
                alstCustParty.H_Height = 350;

                List<Account> ObjAccList = new List<Account>();
                // Passing "Y" instead of an empty string is the only difference from
                // alstCustomer_ShowList; both read the customer group.
                ObjAccList = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpCustomer, "Y");
                List<AmisysItem> objItem = new List<AmisysItem>();
                for (int i = 0; i < ObjAccList.Count; i++)
                {
                    objItem.Add(new Weldano.AmisysItem(ObjAccList[i].Name__AM_AccName, ObjAccList[i].Id__AM_AccId));
                }
                alstCustParty.Items = objItem;
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbContainer.Location.X + 450;
                // The supplier popups sit 3 pixels above gbContainer's top edge, while the
                // customer popups sit 30 above, because the supplier pickers are on the lower
                // filter line.
                alstSupplier1.Y_Axis = gbContainer.Location.Y - 3;
                alstSupplier1.W_Width = 300;
                alstSupplier1.H_Height = 350;

                List<Account> ObjAccList = new List<Account>();
                ObjAccList = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpSupplier, "");
                List<AmisysItem> objItem = new List<AmisysItem>();
                for (int i = 0; i < ObjAccList.Count; i++)
                {
                    objItem.Add(new Weldano.AmisysItem(ObjAccList[i].Name__AM_AccName, ObjAccList[i].Id__AM_AccId));
                }
                alstSupplier1.Items = objItem;
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstSupplierParty_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = gbContainer.Location.X + 450;
                alstSupplierParty.Y_Axis = gbContainer.Location.Y - 3;
                alstSupplierParty.W_Width = 300;
                alstSupplierParty.H_Height = 350;

                List<Account> ObjAccList = new List<Account>();
                // As with the customer pair, the party picker passes "Y" where the plain supplier
                // picker passes an empty string.
                ObjAccList = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpSupplier, "Y");
                List<AmisysItem> objItem = new List<AmisysItem>();
                for (int i = 0; i < ObjAccList.Count; i++)
                {
                    objItem.Add(new Weldano.AmisysItem(ObjAccList[i].Name__AM_AccName, ObjAccList[i].Id__AM_AccId));
                }
                alstSupplierParty.Items = objItem;
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Creates commission entries for the visible, marked rows in two passes. The first pass
        /// rejects the whole batch if any marked row fails the status check. The second builds one
        /// referenceM per marked row, recolours the row as generated, saves the list, and then
        /// clears the marks.
        /// </summary>
        private void btngenerateBill_Click(object sender, EventArgs e)
        {
            try
            {
                int rows;
                rows = 0;
                rows = dataGridView1.Rows.Count;
                int NoOFSelected = 0;
                for (int i = 0; i < rows - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[0, i].Value.ToString() == "1")
                        {
                            // A marked row passes only if column 50 holds "F" and column 49 holds
                            // "C". Any other marked visible row, such as one already flagged "T",
                            // counts against the batch. A null cell in either column throws, and
                            // the catch reports it.
                            if (dataGridView1[50, i].Value.ToString() != "F" || dataGridView1[49, i].Value.ToString() != "C")
                            {
                                NoOFSelected++;
                            }
                        }
                    }
                }
                if (NoOFSelected > 0)
                {
                    // Nothing is saved if even one marked visible row fails the check.
                    MessageBox.Show("Please select Only Paid Bill .....", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                List<referenceM> ObjInvList = new List<referenceM>();
                referenceM objReference;


                // The second pass visits the same rows in the same order, so the list order
                // matches the grid order.
                for (int i = 0; i < rows - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[0, i].Value.ToString() == "1")
                        {
                            objReference = new referenceM(Program.MyCmp2, Program.oGlobal);

                            // The invoice id in column 2 becomes the reference id; btnDelete_Click
                            // later deletes by this same id with the "COMR" type written below.
                            objReference.Id__R_Id = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                            objReference.MacId__R_MacId = Program.oGlobal.MacId;
                            objReference.RecId__R_RecId = Convert.ToInt32(dataGridView1[16, i].Value.ToString());
                            objReference.UserId__R_UserId = Program.UserId;
                            objReference.Year__R_Year = Program.CurrentYear;
                            objReference.Type__R_Type = "COMR";
                            objReference.RefId__R_RefId = 0;
                            objReference.RefType__R_RefType = "Z";
                            objReference.No__R_No = dataGridView1[3, i].Value.ToString();
                            objReference.Date__R_Date = Convert.ToDateTime(dataGridView1[4, i].Value.ToString());
                            // AccId comes from column 10 and Acc2Id from column 14, the party ids
                            // FillGV writes.
                            objReference.AccId__R_AccId = Convert.ToInt64(dataGridView1[10, i].Value.ToString());
                            objReference.Acc2Id__R_Acc2Id = Convert.ToInt64(dataGridView1[14, i].Value.ToString());
                            // The amount is column 42, the commission FillGV computed; for
                            // example, a base of 150 at 2 percent gives 3.
                            objReference.Amount__R_Amt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());

                            // The amount in words is built from the same double, so both always
                            // describe the same value.
                            objReference.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(objReference.Amount__R_Amt, "");
                            objReference.Sign__R_Sign = 'D';
                            objReference.Clear__R_Clear = "F";
                            objReference.ManualClear__R_ManualClear = "F";
                            objReference.AgentId__R_AgentId = Convert.ToInt32(dataGridView1[20, i].Value.ToString());

                            // The row is recoloured and flagged before the save call. If the save
                            // throws, the catch reports it, but the rows keep the yellow-green
                            // colour and "T".
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.YellowGreen;
                            dataGridView1[50, i].Value = "T";// Generated Comm "T"
                            ObjInvList.Add(objReference);
                        }
                    }
                }

                //saving
                Program.ObjInvoiceDL.SaveAgency_CommisionToreference(ref ObjInvList, "Save");
                MessageBox.Show("SuccessFully Created......", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

                //Clear Checked
                for (int i = 0; i < rows - 1; i++)
                {
                    // Marks are cleared on all data rows, hidden ones too, but the totals are not
                    // recomputed here. With no marked rows, the list is empty and the save call
                    // and success message still run.
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the commission entry of the current row, not of the marked rows. Only a row
        /// flagged "T" in column 50 may be deleted, and the user must confirm. After the delete,
        /// the row returns to light green with "F" and the radio filter is reapplied.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow r = new DataGridViewRow();
                // With no current row, r is null, reading Index throws, and the catch reports it.
                r = dataGridView1.CurrentRow;
                int rows;
                rows = r.Index;
                long Id = Convert.ToInt64(dataGridView1[2, rows].Value.ToString());
                string Status = dataGridView1[50, rows].Value.ToString();

                // Any flag other than "T", including the "C" and "P" states from FillGV_Old, is
                // refused.
                if (Status != "T")
                {
                    MessageBox.Show("You can not delete This  Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }

                switch (MessageBox.Show("Are You sure want to delete This  Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Uses the same "COMR" type code that btngenerateBill_Click writes, so it
                        // matches the entries created there.
                        Program.ObjInvoiceDL.Delete_FromReference(Id, "COMR");
                        MessageBox.Show(" Delete This  Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dataGridView1.Rows[rows].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1[50, rows].Value = "F";
                        // Reapplying the radio filter also recomputes totals and clears the marks
                        // of visible rows.
                        FillGV_ByRadioButton();
                        break;
                    case DialogResult.No:
                        break;

                }


            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each radio button calls the same filter, and the checked button, not the sender, decides
        /// which rows show.
        /// </summary>
        private void rdUnpaid_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdpaid_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdHalfpaid_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdrcvdcomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rbHalfrcvd_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shows only the data rows whose background colour equals the colour tied to the checked
        /// radio button. If ALL or no button is checked, every data row is shown. It ignores the
        /// paid combo, so it can show rows FiiGV_ByBills had hidden. It ends by recomputing totals
        /// over the rows left visible.
        /// </summary>
        public void FillGV_ByRadioButton()
        {
            try
            {
                int rows;
                rows = 0;
                rows = dataGridView1.Rows.Count - 1;
                int row2 = 0;
                for (int i = 0; i < rows; i++)
                {
                    System.Drawing.Color backColor = System.Drawing.Color.White;
                    if (rdpaid.Checked == true)
                    {
                        backColor = System.Drawing.Color.LightGreen;
                    }
                    else if (rdUnpaid.Checked == true)
                    {
                        backColor = System.Drawing.Color.LightPink;
                    }
                    else if (rdHalfpaid.Checked == true)
                    {
                        backColor = System.Drawing.Color.LightBlue;
                    }
                    else if (rdgeneomm.Checked == true)
                    {
                        backColor = System.Drawing.Color.YellowGreen;
                    }
                    else if (rdrcvdcomm.Checked == true)
                    {
                        backColor = System.Drawing.Color.GreenYellow;
                    }
                    else if (rbHalfrcvd.Checked == true)
                    {
                        backColor = System.Drawing.Color.LightSkyBlue;
                    }
                    else
                    {
                        backColor = System.Drawing.Color.White;
                    }
                    // White stands for no colour filter, so every data row is made visible.
                    if (backColor != System.Drawing.Color.White)
                    {
                        // Colours are compared exactly. Example: with Half Paid checked, only
                        // light-blue rows stay visible, and a row later recoloured yellow-green by
                        // generate drops out.
                        if (dataGridView1.Rows[i].DefaultCellStyle.BackColor == backColor)
                        {
                            dataGridView1.Rows[i].Visible = true;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Visible = false;
                        }

                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }

                }
                Calculate_BillTotal();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from ReadAllInvoice_AgencyList_CommNew with the "IS" argument. It
        /// writes identifiers, names, paid status, charges, sales return and computed commissions
        /// into fixed columns, then adds the totals row, applies the paid filter and computes
        /// totals. The column indexes used here are the ones btnPrint_Click and
        /// btngenerateBill_Click read back.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                dataGridView1.Rows.Clear();

                List<Invoice> ObjInvList = new List<Invoice>();

                ObjInvList = Program.ObjInvoiceDL.ReadAllInvoice_AgencyList_CommNew(ObjInvoiceFilter, "InvoiceDate", "IS");

                dataGridView1.Rows.Clear();

                for (int i = 0; i < ObjInvList.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    double TotalAmount = 0;
                    double agentCommPer = 0;
                    double TotalAgent = 0;
                    // Every new row starts unmarked and numbered from 1; Calculate_BillTotal
                    // renumbers the visible rows afterwards.
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = (i + 1);
                    dataGridView1[2, i].Value = ObjInvList[i].Id__IM_Id.ToString();
                    // Column 3 holds the customer reference number and column 6 the invoice
                    // number; btngenerateBill_Click uses column 3 as the reference number.
                    dataGridView1[3, i].Value = ObjInvList[i].CustRefNo__IM_CustRefNo.ToString();
                    dataGridView1[4, i].Value = ObjInvList[i].Date__IM_Date.ToShortDateString();
                    dataGridView1[5, i].Value = ObjInvList[i].OrderNo__IM_OrderNo.ToString();
                    dataGridView1[6, i].Value = ObjInvList[i].InvoiceNumber__IM_InvoiceNo.ToString();
                    dataGridView1[7, i].Value = ObjInvList[i].LRNo__IM_LRNo.ToString();
                    dataGridView1[8, i].Value = ObjInvList[i].LRDate__IM_LRDate.ToShortDateString();
                    dataGridView1[9, i].Value = ObjInvList[i].PartyNameCustomer.ToString();

                    dataGridView1[10, i].Value = ObjInvList[i].PartyId__IM_CPartyId.ToString();
                    dataGridView1[11, i].Value = ObjInvList[i].CustName.ToString();
                    dataGridView1[12, i].Value = ObjInvList[i].CustomerId__IM_CustId.ToString();
                    dataGridView1[13, i].Value = ObjInvList[i].PartyNameSupplier.ToString();

                    dataGridView1[14, i].Value = ObjInvList[i].SuppPartyId__IM_SPartyId.ToString();
                    dataGridView1[15, i].Value = ObjInvList[i].SuppName.ToString();
                    dataGridView1[16, i].Value = ObjInvList[i].SuppId__IM_SuppId.ToString();

                    // Columns 17, 18, 21 to 23, 25 to 27 and 39 are left empty by this method.
                    dataGridView1[19, i].Value = ObjInvList[i].AgentName.ToString();
                    dataGridView1[20, i].Value = ObjInvList[i].AgentId__IM_AgentId.ToString();

                    // A bill is paid ("C", green) when the received amount plus the sales return
                    // equals the bill amount, or when the sales return alone equals it. A positive
                    // partial amount is "I" in light blue, and nothing received is "I" in light pink.
                    if (ObjInvList[i].ReceivedAmount + ObjInvList[i].SRAmt == ObjInvList[i].BillAmt__IM_BillAmt || ObjInvList[i].SRAmt == ObjInvList[i].BillAmt__IM_BillAmt)
                    {
                        // Example: bill 1000 with 600 received and a return of 400 sums to 1000,
                        // giving "C"; a return of 1000 alone also gives "C".
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        dataGridView1[46, i].Value = "C";
                    }
                    else if (ObjInvList[i].ReceivedAmount + ObjInvList[i].SRAmt > 0 && ObjInvList[i].ReceivedAmount != ObjInvList[i].BillAmt__IM_BillAmt)
                    {
                        // Example: bill 1000 with 300 received and no return gives light blue.
                        // Nothing received with a return of 200 also lands here, not in pink,
                        // because the sum is 200.
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                        dataGridView1[46, i].Value = "I";
                    }
                    else if (ObjInvList[i].ReceivedAmount == 0)
                    {
                        // A negative sum with a non-zero received amount matches none of the three
                        // branches, so the row keeps its default colour and column 46 stays null.
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        dataGridView1[46, i].Value = "I";
                    }
                    dataGridView1[24, i].Value = ObjInvList[i].BillAmt__IM_BillAmt.ToString();

                    // The first and eighth charges appear twice, at 28 and 29 and again at 36 and
                    // 37; btnPrint_Click reads them from 36 and 37.
                    dataGridView1[28, i].Value = ObjInvList[i].Chrg1Amt__IM_Chrg1Amt.ToString();
                    dataGridView1[29, i].Value = ObjInvList[i].Chrg8Amt__IM_Chrg8Amt.ToString();

                    dataGridView1[30, i].Value = ObjInvList[i].Chrg2Amt__IM_Chrg2Amt.ToString();
                    dataGridView1[31, i].Value = ObjInvList[i].Chrg3Amt__IM_Chrg3Amt.ToString();
                    dataGridView1[32, i].Value = ObjInvList[i].Chrg4Amt__IM_Chrg4Amt.ToString();
                    dataGridView1[33, i].Value = ObjInvList[i].Chrg5Amt__IM_Chrg5Amt.ToString();
                    dataGridView1[34, i].Value = ObjInvList[i].Chrg6Amt__IM_Chrg6Amt.ToString();
                    dataGridView1[35, i].Value = ObjInvList[i].Chrg7Amt__IM_Chrg7Amt.ToString();
                    dataGridView1[36, i].Value = ObjInvList[i].Chrg1Amt__IM_Chrg1Amt.ToString();
                    dataGridView1[37, i].Value = ObjInvList[i].Chrg8Amt__IM_Chrg8Amt.ToString();
                    // The sales return goes in column 38, and Calculate_BillTotal totals it.
                    dataGridView1[38, i].Value = ObjInvList[i].SRAmt.ToString();

                    // The commission base shown in column 40 is the first plus the eighth charge.
                    dataGridView1[40, i].Value = (ObjInvList[i].Chrg1Amt__IM_Chrg1Amt + ObjInvList[i].Chrg8Amt__IM_Chrg8Amt);
                    dataGridView1[41, i].Value = ObjInvList[i].CommPer__IM_CommPer.ToString();
                    // NetAmt on the in-memory invoice is overwritten with that sum and then used
                    // only to choose the base below.
                    ObjInvList[i].NetAmt__IM_NetAmt = ObjInvList[i].Chrg1Amt__IM_Chrg1Amt + ObjInvList[i].Chrg8Amt__IM_Chrg8Amt;
                    // A positive charge sum is the base. Otherwise, a bill with no sales return
                    // uses the full bill amount. Example: charges 0 and bill 1000 at 2 percent
                    // give 20.
                    if (ObjInvList[i].NetAmt__IM_NetAmt > 0)
                    {
                        TotalAmount = Convert.ToDouble(ObjInvList[i].NetAmt__IM_NetAmt.ToString());
                    }
                    else
                    {
                        // With a non-zero sales return and no positive charge sum, the base stays
                        // 0, and so does every commission on the row.
                        if (ObjInvList[i].SRAmt == 0)
                        {
                            TotalAmount = ObjInvList[i].BillAmt__IM_BillAmt;
                        }
                    }
                    // A percentage at or below zero is treated as 0.
                    if (ObjInvList[i].CommPer__IM_CommPer > 0)
                    {
                        agentCommPer = Convert.ToDouble(ObjInvList[i].CommPer__IM_CommPer.ToString());
                    }
                    // Example: charges 100 and 50 give a base of 150; at 2 percent the commission
                    // is 3.
                    dataGridView1[42, i].Value = (TotalAmount * agentCommPer) / 100;
                    dataGridView1[43, i].Value = ObjInvList[i].AgentCommPer__IM_AgentCommPer.ToString();

                    if (ObjInvList[i].AgentCommPer__IM_AgentCommPer > 0)
                    {
                        TotalAgent = Convert.ToDouble(ObjInvList[i].AgentCommPer__IM_AgentCommPer.ToString());
                    }
                    // Both branches compute the same product, so column 44 is always base times
                    // agent percentage over 100; a base of 150 at 1.5 gives 2.25.
                    if (TotalAmount > 0)
                    {
                        dataGridView1[44, i].Value = (TotalAmount * TotalAgent) / 100;
                    }
                    else
                    {
                        dataGridView1[44, i].Value = (TotalAmount * TotalAgent) / 100;
                    }
                    dataGridView1[45, i].Value = ObjInvList[i].VoucherNo;
                }
                // The paid filter runs before the totals, so the totals count only rows left
                // visible. A spare row is added at the end to hold the totals.
                dataGridView1.AllowUserToAddRows = false;
                dataGridView1.Rows.Add();
                // FiiGV_ByBills hides rows by column 46 according to the paid combo. The radio
                // filter is not reapplied, so a checked radio other than ALL has no effect on the
                // new rows until it is clicked again.
                FiiGV_ByBills();
                Calculate_BillTotal();
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the globally held customer, item, supplier and agent selections, then stores a
        /// new, unshown form in Program.frmCommission, because a form closed after Show is disposed
        /// and cannot be shown again.
        /// </summary>
        private void frmCommission_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmCommission = new frmCommission();
        }

        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            // Copies the grid's contents through the shared grid helper, including whatever rows
            // and columns are present at the time.
            AmiGridView.CopyDataGridData(ref dataGridView1);
        }
    }
}
