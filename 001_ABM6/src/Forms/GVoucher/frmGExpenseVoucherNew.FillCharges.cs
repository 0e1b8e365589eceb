/*
 * Moves the charge, tax and total lines of an expense voucher between the invoice object
 * ObjInvoice and a fixed block of trailing rows in dataGridView1. It also fills the tax-type,
 * invoice-type, voucher-type and expense-account combo boxes, and sets GST percentages from the
 * HSN code picked in alstHSNCode. Each charge row's rate settings (grid columns 31, 5, 34 and 2)
 * travel as one five-field comma string: SetChargesPerc builds it from a row and
 * ReversSetChargesPerc writes it back into the same cells. FillSetChargesAndTotal finds rows by
 * counting back from the grid's row count, so it needs the grid to already end with its 33 summary
 * rows. Every method catches its own exceptions: some show and log a message, some swallow it.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using ABM6_Invoice;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GVoucher
{
    public partial class frmGExpenseVoucherNew : Form
    {
        /// <summary>
        /// Packs one grid row into "col31,col5,percent,col2,sign", the same five-field layout
        /// ReversSetChargesPerc splits back into cells. Returns null when any step throws, for
        /// example on a null cell in column 31 or 2, or on a rate text that is not a number.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
              
                // Columns 31 and 2 are read with no null check, so an empty cell there throws and
                // sends control to the catch.
                string strParameter = dataGridView1[31, intRow].Value.ToString();
                double dblAmount;
                // A null amount cell counts as 0 and does not throw.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblAmount = 0;
                }
                else
                {
                    dblAmount = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double dblpercent;
                string percvalue;
                // Column 34 holds the rate as typed: a number, optionally followed by one marker
                // character.
                if (dataGridView1[34, intRow].Value == null)
                {
                    percvalue = "";
                    dblpercent = 0;
                }
                else
                {
                    percvalue = dataGridView1[34, intRow].Value.ToString();
                }

                string strSign;

                string strFlag = dataGridView1[2, intRow].Value.ToString();
                strSign = " ";
                dblpercent = 0;




                // With two or more characters, a trailing '*', 'x', 'X', '%' or '=' is split off
                // as the sign and the rest is parsed. Example: "18%" gives percent 18 and sign
                // "%".
                if (percvalue.Length > 1)
                {
                    string strtype;
                    strtype = percvalue.Substring(percvalue.Length - 1, 1);
                    if (strtype == "*" || strtype == "x" || strtype == "X" || strtype == "%" || strtype == "=")
                    {
                        strSign = strtype;
                        dblpercent = Double.Parse(percvalue.Substring(0, percvalue.Length - 1));


                    }
                    else
                    {
                        // With no recognised marker, the whole text must parse as a number, and
                        // "#" marks a plain value. Example: "250" gives 250 and "#".
                        strSign = "#";

                        dblpercent = Double.Parse(percvalue.ToString());

                    }
                }
                else if (percvalue.Length == 1)
                {
                    // A single character is parsed as a number, so a lone "%" fails Double.Parse
                    // and the method returns null.
                    dblpercent = Double.Parse(percvalue);
                    strSign = "#";
                }
                else
                {
                    // An empty or null rate gives percent 0 with sign "#".
                    dblpercent = 0;
                    strSign = "#";
                }
                // Example: column 31 "A", amount 100, rate "18%", column 2 "+" gives
                // "A,100,18,+,%". The doubles are formatted with the current culture, so a culture
                // whose decimal separator is a comma adds extra fields to the string.
                string strReturn = strParameter + "," + dblAmount + "," + dblpercent + "," + strFlag + "," + strSign;

                return strReturn;
            }
            catch (Exception Ex)
            {
                // Records the form name, the method name from reflection, the message and the
                // source, then shows this text and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Callers get null in place of the packed string and must check for it.
                return null;
            }
        }

        /// <summary>
        /// Loads every saved charge, tax and total of ObjInvoice into the last 33 grid rows,
        /// counted back from Rows.Count. The order is: total 1, charges 1 to 5, total 2, taxes 1 to
        /// 5, total 3, charges 6 to 10, total 4, taxes 6 to 10, total 5, charges 11 to 15, total 6,
        /// round-off, bill amount. If any step throws, the rows already written keep their new
        /// values and the rest are left untouched.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Column 0 of the round-off row is a tick: cleared when the saved flag is "F", set
                // for any other value.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                // Total rows only get an amount in column 55; charge and tax rows also get an
                // account id in column 4 and a description in column 3.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01AccId__IM_Charges01AccId.ToString();
                
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();

                // Unpacks the stored rate string into columns 31, 5, 34 and 2 of the same row
                // before its amount goes into column 55.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
             
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
              
                dataGridView1[4, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02AccId__IM_Charges02AccId.ToString();
             
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
              
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
               
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
              
                dataGridView1[4, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03AccId__IM_Charges03AccId.ToString();
             
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
           
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
              
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
               
                dataGridView1[4, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04AccId__IM_Charges04AccId.ToString();
              
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
               
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                
                dataGridView1[4, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05AccId__IM_Charges05AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);

                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();


                // Second total row, written just above the first tax block.
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
               
                dataGridView1[4, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01AccId__IM_Tax01AccId.ToString();
          
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
             
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
               
                dataGridView1[4, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02AccId__IM_Tax02AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
               
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
               
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
              
                dataGridView1[4, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03AccId__IM_Tax03AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
               
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                
                dataGridView1[4, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04AccId__IM_Tax04AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
              
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
               
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
               
                dataGridView1[4, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05AccId__IM_Tax05AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
               
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // Third total row, written between the first and the second block of charges.
                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
               
                dataGridView1[4, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06AccId__IM_Charges06AccId.ToString();
                
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value =ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
              
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
              
                dataGridView1[4, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07AccId__IM_Charges07AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
              
                dataGridView1[4, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08AccId__IM_Charges08AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
               
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
               
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
               
                dataGridView1[4, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09AccId__IM_Charges09AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
               
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
               
                dataGridView1[4, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10AccId__IM_Charges10AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
               
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // Fourth total row, written just above the second tax block.
                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                
                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06AccId__IM_Tax06AccId.ToString();
                 
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
               
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
               
                dataGridView1[4, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07AccId__IM_Tax07AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
              
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
              
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
              
                 dataGridView1[4, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08AccId__IM_Tax08AccId.ToString();
                
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
               
                dataGridView1[4, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09AccId__IM_Tax09AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                
                dataGridView1[4, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10AccId__IM_Tax10AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
               
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
               
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // Fifth total row, written just above the last block of charges.
                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                
                dataGridView1[4, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11AccId__IM_Charges11AccId.ToString();
              
                // A positive account id on charge 11 selects the second TCS entry, and any other
                // id selects the first. The branch taken depends only on the id, not on the row's
                // description.
                if (ObjInvoice.Charges11AccId__IM_Charges11AccId > 0)
                {
                    if (cmbTCS.Items.Count > 0)
                    {
                        // Items.Count > 0 does not ensure a second item exists, so a list with
                        // only one item throws here and ends the fill.
                        cmbTCS.Text = cmbTCS.Items[1].ToString();
                       
                    }
                }
                else 
                {
                    cmbTCS.Text = cmbTCS.Items[0].ToString();
                   
                }
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value =ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
              
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
              
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
              
                dataGridView1[4, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12AccId__IM_Charges12AccId.ToString();
              
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
               
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
               
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
               
                dataGridView1[4, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13AccId__IM_Charges13AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value =ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
               
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
               
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
               
                dataGridView1[4, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14AccId__IM_Charges14AccId.ToString();
                
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                
                dataGridView1[4, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15AccId__IM_Charges15AccId.ToString();
               
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
               
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
               
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
               
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off row gets only an account id and an amount, with no rate string.
                dataGridView1[4, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RndOffAccId__IM_RndOffAccId.ToString();
                
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
               
                // The last grid row holds the bill amount.
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
               
            
            }
            catch (Exception Ex)
            {
                // Same logging as in SetChargesPerc. A failure stops the fill but does not roll
                // back any rows already written.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       

        /// <summary>
        /// Splits a string of at least five comma-separated fields: field 1 goes to column 31,
        /// field 2 (parsed as a number) to column 5, field 3 to column 34, field 4 to column 2, and
        /// field 5 is a sign. If a comma is missing, IndexOf gives -1, Substring throws, and the
        /// catch shows and logs the error.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try{
   string strChar = "";
            strChar = strPerc;
           // Each step takes the text up to the next comma, then keeps only what comes after that
           // comma.
           string strAmt= strChar.Substring(0, strChar.IndexOf(','));
           strChar = strChar.Substring(strChar.IndexOf(',') + 1, strChar.Length - strAmt.Length - 1);
           string strPercent = strChar.Substring(0, strChar.IndexOf(','));
           strChar = strChar.Substring(strChar.IndexOf(',') + 1, strChar.Length - strPercent.Length - 1);
            double  dblPercent = Convert.ToDouble(strPercent);
          string  strValSym = strChar.Substring(0, strChar.IndexOf(','));
           strChar = strChar.Substring(strChar.IndexOf(',') + 1, strChar.Length - strValSym.Length - 1);
          string  strSign = strChar.Substring(0, strChar.IndexOf(','));
           strChar = strChar.Substring(strChar.IndexOf(',') + 1, strChar.Length - strSign.Length - 1);
          // Everything after the fourth comma is kept, so any extra commas stay inside the sign.
          string  strAddLess = strChar;
                // Example: "A,100,18,+,%" sets column 31 to "A", column 5 to "100", column 34 to
                // "18" and column 2 to "+".
                dataGridView1[31, intRow].Value = strAmt;
                dataGridView1[5, intRow].Value = dblPercent.ToString();
                dataGridView1[34, intRow].Value = strValSym;
                dataGridView1[2, intRow].Value = strSign;

                // Sign "#" marks a plain value and leaves column 34 as the bare number. Any other
                // sign is put back on the end, so the example above gives "18%", which
                // SetChargesPerc can pack again.
                if (strAddLess == "#")
                {
                    dataGridView1[34, intRow].Value = strValSym;
                }
                else
                {

                    dataGridView1[34, intRow].Value = strValSym+strAddLess;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Places the HSN pick list 250 and 150 pixels right of and below the gbWork group box's
        /// top-left corner, sets its size to 420 by 350, and gives it the company object used for
        /// its lookup.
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
        /// Sets the GST percentage boxes from the HSN rate slabs of the selected code and the value
        /// in txtRate.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // All three boxes are reset first, so with no selection or no matching slab they
                // stay at "0".
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    bool blnIGST = true;
                    // An empty party state code, or one equal to the company's own, counts as
                    // intrastate and uses CGST plus SGST; any other code uses IGST.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    { blnIGST = false; }

                    DataTable dtHSNTran = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSNTran, alstHSNCode.SelId);
                    for (int intx = 0; intx < dtHSNTran.Rows.Count; intx++)
                    {
                        double dblstartRate = 0;
                        double dbEndtRate = 0;
                        double dblRate = 0;
                        // An empty rate box counts as rate 0. Non-numeric text throws and is
                        // reported through the catch.
                        if (txtRate.Text != "")
                        { dblRate = Convert.ToDouble(txtRate.Text.ToString()); }
                        dblstartRate = Double.Parse(dtHSNTran.Rows[intx]["HT_StartRate"].ToString());
                        dbEndtRate = Double.Parse(dtHSNTran.Rows[intx]["HT_EndRate"].ToString());

                        // A slab matches when the rate lies between its start and end rates, both
                        // ends included. Example: rate 500 matches a 0 to 1000 slab.
                        if (dblstartRate <= dblRate && dbEndtRate >= dblRate)
                        {
                            if (!blnIGST)
                            {
                                txtcgstper.Text = dtHSNTran.Rows[intx]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSNTran.Rows[intx]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtHSNTran.Rows[intx]["HT_IGST"].ToString();

                            }
                            // Only the first matching slab in table order is used.
                            break;
                        }
                        else if (dbEndtRate == 0)
                        {
                            // A slab whose end rate is 0 is open-ended and matches without a check
                            // on its start rate. So if it comes before a closed slab that would
                            // match, it wins. Example: rate 1200 with slabs 0–1000 and 1000–0
                            // takes the second.
                            if (!blnIGST)
                            {
                                txtcgstper.Text = dtHSNTran.Rows[intx]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSNTran.Rows[intx]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtHSNTran.Rows[intx]["HT_IGST"].ToString();

                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Same logging as the grid methods. Any percentages set before the failure are
                // kept.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        /// <summary>
        /// Changing the tax type reloads the invoice types allowed for it.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets up the two voucher kinds with "EXPENSE" chosen by default. fill_comboSales1
        /// compares against the text "FIXED ASSETS", so the two strings must stay the same.
        /// </summary>
        public void Fill_cmbVchType()
        {
            cmbVoucherType.Items.Clear();
            cmbVoucherType.Items.Add("EXPENSE");
            cmbVoucherType.Items.Add("FIXED ASSETS");
            cmbVoucherType.Text = "EXPENSE";

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new number is fetched only outside edit mode, so an edited voucher keeps the
            // number it already has.
            if (SaveFlag != "Edit")
                Get_InvNo();
        }

        /// <summary>
        /// Loads the tax types by calling ReadAllTaxType_DataTable with 10, binds them by id, and
        /// preselects id 10. An empty table leaves the combo as it was, and any exception is
        /// ignored without a message.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtTaxType = new DataTable();
                objTaxType.ReadAllTaxType_DataTable(ref dtTaxType, 10);
                if (dtTaxType.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtTaxType;
                    cmbtaxtype.SelectedValue = 10;

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reloads the invoice types for the selected tax type and preselects id 2.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                // If nothing is selected, SelectedValue is null; the exception this causes is
                // swallowed and the old list stays.
                int intIntTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objIntype = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objIntype.Read_InvoiceType_DataTable(intIntTaxType, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    // If the loaded table has no id 2, the preselection fails.
                    cmbInvType.SelectedValue = 2;

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Loads the expense account list from one or more account-group ids passed as a
        /// comma-separated string.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dt = new DataTable();
                // Expense vouchers list accounts from both the direct and the indirect expense
                // groups, joined with a comma.
                string pDORef = Program.oGlobal.GrpDirectExp.ToString()+","+Program.oGlobal.GrpInDirectExp.ToString();
                // Fixed-asset vouchers list accounts from the fixed-assets group only.
                if (cmbVoucherType.Text == "FIXED ASSETS")
                {
                    pDORef = Program.oGlobal.GrpFixedAssets.ToString();
                }
                // Only the group list varies here; the remaining arguments are the fixed values 0,
                // 0, "0", "" and "".
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(pDORef, 0L, 0L, "0", "", "", ref dt);
                if (dt.Rows.Count > 0)
                {
                    // Binding shows account names and keeps account ids as values. An empty result
                    // leaves the previous list, and failures are ignored without a message.
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
            }
            catch (Exception)
            {
            }

        }
    }
}
