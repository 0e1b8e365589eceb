/*
 * Lists online orders in a grid where a check column picks rows for edit, view, delete, invoice
 * generation and several reports. Activations that are not returns from a child form rebuild the
 * filters and reload through Fill_InviceGridView, which fills an InvoiceFilter and calls FillGV;
 * FillGV reads the orders as JSON from the web endpoint, appends a totals row and colours the
 * rows. That totals row is always last, so most loops stop one row short of it and CellEnter keeps
 * it read-only. GvId, intRow and FilterFlag are state shared between handlers. Most prints clear
 * the report table, insert rows for the picked orders, then preview or print.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using Weldano;
using ClassLibrary1;
using System.Collections.Generic;
using ABM_6;
using ABM_6.Properties;
using ABM_6.Forms.Challan;
using ABM_6.Forms.Invoice;
using ABM_6.MDI;
using ABM_6.Reports.Master;
using ABM_6.Forms.GInvoice;
using IxveRix.DataLayer;
using SyncModels;
using System.Web.Script.Serialization;
#pragma warning disable 1591
namespace ABM_6.Forms.Order
{
    public partial class frmListOrderBELLEVIOOnline : Form
    {
        /// <summary>
        /// Order data-layer object, built once per form from the shared company object and globals.
        /// Every report-table call made here goes through it: Delete_rpt_invoice, the insert
        /// methods and GetInvoiceNumber.
        /// </summary>
        IxveRix.DataLayer.OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Filter object reused on every reload. Fill_InviceGridView overwrites its fields from the
        /// controls each time and then hands it to FillGV. No field is reset between reloads except
        /// by those assignments.
        /// </summary>
        Weldano.InvoiceFilter ObjInvoiceFilter = new Weldano.InvoiceFilter();
        public long InvoiceId;
        /// <summary>
        /// Id of the order chosen for edit, view or delete, read from grid column 2. It also
        /// signals Activated. While it is non-zero, the next activation only resets it to 0 instead
        /// of rebuilding the filters and reloading the grid, so the list stays as it was when a
        /// child form closes.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Comma-joined ids of the checked orders from Get_Selected_Invoices(ref int).
        /// btnGenerateInvoice_Click parses it as a single id, but only after checking that exactly
        /// one row is selected.
        /// </summary>
        string strInvoicesList = "";
        public string UpdateFlag;
        public long UpdateId;
        /// <summary>
        /// Grid row index of the chosen order. Edit and Delete read the om_cleared and om_refqty
        /// cells at this index, so it must be set from Get_Selected_Invoices or from CurrentRow
        /// before those checks run.
        /// </summary>
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        /// <summary>
        /// Copy label passed to the report-table insert. For Order prints it takes each copy type
        /// chosen in the type dialog in turn; otherwise it is "Original".
        /// </summary>
        public string Originaldup;
        /// <summary>
        /// "T" lets the filter-change handlers reload the grid. Activated sets it to "F" while it
        /// refills the combos, whose SelectedIndexChanged events would otherwise each trigger a
        /// reload, and sets it back to "T" after the first load.
        /// </summary>
        public string FilterFlag = "F";
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// Period bounds in yyyy-MM-dd form, refreshed from amPeriod on every reload.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Copy types chosen in frmInvoiceMultiTypeNew; ReportNameInvoice below holds the report
        /// names from the same dialog. Both are fields, so an Order print that skips the dialog
        /// uses the values from the last dialog shown.
        /// </summary>
        public string[] itemType;
        public string[] ReportNameInvoice;
        public frmListOrderBELLEVIOOnline()
        {
            // Only builds the controls. Filters and data are loaded on activation, not here.
            InitializeComponent();
        }

        /// <summary>
        /// Logs the start and applies the theme and the user's rights to the controls. No data is
        /// loaded here, because Activated also runs when the form first shows and does that work.
        /// </summary>
        private void frmListOrderBELLEVIOOnline_Load(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sets the preview check box from the PrintPreview key of the SalesInvoiceList section in
        /// the company INI file. "T" checks it and "F" clears it; any other value, including the
        /// empty default, leaves the box as it is. Activated calls this on every activation, so a
        /// saved setting overrides the user's last choice each time the form regains focus.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "PrintPreview", "");

                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the sales-account combo from the accounts in the sales group. The first entry,
        /// "---ALL---" with value 0, is always added. Fill_InviceGridView reads the selected item's
        /// value as SalesId, so picking that entry passes 0.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                List<ABM6_Account.Account> listAccount = new List<ABM6_Account.Account>();
                listAccount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                cmbSales.Items.Add(new AmisysItem("---ALL---", 0));
                if (listAccount.Count > 0)
                {
                    for (int i = 0; i < listAccount.Count; i++)
                    {
                        cmbSales.Items.Add(new AmisysItem(listAccount[i].Name__AM_AccName.ToString(), listAccount[i].Id__AM_AccId));
                    }
                    // The ALL entry is selected only when at least one sales account was read.
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every activation. It always reapplies the theme and rights, refreshes the
        /// preview box and rebuilds the grid context menu. The full reset of filters, period and
        /// grid runs only when no order id is pending from an edit or view.
        /// </summary>
        private void frmListOrderBELLEVIOOnline_Activated(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Fill_PrintPreview_CheckBox();
                // When Edit or View has just set GvId, this activation is the return from that
                // child form. GvId is cleared and the grid keeps its rows, columns and check marks
                // instead of being rebuilt, so the next activation takes the reset branch.
                if ((GvId != 0) && (intRow >= 0))
                {
                    GvId = 0;
                }
                else
                {
                    // Setup writes into controls whose change handlers reload the grid. Keeping
                    // the flag at "F" until the end of this branch stops those handlers from
                    // running Fill_InviceGridView before every combo is filled.
                    FilterFlag = "F";
                    // Columns are rebuilt before any data is bound, because FillGV and the
                    // colouring code look up columns by name.
                    AddColumns();
                    cmbFilter.Items.Clear();
                    cmbFilter.Items.Add("Customer");
                    cmbFilter.Items.Add("Agent");
                    // Selecting Customer fires cmbFilter_SelectedIndexChanged, which clears any
                    // customer or agent picked earlier.
                    cmbFilter.Text = cmbFilter.Items[0].ToString();
                    // Enter on the form presses Filter. KeyPreview is also on, so the form's
                    // KeyPress handler reloads on Enter as well.
                    this.AcceptButton = btnFilter;
                    With_Address_CheckBox();
                    CancelButton = btnCancel;
                    // Period mode comes from the OrderItemList section: "M" shows the current
                    // month, and anything else shows a date range ending today. PeriodDays,
                    // default 7, sets how far back the range starts. int.Parse throws on a
                    // non-numeric value, and the catch below reports it.
                    string strPeriod = INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderItemList", "Period", "D");
                    long days = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderItemList", "PeriodDays", "7"));

                    if (strPeriod == "M")
                    {
                        amPeriod.FromDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.ToDate = Convert.ToDateTime(DateTime.Now);
                        amPeriod.Period = "DATEWISE";
                        amPeriod.Period = "MONTHWISE";
                    }
                    else
                    {
                        amPeriod.Period = "DATEWISE";
                        string strMonth = DateTime.Now.Month.ToString();
                        string strYear = DateTime.Now.Year.ToString();
                        long date = DateTime.Now.Day;
                        string strDate;

                        // The start day is today's day minus PeriodDays, clamped to the 1st of the
                        // current month rather than crossing into the previous month. With today
                        // the 20th and 7 days, the range starts on the 13th. On the 5th or the 7th
                        // it starts on the 1st, because the test is strictly greater.
                        if (date > days)
                        {
                            strDate = (date - days) + "/" + strMonth + "/" + strYear;
                        }
                        else
                        {
                            strDate = "01" + "/" + strMonth + "/" + strYear;
                        }

                        // The string is in day/month/year order and is read by Convert.ToDateTime
                        // under the current culture's date settings.
                        amPeriod.FromDate = Convert.ToDateTime(strDate);
                        amPeriod.ToDate = DateTime.Now;
                    }

                    // Quantity-status filter. Fill_InviceGridView maps Pending to Flag "F",
                    // Complete to "T" and All to an empty flag. btnOrderPrintnew_Click maps the
                    // same texts to its own print flag.
                    comboBox1.Items.Clear();
                    comboBox1.Items.Add("--All Qty--");
                    comboBox1.Items.Add("Pending Qty");
                    comboBox1.Items.Add("Complete Qty");
                    comboBox1.Text = comboBox1.Items[0].ToString();

                    // Report choices for the Print buttons. The texts must match the branches in
                    // button1_Click and btnPrint_Click exactly, because the dispatch compares
                    // strings.
                    cmbPrintList.Items.Clear();
                    cmbPrintList.Items.Add("Order");
                    cmbPrintList.Items.Add("Order New");
                    cmbPrintList.Items.Add("OrderList");
                    cmbPrintList.Items.Add("Item Summary");
                    cmbPrintList.Items.Add("Order Status");
                    cmbPrintList.Items.Add("Order Status-OrderWise");
                    cmbPrintList.Text = cmbPrintList.Items[0].ToString();


                    // The sales and user combos must be filled before Fill_InviceGridView runs,
                    // because it casts their selected items to AmisysItem.
                    fill_comboSales();
                    Fill_ComboUser();
                    Fill_InviceGridView();
                    // Only after the first load do changes to the filter controls reload the grid.
                    FilterFlag = "T";
                }

                // The context menu is a single shared strip on the global object. It is cleared,
                // refilled with this form's handlers on each activation and attached to the grid,
                // so right-click View, Edit, Delete and Print run the same code as the footer
                // buttons.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&View", Resources.View, btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, button1_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                // Focus goes to the period control, so the range can be changed first.
                this.amPeriod.Focus();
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
        /// Copies every filter control into ObjInvoiceFilter and then calls FillGV. A reversed
        /// amount range stops it before FillGV. Other bad input, such as a non-numeric order
        /// number, throws and ends in the catch without a reload.
        /// </summary>
        public void Fill_InviceGridView()
        {
            try
            {
                string strInvoiceNo = "";
                String strfilterflag = "";
                long custId = 0;

                // The placeholder entry "User" maps to UserId 0. Any other selection supplies that
                // user's id from the AmisysItem value.
                if (CmbUser.Text != "User")
                {
                    ObjInvoiceFilter.UserId = ((AmisysItem)CmbUser.SelectedItem).Value;

                }
                else
                {
                    ObjInvoiceFilter.UserId = 0;
                }

                DateTime dtFrom = amPeriod.FromDate;
                strSDate = dtFrom.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.FromDate = dtFrom;
                DateTime dtTo = amPeriod.ToDate;
                strEDate = dtTo.ToString("yyyy-MM-dd");
                ObjInvoiceFilter.ToDate = dtTo;


                // The box takes a number that GetInvoiceNumber turns into the order number string
                // used in the filter. long.Parse throws on non-numeric text.
                if (txtInvoiceNo.Text.ToString() != "")
                {
                    strInvoiceNo = ObjOrderDL.GetInvoiceNumber(long.Parse(txtInvoiceNo.Text.ToString()));
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }
                else
                {
                    strInvoiceNo = "";
                    ObjInvoiceFilter.InvoiceNo = strInvoiceNo;
                }
              
                // FilterAccType is the combo text, "Customer" or "Agent". CustId is the id picked
                // in alstFilter, or 0 when nothing is picked; cmbFilter_SelectedIndexChanged
                // resets it to 0.
                strfilterflag = cmbFilter.Text.ToString();
                ObjInvoiceFilter.FilterAccType = strfilterflag;
                custId = Convert.ToInt64(alstFilter.SelId);
                ObjInvoiceFilter.CustId = custId;

                if (txtLrNo.Text.Length > 0)
                {
                    ObjInvoiceFilter.LRNo = txtLrNo.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.LRNo = "";
                }

                // Amount bounds apply only when both boxes hold text, and -1 means no bound. A box
                // holding only "." also gives -1; KeyPressValidation lets a lone dot through. For
                // example, From "100" with To empty sets both bounds to -1.
                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountFrom = -1;
                    }
                    else
                    {
                        // When From is greater than To, a message is shown and the reload does
                        // not go ahead.
                        if (Convert.ToDouble(txtAmountFrom.Text.ToString()) > Convert.ToDouble(txtAmountTo.Text.ToString()))
                        {
                            MessageBox.Show("Starting Amount Should Be Less then Ending Amount ");
                            txtAmountFrom.Focus();
                            return;
                        }
                        else
                        {
                            // With From "50" and To "200", the lower bound becomes 50.0.
                            ObjInvoiceFilter.AmountFrom = Convert.ToDouble(txtAmountFrom.Text.ToString());
                        }                        
                    }
                }
                else
                {
                    ObjInvoiceFilter.AmountFrom = -1;
                }

                if (txtAmountFrom.Text.Length > 0 && txtAmountTo.Text.Length > 0)
                {
                    if (txtAmountFrom.Text == "." || txtAmountTo.Text == ".")
                    {
                        ObjInvoiceFilter.AmountTo = -1;
                    }
                    else
                    { 
                        // This is the same From/To comparison seen from the upper bound; a
                        // reversed pair has already returned above.
                        if (Convert.ToDouble(txtAmountTo.Text.ToString()) < Convert.ToDouble(txtAmountFrom.Text.ToString()))
                        {
                            MessageBox.Show("Ending Amount Should Be Less then Starting Amount ");
                            txtAmountTo.Focus();
                        }
                        else
                        {
                            // Reached only for a valid pair; To "200" gives an AmountTo of 200.0.
                            ObjInvoiceFilter.AmountTo = Convert.ToDouble(txtAmountTo.Text.ToString());
                        }
                    }

                   
                }
                else
                {
                    ObjInvoiceFilter.AmountTo = -1;
                }

                // An empty transport box clears this field rather than keeping the last value.
                if (txtTransport.Text.Length > 0)
                {
                    ObjInvoiceFilter.TransportName = txtTransport.Text.ToString();
                }
                else
                {
                    ObjInvoiceFilter.TransportName = "";
                }

                if (comboBox1.Text == "Pending Qty")
                {
                    ObjInvoiceFilter.Flag = "F";
                }
                else if (comboBox1.Text == "Complete Qty")
                {
                    ObjInvoiceFilter.Flag = "T";
                }
                else
                {
                    ObjInvoiceFilter.Flag = "";
                }
                
                // cmbSales must have a selected item here. The ALL entry gives SalesId 0.
                ObjInvoiceFilter.SalesId = Convert.ToInt64(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                // The check marks belong to the rows about to be replaced, so Select All is
                // cleared to match the fresh grid.
                chkSelectAll.Checked = false;
                FillGV(ObjInvoiceFilter);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears every column and lets AmiGridView.SetGridViewList lay out the grid from the
        /// "DBOrderItemList" setting. With AutoGenerateColumns off, binding a list adds no columns
        /// of its own. The names used elsewhere (om_cleared, om_refqty, om_pendingqty) and the
        /// positions 0, 2, 3, 7, 9 and 36 all depend on that layout.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBOrderItemList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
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
        /// Reads WithAddress from the SalesInvoiceList section. "T" selects With Address, "F"
        /// selects Without Address, and any other value leaves both radio buttons as they are. The
        /// choice later becomes the address flag passed to the report inserts and report
        /// parameters.
        /// </summary>
        public void With_Address_CheckBox()
        {
            try
            {
                string strWithAddress = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "WithAddress", "");

                if (strWithAddress.ToString() == "T")
                {
                    OptWithAddress.Checked = true;
                    optWithoutAdd.Checked = false;
                }
                else if (strWithAddress.ToString() == "F")
                {
                    OptWithAddress.Checked = false;
                    optWithoutAdd.Checked = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies fixed widths, visibility and white/pink alternating colours to the first five
        /// columns. It needs at least five columns; otherwise the index throws and the catch
        /// reports it.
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
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }

            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks one order, checks that it may be edited and opens it in frmNewOrderDress in Edit
        /// mode. The order comes from the single checked row when CurrentRowFlag is "T", otherwise
        /// from the current row. The totals row at the bottom is refused in both cases.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int recs = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref recs, ref GvId);
                    // With zero or several checked rows, every check mark is cleared and focus
                    // returns to the current row's check cell so the user can pick again.
                    // Get_Selected_Invoices stops counting at 2, so three checked rows also land
                    // here.
                    if (recs > 1 || recs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                    {
                        return;
                    }

                   // The last row is the totals row appended by FillGV, so selecting it returns
                   // without any action.
                   if(dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 holds the order id used to open the record. Column 3 holds the
                        // number shown in messages and the log.
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString()); 
                    }
                    else
                    {
                        return;
                    }
                   
                }
                // Only rows whose state (om_cleared, as the server's rows name it) is "I" may be edited.
                string cleared = dataGridView1["om_cleared", intRow].Value.ToString();

                if (cleared != "I")
                {
                    MessageBox.Show("Sorry... This Record Can Not Be Edited", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                string invno = dataGridView1[3, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invno);
               

                // The form is shown before Fill_ControlsWithData loads the order. GvId stays set,
                // so when this list is activated again, Activated clears it and skips the reload.
                frmNewOrderDress objInvoice = new frmNewOrderDress();
                objInvoice.SaveFlag = "Edit";
                objInvoice.Flag = "N";
                objInvoice.ItemId = Convert.ToInt64(GvId.ToString());
                objInvoice.EditId = GvId;
                objInvoice.MdiParent = this.MdiParent;
                objInvoice.Show();
                objInvoice.Fill_ControlsWithData(GvId);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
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
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads all orders as JSON from the orders endpoint under WebURL and deserializes them to
        /// OrdersModels. It then appends one totals row, binds the list to the grid and colours the
        /// rows.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                string url = Program.oGlobal.WebURL + "ABM6/PHP/v0/orders.php";
                string resultdata = Program.ObjAccountDL.webGetMethod(url);

                JavaScriptSerializer jss = new JavaScriptSerializer();
                List<SyncModels.OrdersModels> pro = (jss.Deserialize<List<SyncModels.OrdersModels>>(resultdata));
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                // The totals row is a new model holding only the sums of five quantity and amount
                // fields; every other field keeps its default. For rows with om_orderamt 500 and
                // 250, the totals row shows 750. With no orders the sums are 0, so the grid still
                // has this one row.
                SyncModels.OrdersModels ordata = new SyncModels.OrdersModels();
                ordata.om_orderamt = pro.Sum(x => x.om_orderamt);
                ordata.om_refqty = pro.Sum(x => x.om_refqty);
                ordata.om_pendingqty = pro.Sum(x => x.om_pendingqty);
                ordata.om_totalqty = pro.Sum(x => x.om_totalqty);
                ordata.om_noofitems = pro.Sum(x => x.om_noofitems);

                // Added last, so it becomes the grid's final row. Loops elsewhere stop at
                // Rows.Count - 1 to leave it out.
                pro.Add(ordata);
                dataGridView1.DataSource = pro;

                // Colouring runs after binding because it reads the bound cells by column name.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Colours every order row by its quantities and gives the final totals row the
        /// program-wide last-row colours.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    double pendingqty = 0;
                    double refqty = 0;
                    // A null or empty cell counts as 0; the same rule applies to om_refqty below.
                    if (dataGridView1["om_pendingqty", i].Value != null && dataGridView1["om_pendingqty", i].Value.ToString() != "")
                    {
                        pendingqty = Convert.ToDouble(dataGridView1["om_pendingqty", i].Value.ToString());
                    }
                    else
                    { pendingqty = 0; }

                    if (dataGridView1["om_refqty", i].Value != null && dataGridView1["om_refqty", i].Value.ToString() != "")
                    {
                        refqty = Convert.ToDouble(dataGridView1["om_refqty", i].Value.ToString());
                    }
                    else
                    { refqty = 0; }


                    // The checks run in order. A pending quantity of 0 or less gives light green,
                    // whatever om_refqty holds. Otherwise any positive om_refqty gives light blue,
                    // and anything else gives light pink. Pending 5 with ref 2 is blue, pending 5
                    // with ref 0 is pink, and pending 0 with ref 3 is green.
                    if (pendingqty <= 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                    }
                    else if (refqty > 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                }
                dataGridView1.Focus();
                // The final row is the totals row. It takes its colours from Program settings
                // instead of the quantity rules.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {

            }
        }

        public void DELETE_Function()
        {
            try
            {
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks one order the same way as Edit, applies the status rule on om_refqty and
        /// om_cleared, asks for confirmation and runs DELETE_Function on Yes. Once the prompt is
        /// answered, GvId is cleared either way, so the next activation does a full reload.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int recs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref recs, ref GvId);

                    if (recs > 1 || recs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                    {
                        return;
                    }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }

                }
                // The status check applies only when the invoiced quantity is not "0". A row with
                // nothing invoiced skips straight to the confirmation.
                if (dataGridView1["om_refqty", intRow].Value.ToString() != "0")
                {
                    string strClear = dataGridView1["om_cleared", intRow].Value.ToString();

                    if (strClear != "I")
                    {
                        LogMessage = "Sorry... This Record Can Not Be Deleted";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }
                // Column 3 supplies the number shown in the prompt.
                string invno = dataGridView1[3, intRow].Value.ToString();
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + invno + " Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                GvId = 0;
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
        /// Sends the request to the handler matching the report chosen in cmbPrintList, then clears
        /// Select All and every check mark. button1_Click has the same dispatch plus the "Order
        /// New" choice.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;

                if (cmbPrintList.Text == "Order")
                {
                    Read_InvoiceData_ToPrintNew("Order");
                }
                else if (cmbPrintList.Text == "Order Status")
                {
                    // Both status choices go to btnOrderPrintnew_Click, which reads cmbPrintList
                    // again to choose the report file.
                    btnOrderPrintnew_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Order Status-OrderWise")
                {
                    btnOrderPrintnew_Click(sender, e);
                }
                else if (cmbPrintList.Text == "OrderList")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Item Summary")
                {
                    btnPrintitemsummory_Click(sender, e);
                }

                // Clearing runs after the report handler, so the handler has already read the
                // marks. The loop includes the totals row, whose cell is set to 0 as well.
                int NoofRecords = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < NoofRecords; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Collects the ids of checked rows, clears the report table and prints or previews a
        /// report named after PrintFlag: Challan, Transport, InvoiceList or Packing Slip. Nothing
        /// is printed when no row is checked.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int NoofRecords = dataGridView1.Rows.Count;
                string Strprintname = "";
                string strprintnamecopy = "";
                List<long> lstSelectInvoices = new List<long>();
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                // CurrentRow must be set. A grid with no current row throws here, and the catch
                // reports it.
                intRow = currentRow.Index;

                for (int i = 0; i < NoofRecords; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        lstSelectInvoices.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                    else
                    {
                        GvId = Convert.ToInt64(dataGridView1[2, currentRow.Index].Value.ToString());
                    }
                }

                int Count = lstSelectInvoices.Count;

                int n = ObjOrderDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                Strprintname = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                Originaldup = "Original";

                if (Count == 0)
                {
                    MessageBox.Show("Please Select Any Order To print ");
                    return;
                }

                rptViewerCustomer printfrm;
                string[] item;

                if (Count != 0)
                {
                    printfrm = new rptViewerCustomer();

                    // Challan and Packing Slip share ChallanNew.rpt.
                    if (PrintFlag == "Challan")
                    {
                        printfrm.ReportName = "ChallanNew.rpt";
                        strprintnamecopy = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        printfrm.ReportName = "Transport.rpt";
                        strprintnamecopy = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        printfrm.ReportName = "InvoiceList.rpt";
                        strprintnamecopy = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        printfrm.ReportName = "ChallanNew.rpt";
                        strprintnamecopy = "ChallanNew.rpt";
                    }
                    else
                    {
                        printfrm.ReportName = strprintnamecopy.ToString();
                    }

                    printfrm.ReportPath = Program.oGlobal.RptPath;

                    // The viewer takes three parameters. The first is the machine id, written into
                    // both the direct-print array and the viewer's own item array.
                    printfrm.ParameterFieldCount = 3;
                    item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    // With preview unchecked, the report goes straight to the printer through the
                    // static MyDirect_PrintToPrinter; with it checked, the viewer form opens.
                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strprintnamecopy, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        printfrm.item[0] = Program.oGlobal.MacId.ToString();
                        printfrm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the order ids of all checked rows joined by commas and reports their count
        /// through intSelRecs. Checked rows with ids 15 and 22 give "15,22" and 2: the loop builds
        /// "15,22," and the trailing comma is cut. No checked rows give "" and 0, and an exception
        /// gives null after the message. Unlike the two-argument overload, it scans every row
        /// including the last, which CellEnter and Select All keep unchecked.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int recs = dataGridView1.Rows.Count;
                string SelStrInvoices = "";
                intSelRecs = 0;

                for (int i = 0; i < recs ; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long SelInvId = 0;
                        SelInvId = long.Parse(dataGridView1[2, i].Value.ToString());
                        SelStrInvoices = SelStrInvoices + SelInvId.ToString() + ",";
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs > 0)
                {
                    SelStrInvoices = SelStrInvoices.Substring(0, SelStrInvoices.Length - 1);
                }
                else
                {
                    SelStrInvoices = "";
                }

                return SelStrInvoices;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Reloads only after setup has finished.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The first entry, "User" with value 0, is the placeholder that Fill_InviceGridView maps
        /// to UserId 0. Users from Program.lstUser follow, each with its id.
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
                // Selecting by text picks the placeholder, which is always present.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Switching between Customer and Agent clears the picked account, so an id from one group
        /// is not sent as the other.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Prepares the account picker just before it opens. It places the picker relative to
        /// gbWork, fixes its size and list section, and points it at the customer or agent group
        /// according to cmbFilter. Any other combo text leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 450;
                alstFilter.Y_Axis = gbWork.Location.Y + 90;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an account reloads the grid once setup is done.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {
        }
        private void alstFilter_Load(object sender, EventArgs e)
        {
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {

        }

        private void amPeriod_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets the check cell of every row except the last to 1 or 0 to match the box. The last
        /// row is the totals row and is never marked.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int nCount = dataGridView1.Rows.Count;

                    for (int i = 0; i < (nCount - 1); i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }

                }
                else if (chkSelectAll.Checked == false)
                {
                    int nCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < (nCount - 1); i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the account picker moves focus to the next control.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in the transport box opens the keyword picker for group 12 instead of typing. A
        /// letter key (codes 65 to 90, A to Z) becomes the picker's starting text, so pressing T
        /// starts at "T", and Enter is flagged for the picker. The chosen text replaces the box,
        /// which fires txtTransport_TextChanged and reloads the grid; then Tab moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                string strSearchText = txtTransport.Text.ToString();
                AmisysItem SelItem;
                frmList objList = new frmList();
                objList.strKeyCode = "Transport";
                objList.intKeyNo = 12;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeywords = new List<ABM6_Item.Keyword>();
                lstKeywords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstAmisysItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeywords.Count; i++)
                {
                    // Each keyword becomes an AmisysItem with its value as the text and its group
                    // number as the value.
                    lstAmisysItems.Add(new AmisysItem(lstKeywords[i].KeyValue__Z_KeyValue, lstKeywords[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = lstAmisysItems;
                objList.X_Axis = gbWork.Location.X + 440;
                objList.Y_Axis = gbWork.Location.Y - 3;
                objList.W_Width = 300;
                objList.H_Height = 350;
                if (e.KeyCode == Keys.Return) { objList.EnterKeyPressed = true; } else { objList.EnterKeyPressed = false; }
                objList.ShowDialog();
                SelItem = objList.SelItem;
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Hides order rows whose column 9 differs from the city box, using an exact,
        /// case-sensitive string match. An empty box shows every order row again. The totals row is
        /// never touched, because both loops stop before it.
        /// </summary>
        public void fillGVByCity()
        {
            try
            {
                string strCity = "";
                int nCount = dataGridView1.Rows.Count - 1;
                if (txtCity.Text != "")
                {
                    for (int i = 0; i < nCount; i++)
                    {
                        strCity = dataGridView1[9, i].Value.ToString();
                        if (strCity == txtCity.Text)
                        {
                            dataGridView1.Rows[i].Visible = true;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Visible = false;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < nCount; i++)
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter pressed anywhere on the form reloads the grid, because KeyPreview sends keys to
        /// the form before the focused control.
        /// </summary>
        private void frmListOrderBELLEVIOOnline_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the InvoiceList report through Read_InvoiceData_ToPrint, then clears every check
        /// mark and Select All.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int NoofRecords = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < NoofRecords; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Prints the OrderListNew report for the checked orders. It clears the report table,
        /// inserts rows for the comma-joined ids from Get_Selected_Invoices, then prints directly
        /// or previews according to the check box. At least one checked row is required.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int NoofRecords = dataGridView1.Rows.Count;
                string Strprintname = "";
                List<long> lstSelectInvoices = new List<long>();
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                // CurrentRow is read before the selection check. With no current row this throws
                // into the catch.
                intRow = currentRow.Index;

                string SelectedInvoicses = "";
                int intSelRecs = 0;
                SelectedInvoicses = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int n = ObjOrderDL.Delete_rpt_invoice(0);
                // The insert receives the ids as one string, such as "15,22".
                n = ObjOrderDL.Insert_Data_In_RptInvoice(SelectedInvoicses);

                rptViewerCustomer printfrm = new rptViewerCustomer();
                printfrm.ReportName = "OrderListNew.rpt";
                Strprintname = "OrderListNew.rpt";
             
                printfrm.ReportPath = Program.oGlobal.RptPath;

                printfrm.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(Strprintname, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {

                    printfrm.item[0] = Program.oGlobal.MacId.ToString();
                    printfrm.Show();

                }

                int NoofRecords1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < NoofRecords1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Uses the same selection and output steps as the order list print, with
        /// SalesRegister.rpt. The report table is cleared with Delete_rpt_invoice(0) before
        /// printing.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int NoofRecords = dataGridView1.Rows.Count;
                string Strprintname = "";
                string strprintnamecopy = "";
                string StrAccountAddressCode = "";
                List<long> lstSelectInvoices = new List<long>();
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;

                string SelectedInvoicses = "";
                int intSelRecs = 0;
                SelectedInvoicses = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int n = ObjOrderDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                Strprintname = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                Originaldup = "Original";

                rptViewerCustomer printfrm = new rptViewerCustomer();
                printfrm.ReportName = "SalesRegister.rpt";
                Strprintname = "SalesRegister.rpt";

                printfrm.ReportPath = Program.oGlobal.RptPath;

                printfrm.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(Strprintname, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {

                    printfrm.item[0] = Program.oGlobal.MacId.ToString();
                    printfrm.Show();

                }

                int NoofRecords1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < NoofRecords1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same reload guard as the other filter handlers.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the report table and always opens CustomerDueList.rpt in the viewer, whatever the
        /// preview box says.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {
                
                    long SelFilterId = 0;
                    int n = ObjOrderDL.Delete_rpt_invoice(0);

                    if (cmbFilter.Text == "Customer")
                    {
                        SelFilterId = alstFilter.SelId;
                    }
                    if (cmbFilter.Text == "Agent")
                    {
                        SelFilterId = alstFilter.SelId;
                    }

                    rptViewerCustomer printfrm = new rptViewerCustomer();
                    printfrm.ReportName = "CustomerDueList.rpt";
                    printfrm.ReportPath = Program.oGlobal.RptPath;
                    printfrm.ParameterFieldCount = 3;
                    printfrm.item[0] = Program.oGlobal.MacId.ToString();
                    printfrm.Show();
                }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any change to the city text reloads the grid once setup is done.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow as the transport box, using keyword group 2 and placed near the city
        /// box. Setting the text fires txtCity_TextChanged, which reloads when FilterFlag is "T",
        /// and Fill_InviceGridView is then called directly as well.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                AmisysItem SelItem;
                frmList objList = new frmList();
                objList.strKeyCode = "City";
                objList.intKeyNo = 2;
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeywords = new List<ABM6_Item.Keyword>();
                lstKeywords = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> lstAmisysItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeywords.Count; i++)
                {
                    lstAmisysItems.Add(new AmisysItem(lstKeywords[i].KeyValue__Z_KeyValue, lstKeywords[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = lstAmisysItems;
                objList.X_Axis = gbWork.Location.X + 65;
                objList.Y_Axis = gbWork.Location.Y - 3;
                objList.W_Width = 300;
                objList.H_Height = 350;
                objList.ShowDialog();
                SelItem = objList.SelItem;
                this.txtCity.Text = SelItem.Text;
                Fill_InviceGridView();
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds and prints the Order report, or the Challan, Transport or Packing Slip report,
        /// for the checked orders. It collects ids from every checked row except the totals row,
        /// clears the report table and fills it per order through
        /// InsertData_FromOrder_ToRptInvoice. It then prints or previews.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {

            try
            {

                int NoofRecords = dataGridView1.Rows.Count;
                string Strprintname = "";
                string strprintnamecopy = "";
                List<long> lstSelectInvoices = new List<long>();
                DataGridViewRow currentRow = new DataGridViewRow();


                for (int i = 0; i < NoofRecords-1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        lstSelectInvoices.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }

                int Count = lstSelectInvoices.Count;

                // Nothing is cleared or inserted when no order is checked.
                if (Count == 0)
                {
                    MessageBox.Show("Please Select Any Order To print ");
                    return;
                }
                int n = ObjOrderDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char opflag = 'T';
                
                // When InvTypeOption in OrderItemList is "T", an Order print asks for copy types
                // and report names in frmInvoiceMultiTypeNew, and choosing no type cancels the
                // print. When it is not "T", the field values from an earlier dialog are used.
                Strprintname = INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderItemList", "InvTypeOption", "");

                if (PrintFlag == "Order")
                {
                    if (Strprintname.ToString() == "T")
                    {
                        frmInvoiceMultiTypeNew objfrmInvTyp = new frmInvoiceMultiTypeNew();
                        objfrmInvTyp.SectionName = "OrderItemList";
                        objfrmInvTyp.ShowDialog();
                        itemType = objfrmInvTyp.item;
                        ReportNameInvoice = objfrmInvTyp.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < Count; i++)
                {
                    string Ordername = "";

                    long OrderId = long.Parse(lstSelectInvoices[i].ToString());

                    // The address flag is 'Y' with address and 'N' without. It stays 'T' when
                    // neither radio button is on, which happens when With_Address_CheckBox found a
                    // value other than T or F.
                    if (OptWithAddress.Checked)
                    {
                        opflag = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        opflag = 'N';
                    }

                    // For Order, each order is inserted once per chosen copy type, with that type
                    // as Originaldup: 3 orders and 2 types make 6 inserts. Other flags insert once
                    // per order as "Original".
                    if (PrintFlag == "Order")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {

                            Originaldup = itemType[j].ToString();

                            ObjOrderDL.InsertData_FromOrder_ToRptInvoice(OrderId, Originaldup, Ordername, PrintFlag, opflag);
                        }
                    }
                    else
                    {
                        ObjOrderDL.InsertData_FromOrder_ToRptInvoice(OrderId, Originaldup, Ordername, PrintFlag, opflag);
                    }
                }



                rptViewerCustomer printfrm = new rptViewerCustomer();
                string[] item;

                if (Count != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        printfrm.ReportName = "ChallanNew.rpt";
                        Strprintname = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        printfrm.ReportName = "Transport.rpt";
                        Strprintname = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        printfrm.ReportName = "ChallanNew.rpt";
                        Strprintname = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Order prints use the first report name from the type dialog, with ".rpt"
                        // added.
                        printfrm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        Strprintname = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    printfrm.ReportPath = Program.oGlobal.RptPath;

                    printfrm.ParameterFieldCount = 3;
                    item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (!chkPrintPreview.Checked)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(Strprintname, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        printfrm.item[0] = Program.oGlobal.MacId.ToString();
                        printfrm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Filters typed characters in an amount box. Digits (codes 48 to 57) and backspace (8)
        /// always pass, and a dot (46) passes only while the text has none yet. Typing "." into
        /// "12.5" is rejected, while typing it into "12" gives "12.". Setting Handled to true drops
        /// the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Typing in the transport box, or a picker choice, reloads the grid once setup is done.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checks the checked orders before opening a new challan form. Any order whose column 36
        /// is "T" stops with a message, and all must share the customer id in column 7 of the first
        /// checked row. With rows for customers 12, 12 and 15 checked, the third row stops the
        /// action. At least one checked row is required, and the form opens in New mode.
        /// </summary>
        private void btndirectInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                // Returns when the current row's id cell is empty.
                if (dataGridView1[2, currentRow.Index].Value == null)
                {
                    return;
                }
                int recs = 0;
                strInvoicesList = Get_Selected_Invoices(ref recs);
                int NoofRecords = dataGridView1.Rows.Count;
                int ii = 0;
                long CustoId = 0;
                for (int i = 0; i < NoofRecords; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        string strinvoice = dataGridView1[36, i].Value.ToString();
                        if (strinvoice == "T")
                        {
                            MessageBox.Show("sorry... This Is Already Clear", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        if (ii == 0)
                        {
                            CustoId = Convert.ToInt64(dataGridView1[7, i].Value.ToString());
                        }
                        if (CustoId != Convert.ToInt64(dataGridView1[7, i].Value.ToString()))
                        {
                            MessageBox.Show("Select Same Cutomer", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        ii++;
                    }
                }
                if (recs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                frmNewChallanMat objinvoice = new frmNewChallanMat();

                objinvoice.SaveFlag = "New";
                objinvoice.Flag = "N";
                objinvoice.MdiParent = this.MdiParent;
                objinvoice.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the report table with order-status rows for the checked, visible orders and opens
        /// the status report in the viewer. The print flag is "T" for Complete Qty, "F" for Pending
        /// Qty and "A" otherwise.
        /// </summary>
        private void btnOrderPrintnew_Click(object sender, EventArgs e)
        {
            try
            {
                int NoofRecords = dataGridView1.Rows.Count;
                string Strprintname = "";
                string strprintnamecopy = "";
                int intRow1 = 0;
                int j = 0;

                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                string pflag = "A";

                if (comboBox1.Text == "Complete Qty")
                {
                    pflag = "T";
                }
                if (comboBox1.Text == "Pending Qty")
                {
                    pflag = "F";
                }

                int n = ObjOrderDL.Delete_rpt_invoice(0);
                int NoofRecords1 = dataGridView1.Rows.Count;
                List<long> lstSelectInvoices = new List<long>();

                for (int i = 0; i < NoofRecords1 -1 ; i++)
                {

                    // Rows hidden by the city filter are skipped even when checked, and the loop
                    // bound excludes the totals row.
                    if (dataGridView1.Rows[i].Visible)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            lstSelectInvoices.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                        }
                        else
                        { }
                    }


                }
                char opflag = 'T';
                if (OptWithAddress.Checked)
                {
                    opflag = 'Y';
                }
                else if (optWithoutAdd.Checked)
                {
                    opflag = 'N';
                }

                int Count = lstSelectInvoices.Count;

                // With no qualifying row, a message is shown, focus returns to the grid and no
                // report opens.
                if (Count > 0)
                {
                    for (int i = 0; i < Count; i++)
                    {

                        long InvoiceId = long.Parse(lstSelectInvoices[i].ToString());

                        // Each order's rows come from the status insert, given its id, the
                        // quantity flag and the address flag.
                        j = ObjOrderDL.InsertDataInTo_RPTInvoiceForOrderStatusQuadalio(InvoiceId, pflag, opflag);

                    }
                }
                else
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }

                string sbformula1 = "";

                // The report file follows cmbPrintList. Order Status uses SalesOrderStatus.rpt, or
                // SalesOrderStatusCust.Rpt when filtering by Customer with an account picked; the
                // OrderWise choice has its own file. This report always opens in the viewer,
                // whatever the preview box says.
                if (cmbPrintList.Text == "Order Status")
                {
                    sbformula1 = "SalesOrderStatus.rpt";
                                      
                    if (cmbFilter.Text == "Customer")
                    {
                        if (alstFilter.SelId != 0)
                        {
                            sbformula1 = "SalesOrderStatusCust.Rpt";
                        }

                    }
                }
                else if (cmbPrintList.Text == "Order Status-OrderWise")
                {
                    sbformula1 = "SalesOrderStatusOrderWise.rpt";
                }

                rptViewerCustomer printfrm = new rptViewerCustomer();
                printfrm.ReportName = sbformula1.ToString();
                printfrm.ReportPath = Program.oGlobal.RptPath;
                printfrm.ParameterFieldCount = 3;
                printfrm.item[0] = Program.oGlobal.MacId.ToString();
                printfrm.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the item summary for the checked orders. It clears the report table, inserts rows
        /// with the comma-joined ids and a "Y"/"N" address flag, then prints or previews
        /// invoiceListitemsummory.rpt.
        /// </summary>
        private void btnPrintitemsummory_Click(object sender, EventArgs e)
        {
            try
            {
                int NoofRecords = dataGridView1.Rows.Count;
                string Strprintname = "";
                string strprintnamecopy = "";
                string StrAccountAddressCode = "";
                List<long> lstSelectInvoices = new List<long>();
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                intRow = currentRow.Index;

                string SelectedInvoicses = "";
                int intSelRecs = 0;
                SelectedInvoicses = Get_Selected_Invoices(ref intSelRecs);
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int n = ObjOrderDL.Delete_rpt_invoice(0);

                string strwithaddress = "Y";

                // Anything but With Address, including neither option being on, gives "N".
                if (!OptWithAddress.Checked)
                {
                    strwithaddress = "N";
                }

                n = ObjOrderDL.Insert_Data_In_RptInvoiceForitemsummory(SelectedInvoicses, strwithaddress);

                rptViewerCustomer printfrm = new rptViewerCustomer();
                printfrm.ReportName = "invoiceListitemsummory.rpt";
                Strprintname = "invoiceListitemsummory.rpt";

                printfrm.ReportPath = Program.oGlobal.RptPath;
                printfrm.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(Strprintname, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    printfrm.item[0] = Program.oGlobal.MacId.ToString();
                    printfrm.Show();
                }

                int NoofRecords1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < NoofRecords1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same single-order selection as Edit, without the status check, and opens
        /// frmNewOrderDress in View mode. GvId stays set, so returning to this list skips the
        /// reload.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                int rcount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref rcount, ref GvId);

                    if (rcount > 1 || rcount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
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
                    {
                        return;
                    }

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                frmNewOrderDress objInvoice = new frmNewOrderDress();
                objInvoice.SaveFlag = "View";
                objInvoice.Flag = "N";
                objInvoice.ItemId = Convert.ToInt64(GvId.ToString());

                objInvoice.MdiParent = this.MdiParent;
                objInvoice.Show();
                objInvoice.Fill_ControlsWithData(GvId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A new quantity-status choice reloads the grid once setup is done.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A new user choice reloads the grid once setup is done.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the footer Print button and the context menu's Print. It dispatches on the
        /// cmbPrintList text, then clears Select All and all check marks. "Order New" goes to
        /// Print_Order and "Order" goes to Read_InvoiceData_ToPrintNew.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {

                if (cmbPrintList.Text == "Order")
                {
                    Read_InvoiceData_ToPrintNew("Order");
                }
                else if (cmbPrintList.Text == "Order New")
                {
                    Print_Order();
                }
                else if (cmbPrintList.Text == "Order Status")
                {
                    btnOrderPrintnew_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Order Status-OrderWise")
                {
                    btnOrderPrintnew_Click(sender, e);
                }
                else if (cmbPrintList.Text == "OrderList")
                {
                    btnInvoiceList1_Click(sender, e);
                }
                else if (cmbPrintList.Text == "Item Summary")
                {
                    btnPrintitemsummory_Click(sender, e);
                }

                int NoofRecords = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < NoofRecords; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked orders through rptViewer, passing the order ids and the chosen
        /// copy-type ids straight to the viewer instead of filling the report table. With no
        /// checked row it warns and returns; with no type chosen in the dialog it returns without a
        /// message.
        /// </summary>
        public void Print_Order()
        {

            int NoofRecords = dataGridView1.Rows.Count - 1;
            int i = 0;
            // The id array is sized to the order rows, not to the checked ones. Checked ids fill
            // it from the front and the rest stay 0. With 10 order rows and rows 2 and 5 checked,
            // it holds those two ids followed by eight zeros.
            long[] Invoiceid = new long[NoofRecords];

            List<long> lstSelectInvoices = new List<long>();
            for (int j = 0; j < NoofRecords; j++)
            {
                long RecnoFrom = 0;
                if (Convert.ToBoolean(dataGridView1[0, j].Value))
                {
                    RecnoFrom = long.Parse(dataGridView1[2, j].Value.ToString());
                    Invoiceid[i] = RecnoFrom;
                    i++;
                }

            }
            if(i== 0)
            {               
                  MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  return; 
            }
            string Strprintname = INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderItemList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew objfrmInvTyp = new frmInvoiceMultiTypeNew();
            objfrmInvTyp.SectionName = "OrderItemList";
            objfrmInvTyp.ShowDialog();
            itemType = objfrmInvTyp.item;
            ReportNameInvoice = objfrmInvTyp.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            int itemList = itemType.Length;
            long[] itemType1 = new long[itemList];

            // The type ids from the dialog replace the array just allocated.
            itemType1 = objfrmInvTyp.itemid;

            // HeaderVisible parameter: "Y" with address, otherwise "N".
            string opflag = "N";
            if (OptWithAddress.Checked)
            {
                opflag = "Y" ;
            }
            else if (optWithoutAdd.Checked)
            {
                opflag = "N";
            }


            rptViewer printfrm = new rptViewer();
            printfrm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
            string repname = ReportNameInvoice[0].ToString() + ".rpt";

            // repname is the second report name when there is one, else the first. When it equals
            // the first, one viewer gets all the type ids. Otherwise the first report gets only
            // the first type id and the second report gets the rest. For names A and B with type
            // ids 4, 7 and 9, viewer A gets [4] and viewer B gets [7, 9].
            if (ReportNameInvoice.Length > 1)
            {
                repname = ReportNameInvoice[1].ToString() + ".rpt";
            }

            if (repname == printfrm.ReportName)
            {
                printfrm.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    // An unchecked preview box makes the viewer print directly.
                    printfrm.DirectPrint = "T";
                }
                // DMFactor comes from MaxCounter1, default "20", and is passed as text. FooterName
                // is the company name.
                string MxCntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderItemList", "MaxCounter1", "20");
                List<AmisysItem> plist = new List<AmisysItem>();
                plist.Add(new AmisysItem("HeaderVisible", 0, opflag.ToString(), 0));
                plist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                plist.Add(new AmisysItem("DMFactor", 0, MxCntr.ToString(), 0));
                printfrm.ParameterList = plist;
                printfrm.intid = Invoiceid;
                printfrm.Rptid = itemType1;
                printfrm.Show();
            }
            else
            {
                printfrm.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    printfrm.DirectPrint = "T";
                }
                string MxCntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderItemList", "MaxCounter1", "20");
                List<AmisysItem> plist = new List<AmisysItem>();
                plist.Add(new AmisysItem("HeaderVisible", 0, opflag.ToString(), 0));
                plist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                plist.Add(new AmisysItem("DMFactor", 0, MxCntr.ToString(), 0));
                printfrm.ParameterList = plist;
                printfrm.intid = Invoiceid;
                long[] itemType2 = new long[1];
                itemType2[0] = itemType1[0];
                printfrm.Rptid = itemType2;
                printfrm.Show();

                printfrm = new rptViewer();
                printfrm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                printfrm.ReportPath = Program.oGlobal.RptPath;

                if (!chkPrintPreview.Checked)
                {
                    printfrm.DirectPrint = "T";
                }
                 MxCntr = INIAccess.INIRead(Program.oGlobal.CompanyIni, "OrderItemList", "MaxCounter1", "20");
                 plist = new List<AmisysItem>();
                plist.Add(new AmisysItem("HeaderVisible", 0, opflag.ToString(), 0));
                plist.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                plist.Add(new AmisysItem("DMFactor", 0, MxCntr.ToString(), 0));
                printfrm.ParameterList = plist;
                printfrm.intid = Invoiceid;
                long[] itemType3 = new long[itemList - 1];
                for (int k = 0; k < itemList - 1; k++)
                {
                    itemType3[k] = itemType1[k + 1];
                }
                printfrm.Rptid = itemType3;
                printfrm.Show();
            }
        }


        /// <summary>
        /// Resets the global selected customer, item, supplier and agent ids and puts a new
        /// instance into Program.frmZOrderSalesList. A form shown with Show is disposed when closed
        /// and cannot be shown again.
        /// </summary>
        private void frmListOrderBELLEVIOOnline_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZOrderSalesList = new frmListOrderBELLEVIOOnline();
        }

        /// <summary>
        /// Counts checked rows, stopping once it finds a second, so intSelRecs ends at 0, 1 or 2.
        /// Each hit writes its id to intID and its index to intRow, so on exactly one hit they name
        /// that row. The totals row is excluded. With no hit, intID keeps its earlier value, so
        /// callers check the count first.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int recs = dataGridView1.Rows.Count;

                intSelRecs = 0;

                for (int i = 0; i < recs - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the check column of an order row has focus, so a
        /// click can tick that box. Every other cell, including the totals row's box, stays
        /// read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rocount = e.RowIndex;
            if (e.ColumnIndex == 0 && rocount != dataGridView1.Rows.Count-1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        /// Opens the invoice form for exactly one checked order. Any checked order whose om_cleared
        /// is "T" stops with a warning; an empty or null value counts as "F". The count must then
        /// be 1. The single id string, such as "15", parses to OrderId, and the form is shown
        /// before Fill_DirectData_FromOrder loads the order's data.
        /// </summary>
        private void btnGenerateInvoice_Click(object sender, EventArgs e)
        {
            int recs = 0;
            strInvoicesList = Get_Selected_Invoices(ref recs);

            int rows = dataGridView1.Rows.Count, i, j = 0;

            for (i = 0; i < rows; i++)
            {
                
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    string Cleared = "F";

                    if (dataGridView1["om_cleared", i].Value != null && dataGridView1["om_cleared", i].Value.ToString() != "")
                    {
                        Cleared = dataGridView1["om_cleared", i].Value.ToString();
                    }

                    if (Cleared == "T")
                    {
                        LogMessage = "Sorry... This Is Already Cleared";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }

                    j = j + 1;
                }
            }

            if (recs != 1)
            {
                MessageBox.Show("Please Select one Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            
            frmGInvoiceBELLEVIOOnlineNew objinvoice = new frmGInvoiceBELLEVIOOnlineNew();

            objinvoice.SaveFlag = "New";
            objinvoice.Flag = "N";
            objinvoice.OrderId = long.Parse(strInvoicesList);
            objinvoice.DirectFlag = "T";
            objinvoice.MdiParent = this.MdiParent;
            objinvoice.Show();
            objinvoice.Fill_DirectData_FromOrder();
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }
    }
}
