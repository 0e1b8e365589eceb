/*
 * Copies the fixed summary block at the foot of dataGridView1 (six subtotal rows, 25 charge and
 * tax rows, a round-off row and the bill total) into ObjInvoice fields in one top-to-bottom pass.
 * SetChargesAndTotal reads the account id, description and amount cells of each row directly. For
 * each of the 25 charge and tax rows it also calls SetChargesPerc, which reads a different set of
 * cells in the same row and packs them into one comma-joined string for the matching Perc field.
 * Both methods share dataGridView1, ObjInvoice and the LogMessage field. Both catch every
 * exception, show it in a message box and write it to the exception log instead of passing it on.
 * The grid must already hold the whole block when SetChargesAndTotal runs, because every row index
 * is an offset from Rows.Count.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using System.Data.SqlClient;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;
using System.Linq;
using System.Web;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewVALVIVEL : Form
    {
        /// <summary>
        /// Reads the fixed summary block of 33 rows at the bottom of dataGridView1 into ObjInvoice.
        /// The order is: total, charges 1-5, total, tax 1-5, total, charges 6-10, total, tax 6-10,
        /// total, charges 11-15, total, round-off, bill total. Every row is addressed from
        /// Rows.Count, so the grid must end with exactly these rows in this order. Column 4 holds
        /// the account id, column 3 the description and column 35 the amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Nothing before this point checks that the grid has at least 33 rows. With fewer rows
            // the first index, Rows.Count - 33, is negative, the grid indexer throws, and control
            // goes straight to the catch below before any field is set.
            try
            {
                #region Charges & Tax
                // Only some amount cells are null-checked and default to 0. The others call
                // ToString on the value directly, and a null there throws.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    // The first subtotal is the top row of the block. With 40 rows in the grid
                    // that is row 7, and the block then runs from row 7 to row 39.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // The account id is assigned only when the cell holds non-blank text. Otherwise
                // the field keeps whatever value ObjInvoice already had, so a value from earlier
                // use of the object can remain. Non-numeric text makes Convert.ToInt64 throw.
                if (dataGridView1[4, dataGridView1.Rows.Count - 32].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 32].Value.ToString().Trim() != "")
                {
                    // Convert.ToInt64 on text accepts only whole-number text, so a cell holding
                    // "12.5" throws here. The rest of the block is then skipped and those fields
                    // keep their previous values.
                    ObjInvoice.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 32].Value.ToString());
                }
                // The description is not null-checked, so an empty column-3 cell throws and ends
                // the method at this row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();

                // As with charges 2-5, a null amount here is mapped to 0.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // This conditional expression gives the same result as the if/else blocks used for
                // the other guarded rows: null becomes 0, and anything else is parsed.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                // The second charge row is Rows.Count - 31. Every charge and tax row reads its
                // account, description, Perc and amount from the same row offset, so moving one
                // summary row means changing all four reads together.
                if (dataGridView1[4, dataGridView1.Rows.Count - 31].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 31].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                // Column 3 supplies this description, while SetChargesPerc takes its description
                // from column 2 of the same row. The two may differ if the grid fills them
                // differently.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                // SetChargesPerc catches its own errors and returns null, so a bad code, quantity
                // or rate cell does not stop this method. The Perc field simply becomes null and
                // filling goes on with the amount.
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);

                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                // The third charge row is Rows.Count - 30. The offsets drop by one per row until
                // the subtotal row at Rows.Count - 27.
                if (dataGridView1[4, dataGridView1.Rows.Count - 30].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 30].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);

                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                // The fourth charge row is Rows.Count - 29. Apart from the names and the offset,
                // its handling matches charges 2, 3 and 5.
                if (dataGridView1[4, dataGridView1.Rows.Count - 29].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 29].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                // The fifth charge row is Rows.Count - 28, the last row before the first tax
                // group's subtotal.
                if (dataGridView1[4, dataGridView1.Rows.Count - 28].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 28].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Subtotal row between charges 1-5 and tax 1-5.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // The first tax row is Rows.Count - 26. Tax rows use the same columns as charge
                // rows (account in 4, description in 3, amount in 35), and their Perc strings come
                // from the same SetChargesPerc.
                if (dataGridView1[4, dataGridView1.Rows.Count - 26].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 26].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                // Tax rows 1 to 3 map a null amount to 0, in the same way as charges 2 to 5.
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                // The second tax row is Rows.Count - 25.
                if (dataGridView1[4, dataGridView1.Rows.Count - 25].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 25].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);

                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                // The third tax row is Rows.Count - 24. Its description and Perc go to the fields
                // named Tax03Des__IM_Tax03Desc and Tax03Perc as written.
                if (dataGridView1[4, dataGridView1.Rows.Count - 24].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 24].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                // The fourth tax row is Rows.Count - 23.
                if (dataGridView1[4, dataGridView1.Rows.Count - 23].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 23].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 23].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // Tax 4 and tax 5 amounts are read without a null guard, unlike tax 1-3.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                // The fifth tax row is Rows.Count - 22, just above the subtotal at Rows.Count -
                // 21.
                if (dataGridView1[4, dataGridView1.Rows.Count - 22].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 22].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 22].Value.ToString());
                }
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);

                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // Subtotal row between tax 1-5 and charges 6-10.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                // From charge 6 down to the bill total, no amount cell has a null guard. An empty
                // amount in any of these rows throws, and every later field, including RoundOff
                // and BillAmt, keeps its earlier value.
                if (dataGridView1[4, dataGridView1.Rows.Count - 20].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 20].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 20].Value.ToString());
                }
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                // Charges 6 to 10 occupy offsets 20 down to 16. Each follows the same four-step
                // pattern of account, description, Perc and amount.
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 19].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 19].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 19].Value.ToString());
                }
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                // The seventh charge row is Rows.Count - 19.
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 18].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 18].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 18].Value.ToString());
                }
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                // The eighth charge row is Rows.Count - 18.
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 17].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 17].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 17].Value.ToString());
                }
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                // The ninth charge row is Rows.Count - 17.
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 16].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 16].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 16].Value.ToString());
                }
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                // The tenth charge row is Rows.Count - 16. The subtotal that follows is at
                // Rows.Count - 15.
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                // Subtotal row between charges 6-10 and tax 6-10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Taxes 6 to 10 occupy offsets 14 down to 10. Their description fields are named
                // with a lowercase "tax" prefix, as written.
                if (dataGridView1[4, dataGridView1.Rows.Count - 14].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 14].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 14].Value.ToString());
                }
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                // The sixth tax amount is parsed without a null guard.
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 13].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 13].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 13].Value.ToString());
                }
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                // The seventh tax row is Rows.Count - 13.
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 12].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 12].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 12].Value.ToString());
                }
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                // The eighth tax row is Rows.Count - 12.
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 11].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 11].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 11].Value.ToString());
                }
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                // The ninth tax row is Rows.Count - 11.
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 10].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 10].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 10].Value.ToString());
                }
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                // The tenth tax row is Rows.Count - 10, followed by the subtotal at Rows.Count -
                // 9.
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                // Subtotal row between tax 6-10 and charges 11-15.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // Charges 11 to 15 occupy offsets 8 down to 4, the last group before the final
                // subtotal at Rows.Count - 3.
                if (dataGridView1[4, dataGridView1.Rows.Count - 8].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 8].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 8].Value.ToString());
                }
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                // The eleventh charge amount is parsed without a null guard, like the rest of the
                // third charge group.
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 7].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 7].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 7].Value.ToString());
                }
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                // The twelfth charge row is Rows.Count - 7.
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 6].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 6].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 6].Value.ToString());
                }
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                // The thirteenth charge row is Rows.Count - 6.
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 5].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 5].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 5].Value.ToString());
                }
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                // The fourteenth charge row is Rows.Count - 5.
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 4].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 4].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 4].Value.ToString());
                }
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                // The fifteenth charge row is Rows.Count - 4, the last row that gets a Perc
                // string.
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                // Subtotal row between charges 11-15 and the round-off row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The second-to-last row holds the round-off, with its own account in column 4.
                if (dataGridView1[4, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 2].Value.ToString().Trim() != "")
                {
                    // The round-off account follows the same rule as the charge accounts: it is
                    // set only when the cell holds non-blank text.
                    ObjInvoice.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 2].Value.ToString());
                }
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());

                // The last row holds the bill total.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
                #endregion 
            }
            catch (Exception ec)
            {
                // Any failure stops filling at that row, shows the message and logs it. Fields
                // after the failing row keep their previous values, and nothing is returned to the
                // caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                   ec.Message + " Source : " + ec.Source;
                // The message box is modal, so the caller resumes only after the user closes it.
                // It then carries on with ObjInvoice only partly updated, with no return value to
                // signal the failure.
                MessageBox.Show(LogMessage);
                // The same text shown to the user is passed to the exception log on the global log
                // object, so the log entry names the form and this method.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "code,qty,rate,desc,operator" for one charge or tax row. Example: code cell "C1",
        /// qty blank, rate "18%", desc "Freight" gives "C1,0,18,Freight,%". A rate with no
        /// recognised suffix gives operator "#", e.g. "250" gives "C1,0,250,Freight,#". Returns
        /// null after showing and logging any exception, so the caller stores null in that Perc
        /// field rather than aborting.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            // Every exception in this method is caught here rather than raised. SetChargesAndTotal
            // therefore sees only a null return, never an exception, from a failing row.
            try
            {
                // The code and description cells are not null-checked, so an empty cell in column
                // 31 or column 2 throws and ends with a null result.
                string strCode = dataGridView1[31, intRow].Value.ToString();
                // dblQty is always set by one of the two branches below before it is used.
                double dblQty;
                // A blank or null quantity counts as 0. Any other non-numeric text throws and ends
                // with a null result.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString().Trim() == "")
                {
                    dblQty = 0;
                }
                else
                {
                    // Quantity text such as "2.5" parses to 2.5 under the current culture.
                    dblQty = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double dblRate;
                string strRateText;
                // Only a null rate cell takes this branch. An empty-string value goes to the else
                // branch and reaches the empty-text case further down by its length.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strRateText = "";
                    // dblRate gets a value only on this path. The unconditional reset below gives
                    // it a value on both paths before the parsing starts.
                    dblRate = 0;
                }
                else
                {
                    // The rate is handled as displayed text because its last character may be an
                    // operator suffix rather than a digit.
                    strRateText = dataGridView1[34, intRow].Value.ToString();
                }

                string strOperator;
                // The description comes from column 2 and is placed in the result unchanged,
                // spaces included.
                string strDesc = dataGridView1[2, intRow].Value.ToString();
                strOperator = " ";
                // Resets the rate and the placeholder operator after the null check above. Every
                // branch below assigns both again, so the final values always come from the rate
                // text.
                dblRate = 0;

                string strLastChar;
                // Only a rate text of two or more characters is checked for a trailing operator. A
                // single character such as "%" goes to the one-character branch and is parsed as a
                // number, which throws and makes this method return null.
                if (strRateText.Length > 1)
                {
                    // For "18%", strLastChar is "%" and the text left for parsing is "18".
                    strLastChar = strRateText.Substring(strRateText.Length - 1, 1);
                    // Recognised suffixes are "*", "x", "X", "%" and "=". The suffix is stripped
                    // before parsing, so "5x" gives rate 5 with operator "x".
                    if (strLastChar == "*" || strLastChar == "x" || strLastChar == "X" || strLastChar == "%" || strLastChar == "=")
                    {
                        // The operator stored is the suffix exactly as typed, so "5x" and "5X"
                        // give different operator fields.
                        strOperator = strLastChar;
                        // double.Parse uses the current culture, so decimal separators follow the
                        // machine's regional settings. Text such as "abc%" throws here and ends
                        // with a null result.
                        dblRate = double.Parse(strRateText.Substring(0, strRateText.Length - 1));
                    }
                    else
                    {
                        // Any other last character, most often a digit, makes the whole text the
                        // rate. For example "12.5" gives rate 12.5 with operator "#".
                        strOperator = "#";
                        // Text with an unknown trailing letter, such as "5k", fails here and the
                        // method returns null.
                        dblRate = double.Parse(strRateText);
                    }
                }
                else if (strRateText.Length == 1)
                {
                    // A single digit such as "5" gives rate 5 with operator "#".
                    dblRate = double.Parse(strRateText);
                    strOperator = "#";
                }
                else
                {
                    // Empty rate text, including a null rate cell, yields rate 0 with operator
                    // "#".
                    dblRate = 0;
                    // An empty rate text and a null rate cell both end here and give the same
                    // output.
                    strOperator = "#";
                }

                // Fields are joined with commas and not escaped. A comma inside the code or
                // description cell adds extra fields, and whatever splits this string later would
                // misread it.
                string strResult = string.Concat(new object[] { strCode, ",", dblQty, ",", dblRate, ",", strDesc, ",", strOperator });
                // string.Concat formats dblQty and dblRate with the current culture. Where the
                // decimal separator is a comma, a rate of 2.5 is written as "2,5" and adds one
                // more comma-separated field.
                return strResult;
            }
            catch (Exception ec)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                   ec.Message + " Source : " + ec.Source;
                // SetChargesAndTotal calls this method once for each of its 25 charge and tax
                // rows, so a fault that affects every row can raise up to 25 message boxes in one
                // pass.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The null return is stored as-is in the matching Perc field of ObjInvoice, and
                // the caller moves on to that row's amount.
                return null;
            }
        }
    }
}
