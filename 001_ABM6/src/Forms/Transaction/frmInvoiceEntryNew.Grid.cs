/*
 * Fills and maintains the invoice entry grid and its form. FillSetChargesAndTotalNew copies the
 * invoice's charge, tax, subtotal, round-off and bill amount values into fixed rows counted up
 * from the end of dataGridView1. The grid events recalculate totals through
 * AmiGridView.InvoiceGridCalculate_Transport followed by Set_HamaliCharges whenever cells change
 * or item rows are deleted, and renumber item rows afterwards. The Activated handler does the
 * one-time form setup from the company INI file, and the remaining handlers fill the station boxes
 * from keyword lists, select text on entry and turn Enter into Tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data.SqlClient;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using ABM_6.MDI;
using ExpandableGridView;
using ABM6_Account;
using System.Net.NetworkInformation;
using ABM6_Reference;
using Weldano;
using LorraTor;
using ABM6_Item;
using ABM6_Invoice;
using IxveRix;
using ABM_6.Forms.Complaint;
using ABM6_Challan;
using ABM6_Reports;
using ABM6_Utilites;
using System.Diagnostics;

namespace ABM_6.Forms.Transaction
{
    public partial class frmInvoiceEntryNew : Form
    {
        #region ///// SET TAX TO BILL ////////
        /// <summary>
        /// Writes into the last 33 grid rows, addressed as offsets from Rows.Count, so item rows
        /// can grow above them without moving this block. Counting up from the bottom: Rows.Count-1
        /// is BillAmt, -2 RoundOff, -3 TotalAmt06, -4 to -8 Charges15 to 11, -9 TotalAmt05, -10 to
        /// -14 Tax10 to 06, -15 TotalAmt04, -16 to -20 Charges10 to 06, -21 TotalAmt03, -22 to -26
        /// Tax05 to 01, -27 TotalAmt02, -28 to -32 Charges05 to 01, and -33 TotalAmt01. For
        /// example, with 40 rows, TotalAmt01 lands in row 7 and BillAmt in row 39.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Column 35 holds amounts and column 3 holds descriptions. Subtotal rows only get an
            // amount. The grid must have at least 33 rows, or the index goes negative and the
            // indexer throws. There is no try/catch here, so any exception reaches the caller.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value =(ObjInvoice.TotalAmt01__IM_TotalAmt01).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = (ObjInvoice.Charges01Desc__IM_Charges01Desc).ToString();
            // Each charge or tax row passes its own row index and stored percentage to
            // ReversSetChargesPerc between the description and amount writes. The same three-step
            // pattern repeats for every charge and tax slot below.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value =(ObjInvoice.Charges01Amt__IM_Charges01Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = (ObjInvoice.Charges02Desc__IM_Charges02Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = (ObjInvoice.Charges02Amt__IM_Charges02Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = (ObjInvoice.Charges03Desc__IM_Charges03Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value =(ObjInvoice.Charges03Amt__IM_Charges03Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = (ObjInvoice.Charges04Desc__IM_Charges04Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value =(ObjInvoice.Charges04Amt__IM_Charges04Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = (ObjInvoice.Charges05Desc__IM_Charges05Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = (ObjInvoice.Charges05Amt__IM_Charges05Amt).ToString();
            // Each Value assignment raises CellValueChanged, so whether recalculation runs during
            // this fill depends on blnGridChanged at the time of the call.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = (ObjInvoice.TotalAmt02__IM_TotalAmt02).ToString();

            // Tax slots 01 to 05 occupy offsets 26 to 22, just below TotalAmt02.
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = (ObjInvoice.Tax01Desc__IM_Tax01Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value =(ObjInvoice.Tax01Amt__IM_Tax01Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = (ObjInvoice.Tax02Desc__IM_Tax02Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = (ObjInvoice.Tax02Amt__IM_Tax02Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = (ObjInvoice.Tax03Des__IM_Tax03Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value =(ObjInvoice.Tax03Amt__IM_Tax03Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = (ObjInvoice.Tax04Desc__IM_Tax04Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value =(ObjInvoice.Tax04Amt__IM_Tax04Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = (ObjInvoice.Tax05Desc__IM_Tax05Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value =(ObjInvoice.Tax05Amt__IM_Tax05Amt).ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value =(ObjInvoice.TotalAmt03__IM_TotalAmt03).ToString();

            // Charges 06 to 10 follow TotalAmt03 at offsets 20 to 16.
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = (ObjInvoice.Charges06Desc__IM_Charges06Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value =(ObjInvoice.Charges06Amt__IM_Charges06Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = (ObjInvoice.Charges07Desc__IM_Charges07Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = (ObjInvoice.Charges07Amt__IM_Charges07Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = (ObjInvoice.Charges08Desc__IM_Charges08Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = (ObjInvoice.Charges08Amt__IM_Charges08Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = (ObjInvoice.Charges09Desc__IM_Charges09Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = (ObjInvoice.Charges09Amt__IM_Charges09Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = (ObjInvoice.Charges10Desc__IM_Charges10Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = (ObjInvoice.Charges10Amt__IM_Charges10Amt).ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = (ObjInvoice.TotalAmt04__IM_TotalAmt04).ToString();

            // Tax slots 06 to 10 occupy offsets 14 to 10, under TotalAmt04.
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = (ObjInvoice.tax06Desc__IM_Tax06Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value =(ObjInvoice.Tax06Amt__IM_Tax06Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = (ObjInvoice.tax07Desc__IM_Tax07Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = (ObjInvoice.Tax07Amt__IM_Tax07Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = (ObjInvoice.tax08Desc__IM_Tax08Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = (ObjInvoice.Tax08Amt__IM_Tax08Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = (ObjInvoice.tax09Desc__IM_Tax09Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value =(ObjInvoice.Tax09Amt__IM_Tax09Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = (ObjInvoice.tax10Desc__IM_Tax10Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = (ObjInvoice.Tax10Amt__IM_Tax10Amt).ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value =(ObjInvoice.TotalAmt05__IM_TotalAmt05).ToString();

            // Charges 11 to 15 occupy offsets 8 to 4. They are followed by TotalAmt06, RoundOff
            // and BillAmt in the last three rows.
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = (ObjInvoice.Charges11Desc__IM_Charges11Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value =(ObjInvoice.Charges11Amt__IM_Charges11Amt).ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = (ObjInvoice.Charges12Desc__IM_Charges12Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value =(ObjInvoice.Charges12Amt__IM_Charges12Amt) .ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = (ObjInvoice.Charges13Desc__IM_Charges13Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = (ObjInvoice.Charges13Amt__IM_Charges13Amt) .ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = (ObjInvoice.Charges14Desc__IM_Charges14Desc).ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = (ObjInvoice.Charges14Amt__IM_Charges14Amt) .ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = (ObjInvoice.Charges15Desc__IM_Charges15Desc) .ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = (ObjInvoice.Charges15Amt__IM_Charges15Amt) .ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value =(ObjInvoice.TotalAmt06__IM_TotalAmt06).ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = (ObjInvoice.RoundOff__IM_RndOff).ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value =(ObjInvoice.BillAmt__IM_BillAmt).ToString();


        }
        #endregion
        /// <summary>
        /// Recalculates the grid totals and hamali charges after any cell edit, but only while
        /// blnGridChanged is true. This keeps bulk writes from recalculating when the flag is off.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                    Set_HamaliCharges();
                }
            }
            catch (Exception ex)
            {
                // Error text has the form "Err ~ formName ~ MethodName() : message Source :
                // source". It is shown to the user and then written to the exception log. Every
                // handler in this form follows the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the grid removes a row the user is deleting. Setting e.Cancel keeps the row,
        /// and e.Row.Visible is set back to true so it stays on screen.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E" (edit in progress), no row may be deleted.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }


                // The row to delete is taken from e.Row, the row being deleted.
                int RowNo = e.Row.Index;
                String DelType = "";

                // Column 10 marks the row type. Only rows marked "I" can be deleted; every other
                // row, such as the charge and total rows, is refused by the default branch. Column
                // 10 must hold a value in every row, since ToString is called on it directly.
                if ((dataGridView1[10, RowNo].Value.ToString() == "I"))
                {
                    DelType = "T";
                }

                switch (DelType)
                {
                    case "T":
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                        // Delete_RowFrom_ItemGridView asks for confirmation and may set e.Cancel.
                        // The recalculation after the switch still runs either way, because Cancel
                        // is not checked here.
                        Delete_RowFrom_ItemGridView(sender, e);
                        break;
                    default:
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
                }
                AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                Set_HamaliCharges();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Shows a Yes/No confirmation for an item-row deletion. Yes lets the deletion proceed and
        /// recalculates if blnGridChanged is true. No cancels the grid's removal through the shared
        /// event args.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // The grid still contains the row while UserDeletingRow is running. The
                        // totals are computed again in UserDeletedRow once the row is gone.
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                            Set_HamaliCharges();
                        }
                        break;
                    case DialogResult.No:
                        // Setting Cancel on the event args passed in from UserDeletingRow is what
                        // stops the grid from removing the row. The following check is always
                        // true, so the row is always made visible again.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Writes each item row's grid index into column 0. Rows not marked "I" in column 10 are
        /// skipped but still advance the index. For example, if rows 0, 1 and 3 are items and row 2
        /// is not, they get 0, 1 and 3. The loop covers every row, including the 33 charge and
        /// total rows, so column 10 must be filled in all of them.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                Int64 RowCount = dataGridView1.Rows.Count;
                for (int row = 0; row < RowCount; row++)
                {
                    if (dataGridView1[10, row].Value.ToString() == "I")
                    {
                        dataGridView1[0, row].Value = (row);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Runs after the grid has removed the row. It recalculates totals and hamali charges
        /// whether or not blnGridChanged is set, then renumbers the remaining item rows.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                Set_HamaliCharges();
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Refreshes the time picker with the current local time on every tick. Any exception is
        /// swallowed, so a failing tick shows nothing and is not logged. DateTime.Now is already
        /// local time, so ToLocalTime leaves it unchanged.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                dtpTime.Value = System.DateTime.Now.ToLocalTime();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Set to true on the first activation. Nothing in this code sets it back to false, so the
        /// setup below runs once per form instance.
        /// </summary>
        private bool blnFormActivatedOnce = false;

        /// <summary>
        /// Activated fires every time the form regains focus, so the columns, controls, combos
        /// and settings are set up on the first activation only.
        /// </summary>
        private void frmInvoiceEntryNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The Start entry is logged on every activation, before the guard. The End entry
                // is only logged on a first activation that reaches the end.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                if (blnFormActivatedOnce) return;
                // The flag is set before any setup step runs. If a later step fails or returns
                // early, the setup is not retried on the next activation.
                blnFormActivatedOnce = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                // Columns are added before Clear_Controls runs, and the sales combo is filled
                // after both.
                AddColumns();
                Clear_Controls();

                fill_comboSales1();
                // The one-item and many-item branches are empty. Only an empty sales list changes
                // the flow.
                if (cmbSales.Items.Count == 1)
                {
                }
                else if (cmbSales.Items.Count > 1)
                {
                }
                else if (cmbSales.Items.Count == 0)
                {
                    // With no branch entries, the method returns here. The print-preview,
                    // total-box and time settings below are skipped for the life of this form,
                    // since the once-only flag is already set.
                    MessageBox.Show("Create Branch First");
                    return;
                }




                Fill_PrintPreview_CheckBox();
                // INIRead takes the company INI file, a section, a key and a default. The default
                // is returned as given, for example "F" here and "T" for PrintPriview below.
                String custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceEntryNew", "custmoreFlag", "F");

                String OrderActivated = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "OrderActivated", "F");
                // Only a SaveFlag of "New" moves focus to the from-station box. When setup
                // completes, focus is moved to cmbSales at the end anyway.
                switch (SaveFlag)
                {

                    case "New":

                        txtFromStation.Focus();
                        break;


                    default:

                        break;
                }

                #region for total set 

                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                // txtP is made editable, and both summary boxes are drawn in bold maroon Calibri
                // 10. txtTotal is also right aligned.
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

                // Print preview is checked unless the key is set to something other than "T". A
                // missing key counts as "T".
                String PrintPriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceEntryNew", "PrintPriview", "T");
                if (PrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                #endregion

                #region Time

                TimeEnable = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceEntryNew", "TimeEnable", "T");
                TimeAutoUpdate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceEntryNew", "TimeAutoUpdate", "F");
                // TimeInterval is parsed with int.Parse. A non-numeric value throws
                // FormatException, which the catch reports, and the rest of the time setup is
                // skipped.
                TimeInterval = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceEntryNew", "TimeInterval", "1"));
                TimeFormate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceEntryNew", "TimeFormate", "24H");

                if (TimeAutoUpdate == "T")
                {
                    // The Tick handler is attached inside Activated; it is detached first so only
                    // one copy stays attached while auto update is on.
                    timer.Tick -= new EventHandler(timer_Tick);
                    timer.Tick += new EventHandler(timer_Tick);
                    // The interval is in seconds and is converted to milliseconds. For example, 1
                    // gives 1000 ms and 5 gives 5000 ms. A value of 0 or below gives an interval
                    // the WinForms Timer rejects.
                    timer.Interval = 1000 * TimeInterval;
                    timer.Enabled = true;
                    timer.Start();
                }
                // Only the exact value "F" disables the picker. Any other value leaves it
                // editable.
                if (TimeEnable == "F")
                {
                    dtpTime.Enabled = false;
                }
                // "12H" shows the time as hours, minutes and AM/PM, for example 02:30 PM. Every
                // other value uses the 24-hour form, for example 14:30.
                if (TimeFormate == "12H")
                {
                    dtpTime.CustomFormat = "hh:mm tt";
                }
                else
                {
                    dtpTime.CustomFormat = "HH:mm";
                }

                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
                // This focus call runs last, so it overrides the focus set for a new record above.
                this.cmbSales.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character filtering for the pieces box is delegated to KeyPressValidation. The
                // box is passed by reference with the key event.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The rate box uses the same KeyPressValidation routine as the pieces box.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens a pick list of keyword group 12 and writes the chosen item's text into the
        /// from-station box. The list is placed 20 pixels right of that box at its top edge and
        /// sized 320 by 350.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                frmLst.strKeyCode = "Transport";
                frmLst.Text = "Transport";
                frmLst.intKeyNo = 12;

                List<Keyword> _keyword = new List<Keyword>();
                
                _keyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Myitem = new List<AmisysItem>();
                for (int i = 0; i < _keyword.Count; i++)
                {

                    // Each keyword becomes an AmisysItem built from its key value and its group
                    // number, converted to Int64. A group number that cannot be converted throws
                    // and is reported by the catch.
                    Myitem.Add(new AmisysItem(_keyword[i].KeyValue__Z_KeyValue, Convert.ToInt64(_keyword[i].GrpNo__Z_GrpNo)));
                }
                frmLst.Myitems = Myitem;
                frmLst.X_Axis = this.txtFromStation.Location.X + 20;
                frmLst.Y_Axis = this.txtFromStation.Location.Y;
                frmLst.W_Width = 320;
                frmLst.H_Height = 350;
                // ShowDialog blocks until the list closes. The selection is read only after that,
                // from frmLst.SelItem.
                frmLst.ShowDialog();
                SelItem = frmLst.SelItem;
                txtFromStation.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like the transport picker but uses keyword group 11 and fills the to-station box.
        /// No window title is set on this list.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList frmLst = new ABM_6.MDI.frmList();
                frmLst.strKeyCode = "DeliveryAt";
                frmLst.intKeyNo = 11;

                List<Keyword> _keyword = new List<Keyword>();
                
                _keyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> Myitem = new List<AmisysItem>();
                for (int i = 0; i < _keyword.Count; i++)
                {

                    Myitem.Add(new AmisysItem(_keyword[i].KeyValue__Z_KeyValue, Convert.ToInt64(_keyword[i].GrpNo__Z_GrpNo)));
                }
                frmLst.Myitems = Myitem;
                frmLst.X_Axis = this.txtToStation.Location.X + 20;
                frmLst.Y_Axis = this.txtToStation.Location.Y;
                frmLst.W_Width = 320;
                frmLst.H_Height = 350;
                frmLst.ShowDialog();
                SelItem = frmLst.SelItem;
                // The picked text replaces whatever was in txtToStation.
                txtToStation.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting the whole text on entry means typing replaces the old pieces value instead of
        /// appending to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-on-entry behaviour for the rate box.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-on-entry behaviour for the item remarks box.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns the Enter key into a Tab so Enter moves focus to the next control. The form sees
        /// keystrokes typed into its controls only when its KeyPreview property is on.
        /// </summary>
        private void frmInvoiceEntryNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r') SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
