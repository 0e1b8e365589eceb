/*
 * Copies the fixed summary block at the foot of dataGridView1 into the fields of ObjInvoice.
 * Numbers come from column 55 and labels from column 3 of each row, counted back from the last
 * row. For every charge and tax row, SetChargesAndTotal also calls SetChargesPerc, which packs
 * that row's columns 31, 5, 34 and 2 into one comma-joined string for the matching Perc field.
 * After the grid values, a few account ids are copied from Program.oGlobal rather than from the
 * grid. Both methods report any exception through the shared LogMessage field, a message box and
 * the exception log, and neither rethrows. The grid must already hold the full 33-row summary
 * below the item rows, because every index is Rows.Count minus a constant.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using ABM_6.Forms.Invoice;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressNew : Form
    {
        /// <summary>
        /// Reads the last 33 grid rows as a fixed summary block addressed from the bottom:
        /// Rows.Count - 33 is the totals row, - 32 to - 4 are the charge, tax and subtotal lines, -
        /// 2 holds the round-off flag and - 1 the bill amount. Inserting or removing a summary row
        /// shifts every offset below it.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // With fewer than 33 rows, Rows.Count - 33 is negative, so the first read at that
            // offset throws and the catch reports it, leaving at most RndFlag changed.
            try
            {
                
                // Assigned before any grid read, so RndFlag already holds "T" when the catch runs,
                // even if the flag row's text fails to parse.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // Column 0 of the second-last row is the round-off checkbox. The flag stays "T"
                // unless that cell holds a non-empty value that parses to false. Any text other
                // than true or false makes Convert.ToBoolean throw, which aborts the rest of this
                // method.
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    Boolean FlgRnd;
                    // Convert.ToBoolean accepts "True" or "False" in any letter case, which is how
                    // a boolean cell value prints through ToString.
                    FlgRnd = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (FlgRnd == true)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }
                // The totals row fills Pcs through GNetAmt. Each field is set only when its cell
                // is non-empty, so a blank cell leaves whatever value the invoice record already
                // held.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }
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
                    // Column 55 of the totals row feeds both GNetAmt here and TotalAmt01 just
                    // below. With "1500" both become 1500. With a blank cell, GNetAmt keeps its
                    // earlier value while TotalAmt01 is reset to 0.
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                ///////Total  & Addtion/Deduction Before GST

                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Lines without a null check, such as every description in column 3, throw if
                // the cell is null. The catch then leaves every later field
                // unassigned, including BillAmt and the account ids.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc fields receive the packed string from SetChargesPerc, not a bare
                // percentage.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Rows - 32 to - 28 are Charges01 to Charges05. For each of them a null amount
                // cell stores 0, and the ternary here and the if/else blocks that follow do the
                // same thing.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());
                // The Desc fields take column 3 of the row, while the string from SetChargesPerc
                // carries column 2 of the same row, so the two descriptions come from separate
                // cells.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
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



                //////////////////////////total & //////

                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
                // Row - 27, read just above into TotalAmt02, sits between the first charge block
                // and the first tax block. Rows - 26 to - 22 hold Tax01 to Tax05.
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
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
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
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());

                //////////////////////////total & //////

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());
                // Row - 21 gives TotalAmt03, then rows - 20 to - 16 give Charges06 to Charges10.
                // Each row is read as description, packed rate string and amount in that order, so
                // a throw on one row leaves that row's later fields and all later rows unset.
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

                //////////////////////////total & //////

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());
                // Row - 15 gives TotalAmt04. Rows - 14 to - 10 are Tax06 to Tax10, and the account
                // ids for Tax07 to Tax10 are filled from Program.oGlobal at the end.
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

                //////////////////////////total & //////

                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());
                // Row - 9 gives TotalAmt05. Rows - 8 to - 4 are Charges11 to Charges15: Charges11
                // later gets an account id from Program.oGlobal, and Charges15 has its amount
                // routed into RoundOff.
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
                // Charges15 stores only a description and a rate. Its column 55 amount is taken as
                // the first part of RoundOff instead.
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);

                ////        ///////////Round Off ///////////////////
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());

                // Row - 3 sits between the Charges15 row and the round-off flag row. RoundOff was
                // set just above from row - 4, and the next statement adds row - 2 to it, so the
                // order of these three reads decides which cell lands in each field.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());

                // RoundOff is the sum of the Charges15 row amount and the amount on the round-off
                // flag row. Both cells must be numeric or the method throws before BillAmt is set.
                // For example, 0.40 + 0.10 gives 0.50.
                ObjInvoice.RoundOff__IM_RndOff = ObjInvoice.RoundOff__IM_RndOff + Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());

                // The last grid row carries the final bill amount.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());



                         
                /////////////////ACCID STORE/////////
                ObjInvoice.Charges01AccId__IM_Charges01AccId = Program.oGlobal.freightAcc;
                // These ids come from Program.oGlobal, not from column 31 of the grid, which
                // SetChargesPerc has already packed into each row's Perc string. Only Charges01,
                // Charges11, Tax07 to Tax10 and the round-off line get an id here, and other AccId
                // fields keep whatever ObjInvoice held.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                // RndOffAccId pairs with the RoundOff value built above from rows - 4 and - 2.
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and logged, and it is not rethrown. Callers
                // carry on with a partly filled ObjInvoice.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks until the user closes it, so the log entry is written
                // only after the dialog is dismissed. LogMessage is a form field shared with
                // SetChargesPerc, so each error overwrites the previous text.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs one summary row into "accId,amount,rate,description,marker", taking columns 31, 5,
        /// 34 and 2. The marker is the last character of column 34 when it is *, x, X, % or =,
        /// otherwise "#". For example "18%" gives rate 18 with marker "%", and "250" gives rate 250
        /// with marker "#". Returns null when any step throws.
        /// </summary>
        private String SetChargesPerc(int intRow)
        {
            // intRow is an absolute row index that the caller computes as Rows.Count minus an
            // offset. No range check is done here, so an out-of-range index throws and is caught
            // below.
            try
            {
                String strData,
                strAccId, strDescription, strPerSet;
                Double dblAmt;



                // Column 31 has no null guard, so a row without an account id makes this method
                // return null rather than a string starting with an empty id.
                strAccId = dataGridView1[31, intRow].Value.ToString();
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblAmt = 0;
                }
                else
                {
                    // A null amount cell gives 0, and numeric text such as "2500" gives 2500,
                    // which prints as 2500 in the result.
                    dblAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                if (dataGridView1[34, intRow].Value == null)
                {
                    // An absent rate takes the last branch below, giving rate 0 and marker "#".
                    strData = "";
                }
                else
                {
                    strData = dataGridView1[34, intRow].Value.ToString();
                }
                Double dblSetPerc;

                // Column 2 supplies the description packed here, a different cell from the column
                // 3 text the caller stores in the Desc fields.
                strDescription = dataGridView1[2, intRow].Value.ToString();
                // Every branch below overwrites this single space, so a returned string never ends
                // in " ".
                strPerSet = " ";
                dblSetPerc = 0;

                // Only values longer than one character can carry a marker. A single character is
                // always parsed as a number, so a lone "%" throws here and the method returns
                // null.
                if (strData.Length > 1)
                {
                    // The last character decides the marker. For "12.5%" it is "%", and the rest,
                    // "12.5", becomes the rate.
                    string strLastChar = strData.Substring(strData.Length - 1, 1);

                    // Uses the non-short-circuit | operator. Every comparison is evaluated, but
                    // the result is the same as with ||.
                    if (strLastChar == "*" | strLastChar == "x" | strLastChar == "X" | strLastChar == "%" | strLastChar == "=")
                    {
                        strPerSet = strLastChar;
                        // For example, "5x" gives rate 5 with marker "x", and "3=" gives rate 3
                        // with marker "=". A value such as "%%" leaves "%" to parse, which throws,
                        // and the method returns null.
                        dblSetPerc = Double.Parse(strData.Substring(0, strData.Length - 1));
                    }
                    else
                    {
                        strPerSet = "#";
                        // Any other last character means the whole text must parse as a number. So
                        // "18" gives 18 with "#", while "18a" throws and the method returns null.
                        dblSetPerc = Double.Parse(strData.ToString());
                    }
                }
                else if (strData.Length == 1)
                {
                    // Double.Parse throws on any non-numeric single character, which is caught
                    // below.
                    dblSetPerc = Double.Parse(strData);
                    strPerSet = "#";
                }
                else
                {
                    dblSetPerc = 0;
                    strPerSet = "#";
                }
                // Fields are joined with commas and nothing is escaped, so a comma in the account
                // id or description adds extra fields to the result. The doubles are formatted
                // with the current culture.
                string strFinal = "" + strAccId + "," + dblAmt + "," + dblSetPerc + "," + strDescription + "," + strPerSet + "";

                // For example, account id "101", amount 2500, rate text "18%" and description
                // "CGST" return "101,2500,18,CGST,%". A row with an empty column 34 and a null
                // amount returns the id, then "0,0", the description and "#".
                return strFinal;
            }
            catch (Exception ex)
            {
                // Returning null makes the caller store null in the matching Perc field, and it
                // carries on filling the remaining rows.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The caller stores this null in the matching Perc field and keeps reading the
                // remaining rows.
                return null;
            }
        }
    }
}
