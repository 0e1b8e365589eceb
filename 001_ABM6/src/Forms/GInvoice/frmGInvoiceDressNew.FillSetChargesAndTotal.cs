/*
 * Copies a saved invoice's charge, tax and total figures into the bottom rows of the item grid. It
 * also runs the HSN lookup and the chain of tax type, invoice type and sales account combos on the
 * dress invoice form. FillSetChargesAndTotal reads the shared ObjInvoice and writes each summary
 * row. It hands every packed percentage string to ReversSetChargesPerc, which splits it across
 * four grid columns. Choosing an HSN entry reads its rate slabs and fills the CGST, SGST or IGST
 * percentage boxes from the discounted rate and the party's state code. The combo handlers
 * cascade, so tax types must be filled before invoice types, and invoice types before sales
 * accounts.
 */
#region USING
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;
using Excel = Microsoft.Office.Interop.Excel;

#endregion USING

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressNew : Form
    {
        #region Combo
        /// <summary>
        /// Bound by fill_comboSales1 to sales accounts; a change in its selection requests a new
        /// invoice number through Get_InvNo.
        /// </summary>
        private ComboBox cmbSales;
        #endregion Combo
        #region GroupBox
        /// <summary>
        /// Only its screen location is used here, as the anchor for placing the HSN list.
        /// </summary>
        private GroupBox gbWork;

        #endregion GroupBox
        #region DataGridView
        /// <summary>
        /// Summary rows are addressed from the bottom (Rows.Count - 33 to Rows.Count - 1). Column 3
        /// holds descriptions and column 55 amounts. Columns 31, 5, 34 and 2 receive the parts of a
        /// percentage string, and column 0 of the round-off row is the round flag.
        /// </summary>
        private DataGridView dataGridView1;
        private TextBox txtRate;
        /// <summary>
        /// Read as a percentage: a value of 10 removes a tenth of txtRate before the HSN slab
        /// lookup.
        /// </summary>
        private TextBox txtDiscper;
        private TextBox txtsgstper;
        private TextBox txtcgstper;
        private TextBox txtIgstPer;
        /// <summary>
        /// Positioned by alstHSNCode_ShowList; its SelId drives the GST percentage lookup in
        /// alstHSNCode_SelIndexChanged.
        /// </summary>
        private ObbeNixHSN alstHSNCode;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        /// <summary>
        /// Compared with Program.oGlobal.StateCode; empty or equal means in-state, so CGST and SGST
        /// are filled rather than IGST.
        /// </summary>
        private TextBox txtGStateCode;
        /// <summary>
        /// When checked, the HSN lookup reads the Export columns of the slab row instead of the
        /// plain ones.
        /// </summary>
        private CheckBox chkIsIGST;
        /// <summary>
        /// Set to "Yes" only when charge 11 carries a positive amount; it is never reset here.
        /// </summary>
        private ComboBox cmbtcs;
        #endregion DataGridView

        /// <summary>
        /// Shared scratch text for every catch block in this file; each catch overwrites it before
        /// logging.
        /// </summary>
        string LogMessage;

        /// <summary>
        /// Source of every figure FillSetChargesAndTotal writes; it must already hold the invoice,
        /// since this file only reads it.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        /// <summary>
        /// Method to Fill Charges and Charges Percentage in DGV 
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // One try covers every row, so the first exception stops all later rows from being
            // written and shows a message box. Percentage parsing failures are caught inside
            // ReversSetChargesPerc and do not end this loop.
            try
            {
                // Only the exact text "F" clears the round-off checkbox; any other value,
                // including empty, ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                // The grid must already hold at least 33 rows in the summary layout; with fewer,
                // the negative index throws and ends the method in the catch.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Charges 1 to 5 take rows Count-32 to Count-28, each with description, split
                // percentage and amount.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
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

                // Subtotal after the first five charges, on the row between the charge block and
                // the first tax block.
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Taxes 1 to 5 take rows Count-26 to Count-22, laid out the same way as the charge
                // rows.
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

                // Totals 03 to 06 sit on rows Count-21, Count-15, Count-9 and Count-3, separating
                // the six blocks of five entries.
                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges 6 to 10 take rows Count-20 to Count-16.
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

                // Taxes 6 to 10 take rows Count-14 to Count-10.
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
                // Charge 11 is the only entry whose stored string is rewritten before splitting.
                // Every "=" becomes "%", every "-" becomes "+", and the token "Charges_11" becomes
                // "TCS".
                string perc11 = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                perc11 = perc11.Replace("=", "%");
                perc11 = perc11.Replace("-", "+");
                perc11 = perc11.Replace("Charges_11", "TCS");
                // The TCS combo is switched on here, ahead of the grid writes, so it changes even
                // if a later line throws.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt>0)
                {
                    cmbtcs.Text = "Yes";
                }
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, perc11);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                // Charges 12 to 15 take rows Count-7 to Count-4, unchanged from their stored
                // strings.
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

                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The last two rows hold the round-off amount and the final bill amount, both in
                // column 55.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();


            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Method to Split String or Percentages and Fill in relevant Cells of grid
        /// </summary>
        /// <param name="intRow"></param>
        /// <param name="strPerc"></param>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            // Any exception here, such as a string with fewer than four commas, is shown and
            // logged, and the rest of the row stays unwritten. Control then returns to the caller,
            // which carries on with the next row.
            try
            {

                string strValue = "";
                string sPerc = "";
                string strAmt = "";
                double sAmt = 0;
                string strRmk = "";
                string sRmk = "";
                string strNegate = "";
                string sNegate = "";

                //Split Perc String
                strValue = strPerc;
                // IndexOf returns -1 when no comma remains, and Substring with length -1 throws,
                // so the input needs at least four commas.
                sPerc = strValue.Substring(0, strValue.IndexOf(','));
                // Keeps everything after the first comma: the length is the full length minus the
                // taken part minus the comma itself.
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - sPerc.Length - 1);

                // For "5,100,Rmk,N,#" the steps yield "5", "100", "Rmk", "N" and leave "#" as the
                // remainder.
                strAmt = strValue.Substring(0, strValue.IndexOf(','));
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strAmt.Length - 1);
                sAmt = Convert.ToDouble(strAmt);

                strRmk = strValue.Substring(0, strValue.IndexOf(','));
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strRmk.Length - 1);
                sRmk = strRmk;

                // The fourth part goes to column 2. Whatever follows the fourth comma, including
                // further commas, becomes sNegate.
                strNegate = strValue.Substring(0, strValue.IndexOf(','));
                strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strNegate.Length - 1);
                sNegate = strValue;

                //Fill in Grid
                dataGridView1[31, intRow].Value = sPerc;
                dataGridView1[5, intRow].Value = sAmt.ToString();
                dataGridView1[34, intRow].Value = sRmk;
                dataGridView1[2, intRow].Value = strNegate;
                // A remainder of exactly "#" leaves the remark alone. Any other remainder, empty
                // included, is appended, so "Rmk" with "X" gives "RmkX".
                if (sNegate == "#")
                {
                    dataGridView1[34, intRow].Value = sRmk;
                }
                else
                {
                    dataGridView1[34, intRow].Value = sRmk + sNegate;
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Method to Call obbenix HSN Code
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            // Places the list 250 pixels right of and 150 below the work group box's top-left
            // corner, at a fixed 420 by 350 size.
            alstHSNCode.X_Axis = gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            // Hands the list the same company object used by the other lookups in this file.
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// Method to calculate CGST SGST IGST Percentages on the basis of Rate and Discount
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // All three boxes are zeroed first. The side not chosen, IGST for in-state or
                // CGST/SGST for out-of-state, therefore always ends as "0".
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                // A SelId of zero or less means no HSN is selected, so the percentages stay at
                // "0".
                if (alstHSNCode.SelId > 0)
                {
                    double Rate = 0;
                    if (txtRate.Text != "")
                    {
                        // Empty text counts as 0. Non-numeric text throws, and the catch logs it
                        // and leaves the zeroed percentages.
                        Rate = Convert.ToDouble(txtRate.Text.ToString());
                    }
                    double Disc = 0;
                    if (txtDiscper.Text != "")
                    {
                        Disc = Convert.ToDouble(txtDiscper.Text.ToString());
                    }

                    // Discount is applied as a percentage of the rate: rate 1000 with discount 10
                    // gives 1000 - 100 = 900.
                    double NetRate = Rate - ((Rate * Disc) / 100);
                    bool IsOutSideState;
                    IsOutSideState = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)//that means In State
                    {
                        IsOutSideState = false;
                    }

                    DataTable dtHtrans = new DataTable();
                    // Each returned row is one rate slab of the chosen HSN, with start and end
                    // rate bounds and per-tax percentages.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHtrans, alstHSNCode.SelId);

                    for (int i = 0; i < dtHtrans.Rows.Count; i++)
                    {
                        double dblstartRate = 0;
                        double dblendrate = 0;
                        dblstartRate = double.Parse(dtHtrans.Rows[i]["HT_StartRate"].ToString());
                        dblendrate = double.Parse(dtHtrans.Rows[i]["HT_EndRate"].ToString());

                        // A slab covers NetRate when start and end both include it, so both bounds
                        // are inclusive; 900 matches a 0 to 1000 slab.
                        if (dblstartRate <= NetRate && dblendrate >= NetRate)
                        {
                            if (IsOutSideState == false)	//For In State
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtcgstper.Text = dtHtrans.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dtHtrans.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = dtHtrans.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dtHtrans.Rows[i]["HT_SGSTExport"].ToString();
                                }

                            }
                            else			//For Out State
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtIgstPer.Text = dtHtrans.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = dtHtrans.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }
                            // The first covering slab wins and ends the search, overriding any
                            // open-ended slab applied earlier in the loop.
                            break;
                        }
                        else if (dblendrate == 0)
                        {
                            if (IsOutSideState == false)	//For In State
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtcgstper.Text = dtHtrans.Rows[i]["HT_CGST"].ToString();
                                    txtsgstper.Text = dtHtrans.Rows[i]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    txtcgstper.Text = dtHtrans.Rows[i]["HT_CGSTExport"].ToString();
                                    txtsgstper.Text = dtHtrans.Rows[i]["HT_SGSTExport"].ToString();
                                }

                            }
                            else			//For Out State
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    txtIgstPer.Text = dtHtrans.Rows[i]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    txtIgstPer.Text = dtHtrans.Rows[i]["HT_IGSTExport"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged here, with no message box, unlike the grid-filling
                // methods.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Tax Type And Invoice Type

        /// <summary>
        /// Changing the tax type reloads invoice types, which in turn can reselect and trigger the
        /// sales account reload.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// Changing the invoice type reloads the sales accounts for the current tax and invoice
        /// type pair.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();

        }

        /// <summary>
        /// Each new sales account selection asks for a fresh invoice number.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        /// <summary>
        /// Fills Comb Tax Type
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            // Any exception is dropped without a log entry or message, so a failed read leaves the
            // tax type combo unbound.
            try
            {
                TaxType TaxTyp = new TaxType(Program.MyCmp2);
                DataTable dtb = new DataTable();
                // The tax type list is read with id 10, and the same 10 is then preselected.
                TaxTyp.ReadAllTaxType_DataTable(ref dtb, 10);
                if (dtb.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtb;
                    // Binding then preselecting can raise SelectedIndexChanged, which starts the
                    // invoice type and sales account refill.
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Fills Comb Inv Type
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dtb = new DataTable();

                // This throws when no tax type is selected. The catch then logs it and leaves the
                // invoice types unchanged.
                int TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());

                InvoiceType InvT = new InvoiceType(Program.MyCmp2);
                InvT.Read_InvoiceType_DataTable((long)TaxTypeId, ref dtb);

                // An empty result leaves the previous invoice type list and selection in place.
                if (dtb.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtb;
                    // Invoice type id 2 is preselected after each reload, which can lead on to the
                    // sales account refill.
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void fill_comboSales1()
        {
            try
            {
                // Both combos must have a selection. Either missing throws here, and the catch
                // logs it without changing the sales list.
                int TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int InvTypeId = int.Parse(cmbInvType.SelectedValue.ToString());

                DataTable dtbACC = new DataTable();
                int Idx = 0;
                // Accounts are filtered by the sales group, the two selected type ids and the
                // fixed arguments "0" and "G", with the GST sales return account also passed in.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), TaxTypeId, InvTypeId, "0", "G",
                    Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtbACC);
                // An empty result keeps whatever list was bound before, but the selection below is
                // still applied to it.
                if (dtbACC.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtbACC;
                }

                // A configured GST sales account takes priority over the first list entry; Idx is
                // always 0 here.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    // On an empty combo, setting SelectedIndex to 0 throws, and the catch logs it.
                    cmbSales.SelectedIndex = Idx;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion Tax Type And Invoice Type










    }
}
