/*
 * Lists invoices with their commission figures in a grid and lets the user set commission
 * percentages, create commission bill records, pass selected invoices to the agent commission form
 * and print commission reports. A refresh copies the filter controls into ObjInvoiceFilter in
 * Fill_InviceGridView. FillGV then loads dt from the invoice data layer and binds it.
 * Set_Color_CalculateTotal recomputes the commission columns, colours rows and writes totals into
 * the grid's last row. Column 0 holds the row checkbox that every action reads, and each row loop
 * stops before the totals row. BlnFlag and FilterFlag keep changes made while loading from saving
 * percentages or running extra queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using Weldano;


namespace ABM_6.Reports.FinalAccounts
{
    /// <summary>
    /// Commission status lives in the grid's CommFlag column. A row whose flag is null or "F" can
    /// have its percentage edited and updated. Any other value makes CellEnter lock the row and
    /// makes btnUpdateComm_Click refuse it. Set_Color_CalculateTotal and btngenerateBill_Click both
    /// set it to "T", which moves a row into the locked state.
    /// </summary>
    public class frmCommissionReportGPA : Form
    {
        /// <summary>
        /// Holds the last error text. Every catch block builds it from the form type, the method
        /// name, the exception message and its source. The block then shows it and writes it to the
        /// exception log, so a failing handler reports the error and returns while the form stays
        /// open.
        /// </summary>
        private string LogMessage = "";
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        /// <summary>
        /// One filter object serves every refresh. Fill_InviceGridView reassigns, on every call and
        /// in both branches of each test, each field it sets, and FillGV adds OrderByFlag. So a new
        /// filter never carries a value over from the one before.
        /// </summary>
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Used only by Print_Report, to save the staged report rows in one call before the viewer
        /// opens.
        /// </summary>
        private ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Stays "F" while Load fills the combo boxes. Load sets their Text, which raises the
        /// SelectedIndexChanged handlers of cmbPaidType, cmbComm and cmbStatus, and with "F" those
        /// handlers run no query. Load sets it to "T" at its end, and after that each change in
        /// those three boxes refreshes the grid.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// False while FillGV loads and recalculates, true once it finishes.
        /// dataGridView1_CellValueChanged calls Calculate_Comm only when this is true, so values
        /// written by binding and by Set_Color_CalculateTotal never save a percentage. If FillGV
        /// throws, the flag stays false, and edits to IM_CommPer are neither saved nor recomputed
        /// until a later refresh succeeds.
        /// </summary>
        public bool BlnFlag = false;
        /// <summary>
        /// The invoice table that FillGV passes by reference to the data layer and then binds to
        /// the grid. Set_Color_CalculateTotal sums its columns with DataTable.Compute for the
        /// totals row, and those sums cover every row in the table, including rows hidden in the
        /// grid.
        /// </summary>
        private DataTable dt = new DataTable();

        public frmCommissionReportGPA()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Rebuilds the grid columns from the saved layout named CommissionAgency1011 through the
        /// shared grid helper. AutoGenerateColumns is off, so only the layout's columns appear.
        /// Every column name the form reads (IM_Id, PymtAmt, IM_CommPer, CommFlag, NetComm, Flag
        /// and the others) must come from that layout. So must the positions it reads by index: 0
        /// for the checkbox, and 18 and 42.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("CommissionAgency1011", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Keeps the grid's extra last row. Set_Color_CalculateTotal writes the column
                // totals into it and CellEnter keeps it read-only. Every loop in the form runs to
                // Rows.Count - 1, so the totals row is never treated as an invoice.
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Sets the form up once: theme, the Esc button, columns, the fixed items of each combo
        /// box, today's period and the grid's context menu. It loads no invoices. The grid stays
        /// empty until the user presses Enter, clicks Filter, picks a party, agent or city, or
        /// changes a guarded combo box.
        /// </summary>
        private void frmCommissionReportGPA_Load(object sender, EventArgs e)
        {
           
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                //for cancel button
                CancelButton = btnCancel;

                // Columns have to exist before any data is bound, so this runs before anything
                // that can start a refresh.
                AddColumn();
                // These item texts are part of the query: Fill_InviceGridView passes the selected
                // text unchanged as BillType, so renaming an item changes what the data layer
                // receives.
                cmbPaidType.Items.Clear();
                cmbPaidType.Items.Add("--- All ---");
                cmbPaidType.Items.Add("Paid Bills");
                cmbPaidType.Items.Add("UnPaid Bills");
                cmbPaidType.Items.Add("G.R.Bills");
                cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                // Fill_InviceGridView maps Generated Bills to CommBillStatus "T", UnGenerated
                // Bills to "F", and --- All --- or any other text to "A".
                cmbStatus.Items.Clear();
                cmbStatus.Items.Add("--- All ---");
                cmbStatus.Items.Add("Generated Bills");
                cmbStatus.Items.Add("UnGenerated Bills");
                cmbStatus.Text = cmbStatus.Items[0].ToString();


                // Setting Text to index 1, Customer, runs cmbAccountType_SelectedIndexChanged.
                // That handler shows the single-customer picker and hides and clears the
                // customer-party picker, which the designer already starts hidden.
                cmbAccountType.Items.Clear();
                cmbAccountType.Items.Add("CustomerMain");
                cmbAccountType.Items.Add("Customer");
                cmbAccountType.Text = cmbAccountType.Items[1].ToString();

                // The same for suppliers. Choosing Supplier shows the single-supplier picker and
                // hides and clears the supplier-party picker that sits in the same place.
                cmbSupplier.Items.Clear();
                cmbSupplier.Items.Add("Supplier Main");
                cmbSupplier.Items.Add("Supplier");
                cmbSupplier.Text = cmbSupplier.Items[1].ToString();

                // The designer hides cmbComm, so it stays on --- All --- and CommFlag goes out
                // empty unless code changes its text.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("--- All ---");
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");

                cmbComm.Text = cmbComm.Items[0].ToString();

                // These texts are matched character for character in btnPrint_Click, Print_Report
                // and Print_Report_New to choose the report file, spelling included. The last
                // seven items go to Print_Report and the first four to Print_Report_New.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Commission");
                cmbPrintList.Items.Add("Supplier Commission-GST");
                cmbPrintList.Items.Add("Customer Commission-GST");
                cmbPrintList.Items.Add("Agent Commission-GST");
                cmbPrintList.Items.Add("Commision Report");
                cmbPrintList.Items.Add("Supplierwise Detail");
                cmbPrintList.Items.Add("Agentwise Detail");
                cmbPrintList.Items.Add("Customerwise Detail");
                cmbPrintList.Items.Add("Supplier wise");
                cmbPrintList.Items.Add("Customer wise");
                cmbPrintList.Items.Add("Agent wise");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                // DATEWISE replaces the designer's MONTHWISE. Both print methods read Period to
                // build the date header, and only DATEWISE prints the From and To dates.
                amPeriod.Period = "DATEWISE";

                string Month = DateTime.Now.Month.ToString();
                string year = DateTime.Now.Year.ToString();
                string Date1 = "01/" + Month + "/" + Program.Year1;
                // Both ends of the period are today, so the first refresh asks for today's
                // invoices only.
                amPeriod.FromDate = DateTime.Now;
                amPeriod.ToDate = DateTime.Now;
                FilterFlag = "T";

                // The program-wide context menu strip is emptied and given this form's Update
                // Commission, Generate Commission Bill and Print actions, then attached to the
                // grid. A right-click on the grid runs the same handlers as the footer buttons.
                // Agent Comm is reachable only through its button.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, btnUpdateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission Bill", null, btngenerateBill_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and hands the object to FillGV. A
        /// picker counts as chosen only when its SelId is non-zero and its SelText is non-empty.
        /// Otherwise its id is sent as 0 and its name as an empty string.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {

                //////////////////////////////// CityFlag ///////////////////////
                ObjInvoiceFilter.CityFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "S");
                ////////////////////////////////////////////////////////////////
                if (alstCustParty.SelId != 0 && alstCustParty.SelText != "")
                {
                    ObjInvoiceFilter.PartyId = Convert.ToInt64(alstCustParty.SelId.ToString());
                    ObjInvoiceFilter.PartyName = alstCustParty.SelText.ToString();
                    ObjInvoiceFilter.CustId = 0;
                }
                else
                {
                    ObjInvoiceFilter.PartyId = 0;
                    ObjInvoiceFilter.PartyName = "";
                }
                // The customer and customer-party filters exclude each other. The party block
                // above clears CustId, and this block clears PartyId. This block runs second, so
                // when both pickers hold a value only the customer is sent: party 12 with customer
                // 40 gives PartyId 0 and CustId 40. cmbAccountType_SelectedIndexChanged clears
                // whichever picker it hides.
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
                if (alstSupplier1.SelId != 0 && alstSupplier1.SelText != "")
                {
                    ObjInvoiceFilter.SuppId = Convert.ToInt64(alstSupplier1.SelId.ToString());
                    ObjInvoiceFilter.SuppName = alstSupplier1.SelText.ToString();
                    ObjInvoiceFilter.SuppPartyId = 0;
                }
                else
                {
                    ObjInvoiceFilter.SuppId = 0;
                    ObjInvoiceFilter.SuppName = "";
                }
                // For suppliers the later block wins the other way round. The supplier-party block
                // runs last and clears SuppId, so when both pickers hold a value only the supplier
                // party is sent.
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
                // The agent filter does not interact with the party filters and is sent alongside
                // whichever of them is set.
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
                // StationType and TransportName get fixed values on every call; no control on the
                // form changes them.
                ObjInvoiceFilter.StationType = "--All--";
                ObjInvoiceFilter.FromDate = amPeriod.FromDate;
                ObjInvoiceFilter.ToDate = amPeriod.ToDate;
                // The received-date range is copied on every call. Receiveddtflag carries whether
                // chkPaymentDate is checked, and the same checkbox shows or hides amiRcvdDate.
                ObjInvoiceFilter.RFromDate = amiRcvdDate.FromDate;
                ObjInvoiceFilter.RToDate = amiRcvdDate.ToDate;
                if (chkPaymentDate.Checked)
                {
                    ObjInvoiceFilter.Receiveddtflag = true;
                }
                else
                {
                    ObjInvoiceFilter.Receiveddtflag = false;
                }

                // The text of txtInvoiceNo is sent as CustRefNo.
                ObjInvoiceFilter.CustRefNo = txtInvoiceNo.Text.ToString();
                ObjInvoiceFilter.TransportName = "";
                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                if (txtLrNo.Text.ToString() != "")
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }
                // Both ends of the amount range are sent as -1 on every call, and Suffix is "SR"
                // each time; nothing on the form sets them.
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.Suffix = "SR";
                // CityFlag comes from the CityFlag key in the InvoiceAgencyList section of the
                // company INI file, with "S" when the key is absent.
                ObjInvoiceFilter.CityFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "S");
                // An empty city box sends an empty City, and the supplier city below is handled
                // the same way.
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
                // The hidden cmbComm maps Rate to "R", Qty to "Q" and anything else to an empty
                // CommFlag.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoiceFilter.CommFlag = "R";
                }
                else if (cmbComm.Text == "Qty")
                {
                    ObjInvoiceFilter.CommFlag = "Q";
                }
                else
                {
                    ObjInvoiceFilter.CommFlag = "";
                }
                // Whatever text cmbPaidType shows is sent as it stands, so the four item strings
                // set in Load are the only values this field takes from the form.
                ObjInvoiceFilter.BillType = cmbPaidType.Text;

                if (cmbStatus.Text == "Generated Bills")
                {
                    ObjInvoiceFilter.CommBillStatus = "T";
                }
                else if (cmbStatus.Text == "UnGenerated Bills")
                {
                    ObjInvoiceFilter.CommBillStatus = "F";
                }
                else
                {
                    ObjInvoiceFilter.CommBillStatus = "A";
                }
                // FillGV receives the field itself, so after a refresh ObjInvoiceFilter holds
                // exactly the filter that produced the grid.
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs when the user edits IM_CommPer on one row, through dataGridView1_CellValueChanged.
        /// It reads the row's PymtAmt and the new percentage and saves the percentage for that
        /// invoice id through Update_Comm. That is the call btnUpdateComm_Click makes with a comma
        /// list. NetComm then becomes PymtAmt times the percentage over 100, so 4,000 at 1.75 gives
        /// 70. A null cell counts as 0. An empty or non-numeric one makes double.Parse throw, and
        /// the catch reports it before anything is saved.
        /// </summary>
        public void Calculate_Comm(int RowIndex)
        {
            try
            {
                int i = RowIndex;

                double PymtAmt = 0;
                double Comm = 0;
                if (dataGridView1["PymtAmt", i].Value != null)
                {
                    PymtAmt = PymtAmt + double.Parse(dataGridView1["PymtAmt", i].Value.ToString());
                }
                if (dataGridView1["IM_CommPer", i].Value != null)
                {
                    Comm = Comm + double.Parse(dataGridView1["IM_CommPer", i].Value.ToString());
                }
                // ANetComm and the totals row are not rewritten here; they keep the values of the
                // last Set_Color_CalculateTotal pass until the next refresh. Writing NetComm
                // raises CellValueChanged again, but for a column other than IM_CommPer, so this
                // method is not entered a second time.
                string ProdId = dataGridView1["IM_Id", RowIndex].Value.ToString();
                Program.ObjInvoiceDL.Update_Comm(ProdId, Comm);
                // Rounds away from zero, as Set_Color_CalculateTotal does (0.125 becomes 0.13).
                dataGridView1["NetComm", i].Value = Math.Round((PymtAmt * Comm) / 100, 2, MidpointRounding.AwayFromZero);

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Loads and shows the invoices for a filter. BlnFlag is false for the whole load, so cell
        /// changes made by binding and by the recalculation are not treated as user edits. The sort
        /// order comes from the OrderFlag key of the InvoiceAgencyList INI section, with EntNo when
        /// it is absent. The data layer refills dt by reference and the same table is bound again.
        /// Set_Color_CalculateTotal has to run after binding, because it works on the grid rows.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                BlnFlag = false;
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");
            
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common_Commission(ObjInvoiceFilter, "InvoiceDate", "IC", ref dt);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
                BlnFlag = true;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Makes one pass over the invoice rows, stopping before the totals row, and then fills
        /// that row. For each row it reads the amounts, taking null or empty cells as 0, and works
        /// out WithInDays for settled bills. It sets the row colour and the Flag column from the
        /// received amount against the billed amount, then recomputes NetComm and ANetComm from the
        /// row's commission base. It marks rows whose paid commission covers the payment and shades
        /// prior-year and Chrg2 rows. Any exception, such as an IM_Date that is not a date, ends
        /// the pass in the catch. Later rows are then left uncoloured and the totals row unfilled.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {


                double NetComm = 0;
                double TNetComm = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    if (!(dataGridView1.Rows.Count - 1 == i))
                    {
                        double PendingAmt = 0;
                        double BillAmt = 0;
                        double RcvdAmt = 0;
                        double Chrg2Amt = 0;
                        double PymtAmt = 0;
                        double Commission = 0;
                        double ANetComm = 0;
                        double CommPer = 0;
                        double ACommPer = 0;
                        if (dataGridView1["IM_BillAmt", i].Value != null && dataGridView1["IM_BillAmt", i].Value.ToString() != "")
                        {
                            BillAmt = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        }
                        if (dataGridView1["RcvdAmt", i].Value != null && dataGridView1["RcvdAmt", i].Value.ToString() != "")
                        {
                            RcvdAmt = Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString());
                        }
                        if (dataGridView1["IM_Chrg2Amt", i].Value != null && dataGridView1["IM_Chrg2Amt", i].Value.ToString() != "")
                        {
                            Chrg2Amt = Convert.ToDouble(dataGridView1["IM_Chrg2Amt", i].Value.ToString());
                        }
                        if (dataGridView1["PendingAmt", i].Value != null && dataGridView1["PendingAmt", i].Value.ToString() != "")
                        {
                            PendingAmt = Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString());
                        }
                        double DREcivedAmt = 0;
                        if (dataGridView1["PymtAmt", i].Value != null && dataGridView1["PymtAmt", i].Value.ToString() != "")
                        {
                            PymtAmt = Convert.ToDouble(dataGridView1["PymtAmt", i].Value.ToString());
                        }
                        if (dataGridView1["IM_CommPer", i].Value != null && dataGridView1["IM_CommPer", i].Value.ToString() != "")
                        {
                            CommPer = Convert.ToDouble(dataGridView1["IM_CommPer", i].Value.ToString());
                        }
                        if (dataGridView1["IM_AgentCommPer", i].Value != null && dataGridView1["IM_AgentCommPer", i].Value.ToString() != "")
                        {
                            ACommPer = Convert.ToDouble(dataGridView1["IM_AgentCommPer", i].Value.ToString());
                        }
                        /////////////WithInDays/////////////////////////

                        if (PendingAmt == 0 && BillAmt > 0)
                        {
                            // Only bills with nothing pending and a positive amount get
                            // WithInDays. It is the number of days from IM_Date to IM_RcvdDate, so
                            // the 1st to the 16th of a month gives 15. When no received date is
                            // set it runs to the current moment instead, which gives a fractional
                            // count. Other rows keep whatever WithInDays the table already holds.
                            if (dataGridView1["IM_RcvdDate", i].Value != null && dataGridView1["IM_RcvdDate", i].Value.ToString() != "")
                            {
                                dataGridView1["WithInDays", i].Value = (Convert.ToDateTime(dataGridView1["IM_RcvdDate", i].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays;
                            }
                            else
                            {
                                dataGridView1["WithInDays", i].Value = (DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays;
                            }
                        }


                        // The status comes from the received amount against the billed amount.
                        // RcvdAmt at or above BillAmt counts as paid, light green with Flag "C",
                        // which includes a bill of 0 with nothing received. A positive but smaller
                        // amount is light blue. Zero or a negative amount is light pink. All rows
                        // that are not paid get Flag "I".
                        if (RcvdAmt >= BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;   //Paid Bils
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (RcvdAmt > 0 && RcvdAmt != BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                            dataGridView1["Flag", i].Value = "I";
                        }
                        else if (RcvdAmt == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "I";
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                            dataGridView1["Flag", i].Value = "I";
                        }

                        // The commission base is the payment amount for paid rows and the bill
                        // amount for all others. An unpaid bill of 5,000 at 2 percent gives
                        // NetComm 100, and with an agent rate of 0.5 it gives ANetComm 25. Both
                        // results are rounded to two places away from zero.
                        if (dataGridView1["Flag", i].Value.ToString() == "C")
                        {
                            DREcivedAmt = PymtAmt;
                        }
                        else
                        {
                            DREcivedAmt = BillAmt;
                        }
                        Commission = DREcivedAmt * CommPer / 100;
                        ANetComm = DREcivedAmt * ACommPer / 100;
                        Commission = Math.Round(Commission, 2, MidpointRounding.AwayFromZero);
                        ANetComm = Math.Round(ANetComm, 2, MidpointRounding.AwayFromZero);
                        // PymtAmt is overwritten with the base, so after a refresh an unpaid row
                        // shows its bill amount there. Calculate_Comm and btnAgentComm_Click later
                        // read this written value. The running sums use the rounded figures, so
                        // the NetComm and ANetComm totals add up to the rows shown.
                        dataGridView1["PymtAmt", i].Value = DREcivedAmt.ToString();
                        dataGridView1["NetComm", i].Value = Commission.ToString();
                        dataGridView1["ANetComm", i].Value = ANetComm.ToString();

                        NetComm = NetComm + Commission;
                        TNetComm = TNetComm + ANetComm;
                        double PaidComm = 0;
                        if (dataGridView1["PaidComm", i].Value != null && dataGridView1["PaidComm", i].Value.ToString() != "")
                        {
                            PaidComm = Convert.ToDouble(dataGridView1["PaidComm", i].Value.ToString());
                        }
                        // A row whose PaidComm is at least its PymtAmt, both positive, gets
                        // CommFlag "T" and yellow-green. The comparison uses the PymtAmt read from
                        // the cell before the overwrite above. Because this colour is set later,
                        // it replaces the status colour, and the "T" flag then locks the row in
                        // CellEnter.
                        if (PymtAmt > 0 && PaidComm > 0)
                        {
                            if (PaidComm >= PymtAmt)
                            {
                                dataGridView1["CommFlag", i].Value = "T";
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.YellowGreen;

                            }
                        }
                        // Rows whose IM_Year differs from Program.CurrentYear get light yellow on
                        // the checkbox column, column 1 and the id, invoice number and reference
                        // number cells. These are cell styles, so they show over the row colour.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_CustRefNo", i].Style.BackColor = Color.LightYellow;
                        }
                        // Rows with a positive Chrg2Amt get their first eight cells in dark blue
                        // with white text. This step runs last, so it also covers any light-yellow
                        // cells among those eight.
                        if (Chrg2Amt > 0)
                        {
                            dataGridView1.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[i].Cells[1].Style.BackColor = Color.DarkBlue;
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
                    }
                }

                // Totals for the amount columns come from DataTable.Compute over dt. Compute
                // returns DBNull when a column holds no values, and DBNull's text is empty, so
                // such a column keeps its totals cell unchanged. The NetComm and ANetComm totals
                // come from the loop sums instead, because those columns are recomputed in the
                // grid rather than read from the table.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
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
                if (dt.Compute("Sum(IM_Chrg1Amt)", "") != null && dt.Compute("Sum(IM_Chrg1Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg1Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg1Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg2Amt)", "") != null && dt.Compute("Sum(IM_Chrg2Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg2Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg2Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg3Amt)", "") != null && dt.Compute("Sum(IM_Chrg3Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg3Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg3Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg4Amt)", "") != null && dt.Compute("Sum(IM_Chrg4Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg4Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg4Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg5Amt)", "") != null && dt.Compute("Sum(IM_Chrg5Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg5Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg5Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg6Amt)", "") != null && dt.Compute("Sum(IM_Chrg6Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg6Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg6Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg7Amt)", "") != null && dt.Compute("Sum(IM_Chrg7Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg7Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg7Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg8Amt)", "") != null && dt.Compute("Sum(IM_Chrg8Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg8Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg8Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg9Amt)", "") != null && dt.Compute("Sum(IM_Chrg9Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg9Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg9Amt)", "");
                }
                if (dt.Compute("Sum(IM_Chrg10Amt)", "") != null && dt.Compute("Sum(IM_Chrg10Amt)", "").ToString() != "")
                {
                    dataGridView1["IM_Chrg10Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_Chrg10Amt)", "");
                }
                if (dt.Compute("Sum(PymtAmt)", "") != null && dt.Compute("Sum(PymtAmt)", "").ToString() != "")
                {
                    dataGridView1["PymtAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PymtAmt)", "");
                }
                dataGridView1["NetComm", dataGridView1.Rows.Count - 1].Value = (NetComm);
                dataGridView1["ANetComm", dataGridView1.Rows.Count - 1].Value = (TNetComm);
                dataGridView1.Focus();
                // The totals row takes the program-wide last-row colours, set after the loop so
                // that no status colour replaces them.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // The row header width is 50 pixels above 9,999 rows and 35 otherwise; the
                // designer hides row headers.
                if (dataGridView1.Rows.Count > 9999)
                {
                    dataGridView1.RowHeadersWidth = 50;
                }
                else
                {
                    dataGridView1.RowHeadersWidth = 35;
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Execute On Key Chanegs ///////////////////////////////////////////////////////////
        #region Form KeyPress Event
        /// <summary>
        /// Applies the theme again each time the form becomes active, with start and end entries in
        /// the form log.
        /// </summary>
        private void frmCommissionReportGPA_Activated(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The designer turns KeyPreview on, so this handler sees keys before the focused control
        /// does. Enter anywhere on the form refreshes the grid from the current filters, even while
        /// a text box has focus. It goes through Fill_InviceGridView directly, so FilterFlag plays
        /// no part.
        /// </summary>
        private void frmCommissionReportGPA_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Button Event

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, which resets the shared selection ids and replaces
                // the stored form instance.
                this.Close();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the checkbox cell of every row except the totals row to 1 or 0, hidden rows
        /// included. The action handlers read that cell with Convert.ToBoolean, which turns 1 into
        /// true and 0 into false.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int Count, i;
                if (chkSelectAll.Checked)
                {
                    Count = dataGridView1.Rows.Count;
                    for (i = 0; i < Count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    Count = dataGridView1.Rows.Count;
                    for (i = 0; i < Count - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Show List Events
        /// <summary>
        /// Sets where and how large the agent list opens, relative to gbWork, and gives the picker
        /// the list section name, the company object and the agent group number. Unlike the
        /// customer and supplier pickers, it gets no Items built here.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {

                alstAgent.X_Axis = gbWork.Location.X + 70;
                alstAgent.Y_Axis = gbWork.Location.Y + 120;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.strSectionName = "UserAccountList12";
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Selected Indexed Events

        /// <summary>
        /// Picking an agent refreshes the grid at once. The customer, customer-party, supplier and
        /// supplier-party pickers below do the same.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {

            try
            {
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Refreshes only after Load has finished, because Load setting the combo text raises this
        /// event as well.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// The customer picker and the customer-party picker sit at the same place, so only one is
        /// shown. The hidden one is cleared (SelId 0, SelText empty) so that Fill_InviceGridView
        /// does not filter by a value the user can no longer see. Switching does not refresh the
        /// grid by itself.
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The same swap for the supplier and supplier-party pickers, which also share one
        /// position. The hidden picker's selection is cleared, and the grid is not refreshed.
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_SelIndexChanged()
        {

            try
            {
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplier1_SelIndexChanged()
        {

            try
            {
                Fill_InviceGridView();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region alst Show List Events///////////////////////////////////////////////
        /// <summary>
        /// Builds the customer list each time it opens, so it holds the accounts the data layer
        /// returns at that moment. It reads the customer group with an empty second argument, where
        /// alstCustParty_ShowList passes "Y". Each account becomes an item holding its name and
        /// account id.
        /// </summary>
        private void alstCustomer_ShowList()  //Customer
        {
            try
            {

                alstCustomer.X_Axis = gbWork.Location.X + 530;
                alstCustomer.Y_Axis = gbWork.Location.Y - 30;
                alstCustomer.W_Width = 300;
                alstCustomer.H_Height = 350;


                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                AccountList = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpCustomer, "");

                List<AmisysItem> Item = new List<AmisysItem>();
                for (int i = 0; i < AccountList.Count; i++)
                {
                    Item.Add(new AmisysItem(AccountList[i].Name__AM_AccName, AccountList[i].Id__AM_AccId));
                }
                alstCustomer.Items = Item;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like alstCustomer_ShowList, but it reads the customer group with "Y" for the
        /// customer-party picker.
        /// </summary>
        private void alstCustParty_ShowList()  //Customer
        {
            try
            {

                alstCustParty.X_Axis = gbWork.Location.X + 530;
                alstCustParty.Y_Axis = gbWork.Location.Y - 30;
                alstCustParty.W_Width = 300;
                alstCustParty.H_Height = 350;

                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                AccountList = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpCustomer, "Y");

                List<AmisysItem> Item = new List<AmisysItem>();
                for (int i = 0; i < AccountList.Count; i++)
                {
                    Item.Add(new AmisysItem(AccountList[i].Name__AM_AccName, AccountList[i].Id__AM_AccId));
                }
                alstCustParty.Items = Item;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the supplier list from the supplier group with an empty flag each time it opens;
        /// alstSupplierParty_ShowList passes "Y".
        /// </summary>
        private void alstSupplier1_ShowList()  //Supplier
        {
            try
            {

                alstSupplier1.X_Axis = gbWork.Location.X + 530;
                alstSupplier1.Y_Axis = gbWork.Location.Y - 3;
                alstSupplier1.W_Width = 300;
                alstSupplier1.H_Height = 350;

                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                AccountList = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpSupplier, "");

                List<AmisysItem> Item = new List<AmisysItem>();
                for (int i = 0; i < AccountList.Count; i++)
                {
                    Item.Add(new AmisysItem(AccountList[i].Name__AM_AccName, AccountList[i].Id__AM_AccId));
                }
                alstSupplier1.Items = Item;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The supplier-party list: the supplier group read with "Y", placed at the same spot as
        /// the supplier list.
        /// </summary>
        private void alstSupplierParty_ShowList()  //Supplier
        {
            try
            {

                alstSupplierParty.X_Axis = gbWork.Location.X + 530;
                alstSupplierParty.Y_Axis = gbWork.Location.Y - 3;
                alstSupplierParty.W_Width = 300;
                alstSupplierParty.H_Height = 350;

                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                AccountList = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpSupplier, "Y");

                List<AmisysItem> Item = new List<AmisysItem>();
                for (int i = 0; i < AccountList.Count; i++)
                {
                    Item.Add(new AmisysItem(AccountList[i].Name__AM_AccName, AccountList[i].Id__AM_AccId));
                }
                alstSupplierParty.Items = Item;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Creates commission bill records for the checked, visible rows in two passes. The first
        /// pass checks every such row. The second builds one record per row, and all records are
        /// saved in one call. A row fails the check when its CommFlag is neither "F" nor "C", or
        /// when the cell at column 42 reads "0". A single failure stops the action before anything
        /// is saved. A null value in either cell throws in ToString, and the catch reports it.
        /// </summary>
        private void btngenerateBill_Click(object sender, EventArgs e)
        {
            try
            {
                int unCheck = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if ((dataGridView1["CommFlag", i].Value.ToString() != "F" && dataGridView1["CommFlag", i].Value.ToString() != "C") ||
                                dataGridView1[42, i].Value.ToString() == "0")
                            {
                                unCheck++;
                            }

                        }

                    }
                }

                if (unCheck > 0)
                {
                    MessageBox.Show("Please select Only Paid Bill and Updated Comm Per .......  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                List<ABM6_reference.referenceM> CommList = new List<ABM6_reference.referenceM>();
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // Each record takes the invoice id, reference number, date, customer,
                            // supplier, agent and bill amount from its row, with the amount also
                            // written out in words. Type "COMR", RefType "Z", RefId 0, sign 'D'
                            // and the "F" clear flags are the same on every record.
                            ABM6_reference.referenceM OCom = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);

                            OCom.Id__R_Id = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                            string CustRef = OCom.Id__R_Id.ToString();
                            // The record id is five characters starting at the eighth digit of the
                            // invoice id, so id 123456789012 gives "89012" and RecId 89012. An id
                            // with fewer than 12 digits makes Substring throw. That ends the
                            // action in the catch before the save.
                            CustRef = CustRef.Substring(7, 5);

                            OCom.MacId__R_MacId = Program.oGlobal.MacId;
                            OCom.RecId__R_RecId = Convert.ToInt32(CustRef.ToString());
                            OCom.UserId__R_UserId = Program.UserId;
                            OCom.Year__R_Year = Program.CurrentYear;

                            OCom.Type__R_Type = "COMR";
                            OCom.RefId__R_RefId = 0;
                            OCom.RefType__R_RefType = "Z";


                            OCom.No__R_No = dataGridView1["IM_CustRefNo", i].Value.ToString();
                            OCom.Date__R_Date = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            OCom.AccId__R_AccId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            OCom.Acc2Id__R_Acc2Id = Convert.ToInt64(dataGridView1["IM_SuppId", i].Value.ToString());
                            OCom.Amount__R_Amt = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                            OCom.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(OCom.Amount__R_Amt, "");
                            OCom.Sign__R_Sign = 'D';
                            OCom.Clear__R_Clear = "F";
                            OCom.ManualClear__R_ManualClear = "F";
                            OCom.AgentId__R_AgentId = Convert.ToInt32(dataGridView1["IM_AgentId", i].Value.ToString());

                            CommList.Add(OCom);


                        }
                    }
                }
                // With no checked visible rows nothing is saved and no message appears.
                if (CommList.Count > 0)
                {
                    Program.ObjInvoiceDL.SaveAgency_CommisionToreference(ref CommList, "Save");
                    // Rows are marked as generated in the grid only after the save succeeds.
                    for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1.Rows[i].Visible && Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.YellowGreen;
                            dataGridView1["CommFlag", i].Value = "T";
                        }
                    }
                    MessageBox.Show("SuccessFully Created......", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Every checkbox is cleared at the end, hidden rows included, whether or not any
                // record was saved.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Decides, for each cell entered, whether the whole grid is read-only, so in effect it
        /// decides whether the current cell can be edited. The totals row stays read-only. Column
        /// 0, the checkbox, can be edited on every other row. On other columns, a row whose
        /// CommFlag is set to anything but "F" is locked; otherwise only IM_CommPer can be edited.
        /// A null CommFlag counts as editable.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;

                if (!(dataGridView1.Rows.Count - 1 == e.RowIndex))
                {
                    if (e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    if (dataGridView1["CommFlag", e.RowIndex].Value != null && dataGridView1["CommFlag", e.RowIndex].Value.ToString() != "F")
                    {
                        dataGridView1.ReadOnly = true;
                        return;
                    }
                    if (dataGridView1.Columns[e.ColumnIndex].Name == "IM_CommPer")
                    {

                        dataGridView1.ReadOnly = false;
                        return;
                    }

                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Only IM_CommPer edits made after a completed FillGV recalculate the row. update_Comm
        /// writes this column for every checked row, so each of those writes also runs
        /// Calculate_Comm and saves that row's percentage again.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (BlnFlag)
                {
                    if (dataGridView1.Columns[e.ColumnIndex].Name == "IM_CommPer")
                    {
                        Calculate_Comm(e.RowIndex);
                    }
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the percentage typed in txtAgnetCommPer to the checked, visible rows. Rows with
        /// CommFlag null or "F" are collected into a comma list of invoice ids; other checked rows
        /// are counted as rejected. If no row was collected, the user is asked to select records,
        /// even when rejected rows exist. Otherwise a single rejected row stops the action. Ids
        /// 101, 102 and 105 give "101,102,105,", and the trailing comma is cut off before use.
        /// </summary>
        private void btnUpdateComm_Click(object sender, EventArgs e)
        {
            try
            {
                int unCheck = 0;
                string ChlIds = "";
                int Count = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // A null CommFlag counts as ungenerated here, as it does in CellEnter.
                            if (dataGridView1["CommFlag", i].Value != null && dataGridView1["CommFlag", i].Value.ToString() != "F")
                            {
                                unCheck++;
                            }

                            else
                            {
                                long ChlId;
                                ChlId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ChlIds = ChlIds + ChlId.ToString() + ",";
                                Count++;
                            }

                        }

                    }
                }
                if (Count > 0)
                {
                    ChlIds = ChlIds.Substring(0, ChlIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please select any records You want update  Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (unCheck > 0)
                {
                    MessageBox.Show("Please select Only  UnGenerated Bill .......  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }

                // An empty box or exactly "0" is refused; "0.0" passes this check.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                switch (MessageBox.Show("Are You sure want to update  Comm for selected Record", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // After the user confirms, the percentage is saved for all collected ids in
                    // one call. update_Comm then writes it into the grid, and through
                    // CellValueChanged that recomputes NetComm for each of those rows. The box is
                    // reset to "0", a value the next click refuses until a new one is typed.
                    case DialogResult.Yes:
                        double Comm = 0;
                        Comm = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_Comm(ChlIds, Comm);
                        update_Comm();
                        MessageBox.Show("Update Record Saved Successfully .");
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the text of txtAgnetCommPer into IM_CommPer of each checked, visible row. Unlike
        /// the other handlers, its catch only logs the error and shows no message.
        /// </summary>
        public void update_Comm()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {

                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            dataGridView1["IM_CommPer", i].Value = txtAgnetCommPer.Text.ToString();
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the agent commission form for the checked, visible rows of one supplier. A
        /// supplier or a supplier party must be picked. A checked row with both PymtAmt and RcvdAmt
        /// at 0 stops the action. This check reads PymtAmt as Set_Color_CalculateTotal left it,
        /// which for unpaid rows is the bill amount. Ids of rows whose CommFlag is null or "F" are
        /// then passed on as one comma list.
        /// </summary>
        private void btnAgentComm_Click(object sender, EventArgs e)
        {
            try
            {
                // Without a supplier party, setting Text to "Supplier" runs
                // cmbSupplier_SelectedIndexChanged, which shows the supplier picker.
                if (alstSupplierParty.SelId == 0)
                {
                    cmbSupplier.Text = cmbSupplier.Items[1].ToString();
                }
                // With neither picker set, focus goes to the supplier picker and nothing opens.
                if (alstSupplier1.SelId == 0 && alstSupplierParty.SelId == 0)
                {
                    MessageBox.Show("Please Select Any Supplier ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    alstSupplier1.Focus();
                    return;
                }
                int unCheck = 0;

                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            double PymtAmt = 0;
                            double RcvdAmt = 0;
                            if (dataGridView1["PymtAmt", i].Value != null && dataGridView1["PymtAmt", i].Value.ToString() != "")
                            {
                                PymtAmt = Convert.ToDouble(dataGridView1["PymtAmt", i].Value.ToString());
                            }
                            if (dataGridView1["RcvdAmt", i].Value != null && dataGridView1["RcvdAmt", i].Value.ToString() != "")
                            {
                                RcvdAmt = Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString());
                            }
                            if (PymtAmt == 0 && RcvdAmt == 0)
                            {
                                unCheck++;
                            }
                        }
                    }
                }
                if (unCheck > 0)
                {
                    MessageBox.Show("Please select Only Paid Bill and Updated Comm Per .......  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                string ChlIds = "";
                int Count = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // Only rows with CommFlag null or "F" go into the id list; checked
                            // rows with any other flag are left out of it.
                            if (dataGridView1["CommFlag", i].Value != null && dataGridView1["CommFlag", i].Value.ToString() != "F")
                            {
                                unCheck++;
                            }

                            else
                            {
                                long ChlId;
                                ChlId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                ChlIds = ChlIds + ChlId.ToString() + ",";
                                Count++;
                            }

                        }

                    }
                }
                if (Count > 0)
                {
                    ChlIds = ChlIds.Substring(0, ChlIds.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please select any records to Ganerate Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // The agent commission form opens as a non-modal child of this form's MDI
                        // parent. It gets DirectFlag "T", the id list and today as both received
                        // dates. It also gets the supplier-party id when one is picked, otherwise
                        // the supplier id.
                        ABM_6.Forms.Invoice.frmAgentcommNewAgency frm = new ABM_6.Forms.Invoice.frmAgentcommNewAgency();
                        frm.DirectFlag = "T";
                        frm.strChallanId = ChlIds;
                        frm.FromDate_Rcvd = DateTime.Now;
                        frm.ToDate_Rcvd = DateTime.Now;
                        if (alstSupplierParty.SelId > 0)
                        {
                            frm.SupplierId = alstSupplierParty.SelId;
                        }
                        else
                        {
                            frm.SupplierId = alstSupplier1.SelId;
                        }
                        frm.MdiParent = this.MdiParent;
                        frm.Show();
                        break;
                    case DialogResult.No:
                        break;
                }
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Seven list entries go to Print_Report, which stages rows in the report table. The four
        /// others, Commission and the three GST lists, go to Print_Report_New, which passes the ids
        /// as report parameters instead.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbPrintList.Text == "Customerwise Detail")
                {
                    Print_Report();
                }
                else if (cmbPrintList.Text == "Supplierwise Detail")
                {
                    Print_Report();
                }
                else if (cmbPrintList.Text == "Agentwise Detail")
                {
                    Print_Report();
                }
                else if (cmbPrintList.Text == "Supplier wise")
                {
                    Print_Report();
                }
                else if (cmbPrintList.Text == "Customer wise")
                {
                    Print_Report();
                }
                else if (cmbPrintList.Text == "Agent wise")
                {
                    Print_Report();
                }
                else if (cmbPrintList.Text == "Commision Report")
                {
                    Print_Report();
                }
                else
                {
                    Print_Report_New();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stages the checked, visible rows for a report viewer. It first deletes this machine's
        /// rows from the report table by MacId. It then builds one rpt_invoice per row and saves
        /// them all in one call. Last, it opens the viewer with MacId as its first parameter value,
        /// so the report reads the rows staged here. The delete runs before the loop, so a
        /// conversion error on any row leaves the table cleared and nothing saved.
        /// </summary>
        public void Print_Report()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                char Visible = 'Y';
                string rptname = "";

                if (cmbPrintList.Text == "Customerwise Detail")
                {
                    Visible = 'N';
                    rptname = "CommisionCustomerWise.Rpt";
                }
                else if (cmbPrintList.Text == "Supplierwise Detail")
                {
                    Visible = 'N';
                    rptname = "CommisionSuppWise.Rpt";
                }
                else if (cmbPrintList.Text == "Agentwise Detail")
                {
                    Visible = 'N';
                    rptname = "CommisionAgentWise.Rpt";
                }
                else if (cmbPrintList.Text == "Supplier wise")
                {
                    rptname = "CommisionSupplier.Rpt";
                }
                else if (cmbPrintList.Text == "Customer wise")
                {
                    rptname = "CommisionCustomer.Rpt";
                }
                else if (cmbPrintList.Text == "Agent wise")
                {
                    rptname = "CommisionAgent.Rpt";
                }
                else if (cmbPrintList.Text == "Commision Report")
                {
                    rptname = "CommisionReport.Rpt";
                }
                else
                {
                    Visible = 'N';
                    rptname = "Commision.rpt";
                }

                // The Visible value stored with each row follows the address option: 'N' for
                // WithOut Address, 'Y' otherwise.
                if (rbtnWithoutAdd.Checked)
                {
                    Visible = 'N';
                }
                else
                {
                    Visible = 'Y';
                }


                int CRows = Program.ObjInvoiceDL.Delete_rpt_invoice(Program.oGlobal.MacId);
                List<rpt_invoice> objList = new List<rpt_invoice>();
                int rows = dataGridView1.Rows.Count;
                for (int i = 0; i < rows - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            rpt_invoice obj = new rpt_invoice();
                            // Most cells go straight through Convert and must hold a valid value.
                            // Only IM_Chrg10Amt, PymtAmt and WithInDays are skipped when null or
                            // empty, and those fields are then left unset.
                            obj.Id__IM_Id = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                            obj.InvoiceNumber__IM_InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                            obj.Date__IM_Date = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            obj.CustRefNo__IM_CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                            obj.LRNo__IM_LRNo = dataGridView1["IM_LrNo", i].Value.ToString();
                            obj.LRDate__IM_LRDate = Convert.ToDateTime(dataGridView1["IM_LrDate", i].Value.ToString());

                            obj.PartyName__IM_CPartyName = dataGridView1["PartyNameCustomer", i].Value.ToString();
                            obj.PartyId__IM_CPartyId = Convert.ToInt32(dataGridView1["IM_CpartyId", i].Value.ToString());
                            obj.CustomerName__IM_CustName = dataGridView1["CustomerName", i].Value.ToString();
                            obj.CustomerId__IM_CustId = Convert.ToInt32(dataGridView1["IM_CustId", i].Value.ToString());

                            obj.SuppPartyName__IM_SPartyName = dataGridView1["PartyNameSupplier", i].Value.ToString();
                            obj.SuppPartyId__IM_SPartyId = Convert.ToInt32(dataGridView1["IM_SpartyId", i].Value.ToString());
                            obj.SuppName__IM_SuppName = dataGridView1["SupplierName", i].Value.ToString();
                            // A single supplier or customer picked in the filter replaces the
                            // row's party name and id. With supplier 40 picked, every staged row
                            // carries supplier-party id 40 and that supplier's name.
                            if (alstSupplier1.SelId > 0)
                            {
                                obj.SuppPartyName__IM_SPartyName = alstSupplier1.SelText;
                                obj.SuppPartyId__IM_SPartyId = alstSupplier1.SelId;
                            }
                            if (alstCustomer.SelId > 0)
                            {
                                obj.PartyName__IM_CPartyName = alstCustomer.SelText;
                                obj.PartyId__IM_CPartyId = alstCustomer.SelId;
                            }

                            obj.SuppId__IM_SuppId = Convert.ToInt32(dataGridView1[18, i].Value.ToString());
                            obj.AgentName__IM_AgentName = dataGridView1["AgentName", i].Value.ToString();
                            obj.AgentId__IM_AgentId = Convert.ToInt32(dataGridView1["IM_AgentId", i].Value.ToString());
                            obj.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());

                            obj.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dataGridView1["IM_Chrg2Amt", i].Value.ToString());
                            obj.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dataGridView1["IM_Chrg3Amt", i].Value.ToString());
                            obj.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dataGridView1["IM_Chrg4Amt", i].Value.ToString());
                            obj.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dataGridView1["IM_Chrg5Amt", i].Value.ToString());
                            obj.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dataGridView1["IM_Chrg6Amt", i].Value.ToString());
                            obj.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dataGridView1["IM_Chrg7Amt", i].Value.ToString());
                            obj.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dataGridView1["IM_Chrg9Amt", i].Value.ToString());
                            if (dataGridView1["IM_Chrg10Amt", i].Value != null && dataGridView1["IM_Chrg10Amt", i].Value.ToString() != "")
                            {
                                obj.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1["IM_Chrg10Amt", i].Value.ToString());
                            }

                            obj.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dataGridView1["IM_Chrg1Amt", i].Value.ToString());
                            obj.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dataGridView1["IM_Chrg8Amt", i].Value.ToString());

                            if (dataGridView1["PymtAmt", i].Value != null && dataGridView1["PymtAmt", i].Value.ToString() != "")
                            {
                                obj.NetAmt__IM_NetAmt = Convert.ToDouble(dataGridView1["PymtAmt", i].Value.ToString());
                            }
                            obj.CommPer__IM_CommPer = Convert.ToDouble(dataGridView1["IM_CommPer", i].Value.ToString());

                            // The report fields are reused for other values. NetAmt holds PymtAmt,
                            // which is the commission base after a refresh. TotalAmt01 holds
                            // NetComm, TotalAmt02 holds ANetComm and TotalAmt06 holds WithInDays.
                            obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1["NetComm", i].Value.ToString());
                            obj.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dataGridView1["IM_AgentCommPer", i].Value.ToString());
                            obj.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1["ANetComm", i].Value.ToString());
                            if (dataGridView1["WithInDays", i].Value != null && dataGridView1["WithInDays", i].Value.ToString() != "")
                            {
                                obj.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1["WithInDays", i].Value.ToString());
                            }
                            obj.MacId__IM_MacId = Program.oGlobal.MacId;


                            // Each row carries the period text. For DATEWISE it is " From : ", the
                            // from date, "  -  To : " and the to date, in short date format.
                            // Otherwise it is the month name, or Program.CurrentYear when the
                            // month reads -------All-------.
                            if (amPeriod.Period == "DATEWISE")
                            {
                                obj.Extra1__IT_Extra1 = " From : " + amPeriod.FromDate.ToShortDateString() + "  -  To : " + amPeriod.ToDate.ToShortDateString();
                            }
                            else
                            {
                                if (amPeriod.MonthName.ToString() == "-------All-------")
                                {
                                    obj.Extra1__IT_Extra1 = Program.CurrentYear;
                                }
                                else
                                {
                                    obj.Extra1__IT_Extra1 = amPeriod.MonthName.ToString();
                                }
                            }
                            obj.Visible__IM_Visible = Visible;
                            objList.Add(obj);
                        }
                    }
                }

                // With no checked row, the viewer does not open and the user sees No Record Found.
                if (objList.Count > 0)
                {
                    ObjLedgerDL.SaveIntoRptInvoice(objList);
                    //Show Report
                    ABM_6.Reports.Master.rptViewerCustomer obj = new ABM_6.Reports.Master.rptViewerCustomer();
                    obj.ReportName = rptname.ToString();
                    obj.ReportPath = Program.oGlobal.RptPath;
                    obj.ParameterFieldCount = 3;
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }
                else
                {
                    MessageBox.Show("No Record Found", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints through the plain report viewer without staging rows. The ids of the checked,
        /// visible invoices go as one comma list in the StrIds parameter. With them go
        /// HeaderVisible, the period Header, the bank and cash account ids, InterestFlag and
        /// InterestAC. Here unCheck counts selected rows, and a count of zero stops the print with
        /// a warning.
        /// </summary>
        public void Print_Report_New()
        {
            try
            {
                int unCheck = 0;
                string ChlIds = "";
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ChlId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            ChlId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            ChlIds = ChlIds + ChlId.ToString() + ",";
                            unCheck++;
                        }
                    }
                }
                if (unCheck <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (ChlIds.Length > 0)
                {
                    ChlIds = ChlIds.Substring(0, ChlIds.Length - 1);
                }

                // From btnPrint_Click only Commission and the three GST entries reach this method.
                // Commission matches none of the names below and gets rptCommission.rpt.
                string rptname = "";
                if (cmbPrintList.Text == "Customerwise Detail")
                {

                    rptname = "CommisionCustomerWise.Rpt";
                }
                else if (cmbPrintList.Text == "Supplierwise Detail")
                {

                    rptname = "CommisionSuppWise.Rpt";
                }
                else if (cmbPrintList.Text == "Agentwise Detail")
                {

                    rptname = "CommisionAgentWise.Rpt";
                }
                else if (cmbPrintList.Text == "Supplier wise")
                {
                    rptname = "CommisionSupplier.Rpt";
                }
                else if (cmbPrintList.Text == "Customer wise")
                {
                    rptname = "CommisionCustomer.Rpt";
                }
                else if (cmbPrintList.Text == "Agent wise")
                {
                    rptname = "CommisionAgent.Rpt";
                }
                else if (cmbPrintList.Text == "Commision Report")
                {
                    rptname = "CommisionReport.Rpt";
                }

                else if (cmbPrintList.Text == "Supplier Commission-GST")
                {

                    rptname = "GSTSuppCommissionBillList_A.Rpt";
                }

                else if (cmbPrintList.Text == "Customer Commission-GST")
                {

                    rptname = "GSTCustCommissionBillList_A.Rpt";
                }
                else if (cmbPrintList.Text == "Agent Commission-GST")
                {

                    rptname = "GSTAgentCommissionBillList_A.Rpt";
                }

                else
                {

                    rptname = "rptCommission.rpt";
                }

                // HeaderVisible is "N" for WithOut Address and "Y" otherwise, sent as text rather
                // than as the char Print_Report stores.
                string HeaderVisible = "Y";
                if (rbtnWithoutAdd.Checked)
                {
                    HeaderVisible = "N";
                }
                else
                {
                    HeaderVisible = "Y";
                }
                string Header = "";
                // The header follows the same rule as in Print_Report: From and To dates for
                // DATEWISE, otherwise the month name, or the current year for -------All-------.
                if (amPeriod.Period == "DATEWISE")
                {
                    Header = " From : " + amPeriod.FromDate.ToShortDateString() + "  -  To : " + amPeriod.ToDate.ToShortDateString();
                }
                else
                {
                    if (amPeriod.MonthName.ToString() == "-------All-------")
                    {
                        Header = Program.CurrentYear;
                    }
                    else
                    {
                        Header = amPeriod.MonthName.ToString();
                    }
                }

                // CommOnInterest in the Common INI section, "F" when absent, decides InterestAC.
                // With "T" it carries Program.oGlobal.chrg7; otherwise it is "0".
                string InterestFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CommOnInterest", "F");

                string  BankAccIds = "";
                // The bank and cash group numbers are joined with a comma, and the account data
                // layer turns them into the id list sent as BankAccIds.
                BankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                ABM_6.Reports.Master.rptViewer obj = new ABM_6.Reports.Master.rptViewer();
                obj.ReportName = rptname.ToString();
                obj.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> Item = new List<AmisysItem>();
                Item.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                Item.Add(new AmisysItem("StrIds", 0, ChlIds, 0));
                Item.Add(new AmisysItem("Header", 0, Header, 0));
                Item.Add(new AmisysItem("BankAccIds", 0, BankAccIds, 0));


                Item.Add(new AmisysItem("InterestFlag", 0, InterestFlag, 0));
                if (InterestFlag == "T")
                {
                    Item.Add(new AmisysItem("InterestAC", 0, Program.oGlobal.chrg7.ToString(), 0));
                }
                else
                {
                    Item.Add(new AmisysItem("InterestAC", 0, "0", 0));
                }

                obj.ParameterList = Item;
                obj.Show();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the program-wide selected customer, item, supplier and agent ids. It then stores
        /// a new, unshown instance in Program.frmZGenerateCommReport, so code that opens the form
        /// through that field gets a fresh one rather than this closed form.
        /// </summary>
        private void frmCommissionReportGPA_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGenerateCommReport = new frmCommissionReportGPA();
        }

        /// <summary>
        /// Any key pressed in the city box opens the city list as a modal dialog. Letter keys A to
        /// Z (key values 65 to 90) start its search with that letter, and other keys open it with
        /// no input. The list comes from keyword group 2. The chosen text goes into txtCity, which
        /// raises TextChanged and refreshes the grid. A Tab is then sent to move focus to the next
        /// control.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                AmisysItem SelectedItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> TrItems = new List<Keyword>();
                TrItems = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> Item = new List<AmisysItem>();
                for (int i = 0; i < TrItems.Count; i++)
                {
                    Item.Add(new AmisysItem(TrItems[i].KeyValue__Z_KeyValue, TrItems[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Item;
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 250;
                frm.H_Height = 300;
                frm.ShowDialog();
                SelectedItem = frm.SelItem;
                frm.Dispose();
                txtCity.Text = SelectedItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The same city list as txtCity_KeyDown, filling the supplier city box and refreshing
        /// through its TextChanged.
        /// </summary>
        private void txtSuppCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                AmisysItem SelectedItem;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> TrItems = new List<Keyword>();
                TrItems = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> Item = new List<AmisysItem>();
                for (int i = 0; i < TrItems.Count; i++)
                {
                    Item.Add(new AmisysItem(TrItems[i].KeyValue__Z_KeyValue, TrItems[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Item;
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 250;
                frm.H_Height = 300;
                frm.ShowDialog();
                SelectedItem = frm.SelItem;
                frm.Dispose();
                txtSuppCity.Text = SelectedItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every change of the city text, typed or set from the list, refreshes the grid and runs
        /// the query again. Unlike the combo boxes, it is not guarded by FilterFlag.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        private void txtSuppCity_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Guarded by FilterFlag like cmbPaidType, so the text Load sets does not start a query.
        /// </summary>
        private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Opens the colour legend as a modal dialog with the Agency_AC flag.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var Frm = new ABM_6.Setting.frmColorHelp();
            Frm.strFlag = "Agency_AC";
            Frm.ShowDialog();
        }

        /// <summary>
        /// Hands the grid to the shared helper, which copies its data.
        /// </summary>
        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            Weldano.AmiGridView.CopyDataGridData(ref  dataGridView1);
        }

        /// <summary>
        /// The received-date period is visible only while the box is checked, and
        /// Fill_InviceGridView sends the same state as Receiveddtflag. Toggling the box does not
        /// refresh the grid.
        /// </summary>
        private void chkPaymentDate_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPaymentDate.Checked)
            {
                amiRcvdDate.Visible = true;
            }
            else
            {
                amiRcvdDate.Visible = false;
            }
        }
        #endregion
        #region Properties
        #region Designer
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.rbtnWithoutAdd = new System.Windows.Forms.RadioButton();
            this.rbtnWithAdd = new System.Windows.Forms.RadioButton();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnAgentComm = new System.Windows.Forms.Button();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.txtAgnetCommPer = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnUpdateComm = new System.Windows.Forms.Button();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblPartyCust = new System.Windows.Forms.Label();
            this.txtSuppCity = new System.Windows.Forms.TextBox();
            this.alstSupplierParty = new ObbeNix.ObbeNix();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblcustomer = new System.Windows.Forms.Label();
            this.alstAgent = new ObbeNix.ObbeNixGrid();
            this.cmbAccountType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblAgent = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.alstSupplier1 = new ObbeNix.ObbeNix();
            this.alstCustParty = new ObbeNix.ObbeNix();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSupParty = new System.Windows.Forms.Label();
            this.alstCustomer = new ObbeNix.ObbeNix();
            this.btnfilter = new System.Windows.Forms.Button();
            this.cmbPaidType = new System.Windows.Forms.ComboBox();
            this.lblSupplier = new System.Windows.Forms.Label();
            this.cmbSupplier = new System.Windows.Forms.ComboBox();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.txtLrNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbStatus = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cmbComm = new System.Windows.Forms.ComboBox();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.rdUnpaid = new System.Windows.Forms.RadioButton();
            this.lblHeader = new System.Windows.Forms.Label();
            this.rdrcvdcomm = new System.Windows.Forms.RadioButton();
            this.rdall = new System.Windows.Forms.RadioButton();
            this.rdHalfpaid = new System.Windows.Forms.RadioButton();
            this.rdgeneomm = new System.Windows.Forms.RadioButton();
            this.rdpaid = new System.Windows.Forms.RadioButton();
            this.rbHalfrcvd = new System.Windows.Forms.RadioButton();
            this.amiRcvdDate = new AmisysPeriodL.AmisysPeriodL();
            this.chkPaymentDate = new System.Windows.Forms.CheckBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1018, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.rbtnWithoutAdd);
            this.pnlFooter.Controls.Add(this.rbtnWithAdd);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.btnAgentComm);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.txtAgnetCommPer);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnUpdateComm);
            this.pnlFooter.Location = new System.Drawing.Point(5, 614);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1008, 46);
            this.pnlFooter.TabIndex = 2;
            // 
            // rbtnWithoutAdd
            // 
            this.rbtnWithoutAdd.AutoSize = true;
            this.rbtnWithoutAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rbtnWithoutAdd.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.rbtnWithoutAdd.Location = new System.Drawing.Point(21, 20);
            this.rbtnWithoutAdd.Name = "rbtnWithoutAdd";
            this.rbtnWithoutAdd.Size = new System.Drawing.Size(128, 21);
            this.rbtnWithoutAdd.TabIndex = 164;
            this.rbtnWithoutAdd.Text = "&WithOut Address";
            this.rbtnWithoutAdd.UseVisualStyleBackColor = true;
            // 
            // rbtnWithAdd
            // 
            this.rbtnWithAdd.AutoSize = true;
            this.rbtnWithAdd.Checked = true;
            this.rbtnWithAdd.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.rbtnWithAdd.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.rbtnWithAdd.Location = new System.Drawing.Point(21, 3);
            this.rbtnWithAdd.Name = "rbtnWithAdd";
            this.rbtnWithAdd.Size = new System.Drawing.Size(106, 21);
            this.rbtnWithAdd.TabIndex = 163;
            this.rbtnWithAdd.TabStop = true;
            this.rbtnWithAdd.Text = "With &Address";
            this.rbtnWithAdd.UseVisualStyleBackColor = true;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(365, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(79, 24);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnAgentComm
            // 
            this.btnAgentComm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgentComm.ForeColor = System.Drawing.Color.Purple;
            this.btnAgentComm.Location = new System.Drawing.Point(720, 10);
            this.btnAgentComm.Name = "btnAgentComm";
            this.btnAgentComm.Size = new System.Drawing.Size(104, 24);
            this.btnAgentComm.TabIndex = 162;
            this.btnAgentComm.Text = "&Agent Comm";
            this.btnAgentComm.UseVisualStyleBackColor = true;
            this.btnAgentComm.Click += new System.EventHandler(this.btnAgentComm_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(155, 6);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(203, 21);
            this.cmbPrintList.TabIndex = 153;
            // 
            // txtAgnetCommPer
            // 
            this.txtAgnetCommPer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAgnetCommPer.Location = new System.Drawing.Point(541, 8);
            this.txtAgnetCommPer.Name = "txtAgnetCommPer";
            this.txtAgnetCommPer.Size = new System.Drawing.Size(71, 20);
            this.txtAgnetCommPer.TabIndex = 161;
            this.txtAgnetCommPer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAgnetCommPer_KeyPress);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(879, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnUpdateComm
            // 
            this.btnUpdateComm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateComm.ForeColor = System.Drawing.Color.Purple;
            this.btnUpdateComm.Location = new System.Drawing.Point(618, 10);
            this.btnUpdateComm.Name = "btnUpdateComm";
            this.btnUpdateComm.Size = new System.Drawing.Size(96, 24);
            this.btnUpdateComm.TabIndex = 156;
            this.btnUpdateComm.Text = "Update Comm";
            this.btnUpdateComm.UseVisualStyleBackColor = true;
            this.btnUpdateComm.Click += new System.EventHandler(this.btnUpdateComm_Click);
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(4, 34);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 569);
            this.gbWork.TabIndex = 1;
            this.gbWork.TabStop = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lblPartyCust);
            this.groupBox1.Controls.Add(this.txtSuppCity);
            this.groupBox1.Controls.Add(this.alstSupplierParty);
            this.groupBox1.Controls.Add(this.txtCity);
            this.groupBox1.Controls.Add(this.lblcustomer);
            this.groupBox1.Controls.Add(this.alstAgent);
            this.groupBox1.Controls.Add(this.cmbAccountType);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblAgent);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.alstSupplier1);
            this.groupBox1.Controls.Add(this.alstCustParty);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblSupParty);
            this.groupBox1.Controls.Add(this.alstCustomer);
            this.groupBox1.Controls.Add(this.btnfilter);
            this.groupBox1.Controls.Add(this.cmbPaidType);
            this.groupBox1.Controls.Add(this.lblSupplier);
            this.groupBox1.Controls.Add(this.cmbSupplier);
            this.groupBox1.Controls.Add(this.txtInvoiceNo);
            this.groupBox1.Controls.Add(this.txtLrNo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(4, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(996, 68);
            this.groupBox1.TabIndex = 183;
            this.groupBox1.TabStop = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label16.ForeColor = System.Drawing.Color.Black;
            this.label16.Location = new System.Drawing.Point(742, 43);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(51, 17);
            this.label16.TabIndex = 158;
            this.label16.Text = "&7 S.City";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(2, 17);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(15, 17);
            this.label15.TabIndex = 0;
            this.label15.Text = "&0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(742, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 17);
            this.label3.TabIndex = 157;
            this.label3.Text = "&2 C.City";
            // 
            // lblPartyCust
            // 
            this.lblPartyCust.AutoSize = true;
            this.lblPartyCust.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblPartyCust.ForeColor = System.Drawing.Color.Black;
            this.lblPartyCust.Location = new System.Drawing.Point(472, 21);
            this.lblPartyCust.Name = "lblPartyCust";
            this.lblPartyCust.Size = new System.Drawing.Size(75, 17);
            this.lblPartyCust.TabIndex = 150;
            this.lblPartyCust.Text = "Cust Party :";
            this.lblPartyCust.Visible = false;
            // 
            // txtSuppCity
            // 
            this.txtSuppCity.Location = new System.Drawing.Point(795, 40);
            this.txtSuppCity.Name = "txtSuppCity";
            this.txtSuppCity.Size = new System.Drawing.Size(129, 21);
            this.txtSuppCity.TabIndex = 12;
            this.txtSuppCity.TextChanged += new System.EventHandler(this.txtSuppCity_TextChanged);
            this.txtSuppCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSuppCity_KeyDown);
            // 
            // alstSupplierParty
            // 
            this.alstSupplierParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.alstSupplierParty.Location = new System.Drawing.Point(554, 38);
            this.alstSupplierParty.Margin = new System.Windows.Forms.Padding(5);
            this.alstSupplierParty.Name = "alstSupplierParty";
            this.alstSupplierParty.SelId = 0;
            this.alstSupplierParty.SelText = "";
            this.alstSupplierParty.SelText2 = "";
            this.alstSupplierParty.ShowDefault = false;
            this.alstSupplierParty.Size = new System.Drawing.Size(185, 26);
            this.alstSupplierParty.TabIndex = 11;
            this.alstSupplierParty.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstSupplierParty_SelIndexChanged);
            this.alstSupplierParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstSupplierParty_ShowList);
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(795, 15);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(129, 21);
            this.txtCity.TabIndex = 5;
            this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
            this.txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCity_KeyDown);
            // 
            // lblcustomer
            // 
            this.lblcustomer.AutoSize = true;
            this.lblcustomer.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblcustomer.ForeColor = System.Drawing.Color.Black;
            this.lblcustomer.Location = new System.Drawing.Point(472, 21);
            this.lblcustomer.Name = "lblcustomer";
            this.lblcustomer.Size = new System.Drawing.Size(72, 17);
            this.lblcustomer.TabIndex = 151;
            this.lblcustomer.Text = "Customer :";
            // 
            // alstAgent
            // 
            this.alstAgent.Location = new System.Drawing.Point(66, 41);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.Size = new System.Drawing.Size(101, 22);
            this.alstAgent.TabIndex = 6;
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.alstAgent.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstAgent_ShowList);
            // 
            // cmbAccountType
            // 
            this.cmbAccountType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccountType.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbAccountType.FormattingEnabled = true;
            this.cmbAccountType.Location = new System.Drawing.Point(377, 16);
            this.cmbAccountType.Name = "cmbAccountType";
            this.cmbAccountType.Size = new System.Drawing.Size(95, 23);
            this.cmbAccountType.TabIndex = 3;
            this.cmbAccountType.SelectedIndexChanged += new System.EventHandler(this.cmbAccountType_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(361, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 17);
            this.label5.TabIndex = 12;
            this.label5.Text = "&6";
            // 
            // lblAgent
            // 
            this.lblAgent.AutoSize = true;
            this.lblAgent.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblAgent.ForeColor = System.Drawing.Color.Black;
            this.lblAgent.Location = new System.Drawing.Point(2, 43);
            this.lblAgent.Name = "lblAgent";
            this.lblAgent.Size = new System.Drawing.Size(60, 17);
            this.lblAgent.TabIndex = 9;
            this.lblAgent.Text = "&4 Agent :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(177, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "&L.R:";
            // 
            // alstSupplier1
            // 
            this.alstSupplier1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.alstSupplier1.Location = new System.Drawing.Point(554, 38);
            this.alstSupplier1.Margin = new System.Windows.Forms.Padding(5);
            this.alstSupplier1.Name = "alstSupplier1";
            this.alstSupplier1.SelId = 0;
            this.alstSupplier1.SelText = "";
            this.alstSupplier1.SelText2 = "";
            this.alstSupplier1.ShowDefault = false;
            this.alstSupplier1.Size = new System.Drawing.Size(185, 26);
            this.alstSupplier1.TabIndex = 10;
            this.alstSupplier1.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstSupplier1_SelIndexChanged);
            this.alstSupplier1.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstSupplier1_ShowList);
            // 
            // alstCustParty
            // 
            this.alstCustParty.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.alstCustParty.Location = new System.Drawing.Point(554, 13);
            this.alstCustParty.Margin = new System.Windows.Forms.Padding(5);
            this.alstCustParty.Name = "alstCustParty";
            this.alstCustParty.SelId = 0;
            this.alstCustParty.SelText = "";
            this.alstCustParty.SelText2 = "";
            this.alstCustParty.ShowDefault = false;
            this.alstCustParty.Size = new System.Drawing.Size(185, 26);
            this.alstCustParty.TabIndex = 4;
            this.alstCustParty.Visible = false;
            this.alstCustParty.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstCustParty_SelIndexChanged);
            this.alstCustParty.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCustParty_ShowList);
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amPeriod.Location = new System.Drawing.Point(25, 12);
            this.amPeriod.Month = "1";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new System.Drawing.Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(360, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 17);
            this.label4.TabIndex = 2;
            this.label4.Text = "&1";
            // 
            // lblSupParty
            // 
            this.lblSupParty.AutoSize = true;
            this.lblSupParty.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblSupParty.ForeColor = System.Drawing.Color.Black;
            this.lblSupParty.Location = new System.Drawing.Point(472, 46);
            this.lblSupParty.Name = "lblSupParty";
            this.lblSupParty.Size = new System.Drawing.Size(80, 17);
            this.lblSupParty.TabIndex = 154;
            this.lblSupParty.Text = "Supp Party :";
            // 
            // alstCustomer
            // 
            this.alstCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.alstCustomer.Location = new System.Drawing.Point(554, 13);
            this.alstCustomer.Margin = new System.Windows.Forms.Padding(5);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.SelText2 = "";
            this.alstCustomer.ShowDefault = false;
            this.alstCustomer.Size = new System.Drawing.Size(185, 26);
            this.alstCustomer.TabIndex = 2;
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // btnfilter
            // 
            this.btnfilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnfilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnfilter.ForeColor = System.Drawing.Color.Purple;
            this.btnfilter.Location = new System.Drawing.Point(925, 38);
            this.btnfilter.Name = "btnfilter";
            this.btnfilter.Size = new System.Drawing.Size(67, 25);
            this.btnfilter.TabIndex = 13;
            this.btnfilter.Text = "&Filter";
            this.btnfilter.UseVisualStyleBackColor = true;
            this.btnfilter.Click += new System.EventHandler(this.btnfilter_Click);
            // 
            // cmbPaidType
            // 
            this.cmbPaidType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPaidType.FormattingEnabled = true;
            this.cmbPaidType.Location = new System.Drawing.Point(925, 13);
            this.cmbPaidType.Name = "cmbPaidType";
            this.cmbPaidType.Size = new System.Drawing.Size(67, 23);
            this.cmbPaidType.TabIndex = 5;
            this.cmbPaidType.SelectedIndexChanged += new System.EventHandler(this.cmbPaidType_SelectedIndexChanged);
            // 
            // lblSupplier
            // 
            this.lblSupplier.AutoSize = true;
            this.lblSupplier.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.lblSupplier.ForeColor = System.Drawing.Color.Black;
            this.lblSupplier.Location = new System.Drawing.Point(472, 46);
            this.lblSupplier.Name = "lblSupplier";
            this.lblSupplier.Size = new System.Drawing.Size(64, 17);
            this.lblSupplier.TabIndex = 155;
            this.lblSupplier.Text = "Supplier :";
            // 
            // cmbSupplier
            // 
            this.cmbSupplier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSupplier.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbSupplier.FormattingEnabled = true;
            this.cmbSupplier.Location = new System.Drawing.Point(378, 41);
            this.cmbSupplier.Name = "cmbSupplier";
            this.cmbSupplier.Size = new System.Drawing.Size(94, 23);
            this.cmbSupplier.TabIndex = 9;
            this.cmbSupplier.SelectedIndexChanged += new System.EventHandler(this.cmbSupplier_SelectedIndexChanged);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(307, 41);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(46, 21);
            this.txtInvoiceNo.TabIndex = 8;
            // 
            // txtLrNo
            // 
            this.txtLrNo.Location = new System.Drawing.Point(209, 41);
            this.txtLrNo.Name = "txtLrNo";
            this.txtLrNo.Size = new System.Drawing.Size(46, 21);
            this.txtLrNo.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(256, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 10;
            this.label1.Text = "&InvNo";
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.chkPaymentDate);
            this.gbWork1.Controls.Add(this.amiRcvdDate);
            this.gbWork1.Controls.Add(this.linkLabel1);
            this.gbWork1.Controls.Add(this.label7);
            this.gbWork1.Controls.Add(this.cmbStatus);
            this.gbWork1.Controls.Add(this.label6);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.cmbComm);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Location = new System.Drawing.Point(3, 75);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 478);
            this.gbWork1.TabIndex = 21;
            this.gbWork1.TabStop = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(935, 18);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(62, 15);
            this.linkLabel1.TabIndex = 185;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "ColorHelp";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Purple;
            this.label7.Location = new System.Drawing.Point(295, 14);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(50, 17);
            this.label7.TabIndex = 184;
            this.label7.Text = "Status:";
            // 
            // cmbStatus
            // 
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbStatus.FormattingEnabled = true;
            this.cmbStatus.Location = new System.Drawing.Point(348, 10);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.Size = new System.Drawing.Size(123, 23);
            this.cmbStatus.TabIndex = 183;
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.Purple;
            this.label6.Location = new System.Drawing.Point(97, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 17);
            this.label6.TabIndex = 182;
            this.label6.Text = "Comm On:";
            this.label6.Visible = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(6, 37);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(991, 437);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // cmbComm
            // 
            this.cmbComm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComm.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.cmbComm.FormattingEnabled = true;
            this.cmbComm.Location = new System.Drawing.Point(169, 10);
            this.cmbComm.Name = "cmbComm";
            this.cmbComm.Size = new System.Drawing.Size(123, 23);
            this.cmbComm.TabIndex = 181;
            this.cmbComm.Visible = false;
            this.cmbComm.SelectedIndexChanged += new System.EventHandler(this.cmbComm_SelectedIndexChanged);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(12, 14);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 0;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.rdUnpaid);
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.rdrcvdcomm);
            this.pnlHeader.Controls.Add(this.rdall);
            this.pnlHeader.Controls.Add(this.rdHalfpaid);
            this.pnlHeader.Controls.Add(this.rdgeneomm);
            this.pnlHeader.Controls.Add(this.rdpaid);
            this.pnlHeader.Controls.Add(this.rbHalfrcvd);
            this.pnlHeader.Location = new System.Drawing.Point(6, 15);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 49;
            // 
            // rdUnpaid
            // 
            this.rdUnpaid.AutoSize = true;
            this.rdUnpaid.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdUnpaid.Location = new System.Drawing.Point(110, 20);
            this.rdUnpaid.Name = "rdUnpaid";
            this.rdUnpaid.Size = new System.Drawing.Size(76, 17);
            this.rdUnpaid.TabIndex = 174;
            this.rdUnpaid.TabStop = true;
            this.rdUnpaid.Text = "&UnPaid Bill";
            this.rdUnpaid.UseVisualStyleBackColor = false;
            this.rdUnpaid.Visible = false;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(7, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(1004, 12);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "COMMISSIONS REPORT\r\n";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rdrcvdcomm
            // 
            this.rdrcvdcomm.AutoSize = true;
            this.rdrcvdcomm.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdrcvdcomm.Location = new System.Drawing.Point(500, 20);
            this.rdrcvdcomm.Name = "rdrcvdcomm";
            this.rdrcvdcomm.Size = new System.Drawing.Size(83, 17);
            this.rdrcvdcomm.TabIndex = 178;
            this.rdrcvdcomm.TabStop = true;
            this.rdrcvdcomm.Text = "Rcvd Comm";
            this.rdrcvdcomm.UseVisualStyleBackColor = false;
            this.rdrcvdcomm.Visible = false;
            // 
            // rdall
            // 
            this.rdall.AutoSize = true;
            this.rdall.BackColor = System.Drawing.SystemColors.Control;
            this.rdall.Location = new System.Drawing.Point(697, 20);
            this.rdall.Name = "rdall";
            this.rdall.Size = new System.Drawing.Size(44, 17);
            this.rdall.TabIndex = 180;
            this.rdall.TabStop = true;
            this.rdall.Text = "&ALL";
            this.rdall.UseVisualStyleBackColor = false;
            this.rdall.Visible = false;
            // 
            // rdHalfpaid
            // 
            this.rdHalfpaid.AutoSize = true;
            this.rdHalfpaid.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdHalfpaid.Location = new System.Drawing.Point(274, 20);
            this.rdHalfpaid.Name = "rdHalfpaid";
            this.rdHalfpaid.Size = new System.Drawing.Size(84, 17);
            this.rdHalfpaid.TabIndex = 176;
            this.rdHalfpaid.TabStop = true;
            this.rdHalfpaid.Text = "Half Paid Bill";
            this.rdHalfpaid.UseVisualStyleBackColor = false;
            this.rdHalfpaid.Visible = false;
            // 
            // rdgeneomm
            // 
            this.rdgeneomm.AutoSize = true;
            this.rdgeneomm.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdgeneomm.Location = new System.Drawing.Point(373, 20);
            this.rdgeneomm.Name = "rdgeneomm";
            this.rdgeneomm.Size = new System.Drawing.Size(107, 17);
            this.rdgeneomm.TabIndex = 177;
            this.rdgeneomm.TabStop = true;
            this.rdgeneomm.Text = "Generated Comm";
            this.rdgeneomm.UseVisualStyleBackColor = false;
            this.rdgeneomm.Visible = false;
            // 
            // rdpaid
            // 
            this.rdpaid.AutoSize = true;
            this.rdpaid.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rdpaid.Location = new System.Drawing.Point(200, 20);
            this.rdpaid.Name = "rdpaid";
            this.rdpaid.Size = new System.Drawing.Size(62, 17);
            this.rdpaid.TabIndex = 175;
            this.rdpaid.TabStop = true;
            this.rdpaid.Text = "Paid Bill";
            this.rdpaid.UseVisualStyleBackColor = false;
            this.rdpaid.Visible = false;
            // 
            // rbHalfrcvd
            // 
            this.rbHalfrcvd.AutoSize = true;
            this.rbHalfrcvd.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.rbHalfrcvd.Location = new System.Drawing.Point(596, 20);
            this.rbHalfrcvd.Name = "rbHalfrcvd";
            this.rbHalfrcvd.Size = new System.Drawing.Size(89, 17);
            this.rbHalfrcvd.TabIndex = 179;
            this.rbHalfrcvd.TabStop = true;
            this.rbHalfrcvd.Text = "Half Rcvd Bill";
            this.rbHalfrcvd.UseVisualStyleBackColor = false;
            this.rbHalfrcvd.Visible = false;
            // 
            // amiRcvdDate
            // 
            this.amiRcvdDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amiRcvdDate.FromDate = new System.DateTime(2000, 4, 1, 0, 0, 0, 0);
            this.amiRcvdDate.Location = new System.Drawing.Point(601, 8);
            this.amiRcvdDate.Month = "1";
            this.amiRcvdDate.Name = "amiRcvdDate";
            this.amiRcvdDate.Period = "MONTHWISE";
            this.amiRcvdDate.Size = new System.Drawing.Size(328, 26);
            this.amiRcvdDate.TabIndex = 159;
            this.amiRcvdDate.ToDate = new System.DateTime(2000, 3, 31, 0, 0, 0, 0);
            this.amiRcvdDate.Visible = false;
            // 
            // chkPaymentDate
            // 
            this.chkPaymentDate.AutoSize = true;
            this.chkPaymentDate.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkPaymentDate.Location = new System.Drawing.Point(493, 14);
            this.chkPaymentDate.Name = "chkPaymentDate";
            this.chkPaymentDate.Size = new System.Drawing.Size(110, 21);
            this.chkPaymentDate.TabIndex = 186;
            this.chkPaymentDate.Text = "Payment Date";
            this.chkPaymentDate.UseVisualStyleBackColor = true;
            this.chkPaymentDate.CheckedChanged += new System.EventHandler(this.chkPaymentDate_CheckedChanged);
            // 
            // frmCommissionReportGPA
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmCommissionReportGPA";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmCommissionReportGPA_Load);
            this.Activated += new System.EventHandler(this.frmCommissionReportGPA_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCommissionReportGPA_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmCommissionReportGPA_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbWork;
        /// <summary>
        /// The designer makes the grid read-only; dataGridView1_CellEnter switches ReadOnly on
        /// every cell entered to allow the checkbox and percentage edits.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        /// <summary>
        /// The invoice date period. Load sets it to DATEWISE with today at both ends, and both
        /// print methods read its Period, dates and MonthName for the header.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Label lblAgent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Button btnfilter;
        private System.Windows.Forms.ComboBox cmbPaidType;
        private System.Windows.Forms.ComboBox cmbSupplier;
        private System.Windows.Forms.Label lblSupplier;
        private System.Windows.Forms.Label lblSupParty;
        /// <summary>
        /// alstSupplier1 and alstSupplierParty share one location, as do alstCustomer and
        /// alstCustParty. The supplier and account type combo boxes keep one picker of each pair
        /// visible and clear the other.
        /// </summary>
        private ObbeNix.ObbeNix alstSupplier1;
        private ObbeNix.ObbeNix alstSupplierParty;
        private System.Windows.Forms.Label lblcustomer;
        private System.Windows.Forms.Label lblPartyCust;
        private ObbeNix.ObbeNix alstCustomer;
        private System.Windows.Forms.ComboBox cmbAccountType;
        private ObbeNix.ObbeNix alstCustParty;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.ComboBox cmbPrintList;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox gbWork1;
        private ObbeNix.ObbeNixGrid alstAgent;
        private System.Windows.Forms.RadioButton rdUnpaid;
        private System.Windows.Forms.RadioButton rdall;
        private System.Windows.Forms.RadioButton rdpaid;
        private System.Windows.Forms.RadioButton rbHalfrcvd;
        private System.Windows.Forms.RadioButton rdgeneomm;
        private System.Windows.Forms.RadioButton rdrcvdcomm;
        private System.Windows.Forms.RadioButton rdHalfpaid;
        private System.Windows.Forms.Button btnUpdateComm;
        /// <summary>
        /// The percentage read by btnUpdateComm_Click and update_Comm, limited to digits, points
        /// and Backspace by its KeyPress handler.
        /// </summary>
        private System.Windows.Forms.TextBox txtAgnetCommPer;
        private System.Windows.Forms.Button btnAgentComm;
        /// <summary>
        /// When checked, Print_Report stores 'N' and Print_Report_New sends "N" as the header flag;
        /// rbtnWithAdd starts checked.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtnWithoutAdd;
        private System.Windows.Forms.RadioButton rbtnWithAdd;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtSuppCity;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Hidden in the designer; its selection still feeds CommFlag in Fill_InviceGridView.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbComm;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbStatus;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.CheckBox chkPaymentDate;
        /// <summary>
        /// The received-date period, hidden until chkPaymentDate is checked; its dates are copied
        /// into the filter on every refresh either way.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amiRcvdDate;
        #endregion

        #endregion


    }
}
