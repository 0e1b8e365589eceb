/*
 * Holds the charges logic of a sales return form, working on the grid `dataGridView1`, the invoice
 * object `ObjInvoice` and the shared `LogMessage` string. `SetChargesPerc` reads one grid row and
 * packs its values into a comma-separated string: column 31 text, column 5 amount, a rate parsed
 * from column 34, column 2 text, and a one-character marker. `SetAddLess` walks fifteen charge
 * slots and ten tax slots on `ObjInvoice` and sorts each non-zero amount into `AddAmt` or
 * `LessAmt` by the first character of that slot's Perc string. It then folds in the round-off and
 * rounds both totals to two decimals. It only adds to the existing totals and never resets them,
 * so calling it twice without zeroing them first counts every slot twice. `btnCancel_Click` may
 * ask for confirmation, then sets `Program.FormTypeFlag` and closes the form.
 */
#region Including system name spaces...
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using MySql.Data.MySqlClient;
#endregion Including system name spaces...

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZENVATECNew : Form
    {
        /// <summary>
        /// Returns "col31,col5,rate,col2,marker" for the given row, or null once an error has been
        /// shown and logged. For example, "1000" in column 31, 950 in column 5, "12.5%" in column
        /// 34 and "P" in column 2 give "1000,950,12.5,P,%".
        /// </summary>
        private string SetChargesPerc(Int32 intRow)
        {
            try
            {
                // Column 31 is not null-checked, so a null cell throws here and the catch makes
                // the method return null.
                string strOrderAmt = dataGridView1[31, intRow].Value.ToString();
                // An empty (null) amount cell counts as 0, but text that is not a number throws a
                // FormatException into the catch.
                double dOrderAmt = (dataGridView1[5, intRow].Value == null ? 0 : Convert.ToDouble(dataGridView1[5, intRow].Value.ToString()));
                double dPerc;
                string strPerc;
                // A null rate cell is treated as an empty string, which ends up as rate 0 with
                // marker "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strPerc = "";
                    dPerc = 0;
                }
                else
                {
                    strPerc = dataGridView1[34, intRow].Value.ToString();
                }
              // Column 2 is also read without a null check, so a null type cell sends the method
              // to the catch.
              string  strPercType = dataGridView1[2, intRow].Value.ToString();
                string strPer = " ";
                dPerc = 0;
                // With two or more characters, the last one may be a marker. The rate is then
                // parsed from the characters before it.
                if (strPerc.Length > 1)
                {
                    string strCharPer = strPerc.Substring((strPerc.Length - 1), 1);
                    // The five accepted markers are *, x, X, % and =. For example, "2x" gives
                    // marker "x" with rate 2, and "10=" gives marker "=" with rate 10.
                    if (strCharPer == "*" | strCharPer == "x" | strCharPer == "X" | strCharPer == "%" | strCharPer == "=")
                    {
                        strPer = strCharPer;
                        // `double.Parse` follows the current culture, and any leftover text that
                        // is not a number, such as "ab%", throws and the method returns null.
                        dPerc = double.Parse(strPerc.Substring(0, (strPerc.Length - 1)));
                    }
                    else
                    {
                        // When the last character is no marker, "#" stands for a plain value and
                        // the whole text is parsed. For example, "1.5" gives rate 1.5.
                        strPer = "#";
                        dPerc = double.Parse(strPerc.ToString());
                    }
                }
                else if (strPerc.Length == 1)
                {
                    // A single character must itself be a number: "5" gives rate 5, while a lone
                    // "%" fails to parse and goes to the catch.
                    dPerc = double.Parse(strPerc);
                    strPer = "#";
                }
                else
                {
                    dPerc = 0;
                    strPer = "#";
                }
                // The doubles are turned into text by plain concatenation, which uses the current
                // culture's number format. The five fields keep a fixed order, so whoever splits
                // this string reads them by position.
                string strChargesPerc = strOrderAmt + "," + dOrderAmt + "," + dPerc + "," + strPercType + "," + strPer;
                 return strChargesPerc;
            }
             catch (Exception ex)
             {

                 // The message carries the form name, the method name found through reflection,
                 // the exception text and its source. It is shown to the user and written to the
                 // exception log before null is returned.
                 LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                 return null;
             }
        }
        /// <summary>
        /// For each slot, a non-zero amount goes to `AddAmt` when its Perc string starts with "+",
        /// and to `LessAmt` otherwise. Slots with a zero amount are skipped. The method has no
        /// try/catch, so any exception reaches the caller with the totals partly updated.
        /// </summary>
        private void SetAddLess()
        {
            // The start value "+" is never used to decide a slot, because each slot assigns
            // `strFlag` before testing it.
            string strFlag = "+";
            // A zero amount skips the slot entirely, so its Perc string is never read and may be
            // empty or null.
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)//if1
            {
                // For a non-zero amount the Perc string must hold at least one character. An empty
                // string makes `Substring(0, 1)` throw `ArgumentOutOfRangeException`, and a null
                // string throws `NullReferenceException`.
                strFlag = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                {
                    // For example, `Charges01Amt` 120 with Perc "+10%" raises `AddAmt` by 120.
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
                else
                {
                    // Every first character other than "+" lands here, whether "-", a digit or a
                    // letter. For example, amount 50 with Perc "-5%" raises `LessAmt` by 50, and
                    // amount -50 with the same Perc lowers it by 50.
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }
            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)//if2
            {
                strFlag = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
            }
            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)//if3
            {
                strFlag = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
            }
            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)//if4
            {

                strFlag = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
            }
            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)//if5
            {

                strFlag = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }
            // The tax slots follow the same rule as the charge slots. Every slot only adds to one
            // of the two totals, so the slot order changes the results only through floating-point
            // rounding.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)//if6
            {

                strFlag = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
            }
            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)//if7
            {

                strFlag = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
            }
            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)//if8
            {

                strFlag = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
            }
            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)//if9
            {

                strFlag = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
            }
            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)//if10
            {

                strFlag = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }
            // Charges 06 to 10 come after taxes 01 to 05. The later blocks keep the same pattern:
            // charges 11 to 15 follow taxes 06 to 10.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)//if11
            {

                strFlag = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
            }
            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)//if12
            {

                strFlag = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
            }
            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)//if13
            {

                strFlag = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
            }
            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)//if14
            {

                strFlag = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
            }
            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)//if15
            {

                strFlag = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }
            // Taxes 06 to 10 are handled exactly like taxes 01 to 05.
            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)//if16
            {

                strFlag = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
            }
            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)//if17
            {

                strFlag = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
            }
            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)//if18
            {

                strFlag = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
            }
            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)//if19
            {

                strFlag = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
            }
            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)//if20
            {

                strFlag = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
            }
            // Charges 11 to 15 are the last group of slots before the round-off.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)//if21
            {

                strFlag = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
                else
                {
                    // As in every other slot, the amount joins the less total with its sign
                    // unchanged.
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
            }
            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)//if22
            {

                strFlag = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
            }
            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)//if23
            {

                strFlag = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
            }
            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)//if24
            {

                strFlag = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
            }
            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)//if25
            {

                strFlag = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);

                if (strFlag == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
            }
            // A negative round-off is added to `LessAmt` as a positive amount: -0.40 raises
            // `LessAmt` by 0.40. A round-off of 0.30 raises `AddAmt` by 0.30, and zero takes the
            // else branch, adding nothing.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;
            }
            
            // `Math.Round` with two digits uses its default midpoint rule, rounding to even. So
            // 0.125 becomes 0.12, not 0.13.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }
       
        /// <summary>
        /// Closes the invoice form, asking the user first when the company INI file says to.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                #region Check For Unsaved Data
                // The default "T" means a missing key still asks the question. Only the exact
                // value "T" asks, so "t" or "Y" closes without asking.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    // Answering No leaves the form open and `Program.FormTypeFlag` unchanged.
                    if (result == DialogResult.No) return;
                }
                #endregion
                // The flag is set only on the path where the form really closes, just before
                // `Close` runs.
                Program.FormTypeFlag = "A";
                this.Close();
            }
            catch (Exception ex)
            {
                // On error the message is shown and logged in the same format as in
                // `SetChargesPerc`, and the form stays open.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }

}
