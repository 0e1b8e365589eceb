/*
 * Copies the fixed block of charge, tax, subtotal, round-off and bill-amount rows at the bottom of
 * dataGridView1 into ObjInvoice, and packs each charge or tax row's settings into one
 * comma-separated string with SetChargesPerc. ReversSetChargesPerc takes such a string apart and
 * writes the fields back into a grid row, so the two methods must agree on field order. Rows are
 * found by their distance from the last grid row, not by absolute index: the last 33 rows form the
 * block, with column 3 holding descriptions and column 35 amounts. The Brand and Design key
 * handlers open a frmList lookup filled from keyword groups 20 and 15. On close, the form clears
 * the global selection ids and puts a new instance in Program.frmZPurchaseNew.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM_6.MDI;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewAMI : Form
    {
        /// <summary>
        /// Reads the bottom 33 rows top to bottom. The layout, counted back from the last row, is:
        /// 33 subtotal, 32–28 charges 1–5, 27 subtotal, 26–22 taxes 1–5, 21 subtotal, 20–16 charges
        /// 6–10, 15 subtotal, 14–10 taxes 6–10, 9 subtotal, 8–4 charges 11–15, 3 subtotal, 2
        /// round-off and 1 bill amount. Adding or removing a summary row shifts every offset below
        /// it.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // If the grid has fewer than 33 rows, the index is negative and indexing throws.
                // Control then goes to the catch, so nothing is assigned.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                // Value.ToString() throws if the description cell is null. Any exception stops the
                // sequence, so fields before it keep their new values and those after it keep
                // their old ones.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Stores the packed "type,perc,value,desc,suffix" string built from this row, not
                // a plain number.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // This is the same null-to-zero rule as the if/else blocks around it, written as a
                // conditional expression.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value != null ? Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString()) : 0;

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value != null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value != null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }


                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value != null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value != null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }


                // From this subtotal onward, an amount cell is converted without a null check,
                // except for taxes 1–3. A null amount here throws and ends the copy.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                

                // Taxes 1–3 treat a null amount as 0, in the same way as charges 1–5.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value != null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                    
                }
                else 
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt =0;
                }
                

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value != null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                    
                }
                else { ObjInvoice.Tax02Amt__IM_Tax02Amt = 0; }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value != null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                    
                }
                else { ObjInvoice.Tax03Amt__IM_Tax03Amt = 0; }


                // Taxes 4 and 5 have no null guard, so their amount cells must hold a value.
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // This is the third subtotal row, which sits between taxes 5 and charges 6.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());


                // Charges 6–10 are copied in the same way as charges 1–5, but none of their amount
                // cells is null-checked.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());


                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                // This is the fourth subtotal row, which follows charges 10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());


                // Taxes 6–10 are copied in the same order as taxes 1–5, without null guards on the
                // amounts.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

               
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                // This is the fifth subtotal row, which follows taxes 10.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());


                // Charges 11–15 are the last charge group before the closing totals.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());


                // The sixth subtotal row is the one just before round-off.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The last two grid rows are always taken as round-off and then the final bill
                // amount.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                // The message combines the form name, the running method's name taken by
                // reflection, and the exception text and source. It is shown to the user and also
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Builds a five-field comma-separated string for one row from column 31 (type), column 5
        /// (percentage), column 34 (value with an optional suffix) and column 2 (description).
        /// ReversSetChargesPerc reads the same layout back.
        /// </summary>
        private String SetChargesPerc(int intRow)
        {
            try
            {
                // The type cell must not be null, or ToString() throws and the method returns "".
                String strType = dataGridView1[31, intRow].Value.ToString();
                double strPerc;
                // A null or empty percentage cell counts as 0. Any other text must convert to a
                // double, or the catch runs.
                if (dataGridView1[5, intRow].Value != null)
                {
                    if(dataGridView1[5, intRow].Value.ToString() != "")
                        strPerc = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                    else 
                        strPerc = 0;

                }
                else strPerc = 0;
                double strValue ;
                string strSymbol;
                // When column 34 is null the symbol becomes empty, which takes the zero-value
                // branch further down.
                if (dataGridView1[34, intRow].Value != null)
                {
                    strSymbol = dataGridView1[34, intRow].Value.ToString();

                }
                else 
                {
                    strSymbol = ""; strValue = 0;
                }
                String strIncremental;
                // The description comes from column 2. This differs from the column 3 text that
                // SetChargesAndTotal stores as the charge description.
                String strDesc = dataGridView1[2, intRow].Value.ToString();
                
                string strHelper;
                strHelper = " ";
                // strValue is reset here, so the value it gets in the null-symbol branch above has
                // no effect.
                strValue = 0;

                // For symbols longer than one character, the last character is checked for a
                // suffix. For example, "12%" gives suffix "%" and value 12, and "2.5x" gives
                // suffix "x" and value 2.5.
                if (strSymbol.Length > 1)
                {
                    strHelper = strSymbol.Substring(strSymbol.Length - 1, 1);
                    // Only *, x, X, % and = count as suffixes. The single | evaluates every
                    // comparison, but the result is the same as with ||.
                    if (strHelper == "*" | strHelper == "x" | strHelper == "X" | strHelper == "%" | strHelper == "=")
                    {
                        strIncremental = strHelper;
                        // The part before the suffix must parse as a double. "abc%" throws, and
                        // the method returns "".
                        strValue = double.Parse(strSymbol.Substring(0, strSymbol.Length - 1));
                    }
                    else
                    {

                        // A symbol without a known suffix is parsed whole and marked "#". For
                        // example, "150" gives value 150 and suffix "#".
                        strIncremental = "#";
                        strValue = double.Parse(strSymbol.ToString());
                    }

                }
                else if (strSymbol.Length == 1)
                {
                    // A single character must itself be a digit. A lone "%" fails to parse and
                    // ends in the catch.
                    strValue = double.Parse(strSymbol.ToString());
                    strIncremental = "#";
                }
                else
                {
                    // An empty symbol gives value 0 with the "#" marker.
                    strValue = 0;
                    strIncremental = "#";
                }

                // For example, type "A", perc 18, symbol "12%" and description "Freight" give
                // "A,18,12,Freight,%". The numbers are turned into text with the current culture's
                // double formatting.
                string strPerData = strType + "," + strPerc + "," + strValue + "," + strDesc + "," + strIncremental;
                return strPerData;
            }
            catch (Exception ex)
            {
                // On failure the caller receives "", and that empty string is stored as the row's
                // packed data.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }

        }
        /// <summary>
        /// Does the reverse of SetChargesPerc. It splits the packed string at its first four commas
        /// and writes type, percentage, value and description back to columns 31, 5, 34 and 2, then
        /// puts the suffix back on the value.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, String strPerc)
        {
            try
            {
                String strData = "";
                strData = strPerc;
                String strChrType;
                String strChrPerc;
                String strSalesPer;
                String strSymbol;
                String strChrDesc;



                // Each step takes the text before the first comma, then keeps the text after it.
                // The length argument, total minus field minus one, is exactly what remains after
                // that comma. If a comma is missing, IndexOf returns -1, Substring throws and the
                // catch runs.
                strChrType = strData.Substring(0, strData.IndexOf(','));
                strData = strData.Substring(strData.IndexOf(',') + 1, strData.Length - strChrType.Length - 1);

                strChrPerc = strData.Substring(0, strData.IndexOf(','));
                strData = strData.Substring(strData.IndexOf(',') + 1, strData.Length - strChrPerc.Length - 1);
                // Because the percentage passes through a double, text such as "18.0" is written
                // back to the grid as "18". Text that is not numeric throws at this point.
                double dblStrPerc = Convert.ToDouble(strChrPerc);

                strSalesPer = strData.Substring(0, strData.IndexOf(','));
                strData = strData.Substring(strData.IndexOf(',') + 1, strData.Length - strSalesPer.Length - 1);

                strChrDesc = strData.Substring(0, strData.IndexOf(','));
                strData = strData.Substring(strData.IndexOf(',') + 1, strData.Length - strChrDesc.Length - 1);

                // Everything after the fourth comma, commas included, is taken as the suffix
                // marker.
                strSymbol = strData;

                // Columns 31, 5 and 2 are written before the suffix is handled. Column 34 first
                // gets only the bare value.
                dataGridView1[31, intRow].Value = strChrType;
                dataGridView1[5, intRow].Value = dblStrPerc.ToString();
                dataGridView1[34, intRow].Value = strSalesPer;
                dataGridView1[2, intRow].Value = strChrDesc;

                // "#" means the value had no suffix. Any other marker is appended again, so value
                // "12" with "%" restores "12%", the text SetChargesPerc started from.
                if (strSymbol == "#")
                {
                    dataGridView1[34, intRow].Value = strSalesPer;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strSalesPer + strSymbol;
                }


            }
            catch (Exception ex)
            {
                // An exception part-way through leaves the row with whichever columns were already
                // written.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes every key press to KeyPressValidation, which receives txtPcs by reference rather
        /// than the sender.
        /// </summary>
        private void txtStockQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // txtPcs is passed by reference, so KeyPressValidation can replace the field's
                // reference as well as read it.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Opens the keyword lookup popup on every key down in txtBrand and copies the chosen
        /// item's text into the box.
        /// </summary>
        private void txtBrand_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String strInput = txtBrand.Text.ToString();
                AmisysItem item;
                frmList frmSearchList = new frmList();
                frmSearchList.strKeyCode = "Brand";
                frmSearchList.intKeyNo = 20;
                // For A–Z key values, the pressed letter is passed as the popup's starting text.
                // Other keys open the popup with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmSearchList.InputText =e.KeyCode.ToString();     
                }
                
                List<ABM6_Item.Keyword> objDesign = new List<ABM6_Item.Keyword>();
                // Keyword group 20 supplies the brand list. The group number must match the
                // intKeyNo set just above it.
                objDesign = Program.ObjKeywordDL.FillList(20);
                List<AmisysItem> WeldanoDesign = new List<AmisysItem>();
                for (int g = 0; g < objDesign.Count; g++)
                {
                    // Each keyword becomes a list item built from its value and its group number.
                    WeldanoDesign.Add(new AmisysItem(objDesign[g].KeyValue__Z_KeyValue, objDesign[g].GrpNo__Z_GrpNo));
                }
                frmSearchList.Myitems = WeldanoDesign;
                // The popup is placed by fixed offsets from gbContainer's position, with a fixed
                // 300 by 350 size.
                frmSearchList.X_Axis = gbContainer.Location.X + 290;
                frmSearchList.Y_Axis = gbContainer.Location.Y + 490;
                frmSearchList.W_Width = 300;
                frmSearchList.H_Height = 350;
                // Tells the popup whether Enter opened it.
                if (e.KeyCode == Keys.Return)
                    frmSearchList.EnterKeyPressed = true;
                else
                    frmSearchList.EnterKeyPressed = false;
                // ShowDialog blocks until the popup closes, so SelItem is read only after the user
                // has chosen an item.
                frmSearchList.ShowDialog();
                item = frmSearchList.SelItem;
                frmSearchList.Dispose();
                // If SelItem is null, reading Text throws, the box stays unchanged and the error
                // is shown and logged.
                txtBrand.Text = item.Text;
                // The Tab keystroke moves focus to the next control once the value is filled in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }


        /// <summary>
        /// Works like the brand handler, but uses keyword group 15 for design numbers and places
        /// the popup 90 pixels further right.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String strInput =txtDesign.Text.ToString();
                AmisysItem item;
                frmList frmSearchList = new frmList();
                frmSearchList.strKeyCode = "Design No";
                frmSearchList.intKeyNo = 15;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmSearchList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> objDesign = new List<ABM6_Item.Keyword>();
                objDesign = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> WeldanoDesign = new List<AmisysItem>();

                for (int g = 0; g < objDesign.Count; g++)
                {
                    WeldanoDesign.Add(new AmisysItem(objDesign[g].KeyValue__Z_KeyValue, objDesign[g].GrpNo__Z_GrpNo));
                }

                frmSearchList.Myitems = WeldanoDesign;

                frmSearchList.X_Axis = gbContainer.Location.X + 380;
                frmSearchList.Y_Axis = gbContainer.Location.Y + 490;
                frmSearchList.W_Width = 300;
                frmSearchList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frmSearchList.EnterKeyPressed = true;
                else
                    frmSearchList.EnterKeyPressed = false;

                frmSearchList.ShowDialog();
                item = frmSearchList.SelItem;
                frmSearchList.Dispose();
                txtDesign.Text = item.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Resets the shared selection state when this form closes, so the next purchase form does
        /// not inherit these ids.
        /// </summary>
        private void frmPurchaseNewAMI_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The customer, item, supplier and agent ids on Program.oGlobal are set back to 0,
            // meaning nothing is selected.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;

            Program.oGlobal.SelectedAgentId = 0;
            // A new, unopened instance replaces the stored reference, so later code that uses
            // Program.frmZPurchaseNew gets a fresh form rather than this closed one.
            Program.frmZPurchaseNew = new frmPurchaseNewAMI();
        }
    }

}
