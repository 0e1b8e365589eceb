/*
 * Lists purchase-return invoices in a grid, filters them by date range, number range, supplier,
 * agent, user, amount range, delivery place, cash or credit, city and account, and lets the user
 * view, edit, delete, inspect or print the rows. Activated prepares the controls and calls
 * Fill_InvoiceGridView, which copies every filter control into the shared ObjInvoiceFilter and
 * hands it to FillGV. FillGV loads the DataTable dt and writes column totals into the grid's last
 * row. Column 0 holds the selection checkboxes that the edit, delete and print paths read, and
 * GvId with intRow carries the chosen invoice between them. FilterFlag holds back change-driven
 * reloads until the first setup has finished.
 */
namespace ABM_6.Forms.InvoiceP
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ABM_6.Forms.Invoice;
    using ABM_6.MDI;
    using ABM_6.Properties;
    using ABM_6.Reports.Master;
    using Weldano;
    using ABM6_Invoice.DataLayer;
    using ABM6_Invoice.Defination;
    using ABM6_Account;
    using ABM6_Item;
    public class frmPurchaseReturnListBELSAREX : Form
    {
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public string UpdateFlag;
        public int UpdateId;
        public string DataField;
        public string DataValue;
        public string InvoiceType;

        /// <summary>
        /// Copy types returned by the invoice-type dialog. Read_InvoiceData_ToPrintNew stages each
        /// entry as a separate copy of every selected invoice, and Print_PurchaseReturn_Invoice
        /// uses its length as the number of report ids to split.
        /// </summary>
        public string[] itemType;
        /// <summary>
        /// Report names returned by the same dialog. Entry 0 names the report file, and
        /// Print_PurchaseReturn_Invoice opens a second viewer with entry 1 when it differs from
        /// entry 0.
        /// </summary>
        public string[] ReportNameInvoice;
        public long InvoiceId = 0;
        /// <summary>
        /// Id of the invoice that view, edit and delete act on, taken from the single ticked row or
        /// from the current row. Together with intRow it also tells Activated that a child form was
        /// opened, so the next activation only reloads the grid.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// Grid row index of that invoice, or -1 when none is chosen. DELETE_Function removes this
        /// row, and the edit and delete paths read the invoice number from it.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Change handlers on the filter controls reload the grid only when this is T. It starts as
        /// F, so filling the combos during the first setup in Activated runs no queries, and
        /// nothing here sets it back to F afterwards.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Copy label passed to the report staging insert: Original for non-invoice print flags,
        /// otherwise each entry of itemType in turn.
        /// </summary>
        public string Originaldup = "";

        /// <summary>
        /// Data layer used for every read, validation, deletion and report-staging call on this
        /// form, built once from the program's company and global objects.
        /// </summary>
        private ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2,Program.oGlobal);
        private Button button1;
        private GroupBox gbMain;

        /// <summary>
        /// One filter object reused by every reload. Fill_InvoiceGridView assigns its fields from
        /// the controls before each FillGV call.
        /// </summary>
        private Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        public System.DateTime SDate;
        public System.DateTime EDate;
        /// <summary>
        /// Filter dates as yyyy-MM-dd text, refreshed on every Fill_InvoiceGridView call.
        /// </summary>
        public string strSDate;
        public string strEDate;

        /// <summary>
        /// Shared buffer for the text shown in message boxes and written to the logs; each handler
        /// overwrites it before use.
        /// </summary>
        private string LogMessage = "";
        #region Form Events

        /// <summary>
        /// Only builds the controls; columns, default filters and data are set up in the Activated
        /// handler.
        /// </summary>
        public frmPurchaseReturnListBELSAREX()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Themes the form and applies the current user's rights. The Activated handler repeats
        /// both steps each time the form gains focus and does all the data setup.
        /// </summary>
        private void frmPurchaseReturnListBELSAREX_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);        
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Exc)
            {
                // Every handler on this form reports a failure the same way: a message box with
                // the method name, message and source, followed by an entry in the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation and takes one of two paths. If a child form was opened from
        /// this list (intRow and GvId set), it reloads the grid with the current filters and clears
        /// both fields. Otherwise it performs the full setup: rebuilding the columns, resetting the
        /// period to the current month, refilling the combos, loading the grid and rebuilding the
        /// shared context menu, which also puts the period and combos back to their defaults.
        /// </summary>
        private void frmPurchaseReturnListBELSAREX_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);        
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // View, edit and delete set these fields before they open a form or reload. This
                // branch refreshes the list on return instead of repeating the setup, and clearing
                // the fields makes the next activation take the full path again.
                if (intRow >= 0 && GvId > 0)
                {
                    Fill_InvoiceGridView();
                    intRow = -1;
                    GvId = 0;
                    return;
                }
               
                // Enter triggers the filter button and Escape the cancel button.
                AcceptButton = btnFilter;         
                // cmbSearch_TextChanged grows this box to 100 when it has text; setup puts it back
                // to one line.
                cmbSearch.Height = 21;
                CancelButton = btnCancel;
                // Columns have to exist before the first bind: AutoGenerateColumns is off, so the
                // grid shows only the columns laid out here.
                AddColumns();

                amPeriod.Period = "DATEWISE";
                string CurrentMonth = DateTime.Now.Month.ToString();
                string CurrentYear = DateTime.Now.Year.ToString();
                // The first of the current month is built as text: day 01, then the unpadded
                // month, then the year. Convert.ToDateTime reads it with the current culture, so
                // it becomes the first of the month only where that culture puts the day before
                // the month.
                string CurrentDate = "01" + "/" + CurrentMonth + "/" + CurrentYear;

                amPeriod.FromDate = Convert.ToDateTime(CurrentDate);
                amPeriod.ToDate = DateTime.Now;

                // The preview box is hidden in the designer, so this keeps every print path that
                // checks it on the preview route.
                chkPrintPreview.Checked = true;

                // Index 0 is the no-restriction choice; Fill_InvoiceGridView maps any text other
                // than Cash or Credit to an empty filter.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Cash/Credit");
                cmbCashCredit.Items.Add("Cash");
                cmbCashCredit.Items.Add("Credit");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // Invoice is the only entry added, so btnPrintNew_Click takes its Invoice branch.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                // Both combos are filled before the first load because Fill_InvoiceGridView reads
                // their selected items. The account combo starts on the purchase-return account,
                // so the first list is already narrowed to it.
                fill_comboSales();
                Fill_ComboUser();

                Fill_InvoiceGridView();
                // The context menu strip is one global object. Clearing it first keeps the items
                // from piling up on repeated setups, and its items call this form's view, edit,
                // delete and print handlers.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View,        new EventHandler(this.btnView_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit,        new EventHandler(this.btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete,    new EventHandler(this.btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print,      new EventHandler(this.btnPrintNew_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                amPeriod.Focus();
                // From here on, changes in the combo and text filters reload the grid at once.
                FilterFlag = "T";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }            
        }
        #endregion

        #region Fill GridView

        /// <summary>
        /// Copies every filter control into ObjInvoiceFilter and then loads the grid through
        /// FillGV. A reversed amount range shows a message and returns before the load, so the grid
        /// stays as it was. Text that does not parse as a number, in the invoice-number or amount
        /// boxes, throws into the catch and also leaves the grid unchanged.
        /// </summary>
        public void Fill_InvoiceGridView()
        {
            try
            {
                // PR marks purchase-return records; InvType gets the same value further down.
                ObjInvoiceFilter.PurSuffixFlag = "PR";

                // The placeholder item added by Fill_ComboUser has the text User and maps to 0,
                // which means no user restriction. The test is on the text, so a real user named
                // User would also count as no restriction.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                DateTime CheckFromDate;
                CheckFromDate = amPeriod.FromDate;
                strSDate = CheckFromDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = CheckFromDate;

                DateTime CheckToDate;
                CheckToDate = amPeriod.ToDate;
                strEDate = CheckToDate.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = CheckToDate;

                // Each bound defaults to 0 and keeps it when its side of a dash range is left
                // blank.
                string StartNo = "0";
                string EndNo = "0";
                #region Get Start No and End No
                // The invoice-number box accepts one number or a range written with a dash, and
                // the bounds are put in ascending order. Examples: 12-5 gives start 12 and end 5,
                // which are swapped to 5 and 12. -7 leaves start at 0 and end at 7. 7- leaves end
                // at 0, and the swap makes the range 0 to 7.
                if (txtINvNO.Text.ToString() != "")
                {
                    string IcuNo = txtINvNO.Text.ToString();
                    if (IcuNo.Contains("-"))
                    {
                        int len = IcuNo.Length;
                        int SgCharAt = IcuNo.IndexOf("-");
                        // SgCharAt > 0 skips the start when the dash is the first character.
                        if (SgCharAt > 0) StartNo = IcuNo.Substring(0, SgCharAt);
                        // Only when the dash is not the last character is there text after it to
                        // use as the end.
                        if (len != SgCharAt + 1) EndNo = IcuNo.Substring(SgCharAt + 1);
                        string LocVar = "";
                        if (Int64.Parse(StartNo) > Int32.Parse(EndNo))
                        {
                            LocVar = StartNo;
                            StartNo = EndNo;
                            EndNo = LocVar;
                        }
                        // The raw text is kept alongside the two bounds, which GetInvoiceNumber
                        // builds from each numeric bound.
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(StartNo));
                        ObjInvoiceFilter.strEndNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(EndNo));
                    }
                    else
                    {
                        // A single number becomes a range with equal bounds; for example, 15
                        // searches 15 to 15.
                        StartNo = txtINvNO.Text;
                        EndNo = txtINvNO.Text;
                        ObjInvoiceFilter.InvoiceNo = txtINvNO.Text;
                        ObjInvoiceFilter.strStartNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(StartNo));
                        ObjInvoiceFilter.strEndNum = ObjPurchaseDL.GetInvoiceNumber(long.Parse(EndNo));
                    }
                }
                else
                {
                    string PValue;
                    PValue = "";

                    ObjInvoiceFilter.InvoiceNo = PValue;
                }
                #endregion

                // The SelId of each selector is 0 until the user picks an entry, as set in the
                // designer.
                ObjInvoiceFilter.AgentId = alstAgent.SelId;
                ObjInvoiceFilter.CustId = alstSupplier.SelId;
                #region Purchase Number 
                // The purchase number box fills CustRefNo; empty text gives an empty filter.
                if (txtPurNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.CustRefNo = txtPurNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.CustRefNo = "";
                }
                #endregion
                ObjInvoiceFilter.InvType = "PR";                       
                #region Get Start Amt and End Amt
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = - 1;
                    }
                    else 
                    {
                        // When From is greater than To, the message is shown and the grid is not
                        // reloaded.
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
                else
                {
                    if (txtAmountFrom.Text.Length >0)
                    {
                        ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                    }
                    else
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                }
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    {
                        // Same rule for the upper bound; a reversed range has already returned
                        // above.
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
                #endregion
                #region  Transport 

                // The delivery-place text is passed as typed; txtTransport_KeyDown fills this box
                // from a keyword pick list.
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.DeliveryAt = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.DeliveryAt = "";
                }
                #endregion
                #region  Cash Credit

                // Only the exact texts Cash and Credit restrict the list; the Cash/Credit entry
                // maps to an empty string.
                if (cmbCashCredit.Text == "Cash")
                {
                    ObjInvoiceFilter.CashCredit = "Cash";
                }
                else if (cmbCashCredit.Text == "Credit")
                {
                    ObjInvoiceFilter.CashCredit = "Credit";
                }
                else
                {
                    ObjInvoiceFilter.CashCredit = "";
                }

                #endregion

                #region  City 
                // City text is passed as typed; txtcity_KeyDown fills it from a keyword pick list.
                if (txtcity.Text != "")
                {
                    ObjInvoiceFilter.City = txtcity.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.City = "";
                }
                #endregion

                #region  SalesMan
                // The account combo always holds at least the ---All--- entry, whose value is 0,
                // so non-empty text has a selected item to cast.
                if (cmbsales.Text != "")
                {
                    ObjInvoiceFilter.SalesId = ((AmisysItem)cmbsales.SelectedItem).Value;
                }
                else
                {
                    ObjInvoiceFilter.SalesId = 0;
                }
                #endregion
                // The reload creates new rows with cleared checkboxes, so Select All is unticked
                // to match.
                chkSelectAll.Checked = false;
                FillGV(ObjInvoiceFilter);
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill Gridview

        /// <summary>
        /// Fills a new DataTable from the data layer using the given filter, binds it to the grid
        /// and writes the totals of the bill amount, metres and pieces columns into the grid's last
        /// row, which also gets the highlight colours. The loops in Get_Selected_Invoices,
        /// chkSelectAll_Click, Print_Invoice and Print_PurchaseReturn_Invoice stop before that row,
        /// and dataGridView1_CellEnter keeps it read-only.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // dt is the form field, not a local, so the search box filters and restores this
                // same table.
                dt = new DataTable();
                ObjPurchaseDL.ReadAll_PurchaseReturnList_Dress_DataTable(ref dt, ObjInvoiceFilter);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // The bind relies on AddColumns having set up named columns, since IM_BillAmt,
                // Mtrs and Pcs are written by name below.
                dataGridView1.DataSource = dt;

                // Sum over an empty table yields DBNull, whose text is empty, so no total is
                // written when nothing matched.
                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    // Rows.Count - 1 is the trailing row that AddColumns enables with
                    // AllowUserToAddRows, so the totals never overwrite an invoice row.
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }

                if (dt.Compute("Sum(Mtrs)", "") != null && dt.Compute("Sum(Mtrs)", "").ToString() != "")
                {
                    dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Mtrs)", "");
                }

                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }
                dataGridView1.Focus();
                // The last row gets the program-wide totals colours even when no totals were
                // written.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Create Gridview

        /// <summary>
        /// Clears the grid's columns and rebuilds them from the saved layout named
        /// DBPurchaseReturnList, then sets the selection and editing options. Automatic columns are
        /// off, so every column this form reads by name (IM_Id, IM_InvoiceNo, IM_Date, CustName,
        /// IM_BillAmt, Mtrs, Pcs) must be part of that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBPurchaseReturnList", ref dataGridView1,"T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // Overrides the designer's false; the trailing row this adds is where FillGV
                // writes the totals.
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToOrderColumns = true;
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the border, widths, visibility and row colours, using column indexes up to 4; a
        /// grid with fewer than five columns throws into the catch.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;

                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;

                dataGridView1.Columns[2].Width = 150;

                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region CRUD Funtions and Events
        /// <summary>
        /// Opens the chosen return for editing. The invoice comes from the single ticked row when
        /// Program.oGlobal.CurrentRowFlag is T, otherwise from the current row. A true result from
        /// Validate_PurchaseEdit blocks the edit; otherwise the invoice's sales account decides
        /// which entry form opens it.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                // T selects by checkbox: exactly one ticked row is accepted, and
                // Get_Selected_Invoices also sets GvId and intRow to it.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // If no rows or several rows are ticked, every checkbox is cleared and focus
                    // returns to the checkbox cell of the current row.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value =  0 ;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Nothing happens when there is no current row or the current row is the
                    // totals row.
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString() );
                }
                // A true result blocks the edit and shows the message below.
                bool valibility = ObjPurchaseDL.Validate_PurchaseEdit(GvId);
                if (valibility)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // intRow points at the chosen row in both selection modes, so the logged invoice
                // number matches GvId.
                string Invno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + Invno);

                // The GST purchase and jobwork returns (on the accounts their GST Invoice entries
                // save to) reopen in those entries.
                long SalesAccId = ObjPurchaseDL.Read_Invoice(GvId).SalesAccId__IM_SalesAccId;
                // Each of these forms gets the edit flag, the id and the MDI parent, is shown, and
                // then loads the record; the method then returns without opening the default form.
                if (SalesAccId == Program.oGlobal.GSTPurchaseReturnAcc)
                {
                    var frmGPR = new ABM_6.Forms.GPurchaseR.frmGPRDressNew { SaveFlag = "Edit", GvId = GvId, MdiParent = this.MdiParent };
                    frmGPR.Show();
                    frmGPR.Fill_ControlsWithData(GvId);
                    return;
                }
                if (SalesAccId == Program.oGlobal.GSTJobworkReturnAcc)
                {
                    var frmELTANO = new ABM_6.Forms.GPurchaseR.frmELTANODressNew { SaveFlag = "Edit", GvId = GvId, MdiParent = this.MdiParent };
                    frmELTANO.Show();
                    frmELTANO.Fill_ControlsWithData(GvId);
                    return;
                }

                // Any other account opens the default return form in edit mode, with both ItemId
                // and GvId carrying the invoice id.
                var frmPurchaseReturnNew1 = new frmPurchaseReturnBELSAREXNew();
                frmPurchaseReturnNew1.SaveFlag ="Edit";
                frmPurchaseReturnNew1.Flag = "N" ;
                frmPurchaseReturnNew1.ItemId = Convert.ToInt64(GvId.ToString());
                frmPurchaseReturnNew1.GvId = Convert.ToInt64(GvId.ToString()); ;
                frmPurchaseReturnNew1.MdiParent = this.MdiParent ;
                frmPurchaseReturnNew1.Show();
                frmPurchaseReturnNew1.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closing also fires FormClosed, which resets the global selections and replaces the
        /// stored instance of this form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the chosen return after a check and a confirmation. The invoice is picked the
        /// same way as in btnEdit_Click. A true result from Validate_PurchaseDelete blocks the
        /// delete, and only a Yes answer calls DELETE_Function, which relies on the GvId and intRow
        /// set here.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value =  0 ;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString()); 
                }
                bool valibility = ObjPurchaseDL.Validate_PurchaseDelete(GvId);
                if (valibility)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                // The invoice number shown in the prompt is read from intRow, the row chosen
                // above.
                string Invno = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();

                 // A Yes/No box returns only Yes or No, so both outcomes are handled.
                 switch(MessageBox.Show("Are You sure want to delete This Invoice No : " + Invno + " Record", "Confirmation Delete",MessageBoxButtons.YesNo,MessageBoxIcon.Question))
             {
                 case DialogResult.Yes:
                     DELETE_Function();
                     break;
                 case DialogResult.No:
                     Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                     break;
             }
              Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the invoice in GvId through the data layer, removes row intRow from the grid and
        /// then reloads the whole list with the current filters, which rebuilds the rows and
        /// totals. Both fields must already point at the same invoice, as btnDelete_Click ensures.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                ObjPurchaseDL.DeleteInvoice_PurchaseReturn_BELSAREX(GvId);
                LogMessage = "Record Deleted Successfully";
                MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                dataGridView1.Rows.RemoveAt(intRow);
                Fill_InvoiceGridView();
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region Print
        /// <summary>
        /// Stages the ticked invoices for printing and then previews or prints the report. It
        /// collects the ids of ticked, visible rows, clears the staging data and may ask for copy
        /// types. It then inserts one staging entry per invoice and copy type through
        /// InsertData_FromInvoice_ToRptInvoice. Nothing is staged when no row is ticked.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int TotRecs = dataGridView1.Rows.Count;

                List<long> List = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                // Unlike the other print builders, this loop also visits the last row. Hidden rows
                // are skipped even when ticked.
                for (int i = 0; i < TotRecs; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            List.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }
                    else 
                    {
                        // Each unticked row resets GvId to the current row's id, so after the loop
                        // GvId holds the current row's invoice whenever at least one row is
                        // unticked.
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", row.Index].Value.ToString());
                    }
                }
         

                int Count = List.Count;
                if (Count == 0) 
                { 
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); 
                    return; 
                }
                
                // Clears earlier staged data before the new entries are inserted.
                int ret = ObjPurchaseDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice obj = new ABM6_Invoice.Defination.Invoice();
                char flagh = 'T';
                // The company INI setting InvTypeOption under PurchaseReturnList decides whether
                // the copy-type dialog appears; only T shows it.
                string SelectInv = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnList", "InvTypeOption", "");
                
                if (PrintFlag == "Invoice")
                {
                    // The dialog returns the chosen copy types and report names, and an empty
                    // choice cancels the print. Without the dialog, itemType and ReportNameInvoice
                    // keep the values from an earlier run.
                    if (SelectInv.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew Frm = new frmInvoiceMultiTypeNew();
                        Frm.SectionName = "PurchaseReturnList";
                        Frm.ShowDialog();
                        itemType = Frm.item;
                        ReportNameInvoice = Frm.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Non-invoice flags print one Original copy per invoice.
                    Originaldup = "Original";

                }


                for (int i = 0; i < Count; i++)
                {
                    string CurInvoice;
                    CurInvoice = "";
                    long id = long.Parse(List[i].ToString());

                    // Y or N passes the with-address choice to the staging insert; the initial T
                    // is always replaced inside this loop.
                    if (chkWithAddress.Checked)
                    {
                        flagh = 'Y';
                    }
                    else
                    {
                        flagh = 'N';
                    }

                    // Example: three ticked invoices and two copy types give six staging inserts,
                    // each invoice once per type. PrintFlag is replaced by PurchaseReturnList
                    // inside the loop, and the report choice below sees that value.
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            PrintFlag = "PurchaseReturnList";
                            ObjPurchaseDL.InsertData_FromInvoice_ToRptInvoice(id, Originaldup, CurInvoice, PrintFlag, flagh);
                        }
                    }
                    else
                    {
                        PrintFlag = "PurchaseReturnList";
                       ObjPurchaseDL.InsertData_FromInvoice_ToRptInvoice(id, Originaldup, CurInvoice, PrintFlag, flagh);
                    }
                }
                rptViewerCustomer rpt = new rptViewerCustomer();
                string reportname;

                // PrintFlag holds PurchaseReturnList after the loop, so the report file comes from
                // the last branch: the first name from the copy-type dialog.
                if (Count != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rpt.ReportName = "Transport.rpt";
                        reportname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rpt.ReportName = "ChallanNew.rpt";
                        reportname = "ChallanNew.rpt";
                    }
                    else
                    {
                        rpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        reportname = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    // The report gets three parameter fields, and only the first slot of the
                    // ten-slot array is set, to the machine id Program.oGlobal.MacId.
                    rpt.ReportPath = Program.oGlobal.RptPath;

                    rpt.ParameterFieldCount = 3;
                    string[] MyArray = new string[10];
                    MyArray[0] = Program.oGlobal.MacId.ToString();
                    // Direct printing goes through the static printer call with the same report
                    // and parameters; preview shows the viewer instead.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(reportname, Program.oGlobal.RptPath, 3, MyArray);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        rpt.item[0] = Program.oGlobal.MacId.ToString();
                        rpt.Show();
                    }
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Acts only when the print list shows the text Print, and then runs Print_Report.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                if (cmbPrintList.Text == "Print")
                {
                    Print_Report();
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices as Invoice, then unticks Select All and clears the checkbox
        /// of each row.
        /// </summary>
        private void Print_Report()
        {
            try
            {

                Read_InvoiceData_ToPrintNew("Invoice");
                int intno1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < intno1; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        #region dataGridView OtherEvents

        /// <summary>
        /// Only the checkbox column of rows other than the last can be edited, because the whole
        /// grid's ReadOnly flag is switched on every cell entry. Example: entering column 0 of the
        /// totals row sets the grid read-only, so that row cannot be ticked.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int intrw = dataGridView1.Rows.Count;
                int intcol = cell.ColumnIndex;
                int introw = cell.RowIndex;

                if (intcol == 0 && introw != intrw - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Filters

        /// <summary>
        /// Runs the same reload that Enter triggers through AcceptButton.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the user filter with a User entry of value 0 followed by each program user's name
        /// and id. It selects the first entry, so the list starts with no user restriction.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }

                }

                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While it has text, the box grows to 100 pixels and comes to the front; when empty it
        /// shrinks back to 21. The designer keeps it hidden.
        /// </summary>
        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbSearch.Text.ToString() == "")
                {
                    cmbSearch.Height = 21;
                }
                else
                {
                    cmbSearch.Height = 100;
                    cmbSearch.BringToFront();
                    cmbSearch.BringToFront();
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        #region Supplier

        /// <summary>
        /// Runs before the supplier selector shows its list. It places the pop-up relative to the
        /// work group box, gives it the company object and layout section, and limits it to the
        /// supplier account group.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstSupplier.X_Axis = gbWork.Location.X + 420;
                alstSupplier.Y_Axis = gbWork.Location.Y + 110;
                alstSupplier.objCmp = Program.MyCmp2;
                alstSupplier.W_Width = 420;
                alstSupplier.H_Height = 350;
                alstSupplier.strSectionName = "UserAccountList12";
                alstSupplier.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A supplier choice reloads the grid at once, without the FilterFlag check that the other
        /// filters use.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InvoiceGridView();
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {

            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Ticks or unticks every row except the last, following the box's new state. The values 1
        /// and 0 are read back with Convert.ToBoolean as true and false.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int intrw = dataGridView1.Rows.Count;

                    for (int j = 0; j < intrw - 1; j++)
                    {
                        dataGridView1[0, j].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int intrw = dataGridView1.Rows.Count;

                    for (int j = 0; j < intrw - 1; j++)
                    {
                        dataGridView1[0, j].Value = 0 ;
                    }
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the supplier selector is turned into a Tab, which moves focus to the next
        /// control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections and stores a new
        /// instance in Program.frmZPurchaseReturnList, because a closed form is disposed and cannot
        /// be shown again.
        /// </summary>
        private void frmPurchaseReturnListBELSAREX_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseReturnList = new frmPurchaseReturnListBELSAREX();
        }


        /// <summary>
        /// Any key in the delivery-place box opens a pick list of the entries returned by
        /// Program.ObjKeywordDL.FillList(11). A letter key from A to Z (key values 65 to 90) is
        /// passed on as the list's starting text. The chosen entry's text goes into the box, and
        /// its TextChanged handler then reloads the grid.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Txt = txtTransport.Text.ToString();
                AmisysItem SelItem;
                frmList oAlist = new frmList();
                
                oAlist.strKeyCode = "DeliveryAt";
                oAlist.Text = "DeliveryAt";
                oAlist.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oAlist.InputText = ((Keys)e.KeyCode).ToString();
                }
       
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    // Each keyword's value becomes the item text and its group number the item
                    // value.
                    myitems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].GrpNo__Z_GrpNo));
                }

                oAlist.Myitems = myitems;

                // The pop-up is placed relative to the box and sized 320 by 350.
                oAlist.X_Axis = txtTransport.Location.X + 210;
                oAlist.Y_Axis = txtTransport.Location.Y + 20;
                oAlist.W_Width = 320;
                oAlist.H_Height = 350;
                oAlist.ShowDialog();
                SelItem = oAlist.SelItem;
                txtTransport.Text = SelItem.Text;
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Button Menu
        /// <summary>
        /// Opens the chosen return in view mode. The invoice is picked exactly as in btnEdit_Click,
        /// but there is no validation and the default return form is always used, whatever the
        /// account.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value =  0 ;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Same guard as in edit: no current row, or the totals row, means no action.
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index) { return; }
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                var frmPurchaseReturnNew1 = new frmPurchaseReturnBELSAREXNew();
                frmPurchaseReturnNew1.SaveFlag = "View";
                frmPurchaseReturnNew1.Flag = "N";
                frmPurchaseReturnNew1.ItemId = Convert.ToInt64(GvId.ToString());
                frmPurchaseReturnNew1.GvId = Convert.ToInt64(GvId.ToString());
                frmPurchaseReturnNew1.MdiParent = this.MdiParent;
                frmPurchaseReturnNew1.Show();
                frmPurchaseReturnNew1.Fill_ControlsWithData(GvId);
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the purchase list for the ticked rows through Read_PurchaseData_ToPrint and then
        /// clears each row's checkbox.
        /// </summary>
        private void btnPurchaseList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_PurchaseData_ToPrint("PurchaseList");
                int intno1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = true;
                for (int j = 0; j < intno1; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the purchase register for all rows in the grid: the string overload of
        /// Get_Selected_Invoices joins the id of every row but the last, ticked or not. The staging
        /// data is cleared, refilled with those ids and the with-address flag, and the report is
        /// then previewed or printed directly.
        /// </summary>
        private void btnPurchaseRegister_Click(object sender, EventArgs e)
        {
            try
            {

                int TotRecs = dataGridView1.Rows.Count;
                string ReportPath;
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // A grid with no current row throws here, and the catch reports it before anything
                // is staged.
                intRow = row.Index;
                string Invoices;
                Invoices = "";
                int IntRecs = 0;

                Invoices = Get_Selected_Invoices(ref IntRecs);
                int ret = ObjPurchaseDL.Delete_rpt_invoice(0);
                char flagh = 'T';
                if (chkWithAddress.Checked)
                {
                    flagh = 'Y';
                }
                else
                {
                    flagh = 'N';
                }
                // Insert_Data_In_RptInvoice takes the comma-separated id list built above.
                ret = ObjPurchaseDL.Insert_Data_In_RptInvoice(Invoices, flagh);

                rptViewerCustomer rpt = new rptViewerCustomer();

                rpt.ReportName = "PurchaseRegister.rpt";
                ReportPath = "PurchaseRegister.rpt";


                rpt.ReportPath = Program.oGlobal.RptPath;

                rpt.ParameterFieldCount = 3;
                string[] MyArray = new string[10];
                MyArray[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportPath, Program.oGlobal.RptPath, 3, MyArray);
                }
                else if (chkPrintPreview.Checked)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }
                int intno1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = true;
                for (int j = 0; j < intno1; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same steps as btnPurchaseRegister_Click, using the job-work register report.
        /// </summary>
        private void btnjobworkReg_Click(object sender, EventArgs e)
        {
            try
            {

                int TotRecs = dataGridView1.Rows.Count;
                string ReportPath;
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string Invoices;
                Invoices = "";
                int IntRecs = 0;

                Invoices = Get_Selected_Invoices(ref IntRecs);
                int ret = ObjPurchaseDL.Delete_rpt_invoice(0);
                char flagh = 'T';
                if (chkWithAddress.Checked)
                {
                    flagh = 'Y';
                }
                else
                {
                    flagh = 'N';
                }
                ret = ObjPurchaseDL.Insert_Data_In_RptInvoice(Invoices, flagh);

                rptViewerCustomer rpt = new rptViewerCustomer();

                rpt.ReportName = "jobworkRegister.rpt";
                ReportPath = "jobworkRegister.rpt";


                rpt.ReportPath = Program.oGlobal.RptPath;

                rpt.ParameterFieldCount = 3;
                string[] MyArray = new string[10];
                MyArray[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportPath, Program.oGlobal.RptPath, 3, MyArray);
                }
                else if (chkPrintPreview.Checked)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }
                int intno1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = true;
                for (int j = 0; j < intno1; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Joins the IM_Id of every row except the last into a comma-separated string and returns
        /// the count through intPurchaseRecs; the checkboxes are not read. Example: rows with ids
        /// 4, 9 and 15 above the totals row give 4,9,15 and a count of 3.
        /// </summary>
        public string Get_Selected_Invoices(ref int intPurchaseRecs)
        {
            try
            {

                int TotRecs = dataGridView1.Rows.Count;
                string Invoices;

                Invoices = "";

                intPurchaseRecs = 0;

                for (int i = 0; i < TotRecs - 1; i++)
                {

                    long InvId = 0;
                    InvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    Invoices = Invoices + InvId.ToString() + ",";
                    intPurchaseRecs = intPurchaseRecs + 1;

                }
                // The trailing comma is cut only when at least one id was added; with no rows the
                // result is empty.
                if (intPurchaseRecs > 0)
                {
                    Invoices = Invoices.Substring(0, (Invoices.Length - 1));
                }
                else
                {
                    Invoices = "";
                }
                return (Invoices);
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // When an id does not parse, the method ends here and the caller receives an empty
                // list with whatever count was reached.
                return ("");
            }
        }

        /// <summary>
        /// Stages a purchase list for every ticked row and always opens the preview, whatever the
        /// preview box says. Each id is read with Read_Purchase and passed to Print_PurchaseList
        /// with the given flag. With no ticked rows nothing is staged, but the viewer still opens.
        /// </summary>
        public void Read_PurchaseData_ToPrint(string PrintFlag)
        {
            try
            {
                int TotRecs = dataGridView1.Rows.Count;

                List<long> List = new List<long>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                for (int i = 0; i < TotRecs; i++)
                {
                    // This loop visits every row, the last included, and does not skip hidden
                    // rows.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        List.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                    else
                    {
                        // As in Read_InvoiceData_ToPrintNew, each unticked row resets GvId to the
                        // current row's id.
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", row.Index].Value.ToString());
                    }


                }

                int Count = List.Count;

                int ret = ObjPurchaseDL.Delete_rpt_invoice(0);

                Purchase obj = new Purchase();
                for (int i = 0; i < Count; i++)
                {
                    int id = int.Parse(List[i].ToString());
                    obj = ObjPurchaseDL.Read_Purchase(id);
                    int ret1 = ObjPurchaseDL.Print_PurchaseList(obj, "", 'Y', PrintFlag);
                }
                rptViewerCustomer rpt = new rptViewerCustomer();
                string reportname;
                rpt.ReportName = "PurchaseList.rpt";
                reportname = "PurchaseList.rpt";
                rpt.ReportName = reportname.ToString();
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                int i1 = Program.oGlobal.MacId;
                string[] MyArray = new string[10];
                MyArray[0] = Program.oGlobal.MacId.ToString();

                rpt.item[0] = Program.oGlobal.MacId.ToString();

                rpt.Show();
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same steps as btnPurchaseRegister_Click, covering every row of the grid, using the
        /// purchase list report.
        /// </summary>
        private void btnpurchase_Click(object sender, EventArgs e)
        {
            try
            {
                int TotRecs = dataGridView1.Rows.Count;
                string ReportPath;
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string Invoices;
                Invoices = "";
                int IntRecs = 0;

                Invoices = Get_Selected_Invoices(ref IntRecs);
                int ret = ObjPurchaseDL.Delete_rpt_invoice(0);
                char flagh = 'T';
                if (chkWithAddress.Checked)
                {
                    flagh = 'Y';
                }
                else
                {
                    flagh = 'N';
                }
                ret = ObjPurchaseDL.Insert_Data_In_RptInvoice(Invoices, flagh);

                rptViewerCustomer rpt = new rptViewerCustomer();

                rpt.ReportName = "PurchaseList.rpt";
                ReportPath = "PurchaseList.rpt";


                rpt.ReportPath = Program.oGlobal.RptPath;

                rpt.ParameterFieldCount = 3;
                string[] MyArray = new string[10];
                MyArray[0] = Program.oGlobal.MacId.ToString();
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportPath, Program.oGlobal.RptPath, 3, MyArray);
                }
                else if (chkPrintPreview.Checked)
                {
                    rpt.item[0] = Program.oGlobal.MacId.ToString();
                    rpt.Show();
                }

                chkSelectAll.Checked = true;
                int intno1 = dataGridView1.Rows.Count;
                for (int j = 0; j < intno1; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ignores the grid and its filters: it clears the staging data, fills it with the due data
        /// from the data layer and previews the purchase list report.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {


                int ret = ObjPurchaseDL.Delete_rpt_invoice(0);
                ObjPurchaseDL.Insert_DueData_In_RptInvoice();
                rptViewerCustomer rpt = new rptViewerCustomer();

                rpt.ReportName = "PurchaseList.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                rpt.ParameterFieldCount = 3;
                rpt.item[0] = Program.oGlobal.MacId.ToString();
                rpt.Show();
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With KeyPreview on, the form sees keys typed in its controls: Escape reassigns the
        /// cancel button and Enter reloads the grid.
        /// </summary>
        private void frmPurchaseReturnListBELSAREX_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    CancelButton = btnCancel;
                }

                if (e.KeyChar == '\r')
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        private void txtPurNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Works like txtTransport_KeyDown, but uses the keyword entries from FillList(2), places
        /// the pop-up relative to the work group box and sends a Tab afterwards to move focus on.
        /// </summary>
        private void txtcity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                frmList oAlist = new frmList();
                oAlist.strKeyCode = "City";
                oAlist.Text = "City";
                oAlist.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oAlist.InputText = ((Keys)e.KeyCode).ToString();
                }
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < KeywordList.Count; i++)
                {
                    myitems.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue, KeywordList[i].GrpNo__Z_GrpNo));
                }

                oAlist.Myitems = myitems;


                oAlist.X_Axis = gbWork.Location.X + 680;
                oAlist.Y_Axis = gbWork.Location.Y - 5;
                oAlist.W_Width = 300;
                oAlist.H_Height = 350;
                oAlist.ShowDialog();
                SelItem = oAlist.SelItem;
                txtcity.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads on a cash/credit change once setup has finished.
        /// </summary>
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each text change, including one made by the pick list, reloads the grid once FilterFlag
        /// is T.
        /// </summary>
        private void txtcity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same reload rule for the delivery-place box.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }


        /// <summary>
        /// When the search box is left empty, it shows its hint text again and the grid is rebound
        /// to a fresh view of the whole dt, which undoes any search. Setting the hint raises
        /// TextChanged, which skips the search because the text equals the hint.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView x1 = new DataView(this.dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = x1;
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Table loaded by the latest FillGV; the search box searches it and restores it.
        /// </summary>
        DataTable dt;

        /// <summary>
        /// Passes the grid, box and table to Serch_New on every change except the hint text.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        /// <summary>
        /// Reloads on a user change once setup has finished.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InvoiceGridView();
				}
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the current row's invoice. It passes the id, number,
        /// date, account name and bill amount, along with the table and layout section to use. The
        /// totals row has no IM_Id, so a double-click there does nothing. The local intRow hides
        /// the field, so the field keeps its value.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)        
        {
            try
            {
                frmTranaction frmTranaction1 = new frmTranaction();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                int intRow = row.Index;
                if (dataGridView1["IM_Id", intRow].Value != null && dataGridView1["IM_Id", intRow].Value.ToString() != "")
                {
                    long id;
                    id = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());
                    frmTranaction1.Id = id;
                    frmTranaction1.InvoiceNum = dataGridView1["IM_InvoiceNo", intRow].Value.ToString();
                    frmTranaction1.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intRow].Value.ToString());
                    frmTranaction1.AccName = dataGridView1["CustName", intRow].Value.ToString();
                    frmTranaction1.Amt = dataGridView1["IM_BillAmt", intRow].Value.ToString();
                    frmTranaction1.TableName = "purchase_transaction";
                    frmTranaction1.SectionName = "PurchaseReturnTransactionList";
                    frmTranaction1.StartPosition = FormStartPosition.CenterParent;
                    frmTranaction1.ShowDialog();
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each of the three print-list texts runs Print_Invoice; any other text does nothing. This
        /// handler has no catch of its own.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            string PrintFlag = cmbPrintList.Text;
            if (PrintFlag == "Invoice")
            {                
                Print_Invoice();
            }
            if (PrintFlag == "Mtrs Invoice")
            {
                Print_Invoice();
            }
            if (PrintFlag == "Talmera Invoice")
            {
                Print_Invoice();
            }
        }
        /// <summary>
        /// Prints the ticked invoices in the formats chosen in the invoice-type dialog, which is
        /// always shown here. The ticked ids fill the start of PrintRecs, and the report ids come
        /// from the dialog's itemid. When the dialog returns two different report names, the first
        /// report gets the first report id and a second viewer gets the rest; otherwise one viewer
        /// gets all of them.
        /// </summary>
        public void Print_PurchaseReturn_Invoice()
        {

            // The array has one slot per row above the totals row. Ticked ids fill it from the
            // front and the remaining slots stay 0. Example: five invoice rows with rows 1 and 3
            // ticked give the ids of those two rows followed by three zeros.
            int TotRecs = dataGridView1.Rows.Count - 1;
            int k = 0;
            long[] PrintRecs = new long[TotRecs];

            List<long> List = new List<long>();
            long val = 0;
            for (int i = 0; i < TotRecs; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    val = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    PrintRecs[k] = val;
                    k = k + 1;
                }
            }
            if (k == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string SelectInv = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew Frm = new frmInvoiceMultiTypeNew();
            Frm.SectionName = "PurchaseReturnList";
            Frm.ShowDialog();
            itemType = Frm.item;
            ReportNameInvoice = Frm.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            // itemid must hold at least as many ids as itemType has entries, since the split below
            // reads up to that count.
            int SelCount = itemType.Length;
            long[] TaxableRptid = new long[SelCount];
            TaxableRptid = Frm.itemid;
            string WithAddress = "N";
            if (chkWithAddress.Checked)
            {
                WithAddress = "Y";
            }
            else
            {
                WithAddress = "N";
            }

            ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();
            rpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string reportname = ReportNameInvoice[0].ToString() + ".rpt";
            // With one name, or two equal names, reportname matches rpt.ReportName and the
            // single-viewer branch runs.
            if (ReportNameInvoice.Length > 1)
            {
                reportname = ReportNameInvoice[1].ToString() + ".rpt";
            }

            if (reportname == rpt.ReportName)
            {
                rpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    rpt.DirectPrint = "T";
                }
                // The MaxCounter1 setting (20 when absent) goes to the report as DMFactor, and the
                // with-address choice goes as HeaderVisible.
                string PrCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnList", "MaxCounter1","20");

                List<AmisysItem> paralist = new List<AmisysItem>();
                paralist.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
                paralist.Add(new AmisysItem("DMFactor", 0, PrCounter, 0));
                rpt.ParameterList = paralist;

                rpt.intid = PrintRecs;
                rpt.Rptid = TaxableRptid;
                rpt.Show();
            }
            else
            {
                // When the names differ, the first viewer prints only the first report id.
                rpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    rpt.DirectPrint = "T";
                }
                string PrCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnList", "MaxCounter1", "20");

                List<AmisysItem> paralist = new List<AmisysItem>();
                paralist.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
                paralist.Add(new AmisysItem("DMFactor", 0, PrCounter, 0));
                rpt.ParameterList = paralist;

                rpt.intid = PrintRecs;
                // Example: names A and B with report ids 3, 7 and 8 open A with id 3 and then B
                // with ids 7 and 8.
                long[] TaxableRptid1 = new long[1];
                TaxableRptid1[0] = TaxableRptid[0];
                rpt.Rptid = TaxableRptid1;
                rpt.Show();

                // A second viewer prints the same invoices with the second report name and the
                // remaining report ids.
                rpt = new rptViewer();
                rpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                if (!chkPrintPreview.Checked)
                {
                    rpt.DirectPrint = "T";
                }
                PrCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnList", "MaxCounter1", "20");
                paralist = new List<AmisysItem>();
                paralist.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
                paralist.Add(new AmisysItem("DMFactor", 0, PrCounter, 0));
                rpt.ParameterList = paralist;
                rpt.intid = PrintRecs;
                long[] TaxableRptid2 = new long[SelCount-1];
                for (int z = 0; z < SelCount-1; z++)
                {
                    TaxableRptid2[z] = TaxableRptid[z+1];
                }
                rpt.Rptid = TaxableRptid2;
                rpt.Show();

            }
        }

        /// <summary>
        /// Reloads on an account change once setup has finished; there is no catch here.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InvoiceGridView();
            }
        }

        /// <summary>
        /// Fills the account filter with ---All--- (value 0) followed by the accounts of the
        /// purchase group, and preselects the purchase-return account. posi holds that account's
        /// index in AccountList, so posi + 1 is its index in the combo after the leading entry.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {

                cmbsales.Items.Clear();
                string OutType = Program.oGlobal.PurchaseAcc.ToString();
                long AccountId = Convert.ToInt64(OutType.ToString());
                int posi = 0;
                List<ABM6_Account.Account> AccountList = new List<ABM6_Account.Account>();
                AccountList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpPurchase.ToString(), "", "", "Y");
                cmbsales.Items.Add(new AmisysItem("---All---", 0));
                if (AccountList.Count > 0)
                {
                    for (int i = 0; i < AccountList.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(AccountList[i].Name__AM_AccName.ToString(), AccountList[i].Id__AM_AccId));
                        if (AccountList[i].Id__AM_AccId == Program.oGlobal.PurchaseReturnedAcc)
                        {
                            posi = i;
                        }
                    }
                }
                // Examples: with the return account at list index 2, the combo selects item 3. If
                // no account matches, posi stays 0 and item 1, the first account, is chosen. With
                // an empty list the combo holds only ---All---, posi + 1 equals the count, and
                // ---All--- is chosen.
                if (cmbsales.Items.Count > 0)
                {
                    if (posi + 1 >= cmbsales.Items.Count)
                    {
                        cmbsales.Text = cmbsales.Items[0].ToString();
                    }
                    else
                    {
                        cmbsales.Text = cmbsales.Items[posi + 1].ToString();
                    }
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices with the fixed PInvoiceDReport report. PrintRecs is built as
        /// in Print_PurchaseReturn_Invoice, and the report id list is the single value 1. The
        /// parameters are the with-address flag, the MaxCounter1 setting (20 when absent) and an
        /// empty Header. With preview off, the viewer is told to print directly.
        /// </summary>
        public void Print_Invoice()
        {
            int TotRecs = dataGridView1.Rows.Count - 1;
            int k = 0;
            long[] PrintRecs = new long[TotRecs];

            List<long> List = new List<long>();
            long val = 0;
            for (int i = 0; i < TotRecs; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    val = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    PrintRecs[k] = val;
                    k = k + 1;
                }
            }
            // When no row is ticked, a warning is shown and nothing prints.
            if (k == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            int RptCounter = 1;
            long[] TaxableRptid = new long[RptCounter];
            string WithAddress = "N";
            if (chkWithAddress.Checked)
            {
                WithAddress = "Y";
            }
            else
            {
                WithAddress = "N";
            }
            TaxableRptid[0] = 1;
            ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();
            rpt.ReportName = "PInvoiceDReport.rpt";
            rpt.ReportPath = Program.oGlobal.RptPath;
            if (!chkPrintPreview.Checked)
            {
                rpt.DirectPrint = "T";
            }
            string PrCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnList", "MaxCounter1", "20");

            List<AmisysItem> paralist = new List<AmisysItem>();
            paralist.Add(new AmisysItem("HeaderVisible", 0, WithAddress, 0));
            paralist.Add(new AmisysItem("DMFactor", 0, PrCounter, 0));
            paralist.Add(new AmisysItem("Header", 0, "", 0));
            rpt.ParameterList = paralist;
            rpt.intid = PrintRecs;
            rpt.Rptid = TaxableRptid;
            rpt.Show();

        }
        #region Third
        private void label15_Click(object sender, EventArgs e)
        {

        }


        private void label10_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs before the agent selector opens: it places the list and reloads its items from the
        /// supplier-agent account group every time.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 220;
                alstAgent.Y_Axis = gbWork.Location.Y + 20;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// An agent choice reloads at once, without the FilterFlag check; there is no catch here.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            Fill_InvoiceGridView();
        }
        #endregion

        /// <summary>
        /// Counts ticked rows above the totals row, setting intID and the intRow field to each
        /// ticked row it meets, and stops at the second. Example: with rows 2 and 5 ticked, the
        /// count is 2 and intRow is 5, which callers reject. With none ticked, the count is 0 and
        /// intID keeps its previous value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int TotRecs = dataGridView1.Rows.Count;

                intSelRecs = 0;
                for (int i = 0; i < TotRecs - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (System.Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private TextBox txtFilter;
        private ComboBox cmbSearch;
        private Panel pnlFooter;
        /// <summary>
        /// Hidden in the designer and checked in Activated.
        /// </summary>
        private CheckBox chkPrintPreview;
        private Button btnUpdateLRNo;
        private Button btnCancel;
        private Button btnEdit;
        private Button btnPrint;
        private Button btnDelete;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        private CheckBox chkSelectAll;
        /// <summary>
        /// Column 0 holds the selection checkboxes, and the last row holds the totals.
        /// </summary>
        private DataGridView dataGridView1;
        private Label label3;
        private Label label9;
        private TextBox txtPurNo;
        private TextBox txtAmountTo;
        /// <summary>
        /// Period selector whose FromDate and ToDate bound the list; Activated switches it to
        /// date-wise mode.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amPeriod;
        private Label label8;
        private TextBox txtAmountFrom;
        private Label label4;
        private Label label6;
        /// <summary>
        /// Invoice number or dash range, parsed in Fill_InvoiceGridView.
        /// </summary>
        private TextBox txtINvNO;
        private Button btnFilter;
        private Label label7;
        private Button btnView;
        private Button btnPurchaseList;
        private Button btnPurchaseRegister;
        private Button btnjobworkReg;
        private Button btnpurchase;
        private Label label5;
        private TextBox txtcity;
        private TextBox txtTransport;
        private Label label10;
        private ComboBox cmbCashCredit;
        private Label label13;
        private Label label12;
        private Label label14;
        /// <summary>
        /// Free-text search over dt; leaving the box empty restores the full list.
        /// </summary>
        private TextBox txtSerch;
        private PictureBox imgSerch;
        private ComboBox CmbUser;
        private GroupBox gbWork1;
        /// <summary>
        /// Supplier selector; its SelId feeds CustId in the filter.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstSupplier;
        private ComboBox cmbPrintList;
        private Button btnPrintNew;
        private Label label15;
        private ComboBox cmbsales;
        private Label label16;
        /// <summary>
        /// Agent selector; its SelId feeds AgentId in the filter.
        /// </summary>
        private ObbeNix.ObbeNix alstAgent;
        /// <summary>
        /// Checked by default; sent as Y or N to every print path that reads it.
        /// </summary>
        private CheckBox chkWithAddress;
        private GroupBox groupBox1;

        /// <summary>
        /// Releases the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls. The preview box and several footer buttons (the second
        /// print button, the purchase list, register, job-work and L R No buttons) are hidden, so
        /// among the footer buttons only Print, View, Edit, Delete and Cancel show. The grid starts
        /// read-only with no added row; dataGridView1_CellEnter and AddColumns change both later.
        /// The period selector starts month-wise until Activated changes it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPurchaseReturnListBELSAREX));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.button1 = new Button();
            this.gbMain = new GroupBox();
            this.pnlFooter = new Panel();
            this.chkWithAddress = new CheckBox();
            this.btnPrintNew = new Button();
            this.cmbPrintList = new ComboBox();
            this.chkPrintPreview = new CheckBox();
            this.btnPrint = new Button();
            this.btnView = new Button();
            this.btnCancel = new Button();
            this.btnEdit = new Button();
            this.btnDelete = new Button();
            this.btnUpdateLRNo = new Button();
            this.btnpurchase = new Button();
            this.btnjobworkReg = new Button();
            this.btnPurchaseList = new Button();
            this.btnPurchaseRegister = new Button();
            this.pnlHeader = new Panel();
            this.cmbSearch = new ComboBox();
            this.txtFilter = new TextBox();
            this.lblHeader = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.gbWork = new GroupBox();
            this.gbWork1 = new GroupBox();
            this.txtSerch = new TextBox();
            this.imgSerch = new PictureBox();
            this.dataGridView1 = new DataGridView();
            this.chkSelectAll = new CheckBox();
            this.label16 = new Label();
            this.alstAgent = new ObbeNix.ObbeNix();
            this.label15 = new Label();
            this.cmbsales = new ComboBox();
            this.alstSupplier = new ObbeNix.ObbeNixGrid();
            this.CmbUser = new ComboBox();
            this.label13 = new Label();
            this.cmbCashCredit = new ComboBox();
            this.label5 = new Label();
            this.txtINvNO = new TextBox();
            this.txtTransport = new TextBox();
            this.txtcity = new TextBox();
            this.label10 = new Label();
            this.label12 = new Label();
            this.label14 = new Label();
            this.label3 = new Label();
            this.label9 = new Label();
            this.txtAmountTo = new TextBox();
            this.amPeriod = new AmisysPeriodL.AmisysPeriodL();
            this.label4 = new Label();
            this.label8 = new Label();
            this.txtPurNo = new TextBox();
            this.txtAmountFrom = new TextBox();
            this.btnFilter = new Button();
            this.groupBox1 = new GroupBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new Point(402, 176);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(1036, 669);
            this.gbMain.TabIndex = 7;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkWithAddress);
            this.pnlFooter.Controls.Add(this.btnPrintNew);
            this.pnlFooter.Controls.Add(this.btnUpdateLRNo);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnpurchase);
            this.pnlFooter.Controls.Add(this.chkPrintPreview);
            this.pnlFooter.Controls.Add(this.btnjobworkReg);
            this.pnlFooter.Controls.Add(this.btnPurchaseList);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.btnPurchaseRegister);
            this.pnlFooter.Controls.Add(this.btnView);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(1030, 43);
            this.pnlFooter.TabIndex = 15;
            // 
            // chkWithAddress
            // 
            this.chkWithAddress.AutoSize = true;
            this.chkWithAddress.Checked = true;
            this.chkWithAddress.CheckState = CheckState.Checked;
            this.chkWithAddress.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.chkWithAddress.Location = new Point(4, 3);
            this.chkWithAddress.Name = "chkWithAddress";
            this.chkWithAddress.Size = new Size(104, 21);
            this.chkWithAddress.TabIndex = 167;
            this.chkWithAddress.Text = "WithAddress";
            this.chkWithAddress.UseVisualStyleBackColor = true;
            // 
            // btnPrintNew
            // 
            this.btnPrintNew.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPrintNew.ForeColor = Color.Purple;
            this.btnPrintNew.Location = new Point(333, 1);
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new Size(70, 24);
            this.btnPrintNew.TabIndex = 166;
            this.btnPrintNew.Text = "&Print";
            this.btnPrintNew.UseVisualStyleBackColor = true;
            this.btnPrintNew.Click += new EventHandler(this.btnPrintNew_Click);
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new Point(234, 1);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new Size(91, 23);
            this.cmbPrintList.TabIndex = 2;
            // 
            // chkPrintPreview
            // 
            this.chkPrintPreview.AutoSize = true;
            this.chkPrintPreview.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.chkPrintPreview.Location = new Point(115, 3);
            this.chkPrintPreview.Name = "chkPrintPreview";
            this.chkPrintPreview.Size = new Size(104, 21);
            this.chkPrintPreview.TabIndex = 25;
            this.chkPrintPreview.Text = "Print Preview";
            this.chkPrintPreview.UseVisualStyleBackColor = true;
            this.chkPrintPreview.Visible = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.ForeColor = Color.Purple;
            this.btnPrint.Location = new Point(412, 1);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(70, 24);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // btnView
            // 
            this.btnView.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnView.ForeColor = Color.Purple;
            this.btnView.Location = new Point(659, 1);
            this.btnView.Name = "btnView";
            this.btnView.Size = new Size(79, 23);
            this.btnView.TabIndex = 4;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new EventHandler(this.btnView_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(899, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(79, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnEdit.ForeColor = Color.Purple;
            this.btnEdit.Location = new Point(739, 1);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(79, 23);
            this.btnEdit.TabIndex = 5;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = Color.Purple;
            this.btnDelete.Location = new Point(819, 1);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(79, 23);
            this.btnDelete.TabIndex = 6;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnUpdateLRNo
            // 
            this.btnUpdateLRNo.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdateLRNo.ForeColor = Color.Purple;
            this.btnUpdateLRNo.Location = new Point(217, 58);
            this.btnUpdateLRNo.Name = "btnUpdateLRNo";
            this.btnUpdateLRNo.Size = new Size(100, 27);
            this.btnUpdateLRNo.TabIndex = 24;
            this.btnUpdateLRNo.Text = "&L R No";
            this.btnUpdateLRNo.UseVisualStyleBackColor = true;
            this.btnUpdateLRNo.Visible = false;
            // 
            // btnpurchase
            // 
            this.btnpurchase.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnpurchase.ForeColor = Color.Purple;
            this.btnpurchase.Location = new Point(190, 58);
            this.btnpurchase.Name = "btnpurchase";
            this.btnpurchase.Size = new Size(123, 27);
            this.btnpurchase.TabIndex = 30;
            this.btnpurchase.Text = "&PurchaseList";
            this.btnpurchase.UseVisualStyleBackColor = true;
            this.btnpurchase.Visible = false;
            this.btnpurchase.Click += new EventHandler(this.btnpurchase_Click);
            // 
            // btnjobworkReg
            // 
            this.btnjobworkReg.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnjobworkReg.ForeColor = Color.Purple;
            this.btnjobworkReg.Location = new Point(403, 47);
            this.btnjobworkReg.Name = "btnjobworkReg";
            this.btnjobworkReg.Size = new Size(83, 48);
            this.btnjobworkReg.TabIndex = 29;
            this.btnjobworkReg.Text = "jobwork Reg.";
            this.btnjobworkReg.UseVisualStyleBackColor = true;
            this.btnjobworkReg.Visible = false;
            this.btnjobworkReg.Click += new EventHandler(this.btnjobworkReg_Click);
            // 
            // btnPurchaseList
            // 
            this.btnPurchaseList.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPurchaseList.ForeColor = Color.Purple;
            this.btnPurchaseList.Location = new Point(566, 58);
            this.btnPurchaseList.Name = "btnPurchaseList";
            this.btnPurchaseList.Size = new Size(123, 27);
            this.btnPurchaseList.TabIndex = 27;
            this.btnPurchaseList.Text = "&PurchaseList";
            this.btnPurchaseList.UseVisualStyleBackColor = true;
            this.btnPurchaseList.Visible = false;
            this.btnPurchaseList.Click += new EventHandler(this.btnPurchaseList_Click);
            // 
            // btnPurchaseRegister
            // 
            this.btnPurchaseRegister.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnPurchaseRegister.ForeColor = Color.Purple;
            this.btnPurchaseRegister.Location = new Point(312, 47);
            this.btnPurchaseRegister.Name = "btnPurchaseRegister";
            this.btnPurchaseRegister.Size = new Size(92, 48);
            this.btnPurchaseRegister.TabIndex = 28;
            this.btnPurchaseRegister.Text = "Purchase Reg.";
            this.btnPurchaseRegister.UseVisualStyleBackColor = true;
            this.btnPurchaseRegister.Visible = false;
            this.btnPurchaseRegister.Click += new EventHandler(this.btnPurchaseRegister_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.cmbSearch);
            this.pnlHeader.Controls.Add(this.txtFilter);
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.label6);
            this.pnlHeader.Controls.Add(this.label7);
            this.pnlHeader.Location = new Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(1010, 25);
            this.pnlHeader.TabIndex = 14;
            // 
            // cmbSearch
            // 
            this.cmbSearch.DropDownStyle = ComboBoxStyle.Simple;
            this.cmbSearch.FormattingEnabled = true;
            this.cmbSearch.Location = new Point(817, 26);
            this.cmbSearch.Name = "cmbSearch";
            this.cmbSearch.Size = new Size(141, 10);
            this.cmbSearch.TabIndex = 28;
            this.cmbSearch.Visible = false;
            this.cmbSearch.TextChanged += new EventHandler(this.cmbSearch_TextChanged);
            // 
            // txtFilter
            // 
            this.txtFilter.Location = new Point(817, 0);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new Size(110, 24);
            this.txtFilter.TabIndex = 26;
            this.txtFilter.Visible = false;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.Turquoise;
            this.lblHeader.BorderStyle = BorderStyle.Fixed3D;
            this.lblHeader.Font = new Font("Microsoft Sans Serif", 17F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(378, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(433, 43);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "PURCHASE RETURN  LIST";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            this.lblHeader.Click += new EventHandler(this.lblHeader_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.IndianRed;
            this.label6.Location = new Point(253, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(145, 17);
            this.label6.TabIndex = 27;
            this.label6.Text = "Type Searching words :";
            this.label6.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.IndianRed;
            this.label7.Location = new Point(238, 3);
            this.label7.Name = "label7";
            this.label7.Size = new Size(70, 17);
            this.label7.TabIndex = 24;
            this.label7.Text = "Search By:";
            this.label7.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new Size(1010, 564);
            this.gbWork.TabIndex = 12;
            this.gbWork.TabStop = false;
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Location = new Point(5, 76);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new Size(992, 489);
            this.gbWork1.TabIndex = 189;
            this.gbWork1.TabStop = false;
            // 
            // txtSerch
            // 
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new Point(748, 11);
            this.txtSerch.Size = new Size(250, 24);
            this.txtSerch.TabIndex = 16;
            this.txtSerch.TextChanged += new EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new EventHandler(this.txtSerch_Leave);
            // 
            // imgSerch
            // 
            this.imgSerch.BackColor = Color.Transparent;
            this.imgSerch.BackgroundImage = ((Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = ImageLayout.Stretch;
            this.imgSerch.Location = new Point(841, 14);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new Size(27, 18);
            this.imgSerch.TabIndex = 19;
            this.imgSerch.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(255, 192, 192);
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(192, 192, 255);
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(6, 35);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.DefaultCellStyle.BackColor = Color.FromArgb(255, 192, 192);
            this.dataGridView1.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridView1.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.FromArgb(192, 192, 255);
            this.dataGridView1.Size = new Size(993, 445);
            this.dataGridView1.TabIndex = 9;
            this.dataGridView1.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.DoubleClick += new EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.chkSelectAll.Location = new Point(7, 12);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new Size(79, 21);
            this.chkSelectAll.TabIndex = 10;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new EventHandler(this.chkSelectAll_Click);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label16.ForeColor = Color.Purple;
            this.label16.Location = new Point(177, 41);
            this.label16.Name = "label16";
            this.label16.Size = new Size(50, 17);
            this.label16.TabIndex = 20;
            this.label16.Text = "&5Agent";
            // 
            // alstAgent
            // 
            this.alstAgent.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.alstAgent.Location = new Point(230, 34);
            this.alstAgent.Name = "alstAgent";
            this.alstAgent.SelId = 0;
            this.alstAgent.SelText = "";
            this.alstAgent.SelText2 = "";
            this.alstAgent.ShowDefault = false;
            this.alstAgent.Size = new Size(120, 26);
            this.alstAgent.TabIndex = 21;
            this.alstAgent.SelIndexChanged += new ObbeNix.ObbeNix.SelItemListHandler(this.alstAgent_SelIndexChanged);
            this.alstAgent.ShowList += new ObbeNix.ObbeNix.ShowListHandler(this.alstAgent_ShowList);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label15.ForeColor = Color.Black;
            this.label15.Location = new Point(4, 41);
            this.label15.Name = "label15";
            this.label15.Size = new Size(15, 17);
            this.label15.TabIndex = 22;
            this.label15.Text = "&4";
            this.label15.Click += new EventHandler(this.label15_Click);
            // 
            // cmbsales
            // 
            this.cmbsales.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbsales.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbsales.FormattingEnabled = true;
            this.cmbsales.Location = new Point(21, 38);
            this.cmbsales.Name = "cmbsales";
            this.cmbsales.Size = new Size(150, 21);
            this.cmbsales.TabIndex = 21;
            this.cmbsales.SelectedIndexChanged += new EventHandler(this.cmbsales_SelectedIndexChanged);
            // 
            // alstSupplier
            // 
            this.alstSupplier.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.alstSupplier.Location = new Point(416, 14);
            this.alstSupplier.Name = "alstSupplier";
            this.alstSupplier.SelId = 0;
            this.alstSupplier.SelText = "";
            this.alstSupplier.Size = new Size(207, 22);
            this.alstSupplier.TabIndex = 3;
            this.alstSupplier.Load += new EventHandler(this.alstFilter_Load);
            this.alstSupplier.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstFilter_SelIndexChanged);
            this.alstSupplier.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstFilter_ShowList);
            this.alstSupplier.KeyPress += new KeyPressEventHandler(this.alstFilter_KeyPress);
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbUser.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new Point(930, 38);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new Size(65, 21);
            this.CmbUser.TabIndex = 19;
            this.CmbUser.SelectedIndexChanged += new EventHandler(this.CmbUser_SelectedIndexChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label13.ForeColor = Color.Black;
            this.label13.Location = new Point(350, 41);
            this.label13.Name = "label13";
            this.label13.Size = new Size(15, 17);
            this.label13.TabIndex = 10;
            this.label13.Text = "&6";
            // 
            // cmbCashCredit
            // 
            this.cmbCashCredit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCashCredit.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cmbCashCredit.FormattingEnabled = true;
            this.cmbCashCredit.Location = new Point(368, 38);
            this.cmbCashCredit.Name = "cmbCashCredit";
            this.cmbCashCredit.Size = new Size(84, 21);
            this.cmbCashCredit.TabIndex = 11;
            this.cmbCashCredit.SelectedIndexChanged += new EventHandler(this.cmbCashCredit_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label5.ForeColor = Color.Purple;
            this.label5.Location = new Point(758, 18);
            this.label5.Name = "label5";
            this.label5.Size = new Size(40, 17);
            this.label5.TabIndex = 6;
            this.label5.Text = "&3 City";
            // 
            // txtINvNO
            // 
            this.txtINvNO.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtINvNO.Location = new Point(674, 38);
            this.txtINvNO.Name = "txtINvNO";
            this.txtINvNO.Size = new Size(81, 20);
            this.txtINvNO.TabIndex = 9;
            // 
            // txtTransport
            // 
            this.txtTransport.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtTransport.Location = new Point(512, 38);
            this.txtTransport.Name = "txtTransport";
            this.txtTransport.Size = new Size(111, 20);
            this.txtTransport.TabIndex = 13;
            this.txtTransport.TextChanged += new EventHandler(this.txtTransport_TextChanged);
            this.txtTransport.KeyDown += new KeyEventHandler(this.txtTransport_KeyDown);
            // 
            // txtcity
            // 
            this.txtcity.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtcity.Location = new Point(800, 14);
            this.txtcity.Name = "txtcity";
            this.txtcity.Size = new Size(136, 20);
            this.txtcity.TabIndex = 7;
            this.txtcity.TextChanged += new EventHandler(this.txtcity_TextChanged);
            this.txtcity.KeyDown += new KeyEventHandler(this.txtcity_KeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label10.ForeColor = Color.Purple;
            this.label10.Location = new Point(460, 41);
            this.label10.Name = "label10";
            this.label10.Size = new Size(51, 17);
            this.label10.TabIndex = 12;
            this.label10.Text = "&7Del.At";
            this.label10.Click += new EventHandler(this.label10_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(350, 14);
            this.label12.Name = "label12";
            this.label12.Size = new Size(64, 17);
            this.label12.TabIndex = 2;
            this.label12.Text = "&1Supplier";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = Color.Black;
            this.label14.Location = new Point(3, 11);
            this.label14.Name = "label14";
            this.label14.Size = new Size(15, 15);
            this.label14.TabIndex = 0;
            this.label14.Text = "&0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label3.ForeColor = Color.IndianRed;
            this.label3.Location = new Point(622, 41);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 17);
            this.label3.TabIndex = 8;
            this.label3.Text = "&8P.No";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label9.ForeColor = Color.IndianRed;
            this.label9.Location = new Point(852, 41);
            this.label9.Name = "label9";
            this.label9.Size = new Size(22, 17);
            this.label9.TabIndex = 16;
            this.label9.Text = "To";
            // 
            // txtAmountTo
            // 
            this.txtAmountTo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtAmountTo.Location = new Point(875, 38);
            this.txtAmountTo.Name = "txtAmountTo";
            this.txtAmountTo.Size = new Size(51, 20);
            this.txtAmountTo.TabIndex = 17;
            this.txtAmountTo.TextAlign = HorizontalAlignment.Right;
            // 
            // amPeriod
            // 
            this.amPeriod.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.amPeriod.Location = new Point(18, 8);
            this.amPeriod.Month = "11";
            this.amPeriod.Name = "amPeriod";
            this.amPeriod.Period = "MONTHWISE";
            this.amPeriod.Size = new Size(328, 26);
            this.amPeriod.TabIndex = 1;
            this.amPeriod.Load += new EventHandler(this.amPeriod_Load);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label4.ForeColor = Color.IndianRed;
            this.label4.Location = new Point(622, 17);
            this.label4.Name = "label4";
            this.label4.Size = new Size(51, 17);
            this.label4.TabIndex = 4;
            this.label4.Text = "&2InvNo";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.label8.ForeColor = Color.IndianRed;
            this.label8.Location = new Point(756, 41);
            this.label8.Name = "label8";
            this.label8.Size = new Size(39, 17);
            this.label8.TabIndex = 14;
            this.label8.Text = "&9Amt";
            // 
            // txtPurNo
            // 
            this.txtPurNo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtPurNo.Location = new Point(674, 14);
            this.txtPurNo.Name = "txtPurNo";
            this.txtPurNo.Size = new Size(81, 20);
            this.txtPurNo.TabIndex = 5;
            this.txtPurNo.TextChanged += new EventHandler(this.txtPurNo_TextChanged);
            this.txtPurNo.Leave += new EventHandler(this.txtInvoiceNo_Leave);
            // 
            // txtAmountFrom
            // 
            this.txtAmountFrom.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtAmountFrom.Location = new Point(800, 38);
            this.txtAmountFrom.Name = "txtAmountFrom";
            this.txtAmountFrom.Size = new Size(49, 20);
            this.txtAmountFrom.TabIndex = 15;
            this.txtAmountFrom.TextAlign = HorizontalAlignment.Right;
            // 
            // btnFilter
            // 
            this.btnFilter.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnFilter.ForeColor = Color.Purple;
            this.btnFilter.Location = new Point(940, 13);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new Size(50, 24);
            this.btnFilter.TabIndex = 20;
            this.btnFilter.Text = "&Filter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new EventHandler(this.btnFilter_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.alstAgent);
            this.groupBox1.Controls.Add(this.btnFilter);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtAmountFrom);
            this.groupBox1.Controls.Add(this.cmbsales);
            this.groupBox1.Controls.Add(this.txtPurNo);
            this.groupBox1.Controls.Add(this.alstSupplier);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.CmbUser);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.amPeriod);
            this.groupBox1.Controls.Add(this.cmbCashCredit);
            this.groupBox1.Controls.Add(this.txtAmountTo);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.txtINvNO);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtTransport);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.txtcity);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Location = new Point(5, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(997, 63);
            this.groupBox1.TabIndex = 20;
            this.groupBox1.TabStop = false;
            // 
            // frmPurchaseReturnListBELSAREX
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ClientSize = new Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.Controls.Add(this.button1);
            this.Font = new Font("Calibri", 10F, FontStyle.Bold);
            this.KeyPreview = true;
            this.Name = "frmPurchaseReturnListBELSAREX";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmPurchaseList";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.frmPurchaseReturnListBELSAREX_Load);
            this.Activated += new EventHandler(this.frmPurchaseReturnListBELSAREX_Activated);
            this.FormClosed += new FormClosedEventHandler(this.frmPurchaseReturnListBELSAREX_FormClosed);
            this.KeyPress += new KeyPressEventHandler(this.frmPurchaseReturnListBELSAREX_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
