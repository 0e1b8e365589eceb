/*
 * Builds and maintains a sales order grid in which items run across columns and customers run down
 * rows. AddColumns lays out twenty header rows (item id, design, rate, HSN, stock and others)
 * above two total rows, and the other methods assume that layout. Add_Item fills an item column
 * from the item data layer. Add_Customer inserts a five-row block per customer, whose first two
 * rows, flagged 0 and 1 in column 0, hold order and dispatch quantities. Calculation recomputes
 * the per-item totals, per-row totals and stock colouring after each add, and after user edits
 * through CellValueChanged while blnGridChanged is true; the invoice-number handlers assemble a
 * display number from a format stored in the company INI.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using Weldano;
using ObbeNix;
using ClassLibrary1;

namespace ABM_6.Forms.Order 
{
    public partial class frmSalesOrderManagementNew : Form
    {
        /// <summary>
        /// Adds a customer, with an optional haste account, as a new five-row block, or rewrites
        /// the order row at rowIndex when CustomerEditFlag is "E". When alstCustId is not positive
        /// nothing is added, but the total styling, Calculation and the reset of the pickers still
        /// run. A SerialNo of "0" means the duplicate prompts are shown and the serial is worked
        /// out from the grid; any other value skips the prompts and is written into the No cell.
        /// flag is only passed on to Add_CustomerDetail.
        /// </summary>
        public  void   Add_Customer(long alstCustId, long alstHasteId, String CustName, string HasteName, string SerialNo, string flag)
        {
            try
            {
                // Stops CellValueChanged from recalculating while cells are written one at a time;
                // Calculation runs once near the end and the flag is then set back to true.
                blnGridChanged = false;
                int ColCount = dataGridView1.Rows.Count;

                if (alstCustId > 0)
                {
                    long UserCustId = 0;
                    string CustExists = "F";
                    string HasteExists = "F";
                    // Order rows sit every five rows from row 20, so this local ColIndex visits
                    // only the order row of each block; it hides the ColIndex field that Add_Item
                    // uses.
                    int ColIndex = 20;
                    
                    // The bound Count - 3 keeps the scan off the two total rows at the bottom.
                    for (; ColIndex < dataGridView1.Rows.Count - 3 ; ColIndex = ColIndex + 5)
                    {
                        // Skips the row being edited, so a customer is not reported as a duplicate
                        // of itself.
                        if (ColIndex != rowIndex)
                        {
                            if (dataGridView1["CustId", ColIndex].Value != null &&
                                dataGridView1["CustId", ColIndex].Value.ToString() != "")
                            {
                                // The stored id is parsed as an int and widened to long for the
                                // comparison with alstCustId.
                                UserCustId = int.Parse(dataGridView1["CustId", ColIndex].Value.ToString());
                                if (alstCustId == UserCustId)
                                {
                                    CustExists = "T";
                                    long UserHasteId = 0;
                                    int HasteIndex = ColIndex;
                                    // Checks only the matching customer's HasteId. An empty cell
                                    // counts as haste 0.
                                    for (; HasteIndex <= ColIndex; HasteIndex = HasteIndex + 5)
                                    {
                                        if (dataGridView1["HasteId", HasteIndex].Value != null &&
                                            dataGridView1["HasteId", HasteIndex].Value.ToString() != "")
                                        {
                                            UserHasteId = int.Parse(dataGridView1["HasteId", HasteIndex].Value.ToString());
                                        }

                                        // With no haste given (alstHasteId 0), a zero or empty
                                        // HasteId matches, but only the customer flag is kept;
                                        // HasteExists is set only for a matching positive haste
                                        // id.
                                        if (alstHasteId == UserHasteId)
                                        {
                                            if (alstHasteId > 0)
                                            {
                                                HasteExists = "T";
                                                break;
                                            }
                                            else
                                            {
                                                CustExists = "T";
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }

                    string strMessage;
                    // The duplicate prompts appear only for a SerialNo of "0". A haste match is
                    // reported in preference to a plain customer match; answering No returns
                    // before any row is written, and Yes goes on to add the repeat.
                    if (SerialNo == "0")
                    {
                        if (HasteExists == "T")
                        {
                            strMessage = "Already Exists CustomerName with " + alstHaste.SelText + " Haste" + System.Environment.NewLine;
                            strMessage += "Are You sure want add ???";
                            switch (MessageBox.Show(strMessage, " Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case DialogResult.No:
                                    alstHaste.Focus();
                                    return;
                                case DialogResult.Yes:
                                    break;
                            }
                        }
                        else if (CustExists == "T")
                        {
                            strMessage = "Already Exists CustomerName " + System.Environment.NewLine;
                            strMessage += "Are You sure want add ???";
                            switch (MessageBox.Show(strMessage, " Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case DialogResult.No:
                                    alstcustomerNew.Focus();
                                    return;
                                case DialogResult.Yes:
                                    break;
                            }

                        }
                    }
                    DataTable dtCust = new DataTable();
                    DataTable dtHaste = new DataTable();

                    // The state check reads the haste account when a haste is given, otherwise the
                    // customer account. An empty result table passes the check, while a missing or
                    // empty AD_GStateCode stops the add with no rows written.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstCustId, ref dtCust, "I");

                    if (alstHasteId > 0)
                    {
                        Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstHasteId, ref dtHaste, "I");

                        if (dtHaste.Rows.Count > 0)
                        {
                            if (dtHaste.Rows[0]["AD_GStateCode"] == null || dtHaste.Rows[0]["AD_GStateCode"].ToString() == "")
                            {
                                MessageBox.Show("Please Enter Haste State");
                                return;
                            }
                        }

                    }
                    else
                    {
                        if (dtCust.Rows.Count > 0)
                        {
                            if (dtCust.Rows[0]["AD_GStateCode"] == null || dtCust.Rows[0]["AD_GStateCode"].ToString() == "")
                            {
                                MessageBox.Show("Please Enter Customer State");
                                return;
                            }
                        }
                    }

                    // In edit mode ColCount becomes rowIndex + 2, so every later ColCount - 2
                    // write lands on the existing order row; in new mode the order row is inserted
                    // at Count - 2, just above ORDER TOTAL.
                    if (CustomerEditFlag == "E")
                    {
                       ColCount = rowIndex + 2;
                    }
                    else
                    {
                        // Serial counts the blocks already present. With only the twenty header
                        // rows and two total rows ColCount is 22 and Serial is 1; after one block
                        // the grid has 27 rows, giving (27 - 22) / 5 + 1 = 2.
                        int Serial = ((ColCount - 22) / 5) + 1;


                        dataGridView1.Rows.Insert(ColCount - 2, 1);
                        dataGridView1.Rows[ColCount - 2].DefaultCellStyle.BackColor = Color.LightYellow;
                        dataGridView1["No", ColCount - 2].Value = Serial;
                        // Column 0 holds the row-type flag that CellEnter and Calculation read; 0
                        // marks the order row.
                        dataGridView1[0, ColCount - 2].Value = 0;
                    }

                    dataGridView1["CustName", ColCount - 2].Value = CustName;
                    if (SerialNo != "0")
                    {
                        dataGridView1["No", ColCount - 2].Value = SerialNo;
                    }
                    dataGridView1["CustId", ColCount - 2].Value = alstCustId;
                    dataGridView1["Remarks", ColCount - 2].Value = "Order";
                    dataGridView1["Haste", ColCount - 2].Value = HasteName;
                    dataGridView1["HasteId", ColCount - 2].Value = alstHasteId;


                    // Each insert rereads Rows.Count, so every new row goes just above ORDER
                    // TOTAL. The block ends up as the order row, a DISPATCH row flagged 1, and
                    // three hidden rows flagged 2, 3 and 4.
                    if (CustomerEditFlag == "N")
                    {
                        ColCount = dataGridView1.Rows.Count;
                        dataGridView1.Rows.Insert(ColCount - 2, 1);
                        dataGridView1["Remarks", ColCount - 2].Value = "DISPATCH";
                        dataGridView1[0, ColCount - 2].Value = 1;

                        ColCount = dataGridView1.Rows.Count;
                        dataGridView1.Rows.Insert(ColCount - 2, 1);
                        dataGridView1[0, ColCount - 2].Value = 2;
                        dataGridView1.Rows[ColCount - 2].Visible = false;

                        ColCount = dataGridView1.Rows.Count;
                        dataGridView1.Rows.Insert(ColCount - 2, 1);
                        dataGridView1[0, ColCount - 2].Value = 3;
                        dataGridView1.Rows[ColCount - 2].Visible = false;

                        ColCount = dataGridView1.Rows.Count;
                        dataGridView1.Rows.Insert(ColCount - 2, 1);
                        dataGridView1[0, ColCount - 2].Value = 4;
                        dataGridView1.Rows[ColCount - 2].Visible = false;
                    }
                    // Both branches pass the block's order row. In edit mode ColCount - 2 is
                    // rowIndex; in new mode, starting from ColCount 22, the four inserts leave
                    // ColCount at 26, and 26 - 6 = 20, the row inserted first.
                    Add_CustomerDetail(CustomerEditFlag == "E" ? ColCount - 2 : ColCount - 6, alstCustId, alstHasteId,flag);

                }

                // Inserted rows push ORDER TOTAL down to Count - 2, so its colours are applied
                // again here, together with those of the total column at Count - 3.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                dataGridView1.Columns[dataGridView1.Columns.Count - 3].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Columns[dataGridView1.Columns.Count - 3].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;


                Calculation();

                // Re-enables recalculation on user edits and clears the pickers and the edit
                // state, so the next click adds a new customer instead of editing rowIndex.
                blnGridChanged = true;
                alstcustomerNew.Focus();
                alstcustomerNew.SelId = 0;
                alstcustomerNew.SelText = "";
                alstHaste.SelId = 0;
                alstHaste.SelText = "";
                CustomerEditFlag = "N";
                rowIndex = 0;
                btnCustomer.Text = "Add";
                btnDeleteCustomer.Enabled = true;
            }
            catch (Exception Ex)
            {
                // Every handler builds the same log text: form name, method name, exception
                // message and source. Here it is both shown and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Requires an item to be picked in alstItem before its id and text are passed to Add_Item.
        /// </summary>
        private void btnAdd_Click(System.Object sender, System.EventArgs e)
        {
            try
            {

                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Select Item ");
                    alstItem.Focus();
                    return;
                }
                Add_Item(alstItem.SelId, alstItem.SelText);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts an item into the header rows of one grid column: the first empty item column, a
        /// newly inserted column when all of them are filled, or column ColIndex when ItemEditFlag
        /// is "E". Rows 0, 1, 2, 6, 7, 8 and 19 receive the item id, name, rate, unit id, HSN id,
        /// HSN code and stock read through ReadItemInvoice_dt.
        /// </summary>
        public void Add_Item(long alstItemId, string alstItemName)
        {
            try
            {
                blnGridChanged = false;
                int ColCount = dataGridView1.Rows.Count;
                DataTable dt = new DataTable();
                dt = Program.ObjItemDL.ReadItemInvoice_dt(0,alstItemId);

                if (dt.Rows.Count > 0)
                {
                    // An item whose HSN id is missing, empty or "0" is rejected before any cell is
                    // touched.
                    if (dt.Rows[0]["IM_HsnId"] == null || dt.Rows[0]["IM_HsnId"].ToString() == "" || dt.Rows[0]["IM_HsnId"].ToString() == "0")
                    {
                         MessageBox.Show("Please Enter HSN for Item");
                         return;
                    }
                }

                string Duplicate = "F";
                // ColName is the index of the first of the three trailing total columns, so the
                // scan and any new column stay to their left.
                int ColName = ((dataGridView1.Columns.Count - 3));
                int DupColIndex = dataGridView1.Columns["ItemName1"].Index;
                long UserItemId = 0;
                for (int o = DupColIndex; o < ColName; o++)
                {
                    // Skips the column being edited (the ColIndex field), so saving an item into
                    // its own column is not reported as a duplicate.
                    if (o != ColIndex)
                    {
                        DupColIndex = o;
                        // Row 0 holds the item id. The scan stops at the first empty column and
                        // leaves DupColIndex on it, so free columns are reused before any new one
                        // is added. Duplicate ends as "T" only when every scanned column is
                        // filled.
                        if (dataGridView1[o, 0].Value != null && dataGridView1[o, 0].Value.ToString() != "")
                        {
                            Duplicate = "T";
                            UserItemId = int.Parse(dataGridView1[o, 0].Value.ToString());
                            if (alstItemId == UserItemId)
                            {
                                MessageBox.Show("Already Exists Item");
                                alstItem.Focus();
                                return;
                            }
                        }
                        else
                        {
                            Duplicate = "F";
                            break;
                        }
                    }
                }


                DataGridViewColumn ColNew;
                if (Duplicate == "T" && ItemEditFlag == "N")
                {
                    ColNew = new DataGridViewColumn();
                    // The numbering assumes item columns start at index 36, as Calculation does.
                    // With items in columns 36 to 38, ColName is 39, and the new column is named
                    // ItemName4 with header 4.
                    ColNew.Name = "ItemName" + (ColName - 35).ToString();
                    ColNew.HeaderText = (ColName - 35).ToString();
                    ColNew.Width = 70;
                    ColNew.CellTemplate = new DataGridViewTextBoxCell();
                    // Inserting at ColName keeps the three total columns at the right-hand end of
                    // the grid.
                    dataGridView1.Columns.Insert(ColName, ColNew);

                    DupColIndex = ColName;
                    dataGridView1.Columns[DupColIndex].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                else if (ItemEditFlag == "E")
                {
                    DupColIndex = ColIndex;
                }

                // The id and name rows of the chosen column are tinted pink and the rate row blue.
                dataGridView1[DupColIndex, 0].Style.BackColor = Color.LightPink;
                dataGridView1[DupColIndex, 1].Style.BackColor = Color.LightPink;
                dataGridView1[DupColIndex, 2].Style.BackColor = Color.LightBlue;

                dataGridView1[DupColIndex, 0].Value = alstItemId;
                dataGridView1[DupColIndex, 1].Value = alstItemName;
                dataGridView1[DupColIndex, 19].Value = dt.Rows[0]["Stock"].ToString();
                dataGridView1[DupColIndex, 2].Value = dt.Rows[0]["IM_SRate1"].ToString();
                dataGridView1[DupColIndex, 7].Value = dt.Rows[0]["IM_HsnId"].ToString();
                dataGridView1[DupColIndex, 8].Value = dt.Rows[0]["HSnCode"].ToString();
                dataGridView1[DupColIndex, 6].Value = dt.Rows[0]["IM_UnitId"].ToString();

               
                // Total stock across all item columns is recomputed and written into row 19 of the
                // total column. Calculation never rewrites that cell, because its row loops start
                // at 20.
                double TotStock = 0;
                for (int o = 36; o < dataGridView1.Columns.Count - 3; o++)
                {
                    if (dataGridView1[o, 19].Value != null && dataGridView1[o, 19].Value.ToString() != "")
                    {
                        double Stock = Convert.ToDouble(dataGridView1[o, 19].Value.ToString());
                        TotStock = TotStock + Stock;
                    }
                }
                dataGridView1[dataGridView1.Columns.Count - 3, 19].Value = TotStock;


                dataGridView1.Rows[dataGridView1.Rows.Count - 2].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                dataGridView1.Columns[dataGridView1.Columns.Count - 3].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Columns[dataGridView1.Columns.Count - 3].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;


                Calculation();
                blnGridChanged = true;
                alstItem.Focus();
                alstItem.SelId = 0;
                alstItem.SelText = "";
                // Clears the edit state, so the next click fills or appends a column instead of
                // overwriting ColIndex.
                ItemEditFlag = "N";
                ColIndex = 0;
                btnAdd.Text = "Add";
                btnDelete.Enabled = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads stock and sale rate for the item currently picked in alstItem. Rate is written
        /// through the reference only when the query returns rows; with no item selected, or no
        /// rows, Rate keeps its passed value and 0 is returned. Each loop pass reads row 0, so the
        /// result is the same as reading the first row once. A parse failure is shown and logged,
        /// and 0 is returned.
        /// </summary>
        private double Get_Stock(ref double Rate)
        {
            try
            {
                double TheStock = 0;
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    dt = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        TheStock = double.Parse(dt.Rows[0]["Stock"].ToString());
                        Rate = double.Parse(dt.Rows[0]["IM_SRate1"].ToString());
                    }
                }

                return TheStock;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }

        }

        /// <summary>
        /// Rebuilds the grid from scratch. Columns come from the "OrderDispatchNew" layout applied
        /// by AmiGridView, then 21 rows are inserted at the top, ahead of the user-add row. Rows 0
        /// to 19 become frozen header rows and the last two rows become ORDER TOTAL and DIS.TOT.
        /// This starting count of 22 rows is what the serial arithmetic in Add_Customer works from.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                //SalesOrder Grid
                Weldano.AmiGridView.SetGridViewList("OrderDispatchNew", ref dataGridView1, "F");


                dataGridView1.Columns[dataGridView1.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;

                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.Rows.Insert(0, 21);

                // Header rows are frozen so they stay in view while the customer rows scroll. Of
                // these, only the design, rate, HSN code and stock rows (1, 2, 8 and 19) are
                // shown.
                for (int Row = 0; Row <= 19; Row++)
                {
                    dataGridView1.Rows[Row].Visible = false;
                    dataGridView1.Rows[Row].Frozen = true;
                }

                dataGridView1.Rows[1].Visible = true;
                dataGridView1.Rows[2].Visible = true;
                dataGridView1.Rows[3].Visible = false;
                dataGridView1.Rows[4].Visible = false;
                dataGridView1.Rows[8].Visible = true;
                dataGridView1.Rows[19].Visible = true;

                dataGridView1.Rows[19].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);

                // The Remarks column labels the header rows; rows 5, 6 and 12 to 18 get no label.
                dataGridView1["Remarks", 0].Value = "ItemId";
                dataGridView1["Remarks", 1].Value = "Design";
                dataGridView1["Remarks", 2].Value = "ItemRate";
                dataGridView1["Remarks", 3].Value = "Rate1";
                dataGridView1["Remarks", 4].Value = "Rate2";
                dataGridView1["Remarks", 7].Value = "HsnId";
                dataGridView1["Remarks", 8].Value = "HSnCode";
                dataGridView1["Remarks", 9].Value = "CGSTPer";
                dataGridView1["Remarks", 10].Value = "SGSTPer";
                dataGridView1["Remarks", 11].Value = "IGSTPer";
                dataGridView1["Remarks", 19].Value = "Item Stock";

                dataGridView1["Remarks", dataGridView1.Rows.Count - 2].Value = "ORDER TOTAL";
                dataGridView1["Remarks", dataGridView1.Rows.Count - 1].Value = "DIS.TOT.";

                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                dataGridView1.Rows[dataGridView1.Rows.Count - 2].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                dataGridView1.Columns[dataGridView1.Columns.Count - 3].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);

                Calculation();
                blnGridChanged = true;

                // Columns left of index 36 are frozen, so they stay visible while the item columns
                // scroll sideways. No column is sortable, since sorting would reorder the fixed
                // header, block and total rows.
                for (int Column = 0; Column < dataGridView1.Columns.Count; Column++)
                {
                    dataGridView1.Columns[Column].SortMode = DataGridViewColumnSortMode.NotSortable;
                    if (Column < 36)
                        dataGridView1.Columns[Column].Frozen = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Places the customer pick list relative to the gbWorkOrder group box and gives it the
        /// company object and the customer account group number.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            alstcustomerNew.X_Axis = (this.gbWorkOrder.Location.X + 300);
            alstcustomerNew.Y_Axis = (this.gbWorkOrder.Location.Y + 121);
            alstcustomerNew.objCmp = Program.MyCmp2;
            alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
        }

        /// <summary>
        /// Places the item pick list and reads its SearchFlag from the Common/ItemFilter key of the
        /// company INI, using "false" when the key is absent.
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = (this.gbWorkOrder.Location.X + 500);
            alstItem.Y_Axis = (this.gbWorkOrder.Location.Y + 126);
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }


        /// <summary>
        /// ReadOnly applies to the whole grid, so it is set to true on each cell entry and then
        /// reopened only for the current cell. Editable cells are the stock row (19) and the order
        /// and dispatch rows of item columns that already hold an item, plus the Remarks1 and
        /// Remarks2 columns on rows from 19 up to the totals. In "View" mode every cell stays
        /// read-only. Errors are only logged here, not shown, because this runs on every cell
        /// entry.
        /// </summary>
        private void dataGridView1_CellEnter(System.Object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (SaveFlag == "View")
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }

                dataGridView1.ReadOnly = true;

                int ColIndex1 = dataGridView1.CurrentCell.ColumnIndex;
                int RowIndex1 = dataGridView1.CurrentCell.RowIndex;


                // The total rows at Count - 2 and Count - 1, and the columns from Count - 3
                // onward, fall outside these ranges and are never editable.
                if (RowIndex1 >= 19 && RowIndex1 < dataGridView1.Rows.Count - 2)
                {
                    if (ColIndex1 >= 36 && ColIndex1 < dataGridView1.Columns.Count - 3)
                    {
                        if (dataGridView1[ColIndex1, 0].Value != null &&
                            dataGridView1[ColIndex1, 0].Value.ToString() != "")
                        {
                            if (RowIndex1 == 19)
                            {
                                dataGridView1.ReadOnly = false;
                                return;
                            }

                            if (dataGridView1[0, RowIndex1].Value.ToString() == "0" || //Order
                                dataGridView1[0, RowIndex1].Value.ToString() == "1" ) //Dispatch
                            {
                                dataGridView1.ReadOnly = false;
                            }
                        }
                    }
                    else if ("Remarks1" == dataGridView1.Columns[ColIndex1].Name)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else if ("Remarks2" == dataGridView1.Columns[ColIndex1].Name)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// The grid reuses its editing control across cells, so both key handlers are removed
        /// before one is added; without this, handlers would pile up with each edit. The last
        /// column accepts any key, and every other column sends its keys through CheckKeyDigit_Int.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigit_Int);
            e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
            if (dataGridView1.CurrentCell.ColumnIndex < dataGridView1.Columns.Count - 1)
            {
                e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigit_Int);
            }
            else
            {
                e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
            }
        }

        /// <summary>
        /// Recalculates after every cell change, except while a batch fill has set blnGridChanged
        /// to false.
        /// </summary>
        private void dataGridView1_CellValueChanged(System.Object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Calculation();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Recomputes totals in three passes over the item columns (36 up to Count - 3) and the
        /// customer rows (20 up to the totals). Only rows flagged 0 (order) or 1 (dispatch) in
        /// column 0 are counted, so the hidden rows flagged 2 to 4 are ignored. Exceptions are only
        /// logged, because this runs after every edited cell.
        /// </summary>
        public void Calculation()
        {
            try
            {
                for (int ColIndex = 36; ColIndex < dataGridView1.Columns.Count - 3; ColIndex++)
                {
                    double OrderQty = 0;
                    double DispatchQty = 0;

                    for (int RowIndex = 20; RowIndex < dataGridView1.Rows.Count - 2; RowIndex++)
                    {
                        string Remarks = "";
                        if (dataGridView1[0, RowIndex].Value != null && dataGridView1[0, RowIndex].Value.ToString() != "")
                        {
                            Remarks = dataGridView1[0, RowIndex].Value.ToString();
                        }

                        if (Remarks == "0" || Remarks == "1")
                        {
                            double TempQty = 0;
                            double TempQty1 = 0;
                            double MaxQty = 0;

                            if (dataGridView1[ColIndex, 19].Value != null && dataGridView1[ColIndex, 19].Value.ToString() != "")
                            {
                                MaxQty = System.Convert.ToDouble(dataGridView1[ColIndex, 19].Value.ToString());
                            }

                            if (dataGridView1[ColIndex, RowIndex].Value != null && dataGridView1[ColIndex, RowIndex].Value.ToString() != "")
                            {
                                if (dataGridView1[0, RowIndex].Value.ToString() == "0")
                                {
                                    TempQty = System.Convert.ToDouble(dataGridView1[ColIndex, RowIndex].Value.ToString());
                                    OrderQty = OrderQty + TempQty;
                                    
                                }
                                else {
                                    TempQty1 = System.Convert.ToDouble(dataGridView1[ColIndex, RowIndex].Value.ToString());
                                    DispatchQty = DispatchQty + TempQty1;
                                }
                            }
                            // The stock cell colour is set after each order or dispatch row from
                            // the running dispatch sum, so the last such row decides the colour.
                            // With stock 10, dispatches of 4 and 6 give 10 and green, 4 and 7 give
                            // 11 and red, and no dispatch gives white. An empty stock cell counts
                            // as 0.
                            if (DispatchQty  > MaxQty)
                            {
                                dataGridView1[ColIndex, 19].Style.BackColor = Color.Red;
                            }
                            else if (DispatchQty == MaxQty && DispatchQty > 0)
                            {
                                dataGridView1[ColIndex, 19].Style.BackColor = Color.Green;
                            }
                            else {
                                dataGridView1[ColIndex, 19].Style.BackColor =Color.White;
                            }
                        }

                    }
                    // For each item, the order sum goes into the ORDER TOTAL row and the dispatch
                    // sum into the DIS.TOT row, both as text.
                    dataGridView1[ColIndex, dataGridView1.Rows.Count - 2].Value = OrderQty.ToString();
                    dataGridView1[ColIndex, dataGridView1.Rows.Count - 1].Value = DispatchQty.ToString();
                }

                // The second pass sums column Count - 2 as integers over dispatch rows only. It
                // writes the result with thousands separators ("N0") into DIS.TOT; ORDER TOTAL
                // gets no value in that column from this pass.
                int Qty = 0;
                for (int RowIndex = 20; RowIndex < dataGridView1.Rows.Count - 2; RowIndex++)
                {
                    string RemarkFlag = "";
                    if (dataGridView1[0, RowIndex].Value != null && dataGridView1[0, RowIndex].Value.ToString() != "")
                    {
                        RemarkFlag = dataGridView1[0, RowIndex].Value.ToString();
                    }

                    if (RemarkFlag == "1")
                    {

                        if (dataGridView1[dataGridView1.Columns.Count - 2, RowIndex].Value != null && dataGridView1[dataGridView1.Columns.Count - 2, RowIndex].Value.ToString() != "")
                        {

                            Qty = Qty + int.Parse(dataGridView1[dataGridView1.Columns.Count - 2, RowIndex].Value.ToString());

                        }
                    }
                }
                dataGridView1[dataGridView1.Columns.Count - 2, dataGridView1.Rows.Count - 1].Value =Qty.ToString("N0");

                // The third pass runs up to Rows.Count so the two total rows are included. For
                // those rows and for each order or dispatch row, it sums all item cells into Count
                // - 3 and counts the positive entries into Count - 1. For example, cells 5, 0 and
                // 3 give 8 and 2; a negative value lowers the sum but is not counted.
                for (int RowIndex = 20; RowIndex < dataGridView1.Rows.Count; RowIndex++)
                {
                    double Amt = 0;

                    string str = "";
                    if (dataGridView1[0, RowIndex].Value != null && dataGridView1[0, RowIndex].Value.ToString() != "")
                    {
                        str = dataGridView1[0, RowIndex].Value.ToString();
                    }

                    if (str == "0" || str == "1" || RowIndex == dataGridView1.Rows.Count - 1 || RowIndex == dataGridView1.Rows.Count - 2)
                    {
                        int NoOfItem = 0;
                        for (int ColIndex = 36; ColIndex < dataGridView1.Columns.Count - 3; ColIndex++)
                        {
                            double TempAmt = 0;
                            if (dataGridView1[ColIndex, RowIndex].Value != null && dataGridView1[ColIndex, RowIndex].Value.ToString() != "")
                            {
                                TempAmt = System.Convert.ToDouble(dataGridView1[ColIndex, RowIndex].Value.ToString());
                                if (TempAmt > 0) NoOfItem = NoOfItem + 1;

                                Amt = Amt + TempAmt;
                            }
                        }
                        dataGridView1[dataGridView1.Columns.Count - 1, RowIndex].Value = NoOfItem;
                        dataGridView1[dataGridView1.Columns.Count - 3, RowIndex].Value = Amt;
                        dataGridView1[dataGridView1.Columns.Count - 3, RowIndex].Style.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Turns the number in txtInvNo into the invoice number shown in txtInvoiceNo, treating
        /// empty text as 0. Non-numeric text makes Convert.ToInt32 throw; the error is shown and
        /// logged, and txtInvoiceNo is left unchanged. Setting txtInvoiceNo.Text raises
        /// txtInvoiceNo_TextChanged whenever the text differs.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int i = 0;
                if (txtInvNo.Text.Length > 0)
                    i = System.Convert.ToInt32(txtInvNo.Text);

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(i);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Formats the number with the "SalesGOrderNew" section of the company INI, using the
        /// current prefix, number and suffix boxes.
        /// </summary>
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo(txtPrefix.Text, "SalesGOrderNew", txtInvNo.Text.ToString(), txtInvoiceNo.Text.ToString(), txtSuffix.Text.ToString());
        }

        /// <summary>
        /// Builds the number by replacing the tokens PFX, INVOICENO, INVNO and SFX in the format
        /// read from section SectionName, which defaults to "PFX-INVOICENO-SFX". For example, with
        /// Prefix "SO", InvoiceNo "12" and an empty txtSuffix, the default format gives "SO-12".
        /// Errors are shown and logged, and "" is returned.
        /// </summary>
        public string Set_strInvoiceNo(string Prefix, string SectionName, string InvNo, string InvoiceNo, string Suffix)
        {
            try
            {
                string InvoiceNo1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, SectionName, "strInvoiceFormat", "PFX-INVOICENO-SFX");
                InvoiceNo1 = InvoiceNo1.Replace("PFX", Prefix);
                InvoiceNo1 = InvoiceNo1.Replace("INVOICENO", InvoiceNo);
                InvoiceNo1 = InvoiceNo1.Replace("INVNO", InvNo);
                // The test reads txtSuffix.Text, not the Suffix argument. When it is empty only
                // the literal "-SFX" is removed, so a format that writes SFX without the hyphen
                // keeps the token.
                if (txtSuffix.Text.Length > 0)
                    InvoiceNo1 = InvoiceNo1.Replace("SFX", Suffix);
                else
                    InvoiceNo1 = InvoiceNo1.Replace("-SFX", "");

                return InvoiceNo1;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Places and sizes the haste pick list and gives it the haste account group number. When
        /// the company INI key ShowOnlyCustHaste is "T" (default "F"), the id of the customer
        /// selected in alstcustomerNew is passed to the list as CustomerId.
        /// </summary>
        private void alstHaste_ShowList()
        {
            alstHaste.X_Axis = (this.gbWorkOrder.Location.X + 300);
            alstHaste.Y_Axis = (this.gbWorkOrder.Location.Y + 141);
            alstHaste.W_Width = 420;
            alstHaste.H_Height = 350;

            alstHaste.objCmp = Program.MyCmp2;
            alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ShowOnlyCustHaste", "F") == "T")
                alstHaste.CustomerId = alstcustomerNew.SelId;

            alstHaste.strSectionName = "UserAccountList12";
        }
    }
}
