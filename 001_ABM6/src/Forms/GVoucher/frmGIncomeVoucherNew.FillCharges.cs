/*
 * Moves charge, tax and total figures between ObjInvoice and the bottom rows of dataGridView1, and
 * drives several lookups on the income voucher form. SetChargesPerc packs four cells of one grid
 * row into a comma-separated string, and ReversSetChargesPerc unpacks such a string back into the
 * same columns 31, 5, 34 and 2, so the two are inverses. FillSetChargesAndTotal writes 15 charges,
 * 10 taxes, six running totals, a round-off row and the bill amount into the last 33 rows, counted
 * from the end of the grid, and calls ReversSetChargesPerc once per charge or tax row. Choosing an
 * HSN entry looks up GST percentages by the rate band that contains txtRate, and the change
 * handlers chain tax type into invoice type into voucher type. Most methods show errors in a
 * message box and write them to the exception log through the shared LogMessage field, while
 * Fill_CmbTaxType1, Fill_CmbInvType1 and fill_comboSales1 discard them silently.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;


using System.Data.SqlClient;

using Weldano;


using ABM6_Attendence.Defination;
using ObbeNix;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using ABM6_Quote.Defination;
using ABM6_Quote;
using Microsoft.Office.Interop;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Net.Mail;
using System.Data.SqlTypes;
using ABM6_Item.Defination;
using IxveRix.Defination;
using IxveRix;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ABM6_Account.Defination;


using SyncModels;
using MySql.Data.MySqlClient;



namespace ABM_6.Forms.GVoucher
{
    public partial class frmGIncomeVoucherNew : Form
    {

        /// <summary>
        /// Builds the string "Id,perc,percValue,RelAcId,operation" from row intRow. Column 31 gives
        /// Id, column 5 gives perc (0 when the cell is null), column 2 gives RelAcId, and column 34
        /// is split into a number and a trailing operator. For example, column 31 "7", column 5
        /// "12.5", column 34 "18%" and column 2 "1001" give "7,12.5,18,1001,%".
        /// ReversSetChargesPerc reads this same five-field layout back, so the field order must
        /// stay matched between the two. Returns null if any step throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {

            try
            {
                // Columns 31 and 2 are read with ToString and no null check, so an empty cell in
                // either throws and the method returns null through the catch.
                string Id = dataGridView1[31, intRow].Value.ToString();
                double perc;
                // A null cell yields 0, but non-numeric text in column 5 throws on conversion.
                if (dataGridView1[5, intRow].Value == null)
                {
                    perc = 0;
                }
                else
                {
                    perc = System.Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double percValue;
                string perValue;

                // A null column 34 becomes the empty string, which the length checks below turn
                // into value 0 with operation "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    perValue = "";
                    percValue = 0;
                }
                else
                {
                    perValue = dataGridView1[34, intRow].Value.ToString();
                }
                string operation;
                string RelAcId = dataGridView1[2, intRow].Value.ToString();
                operation = " ";

                percValue = 0;



                // With two or more characters, only the last one is tested as an operator. Only *,
                // x, X, % and = are recognised; anything else means the whole text is a plain
                // number, marked with "#".
                if (perValue.Length > 1)
                {
                    string opers = perValue.Substring(perValue.Length - 1, 1);
                    if (opers == "*" | opers == "x" | opers == "X" | opers == "%" | opers == "=")
                    {
                        operation = opers;
                        // The operator is stripped before parsing, so "18%" gives operator "%"
                        // with value 18, and "2.5x" gives "x" with 2.5.
                        percValue = Double.Parse(perValue.Substring(0, perValue.Length - 1));
                    }
                    else
                    {
                        // For "18" the last character '8' is not an operator, so the whole text
                        // parses to 18 with operation "#".
                        operation = "#";
                        percValue = Double.Parse(perValue.ToString());
                    }
                }
                else if (perValue.Length == 1)
                {
                    // A single character must be a digit. A lone operator such as "%" fails
                    // Double.Parse and ends in the catch.
                    percValue = Double.Parse(perValue);
                    operation = "#";
                }
                else
                {
                    // Empty text gives value 0 with "#", so the packed string still has all five
                    // fields.
                    percValue = 0;
                    operation = "#";
                }
                // Doubles are concatenated in their default string form, so a cell holding 12.50
                // appears as 12.5 in the result.
                string setValue = Id + "," + perc + "," + percValue + "," + RelAcId + "," + operation;

                return setValue;
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and logged, and null is returned, so callers
                // never receive a partial string.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Copies a loaded ObjInvoice into the summary block of the grid. Rows are addressed as
        /// Rows.Count minus an offset, so the block is always the last 33 rows however many item
        /// rows sit above it. The grid must already hold at least 33 rows, or the first negative
        /// index throws. For charge and tax rows, column 4 gets an account id, column 3 a
        /// description and column 55 an amount, and the packed Perc string goes through
        /// ReversSetChargesPerc. Rows Count-33, -27, -21, -15, -9 and -3 hold TotalAmt01 to
        /// TotalAmt06 in column 55.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Column 0 of the round-off row (Count-2) is unticked only when RndFlag is exactly
                // "F". Any other value, including lower-case "f", ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, (dataGridView1.Rows.Count) - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, (dataGridView1.Rows.Count) - 2].Value = true;
                }

                // Count-33 is the first row of the block, and only its column 55 is filled.
                dataGridView1[55, (dataGridView1.Rows.Count) - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Charges 01 to 05 occupy rows Count-32 to Count-28, one per row, each with the
                // same four steps.
                dataGridView1[4, (dataGridView1.Rows.Count) - 32].Value = ObjInvoice.Charges01AccId__IM_Charges01AccId.ToString();
                // If a string property is null, ToString throws here and jumps to the catch. Every
                // later row of the block is left untouched, while rows already written keep their
                // new values.
                dataGridView1[3, (dataGridView1.Rows.Count) - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors. A malformed Perc string therefore
                // shows a message and leaves this row's columns 31, 5, 34 and 2 as they were, but
                // the remaining assignments below still run.
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 31].Value = ObjInvoice.Charges02AccId__IM_Charges02AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 30].Value = ObjInvoice.Charges03AccId__IM_Charges03AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 29].Value = ObjInvoice.Charges04AccId__IM_Charges04AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 28].Value = ObjInvoice.Charges05AccId__IM_Charges05AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                dataGridView1[55, (dataGridView1.Rows.Count) - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Tax01 to Tax05 fill rows Count-26 to Count-22 in the same column pattern as the
                // charges.
                dataGridView1[4, (dataGridView1.Rows.Count) - 26].Value = ObjInvoice.Tax01AccId__IM_Tax01AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 25].Value = ObjInvoice.Tax02AccId__IM_Tax02AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 24].Value = ObjInvoice.Tax03AccId__IM_Tax03AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 23].Value = ObjInvoice.Tax04AccId__IM_Tax04AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 22].Value = ObjInvoice.Tax05AccId__IM_Tax05AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // TotalAmt03 at Count-21 separates Tax01–05 from Charges06–10, which sit at
                // Count-20 to Count-16.
                dataGridView1[55, (dataGridView1.Rows.Count) - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 20].Value = ObjInvoice.Charges06AccId__IM_Charges06AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 19].Value = ObjInvoice.Charges07AccId__IM_Charges07AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 18].Value = ObjInvoice.Charges08AccId__IM_Charges08AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 17].Value = ObjInvoice.Charges09AccId__IM_Charges09AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 16].Value = ObjInvoice.Charges10AccId__IM_Charges10AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // TotalAmt04 at Count-15 precedes Tax06–10 at Count-14 to Count-10.
                dataGridView1[55, (dataGridView1.Rows.Count) - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 14].Value = ObjInvoice.Tax06AccId__IM_Tax06AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 13].Value = ObjInvoice.Tax07AccId__IM_Tax07AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 12].Value = ObjInvoice.Tax08AccId__IM_Tax08AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 11].Value = ObjInvoice.Tax09AccId__IM_Tax09AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 10].Value = ObjInvoice.Tax10AccId__IM_Tax10AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // TotalAmt05 at Count-9 precedes Charges11–15 at Count-8 to Count-4.
                dataGridView1[55, (dataGridView1.Rows.Count) - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 8].Value = ObjInvoice.Charges11AccId__IM_Charges11AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 7].Value = ObjInvoice.Charges12AccId__IM_Charges12AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 6].Value = ObjInvoice.Charges13AccId__IM_Charges13AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 5].Value = ObjInvoice.Charges14AccId__IM_Charges14AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[4, (dataGridView1.Rows.Count) - 4].Value = ObjInvoice.Charges15AccId__IM_Charges15AccId.ToString();
                dataGridView1[3, (dataGridView1.Rows.Count) - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count) - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, (dataGridView1.Rows.Count) - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // TotalAmt06 at Count-3 is the last subtotal before the round-off and bill rows.
                dataGridView1[55, (dataGridView1.Rows.Count) - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                //Round
                dataGridView1[4, (dataGridView1.Rows.Count) - 2].Value = ObjInvoice.RndOffAccId__IM_RndOffAccId.ToString();
                // Unlike the charge and tax rows, the round-off row gets an account id and an
                // amount but no description and no Perc string.
                dataGridView1[55, (dataGridView1.Rows.Count) - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                // The bill amount goes into the very last row, Count-1.
                dataGridView1[55, (dataGridView1.Rows.Count) - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unpacks strPerc, in the layout SetChargesPerc produces, into row intRow. Field 1 goes to
        /// column 31, field 2 goes as a double to column 5, fields 3 and 5 are joined into column
        /// 34, and field 4 goes to column 2. Each step takes the text before the first comma and
        /// keeps everything after it. For example, "7,12.5,18,1001,%" sets "7", "12.5", "18%" and
        /// "1001"; with "#" as the last field, column 34 gets just "18".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {

            try
            {
                string strArr = "";
                strArr = strPerc;
                // If strPerc has fewer than five fields, IndexOf returns -1 and Substring(0, -1)
                // throws; a null strPerc also throws here. All cell writes come after the parsing,
                // so such a failure leaves the row as it was.
                string strName = strArr.Substring(0, strArr.IndexOf(','));
                // The start is IndexOf(',') + 1 and the length is Length minus the field length
                // minus 1. Since the field ends at that comma, this is exactly the remainder after
                // it.
                strArr = strArr.Substring((strArr.IndexOf(',') + 1), ((strArr.Length) - strName.Length) - 1);


                string Perc_S = strArr.Substring(0, strArr.IndexOf(','));
                strArr = strArr.Substring((strArr.IndexOf(',') + 1), ((strArr.Length) - Perc_S.Length) - 1);
                // Perc must be numeric, or this throws before any cell is written. It is written
                // back through Perc.ToString(), so "12.50" becomes "12.5".
                double Perc = System.Convert.ToDouble(Perc_S);
                string perSign = strArr.Substring(0, strArr.IndexOf(','));
                strArr = strArr.Substring((strArr.IndexOf(',') + 1), ((strArr.Length) - perSign.Length) - 1);
                string RelAcId = strArr.Substring(0, strArr.IndexOf(','));
                strArr = strArr.Substring((strArr.IndexOf(',') + 1), ((strArr.Length) - RelAcId.Length) - 1);

                string opr;
                // After four splits the rest is taken whole, so any commas beyond the fifth field
                // end up inside opr, and the "#" test below then fails.
                opr = strArr;
                dataGridView1[31, intRow].Value = strName;
                dataGridView1[5, intRow].Value = Perc.ToString();
                dataGridView1[34, intRow].Value = perSign;
                dataGridView1[2, intRow].Value = RelAcId;
                // "#" marks a plain value with no operator, so only the number is shown. Otherwise
                // the operator is appended back, undoing the split made in SetChargesPerc, for
                // example "18" plus "%" gives "18%".
                if (opr == "#")
                {
                    dataGridView1[34, intRow].Value = perSign;
                }
                else
                {
                    dataGridView1[34, intRow].Value = perSign + opr;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places alstHSNCode at gbWork's location plus 250 on X and 150 on Y, sizes it 420 by 350,
        /// and hands it Program.MyCmp2.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Sets the three GST percentage boxes from the HSN slab rows of the selected code. When
        /// txtGStateCode is blank or equals Program.oGlobal.StateCode, CGST and SGST are filled;
        /// otherwise only IGST is filled. Slab rows are scanned in table order, and the first whose
        /// start–end range contains the rate, or whose end rate is 0, wins.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // All three boxes start at "0", so the unused pair stays 0, and a code with no
                // matching slab leaves 0 everywhere.
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                // A SelId of 0 or below skips the lookup, and the boxes keep the zeros just set.
                if (alstHSNCode.SelId > 0)
                {
                    bool IGSTFlag = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        IGSTFlag = false;
                    }

                    DataTable dtb = new DataTable();
                    // Fills dtb by reference with the slab rows for the selected id.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtb, alstHSNCode.SelId);

                    for (int i = 0; i < dtb.Rows.Count; i++)
                    {
                        double fStartrat = 0, fEndrat = 0, rate = 0;

                        // An empty rate is treated as 0. Non-numeric text throws into the catch
                        // below, which reports it, and all three rates stay at 0.
                        if (txtRate.Text != "")
                        {
                            rate = Convert.ToDouble(txtRate.Text.ToString());
                        }

                        // Start and end rates are parsed from text, so a blank cell throws and the
                        // catch reports it. All three boxes are then still at 0, because every
                        // write below is followed by break.
                        fStartrat = double.Parse(dtb.Rows[i]["HT_StartRate"].ToString());
                        fEndrat = double.Parse(dtb.Rows[i]["HT_EndRate"].ToString());
                        // Both bounds are inclusive. With slabs 0–1000 and 1000–0 in that order, a
                        // rate of 1000 matches the first slab. A rate of 1500 fails the first
                        // range, and the second slab is then taken through its end rate of 0.
                        if (fStartrat <= rate && fEndrat >= rate)
                        {
                            if (IGSTFlag == false)
                            {
                                txtcgstper.Text = dtb.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtb.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtb.Rows[i]["HT_IGST"].ToString();
                            }

                            // Break keeps the first match, so later slabs are never consulted.
                            break;
                        }
                        else if (fEndrat == 0)
                        {
                            // An end rate of 0 is treated as open-ended without checking the start
                            // rate. Such a row placed before a narrower slab wins even when the
                            // rate lies in that slab.
                            if (IGSTFlag == false)
                            {
                                txtcgstper.Text = dtb.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtb.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtb.Rows[i]["HT_IGST"].ToString();
                            }

                            break;
                        }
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
        /// Reloads the invoice types whenever the tax type changes.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// Rebuilds the voucher type list whenever the invoice type changes.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_cmbVchType();
        }

        /// <summary>
        /// The switch has only a default case, so every invoice type gives the single item
        /// "INCOME", already selected.
        /// </summary>
        public void Fill_cmbVchType()
        {
            cmbVoucherType.Items.Clear();

            switch (cmbInvType.Text)
            {
                default:
                    cmbVoucherType.Items.Add("INCOME");

                    cmbVoucherType.Text = "INCOME";

                    break;
            }

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        /// <summary>
        /// Loads tax types by passing 10 to ReadAllTaxType_DataTable and binds them, with the id in
        /// Z_Id and the label in z_taxtype, then selects id 10. Exceptions are swallowed, so a
        /// failed read leaves the combo as it was, with no message.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTax = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();
                ObjTax.ReadAllTaxType_DataTable(ref dt, 10);
                if (dt.Rows.Count > 0)
                {
                    // DisplayMember and ValueMember are set before DataSource so the binding uses
                    // them from the start. SelectedValue is set last because it can only match
                    // against bound data.
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Reads the invoice types for the tax type id held in cmbtaxtype's SelectedValue, binds
        /// them with Z_InvType shown and Z_ID as the value, and selects id 2. An empty result keeps
        /// cmbInvType's previous list.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                int intinvtype;
                // While cmbtaxtype is unbound, SelectedValue is null and ToString throws. The
                // empty catch hides this, and cmbInvType keeps its old list.
                intinvtype = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType ObjInvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                ObjInvoiceType.Read_InvoiceType_DataTable(intinvtype, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Binds cmbSales to the accounts in the groups grpdirectInc and grpIndirectInc, passed as
        /// one comma-joined list, showing AM_AccName with AM_AccId as the value. As with the other
        /// fillers, an empty result keeps the old list and errors are swallowed.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dt = new DataTable();
                string GroupList = Program.oGlobal.grpdirectInc + "," + Program.oGlobal.grpIndirectInc;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(GroupList, 0, 0, "0", "", "", ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Recomputes GST through GST_Fuction on every change to txtRate's text.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Runs GST_Fuction and then GST_Fuction_Grid whenever cmbRegisterd changes.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }


        /// <summary>
        /// An empty or non-numeric txtInvNo gives 0, because TryParse sets its out value to 0 on
        /// failure, so "12a" passes 0.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            long Invno = 0;
            if (txtInvNo.Text.Length > 0)
            {
                long.TryParse(txtInvNo.Text, out Invno);
            }
            // The result of GetInvoiceNumber for that number, the key "IncomeGInvoiceNew" and the
            // selected date replaces txtInvoiceNo's text.
            txtInvoiceNo.Text = ObjInvoiceDL.GetInvoiceNumber(Invno, "IncomeGInvoiceNew", dtpDate.Value);
        }


    }
}
