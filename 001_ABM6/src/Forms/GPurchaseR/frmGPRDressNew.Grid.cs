/*
 * Copies a saved invoice's charges, taxes, subtotals, round-off and bill amount from ObjInvoice
 * into a fixed block of rows counted back from the end of dataGridView1, unpacking each
 * comma-joined percentage string into several cells of its row. It also looks up GST percentages
 * for the selected HSN code from rate slabs, and chains the tax type, invoice type and account
 * combo boxes so each selection reloads the next. It rebuilds the formatted invoice number when
 * the typed digits change. The DataGridView2 handlers tick or untick a row, fill its amount from
 * the pending balance, recompute totals and optionally rebuild the reference list, with the shared
 * blnGridChanged flag gating recalculation. Errors are either shown and logged through
 * Program.oGlobal.objLog or silently ignored.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ClassLibrary1;
using Weldano;
using System.Data.SqlClient;
using System.Media;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRDressNew : Form
    {
        /// <summary>
        /// Reads only from ObjInvoice and writes into dataGridView1, so the summary rows must
        /// already exist. The lowest offset used is Rows.Count - 33, so a grid with fewer than 33
        /// rows gives a negative index, and the exception lands in the catch with the earlier rows
        /// already filled. From the bottom the layout is: bill amount, round-off, TotalAmt06,
        /// charges 15 to 11, TotalAmt05, taxes 10 to 6, TotalAmt04, charges 10 to 6, TotalAmt03,
        /// taxes 5 to 1, TotalAmt02, charges 5 to 1, and TotalAmt01.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Column 0 of the round-off row (Rows.Count - 2) is a check box. It is cleared
                // only when the stored flag is exactly "F", and any other flag value ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                // Each charge or tax row below follows the same pattern. Column 3 gets the
                // description, ReversSetChargesPerc spreads the packed percentage string over
                // columns 31, 5, 34 and 2, and column 55 gets the amount. Subtotal rows get only
                // column 55.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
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
                // The TCS row's stored percentage string is rewritten before unpacking: every "="
                // becomes "%", every "-" becomes "+", and the text Charges_11 becomes TCS. Replace
                // works on the whole string, so these characters change in every comma field, not
                // only in the sign field.
                string gstper = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                gstper = gstper.Replace("=", "%");
                gstper = gstper.Replace("-", "+");
                gstper = gstper.Replace("Charges_11", "TCS");
                // The TCS combo is only ever set to Yes here, when the stored amount is positive;
                // a zero or negative amount leaves cmbtcs as it was.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes"; 
                }
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // Passes the rewritten gstper rather than the raw field, so the sign appended to
                // column 34 reflects the replacements above.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, gstper);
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
                dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off amount goes into the same row whose column 0 check box was set at
                // the start.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();


            }
            catch (Exception ex)
            {
                // Builds a message naming the form, the method, and the exception text and source,
                // shows it in a dialog, and writes the same text to the exception log. The grid
                // keeps whatever cells were written before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string txtPer = "";
                txtPer = strPerc;
                string Charges_01 = txtPer.Substring(0, txtPer.IndexOf(','));
                // The length argument equals what remains after the comma, so this just drops the
                // first field and its comma; the same step repeats for each following field.
                txtPer = txtPer.Substring(txtPer.IndexOf(',') + 1, txtPer.Length - Charges_01.Length - 1);
                string strCharge11 = txtPer.Substring(0, txtPer.IndexOf(','));
                txtPer = txtPer.Substring(txtPer.IndexOf(',') + 1, txtPer.Length - strCharge11.Length - 1);
                // Round-trips the second field through double, so with a dot decimal separator
                // "18.00" is written to column 5 as "18".
                double dblCharges11 = Convert.ToDouble(strCharge11);
                string c1 = txtPer.Substring(0, txtPer.IndexOf(','));
                txtPer = txtPer.Substring(txtPer.IndexOf(',') + 1, txtPer.Length - c1.Length - 1);
                string c2 = txtPer.Substring(0, txtPer.IndexOf(','));
                txtPer = txtPer.Substring(txtPer.IndexOf(',') + 1, txtPer.Length - c2.Length - 1);
                // The sign is the whole remainder, so any further commas stay part of it.
                string sign = txtPer;

                dataGridView1[31, intRow].Value = Charges_01;
                dataGridView1[5, intRow].Value = dblCharges11.ToString();
                // Column 34 first gets the bare third field, then is written again below with the
                // sign appended unless the sign is "#". Example: "abc,18.5,x,2,+" gives column 31
                // "abc", column 5 "18.5", column 2 "2" and column 34 "x+". With "#" as the last
                // field, column 34 stays "x".
                dataGridView1[34, intRow].Value = c1;
                dataGridView1[2, intRow].Value = c2;
                if (sign == "#")
                    dataGridView1[34, intRow].Value = c1;
                else
                    dataGridView1[34, intRow].Value = c1 + sign;                    // Set Sign
            }
            catch (Exception ex)
            {
                // Failures are reported the same way as in FillSetChargesAndTotal, but the caller
                // is not told and goes on to fill the next row.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the popup list's position relative to gbWork, its size of 420 by 350, and its
        /// company object Program.MyCmp2.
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
        /// Resets all three GST percentage boxes to "0". Then, for a selected HSN id above 0, it
        /// reads that code's rate slabs and copies the percentages of the slab that covers the
        /// value in txtRate. When txtGStateCode is empty or equals Program.oGlobal.StateCode, lcl
        /// stays false and CGST and SGST are filled. Otherwise only IGST is filled, so the other
        /// pair stays "0".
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

                    bool lcl = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                        lcl = false;
                    DataTable DT = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref DT, alstHSNCode.SelId);
                    for (int i = 0; i < DT.Rows.Count; i++)
                    {

                        double dblStart = 0;
                        double dblEnd = 0;
                        double dblRate = 0;

                        // An empty rate box counts as 0. Text that is not a number throws, and the
                        // empty catch leaves the boxes as they were set so far.
                        if (txtRate.Text != "")
                        {
                            dblRate = Convert.ToDouble(txtRate.Text.ToString());
                        }


                        dblStart = double.Parse(DT.Rows[i]["HT_StartRate"].ToString());
                        dblEnd = double.Parse(DT.Rows[i]["HT_EndRate"].ToString());
                        // The first slab whose range includes the rate wins and ends the loop. A
                        // slab whose end rate is 0 is treated as open-ended: its percentages are
                        // copied, but the loop goes on, so a later range match still overrides it.
                        // Example: with slabs 0 to 1000 and 1001 to 0, a rate of 1500 takes the
                        // second slab's values, while a rate of 800 matches the first slab and
                        // stops.
                        if (dblStart <= dblRate && dblEnd >= dblRate)
                        {
                            if (!lcl)
                            {
                                txtcgstper.Text = DT.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = DT.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                                txtIgstPer.Text = DT.Rows[i]["HT_IGST"].ToString();
                            break;
                        }
                        else if (dblEnd == 0)
                        {
                            if (!lcl)
                            {
                                txtcgstper.Text = DT.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = DT.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                                txtIgstPer.Text = DT.Rows[i]["HT_IGST"].ToString();
                        }
                    }
                }
            

            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Part of a cascade: a new tax type reloads invoice types, whose selection change reloads
        /// accounts, whose selection change fetches the next invoice number.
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
        /// <summary>
        /// Loads tax types with the argument 10 and preselects the entry whose Z_Id is 10. With no
        /// rows the combo is left unbound, and any exception is ignored.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType DefTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable DT = new DataTable();
                DefTaxType.ReadAllTaxType_DataTable(ref DT, 10);

                if (DT.Rows.Count > 0)
                {
                    // Display and value members are set before DataSource, so selection-change
                    // events raised while binding already see Z_Id values, which the next handler
                    // parses as integers. The other loaders below follow the same order.
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = DT;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Needs cmbtaxtype bound already: a null SelectedValue throws at ToString, and the catch
        /// drops it silently, leaving cmbInvType unchanged. On success it preselects invoice type
        /// id 2.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable DT = new DataTable();
                int intTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType DefInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                DefInvType.Read_InvoiceType_DataTable(intTaxType, ref DT);
                if (DT.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = DT;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Reads accounts using the purchase group, the selected tax and invoice type ids, the
        /// return account id, and the literal "G" and empty filter arguments. It binds the results
        /// by AM_AccId, then selects Program.oGlobal.GSTPurchaseReturnAcc.
        /// </summary>
        public void fill_comboSales1()
        {  
            try
            {
                int intTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int intInvType = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), intTaxType, intInvType, Program.oGlobal.GSTPurchaseReturnAcc.ToString(), "G", "", ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;

                }
                // This selection runs even when no rows came back, so it then applies to whatever
                // list cmbSales already held.
                cmbSales.SelectedValue = Program.oGlobal.GSTPurchaseReturnAcc;
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Loads accounts from the direct and indirect expense groups, passed as one comma-joined
        /// group list with zero type ids and account "0". Unlike fill_comboSales1, it sets no
        /// selected value, so the combo keeps its binding's default selection.
        /// </summary>
        public void fill_comboSales2()
        {
            try
            {
                DataTable dt = new DataTable();
                string strGrp = Program.oGlobal.GrpDirectExp.ToString() + ',' + Program.oGlobal.GrpInDirectExp.ToString();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(strGrp, 0, 0, "0", "", "", ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;

                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Refreshes the slab-based GST percentages for the new rate first, then runs GST_Fuction
        /// after them.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }

        /// <summary>
        /// Reruns GST_Fuction and then GST_Fuction_Grid whenever the registered choice changes.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            GST_Fuction_Grid();
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            int lngNo = 0;
            // Empty text, or text that is not a whole number, maps to number 0 before the
            // formatted invoice number is built for the current date.
            if (txtInvNo.Text.Length > 0)
                int.TryParse(txtInvNo.Text, out lngNo);
            // Formats the number through the purchase data layer using the key PurchaseGInvoiceNew
            // and the date picker value, so changing only the date does not reformat it from this
            // handler.
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(lngNo, "PurchaseGInvoiceNew", dtpDate.Value);
           
        
        }

        /// <summary>
        /// Acts only on clicks in check box column 1 of the data rows. Rows 0 to 2 hold the summary
        /// figures and the last row holds the payment total, so those are skipped. blnGridChanged
        /// is set true so that the writes below let DataGridView2_CellValueChanged recalculate.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strFlag = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double dblAmt = 0;
                        double dblBalAmt = 0;
                        double dblPayment = 0;
                        double dblCAmt = 0;
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                            dblAmt = double.Parse(DataGridView2[11, 1].Value.ToString());    // Total Amount
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                            dblBalAmt = double.Parse(DataGridView2[11, 2].Value.ToString());    // Total Pending Amount 
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                            dblCAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                            dblPayment = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());    // Total Payment Amount 
                        // When the payment total already exceeds the total amount, the clicked row
                        // is zeroed and unticked with blnGridChanged false, so those two writes
                        // skip recalculation. The flag is then restored and the value-changed
                        // handler is called once by hand to recompute the totals.
                        if (dblPayment > dblAmt)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // The check cell may hold "0"/"1" or a boolean, so both forms are tested.
                        // An unticked row becomes ticked unless the pending balance is 0, in which
                        // case the click changes nothing. A ticked row becomes unticked.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {

                            if (dblBalAmt == 0)
                                return;
                            DataGridView2[1, e.RowIndex].Value = true;
                            strFlag = "T";
                        }
                        else
                        {
                            if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                            {
                                if (dblBalAmt == 0)
                                    return;
                                DataGridView2[1, e.RowIndex].Value = true;
                                strFlag = "T";
                            }
                            else
                            {
                                if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                                {
                                    DataGridView2[1, e.RowIndex].Value = false;
                                    strFlag = "F";
                                }
                                else
                                {
                                    if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                                    {
                                        DataGridView2[1, e.RowIndex].Value = false;
                                        strFlag = "F";
                                    }
                                }
                            }
                        }

                        // A ticked row takes the smaller of the pending balance and its own column
                        // 20 amount. Example: a pending balance of 500 with column 20 at 800
                        // writes 500, and a pending balance of 1000 writes 800. An unticked row
                        // gets 0.
                        if (strFlag == "T")
                        {
                            if (dblBalAmt >= dblCAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = dblCAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = dblBalAmt.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates only when blnGridChanged is true, passing the grid by reference to
        /// AmiGridView.RcptPymtGridCalculate. It then copies the last row's column 11 total into
        /// txtRecAmt.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    // When the company INI's AutoUpdateRefNo key reads "T", which is also the
                    // default when the key is absent, txtRefNo is rebuilt from the grid.
                    if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "AutoUpdateRefNo", "T") == "T")
                    {

                        string strvalue = "";
                        // Scans data rows from 3 up to but not including the last row, collecting
                        // column 4 of each row marked "P" in column 0 with a positive column 11
                        // amount. Example: two such rows with references A12 and B7 give "A12,B7",
                        // and no such rows give an empty box. A null in column 0 or column 4
                        // throws and is reported by the catch.
                        for (int i = 3; i < DataGridView2.Rows.Count - 1; i++)
                        {
                            if (DataGridView2[0, i].Value.ToString() == "P")
                            {
                                double dblyAmt = 0;
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    dblyAmt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                                if (dblyAmt > 0)
                                {
                                    strvalue = strvalue + DataGridView2[4, i].Value.ToString() + ",";
                                }
                            }
                        }
                        if (strvalue.Length > 0)
                        {
                            txtRefNo.Text = strvalue.Substring(0, strvalue.Length - 1);
                        }
                        else
                        {
                            txtRefNo.Text = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sets ReadOnly for the whole grid on every cell entry, so editing follows the current
        /// cell. The three top rows and the last row are read-only. In data rows, columns 0 to 10
        /// and the last column are read-only, while the remaining columns are editable.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                //Check the position of cell In current row
                DataGridViewCell cellnew = DataGridView2.CurrentCell;
                int intRow = DataGridView2.Rows.Count;
                int intNewCell = cellnew.ColumnIndex;
                int intNewRow = cellnew.RowIndex;
                // intRow holds the row count, so intRow - 1 is the last row, which holds the
                // totals.
                if (intNewRow == 0 || intNewRow == 1 || intNewRow == 2 || intNewRow == intRow - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    if (intNewCell <= 10 || intNewCell == DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = true;
                        return;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = false;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
    }
}
