/*
 * Copies the bottom block of dataGridView1 into ObjInvoice and prepares the pop-up pick lists for
 * parties and transport. That block is the last 33 rows, holding pieces, metres, charge rows, tax
 * rows and running totals. SetChargesAndTotal reads those rows at fixed offsets from Rows.Count,
 * taking text from column 3 and amounts from column 35. For each charge or tax row it calls
 * SetChargesPerc, which packs columns 31, 5, 34 and 2 into one comma-separated string. The four
 * party list methods place their lists relative to gbWork and set the party group; the second
 * customer and second supplier lists take their MainPartyId from the SelId of the first list, so
 * the first list's selection must be made before they are set up. Every method catches its own
 * exceptions, shows the message in a box and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Utilites;
using ABM6_Item;
using ABM6_Reference;
using Weldano;
using System.Collections.Generic;
using ABM6_Invoice.Defination;
using ABM6_Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyBRIBERIONew : Form
    {
        /// <summary>
        /// Reads a fixed layout counted back from the last grid row. Count-33 holds pieces, metres
        /// and the first total. Then come charges 1 to 5, a total row, taxes 1 to 5, a total,
        /// charges 6 to 10, a total, taxes 6 to 10, a total, and charges 11 to 15. The last three
        /// rows are total 6, round-off and bill amount. With 40 rows, for example, the block starts
        /// at index 7 and the bill amount is read from index 39. With fewer than 33 rows the first
        /// index is negative, the grid indexer throws, and the catch reports it before anything is
        /// assigned.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Pieces and metres are the only cells in this method checked for null. When the
                // cell is null or empty, the invoice field is left untouched rather than zeroed,
                // unlike the totals and amounts below, which fall back to 0 on an empty string.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null)
                    if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                        ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());

                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null)
                    if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                        ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());

                // Column 35 holds the amount of every row in the block. From here on, a null cell
                // makes ToString throw and the catch reports it. Fields after that point are not
                // assigned in this call, while those before it keep the values just set.
                if (dataGridView1[35,dataGridView1.Rows.Count-33].Value.ToString()=="")
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // Each charge row fills three fields: the description from column 3, the packed
                // string from SetChargesPerc for the same row index, and the amount from column
                // 35. If SetChargesPerc fails, it has already shown its own message and returns
                // null, so the Perc field becomes null and this method goes on to the next row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);

                if (dataGridView1[35, dataGridView1.Rows.Count- 32].Value.ToString() == "")
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                else
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                // Charge 2 sits at Count-31 and follows the same three reads; charges 3 to 5
                // continue one row further down each time.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count- 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);

                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString() == "")
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);

                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString() == "")
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);

                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString() == "")
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);

                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString() == "")
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                // A total row sits after each group of five charge or tax rows; only its column 35
                // amount is read, with an empty cell treated as 0.
                if (dataGridView1[35,dataGridView1.Rows.Count-27].Value.ToString()=="")
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = 0;
                else
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // Tax rows 1 to 5 occupy Count-26 to Count-22 and use the same pattern as charge
                // rows: text from column 3, the packed rule string from SetChargesPerc, and the
                // amount from column 35.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count-26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);

                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString() == "")
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count- 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);

                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString() == "")
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);

                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString() == "")
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count- 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);

                if (dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString() == "")
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = 0;
                else
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count -22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);

                if (dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString() == "")
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = 0;
                else
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // Third total, at Count-21, closing the first group of taxes.
                if (dataGridView1[35,dataGridView1.Rows.Count-21].Value.ToString()=="")
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = 0;
                else
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());        


                // Charges 6 to 10 occupy Count-20 to Count-16.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count -20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);

                if (dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString() == "")
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = 0;
                else
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count -19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);

                if (dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString() == "")
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = 0;
                else
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count -18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);

                if (dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString() == "")
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = 0;
                else
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count -17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);

                if (dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString() == "")
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = 0;
                else
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count -16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);

                if (dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString() == "")
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = 0;
                else
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                // Fourth total, at Count-15, closing the second group of charges.
                if (dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString() == "")
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = 0;
                else
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Taxes 6 to 10 occupy Count-14 to Count-10; their description fields are assigned
                // through the lower-case tax06Desc to tax10Desc members.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);

                if (dataGridView1[35, dataGridView1.Rows.Count-14].Value.ToString() == "")
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = 0;
                else
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count -13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);

                if (dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString() == "")
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = 0;
                else
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);

                if (dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString() == "")
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = 0;
                else
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);

                if (dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString() == "")
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = 0;
                else
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);

                if (dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString() == "")
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = 0;
                else
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                // Fifth total, at Count-9, closing the second group of taxes.
                if (dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString() == "")
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = 0;
                else
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // Charges 11 to 15 occupy Count-8 to Count-4, the last charge rows before the
                // closing totals.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);

                if (dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString() == "")
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = 0;
                else
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);

                if (dataGridView1[35, dataGridView1.Rows.Count-7].Value.ToString() == "")
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = 0;
                else
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count- 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count- 6);

                if (dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString() == "")
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = 0;
                else
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count- 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count- 5);

                // From subtotal 6 to the bill amount, the amount cell must hold a number. An empty
                // cell raises FormatException, and the catch leaves that field and the ones after it
                // unset.
                if (dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString() == "")
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = 0;
                else
                    ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count- 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count- 4);

                if (dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString() == "")
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = 0;
                else
                    ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // The last three rows are read by position: Count-3 gives total 6, Count-2 the
                // round-off and Count-1 the bill amount. The bill amount is taken as shown in the
                // grid, not recomputed from the fields set above.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // Builds a message of the form "Err ~ <form name> ~ SetChargesAndTotal()  :
                // <message> Source : <source>". The method name comes from reflection at run time,
                // so the same block in each method below names its own method.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show is modal, so the log entry is written only after the user closes
                // the box.
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs one charge or tax row into "CType,Sequence,CValue,Charges,Type". CType comes from
        /// column 31, Sequence from column 5, the value and its type from column 34, and the text
        /// from column 2. For example, a column 34 value of "5%" gives CValue 5 and type "%", so
        /// the result ends in ",5,&lt;column 2 text&gt;,%". On any error the method reports it and
        /// returns null.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is read without a null check, so a null cell there throws and the
                // method returns null.
                string CType = dataGridView1[31, intRow].Value.ToString();
                double Sequence;
                if (dataGridView1[5, intRow].Value == null)
                    Sequence = 0;
                else
                    Sequence = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                double CValue;
                string sChargeValue = "";
                // A null value cell is treated like an empty one and ends in the zero branch
                // further down.
                if (dataGridView1[34, intRow].Value == null)
                {
                    sChargeValue = "";
                    CValue = 0;
                }
                else
                    sChargeValue = dataGridView1[34, intRow].Value.ToString();


                // The column 2 text goes into the fourth field as it stands; a null cell here
                // throws like column 31.
                string sCharges = dataGridView1[2, intRow].Value.ToString();
                string dCType;
                // This blank default is always replaced, because each of the three branches below
                // sets both the type and CValue.
                dCType = " ";//default
                CValue = 0;
                string xdCType;
                // A value of two or more characters may end in a type marker, which is one of *,
                // x, X, % or =. If it does, the marker becomes the type and the text before it is
                // parsed, so "2.5x" gives 2.5 and "x". Otherwise the whole text is parsed with
                // type "#", so "150" gives 150 and "#".
                if (sChargeValue.Length > 1)
                {
                    xdCType = sChargeValue.Substring(sChargeValue.Length - 1, 1);
                    if (xdCType == "*" || xdCType == "x" || xdCType == "X" || xdCType == "%" || xdCType == "=")
                    {
                        dCType = xdCType;
                        // double.Parse throws on anything that is not a number once the marker is
                        // removed; for example, "%%" leaves "%". The catch then makes the method
                        // return null.
                        CValue = double.Parse(sChargeValue.Substring(0, sChargeValue.Length - 1));
                    }
                    else
                    {
                        dCType = "#";
                        CValue = double.Parse(sChargeValue.ToString());
                    }
                }
                else if (sChargeValue.Length == 1)
                {
                    // A single character is parsed whole with type "#", so "7" gives 7, while a
                    // lone marker such as "%" throws and leads to a null result.
                    CValue = double.Parse(sChargeValue);
                    dCType = "#";
                }
                else
                {
                    // An empty or null value gives CValue 0 and type "#", so the row still
                    // produces a full five-part string.
                    CValue = 0;
                    dCType = "#";
                }
                // The doubles are turned into text by string concatenation, so 0 appears as "0"
                // and 150 as "150" in the packed string.
                string dPercentage = CType + "," + Sequence + "," + CValue + "," + sCharges + "," + dCType;

                return dPercentage;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers receive null in place of the packed string; SetChargesAndTotal stores it
                // in the Perc field as it is.
                return null;
            }
        }

        /// <summary>
        /// Sets up alstCustParty before it is shown. The list is 500 by 350, with flag "Y",
        /// MainPartyId 0, and the company object and customer group number taken from Program.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                // The offsets are added to gbWork.Location, so the list moves with the group box.
                // The four party lists differ in position only by their Y offsets of 90, 120, 145
                // and 170.
                alstCustParty.X_Axis = gbWork.Location.X + 150;
                alstCustParty.Y_Axis = gbWork.Location.Y + 90;
                alstCustParty.W_Width = 500;
                alstCustParty.H_Height = 350;

                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Configures the second customer list like the first, but with flag "S" and MainPartyId
        /// taken from the party currently selected in alstCustParty.
        /// </summary>
        private void alstCustomer1_ShowList()
        {
            try
            {
                alstCustomer1.X_Axis = gbWork.Location.X + 150;
                alstCustomer1.Y_Axis = gbWork.Location.Y + 120;
                alstCustomer1.W_Width = 500;
                alstCustomer1.H_Height = 350;

                alstCustomer1.MainPartyFlag = "S";
                // SelId is read once, at this moment. If the selection in alstCustParty changes
                // later, this list keeps the old id until this method runs again.
                alstCustomer1.MainPartyId = alstCustParty.SelId;
                alstCustomer1.objCmp = Program.MyCmp2;
                alstCustomer1.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Supplier counterpart of alstCustomer_ShowList: same size, flag "Y" and MainPartyId 0,
        /// but with the supplier group number and a Y offset of 145.
        /// </summary>
        private void alstSupplier_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = gbWork.Location.X + 150;
                alstSupplierParty.Y_Axis = gbWork.Location.Y + 145;
                alstSupplierParty.W_Width = 500;
                alstSupplierParty.H_Height = 350;

                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;
                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Second supplier list, using flag "S" and a Y offset of 170, tied to the supplier chosen
        /// in alstSupplierParty.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbWork.Location.X + 150;
                alstSupplier1.Y_Axis = gbWork.Location.Y + 170;
                alstSupplier1.W_Width = 500;
                alstSupplier1.H_Height = 350;

                alstSupplier1.MainPartyFlag = "S";
                // As with the second customer list, this captures alstSupplierParty.SelId only
                // when the method runs, so the first supplier list needs its selection made
                // beforehand.
                alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                alstSupplier1.objCmp = Program.MyCmp2;
                alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlike the party lists, the transport list uses a fixed position of 170, 200 that does
        /// not follow gbWork, and a width of 300. It fills its Items with entries built from the
        /// keywords returned by FillList(12).
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                alstTrasport.X_Axis = 170;
                alstTrasport.Y_Axis = 200;
                alstTrasport.W_Width = 300;
                alstTrasport.H_Height = 350;
                List<ABM6_Item.Keyword> Trasports = new List<ABM6_Item.Keyword>();

                // The empty list created on the line above is replaced by this result.
                Trasports = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Items = new List<AmisysItem>();

                // Each keyword becomes an AmisysItem of its KeyValue and Id, in the order FillList
                // returned them.
                for (int i = 0; i < Trasports.Count; i++)
                {
                    Items.Add(new AmisysItem(Trasports[i].KeyValue__Z_KeyValue, Trasports[i].Id__Z_Id));
                }
                // A new list is built on every call and assigned whole, so repeated calls rebuild
                // the items from a fresh FillList result.
                alstTrasport.Items = Items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
