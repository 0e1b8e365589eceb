/*
 * Loads a saved invoice's charge, tax and total values into a fixed block of summary rows at the
 * bottom of the item grid, and handles the form's lookup lists, chained combo boxes and GST rate
 * entry. FillSetChargesAndTotal walks the last 33 grid rows and passes each charge or tax row's
 * packed comma string to ReversSetChargesPerc, which splits it across grid columns. The tax type,
 * invoice type and account combos feed one another in that order: each fill reads the selection of
 * the one before it. HSN selection picks CGST/SGST or IGST slab rates from the entered rate and
 * the party's state code. The rate, pieces and mode controls all route to one of four GST
 * calculation methods. Most methods catch their own errors, and two of them discard errors without
 * logging.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRTLRNew : Form
    {
        #region [ Set Charges In Grid With Percentage ]
        /// <summary>
        /// Fills the summary block, whose rows are addressed from the end of the grid. Counting
        /// back from the last row: Count-33 holds TotalAmt01, then five rows each for charges 1-5,
        /// taxes 1-5, charges 6-10, taxes 6-10 and charges 11-15. Each group of five is followed by
        /// a subtotal row (TotalAmt02 to TotalAmt06). Count-2 holds the round-off and Count-1 the
        /// bill amount. The grid must already have at least 33 rows. Otherwise the first index
        /// throws, is caught, and nothing is written.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Only the exact flag "F" clears the checkbox on the round-off row; any other
                // value, including an empty string, checks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                // Column 55 carries the amount on every summary row, and column 3 carries the
                // description on charge and tax rows.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so a badly packed string leaves its
                // row's split columns unset but does not stop the remaining rows from being
                // filled.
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
                // Subtotal rows get only an amount. Their description and split columns are left
                // as they were.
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
                // These last two rows always sit at Count-2 and Count-1, matching the checkbox row
                // set at the top of this method.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Any exception here stops the fill partway, so rows below the failing one keep
                // their previous values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits a packed string of at least four comma-separated fields into title, numeric
        /// value, amount text, account id, and a remainder that is everything after the fourth
        /// comma. Each step cuts the field before the first comma and keeps the rest. Example:
        /// "Freight,2.50,A,101,#" gives title "Freight", value "2.5", amount "A", account "101" and
        /// remainder "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strCaption;
                strCaption = strPerc;

                string strTitle = strCaption.Substring(0, strCaption.IndexOf(','));
                // The length argument equals the remaining length after the field and its comma.
                // With 20 characters and the 7-character title, Substring(8, 12) leaves
                // "2.50,A,101,#".
                strCaption = strCaption.Substring(strCaption.IndexOf(',') + 1, strCaption.Length - strTitle.Length - 1);

                // With fewer than four commas, IndexOf returns -1 and Substring(0, -1) throws
                // ArgumentOutOfRangeException. The error is caught before any column is written.
                string strValue = strCaption.Substring(0, strCaption.IndexOf(','));
                strCaption = strCaption.Substring(strCaption.IndexOf(',') + 1, strCaption.Length - strValue.Length - 1);
                String per;
                // Round-tripping through double normalises the number, so "2.50" becomes "2.5"; a
                // non-numeric value throws FormatException here.
                per = Convert.ToString(Convert.ToDouble(strValue));
                string strAMT = strCaption.Substring(0, strCaption.IndexOf(','));
                strCaption = strCaption.Substring(strCaption.IndexOf(',') + 1, strCaption.Length - strAMT.Length - 1);
                string strAccountId = strCaption.Substring(0, strCaption.IndexOf(','));
                strCaption = strCaption.Substring(strCaption.IndexOf(',') + 1, strCaption.Length - strAccountId.Length - 1);
                String strnew;
                strnew = strCaption;

                // All parsing happens before the first write, so a failure leaves the row's
                // columns 31, 5, 34 and 2 untouched.
                dataGridView1[31, intRow].Value = strTitle;
                dataGridView1[5, intRow].Value = per.ToString();
                dataGridView1[34, intRow].Value = strAMT;
                dataGridView1[2, intRow].Value = strAccountId;
                // The remainder "#" means nothing is appended. Any other remainder is joined to
                // the amount text, so "A" with "X" becomes "AX".
                if (strnew == "#")
                {
                    dataGridView1[34, intRow].Value = strAMT;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strAMT + strnew;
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
        /// Positions the HSN lookup popup at a fixed offset from gbWork and points it at the
        /// working company.
        /// </summary>
        private void alstHSNCode_ShowList()
        {
            alstHSNCode.X_Axis = gbWork.Location.X +250;
            alstHSNCode.Y_Axis = gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }

        /// <summary>
        /// A new rate list only matters once an item is chosen, so the item selection handler
        /// reruns for a positive SelId and otherwise nothing happens.
        /// </summary>
        private void cmbratelist_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (alstItem.SelId > 0)
            {
                alstItem_SelIndexChanged();
            }

        }
        /// <summary>
        /// These three handlers form a chain: tax type refills invoice types, invoice type refills
        /// the account list, and account fetches the next invoice number.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }
        private void cmbInvType_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            fill_comboSales1();
        }
        private void cmbSales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        /// <summary>
        /// Reads tax types with the argument 10 and preselects the entry whose Z_Id is 10. An empty
        /// result leaves the combo's previous list in place. Errors are logged but not shown.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType Obj = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtb = new DataTable();

                Obj.ReadAllTaxType_DataTable(ref dtb, 10);
                if (dtb.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtb;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dtb = new DataTable();
                // If the tax type combo has no selection, SelectedValue is null and ToString
                // throws. That is caught below, and the invoice type list is not refilled.
                Int32 intTypeId = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType Obj = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                Obj.Read_InvoiceType_DataTable((long)intTypeId, ref dtb);

                if (dtb.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtb;
                    // Preselects invoice type id 2; if no row has that id, the combo keeps
                    // whatever selection binding gave it.
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception Ex)
            {

            }

        }

        public void fill_comboSales1()
        {
            try
            {
                // Both the tax type and invoice type combos need a selection, so this only
                // succeeds after Fill_CmbTaxType1 and Fill_CmbInvType1 have bound them.
                Int32 intTaxTypeId = Int32.Parse(cmbtaxtype.SelectedValue.ToString());
                Int32 intInvTypeId = Int32.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt = new DataTable();
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), intTaxTypeId, intInvTypeId, Program.oGlobal.GSTPurchaseReturnAcc.ToString(), "G", "", ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;
                }
                // This runs even when the query returned no rows, so the configured purchase
                // return account is requested against whatever list the combo already holds.
                cmbSales.SelectedValue = Program.oGlobal.GSTPurchaseReturnAcc;
            }
            catch (Exception Ex)
            {

            }
        }

        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // All three rates and cess are reset first, so when no slab matches the item
                // they stay at 0.
                txtcgstper.Text = "0";
                txtCessPer.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    bool isIntState = true;
                    // An empty party state code counts as the company's own state, so a party with
                    // no code gets CGST/SGST rather than IGST.
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        isIntState = false;
                    }

                    DataTable dt = new DataTable();
                    // Each row is a rate slab for the chosen HSN code, with start and end bounds
                    // on the unit rate.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, alstHSNCode.SelId);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double StartRate = 0;
                        double EndRate = 0;
                        double intUnitRate = 0;
                        // An empty rate counts as 0. A non-numeric rate throws inside the loop and
                        // is reported, leaving the rates at the reset value of 0.
                        if (txtRate.Text != "")
                        {
                            intUnitRate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        StartRate = double.Parse(dt.Rows[i]["HT_StartRate"].ToString());
                        EndRate = double.Parse(dt.Rows[i]["HT_EndRate"].ToString());
                        // The first slab whose bounds contain the rate wins and the loop stops.
                        // Example: rate 1500 with slabs 0-1000 and 1000.01-2000 skips the first
                        // and takes the second.
                        if (StartRate <= intUnitRate && EndRate >= intUnitRate)
                        {
                            // Same-state parties get CGST and SGST, and other states get IGST.
                            // Cess is copied in both cases, and the taxes of the other kind stay
                            // at the reset 0.
                            if (!isIntState)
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
                        else if (EndRate == 0)
                        {
                            if (!isIntState)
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
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // A non-positive SelId means no agent is chosen, and the commission field is left
                // alone.
                long AccId = alstAgent.SelId;
                if (AccId > 0)
                {
                    ABM6_Account.Account ObjAcc = new ABM6_Account.Account();
                    ObjAcc = Program.ObjAccountDL.ReadAccountNew(AccId);

                    // When the account has no commission value, the field keeps whatever was typed
                    // or loaded before.
                    if (ObjAcc.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = ObjAcc.AccDetails.Comm__AD_Comm.ToString();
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
            // The agent list draws on two account groups, passed as one comma-joined string of
            // group numbers.
            alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
            // The agent and haste lists share this section name, unlike the HSN list, which sets
            // none.
            alstAgent.strSectionName = "UserAccountList12";
        }
        private void alstHaste_ShowList()
        {
            alstHaste.X_Axis = gbWork.Location.X + 580;
            alstHaste.Y_Axis = gbWork.Location.Y + 160;
            alstHaste.W_Width = 420;
            alstHaste.H_Height = 350;
            alstHaste.objCmp = Program.MyCmp2;
            alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
            alstHaste.strSectionName = "UserAccountList12";
        }

        /// <summary>
        /// An empty barcode moves focus to the group combo. A barcode found in the item master
        /// selects the first matching item and jumps to pieces. An unknown barcode changes nothing
        /// and leaves focus to move normally.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();

            if (txtBarCode.Text == "")
            {
                cmbGroup.Focus();
            }
            else
            {
                Program.ObjItemDL.Read_ItemFromBarcode(txtBarCode.Text.ToString(), ref dt);
                if (dt.Rows.Count > 0)
                {
                    // Only the list's id and text are set here. Any item details that depend on a
                    // selection handler are filled elsewhere, if at all.
                    alstItem.SelId = int.Parse(dt.Rows[0]["IM_ItemId"].ToString());
                    alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                    txtPcs.Focus();
                }
            }
        }
        /// <summary>
        /// Any key in the colour box, not just letters, opens a pick list built from keyword group
        /// 33 and copies the chosen entry's text back.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelColor;
                MDI.frmList frmLst = new MDI.frmList();
                frmLst.strKeyCode = "Color";
                frmLst.Text = "Color";
                frmLst.intKeyNo = 33;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }
                // Letter keys A-Z (codes 65-90) seed the list's filter with that letter, so
                // pressing C opens it filtered by "C". Every other key opens it with an empty
                // filter.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmLst.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmLst.InputText = "";
                }
                List<ABM6_Item.Keyword> lstKey = new List<ABM6_Item.Keyword>();
                lstKey = Program.ObjKeywordDL.FillList(frmLst.intKeyNo);
                List<AmisysItem> UserLst = new List<AmisysItem>(); ;
                for (Int32 i = 0; i < lstKey.Count; i++)
                {
                    UserLst.Add(new AmisysItem(lstKey[i].KeyValue__Z_KeyValue, lstKey[i].GrpNo__Z_GrpNo));
                }
                frmLst.Myitems = UserLst;

                frmLst.X_Axis = gbWork.Location.X + 115;
                frmLst.Y_Axis = txtColor.Location.Y - 5;
                frmLst.W_Width = 320;
                frmLst.H_Height = 350;

                // Enter is flagged to the dialog separately, since Return is not a letter key and
                // would otherwise look like any other key.
                if (e.KeyCode == Keys.Return)
                    frmLst.EnterKeyPressed = true;
                else
                    frmLst.EnterKeyPressed = false;
                frmLst.ShowDialog();
                SelColor = frmLst.SelItem;
                txtColor.Text = SelColor.Text;
                // Tab is sent after the dialog closes to move focus past the colour box once a
                // value is set.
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
            // Both rate boxes share the form's KeyPressValidation, which gets the box by reference
            // together with the key event.
            KeyPressValidation(ref txtWRate, e);
        }
        private void txtGRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtGRate, e);
        }
        /// <summary>
        /// Checks run in order, barcode text first and then item selection, and focus goes to the
        /// first missing input. The success message appears whenever Update_Barcode returns without
        /// throwing, and this handler has no catch.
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
        /// Changing pieces recalculates through the same mode dispatch as a change of rate or net
        /// amount.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            txtRateNetAmt_TextChanged(sender, e);
        }

        /// <summary>
        /// The checked radio button chooses the calculation: rate, GST-inclusive rate, total, or,
        /// when none of those three is checked, net amount.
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
        /// Same dispatch as the text-change handler, but it also sets the caption label to the
        /// checked mode's text, so the label names the value being entered.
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
