/*
 * Static helpers for Windows Forms grids and text input, kept on AmiGridView. One routine totals
 * the detail rows of an amount grid into its last row and writes what is left of row 1's amounts
 * into row 2. Another spells an amount in words with Indian grouping (Thousand, Lakh, Crore) and a
 * currency label, while KeyPress handlers accept or reject each typed character through
 * KeyPressEventArgs.Handled. Two search routines narrow a grid: one hides rows whose visible cells
 * do not start with the text, the other binds the grid to a filtered DataView of a DataTable. A
 * tree grid's columns are built from INI entries read through INIAccess, and a paint handler draws
 * row numbers; several routines catch every exception silently, keeping whatever they had already
 * written.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using Microsoft.VisualBasic;

namespace Weldano
{
    public partial class AmiGridView
    {
        /// <summary>
        /// Balances receipt amounts against per-row payments. Row 1, columns 16 to 25, holds the
        /// receipt amounts, and rows 3 up to the row before the last are detail rows. The last row
        /// receives column totals, and row 2 receives receipt minus total for each of columns 16 to
        /// 25. Example: row 1 column 16 is 1000 and two detail rows hold 300 and 200, so the last
        /// row gets 500 and row 2 gets 500 in column 16. A grid too small for these rows throws,
        /// and the catch ends the call with earlier writes kept.
        /// </summary>
        public static void RcptPymtGridCalculateAgency_WELNEFEN1(ref DataGridView dg)
        {
            try
            {
                int I = 0;

                // The Rcpt values come from row 1 in columns 16 to 25, except RcptMiscAmt and
                // RcptDupRefundAmt, which, like the Pymt values, are running totals of the detail
                // rows.
                double RcptAmt = 0;
                double RcptCSTAmt = 0;
                double RcptWaterCessAmt = 0;
                double RcptCESSAmt = 0;
                double RcptMSSTaxAmt = 0;
                double RcptHCESSTaxAmt = 0;
                double RcptChequeCharge = 0;
                double RcptADECTax = 0;
                double RcptKKCTax = 0;
                double RcptSBCTax = 0;
                double RcptServiceTaxAmt = 0;
                double RcptMiscAmt = 0;
                double RcptDupRefundAmt = 0;

                double PymtAmt = 0;
                double PymtCSTAmt = 0;
                double PymtCESSAmt = 0;
                double PymtWaterCessAmt = 0;
                double PymtMSSTaxAmt = 0;
                double PymtHCESSTaxAmt = 0;
                double PymtChequeCharge = 0;
                double PymtADECTax = 0;
                double PymtKKCTax = 0;
                double PymtSBCTax = 0;
                double PymtServiceTaxAmt = 0;
                double PymtMiscAmt = 0;
                double PymtDupRefundAmt = 0;

                // RcptColumnSPos receives the current row index and RcptRowSPos the current column
                // index; together they locate the cell the user is on, which is zeroed when an
                // amount is exceeded.
                int RcptRowSPos = 0;
                int RcptColumnSPos = 0;

                // Per-row values parsed from detail cells: A from column 11, C from column 12, B
                // and D from column 13, H, I1 and J to Q from columns 16 to 25 in order, R the
                // figure written to column 27; T totals the pending amounts across rows.
                double A = 0; double B = 0; double C = 0; double D = 0; double E = 0; double F = 0; double G = 0; double H = 0; double I1 = 0;
                double J = 0; double K = 0; double L = 0; double M = 0; double N = 0; double O = 0; double P = 0; double Q = 0; double R = 0;
                double S = 0;
                double T = 0;
                double U = 0;
                double V = 0;
                string OthersOperator = "+";
                string InterestOperator = "+";

                double RcptPendingAmt = 0;

                // Double.TryParse yields 0 when a cell's text is not a number, and a null cell
                // keeps the initial 0, so blank or bad receipt cells count as zero.
                if (dg[16, 1].Value != null) Double.TryParse(dg[16, 1].Value.ToString(), out RcptAmt);
                if (dg[17, 1].Value != null) Double.TryParse(dg[17, 1].Value.ToString(), out RcptCSTAmt);
                if (dg[18, 1].Value != null) Double.TryParse(dg[18, 1].Value.ToString(), out RcptCESSAmt);
                if (dg[19, 1].Value != null) Double.TryParse(dg[19, 1].Value.ToString(), out RcptWaterCessAmt);
                if (dg[20, 1].Value != null) Double.TryParse(dg[20, 1].Value.ToString(), out RcptMSSTaxAmt);
                if (dg[21, 1].Value != null) Double.TryParse(dg[21, 1].Value.ToString(), out RcptHCESSTaxAmt);
                if (dg[22, 1].Value != null) Double.TryParse(dg[22, 1].Value.ToString(), out RcptChequeCharge);
                if (dg[23, 1].Value != null) Double.TryParse(dg[23, 1].Value.ToString(), out RcptADECTax);
                if (dg[24, 1].Value != null) Double.TryParse(dg[24, 1].Value.ToString(), out RcptKKCTax);
                if (dg[25, 1].Value != null) Double.TryParse(dg[25, 1].Value.ToString(), out RcptSBCTax);

                // Section PaymentAgencyNew of the company INI can set InterestOperator or
                // OthersOperator to "-" so that columns 23 or 24 are subtracted from each row's
                // pending amount; any other value, including the "+" default, adds them.
                OthersOperator = ClassLibrary1.INIAccess.INIRead(AmiGridView.CmpIniPath, "PaymentAgencyNew", "OthersOperator", "+");
                InterestOperator = ClassLibrary1.INIAccess.INIRead(AmiGridView.CmpIniPath, "PaymentAgencyNew", "InterestOperator", "+");

                // Only rows 3 to Rows.Count - 2 are summed, since row 1 is the receipt row, row 2
                // the balance row and the last row the totals row; with four or fewer rows nothing
                // is summed and row 2 gets row 1's values.
                for (I = 3; I < (dg.Rows.Count - 1); I++)
                {
                    // Every per-row value is reset so that a null cell in this row cannot carry
                    // over the previous row's figure.
                    H = 0; I1 = 0; J = 0; K = 0; L = 0; M = 0; N = 0; O = 0; P = 0; Q = 0; R = 0;
                    C = 0; D = 0; E = 0; F = 0; G = 0;
                    A = 0; B = 0;
                    if (dg[11, I].Value != null)
                    {
                        Double.TryParse(dg[11, I].Value.ToString(), out A);
                    }

                    if (dg[12, I].Value != null)
                    {
                        Double.TryParse(dg[12, I].Value.ToString(), out C);
                    }

                    if (dg[13, I].Value != null)
                    {
                        Double.TryParse(dg[13, I].Value.ToString(), out D);
                    }

                    S = 0;

                    if (dg[16, I].Value != null)
                    {
                        Double.TryParse(dg[16, I].Value.ToString(), out H);
                        S += H;
                    }

                    if (dg[17, I].Value != null)
                    {
                        Double.TryParse(dg[17, I].Value.ToString(), out I1);
                        S += I1;
                    }

                    // When this row's column 16 alone exceeds the receipt amount in row 1, the
                    // cell the user is on is set to 0 and column 16 is read again, so if that cell
                    // was this row's column 16, H drops to 0 before entering the pending amount.
                    // Example: receipt 1000, typed 1200 in the current cell, so the cell is
                    // cleared and H becomes 0.
                    if ((RcptAmt - H) < 0 && dg.CurrentRow != null)
                    {
                        RcptColumnSPos = dg.CurrentRow.Index;
                        RcptRowSPos = dg.CurrentCell.ColumnIndex;
                        dg[RcptRowSPos, RcptColumnSPos].Value = 0;

                        Double.TryParse(dg[16, I].Value.ToString(), out H);
                        S = I1 + H;
                    }

                    // The same check for column 17 against the receipt's column 17 figure,
                    // re-reading I1 after the current cell is cleared.
                    if ((RcptCSTAmt - I1) < 0 && dg.CurrentRow != null)
                    {
                        RcptColumnSPos = dg.CurrentRow.Index;
                        RcptRowSPos = dg.CurrentCell.ColumnIndex;
                        dg[RcptRowSPos, RcptColumnSPos].Value = 0;

                        Double.TryParse(dg[17, I].Value.ToString(), out I1);
                        S = I1 + H;
                    }

                    if (dg[18, I].Value != null)
                    {
                        Double.TryParse(dg[18, I].Value.ToString(), out J);
                    }

                    if (dg[19, I].Value != null)
                    {
                        Double.TryParse(dg[19, I].Value.ToString(), out K);
                    }

                    if (dg[20, I].Value != null)
                    {
                        Double.TryParse(dg[20, I].Value.ToString(), out L);
                    }

                    if (dg[21, I].Value != null)
                    {
                        Double.TryParse(dg[21, I].Value.ToString(), out M);
                    }

                    if (dg[22, I].Value != null)
                    {
                        Double.TryParse(dg[22, I].Value.ToString(), out N);
                    }

                    if (dg[23, I].Value != null)
                    {
                        Double.TryParse(dg[23, I].Value.ToString(), out O);
                    }

                    if (dg[24, I].Value != null)
                    {
                        Double.TryParse(dg[24, I].Value.ToString(), out P);
                    }

                    if (dg[25, I].Value != null)
                    {
                        Double.TryParse(dg[25, I].Value.ToString(), out Q);
                    }

                    if (dg[11, I].Value != null)
                    {
                        Double.TryParse(dg[11, I].Value.ToString(), out A);
                    }

                    if (dg[13, I].Value != null)
                    {
                        Double.TryParse(dg[13, I].Value.ToString(), out B);
                    }

                    // The pending amount is the sum of columns 16 to 25, with columns 23 and 24
                    // added or subtracted as the INI operators say. Example: columns 16 to 22
                    // summing 500, column 23 = 20 with InterestOperator "-", column 24 = 10 and
                    // column 25 = 5 give 500 - 20 + 10 + 5 = 495.
                    RcptPendingAmt = 0;

                    RcptPendingAmt = H;
                    RcptPendingAmt += I1;
                    RcptPendingAmt += J;
                    RcptPendingAmt += K;
                    RcptPendingAmt += L;
                    RcptPendingAmt += M;
                    RcptPendingAmt += N;
                    if (InterestOperator == "-")
                    {
                        RcptPendingAmt -= O;
                    }
                    else
                    {
                        RcptPendingAmt += O;
                    }

                    if (OthersOperator == "-")
                    {
                        RcptPendingAmt -= P;
                    }
                    else
                    {
                        RcptPendingAmt += P;
                    }

                    RcptPendingAmt += Q;

                    // With no current row, no user column is cleared below.
                    if (dg.CurrentRow == null)
                    {
                        RcptColumnSPos = 0;
                        RcptRowSPos = 0;
                    }
                    else
                    {
                        RcptColumnSPos = dg.CurrentRow.Index;
                        RcptRowSPos = dg.CurrentCell.ColumnIndex;
                    }

                    if (dg[13, I].Value != null)
                    {
                        if (RcptPendingAmt > System.Convert.ToDouble(dg[13, I].Value.ToString()))
                        {
                            dg[26, I].Value = 0;
                            if (dg.CurrentRow != null) dg[RcptRowSPos, I].Value = 0;
                        }
                        else
                        {
                            dg[26, I].Value = RcptPendingAmt;
                        }
                    }

                    // Column 27 gets column 13 minus the pending amount even when the cap was
                    // exceeded or column 13 is null (B stays 0). Example: 400 - 495 = -95; with
                    // column 13 empty it is -495.
                    R = (B - RcptPendingAmt);
                    dg[27, I].Value = R;

                    // Running totals for the totals row and row 2; columns 11 to 13 are only
                    // totalled, never compared with row 1.
                    PymtAmt += H;
                    PymtCSTAmt += I1;
                    PymtCESSAmt += J;
                    PymtWaterCessAmt += K;
                    PymtMSSTaxAmt += L;
                    PymtHCESSTaxAmt += M;
                    PymtChequeCharge += N;
                    PymtADECTax += O;
                    PymtKKCTax += P;
                    PymtSBCTax += Q;
                    RcptMiscAmt += A;
                    RcptDupRefundAmt += D;
                    PymtDupRefundAmt += C;
                    T += RcptPendingAmt;
                }

                if (dg.CurrentRow == null)
                {
                    RcptColumnSPos = 0;
                    RcptRowSPos = 0;
                }
                else
                {
                    RcptColumnSPos = dg.CurrentRow.Index;
                    RcptRowSPos = dg.CurrentCell.ColumnIndex;
                }

                // The last row is overwritten with these totals, so any input there is lost; its
                // columns 14, 15 and 27 are left untouched.
                dg[11, (dg.Rows.Count - 1)].Value = RcptMiscAmt;
                dg[12, (dg.Rows.Count - 1)].Value = PymtDupRefundAmt;
                dg[13, (dg.Rows.Count - 1)].Value = RcptDupRefundAmt;
                dg[16, (dg.Rows.Count - 1)].Value = PymtAmt;
                dg[17, (dg.Rows.Count - 1)].Value = PymtCSTAmt;
                dg[18, (dg.Rows.Count - 1)].Value = PymtCESSAmt;
                dg[19, (dg.Rows.Count - 1)].Value = PymtWaterCessAmt;
                dg[20, (dg.Rows.Count - 1)].Value = PymtMSSTaxAmt;
                dg[21, (dg.Rows.Count - 1)].Value = PymtHCESSTaxAmt;
                dg[22, (dg.Rows.Count - 1)].Value = PymtChequeCharge;
                dg[23, (dg.Rows.Count - 1)].Value = PymtADECTax;
                dg[24, (dg.Rows.Count - 1)].Value = PymtKKCTax;
                dg[25, (dg.Rows.Count - 1)].Value = PymtSBCTax;
                dg[26, (dg.Rows.Count - 1)].Value = T;


                // If the column 16 payments exceed the receipt, the user's current cell is cleared
                // and row 2 column 16 keeps its previous value; otherwise it shows the remaining
                // receipt. Example: receipt 1000 against payments 1200 zeroes the current cell and
                // leaves row 2 as it was.
                if ((RcptAmt - PymtAmt) < 0)
                {
                    if (dg.CurrentRow != null)
                    {
                        RcptColumnSPos = dg.CurrentRow.Index;
                        RcptRowSPos = dg.CurrentCell.ColumnIndex;
                        dg[RcptRowSPos, RcptColumnSPos].Value = 0;
                    }
                }
                else
                {
                    dg[16, 2].Value = (RcptAmt - PymtAmt);
                }

                // The other receipt columns are written unconditionally and can go negative.
                // Example: receipt column 17 = 100 and payments of 150 give -50 in row 2.
                dg[17, 2].Value = (RcptCSTAmt - PymtCSTAmt);
                dg[18, 2].Value = (RcptCESSAmt - PymtCESSAmt);
                dg[19, 2].Value = (RcptWaterCessAmt - PymtWaterCessAmt);
                dg[20, 2].Value = (RcptMSSTaxAmt - PymtMSSTaxAmt);
                dg[21, 2].Value = (RcptHCESSTaxAmt - PymtHCESSTaxAmt);
                dg[22, 2].Value = (RcptChequeCharge - PymtChequeCharge);
                dg[23, 2].Value = (RcptADECTax - PymtADECTax);
                dg[24, 2].Value = (RcptKKCTax - PymtKKCTax);
                dg[25, 2].Value = (RcptSBCTax - PymtSBCTax);

            }
            catch (Exception)
            {

            }
        }

        #region Functions

        /// <summary>
        /// Rounds the amount to two places away from zero, splits its string form at the '.', and
        /// spells the whole and fractional parts separately with ConvertToWords, putting " Paisa "
        /// after the fraction. Example: 1234.5 with "RS" gives " Rupees One Thousand Two Hundred
        /// Thirty Four and  Fifty Paisa ". Any exception, such as a whole part too large for int,
        /// returns an empty string.
        /// </summary>
        public static string CurrencyToWord(double Amount, string CurrencyType)
        {
            try
            {
                string CurrencyWord = "";
                int IntegerPart = 0;

                string Value = Math.Round(Amount, 2, MidpointRounding.AwayFromZero).ToString();
                string FistPart = "";
                string SecondPart = "";

                if (Value.Contains("."))
                {
                    FistPart = Value.Substring(0, Value.IndexOf("."));
                    SecondPart = Value.Substring(Value.IndexOf(".") + 1, Value.Length - FistPart.Length - 1);
                    // A single fractional digit means tenths, so "5" is padded to "50" rather than
                    // read as 5.
                    SecondPart = SecondPart.PadRight(2, '0');
                    IntegerPart = int.Parse(FistPart.ToString());
                    string A = ConvertToWords(IntegerPart);
                    IntegerPart = int.Parse(SecondPart.ToString());
                    string B = ConvertToWords(IntegerPart);
                    B += " Paisa ";

                    // For "DOLLER" the fraction ends in " Paisa  CENT ", both words, and a suffix
                    // is added further down.
                    if (CurrencyType == "DOLLER")
                    {
                        B += " CENT ";
                    }

                    CurrencyWord = A + " and " + B;
                }
                else
                {
                    // With no fractional part, for example 100 formatting as "100", only the whole
                    // number is spelled and no Paisa text appears: " Rupees One Hundred" for "RS".
                    IntegerPart = int.Parse(Value.ToString());
                    CurrencyWord = ConvertToWords(IntegerPart);
                }

                // "RS" and the empty string both prefix " Rupees "; "DOLLER" appends "  US
                // DOLLER"; "null" and any other type return the words with no label.
                if (CurrencyType == "RS")
                {
                    CurrencyWord = " Rupees " + CurrencyWord;
                }
                else if (CurrencyType == "")
                {
                    CurrencyWord = " Rupees " + CurrencyWord;

                }
                else if (CurrencyType == "null")
                {

                }
                else if (CurrencyType == "DOLLER")
                {
                    CurrencyWord = CurrencyWord + "  US DOLLER";
                }

                return CurrencyWord;

            }
            catch (Exception)
            {
                return "";
            }
        }

        ///<summary>
        ///  Convert the NUMBER to WORDS(eg. 100 as One Hundred)
        ///</summary>
        private static string ConvertToWords(int number)
        {
            // Zero is handled here because every group below would be skipped and the builder
            // would stay empty.
            if (number == 0)
                return "Zero";
            int[] num = new int[4];
            int first = 0;
            //Taking out the value of  
            //individual position and store it in a array  
            //convert it into the STRING 
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // Negative input gets a "Minus " prefix and is then spelled as its absolute value.
            if (number < 0)
            {
                builder.Append("Minus ");
                number = -number;
            }
            string[] words0 = { "", "One ", "Two ", "Three ", "Four ", "Five ", "Six ", "Seven ", "Eight ", "Nine " };
            string[] words1 = { "Ten ", "Eleven ", "Twelve ", "Thirteen ", "Fourteen ", "Fifteen ", "Sixteen ", "Seventeen ", "Eighteen ", "Nineteen " };
            string[] words2 = { "Twenty ", "Thirty ", "Forty ", "Fifty ", "Sixty ", "Seventy ", "Eighty ", "Ninety " };
            string[] words3 = { "Thousand ", "Lakh ", "Crore " };
            // The number is cut into groups: num[0] the last three digits, num[1] thousands and
            // num[2] lakhs as two digits each, num[3] all higher digits as crores. Example:
            // 12345678 gives num[0] = 678, num[1] = 45, num[2] = 23, num[3] = 1.
            num[0] = number % 1000; // units
            num[1] = number / 1000;
            num[2] = number / 100000;
            num[1] = num[1] - 100 * num[2]; // thousands
            num[3] = number / 10000000; // crores
            num[2] = num[2] - 100 * num[3]; // lakhs
            // Finds the highest non-zero group among crores, lakhs and thousands; if all are zero,
            // first stays 0 and only the units group is spelled.
            for (int i = 3; i > 0; i--)
            {
                if (num[i] != 0)
                {
                    first = i;
                    break;
                }
            }
            for (int i = first; i >= 0; i--)
            {
                // A zero group is skipped with its scale word. Example: 1000005 gives "Ten Lakh
                // Five", with no Thousand.
                if (num[i] == 0)
                    continue;
                // Each group splits into hundreds, tens and units; only the crore group can exceed
                // 99, so only it can have a hundreds digit besides the units group. Example: 234
                // gives h = 2, t = 3, u = 4, spelled "Two Hundred  Thirty Four".
                int u = num[i] % 10; //UNITS 
                int t = num[i] / 10; //TENS
                int h = num[i] / 100; //HUNDREDS
                t = t - 10 * h;
                if (h > 0)
                    builder.Append(words0[h] + "Hundred ");
                if (u > 0 || t > 0)
                {
                    // A space goes before the tens and units after a hundred and in the units
                    // group, which puts double spaces after Hundred and a leading space on numbers
                    // under 100, as in 5 giving " Five".
                    if (h > 0 || i == 0)
                        builder.Append(" ");
                    // Tens digit 1 picks the teens word; 2 to 9 index words2 from Twenty, followed
                    // by the unit word, which is empty for a unit of 0.
                    if (t == 0)
                        builder.Append(words0[u]);
                    else if (t == 1)
                        builder.Append(words1[u]);
                    else
                        builder.Append(words2[t - 2] + words0[u]);
                }
                // Groups above the units get their scale word: i = 1 Thousand, 2 Lakh, 3 Crore.
                if (i != 0)
                    builder.Append(words3[i - 1]);
            }
            // TrimEnd removes only trailing spaces; leading and inner double spaces remain in the
            // result.
            return builder.ToString().TrimEnd();


        }


        /// <summary>
        /// KeyPress filter: setting Handled to true discards the typed character, false lets the
        /// control take it. This one accepts char.IsDigit characters (which includes other Unicode
        /// decimal digits), character codes 8 and 46, and the symbols * x X % - + =. Only the key
        /// is checked, not where it lands or how often it occurs in the text.
        /// </summary>
        public static void CheckKeyDigitForInvoice(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) ||
                (System.Convert.ToInt32(e.KeyChar) == 8) ||
                (System.Convert.ToInt32(e.KeyChar) == 46) ||
                (e.KeyChar == '*') ||
                (e.KeyChar == 'x') ||
                (e.KeyChar == 'X') ||
                (e.KeyChar == '%') ||
                (e.KeyChar == '-') ||
                (e.KeyChar == '+') ||
                (e.KeyChar == '='))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Accepts every character; CheckKeyChar further down behaves the same.
        /// </summary>
        public static void AllowAll(object sender, KeyPressEventArgs e)
        {
            e.Handled = false;
        }

        /// <summary>
        /// The opposite of the other filters: a fixed list of six character codes is refused, and
        /// every other key, control keys included, passes.
        /// </summary>
        public static void AllowAll_ValidateSpecialCharater(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 92 ||
                e.KeyChar == 96 ||
                e.KeyChar == 39 ||
                e.KeyChar == 34 ||
                e.KeyChar == 59 ||
                e.KeyChar == 58)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// The same accepted set as CheckKeyDigitForInvoice, with the '.' character listed as well.
        /// </summary>
        public static void CheckKeyDigitForInvoice_ValidateDot(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) ||
                (System.Convert.ToInt32(e.KeyChar) == 8) ||
                (System.Convert.ToInt32(e.KeyChar) == 46) ||
                (e.KeyChar == '*') ||
                (e.KeyChar == 'x') ||
                (e.KeyChar == 'X') ||
                (e.KeyChar == '%') ||
                (e.KeyChar == '-') ||
                (e.KeyChar == '+') ||
                (e.KeyChar == '=') ||
                (e.KeyChar == '.'))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Accepts digits and character codes 8, 46 and 45 only; CheckKeyDigit_Double applies the
        /// identical test.
        /// </summary>
        public static void CheckKeyDigitForRCPT(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || (System.Convert.ToInt32(e.KeyChar) == 8) || (System.Convert.ToInt32(e.KeyChar) == 46) || System.Convert.ToInt32(e.KeyChar) == 45)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }


        public static void CheckKeyDigit_Double(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || (System.Convert.ToInt32(e.KeyChar) == 8) || (System.Convert.ToInt32(e.KeyChar) == 46) || System.Convert.ToInt32(e.KeyChar) == 45)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Like CheckKeyDigit_Double without code 46, so only digits and codes 8 and 45 pass.
        /// </summary>
        public static void CheckKeyDigit_Int(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar) || (System.Convert.ToInt32(e.KeyChar) == 8) || System.Convert.ToInt32(e.KeyChar) == 45)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Accepts every character, the same as AllowAll.
        /// </summary>
        public static void CheckKeyChar(object sender, KeyPressEventArgs e)
        {
            e.Handled = false;
        }

        #endregion Functions

        #region for Grid Filter

        public static void FilterGrid(ref DataGridView dg, int StartRow, int EndRow, int Column)
        {
            try
            {
                int m = dg.Rows.Count;
                int i;
                for (i = StartRow; i < EndRow; i++)
                {

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Filters rows in place by a case-insensitive prefix match on visible, non-null cells: the
        /// first matching cell shows its row and becomes the current cell. Example: the text "ab"
        /// shows a row whose visible cell holds "ABC".
        /// </summary>
        public static void Serch(ref DataGridView dg, ref TextBox txtSerch)
        {
            int intOut = 0;
            int y = 0;
            int TextSerchLen = 0;
            TextSerchLen = txtSerch.Text.ToString().Length;

            // Empty text changes nothing, so rows hidden by an earlier search stay hidden.
            if (TextSerchLen > 0)
            {
                // The last row of the grid is never examined.
                for (intOut = 0; intOut < dg.Rows.Count - 1; intOut++)
                {
                    for (y = 0; y < dg.Columns.Count; y++)
                    {
                        if (dg.Columns[y].Visible == true)
                        {
                            if (dg[y, intOut].Value != null)
                            {
                                // Strings.Left returns at most the search length, so a cell
                                // shorter than the text is compared whole and cannot match; "AB"
                                // does not match "abc".
                                if (Strings.UCase(Strings.Left(dg[y, intOut].Value.ToString(), TextSerchLen)) == Strings.UCase(txtSerch.Text))
                                {
                                    dg.Rows[intOut].Visible = true;
                                    dg.CurrentCell = dg[y, intOut];
                                    break;
                                }
                                else
                                {
                                    // A mismatch hides the row, but a match in a later column
                                    // shows it again, since the break follows only a match; a row
                                    // whose visible cells are all null keeps its earlier
                                    // visibility.
                                    dg.Rows[intOut].Visible = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebinds the grid to a new DataView of dt with a RowFilter built from the search text, so
        /// each call filters the full table rather than the previous result. The placeholder text,
        /// in any letter case, and an empty text leave the grid as it is.
        /// </summary>
        public static void Serch_New(ref DataGridView dg, ref TextBox txtSerch, ref DataTable dt)
        {
            try
            {
                DataView DTView = new DataView(dt);

                if (txtSerch.Text.ToUpper() != "TYPE WHAT YOU LOOKING" && txtSerch.Text != "")
                {
                    string NumericOrString = txtSerch.Text;
                    string DataSource = "Decimal";

                    // The text counts as numeric ("Decimal") only if every character is a digit or
                    // '.', as in "12.5"; any other character makes it "String".
                    for (int j = 0; j < NumericOrString.Length; j++)
                    {
                        if (Char.IsDigit(NumericOrString, j) == false)
                        {
                            if (NumericOrString.Substring(j, 1) != ".")
                            {
                                DataSource = "String";
                                break;
                            }
                        }
                    }

                    // Single quotes are doubled so the text can sit inside the quoted LIKE
                    // pattern.
                    string LikeValue = NumericOrString.Replace("'", "''");
                    string FilterString = "";

                    // Each String column gets a LIKE '%text%' term and, for numeric text, each
                    // Decimal column an equality term, every term ending in " or". Example:
                    // columns Name (String) and Amt (Decimal) with text 12 give "  Name LIKE
                    // '%12%' or  Amt = 12 or".
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        if (dt.Columns[i].DataType != null)
                        {
                            if (dt.Columns[i].DataType.Name == "String")
                            {
                                FilterString = FilterString + "  " + dt.Columns[i].ColumnName + " LIKE '%" + LikeValue + "%' or";
                            }
                        }

                        if (DataSource == "Decimal")
                        {
                            if (dt.Columns[i].DataType != null)
                            {
                                if (dt.Columns[i].DataType.Name == "Decimal")
                                {
                                    FilterString = FilterString + "  " + dt.Columns[i].ColumnName + " = " + NumericOrString + " or";
                                }
                            }
                        }
                    }

                    // Removing the last two characters drops the trailing "or"; with no matching
                    // columns the filter stays empty and the view shows every row.
                    if (FilterString.Length > 0)
                    {
                        FilterString = FilterString.Remove(FilterString.Length - 2);
                    }

                    // A filter the DataView cannot parse throws here, and the catch leaves the
                    // grid bound as it was.
                    DTView.RowFilter = FilterString;
                    dg.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dg.DataSource = DTView;
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        /// <summary>
        /// Builds a TreeGridView's columns from an INI section. NoOfCols is read from the company
        /// INI; when it is 0 or missing, every setting, NoOfCols included, comes from the common
        /// INI instead. Column i is described by key C00_Name, C01_Name and so on, in the form
        /// "Name,Header,Visibility,Width,HeaderAlignment,RowAlignment". Example: "Code,Item
        /// Code,T,120,1,3" gives a visible 120-pixel column with a left-aligned header and
        /// right-aligned cells.
        /// </summary>
        public static void SetTreeGridViewList(string Section, ref AdvancedDataGridView.TreeGridView dg)
        {
            try
            {
                int NoOfCols = int.Parse(ClassLibrary1.INIAccess.INIRead(CmpIniPath, Section, "NoOfCols", "0"));
                string IniPath = CmpIniPath;

                if (NoOfCols == 0)
                    IniPath = CommonIniPath;
                else
                    IniPath = CmpIniPath;

                NoOfCols = int.Parse(ClassLibrary1.INIAccess.INIRead(IniPath, Section, "NoOfCols", "0"));
                // GridWidth defaults to 1000 pixels; it is applied before the loop so the fill
                // step at the end compares the column widths with it.
                int GridWidth = System.Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(IniPath, Section, "GridWidth", "1000"));
                int FontSize = int.Parse(ClassLibrary1.INIAccess.INIRead(IniPath, "Common", "FontSize", "9"));

                dg.Width = GridWidth;

                int GridHeight = System.Convert.ToInt32(ClassLibrary1.INIAccess.INIRead(IniPath, Section, "GridHeight", "0"));

                // A positive GridHeight also makes the parent control 106 pixels taller than the
                // grid; 0 keeps both heights unchanged.
                if (GridHeight > 0)
                {
                    dg.Height = GridHeight;
                    dg.Parent.Height = (GridHeight + 106);
                }

                // Existing columns are cleared, so the grid ends with exactly the columns listed
                // in the INI.
                dg.Columns.Clear();

                for (int i = 0; i < NoOfCols; i++)
                {
                    string SRow = "C" + i.ToString().PadLeft(2, '0') + "_Name";

                    // Each field is cut off at the next comma. A missing key yields "0", which has
                    // no comma and throws, so the catch leaves the columns added so far without
                    // the styling after the loop. The remaining length is computed from the parsed
                    // number's text, so Width and HeaderAlignment must be written in plain form,
                    // such as 120 rather than 0120.
                    string Info = ClassLibrary1.INIAccess.INIRead(IniPath, Section, SRow, "0");

                    string Name = Info.Substring(0, Info.IndexOf(','));
                    Info = Info.Substring(Info.IndexOf(',') + 1, Info.Length - Name.Length - 1);

                    string Header = Info.Substring(0, Info.IndexOf(','));
                    Info = Info.Substring(Info.IndexOf(',') + 1, Info.Length - Header.Length - 1);

                    string Visibility = Info.Substring(0, Info.IndexOf(','));
                    Info = Info.Substring(Info.IndexOf(',') + 1, Info.Length - Visibility.ToString().Length - 1);

                    int Width = int.Parse(Info.Substring(0, Info.IndexOf(',')));
                    Info = Info.Substring(Info.IndexOf(',') + 1, Info.Length - Width.ToString().Length - 1);

                    int HeaderAlignment = int.Parse(Info.Substring(0, Info.IndexOf(',')));
                    Info = Info.Substring(Info.IndexOf(',') + 1, Info.Length - HeaderAlignment.ToString().Length - 1);

                    int RowAlignment = int.Parse(Info);

                    // Only column 0 is a TreeGridColumn, which draws the tree; the others are
                    // ordinary text columns.
                    if (i == 0)
                    {
                        AdvancedDataGridView.TreeGridColumn Columns = new AdvancedDataGridView.TreeGridColumn();
                        Columns.Name = Name;
                        Columns.HeaderText = Header;
                        dg.Columns.Add(Columns);
                    }
                    else
                        dg.Columns.Add(Name, Header);
                    // DataPropertyName binds the column to the data field of the same name, and
                    // AutoGenerateColumns false keeps binding from adding columns that are not in
                    // the INI.
                    dg.Columns[i].DataPropertyName = Name;
                    // The header tooltip shows section, index and name, such as "Items    2
                    // Qty", pointing to the C02_Name key of that section.
                    dg.Columns[i].ToolTipText = Section + "    " + i.ToString() + "   " + Name.ToString();
                    dg.AutoGenerateColumns = false;

                    // Only "T" makes a column visible; any other text hides it.
                    if (Visibility == "T")
                        dg.Columns[i].Visible = true;
                    else
                        dg.Columns[i].Visible = false;

                    dg.Columns[i].Width = Width;

                    dg.ShowCellToolTips = true;

                    // Header alignment goes on the grid-wide header style, so the last column's
                    // HeaderAlignment applies to every header; 1 is left, 2 centre, 3 right and
                    // anything else NotSet, and RowAlignment uses the same codes per column.
                    if (HeaderAlignment == 1)
                        dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (HeaderAlignment == 2)
                        dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (HeaderAlignment == 3)
                        dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else
                        dg.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

                    if (RowAlignment == 1)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    else if (RowAlignment == 2)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    else if (RowAlignment == 3)
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    else
                        dg.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                }

                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

                dg.BorderStyle = BorderStyle.Fixed3D;

                dg.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

                dg.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;

                dg.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Regular);

                dg.RowHeadersVisible = false;
                dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

                // LastVisColumn starts at the last index and is moved by the loop below to the
                // last visible column found.
                int LastVisColumn = dg.Columns.Count - 1;

                int VisibleColumnWidth = 0;
                for (var i = 0; i < dg.Columns.Count; i++)
                {
                    if (dg.Columns[i].Visible == true)
                        VisibleColumnWidth += dg.Columns[i].Width;
                }

                // When the grid is wider than its visible columns, the last visible column other
                // than column 0 is set to Fill to take the spare width. The inner comparison
                // reduces to the same dg.Width > VisibleColumnWidth test, so the first visible
                // column met from the right gets Fill. Example: width 1000 with visible columns of
                // 300 and 400 lets the 400 column absorb the remaining 300 pixels.
                if (dg.Width > VisibleColumnWidth)
                {
                    for (var i = (LastVisColumn); i > 0; i--)
                    {
                        if (dg.Columns[i].Visible == true)
                        {
                            LastVisColumn = i;
                            if (dg.Columns[i].Width < dg.Width - VisibleColumnWidth + dg.Columns[i].Width)
                            {
                                dg.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }

                // AllowUserToAddRows keeps the empty new-row line at the bottom of the tree grid.
                dg.AllowUserToAddRows = true;

            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Draws the 1-based row number at the left of each painted row, offset 10 pixels right and
        /// 4 pixels down. Mono can leave the inherited row font unset (.NET never does): the
        /// grid's font stands in.
        /// </summary>
        static void control_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // The number is painted in the row-header text colour, with a new brush created and
            // disposed for each painted row.
            using (SolidBrush b = new SolidBrush(grid.RowHeadersDefaultCellStyle.ForeColor))
            {
                e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.InheritedRowStyle.Font ?? grid.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
                // Row-header sizing is switched to auto-size on every paint, so the headers can
                // widen as the numbers gain digits.
                grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            }
        }


    }


}
