/*
 * Moves data between the sales-return invoice grid and the rest of the form. The grid's block of
 * summary rows at the bottom is read into ObjInvoice, and each charge or tax row is packed into a
 * comma-separated string. A double-clicked item row is copied back into the entry controls. Grid
 * edits trigger a recalculation through AmiGridView.InvoiceGridCalculate, after which the last
 * row's piece count and line total are shown in txtP and txtTotal. The field Flag links editing
 * and deleting: filling the controls from a row sets it to "E", and while it holds that value row
 * deletion is refused; each non-empty method catches its own exceptions, shows the message and
 * writes it to the exception log.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Utilites;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Reports;
using ClassLibrary1;
using CrystalDecisions.Shared;
using Microsoft.VisualBasic;
using ObbeNix;
using System.Diagnostics;
using SyncModels;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressSRNew : Form
    {
        #region Not Use      
        /// <summary>
        /// Copies the grid's last 33 rows into ObjInvoice by position counted from the end.
        /// Count-33 gives pieces, quantity and the first total; Count-32 to Count-28 are charges 1
        /// to 5; Count-27 is total 2; Count-26 to Count-22 are taxes 1 to 5; Count-21 is total 3;
        /// Count-20 to Count-16 are charges 6 to 10; Count-15 is total 4; Count-14 to Count-10 are
        /// taxes 6 to 10; Count-9 is total 5; Count-8 to Count-4 are charges 11 to 15; Count-3 is
        /// total 6; then come round-off and bill amount. Adding or removing a summary row shifts
        /// every mapping.
        /// </summary>
        private void SetChargesAndTotal()
        {
            #region "Set"
            //To set Module Value and Grid Value to Object.
            try
            { 
 
                // Pieces and quantity are assigned only when the cell holds text, so an empty cell
                // leaves the previous ObjInvoice value in place rather than setting zero.
                if (dataGridView1[(int)OutGridInvoice.PCS, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[(int)OutGridInvoice.PCS, (dataGridView1.Rows.Count - 33)].Value.ToString() !=  "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.PCS, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[(int)OutGridInvoice.QTY, (dataGridView1.Rows.Count - 33)].Value != null && dataGridView1[(int)OutGridInvoice.QTY, (dataGridView1.Rows.Count - 33)].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.QTY, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                if (dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 33)].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 33)].Value.ToString());
                }
                // Each charge or tax slot takes three values from one row: the ITEMGROUP text as
                // its description, the packed string from SetChargesPerc as its Perc value, and
                // LINETOTAL as its amount. For this slot a null amount cell raises a
                // NullReferenceException, and every slot after it keeps its previous value.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 32)].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc((dataGridView1.Rows.Count - 32));
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 32)].Value.ToString());


                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 31)].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc((dataGridView1.Rows.Count - 31));
                if (dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 31)].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 31)].Value.ToString());
                }
 
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 30)].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc((dataGridView1.Rows.Count - 30));
                if (dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 30)].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 30)].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 29)].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc((dataGridView1.Rows.Count - 29));
                if (dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 29)].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 29)].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 28)].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc((dataGridView1.Rows.Count - 28));
                if (dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 28)].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 28)].Value.ToString());
                }
                // This method does no arithmetic; every total and amount is read as the grid
                // already holds it in LINETOTAL.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 27)].Value.ToString());

                // Taxes 1 to 3 test their amount for null like charges 2 to 5, while taxes 4 and 5
                // and every row from Count-20 onward convert the amount cell directly.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 26)].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc((dataGridView1.Rows.Count - 26));
                if (dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 26)].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 26)].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 25)].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc((dataGridView1.Rows.Count - 25));
                if (dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 25)].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 25)].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 24)].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc((dataGridView1.Rows.Count - 24));
                if (dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 24)].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 24)].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 23)].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc((dataGridView1.Rows.Count - 23));
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 23)].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 22)].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc((dataGridView1.Rows.Count - 22));
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 22)].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 21)].Value.ToString());

                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 20)].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc((dataGridView1.Rows.Count - 20));
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 20)].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 19)].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc((dataGridView1.Rows.Count - 19));
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 19)].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 18)].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc((dataGridView1.Rows.Count - 18));
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 18)].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 17)].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc((dataGridView1.Rows.Count - 17));
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 17)].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 16)].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc((dataGridView1.Rows.Count - 16));
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 16)].Value.ToString());
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 15)].Value.ToString());

                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 14)].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc((dataGridView1.Rows.Count - 14));
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 14)].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 13)].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc((dataGridView1.Rows.Count - 13));
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 13)].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 12)].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc((dataGridView1.Rows.Count - 12));
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 12)].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 11)].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc((dataGridView1.Rows.Count - 11));
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 11)].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 10)].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc((dataGridView1.Rows.Count - 10));
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 10)].Value.ToString());

                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 9)].Value.ToString());

                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 8)].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc((dataGridView1.Rows.Count - 8));
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 8)].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 7)].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc((dataGridView1.Rows.Count - 7));
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 7)].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 6)].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc((dataGridView1.Rows.Count - 6));
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 6)].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 5)].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc((dataGridView1.Rows.Count - 5));
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 5)].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[(int)OutGridInvoice.ITEMGROUP, (dataGridView1.Rows.Count - 4)].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc((dataGridView1.Rows.Count - 4));
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 4)].Value.ToString());
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 3)].Value.ToString());

                // The last two rows hold the round-off and the final bill amount, so after a
                // complete run ObjInvoice's bill amount equals the grid's final LINETOTAL.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 2)].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.LINETOTAL, (dataGridView1.Rows.Count - 1)].Value.ToString());
            }
            catch (Exception ex)
            {
 
                // The text has the form "Err ~ form ~ method() : message Source : source". It is
                // shown and logged, and nothing is rethrown, so a failure midway leaves ObjInvoice
                // with only the slots assigned before it.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
 
            }
            #endregion
        }
        #endregion


        #region "OtherProbe"
        /// <summary>
        /// Packs one charge or tax row into "CALTYPE,amount,rate,ITEMGROUPID,sign". The amount
        /// comes from the ITEMNAME cell, with 0 when it is empty. The rate and sign are split from
        /// the RATESIGN text: a trailing *, x, X, % or = becomes the sign and the rest the rate, so
        /// "5%" gives rate 5 and sign "%". Any other text is taken whole as the rate with sign "#",
        /// and empty text gives rate 0 and sign "#".
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            { 
 
            string strChargesData;
            double ChargesAmt, ChargesRate;
            string Rate1, sign, strChargesDesc;
            //Charges Column Name.
            string ChargesColumnName = dataGridView1[(int)OutGridInvoice.CALTYPE, intRow].Value.ToString();

            // On these rows the ITEMNAME cell is read as the charge amount; null or empty counts
            // as 0, and non-numeric text throws and ends in the catch.
            if (dataGridView1[(int)OutGridInvoice.ITEMNAME, intRow].Value == null || dataGridView1[(int)OutGridInvoice.ITEMNAME, intRow].Value.ToString() == "")
            {
                ChargesAmt = 0;
            }
            else
            {
                ChargesAmt = Convert.ToDouble(dataGridView1[(int)OutGridInvoice.ITEMNAME, intRow].Value.ToString());
            }
            if (dataGridView1[(int)OutGridInvoice.RATESIGN, intRow].Value == null || dataGridView1[(int)OutGridInvoice.RATESIGN, intRow].Value.ToString() == "")
            {
                Rate1 = "";
                ChargesRate = 0;
            }
            else
            {
                // The raw RATESIGN text is kept in Rate1; the checks below decide how much of it
                // is number and how much is suffix.
                Rate1 = dataGridView1[(int)OutGridInvoice.RATESIGN, intRow].Value.ToString();
            }
            strChargesDesc = dataGridView1[(int)OutGridInvoice.ITEMGROUPID, intRow].Value.ToString();
            sign = " ";
            ChargesRate = 0;
            // A single character cannot hold both a number and a suffix, so length 1 is parsed
            // whole: "7" gives rate 7, but a lone "%" fails double.Parse and the method returns
            // null.
            if (Rate1.Length > 1)
            {
                string strVal = Rate1.Substring(Rate1.Length - 1, 1);
                if (strVal == "*" | strVal == "x" | strVal == "X" | strVal == "%" | strVal == "=")
                {
                    sign = strVal;
                    // Example: "2.5x" ends in x, so sign becomes "x" and the remaining "2.5"
                    // parses to rate 2.5; text like "ab%" leaves "ab", which double.Parse rejects.
                    ChargesRate = double.Parse(Rate1.Substring(0, Rate1.Length - 1));
                }
                else
                {
                    // The last character is not one of the five signs, so the whole text must be a
                    // number: "12.5" gives rate 12.5 with sign "#".
                    sign = "#";
                    ChargesRate = double.Parse(Rate1.ToString());
                }
            }
            else if (Rate1.Length == 1)
            {
                ChargesRate = double.Parse(Rate1);
                sign = "#";
            }
            else
            {
                ChargesRate = 0;
                sign = "#";
            }

            // The five fields are joined in this fixed order with commas, so anything reading a
            // Perc value must split them in the same order.
            strChargesData = ChargesColumnName + "," + ChargesAmt + "," + ChargesRate + "," + strChargesDesc + "," + sign;

            return strChargesData;
            }
            catch (Exception ex)
            {
 
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // null tells the caller the row could not be packed; SetChargesAndTotal assigns it
                // to the Perc member without checking.
                return null;
            }

        }
 
 

        #endregion
        #region "button"
        /// <summary>
        /// Closes the sales-return form, first asking for confirmation when the company settings
        /// require it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            { 
                // The user is asked to confirm only when the CloseWindowProbing setting read from
                // the Common section of the company INI file equals "T"; any other value closes
                // without a prompt.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult Result = MessageBox.Show("Do You want to Close the Sales Return ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (Result == DialogResult.No)
                    {

                        return;
                    }
                }
                // Edit, View and every other SaveFlag value all reach Close, so once past the
                // prompt the form always closes.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {


                    Close();

                }

                else
                {
                    Close();
                }

            }
            catch (Exception ex)
            {
 
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
 
            }
        }
        #endregion 

        #region "others"
        /// <summary>
        /// Turns the typed challan number into the matching invoice number through
        /// Program.ObjInvoiceDL.GetInvoiceNumber.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
 
                int intChallanNo = 0;
                // Empty text maps to challan number 0, which is still passed to GetInvoiceNumber;
                // text that is not an integer makes Convert.ToInt32 throw, and the error box
                // appears on that change.
                if (txtInvNo.Text.Length > 0)
                {
                    intChallanNo = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intChallanNo);
                // txtChallanNo is rewritten from the parsed integer, so typing "007" shows "7"
                // there.
                txtChallanNo.Text = intChallanNo.ToString();

            }
            catch (Exception ex)
            {
 
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
 
            }

        }
        /// <summary>
        /// Recalculates the grid when the current cell moves, but only while blnGridChanged is
        /// true; while it is false, moving between cells changes nothing.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
 
                if (blnGridChanged == true)
                {
                    // InvoiceGridCalculate gets the grid by ref with "F", and the next lines
                    // expect it to leave the totals in the last row. They read PCS and LINETOTAL
                    // from Rows.Count - 1, and a null in either cell throws and is reported.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    //Invoice Grid Total Set Function.
                    int Row = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[(int)OutGridInvoice.PCS, Row - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[(int)OutGridInvoice.LINETOTAL, Row - 1].Value.ToString();

                }
            }
            catch (Exception ex)
            {
 
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
 
            }
        }

        /// <summary>
        /// Loads the current grid row into the entry controls so it can be edited, and marks the
        /// form as editing.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // CurrentRow is null when no row is current; dr.Index then throws and the catch
                // reports it.
                dr = dataGridView1.CurrentRow;

                // Only a row with a non-empty ATTRIBUTE equal to "I" and an ITEM text without 'T'
                // is loaded; any other row leaves the controls and Flag untouched.
                if (dataGridView1[(int)OutGridInvoice.ATTRIBUTE, dr.Index].Value != null && dataGridView1[(int)OutGridInvoice.ATTRIBUTE, dr.Index].Value.ToString() != "")
                {
                    if (dataGridView1[(int)OutGridInvoice.ITEM, dr.Index].Value.ToString().Contains('T') == false)
                    {
                        if (dataGridView1[(int)OutGridInvoice.ATTRIBUTE, dr.Index].Value.ToString() == "I")
                        {
                            // IntRow records which grid row is being edited, and GrpId plus the
                            // alstItem selection restore the row's group and item in the lookup
                            // controls.
                            IntRow = dr.Index;
 
                            GrpId = int.Parse(dataGridView1[(int)OutGridInvoice.ITEMGROUPID, dr.Index].Value.ToString());
 
                            string tes = dataGridView1[(int)OutGridInvoice.ITEMGROUP, dr.Index].Value.ToString();
                            cmbGroup.Text = tes.ToString();
 
                            alstItem.SelGroup = tes.ToString();
                            alstItem.SelGroupId = GrpId;
                            int tes1 = int.Parse(dataGridView1[(int)OutGridInvoice.ITEMID, dr.Index].Value.ToString());

                            string tes2 = dataGridView1[(int)OutGridInvoice.ITEMNAME, dr.Index].Value.ToString();
                            alstItem.SelText = tes2.ToString();
                            alstItem.SelId = tes1;
                            string tes4 = dataGridView1[(int)OutGridInvoice.ITEMDESC, dr.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[(int)OutGridInvoice.PCS, dr.Index].Value.ToString();
                            txtDesign.Text = dataGridView1[(int)OutGridInvoice.ITEMDESC, dr.Index].Value.ToString();

                            txtItemRemarks.Text = dataGridView1[(int)OutGridInvoice.IRemarks, dr.Index].Value.ToString();
                            txtTrnasBaleNo.Text = dataGridView1[(int)OutGridInvoice.TBNO, dr.Index].Value.ToString();

                            // The go-down box is overwritten only when CHALLANNO has text, so an
                            // empty cell keeps whatever cmbGoDown showed before.
                            if (dataGridView1[(int)OutGridInvoice.CHALLANNO, dr.Index].Value != null && dataGridView1[(int)OutGridInvoice.CHALLANNO, dr.Index].Value.ToString() != "")
                            {

                                cmbGoDown.Text = dataGridView1[(int)OutGridInvoice.CHALLANNO, dr.Index].Value.ToString();
                            }
                            txtPcs.Text = dataGridView1[(int)OutGridInvoice.PCS, dr.Index].Value.ToString();
                            txtCut.Text = dataGridView1[(int)OutGridInvoice.LOT, dr.Index].Value.ToString();
                            txtRate.Text = dataGridView1[(int)OutGridInvoice.RATESIGN, dr.Index].Value.ToString();
                            txtRate.Text = dataGridView1[(int)OutGridInvoice.RATESIGN, dr.Index].Value.ToString();

                            // Flag "E" marks an edit in progress; dataGridView1_UserDeletingRow
                            // refuses any deletion while Flag holds this value.
                            Flag = "E";

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The caption switches to Edit before the row is checked, so it reads Edit even
                // when Fill_Controls_From_GridView skips a row that is not an item.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
 
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
 
            }
        }
        #endregion

        #region "NotUse"
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }
        #endregion
        /// <summary>
        /// Does the same recalculation and total display as dataGridView1_CurrentCellChanged, here
        /// on each cell value change while blnGridChanged is true.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
 
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    //Invoice Grid Total Set Function.
                    int Row = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[(int)OutGridInvoice.PCS, Row - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[(int)OutGridInvoice.LINETOTAL, Row - 1].Value.ToString();

                }
            }
            catch (Exception ex)
            {
 
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
 
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
                // Start and End entries go to the general log through WriteLog, separate from the
                // exception log used in the catch.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // While an edit is in progress, the deletion is cancelled and the row kept visible
                // so the grid and the edit controls stay in step.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                long QtyTendaChadao = dataGridView1.Rows.Count;
                string ItemFlagXXX = "";

                // The row is identified by e.Row, the row being deleted.
                int rowInd = e.Row.Index;

                // Only item rows, with ATTRIBUTE "I", go on to confirmation; any other row is
                // cancelled below. A null ATTRIBUTE throws here, and because e.Cancel is still
                // false the catch lets the deletion proceed.
                if (dataGridView1[(int)OutGridInvoice.ATTRIBUTE, (rowInd)].Value.ToString() == "I")
                {
                    ItemFlagXXX = "T";
                }

                if (ItemFlagXXX == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());

                    // The confirmation decides the outcome. Delete_RowFrom_ItemGridView sets
                    // e.Cancel on No, and a Yes leaves it false so the grid removes the row.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The End entry is written for every item row that reaches the confirmation,
                // whichever answer is given, but not for cancelled non-item rows.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }
        /// <summary>
        /// Asks the user to confirm a pending row deletion and acts only through e: Yes leaves
        /// e.Cancel false so the grid goes on to remove the row, and No cancels it.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {

            try
            {
 
                DialogResult Res = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (Res)
                {
                    case DialogResult.Yes:
                        // The recalculation and the customer selection handler run in
                        // UserDeletedRow, once the row has left the grid.
                        break;
                    case DialogResult.No:

                        // Setting Visible back to true keeps the row on screen after the cancel,
                        // matching the other cancel paths in dataGridView1_UserDeletingRow.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
 
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
 
            }
        }              

    }
}
