/*
 * Lists invoices for commission work, covering rate updates, status marks, commission records and
 * printed reports. Fill_InviceGridView copies the filter controls into the shared InvoiceFilter
 * and calls FillGV. FillGV loads rows into dt, binds them and runs Set_Color_CalculateTotal. That
 * pass works out each row's commission base, amounts, days and colours, and writes column totals
 * into the last grid row. Every action works on the checked, visible rows and decides eligibility
 * from CommFlag or from the colours that pass set. FilterFlag stops filter changes from querying
 * until Load has finished, and BlnFlag stops fill-time cell writes from recalculating commission.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Weldano;
using ABM_6.Forms.Invoice;
using ABM6_reference;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using ClassLibrary1;

#endregion

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmCommissionAgency : System.Windows.Forms.Form
    {
        #region Variables

        /// <summary>
        /// Holds the text of the latest error built by a catch block; it is shown in a message box
        /// and written to the exception log, and nothing reads it afterwards as state.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Gate read by dataGridView1_CellValueChanged: FillGV clears it while binding and
        /// colouring, so those cell writes do not start Calculate_Comm, and sets it again once the
        /// grid is ready.
        /// </summary>
        public bool BlnFlag = false;
        #endregion

        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// One filter object reused by every fill. Fill_InviceGridView reassigns each property it
        /// uses on every call, so a value from an earlier query survives only in properties that
        /// method never sets.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        /// <summary>
        /// Stays "F" while Load gives the combo boxes their default text, so the handlers gated on
        /// it skip the query; Load sets it to "T" at the end, and from then on those filter changes
        /// refill the grid.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Used by Print_Report to save the staged report rows before the viewer opens.
        /// </summary>
        private ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Result table shared by two methods. FillGV fills and binds it. Set_Color_CalculateTotal
        /// reads IM_SCommType from it by row index and takes the column sums for the totals row
        /// from it.
        /// </summary>
        DataTable dt = new DataTable();

        #region Cunstructor

        /// <summary>
        /// Only builds the controls; columns, combo entries, dates and the context menu are set up
        /// in frmCommissionAgency_Load.
        /// </summary>
        public frmCommissionAgency()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Rebuilds the grid columns from a named layout. Clearing first keeps repeated calls from
        /// stacking duplicate columns.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The layout name and "T" are passed as given; the columns it defines are the ones
                // every name lookup in this form relies on, such as IM_CommPer, CommFlag, PymtAmt
                // and IM_Id.
                AmiGridView.SetGridViewList("CommissionAgency1011", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding dt shows only the layout's columns, so a
                // column added to the query stays hidden until the layout has it.
                dataGridView1.AutoGenerateColumns = false;
                // Row loops throughout this form stop at Rows.Count - 1, because
                // Set_Color_CalculateTotal uses the last grid row for totals rather than a bill.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex1)
            {
                // Every handler in this form reports errors the same way. The form or type name,
                // method name, message and source go to a message box and the exception log. The
                // method then returns, keeping whatever it had already changed.
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up theme, grid, combo entries, periods and the context menu. The order matters
        /// because FilterFlag becomes "T" only near the end, after every combo box has its default
        /// text.
        /// </summary>
        private void frmCommissionAgency_Load(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);

                // Esc then presses btnCancel, which closes the form.
                this.CancelButton = btnCancel;

                AddColumn();

                // Setting Text below fires cmbPaidType_SelectedIndexChanged. FilterFlag is still
                // "F" here, so no query runs. Fill_InviceGridView passes this text unchanged as
                // BillType.
                cmbPaidType.Items.Clear();
                cmbPaidType.Items.Add("--- All ---");
                cmbPaidType.Items.Add("Paid Bills");
                cmbPaidType.Items.Add("UnPaid Bills");
                cmbPaidType.Items.Add("G.R.Bills");
                cmbPaidType.Text = cmbPaidType.Items[0].ToString();
                //*******************************************
                cmbStatus.Items.Clear();
                // Fill_InviceGridView maps these entries to CommBillStatus: "T" for Generated
                // Bills, "F" for UnGenerated Bills and "A" for All.
                cmbStatus.Items.Add("All");
                cmbStatus.Items.Add("Generated Bills");
                cmbStatus.Items.Add("UnGenerated Bills");
                cmbStatus.Text = cmbStatus.Items[0].ToString();

                //*******************************************
                cmbstatusfilter.Items.Clear();
                // All sends an empty subAgentCommFlag; Yes or No is passed through as the text
                // itself.
                cmbstatusfilter.Items.Add("All");
                cmbstatusfilter.Items.Add("Yes");
                cmbstatusfilter.Items.Add("No");
                cmbstatusfilter.Text = cmbstatusfilter.Items[0].ToString();
                //*****************************************
                cmbStatusAgentComm.Items.Clear();
                // Supplies the value that btnupdatestatus_Click writes through Update_Commflag;
                // the same Yes and No texts are what cmbstatusfilter filters on.
                cmbStatusAgentComm.Items.Add("Yes");
                cmbStatusAgentComm.Items.Add("No");
                cmbStatusAgentComm.Text = cmbStatusAgentComm.Items[0].ToString();

                // cmbAccountType_SelectedIndexChanged has no FilterFlag gate. Defaulting to
                // Customer hides and clears the customer party list, which shares its spot with
                // alstCustomer.
                cmbAccountType.Items.Clear();
                cmbAccountType.Items.Add("CustomerMain");
                cmbAccountType.Items.Add("Customer");
                cmbAccountType.Text = cmbAccountType.Items[1].ToString();

                // Defaulting to Supplier likewise hides and clears alstSupplierParty. After load,
                // only alstCustomer and alstSupplier1 show at their shared positions.
                cmbSupplier.Items.Clear();
                cmbSupplier.Items.Add("Supplier Main");
                cmbSupplier.Items.Add("Supplier");
                cmbSupplier.Text = cmbSupplier.Items[1].ToString();

                cmbComm.Items.Clear();
                // Rate and Qty become CommFlag "R" and "Q" in Fill_InviceGridView; All sends an
                // empty flag.
                cmbComm.Items.Add("All");
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();

                cmbFilterBy.Items.Clear();
                // Selecting "----" fires cmbFilterBy_SelectedIndexChanged, which hides
                // amPeriodrcvd. The other two entries set DateType1 to "PymtDate" or "ChqDate".
                cmbFilterBy.Items.Add("----");
                cmbFilterBy.Items.Add("Payment Date");
                cmbFilterBy.Items.Add("Cheque Date");
                cmbFilterBy.Text = cmbFilterBy.Items[0].ToString();

                // btnPrint_Click sends eight of these names to Print_Report and every other one to
                // Print_Report_New. A new entry here also needs a report file name in the matching
                // method, or it falls through to that method's last branch.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Commission");
                cmbPrintList.Items.Add("Supplier Wise Total Commission (Paid Bills)");
                cmbPrintList.Items.Add("Supplier Commission-GST");
                cmbPrintList.Items.Add("Supplier Commission-GST1");
                cmbPrintList.Items.Add("Customer Commission-GST");
                cmbPrintList.Items.Add("Agent Commission-GST");
                cmbPrintList.Items.Add("Agent Commission-GST(Cust-wise)");
                cmbPrintList.Items.Add("Agent Commission");
                cmbPrintList.Items.Add("Commision Report");
                cmbPrintList.Items.Add("Commision Report - SuppParty");
                cmbPrintList.Items.Add("Commision Report Detail (Paid Bills)");
                cmbPrintList.Items.Add("Supplierwise Detail");
                cmbPrintList.Items.Add("Agentwise Detail");
                cmbPrintList.Items.Add("Customerwise Detail");
                cmbPrintList.Items.Add("Supplier wise");
                cmbPrintList.Items.Add("Customer wise");
                cmbPrintList.Items.Add("Agent wise");              
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();


                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
                // Both periods start in DATEWISE mode with today as both ends. Print_Report and
                // Print_Report_New check amPeriod.Period to choose between a from–to header and a
                // month header.
                amPeriod.Period = "DATEWISE";
                String Period;
                String Cmonth = DateTime.Now.Month.ToString();
                String Cyear = DateTime.Now.Year.ToString();
                Period = "01/" + Cmonth + "/" + Program.Year1;
                amPeriod.FromDate = DateTime.Now;
                amPeriod.ToDate = DateTime.Now;

                amPeriodrcvd.Period = "DATEWISE";
                amPeriodrcvd.FromDate = DateTime.Now;
                amPeriodrcvd.ToDate = DateTime.Now;
                // From here on, the combo box and category handlers gated by FilterFlag refill the
                // grid on every change.
                FilterFlag = "T";

                // CMenuStrip lives on Program.oGlobal, so clearing it drops whatever another form
                // put there before this form adds its three actions. No designer button is wired
                // to btngenerateBill_Click; this menu item is how it is reached.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Update Commission", null, btnUpdateComm_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Generate Commission Bill", null, btngenerateBill_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);
                // The grid's right-click menu is that shared strip.
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                label9.ForeColor = Color.White;
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter, then calls FillGV. A lookup counts as
        /// selected only when its SelId is nonzero and its SelText is non-empty; otherwise its id
        /// goes out as 0 and its name as empty.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // CityFlag comes from the company INI, section InvoiceAgencyList, with "S" as the
                // default when the key is absent; the same key is read again further down.
                ObjInvoiceFilter.CityFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "S");
                // Customer and customer party exclude each other. A selected party zeroes CustId,
                // but the customer check runs next and zeroes PartyId, so the customer wins when
                // both hold a selection. cmbAccountType_SelectedIndexChanged clears the hidden
                // one, so normally only one is set.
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
                // Suppliers follow the same scheme with the supplier party checked last, so the
                // party wins when both lists hold a selection.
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
                // The agent filter does not interact with the customer or supplier filters.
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


                // StationType, TransportName, AmountFrom, AmountTo and Suffix get the same fixed
                // values on every call.
                ObjInvoiceFilter.StationType = "--All--";
                // The invoice-date range comes from amPeriod. The received-date range set below
                // comes from amPeriodrcvd.
                ObjInvoiceFilter.FromDate = amPeriod.FromDate;
                ObjInvoiceFilter.ToDate = amPeriod.ToDate;
                // CustRefNo takes the InvNo box text unchanged.
                ObjInvoiceFilter.CustRefNo = txtInvoiceNo.Text.ToString();
                ObjInvoiceFilter.TransportName = "";
                if (txtInvCategory.Text.Length > 0)
                    ObjInvoiceFilter.Category = txtInvCategory.Text.ToString();
                else
                    ObjInvoiceFilter.Category = "";

                // Category and contact-person texts come from boxes normally filled through the
                // lookups in txtInvCategory_KeyDown and txtctperson1_KeyDown.
                if (txtctperson1.Text.Length > 0)
                    ObjInvoiceFilter.CtPerson1 = txtctperson1.Text.ToString();
                else
                    ObjInvoiceFilter.CtPerson1 = "";

                if (txtLrNo.Text.Length > 0)
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                else
                    ObjInvoiceFilter.LRNo = "";
                if (txtLrNo.Text.ToString() != "")
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                else
                    ObjInvoiceFilter.LRNo = "";
                ObjInvoiceFilter.AmountFrom = -1;
                ObjInvoiceFilter.AmountTo = -1;
                ObjInvoiceFilter.Suffix = "SR";
                ObjInvoiceFilter.CityFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "S");
                // Both city boxes refill the grid on each text change, so a lookup pick in either
                // box reruns this method at once.
                if (txtCity.Text != "")
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                else
                    ObjInvoiceFilter.City = "";
                if (txtSuppCity.Text != "")
                    ObjInvoiceFilter.SuppCity = txtSuppCity.Text.ToString();
                else
                    ObjInvoiceFilter.SuppCity = "";
                // Comm On maps Rate to "R" and Qty to "Q"; All and any other text give an empty
                // flag.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoiceFilter.CommFlag = "R";
                }
                else if (cmbComm.Text == "Qty") { ObjInvoiceFilter.CommFlag = "Q"; }
                else { ObjInvoiceFilter.CommFlag = "";}

                // The received-date range is sent on every call, together with DateType1 below,
                // even while amPeriodrcvd is hidden.
                ObjInvoiceFilter.RFromDate= amPeriodrcvd.FromDate;
                ObjInvoiceFilter.RToDate = amPeriodrcvd.ToDate;
                // DateType1 names the date kind for the received range; "----" sends an empty
                // value.
                if (cmbFilterBy.Text == "Payment Date")
                {
                    ObjInvoiceFilter.DateType1 = "PymtDate";
                }
                else if (cmbFilterBy.Text == "Cheque Date")
                {
                    ObjInvoiceFilter.DateType1 = "ChqDate";
                }
                else { ObjInvoiceFilter.DateType1 = ""; }

                // BillType is the combo text itself, such as "Paid Bills" or "--- All ---".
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
                ObjInvoiceFilter.subAgentCommFlag = "";
                // subAgentCommFlag stays empty for All; otherwise it carries "Yes" or "No".
                if (cmbstatusfilter.Text!="All")
                {
                    ObjInvoiceFilter.subAgentCommFlag = cmbstatusfilter.Text;
                }
                

                FillGV(ObjInvoiceFilter);
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recomputes one row's NetComm as PymtAmt × IM_CommPer / 100, rounded to two places. For
        /// example, 12500 at 2.5 gives 312.5. PymtAmt already holds the base
        /// Set_Color_CalculateTotal chose for the row, so an edited percentage applies to that same
        /// amount. A null cell counts as 0. Non-numeric text makes double.Parse throw, and the
        /// catch reports it.
        /// </summary>
        public void Calculate_Comm(int RowIndex)
        {
            try
            {
                int i = RowIndex;
                double PymtAmt = 0, NetComm = 0;

                if (dataGridView1["PymtAmt", i].Value != null)
                {
                    PymtAmt += double.Parse(dataGridView1["PymtAmt", i].Value.ToString());
                }

                if (dataGridView1["IM_CommPer", i].Value != null)
                {
                    NetComm += double.Parse(dataGridView1["IM_CommPer", i].Value.ToString());
                }

                // Math.Round without a mode rounds halves to even, while Set_Color_CalculateTotal
                // rounds away from zero. PymtAmt 5 at 2.5 gives 0.125, which becomes 0.12 here and
                // 0.13 there.
                dataGridView1["NetComm", i].Value = Math.Round((PymtAmt * NetComm) / 100, 2);
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region FillGV

        /// <summary>
        /// Loads the invoice rows for the filter into dt through the data layer, binds dt to the
        /// grid, then colours and totals the rows.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // Cleared for the whole load, so the cell writes in Set_Color_CalculateTotal do
                // not start Calculate_Comm through CellValueChanged.
                BlnFlag = false;
                // Row order comes from OrderFlag in the company INI under InvoiceAgencyList,
                // defaulting to EntNo when the key is absent.
                ObjInvoiceFilter.OrderByFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");

                // dt is passed by ref, so the data layer fills or replaces the shared table that
                // Set_Color_CalculateTotal later reads by index and sums.
                Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_Common_Commission(ObjInvoiceFilter, "InvoiceDate", "IC", ref dt);
                
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Binding gives the grid new rows, so Set_Color_CalculateTotal must run after it
                // to colour them and compute their commission.
                dataGridView1.DataSource = dt;
               
                Set_Color_CalculateTotal();
                // Set again only on success. An exception above skips this line and leaves
                // IM_CommPer edits without recalculation until a later fill succeeds.
                BlnFlag = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion FillGV

        #region Set Color Using IG_Entno as in Face Of Datagrid Filed

        /// <summary>
        /// Walks every bill row and works out paid status, the commission base, commission amounts,
        /// days to settle and colours. It then writes column totals into the last grid row.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                double CTotal = 0d;
                double ATotal = 0d;
                // The bound Rows.Count - 1 keeps the totals row out of the per-bill work.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows.Count - 1 != i)
                    {
                        double RcvdAmt = 0;
                        double BillAmt = 0;
                        double GrAmt = 0;
                        double NetAmt = 0;
                        double AgentCommPer = 0;
                        if (dataGridView1["IM_BillAmt", i].Value != null && dataGridView1["IM_BillAmt", i].Value.ToString()!="")
                        {
                            BillAmt = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                        }
                        if (dataGridView1["RcvdAmt", i].Value != null && dataGridView1["RcvdAmt", i].Value.ToString() != "")
                        {
                            RcvdAmt = Convert.ToDouble(dataGridView1["RcvdAmt", i].Value.ToString());
                        }
                        if (dataGridView1["IM_GrAmt", i].Value != null && dataGridView1["IM_GrAmt", i].Value.ToString() != "")
                        {
                            GrAmt = Convert.ToDouble(dataGridView1["IM_GrAmt", i].Value.ToString());
                        }

                        double PendingAmt = 0;
                        if (dataGridView1["PendingAmt", i].Value != null && dataGridView1["PendingAmt", i].Value.ToString() != "")
                        {
                            PendingAmt = Convert.ToDouble(dataGridView1["PendingAmt", i].Value.ToString());
                        }
                        double CommAmt = 0;
                        if (dataGridView1["PymtAmt", i].Value != null && dataGridView1["PymtAmt", i].Value.ToString() != "")
                        {
                            // NetAmt is the row's PymtAmt as loaded; it becomes the base only for
                            // paid rows.
                            NetAmt = Convert.ToDouble(dataGridView1["PymtAmt", i].Value.ToString());                            
                        }
                        if (dataGridView1["IM_CommPer", i].Value != null && dataGridView1["IM_CommPer", i].Value.ToString() != "")
                        {
                            CommAmt = Convert.ToDouble(dataGridView1["IM_CommPer", i].Value.ToString());
                        }
                        if (dataGridView1["IM_AgentCommPer", i].Value != null && dataGridView1["IM_AgentCommPer", i].Value.ToString() != "")
                        {
                            // Agent commission uses the same base as the main commission, at
                            // IM_AgentCommPer. For example, a base of 10000 at 0.5 gives 50.
                            AgentCommPer = Convert.ToDouble(dataGridView1["IM_AgentCommPer", i].Value.ToString());
                        }
                        
                        // WithInDays is set only for settled rows, meaning no pending amount and a
                        // positive bill. It counts days from IM_Date to IM_RcvdDate, or to now
                        // when there is no received date. TotalDays keeps fractions, so a bill
                        // dated ten days and twelve hours ago with no received date shows 10.5.
                        if (PendingAmt == 0 && BillAmt > 0)
                        {
                            if (dataGridView1["IM_RcvdDate", i].Value != null && dataGridView1["IM_RcvdDate", i].Value.ToString() != "")
                                dataGridView1["WithInDays", i].Value = (Convert.ToDateTime(dataGridView1["IM_RcvdDate", i].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays;
                            else
                                dataGridView1["WithInDays", i].Value = (DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString())).TotalDays;
                        }
                        // RcvdAmt at or above BillAmt marks the row paid: Flag "C" and light
                        // green. A positive partial receipt (light blue) or nothing received
                        // (pink) gives Flag "I". A row with BillAmt 0 and RcvdAmt 0 meets the
                        // first test, so it shows as paid. btnAgentComm_Click later reads light
                        // green as its paid test.
                        if (RcvdAmt >= BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;//Paid with Color Light Green
                            dataGridView1["Flag", i].Value = "C";
                        }
                        else if (RcvdAmt > 0 && RcvdAmt != BillAmt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;//Half Paid with Color Sky Blue
                            dataGridView1["Flag", i].Value = "I";
                        }
                        else if (RcvdAmt == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;//Unpaid with Color Pink
                            dataGridView1["Flag", i].Value = "I";
                        }

                        // The base depends on Flag: a paid row uses PymtAmt, any other row uses
                        // BillAmt. For example, BillAmt 10000 fully received with PymtAmt 9800 at
                        // IM_CommPer 2 gives 196; the same bill with 4000 received gives 200.
                        double InAmt = 0;
                        if (dataGridView1["Flag", i].Value.ToString() == "C")
                        {
                            InAmt = NetAmt;
                        }
                        else
                        {
                            InAmt = BillAmt;
                        }

                        double Comm = InAmt * CommAmt / 100;

                        double AComm = InAmt * AgentCommPer / 100;


                        // Both amounts round halves away from zero, so 0.125 becomes 0.13.
                        Comm = Math.Round(Comm, 2, MidpointRounding.AwayFromZero);
                        AComm = Math.Round(AComm, 2, MidpointRounding.AwayFromZero);

                        // PymtAmt is overwritten with the chosen base; Calculate_Comm multiplies
                        // this value when IM_CommPer is edited later.
                        dataGridView1["PymtAmt", i].Value = InAmt.ToString();
                        dataGridView1["NetComm", i].Value = Comm.ToString();
                        dataGridView1["ANetComm", i].Value = AComm.ToString();
                        
                        // The NetComm and ANetComm totals are these rounded per-row amounts added
                        // up, not sums taken from dt.
                        CTotal += Comm;
                        ATotal += AComm;

                        // dt.Rows[i] is read by the grid row index, so this relies on grid row i
                        // matching table row i, as it does straight after binding while the grid
                        // is unsorted.
                        if (dt.Rows[i]["IM_SCommType"]!=null && dt.Rows[i]["IM_SCommType"].ToString() == "Yes")
                        {
                            // IM_SCommType "Yes" tints only the AgentName cell, leaving the row
                            // colour as set above.
                            dataGridView1["AgentName", i].Style.BackColor = Color.LightSeaGreen;
                        }
                        // A row with a commission id above 0 gets CommFlag "T" and yellow-green,
                        // which replaces the payment colour. CellEnter then locks its IM_CommPer,
                        // btnUpdateComm_Click refuses it, and btnAgentComm_Click no longer sees it
                        // as light green.
                        if (dataGridView1["CommId", i].Value!=null && Convert.ToInt64(dataGridView1["CommId", i].Value.ToString())>0)
                        {
                            dataGridView1["CommFlag", i].Value = "T";
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.YellowGreen;
                        }
                        // Bills from a year other than Program.CurrentYear get light yellow on the
                        // first two columns and on the id, invoice number and reference number
                        // cells.
                        if (dataGridView1["IM_Year", i].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, i].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_InvoiceNo", i].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_CustRefNo", i].Style.BackColor = Color.LightYellow;
                        }
                        // Rows with a positive GR amount get dark blue with white text on the
                        // first eight columns. This runs after the year colour, so it replaces the
                        // yellow on columns 0 and 1.
                        if (GrAmt > 0 )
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
                // Compute returns DBNull when dt has no rows or the column holds only nulls. Its
                // text is then empty, so the guard leaves that total cell as it was.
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

                dataGridView1["NetComm", dataGridView1.Rows.Count - 1].Value = CTotal;
                dataGridView1["ANetComm", dataGridView1.Rows.Count - 1].Value = ATotal;

                dataGridView1.Focus();
                // The totals row takes the program-wide last-row colours, replacing any row colour
                // it got earlier.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Row headers widen to 50 once the grid holds more than 9999 rows, for example
                // 10000; otherwise they are 35.
                if (dataGridView1.Rows.Count > 9999)
                {
                    dataGridView1.RowHeadersWidth = 50;
                }
                else
                {
                    dataGridView1.RowHeadersWidth = 35;
                }

            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Set Color Using IG_IGNo as in Face Of Datagrid Filed

        /// <summary>
        /// Reapplies the theme every time the form becomes active, on top of the call made in Load.
        /// </summary>
        private void frmCommissionAgency_Activated(object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees key presses from its child controls before they do.
        /// Enter anywhere reruns the filter query. Esc sets CancelButton again, which Load already
        /// pointed at btnCancel.
        /// </summary>
        private void frmCommissionAgency_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)Keys.Enter)
                {
                    Fill_InviceGridView();
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Closing raises frmCommissionAgency_FormClosed, which resets the shared selections and
        /// the stored form instance.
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
        /// Writes 1 or 0 into column 0 of every row except the totals row, including rows hidden by
        /// filtering. Each action reads these values with Convert.ToBoolean and skips hidden rows
        /// on its own.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int RowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int RowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the same query that Enter and the lookup selections run.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the agent popup opens. It places the popup relative to gbWork, sets its
        /// size, names the list section and points it at Program.MyCmp2 with the agent account
        /// group.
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
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an agent refills the grid at once, without waiting for the Filter button.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gated by FilterFlag so the default text set in Load does not start a query before setup
        /// ends.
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
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// alstCustomer and alstCustParty share a location. This shows one and clears the other's
        /// SelId and SelText, so Fill_InviceGridView only sees a selection in the visible list. It
        /// does not refill the grid itself.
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
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The same swap for alstSupplier1 and alstSupplierParty, which also share a location. Here
        /// too the grid is not refilled.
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
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Like the other lookup selection handlers, this refills immediately and has no FilterFlag
        /// gate.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (System.Exception ex1)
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
            catch (System.Exception ex1)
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
                Fill_InviceGridView();
            }
            catch (System.Exception ex1)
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
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the customer popup on demand from ReadAccountGroup_Agency with the customer group
        /// and an empty second argument; each item pairs the account name with its account id.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 530;
                alstCustomer.Y_Axis = gbWork.Location.Y - 30;
                alstCustomer.W_Width = 300;
                alstCustomer.H_Height = 350;
                List<ABM6_Account.Account> Company = new List<ABM6_Account.Account>();
                Company = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpCustomer, "");
                List<AmisysItem> itemsCompany = new List<AmisysItem>();
                for (int i = 0; i < Company.Count; i++)
                {
                    itemsCompany.Add(new AmisysItem(Company[i].Name__AM_AccName, Company[i].Id__AM_AccId));
                }
                alstCustomer.Items = itemsCompany;
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The same build with the second argument "Y", for the party list that cmbAccountType
        /// shows when set to CustomerMain.
        /// </summary>
        private void alstCustParty_ShowList()
        {
            try
            {
                alstCustParty.X_Axis = gbWork.Location.X + 530;
                alstCustParty.Y_Axis = gbWork.Location.Y - 30;
                alstCustParty.W_Width = 300;
                alstCustParty.H_Height = 350;
                List<ABM6_Account.Account> Company = new List<ABM6_Account.Account>();
                Company = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpCustomer, "Y");
                List<AmisysItem> itemsCompany = new List<AmisysItem>();
                for (int i = 0; i < Company.Count; i++)
                {
                    itemsCompany.Add(new AmisysItem(Company[i].Name__AM_AccName, Company[i].Id__AM_AccId));
                }
                alstCustParty.Items = itemsCompany;
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }       

        /// <summary>
        /// The supplier group with an empty second argument; this popup opens lower than the
        /// customer ones, at a Y offset of -3 from gbWork.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbWork.Location.X + 530;
                alstSupplier1.Y_Axis = gbWork.Location.Y - 3;
                alstSupplier1.W_Width = 300;
                alstSupplier1.H_Height = 350;
                List<ABM6_Account.Account> Company = new List<ABM6_Account.Account>();
                Company = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpSupplier, "");
                List<AmisysItem> itemsCompany = new List<AmisysItem>();
                for (int i = 0; i < Company.Count; i++)
                {
                    itemsCompany.Add(new AmisysItem(Company[i].Name__AM_AccName, Company[i].Id__AM_AccId));
                }
                alstSupplier1.Items = itemsCompany;
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The supplier group with "Y", for the party list shown when cmbSupplier is set to
        /// Supplier Main.
        /// </summary>
        private void alstSupplierParty_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = gbWork.Location.X + 530;
                alstSupplierParty.Y_Axis = gbWork.Location.Y - 3;
                alstSupplierParty.W_Width = 300;
                alstSupplierParty.H_Height = 350;
                List<ABM6_Account.Account> Company = new List<ABM6_Account.Account>();
                Company = Program.ObjAccountDL.ReadAccountGroup_Agency(Program.oGlobal.GrpSupplier, "Y");
                List<AmisysItem> itemsCompany = new List<AmisysItem>();
                for (int i = 0; i < Company.Count; i++)
                {
                    itemsCompany.Add(new AmisysItem(Company[i].Name__AM_AccName, Company[i].Id__AM_AccId));
                }
                alstSupplierParty.Items = itemsCompany;
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Creates reference records for the checked visible rows. It checks every one of them
        /// first and builds records only afterwards, so a single ineligible row stops the whole
        /// batch before anything is saved.
        /// </summary>
        private void btngenerateBill_Click(object sender, EventArgs e)
        {
            try
            {
                int UnSelectCount = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // A row is refused unless CommFlag is "F" or "C", and also when the
                            // cell at column index 42 reads "0". Rows that
                            // Set_Color_CalculateTotal marked "T" are refused, so a row already
                            // generated in this grid cannot be sent again. A null CommFlag makes
                            // ToString throw, and the catch reports it.
                            if ((dataGridView1["CommFlag", i].Value.ToString() != "F" && dataGridView1["CommFlag", i].Value.ToString() != "C") || dataGridView1[42, i].Value.ToString() == "0")
                            {
                                UnSelectCount++;
                            }
                        }
                    }
                }
                if (UnSelectCount > 0)
                {
                    MessageBox.Show("Please select Only Paid Bill and Updated Comm Per .......  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                List<ABM6_reference.referenceM> AgencyComm = new List<ABM6_reference.referenceM>();
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // One record per selected invoice, carrying its id, reference number,
                            // date, customer, supplier, agent and bill amount, along with this
                            // machine, user and year.
                            ABM6_reference.referenceM RefM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            RefM.Id__R_Id = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                            String Tid = RefM.Id__R_Id.ToString();
                            // RecId is the five characters starting at index 7 of the id's decimal
                            // text: an id of 123456789012345 gives 89012. An id under twelve
                            // digits makes Substring throw, and the catch reports it before any
                            // save.
                            Tid = Tid.Substring(7, 5);
                            RefM.MacId__R_MacId = Program.oGlobal.MacId;
                            RefM.RecId__R_RecId = Convert.ToInt32(Tid.ToString());
                            RefM.UserId__R_UserId = Program.UserId;
                            RefM.Year__R_Year = Program.CurrentYear;
                            RefM.Type__R_Type = "COMR";
                            // RefId 0 and the Type, RefType, Sign, Clear and ManualClear values
                            // are the same on every record built here.
                            RefM.RefId__R_RefId = 0;
                            RefM.RefType__R_RefType = "Z";
                            RefM.No__R_No = dataGridView1["IM_CustRefNo", i].Value.ToString();
                            RefM.Date__R_Date = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            RefM.AccId__R_AccId = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            RefM.Acc2Id__R_Acc2Id = Convert.ToInt64(dataGridView1["IM_SuppId", i].Value.ToString());
                            RefM.Amount__R_Amt = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                            // The amount in words is produced by AmiGridView.CurrencyToWord from
                            // the bill amount.
                            RefM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(RefM.Amount__R_Amt, "");
                            RefM.Sign__R_Sign = 'D';
                            RefM.Clear__R_Clear = "F";
                            RefM.ManualClear__R_ManualClear = "F";
                            // AgentId goes through Convert.ToInt32 while the customer and supplier
                            // ids use ToInt64, so an agent id above Int32.MaxValue throws
                            // OverflowException.
                            RefM.AgentId__R_AgentId = Convert.ToInt32(dataGridView1["IM_AgentId", i].Value.ToString());
                            // The grid row is marked generated inside this loop, ahead of the save
                            // call below.
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.YellowGreen;
                            dataGridView1["CommFlag", i].Value = "T";
                            AgencyComm.Add(RefM);
                        }
                    }
                }

                // The list goes to the data layer by ref, and the success message appears only
                // when there was at least one record.
                if (AgencyComm.Count > 0)
                {
                    Program.ObjInvoiceDL.SaveAgency_CommisionToreference(ref AgencyComm, "Save");
                    MessageBox.Show("SuccessFully Created......", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // All checkboxes are cleared afterwards, including hidden rows. No refill follows,
                // so the grid keeps the yellow-green marks set above.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the whole grid's ReadOnly on every cell entry so only two kinds of cell are
        /// editable: the checkbox column on any bill row, and IM_CommPer on rows whose CommFlag is
        /// "F" or null. Every other cell, and the whole totals row, stays read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                if (dataGridView1.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    // This test runs before the IM_CommPer test, so a generated row ("T") keeps
                    // its percentage locked.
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
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only IM_CommPer edits count, and only once FillGV has finished. The writes made by
        /// update_Comm also arrive here, so a bulk rate update recalculates NetComm row by row.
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
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }       
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }
       
        private void txtAgnetCommPer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies one commission percentage to every checked visible row not yet generated. It
        /// checks the selection and the rate box, asks for confirmation, saves through Update_Comm,
        /// then copies the rate into the grid with update_Comm.
        /// </summary>
        private void btnUpdateComm_Click(object sender, EventArgs e)
        {
            try
            {
                int UnSelectCount = 0;
                string strchallanId = "";
                int GrCount = 0;
                List<string> InvId = new List<string>();
                // Each eligible id goes both into InvId, the list Update_Comm receives, and into
                // the comma string strchallanId.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // A row is eligible only when CommFlag is null or "F"; any other flag
                            // counts as a wrong pick.
                            if (dataGridView1["CommFlag", i].Value != null && dataGridView1["CommFlag", i].Value.ToString() != "F")
                            {
                                UnSelectCount++;
                            }
                            else
                            {
                                Int64 ChallanId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strchallanId = strchallanId + ChallanId.ToString() + ",";
                                InvId.Add(ChallanId.ToString());
                                GrCount++;
                            }

                        }
                    }
                }
                // The empty check runs before the wrong-pick check. With three rows checked and
                // one of them "T", two are eligible and the wrong-pick message stops the update.
                // If every checked row is "T", the no-records message shows instead.
                if (GrCount > 0)
                {
                    strchallanId = strchallanId.Substring(0, strchallanId.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please select any records You want update  Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (UnSelectCount > 0)
                {
                    MessageBox.Show("Please select Only  UnGenerated Bill .......  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }

                // Only an empty box or the exact text "0" is refused. "0.0" passes and is applied
                // as a zero rate.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                // Only Yes writes anything; No leaves the database and the grid as they were.
                switch (MessageBox.Show("Are You sure want to update  Comm for selected Record", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        double AgentCommPer = 0;
                        AgentCommPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_Comm(InvId, AgentCommPer);
                        // Runs after the save and copies the box text into IM_CommPer. With
                        // BlnFlag true, each write fires CellValueChanged and recalculates that
                        // row's NetComm.
                        update_Comm();
                        MessageBox.Show("Update Record Saved Successfully .");
                        // Resetting the box to "0" means the next update needs a new rate typed,
                        // since "0" is refused above.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the rate box text into IM_CommPer on every checked visible row. It does not
        /// recheck CommFlag; btnUpdateComm_Click has already refused ineligible rows. Its catch
        /// logs without showing a message box.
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
            catch (System.Exception ex1)
            {
                this.LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Opens the agent commission form for the checked paid rows of one supplier. Setting
        /// cmbSupplier to Supplier fires cmbSupplier_SelectedIndexChanged when the mode was
        /// Supplier Main, and that hides and clears the supplier party list. The supplier must
        /// therefore be picked in alstSupplier1.
        /// </summary>
        private void btnAgentComm_Click(object sender, EventArgs e)
        {
            try
            {
                cmbSupplier.Text = cmbSupplier.Items[1].ToString();
                // A SelId of 0 means no supplier was picked; only alstSupplier1 is checked.
                if (alstSupplier1.SelId==0)
                {
                    MessageBox.Show("Please Select Any Supplier ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    alstSupplier1.Focus();
                    return;
                }
                int UnSelectCount = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // Paid is judged by colour here. Only rows left light green by
                            // Set_Color_CalculateTotal pass, so unpaid rows and rows recoloured
                            // yellow-green for a commission id both fail. An IM_CommPer of exactly
                            // "0" fails too.
                            if (dataGridView1.Rows[i].DefaultCellStyle.BackColor != Color.LightGreen || dataGridView1["IM_CommPer", i].Value.ToString() == "0")
                            {
                                UnSelectCount++;
                            }
                        }
                    }
                }
                // Any wrong pick stops the action before the other form opens.
                if (UnSelectCount > 0)
                {
                    MessageBox.Show("Please select Only Paid Bill and Updated Comm Per .......  ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                string strchallanId = "";
                int GrCount = 0;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // This second pass collects ids only from rows whose CommFlag is null
                            // or "F".
                            if (dataGridView1["CommFlag", i].Value != null && dataGridView1["CommFlag", i].Value.ToString() != "F")
                            {
                                UnSelectCount++;
                            }
                            else
                            {
                                Int64 ChallanId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strchallanId = strchallanId + ChallanId.ToString() + ",";
                                GrCount++;
                            }

                        }
                    }
                }
                // Cutting the trailing comma leaves a list such as "101,102,103".
                if (GrCount > 0)
                {
                    strchallanId = strchallanId.Substring(0, strchallanId.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please select any records to Ganerate Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // These company codes had an agent-commission form of their own
                        // (frmAgentcommNewAgencyM, written nowhere); both branches open the agency
                        // commission bill with the same ids and supplier.
                        if (Program.CmpCode == "MHA"|| Program.CmpCode == "MTA")
                        {
                            // The other form gets DirectFlag "T", the id list, today as both
                            // received dates, and a supplier id, taken from the supplier party
                            // when one is selected and from alstSupplier1 otherwise.
                            frmAgentcommNewAgency frm1 = new frmAgentcommNewAgency();
                            frm1.DirectFlag = "T";
                            frm1.strChallanId = strchallanId;
                            frm1.FromDate_Rcvd = System.DateTime.Now;
                            frm1.ToDate_Rcvd = System.DateTime.Now;
                            if (alstSupplierParty.SelId > 0)
                            {
                                frm1.SupplierId = alstSupplierParty.SelId;
                            }
                            else { frm1.SupplierId = alstSupplier1.SelId; }

                            // It opens non-modally under the same MDI parent, so this form stays
                            // usable alongside it.
                            frm1.MdiParent = this.MdiParent;
                            frm1.Show();
                        }
                        else
                        {
                            frmAgentcommNewAgency frm1 = new frmAgentcommNewAgency();
                            frm1.DirectFlag = "T";
                            frm1.strChallanId = strchallanId;
                            frm1.FromDate_Rcvd = System.DateTime.Now;
                            frm1.ToDate_Rcvd = System.DateTime.Now;
                            if (alstSupplierParty.SelId > 0)
                            {
                                frm1.SupplierId = alstSupplierParty.SelId;
                            }
                            else { frm1.SupplierId = alstSupplier1.SelId; }

                            frm1.MdiParent = this.MdiParent;
                            frm1.Show();
                        }
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Print Report

        /// <summary>
        /// Routes eight report names to Print_Report, which stages row data per machine before
        /// opening the viewer. Every other name goes to Print_Report_New, which passes the selected
        /// invoice ids as report parameters.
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
                else if (cmbPrintList.Text == "Commision Report" || cmbPrintList.Text == "Commision Report - SuppParty")
                {
                    Print_Report();
                }
                else
                {
                    Print_Report_New();
                }

            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages one rpt_invoice per checked visible row into the report table for this machine,
        /// then opens the viewer with the machine id as its parameter.
        /// </summary>
        public void Print_Report()
        {
            try
            {
                DataGridViewRow rw = new DataGridViewRow();
                rw = dataGridView1.CurrentRow;
                char Add = 'Y';
                String strreportName = "";
                // Each name picks its report file. The Add letter set in these branches is
                // replaced right after by the address radio buttons.
                if (cmbPrintList.Text == "Customerwise Detail")
                {
                    Add = 'N';
                    strreportName = "CommisionCustomerWise.Rpt";
                }
                else if (cmbPrintList.Text == "Supplierwise Detail")
                {
                    Add = 'N';
                    strreportName = "CommisionSuppWise.Rpt";
                }
                else if (cmbPrintList.Text == "Agentwise Detail")
                {
                    Add = 'N';
                    strreportName = "CommisionAgentWise.Rpt";
                }
                else if (cmbPrintList.Text == "Supplier wise")
                {
                    strreportName = "CommisionSupplier.Rpt";
                }
                else if (cmbPrintList.Text == "Customer wise")
                {
                    strreportName = "CommisionCustomer.Rpt";
                }
                else if (cmbPrintList.Text == "Agent wise")
                {
                    strreportName = "CommisionAgent.Rpt";
                }
                else if (cmbPrintList.Text == "Commision Report")
                {
                    strreportName = "CommisionReport.Rpt";
                }
                else if (cmbPrintList.Text == "Commision Report - SuppParty")
                {
                    strreportName = "CommisionReport_suppparty.Rpt";
                }
                else
                {
                    Add = 'N';
                    strreportName = "Commision.rpt";                   
                }

                if (rbtnWithoutAdd.Checked)
                {
                    Add = 'N';
                }
                else
                {
                    Add = 'Y';
                }

                // Earlier staged rows for this MacId are deleted before the new ones are built, so
                // the report sees only this run's rows.
                int r = Program.ObjInvoiceDL.Delete_rpt_invoice(Program.oGlobal.MacId);
                List<rpt_invoice> rptInvoiceList = new List<rpt_invoice>();

                int ab = dataGridView1.Rows.Count;

                // Stops before the totals row. Most numeric cells read below have no blank guard;
                // only Chrg10, PymtAmt and WithInDays are checked. A blank elsewhere makes Convert
                // throw, and the catch reports it with nothing saved.
                for (int i = 0; i < ab - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // Most fields are copied from the grid cell of the same name, so the
                            // staged rows follow what the grid shows, including PymtAmt as
                            // rewritten by Set_Color_CalculateTotal.
                            rpt_invoice rptInvoice = new rpt_invoice();

                            rptInvoice.Id__IM_Id = Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                            rptInvoice.InvoiceNumber__IM_InvoiceNo = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                            rptInvoice.Date__IM_Date = Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            rptInvoice.CustRefNo__IM_CustRefNo = dataGridView1["IM_CustRefNo", i].Value.ToString();
                            rptInvoice.LRNo__IM_LRNo = dataGridView1["IM_LrNo", i].Value.ToString();
                            rptInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dataGridView1["IM_LrDate", i].Value.ToString());

                            rptInvoice.PartyName__IM_CPartyName = dataGridView1["PartyNameCustomer", i].Value.ToString();
                            rptInvoice.PartyId__IM_CPartyId = Convert.ToInt32(dataGridView1["IM_CpartyId", i].Value.ToString());
                            rptInvoice.CustomerName__IM_CustName = dataGridView1["CustomerName", i].Value.ToString();
                            rptInvoice.CustomerId__IM_CustId = Convert.ToInt32(dataGridView1["IM_CustId", i].Value.ToString());

                            rptInvoice.SuppPartyName__IM_SPartyName = dataGridView1["PartyNameSupplier", i].Value.ToString();
                            rptInvoice.SuppPartyId__IM_SPartyId = Convert.ToInt32(dataGridView1["IM_SpartyId", i].Value.ToString());
                            rptInvoice.SuppName__IM_SuppName = dataGridView1["SupplierName", i].Value.ToString();
                            // A selected supplier or customer lookup replaces the row's party name
                            // and id in the staged record with that lookup's text and id.
                            if (alstSupplier1.SelId > 0)
                            {
                                rptInvoice.SuppPartyName__IM_SPartyName = alstSupplier1.SelText;
                                rptInvoice.SuppPartyId__IM_SPartyId = alstSupplier1.SelId;
                            }
                            if (alstCustomer.SelId > 0)
                            {
                                rptInvoice.PartyName__IM_CPartyName = alstCustomer.SelText;
                                rptInvoice.PartyId__IM_CPartyId = alstCustomer.SelId;
                            }
                            // SuppId is read from the cell at column index 18, not by column name.
                            rptInvoice.SuppId__IM_SuppId = Convert.ToInt32(dataGridView1[18, i].Value.ToString());
                            rptInvoice.AgentName__IM_AgentName = dataGridView1["AgentName", i].Value.ToString();
                            rptInvoice.AgentId__IM_AgentId = Convert.ToInt32(dataGridView1["IM_AgentId", i].Value.ToString());
                            rptInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                            rptInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(dataGridView1["IM_Chrg2Amt", i].Value.ToString());
                            rptInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(dataGridView1["IM_Chrg3Amt", i].Value.ToString());
                            rptInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(dataGridView1["IM_Chrg4Amt", i].Value.ToString());
                            rptInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(dataGridView1["IM_Chrg5Amt", i].Value.ToString());
                            rptInvoice.Chrg6Amt__IM_Chrg6Amt = Convert.ToDouble(dataGridView1["IM_Chrg6Amt", i].Value.ToString());
                            rptInvoice.Chrg7Amt__IM_Chrg7Amt = Convert.ToDouble(dataGridView1["IM_Chrg7Amt", i].Value.ToString());
                            rptInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(dataGridView1["IM_Chrg9Amt", i].Value.ToString());
                            if (dataGridView1["IM_Chrg10Amt", i].Value != null && dataGridView1["IM_Chrg10Amt", i].Value.ToString()!="")
                            {
                                rptInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1["IM_Chrg10Amt", i].Value.ToString());
                            }
                            rptInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(dataGridView1["IM_Chrg1Amt", i].Value.ToString());
                            rptInvoice.Chrg8Amt__IM_Chrg8Amt = Convert.ToDouble(dataGridView1["IM_Chrg8Amt", i].Value.ToString());
                            if (dataGridView1["PymtAmt", i].Value != null && dataGridView1["PymtAmt", i].Value.ToString() != "")
                            {
                                rptInvoice.NetAmt__IM_NetAmt = Convert.ToDouble(dataGridView1["PymtAmt", i].Value.ToString());
                            }
                            // The commission figures are the grid's current values, so rate edits
                            // made since the last fill are printed.
                            rptInvoice.CommPer__IM_CommPer = Convert.ToDouble(dataGridView1["IM_CommPer", i].Value.ToString());
                            rptInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1["NetComm", i].Value.ToString());
                            rptInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(dataGridView1["IM_AgentCommPer", i].Value.ToString());
                            rptInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1["ANetComm", i].Value.ToString());
                            if (dataGridView1["WithInDays", i].Value != null && dataGridView1["WithInDays", i].Value.ToString() != "")
                            {
                                rptInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1["WithInDays", i].Value.ToString());
                            }
                            rptInvoice.MacId__IM_MacId = Program.oGlobal.MacId;

                            // Extra1 carries the period header. DATEWISE mode gives a from–to
                            // range; otherwise it is the current year when the month list shows
                            // all months, or else the month name.
                            if (amPeriod.Period == "DATEWISE")
                            {
                                rptInvoice.Extra1__IT_Extra1 = " From : " + amPeriod.FromDate.ToShortDateString() + "  -  To : " + amPeriod.ToDate.ToShortDateString();
                            }
                            else
                            {
                                if (amPeriod.MonthName.ToString() == "-------All-------")
                                {
                                    rptInvoice.Extra1__IT_Extra1 = Program.CurrentYear;
                                }
                                else
                                {
                                    rptInvoice.Extra1__IT_Extra1 = amPeriod.MonthName.ToString();
                                }
                            }

                            // Visible carries the address choice, "Y" or "N", into each staged
                            // row.
                            rptInvoice.Visible__IM_Visible = Add;
                            rptInvoiceList.Add(rptInvoice);

                        }
                    }
                }

                // When no row is staged, the viewer is not opened and a message shows instead.
                if (rptInvoiceList.Count > 0)
                {
                    
                    ObjLedgerDL.SaveIntoRptInvoice(rptInvoiceList);

                    // This path uses rptViewerCustomer with positional items; Print_Report_New
                    // uses rptViewer with a named parameter list.
                    ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();
                    frm.ReportName = strreportName.ToString();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    // Only item[0] is filled, with the machine id that the staged rows were saved
                    // under.
                    frm.item[0] = Program.oGlobal.MacId.ToString();

                    frm.Show();
                }
                else
                {
                    MessageBox.Show("No Record Found", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds a comma list of the checked visible invoice ids and passes it, with header and
        /// account settings, as named report parameters; no rows are staged.
        /// </summary>
        public void Print_Report_New()
        {
            try
            {
                // The two paid-bill reports require the Paid Bills filter, which is checked by the
                // combo text rather than by the rows selected.
                if (cmbPrintList.Text== "Supplier Wise Total Commission (Paid Bills)")
                {
                    if (cmbPaidType.Text!= "Paid Bills")
                    {
                        MessageBox.Show("Please Select Paid Bills");
                        cmbPaidType.Focus();
                        return;
                    }
                }
                else if (cmbPrintList.Text == "Commision Report Detail (Paid Bills)")
                {
                    if (cmbPaidType.Text != "Paid Bills")
                    {
                        MessageBox.Show("Please Select Paid Bills");
                        cmbPaidType.Focus();
                        return;
                    }
                }
                    // Here UnSelectCount counts the selected rows; zero stops the print.
                    int UnSelectCount = 0;
                string strInvIds = "";
                // The checkbox is tested before visibility, unlike the other loops, but the same
                // rows end up selected.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ChallanId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            ChallanId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strInvIds = strInvIds + ChallanId.ToString() + ",";
                            UnSelectCount++;
                        }
                    }
                }            

                if (UnSelectCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Cuts the trailing comma, so "101,102," becomes "101,102".
                if (strInvIds.Length > 0)
                {
                    strInvIds = strInvIds.Substring(0, strInvIds.Length - 1);
                }

                // Any name with no branch falls to rptCommission.rpt; from btnPrint_Click that is
                // where Commission lands.
                String strreportName = "";
                if (cmbPrintList.Text == "Customerwise Detail")
                {
                   
                    strreportName = "CommisionCustomerWise.Rpt";
                }
                else if (cmbPrintList.Text == "Supplierwise Detail")
                {                  
                    strreportName = "CommisionSuppWise.Rpt";
                }
                else if (cmbPrintList.Text == "Agentwise Detail")
                {
                   
                    strreportName = "CommisionAgentWise.Rpt";
                }
                else if (cmbPrintList.Text == "Supplier wise")
                {
                    strreportName = "CommisionSupplier.Rpt";
                }
                else if (cmbPrintList.Text == "Customer wise")
                {
                    strreportName = "CommisionCustomer.Rpt";
                }
                else if (cmbPrintList.Text == "Agent wise")
                {
                    strreportName = "CommisionAgent.Rpt";
                }
                else if (cmbPrintList.Text == "Commision Report")
                {
                    strreportName = "CommisionReport.Rpt";
                }
                else if (cmbPrintList.Text== "Supplier Wise Total Commission (Paid Bills)")
                {
                    strreportName = "GSTSuppCommissionBillList1_A.Rpt";
                }
                else if (cmbPrintList.Text == "Supplier Commission-GST")
                {
                    strreportName = "GSTSuppCommissionBillList_A.Rpt";
                }
                else if (cmbPrintList.Text == "Supplier Commission-GST1")
                {
                    strreportName = "GSTSuppCommissionBillList_A1.Rpt";
                }
                else if (cmbPrintList.Text == "Customer Commission-GST")
                {
                    strreportName = "GSTCustCommissionBillList_A.Rpt";
                }
                else if (cmbPrintList.Text == "Agent Commission-GST")
                {
                    strreportName = "GSTAgentCommissionBillList_A.Rpt";
                }
                else if (cmbPrintList.Text == "Agent Commission-GST(Cust-wise)")
                {
                    strreportName = "GSTAgentCommissionBillList_Custwise.Rpt";
                }
                else if (cmbPrintList.Text == "Agent Commission")
                {
                    strreportName = "GSTAgentCommissionBillList_B.Rpt";
                }
                else if (cmbPrintList.Text == "Commision Report Detail (Paid Bills)")
                {
                    strreportName = "rptCommDetailList.Rpt";
                }
                else
                {                    
                    strreportName = "rptCommission.rpt";
                }
                // HeaderVisible is "N" when Without Address is chosen and "Y" otherwise.
                string strHeader = "Y";
                if (rbtnWithoutAdd.Checked)
                {
                    strHeader = "N";
                }
                else
                {
                    strHeader = "Y";
                }
                string Header = "";
                // The same header rule that Print_Report uses for Extra1.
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
                #region Common Commission Config Value

                    //CommOnInterest=F
                string strCommInterest = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CommOnInterest", "F");

                #endregion
                // The bank and cash group numbers, joined with a comma, are turned into account
                // ids by GetIds and passed as BankAccIds.
                string strBankAcIds = "";

                strBankAcIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                frm.ReportName = strreportName;
                frm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> item = new List<AmisysItem>();
                // Each parameter pairs a name with its text value; GRAcc is Program.oGlobal.chrg2.
                item.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                item.Add(new AmisysItem("StrIds", 0, strInvIds, 0));
                item.Add(new AmisysItem("Header", 0, Header, 0));
                item.Add(new AmisysItem("GRAcc", 0, Program.oGlobal.chrg2.ToString(), 0));
                item.Add(new AmisysItem("BankAccIds", 0, strBankAcIds, 0));
                item.Add(new AmisysItem("InterestFlag", 0, strCommInterest, 0));
                // InterestAC is chrg7 only when CommOnInterest in the company INI is "T", and "0"
                // otherwise, so the parameter is added in both cases.
                if (strCommInterest == "T")
                {
                    item.Add(new AmisysItem("InterestAC", 0, Program.oGlobal.chrg7.ToString(), 0));
                }
                else
                {
                    item.Add(new AmisysItem("InterestAC", 0, "0", 0));
                }
                

                frm.ParameterList = item;
                frm.Show();

            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Print Report

        #region Closing and City Lookup

        /// <summary>
        /// Clears the customer, item, supplier and agent ids kept on Program.oGlobal. It then puts
        /// a fresh frmCommissionAgency into Program.frmZGenerateCommReport in place of this closed
        /// instance.
        /// </summary>
        private void frmCommissionAgency_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGenerateCommReport = new frmCommissionAgency();
        }

        /// <summary>
        /// Every key pressed in the box opens the city list modally, not only letters. A letter key
        /// (KeyValue 65–90, A–Z) is passed as the list's starting text.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem ai;
                // Key code City and key number 2 match the FillList(2) call that fills the list
                // below.
                ABM_6.MDI.frmList frm1 = new ABM_6.MDI.frmList();
                frm1.strKeyCode = "City";
                frm1.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm1.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Keys = new List<ABM6_Item.Keyword>();
                Keys = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> item = new List<AmisysItem>();
                for (int i = 0; i < Keys.Count; i++)
                {
                    item.Add(new AmisysItem(Keys[i].KeyValue__Z_KeyValue, Keys[i].GrpNo__Z_GrpNo));
                }
                frm1.Myitems = item;
                // The popup is placed relative to gbWork, with a fixed size.
                frm1.X_Axis = gbWork.Location.X + 650;
                frm1.Y_Axis = gbWork.Location.Y - 30;
                frm1.W_Width = 250;
                frm1.H_Height = 300;
                // ShowDialog blocks until the list closes, then the selected item's text goes into
                // the box.
                frm1.ShowDialog();
                ai = frm1.SelItem;
                // Setting the text fires txtCity_TextChanged, which refills the grid; SendKeys
                // then moves focus to the next control with Tab.
                txtCity.Text = ai.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The same lookup as txtCity_KeyDown, writing into the supplier city box and triggering
        /// its refill.
        /// </summary>
        private void txtSuppCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem ai;
                ABM_6.MDI.frmList frm1 = new ABM_6.MDI.frmList();
                frm1.strKeyCode = "City";
                frm1.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm1.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Keys = new List<ABM6_Item.Keyword>();
                Keys = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> item = new List<AmisysItem>();
                for (int i = 0; i < Keys.Count; i++)
                {
                    item.Add(new AmisysItem(Keys[i].KeyValue__Z_KeyValue, Keys[i].GrpNo__Z_GrpNo));
                }
                frm1.Myitems = item;
                frm1.X_Axis = gbWork.Location.X + 650;
                frm1.Y_Axis = gbWork.Location.Y - 30;
                frm1.W_Width = 250;
                frm1.H_Height = 300;
                frm1.ShowDialog();
                ai = frm1.SelItem;
                txtSuppCity.Text = ai.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Not gated by FilterFlag, so each text change runs a full query.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Also ungated; each change reruns the query.
        /// </summary>
        private void txtSuppCity_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        #endregion

        /// <summary>
        /// Gated so that Load's default text does not start a query.
        /// </summary>
        private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Gated like the other filter combo boxes.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Opens the colour legend modally with the flag "Agency_AC".
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ABM_6.Setting.frmColorHelp frm = new ABM_6.Setting.frmColorHelp();
            frm.strFlag = "Agency_AC";
            frm.ShowDialog();
        }
        /// <summary>
        /// Copies the grid's data through AmiGridView.CopyDataGridData.
        /// </summary>
        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            Weldano.AmiGridView.CopyDataGridData(ref dataGridView1);

        }

        /// <summary>
        /// Only shows or hides amPeriodrcvd; the grid refreshes on the next filter.
        /// </summary>
        private void cmbFilterBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbFilterBy.Text == "----")
            {
                amPeriodrcvd.Visible = false;
            }
            else
            {
                amPeriodrcvd.Visible = true;
            }
        }

        /// <summary>
        /// Writes the chosen Yes or No flag for every checked visible row, whatever its CommFlag,
        /// through Update_Commflag. It then refills so the status filter and colours reflect the
        /// change.
        /// </summary>
        private void btnupdatestatus_Click(object sender, EventArgs e)
        {
            try
            {
                string strchallanId = "";
                int GrCount = 0;
                List<string> InvId = new List<string>();
                // Unlike the commission actions, no CommFlag test is made; every checked visible
                // row is taken.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            Int64 ChallanId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strchallanId = strchallanId + ChallanId.ToString() + ",";
                            InvId.Add(ChallanId.ToString());
                            GrCount++;

                        }
                    }
                }
                // With nothing checked, the warning shows and nothing is written.
                if (GrCount > 0)
                {
                    strchallanId = strchallanId.Substring(0, strchallanId.Length - 1);
                }
                else
                {
                    MessageBox.Show("Please select any records You want update ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                switch (MessageBox.Show("Are You sure want to update Comm flag for selected Record", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        // The flag is the combo text, "Yes" or "No", the same values
                        // cmbstatusfilter filters on.
                        string Flag = cmbStatusAgentComm.Text;
                        Program.ObjInvoiceDL.Update_Commflag(InvId, Flag);
                        // The refill runs before the success message, so the grid already shows
                        // the new state when the message appears.
                        Fill_InviceGridView();
                        MessageBox.Show("Updated Successfully .");
                        break;
                    case DialogResult.No:
                        break;
                }
            }
            catch (System.Exception ex1)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gated so Load's default "All" does not start a query.
        /// </summary>
        private void cmbstatusfilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Gated by FilterFlag, unlike the city and contact-person boxes.
        /// </summary>
        private void txtInvCategory_TextChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// The same modal keyword lookup as the city boxes, with key code InvCategory and key
        /// number 401002, used for both frmList and FillList.
        /// </summary>
        private void txtInvCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem ai;
                ABM_6.MDI.frmList frm1 = new ABM_6.MDI.frmList();
                frm1.strKeyCode = "InvCategory";
                frm1.Text = "InvCategory";
                frm1.intKeyNo = 401002;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm1.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Keys = new List<ABM6_Item.Keyword>();
                Keys = Program.ObjKeywordDL.FillList(frm1.intKeyNo);
                List<AmisysItem> item = new List<AmisysItem>();
                for (int i = 0; i < Keys.Count; i++)
                {
                    item.Add(new AmisysItem(Keys[i].KeyValue__Z_KeyValue, Keys[i].GrpNo__Z_GrpNo));
                }
                frm1.Myitems = item;
                frm1.X_Axis = gbWork.Location.X + 565;
                frm1.Y_Axis = gbWork.Location.Y + 85;
                frm1.W_Width = 250;
                frm1.H_Height = 300;
                // EnterKeyPressed tells frmList whether the key that opened it was Enter.
                if (e.KeyCode == System.Windows.Forms.Keys.Return) frm1.EnterKeyPressed = true; else frm1.EnterKeyPressed = false;
                frm1.ShowDialog();
                ai = frm1.SelItem;
                // Setting the text fires txtInvCategory_TextChanged, which refills the grid now
                // that FilterFlag is "T".
                txtInvCategory.Text = ai.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ungated: every text change reruns the query.
        /// </summary>
        private void txtctperson1_TextChanged(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Contact-person lookup with key number 401001, tied to the visible customer list.
        /// </summary>
        private void txtctperson1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem ai;
                ABM_6.MDI.frmList frm1 = new ABM_6.MDI.frmList();
                frm1.strKeyCode = "CtPerson1";
                frm1.Text = "CtPerson1";
                frm1.intKeyNo = 401001;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm1.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> Keys = new List<ABM6_Item.Keyword>();
                // FillListbyAccount uses alstCustomer's id while that list is shown, otherwise
                // alstCustParty's. With nothing picked, that id is 0.
                if (alstCustomer.Visible) { Keys = Program.ObjKeywordDL.FillListbyAccount(frm1.intKeyNo, alstCustomer.SelId.ToString()); }
                else { Keys = Program.ObjKeywordDL.FillListbyAccount(frm1.intKeyNo, alstCustParty.SelId.ToString()); }
                
                List<AmisysItem> item = new List<AmisysItem>();
                for (int i = 0; i < Keys.Count; i++)
                {
                    item.Add(new AmisysItem(Keys[i].KeyValue__Z_KeyValue, Keys[i].GrpNo__Z_GrpNo));
                }
                frm1.Myitems = item;
                frm1.X_Axis = gbWork.Location.X + 565;
                frm1.Y_Axis = gbWork.Location.Y + 85;
                frm1.W_Width = 250;
                frm1.H_Height = 300;
                if (e.KeyCode == System.Windows.Forms.Keys.Return) frm1.EnterKeyPressed = true; else frm1.EnterKeyPressed = false;
                frm1.ShowDialog();
                ai = frm1.SelItem;
                // Setting the text fires txtctperson1_TextChanged and a refill; SendKeys then
                // moves focus on with Tab.
                txtctperson1.Text = ai.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex1)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
