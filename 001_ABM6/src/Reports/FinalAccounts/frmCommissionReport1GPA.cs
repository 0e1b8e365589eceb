/*
 * Lists invoices with their commission figures, lets the user narrow them down, and then acts on
 * the rows whose checkbox in column 0 is ticked. The filters are period, customer or customer
 * party, supplier or supplier party, agent, city, LR and invoice number, bill type and bill
 * status. Fill_InviceGridView copies the filter controls into the shared ObjInvoiceFilter and
 * calls FillGV, which loads the shared DataTable, binds it and then runs Set_Color_CalculateTotal
 * to colour the rows, recompute the commission columns and write totals into the grid's last row.
 * The ticked rows feed four actions: updating the commission percent, generating commission
 * reference records, opening the agent commission form, and printing. Every row loop stops at
 * Rows.Count - 1 so that the totals row is never treated as an invoice, and BlnFlag keeps
 * loading-time cell writes from triggering per-row database updates.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using System.Drawing;
using Weldano;
using ObbeNix;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using ABM6_Item;
using ABM_6.MDI;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmCommissionReport1GPA : Form
    {
        #region Class Level Dec.

        /// <summary>
        /// Holds the error text built in each catch block, which is shown in a message box and
        /// written to the exception log; the exception is not rethrown, so the form stays open
        /// after a failure.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Stays "F" until Load has filled all the combo boxes and then becomes "T". The paid-type,
        /// comm and status change handlers reload the grid only when it is "T", so filling those
        /// combos during Load does not start queries against half-set filters.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Is false while FillGV binds and colours rows and true once it finishes.
        /// dataGridView1_CellValueChanged calls Calculate_Comm only when it is true, so the values
        /// Set_Color_CalculateTotal writes do not each cause a database update.
        /// </summary>
        public bool BlnFlag = false;
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// One filter object is reused for every reload; Fill_InviceGridView reassigns each field
        /// it uses before handing it to FillGV, so values from the previous query do not carry over
        /// into those fields.
        /// </summary>
        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Used only by Print_Report, to save the rows built for the printed report.
        /// </summary>
        private ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Filled by reference by the invoice data layer and bound as the grid's DataSource;
        /// Set_Color_CalculateTotal also sums its columns with Compute to build the totals row.
        /// </summary>
        private DataTable dt = new DataTable();

        #endregion

        #region constructor
        public frmCommissionReport1GPA()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds the grid columns from the "CommissionAgency1011" layout. The rest of the form
        /// reads cells by column name (IM_Id, PymtAmt, NetComm, CommFlag, Flag and others) and, in
        /// a few places, by index (0, 18, 42), so that layout has to supply those columns in that
        /// order.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                AmiGridView.SetGridViewList("CommissionAgency1011", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding dt shows only the layout's columns, and each
                // one picks up its data through its own bound property rather than through new
                // columns being added.
                dataGridView1.AutoGenerateColumns = false;
                // Leaves the extra new-row at the end of the grid. Set_Color_CalculateTotal writes
                // the column totals into it, and every loop in the form skips it by stopping at
                // Rows.Count - 1.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception Ex)
            {
                // Same pattern as every handler below: the message names the class and method, is
                // shown to the user and is logged, and the method then simply returns.
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Buttons Events
        #endregion

        #region From Events

        /// <summary>
        /// Sets up the form once. It applies the theme, binds Esc to Cancel, builds the grid
        /// columns, fills every combo with its fixed entries, defaults the period to today and
        /// installs this form's context-menu actions. It does not load any data, so the grid stays
        /// empty until a filter change, Enter or the Filter button triggers Fill_InviceGridView.
        /// </summary>
        private void frmCommissionReport1GPA_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // Esc now clicks btnCancel, which closes the form.
                this.CancelButton = this.btnCancel;
                AddColumn();
                // The selected text is passed unchanged as ObjInvoiceFilter.BillType, so renaming
                // these entries changes the value the data layer receives.
                cmbPaidType.Items.Clear();
                cmbPaidType.Items.Add("--- All ---");
                cmbPaidType.Items.Add("Paid Bills");
                cmbPaidType.Items.Add("UnPaid Bills");
                cmbPaidType.Items.Add("G.R.Bills");
                cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                // Fill_InviceGridView maps these exact strings to CommBillStatus "T" and "F", and
                // anything else, including "--- All ---", to "A".
                cmbStatus.Items.Clear();
                cmbStatus.Items.Add("--- All ---");
                cmbStatus.Items.Add("Generated Bills");
                cmbStatus.Items.Add("UnGenerated Bills");
                cmbStatus.Text = cmbStatus.Items[0].ToString();

                // Setting the text to "Customer" fires cmbAccountType_SelectedIndexChanged, which
                // shows the customer picker and hides and clears the customer-party picker.
                cmbAccountType.Items.Clear();
                cmbAccountType.Items.Add("CustomerMain");
                cmbAccountType.Items.Add("Customer");
                cmbAccountType.Text = cmbAccountType.Items[1].ToString();

                // Setting the text to "Supplier" likewise runs cmbSupplier_SelectedIndexChanged,
                // so the supplier picker is the visible one at start-up.
                cmbSupplier.Items.Clear();
                cmbSupplier.Items.Add("Supplier Main");
                cmbSupplier.Items.Add("Supplier");
                cmbSupplier.Text = cmbSupplier.Items[1].ToString();

                // Mapped in Fill_InviceGridView to CommFlag "R" for Rate, "Q" for Qty and ""
                // otherwise; the combo is hidden in the layout, so it normally stays on "--- All
                // ---".
                cmbComm.Items.Clear();
                cmbComm.Items.Add("--- All ---");
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();

                // btnPrint_Click, Print_Report and Print_Report_New all compare against these
                // exact strings, for example "Commision Report" as spelled here, so any change
                // must be made in all four places.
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

                // The period defaults to a single day, today, in date-wise mode; Print_Report and
                // Print_Report_New build their header text from this mode.
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = System.DateTime.Now;
                amPeriod.ToDate = System.DateTime.Now;
                // Raised only after every combo has its items, so from now on changing paid type,
                // status or comm reloads the grid.
                FilterFlag = "T";

                // The context menu lives in Program.oGlobal and is shared, so it is cleared and
                // refilled with this form's actions. In the shown layout the Generate Commission
                // Bill action has no button, so it can be reached only through this menu.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, this.btnUpdateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission Bill", null, this.btngenerateBill_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, this.btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns the filter controls into ObjInvoiceFilter and reloads the grid through FillGV. A
        /// picker counts as selected only when its SelId is non-zero and its SelText is non-empty;
        /// otherwise its id is set to 0 and its name to "".
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // Reads CityFlag from the company INI file, section "InvoiceAgencyList",
                // defaulting to "S" when the key is missing.
                ObjInvoiceFilter.CityFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "S");

                //-----Start Customer party
                if (alstCustParty.SelId != 0 && alstCustParty.SelText != "")
                {
                    // Choosing a customer party clears CustId, and the customer block that follows
                    // clears PartyId when a customer is chosen. If both pickers hold a selection
                    // the customer wins: party 5 with customer 7 ends as CustId 7 and PartyId 0.
                    // cmbAccountType_SelectedIndexChanged normally clears the hidden picker, so
                    // both are rarely set.
                    ObjInvoiceFilter.PartyId = Convert.ToInt64(alstCustParty.SelId.ToString());
                    ObjInvoiceFilter.PartyName = alstCustParty.SelText.ToString();
                    ObjInvoiceFilter.CustId = 0;
                }
                else
                {
                    ObjInvoiceFilter.PartyId = 0;
                    ObjInvoiceFilter.PartyName = "";
                }
                //-----End Customer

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


                //-----Start Supplier 
                if (alstSupplier1.SelId != 0 && alstSupplier1.SelText != "")
                {
                    // Supplier and supplier party exclude each other in the same way, but here the
                    // party block runs second, so if both pickers hold a selection the supplier
                    // party's id is the one kept.
                    ObjInvoiceFilter.SuppId = Convert.ToInt64(alstSupplier1.SelId.ToString());
                    ObjInvoiceFilter.SuppName = alstSupplier1.SelText.ToString();
                    ObjInvoiceFilter.SuppPartyId = 0;
                }
                else
                {
                    ObjInvoiceFilter.SuppId = 0;

                    ObjInvoiceFilter.SuppName = "";
                }
                // -----Supplier Stop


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
                //-----End   Supplier Party 

                //-----Start Agent
                if (alstAgent.SelId != 0 && alstAgent.SelText != "")
                {
                    // The agent filter is independent of the customer and supplier filters and is
                    // applied together with them.
                    ObjInvoiceFilter.AgentId = Convert.ToInt64(alstAgent.SelId.ToString());
                    ObjInvoiceFilter.AgentName = alstAgent.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.AgentId = 0;
                    ObjInvoiceFilter.AgentName = "";
                }
                ///-----Agent Party End
                
                ObjInvoiceFilter.StationType = "--All--";
                // The main period always comes from amPeriod, whichever mode (date-wise or
                // month-wise) that control is in.
                DateTime FrDt = amPeriod.FromDate;
                ObjInvoiceFilter.FromDate = FrDt;
                DateTime ToDt = amPeriod.ToDate;
                ObjInvoiceFilter.ToDate = ToDt;

                // The received-date range is always copied, and Receiveddtflag follows
                // chkPaymentDate, the same checkbox that shows or hides the amiRcvdDate picker.
                ObjInvoiceFilter.RFromDate =amiRcvdDate.FromDate;
                ObjInvoiceFilter.RToDate = amiRcvdDate.ToDate;
                if (chkPaymentDate.Checked)
                {
                    ObjInvoiceFilter.Receiveddtflag = true;
                }
                else
                {
                    ObjInvoiceFilter.Receiveddtflag = false;
                }


                // The box labelled InvNo supplies the customer reference number, not the invoice
                // number.
                ObjInvoiceFilter.CustRefNo = txtInvoiceNo.Text.ToString();
                ObjInvoiceFilter.TransportName = "";
                // An empty LR box yields LRNo "" rather than null.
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
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.Suffix = "SR";

                ObjInvoiceFilter.CityFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "S");
                // The customer city and supplier city come from two separate boxes and are passed
                // as two separate filter fields.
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
                // Example: "Qty" gives CommFlag "Q"; "--- All ---", or any text that is neither
                // Rate nor Qty, gives "".
                if (cmbComm.Text == "Rate") { ObjInvoiceFilter.CommFlag = "R"; }
                else if (cmbComm.Text == "Qty") { ObjInvoiceFilter.CommFlag = "Q"; }
                else
                {
                    ObjInvoiceFilter.CommFlag = "";
                }

                // The combo's display text, for example "UnPaid Bills", is passed as-is.
                ObjInvoiceFilter.BillType = cmbPaidType.Text;

                // Status choice mapping: "Generated Bills" becomes "T", "UnGenerated Bills"
                // becomes "F", and everything else becomes "A".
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




                // The filled filter is handed to FillGV, which performs the query, binding,
                // colouring and totals.
                this.FillGV(ObjInvoiceFilter);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the user edits IM_CommPer in one row. It saves the new percent for that
        /// invoice straight away through Update_Comm and then sets NetComm to round(PymtAmt ×
        /// CommPer / 100, 2); for example 12500 × 2.5 / 100 gives 312.5. Only NetComm in this row
        /// changes: ANetComm and the totals row keep the values from the last load.
        /// </summary>
        public void Calculate_Comm(int RowIndex)
        {
            try
            {
                int i = RowIndex;
                double NetAmt = 0;
                double CommPer = 0;
                // A DBNull cell is not null but its text is "", and double.Parse rejects "", so an
                // empty amount or percent ends in the catch before anything is saved.
                if (dataGridView1["PymtAmt", i].Value != null)
                {
                    NetAmt = NetAmt + double.Parse(dataGridView1["PymtAmt", i].Value.ToString());
                }

                if (dataGridView1["IM_CommPer", i].Value != null)
                {
                    CommPer = CommPer + double.Parse(dataGridView1["IM_CommPer", i].Value.ToString());
                }
                string IM_Id = dataGridView1["IM_Id", RowIndex].Value.ToString();

                // The database is written before NetComm is recalculated, so if Update_Comm
                // throws, the row still shows the old commission.
                Program.ObjInvoiceDL.Update_Comm(IM_Id, CommPer);

                // Math.Round here uses the default to-even rule for midpoints, while
                // Set_Color_CalculateTotal rounds away from zero, so a value exactly halfway can
                // come out 0.01 apart between the two methods.
                dataGridView1["NetComm", i].Value = Math.Round((NetAmt * CommPer) / 100, 2);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the data and prepares the grid. BlnFlag is lowered for the whole load, the ORDER
        /// setting comes from the INI file, dt is filled and bound, and then rows are coloured and
        /// totals written. BlnFlag is raised again only on success; if anything throws it stays
        /// false, and commission-percent edits are not recalculated until a later load succeeds.
        /// </summary>
        public void FillGV(InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                BlnFlag = false;

                // The INI key "OrderFlag" in "InvoiceAgencyList" sets OrderByFlag and defaults to
                // "EntNo".
                ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common_Commission(ObjInvoiceFilter, "InvoiceDate", "IC", ref dt);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Binding replaces whatever the grid showed before, and rows are rebuilt from dt,
                // so earlier ticks in column 0 are not kept.
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
                BlnFlag = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Walks every invoice row once. For each row it reads the amounts, treating missing or
        /// empty values as 0, and may set WithInDays. It then colours the row and sets Flag from
        /// the received amount, picks the commission base, writes PymtAmt, NetComm and ANetComm,
        /// and applies the paid, other-year and charge highlights. After the loop it fills the last
        /// row with sums from dt plus the looped commission totals.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                double TotCommAmt = 0;
                double TotAgCommAmt = 0;
                // Stops before the last row, which receives the totals at the end of the method.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 == i) { break; }

                    double pendingAmt = 0;
                    double BillAmt = 0;
                    double ChrgAmt = 0;
                    double RcvdAmt = 0;
                    double PymtAmt = 0;
                    double CommPer = 0;
                    double AgentCommPer = 0;
                    // Each amount is converted only when the cell is non-null and its text is
                    // non-empty; a DBNull cell gives "", so its amount stays 0.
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
                        ChrgAmt = Convert.ToDouble(dataGridView1["IM_Chrg2Amt", i].Value.ToString());
                    }

                    if (dataGridView1["PendingAmt", i].Value != null && dataGridView1["PendingAmt", i].Value.ToString() != "")
                    {
                        pendingAmt = Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString());
                    }

                    if (dataGridView1["PymtAmt", i].Value != null && dataGridView1["PymtAmt", i].Value.ToString() != "")
                    {
                        PymtAmt = Convert.ToDouble(dataGridView1["PymtAmt", i].Value.ToString());
                    }

                    if (dataGridView1["IM_CommPer", i].Value != null && dataGridView1["IM_CommPer", i].Value.ToString() != "")
                    {
                        CommPer = Convert.ToDouble(dataGridView1["IM_CommPer", i].Value.ToString());

                    }
                    if (dataGridView1["IM_AgentCommPer", i].Value !=null && dataGridView1["IM_AgentCommPer", i].Value.ToString() !="")
                    {
                        AgentCommPer = Convert.ToDouble(dataGridView1["IM_AgentCommPer", i].Value.ToString());

                    }
                    // Check Bill paid or UnPaid.
                    if (pendingAmt == 0 && BillAmt > 0)
                    {
                        // WithInDays is filled only for settled bills, meaning pending 0 and bill
                        // amount above 0. It counts from IM_Date to IM_RcvdDate, or to now when
                        // there is no received date. Example: billed 1 March and received 16 March
                        // gives 15. The value measured to now includes the time of day, so it has
                        // a fraction. Other rows keep their loaded value.
                        if (dataGridView1["IM_RcvdDate", i].Value != null && dataGridView1["IM_RcvdDate", i].Value.ToString() != "" )
                        {
                            DateTime pdate = Convert.ToDateTime(dataGridView1["IM_RcvdDate", i].Value.ToString()); //Rcvd date
                            DateTime bdate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());    //billdate
                            dataGridView1["WithInDays", i].Value = (pdate - bdate).TotalDays;
                        }
                        else
                        {
                            DateTime Ndate = DateTime.Now;
                            DateTime bdate = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());    //billdate
                            dataGridView1["WithInDays", i].Value = (Ndate - bdate).TotalDays;
                        }
                    }

                    // Row colour and Flag: received at or above the bill amount gives light green
                    // and "C"; some but not all received gives light blue and "I"; nothing
                    // received gives light pink and "I". A bill of 0 with nothing received counts
                    // as "C". A negative received amount matches no branch and keeps the loaded
                    // Flag and colour.
                    if (RcvdAmt >= BillAmt)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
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
                    // The commission base is PymtAmt for "C" rows and BillAmt for all other rows.
                    // Example: an "I" row with BillAmt 10000, CommPer 2 and AgentCommPer 0.5 gives
                    // NetComm 200 and ANetComm 50, both rounded away from zero to two decimals.
                    double Amt = 0;
                    if (dataGridView1["Flag",i].Value.ToString() =="C")
                    {
                        Amt = PymtAmt;
                    }
                    else
                    {
                        Amt = BillAmt;
                    }
                    double NetComm = Amt * CommPer / 100;
                    double ANetComm = (Amt * AgentCommPer) / 100;
                    NetComm = Math.Round(NetComm, 2, MidpointRounding.AwayFromZero);
                    ANetComm = Math.Round(ANetComm, 2, MidpointRounding.AwayFromZero);
                    // After every load the PymtAmt cell holds the commission base, not the
                    // original payment. Calculate_Comm, btnAgentComm_Click and Print_Report read
                    // this replaced value.
                    dataGridView1["PymtAmt", i].Value = Amt.ToString();
                    dataGridView1["NetComm", i].Value = NetComm.ToString();
                    dataGridView1["ANetComm", i].Value = ANetComm.ToString();
                    // The totals add up the rounded per-row values, so the NetComm total matches
                    // the sum of the visible NetComm cells.
                    TotCommAmt = TotCommAmt + NetComm;
                    TotAgCommAmt = TotAgCommAmt + ANetComm;

                    double Paid = 0;
                    if (dataGridView1["PaidComm", i].Value != null && dataGridView1["PaidComm", i].Value.ToString() != "")
                    {
                        Paid = Convert.ToDouble(dataGridView1["PaidComm", i].Value.ToString());
                    }
                    // The local PymtAmt is the original payment read before the cell was
                    // overwritten. When both it and PaidComm are positive and PaidComm covers it,
                    // CommFlag becomes "T" and yellow-green replaces the earlier row colour. A "T"
                    // row can no longer be edited in CellEnter or selected for update or agent
                    // commission.
                    if (PymtAmt > 0 && Paid > 0)
                    {
                        if (Paid >= PymtAmt)
                        {
                            dataGridView1["CommFlag", i].Value = "T";
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.YellowGreen;
                        }
                    }

                    // Rows from a year other than Program.CurrentYear get their first two cells
                    // and the id, invoice and reference cells tinted light yellow; cell styles
                    // take priority over the row colour.
                    if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                    {
                        dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                        dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                        dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightYellow;
                        dataGridView1["IM_CustRefNo", i].Style.BackColor = Color.LightYellow;
                    }

                    // Rows with a positive IM_Chrg2Amt get their first eight cells dark blue with
                    // white text, on top of the row colour chosen above.
                    if (ChrgAmt > 0)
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
                // Each total is summed over dt with Compute. When there are no values the sum is
                // DBNull, whose text is "", so that total cell is left unset. The same
                // check-then-assign pattern follows for every summed column.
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
                // The commission totals come from the loop and not from dt, because NetComm and
                // ANetComm are computed only in the grid.
                dataGridView1["NetComm", dataGridView1.Rows.Count - 1].Value = TotCommAmt;
                dataGridView1["ANetComm", dataGridView1.Rows.Count - 1].Value = TotAgCommAmt;


               
                dataGridView1.Focus();
                // The totals row gets the program-wide last-row colours, which also set it apart
                // from the invoice rows coloured above.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Grid setting: the row-header width grows from 35 to 50 once the grid holds more
                // than 9999 rows.
                if (dataGridView1.Rows.Count > 9999)
                {
                    dataGridView1.RowHeadersWidth = 50;
                }
                else
                {
                    dataGridView1.RowHeadersWidth = 35;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the theme again each time the form becomes active.
        /// </summary>
        private void frmCommissionReport1GPA_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Control Events
        /// <summary>
        /// KeyPreview is on in the layout, so this handler sees key presses before the focused
        /// control. Enter (13) reloads the grid from anywhere on the form.
        /// </summary>
        private void frmCommissionReport1GPA_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    // Esc (27) reassigns the same Cancel button that Load already set.
                    this.CancelButton = this.btnCancel;
                }
                if (e.KeyChar == 13)
                {
                    this.Fill_InviceGridView();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closing the form runs frmCommissionReport1GPA_FormClosed, which resets the shared
        /// selections.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Ticks or clears column 0 in every row except the totals row, hidden rows included; the
        /// action handlers later consider only ticked rows that are also visible.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {

                if (chkSelectAll.Checked)
                {
                    int Count = dataGridView1.Rows.Count;
                    for (int i = 0; i < Count - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int Count = dataGridView1.Rows.Count;
                    for (int i = 0; i < Count - 1; i++)
                    {
                        this.dataGridView1[0, i].Value = 0;
                    }
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Gives the same reload as pressing Enter on the form.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the agent list opens. It places and sizes the popup relative to gbWork and
        /// points it at layout section "UserAccountList12". Unlike the other pickers it receives no
        /// Items list here; it gets the company object and the agent group number instead.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing an agent reloads the grid at once, with no FilterFlag check.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only reloads after Load has finished, because Load itself sets this combo's text.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The customer and customer-party pickers occupy the same spot, so only one is shown. The
        /// hidden one's selection is cleared so that Fill_InviceGridView cannot pick it up. The
        /// handler does not reload the grid; the next filter action uses the new choice.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same switch for the supplier and supplier-party pickers, which share a location. The
        /// hidden picker is cleared and the grid is not reloaded here.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each picker selection reloads the grid at once; the three handlers that follow do the
        /// same for customer party, supplier and supplier party.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the customer list from the customer account group each time the popup opens, so
        /// newly added accounts appear. Each item pairs the account name with its id, and that id
        /// is what SelId later returns.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 530;
                alstCustomer.Y_Axis = gbWork.Location.Y - 30;
                alstCustomer.W_Width = 300;
                alstCustomer.H_Height = 350;
                List<ABM6_Account.Account> Alst = new List<ABM6_Account.Account>();

                Alst = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpCustomer, "");
                List<AmisysItem> MyList = new List<AmisysItem>();

                for (int i = 0; i < Alst.Count; i++)
                {
                    MyList.Add(new AmisysItem(Alst[i].Name__AM_AccName, Alst[i].Id__AM_AccId));
                }

                alstCustomer.Items = MyList;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as the customer list but with "Y" as the second argument, which fills the
        /// customer-party picker from the same group.
        /// </summary>
        private void alstCustParty_ShowList()
        {
            try
            {
                alstCustParty.X_Axis = gbWork.Location.X + 530;
                alstCustParty.Y_Axis = gbWork.Location.Y - 30;
                alstCustParty.W_Width = 300;
                alstCustParty.H_Height = 350;
                List<ABM6_Account.Account> Alst = new List<ABM6_Account.Account>();

                Alst = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpCustomer, "Y");
                List<AmisysItem> MyList = new List<AmisysItem>();

                for (int i = 0; i < Alst.Count; i++)
                {
                    MyList.Add(new AmisysItem(Alst[i].Name__AM_AccName, Alst[i].Id__AM_AccId));
                }

                alstCustParty.Items = MyList;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Supplier list from the supplier account group; the popup sits 3 pixels above gbWork
        /// instead of the 30 used by the customer lists.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbWork.Location.X + 530;
                alstSupplier1.Y_Axis = gbWork.Location.Y - 3;
                alstSupplier1.W_Width = 300;
                alstSupplier1.H_Height = 350;
                List<ABM6_Account.Account> Alst = new List<ABM6_Account.Account>();

                Alst = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpSupplier, "");
                List<AmisysItem> MyList = new List<AmisysItem>();

                for (int i = 0; i < Alst.Count; i++)
                {
                    MyList.Add(new AmisysItem(Alst[i].Name__AM_AccName, Alst[i].Id__AM_AccId));
                }

                alstSupplier1.Items = MyList;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Supplier-party list: the supplier group with "Y" as the second argument.
        /// </summary>
        private void alstSupplierParty_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = gbWork.Location.X + 530;
                alstSupplierParty.Y_Axis = gbWork.Location.Y - 3;
                alstSupplierParty.W_Width = 300;
                alstSupplierParty.H_Height = 350;
                List<ABM6_Account.Account> Alst = new List<ABM6_Account.Account>();

                Alst = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpSupplier, "Y");
                List<AmisysItem> MyList = new List<AmisysItem>();

                for (int i = 0; i < Alst.Count; i++)
                {
                    MyList.Add(new AmisysItem(Alst[i].Name__AM_AccName, Alst[i].Id__AM_AccId));
                }

                alstSupplierParty.Items = MyList;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Generates commission reference records for the ticked visible rows, in two passes. The
        /// first pass only validates, and a single failing row cancels everything. The second
        /// builds one referenceM per row, marks the row "T" in yellow-green, and saves the whole
        /// list in one call. Reached only through the context menu installed in Load.
        /// </summary>
        private void btngenerateBill_Click(object sender, EventArgs e)
        {
            try
            {
                int Count1 = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // A ticked row is refused when CommFlag is neither "F" nor "C", or
                            // when the cell at column index 42 reads "0". A row already turned "T"
                            // by an earlier generation or by Set_Color_CalculateTotal is therefore
                            // refused.
                            if ((dataGridView1["CommFlag", i].Value.ToString() != "F" &&
                                dataGridView1["CommFlag", i].Value.ToString() != "C") ||
                                dataGridView1[42, i].Value.ToString() == "0")
                            {
                                Count1++;
                            }
                        }
                    }
                }
                if (Count1 > 0)
                {
                    MessageBox.Show("Please select Only Paid Bill and Updated Comm Per .......  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }


                List<ABM6_reference.referenceM> Acom = new List<ABM6_reference.referenceM>();
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            ABM6_reference.referenceM Obj = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            // RecId is taken from characters 8 to 12 of the invoice id's digits.
                            // For example, id 123456789012345 gives Substring(7, 5) = "89012", so
                            // RecId is 89012. Ids with fewer than 12 digits make Substring throw
                            // into the catch.
                            Obj.Id__R_Id = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                            string recid = Obj.Id__R_Id.ToString();
                            recid = recid.Substring(7, 5);
                            Obj.MacId__R_MacId = Program.oGlobal.MacId;
                            Obj.RecId__R_RecId = Convert.ToInt32(recid.ToString());
                            Obj.UserId__R_UserId = Program.UserId;
                            Obj.Year__R_Year = Program.CurrentYear;
                            // Type, RefType, Sign and the clear flags are fixed for every record;
                            // the amount is the bill amount, not the commission, and its wording
                            // comes from CurrencyToWord.
                            Obj.Type__R_Type = "COMR";
                            Obj.RefId__R_RefId = 0;
                            Obj.RefType__R_RefType = "Z";
                            Obj.No__R_No = dataGridView1["IM_CustRefNo", i].Value.ToString();
                            Obj.Date__R_Date = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            Obj.AccId__R_AccId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            Obj.Acc2Id__R_Acc2Id = Convert.ToInt64(dataGridView1["IM_SuppId", i].Value.ToString());
                            Obj.Amount__R_Amt = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                            Obj.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(Obj.Amount__R_Amt, "");
                            Obj.Sign__R_Sign = 'D';
                            Obj.Clear__R_Clear = "F";
                            Obj.ManualClear__R_ManualClear = "F";
                            // The agent id passes through Convert.ToInt32, so a value above
                            // Int32.MaxValue throws rather than being carried as Int64.
                            Obj.AgentId__R_AgentId = (Int64)Convert.ToInt32(dataGridView1["IM_AgentId", i].Value.ToString());
                            // The grid row is marked as generated here, before the save call below
                            // runs.
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.YellowGreen;
                            dataGridView1["CommFlag", i].Value = "T";
                            Acom.Add(Obj);
                        }
                    }
                }
                if (Acom.Count > 0)
                {
                    // All records are saved in one call after both passes, so nothing is saved
                    // when validation fails in the first pass.
                    Program.ObjInvoiceDL.SaveAgency_CommisionToreference(ref Acom, "Save");
                    MessageBox.Show("SuccessFully Created......", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // Clears every tick afterwards, including hidden rows, whether or not anything was
                // saved.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides per cell whether the grid may be edited, by switching the grid-wide ReadOnly
        /// flag as the cell is entered. The order of the checks matters: column 0 is unlocked
        /// before the CommFlag test so that already generated rows can still be ticked.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                // The totals row stays read-only in every column.
                if (dataGridView1.Rows.Count - 1 == e.RowIndex) { return; }
                if (e.ColumnIndex == 0)
                { dataGridView1.ReadOnly = false; return; }
       

                // A row whose CommFlag is anything other than "F" is fully locked apart from its
                // tick box; a null CommFlag skips this test.
                if (dataGridView1["CommFlag", e.RowIndex].Value != null)
                {
                    if (dataGridView1["CommFlag", e.RowIndex].Value.ToString() != "F")
                    {
                        dataGridView1.ReadOnly = true; return;
                    }
                }
                // On an open row only the commission percent can be edited, and that edit reaches
                // Calculate_Comm through CellValueChanged.
                if (dataGridView1.Columns[e.ColumnIndex].Name == "IM_CommPer")
                {

                    dataGridView1.ReadOnly = false;
                    return;
                }
             
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only IM_CommPer changes made after a finished load reach Calculate_Comm. update_Comm
        /// also writes IM_CommPer, so each ticked row it touches is saved again one by one here,
        /// and its NetComm is recomputed.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Lets through only digits, backspace (8) and '.' (46); every other key is swallowed
        /// before it reaches the box.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 8 || (e.KeyChar == 46))
                {
                    e.Handled = false;
                }
                
                else
                {
                    e.Handled = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the percent typed in txtAgnetCommPer to the ticked visible rows. Rows with
        /// CommFlag "F" or null are collected into a comma-separated id list, for example 101 and
        /// 102 giving "101,102"; rows with any other flag are counted as refused.
        /// </summary>
        private void btnUpdateComm_Click(object sender, EventArgs e)
        {
            try
            {
                int Count1 = 0;
                string _Im_Id = "";
                int Count2 = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            if (dataGridView1["CommFlag", i].Value != null && dataGridView1["CommFlag", i].Value.ToString() != "F")
                            {
                                Count1++;
                            }
                            else
                            {
                                 
                                Int64 IM_Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                _Im_Id = _Im_Id + IM_Id.ToString() + ",";
                                Count2++;
                            }
                        }
                    }
                }
                // Check order: no eligible rows gives a warning, then any refused row cancels the
                // whole update, then an empty or "0" percent asks for a value. Text such as "0.0"
                // passes the last check.
                if (Count2 > 0)
                {
                    _Im_Id = _Im_Id.Substring(0, _Im_Id.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please select any records You want update  Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (Count1 > 0)
                {
                    MessageBox.Show("Please select Only  UnGenerated Bill .......  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                if (txtAgnetCommPer.Text.Length ==  0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                switch (MessageBox.Show("Are You sure want to update  Comm for selected Record", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))

                {
                    case System.Windows.Forms.DialogResult.Yes:
                        double CommPer = 0;
                        CommPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        // The same Update_Comm that Calculate_Comm calls with a single id is given
                        // the joined list here. update_Comm then copies the percent into the grid,
                        // and the box is reset to "0" afterwards.
                        Program.ObjInvoiceDL.Update_Comm(_Im_Id, CommPer);
                        update_Comm();
                        MessageBox.Show("Update Record Saved Successfully .");
                        txtAgnetCommPer.Text = "0";
                        return;
                    case System.Windows.Forms.DialogResult.No:
                        return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Copies the percent text into IM_CommPer for each ticked visible row. Each write raises
        /// CellValueChanged, which recalculates NetComm for that row. Its catch only logs and shows
        /// no message.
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
                            dataGridView1["IM_CommPer", i].Value =txtAgnetCommPer.Text.ToString();
                        }
                    }
                }
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the agent commission form for the ticked visible rows of one supplier. Forcing
        /// cmbSupplier to "Supplier" runs cmbSupplier_SelectedIndexChanged whenever the choice
        /// changes, which clears the supplier-party selection. A supplier must be picked in
        /// alstSupplier1, or the handler stops here.
        /// </summary>
        private void btnAgentComm_Click(object sender, EventArgs e)
        {
            try
            {
                cmbSupplier.Text = cmbSupplier.Items[1].ToString();
                if (alstSupplier1.SelId == 0)
                {
                    MessageBox.Show("Please Select Any Supplier ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    alstSupplier1.Focus();
                    return;
                }
              
                int Count1 = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if ( dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            double PymtAmt = 0; double RcvdAmt = 0;
                            PymtAmt = 0; RcvdAmt = 0;
                            if (dataGridView1["PymtAmt", i].Value != null && dataGridView1["PymtAmt", i].Value.ToString() != "")
                            {
                                PymtAmt = Convert.ToDouble(dataGridView1["PymtAmt", i].Value.ToString());
                            }
                            if (dataGridView1["RcvdAmt", i].Value != null && dataGridView1["RcvdAmt", i].Value.ToString() != "")
                            {
                                RcvdAmt = Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString());
                            }
                            // PymtAmt here is the commission base written by
                            // Set_Color_CalculateTotal, which is BillAmt for rows not fully
                            // received. A row is refused only when both that base and the received
                            // amount are 0.
                            if (PymtAmt == 0 && RcvdAmt == 0)
                            {
                                Count1++;
                            }
                          
                        }
                    }
                }
                if (Count1 > 0)
                {
                    MessageBox.Show("Please select Only Paid Bill and Updated Comm Per .......  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }

                string _Challan_Id = "";
                int Count2 = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // As in btnUpdateComm_Click, only rows whose CommFlag is "F" or null
                            // contribute their ids; the comma list is trimmed of its last comma
                            // below.
                            if (dataGridView1["CommFlag", i].Value != null && dataGridView1["CommFlag", i].Value.ToString() != "F")
                            {
                                Count1++;
                            }
                            else
                            {

                                Int64 Challan_Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                _Challan_Id = _Challan_Id + Challan_Id.ToString() + ",";
                                Count2++;
                            }
                        }
                    }
                }
                if (Count2 > 0)
                {
                    _Challan_Id = _Challan_Id.Substring(0, _Challan_Id.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please select any records to Ganerate Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Message",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // The new form gets the id list, today as both received dates, and a
                        // supplier id. DirectFlag "T" is set before Show, and it shares this
                        // form's MDI parent.
                        ABM_6.Forms.Invoice.frmAgentcommNewAgency FCOM = new ABM_6.Forms.Invoice.frmAgentcommNewAgency();
                        FCOM.DirectFlag = "T";
                        FCOM.strChallanId = _Challan_Id;
                        FCOM.FromDate_Rcvd = DateTime.Now;
                        FCOM.ToDate_Rcvd = DateTime.Now;
                        if (alstSupplierParty.SelId > 0)
                        {
                            FCOM.SupplierId = alstSupplierParty.SelId;
                        }
                        else
                        {
                            FCOM.SupplierId = alstSupplier1.SelId;
                        }
                        FCOM.MdiParent = MdiParent;
                        FCOM.Show();
                        return;
                    case System.Windows.Forms.DialogResult.No:
                        return;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Sends the seven summary and detail entries to Print_Report and everything else to
        /// Print_Report_New: "Commission" and the three GST entries.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
                try
                {
                    // Any change to cmbPrintList entries in Load has to match these comparisons.
                    if (cmbPrintList.Text == "Customerwise Detail")
                    {
                       
                        Print_Report();
                        
                    }
                    else       
                        if (cmbPrintList.Text == "Supplierwise Detail")
                        {
                            Print_Report();
                      }
                    else
                    if (cmbPrintList.Text == "Agentwise Detail")
                    {
                        Print_Report();
                       
                    }
                    else
                    if (cmbPrintList.Text == "Supplier wise")
                    {
                        Print_Report();
                    }
                    else
                    if (cmbPrintList.Text == "Customer wise")
                    {
                        Print_Report();
                    }
                    else
                    if (cmbPrintList.Text == "Agent wise")
                    {
                        Print_Report();
                    }
                    else
                    if (cmbPrintList.Text == "Commision Report")
                    {
                        Print_Report();
                    }
                    else
                    {
                        Print_Report_New();
                    }
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
        }



        /// <summary>
        /// Prints through a staging table. It picks the report file, builds one rpt_invoice per
        /// ticked visible row from the grid cells and the picker selections, and saves them stamped
        /// with this machine's MacId. It then opens the viewer with the MacId as its first
        /// parameter.
        /// </summary>
        public void Print_Report()
        {
            try
            {
                char  vhsDetailFlag = 'Y';
                string ReportName = "";
                if (cmbPrintList.Text == "Customerwise Detail")
                {
                    vhsDetailFlag = 'N';                    
                    ReportName = "CommisionCustomerWise.Rpt";

                }

                else
                   
                    if (cmbPrintList.Text == "Supplierwise Detail")
                {
                    vhsDetailFlag = 'N';
                    ReportName = "CommisionSuppWise.Rpt";
              
                }
                else
                    if (cmbPrintList.Text == "Agentwise Detail")
                {
                    vhsDetailFlag = 'N';
                    ReportName = "CommisionAgentWise.Rpt";

                }
                else
                    if (cmbPrintList.Text == "Supplier wise")
                {
                    ReportName = "CommisionSupplier.Rpt";

                }
                else
                    if (cmbPrintList.Text == "Customer wise")
                {
                    ReportName = "CommisionCustomer.Rpt";

                }
                else
                    if (cmbPrintList.Text == "Agent wise")
                {
                    ReportName = "CommisionAgent.Rpt";

                }
                else
                    if (cmbPrintList.Text == "Commision Report")
                {
                    ReportName = "CommisionReport.Rpt";

                }
                else
                {
                    vhsDetailFlag = 'N';
                    ReportName = "Commision.rpt";
                }
                // The flag that reaches the rows comes from the address radio buttons: 'N' for
                // Without Address and 'Y' otherwise, whichever report was chosen above.
                if (rbtnWithoutAdd.Checked)
                { vhsDetailFlag = 'N'; }
                else vhsDetailFlag = 'Y';
                
                // Runs with this machine's MacId before the new rows, all stamped with that same
                // MacId, are saved below.
                int Delete = Program.ObjInvoiceDL.Delete_rpt_invoice(Program.oGlobal.MacId);
                List<rpt_invoice> AstIO = new List<rpt_invoice>();
                int Count = dataGridView1.Rows.Count;
                for (int i = 0; i < Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            rpt_invoice OIO = new rpt_invoice();
                            OIO.Id__IM_Id = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                            OIO.InvoiceNumber__IM_InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                            OIO.Date__IM_Date = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            OIO.CustRefNo__IM_CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();

                            // Only IM_Chrg10Amt, PymtAmt and WithInDays are checked for empty
                            // values. An empty value in any other converted column throws, the
                            // catch reports it, and no viewer opens, even though the delete above
                            // has already run.
                            OIO.LRNo__IM_LRNo = dataGridView1["IM_LrNo", i].Value.ToString();
                            OIO.LRDate__IM_LRDate = Convert.ToDateTime(dataGridView1["IM_LrDate", i].Value.ToString());

                            OIO.PartyName__IM_CPartyName = dataGridView1["PartyNameCustomer", i].Value.ToString();
                            OIO.PartyId__IM_CPartyId = Convert.ToInt32(dataGridView1["IM_CpartyId", i].Value.ToString());
                            OIO.CustomerName__IM_CustName = dataGridView1["CustomerName", i].Value.ToString();
                            OIO.CustomerId__IM_CustId = Convert.ToInt32(dataGridView1["IM_CustId", i].Value.ToString());

                            OIO.SuppPartyName__IM_SPartyName = dataGridView1["PartyNameSupplier", i].Value.ToString();
                            OIO.SuppPartyId__IM_SPartyId = Convert.ToInt32(dataGridView1["IM_SpartyId", i].Value.ToString());
                            OIO.SuppName__IM_SuppName = dataGridView1["SupplierName", i].Value.ToString();
                            
                            // When a supplier or a customer is picked in its filter, its name and
                            // id replace the row's supplier-party or customer-party fields on
                            // every printed row.
                            if (alstSupplier1.SelId > 0)
                            {
                                OIO.SuppPartyName__IM_SPartyName = alstSupplier1.SelText;
                                OIO.SuppPartyId__IM_SPartyId = alstSupplier1.SelId;
                            }
                            if (alstCustomer.SelId > 0)
                            {
                                OIO.PartyName__IM_CPartyName = alstCustomer.SelText;
                                OIO.PartyId__IM_CPartyId = alstCustomer.SelId;
                            }



                            // The supplier id is read by position (column 18), so it depends on
                            // the column order of the grid layout.
                            OIO.SuppId__IM_SuppId = Convert.ToInt32(dataGridView1[18, i].Value.ToString());

                            OIO.AgentName__IM_AgentName = dataGridView1["AgentName", i].Value.ToString();
                            OIO.AgentId__IM_AgentId = Convert.ToInt32(dataGridView1["IM_AgentId", i].Value.ToString());
                            OIO.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                            OIO.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dataGridView1["IM_Chrg2Amt", i].Value.ToString());
                            OIO.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dataGridView1["IM_Chrg3Amt", i].Value.ToString());
                            OIO.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dataGridView1["IM_Chrg4Amt", i].Value.ToString());
                            OIO.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dataGridView1["IM_Chrg5Amt", i].Value.ToString());
                            OIO.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dataGridView1["IM_Chrg6Amt", i].Value.ToString());
                            OIO.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dataGridView1["IM_Chrg7Amt", i].Value.ToString());
                            OIO.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dataGridView1["IM_Chrg9Amt", i].Value.ToString());
                            if (dataGridView1["IM_Chrg10Amt", i].Value != null && dataGridView1["IM_Chrg10Amt", i].Value.ToString()!="")
                            {OIO.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1["IM_Chrg10Amt", i].Value.ToString());}
                            OIO.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dataGridView1["IM_Chrg1Amt", i].Value.ToString());
                            OIO.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dataGridView1["IM_Chrg8Amt", i].Value.ToString());
                            if (dataGridView1["PymtAmt", i].Value != null && dataGridView1["PymtAmt", i].Value.ToString() != "")
                            {
                                OIO.NetAmt__IM_NetAmt = Convert.ToDouble(dataGridView1["PymtAmt", i].Value.ToString());
                            }
                          
                            OIO.CommPer__IM_CommPer = Convert.ToDouble(dataGridView1["IM_CommPer", i].Value.ToString());
                            // TotalAmt01 carries NetComm, TotalAmt02 carries ANetComm and
                            // TotalAmt06 carries WithInDays; NetAmt above carries the commission
                            // base held in PymtAmt.
                            OIO.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1["NetComm", i].Value.ToString());
                            OIO.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dataGridView1["IM_AgentCommPer", i].Value.ToString());
                            OIO.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1["ANetComm", i].Value.ToString());

                            if (dataGridView1["WithInDays", i].Value != null && dataGridView1["WithInDays", i].Value.ToString() != "")
                            { OIO.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1["WithInDays", i].Value.ToString()); }
                          
                            OIO.MacId__IM_MacId = Program.oGlobal.MacId;
                            // Header text: date-wise mode gives " From : <from>  -  To : <to>";
                            // month-wise gives the month name, or the current year when the month
                            // reads "-------All-------".
                            if (amPeriod.Period == "DATEWISE")
                            {
                                OIO.Extra1__IT_Extra1 = " From : " + amPeriod.FromDate.ToShortDateString() + "  -  To : " + amPeriod.ToDate.ToShortDateString();
                            }
                            else
                            {
                                if (amPeriod.MonthName.ToString() == "-------All-------")
                                {
                                    OIO.Extra1__IT_Extra1 = Program.CurrentYear;
                                }
                                else { OIO.Extra1__IT_Extra1 = amPeriod.MonthName.ToString(); }
                            }


                            OIO.Visible__IM_Visible = vhsDetailFlag;
                            AstIO.Add(OIO);
                        }
                    }
                }
                // The viewer opens only when at least one row was staged; otherwise the user sees
                // "No Record Found".
                if (AstIO.Count > 0)
                {
                    ObjLedgerDL.SaveIntoRptInvoice(AstIO);

                    ABM_6.Reports.Master.rptViewerCustomer iFrmRpt = new ABM_6.Reports.Master.rptViewerCustomer();

                    iFrmRpt.ReportName = ReportName.ToString();
                    iFrmRpt.ReportPath = Program.oGlobal.RptPath;
                    iFrmRpt.ParameterFieldCount = 3;
                    iFrmRpt.item[0] = Program.oGlobal.MacId.ToString();

                    iFrmRpt.Show();
                }
                else
                {
                    MessageBox.Show("No Record Found", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints without a staging table. The ticked visible invoice ids are passed to the report
        /// as one comma-separated "StrIds" parameter, together with the header flag, the period
        /// text, the bank and cash account ids and the interest settings.
        /// </summary>
        public void Print_Report_New()
        {
            try
            {
                int Count = 0;
                string ReportName = "";
                string IM_Id = "";
                Int64 S_IM_Id;
                // The tick is tested before visibility here, the reverse of the other loops, which
                // selects the same rows.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        S_IM_Id = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            S_IM_Id = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            IM_Id = IM_Id + S_IM_Id.ToString() + ",";
                            Count++;
                        }
                    }

                }
                // No ticked visible row shows a warning and prints nothing.
                if (Count > 0)
                {
                    if (IM_Id.Length > 0)
                    {
                        IM_Id = IM_Id.Substring(0, IM_Id.Length - 1);
                    }
                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (cmbPrintList.Text == "Customerwise Detail")
                {
                    ReportName = "CommisionCustomerWise.Rpt";
                }
                else
                    if (cmbPrintList.Text == "Supplierwise Detail")
                {
                    ReportName = "CommisionSuppWise.Rpt";
                }
                else
                    if (cmbPrintList.Text == "Agentwise Detail")
                {
                    ReportName = "CommisionAgentWise.Rpt";
                }
                else
                    if (cmbPrintList.Text == "Supplier wise")
                {
                    ReportName = "CommisionSupplier.Rpt";
                }
                else
                    if (cmbPrintList.Text == "Customer wise")
                {
                    ReportName = "CommisionCustomer.Rpt";
                }
                else
                    if (cmbPrintList.Text == "Agent wise")
                {
                    ReportName = "CommisionAgent.Rpt";
                }
                else
                    if (cmbPrintList.Text == "Commision Report")
                {
                    ReportName = "CommisionReport.Rpt";
                }
                else if (cmbPrintList.Text == "Supplier Commission-GST")
                {
                    ReportName = "GSTSuppCommissionBillList_A.Rpt";
                }
                else if (cmbPrintList.Text == "Customer Commission-GST")
                {
                    ReportName = "GSTCustCommissionBillList_A.Rpt";
                }
                else  if(cmbPrintList.Text == "Agent Commission-GST")
                {
                    ReportName = "GSTAgentCommissionBillList_A.Rpt";
                }
                else
                {
                    // The plain "Commission" entry falls through to rptCommission.rpt.
                    ReportName = "rptCommission.rpt";
                }
                string _hderFlag = "Y";
                if (rbtnWithoutAdd.Checked)
                { _hderFlag = "N"; }
                else _hderFlag = "Y";

                string pDate = "";
                if (amPeriod.Period == "DATEWISE")
                {
                    pDate = " From : " + amPeriod.FromDate.ToShortDateString() + "  -  To : " + amPeriod.ToDate.ToShortDateString();
                }
                else
                {
                    if (amPeriod.MonthName.ToString() == "-------All-------")
                    {
                        pDate = Program.CurrentYear;
                    }
                    else { pDate = amPeriod.MonthName.ToString(); }
                }
                // Reads "CommOnInterest" from the INI "Common" section, defaulting to "F". The
                // report receives the flag as given, and InterestAC is Program.oGlobal.chrg7 only
                // when the flag is "T", otherwise "0".
                string InterestFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CommOnInterest", "F");

                string AccIds = "";
                // GetIds is given the bank and cash group numbers joined with a comma, and its
                // result is passed as the "BankAccIds" parameter.
                AccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                ABM_6.Reports.Master.rptViewer iFrmRpt = new ABM_6.Reports.Master.rptViewer();
                iFrmRpt.ReportName = ReportName;
                iFrmRpt.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> ItemList = new List<AmisysItem>();
                ItemList.Add(new AmisysItem("HeaderVisible", 0, _hderFlag, 0));
                ItemList.Add(new AmisysItem("StrIds", 0, IM_Id, 0));
                ItemList.Add(new AmisysItem("Header", 0, pDate, 0));
                ItemList.Add(new AmisysItem("BankAccIds", 0, AccIds, 0));
                ItemList.Add(new AmisysItem("InterestFlag", 0, InterestFlag, 0));
                if (InterestFlag == "T")
                    ItemList.Add(new AmisysItem("InterestAC", 0, Program.oGlobal.chrg7.ToString(), 0));
                else
                    ItemList.Add(new AmisysItem("InterestAC", 0,"0" , 0));

                iFrmRpt.ParameterList = ItemList;
                iFrmRpt.Show();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the shared selected customer, item, supplier and agent ids. It also stores a
        /// fresh instance in Program.frmZGenerateCommReport, because a closed form is disposed and
        /// cannot be shown again.
        /// </summary>
        private void frmCommissionReport1GPA_FormClosed(object sender, FormClosedEventArgs e)
        {
            #region Value set Buy Default;
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGenerateCommReport = new frmCommissionReport1GPA();
            #endregion
        }

        /// <summary>
        /// Every key that reaches KeyDown opens a modal city picker built from keyword list 2. A
        /// letter key A–Z is passed as the starting search text. The chosen text is put in the box,
        /// which fires txtCity_TextChanged and reloads the grid, and a Tab moves focus on.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList ObjList = new frmList();

                ObjList.strKeyCode = "City";
                ObjList.intKeyNo = 2;
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> Alst = new List<Keyword>();
                Alst = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> MyList = new List<AmisysItem>();

                for (int i = 0; i < Alst.Count; i++)
                {
                    MyList.Add(new AmisysItem(Alst[i].KeyValue__Z_KeyValue, (Int64)Alst[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = MyList;
                ObjList.X_Axis = gbWork.Location.X + 650;
                ObjList.Y_Axis = gbWork.Location.Y - 30;
                ObjList.W_Width = 250;
                ObjList.H_Height = 300;
                ObjList.ShowDialog();

                AmisysItem Obj;

                Obj = ObjList.SelItem;
                txtCity.Text = Obj.Text;
                SendKeys.Send("{TAB}");
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same picker flow as txtCity_KeyDown, filling the supplier city box instead.
        /// </summary>
        private void txtSuppCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList ObjList = new frmList();

                ObjList.strKeyCode = "City";
                ObjList.intKeyNo = 2;
                if (e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> Alst = new List<Keyword>();
                Alst = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> MyList = new List<AmisysItem>();

                for (int i = 0; i < Alst.Count; i++)
                {
                    MyList.Add(new AmisysItem(Alst[i].KeyValue__Z_KeyValue, (Int64)Alst[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = MyList;
                ObjList.X_Axis = gbWork.Location.X + 650;
                ObjList.Y_Axis = gbWork.Location.Y - 30;
                ObjList.W_Width = 250;
                ObjList.H_Height = 300;
                ObjList.ShowDialog();

                AmisysItem Obj;

                Obj = ObjList.SelItem;
                txtSuppCity.Text = Obj.Text;
                SendKeys.Send("{TAB}");
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each text change reloads the grid, with no FilterFlag check.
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
        /// Guarded by FilterFlag because Load sets this combo's text before the form is ready.
        /// </summary>
        private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(FilterFlag =="T")
            Fill_InviceGridView();
        }

        /// <summary>
        /// Guarded by FilterFlag for the same reason: Load sets this combo's text before the form
        /// is ready.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
                Fill_InviceGridView();
        }

        /// <summary>
        /// Opens the colour legend dialog modally with flag "Agency_AC".
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ABM_6.Setting.frmColorHelp objList = new ABM_6.Setting.frmColorHelp();
            objList.strFlag = "Agency_AC";
            objList.ShowDialog();
        }

        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            AmiGridView.CopyDataGridData(ref dataGridView1);
        }

        /// <summary>
        /// Only shows or hides the received-date picker; Fill_InviceGridView reads the same
        /// checkbox on the next reload to set Receiveddtflag.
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
    }
}
