/*
 * Copies the summary section at the bottom of dataGridView1 into ObjInvoice: one totals row, then
 * five blocks of five charge or tax rows, each block followed by a subtotal row, then a round-off
 * row and a bill-amount row. Rows are found by offsets from Rows.Count, so this layout of the last
 * 33 rows is fixed relative to the end of the grid, and rows above them are not read here. For
 * each charge or tax row, SetChargesAndTotal calls SetChargesPerc, which packs that row's effect,
 * order, value, add-or-deduct text and value type into one comma-separated string. On error, both
 * methods log the exception and show it in a message box; SetChargesAndTotal then rethrows, while
 * SetChargesPerc returns null.
 */
using System;
using ABM6_Challan;

namespace ABM_6.Forms.Challan
{
    public partial class frmSalesChallanGSTNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Needs at least 33 rows, because with fewer an offset such as Rows.Count - 33 goes
        /// negative and the grid indexer throws, which the catch logs and rethrows. With 40 rows,
        /// for example, the totals row is index 7, charge 1 is index 8, the last subtotal is index
        /// 37, round off is 38 and bill amount is 39. Properties assigned before a failure keep
        /// their new values, because nothing is rolled back.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Set to "T" first so that a null or empty flag cell leaves rounding at "T"; only
                // a cell that parses as false changes it to "F". The flag is read from column 0 of
                // the round-off row, Count - 2.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null)
                    if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                    {
                        // Convert.ToBoolean accepts only "True" or "False", ignoring case; any
                        // other text, such as "1", throws FormatException into the catch.
                        bool bln = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                        if (bln == true)
                        {
                            ObjInvoice.RndFlag__IM_RndFlag = "T";
                        }
                        else
                        {
                            ObjInvoice.RndFlag__IM_RndFlag = "F";
                        }
                    }
                // Each totals-row field from here to GNetAmt is updated only when its cell has
                // text; a null or empty cell leaves the property holding whatever value it already
                // had, which may come from an earlier call on the same ObjInvoice.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null)
                    if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                        ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null)
                    if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                        ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null)
                    if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                        ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null)
                    if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                        ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null)
                    if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                        ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null)
                    if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                        ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null)
                    if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                        ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null)
                    if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                        ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());

                // Summed from the three properties, not from the cells, so a blank CGST, SGST or
                // IGST cell contributes that property's previous value. For example, CGST cell 9,
                // SGST cell 9 and a blank IGST cell over a prior IGST of 0 give 18.
                ObjInvoice.GST__IM_GST = ObjInvoice.GCGST__IM_GCGST + ObjInvoice.GSGST__IM_GSGST + ObjInvoice.GIGST__IM_GIGST;

                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null)
                    if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                        ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());

                // TotalAmt01 reads the same cell as GNetAmt, but a null or empty cell sets it to 0
                // instead of leaving it unchanged.
                if (dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value == null || dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value.ToString() == "")
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());

                // Every rule row goes through the same three steps: description, packed rule text,
                // and amount. Here the description cell is read without a null check, so a null
                // cell throws; as with charges 2-5, a null amount is mapped to 0.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc((dataGridView1.Rows.Count - 32));
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc((dataGridView1.Rows.Count - 31));
                // Charges 1 to 5 and taxes 1 to 3 treat a null amount as 0. The other rule rows
                // require a value.
                if (dataGridView1[55, (dataGridView1.Rows.Count - 31)].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc((dataGridView1.Rows.Count - 30));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 30)].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc((dataGridView1.Rows.Count - 29));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 29)].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc((dataGridView1.Rows.Count - 28));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 28)].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());

                // Subtotal rows have no description or rule text: only column 55 is read, and a
                // null cell throws NullReferenceException into the catch.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());

                // The second block, taxes 1 to 5 in rows Count - 26 to Count - 22, uses the same
                // columns as the charge rows: 3 for the description, 55 for the amount, and
                // SetChargesPerc for the rule text.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc((dataGridView1.Rows.Count - 26));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 26)].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc((dataGridView1.Rows.Count - 25));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 25)].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc((dataGridView1.Rows.Count - 24));
                if (dataGridView1[55, (dataGridView1.Rows.Count - 24)].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc((dataGridView1.Rows.Count - 23));
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc((dataGridView1.Rows.Count - 22));
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());

                // Subtotal after the tax block; like every subtotal row, it is taken as shown in
                // the grid and is not recomputed from the rows above it.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());

                // Third block, charges 6 to 10 in rows Count - 20 to Count - 16; from here on,
                // every description and amount cell must be non-null.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc((dataGridView1.Rows.Count - 20));
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc((dataGridView1.Rows.Count - 19));
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc((dataGridView1.Rows.Count - 18));
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc((dataGridView1.Rows.Count - 17));
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc((dataGridView1.Rows.Count - 16));
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());

                // Subtotal after charges 6 to 10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());

                // Fourth block, taxes 6 to 10 in rows Count - 14 to Count - 10.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc((dataGridView1.Rows.Count - 14));
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc((dataGridView1.Rows.Count - 13));
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc((dataGridView1.Rows.Count - 12));
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc((dataGridView1.Rows.Count - 11));
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc((dataGridView1.Rows.Count - 10));
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());

                // Subtotal after taxes 6 to 10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());

                // Fifth block, charges 11 to 15 in rows Count - 8 to Count - 4.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc((dataGridView1.Rows.Count - 8));
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc((dataGridView1.Rows.Count - 7));
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc((dataGridView1.Rows.Count - 6));
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc((dataGridView1.Rows.Count - 5));
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc((dataGridView1.Rows.Count - 4));
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());

                // Subtotal after charges 11 to 15, the last of the five subtotal rows.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());

                // Round off and bill amount are the last two rows. The round-off row is the same
                // row whose column 0 supplied RndFlag above.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());
                // These account IDs come from Program.oGlobal settings, not from the grid, and
                // only taxes 7 to 10 and round off are assigned here, in the order CESSAcc_P,
                // CGSTAcc_P, SGSTAcc_P, IGSTAcc_P and then RoundOffPurchase.
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc_P;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc_P;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc_P;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc_P;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffPurchase;
            }
            catch (Exception ex)
            {
                // The message joins the form name, the current method name obtained by reflection,
                // the exception message and its source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A bare throw keeps the original exception and stack trace, so the caller
                // receives it after the user has already seen the message box and the log has been
                // written.
                throw;
            }
        }
        /// <summary>
        /// Builds "effect,order,value,addOrDeduct,type" from columns 31, 5, 34 and 2 of the given
        /// row. The type is the marker character at the end of column 34, or "#" for a plain
        /// number. A value cell of "18%" gives value 18 and type "%"; a value cell of "150" gives
        /// 150 and "#".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read without a null check, so a null in either throws
                // NullReferenceException; the catch then turns it into a null return.
                string strEffect = dataGridView1[31, intRow].Value.ToString();
                double intOrder;
                if (dataGridView1[5, intRow].Value == null)
                {
                    intOrder = 0;
                }
                else
                {
                    intOrder = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                string strChargesValue;
                double dblValue;
                // A null value cell becomes an empty string, which later takes the zero-length
                // path and yields value 0 and type "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    dblValue = 0;
                    strChargesValue = "";
                }
                else
                {
                    strChargesValue = dataGridView1[34, intRow].Value.ToString();
                }
                string strType;
                string strAddOrDedu = dataGridView1[2, intRow].Value.ToString();
                strType = " ";
                // Reset here, so the null branch's earlier assignment has no effect, and each path
                // below sets dblValue again.
                dblValue = 0;
                // Text of two or more characters is split only when its last character is a
                // marker. For example, "5x" gives 5 and "x", and "12=" gives 12 and "=". "150"
                // ends in a digit, so all of it is parsed and the type is "#".
                if (strChargesValue.Length > 1)
                {
                    string strTo = strChargesValue.Substring(strChargesValue.Length - 1, 1);
                    if (strTo == "*" | strTo == "x" | strTo == "X" | strTo == "%" | strTo == "=")
                    {
                        strType = strTo;
                        // The text before the marker must be numeric: "abc%" throws
                        // FormatException, and the method returns null.
                        dblValue = Convert.ToDouble(strChargesValue.Substring(0, strChargesValue.Length - 1));

                    }
                    else
                    {
                        // No marker, so the whole text must parse, for example "150" or "-20";
                        // text such as "10 Rs" throws, and the method returns null.
                        strType = "#";
                        dblValue = Convert.ToDouble(strChargesValue.ToString());
                    }
                }

                else
                {
                    // A single character is parsed as a number. A lone marker such as "%"
                    // therefore throws instead of being read as a type, and the method returns
                    // null.
                    if (strChargesValue.Length == 1)
                    {
                        dblValue = Convert.ToDouble(strChargesValue);
                        strType = "#";
                    }
                    else
                    {
                        // An empty value cell means a zero flat amount.
                        dblValue = 0;
                        strType = "#";
                    }
                }
                string strConcate;
                // Numbers use double's default ToString, so order 2 prints as "2". With effect
                // "E", order 2, value cell "18%" and add-or-deduct cell "+", the result is
                // "E,2,18,+,%".
                strConcate = strEffect + "," + intOrder + "," + dblValue + "," + strAddOrDedu + "," + strType;
                return strConcate;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Unlike SetChargesAndTotal, this catch does not rethrow: the caller stores null
                // in that row's Perc property and carries on, and the user sees one message box
                // for each failing row.
                return null;
            }
        }
    }
}
