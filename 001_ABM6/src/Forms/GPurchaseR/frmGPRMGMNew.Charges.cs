/*
 * Copies the summary section at the bottom of dataGridView1 into the invoice object ObjInvoice.
 * SetChargesAndTotal reads each summary row by its distance from the last grid row: an item-totals
 * row, five bands of charges or taxes, the subtotal rows between the bands, a round-off row and a
 * bill-amount row. For every charge or tax row it calls SetChargesPerc, which packs that row's
 * sign, base, rate, operation and rate operator into one comma-separated string. After the grid
 * values, it fills in the posting account ids from Program.oGlobal. Both methods handle errors the
 * same way: they write to the shared LogMessage field, show it in a message box and write it to
 * the exception log.
 */
#region NameSpaces

using System;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Invoice.Defination;
using ABM6_Challan.Defination;
using ABM6_Account.Defination;
using ABM6_Account;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Challan;
using ABM6_Reference.Defination;
using ABM6_Attendence;
using IxveRix;
using ABM6_Complaint.Defination;
using Newtonsoft.Json;


#endregion

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRMGMNew : Form
    {
        /// <summary>
        /// Fills ObjInvoice from fixed offsets counted back from Rows.Count, so the summary block
        /// must stay the last 33 rows of the grid in this exact order. Column 3 holds each row's
        /// description and column 55 its amount. With Rows.Count = 40, for example, the item totals
        /// come from row 7, Charges01 from row 8, TotalAmt02 from row 13 and the bill amount from
        /// row 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // If any read below throws, control jumps straight to the catch. Assignments already
            // made stay on ObjInvoice, and every later one is skipped, including the account ids
            // at the end.
            try
            {
                // Rounding defaults to "T", so an empty flag cell on the round-off row leaves
                // rounding on.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // Column 0 of the round-off row (Rows.Count - 2) holds the rounding flag. Column
                // 55 of the same row supplies RoundOff further down.
                if ((dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null) && (dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != ""))
                {
                    // Convert.ToBoolean on a string accepts only "True" or "False" (in any case).
                    // Any other text throws and ends the method through the catch.
                    bool val = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (val)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }
                // Row Rows.Count - 33 is the item-totals row. Each of its cells is copied only
                // when it is non-null and non-empty, so a blank cell leaves that ObjInvoice
                // property at whatever value it already had.
                if ((dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Columns 35, 42, 45, 47, 49, 51 and 52 of the totals row feed the gross,
                // discount, taxable, CGST, SGST, IGST and GST totals in that order. Moving a grid
                // column means changing these indexes.
                if ((dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if ((dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null) && (dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != ""))
                {
                    // Column 55 is the amount column used by every summary row below. On the
                    // totals row it holds the net amount.
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Null or empty is treated as zero here. The same cell was already parsed above into
                // GNetAmt, so TotalAmt01 normally equals GNetAmt.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Charges 01-05 occupy rows Rows.Count - 32 to Rows.Count - 28. The description
                // cell is read with ToString() and no null check, so an empty description cell
                // throws.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field stores the packed string built by SetChargesPerc, not a
                // number. If that method fails, it gets null.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                // Charges 02-05 repeat the same null-to-zero rule as Charges01, one row further
                // down each time.
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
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
                // TotalAmt02 is the subtotal row after the first charge band. It has no null
                // guard, so a null cell here throws.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
                // Taxes 01-05 occupy rows Rows.Count - 26 to Rows.Count - 22, with the same
                // description, packed-rate and amount layout as the charges.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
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
                // Tax03 is the last row in the sequence where a null amount is turned into 0.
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
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 onward every amount is converted directly. These rows must hold a
                // numeric value in column 55, or the method stops at the first one that does not.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
                // TotalAmt03 is the subtotal row that closes the first tax band.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());
                // Charges 06-10 occupy rows Rows.Count - 20 to Rows.Count - 16.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());
                // TotalAmt04 is the subtotal row after the second charge band.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());
                // Taxes 06-10 occupy rows Rows.Count - 14 to Rows.Count - 10.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());
                // TotalAmt05 is the subtotal row after the second tax band.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());
                // Charges 11-15 occupy rows Rows.Count - 8 to Rows.Count - 4.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());
                // TotalAmt06 is the last subtotal, read from Rows.Count - 3.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                // The last two grid rows are the round-off amount and the final bill amount. The
                // round-off row is the same row whose column 0 set RndFlag above.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());

                // Account ids come from the global settings rather than the grid. Only Charges11,
                // Tax07-Tax10 and round-off receive an account here, and they are assigned only
                // after every grid read has succeeded.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc_P;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc_P;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc_P;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc_P;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc_P;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffPurchase;
            }
            catch (System.Exception ex)
            {
                // The message combines the form name, the running method's name, the exception
                // text and its source. LogMessage is a form-level field that both methods
                // overwrite.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the exception log line is written only after the
                // user closes the dialog.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Builds the packed rate string for one summary row, in the form
        /// sign,base,rate,operation,rateOperator. It reads column 31 for the sign, column 5 for the
        /// base, column 34 for the rate text and column 2 for the operation. On any exception it
        /// returns null.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // The sign cell is read with ToString() and no null check, so a null sign throws
                // and the method returns null.
                string StrSign = dataGridView1[31, intRow].Value.ToString();
                double dblBase;
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblBase = 0;
                }
                else
                {
                    dblBase = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblPerc;
                string StrPerc;
                // A null rate cell becomes an empty string, which sends it to the last branch
                // below (rate 0, operator "#").
                if (dataGridView1[34, intRow].Value == null)
                {
                    StrPerc = "";
                    dblPerc = 0;
                }
                else
                {
                    StrPerc = dataGridView1[34, intRow].Value.ToString();
                }
                string StrOper;
                // The operation from column 2 is copied into the result unchanged.
                string StrOp = dataGridView1[2, intRow].Value.ToString();
                StrOper = " ";
                dblPerc = 0;
                string StrSubString;
                // When the rate text is longer than one character, its last character decides the
                // operator. For example, "18%" gives rate 18 and operator "%", and "2x" gives rate
                // 2 and operator "x".
                if (StrPerc.Length > 1)
                {
                    StrSubString = StrPerc.Substring(StrPerc.Length - 1, 1);
                    if ((StrSubString == "*") | (StrSubString == "x") | (StrSubString == "X") | (StrSubString == "%") | (StrSubString == "="))
                    {
                        StrOper = StrSubString;
                        dblPerc = double.Parse(StrPerc.Substring(0, StrPerc.Length - 1));
                    }
                    else
                    {
                        // Without a recognised suffix, the whole text is parsed as the rate and
                        // "#" marks that no operator was given. For example, "2.5" gives rate 2.5
                        // and operator "#".
                        StrOper = "#";
                        dblPerc = double.Parse(StrPerc.ToString());
                    }
                }
                else if (StrPerc.Length == 1)
                {
                    // A single character is always parsed as a number. A lone "%" or "*" therefore
                    // throws, and the method returns null.
                    dblPerc = double.Parse(StrPerc);
                    StrOper = "#";
                }
                else
                {
                    // An empty rate yields 0 with operator "#".
                    dblPerc = 0;
                    StrOper = "#";
                }
                // The doubles are formatted with the current culture when they are joined. For
                // example, sign "+", base 1000, rate text "18%" and operation "A" give
                // "+,1000,18,A,%".
                string StrChargePerc = StrSign + "," + dblBase + "," + dblPerc + "," + StrOp + "," + StrOper;
                return StrChargePerc;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers store this null directly in the invoice's Perc properties.
                return null;
            }
        }
    }
}
