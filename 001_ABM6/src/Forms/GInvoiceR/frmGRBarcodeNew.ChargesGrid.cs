/*
 * Loads, checks and recalculates parts of an invoice form. In edit mode it copies the saved
 * charges, taxes, subtotals, round-off and bill amount into fixed rows at the bottom of
 * dataGridView1, and splits each comma-packed charge field into its own cells. It looks up GST
 * percentages for the chosen HSN code from rate slabs, recomputes GST totals, and links the
 * tax-type, invoice-type and sales-account combos through their selection-change handlers so each
 * choice refills the next and ends in Get_InvNo. In DataGridView2 the shared blnGridChanged flag
 * turns recalculation off while several cells are written and back on for one pass at the end.
 * Most methods catch every exception and log it through the shared LogMessage field, many also
 * showing it in a message box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using Weldano;
using System.Reflection;
using IxveRix.Defination;
using ABM6_Reference.Defination;
using ABM6_Account.Defination;
using System.Runtime.InteropServices.ComTypes;
using ABM6_Utilites.Defination;
using ObbeNix;
namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRBarcodeNew : Form
    {
        /// <summary>
        /// Edit Mode only
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // Any exception here stops the loading at the point where it occurs, for example a
            // grid with fewer than 33 rows or a null invoice property whose ToString throws. Cells
            // written before that keep their new values, and the error is shown and logged.
            try
            {

                //-----------------Others Tab
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    // The round-off checkbox in column 0 is cleared only for the exact flag "F";
                    // any other value, including an empty string, ticks it.
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }
                // Rows are counted from the end, so this block needs at least 33 rows and does not
                // depend on how many item rows sit above. From the end: -1 is the bill amount, -2
                // the round-off, and the subtotals sit at -3, -9, -15, -21, -27 and -33. From the
                // top down, the five-row groups between subtotals hold charges 1–5, taxes 1–5,
                // charges 6–10, taxes 6–10 and charges 11–15. Column 3 takes each description and
                // column 55 each amount.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The Perc property is a packed field, not a plain number. The call splits it into
                // columns 31, 5, 34 and 2 of the same row that receives the description and
                // amount.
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
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                //---------------------------------------
            }

            catch (Exception Ex)
            {
                // The message reads "Err ~ <form name> ~  <method>()  :   <message> Source :
                // <source>". The other logging catches use the same layout, and this one also
                // shows it in a message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +" Source : "+ Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits a packed field of the form name,percent,part1,range,part2 at its first four
        /// commas and writes the parts into row intRow: name to column 31, percent to column 5,
        /// range to column 2, and part1 to column 34 with part2 appended unless part2 is "#".
        /// Example: "Acc,05,X,R,#" gives "Acc", "5" (the percent is re-formatted through double),
        /// "R" and "X"; ending in ",Y" instead gives "XY". Anything after a fifth comma stays
        /// inside part2.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strDesc = "";
                strDesc = strPerc;
                string strAccName = strDesc.Substring(0, strDesc.IndexOf(','));
                // The length, minus the field just taken and its comma, is exactly the remainder
                // after the first comma, so each step drops one field from the front. With a comma
                // missing, IndexOf gives -1, Substring throws, and no cell is written because all
                // writes come after the parsing.
                strDesc = strDesc.Substring(strDesc.IndexOf(',') + 1, strDesc.Length - strAccName.Length - 1);
                string strPercent = strDesc.Substring(0, strDesc.IndexOf(','));
                strDesc = strDesc.Substring(strDesc.IndexOf(',') + 1, strDesc.Length - strPercent.Length - 1);
                double dblPerc = Convert.ToDouble(strPercent);
                string strPerc1 = strDesc.Substring(0, strDesc.IndexOf(','));
                strDesc = strDesc.Substring(strDesc.IndexOf(',') + 1, strDesc.Length - strPerc1.Length - 1);
                string strPerc2;
                string strYrRange = strDesc.Substring(0, strDesc.IndexOf(','));
                strDesc = strDesc.Substring(strDesc.IndexOf(',') + 1, strDesc.Length - strYrRange.Length - 1);
                strPerc2 = strDesc;
                dataGridView1[31, intRow].Value = strAccName;
                dataGridView1[5, intRow].Value = dblPerc.ToString();
                dataGridView1[34, intRow].Value = strPerc1;
                dataGridView1[2, intRow].Value = strYrRange;
                // Column 34 already holds part1, so the "#" branch leaves it unchanged. Any other
                // part2 is joined directly, with no separator.
                if (strPerc2 == "#")
                {
                    dataGridView1[34, intRow].Value = strPerc1;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPerc1 + strPerc2;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message +" Source : "+ Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstHSNCode_ShowList()
        {
            // Places the HSN list 250 pixels right of and 150 below the gbWork group box's corner,
            // sizes it 420 by 350 and hands it the company object.
            alstHSNCode.X_Axis = this.gbWork.Location.X + 250;
            alstHSNCode.Y_Axis = this.gbWork.Location.Y + 150;
            alstHSNCode.W_Width = 420;
            alstHSNCode.H_Height = 350;
            alstHSNCode.objCmp = Program.MyCmp2;
        }
        /// <summary>
        /// Picks GST rates for the selected HSN from its rate slabs. All three percentages are
        /// reset to 0 first, so no match, no selection, or any exception logged below leaves
        /// zeros. A blank state code, or one equal to the company state, gives CGST and SGST. Any
        /// other state gives IGST only.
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
                    bool blnOtherState = true;
                    if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                    {
                        blnOtherState = false;
                    }
                    DataTable dtHSN = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSN, alstHSNCode.SelId);
                    // Slabs are scanned in table order. The first slab whose start and end rates
                    // bound the rate wins and stops the scan.
                    for (int i = 0; i < dtHSN.Rows.Count; i++)
                    {
                        double dblStartRate = 0;
                        double dblEndRate = 0;
                        double dblRate = 0;
                        // A blank rate counts as 0. A non-numeric rate throws into the catch,
                        // which logs it, leaving the zeros set above.
                        if (txtRate.Text != "")
                        {
                            dblRate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        // A DBNull start or end rate becomes an empty string, which double.Parse
                        // rejects. The exception is logged and the percentage boxes keep whatever
                        // was last written.
                        dblStartRate = double.Parse(dtHSN.Rows[i]["HT_StartRate"].ToString());
                        dblEndRate = double.Parse(dtHSN.Rows[i]["HT_EndRate"].ToString());
                        // Both bounds are inclusive. A rate of 1000 fits a slab ending at 1000 and
                        // also one starting at 1000, and the earlier row in the table is used.
                        if (dblStartRate <= dblRate && dblEndRate >= dblRate)
                        {
                            if (!blnOtherState)
                            {
                                txtcgstper.Text = dtHSN.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSN.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtHSN.Rows[i]["HT_IGST"].ToString();
                            }
                            break;
                        }
                        // This check is reached only for slabs that did not bound the rate, so a
                        // zero-end slab works as a fallback. It sets rates but lets the scan go
                        // on. Example: slabs (0,0) then (0,1000) with rate 500: the first sets
                        // fallback rates, and the second bounds 500, replaces them and stops the
                        // scan. If no slab bounds the rate, the last zero-end slab read supplies
                        // the values.
                        if (dblEndRate == 0)
                        {
                            if (!blnOtherState)
                            {
                                txtcgstper.Text = dtHSN.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSN.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtHSN.Rows[i]["HT_IGST"].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Binds the tax-type combo to the list read with argument 10 and selects the entry whose
        /// Z_Id is 10. With no rows, the combo is left as it was, and if it then has no selected
        /// value, a later Fill_CmbInvType1 ends in its empty catch.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                TaxType objTaxType = new TaxType(Program.MyCmp2);
                DataTable dtTaxType = new DataTable();
                objTaxType.ReadAllTaxType_DataTable(ref dtTaxType, 10); //tax type
                if (dtTaxType.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtTaxType;
                    // Changing this selection starts the chain through the handlers below: the
                    // invoice types are refilled, which refills the sales accounts, which fetches
                    // the invoice number.
                    cmbtaxtype.SelectedValue = 10; //sales
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the invoice types for the tax type selected in cmbtaxtype and selects the one
        /// whose Z_ID is 2. The empty catch drops every failure with no message or log entry, such
        /// as a null or non-integer SelectedValue, and leaves cmbInvType as it was.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dtInType = new DataTable();
                int TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                InvoiceType ObjInvoiceType = new InvoiceType(Program.MyCmp2);
                ObjInvoiceType.Read_InvoiceType_DataTable(TaxTypeId, ref dtInType);
                if (dtInType.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtInType;
                    // This selection change drives the next step, fill_comboSales1, through
                    // cmbInvType_SelectedIndexChanged.
                    cmbInvType.SelectedValue = 2; //booking
                }
            }
            catch (Exception Ex)
            {
            }
        }
        /// <summary>
        /// Depends on both the tax-type and invoice-type combos holding values. Any parse failure
        /// is logged; an empty account list is told on activation.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                DataTable dtSales = new DataTable();
                // A null SelectedValue on either combo throws at ToString. The account read and
                // the selection below are then skipped, and the error is only logged.
                int TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int ComboInvTypeid = int.Parse(cmbInvType.SelectedValue.ToString());
                int intAccId = 0;
                // The account list is read with the selected tax and invoice type ids, two values
                // from the global settings, and the literals "G" and an empty string. The result
                // is bound by its AM_AccName and AM_AccId columns.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), TaxTypeId, ComboInvTypeid, Program.oGlobal.GSTSalesRetrunAcc.ToString(), "G", "", ref dtSales);
                if (dtSales.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtSales;
                }


                // Always selects the first account, which in turn raises Get_InvNo. On an empty,
                // unbound combo, index 0 is out of range and the exception is logged.
                cmbSales.SelectedIndex = intAccId;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region frmInvoice related
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // First link of the combo chain. Every tax-type change reloads the invoice types, and
            // that reload moves on to the sales accounts.
            Fill_CmbInvType1();
        }
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every change of sales account, including the automatic pick of the first
            // account in fill_comboSales1, so each refill of the chain ends with a fresh invoice
            // number.
            Get_InvNo();
        }
        #endregion frmInvoice related
        #region ToTotalrecvpayment
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // The slab lookup runs first, so the three percentage boxes already match the new rate
            // when GST_Fuction is called. Each keystroke in the rate box repeats both steps.
            alstHSNCode_SelIndexChanged();
            GST_Fuction();
        }
        /// <summary>
        /// Sets ReadOnly on the whole grid each time the current cell moves. Rows 0, 1, 2 and the
        /// last row are always locked; in other rows only column 11 up to the column before the
        /// last can be edited. Example with 8 rows and 25 columns: row 5, column 11 is editable,
        /// but row 5, column 24 and every cell of row 7 are not. A null current cell throws and is
        /// shown and logged.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell ThisCell = this.DataGridView2.CurrentCell;
                int Rowcnt = DataGridView2.Rows.Count;
                int CurrentColumnIndex = ThisCell.ColumnIndex;
                int CurrentRowIndex = ThisCell.RowIndex;
                if (CurrentRowIndex == 0 || CurrentRowIndex == 1 || CurrentRowIndex == 2 || CurrentRowIndex == Rowcnt - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    if (CurrentColumnIndex <= 10 || CurrentColumnIndex == DataGridView2.Columns.Count - 1)
                    {
                        DataGridView2.ReadOnly = true;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates only while blnGridChanged is true, so code that writes several cells clears
        /// the flag first and recomputes once at the end. The figure in column 11 of the last row
        /// is then copied into txtRecAmt; if that cell is null, txtRecAmt keeps its old text.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles clicks on column 1 of the body rows, skipping rows 0 to 2 and the last row. It
        /// toggles the row's mark and sets its column 11 amount: when marking, the smaller of the
        /// row's column 20 figure and the column 11 figure of row 2; when clearing, 0.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string frstRow = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        #region
                        // The flag is switched on for every handled click, so the amount written
                        // below goes through recalculation. It stays on after any of the early
                        // returns.
                        blnGridChanged = true;
                        double dblCellA = 0;
                        double dblCellB = 0;
                        double dblCellF = 0;
                        double dblCellAmt = 0;
                        // A is column 11 of row 1, B is column 11 of row 2, F is column 20 of the
                        // clicked row, and the total is column 11 of the last row. Null or blank
                        // cells count as 0.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            dblCellA = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            dblCellB = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }

                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            dblCellF = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            dblCellAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When the total already exceeds A, the click clears this row instead of
                        // toggling it. The flag is off while the two cells are written, then a
                        // single direct call to DataGridView2_CellValueChanged recomputes and
                        // refreshes txtRecAmt. Example: A 1000 and total 1200: the row becomes 0
                        // and unmarked, whatever its state was.
                        if (dblCellAmt > dblCellA)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // An unmarked row ("0" or false) is marked only when B is not 0; with B at
                        // 0 the click returns and nothing changes. A null mark cell throws here
                        // and is shown and logged.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (dblCellB == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            frstRow = "T";
                        }
                        else if (!Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                        {
                            if (dblCellB == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            frstRow = "T";
                        }
                        else
                        {
                            // A row that reads as true is unmarked, and its amount is set to 0
                            // below.
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                frstRow = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                frstRow = "F";
                            }
                        }
                        // A marked row takes the smaller of F and B. Example: B 300 and F 500
                        // gives 300; B 800 and F 500 gives 500. An unmarked row gets the number 0,
                        // not the string "0".
                        if (frstRow == "T")
                        {
                            if (dblCellB >= dblCellF)
                            {
                                DataGridView2[11, e.RowIndex].Value = dblCellF.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = dblCellB.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }
                        #endregion
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes a new txtTotal value into column 11 of rows 1 and 2, with blank boxes counted as
        /// 0. Example: total 1000 and txtRecAmt 1500 clears the "I" rows and writes "1000" into
        /// rows 1 and 2; with txtRecAmt 800, only rows 1 and 2 change.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double dblGridColumnValue = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblGridColumnValue = Convert.ToDouble(txtTotal.Text.ToString()); //Reciept Column Total
                }
                double ToAllowAmount = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    ToAllowAmount = Convert.ToDouble(txtRecAmt.Text.ToString());
                }

                if (ToAllowAmount > dblGridColumnValue)
                {
                    // When txtRecAmt is above the total but not above 0, which can only happen
                    // with a negative total, nothing is written at all.
                    if (ToAllowAmount > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            blnGridChanged = false;
                            // Runs from row 1 to the row before the last, with recalculation off.
                            // Every row whose column 0 is "I" and has an amount is reset to "0"
                            // and unmarked.
                            for (int j = 1; j < DataGridView2.Rows.Count - 1; j++)
                            {
                                // A null in column 0 throws here. The method ends with
                                // blnGridChanged still false, and the error is shown and logged.
                                if (DataGridView2[0, j].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                                    {
                                        DataGridView2[11, j].Value = "0";
                                        DataGridView2[1, j].Value = false;
                                    }
                                }
                            }
                            // Recalculation is switched back on before rows 1 and 2 are written,
                            // so those writes bring the grid up to date.
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = dblGridColumnValue.ToString();
                            DataGridView2[11, 2].Value = dblGridColumnValue.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblGridColumnValue.ToString();
                        DataGridView2[11, 2].Value = dblGridColumnValue.ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ToTotalrecv
        /// <summary>
        /// Sets the GST total to CGST + SGST + IGST and the net amount to the taxable amount plus
        /// that total, with blank or whitespace-only boxes counted as 0. Example: 90 + 90 + 0 gives
        /// 180, and a taxable 1000 gives a net of 1180. A non-numeric taxable amount throws after
        /// txtTotalGST has been updated, so only the net amount keeps its old text.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {


                double cgstAmt = 0, sgstAmt = 0, igstAmt = 0, totalGSTAmt = 0, amt = 0, totamt = 0;

                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgstAmt = double.Parse(txtcgstAmt.Text.ToString());
                }
                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgstAmt = double.Parse(txtsgstAmt.Text.ToString());
                }
                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igstAmt = double.Parse(txtigstAmt.Text.ToString());
                }
                totalGSTAmt = cgstAmt + sgstAmt + igstAmt;
                txtTotalGST.Text = totalGSTAmt.ToString();

                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    amt = double.Parse(txtTaxableAmt.Text.ToString());
                }
                totamt = amt + totalGSTAmt;
                txtNetAmt.Text = totamt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Passes every key press in the CGST amount box to KeyPressValidation, which receives
            // the box by reference.
            KeyPressValidation(ref txtcgstAmt, e);
        }
    }
}
