/*
 * Fills and recalculates the grid of a sales-return invoice form, and handles the events around
 * it. FillSetChargesAndTotalNew writes ObjOrder's charges, taxes, subtotals, round-off and bill
 * amount into fixed footer rows counted back from the end of dataGridView1. Cell edits and row
 * removals call Weldano.AmiGridView.InvoiceGridCalculate only while blnGridChanged is true, and an
 * edit then copies column 35 of the last row into txtTotal. A row is deleted only after an
 * edit-mode check, a column 10 check and a Yes/No prompt, and Fill_SequenceNo then renumbers the
 * item rows. Most handlers catch exceptions, show them in a message box and write them to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM6_Item;
using System.Linq;
namespace ABM_6.Forms.Invoice
{
  public partial class frmSalesReturnInventory : Form
    {
        /// <summary>
        /// The footer takes the last 33 rows of the grid, addressed as Rows.Count minus an offset.
        /// From the top down they are TotalAmt01, Charges01-05, TotalAmt02, Tax01-05, TotalAmt03,
        /// Charges06-10, TotalAmt04, Tax06-10, TotalAmt05, Charges11-15, TotalAmt06, round-off and
        /// bill amount. For a line, column 3 gets the description, ReversSetChargesPerc gets the
        /// row and percentage, and column 35 gets the amount. With 40 rows, TotalAmt01 lands on row
        /// 7 and the bill amount on row 39. A grid of fewer than 33 rows gives a negative index,
        /// and this method has no catch of its own.
        /// </summary>
        void FillSetChargesAndTotalNew()
        {

            // Subtotal rows only get column 35, with no description or percentage.
            dataGridView1[35, (dataGridView1.Rows.Count) - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 30,ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // Second subtotal, at Count-27, sits between the first charges block and the first tax
            // block.
            dataGridView1[35, (dataGridView1.Rows.Count) - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 23,ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 22].Value =ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            // Third subtotal, at Count-21, follows Tax01-05.
            dataGridView1[35, (dataGridView1.Rows.Count) - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            // Fourth subtotal, at Count-15, follows Charges06-10.
            dataGridView1[35, (dataGridView1.Rows.Count) - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 11].Value =ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            // Fifth subtotal, at Count-9, follows Tax06-10.
            dataGridView1[35, (dataGridView1.Rows.Count) - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            dataGridView1[3, (dataGridView1.Rows.Count) - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();

            ReversSetChargesPerc((dataGridView1.Rows.Count) - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, (dataGridView1.Rows.Count) - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            // Sixth subtotal, at Count-3, follows Charges11-15 and comes just before the round-off
            // row.
            dataGridView1[35, (dataGridView1.Rows.Count) - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, (dataGridView1.Rows.Count) - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            // The bill amount takes the last row, column 35, which is the cell
            // dataGridView1_CellValueChanged copies into txtTotal.
            dataGridView1[35, (dataGridView1.Rows.Count) - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Any cell change recalculates the whole grid while blnGridChanged is true. Writes made
        /// while the flag is false leave the totals as they are.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRow = dataGridView1.Rows.Count;
                    // Reads the bill amount from the last row. A null Value there throws, and the
                    // catch below reports it.
                    txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                // Messages have the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". Each one is shown to the user and then written with
                // WriteExceptionLog.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A row is deleted only if the form is not in edit mode and column 10 of the row holds
        /// "I". Any other row, such as a footer row, has its deletion cancelled. After each cancel,
        /// e.Row.Visible is set back to true so the row stays shown.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name+" ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", no row may be deleted until the edited record has been added
                // back.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row is the one being deleted, e.Row.
                int intValue = e.Row.Index;
                string Delete = "";
                // A null in column 10 throws here. The catch then logs it and leaves e.Cancel
                // unset.
                if (dataGridView1[10, intValue].Value.ToString()=="I")
                {
                    Delete = "T";
                }
                if (Delete == "T")
                {
                    // Logs the formatted value of the grid's current cell before the confirmation
                    // prompt.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The final decision rests on the prompt in Delete_RowFrom_ItemGridView, which
                    // may still cancel the deletion through the same e.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // Reached only when this handler has not cancelled the deletion.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
            
        }
        /// <summary>
        /// Asks the user to confirm. Yes lets the deletion go ahead, and No cancels it and shows
        /// the row again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                // With MessageBoxButtons.YesNo the result can only be Yes or No, so the two cases
                // cover every answer.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        if (blnGridChanged == true)
                        {
                            // This runs inside the deleting event, so the row is still in the grid
                            // and still counted. The totals without it come from the recalculation
                            // in dataGridView1_UserDeletedRow.
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }

                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        // e.Cancel was set on the line above, so this branch always runs.
                        if (e.Cancel == true)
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
        /// Writes each item row's grid index into column 0 and leaves rows whose column 10 is not
        /// "I" untouched. The number is the row index, not a count of items. Item rows at indexes
        /// 0, 1 and 2 get 0, 1 and 2. If the middle one is removed, the last moves to index 1 and
        /// is renumbered 1. A null in column 10 throws and stops the numbering at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long intRows = dataGridView1.Rows.Count;
                for (int i = 0; i < intRows; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // The rows are renumbered and the totals recalculated after the removal, so the
                // numbers stay contiguous and the totals leave the removed line out.
                Fill_SequenceNo();
                // The row is gone by now, so this recalculation leaves it out of the totals.
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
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
        /// Stays false until the first Activated event. It then marks that the one-time setup in
        /// frmSalesReturnInventory_Activated has run.
        /// </summary>
        private bool blnActivatedOnce = false;

        private void frmSalesReturnInventory_Activated(object sender, EventArgs e)
        {
            try
            {
                // This runs on every activation. The columns, the cleared controls, the combos
                // and the starting rate are set up on the first activation only, so returning to
                // the form from a picker or a message keeps the unsaved entries.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // The theme and the user rights are applied on every activation, not just the
                // first.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                alstcustomerNew.Focus();
                // The flag is captured before it is set, so both one-time blocks below see the
                // same answer within this call.
                bool blnFirstActivation = !blnActivatedOnce;
                blnActivatedOnce = true;
                if (blnFirstActivation)
                {
                    AddColumns();
                    Clear_Controls();
                    fill_comboSales();
                    Fill_ComboItemGrp();
                }
                // The checkbox is filled on every activation, but its Checked state is then set
                // from the INI value read further down.
                Fill_PrintPreview_CheckBox();
                // Read from the "SalesInvoiceNew" section under the key "custmoreFlag", with "F"
                // when the key is missing.
                string CustmoreFLag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // For a new record the customer picker keeps whatever Enabled state it already
                // had. Only an existing record has it set from the INI flag.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else if (CustmoreFLag == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtLrNo.Focus();
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtLrNo.Focus();
                }
                // txtTotal is made editable and styled bold maroon Calibri 10, right-aligned, each
                // time the form is activated.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // With the "PrintPriview" key missing the default is "T", so print preview starts
                // checked.
                string AddressFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (AddressFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                // The rate is reset to "0" only on the first activation, so a rate typed in
                // earlier survives later activations.
                if (blnFirstActivation)
                    txtRate.Text = "0";
                // This is the last Focus call in the handler, so it sets where the caret ends up
                // over the earlier calls.
                cmbSales.Focus();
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
        /// Moves the keyboard focus to the item picker alstItem.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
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
        }
        /// <summary>
        /// Passes txtRate by reference to KeyPressValidation, which gets the event args and so can
        /// accept or reject the key.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Builds the choices from keyword list 12, shows them in a modal frmList near
        /// txtTransport, and copies the chosen item's Text into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem oitem;
                frmList frmlist = new frmList();
                frmlist.strKeyCode = "Transport";
                frmlist.Text = "Transport";
                frmlist.intKeyNo = 12;
                List<Keyword> keywords = new List<Keyword>();
                // FillList replaces the empty list made on the line above.
                keywords = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keywords.Count; i++)
                {
                    // Each entry is built from the keyword's KeyValue__Z_KeyValue and
                    // GrpNo__Z_GrpNo.
                    items.Add(new Weldano.AmisysItem(keywords[i].KeyValue__Z_KeyValue, keywords[i].GrpNo__Z_GrpNo));
                }
                frmlist.Myitems = items;
                // The list is placed 20 pixels to the right of txtTransport's Location and at the
                // same vertical position.
                frmlist.X_Axis = txtTransport.Location.X + 20;
                frmlist.Y_Axis = txtTransport.Location.Y;
                frmlist.W_Width = 320;
                frmlist.H_Height = 350;
                frmlist.ShowDialog();
                // If SelItem is null, the .Text read below throws. The catch then logs it and
                // txtTransport keeps its old text.
                oitem = frmlist.SelItem;
                txtTransport.Text = oitem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        private void txtPcs_Enter(object sender, EventArgs e)
        {
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
        }
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Selecting the whole text on entry means the next keystroke replaces the value rather
        /// than adding to it. txtLrNo_Enter and txtNoOfBales_Enter do the same.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// <summary>
        /// Turns Enter (character 13) into a Tab so the focus moves to the next control. The form
        /// sees keys typed in child controls only when its KeyPreview property is true.
        /// </summary>
        private void frmSalesReturnInventory_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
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
        /// Enter in the customer picker moves to the next control the same way.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void alstDesign_Load(object sender, EventArgs e)
        {
        }
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
        }
        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {
        }
        private void alstItem_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Sets up alstItem before its list is shown. The list is placed at offsets from gbWork,
        /// filtered by the value of the group selected in cmbGroup, and uses the "ItemFilter" INI
        /// flag, which is "false" when missing. With no group selected, the cast gives null, and
        /// the .Value read throws into the catch.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
                return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Makes column 34 the only editable cell, and only when it is not on the last row, which
        /// holds the bill amount. The ReadOnly flag is toggled on the whole grid each time a cell
        /// is entered. With 40 rows, row 10 column 34 is editable, while row 39 column 34 and every
        /// other column are read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int row = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int currentRow = cell.RowIndex;
                if (col == 34 && currentRow != row - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            return;
        }
        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }
   }
}
