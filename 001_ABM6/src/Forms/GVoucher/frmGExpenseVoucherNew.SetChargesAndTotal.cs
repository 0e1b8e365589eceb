/*
 * Copies the footer block of the voucher grid into the shared ObjInvoice object. Once it runs,
 * that object holds the item totals, every charge and tax line, the running subtotals, the
 * round-off and the final bill amount. SetChargesAndTotal treats the last 33 rows of dataGridView1
 * as fixed slots counted back from Rows.Count: one item totals row, then charge and tax rows in
 * groups of five with a subtotal row after each group, then a round-off row and a bill row. On
 * every slot row, column 3 gives the description, column 4 an account id and column 55 the amount,
 * and SetChargesPerc is called with the row index to get the percentage. The grid must already
 * hold this footer layout before the call, and any failure is shown and logged instead of being
 * passed to the caller.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using ABM6_Invoice;
using ABM_6.Forms.GInvoice;
using ABM6_Reference;
using ABM6_Account;
using ABM6_Utilites;
using System.Timers;

namespace ABM_6.Forms.GVoucher
{
    public partial class frmGExpenseVoucherNew : Form
    {
        /// <summary>
        /// Works only by position and never checks row contents, so adding or removing a footer row
        /// shifts every offset below. For a 40-row grid, Count-33 is row 7 (item totals) and rows 8
        /// to 12 are charges 1 to 5. Row 13 is TotalAmt02, rows 14 to 18 are taxes 1 to 5 and row
        /// 19 is TotalAmt03. Rows 20 to 24 are charges 6 to 10, row 25 is TotalAmt04, rows 26 to 30
        /// are taxes 6 to 10 and row 31 is TotalAmt05. Rows 32 to 36 are charges 11 to 15, row 37
        /// is TotalAmt06, row 38 is round-off and row 39 is the bill amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // One try block covers every step, so the first exception stops the copy partway.
            // Fields assigned before it stay updated and the rest keep the values ObjInvoice
            // already had. A grid with fewer than 33 rows throws on the first Count-33 access.
            try
            {
                //------ Charges and discount are Assigned --------------
                ObjInvoice.RndFlag__IM_RndFlag = "T";

                // The round flag comes from column 0 of the round-off row (Count-2). "T" is
                // assigned first, so a null or empty cell leaves it as "T"; only a filled cell can
                // turn it to "F".
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // Convert.ToBoolean on a string accepts only "True" or "False" in any letter
                    // case. Other text, such as "1", throws FormatException and lands in the
                    // catch.
                    bool r = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    // The flag is stored as the one-letter string "T" or "F", not as a bool.
                    if (r == true) { ObjInvoice.RndFlag__IM_RndFlag = "T"; }
                    else { ObjInvoice.RndFlag__IM_RndFlag = "F"; }
                }

                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());

                // Columns read from the totals row, by the fields they fill: 35 gross amount, 42
                // discount, 45 taxable, 47/49/51 CGST/SGST/IGST, and 55 net.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());

                // The three GST components are read before the GST sum below, and that sum depends
                // on this order.
                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());

                // GST is computed, not read: it is the sum of the three component fields just set.
                // For example, CGST 90 + SGST 90 + IGST 0 = 180. A blank component cell skips its
                // read, so the sum then uses whatever value that field held before.
                ObjInvoice.GST__IM_GST = ObjInvoice.GCGST__IM_GCGST + ObjInvoice.GSGST__IM_GSGST + ObjInvoice.GIGST__IM_GIGST;

                // Column 55 of the totals row feeds two fields. When the cell is blank, GNetAmt
                // keeps its previous value.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());

                // TotalAmt01 reads the same cell as GNetAmt. Unlike GNetAmt, it is forced to 0
                // when the cell is null or empty, so after this step it always reflects the
                // current grid.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "") ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());

                //1
                if (dataGridView1[4, dataGridView1.Rows.Count - 32].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 32].Value.ToString().Trim() != "")
                    ObjInvoice.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 32].Value.ToString());
                // Description cells are read with ToString() and no null check, so column 3 of
                // each slot row must hold a value; an empty string is accepted. A null here
                // throws, and the catch ends the copy.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();

                // SetChargesPerc receives the absolute row index, not the slot number, and its
                // return value is stored as this slot's percentage. Every charge and tax slot
                // below repeats this pattern with its own row.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 2–5, a null amount here is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());

                //2
                if (dataGridView1[4, dataGridView1.Rows.Count - 31].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 31].Value.ToString().Trim() != "")
                    ObjInvoice.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 31].Value.ToString());

                // Charge 2 sits on row Count-31. Its account id above is only assigned when column
                // 4 is non-blank, so a blank cell keeps the earlier id.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null) ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());

                //3
                if (dataGridView1[4, dataGridView1.Rows.Count - 30].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 30].Value.ToString().Trim() != "")
                    ObjInvoice.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                // The percentage is fetched for every slot, including slots whose amount cell is
                // blank.
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null) ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());

                //4
                if (dataGridView1[4, dataGridView1.Rows.Count - 29].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 29].Value.ToString().Trim() != "")
                    ObjInvoice.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 29].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null) ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());

                //5
                if (dataGridView1[4, dataGridView1.Rows.Count - 28].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 28].Value.ToString().Trim() != "")
                    ObjInvoice.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 28].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                // Charge 5 closes the first group of five. The next row is a subtotal, not a
                // charge.
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null) ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());

                // Row Count-27 holds the subtotal after charges 1 to 5. It is taken as the grid
                // shows it, not recomputed from the five amounts, and a null or empty cell throws.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());

                //6
                if (dataGridView1[4, dataGridView1.Rows.Count - 26].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 26].Value.ToString().Trim() != "")
                    ObjInvoice.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 26].Value.ToString());

                // Taxes 1 to 5 occupy rows Count-26 to Count-22 and use the same column layout as
                // the charge slots.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null) ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());

                //7
                if (dataGridView1[4, dataGridView1.Rows.Count - 25].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 25].Value.ToString().Trim() != "")
                    ObjInvoice.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 25].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                // Tax 2 amount: a null cell gives 0, while empty text throws.
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null) ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());

                //8
                if (dataGridView1[4, dataGridView1.Rows.Count - 24].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 24].Value.ToString().Trim() != "")
                    ObjInvoice.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null) ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());

                //9
                if (dataGridView1[4, dataGridView1.Rows.Count - 23].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 23].Value.ToString().Trim() != "")
                    ObjInvoice.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 23].Value.ToString());

                // Tax 4 sits on row Count-23. From here on, its account id is the only value on
                // the row that is guarded against blanks.
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 onward the amounts have no null guard, so a null column-55 cell
                // throws instead of becoming 0. Every amount cell from this row down to the bill
                // row must therefore be filled.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                //10
                if (dataGridView1[4, dataGridView1.Rows.Count - 22].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 22].Value.ToString().Trim() != "")
                    ObjInvoice.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());

                // Row Count-21 holds the subtotal after taxes 1 to 5.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());

                //11
                if (dataGridView1[4, dataGridView1.Rows.Count - 20].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 20].Value.ToString().Trim() != "")
                    ObjInvoice.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 20].Value.ToString());

                // Charges 6 to 10 occupy rows Count-20 to Count-16 and follow the same column
                // layout.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                // This amount is unguarded: the cell must hold parseable text.
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());

                //12
                if (dataGridView1[4, dataGridView1.Rows.Count - 19].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 19].Value.ToString().Trim() != "")
                    ObjInvoice.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());

                //13
                if (dataGridView1[4, dataGridView1.Rows.Count - 18].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 18].Value.ToString().Trim() != "")
                    ObjInvoice.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());

                //14
                if (dataGridView1[4, dataGridView1.Rows.Count - 17].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 17].Value.ToString().Trim() != "")
                    ObjInvoice.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());

                //15
                if (dataGridView1[4, dataGridView1.Rows.Count - 16].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 16].Value.ToString().Trim() != "")
                    ObjInvoice.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 16].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());

                // Row Count-15 holds the subtotal after charges 6 to 10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());

                //16
                if (dataGridView1[4, dataGridView1.Rows.Count - 14].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 14].Value.ToString().Trim() != "")
                    ObjInvoice.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 14].Value.ToString());

                // Taxes 6 to 10 occupy rows Count-14 to Count-10. The account ids read for taxes 7
                // to 10 are replaced by the global defaults at the end of the method, so for those
                // rows only the description, percentage and amount come from the grid.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());
                //1
                if (dataGridView1[4, dataGridView1.Rows.Count - 13].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 13].Value.ToString().Trim() != "")
                    ObjInvoice.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 13].Value.ToString());

                // Tax 7 description and percentage come from row Count-13. Its account id is
                // overwritten with CESSAcc_P before the method returns.
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());
                //2
                if (dataGridView1[4, dataGridView1.Rows.Count - 12].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 12].Value.ToString().Trim() != "")
                    ObjInvoice.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());
                //3
                if (dataGridView1[4, dataGridView1.Rows.Count - 11].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 11].Value.ToString().Trim() != "")
                    ObjInvoice.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());
                //1
                if (dataGridView1[4, dataGridView1.Rows.Count - 10].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 10].Value.ToString().Trim() != "")
                    ObjInvoice.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 10].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());

                // Row Count-9 holds the subtotal after taxes 6 to 10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());
                //17
                if (dataGridView1[4, dataGridView1.Rows.Count - 8].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 8].Value.ToString().Trim() != "")
                    ObjInvoice.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 8].Value.ToString());
                else ObjInvoice.Charges11AccId__IM_Charges11AccId = 0;
                // Charges 11 to 15 occupy rows Count-8 to Count-4. Charges11 is the only slot
                // whose account id is reset to 0 when column 4 is blank; the other slots leave the
                // prior id in place.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());

                //18
                if (dataGridView1[4, dataGridView1.Rows.Count - 7].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 7].Value.ToString().Trim() != "")
                    ObjInvoice.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());

                //19
                if (dataGridView1[4, dataGridView1.Rows.Count - 6].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 6].Value.ToString().Trim() != "")
                    ObjInvoice.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 6].Value.ToString());
                // Charge 13 on row Count-6 follows the same rules: its id is guarded, while its
                // description and amount are not.
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());
                //20
                if (dataGridView1[4, dataGridView1.Rows.Count - 5].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 5].Value.ToString().Trim() != "")
                    ObjInvoice.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());
                //21
                if (dataGridView1[4, dataGridView1.Rows.Count - 4].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 4].Value.ToString().Trim() != "")
                    ObjInvoice.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 4].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                // Charge 15 is the last slot before the final subtotal.
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());

                // Row Count-3 holds the subtotal after charges 11 to 15, the last running total
                // before round-off.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                //22  --------- Round Off Row -------
                if (dataGridView1[4, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 2].Value.ToString().Trim() != "")
                    ObjInvoice.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 2].Value.ToString());

                // The round-off amount comes from column 55 of the same row (Count-2) that
                // supplied the round flag. Its column-4 account id, read just above, is replaced
                // by RoundOffPurchase below.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                // The last grid row holds the final bill amount, taken as displayed and not summed
                // from the fields set above.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());


                // ------------ Set Defaults Accounts to Charges ------------
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc_P;
                // These assignments, together with the CESS one just above, run after all grid
                // reads. They override any Tax07 to Tax10 and round-off account ids taken from
                // column 4 with CESSAcc_P, CGSTAcc_P, SGSTAcc_P, IGSTAcc_P and RoundOffPurchase
                // from Program.oGlobal. They are reached only when every earlier read succeeded,
                // so after an exception these ids stay as read from the grid or as they were
                // before.
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc_P;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc_P;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc_P;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffPurchase;
            }
            catch (Exception ex)
            {
                // LogMessage is built from the form name, the current method name found by
                // reflection, the exception message and its Source, so one string serves both the
                // dialog and the log file.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal and blocks until the user dismisses it, so the log
                // write below happens only after that.
                MessageBox.Show(LogMessage);
                // The exception is not rethrown, so callers get no signal that ObjInvoice may have
                // been only partly updated.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
