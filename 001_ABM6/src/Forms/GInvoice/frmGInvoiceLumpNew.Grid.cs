/*
 * Handlers for the invoice grid and its input controls. FillSetChargesAndTotalNew copies the
 * order's stored charges, taxes, subtotals, round-off and bill amount into the footer rows at the
 * bottom of dataGridView1. Cell edits and row deletions re-run
 * AmiGridView.InvoiceGridCalculate_GST, and cell edits then copy the last row's column 28 and 55
 * into txtP and txtTotal. A deletion passes through UserDeletingRow, which may cancel it and asks
 * Delete_RowFrom_ItemGridView for confirmation, then UserDeletedRow, which recalculates and
 * renumbers. The handlers share blnGridChanged, Flag, SaveFlag, ObjOrder and LogMessage, and most
 * of them report errors through the same message box plus exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using System.Data.SqlClient;
using ABM6_Item;
using MySql.Data.MySqlClient;
using ABM6_Reports;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpNew : Form
    {
        /// <summary>
        /// Every footer row is addressed as an offset back from Rows.Count, so the block lands on
        /// the last 33 rows however many item rows sit above it. The layout by offset is: 33
        /// TotalAmt01; 32–28 Charges01–05; 27 TotalAmt02; 26–22 Tax01–05; 21 TotalAmt03; 20–16
        /// Charges06–10; 15 TotalAmt04; 14–10 Tax06–10; 9 TotalAmt05; 8–4 Charges11–15; 3
        /// TotalAmt06; 2 RoundOff; 1 BillAmt. With 40 rows, for example, TotalAmt01 goes to row 7
        /// and BillAmt to row 39. The grid needs at least 33 rows, and each ObjOrder property read
        /// here must be non-null for its ToString call.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Subtotal rows get a value only in column 35; their description column 3 is left as
            // it is.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // Each charge or tax row is filled in a fixed order: the description into column 3,
            // then the row index and stored percentage are handed to ReversSetChargesPerc, then
            // the amount into column 35.
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            // This second subtotal separates Charges01–05 from the first tax group below it.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            // Tax01 to Tax05 take offsets 26 down to 22, with one row each and the same three-step
            // fill as the charges.
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            // This third subtotal sits between the first tax group and Charges06–10.
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            // This fourth subtotal sits between Charges06–10 and the second tax group, Tax06–10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            // This fifth subtotal sits between Tax10 and the last charge group, Charges11–15.
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            // TotalAmt06 sits three rows from the end; the round-off and the bill amount fill the
            // final two rows.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            // Rows.Count - 1 is the grid's very last row, and the bill amount is written there.
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        /// <summary>
        /// Recalculation runs only while blnGridChanged is true, so cell writes made while the flag
        /// is false do not trigger InvoiceGridCalculate_GST or overwrite txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // AmiGridView.BaleNo is updated only when the box has text, so an empty box
                    // keeps the previous bale count. Non-numeric text makes int.Parse throw a
                    // FormatException, which the catch below reports, and in that case no
                    // recalculation happens.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // The bale number is set before the calculation, so the calculation sees the
                    // current count.
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                    // These values are read after the recalculation, so txtP and txtTotal show the
                    // freshly computed last-row values of columns 28 and 55. A null cell Value
                    // there throws and is reported by the catch.
                    int ser = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, ser - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, ser - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // The message takes the form "Err ~ form name ~ method name() : message Source :
                // source". It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This runs before the grid removes the row. Setting e.Cancel keeps the row, and setting
        /// Visible to true makes sure it still shows.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", every deletion is refused and the user is told to add the
                // record first.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row checked is the row being deleted, e.Row.
                int ser = e.Row.Index;
                string _IsRecordValid = "";

                // Only a row whose column 10 holds exactly "I" can be deleted; any other row is
                // cancelled below. A null value in that cell throws and goes to the catch.
                if (dataGridView1[10, ser].Value.ToString() == "I")
                {
                    _IsRecordValid = "T";
                }

                if ("T" == _IsRecordValid)
                {
                    // The logged name comes from dataGridView1.CurrentCell, not from e.Row, so it
                    // is whatever cell currently has focus.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The confirmation may set e.Cancel to true. The recalculation after this
                    // block still runs whether or not the user agreed.
                    this.Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // At this point the row is still in the grid. The figures are computed again after
                // removal in dataGridView1_UserDeletedRow.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Answering Yes leaves e.Cancel unchanged, so the grid goes on to remove the row, and the
        /// totals are recalculated only when blnGridChanged is set. Answering No cancels the
        /// deletion and shows the row again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {


                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:
                        // code for No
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This numbers the rows in column 0 with their own zero-based grid index, and only for
        /// rows whose column 10 is "I". For example, after the middle row of item rows 0, 1 and 2
        /// is deleted, the old row 2 becomes row 1 and gets 1. Rows without "I" keep whatever
        /// column 0 already held.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {

                long rcount;
                rcount = dataGridView1.Rows.Count;
                for (int z = 0; z < rcount; z++)
                {
                    if (dataGridView1[10, z].Value.ToString() == "I")
                    {
                        dataGridView1[0, z].Value = z;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This fires after the row has left the grid. The totals are recomputed first and the item
        /// rows renumbered after, so both reflect the shorter grid.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This flag is set to true before the one-time setup runs, so if a setup step throws,
        /// setup is not tried again on the next activation.
        /// </summary>
        private bool blnActivatedOnce = false;

        /// <summary>
        /// Activated fires each time the form regains focus, not only on first show. The columns,
        /// controls and print-preview box are set up on the first activation only, so a return to
        /// the form keeps what was entered.
        /// </summary>
        private void frmGInvoiceLumpNew_Activated(object sender, EventArgs e)
        {

            try
            {
                if (blnActivatedOnce)
                    return;
                blnActivatedOnce = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme is applied first, then the user's rights, and the Escape key is then
                // bound to btnCancel through CancelButton.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;


                this.AddColumns();
                this.Clear_Controls();
                Fill_PrintPreview_CheckBox();

                // This reads the custmoreFlag key from the SalesInvoiceNew section of the company
                // INI file, with a default of "F".
                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // For a new record, focus goes to the customer list. Otherwise focus goes to
                // txtLrNo, and the customer list is disabled only when custmoreFlag is "T".
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
                    {
                        alstcustomerNew.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        txtLrNo.Focus();
                    }
                }


                // txtTotal and txtP are made editable and shown in bold maroon Calibri.
                // dataGridView1_CellValueChanged writes the grid totals into them.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;

                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // This runs after Fill_PrintPreview_CheckBox, so this INI value decides the box's
                // final state: it is checked when the value is missing or "T", and unchecked for
                // any other value.
                string INIPrintPriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (INIPrintPriview == "T")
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
        /// The text box is passed by ref together with the key event to KeyPressValidation, which
        /// decides how the key press is handled.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This uses the same key validation as txtPcs, applied to txtRate.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keyword list 12 is turned into AmisysItem entries made of a value and a group number,
        /// then shown in a frmList placed 20 pixels right of txtTransport at a size of 320 by 350.
        /// The chosen item's Text is copied into txtTransport after the dialog closes.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {

            try
            {
                AmisysItem m;
                ABM_6.MDI.frmList fGrd = new ABM_6.MDI.frmList();
                fGrd.strKeyCode = "Transport";
                fGrd.Text = "Transport";
                fGrd.intKeyNo = 12;
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                // FillList returns the list that is used, and it replaces the empty list created
                // on the line above.
                lst = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> itemlst = new List<Weldano.AmisysItem>();
                for (int z = 0; z < lst.Count; z++)
                {
                    itemlst.Add(new Weldano.AmisysItem(lst[z].KeyValue__Z_KeyValue, lst[z].GrpNo__Z_GrpNo));
                }
                fGrd.Myitems = itemlst;
                fGrd.X_Axis = txtTransport.Location.X + 20;
                fGrd.Y_Axis = txtTransport.Location.Y;
                fGrd.W_Width = 320;
                fGrd.H_Height = 350;
                fGrd.ShowDialog();
                m = fGrd.SelItem;
                txtTransport.Text = m.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This works like btnTransport_Click but uses keyword list 11, places the list next to
        /// txtDeliveryAt and does not set the dialog's title.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem m;
                ABM_6.MDI.frmList fGrd = new ABM_6.MDI.frmList();
                fGrd.strKeyCode = "DeliveryAt";
                fGrd.intKeyNo = 11;
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> itemlst = new List<Weldano.AmisysItem>();
                for (int z = 0; z < lst.Count; z++)
                {
                    itemlst.Add(new Weldano.AmisysItem(lst[z].KeyValue__Z_KeyValue, lst[z].GrpNo__Z_GrpNo));
                }
                fGrd.Myitems = itemlst;
                fGrd.X_Axis = txtDeliveryAt.Location.X + 20;
                fGrd.Y_Axis = txtDeliveryAt.Location.Y;
                fGrd.W_Width = 320;
                fGrd.H_Height = 350;
                fGrd.ShowDialog();
                m = fGrd.SelItem;
                txtDeliveryAt.Text = m.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region TextBox Events

        /// <summary>
        /// Selecting all text on entry lets the next keystroke replace the old value instead of
        /// being added to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlike the other Enter handlers, this one has no try/catch, so any exception from
        /// SelectAll goes up to the caller.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            txtItemRemarks.SelectAll();
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion TextBox Events

        private void btnAdd_Leave(object sender, EventArgs e)
        {
           
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Only character 13 is acted on, and other keys pass through unchanged. SendKeys sends the
        /// Tab to whichever control is active.
        /// </summary>
        private void frmGInvoiceLumpNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // to move cursor from cell to cell on Enter key
                if (e.KeyChar == (char)(13))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The item list is placed at fixed offsets of 125 and 630 from gbWork's location. Its
        /// group number comes from the AmisysItem selected in cmbGroup; with no selection, reading
        /// Value throws and the catch reports it.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag is set to the text read from the ItemFilter key in the INI file's
                // Common section, and that text is "false" when the key is missing.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   "
                    + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
