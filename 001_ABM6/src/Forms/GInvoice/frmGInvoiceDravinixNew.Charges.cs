/*
 * Partial form class that computes the amounts for one invoice line and copies the grid's totals
 * and charge rows into the invoice object. GST_Fuction reads quantity, rate, discount and
 * CGST/SGST/IGST percentages from text boxes, then writes each derived amount back to the matching
 * read-only box, so every box reflects one pass of the formula. SetChargesAndTotal reads a fixed
 * layout of rows counted up from the bottom of dataGridView1 into ObjInvoice. It calls
 * SetChargesPerc for each charge or tax row to pack that row's settings into one comma-separated
 * string. All three methods report any exception in a message box, write it to the exception log,
 * and keep whatever was assigned before the failure.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

using ExportToExcel = Microsoft.Office.Interop.Excel;

using ABM6_Account.Defination;

using ABM6_Challan.Defination;

using ABM6_Invoice.Defination;







using ABM6_Voucher.Defination;

using Weldano;

using ABM6_Reference.Defination;

using System.Xml.Serialization;
using System.Xml.Linq;
using System.Data.SqlClient;

using System.Web.Script.Serialization;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDravinixNew : Form
    {

        /// <summary>
        /// Recomputes the line amounts as rate times quantity, minus a discount, plus three
        /// independent percentage taxes on the taxable value. Each stage feeds the next, so a
        /// change to an earlier box must be followed by a call to this method. For example, rate
        /// 12.5 and metres 8 give a total of 100; a discount of "5%" gives 5 and a taxable 95; a
        /// CGST of 2.5 gives 2.375, which rounds away from zero to 2.38.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {

                // All working values start at zero, so any box left blank counts as zero in the
                // formula rather than stopping the calculation.
                double dblPcs = 0;
                double dblMtrs=0;
                double dblRate = 0;
                double dblTotalAmt=0;
                double dblDiscper=0;
                double dblDiscAmt=0;
                double dblTaxableAmt=0;
                double dblCgstamt = 0;
                double dblCgstper=0;
                double dblSgstamt = 0;
                double dblSgstper=0;
                double dblIgstamt = 0;
                double dblIgstper=0;
                double dblTotalGst = 0;


                // Only blank or whitespace-only text is skipped; any other text must parse as a
                // double, or double.Parse throws and the catch below reports it.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    dblPcs = double.Parse(txtPcs.Text.ToString());
                }

                if (txtMtrs.Text.ToString().Trim() != "")
                {
                   dblMtrs=double.Parse(txtMtrs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    dblRate = double.Parse(txtRate.Text.ToString());
                }
                // The comparison is exact and case-sensitive, so only the text "PCS" multiplies by
                // pieces; any other unit text, including an empty box, multiplies by metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dblTotalAmt=dblRate * dblPcs;
                }
                else
                {
                    dblTotalAmt=dblRate * dblMtrs;
                }

                // The gross amount is rounded to two decimals before the discount is taken from
                // it, so the percentage discount is based on the displayed total.
                dblTotalAmt=System.Math.Round(dblTotalAmt, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = dblTotalAmt.ToString(); 

                // The discount box takes three forms: a value containing "%" is a percentage of
                // the total, a value containing "=" is a flat amount, and a bare number is also
                // treated as a percentage. A blank box leaves the discount at zero.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // The "%" test runs first, so text holding both signs goes down this branch.
                    // If nothing is left after removing the sign, the discount stays zero.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string srtDisc = txtDiscper.Text.ToString();
                        srtDisc = srtDisc.Replace("%", string.Empty);
                        if (srtDisc.Trim().Length > 0)
                        {
                            dblDiscper = double.Parse(srtDisc.ToString());
                            dblDiscAmt = (dblTotalAmt * dblDiscper) / 100;
                            dblDiscAmt = System.Math.Round(dblDiscAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        // With "=", the remaining number is used as the discount amount itself,
                        // with no rounding; for example "15=" takes exactly 15 off the total.
                        string srtDisc = txtDiscper.Text.ToString();
                        srtDisc = srtDisc.Replace("=", string.Empty);
                        if (srtDisc.Trim().Length > 0)
                        {
                            dblDiscAmt = double.Parse(srtDisc.ToString());
                        }
                    }
                    else
                    {
                        // A bare number behaves the same as the "%" form, so "5" and "5%" both
                        // give a 5 percent discount.
                        dblDiscper = double.Parse(txtDiscper.Text.ToString());
                        dblDiscAmt = (dblTotalAmt * dblDiscper) / 100;
                        dblDiscAmt = System.Math.Round(dblDiscAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                // The discount box always shows the discount amount in money, whichever form was
                // typed into the percentage box.
                txtDiscAmt.Text = dblDiscAmt.ToString();
                // The taxable value is the rounded total minus the discount and is not rounded
                // again here; all three taxes below are computed from it.
                dblTaxableAmt = dblTotalAmt - dblDiscAmt;
                txtTaxableAmt.Text = dblTaxableAmt.ToString();

                // Each tax percentage is optional; a blank box means zero tax for that component.
                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    dblCgstper = double.Parse(txtcgstper.Text.ToString());
                }
                // CGST, SGST and IGST are each computed separately from the taxable value and each
                // rounded to two decimals, so the total tax is the sum of rounded parts rather
                // than a rounding of the combined rate.
                dblCgstamt = (dblTaxableAmt * dblCgstper) / 100;
                dblCgstamt = System.Math.Round(dblCgstamt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = dblCgstamt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    dblSgstper = double.Parse(txtsgstper.Text.ToString());
                }
                dblSgstamt = (dblTaxableAmt * dblSgstper) / 100;
                dblSgstamt = System.Math.Round(dblSgstamt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = dblSgstamt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    dblIgstper = double.Parse(txtIgstPer.Text.ToString());
                }
                dblIgstamt = (dblTaxableAmt * dblIgstper) / 100;
                dblIgstamt = System.Math.Round(dblIgstamt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = dblIgstamt.ToString();

                // The total GST shown is the sum of the three rounded components, whichever of
                // them are non-zero.
                dblTotalGst = dblCgstamt + dblSgstamt + dblIgstamt;
                txtTotalGST.Text = dblTotalGst.ToString();
                // The same variable is reused to hold the net amount, which is the taxable value
                // plus the total GST; for example 95 plus 2.38 CGST and 2.38 SGST gives 99.76.
                dblTotalGst = dblTaxableAmt + dblTotalGst;
                txtNetAmt.Text = dblTotalGst.ToString();

            }
            catch (Exception e)
            {
                // The message carries the form name and the method name from reflection, so the
                // log shows where the failure happened. Text boxes updated before the exception
                // keep their new values.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Copies the bottom block of dataGridView1 into ObjInvoice. The block has a fixed layout
        /// counted from the last row: Count-33 holds the grid totals, then groups of five charge or
        /// tax rows, each group preceded by a subtotal row, and the last three rows hold the final
        /// total, the round-off and the bill amount. Column 55 holds amounts and column 3 holds
        /// descriptions. The grid needs at least 33 rows for these indexes to be valid.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                #region Rounding
                // The rounding flag defaults to "T" and is changed to "F" only when the round-off
                // row's column 0 holds a value that converts to false.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // The flag sits in column 0 of the round-off row, which is the second-to-last row.
                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // Convert.ToBoolean accepts only "True" or "False" text, in any case; any
                    // other non-empty text throws, and the catch skips every assignment that
                    // follows.
                    Boolean blnRndFlag = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (blnRndFlag == true)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }
                #endregion

                #region Total Setting
                // The totals row is Count-33. Each total is copied only when its cell has a
                // non-empty value; otherwise the ObjInvoice field keeps whatever value it held
                // before this call.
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

                // Column 42 holds the discount total, 45 the taxable total, 47, 49 and 51 the
                // three GST components, 52 the combined GST and 55 the net amount, matching the
                // field names they fill.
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
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                #endregion

                #region Charges
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Description cells are used without a null check, so each charge and tax row in
                // the block must have column 3 filled.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The percentage field receives the packed string built by SetChargesPerc, or null
                // if that method failed for this row.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Charge 1 has no null guard on its amount, unlike charges 2 to 5, so its column
                // 55 must hold a value.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                // For charges 2 to 5 and taxes 1 to 3, an empty amount cell counts as zero.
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
                #endregion

                #region Additions
                // Row Count-27 is the subtotal after the first charge group; the five rows after
                // it fill Tax01 to Tax05.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());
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
                    ObjInvoice.Tax02Amt__IM_Tax02Amt =0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());
                }

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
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
                // From here on, amounts are read with no null check, so a null cell throws and the
                // catch skips every later assignment, including the account ids at the end.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());
                #endregion

                #region Deductions
                // Row Count-21 is the subtotal before the deduction group; rows Count-20 to
                // Count-16 fill charges 6 to 10.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());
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
                #endregion

                #region Tax
                // Row Count-15 is the subtotal before the second tax group; rows Count-14 to
                // Count-10 fill taxes 6 to 10.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());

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
                #endregion

                #region Char
                // Row Count-9 is the subtotal before the last charge group; rows Count-8 to
                // Count-4 fill charges 11 to 15.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());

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
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());
                #endregion

                #region Final Total Setting
                // The last three rows give, in order, the final total, the round-off amount and
                // the bill amount.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());
                #endregion

                // The account ids are fixed by position rather than read from the grid: charge 11
                // always posts to the TCS account, tax 7 to the CESS account, and taxes 8, 9 and
                // 10 to the CGST, SGST and IGST accounts. These fields are set only when every
                // read above succeeded.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;

                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                // The round-off amount always posts to the sales round-off account from the global
                // settings.
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
            }
            catch (Exception e)
            {
                // On failure, ObjInvoice keeps the fields already assigned above and those not
                // reached keep their earlier values, so a caller cannot tell from the object alone
                // how far the copy got.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds the settings string for one grid row in the form
        /// "roundingFlag,amount,percent,text,operator" from columns 31, 5, 34 and 2. For example, a
        /// percentage cell of "18%" gives percent 18 with operator "%", while "5" gives percent 5
        /// with operator "#". The caller stores the string unchanged in the matching Perc field of
        /// ObjInvoice.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is read without a null check, so a null cell throws and the method
                // returns null through the catch.
                string strRoundingFlag = dataGridView1[31, intRow].Value.ToString();
                double dblAmount;

                // A null amount in column 5 counts as zero; non-null text must convert to a
                // double.
                if (dataGridView1[5, intRow].Value == null)
                {
                    dblAmount = 0;
                }
                else
                {
                    dblAmount = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double dblPer;
                string strPer;

                // A null percentage cell becomes an empty string, which the length checks below
                // turn into percent 0 with operator "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strPer = "";
                    dblPer = 0;
                }
                else
                {
                    strPer = dataGridView1[34, intRow].Value.ToString();
                }

                string strPerOper;
                // Column 2 is copied as is into the fourth field and must not be null.
                string str = dataGridView1[2, intRow].Value.ToString();

                strPerOper = " ";
                dblPer = 0;

                // With two or more characters, the last one is checked against the operators *, x,
                // X, % and =. A match is split off and the rest parsed, so "2.5x" gives percent
                // 2.5 with operator "x".
                if (strPer.Length > 1)
                {
                    string strPerOp = strPer.Substring(strPer.Length - 1, 1);
                    if (strPerOp == "*" | strPerOp == "x" | strPerOp == "X" | strPerOp == "%" | strPerOp == "=")
                    {
                        strPerOper = strPerOp;
                        dblPer = double.Parse(strPer.Substring(0, strPer.Length - 1));
                    }
                    else
                    {
                        // Without a trailing operator, the whole text is parsed and the operator
                        // is marked "#", so "12" gives percent 12 with operator "#".
                        strPerOper = "#";
                        dblPer = double.Parse(strPer.ToString());
                    }
                }
                else if (strPer.Length == 1)
                {
                    // A single character must be a digit. A lone operator such as "%" fails to
                    // parse and sends the method to the catch.
                    dblPer = double.Parse(strPer);
                    strPerOper = "#";
                }
                else
                {
                    // An empty percentage gives percent 0 with operator "#", so the packed string
                    // always has five fields when the method succeeds.
                    dblPer = 0;
                    strPerOper = "#";
                }
                // The fields are joined with commas using the default string form of each value,
                // so a reader of this string must split it in the same order.
                string strResult = strRoundingFlag + "," + dblAmount + "," + dblPer + "," + str + "," + strPerOper;
                return strResult;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning null lets SetChargesAndTotal carry on with the next row; the Perc
                // field for this row then holds null instead of a packed string.
                return null;
            }
        }
    }

}
