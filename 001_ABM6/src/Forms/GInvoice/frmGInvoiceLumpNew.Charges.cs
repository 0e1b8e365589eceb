/*
 * Fills the fixed block of rows at the bottom of dataGridView1 with the charge, tax, subtotal,
 * round-off and bill amounts held in ObjInvoice. Each percentage field is a comma-packed string,
 * which ReversSetChargesPerc splits across several grid columns. The HSN list handlers position
 * the list and choose CGST/SGST or IGST percentages from the HSN rate slab that contains txtRate.
 * The three combo boxes form a cascade: a tax type change refills the invoice types, an invoice
 * type change refills the sales accounts, and a sales account change calls Get_InvNo. The grid and
 * HSN methods show and log errors, while the combo fillers discard them silently.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ObbeNix;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpNew : Form
    {
        /// <summary>
        /// Writes every charge, tax and total value into rows indexed from the end of the grid, so
        /// the grid must already hold at least 33 rows in this fixed order. From the bottom:
        /// Count-1 is the bill amount, Count-2 is the round-off, Count-3 is total 6, Count-4 to -7
        /// are charges 15 to 12, Count-8 is charge 11, and so on up to total 1 at Count-33. Amounts
        /// go to column 55 and descriptions to column 3. If there are too few rows, the first
        /// out-of-range index throws, and only the rows written before it keep their values.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Only the exact string "F" clears the round-off row's column 0 check box. Any
                // other flag value, including an empty string, ticks it.
                if (ObjInvoice.RndFlag__IM_RndFlag == "F")
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = false;
                }
                else
                {
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                }

                // Subtotal rows (Count-33, -27, -21, -15, -9, -3) get only an amount in column 55.
                // Their description and percentage columns are left as they are.
                dataGridView1[55, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge or tax row takes its description, its unpacked percentage fields and
                // its amount, in that order. A malformed percentage string is caught inside
                // ReversSetChargesPerc, so the amount line after it still runs.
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

                // Charge 11 is the only percentage string rewritten before it is unpacked. Every
                // "=" becomes "%", every "-" becomes "+", and "Charges_11" becomes "TCS". The
                // commas are untouched, so the field split in ReversSetChargesPerc is unchanged by
                // these replacements.
                string TCS_per = ObjInvoice.Charges11Perc__IM_Charges11Perc;
                TCS_per = TCS_per.Replace("=", "%");
                TCS_per = TCS_per.Replace("-", "+");
                TCS_per = TCS_per.Replace("Charges_11", "TCS");
                // cmbtcs is set to "Yes" only for a positive charge 11 amount. A zero or negative
                // amount leaves its current text unchanged, and it is never set back to any other
                // value here.
                if (ObjInvoice.Charges11Amt__IM_Charges11Amt > 0)
                {
                    cmbtcs.Text = "Yes";
                }
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, TCS_per);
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

                // The round-off amount sits on the same row as the column 0 check box set at the
                // start of this method.
                dataGridView1[55, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[55, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and also written to the exception log, with the
                // form name and method name prefixed to the message.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unpacks a comma-separated string with at least five fields into row intRow. Field 1 goes
        /// to column 31, field 2 (as a number) to column 5, field 4 to column 2, and field 3, with
        /// the fifth part appended unless that part is exactly "#", goes to column 34. Example:
        /// "7,2.50,X,Y,+" gives column 31 "7", column 5 "2.5", column 2 "Y" and column 34 "X+".
        /// "7,2.50,X,Y,#" gives column 34 "X".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";
                str = strPerc;
                // Each step takes the text before the next comma and then keeps only what follows
                // it. The length passed to the second Substring equals the remaining length after
                // that comma. With fewer than four commas, IndexOf returns -1, Substring(0, -1)
                // throws, and the catch below reports it.
                string strslnoamt = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strslnoamt.Length - 1);
                string strPer = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strPer.Length - 1);
                // The second field must be numeric in the current culture or a FormatException is
                // raised. Converting it back with ToString drops trailing zeros, so "18.00" is
                // shown as "18".
                double qty = Convert.ToDouble(strPer);
                string strPeriod = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strPeriod.Length - 1);
                string strz = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strz.Length - 1);
                // Everything after the fourth comma, including any further commas, becomes the
                // operator text.
                string stroper;
                stroper = str;

                // All parsing finishes before the first write, so a malformed string leaves every
                // column of the row as it was.
                dataGridView1[31, intRow].Value = strslnoamt;
                dataGridView1[5, intRow].Value = qty.ToString();
                dataGridView1[34, intRow].Value = strPeriod;
                dataGridView1[2, intRow].Value = strz;

                // Column 34 is assigned above and then overwritten here, so this branch decides
                // its final value.
                if (stroper == "#")
                {
                    dataGridView1[34, intRow].Value = strPeriod;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPeriod + stroper;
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
        /// Places the HSN list relative to the gbWork group box, 250 right and 150 down from its
        /// location, with a fixed 420 by 350 size. It also gives the list Program.MyCmp2.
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
        /// Recomputes the GST percentages for the selected HSN code from its rate slabs and the
        /// rate typed in txtRate.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                // All three percentages are reset first. So if no HSN code is selected, no slab
                // matches, or parsing fails, the fields show "0" rather than values from an
                // earlier selection.
                txtcgstper.Text = "0";
                txtsgstper.Text = "0";
                txtIgstPer.Text = "0";
                if (alstHSNCode.SelId > 0)
                {
                    Boolean blstate = true;
                    // An empty party state code counts as the same state as
                    // Program.oGlobal.StateCode. In that case CGST and SGST are filled; any other
                    // state code fills IGST instead.
                    if (txtGStateCode.Text == "" || (txtGStateCode.Text == Program.oGlobal.StateCode))//same state
                    {
                        blstate = false;// means cgst,sgst
                    }

                    DataTable dtHSNTran = new DataTable();
                    // Loads the slab rows for the selected HSN id. Each row supplies HT_StartRate,
                    // HT_EndRate and the three percentage columns.
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtHSNTran, alstHSNCode.SelId);
                    for (int i = 0; i < dtHSNTran.Rows.Count; i++)
                    {
                        double dbstartrate = 0;
                        double dbendrate = 0;
                        double rate = 0;

                        // An empty txtRate counts as rate 0. Text that is not a number throws, and
                        // the catch shows and logs the error.
                        if (txtRate.Text != "") { rate = Convert.ToDouble(txtRate.Text.ToString()); }

                        dbstartrate = double.Parse(dtHSNTran.Rows[i]["HT_StartRate"].ToString());
                        dbendrate = double.Parse(dtHSNTran.Rows[i]["HT_EndRate"].ToString());

                        // Both slab bounds are inclusive. Example: with slabs 0–1000 and
                        // 1000.01–0, a rate of 500 matches the first slab and stops the loop here.
                        if ((dbstartrate <= rate) && (dbendrate >= rate))
                        {
                            if (!blstate)//cgst,sgst
                            {
                                txtcgstper.Text = dtHSNTran.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSNTran.Rows[i]["HT_SGST"].ToString();

                            }
                            else
                            {
                                txtIgstPer.Text = dtHSNTran.Rows[i]["HT_IGST"].ToString();
                            }
                            // The first slab whose range contains the rate wins, and later rows
                            // are not examined.
                            break;
                        }
                        else if (dbendrate == 0)
                        {
                            // A slab with end rate 0 is applied but does not stop the loop.
                            // Example: with rate 1500 and slabs 0–1000 then 1000.01–0, the first
                            // fails and the second sets its values. A later slab whose range
                            // contains the rate would still overwrite them.
                            if (!blstate)
                            {
                                txtcgstper.Text = dtHSNTran.Rows[i]["HT_CGST"].ToString();
                                txtsgstper.Text = dtHSNTran.Rows[i]["HT_SGST"].ToString();
                            }
                            else
                            {
                                txtIgstPer.Text = dtHSNTran.Rows[i]["HT_IGST"].ToString();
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

        /// <summary>
        /// Start of the cascade: a new tax type rebinds the invoice type combo. That rebinding can
        /// in turn raise the invoice type change handler below.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        /// <summary>
        /// A new invoice type rebinds the sales account list for the current tax type and invoice
        /// type.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Selecting a sales account calls Get_InvNo. The rebinding and preselection in
        /// fill_comboSales1 can raise this handler too.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            Get_InvNo();
        }

        /// <summary>
        /// Binds cmbtaxtype to the tax types read through Program.MyCmp2 and preselects the entry
        /// whose Z_Id is 10. If no rows come back, the combo keeps its previous items, and any
        /// exception is discarded without a message or log.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {
                ABM6_Account.Defination.TaxType ObjTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtTaxType = new DataTable();
                // The tax type rows come back through the ref table passed as the first argument.
                ObjTaxType.ReadAllTaxType_DataTable(ref dtTaxType, 10);
                if (dtTaxType.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtTaxType;
                    // SelectedValue is set after DataSource because the value is matched against
                    // the Z_Id of the bound rows. If no row has Z_Id 10, the selection is not
                    // moved to it.
                    cmbtaxtype.SelectedValue = 10;

                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Reads the invoice types for the selected tax type, binds them to cmbInvType and
        /// preselects Z_ID 2. It depends on cmbtaxtype already having a selected value, so
        /// Fill_CmbTaxType1 must run first.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dtInvType = new DataTable();
                // A null SelectedValue throws here, and the empty catch leaves cmbInvType
                // unchanged.
                int intTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objInvtype = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objInvtype.Read_InvoiceType_DataTable(intTaxType, ref dtInvType);
                if (dtInvType.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dtInvType;
                    // Preselecting an invoice type can raise cmbInvType_SelectedIndexChanged and
                    // so refill the sales accounts.
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Loads the sales accounts matching the selected tax type and invoice type, using the
        /// group and account settings in Program.oGlobal. It binds them by AM_AccId and then picks
        /// the configured default account or the first entry. Both upstream combos must hold
        /// selected values, or the parse throws and the method does nothing.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {

                int intTaxType = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int intInvType = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dtSales = new DataTable();
                int i = 0;
                // The account rows come back through the ref table passed as the last argument.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), intTaxType, intInvType, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dtSales);

                // When no rows are found, the previous binding is kept, so cmbSales can still list
                // accounts for an earlier tax type and invoice type.
                if (dtSales.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtSales;
                }
                // A configured GSTSalesAcc above zero is selected by value. Otherwise the first
                // item is chosen, since i is 0. With an empty list, setting SelectedIndex 0 throws
                // and the empty catch discards the error.
                if (Program.oGlobal.GSTSalesAcc > 0)
                {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                }
                else
                {
                    cmbSales.SelectedIndex = i;
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
