/*
 * Copies a loaded invoice's charges, taxes, running totals, round-off and bill amount from
 * ObjInvoice into the fixed footer rows at the bottom of dataGridView1. FillSetChargesAndTotal
 * finds each footer row by counting back from Rows.Count, so the footer is always the last 33 rows
 * of the grid. For each charge or tax row it writes the description, then passes the packed
 * percentage string to ReversSetChargesPerc, then writes the amount. ReversSetChargesPerc splits
 * that string into separate columns of the same row. Both methods catch exceptions and report them
 * the same way, through the shared LogMessage field, a message box and the global exception log.
 */
#region NameSpaces.

using System;
using System.Windows.Forms;
using System.Reflection;

using System.Resources;
using System.Data.SqlClient;
using ABM6_Invoice.Defination;
using ABM6_Invoice;
using ExpandableGridView;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using IxveRix.Defination;


using MySql.Data.MySqlClient;

#endregion // END : NameSpaces.

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNew : System.Windows.Forms.Form
    {
        #region Private Methods
        /// <summary>
        /// Reverses the packing of a charge or tax percentage string of the form
        /// code,rate,formula,group,suffix into five grid columns of row intRow. It does not return
        /// a value; its only effect is on the cells of that one row.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string _strval = "";

                _strval = strPerc;

                string _strfld01;
                // Takes the text before the first comma, then drops that text and its comma; for
                // "A,12.5,B,C,D" this gives "A", leaving "12.5,B,C,D". A string with no comma
                // makes IndexOf return -1, and Substring(0, -1) then throws, which lands in the
                // catch below.
                _strfld01 = _strval.Substring(0, _strval.IndexOf(","));
                // The remainder starts one character past the field, because of the comma, and its
                // length is the total length minus the field length minus one. In the example that
                // is Substring(2, 12 - 1 - 1), which is Substring(2, 10).
                _strval = _strval.Substring(_strfld01.Length + 1, _strval.Length - _strfld01.Length - 1);

                string _strfld02;

                _strfld02 = _strval.Substring(0, _strval.IndexOf(","));

                _strval = _strval.Substring(_strfld02.Length + 1, _strval.Length - _strfld02.Length - 1);

                // Parsed with the current culture. An empty or non-numeric second field throws
                // here, before any cell has been written.
                double dbVal = Convert.ToDouble(_strfld02);

                string _strfld03;
                _strfld03 = _strval.Substring(0, _strval.IndexOf(","));
                _strval = _strval.Substring(_strfld03.Length + 1, _strval.Length - _strfld03.Length - 1);

                string _strfld04;
                _strfld04 = _strval.Substring(0, _strval.IndexOf(","));

                _strval = _strval.Substring(_strfld04.Length + 1, _strval.Length - _strfld04.Length - 1);

                // The fifth field is whatever follows the fourth comma, so any further commas stay
                // inside it rather than causing an error.
                string _strfld05 = _strval;

                // All parsing finishes before the first cell assignment, so a malformed string
                // leaves every column of the row unchanged. It never leaves the row half filled.
                dataGridView1[(int)enmInvoice.fld_ChargesPercCode, intRow].Value = _strfld01;

                // Writing the parsed double back as text normalises the rate, so "12.50" is shown
                // as "12.5".
                dataGridView1[(int)enmInvoice.fld_ChargesPerc, intRow].Value = dbVal.ToString();
                dataGridView1[(int)enmInvoice.fld_ChargesPercFormula, intRow].Value = _strfld03;
                dataGridView1[(int)enmInvoice.Fld_ChargesCalcGroup, intRow].Value = _strfld04;

                // A suffix of exactly "#" means there is nothing to append, so the GL code column
                // gets the third field alone.
                if (_strfld05 == "#")
                {
                    dataGridView1[(int)enmInvoice.fld_ChargesPercGLCode, intRow].Value = _strfld03;
                }
                else
                {
                    // Otherwise the suffix is joined straight onto the third field with no
                    // separator, so "A,12.5,B,C,D" gives the GL code "BD".
                    dataGridView1[(int)enmInvoice.fld_ChargesPercGLCode, intRow].Value = _strfld03 + _strfld05;
                }
            }
            catch (Exception ex)
            {
                // Builds one line from the form name, the method name, the exception message and
                // its source. It shows that line to the user and then writes it to the global
                // exception log. Because this catch is local, a bad string for one row does not
                // stop the caller from filling the rows that follow.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }///End : ReversSetChargesPerc(int intRow, string strPerc)

        /// <summary>
        /// Fills the 33-row footer from ObjInvoice in a fixed order: subtotal 1, charges 1 to 5,
        /// subtotal 2, taxes 1 to 5, subtotal 3, charges 6 to 10, subtotal 4, taxes 6 to 10,
        /// subtotal 5, charges 11 to 15, subtotal 6, round-off and bill amount. The grid must
        /// already contain these rows before this is called.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The offset 33 is the first footer row. With fewer than 33 rows the index goes
                // negative and the grid indexer throws, so nothing is written.
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Row offsets must match on all three lines of a block. The description, the
                // percentage columns and the amount all belong to the same footer row.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Subtotal rows receive only an amount. They get no description and no percentage.
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                

                // The first tax block begins directly after subtotal 2, which sits at offset 27.
                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                
                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // Subtotal 3 separates taxes 1 to 5 from charges 6 to 10.
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // Subtotal 4 at offset 15 closes the second charge block.
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();


                
                // The second tax block occupies offsets 14 down to 10.
                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // Subtotal 5 follows tax 10 directly.
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // The third charge block occupies offsets 8 down to 4.
                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();


                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();


                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();


                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();


                dataGridView1[(int)enmInvoice.fld_chrgDesc, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The last three rows are fixed. They hold subtotal 6, then the round-off, then
                // the final bill amount in the very last row.
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The bill amount always goes in the grid's last row, whatever the total row count
                // is.
                dataGridView1[(int)enmInvoice.fld_Amt, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                // Every write in this method shares one try block. An exception here therefore
                // keeps the rows already written and skips all later ones. Failures inside
                // ReversSetChargesPerc are caught there instead and never reach this handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }///End : FillSetChargesAndTotal()

        #endregion

    }///End : Class frmPurchaseNew
}///End : NameSpace ABM_6.Forms.InvoiceP
