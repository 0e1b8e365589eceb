/*
 * Copies the footer rows of the purchase entry grid, dataGridView1, into the ObjInvoice fields.
 * SetChargesAndTotal reads each footer row at a fixed offset from the grid's last row: the item
 * totals, five-row blocks of charges and taxes with their subtotals, the round-off and the bill
 * amount. It then ties some of those rows to accounts held in Program.oGlobal. For each charge and
 * tax row it calls SetChargesPerc, which packs that row's rate settings into one comma-separated
 * string. Both methods catch any exception, show it in a message box and write it to the exception
 * log.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;


using ExpandableGridView;
using System.Xml.Linq;
using CrystalDecisions.CrystalReports.Engine;




using System.IO.Ports;
using System.Net.NetworkInformation;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALRALINNew : Form
    {
        #region Functions

        #region SetCharges_TaxesAndTotalAmounts
        /// <summary>
        /// Footer layout, counted back from the last grid row: Count-33 item totals, Count-32 to
        /// -28 Charges01-05, -27 their subtotal, -26 to -22 Tax01-05, -21 subtotal, -20 to -16
        /// Charges06-10, -15 subtotal, -14 to -10 Tax06-10, -9 subtotal, -8 to -4 Charges11-15, -3
        /// subtotal, -2 round-off, -1 bill amount. With 40 rows, Charges01 sits at index 8 and the
        /// bill amount at 39. The grid needs at least 33 rows, or an offset goes below zero and the
        /// method ends in the catch.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Round-off defaults to on and turns off only when the check cell on the round-off
                // row holds a value that converts to false.
                ObjInvoice.RndFlag__IM_RndFlag = "T";

                if (dataGridView1[0, dataGridView1.Rows.Count - 2].Value != null && dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString() != "")
                {
                    // Convert.ToBoolean accepts only the text "True" or "False", in any letter
                    // case; any other text throws, and no field after RndFlag is copied.
                    Boolean CheckBoxRoundOff = Convert.ToBoolean(dataGridView1[0, dataGridView1.Rows.Count - 2].Value.ToString());
                    if (CheckBoxRoundOff == true)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }


                //Set Pcs (Description VALRALIN, THN, QTY Total Pcs and QTY Total Mtrs)
                if (dataGridView1[28, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // Each item-total field is assigned only when its cell has text, so an empty
                    // cell leaves whatever value ObjInvoice already held from an earlier call.
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[28, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                //Set Mtrs (Description VALRALIN, THN, QTY Total Pcs and QTY Total Mtrs)
                if (dataGridView1[29, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[29, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                //Set GTotalAmt01 (Descrip.VALRALIN,THN,Qty | TotalGross or Amount )
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // GTotalAmt01, the discount, the taxable value and the three tax amounts
                    // follow the same rule, each from its own column of the totals row: 35, 42,
                    // 45, 47, 49 and 51.
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                //Set Discount (Descrip.VALRALIN,THN,Qty | TotalGross or Amount )
                if (dataGridView1[42, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[42, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                //Set GTaxable (Descrip.VALRALIN,THN,Qty | TotalGross or Amount )
                if (dataGridView1[45, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[45, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                //Set GCGST (Descrip.VALRALIN,THN,Qty | TotalGross or Amount )
                if (dataGridView1[47, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[47, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                //Set GSGST (Descrip.VALRALIN,THN,Qty | TotalGross or Amount )
                if (dataGridView1[49, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[49, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                //Set GIGST (Descrip.VALRALIN,THN,Qty | TotalGross or Amount )
                if (dataGridView1[51, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // IGST is the last of the three tax columns. The GST total that follows adds
                    // CGST, SGST and IGST as they stand in ObjInvoice, so a column left empty
                    // contributes the value that field already had.
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[51, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                //Set GST (Descrip.VALRALIN,THN,Qty | TotalGross or Amount )
                ObjInvoice.GST__IM_GST = ObjInvoice.GCGST__IM_GCGST + ObjInvoice.GSGST__IM_GSGST + ObjInvoice.GIGST__IM_GIGST;

                //Set GNetAmt (Descrip.VALRALIN,THN,Qty | TotalGross or Amount )
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value != null && dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() != "")
                {
                    // Column 55 of the totals row feeds two fields: GNetAmt keeps its old value
                    // when the cell is empty, while TotalAmt01, set just after, is reset to 0.0 in
                    // that case.
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());
                }

                //Set TotalAmt01 (Net Amt)
                if (dataGridView1[55, dataGridView1.Rows.Count - 33].Value == null || dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 33].Value.ToString());

                //Set Charges01
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Charge and tax rows read their description from column 3 and their amount from
                // column 55. Only Charges01-05 and Tax01-03 fall back to 0 on a null amount; the
                // other rows throw on a null cell.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[55, dataGridView1.Rows.Count - 32].Value == null ? 0.00 : Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 32].Value.ToString());



                //Set Charges02
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                // SetChargesPerc catches its own errors and returns null, so the Perc field can
                // end up null while this method goes on to read the amount.
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[55, dataGridView1.Rows.Count - 31].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 31].Value.ToString());

                //Set Charges03
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[55, dataGridView1.Rows.Count - 30].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 30].Value.ToString());


                //Set Charges04
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[55, dataGridView1.Rows.Count - 29].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 29].Value.ToString());



                //Set Charges05
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                // Charges05 is the last row of the first charges block. Its subtotal, TotalAmt02,
                // is read next from row Count-27 with no null check.
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[55, dataGridView1.Rows.Count - 28].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 28].Value.ToString());


                //Set TotalAmt02 (Charges01, Charges02, Charges03, Charges04, Charges05)
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 27].Value.ToString());


                //Set Tax01
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                // Tax01 opens the first tax block, one row below the charges subtotal.
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[55, dataGridView1.Rows.Count - 26].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 26].Value.ToString());

                //Set Tax02  ========================================================

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);

                // Tax02 and Tax03 keep the null-to-zero rule; they are the last rows that have it.
                if (dataGridView1[55, dataGridView1.Rows.Count - 25].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 25].Value.ToString());

                //Set Tax03 ============================================================

                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[55, dataGridView1.Rows.Count - 24].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 24].Value.ToString());

                //Set Tax04 ========================================================

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 on, the amount cell is converted with no null check, so a null cell
                // throws on ToString and stops the copy at this row.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 23].Value.ToString());

                //Set Tax05 ========================================================

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                // Tax05 closes the first tax block; its subtotal, TotalAmt03, comes from row
                // Count-21.
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 22].Value.ToString());

                //Set TotalAmt03 (Tax01, Tax02, Tax03, Tax04, Tax05)
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 21].Value.ToString());

                //Set Charges06 ========================================================
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                // Charges06 to Charges10 repeat the same pattern one block lower, at offsets 20
                // down to 16, with their subtotal at Count-15.
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 20].Value.ToString());

                //Set Charges07 ========================================================
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 19].Value.ToString());

                //Set Charges08 ========================================================
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 18].Value.ToString());

                //Set Charges09 ========================================================
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 17].Value.ToString());

                //Set Charges10 ========================================================
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 16].Value.ToString());


                //Set TotalAmt04 (Charges06, Charges07, Charges08, Charges09, Charges10)
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 15].Value.ToString());

                //Set Tax06 ========================================================
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                // Tax06 to Tax10 sit at offsets 14 to 10. Tax07 to Tax10 are given account ids
                // from Program.oGlobal at the end of this method.
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 14].Value.ToString());

                //Set Tax07 ========================================================
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 13].Value.ToString());

                //Set Tax08 ========================================================
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 12].Value.ToString());

                //Set Tax09 ========================================================
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 11].Value.ToString());

                //Set Tax10 ========================================================
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 10].Value.ToString());

                //Set TotalAmt05 (Tax06, Tax07, Tax08, Tax09, Tax10)
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 9].Value.ToString());

                //Set Charges11 ========================================================
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                // Charges11 to Charges15 sit at offsets 8 to 4, and only Charges11 gets an account
                // id below.
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 8].Value.ToString());


                //Set Charges12 ========================================================
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 7].Value.ToString());


                //Set Charges13 ========================================================
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 6].Value.ToString());

                //Set Charges14 ========================================================
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 5].Value.ToString());


                //Set Charges15 ========================================================
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 4].Value.ToString());


                //Set TotalAmt06 (Charges11, Charges12, Charges13, Charges14, Charges15)
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 3].Value.ToString());

                //Set RoundOff
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 2].Value.ToString());

                //Set BillAmt (TotalAmt06 + TotalAmt02 + Total03 + TotalAmt04 + TotalAmt05 +RoundOff)
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString());

                // Account ids are copied from global settings only after every amount has been
                // read. An exception anywhere above leaves these fields as they were.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc_P;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc_P;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc_P;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc_P;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc_P;


                // The round-off row is bound to the account in Program.oGlobal.RoundOffPurchase.
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffPurchase;
            }

            catch (Exception ex)
            {
                // The message joins the form name, this method's name taken by reflection and the
                // exception text. After it is shown and logged, the method returns with ObjInvoice
                // only partly updated.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region SetChargesPerc
        
        /// <summary>
        /// Builds one text value that describes a charge or tax row. It joins, with commas, the
        /// column 31 text, the column 5 number, the amount parsed from column 34, the column 2 text
        /// and a one-character rate type. Returns null on any failure.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read with ToString directly, so a null in either one sends
                // the method to the catch.
                string strEffInc = dataGridView1[31, intRow].Value.ToString();
                double RateDiscPerc;
                // A null column 5 counts as 0; any other value must convert to a number or the
                // method fails.
                if (dataGridView1[5, intRow].Value == null)
                    RateDiscPerc = 0;
                else
                    RateDiscPerc = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                double RateDiscAmt;
                string RatePerc;
                // A null column 34 becomes an empty string, which the length checks below send to
                // the zero branch.
                if (dataGridView1[34, intRow].Value == null)
                {
                    RatePerc = "";
                    RateDiscAmt = 0;
                }
                else
                {
                    RatePerc = dataGridView1[34, intRow].Value.ToString();
                }

                string RateType;
                string RateDesc;
                RateDesc = dataGridView1[2, intRow].Value.ToString();

                // RateType and RateDiscAmt are reset here, and each branch below assigns both, so
                // the result always ends in *, x, X, %, = or #.
                RateType = " ";
                RateDiscAmt = 0;

                // If the text ends in one of the listed operator characters, that character
                // becomes the type and the text before it is parsed: "18%" gives type % and amount
                // 18, "2.5*" gives * and 2.5. Any other text is parsed whole with type #, so "150"
                // gives 150 and #.
                if (RatePerc.Length > 1)
                {
                    string Oper = RatePerc.Substring(RatePerc.Length - 1, 1);
                    if (Oper == "*" | Oper == "x" | Oper == "X" | Oper == "%" | Oper == "=")
                    {
                        RateType = Oper;
                        // Text made only of operators fails here: "%%" leaves "%" for
                        // Double.Parse, which throws and sends the method to the catch.
                        RateDiscAmt = Double.Parse(RatePerc.Substring(0, RatePerc.Length - 1));
                    }
                    else
                    {
                        RateType = "#";
                        RateDiscAmt = Double.Parse(RatePerc.ToString());
                    }
                }
                else if (RatePerc.Length == 1)
                {
                    // A single character is parsed whole, so "5" gives 5 with type # while a lone
                    // "%" throws.
                    RateDiscAmt = Double.Parse(RatePerc);
                    RateType = "#";
                }
                else
                {
                    // Empty text gives amount 0 with type #.
                    RateDiscAmt = 0;
                    RateType = "#";
                }
                // Example: column 31 "E", column 5 2.5, column 34 "10*" and column 2 "Freight"
                // give "E,2.5,10,Freight,*".
                string strColumnDetail = strEffInc + "," + RateDiscPerc + "," + RateDiscAmt + "," + RateDesc + "," + RateType;
                return strColumnDetail;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Null tells the caller the row could not be read; SetChargesAndTotal stores it as
                // the Perc value without checking it.
                return null;
            }
        }

        #endregion

        #endregion

    }
}
