/*
 * Handles the sales order item grid: moving the current cell after an edit, checking and
 * renumbering row deletes, working out per-row taxable values, and copying the fixed block of
 * summary rows at the foot of the grid into ObjInvoice. Item rows are marked by "I" in column 10,
 * and only those rows are touched by Grid_Calculation and Fill_SequenceNo. The summary block is
 * addressed by its distance from the last row, so SetChargesAndTotal depends on the final 33 rows
 * keeping their order. SetChargesAndTotal calls SetChargesPerc for each charge and tax row to pack
 * that row's settings into a comma-joined string. Each method except the selection handler catches
 * its own exceptions, builds LogMessage from the form and method names, shows it and writes it to
 * the exception log, so a failure stops that method partway without reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyncModels;
using System.IO;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Utilites;
using IxveRix.Defination;
using MySql.Data.MySqlClient;
using ABM6_Item.Defination;

using System.Diagnostics;
using Microsoft.Office.Interop.Excel;
using Weldano;
using Microsoft.VisualBasic;
using ABM6_Quote.Defination;

namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderZENVATECNew : Form
    {
        #region Event
        /// <summary>
        /// Moves the current cell forward when Resetrow is set, using currentrow and currentcell as
        /// the starting position. It goes to the next visible column on the same row, or to column
        /// 7 of the next row once the last column index is reached.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (Resetrow == true)
            {
                // The flag is cleared before CurrentCell is assigned below, because that
                // assignment raises SelectionChanged again. If the flag were still set, the
                // handler would re-enter and keep moving the cell.
                Resetrow = false;

                // Rows.Count - 1 is the last row index, and there is no row below it to jump to,
                // so the cell stays where it is.
                if (currentrow == dataGridView1.Rows.Count - 1)
                {
                    return;
                }

                // Columns.Count - 01 is the last column index; from there the cursor wraps to
                // column 7 of the row below.
                if (currentcell == dataGridView1.Columns.Count - 01)
                {
                    dataGridView1.CurrentCell = dataGridView1[7, currentrow + 1];
                }
                else
                {
                    int intNewCol = 1;
                    // Scans right past hidden columns and stops at the last column index whether
                    // or not that column is visible. Example: with currentcell 5, columns 6 and 7
                    // hidden and column 8 visible, intNewCol ends at 3 and the cell moves to
                    // column 8.
                    while ((currentcell + intNewCol != dataGridView1.Columns.Count - 01) && (dataGridView1.Columns[currentcell + intNewCol].Visible == false))
                    {
                        intNewCol += 1;
                    }

                    // Reaching the last column index through the scan moves to the next row rather
                    // than selecting that column.
                    if (currentcell + intNewCol == dataGridView1.Columns.Count - 01)
                    {
                        int NewRow = currentrow;
                        // Skips hidden rows below the start. currentrow is advanced as a side
                        // effect and ends on the row before the target. Example: from row 3 with
                        // row 4 hidden and row 5 visible, NewRow becomes 4 and the cell moves to
                        // [7, 5].
                        while ((dataGridView1.Rows[currentrow + 1].Visible == false))
                        {
                            NewRow = currentrow + 1;
                            currentrow += 1;
                        }

                        dataGridView1.CurrentCell = dataGridView1[7, NewRow + 1];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1[(currentcell + intNewCol), currentrow];
                    }
                }

            }
        }
        /// <summary>
        /// Renumbers item rows after the grid has removed a row, so column 0 matches the new row
        /// positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {

                ////1. Log Original Error Message in String Variable LogMessage to get the error:
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                ////2. Show Message to the User:
                MessageBox.Show(LogMessage);
                //3. Log the Error in Log File:
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs before the grid removes a row. It cancels the delete in edit mode (Flag "E") or
        /// when column 25 holds a positive value, and shows a message in either case. Otherwise it
        /// passes the row to Delete_RowFrom_ItemGridView and writes start and end entries to the
        /// log.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                //Check Form Type. The Form Type Must be of Add:
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Besides cancelling the delete, the row is set visible so that it stays on
                    // screen.
                    e.Cancel = true; e.Row.Visible = true;
                    return;
                }
                //Restrict Deleting an item that is already billed
                int intCurRow = e.Row.Index;
                // Column 25 is checked only when it holds text, so null or empty allows the
                // delete. Text that is not a number throws; the catch reports it without setting
                // Cancel, so the grid goes on to remove the row.
                if (dataGridView1[25, intCurRow].Value != null && dataGridView1[25, intCurRow].Value.ToString() != "")
                {
                    // Only a value above zero blocks the delete, so 0 or a negative value lets it
                    // proceed.
                    if (Convert.ToDouble(dataGridView1[25, intCurRow].Value.ToString()) > 0)
                    {
                        MessageBox.Show("You Can Not Delete this Record . alredy creted bill again this reord", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true; e.Row.Visible = true;
                        return;
                    }
                }
                string strMenuType = "T";
                if (strMenuType == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);

                    // The logged name comes from dataGridView1.CurrentCell, not from e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                //1. Log Original Error Message in String Variable LogMessage to get the error:
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                //2. Show Message to the User:
                MessageBox.Show(LogMessage);

                //3. Log the Error in Log File:
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Event

        #region functions
        /// <summary>
        /// Recomputes columns 27 and 28 for each item row. Column 27 is the sum of columns 7 to 21
        /// except column 10. Column 28 is that sum times the number of comma-separated entries in
        /// column 24, rounded to two places.
        /// </summary>
        public void Grid_Calculation()
        {
            try
            {
                //Calculate Amount in Grid Rows:
                for (int intCursor = 0; intCursor < dataGridView1.Rows.Count - 1; intCursor++)
                {
                    // The loop stops before the last grid row. Every total is reset to zero for
                    // each row so that values from one row do not carry into the next.
                    double dblCalcAmt1 = 0;
                    double dblCalcAmt2 = 0;
                    double dblCalcAmt3 = 0;
                    double dblCalcAmt4 = 0;
                    double dblCalcAmt5 = 0;
                    double dblCalcAmt6 = 0;
                    double dblCalcAmt7 = 0;
                    double dblCalcAmt8 = 0;
                    double dbltaxablevalue = 0;
                    double dblamount = 0;
                    double dblfinaltax01 = 0;
                    double dblfinaltax02 = 0;
                    double dblfinaltax03 = 0;
                    double dblfinaltax04 = 0;
                    double dblfinaltax05 = 0;
                    // Only item rows (column 10 "I") are calculated. A null column 10 throws on
                    // ToString, which ends the whole pass in the catch and leaves the later rows
                    // uncalculated.
                    if (dataGridView1[10, intCursor].Value.ToString() != "" && dataGridView1[10, intCursor].Value.ToString() == "I")
                    {
                        // Each empty or null amount cell counts as zero. A cell holding text that
                        // is not a number throws, and the catch below stops the remaining rows and
                        // reports the error.
                        if (dataGridView1[7, intCursor].Value != null && dataGridView1[7, intCursor].Value.ToString().Trim() != "")
                        {
                            dblamount = Convert.ToDouble(dataGridView1[7, intCursor].Value.ToString());
                        }
                        if (dataGridView1[8, intCursor].Value != null && dataGridView1[8, intCursor].Value.ToString().Trim() != "")
                        {
                            dblCalcAmt1 = Convert.ToDouble(dataGridView1[8, intCursor].Value.ToString());
                        }
                        if (dataGridView1[9, intCursor].Value != null && dataGridView1[9, intCursor].Value.ToString().Trim() != "")
                        {
                            dblCalcAmt2 = Convert.ToDouble(dataGridView1[9, intCursor].Value.ToString());
                        }
                        if (dataGridView1[11, intCursor].Value != null && dataGridView1[11, intCursor].Value.ToString().Trim() != "")
                        {
                            dblCalcAmt4 = Convert.ToDouble(dataGridView1[11, intCursor].Value.ToString());
                        }
                        if (dataGridView1[12, intCursor].Value != null && dataGridView1[12, intCursor].Value.ToString().Trim() != "")
                        {
                            dblCalcAmt5 = Convert.ToDouble(dataGridView1[12, intCursor].Value.ToString());
                        }
                        if (dataGridView1[13, intCursor].Value != null && dataGridView1[13, intCursor].Value.ToString().Trim() != "")
                        {
                            dblCalcAmt6 = Convert.ToDouble(dataGridView1[13, intCursor].Value.ToString());
                        }
                        if (dataGridView1[14, intCursor].Value != null && dataGridView1[14, intCursor].Value.ToString().Trim() != "")
                        {
                            dblCalcAmt7 = Convert.ToDouble(dataGridView1[14, intCursor].Value.ToString());
                        }
                        if (dataGridView1[15, intCursor].Value != null && dataGridView1[15, intCursor].Value.ToString().Trim() != "")
                        {
                            dblCalcAmt8 = Convert.ToDouble(dataGridView1[15, intCursor].Value.ToString());
                        }
                        if (dataGridView1[16, intCursor].Value != null && dataGridView1[16, intCursor].Value.ToString().Trim() != "")
                        {
                            dblfinaltax01 = Convert.ToDouble(dataGridView1[16, intCursor].Value.ToString());
                        }
                        if (dataGridView1[17, intCursor].Value != null && dataGridView1[17, intCursor].Value.ToString().Trim() != "")
                        {
                            dblfinaltax02 = Convert.ToDouble(dataGridView1[17, intCursor].Value.ToString());
                        }
                        if (dataGridView1[18, intCursor].Value != null && dataGridView1[18, intCursor].Value.ToString().Trim() != "")
                        {
                            dblfinaltax03 = Convert.ToDouble(dataGridView1[18, intCursor].Value.ToString());
                        }
                        if (dataGridView1[19, intCursor].Value != null && dataGridView1[19, intCursor].Value.ToString().Trim() != "")
                        {
                            dblfinaltax04 = Convert.ToDouble(dataGridView1[19, intCursor].Value.ToString());
                        }
                        if (dataGridView1[20, intCursor].Value != null && dataGridView1[20, intCursor].Value.ToString().Trim() != "")
                        {
                            dblfinaltax05 = Convert.ToDouble(dataGridView1[20, intCursor].Value.ToString());
                        }
                        if (dataGridView1[21, intCursor].Value != null && dataGridView1[21, intCursor].Value.ToString().Trim() != "")
                        {
                            dblCalcAmt3 = Convert.ToDouble(dataGridView1[21, intCursor].Value.ToString());
                        }
                        // Column 24 is read without a null check, so a null cell throws and ends
                        // the pass like column 10 does.
                        string strBillAmt = dataGridView1[24, intCursor].Value.ToString();
                        // Split the string with ','
                        int len = 1;
                        // The multiplier counts comma-separated parts. "A,B,C" splits into 3, so
                        // len is 3 - 1 + 1 = 3, and text with no comma gives 1. A trailing comma
                        // counts as an empty part, so "A," gives 2.
                        if (strBillAmt.Contains(","))
                        {
                            len = strBillAmt.Split(',').Length - 1;
                            len = len + 1;
                        }
                        // All columns are added as plain values, with none applied as a percentage
                        // here. Example: 100 in column 7, 5 in column 8 and 13 in column 16 give a
                        // taxable value of 118.
                        dbltaxablevalue = dblamount + dblCalcAmt1 + dblCalcAmt2 + dblCalcAmt4 + dblCalcAmt5 + dblCalcAmt6 + dblCalcAmt7 + dblCalcAmt8 + dblfinaltax01 + dblfinaltax02 + dblfinaltax03 + dblfinaltax04 + dblfinaltax05 + dblCalcAmt3;
                        dataGridView1[27, intCursor].Value = dbltaxablevalue;
                        // dblfinaltax01 is reused to hold the row total. Example: a taxable value
                        // of 118 with three entries in column 24 gives 354. Math.Round to two
                        // places rounds exact midpoints to the even digit.
                        dblfinaltax01 = dbltaxablevalue * len;
                        dblfinaltax01 = Math.Round(dblfinaltax01, 2);
                        dataGridView1[28, intCursor].Value = dblfinaltax01;
                    }
                }
            }
            catch (Exception ex)
            {
                //1. Log Original Error Message in String Variable LogMessage to get the Source:
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                //2. Show Message to the User:
                MessageBox.Show(LogMessage);

                //3. Log the Error in Log File:
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's own zero-based row index into column 0. The numbers are row
        /// positions, not a running count, so non-item rows leave gaps: items at rows 0, 2 and 3
        /// get 0, 2 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // The loop covers every row, the last one included. A row whose column 10 is null
                // throws on ToString, and the catch ends the numbering at that row.
                Int64 intRows = dataGridView1.Rows.Count;

                for (int i = 0; i < intRows; i++)
                {
                    //Set Serial Number for Item rows
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }

            }
            catch (Exception ex)
            {
                //1. Log Original Error Message in String Variable LogMessage to get the Source:
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                //2. Show Message to the User:
                MessageBox.Show(LogMessage);

                //3. Log the Error in Log File:
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Filters key presses to digits, backspace (code 8) and the period (code 46), and swallows
        /// any other key by setting Handled. Char.IsDigit also accepts decimal digits from other
        /// scripts. The filter does not limit how many periods are typed.
        /// </summary>
        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((Char.IsDigit(e.KeyChar) || (Convert.ToInt32(e.KeyChar) == 8) || (Convert.ToInt32(e.KeyChar) == 46)) == false)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                //1. Log Original Error Message in String Variable LogMessage to get the Source:
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                //2. Show Message to the User:
                MessageBox.Show(LogMessage);

                //3. Log the Error in Log File:
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the summary block into ObjInvoice, addressing rows by their distance from the
        /// end. Count-33 is the first total, followed by five charges, a total, five taxes, a
        /// total, five charges, a total, five taxes, a total, five charges and a total. The
        /// round-off comes next, and the bill amount sits on the last row. Column 3 gives each
        /// description, column 35 each amount, and SetChargesPerc packs the remaining settings.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Example: with 40 rows the block starts at row 7 and the bill amount is read from
                // row 39. With fewer than 33 rows the index is negative, which throws before any
                // field is set.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                // Fields are assigned in order. An exception partway leaves the earlier ObjInvoice
                // fields updated and the later ones holding their previous values.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // When SetChargesPerc fails, it reports the error itself and returns null, and
                // that null is stored here as the percentage string.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                // Only some amount cells are checked for null and set to zero. Elsewhere a null
                // cell throws, and the catch logs the error and shows it to the user.
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // The last grid row holds the final bill amount, read from column 35 like every
                // other amount in the block.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                //1. Log Original Error Message in String Variable LogMessage to get the Source:
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                //2. Show Message to the User:
                MessageBox.Show(LogMessage);

                //3. Log the Error in Log File:
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Packs one summary row into comma-joined fields: column 31 text, column 5 value (null as
        /// 0), the number from the column 34 expression, column 2 text, and an operator. A trailing
        /// *, x, X, % or = becomes the operator and the rest is parsed. Otherwise the whole text is
        /// the number and the operator is "#". Example: "18%" gives 18 and "%", "250" gives 250 and
        /// "#", and an empty or null cell gives 0 and "#".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 and column 2 are read without null checks. A null cell throws, and the
                // method returns null through the catch.
                string strAC = dataGridView1[31, intRow].Value.ToString();
                double dblVariance;
                if (dataGridView1[5, intRow].Value == null)
                { dblVariance = 0; }
                else
                { dblVariance = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString()); }
                double dblAmt = 0; string strExp;
                if (dataGridView1[34, intRow].Value == null)
                {
                    strExp = ""; dblAmt = 0;
                }
                else
                {
                    strExp = dataGridView1[34, intRow].Value.ToString();
                }
                string strOpr; string strParticular = dataGridView1[2, intRow].Value.ToString();
                strOpr = " "; dblAmt = 0;
                // Only expressions of two or more characters can carry an operator suffix. A lone
                // "%" falls to the length-1 branch and fails to parse, so the method returns null.
                if (strExp.Length > 1)
                {
                    string xopr = strExp.Substring(strExp.Length - 01, 1);
                    if (xopr == "*" | xopr == "x" | xopr == "X" | xopr == "%" | xopr == "=")
                    {
                        strOpr = xopr;
                        // double.Parse uses the current culture, so the decimal separator must
                        // match it. Text such as "12a%" throws, and the method returns null after
                        // the catch reports it.
                        dblAmt = double.Parse(strExp.Substring(0, strExp.Length - 01));
                    }
                    else
                    {
                        strOpr = "#";
                        dblAmt = double.Parse(strExp.ToString());
                    }
                }
                else if (strExp.Length == 1)
                {
                    dblAmt = double.Parse(strExp);
                    strOpr = "#";
                }
                else
                {
                    dblAmt = 0; strOpr = "#";
                }
                // Numbers are turned into text with the current culture's formatting. If column 31
                // or column 2 text contains a comma, the result holds more than five fields.
                string strP = strAC + "," + dblVariance + "," + dblAmt + "," + strParticular + "," + strOpr;
                return strP;
            }
            catch (Exception ex)
            {

                ////1. Log Original Error Message in String Variable LogMessage to get the error:
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                ////2. Show Message to the User:
                MessageBox.Show(LogMessage);

                //3. Log the Error in Log File:
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

                // Callers receive null only after the error has already been shown and written to
                // the log.
                return null;
            }
        }
        /// <summary>
        /// Resets the item picker and the color, pieces, rate and barcode boxes, replaces
        /// lstInvoiceTran and clears frmflag.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // The selected id and text are reset along with the item list so that no stale
                // selection remains once the list is empty.
                alstItem.Items.Clear();
                alstItem.SelId = 0;
                alstItem.SelText = "";

                txtColor.Text = "";
                txtColorId.Text = "";
                txtPcs.Text = "";
                txtRate.Text = "";
                txtBarCode.Text = "";
                // A new list is assigned rather than the old one cleared, so any other reference
                // to the old list keeps its items.
                lstInvoiceTran = new List<OrderTransaction>();

                frmflag = false;
            }
            catch (Exception ex)
            {
                //1. Log Original Error Message in String Variable LogMessage to get the error:
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                //2. Show Message to the User:
                MessageBox.Show(LogMessage);

                //3. Log the Error in Log File:
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
