/*
 * Reads the fixed summary block at the bottom of the form's item grid and copies the rounding
 * flag, quantity and GST totals, fifteen charge lines, ten tax lines, five subtotals, the
 * round-off and the bill amount into ObjInvoice. SetChargesAndTotal walks the block from top to
 * bottom. It addresses each row by an offset from Rows.Count and each column by a fixed index: 3
 * for the description, 4 for the account id and 55 for the amount, plus columns 28 to 55 on the
 * totals row. For each charge or tax line it also passes that line's row index to SetChargesPerc.
 * After the grid read, five account ids are replaced with values from Program.oGlobal. A single
 * try block wraps everything, so the first failing conversion stops the copy, and the error is
 * shown and logged.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Voucher;
using ABM6_Invoice;
using ABM6_Reference;
using ABM6_Item;
using System.Timers;
using System.Data.OleDb;
using System.Net.NetworkInformation;
using Dynamic = System.Dynamic;
using System.Reflection;

using ABM6_Utilites;
namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseNew : Form
    {
        /// <summary>
        /// Copies the summary block under the item grid into ObjInvoice. Every row is addressed
        /// from the bottom as Rows.Count minus an offset, so the block must stay exactly 33 rows
        /// deep and end at the grid's last row. Example: a grid of 40 rows puts the quantity and
        /// totals row at index 7 and the bill total at index 39. Adding, removing or reordering a
        /// summary row shifts every offset below it.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Nothing in the try recovers line by line. The DataGridView indexer takes the column
            // first and the row second, so dataGridView1[55, r] is column 55 of row r. A grid with
            // fewer than 33 rows makes Rows.Count - 33 negative, and the first read at that offset
            // throws ArgumentOutOfRangeException into the catch, with little done beyond the
            // rounding flag. If AllowUserToAddRows were on, Rows.Count would include the blank new
            // row, and every offset would point one row further down.
            try
            {
                // This runs before any grid read. If Convert.ToBoolean below throws, the flag
                // already holds "T", not whatever the record carried in.
                ObjInvoice.RndFlag__IM_RndFlag = "T";

                
                // Row Count-2 is the round-off row. Its column 0 holds a boolean text that picks
                // the rounding flag. When that cell is empty or null, the "T" default set above
                // stays.
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // Convert.ToBoolean accepts only "True" or "False" text in any letter case.
                    // Any other text throws, and the catch below then abandons the rest of the
                    // read.
                    bool isRoundOff = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());

                    // The two branches leave the flag as either "T" or "F", and no other value can
                    // come from this cell. Example: the cell text "False" gives "F" and "true"
                    // gives "T".
                    if (isRoundOff == true)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }
                // Row Count-33 is the quantity and totals row. Each of its values is copied only
                // when the cell is non-empty, so an empty cell leaves the field at whatever value
                // it held before.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // Metres come from column 29 of the same totals row and are checked on their
                    // own. One of pieces and metres can be copied while the other keeps its
                    // previous value.
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // GTotalAmt01 comes from column 35 and is a separate field from TotalAmt01,
                    // which is taken from column 55 further down.
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // The discount is copied as the grid shows it. The method does not compare it
                    // with the gross amount or the taxable value.
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // Columns 47, 49 and 51 hold the three GST shares in CGST, SGST, IGST order.
                    // Each is copied on its own, so the sum below sees a mix of new and old values
                    // when some cells are blank.
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // Suppose column 51 is blank and the record already held an IGST of 36. That
                    // 36 stays and is counted in the GST sum computed next.
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // GST is always the sum of the three shares, even when some of their cells were
                // empty and skipped. Example: CGST 90 + SGST 90 + IGST 0 gives GST 180.
                ObjInvoice.GST__IM_GST = ObjInvoice.GCGST__IM_GCGST + ObjInvoice.GSGST__IM_GSGST + ObjInvoice.GIGST__IM_GIGST;
                // Column 55 of the totals row feeds two fields. GNetAmt is set here only when the
                // cell has text. If the cell is blank, GNetAmt keeps its old value.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // This test is the exact opposite of the one above on the same cell, so one branch
                // always runs and TotalAmt01 always gets a value, unlike GNetAmt. Example: the
                // text "5000" sets both fields to 5000. A blank cell sets TotalAmt01 to 0 and
                // leaves GNetAmt untouched.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());

                }

                // Each charge or tax row has the same layout: column 4 is the account id, column 3
                // the description, and column 55 the amount. The account id is kept only when the
                // trimmed text is non-empty, and it must parse as a whole number.
                if (dataGridView1[4, dataGridView1.Rows.Count - 32].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 32].Value.ToString().Trim() != "")
                {
                    // In a 40-row grid this is row 8. Convert.ToInt64 accepts surrounding spaces,
                    // so " 15 " passes the trim check and becomes 15. A decimal text such as
                    // "15.0" throws FormatException instead.
                    ObjInvoice.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 32].Value.ToString());
                }
                // A null description cell throws NullReferenceException here, because there is no
                // null check before ToString.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString(); ;
                // SetChargesPerc receives the absolute row index, the same one used for this
                // line's other cells, so it follows the same bottom offset; that is 8 in a 40-row
                // grid.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);

                // As with Charges02 to Charges05, a null Charges01 amount is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 31].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 31].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                // Descriptions are copied without trimming, so leading or trailing spaces in
                // column 3 reach the record unchanged.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());

                }

                if (dataGridView1[4, dataGridView1.Rows.Count - 30].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 30].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());

                }

                if (dataGridView1[4, dataGridView1.Rows.Count - 29].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 29].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());

                }

                if (dataGridView1[4, dataGridView1.Rows.Count - 28].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 28].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // When Charges05 has no account, its account id falls back to the record's order
                // id. This fallback is applied only to this charge line.
                if (ObjInvoice.Charges05AccId__IM_Charges05AccId == 0)
                {
                    // The check runs after the grid read, so it also fires when the grid held the
                    // text "0": ToInt64 gives 0 and the order id replaces it. When the cell is
                    // blank and the record already had a nonzero id, that id stays and the
                    // fallback does not apply.
                    ObjInvoice.Charges05AccId__IM_Charges05AccId = ObjInvoice.OrderId__IM_OrderId;
                }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());

                }

                // Rows Count-27, -21, -15, -9 and -3 are subtotal rows that sit between the
                // groups. Only their column 55 amount is read, and it must be numeric because
                // there is no guard.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
                // Tax01 to Tax05 follow the charge-line layout on rows Count-26 to Count-22, which
                // is rows 14 to 18 in a 40-row grid.
                if (dataGridView1[4, dataGridView1.Rows.Count - 26].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 26].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                // Tax lines use the same SetChargesPerc call as charge lines. The helper gets only
                // a row index, so the call itself does not tell charges and taxes apart.
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());

                }

                if (dataGridView1[4, dataGridView1.Rows.Count - 25].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 25].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());

                }

                if (dataGridView1[4, dataGridView1.Rows.Count - 24].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 24].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                // The Tax03 description goes into a property spelled Tax03Des__IM_Tax03Desc, and
                // Tax06 to Tax10 use a lower-case "tax" prefix. The names must be kept as written
                // to match the record's members.
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());

                }

                if (dataGridView1[4, dataGridView1.Rows.Count - 23].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 23].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 23].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 onward the amount cells have no null guard. These summary cells must
                // always hold a number, zero included.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 22].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 22].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 22].Value.ToString());
                }
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                // The Tax05 amount, row 18 in a 40-row grid, is converted without a null guard,
                // the same as Tax04.
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
                // TotalAmt03 sits between the Tax05 line and the Charges06 line; with 40 rows it
                // is row 19.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());
                // Charges06 to Charges10 occupy rows Count-20 to Count-16, which is rows 20 to 24
                // for 40 rows.
                if (dataGridView1[4, dataGridView1.Rows.Count - 20].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 20].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 20].Value.ToString());
                }
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 19].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 19].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 19].Value.ToString());
                }
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 18].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 18].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 18].Value.ToString());
                }
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 17].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 17].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 17].Value.ToString());
                }
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 16].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 16].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 16].Value.ToString());
                }
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());
                // TotalAmt04 at Count-15 closes the Charges06 to Charges10 group; it is row 25 in
                // a 40-row grid.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());
                // Tax06 to Tax10 occupy rows Count-14 to Count-10, which is rows 26 to 30 for 40
                // rows.
                if (dataGridView1[4, dataGridView1.Rows.Count - 14].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 14].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 14].Value.ToString());
                }
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 13].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 13].Value.ToString().Trim() != "")
                {
                    // The Tax07 to Tax10 account ids read here are replaced at the end of the
                    // method. Even so, a non-empty cell that is not a whole number still throws at
                    // this step and ends the copy.
                    ObjInvoice.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 13].Value.ToString());
                }
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 12].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 12].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 12].Value.ToString());
                }
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 11].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 11].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 11].Value.ToString());
                }
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 10].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 10].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 10].Value.ToString());
                }
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());
                // TotalAmt05 at Count-9 closes the Tax06 to Tax10 group; it is row 31 for 40 rows.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());
                // Charges11 to Charges15 occupy rows Count-8 to Count-4, which is rows 32 to 36
                // for 40 rows.
                if (dataGridView1[4, dataGridView1.Rows.Count - 8].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 8].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 8].Value.ToString());
                }
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 7].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 7].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 7].Value.ToString());
                }
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 6].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 6].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 6].Value.ToString());
                }
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 5].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 5].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 5].Value.ToString());
                }
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 4].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 4].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 4].Value.ToString());
                }
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());
                // TotalAmt06 at Count-3, row 37 for 40 rows, is the last subtotal before the
                // round-off row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 2].Value.ToString().Trim() != "")
                {
                    // Like the Tax07 to Tax10 ids, this grid id is later replaced, but it is still
                    // parsed here. Text in column 4 of the round-off row that is not a whole
                    // number therefore stops the copy before RoundOff and BillAmt are set.
                    ObjInvoice.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 2].Value.ToString());
                }
                // Row Count-2 is the round-off row and row Count-1 is the final bill amount. The
                // account id read just above this is replaced at the end of the method.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                // BillAmt is copied from the last row as displayed. The method does not add
                // TotalAmt06 and RoundOff to derive or check it.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());

                // These five assignments run after the grid has been read, so they overwrite
                // whatever account ids the Tax07 to Tax10 rows and the round-off row held. Those
                // grid ids for these lines never reach the record. Moving these lines above the
                // grid reads would let the grid values win instead.
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc_P;
                // Tax08 takes the CGST purchase account, Tax09 the SGST one and Tax10 the IGST
                // one. This is the same CGST, SGST, IGST order as share columns 47, 49 and 51
                // above.
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc_P;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc_P;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc_P; 
                // The round-off account always comes from the global purchase setting, no matter
                // what the grid shows.
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffPurchase;
            }
            catch (Exception ex)
            {
                // Any failure shows the error and writes it to the log but does not rethrow. The
                // fields already set stay on ObjInvoice, and the fields after the failing step
                // keep their earlier values, so the caller can go on with a partly filled record.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry below is written only after the user
                // closes the dialog. The text reads "Err ~ " followed by the form's Name, then the
                // method name taken through reflection with "()", then the exception message and
                // its source.
                MessageBox.Show(LogMessage);
                // The exception is not passed on, and the method returns void. A caller therefore
                // gets no sign that the copy stopped; the only traces are the dialog and this log
                // entry.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
