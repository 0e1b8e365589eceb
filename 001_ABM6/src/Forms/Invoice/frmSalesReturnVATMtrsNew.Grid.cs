/*
 * Event handlers and helpers of frmSalesReturnVATMtrsNew that keep its invoice grid, header fields
 * and footer totals in step. The grid ends with a fixed block of 33 rows that
 * FillSetChargesAndTotalNew fills from ObjOrder, while rows marked "I" in column 10 are the only
 * ones that can be deleted or numbered. Cell edits and deletions recalculate through
 * AmiGridView.InvoiceGridCalculate whenever blnGridChanged is set, and the last row's columns 28
 * and 35 are then copied into txtP and txtTotal. Deletion runs in two phases: UserDeletingRow and
 * Delete_RowFrom_ItemGridView decide whether to cancel, and UserDeletedRow recalculates and
 * renumbers once the row is gone. The Activated handler does one-time setup guarded by
 * blnActivatedOnce, and the rest open keyword pickers, fetch the next invoice number and select
 * text on entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.Data.SqlClient;
using Weldano;
using ObbeNix;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVATMtrsNew : Form
    {
        #region Private Functions
        /// <summary>
        /// Copies ObjOrder's saved charges, taxes and running totals into the last 33 grid rows,
        /// each addressed as an offset from Rows.Count. From the top of that block the layout is a
        /// total, five charges, a total, five taxes, a total, five charges, a total, five taxes, a
        /// total, five charges, then the sixth total, round-off and bill amount in the last three
        /// rows. For example, with 40 rows the first total goes to row 7 and the bill amount to row
        /// 39. The grid must already hold at least 33 rows, and this method has no try/catch, so
        /// any failure reaches the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            //Less
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Each charge or tax row gets three writes: the description goes into column 3,
            // ReversSetChargesPerc receives the same row index and the percentage, and the amount
            // goes into column 35.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            //Add
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // Third subtotal in row Count-21 separates the first tax block from charges 6 to 10.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();


            // Fourth subtotal in row Count-15; the tax rows 6 to 10 follow in Count-14 through
            // Count-10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            // Fifth subtotal in row Count-9 comes before the last block of charges, 11 to 15.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();


            // The last three rows hold the sixth total, the round-off and the final bill amount,
            // and that last row is the one CellValueChanged reads back into txtTotal.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        #endregion

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Recalculates the whole grid after any cell value changes, but only while blnGridChanged
        /// is true, which lets code fill the grid without a recalculation on every cell write.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // Runs the grid-wide calculation with the "F" argument; the header text boxes
                    // are read only after it, so they show the freshly computed last row.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    // The last row is the bottom of the footer block: column 35 holds the bill
                    // amount written there by FillSetChargesAndTotalNew, and column 28 feeds txtP.
                    int NoRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, NoRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, NoRow - 1].Value.ToString();
                }
            }
            catch (Exception ioe)
            {
                // Every catch in this form builds the same message from the form Name, the method
                // name taken by reflection, the exception message and its source, shows it, logs
                // it and returns normally instead of rethrowing.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ioe.Message + " Source : " + ioe.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// First phase of a user row deletion, raised before the grid removes the row; setting
        /// e.Cancel here keeps the row in place.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E" no row can be deleted; the deletion is cancelled and the row
                // made visible again.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message",
                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long NoRow = dataGridView1.Rows.Count;

                string DeleteItemRow = "";
                // The row being deleted is tested.
                int curRow = e.Row.Index;
                // Only rows marked "I" in column 10 may be deleted; every other row, including the
                // footer rows, is kept by the cancel branch below. If reading the cell throws, the
                // catch runs without setting e.Cancel, so the grid goes on and removes the row.
                if (dataGridView1[10, curRow].Value.ToString() == "I")
                    DeleteItemRow = "T";

                if (DeleteItemRow == "T")
                {
                    // Logs the formatted value of the grid's current cell, which is not
                    // necessarily a cell of the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // Passes the same event args on, so the confirmation prompt can still cancel
                    // this deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ioe)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ioe.Message + " Source : " + ioe.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }
        /// <summary>
        /// Asks the user to confirm a deletion that UserDeletingRow has already allowed. Yes lets
        /// the grid remove the row and recalculates first when blnGridChanged is set; No cancels it
        /// and shows the row again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            // This calculation runs while the row is still in the grid, so its
                            // totals still include that row; UserDeletedRow calculates once more
                            // after removal.
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel) { e.Row.Visible = true; }
                        break;
                }
            }
            catch (Exception ioe)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ioe.Message + " Source : " + ioe.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each "I" row's own zero-based grid index into column 0. The number is the row's
        /// position, not a count of "I" rows: if rows 0 and 2 are marked "I" and row 1 is not, they
        /// get 0 and 2. Other rows are left as they are.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long NoRow = dataGridView1.Rows.Count;
                for (int i = 0; i < NoRow; i++)
                {
                    // A row whose column 10 value is null throws here, and the catch stops the
                    // numbering for the rows after it.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ioe)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ioe.Message + " Source : " + ioe.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs after the row has actually been removed, so the indices and the recalculated
        /// totals already reflect the new layout.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                if (blnGridChanged) AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                // Renumbering comes after removal because every later row has moved up one place;
                // a row that was at index 5 now sits at 4 and is given 4.
                Fill_SequenceNo();
            }
            catch (Exception ioe)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ioe.Message + " Source : " + ioe.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Form Event
        /// <summary>
        /// This runs on every activation. Each time the form regains focus it reapplies the theme
        /// and rights; the columns, controls, grid inputs and combos are set up on the first
        /// activation only, so returning to the form keeps what is entered.
        /// </summary>
        private void frmSalesReturnVATMtrsNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user rights are reapplied every time, so they take effect even when
                // the form is reached again from another window.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                CancelButton = btnCancel;

                alstCustomer.Focus();

                // blnActivatedOnce makes the setup calls below run once; the order is columns
                // first, then the control, combo and grid text box setup that comes after them.
                if (!blnActivatedOnce)
                {
                    blnActivatedOnce = true;
                    AddColumns();
                    Clear_Controls();
                    Fill_CmbTaxType();
                    Fill_ComboItemGrp();
                    Clear_GridTextBoxes();
                    Fill_PrintPreview_CheckBox();
                }

                // Reads the company INI key with "F" as its default, so the customer list stays
                // enabled unless the key holds "T".
                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // A new entry focuses the customer list; otherwise the focus goes to txtLrNo, and
                // the INI flag alone decides whether the customer can still be changed.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
                    {
                        alstCustomer.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstCustomer.Enabled = true;
                        txtLrNo.Focus();
                    }
                }

                // txtTotal and txtP are made editable and restyled on each activation, so any
                // change made elsewhere to their state is overwritten whenever the form gets focus
                // again.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                // A new Font object is created for each box on every activation.
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);

                txtTotal.TextAlign = HorizontalAlignment.Right;

                //Print Preview
                string PrintPriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (PrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ioe)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ioe.Message + " Source : " + ioe.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Normal Function
        /// <summary>
        /// Moves the focus to the item list so entry can continue with the next item.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ioe)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ioe.Message + " Source : " + ioe.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KEYPRESS EVENT
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Hands the text box by reference, with the key event, to KeyPressValidation; the
                // form's own handler adds only error reporting.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ioe)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ioe.Message + " Source : " + ioe.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same validation call as for txtPcs, applied to the rate box.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ioe)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ioe.Message + " Source : " + ioe.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void alstcustomerNew_Load(object sender, EventArgs e)
        {
        }
        private void alstAgent_Load(object sender, EventArgs e)
        {
        }
        private void gbWork_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Opens a modal pick list filled from keyword group 12 and copies the chosen entry's text
        /// into txtTransport. Each keyword becomes an AmisysItem built from its key value and group
        /// number.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                MDI.frmList ObjList = new MDI.frmList();
                ObjList.strKeyCode = "Transport";
                ObjList.Text = "Transport";
                ObjList.intKeyNo = 12;

                List<Keyword> List = new List<Keyword>();
                // Keyword group 12 here must match intKeyNo set above, so the list and the form's
                // key number refer to the same group.
                List = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> mylist = new List<AmisysItem>();
                for (int i = 0; i < List.Count; i++)
                {
                    mylist.Add(new AmisysItem(List[i].KeyValue__Z_KeyValue, List[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = mylist;
                // The picker opens 20 pixels to the right of the text box at the same height, with
                // a fixed 320 by 350 size.
                ObjList.X_Axis = txtTransport.Location.X + 20;
                ObjList.Y_Axis = txtTransport.Location.Y;
                ObjList.W_Width = 320;
                ObjList.H_Height = 350;

                ObjList.ShowDialog();
                // The selected item is read after ShowDialog returns; its Text replaces whatever
                // was in the box.
                AmisysItem AmisyItem1 = ObjList.SelItem;
                txtTransport.Text = AmisyItem1.Text;

            }
            catch (Exception ioe)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ioe.Message + " Source : " + ioe.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same picker flow as the transport button, using keyword group 11 for txtDeliveryAt;
        /// unlike that handler it does not set the picker's caption.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                MDI.frmList ObjList = new MDI.frmList();
                ObjList.strKeyCode = "DeliveryAt";

                ObjList.intKeyNo = 11;

                List<Keyword> List = new List<Keyword>();
                List = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> mylist = new List<AmisysItem>();
                for (int i = 0; i < List.Count; i++)
                {
                    mylist.Add(new AmisysItem(List[i].KeyValue__Z_KeyValue, List[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = mylist;
                ObjList.X_Axis = txtDeliveryAt.Location.X + 20;
                ObjList.Y_Axis = txtDeliveryAt.Location.Y;
                ObjList.W_Width = 320;
                ObjList.H_Height = 350;

                ObjList.ShowDialog();
                AmisysItem AmisyItem1 = ObjList.SelItem;
                txtDeliveryAt.Text = AmisyItem1.Text;
            }
            catch (Exception ioe)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ioe.Message + " Source : " + ioe.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Get Invoice No
        /// <summary>
        /// Fills the prefix, the numeric invoice number, the formatted invoice number and the bale
        /// number from the selected sales type. It has no try/catch, so a missing selection, a
        /// failed cast or a failed lookup goes up to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            // The combo's selected item must be a Weldano.AmisysItem; its Text2 value serves as
            // the invoice prefix.
            Weldano.AmisysItem ObjWeldanoItem = (Weldano.AmisysItem)cmbSales.SelectedItem;
            string FIRSTNAME = ObjWeldanoItem.Text2.ToString();
            txtPrefix.Text = FIRSTNAME;

            // The prefix is written to txtPrefix first and read back from it, so the next number
            // is looked up for the type shown on screen.
            string invType = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(invType));

            // Convert.ToInt32 throws a FormatException if the number returned for the prefix is
            // not a plain integer string.
            int InvNo1 = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo1);


            // The bale number is set to the same formatted invoice number.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();

        }
        #endregion

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Selects the whole text when the box gets focus, so typing replaces the old value rather
        /// than adding to it; the Enter handlers below do the same for their boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception IOE)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + IOE.Message + " Source : " + IOE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception IOE)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + IOE.Message + " Source : " + IOE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception IOE)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + IOE.Message + " Source : " + IOE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception IOE)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + IOE.Message + " Source : " + IOE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception IOE)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + IOE.Message + " Source : " + IOE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception IOE)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + IOE.Message + " Source : " + IOE.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has no body, so leaving the Add button runs no code of its own.
        /// </summary>
        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }
    }
}
