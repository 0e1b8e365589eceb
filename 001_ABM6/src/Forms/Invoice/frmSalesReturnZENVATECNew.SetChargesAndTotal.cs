/*
 * Copies the footer block below the item rows of dataGridView1 into the fields of ObjInvoice, one
 * fixed row per value. Every read indexes the grid as Rows.Count minus an offset. Each charge or
 * tax row supplies four values: an account id from _ACCID, a description from _ITEMCD, a
 * percentage from SetChargesPerc given that row's index, and an amount from _NETAMT. Nothing is
 * calculated here, so the grid must already be filled and totalled before the call. The method
 * uses the form's dataGridView1, ObjInvoice and LogMessage fields, and on failure it reports
 * through a message box and Program.oGlobal.objLog instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZENVATECNew : Form
    {
        /// <summary>
        /// Copies the fixed block of 33 footer rows at the bottom of dataGridView1 into ObjInvoice.
        /// Each row is found by its offset from Rows.Count, so the footer must stay exactly 33 rows
        /// long and must stay last. Adding, removing or reordering a footer row shifts every
        /// mapping below it. For example, with 40 rows the item rows are 0 to 6, offset 33 is row 7
        /// and the bill amount is row 39.
        /// </summary>
        void SetChargesAndTotal()
        {
            // All reads share one try block, so the first failure stops the rest. Fields assigned
            // before it keep their new values, and later fields keep whatever ObjInvoice already
            // held. A grid with fewer than 33 rows produces a negative row index and ends up in
            // the catch.
            try
            {
                if (dataGridView1[(int)ClmZENVATEC._CESS, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[(int)ClmZENVATEC._CESS, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._CESS, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // The _EXC cell of the same row feeds Mtrs__IM_Mtrs, just as _CESS feeds
                // Pcs__IM_Pcs. The mapping is by column position only, so keep these pairs
                // together if the column enum changes.
                if (dataGridView1[(int)ClmZENVATEC._EXC, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[(int)ClmZENVATEC._EXC, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // Only row Rows.Count - 33 touches Pcs__IM_Pcs and Mtrs__IM_Mtrs. No later
                    // footer row writes either of them.
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._EXC, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 33].Value == null)
                {
                    // A null net amount stores 0 rather than keeping the old value. The two cells
                    // above do the opposite and keep the old value when blank.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    // With 40 rows this reads row 7, column _NETAMT. ToString runs first, so a
                    // numeric cell value is formatted as text and then parsed back through the
                    // current culture.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // Offsets 32 to 28 hold charges 1 to 5. Every account id in this method follows
                // the same rule. A blank or whitespace cell leaves the previous id in place.
                // Otherwise the text must be a whole number within Int64 range, or the conversion
                // throws FormatException or OverflowException.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 32].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 32].Value.ToString().Trim() != "")
                {
                    // Convert.ToInt64(string) accepts leading and trailing spaces and a leading
                    // sign. So " 1024 " gives 1024 and "-3" gives -3, while "12.0" or "1,024"
                    // throws FormatException.
                    ObjInvoice.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 32].Value.ToString());
                }
                // The description cell is read without a null check, so every footer row must hold
                // a value in _ITEMCD.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc gets the same row index as the other cells of this row. Keep the
                // two in step if offsets change.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // This amount has no null check, so the cell must hold a number.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 32].Value.ToString());

                // Charges 2 to 5 follow the charge 1 pattern, except that a null amount is stored
                // as 0.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 31].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 31].Value.ToString().Trim() != "")
                {
                    // With 40 rows, charge 2 sits at row 9. The account, description, percentage
                    // and amount reads all use that same index. Changing the offset in only one of
                    // them would mix values from two rows.
                    ObjInvoice.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                // A null description cell makes ToString throw NullReferenceException. That skips
                // this row's percentage and amount and every field after it.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 31].Value.ToString();
                // Whatever SetChargesPerc returns for the row is stored in
                // Charges02Perc__IM_Charges02Perc without any further check here.
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 31].Value == null)
                {
                    // This zero overwrites any amount ObjInvoice held before. A blank account id,
                    // by contrast, leaves the earlier id in place.
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    // The parsed amount keeps its sign. Nothing here limits it to positive values
                    // or checks it against the percentage.
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                // Charge 3 is at offset 30, which is row 10 when the grid has 40 rows.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 30].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 30].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                // The description is stored exactly as ToString returns it, with no trimming.
                // Leading or trailing spaces in the grid carry into
                // Charges03Desc__IM_Charges03Desc.
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 30].Value.ToString();
                // The index passed here must equal the offset used for the other cells of charge
                // 3, Rows.Count - 30.
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                // Same null-to-zero rule as charge 2. An empty string still throws.
                if (dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                // Charge 4 is at offset 29, which is row 11 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 29].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 29].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                // Charge 5 at offset 28 closes the first charge group. Offset 27 right after it is
                // the subtotal, so an extra charge row here would shift every later offset by one.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 28].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 28].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Charge 5 reads the same three cells and percentage as charges 1 to 4, from row
                // 12 when the grid has 40 rows.
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    // Charge 5 is the last charge row whose null amount becomes 0. Charges 6 to 15
                    // have no such default.
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Offset 27 is the subtotal after the first five charges. It is copied from the
                // grid as shown and is not recomputed here, so the grid must already hold the
                // current total.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 27].Value.ToString());

                // Offsets 26 to 22 hold taxes 1 to 5. Only taxes 1 to 3 turn a null amount into 0.
                // The amount cells for taxes 4 and 5 must hold a number.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 26].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 26].Value.ToString().Trim() != "")
                {
                    // Tax 1 at offset 26 is row 14 of 40. It is read exactly like a charge row,
                    // SetChargesPerc included. Taxes and charges differ only in the ObjInvoice
                    // fields they fill.
                    ObjInvoice.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 26].Value.ToString();
                // Tax percentages come from the same SetChargesPerc call as charge percentages,
                // keyed only by row index.
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                // Tax 2 is at offset 25, which is row 15 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 25].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 25].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                // Tax 3 is at offset 24, which is row 16 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 24].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 24].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                // Tax 3's description and percentage go to Tax03Des__IM_Tax03Desc and Tax03Perc.
                // Their names do not follow the pattern of the neighbouring properties, so a
                // search for the usual suffix will not find them.
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                // Tax 3 is the last footer row whose null amount becomes 0. Every later _NETAMT
                // read converts the cell directly.
                if (dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                // Tax 4 is at offset 23, which is row 17 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 23].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 23].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 23].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // Read without a null check, so this cell must hold a number.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 23].Value.ToString());

                // Tax 5 at offset 22 is the last row of the first tax group. Offset 21, which
                // follows it, is the subtotal.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 22].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 22].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 22].Value.ToString());
                }
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                // A null cell here throws NullReferenceException and an empty one throws
                // FormatException. Either way the catch runs before TotalAmt03__IM_TotalAmt03 and
                // the rest of the footer are set.
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 22].Value.ToString());

                // Offset 21 is the subtotal after the first five taxes. From here to the last row,
                // no amount cell is checked for null, so every _NETAMT cell from offset 21 down to
                // offset 1 must hold a number.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 21].Value.ToString());
                // Offsets 20 to 16 hold charges 6 to 10, in the same order as the assignments.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 20].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 20].Value.ToString().Trim() != "")
                {
                    // Charge 6 is at offset 20, which is row 20 when the grid has 40 rows. Charges
                    // 6 to 10 fill Charges06 to Charges10 in row order.
                    ObjInvoice.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 20].Value.ToString());
                }
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                // The _NETAMT column holds both per-row amounts and running subtotals. Only the
                // offset tells them apart, so a shifted offset silently reads a subtotal as a
                // charge amount.
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 20].Value.ToString());
                // Charge 7 is at offset 19, which is row 21 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 19].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 19].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 19].Value.ToString());
                }
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 19].Value.ToString());
                // Charge 8 is at offset 18, which is row 22 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 18].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 18].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 18].Value.ToString());
                }
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 18].Value.ToString());
                // Charge 9 is at offset 17, which is row 23 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 17].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 17].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 17].Value.ToString());
                }
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 17].Value.ToString());
                // Charge 10 is at offset 16, which is row 24 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 16].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 16].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 16].Value.ToString());
                }
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                // Charge 10 closes its group. Offset 15 right after it is the subtotal
                // TotalAmt04__IM_TotalAmt04.
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 16].Value.ToString());
                // Offset 15 is the subtotal after charges 6 to 10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 15].Value.ToString());
                // Offsets 14 to 10 hold taxes 6 to 10.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 14].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 14].Value.ToString().Trim() != "")
                {
                    // Tax 6 is at offset 14, which is row 26 of 40. Taxes 6 to 10 follow the same
                    // four-read pattern.
                    ObjInvoice.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 14].Value.ToString());
                }
                // The description properties for taxes 6 to 10 start with a lower-case tax, unlike
                // their AccId, Perc and Amt siblings. C# names are case-sensitive, so the exact
                // casing matters when editing them.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                // Tax 6 amount has no null default. A blank or null cell ends the method in the
                // catch.
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 14].Value.ToString());
                // Tax 7 is at offset 13, which is row 27 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 13].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 13].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 13].Value.ToString());
                }
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 13].Value.ToString());
                // Tax 8 is at offset 12, which is row 28 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 12].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 12].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 12].Value.ToString());
                }
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 12].Value.ToString());
                // Tax 9 is at offset 11, which is row 29 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 11].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 11].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 11].Value.ToString());
                }
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 11].Value.ToString());
                // Tax 10 at offset 10 is row 30 of 40. It is the last tax row read.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 10].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 10].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 10].Value.ToString());
                }
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                // Offset 9, the row after tax 10, is the subtotal stored in
                // TotalAmt05__IM_TotalAmt05.
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 10].Value.ToString());
                // Offset 9 is the subtotal after taxes 6 to 10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 9].Value.ToString());
                // Offsets 8 to 4 hold charges 11 to 15.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 8].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 8].Value.ToString().Trim() != "")
                {
                    // Charge 11 is at offset 8, which is row 32 of 40. Charges 11 to 15 fill
                    // Charges11 to Charges15 in row order.
                    ObjInvoice.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 8].Value.ToString());
                }
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 8].Value.ToString());
                // Charge 12 is at offset 7, which is row 33 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 7].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 7].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 7].Value.ToString());
                }
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 7].Value.ToString());
                // Charge 13 is at offset 6, which is row 34 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 6].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 6].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 6].Value.ToString());
                }
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 6].Value.ToString());
                // Charge 14 is at offset 5, which is row 35 of 40.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 5].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 5].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 5].Value.ToString());
                }
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 5].Value.ToString());
                // Charge 15 is at offset 4, which is row 36 of 40. It is the last charge row.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 4].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 4].Value.ToString().Trim() != "")
                {
                    ObjInvoice.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 4].Value.ToString());
                }
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[(int)ClmZENVATEC._ITEMCD, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                // Offset 3, row 37 of 40, follows charge 15 and holds the final subtotal.
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 4].Value.ToString());
                // Offset 3 is the last subtotal, read just before the round-off row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 3].Value.ToString());

                // Offset 2 is the round-off row. Its account id follows the same keep-if-blank
                // rule as the charge and tax rows.
                if (dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 2].Value.ToString().Trim() != "")
                {
                    // The round-off row at offset 2 is row 38 of 40. Only its account id and
                    // amount are read. No description or SetChargesPerc value is taken from it.
                    ObjInvoice.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dataGridView1[(int)ClmZENVATEC._ACCID, dataGridView1.Rows.Count - 2].Value.ToString());
                }
                // The round-off and bill amounts are taken as they appear in the grid. Nothing
                // here checks that they match the subtotals.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 2].Value.ToString());
                // The very last grid row always supplies BillAmt.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[(int)ClmZENVATEC._NETAMT, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // Builds the message as "Err ~ <form name> ~  <method name>()  :   <message>
                // Source : <source>". The exception is not rethrown, so the method returns
                // normally even when ObjInvoice was only partly filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry is written only after the user closes
                // the box.
                MessageBox.Show(LogMessage);
                // LogMessage is a form field, so the text built above stays there after the method
                // returns and replaces any earlier message. Logging is the last step in the catch.
                // If WriteExceptionLog throws, that exception leaves this method, because nothing
                // here catches it.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
