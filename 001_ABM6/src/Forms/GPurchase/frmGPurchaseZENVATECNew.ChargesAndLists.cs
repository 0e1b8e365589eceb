/*
 * Copies a saved invoice's charge, tax and total figures into the fixed bottom rows of
 * dataGridView1, and drives the HSN and combo-box lookups that set GST percentages and the
 * purchase account. FillSetChargesAndTotal addresses each row by its distance from the last row
 * and hands every "Perc" string to ReversSetChargesPerc, which splits it into four grid columns.
 * Picking an HSN entry fills the CGST/SGST or IGST boxes from rate bands. The tax type, invoice
 * type and account combos form a chain: each selection change reloads the next list and finally
 * calls Get_InvNo. Every method catches its own exceptions, so one failure doesn't stop the chain.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseZENVATECNew : Form
    {
        #region Description : SetCharges And Fill Data In From Form..............................................................

        /// <summary>
        /// Writes ObjInvoice into the last 33 grid rows, counted up from the bottom: -33
        /// TotalAmt01, -32..-28 charges 1-5, -27 TotalAmt02, -26..-22 taxes 1-5, -21 TotalAmt03,
        /// -20..-16 charges 6-10, -15 TotalAmt04, -14..-10 taxes 6-10, -9 TotalAmt05, -8..-4
        /// charges 11-15, -3 TotalAmt06, -2 round-off, -1 bill amount. Column 3 holds the
        /// description and column 55 the amount. If the grid has fewer than 33 rows, a negative
        /// index throws at the first such row; the writes already made stay and the rest are
        /// skipped.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Column 0 of the round-off row is a check box. Only the exact value "F" clears
                // it, and any other flag value ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so a malformed percentage string
                // only leaves that row's parsed columns unset, and the description and amount
                // lines after it still run.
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
                // Charge 11 is the only percentage string rewritten before parsing. Every "="
                // becomes "%", every "-" becomes "+", and "Charges_11" becomes "TCS", so the grid
                // gets the rewritten text rather than the stored text.
                string Param_2 = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                Param_2 = Param_2.Replace("=", "%");
                Param_2 = Param_2.Replace("-", "+");
                Param_2 = Param_2.Replace("Charges_11", "TCS");
                // The TCS combo is switched to "Yes" only when a positive amount was saved.
                // Otherwise it keeps whatever it already shows.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, Param_2);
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

                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits strPerc on its first four commas into five fields and writes them to row intRow:
        /// field 1 to column 31, field 2 as a number to column 5, field 3 to column 34, and field 4
        /// to column 2. For example, "A,5.50,B,100,#" gives "A", "5.5", "B" and "100". Any string
        /// with fewer than four commas makes Substring get a length of -1 and throw, which lands in
        /// the catch below.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string Temp;
                Temp = "";

                Temp = strPerc;
                string szSetOf = Temp.Substring(0, Temp.IndexOf(','));
                // The length argument is exactly what remains after the comma just consumed. For
                // "A,5,B,100,#", with Temp length 11 and field length 1, it takes 11 - 1 - 1 = 9
                // characters, which is "5,B,100,#".
                Temp = Temp.Substring(Temp.IndexOf(',') + 1, Temp.Length - szSetOf.Length - 1);

                string dPerc_1 = Temp.Substring(0, Temp.IndexOf(','));
                Temp = Temp.Substring(Temp.IndexOf(',') + 1, Temp.Length - dPerc_1.Length - 1);
                double dPerc = Convert.ToDouble(dPerc_1);

                string szBeforAfter = Temp.Substring(0, Temp.IndexOf(','));
                Temp = Temp.Substring(Temp.IndexOf(',') + 1, Temp.Length - szBeforAfter.Length - 1);

                string szDs;
                string szGlCode = Temp.Substring(0, Temp.IndexOf(','));
                Temp = Temp.Substring(Temp.IndexOf(',') + 1, Temp.Length - szGlCode.Length - 1);
                // The fifth field is everything after the fourth comma, so any further commas in
                // it are kept as part of it.
                szDs = Temp;

                dataGridView1[31, intRow].Value = szSetOf;
                dataGridView1[5, intRow].Value = dPerc.ToString();
                dataGridView1[34, intRow].Value = szBeforAfter;
                dataGridView1[2, intRow].Value = szGlCode;
                // "#" means there is no suffix, so column 34 keeps field 3 alone. Any other value
                // is appended directly, so "B" with "X" gives "BX".
                if (szDs == "#")
                {
                    dataGridView1[34, intRow].Value = szBeforAfter;
                }
                else
                {
                    dataGridView1[34, intRow].Value = szBeforAfter + szDs;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region HSN Function

        /// <summary>
        /// Places the HSN list popup at a fixed offset of 250 by 150 from the gbWork group box,
        /// sets its size to 420 by 350, and gives it the company object to look up with.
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
                // All three percentages are reset first, so when no item is selected, no band
                // matches, or an exception occurs, the boxes show "0" rather than the previous
                // HSN's values.
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    bool g_blnSameState = false;
                    g_blnSameState = true;
                    // A blank state code or one equal to the company's own state leaves the flag
                    // false, which selects CGST plus SGST below. Any other state sets it true and
                    // selects IGST alone.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        g_blnSameState = false;
                    }
                    DataTable dtTransList = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtTransList, alstHSNCode.SelId);
                    // Rate comes from txtRate and is 0 when the box is blank. The loop stops at
                    // the first band with StartRate <= Rate <= EndRate. An earlier band with
                    // EndRate 0 that does not contain Rate still writes its values, but the loop
                    // goes on, so a later containing band or a later EndRate-0 band overwrites
                    // them. For example, with Rate 1200 and bands (0,1000) and (1001,0), only the
                    // second applies, through the EndRate 0 branch.
                    for (int irow = 0; irow < dtTransList.Rows.Count; irow++)
                    {
                        double StartRate = 0;
                        double EndRate = 0;
                        double Rate = 0;
                        if (txtRate.Text != "")
                        {
                            Rate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        StartRate = double.Parse(dtTransList.Rows[irow]["HT_StartRate"].ToString());
                        EndRate = double.Parse(dtTransList.Rows[irow]["HT_EndRate"].ToString());
                        if (StartRate <= Rate && EndRate >= Rate)
                        {
                            if (g_blnSameState == false)
                            {
                                txtcgstper.Text = dtTransList.Rows[irow]["HT_CGST"].ToString();
                                txtsgstper.Text = dtTransList.Rows[irow]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtTransList.Rows[irow]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else if (EndRate == 0)
                        {
                            if (g_blnSameState == false)
                            {
                                txtcgstper.Text = dtTransList.Rows[irow]["HT_CGST"].ToString();
                                txtsgstper.Text = dtTransList.Rows[irow]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtTransList.Rows[irow]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            
        }
            catch (Exception ex)
            {

            }
        }

        #endregion

        #region Fill Invice type,Tax Type,Sales

        /// <summary>
        /// Changing the tax type reloads the invoice-type list. That reload changes the
        /// invoice-type selection, which reloads the account list through the next handler.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Each new account selection recomputes the invoice number through Get_InvNo.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        #region Fill Tax Type,Sales
        /// <summary>
        /// Loads the tax types using 10 as the read argument, then preselects the entry whose Z_Id
        /// is 10. If the table comes back empty, the combo keeps its previous binding. Errors are
        /// swallowed.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtTransList = new DataTable();
                objTaxType.ReadAllTaxType_DataTable(ref dtTransList, 10);

                if (dtTransList.Rows.Count > 0)
                {
                    // DisplayMember and ValueMember are set before DataSource. This makes
                    // SelectedValue return the Z_Id column during the selection change that
                    // binding raises, not a DataRowView, so the dependent int.Parse calls can read
                    // it.
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtTransList;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Reads the selected tax type's Z_Id and loads its invoice types, then preselects Z_ID 2.
        /// If no tax type is selected, SelectedValue is null and the resulting exception is
        /// swallowed, leaving the invoice-type list as it was.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dtTransList = new DataTable();
                int GstType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType vobjInvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                vobjInvoiceType.Read_InvoiceType_DataTable((long)GstType, ref dtTransList);
                if (dtTransList.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtTransList;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Loads purchase accounts filtered by the selected tax type and invoice type, together
        /// with the configured purchase account, purchase-return account and the "G" code. Both
        /// combos must already hold values, or int.Parse fails and the error is swallowed.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int GstType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int InType = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dtTransList = new DataTable();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), GstType, InType, Program.oGlobal.GSTPurchaseAcc.ToString(), "G", Program.oGlobal.GSTPurchaseReturnAcc.ToString(), ref dtTransList);
                if (dtTransList.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtTransList;
                }
                // The configured purchase account is selected even when the query returned no
                // rows, so it then applies to whatever list was bound before.
                cmbSales.SelectedValue = Program.oGlobal.GSTPurchaseAcc;

            }
            catch (Exception ex)
            {

            }
        }

        #endregion

        #endregion
    }
}
