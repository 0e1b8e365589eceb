/*
 * Loads an order's charges, taxes, subtotals, round-off and bill amount into the bottom of a
 * sales-return grid, and handles the form's grid, activation, lookup-list and text-box events.
 * FillSetChargesAndTotalNew copies these values from ObjOrder into a fixed block of 33 rows at the
 * end of dataGridView1. The cell-change handler reads the last row back into txtP and txtTotal.
 * Row deletion runs in two stages: the deleting handler checks the edit mode, the row type and the
 * user's confirmation, and the deleted handler renumbers item rows.
 * AmiGridView.InvoiceGridCalculate runs in three places, each gated by the shared blnGridChanged
 * flag, and most handlers report exceptions in a message box and the exception log rather than
 * letting them escape.
 */
#region USING DIRECTIVES
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObbeNix;
using ABM6_Item;
using IxveRix;
using ABM6_Account;
using LorraTor;
using ABM6_Challan;
using ABM6_Item.Defination;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Reference.Defination;
using ABM6_Reference;
using ClassLibrary1;
using Excel = Microsoft.Office.Interop.Excel; 
using Newtonsoft.Json;
#endregion
namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnWGTNew : Form 
    {
        #region FillChargesAndTotal
        /// <summary>
        /// Writes the footer block, which is always the last 33 rows of the grid, counted back from
        /// Rows.Count. The block holds five groups of five rows each (charges 1-5, taxes 1-5,
        /// charges 6-10, taxes 6-10, charges 11-15). Each group is preceded by a subtotal row, a
        /// sixth subtotal follows the last group, and the final two rows hold the round-off and the
        /// bill amount: 6 + 5*5 + 2 = 33. This method has no try/catch, so any exception goes to
        /// the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {


            // The grid must already have at least 33 rows, or Rows.Count - 33 is negative and the
            // indexer throws. For example, with 40 rows this subtotal goes to row 7, charges 1-5
            // to rows 8-12, and the bill amount to row 39.
            dataGridView1[35, dataGridView1.Rows.Count - 33 ].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();


            // Each charge or tax row follows the same three steps: the description goes in column
            // 3, ReversSetChargesPerc gets the row index and percentage, and the amount goes in
            // column 35. ToString is called on every value, so a null description here throws.
            dataGridView1[3, dataGridView1.Rows.Count - 32 ].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32 ].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 31 ].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31 ].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 30 ].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30 ].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 29 ].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29 ].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 28 ].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28 ].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();


            // Subtotal rows only get column 35; their description and percentage cells are not
            // written here.
            dataGridView1[35, dataGridView1.Rows.Count - 27 ].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();


            // The first tax group takes the five rows after the second subtotal, at offsets 26
            // down to 22 from the end.
            dataGridView1[3, dataGridView1.Rows.Count - 26 ].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26 ].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 25 ].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25 ].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 24 ].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24 ].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 23 ].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23 ].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 22 ].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22 ].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();


            // The third subtotal sits between the first tax group and charges 6-10.
            dataGridView1[35, dataGridView1.Rows.Count - 21 ].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 20 ].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20 ].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 19 ].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19 ].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 18 ].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18 ].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 17 ].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17 ].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 16 ].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16 ].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();


            // The fourth subtotal separates charges 6-10 from the second tax group at offsets 14
            // down to 10.
            dataGridView1[35, dataGridView1.Rows.Count - 15 ].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 14 ].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14 ].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 13 ].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13 ].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 12 ].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12 ].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 11 ].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11 ].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 10 ].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10 ].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();


            // The fifth subtotal comes before the last charge group, charges 11-15, at offsets 8
            // down to 4.
            dataGridView1[35, dataGridView1.Rows.Count - 9 ].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 8 ].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8 ].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 7 ].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7 ].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 6 ].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6 ].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 5 ].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5 ].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();


            dataGridView1[3, dataGridView1.Rows.Count - 4 ].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4 ].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();


            dataGridView1[35, dataGridView1.Rows.Count - 3 ].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();


            // The round-off goes in the second-to-last row.
            dataGridView1[35, dataGridView1.Rows.Count - 2 ].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            // The bill amount always lands in the last row's column 35, and this is the cell that
            // dataGridView1_CellValueChanged copies into txtTotal.
            dataGridView1[35, dataGridView1.Rows.Count - 1 ].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Runs for every cell edit, including edits made by code, but does nothing while
        /// blnGridChanged is false. This lets bulk loading skip recalculation if the flag is
        /// cleared first.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The grid is passed by ref together with the literal "F". The text boxes
                    // below are read only after this call, so they show values from after it runs.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int RowCount = this.dataGridView1.Rows.Count;
                    // The last row is read here: column 28 goes to txtP and column 35 (the bill
                    // amount row) goes to txtTotal. If either cell's Value is null, ToString
                    // throws and the catch below reports it.
                    this.txtP.Text = this.dataGridView1[28, RowCount - 1].Value.ToString();
                    this.txtTotal.Text = this.dataGridView1[35, RowCount - 1].Value.ToString();


                }
            }
            catch (Exception ex)
            {
                // Every catch in this file builds the same message from the form name, the current
                // method name obtained through reflection, the exception message and its source.
                // It then shows the message and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fires before the grid removes a row, so setting e.Cancel here keeps the row. Only rows
        /// whose column 10 holds "I" can be deleted, and only while Flag is not "E".
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // In edit mode the deletion is refused outright. The row is also made visible
                // again so it does not disappear even though it stays in the grid.
                if (this.Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;

                    return;
                }
                long k = this.dataGridView1.Rows.Count;
                string columnName = "";
                // The row type is read from the row being deleted, e.Row.
                int y = e.Row.Index;
                // Column 10 marks the row type, and "I" is the only value that lets deletion go
                // on. A null Value in that cell throws; the catch does not set e.Cancel, so in
                // that case the grid continues with the removal.
                if (this.dataGridView1[10, y].Value.ToString() == "I")
                {
                    columnName = "T";
                }


                // columnName is a local flag: "T" means the row passed the type check above.
                if (columnName == "T")
                {
                    // This logs the formatted value of the current cell, which is not read from
                    // e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());

                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Any row not marked "I" is kept, and the user gets no message.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
        }
        /// <summary>
        /// Asks the user to confirm a row deletion, using the same cancel arguments the grid passed
        /// to the deleting handler. Since it runs before the row is removed, the calculation on Yes
        /// still sees the row; dataGridView1_UserDeletedRow calculates again once the row is gone.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result;
                result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only Yes and No can come back from a YesNo box. On Yes, nothing is cancelled, so
                // the grid removes the row when the event returns.
                switch (result)
                {
                    case DialogResult.Yes:

                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }

                        break;
                    case DialogResult.No:
                        // Cancelling alone would keep the row, and making it visible again means
                        // it stays on screen as well.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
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
        /// Numbers item rows by writing each row's own grid index into column 0. Other rows keep
        /// whatever column 0 already holds. For example, if item rows 0, 1 and 2 exist and row 1 is
        /// deleted, the former row 2 becomes index 1 and gets 1, so the numbers stay 0 and 1 with
        /// no gap.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Rows.Count is read once before the loop; the loop only changes cell values, so
                // the count does not change during it.
                long k = this.dataGridView1.Rows.Count;
                for (int i = 0; i < k; i++)
                {
                    // A null column 10 value throws here. The catch then ends the loop, so rows
                    // after that point keep their old numbers.
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        this.dataGridView1[0, i].Value = i;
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
        /// Renumbers the rows and recalculates the totals after the grid has removed a deleted row.
        /// At this point the remaining rows have their final indexes.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // The numbering must run after removal, since it uses the rows' new indexes.
                Fill_SequenceNo();
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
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
        /// Set once the one-time setup in the Activated handler has finished. It stops columns from
        /// being added again and controls from being cleared each time the form regains focus.
        /// </summary>
        private bool blnFormInitialised = false;

        /// <summary>
        /// Runs on every activation, not only the first. It reapplies the theme and user rights
        /// each time, but rebuilds the columns and clears the controls and grid text boxes only
        /// on the first activation.
        /// </summary>
        private void frmSalesReturnWGTNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = this.btnCancel;
                // Focus is set here first, and the SaveFlag branch below may move it to txtLrNo.
                this.alstCustomer.Focus();
                if (!blnFormInitialised)
                {
                    // AddColumns runs before the clearing and filling calls that follow, which may
                    // depend on the columns it creates.
                    this.AddColumns();
                    this.Clear_Controls();

                    this.Fill_CmbTaxType();
                    this.Fill_ComboItemGrp();
                    this.Clear_GridTextBoxes();
                    this.Fill_PrintPreview_CheckBox();
                    blnFormInitialised = true;
                }
                // The INI setting is read on each activation and defaults to "F". Only the value
                // "T" disables the customer list, and only when SaveFlag is not "New".
                string save = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // For a new record the customer list keeps focus. Otherwise both branches move
                // focus to txtLrNo and differ only in whether the customer list stays enabled.
                if (this.SaveFlag == "New")
                {
                    this.alstCustomer.Focus();
                }
                else
                {
                    if (save == "T")
                    {
                        this.alstCustomer.Enabled = false;
                        this.txtLrNo.Focus();
                    }
                    else
                    {
                        this.alstCustomer.Enabled = true;
                        this.txtLrNo.Focus();
                    }
                }

                // txtTotal and txtP are made editable and styled on every activation. This
                // overrides any read-only or disabled state set elsewhere, such as by the
                // user-rights step above.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;
                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;
                this.txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;
                // The print-preview checkbox follows the INI value, which defaults to "T". Any
                // other value unchecks it, so a choice the user made on the form is reset on the
                // next activation.
                string var = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (var == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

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
        /// Moves focus to the item list and reports any failure through the common catch.
        /// </summary>
        public void Focus_Function()
        {
            try
            {

                this.alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Passes the text box by ref, together with the key event, to KeyPressValidation. The
        /// validation rules are defined there.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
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
        /// Opens a modal pick list filled with the Transport keyword values and puts the chosen
        /// item's text into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem obj11;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                // The same Keywords.Transport value is used for the dialog's key number and for
                // the keyword lookup below.
                frm.intKeyNo = Convert.ToInt64(Keywords.Transport);
                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(Convert.ToInt64(Keywords.Transport));
                List<AmisysItem> d = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem built from its value and its group number.
                // The list d keeps the order the lookup returned.
                for (int k = 0; k < lst.Count; k++)
                {
                    d.Add(new AmisysItem(lst[k].KeyValue__Z_KeyValue, lst[k].GrpNo__Z_GrpNo));
                }
                frm.Myitems = d;
                // The dialog is placed 20 pixels to the right of the text box, at the text box's
                // own vertical position, and sized 320 by 350.
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                // SelItem is taken before Dispose, because the form is not used after that. If
                // SelItem is null, reading Text throws, the catch reports it, and txtTransport
                // keeps its old text.
                obj11 = frm.SelItem;
                frm.Dispose();
                this.txtTransport.Text = obj11.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works the same way as the transport picker but uses the DeliveryAt keywords, leaves the
        /// dialog caption unset, and writes the result into txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem obj11;
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = Convert.ToInt64(Keywords.DeliveryAt);
                List<Keyword> lst = new List<Keyword>();
                lst = Program.ObjKeywordDL.FillList(Convert.ToInt64(Keywords.DeliveryAt));
                List<AmisysItem> d = new List<AmisysItem>();
                for (int k = 0; k < lst.Count; k++)
                {
                    d.Add(new AmisysItem(lst[k].KeyValue__Z_KeyValue, lst[k].GrpNo__Z_GrpNo));
                }
                frm.Myitems = d;
                frm.X_Axis = txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                obj11 = frm.SelItem;
                frm.Dispose();
                this.txtDeliveryAt.Text = obj11.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        /// <summary>
        /// Fills the prefix, the number, the formatted invoice number and the bale number from the
        /// selected sales type. This method has no try/catch, so an empty selection in cmbSales or
        /// a failed conversion throws to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            // Text2 of the selected AmisysItem serves as the invoice prefix. A null SelectedItem
            // makes this line throw.
            string InvType = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            this.txtPrefix.Text =     InvType ;
            string prefix = this.txtPrefix.Text;
            // The number comes back through the text box as a string and is then parsed as an int.
            // Convert.ToInt32 throws if the text is not numeric or is outside the int range.
            this.txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(prefix));
            int invno = Convert.ToInt32(this.txtInvNo.Text.ToString());
            this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(invno);
            // The bale number is always set to a copy of the formatted invoice number.
            this.txtBaleNo.Text = this.txtInvoiceNo.Text.ToString();



        }
        /// <summary>
        /// Selecting all the text when the box gets focus means typing replaces the old value
        /// instead of adding to it; the other Enter handlers below work the same way.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }

        #endregion

    }

}
