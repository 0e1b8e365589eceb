/*
 * Fills the footer rows of a purchase grid from a loaded invoice and drives the form's cascading
 * lookups. FillSetChargesAndTotal writes charges, taxes, subtotals, round-off and bill amount into
 * a fixed block of rows counted back from the grid's last row. ReversSetChargesPerc unpacks each
 * stored comma-separated charge spec into that row's cells. The tax-type, invoice-type and account
 * combos feed one another in that order, and the account selection ends in Get_InvNo. HSN
 * selection picks a rate slab, sets the GST and cess percents, and then runs one GST_Function
 * chosen by the radio buttons; quantity and rate edits run the same dispatch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseBELLEVIONew : Form
    {
        /// <summary>
        /// Addresses rows from the bottom, so the grid must hold at least 33 rows. Count-33 gets
        /// TotalAmt01; Count-32..-28 get charges 1–5; Count-27 gets total 2; Count-26..-22 get
        /// taxes 1–5; Count-21 gets total 3; Count-20..-16 get charges 6–10; Count-15 gets total 4;
        /// Count-14..-10 get taxes 6–10; Count-9 gets total 5; Count-8..-4 get charges 11–15;
        /// Count-3 gets total 6; Count-2 gets round-off; Count-1 gets the bill amount. With 40
        /// rows, charge 1 lands on row 8. Adding a footer row shifts every offset.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Only the exact text "F" writes false into column 0 of the round-off row. Any
                // other value, including null, writes true.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                // Column 55 takes amounts and column 3 takes descriptions throughout. If a
                // description is null, its ToString call throws and the catch below ends the fill,
                // so rows after that point keep their old values.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Fills columns 31, 5, 34 and 2 of the same row from the stored spec. A malformed
                // spec is reported by that method and does not stop this fill.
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

                // Only the charge 11 spec is rewritten before unpacking. Every "=" becomes "%",
                // every "-" becomes "+", and "Charges_11" becomes "TCS". The replacements apply
                // across all five fields of the spec, not just the operand.
                string chergeperc = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                chergeperc = chergeperc.Replace("=", "%");
                chergeperc = chergeperc.Replace("-", "+");
                chergeperc = chergeperc.Replace("Charges_11", "TCS");

                // The TCS combo is set to "Yes" only when the amount is positive. Otherwise it
                // keeps whatever it showed before, since nothing here sets "No".
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0.0)
                {
                    cmbtcs.Text = "Yes";
                }

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, chergeperc);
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

                // The last two rows are written last. An exception anywhere above leaves round-off
                // and bill amount unchanged.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and written to the exception log, and then the
                // method returns. Rows already filled keep their new values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Expects five comma-separated fields: percent text, rate, operand, account code and sign.
        /// Each step takes the text before the first comma and keeps what follows it. Example:
        /// "a,12.50,b,c,+" gives perc "a", rate 12.5, operand "b", account "c" and sign "+". With
        /// fewer than four commas, IndexOf returns -1, Substring throws, and the error is shown.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string StrCharge = "";
                StrCharge = strPerc;

                string perc = StrCharge.Substring(0, StrCharge.IndexOf(','));
                // The length equals what remains after the first comma, because the taken field
                // ends exactly at that comma. Everything after the fourth comma, commas included,
                // becomes the sign.
                StrCharge = StrCharge.Substring(StrCharge.IndexOf(',') + 1, StrCharge.Length - perc.Length - 1);

                string strRate = StrCharge.Substring(0, StrCharge.IndexOf(','));
                StrCharge = StrCharge.Substring(StrCharge.IndexOf(',') + 1, StrCharge.Length - strRate.Length - 1);

                double dblRate = Convert.ToDouble(strRate);


                string operand = StrCharge.Substring(0, StrCharge.IndexOf(','));
                StrCharge = StrCharge.Substring(StrCharge.IndexOf(',') + 1, StrCharge.Length - operand.Length - 1);

                string Sign;
                string strAcCode = StrCharge.Substring(0, StrCharge.IndexOf(','));
                StrCharge = StrCharge.Substring(StrCharge.IndexOf(',') + 1, StrCharge.Length - strAcCode.Length - 1);
                Sign = StrCharge;
                // The rate is written back from the parsed double, so "12.50" shows as "12.5".
                dataGridView1[31, intRow].Value = perc;
                dataGridView1[5, intRow].Value = dblRate.ToString();
                dataGridView1[34, intRow].Value = operand;
                dataGridView1[2, intRow].Value = strAcCode;
                // "#" means no sign, and the operand is shown alone. Any other sign is appended,
                // so operand "b" with sign "+" shows "b+". This overwrites the plain operand
                // written just above.
                if (Sign == "#")
                {
                    dataGridView1[34, intRow].Value = operand;
                }
                else
                {
                    dataGridView1[34, intRow].Value = operand + Sign;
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
        /// Positions the HSN list relative to gbWork and gives it the company object used for its
        /// lookup.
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
        /// Reapplies the current item selection only when an item is chosen (SelId &gt; 0), so an
        /// empty selection is not processed.
        /// </summary>
        private void cmbratelist_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (alstItem.SelId > 0)
            {
                alstItem_SelIndexChanged();
            }
        }

        /// <summary>
        /// Tax type change refills invoice types, which in turn feed the account combo.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// The account selection is the last link of the chain and fetches the invoice number.
        /// </summary>
        private void cmbSales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        #region "fill_CmbTaxType1"
        /// <summary>
        /// Loads tax types using the argument 10 and preselects value 10. DisplayMember and
        /// ValueMember are set before DataSource so the binding uses those columns at once. An
        /// empty table leaves the combo unbound, and any exception is swallowed silently.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType objtaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();
                objtaxType.ReadAllTaxType_DataTable(ref dt, 10);
                if (dt.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region "Fill_CmbInvType"
        /// <summary>
        /// Needs a bound tax type. A null SelectedValue throws at ToString and is swallowed, which
        /// leaves the invoice types unchanged.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                int taxid = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvType.Read_InvoiceType_DataTable(taxid, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                }

                // The company INI key InvType in section PurchaseGInvoiceNew defaults to "1". Only
                // "2" selects the invoice type whose Z_ID is 2; anything else falls back to the
                // first item. An empty combo makes Items[0] throw, and that is swallowed.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "InvType", "1") == "2")
                {
                    cmbInvType.SelectedValue = 2;
                }
                else
                {
                    cmbInvType.Text = cmbInvType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        #region "fill_comboSales"
        /// <summary>
        /// Reads purchase-group accounts filtered by the selected tax type, the selected invoice
        /// type, the GST purchase and purchase-return accounts and the flag "G". Both selected
        /// values must be set, or parsing throws and nothing changes.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                int taxid = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int invtyp = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt = new DataTable();
                int SelectIndex = 0;
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), taxid, invtyp, Program.oGlobal.GSTPurchaseAcc.ToString(), "G", Program.oGlobal.GSTPurchaseReturnAcc.ToString(), ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // Index 0 is forced even when the query returned no rows. If the combo holds no
                // items, this throws and the exception is swallowed.
                cmbSales.SelectedIndex = SelectIndex;
            }
            catch (Exception ex)
            {

            }
        }
        #endregion

        private void alstHSNCode_SelIndexChanged()
        {
            try
            {

                // Reset first, so no selection or a rate matching no slab leaves zero rates. Cess
                // percent is reset as well.
                txtcgstper.Text = "0";
                txtCessPer.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    // The name reads inverted: same is false when the supplier state code is blank
                    // or equals the company's state code, and that case fills CGST and SGST. Any
                    // other state code sets same to true and fills IGST.
                    bool same = true;
                    if ((txtGStateCode.Text == "") || (txtGStateCode.Text == Program.oGlobal.StateCode))
                    {
                        same = false;
                    }
                    DataTable dt = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);
                    // A blank rate counts as 0. The first slab with start <= rate <= end wins and
                    // stops the loop. A slab with end rate 0 is applied without stopping, so a
                    // later matching slab can still override it. Example: slabs 0–1000 and 1001–0
                    // with rate 1500 use the second slab; rate 500 matches the first and breaks.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double startrate = 0;
                        double endrate = 0;
                        double finalrate = 0;
                        if (txtRate.Text != "")
                        {
                            finalrate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        startrate = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        endrate = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());
                        // Tests row 0 for a cess basis but copies the value from row i on every
                        // pass, before the range check. The text therefore ends with the value
                        // from the last row visited.
                        if (dt.Rows[0]["HM_CessCalculateOn"] != null && dt.Rows[0]["HM_CessCalculateOn"].ToString() != "")
                            txtCessType.Text = dt.Rows[i]["HM_CessCalculateOn"].ToString();
                        if (startrate <= finalrate && endrate >= finalrate)
                        {
                            if (same == false)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                                txtCessPer.Text = dt.Rows[i]["HT_Cess"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                                txtCessPer.Text = dt.Rows[i]["HT_Cess"].ToString();
                            }
                            break;
                        }
                        if (endrate == 0)
                        {
                            if (same == false)
                            {
                                txtcgstper.Text = dt.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dt.Rows[i]["HT_SGST"].ToString();
                                txtCessPer.Text = dt.Rows[i]["HT_Cess"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dt.Rows[i]["HT_IGST"].ToString();
                                txtCessPer.Text = dt.Rows[i]["HT_Cess"].ToString();
                            }

                        }
                    }
                }
                // Runs even when no HSN is selected, so the calculation then uses the zero rates
                // set above.
                if (rdRate.Checked)
                {
                    GST_Function1();
                }
                else if (rdGSTRate.Checked)
                {
                    GST_Function2();
                }
                else if (rdTotal.Checked)
                {
                    GST_Function3();
                }
                else
                {
                    GST_Function4();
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
        /// Copies the agent's commission percent only when it is not null. Otherwise the previous
        /// commission text stays.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Int64 agentID = alstAgent.SelId;
                if (agentID > 0)
                {
                    ABM6_Account.Account objAccount = new ABM6_Account.Account();
                    objAccount = Program.ObjAccountDL.ReadAccountNew(agentID);
                    if (objAccount.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = objAccount.AccDetails.Comm__AD_Comm.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            alstAgent.X_Axis = gbWork.Location.X + 580;
            alstAgent.Y_Axis = gbWork.Location.Y + 130;
            alstAgent.W_Width = 420;
            alstAgent.H_Height = 350;
            alstAgent.objCmp = Program.MyCmp2;
            // Two group numbers joined by a comma limit the list to both agent groups.
            alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
            alstAgent.strSectionName = "UserAccountList12";
        }

        private void alstHaste_ShowList()
        {
            alstHaste.X_Axis = gbWork.Location.X + 580;
            alstHaste.Y_Axis = gbWork.Location.Y + 160;
            alstHaste.W_Width = 420;
            alstHaste.H_Height = 350;
            alstHaste.objCmp = Program.MyCmp2;
            // Shares the list settings section with the agent list.
            alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
            alstHaste.strSectionName = "UserAccountList12";
        }

        /// <summary>
        /// A blank barcode moves focus to the group combo. A barcode that is found selects the
        /// first matching item and moves to quantity. An unknown barcode changes nothing.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            DataTable dtItem = new DataTable();
            if (txtBarCode.Text == "")
            {
                cmbGroup.Focus();
            }
            else
            {
                Program.ObjItemDL.Read_ItemFromBarcode(txtBarCode.Text.ToString(), ref dtItem);
                if (dtItem.Rows.Count > 0)
                {
                    alstItem.SelId = int.Parse(dtItem.Rows[0]["IM_ItemId"].ToString());
                    alstItem.SelText = dtItem.Rows[0]["IM_ItemName"].ToString();
                    txtPcs.Focus();
                }
            }
        }

        /// <summary>
        /// Any key down opens the colour picker, which is filled from keyword list 33.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem objItem;
                ABM_6.MDI.frmList objlist = new ABM_6.MDI.frmList();
                objlist.strKeyCode = "Color";
                objlist.Text = "Color";
                objlist.intKeyNo = 33;
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    objlist.InputText = e.KeyCode.ToString();
                }
                // Decides the final search text, since it runs after the check above. A–Z seed the
                // search with the key's name; other keys clear it.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objlist.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objlist.InputText = "";
                }
                List<ABM6_Item.Keyword> lslist = new List<ABM6_Item.Keyword>();
                lslist = Program.ObjKeywordDL.FillList(objlist.intKeyNo);
                List<Weldano.AmisysItem> ObbeNixs = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lslist.Count; i++)
                {
                    ObbeNixs.Add(new Weldano.AmisysItem(lslist[i].KeyValue__Z_KeyValue, lslist[i].GrpNo__Z_GrpNo));
                }
                objlist.Myitems = ObbeNixs;
                objlist.X_Axis = gbWork.Location.X + 115;
                objlist.Y_Axis = txtColor.Location.Y - 5;
                objlist.W_Width = 320;
                objlist.H_Height = 350;
                // Return is passed on so the list can act on Enter as well as on a typed letter.
                if (e.KeyCode == Keys.Return)
                    objlist.EnterKeyPressed = true;
                else
                    objlist.EnterKeyPressed = false;
                objlist.ShowDialog();
                // If the dialog closes with no item, reading Text throws, and the error is shown
                // and logged. Otherwise Tab moves focus past the colour box.
                objItem = objlist.SelItem;
                txtColor.Text = objItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtWRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Passes the box by ref to the shared key filter for numeric rate entry.
            KeyPressValidation(ref txtWRate, e);
        }

        private void txtGRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtGRate, e);
        }

        /// <summary>
        /// Requires both a barcode and a selected item, and focuses whichever is missing before
        /// saving.
        /// </summary>
        private void btnBarCode_Click(object sender, EventArgs e)
        {
            if (txtBarCode1.Text.Length == 0)
            {
                txtBarCode1.Focus();
            }
            else if (alstItem.SelId == 0)
            {
                alstItem.Focus();
            }
            else
            {
                Program.ObjItemDL.Update_Barcode(alstItem.SelId, txtBarCode1.Text.ToString());
                MessageBox.Show("Update Successfully");
            }
        }

        private void txtPurchaseInvNo_Leave(object sender, EventArgs e)
        {
            cmbGroup.Focus();
        }

        /// <summary>
        /// Quantity edits reuse the rate handler, so both recompute through the same path.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            txtRateNetAmt_TextChanged(sender, e);
        }

        /// <summary>
        /// The fourth calculation runs whenever none of the first three radio buttons is checked,
        /// which covers net amount.
        /// </summary>
        private void txtRateNetAmt_TextChanged(object sender, EventArgs e)
        {
            if (rdRate.Checked)
            {
                GST_Function1();
            }
            else if (rdGSTRate.Checked)
            {
                GST_Function2();
            }
            else if (rdTotal.Checked)
            {
                GST_Function3();
            }
            else
            {
                GST_Function4();
            }

        }

        /// <summary>
        /// Sets the label to the caption of whichever radio button is checked, then runs the
        /// matching calculation, as the text handlers do.
        /// </summary>
        private void rdRate_Click(object sender, EventArgs e)
        {
            if (rdRate.Checked)
            {
                lblLabel.Text = rdRate.Text;
                GST_Function1();
            }
            else if (rdGSTRate.Checked)
            {
                lblLabel.Text = rdGSTRate.Text;
                GST_Function2();
            }
            else if (rdTotal.Checked)
            {
                lblLabel.Text = rdTotal.Text;
                GST_Function3();
            }
            else
            {
                lblLabel.Text = rdNetAmt.Text;
                GST_Function4();
            }
        }

    }
}
