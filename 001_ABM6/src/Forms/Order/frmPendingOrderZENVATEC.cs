/*
 * Lets the user pick a pending order and tick some of its lines, then hands both back through
 * public fields. On load, the caller's CustId, EditOrderId, EditITID and Type drive the order list
 * in the upper grid, whose last row holds totals. Double-clicking an order loads its lines into
 * the lower grid and records that order in LoadedOrderId and LoadedOrderNo. Only the tick column
 * of the lower grid can be edited, and Select All ticks or clears every line. OK turns the ticked
 * lines into InvoiceTransaction objects in lsttransaction and sets SelectedOrderId and
 * SelectedOrderNo before closing; Cancel empties the list and zeroes SelectedOrderId.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using Weldano;
using ABM6_Invoice.Defination;
using IxveRix.DataLayer;

namespace ABM_6.Forms.Order
{
    public partial class frmPendingOrderZENVATEC : Form
    {
        #region   Field
        /// <summary>
        /// Every catch block builds this as "Err ~ form ~ method() : message Source : source", then
        /// shows it and writes it to the exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// One data-access instance serves both grids: FillGV reads the order list and
        /// FillGV_PendingOrder reads one order's lines.
        /// </summary>
        OrderDL ObjOrderDL = new OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Id of the order whose lines are shown in dataGridView2, or 0 when none is loaded. When
        /// ticked lines exist, btnOK_Click returns this id instead of the current row's order.
        /// </summary>
        private long LoadedOrderId = 0;
        /// <summary>
        /// Order number read together with LoadedOrderId. It is not reset when the lower grid is
        /// cleared, so btnOK_Click reads it only while LoadedOrderId is positive.
        /// </summary>
        private string LoadedOrderNo = "";

        /// <summary>
        /// CustId, EditOrderId, EditITID and Type must be set before the form loads, because the
        /// Load handler passes them to ReadOrderNo_ZENVATEC. SelectedOrderId is the result read
        /// after the form closes, and it is 0 after Cancel.
        /// </summary>
        public long CustId = 0, SuppId = 0, SelectedOrderId = 0, EditOrderId = 0, EditITID = 0;
        /// <summary>
        /// SelectedOrderNo is taken from column 3 of the order grid and is also set when an order's
        /// lines are loaded.
        /// </summary>
        public string SelectedOrderNo = "", Type = "";
        /// <summary>
        /// Save_transaction replaces this list on each OK and btnCancel_Click replaces it with an
        /// empty one, so callers read it after the form closes.
        /// </summary>
        public List<InvoiceTransaction> lsttransaction = new List<InvoiceTransaction>();
        #endregion Field

        #region Constructor
        public frmPendingOrderZENVATEC()
        {
            InitializeComponent();
        }
        #endregion Constructor

        #region Methods
        /// <summary>
        /// Rebuilds both grids' columns from named layouts. Every cell index used elsewhere in this
        /// form, up to 37 in the lines grid, depends on those layouts, so this must run before
        /// FillGV or FillGV_PendingOrder.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("PendingSalesOrderList", ref dataGridView1);

                dataGridView2.Rows.Clear();
                dataGridView2.Columns.Clear();
                dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("PendingSalesOrderTransactionList", ref dataGridView2);

                // This keeps a new-row slot at the end of the lines grid. FillGV_PendingOrder
                // colours that row, CellEnter locks it, and every loop over the lines skips it by
                // stopping at Rows.Count - 1.
                dataGridView2.AllowUserToAddRows = true;
                dataGridView2.AutoGenerateColumns = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Methods

        #region Events
        /// <summary>
        /// The order of steps matters: AddColumn must create the columns before FillGV writes cells
        /// by index.
        /// </summary>
        private void frmPendingOrderZENVATEC_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                // This runs before AddColumn, while the lines grid has no columns or rows, so even
                // if it fires the change handler no cells are written.
                chkSelectAll.Checked = false;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                AddColumn();
                FillGV();
                // With btnCancel's DialogResult of Cancel, pressing Escape goes through
                // btnCancel_Click and clears the results.
                CancelButton = btnCancel;
                btnOK.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens unless a cell is current. The last row is the totals row written
                // by FillGV, so pressing OK there leaves the form open.
                if (dataGridView1.CurrentCell != null)
                {
                    if (dataGridView1.CurrentRow.Index != dataGridView1.Rows.Count - 1)
                    {
                        // Column 1 holds the IM_Id as text and column 3 the order number, as
                        // written by FillGV.
                        SelectedOrderId = long.Parse(dataGridView1[1, dataGridView1.CurrentRow.Index].Value.ToString());
                        SelectedOrderNo = dataGridView1[3, dataGridView1.CurrentRow.Index].Value.ToString();
                        // Save_transaction catches its own errors. After a bad cell the form still
                        // closes, and lsttransaction holds only the lines added before that row.
                        Save_transaction();
                        // Ticked lines belong to the order last opened by double-click, which may
                        // not be the row now current; the order handed back is then that one.
                        if (LoadedOrderId > 0 && lsttransaction.Count > 0)
                        {
                            SelectedOrderId = LoadedOrderId;
                            SelectedOrderNo = LoadedOrderNo;
                        }
                        Close();
                    }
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
        /// Builds a fresh lsttransaction from the ticked rows of the lines grid, reading cells by
        /// the indices FillGV_PendingOrder wrote. The final row is the new-row slot and is skipped.
        /// A non-numeric value in a parsed column throws and ends the scan at that row.
        /// </summary>
        public void Save_transaction()
        {
            try
            {
                lsttransaction = new List<InvoiceTransaction>();
                for (int i = 0; i < dataGridView2.Rows.Count - 1; i++)
                {
                    // The tick cell may hold false from loading, true from a click, or 1 or 0 from
                    // Select All. Convert.ToBoolean maps 1 to true, and 0 or null to false.
                    if (Convert.ToBoolean(dataGridView2[0, i].Value) == true)
                    {
                        InvoiceTransaction obj = new InvoiceTransaction();
                        // GroupNo and ItemId are parsed without a blank check, so an empty group
                        // or item id throws a FormatException.
                        obj.GroupNo = Convert.ToInt32(dataGridView2[2, i].Value.ToString());
                        obj.GrpName = dataGridView2[3, i].Value.ToString();
                        obj.ItemId__IT_ItemId = Convert.ToInt32(dataGridView2[4, i].Value.ToString());
                        obj.ItemName = dataGridView2[5, i].Value.ToString();
                        if (dataGridView2[37, i].Value != null)
                        {
                            obj.Extra4__IT_Extra4 = dataGridView2[37, i].Value.ToString();
                        }
                        // A blank or null id is skipped, so the field keeps the new object's
                        // default.
                        if (dataGridView2[7, i].Value != null && dataGridView2[7, i].Value.ToString() != "")
                        {
                            obj.ItemId1__IT_ItemId1 = int.Parse(dataGridView2[7, i].Value.ToString());                            
                        }
                        if (dataGridView2[6, i].Value != null && dataGridView2[6, i].Value.ToString() != "")
                        { obj.Id__IT_Id = long.Parse(dataGridView2[6, i].Value.ToString());
                        // Each ticked row with an IT_Id overwrites SelectedOrderId, so the last
                        // such row wins. btnOK_Click then replaces the value with LoadedOrderId
                        // when an order was loaded.
                        SelectedOrderId = obj.Id__IT_Id;
                        }                        
                        if (dataGridView2[8, i].Value != null && dataGridView2[8, i].Value.ToString() != "")
                            obj.SrNo__IT_SrNo = int.Parse(dataGridView2[8, i].Value.ToString());

                        // Size quantities arrive as strings from ReadTransactionForZENVATEC, and a
                        // blank or whitespace cell is skipped, so that size keeps the default
                        // value of the new InvoiceTransaction.
                        if (dataGridView2[10, i].Value != null && dataGridView2[10, i].Value.ToString().Trim() != "")
                            obj.XS__IT_XS = double.Parse(dataGridView2[10, i].Value.ToString());

                        if (dataGridView2[11, i].Value != null && dataGridView2[11, i].Value.ToString().Trim() != "")
                            obj.S__IT_S = double.Parse(dataGridView2[11, i].Value.ToString());

                        if (dataGridView2[12, i].Value != null && dataGridView2[12, i].Value.ToString().Trim() != "")
                            obj.M__IT_M = double.Parse(dataGridView2[12, i].Value.ToString());

                        if (dataGridView2[13, i].Value != null && dataGridView2[13, i].Value.ToString().Trim() != "")
                            obj.L__IT_L = double.Parse(dataGridView2[13, i].Value.ToString());

                        if (dataGridView2[14, i].Value != null && dataGridView2[14, i].Value.ToString().Trim() != "")
                            obj.XL__IT_XL = double.Parse(dataGridView2[14, i].Value.ToString());

                        if (dataGridView2[15, i].Value != null && dataGridView2[15, i].Value.ToString().Trim() != "")
                            obj.TwoXL__IT_2XL = double.Parse(dataGridView2[15, i].Value.ToString());

                        if (dataGridView2[16, i].Value != null && dataGridView2[16, i].Value.ToString().Trim() != "")
                            obj.ThreeXL__IT_3XL = double.Parse(dataGridView2[16, i].Value.ToString());

                        if (dataGridView2[17, i].Value != null && dataGridView2[17, i].Value.ToString().Trim() != "")
                            obj.FourXL__IT_4XL = double.Parse(dataGridView2[17, i].Value.ToString());

                        if (dataGridView2[18, i].Value != null && dataGridView2[18, i].Value.ToString().Trim() != "")
                            obj.FiveXL__IT_5XL = double.Parse(dataGridView2[18, i].Value.ToString());

                        if (dataGridView2[19, i].Value != null && dataGridView2[19, i].Value.ToString().Trim() != "")
                            obj.SixXL__IT_6XL = double.Parse(dataGridView2[19, i].Value.ToString());

                        if (dataGridView2[20, i].Value != null && dataGridView2[20, i].Value.ToString().Trim() != "")
                            obj.SevenXL__IT_7XL = double.Parse(dataGridView2[20, i].Value.ToString());

                        if (dataGridView2[21, i].Value != null && dataGridView2[21, i].Value.ToString().Trim() != "")
                            obj.EightXL__IT_8XL = double.Parse(dataGridView2[21, i].Value.ToString());

                        if (dataGridView2[22, i].Value != null && dataGridView2[22, i].Value.ToString().Trim() != "")
                            obj.NineXL__IT_9XL = double.Parse(dataGridView2[22, i].Value.ToString());

                        if (dataGridView2[23, i].Value != null && dataGridView2[23, i].Value.ToString().Trim() != "")
                            obj.TenXL__IT_10XL = double.Parse(dataGridView2[23, i].Value.ToString());

                        // The colour ids and colour code are copied even when empty, because only
                        // null is checked.
                        if (dataGridView2[36, i].Value != null)
                            obj.ColorIds__IT_ColorIds = dataGridView2[36, i].Value.ToString();

                        if (dataGridView2[24, i].Value != null)
                            obj.Color__IT_Color = dataGridView2[24, i].Value.ToString();

                        // Cut, Pcs, InvQty and Pending are parsed with the current culture, like
                        // the size columns above.
                        if (dataGridView2[25, i].Value != null && dataGridView2[25, i].Value.ToString() != "")
                            obj.Cut__IT_Cut = Convert.ToDouble(dataGridView2[25, i].Value.ToString());

                        if (dataGridView2[26, i].Value != null && dataGridView2[26, i].Value.ToString() != "")
                            obj.Pcs__IT_Pcs = Convert.ToDouble(dataGridView2[26, i].Value.ToString());

                        if (dataGridView2[27, i].Value != null && dataGridView2[27, i].Value.ToString() != "")
                            obj.InvQty__IT_InvQty = Convert.ToDouble(dataGridView2[27, i].Value.ToString());
                        if (dataGridView2[28, i].Value != null && dataGridView2[28, i].Value.ToString() != "")
                            obj.Pending = Convert.ToDouble(dataGridView2[28, i].Value.ToString());

                        // A blank rate or subtotal is skipped, so it keeps the default value of the
                        // new InvoiceTransaction.
                        if (dataGridView2[34, i].Value != null && dataGridView2[34, i].Value.ToString().Trim() != "")
                            obj.Rate__IT_Rate = Convert.ToDouble(dataGridView2[34, i].Value.ToString());
                        // RateType has no null check. FillGV_PendingOrder writes column 31 for
                        // every row it loads, and only loaded rows can be ticked.
                        obj.RateType__IT_RateType = dataGridView2[31, i].Value.ToString();
                        if (dataGridView2[35, i].Value != null && dataGridView2[35, i].Value.ToString().Trim() != "")
                            obj.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView2[35, i].Value.ToString());
                        obj.Remark4__IT_Remark4 = "";
                        lsttransaction.Add(obj);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the order grid from ReadOrderNo_ZENVATEC and writes totals into the last row.
        /// Example: orders with Pcs 10 and InvQty 4, and with Pcs 6 and InvQty 6, show pending 6
        /// and 0; the totals row then shows 16, 10 and 6.
        /// </summary>
        public void FillGV()
        {
            try
            {
                dataGridView1.Rows.Clear();
                List<IxveRix.Defination.Order> lst = new List<IxveRix.Defination.Order>();
                // The filters come from the public fields the caller set before showing the form.
                lst = ObjOrderDL.ReadOrderNo_ZENVATEC(this.CustId, this.EditOrderId, EditITID, this.Type);
                double XsS = 0; double XsI = 0;
                for (int i = 0; i < lst.Count; i++)
                {
                    // Rows.Add appends before any new-row slot, so row i matches list item i.
                    dataGridView1.Rows.Add();

                    // Column 0 is a 1-based serial number. Column 1 keeps the order id as text for
                    // btnOK_Click and FillGV_PendingOrder to parse back.
                    dataGridView1[0, i].Value = i + 1;
                    dataGridView1[1, i].Value = lst[i].Id__IM_Id.ToString();
                    // Shown as prefix, hyphen and number; for example, prefix "SO" with number 12
                    // gives "SO-12".
                    dataGridView1[2, i].Value = lst[i].Prefix__IM_Prefix + "-" + lst[i].InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[3, i].Value = lst[i].OrderNo__IM_OrderNo.ToString();
                    dataGridView1[4, i].Value = lst[i].Date__IM_Date.ToShortDateString();
                    dataGridView1[5, i].Value = lst[i].OrderTrn.Pcs__IT_Pcs;
                    dataGridView1[6, i].Value = lst[i].OrderTrn.InvQty__IT_InvQty;
                    // Pending quantity is ordered pieces minus invoiced quantity.
                    dataGridView1[7, i].Value = lst[i].OrderTrn.Pcs__IT_Pcs - lst[i].OrderTrn.InvQty__IT_InvQty;
                    dataGridView1[8, i].Value = lst[i].OrderTrn.SrNo__IT_SrNo;
                    XsS = XsS + lst[i].OrderTrn.Pcs__IT_Pcs;
                    XsI = XsI + lst[i].OrderTrn.InvQty__IT_InvQty;
                }
                // The totals go into whatever row is last after the loop. btnOK_Click and
                // FillGV_PendingOrder both refuse to act on that row.
                int C = dataGridView1.Rows.Count;
                dataGridView1[3, C - 1].Value = "Total";
                dataGridView1[5, C - 1].Value = XsS.ToString();
                dataGridView1[6, C - 1].Value = XsI.ToString();
                dataGridView1[7, C - 1].Value = (XsS - XsI);

                // The totals row gets the shared last-row colours.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the results so the caller sees an empty list and SelectedOrderId 0.
        /// SelectedOrderNo is left as it was.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                lsttransaction = new List<InvoiceTransaction>();
                SelectedOrderId = 0;
                Close();                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPendingOrderZENVATEC_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // 27 is the Escape character. KeyPreview is on, so this runs whichever control has
                // focus.
                if (e.KeyChar == 27)
                {
                    CancelButton = btnCancel;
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
        /// Double-clicking an order row loads that order's lines into the lower grid.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                FillGV_PendingOrder();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current order's lines into the lower grid and records that order in
        /// LoadedOrderId and LoadedOrderNo. It has no try block of its own, so errors reach the
        /// caller's handler. Every tick starts as false, so ticks made on an earlier order are
        /// dropped.
        /// </summary>
        public void FillGV_PendingOrder()
        {
            DataGridViewRow dr = new DataGridViewRow();
            dr = dataGridView1.CurrentRow;
            int c = 0;
            // With no current row, or with the totals row current, the lines grid is emptied and
            // LoadedOrderId is reset to 0, so OK returns the current row's order.
            if (dr != null && dr.Index != dataGridView1.Rows.Count - 1) { c = dr.Index; }
            else { dataGridView2.Rows.Clear(); LoadedOrderId = 0; return; }

            long ID = Convert.ToInt64(dataGridView1[1, c].Value.ToString());
            string Orderno = dataGridView1[3, c].Value.ToString();
            // The order is recorded before reading, so an id with no lines still counts as loaded.
            LoadedOrderId = ID;
            LoadedOrderNo = Orderno;
            DataTable tbl = new DataTable();

            dataGridView2.Rows.Clear();

            // An id of zero or less skips the read and leaves an empty table, so only the new-row
            // slot remains.
            if (ID > 0)
            {
                // The lines come back through the ref table. The column names read below must
                // match what this query returns.
                ObjOrderDL.ReadTransactionForZENVATEC(ID, 0, 0, 0, ref tbl);
            }
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                dataGridView2.Rows.Add();
                dataGridView2[0, i].Value = false;

                dataGridView2[1, i].Value = i + 1;
                // Each cell index here must match the index Save_transaction reads back for the
                // same field.
                dataGridView2[2, i].Value = tbl.Rows[i]["GrpId"].ToString();
                dataGridView2[3, i].Value = tbl.Rows[i]["Grpname"].ToString();
                dataGridView2[4, i].Value = tbl.Rows[i]["IT_ItemId"].ToString();
                dataGridView2[5, i].Value = tbl.Rows[i]["ItemName"].ToString();
                dataGridView2[7, i].Value = tbl.Rows[i]["IT_ItemId1"].ToString();
                dataGridView2[6, i].Value = tbl.Rows[i]["IT_Id"].ToString();
                dataGridView2[8, i].Value = tbl.Rows[i]["IT_SrNo"].ToString();
                // This is set only when the order has at least one line.
                SelectedOrderNo = Orderno;
                // Columns 10 to 23 hold the invoiced quantity for each size from XS to 10XL as
                // strings. Save_transaction parses them back to doubles.
                dataGridView2[10, i].Value = tbl.Rows[i]["InvXS"].ToString();
                dataGridView2[11, i].Value = tbl.Rows[i]["InvS"].ToString();
                dataGridView2[12, i].Value = tbl.Rows[i]["InvM"].ToString();
                dataGridView2[13, i].Value = tbl.Rows[i]["InvL"].ToString();
                dataGridView2[14, i].Value = tbl.Rows[i]["InvXL"].ToString();
                dataGridView2[15, i].Value = tbl.Rows[i]["Inv2XL"].ToString();
                dataGridView2[16, i].Value = tbl.Rows[i]["Inv3XL"].ToString();
                dataGridView2[17, i].Value = tbl.Rows[i]["Inv4XL"].ToString();
                dataGridView2[18, i].Value = tbl.Rows[i]["Inv5XL"].ToString();
                dataGridView2[19, i].Value = tbl.Rows[i]["Inv6XL"].ToString();
                dataGridView2[20, i].Value = tbl.Rows[i]["Inv7XL"].ToString();
                dataGridView2[21, i].Value = tbl.Rows[i]["Inv8XL"].ToString();
                dataGridView2[22, i].Value = tbl.Rows[i]["Inv9XL"].ToString();
                dataGridView2[23, i].Value = tbl.Rows[i]["Inv10XL"].ToString();
                dataGridView2[24, i].Value = tbl.Rows[i]["ColorCode"].ToString();
                dataGridView2[25, i].Value = tbl.Rows[i]["IT_Cut"].ToString();
                dataGridView2[26, i].Value = tbl.Rows[i]["IT_Pcs"].ToString();
                dataGridView2[27, i].Value = tbl.Rows[i]["InvQty"].ToString();
                dataGridView2[28, i].Value = tbl.Rows[i]["Pending"].ToString();
                dataGridView2[31, i].Value = tbl.Rows[i]["IT_RateType"].ToString();
                dataGridView2[34, i].Value = tbl.Rows[i]["IT_Rate"].ToString();
                dataGridView2[35, i].Value = tbl.Rows[i]["IT_SubTotal"].ToString();
                dataGridView2[36, i].Value = tbl.Rows[i]["IT_ColorIds"].ToString();
                dataGridView2[37, i].Value = tbl.Rows[i]["IT_Extra4"].ToString();
            }
            // Moving the current cell to the last row and back to row 0 makes CellEnter run for
            // cell 0,0 even if it was already current, so the tick column becomes editable. The
            // last row then gets the last-row colours.
            dataGridView2.CurrentCell = dataGridView2[0, dataGridView2.Rows.Count - 1];
            dataGridView2.CurrentCell = dataGridView2[0, 0];
            dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
            dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
        }

        private void dataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // ReadOnly applies to the whole grid and is reset on every cell entry. The last row is
            // locked, the tick column of other rows is editable, and every other cell is locked.
            // Example: with five rows, entering row 2 column 0 unlocks the grid, and entering
            // column 5 locks it again.
            if (dataGridView2.CurrentCell.RowIndex == dataGridView2.Rows.Count - 1)
            {
                dataGridView2.ReadOnly = true;
            }
            else if (dataGridView2.CurrentCell.ColumnIndex == 0)
            {
                dataGridView2.ReadOnly = false;
            }
            else
            {
                dataGridView2.ReadOnly = true;
            }
        }

        /// <summary>
        /// Ticks or clears every row except the last by writing 1 or 0, which Save_transaction
        /// reads through Convert.ToBoolean.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (dataGridView2.Rows.Count > 0)
            {
                // Moving the current cell off the tick cells first ends any edit there, so that
                // edit cannot replace the values written below. The current cell returns to 0,0
                // afterwards.
                dataGridView2.CurrentCell = dataGridView2[0, dataGridView2.Rows.Count - 1];

                if (chkSelectAll.Checked == true)
                {
                    int count = dataGridView2.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
                    {
                        dataGridView2[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int count = dataGridView2.Rows.Count;
                    for (int i = 0; i < count - 1; i++)
                    {
                        dataGridView2[0, i].Value = 0;
                    }
                }
                dataGridView2.CurrentCell = dataGridView2[0, 0];
            }
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {          
        }

        #endregion Events
    }
}
