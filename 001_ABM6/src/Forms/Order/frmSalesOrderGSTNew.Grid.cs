/*
 * Supports the grid side of a GST sales order form built on dataGridView1, where column 10 holding
 * "I" marks an item line and every other row is refused for editing, calculation, deletion and
 * numbering. Double-clicking an item line copies its cells into the entry controls and sets Flag
 * to "E"; while Flag is "E", row deletion is refused. Calculate works out one item line's taxable
 * value and GST split from a GST-inclusive rate, and FillSetChargesAndTotalNew writes ObjOrder's
 * charges, taxes and totals into fixed footer rows counted from the bottom of the grid. The shared
 * blnGridChanged flag decides whether dataGridView1_CellValueChanged calls
 * Weldano.AmiGridView.PurchaseGridCalculate_GST, and Calculate turns it off while it writes.
 * Deleting a row goes through dataGridView1_UserDeletingRow, then the confirmation in
 * Delete_RowFrom_ItemGridView, then dataGridView1_UserDeletedRow for the follow-up call and
 * renumbering.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Challan;
using LorraTor;
using Weldano;
using ABM6_Account;
using ABM6_Reference;
using IxveRix;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderGSTNew : Form
    {

        /// <summary>
        /// Loads the grid's current row back into the entry controls so it can be edited, but only
        /// when that row's column 10 is "I". It reads item, unit, party, purchase order, dates,
        /// part number, quantities, rate, HSN, discount, GST percentages and amounts from fixed
        /// column positions, so the grid's column order must stay as it is. Any exception is shown
        /// in a message box and written to the exception log.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow; if the grid has no current
                // row, dr is null and reading dr.Index throws into the catch below.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // Rows whose type cell is null, empty or anything other than "I" leave every
                // control and Flag unchanged.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                    {
                        // IntRow keeps the index of the row that was loaded.
                        IntRow = dr.Index;
                        String item_group_name = dataGridView1[3, dr.Index].Value.ToString();
                        cmbGroup.Text = item_group_name.ToString();
                        alstItem.SelGroup = item_group_name.ToString();
                        // The group id comes from the form field GrpId, not from the row, while
                        // the group name comes from column 3.
                        alstItem.SelGroupId = GrpId;

                        // int.Parse throws if column 4 is not a whole number, which ends in the
                        // catch before Flag is set.
                        int item_id = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                        string item_name = dataGridView1[5, dr.Index].Value.ToString();
                        alstItem.SelText = item_name.ToString();
                        alstItem.SelId = item_id;

                        // When the unit cell is empty, num_Unit stays 0 and the loop below looks
                        // for a unit entry whose Value is 0.
                        int num_Unit = 0;
                        if (dataGridView1[8, dr.Index].Value != null && dataGridView1[8, dr.Index].Value.ToString() != "")
                        {
                            num_Unit = int.Parse(dataGridView1[8, dr.Index].Value.ToString());
                        }
                        // Every entry is checked with no early exit, so if several entries share
                        // the same Value the last one's text is selected; if none match, cmbUnit
                        // keeps whatever text it had before.
                        for (int i = 0; i < cmbUnit.Items.Count; i++)
                        {
                            AmisysItem oItem = new AmisysItem();
                            oItem = (AmisysItem)cmbUnit.Items[i];
                            if (oItem.Value == (num_Unit))
                            {
                                cmbUnit.Text = oItem.Text;
                            }
                        }

                        // Optional cells follow one pattern: only a non-empty cell overwrites its
                        // control, so an empty cell leaves the control holding its earlier value,
                        // which may come from a row loaded before.
                        if (dataGridView1[16, dr.Index].Value != null && dataGridView1[16, dr.Index].Value.ToString() != "")
                        {
                            txtpartyname.Text = dataGridView1[16, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[17, dr.Index].Value != null && dataGridView1[17, dr.Index].Value.ToString() != "")
                        {
                            txtCustPONoT.Text = dataGridView1[17, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[18, dr.Index].Value != null && dataGridView1[18, dr.Index].Value.ToString() != "")
                        {
                            // Convert.ToDateTime parses the cell text with the current culture;
                            // text it cannot parse throws into the catch, leaving the controls
                            // filled so far as they are.
                            dtpCustPOdateT.Value = Convert.ToDateTime(dataGridView1[18, dr.Index].Value.ToString());
                        }
                        if (dataGridView1[19, dr.Index].Value != null && dataGridView1[19, dr.Index].Value.ToString() != "")
                        {
                            txtDeliveryschedule.Text = dataGridView1[19, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[22, dr.Index].Value != null && dataGridView1[22, dr.Index].Value.ToString() != "")
                        {
                            dateTimePicker1.Value = Convert.ToDateTime(dataGridView1[22, dr.Index].Value.ToString());
                        }
                        if (dataGridView1[23, dr.Index].Value != null && dataGridView1[23, dr.Index].Value.ToString() != "")
                        {
                            txtPartNo.Text = dataGridView1[23, dr.Index].Value.ToString();
                        }
                        // Columns 28, 29, 31 and 34 are read without the null check, so these
                        // cells must hold values; a null one throws into the catch after the
                        // earlier controls were filled and before Flag is set.
                        txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                        txtMtrs.Text = dataGridView1[29, dr.Index].Value.ToString();
                        // Any value other than "P" in column 31, including an empty one, selects
                        // "MTRS".
                        if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }
                        txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                        if (dataGridView1[12, dr.Index].Value != null && dataGridView1[12, dr.Index].Value.ToString() != "")
                        {
                            // The HSN id and HSN text are checked and set separately, so a row
                            // holding only one of them sets only that one on alstHSNCode.
                            alstHSNCode.SelId = Int64.Parse(dataGridView1[12, dr.Index].Value.ToString());
                        }
                        if (dataGridView1[11, dr.Index].Value != null && dataGridView1[11, dr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[40, dr.Index].Value != null && dataGridView1[40, dr.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[46, dr.Index].Value != null && dataGridView1[46, dr.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[48, dr.Index].Value != null && dataGridView1[48, dr.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[50, dr.Index].Value != null && dataGridView1[50, dr.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[42, dr.Index].Value != null && dataGridView1[42, dr.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[45, dr.Index].Value != null && dataGridView1[45, dr.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[47, dr.Index].Value != null && dataGridView1[47, dr.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[49, dr.Index].Value != null && dataGridView1[49, dr.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[51, dr.Index].Value != null && dataGridView1[51, dr.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[51, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[52, dr.Index].Value != null && dataGridView1[52, dr.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[52, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[55, dr.Index].Value != null && dataGridView1[55, dr.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[55, dr.Index].Value.ToString();
                        }
                        // Flag is set only after every cell above was copied without error;
                        // dataGridView1_UserDeletingRow checks this value to refuse deletes while
                        // an edit is open.
                        Flag = "E";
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
        /// Double-clicking anywhere in the grid switches the add button into edit mode and loads
        /// the current row into the controls.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The caption is changed before the fill, so it reads "Edit" even when the clicked
                // row is not an item line or the fill fails.
                btnAdd.Text = "Edit";

                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty handler: the event is wired up but nothing happens when it fires.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler: text changes in the challan number box trigger no action.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes ObjOrder's footer values into the last 33 grid rows, counted back from
        /// Rows.Count: a subtotal row, five charges, a subtotal, five taxes, a subtotal, five
        /// charges, a subtotal, five taxes, a subtotal, five charges, a subtotal, then round-off
        /// and bill amount. Column 3 gets each description and column 35 each amount. The grid must
        /// already hold these 33 footer rows below the item lines, and nothing here catches
        /// exceptions, so a null ObjOrder value or a too-short grid throws to the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {

            // With 40 rows in the grid, the footer starts at row 7 (40 - 33), so this first
            // subtotal lands in row 7, Charges01 in row 8 and the bill amount in row 39.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // For each charge and tax line, ReversSetChargesPerc gets the row index and the
            // percentage from ObjOrder, between writing the description and the amount.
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
            // Subtotal rows get only an amount in column 35 and no description or percentage.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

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
            // Subtotal after the first five taxes, one row above Charges06.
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
            // Subtotal after charges six to ten; the tax lines that follow read their descriptions
            // from the lower-case tax06Desc to tax10Desc properties.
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
            // Subtotal after taxes six to ten, one row above Charges11.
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
            // The last three rows hold the final subtotal, the round-off and the bill amount, in
            // that order.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
        
        /// <summary>
        /// Recomputes one item line from its GST-inclusive rate in column 13, its piece count in
        /// column 28 and its CGST, SGST and IGST percentages in columns 46, 48 and 50. It writes
        /// the per-piece taxable rate to column 34, each tax amount to 47, 49 and 51, the total GST
        /// to 52 and the line amount to 55. Rows whose column 10 is not "I" are left alone.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // blnGridChanged is cleared while this method writes into cells. This stops
                    // dataGridView1_CellValueChanged from running the grid-wide recalculation for
                    // each write. It is set back on the success path, and also in the catch, which
                    // logs the failure.
                    blnGridChanged = false;

                    // Despite its name, dou_TaxablePerUnit ends up holding the taxable value of
                    // the whole line (pieces times per-piece taxable).
                    Double dou_Pcs = 0;
                    Double dou_TaxablePerUnit = 0;
                    Double dou_Taxable = 0;
                    Double dou_cgstper = 0;
                    Double dou_sgstper = 0;
                    Double dou_igstper = 0;
                    Double dou_cgstamt = 0;
                    Double dou_sgstamt = 0;
                    Double dou_igstamt = 0;

                    // If the pieces cell is null or empty, dou_Pcs stays 0 and is not replaced, so
                    // every line amount below comes out 0.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    { 
                        dou_Pcs = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());

                        // A zero piece count is written back as "1" in the grid, and dou_Pcs is
                        // set to 1 as well, so the amounts below are computed with one piece.
                        if(dou_Pcs==0)
                        {
                            dataGridView1[28, rowindex].Value = "1";
                            dou_Pcs = 1;
                        }
                    }

                    Double dou_MrpPerPcs = 0;
                    Double dou_gstPer = 0;
                    Double dou_sgstPerNow = 0;
                    Double dou_igstPerNow = 0;
                    Double dou_FinalAmt = 0;
                    Double dou_GSTPerNow = 0;

                    if(dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        dou_MrpPerPcs = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dou_cgstper = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dou_sgstper = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        dou_igstper = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }

                    // The rate is treated as GST-inclusive and divided by 1 plus the summed
                    // percentages; for a rate of 100 with CGST 9 and SGST 9, the divisor is 1.18
                    // and dou_Taxable is 84.7457...
                    dou_gstPer = (dou_cgstper / 100);
                    dou_sgstPerNow = (dou_sgstper / 100);
                    dou_igstPerNow = (dou_igstper / 100);
                    dou_GSTPerNow = (dou_gstPer + dou_sgstPerNow + dou_igstPerNow + 1);
                    dou_Taxable = (dou_MrpPerPcs / dou_GSTPerNow);

                    // Column 34 shows the per-piece taxable rate rounded to two decimals, 84.75 in
                    // the example.
                    dataGridView1[34, rowindex].Value = Math.Round(dou_Taxable, 2, MidpointRounding.AwayFromZero).ToString();

                    // The line value multiplies the unrounded per-piece amount and rounds only
                    // afterwards: 3 pieces give 254.2372... which rounds to 254.24, not 3 × 84.75
                    // = 254.25.
                    dou_TaxablePerUnit = Math.Round((dou_Pcs * dou_Taxable), 2, MidpointRounding.AwayFromZero);

                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        dou_cgstper = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }

                    // Each tax amount is taken from the rounded line value and rounded on its own:
                    // 254.24 × 9 / 100 = 22.8816, stored as 22.88.
                    dou_cgstamt = ((dou_TaxablePerUnit * dou_cgstper) / 100);
                    dou_cgstamt = Math.Round(dou_cgstamt, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[47, rowindex].Value = dou_cgstamt.ToString();

                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        dou_sgstper = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }

                    dou_sgstamt = ((dou_TaxablePerUnit * dou_sgstper) / 100);
                    dou_sgstamt = Math.Round(dou_sgstamt, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[49, rowindex].Value = dou_sgstamt.ToString();

                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        dou_igstper = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }

                    dou_igstamt = ((dou_TaxablePerUnit * dou_igstper) / 100);
                    dou_igstamt = Math.Round(dou_igstamt, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[51, rowindex].Value = dou_igstamt.ToString();

                    // With the example, CGST 22.88 plus SGST 22.88 plus IGST 0 gives 45.76; the
                    // extra rounding clears floating-point noise from the sum.
                    Double dou_Total = dou_cgstamt + dou_sgstamt + dou_igstamt;

                    dou_Total = Math.Round(dou_Total, 2, MidpointRounding.AwayFromZero);

                    // Line amount is taxable plus GST, 254.24 + 45.76 = 300.00 in the example,
                    // which matches 3 pieces at the inclusive rate of 100.
                    dou_FinalAmt = dou_TaxablePerUnit + dou_Total;

                    dou_FinalAmt = Math.Round(dou_FinalAmt, 2, MidpointRounding.AwayFromZero);

                    dataGridView1[52, rowindex].Value = dou_Total.ToString();
                    dataGridView1[55, rowindex].Value = dou_FinalAmt.ToString();

                    // Reached only when every write above succeeded.
                    blnGridChanged = true;
                }
            }
            catch (Exception ex)
            {
                blnGridChanged = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // Unlike the other handlers here, a failure is only logged and no message box is
                // shown.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each cell edit, while blnGridChanged is true, passes the grid by reference to
        /// Weldano.AmiGridView.PurchaseGridCalculate_GST together with the registration type text,
        /// the reverse-charge check state and an empty string, then copies two cells of the last
        /// grid row into the summary boxes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                    int num_RowCount = dataGridView1.Rows.Count;

                    // Columns 28 and 55 of the grid's last row feed txtP and txtTotal; a null
                    // value in either throws into the catch, which shows a message box.
                    txtP.Text = dataGridView1[28, (num_RowCount - 1)].Value.ToString();
                    txtTotal.Text = dataGridView1[55, (num_RowCount-1)].Value.ToString();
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
        /// Decides whether a row the user is deleting may go: deletes are refused while Flag is "E"
        /// and for any row that is not an item line; item lines go to the confirmation prompt.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Cancelling keeps the row in the grid, and Visible is set back to true so the
                    // row stays shown.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int index_Row = e.Row.Index;
                String type = "";
                // A null type cell throws here into the catch; footer and other non-item rows fall
                // through to the cancel branch below without any message.
                if (dataGridView1[10, index_Row].Value.ToString() == "I")
                {
                    type = "T";
                }

                if (type == "T")
                {
                    // The logged name is the formatted value of the grid's current cell, which is
                    // whatever cell has focus and need not belong to the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // This call runs whatever the user answered in the prompt, and while the row is
                // still in the grid, because WinForms removes it only after this event returns
                // uncancelled; dataGridView1_UserDeletedRow makes the same call once the row is
                // gone.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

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
        /// Asks the user to confirm deleting an item line; answering No cancels the pending delete
        /// through e, and answering Yes lets it go ahead.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult drResult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", System.Windows.Forms.MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);
                switch (drResult)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // On Yes the row is still present, since it is removed only after the
                        // deleting event finishes; the call is skipped while blnGridChanged is
                        // false.
                        if (blnGridChanged)
                        {
                            Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                        }
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        // Cancel is set just above, so the check always passes and the row is made
                        // visible again.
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
        /// Writes each item line's grid position into column 0, so the numbers are row indexes
        /// starting at 0, and rows that are not items keep whatever column 0 held. A null type cell
        /// in any row throws, leaving the rows before it renumbered and the rest unchanged.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                Int64 num_BillRows = dataGridView1.Rows.Count;

                for (int i = 0; i < num_BillRows; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // After row 2 of item rows 0 to 4 is deleted, the rows below move up and
                        // get 2 and 3, so the numbering has no gap.
                        dataGridView1[0, i].Value = i;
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
        /// Runs after the row has left the grid: the grid is passed again to
        /// PurchaseGridCalculate_GST and only then renumbered, so the numbers reflect the shortened
        /// grid.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");

                Fill_SequenceNo();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
