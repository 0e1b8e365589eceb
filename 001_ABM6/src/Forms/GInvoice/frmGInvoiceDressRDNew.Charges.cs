/*
 * Copies a stored invoice's charges, taxes, subtotals, round-off and bill amount from ObjInvoice
 * into a fixed block of 33 rows at the bottom of dataGridView1. It also fills the tax percentage
 * boxes and the tax type, invoice type and sales account combos of the same form.
 * FillSetChargesAndTotal walks that block from Rows.Count - 33 down to the last row, writing
 * descriptions to column 3 and amounts to column 55. It hands each charge or tax percentage string
 * to ReversSetChargesPerc, which splits it into columns 31, 5, 34 and 2 of that row. The combo
 * handlers form a chain: a tax type change refills invoice types, an invoice type change refills
 * sales accounts, and a sales change calls Get_InvNo, while the HSN list handler takes CGST/SGST
 * or IGST rates from the band that contains txtRate.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Web;
using System.Text.RegularExpressions;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using Newtonsoft.Json;
using ABM6_Utilites;



namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDNew : Form
    {
        #region SetDataToControl
    
    
        /// <summary>
        /// Every row is addressed from the end of the grid, so the summary block stays on the last
        /// 33 rows however many item rows sit above it. Layout: Count-33 total 01, -32..-28 charges
        /// 01–05, -27 total 02, -26..-22 tax 01–05, -21 total 03, -20..-16 charges 06–10, -15 total
        /// 04, -14..-10 tax 06–10, -9 total 05, -8..-4 charges 11–15, -3 total 06, -2 round off, -1
        /// bill amount. With 40 rows, total 01 lands on row 7 and the bill amount on row 39.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            ////Check if round off flag - DISPLAY PURPOSE
            try
            {             
                //**************************
                //Get Value of Round Off Flag
                //**************************
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    // Column 0 of the round-off row holds its check box; only "F" clears it and
                    // any other flag value checks it. A row index below zero throws: with fewer
                    // than 33 rows the total 01 write fails, the catch below reports it, and none
                    // of the later rows is written.
                    dataGridView1[0,dataGridView1.Rows.Count-2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count-2].Value = true;
                }
                //Total Amount 01     
                dataGridView1[55,dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                //Charges01 D
                dataGridView1[3,dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc has its own catch, so a malformed percentage string for
                // this row shows and logs its own message, but this method carries on and the
                // remaining rows are still filled.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                //Charges01 Amt
                dataGridView1[55,dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                //Charges02 D
                dataGridView1[3,dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                //Charges02 Amt
                dataGridView1[55,dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                //Charges03 D
                dataGridView1[3,dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                //Charges03 Amt
                dataGridView1[55,dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                //Charges04 D
                dataGridView1[3,dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                //Charges04 Amt
                dataGridView1[55,dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                //Charges05 D
                dataGridView1[3,dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                //Charges05 Amt
                dataGridView1[55,dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                //Total Amount 02         
                dataGridView1[55,dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                //**************************
                //Tax01
                dataGridView1[3,dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                // Tax rows use the same comma-separated percentage string as charge rows, so their
                // rate, group and code cells are filled the same way.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                //Tax01Amt
                dataGridView1[55,dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                //Tax02
                dataGridView1[3,dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                //Tax02Amt
                dataGridView1[55,dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                //Tax03
                dataGridView1[3,dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                //Tax03Amt
                dataGridView1[55,dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                //Tax04
                dataGridView1[3,dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                //Tax04Amt
                dataGridView1[55,dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                //Tax05
                dataGridView1[3,dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                //Tax05Amt
                dataGridView1[55,dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                //Total Amount 03     
                dataGridView1[55,dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                //**************************
                //Charges06 D
                dataGridView1[3,dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                // Charges 06–10 sit between total 03 and total 04, so their rows start at Count-20
                // and end at Count-16.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                //Charges06 Amt
                dataGridView1[55,dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                //Charges07 D
                dataGridView1[3,dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                //Charges07 Amt
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                //Charges08 D
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                //Charges08 Amt
                dataGridView1[55,dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                //Charges09 D
                dataGridView1[3,dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                //Charges09 Amt
                dataGridView1[55,dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                //Charges10 D
                dataGridView1[3,dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                // Amounts are written as the ToString() text of the stored value, so the cell
                // shows the number in the current culture's format rather than a numeric cell
                // value.
                dataGridView1[55,dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();     
          
                //Total Amount 04    
                dataGridView1[55,dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                //**************************
                //Tax06
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                //Tax06Amt
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                //Tax07
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                //Tax07Amt
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                //Tax08
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                //Tax08Amt
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                //Tax09
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                //Tax09Amt
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                //Tax10
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                //Tax10Amt
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                //Total Amount 05     
                dataGridView1[55,dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                //**************************           
                //Charges11 D
                string strCHPerc = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                // The charge 11 string is rewritten before parsing: every "=" becomes "%", every
                // "-" becomes "+", and "Charges_11" becomes "TCS". The replacements act on the
                // whole string, so they reach every comma-separated field, not just the label.
                strCHPerc = strCHPerc.Replace("=", "%");
                strCHPerc = strCHPerc.Replace("-", "+");
                strCHPerc = strCHPerc.Replace("Charges_11", "TCS");
                // cmbtcs is set to "Yes" only for a positive charge 11 amount; a zero or negative
                // amount leaves whatever the combo already shows.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }
                dataGridView1[3,dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                    
                // The rewritten copy is passed here, so the grid gets the replaced text while
                // ObjInvoice keeps its original string, since .NET strings are immutable.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, strCHPerc);
                //Charges11 Amt
                dataGridView1[55,dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                //Charges12 D
                dataGridView1[3,dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                //Charges12 Amt
                dataGridView1[55,dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                //Charges13 D
                dataGridView1[3,dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                //Charges13 Amt
                dataGridView1[55,dataGridView1.Rows.Count -6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                //Charges14 D
                dataGridView1[3,dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                //Charges14 Amt
                dataGridView1[55,dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                //Charges15 D
                dataGridView1[3,dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                // Charge 15 at Count-4 is the last charge row; total 06, round off and bill amount
                // fill the final three rows.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                //Charges15 Amt
                dataGridView1[55,dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                //Total Amount 06
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                //Round Off
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                //Bill Amount
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // The log line joins form name, method name, exception message and source; it is
                // both shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Splits a string of the form text,number,group,code,rest into row intRow: text to column
        /// 31, number to column 5, code to column 2, and group plus rest to column 34. Example:
        /// "5%,05.50,Grp,1234,#" gives "5%", "5.5", "Grp", "1234" and, since the rest is "#", just
        /// "Grp"; with rest "X" column 34 becomes "GrpX". At least four commas are required.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                //Perc TXt, Perc cons,Group
                string strtemp = "";
                strtemp = strPerc;
                // IndexOf returns -1 when a comma is missing, so Substring(0, -1) throws
                // ArgumentOutOfRangeException and the catch reports it. All parsing finishes
                // before any cell is written, so a malformed string leaves the row's cells as they
                // were.
                string strPercText = strtemp.Substring(0, strtemp.IndexOf(","));
                // The field ends at the first comma, so Length - field.Length - 1 is exactly the
                // length of the text after that comma, and strtemp becomes the remainder.
                strtemp = strtemp.Substring(strtemp.IndexOf(",") + 1, strtemp.Length - strPercText.Length - 1);

                string strPercCons = strtemp.Substring(0, strtemp.IndexOf(","));
                strtemp = strtemp.Substring(strtemp.IndexOf(",") + 1, strtemp.Length - strPercCons.Length - 1);
                Double pPerc =Convert.ToDouble(strPercCons);

                string strGrpName = strtemp.Substring(0, strtemp.IndexOf(","));
                strtemp = strtemp.Substring(strtemp.IndexOf(",") + 1, strtemp.Length - strGrpName.Length - 1);

                string strAddord;
                string strHSNCode = strtemp.Substring(0, strtemp.IndexOf(","));
                strtemp = strtemp.Substring(strtemp.IndexOf(",") + 1, strtemp.Length - strHSNCode.Length - 1);
                // Everything after the fourth comma, any further commas included, is kept whole as
                // strAddord.
                strAddord = strtemp;

                //Perc TXT
                dataGridView1[31, intRow].Value = strPercText;
                //Perc Cons
                dataGridView1[5, intRow].Value = pPerc.ToString();
                //Group
                dataGridView1[34, intRow].Value = strGrpName;
                //HSN Code
                dataGridView1[2, intRow].Value = strHSNCode;

                // Column 34 already holds the group from the write above; this branch overwrites
                // it, appending strAddord unless it is exactly "#".
                if (strAddord == "#")
                {
                    dataGridView1[34, intRow].Value = strGrpName;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strGrpName + strAddord;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Places the HSN list 250 pixels right of and 150 below the gbWork group box's location,
        /// sizes it 420 by 350, and gives it Program.MyCmp2 as objCmp.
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
        /// Rates are reset to "0" first, so a missing selection, an empty table, no matching band,
        /// or an exception caught below leaves zero rates, or whatever was written before the
        /// failure.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {           
            try
            {
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";

                if (alstHSNCode.SelId > 0)
                {
                    Boolean Isigst = true;
                    // IGST applies only when a state code is entered and differs from
                    // Program.oGlobal.StateCode; otherwise the rates go to the CGST and SGST
                    // boxes.
                    if (((txtGStateCode.Text == "")  || (txtGStateCode.Text == Program.oGlobal.StateCode)))
                    {
                        Isigst = false;
                    }

                    DataTable Dt = new DataTable();
                    // Each returned row is a rate band for the selected HSN id, bounded by
                    // HT_StartRate and HT_EndRate.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref Dt, alstHSNCode.SelId);

                    for (int i = 0; i < Dt.Rows.Count; i++)
                    {
                        double pStartRate = 0;
                        double pEndRate = 0;
                        double prate = 0;

                        if (txtRate.Text != "")
                        {
                            // txtRate is read inside the loop. An empty box counts as rate 0,
                            // while non-numeric text throws FormatException and the empty catch
                            // ends the lookup with the boxes at "0".
                            prate = Convert.ToDouble(txtRate.Text.ToString());
                        }

                        pStartRate = double.Parse(Dt.Rows[i]["HT_StartRate"].ToString());
                        pEndRate = double.Parse(Dt.Rows[i]["HT_EndRate"].ToString());

                        // A band containing the rate, with both bounds inclusive, wins and stops
                        // the loop. chkIsIGST then chooses between the plain columns and the
                        // Export columns.
                        if ((pStartRate <= prate) && (pEndRate >= prate))
                        {
                            if (Isigst == false)
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtcgstper.Text = Dt.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = Dt.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = Dt.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = Dt.Rows[i]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtIgstPer.Text = Dt.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = Dt.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }
                            break;
                        }

                        // A band with end rate 0 fills the boxes without breaking, so a later band
                        // that contains the rate, or a later end-0 band, overwrites it. Example:
                        // rate 1500 with bands 0–1000 and 1000.01–0. The first band fails both
                        // checks. The second fails the range test because 0 < 1500, but its end is
                        // 0, so its rates are used.
                        if (pEndRate == 0)
                        {
                            if (Isigst == false)
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtcgstper.Text = Dt.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = Dt.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = Dt.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = Dt.Rows[i]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtIgstPer.Text = Dt.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = Dt.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Changing the tax type refills the invoice types for it. The invoice type and sales
        /// handlers below continue the chain, refilling sales accounts and then calling Get_InvNo,
        /// so the combos follow a tax type → invoice type → sales order.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sales accounts are filtered by both the current tax type and the current invoice
            // type, so this handler has to run after cmbtaxtype has a selection.
            fill_comboSales1();
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        /// <summary>
        /// Loads tax types only while cmbtaxtype is empty, so later calls keep the existing list
        /// and selection. It reads with argument 10 and then selects value 10. If no rows come back
        /// the combo stays unbound, and parsing its SelectedValue in the other fill methods throws,
        /// which their catches absorb.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                if (cmbtaxtype.Items.Count == 0)
                {
                    ABM6_Account.Defination.TaxType cTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                    DataTable dtTaxtype = new DataTable();

                    cTaxType.ReadAllTaxType_DataTable(ref dtTaxtype, 10);
                    if (dtTaxtype.Rows.Count > 0)
                    {
                        // DisplayMember and ValueMember are set before DataSource, so the table
                        // binds showing z_taxtype and returning Z_Id as the selected value.
                        cmbtaxtype.DisplayMember = "z_taxtype";
                        cmbtaxtype.ValueMember = "Z_Id";
                        cmbtaxtype.DataSource = dtTaxtype;
                        cmbtaxtype.SelectedValue = 10;
                    }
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
                DataTable dt_CmpInvoiceType = new DataTable();

                // The selected tax type's Z_Id decides which invoice types are read; a null
                // SelectedValue throws here, and the empty catch leaves cmbInvType as it was.
                int ig_IdTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString()); ;
                ABM6_Account.Defination.InvoiceType objInvoice = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvoice.Read_InvoiceType_DataTable(ig_IdTaxType, ref dt_CmpInvoiceType);
                // An empty result keeps the previous invoice type list; otherwise the new list is
                // bound and value 2 is selected.
                if (dt_CmpInvoiceType.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt_CmpInvoiceType;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {              
            }
        }

        /// <summary>
        /// Reads sales accounts for the selected tax and invoice type ids, together with
        /// Program.oGlobal.GrpSales, GSTSalesRetrunAcc and the fixed arguments "0" and "G", and
        /// binds them to cmbSales.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                // Both ids are parsed from the combos' SelectedValue, so cmbtaxtype and cmbInvType
                // must be bound first; otherwise the parse throws and nothing is reloaded.
                int ig_IdTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());               
                int ig_IdInvType = int.Parse(cmbInvType.SelectedValue.ToString()); 
                DataTable dt = new DataTable();
                int index = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), ig_IdTaxType, ig_IdInvType, "0",
                  "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // A positive Program.oGlobal.GSTSalesAcc is preselected; otherwise the first
                // account is chosen. If the read returned no rows and the combo has no items,
                // SelectedIndex = 0 throws and the empty catch ends the method.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    cmbSales.SelectedIndex = index;
                }
                           
            }
            catch (Exception)
            {            
            }
        }
    }
}
