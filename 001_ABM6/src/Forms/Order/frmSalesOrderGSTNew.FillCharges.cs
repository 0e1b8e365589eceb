/*
 * Loads a saved sales order's charges, taxes, subtotals, round-off and bill amount into the fixed
 * footer rows at the bottom of dataGridView1, and splits each stored percentage string into
 * separate grid columns. It also picks CGST/SGST or IGST percentages for the chosen HSN code from
 * its rate slabs. Small event handlers link the rate, registration and reverse-charge controls to
 * GST_Fuction and GST_Fuction_Grid, keep the GST total and net amount in step with the three GST
 * amount boxes, and set Program.FormTypeFlag as each lookup list gains focus. Three key handlers
 * fill a frmList picker from a numbered keyword list, show it modally, copy the chosen text back
 * and move focus on. Most methods show errors in a message box and write them to the exception
 * log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM_6.MDI;
using Weldano;
using IxveRix.Defination;
using IxveRix.DataLayer;
using ABM6_Attendence.DataLayer;
using ABM6_Attendence.Defination;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;


namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderGSTNew : Form
    {
        /// <summary>
        /// Fills the last 33 grid rows, counted back from Rows.Count, so the footer stays at the
        /// bottom however many item rows are above it. From the top the rows are: TotalAmt01 at
        /// Count-33, Charges01–05, TotalAmt02, Tax01–05, TotalAmt03, Charges06–10, TotalAmt04,
        /// Tax06–10, TotalAmt05, Charges11–15, TotalAmt06, round-off at Count-2 and bill amount at
        /// Count-1. For example, with 40 rows Charges01 goes to row 8 and the bill amount to row
        /// 39. Column 3 holds descriptions and column 55 holds amounts. An exception stops the fill
        /// partway, and rows already written keep their new values.
        /// </summary>
        private void FillSetChargesAndTotal() //setting data in grid 
        {
            try
            {
                // Column 0 of the round-off row is a check box: only the exact flag "F" clears it,
                // and any other value, including null, ticks it. A grid with fewer than two rows
                // gives a negative index here, so the catch block below runs before anything is
                // written.
                if(((baseOrder)ObjInvoice).RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                // The first subtotal sits one row above the first charge line. Like every subtotal
                // row, it gets only an amount in column 55, with no description or percentage.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ((baseOrder)ObjInvoice).TotalAmt01__IM_TotalAmt01.ToString();

                // Each charge or tax line follows the same three steps: write the description to
                // column 3, decode the stored percentage string into columns 31, 5, 34 and 2 of
                // the same row, then write the amount to column 55. A null description makes
                // ToString throw, which ends the fill.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ((baseOrder)ObjInvoice).Charges01Desc__IM_Charges01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ((baseOrder)ObjInvoice).Charges01Perc__IM_Charges01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ((baseOrder)ObjInvoice).Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ((baseOrder)ObjInvoice).Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ((baseOrder)ObjInvoice).Charges02Perc__IM_Charges02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ((baseOrder)ObjInvoice).Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ((baseOrder)ObjInvoice).Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ((baseOrder)ObjInvoice).Charges03Perc__IM_Charges03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ((baseOrder)ObjInvoice).Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ((baseOrder)ObjInvoice).Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ((baseOrder)ObjInvoice).Charges04Perc__IM_Charges04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ((baseOrder)ObjInvoice).Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ((baseOrder)ObjInvoice).Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ((baseOrder)ObjInvoice).Charges05Perc__IM_Charges05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ((baseOrder)ObjInvoice).Charges05Amt__IM_Charges05Amt.ToString();

                // Subtotal after the first five charges. The remaining subtotals (TotalAmt03 to
                // TotalAmt06) sit the same way, right after each block of five lines.
                dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ((baseOrder)ObjInvoice).TotalAmt02__IM_TotalAmt02.ToString();


                // First tax block. Tax01–05 take rows Count-26 to Count-22 and use the same
                // description, percentage and amount layout as the charge lines.
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ((baseOrder)ObjInvoice).Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ((baseOrder)ObjInvoice).Tax01Perc__IM_Tax01Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ((baseOrder)ObjInvoice).Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ((baseOrder)ObjInvoice).Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ((baseOrder)ObjInvoice).Tax02Perc__IM_Tax02Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ((baseOrder)ObjInvoice).Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ((baseOrder)ObjInvoice).Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ((baseOrder)ObjInvoice).Tax03Perc__IM_Tax03Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ((baseOrder)ObjInvoice).Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ((baseOrder)ObjInvoice).Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ((baseOrder)ObjInvoice).Tax04Perc__IM_Tax04Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ((baseOrder)ObjInvoice).Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ((baseOrder)ObjInvoice).Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ((baseOrder)ObjInvoice).Tax05Perc__IM_Tax05Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ((baseOrder)ObjInvoice).Tax05Amt__IM_Tax05Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ((baseOrder)ObjInvoice).TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ((baseOrder)ObjInvoice).Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ((baseOrder)ObjInvoice).Charges06Perc__IM_Charges06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ((baseOrder)ObjInvoice).Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ((baseOrder)ObjInvoice).Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ((baseOrder)ObjInvoice).Charges07Perc__IM_Charges07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ((baseOrder)ObjInvoice).Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ((baseOrder)ObjInvoice).Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ((baseOrder)ObjInvoice).Charges08Perc__IM_Charges08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ((baseOrder)ObjInvoice).Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ((baseOrder)ObjInvoice).Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ((baseOrder)ObjInvoice).Charges09Perc__IM_Charges09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ((baseOrder)ObjInvoice).Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ((baseOrder)ObjInvoice).Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ((baseOrder)ObjInvoice).Charges10Perc__IM_Charges10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ((baseOrder)ObjInvoice).Charges10Amt__IM_Charges10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ((baseOrder)ObjInvoice).TotalAmt04__IM_TotalAmt04.ToString();

                // The description properties of Tax06 to Tax10 are read through members whose
                // names start with a lower-case "tax". Their percentage and amount members use
                // "Tax".
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((baseOrder)ObjInvoice).tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ((baseOrder)ObjInvoice).Tax06Perc__IM_Tax06Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ((baseOrder)ObjInvoice).Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((baseOrder)ObjInvoice).tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ((baseOrder)ObjInvoice).Tax07Perc__IM_Tax07Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ((baseOrder)ObjInvoice).Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ((baseOrder)ObjInvoice).tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ((baseOrder)ObjInvoice).Tax08Perc__IM_Tax08Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ((baseOrder)ObjInvoice).Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ((baseOrder)ObjInvoice).tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ((baseOrder)ObjInvoice).Tax09Perc__IM_Tax09Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ((baseOrder)ObjInvoice).Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ((baseOrder)ObjInvoice).tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ((baseOrder)ObjInvoice).Tax10Perc__IM_Tax10Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ((baseOrder)ObjInvoice).Tax10Amt__IM_Tax10Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ((baseOrder)ObjInvoice).TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ((baseOrder)ObjInvoice).Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ((baseOrder)ObjInvoice).Charges11Perc__IM_Charges11Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ((baseOrder)ObjInvoice).Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ((baseOrder)ObjInvoice).Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ((baseOrder)ObjInvoice).Charges12Perc__IM_Charges12Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ((baseOrder)ObjInvoice).Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ((baseOrder)ObjInvoice).Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ((baseOrder)ObjInvoice).Charges13Perc__IM_Charges13Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ((baseOrder)ObjInvoice).Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ((baseOrder)ObjInvoice).Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ((baseOrder)ObjInvoice).Charges14Perc__IM_Charges14Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ((baseOrder)ObjInvoice).Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ((baseOrder)ObjInvoice).Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ((baseOrder)ObjInvoice).Charges15Perc__IM_Charges15Perc);
                dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ((baseOrder)ObjInvoice).Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ((baseOrder)ObjInvoice).TotalAmt06__IM_TotalAmt06.ToString();

                
                // The round-off amount shares row Count-2 with the round-off check box set at the
                // top of this method.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ((baseOrder)ObjInvoice).RoundOff__IM_RndOff.ToString();
               

                // The final bill amount always goes into the very last grid row.
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ((baseOrder)ObjInvoice).BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                // This message format is shared by the other handlers: form name, method name from
                // reflection, exception message and source. The same text is shown to the user and
                // appended to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Decodes a comma-separated string of five fields: code, rate, calculation type, column
        /// title and sign. The fields go into columns 31, 5, 34 and 2 of row intRow. For example,
        /// "A,5,B,C,#" gives code "A", rate "5", type "B", title "C" and sign "#". A string with
        /// fewer than four commas makes IndexOf return -1 and Substring throw, so the catch block
        /// reports it and the row keeps whatever it held.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string temp = "";

                temp = strPerc;

                // Takes the text before the first comma.
                string CaltypeCode = temp.Substring(0, temp.IndexOf(','));

                // Drops the first field and its comma. The length is the remaining length minus
                // the field and the comma, so "A,5,B,C,#" (9 characters) becomes "5,B,C,#" (7
                // characters). Each later step peels off the next field in the same way.
                temp = temp.Substring(temp.IndexOf(',') + 1, temp.Length - CaltypeCode.Length - 1);

                string Rate = temp.Substring(0, temp.IndexOf(','));

                temp = temp.Substring(temp.IndexOf(',') + 1, temp.Length - Rate.Length - 1);

                double dblRate = Convert.ToDouble(Rate);

                string CalType = temp.Substring(0, temp.IndexOf(','));

                temp = temp.Substring(temp.IndexOf(',') + 1, temp.Length - CalType.Length - 1);

                string ColTitle = temp.Substring(0, temp.IndexOf(','));
                temp = temp.Substring(temp.IndexOf(',') + 1, temp.Length - ColTitle.Length - 1);

                // Whatever is left after the fourth comma is the sign, so any extra commas stay
                // inside it.
                string Sign = temp;

                // All four cells are written only after every field has parsed, so a bad string
                // leaves the row untouched. The rate goes back to the grid re-formatted through
                // double.ToString.
                dataGridView1[31, intRow].Value = CaltypeCode;
                dataGridView1[5, intRow].Value = dblRate.ToString();
                dataGridView1[34, intRow].Value = CalType;
                dataGridView1[2, intRow].Value = ColTitle;

                // "#" means no sign, so column 34 keeps just the calculation type. Any other sign
                // is appended to it, so type "B" with sign "+" gives "B+".
                if (Sign == "#")
                {
                    dataGridView1[34, intRow].Value = CalType;
                }
                else
                {
                    dataGridView1[34, intRow].Value = CalType + Sign;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets where the HSN code list pops up and how big it is, relative to the gbWork group
        /// box, and hands the list Program.MyCmp2.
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
        /// Works out GST percentages for the selected HSN code from its rate slabs, using txtRate
        /// as the value to match against. All three percentage boxes are reset to "0" first, so
        /// with no selection or no matching slab they stay zero. Any exception is silently ignored,
        /// which leaves the boxes with whatever values had been set before it occurred.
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
                    // IGST applies only when the party's state code is filled in and differs from
                    // the company's state code in Program.oGlobal.StateCode. An empty state code
                    // is treated like the home state and gives CGST plus SGST.
                    bool blnIGstFlag = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        blnIGstFlag = false;
                    }

                    DataTable dtTemp = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtTemp, alstHSNCode.SelId);
                    // Rows are checked in the order ReadAll_HSNMasterTransaction returns them, and
                    // only the fields for the chosen tax kind are written. Boxes for the other
                    // kind keep the "0" set above.
                    for (int i = 0; i < dtTemp.Rows.Count; i++)
                    {
                        double dblStartRate = 0,
                                dblEndRate = 0,
                                dblTotalRate = 0;

                        // An empty rate counts as 0. A non-numeric rate throws, and the catch
                        // block below ignores it.
                        if (txtRate.Text != "")
                        {
                            dblTotalRate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        dblStartRate = double.Parse(dtTemp.Rows[i]["HT_StartRate"].ToString());
                        dblEndRate = double.Parse(dtTemp.Rows[i]["HT_EndRate"].ToString());
                        // The first slab whose start and end rates both include the rate wins, and
                        // the loop stops. A slab whose end rate is 0 and that does not match is
                        // used as an open-ended fallback but does not stop the loop, so a later
                        // matching slab still overrides it. For example, with slabs 0–1000 at 5%
                        // and 1001–0 at 12%, a rate of 500 gives 5% and a rate of 1500 gives 12%.
                        if ((dblStartRate <= dblTotalRate) && (dblEndRate >= dblTotalRate))
                        {
                            if (blnIGstFlag == false)
                            {
                                txtcgstper.Text = dtTemp.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtTemp.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtTemp.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else if (dblEndRate == 0)
                        {
                            // This fallback branch runs for every unmatched slab with end rate 0,
                            // so if there are several, the last one read wins.
                            if (blnIGstFlag == false)
                            {
                                txtcgstper.Text = dtTemp.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtTemp.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtTemp.Rows[i]["HT_IGST"].ToString();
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
        /// Refreshes the HSN percentages for the new rate before GST_Fuction runs.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }
        /// <summary>
        /// Registration type changes recompute GST through both GST_Fuction and GST_Fuction_Grid.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        /// <summary>
        /// Empty text passes 0 to GetInvoiceNumber. Non-numeric text makes Convert.ToInt32 throw,
        /// and nothing here catches it.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            int intFinYrCode = 0;
            if (txtInvNo.Text.Length > 0)
            {
                intFinYrCode = Convert.ToInt32(txtInvNo.Text);
            }
            txtInvoiceNo.Text = ObjOrderDL.GetInvoiceNumber(intFinYrCode);
        }
        /// <summary>
        /// Recomputes the total GST and the net amount from the text boxes. Each empty box counts
        /// as 0. For example, CGST 90, SGST 90, IGST empty and taxable amount 1000 give a total GST
        /// of 180 and a net amount of 1180.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblTotal = 0;
                double dblCgst = 0; double dblSgst = 0; double dblIgst = 0; double dblTotalDebit = 0; double dblTaxableAmt = 0;
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    dblCgst = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    dblSgst = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    dblIgst = double.Parse(txtigstAmt.Text.ToString());
                }
                // Adds all three amounts whether or not the intra-state or inter-state case
                // applies; the split is left to whatever fills these boxes.
                dblTotal = dblCgst + dblSgst + dblIgst;
                txtTotalGST.Text = dblTotal.ToString();
                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    dblTaxableAmt = double.Parse(txtTaxableAmt.Text.ToString());
                }
                // The net amount is the taxable amount plus the GST total, shown without rounding
                // or fixed formatting.
                dblTotalDebit = dblTaxableAmt + dblTotal;
                txtNetAmt.Text = dblTotalDebit.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each lookup list stores its own code in the shared Program.FormTypeFlag when it gains
        /// focus: "S" here, "B" for agent, "I" for item and "HC" for HSN code. Whatever reads the
        /// flag sees the code of the list entered most recently.
        /// </summary>
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "S";
        }

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "B";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Toggling reverse charge reruns both GST calculations, as a registration change does.
        /// </summary>
        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }
        private void txtPurchaseInvNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Stops the grid from raising certain data errors, but only when the cell's value is null.
        /// Errors are matched by their exact exception message text, so any other message keeps the
        /// grid's default handling.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // The first check covers a formatted value of the wrong type, the second an empty
            // string offered as a Boolean.
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object obj = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (obj == null)
                {
                    e.ThrowException = false;
                }
            }

            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {

                object obj = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (obj == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            // Also covers a check box cell given a value of the wrong type. This check runs even
            // after the first branch, but it cannot match that branch's message.
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object obj = this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (obj == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        /// <summary>
        /// Every key press in this box opens the keyword picker for list 53. The first letter typed
        /// seeds the search, the selected entry's text replaces the box contents and focus moves
        /// on.
        /// </summary>
        private void txtAttn_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "Haste";
                objfrmList.Text = "Haste";
                objfrmList.intKeyNo = 53;



                // Keys A to Z (key values 65–90) seed the picker's input with the key name. The
                // check below repeats the test and clears the input for any other key, so it alone
                // decides the result.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objfrmList.InputText = "";
                }

                // Each keyword entry becomes one picker item made from its value and its group
                // number.
                List<ABM6_Item.Keyword> objKeyList = new List<ABM6_Item.Keyword>();
                objKeyList = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);

                List<AmisysItem> Items = new List<AmisysItem>();

                for (int i = 0; i < objKeyList.Count; i++)
                {
                    Items.Add(new AmisysItem(objKeyList[i].KeyValue__Z_KeyValue, objKeyList[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = Items;


                // The picker is placed relative to gbWork horizontally and just above txtTransport
                // vertically, whichever text box opened it.
                objfrmList.X_Axis = gbWork.Location.X + 115;
                objfrmList.Y_Axis = txtTransport.Location.Y - 5;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;

                // Tells the picker whether Enter, rather than a letter, opened it.
                if (e.KeyCode == Keys.Return)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;

                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen or cancelled. If SelItem comes back null, reading its Text
                // throws and the catch block reports it.
                objfrmList.ShowDialog();

                AmisysItem SelItem;
                SelItem = objfrmList.SelItem;
                objfrmList.Dispose();
                // The picker is already disposed here; only the item read from it before Dispose
                // is used.
                txtAttn.Text = SelItem.Text;
                // SendKeys sends Tab so focus moves to the next control once the text is filled
                // in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow as the Attn box, but it uses keyword list 97 and writes the choice into
        /// txtpartyname.
        /// </summary>
        private void txtpartyname_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "PartyName";
                objfrmList.Text = "PartyName";
                objfrmList.intKeyNo = 97;



                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objfrmList.InputText = "";
                }

                List<ABM6_Item.Keyword> objKeyList = new List<ABM6_Item.Keyword>();
                objKeyList = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);

                List<AmisysItem> Items = new List<AmisysItem>();

                for (int i = 0; i < objKeyList.Count; i++)
                {
                    Items.Add(new AmisysItem(objKeyList[i].KeyValue__Z_KeyValue, objKeyList[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = Items;


                objfrmList.X_Axis = gbWork.Location.X + 115;
                objfrmList.Y_Axis = txtTransport.Location.Y - 5;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;

                objfrmList.ShowDialog();

                AmisysItem SelItem;
                SelItem = objfrmList.SelItem;
                objfrmList.Dispose();
                txtpartyname.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow again, using keyword list 98 and writing the choice into
        /// txtDeliveryschedule.
        /// </summary>
        private void txtDeliveryschedule_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "Schedule";
                objfrmList.Text = "Schedule";
                objfrmList.intKeyNo = 98;



                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objfrmList.InputText = "";
                }

                List<ABM6_Item.Keyword> objKeyList = new List<ABM6_Item.Keyword>();
                objKeyList = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);

                List<AmisysItem> Items = new List<AmisysItem>();

                for (int i = 0; i < objKeyList.Count; i++)
                {
                    Items.Add(new AmisysItem(objKeyList[i].KeyValue__Z_KeyValue, objKeyList[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = Items;


                objfrmList.X_Axis = gbWork.Location.X + 115;
                objfrmList.Y_Axis = txtTransport.Location.Y - 5;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;

                objfrmList.ShowDialog();

                AmisysItem SelItem;
                SelItem = objfrmList.SelItem;
                objfrmList.Dispose();
                txtDeliveryschedule.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
