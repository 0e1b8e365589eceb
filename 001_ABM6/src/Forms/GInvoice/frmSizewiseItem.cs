/*
 * Shows one item's quantities per size in a grid, with one row per colour, and turns the edited
 * grid back into a list of OrderTransaction objects. On load it builds the columns, splits each
 * incoming transaction in lstInvoiceTran into one row per comma-separated colour, and fills
 * per-size stock balances from a stock summary query per colour. The grid's trailing add-row is
 * used throughout as a totals row: loops stop one row short of it, Grid_Calculation rewrites it
 * after every cell change, and CellEnter keeps it read-only while opening the fourteen columns at
 * index 8 to 21 of data rows for editing. Saving replaces lstInvoiceTran: with InvType "Order",
 * rows whose size quantities match are merged into one transaction with joined colour lists;
 * otherwise each row with a positive total becomes its own transaction and Check_MultipleSize sets
 * blnsizeflag. Results are left in the public fields lstInvoiceTran, TotalQty, blnsizeflag and
 * CancelFlag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using LorraTor;
using IxveRix;
using IxveRix.Defination;
using ABM6_Reference;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmSizewiseItem : Form
    {
        /// <summary>
        /// X_Axis and Y_Axis are the screen point that Load places the form beside; they are used
        /// only when both are greater than zero.
        /// </summary>
        public int X_Axis, Y_Axis, W_Width, H_Height;
        public List<AmisysItem> Myitems = new List<AmisysItem>();
        public string DisplayMember = "am_accname", ValueMember = "am_accid";
        public DataTable dt = new DataTable();
        public string InitialString = "", Initialstring2 = "";
        /// <summary>
        /// Stays "F" unless the Cancel handler runs, which sets it to "T".
        /// </summary>
        public string CancelFlag = "F";
        public double Qty = 0;
        /// <summary>
        /// Holds the message that each catch block builds, shows in a message box and writes to the
        /// exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Working buffers that FillGV_Order consumes while it splits colour lists; when a
        /// transaction has null ColorIds, whatever these hold at that moment is split instead.
        /// </summary>
        public string strColorId = "";
        public string strColorS = "";
        public bool EnterKeyPressed;
        public int TextBoxHeight, TextBoxWidth;

        /// <summary>
        /// Itemname is shown in the header label and must not be null, because Load calls ToString
        /// on it; ItemId is passed to both stock summary queries.
        /// </summary>
        public string Itemname = "";
        public long ItemId = 0;

        /// <summary>
        /// Input and output at once: FillGV_Order reads it on load, and Save_Order, Save_Invoice
        /// and Cancel each replace it with a new list.
        /// </summary>
        public List<OrderTransaction> lstInvoiceTran = new List<OrderTransaction>();
        /// <summary>
        /// Group counter for Save_Order; that method never resets it, so new groups are numbered
        /// from its current value plus one.
        /// </summary>
        public int myNo = 0;

        /// <summary>
        /// "Order" sends Save to Save_Order; any other value sends it to Save_Invoice followed by
        /// Check_MultipleSize.
        /// </summary>
        public string InvType = "Order";

        /// <summary>
        /// TotalQty is copied from the totals row's Total cell on save and set to 0 on cancel.
        /// blnsizeflag is only ever set to true in this class, by Check_MultipleSize.
        /// </summary>
        public double TotalQty=0;
        public bool blnsizeflag = false;

        /// <summary>
        /// Position of the last finished cell edit, written by CellEndEdit; both stay -1 until the
        /// first edit ends.
        /// </summary>
        private int currentrow = -1;
        private int currentcell = -1;

        public frmSizewiseItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Styles the form, positions it, then builds and fills the grid; the whole sequence shares
        /// one try block, so a failure at any step skips every step after it and only shows the
        /// message.
        /// </summary>
        private void frmSizewiseItem_Load(object sender, EventArgs e)
        {
            try
            {                
                // The INI value is parsed as an integer and used as an ARGB colour; a missing or
                // non-numeric value throws here, before any grid setup happens.
                BackColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(Company.ColorsINI, "Footer", "BackColor")));

                btnOK.BackColor = Color.LightGray;
                btnOK.ForeColor = Color.Black;
                btnCancel.BackColor = Color.LightGray;
                btnCancel.ForeColor = Color.Black;
                lblName.ForeColor = Color.Yellow;
                lblName.Font = new Font("Calibri", 11, FontStyle.Bold);


                // Enter and Esc on the form then press Save and Cancel.
                this.AcceptButton = btnOK;
                this.CancelButton = btnCancel;
                ResizeRedraw = false;

                // The form is moved only when both coordinates are positive; otherwise it keeps
                // its default location.
                if (X_Axis > 0 && Y_Axis > 0)
                {
                    this.Left = X_Axis - 50;

                    // Chooses below or above the point by comparing Y_Axis with the form's height.
                    // With Height 300 and X_Axis 400, Left becomes 350; Y_Axis 200 gives Top 322
                    // (below), and Y_Axis 500 gives Top 500 - 300 + 92 = 292 (above).
                    if (Y_Axis < Height)
                    {
                        this.Top = Y_Axis + 122;
                    }
                    else
                    {
                        this.Top = Y_Axis - this.Height + 92;
                    }
                }



                ResizeRedraw = false;

                lblName.Text = Itemname.ToString();
                // Must come before the fill, because FillGV_Order addresses every cell by column
                // name and the columns exist only after AddColumns.
                AddColumns();

                // Both branches fill through FillGV_Order, so the grid is laid out and stocked the
                // same way whatever InvType is.
                if (InvType == "Order")
                {
                    FillGV_Order();
                }
                else
                {
                    FillGV_Order();
                }

                // Setting CurrentCell raises CellEnter, which sets the grid's ReadOnly state. With
                // no transactions the only row is the totals row, so the focus lands there and the
                // grid stays read-only.
                if (dataGridView1.Rows.Count > 0)
                {
                    dataGridView1.CurrentCell = dataGridView1["M", 0];
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Builds the result list from the grid. btnOK carries DialogResult.OK, so when the form is
        /// shown modally it closes after this handler returns, whichever branch ran and whether or
        /// not it threw.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (InvType == "Order")
                {
                    Save_Order();
                }
                else
                {
                    Save_Invoice();
                    // Runs on the grid after Save_Invoice has rebuilt the list, so the flag
                    // reflects the grid's cells rather than the saved transactions.
                    Check_MultipleSize();
                }
            }
            catch (Exception ex)
            {
                // Produces text such as "Err ~ frmSizewiseItem ~  btnOK_Click()  :   <message>
                // Source : <source>". Save_Order has no catch of its own, so any exception it
                // throws is reported here.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Counts how many of the columns at index 8 to 21 hold a positive quantity in any data
        /// row, and sets blnsizeflag when exactly one such column is found. It never sets the flag
        /// back to false.
        /// </summary>
        public void Check_MultipleSize()
        {
            try
            {
                int j = 0;
                // Walks the fourteen columns at index 8 through 21, taking each column in turn and
                // checking it across all rows.
                for (int i = 8; i <= 21; i++)
                {
                    // Stops before the last row, so totals row values are never counted.
                    for (int k = 0; k < dataGridView1.Rows.Count - 1; k++)
                    {
                        double dblValue = 0;

                        if (dataGridView1[i, k].Value != null && dataGridView1[i, k].Value.ToString() != "")
                        {
                            // A non-numeric cell throws here; the catch reports it and blnsizeflag
                            // keeps its previous value.
                            dblValue = Convert.ToDouble(dataGridView1[i, k].Value.ToString());
                        }

                        if (dblValue > 0)
                        {
                            j++;
                            // This break leaves only the row loop, so j counts columns that have a
                            // positive value, not cells.
                            break;
                        }

                    }
                }


                // Example: 2 in one column on row 0 and 1 in the same column on row 1 give j = 1,
                // so the flag is set; a second column with any positive value gives j = 2, and the
                // flag is left as it was.
                if (j == 1)
                {
                    blnsizeflag = true;
                }




                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Discards any result: the list is replaced by an empty one, CancelFlag becomes "T" and
        /// TotalQty becomes 0 before the form closes.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            lstInvoiceTran = new List<OrderTransaction>();
            CancelFlag = "T";
            TotalQty = 0;
            this.Close();
        }

        /// <summary>
        /// Records only where the edit ended; no recalculation happens here, because
        /// CellValueChanged already handles that.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }

        /// <summary>
        /// Recomputes the grid-wide ReadOnly state every time a cell is entered. The grid is first
        /// locked, then unlocked only for the columns at index 8 to 21 on rows other than the
        /// totals row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int currentColumnIndex = dataGridView1.CurrentCell.ColumnIndex;
                int rowindex = dataGridView1.CurrentCell.RowIndex;

                // ReadOnly is a property of the whole grid, so the value chosen for the entered
                // cell applies until the next CellEnter.
                dataGridView1.ReadOnly = true;

                // The last row holds the column sums written by Grid_Calculation, so it always
                // stays locked.
                if (dataGridView1.Rows.Count - 1 == rowindex)
                { return; }


                // Example: entering column 10 on row 0 of a three-row grid unlocks the grid;
                // entering column 3, or any column on row 2, leaves it locked.
                if ((currentColumnIndex >= 8 && currentColumnIndex <= 21))
                { dataGridView1.ReadOnly = false; return; }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates every row total and the totals row after any cell value change, so the sums
        /// are always rebuilt from scratch rather than adjusted.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Grid_Calculation();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Attaches the CheckKeyDigit key filter to the editing control whenever a cell in the
        /// column named "Rate" starts editing; editing in every other column gets no filter from
        /// this code.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int currentColumnIndex = dataGridView1.CurrentCell.ColumnIndex;
                string ColumnName = dataGridView1.Columns[currentColumnIndex].Name;

                if (ColumnName == "Rate")
                {
                    e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
                }

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }

        /// <summary>
        /// Renumbers the first column as 1, 2, 3 and so on down the data rows, leaving the totals
        /// row unnumbered; it is called after a row is deleted so the numbers stay consecutive.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long RowsCount = dataGridView1.Rows.Count;

                for (int i = 0; i < RowsCount - 1; i++)
                {
                    dataGridView1[0, i].Value = i + 1;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The Delete key removes the current row and then renumbers the rows that remain.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    // The totals row, which is the last row, can never be deleted this way.
                    if (dataGridView1.CurrentCell.RowIndex != dataGridView1.Rows.Count - 1)
                    {
                        dataGridView1.Rows.RemoveAt(dataGridView1.CurrentCell.RowIndex);
                        Fill_SequenceNo();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Sets each data row's Total to the sum of its fourteen size cells, and writes each size
        /// column's sum and the grand total into the last row, which it then colours with the
        /// program's last-row colours.
        /// </summary>
        public void Grid_Calculation()
        {
            try
            {
                // Column sums accumulated across all data rows; each one ends up in the matching
                // cell of the totals row.
                double ss = 0, mm = 0, ll = 0, xll = 0, xxll = 0, xxxl = 0, xxxxl = 0, xxxxxl = 0, xxs = 0, xxxxxl2 = 0, xxxxxl3 = 0, xxxxxl4 = 0, xxxxxl5 = 0, xxxxxl6 = 0, xxxxxl7 = 0, Total = 0;

                // Stops before the last row, which is the row being written, so old totals are
                // never added into new ones.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)

                {
                    double dblS = 0, dblM = 0, dblL = 0, dblXL = 0, dbl2XL = 0, dbl3XL = 0, dbl4XL = 0, dbl5XL = 0, dblX = 0, dbl6XL = 0, dbl7XL = 0, dbl8XL = 0, dbl9XL = 0, dbl10XL = 0, dblTOTAL = 0;

                    // Blank or whitespace cells count as 0. Non-numeric text throws, and the catch
                    // at the end then reports the error and skips the recalculation.
                    if (dataGridView1["S", i].Value != null && dataGridView1["S", i].Value.ToString().Trim() != "")
                    {
                        dblS = Convert.ToDouble(dataGridView1["S", i].Value.ToString());
                        ss = ss + dblS;
                    }
                    if (dataGridView1["M", i].Value != null && dataGridView1["M", i].Value.ToString().Trim() != "")
                    {
                        dblM = Convert.ToDouble(dataGridView1["M", i].Value.ToString());
                        mm = mm + dblM;
                    }
                    if (dataGridView1["L", i].Value != null && dataGridView1["L", i].Value.ToString().Trim() != "")
                    {
                        dblL = Convert.ToDouble(dataGridView1["L", i].Value.ToString());
                        ll = ll + dblL;
                    }
                    if (dataGridView1["XL", i].Value != null && dataGridView1["XL", i].Value.ToString().Trim() != "")
                    {
                        dblXL = Convert.ToDouble(dataGridView1["XL", i].Value.ToString());
                        xll = xll + dblXL;
                    }
                    if (dataGridView1["2XL", i].Value != null && dataGridView1["2XL", i].Value.ToString().Trim() != "")
                    {
                        dbl2XL = Convert.ToDouble(dataGridView1["2XL", i].Value.ToString());
                        xxll = xxll + dbl2XL;
                    }
                    if (dataGridView1["3XL", i].Value != null && dataGridView1["3XL", i].Value.ToString().Trim() != "")
                    {
                        dbl3XL = Convert.ToDouble(dataGridView1["3XL", i].Value.ToString());
                        xxxl = xxxl + dbl3XL;
                    }
                    if (dataGridView1["4XL", i].Value != null && dataGridView1["4XL", i].Value.ToString().Trim() != "")
                    {
                        dbl4XL = Convert.ToDouble(dataGridView1["4XL", i].Value.ToString());
                        xxxxl = xxxxl + dbl4XL;
                    }
                    if (dataGridView1["5XL", i].Value != null && dataGridView1["5XL", i].Value.ToString().Trim() != "")
                    {
                        dbl5XL = Convert.ToDouble(dataGridView1["5XL", i].Value.ToString());
                        xxxxxl = xxxxxl + dbl5XL;
                    }
                    if (dataGridView1["6XL", i].Value != null && dataGridView1["6XL", i].Value.ToString().Trim() != "")
                    {
                        dbl6XL = Convert.ToDouble(dataGridView1["6XL", i].Value.ToString());
                        xxxxxl2 = xxxxxl2 + dbl6XL;
                    }
                    if (dataGridView1["7XL", i].Value != null && dataGridView1["7XL", i].Value.ToString().Trim() != "")
                    {
                        dbl7XL = Convert.ToDouble(dataGridView1["7XL", i].Value.ToString());
                        xxxxxl3 = xxxxxl3 + dbl7XL;
                    }
                    if (dataGridView1["8XL", i].Value != null && dataGridView1["8XL", i].Value.ToString().Trim() != "")
                    {
                        dbl8XL = Convert.ToDouble(dataGridView1["8XL", i].Value.ToString());
                        xxxxxl4 = xxxxxl4 + dbl8XL;
                    }
                    if (dataGridView1["9XL", i].Value != null && dataGridView1["9XL", i].Value.ToString().Trim() != "")
                    {
                        dbl9XL = Convert.ToDouble(dataGridView1["9XL", i].Value.ToString());
                        xxxxxl5 = xxxxxl5 + dbl9XL;
                    }
                    if (dataGridView1["10XL", i].Value != null && dataGridView1["10XL", i].Value.ToString().Trim() != "")
                    {
                        dbl10XL = Convert.ToDouble(dataGridView1["10XL", i].Value.ToString());
                        xxxxxl6 = xxxxxl6 + dbl10XL;
                    }
                    if (dataGridView1["XS", i].Value != null && dataGridView1["XS", i].Value.ToString().Trim() != "")
                    {
                        dblX = Convert.ToDouble(dataGridView1["XS", i].Value.ToString());
                        xxs = xxs + dblX;
                    }
                    // Example: S = 2, M = 3 and every other size blank give a row Total of 5, and
                    // 5 is also added to the grand total.
                    dblTOTAL = dblS + dblM + dblL + dblXL + dbl2XL + dbl3XL + dbl4XL + dbl5XL + dbl6XL + dbl7XL + dbl8XL + dbl9XL + dbl10XL + dblX;
                    dataGridView1["Total", i].Value = dblTOTAL;
                    Total = Total + dblTOTAL;
                }

                // The sums go into the last row, which is the grid's add-row, as strings; the
                // per-row totals above are stored as doubles.
                int gridrowscount = dataGridView1.Rows.Count;
                // Column index 2 of the totals row gets the label "Total".
                dataGridView1[2, gridrowscount - 1].Value = "Total";
                dataGridView1["S", gridrowscount - 1].Value = ss.ToString();
                dataGridView1["M", gridrowscount - 1].Value = mm.ToString();
                dataGridView1["L", gridrowscount - 1].Value = ll.ToString();
                dataGridView1["XL", gridrowscount - 1].Value = xll.ToString();
                dataGridView1["2XL", gridrowscount - 1].Value = xxll.ToString();
                dataGridView1["3XL", gridrowscount - 1].Value = xxxl.ToString();
                dataGridView1["4XL", gridrowscount - 1].Value = xxxxl.ToString();
                dataGridView1["XS", gridrowscount - 1].Value = xxs.ToString();
                dataGridView1["5XL", gridrowscount - 1].Value = xxxxxl.ToString();
                dataGridView1["6XL", gridrowscount - 1].Value = xxxxxl2.ToString();
                dataGridView1["7XL", gridrowscount - 1].Value = xxxxxl3.ToString();
                dataGridView1["8XL", gridrowscount - 1].Value = xxxxxl4.ToString();
                dataGridView1["9XL", gridrowscount - 1].Value = xxxxxl5.ToString();
                dataGridView1["10XL", gridrowscount - 1].Value = xxxxxl6.ToString();
                dataGridView1["Total", gridrowscount - 1].Value = Total.ToString();

                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPress filter for the Rate column: any character that is not a digit and whose code is
        /// neither 8 nor 46 is suppressed.
        /// </summary>
        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Setting Handled to true stops the editing control from receiving the character,
                // so it never reaches the cell text.
                if (!Char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                    e.Handled = true;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Clears the grid and lets AmiGridView.SetGridViewInvoice build the "SalesColorSize"
        /// column set, which must contain every column name used elsewhere in this class, such as S
        /// through 10XL, XS, Total, flag, Color, ColorId, Stock and the S-prefixed stock columns.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // Adding rows is turned off while the columns are built and turned back on
                // afterwards, so the grid ends with exactly one add-row, which every other method
                // treats as the totals row.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("SalesColorSize", ref dataGridView1);

                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToResizeRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Loads one grid row per transaction with its colour fields copied whole, unlike
        /// FillGV_Order, which splits them, and fills no stock columns.
        /// </summary>
        public void FillGV_Invoice()
        {
            try
            {
                dataGridView1.Rows.Clear();

                for (int i = 0; i < lstInvoiceTran.Count; i++)
                {
                    dataGridView1.Rows.Add();


                    // Row numbers are one-based and match the transaction's position in the list.
                    dataGridView1[0, i].Value = i + 1;
                    dataGridView1["Color", i].Value = lstInvoiceTran[i].Color__IT_Color;
                    dataGridView1["ColorId", i].Value = lstInvoiceTran[i].ColorIds__IT_ColorIds;
                    dataGridView1["S", i].Value = lstInvoiceTran[i].S__IT_S.ToString();
                    dataGridView1["M", i].Value = lstInvoiceTran[i].M__IT_M.ToString();
                    dataGridView1["L", i].Value = lstInvoiceTran[i].L__IT_L.ToString();
                    dataGridView1["XL", i].Value = lstInvoiceTran[i].XL__IT_XL.ToString();
                    dataGridView1["2XL", i].Value = lstInvoiceTran[i].TwoXL__IT_2XL.ToString();
                    dataGridView1["3XL", i].Value = lstInvoiceTran[i].ThreeXL__IT_3XL.ToString();
                    dataGridView1["4XL", i].Value = lstInvoiceTran[i].FourXL__IT_4XL.ToString();
                    dataGridView1["5XL", i].Value = lstInvoiceTran[i].FiveXL__IT_5XL.ToString();
                    dataGridView1["6XL", i].Value = lstInvoiceTran[i].SixXL__IT_6XL.ToString();
                    dataGridView1["7XL", i].Value = lstInvoiceTran[i].SevenXL__IT_7XL.ToString();
                    dataGridView1["8XL", i].Value = lstInvoiceTran[i].EightXL__IT_8XL.ToString();
                    dataGridView1["9XL", i].Value = lstInvoiceTran[i].NineXL__IT_9XL.ToString();
                    dataGridView1["10XL", i].Value = lstInvoiceTran[i].TenXL__IT_10XL.ToString();
                    dataGridView1["XS", i].Value = lstInvoiceTran[i].XS__IT_XS.ToString();
                    // "0" marks the row as not yet grouped; Save_Order depends on this value.
                    dataGridView1["flag", i].Value = "0";


                }

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Expands each transaction into one row per colour, copying the transaction's size
        /// quantities into every row, and fills per-size stock balances for each row from the stock
        /// summary. The stock sums for all rows are written into the totals row at the end.
        /// </summary>
        public void FillGV_Order()
        {
            try
            {

                dataGridView1.Rows.Clear();


                // Builds a date string from Program.Year2 followed by "-03-31" and parses it with
                // Convert.ToDateTime; both stock queries are given this date.
                string str = Program.Year2.ToString();
                str += "-03-31";

                DateTime startDate = Convert.ToDateTime(str);



                int Rowno = 0;

                // Stock sums across every expanded row of every transaction, written into the
                // totals row after the loop.
                double dblTotStock = 0, dblTotSS = 0, dblTotSM = 0, dblTotSL = 0, dblTotSXL = 0, dblTotS2XL = 0, dblTotS3XL = 0, dblTotS4XL = 0, dblTotS5XL = 0, dblTotS6XL = 0, dblTotS7XL = 0, dblTotS8XL = 0, dblTotS9XL = 0, dblTotS10XL = 0, dblTotSXS = 0;
                for (int i = 0; i < lstInvoiceTran.Count; i++)
                {

                    // When ColorIds is null the buffers are not reloaded. After a previous
                    // transaction has been fully split they are empty, so this transaction yields
                    // one row with a blank colour and a blank colour id.
                    if (lstInvoiceTran[i].ColorIds__IT_ColorIds != null)
                    {
                        strColorId = lstInvoiceTran[i].ColorIds__IT_ColorIds.ToString();
                        strColorS = lstInvoiceTran[i].Color__IT_Color.ToString();
                    }
                    // The trailing comma makes every entry, including the last, end in a comma, so
                    // the loop below can cut one entry at a time.
                    strColorId += ",";
                    strColorS += ",";

                    // Example: ColorIds "3,7" and Color "Red,Blue" become "3,7," and "Red,Blue,",
                    // which give a row with 3 and Red, then a row with 7 and Blue; the id buffer
                    // is then empty and the loop ends.
                    while (strColorId.Contains(","))
                    {
                        int Index = strColorId.IndexOf(',');
                        string strtemp1 = strColorId.Substring(0, Index);

                        // Color must hold at least as many comma-separated entries as ColorIds;
                        // otherwise IndexOf returns -1, Substring throws, and the catch ends the
                        // whole fill.
                        int Index1 = strColorS.IndexOf(',');
                        string strtemp11 = strColorS.Substring(0, Index1);

                        dataGridView1.Rows.Add();

                        dataGridView1[0, Rowno].Value = Rowno + 1;
                        dataGridView1["Color", Rowno].Value = strtemp11;
                        dataGridView1["ColorId", Rowno].Value = strtemp1;

                        // Every row split from the same transaction gets identical size
                        // quantities, which is what lets Save_Order merge them back into one
                        // transaction.
                        dataGridView1["S", Rowno].Value = lstInvoiceTran[i].S__IT_S.ToString();
                        dataGridView1["M", Rowno].Value = lstInvoiceTran[i].M__IT_M.ToString();
                        dataGridView1["L", Rowno].Value = lstInvoiceTran[i].L__IT_L.ToString();
                        dataGridView1["XL", Rowno].Value = lstInvoiceTran[i].XL__IT_XL.ToString();
                        dataGridView1["2XL", Rowno].Value = lstInvoiceTran[i].TwoXL__IT_2XL.ToString();
                        dataGridView1["3XL", Rowno].Value = lstInvoiceTran[i].ThreeXL__IT_3XL.ToString();
                        dataGridView1["4XL", Rowno].Value = lstInvoiceTran[i].FourXL__IT_4XL.ToString();
                        dataGridView1["5XL", Rowno].Value = lstInvoiceTran[i].FiveXL__IT_5XL.ToString();
                        dataGridView1["6XL", Rowno].Value = lstInvoiceTran[i].SixXL__IT_6XL.ToString();
                        dataGridView1["7XL", Rowno].Value = lstInvoiceTran[i].SevenXL__IT_7XL.ToString();
                        dataGridView1["8XL", Rowno].Value = lstInvoiceTran[i].EightXL__IT_8XL.ToString();
                        dataGridView1["9XL", Rowno].Value = lstInvoiceTran[i].NineXL__IT_9XL.ToString();
                        dataGridView1["10XL", Rowno].Value = lstInvoiceTran[i].TenXL__IT_10XL.ToString();
                        dataGridView1["XS", Rowno].Value = lstInvoiceTran[i].XS__IT_XS.ToString();

                        // Drops the entry just used, including its comma, from both buffers, so
                        // each pass of the loop handles the next colour.
                        strColorId = strColorId.Substring(Index + 1);
                        strColorS = strColorS.Substring(Index1 + 1);

                        DataTable dtStockIn = new DataTable();

                        // A blank colour id stays 0 and selects the item-wide query below; a
                        // non-numeric id makes long.Parse throw.
                        long ColorId = 0;
                        if (strtemp1.Length > 0)
                        {
                            ColorId = long.Parse(strtemp1);
                        }

                        // The summary is read into dtStockIn, and only its first row is used
                        // below. A row with a colour reads that colour's stock; one without reads
                        // the whole item's.
                        if (ColorId > 0)
                        {
                            Program.ObjItemDL.ReadAll_Item_StockSummary_ZENVATEC(ref dtStockIn, startDate, ItemId, 0, ColorId);
                        }
                        else
                        {
                            Program.ObjItemDL.ReadAll_Item_StockSummary_Res(ref dtStockIn, startDate, ItemId, 0);
                        }
                        


                        // When the summary returns no rows, this row's stock cells are left unset
                        // and the totals are not changed.
                        if (dtStockIn.Rows.Count > 0)
                        {

                            double dblStock = 0, dblInQty = 0, dblOutQty = 0, dblOutS = 0, dblOutM = 0, dblOutL = 0, dblOutXL = 0, dblOut2XL = 0, dblOut3XL = 0, dblOut4XL = 0, dblOut5XL = 0, dblOut6XL = 0, dblOut7XL = 0, dblOut8XL = 0, dblOut9XL = 0, dblOut10XL = 0, dblOutXS = 0;
                            double dblInS = 0, dblInM = 0, dblInL = 0, dblInXL = 0, dblIn2XL = 0, dblIn3XL = 0, dblIn4XL = 0, dblIn5XL = 0, dblIn6XL = 0, dblIn7XL = 0, dblIn8XL = 0, dblIn9XL = 0, dblIn10XL = 0, dblInXS = 0;
                            double dblSS = 0, dblSM = 0, dblSL = 0, dblSXL = 0, dblS2XL = 0, dblS3XL = 0, dblS4XL = 0, dblS5XL = 0, dblS6XL = 0, dblS7XL = 0, dblS8XL = 0, dblS9XL = 0, dblS10XL = 0, dblSXS = 0;
                            // Always 0, so only the first summary row is read; in every In and Out
                            // column, a blank value counts as 0.
                            int ro = 0;

                            if (dtStockIn.Rows[ro]["InQty"] != null && dtStockIn.Rows[ro]["InQty"].ToString() != "") { dblInQty = Convert.ToDouble(dtStockIn.Rows[ro]["InQty"].ToString()); }
                            if (dtStockIn.Rows[ro]["OutQty"] != null && dtStockIn.Rows[ro]["OutQty"].ToString() != "") { dblOutQty = Convert.ToDouble(dtStockIn.Rows[ro]["OutQty"].ToString()); }
                            if (dtStockIn.Rows[ro]["OutS"] != null && dtStockIn.Rows[ro]["OutS"].ToString() != "") { dblOutS = Convert.ToDouble(dtStockIn.Rows[ro]["OutS"].ToString()); }
                            if (dtStockIn.Rows[ro]["OutM"] != null && dtStockIn.Rows[ro]["OutM"].ToString() != "") { dblOutM = Convert.ToDouble(dtStockIn.Rows[ro]["OutM"].ToString()); }
                            if (dtStockIn.Rows[ro]["OutL"] != null && dtStockIn.Rows[ro]["OutL"].ToString() != "") { dblOutL = Convert.ToDouble(dtStockIn.Rows[ro]["OutL"].ToString()); }
                            if (dtStockIn.Rows[ro]["OutXL"] != null && dtStockIn.Rows[ro]["OutXL"].ToString() != "") { dblOutXL = Convert.ToDouble(dtStockIn.Rows[ro]["OutXL"].ToString()); }
                            if (dtStockIn.Rows[ro]["Out2XL"] != null && dtStockIn.Rows[ro]["Out2XL"].ToString() != "") { dblOut2XL = Convert.ToDouble(dtStockIn.Rows[ro]["Out2XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["Out3XL"] != null && dtStockIn.Rows[ro]["Out3XL"].ToString() != "") { dblOut3XL = Convert.ToDouble(dtStockIn.Rows[ro]["Out3XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["Out4XL"] != null && dtStockIn.Rows[ro]["Out4XL"].ToString() != "") { dblOut4XL = Convert.ToDouble(dtStockIn.Rows[ro]["Out4XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["OutXS"] != null && dtStockIn.Rows[ro]["OutXS"].ToString() != "") { dblOutXS = Convert.ToDouble(dtStockIn.Rows[ro]["OutXS"].ToString()); }
                            if (dtStockIn.Rows[ro]["Out5XL"] != null && dtStockIn.Rows[ro]["Out5XL"].ToString() != "") { dblOut5XL = Convert.ToDouble(dtStockIn.Rows[ro]["Out5XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["Out6XL"] != null && dtStockIn.Rows[ro]["Out6XL"].ToString() != "") { dblOut6XL = Convert.ToDouble(dtStockIn.Rows[ro]["Out6XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["Out7XL"] != null && dtStockIn.Rows[ro]["Out7XL"].ToString() != "") { dblOut7XL = Convert.ToDouble(dtStockIn.Rows[ro]["Out7XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["Out8XL"] != null && dtStockIn.Rows[ro]["Out8XL"].ToString() != "") { dblOut8XL = Convert.ToDouble(dtStockIn.Rows[ro]["Out8XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["Out9XL"] != null && dtStockIn.Rows[ro]["Out9XL"].ToString() != "") { dblOut9XL = Convert.ToDouble(dtStockIn.Rows[ro]["Out9XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["Out10XL"] != null && dtStockIn.Rows[ro]["Out10XL"].ToString() != "") { dblOut10XL = Convert.ToDouble(dtStockIn.Rows[ro]["Out10XL"].ToString()); }


                            if (dtStockIn.Rows[ro]["InS"] != null && dtStockIn.Rows[ro]["InS"].ToString() != "") { dblInS = Convert.ToDouble(dtStockIn.Rows[ro]["InS"].ToString()); }
                            if (dtStockIn.Rows[ro]["InM"] != null && dtStockIn.Rows[ro]["InM"].ToString() != "") { dblInM = Convert.ToDouble(dtStockIn.Rows[ro]["InM"].ToString()); }
                            if (dtStockIn.Rows[ro]["InL"] != null && dtStockIn.Rows[ro]["InL"].ToString() != "") { dblInL = Convert.ToDouble(dtStockIn.Rows[ro]["InL"].ToString()); }
                            if (dtStockIn.Rows[ro]["InXL"] != null && dtStockIn.Rows[ro]["InXL"].ToString() != "") { dblInXL = Convert.ToDouble(dtStockIn.Rows[ro]["InXL"].ToString()); }
                            if (dtStockIn.Rows[ro]["In2XL"] != null && dtStockIn.Rows[ro]["In2XL"].ToString() != "") { dblIn2XL = Convert.ToDouble(dtStockIn.Rows[ro]["In2XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["In3XL"] != null && dtStockIn.Rows[ro]["In3XL"].ToString() != "") { dblIn3XL = Convert.ToDouble(dtStockIn.Rows[ro]["In3XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["In4XL"] != null && dtStockIn.Rows[ro]["In4XL"].ToString() != "") { dblIn4XL = Convert.ToDouble(dtStockIn.Rows[ro]["In4XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["InXS"] != null && dtStockIn.Rows[ro]["InXS"].ToString() != "") { dblInXS = Convert.ToDouble(dtStockIn.Rows[ro]["InXS"].ToString()); }
                            if (dtStockIn.Rows[ro]["In5XL"] != null && dtStockIn.Rows[ro]["In5XL"].ToString() != "") { dblIn5XL = Convert.ToDouble(dtStockIn.Rows[ro]["In5XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["In6XL"] != null && dtStockIn.Rows[ro]["In6XL"].ToString() != "") { dblIn6XL = Convert.ToDouble(dtStockIn.Rows[ro]["In6XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["In7XL"] != null && dtStockIn.Rows[ro]["In7XL"].ToString() != "") { dblIn7XL = Convert.ToDouble(dtStockIn.Rows[ro]["In7XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["In8XL"] != null && dtStockIn.Rows[ro]["In8XL"].ToString() != "") { dblIn8XL = Convert.ToDouble(dtStockIn.Rows[ro]["In8XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["In9XL"] != null && dtStockIn.Rows[ro]["In9XL"].ToString() != "") { dblIn9XL = Convert.ToDouble(dtStockIn.Rows[ro]["In9XL"].ToString()); }
                            if (dtStockIn.Rows[ro]["In10XL"] != null && dtStockIn.Rows[ro]["In10XL"].ToString() != "") { dblIn10XL = Convert.ToDouble(dtStockIn.Rows[ro]["In10XL"].ToString()); }

                            // Balance equals total received minus total issued; for example, InQty
                            // 50 and OutQty 12 give a Stock of 38. Each size balance is worked out
                            // the same way from its own In and Out columns.
                            dblStock = dblInQty - dblOutQty;

                            dblSS = dblInS - dblOutS;
                            dblSM = dblInM - dblOutM;
                            dblSL = dblInL - dblOutL;
                            dblSXL = dblInXL - dblOutXL;
                            dblS2XL = dblIn2XL - dblOut2XL;
                            dblS3XL = dblIn3XL - dblOut3XL;
                            dblS4XL = dblIn4XL - dblOut4XL;
                            dblS5XL = dblIn5XL - dblOut5XL;
                            dblS6XL = dblIn6XL - dblOut6XL;
                            dblS7XL = dblIn7XL - dblOut7XL;
                            dblS8XL = dblIn8XL - dblOut8XL;
                            dblS9XL = dblIn9XL - dblOut9XL;
                            dblS10XL = dblIn10XL - dblOut10XL;
                            dblSXS = dblInXS - dblOutXS;

                            // Accumulated before rounding, so the totals row shows unrounded sums
                            // while each data row shows values rounded to two decimals.
                            dblTotStock = dblTotStock + dblStock;
                            dblTotSS = dblTotSS + dblSS;
                            dblTotSM = dblTotSM + dblSM;
                            dblTotSL = dblTotSL + dblSL;
                            dblTotSXL = dblTotSXL + dblSXL;
                            dblTotS2XL = dblTotS2XL + dblS2XL;
                            dblTotS3XL = dblTotS3XL + dblS3XL;
                            dblTotS4XL = dblTotS4XL + dblS4XL;
                            dblTotS5XL = dblTotS5XL + dblS5XL;
                            dblTotS6XL = dblTotS6XL + dblS6XL;
                            dblTotS7XL = dblTotS7XL + dblS7XL;
                            dblTotS8XL = dblTotS8XL + dblS8XL;
                            dblTotS9XL = dblTotS9XL + dblS9XL;
                            dblTotS10XL = dblTotS10XL + dblS10XL;
                            dblTotSXS = dblTotSXS + dblSXS;

                            dataGridView1["Stock", Rowno].Value = Math.Round(dblStock, 2);
                            dataGridView1["SS", Rowno].Value = Math.Round(dblSS, 2);
                            dataGridView1["SM", Rowno].Value = Math.Round(dblSM, 2);
                            dataGridView1["SL", Rowno].Value = Math.Round(dblSL, 2);
                            dataGridView1["SXL", Rowno].Value = Math.Round(dblSXL, 2);
                            dataGridView1["S2XL", Rowno].Value = Math.Round(dblS2XL, 2);
                            dataGridView1["S3XL", Rowno].Value = Math.Round(dblS3XL, 2);
                            dataGridView1["S4XL", Rowno].Value = Math.Round(dblS4XL, 2);
                            dataGridView1["S5XL", Rowno].Value = Math.Round(dblS5XL, 2);
                            dataGridView1["S6XL", Rowno].Value = Math.Round(dblS6XL, 2);
                            dataGridView1["S7XL", Rowno].Value = Math.Round(dblS7XL, 2);
                            dataGridView1["S8XL", Rowno].Value = Math.Round(dblS8XL, 2);
                            dataGridView1["S9XL", Rowno].Value = Math.Round(dblS9XL, 2);
                            dataGridView1["S10XL", Rowno].Value = Math.Round(dblS10XL, 2);
                            dataGridView1["SXS", Rowno].Value = Math.Round(dblSXS, 2);
                        }

                        // Marks the expanded row as not yet grouped, which Save_Order requires.
                        dataGridView1["flag", Rowno].Value = "0";

                        Rowno++;
                    }




                }

                // After the loop the last row is the add-row, so the stock totals land on the same
                // row that Grid_Calculation uses for its size totals.
                dataGridView1["Stock", dataGridView1.Rows.Count - 1].Value = dblTotStock.ToString();
                dataGridView1["SS", dataGridView1.Rows.Count - 1].Value = dblTotSS.ToString();
                dataGridView1["SM", dataGridView1.Rows.Count - 1].Value = dblTotSM.ToString();
                dataGridView1["SL", dataGridView1.Rows.Count - 1].Value = dblTotSL.ToString();
                dataGridView1["SXL", dataGridView1.Rows.Count - 1].Value = dblTotSXL.ToString();
                dataGridView1["S2XL", dataGridView1.Rows.Count - 1].Value = dblTotS2XL.ToString();
                dataGridView1["S3XL", dataGridView1.Rows.Count - 1].Value = dblTotS3XL.ToString();
                dataGridView1["S4XL", dataGridView1.Rows.Count - 1].Value = dblTotS4XL.ToString();
                dataGridView1["S5XL", dataGridView1.Rows.Count - 1].Value = dblTotS5XL.ToString();
                dataGridView1["S6XL", dataGridView1.Rows.Count - 1].Value = dblTotS6XL.ToString();
                dataGridView1["S7XL", dataGridView1.Rows.Count - 1].Value = dblTotS7XL.ToString();
                dataGridView1["S8XL", dataGridView1.Rows.Count - 1].Value = dblTotS8XL.ToString();
                dataGridView1["S9XL", dataGridView1.Rows.Count - 1].Value = dblTotS9XL.ToString();
                dataGridView1["S10XL", dataGridView1.Rows.Count - 1].Value = dblTotS10XL.ToString();
                dataGridView1["SXS", dataGridView1.Rows.Count - 1].Value = dblTotSXS.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Merges data rows whose size quantities match into numbered groups, then builds one
        /// OrderTransaction per group. It has no catch, so any exception it throws goes to
        /// btnOK_Click. Every data row needs a non-null flag, Total and size value here, because
        /// ToString is called on them directly.
        /// </summary>
        public void Save_Order()
        {
            int i = 0;
            for (; i < dataGridView1.Rows.Count - 1; i++)
            {
                // Flag states: "0" means not yet grouped, "-1" means skipped because the row's
                // total is zero, and a positive number is the group the row belongs to. Rows
                // flagged in an earlier pass are not examined again.
                if (dataGridView1["flag", i].Value.ToString() == "0")
                {
                    // Grid_Calculation stores Total as a double, and a zero total turns into the
                    // string "0", which this test matches.
                    if (dataGridView1["Total", i].Value.ToString() == "0")
                    {
                        dataGridView1["flag", i].Value = "-1";
                    }

                    else
                    {
                        // The row opens a new group and gets the next number.
                        myNo = myNo + 1;
                        dataGridView1["flag", i].Value = myNo.ToString();

                        // Only later rows that are still ungrouped are compared with row i, so
                        // each row joins at most one group.
                        for (int j = i + 1; j < dataGridView1.Rows.Count - 1; j++)
                        {
                            if (dataGridView1["flag", j].Value.ToString() == "0")
                            {


                                // Compares the text of all fourteen size cells; "2" and "2.0"
                                // would count as different, although rows split from one
                                // transaction carry identical strings.
                                if (dataGridView1["S", i].Value.ToString() == dataGridView1["S", j].Value.ToString()
                                    && dataGridView1["M", i].Value.ToString() == dataGridView1["M", j].Value.ToString()
                                    && dataGridView1["L", i].Value.ToString() == dataGridView1["L", j].Value.ToString()
                                    && dataGridView1["XL", i].Value.ToString() == dataGridView1["XL", j].Value.ToString()
                                    && dataGridView1["2XL", i].Value.ToString() == dataGridView1["2XL", j].Value.ToString()
                                    && dataGridView1["3XL", i].Value.ToString() == dataGridView1["3XL", j].Value.ToString()
                                    && dataGridView1["4XL", i].Value.ToString() == dataGridView1["4XL", j].Value.ToString()
                                    && dataGridView1["5XL", i].Value.ToString() == dataGridView1["5XL", j].Value.ToString()
                                    && dataGridView1["6XL", i].Value.ToString() == dataGridView1["6XL", j].Value.ToString()
                                    && dataGridView1["7XL", i].Value.ToString() == dataGridView1["7XL", j].Value.ToString()
                                    && dataGridView1["8XL", i].Value.ToString() == dataGridView1["8XL", j].Value.ToString()
                                    && dataGridView1["9XL", i].Value.ToString() == dataGridView1["9XL", j].Value.ToString()
                                    && dataGridView1["10XL", i].Value.ToString() == dataGridView1["10XL", j].Value.ToString()
                                    && dataGridView1["XS", i].Value.ToString() == dataGridView1["XS", j].Value.ToString())
                                {
                                    // Stores the group number as an int; the build loop below
                                    // compares values through ToString, so it still matches.
                                    dataGridView1["flag", j].Value = myNo;
                                }
                            }
                        }
                    }
                }
            }

            // No group was formed, either because there are no data rows or because every row
            // total is zero. The message is shown and lstInvoiceTran is left unchanged.
            if (myNo == 0)
            {
                MessageBox.Show("You Can not Save");                
            }
           
            else
            {
                // Example: rows Red (S 2, M 1, total 3), Green (all 0) and Blue (S 2, M 1, total
                // 3), with colour ids 3, 5 and 9, give one group containing Red and Blue: S 2, M
                // 1, ColorIds "3,9", Color "Red,Blue" and Pcs 6.
                lstInvoiceTran = new List<OrderTransaction>();
                // Group numbers run from 1 to myNo, so every number in that range must belong to
                // at least one row for the colour strings below to be non-empty.
                for (int k = 1; k <= myNo; k++)
                {
                    OrderTransaction objOrderTran = new OrderTransaction();

                    string colorIds1 = "";
                    string colorS1 = "";
                    double groupPcs = 0;

                    // Reuses the outer i as the row index; this is safe because the grouping loop
                    // has already finished.
                    for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1["flag", i].Value.ToString() == k.ToString())
                        {


                            // Each matching row overwrites the size values, but rows in one group
                            // have equal size text, so the result is the same whichever row is
                            // written last.
                            if (dataGridView1["S", i].Value != null && dataGridView1["S", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.S__IT_S = double.Parse(dataGridView1["S", i].Value.ToString());
                            }

                            if (dataGridView1["M", i].Value != null && dataGridView1["M", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.M__IT_M = double.Parse(dataGridView1["M", i].Value.ToString());
                            }

                            if (dataGridView1["L", i].Value != null && dataGridView1["L", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.L__IT_L = double.Parse(dataGridView1["L", i].Value.ToString());
                            }

                            if (dataGridView1["XL", i].Value != null && dataGridView1["XL", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.XL__IT_XL = double.Parse(dataGridView1["XL", i].Value.ToString());
                            }

                            if (dataGridView1["2XL", i].Value != null && dataGridView1["2XL", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.TwoXL__IT_2XL = double.Parse(dataGridView1["2XL", i].Value.ToString());
                            }

                            if (dataGridView1["3XL", i].Value != null && dataGridView1["3XL", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.ThreeXL__IT_3XL = double.Parse(dataGridView1["3XL", i].Value.ToString());
                            }

                            if (dataGridView1["4XL", i].Value != null && dataGridView1["4XL", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.FourXL__IT_4XL = double.Parse(dataGridView1["4XL", i].Value.ToString());
                            }

                            if (dataGridView1["5XL", i].Value != null && dataGridView1["5XL", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.FiveXL__IT_5XL = double.Parse(dataGridView1["5XL", i].Value.ToString());
                            }

                            if (dataGridView1["6XL", i].Value != null && dataGridView1["6XL", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.SixXL__IT_6XL = double.Parse(dataGridView1["6XL", i].Value.ToString());
                            }

                            if (dataGridView1["7XL", i].Value != null && dataGridView1["7XL", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.SevenXL__IT_7XL = double.Parse(dataGridView1["7XL", i].Value.ToString());
                            }

                            if (dataGridView1["8XL", i].Value != null && dataGridView1["8XL", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.EightXL__IT_8XL = double.Parse(dataGridView1["8XL", i].Value.ToString());
                            }

                            if (dataGridView1["9XL", i].Value != null && dataGridView1["9XL", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.NineXL__IT_9XL = double.Parse(dataGridView1["9XL", i].Value.ToString());
                            }

                            if (dataGridView1["10XL", i].Value != null && dataGridView1["10XL", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.TenXL__IT_10XL = double.Parse(dataGridView1["10XL", i].Value.ToString());
                            }

                            if (dataGridView1["XS", i].Value != null && dataGridView1["XS", i].Value.ToString().Trim() != "")
                            {
                                objOrderTran.XS__IT_XS = double.Parse(dataGridView1["XS", i].Value.ToString());
                            }


                            // Colour ids and names are joined with a trailing comma after each
                            // entry, in grid order.
                            if (dataGridView1["ColorId", i].Value != null)
                            {
                                colorIds1 = colorIds1 + dataGridView1["ColorId", i].Value.ToString() + ",";
                            }

                            if (dataGridView1["Color", i].Value != null)
                            {
                                colorS1 = colorS1 + dataGridView1["Color", i].Value.ToString() + ",";
                            }

                            if (dataGridView1["Total", i].Value != null && dataGridView1["Total", i].Value.ToString().Trim() != "")
                            {
                                groupPcs = groupPcs + Convert.ToDouble(dataGridView1["Total", i].Value.ToString());
                            }


                           
                        }
                    }

                    // Each group's Pcs is the total of its own rows. TotalQty comes from the totals
                    // row, which is the total over all rows.
                    objOrderTran.Pcs__IT_Pcs = groupPcs;
                    // Set on each pass through the group loop, but always from the same totals
                    // row, so the value is identical each time.
                    if (dataGridView1["Total", dataGridView1.Rows.Count - 1].Value != null && dataGridView1["Total", dataGridView1.Rows.Count - 1].Value.ToString().Trim() != "")
                    {
                        TotalQty = Convert.ToDouble(dataGridView1["Total", dataGridView1.Rows.Count - 1].Value.ToString());
                    }

                    // Removes the final comma; an empty string here would make Substring throw,
                    // and that happens when a group number has no rows.
                    objOrderTran.ColorIds__IT_ColorIds = colorIds1.Substring(0, colorIds1.Length - 1);
                    objOrderTran.Color__IT_Color = colorS1.Substring(0, colorS1.Length - 1);

                    lstInvoiceTran.Add(objOrderTran);

                }
            }
        }

        /// <summary>
        /// Builds one OrderTransaction for each data row whose total is positive, carrying that
        /// row's single colour, without any merging, then copies the grand total into TotalQty.
        /// </summary>
        public void Save_Invoice()
        {
            try
            {


                // The list is replaced before the loop, so an exception partway through leaves
                // only the rows handled so far.
                lstInvoiceTran = new List<OrderTransaction>();
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    OrderTransaction objOrderTran = new OrderTransaction();
                    double TotalPcs = 0;

                    // A blank or null Total leaves TotalPcs at 0, and the row is skipped.
                    if (dataGridView1["Total", i].Value != null && dataGridView1["Total", i].Value.ToString() != "")
                    {
                        TotalPcs = double.Parse(dataGridView1["Total", i].Value.ToString());
                    }


                    // Rows with a zero or negative total produce no transaction.
                    if (TotalPcs > 0)
                    {
                        if (dataGridView1["S", i].Value != null && dataGridView1["S", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.S__IT_S = double.Parse(dataGridView1["S", i].Value.ToString());
                        }

                        if (dataGridView1["M", i].Value != null && dataGridView1["M", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.M__IT_M = double.Parse(dataGridView1["M", i].Value.ToString());
                        }

                        if (dataGridView1["L", i].Value != null && dataGridView1["L", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.L__IT_L = double.Parse(dataGridView1["L", i].Value.ToString());
                        }

                        if (dataGridView1["XL", i].Value != null && dataGridView1["XL", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.XL__IT_XL = double.Parse(dataGridView1["XL", i].Value.ToString());
                        }

                        if (dataGridView1["2XL", i].Value != null && dataGridView1["2XL", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.TwoXL__IT_2XL = double.Parse(dataGridView1["2XL", i].Value.ToString());
                        }

                        if (dataGridView1["3XL", i].Value != null && dataGridView1["3XL", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.ThreeXL__IT_3XL = double.Parse(dataGridView1["3XL", i].Value.ToString());
                        }

                        if (dataGridView1["4XL", i].Value != null && dataGridView1["4XL", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.FourXL__IT_4XL = double.Parse(dataGridView1["4XL", i].Value.ToString());
                        }

                        if (dataGridView1["5XL", i].Value != null && dataGridView1["5XL", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.FiveXL__IT_5XL = double.Parse(dataGridView1["5XL", i].Value.ToString());
                        }

                        if (dataGridView1["6XL", i].Value != null && dataGridView1["6XL", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.SixXL__IT_6XL = double.Parse(dataGridView1["6XL", i].Value.ToString());
                        }

                        if (dataGridView1["7XL", i].Value != null && dataGridView1["7XL", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.SevenXL__IT_7XL = double.Parse(dataGridView1["7XL", i].Value.ToString());
                        }

                        if (dataGridView1["8XL", i].Value != null && dataGridView1["8XL", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.EightXL__IT_8XL = double.Parse(dataGridView1["8XL", i].Value.ToString());
                        }

                        if (dataGridView1["9XL", i].Value != null && dataGridView1["9XL", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.NineXL__IT_9XL = double.Parse(dataGridView1["9XL", i].Value.ToString());
                        }

                        if (dataGridView1["10XL", i].Value != null && dataGridView1["10XL", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.TenXL__IT_10XL = double.Parse(dataGridView1["10XL", i].Value.ToString());
                        }

                        if (dataGridView1["XS", i].Value != null && dataGridView1["XS", i].Value.ToString().Trim() != "")
                        {
                            objOrderTran.XS__IT_XS = double.Parse(dataGridView1["XS", i].Value.ToString());
                        }

                        // Takes the row's single colour id and name as they are; nothing is joined
                        // here.
                        if (dataGridView1["ColorId", i].Value != null)
                        {
                            objOrderTran.ColorIds__IT_ColorIds = dataGridView1["ColorId", i].Value.ToString();

                        }

                        if (dataGridView1["Color", i].Value != null)
                        {
                            objOrderTran.Color__IT_Color = dataGridView1["Color", i].Value.ToString();

                        }

                        objOrderTran.Pcs__IT_Pcs = TotalPcs;
                        // Stores the row's one-based grid position, so saved rows keep their grid
                        // numbers: if rows 1 and 3 are saved and row 2 is skipped, they get 1 and
                        // 3.
                        objOrderTran.ItemId1__IT_ItemId1 = i+1;
                        
                        lstInvoiceTran.Add(objOrderTran);
                    }
                }


                // A blank totals cell leaves TotalQty at its previous value.
                if (dataGridView1["Total", dataGridView1.Rows.Count - 1].Value != null && dataGridView1["Total", dataGridView1.Rows.Count - 1].Value.ToString().Trim() != "")
                {
                    TotalQty = Convert.ToDouble(dataGridView1["Total", dataGridView1.Rows.Count - 1].Value.ToString());
                }

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
