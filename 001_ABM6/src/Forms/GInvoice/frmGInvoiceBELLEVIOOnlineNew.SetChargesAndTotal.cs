/*
 * Copies an invoice's footer figures from dataGridView1 into ObjInvoice: item totals, fifteen
 * charges, ten taxes, six subtotals, round-off and bill amount. SetChargesAndTotal finds every row
 * by a fixed offset from the end of the grid. For each charge or tax row it calls SetChargesPerc,
 * which packs that row's id, type, entered rate, description and formula into one comma-joined
 * string. Both methods only read the grid; ObjInvoice and the LogMessage field are what they
 * change. On failure SetChargesAndTotal logs and rethrows, while SetChargesPerc shows a message
 * box, logs and returns null, so filling carries on.
 */
using System;
using System.Windows.Forms;

using ObbeNix;

using ComboBox = System.Windows.Forms.ComboBox;
using CheckBox = System.Windows.Forms.CheckBox;
using TextBox = System.Windows.Forms.TextBox;
using Label = System.Windows.Forms.Label;
using GroupBox = System.Windows.Forms.GroupBox;
using Control = System.Windows.Forms.Control;
using Button = System.Windows.Forms.Button;
using Point = System.Drawing.Point;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using KeyPressEventArgs = System.Windows.Forms.KeyPressEventArgs;
using System.Drawing;

using LorraTor;
using ABM6_Invoice;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIOOnlineNew : Form
    {
        /// <summary>
        /// Fills ObjInvoice from the last 33 grid rows, counted back from Rows.Count: -33 item
        /// totals, -32 to -28 charges 1-5, -27 subtotal, -26 to -22 taxes 1-5, -21 subtotal, -20 to
        /// -16 charges 6-10, -15 subtotal, -14 to -10 taxes 6-10, -9 subtotal, -8 to -4 charges
        /// 11-15, -3 subtotal, -2 round-off, -1 bill amount. Adding or removing any footer row
        /// shifts every one of these offsets. On every footer row, column 3 holds the description
        /// and column 55 the amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Any exception stops filling at that statement. Fields already assigned keep their
            // new values and later fields keep whatever they held before. The catch logs the
            // message and rethrows the exception to the caller, Set_DataObject, which shows it.
            try
            {
                // RndFlag is stored as the text "T" or "F", not as a bool, and those two strings
                // are the only values this method writes to it.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // Column 0 of the round-off row (Count-2) carries the rounding checkbox. A null or
                // empty cell keeps the default "T" set above. Convert.ToBoolean accepts only
                // "True" or "False" text in any case; any other text throws and ends the method.
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // When the cell holds a bool, ToString gives "True" or "False", so the round
                    // trip through text returns the same value.
                    bool strRNDChkFlag = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (strRNDChkFlag)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        // An unchecked box, read as false, is the only way to get "F"; a blank
                        // cell never does.
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }

                // Each item total is copied only when its cell has text. An empty cell leaves that
                // field's earlier value in ObjInvoice.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());

                // On the item-total row each read column feeds one ObjInvoice field; columns 30 to
                // 34, and others between the ones used, are not read from this row.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());

                // CGST, SGST and IGST come from columns 47, 49 and 51; column 52 feeds the
                // separate GST field and is not compared with them here.
                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[54, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[54, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.CessAmt__IM_CessAmt = Convert.ToDouble(dataGridView1[54, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());


                // TotalAmt01 reads the same cell as GNetAmt above. Here a null or empty cell gives 0.00.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.00;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());


                // Rows read without a null check need values in both column 3 and column 55, or
                // the read throws. Of the amounts, only charges 1-5 and taxes 1-3 map a null cell
                // to 0.00.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc reads columns 31, 5, 34 and 2 of this same row. If it fails, it
                // has already shown a message box, this field receives null, and filling goes on
                // with the amount.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0.00 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());

                // Charges 2 to 5 repeat the charge 1 pattern one row further down each time:
                // Count-31, Count-30, Count-29, Count-28.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.00;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.00;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.00;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.00;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());

                // Subtotal rows supply only an amount, and no description or Perc string is built
                // for them. A null cell here makes ToString throw NullReferenceException, which
                // stops the method with charges 1-5 already stored.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());

                // Taxes 1-5 occupy Count-26 to Count-22 and go through the same SetChargesPerc
                // formatting as charges. A tax row therefore needs an id in column 31 and a
                // description in column 2, or its Perc field becomes null.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.00;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.00;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());


                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.00;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());

                // From here to the end every amount is converted without a null test. With 100
                // rows, tax 4 is read from row 77, and a null amount cell there ends the method
                // with taxes 1-3 stored and every later field unchanged.
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());

                // TotalAmt03 is the subtotal row after the taxes 1-5 block; like the other
                // subtotals it is copied from the grid, not summed here.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 6-10 sit at Count-20 to Count-16, directly after that subtotal.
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

                // TotalAmt04 at Count-15 closes the charges 6-10 block.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());

                // Taxes 6-10 use Count-14 to Count-10; the last four of them receive fixed
                // accounts at the end of the method.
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

                // TotalAmt05 at Count-9 closes the taxes 6-10 block.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());

                // Charges 11-15 use Count-8 to Count-4; charge 11 is the only row in this block
                // given a fixed account below.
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

                // TotalAmt06 at Count-3 is the last subtotal before the round-off row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                // Round-off and bill amount are taken as the grid shows them, not recomputed here
                // from the subtotals.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                // The bill amount comes from the grid's last row; no check ties it to the
                // subtotals or the round-off read above.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());


                // Accounts are tied to fixed slots, not to the text in the row: charge 11 gets the
                // TCS account, tax 7 cess, tax 8 CGST, tax 9 SGST and tax 10 IGST. Reordering the
                // rows at Count-8 or Count-13 to Count-10 posts those amounts to different
                // accounts.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                // These account ids come from Program.oGlobal, not from the grid, so every call
                // that reaches this point sets them the same way.
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                // The round-off account is set even when RndFlag is "F".
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
            }

            catch (Exception exc)
            {
                // The text, made of the form name, method name, exception message and source, is
                // written to the exception log; the caller shows the exception.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + exc.Message + " Source : " + exc.Source;
                // The log entry is written before rethrowing, and LogMessage, a field of the form,
                // still holds this text after the method exits.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A bare throw passes the original exception and its stack trace on to the caller
                // unchanged.
                throw;
            }
        }

        /// <summary>
        /// Builds "id,type,perc,desc,formula" for one footer row from columns 31, 5, 34 and 2. Any
        /// exception, such as a null in column 31 or 2 or entered text that does not parse, is
        /// shown and logged. The method then returns null, and that null is stored as the row's
        /// Perc value.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            // Every read in this method is inside the try, so no exception leaves it; a caller
            // only ever gets a string or null.
            try
            {
                // Column 31 holds the row id and is read without a null check; a null there throws
                // NullReferenceException, and the method returns null.
                string strChrgsId = dataGridView1[31, intRow].Value.ToString();
                // The type is kept as a double, so the concatenation later writes 1 as "1" and 1.5
                // as "1.5", using the current culture's separator.
                double intChrgsType;
                // A null type cell counts as type 0.
                if (dataGridView1[5, intRow].Value == null)
                    intChrgsType = 0;
                else
                    intChrgsType = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                double strChrgsPerc;
                string strPersecEnteredValue;
                // A null entry becomes the empty string, which falls through to the zero branch at
                // the end.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strPersecEnteredValue = "";
                    strChrgsPerc = 0;
                }
                else
                {
                    strPersecEnteredValue = dataGridView1[34, intRow].Value.ToString();
                }
                string strChrgsFormula;
                string strChrgsDesc = dataGridView1[2, intRow].Value.ToString();
                // Each branch below overwrites these defaults, so the returned formula is never
                // the single space set here.
                strChrgsFormula = " ";
                strChrgsPerc = 0;
                string strLastChar;

                // A trailing *, x, X, % or = becomes the formula and the rest is the number: "18%"
                // gives 18 and "%", and "2.5x" gives 2.5 and "x". Any other text is parsed whole
                // with formula "#", so "12" gives 12 and "#". For id 7 and type 1, "18%" returns
                // "7,1,18,<desc>,%".
                if (strPersecEnteredValue.Length > 1)
                {
                    // Only entries of two or more characters are split, so a formula symbol needs
                    // at least one character before it.
                    strLastChar = strPersecEnteredValue.Substring(strPersecEnteredValue.Length - 1, 1);
                    // The single | evaluates all five comparisons, which gives the same result as
                    // || here.
                    if (strLastChar == "*" | strLastChar == "x" | strLastChar == "X" | strLastChar == "%" | strLastChar == "=")
                    {
                        strChrgsFormula = strLastChar;
                        // double.Parse follows the current culture, so which decimal separator is
                        // accepted depends on the machine's settings.
                        strChrgsPerc = double.Parse(strPersecEnteredValue.Substring(0, strPersecEnteredValue.Length - 1));
                    }
                    else
                    {
                        // With no trailing symbol the whole text must parse: "12.5" works, while
                        // "12a" or "abc" throws and the method returns null.
                        strChrgsFormula = "#";
                        strChrgsPerc = double.Parse(strPersecEnteredValue.ToString());
                    }
                }
                else if (strPersecEnteredValue.Length == 1)
                {
                    // A one-character entry is always parsed as a number, so "5" gives 5 and "#",
                    // but "%" alone throws and the method returns null.
                    strChrgsPerc = double.Parse(strPersecEnteredValue);
                    strChrgsFormula = "#";
                }
                else
                {
                    // For an empty entry with id 7 and type 0, the result is "7,0,0,<desc>,#".
                    strChrgsPerc = 0;
                    strChrgsFormula = "#";
                }

                // Fields are comma-joined in this fixed order, and anything that splits the string
                // relies on each field's position. The description comes from column 2 here, while
                // SetChargesAndTotal reads descriptions from column 3.
                string strRetValue = strChrgsId + "," + intChrgsType + "," + strChrgsPerc + "," + strChrgsDesc + "," + strChrgsFormula;
                // A description that contains a comma, or a culture that writes 2.5 as "2,5",
                // gives more than five comma-separated fields.
                return strRetValue;
            }

            catch (Exception exc)
            {
                // Unlike SetChargesAndTotal, this handler shows the message to the user before
                // writing it to the log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets SetChargesAndTotal keep filling; the only sign of the
                // failure on ObjInvoice is a null Perc field for that row.
                return null;
            }
        }
    }
}
