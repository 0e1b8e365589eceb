/*
 * Copies the fixed block of summary rows at the bottom of dataGridView1 into ObjInvoice: six
 * running totals, fifteen charges, ten taxes, a round-off and the bill amount. Each row is
 * addressed by its distance from Rows.Count, so the last 33 rows of the grid must follow that
 * fixed layout. For each charge or tax row, column 3 gives the description, column 4 the account
 * id and column 35 the amount. SetChargesPerc packs a row's columns 31, 5, 34 and 2 into one
 * comma-separated string, which is stored as that row's Perc field. Both methods catch every
 * exception, show it in a message box and write it to the exception log.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Challan.Defination;
using ABM6_Complaint.Defination;
using ABM6_Invoice.Defination;
using ABM6_Quote.Defination;
using Excel = Microsoft.Office.Interop.Excel;


using System.Windows.Forms.DataVisualization.Charting;


using Newtonsoft.Json;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew : Form
    {

        /// <summary>
        /// Reads the bottom 33 grid rows in one pass, from Rows.Count - 33 down to Rows.Count - 1.
        /// Groups of five charges or five taxes alternate with the total row that follows them
        /// (TotalAmt01 to TotalAmt06), and the round-off and bill rows come last. With 40 rows, for
        /// example, index 7 is TotalAmt01, 8 to 12 are Charges01 to 05, 13 is TotalAmt02 and index
        /// 39 is the bill amount. A grid with fewer than 33 rows gives a negative index, which
        /// lands in the catch block before any field is set.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // The whole method shares one try block. The first exception skips every later
            // assignment, while the ObjInvoice fields already set keep their new values, so a
            // failure leaves the invoice part updated.
            try
            {
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // The account id is set only when column 4 holds non-blank text. A null or blank
                // cell leaves whatever value Charges01AccId already had instead of clearing it.
                // Text that is not a whole number makes Convert.ToInt64 throw and ends the method
                // through the catch block.
                if (dataGridView1[4, dataGridView1.Rows.Count - 32].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 32].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges01AccId__IM_Charges01AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 32].Value.ToString());
                }
                // Unlike the account id and amount, the description cell has no null test. Column
                // 3 must hold a value on every summary row, or ToString throws and every later
                // field is left unset.
                this.ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field receives the packed "phase,amount,perc,desc,operator" string
                // built by SetChargesPerc, not a number. If that call fails, it shows its own
                // message box and returns null, this field becomes null, and this method carries
                // on with the next row.
                this.ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // As with charges 02-05 and taxes 01-03, a null amount here gives 0.
                this.ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                // Rows.Count - 31 to Rows.Count - 28 repeat the Charges01 pattern for Charges02 to
                // Charges05, each with a null-to-zero amount.
                if (dataGridView1[4, dataGridView1.Rows.Count - 31].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 31].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges02AccId__IM_Charges02AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                this.ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                this.ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                //Adjusted Spaces Shifts in Spreadsheet - Added Check for 'Null'	21.06.18
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                if (dataGridView1[4, dataGridView1.Rows.Count - 30].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 30].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges03AccId__IM_Charges03AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                this.ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                this.ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                //Adjusted Spaces Shifts in Spreadsheet - Added Check for 'Null'	21.06.18
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                if (dataGridView1[4, dataGridView1.Rows.Count - 29].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 29].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges04AccId__IM_Charges04AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                this.ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                this.ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                //Adjusted Spaces Shifts in Spreadsheet - Added Check for 'Null'	21.06.18
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                if (dataGridView1[4, dataGridView1.Rows.Count - 28].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 28].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges05AccId__IM_Charges05AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                this.ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                this.ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                //Adjusted Spaces Shifts in Spreadsheet - Added Check for 'Null'	21.06.18
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }

                // Rows.Count - 27 holds TotalAmt02, the total after the first five charges. Its
                // cell is converted with no null test, so it must always hold a value.
                this.ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // Rows.Count - 26 to Rows.Count - 22 are the first five tax rows, read with the
                // same account id, description, Perc and amount steps as the charges.
                if (dataGridView1[4, dataGridView1.Rows.Count - 26].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 26].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Tax01AccId__IM_Tax01AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                this.ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                this.ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                //Adjusted Spaces Shifts in Spreadsheet - Added Check for 'Null'	21.06.18
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }

                if (dataGridView1[4, dataGridView1.Rows.Count - 25].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 25].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Tax02AccId__IM_Tax02AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                this.ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                this.ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                //Adjusted Spaces Shifts in Spreadsheet - Added Check for 'Null'	21.06.18
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                if (dataGridView1[4, dataGridView1.Rows.Count - 24].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 24].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Tax03AccId__IM_Tax03AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                this.ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                this.ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                //Adjusted Spaces Shifts in Spreadsheet - Added Check for 'Null'	21.06.18
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }

                if (dataGridView1[4, dataGridView1.Rows.Count - 23].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 23].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Tax04AccId__IM_Tax04AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 23].Value.ToString());
                }
                this.ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                this.ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 onward, every amount cell is converted without a null check. Each of
                // these column 35 cells must hold a number, or the catch block ends the method and
                // the remaining taxes, charges, totals, round-off and bill amount keep their
                // previous values.
                this.ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 22].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 22].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Tax05AccId__IM_Tax05AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 22].Value.ToString());
                }
                this.ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                this.ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                this.ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                // Rows.Count - 21 holds TotalAmt03, the total after taxes 01 to 05.
                this.ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Rows.Count - 20 to Rows.Count - 16 hold Charges06 to Charges10, the second group
                // of charges.
                if (dataGridView1[4, dataGridView1.Rows.Count - 20].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 20].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges06AccId__IM_Charges06AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 20].Value.ToString());
                }
                this.ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                this.ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                this.ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 19].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 19].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges07AccId__IM_Charges07AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 19].Value.ToString());
                }
                this.ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                this.ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                this.ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 18].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 18].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges08AccId__IM_Charges08AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 18].Value.ToString());
                }
                this.ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                this.ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                this.ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 17].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 17].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges09AccId__IM_Charges09AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 17].Value.ToString());
                }
                this.ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                this.ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                this.ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 16].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 16].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges10AccId__IM_Charges10AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 16].Value.ToString());
                }
                this.ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                this.ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                this.ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                // Rows.Count - 15 holds TotalAmt04, the total after Charges06 to Charges10.
                this.ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // Rows.Count - 14 to Rows.Count - 10 hold taxes 06 to 10, the second group of
                // taxes.
                if (dataGridView1[4, dataGridView1.Rows.Count - 14].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 14].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Tax06AccId__IM_Tax06AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 14].Value.ToString());
                }
                this.ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                this.ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                this.ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 13].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 13].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Tax07AccId__IM_Tax07AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 13].Value.ToString());
                }
                this.ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                this.ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                this.ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 12].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 12].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Tax08AccId__IM_Tax08AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 12].Value.ToString());
                }
                this.ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                this.ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                this.ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 11].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 11].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Tax09AccId__IM_Tax09AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 11].Value.ToString());
                }
                this.ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                this.ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                this.ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 10].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 10].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Tax10AccId__IM_Tax10AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 10].Value.ToString());
                }
                this.ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                this.ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                this.ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                // Rows.Count - 9 holds TotalAmt05, the total after taxes 06 to 10.
                this.ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());


                // Rows.Count - 8 to Rows.Count - 4 hold Charges11 to Charges15, the last group of
                // charges.
                if (dataGridView1[4, dataGridView1.Rows.Count - 8].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 8].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges11AccId__IM_Charges11AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 8].Value.ToString());
                }
                this.ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                this.ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                this.ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 7].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 7].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges12AccId__IM_Charges12AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 7].Value.ToString());
                }
                this.ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                this.ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                this.ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 6].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 6].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges13AccId__IM_Charges13AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 6].Value.ToString());
                }
                this.ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                this.ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                this.ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 5].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 5].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges14AccId__IM_Charges14AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 5].Value.ToString());
                }
                this.ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                this.ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                this.ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                if (dataGridView1[4, dataGridView1.Rows.Count - 4].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 4].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.Charges15AccId__IM_Charges15AccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 4].Value.ToString());
                }
                this.ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                this.ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                this.ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // Rows.Count - 3 holds TotalAmt06, the total after the last group of charges.
                this.ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());

                // The round-off row, Rows.Count - 2, has an account id and an amount. Unlike the
                // charge and tax rows, it has no description or Perc string.
                if (dataGridView1[4, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[4, dataGridView1.Rows.Count - 2].Value.ToString().Trim() != "")
                {
                    this.ObjInvoice.RndOffAccId__IM_RndOffAccId = Convert.ToInt64(dataGridView1[4, dataGridView1.Rows.Count - 2].Value.ToString());
                }
                // The round-off amount is taken from column 35 as it stands; nothing in this
                // method adds or checks it against the totals.
                this.ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // The last grid row holds the final bill amount. It is the only row read at
                // Rows.Count - 1, and it is read only if every earlier step succeeded.
                this.ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception e)
            {
                // The message joins the form name, the method name found through reflection, the
                // exception message and its source, separated by tildes and a colon. The same
                // format is used in SetChargesPerc.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                // MessageBox.Show is modal and waits for the user to close it, so the log entry on
                // the next line is written only after the dialog is dismissed.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the Perc string for one grid row by joining five values with commas: the text in
        /// column 31, the number in column 5 (0 if null), the number parsed from column 34, the
        /// text in column 2, and an operator character. The caller stores the result as it is. On
        /// any exception, the method shows and logs the error and returns null.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 has no null test here, so a null cell throws and the method returns
                // null.
                string phase = dataGridView1[31, intRow].Value.ToString();
                double Amt;
                if (dataGridView1[5, intRow].Value == null)
                    Amt = 0;
                else Amt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                double Perc;
                string calc;
                // A null cell in column 34 becomes an empty string, which the length checks below
                // turn into Perc 0 with operator "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    calc = "";
                    Perc = 0;
                }
                else
                    calc = dataGridView1[34, intRow].Value.ToString();
                // Column 2 is copied as it stands, with no null test. Any commas in it end up
                // inside the returned string along with the commas that separate the fields.
                string desc = dataGridView1[2, intRow].Value.ToString();

                // Each branch below sets Operator, so the initial space never reaches the returned
                // string.
                string Operator = " ";
                Perc = 0;

                // The operator comes from the last character of column 34, and the rest of the
                // text must parse as a number. For example, "18%" gives Perc 18 with operator "%",
                // "2.5x" gives 2.5 with "x", and "12" gives 12 with "#".
                if (calc.Length > 1)
                {
                    string lastChar = calc.Substring(calc.Length - 1, 1);
                    // The single | operators evaluate every comparison, but with plain string
                    // tests the result is the same as with ||. Only these five suffixes are
                    // treated as operators.
                    if (lastChar == "*" | lastChar == "x" | lastChar == "X" | lastChar == "%" | lastChar == "=")
                    {
                        Operator = lastChar;
                        // double.Parse uses the current culture. Text such as "abc%" or a bare "%"
                        // followed by nothing numeric throws, and the method returns null.
                        Perc = double.Parse(calc.Substring(0, calc.Length - 1));
                    }
                    else
                    {
                        // With no recognised suffix, the whole text must be a number, and "#"
                        // marks that no operator was given.
                        Operator = "#";
                        Perc = double.Parse(calc.ToString());
                    }
                }
                else if (calc.Length == 1)
                {
                    // A one-character value must be a digit. A lone "%" or "x" fails to parse
                    // here, because the suffix check above applies only to values longer than one
                    // character.
                    Perc = double.Parse(calc);
                    Operator = "#";
                }
                else
                {
                    // An empty column 34 value gives Perc 0 with operator "#".
                    Perc = 0;
                    Operator = "#";
                }

                // Amt and Perc are turned into text by string concatenation, so they use the
                // current culture's number format. For example, phase "A", Amt 100, Perc 18, desc
                // "Freight" and operator "%" give "A,100,18,Freight,%".
                string values = phase + "," + Amt + "," + Perc + "," + desc + "," + Operator;
                return values;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The caller does not check for null, so a failure here is stored as a null Perc
                // field on ObjInvoice, after the message box has been shown.
                return null;
            }
        }
    }
}
