/*
 * Copies the charges, taxes, subtotals, round-off and bill amount held in ObjChallan into the last
 * 33 rows of dataGridView1, counting each row back from the end of the grid. The block repeats one
 * pattern. A subtotal row gets only an amount. Each of the five-row groups of charges or taxes
 * gets a description in column 3, a percentage passed to ReversSetChargesPerc, and then an amount
 * in column 35. Any exception stops the remaining writes, and the message is shown to the user and
 * written to the exception log.
 */
using System;
using System.Windows.Forms;

using Weldano;
using ABM6_Item.Defination;
using ABM_6.Forms.Order;
using ABM_6.Forms.Challan;
using ABM6_Challan.Defination;
using MySql.Data.MySqlClient;
using System.Reflection;
using ABM_6.Forms.Voucher;
using Newtonsoft.Json;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallan : Form
    {
         /// <summary>
         /// Grid column that receives the description text of each charge or tax row.
         /// </summary>
         private const int ChargesDescColumn = 3;
         /// <summary>
         /// Grid column that receives every amount, including subtotals, round-off and the bill
         /// amount.
         /// </summary>
         private const int ChargesAmtColumn = 35;

         /// <summary>
         /// Row positions are offsets from Rows.Count, so the grid must already hold at least 33
         /// rows. For example, with 40 rows, row 7 gets TotalAmt01, rows 8 to 12 get charges 01 to
         /// 05, and row 39 gets BillAmt. With fewer than 33 rows, the first index is negative, the
         /// grid throws, and the catch below reports it before any cell is set.
         /// </summary>
         void FillSetChargesAndTotal()
		 {
             // The writes are not rolled back on failure, so an exception midway leaves the
             // earlier rows filled and the later rows unchanged.
             try
             {
                 // The first subtotal sits 33 rows from the end, above charges 01 to 05, and only
                 // its amount cell is set. Every value is stored as its ToString text rather than
                 // as a number.
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 33].Value = ObjChallan.TotalAmt01__IM_TotalAmt01.ToString();

                 // Charges 01 to 05 occupy offsets 32 down to 28, one row each, and always follow
                 // the same description, percentage and amount order.
                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 32].Value = ObjChallan.Charges01Desc__IM_Charges01Desc.ToString();
                 // The row index and the stored percentage go to ReversSetChargesPerc, and it is
                 // called before the amount cell is written.
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjChallan.Charges01Perc__IM_Charges01Perc);
                 // Because the amount is the last write to this row, the method leaves the stored
                 // amount in column 35 whatever the preceding call did.
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 32].Value = ObjChallan.Charges01Amt__IM_Charges01Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 31].Value = ObjChallan.Charges02Desc__IM_Charges02Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjChallan.Charges02Perc__IM_Charges02Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 31].Value = ObjChallan.Charges02Amt__IM_Charges02Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 30].Value = ObjChallan.Charges03Desc__IM_Charges03Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjChallan.Charges03Perc__IM_Charges03Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 30].Value = ObjChallan.Charges03Amt__IM_Charges03Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 29].Value = ObjChallan.Charges04Desc__IM_Charges04Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjChallan.Charges04Perc__IM_Charges04Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 29].Value = ObjChallan.Charges04Amt__IM_Charges04Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 28].Value = ObjChallan.Charges05Desc__IM_Charges05Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjChallan.Charges05Perc__IM_Charges05Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 28].Value = ObjChallan.Charges05Amt__IM_Charges05Amt.ToString();

                 // This subtotal at offset 27 separates charges 01 to 05 from taxes 01 to 05.
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 27].Value = ObjChallan.TotalAmt02__IM_TotalAmt02.ToString();

                 // Taxes 01 to 05 fill offsets 26 down to 22 and use the same two columns and the
                 // same percentage call as the charge rows.
                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 26].Value = ObjChallan.Tax01Desc__IM_Tax01Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjChallan.Tax01Perc__IM_Tax01Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 26].Value = ObjChallan.Tax01Amt__IM_Tax01Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 25].Value = ObjChallan.Tax02Desc__IM_Tax02Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjChallan.Tax02Perc__IM_Tax02Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 25].Value = ObjChallan.Tax02Amt__IM_Tax02Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 24].Value = ObjChallan.Tax03Des__IM_Tax03Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjChallan.Tax03Perc__IM_Tax03Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 24].Value = ObjChallan.Tax03Amt__IM_Tax03Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 23].Value = ObjChallan.Tax04Desc__IM_Tax04Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjChallan.Tax04Perc__IM_Tax04Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 23].Value = ObjChallan.Tax04Amt__IM_Tax04Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 22].Value = ObjChallan.Tax05Desc__IM_Tax05Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjChallan.Tax05Perc__IM_Tax05Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 22].Value = ObjChallan.Tax05Amt__IM_Tax05Amt.ToString();

                 // This subtotal sits at offset 21, between taxes 01 to 05 and charges 06 to 10.
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 21].Value = ObjChallan.TotalAmt03__IM_TotalAmt03.ToString();

                 // Charges 06 to 10 fill offsets 20 down to 16.
                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 20].Value = ObjChallan.Charges06Desc__IM_Charges06Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjChallan.Charges06Perc__IM_Charges06Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 20].Value = ObjChallan.Charges06Amt__IM_Charges06Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 19].Value = ObjChallan.Charges07Desc__IM_Charges07Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjChallan.Charges07Perc__IM_Charges07Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 19].Value = ObjChallan.Charges07Amt__IM_Charges07Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 18].Value = ObjChallan.Charges08Desc__IM_Charges08Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjChallan.Charges08Perc__IM_Charges08Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 18].Value = ObjChallan.Charges08Amt__IM_Charges08Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 17].Value = ObjChallan.Charges09Desc__IM_Charges09Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjChallan.Charges09Perc__IM_Charges09Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 17].Value = ObjChallan.Charges09Amt__IM_Charges09Amt.ToString();

                 dataGridView1[ChargesDescColumn , dataGridView1.Rows.Count - 16].Value = ObjChallan.Charges10Desc__IM_Charges10Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjChallan.Charges10Perc__IM_Charges10Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 16].Value = ObjChallan.Charges10Amt__IM_Charges10Amt.ToString();

                 // This subtotal sits at offset 15, between charges 06 to 10 and taxes 06 to 10.
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 15].Value = ObjChallan.TotalAmt04__IM_TotalAmt04.ToString();

                 // Taxes 06 to 10 fill offsets 14 down to 10, with the same description,
                 // percentage and amount steps.
                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 14].Value = ObjChallan.tax06Desc__IM_Tax06Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjChallan.Tax06Perc__IM_Tax06Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 14].Value = ObjChallan.Tax06Amt__IM_Tax06Amt.ToString();

                 dataGridView1[ChargesDescColumn , dataGridView1.Rows.Count - 13].Value = ObjChallan.tax07Desc__IM_Tax07Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjChallan.Tax07Perc__IM_Tax07Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 13].Value = ObjChallan.Tax07Amt__IM_Tax07Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 12].Value = ObjChallan.tax08Desc__IM_Tax08Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjChallan.Tax08Perc__IM_Tax08Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 12].Value = ObjChallan.Tax08Amt__IM_Tax08Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 11].Value = ObjChallan.tax09Desc__IM_Tax09Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjChallan.Tax09Perc__IM_Tax09Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 11].Value = ObjChallan.Tax09Amt__IM_Tax09Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 10].Value = ObjChallan.tax10Desc__IM_Tax10Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjChallan.Tax10Perc__IM_Tax10Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 10].Value = ObjChallan.Tax10Amt__IM_Tax10Amt.ToString();

                 // This subtotal sits at offset 9, ahead of the last group of charges.
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 9].Value = ObjChallan.TotalAmt05__IM_TotalAmt05.ToString();

                 // Charges 11 to 15 fill offsets 8 down to 4, ending the five-row groups.
                 dataGridView1[ChargesDescColumn , dataGridView1.Rows.Count - 8].Value = ObjChallan.Charges11Desc__IM_Charges11Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjChallan.Charges11Perc__IM_Charges11Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 8].Value = ObjChallan.Charges11Amt__IM_Charges11Amt.ToString();

                 dataGridView1[ChargesDescColumn, dataGridView1.Rows.Count - 7].Value = ObjChallan.Charges12Desc__IM_Charges12Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjChallan.Charges12Perc__IM_Charges12Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 7].Value = ObjChallan.Charges12Amt__IM_Charges12Amt.ToString();

                 dataGridView1[ChargesDescColumn , dataGridView1.Rows.Count - 6].Value = ObjChallan.Charges13Desc__IM_Charges13Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjChallan.Charges13Perc__IM_Charges13Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 6].Value = ObjChallan.Charges13Amt__IM_Charges13Amt.ToString();

                 dataGridView1[ChargesDescColumn , dataGridView1.Rows.Count - 5].Value = ObjChallan.Charges14Desc__IM_Charges14Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjChallan.Charges14Perc__IM_Charges14Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 5].Value = ObjChallan.Charges14Amt__IM_Charges14Amt.ToString();

                 dataGridView1[ChargesDescColumn , dataGridView1.Rows.Count - 4].Value = ObjChallan.Charges15Desc__IM_Charges15Desc.ToString();
                 ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjChallan.Charges15Perc__IM_Charges15Perc);
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 4].Value = ObjChallan.Charges15Amt__IM_Charges15Amt.ToString();

                 // The last three rows of the grid hold TotalAmt06, the round-off and the bill
                 // amount, in that order, with only their amount cells set.
                 dataGridView1[ChargesAmtColumn, dataGridView1.Rows.Count - 3].Value = ObjChallan.TotalAmt06__IM_TotalAmt06.ToString();
                 // The round-off goes in the second-to-last row, between the final subtotal and
                 // the bill amount.
                 dataGridView1[ChargesAmtColumn  , dataGridView1.Rows.Count - 2].Value = ObjChallan.RoundOff__IM_RndOff.ToString();
                 // The bill amount always lands in the grid's very last row.
                 dataGridView1[ChargesAmtColumn , dataGridView1.Rows.Count - 1].Value = ObjChallan.BillAmt__IM_BillAmt.ToString();


             }
             catch (Exception Ex)
             {
                 // The message is built from the form's name, the current method's name taken by
                 // reflection, and the exception's message and source, so each logged entry shows
                 // where it was raised.
                 LogMessage = "Err ~ " + this.Name + " ~  " +MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                 // MessageBox.Show is modal, so the log entry below is written only after the user
                 // closes the dialog.
                 MessageBox.Show(LogMessage);
                 // The same text shown to the user is passed to the global exception log.
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }

		 }


    }
}
