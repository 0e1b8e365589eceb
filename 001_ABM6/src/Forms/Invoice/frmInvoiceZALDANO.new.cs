/*
 * Moves invoice summary values into a DataGridView and manages how the grid responds to edits,
 * cell entry and double-clicks. FillSetChargesAndTotalNew copies the ObjInvoice totals, charges
 * and taxes into the grid's last 33 rows. CellValueChanged and CurrentCellChanged both run the
 * shared InvoiceGridCalculate routine only while blnGridChanged is true, then copy two cells of
 * the final row into txtP and txtTotal. CellEnter switches the whole grid between read-only and
 * editable based on the entered cell's column and the row's column 10 and 15 values. Every handler
 * catches any exception, shows it in a message box and writes it to the global exception log.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZALDANONew : Form
    {
        /// <summary>
        /// Writes the summary block bottom-up from the row count, so the grid must already hold at
        /// least 33 rows or the indexing throws. The layout repeats as a subtotal row followed by
        /// five detail rows, ending in three closing rows. For 40 rows, index 7 gets TotalAmt01,
        /// indexes 8–12 get Charges01–05, index 13 gets TotalAmt02 and index 39 gets BillAmt.
        /// Column 3 holds a description and column 35 an amount; each percentage goes through
        /// ReversSetChargesPerc with the same row index. Every property is converted with ToString,
        /// so a null one throws NullReferenceException.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            int rowcount = dataGridView1.Rows.Count;

            // Subtotal rows receive only an amount in column 35 and no description or percentage.
            dataGridView1[35, rowcount - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

            dataGridView1[3, rowcount - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(rowcount - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, rowcount - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[3, rowcount - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(rowcount - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, rowcount - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, rowcount - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(rowcount - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, rowcount - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, rowcount - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(rowcount - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, rowcount - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, rowcount - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(rowcount - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, rowcount - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

            dataGridView1[35, rowcount - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

            // The tax rows use the same three-step pattern as the charge rows: description,
            // percentage, then amount.
            dataGridView1[3, rowcount - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(rowcount - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, rowcount - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, rowcount - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(rowcount - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, rowcount - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, rowcount - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(rowcount - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, rowcount - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, rowcount - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(rowcount - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, rowcount - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, rowcount - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(rowcount - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, rowcount - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

            dataGridView1[35, rowcount - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

            dataGridView1[3, rowcount - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(rowcount - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, rowcount - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, rowcount - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(rowcount - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, rowcount - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, rowcount - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(rowcount - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, rowcount - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, rowcount - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(rowcount - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, rowcount - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, rowcount - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(rowcount - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, rowcount - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

            dataGridView1[35, rowcount - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

            dataGridView1[3, rowcount - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(rowcount - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, rowcount - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, rowcount - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(rowcount - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, rowcount - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, rowcount - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(rowcount - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, rowcount - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, rowcount - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(rowcount - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, rowcount - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, rowcount - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(rowcount - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, rowcount - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

            dataGridView1[35, rowcount - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, rowcount - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(rowcount - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, rowcount - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, rowcount - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(rowcount - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, rowcount - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, rowcount - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(rowcount - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, rowcount - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, rowcount - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(rowcount - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, rowcount - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, rowcount - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(rowcount - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, rowcount - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

            // The last three rows are fixed: TotalAmt06, then the round-off, then the bill amount
            // in the very last row, which the change handlers later read back.
            dataGridView1[35, rowcount - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, rowcount - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, rowcount - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
        }


        /// <summary>
        /// Recalculation is gated by blnGridChanged, so edits made while it is false change only
        /// the cell and leave txtP and txtTotal as they were.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The grid is passed by ref with the argument "F"; the text boxes are read
                    // only after this call returns.
                    Weldano.AmiGridView.InvoiceGridCalculate( ref dataGridView1, "F");
                    int rowcount = dataGridView1.Rows.Count;
                    // Column 28 and column 35 of the final row are copied as text; a null cell
                    // throws here and is reported through the catch block rather than left blank.
                    txtP.Text = dataGridView1[28, rowcount-1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowcount-1].Value.ToString();
                    
                }
            }
            catch (Exception DE)
            {
                // The log text joins the form name, the current method name from reflection, the
                // exception message and its source. It is shown to the user before it is written
                // to the log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + DE.Message + " Source : " + DE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The button caption becomes "Edit" before the controls are filled, so it stays "Edit"
        /// even if Fill_Controls_From_GridView throws.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception DE)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + DE.Message + " Source : " + DE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// ReadOnly is set on the whole grid, not on the cell, so each entry recomputes it for the
        /// cell just entered. When column 10 of the row is null, nothing is changed and the
        /// previous setting carries over.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // If there is no current cell, reading its indexes throws and the catch block
                // reports it.
                DataGridViewCell cell = dataGridView1.CurrentCell;                
                int rowscount = dataGridView1.Rows.Count;
                int colIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                
                if (dataGridView1[10, rowIndex].Value != null)
                {
                    // Columns 34 and 28 are editable in every row that has a column 10 value,
                    // whatever that value is.
                    if (colIndex == 34 || colIndex == 28 )
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else if (colIndex == 3 && dataGridView1[10, rowIndex].Value.ToString() != "I")
                    {
                        dataGridView1.ReadOnly = false;                        
                    }
                    else
                    {
                        // Every other column, including 36, is made read-only here; the check
                        // below can then reopen column 36.
                        dataGridView1.ReadOnly = true;
                    }

                    // This check runs after the first set, so for column 36 in an "I" row its
                    // result overrides the read-only value set above.
                    if (colIndex == 36 && dataGridView1[10, rowIndex].Value.ToString() == "I")
                    {
                        string itemDesc = "";
                        // A null or empty column 15 leaves itemDesc as "", which never contains
                        // "T", so the cell becomes editable.
                        if (dataGridView1[15, rowIndex].Value != null && dataGridView1[15, rowIndex].Value.ToString() != "")
                        {
                            itemDesc = dataGridView1[15, rowIndex].Value.ToString();
                        }
                        // Contains is a case-sensitive substring test. "AT" makes the grid
                        // read-only, while "at" or "ABC" leaves it editable.
                        if (itemDesc.Contains("T"))
                        {
                            dataGridView1.ReadOnly = true;
                        }
                        else
                        {
                            dataGridView1.ReadOnly = false;
                        }
                    }
                }
            }
            catch (Exception DE)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + DE.Message + " Source : " + DE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same gate, recalculation and final-row reads as CellValueChanged, so moving
        /// between cells also refreshes txtP and txtTotal while blnGridChanged is true.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate( ref dataGridView1, "F");
                    int rowcount = dataGridView1.Rows.Count;
                    
                    // Column 28 of the last row goes to txtP and column 35 to txtTotal, matching
                    // the value-changed handler.
                    txtP.Text = dataGridView1[28, rowcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rowcount - 1].Value.ToString();
                }
            }
            catch (Exception DE)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + DE.Message + " Source : " + DE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
