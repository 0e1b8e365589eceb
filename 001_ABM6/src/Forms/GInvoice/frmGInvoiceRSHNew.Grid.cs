/*
 * Handles the invoice item grid of the sales invoice form. It loads a chosen item row back into
 * the entry controls for editing, and writes the saved charge, tax and total figures from ObjOrder
 * into a fixed block of summary rows at the bottom of the grid. It recalculates the grid through
 * AmiGridView.InvoiceGridCalculate_GST when cells change and when rows are deleted, then renumbers
 * item rows. It also runs one-time form setup on activation and picks a transport entry from a
 * list dialog. These steps share form state: Flag becomes "E" while a row is being edited and
 * blocks deletion, blnGridChanged gates recalculation on cell edits, and blnFormActivated limits
 * setup to one pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Challan;
using ABM6_Item;

using FontStyle = System.Drawing.FontStyle;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHNew : Form
    {
        /// <summary>
        /// Loads the grid's current row into the entry controls and puts the form into edit mode.
        /// It goes on only when column 10 is non-empty and equals "I", and column 1 has no 'T'; any
        /// other row leaves the form unchanged. Controls are filled one by one, so a parse failure
        /// partway stops the method with earlier controls already changed and Flag still not "E".
        /// With no current row, or a null in a column read without a check, the exception is caught
        /// and shown below.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow currentRow = new DataGridViewRow();
                currentRow = dataGridView1.CurrentRow;
                // Rows with a null or empty marker in column 10 are ignored, so a double click on
                // them does nothing.
                if (dataGridView1[10, currentRow.Index].Value != null && dataGridView1[10, currentRow.Index].Value.ToString() != "")
                {
                    // Column 1 is read with no null check; a null value there throws and ends up
                    // in the catch.
                    if (!dataGridView1[1, currentRow.Index].Value.ToString().Contains('T'))
                    {
                        // "I" is the same marker that UserDeletingRow and Fill_SequenceNo test, so
                        // only these rows can be edited, deleted or numbered.
                        if (dataGridView1[10, currentRow.Index].Value.ToString() == "I")
                        {
                            // The sales ledger id comes from the combo's SelectedValue. For the
                            // two ledgers held in Program.oGlobal the method returns here, before
                            // any control, IntRow or Flag changes, so the form stays in add mode.
                            long CustLedId = long.Parse(cmbSales.SelectedValue.ToString());
                            if (CustLedId == Program.oGlobal.SalesCompany3 || CustLedId == Program.oGlobal.SalesCompany4)
                            {
                                MessageBox.Show("You Can Not Edit this record");
                                return;
                            }
                            // The button caption marks edit mode, and IntRow keeps the index of
                            // the row being edited.
                            btnAdd.Text = "Edit";
                            IntRow = currentRow.Index;
                            GrpId = int.Parse(dataGridView1[2, currentRow.Index].Value.ToString());
                            String GrpName = dataGridView1[3, currentRow.Index].Value.ToString();
                            // The group name and id go both to cmbGroup and to alstItem's
                            // selection, so the two stay in step.
                            cmbGroup.Text = GrpName.ToString();
                            alstItem.SelGroup = GrpName.ToString();
                            alstItem.SelGroupId = GrpId;
                            // The item id in column 4 must parse as an int; a non-numeric value
                            // throws and leaves the group fields already set.
                            int ItemLedNo = int.Parse(dataGridView1[4, currentRow.Index].Value.ToString());
                            String ItemLedName = dataGridView1[5, currentRow.Index].Value.ToString();
                            alstItem.SelText = ItemLedName.ToString();
                            alstItem.SelId = ItemLedNo;
                            // The colour in column 7 is checked only for null. An empty string is
                            // copied, so it clears txtColor.
                            if (dataGridView1[7, currentRow.Index].Value != null)
                            {
                                txtColor.Text = dataGridView1[7, currentRow.Index].Value.ToString();
                            }

                            // When the remarks cell is null or empty, txtItemRemarks keeps
                            // whatever text it had before, because nothing clears it here.
                            if (dataGridView1[21, currentRow.Index].Value != null && dataGridView1[21, currentRow.Index].Value.ToString() != "")
                            {
                                txtItemRemarks.Text = dataGridView1[21, currentRow.Index].Value.ToString();
                            }

                            // Pieces in column 28 and metres in column 29 are read without a null
                            // check.
                            txtPcs.Text = dataGridView1[28, currentRow.Index].Value.ToString();

                            txtMtrs.Text = dataGridView1[29, currentRow.Index].Value.ToString();
                            // Column 31 decides the unit: "P" selects PCS and every other value,
                            // including an empty string, selects MTRS. For example, "M" gives
                            // MTRS.
                            if (dataGridView1[31, currentRow.Index].Value.ToString() == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            txtRate.Text = dataGridView1[34, currentRow.Index].Value.ToString();

                            // The HSN id (column 12, parsed as long) and its text (column 11) are
                            // set separately. A row that has only one of them updates only that
                            // half of alstHSNCode.
                            if (dataGridView1[12, currentRow.Index].Value != null && dataGridView1[12, currentRow.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelId = long.Parse(dataGridView1[12, currentRow.Index].Value.ToString());
                            }
                            if (dataGridView1[11, currentRow.Index].Value != null && dataGridView1[11, currentRow.Index].Value.ToString() != "")
                            {
                                alstHSNCode.SelText = dataGridView1[11, currentRow.Index].Value.ToString();
                            }
                           
                            // The discount and GST percentages in columns 40, 46, 48 and 50 are
                            // optional. An empty cell leaves its textbox holding the previous
                            // value, not blank.
                            if (dataGridView1[40, currentRow.Index].Value != null && dataGridView1[40, currentRow.Index].Value.ToString() != "")
                            {
                                txtDiscper.Text = dataGridView1[40, currentRow.Index].Value.ToString();
                            }
                            if (dataGridView1[46, currentRow.Index].Value != null && dataGridView1[46, currentRow.Index].Value.ToString() != "")
                            {
                                txtcgstper.Text = dataGridView1[46, currentRow.Index].Value.ToString();
                            }
                            if (dataGridView1[48, currentRow.Index].Value != null && dataGridView1[48, currentRow.Index].Value.ToString() != "")
                            {
                                txtsgstper.Text = dataGridView1[48, currentRow.Index].Value.ToString();
                            }
                            if (dataGridView1[50, currentRow.Index].Value != null && dataGridView1[50, currentRow.Index].Value.ToString() != "")
                            {
                                txtIgstPer.Text = dataGridView1[50, currentRow.Index].Value.ToString();
                            }
                            // Flag is set last, so it becomes "E" only after every control loaded
                            // without error. While it holds "E", UserDeletingRow refuses
                            // deletions.
                            Flag = "E";
                        }
                    }
                }
               
            }
            catch (Exception ex)
            {
                // The error text joins the form name, the method name, the exception message and
                // its source. It is shown to the user and then written to the exception log, and
                // the same pattern repeats in every handler below.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fill_Controls_From_GridView catches its own exceptions, so errors inside it are reported
        /// there rather than here.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        private void alstTrasport_Load(object sender, EventArgs e)
        {
        }
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the saved charges, taxes and totals from ObjOrder into the last 33 grid rows,
        /// addressed from the bottom as Rows.Count - n. Column 3 takes the description, column 35
        /// the amount, and the percentage goes through ReversSetChargesPerc. The block is a total
        /// row, then 5 charges, a total, 5 taxes, a total, 5 charges, a total, 5 taxes, a total, 5
        /// charges, then a total, round-off and bill amount: 33 rows in all. With 40 rows the block
        /// starts at index 7. With fewer than 33 rows the index goes negative and throws, and
        /// nothing here catches it.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            //charges -1 area
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();

            // Each charge or tax row follows the same three steps: description, percentage,
            // amount. A null description throws because ToString is called on it directly.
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

            //Tax -1 total + charges -1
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

            //charges-2 + total -1 + tax -1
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

            //Total -2 + Charges -2 + Tax -1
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

            //charges-3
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

            // The last three rows hold the sixth total, the round-off and the bill amount, with
            // only column 35 written.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();


            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recalculates the whole grid after any cell change, but only while blnGridChanged is
        /// true; otherwise edits change nothing else.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    // The calculated results are read from the last row, the one whose column 35
                    // holds the bill amount. An empty grid gives index -1, which throws and is
                    // caught below.
                    int RowCount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, RowCount - 1].Value.ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs before the row is removed, so setting e.Cancel keeps it in the grid. While Flag is
        /// "E" deletion is refused, because IntRow holds a row index that a deletion would shift.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    // The row is made visible again so a cancelled delete leaves it on screen.
                    e.Row.Visible = true;
                    return;
                }
                int indexOfTheCell = e.Row.Index;

                // Only rows marked "I" in column 10 may be deleted. Any other row, such as a
                // summary row, is kept with no message shown.
                string IsEdit = "";
                if (dataGridView1[10, indexOfTheCell].Value.ToString() == "I")
                {
                    IsEdit = "T";
                }

                if (IsEdit == "T")
                {

                    // The log records the current cell's formatted value, which is whatever column
                    // the cursor is in and not necessarily the item name.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The Yes/No confirmation happens inside this call. A No answer sets e.Cancel
                    // there.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // Runs whatever the user answered, while the row is still present. UserDeletedRow
                // recalculates again once the row is gone.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the user to confirm the pending deletion. Yes lets the delete go ahead, with a
        /// recalculation only if blnGridChanged is true. No cancels it and keeps the row visible.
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
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        break;

                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each "I" row's grid index into column 0, so numbers follow grid position and
        /// start at 0. For example, items at rows 0, 1 and 2 get 0, 1 and 2. A null marker in
        /// column 10 on any row throws and stops the loop, leaving later rows unnumbered.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long CounTRow = dataGridView1.Rows.Count;
                for (int i = 0; i < CounTRow; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after removal: first the grid is recalculated without the row, then the item rows
        /// are renumbered to close the gap.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs its setup on the first activation only. It rebuilds the columns, clears the entry
        /// controls and resets the combo lists and INI-driven defaults, so lines and fields already
        /// entered are kept when the form is activated again.
        /// </summary>
        private bool blnFormActivated;
        /// <summary>
        /// blnFormActivated is set before any setup step, so if a step throws, later activations
        /// skip the rest and the setup is not retried.
        /// </summary>
        private void frmGInvoiceRSHNew_Activated(object sender, EventArgs e)
        {
            try
            {
                if (blnFormActivated)
                {
                    return;
                }
                blnFormActivated = true;
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                // Columns are built before Clear_Controls and the combo fills, and Clear_Controls
                // runs again once the unit combo has its items.
                AddColumns();
                Clear_Controls();
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                 // A missing INI key defaults to "P", which selects PCS. Any other stored value
                 // selects MTRS.
                 string str1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "DefaultUnit", "P");
                if (str1 == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                     cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                }

                Clear_Controls();
               
                Fill_ComboItemGrp();

                Fill_PrintPreview_CheckBox();

                // custmoreFlag defaults to "F" and is used only when SaveFlag is not "New". "T"
                // then disables the customer picker, and both branches move focus to txtLrNo.
                String custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "custmoreFlag", "F");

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

                // The two total boxes are enabled and editable with a bold maroon font.
                // CellValueChanged overwrites their text on each recalculation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // Print preview starts checked unless the INI key holds a value other than "T",
                // which is also the default.
                String PrinViewFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "PrintPriview", "T");
                if (PrinViewFlag == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

             
                // cmbComm is limited to "Rate" and "Qty", starting on "Rate".
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();

     

                // The end-of-setup log line is written before the DirectFlag step below.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

                
                // This runs after the customer-picker branch above, so a DirectFlag other than "T"
                // disables the picker even where that branch enabled it, and disables saving too.
                if (DirectFlag != "T")
                {
                    btnSave.Enabled = false;
                    alstcustomerNew.Enabled = false;
                }
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key filtering for pieces and rate is handed to KeyPressValidation, which
                // receives the textbox by reference together with the same event args.
                KeyPressValidation(ref txtPcs, e);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the keyword list for key number 12, shows it in a modal frmList near txtTransport,
        /// and copies the chosen item's text into txtTransport. If SelItem comes back null, reading
        /// item.Text throws and the catch reports it, leaving txtTransport unchanged.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                // The same key number 12 goes to the dialog and to FillList, so the two must
                // change together.
                frm.intKeyNo = 12;
                List<ABM6_Item.Keyword> LstAccount = new List<ABM6_Item.Keyword>();
                LstAccount = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> CustomerLedger = new List<AmisysItem>();
                for (int i = 0; i < LstAccount.Count; i++)
                {
                    CustomerLedger.Add(new AmisysItem(LstAccount[i].KeyValue__Z_KeyValue, LstAccount[i].GrpNo__Z_GrpNo));
                }

                frm.Myitems = CustomerLedger;
                // The dialog is placed 20 pixels right of txtTransport's Location, which is
                // relative to the control's parent and not to the screen.
                frm.X_Axis = txtTransport.Location.X + 20;
                frm.Y_Axis = txtTransport.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                AmisysItem item = frm.SelItem;

                txtTransport.Text = item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
