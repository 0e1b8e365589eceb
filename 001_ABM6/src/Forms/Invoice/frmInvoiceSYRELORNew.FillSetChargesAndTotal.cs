/*
 * Copies the invoice footer held in ObjInvoice into the last 33 rows of dataGridView1, counting
 * back from the grid's end, one value group per row. Subtotal, round-off and bill-amount rows get
 * only an amount in column 35. Each charge or tax row gets its description in column 3, its
 * percentage handed with the row index to ReversSetChargesPerc, and its amount in column 35. The
 * band runs TotalAmt01, five charges, TotalAmt02, five taxes, TotalAmt03, five charges,
 * TotalAmt04, five taxes, TotalAmt05, five charges, TotalAmt06, round-off, bill amount. Any
 * exception stops the fill and is shown and logged.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Reflection;
using ABM6_Utilites;
using ABM6_Reference;
using ABM6_Voucher;
using ABM6_Invoice;
using ABM6_Item;
using IxveRix;
using ABM6_Quote;
using ABM6_Reports;
using ABM6_Challan;
using ABM6_Complaint;
using ABM6_Attendence;
using Microsoft.VisualBasic;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceSYRELORNew : Form
    {
        /// <summary>
        /// Set Charges & Total in Inner grid
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // The grid must already hold at least 33 rows with the footer band at its end; with
            // fewer, Rows.Count - 33 goes negative, the indexer throws and the catch below reports
            // it. Nothing is rolled back, so a failure partway leaves earlier rows updated and
            // later rows holding their previous values.
            try
            {
                //Fill TotalAmt01
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = this.ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                //Fill Charges01
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = this.ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The percentage is not written to a cell here; it goes to ReversSetChargesPerc
                // with the same row index used for the description, so both refer to the Charges01
                // row.
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, this.ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // Amounts are stored as strings through ToString, so column 35 holds text, and any
                // code that needs a number from these cells has to parse it back.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = this.ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                //Fill Charges02
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = this.ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                // Each charge or tax row sits one row below the previous one: Charges02 is at
                // Rows.Count - 31, just after Charges01 at Rows.Count - 32.
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, this.ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = this.ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                //Fill Charges03
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = this.ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, this.ObjInvoice.Charges03Perc__IM_Charges03Perc);
                // Every index is recomputed from Rows.Count on each line, so the band only lines
                // up if the row count stays the same for the whole method, and adding or removing
                // a footer row means shifting every offset here, not just one.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = this.ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                //Fill Charges04
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = this.ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, this.ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = this.ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                //Fill Charges05
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = this.ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, this.ObjInvoice.Charges05Perc__IM_Charges05Perc);
                // Charges05 closes the first block of five charges; the next row, Rows.Count - 27,
                // is the TotalAmt02 subtotal, which gets no description or percentage.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = this.ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                
                //Fill TotalAmt02
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = this.ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                //Fill Tax01
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = this.ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                // Tax01 opens the first tax block at Rows.Count - 26, right after TotalAmt02; tax
                // rows follow the same description, percentage, amount order as charge rows.
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, this.ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = this.ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                //Fill Tax02
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = this.ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, this.ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = this.ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                //Fill Tax03
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = this.ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, this.ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = this.ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                //Fill Tax04
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = this.ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, this.ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = this.ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                //Fill Tax05
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = this.ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, this.ObjInvoice.Tax05Perc__IM_Tax05Perc);
                // Tax05 at Rows.Count - 22 ends the first tax block, and the TotalAmt03 subtotal
                // follows at Rows.Count - 21.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = this.ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                //Fill TotalAmt03
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = this.ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                //Fill Charges06
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = this.ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                // Charges06 starts the second charges block at Rows.Count - 20, so the five blocks
                // alternate charges and taxes, each closed by its own subtotal row.
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, this.ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = this.ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                //Fill Charges07
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = this.ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, this.ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = this.ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                //Fill Charges08
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = this.ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, this.ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = this.ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                //Fill Charges09
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = this.ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, this.ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = this.ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                //Fill Charges10
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = this.ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, this.ObjInvoice.Charges10Perc__IM_Charges10Perc);
                // Charges10 at Rows.Count - 16 is followed by TotalAmt04 at Rows.Count - 15, which
                // sits directly before the second tax block.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = this.ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                //Fill TotalAmt04
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = this.ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                //Fill Tax06
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = this.ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                // The second tax block runs from Rows.Count - 14 to Rows.Count - 10; its
                // description properties are read with a lower-case tax prefix while its
                // percentage and amount properties are not, so a rename on ObjInvoice must match
                // each spelling here.
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, this.ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = this.ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                //Fill Tax07
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = this.ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, this.ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = this.ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                //Fill Tax08
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = this.ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, this.ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = this.ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                //Fill Tax09
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = this.ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, this.ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = this.ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                //Fill Tax10
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = this.ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, this.ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = this.ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                //Fill TotalAmt05
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = this.ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                //Fill Charges11
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = this.ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // Charges11 to Charges15 fill Rows.Count - 8 to Rows.Count - 4, the last variable
                // rows before the closing subtotal, round-off and bill amount.
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, this.ObjInvoice.Charges11Perc__IM_Charges11Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = this.ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                //Fill Charges12
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = this.ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, this.ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = this.ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                //Fill Charges13
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = this.ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, this.ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = this.ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                //Fill Charges14
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = this.ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, this.ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = this.ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                //Fill Charges15
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = this.ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, this.ObjInvoice.Charges15Perc__IM_Charges15Perc);
                // After Charges15 only three fixed rows remain, so the final write targets
                // Rows.Count - 1, the grid's last row. Example: with 40 rows, Rows.Count - 33 is
                // 7, so TotalAmt01 lands in row 7 and BillAmt in row 39.
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = this.ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                //Fill TotalAmt06
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = this.ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                //Fill RndOff
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = this.ObjInvoice.RoundOff__IM_RndOff.ToString();

                //Fill BillAmt
                this.dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception err)
            {
                // The log text joins the form's Name, the current method's name found through
                // reflection, the exception message and its Source, so the entry shows which form
                // and method failed without a stack trace.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                // MessageBox.Show blocks until the user closes the dialog, so the log write on the
                // next line happens only after that.
                MessageBox.Show(this.LogMessage);
                // The exception is not rethrown after logging; the caller carries on as if the
                // fill had finished, with the grid possibly only partly updated.
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }

        }

    }
}
