/*
 * Handles the invoice form's header and item-grid events: it copies the invoice date to the other
 * date pickers, loads a chosen sales order's header and pending lines, adds a line from a scanned
 * barcode, picks colours, and decides per cell whether the grid may be edited. Edits in the grid
 * go to AmiGridView.InvoiceGridCalculate_GST, and for item rows also to Rate_Fuction_Grid, which
 * derives a base rate and looks up tax percentages in the HSN slab table. The blnGridChanged flag
 * switches off that recalculation while an order fills the grid. Resetrow, currentcell and
 * currentrow carry the last edited cell from CellEndEdit to SelectionChanged, which then moves the
 * cursor. The tax type, invoice type and sales account combos form a chain: each selection refills
 * the next one, and the sales account decides the invoice number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Reflection;
using System.Security.Cryptography;
using ObbeNix;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Voucher.Defination;
using ABM6_Invoice;
using Weldano;
using ABM6_Challan;
using IxveRix;
using ABM6_Invoice.Defination;
using ABM6_Quote;
using System.Diagnostics;
using ExpandableGridView;
using ABM6_Reference.Defination;
using ABM6_Utilites;
using ABM6_Item.Defination;
using ABM6_Account.Defination;
using ABM_6.MDI;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECNew1 : Form
    {
        /// <summary>
        /// Sets the challan, LR, order and courier document dates equal to the invoice date on
        /// every change, so any earlier manual change to those pickers is overwritten.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
                dtpCourierDocDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form ~ method() : message Source : source". It
                // is shown to the user and written to the exception log, and most handlers below
                // build it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the globally shared customer, item, supplier and agent ids to zero. It also puts
        /// a new instance in Program.frmZGInvoiceNew, so the next use of that field gets a fresh
        /// form rather than the closed one.
        /// </summary>
        private void frmGInvoiceZENVATECNew1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceNew = new frmGInvoiceZENVATECNew1();
        }
        /// <summary>
        /// Sets where the alstHaste list appears (offset from gbWork's location), its size, its
        /// company data source and its settings section. GrpNo is the customer group and the haste
        /// group joined by a comma, for example "12,15" when they are 12 and 15.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpCustomer + "," + Program.oGlobal.GrpHaste;
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the order picker with the selected customer and type "O". With no customer
        /// selected, it only warns and puts focus back on the customer list. In Edit mode, the
        /// invoice's stored order id and GvId are passed to the picker before it opens.
        /// </summary>
        private void btnOrde_Click(object sender, EventArgs e)
        {
            frm.CustId = alstcustomerNew.SelId;
            string s = "O";
            frm.Type = s;
            if (alstcustomerNew.SelId <= 0)
            {
                MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                alstcustomerNew.Focus();
            }
            else
            {
                if (SaveFlag == "Edit")
                {
                    frm.EditOrderId = ObjInvoice.OrderId__IM_OrderId;
                    frm.EditITID = GvId;
                }
                // ShowDialog blocks until the picker closes; a SelectedOrderId above zero
                // afterwards means an order was chosen.
                frm.ShowDialog();
                if (frm.SelectedOrderId > 0)
                {
                    // Clearing the box first makes the later assignment raise TextChanged even
                    // when the same order number is chosen again, so txtOrderNo_TextChanged always
                    // reloads the order. SelectedOrderId is set before that assignment so the
                    // handler sees the new order.
                    txtOrderNo.Text = "";
                    SelectedOrderId = frm.SelectedOrderId;
                    SelectedOrderNo = frm.SelectedOrderNo;
                    lsttransaction = frm.lsttransaction;
                    txtOrderNo.Text = SelectedOrderNo.ToString();
                    txtOrderNo.Enabled = false;
                    chkCurrentOrderItem.Checked = true;
                    chkCurrentOrderItem.Enabled = true;
                    // This is set only after the text assignment. The TextChanged handler
                    // therefore still compares the new id with the previously loaded one and
                    // rebuilds the columns when they differ.
                    OldSelectedOrderId = frm.SelectedOrderId;
                }
                else
                {
                    // With no order chosen, the order number can be typed again and the order
                    // transaction list starts empty.
                    txtOrderNo.Enabled = true;
                    lsttransaction = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                }
            }
        }

        /// <summary>
        /// Loads the order named by SelectedOrderId whenever the order number text changes. In New
        /// mode it first clears the grid entry boxes and stops on empty text, which is the case
        /// when btnOrde_Click clears the box. It also loads only when the id is above zero. In Edit
        /// mode it loads on every change, without those checks.
        /// </summary>
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    Clear_GridTextBoxes();
                    if (txtOrderNo.Text == "")
                        return;
                    panel1.Visible = false;
                    chkAdvance.Checked = false;
                    // AddColumns runs only when the order differs from the last one loaded;
                    // picking the same order again keeps the existing columns.
                    if (SelectedOrderId != OldSelectedOrderId)
                        AddColumns();
                    if (SelectedOrderId > 0)
                    {
                        Fill_Control_FromOrder(SelectedOrderId);
                        // blnGridChanged is false while FillGV_PendingOrder writes the rows, so
                        // dataGridView1_CellValueChanged skips the GST recalculation for each
                        // filled cell. It is turned back on after the fill.
                        blnGridChanged = false;
                        FillGV_PendingOrder();
                        blnGridChanged = true;
                    }
                }
                else
                {
                    if (SelectedOrderId != OldSelectedOrderId)
                        AddColumns();
                    Fill_Control_FromOrder(SelectedOrderId);
                    blnGridChanged = false;
                    FillGV_PendingOrder();
                    blnGridChanged = true;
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
        /// Reads the order header through Read_SalesOrder_ZENVATEC with type "O". It copies
        /// remarks, transport, payment days and terms, discount fields, delivery place, agent,
        /// salesman and commission, and haste into the form. With no row returned, nothing on the
        /// form changes. int.Parse throws on an empty id column, which ends in the catch and leaves
        /// the later fields unfilled.
        /// </summary>
        public void Fill_Control_FromOrder(long Id)
        {
            try
            {
                DataTable dtOrder = new DataTable();
                ObjOrderDL.Read_SalesOrder_ZENVATEC(Id, "O", ref dtOrder);
                if (dtOrder.Rows.Count > 0)
                {
                    txtRemarks.Text = dtOrder.Rows[0]["IM_Remarks1"].ToString();
                    alstTransport.SelText = dtOrder.Rows[0]["TransportName"].ToString();
                    alstTransport.SelId = int.Parse(dtOrder.Rows[0]["IM_TransportId"].ToString());
                    txtpymtdays.Text = dtOrder.Rows[0]["IM_PymtDays"].ToString();
                    txtpymtterms.Text = dtOrder.Rows[0]["IM_PaymentRemarks"].ToString();
                    txtpymtdays.Text = dtOrder.Rows[0]["IM_PymtDays"].ToString();
                    txtpymtterms.Text = dtOrder.Rows[0]["IM_PaymentRemarks"].ToString();
                    txtDiscDays.Text = dtOrder.Rows[0]["IM_NetPymtDays"].ToString();
                    txtSpecialDisc.Text = dtOrder.Rows[0]["IM_Remarks2"].ToString();
                    txtWholesaleDisc.Text = dtOrder.Rows[0]["IM_Remarks3"].ToString();
                    txtDeliveryAt.Text = dtOrder.Rows[0]["IM_DeliveryAt"].ToString();
                    alstAgent.SelText = dtOrder.Rows[0]["AgentName"].ToString();
                    alstAgent.SelId = int.Parse(dtOrder.Rows[0]["IM_AgentId"].ToString());
                    alstSalesMan.SelText = dtOrder.Rows[0]["SalesMan"].ToString();
                    alstSalesMan.SelId = int.Parse(dtOrder.Rows[0]["IM_SalesManId"].ToString());
                    txtSalesManPer.Text = dtOrder.Rows[0]["IM_SComm"].ToString();
                    cmbSCommtype.Text = dtOrder.Rows[0]["IM_SCommType"].ToString();
                    alstHaste.SelText = dtOrder.Rows[0]["HasteName"].ToString();
                    alstHaste.SelId = int.Parse(dtOrder.Rows[0]["IM_HasteId"].ToString());
                    // The advance panel starts hidden and is shown only when the order still has
                    // an unadjusted advance.
                    panel1.Visible = false;
                    chkAdvance.Checked = false;
                    // Only an IM_Note2 of exactly "T" leads to reading the order's advance
                    // payment; any other value, or an empty one, leaves the panel hidden.
                    if (dtOrder.Rows[0]["IM_Note2"] != null && dtOrder.Rows[0]["IM_Note2"].ToString() != "")
                    {
                        if (dtOrder.Rows[0]["IM_Note2"].ToString() == "T")
                        {
                            DataTable dtVoucher = new DataTable();
                            ObjOrderDL.Read_AdvancePayment(Id, ref dtVoucher, GvId);
                            if (dtVoucher.Rows.Count > 0)
                            {
                                double OrderAdvAmt = Convert.ToDouble(dtVoucher.Rows[0]["V_Amt"].ToString());
                                double AdjAmt = Convert.ToDouble(dtVoucher.Rows[0]["RefAmt"].ToString());
                                txtAdvanceOrderAmt.Text = OrderAdvAmt.ToString();
                                txtAdjustedAmt.Text = AdjAmt.ToString();
                                // Balance is the advance less the amount already adjusted, rounded
                                // to two places. For example, 5000 − 3250.5 = 1749.5, which is
                                // shown as both the advance and the reference amount. A balance of
                                // zero or below keeps the panel hidden.
                                double BalAmt = OrderAdvAmt - AdjAmt;
                                BalAmt = Math.Round(BalAmt, 2);
                                txtAdvanceAmt.Text = BalAmt.ToString();
                                txtReferenceAmt.Text = BalAmt.ToString();
                                if (BalAmt > 0)
                                {
                                    panel1.Visible = true;
                                }
                            }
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
        /// Runs when focus leaves the barcode box and the text is not blank. It looks up the stock
        /// record for the barcode, fills the item, size, colour and serial fields with a quantity
        /// of one, and calls btnAdd_Click to add the line at once. A barcode with no stock row, or
        /// any exception such as a non-numeric id column, shows "Invalid Barcode". It then clears
        /// the item fields and returns focus to the box with its text selected, ready for the next
        /// scan. Blank text does nothing.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    if (txtBarCode.Text.Length < 1)
                    {
                        MessageBox.Show("Invalid Barcode");

                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtsize.Text = "";
                        txtColor.Text = "";
                        txtColorId.Text = "";
                        txtSrNoBarcode.Text = "";
                        txtPcs.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    // The barcode is sent upper-cased, so lower-case input is looked up as its
                    // upper-case form.
                    string Barcode = txtBarCode.Text.ToString().ToUpper();
                    DataTable dt = new DataTable();
                    dt = Program.ObjItemDL.Read_Detail_Fom_Stock_usingBarcode(Barcode);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Invalid Barcode");

                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtsize.Text = "";
                        txtColor.Text = "";
                        txtColorId.Text = "";
                        txtSrNoBarcode.Text = "";
                        txtPcs.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    // Only the first returned row is used when more than one stock row matches.
                    txtsize.Text = dt.Rows[0]["Sr_Size"].ToString();
                    alstItem.SelGroupId = int.Parse(dt.Rows[0]["IM_GrpNo"].ToString());
                    alstItem.SelId = int.Parse(dt.Rows[0]["SR_ItemId"].ToString());
                    alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                    txtColor.Text = dt.Rows[0]["Sr_Color"].ToString();
                    txtColorId.Text = dt.Rows[0]["Sr_ColorIds"].ToString();
                    txtSrNoBarcode.Text = dt.Rows[0]["Sr_SerialNo"].ToString();
                    // Every successful scan books exactly one piece before btnAdd_Click reads the
                    // entry fields.
                    txtPcs.Text = "1";
                    btnAdd_Click(sender, e);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid Barcode");
                alstItem.SelText = "";
                alstItem.SelId = 0;
                txtRate.Text = "";
                txtsize.Text = "";
                txtColor.Text = "";
                txtColorId.Text = "";
                txtSrNoBarcode.Text = "";
                txtPcs.Text = "";
                txtBarCode.Focus();
                txtBarCode.SelectAll();
            }
        }

        /// <summary>
        /// Any key pressed in the colour box opens the colour picker with the current ids. The
        /// chosen names go to txtColor and the ids to txtColorId, then Tab moves focus on. When the
        /// item has no colours, the returned "" clears the names box and leaves the ids box as it
        /// was.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            string IDs = txtColorId.Text.ToString();
            txtColor.Text = FillGV_Color(ref IDs, alstItem.SelId);
            txtColorId.Text = IDs.ToString();
            SendKeys.Send("{TAB}");
        }
        /// <summary>
        /// Shows a multi-select of the item's colours with the current ids pre-ticked. It returns
        /// the chosen names comma-joined and writes the chosen ids back through Ids. If the picker
        /// is closed without OK, it returns the names in the box and Ids as it came in.
        /// </summary>
        public string FillGV_Color(ref string Ids, long ItemId)
        {
            try
            {
                string strNames = "";
                string OldIds = Ids;
                MDI.MyMultiCheckList ck = new MDI.MyMultiCheckList();
                DataTable dt = new DataTable();
                // With no item selected (id zero or below), nothing is read, so the dialog "No
                // Color available" appears and "" is returned.
                if (ItemId > 0)
                {
                    Program.ObjItemDL.ReadAll_ColorItem(ItemId, ref dt, "F");
                }
                if (dt.Rows.Count > 0)
                {
                    List<AmisysItem> li = new List<AmisysItem>();
                    ck.dt = dt;
                    ck.ValueMember = "CM_Id";
                    ck.DisplayMember = "CM_ColorName";
                    // The picker's X is groupBox2's left edge plus the colour box's X, while Y is
                    // the colour box's own Y only.
                    ck.X_Axis = (groupBox2.Left) + txtColor.Location.X;
                    ck.Y_Axis = txtColor.Location.Y;
                    if (Ids != "")
                    {
                        // The incoming ids are split by adding a trailing comma and peeling off
                        // each piece up to the next comma as a pre-ticked item. For example, "3,7"
                        // becomes "3,7,", giving items "3" and "7" and leaving Ids as "". Because
                        // the loop consumes Ids, OldIds is what restores it on cancel.
                        Ids = Ids.ToString() + ",";
                        while (Ids.Contains(','))
                        {
                            AmisysItem ai = new AmisysItem();
                            ai.Text = Ids.Substring(0, Ids.IndexOf(','));
                            Ids = Ids.Remove(0, ai.Text.Length + 1);
                            li.Add(ai);
                        }
                    }
                    ck.Myitems = li;
                    ck.ShowDialog();
                    // Only OK changes the colours; otherwise the earlier ids and names are kept.
                    if (ck.DialogResult == DialogResult.OK)
                    {
                        li = ck.Myitems;
                        string names = "";
                        // Names come from Text2 and ids from Value; the trailing comma is cut
                        // afterwards. If OK is pressed with nothing ticked, the result is "" and
                        // Ids stays "" from the split loop, so both boxes clear.
                        for (int i = 0; i < li.Count; i++)
                        {
                            strNames = strNames + li[i].Text2 + ",";
                            names = names + li[i].Value + ",";
                        }
                        if (li.Count > 0)
                        {
                            strNames = strNames.Substring(0, strNames.Length - 1);
                            Ids = names.Substring(0, names.Length - 1);
                        }
                    }
                    else
                    {
                        Ids = OldIds;
                        strNames = txtColor.Text;
                    }
                }
                else
                {
                    MessageBox.Show("No Color available");
                }
                ck.Dispose();
                return strNames;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // After an exception is logged, an empty name list is returned.
                return "";
            }
        }
        /// <summary>
        /// Records the cell just edited and sets Resetrow. The next dataGridView1_SelectionChanged
        /// then moves the cursor forward from this cell, not where the grid's own navigation left
        /// it.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Resetrow = true;
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }
        /// <summary>
        /// Makes editing possible on each cell entry by switching the whole grid's ReadOnly: it
        /// starts as true and is cleared only for allowed cells. Column 0 of the row at Rows.Count
        /// − 2 is allowed. On an item row (column 10 is "I") that is not the last row, the last
        /// column and columns 11–17, 34, 40, 46, 48 and 50 are allowed. On any other row, only
        /// column 34 of the row at Rows.Count − 8 is allowed; with 20 rows that is row index 12.
        /// Here colIndex1 holds the row index.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int colindex = this.dataGridView1.CurrentCell.ColumnIndex;
                int colIndex1 = this.dataGridView1.CurrentCell.RowIndex;
                dataGridView1.ReadOnly = true;
                if (e.RowIndex == dataGridView1.Rows.Count - 2)
                {
                    if (e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                }
                // A row with nothing in column 10 stays read-only throughout.
                if (dataGridView1[10, colIndex1].Value == null)
                {
                    return;
                }
                if (dataGridView1.Rows.Count - 1 != colIndex1)
                {
                    if (dataGridView1[10, colIndex1].Value.ToString() == "I")
                    {
                        if (colindex == dataGridView1.Columns.Count - 1)
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                        if ((colindex >= 11 && colindex <= 17) || (colindex == 34) || (colindex == 40) || (colindex == 46) || (colindex == 48) || (colindex == 50))
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                    }
                    else
                    {
                        if (e.ColumnIndex == 34 && e.RowIndex == dataGridView1.Rows.Count - 8)
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                        dataGridView1.ReadOnly = true;
                        return;
                    }
                }
                else
                {
                    if (e.ColumnIndex == 34 && e.RowIndex == dataGridView1.Rows.Count - 8)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    dataGridView1.ReadOnly = true;
                    return;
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
        /// Runs only while blnGridChanged is true and there is a current row. Totals are
        /// recalculated first. For an item row whose column 34 or 40 changed, Rate_Fuction_Grid
        /// then re-derives that row's base rate and tax percentages, and totals are recalculated
        /// again so the new percentages count. The cells Rate_Fuction_Grid writes raise this
        /// handler again, but they are not column 34 or 40, so the rate lookup does not repeat.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    if (dataGridView1[10, dataGridView1.CurrentRow.Index].Value != null)
                    {
                        if (dataGridView1[10, dataGridView1.CurrentRow.Index].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == 34 || e.ColumnIndex == 40)
                            {
                                Rate_Fuction_Grid(e.RowIndex);
                            }
                        }
                    }
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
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
        /// Computes one row's base rate and GST percentages. The sale is out of state when
        /// txtGStateCode is filled and differs from the company state code. The base rate is column
        /// 45's amount divided by the quantity, rounded to two places. It falls back to the rate in
        /// column 34 when either value is zero. For example, a rate of 120 with 1000 in column 45
        /// and a quantity of 10 gives a base of 100, written to column 30, and 20 in column 32. The
        /// base rate then picks the HSN slab whose percentages are written.
        /// </summary>
        public void Rate_Fuction_Grid(int introw)
        {
            try
            {
                bool IsOutOfState = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    IsOutOfState = false;
                }
                long _HsnId = 0;
                double _CGST = 0, _SGST = 0, _IGST = 0;
                double Disc1Amt = 0;
                double Rate = 0;
                double BaseRate = 0;
                double Qty = 0;
                if (dataGridView1[37, introw].Value != null && dataGridView1[37, introw].Value.ToString() != "")
                {
                    _HsnId = long.Parse(dataGridView1[37, introw].Value.ToString());
                }
                if (dataGridView1[34, introw].Value != null && dataGridView1[34, introw].Value.ToString() != "")
                {
                    Rate = double.Parse(dataGridView1[34, introw].Value.ToString());
                }
                if (dataGridView1[45, introw].Value != null && dataGridView1[45, introw].Value.ToString() != "")
                {
                    Disc1Amt = double.Parse(dataGridView1[45, introw].Value.ToString());
                }
                // A quantity type of "P" in column 31 takes the quantity from column 28; any other
                // value takes it from column 29. A null in column 31 throws, ending in the catch
                // with nothing written.
                if (dataGridView1[31, introw].Value.ToString() == "P")
                {
                    if (dataGridView1[28, introw].Value != null && dataGridView1[28, introw].Value.ToString() != "")
                    {
                        Qty = double.Parse(dataGridView1[28, introw].Value.ToString());
                    }
                }
                else
                {
                    if (dataGridView1[29, introw].Value != null && dataGridView1[29, introw].Value.ToString() != "")
                    {
                        Qty = double.Parse(dataGridView1[29, introw].Value.ToString());
                    }
                }
                BaseRate = Rate;
                if (Disc1Amt > 0 && Qty > 0)
                {
                    BaseRate = (Disc1Amt / Qty);
                    BaseRate = Math.Round(BaseRate, 2);
                }
                dataGridView1[30, introw].Value = BaseRate;
                dataGridView1[32, introw].Value = (Rate - BaseRate);
                if (dataGridView1[46, introw].Value != null && dataGridView1[46, introw].Value.ToString() != "")
                {
                    _CGST = double.Parse(dataGridView1[46, introw].Value.ToString());
                }
                if (dataGridView1[48, introw].Value != null && dataGridView1[48, introw].Value.ToString() != "")
                {
                    _SGST = double.Parse(dataGridView1[48, introw].Value.ToString());
                }
                if (dataGridView1[50, introw].Value != null && dataGridView1[50, introw].Value.ToString() != "")
                {
                    _IGST = double.Parse(dataGridView1[50, introw].Value.ToString());
                }
                // Without an HSN id the tax columns keep their current values.
                if (_HsnId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, _HsnId);
                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        double _StartRate = 0, _EndRate = 0, _CGSTper = 0, _SGSTper = 0, _IGSTper = 0;
                        _StartRate = double.Parse(dt.Rows[k]["HT_StartRate"].ToString());
                        _EndRate = double.Parse(dt.Rows[k]["HT_EndRate"].ToString());
                        _CGSTper = double.Parse(dt.Rows[k]["HT_CGST"].ToString());
                        _SGSTper = double.Parse(dt.Rows[k]["HT_SGST"].ToString());
                        _IGSTper = double.Parse(dt.Rows[k]["HT_IGST"].ToString());

                        // Slab bounds are inclusive, and the first matching slab wins and stops
                        // the loop. For example, with slabs (0, 1000) and (1000, 0), a base of
                        // 1000 takes the first slab. A base of 1500 fails the first. The second
                        // slab's end of 0 then applies its rates without checking its start rate,
                        // and the loop goes on, so a later matching slab can still override them.
                        if (_StartRate <= BaseRate && _EndRate >= BaseRate)
                        {
                            // In state, CGST and SGST go to columns 46 and 48; out of state, IGST
                            // goes to column 50. chkIsIGST switches to the export percentages.
                            // Only the columns of the chosen path are written, and the others keep
                            // their earlier values.
                            if (!IsOutOfState)
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    dataGridView1[46, introw].Value = dt.Rows[k]["HT_CGST"].ToString();
                                    dataGridView1[48, introw].Value = dt.Rows[k]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[46, introw].Value = dt.Rows[k]["HT_CGSTExport"].ToString();
                                    dataGridView1[48, introw].Value = dt.Rows[k]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    dataGridView1[50, introw].Value = dt.Rows[k]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, introw].Value = dt.Rows[k]["HT_IGSTExport"].ToString();
                                }
                            }
                            break;
                        }
                        else if (_EndRate == 0)
                        {
                            if (!IsOutOfState)
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    dataGridView1[46, introw].Value = dt.Rows[k]["HT_CGST"].ToString();
                                    dataGridView1[48, introw].Value = dt.Rows[k]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[46, introw].Value = dt.Rows[k]["HT_CGSTExport"].ToString();
                                    dataGridView1[48, introw].Value = dt.Rows[k]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (!chkIsIGST.Checked)
                                {
                                    dataGridView1[50, introw].Value = dt.Rows[k]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, introw].Value = dt.Rows[k]["HT_IGSTExport"].ToString();
                                }
                            }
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
        /// Loads the clicked row into the entry boxes and relabels btnAdd as "Edit". Nothing
        /// happens while Flag is "E", when an edit is already running, or while an order is linked
        /// (SelectedOrderId not zero).
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            if (Flag == "E")
            {
                return;
            }
            if (SelectedOrderId != 0)
            {
                return;
            }
            else
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
        }
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int colIndex = this.dataGridView1.CurrentCell.ColumnIndex;
                string Columnname = (dataGridView1.Columns[colIndex].Name);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Makes Enter move to the next visible column of the same row, not down to the next row.
        /// The search stops at the last column index; reaching it jumps to column 13 of the next
        /// visible row instead. For example, from column 11 with column 12 hidden, Enter lands on
        /// 13. On the last row, Enter is left to the grid's default handling.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    int Colindex = this.dataGridView1.CurrentCell.ColumnIndex;
                    int Rowcount = this.dataGridView1.CurrentCell.RowIndex;
                    if (Rowcount == dataGridView1.Rows.Count - 1)
                    {
                        return;
                    }
                    // Suppressing the key press stops the grid from also moving down a row.
                    e.SuppressKeyPress = true;
                    int temp = 1;
                    while (Colindex + temp != dataGridView1.Columns.Count - 1 && !dataGridView1.Columns[Colindex + temp].Visible)
                    {
                        temp++;
                    }
                    if (Colindex + temp == dataGridView1.Columns.Count - 1)
                    {
                        int temp1 = Rowcount;
                        // Skips hidden rows below the current one. temp1 ends on the last hidden
                        // row, so temp1 + 1 is the first visible row after it.
                        while (!dataGridView1.Rows[Rowcount + 1].Visible)
                        {
                            temp1 = Rowcount + 1;
                            Rowcount++;
                        }
                        dataGridView1.CurrentCell = dataGridView1[13, temp1 + 1];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1[Colindex + temp, Rowcount];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// After an edit commits (Resetrow set), moves the cursor on from the edited cell. Nothing
        /// happens on the last row. If the edit was in the last column, the cursor goes to column
        /// 13 of the next row. Otherwise it uses the same next-visible-column search as
        /// dataGridView1_KeyDown. Resetrow is cleared first because the CurrentCell assignments
        /// below raise this event again, and they must not move the cursor a second time.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (Resetrow == true)
            {
                Resetrow = false;
                if (currentrow == dataGridView1.Rows.Count - 1)
                {
                    return;
                }
                if (currentcell == dataGridView1.Columns.Count - 1)
                {
                    dataGridView1.CurrentCell = dataGridView1[13, currentrow + 1];
                }
                else
                {
                    int temp = 1;
                    while (currentcell + temp != dataGridView1.Columns.Count - 1 && !dataGridView1.Columns[currentcell + temp].Visible)
                    {
                        temp++;
                    }
                    if (currentcell + temp == dataGridView1.Columns.Count - 1)
                    {
                        int temp1 = currentrow;
                        while (!dataGridView1.Rows[currentrow + 1].Visible)
                        {
                            temp1 = currentrow + 1;
                            currentrow++;
                        }
                        dataGridView1.CurrentCell = dataGridView1[13, temp1 + 1];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1[currentcell + temp, currentrow];
                    }
                }
            }
        }
        /// <summary>
        /// After a row is removed, totals are recalculated and Fill_SequenceNo renumbers the
        /// remaining rows.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Allows deleting only item rows (column 10 is "I") and only while Flag is not "E". Any
        /// other row is cancelled and kept visible. For an item row, Delete_RowFrom_ItemGridView
        /// gets the same arguments before the grid removes the row, and totals are recalculated.
        /// The log entry records the formatted value of whatever cell is current at that moment.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int RowIndex = e.Row.Index;
                string DeleteFlag = "";
                if (dataGridView1[10, RowIndex].Value != null)
                {
                    if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                    {
                        DeleteFlag = "T";
                    }
                }
                if (DeleteFlag == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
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
        /// Key filter for numeric boxes: digits, backspace (8) and '.' (46) get through, and every
        /// other character is swallowed by setting Handled.
        /// </summary>
        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((char.IsDigit(e.KeyChar)) == false)
                {
                    if (Convert.ToInt32(e.KeyChar) != 8)
                    {
                        if (Convert.ToInt32(e.KeyChar) != 46)
                        {
                            e.Handled = true;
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
        /// Loads the tax types read with the value 10 and selects the one whose Z_Id is 10. Binding
        /// and selecting raise cmbtaxtype_SelectedIndexChanged, which refills the invoice type
        /// combo in turn. With no rows, the combo is left unbound.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            ABM6_Account.Defination.TaxType otaxtype = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
            DataTable dttaxtype = new DataTable();
            otaxtype.ReadAllTaxType_DataTable(ref dttaxtype, 10);
            if (dttaxtype.Rows.Count > 0)
            {
                cmbtaxtype.DisplayMember = "z_taxtype";
                cmbtaxtype.ValueMember = "Z_Id";
                cmbtaxtype.DataSource = dttaxtype;
                cmbtaxtype.SelectedValue = 10;
            }
        }
        /// <summary>
        /// Reloads the invoice types for the selected tax type id and sets the combo's text from
        /// its first item. Any exception is swallowed, so the combo keeps its earlier contents
        /// without a message.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dttaxtype = new DataTable();
                int taxid2 = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType oinvtype = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                oinvtype.Read_InvoiceType_DataTable(taxid2, ref dttaxtype);
                if (dttaxtype.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dttaxtype;
                    cmbInvType.Text = cmbInvType.Items[0].ToString();
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Loads the sales accounts of the sales group for the given tax and invoice type ids. For
        /// the "TaxFree" tax type, the configured default sales account is selected when one is set
        /// (above zero). For any other type, the first account (index 0) is selected. Exceptions
        /// are swallowed silently.
        /// </summary>
        public void fill_comboSales1(long SalesId1, int SalesId2)
        {
            try
            {
                DataTable dtsales = new DataTable();
                int selectvalue = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable(Program.oGlobal.GrpSales.ToString(), SalesId1, SalesId2, 0, "SR", ref dtsales);
                if (dtsales.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtsales;
                }
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (Program.oGlobal.SalesAcc > 0)
                    {
                        cmbSales.SelectedValue = Program.oGlobal.SalesAcc;
                    }
                }
                else
                {
                    cmbSales.SelectedIndex = selectvalue;
                }
            }
            catch (Exception)
            {
            }
        }
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }
        /// <summary>
        /// Refills the sales accounts whenever the invoice type changes, using the current tax type
        /// id and invoice type id.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int taxid = int.Parse(cmbtaxtype.SelectedValue.ToString());
            int invtypeid = int.Parse(cmbInvType.SelectedValue.ToString());
            fill_comboSales1(taxid, invtypeid);
        }
        /// <summary>
        /// Decides the invoice number from the chosen sales account. In Edit mode, picking the
        /// account already stored on the invoice restores the invoice's own number, formatted
        /// through GetInvoiceNumber and copied to the bale number. Any other account, and every
        /// choice in New mode, takes a number from Get_InvNo. So switching away and back in Edit
        /// mode brings the original number back.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                DataRowView dr = (DataRowView)cmbSales.SelectedItem;
                DataRow row = dr.Row;
                if (SaveFlag == "Edit")
                {
                    if (ObjInvoice.SalesAccId__IM_SalesAccId == int.Parse(row["AM_accId"].ToString()))
                    {
                        int InvNo = ObjInvoice.InvNo__IM_InvNo;
                        txtInvNo.Text = InvNo.ToString();
                        txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
                        txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                    }
                    else
                    {
                        Get_InvNo();
                    }
                }
                else
                {
                    Get_InvNo();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
    }
}
