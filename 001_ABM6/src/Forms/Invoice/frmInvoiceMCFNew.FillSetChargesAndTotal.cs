/*
 * Copies the saved charge, tax and total figures of ObjInvoice into the bottom 33 rows of
 * dataGridView1, counting back from the last row. Every row index is Rows.Count minus a fixed
 * offset from 33 down to 1, so the order is fixed: a total row, then five blocks of five charge or
 * tax lines, each block followed by its running total row, then round off and bill amount. Each
 * charge or tax line puts its description in column 3, passes its percentage and row to
 * ReversSetChargesPerc, and puts its amount in column 35. Rows with only one figure use column 35
 * alone.
 */
#region Using Directives

using System;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFNew : Form
    {
        /// <summary>
        /// Each field is written with ToString, so the grid gets text, not numbers. With 40 rows,
        /// TotalAmt01 lands on row 7, Charges01 to Charges05 on rows 8 to 12, TotalAmt02 on row 13,
        /// and BillAmt on row 39. The grid must already hold at least 33 rows and 36 columns. With
        /// fewer, the first index is out of range and the catch block handles it.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // The steps run one by one in a single try. If one throws, the rows before it keep
            // their new values and no later row is filled.
            try
            {
                //Total
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = (ObjInvoice.TotalAmt01__IM_TotalAmt01).ToString();

                //Charges1
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = (ObjInvoice.Charges01Desc__IM_Charges01Desc).ToString();
                // The row passed here is the same row that gets the description and amount. The
                // percentage is handed to ReversSetChargesPerc and is never written to a cell
                // directly by this method.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // Column 35 holds every amount in this method, including the total rows, so the
                // bottom section reads as one column of figures.
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = (ObjInvoice.Charges01Amt__IM_Charges01Amt).ToString();

                //Charges2
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = (ObjInvoice.Charges02Desc__IM_Charges02Desc).ToString();
                // Each charge line is one row below the last. The offsets go 32, 31, 30, 29, 28
                // for Charges01 to Charges05.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = (ObjInvoice.Charges02Amt__IM_Charges02Amt).ToString();

                //Charges3
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = (ObjInvoice.Charges03Desc__IM_Charges03Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = (ObjInvoice.Charges03Amt__IM_Charges03Amt).ToString();

                //Charges4
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = (ObjInvoice.Charges04Desc__IM_Charges04Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = (ObjInvoice.Charges04Amt__IM_Charges04Amt).ToString();

                //Charges5
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = (ObjInvoice.Charges05Desc__IM_Charges05Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = (ObjInvoice.Charges05Amt__IM_Charges05Amt).ToString();

                //TotalAmt02
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = (ObjInvoice.TotalAmt02__IM_TotalAmt02).ToString();

                //Tax1
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = (ObjInvoice.Tax01Desc__IM_Tax01Desc).ToString();
                // The first tax block takes offsets 26 to 22. Its description, percentage and
                // amount follow the same column layout as the charge lines.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = (ObjInvoice.Tax01Amt__IM_Tax01Amt).ToString();

                //Tax2
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = (ObjInvoice.Tax02Desc__IM_Tax02Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = (ObjInvoice.Tax02Amt__IM_Tax02Amt).ToString();

                //Tax3
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = (ObjInvoice.Tax03Des__IM_Tax03Desc).ToString();
                // Tax03 reads its description from Tax03Des__IM_Tax03Desc, a property name that
                // differs from the other DescN pattern. It still goes to column 3 of its own row.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = (ObjInvoice.Tax03Amt__IM_Tax03Amt).ToString();

                //Tax4
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = (ObjInvoice.Tax04Desc__IM_Tax04Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = (ObjInvoice.Tax04Amt__IM_Tax04Amt).ToString();

                //Tax5
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = (ObjInvoice.Tax05Desc__IM_Tax05Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = (ObjInvoice.Tax05Amt__IM_Tax05Amt).ToString();

                //TotalAmt03
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = (ObjInvoice.TotalAmt03__IM_TotalAmt03).ToString();

                //Charges6
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = (ObjInvoice.Charges06Desc__IM_Charges06Desc).ToString();
                // The second charges block, Charges06 to Charges10, takes offsets 20 to 16.
                // TotalAmt04 follows at 15.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = (ObjInvoice.Charges06Amt__IM_Charges06Amt).ToString();

                //Charges7
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = (ObjInvoice.Charges07Desc__IM_Charges07Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = (ObjInvoice.Charges07Amt__IM_Charges07Amt).ToString();

                //Charges8
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = (ObjInvoice.Charges08Desc__IM_Charges08Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = (ObjInvoice.Charges08Amt__IM_Charges08Amt).ToString();

                //Charges9
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = (ObjInvoice.Charges09Desc__IM_Charges09Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = (ObjInvoice.Charges09Amt__IM_Charges09Amt).ToString();

                //Charges10
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = (ObjInvoice.Charges10Desc__IM_Charges10Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = (ObjInvoice.Charges10Amt__IM_Charges10Amt).ToString();

                //TotalAmt04
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = (ObjInvoice.TotalAmt04__IM_TotalAmt04).ToString();

                //Tax6
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = (ObjInvoice.tax06Desc__IM_Tax06Desc).ToString();
                // Tax06 to Tax10 take offsets 14 to 10 and read their descriptions from lower case
                // tax06Desc to tax10Desc properties. TotalAmt05 follows at 9.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = (ObjInvoice.Tax06Amt__IM_Tax06Amt).ToString();

                //Tax7
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = (ObjInvoice.tax07Desc__IM_Tax07Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = (ObjInvoice.Tax07Amt__IM_Tax07Amt).ToString();

                //Tax8
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = (ObjInvoice.tax08Desc__IM_Tax08Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = (ObjInvoice.Tax08Amt__IM_Tax08Amt).ToString();

                //Tax9
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = (ObjInvoice.tax09Desc__IM_Tax09Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = (ObjInvoice.Tax09Amt__IM_Tax09Amt).ToString();

                //Tax10
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = (ObjInvoice.tax10Desc__IM_Tax10Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = (ObjInvoice.Tax10Amt__IM_Tax10Amt).ToString();

                //TotalAmt05
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = (ObjInvoice.TotalAmt05__IM_TotalAmt05).ToString();

                //Charges11
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = (ObjInvoice.Charges11Desc__IM_Charges11Desc).ToString();
                // The last block, Charges11 to Charges15, takes offsets 8 to 4. TotalAmt06 follows
                // at 3, leaving offsets 2 and 1 for round off and bill amount.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = (ObjInvoice.Charges11Amt__IM_Charges11Amt).ToString();

                //Charges12
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = (ObjInvoice.Charges12Desc__IM_Charges12Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = (ObjInvoice.Charges12Amt__IM_Charges12Amt).ToString();

                //Charges13
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = (ObjInvoice.Charges13Desc__IM_Charges13Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = (ObjInvoice.Charges13Amt__IM_Charges13Amt).ToString();

                //Charges14
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = (ObjInvoice.Charges14Desc__IM_Charges14Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = (ObjInvoice.Charges14Amt__IM_Charges14Amt).ToString();

                //Charges15
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = (ObjInvoice.Charges15Desc__IM_Charges15Desc).ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = (ObjInvoice.Charges15Amt__IM_Charges15Amt).ToString();

                //TotalAmt06
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = (ObjInvoice.TotalAmt06__IM_TotalAmt06).ToString();

                //Round off
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = (ObjInvoice.RoundOff__IM_RndOff).ToString();

                //Bill Amt
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = (ObjInvoice.BillAmt__IM_BillAmt).ToString();
            }
            catch (Exception Ex)
            {
                // The message holds the form's Name, the current method name found through
                // reflection, the exception message and its Source. For example: "Err ~
                // frmInvoiceMCFNew ~  FillSetChargesAndTotal()  :   Index was out of range...
                // Source : ...". The exception is not rethrown, so the caller goes on as if the
                // fill had ended.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                // MessageBox.Show is modal, so the log line below is written only after the user
                // closes the message box.
                MessageBox.Show(LogMessage);
                // The same text that the user saw is written to the shared exception log through
                // Program.oGlobal.objLog.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
