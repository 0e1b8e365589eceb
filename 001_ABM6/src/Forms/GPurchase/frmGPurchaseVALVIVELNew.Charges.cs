/*
 * Copies the charges, taxes, subtotals, round-off and bill amount shown in the footer rows of
 * dataGridView1 into ObjInvoice. SetChargesAndTotal finds each footer row by its offset from the
 * grid's last row and reads fixed columns from it. For each charge or tax row it also calls
 * SetChargesPerc, which packs that row's account, amount, rate and rate symbol into one
 * comma-separated string. The footer block is thirty-three rows ending at the last grid row, so
 * the grid must hold at least that many rows when the method runs. Both methods catch any
 * exception, show and log it, and stop at the failing step.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;

using ABM6_Utilites;
using System.Windows.Threading;
using System.Reflection;
using ABM6_Reports;
using ABM6_Invoice.Defination;


namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALVIVELNew : Form
    { 
        #region "Function"

        /// <summary>
        /// Reads the footer block from the bottom up by fixed offsets. Count-33 is the item-totals
        /// row and Count-32 to Count-28 are charges 1-5, followed by the second total at Count-27.
        /// Count-26 to Count-22 are taxes 1-5, followed by the third total at Count-21. The same
        /// pattern of five rows plus a total repeats for charges 6-10, taxes 6-10 and charges
        /// 11-15. Count-2 is round-off and Count-1 is the bill amount. Column 3 holds each row's
        /// description and column 55 its amount. Adding or removing a footer row shifts every
        /// offset.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // Any exception stops the method at that point. Fields set before it keep their new
            // values, later fields keep whatever ObjInvoice already held, and the catch shows and
            // logs the error without rethrowing.
            try
            {
                // Defaults the round flag to "T" so it stays "T" when the flag cell is null or
                // empty.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // The flag is read from column 0 of the round-off row, Count-2, not from the item
                // rows.
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null)
                {
                    if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                    {
                        // Convert.ToBoolean accepts only "True" or "False" text, in any case.
                        // Other text throws, so the method ends in the catch with RndFlag left at
                        // "T".
                        bool boolRndFlag = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                        if (boolRndFlag == true)
                        {
                            ObjInvoice.RndFlag__IM_RndFlag = "T";
                        }
                        else
                        {
                            ObjInvoice.RndFlag__IM_RndFlag = "F";
                        }

                    }

                }
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GTotalAmt01__IM_GTotalAmt01=Convert.ToDouble (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GDiscAmt__IM_GDiscAmt=Convert.ToDouble (dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GTaxable__IM_GTaxable =Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GCGST__IM_GCGST=Convert.ToDouble (dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GSGST__IM_GSGST  =Convert.ToDouble (dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        ObjInvoice.GIGST__IM_GIGST=Convert.ToDouble (dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                // GST sums the three tax fields as they stand in ObjInvoice, so a component whose
                // cell was empty adds its earlier value, not zero. Example: CGST 9, SGST 9 and
                // IGST 0 give GST 18.
                ObjInvoice.GST__IM_GST = ObjInvoice.GCGST__IM_GCGST + ObjInvoice.GSGST__IM_GSGST + ObjInvoice.GIGST__IM_GIGST;
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null)
                {
                    if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                    {
                        // GNetAmt and TotalAmt01 both come from the net-amount cell of the
                        // item-totals row. GNetAmt is updated only for non-empty text. TotalAmt01
                        // is reset to 0 when the cell is null or empty.
                        ObjInvoice.GNetAmt__IM_GNetAmt =Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                    }
                }
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01=0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // The description in column 3 is read with no null check, so a null cell throws
                // NullReferenceException and ends the method. The same holds for every description
                // below.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns the packed "account,amount,rate,description,symbol"
                // string for this row, or null if its own reading or parsing failed.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 2-5, a null amount of charge 1 is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());

                // Charge 2 sits at Count-31, one row below charge 1; charges 3-5 follow at
                // Count-30 to Count-28.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);

                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt=0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);

                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt=0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
                }


                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);

                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt=0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
                }


                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt=0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // The second subtotal row, Count-27, sits between charge 5 and tax 1; its amount
                // has no null check.
                ObjInvoice.TotalAmt02__IM_TotalAmt02=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());

                // Taxes 1-5 occupy Count-26 to Count-22.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt=0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt=0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt=0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
                }


                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 onward, every amount and subtotal is converted without a null check.
                // A null cell throws NullReferenceException and an empty one throws
                // FormatException, and either ends the method before the remaining fields are set.
                ObjInvoice.Tax04Amt__IM_Tax04Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
                // Third subtotal row, Count-21, following taxes 1-5.
                ObjInvoice.TotalAmt03__IM_TotalAmt03=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 6-10 occupy Count-20 to Count-16.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc= SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());
                // Fourth subtotal row, Count-15, following charges 6-10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());

                // Taxes 6-10 occupy Count-14 to Count-10.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc= dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc= SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());

                
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());
                // Fifth subtotal row, Count-9, following taxes 6-10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());

               
                // Charges 11-15 occupy Count-8 to Count-4.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());

                
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());

                
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());

                
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());
                // Sixth subtotal row, Count-3, just above round-off.
                ObjInvoice.TotalAmt06__IM_TotalAmt06=Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());

                // Round-off and bill amount are the last two grid rows. The round flag read at the
                // start comes from the same Count-2 row.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());

                // Charge 11, taxes 7-10 and round-off get their account ids from Program.oGlobal,
                // not from the grid. They are assigned only if every earlier step succeeded,
                // because an exception skips them.
                ObjInvoice.Charges11AccId__IM_Charges11AccId=Program.oGlobal.TCSAcc_P;
                ObjInvoice.Tax07AccId__IM_Tax07AccId=Program.oGlobal.CESSAcc_P;
                ObjInvoice.Tax08AccId__IM_Tax08AccId=Program.oGlobal.CGSTAcc_P;
                ObjInvoice.Tax09AccId__IM_Tax09AccId=Program.oGlobal.SGSTAcc_P;
                ObjInvoice.Tax10AccId__IM_Tax10AccId=Program.oGlobal.IGSTAcc_P;
                ObjInvoice.RndOffAccId__IM_RndOffAccId=Program.oGlobal.RoundOffPurchase;
            }
            catch (Exception ex)
            {
                // The log text joins the form name, method name, exception message and exception
                // source. It is shown in a message box and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs one footer row into "AccId,Amt,Perc,Desc,Symbol". AccId comes from column 31, Amt
        /// from column 5 (null gives 0) and Desc from column 2. Perc and Symbol are parsed from the
        /// rate text in column 34. Example: account 12, amount 500, rate text "18%" and description
        /// GST give "12,500,18,GST,%".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read without a null check. A null cell throws, and the
                // method returns null through the catch.
                string StrAccID = dataGridView1[31, intRow].Value.ToString();
                double Amt;
                if (dataGridView1[5, intRow].Value == null)
                {
                    Amt=0;
                }
                else
                {
                    Amt= Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double Perc;
                string oPerc;

                // A null rate cell becomes the empty string, which the length test below turns
                // into rate 0 with symbol "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    oPerc = "";
                    Perc=0;
                }
                else
                {
                    oPerc = dataGridView1[34, intRow].Value.ToString();
                }

                                
                string StrSymbol;
                string StrDesc = dataGridView1[2, intRow].Value.ToString();
                 StrSymbol = " ";
                 Perc = 0;
                  string oSymbol;

                                
                // Rate text of two or more characters may end in one of *, x, X, % or =. That last
                // character becomes the symbol and the rest is parsed as the rate. Examples:
                // "2.5x" gives Perc 2.5 and symbol "x"; "18%" gives 18 and "%".
                if (oPerc.Length > 1)
                {
                    oSymbol = oPerc.Substring(oPerc.Length - 1, 1);
                    if (oSymbol == "*" | oSymbol == "x" | oSymbol == "X" | oSymbol == "%" | oSymbol == "=")
                    {
                        StrSymbol = oSymbol;
                        Perc= double.Parse(oPerc.Substring(0, (oPerc.Length - 1)));
                    }
                    else
                    {
                        // Without a recognised suffix the whole text is parsed, and "#" marks a
                        // plain rate: "125" gives 125 and "#". Non-numeric text such as "ab" makes
                        // double.Parse throw, and the method returns null.
                        StrSymbol = "#";
                        Perc= double.Parse(oPerc.ToString());
                    }
                }
                else if (oPerc.Length == 1)
                {
                    // A single character is parsed as the rate with symbol "#". A lone symbol such
                    // as "%" is not stripped here, so double.Parse throws and the method returns
                    // null.
                    Perc= double.Parse(oPerc);
                    StrSymbol = "#";
                }
                else
                {
                    // Empty rate text gives rate 0 and symbol "#".
                    Perc=0;
                    StrSymbol = "#";
                }
                // The doubles become text through default ToString under the current culture, so
                // an amount of 500.0 appears as "500".
                string strReturn = StrAccID + "," + Amt + "," + Perc + "," + StrDesc + "," + StrSymbol;
                return strReturn;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets SetChargesAndTotal store null in the percentage field and
                // carry on rather than stop. The error has already been shown and logged at this
                // point.
                return null;
            }
        }
        #endregion
    }
}
