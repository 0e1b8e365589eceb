/*
 * Lists agency invoices in a grid, filtered by the form's controls, and lets the user edit or
 * delete one of them. Fill_InviceGridView reads the controls and company INI settings into a new
 * InvoiceFilter and hands it to FillGV. FillGV fills the shared DataTable through
 * Program.ObjInvoiceDL, binds it to the grid, and calls Set_Color_CalculateTotal to colour each
 * row by payment state and write column totals into the grid's last row. The edit and delete
 * handlers pick one row and store its id in GvId and its index in intRow. They refuse rows whose
 * column-1 cell is LightYellow or that Validate_AgencyInvoice flags, then open the edit form or
 * delete the invoice and run the search again.
 */
using ABM6_Invoice.Defination;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DataTable = System.Data.DataTable;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNKAList1 : Form
    {

        #region "Variable.."
        private System.ComponentModel.IContainer components = null;
        public string FilterFlag = "F";
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Replaced with a new instance at the start of each Fill_InviceGridView call. FillGV
        /// receives it through a parameter of the same name, which hides this field inside FillGV.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        public string ReportName = "";

        readonly DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Shared result table. FillGV passes it by reference to the data layer and binds the grid
        /// to it, and Set_Color_CalculateTotal reads it again with Compute for the column totals.
        /// </summary>
        DataTable dt = new DataTable();
        #endregion

        #region "Constructor.."
        public frmInvoiceAgencyNKAList1()
        {
            InitializeComponent();
        }
        #endregion

        #region "Form Load Event"

        /// <summary>
        /// Applies the theme and the user's rights to the form, with a log line at start and end.
        /// It does not load any invoices, so the grid stays empty until Fill_InviceGridView runs.
        /// </summary>
        private void frmInvoiceAgencyNKAList1_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog((Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start."));

                Weldano.AmiTheme2016.ApplyTheme(this);


                #region Check Login User Rights and Method(Like Save,Print ,Exit etc) on form..

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                #endregion

                Program.oGlobal.objLog.WriteLog((Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End."));

            }
            catch (Exception ex)
            {
                // Every handler in this form uses the same error pattern. It builds a message from
                // the form name, the running method's name (found by reflection), and the
                // exception's message and source, shows it, and writes it to the exception log.
                // The exception is then swallowed, so the caller carries on as if the call had
                // returned.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "Fill Table GridView"
        /// <summary>
        /// Builds the search filter from the form's controls and runs the search through FillGV. If
        /// a parse fails or the amount range is reversed, it stops before FillGV, and the grid
        /// keeps its previous contents.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                // A fresh filter on every call means a lookup with nothing chosen leaves its
                // property at the new object's default. No value from an earlier search carries
                // over.
                ObjInvoiceFilter = new InvoiceFilter();
                // Both flags come from the InvoiceAgencyList section of the company INI file. "C"
                // and "S" are passed as the default arguments.
                ObjInvoiceFilter.CityFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "CityFlag", "C");
                ObjInvoiceFilter.SuppCityFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "SuppCityFlag", "S");
                // A blank city box sends an empty string, so the city criterion is empty rather
                // than left unset.
                if (txtCity.Text != "")
                {
                    ObjInvoiceFilter.City = txtCity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                // Sent as typed, including when the box is blank.
                ObjInvoiceFilter.BaleNoTran = txtBaleNoTran.Text.ToString();
                // A lookup counts as chosen only when its id is not "0" and its display text is
                // not empty. Otherwise the matching id list keeps the default from the new filter.
                if (alstCustParty1.SelId != "0" && alstCustParty1.SelText !="") { ObjInvoiceFilter.CustPartyIds = alstCustParty1.SelId; }
                if (alstSupplierParty1.SelId != "0" && alstSupplierParty1.SelText != "") { ObjInvoiceFilter.SuppPartyIds = alstSupplierParty1.SelId; }
                if (alstCustomer1.SelId != "0" && alstCustomer1.SelText != "") {  ObjInvoiceFilter.CustIds = alstCustomer1.SelId; }
                if (alstSupplier1.SelId != "0" && alstSupplier1.SelText != "") {  ObjInvoiceFilter.SuppIds = alstSupplier1.SelId; }

                // The agent lookup's SelId is compared with the number 0 rather than the string
                // "0". It is converted to Int64 through its string form, and id and name are both
                // cleared when no agent is chosen.
                if (alstAgent.SelId != 0 && alstAgent.SelText != "")
                {
                    ObjInvoiceFilter.AgentId = Convert.ToInt64(alstAgent.SelId.ToString());
                    ObjInvoiceFilter.AgentName = alstAgent.SelText.ToString();
                }
                else
                {
                    ObjInvoiceFilter.AgentId = 0;
                    ObjInvoiceFilter.AgentName= "";
                }


                // Both branches end with StationType equal to the combo text, so "--All--" is
                // passed through as a literal value.
                if (cmbStation.Text.ToString() != "--All--")
                {
                    ObjInvoiceFilter.StationType = cmbStation.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.StationType = "--All--"; 
                }
                // Every search from this form uses the "SR" suffix.
                ObjInvoiceFilter.Suffix = "SR";

                string InvNo;
                // Both period ends are also kept as yyyy-MM-dd strings in form-level fields. Only
                // the start date goes straight into the filter here; the end date is decided
                // below.
                strSDate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = amPeriod.FromDate;
                strEDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                
                // This local DateTime named dt hides the DataTable field of the same name for the
                // rest of this method, so the shared table is not touched here.
                DateTime dt;
                
                    // With a payment-days value, the upper date becomes the due date minus that
                    // many days. For example, a due date D with 30 entered gives ToDate = D − 30
                    // days. With the box blank or "0", the period's end date is used. Non-numeric
                    // text makes int.Parse throw, which ends in the catch block with no search.
                    if (txtPaymentDays.Text != "" && txtPaymentDays.Text.ToString() !="0")
                    {
                        int Days = int.Parse(txtPaymentDays.Text.ToString());
                         dt = dtpDueDate.Value;
                        dt = dt.AddDays(-Days);
                    }
                    else
                    {
                        dt = amPeriod.ToDate;
                        
                    }

                    ObjInvoiceFilter.ToDate = dt;
                
                 // DueDate is always the picker value, whether or not payment days were entered.
                 ObjInvoiceFilter.DueDate = dtpDueDate.Value;


                // The typed value is parsed as a long and turned into an invoice-number string by
                // the data layer. Non-numeric text throws and aborts the search.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    InvNo = Program.ObjInvoiceDL.GetInvoiceNumber(long.Parse(txtInvoiceNo.Text.ToString()));
                    ObjInvoiceFilter.InvoiceNo = InvNo;
                }
                else
                {
                    InvNo = "";
                    ObjInvoiceFilter.InvoiceNo = InvNo;
                }

                // The length test and the empty-string test here are equivalent. Each blank box
                // sends an empty string for its criterion.
                if (txtCustRefNo.Text.Length > 0 && txtCustRefNo.Text != "") { ObjInvoiceFilter.CustRefNo = txtCustRefNo.Text.ToString(); } else { ObjInvoiceFilter.CustRefNo = ""; }
                if (txtInvCategory.Text.Length > 0 && txtInvCategory.Text != "") { ObjInvoiceFilter.Category = txtInvCategory.Text.ToString(); } else { ObjInvoiceFilter.Category = ""; }
                if (txtctperson1.Text.Length > 0 && txtctperson1.Text != "") { ObjInvoiceFilter.CtPerson1 = txtctperson1.Text.ToString(); } else { ObjInvoiceFilter.CtPerson1 = ""; }
                if (txtTransport.Text.Length > 0 && txtTransport.Text != "") { ObjInvoiceFilter.TransportName= txtTransport.Text.ToString(); } else { ObjInvoiceFilter.TransportName = ""; }
                if (txtLrNo.Text.Length > 0 && txtLrNo.Text != "") { ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString(); } else { ObjInvoiceFilter.LRNo = ""; }
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the search does
                        // not run.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString())) { MessageBox.Show("Starting Amount Should Be Less then Ending Amount "); txtAmountFrom.Focus(); return; }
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

                // The AmountTo block repeats the same checks as the AmountFrom block.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString())) { MessageBox.Show("Ending Amount Should Be Less then Starting Amount "); txtAmountTo.Focus(); }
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

                // The no-filter text here has a different dash count from the station combo's
                // "--All--". It must match the combo item exactly, or the text is sent as a bill
                // type.
                if (CmbPaidType.Text == "----All---")
                {
                    ObjInvoiceFilter.BillType = "";
                }
                else
                {
                    ObjInvoiceFilter.BillType =  CmbPaidType.Text.ToString();
                    
                }

                // Passed to the data layer as "T" or "F" rather than as a bool.
                if (chkshowLastyer.Checked== true)
                {
                    ObjInvoiceFilter.LastYearFlag = "T";
                }
                else
                {
                    ObjInvoiceFilter.LastYearFlag = "F";
                }

                // A blank discount sends 0. Non-numeric text throws and stops the search.
                if ((txtDiscPer.Text != null) && (txtDiscPer.Text.ToString() != "")) { ObjInvoiceFilter.Discper = Convert.ToDouble(txtDiscPer.Text.ToString()); } else { ObjInvoiceFilter.Discper = 0; }
                // DateWise gets the period control's month name and AmiMonthId gets its month id.
                // FillGV separately passes the date-type combo text.
                ObjInvoiceFilter.DateWise = amPeriod.MonthName;
                ObjInvoiceFilter.AmiMonthId = amPeriod.MonthId;

                // The emptiness test trims the text, but the untrimmed text is what is sent. For
                // example, " A1 " is passed with its spaces.
                if (txtRefNo.Text.ToString().Trim() != "") { ObjInvoiceFilter.RefNo = txtRefNo.Text; } else { ObjInvoiceFilter.RefNo = ""; }
                // Everything above only prepares the filter. Loading, binding, colouring and
                // totals all happen in FillGV.
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                // Parse errors from any of the text boxes above arrive here, so the grid is not
                // reloaded.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Close btnCancel_Click"
        
        /// <summary>
        /// Closes the list form. An exception raised during closing is shown and logged rather than
        /// thrown.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region "AddColumnToGridView"
        /// <summary>
        /// Clears the grid and applies the saved "DBInvoiceAgencyList" layout. Binding then fills
        /// only the columns that layout defines. The settings are applied after SetGridViewList, so
        /// they win over anything the layout sets for the same properties.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


                Weldano.AmiGridView.SetGridViewList("DBInvoiceAgencyList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                // With column generation off, table columns that have no matching grid column are
                // not shown. That is why Set_Color_CalculateTotal checks Columns.Contains for its
                // optional columns.
                dataGridView1.AutoGenerateColumns = false;
                // Allowing added rows keeps a blank new-row placeholder at the end of the grid.
                // Set_Color_CalculateTotal writes the totals into it, and the row loops and the
                // edit and delete handlers skip it by excluding index Rows.Count − 1.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "FillGV"
        /// <summary>
        /// Loads the invoices for the given filter into the shared table, binds the grid to it, and
        /// then applies colours and totals. The colouring step reads grid cells, so it must run
        /// after the binding.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // The date-type combo text is passed to the data layer as a separate argument, not
                // inside the filter.
                string Datewisetype = cmbDate.Text;
                
                // Sort order comes from the company INI file, with "EntNo" passed as the default
                // argument.
                ObjInvoiceFilter.OrderByFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyList", "OrderFlag", "EntNo");

              // The table goes by reference with the fixed "IC" argument, so the data layer may
              // fill or replace it. The binding below uses whatever dt refers to after the call.
              Program.ObjInvoiceDL.ReadAll_InvoiceList_Agency_NKA1(ObjInvoiceFilter, Datewisetype, "IC", ref dt);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Re-binding rebuilds the grid rows from the table. Colours and totals are then
                // applied again from scratch.
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // A failed load clears the remembered invoice id and row index.
                GvId = 0;
                intRow = -1;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "SetColorInvoiceInGridView"
        /// <summary>
        /// Colours each invoice row by payment state, fills the DueDays, WithInDays and Flag cells,
        /// and writes table-wide sums into the grid's last row. The loop stops before the last row,
        /// which is the placeholder that receives the totals.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {

                for (int intI = 0; intI < dataGridView1.Rows.Count - 1; intI++)
                {

                    if (dataGridView1.Rows.Count-1!=intI)
                    {
                        double PendingAmt = 0;
                        double BillAmt = 0;
                        double RcvdAmt = 0;
                        double GroupAmt = 0;

                        // Null or empty cells count as 0. A database null converts to an empty
                        // string, so it is treated as empty too.
                        if ((dataGridView1["IM_BillAmt", intI].Value != null) && (dataGridView1["IM_BillAmt", intI].Value.ToString() != ""))
                        {
                            BillAmt = Convert.ToDouble(dataGridView1["IM_BillAmt", intI].Value.ToString());
                        }
                        if ((dataGridView1["RcvdAmt", intI].Value != null) && (dataGridView1["RcvdAmt", intI].Value.ToString() != ""))
                        {
                            RcvdAmt = Convert.ToDouble(dataGridView1["RcvdAmt", intI].Value.ToString());
                        }
                        if ((dataGridView1["IM_GrAmt", intI].Value != null) && (dataGridView1["IM_GrAmt", intI].Value.ToString() != ""))
                        {
                            GroupAmt = Convert.ToDouble(dataGridView1["IM_GrAmt", intI].Value.ToString());
                        }

                        if ((dataGridView1["PendingAmt", intI].Value != null) && (dataGridView1["PendingAmt", intI].Value.ToString() != ""))
                        {
                            PendingAmt = Convert.ToDouble(dataGridView1["PendingAmt", intI].Value.ToString());
                        }
                        // Only rows with money still pending get DueDays: the whole days from
                        // IM_Date to now, fractions dropped. For example, 45 days and 20 hours
                        // gives "45".
                        if (PendingAmt != 0)
                        {
                            TimeSpan ts = DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", intI].Value.ToString());
                            int Days = ts.Days;
                            dataGridView1["DueDays", intI].Value = Days.ToString();
                        }
                        // A settled bill (nothing pending, bill above 0) gets WithInDays as
                        // fractional days from invoice date to received date. For example, 10 days
                        // and 12 hours gives 10.5. Without a received date, the days elapsed until
                        // now are used.
                        if ((PendingAmt == 0) && (BillAmt > 0))
                        {
                            if ((dataGridView1["IM_RcvdDate", intI].Value != null) && (dataGridView1["IM_RcvdDate", intI].Value.ToString() != ""))
                            {
                                dataGridView1["WithInDays", intI].Value = (Convert.ToDateTime(dataGridView1["IM_RcvdDate", intI].Value.ToString()) - Convert.ToDateTime(dataGridView1["IM_Date", intI].Value.ToString())).TotalDays;
                            }
                            else
                            {
                                dataGridView1["WithInDays", intI].Value = (DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", intI].Value.ToString())).TotalDays;
                            }
                        }

                        // Rows from a year other than Program.CurrentYear get yellow id and number
                        // cells. The edit and delete handlers read column 1's back colour to
                        // refuse such rows, so changing this colour or these columns changes which
                        // rows are locked.
                        if (dataGridView1["IM_Year", intI].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, intI].Style.BackColor = Color.LightYellow;
                            dataGridView1[1, intI].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_Id", intI].Style.BackColor = Color.LightYellow;
                            dataGridView1["IM_InvoiceNo", intI].Style.BackColor = Color.LightYellow;

                        }

                        // A row with a positive IM_GrAmt shows dark blue with white text on its
                        // first eight cells. Column 1 keeps the yellow set just above, so the
                        // column-1 colour check in Edit and Delete still blocks such rows.
                        if (GroupAmt > 0)
                        {
                            dataGridView1.Rows[intI].Cells[0].Style.BackColor = Color.DarkBlue;
                            if (dataGridView1.Rows[intI].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[intI].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intI].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intI].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intI].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intI].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intI].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intI].Cells[7].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[intI].Cells[0].Style.ForeColor= Color.White;
                            if (dataGridView1.Rows[intI].Cells[1].Style.BackColor != Color.LightYellow)
                                dataGridView1.Rows[intI].Cells[1].Style.ForeColor= Color.White;
                            dataGridView1.Rows[intI].Cells[2].Style.ForeColor= Color.White;
                            dataGridView1.Rows[intI].Cells[3].Style.ForeColor= Color.White;
                            dataGridView1.Rows[intI].Cells[4].Style.ForeColor= Color.White;
                            dataGridView1.Rows[intI].Cells[5].Style.ForeColor= Color.White;
                            dataGridView1.Rows[intI].Cells[6].Style.ForeColor= Color.White;
                            dataGridView1.Rows[intI].Cells[7].Style.ForeColor= Color.White;
                        }
            
                        // The row's default style only colours cells that have no back colour of
                        // their own, so yellow and dark-blue cells keep their colour. Both amounts
                        // at 0 counts as settled here (0 >= 0), giving green and Flag "C". A
                        // negative received amount below the bill matches no branch, and the row
                        // keeps its default colour and Flag.
                        if (RcvdAmt >= BillAmt)
                        {

                            dataGridView1.Rows[intI].DefaultCellStyle.BackColor = Color.LightGreen;
                           
                            dataGridView1["Flag", intI].Value = "C";
                        }
                        else if (RcvdAmt > 0 && RcvdAmt != BillAmt)
                        {

                            // Partly paid rows turn sky blue with Flag "I".
                            dataGridView1.Rows[intI].DefaultCellStyle.BackColor = Color.SkyBlue;
                            dataGridView1["Flag", intI].Value = "I";
                        }
                        else if (RcvdAmt == 0)
                        {
                            // Rows with nothing received turn pink and also get Flag "I", the same
                            // as partly paid rows.
                            dataGridView1.Rows[intI].DefaultCellStyle.BackColor = Color.Pink;
                            dataGridView1["Flag", intI].Value = "I";
                        }
                    }

                }
                // Totals come from dt.Compute over the whole table, not from grid cells. A table
                // with no rows gives a database null, whose text is empty, so that total is left
                // unset. Each sum goes into the last grid row, the placeholder row kept by
                // AllowUserToAddRows.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }

                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }

                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }

                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }

                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                }

                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }

                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }

                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }
                // These columns are summed only when the current layout shows them, because
                // writing to a missing grid column by name would throw.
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
                // PendingAmt, RcvdAmt and IM_GrAmt are always summed. They are read by name in the
                // row loop above, so the layout has to include them anyway.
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
                // IM_DeliveryCharges is written a second time here, again only when the layout
                // includes that column.
                if (dataGridView1.Columns.Contains("IM_DeliveryCharges") && dt.Compute("Sum(IM_DeliveryCharges)", "") != null && dt.Compute("Sum(IM_DeliveryCharges)", "").ToString() != "")
                {
                    dataGridView1["IM_DeliveryCharges", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_DeliveryCharges)", "");

                }
                dataGridView1.Focus();
                // The totals row gets the application-wide colours, set after the loop so nothing
                // above overrides them.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Delete btnDelete_Click"
        /// <summary>
        /// Picks exactly one invoice and deletes it after the checks and a confirmation. With
        /// CurrentRowFlag "T", the choice comes from check boxes counted by Get_Selected_Invoices,
        /// which also sets GvId. Otherwise the current row is used. The later checks read row
        /// intRow, so intRow must point at the chosen row.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog((Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start."));

                int SelInvCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Zero or more than one ticked row is refused. Column 0 is then set to 0 on
                    // every row, including the totals row, so the user starts the selection again.
                    Get_Selected_Invoices(ref SelInvCount, ref GvId);
                    if (SelInvCount > 1 || SelInvCount == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information",  MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        { dataGridView1[0, i].Value = 0; }
                        dataGridView1.Focus();
                        // Focus goes back to the grid at column 0 of the current row.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    // With nothing current, or with the totals placeholder row current, the
                    // handler returns silently with no message.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }

                }

                // Comparing the colours' text works because both are named colours. Cells coloured
                // from another year by Set_Color_CalculateTotal are refused here.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    System.Windows.Forms.MessageBox.Show("You can not delete this Record.");
                    return;
                }
                bool Validate;
                // A true result from the data layer blocks the delete. The message and log entry
                // are written before returning.
                Validate = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (Validate == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                // Only Yes deletes. No does nothing, and the dialog offers no other button.
                switch (System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Invoice No : " + InvNo + " Record", "Confirmation Delete",
            MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            DELETE_Function();
                            break;
                        }
                    case DialogResult.No:
                        {
                            break;
                        }
                }
                Program.oGlobal.objLog.WriteLog((Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End."));
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Delete_Function"
        /// <summary>
        /// Deletes the invoice whose id is in GvId, so the caller must set GvId first. It then
        /// re-runs the search from the current filter controls. If that search stops early, for
        /// example on a reversed amount range, the deleted row stays visible until the next search.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                Program.ObjInvoiceDL.DeleteInvoice_Agency(GvId);
                LogMessage = "Record Deleted Successfully.";

                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "Edit btnEdit_Click"

        /// <summary>
        /// Uses the same selection, year-colour check and Validate_AgencyInvoice check as the
        /// delete handler. It then opens the agency invoice form in edit mode for the chosen
        /// invoice as a child of the same MDI parent. This list is not reloaded after the edit form
        /// opens.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
         try
           {
                Program.oGlobal.objLog.WriteLog((Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start."));

                int SelInvCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelInvCount, ref GvId);
                    if (SelInvCount > 1 || SelInvCount == 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        { dataGridView1[0, i].Value = 0; }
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
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }

                }

                // Rows from other years carry the LightYellow column-1 cell set by
                // Set_Color_CalculateTotal and cannot be edited.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    System.Windows.Forms.MessageBox.Show("You can not edit this Record.");
                    return;
                }
                bool Validate;
                Validate = Program.ObjInvoiceDL.Validate_AgencyInvoice(GvId);
                if (Validate == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Edited.";
                    System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                string InvNo = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);
                // The new form gets the id twice, as ItemId and as GvEditId, with SaveFlag "Edit"
                // and Flag "N". The round trip through a string keeps the same value.
                frmInvoiceAgencyFoldNew objfrmInvoiceAgencyNewE = new frmInvoiceAgencyFoldNew();
                objfrmInvoiceAgencyNewE.SaveFlag = "Edit";
                objfrmInvoiceAgencyNewE.Flag = "N";
                objfrmInvoiceAgencyNewE.ItemId = Convert.ToInt64(GvId.ToString());
                objfrmInvoiceAgencyNewE.GvEditId = Convert.ToInt64(GvId.ToString());
                objfrmInvoiceAgencyNewE.MdiParent = this.MdiParent;
                objfrmInvoiceAgencyNewE.Show();
                // The controls are filled after Show, once the form already exists on screen,
                // using the same GvId.
                objfrmInvoiceAgencyNewE.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog((Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End."));
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
