/*
 * Copies the footer rows of dataGridView1 into the invoice object ObjInvoice, addressing every row
 * by a fixed offset from Rows.Count. The footer holds a grand-totals row, then five groups of five
 * charge or tax rows, then the amount before round off, the round off and the bill amount. A
 * subtotal comes before each group, and the first group's subtotal is taken from the totals row.
 * SetChargesAndTotal reads these rows from top to bottom, taking the description from column 3 and
 * the amount from column 55, and calls SetChargesPerc on each charge and tax row to pack that
 * row's settings into one comma-separated string. Both methods catch their own exceptions, show
 * them in a message box and write them to the exception log.
 */
using System;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Reports;
using Weldano;
using MySql.Data.MySqlClient;
using CrystalDecisions.CrystalReports.Engine;
using ABM6_Reference;
using ABM6_Account;
using ABM6_Item;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressTMTNew : Form
    {
        /// <summary>
        /// Needs at least 33 rows in dataGridView1, because the totals row sits at Rows.Count - 33
        /// and the bill amount at Rows.Count - 1. With 40 rows, for example, the totals row is
        /// index 7, charges 1 to 5 are indexes 8 to 12, the subtotal for taxes 1 to 5 is index 13,
        /// and so on down to the bill amount at index 39. Fewer rows give a negative index, and the
        /// resulting exception is caught below.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // The assignments run in sequence, so if any cell fails, every field set before that
            // point keeps its new value and every later field keeps whatever it held before.
            try
            {
                // The flag defaults to "T" and stays that way when the flag cell is null or empty.
                ObjInvoice.RndFlag__IM_RndFlag = "T";

                // Column 0 of the round-off row (Rows.Count - 2) holds the flag as text.
                // Convert.ToBoolean accepts "True" or "False" in any case, and any other text
                // throws a FormatException, which the catch below reports.
                if (dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value != null && dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value.ToString() != "")
                {
                    // The parsed boolean is stored as "T" for true and "F" for false.
                    bool r = Convert.ToBoolean((dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value.ToString()));
                    if (r == true)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }

                // Each grand total is copied only when its cell is non-empty, so a blank total
                // leaves the earlier value in ObjInvoice instead of setting it to zero.
                if (dataGridView1[28, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[28, (dataGridView1.Rows.Count - 33)].Value.ToString() != "") { ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble((dataGridView1[28, (dataGridView1.Rows.Count - 33)].Value.ToString())); }

                //  Total Length
                if (dataGridView1[29, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[29, (dataGridView1.Rows.Count - 33)].Value.ToString() != "") { ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble((dataGridView1[29, (dataGridView1.Rows.Count - 33)].Value.ToString())); }


                // Total Amount 
                if (dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value.ToString() != "") { ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble((dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value.ToString())); }

                // Total Discount Amount 
                if (dataGridView1[42, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[42, (dataGridView1.Rows.Count - 33)].Value.ToString() != "") { ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble((dataGridView1[42, (dataGridView1.Rows.Count - 33)].Value.ToString())); }

                // Total Taxable Amount 
                if (dataGridView1[45, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[45, (dataGridView1.Rows.Count - 33)].Value.ToString() != "") { ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble((dataGridView1[45, (dataGridView1.Rows.Count - 33)].Value.ToString())); }

                // Total CGST
                if (dataGridView1[47, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[47, (dataGridView1.Rows.Count - 33)].Value.ToString() != "") { ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble((dataGridView1[47, (dataGridView1.Rows.Count - 33)].Value.ToString())); }

                // Total SGST
                if (dataGridView1[49, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[49, (dataGridView1.Rows.Count - 33)].Value.ToString() != "") { ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble((dataGridView1[49, (dataGridView1.Rows.Count - 33)].Value.ToString())); }

                // Total IGST
                if (dataGridView1[51, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[51, (dataGridView1.Rows.Count - 33)].Value.ToString() != "") { ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble((dataGridView1[51, (dataGridView1.Rows.Count - 33)].Value.ToString())); }

                // Total GST
                ObjInvoice.GST__IM_GST = ObjInvoice.GCGST__IM_GCGST + ObjInvoice.GSGST__IM_GSGST + ObjInvoice.GIGST__IM_GIGST;

                // Total Net Amount 
                if (dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value.ToString() != "") { ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value.ToString())); }

                // Amount For Charges Before Tax
                if (dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value == null || dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value.ToString() == "") { ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0; }
                else
                { ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 33)].Value.ToString())); }


                // As with charges 2 to 5, a null amount for charge 1 is mapped to 0.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 32)].Value.ToString();
                // SetChargesPerc returns null when it fails, so the Perc field can end up null
                // while the rest of this row is still read.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc((dataGridView1.Rows.Count - 32));
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, (dataGridView1.Rows.Count - 32)].Value == null ? 0 : Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 32)].Value.ToString()));

                // A null description cell throws a NullReferenceException here, which ends the
                // method at this row.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 31)].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc((dataGridView1.Rows.Count - 31));

                // Null maps to 0 here too, as it does for every amount up to and including tax 3.
                if (dataGridView1[55, (dataGridView1.Rows.Count - 31)].Value == null) { ObjInvoice.Charges02Amt__IM_Charges02Amt = 0; }
                else{ ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 31)].Value.ToString())); }


                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 30)].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc((dataGridView1.Rows.Count - 30));

                if (dataGridView1[55, (dataGridView1.Rows.Count - 30)].Value == null) { ObjInvoice.Charges03Amt__IM_Charges03Amt = 0; }
                else{ ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 30)].Value.ToString())); }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 29)].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc((dataGridView1.Rows.Count - 29));
                
                if (dataGridView1[55, (dataGridView1.Rows.Count - 29)].Value == null) { ObjInvoice.Charges04Amt__IM_Charges04Amt = 0; }
                else{ ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 29)].Value.ToString())); }


                // The account for charge 5 is read from column 4 only when that column is
                // non-blank, and Convert.ToInt64 throws on any text that is not a whole number.
                if (dataGridView1[4, (dataGridView1.Rows.Count - 28)].Value != null && dataGridView1[4, (dataGridView1.Rows.Count - 28)].Value.ToString().Trim() != "")
                { ObjInvoice.Charges05AccId__IM_Charges05AccId = Convert.ToInt64((dataGridView1[4, (dataGridView1.Rows.Count - 28)].Value.ToString())); }

                // If the account id is still 0, because the cell held 0 or was blank with no
                // earlier value, OrderId is used in its place.
                if (ObjInvoice.Charges05AccId__IM_Charges05AccId == 0)
                { ObjInvoice.Charges05AccId__IM_Charges05AccId = ObjInvoice.OrderId__IM_OrderId; }


                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc((dataGridView1.Rows.Count - 28));


                // Charge 5 is the last row before the subtotal row at Rows.Count - 27, which feeds
                // TotalAmt02.
                if (dataGridView1[55, (dataGridView1.Rows.Count - 28)].Value == null) { ObjInvoice.Charges05Amt__IM_Charges05Amt = 0; }
                else{ ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 28)].Value.ToString())); }

                // Amount For Tax 01


                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 27)].Value.ToString()));

                // Taxes 1 to 5 take rows Rows.Count - 26 through Rows.Count - 22, each read in the
                // same way as a charge.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc((dataGridView1.Rows.Count - 26));

                if (dataGridView1[55, (dataGridView1.Rows.Count - 26)].Value == null) { ObjInvoice.Tax01Amt__IM_Tax01Amt = 0; }
                else{ ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 26)].Value.ToString())); }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, (dataGridView1.Rows.Count - 25)].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc((dataGridView1.Rows.Count - 25));

                if (dataGridView1[55, (dataGridView1.Rows.Count - 25)].Value == null) { ObjInvoice.Tax02Amt__IM_Tax02Amt = 0; }
                else{ ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 25)].Value.ToString())); }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, (dataGridView1.Rows.Count - 24)].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc((dataGridView1.Rows.Count - 24));

                if (dataGridView1[55, (dataGridView1.Rows.Count - 24)].Value == null) { ObjInvoice.Tax03Amt__IM_Tax03Amt = 0; }
                else { ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 24)].Value.ToString())); }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, (dataGridView1.Rows.Count - 23)].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc((dataGridView1.Rows.Count - 23));
                // From tax 4 onward, amounts are converted with no null check. A null cell throws
                // here, the catch reports the error, and none of the later fields, including the
                // account ids at the end, are assigned.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 23)].Value.ToString()));

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, (dataGridView1.Rows.Count - 22)].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc((dataGridView1.Rows.Count - 22));
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 22)].Value.ToString()));


                // Amount For Charges - 02

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 21)].Value.ToString()));

                // Charges 6 to 10 take rows Rows.Count - 20 through Rows.Count - 16, after the
                // subtotal row that feeds TotalAmt03.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 20)].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc((dataGridView1.Rows.Count - 20));
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 20)].Value.ToString()));

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 19)].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc((dataGridView1.Rows.Count - 19));
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 19)].Value.ToString()));

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 18)].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc((dataGridView1.Rows.Count - 18));
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 18)].Value.ToString()));

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 17)].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc((dataGridView1.Rows.Count - 17));
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 17)].Value.ToString()));


                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 16)].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc((dataGridView1.Rows.Count - 16));
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 16)].Value.ToString()));

                // Amount For Tax - 02

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 15)].Value.ToString()));

                // Taxes 6 to 10 take rows Rows.Count - 14 through Rows.Count - 10, after the
                // subtotal row that feeds TotalAmt04.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, (dataGridView1.Rows.Count - 14)].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc((dataGridView1.Rows.Count - 14));
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 14)].Value.ToString()));

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, (dataGridView1.Rows.Count - 13)].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc((dataGridView1.Rows.Count - 13));
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 13)].Value.ToString()));

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, (dataGridView1.Rows.Count - 12)].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc((dataGridView1.Rows.Count - 12));
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 12)].Value.ToString()));

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, (dataGridView1.Rows.Count - 11)].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc((dataGridView1.Rows.Count - 11));
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 11)].Value.ToString()));

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, (dataGridView1.Rows.Count - 10)].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc((dataGridView1.Rows.Count - 10));
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 10)].Value.ToString()));

                // Amount For Charges - 03


                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 9)].Value.ToString()));

                // Charges 11 to 15 take rows Rows.Count - 8 through Rows.Count - 4, after the
                // subtotal row that feeds TotalAmt05.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, (dataGridView1.Rows.Count - 8)].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc((dataGridView1.Rows.Count - 8));
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 8)].Value.ToString()));

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, (dataGridView1.Rows.Count - 7)].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc((dataGridView1.Rows.Count - 7));
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 7)].Value.ToString()));

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, (dataGridView1.Rows.Count - 6)].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc((dataGridView1.Rows.Count - 6));
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 6)].Value.ToString()));

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, (dataGridView1.Rows.Count - 5)].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc((dataGridView1.Rows.Count - 5));
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 5)].Value.ToString()));

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, (dataGridView1.Rows.Count - 4)].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc((dataGridView1.Rows.Count - 4));
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 4)].Value.ToString()));

                // Amount Before Round Off
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 3)].Value.ToString()));

                // Round Off and Bill Amount
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 2)].Value.ToString()));
                // The last grid row holds the final bill amount, which follows the round-off
                // amount read from the row just above it.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble((dataGridView1[55, (dataGridView1.Rows.Count - 1)].Value.ToString()));

                // Account ids from here on come from the global settings rather than from the
                // grid, and they are set only if every cell read above succeeded.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc_P;

                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc_P;
                // Taxes 7 to 10 are tied to the CESS, CGST, SGST and IGST purchase accounts in
                // that order, and the round off is tied to the purchase round-off account.
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc_P;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc_P;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc_P;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc_P;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffPurchase;
            }

            catch (Exception ex)
            {
                // The message joins the form's Name, the method name and the exception's message
                // and source, for example "Err ~ <form> ~  SetChargesAndTotal()  :   <message>
                // Source : <source>".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The error is shown to the user and logged, and the method then returns normally,
                // so the caller gets no sign of failure other than a partly filled ObjInvoice.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Builds the string "col31,amount,percent,type,operator" for one grid row. The amount
        /// comes from column 5, the type from column 2, and the percent and operator from the text
        /// in column 34. For example, a row with column 31 "A", amount 100, column 34 "18%" and
        /// type "C" gives "A,100,18,C,%". Returns null if any step throws.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {

                string strColumnDetails;
                string strChgAmount;
                string strChgPerc;
                string strChgType;
                string strChgOper;
                string strChargesDiscPer;

                // Column 31 is copied as it is, and a null cell throws, which makes the method
                // return null.
                strColumnDetails = dataGridView1[31, intRow].Value.ToString();

                // Charges Amount 

                if (dataGridView1[5, intRow].Value == null) { strChgAmount = "0"; }
                else { strChgAmount = Convert.ToString(Convert.ToDouble((dataGridView1[5, intRow].Value.ToString()))); }

                // ChargesPer

                if (dataGridView1[34, intRow].Value == null) { strChargesDiscPer = ""; strChgPerc = "0"; }
                else
                {
                    // Column 34 holds a number, optionally followed by one operator character,
                    // such as "18%", "2.5x" or "12".
                    strChargesDiscPer = ((string)(dataGridView1[34, intRow].Value.ToString()));
                }

                strChgType = dataGridView1[2, intRow].Value.ToString();
                strChgOper = " ";
                // The percent defaults to "0" before parsing, so all three branches below decide
                // its final value.
                strChgPerc = "0";
                string Key;

                // When the text has at least two characters, its last character is checked to see
                // whether it is an operator.
                if (strChargesDiscPer.Length > 1)
                {
                    // Percentage condition with Charges
                    Key = strChargesDiscPer.Substring(strChargesDiscPer.Length - 1, 1);
                    // A trailing "*", "x", "X", "%" or "=" becomes the operator and the text
                    // before it is parsed as the number: "18%" gives operator "%" and percent
                    // "18", and "2.50x" gives "x" and "2.5".
                    if (Key == "*" | Key == "x" | Key == "X" | Key == "%" | Key == "=")
                    {
                        strChgOper = Key;
                        strChgPerc = Convert.ToString(double.Parse(strChargesDiscPer.Substring(0, strChargesDiscPer.Length - 1)));
                    }
                    else
                    {
                        // With no operator suffix, the whole text must parse as a number and the
                        // operator becomes "#". For example, "12" gives "12" with "#", while "18a"
                        // throws and the method returns null.
                        strChgOper = "#";
                        strChgPerc = Convert.ToString(double.Parse(strChargesDiscPer.ToString()));
                    }
                }
                else if (strChargesDiscPer.Length == 1)
                {
                    // A single character must be a digit. A lone "%" makes double.Parse throw, and
                    // the method then returns null.
                    strChgPerc = Convert.ToString(double.Parse(strChargesDiscPer));
                    strChgOper = "#";
                }

                else
                {
                    // A null or empty column 34 leaves the percent at "0" with operator "#".
                    strChgPerc = "0";
                    strChgOper = "#";
                }

                // The amount and percent have passed through double, so "2.50" is written as
                // "2.5". The five parts are joined in a fixed order that the reader of the Perc
                // fields must follow.
                string strColWithOper = (strColumnDetails
                    + "," + strChgAmount
                    + "," + strChgPerc
                    + "," + strChgType
                    + "," + strChgOper);

                return strColWithOper;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The null returned here is stored directly into the caller's Perc field, and the
                // caller continues reading the remaining rows.
                return null;
            }
        }

    }
}
