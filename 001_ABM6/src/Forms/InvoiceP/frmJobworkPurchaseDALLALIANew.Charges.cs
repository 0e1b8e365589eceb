/*
 * Copies the footer block of dataGridView1, the last 33 rows holding totals, charges, taxes, round
 * off and bill amount, into ObjInvoice, and handles the item entry side of the jobwork purchase
 * form. SetChargesAndTotal reads each footer row's description from column 3 and its amount from
 * column 35. For the matching Perc field it calls SetChargesPerc on the same row, which packs
 * columns 31, 5, 34 and 2 into one comma-joined string. The pick list handlers place the customer,
 * agent and design lists and fill them from the account and keyword data layers, and choosing a
 * customer fills the agent, transport, city and credit-day fields. btnAdd_Click reads SaveFlag and
 * sets the shared ItemId field that Validate_Entry passes to its duplicate checks, and each method
 * catches its own exceptions, shows a message naming the form and method, and writes it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Account;
using LorraTor;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ObbeNix;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseDALLALIANew : Form
    {
        /// <summary>
        /// Footer rows are counted back from the end of the grid, so the layout is fixed:
        /// Rows.Count-33 is Total 1, -32 to -28 Charges 1-5, -27 Total 2, -26 to -22 Tax 1-5, -21
        /// Total 3, -20 to -16 Charges 6-10, -15 Total 4, -14 to -10 Tax 6-10, -9 Total 5, -8 to -4
        /// Charges 11-15, -3 Total 6, -2 round off and -1 bill amount. In a grid of 40 rows, Total
        /// 1 is row 7 and the bill amount is row 39. Rows above Rows.Count-33 are not read here.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // With fewer than 33 rows the first index is negative, so the indexer throws and the
            // catch runs before any field is set.
            try
            {
                //**********SET TOTAL 1*****************************************************
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    // An empty Total 1 cell counts as 0. Only this total and Charges 1-5 and Tax
                    // 1-3 get this null guard. Every other row must hold a value, or the copy
                    // stops there.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                //*************SET CHARGES 1****************************************************
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc reads other columns of the same row. If it fails, it shows its
                // own error and returns an empty string, and this method goes on with that value.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // Charges 1 applies the same null-to-zero rule as the other guarded rows, written
                // as a conditional expression instead of if/else.
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                //*************SET CHARGES 2****************************************************
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                //*************SET CHARGES 3****************************************************
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }

                //*************SET CHARGES 4****************************************************
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }

                //*************SET CHARGES 5****************************************************
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }


                //**********SET TOTAL 2*****************************************************
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                //*************SET TAX 1****************************************************
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }


                //*************SET TAX 2****************************************************
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }


                //*************SET TAX 3****************************************************
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }


                //*************SET TAX 4****************************************************
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());


                //*************SET TAX 5****************************************************
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                //**********SET TOTAL 3*****************************************************
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                //*************SET CHARGES 6****************************************************
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                // Charges 6 starts the block after Total 3, and the same pattern repeats for every
                // row through Charges 15: column 3 text, then SetChargesPerc, then the column 35
                // amount.
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());


                //*************SET CHARGES 7****************************************************
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());


                //*************SET CHARGES 8****************************************************
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());


                //*************SET CHARGES 9****************************************************
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());


                //*************SET CHARGES 10***************************************************
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());



                //**********SET TOTAL 4*****************************************************
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                //*************SET TAX 6****************************************************
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());


                //*************SET TAX 7****************************************************
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());


                //*************SET TAX 8****************************************************
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());


                //*************SET TAX 9****************************************************
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());


                //*************SET TAX 10***************************************************
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());


                //**********SET TOTAL 5*******************************************************
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                //*************SET CHARGES 11****************************************************
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());


                //************SET CHARGES 12**************************************************
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());


                //************SET CHARGES 13****************************************************
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());


                //************SET CHARGES 14****************************************************
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());


                //************SET CHARGES 15****************************************************
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());


                //***********SET TOTAL 6********************************************************
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                //*********SET ROUND OFF********************************************************
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                //************SET BILL AMOUNT***************************************************
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message names the form and the current method, found by reflection. Fields
                // assigned before the failing row keep their new values, and those after it keep
                // whatever they held before this call.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // MessageBox.Show blocks, so the exception log entry is written only after the
                // user closes the box.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns five comma-joined parts for row intRow: column 31 text, column 5 as a number (0
        /// when empty), a number parsed from column 34, column 2 text and a one-character marker
        /// taken from column 34. For example, column 31 "A", column 5 "100", column 34 "18%" and
        /// column 2 "M" give "A,100,18,M,%". With column 34 holding "5", the same row gives
        /// "A,100,5,M,#". Any failure returns an empty string.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 have no null check; an empty cell in either sends the method to
                // the catch, and the caller gets an empty string.
                string strOriginalText = dataGridView1[31, intRow].Value.ToString();
                double dblCalAmt = 0.0;
                // A null or empty column 5 counts as 0, so the second part reads "0" instead of
                // failing.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    dblCalAmt = 0.0;
                }
                else
                {
                    dblCalAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double dblPerc = 0.0;
                string strConditionalText;
                // A null column 34 becomes an empty string, which later takes the zero branch.
                if (dataGridView1[34, intRow].Value == null)
                {
                    strConditionalText = "";
                    dblPerc = 0.0;
                }
                else
                {
                    strConditionalText = dataGridView1[34, intRow].Value.ToString();
                }

                string strANDOR;

                String usrEntryMode = dataGridView1[2, intRow].Value.ToString();
                strANDOR = " ";
                // dblPerc and strANDOR are reset here, and each of the three branches below sets
                // both again. The returned marker is therefore one of the five operator characters
                // or "#".
                dblPerc = 0.0;
                string strCal;
                // Only text of two or more characters can end in an operator; its last character
                // decides the branch.
                if (strConditionalText.Length > 1)
                {
                    // Substring(Length - 1, 1) takes the last character, so "18%" yields "%".
                    strCal = strConditionalText.Substring(strConditionalText.Length - 1, 1);
                    // Written with | rather than ||, so all five comparisons run, with the same
                    // result.
                    if (strCal == "*" | strCal == "x" | strCal == "X" | strCal == "%" | strCal == "=")
                    {
                        strANDOR = strCal;
                        // For "12x" the marker is "x" and the number is 12. The text before the
                        // operator must parse as a double, or the catch returns an empty string.
                        dblPerc = double.Parse(strConditionalText.Substring(0, strConditionalText.Length - 1));
                    }
                    else
                    {
                        // Text whose last character is not an operator, such as "18", is parsed
                        // whole and marked "#". Text such as "1%5" fails to parse and ends in the
                        // catch.
                        strANDOR = "#";
                        dblPerc = double.Parse(strConditionalText.ToString());
                    }
                }
                else if (strConditionalText.Length == 1)
                {
                    // A single character parses only when it is a digit. A lone "%" throws, and
                    // the method returns an empty string.
                    dblPerc = double.Parse(strConditionalText);
                    strANDOR = "#";
                }
                else
                {
                    // An empty column 34 gives percentage 0 with marker "#".
                    dblPerc = 0.0;
                    strANDOR = "#";
                }
                // Parts are joined in a fixed order, and both numbers are turned into text by
                // plain concatenation in the current culture, so 100.0 appears as "100".
                string strItemReturnText = strOriginalText + "," + dblCalAmt + "," + dblPerc + "," + usrEntryMode + "," + strANDOR;
                return strItemReturnText;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Returning an empty string instead of rethrowing lets SetChargesAndTotal go on
                // copying the remaining rows.
                return "";
            }
        }

        /// <summary>
        /// On load this writes a start entry, applies the theme to the whole form, passes the form
        /// and Program.LstUserRights to UserStatus, then writes an end entry. The end entry goes
        /// through WriteLog, not WriteFormLog like the start entry, and it is skipped if theming or
        /// UserStatus throws.
        /// </summary>
        private void frmJobworkPurchaseDALLALIANew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region customer-list

        /// <summary>
        /// Sets up the customer pick list: places it relative to the gbWork group box, gives it
        /// Program.MyCmp2 and picks the account group from Suffix. "P1" selects WrpGrp1Acc, "P2"
        /// selects WrpGrp2Acc, and any other value, including null or empty, selects WrpGrp3Acc.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                // The offsets of 120 and 90 are added to gbWork's location, so the list follows
                // that group box if it moves.
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                if (Suffix == "P1")
                {
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
                }
                else if (Suffix == "P2")
                {
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp2Acc.ToString();
                }
                else
                {
                    alstCustomer.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the agent, transport, city and payment-day fields from the chosen customer's
        /// account details. A SelId of 0 or less leaves every field as it was.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                Int64 intSelId = alstCustomer.SelId;
                if (intSelId > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    objAccount = Program.ObjAccountDL.ReadAccountNew(intSelId);
                    // AgentId1 goes through ToString and int.Parse, so a value outside the int
                    // range throws. The transport, city and day fields then keep their old text.
                    alstAgent.SelId = int.Parse(objAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objAccount.AccDetails.AgentName1;
                    txtTransport.Text = objAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objAccount.AccDetails.City__AD_City;
                    txtpymtdays.Text = objAccount.AccDetails.creditDays__AD_CreditDays.ToString();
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

        #region Agent-list
        /// <summary>
        /// Sets up the agent pick list 650 to the right of and 8 above gbWork's location, 300 by
        /// 350 in size. It fills the list with the supplier-agent group's accounts, read through
        /// GetAccountListByGroupNo each time this runs.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 8;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Design-ShowList
        /// <summary>
        /// Fills the design pick list from the keywords FillList(1) returns, turning each one into
        /// an AmisysItem of its KeyValue and Id in the same order. An empty keyword list leaves the
        /// pick list with no items.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                //Fill Design No List
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> DesignNoList = new List<AmisysItem>();
                for (int inti = 0; inti < KeywordList.Count; inti++)
                {
                    DesignNoList.Add(new AmisysItem(KeywordList[inti].KeyValue__Z_KeyValue, KeywordList[inti].Id__Z_Id));
                }
                alstDesign.Items = DesignNoList;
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
        /// Adds the entered item through AddItem, then clears the entry boxes. In "New" mode it
        /// passes 0. In "Edit" mode it first stores txtid as ItemId, which Validate_Entry later
        /// uses in its duplicate checks, and passes that. Any other SaveFlag does nothing.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {

                if (SaveFlag == "New")
                {
                    // Empty selected item text stops here with a warning and moves focus to the
                    // item list, before AddItem runs.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    AddItem(0);
                    Clear_GridTextBoxes();
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // A txtid that is empty or not a whole number throws here, so AddItem does not
                    // run and ItemId keeps its previous value.
                    ItemId = Convert.ToInt64(txtid.Text);
                    string strItemName = alstItem.SelText;
                    long lngItemId = alstItem.SelId;
                    AddItem(ItemId);
                    Clear_GridTextBoxes();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns true only when the purchase invoice number is filled in, is not a duplicate for
        /// the chosen customer and prefix, and the prefix, suffix and invoice number are not a
        /// duplicate either; both duplicate checks also receive ItemId. Every check runs even after
        /// one fails, so the user may see up to three warnings, and focus ends on the last failing
        /// box.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                long intCustId = alstCustomer.SelId;
                String StrPINo = txtPurchaseInvNo.Text.ToString();

                bool blnDataValid = true;
                if (txtPurchaseInvNo.Text.ToString() == "")
                {
                    MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    blnDataValid = false;
                }
                // This still runs when the purchase invoice number is empty, passing an empty
                // string as the number.
                bool blnIsDupInvNum = ObjPurchaseDL.IsDuplicate_Record(intCustId, StrPINo.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (blnIsDupInvNum == true)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    blnDataValid = false;
                }


                // txtInvNo must hold a whole number within int range. Otherwise int.Parse throws,
                // the catch shows the error and the method returns false without running the last
                // check.
                int intInvNo = int.Parse(txtInvNo.Text.ToString());
                bool blnIsDupInvNumber = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), intInvNo, ItemId);

                if (blnIsDupInvNumber == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    blnDataValid = false;
                }

                // The flag stays true only if none of the three checks cleared it.
                return blnDataValid;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false; // exception occured return false
            }
        }
    }
}
