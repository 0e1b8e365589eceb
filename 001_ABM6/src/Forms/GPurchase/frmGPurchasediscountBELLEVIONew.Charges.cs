/*
 * Copies the footer of a purchase grid into ObjInvoice: the item summary row, fifteen charge rows,
 * ten tax rows, their subtotals, the round-off and the bill amount. SetChargesAndTotal finds every
 * footer row by its distance from the last grid row, so the layout depends on exactly 33 footer
 * rows sitting at the end of dataGridView1. For each charge and tax row, SetChargesPerc packs that
 * row's rate inputs into one comma-separated string for the matching Perc field. Both methods only
 * read the grid, and ObjInvoice is written by SetChargesAndTotal alone. Any failure is logged and
 * rethrown, and fields assigned before the failing step keep their new values, so ObjInvoice can
 * be left partly filled.
 */
namespace ABM_6.Forms.GPurchase
{
    using System;
    using System.Windows.Forms;
    using ABM6_Invoice.Defination;

    public partial class frmGPurchasediscountBELLEVIONew : Form
    {
        /// <summary>
        /// Rows are addressed back from Rows.Count. Count-33 is the summary row, then come five
        /// blocks of five rows (charges, taxes, charges, taxes, charges), each followed by a
        /// subtotal row, then the round-off at Count-2 and the bill amount at Count-1. With 40
        /// rows, the summary is row 7, Charges01 is row 8 and BillAmt is row 39. With fewer than 33
        /// rows an index goes negative and the grid throws.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // RndFlag is preset to "T" and keeps that value when the cell below is null or
                // empty; only a value that converts to a boolean changes it.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // Column 0 of row Count-2 acts as the rounding switch; RoundOff is read from
                // column 55 of the same row near the end.
                if (this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value != null && this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // Convert.ToBoolean accepts "True" or "False" in any case. Any other text
                    // raises FormatException, which the catch logs and rethrows, leaving RndFlag
                    // at "T".
                    bool flag = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (flag)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }
                // Summary fields from row Count-33 are copied only when the cell is non-null and
                // non-empty. A blank cell leaves the field at whatever ObjInvoice already held
                // instead of setting it to zero. Columns 28, 29, 35, 42, 45, 47, 49, 51, 52, 54
                // and 55 feed the fields in the order they appear below.
                if (this.dataGridView1[0x1c, this.dataGridView1.Rows.Count - 0x21].Value != null && this.dataGridView1[0x1c, this.dataGridView1.Rows.Count - 0x21].Value.ToString() != "")
                {
                    // The condition and this read refer to the same cell, written once in hex
                    // (0x1c, 0x21) and once in decimal (28, 33).
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (this.dataGridView1[0x1d, this.dataGridView1.Rows.Count - 0x21].Value != null && this.dataGridView1[0x1d, this.dataGridView1.Rows.Count - 0x21].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[0x1d, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if (this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x21].Value != null && this.dataGridView1[0x23, this.dataGridView1.Rows.Count - 0x21].Value.ToString() != "")
                {
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[0x23, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if (this.dataGridView1[0x2a, this.dataGridView1.Rows.Count - 0x21].Value != null && this.dataGridView1[0x2a, this.dataGridView1.Rows.Count - 0x21].Value.ToString() != "")
                {
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[0x2a, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if (this.dataGridView1[0x2d, this.dataGridView1.Rows.Count - 0x21].Value != null && this.dataGridView1[0x2d, this.dataGridView1.Rows.Count - 0x21].Value.ToString() != "")
                {
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[0x2d, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if (this.dataGridView1[0x2f, this.dataGridView1.Rows.Count - 0x21].Value != null && this.dataGridView1[0x2f, this.dataGridView1.Rows.Count - 0x21].Value.ToString() != "")
                {
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[0x2f, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if (this.dataGridView1[0x31, this.dataGridView1.Rows.Count - 0x21].Value != null && this.dataGridView1[0x31, this.dataGridView1.Rows.Count - 0x21].Value.ToString() != "")
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[0x31, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if (this.dataGridView1[0x33, this.dataGridView1.Rows.Count - 0x21].Value != null && this.dataGridView1[0x33, this.dataGridView1.Rows.Count - 0x21].Value.ToString() != "")
                {
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[0x33, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if (this.dataGridView1[0x34, this.dataGridView1.Rows.Count - 0x21].Value != null && this.dataGridView1[0x34, this.dataGridView1.Rows.Count - 0x21].Value.ToString() != "")
                {
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[0x34, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if (this.dataGridView1[0x36, this.dataGridView1.Rows.Count - 0x21].Value != null && this.dataGridView1[0x36, this.dataGridView1.Rows.Count - 0x21].Value.ToString() != "")
                {
                    ObjInvoice.CessAmt__IM_CessAmt = Convert.ToDouble(dataGridView1[0x36, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                if (this.dataGridView1[0x37, this.dataGridView1.Rows.Count - 0x21].Value != null && this.dataGridView1[0x37, this.dataGridView1.Rows.Count - 0x21].Value.ToString() != "")
                {
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                // Column 55 of the summary row feeds both GNetAmt above and TotalAmt01 here. Only
                // a null cell yields 0.0, so any other value, including an empty string, must
                // parse as a number.
                if (this.dataGridView1[0x37, this.dataGridView1.Rows.Count - 0x21].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x21].Value.ToString());
                }
                // Each charge or tax row supplies three fields: the description from column 3, a
                // packed rate string that SetChargesPerc builds from the same row, and the amount
                // from column 55. ToString is called on column 3 directly, so that cell must hold
                // a value.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x20].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x20);
                // Charges01's amount has no null check, so a null cell raises
                // NullReferenceException, which the catch logs and rethrows.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x20].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x1f].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x1f);
                // For Charges02 to Charges05 and Tax01 to Tax03, a null amount cell is stored as
                // 0.0. From Tax04 on, every amount, subtotal, round-off and bill amount is read
                // without that check and must hold a parseable number.
                if (this.dataGridView1[0x37, this.dataGridView1.Rows.Count - 0x1f].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x1f].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 30);
                if (this.dataGridView1[0x37, this.dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x1d].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x1d);
                if (this.dataGridView1[0x37, this.dataGridView1.Rows.Count - 0x1d].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x1d].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x1c].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x1c);
                if (this.dataGridView1[0x37, this.dataGridView1.Rows.Count - 0x1c].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x1c].Value.ToString());
                }
                // Row Count-27 is the subtotal after the first five charges. Only its column 55 is
                // read, and SetChargesPerc is not called for subtotal rows.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x1b].Value.ToString());
                // Taxes 01 to 05 occupy rows Count-26 to Count-22, directly after that subtotal.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x1a].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x1a);
                if (this.dataGridView1[0x37, this.dataGridView1.Rows.Count - 0x1a].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x1a].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x19].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x19);
                if (this.dataGridView1[0x37, this.dataGridView1.Rows.Count - 0x19].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x19].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x18].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x18);
                if (this.dataGridView1[0x37, this.dataGridView1.Rows.Count - 0x18].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x18].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x17].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x17);
                // From Tax04 onward, amounts are converted without a null check.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x17].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x16].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x16);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x16].Value.ToString());
                // Count-21 is the second subtotal; Charges06 to Charges10 follow at Count-20 to
                // Count-16.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x15].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x13].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x13);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x13].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x12].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x12);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x12].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x11].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x11);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x11].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 0x10].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 0x10);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 0x10].Value.ToString());
                // Count-15 is the third subtotal; Tax06 to Tax10 follow at Count-14 to Count-10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 10].Value.ToString());
                // Count-9 is the fourth subtotal; Charges11 to Charges15 follow at Count-8 to
                // Count-4.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(this.dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 4].Value.ToString());
                // Count-3 is the last subtotal. The two remaining rows give the round-off and the
                // bill amount, so BillAmt always comes from the grid's last row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[0x37, dataGridView1.Rows.Count - 1].Value.ToString());
                // Account ids come from Program.oGlobal, not the grid, which ties fixed footer
                // slots to accounts: Charges11 to TCSAcc_P, Tax07 to Tax10 to CESSAcc_P,
                // CGSTAcc_P, SGSTAcc_P and IGSTAcc_P, and the round-off to RoundOffPurchase.
                // Moving a charge or tax to another row breaks that pairing.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc_P;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc_P;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc_P;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc_P;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc_P;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffPurchase;
            }
            catch (Exception exception)
            {
                // The text is written to the exception log and the error passed on, so the save
                // stops with one message. It names the form, the method, the message and the
                // exception source.
                LogMessage = "Err ~ " + Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + exception.Message.ToString() + " Source : " + exception.Source;
                // The log entry is written before the rethrow, so it exists even if the caller
                // catches and ignores the exception.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

        /// <summary>
        /// Builds one Perc string from five comma-joined parts: column 31 as text, the number in
        /// column 5 (0 when null), the rate parsed from column 34, column 2 as text, and a
        /// one-character type. For example, column 31 "Freight", column 5 holding 100, column 34
        /// "18%" and column 2 "A" give "Freight,100,18,A,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are converted with ToString directly, so a null in either
                // throws and goes to the catch.
                string description = dataGridView1[0x1f, intRow].Value.ToString();
                // Column 5 falls back to 0.0 only when null; any other value must parse as a
                // number under the current culture.
                double num2 = (dataGridView1[5, intRow].Value == null) ? 0.0 : Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                // str2 starts empty, so a null column 34 reaches the empty-input branch below.
                string str2 ="", str5 = dataGridView1[2, intRow].Value.ToString(), type;
                double num;
                if (dataGridView1[0x22, intRow].Value == null)
                {
                    str2 = "";
                    num = 0.0;
                }
                else
                {
                    str2 = dataGridView1[0x22, intRow].Value.ToString();
                }
                // type and num are reset before parsing. Every branch below assigns type, so the
                // returned type is always one of *, x, X, %, = or #.
                type = " ";
                num = 0.0;
                // Input of two or more characters may end in an operator. When the last character
                // is one of the five recognised ones, it is split off and the rest is parsed as
                // the number.
                if (str2.Length > 1)
                {
                    string oper = str2.Substring(str2.Length - 1, 1);
                    // The non-short-circuit | operators evaluate every comparison, but the result
                    // matches ||.
                    if (((oper == "*") | (oper == "x")) | ((oper == "X") | (oper == "%")) | (oper == "="))
                    {
                        type = oper;
                        // "12.5*" gives num 12.5 and type "*", and "5=" gives 5 and "=". A
                        // remainder that is not a number, such as the "%" left from "%%", makes
                        // double.Parse throw.
                        num = double.Parse(str2.Substring(0, str2.Length - 1));
                    }
                    else
                    {
                        // With no recognised suffix, the whole text is parsed and tagged "#". So
                        // "18" gives 18 with type "#", while "18a" throws FormatException.
                        type = "#";
                        num = double.Parse(str2.ToString());
                    }
                }
                else if (str2.Length == 1)
                {
                    // A single character must parse as a number: "5" gives 5 with "#". A lone "%"
                    // throws, because no operator split is tried at this length.
                    num = double.Parse(str2);
                    type = "#";
                }
                else
                {
                    // Empty input, including a null column 34, gives rate 0 with type "#".
                    num = 0.0;
                    type = "#";
                }
                // num2 and num are turned to text with the current culture, so their digits and
                // decimal mark follow the machine's regional settings. The parts are joined with
                // plain commas and no escaping.
                string str6 = description + "," + num2.ToString() + "," + num.ToString() + "," + str5 + "," + type.ToString();
                return str6;
            }
            catch (Exception exception)
            {
                LogMessage = "Err ~ " + Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + exception.Message.ToString() + " Source : " + exception.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On any failure the error is logged and then rethrown, so SetChargesAndTotal
                // stops the copy instead of storing an empty Perc value.
                throw;
            }
        }
    }
}
