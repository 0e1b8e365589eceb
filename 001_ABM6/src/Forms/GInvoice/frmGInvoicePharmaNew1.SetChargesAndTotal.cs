/*
 * Copies the footer rows of the invoice grid into the invoice object, as totals, charges, taxes,
 * round-off and bill amount. Each footer row is found by a fixed offset from the grid's row count.
 * The grid must end with a 33-row block: an item-totals row, then charge, tax and subtotal rows,
 * then round-off and bill amount. For every charge or tax row, SetChargesPerc packs the row's
 * sequence, functional value, rate and name into one comma-separated string. Any failed read is
 * logged and rethrown, so the caller never gets a normal return from a half-read footer.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoicePharmaNew1 : Form
    {
        #region Method - Private
        //==================Set Charges And Total In Invoice
        private void SetChargesAndTotal()
        {
            try
            {
                // Defaults the flag to "T", so a null or blank flag cell leaves it on.
                this.ObjInvoice.RndFlag__IM_RndFlag = "T";
                // Column 0 of the second-to-last row is the round-off row's flag cell. Its column
                // 55 later gives RoundOff__IM_RndOff.
                if (this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value != null && this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // Convert.ToBoolean accepts only "True" or "False" (case-insensitive,
                    // surrounding spaces allowed). Any other text throws FormatException and ends
                    // the method in the catch block.
                    Boolean blnAdd = Convert.ToBoolean(this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value.ToString());
                    if (blnAdd == true) { this.ObjInvoice.RndFlag__IM_RndFlag = "T"; } else { this.ObjInvoice.RndFlag__IM_RndFlag = "F"; }
                }


                // Row Count-33 is the first footer row and holds the sums of the item columns.
                // With 40 grid rows it is row 7, the first charge row is row 8, and the bill
                // amount is row 39. A grid with fewer than 33 rows makes this index negative and
                // throws.
                if (this.dataGridView1[28, this.dataGridView1.Rows.Count - 33].Value != null && this.dataGridView1[28, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // A null or blank cell skips the assignment. The property then keeps whatever
                    // value the invoice object already held, not 0.
                    this.ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(this.dataGridView1[28, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (this.dataGridView1[29, this.dataGridView1.Rows.Count - 33].Value != null && this.dataGridView1[29, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    this.ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(this.dataGridView1[29, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }


                // Columns 35, 42 and 45 of the totals row give the gross amount, discount and
                // taxable amount. Each one is read only when the cell has text.
                if (this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value != null && this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    this.ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(this.dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (this.dataGridView1[42, this.dataGridView1.Rows.Count - 33].Value != null && this.dataGridView1[42, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    this.ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(this.dataGridView1[42, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (this.dataGridView1[45, this.dataGridView1.Rows.Count - 33].Value != null && this.dataGridView1[45, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    this.ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(this.dataGridView1[45, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }


                // Columns 47, 49, 51 and 52 give the CGST, SGST, IGST and combined GST totals. The
                // same skip-if-blank rule applies to each.
                if (this.dataGridView1[47, this.dataGridView1.Rows.Count - 33].Value != null && this.dataGridView1[47, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    this.ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(this.dataGridView1[47, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (this.dataGridView1[49, this.dataGridView1.Rows.Count - 33].Value != null && this.dataGridView1[49, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    this.ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(this.dataGridView1[49, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (this.dataGridView1[51, this.dataGridView1.Rows.Count - 33].Value != null && this.dataGridView1[51, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    this.ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(this.dataGridView1[51, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (this.dataGridView1[52, this.dataGridView1.Rows.Count - 33].Value != null && this.dataGridView1[52, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    this.ObjInvoice.GST__IM_GST = Convert.ToDouble(this.dataGridView1[52, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Column 55 is the amount column used by every footer row that follows.
                if (this.dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value != null && this.dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    this.ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }

                //-----------------------------------------------------

                if (this.dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value == null || this.dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    // Null or empty is mapped to 0 here. A non-numeric cell throws and ends
                    // the method at this point.
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    // Reads the same cell as GNetAmt__IM_GNetAmt, so both hold the same number
                    // when the cell is numeric. They differ only on a blank cell, which sets this
                    // one to 0 but leaves the net amount unchanged.
                    this.ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value.ToString());
                }


                // The description in column 3 is read without a null check. A charge row whose
                // description cell is null throws NullReferenceException. The same holds for every
                // description read below.
                this.ObjInvoice.Charges01Desc__IM_Charges01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value.ToString();
                // Stores the packed "SeqNo,Functional,Perc,Name,Option" string built from the same
                // row, not a plain number.
                this.ObjInvoice.Charges01Perc__IM_Charges01Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 32));
                this.ObjInvoice.Charges01Amt__IM_Charges01Amt = this.dataGridView1[55, this.dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 32].Value.ToString());




                this.ObjInvoice.Charges02Desc__IM_Charges02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value.ToString();
                this.ObjInvoice.Charges02Perc__IM_Charges02Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 31));
                // Charges 01–05 and Tax 01–03 treat a null amount as 0. Tax 04–05 and every row
                // from Charges 06 down do not, and a null amount there throws.
                if (this.dataGridView1[55, this.dataGridView1.Rows.Count - 31].Value == null)
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 31].Value.ToString());
                }


                this.ObjInvoice.Charges03Desc__IM_Charges03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value.ToString();
                this.ObjInvoice.Charges03Perc__IM_Charges03Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 30));

                if (this.dataGridView1[55, this.dataGridView1.Rows.Count - 30].Value == null)
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 30].Value.ToString());
                }


                this.ObjInvoice.Charges04Desc__IM_Charges04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value.ToString();
                this.ObjInvoice.Charges04Perc__IM_Charges04Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 29));

                if (this.dataGridView1[55, this.dataGridView1.Rows.Count - 29].Value == null)
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 29].Value.ToString());
                }


                this.ObjInvoice.Charges05Desc__IM_Charges05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value.ToString();
                this.ObjInvoice.Charges05Perc__IM_Charges05Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 28));

                if (this.dataGridView1[55, this.dataGridView1.Rows.Count - 28].Value == null)
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Row Count-27 is the subtotal after charges 01–05. It has no null check, so this
                // subtotal row must always hold a number.
                this.ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 27].Value.ToString());
                //---------------------

                this.ObjInvoice.Tax01Desc__IM_Tax01Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value.ToString();
                // Tax rows 01–05 take rows Count-26 to Count-22. Each row uses the same columns as
                // the charge rows: 3 for description and 55 for amount.
                this.ObjInvoice.Tax01Perc__IM_Tax01Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 26));
                if (this.dataGridView1[55, this.dataGridView1.Rows.Count - 26].Value == null)
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 26].Value.ToString());
                }

                this.ObjInvoice.Tax02Desc__IM_Tax02Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value.ToString();
                this.ObjInvoice.Tax02Perc__IM_Tax02Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 25));

                if (this.dataGridView1[55, this.dataGridView1.Rows.Count - 25].Value == null)
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 25].Value.ToString());
                }

                this.ObjInvoice.Tax03Des__IM_Tax03Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value.ToString();
                this.ObjInvoice.Tax03Perc__IM_Tax03Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 24));
                if (this.dataGridView1[55, this.dataGridView1.Rows.Count - 24].Value == null)
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    this.ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 24].Value.ToString());
                }


                this.ObjInvoice.Tax04Desc__IM_Tax04Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value.ToString();
                this.ObjInvoice.Tax04Perc__IM_Tax04Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 23));
                this.ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 23].Value.ToString());
                this.ObjInvoice.Tax05Desc__IM_Tax05Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value.ToString();
                this.ObjInvoice.Tax05Perc__IM_Tax05Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 22));
                this.ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 22].Value.ToString());
                // Row Count-21 is the subtotal after taxes 01–05. It is converted directly, like
                // every amount from here down.
                this.ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 21].Value.ToString());

                //---------------------
                this.ObjInvoice.Charges06Desc__IM_Charges06Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value.ToString();
                // Charges 06–10 take rows Count-20 to Count-16, one row each, in order.
                this.ObjInvoice.Charges06Perc__IM_Charges06Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 20));
                this.ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 20].Value.ToString());
                this.ObjInvoice.Charges07Desc__IM_Charges07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value.ToString();
                this.ObjInvoice.Charges07Perc__IM_Charges07Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 19));
                this.ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 19].Value.ToString());
                this.ObjInvoice.Charges08Desc__IM_Charges08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value.ToString();
                this.ObjInvoice.Charges08Perc__IM_Charges08Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 18));
                this.ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 18].Value.ToString());
                this.ObjInvoice.Charges09Desc__IM_Charges09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value.ToString();
                this.ObjInvoice.Charges09Perc__IM_Charges09Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 17));
                this.ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 17].Value.ToString());
                this.ObjInvoice.Charges10Desc__IM_Charges10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value.ToString();
                this.ObjInvoice.Charges10Perc__IM_Charges10Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 16));
                this.ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 16].Value.ToString());


                // Row Count-15 is the subtotal after charges 06–10.
                this.ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 15].Value.ToString());
                //---------------------
                this.ObjInvoice.tax06Desc__IM_Tax06Desc= this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value.ToString();
                // Taxes 06–10 take rows Count-14 to Count-10. Their description properties keep
                // their lower-case "tax" names as declared on the invoice object.
                this.ObjInvoice.Tax06Perc__IM_Tax06Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 14));
                this.ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 14].Value.ToString());
                this.ObjInvoice.tax07Desc__IM_Tax07Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value.ToString();
                this.ObjInvoice.Tax07Perc__IM_Tax07Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 13));
                this.ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 13].Value.ToString());
                this.ObjInvoice.tax08Desc__IM_Tax08Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value.ToString();
                this.ObjInvoice.Tax08Perc__IM_Tax08Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 12));
                this.ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 12].Value.ToString());
                this.ObjInvoice.tax09Desc__IM_Tax09Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value.ToString();
                this.ObjInvoice.Tax09Perc__IM_Tax09Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 11));
                this.ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 11].Value.ToString());
                this.ObjInvoice.tax10Desc__IM_Tax10Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value.ToString();
                this.ObjInvoice.Tax10Perc__IM_Tax10Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 10));
                this.ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 10].Value.ToString());

                // Row Count-9 is the subtotal after taxes 06–10.
                this.ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 9].Value.ToString());
                //---------------------
                this.ObjInvoice.Charges11Desc__IM_Charges11Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value.ToString();
                // Charges 11–15 take rows Count-8 to Count-4.
                this.ObjInvoice.Charges11Perc__IM_Charges11Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 8));
                this.ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 8].Value.ToString());
                this.ObjInvoice.Charges12Desc__IM_Charges12Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value.ToString();
                this.ObjInvoice.Charges12Perc__IM_Charges12Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 7));
                this.ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 7].Value.ToString());
                this.ObjInvoice.Charges13Desc__IM_Charges13Desc=this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value.ToString();
                this.ObjInvoice.Charges13Perc__IM_Charges13Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 6));
                this.ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 6].Value.ToString());
                this.ObjInvoice.Charges14Desc__IM_Charges14Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value.ToString();
                this.ObjInvoice.Charges14Perc__IM_Charges14Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 5));
                this.ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 5].Value.ToString());
                this.ObjInvoice.Charges15Desc__IM_Charges15Desc = this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value.ToString();
                this.ObjInvoice.Charges15Perc__IM_Charges15Perc = this.SetChargesPerc((this.dataGridView1.Rows.Count - 4));
                this.ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 4].Value.ToString());
                // Rows Count-3, Count-2 and Count-1 are the last subtotal, the round-off amount
                // and the final bill amount. Moving or inserting a footer row shifts every offset
                // in this method.
                this.ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 3].Value.ToString());
                this.ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 2].Value.ToString());
                this.ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(this.dataGridView1[55, this.dataGridView1.Rows.Count - 1].Value.ToString());


                // The account ids are copied from the global settings, whatever the grid holds,
                // even when the matching amounts are 0. These lines run only if every grid read
                // above succeeded.
                this.ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;               //---TCS
                this.ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                this.ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                this.ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                this.ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                this.ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
            }
            catch (Exception ex)
            {
                // The error is logged, then rethrown so the save stops with one message instead of
                // going on with a partly filled invoice record.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
        //==================Set Charges Perc In Invoice
        private String SetChargesPerc(int intRow)
        {
            // The return value is "SeqNo,Functional,Perc,Name,Option". For example, column 31 "3",
            // column 5 "1", column 34 "18%" and column 2 "Name" give "3,1,18,Name,%". It throws
            // to the caller on any failure.
            try
            {
                // strFunctional is a double despite its prefix. It is converted back to text in
                // the concatenation at the end.
                String strSeqNo;
                String strPerc;
                double dblPerc;
                double strFunctional;
                String strTaxCode;
              
                // Columns 31 and 2 are read without a null check. A blank sequence or name cell
                // throws to the caller.
                strSeqNo = this.dataGridView1[31, intRow].Value.ToString();

                // A null functional cell in column 5 becomes 0. An empty-string cell is not caught
                // and throws FormatException.
                if (this.dataGridView1[5, intRow].Value == null)
                {
                    strFunctional = 0; 
                }
                else
                {
                    strFunctional =Convert.ToDouble( this.dataGridView1[5, intRow].Value.ToString());
                }

                // Column 34 holds the rate text, which may end in one option character. A null
                // cell becomes the empty string and takes the empty branch below.
                if(this.dataGridView1[34,intRow].Value==null)
                {
                strPerc = "";
                dblPerc = 0;
                }
                else
                { 
                    strPerc =this.dataGridView1[34, intRow].Value.ToString();
                }
                String strOption;
                // The name from column 2 is inserted as is. A comma inside it adds an extra field
                // to the returned string.
                String strComboName = this.dataGridView1[2, intRow].Value.ToString();
                strOption = " ";
                // dblPerc is reset here, so every branch below starts from 0. The branches also
                // overwrite the initial " " option in every case.
                dblPerc = 0;
                String strTest;

                // Branches on the length of the rate text: longer than one character, exactly one
                // character, or empty.
                if (strPerc.Length > 1)
                {
                    // Takes the last character as a possible option suffix. For example, "18%"
                    // gives "%" and "2.5x" gives "x".
                    strTest =strPerc.Substring(strPerc.Length -1, 1);

                    // The non-short-circuit | still gives a plain OR here, because each operand is
                    // a simple string comparison. The accepted suffixes are *, x, X, % and =.
                    if (strTest == "*" | strTest == "x" | strTest == "X" | strTest == "%" | strTest == "=") // Check  for the last char of the string
                    {
                        strOption = strTest;
                        // The part before the suffix must parse as a number. "x%" or "%%" throws
                        // to the caller.
                        dblPerc = double.Parse(strPerc.Substring(0, strPerc.Length - 1));
                    }
                    else 
                    {
                        // "#" marks a rate with no option suffix. For example, "12" gives 12 with
                        // option "#", while "12a" fails to parse and throws.
                        strOption = "#";
                        dblPerc =double.Parse(strPerc.ToString());
                    }
                }
                else if (strPerc.Length == 1)
                {
                    // A single character must be a digit. A lone "%" or "*" fails to parse and the
                    // method throws instead of treating it as a suffix.
                    dblPerc =double.Parse(strPerc);
                    // A single digit such as "5" gives 5 with option "#".
                    strOption = "#";
                }
                else//if Empty
                {
                     // An empty or null rate gives 0 with option "#". For example, "2,0,0,Name,#"
                     // results when column 5 is also null.
                     dblPerc = 0;
                    strOption = "#";
                }
                // The doubles are formatted with the current culture's ToString. For example, 12.5
                // becomes "12.5" under a period-decimal culture and "12,5" under a comma-decimal
                // one, which would add a comma inside the packed field.
                String strFileTemplate = strSeqNo + "," + strFunctional + "," + dblPerc + "," + strComboName + "," + strOption;
                return strFileTemplate;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The error is logged and rethrown so no partial value reaches the invoice Perc
                // property.
                throw;
            }
        }
        #endregion

    }
}
