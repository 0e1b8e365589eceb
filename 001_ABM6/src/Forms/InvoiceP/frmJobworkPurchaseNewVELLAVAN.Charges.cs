/*
 * Copies the summary block at the foot of dataGridView1 into the fields of ObjInvoice: six
 * subtotals, fifteen charge rows, ten tax rows, a round-off row and the bill amount.
 * SetChargesAndTotal walks that block by fixed offsets from the grid's row count. It reads amounts
 * from column 35, account ids from column 4 and descriptions from column 3. For each charge and
 * tax row it calls SetChargesPerc, which packs the row's name, amount, rate and sign into one
 * comma-separated string stored in the matching Perc field. Both methods share the grid,
 * ObjInvoice and LogMessage, and report exceptions through a message box and the global exception
 * log.
 */
using System;
using System.Windows.Forms;
 

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewVELLAVAN : Form
    {
        /// <summary>
        /// Fills ObjInvoice from the last 33 grid rows, which must be laid out in a fixed order.
        /// The order is: subtotal 1, charges 1-5, subtotal 2, taxes 1-5, subtotal 3, charges 6-10,
        /// subtotal 4, taxes 6-10, subtotal 5, charges 11-15, subtotal 6, round-off, then the bill
        /// amount. The grid needs at least 33 rows, or the first index is negative and the catch
        /// below handles the exception.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // The whole method is one try block, so the first exception stops it. Fields assigned
            // before that point keep their new values, and every later field keeps whatever
            // ObjInvoice held before the call.
            try
            {
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Column 4 holds the ledger account id for the row. A null or blank cell skips the
                // assignment, so Charges01AccId keeps its earlier value rather than being reset. A
                // non-numeric value makes Convert.ToInt64 throw and ends the method.
                if (dataGridView1[4, dataGridView1.Rows.Count - 32].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 32].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 32].Value.ToString());
                }
                // The description in column 3 is read with no null check, so every row of the
                // block must have a value there.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field receives a packed string, not a number. For example, a row with
                // name "Freight", amount 100, rate text "5%" and description "Transport" stores
                // "Freight,100,5,Transport,%". If SetChargesPerc fails, it stores null after
                // showing its own error.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 2-5, a null amount here is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0.0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                // Charge 2 sits one row below charge 1 (Count - 31). The same four reads are
                // repeated for charges 3 to 5 at Count - 30 down to Count - 28.
                if (dataGridView1[4, dataGridView1.Rows.Count - 31].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 31].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                if (dataGridView1[4, dataGridView1.Rows.Count - 30].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 30].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                if (dataGridView1[4, dataGridView1.Rows.Count - 29].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 29].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                if (dataGridView1[4, dataGridView1.Rows.Count - 28].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 28].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Subtotal 2 (Count - 27) follows the first five charges. Its amount must be
                // present, since a null cell here throws on ToString.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                // Taxes 1 to 5 occupy Count - 26 through Count - 22 and follow the same pattern as
                // the charges: an optional account id, a required description, a packed rate
                // string and an amount.
                if (dataGridView1[4, dataGridView1.Rows.Count - 26].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 26].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                if (dataGridView1[4, dataGridView1.Rows.Count - 25].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 25].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                if (dataGridView1[4, dataGridView1.Rows.Count - 24].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 24].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                // Same column reads as the other tax rows; only the target property differs in
                // spelling.
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                if (dataGridView1[4, dataGridView1.Rows.Count - 23].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 23].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 23].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 onward, amounts are read without a null check. Only charges 1 to 5,
                // taxes 1 to 3 and the first subtotal turn an empty amount into 0.0.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 22].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 22].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 22].Value.ToString());
                }
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // Subtotal 3 (Count - 21) closes the first tax group and must hold a numeric
                // amount.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                // Charges 6 to 10 occupy Count - 20 through Count - 16. Their amounts in column 35
                // must be non-null and parse as doubles in the current culture.
                if (dataGridView1[4, dataGridView1.Rows.Count - 20].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 20].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 20].Value.ToString());
                }
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 19].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 19].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 19].Value.ToString());
                }
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 18].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 18].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 18].Value.ToString());
                }
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 17].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 17].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 17].Value.ToString());
                }
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 16].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 16].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 16].Value.ToString());
                }
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                // Subtotal 4 (Count - 15) sits between the second charge group and the second tax
                // group.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                // Taxes 6 to 10 occupy Count - 14 through Count - 10. Their description targets
                // are the lower-case tax0NDesc properties.
                if (dataGridView1[4, dataGridView1.Rows.Count - 14].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 14].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 14].Value.ToString());
                }
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 13].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 13].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 13].Value.ToString());
                }
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 12].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 12].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 12].Value.ToString());
                }
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 11].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 11].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 11].Value.ToString());
                }
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 10].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 10].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 10].Value.ToString());
                }
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                // Subtotal 5 (Count - 9) follows tax 10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                // Charges 11 to 15 occupy Count - 8 through Count - 4, the last group that goes
                // through SetChargesPerc.
                if (dataGridView1[4, dataGridView1.Rows.Count - 8].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 8].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 8].Value.ToString());
                }
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 7].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 7].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 7].Value.ToString());
                }
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 6].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 6].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 6].Value.ToString());
                }
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 5].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 5].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 5].Value.ToString());
                }
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                if (dataGridView1[4, dataGridView1.Rows.Count - 4].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 4].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 4].Value.ToString());
                }
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                // Subtotal 6 (Count - 3) is the last subtotal before the round-off and bill rows.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                // The round-off row (Count - 2) has an account id but no description or packed
                // rate string. Only its account and amount are copied.
                if (dataGridView1[4, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 2].Value.ToString().Trim() != "")
                {
                    ObjInvoice.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 2].Value.ToString());
                }
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // The bill amount is always the final grid row. It is the last field set, so it
                // stays unchanged if any earlier read throws.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message names the form, this method, the exception text and its source, for
                // example "Err ~ <form name> ~  SetChargesAndTotal()  :   <message> Source :
                // <source>".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry below is written only after the user
                // closes the dialog.
                MessageBox.Show(LogMessage);
                // The exception is not rethrown, so the caller continues as if the copy had
                // finished, with ObjInvoice partly filled.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "name,amount,rate,description,sign" for one grid row. The name comes from column
        /// 31, the amount from column 5, the rate text from column 34 and the description from
        /// column 2. The sign is a trailing marker split off the rate text, or "#" when there is
        /// none. It returns null after logging if any read or parse throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                //NAME,AMT,PERC,DESC,SIGN
                string strName = dataGridView1[31, intRow].Value.ToString();

                double dblAmt;
                if ((dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString().Trim() == ""))
                {
                    dblAmt = 0;
                }
                else
                {
                    dblAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }


                double dblPerc;
                string tmpPerc;
                // A null rate cell becomes an empty string, which takes the final else branch
                // below and yields rate 0 with sign "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    tmpPerc = "";
                    dblPerc = 0;
                }
                else
                {
                    tmpPerc = dataGridView1[34, intRow].Value.ToString();
                }

                // The description here comes from column 2, unlike the column-3 text that
                // SetChargesAndTotal stores in the Desc fields. A null cell throws and sends
                // control to the catch.
                string strDesc = dataGridView1[2, intRow].Value.ToString();
                // Every branch below overwrites this placeholder, so the returned sign is always
                // one of "*", "x", "X", "%", "=" or "#".
                string strSign = " ";
                string chartsign;
                dblPerc = 0;

                // For rate text of two or more characters, only the last character is checked for
                // a sign. "5%" gives rate 5 with sign "%", "2.5x" gives 2.5 with "x", and "12"
                // gives 12 with "#".
                if (tmpPerc.Length > 1)
                {
                    chartsign = tmpPerc.Substring((tmpPerc.Length - 1), 1);
                    // This uses the non-short-circuit | operator, so all five comparisons run. The
                    // result is the same as with || because none of the comparisons has side
                    // effects.
                    if ((chartsign == "*" | chartsign == "x" | chartsign == "X" | chartsign == "%" | chartsign == "="))
                    {
                        strSign = chartsign;
                        // The text before the sign must parse as a double. "%%" leaves "%" and
                        // throws, which makes the method return null.
                        dblPerc = double.Parse(tmpPerc.Substring(0, tmpPerc.Length - 1));
                    }
                    else
                    {
                        strSign = "#";
                        // Without a recognised sign, the whole text is parsed as the rate. Text
                        // such as "5 kg" therefore throws rather than being read as 5.
                        dblPerc = double.Parse(tmpPerc);
                    }
                }
                else if (tmpPerc.Length == 1)
                {
                    // A single character must be a digit to parse. A lone "%" or "x" throws here,
                    // because the sign check only applies to text longer than one character.
                    dblPerc = double.Parse(tmpPerc);
                    strSign = "#";
                }
                else
                {
                    // An empty rate string gives rate 0 and the default sign "#".
                    dblPerc = 0;
                    strSign = "#";
                }
                // The doubles are turned into text with the current culture's formatting. For
                // example, amount 100 and rate 5 become "100" and "5", giving
                // "Freight,100,5,Transport,%".
                string strValue = strName + "," + dblAmt + "," + dblPerc + "," + strDesc + "," + strSign;
                return strValue;
            }
            catch (Exception ex)
            {
                // Uses the same message format as SetChargesAndTotal, naming SetChargesPerc as the
                // failing method.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name.ToString() + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The null return is stored straight into the Perc field by SetChargesAndTotal,
                // which then carries on with the next row because the exception was already
                // handled here.
                return null;
            }
        }
    }
}
