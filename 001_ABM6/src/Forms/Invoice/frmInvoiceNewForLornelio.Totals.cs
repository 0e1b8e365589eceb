/*
 * Copies the invoice's charges, taxes, subtotals, round-off and bill amount from ObjInvoice into
 * the last 33 rows of dataGridView1, and handles the grid and payment-days events of the invoice
 * form. Those rows are found by counting back from Rows.Count, so the block always ends at the
 * grid's last row. Column 3 holds a description, column 35 an amount, and ReversSetChargesPerc
 * receives each charge or tax row's index and percentage. When blnGridChanged is true, the
 * CellValueChanged and CurrentCellChanged handlers rerun AmiGridView.InvoiceGridCalculate and copy
 * the last row into txtP and txtTotal. CellEnter switches the whole grid between read-only and
 * editable, and every event handler reports and logs its own exceptions.
 */
namespace ABM_6.Forms.Invoice
{
    using System;
    using System.Windows.Forms;
    using System.Data.OleDb;
    using ABM6_Voucher;
    using VItem = ABM6_Item;
    using ABM6_Item;
    using ABM6_Invoice;
    using Weldano;
    using Microsoft.Office.Interop.Excel;
    using Microsoft.VisualBasic;
    using System.Data.SqlClient;
    using MySql.Data.MySqlClient;

    /// <summary>
    /// this is the form for manging invoice
    /// </summary>
    public partial class frmInvoiceNewForLornelio : Form
    {
        /// <summary>
        /// Fills the charges, taxes and totals rows of the grid from the invoice.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Offsets count back from the end of the grid. With 40 rows, Rows.Count - 33 is row 7,
            // the first subtotal, and Rows.Count - 1 is row 39, the bill amount. A grid with fewer
            // than 33 rows gives a negative index, and the indexer throws. This method has no
            // catch of its own, so that exception, or one from calling ToString on a null
            // property, goes to the caller.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

            // Each charge or tax row takes three steps in this order: the description into column
            // 3, then the row index and percentage to ReversSetChargesPerc, then the amount into
            // column 35. Charges 1 to 5 fill offsets 32 to 28.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjInvoice.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjInvoice.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjInvoice.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjInvoice.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjInvoice.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

            // The second subtotal row sits between charges 5 and tax 1. Like every subtotal row
            // here, only its amount column is set.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

            // Taxes 1 to 5 fill offsets 26 to 22.
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjInvoice.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjInvoice.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjInvoice.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjInvoice.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjInvoice.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

            // The third subtotal comes after tax 5, and charges 6 to 10 follow at offsets 20 to
            // 16.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjInvoice.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjInvoice.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjInvoice.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjInvoice.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjInvoice.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

            // The fourth subtotal comes after charge 10, and taxes 6 to 10 follow at offsets 14 to
            // 10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjInvoice.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjInvoice.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjInvoice.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjInvoice.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjInvoice.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

            // The fifth subtotal comes after tax 10, and charges 11 to 15 follow at offsets 8 to
            // 4.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjInvoice.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjInvoice.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjInvoice.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjInvoice.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjInvoice.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

            // The last three rows are the sixth subtotal, the round-off and the bill amount. That
            // places the bill amount in the grid's final row, which the event handlers below read
            // back.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
        }

        /// <summary>
        /// this is the event for cell value changed; recalculates the grid and totals
        /// </summary>
        /// <param name="sender">The sender source parameter</param>
        /// <param name="e">The Event args parameter</param>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is true. While it is false, cell
                // changes leave both the grid totals and the text boxes as they are.
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref with the flag "F". After the call, the last row
                    // holds the results read on the next lines.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int RowIndex = dataGridView1.Rows.Count;
                    // Column 28 of the last row goes to txtP and column 35 to txtTotal. A null
                    // Value there, or an empty grid where RowIndex - 1 is -1, throws and is
                    // handled by the catch below.
                    txtP.Text = dataGridView1[28, RowIndex - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RowIndex - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // The message reads "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". The message box is modal, so the exception log is written only after
                // the user closes it.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// this is the event  for text in changed
        /// </summary>
        /// <param name="sender">The sender source parameter</param>
        /// <param name="e">The Event args parameter</param>
        private void txtPaymtDays_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty box or "0" resets the due date to today. Otherwise the days are added
                // to the invoice date, not to the date currently shown in dtpPymtDueDate.
                if (txtPaymtDays.Text != "" && txtPaymtDays.Text != "0")
                {
                    DateTime dtpDueDate = dtpInvoiceDate.Value.Date;
                    // int.Parse throws on text such as "abc" or a lone "-", so a message box
                    // appears on each keystroke that leaves the box non-numeric. "-5" parses and
                    // puts the due date before the invoice date. "00" or " 0" does not match "0",
                    // so it falls through to AddDays(0) and gives the invoice date, not today.
                    int Payday = int.Parse(txtPaymtDays.Text);
                    // The due date is set through Text as a short date string, so the picker
                    // parses that string back in the current culture. For example, an invoice date
                    // plus "15" shows a due date fifteen days after the invoice date.
                    dtpPymtDueDate.Text = dtpDueDate.AddDays(Payday).ToShortDateString();
                }
                else
                {
                    dtpPymtDueDate.Text = System.DateTime.Today.ToShortDateString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// this is the event for grid double click; loads the selected row for editing
        /// </summary>
        /// <param name="sender">The sender source parameter</param>
        /// <param name="e">The Event args parameter</param>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption changes before the grid row is copied into the controls. If
                // Fill_Controls_From_GridView throws, the caption stays "Edit".
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();  
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// this is the event for cell enter; sets whether the grid can be edited
        /// </summary>
        /// <param name="sender">The sender source parameter</param>
        /// <param name="e">The Event args parameter</param>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // CurrentCell can be null when no cell is current. The ColumnIndex read below then
                // throws, and the catch reports it.
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int NumberOfRows = dataGridView1.Rows.Count;
                int CurrentColumn = cell.ColumnIndex;
                int CurrentRow = cell.RowIndex;

                // When column 10 of the entered row is null, neither check runs and ReadOnly keeps
                // whatever value the previous cell left.
                if (dataGridView1[10, CurrentRow].Value != null)
                {
                    // ReadOnly applies to the whole grid, not one cell, so this runs on every cell
                    // entry. Column 34 is editable on any row but the last whose column 10 is not
                    // "I". Entering any other cell makes the grid read-only, unless the check
                    // below reopens it.
                    if (CurrentColumn == 34 && CurrentRow < NumberOfRows - 1 && dataGridView1[10, CurrentRow].Value.ToString() != "I")
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                    }

                    // This check runs after the first and can override it. On an "I" row, column
                    // 36 is editable unless column 15 contains "T".
                    if (CurrentColumn == 36 && dataGridView1[10, CurrentRow].Value.ToString() == "I")
                    {
                        string stt = "";
                        // A null or empty column 15 leaves stt as "", which contains no "T", so
                        // the cell becomes editable. For example, "XT" makes the grid read-only
                        // and "X" leaves it editable.
                        if (dataGridView1[15, CurrentRow].Value != null && dataGridView1[15, CurrentRow].Value.ToString() != "")
                        {
                            stt = dataGridView1[15, CurrentRow].Value.ToString();
                        }

                        if (stt.Contains("T"))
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Repeats the CellValueChanged recalculation each time the current cell moves, gated by
        /// the same blnGridChanged flag. Moving off an edited cell therefore refreshes the totals
        /// and the txtP and txtTotal boxes again.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int RowIndex = dataGridView1.Rows.Count;
                    // As in CellValueChanged, the last row's columns 28 and 35 feed txtP and
                    // txtTotal. With zero rows the index is -1, and the exception is caught below.
                    txtP.Text = dataGridView1[28, RowIndex - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, RowIndex - 1].Value.ToString();

                }
            }
            catch (Exception ex)
            {
                // Errors are reported the same way as in the other handlers: a modal message box
                // first, then the exception log entry.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
