/*
 * Loads a saved invoice's charges, taxes and totals into the bottom rows of the item grid, and
 * handles entry events for the item line: a GST percentage lookup by HSN slab, key filtering for
 * the discount and GST boxes, suppression of some grid data errors, and list popups for size and
 * branch. FillSetChargesAndTotal walks a fixed block of 33 rows counted back from the last grid
 * row. It hands each packed percentage string to ReversSetChargesPerc, which splits it into the
 * flag, percentage, label and account-code cells of that same row. The two HSN methods share one
 * slab rule: one fills the GST text boxes from txtRate, the other fills the TempCGSTPer,
 * TempSGSTPer and TempIGSTPer fields from TempRate. Every try block here reports a failure the
 * same way, with a message box followed by a line in the exception log.
 */
using IxveRix.Defination;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeNew : Form
    {
        #region Charges
        /// <summary>
        /// Writes the invoice's charge, tax and total values into the last 33 grid rows, counted
        /// from Rows.Count, so the grid must already hold at least 33 rows. With fewer rows a
        /// negative index throws, and the catch block reports it. Any cells written before the
        /// failure keep their new values.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Column 0 of the second-to-last row is ticked for any RndFlag value except "F",
                // so an empty or unexpected flag also ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value = true;
                }

                // The row layout from the bottom is fixed. A subtotal sits at Count-33, then five
                // charges, then a subtotal at -27, then five taxes, then a subtotal at -21, then
                // five charges, then a subtotal at -15, then five taxes, then a subtotal at -9,
                // then five charges, then a subtotal at -3, the round-off at -2 and the bill
                // amount at -1. For example, in a 40-row grid this first subtotal lands in row 7
                // and the bill amount in row 39.
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors. A malformed percentage string
                // therefore shows a message for that row, and this method still goes on to fill
                // the amount and every later row.
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                this.ReversSetChargesPerc(this.dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off amount shares its row with the column 0 check box set at the top
                // of this method.
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                this.dataGridView1[55, this.dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The log text joins the form name, the current method name read by reflection,
                // the exception message and its source. It is shown to the user first and then
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unpacks a comma-separated string of at least five fields into cells of row intRow. The
        /// fields are a flag, a number, a label, an account code, and a final field that holds
        /// everything after the fourth comma.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string MydPerc = "";
                MydPerc = strPerc;
                // Each step takes the text before the next comma and then cuts the string down to
                // what follows it. For "Y,5,Freight,AC01,#" this gives Flag "Y", strPercVal "5",
                // strDisLable "Freight", strAccCode "AC01" and acdesc "#". With fewer than four
                // commas, IndexOf returns -1 and Substring throws, so no cell of the row is
                // changed.
                string Flag = MydPerc.Substring(0, MydPerc.IndexOf(','));
                MydPerc = MydPerc.Substring(MydPerc.IndexOf(',') + 1, MydPerc.Length - Flag.Length - 1);
                string strPercVal = MydPerc.Substring(0, MydPerc.IndexOf(','));
                MydPerc = MydPerc.Substring(MydPerc.IndexOf(',') + 1, MydPerc.Length - strPercVal.Length - 1);
                double Percentage = Convert.ToDouble(strPercVal);
                string strDisLable = MydPerc.Substring(0, MydPerc.IndexOf(','));
                MydPerc = MydPerc.Substring(MydPerc.IndexOf(',') + 1, MydPerc.Length - strDisLable.Length - 1);
                string strAccCode = MydPerc.Substring(0, MydPerc.IndexOf(','));
                MydPerc = MydPerc.Substring(MydPerc.IndexOf(',') + 1, MydPerc.Length - strAccCode.Length - 1);
                string acdesc = MydPerc.ToString();

                this.dataGridView1[31, intRow].Value = Flag;
                // The percentage is written back from the parsed double rather than the original
                // text, so "5.50" appears as "5.5".
                this.dataGridView1[5, intRow].Value = Percentage.ToString();
                this.dataGridView1[34, intRow].Value = strDisLable;
                this.dataGridView1[2, intRow].Value = strAccCode;

                // The label cell was already set above, and this branch decides its final value. A
                // final field of "#" leaves the label alone. Any other text is appended with no
                // separator, so "Freight" with "Out" becomes "FreightOut".
                if (acdesc == "#")
                {
                    this.dataGridView1[34, intRow].Value = strDisLable;
                }
                else
                {
                    this.dataGridView1[34, intRow].Value = strDisLable + acdesc;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region Events
        /// <summary>
        /// Places the HSN list relative to the gbWork group box, offset by 250 and 150, at a fixed
        /// size of 420 by 350. It also sets the list's objCmp from Program.MyCmp2.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Refreshes the CGST, SGST and IGST percentage boxes from the slab rows of the selected
        /// HSN code, using the rate typed in txtRate. txtRate_TextChanged calls it again each time
        /// the rate changes.
        /// </summary>
        void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // Clearing all three boxes first means that an empty selection, a rate no slab
                // covers, or a failure part way through leaves "0" in every box not later filled.
                this.txtcgstper.Text = "0";
                this.txtsgstper.Text = "0";
                this.txtIgstPer.Text = "0";

                if (alstHSNCode.SelId > 0)
                {

                    bool IsItGst = true;

                    // An empty state code, or one equal to the global state code, selects the CGST
                    // and SGST pair. Any other state code selects IGST alone. Only the selected
                    // boxes are filled, and the others stay at "0".
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        IsItGst = false;
                    }

                    DataTable dtRecord = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtRecord, alstHSNCode.SelId);

                    // Rows are checked in the order the data layer returns them. The first row
                    // whose start and end range contains the rate wins and stops the loop. Take
                    // rows (0, 1000, 2.5) and (1001, 0, 6), each a start, an end and a CGST value.
                    // A rate of 500 matches the first row and gives 2.5. A rate of 1500 matches
                    // neither range, but the second row's end of 0 gives 6.
                    for (int i = 0; i < dtRecord.Rows.Count; i++)
                    {
                        double dStartRate = 0;
                        double dEndRate = 0;
                        double dTxtRate = 0;

                        // An empty rate counts as 0. Non-numeric text throws here, and the boxes
                        // stay at "0".
                        if (txtRate.Text != "")
                            dTxtRate = Convert.ToDouble(txtRate.Text.ToString());

                        dStartRate = double.Parse(dtRecord.Rows[i]["HT_StartRate"].ToString());
                        dEndRate = double.Parse(dtRecord.Rows[i]["HT_EndRate"].ToString());

                        // Both bounds are inclusive, so a rate equal to one slab's end and the
                        // next slab's start is taken by whichever row comes first.
                        if (dStartRate <= dTxtRate && dEndRate >= dTxtRate)
                        {
                            if (!IsItGst)
                            {
                                txtcgstper.Text = dtRecord.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtRecord.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtRecord.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        // A row with an end rate of 0 acts as an open-ended fallback: its values
                        // are written, but the loop goes on. A later row whose range contains the
                        // rate, or a later end-0 row, overwrites them.
                        if (dEndRate == 0)
                        {

                            if (!IsItGst)
                            {
                                txtcgstper.Text = dtRecord.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtRecord.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtRecord.Rows[i]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same slab rule as alstHSNCode_SelIndexChanged to the HSNId passed in. It
        /// reads the TempRate field instead of txtRate and stores parsed doubles in TempCGSTPer,
        /// TempSGSTPer or TempIGSTPer instead of writing to text boxes.
        /// </summary>
        private void HSN_IndexChanged(long HSNId)
        {
            try
            {
                // Unlike the text-box version, nothing is reset to 0 here. When HSNId is 0 or
                // less, or when no slab matches, the Temp percentages keep whatever values they
                // held before the call. In the same way, the pair not selected by the state check
                // is left untouched.
                if (HSNId > 0)
                {
                    bool IsItGst = true;

                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        IsItGst = false;
                    }

                    DataTable dtRecord = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtRecord, HSNId);

                    for (int i = 0; i < dtRecord.Rows.Count; i++)
                    {
                        double dStartRate = 0;
                        double dEndRate = 0;

                        dStartRate = double.Parse(dtRecord.Rows[i]["HT_StartRate"].ToString());
                        dEndRate = double.Parse(dtRecord.Rows[i]["HT_EndRate"].ToString());

                        // A percentage column that is not numeric makes double.Parse throw. The
                        // catch block then reports it, and the Temp fields set before the failure
                        // keep their values.
                        if (dStartRate <= TempRate && dEndRate >= TempRate)
                        {
                            if (!IsItGst)
                            {
                                TempCGSTPer = double.Parse(dtRecord.Rows[i]["HT_CGST"].ToString());
                                TempSGSTPer = double.Parse(dtRecord.Rows[i]["HT_SGST"].ToString());
                            }
                            else
                            {
                                TempIGSTPer = double.Parse(dtRecord.Rows[i]["HT_IGST"].ToString());
                            }
                            break;
                        }
                        if (dEndRate == 0)
                        {
                            if (!IsItGst)
                            {
                                TempCGSTPer = double.Parse(dtRecord.Rows[i]["HT_CGST"].ToString());
                                TempSGSTPer = double.Parse(dtRecord.Rows[i]["HT_SGST"].ToString());
                            }
                            else
                            {
                                TempIGSTPer = double.Parse(dtRecord.Rows[i]["HT_IGST"].ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// GST_Fuction runs before the slab lookup, while the percentage boxes still hold their
        /// values from before this rate change. After that, alstHSNCode_SelIndexChanged resets and
        /// refills those boxes for the new rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            alstHSNCode_SelIndexChanged();
        }

        /// <summary>
        /// The piece count does not feed the slab lookup, which reads only txtRate, so only
        /// GST_Fuction is called here.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }
        /// <summary>
        /// Filters typed characters so the discount box accepts digits, backspace, at most one '.',
        /// and at most one marker that is either '=' or '%'. The check counts the characters
        /// already present but not their position, so "10=5.5" and "12.5%" can both be typed. Every
        /// other character is swallowed by setting Handled.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (txtDiscper.Text.Contains('.'))
            {
                // A '.' is already present, so another '.' is rejected. A '=' or '%' is accepted
                // only if neither marker is present yet. With "12.5" typed, '%' is accepted, and
                // after that '=' is rejected.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ((char)Keys.Back) && ((e.KeyChar != '=' && e.KeyChar != '%') || txtDiscper.Text.Contains('=') || txtDiscper.Text.Contains('%')))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                // A '=' is present without a '.', so digits, backspace and one '.' are still
                // accepted, but a second marker of either kind is rejected.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ((char)Keys.Back) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                // A '%' is present without a '.', and this branch follows the same rule as the '='
                // case.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ((char)Keys.Back) && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                // With no '.' and no marker present, any digit, backspace, '.', '=' or '%' is
                // accepted.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != ((char)Keys.Back) && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }

        }
        /// <summary>
        /// The three GST percentage boxes share KeyPressValidation, each passing its own text box
        /// by reference.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper, e);
        }
        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }
        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }
        /// <summary>
        /// Stops the grid from rethrowing three specific data errors, but only when the cell's
        /// underlying value is null. Every other error, and these same errors on a non-null value,
        /// leave the event arguments unchanged.
        /// </summary>
        private void dataGridView1_DataError(object sender, System.Windows.Forms.DataGridViewDataErrorEventArgs e)
        {
            // The match is on the exact message text. Any other wording falls through every
            // branch.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object cellValue = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellValue == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object cellValue = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellValue == null)
                {
                    e.ThrowException = false; return;
                }
            }
            // This check is a separate if rather than an else-if, but because the three message
            // texts differ, only one branch can match a given error.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object cellValue = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (cellValue == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        /// <summary>
        /// Opens a modal list on any key pressed in the size box and puts the chosen entry in the
        /// box. When an item is selected, the list holds the sizes for that item and the selected
        /// colour. Otherwise it holds keyword group 44.
        /// </summary>
        private void txtsize_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelectItem;
                var frmCustomerSearch = new ABM_6.MDI.frmList();
                frmCustomerSearch.strKeyCode = "SIZE";
                frmCustomerSearch.intKeyNo = 44;
                // Key values 65 to 90 are the letter keys A to Z. KeyCode.ToString() turns them
                // into text such as "A", which starts the list's search. Other keys open the list
                // with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmCustomerSearch.InputText = e.KeyCode.ToString();
                }

                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                // Sizes from ReadAll_Size_DNX are added with a group number of 0, while keyword
                // entries carry their own group numbers.
                if (alstItem.SelId > 0)
                {
                    DataTable dtSize = new DataTable();
                    Program.ObjItemDL.ReadAll_Size_DNX(ref dtSize, alstItem.SelId, alstColorNew.SelId, true);
                    for (int i = 0; i < dtSize.Rows.Count; i++)
                    {
                        Myitems.Add(new Weldano.AmisysItem(dtSize.Rows[i]["S_Size"].ToString(), 0));
                    }
                }
                else
                {
                    List<ABM6_Item.Keyword> oKeywordCol = new List<ABM6_Item.Keyword>();
                    oKeywordCol = Program.ObjKeywordDL.FillList(frmCustomerSearch.intKeyNo);
                    for (int i = 0; i < oKeywordCol.Count; i++)
                    {
                        Myitems.Add(new Weldano.AmisysItem(oKeywordCol[i].KeyValue__Z_KeyValue, oKeywordCol[i].GrpNo__Z_GrpNo));
                    }
                }


                frmCustomerSearch.Myitems = Myitems;
                frmCustomerSearch.X_Axis = gbWork.Location.X + 570;
                frmCustomerSearch.Y_Axis = gbWork.Location.Y + 170;
                frmCustomerSearch.W_Width = 200;
                frmCustomerSearch.H_Height = 250;
                // The list is told whether Enter opened it, so it can treat that press differently
                // from a typed letter.
                if (e.KeyCode == Keys.Return)
                    frmCustomerSearch.EnterKeyPressed = true;
                else
                    frmCustomerSearch.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has made a choice.
                frmCustomerSearch.ShowDialog();
                SelectItem = frmCustomerSearch.SelItem;

                txtsize.Text = SelectItem.Text;
                // Sending Tab moves focus on to the next control after the size is filled in.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like txtsize_KeyDown but picks a branch, using keyword group 65 when no item is
        /// selected. The value written back is stripped of the stock count that the list shows.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelectItem;
                var frmCustomerSearch = new ABM_6.MDI.frmList();
                frmCustomerSearch.strKeyCode = "Branch";
                frmCustomerSearch.intKeyNo = 65;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmCustomerSearch.InputText = e.KeyCode.ToString();
                }

                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                if (alstItem.SelId > 0)
                {
                    DataTable dtBranch = new DataTable();
                    // The branch query also takes txtsize.Text, so the branch list depends on the
                    // size entered beforehand.
                    Program.ObjItemDL.ReadAll_Branch_DNX(ref dtBranch, alstItem.SelId, alstColorNew.SelId, txtsize.Text, true);
                    for (int i = 0; i < dtBranch.Rows.Count; i++)
                    {
                        // Each entry is shown as the godown name with its stock in brackets, for
                        // example "Main (12)".
                        string str = dtBranch.Rows[i]["S_Godown"].ToString() + " (" + dtBranch.Rows[i]["stock"].ToString() + ")";
                        Myitems.Add(new Weldano.AmisysItem(str, 0));
                    }

                }
                else
                {
                    List<ABM6_Item.Keyword> oKeywordCol = new List<ABM6_Item.Keyword>();
                    oKeywordCol = Program.ObjKeywordDL.FillList(frmCustomerSearch.intKeyNo);
                    for (int i = 0; i < oKeywordCol.Count; i++)
                    {
                        Myitems.Add(new Weldano.AmisysItem(oKeywordCol[i].KeyValue__Z_KeyValue, oKeywordCol[i].GrpNo__Z_GrpNo));
                    }
                }


                frmCustomerSearch.Myitems = Myitems;
                frmCustomerSearch.X_Axis = gbWork.Location.X + 570;
                frmCustomerSearch.Y_Axis = gbWork.Location.Y + 170;
                frmCustomerSearch.W_Width = 200;
                frmCustomerSearch.H_Height = 250;
                if (e.KeyCode == Keys.Return)
                    frmCustomerSearch.EnterKeyPressed = true;
                else
                    frmCustomerSearch.EnterKeyPressed = false;

                frmCustomerSearch.ShowDialog();
                SelectItem = frmCustomerSearch.SelItem;
                String ValBranch = SelectItem.Text;
                // The null test comes first so that Contains is never called on null text. Keyword
                // entries without ')' pass through unchanged.
                if (SelectItem.Text != null && ValBranch.Contains(")"))
                {
                    // The text is cut one character before '(' to drop the space and the bracketed
                    // stock: for "Main (12)", IndexOf gives 5 and the result is "Main". If the
                    // text contains ')' but starts with '(', the length becomes -1, Substring
                    // throws, and the catch block reports it.
                    ValBranch = ValBranch.Substring(0, ValBranch.IndexOf("(") - 1);
                }
                txtBranch.Text = ValBranch;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
    }
}
