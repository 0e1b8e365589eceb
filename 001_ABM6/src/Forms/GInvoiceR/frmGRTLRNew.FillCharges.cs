/*
 * Copies a loaded invoice object's charges, taxes, subtotals, round-off and bill amount into the
 * last 33 rows of dataGridView1, and unpacks a comma-packed string for each charge and tax row
 * into further grid columns. The rest of the partial class drives the form's inputs. Selection
 * handlers chain from tax type to invoice type, then to the sales account list, then to Get_InvNo.
 * Lookups pick GST percentages from HSN rate bands, fill agent commission, resolve barcodes and
 * pick colours. Key handlers limit what can be typed and which grid cells can be edited. Errors
 * are mostly written to the shared LogMessage, shown in a message box and logged, though the combo
 * fillers and the HSN lookup discard them silently.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Complaint;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;
using ABM6_Quote;
using ObbeNix;
using ABM6_Item;
using Weldano;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRNew : Form
    {
        #region metod


        #region CalculateChagesPerc
        /// <summary>
        /// Rows are addressed by offset from the end of dataGridView1 (Rows.Count - 33 up to
        /// Rows.Count - 1), so the grid must already hold at least 33 rows. The layout runs:
        /// subtotal 1, charges 1–5, subtotal 2, taxes 1–5, subtotal 3, charges 6–10, subtotal 4,
        /// taxes 6–10, subtotal 5, charges 11–15, subtotal 6, round-off, bill amount. Column 3
        /// takes descriptions and column 55 takes amounts. Steps run in order, so an exception part
        /// way through (a null property or too few rows) leaves the earlier rows filled and the
        /// rest untouched.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {

                // Only the exact string "F" clears the check in column 0 of the round-off row; any
                // other value, null included, sets it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F") dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value = false;
                else dataGridView1[0, (dataGridView1.Rows.Count - 2)].Value = true;

                // Subtotal rows get only an amount in column 55, with no description and no
                // unpacked percentage string.
                this.dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The packed string is unpacked before column 55 is written, so the amount set on
                // the next line is the row's final column 55 value, whatever ReversSetChargesPerc
                // placed in the other columns.
                ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjInvoice.Charges01Perc__IM_Charges01Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // The second subtotal sits between the first charge block and the first tax block,
                // at Rows.Count - 27.
                this.dataGridView1[55, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();



                this.dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                /////////////////// Charge
                this.dataGridView1[55, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                this.dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                this.dataGridView1[55, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                /////////////////// Tax

                this.dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                this.dataGridView1[55, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                ///////////////// Charge
                this.dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjInvoice.Charges11Perc__IM_Charges11Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[55, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The last subtotal is followed only by the round-off row at Rows.Count - 2 and
                // the bill amount in the final row, which dataGridView1_CurrentCellChanged later
                // reads back into txtTotal.
                this.dataGridView1[55, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                ////////////roundOff
                this.dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                ////////////

                this.dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // A failure is reported three ways with the same text: it is stored in the shared
                // LogMessage, shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits strPerc into five comma-separated fields and writes them to columns 31, 5, 34 and
        /// 2 of row intRow. Column 34 combines the third and fifth fields. Worked example:
        /// "P,10.50,18,N,#" puts "P" in column 31, "10.5" in column 5 (the value is re-formatted as
        /// a double), "N" in column 2 and "18" in column 34. With "+" as the last field instead of
        /// "#", column 34 gets "18+".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";
                // A null strPerc fails on the first IndexOf and ends up in the catch below,
                // leaving the row's columns unchanged.
                str = strPerc;
                //CALCULATE
                string strPercCal = str.Substring(0, str.IndexOf(','));
                // The length argument equals the characters after the first comma, so str becomes
                // the remaining tail. With fewer than four commas a later IndexOf returns -1, and
                // Substring(0, -1) throws into the catch.
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strPercCal.Length - 1);
                string priceperunit = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - priceperunit.Length - 1);
                // A second field that is not numeric throws a FormatException here, before any
                // cell of the row has been written.
                double flotPriceperunit = Convert.ToDouble(priceperunit);
                //PERC
                string strChargePerc = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strChargePerc.Length - 1);
                //ADD/LESS
                string strPercAddLess;
                // The fourth field is the last one cut at a comma; everything after the fourth
                // comma, extra commas included, becomes the fifth field.
                string strtexonstoppage = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strtexonstoppage.Length - 1);
                strPercAddLess = str;

                this.dataGridView1[31, intRow].Value = strPercCal;
                this.dataGridView1[5, intRow].Value = flotPriceperunit.ToString();
                // This value is overwritten by the branch below in both cases; only the branch
                // result stays in column 34.
                this.dataGridView1[34, intRow].Value = strChargePerc;
                this.dataGridView1[2, intRow].Value = strtexonstoppage;
                // "#" marks an empty suffix, so the third field is used alone; any other fifth
                // field is appended directly with no separator.
                if (strPercAddLess == "#")
                    this.dataGridView1[34, intRow].Value = strChargePerc;
                else
                    this.dataGridView1[34, intRow].Value = strChargePerc + strPercAddLess;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region refrence List Region
        private void alstHSNCode_ShowList()
        {
            // The popup is placed at a fixed offset from gbWork's location, so it moves with that
            // group box, and it reads from company Program.MyCmp2.
            alstHSNCode.X_Axis = this.gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = this.gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;

            alstHSNCode.objCmp = Program.MyCmp2;
        }
        #endregion

        #region Combobox Event
        private void cmbratelist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item selection is re-run only when an item is already chosen (SelId above zero);
            // with nothing selected, changing this combo does nothing.
            if (this.alstItem.SelId > 0) this.alstItem_SelIndexChanged();
        }
        private void cmbtaxtype_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Refills the invoice-type list for the newly chosen tax type; rebinding it can raise
            // that combo's own change handler, which carries the cascade on to the sales list.
            this.Fill_CmbInvType1();
        }
        private void cmbInvType_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // The sales account list depends on both tax type and invoice type, so it is reloaded
            // whenever the invoice type changes.
            this.fill_comboSales1();
        }
        private void cmbSales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Each change of sales account asks Get_InvNo for a number again.
            this.Get_InvNo();
        }
        #endregion

        //Fill combo

        #region Fill Combobox method

        public void Fill_CmbTaxType1()
        {
            try
            {
                // Tax types are read into a DataTable using the argument 10; the combo is bound
                // only when at least one row comes back, otherwise its earlier contents stay.
                ABM6_Account.Defination.TaxType objTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                System.Data.DataTable dtbl = new System.Data.DataTable();
                objTaxType.ReadAllTaxType_DataTable(ref dtbl, 10);
                if (dtbl.Rows.Count > 0)
                {
                    // Display and value members are set before DataSource so that the first
                    // binding already uses these columns; SelectedValue can only match an item
                    // once the data is bound, hence the order.
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtbl;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception)
            {
            }
        }

        public void Fill_CmbInvType1()
        {
            try
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();

                // A combo with no selection has a null SelectedValue, so this throws and the empty
                // catch leaves cmbInvType unchanged.
                int taxtype = Int32.Parse(cmbtaxtype.SelectedValue.ToString());

                ABM6_Account.Defination.InvoiceType objInvType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvType.Read_InvoiceType_DataTable(taxtype, ref dtbl);
                if (dtbl.Rows.Count > 0)
                {
                    this.cmbInvType.DisplayMember = "Z_InvType";
                    this.cmbInvType.ValueMember = "Z_ID";
                    this.cmbInvType.DataSource = dtbl;
                    // Value 2 is preselected after binding; if the table has no row with Z_ID 2,
                    // no row is chosen through this line.
                    this.cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {
            }
        }

        public void fill_comboSales1()
        {
            try
            {

                // Both earlier combos must have selections; if either is null, the method exits
                // through the empty catch before reading accounts.
                int taxtype = int.Parse(this.cmbtaxtype.SelectedValue.ToString());
                int invtype = int.Parse(this.cmbInvType.SelectedValue.ToString());

                DataTable dtbl = new DataTable();

                int index = 0;

                // Accounts are filtered by the sales group, the two selected ids, the return
                // account from Program.oGlobal and the fixed arguments "G" and "".
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), (long)taxtype, (long)invtype, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "", ref dtbl);

                if (dtbl.Rows.Count > 0)
                {
                    this.cmbSales.DisplayMember = "AM_AccName";
                    this.cmbSales.ValueMember = "AM_AccId";
                    this.cmbSales.DataSource = dtbl;
                }
                // SelectedIndex is set even when no rows came back. The combo then keeps its
                // previous DataSource and selects that list's first entry; if it holds no items,
                // the call throws and the exception is discarded.
                this.cmbSales.SelectedIndex = index;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region GridEvents
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // All four percentage boxes are reset first, so the tax regime not chosen below
                // stays at "0", and so does everything when no HSN code is selected.
                this.txtcgstper.Text = "0"; this.txtsgstper.Text = "0"; this.txtIgstPer.Text = "0"; this.txtCessPer.Text = "0";
                if (this.alstHSNCode.SelId > 0)
                {
                    Boolean isInterState = true;
                    // Supply counts as within the state when the party's state code is empty or
                    // equals Program.oGlobal.StateCode. It then gets CGST, SGST and cess; any
                    // other code gets IGST and cess.
                    if (this.txtGStateCode.Text == "" || this.txtGStateCode.Text == Program.oGlobal.StateCode) isInterState = false;
                    DataTable dtbl = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtbl, this.alstHSNCode.SelId);
                    for (int i = 0; i < dtbl.Rows.Count; i++)
                    {
                        double ultra = 0;
                        double lowstart = 0;
                        double highstart = 0;
                        // An empty rate counts as 0, so only a band starting at 0 can match by
                        // range.
                        if (this.txtRate.Text != "") ultra = Convert.ToDouble(this.txtRate.Text.ToString());
                        lowstart = double.Parse(dtbl.Rows[i]["HT_StartRate"].ToString());
                        highstart = double.Parse(dtbl.Rows[i]["HT_EndRate"].ToString());
                        // A band containing the rate wins and stops the search. Example: rows
                        // (0–1000) and (1000–0) with rate 800 stop at the first row.
                        if (lowstart <= ultra && highstart >= ultra)
                        {
                            if (!isInterState)
                            {
                                this.txtcgstper.Text = dtbl.Rows[i]["HT_CGST"].ToString();
                                this.txtsgstper.Text = dtbl.Rows[i]["HT_SGST"].ToString();
                                this.txtCessPer.Text = dtbl.Rows[i]["HT_Cess"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtbl.Rows[i]["HT_IGST"].ToString();
                                this.txtCessPer.Text = dtbl.Rows[i]["HT_Cess"].ToString();
                            }
                            break;
                        }
                        else if (highstart == 0)
                        {
                            if (!isInterState)
                            {
                                this.txtcgstper.Text = dtbl.Rows[i]["HT_CGST"].ToString();
                                this.txtsgstper.Text = dtbl.Rows[i]["HT_SGST"].ToString();
                                this.txtCessPer.Text = dtbl.Rows[i]["HT_Cess"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtbl.Rows[i]["HT_IGST"].ToString();
                                this.txtCessPer.Text = dtbl.Rows[i]["HT_Cess"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long id = alstAgent.SelId;
                if (id > 0)
                {
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    // The empty Account created above is replaced by the one read for the selected
                    // id.
                    objAcc = Program.ObjAccountDL.ReadAccountNew(id);
                    // The commission is copied only when present; otherwise txtAgentComPer keeps
                    // its earlier text.
                    if (objAcc.AccDetails.Comm__AD_Comm != null)
                    {
                        this.txtAgentComPer.Text = objAcc.AccDetails.Comm__AD_Comm.ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_ShowList()
        {
            // Both account popups open at the same horizontal offset from gbWork, 30 pixels apart
            // vertically, and share the section name "UserAccountList12".
            this.alstAgent.X_Axis = this.gbWork.Location.X + 580;
            this.alstAgent.Y_Axis = this.gbWork.Location.Y + 130;
            this.alstAgent.W_Width = 420;
            this.alstAgent.H_Height = 350;

            this.alstAgent.objCmp = Program.MyCmp2;
            // GrpNo limits this list to the agent group configured in Program.oGlobal; the next
            // popup uses the Haste group instead.
            this.alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            this.alstAgent.strSectionName = "UserAccountList12";
        }
        private void alstHaste_ShowList()
        {
            this.alstHaste.X_Axis = this.gbWork.Location.X + 580;
            this.alstHaste.Y_Axis = this.gbWork.Location.Y + 160;
            this.alstHaste.W_Width = 420;
            this.alstHaste.H_Height = 350;


            this.alstHaste.objCmp = Program.MyCmp2;
            this.alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
            this.alstHaste.strSectionName = "UserAccountList12";
        }
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            System.Data.DataTable dtbl = new DataTable();

            // An empty barcode skips the lookup, so leaving the box blank keeps the current item.
            if (this.txtBarCode.Text == "") return;
            Program.ObjItemDL.Read_ItemFromBarcode(txtBarCode.Text.ToString(), ref dtbl);

            // Only the first matching row is used. With no match the item list and focus are left
            // unchanged; with a match focus moves straight to the pieces box.
            if (dtbl.Rows.Count > 0)
            {
                this.alstItem.SelId = Int32.Parse(dtbl.Rows[0]["IM_ItemId"].ToString());
                this.alstItem.SelText = dtbl.Rows[0]["IM_ItemName"].ToString();

                this.txtPcs.Focus();
            }
        }
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem objSelected;
                ABM_6.MDI.frmList objList = new ABM_6.MDI.frmList();
                objList.strKeyCode = "Color";
                objList.Text = "Color";
                objList.intKeyNo = 33;
                // Key values 65–90 are the letters A–Z; the check below assigns InputText again,
                // so a letter becomes the list's starting text and any other key clears it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    objList.InputText = e.KeyCode.ToString();
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                    objList.InputText = Convert.ToString(e.KeyCode);
                else
                    objList.InputText = "";
                List<ABM6_Item.Keyword> LS = new List<ABM6_Item.Keyword>();

                // Keyword list 33 supplies the entries; each becomes an item with its key value as
                // text and its group number as the second argument.
                LS = Program.ObjKeywordDL.FillList(objList.intKeyNo);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();
                for (int i = 0; i < LS.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(LS[i].KeyValue__Z_KeyValue, LS[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = items;

                objList.X_Axis = this.gbWork.Location.X + 115;
                objList.Y_Axis = this.txtColor.Location.Y - 5;
                objList.W_Width = 320;
                objList.H_Height = 350;
                // Enter is passed to the popup separately from the typed text, so Enter opens the
                // list with nothing typed.
                if (e.KeyCode == Keys.Return)
                    objList.EnterKeyPressed = true;
                else
                    objList.EnterKeyPressed = false;
                // Any key that reaches this handler opens the modal list. If the list returns no
                // selected item, reading its Text throws and the error is logged.
                objList.ShowDialog();
                objSelected = objList.SelItem;
                this.txtColor.Text = objSelected.Text;
                // A Tab is sent so focus moves past the colour box once a value is chosen.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRateNetAmt_TextChanged(object sender, EventArgs e)
        {
            // GST_Fuction works out the rate from the net amount, the HSN percentages are then
            // picked for that rate, and GST_Fuction runs again with them.
            this.GST_Fuction();
            // The same text change triggers three passes in a row, so every keystroke in this box
            // repeats the HSN band search.
            this.alstHSNCode_SelIndexChanged();
            this.GST_Fuction();
        }
        #endregion
        #region Keypress Region
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void cmbGroup_Leave(object sender, EventArgs e)
        {
        }
        private void txtBarCode_Layout(object sender, LayoutEventArgs e)
        {

        }
        private void alstcustomerNew_Leave(object sender, EventArgs e)
        {
            // Leaving the customer list always moves focus to the barcode box.
            txtBarCode.Focus();
        }

        #endregion

        #endregion

        //Chagess
        #region Chages
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            // Recalculation runs only while blnGridChanged is set; this handler never clears the
            // flag itself.
            if (this.blnGridChanged == false) return;
            // The whole grid is recomputed by reference before the totals are read, so the text
            // boxes always reflect the recalculated last row.
            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
            int row = this.dataGridView1.Rows.Count;
            // The final row holds the bill amount in column 55, which goes to txtTotal, and column
            // 28 of the same row goes to txtP; a null cell value throws here.
            this.txtP.Text = dataGridView1[28, row - 1].Value.ToString();
            this.txtTotal.Text = dataGridView1[55, row - 1].Value.ToString();
        }

        private void frmGRTLRNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The shared HideAllForm flag is set to "F" on every closing event, whatever the close
            // reason.
            Program.oGlobal.HideAllForm = "F";
        }

        #region KeyPress

        private void txtMrp_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The box is passed by reference, so KeyPressValidation can act on it directly.
            KeyPressValidation(ref this.txtMrp, e);
        }
        #endregion


        #region grid events

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Codes 48–57 are digits, 8 is Backspace, 46 is '.' and 45 is '-'. Once the text has a
            // '.', a further '.' is refused and '-' is allowed only if none is present yet. Only
            // whether each sign appears in the text is checked, not its position.
            if (this.txtPcs.Text.Contains('.'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && (e.KeyChar != 45 || this.txtPcs.Text.Contains('-')))) e.Handled = true;
                else e.Handled = false;
            }
            else if (this.txtPcs.Text.Contains('-'))
            {
                // With a '-' but no '.', digits, Backspace and '.' pass and a second '-' is
                // refused.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46)) e.Handled = true;
                else e.Handled = false;
            }
            else
            {
                // With neither sign present, digits, Backspace, '.' and '-' are all accepted.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46) && (e.KeyChar != 45)) e.Handled = true;
                else e.Handled = false;
            }
        }
        #endregion
        #region delete grid events
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = DataGridView2.CurrentCell;
                int rowCount = DataGridView2.Rows.Count;
                int colIndex = currentCell.ColumnIndex;
                int rowIndex = currentCell.RowIndex;
                // The first three rows and the last row are read-only. In a 10-row grid that means
                // rows 0, 1, 2 and 9, while rows 3 to 8 depend on the column check below.
                if (rowIndex == 0 || rowIndex == 1 || rowIndex == 2 || rowIndex == rowCount - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                // Columns 0–10 and the last column stay read-only. With 20 columns, a cell at row
                // 3, column 11 reaches the line below and the grid becomes editable.
                if (colIndex <= 10 || colIndex == DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                // ReadOnly is set on the whole grid, not on the cell, so every cell entry resets
                // it for the grid as a whole.
                DataGridView2.ReadOnly = false;
            }
            catch (Exception ex)
            {
                // A null CurrentCell, for example while the grid is being cleared, throws above
                // and is reported through the shared log path.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #endregion

    }



}
