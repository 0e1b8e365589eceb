/*
 * Copies the invoice header in ObjInvoice into the summary rows at the bottom of dataGridView1,
 * fills GST percentages for a chosen HSN code, and chains the tax type, invoice type and sales
 * account combo boxes. FillSetChargesAndTotal finds each row by its offset from the last grid row
 * and passes each charge or tax row's packed comma-separated detail string to
 * ReversSetChargesPerc, which splits it into cells of that row. The HSN handler resets the three
 * GST boxes, then takes rates from the band that contains the entered rate. Each combo's change
 * handler refills the next combo, ending with Get_InvNo. Most methods catch their own errors: some
 * log and show a message, the HSN handler only logs, and the combo fillers discard them.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using LorraTor;
using ABM6_Reports;
using ABM6_Invoice;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew1 : Form
    {
        #region " Fill Total Function "

        /// <summary>
        /// Needs at least 33 rows at the end of the grid, laid out from the bottom up: Count-1 bill
        /// amount, Count-2 round off, Count-3 TotalAmt06, charges 11-15 at Count-8..Count-4,
        /// TotalAmt05 at Count-9, taxes 6-10 at Count-14..Count-10, TotalAmt04 at Count-15, charges
        /// 6-10 at Count-20..Count-16, TotalAmt03 at Count-21, taxes 1-5 at Count-26..Count-22,
        /// TotalAmt02 at Count-27, charges 1-5 at Count-32..Count-28 and TotalAmt01 at Count-33.
        /// Column 3 takes descriptions and column 55 takes amounts.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                #region " Calculation For Header Value(MRP & NRV)"

                // Only the exact text "F" clears the round-off checkbox in column 0 of the
                // round-off row; any other value, null included, ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                // Every value passes through ToString(), so a null description or amount throws
                // here or on a later line and skips all remaining rows. Rows written before the
                // failure keep their new values.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so a malformed detail string for
                // one row shows a message but does not stop the remaining rows from being filled.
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

                // Each TotalAmtNN subtotal sits on the row just above its block of five charges or
                // taxes, and only its amount column is set.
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
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);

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

                // The last two rows take the round-off and final bill amount, matching the
                // checkbox set at the start for the round-off row.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                #endregion
            }
            catch (Exception Ex)
            {
                // Builds a message from the form name, method name, exception message and source.
                // It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Splits strPerc into five comma-separated fields (charge, rate, method, account, symbol)
        /// and writes them into row intRow. For example, "A,5,P,101,%" puts "A" in column 31, "5"
        /// in column 5, "P%" in column 34 and "101" in column 2. With "#" as the last field, column
        /// 34 gets only "P".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string StrPerc = "";
                StrPerc = strPerc;
                // Takes the text before the first comma. The Substring below then keeps everything
                // after that comma, because Length - field length - 1 is the remainder's length:
                // "A,5,P,101,%" becomes "5,P,101,%".
                string strCharges = StrPerc.Substring(0, StrPerc.IndexOf(','));
                StrPerc = StrPerc.Substring(StrPerc.IndexOf(',') + 1, StrPerc.Length - strCharges.Length - 1);

                // If a comma is missing, IndexOf returns -1 and Substring(0, -1) throws. A null
                // strPerc also throws. In either case the catch reports the error, and no cell of
                // the row has been written yet.
                string strPerChargeRate = StrPerc.Substring(0, StrPerc.IndexOf(','));
                StrPerc = StrPerc.Substring(StrPerc.IndexOf(',') + 1, StrPerc.Length - strPerChargeRate.Length - 1);
                double PerChargeRate = Convert.ToDouble(strPerChargeRate);

                string strPerChargeMeth = StrPerc.Substring(0, StrPerc.IndexOf(','));
                StrPerc = StrPerc.Substring(StrPerc.IndexOf(',') + 1, StrPerc.Length - strPerChargeMeth.Length - 1);

                string strSymbol;

                string strperChargeAcc = StrPerc.Substring(0, StrPerc.IndexOf(','));
                StrPerc = StrPerc.Substring(StrPerc.IndexOf(',') + 1, StrPerc.Length - strperChargeAcc.Length - 1);

                // After four fields are removed, the symbol is whatever remains, including any
                // further commas.
                strSymbol = StrPerc;

                // All cells are written only after the whole string has parsed, so a parse failure
                // never leaves a row half filled.
                dataGridView1[31, intRow].Value = strCharges;
                dataGridView1[5, intRow].Value = PerChargeRate.ToString();
                dataGridView1[34, intRow].Value = strPerChargeMeth;
                dataGridView1[2, intRow].Value = strperChargeAcc;
                // "#" means no suffix. Any other symbol is appended to the method text in column
                // 34.
                if (strSymbol == "#")
                {
                    dataGridView1[34, intRow].Value = strPerChargeMeth;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPerChargeMeth + strSymbol;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " HSN TextBox "

        /// <summary>
        /// Places the HSN lookup list 250 by 150 pixels from the gbWork group box's location, with
        /// a fixed 420 by 350 size, and gives it the company object Program.MyCmp2.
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
        /// Runs when an HSN code is picked. All three GST boxes are first set to "0", so any code
        /// without a usable band leaves them at zero.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";

                // A SelId of zero or less means nothing is selected, and the zeros stay.
                if (alstHSNCode.SelId > 0)
                {
                    bool isIGST = true;
                    // An empty party state code, or one equal to the company's own state code,
                    // counts as intra-state and takes CGST plus SGST. Any other state code takes
                    // IGST only. Only one pair of boxes is filled, and the others stay "0".
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        isIGST = false;
                    }

                    DataTable dt = new DataTable();
                    // Loads the rate bands for the selected HSN id. Each row holds a start rate,
                    // an end rate and the three GST percentages.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);

                    for (int x = 0; x < dt.Rows.Count; x++)
                    {
                        double startRate = 0;
                        double endRate = 0;
                        double Arate = 0;
                        // The item rate is re-read on every pass through the loop. An empty rate
                        // box counts as 0, and non-numeric text throws into the catch.
                        if (txtRate.Text != "")
                        {
                            Arate = Convert.ToDouble(txtRate.Text.ToString());
                        }

                        // double.Parse throws on a null or empty band value; the catch below then
                        // logs it and keeps whatever rates were set so far.
                        startRate = double.Parse(dt.Rows[x]["HT_StartRate"].ToString());
                        endRate = double.Parse(dt.Rows[x]["HT_EndRate"].ToString());

                        // Bounds are inclusive. The first band containing the rate wins and stops
                        // the loop: with bands 0-1000 and 1000.01-0, a rate of 500 takes the first
                        // band.
                        if (startRate <= Arate && endRate >= Arate)
                        {
                            if (isIGST == false)
                            {
                                txtcgstper.Text = dt.Rows[x]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[x]["HT_SGST"].ToString();
                            }
                            if (isIGST == true)
                            {
                                txtIgstPer.Text = dt.Rows[x]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        else if (endRate == 0)
                        {
                            // A band with end rate 0 acts as an open-ended fallback. Its rates are
                            // applied but the loop continues, so a later containing band or later
                            // zero-end band overrides it. A rate of 1500 in the example above
                            // takes the second band.
                            if (isIGST == false)
                            {
                                txtcgstper.Text = dt.Rows[x]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[x]["HT_SGST"].ToString();
                            }
                            if (isIGST == true)
                            {
                                txtIgstPer.Text = dt.Rows[x]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Unlike the charge methods, this only logs the error and shows no message. The
                // GST boxes keep whatever values they held when the exception occurred.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region " Combo Boxes "

        /// <summary>
        /// Changing the tax type refills the invoice types for the newly selected tax type.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// Changing the invoice type refills the sales accounts for the current tax type and
        /// invoice type pair.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Changing the sales account fetches the invoice number, the last step of the combo chain.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }
        /// <summary>
        /// Loads tax types using the argument 10 and preselects the entry whose Z_Id is 10.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objTax = new ABM6_Account.Defination.TaxType(Program.MyCmp2);

                DataTable dt = new DataTable();
                objTax.ReadAllTaxType_DataTable(ref dt, 10);

                // An empty result leaves the combo's previous list and selection unchanged.
                if (dt.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";

                    // DisplayMember and ValueMember are set before DataSource, so the binding uses
                    // these columns as soon as the table is attached.
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception Ex)
            {

            }
        }

        /// <summary>
        /// Reads the selected tax type's id as an int and loads the invoice types for it, then
        /// preselects Z_ID 2. If nothing is selected, the null SelectedValue throws and the error
        /// is discarded, leaving the combo as it was.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                int a = int.Parse(cmbtaxtype.SelectedValue.ToString());

                ABM6_Account.Defination.InvoiceType objInvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvoiceType.Read_InvoiceType_DataTable(a, ref dt);

                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";

                    cmbInvType.DataSource = dt;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception Ex)
            {

            }

        }

        /// <summary>
        /// Reads both the tax type and invoice type selections as ints and loads matching sales
        /// accounts using the sales group, the GST sales return account, "G" and an empty string.
        /// Either missing selection throws, and the error is discarded.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int intInvTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int intInvType = int.Parse(cmbInvType.SelectedValue.ToString());
                System.Data.DataTable dt = new System.Data.DataTable();

                int a = 0;

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), intInvTypeId, intInvType,
                                            Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "", ref dt);


                // Rebinds only when rows come back. An empty result keeps any earlier account
                // list.
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // Always selects the first entry. If the combo has no items, this throws and the
                // error is discarded, so Get_InvNo is not reached through a selection change.
                cmbSales.SelectedIndex = a;

            }
            catch (Exception Ex)
            {

            }

        }
        #endregion

    }
}
