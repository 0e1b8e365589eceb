/*
 * Loads a saved invoice's charge, tax, subtotal, round-off and bill figures into the last 33 rows
 * of dataGridView1, and fills the GST rate boxes and the tax type, invoice type and sales account
 * combos of frmGInvoiceDressDiscNew. FillSetChargesAndTotal writes each row's description and
 * amount itself and passes each stored percentage string to ReversSetChargesPerc, which splits it
 * on commas into four grid columns of that row. alstHSNCode_SelIndexChanged picks the HSN slab
 * whose rate range holds txtRate and copies its CGST/SGST or IGST rates into the text boxes. The
 * combo handlers form a chain: a tax type change refills invoice types, an invoice type change
 * refills sales accounts, and a sales account change calls Get_InvNo.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ABM6_Account.Defination;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscNew : Form
    {
        /// <summary>
        /// Rows are addressed from the end of the grid, so the layout holds however many item rows
        /// sit above the 33 summary rows. Column 3 takes a description, column 55 an amount, and
        /// ReversSetChargesPerc fills the percentage columns. With fewer than 33 rows an index goes
        /// negative, the catch shows and logs the error, and every row after the failing one stays
        /// unfilled.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // Only the exact value "F" clears the round-off tick in column 0 of row Count-2; every
            // other value, an empty one included, sets it.
            try
            {
                // Total Amt01 Row dataGridView1.Rows.Count - 33
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;

                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                // Subtotal rows such as TotalAmt01 get only an amount in column 55, with no
                // description or percentage fields.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();


                //Charges01 Row dataGridView1.Rows.Count - 32
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so a malformed percentage string
                // leaves this row's columns 31, 5, 34 and 2 unset while the following rows still
                // load.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();



                //Charges02 Row dataGridView1.Rows.Count - 31
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();



                //Charges03 Row dataGridView1.Rows.Count - 30
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();


                //Charges04 Row dataGridView1.Rows.Count - 29
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();



                //Charges05 Row dataGridView1.Rows.Count - 28
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();



                // TotalAmt02 Row dataGridView1.Rows.Count - 27
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();



                // Tax01 Row dataGridView1.Rows.Count - 26
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                // Tax rows use the same three columns and the same parser as the charge rows.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();



                //Tax02 Row dataGridView1.Rows.Count - 25
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();



                // Tax03 Row  dataGridView1.Rows.Count - 24
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();



                //Tax04 Row dataGridView1.Rows.Count - 23
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();


                //Tax05 Row dataGridView1.Rows.Count - 22
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();



                // TotalAmt03 Row dataGridView1.Rows.Count - 21
                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();



                //Charges06 Row dataGridView1.Rows.Count - 20
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();


                //Charges07 Row dataGridView1.Rows.Count - 19
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();



                // Charges08 Row dataGridView1.Rows.Count - 18
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();



                //Charges09 Row dataGridView1.Rows.Count - 17
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();



                //Charges10 Row dataGridView1.Rows.Count - 16
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();


                // TotalAmt04 Row dataGridView1.Rows.Count - 15
                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();



                // Tax06 Row dataGridView1.Rows.Count - 14
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                // Tax06 to Tax10 read their descriptions from the lower-case tax06Desc to
                // tax10Desc members; their Perc and Amt members keep the usual casing.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();



                //Tax07 Row dataGridView1.Rows.Count - 13
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();


                // Tax08 Row dataGridView1.Rows.Count - 12
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();



                //Tax09 Row dataGridView1.Rows.Count - 11
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();



                //Tax10 Row dataGridView1.Rows.Count - 10
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();




                // TotalAmt05 Row dataGridView1.Rows.Count - 9
                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();


                // Charges11 is the only row whose stored percentage string is rewritten before
                // parsing: each "=" becomes "%", each "-" becomes "+", and the token Charges_11
                // becomes TCS. For example "Charges_11-1,2,A,B,#" turns into "TCS+1,2,A,B,#".
                string strTcs11 = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                strTcs11 = strTcs11.Replace("=", "%");
                strTcs11 = strTcs11.Replace("-", "+");
                strTcs11 = strTcs11.Replace("Charges_11", "TCS");

                // cmbtcs is set to "Yes" only for a positive amount; with zero or a negative
                // amount its current text is left as it was.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }
                // Charges11 Row dataGridView1.Rows.Count - 8
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // The rewritten string, not the stored one, is what gets split into this row's
                // columns.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, strTcs11);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();



                // Charges12 Row dataGridView1.Rows.Count - 7
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();


                // Charges13 Row dataGridView1.Rows.Count - 6
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();



                //Charges14 Row dataGridView1.Rows.Count - 5
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();


                //Charges15 Row dataGridView1.Rows.Count - 4
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();



                // TotalAmt06 Row dataGridView1.Rows.Count - 3
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();


                //Round off Amt dataGridView1.Rows.Count - 2
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();


                // Bill Amt dataGridView1.Rows.Count - 1
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();



            }
            catch (Exception Ex)
            {
                // The error text joins form name, method name, message and source; it is shown in
                // a message box and written to the exception log, and the remaining rows are
                // skipped.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Expects at least four commas, giving five fields: expression, numeric value, charge
        /// type, the field it is calculated on, and a remainder. For example "E,18,T,F,#" puts E in
        /// column 31, 18 in column 5, T in column 34 and F in column 2.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strPercAmt;
                string strTempPerc = "";
                strTempPerc = strPerc;

                int intPos = 0;
                // A missing comma makes IndexOf return -1, so Substring throws and control goes to
                // the catch.
                intPos = strTempPerc.IndexOf(",");
                string strPercExpression = strTempPerc.Substring(0, intPos);
                // intPos equals the first field's length, so skipping that field and its comma
                // leaves Length - intPos - 1 characters, which is exactly the rest of the string;
                // the same arithmetic repeats for each later field.
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(",") + 1, strTempPerc.Length - strPercExpression.Length - 1);

                intPos = strTempPerc.IndexOf(",");
                string strPercValue = strTempPerc.Substring(0, intPos);
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(",") + 1, strTempPerc.Length - strPercValue.Length - 1);

                double dauPercValue = Convert.ToDouble(strPercValue);

                intPos = strTempPerc.IndexOf(",");
                string strChargeType = strTempPerc.Substring(0, intPos);
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(",") + 1, strTempPerc.Length - strChargeType.Length - 1);

                intPos = strTempPerc.IndexOf(",");
                string strCalculateOnField = strTempPerc.Substring(0, intPos);
                strTempPerc = strTempPerc.Substring(strTempPerc.IndexOf(",") + 1, strTempPerc.Length - strCalculateOnField.Length - 1);
                strPercAmt = strTempPerc;
                // All cells are written only after every field has parsed, so any parse failure
                // leaves the row's cells unchanged.
                dataGridView1[31, intRow].Value = strPercExpression;
                dataGridView1[5, intRow].Value = dauPercValue.ToString();
                dataGridView1[34, intRow].Value = strChargeType;
                dataGridView1[2, intRow].Value = strCalculateOnField;
                // When the remainder is exactly "#", column 34 keeps just the charge type; any
                // other remainder is appended to it, so type "T" with remainder "X" gives "TX".
                // The earlier write to column 34 is overwritten either way.
                if (strPercAmt == "#")
                {
                    dataGridView1[34, intRow].Value = strChargeType;

                }
                else
                {
                    dataGridView1[34, intRow].Value = strChargeType + strPercAmt;
                }
            }
            catch (Exception Ex)
            {
                // Errors are shown and logged but not rethrown, so FillSetChargesAndTotal goes on
                // with its next row.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Only sets where the alstHSNCode list appears, 250 right and 150 down from gbWork, its
        /// size of 420 by 350, and the company object it uses; no items are loaded here.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // The three GST boxes are reset first, so a SelId of 0 or less, or a table with no
                // matching slab, leaves them all at 0.
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {

                    // Flag stays false when txtGStateCode is blank or equals
                    // Program.oGlobal.StateCode, and then CGST and SGST are filled; any other
                    // state code leaves Flag true and only IGST is filled.
                    bool Flag = true;

                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                        Flag = false;

                    System.Data.DataTable dt = new DataTable();
                    // dt is filled by ref with the slab rows for the selected HSN id, each
                    // supplying HT_StartRate, HT_EndRate and the rate columns read below.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);

                    // Slabs are checked in table order. A slab whose range holds the rate fills
                    // the boxes and stops the loop; a slab with end rate 0 fills them whatever its
                    // start rate, but the loop goes on, so a later in-range slab overrides it.
                    // Example: rate 500 with rows (1000, 0) then (0, 999) ends with the second
                    // row's rates.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double dStartRate = 0;
                        double dEndRate = 0;
                        double dRate = 0;

                        // A blank rate is treated as 0. Text that is not a number throws, and the
                        // error is logged, so every box stays at 0.
                        if (txtRate.Text != "")
                        {
                            dRate = Convert.ToDouble(txtRate.Text.ToString());
                        }


                        // A null or non-numeric slab bound throws the same way, ending the search
                        // with the error logged.
                        dStartRate = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        dEndRate = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());

                        // Both bounds are inclusive, so a rate equal to a slab's start or end
                        // value matches that slab.
                        if (dStartRate <= dRate && dEndRate >= dRate)
                        {

                            if (!Flag)
                            {

                                // chkIsIGST only chooses between the normal and the Export
                                // columns; whether CGST/SGST or IGST is filled comes from Flag.
                                if (chkIsIGST.Checked == false)
                                {

                                    txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {


                                if (chkIsIGST.Checked == false)
                                {

                                    txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }

                            break;
                        }
                        else if (dEndRate == 0)
                        {
                            // Same assignments as the in-range case, but without break, so the
                            // search continues past this slab.
                            if (!Flag)
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = dt.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dt.Rows[i]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();

                                }
                                else
                                {
                                    txtIgstPer.Text = dt.Rows[i]["HT_IGSTExport"].ToString();
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // This handler only logs the error; unlike the grid methods it shows no message
                // box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Changing the tax type reloads the invoice types for it. While these handlers are
        /// attached, the binding and selection inside each fill method can raise the next combo's
        /// handler, so one tax type change can run on through the sales accounts to Get_InvNo.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }
        #region fun

        /// <summary>
        /// Loads tax types with argument 10 and preselects the entry whose Z_Id is 10. An empty
        /// result leaves cmbtaxtype as it was, and any exception is swallowed without a message or
        /// a log entry.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                TaxType ObjTaxType = new TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();
                ObjTaxType.ReadAllTaxType_DataTable(ref dt, 10);

                if (dt.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.SelectedValue = 10;
                }

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Parses cmbtaxtype's SelectedValue as an integer; if nothing is selected or the value is
        /// not an integer, the exception is swallowed and cmbInvType keeps its old list. When rows
        /// come back, the entry with Z_ID 2 is preselected.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                int i = int.Parse(cmbtaxtype.SelectedValue.ToString());
                InvoiceType ObjInvType = new InvoiceType(Program.MyCmp2);
                ObjInvType.Read_InvoiceType_DataTable(i, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    cmbInvType.SelectedValue = 2;
                }

            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Needs integer selected values in both cmbtaxtype and cmbInvType; otherwise the parse
        /// throws and the empty catch leaves cmbSales untouched. defAccIndex is always 0.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {

                int i = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int p = int.Parse(cmbInvType.SelectedValue.ToString());
                System.Data.DataTable dt = new System.Data.DataTable();
                int defAccIndex = 0;

                // The query gets the sales group, both combo ids, "0", "G" and the sales-return
                // account, and fills dt by ref.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), i, p, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);

                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }

                // The selection below runs even when no rows came back, and then acts on whatever
                // list cmbSales already holds. A GSTSalesAcc above 0 is preselected by value;
                // otherwise the first item is chosen.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    cmbSales.SelectedIndex = defAccIndex;
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

    }
}
