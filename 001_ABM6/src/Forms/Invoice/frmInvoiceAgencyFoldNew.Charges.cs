/*
 * Copies the charge, tax and total rows at the bottom of dataGridView1 into ObjInvoice, and sets
 * up the pop-up lists for picking customers, suppliers, transports and agents. SetChargesAndTotal
 * reads the last 33 grid rows at fixed offsets from Rows.Count. For each charge or tax row it
 * calls SetChargesPerc, which packs that row's cells into one comma-joined string. The list setup
 * methods place each list relative to gbWork and give it its source; the two sub-party lists take
 * their parent id from the main list's SelId at the moment they are called. Every method catches
 * any exception, shows it in a message box and writes it to the exception log instead of passing
 * it on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyFoldNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Row layout, counted back from Rows.Count: Count-33 holds subtotal 1, Count-32 to
        /// Count-28 charges 1 to 5, Count-27 subtotal 2, Count-26 to Count-22 taxes 1 to 5,
        /// Count-21 subtotal 3, Count-20 to Count-16 charges 6 to 10, Count-15 subtotal 4, Count-14
        /// to Count-10 taxes 6 to 10, Count-9 subtotal 5, Count-8 to Count-4 charges 11 to 15, and
        /// the last three rows hold subtotal 6, round off and bill amount. Adding or removing a
        /// summary row shifts every offset above it.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // With fewer than 33 rows the first offset is negative, the grid indexer throws, and
            // the catch ends the method with no field set. A throw partway through keeps the
            // fields already assigned and leaves all later ones at their previous values.
            try
            {
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Each charge or tax row fills three fields: the column 3 text as the description,
                // the string from SetChargesPerc as the Perc field, and column 35 as the amount.
                // For example, with 40 rows, charge 1 reads row 8 (40 - 32).
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field gets the packed text, not a number. If SetChargesPerc fails it
                // gets null, and this method carries on with the next row.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                if (dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString() == "")
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                }
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString() == "")
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString() == "")
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString() == "")
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString() == "")
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Subtotal rows give only an amount from column 35; their description and percent
                // cells are not read.
                if (dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                }
                // Taxes 1 to 5 follow the same three-field pattern as the charges, in rows
                // Count-26 to Count-22.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString() == "")
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString() == "")
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString() == "")
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                if (dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString() == "")
                {
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                }
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                if (dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString() == "")
                {
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                }
                if (dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                }
                // Charges 6 to 10 come after subtotal 3, in rows Count-20 to Count-16.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                if (dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString() == "")
                {
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                }
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                if (dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString() == "")
                {
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                }
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                if (dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString() == "")
                {
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                }
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                if (dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString() == "")
                {
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                }
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                if (dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString() == "")
                {
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                }
                if (dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                }
                // For taxes 6 to 10 only the description properties begin with a lowercase "tax";
                // the Perc and Amt properties keep the capital.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                if (dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString() == "")
                {
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                }
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                if (dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString() == "")
                {
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                }
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                if (dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString() == "")
                {
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                }
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                if (dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString() == "")
                {
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                }
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                if (dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString() == "")
                {
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                }
                if (dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                }
                // Charges 11 to 15 come after subtotal 5, in rows Count-8 to Count-4. Charges 14
                // and 15 below use a conditional expression that gives the same result as the
                // if/else blocks above.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                if (dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString() == "")
                {
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                }
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                if (dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString() == "")
                {
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                }
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                if (dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString() == "")
                {
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                }
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                // Charges 14 and 15 store an empty amount as 0. From subtotal 6 on, the amount is
                // converted with no empty check. Rows Count-3 to Count-1 must therefore hold a
                // number, or the conversion throws before the bill amount is set.
                ObjInvoice.Charges14Amt__IM_Charges14Amt = (dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString() == "") ? 0 : System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = (dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString() == "") ? 0 : System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (System.Exception ex)
            {
                // The text has the form "Err ~ <form Name> ~  <method>()  :   <message> Source :
                // <source>", with the method name taken by reflection. It is stored in the shared
                // LogMessage field, shown to the user, and then written through
                // Program.oGlobal.objLog.
                LogMessage = ("Err ~ " + (this.Name + (" ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))))));
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "accountId,percent,value,title,type" from row intRow. It reads column 31 for the
        /// account id, column 5 for the percent, column 34 for the value text and column 2 for the
        /// title. The value text may end in a type mark. Example: percent "18" with value "10%"
        /// gives "&lt;id&gt;,18,10,&lt;title&gt;,%". Value "250" gives
        /// "&lt;id&gt;,18,250,&lt;title&gt;,#".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // The column 31 and column 2 cells must not be null, or ToString throws and the
                // whole row returns null.
                string sAccountId = dataGridView1[31, intRow].Value.ToString();
                double
                dblPerc;
                // An empty percent cell counts as 0. A null cell counts as 0 too.
                if (((dataGridView1[5, intRow].Value == null) 
                            || (dataGridView1[5, intRow].Value.ToString() == "")))
                {
                    dblPerc = 0;
                }
                else
                {
                    // Non-numeric percent text throws here, and the catch then returns null for
                    // the row.
                    dblPerc = System.Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblChargesValue;
                string sValue;
                // The value text is ignored when the percent cell is empty or null, since
                // Convert.ToString gives "" for null. A row with a value but no percent therefore
                // yields value 0 and type #.
                if (((System.Convert.ToString(dataGridView1[5, intRow].Value) == "") 
                            || (dataGridView1[34, intRow].Value == null)))
                {
                    sValue = "";
                    dblChargesValue = 0;
                }
                else
                {
                    sValue = dataGridView1[34, intRow].Value.ToString();
                }
                string ValueType;
                string sTitle;
                sTitle = dataGridView1[2, intRow].Value.ToString();
                // ValueType starts as a single space, but every branch below overwrites it. A row
                // that parses always returns one of *, x, X, %, = or #.
                ValueType = " ";
                // This reset means the zero set in the branch above has no further effect; the
                // value comes only from the parsing below.
                dblChargesValue = 0;
                string sLastChar;
                // With two or more characters, a last character of *, x, X, % or = is split off as
                // the type and the rest is parsed. For example, "2.5x" gives 2.5 with type x. Any
                // other last character means the whole text is the number, with type #.
                if ((sValue.Length > 1))
                {
                    sLastChar = sValue.Substring((sValue.Length - 1), 1);
                    if (((((sLastChar == "*") 
                                    || (sLastChar == "x")) 
                                    || (sLastChar == "X")) 
                                    || ((sLastChar == "%") 
                                    || (sLastChar == "="))))
                    {
                        ValueType = sLastChar;
                        // Text such as "%%" leaves "%" to parse, which throws and makes the method
                        // return null.
                        dblChargesValue = double.Parse(sValue.Substring(0, (sValue.Length - 1)));
                    }
                    else
                    {
                        ValueType = "#";
                        dblChargesValue = double.Parse(sValue.ToString());
                    }
                }
                else if ((sValue.Length == 1))
                {
                    // A single character is always parsed whole, so a lone mark such as "%" throws
                    // instead of becoming a type.
                    dblChargesValue = double.Parse(sValue);
                    ValueType = "#";
                }
                else
                {
                    // Empty value text gives 0 with type #.
                    dblChargesValue = 0;
                    ValueType = "#";
                }
                string retValue;
                // The doubles are written in their default string form, so a percent typed as
                // "18.0" appears as 18 and an empty percent appears as 0.
                retValue = (((((sAccountId + ",") 
                                + (dblPerc + ",")) 
                                + (dblChargesValue + ",")) 
                                + (sTitle + ",")) 
                                + ValueType);
                return retValue;
            }
            catch (System.Exception ex)
            {
                LogMessage = ("Err ~ " + (this.Name + (" ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))))));
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets SetChargesAndTotal go on to the next row; the user sees one
                // message box for each failing row.
                return null;
            }
        }

        // Customer ObbeNix
        private void alstCustomer_ShowList()
        {
            // Only sets the list's properties. Because the position is an offset from gbWork's
            // location, the list follows the group box. The four party lists step down by 30 each
            // (100, 130, 160, 190), so each opens at a different spot, all 500 by 350.
            try
            {
                alstCustParty.X_Axis = (gbWork.Location.X + 155);
                alstCustParty.Y_Axis = (gbWork.Location.Y + 100);
                alstCustParty.W_Width = 500;
                alstCustParty.H_Height = 350;
                // Flag "Y" with MainPartyId 0 is used for the two top-level party lists. The "S"
                // lists below take their parent id from the matching top-level list.
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (System.Exception ex)
            {
                // A failure here leaves whichever list properties were already assigned and skips
                // the rest.
                LogMessage = ("Err ~ " + (this.Name + (" ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))))));
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sub-customer list: same size, company and customer group as the main customer list, 30
        /// lower, with flag "S".
        /// </summary>
        private void alstCustomer1_ShowList()
        {
            try
            {
                alstCustomer1.X_Axis = (gbWork.Location.X + 155);
                alstCustomer1.Y_Axis = (gbWork.Location.Y + 130);
                alstCustomer1.W_Width = 500;
                alstCustomer1.H_Height = 350;
                alstCustomer1.MainPartyFlag = "S";
                // The value SelId holds at the moment of this call is used, so the result depends
                // on what was chosen in alstCustParty before this method runs.
                alstCustomer1.MainPartyId = alstCustParty.SelId;
                alstCustomer1.objCmp = Program.MyCmp2;
                alstCustomer1.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (System.Exception ex)
            {
                LogMessage = ("Err ~ " + (this.Name + (" ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))))));
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // Supplier ObbeNix
        private void alstSupplier_ShowList()
        {
            // Mirrors the customer list but uses the supplier group number and an offset of 160.
            try
            {
                alstSupplierParty.X_Axis = (gbWork.Location.X + 155);
                alstSupplierParty.Y_Axis = (gbWork.Location.Y + 160);
                alstSupplierParty.W_Width = 500;
                alstSupplierParty.H_Height = 350;
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;
                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (System.Exception ex)
            {
                LogMessage = ("Err ~ " + (this.Name + (" ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))))));
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Supplier sub-list at offset 190 with flag "S"; its parent id is alstSupplierParty.SelId
        /// as read when this runs.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = (gbWork.Location.X + 155);
                alstSupplier1.Y_Axis = (gbWork.Location.Y + 190);
                alstSupplier1.W_Width = 500;
                alstSupplier1.H_Height = 350;
                alstSupplier1.MainPartyFlag = "S";
                // As with the customer pair, the main supplier list's selection must be made
                // before this call for its id to be passed.
                alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                alstSupplier1.objCmp = Program.MyCmp2;
                alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (System.Exception ex)
            {
                LogMessage = ("Err ~ " + (this.Name + (" ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))))));
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // End Supplier
        private void alstTrasport_ShowList()
        {
            // Unlike the party lists, the transport list uses fixed coordinates 170 and 200 rather
            // than offsets from gbWork, and a width of 300.
            try
            {
                alstTrasport.X_Axis = 170;
                alstTrasport.Y_Axis = 200;
                alstTrasport.W_Width = 300;
                alstTrasport.H_Height = 350;
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                // Items come from FillList with the argument 12; an empty result gives an empty
                // item list and no error.
                lstKeyword = Program.ObjKeywordDL.FillList(12L);
                List<Weldano.AmisysItem> itmlst = new List<Weldano.AmisysItem>();
                for (int i = 0; (i < lstKeyword.Count); i++)
                {
                    // Each item is built from the keyword's KeyValue and Id, in that order, and
                    // the list keeps FillList's order.
                    itmlst.Add(new Weldano.AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].Id__Z_Id));
                }
                alstTrasport.Items = itmlst;
            }
            catch (System.Exception ex)
            {
                // If loading fails, the position and size are already set but Items is not
                // assigned.
                LogMessage = ("Err ~ " + (this.Name + (" ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))))));
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Agent list at 140 right of and 95 below gbWork, 300 by 350, filled with the accounts of
        /// the agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = (gbWork.Location.X + 140);
                alstAgent.Y_Axis = (gbWork.Location.Y + 95);
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // The group number is passed as text through ToString, as GrpNo is on the party
                // lists. If the lookup throws, Items is not assigned while the position and size
                // are already set.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (System.Exception ex)
            {
                LogMessage = ("Err ~ " + (this.Name + (" ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name + ("()  :   " + (ex.Message + (" Source : " + ex.Source)))))));
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
