/*
 * Copies the totals, charges, taxes, round-off and bill amount shown in the grid's footer rows
 * into the ObjInvoice object, reading every footer row by its distance from the last grid row.
 * SetChargesAndTotal walks those rows in a fixed order. For each charge or tax row it calls
 * SetChargesPerc, which packs that row's type, weight, rate and calculation mode into one
 * comma-separated string. Both methods work only through dataGridView1, ObjInvoice and the shared
 * LogMessage field. Each catches its own exceptions, shows them in a message box and writes them
 * to the exception log instead of rethrowing.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using ABM6_Invoice.Defination;
using IxveRix.Defination;

#endregion

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeNew : Form
    {
        /// <summary>
        /// Maps a fixed footer layout to invoice fields. Counting up from Rows.Count - 33, the
        /// grid's last 33 rows are: the item total row, charges 1-5, subtotal 2, taxes 1-5,
        /// subtotal 3, charges 6-10, subtotal 4, taxes 6-10, subtotal 5, charges 11-15, subtotal 6,
        /// round-off and bill amount. Column 3 holds a row's description and column 55 its amount.
        /// The grid therefore needs at least 33 rows, and adding or removing a footer row changes
        /// which row every offset lands on.
        /// </summary>
        void SetChargesAndTotal()
        {
            // Any exception stops the copy where it happens. Properties assigned before that point
            // keep their new values, later ones keep whatever they held, and the caller sees
            // nothing but the message box.
            try  
            {
                // Defaulting to "T" means a missing or empty flag cell counts as rounding on.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // Column 0 of the round-off row (Rows.Count - 2) carries the rounding flag. Its
                // text must be one Convert.ToBoolean accepts, such as "True" or "False", or a
                // FormatException ends the method here.
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    bool isrnd = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (isrnd)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    } else {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }

                // Row Rows.Count - 33 holds the item totals. Each of these fields is overwritten
                // only when its cell has text, so an empty cell leaves the field at its previous
                // value rather than zeroing it.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                // Columns 35, 42, 45, 47, 49, 51, 52 and 55 of the same row feed the gross amount,
                // discount, taxable value, CGST, SGST, IGST, GST and net amount, in that order.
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

                // Unlike the fields above, TotalAmt01 is reset to 0 when the net amount cell is
                // empty. So it equals GNetAmt when the cell has text, and is 0 while GNetAmt keeps
                // its old value otherwise.
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // The description is read with ToString and no null check, so a null cell here
                // throws and skips every remaining row.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc returns null instead of throwing when its row cannot be read, so
                // a Perc field can end up null while this method carries on.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 2-5, a null amount here is mapped to 0.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());


                // Every charge and tax row follows the same three steps: description from column
                // 3, rate string from SetChargesPerc, then amount from column 55.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                // For charges 1-5 and taxes 1-3, a null amount is stored as 0. The later rows
                // expect a value to be present.
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());
                }


                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                
                
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                
                
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                
                // Subtotal rows have no rate of their own, so only their column 55 amount is read.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
                // Taxes 1-5 start at Rows.Count - 26, right after subtotal 2, and use the same
                // column layout as the charge rows.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                
                
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                
                
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                
                
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From tax 4 onward the amount is converted with no null check. A null cell
                // throws, the catch reports it, and every field from here down to the account IDs
                // stays unset.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());
                
                
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
                
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());
                // Charges 6-10 follow subtotal 3 and occupy Rows.Count - 20 through Rows.Count -
                // 16.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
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
                
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());
                // Taxes 6-10 occupy Rows.Count - 14 through Rows.Count - 10; taxes 7-10 are tied
                // to fixed accounts at the end of the method.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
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
                
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());
                // Charges 11-15 occupy Rows.Count - 8 through Rows.Count - 4; charge 11 is the one
                // given the TCS account below.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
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
                
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                // The round-off row is the same row whose column 0 supplied RndFlag, and the last
                // grid row holds the final bill amount.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());

                // These account IDs come from Program.oGlobal, not the grid, so they are set only
                // when every grid read above succeeded. Charge 11, taxes 7-10 and the round-off
                // get fixed accounts here; no other charge or tax row is given one in this method.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffPurchase;
            }
            catch (Exception ex)
            {
                // LogMessage is a form-level field shared with SetChargesPerc, so it holds
                // whichever error was reported last. The text names the form, this method, the
                // exception message and its source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds the rate string for one charge or tax row as type, weight, amount, calc-on text
        /// and mode, taken from columns 31, 5, 34 (parsed) and 2, with the mode derived from column
        /// 34. Example: type A, a null weight cell, rate cell "5%" and calc-on text Gross give
        /// "A,0,5,Gross,%". Returns null after reporting the error if any read or parse fails.
        /// </summary>
        string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read with ToString and no null check, so a null there goes
                // to the catch and the method returns null.
                string mtxtType = dataGridView1[31, intRow].Value.ToString();

                double mtxtFrtWt2;
                // A null weight cell becomes 0, which appears as "0" in the result string.
                if (dataGridView1[5, intRow].Value == null)
                {
                    mtxtFrtWt2 = 0;
                }
                else
                {
                    mtxtFrtWt2 = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                
                double mtxtPercntAmt;
                string mtxtPercntDC=null;

                // A null rate cell is treated as empty text, which falls to the last branch below
                // and yields amount 0 with mode "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    mtxtPercntDC = "";
                    mtxtPercntAmt = 0;
                }
                else
                {
                    mtxtPercntDC = dataGridView1[34, intRow].Value.ToString();
                }



                string mcboPercntCalcOn_Text=dataGridView1[2, intRow].Value.ToString();

                string mcboPercntCalcOn_Code = " ";
                mtxtPercntAmt = 0;

                // A trailing *, x, X, % or = marks the calculation mode and is stripped before
                // parsing, so "2.5%" gives amount 2.5 and mode "%". Any other ending means the
                // whole text is the number, so "12.5" gives 12.5 and mode "#".
                if (mtxtPercntDC.Length > 1)
                {
                    string t = mtxtPercntDC.Substring(mtxtPercntDC.Length - 1, 1);
                    if (t == "*" | t == "x" | t == "X" | t == "%" | t == "=")
                    {
                        mcboPercntCalcOn_Code = t;
                        // double.Parse uses the current culture, so the decimal separator expected
                        // in the rate text follows the machine's regional settings; text such as
                        // "abc%" throws and the method returns null.
                        mtxtPercntAmt = double.Parse(mtxtPercntDC.Substring(0, mtxtPercntDC.Length - 1));
                    }
                    else
                    {
                        mcboPercntCalcOn_Code = "#";
                        mtxtPercntAmt = double.Parse(mtxtPercntDC.ToString());
                    }
                }
                else if (mtxtPercntDC.Length == 1)
                {
                    // A one-character rate has no room for a mode suffix, so it is parsed whole
                    // with mode "#". A lone "%" therefore fails double.Parse and the method
                    // returns null.
                    mtxtPercntAmt = double.Parse(mtxtPercntDC);
                    mcboPercntCalcOn_Code = "#";
                }
                else
                {
                    mtxtPercntAmt = 0;
                    mcboPercntCalcOn_Code = "#";
                }

                // The five parts are joined in fixed order with commas. The two doubles are turned
                // into text with the current culture's default formatting, so 7 appears as "7"
                // rather than "7.00".
                string strChargesPerc = mtxtType + "," + mtxtFrtWt2 + "," + mtxtPercntAmt + "," + mcboPercntCalcOn_Text + "," + mcboPercntCalcOn_Code;
                return strChargesPerc;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null rather than rethrowing lets SetChargesAndTotal keep going, so the
                // matching Perc property receives null.
                return null;
                
            }
        }
	}

}
