/*
 * Copies the fixed summary block at the bottom of dataGridView1 into ObjInvoice: the totals row,
 * fifteen charge rows, ten tax rows, the subtotal rows between each group, the round-off row and
 * the bill amount. SetChargesAndTotal finds every row by its offset from Rows.Count, so this block
 * must be the last 33 rows of the grid and must stay in this order. For each charge and tax row it
 * calls SetChargesPerc, which packs that row's type, HSN value, percentage and condition symbol
 * into one comma-separated string stored in the matching Perc field. Both methods catch any
 * exception, show it in a message box and write it to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice;
using LorraTor;
using ABM6_Account;
using ABM6_Item;
using IxveRix;
using ABM6_Invoice.Defination;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressNew : Form
    {
        /// <summary>
        /// Reads the grid from top to bottom of the summary block and assigns the ObjInvoice fields
        /// one by one. A cell read with a direct ToString on a null Value throws, and so does text
        /// that Convert cannot parse. The catch then stops the method at that point: fields
        /// assigned earlier keep their new values, and later fields, including the account IDs at
        /// the end, are not set.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Rounding defaults to on, so a blank checkbox cell on the round-off row leaves
                // the flag at "T".
                ObjInvoice.RndFlag__IM_RndFlag= "T";
                // Row Count-2 is the round-off row, and column 0 holds its checkbox.
                // Convert.ToBoolean accepts "True" or "False" in any case. Any other text throws
                // FormatException and jumps to the catch.
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    Boolean Cond = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (Cond == true)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }
                // Row Count-33 is the totals row just above the first charge row. Each guarded
                // read here skips a null or empty cell and leaves the property's previous value
                // unchanged rather than setting it to zero.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs= Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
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
                // TotalAmt01 reads the same cell as GNetAmt above, but unlike those guarded reads
                // it is reset to 0 when the cell is null or empty.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                //////Charges01/////


                ObjInvoice.Charges01Desc__IM_Charges01Desc = (dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString());
                // Charge rows 1 to 5 sit at Count-32 through Count-28. SetChargesPerc receives the
                // row index and reads that row's own cells. The description in column 3 is read
                // without a null check, so a null description throws.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 2-5, a null amount here is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());

               
                ObjInvoice.Charges02Desc__IM_Charges02Desc = (dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString());
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = (dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString());
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = (dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString());
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = (dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString());
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Row Count-27 is the subtotal after charges 1 to 5. It has no null guard, so a
                // null cell throws.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
                //////Tax 01///////
                ObjInvoice.Tax01Desc__IM_Tax01Desc =(dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString());
                // Tax rows 1 to 5 take rows Count-26 through Count-22, following the same pattern
                // of description, packed percentage and amount.
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                   if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc =(dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString());
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                    if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                    {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                    }
                    else
                    {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc =(dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString());
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                ObjInvoice.Tax04Desc__IM_Tax04Desc = (dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 onward, amounts are converted without any null check, so every one of
                // these cells must hold a number.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = (dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString());
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());

                ///////Total Amt03////////
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());
                // Row Count-21 carries TotalAmt03, and charges 6 to 10 follow at Count-20 through
                // Count-16.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = (dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = (dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt= Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = (dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = (dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = (dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());
                // TotalAmt04 is on row Count-15, and taxes 6 to 10 follow at Count-14 through
                // Count-10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = (dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = (dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = (dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = (dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = (dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());
                // TotalAmt05 is on row Count-9, and charges 11 to 15 follow at Count-8 through
                // Count-4.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count -9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = (dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = (dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = (dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = (dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = (dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString());
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt= Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());

                // TotalAmt06 is on row Count-3. The round-off amount comes from row Count-2, the
                // same row whose checkbox set RndFlag at the start.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                
                // The last grid row, Count-1, holds the final bill amount.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());
                // These account IDs come from the global settings, not from the grid. Charges11 is
                // tied to the TCS account, Tax07 to Tax10 to the CESS, CGST, SGST and IGST
                // accounts, and round-off to the purchase round-off account. They are assigned
                // last, so any earlier exception leaves them unset.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffPurchase;
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~  method()  :   message Source :
                // source". It is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Builds "type,HSN,percentage,description,symbol" for one grid row. The symbol is the
        /// trailing operator of the condition text, or "#" when there is none. On any exception it
        /// shows and logs the error and returns null, and the caller stores that null in the Perc
        /// field.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 holds the type and is read without a null check, so a null cell throws
                // and the method returns null.
                string CType = dataGridView1[31, intRow].Value.ToString();

                double Hsn;

                if (dataGridView1[5, intRow].Value == null)
                {
                    Hsn = 0;
                }
                else
                    Hsn = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                double CPerc;
                string CCond_CH;

                // Column 34 holds the condition text, for example "18%". A null cell is treated as
                // an empty string and goes to the final else branch below.
                if (dataGridView1[34, intRow].Value == null)
                {
                    CCond_CH = "";
                    CPerc = 0;
                }
                else
                    CCond_CH = dataGridView1[34, intRow].Value.ToString();

                string CCond_Symbol;
                string CType_Desc = dataGridView1[2, intRow].Value.ToString();

                // These defaults are overwritten in every branch below. The " " symbol therefore
                // never reaches the result.
                CCond_Symbol = " ";
                CPerc = 0;

                // With two or more characters, a trailing "*", "x", "X", "%" or "=" is split off
                // as the symbol and the rest is parsed. For example, "18%" gives 18 and "%", and
                // "2x" gives 2 and "x".
                if (CCond_CH.Length > 1)
                {
                    string CCond_Symbol_ch;

                    CCond_Symbol_ch = CCond_CH.Substring(CCond_CH.Length - 1, 1);

                    if (CCond_Symbol_ch == "*" | CCond_Symbol_ch == "x" | CCond_Symbol_ch == "X" | CCond_Symbol_ch == "%" | CCond_Symbol_ch == "=")
                    {
                        CCond_Symbol = CCond_Symbol_ch;
                        CPerc = double.Parse(CCond_CH.Substring(0, CCond_CH.Length - 1));
                    }
                    else
                    {
                        // Text with no trailing symbol is parsed whole. For example, "12.5" ends
                        // in "5", so it gives 12.5 and "#". Non-numeric text such as "abc" throws
                        // FormatException.
                        CCond_Symbol = "#";
                        CPerc = double.Parse(CCond_CH.ToString());
                    }
                }
                else if (CCond_CH.Length == 1)
                {
                    // A single character must be a digit. "5" gives 5 and "#", while a lone "%"
                    // fails double.Parse and throws.
                    CPerc = double.Parse(CCond_CH);
                    CCond_Symbol = "#";
                }
                else
                {
                    // An empty condition gives a percentage of 0 with the "#" symbol.
                    CPerc = 0;
                    CCond_Symbol = "#";
                }

                // For example, type T, a null HSN, condition "18%" and description D give
                // "T,0,18,D,%". The doubles are formatted with the current culture.
                string strChPercDetail = CType + "," + Hsn + "," + CPerc + "," + CType_Desc + "," + CCond_Symbol;
                return strChPercDetail;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null is returned only from this catch. Every successful path returns the
                // five-part string.
                return null;
            }
        }


    }
}
