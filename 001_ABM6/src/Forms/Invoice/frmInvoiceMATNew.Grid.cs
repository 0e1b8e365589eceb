/*
 * Grid handling for the materials invoice form. FillSetChargesAndTotalNew copies a saved order's
 * charge, tax and running-total values into the last 33 rows of dataGridView1, one fixed footer
 * row per value. When a cell or row changes, AmiGridView.InvoiceGridCalculate recalculates the
 * grid, and the handlers then copy the bottom row's figures into txtP and txtTotal. The flag
 * blnGridChanged gates all of these recalculations, and SaveFlag and Flag decide the calculation
 * mode and whether rows may be deleted. The file also holds the one-time setup run on first
 * activation, keyword pickers for transport and delivery, and key-press and focus handlers for the
 * entry boxes.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Data.OleDb;
using System.Diagnostics;
using System.Reflection;
using Weldano;
using IxveRix;
using ABM6_Invoice;

using ABM6_Challan;
using ABM6_Item;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMATNew : Form
    {
        /// <summary>
        /// Writes the saved order's footer values by offset from the grid's end, so the grid must
        /// already have at least 33 rows. Column 3 takes each description, column 35 each amount,
        /// and ReversSetChargesPerc handles each percentage for its row. Counting back from Count:
        /// -33 Total01, -32..-28 Charges01-05, -27 Total02, -26..-22 Tax01-05, -21 Total03,
        /// -20..-16 Charges06-10, -15 Total04, -14..-10 Tax06-10, -9 Total05, -8..-4 Charges11-15,
        /// -3 Total06, -2 round-off and -1 bill amount. With 40 rows, for example, the footer spans
        /// rows 7-39. With no try/catch here, a negative row index or a null property's ToString()
        /// throws to the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {


            //-------- For Total 01 --------------
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            // The first charge block starts directly below the Total01 row. Moving any footer row
            // means changing every offset below it in step.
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

            // Subtotal rows get only an amount in column 35. They have no description and no
            // percentage call.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();


            // Tax blocks follow the same three-step pattern as charge blocks: description,
            // percentage, amount.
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

            // Total03 separates the first tax block from the second charge block (Charges06-10).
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

            // Total04 precedes the second tax block (Tax06-10).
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

            // Total05 precedes the last charge block (Charges11-15).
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

            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();


            // Round-off sits on the second-to-last row and the bill amount on the very last row.
            // dataGridView1_CellValueChanged reads the last row's column 35 back into txtTotal, so
            // these two rows must stay at the end.
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
            //------------------------------------- End of SET ------------------------------------------

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recalculates the whole grid after any cell edit, then mirrors two bottom-row cells into
        /// the header text boxes. The work runs only while blnGridChanged is true, so code that
        /// fills cells in bulk can leave it false to avoid a recalculation per cell.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        // The bale count is handed to the calculator before each run. An empty box
                        // leaves the previous BaleNo in place. Non-numeric text makes int.Parse
                        // throw, which the catch below reports.
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // In "Edit" mode the calculator gets EditDirectFlag, and in every other mode
                    // it gets DirectFlag. The grid is passed by ref so the calculator can write
                    // results straight into it.
                    if (SaveFlag == "Edit")
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }

                    // The bottom row is the bill-amount row of the footer, so its column 35 holds
                    // the bill amount shown in txtTotal. A null cell value here throws and lands
                    // in the catch.
                    int iRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, iRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, iRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // The error text combines the form name, the current method name, the exception
                // message and its source. It is shown to the user and written to the exception
                // log. The exception is swallowed, so the grid event does not propagate it.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides whether a user delete may go ahead. Setting e.Cancel keeps the row, and making
        /// it visible again keeps it on screen. Only rows marked "I" in column 10 can be removed,
        /// and only after confirmation in Delete_RowFrom_ItemGridView.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", no row may be deleted at all. The user is told to add the
                // record being edited first.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The row is the one being deleted, e.Row. Column 10 value "I"
                // marks an item row.
                int iRow = e.Row.Index;
                string strRecordType = "";
                // Any value other than "I", such as a footer or total row, leaves strRecordType
                // empty, and the delete is silently cancelled below. A null column-10 value throws
                // and is reported by the catch.
                if (dataGridView1[10, iRow].Value.ToString() == "I")
                {
                    strRecordType = "T";
                }
                else
                {
                    strRecordType = "";
                }

                if (strRecordType == "T")
                {
                    // The log records the formatted value of the grid's current cell, and the
                    // confirmation prompt follows.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks the user to confirm a row delete. On Yes, e.Cancel stays false, so the grid goes on
        /// to remove the row, and the grid is recalculated with mode "F" if blnGridChanged is set.
        /// On No, the delete is cancelled and the row stays visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult vdirRes = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (vdirRes)
                {                             
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        // e.Cancel was set on the line above, so this test always passes and the
                        // row is always made visible again.
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Numbers every item row by its own grid index, not by a running count of items. Item rows
        /// at indices 0, 1 and 3 receive 0, 1 and 3, and non-item rows in between keep their
        /// column-0 values. Any row with a null column-10 value throws, and the loop stops at that
        /// point.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long Cnt = dataGridView1.Rows.Count;
                for (int i = 0; i < Cnt; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Runs after the grid has removed the row, so the row indices used by Fill_SequenceNo
        /// already reflect the deletion. The recalculation with mode "F" follows, but only while
        /// blnGridChanged is set.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set to true before the setup steps run. If a setup step throws, later activations still
        /// return early and setup is not retried.
        /// </summary>
        private bool blnFirstActivationDone = false;

        /// <summary>
        /// Activated fires every time the form regains focus, not only on first show. Columns,
        /// controls and combos are therefore rebuilt and cleared only on the first activation.
        /// </summary>
        private void frmInvoiceMATNew_Activated(object sender, EventArgs e)
        {
            try
            {
                if (blnFirstActivationDone)
                {
                    return;
                }
                blnFirstActivationDone = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme and user-rights settings are applied before the columns and combos are
                // built.
                AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;

                AddColumns();
                Clear_Controls();
                fill_comboSales();
                Fill_ComboItemGrp();
                fill_comboRateList();
                Fill_PrintPreview_CheckBox();
                // The company INI file's SalesInvoiceNew section supplies custmoreFlag, which
                // defaults to "F" when absent. A new invoice always starts at the customer picker.
                // Any other mode starts at the LR number, and "T" also disables the customer
                // picker so the customer cannot be changed.
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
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

                // The two summary boxes are left enabled and editable, styled in bold maroon
                // Calibri, and the total is right-aligned. dataGridView1_CellValueChanged
                // overwrites both boxes after each recalculation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // The print-preview box is checked unless the INI value is something other than
                // "T". A missing key counts as "T", so preview is on by default.
                string strPrintPriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (strPrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // The combo is refilled with "Rate" and "Qty", and "Rate" is selected by default.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Key-press filtering for the pieces box is delegated to KeyPressValidation. The box is
        /// passed by ref along with the event args, so that method can set e.Handled to block a
        /// key.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Opens a lookup list for transport entries, taken from keyword group 12. Each keyword
        /// becomes an AmisysItem built from its value and group number. The list is positioned 20
        /// pixels right of txtTransport at a fixed 320 by 350 size and shown modally. Afterwards
        /// the text of SelItem is copied into the box. If SelItem is null when the dialog closes,
        /// the resulting exception is reported by the catch.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                MDI.frmList frmLi = new MDI.frmList();
                frmLi.strKeyCode = "Transport";
                frmLi.Text = "Transport";
                frmLi.intKeyNo = 12;
                List<Keyword> objLi = new List<Keyword>();
                // The list created on the line above is discarded and replaced by the list
                // FillList returns.
                objLi = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myAmiItem = new List<AmisysItem>();
                for (int i = 0; i < objLi.Count; i++)
                {
                    myAmiItem.Add(new AmisysItem(objLi[i].KeyValue__Z_KeyValue, objLi[i].GrpNo__Z_GrpNo));
                }
                frmLi.Myitems = myAmiItem;
                frmLi.X_Axis = txtTransport.Location.X + 20;
                frmLi.Y_Axis = txtTransport.Location.Y;
                frmLi.W_Width = 320;
                frmLi.H_Height = 350;
                frmLi.ShowDialog();
                AmisysItem li = frmLi.SelItem;
                txtTransport.Text = li.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works the same way as the transport lookup but reads keyword group 11 and fills
        /// txtDeliveryAt. Unlike the transport picker, this one does not set the list window's
        /// caption.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                MDI.frmList frmLi = new MDI.frmList();
                frmLi.strKeyCode = "DeliveryAt";
                frmLi.intKeyNo = 11;

                List<Keyword> objLi = new List<Keyword>();
                objLi = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myAmiItem = new List<AmisysItem>();
                for (int i = 0; i < objLi.Count; i++)
                {
                    myAmiItem.Add(new AmisysItem(objLi[i].KeyValue__Z_KeyValue, objLi[i].GrpNo__Z_GrpNo));
                }

                frmLi.Myitems = myAmiItem;
                frmLi.X_Axis = txtDeliveryAt.Location.X + 20;
                frmLi.Y_Axis = txtDeliveryAt.Location.Y;
                frmLi.W_Width = 320;
                frmLi.H_Height = 350;
                frmLi.ShowDialog();
                AmisysItem li = frmLi.SelItem;
                txtDeliveryAt.Text = li.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Selecting all text on entry lets the next keystroke replace the old value instead of
        /// appending to it. The Enter handlers below do the same for their own boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The bales box is selected in full on entry. Its value is parsed into AmiGridView.BaleNo
        /// on the next grid recalculation, so typing over it changes the bale count that
        /// calculation uses.
        /// </summary>
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
            
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
    }
}
