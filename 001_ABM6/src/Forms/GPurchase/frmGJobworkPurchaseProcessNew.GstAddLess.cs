/*
 * Works out GST for the item rows of dataGridView1 and sums the invoice's charge and tax slots
 * into add and less totals on ObjInvoice. GST_Fuction_Grid reads a gross amount and three
 * percentages from fixed columns of each row whose column 10 is "I". It writes the three tax
 * amounts, their total and gross plus tax back into other columns of the same row, as strings.
 * SetAddLess reads only ObjInvoice, and adds to whatever AddAmt and LessAmt already hold, so their
 * values before the call are part of its result. Neither method reads anything the other one
 * writes.
 */
using System;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseProcessNew : Form
    {



        /// <summary>
        /// Recomputes the tax columns for every qualifying row on each call, so calling it again
        /// after a cell edit simply overwrites the earlier results. Rows are handled one after
        /// another, so rows already done before a failing row keep their new values and later rows
        /// are left as they were.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            // A null cell Value makes ToString throw, and a non-numeric amount or percentage makes
            // parsing throw; the catch below ends the whole loop at that row.
            try
            {

                // Rows.Count covers every row in the grid, and the row index i is used directly as
                // the cell's row coordinate.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // The comparison is exact and case-sensitive; rows with any other value in
                    // column 10 are skipped and keep their existing tax columns.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // These locals are declared inside the loop, so each row starts from zero
                        // and a percentage from one row never carries into the next. A blank
                        // percentage cell therefore counts as 0%.
                        double GridAmt = 0;
                        double CGSTPer = 0;
                        double CGSTAMT = 0;
                        double SGSTPer = 0;
                        double SGSTAMT = 0;
                        double IGSTPer = 0;
                        double IGSTAMT = 0;
                        double TaxAmt = 0;

                        GridAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());   // Gross Amt

                        // Both checks are exact: the combo text must be "UnRegistered" with that
                        // casing, and reverse charge must be unticked. In that case no percentage
                        // is read and every tax column gets "0", so column 55 equals the gross
                        // amount; for example, a gross of 1000 writes "1000".
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false )
                        {
                            //--Sgst -> CGST/SGST OR IGST
                            dataGridView1[47, i].Value = IGSTAMT.ToString(); // First or Second If SGTDN.CRITERIA MUST BE SALES

                            // Still zero from its initialisation at the top of the row, because
                            // this branch never computes it.
                            dataGridView1[49, i].Value = SGSTAMT.ToString(); // Third

                            dataGridView1[51, i].Value = CGSTAMT.ToString(); //Fourth

                            // TaxAmt is reused: it first holds the tax total for column 52 and
                            // then gross plus tax for column 55.
                            TaxAmt = IGSTAMT + SGSTAMT + CGSTAMT;
                            dataGridView1[52, i].Value = TaxAmt.ToString(); //Fifth

                            TaxAmt = GridAmt + TaxAmt;
                            dataGridView1[55, i].Value = TaxAmt.ToString(); // Sixth
                        }
                        else
                        {
                            // Trim makes a whitespace-only cell count as empty, so the percentage
                            // stays 0. A cell whose Value is null throws instead and ends the
                            // loop.
                            if (dataGridView1[46, i].Value.ToString().Trim() != "")
                            {
                                IGSTPer = double.Parse(dataGridView1[46, i].Value.ToString());
                            }

                            // With a gross of 1000 and 18 in column 46, IGSTAMT is 1000 × 18 / 100
                            // = 180.
                            IGSTAMT = (GridAmt * (double)IGSTPer) / 100;
                            // AwayFromZero sends an exact halfway value up in size instead of to
                            // the even digit: a gross of 2.5 at 5% gives 0.125, which becomes 0.13
                            // here but would become 0.12 with the default rounding.
                            IGSTAMT = Math.Round(IGSTAMT, 2, MidpointRounding.AwayFromZero);

                            dataGridView1[47, i].Value = IGSTAMT.ToString(); // First or Second If SGTDN.CRITERIA MUST BE SALES

                            //--Sgst -> CGST/SGST OR IGST
                            if (dataGridView1[48, i].Value.ToString().Trim() != "")// Or Grid Value Empty then
                            {
                                SGSTPer = double.Parse(dataGridView1[48, i].Value.ToString());
                            }

                            // Same formula as IGST, using column 48: a gross of 1000 at 9 gives
                            // 90.
                            SGSTAMT = (GridAmt * (double)SGSTPer) / 100;
                            SGSTAMT = Math.Round(SGSTAMT, 2, MidpointRounding.AwayFromZero);

                            dataGridView1[49, i].Value = SGSTAMT.ToString(); // Third

                            // Same blank-means-zero rule as the other two percentage cells.
                            if (dataGridView1[50, i].Value.ToString().Trim() != "") // Or Grid Value Empty then
                            {
                                CGSTPer = double.Parse(dataGridView1[50, i].Value.ToString());
                            }
                            // With a gross of 1000 at 9 in column 50, CGSTAMT is 90 before
                            // rounding.
                            CGSTAMT = (GridAmt * (double)CGSTPer) / 100;
                            // For If CGST Null in table Then ROundoff is Not showing
                            CGSTAMT = Math.Round(CGSTAMT, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, i].Value = CGSTAMT.ToString(); //Fourth

                            // Each part was rounded before this sum, so the total is the sum of
                            // the rounded parts. For a gross of 1000 at 0/9/9, column 52 gets
                            // "180".
                            TaxAmt = IGSTAMT + SGSTAMT + CGSTAMT;
                            dataGridView1[52, i].Value = TaxAmt.ToString(); //Fifth

                            // Continuing that example, column 55 gets 1000 + 180 = "1180".
                            TaxAmt = GridAmt + TaxAmt;
                            dataGridView1[55, i].Value = TaxAmt.ToString(); // Sixth
                        }
                    }
                }
            }
            catch (Exception EX)
            {
                // The message joins the form's Name, this method's name obtained through
                // reflection, and the exception's Message and Source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                       "()  :   " + EX.Message + " Source : " + EX.Source;

                // MessageBox.Show is modal, so the log entry below is written only after the user
                // closes the box.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Goes through 15 charge slots and 10 tax slots in a fixed order. For each slot with a
        /// nonzero amount, the first character of the matching Perc string picks the side: "+" adds
        /// the amount to AddAmt, and any other character adds it to LessAmt. Amounts are added with
        /// their stored sign. Zero slots are skipped, so their Perc strings are never read. A
        /// nonzero slot whose Perc string is empty makes Substring(0, 1) throw
        /// ArgumentOutOfRangeException, and nothing in this method catches it.
        /// </summary>
        private void SetAddLess()
        {
            // Perc01 is reused for every slot and is reassigned from that slot's own Perc string
            // before each comparison, so its starting "+" is never what decides a side.
            string Perc01 = "+";
            if (ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
            {
                // Only the first character counts, so "+5" and "+" both go to AddAmt, while "-5",
                // "5" or "%" go to LessAmt.
                Perc01 = ObjInvoice.Charges01Perc__IM_Charges01Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges01Amt__IM_Charges01Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
                else
                {
                    // The amount is added unchanged, so a negative value stored in a non-"+" slot
                    // lowers LessAmt rather than raising it.
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges01Amt__IM_Charges01Amt;
                }
            }

            if (ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
            {
                Perc01 = ObjInvoice.Charges02Perc__IM_Charges02Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges02Amt__IM_Charges02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges02Amt__IM_Charges02Amt;
                }
            }

            if (ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
            {
                Perc01 = ObjInvoice.Charges03Perc__IM_Charges03Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges03Amt__IM_Charges03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges03Amt__IM_Charges03Amt;
                }
            }

            if (ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
            {
                Perc01 = ObjInvoice.Charges04Perc__IM_Charges04Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges04Amt__IM_Charges04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges04Amt__IM_Charges04Amt;
                }
            }

            if (ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
            {
                Perc01 = ObjInvoice.Charges05Perc__IM_Charges05Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges05Amt__IM_Charges05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                }
            }

            // Tax slots 01 to 05 follow charges 01 to 05 and use the same sign rule. Because every
            // slot is simply added to one of two running sums, the order affects nothing except
            // floating-point rounding.
            if (ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
            {
                Perc01 = ObjInvoice.Tax01Perc__IM_Tax01Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Tax01Amt__IM_Tax01Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax01Amt__IM_Tax01Amt;
                }
            }

            if (ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
            {
                Perc01 = ObjInvoice.Tax02Perc__IM_Tax02Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Tax02Amt__IM_Tax02Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax02Amt__IM_Tax02Amt;
                }
            }

            if (ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
            {
                Perc01 = ObjInvoice.Tax03Perc__IM_Tax03Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Tax03Amt__IM_Tax03Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax03Amt__IM_Tax03Amt;
                }
            }

            if (ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
            {
                Perc01 = ObjInvoice.Tax04Perc__IM_Tax04Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Tax04Amt__IM_Tax04Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax04Amt__IM_Tax04Amt;
                }
            }

            if (ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
            {
                Perc01 = ObjInvoice.Tax05Perc__IM_Tax05Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Tax05Amt__IM_Tax05Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                }
            }

            // Charges 06 to 10 come next, then taxes 06 to 10, then charges 11 to 15, each with
            // the same rule.
            if (ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
            {
                Perc01 = ObjInvoice.Charges06Perc__IM_Charges06Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges06Amt__IM_Charges06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges06Amt__IM_Charges06Amt;
                }
            }

            if (ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
            {
                Perc01 = ObjInvoice.Charges07Perc__IM_Charges07Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges07Amt__IM_Charges07Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges07Amt__IM_Charges07Amt;
                }
            }

            if (ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
            {
                Perc01 = ObjInvoice.Charges08Perc__IM_Charges08Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges08Amt__IM_Charges08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges08Amt__IM_Charges08Amt;
                }
            }

            if (ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
            {
                Perc01 = ObjInvoice.Charges09Perc__IM_Charges09Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges09Amt__IM_Charges09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges09Amt__IM_Charges09Amt;
                }
            }

            if (ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
            {
                Perc01 = ObjInvoice.Charges10Perc__IM_Charges10Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges10Amt__IM_Charges10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                }
            }

            if (ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
            {
                Perc01 = ObjInvoice.Tax06Perc__IM_Tax06Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Tax06Amt__IM_Tax06Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax06Amt__IM_Tax06Amt;
                }
            }

            if (ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
            {
                Perc01 = ObjInvoice.Tax07Perc__IM_Tax07Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Tax07Amt__IM_Tax07Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax07Amt__IM_Tax07Amt;
                }
            }

            if (ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
            {
                Perc01 = ObjInvoice.Tax08Perc__IM_Tax08Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Tax08Amt__IM_Tax08Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax08Amt__IM_Tax08Amt;
                }
            }

            if (ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
            {
                Perc01 = ObjInvoice.Tax09Perc__IM_Tax09Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Tax09Amt__IM_Tax09Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax09Amt__IM_Tax09Amt;
                }
            }

            if (ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
            {
                Perc01 = ObjInvoice.Tax10Perc__IM_Tax10Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Tax10Amt__IM_Tax10Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                }
            }

            // Last group of charge slots, 11 to 15.
            if (ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
            {
                Perc01 = ObjInvoice.Charges11Perc__IM_Charges11Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges11Amt__IM_Charges11Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                }
            }

            if (ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
            {
                Perc01 = ObjInvoice.Charges12Perc__IM_Charges12Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges12Amt__IM_Charges12Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges12Amt__IM_Charges12Amt;
                }
            }

            if (ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
            {
                Perc01 = ObjInvoice.Charges13Perc__IM_Charges13Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges13Amt__IM_Charges13Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges13Amt__IM_Charges13Amt;
                }
            }

            if (ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
            {
                Perc01 = ObjInvoice.Charges14Perc__IM_Charges14Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges14Amt__IM_Charges14Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges14Amt__IM_Charges14Amt;
                }
            }

            if (ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
            {
                Perc01 = ObjInvoice.Charges15Perc__IM_Charges15Perc.Substring(0, 1);
                if (Perc01 == "+" && ObjInvoice.Charges15Amt__IM_Charges15Amt != 0)
                {
                    ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
                else
                {
                    ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                }
            }

            // Round-off uses its own sign instead of a Perc string: a negative value is
            // subtracted, so -0.40 raises LessAmt by 0.40, while zero or a positive value such as
            // 0.30 is added to AddAmt.
            if (ObjInvoice.RoundOff__IM_RndOff < 0)
            {
                ObjInvoice.LessAmt__IM_LessAmt = ObjInvoice.LessAmt__IM_LessAmt - ObjInvoice.RoundOff__IM_RndOff;
            }
            else
            {
                ObjInvoice.AddAmt__IM_AddAmt = ObjInvoice.AddAmt__IM_AddAmt + ObjInvoice.RoundOff__IM_RndOff;
            }

            // This uses Math.Round's default midpoint rule, round-half-to-even, unlike the
            // AwayFromZero rounding of the grid taxes: 2.125 becomes 2.12 here.
            ObjInvoice.AddAmt__IM_AddAmt = Math.Round(ObjInvoice.AddAmt__IM_AddAmt, 2);
            ObjInvoice.LessAmt__IM_LessAmt = Math.Round(ObjInvoice.LessAmt__IM_LessAmt, 2);
        }

    }

}
