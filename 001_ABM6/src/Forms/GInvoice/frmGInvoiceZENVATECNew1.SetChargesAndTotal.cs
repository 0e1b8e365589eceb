/*
 * Copies the invoice grid's footer into ObjInvoice: the round-off flag, the item totals, five
 * groups of charges or taxes with a subtotal after each, the round-off and the bill amount. Every
 * footer row is found by counting back from the last row, so the last 32 rows must keep a fixed
 * layout, with row Count-33 holding the item totals. For each charge or tax row, SetChargesPerc
 * packs the row's account, discount, rate, column-2 text and entry mode into one comma-joined
 * string. Both methods catch their own exceptions, show them, log them and go on, so ObjInvoice
 * can be left only partly updated.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using ABM6_Invoice.Defination;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Utilites;
using IxveRix.Defination;
using ABM6_Item.Defination;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECNew1 : Form
    {
        /// <summary>
        /// Reads only from dataGridView1 and writes only to ObjInvoice and LogMessage. It returns
        /// nothing, so a caller cannot tell a full read from one the catch cut short. The grid
        /// needs at least 33 rows: with fewer, a row index goes negative, the indexer throws, and
        /// the catch ends the read.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // "T" is the default, so an empty or null flag cell (column 0 of the round-off row
                // Count-2) still leaves the flag set.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    Boolean cBool;

                    // Convert.ToBoolean on a string accepts only "True" or "False", in any case.
                    // Any other text throws, and the catch skips every field below.
                    cBool = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());

                    if (cBool == true)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }

                // Row Count-33 holds the item totals. For example, with 40 rows it is row 7, and
                // the charges start at row 8. Each of these fields is assigned only when its cell
                // has text. An empty cell leaves the value already in ObjInvoice unchanged instead
                // of resetting it to 0.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {

                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[52, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[52, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Reads the same cell as GNetAmt, but a null or empty cell sets 0 here. Any other text must
                // parse as a number, or the catch ends the read.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // Charges 1-5 sit in rows Count-32 to Count-28: the description is in column 3 and
                // the amount in column 55. A null description cell throws here, because ToString
                // is called with no null check.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Gets the packed "account,discount,rate,text,mode" string for this row. If the
                // helper fails, it shows its own message and returns null, so this field becomes
                // null while this method carries on.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 2-5, a null amount here is mapped to 0. A null cell in any read
                // without a null check below throws, and the catch skips every later field,
                // including the ledger accounts set at the end.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0.0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // After each group of five rows comes one subtotal row. Rows Count-27, -21, -15,
                // -9 and -3 give TotalAmt02 to TotalAmt06. With 40 rows these are rows 13, 19, 25,
                // 31 and 37.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
                
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                // Taxes 1-5 are in rows Count-26 to Count-22. Only taxes 1-3 map a null amount to
                // 0.
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From here to the end of the grid reads, amounts are converted with no null
                // check, so any blank amount cell in the lower footer rows ends the read.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());
                
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
                // The subtotal that closes the first tax group.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());
                
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                // Charges 6-10 are in rows Count-20 to Count-16, with the same column layout as
                // charges 1-5.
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
                // The subtotal after charges 6-10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());
                
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                // Taxes 6-10 are in rows Count-14 to Count-10. Their accounts 7-10 are overwritten
                // at the end from the global settings.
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
                // The subtotal after taxes 6-10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());

                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                // Charges 11-15 are in rows Count-8 to Count-4. Charges 11 is later given the
                // global TCS account.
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
                // The closing subtotal, then the round-off row (Count-2) and the bill row
                // (Count-1). The round-off row is also the row whose column 0 gave RndFlag above.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                // The amount is read from column 55 whatever RndFlag holds.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());

                // Invoice Account + details

                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                // These accounts come from the global settings, not from the grid, and they
                // replace whatever account the matching grid row named. They are set only when
                // every read above has succeeded.
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
            }
            catch (Exception ex)
            {
                // The message names the form, this method (found by reflection), the exception
                // text and its source. It is shown to the user and then written to the exception
                // log. The exception is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Builds "account,discount,rate,column-2 text,entry mode" for one footer row. The account
        /// is column 31, the discount column 5, and the rate text column 34. A rate text ending in
        /// *, x, X, % or = stores that character as the mode and parses the rest as the rate. Any
        /// other text is parsed whole with mode "#". Returns null after showing and logging an
        /// error.
        /// </summary>
        private String SetChargesPerc(int intRow)
        {
            try
            {
                String cChargesAccId;
                Double nDisAmt;
                Double nChargesValue;
                String cChargesPerc;
                String cEntryMode;
                String cTemp;

                // A null account cell throws here, so the method returns null for that row.
                cChargesAccId = dataGridView1[31, intRow].Value.ToString();
                if (dataGridView1[5, intRow].Value == null)
                {
                    nDisAmt = 0.0;
                }
                else
                {
                    nDisAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                if (dataGridView1[34, intRow].Value == null)
                { cChargesPerc = ""; }
                else
                { cChargesPerc = dataGridView1[34, intRow].Value.ToString(); }
                cTemp = dataGridView1[2, intRow].Value.ToString();
                // For example, "18%" gives mode "%" and rate 18, and "2.5*" gives mode "*" and
                // rate 2.5. "150" ends in a digit, so it is parsed whole with mode "#".
                if (cChargesPerc.Length > 1)
                {
                    string cEqType;
                    cEqType = cChargesPerc.Substring(cChargesPerc.Length - 1, 1);
                    // The single | evaluates every comparison. That makes no difference here,
                    // since each one is a plain string equality with no side effects.
                    if (cEqType == "*" | cEqType == "x" | cEqType == "X" | cEqType == "%" | cEqType == "=")
                    {
                        cEntryMode = cEqType;
                        nChargesValue = double.Parse(cChargesPerc.Substring(0, cChargesPerc.Length - 1));
                    }
                    else
                    {
                        cEntryMode = "#";
                        nChargesValue = double.Parse(cChargesPerc.ToString());
                    }
                }
                else if (cChargesPerc.Length == 1)
                {
                    // A one-character text is parsed whole without checking for a mode suffix. A
                    // digit such as "5" gives rate 5, but a lone "%" makes double.Parse throw.
                    nChargesValue = double.Parse(cChargesPerc);
                    cEntryMode = "#";
                }
                else
                {
                    // A null or empty rate text gives rate 0 with mode "#".
                    nChargesValue = 0.0;
                    cEntryMode = "#";
                }
                // The numbers are formatted with the current culture, as double.Parse also reads
                // them. For example, account "12", a null discount, "18%" and column-2 text "A"
                // give "12,0,18,A,%". Under a culture that uses a comma as the decimal separator,
                // a value such as 2.5 adds a further comma to the joined text.
                string cChargesInfo = cChargesAccId + "," + nDisAmt + "," + nChargesValue + "," + cTemp + "," + cEntryMode;

                return cChargesInfo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The caller stores this null directly in the Perc field of its row.
                return null;
            }
        }

    }
}
