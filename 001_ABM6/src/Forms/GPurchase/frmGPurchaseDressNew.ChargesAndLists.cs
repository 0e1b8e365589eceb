/*
 * Copies a saved invoice's charges, taxes and totals from ObjInvoice into the summary rows at the
 * bottom of dataGridView1, looks up GST percentages for the chosen HSN code, and fills the tax
 * type, invoice type and account combos that depend on each other. FillSetChargesAndTotal
 * addresses each summary row by its distance from the grid's last row and hands each row's stored
 * rule text to ReversSetChargesPerc, which splits it into separate cells. The HSN handler fills
 * either CGST and SGST or IGST from price bands matched on the discounted rate. The three
 * SelectedIndexChanged handlers form a chain: tax type refills invoice types, invoice type refills
 * accounts, and an account change calls Get_InvNo. Failures are written to Program.oGlobal.objLog
 * through the shared LogMessage field, and only some handlers also show a message box; the combo
 * fillers ignore errors.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ObbeNix;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using ABM6_Item.Defination;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.SqlClient;
using System.Reflection;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressNew : System.Windows.Forms.Form
    {
        #region "Form Load Functions"

        /// <summary>
        /// Expects the grid to already end in a block of 33 summary rows, counted back from the
        /// last row. In that block, Count-33, -27, -21, -15, -9 and -3 hold the six running totals,
        /// and the five-row groups between them hold charges 1–5, taxes 1–5, charges 6–10, taxes
        /// 6–10 and charges 11–15. Count-2 holds the round-off and Count-1 the bill amount. With 40
        /// rows, for example, the block spans indexes 7 to 39. Column 3 takes descriptions and
        /// column 55 takes amounts, copied as stored and not recomputed here.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // A flag of "F" clears the check box in column 0 of the round-off row. Any other
                // value, including empty, ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                // With fewer than 33 rows this index is negative and throws. At that point the
                // round-off check box has been set but nothing else, and the catch below reports
                // the error.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Splits the stored rule text for this charge into the row's rule columns. A
                // malformed rule is reported inside that call and leaves only those cells
                // untouched, so filling continues with the amount and the next rows.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Each total row gets only an amount; its description and rule cells are left as
                // they are.
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Charge 11's rule text is rewritten before it is parsed. Every "=" becomes "%",
                // every "-" becomes "+", and "Charges_11" becomes "TCS", so "a=-Charges_11" reads
                // as "a%+TCS". A null value makes Replace throw, and then charge rows 11–15, the
                // last total, the round-off and the bill amount are left unfilled.
                string ExTCS = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                ExTCS = ExTCS.Replace("=", "%");
                ExTCS = ExTCS.Replace("-", "+");
                ExTCS = ExTCS.Replace("Charges_11", "TCS");
                // TCS is on when an amount exists, and off otherwise.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }
                else
                {
                    cmbtcs.Text = "No";
                }

                // Uses the rewritten text, not the stored Charges11Perc value, to fill this row's
                // rule columns.
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ExTCS);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The last three rows get amounts only: the sixth total, the round-off amount and
                // the final bill amount.
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The error is both shown and logged, and nothing is rethrown, so the form stays
                // open with whatever rows were filled before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc at its first four commas into five fields. The first goes to column 31,
        /// the second, as a number, to column 5, the third to column 34 and the fourth to column 2.
        /// The rest, which may itself contain commas, is appended to column 34 unless it is "#".
        /// For example, "P,12.5,S,X,#" gives 31="P", 5="12.5", 34="S" and 2="X", and "P,12.5,S,X,Y"
        /// makes column 34 "SY".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                #region Mapping Old Data to Raw the Variables
                string strSetChg;
                strSetChg = strPerc;
                // Each step keeps the text before the next comma and then cuts strSetChg down to
                // what follows it. The length argument equals the text left after that comma, so
                // the cut never runs past the end. With fewer than four commas, IndexOf returns -1
                // and Substring(0, -1) throws, which the catch below reports.
                string strCalType = strSetChg.Substring(0, strSetChg.IndexOf(','));
                strSetChg = strSetChg.Substring(strSetChg.IndexOf(',') + 1, strSetChg.Length - strCalType.Length - 1);
                string str1 = strSetChg.Substring(0, strSetChg.IndexOf(','));
                strSetChg = strSetChg.Substring(strSetChg.IndexOf(',') + 1, strSetChg.Length - str1.Length - 1);
                double dblPerc = System.Convert.ToDouble(str1);
                string strslab = strSetChg.Substring(0, strSetChg.IndexOf(','));
                strSetChg = strSetChg.Substring(strSetChg.IndexOf(',') + 1, strSetChg.Length - strslab.Length - 1);
                string strCalOn;
                String strsurchar2 = strSetChg.Substring(0, strSetChg.IndexOf(','));
                strSetChg = strSetChg.Substring(strSetChg.IndexOf(',') + 1, strSetChg.Length - strsurchar2.Length - 1);
                // Whatever follows the fourth comma is kept whole as the trailing part, including
                // any further commas.
                strCalOn = strSetChg;
                #endregion
                // All cell writes come after parsing has succeeded, so malformed text leaves this
                // row's cells as they were.
                dataGridView1[31, intRow].Value = (string)strCalType;
                dataGridView1[5, intRow].Value = dblPerc.ToString();
                dataGridView1[34, intRow].Value = strslab;
                dataGridView1[2, intRow].Value = strsurchar2;

                // "#" means nothing is appended, and column 34 keeps the plain third field.
                if (strCalOn == "#")
                {
                    dataGridView1[34, intRow].Value = strslab;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strslab + strCalOn;
                }
            }
            catch (Exception Ex)
            {
                // The exception stops here, so FillSetChargesAndTotal carries on with the row's
                // amount and the following rows.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstHSNCode_ShowList()
        {
            // Places the HSN list 250 pixels right of and 150 pixels below gbWork's top-left
            // corner, at 420 by 350, and gives it Program.MyCmp2 as its objCmp.
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Resets the GST percentages, then picks them from the chosen HSN code's price bands. Any
        /// failure, such as non-numeric rate text, is logged and leaves all three at 0.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";

                // A SelId of zero or less means no code is chosen, and all three percentages stay
                // at "0".
                if (alstHSNCode.SelId > 0)
                {
                    double dblRate = 0;
                    // A blank rate counts as 0. Non-numeric rate text throws and goes to the
                    // catch.
                    if (txtRate.Text != "")
                    {
                        dblRate = System.Convert.ToDouble(txtRate.Text.ToString());
                    }

                    double dblItemPerc = 0;
                    // Discount text containing "=" is treated as no discount. Otherwise "%" is
                    // stripped, so "5%" reads as 5.
                    if (txtDiscper.Text != "" && !txtDiscper.Text.Contains("="))
                    {

                        dblItemPerc = System.Convert.ToDouble(txtDiscper.Text.Replace("%", string.Empty));
                    }

                    // Bands are matched on the rate after item discount. For example, rate 1000
                    // with a 5% discount gives 950. A fixed amount ("=") is not a percentage, so
                    // the bands are then matched on the rate itself.
                    double dblNewRate = dblRate - ((dblRate * dblItemPerc) / 100);

                    // IsGstApply is false when the party's state code is blank or equals
                    // Program.oGlobal.StateCode. In that case CGST and SGST are filled and IGST
                    // stays 0. For any other state code, only IGST is filled.
                    bool IsGstApply = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        IsGstApply = false;
                    }

                    DataTable dtHSNdetails = new DataTable();
                    // Bands for the selected HSN id are scanned in the order they are returned. A
                    // blank start or end value makes double.Parse throw, which ends the lookup
                    // through the catch.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSNdetails, alstHSNCode.SelId);
                    for (int i = 0; i < dtHSNdetails.Rows.Count; i++)
                    {
                        double dblStartRate = 0;
                        double dblEndRate = 0;

                        dblStartRate = double.Parse(dtHSNdetails.Rows[i]["HT_StartRate"].ToString());
                        dblEndRate = double.Parse(dtHSNdetails.Rows[i]["HT_EndRate"].ToString());

                        // Both limits are inclusive. The first band that contains the net rate
                        // sets the percentages and stops the scan.
                        if (dblStartRate <= dblNewRate && dblEndRate >= dblNewRate)
                        {
                            if (IsGstApply == false)
                            {
                                txtcgstper.Text = dtHSNdetails.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSNdetails.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtHSNdetails.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        // A band whose end is 0 is applied without checking its start, and the
                        // scan goes on, so a later band that contains the rate overrides it. With
                        // bands (0, 1000) and (1000.01, 0), a net rate of 950 matches the first
                        // band and stops. A net rate of 1500 misses both ranges, so the second
                        // band's end of 0 applies its rates.
                        if (dblEndRate == 0)
                        {
                            if (IsGstApply == false)
                            {
                                txtcgstper.Text = dtHSNdetails.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSNdetails.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtHSNdetails.Rows[i]["HT_IGST"].ToString();
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures here are logged only, with no message box, unlike the other handlers in
                // this form.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region "Invoice Type and Type Of Tax and GST To Display GST Invoices"

        /// <summary>
        /// First link of the combo chain: a new tax type reloads the invoice types offered for it.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// A new invoice type reloads the purchase accounts for the current tax type and invoice
        /// type pair.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Choosing an account recalculates the invoice number through Get_InvNo.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        #region " Filling Combos "
        /// <summary>
        /// Reads tax types with the argument 10 and preselects id 10. An empty result leaves the
        /// combo as it was, and any exception is silently ignored.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();

                objTaxType.ReadAllTaxType_DataTable(ref dt, 10);
                if (dt.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    // DisplayMember and ValueMember are set before DataSource so that binding uses
                    // them at once. Assigning DataSource and SelectedValue can raise
                    // SelectedIndexChanged, which starts the chain of refills below.
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception)
            {
             
            }
        }
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                // A null or non-numeric tax type selection throws here, and the catch leaves the
                // invoice type combo unchanged without any message.
                int taxid = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);

                objInvType.Read_InvoiceType_DataTable(taxid, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    // Preselects invoice type id 2 among the rows read for this tax type.
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {
             
            }
        }
        public void fill_comboSales1()
        {
            try
            {
                // Needs both a tax type and an invoice type selected. Either one missing throws,
                // and the catch silently leaves the accounts unchanged.
                int taxid = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int intinvtype = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt = new DataTable();
                // The account list passed to the query is the two global GST purchase account ids
                // joined by a comma, for example "12,15".
                string strAccountList = Program.oGlobal.GSTPurchaseAcc.ToString() + "," + Program.oGlobal.GSTPurchaseAcc2.ToString();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), taxid, intinvtype, strAccountList, "G", Program.oGlobal.GSTPurchaseReturnAcc.ToString(), ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // The default GST purchase account is assigned even when the query returned no
                // rows and the combo was not rebound.
                cmbSales.SelectedValue = Program.oGlobal.GSTPurchaseAcc;
            }
            catch (Exception)
            {
             
            }
        }
        #endregion
        #endregion
    }
}
