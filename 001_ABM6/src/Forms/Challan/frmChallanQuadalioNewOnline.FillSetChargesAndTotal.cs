/*
 * Copies the charge, tax, subtotal, round-off and bill amounts held in ObjChallan into a fixed
 * block of 33 rows at the bottom of dataGridView1. Every row is addressed as an offset from
 * Rows.Count, so the block always ends at the grid's last row however many rows come before it.
 * Descriptions go to column 3 and amounts to column 35. Each percentage is handed with its row
 * index to ReversSetChargesPerc. Any exception stops the copy, and its message is shown and
 * written to the exception log.
 */
using System;
using System.Windows.Forms;


using ABM6_Account;
using ABM6_Challan.Defination;
using ABM6_Item.Defination;
using ABM6_Invoice.Defination;
using ABM6_Voucher.Defination;

namespace ABM_6.Forms.Challan
{
    public partial class frmChallanQuadalioNewOnline : Form
    {
        #region FillSetChargesAndTotal
        /// <summary>
        /// Fills the block top to bottom: TotalAmt01, then five groups of five rows, each followed
        /// by its own total row. The groups are charges 01-05 (TotalAmt02), taxes 01-05
        /// (TotalAmt03), charges 06-10 (TotalAmt04), taxes 06-10 (TotalAmt05) and charges 11-15
        /// (TotalAmt06). Round-off and bill amount come last. The grid must already have at least
        /// 33 rows, or the first index goes negative.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // With fewer than 33 rows the offset is negative and the indexer throws. A null value
            // makes ToString throw. In both cases the catch below handles it, and rows written
            // before the failure keep their new values.
            try
            {
                // Offset 33 is the top of the block. For example, with 40 rows this writes row 7,
                // and the last line of the method writes row 39.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjChallan.TotalAmt01__IM_TotalAmt01.ToString();


                // Each charge or tax line uses the same row three times: the description in column
                // 3, the percentage through ReversSetChargesPerc, and the amount in column 35.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjChallan.Charges01Desc__IM_Charges01Desc.ToString();
                // Only the row index and the stored percentage are passed in. Where that value
                // lands in the row is decided inside ReversSetChargesPerc, not here.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjChallan.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjChallan.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjChallan.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjChallan.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjChallan.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjChallan.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjChallan.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjChallan.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjChallan.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjChallan.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjChallan.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjChallan.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjChallan.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjChallan.Charges05Amt__IM_Charges05Amt.ToString();
                // Total rows fill only column 35. No description or percentage is written for
                // them.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjChallan.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjChallan.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjChallan.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjChallan.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjChallan.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjChallan.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjChallan.Tax02Amt__IM_Tax02Amt.ToString();
                // The description property here is spelled Tax03Des__IM_Tax03Desc, unlike its
                // neighbours, so a search for "Tax03Desc__" will not find it.
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjChallan.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjChallan.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjChallan.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjChallan.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjChallan.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjChallan.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjChallan.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjChallan.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjChallan.Tax05Amt__IM_Tax05Amt.ToString();
                // TotalAmt03 sits at offset 21, closing the first tax group.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjChallan.TotalAmt03__IM_TotalAmt03.ToString();

                // The second charge group, 06-10, runs from offset 20 to 16.
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjChallan.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjChallan.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjChallan.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjChallan.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjChallan.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjChallan.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjChallan.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjChallan.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjChallan.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjChallan.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjChallan.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjChallan.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjChallan.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjChallan.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjChallan.Charges10Amt__IM_Charges10Amt.ToString();
                // TotalAmt04 at offset 15 closes charges 06-10.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjChallan.TotalAmt04__IM_TotalAmt04.ToString();

                // The description properties for taxes 06-10 start with a lower-case "tax". Their
                // percentage and amount properties start with "Tax".
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjChallan.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjChallan.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjChallan.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjChallan.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjChallan.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjChallan.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjChallan.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjChallan.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjChallan.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjChallan.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjChallan.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjChallan.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjChallan.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjChallan.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjChallan.Tax10Amt__IM_Tax10Amt.ToString();
                // TotalAmt05 at offset 9 closes taxes 06-10.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjChallan.TotalAmt05__IM_TotalAmt05.ToString();

                // The last charge group, 11-15, runs from offset 8 to 4.
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjChallan.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjChallan.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjChallan.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjChallan.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjChallan.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjChallan.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjChallan.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjChallan.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjChallan.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjChallan.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjChallan.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjChallan.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjChallan.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjChallan.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjChallan.Charges15Amt__IM_Charges15Amt.ToString();
                // TotalAmt06 at offset 3 is the final subtotal before round-off.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjChallan.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off amount goes in the second-to-last row. It is copied as stored, not
                // recalculated here.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjChallan.RoundOff__IM_RndOff.ToString();
                // The bill amount always goes in the grid's very last row.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjChallan.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                // The message holds the form name, the current method name from reflection, the
                // exception text and its source. The same string is used for both the dialog and
                // the log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // The message box is modal, so the log write below runs only after the user closes
                // it.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
