/*
 * Copies the footer rows at the bottom of dataGridView1 into ObjInvoice's charge, tax and total
 * fields. SetChargesPerc packs each footer row's rate details into one comma-separated string for
 * those fields. The same partial class also fills GST percentages from the selected HSN code's
 * rate slabs, builds the display invoice number from a template read from the company INI file,
 * and looks up items by barcode. It opens picker dialogs for remarks and pending orders, and
 * handles grid data errors. Most handlers write failures to Program.oGlobal.objLog using the
 * shared LogMessage field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using Weldano;
using ABM6_Challan;
using ABM6_Item;
using ClassLibrary1;
using Microsoft.VisualBasic;

namespace ABM_6.Forms.Transaction
{
    public partial class frmLREntryNew : Form
    {
        /// <summary>
        /// Treats the last 33 grid rows as a fixed footer, counted back from Rows.Count. Row
        /// Count-33 holds pcs, mtrs and the first total. After it, every fifth row group alternates
        /// charges and taxes (charges 01-05, taxes 01-05, charges 06-10, taxes 06-10, charges
        /// 11-15), and a subtotal row follows each group. The round-off row and then the bill
        /// amount close the footer. Column 3 holds descriptions and column 35 holds amounts. For
        /// example, with 40 rows the footer starts at row 7 and the bill amount is read from row
        /// 39.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Pcs and mtrs are written only when the cell holds non-empty text; otherwise
                // ObjInvoice keeps whatever value it already had.
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null  && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // A null amount in this and every other footer row becomes 0.00.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.00;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Descriptions go through Value.ToString(), so a null description cell raises an
                // exception. Control then jumps to the catch, and every field after this point
                // keeps its previous value.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The Perc field receives the packed string from SetChargesPerc, or null if that
                // method failed and logged the error.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value);
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // TotalAmt02 is the subtotal row directly below charges 01-05, at offset 27 from
                // the end.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value);
                // Taxes 01-05 come from rows Count-26 through Count-22, and their subtotal from
                // Count-21.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.00;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value);
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value);
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value);
              
                // The second charges block, charges 06-10, spans rows Count-20 to Count-16, and
                // TotalAmt04 follows at Count-15.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value);
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value);
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value);
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value);
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value);
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value);

                // Taxes 06-10 occupy rows Count-14 to Count-10, with TotalAmt05 at Count-9.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value);
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value);
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value);
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value);
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value);
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value);
               
                // Charges 11-15 occupy rows Count-8 to Count-4, with TotalAmt06 at Count-3.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value);
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value);
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value);
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value);
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value);
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value);
                // Round-off is the second-to-last row and the bill amount is the last row, so any
                // rows added below the footer would shift every offset in this method.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value);
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value); 
            }
            catch (Exception ex)
            {
                // The log line records the form name, this method's name via reflection, and the
                // exception message and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds a comma-separated string for one footer row from five parts: the column 31 text,
        /// the column 5 rate (0 when null), a number parsed from column 34, the column 2 text, and
        /// an operator character. For example, "A" in column 31, 5 in column 5, "18%" in column 34
        /// and "100" in column 2 give "A,5,18,100,%". Any exception is logged and null is returned
        /// to the caller.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read with ToString() directly, so a null in either raises
                // an exception and the method returns null.
                string str = dataGridView1[31, intRow].Value.ToString();
                double RatePer;
                if (dataGridView1[5, intRow].Value == null)
                {
                    RatePer = 0.00;
                }
                else
                {
                    RatePer = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double Rates;
                string str1;
                // A null column 34 is treated as an empty string, so it reaches the final else
                // branch and yields rate 0 with "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    str1 = "";
                    Rates = 0.00;
                }
                else
                {
                    str1 = dataGridView1[34, intRow].Value.ToString();
                }
                string str2;
                string Amt = dataGridView1[2, intRow].Value.ToString();
                str2 = " ";
                Rates = 0.00;
                // For text longer than one character, the last character is tested as an operator.
                // "2.5x" yields 2.5 with "x", and "25" yields 25 with "#" because 5 is not an
                // operator. A one-character value is parsed whole with "#".
                if (str1.Length > 1)
                {
                    string strSubb = str1.Substring(str1.Length - 1, 1);
                    if ((strSubb == "*" | strSubb == "x" | strSubb == "X" | strSubb == "%" | strSubb == "="))
                    {
                        str2 = strSubb;
                        // Only the trailing operator is stripped before parsing. Text that is not
                        // a number before it, such as "a%", makes double.Parse throw, and the
                        // method returns null.
                        Rates = double.Parse(str1.Substring(0, str1.Length - 1));
                    }
                    else
                    {
                        str2 = "#";
                        Rates = double.Parse(str1.ToString());
                    }

                }
                else if (str1.Length == 1)
                {
                    Rates = double.Parse(str1);
                    str2 = "#";
                }
                else
                {
                    Rates = 0.00;
                    str2 = "#";
                }

                // The doubles are concatenated using the current culture's number format, so a
                // rate of 0 prints as "0", not "0.00".
                string chargesPerc = str + "," + RatePer + "," + Rates + "," + Amt + "," + str2;
                return chargesPerc;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }

        //HSN Code
        private void alstHSNCode_ShowList()
        {
            // Places the HSN list popup at an offset of 250 by 150 from the gbWork group box, with
            // a fixed size of 420 by 350, and points it at Program.MyCmp2.
            alstHSNCode.X_Axis = gbWork.Location.X + 250; ;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Resets all three GST percentage boxes to "0" first, so a cleared selection or a failed
        /// lookup leaves zeros, not the previous code's rates. With an HSN code selected, it reads
        /// that code's rate slabs and picks one by txtRate. It fills CGST and SGST for an
        /// intra-state party or IGST otherwise, and uses the export columns when chkIsIGST is
        /// checked.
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
                    bool isCheckIGST = true;
                    // An empty party state code counts as intra-state, the same as a state code
                    // equal to the company's, so CGST and SGST are filled in both cases.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        isCheckIGST = false;
                    }

                    DataTable DtHSN = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref DtHSN, alstHSNCode.SelId);

                    // Slabs are scanned in the order ReadAll_HSNMasterTransaction returns them,
                    // and the first slab whose inclusive StartRate to EndRate range contains the
                    // rate wins.
                    for (int i = 0; i < DtHSN.Rows.Count; i++)
                    {
                        double StartRate = 0;
                        double EndRate = 0;
                        double Rate = 0;

                        // An empty rate counts as 0. Non-numeric text raises an exception that the
                        // empty catch absorbs, so the boxes stay at the zeros set above.
                        if (txtRate.Text != "")
                        {
                            Rate = Convert.ToDouble(txtRate.Text.ToString());
                        }

                        StartRate = double.Parse(DtHSN.Rows[i]["HT_StartRate"].ToString());
                        EndRate = double.Parse(DtHSN.Rows[i]["HT_EndRate"].ToString());

                        // Example: a rate of 750 against a slab with StartRate 0 and EndRate 1000
                        // matches. Its percentages are applied and the loop stops at the break.
                        if ((StartRate <= Rate && EndRate >= Rate))
                        {
                            if (!isCheckIGST)
                            {
                               

                                if (!(chkIsIGST.Checked))
                                {
                                    txtcgstper.Text = DtHSN.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = DtHSN.Rows[i]["HT_SGST"].ToString();

                                }
                                else
                                {
                                    txtcgstper.Text = DtHSN.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = DtHSN.Rows[i]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (!(chkIsIGST.Checked))
                                {
                                    txtIgstPer.Text = DtHSN.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = DtHSN.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }

                            break;
                        }
                        else
                        {
                            // A slab with EndRate 0 that did not match still applies its
                            // percentages but does not stop the loop, so a later matching slab
                            // overrides it. Example: with a rate of 1500 and slabs (0,1000) and
                            // (1000,0), the first fails and the second's values remain.
                            if (EndRate == 0)
                            {
                                if (!isCheckIGST)
                                {
                                    if (!(chkIsIGST.Checked))
                                    {
                                        txtcgstper.Text = DtHSN.Rows[i]["HT_CGST"].ToString();
                                        txtsgstper.Text = DtHSN.Rows[i]["HT_SGST"].ToString();

                                    }
                                    else
                                    {
                                        txtcgstper.Text = DtHSN.Rows[i]["HT_CGSTExport"].ToString();
                                        txtsgstper.Text = DtHSN.Rows[i]["HT_SGSTExport"].ToString();
                                    }
                                }
                                else
                                {
                                    if (!(chkIsIGST.Checked))
                                    {
                                        txtIgstPer.Text = DtHSN.Rows[i]["HT_IGST"].ToString();
                                    }
                                    else
                                    {
                                        txtIgstPer.Text = DtHSN.Rows[i]["HT_IGSTExport"].ToString();
                                    }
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
        /// Changing the selected sales account re-derives the invoice number through Get_InvNo.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }
        /// <summary>
        /// Binds the branch accounts for Program.oGlobal.BranchId, showing BM_AccName and keeping
        /// BM_AccId as the value. Binding is skipped for an empty table, and the empty catch
        /// absorbs any failure from reading the first item afterwards.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dt = new DataTable();
                ObjBranchDL.ReadAll_DataTable(ref dt, Program.oGlobal.BranchId);
                
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "BM_AccName";
                    cmbSales.ValueMember = "BM_AccId";
                    cmbSales.DataSource = dt;
                }
                // Sets the combo text to the first bound item's display text.
                cmbSales.Text = cmbSales.GetItemText(cmbSales.Items[0]);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Each edit of the rate re-runs GST_Fuction so the tax percentages follow the typed value.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }
        /// <summary>
        /// Program.FormTypeFlag records which list control last received focus: "HC" for the HSN
        /// code, "I" for the item and "C" for the customer.
        /// </summary>
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "C";
        }
      

        /// <summary>
        /// Suppresses three grid formatting errors, matched by their exact English message text,
        /// but only when the offending cell's value is null. All other errors, and non-null values,
        /// keep the grid's default exception behaviour.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {


            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;


                if (value == null)
                {
                    e.ThrowException = false;
                }

            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {

                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (value == null)
                {
                    e.ThrowException = false;
                    return;
                }



            }

            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                if (value == null)
                {
                    e.ThrowException = false;
                }


            }



        }

        /// <summary>
        /// A change in the registered selection re-runs GST_Fuction, so the GST fields are
        /// recalculated for the new registration choice.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void alstTransport_SelIndexChanged()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            Set_strInvoiceNo();
        }

        /// <summary>
        /// Builds the display invoice number from the "strInvoiceFormat" template in the
        /// "LREntryNew" section of the company INI file, defaulting to "PFX-INVOICENO-SFX". Tokens
        /// are replaced by plain text substitution. With the default template, prefix "LR", invoice
        /// number "125" and an empty suffix, the result is "LR-125"; with suffix "A" it is
        /// "LR-125-A".
        /// </summary>
        public void Set_strInvoiceNo()
        {
            try
            {
                string strInvNo = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "LREntryNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");
                strInvNo = strInvNo.Replace("PFX", txtPrefix.Text.ToString());
                strInvNo = strInvNo.Replace("INVOICENO", txtInvoiceNo.Text.ToString());
                strInvNo = strInvNo.Replace("INVNO", txtInvNo.Text.ToString());
                if (txtSuffix.Text.Length > 0)
                {
                    strInvNo = strInvNo.Replace("SFX", txtSuffix.Text.ToString());
                }
                else
                {
                    // Only the exact text "-SFX" is removed when there is no suffix, so a template
                    // that writes SFX without a leading dash keeps the literal letters.
                    strInvNo = strInvNo.Replace("-SFX", "");
                }
                txtStrInvNo.Text = strInvNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Looks up the upper-cased, non-blank barcode when focus leaves the box. With no matching
        /// item it warns, clears the item and rate, and puts focus back with the text selected for
        /// retyping. With a match it fills the item name, group and id from the first row. Parse
        /// failures are absorbed by the empty catch.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    string strBarCode = txtBarCode.Text.ToString().ToUpper();
                    DataTable dt = new DataTable();
                    Program.ObjItemDL.Read_ItemFromBarcode(strBarCode, ref dt);
                    if(dt.Rows.Count==0)
                    {
                        MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                    alstItem.SelGroupId = int.Parse(dt.Rows[0]["IM_GrpNo"].ToString());
                    alstItem.SelId = int.Parse(dt.Rows[0]["IM_ItemId"].ToString());
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Any key press in the remarks box opens the keyword picker for keyword group 15. After
        /// the dialog closes, the chosen item's text replaces the remarks, and a TAB keystroke
        /// moves focus on.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            Weldano.AmisysItem myitem;
            ABM_6.MDI.frmList ob = new ABM_6.MDI.frmList();
            ob.strKeyCode = "Remarks";
            ob.intKeyNo = 15;

            // Key values 65 to 90 are Keys.A through Keys.Z, so a letter press seeds the picker's
            // search with that letter's name, such as "A".
            if (e.KeyValue >= 65 && e.KeyValue <= 90)
            {
                ob.InputText = e.KeyCode.ToString();
            }

            List<Keyword> list1 = new List<Keyword>();
            list1 = Program.ObjKeywordDL.FillList(ob.intKeyNo);

            List<Weldano.AmisysItem> myList = new List<Weldano.AmisysItem>();

            for (int i = 0; i < list1.Count; i++)
            {
                // Each keyword becomes a list entry holding its value text and its group number,
                // converted to a 64-bit integer.
                myList.Add(new Weldano.AmisysItem(list1[i].KeyValue__Z_KeyValue, Convert.ToInt64(list1[i].GrpNo__Z_GrpNo)));
            }
            ob.Myitems = myList;
            ob.X_Axis = txtItemRemarks.Location.X + 130;
            ob.Y_Axis = txtItemRemarks.Location.Y;
            ob.W_Width = 320;
            ob.H_Height = 350;

            // EnterKeyPressed tells the picker whether the dialog was opened with Return rather
            // than a typed letter.
            if (e.KeyCode == Keys.Return)
                ob.EnterKeyPressed = true;
            else
                ob.EnterKeyPressed = false;

            ob.ShowDialog();

            // The selection is read before Dispose releases the dialog.
            myitem = ob.SelItem;
            ob.Dispose();
            txtItemRemarks.Text = myitem.Text;

            System.Windows.Forms.SendKeys.Send("{TAB}");

        }

        /// <summary>
        /// Opens the pending-order form for the selected customer and, in Edit mode, passes the
        /// invoice's current order id. Only a positive returned SelectedOrderId replaces the stored
        /// order and shows its number, and the order box is then locked against typing. Otherwise
        /// the previous selection stays as it was.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            try
            {
                frmLRPendingOrder frmObj = new frmLRPendingOrder();
                frmObj.CustId = alstcustomerNew.SelId;
                frmObj.CustName = alstcustomerNew.SelText;
                if (SaveFlag == "Edit")
                {
                    frmObj.EditOrderId = ObjInvoice.OrderId__IM_OrderId;

                }
                frmObj.ShowDialog();
                if (frmObj.SelectedOrderId > 0)
                {
                    txtOrderNo.Text = "";
                    SelectedOrderId = frmObj.SelectedOrderId;
                    txtOrderNo.Text = frmObj.SelectedOrderNo;
                    txtOrderNo.Enabled = false;
                }
                frmObj.Dispose();


            }
            catch (Exception ex)
            {
                // Failures here are both shown to the user in a message box and written to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
